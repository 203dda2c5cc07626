 using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.WebView
{
    /// <summary>
    ///     Provides the interface for implementing a renderer for <see cref="WebView" />.
    /// </summary>
    internal interface IWebViewRenderer
    {
        /// <summary>
        /// Sends a POST-request with <paramref name="postData"/> to <paramref name="url"/>.
        /// </summary>
        /// <param name="url">Url to send the post-request to.</param>
        /// <param name="postData">Raw data being posted.</param>
        /// <param name="cookies">User cookies used by the post-request.</param>
        /// <returns>Task</returns>
        Task PostUrl(string url, byte[] postData, IEnumerable<Cookie> cookies);

        /// <summary>
        /// Sends a GET-request to <paramref name="url"/>.
        /// </summary>
        /// <param name="url">Url to send the get-request to.</param>
        /// <param name="cookies">User cookies used by the get-request.</param>
        /// <returns>Task</returns>
        Task LoadUrl(string url, IEnumerable<Cookie> cookies);
    }
}
