/*
 * Lets the user edit a picker control's selection in a separate view and write the result back to
 * the picker. The constructor copies the picker's mode, single item and multi-item list into
 * CurrentObject and SelectedCollection, and forwards the picker's PropertyChanged events; Dispose
 * removes that handler. Data comes from the lookup provider's service caller, else the picker's
 * service caller, with results passed through ItemsSourceConverter. With neither caller, the
 * picker's ItemsSource is used as is. Commit writes the selection to the picker and then runs the
 * apply action, while discard only runs the apply action. After an active search, both first
 * reload unfiltered data on the main thread.
 */
#pragma warning disable RCS1102 // Make class static.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;

using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Application.Components;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

using Xamarin.Forms;
using Xamarin.Forms.Internals;

using INotifyCollectionChanged = System.Collections.Specialized.INotifyCollectionChanged;

namespace ZenreNor.Mobile.Core.XF.Application.ViewModels
{
    [Obsolete("PickerViewDeprecated is deprecated. Use new PickerView instead.")]
    internal class PickerViewSelectionViewViewModel : CollectionViewModel<object>, ISupportsDataProvider
    {
        /// <summary>
        /// True while ResetCommand runs, which makes SelectionCommand unable to execute, so a tap
        /// during reset cannot start a second commit.
        /// </summary>
        private bool _isResetting;
        private readonly PickerViewDeprecated _pickerView;
        /// <summary>
        /// Runs after every commit or discard and may be null.
        /// </summary>
        private readonly Action _applyAction;
        /// <summary>
        /// Set after each search-bar filter change, true only for non-whitespace text; tells commit
        /// and discard to reload unfiltered data first.
        /// </summary>
        private bool _isSearchTextActive;

        public PickerViewSelectionViewViewModel(object pickerView, Action applyAction)
        {
            // Authentication is required only if the user is already authenticated when the view
            // model is built.
            IsUserAuthenticationRequired = ServiceLocator.Default.GetService<IAuthenticationService>().IsAuthenticated;

            // A pickerView of another type throws InvalidCastException here.
            _pickerView = (PickerViewDeprecated) pickerView;
            _applyAction = applyAction;

            // Any mode other than SingleSelection maps to MultipleSelection.
            Mode = _pickerView.SelectionMode == PickerViewDeprecated.PickerSelectionMode.SingleSelection ? ViewModelMode.SingleSelection : ViewModelMode.MultipleSelection;
            CurrentObject = _pickerView.SelectedItem;
            // A separate list, so edits stay off the picker until commit; a null SelectedItems
            // leaves it empty.
            SelectedCollection = new List<object>();

            _pickerView.SelectedItems?
            .Cast<object>()
            .ForEach(SelectedCollection.Add);

            SelectionCommand = new AsyncCommand(async obj =>
            {
                // Waits 10 ms before committing and closing.
                await Task.Delay(10);
                await CommitAndCloseAsync();
            }, obj => !_isResetting);

            ResetCommand = new AsyncCommand(async obj =>
            {
                // Set before the reset work and cleared in finally, so SelectionCommand is
                // re-enabled even if the commit throws.
                _isResetting = true;
                _pickerView.RemoveStoredValues();
                try
                {
                    // First custom view with search bar sets selecteditem to callerview => should be reset
                    CurrentObject = _pickerView.DefaultSelectedItem != null ? _pickerView.DefaultSelectedItem : null;
                    SelectedCollection.Clear();

                    // Commits the cleared state, so the picker receives the default item or an
                    // empty list.
                    await CommitAndCloseAsync();
                }
                finally
                {
                    _isResetting = false;
                }
            });

            _pickerView.PropertyChanged += OnPickerViewPropertyChanged;
        }

        protected override async Task InitializeDataAsync()
        {
            await base.InitializeDataAsync();

            // The search bar appears only when the data provider reports the chosen service caller
            // as searchable.
            if (await DataProvider.IsSearchableAsync(_pickerView.LookupProvider?.ServiceCaller ?? _pickerView.ServiceCaller))
            {
                // One exclusive group with a single search option; its id must match the string
                // checked in OnFilterChangedAsync.
                FilterRootSource = new List<FilterGroup>
                {
                    new FilterGroup(string.Empty, FilterType.Exclusive)
                    {
                        new SearchBarFilterOption("SearchBarFilterOption", ResourceService.GetResource("CoreApplication", "Search"), null)
                    }
                };
                // The setter raises no notification, so the view is told explicitly.
                RaisePropertyChanged(nameof(FilterRootSource));
            }
        }

        private void OnPickerViewPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property names pass through unchanged, so bindings to Title, HeaderText, FooterText,
            // ItemTemplate and IsEnabled refresh when the picker changes them.
            RaisePropertyChanged(e.PropertyName);
        }

        public ICommand ResetCommand { get; }
        /// <summary>
        /// A Label title yields its formatted text as a string, else its Text. A string title is
        /// used directly, and any other type gives an empty string.
        /// </summary>
        public string Title => _pickerView.Title is Xamarin.Forms.Label label ? label.FormattedText?.ToString() ?? label.Text : _pickerView.Title as string ?? string.Empty;

        public string HeaderText => _pickerView.HeaderText;
        public string FooterText => _pickerView.FooterText;
        public DataTemplate ItemTemplate => _pickerView.ItemTemplate;
        public bool IsEnabled => _pickerView.IsEnabled;

        /// <summary>
        /// Stays empty unless the data source is searchable.
        /// </summary>
        public IList<FilterGroup> FilterRootSource { get; private set; } = new List<FilterGroup>();

        protected override Task CommitAsync(CommitViewModelEventArgs e)
        {
            if (Mode == ViewModelMode.SingleSelection)
            {
                // Single selection writes only CurrentObject; SelectedItems is left as it was.
                _pickerView.SelectedItem = CurrentObject;
            }
            else
            {
                // Copy items, since selecteditems on picker doesn't accept WhereSelectListIterator
                if (_pickerView.SelectedItems is INotifyCollectionChanged)
                {
                    // An observable list is refilled in place so its listeners see the change;
                    // otherwise the property gets a fresh copy.
                    _pickerView.SelectedItems.Clear();
                    SelectedCollection.ForEach(item => _pickerView.SelectedItems.Add(item));
                }
                else
                {
                    _pickerView.SelectedItems = SelectedCollection.ToList();
                }
            }

            if (_isSearchTextActive)
            {
                // Must retrieve default data again when user wants to commit after searching
                Device.InvokeOnMainThreadAsync(async () =>
                {
                    // The outer task is not awaited, so base.CommitAsync runs before this reload
                    // finishes, and the apply action fires only after it.
                    await RetrieveDataAsync();
                    _applyAction?.Invoke();
                }).ThrowExceptionOnMainThread();
            }
            else
            {
                _applyAction?.Invoke();
            }

            return base.CommitAsync(e);
        }

        protected override Task DiscardAsync(DiscardViewModelEventArgs e)
        {
            // Discarding leaves the picker's selection untouched and only restores unfiltered data
            // when needed.
            if (_isSearchTextActive)
            {
                // Must retrieve default data again when user wants to discard after searching
                Device.InvokeOnMainThreadAsync(async () =>
                {
                    await RetrieveDataAsync();
                    _applyAction?.Invoke();
                }).ThrowExceptionOnMainThread();
            }
            else
            {
                _applyAction?.Invoke();
            }

            return base.DiscardAsync(e);
        }

        protected override void Dispose()
        {
            // Removes the handler added in the constructor, so the picker no longer holds a
            // reference to this view model through it.
            _pickerView.PropertyChanged -= OnPickerViewPropertyChanged;
            base.Dispose();
        }

        public override async Task OnFilterChangedAsync(IFilter filter, List<PlatformServices.Shared.Protocol.Filters.FilterExpression> filterExpressions)
        {
            await base.OnFilterChangedAsync(filter, filterExpressions);

            // Only the search bar option is handled here; other filters rely on the base behavior.
            if (filter.Id == "SearchBarFilterOption")
            {
                // A null or non-string selection becomes an empty search.
                var searchText = filter.SelectedObject as string ?? string.Empty;

                await RetrieveDataAsync(searchText).WithActivityIndicatorAsync(this);
                // Set only after retrieval completes: "abc" gives true, while "  " gives false.
                _isSearchTextActive = !string.IsNullOrWhiteSpace(searchText);
            }
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            // The view model is its own and only data provider.
            yield return this;
        }

        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            // Service-caller data goes through CreateDataSource; a static ItemsSource is handed
            // over as already retrieved.
            if (_pickerView.LookupProvider != null || _pickerView.ServiceCaller != null)
            {
                IServiceCaller serviceCaller = _pickerView.LookupProvider?.ServiceCaller ?? _pickerView.ServiceCaller;
                return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(serviceCaller, CreateDataSource));
            }

            return Task.FromResult(DataProvider.CreateWithRetrievedStatus(_pickerView.ItemsSource));
        }

        /// <summary>
        /// The converter gets IEnumerable as target type, a null parameter and the current culture.
        /// If it is absent or returns null, the raw data is used.
        /// </summary>
        private object CreateDataSource(object dataSource) => (_pickerView.ItemsSourceConverter?.Convert(dataSource, typeof(IEnumerable), null, CultureInfo.CurrentCulture)
                                                                ?? dataSource);
    }
}
#pragma warning restore RCS1102 // Make class static.
