/*
 * Sends a filled-in answer set to the questionnaire service for storing and returns the post
 * result. The answer set is unwrapped to its underlying QuestionnaireResultModel, and the call is
 * marked both as a write and as not available offline.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Models.AnswerSets;
using ZenreNor.PlatformServices.Questionnaire.Contracts;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ServiceCallDefinitions.QuestionnaireResult
{
    [RequiresHasOperation(typeof(IQuestionnaireServiceAsync), nameof(IQuestionnaireServiceAsync.PostQuestionnaireResultAsync))]
    internal class PostAnswerSetServiceCallDefinition : HasServiceCallDefinition<IQuestionnaireServiceAsync, QuestionnaireResultPostResult>, IPerformLiveCallDuringOfflineMode
    {
        private readonly IAnswerSetModel _answerSet;
        /// <summary>
        /// The only definition in this group that declares write access; the others do not override
        /// this property.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.Write;
        protected override string ResultClassId { get; } = "VRLIJST_LSTOPSLG";

        public PostAnswerSetServiceCallDefinition(IAnswerSetModel answerSet)
        {
            _answerSet = answerSet;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.NotAvailableOffline;

        protected override async Task<QuestionnaireResultPostResult> ExecuteCallAsync(ServiceCallContext context)
        {
            // The direct cast requires the concrete AnswerSetModel; any other IAnswerSetModel
            // implementation throws InvalidCastException here.
            QuestionnaireResultModel questionnaireResultModel = ((Legacy.Models.AnswerSets.AnswerSetModel)_answerSet).DataSource;
            // Passes no data template and an empty view name; ServiceDataOptions.ValidateResults
            // is the only option set.
            ServiceViewOptions viewOptions = CreateViewOptions(context, null, string.Empty, ServiceDataOptions.ValidateResults);
            return await GetService(context).PostQuestionnaireResultAsync(questionnaireResultModel, null, viewOptions);
        }
    }
}
