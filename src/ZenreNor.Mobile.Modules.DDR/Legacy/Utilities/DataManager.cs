using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Caches;
using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Caches.Keys;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration;
using ZenreNor.PlatformServices.DDR.Contracts.Protocol;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Utilities
{
    /// <summary>
    /// Class which manages all the data for the answer sets
    /// </summary>
    internal class DataManager
    {
        /// <summary>
        /// Repository service to save and retrieve objects
        /// </summary>
        protected IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();

        /// <summary>
        /// The treelay items which are requested before the next retrieval, with their callbacks
        /// </summary>
        private Dictionary<AnswerSetStepItemModel, Func<ITreelayItem, Task>> RequestedTreelayItems { get; }
        
        /// <summary>
        /// The calculation configurations which are requested before the next retrieval, with their callbacks
        /// </summary>
        private Dictionary<AnswerSetStepItemModel, Action<ICalculationConfiguration>> RequestedCalculationConfiguration { get; }
        
        /// <summary>
        /// The dependent item paths for wizard rules which are requested before the next retrieval, with their callbacks
        /// </summary>
        private Dictionary<AnswerSetStepItemModel, Action<List<ItemPath>>> RequestedDependentItemPathsForWizardRules { get; }
        
        /// <summary>
        /// The dependent item paths for calculations which are requested before the next retrieval, with their callbacks
        /// </summary>
        private Dictionary<AnswerSetStepItemModel, Action<List<ItemPath>>> RequestedDependentItemPathsForCalculations { get; }

        /// <summary>
        /// Instantiate the <see cref="DataManager"/>
        /// </summary>
        internal DataManager()
        {
            // Each dictionary is keyed by the step item, so a second request for the same item
            // before the next retrieval replaces the earlier callback rather than adding one.
            RequestedTreelayItems = new Dictionary<AnswerSetStepItemModel, Func<ITreelayItem, Task>>();
            RequestedCalculationConfiguration = new Dictionary<AnswerSetStepItemModel, Action<ICalculationConfiguration>>();
            RequestedDependentItemPathsForWizardRules = new Dictionary<AnswerSetStepItemModel, Action<List<ItemPath>>>();
            RequestedDependentItemPathsForCalculations = new Dictionary<AnswerSetStepItemModel, Action<List<ItemPath>>>();
        }
        
        //###########################################################################################################################################
        //###########################################################################################################################################
        //################################################################# GET DATA (SINGLE) #######################################################
        //###########################################################################################################################################
        //###########################################################################################################################################
        
        /// <summary>
        /// Get all the requested data for the answer set
        /// </summary>
        /// <param name="answerSet">The answer set to get the data for</param>
        public async Task GetTreelayItemsAsync(AnswerSetModel answerSet)
        {
            // The served treelay requests are removed only after every callback has finished; if
            // retrieval or a callback throws, the requests stay queued and are sent again on the
            // next call.
            List<KeyValuePair<AnswerSetStepItemModel, Func<ITreelayItem, Task>>> servedRequests = RequestedTreelayItems.ToList();
            await RetrieveTreelayItemsAsync(answerSet);
            foreach (KeyValuePair<AnswerSetStepItemModel, Func<ITreelayItem, Task>> servedRequest in servedRequests)
            {
                if (RequestedTreelayItems.TryGetValue(servedRequest.Key, out Func<ITreelayItem, Task> current) && current == servedRequest.Value)
                {
                    RequestedTreelayItems.Remove(servedRequest.Key);
                }
            }
        }

        /// <summary>
        /// Retrieve all the treelay items
        /// </summary>
        /// <param name="answerSet">The answer set to retrieve the treelay items for</param>
        private async Task RetrieveTreelayItemsAsync(AnswerSetModel answerSet)
        {
            // One cache key per requested item, built from its questionnaire item id and list-item
            // flag, so all pending items are fetched in a single batch.
            List<CacheKey> keys = RequestedTreelayItems.Keys.Select(answerSetStepItem => new CacheKey(
                answerSetStepItem.QuestionnaireItemId, 
                answerSetStepItem.IsListItem)).ToList();

            IEnumerable<ITreelayItem> treelayItems = await TreelayItemCache.Instance.RetrieveAsync(answerSet, keys);

            // Iterates over a snapshot because an awaited callback may request another treelay
            // item, which would modify the dictionary during enumeration.
            foreach (KeyValuePair<AnswerSetStepItemModel, Func<ITreelayItem, Task>> requestedTreelayItem in RequestedTreelayItems.ToList())
            {
                // Matching uses only the questionnaire item id, so two requested step items with
                // the same id both receive the first retrieved item with that id.
                ITreelayItem answerSetStepItem = treelayItems.FirstOrDefault(item => item.ObjectId == requestedTreelayItem.Key.QuestionnaireItemId);

                // A requested item with no match in the result gets no callback at all; the caller
                // is never told it was missing.
                if (answerSetStepItem != null)
                {
                    // Callbacks are awaited one after another in dictionary order, not
                    // concurrently.
                    await requestedTreelayItem.Value.Invoke(answerSetStepItem);
                }
            }
        }

        //###########################################################################################################################################
        //###########################################################################################################################################
        //################################################################ INITIALIZE ANSWER SET ####################################################
        //###########################################################################################################################################
        //###########################################################################################################################################
        
        /// <summary>
        /// Handles all the retrieval calls for the <see cref="ObjectCacheHolder{T}"/>
        /// </summary>
        /// <param name="answerSet">The answer set to retrieve the data for</param>
        public async Task RetrieveDataForInitializingAnswerSetStepItemsAsync(AnswerSetModel answerSet)
        {
            // The three batches are started before any is awaited so that their cache calls run at
            // the same time.
            Task<IEnumerable<ICalculationConfiguration>> calculationConfigurationsTask = RetrieveCalculationConfigurationsAsync(answerSet);
            Task<IEnumerable<DependentItemPathHolder>> dependentWizardRulesTask = RetrieveDependentWizardRulesAsync(answerSet);
            Task<IEnumerable<DependentItemPathHolder>> dependentCalculationsTask = RetrieveDependentCalculationsAsync(answerSet);

            await Task.WhenAll(calculationConfigurationsTask, dependentWizardRulesTask, dependentCalculationsTask);

            // Reading Result here does not block, because WhenAll has already completed all three
            // tasks.
            IEnumerable<ICalculationConfiguration> calculationConfigurations = calculationConfigurationsTask.Result;
            IEnumerable<DependentItemPathHolder> dependentWizardRules = dependentWizardRulesTask.Result;
            IEnumerable<DependentItemPathHolder> dependentCalculations = dependentCalculationsTask.Result;
            
            // Results are handed out only after all three retrievals succeed; a failure in any one
            // means no callback of any kind runs and nothing is cleared.
            ProcessRetrievedCalculationConfigurations(calculationConfigurations);
            ProcessItemPathDictionary(RequestedDependentItemPathsForWizardRules, dependentWizardRules);
            ProcessItemPathDictionary(RequestedDependentItemPathsForCalculations, dependentCalculations);
            
            // Requests added by a callback during processing are cleared here as well and never
            // served.
            RequestedCalculationConfiguration.Clear();
            RequestedDependentItemPathsForCalculations.Clear();
            RequestedDependentItemPathsForWizardRules.Clear();
        }
        
        /// <summary>
        /// Process the calculation configurations
        /// </summary>
        /// <param name="calculationConfigurations">The calculation configuration to process</param>
        private void ProcessRetrievedCalculationConfigurations(IEnumerable<ICalculationConfiguration> calculationConfigurations)
        {
            // If the cache returned null, for example because nothing was requested, this still
            // works because the loop body never runs on an empty dictionary.
            foreach (KeyValuePair<AnswerSetStepItemModel, Action<ICalculationConfiguration>> requestedCalculationConfiguration in RequestedCalculationConfiguration)
            {
                // Configurations are paired by step item equality, unlike treelay items, which are
                // paired by questionnaire item id.
                ICalculationConfiguration configuration = calculationConfigurations.FirstOrDefault(item => item.AnswerSetStepItem.Equals(requestedCalculationConfiguration.Key));

                if (configuration != null)
                {
                    requestedCalculationConfiguration.Value.Invoke(configuration);
                }
            }
        }
        
        /// <summary>
        /// Process the retrieved dictionary
        /// </summary>
        /// <param name="requested">The item path callbacks</param>
        /// <param name="dependentItemPathDictionary">The item path dictionary</param>
        private void ProcessItemPathDictionary(Dictionary<AnswerSetStepItemModel, Action<List<ItemPath>>> requested, IEnumerable<DependentItemPathHolder> dependentItemPathDictionary)
        {
            foreach (KeyValuePair<AnswerSetStepItemModel, Action<List<ItemPath>>> requestedCalculationConfiguration in requested)
            {
                // The first holder whose identifiers match wins; a holder with a null path list
                // gives no callback.
                List<ItemPath> dependentItemPaths = dependentItemPathDictionary
                    .FirstOrDefault(item => HaveMatchingIdentifiers(item, requestedCalculationConfiguration.Key))
                    ?.DepdendentItemPaths;

                if (dependentItemPaths != null)
                {
                    requestedCalculationConfiguration.Value.Invoke(dependentItemPaths);
                }
            }
        }

        /// <summary>
        /// Checks whether the requested calculation configuration has an item identifier
        /// that matches the item path or QuestionnairItemId. It matches the item path
        /// if the questionnaire criteria holder can evaluate triggers separately, if not
        /// it matches the QuestionnaireItemId.
        /// </summary>
        /// <param name="dependentItemPathHolder">The dependent item path holder to check against</param>
        /// <param name="requestedCalculationConfiguration">The requested calculation configuration to check against</param>
        /// <returns>true if the identifiers match</returns>
        private bool HaveMatchingIdentifiers(DependentItemPathHolder dependentItemPathHolder, AnswerSetStepItemModel requestedCalculationConfiguration)
        {
            // When triggers can be evaluated separately, matching is by item path, so repeated
            // occurrences of one questionnaire item are told apart; otherwise every occurrence
            // shares the result for that questionnaire item id.
            if (QuestionnaireCriteriaHolder.Instance.CanEvaluateTriggersSeparately)
            {
                return requestedCalculationConfiguration.ItemPath.Equals(dependentItemPathHolder.ItemPath);
            }

            return requestedCalculationConfiguration.QuestionnaireItemId.Equals(dependentItemPathHolder.QuestionnaireItemId);
        }

        /// <summary>
        /// Retrieve all the dependent triggers in the adss for all the items
        /// </summary>
        /// <param name="answerSet">The answer set to get the dependent triggers for</param>
        /// <returns>The dependent triggers</returns>
        private async Task<IEnumerable<DependentItemPathHolder>> RetrieveDependentCalculationsAsync(AnswerSetModel answerSet)
        {
            // The list is copied so the retrieval works on the requests present when the batch
            // started.
            List<AnswerSetStepItemModel> requestedItems = RequestedDependentItemPathsForCalculations.Keys.Select(answerSetStepItem => answerSetStepItem).ToList();

            // The cache returns the default value when the list is empty, which means null for
            // this enumerable type.
            return await CalculationDependentItemPathsCache.Instance.RetrieveAsync(answerSet, requestedItems);
        }

        /// <summary>
        /// Retrieve all the dependent triggers in the adss for all the items
        /// </summary>
        /// <param name="answerSet">The answer set to get the dependent triggers for</param>
        /// <returns>The dependent triggers</returns>
        private async Task<IEnumerable<DependentItemPathHolder>> RetrieveDependentWizardRulesAsync(AnswerSetModel answerSet)
        {
            List<AnswerSetStepItemModel> requestedItems = RequestedDependentItemPathsForWizardRules.Keys.Select(answerSetStepItem => answerSetStepItem).ToList();

            return await WizardRulesDependentItemPathsCache.Instance.RetrieveAsync(answerSet, requestedItems);
        }

        /// <summary>
        /// Retrieve all the calculations from the ADSS
        /// </summary>
        /// <param name="answerSet">The answer set model to retrieve the calculations for</param>
        /// <returns>The requested calculation configurations</returns>
        private async Task<IEnumerable<ICalculationConfiguration>> RetrieveCalculationConfigurationsAsync(AnswerSetModel answerSet)
        {
            List<AnswerSetStepItemModel> requestedItems = RequestedCalculationConfiguration.Keys.Select(answerSetStepItem => answerSetStepItem).ToList();

            return await CalculationConfigurationCache.Instance.RetrieveAsync(answerSet, requestedItems);
        }

        //###########################################################################################################################################
        //###########################################################################################################################################
        //################################################################## REQUEST METHODS ########################################################
        //###########################################################################################################################################
        //###########################################################################################################################################
        
        /// <summary>
        /// Request the a <see cref="ITreelayItem"/>
        /// </summary>
        /// <param name="answerSetStepItem">The answer set step item for the requested treelay item</param>
        /// <param name="callback">What to do when the item is retrieved</param>
        public void RequestTreelayItem(AnswerSetStepItemModel answerSetStepItem, Func<ITreelayItem, Task> callback)
        {
            RequestedTreelayItems[answerSetStepItem] = callback;
        }

        /// <summary>
        /// Request a <see cref="ICalculationConfiguration"/> from the ADSS
        /// </summary>
        /// <param name="answerSetStepItem">The answer set step item for the requested calculation</param>
        /// <param name="callback">What to do when the calculation is retrieved</param>
        public void RequestCalculationConfiguration(AnswerSetStepItemModel answerSetStepItem, Action<ICalculationConfiguration> callback)
        {
            RequestedCalculationConfiguration[answerSetStepItem] = callback;
        }

        /// <summary>
        /// Request a <see cref="ItemPath"/> from the ADSS
        /// </summary>
        /// <param name="answerSetStepItem">The answer set step item for the requested calculation</param>
        /// <param name="callback">What to do when the calculation is retrieved</param>
        public void RequestDependentItemPathsForWizardRules(AnswerSetStepItemModel answerSetStepItem, Action<List<ItemPath>> callback)
        {
            RequestedDependentItemPathsForWizardRules[answerSetStepItem] = callback;
        }

        /// <summary>
        /// Request a <see cref="ItemPath"/> from the ADSS
        /// </summary>
        /// <param name="answerSetStepItem">The answer set step item for the requested calculation</param>
        /// <param name="callback">What to do when the calculation is retrieved</param>
        public void RequestDependentItemPathsForCalculations(AnswerSetStepItemModel answerSetStepItem, Action<List<ItemPath>> callback)
        {
            RequestedDependentItemPathsForCalculations[answerSetStepItem] = callback;
        }
    }
}
