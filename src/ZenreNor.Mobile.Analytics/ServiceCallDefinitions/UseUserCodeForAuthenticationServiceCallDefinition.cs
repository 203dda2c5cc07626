/*
 * Registers a service-call definition with a bool result that calls
 * UseUserCodeForAuthenticationAsync on ISystemConfigurationServiceAsync, resolving the service
 * from the call context.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Analytics.ServiceCallDefinitions;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.SystemConfiguration.Contracts;

[assembly: RegisterServiceCallDefinition(typeof(bool), typeof(UseUserCodeForAuthenticationServiceCallDefinition))]

namespace ZenreNor.Mobile.Analytics.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(ISystemConfigurationServiceAsync), nameof(ISystemConfigurationServiceAsync.UseUserCodeForAuthenticationAsync))]
    internal sealed class UseUserCodeForAuthenticationServiceCallDefinition : HasServiceCallDefinition<ISystemConfigurationServiceAsync, bool>, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// Unlike the enrollment and user-code definitions beside it, this one reports the
        /// Piggyback level rather than Automatic.
        /// </summary>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Piggyback;

        protected override string ResultClassId => null;

        /// <summary>
        /// The service's task is returned unawaited, so its result or fault passes straight to the
        /// caller.
        /// </summary>
        protected override Task<bool> ExecuteCallAsync(ServiceCallContext context) => GetService(context).UseUserCodeForAuthenticationAsync();
    }
}
