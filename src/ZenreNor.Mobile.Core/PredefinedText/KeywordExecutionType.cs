namespace ZenreNor.Mobile.Core.PredefinedText
{
    /// <summary>
    /// Enum for defining the type of a keyword execution
    /// </summary>
    public enum KeywordExecutionType
    {
        /// <summary>
        /// Keyword execution resulting in an insert of a keyword
        /// </summary>
        Insert,

        /// <summary>
        /// Keyword execution resulting in a replacement of a keyword
        /// </summary>
        Replace,
        Default,
        TypingTrigger,
    }
}
