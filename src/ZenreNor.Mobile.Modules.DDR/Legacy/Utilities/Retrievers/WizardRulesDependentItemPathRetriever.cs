/*
 * Provides, for wizard rules, the two server lookups of dependent item paths. One lookup is for a
 * single step item, identified by its questionnaire item id and item path. The other is for a
 * batch of item and path pairs. Both are scoped to the answer set's startable questionnaire.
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
    /// Retrieves the item paths whose answers the wizard rules of an item depend on.
    /// </summary>
    class WizardRulesDependentItemPathRetriever : BaseDependentItemPathRetriever
    {
        /// <inheritdoc />
        protected override async Task<List<ItemPath>> GetDependentItemPathsForObjectAsync(AnswerSetModel answerSet, AnswerSetStepItemModel answerSetStepItem)
        {
            // The service result is returned without filtering or a null check.
            return (await QuestionnaireConfigurationRepository.Instance.GetDependentQuestionItemPathsForWizardRulesServiceCaller(answerSet.StartableQuestionnaireId, answerSetStepItem.QuestionnaireItemId, answerSetStepItem.ItemPath).ExecuteAsync()).Result;
        }

        /// <inheritdoc />
        protected override async Task<List<DependentItemPathHolder>> GetDependentItemPathsForCollectionAsync(AnswerSetModel answerSet, List<QuestionnaireItemItemPath> questionnaireItemItemPath)
        {
            // The batch lookup also passes the Result through unchanged, so the caller receives
            // whatever list, or null, the server gave.
            return (await QuestionnaireConfigurationRepository.Instance.GetDependentItemPathsForQuestionnnaireItemsWithWizardRulesServiceCaller(answerSet.StartableQuestionnaireId, questionnaireItemItemPath).ExecuteAsync()).Result;
        }
    }
}
