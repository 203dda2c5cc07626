/*
 * Defines a paged read of the questionnaires that can be offered for adding answer sets under a
 * template, optionally narrowed by search text. ExecuteCallAsync builds full query options with
 * the questionnaire data template and view. It attaches a name filter only when search text is
 * present, then passes the template and options to the patient status service. CreateFilterOption
 * wraps a single Like expression on the Naam field in an And set.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;

using ZenreNor.Mobile.Modules.DDR.Publics;

using ZenreNor.PlatformServices.DDR.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

using Constants = ZenreNor.Mobile.Modules.DDR.Publics.Constants;
namespace ZenreNor.Mobile.Modules.DDR.ServiceCallDefinitions.PatientStatus
{
    [RequiresHasOperation(typeof(IPatientStatusServiceAsync), nameof(IPatientStatusServiceAsync.GetQuestionnairesForAddingAnswerSetsAsync))]
    public class GetQuestionnairesForAddingAnswerSetsServiceCallDefinition :
        HasPagedCollectionServiceCallDefinition<IPatientStatusServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        private readonly HiXObjectReference _templateId;
        private readonly string _searchText;

        // Prevents the code from trying to store the initial page  in an offline factory.
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ReadFromServer;
        protected override string ResultClassId { get; } = "VRLIJST_LIJSTDEF";

        public GetQuestionnairesForAddingAnswerSetsServiceCallDefinition(HiXObjectReference templateId, string searchText)
        {
            this._templateId = templateId;
            this._searchText = searchText;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var serviceOptions = CreateQueryOptions(context, "Questionnaire", Constants.Views.QuestionnaireView, ServiceDataOptions.Full);
            // Null and empty text both skip the filter, so the query is sent unfiltered;
            // whitespace-only text is not empty and still gets a filter.
            if (!string.IsNullOrEmpty(_searchText))
            {
                serviceOptions.FilterOptions = CreateFilterOption(_searchText);
            }
            return await GetService(context).GetQuestionnairesForAddingAnswerSetsAsync(_templateId, serviceOptions);
        }

        private FilterSet CreateFilterOption(string searchText)
        {
            // The filter contains: getemplaceerde.naam like *%<searchText>%*
            // For now it only contains the searchText
            var filterSet = new FilterSet(FilterType.And);
            // The search text is passed unchanged, with no trimming or escaping here.
            var expression = new FilterExpression("Naam", FilterOperator.Like, new FilterStringValue(searchText));
            filterSet.Filters.Add(expression);
            return filterSet;
        }
    }
}
