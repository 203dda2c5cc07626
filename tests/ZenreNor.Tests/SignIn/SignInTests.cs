using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;
using Xamarin.Forms;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Repositories;
using ZenreNor.PlatformServices.Mobile.Contracts;

namespace ZenreNor.Tests.SignIn
{
    /// <summary>
    /// Enrollment and sign-in against the server stand-in on the users of its data file: on the fixture's app (enrolled and
    /// signed in as anna), and in launcher processes where a device of its own is needed. Each leaves the app on the start page.
    /// </summary>
    [Collection(AppFixture.Collection)]
    public class SignInTests
    {
        private readonly AppFixture _app;

        public SignInTests(AppFixture app) => _app = app;

        [Fact]
        public void EnrollmentKeepsTheStandInsAddressFromTheAccessCode()
        {
            var enrollment = _app.OnLoop(() => ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IEnrollmentV2Repository>().GetLastUsedEnrollmentAsync());

            Assert.Equal("anna", enrollment.UserName);
            Assert.Equal($"https://127.0.0.1:{AppFixture.Port}/", enrollment.Configuration.CurrentEnvironment.Environment.Internet);
        }

        [Fact]
        public void PasswordPinAndRoleOpenTheStartPage()
        {
            var role = _app.OnLoop(() => Task.FromResult(ServiceLocator.Default.GetService<IContextFilterService>().GetCurrentContextFilterRole()));

            Assert.Contains("== Clinic ==", _app.Screen);
            Assert.Equal("anna", ApplicationInfo.CurrentUserName);
            Assert.Equal("ROLE-CARD", role.ObjectId.ObjectIds[0]);
        }

        [Fact]
        public void WrongPasswordIsRefusedWithTheAppsMessage()
        {
            _app.Do("back", "Log off", "wait 15 Password", "type 1 not-the-password", "Log on");

            Assert.Contains("Unknown user name or wrong password", _app.Do("wait 15 wrong password"));
            _app.Do("type 1 anna-pass");
            // The uploads' minute timer asks whether the token expired while the log-on page shows (the log-off cleared
            // the token): the page stays with the typed password (it was replaced by an empty one).
            _app.OnLoop(() => { _ = ServiceLocator.Default.GetService<IHasCommunicationService>().IsUserTokenExpiredAsync(); return Task.FromResult(0); });
            _app.Do("Log on", "wait 15 Choose a role", "Cardioloog", "wait 15 Clinic");
        }

        [Fact]
        public void ServerDownOffersTheConnectionIssuesScreen()
        {
            _app.Do("back", "Log off", "wait 15 Password", "type 1 anna-pass");
            _app.Server(false);
            string issues;
            try
            {
                issues = _app.Do("Log on", "wait 15 Connection issues", "Connection issues");
            }
            finally
            {
                _app.Server(true);
            }

            Assert.Contains("The app cannot reach the hospital server", issues);
            _app.Do("back", "Log on", "wait 15 Choose a role", "Cardioloog", "wait 15 Clinic");
        }

        /// <summary>With the server down, the bar shows the user's colour scheme kept on the device.</summary>
        [Fact]
        public void ServerDownShowsTheUsersKeptColourScheme()
        {
            var persistency = ServiceLocator.Default.GetService<IPersistencyService>();
            var colours = ServiceLocator.Default.GetService<IColorSchemeService>();
            _app.OnLoop(() => { persistency.PersistForCurrentUser(new PersistedWrapper(new MobileColorScheme { HeaderBackgroundColor = unchecked((int)0xFF336699), HeaderForegroundColor = -1 }, "MobileColorScheme")); return Task.FromResult(0); });
            _app.Server(false);
            Color shown;
            try
            {
                shown = _app.OnLoop(async () => { await colours.SetColorSchemeAsync(null, null); return (Color)Application.Current.Resources["NavigationBarBackgroundBrush"]; });
            }
            finally
            {
                _app.Server(true);
            }
            // The kept scheme goes again (the stand-in has none), and the bar has the app's colours.
            _app.OnLoop(() => { persistency.ReleaseCollectionForObjectId<MobileColorScheme>("MobileColorScheme").ToList(); colours.SetCachedColorScheme(); return Task.FromResult(0); });

            Assert.Equal(Color.FromRgb(0x33, 0x66, 0x99), shown);
        }

        [Fact]
        public void PinResumesTheSessionAfterARestart()
        {
            var device = Directory.CreateTempSubdirectory("zenrenor-device");
            _app.OnLoop(() => Task.FromResult(CopyDevice(AppFixture.Device, device.FullName)));

            string output = AppFixture.Launch(device.FullName, $"wait 30 pincode\ntype 1 11111\nOK\nwait 10 do not match\ntype 1 {AppFixture.Pin}\nOK\nwait 15 Choose a role\nCardioloog\nwait 15 Clinic\nquit\n");
            device.Delete(true);

            // The message is the PIN screen's line where its view model puts it, under the app's title.
            Assert.Contains("== Specialist ==\n    The pincodes do not match.\n", output);
            Assert.Contains("== Clinic ==", output);
        }

        [Fact]
        public void RestartAfterTheServerRestartedSignsOutToThePassword()
        {
            var device = Directory.CreateTempSubdirectory("zenrenor-device");
            _app.OnLoop(() => Task.FromResult(CopyDevice(AppFixture.Device, device.FullName)));
            _app.Do("back", "Log off", "wait 15 Password");
            // As after a restart of the server: the tokens it issued, the copy's stored session among them, are unknown to it.
            ZenreNor.Server.Program.ForgetTokens();

            string output = AppFixture.Launch(device.FullName, "wait 30 Password\nquit\n");
            device.Delete(true);
            _app.Do("type 1 anna-pass", "Log on", "wait 15 Choose a role", "Cardioloog", "wait 15 Clinic");

            Assert.Contains("entry: (Password)", output);
            Assert.DoesNotContain("An error occurred", output);
        }

        [Fact]
        public void UnknownAccessCodeIsRefusedAndAnAzureUserIsNotSignedIn()
        {
            var device = Directory.CreateTempSubdirectory("zenrenor-device");
            string output = AppFixture.Launch(device.FullName, "wait 30 Enroll\nEnroll\nScan access code\nOK\nwait 10 could not be completed\n"
                + $"Scan access code\ntype 1 {AppFixture.AccessCode("ENR-ANNA-1", "WRONGCODE", "anna")}\nOK\nwait 10 could not be completed\n"
                + $"Scan access code\ntype 1 {AppFixture.AccessCode("ENR-CARLA-1", "MFRGGZDFMZTWQ2LK", "carla")}\nOK\nwait 10 Welcome\nLog on\nwait 10 Carla\nLog on\nwait 10 failed\nquit\n");
            device.Delete(true);

            Assert.Contains("The enrollment could not be completed", output.Substring(0, output.IndexOf("> type 1")));
            Assert.Contains("The enrollment could not be completed", output.Substring(output.IndexOf("> type 1")));
            Assert.Contains("Welcome, Carla Smit.", output);
            Assert.Contains("Signing in with your organisation account failed.", output);
        }

        /// <summary>Copies a device folder (on the main loop, so that the app writes nothing meanwhile).</summary>
        private static bool CopyDevice(string from, string to)
        {
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(to, Path.GetRelativePath(from, file));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            return true;
        }
    }
}
