/*
 * Creates service callers for sending client log items, wrapping one log batch in three
 * alternative definitions selected through Versioner. It also reports whether stack traces can be
 * stored, by checking the availability of one of those definitions.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Repositories.Interfaces;
using ZenreNor.Mobile.Core.ServiceCallDefinitions;
using ZenreNor.PlatformServices.ClientLog.Contracts;

namespace ZenreNor.Mobile.Core.Repositories
{
    /// <inheritdoc cref="ILogRepository" />
    internal sealed class LogRepository : Repository, ILogRepository
    {
        /// <inheritdoc />
        public IServiceCaller LogCollectionServiceCaller(ExtendedClientLog[] logItems)
        {
            // All three definitions carry the same logItems array and are handed to Versioner.For
            // in this fixed order, so adding a new version means inserting it into this array.
            var versions = Versioner.For<IClientLogServiceAsync>(
                new HasServiceCallDefinition<IClientLogServiceAsync>[]
                {
                    new StoreLogServiceCallDefinition(logItems),
                    new StoreClientLogServiceCallDefinition(logItems),
                    new LogServiceCallDefinition(logItems)
                });

            return Factory.CreateServiceCaller(versions);
        }

        /// <inheritdoc />
        public async Task<bool> IsLogItemStackTraceAvailableAsync()
        {
            // Stack trace support is tied to the availability of
            // StoreClientLogServiceCallDefinition, the same definition used above. The awaited
            // result is cast straight to bool.
            return (bool)(await VersionChecker.IsAvailableInfoAsync(typeof(StoreClientLogServiceCallDefinition)));
        }
    }
}
