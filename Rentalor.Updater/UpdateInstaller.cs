namespace Rentalor.Updater
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using Rentalor.Utilities;

    /// <summary>
    /// Downloads an update's installer to the temp folder and runs it.
    /// </summary>
    internal class UpdateInstaller : IDisposable
    {
        private WebClient webClient;
        private BackgroundWorker installWorker;
        private string installerPath;

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateInstaller" /> class.
        /// </summary>
        public UpdateInstaller()
        {
            this.webClient = new WebClient();
            this.webClient.DownloadProgressChanged += this.webClient_DownloadProgressChanged;
            this.webClient.DownloadFileCompleted += this.webClient_DownloadFileCompleted;

            this.installWorker = new BackgroundWorker();
            this.installWorker.WorkerReportsProgress = true;
            this.installWorker.WorkerSupportsCancellation = true;
            this.installWorker.DoWork += this.installWorker_DoWork;
            this.installWorker.ProgressChanged += this.installWorker_ProgressChanged;
            this.installWorker.RunWorkerCompleted += this.installWorker_RunWorkerCompleted;
        }

        /// <summary>
        /// Occurs when a part of the installer has been downloaded.
        /// </summary>
        public event DownloadProgressChangedEventHandler DownloadProgressChanged;

        /// <summary>
        /// Occurs when the installer has been downloaded completely.
        /// </summary>
        public event EventHandler DownloadCompleted;

        /// <summary>
        /// Occurs when the installation moves to a new step; UserState holds its description.
        /// </summary>
        public event ProgressChangedEventHandler InstallationProgressChanged;

        /// <summary>
        /// Occurs when the installation has finished, failed or been cancelled.
        /// </summary>
        public event RunWorkerCompletedEventHandler InstallationCompleted;

        /// <summary>
        /// Downloads the update's installer and then runs it.
        /// </summary>
        /// <param name="updateInfo">The update to install.</param>
        public void InstallUpdateAsync(UpdateInfo updateInfo)
        {
            Uri downloadUri = new Uri(updateInfo.DownloadUrl);
            this.installerPath = Path.Combine(Path.GetTempPath(), Path.GetFileName(downloadUri.LocalPath));
            this.webClient.DownloadFileAsync(downloadUri, this.installerPath);
        }

        /// <summary>
        /// Stops the download, or the installation once the download is done.
        /// </summary>
        public void Cancel()
        {
            if (this.webClient.IsBusy)
            {
                this.webClient.CancelAsync();
            }
            else
            {
                this.installWorker.CancelAsync();
            }
        }

        private void webClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            var handler = this.DownloadProgressChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void webClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // A cancelled or failed download ends the installation before the installer runs.
            if (e.Cancelled || e.Error != null)
            {
                this.installWorker_RunWorkerCompleted(this, new RunWorkerCompletedEventArgs(null, e.Error, e.Cancelled));
                return;
            }

            var handler = this.DownloadCompleted;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }

            this.installWorker.RunWorkerAsync(this.installerPath);
        }

        private void installWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            this.installWorker.ReportProgress(0, "Starting installer...");
            using (Process installer = Process.Start((string)e.Argument))
            {
                this.installWorker.ReportProgress(50, "Installing update...");
                while (!installer.WaitForExit(100))
                {
                    if (this.installWorker.CancellationPending)
                    {
                        installer.Kill();
                        e.Cancel = true;
                        return;
                    }
                }
            }

            this.installWorker.ReportProgress(100, "Update installed.");
        }

        private void installWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var handler = this.InstallationProgressChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void installWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var handler = this.InstallationCompleted;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public void Dispose()
        {
            if (this.webClient != null)
            {
                this.webClient.Dispose();
            }

            if (this.installWorker != null)
            {
                this.installWorker.Dispose();
            }
        }
    }
}
