using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nursing.Publics.Models
{
    /// <summary>
    /// A score measured for an indicator registration of a problem registration in a shift.
    /// </summary>
    public interface IIndicatorScore : IObjectModel, ISupportsValidation, ICanBeValidated
    {
    }
}
