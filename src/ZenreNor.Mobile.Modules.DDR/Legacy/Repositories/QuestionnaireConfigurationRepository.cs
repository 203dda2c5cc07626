/*
 * Builds service callers for questionnaire configuration data, such as questionnaires, object
 * links, treelay items, calculation configurations and the item paths that depend on calculations
 * or wizard rules. Most methods wrap a service call definition in a caller from Factory and return
 * it without running it, so the consumer decides when to execute. GetQuestionnaireObjectLinkAsync
 * is the exception: it runs its call at once and returns the result. The Can...Async methods
 * report whether the server supports an operation, so consumers can choose between alternative
 * retrieval methods. The two wizard-rules methods give Versioner.For two alternative definitions
 * instead of one.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.DDR.Legacy.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.DDR.Legacy.ServiceCallDefinitions.QuestionnaireResult;
using ZenreNor.Mobile.Modules.DDR.Models;
using ZenreNor.Mobile.Modules.DDR.Models.Configuration;
using ZenreNor.Mobile.Modules.DDR.Publics;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Repositories;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration;
using ZenreNor.PlatformServices.Questionnaire.Contracts;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.DDR.Contracts.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Repositories
{
    internal class QuestionnaireConfigurationRepository : Repository, IQuestionnaireConfigurationRepository
    {
        /// <summary>
        /// Holds the repository resolved on the first read of Instance and stays null until then.
        /// </summary>
        private static QuestionnaireConfigurationRepository _instance;

        public static QuestionnaireConfigurationRepository Instance
        {
            get
            {
                // The ??= pattern resolves through the service locator only while the field is
                // null and caches the result. The cast to the concrete class throws if the
                // registered IQuestionnaireConfigurationRepository is a different implementation.
                return _instance ?? (_instance =
                           (QuestionnaireConfigurationRepository)ServiceLocator.Default
                               .GetService<IRepositoryService>().GetRepository<IQuestionnaireConfigurationRepository>());
            }
        }

        public IServiceCaller<Questionnaire> GetQuestionnaireServiceCaller(
            HiXObjectReference questionnaireId, HasOptions options)
        {
            // The questionnaire id and options go into the definition, and the caller is returned
            // unexecuted.
            return Factory.CreateObjectServiceCaller<Questionnaire>(
                new GetQuestionnaireServiceCallDefinition(questionnaireId, options));
        }

        public async Task<bool> CanRetrieveCopyHistoryAsync()
        {
            // History copying counts as possible when the server reports that the
            // HistoricalQuestionnaire data template exists.
            return (bool)await VersionChecker.DataTemplatesExistsAsync("HistoricalQuestionnaire");
        }

        public IServiceCaller<List<ItemPath>> GetDependentQuestionItemPathsForWizardRulesServiceCaller(
            HiXObjectReference questionnaireObjectLinkId, HiXObjectReference questionnaireItemId,
            ItemPath itemPath)
        {
            // Only this definition receives itemPath. The definition built next takes the same ids
            // without it.
            var getDependentQuestionItemPathsForWizardRulesWithItemPathServiceCall =
                new GetDependentQuestionItemPathsForWizardRulesWithItemPathServiceCallDefinition(
                    questionnaireObjectLinkId, questionnaireItemId, itemPath);

            var getDependentQuestionItemPathsForWizardRulesServiceCall =
                new GetDependentQuestionItemPathsForWizardRulesServiceCallDefinition(questionnaireObjectLinkId,
                    questionnaireItemId);

            // Versioner.For gets the item-path definition first and the definition without item
            // path second, both typed to IQuestionnaireConfigurationServiceAsync.
            return Factory.CreateServiceCaller(
                Versioner.For<IQuestionnaireConfigurationServiceAsync, List<ItemPath>>(
                    getDependentQuestionItemPathsForWizardRulesWithItemPathServiceCall,
                    getDependentQuestionItemPathsForWizardRulesServiceCall));
        }

        public IServiceCaller<List<ItemPath>> GetDependentQuestionItemPathsForCalculationsServiceCaller(
            HiXObjectReference questionnaireObjectLinkId, HiXObjectReference questionnaireItemId,
            ItemPath itemPath)
        {
            // Unlike the wizard-rules variant, this uses a single definition with no alternative,
            // and itemPath is always sent.
            return Factory.CreateServiceCaller(
                new GetDependentQuestionItemPathsForCalculationsServiceCallDefinition(questionnaireObjectLinkId,
                    questionnaireItemId, itemPath));
        }

        public async Task<IQuestionnaireObjectLink> GetQuestionnaireObjectLinkAsync(
            HiXObjectReference questionnaireObjectLinkId)
        {
            // The caller is created and awaited here, and only its Result is returned, so the
            // service call runs before this method completes.
            return (await Factory.CreateObjectServiceCaller<IQuestionnaireObjectLink, QuestionnaireObjectLink>(
                    new GetQuestionnaireObjectLinkServiceCallDefinition(questionnaireObjectLinkId))
                .ExecuteAsync()).Result;
        }

        public Task<bool> CanRetrieveQuestionnaireBasedOnTreelayItemAsync()
        {
            // Availability is checked for the definition type that GetTreelayItemServiceCaller
            // uses.
            return VersionChecker.IsAvailableAsync<GetTreelayItemServiceCallDefinition>();
        }

        public Task<bool> CanRetrieveQuestionnaireBasedOnTreelayItemsAsync()
        {
            // This guards GetQuestionnaireTreelayItemsServiceCaller rather than
            // GetTreelayItemsServiceCaller, because it checks
            // GetQuestionnaireTreelayItemsServiceCallDefinition.
            return VersionChecker.IsAvailableAsync<GetQuestionnaireTreelayItemsServiceCallDefinition>();
        }

        public IServiceCaller<ITreelayItem> GetTreelayItemServiceCaller(HiXObjectReference questionnaireObjectLinkId,
            HiXObjectReference questionnaireItemId)
        {
            return
                Factory.CreateObjectServiceCaller<ITreelayItem, TreelayItem>(
                    new GetTreelayItemServiceCallDefinition(
                        questionnaireObjectLinkId, questionnaireItemId));
        }

        /// <summary>
        /// Returns the items as a collection, with TreelayItem as the concrete type behind
        /// ITreelayItem, using GetTreelayItemsServiceCallDefinition.
        /// </summary>
        public IServiceCaller<IEnumerable<ITreelayItem>> GetTreelayItemsServiceCaller(
            HiXObjectReference questionnaireObjectLinkId, HiXCollectionReference questionnaireItemIds)
        {
            return
                Factory.CreateCollectionServiceCaller<ITreelayItem, TreelayItem>(
                    new GetTreelayItemsServiceCallDefinition(
                        questionnaireObjectLinkId, questionnaireItemIds));
        }

        /// <summary>
        /// Same signature and result type as GetTreelayItemsServiceCaller. Only the definition
        /// differs, so callers can switch between the two.
        /// </summary>
        public IServiceCaller<IEnumerable<ITreelayItem>> GetQuestionnaireTreelayItemsServiceCaller(
            HiXObjectReference questionnaireObjectLinkId, HiXCollectionReference questionnaireItemIds)
        {
            return
                Factory.CreateCollectionServiceCaller<ITreelayItem, TreelayItem>(
                    new GetQuestionnaireTreelayItemsServiceCallDefinition(
                        questionnaireObjectLinkId, questionnaireItemIds));
        }

        public IServiceCaller<ICalculationConfiguration> GetCalculationConfigurationServiceCaller(
            HiXObjectReference questionnaireObjectLinkId, HiXObjectReference questionnaireItemId)
        {
            // Requests the calculation configuration for one questionnaire item, with
            // CalculationConfiguration as the concrete result type.
            return Factory.CreateObjectServiceCaller<ICalculationConfiguration, CalculationConfiguration>(
                new GetCalculationConfigurationServiceCallDefinition(
                    questionnaireObjectLinkId, questionnaireItemId));
        }

        public IServiceCaller<IEnumerable<ICalculationConfiguration>> GetCalculationConfigurationsServiceCaller(
            HiXObjectReference questionnaireObjectLinkId, HiXCollectionReference questionnaireItemIds)
        {
            // The collection form of the previous method, taking a collection reference of item
            // ids instead of a single id.
            return Factory
                .CreateCollectionServiceCaller<ICalculationConfiguration, CalculationConfiguration>(
                    new GetCalculationConfigurationsServiceCallDefinition(
                        questionnaireObjectLinkId, questionnaireItemIds));
        }

        public IServiceCaller<List<DependentItemPathHolder>>
            GetDependentItemPathsForQuestionnnaireItemsWithCalculationServiceCaller(
                HiXObjectReference questionnaireObjectLinkId, List<QuestionnaireItemItemPath> questionnaireItemItemPath)
        {
            // Sends the whole list of item and item-path pairs in one definition, with no
            // versioned alternative.
            return Factory.CreateServiceCaller(
                new GetDependentItemPathsForQuestionnnaireItemsWithCalculationServiceCallDefinition(
                    questionnaireObjectLinkId, questionnaireItemItemPath));
        }

        public IServiceCaller<List<DependentItemPathHolder>>
            GetDependentItemPathsForQuestionnnaireItemsWithWizardRulesServiceCaller(
                HiXObjectReference questionnaireObjectLinkId, List<QuestionnaireItemItemPath> questionnaireItemItemPath)
        {
            var getDependentItemPathsForQuestionnnaireItemsWithWizardRulesServiceCallDefinition =
                new GetDependentItemPathsForQuestionnnaireItemsWithWizardRulesServiceCallDefinition(
                    questionnaireObjectLinkId,
                    questionnaireItemItemPath);

            // Both definitions are built from the same object link and the same list, so either
            // one asks about the same items.
            var getWizardRulesItemPathsWithParentServiceCallDefinition =
                new GetWizardRulesItemPathsWithParentServiceCallDefinition(
                    questionnaireObjectLinkId,
                    questionnaireItemItemPath);

            // Here the parent-aware definition is listed first and the older dependent-item-paths
            // definition second, the reverse of the order in which they were built.
            return Factory.CreateServiceCaller(
                Versioner.For<IQuestionnaireConfigurationServiceAsync, List<DependentItemPathHolder>>(
                    getWizardRulesItemPathsWithParentServiceCallDefinition,
                    getDependentItemPathsForQuestionnnaireItemsWithWizardRulesServiceCallDefinition));
        }

        public Task<bool> CanEvaluateTriggersSeparatelyAsync()
        {
            // The parameterless definition is built only so its availability can be queried. It is
            // never executed.
            var getWizardRulesEvaluationOrderIndexServiceCaller =
               new GetWizardRulesItemPathsWithParentServiceCallDefinition();

            // Separate trigger evaluation counts as supported exactly when the
            // GetWizardRulesItemPathsWithParent call is available, the same call that is listed
            // first for the wizard-rules item paths above.
            return Factory.CreateServiceCaller(getWizardRulesEvaluationOrderIndexServiceCaller).IsAvailableAsync();
        }
    }
}
