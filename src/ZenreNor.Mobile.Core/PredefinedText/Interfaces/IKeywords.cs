using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.PredefinedText.Interfaces
{
    /// <summary>
    /// Interface for the retrieval of a list of keywords
    /// </summary>
    public interface IKeywords
    {
        /// <summary>
        /// Gets all keywords.
        /// </summary>
        List<IKeyword> AllKeywords { get; }

        /// <summary>
        /// Gets the filtered keywords.
        /// </summary>
        List<IKeyword> FilteredKeywords { get; set; }

        /// <summary>
        /// Gets the filtered keywords to select.
        /// </summary>
        List<IKeyword> FilteredKeywordsToSelect { get; }

        /// <summary>
        /// Gets last typed word;
        /// </summary>
        string LastTypedWord { get; set; }

        /// <summary>
        /// Reload of all keywords.
        /// </summary>
        Task ReloadAsync();

        /// <summary>
        /// This method will get called when a keyword is selected and a callback is needed what happend with the selected keyword.
        /// </summary>
        /// <param name="keyword">Selected IKeyword by the user.</param>
        /// <param name="keywordExecutionInfo">
        /// A KeywordExecuteInfo object that contains additional information about the selected keyword.
        /// </param>
        void SelectedKeywordCallback(IKeyword keyword, KeywordExecutionInfo keywordExecutionInfo);
    }
}
