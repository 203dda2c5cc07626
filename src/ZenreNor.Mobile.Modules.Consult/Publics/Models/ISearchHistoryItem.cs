using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Consult.Publics.Models
{
    /// <summary>
    /// A search term the user searched the consult report with before.
    /// </summary>
    public interface ISearchHistoryItem : IObjectModel
    {
        /// <summary>
        /// The search term.
        /// </summary>
        string SuggestionSearchTerm { get; }
    }
}
