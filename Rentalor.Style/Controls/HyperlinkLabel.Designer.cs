namespace Rentalor.Style.Controls
{
    partial class HyperlinkLabel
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
            this.SuspendLayout();
            // 
            // HyperlinkLabel
            // 
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Underline);
            this.ForeColor = System.Drawing.Color.FromArgb(0, 0x66, 0xCC);
            this.MouseEnter += new System.EventHandler(HyperlinkLabel_MouseEnter);
            this.MouseLeave += new System.EventHandler(HyperlinkLabel_MouseLeave);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
