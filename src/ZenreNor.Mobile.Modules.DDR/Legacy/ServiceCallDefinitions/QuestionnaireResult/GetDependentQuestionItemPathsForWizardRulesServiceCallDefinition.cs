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
    /// Represents a call to retrieve the paths that are dependent on the question items for which the wizard rule is calculated.
    /// <para>
    /// Has-operations called: <see cref="IQuestionnaireConfigurationServiceAsync.GetDependentQuestionItemPathsForWizardRulesAsync" />.
    /// </para>
    /// </summary>
    [RequiresHasOperation(typeof(IQuestionnaireConfigurationServiceAsync), nameof(IQuestionnaireConfigurationServiceAsync.GetDependentQuestionItemPathsForWizardRulesAsync))]
    internal class GetDependentQuestionItemPathsForWizardRulesServiceCallDefinition : HasServiceCallDefinition<IQuestionnaireConfigurationServiceAsync, List<ItemPath>>, IPerformLiveCallDuringOfflineMode
    {
        #region Fields

        /// <summary>
        /// Only the questionnaire and item references are sent; there is no item path, so the
        /// result covers the item rather than one path of it.
        /// </summary>
        private readonly HiXObjectReference _startableQuestionnaireId;

        private readonly HiXObjectReference _questionnaireItemId;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GetDependentQuestionItemPathsForWizardRulesServiceCallDefinition" /> class.
        /// </summary>
        /// <param name="startableQuestionnaireId">
        /// The <see cref="HiXObjectReference" /> for the startable questionnaire.
        /// </param>
        /// <param name="questionnaireItemId">
        /// The <see cref="HiXObjectReference" /> for the questionnaire item.
        /// </param>
        public GetDependentQuestionItemPathsForWizardRulesServiceCallDefinition(HiXObjectReference startableQuestionnaireId, HiXObjectReference questionnaireItemId)
        {
            // Both references are stored as given and forwarded unchanged, with no null checks.
            _startableQuestionnaireId = startableQuestionnaireId;
            _questionnaireItemId = questionnaireItemId;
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
        protected override async Task<List<ItemPath>> ExecuteCallAsync(ServiceCallContext context)
        {
            // No options are built and ResultClassId is null, so the returned list of item paths
            // is passed back directly.
            return await GetService(context).GetDependentQuestionItemPathsForWizardRulesAsync(_startableQuestionnaireId, _questionnaireItemId);
        }

        #endregion
    }
}
