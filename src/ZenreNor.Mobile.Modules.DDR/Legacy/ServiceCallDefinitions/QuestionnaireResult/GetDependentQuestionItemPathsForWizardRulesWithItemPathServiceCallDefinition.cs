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
    /// Represents a call to retrieve the paths that are dependent on the question items for which the wizard rule with a specific itempath is calculated.
    /// <para>
    /// Has-operations called: <see cref="IQuestionnaireConfigurationServiceAsync.GetDependentQuestionItemPathsForWizardRulesWithItemPathAsync" />.
    /// </para>
    /// </summary>
    [RequiresHasOperation(typeof(IQuestionnaireConfigurationServiceAsync), nameof(IQuestionnaireConfigurationServiceAsync.GetDependentQuestionItemPathsForWizardRulesWithItemPathAsync))]
    internal class GetDependentQuestionItemPathsForWizardRulesWithItemPathServiceCallDefinition : HasServiceCallDefinition<IQuestionnaireConfigurationServiceAsync, List<ItemPath>>, IPerformLiveCallDuringOfflineMode
    {
        #region Fields

        /// <summary>
        /// Identifies the questionnaire whose wizard rules are searched for paths depending on the
        /// given item.
        /// </summary>
        private readonly HiXObjectReference _startableQuestionnaireId;

        private readonly HiXObjectReference _questionnaireItemId;

        /// <summary>
        /// The item path narrows the wizard rule lookup to one occurrence of the item, where the
        /// sibling call without a path covers the item as a whole.
        /// </summary>
        private readonly ItemPath _itemPath;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GetDependentQuestionItemPathsForWizardRulesWithItemPathServiceCallDefinition" /> class.
        /// </summary>
        /// <param name="startableQuestionnaireId">
        /// The <see cref="HiXObjectReference" /> for the startable questionnaire.
        /// </param>
        /// <param name="questionnaireItemId">
        /// The <see cref="HiXObjectReference" /> for the questionnaire item.
        /// </param>
        /// <param name="itemPath">
        /// The <see cref="ItemPath" /> for the start item for which the wizard rule should be calculated.
        /// </param>
        public GetDependentQuestionItemPathsForWizardRulesWithItemPathServiceCallDefinition(HiXObjectReference startableQuestionnaireId, HiXObjectReference questionnaireItemId, ItemPath itemPath)
        {
            // All three values are stored as given and forwarded unchanged, with no null checks.
            _startableQuestionnaireId = startableQuestionnaireId;
            _questionnaireItemId = questionnaireItemId;
            _itemPath = itemPath;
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
            // No query or view options are created; the list returned by the service is passed
            // back as is.
            return await GetService(context).GetDependentQuestionItemPathsForWizardRulesWithItemPathAsync(_startableQuestionnaireId, _questionnaireItemId, _itemPath);
        }

        #endregion
    }
}
