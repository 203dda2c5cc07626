using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.FarmInformation.Contracts;

namespace ZenreNor.Tests.SignIn
{
    /// <summary>
    /// The sign-in options: the More page's on the fixture's app (each leaves it on the start page), the PIN screen's and the
    /// enrollments' in launcher processes on a copy of its device.
    /// </summary>
    [Collection(AppFixture.Collection)]
    public class SignInOptionsTests
    {
        private readonly AppFixture _app;

        public SignInOptionsTests(AppFixture app) => _app = app;

        /// <summary>Runs the launcher on a copy of the app's device (copied on the main loop, so that the app writes nothing meanwhile).</summary>
        private string[] Launch(params string[] runs)
        {
            var device = Directory.CreateTempSubdirectory("zenrenor-device");
            _app.OnLoop(() => Task.FromResult(Directory.GetFiles(AppFixture.Device, "*", SearchOption.AllDirectories).All(file =>
            {
                string copy = Path.Combine(device.FullName, Path.GetRelativePath(AppFixture.Device, file));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
                return true;
            })));
            string[] outputs = runs.Select(commands => AppFixture.Launch(device.FullName, commands)).ToArray();
            device.Delete(true);
            return outputs;
        }

        /// <summary>The last screen printed, without the commands echoed and the launcher's notes after it.</summary>
        private static string LastScreen(string output) =>
            string.Join("\n", output.Substring(output.LastIndexOf("-----")).Split('\n').Where(line => !line.StartsWith("> ") && !line.StartsWith("[")));

        [Fact]
        public void MorePageLogsOff()
        {
            var communication = (IInternalHasCommunicationService)ServiceLocator.Default.GetService<IHasCommunicationService>();
            // A call of this session that reaches the server only after the next log-on, as a slow one does.
            var farm = _app.OnLoop(() => Task.FromResult(communication.AuthenticatedClientActionHelper.Service<IFarmInformationServiceAsync>()));
            string screen = _app.Do("5", "wait 15 Log off", "Log off", "wait 15 Password");
            _app.Do("type 1 anna-pass", "Log on", "wait 15 Choose a role", "Cardioloog", "wait 15 tabs:");

            // Refused (the log-off cancelled its token) as the app's calls run: it signs out nothing of the next session.
            Assert.ThrowsAny<Exception>(() => _app.OnLoop(() => new PlatformServicesCaller().Call(() => farm.OperationContractExistsAsync("ISystemService", null, null))));
            Assert.NotNull(communication.UserTokenId);
            _app.Do("1", "wait 15 Clinic");
            Assert.Contains("entry: (Password)", screen);
        }

        [Fact]
        public void BiometricsOptionIsOffWithoutHardwareAndOpensItsSwitch()
        {
            string screen = _app.Do("5", "wait 15 Log off", "Fingerprint recognition | Off", "wait 10 Log on with biometrics");
            string on = _app.Do("6", "wait 10 switch: on", "back", "wait 10 Log off");
            // Off again for the other tests (the option stays selected on the More list, so it opens no second time).
            _app.OnLoop(async () => { await ServiceLocator.Default.GetService<IBiometricService>().SetBiometricActivationStatusAsync(false); return 0; });
            _app.Do("1", "wait 15 Clinic");

            Assert.Contains("switch: off", screen);
            Assert.Contains("Fingerprint recognition | On", on);
        }

        [Fact]
        public void RolesOptionChangesTheRole()
        {
            string screen = _app.Do("5", "wait 15 Log off", "Roles | Cardioloog", "wait 10 Poliklinisch arts", "Poliklinisch arts", "wait 10 Roles | Poliklinisch arts");
            _app.Do("back", "Log off", "wait 15 Password", "type 1 anna-pass", "Log on", "wait 15 Choose a role", "Cardioloog", "wait 15 tabs:", "1", "wait 15 Clinic");

            Assert.Contains("Roles | Poliklinisch arts", screen);
        }

        [Fact]
        public void SwitchUserOnThePinScreenOpensTheLogOnScreen()
        {
            string output = Launch("wait 30 pincode\nSwitch user\nwait 15 Password\nquit\n")[0];

            Assert.Contains("entry: (Password)", LastScreen(output));
        }

        [Fact]
        public void ThirdWrongPinEndsTheSession()
        {
            string output = Launch("wait 30 pincode\ntype 1 11111\nOK\nwait 3\ntype 1 22222\nOK\nwait 3\ntype 1 33333\nOK\nwait 15 Password\nquit\n")[0];

            Assert.DoesNotContain("(Password)", output.Substring(0, output.LastIndexOf("> OK")));
            Assert.Contains("entry: (Password)", LastScreen(output));
        }

        [Fact]
        public void TooSimplePinIsRefused()
        {
            string output = Launch("wait 30 pincode\nForgot pincode\nwait 10 Reset\nReset\nwait 15 Password\ntype 1 anna-pass\nLog on\nwait 15 Choose a pincode\ntype 1 12345\nOK\nwait 10 too simple\nquit\n")[0];

            Assert.Contains("The pincode is too simple.", LastScreen(output));
        }

        [Fact]
        public void AddedEnrollmentIsListedAndSwitchedFrom()
        {
            string[] outputs = Launch(
                $"wait 30 pincode\nSwitch user\nwait 15 Password\nEnrollments\nwait 10 Add enrollment\nAdd enrollment\nScan access code\ntype 1 {AppFixture.AccessCode("ENR-BRAM-1", "KRSXG5CTMVRXEZLU", "bram")}\nOK\nwait 15 saved\nquit\n",
                "wait 30 Switch enrollment\nSwitch enrollment\nwait 10 Anna\nServer stand-in | Anna de Vries | Stand-in Hospital\nwait 10 Password\nquit\n");

            Assert.Contains("Remove (button)", outputs[0]);
            Assert.Contains("Bram Jansen", outputs[1]);
            Assert.Contains("Anna de Vries", LastScreen(outputs[1]));
            Assert.DoesNotContain("Bram Jansen", LastScreen(outputs[1]));
        }
    }
}
