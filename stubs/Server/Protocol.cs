// Stand-in for the hospital's platform server (the real server can't be had and is not rebuilt): the client's own
// JSON protocol. Requests are read and replies written with the project's serializer (CSJsonParser/CSJsonSerializer),
// the content types and compression of HttpsConnectionProviderBase, and the operations that the client's generated
// proxies describe.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Component.Interface.Compression;
using ZenreNor.PlatformServices.Shared.Connectivity;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using LZ4Services = ZenreNor.PlatformServices.Client.Compression.CompressionServiceProvider;

namespace ZenreNor.Server
{
    /// <summary>
    /// One service operation as the client's proxies send it: the action address, the reply action, the named
    /// parameters with their declared types and the return type, with the contract method for its attributes.
    /// </summary>
    internal sealed class Operation
    {
        /// <summary>Contract and operation name, the last two segments of the action address ("IAllergyService/GetAllergies").</summary>
        public string Key { get; set; }

        /// <summary>The action info that the proxy builds for a call.</summary>
        public ActionInfo Info { get; set; }

        /// <summary>The class id of the result ([return: HiXClassId] on the contract method), or null.</summary>
        public string ResultClassId { get; set; }

        /// <summary>Whether the operation runs in the patient's context ([HiXPatientRequired], Required): the user's current patient's.</summary>
        public bool PatientRequired { get; set; }

        /// <summary>Whether the operation runs without a patient ([HiXPatientRequired(Null)], or Undefined): what it reads is the user's (the consult and nursing search histories).</summary>
        public bool PatientNull { get; set; }
    }

    /// <summary>
    /// The operations of every generated proxy in the client's assembly, found by calling each proxy method once
    /// with default arguments and keeping the action info it builds.
    /// </summary>
    internal static class Operations
    {
        private static readonly Dictionary<string, Operation> _byAction = Build();

        /// <summary>Number of operations known.</summary>
        public static int Count => _byAction.Count;

        /// <summary>The operation for an action address, or null.</summary>
        public static Operation Find(string action)
        {
            return action != null && _byAction.TryGetValue(action, out var operation) ? operation : null;
        }

        /// <summary>The operation of an operation key ("IAllergyService/GetAllergies") or action address, or null.</summary>
        public static Operation Named(string operation) => Find(operation) ?? _byAction.Values.FirstOrDefault(o => o.Key == operation);

        /// <summary>Whether an operation (by key, in any of its contracts' forms: the nursing search history's synchronous one) runs without a patient.</summary>
        public static bool RunsWithoutPatient(string operation) => Find(operation)?.PatientNull == true || _byAction.Values.Any(o => o.Key == operation && o.PatientNull);

        /// <summary>Whether an operation key ("IAllergyService/GetAllergies") or action address is known.</summary>
        public static bool IsKnown(string operation)
        {
            return operation != null && (_byAction.ContainsKey(operation) || _byAction.Values.Any(o => o.Key == operation));
        }

        /// <summary>Whether a service contract exists with all the given operations (the farm information check).</summary>
        public static bool Exists(string serviceName, IEnumerable<string> operationNames)
        {
            var keys = new HashSet<string>(_byAction.Values.Select(o => o.Key), StringComparer.Ordinal);
            if (!keys.Any(k => k.StartsWith(serviceName + "/", StringComparison.Ordinal)))
            {
                return false;
            }

            return (operationNames ?? Enumerable.Empty<string>()).All(name => keys.Contains(serviceName + "/" + name));
        }

        private static Dictionary<string, Operation> Build()
        {
            var result = new Dictionary<string, Operation>(StringComparer.Ordinal);
            var proxies = typeof(ActionInfo).Assembly.GetTypes()
                .Where(t => t.Namespace == "ZenreNor.PlatformServices.ProxyAssembly.Proxies" && t.IsClass
                            && t.GetMethod("NewProxy", BindingFlags.Public | BindingFlags.Static) != null);

            foreach (var proxyType in proxies)
            {
                ActionInfo captured = null;
                Func<ActionInfo, object> work = info => { captured = info; throw new OperationCanceledException(); };
                Func<ActionInfo, Task<object>> workAsync = info => { captured = info; throw new OperationCanceledException(); };
                object proxy;
                try
                {
                    proxy = proxyType.GetMethod("NewProxy", BindingFlags.Public | BindingFlags.Static).Invoke(null, new object[] { work, workAsync });
                }
                catch (Exception)
                {
                    continue;
                }

                foreach (var contract in proxyType.GetInterfaces().Where(i => i != typeof(IServiceProxy)))
                {
                    foreach (var method in contract.GetMethods())
                    {
                        captured = null;
                        var arguments = method.GetParameters().Select(p => p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray();
                        try
                        {
                            method.Invoke(proxy, arguments);
                        }
                        catch (Exception)
                        {
                            // The work function throws once the action info is captured.
                        }

                        if (captured?.Action == null || result.ContainsKey(captured.Action))
                        {
                            continue;
                        }

                        var segments = captured.Action.TrimEnd('/').Split('/');
                        result.Add(captured.Action, new Operation
                        {
                            Key = segments[segments.Length - 2] + "/" + segments[segments.Length - 1],
                            Info = captured,
                            ResultClassId = method.ReturnParameter.GetCustomAttributes<HiXClassIdAttribute>().FirstOrDefault()?.ClassId,
                            PatientRequired = method.GetCustomAttribute<HiXPatientRequiredAttribute>()?.PatientRequired == HiXPatientRequiredType.Required,
                            PatientNull = method.GetCustomAttribute<HiXPatientRequiredAttribute>()?.PatientRequired is HiXPatientRequiredType.Null or HiXPatientRequiredType.Undefined
                        });
                    }
                }
            }

            return result;
        }
    }

    #region Header classes (the request header as HttpsConnectionProviderBase.CreateRequestData writes it)

    [CSJsonObject(DisableMissingOptionalMemberLogMessage = true)]
    internal sealed class RequestHeader
    {
        [CSJsonProperty(Name = "action", IsRequired = true)] public string Action { get; set; }
        [CSJsonProperty(Name = "to", IsRequired = false)] public string To { get; set; }
        [CSJsonProperty(Name = "messageId", IsRequired = false)] public string MessageId { get; set; }
        [CSJsonProperty(Name = "options", IsRequired = false)] public List<RequestHeaderOption> Options { get; set; }
        [CSJsonProperty(Name = "security", IsRequired = true)] public RequestSecurity Security { get; set; }
    }

    [CSJsonObject(DisableMissingOptionalMemberLogMessage = true)]
    internal sealed class RequestHeaderOption
    {
        [CSJsonProperty(Name = "name", IsRequired = true)] public string Name { get; set; }
        [CSJsonProperty(Name = "value", IsRequired = true)] public string Value { get; set; }
    }

    [CSJsonObject(DisableMissingOptionalMemberLogMessage = true)]
    internal sealed class RequestSecurity
    {
        [CSJsonProperty(Name = "timestamp", IsRequired = true)] public RequestTimestamp Timestamp { get; set; }
        [CSJsonProperty(Name = "initToken", IsRequired = false)] public InitTokenHeader InitToken { get; set; }
        [CSJsonProperty(Name = "authenticationToken", IsRequired = false)] public AuthenticationTokenHeader AuthenticationToken { get; set; }
        [CSJsonProperty(Name = "tokenReference", IsRequired = false)] public TokenReferenceHeader TokenReference { get; set; }
    }

    [CSJsonObject(DisableMissingOptionalMemberLogMessage = true)]
    internal sealed class RequestTimestamp
    {
        [CSJsonProperty(Name = "created", IsRequired = true)] public string Created { get; set; }
        [CSJsonProperty(Name = "expires", IsRequired = true)] public string Expires { get; set; }
    }

    [CSJsonObject(DisableMissingOptionalMemberLogMessage = true)]
    internal sealed class InitTokenHeader
    {
        [CSJsonProperty(Name = "data", IsRequired = true)] public string Data { get; set; }
        [CSJsonProperty(Name = "appId", IsRequired = true)] public string AppId { get; set; }
        [CSJsonProperty(Name = "appVersion", IsRequired = false)] public string AppVersion { get; set; }
        [CSJsonProperty(Name = "signature", IsRequired = true)] public string Signature { get; set; }
    }

    [CSJsonObject(DisableMissingOptionalMemberLogMessage = true)]
    internal sealed class AuthenticationTokenHeader
    {
        [CSJsonProperty(Name = "data", IsRequired = true)] public string Data { get; set; }
        [CSJsonProperty(Name = "appId", IsRequired = true)] public string AppId { get; set; }
        [CSJsonProperty(Name = "sessionId", IsRequired = true)] public string SessionId { get; set; }
        [CSJsonProperty(Name = "signature", IsRequired = true)] public string Signature { get; set; }
    }

    [CSJsonObject(DisableMissingOptionalMemberLogMessage = true)]
    internal sealed class TokenReferenceHeader
    {
        [CSJsonProperty(Name = "data", IsRequired = true)] public string Data { get; set; }
    }

    #endregion

    /// <summary>A decoded request: its header, operation and arguments (by parameter name).</summary>
    internal sealed class Request
    {
        public RequestHeader Header { get; set; }
        public Operation Operation { get; set; }
        public Dictionary<string, object> Arguments { get; } = new Dictionary<string, object>(StringComparer.Ordinal);
        public ClientCompressionMode Compression { get; set; }

        /// <summary>The argument of a parameter, or null.</summary>
        public object this[string name] => Arguments.TryGetValue(name, out var value) ? value : null;
    }

    /// <summary>A fault for the client: the reason, the detail (an IPlatformServicesFault) and the HTTP status.</summary>
    internal sealed class FaultException : Exception
    {
        public FaultException(string reason, IPlatformServicesFault detail, int status = 500) : base(reason)
        {
            Detail = detail;
            Status = status;
        }

        public IPlatformServicesFault Detail { get; }
        public int Status { get; }
    }

    /// <summary>
    /// Reads requests and writes replies as the client's connection provider expects them: content type
    /// application/cs-app-services.json[+deflate|+gzip|+lz4]; charset=utf-8, a header first (reply action, relatesTo =
    /// the request's messageId, a security timestamp valid for five minutes, isFault for faults), then the body.
    /// </summary>
    internal static class Protocol
    {
        private const string MediaType = "application/cs-app-services.json";

        /// <summary>Whether a content type is the service protocol's.</summary>
        public static bool IsServiceCall(string contentType)
        {
            return contentType != null && contentType.StartsWith(MediaType, StringComparison.Ordinal);
        }

        /// <summary>Decompresses and decodes a request; the body's parameters are parsed as the operation declares them.</summary>
        public static Request Read(byte[] data, string contentType)
        {
            var request = new Request { Compression = GetCompression(contentType) };
            var json = Encoding.UTF8.GetString(Decompress(data, request.Compression));
            var reader = JsonUtilities.Default.CreateReader(json);
            using (DisposableWrapper.Create(reader))
            {
                Expect(reader, CSJsonReaderTokenType.StartObject);
                ExpectProperty(reader, "header");
                request.Header = CSJsonParser.Parse<RequestHeader>(reader);
                request.Operation = Operations.Find(request.Header.Action)
                                    ?? throw new FaultException("Unknown action: " + request.Header.Action, new CSPlatformServicesExceptionFault("Unknown action"));
                ExpectProperty(reader, "body");
                Expect(reader, CSJsonReaderTokenType.StartObject);
                while (reader.Read() == CSJsonReaderTokenType.PropertyName)
                {
                    var name = reader.GetStringValue();
                    var parameter = request.Operation.Info.Parameters.FirstOrDefault(p => p.Name == name)
                                    ?? throw new FaultException("Unknown parameter '" + name + "' of " + request.Operation.Key, new CSPlatformServicesExceptionFault("Unknown parameter"));
                    request.Arguments[name] = CSJsonParser.Parse(reader, parameter.ParameterType);
                }
            }

            return request;
        }

        /// <summary>Writes a reply with the operation's return value.</summary>
        public static byte[] WriteReply(Request request, object result, out string contentType)
        {
            var info = request.Operation.Info;
            return Write(request, info.ReplyAction, false, writer =>
            {
                if (info.ReturnType == typeof(void) || result == null)
                {
                    writer.WriteNullValue();
                }
                else
                {
                    CSJsonSerializer.Serialize(result, info.ReturnType, writer);
                }
            }, out contentType);
        }

        /// <summary>Writes a fault: {"reason": ..., "detail": the IPlatformServicesFault with its type}.</summary>
        public static byte[] WriteFault(Request request, FaultException fault, out string contentType)
        {
            return Write(request, "fault", true, writer =>
            {
                writer.WriteStartObject();
                writer.WritePropertyName("reason");
                writer.WriteStringValue(fault.Message);
                if (fault.Detail != null)
                {
                    writer.WritePropertyName("detail");
                    CSJsonSerializer.Serialize(fault.Detail, typeof(IPlatformServicesFault), writer);
                }

                writer.WriteEndObject();
            }, out contentType);
        }

        private static byte[] Write(Request request, string action, bool isFault, Action<IJsonWriter> body, out string contentType)
        {
            byte[] json;
            using (var stream = new MemoryStream())
            {
                var writer = JsonUtilities.Default.CreateWriter(stream);
                using (DisposableWrapper.Create(writer))
                {
                    var now = DateTime.UtcNow;
                    writer.WriteStartObject();
                    writer.WritePropertyName("header");
                    writer.WriteStartObject();
                    writer.WritePropertyName("action");
                    writer.WriteStringValue(action);
                    writer.WritePropertyName("relatesTo");
                    writer.WriteStringValue(request?.Header?.MessageId);
                    if (isFault)
                    {
                        writer.WritePropertyName("isFault");
                        writer.WriteBooleanValue(true);
                    }

                    writer.WritePropertyName("security");
                    writer.WriteStartObject();
                    writer.WritePropertyName("timestamp");
                    writer.WriteStartObject();
                    writer.WritePropertyName("created");
                    writer.WriteStringValue(now.ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture));
                    writer.WritePropertyName("expires");
                    writer.WriteStringValue(now.AddMinutes(5).ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture));
                    writer.WriteEndObject();
                    writer.WriteEndObject();
                    writer.WriteEndObject();
                    writer.WritePropertyName("body");
                    body(writer);
                    writer.WriteEndObject();
                }

                json = stream.ToArray();
            }

            var compression = request?.Compression ?? ClientCompressionMode.None;
            contentType = MediaType + (compression == ClientCompressionMode.None ? "" : "+" + compression.ToString().ToLowerInvariant()) + "; charset=utf-8";
            return Compress(json, compression);
        }

        /// <summary>The compression that a content type names ("+gzip" and so on; none without a suffix).</summary>
        public static ClientCompressionMode GetCompression(string contentType)
        {
            int semicolon = contentType.IndexOf(';');
            var suffix = (semicolon < 0 ? contentType : contentType.Substring(0, semicolon)).Substring(MediaType.Length).Trim();
            if (suffix.Length == 0)
            {
                return ClientCompressionMode.None;
            }

            if (suffix[0] != '+' || !Enum.TryParse(suffix.Substring(1), true, out ClientCompressionMode mode))
            {
                throw new FaultException("Unexpected content type: " + contentType, new CSPlatformServicesExceptionFault("Unexpected content type"), 415);
            }

            return mode;
        }

        private static byte[] Decompress(byte[] data, ClientCompressionMode mode)
        {
            switch (mode)
            {
                case ClientCompressionMode.None:
                    return data;
                case ClientCompressionMode.LZ4:
                    return LZ4Services.Instance.GetService<ILZ4Compression>().Decompress(data);
                default:
                    using (var output = new MemoryStream())
                    {
                        using (var input = mode == ClientCompressionMode.GZip
                                   ? (Stream)new GZipStream(new MemoryStream(data), CompressionMode.Decompress)
                                   : new DeflateStream(new MemoryStream(data), CompressionMode.Decompress))
                        {
                            input.CopyTo(output);
                        }

                        return output.ToArray();
                    }
            }
        }

        private static byte[] Compress(byte[] data, ClientCompressionMode mode)
        {
            switch (mode)
            {
                case ClientCompressionMode.None:
                    return data;
                case ClientCompressionMode.LZ4:
                    return LZ4Services.Instance.GetService<ILZ4Compression>().Compress(data);
                default:
                    using (var output = new MemoryStream())
                    {
                        using (var stream = mode == ClientCompressionMode.GZip
                                   ? (Stream)new GZipStream(output, CompressionLevel.Fastest, true)
                                   : new DeflateStream(output, CompressionLevel.Fastest, true))
                        {
                            stream.Write(data, 0, data.Length);
                        }

                        return output.ToArray();
                    }
            }
        }

        private static void Expect(IJsonReader reader, CSJsonReaderTokenType type)
        {
            if (reader.Read() != type)
            {
                throw new FaultException("Malformed request: expected " + type + ", found " + reader.TokenType, new CSPlatformServicesExceptionFault("Malformed request"), 400);
            }
        }

        private static void ExpectProperty(IJsonReader reader, string name)
        {
            Expect(reader, CSJsonReaderTokenType.PropertyName);
            if (reader.GetStringValue() != name)
            {
                throw new FaultException("Malformed request: expected '" + name + "'", new CSPlatformServicesExceptionFault("Malformed request"), 400);
            }
        }
    }
}
