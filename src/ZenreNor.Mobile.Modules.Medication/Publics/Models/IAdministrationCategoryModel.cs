using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Models
{
    /// <summary>
    /// A category of administrations (e.g. a round) of a patient.
    /// </summary>
    public interface IAdministrationCategoryModel : IObjectModel
    {
    }
}
