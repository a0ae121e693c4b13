/*
 * Paints one mouse's cursor as a borderless, topmost window whose magenta background is made
 * transparent, so only the arrow, its shadow and the label show. It listens to the Mouse's
 * PropertyChanged: a CursorColor change copies the new colour, and any other change just repaints.
 * The handler is removed when the form is disposed.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Rentalor.UI {
    /// <summary>
    /// The window that shows one mouse's cursor: an arrow in the mouse's CursorColor, its shadow
    /// when DrawShadow is on, and the CursorLabel's text beside it.
    /// </summary>
    public class CursorForm : Form {
        /// <summary>
        /// The arrow's outline, with its tip at the window's top left corner.
        /// </summary>
        private static readonly Point[] Arrow = new Point[] {
            new Point(0, 0), new Point(0, 17), new Point(4, 13), new Point(7, 20),
            new Point(10, 19), new Point(7, 12), new Point(12, 12)
        };

        private Mouse mouse;
        private Color cursorColor;

        /// <summary>
        /// The painter calls InitializeComponent when painting starts.
        /// </summary>
        public CursorForm(Mouse mouse) {
            this.mouse = mouse;
            this.cursorColor = Color.White;
            // The colour stays white until a CursorColor change or a call to SetCursorColor.
            this.mouse.PropertyChanged += this.mouse_PropertyChanged;
        }

        /// <summary>
        /// Takes the mouse's CursorColor for the arrow.
        /// </summary>
        public void SetCursorColor() {
            this.cursorColor = this.mouse.CursorColor;
            this.Invalidate();
        }

        private void mouse_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (e.PropertyName == "CursorColor") {
                this.SetCursorColor();
            } else {
                this.Invalidate();
            }
        }

        private void CursorForm_Paint(object sender, PaintEventArgs e) {
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            if (this.mouse.DrawShadow) {
                // The shadow is the same arrow shifted 2 pixels right and down; the reset
                // afterwards keeps the arrow itself at the corner.
                e.Graphics.TranslateTransform(2, 2);
                using (SolidBrush shadow = new SolidBrush(Color.FromArgb(0x40, 0x40, 0x40))) {
                    e.Graphics.FillPolygon(shadow, Arrow);
                }
                e.Graphics.ResetTransform();
            }

            using (SolidBrush brush = new SolidBrush(this.cursorColor)) {
                e.Graphics.FillPolygon(brush, Arrow);
            }
            e.Graphics.DrawPolygon(Pens.Black, Arrow);
            // The label starts at (16, 16), below and to the right of the arrow's tip, in the
            // cursor colour.
            TextRenderer.DrawText(e.Graphics, this.mouse.CursorLabel.Text, this.Font, new Point(16, 16), this.cursorColor);
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                // Unhooking keeps the Mouse from calling into a disposed form.
                this.mouse.PropertyChanged -= this.mouse_PropertyChanged;
            }
            base.Dispose(disposing);
        }

        internal void InitializeComponent() {
            this.SuspendLayout();
            // 
            // CursorForm
            // 
            this.BackColor = System.Drawing.Color.Magenta;
            this.ClientSize = new System.Drawing.Size(160, 40);
            this.ControlBox = false;
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CursorForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.Magenta;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.CursorForm_Paint);
            this.ResumeLayout(false);
        }
    }
}
