using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace WpfApp3.Tests
{
    /// <summary>
    /// Starts the attendance server stand-in on a free 127.0.0.1 port with a data folder that the
    /// tests write, and sends the program's requests to http://attendance.example/ to it as a proxy.
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        public string Data { get; } = Directory.CreateTempSubdirectory("attendance").FullName;
        readonly Process server;

        public ServerFixture()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var start = new ProcessStartInfo("dotnet")
            {
                ArgumentList = { Path.Combine(AppContext.BaseDirectory, "AttendanceServer.dll"), "--urls", $"http://127.0.0.1:{port}", "--data", Data },
                Environment = { ["Logging__LogLevel__Default"] = "Warning" },
            };
            server = Process.Start(start);
            WebRequest.DefaultWebProxy = new WebProxy($"http://127.0.0.1:{port}");
            for (int tries = 1; ; tries++)
            {
                try { using (new TcpClient("127.0.0.1", port)) break; }
                catch (SocketException) when (tries < 150) { Thread.Sleep(200); }
            }
        }

        public void Dispose()
        {
            server.Kill();
            server.WaitForExit();
            Directory.Delete(Data, true);
        }
    }
}
