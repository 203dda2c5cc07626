// Stand-in for Android.OS of Mono.Android: the device description (Build), the main looper and handlers that run
// posted work on one thread (the launcher's loop), bundles, processes and file descriptors.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Android.Runtime;

namespace Android.OS
{
    /// <summary>
    /// A key/value store of parcelable values.
    /// </summary>
    public sealed class Bundle : Java.Lang.Object
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        /// <summary>Stores a string.</summary>
        public void PutString(string key, string value) => _values[key] = value;

        /// <summary>The string stored under the key, or null.</summary>
        public string GetString(string key) => _values.TryGetValue(key, out var value) ? value as string : null;

        /// <summary>The keys stored.</summary>
        public ICollection<string> KeySet() => new List<string>(_values.Keys);
    }

    /// <summary>
    /// Android API levels.
    /// </summary>
    public enum BuildVersionCodes
    {
        Lollipop = 21,
        M = 23,
        N = 24,
        O = 26,
        P = 28,
        Q = 29,
        R = 30,
        S = 31,
        Tiramisu = 33,
    }

    /// <summary>
    /// The device: a stand-in phone on API 33 (Android 13) with the host's CPU architecture.
    /// </summary>
    public static class Build
    {
        /// <summary>The maker.</summary>
        public static string Manufacturer => "ZenreNor";

        /// <summary>The model.</summary>
        public static string Model => "Launcher";

        /// <summary>The CPU's ABI.</summary>
        public static string CpuAbi => RuntimeInformation.ProcessArchitecture switch
        {
            Architecture.Arm64 => "arm64-v8a",
            Architecture.Arm => "armeabi-v7a",
            Architecture.X86 => "x86",
            _ => "x86_64",
        };

        /// <summary>The serial number; apps get "unknown" since API 26.</summary>
        public static string Serial => "unknown";

        /// <summary>
        /// The system's version.
        /// </summary>
        public static class VERSION
        {
            /// <summary>The API level.</summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu;

            /// <summary>The release name.</summary>
            public static string Release => "13";
        }
    }

    /// <summary>
    /// Processes.
    /// </summary>
    public static class Process
    {
        /// <summary>This process's id.</summary>
        public static int MyPid() => System.Diagnostics.Process.GetCurrentProcess().Id;

        /// <summary>Kills a process; killing this one ends it at once.</summary>
        public static void KillProcess(int pid)
        {
            if (pid == MyPid())
            {
                System.Environment.Exit(0);
            }

            System.Diagnostics.Process.GetProcessById(pid).Kill();
        }
    }

    /// <summary>
    /// A signal that an operation should stop.
    /// </summary>
    public sealed class CancellationSignal : Java.Lang.Object
    {
        /// <summary>Whether Cancel was called.</summary>
        public bool IsCanceled { get; private set; }

        /// <summary>Asks the operation to stop.</summary>
        public void Cancel() => IsCanceled = true;
    }

    /// <summary>
    /// A thread's message loop: runs posted work in time order on that thread. The main looper is the launcher's
    /// loop; while it runs, awaits on it resume on it.
    /// </summary>
    public sealed class Looper : Java.Lang.Object
    {
        [ThreadStatic]
        private static Looper _current;
        private static Looper _main;
        private static readonly object MainLock = new object();

        private readonly List<(long When, long Sequence, Action Work)> _queue = new List<(long, long, Action)>();
        private long _sequence;
        private bool _quitting;
        private bool _quitSafely;
        private Android.Util.IPrinter _logging;

        private Looper(Thread thread)
        {
            Thread = thread;
        }

        /// <summary>The thread the looper runs on; for the main looper, the one that calls Loop.</summary>
        internal Thread Thread { get; private set; }

        /// <summary>The application's main looper (made on first use; it belongs to the thread that loops it).</summary>
        public static Looper MainLooper
        {
            get
            {
                lock (MainLock)
                {
                    return _main ??= new Looper(null);
                }
            }
        }

        /// <summary>The looper of the calling thread, or null.</summary>
        public static Looper MyLooper() => _current;

        /// <summary>Makes a looper for the calling thread.</summary>
        public static void Prepare()
        {
            if (_current != null)
            {
                throw new Java.Lang.RuntimeException("Only one Looper may be created per thread");
            }

            _current = new Looper(Thread.CurrentThread);
        }

        /// <summary>Runs the calling thread's looper until it quits.</summary>
        public static void Loop()
        {
            var looper = _current ?? throw new Java.Lang.RuntimeException("No Looper; Looper.Prepare() wasn't called on this thread.");
            looper.Run();
        }

        /// <summary>Makes the calling thread the main thread: the main looper becomes its looper.</summary>
        public static void PrepareMainLooper()
        {
            if (_current != null)
            {
                throw new Java.Lang.RuntimeException("Only one Looper may be created per thread");
            }

            var main = MainLooper;
            if (main.Thread != null)
            {
                throw new Java.Lang.IllegalStateException("The main Looper has already been prepared.");
            }

            main.Thread = Thread.CurrentThread;
            _current = main;
        }

        /// <summary>Whether the calling thread is this looper's thread.</summary>
        internal bool IsCurrentThread => Thread == Thread.CurrentThread;

        /// <summary>
        /// Sets a printer that gets a line as each piece of work starts (">>>>> Dispatching to ...") and ends
        /// ("<<<<< Finished to ..."), as Android's message logging does; null stops it. The launcher tells from it
        /// when the loop is idle.
        /// </summary>
        public void SetMessageLogging(Android.Util.IPrinter printer) => _logging = printer;

        /// <summary>Stops the loop at once; pending work is dropped.</summary>
        public void Quit()
        {
            lock (_queue)
            {
                _quitting = true;
                _queue.Clear();
                Monitor.PulseAll(_queue);
            }
        }

        /// <summary>Stops the loop once the work already due has run.</summary>
        public void QuitSafely()
        {
            lock (_queue)
            {
                _quitting = true;
                _quitSafely = true;
                Monitor.PulseAll(_queue);
            }
        }

        /// <summary>Queues work to run after the delay; false once quitting.</summary>
        internal bool Enqueue(Action work, long delayMillis)
        {
            lock (_queue)
            {
                if (_quitting)
                {
                    return false;
                }

                _queue.Add((Now + Math.Max(0, delayMillis), _sequence++, work));
                _queue.Sort((a, b) => a.When != b.When ? a.When.CompareTo(b.When) : a.Sequence.CompareTo(b.Sequence));
                Monitor.PulseAll(_queue);
                return true;
            }
        }

        private static long Now => System.Diagnostics.Stopwatch.GetTimestamp() * 1000 / System.Diagnostics.Stopwatch.Frequency;

        private void Run()
        {
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext(this));
            try
            {
                while (Next() is Action work)
                {
                    var logging = _logging;
                    logging?.Println(">>>>> Dispatching to " + work.Method.DeclaringType + "." + work.Method.Name);
                    try
                    {
                        work();
                    }
                    catch (Exception ex) when (AndroidEnvironment.Raise(ex))
                    {
                    }
                    finally
                    {
                        logging?.Println("<<<<< Finished to " + work.Method.DeclaringType + "." + work.Method.Name);
                    }
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        private Action Next()
        {
            lock (_queue)
            {
                while (true)
                {
                    var due = _queue.Count > 0 && _queue[0].When <= Now;
                    if (due)
                    {
                        var work = _queue[0].Work;
                        _queue.RemoveAt(0);
                        return work;
                    }

                    if (_quitting && (!_quitSafely || _queue.Count == 0 || _queue[0].When > Now))
                    {
                        _queue.Clear();
                        return null;
                    }

                    if (_queue.Count > 0)
                    {
                        Monitor.Wait(_queue, TimeSpan.FromMilliseconds(Math.Max(1, _queue[0].When - Now)));
                    }
                    else
                    {
                        Monitor.Wait(_queue);
                    }
                }
            }
        }

        /// <summary>
        /// Posts continuations to the looper.
        /// </summary>
        private sealed class LooperSynchronizationContext : SynchronizationContext
        {
            private readonly Looper _looper;

            internal LooperSynchronizationContext(Looper looper)
            {
                _looper = looper;
            }

            public override void Post(SendOrPostCallback d, object state) => _looper.Enqueue(() => d(state), 0);

            public override void Send(SendOrPostCallback d, object state)
            {
                if (_looper.IsCurrentThread)
                {
                    d(state);
                    return;
                }

                using (var done = new ManualResetEventSlim())
                {
                    _looper.Enqueue(() =>
                    {
                        try
                        {
                            d(state);
                        }
                        finally
                        {
                            done.Set();
                        }
                    }, 0);
                    done.Wait();
                }
            }

            public override SynchronizationContext CreateCopy() => this;
        }
    }

    /// <summary>
    /// Posts work to a looper.
    /// </summary>
    public class Handler : Java.Lang.Object
    {
        /// <summary>For the calling thread's looper.</summary>
        public Handler() : this(Looper.MyLooper() ?? throw new Java.Lang.RuntimeException("Can't create handler inside thread that has not called Looper.Prepare()"))
        {
        }

        /// <summary>For a looper.</summary>
        public Handler(Looper looper)
        {
            Looper = looper ?? throw new ArgumentNullException(nameof(looper));
        }

        /// <summary>The looper the work runs on.</summary>
        public Looper Looper { get; }

        /// <summary>Runs the work on the looper; false when it is quitting.</summary>
        public bool Post(Action action) => Looper.Enqueue(action, 0);

        /// <summary>Runs the work on the looper after the delay.</summary>
        public bool PostDelayed(Action action, long delayMillis) => Looper.Enqueue(action, delayMillis);
    }

    /// <summary>
    /// A thread with its own looper.
    /// </summary>
    public class HandlerThread : Java.Lang.Object
    {
        private readonly Thread _thread;
        private readonly ManualResetEventSlim _ready = new ManualResetEventSlim();
        private Looper _looper;

        /// <summary>For a thread name.</summary>
        public HandlerThread(string name)
        {
            _thread = new Thread(() =>
            {
                Looper.Prepare();
                _looper = Looper.MyLooper();
                _ready.Set();
                Looper.Loop();
            })
            {
                Name = name,
                IsBackground = true,
            };
        }

        /// <summary>Starts the thread.</summary>
        public void Start() => _thread.Start();

        /// <summary>The thread's looper; waits until the thread has made it.</summary>
        public Looper Looper
        {
            get
            {
                if (!_thread.IsAlive && !_ready.IsSet)
                {
                    return null;
                }

                _ready.Wait();
                return _looper;
            }
        }

        /// <summary>Ends the loop once due work has run.</summary>
        public bool QuitSafely()
        {
            var looper = Looper;
            looper?.QuitSafely();
            return looper != null;
        }
    }

    /// <summary>
    /// How a file is opened.
    /// </summary>
    [Flags]
    public enum ParcelFileMode
    {
        ReadOnly = 0x10000000,
    }

    /// <summary>
    /// An open file.
    /// </summary>
    public sealed class ParcelFileDescriptor : Java.Lang.Object
    {
        private ParcelFileDescriptor(Stream stream)
        {
            Stream = stream;
        }

        /// <summary>The file's stream.</summary>
        internal Stream Stream { get; }

        /// <summary>Opens a file.</summary>
        public static ParcelFileDescriptor Open(Java.IO.File file, ParcelFileMode mode)
        {
            if (!File.Exists(file.Path))
            {
                throw new Java.IO.FileNotFoundException(file.Path);
            }

            return new ParcelFileDescriptor(File.OpenRead(file.Path));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Stream.Dispose();
            }
        }
    }

    /// <summary>
    /// The device's shared storage.
    /// </summary>
    public static class Environment
    {
        /// <summary>The downloads folder's name.</summary>
        public static string DirectoryDownloads => "Download";

        /// <summary>A public folder of the shared storage (made when missing).</summary>
        public static Java.IO.File GetExternalStoragePublicDirectory(string type) => new Java.IO.File(DeviceStorage.Folder(Path.Combine("storage", type)));
    }

    /// <summary>
    /// A token for a window.
    /// </summary>
    public interface IBinder : IJavaObject
    {
    }
}

namespace Android.Util
{
    /// <summary>
    /// Takes lines of text (the looper's message logging).
    /// </summary>
    public interface IPrinter : IJavaObject
    {
        /// <summary>Takes a line.</summary>
        void Println(string x);
    }
}
