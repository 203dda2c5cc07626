using Android.Content;
using Java.Net;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.WebView;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Events
{
    /// <summary>
    /// A download intercepted in an Android web view: the request's data with the Android context and, when the
    /// web view already opened it, the connection whose response is the file.
    /// </summary>
    public class DroidWebViewDownloadEventArgs : WebViewRequestInterceptEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DroidWebViewDownloadEventArgs"/> class.
        /// </summary>
        /// <param name="url">The url requested.</param>
        /// <param name="contentDisposition">The Content-Disposition header of the response, or null.</param>
        /// <param name="context">The Android context of the web view.</param>
        /// <param name="connection">The open connection, or null to open a new one.</param>
        public DroidWebViewDownloadEventArgs(string url, string contentDisposition, Context context, HttpURLConnection connection)
            : base(url, contentDisposition)
        {
            Context = context;
            Connection = connection;
        }

        /// <summary>
        /// Gets the Android context of the web view.
        /// </summary>
        public Context Context { get; }

        /// <summary>
        /// Gets the open connection, or null.
        /// </summary>
        public HttpURLConnection Connection { get; }
    }
}
