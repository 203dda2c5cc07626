/*
 * Declares the service call that asks the platform's composite form service whether composite
 * forms are allowed and returns its boolean; it is marked to make a live call even in offline mode
 * and runs at client level.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.FormManager.Contracts;

namespace ZenreNor.Mobile.Modules.FormManager.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(ICompositeFormServiceAsync), nameof(ICompositeFormServiceAsync.AllowCompositeFormsAsync))]
    internal class AllowCompositeFormsServiceCallDefinition : HasServiceCallDefinition<ICompositeFormServiceAsync, bool>, IPerformLiveCallDuringOfflineMode
    {
        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Client;

        /// <inheritdoc />
        protected override async Task<bool> ExecuteCallAsync(ServiceCallContext context)
        {
            return await GetService(context).AllowCompositeFormsAsync();
        }
    }
}
