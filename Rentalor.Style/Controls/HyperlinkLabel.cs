/*
 * An underlined link label with a hand cursor; hovering sets a lighter blue, and leaving restores
 * the designer's blue, overwriting any ForeColor a caller set.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Rentalor.Style.Controls
{
    public partial class HyperlinkLabel : MultiFontLabel
    {
        public HyperlinkLabel()
        {
            InitializeComponent();
        }

        private void HyperlinkLabel_MouseEnter(object sender, EventArgs e)
        {
            this.ForeColor = Color.FromArgb(0x33, 0x99, 0xFF);
        }

        private void HyperlinkLabel_MouseLeave(object sender, EventArgs e)
        {
            this.ForeColor = Color.FromArgb(0, 0x66, 0xCC);
        }
    }
}
