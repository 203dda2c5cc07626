/*
 * Drives a multiple-choice control whose answer is a list of choice codes. SetGivenAnswer marks
 * each visible option whose code appears in the stored answer, then rebuilds SelectedOptions from
 * the base's selected items. CommitAnswer writes back the codes of SelectedOptions, in their
 * current order. ClearAnswer deselects every option and empties the selection. Initialize loads
 * the visible options first, so SetGivenAnswer has options to mark.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.DDR.Models;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls
{
    public class MultiChoiceOptionListControlViewModel : OptionListBaseControlViewModel<CheckBoxListValue>
    {
        private ObservableCollection<ChoiceListItemWrapper> _selectedOptions = new ObservableCollection<ChoiceListItemWrapper>();

        public ObservableCollection<ChoiceListItemWrapper> SelectedOptions
        {
            get
            {
                return _selectedOptions;
            }
            set
            {
                // No change is raised when the new collection is the same instance, or contains
                // the same items in the same order. This keeps bindings from refreshing
                // needlessly.
                if (!Equals(_selectedOptions, value) && !_selectedOptions.SequenceEqual(value))
                {
                    _selectedOptions = value;
                    RaisePropertyChanged(nameof(SelectedOptions));
                }
            }
        }
        
        protected override void CommitAnswer()
        {
            // A fresh list replaces the old codes each time, so deselected options do not linger
            // in the answer.
            Answer.Values = new List<string>();

            foreach (var selectedOption in SelectedOptions)
            {
                Answer.Values.Add(selectedOption.ChoiceListItem.Code);
            }
        }

        protected override void SetGivenAnswer()
        {
            // Java sets the value NULL when nothing is selected. So we still need to support this to remain backwards compatible.
            if (Answer?.Values == null)
            {
                // Options are not touched in this case, so any option already marked as selected
                // stays selected.
                Answer.Values = new List<string>();
                return;
            }
            
            // Check for options
            foreach(var option in Options)
            {
                // Codes in the answer that match no visible option are ignored and are not added
                // to the selection.
                if (Answer.Values.Contains(option.ChoiceListItem.Code))
                {
                    option.IsSelected = true;
                }
            }

            SelectedOptions = new ObservableCollection<ChoiceListItemWrapper>(SelectedItems);
        }

        public override bool IsFilledRequiredField()
        {
            // Checked if SelectedItems != null because WPF UI called it in a wrong order it caused a nullreference.
            return SelectedItems != null && SelectedItems.Any();
        }

        protected override void Initialize()
        {
            Options = DetermineVisibleChoiceListItems();
            SelectedOptions = new ObservableCollection<ChoiceListItemWrapper>();
        }

        protected override void ClearAnswer()
        {
            // Deselect all
            foreach (var item in Options)
            {
                item.IsSelected = false;
            }

            SelectedOptions = new ObservableCollection<ChoiceListItemWrapper>();
        }

        protected override bool IsSelectedChoiceListItem(IChoiceListItem choiceListItem)
        {
            // Matching is done by code, not by reference, so an equivalent item from another list
            // still counts as selected.
            return SelectedItems.Any(option => option.ChoiceListItem.Code.Equals(choiceListItem.Code));
        }
    }
}
