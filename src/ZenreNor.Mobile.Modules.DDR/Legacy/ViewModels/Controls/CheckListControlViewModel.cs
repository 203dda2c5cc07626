/*
 * Keeps a multi-select checklist answer in step with its options. SetGivenAnswer marks the options
 * whose codes are stored in Answer.Values. Each tap toggles an option, and tapping a coded option
 * commits at once. CommitAnswer rebuilds the whole answer from the selected options, so the answer
 * has no history of earlier picks. Validation also rejects a selected free-text option that has no
 * text.
 */
namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls
{
    using System.Linq;
    using ZenreNor.Mobile.Core;
    using ZenreNor.Mobile.Core.Commands;
    using ZenreNor.Mobile.Core.Data;
        using ZenreNor.Mobile.Modules.DDR.Models;
    using ZenreNor.Mobile.Modules.DDR.Publics.Models;
    using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;

    public class CheckListControlViewModel : FreeValueViewModel<CheckBoxListValue>
    {
        public CheckListControlViewModel()
        {
            SelectionMode = ExtendedListViewSelectionMode.Multiple;
        }

        /// <summary>
        /// This runs only after base validation passes. Only the first selected free-value item is
        /// checked, and empty or null text on it returns the resource error.
        /// </summary>
        protected override ValidationResult Validate()
        {
            var result = base.Validate();

            if (result.IsValid)
            {
                var selectedItemsContainsFreeValue = SelectedItems.FirstOrDefault(obj => obj.IsFreeValue);
                if (selectedItemsContainsFreeValue != null && string.IsNullOrEmpty(selectedItemsContainsFreeValue.FreeValue))
                {
                    return ValidationResult.CreateError(ResourceService.GetResource("DDR", "HasEmptyFreeTextError_Text"));
                }
            }

            return result;
        }

        /// <inheritdoc />
        protected override void CommitAnswer()
        {
            // The answer is reset first, so any option that is no longer selected drops out. If no
            // free-value item is selected, UnstructuredTextSelected stays false and the text stays
            // empty. Example: codes A and B are selected, plus free text "x". The result is Values
            // [A, B], UnstructuredTextSelected true and UnstructuredText "x".
            Answer.Values = new System.Collections.Generic.List<string>();
            Answer.UnstructuredTextSelected = false;
            Answer.UnstructuredText = string.Empty;
            foreach (var item in SelectedItems)
            {
                if (!item.IsFreeValue)
                {
                    Answer.Values.Add(item.ChoiceListItem.Code);
                }
                else
                {
                    Answer.UnstructuredTextSelected = true;
                    Answer.UnstructuredText = item.FreeValue;
                }
            }
        }

        /// <inheritdoc />
        protected override void SetGivenAnswer()
        {
            // A null Values list is replaced by an empty list, and no option is marked. Otherwise
            // each option whose code is in Values is marked selected.
            if (Answer?.Values == null)
            {
                Answer.Values = new System.Collections.Generic.List<string>();
            }
            else
            {
                foreach (var option in Options.Where(item => IsSelectedChoiceListItem(item.ChoiceListItem as IChoiceListItem)))
                {
                    option.IsSelected = true;
                }
            }
        }

        protected override void SetGivenFreeValueAnswer()
        {
            // This is reached from the SupportsFreeText setter after the free-text option has been
            // appended. It restores the selection and the text only when the stored answer flags
            // unstructured text.
            if (Answer.UnstructuredTextSelected)
            {
                var freeValueOption = Options.FirstOrDefault(option => option.IsFreeValue);
                if (freeValueOption != null)
                {
                    freeValueOption.IsSelected = true;
                    freeValueOption.FreeValue = Answer.UnstructuredText;
                }
            }
        }

        /// <inheritdoc />
        public override bool IsFilledRequiredField() => SelectedItems.Count() > 0;

        protected override void ClearAnswer()
        {
            // The free text is cleared first so a later reselect starts empty. Then every option
            // is deselected.
            var freeValueOption = Options.FirstOrDefault(option => option.IsFreeValue);
            if (freeValueOption != null)
            {
                freeValueOption.FreeValue = string.Empty;
            }

            ResetSelectedOptions();
        }

        /// <summary>
        /// This returns false for a null item, and for a null Values list through the
        /// null-coalescing operator.
        /// </summary>
        protected override bool IsSelectedChoiceListItem(IChoiceListItem choiceListItem) =>
            choiceListItem != null && (Answer.Values?.Contains(choiceListItem.Code) ?? false);

        protected override void SelectItem(ChoiceListItemWrapper option)
        {
            // The base call clears the free text when the free option is currently selected, which
            // means it is about to be deselected by the toggle below.
            base.SelectItem(option);

            option.IsSelected = !option.IsSelected;

            // Free-text toggles are not committed here; their text is written by CommitAnswer when
            // it next runs.
            if (!option.IsFreeValue)
            {
                CommitAnswerInAnswerSet();
            }
        }
    }
}
