/*
 * Search history entry whose term comes from a received exchange object's SearchTerm field or from
 * a plain string, and is cached after the first read.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Consult.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.Models
{
    /// <summary>
    ///  Gegevensmodel zoekgeschiedenisitem
    /// </summary>
    public class SearchHistoryItem : ObjectModel, ISearchHistoryItem
    {
        private const string _searchTermFieldName = "SearchTerm";

        private string _suggestionSearchTerm;
        public string SuggestionSearchTerm
        {
            get
            {
                // The field is read only while the cache is null.
                if (_suggestionSearchTerm == null)
                {
                    _suggestionSearchTerm = this[_searchTermFieldName].Value as string;
                }

                return _suggestionSearchTerm;
            }
            set => _suggestionSearchTerm = value;
        }

		public SearchHistoryItem(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Builds an entry with no exchange data, so the term lives only in the cached field.
        /// </summary>
        public SearchHistoryItem(string searchTerm) : base(null)
        {
            SuggestionSearchTerm = searchTerm;
        }
    }
}
