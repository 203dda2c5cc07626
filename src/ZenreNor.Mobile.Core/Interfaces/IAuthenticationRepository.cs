using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.SystemConfiguration.Contracts;

namespace ZenreNor.Mobile.Core.Interfaces
{
    /// <summary>
    /// Provides service callers that are part of the authentication process
    /// </summary>
    public interface IAuthenticationRepository : IRepository
    {
        /// <summary>
        /// Gets whether the UR supports federated authentication servers with the login group functionality using URLs
        /// </summary>
        /// <returns>
        /// An <see cref="IServiceCaller"/>
        /// </returns>
        IServiceCaller SupportsFederatedAuthenticationWithLoginGroups();

        /// <summary>
        /// This service caller provides a way to check how app grace period works.
        /// Obtains the grace period type for device enrollment
        /// </summary>
        /// <returns>
        /// An <see cref="AppGracePeriodType"/>
        /// </returns>
        IServiceCaller<AppGracePeriodType> GetAppGracePeriodTypeForDeviceEnrollments();

        /// <summary>
        /// This service caller provides a way to check how app grace period works.
        /// Obtains the grace period type for personal enrollment
        /// </summary>
        /// <returns>
        /// An <see cref="AppGracePeriodType"/>
        /// </returns>
        IServiceCaller<AppGracePeriodType> GetAppGracePeriodTypeForPersonalEnrollments();
    }
}
