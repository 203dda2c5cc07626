using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Consult.Publics.Repositories
{
    /// <summary>
    /// Creates the service callers for consult registrations.
    /// </summary>
    public interface IConsultRegistrationRepository : IRepository
    {
    }
}
