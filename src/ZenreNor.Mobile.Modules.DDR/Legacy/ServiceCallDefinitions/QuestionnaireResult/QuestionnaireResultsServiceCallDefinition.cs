/*
 * Lists the questionnaire results linked to an environment variable within a context object. Query
 * options are built from the AnswerSetByTemplate data template and view, and the service then
 * returns a collection. Unlike the other definitions here, it does not implement
 * IPerformLiveCallDuringOfflineMode, and it reports itself as not available offline.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Questionnaire.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ServiceCallDefinitions.QuestionnaireResult
{
    [RequiresHasOperation(typeof(IQuestionnaireServiceAsync), nameof(IQuestionnaireServiceAsync.GetQuestionnaireResultsByEnvironmentVariableAsync))]
    [RequiresHasDataTemplateAttribute(_answerSetByTemplateDataTemplate)]
    internal class QuestionnaireResultsServiceCallDefinition : HasCollectionServiceCallDefinition<IQuestionnaireServiceAsync>
    {
        private HiXObjectReference _environmentVariableId;
        private HiXObjectReference _contextObjectId;
        private const string _answerSetByTemplateDataTemplate = "AnswerSetByTemplate";
        /// <summary>
        /// The data template and the view share the name AnswerSetByTemplate; only the view gets
        /// the application view folder prefix.
        /// </summary>
        private static string _answerSetByTemplateView = ApplicationInfo.ApplicationViewFolder + "AnswerSetByTemplate";

        protected override string ResultClassId { get; } = "VRLIJST_LSTOPSLG";

        public QuestionnaireResultsServiceCallDefinition(HiXObjectReference environmentVariableId, HiXObjectReference contextObjectId)
        {
            _environmentVariableId = environmentVariableId;
            _contextObjectId = contextObjectId;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.NotAvailableOffline;

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceQueryOptions queryOptions = CreateQueryOptions(context, _answerSetByTemplateDataTemplate, _answerSetByTemplateView, ServiceDataOptions.ValidateResults);
            // Both references are forwarded as stored; the constructor does not check them for
            // null.
            return await GetService(context).GetQuestionnaireResultsByEnvironmentVariableAsync(_environmentVariableId, _contextObjectId, queryOptions);
        }
    }
}
