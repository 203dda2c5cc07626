/*
 * Holds a search term that comes either from the SearchTerm field of an exchange object or
 * directly from a string, in which case there is no backing exchange object.
 */
namespace ZenreNor.Mobile.Modules.Nursing.Models
{
    using Core.Data;
    using PlatformServices.Shared.Protocol;
    using Publics.Models;

    public class SearchHistoryItem : ObjectModel, ISearchHistoryItem
    {
        private const string _searchTermFieldName = "SearchTerm";

        private string _suggestionSearchTerm;
        /// <summary>
        /// A set value takes precedence. While the cached value is null, the getter falls back to
        /// the field, so setting null makes the next read consult the field again.
        /// </summary>
        public string SuggestionSearchTerm
        {
            get
            {
                if (_suggestionSearchTerm == null)
                {
                    _suggestionSearchTerm = this[_searchTermFieldName].Value as string;
                }
                return _suggestionSearchTerm;
            }
            set
            {
                _suggestionSearchTerm = value;
            }
        }

        public SearchHistoryItem(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// The base receives a null exchange object. Because the term is set right away, the getter
        /// reaches the field only if the given term is null.
        /// </summary>
        public SearchHistoryItem(string searchTerm) : base((ExchangeObject)null)
        {
            SuggestionSearchTerm = searchTerm;
        }
    }
}
