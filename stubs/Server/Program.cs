// Stand-in for the hospital's platform server (the real server can't be had and is not rebuilt): an HTTP server on
// 127.0.0.1 that answers the app's enrollment request (GET .../v2.0/enrollments/{id}) and its service calls (POST of
// the client's JSON protocol): the security token service for the users in its data file, every other operation from
// the records in its data file.
//
//     dotnet run --project stubs/Server -- --port 5080 --data stubs/Server/data.json [--keys FILE]
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Reactive.Disposables;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.Serialization;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using ZenreNor.Mobile.Modules.Enrollment.Publics;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Models;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Server
{
    /// <summary>Starts the stand-in and serves requests until it is stopped.</summary>
    public static class Program
    {
        private static readonly object _lock = new object();
        private static Store _store;
        private static SecurityTokenService _sts;
        private static string _baseUrl;

        private static int Main(string[] args)
        {
            string Option(string name) => args.SkipWhile(a => a != name).Skip(1).FirstOrDefault();
            if (!int.TryParse(Option("--port"), out int port) || Option("--data") == null)
            {
                Console.Error.WriteLine("usage: dotnet run --project stubs/Server -- --port PORT --data FILE [--keys FILE]");
                return 2;
            }

            using (Start(port, Option("--data"), Option("--keys")))
            {
                Thread.Sleep(Timeout.Infinite);
            }

            return 0;
        }

        /// <summary>
        /// Forgets the tokens that the stand-in issued, as a restarted server has (its data and posts stay): the sessions
        /// that devices stored are then unknown to it.
        /// </summary>
        public static void ForgetTokens(string keysPath = null) =>
            _sts = new SecurityTokenService(Keys.LoadOrCreate(keysPath ?? Path.Combine(AppContext.BaseDirectory, "keys.json")), _store);

        /// <summary>
        /// Starts the stand-in on the port of 127.0.0.1 with the data file (and keys file, else keys.json beside the
        /// program); it serves until the result is disposed. Called again, it serves the same data, tokens and posts.
        /// </summary>
        public static IDisposable Start(int port, string dataPath, string keysPath = null)
        {
            keysPath ??= Path.Combine(AppContext.BaseDirectory, "keys.json");
            var keys = Keys.LoadOrCreate(keysPath);
            if (_store == null)
            {
                _store = Store.Load(dataPath);
                _sts = new SecurityTokenService(keys, _store);
            }

            _baseUrl = "https://127.0.0.1:" + port + "/";

            // The app's transport speaks HTTPS only: a TLS front on the port hands each connection's plain bytes to
            // the listener on a free inner port.
            var inner = new TcpListener(IPAddress.Loopback, 0);
            inner.Start();
            int innerPort = ((IPEndPoint)inner.LocalEndpoint).Port;
            inner.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + innerPort + "/");
            listener.Start();
            var front = new TcpListener(IPAddress.Loopback, port);
            front.Start();
            Observe(Task.Run(() => ServeTls(front, keys.TlsCertificate, innerPort)));
            var trustPath = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(keysPath)), "tls-root.pem");
            File.WriteAllText(trustPath, PemEncoding.WriteString("CERTIFICATE", keys.TlsRootCertificate) + "\n");
            Console.WriteLine("Server stand-in on " + _baseUrl + " (" + Operations.Count + " operations, " + _store.Users.Count + " users, "
                              + _store.Patients.Count + " patients; data " + dataPath + ", keys " + keysPath + ")");
            Console.WriteLine("  service calls: POST " + _baseUrl + " (any path); enrollment: GET " + _baseUrl + "api/v2.0/enrollments/{id}");
            Console.WriteLine("  token service root thumbprint " + keys.RootThumbprint);
            Console.WriteLine("  HTTPS root for the device's trust store: " + trustPath + " (e.g. SSL_CERT_FILE=" + trustPath + ")");
            foreach (var unknown in _store.RecordOperations.Where(o => !Operations.IsKnown(o)))
            {
                Console.WriteLine("  warning: no operation " + unknown + " in the client's proxies; its records answer nothing");
            }

            Observe(Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    var context = await listener.GetContextAsync();
                    _ = Task.Run(() => Serve(context));
                }
            }));
            return Disposable.Create(() =>
            {
                front.Stop();
                listener.Close();
            });
        }

        /// <summary>The TLS front: each connection is decrypted and piped to the inner listener, both ways.</summary>
        private static async Task ServeTls(TcpListener front, X509Certificate2 certificate, int innerPort)
        {
            while (true)
            {
                var client = await front.AcceptTcpClientAsync();
                _ = Task.Run(async () =>
                {
                    using (client)
                    using (var tls = new SslStream(client.GetStream()))
                    using (var plain = new TcpClient())
                    {
                        try
                        {
                            await tls.AuthenticateAsServerAsync(certificate);
                            await plain.ConnectAsync(IPAddress.Loopback, innerPort);
                            var stream = plain.GetStream();
                            var pipes = new[] { tls.CopyToAsync(stream), stream.CopyToAsync(tls) };
                            Array.ForEach(pipes, Observe);
                            await Task.WhenAny(pipes);
                        }
                        catch (Exception e) when (e is IOException || e is AuthenticationException || e is SocketException)
                        {
                            Console.WriteLine("  TLS connection ended: " + e.Message);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Sees the fault of a pipe or loop that a closed connection or listener ends, so that it does not reach the
        /// handler of unobserved faults of the process (the app's, when the stand-in runs in a test process).
        /// </summary>
        private static void Observe(Task task) => task.ContinueWith(t => t.Exception, TaskContinuationOptions.OnlyOnFaulted);

        private static void Serve(HttpListenerContext context)
        {
            try
            {
                lock (_lock)
                {
                    if (context.Request.HttpMethod == "POST" && Protocol.IsServiceCall(context.Request.ContentType))
                    {
                        ServeCall(context);
                    }
                    else if (context.Request.HttpMethod == "GET" && context.Request.Url.AbsolutePath.Contains("/enrollments/"))
                    {
                        ServeEnrollment(context);
                    }
                    else if (context.Request.HttpMethod == "POST" && context.Request.Url.AbsolutePath.EndsWith("/logging/logon", StringComparison.Ordinal))
                    {
                        // The enrollment service's log of successful log-ons (the app's LogSuccessfulLogonServiceCallDefinition).
                        Console.WriteLine("POST logging/logon");
                        Send(context, 200, "text/plain; charset=utf-8", new byte[0]);
                    }
                    else
                    {
                        Send(context, 404, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes("Not found"));
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("  failed: " + e);
                try
                {
                    context.Response.Abort();
                }
                catch (Exception)
                {
                    // The connection is gone already.
                }
            }
        }

        /// <summary>A service call: the token service's operations, else the caller's token is checked and the store answers.</summary>
        private static void ServeCall(HttpListenerContext context)
        {
            Request request = null;
            byte[] reply;
            string contentType;
            int status = 200;
            try
            {
                byte[] body;
                using (var memory = new MemoryStream())
                {
                    context.Request.InputStream.CopyTo(memory);
                    body = memory.ToArray();
                }

                request = Protocol.Read(body, context.Request.ContentType);
                Console.WriteLine("POST " + request.Operation.Key);
                if (!_sts.TryAnswer(request, out object result))
                {
                    var session = _sts.Authenticate(request);
                    result = request.Operation.Key == "IFarmInformationService/OperationContractExists" && !_store.HasRecord(request, session)
                        ? Operations.Exists((string)request["serviceName"], (string[])request["operationNames"])
                        : _store.Answer(request, session);
                }

                reply = Protocol.WriteReply(request, result, out contentType);
            }
            catch (Exception e)
            {
                var fault = e as FaultException ?? new FaultException(e.Message, new CSPlatformServicesUnhandledExceptionFault());
                Console.WriteLine("  fault: " + fault.Message + (fault == e ? "" : " " + e));
                reply = Protocol.WriteFault(request, fault, out contentType);
                status = fault.Status;
            }

            Send(context, status, contentType, reply);
        }

        /// <summary>
        /// The enrollment request: GET .../v2.0/enrollments/{enrollment id} with the encoded enrollment string as Basic
        /// credentials. Answers the enrollment of the user whose enrollment id it is, when the credentials carry the
        /// user's access code: 404 for an unknown enrollment, 401 without the access code.
        /// </summary>
        private static void ServeEnrollment(HttpListenerContext context)
        {
            var id = Uri.UnescapeDataString(context.Request.Url.AbsolutePath.TrimEnd('/').Split('/').Last());
            Console.WriteLine("GET enrollment " + id);
            var user = _store.Users.FirstOrDefault(u => u.EnrollmentId != null && u.EnrollmentId == id);
            if (user == null)
            {
                Console.WriteLine("  unknown enrollment");
                Send(context, 404, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes("Unknown enrollment"));
                return;
            }

            var authorization = context.Request.Headers["Authorization"] ?? "";
            string credentials;
            try
            {
                credentials = authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase) ? Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6).Trim())) : "";
            }
            catch (FormatException)
            {
                credentials = authorization.Substring(Math.Min(6, authorization.Length));
            }

            if (user.AccessCode == null || !credentials.Contains(user.AccessCode, StringComparison.Ordinal))
            {
                Console.WriteLine("  refused: the credentials do not carry the enrollment's access code");
                Send(context, 401, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes("Enrollment refused"));
                return;
            }

            var environment = _store.Environment;
            string Env(string name, string fallback) => environment?.TryGetProperty(name, out var v) == true && v.GetString() is string s ? s : fallback;
            var url = Env("url", _baseUrl);
            var reply = new EnrollmentReply
            {
                Id = id,
                ProviderId = Env("providerId", "STANDIN"),
                UserDescription = user.DisplayName ?? user.Name,
                UserName = user.Name,
                Status = "Approved",
                AppId = context.Request.Headers["x-csappid"],
                Message = "",
                DeviceId = "",
                HealthcareInstitutionName = _store.Institution,
                LdapUserCode = user.UserCode,
                Configuration = new EnrollmentResponseConfiguration
                {
                    EnrollmentProviderId = Env("providerId", "STANDIN"),
                    Environments = new System.Collections.Generic.List<EnrollmentResponseEnrolledEnvironment>
                    {
                        new EnrollmentResponseEnrolledEnvironment
                        {
                            Id = Env("id", "STANDIN"),
                            Internet = true,
                            Intranet = true,
                            Environment = new EnrollmentResponseHasEnvironment
                            {
                                Id = Env("id", "STANDIN"),
                                Name = Env("name", "Stand-in"),
                                Description = Env("description", "Server stand-in"),
                                Internet = url,
                                Intranet = url
                            },
                            Tenant = user.Tenant is JsonElement tenant ? new EnrollmentResponseTenant
                            {
                                TenantId = tenant.TryGetProperty("tenantId", out var t) ? t.GetString() : null,
                                ClientId = tenant.TryGetProperty("clientId", out var c) ? c.GetString() : null,
                                Resource = tenant.TryGetProperty("resource", out var r) ? r.GetString() : null
                            } : null
                        }
                    }
                }
            };
            Console.WriteLine("  enrolled " + user.Name);
            Send(context, 200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(new CSDefaultJsonSerializer().Serialize(reply)));
        }

        private static void Send(HttpListenerContext context, int status, string contentType, byte[] body)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    /// <summary>
    /// The enrollment service's answer (the members of IResponseEnrollmentObject and ILdapResponseEnrollmentObject, in
    /// the camel-case names that the enrollment DTOs beside them use), written with the project's serializer.
    /// </summary>
    [DataContract(Namespace = Constants.DtoNamespace)]
    internal sealed class EnrollmentReply
    {
        [DataMember(Name = "id")] public string Id { get; set; }
        [DataMember(Name = "providerId")] public string ProviderId { get; set; }
        [DataMember(Name = "userDescription")] public string UserDescription { get; set; }
        [DataMember(Name = "userName")] public string UserName { get; set; }
        [DataMember(Name = "status")] public string Status { get; set; }
        [DataMember(Name = "additionalInformation")] public string AdditionalInformation { get; set; }
        [DataMember(Name = "appId")] public string AppId { get; set; }
        [DataMember(Name = "message")] public string Message { get; set; }
        [DataMember(Name = "deviceId")] public string DeviceId { get; set; }
        [DataMember(Name = "configuration")] public EnrollmentResponseConfiguration Configuration { get; set; }
        [DataMember(Name = "healthcareInstitutionName")] public string HealthcareInstitutionName { get; set; }
        [DataMember(Name = "ldapUserCode")] public string LdapUserCode { get; set; }
    }
}
