/*
 * Sends an array of client log items to the client log service at level None. The call is declared
 * a write and may run live in offline mode; storage failures are swallowed.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.ClientLog.Contracts;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.ServiceCallDefinitions
{
    [NotVisibleAsJobItem]
    internal sealed class LogServiceCallDefinition : HasServiceCallDefinition<IClientLogServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        private readonly ClientLogItem[] _logItems;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.Write;

        public LogServiceCallDefinition(ClientLogItem[] logItems)
        {
            _logItems = logItems;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.None;

        protected override async Task ExecuteCallAsync(ServiceCallContext context)
        {
            // Every exception from the store call is caught, so a failed upload lets this call
            // complete normally instead of raising.
            try
            {
                await GetService(context).StoreClientLogAsync(_logItems);
            }
            catch (Exception)
            {
                //Do not further report on this issue
            }
        }
    }
}
