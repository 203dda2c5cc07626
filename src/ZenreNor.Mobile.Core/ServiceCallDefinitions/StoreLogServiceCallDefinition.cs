using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.ClientLog.Contracts;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.ServiceCallDefinitions
{
    /// <summary>
    /// Sends extended client log items (with stack trace, user and action) to the server. It is hidden from the job list and runs live in
    /// offline mode.
    /// </summary>
    [NotVisibleAsJobItem]
    [RequiresHasOperation(typeof(IClientLogServiceAsync), nameof(IClientLogServiceAsync.StoreLogAsync))]
    internal sealed class StoreLogServiceCallDefinition : HasServiceCallDefinition<IClientLogServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        private readonly ExtendedClientLog[] _logItems;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.Write;

        public StoreLogServiceCallDefinition(ExtendedClientLog[] logItems)
        {
            _logItems = logItems;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.None;

        protected override async Task ExecuteCallAsync(ServiceCallContext context)
        {
            // Like the other log definitions, a failed log upload is not reported through the
            // logging path again.
            try
            {
                await GetService(context).StoreLogAsync(_logItems);
            }
            catch (Exception)
            {
                //Do not further report on this issue
            }
        }
    }
}
