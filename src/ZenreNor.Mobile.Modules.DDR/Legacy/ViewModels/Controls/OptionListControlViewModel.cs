/*
 * Single-choice list whose answer is a MemoValue holding the chosen item's code. The choice is
 * held in SelectedOption rather than in the wrappers' IsSelected flags.
 */
using System.Linq;
using ZenreNor.Mobile.Modules.DDR.Models;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls
{
    public class OptionListControlViewModel : OptionListBaseControlViewModel<MemoValue>
    {
        private ChoiceListItemWrapper _selectedOption;

        public ChoiceListItemWrapper SelectedOption
        {
            get { return _selectedOption; }
            set
            {
                _selectedOption = value;
                RaisePropertyChanged(nameof(SelectedOption));
            }
        }

        protected override void CommitAnswer()
        {
            // A null selection leaves the stored code unchanged.
            if (SelectedOption != null)
                Answer.Value = SelectedOption.ChoiceListItem.Code;
        }

        protected override void SetGivenAnswer()
        {
            if (Answer?.Value != null)
                SelectedOption = Options.FirstOrDefault(item => IsSelectedChoiceListItem((IChoiceListItem) item.ChoiceListItem));
        }

        public override bool IsFilledRequiredField()
        {
            return SelectedOption != null;
        }

        protected override void Initialize()
        {
            Options = DetermineVisibleChoiceListItems();
        }

        protected override void ClearAnswer()
        {
            SelectedOption = null;
        }

        protected override bool IsSelectedChoiceListItem(IChoiceListItem choiceListItem)
        {
            // This is plain equality on the code, so an answer code absent from Options leaves
            // SelectedOption null.
            return choiceListItem.Code == Answer.Value;
        }
    }
}
