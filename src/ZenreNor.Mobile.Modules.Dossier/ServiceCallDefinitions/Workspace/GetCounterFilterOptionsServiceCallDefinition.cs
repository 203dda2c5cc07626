using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Dossier.Constants;
using ZenreNor.PlatformServices.PatientRecord.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dossier.ServiceCallDefinitions.Workspace
{
    /// <summary>
    /// Definition for the 'GetCounterFilterOptionsAsync' service method in the Workspace service.
    /// </summary>
    [RequiresHasOperation(typeof(IWorkspaceServiceAsync), "GetCounterFilterOptionsAsync")]
    internal class GetCounterFilterOptionsServiceCallDefinition : HasCollectionServiceCallDefinition<IWorkspaceServiceAsync>
    {
        /// <summary>
        /// Holds the date filter option id that the counter filter options are retrieved for.
        /// </summary>
        private HiXObjectReference _workspaceDateFilterOption;
        private HiXObjectReference _counterDefinitionType;
        private HiXObjectReference _workspaceDefinitionId;

        /// <inheritdoc cref="ServiceCallDefinition2.Level"/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.User;
        /// <inheritdoc cref="ServiceCallDefinition2.ResultClassId"/>
        protected override string ResultClassId => ObjectClassIds.DossierWcfilter;

        /// <summary>
        /// Initializes a new instance of the <see cref="GetCounterFilterOptionsServiceCallDefinition"/> class.
        /// </summary>
        /// <param name="workspaceDateFilterOption">Id of the Workspace Date Filter Option, for which the counter filter options are retrieved.</param>
        /// <param name="counterDefinitionType">Id of the Counter Definition Type.</param>
        /// <param name="workspaceDefinitionId">Id of the Workspace Definition.</param>
        public GetCounterFilterOptionsServiceCallDefinition(HiXObjectReference workspaceDateFilterOption, HiXObjectReference counterDefinitionType, HiXObjectReference workspaceDefinitionId)
        {
            // All three ids are stored as given and checked only by the service.
            _workspaceDateFilterOption = workspaceDateFilterOption;
            _counterDefinitionType = counterDefinitionType;
            _workspaceDefinitionId = workspaceDefinitionId;
        }

        /// <inheritdoc cref="HasObjectServiceCallDefinition2&lt;TService&gt;.ExecuteCallAsync"/>
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Uses the workspace counter view with ProcessResults.
            ServiceQueryOptions queryOptions = CreateQueryOptions(context, viewName: Views.WorkspaceCounter, dataOptions: ServiceDataOptions.ProcessResults);
            // The second argument is always null here, so only the date filter option, the counter
            // definition type and the workspace definition narrow the result. The argument order
            // must match the service signature.
            return await GetService(context).GetCounterFilterOptionsAsync(_workspaceDateFilterOption, null, _counterDefinitionType, _workspaceDefinitionId, queryOptions);
        }
    }
}
