using System.IO;
using System.Linq;
using Xunit;

namespace ZenreNor.Tests.SignIn
{
    /// <summary>
    /// The sign-in options from the launcher against the server stand-in, each on a copy of a device where anna enrolled,
    /// signed in with her password, chose the pincode 13579 and a role.
    /// </summary>
    public class SignInOptionsTests : IClassFixture<ServerFixture>
    {
        private const string ResumeToMore = "wait 30 pincode\ntype 1 13579\nOK\nwait 15 Choose a role\n2\nwait 15 Clinic\n5\nwait 15 Log off\n";
        private static readonly object Gate = new object();
        private static string _signedIn;
        private readonly ServerFixture _server;

        public SignInOptionsTests(ServerFixture server) => _server = server;

        /// <summary>A copy of the signed-in device, which is made once.</summary>
        private string SignedInDevice()
        {
            lock (Gate)
            {
                if (_signedIn == null)
                {
                    _signedIn = Directory.CreateTempSubdirectory("zenrenor-device").FullName;
                    _server.Launch(_signedIn, $"wait 30 Enroll\nEnroll\nwait 10 Scan access code\nScan access code\nwait 10 OK\ntype 1 {_server.AccessCode("ENR-ANNA-1", "JBSWY3DPEHPK3PXP", "anna")}\nOK\nwait 15 Welcome\nLog on\nwait 15 Password\ntype 1 anna-pass\nLog on\nwait 15 Choose a pincode\ntype 1 13579\nOK\nwait 10 Confirm your pincode\ntype 1 13579\nOK\nwait 15 Choose a role\n2\nwait 15 Clinic\nquit\n");
                }
            }

            string device = Directory.CreateTempSubdirectory("zenrenor-device").FullName;
            foreach (string file in Directory.GetFiles(_signedIn, "*", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(device, Path.GetRelativePath(_signedIn, file));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }

            return device;
        }

        /// <summary>The last screen printed, without the commands echoed and the launcher's notes after it.</summary>
        private static string LastScreen(string output) =>
            string.Join("\n", output.Substring(output.LastIndexOf("-----")).Split('\n').Where(line => !line.StartsWith("> ") && !line.StartsWith("[")));

        [Fact]
        public void MorePageLogsOff()
        {
            string output = _server.Launch(SignedInDevice(), ResumeToMore + "Log off\nwait 15 Password\nquit\n");

            Assert.Contains("entry: (Password)", LastScreen(output));
        }

        [Fact]
        public void BiometricsOptionIsOffWithoutHardwareAndOpensItsSwitch()
        {
            string output = _server.Launch(SignedInDevice(), ResumeToMore + "Fingerprint recognition | Off\nwait 10 Log on with biometrics\nquit\n");

            Assert.Contains("switch: off", LastScreen(output));
        }

        [Fact]
        public void RolesOptionChangesTheRole()
        {
            string output = _server.Launch(SignedInDevice(), ResumeToMore + "Roles | Intensivist\nwait 10 Poliklinisch arts\nPoliklinisch arts\nwait 10 Roles | Poliklinisch arts\nquit\n");

            Assert.Contains("Roles | Poliklinisch arts", LastScreen(output));
        }

        [Fact]
        public void SwitchUserOnThePinScreenOpensTheLogOnScreen()
        {
            string output = _server.Launch(SignedInDevice(), "wait 30 pincode\nSwitch user\nwait 15 Password\nquit\n");

            Assert.Contains("entry: (Password)", LastScreen(output));
        }

        [Fact]
        public void ThirdWrongPinEndsTheSession()
        {
            string output = _server.Launch(SignedInDevice(), "wait 30 pincode\ntype 1 11111\nOK\nwait 3\ntype 1 22222\nOK\nwait 3\ntype 1 33333\nOK\nwait 15 Password\nquit\n");
            int third = output.LastIndexOf("> OK");

            Assert.DoesNotContain("(Password)", output.Substring(0, third));
            Assert.Contains("entry: (Password)", LastScreen(output));
        }

        [Fact]
        public void TooSimplePinIsRefused()
        {
            string output = _server.Launch(SignedInDevice(), "wait 30 pincode\nForgot pincode\nwait 10 Reset\nReset\nwait 15 Password\ntype 1 anna-pass\nLog on\nwait 15 Choose a pincode\ntype 1 12345\nOK\nwait 10 too simple\nquit\n");

            Assert.Contains("The pincode is too simple.", LastScreen(output));
        }

        [Fact]
        public void AddedEnrollmentIsListedAndSwitchedFrom()
        {
            string device = SignedInDevice();
            string added = _server.Launch(device, $"wait 30 pincode\nSwitch user\nwait 15 Password\nEnrollments\nwait 10 Add enrollment\nAdd enrollment\nwait 10 Scan access code\nScan access code\nwait 10 OK\ntype 1 {_server.AccessCode("ENR-BRAM-1", "KRSXG5CTMVRXEZLU", "bram")}\nOK\nwait 15 saved\nquit\n");
            string switched = _server.Launch(device, "wait 30 Switch enrollment\nSwitch enrollment\nwait 10 Anna\nServer stand-in | Anna de Vries | Stand-in Hospital\nwait 10 Password\nquit\n");

            Assert.Contains("Remove (button)", added);
            Assert.Contains("Bram Jansen", switched);
            Assert.Contains("Anna de Vries", LastScreen(switched));
            Assert.DoesNotContain("Bram Jansen", LastScreen(switched));
        }
    }
}
