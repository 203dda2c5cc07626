/*
 * Represents a questionnaire-level entry that shows the questionnaire's name. It is always filled
 * and valid, and it commits nothing.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls
{
    public class QuestionnaireControlViewModel : BaseControlViewModel<TypedValueBase>
    {
        private string _name;
        public override int SequenceNumber
        {
            // Falls back to -1 when there is no step item.
            get { return AnswerSetStepItem != null ? AnswerSetStepItem.SequenceNumber : -1; }
        }
        
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged(nameof(Name));
            }
        }

        private string _nameWithTabsCounter;

        public string NameWithTabsCounter
        {
            get { return _nameWithTabsCounter; }
            set
            {
                // The setter prepends Name. With Name Intake, setting (2) stores Intake (2), and
                // changing Name later does not rebuild it.
                _nameWithTabsCounter = $"{Name} {value}";
                RaisePropertyChanged(nameof(NameWithTabsCounter));
            }
        }

        protected override async Task InitializeDataAsync()
        {
            // Only sets Name, without calling the base InitializeDataAsync.
            Name = TreelayItem?.Questionnaire?.Name;
            await Task.CompletedTask;
        }

        public override bool IsFilledRequiredField()
        {
            return true;
        }

        protected override ValidationResult Validate()
        {
            return ValidationResult.CreateValid();
        }

        protected override void CommitAnswer()
        {
        }
    }
}
