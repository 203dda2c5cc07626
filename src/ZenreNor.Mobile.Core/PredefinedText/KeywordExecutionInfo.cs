namespace ZenreNor.Mobile.Core.PredefinedText
{
    /// <summary>
    /// Object representing the type of execution for a keyword
    /// </summary>
    public sealed class KeywordExecutionInfo
    {
        /// <summary>
        /// Gets or sets the type of execution of the keyword
        /// </summary>
        /// <value>The type of the execution.</value>
        public KeywordExecutionType ExecutionType { get; set; }
        
        /// <summary>
        /// Gets the execution source.
        /// </summary>
        /// <value>The execution source.</value>
        public KeywordExecutionSource ExecutionSource { get; }

        /// <summary>
        /// Gets the word to replace.
        /// </summary>
        /// <value>Word to replace.</value>
        public string WordToReplace { get; } = string.Empty;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="KeywordExecutionInfo"/> class.
        /// </summary>
        /// <param name="source">The source.</param>
        public KeywordExecutionInfo(KeywordExecutionSource source)
        {
            // With no word to replace, the sentence is always inserted.
            ExecutionType = KeywordExecutionType.Insert;
            ExecutionSource = source;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:ZenreNor.Mobile.Core.PredefinedText.KeywordExecutionInfo"/> class.
        /// </summary>
        /// <param name="wordToReplace">Word to replace.</param>
        /// <param name="source">The source for the executioninfo</param>
        public KeywordExecutionInfo(string wordToReplace, KeywordExecutionSource source)
        {
            // WordToReplace keeps the given value, so a null argument replaces the empty default.
            WordToReplace = wordToReplace;
            // An empty string means insert; any other value, null included, means replace, since
            // the test is against string.Empty only.
            ExecutionType = wordToReplace != string.Empty ? KeywordExecutionType.Replace : KeywordExecutionType.Insert;
            ExecutionSource = source;
        }
    }
}
