/*
 * Base for choice-list controls that keeps its options as ChoiceListItemWrapper objects, whose
 * IsSelected flags hold the selection state. DetermineVisibleChoiceListItems picks one of three
 * filters from global questionnaire criteria and the control's editability. Subclasses supply
 * IsSelectedChoiceListItem to say which items match the stored answer, and the filters use it to
 * keep selected items visible.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Models;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls
{
    public abstract class OptionListBaseControlViewModel<TTypedValue> : BaseControlViewModel<TTypedValue>
        where TTypedValue : TypedValueBase
    {
        private ICommand _command;
        private ExtendedListViewSelectionMode _selectionMode;

        public ObservableCollection<ChoiceListItemWrapper> Options { get; protected set; }

        public ICommand Command
        {
            get { return _command; }
            set
            {
                _command = value;
                RaisePropertyChanged(nameof(Command));
            }
        }

        public ExtendedListViewSelectionMode SelectionMode
        {
            get { return _selectionMode; }
            set
            {
                _selectionMode = value;
                RaisePropertyChanged(nameof(SelectionMode));
            }
        }

        /// <summary>
        /// This is evaluated lazily, so each enumeration re-reads the current IsSelected flags.
        /// </summary>
        protected IEnumerable<ChoiceListItemWrapper> SelectedItems
        {
            get { return Options.Where(option => option.IsSelected); }
        }

        protected ChoiceListItemWrapper SelectedItem
        {
            // Returns the first selected wrapper, or null when none is selected.
            get { return Options.FirstOrDefault(option => option.IsSelected); }
        }

        public OptionListBaseControlViewModel()
        {
            // Options starts empty so the selection queries work before a subclass fills it.
            Options = new ObservableCollection<ChoiceListItemWrapper>();
        }

        protected ObservableCollection<ChoiceListItemWrapper> DetermineVisibleChoiceListItems()
        {
            // Read-only controls under calculation configuration list only the items that match
            // the answer. For example, of A, B and C with answer B, only B is shown.
            if (QuestionnaireCriteriaHolder.Instance.SupportsCalculationConfiguration && !IsEditable)
                return DetermineChoiceListItemsForReadOnlyQuestion(TreelayItem.Question.ChoiceList.ChoiceListItemsWithoutFreeValue);

            // In this mode expired items remain visible when they are the stored selection.
            if (QuestionnaireCriteriaHolder.Instance.SupportsConfigurationOnTreelayExpiredChoiceItemsAndMeasurements)
                return DetermineOptionsAfterSettingSelection(TreelayItem.Question.ChoiceList.ChoiceListItemsWithoutFreeValue);

            // Otherwise the list's ChoiceListItemsWithoutExpired is shown as it is.
            return DetermineChoiceListItemsWithoutExpired();
        }

        private ObservableCollection<ChoiceListItemWrapper> DetermineChoiceListItemsForReadOnlyQuestion(IEnumerable<IChoiceListItem> allChoiceListItems)
        {
            return new ObservableCollection<ChoiceListItemWrapper>(allChoiceListItems.Where(choiceListItem => IsSelectedChoiceListItem(choiceListItem))
                                                                                     .Select(choiceListItem => new ChoiceListItemWrapper(choiceListItem)));
        }

        private ObservableCollection<ChoiceListItemWrapper> DetermineChoiceListItemsWithoutExpired()
        {
            return new ObservableCollection<ChoiceListItemWrapper>(TreelayItem.Question.ChoiceList.ChoiceListItemsWithoutExpired.Select(item => new ChoiceListItemWrapper(item)));
        }

        protected ObservableCollection<ChoiceListItemWrapper> DetermineOptionsAfterSettingSelection(IEnumerable<IChoiceListItem> allOptions)
        {
            ObservableCollection<ChoiceListItemWrapper> displayableOptions = new ObservableCollection<ChoiceListItemWrapper>();
            foreach (IChoiceListItem choiceListItem in allOptions)
                if (!choiceListItem.IsExpired || choiceListItem.IsExpired && IsSelectedChoiceListItem(choiceListItem))
                    displayableOptions.Add(new ChoiceListItemWrapper(choiceListItem));

            return displayableOptions;
        }

        /// <summary>
        /// Must tell whether an item matches the stored answer; the filters above call it once per
        /// item.
        /// </summary>
        protected abstract bool IsSelectedChoiceListItem(IChoiceListItem choiceListItem);
    }
}
