/*
 * A Panel with ResizeRedraw turned on, so a resize repaints the whole client area rather than only
 * the newly exposed parts.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Rentalor.Style.Controls
{
    public partial class PagePanel : Panel
    {
        public PagePanel()
        {
            InitializeComponent();
            this.ResizeRedraw = true;
        }

        private void PagePanel_Paint(object sender, PaintEventArgs e)
        {
            using (Pen p = new Pen(this.ForeColor))
            {
            }
        }
    }
}
