using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nursing.Publics.Models
{
    /// <summary>
    /// BusinessModel for the ProblemRegsitration.
    /// </summary>
    public interface IProblemRegistration : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        /// <summary>
        /// Gets a value indicating whether the problemregistration is terminated.
        /// </summary>
        bool IsStopped { get; }
    }
}
