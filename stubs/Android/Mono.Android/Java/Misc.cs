// Stand-in for the java.io, java.net, java.nio and java.util types of Mono.Android that the app calls, written
// over their .NET counterparts (System.IO, HttpClient, Guid, CultureInfo).
using System;
using System.Globalization;
using System.IO;
using System.Net.Http;
using Java.Lang;

namespace Java.IO
{
    /// <summary>
    /// java.io.File: a path in the file system.
    /// </summary>
    public class File : Java.Lang.Object
    {
        /// <summary>For a path.</summary>
        public File(string pathname)
        {
            Path = pathname ?? throw new ArgumentNullException(nameof(pathname));
        }

        /// <summary>For a child of a directory.</summary>
        public File(File parent, string child) : this(System.IO.Path.Combine(parent.Path, child))
        {
        }

        /// <summary>The path as given.</summary>
        public string Path { get; }

        /// <summary>The full path.</summary>
        public string AbsolutePath => System.IO.Path.GetFullPath(Path);

        public override string ToString() => Path;
    }

    /// <summary>
    /// java.io.IOException.
    /// </summary>
    public class IOException : Java.Lang.Exception
    {
        /// <summary>With a message.</summary>
        public IOException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// java.io.FileNotFoundException.
    /// </summary>
    public class FileNotFoundException : IOException
    {
        /// <summary>For the missing file.</summary>
        public FileNotFoundException(string message) : base(message)
        {
        }
    }
}

namespace Java.Net
{
    /// <summary>
    /// java.net.URL.
    /// </summary>
    public class URL : Java.Lang.Object
    {
        private readonly Uri _uri;

        /// <summary>Parses an absolute URL.</summary>
        public URL(string spec)
        {
            _uri = new Uri(spec, UriKind.Absolute);
        }

        /// <summary>Opens a connection: an HTTPS one for https, an HTTP one for http.</summary>
        public URLConnection OpenConnection()
        {
            if (_uri.Scheme == Uri.UriSchemeHttps)
            {
                return new Javax.Net.Ssl.HttpsURLConnection(this);
            }

            if (_uri.Scheme == Uri.UriSchemeHttp)
            {
                return new HttpURLConnection(this);
            }

            throw new Java.IO.IOException("No handler for " + _uri.Scheme);
        }

        /// <summary>The URL as text.</summary>
        public string ToExternalForm() => _uri.AbsoluteUri;

        public override string ToString() => ToExternalForm();
    }

    /// <summary>
    /// java.net.URLConnection.
    /// </summary>
    public abstract class URLConnection : Java.Lang.Object
    {
        /// <summary>For a URL.</summary>
        protected URLConnection(URL url)
        {
            URL = url;
        }

        /// <summary>The URL connected to.</summary>
        public URL URL { get; }
    }

    /// <summary>
    /// An HTTP status code.
    /// </summary>
    public enum HttpStatus
    {
        Ok = 200,
    }

    /// <summary>
    /// java.net.HttpURLConnection: a GET request sent on Connect, its status, content type and body.
    /// </summary>
    public class HttpURLConnection : URLConnection
    {
        private static readonly HttpClient Client = new HttpClient();
        private readonly HttpRequestMessage _request;
        private HttpResponseMessage _response;

        /// <summary>For a URL.</summary>
        protected internal HttpURLConnection(URL url) : base(url)
        {
            _request = new HttpRequestMessage(HttpMethod.Get, url.ToExternalForm());
        }

        /// <summary>Adds a request header; only before Connect.</summary>
        public void SetRequestProperty(string key, string value)
        {
            if (_response != null)
            {
                throw new IllegalStateException("Already connected");
            }

            _request.Headers.TryAddWithoutValidation(key, value);
        }

        /// <summary>Sends the request; a second call does nothing.</summary>
        public void Connect()
        {
            if (_response == null)
            {
                try
                {
                    _response = Client.SendAsync(_request, HttpCompletionOption.ResponseHeadersRead).GetAwaiter().GetResult();
                }
                catch (HttpRequestException ex)
                {
                    throw new Java.IO.IOException(ex.Message);
                }
            }
        }

        /// <summary>The response status (connects first).</summary>
        public HttpStatus ResponseCode
        {
            get
            {
                Connect();
                return (HttpStatus)(int)_response.StatusCode;
            }
        }

        /// <summary>The response's Content-Type header, or null.</summary>
        public string ContentType
        {
            get
            {
                Connect();
                return _response.Content.Headers.ContentType?.ToString();
            }
        }

        /// <summary>The response body.</summary>
        public Stream InputStream
        {
            get
            {
                Connect();
                return _response.Content.ReadAsStreamAsync().GetAwaiter().GetResult();
            }
        }

        /// <summary>Releases the response.</summary>
        public void Disconnect()
        {
            _response?.Dispose();
        }
    }
}

namespace Java.Nio
{
    /// <summary>
    /// java.nio.ByteBuffer over a byte array, read from its position on.
    /// </summary>
    public sealed class ByteBuffer : Java.Lang.Object
    {
        private readonly byte[] _data;
        private int _position;

        internal ByteBuffer(byte[] data)
        {
            _data = data;
        }

        /// <summary>The bytes left to read.</summary>
        public int Remaining() => _data.Length - _position;

        /// <summary>Reads as many bytes as the destination holds.</summary>
        public ByteBuffer Get(byte[] dst)
        {
            if (dst.Length > Remaining())
            {
                throw new IllegalArgumentException("Buffer underflow");
            }

            Array.Copy(_data, _position, dst, 0, dst.Length);
            _position += dst.Length;
            return this;
        }
    }
}

namespace Java.Util
{
    /// <summary>
    /// java.util.UUID.
    /// </summary>
    public sealed class UUID : Java.Lang.Object
    {
        private readonly Guid _value;

        private UUID(Guid value)
        {
            _value = value;
        }

        /// <summary>Parses the 8-4-4-4-12 hex form.</summary>
        public static UUID FromString(string name) => new UUID(Guid.ParseExact(name, "D"));

        public override string ToString() => _value.ToString("D");

        public override bool Equals(object obj) => obj is UUID other && other._value == _value;

        public override int GetHashCode() => _value.GetHashCode();
    }

    /// <summary>
    /// java.util.Locale.
    /// </summary>
    public sealed class Locale : Java.Lang.Object
    {
        private readonly CultureInfo _culture;

        private Locale(CultureInfo culture)
        {
            _culture = culture;
        }

        /// <summary>The device's locale: the process's current culture.</summary>
        public static Locale Default => new Locale(CultureInfo.CurrentCulture);

        /// <summary>The Java form, language_COUNTRY (e.g. en_US), or the language alone; en_US for the invariant culture.</summary>
        public override string ToString() => _culture.Name.Length == 0 ? "en_US" : _culture.Name.Replace('-', '_');
    }
}

namespace Java.Util.Concurrent
{
    /// <summary>
    /// java.util.concurrent.Executor.
    /// </summary>
    public interface IExecutor : Android.Runtime.IJavaObject
    {
        /// <summary>Runs the command, now or later.</summary>
        void Execute(IRunnable command);
    }
}
