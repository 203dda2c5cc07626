// The launcher: Android's part for the app, and no more. It makes the main looper, starts the manifest's launcher
// activity (SplashActivity), follows the intents the app starts (MainActivity), calls the activity lifecycle as
// Android does, and after each step, once the loop is idle, prints the screen (Screen.cs). Commands come from the
// console, a pipe or a script file on another thread and run on the loop; or, in a test process, from Start and Do.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Loader;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Util;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Application = Android.App.Application;
using Environment = System.Environment;

namespace ZenreNor.Launcher
{
    public static class Program
    {
        private const string Help = "commands: N or exact text = tap it | type N TEXT = type into field N | enter N = the keyboard's "
            + "enter key in field N | hold N = a long press on N (a row's context actions) | back | home | open | pick PATH (answers a file picker) | camera PATH|off (what the device's camera sees) | network on|off (the device's network) | wait [SECONDS] [TEXT] | help | quit";

        private static readonly List<Activity> Stack = new List<Activity>();
        private static readonly Dictionary<Activity, State> States = new Dictionary<Activity, State>();
        private static readonly Screen Screen = new Screen();
        private static readonly LoopWatch Watch = new LoopWatch();
        private static Handler _main;
        private static int _launching;
        private static bool _background;
        private static (Activity Caller, int Code)? _picker;
        private static int _failures;
        private static bool _echo;

        // In a test process, whose host runs pool work of its own all the time: the pool threads that the host keeps
        // busy and the callers waiting in Do or Invoke are left out of the idle check, and so is the count of pool work.
        private static bool _hosted;
        private static int _poolOutside;

        // The input thread (or a test in Do) waits until the screen after its command has been printed.
        private static int _commandsRun;
        private static int _commandsPrinted = -1;
        private static int _posted = 1;
        private static bool _forcePrint;
        private static string _printed = string.Empty;

        private enum State { Created, Started, Resumed, Paused, Stopped, Destroyed }

        private static Activity Top => Stack.LastOrDefault();

        private static int Main(string[] args)
        {
            var script = args.Length == 2 && args[0] == "--script" ? args[1] : null;
            if (args.Length > 0 && script == null)
            {
                Console.Error.WriteLine("usage: Launcher [--script FILE]");
                return 2;
            }

            Boot();
            new Thread(() => ReadInput(script)) { IsBackground = true, Name = "input" }.Start();
            Loop();
            Console.Out.Flush();
            Environment.Exit(_failures > 0 ? 1 : 0);
            return _failures > 0 ? 1 : 0;
        }

        /// <summary>
        /// Boots the device and the app in this process (a test's), as Main does with a thread of its own as the main
        /// thread; returns the first screen.
        /// </summary>
        public static string Start()
        {
            _echo = _hosted = true;
            ThreadPool.GetAvailableThreads(out var available, out _);
            ThreadPool.GetMaxThreads(out var max, out _);
            _poolOutside = max - available - (Thread.CurrentThread.IsThreadPoolThread ? 1 : 0);
            new Thread(() =>
            {
                Boot();
                Loop();
            }) { IsBackground = true, Name = "main" }.Start();
            return Do("wait 0");
        }

        /// <summary>The screen as last printed.</summary>
        public static string ScreenText => Volatile.Read(ref _printed);

        /// <summary>
        /// Runs a command as typed, once the screen after the last one is printed; returns the screen after it, or
        /// throws when it found nothing or a wait timed out.
        /// </summary>
        public static string Do(string line)
        {
            var failures = Volatile.Read(ref _failures);
            var screen = Await(() => Command(line));
            return Volatile.Read(ref _failures) == failures ? screen : throw new InvalidOperationException("\"" + line + "\" failed on:\n" + screen);
        }

        /// <summary>Runs the work on the main loop as a command; returns the screen after it.</summary>
        public static string Invoke(Action work) => Await(() =>
        {
            WaitFor(() => Volatile.Read(ref _commandsPrinted) >= _posted, Timeout.InfiniteTimeSpan);
            Post(work);
        });

        private static string Await(Action command)
        {
            var pool = Thread.CurrentThread.IsThreadPoolThread ? 1 : 0;
            Interlocked.Add(ref _poolOutside, pool);
            try
            {
                command();
                WaitFor(() => Volatile.Read(ref _commandsPrinted) >= _posted, Timeout.InfiniteTimeSpan);
                return ScreenText;
            }
            finally
            {
                Interlocked.Add(ref _poolOutside, -pool);
            }
        }

        private static void Boot()
        {
            // The APK ships OpenSSL as libcrypto.3.0.11.so for the Android crypto's P/Invokes (ZenreNor.PlatformServices.Component.Android); the machine's OpenSSL 3 stands in for it.
            AssemblyLoadContext.Default.ResolvingUnmanagedDll += (assembly, name) =>
                name == "libcrypto.3.0.11.so" && NativeLibrary.TryLoad("libcrypto.so.3", out var handle) ? handle : IntPtr.Zero;
            Looper.PrepareMainLooper();
            Looper.MainLooper.SetMessageLogging(Watch);
            _main = new Handler(Looper.MainLooper);
            Context.ActivityStarting += (sender, e) =>
            {
                Interlocked.Increment(ref _launching);
                _main.Post(() =>
                {
                    Interlocked.Decrement(ref _launching);
                    StartActivity(e.Intent, e.RequestCode, sender as Activity);
                    Reconcile();
                });
            };
            Activity.TaskMovingToBack += (sender, e) => _main.Post(() =>
            {
                Console.WriteLine("[the app moved its task to the background]");
                Home();
            });
            MessagingCenter.Subscribe<Page, AlertArguments>(Watch, Page.AlertSignalName, (page, alert) => ShowAlert(alert));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(Watch, Page.ActionSheetSignalName, (page, sheet) => ShowActionSheet(sheet));

            Console.WriteLine(Help);
            Run(Launch);
            new Thread(WatchLoop) { IsBackground = true, Name = "screen" }.Start();
        }

        private static void Loop()
        {
            try
            {
                Looper.Loop();
            }
            catch (Exception ex)
            {
                Console.WriteLine($"[the app stopped: {ex.GetType().Name}: {ex.Message}]");
                Console.Error.WriteLine(ex);
                Interlocked.Increment(ref _failures);
            }
        }

        /// <summary>Taps the app's icon: the launcher intent of the package.</summary>
        private static void Launch() => Application.Context.StartActivity(Application.Context.PackageManager.GetLaunchIntentForPackage(Application.Context.PackageName));

        /// <summary>Posts a command to the loop.</summary>
        private static void Run(Action command)
        {
            _forcePrint = true;
            _main.Post(() =>
            {
                try
                {
                    command();
                }
                finally
                {
                    Reconcile();
                    _commandsRun++;
                }
            });
        }

        // ---- Input: one line at a time, each once the screen after the last one has been printed.

        private static void ReadInput(string script)
        {
            _echo = script != null || Console.IsInputRedirected;
            foreach (var raw in script != null ? File.ReadLines(script) : ReadConsole())
            {
                if (!Command(raw))
                {
                    break;
                }
            }

            WaitFor(() => Volatile.Read(ref _commandsPrinted) >= _posted, TimeSpan.FromSeconds(30));
            _main.Post(Looper.MainLooper.Quit);
        }

        /// <summary>Runs a line once the screen after the last command has been printed; false for quit.</summary>
        private static bool Command(string raw)
        {
            WaitFor(() => Volatile.Read(ref _commandsPrinted) >= _posted, Timeout.InfiniteTimeSpan);
            var line = raw.Trim();
            var verb = line.Split(' ')[0].ToLowerInvariant();
            if (line.Length == 0 || line.StartsWith("#", StringComparison.Ordinal))
            {
                return true;
            }

            if (_echo)
            {
                Console.WriteLine("> " + line);
            }

            if (verb == "quit")
            {
                return false;
            }
            else if (verb == "help")
            {
                Console.WriteLine(Help);
            }
            else if (verb == "wait")
            {
                Wait(line.Substring(4).Trim());
            }
            else
            {
                Post(() => Execute(line));
            }

            return true;
        }

        /// <summary>Posts a command that the next wait for its screen counts.</summary>
        private static void Post(Action command)
        {
            Run(command);
            _posted++;
        }

        private static IEnumerable<string> ReadConsole()
        {
            for (var line = Console.ReadLine(); line != null; line = Console.ReadLine())
            {
                yield return line;
            }
        }

        /// <summary>wait SECONDS lets that time pass; wait [SECONDS] TEXT waits until TEXT is on the screen (30 s at most).</summary>
        private static void Wait(string argument)
        {
            var parts = argument.Split(new[] { ' ' }, 2);
            var hasSeconds = double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds);
            var text = hasSeconds ? parts.ElementAtOrDefault(1) : argument;
            if (hasSeconds && !(seconds >= 0 && seconds <= int.MaxValue / 1000.0))
            {
                // NaN, a negative or too large a number is no time to wait: refused as a text that is no value of its field.
                Console.WriteLine($"[\"{parts[0]}\" is not a number of seconds]");
                Interlocked.Increment(ref _failures);
            }
            else if (string.IsNullOrEmpty(text))
            {
                Thread.Sleep(TimeSpan.FromSeconds(hasSeconds ? seconds : 1));
            }
            else if (!WaitFor(() => Volatile.Read(ref _printed).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0, TimeSpan.FromSeconds(hasSeconds ? seconds : 30)))
            {
                Console.WriteLine($"[wait: \"{text}\" is not on the screen]");
                Interlocked.Increment(ref _failures);
            }
        }

        private static bool WaitFor(Func<bool> condition, TimeSpan timeout)
        {
            var end = DateTime.UtcNow + (timeout == Timeout.InfiniteTimeSpan ? TimeSpan.FromDays(365) : timeout);
            while (!condition())
            {
                if (DateTime.UtcNow > end)
                {
                    return false;
                }

                Thread.Sleep(5);
            }

            return true;
        }

        /// <summary>Runs a command on the loop; one naming a number is refused when the screen changed since it was printed.</summary>
        private static void Execute(string line)
        {
            var parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            var verb = parts[0].ToLowerInvariant();
            var key = verb == "type" || verb == "enter" ? parts.ElementAtOrDefault(1) ?? string.Empty : verb == "hold" && parts.Length > 1 ? line.Substring(4).Trim() : line;
            if (int.TryParse(key, out _) && Screen.Render(Status()) != Volatile.Read(ref _printed))
            {
                Console.WriteLine($"[the screen changed before \"{line}\": nothing done]");
                Interlocked.Increment(ref _failures);
                return;
            }

            var done = true;
            switch (verb)
            {
                case "back" when parts.Length == 1: Back(); break;
                case "home" when parts.Length == 1: Home(); break;
                case "open" when parts.Length == 1: _background = false; if (Stack.Count == 0) Launch(); break;
                case "pick": done = Pick(line.Substring(4).Trim()); break;
                case "camera": done = Camera(line.Substring(6).Trim()); break;
                case "network" when parts.Length == 2 && (parts[1] == "on" || parts[1] == "off"): Android.Net.DeviceNetwork.Turn(parts[1] == "on"); break;
                case "type" when parts.Length > 1: done = Screen.Type(key, parts.ElementAtOrDefault(2) ?? string.Empty); break;
                case "enter" when parts.Length == 2: done = Screen.Enter(key); break;
                case "hold" when parts.Length > 1: done = Screen.Hold(key); break;
                default: done = Screen.Tap(line); break;
            }

            if (!done)
            {
                Interlocked.Increment(ref _failures);
            }
        }

        private static string Status() => _picker != null ? "[a file picker is open: pick PATH answers it, back cancels it]"
            : _background || Top == null ? "[home screen: the app is in the background; open brings it back]" : null;

        // ---- Screen: printed once the loop, the thread pool and the network have been idle for a moment after some work.

        private static void WatchLoop()
        {
            long printedWork = 0;
            while (true)
            {
                WaitFor(() => Watch.Work != printedWork, Timeout.InfiniteTimeSpan);
                var idle = WaitFor(() => Watch.IsIdle(100), TimeSpan.FromSeconds(10));
                var work = Watch.Work;
                var printed = true;
                using (var done = new ManualResetEventSlim())
                {
                    // Work that the loop ran before the print (a request it started) is waited for again.
                    if (!_main.Post(() => printed = Print(done, () => !idle || (Watch.Work == work && !Android.Net.DeviceNetwork.IsBusy))))
                    {
                        return;
                    }

                    done.Wait();
                }

                printedWork = printed ? work : printedWork;
            }
        }

        /// <summary>Prints the screen when it changed or a command ran since the last print, if the loop is still idle.</summary>
        private static bool Print(ManualResetEventSlim done, Func<bool> idle)
        {
            try
            {
                if (!idle())
                {
                    return false;
                }

                Screen.ShowPages();
                var text = Screen.Render(Status());
                if (_forcePrint || text != _printed)
                {
                    Console.WriteLine(text);
                }

                _forcePrint = false;
                Volatile.Write(ref _printed, text);
                Volatile.Write(ref _commandsPrinted, _commandsRun);
            }
            catch (Exception ex)
            {
                Console.WriteLine("[the screen could not be printed: " + ex.Message + "]");
            }
            finally
            {
                Watch.Mine = true;
                done.Set();
            }

            return true;
        }

        // ---- Activities: the task's back stack and the lifecycle calls.

        private static void StartActivity(Intent intent, int requestCode, Activity caller)
        {
            var type = intent.ActivityType;
            if (type == null)
            {
                // Another app's activity (a browser, a viewer, a file picker): a line, not followed.
                Console.WriteLine($"[opens {intent.Data?.ToString() ?? intent.Action}{(intent.Type != null ? " (" + intent.Type + ")" : string.Empty)}]");
                if (requestCode >= 0 && caller != null)
                {
                    _picker = (caller, requestCode);
                    Move(caller, State.Paused);
                    Move(caller, State.Stopped);
                }

                return;
            }

            var mode = type.GetCustomAttribute<ActivityAttribute>()?.LaunchMode;
            var existing = Stack.LastOrDefault(activity => activity.GetType() == type && !activity.IsFinishing);
            if (existing != null && (mode == LaunchMode.SingleTask || mode == LaunchMode.SingleInstance || (mode == LaunchMode.SingleTop && existing == Top)))
            {
                Stack.SkipWhile(activity => activity != existing).Skip(1).ToList().ForEach(activity => activity.Finish());
                return;
            }

            if (Top is Activity previous)
            {
                Move(previous, State.Paused);
                if (previous.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true)
                {
                    previous.Finish();
                }
            }

            var created = (Activity)Activator.CreateInstance(type);
            created.Intent = intent;
            Stack.Add(created);
            Step(created, State.Created, () => created.PerformCreate(null));
            if (!created.IsFinishing)
            {
                Move(created, State.Started);
                Move(created, State.Resumed);
            }
        }

        /// <summary>Brings finishing activities down, stops covered ones, shows the top one; quits once none is left.</summary>
        private static void Reconcile()
        {
            foreach (var activity in Stack.Where(activity => activity.IsFinishing).ToList())
            {
                Move(activity, State.Paused);
                Move(activity, State.Stopped);
                Step(activity, State.Destroyed, activity.PerformDestroy);
                Stack.Remove(activity);
                States.Remove(activity);
            }

            Stack.Take(Stack.Count - 1).ToList().ForEach(activity => Move(Move(activity, State.Paused), State.Stopped));
            if (Top != null && !_background && _picker == null)
            {
                Move(Move(Top, State.Started), State.Resumed);
            }

            if (Stack.Count == 0 && Volatile.Read(ref _launching) == 0 && !_background)
            {
                Console.WriteLine("[the app has no activity left]");
                Looper.MainLooper.Quit();
            }
        }

        /// <summary>Takes the activity one step to the state, when it is in a state that leads there.</summary>
        private static Activity Move(Activity activity, State to)
        {
            var from = States.TryGetValue(activity, out var state) ? state : State.Destroyed;
            if (to == State.Started && (from == State.Created || from == State.Stopped))
            {
                Step(activity, to, activity.PerformStart);
            }
            else if (to == State.Resumed && (from == State.Started || from == State.Paused))
            {
                Step(activity, to, activity.PerformResume);
            }
            else if (to == State.Paused && from == State.Resumed)
            {
                Step(activity, to, activity.PerformPause);
            }
            else if (to == State.Stopped && (from == State.Started || from == State.Paused))
            {
                Step(activity, to, activity.PerformStop);
            }

            return activity;
        }

        private static void Step(Activity activity, State state, Action call)
        {
            Console.WriteLine($"[{activity.GetType().Name}.On{(state == State.Created ? "Create" : state == State.Started ? "Start" : state == State.Resumed ? "Resume" : state == State.Paused ? "Pause" : state == State.Stopped ? "Stop" : "Destroy")}]");
            States[activity] = state;
            call();
        }

        /// <summary>The back key: to the file picker, the top dialog or menu, else the activity.</summary>
        private static void Back()
        {
            if (_picker is (Activity caller, int code))
            {
                Answer(caller, code, Result.Canceled, null);
            }
            else if (Android.App.Dialog.ShowingDialogs.LastOrDefault() is Android.App.Dialog dialog)
            {
                dialog.OnBackPressed();
            }
            else if (Android.Widget.PopupMenu.ShowingMenus.LastOrDefault() is Android.Widget.PopupMenu menu)
            {
                menu.Dismiss();
            }
            else if (!_background)
            {
                Top?.OnBackPressed();
            }
        }

        /// <summary>The home key: the top activity is paused and stopped.</summary>
        private static void Home()
        {
            if (Top != null)
            {
                Move(Move(Top, State.Paused), State.Stopped);
            }

            _background = true;
        }

        /// <summary>Answers the open file picker with a file.</summary>
        private static bool Pick(string path)
        {
            if (!(_picker is (Activity caller, int code)) || !File.Exists(path))
            {
                Console.WriteLine(_picker == null ? "[no file picker is open]" : "[no such file: " + path + "]");
                return false;
            }

            Answer(caller, code, Result.Ok, new Intent((string)null).SetData(Android.Net.Uri.Parse(new Uri(Path.GetFullPath(path)).AbsoluteUri)));
            return true;
        }

        /// <summary>Points the device's camera at a picture file (the device has a camera from then on), or "off" takes it away.</summary>
        private static bool Camera(string path)
        {
            if (path != "off" && !File.Exists(path))
            {
                Console.WriteLine("[no such file: " + path + "]");
                return false;
            }

            Android.Hardware.DeviceCamera.Sees(path == "off" ? null : path);
            return true;
        }

        private static void Answer(Activity caller, int code, Result result, Intent data)
        {
            _picker = null;
            Move(caller, State.Started);
            Console.WriteLine($"[{caller.GetType().Name}.OnActivityResult {code} {result}]");
            caller.DispatchActivityResult(code, result, data);
        }

        // ---- Xamarin.Forms alerts and action sheets (Page.DisplayAlert, DisplayActionSheet) as Android dialogs.

        private static void ShowAlert(AlertArguments alert)
        {
            var answered = false;
            void Reply(bool result)
            {
                if (!answered)
                {
                    answered = true;
                    alert.SetResult(result);
                }
            }

            var builder = new AlertDialog.Builder(Top ?? Application.Context).SetTitle(alert.Title).SetMessage(alert.Message)
                .SetNegativeButton(alert.Cancel, (s, e) => Reply(false));
            if (alert.Accept != null)
            {
                builder.SetPositiveButton(alert.Accept, (s, e) => Reply(true));
            }

            var dialog = builder.Create();
            dialog.DismissEvent += (s, e) => Reply(false);
            dialog.Show();
        }

        private static void ShowActionSheet(ActionSheetArguments sheet)
        {
            var answered = false;
            void Reply(string result)
            {
                if (!answered)
                {
                    answered = true;
                    sheet.SetResult(result);
                }
            }

            var items = new[] { sheet.Destruction }.Concat(sheet.Buttons ?? Enumerable.Empty<string>()).Where(item => item != null).ToArray();
            var builder = new AlertDialog.Builder(Top ?? Application.Context).SetTitle(sheet.Title).SetItems(items, (s, e) => Reply(items[e.Which]));
            if (sheet.Cancel != null)
            {
                builder.SetNegativeButton(sheet.Cancel, (s, e) => Reply(sheet.Cancel));
            }

            var dialog = builder.Create();
            dialog.DismissEvent += (s, e) => Reply(sheet.Cancel);
            dialog.Show();
        }

        /// <summary>
        /// Follows the main loop through its message logging: whether work runs, when the last ended and how much ran
        /// (leaving out the launcher's printing).
        /// </summary>
        private sealed class LoopWatch : Java.Lang.Object, IPrinter
        {
            private int _busy;
            private long _lastEnd;
            private long _work;
            private long _poolCompleted;
            private long _poolActive;

            /// <summary>Set by the printing work, so that it is not counted.</summary>
            internal bool Mine { get; set; }

            internal long Work => Interlocked.Read(ref _work);

            /// <summary>
            /// Whether the loop has run nothing for the time, and the thread pool (where the app's background work runs
            /// before it posts back to the loop) has neither run nor queued anything in that time and works on nothing, and
            /// no request is under way on the device's network.
            /// </summary>
            internal bool IsIdle(int quietMillis)
            {
                ThreadPool.GetAvailableThreads(out var available, out _);
                ThreadPool.GetMaxThreads(out var max, out _);
                var now = Environment.TickCount64;
                if ((!_hosted && ThreadPool.CompletedWorkItemCount != _poolCompleted) || ThreadPool.PendingWorkItemCount > 0 || available + Volatile.Read(ref _poolOutside) < max)
                {
                    _poolCompleted = ThreadPool.CompletedWorkItemCount;
                    _poolActive = now;
                }

                return Volatile.Read(ref _busy) == 0 && !Android.Net.DeviceNetwork.IsBusy && now - Interlocked.Read(ref _lastEnd) >= quietMillis && now - _poolActive >= quietMillis;
            }

            public void Println(string x)
            {
                Volatile.Write(ref _busy, x.StartsWith(">", StringComparison.Ordinal) ? 1 : 0);
                if (x.StartsWith("<", StringComparison.Ordinal))
                {
                    Interlocked.Exchange(ref _lastEnd, Environment.TickCount64);
                    Interlocked.Add(ref _work, Mine ? 0 : 1);
                    Mine = false;
                }
            }
        }
    }
}
