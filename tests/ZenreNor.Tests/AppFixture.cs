using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xunit;
using ZenreNor.Launcher;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Patient.Publics.Repositories;

namespace ZenreNor.Tests
{
    /// <summary>The tests on the signed-in app; they run one at a time.</summary>
    [CollectionDefinition(AppFixture.Collection)]
    public sealed class AppCollection : ICollectionFixture<AppFixture> { }

    /// <summary>
    /// The app as the launcher runs it, in the test process (once: the app keeps static singletons), against the server
    /// stand-in in the same process on a free port of 127.0.0.1 with stubs/Server/data.json: the device in a temp folder,
    /// enrolled with anna's access code, signed in with her password, a PIN and a role, on the start page. Tests use
    /// launcher commands (<see cref="Do"/>) and action links (<see cref="Open{T}"/>), which run on the app's main loop.
    /// </summary>
    public sealed class AppFixture
    {
        public const string Collection = "App";
        public const string Pin = "13579";

        /// <summary>
        /// The process's time zone for the run: one in which the run starts at noon, so that the data's dates (moved to
        /// today when the stand-in starts) and the homecare route's window (now ± 10 hours) hold for a run at any hour.
        /// </summary>
        private static readonly string Zone = NoonZone();

        private static readonly Lazy<bool> Booted = new Lazy<bool>(Boot);
        private static IDisposable _server;

        public AppFixture() => _ = Booted.Value;

        public static string Root { get; } = FindRoot();

        public static int Port { get; } = FreePort();

        /// <summary>The in-process app's device folder (deleted at exit); its launcher output goes to the .log file beside it.</summary>
        public static string Device { get; private set; }

        /// <summary>The day that the data file's dates are written as of (its "date"); the stand-in moves them to today.</summary>
        public static readonly DateTime DataDate = new DateTime(2026, 12, 13);

        /// <summary>How many days the stand-in moves the data's dates: counted once, as the stand-in counts them when it starts.</summary>
        private static readonly int DataShift = (DateTime.Today - DataDate).Days;

        /// <summary>A date-time of the data file as the stand-in moves it.</summary>
        public static DateTime Day(int year, int month, int day, int hour = 0, int minute = 0)
        {
            var date = new DateTime(year, month, day, hour, minute, 0);
            return Math.Abs((date.Date - DataDate).TotalDays) > 366 ? date : date.AddDays(DataShift);
        }

        /// <summary>A text with the data file's dates (dd-MM-yyyy) as the stand-in moves them.</summary>
        public static string Moved(string text) => System.Text.RegularExpressions.Regex.Replace(text, @"\d{2}-\d{2}-\d{4}", m =>
        {
            var date = DateTime.ParseExact(m.Value, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
            return Day(date.Year, date.Month, date.Day).ToString("dd-MM-yyyy");
        });

        /// <summary>The screen as the launcher last printed it.</summary>
        public string Screen => Program.ScreenText;

        private static bool Boot()
        {
            Device = Directory.CreateTempSubdirectory("zenrenor-app").FullName;
            AppDomain.CurrentDomain.ProcessExit += (_, _) => { try { Directory.Delete(Device, true); } catch (IOException) { } };
            var log = TextWriter.Synchronized(new StreamWriter(Device + ".log") { AutoFlush = true });
            Console.SetOut(log);
            Console.SetError(log);
            _server = ZenreNor.Server.Program.Start(Port, DataFile);
            // The device's trust store (OpenSSL reads it on the first HTTPS call), as the launcher gets it.
            setenv("SSL_CERT_FILE", Path.Combine(AppContext.BaseDirectory, "tls-root.pem"), 1);
            Environment.SetEnvironmentVariable("ZENRENOR_DEVICE_DIR", Device);
            Program.Start();
            new[] { "wait 30 Enroll", "Enroll", "Scan access code", "type 1 " + AccessCode("ENR-ANNA-1", "JBSWY3DPEHPK3PXP", "anna"), "OK",
                "wait 15 Welcome", "Log on", "wait 15 Password", "type 1 anna-pass", "Log on", "wait 15 Choose a pincode", "type 1 " + Pin, "OK",
                "wait 10 Confirm your pincode", "type 1 " + Pin, "OK", "wait 15 Choose a role", "Cardioloog", "wait 15 Clinic" }
                .ToList().ForEach(command => Program.Do(command));
            return true;
        }

        private static string NoonZone()
        {
            int hours = 12 - DateTime.UtcNow.Hour;
            string zone = hours == 0 ? "Etc/UTC" : $"Etc/GMT{(hours > 0 ? "-" : "+")}{Math.Abs(hours)}";
            Environment.SetEnvironmentVariable("TZ", zone);
            TimeZoneInfo.ClearCachedData();
            return zone;
        }

        [DllImport("libc")]
        private static extern int setenv(string name, string value, int overwrite);

        private static string DataFile => Path.Combine(Root, "stubs", "Server", "data.json");

        /// <summary>Starts the server stand-in again (with its data, tokens and posts), or stops it as when the server is down.</summary>
        public void Server(bool up)
        {
            _server?.Dispose();
            _server = up ? ZenreNor.Server.Program.Start(Port, DataFile) : null;
        }

        /// <summary>Runs launcher commands (tap, type, back, wait...) one after the other; returns the screen after the last.</summary>
        public string Do(params string[] commands) => commands.Aggregate("", (_, command) => Program.Do(command));

        /// <summary>
        /// Runs an action link (<c>Controller/Action</c> with its parameters) on the main loop as the app's menus do: when it
        /// can execute, and a view the action returns is navigated to. Returns its view model, else the action's result,
        /// else the shown view's model (a show action's, or when the action still runs).
        /// </summary>
        public object Run(string actionLink, params object[] parameters)
        {
            var task = Begin(async () =>
            {
                var link = ActionLinkFactory.Create(actionLink, parameters);
                return await link.CanExecuteAsync() ? await link.ExecuteAsync<object>() : throw new InvalidOperationException(actionLink + " cannot execute");
            });
            if (task.IsCompletedSuccessfully && task.Result is IViewViewModelPair pair)
            {
                Begin(async () => { await Service<INavigationService>().NavigateToAsync(pair); return pair; });
                return pair.ViewModel;
            }

            // A show action's result is the task that shows its view.
            return task.IsCompletedSuccessfully && task.Result != null && !(task.Result is Task) ? task.Result : ShownViewModel();
        }

        /// <summary><see cref="Run"/> for the view model type the test reads.</summary>
        public T Open<T>(string actionLink, params object[] parameters) => (T)Run(actionLink, parameters);

        /// <summary>Goes back to the start page as a user does: back (or a close button X: a patient page has no back) until the app asks to leave, and Cancel, on its first tab (Clinic); no patient stays authorized.</summary>
        public string Home()
        {
            for (int i = 0; i < 10 && !Screen.Contains("Leave the app?"); i++)
                Do(Screen.Contains("] X (button)") ? "X" : "back");
            // A patient chosen outside a patient page (nutrition's patient selection) stays authorized after back; the
            // next test starts without one, as after closing a patient page.
            OnLoop(async () => { await Service<IPatientAuthorizationService>().ClearAuthorizationAsync(); return 0; });
            // The start page keeps the tab a test chose (More); the next test starts on Clinic whichever test ran before it.
            string start = Do("Cancel");
            return start.Contains("tabs: [1] Clinic |") ? Do("1", "wait 10 == Clinic ==") : start;
        }

        /// <summary>
        /// Selects the patient (an id of data.json) from the start page as a patient list does: the patient's pages open.
        /// Returns the shown view model; <see cref="Home"/> closes the patient.
        /// </summary>
        public object SelectPatient(string patientId)
        {
            Home();
            Begin(async () =>
            {
                await Service<IPatientAuthorizationService>().AuthorizeForPatientAsync(patientId);
                var patients = await Service<IRepositoryService>().GetRepository<IPatientRepository>().PatientsByNumberServiceCaller(patientId).ExecuteAsync();
                return await Service<IApplicationService>().ShowAuthorizedPageAsync(patients.Result.Single());
            });
            return ShownViewModel();
        }

        /// <summary>Runs the work on the main loop and waits for its result.</summary>
        public T OnLoop<T>(Func<Task<T>> work) => Begin(work).GetAwaiter().GetResult();

        private object ShownViewModel() => OnLoop(() => Task.FromResult(((BindableObject)Service<INavigationService>().CurrentView)?.BindingContext));

        private static T Service<T>() => ServiceLocator.Default.GetService<T>();

        /// <summary>Starts the work on the main loop; returns its task once the screen after it is printed, and throws its fault.</summary>
        private static Task<T> Begin<T>(Func<Task<T>> work)
        {
            Task<T> task = null;
            Program.Invoke(() =>
            {
                try
                {
                    task = work();
                }
                catch (Exception e)
                {
                    task = Task.FromException<T>(e);
                }
            });
            if (task.IsFaulted)
                task.GetAwaiter().GetResult();
            return task;
        }

        /// <summary>The enrollment string (access code) of a user of the data file, carrying the stand-in's address.</summary>
        public static string AccessCode(string enrollmentId, string accessCode, string user) =>
            Convert.ToBase64String(Encoding.UTF8.GetBytes($"{enrollmentId}|STANDIN|{user}|HiXMobile|{accessCode}|sig|2024-01-01T00:00:00Z|User|corr-1|https://127.0.0.1:{Port}/api/"));

        /// <summary>Runs the launcher in a process of its own on the device folder with the commands; returns what it printed.</summary>
        public static string Launch(string device, string commands)
        {
            var info = new ProcessStartInfo("dotnet", "run --no-build --project stubs/Android/Launcher")
            {
                WorkingDirectory = Root,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            info.Environment["ZENRENOR_DEVICE_DIR"] = device;
            info.Environment["SSL_CERT_FILE"] = Path.Combine(AppContext.BaseDirectory, "tls-root.pem");
            info.Environment["TZ"] = Zone;
            info.Environment["HTTPS_PROXY"] = info.Environment["HTTP_PROXY"] = "http://127.0.0.1:9";
            info.Environment["NO_PROXY"] = "127.0.0.1,localhost";
            using (var launcher = Process.Start(info))
            {
                launcher.StandardInput.Write(commands);
                launcher.StandardInput.Close();
                var error = launcher.StandardError.ReadToEndAsync();
                string output = launcher.StandardOutput.ReadToEnd();
                launcher.WaitForExit();
                return output + error.Result;
            }
        }

        private static string FindRoot()
        {
            string root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "ZenreNor.sln")))
                root = Path.GetDirectoryName(root);
            return root;
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }
}
