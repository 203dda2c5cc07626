/*
 * Fetches several treelay items of one startable questionnaire in a single call, returning an
 * ExchangeCollection rather than one object. The flow matches the single-item definition, except
 * that query options are built instead of view options, from the active data template and the
 * QuestionnaireItems view.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Questionnaire.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ServiceCallDefinitions.QuestionnaireResult
{
    [RequiresHasOperation(typeof(IQuestionnaireConfigurationServiceAsync), nameof(IQuestionnaireConfigurationServiceAsync.GetTreelayItemsAsync))]
    internal class GetTreelayItemsServiceCallDefinition : BaseTreelayItemServiceCallDefinition<ExchangeCollection>, IPerformLiveCallDuringOfflineMode
    {
        private static string _questionnaireItemsView = ApplicationInfo.ApplicationViewFolder + "QuestionnaireItems";
        /// <summary>
        /// Holds every item reference to fetch; it is passed through as a whole, so an empty
        /// collection reaches the service unchanged.
        /// </summary>
        private readonly HiXCollectionReference _questionnaireItemIds;
        private readonly HiXObjectReference _startableQuestionnaireId;

        public GetTreelayItemsServiceCallDefinition(HiXObjectReference startableQuestionnaireId, HiXCollectionReference questionnaireItemIds)
        {
            _startableQuestionnaireId = startableQuestionnaireId;
            _questionnaireItemIds = questionnaireItemIds;
        }

        protected override string ResultClassId { get; } = "VRLIJST_TREELAY";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.None;

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Must complete before CurrentDataTemplate is read for the query options on the next
            // line.
            await DetermineActiveDataTemplateVersionAsync();
            var queryOptions = CreateQueryOptions(context, CurrentDataTemplate, _questionnaireItemsView, ServiceDataOptions.ValidateResults);
            return await GetService(context).GetTreelayItemsAsync(_startableQuestionnaireId, _questionnaireItemIds, queryOptions);
        }
    }
}
