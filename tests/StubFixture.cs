using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace ContextWebService {
    /// <summary>
    /// Starts the stub mail service of stubs/MailService on a free loopback port for the tests,
    /// and ends it after them.
    /// </summary>
    public class StubFixture : IDisposable {
        public readonly string Url;
        private readonly Process stub;

        public StubFixture() {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/MailService/bin/MailService.exe"));
            this.stub = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port) { UseShellExecute = false, RedirectStandardOutput = true });
            // The stub prints its address once it listens.
            this.stub.StandardOutput.ReadLine();
            this.Url = "http://127.0.0.1:" + port + "/MailService.asmx";
        }

        public void Dispose() {
            this.stub.Kill();
        }
    }
}
