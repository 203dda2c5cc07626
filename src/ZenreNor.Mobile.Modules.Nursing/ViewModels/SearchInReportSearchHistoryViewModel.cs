/*
 * Lets the user pick a term from their earlier report searches, or submit the typed text, and
 * returns the chosen term as the commit result. Initialization loads the full history once into
 * AllSearchHistory. The list on screen is a filtered copy that RetrieveDataProviderAsync builds
 * from SearchText without calling the service again, and RefreshHistoryCommand reruns that
 * retrieval. Choosing an item (or the typed text) and the search command both set SearchResult and
 * then commit and close.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using System.Windows.Input;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nursing.Models;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models;
using ZenreNor.Mobile.Modules.Nursing.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ViewModels
{
    /// <summary>
    /// Shows all searches used in report in the current user.
    /// </summary>
    /// <seealso cref="CollectionViewModel{ISearchHistoryItem}" />
    public class SearchInReportSearchHistoryViewModel : CollectionViewModel<ISearchHistoryItem>, ISupportsDataProvider
    {
        #region Fields

        private ISearchHistoryItem _selectedHistoryItem;
        private IServiceCaller<IEnumerable<ISearchHistoryItem>> _searchHistoryServiceCaller;
        private string _searchText;
        #endregion

        #region Properties

        public string SearchResult { get; set; }

        /// <summary>
        /// Starts empty, so filtering before the history has loaded yields an empty list instead of
        /// failing.
        /// </summary>
        public List<ISearchHistoryItem> AllSearchHistory { get; private set; } = new List<ISearchHistoryItem>();

        public ISearchHistoryItem SelectedHistoryItem
        {
            get => _selectedHistoryItem;
            set
            {
                // Assigning null while the field is already null still passes, so SearchResult is
                // cleared again. Assigning the same non-null item skips the update, but the
                // notification is still raised.
                if (_selectedHistoryItem != value || _selectedHistoryItem == null)
                {
                    _selectedHistoryItem = value;
                    SearchResult = _selectedHistoryItem?.SuggestionSearchTerm;
                }

                RaisePropertyChanged(nameof(SelectedHistoryItem));
            }
        }

        public IServiceCaller<IEnumerable<ISearchHistoryItem>> SearchHistoryServiceCaller
        {
            get => _searchHistoryServiceCaller;
            set
            {
                _searchHistoryServiceCaller = value;
                RaisePropertyChanged(nameof(SearchHistoryServiceCaller));
            }
        }

        public string SearchText
        {
            get => _searchText;
            set
            {
                _searchText = value;
                RaisePropertyChanged(nameof(SearchText));
                RaisePropertyChanged(nameof(IsSuggestionVisible));
            }
        }

        /// <summary>
        /// This assumes SearchText is not null; the constructor turns a null argument into an empty
        /// string.
        /// </summary>
        public bool IsSuggestionVisible => SearchText.Length > 0;

        public ICommand OnSearchCommand { get; set; }

        public ICommand RefreshHistoryCommand { get; set; }

        #endregion

        #region Constructors

        public SearchInReportSearchHistoryViewModel(string currentSearchText)
        {
            SearchText = currentSearchText ?? string.Empty;
            SearchHistoryServiceCaller = NursingReportRepository.Instance.GetNursingReportSearchHistoryServiceCaller();

            SelectionCommand = new AsyncCommand(async obj => 
            {
                var selectedItem = obj as ISearchHistoryItem;
                // If the selection carries no history item, the typed text is wrapped in a new
                // SearchHistoryItem, so it commits through the same path as a picked entry.
                await SelectHistoryItemAsync(selectedItem ?? new SearchHistoryItem(SearchText));
            });
            OnSearchCommand = new AsyncCommand(async obj => await PerformSearchAsync(SearchText));

            RefreshHistoryCommand = new Command(obj =>
            {
                RefreshSearchHistory();
            });
        }

        private void RefreshSearchHistory()
        {
            // Before initialization the history is not loaded yet, so a refresh would filter an
            // empty list; it is skipped instead.
            if (!IsInitialized)
            {
                return;
            }

            // Try to retrieve the entire data provider.
            RetrieveDataAsync().WithActivityIndicatorAsync(this).ContinueWith(tsk =>
            {
                // This continuation runs only when retrieval faulted. It logs the exception if a
                // log service is registered, then rethrows it on the UI thread, so the failure is
                // not lost on the background task.
                ServiceLocator.Default.GetOptionalService<Core.Services.Interface.ILogService>()?.LogException(tsk.Exception);

                ServiceLocator.Default.GetService<Core.Services.Interface.IUIThreadService>().RunOnUIThread(() =>
                {
                    throw tsk.Exception;
                });
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Returns a collection of the <c>DataProviderItem</c> instances for this <c>ViewModel</c> instance.
        /// </summary>
        /// <returns>A collection of the <c>DataProviderItem</c> instances.</returns>
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            // Small hack to force the DataProvider to be attributed in the base class.
            yield return this;
        }

        #endregion

        #region Search
        private async Task PerformSearchAsync(string result)
        {
            SearchResult = result;

            // CommitAndCloseAsync hands SearchResult back to the caller through
            // DetermineCommitResult.
            await CommitAndCloseAsync();
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Initializes the data used by the <c>ViewModel</c> instance.
        /// </summary>
        /// <returns>The task representing the async operation.</returns>
        protected override Task InitializeDataAsync()
        {
            return GetSearchHistoryAsync();
        }

        /// <summary>
        /// Invoked after initialization of the <c>ViewModel</c> instance has completed successfully.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            // The AllSearchHistory setter raises no notification, so the loaded list is announced
            // once here.
            RaisePropertyChanged(nameof(AllSearchHistory));
        }

        #endregion

        #region Commit

        /// <summary>
        /// Determines the value of the <c>CommitResult</c> property.
        /// </summary>
        /// <returns>The value of the <c>CommitResult</c> property.</returns>
        protected override object DetermineCommitResult()
        {
            return SearchResult;
        }

        #endregion

        #region Methods

        private async Task SelectHistoryItemAsync(ISearchHistoryItem selectedHistoryItem)
        {
            SelectedHistoryItem = selectedHistoryItem;
            // selectedHistoryItem must not be null here; the SelectionCommand substitutes an item
            // built from the typed text.
            SearchResult = selectedHistoryItem.SuggestionSearchTerm;

            await CommitAndCloseAsync();
        }

        private async Task GetSearchHistoryAsync()
        {
            ServiceCallResult<IEnumerable<ISearchHistoryItem>> searchHistory = await SearchHistoryServiceCaller.ExecuteAsync();
            // A null result leaves AllSearchHistory unchanged, which is the empty list on first
            // load.
            if(searchHistory.Result != null)
            {
                AllSearchHistory = searchHistory.Result.ToList();
            }
        }

        public List<ISearchHistoryItem> GetFilteredSearchHistory(string searchTerm)
        {
            List<ISearchHistoryItem> filteredHistory = new List<ISearchHistoryItem>();
            // A null, empty or whitespace-only term returns the full list instance itself rather
            // than a copy.
            if (searchTerm == null || searchTerm.Trim() == string.Empty)
            {
                return AllSearchHistory;
            }
            string trimmedSearchTerm = searchTerm.Trim();
            // Example: the term " pain " is trimmed to "pain". Entries "Pain score" and "back
            // pain" match without regard to case, while "PAIN" is left out because it equals the
            // term exactly.
            filteredHistory.AddRange(AllSearchHistory.Where(name =>
                name.SuggestionSearchTerm.ToLower().Contains(trimmedSearchTerm.ToLower()) &&
                !name.SuggestionSearchTerm.ToLower().Equals(trimmedSearchTerm.ToLower())));

            return filteredHistory;
        }
        #endregion

        #region ISuppoertsDataProvider members

        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            // The in-memory history is filtered against the current SearchText on every retrieval.
            return Task.FromResult(DataProvider.CreateWithRetrievedStatus(GetFilteredSearchHistory(SearchText)));
        }

        #endregion
    }
}
