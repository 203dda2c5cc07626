 namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.WebView
{
    /// <summary>
    ///     Provide the enumeration of the possible modes when a new window is requested to be opened
    /// </summary>
    public enum WebViewNewWindowMode
    {
        /// <summary>
        ///     Do nothing : do not open the page and do not raise the <see cref="WebView.Navigating"/> event
        /// </summary>
        Ignore,
        /// <summary>
        ///     Use the ordinary infrastructure of the platform to open the new adress
        /// </summary>
        OpenBrowser
    }
}
