namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.WebView
{
    /// <summary>
    /// The result of a download by an <see cref="IWebViewDownloader"/>.
    /// </summary>
    public class WebViewDownloadResult : IWebViewDownloadResult
    {
        /// <inheritdoc />
        public bool IsSuccess { get; set; }

        /// <inheritdoc />
        public bool HasFilePath { get; set; }

        /// <inheritdoc />
        public string FilePath { get; set; }
    }
}
