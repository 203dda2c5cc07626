using System;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.WebView
{
    /// <summary>
    /// The data of a web view request that an <see cref="IWebViewRequestInterceptFilter"/> intercepted, as a download.
    /// </summary>
    public class WebViewRequestInterceptEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WebViewRequestInterceptEventArgs"/> class.
        /// </summary>
        /// <param name="url">The url requested.</param>
        /// <param name="contentDisposition">The Content-Disposition header of the response, or null.</param>
        public WebViewRequestInterceptEventArgs(string url, string contentDisposition)
        {
            Url = url;
            ContentDisposition = contentDisposition;
        }

        /// <summary>
        /// Gets the url requested.
        /// </summary>
        public string Url { get; }

        /// <summary>
        /// Gets the Content-Disposition header of the response, which may name the file; null when there is none.
        /// </summary>
        public string ContentDisposition { get; }
    }
}
