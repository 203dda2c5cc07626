/*
 * Shared base for enrollment service calls that send an HTTP request and deserialize a JSON reply.
 * A subclass supplies GetUri and Resource and calls one of the GetAsync overloads; all of them end
 * in ExecuteHttpAsync, which builds the request, sends it through a shared HttpClient, checks the
 * status, then decompresses and parses the body. Transport errors, non-success statuses and parse
 * failures are logged and turned into default(TJsonResult) rather than thrown, so callers must
 * treat a null result as failure.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using JetBrains.Annotations;
using System.IO;
using System.IO.Compression;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Modules.Enrollment.ServiceCallDefinitions
{
    /// <inheritdoc />
    public abstract class EnrollmentServiceCallDefinitionBase<TResult> : ServiceCallDefinition<TResult>
    {
        private const string Gzip = "gzip";
        private const string Deflate = "deflate";

        /// <summary>
        /// Created on first use and reused by every instance; because the field lives in a generic
        /// class, each closed type such as the one for IEnrollmentResponse gets its own client.
        /// </summary>
        private static readonly Lazy<HttpClient> _httpClient = new Lazy<HttpClient>(() => new HttpClient());

        private readonly bool _isAuthorizationRequired;
        /// <summary>
        /// Resolved again on each access and optional, so it may be null; every use goes through a
        /// null-conditional call.
        /// </summary>
        protected ILogService LogService => ServiceLocator.Default.GetOptionalService<ILogService>();

        /// <summary>
        /// Constructor service call definition
        /// </summary>
        /// <param name="connectionCluster">The connection cluster, not null</param>
        /// <param name="isAuthorizationRequired">Determine whether the authorization headers are required</param>
        /// <exception cref="T:System.ArgumentNullException">Throws if no connectioncluster is given</exception>
        public EnrollmentServiceCallDefinitionBase(IConnectionCluster connectionCluster, bool isAuthorizationRequired)
        {
            if (connectionCluster == null)
                throw new ArgumentNullException(nameof(connectionCluster));

            // The connection string must be an absolute URI; a relative or malformed one makes
            // this constructor throw UriFormatException.
            BaseUri = new Uri(connectionCluster.ConnectionString);
            this._isAuthorizationRequired = isAuthorizationRequired;
        }

        /// <summary>
        /// Constructor Enrollment service call definition
        /// </summary>
        /// <param name="connectionCluster">The connection cluster, not null</param>
        /// <exception cref="T:System.ArgumentNullException">Throws if no connectioncluster is given</exception>
        public EnrollmentServiceCallDefinitionBase(IConnectionCluster connectionCluster)
            : this(connectionCluster, true)
        {
        }

        /// <summary>
        /// Creates a Get message and returns the received data.
        /// </summary> 
        protected Task<TJsonResult> GetAsync<TJsonResult>(AuthenticationHeaderValue authenticationHeader, CancellationToken cancellationToken)
        {
            return ExecuteHttpAsync<TJsonResult>(HttpMethod.Get, authenticationHeader, cancellationToken);
        }

        /// <summary>
        /// Creates a Get message and returns the received data.
        /// </summary>
        protected Task<TJsonResult> GetAsync<TJsonResult>(AuthenticationHeaderValue authenticationHeader)
        {
            // A default token is CancellationToken.None, so the call cannot be cancelled.
            return GetAsync<TJsonResult>(authenticationHeader, default);
        }

        /// <summary>
        /// Creates a Get message and returns the received data.
        /// </summary>
        protected Task<TJsonResult> GetAsync<TJsonResult>(CancellationToken cancellationToken)
        {
            // Passes no authentication header, so no Authorization header is sent even when
            // authorization is required.
            return GetAsync<TJsonResult>(null, cancellationToken);
        }

        /// <summary>
        /// Creates a Get message and returns the received data.
        /// </summary>
        protected Task<TJsonResult> GetAsync<TJsonResult>()
        {
            return GetAsync<TJsonResult>(default(CancellationToken));
        }

        /// <summary>
        /// Gets the uri method.
        /// </summary>
        /// <returns></returns>
        [NotNull]
        protected abstract Uri GetUri();

        /// <summary>
        /// Gets or sets the baseURI method.
        /// </summary>
        [NotNull]
        protected Uri BaseUri { get; private set; }

        protected abstract string Resource { get; set; }

        private async Task<TJsonResult> ExecuteHttpAsync<TJsonResult>(HttpMethod httpMethod, AuthenticationHeaderValue authenticationHeader, CancellationToken cancellationToken)
        {
            if (httpMethod == null)
                throw new ArgumentNullException(nameof(httpMethod));

            // GetUri and the argument check run outside the try blocks of the helpers, so their
            // exceptions reach the caller instead of becoming default.
            var uri = GetUri();
            var httpRequestMessage = CreateHttpRequestMessage(httpMethod, uri, authenticationHeader);

            LogService?.LogNotice($"Attempting connection with Enrollment Service '{uri}'");

            // SendRequest returns null on any exception, including cancellation through the token,
            // and ValidateResponse turns that null into an invalid result.
            var responseMessage = await SendRequest(httpRequestMessage, cancellationToken);

            // Validate the whole response, before attempting to interpret it
            ValidationResult validationResult = ValidateResponse(responseMessage);

            if (!validationResult.IsValid)
            {
                LogService?.LogNotice(validationResult.ErrorMessage);
                // Both messages are disposed on each exit path; the response may be null here, the
                // request never is.
                responseMessage?.Dispose();
                httpRequestMessage.Dispose();
                return default;
            }

            LogService?.LogNotice("Enrollment service gave a valid response");

            // Parse response into desired result
            var result = await DeserializeResponse<TJsonResult>(responseMessage);
            // The response is disposed only after the body was read, because it was sent with
            // ResponseHeadersRead and the content stream belongs to it.
            responseMessage.Dispose();
            httpRequestMessage.Dispose();
            return result;
        }

        private ValidationResult ValidateResponse(HttpResponseMessage responseMessage)
        {
            if (responseMessage == null)
                return ValidationResult.CreateError("Enrollment service response is null");

            if (!responseMessage.IsSuccessStatusCode)
                return ValidationResult.CreateError($"[{responseMessage.StatusCode}] {responseMessage.ReasonPhrase}");

            return ValidationResult.CreateValid();
        }

        private async Task<TJsonResult> DeserializeResponse<TJsonResult>(HttpResponseMessage responseMessage)
        {
            Stream decodedStream = null;
            try
            {
                var rawResponseBodyAsStream = await responseMessage.Content.ReadAsStreamAsync();
                // Decoding is done here from the Content-Encoding header: gzip is checked first
                // and wins if both are listed, deflate next, and any other encoding is read as is.
                if (responseMessage.Content.Headers.ContentEncoding.Contains(Gzip))
                {
                    decodedStream = new GZipStream(rawResponseBodyAsStream, CompressionMode.Decompress);
                }
                else if (responseMessage.Content.Headers.ContentEncoding.Contains(Deflate))
                {
                    decodedStream = new DeflateStream(rawResponseBodyAsStream, CompressionMode.Decompress);
                }
                else
                {
                    decodedStream = rawResponseBodyAsStream;
                }

                var decodedResponseBodyAsStream = await new StreamReader(decodedStream).ReadToEndAsync(); // leaves decodedStream open
                return MobileJsonSerializer.Deserialize<TJsonResult>(decodedResponseBodyAsStream);
            }
            catch (Exception ex)
            {
                // Failures while decompressing, reading or parsing are logged here and give
                // default instead of an exception.
                LogService?.LogException(ex);
                return default;
            }
            finally
            {
                // A GZipStream or DeflateStream created here also disposes the underlying content
                // stream, as it is not left open.
                decodedStream?.Dispose();
            }
        }

        private async Task<HttpResponseMessage> SendRequest(HttpRequestMessage httpRequestMessage, CancellationToken cancellationToken)
        {
            try
            {
                // ResponseHeadersRead returns once headers arrive, so the body is streamed later
                // in DeserializeResponse.
                return await _httpClient.Value.SendAsync(httpRequestMessage, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
            }
            catch (Exception e)
            {
                LogService?.LogException(e);
                return null;
            }
        }

        private HttpRequestMessage CreateHttpRequestMessage(HttpMethod httpMethod, Uri uri, AuthenticationHeaderValue authenticationHeader)
        {
            var httpRequestMessage = new HttpRequestMessage(httpMethod, uri);
            // When authorization is not required a supplied header is dropped.
            if (_isAuthorizationRequired)
                httpRequestMessage.Headers.Authorization = authenticationHeader;
            httpRequestMessage.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            // Quality 1.0 for gzip and 0.5 for deflate tells the server gzip is preferred;
            // DeserializeResponse handles both.
            httpRequestMessage.Headers.AcceptEncoding.Add(new StringWithQualityHeaderValue(Gzip, 1.0));
            httpRequestMessage.Headers.AcceptEncoding.Add(new StringWithQualityHeaderValue(Deflate, 0.5));
            // Every request carries the application id in the x-csappid header.
            httpRequestMessage.Headers.Add("x-csappid", ApplicationInfo.ApplicationId);

            return httpRequestMessage;
        }
    }
}
