/*
 * Fetches the patients of a workspace as a collection, filtered by a date option, a counter
 * definition type, a set of counters and a workspace definition. All four values are captured at
 * construction and forwarded when the call runs. It names the "WorkspacePatientTemplate" template
 * and the WorkspacePatient view, and uses the Fail level.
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
    /// Service call definition for obtaining a collection with the workspace patients.
    /// </summary>
    [RequiresHasOperation(typeof(IWorkspaceServiceAsync), nameof(IWorkspaceServiceAsync.GetWorkspacePatientsAsync))]
    public class GetWorkspacePatientsServiceCallDefinition : HasCollectionServiceCallDefinition<IWorkspaceServiceAsync>
    {
        /// <inheritdoc/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Fail;

        /// <inheritdoc/>
        protected override string ResultClassId => "DOSSIER_WSPATIENT";

        /// <summary>
        /// Date filter option, in the form returned by the date filter options definition.
        /// </summary>
        private HiXObjectReference _workspaceDateFilterOption;
        /// <summary>
        /// Counter definition type, forwarded as the third service argument.
        /// </summary>
        private HiXObjectReference _counterDefinitionType;
        /// <summary>
        /// This is the only field in the set that holds a collection reference rather than an
        /// object reference.
        /// </summary>
        private HiXCollectionReference _counters;
        /// <summary>
        /// Workspace definition, forwarded as the fifth service argument.
        /// </summary>
        private HiXObjectReference _workspaceDefinitionId;

        /// <summary>
        /// The four arguments map in order to service arguments one, three, four and five. Argument
        /// two has no constructor parameter.
        /// </summary>
        public GetWorkspacePatientsServiceCallDefinition(
            HiXObjectReference workspaceDateFilterOption,
            HiXObjectReference counterDefinitionType, HiXCollectionReference counters,
            HiXObjectReference workspaceDefinitionId)
        {
            // Each field is stored as given, and none is checked for null.
            _workspaceDateFilterOption = workspaceDateFilterOption;
            _counterDefinitionType = counterDefinitionType;
            _counters = counters;
            _workspaceDefinitionId = workspaceDefinitionId;
        }

        /// <inheritdoc/>
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Names the "WorkspacePatientTemplate" template and Views.WorkspacePatient, and
            // requests data.
            ServiceQueryOptions options = CreateQueryOptions(context, "WorkspacePatientTemplate", Views.WorkspacePatient, ServiceDataOptions.IncludeData);

            // The second argument is always null, because no constructor value feeds it. The
            // options are passed last.
            return await GetService(context).GetWorkspacePatientsAsync(_workspaceDateFilterOption, null, _counterDefinitionType, _counters, _workspaceDefinitionId, options);
        }
    }
}
