using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Modules.Authentication.ServiceCallDefinitions
{
    /// <summary>
    /// Posts to the web API of the active enrollment service, at "v{Version}/{Resource}" relative to
    /// its address. A failed post is handed to <see cref="OnExecuteHttpException"/> and not thrown.
    /// </summary>
    public abstract class AzureWebServiceCallDefinition : ServiceCallDefinition
    {
        private static readonly Lazy<HttpClient> _httpClient = new Lazy<HttpClient>(() => new HttpClient());

        /// <summary>
        /// The resource path, e.g. "logging/logon".
        /// </summary>
        protected abstract string Resource { get; }

        /// <summary>
        /// The API version, e.g. "2.0".
        /// </summary>
        protected abstract string Version { get; }

        /// <summary>
        /// Whether the application id is sent in the x-csappid header.
        /// </summary>
        protected virtual bool IncludeHeaderAppId => false;

        /// <summary>
        /// The Authorization header of the post.
        /// </summary>
        protected abstract AuthenticationHeaderValue GetAuthenticationHeaderValue();

        /// <summary>
        /// The body of the post.
        /// </summary>
        protected abstract HttpContent GetBodyHttpContent(string bodyContent);

        /// <summary>
        /// Called with the exception of a failed post.
        /// </summary>
        protected virtual Task OnExecuteHttpException(Exception exception)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Posts the body; a transport error or an unsuccessful status goes to <see cref="OnExecuteHttpException"/>.
        /// </summary>
        protected async Task ExecuteHttpAsync(string bodyContent = null)
        {
            try
            {
                var baseUri = new Uri(ServiceLocator.Default.GetService<IEnrollmentService>().ActiveConnectionCluster.ConnectionString);
                var request = new HttpRequestMessage(HttpMethod.Post, new Uri(baseUri, $"v{Version}/{Resource}"))
                {
                    Content = GetBodyHttpContent(bodyContent)
                };
                request.Headers.Authorization = GetAuthenticationHeaderValue();
                if (IncludeHeaderAppId)
                {
                    request.Headers.Add("x-csappid", ApplicationInfo.ApplicationId);
                }

                var response = await _httpClient.Value.SendAsync(request).ConfigureAwait(false);
                response.EnsureSuccessStatusCode();
            }
            catch (Exception exception)
            {
                await OnExecuteHttpException(exception);
            }
        }
    }
}
