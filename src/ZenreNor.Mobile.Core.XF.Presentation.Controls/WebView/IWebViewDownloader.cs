 using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.WebView
{
    /// <summary>
    /// Provides the download interface that can be used to retrieve the content of an URL
    /// </summary>
    public interface IWebViewDownloader
    {
        /// <summary>
        /// Download the content of an URL
        /// </summary>
        /// <param name="options">The options for the download</param>
        /// <returns>The result of the download</returns>
        Task<IWebViewDownloadResult> DownloadAsync(WebViewDownloadOptions options);
    }
}
