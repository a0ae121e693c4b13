namespace Rentalor.Tests
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using Rentalor.Updater;
    using Rentalor.Utilities;
    using Xunit;

    public class UpdaterTests
    {
        private static UpdateCheckResult Check(out UpdateInfo updateInfo)
        {
            using (UpdateChecker checker = new UpdateChecker())
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                // Error is preset so the variable is assigned; the completion handler overwrites
                // it with the real result.
                UpdateCheckResult result = UpdateCheckResult.Error;
                checker.UpdateCheckCompleted += (s, e) =>
                {
                    result = e;
                    done.Set();
                };

                checker.CheckForUpdateAsync();
                // If completion never fires, the test fails here after 30 seconds instead of
                // hanging.
                Assert.True(done.WaitOne(30000));
                // UpdateInfo is read after completion, whatever the result was.
                updateInfo = checker.UpdateInfo;
                return result;
            }
        }

        /// <summary>
        /// Installs the newer server's release; cancelAfterDownload cancels once the installer runs.
        /// </summary>
        private static RunWorkerCompletedEventArgs Install(bool cancelAfterDownload, List<string> progress)
        {
            Stage.Use(Stage.NewerServer);
            UpdateInfo updateInfo;
            Check(out updateInfo);
            using (UpdateInstaller installer = new UpdateInstaller())
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                RunWorkerCompletedEventArgs completed = null;
                installer.DownloadProgressChanged += (s, e) => progress.Add(e.ProgressPercentage + "% downloaded");
                installer.DownloadCompleted += (s, e) => progress.Add("downloaded");
                installer.InstallationProgressChanged += (s, e) =>
                {
                    progress.Add(e.ProgressPercentage + "% " + e.UserState);
                    // Download reports go to other events, so this sees only installer reports:
                    // "0% Starting installer..." does not cancel, while the first report above
                    // zero, "50% Installing update...", does, during RentalorSetup's two-second
                    // sleep.
                    if (cancelAfterDownload && e.ProgressPercentage > 0)
                    {
                        installer.Cancel();
                    }
                };
                installer.InstallationCompleted += (s, e) =>
                {
                    completed = e;
                    done.Set();
                };

                installer.InstallUpdateAsync(updateInfo);
                Assert.True(done.WaitOne(60000));
                return completed;
            }
        }

        [Fact]
        public void CheckFindsANewerRelease()
        {
            Stage.Use(Stage.NewerServer);
            UpdateInfo updateInfo;

            Assert.Equal(UpdateCheckResult.UpdateAvailable, Check(out updateInfo));
            Assert.Equal("2.0.0.0", updateInfo.Version);
        }

        [Fact]
        public void CheckFindsNoUpdateForTheInstalledVersion()
        {
            Stage.Use(Stage.EqualServer);
            UpdateInfo updateInfo;

            Assert.Equal(UpdateCheckResult.NoUpdateAvailable, Check(out updateInfo));
        }

        [Fact]
        public void CheckReportsAnErrorWhenTheServerCannotBeReached()
        {
            Stage.UseNoServer();
            UpdateInfo updateInfo;

            Assert.Equal(UpdateCheckResult.Error, Check(out updateInfo));
            Assert.Contains("Checking for updates failed.", IncidentLog.GetLogText());
        }

        [Fact]
        public void InstallerIsDownloadedAndRun()
        {
            // Removing the file first means only a line written by this run can pass the final
            // check; File.Delete does not throw when the file is absent.
            File.Delete("installer-ran.txt");
            List<string> progress = new List<string>();

            RunWorkerCompletedEventArgs completed = Install(false, progress);

            Assert.False(completed.Cancelled);
            Assert.Null(completed.Error);
            Assert.Contains("100% downloaded", progress);
            // Without a UI thread the worker's reports may arrive out of order.
            Assert.Equal(new[] { "0% Starting installer...", "100% Update installed.", "50% Installing update...", "downloaded" }, progress.FindAll(p => !p.EndsWith(" downloaded")).OrderBy(p => p));
            Assert.Contains("installer stand-in ran", File.ReadAllText("installer-ran.txt"));
        }

        [Fact]
        public void CancelStopsTheInstallation()
        {
            List<string> progress = new List<string>();

            RunWorkerCompletedEventArgs completed = Install(true, progress);

            Assert.True(completed.Cancelled);
            // A cancelled install never sends its final report.
            Assert.DoesNotContain("100% Update installed.", progress);
        }

        [Fact]
        public void MainFormFollowsTheUpdate()
        {
            using (MainForm form = new MainForm())
            {
                TabControl wizard = (TabControl)form.Controls.Find("wizardControl", false)[0];

                // The form's callbacks are driven directly, without a checker or installer; the
                // "from" version is the installed Rentalor.exe's 1.0.0.0.
                form.UpdateCheckCompleted(UpdateCheckResult.UpdateAvailable, new UpdateInfo() { Version = "2.0.0.0" });
                Assert.Equal("Updating from 1.0.0.0 to 2.0.0.0", form.Controls.Find("headerBar", false)[0].Text);
                Assert.Equal("introPage", wizard.SelectedTab.Name);

                form.UpdateDownloadProgress(1536000, 3072000, 50);
                // Bytes become kilobytes by dividing by 1024: 1536000 gives 1500 and 3072000 gives
                // 3000, and the percentage is shown as passed.
                Assert.Equal("1500 / 3000kB (50%)", form.Controls.Find("downloadProgressLabel", true)[0].Text);

                form.InstallerProgressChanged(40, "Installing update...");
                Assert.Equal(40, ((ProgressBar)form.Controls.Find("installProgressBar", true)[0]).Value);
                Assert.Equal("Installing update...", form.Controls.Find("progressLabel", true)[0].Text);

                // With the wizard on its third page, a cancelled completion moves it to the
                // cancelled page.
                wizard.SelectedIndex = 2;
                form.InstallationCompleted(true);
                Assert.Equal("cancelledPage", wizard.SelectedTab.Name);
            }
        }
    }
}
