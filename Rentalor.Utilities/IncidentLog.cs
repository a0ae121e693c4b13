using System;
using System.IO;

namespace Rentalor.Utilities
{
    /// <summary>
    /// The incident log in LocalApplicationData/Rentalor, beside the native driver's log and the
    /// proxy settings.
    /// </summary>
    public static class IncidentLog
    {
        private static readonly object writeLock = new object();

        private static string LogFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Rentalor"); }
        }

        /// <summary>
        /// Appends a timestamped entry with the message and, when one is given, the exception's
        /// type, message and stack trace. The folder is created on the first write.
        /// </summary>
        public static void LogError(string message, Exception exception)
        {
            string entry = DateTime.Now.ToString("s") + " ERROR " + message + Environment.NewLine;
            if (exception != null)
            {
                entry += exception.GetType() + ": " + exception.Message + Environment.NewLine + exception.StackTrace + Environment.NewLine;
            }

            lock (writeLock)
            {
                Directory.CreateDirectory(LogFolder);
                File.AppendAllText(Path.Combine(LogFolder, "incident.log"), entry);
            }
        }

        /// <summary>
        /// Returns the incident log's text.
        /// </summary>
        public static string GetLogText()
        {
            return File.ReadAllText(Path.Combine(LogFolder, "incident.log"));
        }

        /// <summary>
        /// Returns the text of the native driver's log.
        /// </summary>
        public static string GetNativeLogText()
        {
            return File.ReadAllText(Path.Combine(LogFolder, "native.log"));
        }
    }
}
