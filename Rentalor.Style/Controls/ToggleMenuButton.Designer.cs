namespace Rentalor.Style.Controls
{
    partial class ToggleMenuButton
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.textLabel = new Rentalor.Style.Controls.MultiFontLabel();
            this.SuspendLayout();
            // 
            // textLabel
            // 
            this.textLabel.AutoSize = true;
            this.textLabel.BackColor = System.Drawing.Color.Transparent;
            this.textLabel.Font = new System.Drawing.Font("Segoe UI", 21.75F);
            this.textLabel.FontType = Rentalor.Style.FontType.Regular;
            this.textLabel.Location = new System.Drawing.Point(4, 4);
            this.textLabel.Name = "textLabel";
            this.textLabel.Size = new System.Drawing.Size(223, 40);
            this.textLabel.TabIndex = 0;
            this.textLabel.Text = "multiFontLabel1";
            // 
            // ToggleMenuButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textLabel);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Name = "ToggleMenuButton";
            this.Size = new System.Drawing.Size(249, 94);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MultiFontLabel textLabel;

    }
}
