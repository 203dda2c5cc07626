using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nursing.Publics.Models
{
    /// <summary>
    /// A nursing view (care plan view) the current user may use; it selects which problem registrations and reports are shown.
    /// </summary>
    public interface INursingView : IObjectModel, ISupportsValidation, ICanBeValidated
    {
    }
}
