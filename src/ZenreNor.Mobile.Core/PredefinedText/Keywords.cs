/*
 * Keeps the keyword suggestions for predefined text and hands a chosen keyword to a callback typed
 * on T. Derived classes fill it through AddKeyword. AddKeyword indexes each keyword by its
 * lowercased short code and sentence, and adds it to AllKeywords. Whoever assigns FilteredKeywords
 * drives the five suggestion slots and the "more" button, which are all computed from that list.
 * SelectedKeywordCallback passes a keyword on to KeywordExecute only when the keyword's
 * CurrentObject is a T.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.PredefinedText.Interfaces;

namespace ZenreNor.Mobile.Core.PredefinedText
{
    /// <summary>
    /// Class Keywords.
    /// </summary>
    public abstract class Keywords<T> : Notifier, IKeywords 
    {
        /// <summary>
        /// Keyed by the short code lowercased with the current culture, so "AB" and "ab" count as
        /// the same code and the second one is rejected.
        /// </summary>
        private Dictionary<string, IKeyword> _shortCodes;
        private List<IKeyword> _filteredKeywords = new List<IKeyword>();
        /// <summary>
        /// A list of pairs rather than a dictionary, so different keywords may share the same
        /// sentence text.
        /// </summary>
        private List<KeyValuePair<string, IKeyword>> _sentences;

        /// <inheritdoc />
        public List<IKeyword> AllKeywords { get; set; }

        /// <inheritdoc />
        public List<IKeyword> FilteredKeywords
        {
            get => _filteredKeywords;
            set
            {
                _filteredKeywords = value;

                // The suggestion slots, FilteredKeywordsToSelect and ShowMoreOptionButton have no
                // backing fields and are computed from this list, so each of them has to be
                // notified here or bound views keep stale values.
                RaisePropertyChanged(nameof(FilteredKeywords));
                RaisePropertyChanged(nameof(FilteredKeywordsToSelect));
                RaisePropertyChanged(nameof(KeywordSuggestionOne));
                RaisePropertyChanged(nameof(KeywordSuggestionTwo));
                RaisePropertyChanged(nameof(KeywordSuggestionThree));
                RaisePropertyChanged(nameof(KeywordSuggestionFour));
                RaisePropertyChanged(nameof(KeywordSuggestionFive));
                // With 7 filtered keywords, slots One to Five hold items 0 to 4 and the button
                // shows (7 > 5). With 3, slots Four and Five are null and the button is hidden.
                RaisePropertyChanged(nameof(ShowMoreOptionButton));
            }
        }

        /// <inheritdoc />
        public IKeyword KeywordSuggestionOne => FilteredKeywordsToSelect.ElementAtOrDefault(0);

        /// <inheritdoc />
        public IKeyword KeywordSuggestionTwo => FilteredKeywordsToSelect.ElementAtOrDefault(1);

        /// <inheritdoc />
        public IKeyword KeywordSuggestionThree => FilteredKeywordsToSelect.ElementAtOrDefault(2);

        /// <inheritdoc />
        public IKeyword KeywordSuggestionFour => FilteredKeywordsToSelect.ElementAtOrDefault(3);

        /// <inheritdoc />
        public IKeyword KeywordSuggestionFive => FilteredKeywordsToSelect.ElementAtOrDefault(4);

        /// <inheritdoc />
        public bool ShowMoreOptionButton => FilteredKeywords.Count > 5;

        /// <inheritdoc />
        public List<IKeyword> FilteredKeywordsToSelect =>
            FilteredKeywords.Take(5)
                .ToList();

        /// <summary>
        /// Gets or sets the keywords execute.
        /// </summary>
        /// <value>The keywords execute.</value>

        public Action<T, KeywordExecutionInfo> KeywordExecute { get; set; }

        /// <inheritdoc />
        public string LastTypedWord
        {
            get => _lastTypedWord;
            set
            {
                _lastTypedWord = value;
                // OverviewInfo is rebuilt on every get and shares the AllKeywords list itself
                // rather than a copy, so notifying it lets listeners read the new word.
                RaisePropertyChanged(nameof(OverviewInfo));
            }
        }
        
        /// <inheritdoc />
        public KeywordOverviewInfo OverviewInfo => new KeywordOverviewInfo(AllKeywords, LastTypedWord);

        /// <summary>
        /// The store last typed word used for the overview
        /// </summary>
        private string _lastTypedWord = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="Keywords{T}"/> class.
        /// </summary>
        /// <param name="keywordsExecute">The keywords execute.</param>
        public Keywords(Action<T, KeywordExecutionInfo> keywordsExecute)
        {
            // KeywordExecute is stored without a null check; it is only invoked from
            // ExecuteCallback.
            _shortCodes = new Dictionary<string, IKeyword>();
            _sentences = new List<KeyValuePair<string, IKeyword>>();
            AllKeywords = new List<IKeyword>();
            KeywordExecute = keywordsExecute;
        }      

        /// <inheritdoc />
        public void SelectedKeywordCallback(IKeyword keyword, KeywordExecutionInfo keywordExecutionInfo)
        {
            // A null selection is ignored, and no callback runs.
            if (keyword == null) return;
            
            // The keyword must be a concrete Keyword, because any other IKeyword implementation
            // makes this cast throw.
            ExecuteCallback((Keyword)keyword, keywordExecutionInfo);
        }

        private void ExecuteCallback(Keyword keyword, KeywordExecutionInfo keywordExecutionInfo)
        {
            // If CurrentObject is null or not a T, the selection is dropped silently.
            if (keyword.CurrentObject is T typedObject)
            {
                KeywordExecute(typedObject, keywordExecutionInfo);
            }
        }
        
        /// <inheritdoc />
        public virtual Task ReloadAsync()
        {
            // The default does nothing, so derived classes override it to refill the keywords.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Adds the given keyword
        /// </summary>
        /// <param name="keyword">The keyword to add.</param>
        protected bool AddKeyword(IKeyword keyword)
        {
            // A keyword without a short code skips the duplicate check and is always added.
            if (!string.IsNullOrEmpty(keyword.ShortCode))
            {
                string shortCodeKey = keyword.ShortCode.ToLower(CultureInfo.CurrentCulture);
                
                // On a duplicate code the method returns false before touching _sentences or
                // AllKeywords, so the rejected keyword is recorded nowhere.
                if (!_shortCodes.ContainsKey(shortCodeKey))
                    _shortCodes.Add(shortCodeKey, keyword);
                else
                    return false;
            }

            // An empty sentence is simply not indexed, and the keyword still reaches AllKeywords.
            if (!string.IsNullOrEmpty(keyword.Sentence))
                _sentences.Add(new KeyValuePair<string, IKeyword>(keyword.Sentence.ToLower(CultureInfo.CurrentCulture), keyword));
            
            AllKeywords.Add(keyword);

            return true;
        }
    }
}
