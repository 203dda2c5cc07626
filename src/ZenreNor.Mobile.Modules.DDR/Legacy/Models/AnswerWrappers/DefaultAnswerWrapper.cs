using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerWrappers
{
    /// <summary>
    /// Wrapper for typed answers that need no handling of their own: an answer is empty when it
    /// equals a new instance of its type.
    /// </summary>
    internal class DefaultAnswerWrapper<TTypedValue> : BaseAnswerWrapper where TTypedValue : TypedValueBase, new()
    {
        /// <summary>
        /// Wraps the given answer.
        /// </summary>
        public DefaultAnswerWrapper(TTypedValue answer) : base(answer)
        {
        }

        /// <inheritdoc />
        protected override TypedValueBase CreateEmptyAnswer()
        {
            return new TTypedValue();
        }
    }
}
