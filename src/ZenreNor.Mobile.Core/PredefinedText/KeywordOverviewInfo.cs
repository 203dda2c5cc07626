using System.Collections.Generic;
using ZenreNor.Mobile.Core.PredefinedText.Interfaces;

namespace ZenreNor.Mobile.Core.PredefinedText
{
    /// <summary>
    /// Information class that stores all the information which is needed to determine which words can be selected
    /// </summary>
    public sealed class KeywordOverviewInfo
    {
        /// <summary>
        /// Gets a list to all keywords
        /// </summary>
        /// <value>List to all keywords</value>
        public List<IKeyword> AllKeywords { get; }

        /// <summary>
        /// Gets or sets the last typed word.
        /// </summary>
        /// <value>The last typed word.</value>
        public string LastTypedWord { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="KeywordOverviewInfo"/> class.
        /// </summary>
        /// <param name="allKeywords">All keywords.</param>
        /// <param name="lastTypedWord">The last typed word.</param>
        public KeywordOverviewInfo(List<IKeyword> allKeywords, string lastTypedWord)
        {
            // The list is kept by reference, so later additions show up in this info.
            AllKeywords = allKeywords;
            LastTypedWord = lastTypedWord;
        }
    }
}
