/*
 * Static helpers for talking to the Rentalor server, plus the small types that its responses and
 * requests use. Each call builds its own RestClient from ServerUrl, so an environment variable can
 * point every request at another server. CanConnect probes the server with a plain HttpWebRequest
 * that uses the proxy saved by ProxyManager, while the RestSharp calls set no proxy. The update
 * check compares the local Rentalor.exe version with the server's latest, and the licensing calls
 * hand back raw responses for the caller to inspect.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;
using RestSharp;

namespace Rentalor.Utilities
{
    public static class ServerConnect
    {
        /// <summary>
        /// The server's address: the environment variable RENTALOR_SERVER_URL, or the vendor's
        /// server when it is not set.
        /// </summary>
        private static string ServerUrl
        {
            // The ?? falls back only when the variable is not set at all (null), so a variable set
            // to an empty string is used as it is.
            get { return Environment.GetEnvironmentVariable("RENTALOR_SERVER_URL") ?? "https://rentalor.com"; }
        }

        public static bool CanConnect
        {
            get
            {
                HttpWebRequest request = null;
                try
                {
                    // A malformed ServerUrl makes Create throw, which the catch below turns into
                    // false.
                    request = (HttpWebRequest)WebRequest.Create(ServerUrl);
                    request.Timeout = 5000; // timeout after 5 seconds

                    // proxy settings
                    ProxyManager proxyConfig = ProxyManager.FromConfigFile();
                    // FromConfigFile throws on a corrupt or unreadable file, and that also ends in
                    // the catch, so a bad config reads as "can't connect".
                    if (proxyConfig != null)
                    {
                        // Without a saved proxy the default system proxy is used.
                        request.Proxy = proxyConfig.Proxy;
                    }

                    // if the system is offline, it'll move on to the Catch
                    // block, but it might take a bit of time before it gets
                    // here- YOU HAVE BEEN WARNED!
                    using (request.GetResponse())
                    {
                    }
                }
                catch (Exception exc)
                {
                    // Timeouts, DNS failures and 4xx/5xx replies all arrive here, because
                    // GetResponse throws a WebException for non-success status codes.
                    IncidentLog.LogError("Can't connect: " + exc.Message, exc);
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Returns false, and logs why, when the upload fails or the server refuses it.
        /// </summary>
        public static bool SubmitReport(string filePath, ReportType type)
        {
            RestClient client = new RestClient(ServerUrl);
            RestRequest request = new RestRequest("api/v2/reports/upload", Method.POST);
            // The enum is sent as its name ("Bug" or "Feedback") next to the file.
            request.AddParameter("reportType", type);
            request.AddFile("reportfile", filePath);
            IRestResponse response = client.Execute(request);
            // IsSuccessful requires both a completed transfer and a 2xx status, so a refused
            // upload is logged the same way as a network error.
            if (!response.IsSuccessful)
            {
                IncidentLog.LogError("Submitting the report failed: " + response.StatusCode + " " + response.ErrorMessage, response.ErrorException);
                return false;
            }
            return true;
        }

        public static UpdateInfo GetLatestUpdate(string updateChannelId = "default")
        {
            RestClient client = new RestClient(ServerUrl);
            RestRequest request = new RestRequest("api/v2/updates/latest", Method.GET);
            request.AddParameter("channel", updateChannelId);

            // Data is null when the request fails or the body doesn't deserialize; callers must
            // check it.
            return client.Execute<UpdateInfo>(request).Data;
        }

        /// <summary>
        /// The default here is null, not "default", so a call without arguments passes null on as
        /// the channel.
        /// </summary>
        public static bool IsUpdateAvailable(string updateChannelId = null)
        {
            try
            {
                // assembly version; a Rentalor.exe missing from the working folder lands in the
                // catch below.
                Version assemblyVersion = System.Reflection.AssemblyName.GetAssemblyName("Rentalor.exe").Version;

                // update version
                UpdateInfo newUpdate = GetLatestUpdate(updateChannelId);
                // A null newUpdate or Version throws here, as does text such as "v1.2"; both are
                // caught and reported as no update.
                Version updateVersion = new Version(newUpdate.Version);

                return assemblyVersion.CompareTo(updateVersion) < 0;
            }
            catch (Exception exc)
            {
                IncidentLog.LogError("Failed to check for updates!", exc);
                return false;
            }
        }

        public static IRestResponse<T> ActivateOnline<T>(string key, string machineId) where T : new()
        {
            // Empty strings also raise ArgumentNullException, not just nulls.
            if (string.IsNullOrEmpty(key) || string.IsNullOrEmpty(machineId))
                throw new ArgumentNullException();

            RestClient client = new RestClient(ServerUrl);
            RestRequest request = new RestRequest("api/v2/licenses/{key}/activations/{machineId}", Method.POST);
            request.AddUrlSegment("key", key);
            request.AddUrlSegment("machineId", machineId);

            return client.Execute<T>(request);
        }

        /// <summary>
        /// Unlike ActivateOnline, machineId is not checked here.
        /// </summary>
        public static IRestResponse<T> GetActivationStatus<T>(string machineId) where T : new()
        {
            RestClient client = new RestClient(ServerUrl);
            RestRequest request = new RestRequest("api/v2/trial/{machineId}/status", Method.GET);
            request.AddUrlSegment("machineId", machineId);

            return client.Execute<T>(request);
        }

        public static void Deactivate(string machineId)
        {
            RestClient client = new RestClient(ServerUrl);
            RestRequest request = new RestRequest("api/v2/licenses/activations/{machineId}", Method.DELETE);
            request.AddUrlSegment("machineId", machineId);
            // The response is discarded, so a failed deactivation goes unnoticed.
            client.Execute(request);
        }
    }

    /// <summary>
    /// RestSharp fills these by matching response fields to property names, which needs public
    /// setters and a parameterless constructor.
    /// </summary>
    public class UpdateInfo
    {
        public string Version { get; set; }

        public string DownloadUrl { get; set; }

        public string ChangelogUrl { get; set; }
    }

    public enum ReportType
    {
        Bug,
        Feedback
    }

    /// <summary>
    /// Sequential layout keeps the field order for native interop; the IntPtr and UIntPtr fields
    /// make the struct's size differ between 32-bit and 64-bit processes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct SYSTEM_INFO
    {
        public ushort wProcessorArchitecture;
        public ushort wReserved;
        public uint dwPageSize;
        public IntPtr lpMinimumApplicationAddress;
        public IntPtr lpMaximumApplicationAddress;
        public UIntPtr dwActiveProcessorMask;
        public uint dwNumberOfProcessors;
        public uint dwProcessorType;
        public uint dwAllocationGranularity;
        public ushort wProcessorLevel;
        public ushort wProcessorRevision;
    }
}
