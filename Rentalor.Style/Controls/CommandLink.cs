/*
 * Draws a clickable header with an optional smaller description and image, all in OnPaint. The
 * image is placed by ImageHorizontalAlign and ImageVerticalAlign at ImageScalingSize. For left and
 * right alignment the text rectangle is narrowed by the image width so the text stays beside the
 * image. The text and image properties are plain auto-properties, so setting them does not
 * repaint; a redraw comes from a resize or an invalidation.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Rentalor.Style.Controls
{
    /// <summary>
    /// A clickable link that draws a header, an optional description under it and an image.
    /// </summary>
    public class CommandLink : Control
    {
        /// <summary>
        /// Where the image stands vertically.
        /// </summary>
        public enum VerticalAlign
        {
            Top,
            Middle,
            Bottom
        }

        public CommandLink()
        {
            // UserPaint hands all drawing to OnPaint, and ResizeRedraw repaints on every resize so
            // the centred and bottom positions are worked out again from the new size.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            this.Cursor = Cursors.Hand;
            this.HeaderText = string.Empty;
            this.DescriptionText = string.Empty;
            // The image is always drawn stretched to this size, whatever its own size.
            this.ImageScalingSize = new Size(16, 16);
        }

        public string HeaderText { get; set; }

        public string DescriptionText { get; set; }

        public Image Image { get; set; }

        public Size ImageScalingSize { get; set; }

        public HorizontalAlignment ImageHorizontalAlign { get; set; }

        public VerticalAlign ImageVerticalAlign { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle textBounds = this.ClientRectangle;

            if (this.Image != null)
            {
                int x = 0;
                int y = 0;
                if (this.ImageHorizontalAlign == HorizontalAlignment.Center)
                {
                    x = (this.Width - this.ImageScalingSize.Width) / 2;
                }
                else if (this.ImageHorizontalAlign == HorizontalAlignment.Right)
                {
                    x = this.Width - this.ImageScalingSize.Width;
                    textBounds.Width -= this.ImageScalingSize.Width;
                }
                else
                {
                    // Left is the default alignment: with a 24x24 image on a 280-pixel control the
                    // text starts at X 24 and is 256 wide.
                    textBounds.X += this.ImageScalingSize.Width;
                    textBounds.Width -= this.ImageScalingSize.Width;
                }

                if (this.ImageVerticalAlign == VerticalAlign.Middle)
                {
                    // With a 60-pixel height and a 24-pixel image, y is (60 - 24) / 2 = 18.
                    y = (this.Height - this.ImageScalingSize.Height) / 2;
                }
                else if (this.ImageVerticalAlign == VerticalAlign.Bottom)
                {
                    y = this.Height - this.ImageScalingSize.Height;
                }

                e.Graphics.DrawImage(this.Image, new Rectangle(new Point(x, y), this.ImageScalingSize));
            }

            // Without a description the header is centred vertically; with one it stands at the
            // top and the description follows in a smaller font.
            if (string.IsNullOrEmpty(this.DescriptionText))
            {
                TextRenderer.DrawText(e.Graphics, this.HeaderText, this.Font, textBounds, this.ForeColor, TextFormatFlags.VerticalCenter);
                return;
            }

            TextRenderer.DrawText(e.Graphics, this.HeaderText, this.Font, textBounds, this.ForeColor, TextFormatFlags.Top);
            // The description font is three quarters of the header's point size, so a 12 pt header
            // gets a 9 pt description; the using block disposes it after this paint.
            using (Font descriptionFont = new Font(this.Font.FontFamily, this.Font.SizeInPoints * 0.75F))
            {
                // Moving down by one header line height puts the description under a single-line
                // header.
                textBounds.Y += this.Font.Height;
                textBounds.Height -= this.Font.Height;
                TextRenderer.DrawText(e.Graphics, this.DescriptionText, descriptionFont, textBounds, this.ForeColor, TextFormatFlags.Top | TextFormatFlags.WordBreak);
            }
        }
    }
}
