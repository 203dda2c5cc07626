/*
 * Offers a searchable list of free-input picker models and returns the description of the one
 * picked. The constructor casts the given objects to the picker interface and shows them all.
 * SearchCommand narrows that list by search code or description and falls back to a single entry
 * built from the typed text. Setting CurrentObject starts commit and close at once, so a pick ends
 * the dialog, and CanCommit requires a selected object.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.Medication.Models;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;
using System.Windows.Input;

namespace ZenreNor.Mobile.Modules.Medication.ViewModels
{
    internal class FreeInputPickerViewModel : ViewModel
    {
        private IEnumerable<IFreeInputPickerModel> _initialCollection;

        private IFreeInputPickerModel _currentObject;
        private IEnumerable<IFreeInputPickerModel> _currentCollection;

        public ICommand SearchCommand { get; set; }

        /// <summary>
        /// Selected item.
        /// </summary>
        public IFreeInputPickerModel CurrentObject
        {
            get => _currentObject;
            set
            {
                _currentObject = value;
                StartCommitAndCloseAsync();
            }
        }

        /// <summary>
        /// Stores the current available objects.
        /// </summary>
        public IEnumerable<IFreeInputPickerModel> CurrentCollection
        {
            get => _currentCollection;
            set
            {
                _currentCollection = value;
                RaisePropertyChanged(nameof(CurrentCollection));
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="inititialCollection">Objects to select from.</param>
        public FreeInputPickerViewModel(IEnumerable<ObjectModel> inititialCollection)
        {
            // Cast is lazy, so an object that does not implement the interface fails only when the
            // list is first enumerated, which the ToList below does at once.
            _initialCollection = inititialCollection.Cast<IFreeInputPickerModel>();

            CurrentCollection = _initialCollection.ToList();

            SearchCommand = new Command(SearchNote);
        }

        private void SearchNote(object text)
        {
            // A null search becomes empty, and an empty string matches every item with a search
            // code or description, since StartsWith and IndexOf accept it at position zero.
            var searchString = (string)text ?? string.Empty;

            if (_initialCollection?.Any() != true)
            {
                CurrentCollection = new List<IFreeInputPickerModel>
                {
                    new FreeInputPickerModel(searchString)
                };
                return;
            }

            // Example: typing par keeps an item whose search code starts with PAR or whose
            // description contains par anywhere, ignoring case under the current culture.
            CurrentCollection = _initialCollection.Where(obj =>
                (obj.SearchCode != null && obj.SearchCode.StartsWith(searchString, StringComparison.CurrentCultureIgnoreCase)) ||
                (obj.Description != null && obj.Description.IndexOf(searchString, StringComparison.CurrentCultureIgnoreCase) >= 0))
                .ToList();

            if (CurrentCollection.Any())
            {
                return;
            }

            // When nothing matches, the typed text itself is offered as the only choice.
            CurrentCollection = new List<IFreeInputPickerModel>
            {
                new FreeInputPickerModel(searchString)
            };
        }

        public override bool CanCommit()
        {
            return base.CanCommit() && CurrentObject != null;
        }

        protected override async Task CommitAsync(CommitViewModelEventArgs e)
        {
            await Task.Delay(10);
        }

        protected override object DetermineCommitResult()
        {
            return _currentObject?.Description;
        }

        protected override object DetermineDiscardResult()
        {
            return null;
        }
    }
}
