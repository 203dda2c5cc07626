/*
 * Single-select radio list in which one option may take free text. Selection lives in the
 * wrappers' IsSelected flags. SelectItem marks the tapped option and commits at once for coded
 * options, while a free-text option waits for its text. CommitAnswer stores either the code in
 * Value or the text in UnstructuredText, and Validate rejects a selected free-text option left
 * empty.
 */
using System.Linq;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Models;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls
{
    public class RadioGroupControlViewModel : FreeValueViewModel<RadioButtonListValue>
    {
        public RadioGroupControlViewModel()
        {
            SelectionMode = ExtendedListViewSelectionMode.SingleSelect;
        }

        public override bool IsFilledRequiredField()
        {
            return SelectedItem != null;
        }

        protected override ValidationResult Validate()
        {
            ValidationResult result = base.Validate();
            if (!result.IsValid)
                return result;

            if (SelectedItem != null && SelectedItem.IsFreeValue && string.IsNullOrEmpty(SelectedItem.FreeValue))
                return ValidationResult.CreateError(ResourceService.GetResource("DDR", "HasEmptyFreeTextError_Text"));

            return result;
        }

        protected override void CommitAnswer()
        {
            // With nothing selected, the answer is left as it was.
            if (SelectedItem != null)
            {
                // All three fields are reset first, so switching from free text to a code leaves
                // no stale text. For example, earlier text followed by new code A gives Value A,
                // UnstructuredTextSelected false and UnstructuredText empty.
                Answer.Value = string.Empty;
                Answer.UnstructuredTextSelected = false;
                Answer.UnstructuredText = string.Empty;
                if (SelectedItem.IsFreeValue)
                {
                    Answer.UnstructuredTextSelected = true;
                    Answer.UnstructuredText = SelectedItem.FreeValue;
                }
                else
                {
                    Answer.Value = SelectedItem.ChoiceListItem.Code;
                }
            }
        }

        protected override void SetGivenAnswer()
        {
            if (Answer?.Value != null)
            {
                ResetSelectedOptions();
                // Marks at most one option: the first whose code matches Value.
                var item = Options.FirstOrDefault(i => IsSelectedChoiceListItem((Publics.Models.IChoiceListItem) i.ChoiceListItem));
                if (item != null)
                    item.IsSelected = true;
            }
        }

        protected override void SetGivenFreeValueAnswer()
        {
            if (Answer.UnstructuredTextSelected)
            {
                // Only the first free-value option receives the stored text.
                var item = Options.FirstOrDefault(option => option.IsFreeValue);
                if (item != null)
                {
                    item.IsSelected = true;
                    item.FreeValue = Answer.UnstructuredText;
                }
            }
        }

        protected override void ClearAnswer()
        {
            // Only the currently selected option is reset.
            if (SelectedItem != null)
            {
                SelectedItem.FreeValue = string.Empty;
                SelectedItem.IsSelected = false;
            }
        }

        protected override bool IsSelectedChoiceListItem(Publics.Models.IChoiceListItem choiceListItem)
        {
            return choiceListItem.Code == Answer.Value;
        }

        protected override void SelectItem(ChoiceListItemWrapper option)
        {
            // Reselecting the current option does nothing.
            if (option != SelectedItem)
            {
                base.SelectItem(option);
                // This runs before the option is marked, so the new mark survives the reset.
                ResetSelectedOptions();
                option.IsSelected = true;
                // A free-text option is not committed here; its text reaches the answer through
                // CommitAnswer.
                if (!option.IsFreeValue)
                    CommitAnswerInAnswerSet();
            }
        }
    }
}
