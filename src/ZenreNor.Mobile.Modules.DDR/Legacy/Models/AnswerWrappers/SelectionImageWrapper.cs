/*
 * Wraps a selection image answer and defines equality between two such answers by their Value
 * first and then by the whole answer.
 */
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerWrappers
{
    internal class SelectionImageWrapper : BaseAnswerWrapper
    {
        public SelectionImageWrapper(SelectionImageValue answer) : base(answer)
        {
        }

        protected override TypedValueBase CreateEmptyAnswer()
        {
            return new SelectionImageValue();
        }

        /// <summary>
        /// A Value present on one side only gives false, and Value null on both sides gives true
        /// without comparing anything else. Otherwise the Values must match, and then the base
        /// compares the full answers. For example, two answers whose Value is null are equal even
        /// if other parts of the answers differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            var wrapper = obj as SelectionImageWrapper;
            if (wrapper == null)
            {
                return false;
            }

            var otherAnswer = (SelectionImageValue)wrapper.Answer;
            var answer = (SelectionImageValue)Answer;

            if (OneOfValuesAreNull(otherAnswer, answer))
            {
                return false;
            }

            if (BothValuesAreNull(otherAnswer))
            {
                return true;
            }

            if (!otherAnswer.Value.Equals(answer.Value))
            {
                return false;
            }

            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        private bool BothValuesAreNull(SelectionImageValue otherAnswer)
        {
            return otherAnswer.Value == null && ((SelectionImageValue)Answer).Value == null;
        }

        /// <summary>
        /// Returns true when exactly one side has a Value, which lets the later steps assume both
        /// are null or both are set.
        /// </summary>
        private bool OneOfValuesAreNull(SelectionImageValue otherAnswer, SelectionImageValue answer)
        {
            if (answer.Value == null && otherAnswer.Value != null)
            {
                return true;
            }
            if (answer.Value != null && otherAnswer.Value == null)
            {
                return true;
            }

            return false;
        }
    }
}
