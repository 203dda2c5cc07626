/*
 * Registers a service-call definition with a string result that calls GetMyLdapUserCodeAsync on
 * ISystemConfigurationServiceAsync, resolving the service from the call context. The assembly
 * attribute maps the string result type to this class, and the call takes nothing from the context
 * except the service.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Analytics.ServiceCallDefinitions;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.SystemConfiguration.Contracts;

[assembly: RegisterServiceCallDefinition(typeof(string), typeof(GetMyLdapUserCodeServiceCallDefinition))]

namespace ZenreNor.Mobile.Analytics.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(ISystemConfigurationServiceAsync), nameof(ISystemConfigurationServiceAsync.GetMyLdapUserCodeAsync))]
    internal class GetMyLdapUserCodeServiceCallDefinition : HasServiceCallDefinition<ISystemConfigurationServiceAsync, string>, IPerformLiveCallDuringOfflineMode
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Automatic;

        protected override string ResultClassId => null;

        protected override Task<string> ExecuteCallAsync(ServiceCallContext context) => GetService(context).GetMyLdapUserCodeAsync();
    }
}
