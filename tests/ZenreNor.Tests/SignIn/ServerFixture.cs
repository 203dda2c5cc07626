using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ZenreNor.Tests.SignIn
{
    /// <summary>
    /// Starts the server stand-in on a free port of 127.0.0.1 with the README's data file, and runs the launcher with
    /// typed commands against it, on a device folder of the test's own, as a person at the launcher would.
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        private Process _server;

        public ServerFixture()
        {
            Root = Path.GetDirectoryName(typeof(ServerFixture).Assembly.Location);
            while (!File.Exists(Path.Combine(Root, "ZenreNor.sln")))
                Root = Path.GetDirectoryName(Root);
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Start();
        }

        public string Root { get; }

        public int Port { get; }

        /// <summary>Starts the stand-in and waits until it listens.</summary>
        public void Start()
        {
            var info = new ProcessStartInfo("dotnet", $"run --no-build --project stubs/Server -- --port {Port} --data stubs/Server/data.json --keys stubs/Server/keys.json")
            {
                WorkingDirectory = Root,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            _server = Process.Start(info);
            var started = new ManualResetEventSlim();
            _server.OutputDataReceived += (s, e) => { if (e.Data?.Contains("Server stand-in on") == true) started.Set(); };
            _server.ErrorDataReceived += (s, e) => { };
            _server.BeginOutputReadLine();
            _server.BeginErrorReadLine();
            started.Wait(TimeSpan.FromSeconds(60));
        }

        /// <summary>Stops the stand-in, as when the server is down.</summary>
        public void Stop()
        {
            if (_server != null && !_server.HasExited)
            {
                _server.Kill(true);
                _server.WaitForExit();
            }
        }

        /// <summary>The enrollment string (access code) of a user of the data file, carrying the stand-in's address.</summary>
        public string AccessCode(string enrollmentId, string accessCode, string user) =>
            Convert.ToBase64String(Encoding.UTF8.GetBytes($"{enrollmentId}|STANDIN|{user}|HiXMobile|{accessCode}|sig|2024-01-01T00:00:00Z|User|corr-1|https://127.0.0.1:{Port}/api/"));

        /// <summary>Runs the launcher with the commands on the device folder and returns what it printed.</summary>
        public string Launch(string device, string commands)
        {
            var info = new ProcessStartInfo("dotnet", "run --no-build --project stubs/Android/Launcher")
            {
                WorkingDirectory = Root,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            info.Environment["ZENRENOR_DEVICE_DIR"] = device;
            info.Environment["SSL_CERT_FILE"] = Path.Combine(Root, "stubs", "Server", "tls-root.pem");
            info.Environment["HTTPS_PROXY"] = "http://127.0.0.1:9";
            info.Environment["HTTP_PROXY"] = "http://127.0.0.1:9";
            info.Environment["NO_PROXY"] = "127.0.0.1,localhost";
            using (var launcher = Process.Start(info))
            {
                launcher.StandardInput.Write(commands);
                launcher.StandardInput.Close();
                var error = launcher.StandardError.ReadToEndAsync();
                string output = launcher.StandardOutput.ReadToEnd();
                launcher.WaitForExit();
                error.Wait();
                return output;
            }
        }

        public void Dispose() => Stop();
    }
}
