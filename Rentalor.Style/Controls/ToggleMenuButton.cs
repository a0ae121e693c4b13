/*
 * A clickable tile whose selected state flips on each click, whether on the control or on its text
 * label, and OnPaint draws that state. Painting fills BackColor and overlays SelectionColor while
 * the pointer is over the control. When selected, it then draws either a bottom strip or a
 * right-edge arrow, depending on IsBottomArrow. The inner MultiFontLabel carries Text, Font and
 * ForeColor, and its position is recomputed from the centring flags at the end of every paint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Rentalor.Style.Controls
{
    public partial class ToggleMenuButton : UserControl
    { 
        public ToggleMenuButton()
        {
            InitializeComponent();

            this.IsSelected = false;
            // SelectionColor equals the default BackColor, so with these defaults the hover
            // overlay looks no different until one of the two is changed.
            this.SelectionColor = Color.FromArgb(0xFF, 0xD4, 0x2C);
            this.BackColor = Color.FromArgb(0xFF, 0xD4, 0x2C);
            this.ForeColor = Color.White;
            // Copied once here; a later BackColor change leaves ArrowBackColor as it is.
            this.ArrowBackColor = this.BackColor;
            this.ArrowWidth = 15;
            this.ArrowHeight = 30;
            this.CenterTextHorizontally = true;
            this.CenterTextVertically = true;
            this.IsBottomArrow = false;
            this.IsMouseOver = false;
            this.SelectionForeColor = Color.Black;

            this.Click += new EventHandler(ToggleMenuButton_Click);
            // A click on the child label does not raise this control's Click, so it is forwarded.
            textLabel.Click += new EventHandler(textLabel_Click);
            this.MouseEnter += new EventHandler(ToggleMenuButton_MouseEnter);
            // The label's enter and leave events also drive the hover state, so the highlight
            // stays while the pointer is over the text.
            textLabel.MouseEnter += new EventHandler(ToggleMenuButton_MouseEnter);
            this.MouseLeave += new EventHandler(ToggleMenuButton_MouseLeave);
            textLabel.MouseLeave += new EventHandler(ToggleMenuButton_MouseLeave);
        }

        private void textLabel_Click(object sender, EventArgs e)
        {
            // This raises this control's Click, which runs ToggleMenuButton_Click and toggles the
            // selection.
            OnClick(e);
        }

        void ToggleMenuButton_MouseLeave(object sender, EventArgs e)
        {
            IsMouseOver = false;
            this.Invalidate();
        }

        void ToggleMenuButton_MouseEnter(object sender, EventArgs e)
        {
            IsMouseOver = true;
            this.Invalidate();
        }
        private bool IsMouseOver { get; set; }

        public Color SelectionForeColor { get; set; }

        [Browsable(true),EditorBrowsable(EditorBrowsableState.Always),DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return textLabel.Text; }
            set { textLabel.Text = value; }
        }
        public override Font Font
        {
            get { return textLabel.Font; }
            // The getter reads the label's font, which MultiFontLabel may rebuild with its
            // FontType family, so it can differ from the assigned value.
            set { base.Font = value; textLabel.Font = value; }
        }
        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = value; textLabel.ForeColor = value; }
        }

        private bool isSelected = false;
        public bool IsSelected 
        {
            get { return isSelected; }
            // Every assignment invalidates, so the selection indicator updates on the next paint.
            set { isSelected = value; this.Invalidate(); }
        }
        public bool CenterTextHorizontally { get; set; }
        public bool CenterTextVertically { get; set; }
        public bool IsBottomArrow { get; set; }
        public Color SelectionColor { get; set; }
        public Color ArrowBackColor { get; set; }
        public int ArrowWidth { get; set; }
        public int ArrowHeight { get; set; }
        public bool DrawSeperator { get; set; }


        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (SolidBrush back = new SolidBrush(this.BackColor))
            {
                e.Graphics.FillRectangle(back, this.ClientRectangle);
            }
            if (IsMouseOver)
            {
                using (SolidBrush selection = new SolidBrush(SelectionColor))
                {
                    e.Graphics.FillRectangle(selection, this.ClientRectangle);
                }
            }
            if (IsBottomArrow)
            {
                if (IsSelected)
                {
                    e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                    using (SolidBrush selection = new SolidBrush(SelectionColor))
                    {
                        // Selected with a bottom arrow: a full-width strip over the lowest five
                        // pixel rows.
                        e.Graphics.FillRectangle(selection, 0, this.Height - 5, this.Width, 5);
                    }
                }
            }
            else
            {
                if (IsSelected)
                {
                    e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                    using (SolidBrush arrow = new SolidBrush(ArrowBackColor))
                    {
                        // A triangle pointing left from the right edge: at 249 by 94 with the
                        // default 15 by 30 arrow, its points are (249, 32), (234, 47) and (249,
                        // 62).
                        e.Graphics.FillPolygon(arrow, new Point[] { 
                            new Point(this.Width, (this.Height - ArrowHeight) / 2),
                            new Point(this.Width - ArrowWidth, this.Height / 2),
                            new Point(this.Width, (this.Height + ArrowHeight) / 2)
                        });
                    }
                }
            }
            // Placed at the end of painting, so changes to the centring flags, padding or label
            // size take effect on the next repaint.
            UpdateLabelLocation();
        }
        private void UpdateLabelLocation()
        {
            if (CenterTextHorizontally && CenterTextVertically)
            {
                textLabel.Location = new Point((this.Width - textLabel.Width) / 2, (this.Height - textLabel.Height) / 2);
            }
            else if (CenterTextVertically)
            {
                if (IsBottomArrow)
                {
                    // With a bottom arrow, the arrow height is subtracted from the label height
                    // before halving: for a height of 94, a label of 40 and an ArrowHeight of 30,
                    // y = (94 - 10) / 2 = 42.
                    textLabel.Location = new Point(this.Padding.Left, (this.Height - (textLabel.Height - ArrowHeight)) / 2);
                }
                else
                {
                    textLabel.Location = new Point(this.Padding.Left, (this.Height - textLabel.Height) / 2);
                }
            }
            else if (CenterTextHorizontally)
            {
                textLabel.Location = new Point((this.Width - textLabel.Width) / 2, this.Padding.Top);
            }
            else
            {
                textLabel.Location = new Point(this.Padding.Left, this.Padding.Top);
            }
        }

        void ToggleMenuButton_Click(object sender, EventArgs e)
        {
            // Runs for clicks on the control and, through textLabel_Click, for clicks on the
            // label.
            IsSelected = !IsSelected;
            this.Invalidate();
        }
        
    }
}
