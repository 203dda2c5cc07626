/*
 * Chooses the answer-set handler from one global flag: the all-steps handler when triggers can be
 * evaluated separately, and the one-step-at-a-time handler otherwise.
 */
namespace ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Factories
{
    using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
    using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Handlers;
    using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Handlers.Interfaces;

    internal static class AnswerSetHandlerFactory
    {
        internal static IAnswerSetHandler Create(AnswerSetModel answerSet)
        {
            if (QuestionnaireCriteriaHolder.Instance.CanEvaluateTriggersSeparately)
            {
                return new AllStepsAnswerSetHandler(answerSet);
            }

            return new SingleStepAnswerSetHandler(answerSet);
        }
    }
}
