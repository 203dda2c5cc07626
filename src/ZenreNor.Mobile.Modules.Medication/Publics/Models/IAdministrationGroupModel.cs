using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Models
{
    /// <summary>
    /// The administrations of one medicine within a category.
    /// </summary>
    public interface IAdministrationGroupModel : IObjectModel
    {
    }
}
