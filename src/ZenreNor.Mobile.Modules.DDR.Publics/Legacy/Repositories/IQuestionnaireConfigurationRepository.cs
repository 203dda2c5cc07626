using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration;
using ZenreNor.PlatformServices.DDR.Contracts.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Repositories
{
    /// <summary>
    /// Interface for the Questionnaire.
    /// </summary>
    public interface IQuestionnaireConfigurationRepository : IRepository
    {
        /// <summary>
        /// Gets the IServiceCaller to retrieve the dependant questionnaire item's for Wizard Rules questions.
        /// </summary>
        IServiceCaller<List<ItemPath>> GetDependentQuestionItemPathsForWizardRulesServiceCaller(
            HiXObjectReference questionnaireObjectLinkId,
            HiXObjectReference questionnaireItemId,
            ItemPath itemPath);

        /// <summary>
        /// Gets the IServiceCaller to retrieve the dependant questionnaire item's for Calculation questions.
        /// </summary>
        IServiceCaller<List<ItemPath>> GetDependentQuestionItemPathsForCalculationsServiceCaller(
            HiXObjectReference questionnaireObjectLinkId, HiXObjectReference questionnaireItemId,
            ItemPath itemPath);

        /// <summary>
        /// Gets the IServiceCaller to retrieve the questionnaire item's with wizard rules contained by a group of questionnaire items.
        /// </summary>
        IServiceCaller<List<DependentItemPathHolder>> GetDependentItemPathsForQuestionnnaireItemsWithWizardRulesServiceCaller(
            HiXObjectReference questionnaireObjectLinkId, List<QuestionnaireItemItemPath> questionnaireItemItemPath);

        /// <summary>
        /// Gets the IServiceCaller to retrieve the questionnaire item's with calculation rules contained by a group of questionnaire items.
        /// </summary>
        IServiceCaller<List<DependentItemPathHolder>> GetDependentItemPathsForQuestionnnaireItemsWithCalculationServiceCaller(
            HiXObjectReference questionnaireObjectLinkId, List<QuestionnaireItemItemPath> questionnaireItemItemPath);

        /// <summary>
        /// Gets the questionnaire object link based on the specified id.
        /// </summary>
        /// <returns>The questionnaire object link model.</returns>
        Task<IQuestionnaireObjectLink> GetQuestionnaireObjectLinkAsync(
            HiXObjectReference questionnaireObjectLinkId);

        /// <summary>
        /// Gets a value that indicates whether the questionnaire can be retrieved based on testitem and institution item.
        /// </summary>
        /// <returns>True if the questionnaire can be retrieved, otherwise false.</returns>
        Task<bool> CanRetrieveQuestionnaireBasedOnTreelayItemAsync();

        /// <summary>
        /// Gets the treelay item based on the specified id.
        /// </summary>
        IServiceCaller<ITreelayItem> GetTreelayItemServiceCaller(
            HiXObjectReference questionnaireObjectLinkId,
            HiXObjectReference questionnaireItemId);

        /// <summary>
        /// Gets the collection of treelay items based on the specified ids.
        /// </summary>
        IServiceCaller<IEnumerable<ITreelayItem>> GetTreelayItemsServiceCaller(
            HiXObjectReference questionnaireObjectLinkId,
            HiXCollectionReference questionnaireItemIds);

        /// <summary>
        /// Gets the collection of treelay items based on the Questionnaire's Object Link.
        /// </summary>
        IServiceCaller<IEnumerable<ITreelayItem>> GetQuestionnaireTreelayItemsServiceCaller(
            HiXObjectReference questionnaireObjectLinkId,
            HiXCollectionReference questionnaireItemIds);

        /// <summary>
        /// Gets the calculation configuration based on the specified id.
        /// </summary>
        IServiceCaller<ICalculationConfiguration> GetCalculationConfigurationServiceCaller(HiXObjectReference questionnaireObjectLinkId, HiXObjectReference questionnaireItemId);

        /// <summary>
        /// Gets the calculation configurations based on the specified ids.
        /// </summary>
        IServiceCaller<IEnumerable<ICalculationConfiguration>> GetCalculationConfigurationsServiceCaller(HiXObjectReference questionnaireObjectLinkId, HiXCollectionReference questionnaireItemIds);

    }
}
