 using System;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.WebView
{
    /// <summary>
    /// Intercept filter for <see cref="WebView"/> results.
    /// </summary>
    public interface IWebViewRequestInterceptFilter
    {
        /// <summary>
        /// Test if the request with the given http methodreference and uri should be intercepted.
        /// </summary>
        /// <param name="httpMethod">Http method used by the request.</param>
        /// <param name="uri">Uri the request is made for.</param>
        /// <returns><see langword="true"/> to intercept; <see langword="false"/> to allow the request through.</returns>
        bool ShouldInterceptRequest(string httpMethod, Uri uri);
    }
}
