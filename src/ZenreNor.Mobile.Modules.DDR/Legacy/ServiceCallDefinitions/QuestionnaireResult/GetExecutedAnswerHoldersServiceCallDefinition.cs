/*
 * Fetches executed answer holders from the questionnaire service for a questionnaire result. The
 * constructor captures the result model, two item-path lists and the dependent answers.
 * ExecuteCallAsync builds view options from the context at run time and passes everything to the
 * service in a fixed order. The data-template constant is the only setting that shapes the
 * returned data.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Questionnaire.Contracts;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ServiceCallDefinitions.QuestionnaireResult
{
    /// <summary>
    /// Represents a call to retrieve the executed answer holders.
    /// <para>
    /// Has-operations called: <see cref="IQuestionnaireServiceAsync.GetExecutedAnswerHoldersAsync" />.
    /// </para>
    /// </summary>
    [RequiresHasOperation(typeof(IQuestionnaireServiceAsync), nameof(IQuestionnaireServiceAsync.GetExecutedAnswerHoldersAsync))]
    public class GetExecutedAnswerHoldersServiceCallDefinition : HasServiceCallDefinition<IQuestionnaireServiceAsync, List<ExecutedAnswerHolder>>, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// Data template passed to CreateViewOptions on every execution; it is the only template
        /// this call uses.
        /// </summary>
        private const string _dataTemplate = "WizardProperties";

        /// <summary>
        /// Questionnaire result sent as the first argument to the service.
        /// </summary>
        private readonly QuestionnaireResultModel _questionnaireResultModel;

        /// <summary>
        /// Item paths for wizard rules, sent before the calculation paths.
        /// </summary>
        private readonly List<ItemPath> _wizardRulesItemPaths;

        /// <summary>
        /// Item paths for calculations, sent right after the wizard-rule paths.
        /// </summary>
        private readonly List<ItemPath> _calulcationItemPaths;

        private readonly List<AnswerItemPathHolder> _dependentAnswers;

        /// <summary>
        /// Fixed to an empty string for every instance.
        /// </summary>
        protected override string ResultClassId { get; } = "";

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GetExecutedAnswerHoldersServiceCallDefinition" /> class.
        /// </summary>
        /// <param name="questionnaireResultModel">
        /// The <see cref="QuestionnaireResultModel" />.
        /// </param>
        /// <param name="wizardRulesItemPaths">
        /// The wizard rules item paths
        /// </param>
        /// <param name="calulcationItemPaths">
        /// The calculation item paths
        /// </param>
        /// <param name="dependentAnswers">
        /// The dependent answers
        /// </param>
        public GetExecutedAnswerHoldersServiceCallDefinition(QuestionnaireResultModel questionnaireResultModel, List<ItemPath> wizardRulesItemPaths, List<ItemPath> calulcationItemPaths, List<AnswerItemPathHolder> dependentAnswers)
        {
            // The four inputs are kept exactly as given and forwarded only when the call executes.
            _questionnaireResultModel = questionnaireResultModel;
            _wizardRulesItemPaths = wizardRulesItemPaths;
            _calulcationItemPaths = calulcationItemPaths;
            _dependentAnswers = dependentAnswers;
        }

        #endregion

        #region Properties
        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Application;

        #endregion
        #region Methods
        /// <inheritdoc />
        protected override async Task<List<ExecutedAnswerHolder>> ExecuteCallAsync(ServiceCallContext context)
        {
            // Options are built per execution from the context, with no view name and the Direct
            // data option, as in the sibling calls.
            var viewOptions = CreateViewOptions(context, _dataTemplate, null, ServiceDataOptions.Direct);
            // Both path lists are List<ItemPath>, so swapping the wizard-rule and calculation
            // arguments would still compile but send the wrong lists.
            return await GetService(context).GetExecutedAnswerHoldersAsync(_questionnaireResultModel, _wizardRulesItemPaths, _calulcationItemPaths, _dependentAnswers, viewOptions);
        }

        #endregion
    }
}
