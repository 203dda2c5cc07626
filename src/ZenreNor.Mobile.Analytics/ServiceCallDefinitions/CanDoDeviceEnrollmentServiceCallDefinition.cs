/*
 * Registers a service-call definition with a bool result that calls CanDoDeviceEnrollmentAsync on
 * ISystemServiceAsync, resolving the service from the call context. The assembly attribute maps
 * the bool result type to this class, and RequiresHasOperation names the single operation it uses.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Analytics.ServiceCallDefinitions;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.SystemConfiguration.Contracts;

[assembly: RegisterServiceCallDefinition(typeof(bool), typeof(CanDoDeviceEnrollmentServiceCallDefinition))]

namespace ZenreNor.Mobile.Analytics.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(ISystemServiceAsync), nameof(ISystemServiceAsync.CanDoDeviceEnrollmentAsync))]
    internal sealed class CanDoDeviceEnrollmentServiceCallDefinition : HasServiceCallDefinition<ISystemServiceAsync, bool>, IPerformLiveCallDuringOfflineMode
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Automatic;

        protected override string ResultClassId => null;

        protected override Task<bool> ExecuteCallAsync(ServiceCallContext context) => GetService(context).CanDoDeviceEnrollmentAsync();
    }
}
