using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Repositories.Interfaces;
using ZenreNor.Mobile.Core.ServiceCallDefinitions;

namespace ZenreNor.Mobile.Core.Repositories
{
    /// <summary>
    /// Contains service calls with regards to calling other contacts.
    /// </summary>
    internal class CallRepository : Repository, ICallRepository
    {
        /// <inheritdoc />
        public IServiceCaller<string> GetAnonymousCallPrefixServiceCaller() =>
            ServiceCallerFactory.Default.CreateServiceCaller(new GetAnonymousCallPrefixServiceCallDefinition());

        /// <inheritdoc />
        public IServiceCaller<string> GetPhoneCountryCodeServiceCaller() =>
            ServiceCallerFactory.Default.CreateServiceCaller(new GetPhoneCountryCodeServiceCallDefinition());
    }
}
