using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.DDR.Contracts.Protocol;
using ZenreNor.PlatformServices.Questionnaire.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ServiceCallDefinitions.QuestionnaireResult
{
    /// <summary>
    /// Represents a call to retrieve the paths that are dependent on the questionnaire item's with wizard rule.
    /// <para>
    /// Has-operations called: <see cref="IQuestionnaireConfigurationServiceAsync.GetDependentItemPathsForQuestionnnaireItemsWithWizardRulesAsync" />.
    /// </para>
    /// </summary>
    [RequiresHasOperation(typeof(IQuestionnaireConfigurationServiceAsync), nameof(IQuestionnaireConfigurationServiceAsync.GetDependentItemPathsForQuestionnnaireItemsWithWizardRulesAsync))]
    internal class GetDependentItemPathsForQuestionnnaireItemsWithWizardRulesServiceCallDefinition : HasServiceCallDefinition<IQuestionnaireConfigurationServiceAsync, List<DependentItemPathHolder>>, IPerformLiveCallDuringOfflineMode
    {
        #region Fields

        /// <summary>
        /// The questionnaire reference scopes the wizard rule lookup on the server for the item
        /// paths below.
        /// </summary>
        private readonly HiXObjectReference _startableQuestionnaireId;

        /// <summary>
        /// The list is held by reference, not copied, so later changes by the caller before
        /// execution are sent with the call.
        /// </summary>
        private readonly List<QuestionnaireItemItemPath> _questionnaireItemItemPath;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GetDependentItemPathsForQuestionnnaireItemsWithWizardRulesServiceCallDefinition" /> class.
        /// </summary>
        /// <param name="startableQuestionnaireId">
        /// The <see cref="HiXObjectReference" /> for the startable questionnaire.
        /// </param>
        /// <param name="questionnaireItemItemPath">
        /// List of questionnaireItemItemPath to find the dependent itempaths.
        /// </param>
        public GetDependentItemPathsForQuestionnnaireItemsWithWizardRulesServiceCallDefinition(HiXObjectReference startableQuestionnaireId, List<QuestionnaireItemItemPath> questionnaireItemItemPath)
        {
            // No null checks are made here; both values are forwarded to the service unchanged.
            _startableQuestionnaireId = startableQuestionnaireId;
            _questionnaireItemItemPath = questionnaireItemItemPath;
        }

        #endregion

        #region Properties

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Negotiator;

        /// <inheritdoc />
        protected override string ResultClassId => null;

        #endregion

        #region Methods

        /// <inheritdoc />
        protected override async Task<List<DependentItemPathHolder>> ExecuteCallAsync(ServiceCallContext context)
        {
            // Unlike the collection calls, no query options are created, and with a null
            // ResultClassId the raw list from the service is returned as is.
            return await GetService(context).GetDependentItemPathsForQuestionnnaireItemsWithWizardRulesAsync(_startableQuestionnaireId, _questionnaireItemItemPath);
        }

        #endregion
    }
}
