/*
 * Runs the client's HTTP connection provider against an HttpListener on a free loopback port that
 * plays the router. The listener records the raw request body, reads the messageId and action out
 * of it and answers with a header-and-body envelope built by hand. Each test sets _answer to pick
 * the reply body for an action. A body containing a reason field is sent as a fault with status
 * 500. ClientActionHelper turns a contract call into that request and the reply into a result or
 * an exception.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;
using ZenreNor.PlatformServices.Allergy.Contracts;
using ZenreNor.PlatformServices.Client.Connectivity;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Connectivity;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Tests.Platform
{
    /// <summary>
    /// The client's HTTP transport: the JSON request that the connection provider builds, and the reply or fault it decodes,
    /// against a listener on 127.0.0.1.
    /// </summary>
    public sealed class TransportTests : IDisposable
    {
        /// <summary>
        /// Concrete provider with no compression, a plain HttpClientHandler and a scheme list of
        /// http, so it can reach the local listener.
        /// </summary>
        private sealed class Provider : HttpsConnectionProviderBase
        {
            public Provider(Uri uri) : base(uri, ClientCompressionMode.None, null, null, "Mobile", false, new[] { "http" },
                new MessageHandlerContructionData(() => new HttpClientHandler())) { }

            public override string ProviderId => "test";
        }

        private readonly HttpListener _listener = new HttpListener();
        private readonly Uri _router;
        /// <summary>
        /// Body of the last request received; each request overwrites it, so tests read it after
        /// their single call.
        /// </summary>
        private string _request;
        /// <summary>
        /// Set by each test before its call; given the request's action, it returns the reply body.
        /// </summary>
        private Func<string, string> _answer;

        public TransportTests()
        {
            // Binding to port 0 lets the OS choose a free port, which is read back and released so
            // HttpListener can claim it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _router = new Uri($"http://127.0.0.1:{port}/router");
            _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            _listener.Start();
            // Serving runs in the background for the class's lifetime; the discarded task ends
            // once the listener stops.
            _ = ServeAsync();
        }

        private async Task ServeAsync()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                // Close in Dispose makes GetContextAsync throw, which ends the loop quietly.
                try { ctx = await _listener.GetContextAsync(); } catch (Exception) { return; }
                using (var reader = new StreamReader(ctx.Request.InputStream)) _request = reader.ReadToEnd();
                var json = new CSDefaultJsonSerializer();
                // The messageId is echoed back as relatesTo in the reply header; if the pattern
                // does not match, Groups[1].Value is an empty string.
                string messageId = System.Text.RegularExpressions.Regex.Match(_request, "\"messageId\":\"([^\"]+)\"").Groups[1].Value;
                string action = System.Text.RegularExpressions.Regex.Match(_request, "\"action\":\"([^\"]+)\"").Groups[1].Value;
                string body = _answer(action);
                // A reply with a reason field becomes a fault: the header action is fault, isFault
                // is added and status 500 is sent. Otherwise the action gets a Response suffix,
                // e.g. .../GetAllergies becomes .../GetAllergiesResponse.
                bool fault = body.Contains("\"reason\"");
                var now = DateTime.UtcNow;
                // Security timestamp created now and expiring five minutes later, in UTC with
                // milliseconds.
                string stamp = "{\"timestamp\":{\"created\":\"" + now.ToString("yyyy-MM-ddTHH:mm:ss.fffZ") + "\",\"expires\":\"" + now.AddMinutes(5).ToString("yyyy-MM-ddTHH:mm:ss.fffZ") + "\"}}";
                // The action goes through the serializer, so it is written as a quoted, escaped
                // JSON string.
                string header = "{\"action\":" + json.Serialize(fault ? "fault" : action + "Response") + ",\"relatesTo\":\"" + messageId + "\"" + (fault ? ",\"isFault\":true" : "") + ",\"security\":" + stamp + "}";
                byte[] bytes = Encoding.UTF8.GetBytes("{\"header\":" + header + ",\"body\":" + body + "}");
                ctx.Response.StatusCode = fault ? 500 : 200;
                ctx.Response.ContentType = "application/cs-app-services.json; charset=utf-8";
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        public void Dispose() => _listener.Close();

        /// <summary>
        /// One allergy as a root collection in the serializer's JSON, used as the reply body.
        /// </summary>
        private static string Allergies()
        {
            var creator = new ExchangeObjectCreator();
            var key = creator.CreateObjectKey(new HiXObjectReference("ALLERGIE_ALLERGIE", "3"));
            creator.SetFieldValue(key, "ALLERGIE:Description", true, ExchangeFieldValueType.String, "Latex");
            return new CSDefaultJsonSerializer().Serialize(creator.CreateRootCollection(new[] { key }));
        }

        [Fact]
        public async Task CallGoesOutAsJsonAndTheReplyIsDecoded()
        {
            _answer = action => Allergies();
            var helper = new ClientActionHelper(new Provider(_router), null, new ClientActionHelperSettings());

            var result = await helper.Service<IAllergyServiceAsync>().GetAllergiesAsync(true, null);

            Assert.Equal("Latex", Assert.Single(result).GetValue<string>("ALLERGIE:Description"));
            // The raw request carries the contract's action path and the parameter under its
            // declared name.
            Assert.Contains("/IAllergyService/GetAllergies\"", _request);
            Assert.Contains("\"includeExpired\":true", _request);
        }

        [Fact]
        public async Task FaultIsThrownOrGivesTheDefaultWhenExceptionsAreOff()
        {
            _answer = action => "{\"reason\":\"Patient not found\"}";
            var provider = new Provider(_router);

            // With default settings the fault surfaces as HttpConnectionProviderException. The
            // reason may sit in either the message or the inner exception, so both are searched
            // below.
            var thrown = await Assert.ThrowsAsync<HttpConnectionProviderException>(() =>
                new ClientActionHelper(provider, null, new ClientActionHelperSettings()).Service<IAllergyServiceAsync>().GetAllergiesAsync(false, null));
            // ThrowExceptions false turns the same fault into a null result.
            var quiet = await new ClientActionHelper(provider, null, new ClientActionHelperSettings { ThrowExceptions = false })
                .Service<IAllergyServiceAsync>().GetAllergiesAsync(false, null);

            Assert.Contains("Patient not found", thrown.Message + thrown.InnerException?.Message);
            Assert.Null(quiet);
        }
    }
}
