namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.WebView
{
    /// <summary>
    /// The options of a download by an <see cref="IWebViewDownloader"/>.
    /// </summary>
    public class WebViewDownloadOptions
    {
        /// <summary>
        /// Gets or sets the extension, dot included (e.g. ".pdf"), the downloaded file must end with.
        /// </summary>
        public string FileExtension { get; set; }

        /// <summary>
        /// Gets or sets whether the downloaded file is opened once it is saved.
        /// </summary>
        public bool ShowResult { get; set; }
    }
}
