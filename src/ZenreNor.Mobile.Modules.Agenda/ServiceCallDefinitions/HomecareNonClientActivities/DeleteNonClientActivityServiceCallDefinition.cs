using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;
using ZenreNor.PlatformServices.ResourcePlanning.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions.HomecareNonClientActivities
{
    /// <summary>
    /// Service call definition which will perform a call to PlatformServices to delete a Homecare non client activity.
    /// </summary>
    [RequiresHasOperation(typeof(IResourcePlanningServiceAsync), "DeleteNonClientActivityAsync")]
    internal class DeleteNonClientActivityServiceCallDefinition : HasServiceCallDefinition<IResourcePlanningServiceAsync, bool>, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// Only the identifier is kept, so later changes to the program object do not affect which
        /// activity is deleted.
        /// </summary>
        private readonly HiXObjectReference _programId;

        /// <summary>
        /// Instantiates a new Service Call Definition.
        /// </summary>
        /// <param name="program">The program of the Homecare non client activity that should be deleted.</param>
        public DeleteNonClientActivityServiceCallDefinition(IProgram program)
        {
            // A null program throws a NullReferenceException here, at construction, before any
            // call is made.
            _programId = program.ObjectId;
        }

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.AllowCallInOfflineMode;

        /// <inheritdoc />
        protected override async Task<bool> ExecuteCallAsync(ServiceCallContext context)
        {
            // The boolean result comes straight from the server.
            return await GetService(context).DeleteNonClientActivityAsync(_programId);
        }
    }
}
