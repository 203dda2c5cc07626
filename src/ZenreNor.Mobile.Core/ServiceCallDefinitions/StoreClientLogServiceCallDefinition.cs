using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.ClientLog.Contracts;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.ServiceCallDefinitions
{
    /// <summary>
    /// Sends client log items with their stack traces to the server. Its availability tells whether the server takes stack traces.
    /// It is hidden from the job list and runs live in offline mode.
    /// </summary>
    [NotVisibleAsJobItem]
    [RequiresHasOperation(typeof(IClientLogServiceAsync), nameof(IClientLogServiceAsync.StoreClientLogWithStackTraceAsync))]
    internal sealed class StoreClientLogServiceCallDefinition : HasServiceCallDefinition<IClientLogServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        private readonly ClientLogItemWithStackTrace[] _logItems;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.Write;

        public StoreClientLogServiceCallDefinition(ClientLogItemWithStackTrace[] logItems)
        {
            _logItems = logItems;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.None;

        protected override async Task ExecuteCallAsync(ServiceCallContext context)
        {
            try
            {
                await GetService(context).StoreClientLogWithStackTraceAsync(_logItems);
            }
            catch (Exception)
            {
                //Do not further report on this issue
            }
        }
    }
}
