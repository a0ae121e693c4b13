using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Rentalor.Style.Controls
{
    public partial class MultiFontLabel : Label
    {
        private FontType fontType;
        public MultiFontLabel()
        {
            InitializeComponent();

            this.FontChanged += new EventHandler(MultiFontLabel_FontChanged);

            // fontType must be set before UpdateFont, which reads it to choose the family.
            fontType = FontType.Regular;
            UpdateFont();
        }

        public FontType FontType
        {
            get { return fontType; }
            set { fontType = value; UpdateFont(); }
        }
        public void SetFontStyle(FontStyle style)
        {
            this.Font = new Font(this.Font, style);
        }

        private void MultiFontLabel_FontChanged(object sender, EventArgs e)
        {
            UpdateFont();
        }
        private void UpdateFont()
        {
            // Keeps the size and style of the current font but swaps the family for the provider's
            // choice, so a family set in the designer is replaced. The font is set only when it
            // differs, as some runtimes raise FontChanged even for an equal font.
            Font font = new Font(FontProvider.Instance.GetFontName(this.FontType), this.Font.SizeInPoints, this.Font.Style, GraphicsUnit.Point);
            if (!font.Equals(this.Font))
            {
                this.Font = font;
            }
        }


    }
}
