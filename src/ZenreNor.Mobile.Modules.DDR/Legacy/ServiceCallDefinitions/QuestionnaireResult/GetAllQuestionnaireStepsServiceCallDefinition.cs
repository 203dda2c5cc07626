using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
using ZenreNor.PlatformServices.Questionnaire.Contracts;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ServiceCallDefinitions.QuestionnaireResult
{
    /// <summary>
    /// Haalt een lijst met beschrijvingen op van alle stappen behorende bij de vragenlijst antwoord set.
    /// </summary>
    [RequiresHasOperation(typeof(IQuestionnaireServiceAsync), nameof(IQuestionnaireServiceAsync.GetAllQuestionnaireStepsAsync))]
    class GetAllQuestionnaireStepsServiceCallDefinition : HasServiceCallDefinition<IQuestionnaireServiceAsync, ExchangeableSteps>, IPerformLiveCallDuringOfflineMode
    {
        #region Fields

        /// <summary>
        /// De uitgevulde vragenlijst antwoordset die verwerkt moet worden.
        /// </summary>
        private readonly AnswerSetModel _answerSet;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initialiseert een nieuwe instantie van <see cref="GetAllQuestionnaireStepsServiceCallDefinition"/>.
        /// </summary>
        /// <param name="answerSet">De uitgevulde vragenlijst antwoordset die verwerkt moet worden.</param>
        public GetAllQuestionnaireStepsServiceCallDefinition(AnswerSetModel answerSet)
        {
            // Only the answer set wrapper is stored. Its DataSource is read when the call runs,
            // not when it is constructed.
            _answerSet = answerSet;
        }

        #endregion Constructors

        #region Overrides of HasServiceCallDefinition<IQuestionnaireServiceAsync,ExcahngeableSteps>

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level { get { return ClientActionHelperLevel.POST_PUT; } }

        /// <inheritdoc />
        protected override string ResultClassId { get; }

        /// <inheritdoc />
        protected override async Task<ExchangeableSteps> ExecuteCallAsync(ServiceCallContext context)
        {
            // If DataSource was replaced after construction, the model current at call time is the
            // one that gets sent.
            QuestionnaireResultModel questionnaire = _answerSet.DataSource;
            var viewOptions = CreateViewOptions(context);
            // Wizard settings and the extra-data flag come from the shared singleton at call time.
            // They must be set before this call runs, or the steps are built from whatever values
            // it holds.
            return await GetService(context).GetAllQuestionnaireStepsAsync(QuestionnaireCriteriaHolder.Instance.WizardSettings, QuestionnaireCriteriaHolder.Instance.EnableExtraData, questionnaire, viewOptions);
        }

        #endregion Overrides of HasServiceCallDefinition<IQuestionnaireServiceAsync,ExcahngeableSteps>
    }
}
