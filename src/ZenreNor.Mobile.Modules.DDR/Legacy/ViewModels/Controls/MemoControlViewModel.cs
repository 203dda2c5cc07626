/*
 * Backs a free-text memo control with a single string, CurrentValue. That string is loaded from
 * the memo answer, where null becomes an empty string. It is written straight back on commit and
 * counts as filled when it is non-empty. Validate commits before validating, so the base checks
 * see the current text.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls
{
    public class MemoControlViewModel : BaseControlViewModel<MemoValue>
    {
        private string _currentValue;

        public string CurrentValue
        {
            get { return _currentValue; }
            set
            {
                _currentValue = value;
                RaisePropertyChanged(nameof(CurrentValue));
            }
        }

        protected override void CommitAnswer()
        {
            // The value is copied as is, so an empty CurrentValue is stored as an empty string
            // rather than null.
            Answer.Value = CurrentValue;
        }

        protected override void SetGivenAnswer()
        {
            CurrentValue = Answer?.Value ?? string.Empty;
        }

        public override bool IsFilledRequiredField()
        {
            return !string.IsNullOrEmpty(CurrentValue);
        }

        #region Overrides of BaseControlViewModelWithItemActions

        protected override void ClearAnswer()
        {
            CurrentValue = string.Empty;
        }

        protected override ValidationResult Validate()
        {
            // A memo can automatically change from a MultiAnswerSet. So before we return a result we need to make sure the MemoValue is up to date.
            CommitAnswer();
            
            return base.Validate();
        }

        #endregion
    }
}
