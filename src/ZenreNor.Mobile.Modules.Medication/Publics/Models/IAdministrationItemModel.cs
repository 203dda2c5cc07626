using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Models
{
    /// <summary>
    /// An administration moment of a medicine.
    /// </summary>
    public interface IAdministrationItemModel : IObjectModel
    {
    }
}
