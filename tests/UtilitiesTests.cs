/*
 * Tests IncidentLog, ReportGenerator, ServerConnect and ProxyManager. The constructor points
 * RENTALOR_SERVER_URL at the newer server before every test, since some tests switch it to a dead
 * port or another server. Logs and the proxy config sit in Stage.DataFolder, and several tests
 * write over or delete files there, which holds up only because tests run one at a time.
 */
namespace Rentalor.Tests
{
    using System;
    using System.IO;
    using System.Net;
    using System.Xml.Linq;
    using Rentalor.Utilities;
    using Xunit;

    public class UtilitiesTests
    {
        public UtilitiesTests()
        {
            // xUnit builds a new instance per test, so this resets a URL an earlier test left
            // pointing elsewhere.
            Stage.Use(Stage.NewerServer);
        }

        private static XDocument Report(Exception exception)
        {
            // The generated report is parsed as XML so its elements can be checked one by one.
            return XDocument.Parse(new ReportGenerator("Title", "Description", exception).GenerateReport());
        }

        [Fact]
        public void LogErrorAppendsTheMessageAndTheException()
        {
            IncidentLog.LogError("Something failed", new InvalidOperationException("bad state"));

            string log = IncidentLog.GetLogText();
            Assert.Contains("Something failed", log);
            Assert.Contains("System.InvalidOperationException: bad state", log);
        }

        [Fact]
        public void ReportHoldsTheDetailsTheExceptionAndBothLogs()
        {
            IncidentLog.LogError("Logged before the report", null);
            // The native log is overwritten with a control character and angle brackets to check
            // how the report stores it.
            File.WriteAllText(Path.Combine(Stage.DataFolder, "native.log"), "driver\u0001 <call>\n");

            XElement report = Report(new ArgumentException("wrong")).Root;

            Assert.Equal("Title", report.Element("title").Value);
            Assert.Equal("Description", report.Element("description").Value);
            Assert.Equal("System.ArgumentException", report.Element("exception").Element("type").Value);
            Assert.Contains("Logged before the report", report.Element("log").Value);
            // Characters that XML cannot hold are dropped; the rest stands in the CDATA as it is.
            Assert.Equal("driver <call>\n", report.Element("nativeLog").Value);
            // The monitor section is only checked for having a virtualsize element, not for its
            // value.
            Assert.NotNull(report.Element("monitor").Element("virtualsize"));
        }

        [Fact]
        public void ReportSaysWhyALogIsMissing()
        {
            // With both logs deleted, the report is still built and says why each log is absent.
            File.Delete(Path.Combine(Stage.DataFolder, "incident.log"));
            File.Delete(Path.Combine(Stage.DataFolder, "native.log"));

            XElement report = Report(null).Root;

            // A null exception gives no exception element at all.
            Assert.Null(report.Element("exception"));
            Assert.StartsWith("ERROR GETTING PI LOG: ", report.Element("log").Value);
            Assert.StartsWith("ERROR GETTING NATIVE LOG: ", report.Element("nativeLog").Value);
        }

        [Fact]
        public void SubmittedReportReachesTheServer()
        {
            string reportFile = Path.Combine(Stage.Root, "submitted.xml");
            File.WriteAllText(reportFile, Report(null).ToString());

            Assert.True(ServerConnect.SubmitReport(reportFile, ReportType.Feedback));

            // The upload is stored under the report type, a hyphen and the file's name, with its
            // content unchanged.
            Assert.Equal(File.ReadAllText(reportFile), File.ReadAllText(Path.Combine(Stage.Uploads, "Feedback-submitted.xml")));
        }

        [Fact]
        public void CanConnectOnlyWhenTheServerAnswers()
        {
            Assert.True(ServerConnect.CanConnect);
            Stage.UseNoServer();
            // CanConnect reads the current URL on each access, so the switch takes effect at once.
            Assert.False(ServerConnect.CanConnect);
        }

        [Fact]
        public void LatestUpdateIsTheServersNewestOnTheChannel()
        {
            UpdateInfo update = ServerConnect.GetLatestUpdate();

            Assert.Equal("2.0.0.0", update.Version);
            // The release was given as a full local path, but the download URL ends in the
            // server's downloads path and the file name.
            Assert.EndsWith("/downloads/RentalorSetup.exe", update.DownloadUrl);
        }

        [Fact]
        public void UpdateIsAvailableOnlyWhenTheServerHasANewerVersion()
        {
            Assert.True(ServerConnect.IsUpdateAvailable("default"));
            Assert.False(ServerConnect.IsUpdateAvailable("equal"));
            Stage.UseNoServer();
            // An unreachable server gives false rather than an exception.
            Assert.False(ServerConnect.IsUpdateAvailable("default"));

            // Started outside the install folder, there is no Rentalor.exe to compare.
            Stage.Use(Stage.NewerServer);
            string installFolder = Environment.CurrentDirectory;
            // Stage.Root holds no copy of Rentalor.exe, so the installed version cannot be read
            // from here.
            Environment.CurrentDirectory = Stage.Root;
            try
            {
                Assert.False(ServerConnect.IsUpdateAvailable("default"));
            }
            finally
            {
                // The working folder is restored so later tests find Rentalor.exe again.
                Environment.CurrentDirectory = installFolder;
            }
        }

        [Fact]
        public void LicenceCallsAreRefused()
        {
            Assert.Equal(HttpStatusCode.Forbidden, ServerConnect.ActivateOnline<UpdateInfo>("KEY", "machine").StatusCode);
            Assert.Equal(HttpStatusCode.Forbidden, ServerConnect.GetActivationStatus<UpdateInfo>("machine").StatusCode);
            // An empty key is rejected with ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => ServerConnect.ActivateOnline<UpdateInfo>(string.Empty, "machine"));
        }

        [Fact]
        public void SavedProxyIsReadBackWithItsCredentials()
        {
            // Deleting the whole data folder makes sure no proxy file is left from earlier runs,
            // so reading gives null.
            if (Directory.Exists(Stage.DataFolder))
            {
                Directory.Delete(Stage.DataFolder, true);
            }

            Assert.Null(ProxyManager.FromConfigFile());

            new ProxyManager("http://127.0.0.1:3128", new NetworkCredential("user", "secret")).WriteToConfigFile();
            ProxyManager proxy = ProxyManager.FromConfigFile();

            Assert.Equal(new Uri("http://127.0.0.1:3128"), proxy.Proxy.Address);
            Assert.Equal("secret", ((NetworkCredential)proxy.Proxy.Credentials).Password);
            Assert.Equal("user", proxy.UserName);
            // The password reads back intact, yet it does not appear as plain text in the saved
            // file.
            Assert.DoesNotContain("secret", File.ReadAllText(Path.Combine(Stage.DataFolder, "proxy.config.xml")));
        }

        [Fact]
        public void ProxyWithoutCredentialsIsBlanked()
        {
            ProxyManager proxy = new ProxyManager("http://127.0.0.1:3128", null);

            // Without credentials the address reads back empty, and the proxy still carries a
            // credential whose user name is empty.
            Assert.Equal(string.Empty, proxy.Address);
            Assert.Equal(string.Empty, ((NetworkCredential)proxy.Proxy.Credentials).UserName);
        }

        [Fact]
        public void SystemProxyUsesTheDefaultCredentials()
        {
            ProxyManager proxy = new ProxyManager();

            proxy.SetToSystemProxy();

            Assert.True(proxy.Proxy.UseDefaultCredentials);
        }
    }
}
