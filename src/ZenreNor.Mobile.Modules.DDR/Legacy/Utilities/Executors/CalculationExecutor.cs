/*
 * Computes a step item's answer from the answers it depends on. Initialize requests the
 * calculation configuration and the dependent item paths from the DataManager through callbacks.
 * ExecuteAsync collects the dependent answers plus the item's own current answer and asks the
 * questionnaire repository for the calculated value. It then stores that value as the item's new
 * answer.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerWrappers.Interfaces;
using ZenreNor.Mobile.Modules.DDR.Legacy.Repositories;
using ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Executors
{
    internal class CalculationExecutor : BaseExecutor
    {
        public ICalculationConfiguration CalculationConfiguration { get; private set; }

        public CalculationExecutor(AnswerSetStepItemModel answerSetStepItem) : base(answerSetStepItem)
        {
        }

        /// <summary>
        /// Both requests complete through callbacks, so CalculationConfiguration and
        /// DependentItemPaths are only set once the DataManager invokes them.
        /// </summary>
        public override void Initialize()
        {
            DataManager.RequestCalculationConfiguration(AnswerSetStepItem,
                                                        delegate(ICalculationConfiguration calculationConfiguration)
                                                        {
                                                            CalculationConfiguration = calculationConfiguration;
                                                        });
            DataManager.RequestDependentItemPathsForCalculations(AnswerSetStepItem,
                                                                 delegate(List<ItemPath> dependentItemPaths)
                                                                 {
                                                                     SetDependentItemPaths(dependentItemPaths);
                                                                 });
        }

        public override async Task ExecuteAsync()
        {
            var calculatedAnswer = await GetCalculatedAnswerAsync();
            // The calculated TypedValueBase is wrapped through the registry before it can be set
            // as the item's answer.
            var wrapper          = AnswerWrapperRegistry.Instance.Get(calculatedAnswer);
            // The executor itself is passed as the first argument of SetAnswerAsync.
            await AnswerSetStepItem.AnswerSetItem.SetAnswerAsync(this, wrapper, false, false);
        }

        private async Task<TypedValueBase> GetCalculatedAnswerAsync()
        {
            List<AnswerItemPathHolder> dependentAnswers = GetAnswersItemPathHolders();
            return await GetCalculatedAnswerAsync(AnswerSetStepItem.ItemPath, dependentAnswers);
        }

        public override List<AnswerItemPathHolder> GetAnswersItemPathHolders()
        {
            var list = base.GetAnswersItemPathHolders();
            // Unlike the base list, which skips unanswered paths, this entry is always added, with
            // a null Answer when the item has none.
            list.Add(new AnswerItemPathHolder()
                     {
                         Answer   = AnswerSetStepItem?.AnswerSetItem?.CurrentAnswerWrapper?.Answer,
                         ItemPath = AnswerSetStepItem.ItemPath
                     });
            return list;
        }

        private async Task<TypedValueBase> GetCalculatedAnswerAsync(ItemPath questionnaireItemPath, List<AnswerItemPathHolder> dependentAnswers)
        {
            // Uses the void questionnaire result model built from the answer set, not
            // AnswerSet.QuestionnaireResultModel.
            return await QuestionnaireRepository.Instance.GetCalculatedAnswerOfItemPathServiceCaller(VoidQuestionnaireResultModel, questionnaireItemPath, dependentAnswers).ExecuteAsync();
        }

        internal override bool IsTriggeredByItem(AnswerSetStepItemModel item)
        {
            if (base.IsTriggeredByItem(item))
            {
                return true;
            }
            // An item that is still unanswered is triggered by any change, so it keeps
            // recalculating until it holds an answer.
            return !AnswerSetStepItem.AnswerSetItem.HasAnswer();
        }
    }
}
