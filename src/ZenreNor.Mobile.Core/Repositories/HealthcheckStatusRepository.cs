/*
 * Builds health-check service callers for a given URL. One overload uses a factory chosen from the
 * passed server context, and the other uses the repository's default Factory.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Repositories.Interfaces;
using ZenreNor.Mobile.Core.ServiceCallDefinitions;

namespace ZenreNor.Mobile.Core.Repositories
{
    /// <summary>
    /// Contains service calls with regards to <see cref="IHealthcheckStatusRepository" />.
    /// </summary>
    internal class HealthcheckStatusRepository : Repository, IHealthcheckStatusRepository
    {
        /// <inheritdoc />
        public IServiceCaller<string> HealthcheckServiceCallDefinition(string url, IServerContext context)
        {
            // The URL is set on the definition itself, so each call creates a fresh definition for
            // its own target.
            var serviceCallDefinition = new HealthcheckServiceCallDefinition
            {
                Url = url
            };

            // GetFactory(context) lets the check run against the server described by the context
            // instead of the default one.
            return GetFactory(context).CreateServiceCaller(serviceCallDefinition);
        }

        /// <inheritdoc />
        public IServiceCaller<string> HealthcheckServiceCallDefinition(string url)
        {
            var serviceCallDefinition = new HealthcheckServiceCallDefinition
            {
                Url = url
            };
            
            // Same definition as the overload above, but created through the repository's own
            // Factory.
            return Factory.CreateServiceCaller(serviceCallDefinition);
        }
    }
}
