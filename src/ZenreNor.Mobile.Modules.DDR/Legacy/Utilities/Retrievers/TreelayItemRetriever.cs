/*
 * Fetches the questionnaire (treelay) items for a list of cache keys of an answer set, always
 * asking within the answer set's startable questionnaire. When the server criteria allow it, the
 * keys are split into list items and questions, with at most one collection call per group.
 * Otherwise each key gets its own call, and all those calls run at the same time.
 */
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.DDR.Legacy.Repositories;
using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Caches.Keys;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.DDR.Utilities.Extensions;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Retrievers
{
    /// <summary>
    /// Retrieves the questionnaire items (treelay items) of an answer set: in two collection calls,
    /// one for list items and one for questions, when the server supports it, otherwise one call
    /// per item.
    /// </summary>
    class TreelayItemRetriever : BaseRetriever<List<CacheKey>, IEnumerable<ITreelayItem>>
    {
        /// <inheritdoc />
        protected override bool CanRetrieve(List<CacheKey> requestKeys)
        {
            // An empty key list reports that there is nothing to retrieve.
            return requestKeys.Any();
        }

        /// <inheritdoc />
        protected override async Task<IEnumerable<ITreelayItem>> RetrieveAsync(AnswerSetModel answerSet, List<CacheKey> requestedIds)
        {
            // The criteria holder decides between the two ways of fetching.
            if (QuestionnaireCriteriaHolder.Instance.CanRetrieveQuestionnaireBasedOnTreelayItems)
            {
                return await RetrieveForCollectionAsync(answerSet, requestedIds);
            }

            return await RetrieveParallelAsync(answerSet, requestedIds);
        }

        private async Task<IEnumerable<ITreelayItem>> RetrieveForCollectionAsync(AnswerSetModel answerSet, List<CacheKey> requestedIds)
        {
            var treelayItems = new List<ITreelayItem>();

            // List items and questions go to different service calls, so the keys are partitioned
            // by IsListItem.
            List<CacheKey> listKeys = requestedIds.Where(key => key.IsListItem).ToList();
            // A group without keys makes no call.
            if (listKeys.Any())
            {
                var result = await QuestionnaireConfigurationRepository.Instance.GetQuestionnaireTreelayItemsServiceCaller(answerSet.StartableQuestionnaireId, listKeys.Select(key => key.QuestionnaireItemId).ToHiXCollectionReference()).ExecuteAsync();
                // A null Result adds nothing instead of failing the AddRange.
                treelayItems.AddRange(result.Result ?? Enumerable.Empty<ITreelayItem>());
            }

            // Question items are appended after the list items, so the output is not in request
            // order: for keys [q1, l1, q2], l1's items come first, then q1 and q2.
            List<CacheKey> questionKeys = requestedIds.Where(key => !key.IsListItem).ToList();
            if (questionKeys.Any())
            {
                var result = await QuestionnaireConfigurationRepository.Instance.GetTreelayItemsServiceCaller(answerSet.StartableQuestionnaireId, questionKeys.Select(key => key.QuestionnaireItemId).ToHiXCollectionReference()).ExecuteAsync();
                treelayItems.AddRange(result.Result ?? Enumerable.Empty<ITreelayItem>());
            }

            return treelayItems;
        }

        private async Task<IEnumerable<ITreelayItem>> RetrieveParallelAsync(AnswerSetModel answerSet, List<CacheKey> requestedIds)
        {
            // Task.WhenAll starts one request per key and returns the results in key order.
            ITreelayItem[] treelayItems = await Task.WhenAll(requestedIds.Select(async key =>
                (await QuestionnaireConfigurationRepository.Instance.GetTreelayItemServiceCaller(answerSet.StartableQuestionnaireId, key.QuestionnaireItemId).ExecuteAsync()).Result));

            // Keys the server returned no item for are dropped, so the result can be shorter than
            // the key list.
            return treelayItems.Where(treelayItem => treelayItem != null).ToList();
        }
    }
}
