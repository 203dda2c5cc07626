using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Publics.Classes;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;
using ZenreNor.PlatformServices.ResourcePlanning.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions.HomecareNonClientActivities
{
    /// <summary>
    /// Service call definition which will perform update a Homecare non client activity.
    /// </summary>
    [RequiresHasOperation(typeof(IResourcePlanningServiceAsync), "UpdateNonClientActivityAsync")]
    internal class UpdateHomecareNonClientActivityServiceCallDefinition : HasObjectServiceCallDefinition<IResourcePlanningServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// Taken from the activity so the target of the update is fixed at construction.
        /// </summary>
        private readonly HiXObjectReference _nonClientActivityId;
        private readonly EditHomecareNonClientActivity _nonClientActivity;

        /// <summary>
        /// Instantiates a new Service Call Definition.
        /// </summary>
        /// <param name="activity">The non client activity which needs to be updated.</param>
        /// <param name="nonClientActivity">The updated information of the non client activity.</param>
        public UpdateHomecareNonClientActivityServiceCallDefinition(IProgram activity, EditHomecareNonClientActivity nonClientActivity)
        {
            _nonClientActivityId = activity.ObjectId;
            // The reference is stored, not copied, so edits made to it before execution are sent.
            _nonClientActivity = nonClientActivity;
        }
        
        /// <summary>
        /// Leaves both fields null; ExecuteCallAsync would then fail when it reads the times from
        /// the edit data.
        /// </summary>
        private UpdateHomecareNonClientActivityServiceCallDefinition()
        {
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.AllowCallInOfflineMode;
        
        /// <inheritdoc />
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Only the times and memo are sent; the blueprint and contract of the activity cannot
            // change through this call.
            ServiceViewOptions viewOptions = CreateViewOptions(context);
            return await GetService(context).UpdateNonClientActivityAsync(
                _nonClientActivityId,
                _nonClientActivity.StartDateTime,
                _nonClientActivity.EndDateTime,
                _nonClientActivity.Memo,
                viewOptions);
        }
    }
}
