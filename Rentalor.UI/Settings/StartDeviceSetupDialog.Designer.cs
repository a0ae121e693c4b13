namespace Rentalor.UI.Settings {
    partial class StartDeviceSetupDialog {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartDeviceSetupDialog));
            this.multiFontLabel1 = new Rentalor.Style.Controls.MultiFontLabel();
            this.multiFontButton1 = new Rentalor.Style.Controls.MultiFontButton();
            this.multiFontButton2 = new Rentalor.Style.Controls.MultiFontButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // multiFontLabel1
            // 
            this.multiFontLabel1.AutoSize = true;
            this.multiFontLabel1.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.multiFontLabel1.FontType = Rentalor.Style.FontType.Regular;
            this.multiFontLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(153)))));
            this.multiFontLabel1.Location = new System.Drawing.Point(50, 12);
            this.multiFontLabel1.Name = "multiFontLabel1";
            this.multiFontLabel1.Size = new System.Drawing.Size(280, 42);
            this.multiFontLabel1.TabIndex = 2;
            this.multiFontLabel1.Text = "This will close Rentalor and open the\r\nDeviceSetup.";
            // 
            // multiFontButton1
            // 
            this.multiFontButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.multiFontButton1.AutoSize = true;
            this.multiFontButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.multiFontButton1.Location = new System.Drawing.Point(253, 95);
            this.multiFontButton1.Name = "multiFontButton1";
            this.multiFontButton1.Size = new System.Drawing.Size(79, 25);
            this.multiFontButton1.TabIndex = 1;
            this.multiFontButton1.Text = "Cancel";
            this.multiFontButton1.UseVisualStyleBackColor = true;
            // 
            // multiFontButton2
            // 
            this.multiFontButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.multiFontButton2.AutoSize = true;
            this.multiFontButton2.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.multiFontButton2.Image = global::Rentalor.UI.Properties.Resources.UAC_Shield_Icon_16x16;
            this.multiFontButton2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.multiFontButton2.Location = new System.Drawing.Point(148, 95);
            this.multiFontButton2.Name = "multiFontButton2";
            this.multiFontButton2.Size = new System.Drawing.Size(99, 25);
            this.multiFontButton2.TabIndex = 0;
            this.multiFontButton2.Text = "Continue";
            this.multiFontButton2.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Rentalor.UI.Properties.Resources.info32x32;
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // StartDeviceSetupDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.multiFontButton1;
            this.ClientSize = new System.Drawing.Size(344, 132);
            this.Controls.Add(this.multiFontButton2);
            this.Controls.Add(this.multiFontButton1);
            this.Controls.Add(this.multiFontLabel1);
            this.Controls.Add(this.pictureBox1);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StartDeviceSetupDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Start DeviceSetup";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.PictureBox pictureBox1;
        private Style.Controls.MultiFontButton multiFontButton1;
        private Style.Controls.MultiFontButton multiFontButton2;
        private Style.Controls.MultiFontLabel multiFontLabel1;

    }
}
