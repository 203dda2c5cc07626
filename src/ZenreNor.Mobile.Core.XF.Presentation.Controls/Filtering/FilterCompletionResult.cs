 namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Filtering
{
    /// <summary>
    /// Provides result completion types for <see cref="Popup{TFilterResult}"/>.
    /// </summary>
    public enum FilterCompletionResult
    {
        /// <summary>
        /// Apply the <see cref="Popup{TFilterResult}.FilterResult"/>.
        /// </summary>
        ApplyOnly,
        /// <summary>
        /// Apply the <see cref="Popup{TFilterResult}.FilterResult"/> and persist the <see cref="Popup{TFilterResult}.FilterResult"/>.
        /// </summary>
        ApplyAndPersist,
        /// <summary>
        /// Does nothing.
        /// </summary>
        None
    }
}
