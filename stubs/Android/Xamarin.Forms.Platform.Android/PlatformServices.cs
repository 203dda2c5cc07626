// Stand-in for the device services that Xamarin.Forms' Android platform gives Xamarin.Forms (Device.PlatformServices
// and the DependencyService entries Forms asks for), off a device: the main thread is the one that runs Android's main
// looper (the launcher's loop), timers and animation frames are delayed posts to it, files live in the app's files
// folder.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// What Xamarin.Forms needs from the platform.
    /// </summary>
    internal sealed class PlatformServices : IPlatformServices
    {
        private static readonly HttpClient HttpClient = new HttpClient();
        private static readonly Handler MainHandler = new Handler(Looper.MainLooper);

        public bool IsInvokeRequired => Looper.MyLooper() != Looper.MainLooper;

        public string RuntimePlatform => Device.Android;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => MainHandler.Post(action);

        public Ticker CreateTicker() => new LooperTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => Hex(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(input)));

        public string GetMD5Hash(string input) => Hex(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(input)));

        /// <summary>
        /// Text sizes in scaled pixels.
        /// </summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small:
                case NamedSize.Caption: return 12;
                case NamedSize.Medium:
                case NamedSize.Subtitle: return 16;
                case NamedSize.Large:
                case NamedSize.Title: return 20;
                case NamedSize.Header: return 18;
                default: return 14;
            }
        }

        /// <summary>
        /// The device defines no named system colors.
        /// </summary>
        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            var response = await HttpClient.GetAsync(uri, cancellationToken).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => new ApplicationStorage();

        /// <summary>
        /// The device has no other apps: the request is written to the console for the user to see.
        /// </summary>
        public void OpenUriAction(Uri uri) => Console.WriteLine($"[opens {uri}]");

        /// <summary>
        /// Runs the callback on the main thread after each interval until it returns false.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            void Tick()
            {
                if (callback()) MainHandler.PostDelayed(Tick, (long)interval.TotalMilliseconds);
            }

            MainHandler.PostDelayed(Tick, (long)interval.TotalMilliseconds);
        }

        /// <summary>
        /// Ends the app's process, as closing its last activity does.
        /// </summary>
        public void QuitApplication() => System.Environment.Exit(0);

        /// <summary>
        /// No native views are drawn off a device, so they take no room.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(Size.Zero);

        private static string Hex(byte[] bytes) => string.Concat(bytes.Select(b => b.ToString("x2")));

        /// <summary>
        /// Drives animations: a frame every 16 ms on the main thread while animations run.
        /// </summary>
        private sealed class LooperTicker : Ticker
        {
            /// <summary>
            /// Counts the starts and stops, so frames posted before a stop end their chain.
            /// </summary>
            private int _run;

            protected override void EnableTimer()
            {
                var run = ++_run;

                void Frame()
                {
                    if (run != _run) return;

                    SendSignals();
                    MainHandler.PostDelayed(Frame, 16);
                }

                MainHandler.PostDelayed(Frame, 16);
            }

            protected override void DisableTimer() => _run++;
        }
    }

    /// <summary>
    /// The application's private file store: its files folder (in the launcher's device folder).
    /// </summary>
    internal sealed class ApplicationStorage : IIsolatedStorageFile
    {
        private static string Root => global::Android.App.Application.Context.FilesDir.Path;

        public Task CreateDirectoryAsync(string path)
        {
            Directory.CreateDirectory(Path.Combine(Root, path));
            return Task.CompletedTask;
        }

        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Path.Combine(Root, path)));

        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Path.Combine(Root, path)));

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Path.Combine(Root, path))));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) =>
            Task.FromResult<Stream>(new FileStream(Path.Combine(Root, path), mode, access, share));
    }

    /// <summary>
    /// The system styles of the device: it defines none.
    /// </summary>
    internal sealed class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }
}
