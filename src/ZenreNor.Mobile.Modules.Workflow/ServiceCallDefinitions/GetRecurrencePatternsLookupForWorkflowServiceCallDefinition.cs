using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
    /// <summary>
    /// Haalt een lookup op met de mogelijke patronen voor een nieuwe terugkerende workflow.
    /// </summary>
    [RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.GetRecurrencePatternsLookupForWorkflowAsync))]
    [RequiresHasDataTemplate(DataTemplate)]
    internal class GetRecurrencePatternsLookupForWorkflowServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IOrderServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// De id van de workflow definitie van de te bekijken workflows.
        /// </summary>
        private HiXObjectReference _workflowId;

        /// <summary>
        /// De te gebruiken data template.
        /// </summary>
        private const string DataTemplate = "WorkflowRecurrencePatternLookup";

        /// <summary>
        /// De (optioneel mee te geven) view met de configuratie.
        /// </summary>
        private string _view;

        /// <summary>
        /// <see cref="ServiceQueryOptions.ClassId"/>
        /// </summary>
        protected override string ResultClassId => "ORDERCOM_TKPATRNI";

        /// <param name="workflowId">De id van de workflow definitie van de te bekijken workflows.</param>
        /// <param name="view">De (optionele) view met de configuratie.</param>
        public GetRecurrencePatternsLookupForWorkflowServiceCallDefinition(HiXObjectReference workflowId, string view = null)
        {
            // The field is named for a workflow, but according to its documentation it identifies
            // the workflow definition whose workflows are viewed.
            _workflowId = workflowId;
            // A null view is passed on unchanged to the query options.
            _view = view;
        }

        /// <summary>
        /// <see cref="ServiceCallDefinition.Level"/>
        /// </summary>
        protected override ClientActionHelperLevel Level
        {
            // Uses the same Important level as the other workflow lookups.
            get { return ClientActionHelperLevel.Important; }
        }

        /// <summary>
        /// <see cref="ServiceCallDefinition.ExecuteCall(ZenreNor.Mobile.Core.Data.ServiceCallContext)"/>
        /// </summary>
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The data template is the constant named in the RequiresHasDataTemplate attribute.
            // The result class matches that of the recurrence pattern definitions call.
            var options = CreateQueryOptions(context, DataTemplate, _view);
            // The call goes live to the order service, even in offline mode, through the marker
            // interface.
            return await GetService(context).GetRecurrencePatternsLookupForWorkflowAsync(_workflowId, options);
        }
    }
}
