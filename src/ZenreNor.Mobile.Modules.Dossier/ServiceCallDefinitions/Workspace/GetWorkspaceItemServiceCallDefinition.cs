/*
 * Fetches the details of one workspace item by reference, as a single object. Unlike its siblings
 * it sets no ResultClassId. It is also not async: it returns the service task directly instead of
 * awaiting it.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Dossier.Constants;
using ZenreNor.PlatformServices.PatientRecord.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Dossier.ServiceCallDefinitions.Workspace
{
    /// <summary>
    /// Service call definition for connecting details of a workspaceitem.
    /// </summary>
    [RequiresHasOperation(typeof(IWorkspaceServiceAsync), nameof(IWorkspaceServiceAsync.GetWorkspaceItemAsync))]
    internal class GetWorkspaceItemServiceCallDefinition : HasObjectServiceCallDefinition<IWorkspaceServiceAsync>
    {
        /// <inheritdoc/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Help;

        /// <summary>
        /// Set by the constructor and read once when the call executes.
        /// </summary>
        private HiXObjectReference _workspaceItemId;

        /// <summary>
        /// The reference is stored as given, and a null value flows through to the service.
        /// </summary>
        public GetWorkspaceItemServiceCallDefinition(HiXObjectReference workspaceItemId)
        {
            _workspaceItemId = workspaceItemId;
        }

        /// <inheritdoc/>
        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // No template is named. The options use Views.WorkspaceItemDetails with data included.
            ServiceViewOptions options = CreateViewOptions(context, null, Views.WorkspaceItemDetails, ServiceDataOptions.IncludeData);

            // With no async or await, an exception thrown while building options or getting the
            // service leaves this method directly instead of being stored in the returned task.
            return GetService(context).GetWorkspaceItemAsync(_workspaceItemId, options);
        }
    }
}
