namespace Rentalor.Updater
{
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using Rentalor.Utilities;
    using Properties;

    /// <summary>
    /// Utility class for checking for available updates.
    /// </summary>
    internal class UpdateChecker : IDisposable
    {
        private BackgroundWorker checkWorker;

        /// <summary>
        /// Occurs when the update check has completed.
        /// </summary>
        public event UpdateCheckEventHandler UpdateCheckCompleted;

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateChecker" /> class.
        /// </summary>
        public UpdateChecker()
        {
            this.checkWorker = new BackgroundWorker();

            // RunWorkerCompleted is raised on the thread that started the worker when it has a
            // synchronization context, which here is the UI thread, so handlers may touch
            // controls.
            this.checkWorker.RunWorkerCompleted += this.checkWorker_RunWorkerCompleted;
            this.checkWorker.DoWork += this.checkWorker_DoWork;
        }

        /// <summary>
        /// Set on the worker thread during the check; only read after completion. Remains null if
        /// the server call fails.
        /// </summary>
        public UpdateInfo UpdateInfo
        {
            get;
            private set;
        }

        /// <summary>
        /// Asynchronously checks for an available update.
        /// </summary>
        public void CheckForUpdateAsync()
        {
            // Throws InvalidOperationException if a check is already running.
            this.checkWorker.RunWorkerAsync();
        }

        private void checkWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Relative path, resolved against the current working directory.
                Version currentVersion = AssemblyName.GetAssemblyName("Rentalor.exe").Version;
                this.UpdateInfo = ServerConnect.GetLatestUpdate(Settings.Default.updateChannel);

                // Only a strictly newer server version counts as an update; equal or older
                // versions report no update. The server string must parse as a Version, or the
                // exception lands in the catch below.
                e.Result = currentVersion.CompareTo(new Version(this.UpdateInfo.Version)) < 0
                               ? UpdateCheckResult.UpdateAvailable
                               : UpdateCheckResult.NoUpdateAvailable;
            }
            catch (Exception ex)
            {
                // Every failure, including network errors and a missing executable, becomes an
                // Error result instead of escaping the worker.
                IncidentLog.LogError("Checking for updates failed.", ex);
                e.Result = UpdateCheckResult.Error;
            }
        }

        private void checkWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // DoWork never lets an exception out, so Result is always set and the cast does not
            // fail.
            this.OnCheckCompleted((UpdateCheckResult)e.Result);
        }

        private void OnCheckCompleted(UpdateCheckResult e)
        {
            // Copied to a local so an unsubscribe between the null check and the call cannot cause
            // a null dereference.
            var handler = this.UpdateCheckCompleted;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        public void Dispose()
        {
            if (this.checkWorker != null)
            {
                this.checkWorker.Dispose();
            }
        }

        /// <summary>
        /// Represents the method that will handle the update check result.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e"> <see cref="UpdateCheckResult" /> .</param>
        public delegate void UpdateCheckEventHandler(object sender, UpdateCheckResult e);
    }
}
