using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.EmergencyRoom.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.EmergencyRoom.Publics.Repositories
{
    /// <summary>
    /// Creates the service callers for emergency room registrations.
    /// </summary>
    public interface IRegistrationRepository : IRepository
    {
        /// <summary>
        /// A caller for one registration by its reference.
        /// </summary>
        IServiceCaller<IRegistration> GetRegistrationServiceCaller(HiXObjectReference emergencyRegistrationId);
    }
}
