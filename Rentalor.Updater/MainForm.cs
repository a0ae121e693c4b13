/*
 * Runs a four-page wizard that checks for an update when the form loads, offers to install it,
 * shows installation and download progress, and shows a cancelled page if the install is stopped.
 * The form creates an UpdateController and hands itself over as HostForm, and the controller calls
 * back into the public and internal methods here as check, progress and completion events arrive.
 * Every page change goes through wizardControl.NextPage, so the order the pages are added in
 * InitializeComponent (checking, intro, installing, cancelled) decides which page each step lands
 * on. Closing the form ends Application.Run and so the updater.
 */
namespace Rentalor.Updater
{
    using System;
    using System.Diagnostics;
    using System.Reflection;
    using System.Windows.Forms;
    using Rentalor.Style;
    using Rentalor.Style.Controls;
    using Rentalor.Utilities;
    using Properties;

    /// <summary>
    /// Form containing update logic.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// The controller driving the update check and installation.
        /// </summary>
        private UpdateController updateController;

        private System.ComponentModel.IContainer components;
        private HeaderBar headerBar;
        private WizardControl wizardControl;
        private TabPage checkingUpdatesPage;
        private ProgressBar checkingProgressBar;
        private MultiFontLabel multiFontLabel1;
        private TabPage introPage;
        private TabPage installingPage;
        internal CommandLink startUpdateLink;
        private MultiFontLabel multiFontLabel2;
        private ProgressBar installProgressBar;
        private Button cancelButton;
        private MultiFontLabel progressLabel;
        private TabPage cancelledPage;
        private Button closeButton;
        private MultiFontLabel multiFontLabel3;
        private MultiFontLabel downloadProgressLabel;
        private PictureBox pictureBox1;
        private HyperlinkLabel changelogLink;

        /// <summary>
        /// Initializes a new instance of the <see cref="MainForm" /> class.
        /// </summary>
        public MainForm()
        {
            this.InitializeComponent();

            this.updateController = new UpdateController();
            // The controller's handlers call HostForm methods without a null check, so this must
            // be set before the Load handler starts the check.
            this.updateController.HostForm = this;

            this.downloadProgressLabel.Text = string.Empty;
            // The label stays hidden until the first download progress report, so the designer
            // placeholder text never shows.
            this.downloadProgressLabel.Hide();
            this.Load += this.MainForm_Load;
        }

        /// <summary>
        /// Updates the UI to show the download progress.
        /// </summary>
        /// <param name="bytesReceived">The amount of bytes received.</param>
        /// <param name="totalBytesToReceive">The total amount of bytes to receive.</param>
        /// <param name="progressPercentage">The total progress in percentage.</param>
        public void UpdateDownloadProgress(long bytesReceived, long totalBytesToReceive, int progressPercentage)
        {
            // Only the first report reveals the label; later reports just replace its text.
            if (!this.downloadProgressLabel.Visible)
            {
                this.downloadProgressLabel.Show();
            }

            // Integer division truncates to whole kilobytes, e.g. 1536000 of 3072000 bytes at 50
            // gives "1500 / 3000kB (50%)".
            this.downloadProgressLabel.Text = string.Concat(
                bytesReceived / 1024,
                " / ", 
                totalBytesToReceive / 1024, 
                "kB (",
                progressPercentage,
                "%)");
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            this.updateController.CheckForUpdateAsync();
        }

        private void startUpdateLink_Click(object sender, EventArgs e)
        {
            // Moves from the intro page to the installing page before the install starts, so its
            // progress reports land on the visible page.
            this.wizardControl.NextPage();
            this.updateController.InstallUpdateAsync();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // The installer's outcome comes back through InstallationCompleted; if its Cancelled
            // flag is set, the wizard moves on to the cancelled page.
            this.updateController.CancelInstallation();
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void changelogLink_Click(object sender, EventArgs e)
        {
            try
            {
                // Any failure to open the browser is swallowed so the intro page stays usable.
                Process.Start("https://rentalor.example/releases/");
            }
            catch
            {
                // Fail silently.
            }
        }

        /// <summary>
        /// Event handler for when the installation finishes.
        /// </summary>
        public void InstallationCompleted(bool cancelled)
        {
            if (cancelled)
            {
                // The next page after the installing page is the cancelled page, whose Close
                // button ends the updater.
                this.wizardControl.NextPage();
                return;
            }

            // A finished, uncancelled install closes the form without further prompts.
            this.Close();
        }

        /// <summary>
        /// Event handler for progress changes.
        /// </summary>
        /// <param name="progressPercentage">The progress percentage.</param>
        /// <param name="stepDescription">The step description.</param>
        public void InstallerProgressChanged(int progressPercentage, string stepDescription)
        {
            // ProgressBar.Value throws if the value falls outside Minimum to Maximum, which
            // default to 0 and 100.
            this.installProgressBar.Value = progressPercentage;
            this.progressLabel.Text = stepDescription;
        }

        /// <summary>
        /// Event handler for when the update check is competed.
        /// </summary>
        /// <param name="result">Indicates whether the check succeeded or not.</param>
        /// <param name="updateInfo">Information about the latest update available on the server.</param>
        internal void UpdateCheckCompleted(UpdateCheckResult result, UpdateInfo updateInfo)
        {
            switch (result)
            {
                case UpdateCheckResult.NoUpdateAvailable:
                    MessageDialog.ShowConfirmation(
                        "No update available",
                        "You already have the most recent version of Rentalor installed",
                        false);
                    this.Close();

                    break;

                case UpdateCheckResult.UpdateAvailable:
                    // Reads the installed version from the assembly metadata of Rentalor.exe,
                    // resolved against the current directory, only to show it in the header.
                    Version currentVersion = AssemblyName.GetAssemblyName("Rentalor.exe").Version;
                    this.headerBar.Text = string.Format("Updating from {0} to {1}", currentVersion, updateInfo.Version);
                    // From the checking page the next page is the intro page with the start link.
                    this.wizardControl.NextPage();

                    break;

                case UpdateCheckResult.Error:
                    MessageDialog.ShowError(
                        "Checking for updates failed",
                        "Please make sure that you are connected to the internet and that Rentalor is not blocked by a firewall.\n",
                        null);
                    // Nothing is left to do on the checking page, so the updater closes as it
                    // does when there is no update.
                    this.Close();

                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }

                // Disposing the controller also disposes the checker and installer it created.
                if (this.updateController != null)
                {
                    this.updateController.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.wizardControl = new WizardControl();
            this.checkingUpdatesPage = new TabPage();
            this.checkingProgressBar = new ProgressBar();
            this.multiFontLabel1 = new MultiFontLabel();
            this.introPage = new TabPage();
            this.changelogLink = new HyperlinkLabel();
            this.startUpdateLink = new CommandLink();
            this.multiFontLabel2 = new MultiFontLabel();
            this.installingPage = new TabPage();
            this.downloadProgressLabel = new MultiFontLabel();
            this.installProgressBar = new ProgressBar();
            this.cancelButton = new Button();
            this.progressLabel = new MultiFontLabel();
            this.cancelledPage = new TabPage();
            this.pictureBox1 = new PictureBox();
            this.closeButton = new Button();
            this.multiFontLabel3 = new MultiFontLabel();
            this.headerBar = new HeaderBar();
            this.wizardControl.SuspendLayout();
            this.checkingUpdatesPage.SuspendLayout();
            this.introPage.SuspendLayout();
            this.installingPage.SuspendLayout();
            this.cancelledPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl
            // 
            this.wizardControl.Alignment = TabAlignment.Bottom;
            this.wizardControl.Controls.Add(this.checkingUpdatesPage);
            this.wizardControl.Controls.Add(this.introPage);
            this.wizardControl.Controls.Add(this.installingPage);
            this.wizardControl.Controls.Add(this.cancelledPage);
            this.wizardControl.Dock = DockStyle.Fill;
            this.wizardControl.Location = new System.Drawing.Point(0, 48);
            this.wizardControl.Name = "wizardControl";
            this.wizardControl.ParentForm = null;
            this.wizardControl.SelectedIndex = 0;
            this.wizardControl.Size = new System.Drawing.Size(705, 371);
            this.wizardControl.TabIndex = 0;
            // 
            // checkingUpdatesPage
            // 
            this.checkingUpdatesPage.Controls.Add(this.checkingProgressBar);
            this.checkingUpdatesPage.Controls.Add(this.multiFontLabel1);
            this.checkingUpdatesPage.Location = new System.Drawing.Point(4, 4);
            this.checkingUpdatesPage.Name = "checkingUpdatesPage";
            this.checkingUpdatesPage.Padding = new Padding(3);
            this.checkingUpdatesPage.Size = new System.Drawing.Size(697, 343);
            this.checkingUpdatesPage.TabIndex = 0;
            this.checkingUpdatesPage.Text = "Checking for updates";
            this.checkingUpdatesPage.UseVisualStyleBackColor = true;
            // 
            // checkingProgressBar
            // 
            this.checkingProgressBar.Location = new System.Drawing.Point(235, 153);
            this.checkingProgressBar.Name = "checkingProgressBar";
            this.checkingProgressBar.Size = new System.Drawing.Size(234, 23);
            this.checkingProgressBar.Style = ProgressBarStyle.Marquee;
            this.checkingProgressBar.TabIndex = 1;
            // 
            // multiFontLabel1
            // 
            this.multiFontLabel1.AutoSize = true;
            this.multiFontLabel1.Font = new System.Drawing.Font("Segoe UI", 14.25F);
            this.multiFontLabel1.FontType = FontType.Light;
            this.multiFontLabel1.Location = new System.Drawing.Point(230, 125);
            this.multiFontLabel1.Name = "multiFontLabel1";
            this.multiFontLabel1.Size = new System.Drawing.Size(203, 25);
            this.multiFontLabel1.TabIndex = 0;
            this.multiFontLabel1.Text = "Checking for updates...";
            // 
            // introPage
            // 
            this.introPage.Controls.Add(this.changelogLink);
            this.introPage.Controls.Add(this.startUpdateLink);
            this.introPage.Controls.Add(this.multiFontLabel2);
            this.introPage.Location = new System.Drawing.Point(4, 4);
            this.introPage.Name = "introPage";
            this.introPage.Padding = new Padding(3);
            this.introPage.Size = new System.Drawing.Size(697, 343);
            this.introPage.TabIndex = 1;
            this.introPage.Text = "Intro";
            this.introPage.UseVisualStyleBackColor = true;
            // 
            // changelogLink
            // 
            this.changelogLink.Anchor = AnchorStyles.Left;
            this.changelogLink.AutoSize = true;
            this.changelogLink.Cursor = Cursors.Hand;
            this.changelogLink.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Underline);
            this.changelogLink.FontType = FontType.Light;
            this.changelogLink.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.changelogLink.Location = new System.Drawing.Point(6, 319);
            this.changelogLink.Name = "changelogLink";
            this.changelogLink.Size = new System.Drawing.Size(91, 15);
            this.changelogLink.TabIndex = 2;
            this.changelogLink.Text = "View changelog";
            this.changelogLink.Click += new EventHandler(this.changelogLink_Click);
            // 
            // startUpdateLink
            // 
            this.startUpdateLink.DescriptionText = "";
            this.startUpdateLink.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.startUpdateLink.ForeColor = System.Drawing.Color.Black;
            this.startUpdateLink.HeaderText = "Click here to continue";
            this.startUpdateLink.Image = ((System.Drawing.Bitmap)(resources.GetObject("startUpdateLink.Image")));
            this.startUpdateLink.ImageHorizontalAlign = HorizontalAlignment.Right;
            this.startUpdateLink.ImageScalingSize = new System.Drawing.Size(25, 25);
            this.startUpdateLink.ImageVerticalAlign = CommandLink.VerticalAlign.Middle;
            this.startUpdateLink.Location = new System.Drawing.Point(256, 152);
            this.startUpdateLink.Name = "startUpdateLink";
            this.startUpdateLink.Size = new System.Drawing.Size(193, 47);
            this.startUpdateLink.TabIndex = 0;
            this.startUpdateLink.Click += new EventHandler(this.startUpdateLink_Click);
            // 
            // multiFontLabel2
            // 
            this.multiFontLabel2.AutoSize = true;
            this.multiFontLabel2.Font = new System.Drawing.Font("Segoe UI", 14.25F);
            this.multiFontLabel2.FontType = FontType.Light;
            this.multiFontLabel2.Location = new System.Drawing.Point(251, 93);
            this.multiFontLabel2.Name = "multiFontLabel2";
            this.multiFontLabel2.Size = new System.Drawing.Size(202, 25);
            this.multiFontLabel2.TabIndex = 1;
            this.multiFontLabel2.Text = "An update is available!";
            // 
            // installingPage
            // 
            this.installingPage.Controls.Add(this.downloadProgressLabel);
            this.installingPage.Controls.Add(this.installProgressBar);
            this.installingPage.Controls.Add(this.cancelButton);
            this.installingPage.Controls.Add(this.progressLabel);
            this.installingPage.Location = new System.Drawing.Point(4, 4);
            this.installingPage.Name = "installingPage";
            this.installingPage.Padding = new Padding(3);
            this.installingPage.Size = new System.Drawing.Size(697, 343);
            this.installingPage.TabIndex = 2;
            this.installingPage.Text = "Installing Update";
            this.installingPage.UseVisualStyleBackColor = true;
            // 
            // downloadProgressLabel
            // 
            this.downloadProgressLabel.AutoSize = true;
            this.downloadProgressLabel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.downloadProgressLabel.FontType = FontType.Light;
            this.downloadProgressLabel.Location = new System.Drawing.Point(199, 146);
            this.downloadProgressLabel.Name = "downloadProgressLabel";
            this.downloadProgressLabel.Size = new System.Drawing.Size(108, 15);
            this.downloadProgressLabel.TabIndex = 16;
            this.downloadProgressLabel.Text = "download progress";
            // 
            // installProgressBar
            // 
            this.installProgressBar.Location = new System.Drawing.Point(202, 164);
            this.installProgressBar.Name = "installProgressBar";
            this.installProgressBar.Size = new System.Drawing.Size(301, 23);
            this.installProgressBar.TabIndex = 15;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(592, 287);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 27);
            this.cancelButton.TabIndex = 0;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // progressLabel
            // 
            this.progressLabel.AutoSize = true;
            this.progressLabel.BackColor = System.Drawing.Color.Transparent;
            this.progressLabel.Font = new System.Drawing.Font("Segoe UI Semibold", 18F);
            this.progressLabel.FontType = FontType.Semibold;
            this.progressLabel.ForeColor = System.Drawing.Color.Black;
            this.progressLabel.Location = new System.Drawing.Point(196, 111);
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.Size = new System.Drawing.Size(285, 32);
            this.progressLabel.TabIndex = 13;
            this.progressLabel.Text = "Preparing environment...";
            // 
            // cancelledPage
            // 
            this.cancelledPage.Controls.Add(this.pictureBox1);
            this.cancelledPage.Controls.Add(this.closeButton);
            this.cancelledPage.Controls.Add(this.multiFontLabel3);
            this.cancelledPage.Location = new System.Drawing.Point(4, 4);
            this.cancelledPage.Name = "cancelledPage";
            this.cancelledPage.Padding = new Padding(3);
            this.cancelledPage.Size = new System.Drawing.Size(697, 343);
            this.cancelledPage.TabIndex = 3;
            this.cancelledPage.Text = "Cancelled";
            this.cancelledPage.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(188, 72);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(51, 51);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(315, 207);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 1;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new EventHandler(this.closeButton_Click);
            // 
            // multiFontLabel3
            // 
            this.multiFontLabel3.AutoSize = true;
            this.multiFontLabel3.Font = new System.Drawing.Font("Segoe UI", 14.25F);
            this.multiFontLabel3.FontType = FontType.Light;
            this.multiFontLabel3.Location = new System.Drawing.Point(245, 85);
            this.multiFontLabel3.Name = "multiFontLabel3";
            this.multiFontLabel3.Size = new System.Drawing.Size(243, 25);
            this.multiFontLabel3.TabIndex = 0;
            this.multiFontLabel3.Text = "Update has been cancelled.";
            // 
            // headerBar
            // 
            this.headerBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(63)))), ((int)(((byte)(63)))));
            this.headerBar.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.headerBar.Dock = DockStyle.Top;
            this.headerBar.FontType = FontType.Semibold;
            this.headerBar.Location = new System.Drawing.Point(0, 0);
            this.headerBar.Margin = new Padding(0);
            this.headerBar.Name = "headerBar";
            this.headerBar.Size = new System.Drawing.Size(705, 48);
            this.headerBar.TabIndex = 1;
            this.headerBar.Text = "Rentalor Updater";
            this.headerBar.TopColor = System.Drawing.Color.DarkGray;
            this.headerBar.UseGradient = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(705, 419);
            this.Controls.Add(this.wizardControl);
            this.Controls.Add(this.headerBar);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Rentalor Updater";
            this.wizardControl.ResumeLayout(false);
            this.checkingUpdatesPage.ResumeLayout(false);
            this.checkingUpdatesPage.PerformLayout();
            this.introPage.ResumeLayout(false);
            this.introPage.PerformLayout();
            this.installingPage.ResumeLayout(false);
            this.installingPage.PerformLayout();
            this.cancelledPage.ResumeLayout(false);
            this.cancelledPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
