/*
 * Hosts a single MultiFontLabel as a title strip, passing Text, Font, ForeColor and FontType
 * through to it, so the label's own font rules apply. The label is kept at the left padding and
 * vertically centred, both when the size changes and on every paint. When UseGradient is true, the
 * paint handler fills the client area with a vertical gradient from TopColor to BottomColor.
 * Otherwise the designer's dark grey BackColor shows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Rentalor.Style.Controls
{
    public partial class HeaderBar : UserControl
    {
        public HeaderBar()
        {
            InitializeComponent();
            TopColor = Color.DarkGray;
            BottomColor = Color.FromArgb(0x66, 0x66, 0x66);

            this.SizeChanged += new EventHandler(HeaderBar_SizeChanged);

            UseGradient = false;
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return base.Text; }
            // Both are set so that the getter, which reads base.Text, returns what the label
            // shows.
            set { textLabel.Text = value; base.Text = value; }
        }
        public override Color ForeColor
        {
            get { return textLabel.ForeColor; }
            set { base.ForeColor = value; textLabel.ForeColor = value; }
        }
        public bool UseGradient { get; set; }
        public override Font Font
        {
            get { return textLabel.Font; }
            set { textLabel.Font = value; base.Font = value; }
        }
        public FontType FontType
        {
            get { return textLabel.FontType; }
            set { textLabel.FontType = value; }
        }
        public Color TopColor { get; set; }
        public Color BottomColor { get; set; }

        private void HeaderBar_SizeChanged(object sender, EventArgs e)
        {
            // Integer halving of the spare height: at the designer size of 81 with a label height
            // of 32, y = (81 - 32) / 2 = 24.
            textLabel.Location = new Point(this.Padding.Left, (ClientRectangle.Height - textLabel.Height) / 2);
        }

        private void HeaderBar_Paint(object sender, PaintEventArgs e)
        {
            // Repeated on paint so that a label whose AutoSize height changed without a resize is
            // re-centred.
            textLabel.Location = new Point(this.Padding.Left, (ClientRectangle.Height - textLabel.Height) / 2);

            if (UseGradient)
            {
                using (LinearGradientBrush g = new LinearGradientBrush(this.ClientRectangle, TopColor, BottomColor, LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(g, this.ClientRectangle);
                }
            }
        }
    }
}
