using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Models
{
    /// <summary>
    /// A dosage at a time of an administration.
    /// </summary>
    public interface IDosageOnTimeModel : IObjectModel
    {
    }
}
