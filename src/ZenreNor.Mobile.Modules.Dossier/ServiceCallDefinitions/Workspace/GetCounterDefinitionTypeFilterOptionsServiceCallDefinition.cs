/*
 * Fetches the counter definition type filter options for one workspace definition from the
 * Workspace service, as a collection at the User level. The constructor captures the workspace
 * definition id. ExecuteCallAsync forwards that id unchanged, together with query options built
 * from the CounterDefinitionType view and the ProcessResults data options. No sort or filter is
 * added.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Dossier.Constants;
using ZenreNor.PlatformServices.PatientRecord.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dossier.ServiceCallDefinitions.Workspace
{
    /// <summary>
    /// Definition for the 'GetMyCounterDefinitionTypeFilterOptionsAsync' service method in the Workspace service.
    /// </summary>
    [RequiresHasOperation(typeof(IWorkspaceServiceAsync), "GetMyCounterDefinitionTypeFilterOptionsAsync")]
    internal class GetCounterDefinitionTypeFilterOptionsServiceCallDefinition : HasCollectionServiceCallDefinition<IWorkspaceServiceAsync>
    {
        /// <inheritdoc cref="ServiceCallDefinition2.Level"/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.User;
        /// <inheritdoc cref="ServiceCallDefinition2.ResultClassId"/>
        protected override string ResultClassId => ObjectClassIds.DossierCdtype;

        /// <summary>
        /// Set once in the constructor and only read afterwards, when ExecuteCallAsync forwards it
        /// to the service.
        /// </summary>
        private HiXObjectReference _workspaceDefinitionId;

        /// <summary>
        /// Initializes a new instance of the <see cref="GetCounterDefinitionTypeFilterOptionsServiceCallDefinition"/> class.
        /// </summary>
        /// <param name="workspaceDefinitionId">Id of the Workspace definition.</param>
        public GetCounterDefinitionTypeFilterOptionsServiceCallDefinition(HiXObjectReference workspaceDefinitionId)
        {
            _workspaceDefinitionId = workspaceDefinitionId;
        }
        
        /// <inheritdoc cref="HasCollectionServiceCallDefinition&lt;TService&gt;.ExecuteCallAsync"/>
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Only the view and data options are named; no data template is passed.
            ServiceQueryOptions queryOptions = CreateQueryOptions(context, viewName: Views.CounterDefinitionType, dataOptions: ServiceDataOptions.ProcessResults);
            // The id is not checked here; whatever reference was given at construction, null
            // included, is passed to the service ahead of the query options.
            return await GetService(context).GetMyCounterDefinitionTypeFilterOptionsAsync(_workspaceDefinitionId, queryOptions);
        }
    }
}
