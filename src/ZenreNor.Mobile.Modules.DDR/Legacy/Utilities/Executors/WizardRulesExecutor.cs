/*
 * Updates a step item's wizard properties from the answers at its dependent item paths. Initialize
 * obtains those paths from the DataManager through a callback. ExecuteAsync sends the present
 * answers to the questionnaire repository and stores the returned properties on the step item.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.DDR.Legacy.Repositories;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Executors
{
    internal class WizardRulesExecutor : BaseExecutor
    {
        public WizardRulesExecutor(AnswerSetStepItemModel answerSetStepItem) : base(answerSetStepItem)
        {
        }

        public override void Initialize() 
        {
            DataManager.RequestDependentItemPathsForWizardRules(AnswerSetStepItem,
                                                                 delegate(List<ItemPath> dependentItemPaths)
                                                                 {
                                                                     SetDependentItemPaths(dependentItemPaths);
                                                                 });
        }

        public override async Task ExecuteAsync()
        {
            var answers = GetAnswersItemPathHolders();

            // With no dependent path answered, the repository is not called and the previous
            // WizardProperties stay unchanged.
            if (!answers.Any())
            {
                return;
            }

            var wizardProperties = await QuestionnaireRepository.Instance.GetWizardPropertiesOfItemPathServiceCaller(AnswerSet.QuestionnaireResultModel, AnswerSetStepItem.ItemPath, answers).ExecuteAsync();
            // Only the Result of the reply is kept, and it replaces the old properties entirely.
            AnswerSetStepItem.WizardProperties = wizardProperties.Result;
        }
    }
}
