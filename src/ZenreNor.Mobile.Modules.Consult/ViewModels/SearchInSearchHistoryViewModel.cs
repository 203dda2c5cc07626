using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Consult.Models;
using ZenreNor.Mobile.Modules.Consult.Publics.Models;
using ZenreNor.Mobile.Modules.Consult.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.Consult.ViewModels
{
    /// <summary>
    /// The search in search history view model.
    /// </summary>
    /// <seealso cref="ZenreNor.Mobile.Core.Mvvm.CollectionViewModel{ZenreNor.Mobile.Modules.Consult.Publics.Models.ISearchHistoryItem}" />
    /// <seealso cref="ZenreNor.Mobile.Core.Data.ISupportsDataProvider" />
    public class SearchInSearchHistoryViewModel : CollectionViewModel<ISearchHistoryItem>, ISupportsDataProvider
    {
        private ISearchHistoryItem _selectedHistoryItem;
        private IServiceCaller<IEnumerable<ISearchHistoryItem>> _searchHistoryServiceCaller;
        private string _searchText;

        /// <summary>
        /// Gets or sets the search result.
        /// </summary>
        /// <value>
        /// The search result.
        /// </value>
        public string SearchResult { get; set; }

        /// <summary>
        /// Gets or sets the selected history item.
        /// </summary>
        /// <value>
        /// The selected history item.
        /// </value>
        public ISearchHistoryItem SelectedHistoryItem
        {
            get => _selectedHistoryItem;
            set
            {
                // The null check lets a repeated null assignment still refresh SearchResult, and
                // the change event is raised even when the item is unchanged.
                if (_selectedHistoryItem != value ||
                    _selectedHistoryItem == null)
                {
                    _selectedHistoryItem = value;
                    // Clearing the selection also clears SearchResult.
                    SearchResult = _selectedHistoryItem?.SuggestionSearchTerm;
                }

                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the search history service caller.
        /// </summary>
        /// <value>
        /// The search history service caller.
        /// </value>
        public IServiceCaller<IEnumerable<ISearchHistoryItem>> SearchHistoryServiceCaller
        {
            get => _searchHistoryServiceCaller;
            set
            {
                _searchHistoryServiceCaller = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the search text.
        /// </summary>
        /// <value>
        /// The search text.
        /// </value>
        public string SearchText
        {
            get => _searchText;
            set
            {
                _searchText = value;
                RaisePropertyChanged();
                // IsSuggestionVisible depends on SearchText, so its change is announced together
                // with it.
                RaisePropertyChanged(nameof(IsSuggestionVisible));
            }
        }

        /// <summary>
        /// Gets whether suggestion is visible.
        /// </summary>
        /// <value>
        /// True when the suggestions are visible.
        /// </value>
        public bool IsSuggestionVisible => SearchText.Length > 0;

        /// <summary>
        /// Gets or sets the on search command.
        /// </summary>
        /// <value>
        /// The on search command.
        /// </value>
        public ICommand OnSearchCommand { get; set; }

        /// <summary>
        /// Gets or sets the refresh data command.
        /// </summary>
        /// <value>
        /// The refresh data command.
        /// </value>
        public ICommand RefreshHistoryCommand { get; set; }

        /// <summary>
        /// Gets all the search history.
        /// </summary>
        /// <value>
        /// All the histories.
        /// </value>
        public List<ISearchHistoryItem> AllSearchHistory { get; private set; } = new List<ISearchHistoryItem>();

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchInSearchHistoryViewModel"/> class.
        /// </summary>
        /// <param name="currentSearchText">The current search term the user is using in the report search.</param>
        public SearchInSearchHistoryViewModel(string currentSearchText)
        {
            // A null start value becomes an empty string so that IsSuggestionVisible can read
            // Length.
            SearchText = currentSearchText ?? string.Empty;
            SearchHistoryServiceCaller = RepositoryService.GetRepository<IConsultReportRepository>().GetConsultReportSearchHistoryServiceCaller();
            // A selection without a history item falls back to a new item built from the current
            // search text, so SelectHistoryItemAsync never receives null.
            SelectionCommand = new AsyncCommand(async (obj) => await SelectHistoryItemAsync(obj as ISearchHistoryItem ?? new SearchHistoryItem(SearchText)));
            OnSearchCommand = new AsyncCommand(async (_) => await PerformSearchAsync(SearchText));
            RefreshHistoryCommand = new Command((_) => RefreshSearchHistory());
        }

        /// <summary>
        /// Refreshes the search history.
        /// </summary>
        private void RefreshSearchHistory()
        {
            // Before initialization there is no history to refresh, so the request is ignored.
            if (!IsInitialized)
            {
                return;
            }

            // Faults are logged and then thrown again on the UI thread, so they are not lost in
            // the background task.
            RetrieveDataAsync().WithActivityIndicatorAsync(this).ContinueWith(tsk =>
            {
                ServiceLocator.Default.GetOptionalService<ILogService>()?.LogException(tsk.Exception);
                ServiceLocator.Default.GetService<IUIThreadService>().RunOnUIThread(() => { throw tsk.Exception; });
            }, System.Threading.Tasks.TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Performs the search.
        /// </summary>
        /// <param name="result">The search result.</param>
        private async Task PerformSearchAsync(string result)
        {
            SearchResult = result;
            await CommitAndCloseAsync();
        }

        /// <summary>
        /// Selects the history item.
        /// </summary>
        /// <param name="selectedHistoryItem">The selected history item.</param>
        private async Task SelectHistoryItemAsync(ISearchHistoryItem selectedHistoryItem)
        {
            SelectedHistoryItem = selectedHistoryItem;
            // SearchResult is set again after the setter, because the setter leaves it untouched
            // when the same item is selected a second time.
            SearchResult = selectedHistoryItem.SuggestionSearchTerm;

            await CommitAndCloseAsync();
        }

        /// <inheritdoc />
        protected override Task InitializeDataAsync()
        {
            return GetSearchHistoryAsync();
        }

        /// <inheritdoc />
        protected override void OnInitialized()
        {
            base.OnInitialized();
            RaisePropertyChanged(nameof(AllSearchHistory));
        }

        /// <inheritdoc />
        protected override object DetermineCommitResult()
        {
            // The committed result is the chosen search term, or null when nothing was picked.
            return SearchResult;
        }

        private async Task GetSearchHistoryAsync()
        {
            var result = await SearchHistoryServiceCaller.ExecuteAsync();

            // A null result keeps the previous history list instead of replacing it.
            if (result.Result != null)
            {
                AllSearchHistory = result.Result.ToList();
            }
        }

        /// <summary>
        /// Gets the filtered search history based on a search term.
        /// </summary>
        /// <param name="searchTerm">The term to search with.</param>
        /// <returns>A (filtered) list of search histories.</returns>
        public List<ISearchHistoryItem> GetFilteredSearchHistory(string searchTerm)
        {
            var searchHistories = new List<ISearchHistoryItem>();

            // A blank or whitespace-only term returns the full list itself, not a copy.
            if (searchTerm == null || searchTerm.Trim() == string.Empty)
            {
                return AllSearchHistory;
            }

            var trimmedSearchTerm = searchTerm.Trim();

            // The match ignores case and leaves out entries equal to the term. For example, "ab"
            // matches "Abc" but not "AB".
            searchHistories.AddRange(AllSearchHistory.Where(name => name.SuggestionSearchTerm.ToLower().Contains(trimmedSearchTerm.ToLower())
            && !name.SuggestionSearchTerm.ToLower().Equals(trimmedSearchTerm.ToLower())));

            return searchHistories;
        }

        /// <inheritdoc />
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        /// <inheritdoc />
        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            // Suggestions are filtered by the current SearchText each time data is retrieved.
            return Task.FromResult(DataProvider.CreateWithRetrievedStatus(GetFilteredSearchHistory(SearchText)));
        }
    }
}
