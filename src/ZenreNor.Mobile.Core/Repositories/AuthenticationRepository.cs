using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Interfaces;
using ZenreNor.Mobile.Core.ServiceCallDefinitions;
using ZenreNor.PlatformServices.SystemConfiguration.Contracts;

namespace ZenreNor.Mobile.Core.Repositories
{
    /// <summary>
    /// Contains service calls with regards to authentication.
    /// </summary>
    public class AuthenticationRepository : Repository, IAuthenticationRepository
    {
        /// <summary>
        /// Determines whether federated authentication with login groups is supported.
        /// </summary>
        /// <returns>The service caller.</returns>
        public IServiceCaller SupportsFederatedAuthenticationWithLoginGroups()
        {
            // Each call builds a fresh definition, so the returned caller carries no state from
            // earlier calls and can be created per request.
            return Factory.CreateServiceCaller(
                new SupportsFederatedAuthenticationWithLoginGroupsServiceCallDefinition());
        }

        /// <summary>
        /// Gets the type of the application grace period that applies to the downloading 
        /// of certificate(s) and corresponding private key(s) during a device enrollment.
        /// </summary>
        /// <returns>Service caller</returns>
        public IServiceCaller<AppGracePeriodType> GetAppGracePeriodTypeForDeviceEnrollments()
        {
            // Device and personal enrollments are asked separately because the server may give
            // each its own grace period type; the two calls differ only in the definition passed.
            return Factory.CreateServiceCaller(new GetAppGracePeriodTypeForDeviceEnrollmentsServiceCallDefinition());
        }

        /// <summary>
        /// Gets the type of the application grace period that applies to the downloading of
        /// certificate(s) and corresponding private key(s) during a personal enrollment.
        /// </summary>
        /// <returns>Service caller</returns>
        public IServiceCaller<AppGracePeriodType> GetAppGracePeriodTypeForPersonalEnrollments()
        {
            // Mirrors the device enrollment call; keep both in step when the result type changes.
            return Factory.CreateServiceCaller(new GetAppGracePeriodTypeForPersonalEnrollmentsServiceCallDefinition());
        }
    }
}
