// Stand-in for small namespaces of Mono.Android: Android.Util (logging to stderr, sizes, display metrics),
// Android.Net.Uri and the device's network (on or off, and the requests under way), Android.Provider.Settings (the device id, kept in the device folder), Android.Webkit's cookie
// store, and the framework's public resource ids and permission names (Android.Resource, Android.Manifest).
using System;
using System.IO;
using Android.Runtime;

namespace Android.Util
{
    /// <summary>
    /// The system log: each line goes to stderr as "LEVEL/tag: message".
    /// </summary>
    public static class Log
    {
        /// <summary>Logs a verbose message.</summary>
        public static int Verbose(string tag, string msg) => Write("V", tag, msg);

        /// <summary>Logs a debug message.</summary>
        public static int Debug(string tag, string msg) => Write("D", tag, msg);

        /// <summary>Logs an information message.</summary>
        public static int Info(string tag, string msg) => Write("I", tag, msg);

        /// <summary>Logs a warning.</summary>
        public static int Warn(string tag, string msg) => Write("W", tag, msg);

        /// <summary>Logs an error.</summary>
        public static int Error(string tag, string msg) => Write("E", tag, msg);

        private static int Write(string level, string tag, string msg)
        {
            var line = $"{level}/{tag}: {msg}";
            Console.Error.WriteLine(line);
            return line.Length;
        }
    }

    /// <summary>
    /// A width and height.
    /// </summary>
    public sealed class Size : Java.Lang.Object
    {
        /// <summary>For a width and height.</summary>
        public Size(int width, int height)
        {
            Width = width;
            Height = height;
        }

        /// <summary>The width.</summary>
        public int Width { get; }

        /// <summary>The height.</summary>
        public int Height { get; }
    }

    /// <summary>
    /// The attributes of a view in a layout file.
    /// </summary>
    public interface IAttributeSet : IJavaObject
    {
    }

    /// <summary>
    /// Units of a dimension.
    /// </summary>
    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
    }

    /// <summary>
    /// The display: 1080x2400 px at 420 dpi (density 2.625).
    /// </summary>
    public sealed class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>Pixels per dp.</summary>
        public float Density => 2.625f;

        /// <summary>Pixels per sp.</summary>
        public float ScaledDensity => 2.625f;

        /// <summary>The width in pixels.</summary>
        public int WidthPixels => 1080;

        /// <summary>The height in pixels.</summary>
        public int HeightPixels => 2400;
    }

    /// <summary>
    /// Dimension conversions.
    /// </summary>
    public static class TypedValue
    {
        /// <summary>A dimension in pixels.</summary>
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics) => unit switch
        {
            ComplexUnitType.Dip => value * metrics.Density,
            ComplexUnitType.Sp => value * metrics.ScaledDensity,
            _ => value,
        };
    }
}

namespace Android.Net
{
    /// <summary>
    /// The device's network: on, or off as in flight mode (the launcher's "network off"); while it is off, connections fail.
    /// </summary>
    public static class DeviceNetwork
    {
        /// <summary>Whether the device has its network.</summary>
        public static bool IsOn { get; private set; } = true;

        private static int _requests;

        /// <summary>Raised when the network goes on or off.</summary>
        public static event EventHandler Changed;

        /// <summary>Whether a request is under way on the network: sent, and its answer not yet read.</summary>
        public static bool IsBusy => System.Threading.Volatile.Read(ref _requests) > 0;

        /// <summary>Sends a request, counted as under way until its answer is read.</summary>
        public static async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> Carry(Func<System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage>> send)
        {
            System.Threading.Interlocked.Increment(ref _requests);
            try
            {
                var response = await send().ConfigureAwait(false);
                await response.Content.LoadIntoBufferAsync().ConfigureAwait(false);
                return response;
            }
            finally
            {
                System.Threading.Interlocked.Decrement(ref _requests);
            }
        }

        /// <summary>Turns the network on or off.</summary>
        public static void Turn(bool on)
        {
            IsOn = on;
            Changed?.Invoke(null, EventArgs.Empty);
        }
    }

    /// <summary>
    /// An immutable URI reference.
    /// </summary>
    public sealed class Uri : Java.Lang.Object
    {
        private readonly string _text;

        private Uri(string text)
        {
            _text = text;
        }

        /// <summary>Parses an encoded URI.</summary>
        public static Uri Parse(string uriString) => new Uri(uriString ?? throw new ArgumentNullException(nameof(uriString)));

        /// <summary>scheme:ssp#fragment from unencoded parts.</summary>
        public static Uri FromParts(string scheme, string ssp, string fragment) =>
            new Uri(scheme + ":" + System.Uri.EscapeDataString(ssp) + (fragment == null ? string.Empty : "#" + System.Uri.EscapeDataString(fragment)));

        public override string ToString() => _text;
    }
}

namespace Android.Provider
{
    using Android.Content;

    /// <summary>
    /// System settings.
    /// </summary>
    public static class Settings
    {
        /// <summary>The action that opens an application's details.</summary>
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";

        /// <summary>
        /// Secure system settings.
        /// </summary>
        public static class Secure
        {
            /// <summary>The device id's name: 16 hex digits, made once and kept in the device folder.</summary>
            public const string AndroidId = "android_id";

            /// <summary>A setting's value, or null.</summary>
            public static string GetString(ContentResolver resolver, string name)
            {
                if (name != AndroidId)
                {
                    return null;
                }

                var file = Path.Combine(DeviceStorage.Root, "android_id.txt");
                if (!File.Exists(file))
                {
                    var bytes = new byte[8];
                    using (var random = System.Security.Cryptography.RandomNumberGenerator.Create())
                    {
                        random.GetBytes(bytes);
                    }

                    File.WriteAllText(file, BitConverter.ToString(bytes).Replace("-", string.Empty).ToLowerInvariant());
                }

                return File.ReadAllText(file).Trim();
            }
        }
    }
}

namespace Android.Webkit
{
    /// <summary>
    /// The web views' cookie store: there is no web engine on this device, so it holds no cookies.
    /// </summary>
    public sealed class CookieManager : Java.Lang.Object
    {
        private CookieManager()
        {
        }

        /// <summary>The one store.</summary>
        public static CookieManager Instance { get; } = new CookieManager();

        /// <summary>The cookies for the URL, or null: none is stored.</summary>
        public string GetCookie(string url) => null;
    }
}

namespace Android
{
    /// <summary>
    /// The framework's public resource ids.
    /// </summary>
    public sealed class Resource
    {
        private Resource()
        {
        }

        /// <summary>
        /// Attribute ids.
        /// </summary>
        public sealed class Attribute
        {
            public const int ActionBarSize = 16843499;

            private Attribute()
            {
            }
        }
    }

    /// <summary>
    /// The framework's manifest names.
    /// </summary>
    public sealed class Manifest
    {
        private Manifest()
        {
        }

        /// <summary>
        /// Permission names.
        /// </summary>
        public sealed class Permission
        {
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string BluetoothConnect = "android.permission.BLUETOOTH_CONNECT";
            public const string BluetoothScan = "android.permission.BLUETOOTH_SCAN";
            public const string Camera = "android.permission.CAMERA";
            public const string RecordAudio = "android.permission.RECORD_AUDIO";

            private Permission()
            {
            }
        }
    }
}
