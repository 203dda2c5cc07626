using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Repositories
{
    /// <summary>
    /// The administrations of patients.
    /// </summary>
    public interface IAdministrationRepository : IRepository
    {
    }
}
