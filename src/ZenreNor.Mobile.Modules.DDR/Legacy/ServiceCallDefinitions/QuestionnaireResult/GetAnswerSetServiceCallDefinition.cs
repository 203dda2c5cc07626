/*
 * Loads the full questionnaire result model for one answer set by passing its reference to
 * GetQuestionnaireResultModelAsync, tagging the result with class id VRLIJST_LSTOPSLG at the
 * POST_PUT level. Unlike the definitions here that build view options from a data template, this
 * call sends only the id.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Questionnaire.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ServiceCallDefinitions.QuestionnaireResult
{
    /// <summary>
    /// Haalt de antwoordset model op
    /// </summary>
    [RequiresHasOperation(typeof(IQuestionnaireServiceAsync), nameof(IQuestionnaireServiceAsync.GetQuestionnaireResultModelAsync))]
    class GetAnswerSetServiceCallDefinition : HasServiceCallDefinition<IQuestionnaireServiceAsync, QuestionnaireResultModel>, IPerformLiveCallDuringOfflineMode
    {
        #region
        /// <summary>
        /// Het antwoordset Id van de vragenlijst 
        /// </summary>
        private readonly HiXObjectReference _questionnaireResultId;
        #endregion
        #region Overrides of ClientServiceCallDefinitionBase<IQuestionnaireServiceAsync,QuestionnaireResultModel>
        /// <inheritdoc/>
        protected override string ResultClassId { get; } = "VRLIJST_LSTOPSLG";

        /// <summary>
        /// Initializes a new instance of the <see cref="GetAnswerSetServiceCallDefinition"/> class.
        /// </summary>
        /// <param name="questionnaireResultId">Het Id van de vragenlijst antwoordset</param>
        public GetAnswerSetServiceCallDefinition(HiXObjectReference questionnaireResultId)
        {
            // Stored as given with no null check, so whatever is passed reaches the service call
            // unchanged.
            _questionnaireResultId = questionnaireResultId;
        }
        #endregion

        #region Overrides of HasServiceCallDefinition<IQuestionnaireServiceAsync,QuestionnaireResultModel>
        /// <inheritdoc />
        protected override ClientActionHelperLevel Level { get { return ClientActionHelperLevel.POST_PUT; } }

        /// <inheritdoc />
        protected override async Task<QuestionnaireResultModel> ExecuteCallAsync(ServiceCallContext context)
        {
            // The service result is returned directly, without any mapping or data template
            // selection.
            return await GetService(context).GetQuestionnaireResultModelAsync(_questionnaireResultId);
        }
        #endregion Overrides of HasServiceCallDefinition<IQuestionnaireServiceAsync,QuestionnaireResultModel>
    }
}
