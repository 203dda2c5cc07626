using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Modules.DDR.Models;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;
using System.Linq;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls
{
    /// <summary>
    /// Represents the view model for selection image controls.
    /// </summary>
    public class SelectionImageControlViewModel : OptionListBaseControlViewModel<SelectionImageValue>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectionImageControlViewModel"/> class.
        /// </summary>
        public SelectionImageControlViewModel()
        {
            // Only one option can be selected at a time, which SelectItem enforces by clearing all
            // options first.
            SelectionMode = ExtendedListViewSelectionMode.SingleRdioButton;
            // The command parameter is expected to be a ChoiceListItemWrapper; any other type
            // fails the cast.
            Command = new Command(obj =>
            {
                SelectItem((ChoiceListItemWrapper) obj);
            });
        }

        /// <inheritdoc />
        protected override void SetGivenAnswer()
        {
            if (Answer?.Value != null)
            {
                // Marks the option whose object id matches the stored answer.
                Options.FirstOrDefault(item => IsSelectedChoiceListItem(item.ChoiceListItem as IChoiceListItem)).IsSelected = true;
            }
        }

        /// <inheritdoc />
        protected override void Initialize()
        {
            Options = DetermineVisibleChoiceListItems();
        }

        /// <inheritdoc />
        protected override void CommitAnswer()
        {
            // With no selection the previous answer value is left as it is, not cleared.
            if (SelectedItem != null) Answer.Value = SelectedItem.ChoiceListItem.ObjectId;
        }

        /// <inheritdoc />
        public override bool IsFilledRequiredField()
        {
            return SelectedItem != null;
        }

        /// <inheritdoc />
        protected override bool IsSelectedChoiceListItem(IChoiceListItem choiceListItem)
        {
            // Matches by object id, the same value that CommitAnswer writes.
            return Answer.Value == choiceListItem.ObjectId;
        }

        /// <inheritdoc />
        protected override void ClearAnswer()
        {
            if (SelectedItem != null)
            {
                SelectedItem.IsSelected = false;
            }
        }

        /// <summary>
        /// Selects an item withing the given item list
        /// </summary>
        /// <param name="option">The selected option</param>
        private void SelectItem(ChoiceListItemWrapper option)
        {
            // Clearing every option before setting the new one keeps the single-selection rule
            // even when the list held a stale selection.
            ResetSelectedOptions();
            option.IsSelected = true;
            // Commits straight away, so each tap is saved without a separate confirm step.
            CommitAnswerInAnswerSet();
        }

        /// <summary>
        /// Resets the IsSelected property on all items in the itemlist
        /// </summary>
        private void ResetSelectedOptions()
        {
            foreach (var choiceListItem in Options)
            {
                choiceListItem.IsSelected = false;
            }
        }
    }
}
