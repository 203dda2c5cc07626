using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
    /// <summary>
    /// Haalt een lookup met personen op die een nieuwe workflow kunnen ontvangen.
    /// </summary>
    [RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.GetRecipientsLookupForWorkflowAsync))]
    [RequiresHasDataTemplate(DataTemplate)]
    internal class GetRecipientsLookupForWorkflowServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IOrderServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// De te gebruiken data template.
        /// </summary>
        private const string DataTemplate = "WorkflowRecipientsLookup";

        /// <summary>
        /// De id van de workflow waarvoor de personen worden opgevraagd.
        /// </summary>
        private HiXObjectReference _workflowId;

        /// <summary>
        /// De (optioneel mee te geven) view met de configuratie.
        /// </summary>
        private string _view;

        /// <summary>
        /// <see cref="ServiceQueryOptions.ClassId"/>
        /// </summary>
        protected override string ResultClassId => "ORDERCOM_ONTV";

        /// <param name="workflowId">De id van de workflow waarvoor de personen worden opgevraagd.</param>
        /// <param name="view">De (optionele) view met de configuratie.</param>
        public GetRecipientsLookupForWorkflowServiceCallDefinition(HiXObjectReference workflowId, string view = null)
        {
            // The reference is only stored here; the backend is queried when the call executes,
            // not when this definition is created.
            _workflowId = workflowId;
            // A null view is allowed and is passed to the query options unchanged, so the backend
            // configuration without a specific view applies.
            _view = view;
        }

        /// <summary>
        /// <see cref="ServiceCallDefinition.Level"/>
        /// </summary>
        protected override ClientActionHelperLevel Level
        {
            // Every lookup in this set runs at Important level, so recipient lists are treated the
            // same as the other lookups used while creating a workflow.
            get { return ClientActionHelperLevel.Important; }
        }

        /// <summary>
        /// <see cref="ServiceCallDefinition.ExecuteCall(ZenreNor.Mobile.Core.Data.ServiceCallContext)"/>
        /// </summary>
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The data template is the constant also named in the RequiresHasDataTemplate
            // attribute, so the template that is checked is the one that is sent.
            var options = CreateQueryOptions(context, DataTemplate, _view);
            // The same workflow reference is sent on every execution; create a new definition to
            // query recipients for a different workflow.
            return await GetService(context).GetRecipientsLookupForWorkflowAsync(_workflowId, options);
        }
    }
}
