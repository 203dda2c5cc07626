/*
 * Drives a search-and-pick list over keywords supplied through KeywordOverviewInfo. The search
 * text starts as the last typed word, and the search command triggers a new data retrieval. The
 * view model is its own single data provider and filters the full keyword list by the current
 * text. Picking an item stores it and commits, and the committed result is that keyword.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm.Interfaces;
using ZenreNor.Mobile.Core.PredefinedText;
using ZenreNor.Mobile.Core.PredefinedText.Interfaces;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Modules.PredefinedText.ViewModels
{
    public class PredefinedTextOverviewViewModel : Core.Mvvm.CollectionViewModel<IKeyword>, ISupportsDataProvider
    {
        /// <summary>
        /// Holds the full, unfiltered set; filtering builds new lists and never changes this one.
        /// </summary>
        private List<IKeyword> AllKeywords { get; set; } = new List<IKeyword>();
        private string _searchText;

        public PredefinedTextOverviewViewModel(KeywordOverviewInfo overviewInfo)
        {
            // The keyword is stored before committing so that DetermineCommitResult returns the
            // one just picked.
            SelectionCommand = new AsyncCommand(async obj => await SetSelectedKeywordAndCloseAsync((IKeyword) obj));
            SearchText = overviewInfo.LastTypedWord;
            OnSearchCommand = new Command(obj => RetrieveDataAsync());
            AllKeywords = overviewInfo.AllKeywords;
        }

        public IKeyword SelectedKeyword { get; set; }

        private async Task SetSelectedKeywordAndCloseAsync(IKeyword keyword)
        {
            SelectedKeyword = keyword;
            await CommitAndCloseAsync();
        }

        protected override object DetermineCommitResult()
        {
            return SelectedKeyword;
        }

        public ICommand OnSearchCommand { get; set; }
        public string SearchText
        {
            get => _searchText;
            set
            {
                _searchText = value;
                RaisePropertyChanged(nameof(SearchText));
            }
        }

        /// <summary>
        /// Matches case-insensitively on substrings of Sentence or ShortCode and keeps the original
        /// order. For example, the term "ab" keeps a keyword with ShortCode "XAB" because "xab"
        /// contains "ab". An empty term keeps every keyword. The term and both properties must be
        /// non-null, since ToLower is called on each of them.
        /// </summary>
        public List<IKeyword> GetFilteredKeywords(string searchTerm)
        {
            var filteredKeywords = new List<IKeyword>();
            foreach (var keyword in AllKeywords)
            {
                if (keyword.Sentence.ToLower().Contains(searchTerm.ToLower()) ||
                    keyword.ShortCode.ToLower().Contains(searchTerm.ToLower()))
                {
                    filteredKeywords.Add(keyword);
                }
            }
            return filteredKeywords;
        }

        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            // Returns an already completed task, because filtering runs synchronously in memory
            // using the current SearchText.
            return Task.FromResult(DataProvider.CreateWithRetrievedStatus(GetFilteredKeywords(SearchText)));
        }
        /// <summary>
        /// Yields only this instance, so the filtered keyword list is the sole data source.
        /// </summary>
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }
    }
}
