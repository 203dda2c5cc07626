using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Models
{
    /// <summary>
    /// A DBC (diagnosis treatment combination) a prescription can be linked to.
    /// </summary>
    public interface IDbc : IObjectModel
    {
    }
}
