using System.Collections.Generic;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerWrappers.Interfaces;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerWrappers
{
    /// <summary>
    /// Base for typed answers, comparing them by the wrapped Answer so callers can tell whether an
    /// answer is empty or has changed.
    /// </summary>
    public abstract class BaseAnswerWrapper : IAnswerWrapper
    {
        public TypedValueBase Answer { get; private set; }

        public BaseAnswerWrapper(TypedValueBase answer)
        {
            Answer = answer;
            // Runs after Answer is set, so overrides can read Answer, but descendant constructor
            // bodies have not run yet.
            Initialize();
        }

        /// <summary>
        /// Called by the constructor.  Used to optionally initialize stuff needed beyond the TypedValueBase.
        /// Virtual so that descendants can override, should always call base.Initialize();
        /// </summary>
        protected virtual void Initialize() { }

        /// <summary>
        /// descendants MUST implement, returns a new instance of an 'empty' answer typedvalue.
        /// used to check if the wrapped answer is really taken... (e.g. not an empty measurement value)
        /// </summary>
        /// <returns>An empty typedvalue</returns>
        protected abstract TypedValueBase CreateEmptyAnswer();

        /// <summary>
        /// Determines if the Answer within the wrapper is really taken... (e.g. not an empty measurement value)
        /// </summary>
        /// <returns>A boolean indicating if the Answer is empty</returns>
        public bool IsEmpty()
        {
            // Emptiness relies on the typed value's own Equals matching a freshly created empty
            // value.
            return object.Equals(this.CreateEmptyAnswer(), this.Answer);
        }

        public override bool Equals(object obj)
        {
            var item = obj as BaseAnswerWrapper;

            if (item == null)
            {
                return false;
            }

            // Answer of the other wrapper is dereferenced, so a null Answer throws here.
            return item.Answer.Equals(this.Answer);
        }

        public override int GetHashCode()
        {
            return -659065897 + EqualityComparer<TypedValueBase>.Default.GetHashCode(Answer);
        }

        internal static bool HasAnswerChanged(IAnswerWrapper previousAnswer, IAnswerWrapper answer)
        {
            // With no previous answer, nothing counts as changed, even if a new answer exists.
            if (previousAnswer == null)
            {
                return false;
            }
            return !previousAnswer.Equals(answer);
        }

        public static implicit operator TypedValueBase(BaseAnswerWrapper wrapper) => wrapper.Answer;
    }
}
