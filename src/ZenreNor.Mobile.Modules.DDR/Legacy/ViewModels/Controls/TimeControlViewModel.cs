/*
 * Edits a time of day that is stored in a DateTimeValue answer. SetGivenAnswer takes the TimeOfDay
 * of a stored value and treats missing or placeholder dates as no time. CommitAnswer adds the
 * chosen TimeSpan to DDRUtilities.EmptyDateTime. Each change to CurrentValue that
 * DDRUtilities.HasChangedValue reports is committed to the answer set right away.
 */
using ZenreNor.Mobile.Modules.DDR.Utilities;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;
using System;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls
{
    /// <summary>
    /// Represents the view model for time controls
    /// </summary>
    public class TimeControlViewModel : BaseControlViewModel<DateTimeValue>
    {
        public TimeSpan? _currentValue;

        /// <summary>
        /// Gets or sets the current value
        /// </summary>
        public TimeSpan? CurrentValue
        {
            get
            {
                return _currentValue;
            }
            set
            {
                var oldValue = _currentValue;
                _currentValue = value;
                RaisePropertyChanged(nameof(CurrentValue));
                if (DDRUtilities.HasChangedValue(oldValue, _currentValue))
                {
                    CommitAnswerInAnswerSet();
                }
            }
        }

        /// <inheritdoc />
        protected override void ClearAnswer()
        {
            CurrentValue = null;
        }

        public override bool IsFilledRequiredField()
        {
            return Answer != null && CurrentValue.HasValue;
        }

        /// <inheritdoc />
        protected override void SetGivenAnswer()
        {
            // DDRUtilities.EmptyDate and DateTime.MinValue both count as no stored time, so the
            // picker is left empty.
            if (Answer != null && Answer.Value != DDRUtilities.EmptyDate && Answer.Value != DateTime.MinValue)
            {
                var value = Answer.Value;
                CurrentValue = value.TimeOfDay;
            }
            else
            {
                CurrentValue = null;
            }
        }

        /// <inheritdoc />
        protected override void CommitAnswer()
        {
            if (CurrentValue.HasValue)
            {
                // For example, 14:30 is stored as EmptyDateTime plus 14 hours 30 minutes; only the
                // time part carries meaning.
                Answer.Value = DDRUtilities.EmptyDateTime + CurrentValue.Value;
            }
            else
            {
                // A cleared picker stores the bare EmptyDateTime.
                Answer.Value = DDRUtilities.EmptyDateTime;
            }
        }
    }
}
