/*
 * Fetches the item paths that depend on a calculation question. The checks cover the question
 * itself and its answers, as the class summary says. The base retriever decides when to call each
 * hook; this class only supplies two service calls. One call handles a single step item, and the
 * other handles a whole list of questionnaire item and path pairs. Both go through the
 * QuestionnaireConfigurationRepository singleton.
 */
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.DDR.Legacy.Repositories;
using ZenreNor.PlatformServices.DDR.Contracts.Protocol;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Retrievers
{
    /// <summary>
    /// Retriever for the dependent item paths of a calculation.
    /// This checks not only the question itself but also the answers of the question.
    /// </summary>
    class CalculationDependentItemPathRetriever : BaseDependentItemPathRetriever
    {
        /// <inheritdoc />
        protected override async Task<List<ItemPath>> GetDependentItemPathsForObjectAsync(AnswerSetModel answerSet, AnswerSetStepItemModel answerSetStepItem)
        {
            // The item's ItemPath is sent together with its QuestionnaireItemId, so the result is
            // specific to this occurrence of the question.
            return (await QuestionnaireConfigurationRepository.Instance.GetDependentQuestionItemPathsForCalculationsServiceCaller(answerSet.StartableQuestionnaireId, answerSetStepItem.QuestionnaireItemId, answerSetStepItem.ItemPath).ExecuteAsync()).Result;
        }

        /// <inheritdoc />
        protected override async Task<List<DependentItemPathHolder>> GetDependentItemPathsForCollectionAsync(AnswerSetModel answerSet, List<QuestionnaireItemItemPath> questionnaireItemItemPath)
        {
            // All pairs go out in one request. The result is grouped into DependentItemPathHolder
            // entries instead of a flat ItemPath list.
            return (await QuestionnaireConfigurationRepository.Instance.GetDependentItemPathsForQuestionnnaireItemsWithCalculationServiceCaller(answerSet.StartableQuestionnaireId, questionnaireItemItemPath).ExecuteAsync()).Result;
        }
    }
}
