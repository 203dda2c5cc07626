/*
 * Memo control that edits plain text in CurrentValue while the answer stores XML. It converts with
 * XMLUtil on load and on commit.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls
{
    public class RtfMemoControlViewModel : BaseControlViewModel<MemoValue>
    {
        /// <summary>
        /// Starts empty so the required check and commit work before any answer loads.
        /// </summary>
        private string _currentValue = string.Empty;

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
            // Read-only controls never overwrite the stored XML.
            if (IsEditable)
            {
                Answer.Value = XMLUtil.GetXmlFromPlainText(CurrentValue);
            }
        }

        protected override void SetGivenAnswer()
        {
            if (!string.IsNullOrEmpty(Answer?.Value))
            {
                // The stored XML document is shown as its plain text, which a commit converts back.
                CurrentValue = XMLUtil.Convert(Answer.Value, typeof(string), 0, null);
                RaisePropertyChanged(nameof(IsEditable));
            }
        }

        public override bool IsFilledRequiredField()
        {
            // Checks the edited text, not the stored answer.
            return !string.IsNullOrEmpty(CurrentValue);
        }

        protected override void ClearAnswer()
        {
            CurrentValue = string.Empty;
        }

        protected override ValidationResult Validate()
        {
            // Committing first lets base validation see the current text, stored as XML in the
            // answer.
            CommitAnswer();
            return base.Validate();
        }
    }
}
