using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
    /// <summary>
    /// Haalt een lookup op met de rollen die uitgevoerd kunnen worden voor een workflow.
    /// </summary>
    [RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.GetRolesLookupForWorkflowAsync))]
    [RequiresHasDataTemplate(DataTemplate)]
    internal class GetRolesLookupForWorkflowServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IOrderServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// De te gebruiken data template.
        /// </summary>
        private const string DataTemplate = "WorkflowRolesLookup";

        /// <summary>
        /// De id van de workflow waarvoor de rollen worden opgevraagd.
        /// </summary>
        private HiXObjectReference _workflowId;

        /// <summary>
        /// De (optioneel mee te geven) view met de configuratie.
        /// </summary>
        private string _view;

        /// <summary>
        /// <see cref="ServiceQueryOptions.ClassId"/>
        /// </summary>
        protected override string ResultClassId => "ORDERCOM_ROLLEN";

        /// <param name="workflowId">De id van de workflow waarvoor de rollen worden opgevraagd.</param>
        /// <param name="dataTemplate">De data template met de informatie over de rol die wordt opgehaald.</param>
        /// <param name="view">De (optionele) view met de configuratie.</param>
        public GetRolesLookupForWorkflowServiceCallDefinition(HiXObjectReference workflowId, string dataTemplate, string view = null)
        {
            // The reference is only stored; the roles are queried when the call executes.
            _workflowId = workflowId;
            // The dataTemplate argument is not stored; only the workflow reference and the view
            // are kept.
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
            // The template sent is always the constant named in the RequiresHasDataTemplate
            // attribute, whatever the constructor received.
            var options = CreateQueryOptions(context, DataTemplate, _view);
            // The call goes live to the order service, even in offline mode, through the marker
            // interface.
            return await GetService(context).GetRolesLookupForWorkflowAsync(_workflowId, options);
        }
    }
}
