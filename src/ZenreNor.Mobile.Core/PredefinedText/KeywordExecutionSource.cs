namespace ZenreNor.Mobile.Core.PredefinedText
{
    /// <summary>
    /// Enum for defining the origin of a keyword selection
    /// </summary>
    public enum KeywordExecutionSource
    {
        /// <summary>
        /// Keyword execution is initiated from the smarttext suggestion list
        /// </summary>
        Suggestion,

        /// <summary>
        /// Keyword execution is initiated from the smarttext overview
        /// </summary>
        Overview,
        Asynchronous,
        Interactive,
    }
}
