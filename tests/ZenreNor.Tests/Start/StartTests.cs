using System.IO;
using Xunit;

namespace ZenreNor.Tests.Start
{
    /// <summary>
    /// The start: the launcher boots the app through SplashActivity and MainActivity as Android does, on a new device.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void NewDeviceOpensTheIntroductionAndMovesOnToEnrollment()
        {
            var device = Directory.CreateTempSubdirectory("zenrenor-device");
            // A wait whose seconds are no time to wait (NaN) is refused as other input that is no value, not the launcher's end.
            string output = AppFixture.Launch(device.FullName, "Enroll\nwait Scan access code\nwait NaN Scan access code\nquit\n");
            device.Delete(true);

            Assert.Contains("[MainActivity.OnResume]", output);
            Assert.Contains("This app is not enrolled yet", output);
            Assert.Contains("Scan access code", output);
            Assert.Contains("[\"NaN\" is not a number of seconds]", output);
        }
    }
}
