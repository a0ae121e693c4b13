namespace Rentalor.Updater
{
    using System;
    using System.ComponentModel;
    using System.Net;
    using Rentalor.Utilities;

    /// <summary>
    /// Class for controlling the updater.
    /// </summary>
    internal class UpdateController : IDisposable
    {
        /// <summary>
        /// The update checker.
        /// </summary>
        private UpdateChecker updateChecker;

        /// <summary>
        /// The update installer.
        /// </summary>
        private UpdateInstaller updateInstaller;

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateController"/> class.
        /// </summary>
        public UpdateController()
        {
            // Checker and installer are owned by this controller and released in Dispose.
            this.updateChecker = new UpdateChecker();
            this.updateChecker.UpdateCheckCompleted += this.updateChecker_UpdateCheckCompleted;

            this.updateInstaller = new UpdateInstaller();
            this.updateInstaller.DownloadProgressChanged += this.updateInstaller_DownloadProgressChanged;
            this.updateInstaller.DownloadCompleted += this.updateInstaller_DownloadCompleted;
            this.updateInstaller.InstallationProgressChanged += this.updateInstaller_InstallationProgressChanged;
            this.updateInstaller.InstallationCompleted += this.updateInstaller_InstallationCompleted;
        }

        /// <summary>
        /// Gets or sets the host form.
        /// </summary>
        public MainForm HostForm { get; set; }

        /// <summary>
        /// Event handler for when the update check has completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The UpdateCheckResult.</param>
        private void updateChecker_UpdateCheckCompleted(object sender, UpdateCheckResult e)
        {
            // HostForm must be set before the check starts, or this throws NullReferenceException.
            this.HostForm.UpdateCheckCompleted(e, this.updateChecker.UpdateInfo);
        }

        /// <summary>
        /// Event handler for progress changes.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The progress changed event arguments.</param>
        private void updateInstaller_InstallationProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Every installer progress report must carry a non-null UserState step description, or
            // this throws.
            string progressDescription = e.UserState.ToString();
            this.HostForm.InstallerProgressChanged(e.ProgressPercentage, progressDescription);
        }

        /// <summary>
        /// Event handler for when the installation finishes.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Cancellation event arguments.</param>
        private void updateInstaller_InstallationCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Only the cancellation flag is forwarded; an error held in e.Error is not passed on
            // to the form.
            this.HostForm.InstallationCompleted(e.Cancelled);
        }

        private void updateInstaller_DownloadCompleted(object sender, EventArgs e)
        {
        }

        private void updateInstaller_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Download progress may arrive off the UI thread, so it is marshalled onto the form
            // before touching controls.
            if (this.HostForm.InvokeRequired)
            {
                // Invoke blocks the reporting thread until the label is updated.
                this.HostForm.Invoke(
                    (Action)(() => this.HostForm.UpdateDownloadProgress(e.BytesReceived, e.TotalBytesToReceive, e.ProgressPercentage)));
            }
            else
            {
                this.HostForm.UpdateDownloadProgress(e.BytesReceived, e.TotalBytesToReceive, e.ProgressPercentage);
            }
        }

        /// <summary>
        /// Asynchronously checks for available update.
        /// </summary>
        internal void CheckForUpdateAsync()
        {
            this.updateChecker.CheckForUpdateAsync();
        }

        /// <summary>
        /// Asynchronously installs the latest available update.
        /// </summary>
        internal void InstallUpdateAsync()
        {
            // Uses the info stored by the completed check; the update button appears only after a
            // successful check, so it is non-null on that path.
            this.updateInstaller.InstallUpdateAsync(this.updateChecker.UpdateInfo);
        }

        /// <summary>
        /// Cancels the in-progress installation.
        /// </summary>
        internal void CancelInstallation()
        {
            this.updateInstaller.Cancel();
        }

        public void Dispose()
        {
            if (this.updateInstaller != null)
            {
                this.updateInstaller.Dispose();
            }

            if (this.updateChecker != null)
            {
                this.updateChecker.Dispose();
            }
        }
    }
}
