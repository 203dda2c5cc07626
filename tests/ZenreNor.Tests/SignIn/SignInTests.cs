using System.IO;
using Xunit;

namespace ZenreNor.Tests.SignIn
{
    /// <summary>
    /// Enrollment and sign-in from the launcher against the server stand-in, on the users of its data file.
    /// </summary>
    public class SignInTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture _server;

        public SignInTests(ServerFixture server) => _server = server;

        private static string NewDevice() => Directory.CreateTempSubdirectory("zenrenor-device").FullName;

        private string Enroll(string device, string code) =>
            _server.Launch(device, $"wait 30 Enroll\nEnroll\nwait 10 Scan access code\nScan access code\nwait 10 OK\ntype 1 {code}\nOK\nwait 15 Welcome\nLog on\nwait 15 Password\nquit\n");

        [Fact]
        public void EnrollmentThenPasswordPinAndRoleOpenTheStartPage()
        {
            string device = NewDevice();
            string enrolled = Enroll(device, _server.AccessCode("ENR-ANNA-1", "JBSWY3DPEHPK3PXP", "anna"));

            string signedIn = _server.Launch(device, "wait 30 Password\ntype 1 anna-pass\nLog on\nwait 15 Choose a pincode\ntype 1 13579\nOK\nwait 10 Confirm your pincode\ntype 1 13579\nOK\nwait 15 Choose a role\n2\nwait 15 Clinic\nquit\n");
            string resumed = _server.Launch(device, "wait 30 pincode\ntype 1 13579\nOK\nwait 15 Choose a role\nquit\n");

            Assert.Contains("Password", enrolled);
            Assert.Contains("Clinic", signedIn);
            Assert.Contains("Choose a role", resumed);
        }

        [Fact]
        public void WrongPasswordIsRefusedWithTheAppsMessage()
        {
            string device = NewDevice();
            Enroll(device, _server.AccessCode("ENR-BRAM-1", "KRSXG5CTMVRXEZLU", "bram"));

            string output = _server.Launch(device, "wait 30 Password\ntype 1 not-the-password\nLog on\nwait 15 Unknown user name or wrong password\nquit\n");

            Assert.Contains("Unknown user name or wrong password", output);
        }

        [Fact]
        public void UnknownAccessCodeIsNotEnrolled()
        {
            string output = _server.Launch(NewDevice(), $"wait 30 Enroll\nEnroll\nwait 10 Scan access code\nScan access code\nwait 10 OK\ntype 1 {_server.AccessCode("ENR-ANNA-1", "WRONGCODE", "anna")}\nOK\nwait 10\nquit\n");

            Assert.DoesNotContain("Welcome", output);
        }
    }
}
