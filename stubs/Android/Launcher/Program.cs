// The launcher: Android's part for the app, and no more. It makes the main looper, starts the manifest's launcher
// activity (SplashActivity), follows the intents the app starts (MainActivity), calls the activity lifecycle as
// Android does, and after each step, once the loop is idle, prints the screen (Screen.cs). Commands come from the
// console, a pipe or a script file on another thread and run on the loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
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
    internal static class Program
    {
        private const string Help = "commands: N or exact text = tap it | type N TEXT = type into field N | enter N = press the "
            + "keyboard's enter in field N | back | home | open | pick PATH (answers a file picker) | wait [SECONDS] [TEXT] | help | quit";

        private static readonly List<Activity> Stack = new List<Activity>();
        private static readonly Dictionary<Activity, State> States = new Dictionary<Activity, State>();
        private static readonly Screen Screen = new Screen();
        private static readonly LoopWatch Watch = new LoopWatch();
        private static readonly object Subscriber = new object();
        private static Handler _main;
        private static int _launching;
        private static bool _background;
        private static (Activity Caller, int Code)? _picker;
        private static int _exitCode;

        // Commands run and screens printed, so that the input thread waits for the screen after its command.
        private static int _commandsRun;
        private static int _commandsPrinted = -1;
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

            Looper.PrepareMainLooper();
            Looper.MainLooper.SetMessageLogging(Watch);
            _main = new Handler(Looper.MainLooper);
            Context.ActivityStarting += OnActivityStarting;
            MessagingCenter.Subscribe<Page, AlertArguments>(Subscriber, Page.AlertSignalName, (page, alert) => ShowAlert(alert));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(Subscriber, Page.ActionSheetSignalName, (page, sheet) => ShowActionSheet(sheet));

            Console.WriteLine(Help);
            Run(() =>
            {
                var context = Application.Context;
                context.StartActivity(context.PackageManager.GetLaunchIntentForPackage(context.PackageName));
            });
            new Thread(WatchLoop) { IsBackground = true, Name = "screen" }.Start();
            new Thread(() => ReadInput(script)) { IsBackground = true, Name = "input" }.Start();
            try
            {
                Looper.Loop();
            }
            catch (Exception ex)
            {
                Console.Out.Flush();
                Console.WriteLine($"[the app stopped: {ex.GetType().Name}: {ex.Message}]");
                Console.Error.WriteLine(ex);
                _exitCode = 1;
            }

            Console.Out.Flush();
            Environment.Exit(_exitCode);
            return _exitCode;
        }

        /// <summary>Posts a command to the loop; it counts as run once done.</summary>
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

        // ---- Input: one line at a time, each run once the screen after the last one has been printed.

        private static void ReadInput(string script)
        {
            var echo = script != null || Console.IsInputRedirected;
            var lines = script != null ? File.ReadLines(script) : ReadConsole();
            var posted = 1;
            foreach (var raw in lines)
            {
                WaitFor(() => Volatile.Read(ref _commandsPrinted) >= posted, Timeout.InfiniteTimeSpan);
                var line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }

                if (echo)
                {
                    Console.WriteLine("> " + line);
                }

                var verb = line.Split(' ')[0].ToLowerInvariant();
                if (verb == "quit")
                {
                    break;
                }

                if (verb == "help")
                {
                    Console.WriteLine(Help);
                    continue;
                }

                if (verb == "wait")
                {
                    Wait(line.Substring(4).Trim());
                    continue;
                }

                Run(() => Execute(line));
                posted++;
            }

            WaitFor(() => Volatile.Read(ref _commandsPrinted) >= posted, TimeSpan.FromSeconds(30));
            _main.Post(() => Looper.MainLooper.Quit());
        }

        private static IEnumerable<string> ReadConsole()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                yield return line;
            }
        }

        /// <summary>wait SECONDS: lets that time pass; wait [SECONDS] TEXT: until TEXT is on screen (30 s at most).</summary>
        private static void Wait(string argument)
        {
            var parts = argument.Split(new[] { ' ' }, 2);
            var hasSeconds = double.TryParse(parts[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var seconds);
            var text = hasSeconds ? (parts.Length > 1 ? parts[1] : null) : argument;
            if (string.IsNullOrEmpty(text))
            {
                Thread.Sleep(TimeSpan.FromSeconds(hasSeconds ? seconds : 1));
            }
            else if (!WaitFor(() => Volatile.Read(ref _printed).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0, TimeSpan.FromSeconds(hasSeconds ? seconds : 30)))
            {
                Console.WriteLine($"[wait: \"{text}\" is not on the screen]");
                _exitCode = 1;
            }
        }

        private static bool WaitFor(Func<bool> condition, TimeSpan timeout)
        {
            var end = DateTime.UtcNow + (timeout == Timeout.InfiniteTimeSpan ? TimeSpan.FromDays(1) : timeout);
            while (!condition())
            {
                if (DateTime.UtcNow > end)
                {
                    return false;
                }

                Thread.Sleep(20);
            }

            return true;
        }

        /// <summary>Runs a command on the loop; one that names a number is refused when the screen changed since it was printed.</summary>
        private static void Execute(string line)
        {
            var parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            var verb = parts[0].ToLowerInvariant();
            var key = verb == "type" || verb == "enter" ? (parts.Length > 1 ? parts[1] : string.Empty) : line;
            if (int.TryParse(key, out _) && Screen.Render(Status()) != Volatile.Read(ref _printed))
            {
                Console.WriteLine("[the screen changed before \"" + line + "\": nothing done]");
                _exitCode = 1;
                return;
            }

            var done = verb == "back" ? Do(Back) : verb == "home" ? Do(Home) : verb == "open" ? Do(Open) : verb == "pick" ? Do(() => Pick(line.Substring(4).Trim()))
                : verb == "type" && parts.Length >= 2 ? Screen.Type(key, parts.Length > 2 ? parts[2] : string.Empty)
                : verb == "enter" && parts.Length == 2 ? Screen.Enter(key)
                : Screen.Tap(line);
            if (!done)
            {
                _exitCode = 1;
            }
        }

        private static bool Do(Action action)
        {
            action();
            return true;
        }

        private static string Status() => _picker != null ? "[a file picker is open: pick PATH answers it, back cancels it]"
            : _background || Top == null ? "[home screen: the app is in the background; open brings it back]" : null;

        // ---- Screen: printed after each step, once the loop has been idle for a moment.

        private static void WatchLoop()
        {
            long printedWork = 0;
            while (true)
            {
                WaitFor(() => Watch.Work != printedWork, Timeout.InfiniteTimeSpan);
                WaitFor(() => Watch.IsIdle(150), TimeSpan.FromSeconds(5));
                var work = Watch.Work;
                using (var done = new ManualResetEventSlim())
                {
                    if (!_main.Post(() => Print(done)))
                    {
                        return;
                    }

                    done.Wait();
                }

                printedWork = work;
            }
        }

        /// <summary>Prints the screen when it changed or a command ran since the last print.</summary>
        private static void Print(ManualResetEventSlim done)
        {
            try
            {
                Screen.ShowPages();
                var text = Screen.Render(Status());
                if (_forcePrint || text != _printed)
                {
                    Console.WriteLine(text);
                    Console.Out.Flush();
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
        }

        // ---- Activities: the task's back stack and the lifecycle calls.

        private static void OnActivityStarting(object sender, StartActivityEventArgs e)
        {
            Interlocked.Increment(ref _launching);
            _main.Post(() =>
            {
                Interlocked.Decrement(ref _launching);
                StartActivity(e.Intent, e.RequestCode, sender as Activity);
                Reconcile();
            });
        }

        private static void StartActivity(Intent intent, int requestCode, Activity caller)
        {
            var type = intent.ActivityType;
            if (type == null)
            {
                // Another app's activity (a browser, a viewer, a picker): shown as a line, not followed.
                Console.WriteLine($"[opens {intent.Action} {intent.Data} {intent.Type}]".Replace("  ", " ").Replace(" ]", "]"));
                if (requestCode >= 0 && caller != null)
                {
                    _picker = (caller, requestCode);
                    Pause(caller);
                    Stop(caller);
                }

                return;
            }

            var attribute = type.GetCustomAttribute<ActivityAttribute>();
            var existing = Stack.LastOrDefault(activity => activity.GetType() == type && !activity.IsFinishing);
            if (existing != null && (attribute?.LaunchMode == LaunchMode.SingleTask || attribute?.LaunchMode == LaunchMode.SingleInstance
                || (attribute?.LaunchMode == LaunchMode.SingleTop && existing == Top)))
            {
                Stack.SkipWhile(activity => activity != existing).Skip(1).ToList().ForEach(activity => activity.Finish());
                return;
            }

            var previous = Top;
            if (previous != null)
            {
                Pause(previous);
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
                Start(created);
                Resume(created);
            }
        }

        /// <summary>Brings finishing activities down, stops covered ones, shows the top one; quits once none is left.</summary>
        private static void Reconcile()
        {
            foreach (var activity in Stack.Where(activity => activity.IsFinishing).ToList())
            {
                Pause(activity);
                Stop(activity);
                Step(activity, State.Destroyed, activity.PerformDestroy);
                Stack.Remove(activity);
                States.Remove(activity);
            }

            foreach (var activity in Stack.Take(Stack.Count - 1))
            {
                Pause(activity);
                Stop(activity);
            }

            if (Top != null && !_background && _picker == null)
            {
                Start(Top);
                Resume(Top);
            }

            if (Stack.Count == 0 && Volatile.Read(ref _launching) == 0 && !_background)
            {
                Console.WriteLine("[the app has no activity left]");
                Looper.MainLooper.Quit();
            }
        }

        private static void Start(Activity activity)
        {
            if (States[activity] == State.Created || States[activity] == State.Stopped)
            {
                Step(activity, State.Started, activity.PerformStart);
            }
        }

        private static void Resume(Activity activity)
        {
            if (States[activity] == State.Started || States[activity] == State.Paused)
            {
                Step(activity, State.Resumed, activity.PerformResume);
            }
        }

        private static void Pause(Activity activity)
        {
            if (States.TryGetValue(activity, out var state) && state == State.Resumed)
            {
                Step(activity, State.Paused, activity.PerformPause);
            }
        }

        private static void Stop(Activity activity)
        {
            if (States.TryGetValue(activity, out var state) && (state == State.Started || state == State.Paused))
            {
                Step(activity, State.Stopped, activity.PerformStop);
            }
        }

        private static void Step(Activity activity, State state, Action call)
        {
            var name = state == State.Created ? "OnCreate" : state == State.Started ? "OnStart" : state == State.Resumed ? "OnResume"
                : state == State.Paused ? "OnPause" : state == State.Stopped ? "OnStop" : "OnDestroy";
            Console.WriteLine($"[{activity.GetType().Name}.{name}]");
            States[activity] = state;
            call();
        }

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

        private static void Home()
        {
            if (Top != null)
            {
                Pause(Top);
                Stop(Top);
            }

            _background = true;
        }

        private static void Open()
        {
            _background = false;
            if (Stack.Count == 0)
            {
                Application.Context.StartActivity(Application.Context.PackageManager.GetLaunchIntentForPackage(Application.Context.PackageName));
            }
        }

        /// <summary>Answers the open file picker with a file.</summary>
        private static void Pick(string path)
        {
            if (!(_picker is (Activity caller, int code)))
            {
                Console.WriteLine("[no file picker is open]");
                return;
            }

            if (!File.Exists(path))
            {
                Console.WriteLine("[no such file: " + path + "]");
                return;
            }

            Answer(caller, code, Result.Ok, new Intent((string)null).SetData(Android.Net.Uri.Parse(new Uri(Path.GetFullPath(path)).AbsoluteUri)));
        }

        private static void Answer(Activity caller, int code, Result result, Intent data)
        {
            _picker = null;
            Start(caller);
            Console.WriteLine($"[{caller.GetType().Name}.OnActivityResult {code} {result}]");
            caller.DispatchActivityResult(code, result, data);
        }

        // ---- Xamarin.Forms alerts and action sheets (Page.DisplayAlert, DisplayActionSheet) as Android dialogs.

        private static void ShowAlert(AlertArguments alert)
        {
            var answered = false;
            var builder = new AlertDialog.Builder(Top ?? Application.Context).SetTitle(alert.Title).SetMessage(alert.Message);
            if (alert.Accept != null)
            {
                builder.SetPositiveButton(alert.Accept, (s, e) => Answer(ref answered, () => alert.SetResult(true)));
            }

            builder.SetNegativeButton(alert.Cancel, (s, e) => Answer(ref answered, () => alert.SetResult(false)));
            var dialog = builder.Create();
            dialog.DismissEvent += (s, e) => Answer(ref answered, () => alert.SetResult(false));
            dialog.Show();
        }

        private static void ShowActionSheet(ActionSheetArguments sheet)
        {
            var answered = false;
            var items = new[] { sheet.Destruction }.Where(item => item != null).Concat(sheet.Buttons ?? Enumerable.Empty<string>()).ToArray();
            var builder = new AlertDialog.Builder(Top ?? Application.Context).SetTitle(sheet.Title)
                .SetItems(items, (s, e) => Answer(ref answered, () => sheet.SetResult(items[e.Which])));
            if (sheet.Cancel != null)
            {
                builder.SetNegativeButton(sheet.Cancel, (s, e) => Answer(ref answered, () => sheet.SetResult(sheet.Cancel)));
            }

            var dialog = builder.Create();
            dialog.DismissEvent += (s, e) => Answer(ref answered, () => sheet.SetResult(sheet.Cancel));
            dialog.Show();
        }

        private static void Answer(ref bool answered, Action setResult)
        {
            if (!answered)
            {
                answered = true;
                setResult();
            }
        }

        /// <summary>
        /// Follows the main loop through its message logging: whether work runs, when the last ended, how much ran
        /// (leaving out the launcher's own printing).
        /// </summary>
        private sealed class LoopWatch : Java.Lang.Object, IPrinter
        {
            private int _busy;
            private long _lastEnd;
            private long _work;

            /// <summary>Set by the printing work so that it is not counted.</summary>
            internal bool Mine { get; set; }

            internal long Work => Interlocked.Read(ref _work);

            internal bool IsIdle(int quietMillis) => Volatile.Read(ref _busy) == 0 && Environment.TickCount64 - Interlocked.Read(ref _lastEnd) >= quietMillis;

            public void Println(string x)
            {
                if (x.StartsWith(">", StringComparison.Ordinal))
                {
                    Volatile.Write(ref _busy, 1);
                    return;
                }

                Interlocked.Exchange(ref _lastEnd, Environment.TickCount64);
                Volatile.Write(ref _busy, 0);
                if (Mine)
                {
                    Mine = false;
                }
                else
                {
                    Interlocked.Increment(ref _work);
                }
            }
        }
    }
}
