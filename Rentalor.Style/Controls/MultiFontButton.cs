using System;
using System.Drawing;
using System.Windows.Forms;

namespace Rentalor.Style.Controls
{
    /// <summary>
    /// The Button counterpart of MultiFontLabel: it keeps the size and style of its font and takes
    /// the family from FontProvider for its FontType.
    /// </summary>
    public class MultiFontButton : Button
    {
        private FontType fontType;

        public MultiFontButton()
        {
            this.InitializeComponent();

            this.FontChanged += new EventHandler(this.MultiFontButton_FontChanged);

            this.fontType = FontType.Regular;
            this.UpdateFont();
        }

        public FontType FontType
        {
            get { return this.fontType; }
            set { this.fontType = value; this.UpdateFont(); }
        }

        private void MultiFontButton_FontChanged(object sender, EventArgs e)
        {
            this.UpdateFont();
        }

        private void UpdateFont()
        {
            // Set only when it differs, as some runtimes raise FontChanged even for an equal font.
            Font font = new Font(FontProvider.Instance.GetFontName(this.FontType), this.Font.SizeInPoints, this.Font.Style, GraphicsUnit.Point);
            if (!font.Equals(this.Font))
            {
                this.Font = font;
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MultiFontButton
            // 
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ResumeLayout(false);
        }
    }
}
