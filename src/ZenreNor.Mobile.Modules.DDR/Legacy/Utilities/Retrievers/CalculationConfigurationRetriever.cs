/*
 * Looks up calculation configurations for answer-set step items and links each configuration back
 * to the step item it was requested for. RetrieveAsync chooses between two routes using a flag on
 * the shared QuestionnaireCriteriaHolder singleton: one batched service call for all questionnaire
 * item ids, or one service call per item, run concurrently. Both routes get their service callers
 * from the QuestionnaireConfigurationRepository singleton, keyed by the answer set's startable
 * questionnaire id. They return the Result of the executed calls.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.DDR.Legacy.Repositories;
using ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration;
using ZenreNor.Mobile.Modules.DDR.Utilities.Extensions;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Retrievers
{
    /// <summary>
    /// Retriever for <see cref="ICalculationConfiguration"/>.
    /// </summary>
    class CalculationConfigurationRetriever : BaseRetriever<List<AnswerSetStepItemModel>, IEnumerable<ICalculationConfiguration>>
    {
        /// <inheritdoc />
        protected override bool CanRetrieve(List<AnswerSetStepItemModel> requestedItems)
        {
            // An empty request list reports false here, so the retrieval methods below are only
            // meaningful for at least one step item.
            return requestedItems.Any();
        }

        /// <inheritdoc />
        protected override async Task<IEnumerable<ICalculationConfiguration>> RetrieveAsync(AnswerSetModel answerSet, List<AnswerSetStepItemModel> requestedIds)
        {
            // The shared criteria flag decides the route. When it is set, every item goes into one
            // collection request. Otherwise each item is fetched separately.
            if (QuestionnaireCriteriaHolder.Instance.CanRetrieveQuestionnaireBasedOnTreelayItems)
            {
                return await RetrieveForCollectionAsync(answerSet, requestedIds);
            }

            return await RetrieveParallelAsync(answerSet, requestedIds);
        }

        /// <summary>
        /// Retrieves <see cref="ICalculationConfiguration"/> based on the input using the given Questionnaire criteria as stored in the <see cref="QuestionnaireCriteriaHolder"/>.
        /// </summary>
        private async Task<IEnumerable<ICalculationConfiguration>> RetrieveForCollectionAsync(AnswerSetModel answerSet, List<AnswerSetStepItemModel> requestedItems)
        {
            // Only the QuestionnaireItemId of each step item is sent. The item paths are not part
            // of the batched request.
            HiXCollectionReference collectionReference = requestedItems.Select(requestedItem => requestedItem.QuestionnaireItemId).ToHiXCollectionReference();
            var result = await GetCalculationsConfigurationServiceCaller(answerSet.StartableQuestionnaireId, collectionReference).ExecuteAsync();

            // The returned configurations are copied into a list so they can be indexed alongside
            // requestedItems.
            List<ICalculationConfiguration> calculationConfigurations = result.Result.ToList();
            for (int i = 0; i < result.Result.Count(); i++)
            {
                // Results are paired with request items purely by position. Result 0 gets
                // requestedItems[0], result 1 gets requestedItems[1], and so on. This relies on
                // the service returning configurations in request order.
                calculationConfigurations[i].AnswerSetStepItem = requestedItems[i];
            }

            return (IEnumerable<ICalculationConfiguration>) calculationConfigurations;
        }

        /// <summary>
        /// Retrieves <see cref="ICalculationConfiguration"/> based on the input in parallel.
        /// </summary>
        protected async Task<IEnumerable<ICalculationConfiguration>> RetrieveParallelAsync(AnswerSetModel answerSet, List<AnswerSetStepItemModel> requestedItems)
        {
            List<ICalculationConfiguration> calculationConfigurations = new List<ICalculationConfiguration>();
            // All per-item calls start before any is awaited. Task.WhenAll completes once every
            // call has finished, and it faults if any call fails.
            await Task.WhenAll(requestedItems.Select(async requestedItem =>
            {
                ICalculationConfiguration calculationConfiguration = (await GetCalculationConfigurationServiceCaller(answerSet.StartableQuestionnaireId, requestedItem.QuestionnaireItemId).ExecuteAsync()).Result;
                calculationConfiguration.AnswerSetStepItem = requestedItem;

                // The lambdas can resume concurrently, and List<T> is not safe for concurrent Add.
                // The lock serialises the additions. The list ends up in completion order rather
                // than request order, so callers should use AnswerSetStepItem, not position, to
                // match results.
                lock (calculationConfigurations)
                {
                    calculationConfigurations.Add(calculationConfiguration);
                }
            }));

            return calculationConfigurations;
        }

        /// <summary>
        /// Gets the service caller for a single <see cref="ICalculationConfiguration"/> based on the input.
        /// </summary>
        private IServiceCaller<ICalculationConfiguration> GetCalculationConfigurationServiceCaller(HiXObjectReference startableQuestionnaireid, HiXObjectReference questionnaireItemId)
        {
            return QuestionnaireConfigurationRepository.Instance.GetCalculationConfigurationServiceCaller(startableQuestionnaireid, questionnaireItemId);
        }

        /// <summary>
        /// Gets the service caller for a collection of <see cref="ICalculationConfiguration"/> based on the input.
        /// </summary>
        private IServiceCaller<IEnumerable<ICalculationConfiguration>> GetCalculationsConfigurationServiceCaller(HiXObjectReference startableQuestionnaireid, HiXCollectionReference questionnaireItemIds)
        {
            return QuestionnaireConfigurationRepository.Instance.GetCalculationConfigurationsServiceCaller(startableQuestionnaireid, questionnaireItemIds);
        }
    }
}
