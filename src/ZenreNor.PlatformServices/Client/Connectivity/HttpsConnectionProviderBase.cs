/*
 * Sends action calls to a router over HTTP or HTTPS as a JSON envelope, then turns the reply
 * envelope back into the action's result object. ExecuteAction and ExecuteActionAsync run the same
 * pipeline. CreateRequestData writes the header and body, and CompressData applies the configured
 * mode. The bytes are posted with culture, tracing and caller-supplied headers; DecompressData
 * takes the compression mode back from the reply's Content-Type, and ReadResponse parses the
 * envelope and checks it against the request. Each step is timed into activity tags and, when
 * enabled, the performance log, and pipeline failures are rethrown as
 * HttpConnectionProviderException carrying the HTTP status when known and the current correlation
 * id.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Net.Security;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using ZenreNor.Logging;
using CSClientAppLog = ZenreNor.Logging.CSClientAppLog;
using CSPlatformServicesClientConnectivity = ZenreNor.Logging.CSPlatformServicesClientConnectivity;
using ZenreNor.PlatformServices.Client.Compression;
using ZenreNor.PlatformServices.Component.Interface.Compression;
using CompressionServiceProvider = ZenreNor.PlatformServices.Client.Compression.CompressionServiceProvider;
using ZenreNor.PlatformServices.Shared.Connectivity;
using ZenreNor.PlatformServices.Shared.Connectivity.Json;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Security;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    /// <summary>
    /// Abstract base class for connection providers using http or https as transport protocol.
    /// </summary>
    public abstract class HttpsConnectionProviderBase : ClientActionHelperConnectionProvider
    {
        /// <summary>
        /// Target of every request and the "to" value written into each envelope header. It is set
        /// once in the constructor after a null check and a scheme check, and is exposed through
        /// RouterUri.
        /// </summary>
        private readonly Uri _routerUri;

        /// <summary>
        /// May be null. Every use goes through JsonOptions?., so missing options mean the writer,
        /// reader, parser and serializer all get null settings.
        /// </summary>
        private readonly ConnectionProviderJsonOptions _jsonOptions;
        /// <summary>
        /// Chosen once at construction. It decides both how outgoing bytes are compressed and the
        /// "+mode" suffix of the Content-Type, so the two always agree for a given instance.
        /// </summary>
        private readonly ClientCompressionMode _compression;

        /// <summary>
        /// Filled into ServiceViewOptions and ServiceQueryOptions parameters whose ViewMode is
        /// missing when the request body is written.
        /// </summary>
        private readonly string _defaultViewMode;

        /// <summary>
        /// Bundles the binding configuration, the certificate callback, the message handler data
        /// and the request content type. It is handed to HttpClientFactory on each call and
        /// supplies per-call settings such as extra headers and performance logging.
        /// </summary>
        private readonly HttpClientConfig _httpClientConfig;

        /// <summary>
        /// Shared by all instances. StartActivity on it returns null when no listener samples the
        /// source, which is why every activity use below is null-checked.
        /// </summary>
        private static readonly ActivitySource _source = new ActivitySource("HAS-Client", ApiClientVersion.k_API_VERSION);

        /// <summary>
        /// Constructs the <see cref="HttpsConnectionProviderBase"/> instance.
        /// </summary>
        /// <param name="routerUri">The Uri of the router to use.</param>
        /// <param name="compressionMode">The compression mode to use. Enabling compression may decreases the amount need to send data over the internet, but also increases de CPU usage (on both the server and the client).</param>
        /// <param name="bindingConfiguration">The binding configuration to use. Use this parameter to fine tune the connectivity. </param>
        /// <param name="jsonOptions">The Json options that will be used when serializing the action method call.</param>
        /// <param name="defaultViewMode">The default view mode to use.</param>
        /// <param name="useDefaultServerCertificateValidation">If true, the server certificate is validated by <see cref="ValidateServerCertificate(X509Certificate, X509Chain, SslPolicyErrors, byte[][])"/> (including certificate pinning), otherwise the platform's default validation is used.</param>
        /// <param name="allowedUriSchemes">The Uri schemes that are valid for the specified routerUri, for example "http" or "https").</param>
        /// <param name="messageHandlerContructionData">Used for custom message handler construction, this callback will be provided when constructing the message handler.</param>
        protected HttpsConnectionProviderBase(Uri routerUri, ClientCompressionMode compressionMode, HttpBindingConfiguration bindingConfiguration, ConnectionProviderJsonOptions jsonOptions, string defaultViewMode, bool useDefaultServerCertificateValidation, string[] allowedUriSchemes, MessageHandlerContructionData messageHandlerContructionData)
        {
            // Checked before the scheme test below, which reads routerUri.Scheme and would
            // otherwise fail with a NullReferenceException.
            _routerUri = routerUri ?? throw new ArgumentNullException(nameof(routerUri));
            _jsonOptions = jsonOptions;
            if (!allowedUriSchemes.Any(scheme => string.Equals(routerUri.Scheme, scheme, StringComparison.OrdinalIgnoreCase)))
            {
                throw new ArgumentException("RouterUri with scheme '" + routerUri.Scheme + "' is not allowed. (Allowed schemes: " + string.Join(",", allowedUriSchemes) + ")", nameof(routerUri));
            }

            // Must be assigned before the HttpClientConfig line below, because GetContentType
            // reads CompressionMode, which returns this field. An unsupported mode therefore
            // already fails in the constructor with NotSupportedException.
            _compression = compressionMode;
            _defaultViewMode = defaultViewMode;

            // A supplied configuration goes through Clone() before it is stored. A null one is
            // replaced by a default HttpBindingConfiguration, so BindingConfiguration is never
            // null in the request paths.
            if (bindingConfiguration != null)
            {
                bindingConfiguration = bindingConfiguration.Clone();
            }
            else
            {
                bindingConfiguration = new HttpBindingConfiguration();
            }

            // With useDefaultServerCertificateValidation true, the private
            // ValidateServerCertificate overload is passed as the callback, so pins from
            // CertificatePinningThumbprintStore apply. With false, null is passed in its place.
            _httpClientConfig = new HttpClientConfig(bindingConfiguration, useDefaultServerCertificateValidation ? ValidateServerCertificate : null, messageHandlerContructionData, GetContentType());
        }

        /// <summary>
        /// Gets a value indicating whether synchronous IO is allowed or not.
        /// </summary>
        public virtual bool AllowSynchronousIO
        {
            get
            {
                // Only ExecuteAction consults this. A derived provider that returns false makes
                // the synchronous path throw InvalidOperationException, while ExecuteActionAsync
                // is unaffected.
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="T:System.Threading.ExecutionContext"/> flow suppression is supported on the current platform/framework.<see cref="M:System.Threading.ExecutionContext.SuppressFlow"/> is supported on .NET Framework, but not on .NETCore and might throw a 'NotSupportedException'. This WCF client sends a request-reply message (i.e. request and response both share the same context).
        /// </summary>
        protected virtual bool SuppressFlowSupported
        {
            get
            {
                // A derived provider returning false skips the SuppressFlow/RestoreFlow pair
                // around SendAsync in both execute paths.
                return true;
            }
        }

        /// <summary>
        /// Gets the value that will be used in request headers for the Culture header.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        protected string GetCultureHeaderValue(ActionInfoContext context)
        {
            // A Culture set on the call's settings wins. Otherwise the calling thread's current
            // culture at send time is used.
            var cultureInfo = context.Settings.Culture;
            if (cultureInfo != null)
            {
                return cultureInfo.Name;
            }

            // default
            return CultureInfo.CurrentCulture.Name;
        }

        /// <summary>
        /// Gets the value that will be used in request headers for the Accept-Language header.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        protected string GetAcceptLanguageHeaderValue(ActionInfoContext context)
        {
            // Same fallback as the Culture header, but based on UICulture and
            // CultureInfo.CurrentUICulture.
            var cultureInfo = context.Settings.UICulture;
            if (cultureInfo != null)
            {
                return cultureInfo.Name;
            }

            // default
            return CultureInfo.CurrentUICulture.Name;
        }

        /// <summary>
        /// Executes the specified action synchronous.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns></returns>
        /// <exception cref="T:System.InvalidOperationException">When <see cref="AllowSynchronousIO"/> is false.</exception>
        public sealed override object ExecuteAction(ActionInfoContext context)
        {
            // Checked before any work, so a disposed provider never builds or sends a request.
            // ProviderId is used as the object name in the exception.
            if (IsDisposed)
            {
                throw new ObjectDisposedException(ProviderId);
            }

            if (!AllowSynchronousIO)
            {
                throw new InvalidOperationException("Synchronous IO is not allowed.");
            }

            // The activity is named after the action and disposed when the using block ends, which
            // also closes it when any step below throws.
            using (var activity = _source.StartActivity(context.Action.Name, ActivityKind.Client))
            {
                // Recomputed per call from the fixed compression mode, so it equals the content
                // type stored in _httpClientConfig.
                string contentType = GetContentType();

                string messageId;

                Stopwatch sw = null;
                // Per-step millisecond timings. One Stopwatch is stopped and restarted between
                // steps, so each value covers only its own step.
                long tsReqData = 0, tsReq = 0, tsRespData = 0, tsRespDataRead = 0, tsRespConvert = 0;

                sw = new Stopwatch();
                sw.Start();

                // Builds the JSON envelope and yields the fresh messageId that ReadResponse later
                // requires in the reply's RelatesTo.
                byte[] data = CreateRequestData(context, _routerUri, _defaultViewMode, out messageId);

                sw.Stop();

                tsReqData = sw.ElapsedMilliseconds;
                activity?.AddTag("trace-createrequest", Convert.ToString(tsReqData));

                sw.Restart();

                byte[] toSend = CompressData(data, _compression);

                sw.Stop();

                long tsCompress = sw.ElapsedMilliseconds;
                activity?.AddTag("trace-compresstime", Convert.ToString(tsCompress));

                // tsReqData is logged as request preparation time, so compression time is folded
                // into it. The trace tags keep the two values separate.
                tsReqData += tsCompress;

                // Every action is sent as a POST to the router URI itself; the action name travels
                // inside the envelope header, not in the URL.
                var request = new HttpRequestMessage(HttpMethod.Post, _routerUri);

                var content = new ByteArrayContent(toSend);
                // Added without validation, so the built string, including any "+mode" suffix and
                // the charset, is sent exactly as GetContentType produced it.
                content.Headers.TryAddWithoutValidation("Content-Type", contentType);
                // Headers.Add validates the value and throws on rejection, unlike the
                // TryAddWithoutValidation calls used for the other headers.
                request.Headers.Add("Culture", GetCultureHeaderValue(context));
                request.Headers.Add("Accept-Language", GetAcceptLanguageHeaderValue(context));

                if (activity != null) 
                {
                    var headerTraceSessionBagItem = activity.GetBaggageItem("lpt-session");

                    activity.AddTag("trace-type", "Call");
                    // The trace parent and session headers are sent only when the "lpt-session"
                    // baggage item parses as a positive integer. For example, "3" adds both, while
                    // "0", "-1", a non-number or a missing item adds neither. The "trace-type" tag
                    // is set either way.
                    if (int.TryParse(headerTraceSessionBagItem, out int valInt) && valInt>0) 
                    {
                        request.Headers.TryAddWithoutValidation("lpt-traceparent", activity.Id);
                        request.Headers.TryAddWithoutValidation("lpt-session", headerTraceSessionBagItem);
                    }
                }
                
                // AdditionalHeaders is an optional delegate evaluated on every call, so its
                // headers can differ per request. A null delegate or a null result adds nothing.
                var additionalHeaders = _httpClientConfig.BindingConfiguration.AdditionalHeaders;
                if (additionalHeaders != null)
                {
                    var additionalHeadersResult = additionalHeaders();
                    if (additionalHeadersResult != null)
                    {
                        foreach (var kv in additionalHeadersResult)
                        {
                            // TryAddWithoutValidation returns false rather than throwing for names
                            // it cannot place on request headers. Such entries are dropped
                            // silently and the call still goes out.
                            request.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
                        }
                    }
                }
                if (context.ExecuteUsing.HasValue)
                {
                    // Sends the name of the ExecuteAs member held by context.ExecuteUsing. No
                    // header is written when it has no value.
                    request.Headers.TryAddWithoutValidation("ExecuteAs", Enum.GetName(typeof(ExecuteAs), context.ExecuteUsing));
                }
                request.Content = content;

                sw.Restart();

                // The client is obtained per call from the factory using the instance's single
                // config. The request content and headers are complete before this point.
                HttpClient client = HttpClientFactory.Instance.GetHttpClient(_httpClientConfig);

                bool suppressFlow = false;
                Task<HttpResponseMessage> responseAsync;
                try
                {
                    // Suppressing flow keeps the caller's ExecutionContext from being captured by
                    // the work that SendAsync starts. It is done here only if the caller has not
                    // already suppressed it.
                    if (SuppressFlowSupported)
                    {
                        if (!ExecutionContext.IsFlowSuppressed())
                        {
                            ExecutionContext.SuppressFlow();
                            suppressFlow = true;
                        }
                    }

                    responseAsync = client.SendAsync(request);
                }
                finally
                {
                    // RestoreFlow runs only when this method did the suppressing, and it runs in a
                    // finally on the same thread. A caller's own suppression is left untouched,
                    // and a throw from SendAsync cannot leave flow suppressed.
                    if (suppressFlow)
                    {
                        ExecutionContext.RestoreFlow();
                    }
                }

                HttpResponseMessage response = null;
                try
                {
                    // Blocks the calling thread until the response status and headers arrive.
                    response = responseAsync.ConfigureAwait(false).GetAwaiter().GetResult();
                }
                catch (Exception e)
                {
                    // No response exists at this point, so the status argument is null. The
                    // original exception message and instance are kept.
                    throw new HttpConnectionProviderException(null, e.Message, null, context.CorrelationProvider.CurrentCorrelationId, e);
                }
                sw.Stop();

                tsReq = sw.ElapsedMilliseconds;
                activity?.AddTag("trace-networktime", Convert.ToString(tsReq));

                sw.Restart();

                int httpStatus = (int)response.StatusCode;
                // Only 2xx counts as success. The result is passed to ReadResponse, which then
                // expects a null body, and is checked again after parsing.
                bool isSuccessStatusCode = IsSuccessStatusCode(httpStatus);

                byte[] respData = null;
                try
                {
                    // From here on, errors carry the known HTTP status code.
                    respData = response.Content.ReadAsByteArrayAsync().ConfigureAwait(false).GetAwaiter().GetResult();
                }
                catch (Exception e)
                {
                    throw new HttpConnectionProviderException(httpStatus, e.Message, null, context.CorrelationProvider.CurrentCorrelationId, e);
                }

                sw.Stop();

                tsRespData = sw.ElapsedMilliseconds;
                activity?.AddTag("trace-readbytes", Convert.ToString(tsRespData));

                // Captured before decompression, so the performance log reports the size received
                // on the wire.
                long respDataCount = respData.Length;
                sw.Restart();
                string contentEncoding = null;

                // The compression mode is carried in the Content-Type, not in Content-Encoding. A
                // missing header leaves the value null, which DecompressData rejects.
                response.Content.Headers.TryGetValues("Content-Type", out var contentEncodingHeader);
                contentEncoding = contentEncodingHeader?.FirstOrDefault();

                try
                {
                    // Runs before the status code is acted on. A non-2xx reply whose Content-Type
                    // is not the expected media type fails here with "Unexpected content type" and
                    // the HTTP status, not with the "Request failed" message below.
                    respData = DecompressData(respData, contentEncoding);
                }
                catch (Exception e)
                {
                    throw new HttpConnectionProviderException(httpStatus, e.Message, null, context.CorrelationProvider.CurrentCorrelationId, e);
                }

                sw.Stop();

                tsRespDataRead = sw.ElapsedMilliseconds;
                activity?.AddTag("trace-decompress", Convert.ToString(tsRespDataRead));

                sw.Restart();

                object result = null;
                try
                {
                    // The whole buffer is decoded as UTF-8, the charset the request declares.
                    var json = PSEncodingHelper.UTF8.GetString(respData, 0, respData.Length);
                    // ReadResponse returns a JsonMessageFault, the parsed return value, or null
                    // for void actions and non-2xx replies.
                    result = ReadResponse(context, json, messageId, isSuccessStatusCode);
                }
                catch (Exception e)
                {
                    throw new HttpConnectionProviderException(httpStatus, e.Message, null, context.CorrelationProvider.CurrentCorrelationId, e);
                }

                sw.Stop();

                tsRespConvert = sw.ElapsedMilliseconds;
                activity?.AddTag("trace-readresponse", Convert.ToString(tsRespConvert));

                if (_httpClientConfig.BindingConfiguration.EnablePerformanceLogging)
                {
                    // Arguments in order are the action, build-plus-compress time, sent size,
                    // response parse time, received wire size, network time and body read time.
                    // The decompression time is recorded only as a trace tag.
                    CSClientAppLog.ConnectionProviderPerformanceInformationEvent.Log(context.Action.Action, tsReqData.ToString(CultureInfo.InvariantCulture), CommonUtility.BytesToString(toSend.Length), tsRespConvert.ToString(CultureInfo.InvariantCulture), CommonUtility.BytesToString(respDataCount), tsReq.ToString(CultureInfo.InvariantCulture), tsRespData.ToString(CultureInfo.InvariantCulture));
                }

                // A fault from the server is reported before the status check, so its Reason and
                // Detail take precedence over the generic status message, whatever the HTTP
                // status.
                if (result is JsonMessageFault fault)
                {
                    throw new HttpConnectionProviderException(httpStatus, fault.Reason, fault.Detail, context.CorrelationProvider.CurrentCorrelationId);
                }

                // A non-2xx status reaches this point only when the body was a null JSON value.
                // For example, a 503 reply with a well-formed envelope and a null body ends as
                // "Request failed. Http Status Code: 503".
                if (!isSuccessStatusCode)
                {
                    throw new HttpConnectionProviderException(httpStatus, "Request failed. Http Status Code: " + httpStatus, context.CorrelationProvider.CurrentCorrelationId);
                }

                return result;
            }
        }

        /// <summary>
        /// Executes the specified action asynchronous.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns></returns>
        public sealed override async Task<object> ExecuteActionAsync(ActionInfoContext context)
        {
            // Mirrors ExecuteAction step for step, but awaits instead of blocking and does not
            // consult AllowSynchronousIO.
            if (IsDisposed)
            {
                throw new ObjectDisposedException(ProviderId);
            }
            using (var activity = _source.StartActivity(context.Action.Name, ActivityKind.Client))
            {
                string contentType = GetContentType();

                long tsReqData = 0, tsReq = 0, tsRespData = 0, tsRespDataRead = 0, tsRespConvert = 0;

                var sw = new Stopwatch();
                sw.Start();

                byte[] data = CreateRequestData(context, _routerUri, _defaultViewMode, out var messageId);

                sw.Stop();

                tsReqData = sw.ElapsedMilliseconds;
                activity?.AddTag("trace-createrequest", Convert.ToString(tsReqData));

                sw.Restart();

                byte[] toSend = CompressData(data, _compression);

                sw.Stop();

                var tsCompress = sw.ElapsedMilliseconds;
                activity?.AddTag("trace-compresstime", Convert.ToString(tsCompress));

                tsReqData += tsCompress;

                var request = new HttpRequestMessage(HttpMethod.Post, _routerUri);

                var content = new ByteArrayContent(toSend);
                content.Headers.TryAddWithoutValidation("Content-Type", contentType);
                request.Headers.Add("Culture", GetCultureHeaderValue(context));
                request.Headers.Add("Accept-Language", GetAcceptLanguageHeaderValue(context));

                if (activity != null)
                {
                    var headerTraceSessionBagItem = activity.GetBaggageItem("lpt-session");
                   
                    activity.AddTag("trace-type", "Call");
                    if (int.TryParse(headerTraceSessionBagItem, out var valInt) && valInt > 0)
                    {
                        request.Headers.TryAddWithoutValidation("lpt-traceparent", activity.Id);
                        request.Headers.TryAddWithoutValidation("lpt-session", headerTraceSessionBagItem);
                    }
                }
            
                // The asynchronous header delegate takes precedence. The synchronous
                // AdditionalHeaders delegate is called only when no asynchronous one is
                // configured, so at most one of them runs per call.
                var additionalHeadersAsync = _httpClientConfig.BindingConfiguration.AdditionalHeadersAsync;
                if (additionalHeadersAsync != null)
                {
                    var additionalHeadersResult = await additionalHeadersAsync().ConfigureAwait(false);
                    if (additionalHeadersResult != null)
                    {
                        foreach (var kv in additionalHeadersResult)
                        {
                            request.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
                        }
                    }
                }
                else
                {
                    var additionalHeaders = _httpClientConfig.BindingConfiguration.AdditionalHeaders;
                    if (additionalHeaders != null)
                    {
                        var additionalHeadersResult = additionalHeaders();
                        if (additionalHeadersResult != null)
                        {
                            foreach (var kv in additionalHeadersResult)
                            {
                                request.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
                            }
                        }
                    }
                }
                if (context.ExecuteUsing.HasValue)
                {
                    request.Headers.TryAddWithoutValidation("ExecuteAs", Enum.GetName(typeof(ExecuteAs), context.ExecuteUsing));
                }
                request.Content = content;

                sw.Restart();

                var client = HttpClientFactory.Instance.GetHttpClient(_httpClientConfig);

                HttpResponseMessage response;

                // Suppression is undone before the first await, so the restore happens on the
                // thread that suppressed flow.
                bool suppressFlow = false;
                Task<HttpResponseMessage> responseAsync;
                try
                {
                    if (SuppressFlowSupported)
                    {
                        if (!ExecutionContext.IsFlowSuppressed())
                        {
                            ExecutionContext.SuppressFlow();
                            suppressFlow = true;
                        }
                    }

                    responseAsync = client.SendAsync(request);
                }
                finally
                {
                    if (suppressFlow)
                    {
                        ExecutionContext.RestoreFlow();
                    }
                }

                try
                {
                    // Network errors surface here with a null status, as in the synchronous path.
                    response = await responseAsync.ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    throw new HttpConnectionProviderException(null, e.Message, null, context.CorrelationProvider.CurrentCorrelationId, e);
                }
                sw.Stop();

                tsReq = sw.ElapsedMilliseconds;
                activity?.AddTag("trace-networktime", Convert.ToString(tsReq));

                sw.Restart();

                int httpStatus = (int)response.StatusCode;
                bool isSuccessStatusCode = IsSuccessStatusCode(httpStatus);

                byte[] respData = null;
                try
                {
                    // The body is read asynchronously; errors from here on carry the HTTP status.
                    respData = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    throw new HttpConnectionProviderException(httpStatus, e.Message, null, context.CorrelationProvider.CurrentCorrelationId, e);
                }

                sw.Stop();

                tsRespData = sw.ElapsedMilliseconds;
                activity?.AddTag("trace-readbytes", Convert.ToString(tsRespData));

                long respDataCount = respData.Length;

                sw.Restart();

                string contentEncoding = null;

                response.Content.Headers.TryGetValues("Content-Type", out var contentEncodingHeader);
                contentEncoding = contentEncodingHeader?.FirstOrDefault();

                try
                {
                    // Same ordering as the synchronous path: the content-type and decompression
                    // checks come before the status check.
                    respData = DecompressData(respData, contentEncoding);
                }
                catch (Exception e)
                {
                    throw new HttpConnectionProviderException(httpStatus, e.Message, null, context.CorrelationProvider.CurrentCorrelationId, e);
                }
                sw.Stop();

                tsRespDataRead = sw.ElapsedMilliseconds;
                activity?.AddTag("trace-decompress", Convert.ToString(tsRespDataRead));

                sw.Restart();

                object result = null;
                try
                {
                    var json = PSEncodingHelper.UTF8.GetString(respData, 0, respData.Length);
                    result = ReadResponse(context, json, messageId, isSuccessStatusCode);
                }
                catch (Exception e)
                {
                    throw new HttpConnectionProviderException(httpStatus, e.Message, null, context.CorrelationProvider.CurrentCorrelationId, e);
                }

                sw.Stop();

                tsRespConvert = sw.ElapsedMilliseconds;
                activity?.AddTag("trace-readresponse", Convert.ToString(tsRespConvert));

                if (_httpClientConfig.BindingConfiguration.EnablePerformanceLogging)
                {
                    CSClientAppLog.ConnectionProviderPerformanceInformationEvent.Log(context.Action.Action, tsReqData.ToString(CultureInfo.InvariantCulture), CommonUtility.BytesToString(toSend.Length), tsRespConvert.ToString(CultureInfo.InvariantCulture), CommonUtility.BytesToString(respDataCount), tsReq.ToString(CultureInfo.InvariantCulture), tsRespData.ToString(CultureInfo.InvariantCulture));
                }

                // Fault and status handling are identical to ExecuteAction.
                if (result is JsonMessageFault fault)
                {
                    throw new HttpConnectionProviderException(httpStatus, fault.Reason, fault.Detail, context.CorrelationProvider.CurrentCorrelationId);
                }

                if (!isSuccessStatusCode)
                {
                    throw new HttpConnectionProviderException(httpStatus, "Request failed. Http Status Code: " + httpStatus, context.CorrelationProvider.CurrentCorrelationId);
                }

                return result;

            }
        }

        /// <summary>
        /// Compresses the provided/uncompressed data using the specified compression mode.
        /// </summary>
        /// <param name="data">The uncompressed data.</param>
        /// <param name="compressionMode">The compression mode to use for compressing the data.</param>
        /// <returns>The compressed data.</returns>
        protected byte[] CompressData(byte[] data, ClientCompressionMode compressionMode)
        {
            // LZ4 is delegated to the ILZ4Compression service, which is resolved from
            // CompressionServiceProvider on each call.
            if (compressionMode == ClientCompressionMode.LZ4)
            {
                data = CompressionServiceProvider.Instance.GetService<ILZ4Compression>().Compress(data);
            }
            else if (compressionMode == ClientCompressionMode.Deflate)
            {
                using (var ms = new MemoryStream())
                {
                    // leaveOpen is true so the memory stream survives disposing the compressor.
                    // The compressor has to be disposed before ToArray so that its final block is
                    // written into the stream.
                    using (var cs = new DeflateStream(ms, CompressionLevel.Fastest, true))
                    {
                        cs.Write(data, 0, data.Length);
                    }
                    // The result is a new array and the input array is left as it was.
                    data = ms.ToArray();
                }
            }
            else if (compressionMode == ClientCompressionMode.GZip)
            {
                using (var ms = new MemoryStream())
                {
                    using (var cs = new GZipStream(ms, CompressionLevel.Fastest, true))
                    {
                        cs.Write(data, 0, data.Length);
                    }
                    data = ms.ToArray();
                }
            }
            else if (compressionMode != ClientCompressionMode.None)
            {
                // Any mode other than None, LZ4, Deflate and GZip throws here. With None, the
                // input array itself is returned.
                throw new NotSupportedException(compressionMode.ToString());
            }

            return data;
        }

        /// <summary>
        /// Decompresses the provided data using the Content-Type header.
        /// </summary>
        /// <param name="data">The data to decompress.</param>
        /// <param name="contentType">The Http Content-Type value.</param>
        /// <returns>The decompressed data.</returns>
        protected byte[] DecompressData(byte[] data, string contentType)
        {
            // decompress data
            string contentTypeService = contentType;
            // Replies must start with this media type, compared case-sensitively. Anything else,
            // including a missing Content-Type, throws, and the caller wraps the error with the
            // HTTP status.
            string expectedContentType = "application/cs-app-services.json";
            if (contentTypeService == null || !contentTypeService.StartsWith(expectedContentType, StringComparison.Ordinal))
            {
                throw new Exception("Unexpected content type: " + contentTypeService);
            }

            // A ';' is required after the media type, so a reply without a charset parameter is
            // rejected even when its media type matches.
            int contentTypeCharsetIndex = contentTypeService.IndexOf(';', expectedContentType.Length);
            if (contentTypeCharsetIndex < 0)
            {
                throw new Exception("Unexpected content type: " + contentTypeService);
            }

            // The text between the media type and the ';' is the compression suffix. For
            // "application/cs-app-services.json+gzip; charset=utf-8", the prefix is 32 characters,
            // the ';' is at index 37 and the slice is "+gzip". For
            // "application/cs-app-services.json; charset=utf-8", the ';' is at 32, the slice is
            // empty and the mode stays None.
            string compressionMode = contentTypeService.Substring(expectedContentType.Length, contentTypeCharsetIndex - expectedContentType.Length);
            ClientCompressionMode compressionModeEnum = ClientCompressionMode.None;
            if (!String.IsNullOrEmpty(compressionMode))
            {
                // A non-empty suffix must start with '+'. The rest is parsed as a
                // ClientCompressionMode name, and a name that does not parse throws "Invalid
                // compression mode".
                if (compressionMode[0] != '+')
                {
                    throw new Exception("unexpected content type: " + contentTypeService);
                }

                compressionMode = compressionMode.Substring(1);
                // GetContentType writes the suffix in lower case. This parse therefore has to
                // accept that form for the provider's own content type to round-trip.
                if (!CommonUtility.TryParseEnum(compressionMode, true, out compressionModeEnum))
                {
                    throw new Exception("Invalid compression mode: " + compressionMode);
                }
            }
            if (compressionModeEnum == ClientCompressionMode.LZ4)
            {
                // The reply's mode comes from its own header, so it can differ from the mode this
                // provider uses for requests.
                data = CompressionServiceProvider.Instance.GetService<ILZ4Compression>().Decompress(data);
            }
            else if (compressionModeEnum == ClientCompressionMode.GZip)
            {
                using (var ms = new MemoryStream())
                {
                    // The compressed bytes are wrapped in a read-only stream and copied out in
                    // full, so the whole reply is held in memory decompressed.
                    using (var cs = new GZipStream(new MemoryStream(data), System.IO.Compression.CompressionMode.Decompress))
                    {
                        cs.CopyTo(ms);
                    }
                    data = ms.ToArray();
                }
            }
            else if (compressionModeEnum == ClientCompressionMode.Deflate)
            {
                using (var ms = new MemoryStream())
                {
                    using (var cs = new DeflateStream(new MemoryStream(data), System.IO.Compression.CompressionMode.Decompress))
                    {
                        cs.CopyTo(ms);
                    }
                    data = ms.ToArray();
                }
            }
            else if (compressionModeEnum != ClientCompressionMode.None)
            {
                // A name that parses to a mode other than None, LZ4, GZip or Deflate throws
                // NotSupportedException. None returns the bytes unchanged.
                throw new NotSupportedException("Unsupported compression mode: " + compressionModeEnum.ToString());
            }

            return data;
        }

        /// <summary>
        /// Gets the Json serialization options specified on construction.
        /// </summary>
        protected ConnectionProviderJsonOptions JsonOptions
        {
            // Used by CreateRequestData and ReadResponse for the writer, serializer, reader and
            // parser settings; may be null.
            get { return _jsonOptions; }
        }

        /// <summary>
        /// Creates the request data.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="routerUri">The router uri.</param>
        /// <param name="defaultViewMode">The default view mode to use.</param>
        /// <param name="messageId"></param>
        /// <returns></returns>
        protected byte[] CreateRequestData(ActionInfoContext context, Uri routerUri, string defaultViewMode, out string messageId)
        {
            // A new GUID in "D" format per request: 36 characters with hyphens. ReadResponse
            // rejects a reply whose RelatesTo differs from it.
            messageId = Guid.NewGuid().ToString("D");

            // Obtained before the before-request handler runs, so the handler receives the same
            // correlation id that is written into the envelope.
            Guid correlationId = context.CorrelationProvider.GetCorrelationId();

            // Runs before any provider delegate is called or any JSON is written.
            context.Settings.BeforeRequestHandler?.Invoke(new ClientActionHelperBeforeRequestEventArgs(context, correlationId));

            // Each provider delegate is optional and runs once per request. A null or empty result
            // omits its option entry from the header.
            string notificationSubscriptionId = null;
            if (context.Settings.NotificationClientProvider != null)
            {
                notificationSubscriptionId = context.Settings.NotificationClientProvider();
            }

            string forwardedForHeader = null;
            if (context.Settings.ForwardedForProvider != null)
            {
                forwardedForHeader = context.Settings.ForwardedForProvider();
            }

            string userAgentHeader = null;
            if (context.Settings.UserAgentProvider != null)
            {
                userAgentHeader = context.Settings.UserAgentProvider();
            }

            using (var memoryStream = new MemoryStream())
            {
                var writerSettings = JsonOptions?.WriterSettings;
                IJsonWriter jsonWriter = null;
                // Writes straight into the memory stream. WriterSettings is null when no options
                // were given.
                jsonWriter = JsonUtilities.Default.CreateWriter(memoryStream, writerSettings);

                using (var disposable = DisposableWrapper.Create(jsonWriter))
                {
                    // Envelope shape:
                    // {"header":{"action","to","messageId","options":[...],"security":{[token],"timestamp":{...}}},"body":{one
                    // property per parameter}}. ReadResponse expects the reply in the same
                    // header-then-body order.
                    jsonWriter.WriteStartObject();
                    jsonWriter.WritePropertyName("header");
                    jsonWriter.WriteStartObject();
                    jsonWriter.WritePropertyName("action");
                    jsonWriter.WriteStringValue(context.Action.Action);
                    jsonWriter.WritePropertyName("to");
                    jsonWriter.WriteUriValue(routerUri);
                    jsonWriter.WritePropertyName("messageId");
                    jsonWriter.WriteStringValue(messageId);

                    // Options are name/value objects. ClientCorrelation is always the first entry,
                    // followed by the optional entries in this fixed order.
                    jsonWriter.WritePropertyName("options");
                    jsonWriter.WriteStartArray();

                    // Add client correlation id
                    jsonWriter.WriteStartObject();
                    jsonWriter.WritePropertyName("name");
                    jsonWriter.WriteStringValue("ClientCorrelation");
                    jsonWriter.WritePropertyName("value");
                    jsonWriter.WriteGuidValue(correlationId);
                    jsonWriter.WriteEndObject();

                    // Add notification subscription id (if there is one)
                    if (!string.IsNullOrEmpty(notificationSubscriptionId))
                    {
                        jsonWriter.WriteStartObject();
                        jsonWriter.WritePropertyName("name");
                        jsonWriter.WriteStringValue("NotificationSubscriptionId");
                        jsonWriter.WritePropertyName("value");
                        jsonWriter.WriteStringValue(notificationSubscriptionId);
                        jsonWriter.WriteEndObject();
                    }

                    // Add forwarded for (if there is one)
                    if (!string.IsNullOrEmpty(forwardedForHeader))
                    {
                        jsonWriter.WriteStartObject();
                        jsonWriter.WritePropertyName("name");
                        jsonWriter.WriteStringValue("ForwardedFor");
                        jsonWriter.WritePropertyName("value");
                        jsonWriter.WriteStringValue(forwardedForHeader);
                        jsonWriter.WriteEndObject();
                    }

                    // Add user agent (if there is one)
                    if (!string.IsNullOrEmpty(userAgentHeader))
                    {
                        jsonWriter.WriteStartObject();
                        jsonWriter.WritePropertyName("name");
                        jsonWriter.WriteStringValue("UserAgent");
                        jsonWriter.WritePropertyName("value");
                        jsonWriter.WriteStringValue(userAgentHeader);
                        jsonWriter.WriteEndObject();
                    }

                    jsonWriter.WriteEndArray();

                    jsonWriter.WritePropertyName("security");
                    jsonWriter.WriteStartObject();

                    // At most one token kind is written, tested in this order. Any other token
                    // type, or none, leaves the security object holding only the timestamp.
                    if (context.SecurityToken is InitHandshakeSecurityToken)
                    {
                        var secHeader = (InitHandshakeSecurityToken)context.SecurityToken;
                        jsonWriter.WritePropertyName("initToken");
                        jsonWriter.WriteStartObject();
                        jsonWriter.WritePropertyName("data");
                        jsonWriter.WriteStringValue(secHeader.Data);
                        jsonWriter.WritePropertyName("appId");
                        jsonWriter.WriteStringValue(secHeader.AppId);
                        // appVersion is omitted when null, while the other init token fields are
                        // always written.
                        if (secHeader.AppVersion != null)
                        {
                            jsonWriter.WritePropertyName("appVersion");
                            jsonWriter.WriteStringValue(secHeader.AppVersion);
                        }
                        jsonWriter.WritePropertyName("signature");
                        jsonWriter.WriteStringValue(secHeader.Signature);
                        jsonWriter.WriteEndObject();
                    }
                    else if (context.SecurityToken is SecurityTokenServiceSecurityToken)
                    {
                        var secHeader = (SecurityTokenServiceSecurityToken)context.SecurityToken;

                        jsonWriter.WritePropertyName("authenticationToken");
                        jsonWriter.WriteStartObject();
                        jsonWriter.WritePropertyName("data");
                        jsonWriter.WriteStringValue(secHeader.AuthData);
                        jsonWriter.WritePropertyName("appId");
                        jsonWriter.WriteStringValue(secHeader.AppId);
                        jsonWriter.WritePropertyName("sessionId");
                        jsonWriter.WriteStringValue(secHeader.SessionId);
                        jsonWriter.WritePropertyName("signature");
                        jsonWriter.WriteStringValue(secHeader.Signature);
                        jsonWriter.WriteEndObject();
                    }
                    else if (context.SecurityToken is TokenReferenceSecurityToken)
                    {
                        var secHeader = (TokenReferenceSecurityToken)context.SecurityToken;

                        jsonWriter.WritePropertyName("tokenReference");
                        jsonWriter.WriteStartObject();
                        jsonWriter.WritePropertyName("data");
                        // Only the reference string is sent for this token kind, with no
                        // signature.
                        jsonWriter.WriteStringValue(secHeader.TokenReference.Reference);
                        jsonWriter.WriteEndObject();
                    }

                    jsonWriter.WritePropertyName("timestamp");
                    jsonWriter.WriteStartObject();
                    jsonWriter.WritePropertyName("created");
                    // The window runs from now to about five minutes later, in UTC. The two UtcNow
                    // reads are separate, so expires lies roughly five minutes after created.
                    jsonWriter.WriteDateTimeValue(DateTime.UtcNow);
                    jsonWriter.WritePropertyName("expires");
                    jsonWriter.WriteDateTimeValue(DateTime.UtcNow.AddMinutes(5));
                    jsonWriter.WriteEndObject();

                    jsonWriter.WriteEndObject();
                    jsonWriter.WriteEndObject();

                    jsonWriter.WritePropertyName("body");
                    jsonWriter.WriteStartObject();
                    // Parameters are written in their declared order, as body properties named
                    // after each parameter.
                    for (int i = 0; i < context.Action.Parameters.Length; i++)
                    {
                        var param = context.Action.Parameters[i];
                        jsonWriter.WritePropertyName(param.Name);

                        object obj = param.ParameterValue;

                        // Only ServiceViewOptions and ServiceQueryOptions parameters get the
                        // default view mode, and only when the options are null or have no
                        // ViewMode.
                        if (param.ParameterType == typeof(ServiceViewOptions))
                        {
                            // if view mode is not set, use default view mode
                            var viewOpts = (ServiceViewOptions)obj;
                            if (viewOpts == null)
                            {
                                // A null options value is replaced for serialization only; the
                                // parameter itself keeps its null value.
                                obj = new ServiceViewOptions
                                {
                                    ViewMode = defaultViewMode
                                };
                            }
                            else if (String.IsNullOrEmpty(viewOpts.ViewMode))
                            {
                                // A caller-supplied options object is updated in place, so its
                                // ViewMode stays set to the default after the call.
                                viewOpts.ViewMode = defaultViewMode;
                            }
                        }
                        else if (param.ParameterType == typeof(ServiceQueryOptions))
                        {
                            // if view mode is not set, use default view mode
                            var viewOpts = (ServiceQueryOptions)obj;
                            if (viewOpts == null)
                            {
                                obj = new ServiceQueryOptions
                                {
                                    ViewMode = defaultViewMode
                                };
                            }
                            else if (String.IsNullOrEmpty(viewOpts.ViewMode))
                            {
                                viewOpts.ViewMode = defaultViewMode;
                            }
                        }

                        // Serialized with the declared parameter type, not the runtime type of the
                        // value.
                        CSJsonSerializer.Serialize(obj, param.ParameterType, jsonWriter, JsonOptions?.SerializerSettings);
                    }
                    jsonWriter.WriteEndObject();
                    jsonWriter.WriteEndObject();
                }

                // The bytes are copied out only after the writer's using block has ended.
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Advances the reader one token and throws when the input has ended. The checks in
        /// ReadResponse therefore fail with a message instead of reading past the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void AssertRead(IJsonReader reader)
        {
            bool success = reader.Read() != CSJsonReaderTokenType.None;
            if (!success)
            {
                throw new Exception("Expected more data");
            }
        }

        /// <summary>
        /// The opposite check: any token after the closing brace counts as trailing data and
        /// throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void AssertEndRead(IJsonReader reader)
        {
            bool success = reader.Read() != CSJsonReaderTokenType.None;
            if (success)
            {
                throw new Exception("Expected no data");
            }
        }

        /// <summary>
        /// Compares the current token without advancing the reader, so it always follows a read.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void AssertTokenType(IJsonReader reader, CSJsonReaderTokenType tokenType)
        {
            if (reader.TokenType != tokenType)
            {
                throw new Exception("Expected '" + tokenType.ToString() + "' tag, actual: " + reader.TokenType.ToString());
            }
        }

        /// <summary>
        /// Reads the response.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="json"></param>
        /// <param name="messageId">The message id of the associated request.</param>
        /// <param name="isSuccessStatusCode">Whether the http status code indicates a success</param>
        /// <returns></returns>
        /// <exception cref="T:System.InvalidOperationException"></exception>
        protected object ReadResponse(ActionInfoContext context, string json, string messageId, bool isSuccessStatusCode)
        {
            // ReturnType decides what the body is parsed into. ReplyAction, when set, must match
            // the action in the reply header.
            Type returnValueType = context.Action.ReturnType;
            string replyAction = context.Action.ReplyAction;
            JsonMessageHeader header = null;
            object returnValue = null;

            var readerSettings = JsonOptions?.ReaderSettings;
            var parserSettings = JsonOptions?.ParserSettings;

            // The reader walks the JSON string token by token, and the structure below is enforced
            // strictly: extra, missing or reordered top-level properties throw.
            IJsonReader jsonReader = JsonUtilities.Default.CreateReader(json, readerSettings);
            using (var disposable = DisposableWrapper.Create(jsonReader))
            {
                // read "{"
                AssertRead(jsonReader);
                AssertTokenType(jsonReader, CSJsonReaderTokenType.StartObject); // "{"

                // read "header"
                AssertRead(jsonReader);
                AssertTokenType(jsonReader, CSJsonReaderTokenType.PropertyName); // "header"
                string key = jsonReader.GetStringValue();
                if (!string.Equals("header", key, StringComparison.Ordinal))
                {
                    throw new Exception("Expected 'header' element.");
                }

                // The header is parsed from the current reader position into JsonMessageHeader;
                // the next read must yield the "body" property name.
                header = CSJsonParser.Parse<JsonMessageHeader>(jsonReader, parserSettings);

                // "body"
                AssertRead(jsonReader);
                AssertTokenType(jsonReader, CSJsonReaderTokenType.PropertyName); // "body"

                key = jsonReader.GetStringValue();
                if (!string.Equals("body", key, StringComparison.Ordinal))
                {
                    throw new Exception("Expected 'body' element.");
                }

                // Fault takes precedence: with IsFault set, the body is parsed as JsonMessageFault
                // regardless of status code or return type.
                if (header.IsFault)
                {
                    returnValue = CSJsonParser.Parse(jsonReader, typeof(JsonMessageFault), parserSettings);
                }
                else if (returnValueType == typeof(void) || !isSuccessStatusCode)
                {
                    // For void actions and non-2xx replies, the body must be a literal null. Any
                    // other value throws, and the caller reports it with the HTTP status.
                    AssertRead(jsonReader);
                    AssertTokenType(jsonReader, CSJsonReaderTokenType.Null);
                }
                else if (returnValueType != typeof(void))
                {
                    returnValue = CSJsonParser.Parse(jsonReader, returnValueType, parserSettings);
                }

                // The envelope's closing brace must follow the body value directly, and then the
                // input must end.
                AssertRead(jsonReader);
                AssertTokenType(jsonReader, CSJsonReaderTokenType.EndObject); // "}"

                // check whether more data is available
                AssertEndRead(jsonReader);
            }

            // These checks run only after the full envelope is read. An empty messageId skips the
            // RelatesTo comparison; otherwise a mismatch throws InvalidOperationException.
            if (!string.IsNullOrEmpty(messageId) && !string.Equals(header.RelatesTo, messageId, StringComparison.Ordinal))
            {
                throw new InvalidOperationException();
            }

            // The action comparison is skipped for faults, so a fault reply is accepted whatever
            // its action.
            if (!string.IsNullOrEmpty(replyAction) && !string.Equals(header.Action, replyAction, StringComparison.Ordinal) && !header.IsFault)
            {
                throw new InvalidOperationException();
            }

            // Timestamp checks apply only when the reply has a security header. A header without a
            // timestamp, or with values that do not match the pattern below, throws.
            if (header.Security != null)
            {
                if (header.Security.Timestamp == null)
                {
                    throw new InvalidOperationException();
                }

                // F allows zero to seven fractional second digits, and K allows an optional offset
                // or Z. RoundtripKind keeps the kind the text implies.
                if (!DateTime.TryParseExact(header.Security.Timestamp.Created, "yyyy-MM-ddTHH:mm:ss.FFFFFFFK", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out DateTime created))
                {
                    throw new InvalidOperationException();
                }
                if (!DateTime.TryParseExact(header.Security.Timestamp.Expires, "yyyy-MM-ddTHH:mm:ss.FFFFFFFK", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out DateTime expires))
                {
                    throw new InvalidOperationException();
                }

                // Both parsed values are brought to UTC, with unspecified kinds treated as UTC,
                // before they are compared with DateTime.UtcNow.
                created = CommonUtility.EnsureDateTime(created, DateTimeHandling.Utc, UnspecifiedDateTimeHandling.AssumeUtc);
                expires = CommonUtility.EnsureDateTime(expires, DateTimeHandling.Utc, UnspecifiedDateTimeHandling.AssumeUtc);

                // Tolerance is five minutes at both ends. With the clock at 12:00 UTC, a created
                // time of 12:05 or later, or an expires time of 11:55 or earlier, throws; created
                // 12:04 with expires 12:10 passes.
                const string ClockSkew = "00:05:00"; // 5 minutes clock skew
                var clockSkew = TimeSpan.Parse(ClockSkew, CultureInfo.InvariantCulture);
                if ((created >= (CommonUtility.AddToDateTime(DateTime.UtcNow, clockSkew))) || (expires <= (CommonUtility.SubtractFromDateTime(DateTime.UtcNow, clockSkew))))
                {
                    throw new InvalidOperationException("Security header is expired. From: " + created.ToString("yyyy-MM-dd HH:mm:ss.fff") + "TO: " + expires.ToString("yyyy-MM-dd HH:mm:ss.fff") + " Now: " + DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Determines whether the specified Http Status Code is a 'success'.
        /// </summary>
        /// <param name="httpStatusCode"></param>
        /// <returns></returns>
        public bool IsSuccessStatusCode(int httpStatusCode)
        {
            // This is as described by the MSDN documentation
            return (httpStatusCode >= 200) && (httpStatusCode < 300);
        }

        /// <summary>
        /// Handler callback. Pins are looked up by the request URI, so different routers can have
        /// different pins.
        /// </summary>
        private static bool ValidateServerCertificate(HttpRequestMessage message, X509Certificate2 certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // The lookup's boolean result is ignored and whatever the out value holds is passed
            // on. A null pin list means pinning is not applied.
            CertificatePinningThumbprintStore.Instance.TryGetThumbprints(message.RequestUri, out var certificatePinningThumbprints);

            return ValidateServerCertificate(certificate, chain, sslPolicyErrors, certificatePinningThumbprints);
        }

        /// <summary>
        /// Validates the server certificate and pinning rules.
        /// </summary>
        /// <param name="certificate">The certificate.</param>
        /// <param name="chain">The chain.</param>
        /// <param name="sslPolicyErrors">The SSL policy errors.</param>
        /// <param name="certificatePinningThumbprints">The certificate pinning thumbprints.</param>
        /// <returns></returns>
        protected static bool ValidateServerCertificate(X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors, byte[][] certificatePinningThumbprints)
        {
            // Used only in the log messages below.
            var chainPolicyString = string.Empty;
            // will be null when validating the client certificate
            if (chain != null && chain.ChainPolicy != null)
            {
                chainPolicyString = $"RevocationMode: {chain.ChainPolicy.RevocationMode}, RevocationFlag: {chain.ChainPolicy.RevocationFlag}, VerificationFlags: {chain.ChainPolicy.VerificationFlags}";
            }

            // Any reported policy error, such as a name mismatch, a missing certificate or chain
            // errors, fails validation after logging. Pinning is checked only when there are no
            // such errors.
            if (sslPolicyErrors != SslPolicyErrors.None)
            {
                // chain validation failed
                var chainStatusInformation = string.Empty;
                // Chain status lines are collected only when chain errors are among the reported
                // errors, one "Status: information" line per entry.
                if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateChainErrors) != 0 && chain != null && chain.ChainStatus != null)
                {
                    foreach (X509ChainStatus status in chain.ChainStatus)
                    {
                        if (!string.IsNullOrEmpty(chainStatusInformation))
                        {
                            chainStatusInformation += "\r\n";
                        }

                        chainStatusInformation += status.Status + ": " + status.StatusInformation;
                    }
                }

                var chainElementsInformation = string.Empty;
                // Lists each chain element that has status entries, headed by its subject, with
                // one line per status.
                for (int i = 0; i < chain.ChainElements.Count; i++)
                {
                    X509ChainElement element = chain.ChainElements[i];
                    if (element.ChainElementStatus != null && element.ChainElementStatus.Length > 0)
                    {
                        if (!string.IsNullOrEmpty(chainElementsInformation))
                        {
                            chainElementsInformation += "\r\n";
                        }

                        string name = string.Empty;
                        if (element.Certificate != null)
                        {
                            name = element.Certificate.Subject;
                        }

                        chainElementsInformation += name + ":";

                        foreach (X509ChainStatus status in element.ChainElementStatus)
                        {
                            // For a certificate that is outside its validity period, the line also
                            // shows the NotBefore - NotAfter range.
                            if (status.Status == X509ChainStatusFlags.NotTimeValid && element.Certificate != null)
                            {
                                chainElementsInformation += "\r\n" + status.Status + ": " + element.Certificate.NotBefore.ToString("yyyy-MM-dd HH:mm:ss") + " - " + element.Certificate.NotAfter.ToString("yyyy-MM-dd HH:mm:ss") + ": " + status.StatusInformation;
                            }
                            else
                            {
                                chainElementsInformation += "\r\n" + status.Status + ": " + status.StatusInformation;
                            }
                        }
                    }
                }

                // log error
                CSPlatformServicesClientConnectivity.ServerCertificateValidationFailedEvent.Log(certificate.Subject, chainPolicyString, sslPolicyErrors.ToString(), chainStatusInformation, chainElementsInformation);

                return false;
            }

            // Passes the chain's certificates in chain order; pinning succeeds if any of them
            // matches.
            if (!ValidateCertificateThumbprint(certificate, chain.ChainElements.Cast<X509ChainElement>().Select(ce => ce.Certificate).ToArray(), certificatePinningThumbprints))
            {
                return false;
            }

            // log event
            CSPlatformServicesClientConnectivity.ServerCertificateValidatedEvent.Log(certificate.Subject, chainPolicyString);

            // all is good
            return true;
        }

        /// <summary>
        /// Validates the certificate thumbprint as described by the certificatePinningThumbprints.
        /// </summary>
        /// <param name="certificate">The certificate.</param>
        /// <param name="chainCertificates"></param>
        /// <param name="certificatePinningThumbprints">The certificate pinning thumbprints.</param>
        /// <returns></returns>
        protected static bool ValidateCertificateThumbprint(X509Certificate certificate, X509Certificate2[] chainCertificates, byte[][] certificatePinningThumbprints)
        {
            // With pins configured, the certificate passes when any chain certificate's thumbprint
            // equals any pin, so pinning an intermediate or root accepts every leaf issued under
            // it. A non-null but empty pin array always fails.
            if (certificatePinningThumbprints != null)
            {
                foreach (var certificatePinningThumbprint in certificatePinningThumbprints)
                {
                    for (int i = 0; i < chainCertificates.Length; i++)
                    {
                        // Each thumbprint string is converted to bytes with GetByteArray before it
                        // is compared with the pin bytes.
                        if (CryptographyUtilities.AreByteArraysEqual(CryptographyUtilities.GetByteArray(chainCertificates[i].Thumbprint), certificatePinningThumbprint))
                        {
                            CSPlatformServicesClientConnectivity.CertificatePinningSuccessEvent.Log(certificate.Subject);
                            return true;
                        }
                    }
                }

                // pinning failed
                var certificateThumbprints = string.Empty;
                // On failure, builds one "subject | thumbprint" line per chain certificate, plus a
                // comma-separated list of the pins in hex, for the log.
                for (int i = 0; i < chainCertificates.Length; i++)
                {
                    var cert = chainCertificates[i];
                    if (!string.IsNullOrEmpty(certificateThumbprints))
                    {
                        certificateThumbprints += "\r\n";
                    }

                    var certString = cert.Subject + " | " + cert.Thumbprint;
                    certificateThumbprints += certString;
                }

                var certificatePinningThumbprintsString = string.Join(", ", certificatePinningThumbprints.Select(p => CryptographyUtilities.GetHexadecimalString(p, false)));

                // log error
                CSPlatformServicesClientConnectivity.CertificatePinningFailedEvent.Log(certificate.Subject, certificateThumbprints, certificatePinningThumbprintsString);

                return false;
            }

            // A null pin list passes, with an event recording that pinning was not applied.
            CSPlatformServicesClientConnectivity.CertificatePinningNotAppliedEvent.Log(certificate.Subject);
            return true;
        }

        /// <summary>
        /// Gets the context type.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="T:System.NotSupportedException">When the compression mode is not supported</exception>
        protected string GetContentType()
        {
            // Build the content type
            // For json without compression, use content-type: application/cs-app-services.json; charset=utf-8
            // For json with compression, use content-type: application/cs-app-services.json+deflate; charset=utf-8
            string contentType = "application/cs-app-services.json";
            // For example, GZip gives "application/cs-app-services.json+gzip; charset=utf-8" and
            // None gives "application/cs-app-services.json; charset=utf-8". DecompressData parses
            // this same layout.
            if (CompressionMode == ClientCompressionMode.LZ4 || CompressionMode == ClientCompressionMode.Deflate || CompressionMode == ClientCompressionMode.GZip)
            {
                contentType += "+" + CompressionMode.ToString().ToLowerInvariant();
            }
            else if (CompressionMode != ClientCompressionMode.None)
            {
                // Unknown modes throw. The constructor reaches this first, because it calls this
                // method.
                throw new NotSupportedException(CompressionMode.ToString());
            }

            contentType += "; charset=" + "utf-8";

            return contentType;
        }

        /// <summary>
        /// Gets the compression mode used by the connection provider.
        /// </summary>
        public ClientCompressionMode CompressionMode
        {
            // Fixed for the lifetime of the instance.
            get { return _compression; }
        }

        /// <summary>
        /// Gets the router uri.
        /// </summary>
        public sealed override Uri RouterUri
        {
            // Returns the URI checked in the constructor.
            get { return _routerUri; }
        }
    }
}
