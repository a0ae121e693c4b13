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
            this.multiFontLabel1 = new Rentalor.Style.Controls.MultiFontLabel();
            this.SuspendLayout();
            // 
            // multiFontLabel1
            // 
            this.multiFontLabel1.AutoSize = true;
            this.multiFontLabel1.BackColor = System.Drawing.Color.Transparent;
            this.multiFontLabel1.Font = new System.Drawing.Font("Segoe UI", 21.75F);
            this.multiFontLabel1.FontType = Rentalor.Style.FontType.Regular;
            this.multiFontLabel1.Location = new System.Drawing.Point(4, 4);
            this.multiFontLabel1.Name = "multiFontLabel1";
            this.multiFontLabel1.Size = new System.Drawing.Size(223, 40);
            this.multiFontLabel1.TabIndex = 0;
            this.multiFontLabel1.Text = "multiFontLabel1";
            // 
            // ToggleMenuButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.multiFontLabel1);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Name = "ToggleMenuButton";
            this.Size = new System.Drawing.Size(249, 94);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MultiFontLabel multiFontLabel1;

    }
}
