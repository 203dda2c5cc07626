/*
 * Backs a picker page that lists caller-supplied objects, filters them as the user types, and can
 * offer the typed text itself as an extra choice. The constructor wraps each object in a
 * ListOption using the caller's display, sub-display and image callbacks, then shows the full
 * list. Setting SearchText or running SearchCommand rebuilds CurrentCollection from PickerItems.
 * Setting SelectedItem or running ResetCommand calls StartCommitAndCloseAsync, and CommitAsync
 * passes the selected Value, or null, to the selection callback on a background task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data.Images;
using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Core.XF.Application.ViewModels
{

    public class SelectObjectWithFreeTextViewModel : ViewModel
    {
        /// <summary>
        /// One row of the list. IsFreeText marks the row built from the search text, whose Value
        /// comes from the free-text factory.
        /// </summary>
        public class ListOption
        {
            public bool IsFreeText { get; set; }

            public string DisplayValue { get; set; }

            public object Value { get; set; }

            public string SubDisplayValue { get; set; } = string.Empty;

            public IImageObjectModelField HiXImageField { get; set; }

            /// <summary>
            /// Set by the constructor to the same width for every row, so rows with and without
            /// images line up.
            /// </summary>
            public int IconWidth { get; set; }
        }

        public string PageTitle { get; set; }
        public List<ListOption> CurrentCollection
        {
            get => _currentCollection;
            set
            {
                _currentCollection = value;
                RaisePropertyChanged(nameof(CurrentCollection));
            }
        }

        private readonly bool _freeValueAllowed;
        private readonly bool _resetable;
        private List<ListOption> _currentCollection;
        private string _searchText;
        private List<ListOption> _pickerItems;
        private readonly Func<string, object> _createObjectFromFreeText;
        private readonly Action<object> _itemSelectedCallback;
        private readonly Func<string, object, bool> _doesSearchStringApply;
        private ListOption _selectedItem;

        public SelectObjectWithFreeTextViewModel(
            IEnumerable<object> pickerItems, 
            string title,
            string placeholderText,
            Func<object, string> getDisplayValue,
            Func<string, object> createObjectFromFreeText, 
            Func<string, object, bool> doesSearchStringApply, 
            Action<object> itemSelectedCallback, 
            bool freeValueAllowed = true,
            Func<object, string> getSubDisplayValue = null,
            bool resetable = true,
            Func<object, IImageObjectModelField> getHiXImageField = null)
        {
            _freeValueAllowed = freeValueAllowed;
            _resetable = resetable;
            PageTitle = title;
            SearchBarPlaceHolder = placeholderText;
            // A missing sub-display callback becomes one returning an empty string, so the ?.
            // below always invokes a callback.
            if (getSubDisplayValue == null) getSubDisplayValue = item => string.Empty;
            foreach (var pickerItem in pickerItems)
            { 
                PickerItems.Add(new ListOption
                {
                    IsFreeText = false,
                    DisplayValue = getDisplayValue.Invoke(pickerItem),
                    Value = pickerItem,
                    SubDisplayValue = getSubDisplayValue?.Invoke(pickerItem),
                    HiXImageField = getHiXImageField?.Invoke(pickerItem)
                });
            }
          
            // If even one item has an image field, every row gets width 22. For example, one image
            // among three items gives all three rows 22, and no images gives all three rows 0.
            var maxWith = PickerItems.Any(pi => pi.HiXImageField != null) ? 22 : 0;
            foreach (var pickerItem in PickerItems) pickerItem.IconWidth = maxWith; 
            _createObjectFromFreeText = createObjectFromFreeText;
            _itemSelectedCallback = itemSelectedCallback;
            _doesSearchStringApply = doesSearchStringApply;
            // Shows the same list instance as PickerItems, not a copy.
            CurrentCollection = PickerItems;

            SearchCommand = new Command(SearchItem);
            // ResetCommand is enabled only when the constructor's resetable flag was true.
            ResetCommand = new Command(Reset, CanReset);
        }

        private void Reset(object obj)
        {
            // Leaves SelectedItem as it is, so the commit reports the current selection, or null
            // if nothing was chosen.
            StartCommitAndCloseAsync();
        }

        private bool CanReset(object obj)
        {
            return _resetable;
        }

        public string SearchText
        {
            get => _searchText;
            set
            {
                _searchText = value;
                // Each assignment filters at once. No change notification is raised for SearchText
                // itself.
                SearchItem(_searchText);
            }
        }

        /// <summary>
        /// Takes object because commands pass object. A non-string argument becomes null and
        /// reaches both the match callback and the free-text factory as null.
        /// </summary>
        private void SearchItem(object text)
        {
            var searchString = text as string;
            var filteredList = PickerItems.Where(option => _doesSearchStringApply(searchString, option.Value)).ToList();
            if (_freeValueAllowed)
            {
                // The free-text row goes first and is added even when the search text is null or
                // empty. The factory runs on every search.
                filteredList.Insert(0, new ListOption {
                    DisplayValue = searchString,
                    IsFreeText = true,
                    Value = _createObjectFromFreeText(searchString)
                });   
            }
            // The filtered list is new, so PickerItems keeps every original option.
            CurrentCollection = filteredList;
        }

        public List<ListOption> PickerItems => _pickerItems ?? (_pickerItems = new List<ListOption>());

        public ListOption SelectedItem
        {
            get => _selectedItem;
            set
            {
                // ListOption does not override Equals, so this compares references. Picking the
                // same row again does not commit twice.
                if (Equals(_selectedItem, value))
                {
                    return;
                }

                _selectedItem = value;
                RaisePropertyChanged(nameof(SelectedItem));
                // Not awaited, so the setter returns before the commit finishes.
                StartCommitAndCloseAsync();
            }
        }

        /// <summary>
        /// Discard reports false and commit reports true, which tells the caller whether a choice
        /// was made.
        /// </summary>
        protected override object DetermineDiscardResult()
        {
            return false;
        }

        protected override object DetermineCommitResult()
        {
            return true;
        }

        protected override Task CommitAsync(CommitViewModelEventArgs e)
        {
            // The value is read before Task.Run, so a later change to SelectedItem does not change
            // what the callback receives.
            object selectedObject = null;

            if (SelectedItem != null)
            {
                selectedObject = SelectedItem.Value;
            }

            return Task.Run(() =>
            {
                // Runs on a thread-pool thread, not the thread that set SelectedItem.
                _itemSelectedCallback(selectedObject);
            });
        }

        public string SearchBarPlaceHolder { get; }
        public ICommand SearchCommand { get; set; }
        public ICommand ResetCommand { get; set; }
    }
}
