using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using it.Soldevia.FX.Themes;
using it.Soldevia.FX.Utils.Drawing;

namespace it.Soldevia.FX.Windows.Forms
{
    /// <summary>
    /// Check box on the themed button base: a click switches Checked; the box (a round one for the
    /// "RadioButton" element) is placed by CheckAlign and the text beside it by TextAlign.
    /// </summary>
    [ToolboxItem(true)]
    [DefaultEvent("CheckedChanged")]
    public class ThmCheckBox : BaseButton
    {
        private const int BoxSize = 13;

        public event EventHandler CheckedChanged;

        private bool mChecked = false;
        private bool mRadio = false;
        private bool mDefaultHeight = false;
        private ContentAlignment mCheckAlign = ContentAlignment.MiddleLeft;

        public ThmCheckBox() : this("CheckBox")
        {
        }

        protected ThmCheckBox(string themeElementName) : base(themeElementName)
        {
            mRadio = themeElementName == "RadioButton";
            this.TextAlign = ContentAlignment.MiddleLeft;
        }

        [DefaultValue(false)]
        [Bindable(true)]
        [Category("Appearance")]
        public bool Checked
        {
            get { return mChecked; }
            set
            {
                if (mChecked == value) return;
                mChecked = value;
                Invalidate();
                OnCheckedChanged(EventArgs.Empty);
            }
        }

        [DefaultValue(ContentAlignment.MiddleLeft)]
        [Category("Appearance")]
        public ContentAlignment CheckAlign
        {
            get { return mCheckAlign; }
            set
            {
                mCheckAlign = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Keeps the control as tall as the theme's standard control height.
        /// </summary>
        [DefaultValue(false)]
        [Category("Appearance")]
        public bool DefaultHeight
        {
            get { return mDefaultHeight; }
            set
            {
                mDefaultHeight = value;
                if (value) Height = ThemeManager.DefaultControlHeight;
            }
        }

        protected virtual void OnCheckedChanged(EventArgs e)
        {
            if (CheckedChanged != null) CheckedChanged(this, e);
        }

        protected override void OnClick(EventArgs e)
        {
            Checked = !Checked;
            base.OnClick(e);
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (mDefaultHeight) height = ThemeManager.DefaultControlHeight;
            base.SetBoundsCore(x, y, width, height, specified);
        }

        /// <summary>
        /// Only the box is drawn with the theme element, not the whole control.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            DrawContent(e);
        }

        public override void DrawContent(PaintEventArgs e)
        {
            Rectangle rect = ClientRectangle;
            Rectangle box = new Rectangle(rect.X, rect.Y, BoxSize, BoxSize);
            if (mCheckAlign.IsRight()) box.X = rect.Right - BoxSize - 1;
            else if (!mCheckAlign.IsLeft()) box.X = rect.X + (rect.Width - BoxSize) / 2;
            if (mCheckAlign.IsMiddle()) box.Y = rect.Y + (rect.Height - BoxSize) / 2;
            else if (!mCheckAlign.IsTop()) box.Y = rect.Bottom - BoxSize - 1;

            if (ThemeElement == null)
            {
                ButtonState state = ButtonState.Flat;
                if (mChecked) state |= ButtonState.Checked;
                if (!Enabled) state |= ButtonState.Inactive;
                if (mRadio) ControlPaint.DrawRadioButton(e.Graphics, box, state);
                else ControlPaint.DrawCheckBox(e.Graphics, box, state);
            }
            else DrawBox(e.Graphics, box);

            if (mCheckAlign.IsRight()) rect.Width -= BoxSize + 4;
            else if (mCheckAlign.IsLeft())
            {
                rect.X += BoxSize + 4;
                rect.Width -= BoxSize + 4;
            }
            ImageText.DrawText(e.Graphics, Text, rect, Font, Enabled ? ForeColor : SystemColors.GrayText, StringFormat);
        }

        private void DrawBox(Graphics g, Rectangle box)
        {
            ThemeColor color = ThemeElement.Color;
            Color border = (State & ObjectState.Overed) != 0 ? color.HighLightBackColor : color.BorderColor;
            Color mark = Enabled ? color.HighLightBackColor : SystemColors.GrayText;
            SmoothingMode old = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (SolidBrush back = new SolidBrush(color.BackColor))
            using (Pen pen = new Pen(border))
            using (Pen markPen = new Pen(mark, 2))
            using (SolidBrush markBrush = new SolidBrush(mark))
            {
                if (mRadio)
                {
                    g.FillEllipse(back, box);
                    g.DrawEllipse(pen, box);
                    if (mChecked) g.FillEllipse(markBrush, Rectangle.Inflate(box, -3, -3));
                }
                else
                {
                    g.FillRectangle(back, box);
                    g.DrawRectangle(pen, box);
                    if (mChecked)
                        g.DrawLines(markPen, new Point[] { new Point(box.X + 3, box.Y + 6), new Point(box.X + 5, box.Y + 9), new Point(box.X + 10, box.Y + 3) });
                }
            }
            g.SmoothingMode = old;
        }
    }
}
