/*
 * Asks the questionnaire service for the next wizard step of an answer set. The answer set and the
 * last answered item path are captured at construction. At execution the answer set is unwrapped
 * to its exchangeable data source, which supplies the startable questionnaire id. The last path is
 * wrapped in a fresh result state, and the wizard settings are read from the shared criteria
 * holder.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Models.AnswerSets;
using ZenreNor.PlatformServices.Questionnaire.Contracts;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ServiceCallDefinitions.QuestionnaireResult
{
    /// <summary>
    /// Represents a call to get the next questionnaire step.
    /// <para>
    /// Has-operations called: <see cref="IQuestionnaireServiceAsync.GetNextQuestionnaireStepAsync" />.
    /// </para>
    /// </summary>
    [RequiresHasOperation(typeof(IQuestionnaireServiceAsync), nameof(IQuestionnaireServiceAsync.GetNextQuestionnaireStepAsync))]
    internal class GetNextQuestionnaireStepServiceCallDefinition : HasServiceCallDefinition<IQuestionnaireServiceAsync, ExchangeableStep>, IPerformLiveCallDuringOfflineMode
    {
        #region Fields

        /// <summary>
        /// Typed as the interface, but ExecuteCallAsync casts it to AnswerSetModel. Any other
        /// implementation therefore fails with InvalidCastException when the call runs, not at
        /// construction.
        /// </summary>
        private readonly IAnswerSetModel _answerSet;

        /// <summary>
        /// The only state sent to the service besides the answer set itself.
        /// </summary>
        private readonly ItemPath _lastItemPath;

        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="GetNextQuestionnaireStepServiceCallDefinition" /> class.
        /// </summary>
        /// <param name="answerSet">
        /// The <see cref="AnswerSetModel" />.
        /// </param>
        /// <param name="lastItemPath">
        /// The last <see cref="ItemPath" />.
        /// </param>
        public GetNextQuestionnaireStepServiceCallDefinition(IAnswerSetModel answerSet, ItemPath lastItemPath)
        {
            _answerSet = answerSet;
            _lastItemPath = lastItemPath;
        }

        #endregion

        #region Properties

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Application;

        /// <inheritdoc />
        protected override string ResultClassId => null;

        #endregion

        #region Methods

        /// <inheritdoc />
        protected override async Task<ExchangeableStep> ExecuteCallAsync(ServiceCallContext context)
        {
            // The data source provides both the questionnaire id and the answers sent to the
            // service.
            var exchangeableAnswerSet = ((AnswerSetModel)_answerSet).DataSource;
            // Empty strings are passed for the data template and view name, where the sibling
            // calls pass null.
            var viewOptions = CreateViewOptions(context, string.Empty, string.Empty, ServiceDataOptions.Direct);
            // Wizard settings come from the shared QuestionnaireCriteriaHolder.Instance and are
            // read at execution time. Any change to them before the call runs therefore applies.
            return await GetService(context).GetNextQuestionnaireStepAsync(exchangeableAnswerSet.StartableQuestionnaireId, QuestionnaireCriteriaHolder.Instance.WizardSettings, new QuestionnaireResultState { LastItemPath = _lastItemPath }, exchangeableAnswerSet, viewOptions);
        }

        #endregion
    }
}
