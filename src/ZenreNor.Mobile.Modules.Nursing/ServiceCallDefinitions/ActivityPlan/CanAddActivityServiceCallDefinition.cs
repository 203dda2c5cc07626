/*
 * Asks the nursing service whether an activity may be added and returns its boolean answer
 * unchanged. Unlike the object and collection calls in this folder, it sends no arguments and
 * builds no options, and its level is Patient.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nursing.Contracts;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.ActivityPlan
{
    [RequiresHasOperation(typeof(INursingServiceAsync), nameof(INursingServiceAsync.CanAddActivityAsync))]
    internal class CanAddActivityServiceCallDefinition
        : HasServiceCallDefinition<INursingServiceAsync, bool>
        , IPerformLiveCallDuringOfflineMode
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Patient;
        protected override string ResultClassId => string.Empty;

        protected override async Task<bool> ExecuteCallAsync(ServiceCallContext context)
        {
            // A single awaited call; any exception the service raises reaches the caller.
            return await GetService(context).CanAddActivityAsync();
        }
    }
}
