/*
 * Submits an answer set to the questionnaire service for validation and returns the same
 * QuestionnaireResultPostResult type that posting returns. It unwraps the answer set exactly as
 * the post definition does, but it does not declare write data access.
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
    [RequiresHasOperation(typeof(IQuestionnaireServiceAsync), nameof(IQuestionnaireServiceAsync.ValidateQuestionnaireResultAsync))]
    internal class ValidateAnswerSetServiceCallDefinition : HasServiceCallDefinition<IQuestionnaireServiceAsync, QuestionnaireResultPostResult>, IPerformLiveCallDuringOfflineMode
    {
        private readonly IAnswerSetModel _answerSet;

        /// <summary>
        /// Same result class id as the post and result-list definitions.
        /// </summary>
        protected override string ResultClassId { get; } = "VRLIJST_LSTOPSLG";

        public ValidateAnswerSetServiceCallDefinition(IAnswerSetModel answerSet)
        {
            _answerSet = answerSet;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.NotAvailableOffline;


        protected override async Task<QuestionnaireResultPostResult> ExecuteCallAsync(ServiceCallContext context)
        {
            // Requires the concrete AnswerSetModel; any other IAnswerSetModel implementation makes
            // this cast throw InvalidCastException.
            QuestionnaireResultModel questionnaireResultModel = ((Legacy.Models.AnswerSets.AnswerSetModel)_answerSet).DataSource;
            ServiceViewOptions viewOptions = CreateViewOptions(context, null, string.Empty, ServiceDataOptions.ValidateResults);
            // Unlike the post call, no second argument is passed here, only the model and the view
            // options.
            return await GetService(context).ValidateQuestionnaireResultAsync(questionnaireResultModel, viewOptions);
        }
    }
}
