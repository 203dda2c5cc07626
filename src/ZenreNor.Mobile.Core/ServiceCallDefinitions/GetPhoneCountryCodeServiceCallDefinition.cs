/*
 * Fetches the phone country code string from the routing configuration service at user level, with
 * no result class id.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Routing.Contracts;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IRoutingConfigurationServiceAsync), nameof(IRoutingConfigurationServiceAsync.GetPhoneCountryCodeAsync))]
    internal class GetPhoneCountryCodeServiceCallDefinition : HasServiceCallDefinition<IRoutingConfigurationServiceAsync, string>
    {
        protected override string ResultClassId => null;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.User;

        /// <summary>
        /// Returns the service task without awaiting it, so any fault surfaces when the caller
        /// awaits.
        /// </summary>
        protected override Task<string> ExecuteCallAsync(ServiceCallContext context) => GetService(context).GetPhoneCountryCodeAsync();
    }
}
