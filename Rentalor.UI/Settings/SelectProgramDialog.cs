/*
 * Shows a dialog that lists running processes with a main window and displays the selected one's
 * name and window title. The list is filled when the form loads and rebuilt when Refresh is
 * clicked. Each entry wraps a Process, and the ListBox shows its name through ToString. OK and
 * Cancel only set the dialog result.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using Rentalor.Style;
using Rentalor.Style.Controls;

namespace Rentalor.UI.Settings
{
    public class SelectProgramDialog : Form
    {
        private IContainer components;
        private MultiFontLabel multiFontLabel7;
        private PictureBox pictureBox1;
        private ListBox processListBox;
        private MultiFontLabel multiFontLabel1;
        private MultiFontButton multiFontButton1;
        private MultiFontButton multiFontButton2;
        private MultiFontLabel multiFontLabel2;
        private MultiFontLabel progPropertiesLabel;
        private MultiFontButton refreshButton;

        public SelectProgramDialog()
        {
            InitializeComponent();
            this.Load += new EventHandler(SelectProgramDialog_Load);
        }

        void SelectProgramDialog_Load(object sender, EventArgs e)
        {
            this.PopulateProcessList();
        }

        private void PopulateProcessList()
        {
            // Clearing first makes Refresh replace the list instead of appending duplicate
            // entries.
            processListBox.Items.Clear();

            foreach (Process p in Process.GetProcesses())
            {
                // Processes whose main window handle is zero have no main window and are left out.
                if (p.MainWindowHandle != IntPtr.Zero)
                {
                    processListBox.Items.Add(new ProcessListItem(p));
                }
            }
        }

        private void processListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When nothing is selected, the label keeps its previous text.
            if (processListBox.SelectedItems.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                // The cast holds because PopulateProcessList adds only ProcessListItem objects.
                ProcessListItem item = (ProcessListItem)processListBox.SelectedItem;

                // The first line is the process name from ToString, and the second is the window
                // title.
                sb.AppendLine(item.ToString());
                sb.AppendLine(item.Process.MainWindowTitle);

                progPropertiesLabel.Text = sb.ToString();
            }
        }

        private void refreshButton_Click(object sender, EventArgs e)
        {
            this.PopulateProcessList();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectProgramDialog));
            this.multiFontLabel7 = new MultiFontLabel();
            this.pictureBox1 = new PictureBox();
            this.processListBox = new ListBox();
            this.multiFontLabel1 = new MultiFontLabel();
            this.multiFontButton1 = new MultiFontButton();
            this.multiFontButton2 = new MultiFontButton();
            this.multiFontLabel2 = new MultiFontLabel();
            this.progPropertiesLabel = new MultiFontLabel();
            this.refreshButton = new MultiFontButton();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // multiFontLabel7
            // 
            this.multiFontLabel7.AutoSize = true;
            this.multiFontLabel7.Font = new Font("Segoe UI", 9F);
            this.multiFontLabel7.FontType = FontType.Regular;
            this.multiFontLabel7.Location = new Point(33, 57);
            this.multiFontLabel7.Name = "multiFontLabel7";
            this.multiFontLabel7.Size = new Size(408, 15);
            this.multiFontLabel7.TabIndex = 19;
            this.multiFontLabel7.Text = "The selected program could  become unresponsive and/or crash. Be careful!";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Rentalor.UI.Properties.Resources.warning;
            this.pictureBox1.Location = new Point(11, 56);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(16, 16);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 18;
            this.pictureBox1.TabStop = false;
            // 
            // processListBox
            // 
            this.processListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.processListBox.FormattingEnabled = true;
            this.processListBox.ItemHeight = 15;
            this.processListBox.Location = new Point(11, 88);
            this.processListBox.Name = "processListBox";
            this.processListBox.Size = new Size(158, 184);
            this.processListBox.TabIndex = 20;
            this.processListBox.SelectedIndexChanged += new EventHandler(this.processListBox_SelectedIndexChanged);
            // 
            // multiFontLabel1
            // 
            this.multiFontLabel1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.multiFontLabel1.AutoSize = true;
            this.multiFontLabel1.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold);
            this.multiFontLabel1.FontType = FontType.Regular;
            this.multiFontLabel1.Location = new Point(176, 88);
            this.multiFontLabel1.Name = "multiFontLabel1";
            this.multiFontLabel1.Size = new Size(162, 20);
            this.multiFontLabel1.TabIndex = 21;
            this.multiFontLabel1.Text = "SELECTED PROGRAM:";
            // 
            // multiFontButton1
            // 
            this.multiFontButton1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.multiFontButton1.AutoSize = true;
            this.multiFontButton1.DialogResult = DialogResult.OK;
            this.multiFontButton1.Location = new Point(421, 278);
            this.multiFontButton1.Name = "multiFontButton1";
            this.multiFontButton1.Size = new Size(71, 25);
            this.multiFontButton1.TabIndex = 22;
            this.multiFontButton1.Text = "OK";
            this.multiFontButton1.UseVisualStyleBackColor = true;
            // 
            // multiFontButton2
            // 
            this.multiFontButton2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.multiFontButton2.AutoSize = true;
            this.multiFontButton2.DialogResult = DialogResult.Cancel;
            this.multiFontButton2.Location = new Point(498, 278);
            this.multiFontButton2.Name = "multiFontButton2";
            this.multiFontButton2.Size = new Size(71, 25);
            this.multiFontButton2.TabIndex = 23;
            this.multiFontButton2.Text = "Cancel";
            this.multiFontButton2.UseVisualStyleBackColor = true;
            // 
            // multiFontLabel2
            // 
            this.multiFontLabel2.AutoSize = true;
            this.multiFontLabel2.Font = new Font("Segoe UI", 9F);
            this.multiFontLabel2.FontType = FontType.Regular;
            this.multiFontLabel2.Location = new Point(8, 9);
            this.multiFontLabel2.Name = "multiFontLabel2";
            this.multiFontLabel2.Size = new Size(418, 30);
            this.multiFontLabel2.TabIndex = 24;
            this.multiFontLabel2.Text = "Select a program for which to enable the experimental features from the list of\r\nrunning processes below:";
            // 
            // progPropertiesLabel
            // 
            this.progPropertiesLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.progPropertiesLabel.AutoSize = true;
            this.progPropertiesLabel.Font = new Font("Segoe UI", 9F);
            this.progPropertiesLabel.FontType = FontType.Regular;
            this.progPropertiesLabel.Location = new Point(177, 108);
            this.progPropertiesLabel.Name = "progPropertiesLabel";
            this.progPropertiesLabel.Size = new Size(219, 15);
            this.progPropertiesLabel.TabIndex = 25;
            this.progPropertiesLabel.Text = "select a program from the list on the left";
            // 
            // refreshButton
            // 
            this.refreshButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.refreshButton.AutoSize = true;
            this.refreshButton.Location = new Point(11, 278);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new Size(69, 25);
            this.refreshButton.TabIndex = 26;
            this.refreshButton.Text = "Refresh";
            this.refreshButton.UseVisualStyleBackColor = true;
            this.refreshButton.Click += new EventHandler(this.refreshButton_Click);
            // 
            // SelectProgramDialog
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.CancelButton = this.multiFontButton2;
            this.ClientSize = new Size(581, 315);
            this.Controls.Add(this.refreshButton);
            this.Controls.Add(this.progPropertiesLabel);
            this.Controls.Add(this.multiFontLabel2);
            this.Controls.Add(this.multiFontButton2);
            this.Controls.Add(this.multiFontButton1);
            this.Controls.Add(this.multiFontLabel1);
            this.Controls.Add(this.processListBox);
            this.Controls.Add(this.multiFontLabel7);
            this.Controls.Add(this.pictureBox1);
            this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new Size(597, 353);
            this.Name = "SelectProgramDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select a program";
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Keeps the Process for the title lookup while the ListBox displays only its process name.
        /// </summary>
        private class ProcessListItem
        {
            public ProcessListItem(Process p)
            {
                this.Process = p;
            }

            public Process Process { get; private set; }

            public override string ToString()
            {
                return this.Process.ProcessName;
            }
        }
    }
}
