using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerWrappers;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerWrappers.Interfaces;
using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets
{
    /// <summary>
    /// One answer of an answer set: holds the wrapped answer of an item and tells its
    /// subscribers (controls, step items, steps) when another party sets a changed answer.
    /// </summary>
    public class AnswerSetItemModel : CustomObjectModel<QuestionnaireResultModelItem>
    {
        private readonly Dictionary<object, Func<IAnswerWrapper, Task>> _subscribers = new Dictionary<object, Func<IAnswerWrapper, Task>>();
        private IAnswerWrapper _currentAnswerWrapper;

        /// <summary>
        /// Wraps the given answer of the questionnaire result.
        /// </summary>
        public AnswerSetItemModel(QuestionnaireResultModelItem item) : base(item)
        {
        }

        /// <inheritdoc />
        public override HiXObjectReference ObjectId => DataSource.QuestionnaireItemId;

        /// <summary>
        /// Gets the item path of the answer.
        /// </summary>
        public ItemPath ItemPath => DataSource.ItemPath;

        /// <summary>
        /// Gets the answers under this answer.
        /// </summary>
        public List<AnswerSetItemModel> SubAnswers => (DataSource.Answers ?? new List<QuestionnaireResultModelItem>()).Select(answer => new AnswerSetItemModel(answer)).ToList();

        /// <summary>
        /// Gets or sets the wrapped answer; an empty answer is stored as no answer.
        /// </summary>
        public IAnswerWrapper CurrentAnswerWrapper
        {
            get => _currentAnswerWrapper ?? (_currentAnswerWrapper = AnswerWrapperRegistry.Instance.Get(DataSource.Answer));
            set
            {
                _currentAnswerWrapper = value;
                DataSource.Answer = value == null || value.IsEmpty() ? null : value.Answer;
            }
        }

        /// <summary>
        /// Whether a non-empty answer is held.
        /// </summary>
        public bool HasAnswer()
        {
            return CurrentAnswerWrapper != null && !CurrentAnswerWrapper.IsEmpty();
        }

        /// <summary>
        /// Calls <paramref name="callback" /> when the answer is set by another party; a repeated
        /// owner replaces its earlier callback.
        /// </summary>
        public void Subscribe(object owner, Func<IAnswerWrapper, Task> callback)
        {
            _subscribers[owner] = callback;
        }

        /// <summary>
        /// Removes the callback of the given owner.
        /// </summary>
        public void Unsubscribe(object owner)
        {
            _subscribers.Remove(owner);
        }

        /// <summary>
        /// Stores the answer and, when it changed or <paramref name="force" /> is set, informs
        /// the subscribers; the sender itself only when <paramref name="notifySender" /> is set.
        /// </summary>
        /// <returns><c>true</c> when the subscribers were informed.</returns>
        public async Task<bool> SetAnswerAsync(object sender, IAnswerWrapper answer, bool force, bool notifySender)
        {
            IAnswerWrapper previousAnswer = _currentAnswerWrapper;
            CurrentAnswerWrapper = answer;

            if (!force && !BaseAnswerWrapper.HasAnswerChanged(previousAnswer, answer))
            {
                return false;
            }

            foreach (KeyValuePair<object, Func<IAnswerWrapper, Task>> subscriber in _subscribers.ToList())
            {
                if (notifySender || !ReferenceEquals(subscriber.Key, sender))
                {
                    await subscriber.Value(answer);
                }
            }

            return true;
        }
    }
}
