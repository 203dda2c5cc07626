using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nursing.Publics.Models
{
    /// <summary>
    /// An item to store searchterms in the bridge
    /// Used in the shared code
    /// </summary>
    public interface ISearchHistoryItem : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        /// <summary>
        /// Get the searchterm
        /// </summary>
        string SuggestionSearchTerm { get; }
    }
}
