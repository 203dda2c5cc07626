using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Models
{
    /// <summary>
    /// The layout data of an editable medication view.
    /// </summary>
    public interface IViewData : IObjectModel
    {
    }
}
