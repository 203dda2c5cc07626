using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Data.Web
{
    /// <summary>
    /// Service call definition that posts to a plain web service (not the platform server) over HTTP.
    /// </summary>
    public abstract class WebServiceCallDefinition : ServiceCallDefinition
    {
        /// <summary>
        /// The base uri of the web service.
        /// </summary>
        protected Uri BaseUri { get; set; }

        /// <summary>
        /// The resource of the web service that is called, relative to the base uri.
        /// </summary>
        protected abstract string Resource { get; }

        /// <summary>
        /// Headers added to the request besides the authentication header; none by default.
        /// </summary>
        protected virtual IEnumerable<KeyValuePair<string, string>> GetExtraHeaders()
        {
            return Enumerable.Empty<KeyValuePair<string, string>>();
        }

        /// <summary>
        /// Builds the uri that is called from the base uri and the resource.
        /// </summary>
        protected virtual Uri GetUri(Uri baseUri)
        {
            return new Uri(baseUri, Resource);
        }

        /// <summary>
        /// The authentication header of the request; none by default.
        /// </summary>
        protected virtual AuthenticationHeaderValue GetAuthenticationHeaderValue()
        {
            return null;
        }

        /// <summary>
        /// The body of the request: the body content as JSON, or no body when there is none.
        /// </summary>
        protected virtual HttpContent GetBodyHttpContent(string bodyContent)
        {
            return bodyContent == null ? null : new StringContent(bodyContent, Encoding.UTF8, WebServiceConstants.MediaType.ApplicationJson);
        }

        /// <summary>
        /// Called when the request fails or the web service answers with an error status; rethrows the exception by default.
        /// </summary>
        protected virtual Task OnExecuteHttpException(Exception exception)
        {
            ExceptionDispatchInfo.Capture(exception).Throw();
            return Task.FromResult(0);
        }

        /// <summary>
        /// Posts the request to <see cref="GetUri"/>, with the authentication and extra headers and the body.
        /// </summary>
        protected async Task ExecuteHttpAsync(string bodyContent = null)
        {
            try
            {
                using (var httpClient = new HttpClient())
                using (var request = new HttpRequestMessage(HttpMethod.Post, GetUri(BaseUri)))
                {
                    request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(WebServiceConstants.MediaType.ApplicationJson));
                    request.Headers.Authorization = GetAuthenticationHeaderValue();
                    foreach (var header in GetExtraHeaders())
                    {
                        request.Headers.Add(header.Key, header.Value);
                    }

                    request.Content = GetBodyHttpContent(bodyContent);

                    using (var response = await httpClient.SendAsync(request).ConfigureAwait(false))
                    {
                        response.EnsureSuccessStatusCode();
                    }
                }
            }
            catch (Exception exception)
            {
                await OnExecuteHttpException(exception).ConfigureAwait(false);
            }
        }
    }
}
