using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using ZenreNor.PlatformServices.Workflow.Contracts;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
    /// <summary>
    /// Haalt een lookup met afdelingen op die een nieuwe workflow kunnen starten.
    /// </summary>
    [RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.GetRequestingDepartmentsLookupForWorkflowAsync))]
    [RequiresHasDataTemplate(DataTemplate)]
    public class GetRequestingDepartmentsLookupForWorkflowServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IOrderServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// De te gebruiken data template.
        /// </summary>
        private const string DataTemplate = "WorkflowRequestingDepartments";

        /// <summary>
        /// De id van de workflow waarvoor de afdelingen worden opgevraagd.
        /// </summary>
        private HiXObjectReference _workflowId;

        /// <summary>
        /// De (optioneel mee te geven) view met de configuratie.
        /// </summary>
        private string _view;

        /// <summary>
        /// <see cref="ServiceQueryOptions.ClassId"/>
        /// </summary>
        protected override string ResultClassId => "CSZISLIB_AANVAFD";

        /// <param name="workflowId">De id van de workflow waarvoor de afdelingen worden opgevraagd.</param>
        /// <param name="view">De (optionele) view met de configuratie.</param>
        public GetRequestingDepartmentsLookupForWorkflowServiceCallDefinition(HiXObjectReference workflowId, string view = null)
        {
            // The reference is only stored; the departments are queried when the call executes.
            _workflowId = workflowId;
            // A null view is passed on unchanged to the query options.
            _view = view;
        }

        /// <summary>
        /// Welke data template gebruikt wordt voor deze service call.
        /// </summary>
        protected virtual string GetDataTemplate => DataTemplate;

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
            // The options are built first so that a filter from a subclass can replace the filter
            // set they already contain.
            var options = CreateQueryOptions(context, GetDataTemplate, _view);
            // Subclasses override GetFilter to supply filters that attributes cannot express, such
            // as ones that use data from the patient screen or from reception.
            var filter = GetFilter();
            // A null filter leaves the filter options from CreateQueryOptions untouched, so
            // attribute-based filters still apply.
            if (filter != null)
            {
                // A non-null filter replaces the existing filter set entirely; it is not merged
                // with it.
                options.FilterOptions = filter;
            }
            // The call goes live to the order service, even in offline mode, through the marker
            // interface.
            return await GetService(context).GetRequestingDepartmentsLookupForWorkflowAsync(_workflowId, options);
        }

        /// <summary>
        /// Specialiseert de te gebruiken filter set of laat de huidige set
        /// ongemoeid.
        /// </summary>
        /// <remarks>
        /// Versimpelde custom
        /// filters worden standaard al ondersteund via de attributen.
        /// Complexere filters die gegevens van het patiënt scherm of van de
        /// ontvangst gebruiken kon niet via attributen maar wel via deze
        /// implementatie.
        /// </remarks>
        protected virtual FilterSet GetFilter()
        {
            // By default no filter is returned, so ExecuteCallAsync keeps the filter options it
            // has already built.
            return null;
        }
    }
}
