namespace Rentalor.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;

    /// <summary>
    /// What the tests run against: a fresh LocalApplicationData (XDG_DATA_HOME) and working folder
    /// holding the Rentalor.exe stand-in (version 1.0.0.0), and server stand-ins on loopback.
    /// </summary>
    public static class Stage
    {
        public static readonly string Bin = Path.GetDirectoryName(typeof(Stage).Assembly.Location);
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "rentalor-tests-" + Process.GetCurrentProcess().Id);
        public static readonly string DataFolder = Path.Combine(Root, "data", "Rentalor");
        public static readonly string Uploads = Path.Combine(Root, "uploads");

        private static readonly List<Process> Servers = new List<Process>();

        /// <summary>
        /// A server offering 2.0.0.0 on the default channel and 1.0.0.0 on "equal".
        /// </summary>
        public static readonly Lazy<string> NewerServer = new Lazy<string>(() => StartServer(Release("default", "2.0.0.0"), Release("equal", "1.0.0.0")));

        /// <summary>
        /// A server offering 1.0.0.0, the installed version, on the default channel.
        /// </summary>
        public static readonly Lazy<string> EqualServer = new Lazy<string>(() => StartServer(Release("default", "1.0.0.0")));

        static Stage()
        {
            Directory.CreateDirectory(DataFolder);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Root, "data"));
            string work = Path.Combine(Root, "work");
            Directory.CreateDirectory(work);
            File.Copy(Path.Combine(Bin, "Rentalor.exe"), Path.Combine(work, "Rentalor.exe"));
            Environment.CurrentDirectory = work;
            AppDomain.CurrentDomain.ProcessExit += (s, e) => Servers.ForEach(server => server.Kill());
        }

        /// <summary>
        /// Points RENTALOR_SERVER_URL at the given server.
        /// </summary>
        public static void Use(Lazy<string> server)
        {
            Environment.SetEnvironmentVariable("RENTALOR_SERVER_URL", server.Value);
        }

        /// <summary>
        /// Starts the server stand-in with the given CHANNEL=VERSION=FILE releases.
        /// </summary>
        private static string StartServer(params string[] releases)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string script = Path.Combine(Bin, "..", "stubs", "server.py");
            Servers.Add(Process.Start(new ProcessStartInfo("python3", string.Join(" ", script, port, Uploads, string.Join(" ", releases))) { UseShellExecute = false }));
            for (int tries = 0; tries < 100; tries++)
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    break;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }

            return "http://127.0.0.1:" + port;
        }

        /// <summary>
        /// Points RENTALOR_SERVER_URL at a loopback port where nothing listens.
        /// </summary>
        public static void UseNoServer()
        {
            Environment.SetEnvironmentVariable("RENTALOR_SERVER_URL", "http://127.0.0.1:9");
        }

        public static string NativeLog
        {
            get
            {
                string path = Path.Combine(DataFolder, "native.log");
                return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
            }
        }

        /// <summary>
        /// A release of the installer stand-in on the given channel.
        /// </summary>
        public static string Release(string channel, string version)
        {
            return channel + "=" + version + "=" + Path.Combine(Bin, "RentalorSetup.exe");
        }
    }
}
