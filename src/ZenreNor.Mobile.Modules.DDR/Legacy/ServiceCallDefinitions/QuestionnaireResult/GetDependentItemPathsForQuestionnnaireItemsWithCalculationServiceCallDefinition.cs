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
    /// Represents a call to retrieve the paths that are dependent on the questionnaire item's with calculation.
    /// <para>
    /// Has-operations called: <see cref="IQuestionnaireConfigurationServiceAsync.GetDependentItemPathsForQuestionnnaireItemsWithCalculationAsync" />.
    /// </para>
    /// </summary>
    [RequiresHasOperation(typeof(IQuestionnaireConfigurationServiceAsync), nameof(IQuestionnaireConfigurationServiceAsync.GetDependentItemPathsForQuestionnnaireItemsWithCalculationAsync))]
    internal class GetDependentItemPathsForQuestionnnaireItemsWithCalculationServiceCallDefinition : HasServiceCallDefinition<IQuestionnaireConfigurationServiceAsync, List<DependentItemPathHolder>>, IPerformLiveCallDuringOfflineMode
    {
        #region Fields

        /// <summary>
        /// The questionnaire reference scopes the lookup; the item path list below is matched
        /// against items of this questionnaire on the server.
        /// </summary>
        private readonly HiXObjectReference _startableQuestionnaireId;

        /// <summary>
        /// The list is held by reference, not copied, so changes the caller makes to it before
        /// execution are sent with the call.
        /// </summary>
        private readonly List<QuestionnaireItemItemPath> _questionnaireItemItemPath;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GetDependentItemPathsForQuestionnnaireItemsWithCalculationServiceCallDefinition" /> class.
        /// </summary>
        /// <param name="startableQuestionnaireId">
        /// The <see cref="HiXObjectReference" /> for the startable questionnaire.
        /// </param>
        /// <param name="questionnaireItemItemPath">
        /// List of questionnaireItemItemPath to find the dependent itempaths.
        /// </param>
        public GetDependentItemPathsForQuestionnnaireItemsWithCalculationServiceCallDefinition(HiXObjectReference startableQuestionnaireId, List<QuestionnaireItemItemPath> questionnaireItemItemPath)
        {
            // No null checks are made here; whatever is passed is forwarded to the service
            // unchanged.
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
            // No query or view options are built and ResultClassId is null, so the result is a
            // plain list of holders rather than an exchange collection tied to a class.
            return await GetService(context).GetDependentItemPathsForQuestionnnaireItemsWithCalculationAsync(_startableQuestionnaireId, _questionnaireItemItemPath);
        }

        #endregion
    }
}
