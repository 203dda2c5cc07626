using System.Diagnostics;
using System.IO;
using Xunit;

namespace ZenreNor.Tests.Start
{
    /// <summary>
    /// The start: the launcher boots the app through SplashActivity and MainActivity as Android does, on a new device.
    /// </summary>
    public class StartTests
    {
        private static string Launch(string commands)
        {
            string root = Path.GetDirectoryName(typeof(StartTests).Assembly.Location);
            while (!File.Exists(Path.Combine(root, "ZenreNor.sln")))
                root = Path.GetDirectoryName(root);
            var device = Directory.CreateTempSubdirectory("zenrenor-device");
            var info = new ProcessStartInfo("dotnet", "run --no-build --project stubs/Android/Launcher")
            {
                WorkingDirectory = root,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            info.Environment["ZENRENOR_DEVICE_DIR"] = device.FullName;
            using (var launcher = Process.Start(info))
            {
                launcher.StandardInput.Write(commands);
                launcher.StandardInput.Close();
                var error = launcher.StandardError.ReadToEndAsync();
                string output = launcher.StandardOutput.ReadToEnd();
                launcher.WaitForExit();
                device.Delete(true);
                return output + error.Result;
            }
        }

        [Fact]
        public void NewDeviceOpensTheIntroductionAndMovesOnToEnrollment()
        {
            string output = Launch("Enroll\nwait Scan access code\nquit\n");

            Assert.Contains("[MainActivity.OnResume]", output);
            Assert.Contains("This app is not enrolled yet", output);
            Assert.Contains("Scan access code", output);
        }
    }
}
