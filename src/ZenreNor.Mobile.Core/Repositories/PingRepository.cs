/*
 * Supplies service callers for a ping check that yields a bool and for fetching a Capability, both
 * created through the repository's Factory.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Repositories.Interfaces;
using ZenreNor.Mobile.Core.ServiceCallDefinitions;
using ZenreNor.PlatformServices.FarmInformation.Contracts;

namespace ZenreNor.Mobile.Core.Repositories
{
    /// <summary>
    /// Responsible for Ping and Pong service calls.
    /// </summary>
    public class PingRepository : Repository, IPingRepository
    {
        /// <inheritdoc />
        public IServiceCaller<Capability> GetCapabilitiesServiceCaller()
        {
            // The definition takes no arguments, so every caller requests the same Capability
            // data.
            return Factory.CreateServiceCaller(new GetCapabilitiesServiceCallDefinition());
        }

        /// <inheritdoc />
        public IServiceCaller<bool> GetPingServiceCaller()
        {
            // A new definition is created for each call, so callers never share definition state.
            var serviceCallDefinition = new PingServiceCallDefinition();
            return Factory.CreateServiceCaller(serviceCallDefinition);
        }
    }
}
