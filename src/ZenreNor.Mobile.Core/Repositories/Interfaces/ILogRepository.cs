/*
 * Builds a service caller that uploads an array of client log items, and asynchronously reports
 * whether log item stack traces are available.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.ClientLog.Contracts;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Repositories.Interfaces
{
    internal interface ILogRepository : IRepository
    {
        IServiceCaller LogCollectionServiceCaller(ExtendedClientLog[] logItems);

        Task<bool> IsLogItemStackTraceAvailableAsync();
    }
}
