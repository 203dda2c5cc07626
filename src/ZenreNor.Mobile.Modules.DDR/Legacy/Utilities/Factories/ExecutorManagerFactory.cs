/*
 * Chooses the executor manager from the same flag the handler factory reads, because each handler
 * casts the answer set's manager to its matching type.
 */
namespace ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Factories
{
    using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
    using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Managers;

    internal static class ExecutorManagerFactory
    {
        internal static BaseExecutorManager Create(AnswerSetModel answerSet)
        {
            if (QuestionnaireCriteriaHolder.Instance.CanEvaluateTriggersSeparately)
            {
                return new BulkExecutionExecutorManager(answerSet);
            }

            return new SingleExecutionExecutorManager(answerSet);
        }
    }
}
