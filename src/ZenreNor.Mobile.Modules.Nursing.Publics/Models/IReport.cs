using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nursing.Publics.Models
{
    /// <summary>
    /// A nursing report, written for a problem registration in a shift.
    /// </summary>
    public interface IReport : IObjectModel, ISupportsValidation, ICanBeValidated
    {
    }
}
