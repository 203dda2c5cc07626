using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
using ZenreNor.PlatformServices.DDR.Contracts.Protocol;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Retrievers
{
    /// <summary>
    /// Retrieve dependent item paths from the ADSS
    /// </summary>
    internal abstract class BaseDependentItemPathRetriever : BaseRetriever<List<AnswerSetStepItemModel>, IEnumerable<DependentItemPathHolder>>
    {
        /// <summary>
        /// Get the dependent item paths for a single object
        /// </summary>
        /// <param name="answerSet">The answer set to retrieve item paths for</param>
        /// <param name="answerSetStepItem">The answer set step which to get the indicator for</param>
        /// <returns>The dependent item paths</returns>
        protected abstract Task<List<ItemPath>> GetDependentItemPathsForObjectAsync(AnswerSetModel answerSet, AnswerSetStepItemModel answerSetStepItem);

        /// <summary>
        /// Get the dependent item paths for multiple objects
        /// </summary>
        /// <param name="answerSet">The answer set to retrieve item paths for</param>
        /// <param name="questionnaireItemItemPath">The items to get the dependent item paths for</param>
        /// <returns>The dependent item path</returns>
        protected abstract Task<List<DependentItemPathHolder>> GetDependentItemPathsForCollectionAsync(AnswerSetModel answerSet, List<QuestionnaireItemItemPath> questionnaireItemItemPath);

        /// <inheritdoc cref="BaseRetriever{TKey,TValue}.CanRetrieve" path="/summary"/>
        protected override bool CanRetrieve(List<AnswerSetStepItemModel> requestKeys)
        {
            // An empty request list skips the remote call, and the caller receives null instead of
            // an empty collection.
            return requestKeys.Any();
        }

        /// <inheritdoc cref="BaseRetriever{TKey,TValue}.RetrieveAsync" path="/summary"/>
        protected override async Task<IEnumerable<DependentItemPathHolder>> RetrieveAsync(AnswerSetModel answerSet, List<AnswerSetStepItemModel> requestedIds)
        {
            // When the questionnaire can be retrieved based on treelay items, all items are
            // fetched in one collection call; otherwise there is one call per item.
            if (QuestionnaireCriteriaHolder.Instance.CanRetrieveQuestionnaireBasedOnTreelayItems)
            {
                return await RetrieveForCollectionAsync(answerSet, requestedIds);
            }

            return await RetrieveParallelAsync(answerSet, requestedIds);
        }

        //###########################################################################################################################################
        //###########################################################################################################################################
        //################################################################### RETRIEVERS ############################################################
        //###########################################################################################################################################
        //###########################################################################################################################################
        
        /// <summary>
        /// Retrieve all the dependent item paths in parallel
        /// </summary>
        /// <param name="answerSet">The answer set to get the dependent item paths for</param>
        /// <param name="requestedIds">The item ids to get the dependent item path for</param>
        /// <returns>The dependent item paths</returns>
        private async Task<IEnumerable<DependentItemPathHolder>> RetrieveParallelAsync(AnswerSetModel answerSet, List<AnswerSetStepItemModel> requestedIds)
        {
            List<DependentItemPathHolder> itemPathDictionary = new List<DependentItemPathHolder>();
            // The per-item calls run concurrently; completions add to the List under a lock,
            // since continuations may run on different threads.
            await Task.WhenAll(requestedIds.Select(async answerSetStepItem =>
            {
                List<ItemPath> dependentItemPaths = await GetDependentItemPathsForObjectAsync(answerSet, answerSetStepItem);

                // Holders built on this path set only the questionnaire item id and leave the item
                // path unset, so matching by item path finds nothing here.
                lock (itemPathDictionary)
                {
                    itemPathDictionary.Add(new DependentItemPathHolder { QuestionnaireItemId = answerSetStepItem.QuestionnaireItemId, DepdendentItemPaths = dependentItemPaths });
                }
            }));

            return itemPathDictionary;
        }

        /// <summary>
        /// Retrieve all the dependent item path in one adss call
        /// </summary>
        /// <param name="answerSet">The answer set to get the dependent item paths for</param>
        /// <param name="requestedItems">The item ids to get the dependent item path for</param>
        /// <returns>The dependent item paths</returns>
        private async Task<IEnumerable<DependentItemPathHolder>> RetrieveForCollectionAsync(AnswerSetModel answerSet, List<AnswerSetStepItemModel> requestedItems)
        {
            // Each request carries both its item path and its questionnaire item id, so the
            // collection call can answer in either matching mode.
            List<QuestionnaireItemItemPath> questionnaireItemItemPath = requestedItems.Select(
                item => CreteQuestionnaireItemItemPath(item)).ToList();
            
            return await GetDependentItemPathsForCollectionAsync(answerSet, questionnaireItemItemPath);
        }
        
        /// <summary>
        /// Create a questionnaire item item path based on the answer set step item
        /// </summary>
        /// <param name="item">The item to get the data from</param>
        /// <returns>The questionnaire item item path</returns>
        private QuestionnaireItemItemPath CreteQuestionnaireItemItemPath(AnswerSetStepItemModel item)
        {
            return new QuestionnaireItemItemPath { ItemPath = item.ItemPath, QuestionnaireItemId = item.QuestionnaireItemId };
        }
    }
}
