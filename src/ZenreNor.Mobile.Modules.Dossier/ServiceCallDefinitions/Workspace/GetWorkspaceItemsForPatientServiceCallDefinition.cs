/*
 * Fetches the workspace items that belong to one workspace patient, as a collection. The patient
 * object reference is captured at construction and passed unchanged to the workspace service. The
 * result class "DOSSIER_WSITEM" and the WorkspaceItem view describe the rows returned.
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
    /// Service call definition for obtaining a collection with the workspace items for a specified workspace patient.
    /// </summary>
    [RequiresHasOperation(typeof(IWorkspaceServiceAsync), nameof(IWorkspaceServiceAsync.GetWorkspaceItemsForPatientAsync))]
    internal class GetWorkspaceItemsForPatientServiceCallDefinition : HasCollectionServiceCallDefinition<IWorkspaceServiceAsync>
    {
        /// <inheritdoc/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Help;

        /// <inheritdoc/>
        protected override string ResultClassId => "DOSSIER_WSITEM";

        /// <summary>
        /// Holds the workspace patient whose items are requested. It is written only in the
        /// constructor.
        /// </summary>
        private HiXObjectReference _workspacePatientObjectId;

        /// <summary>
        /// Takes the workspace patient reference, as found in the collection from the workspace
        /// patients definition.
        /// </summary>
        public GetWorkspaceItemsForPatientServiceCallDefinition(HiXObjectReference workspacePatientObjectId)
        {
            // Stored as given. A null value is passed on unchanged.
            _workspacePatientObjectId = workspacePatientObjectId;
        }

        /// <inheritdoc/>
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // No template is named. The query uses Views.WorkspaceItem with data included.
            ServiceQueryOptions options = CreateQueryOptions(context, null, Views.WorkspaceItem, ServiceDataOptions.IncludeData);

            // The patient reference goes first and the options second, matching the operation
            // signature.
            return await GetService(context).GetWorkspaceItemsForPatientAsync(_workspacePatientObjectId, options);
        }
    }
}
