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
    /// Represents a call to retrieve the paths that are dependent on the question items for which the calculation is done.
    /// <para>
    /// Has-operations called: <see cref="IQuestionnaireConfigurationServiceAsync.GetDependentQuestionItemPathsForCalculationsAsync" />.
    /// </para>
    /// </summary>
    internal class GetDependentQuestionItemPathsForCalculationsServiceCallDefinition : HasServiceCallDefinition<IQuestionnaireConfigurationServiceAsync, List<ItemPath>>, IPerformLiveCallDuringOfflineMode
    {
        #region Fields

        /// <summary>
        /// Identifies the questionnaire whose calculations are searched for paths depending on the
        /// given item.
        /// </summary>
        private readonly HiXObjectReference _startableQuestionnaireId;

        private readonly HiXObjectReference _questionnaireItemId;

        /// <summary>
        /// The start item path narrows the result to one occurrence of the item, unlike the wizard
        /// rule call that takes only the item ID.
        /// </summary>
        private readonly ItemPath _itemPath;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GetDependentQuestionItemPathsForCalculationsServiceCallDefinition" /> class.
        /// </summary>
        /// <param name="startableQuestionnaireId">
        /// The <see cref="HiXObjectReference" /> for the startable questionnaire.
        /// </param>
        /// <param name="questionnaireItemId">
        /// The <see cref="HiXObjectReference" /> for the questionnaire item.
        /// </param>
        /// <param name="itemPath">
        /// The <see cref="ItemPath" /> for the start item for which the calculation should be done.
        /// </param>
        public GetDependentQuestionItemPathsForCalculationsServiceCallDefinition(HiXObjectReference startableQuestionnaireId, HiXObjectReference questionnaireItemId, ItemPath itemPath)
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
            // This class has no RequiresHasOperation attribute, unlike its siblings, although it
            // calls the same service interface.
            return await GetService(context).GetDependentQuestionItemPathsForCalculationsAsync(_startableQuestionnaireId, _questionnaireItemId, _itemPath);
        }

        #endregion
    }
}
