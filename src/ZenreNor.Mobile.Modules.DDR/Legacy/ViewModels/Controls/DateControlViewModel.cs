namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls
{
    using System;
    using ZenreNor.Mobile.Modules.DDR.Utilities;
    using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;

    public class DateControlViewModel : BaseControlViewModel<DateTimeValue>
    {
        public DateTime? _currentValue;

        public DateTime? CurrentValue
        {
            get => _currentValue;
            set
            {
                var oldValue = _currentValue;
                _currentValue = value;
                RaisePropertyChanged(nameof(CurrentValue));
                // Change notification is always raised, but the answer set is committed only when
                // DDRUtilities reports a real change. So clearing an already empty date commits
                // nothing.
                if (DDRUtilities.HasChangedValue(oldValue, _currentValue))
                {
                    CommitAnswerInAnswerSet();
                }
            }
        }

        protected override void ClearAnswer()
        {
            CurrentValue = default;
        }

        /// <summary>
        /// With a null Answer the lifted comparison yields false, so the field counts as unfilled.
        /// </summary>
        public override bool IsFilledRequiredField() => Answer?.Value > DDRUtilities.EmptyDate;

        protected override void SetGivenAnswer()
        {
            if (Answer?.Value > DDRUtilities.EmptyDate)
            {
                CurrentValue = Answer.Value;
            }
            else
            {
                CurrentValue = default;
            }
        }

        protected override void CommitAnswer()
        {
            if (CurrentValue != null)
            {
                Answer.Value = CurrentValue.Value;
            }
            else
            {
                Answer.Value = DDRUtilities.EmptyDate;
            }
        }
    }
}
