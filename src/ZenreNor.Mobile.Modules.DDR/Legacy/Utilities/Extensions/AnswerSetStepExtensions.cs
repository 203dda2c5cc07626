/*
 * Turns wizard-contract steps into answer-set step models tied to one answer set. The list version
 * maps each item through the single-step version, so a null step in the source list becomes a null
 * entry instead of being skipped.
 */
namespace ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Extensions
{
    using System.Collections.Generic;
    using System.Linq;
    using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
    using ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard;

    public static class AnswerSetStepExtensions
    {
        public static List<AnswerSetStepModel> CreateAnswerSetSteps(this ExchangeableSteps steps, AnswerSetModel answerSet)
        {
            // A null container or a null item list gives an empty list, not null.
            if (steps?.Items == null)
            {
                return new List<AnswerSetStepModel>();
            }

            return steps.Items.Select(step => CreateAnswerSetStep(step, answerSet)).ToList();
        }

        public static AnswerSetStepModel CreateAnswerSetStep(this ExchangeableStep step, AnswerSetModel answerSet)
        {
            if (step == null)
            {
                return null;
            }

            return new AnswerSetStepModel(step, answerSet);
        }
    }
}
