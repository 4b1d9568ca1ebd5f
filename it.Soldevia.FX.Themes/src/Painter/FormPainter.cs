using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using it.Soldevia.FX.Utils.Drawing;
using it.Soldevia.FX.Utils.Drawing.Html;

namespace it.Soldevia.FX.Themes.Painter
{
    /// <summary>
    /// Paints a form with its theme element. The form keeps the window frame of the system: the
    /// painter draws no non-client area, handles no frame message, and its margins are those of
    /// the system frame; it paints the client background where the element needs it (gradient),
    /// and shows an HTML caption as plain text in the system caption.
    /// </summary>
    public class FormPainter : IDisposable
    {
        public delegate void WndProcMethod(ref Message msg);

        public event WndProcMethod BaseWndProc;

        private Control mOwner;
        private ThemeSkin mTheme;
        private string mElementName;
        private ThemeElement mElement;

        public FormPainter(Control owner, ThemeSkin theme) : this(owner, theme, "Form")
        {
        }

        public FormPainter(Control owner, ThemeSkin theme, string elementName)
        {
            mOwner = owner;
            mTheme = theme;
            mElementName = elementName;
            mElement = theme[elementName];
        }

        public virtual void Dispose()
        {
            BaseWndProc = null;
        }

        #region properties

        protected Control Owner
        {
            get { return mOwner; }
        }

        public ThemeSkin Theme
        {
            get { return mTheme; }
        }

        protected ThemeElement Element
        {
            get { return mElement; }
        }

        /// <summary>
        /// Thickness of the frame around the client area, as the system draws it: equal sides
        /// and bottom, the caption on top.
        /// </summary>
        public Padding Margins
        {
            get
            {
                int side = (mOwner.Width - mOwner.ClientSize.Width) / 2;
                return new Padding(side, mOwner.Height - mOwner.ClientSize.Height - side, side, side);
            }
        }

        /// <summary>False: the system draws the frame.</summary>
        public bool IsAllowNCDraw
        {
            get { return false; }
        }

        public bool IsWindowActive
        {
            get
            {
                Form form = mOwner as Form;
                if (form == null || !form.IsHandleCreated) return false;
                if (form.IsMdiChild) return form.MdiParent.ActiveMdiChild == form;
                return Form.ActiveForm == form;
            }
        }

        /// <summary>The client area is drawn by the form and its controls.</summary>
        public bool RequirePaint
        {
            get { return false; }
        }

        /// <summary>True when the element's background is a gradient, which the form cannot paint by itself.</summary>
        public virtual bool RequirePaintBackground
        {
            get { return mElement != null && !mElement.Color.BackColor2.IsEmpty; }
        }

        #endregion

        #region messages

        /// <summary>Handles a window message; no frame message is handled here, the form's base procedure gets them all.</summary>
        public bool DoWndProc(ref Message m)
        {
            return false;
        }

        public Size CalcSizeFromClientSize(Size s)
        {
            Padding margins = Margins;
            return new Size(s.Width + margins.Horizontal, s.Height + margins.Vertical);
        }

        public void ForceFrameChanged()
        {
            ForceFrameChanged(mOwner);
        }

        public static void ForceFrameChanged(Control c)
        {
            if (c != null && c.IsHandleCreated) c.Invalidate(true);
        }

        public void InvalidateNC()
        {
            if (mOwner.IsHandleCreated) mOwner.Invalidate();
        }

        /// <summary>Takes the element again from the theme, after a theme change.</summary>
        public void ResetDefaultAppearance()
        {
            mElement = mTheme[mElementName];
            if (mOwner.IsHandleCreated) mOwner.Invalidate();
        }

        /// <summary>The HTML caption (kept in the form's Tag) goes to the system caption as plain text.</summary>
        public void TextChanged()
        {
            string html = mOwner.Tag as string;
            if (html != null) mOwner.Text = HtmlRenderer.GetPlainText(html);
        }

        #endregion

        #region drawing

        /// <summary>Paints the client area with the element (active state 0, inactive 1).</summary>
        public void Draw(PaintEventArgs e)
        {
            if (mElement == null) return;
            mElement.Bounds = mOwner.ClientRectangle;
            mElement.ImageIndex = IsWindowActive ? 0 : 1;
            using (GraphicsCache cache = new GraphicsCache(e))
            {
                ObjectPainter.DrawObject(cache, ThemeElementPainter.Default, mElement);
            }
        }

        /// <summary>Paints the client background: the form's colour down to the element's second colour.</summary>
        public virtual void DrawBackground(PaintEventArgs e)
        {
            Rectangle r = mOwner.ClientRectangle;
            if (r.Width <= 0 || r.Height <= 0) return;
            Color back2 = mElement == null ? Color.Empty : mElement.Color.BackColor2;
            if (back2.IsEmpty)
                using (SolidBrush brush = new SolidBrush(mOwner.BackColor))
                {
                    e.Graphics.FillRectangle(brush, r);
                }
            else
                using (LinearGradientBrush brush = new LinearGradientBrush(r, mOwner.BackColor, back2, LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(brush, r);
                }
            if (mOwner.BackgroundImage != null)
                ImageText.DrawImage(e.Graphics, mOwner.BackgroundImage, r, ContentAlignment.MiddleCenter);
        }

        /// <summary>Paints the whole window with the element (layered forms, whose picture is all drawn by the program).</summary>
        public void DrawForm(GraphicsCache cache)
        {
            if (mElement == null) return;
            mElement.Bounds = new Rectangle(Point.Empty, mOwner.Size);
            mElement.ImageIndex = 0;
            ObjectPainter.DrawObject(cache, ThemeElementPainter.Default, mElement);
        }

        #endregion

        #region mouse (layered forms)

        /// <summary>A left-button event at the screen point packed in lParam, in client coordinates.</summary>
        public MouseEventArgs GetMouseArgs(IntPtr lParam)
        {
            int value = lParam.ToInt32();
            Point p = mOwner.PointToClient(new Point((short)(value & 0xFFFF), (short)((value >> 16) & 0xFFFF)));
            return new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0);
        }

        /// <summary>The client point packed in lParam, packed again in screen coordinates.</summary>
        public IntPtr TranslateCoord(IntPtr lParam)
        {
            int value = lParam.ToInt32();
            Point p = mOwner.PointToScreen(new Point((short)(value & 0xFFFF), (short)((value >> 16) & 0xFFFF)));
            return new IntPtr((p.Y << 16) | (p.X & 0xFFFF));
        }

        /// <summary>True when the painter used the press; the system frame has no parts of the painter's own.</summary>
        public bool OnMouseDown(MouseEventArgs e)
        {
            return false;
        }

        public bool OnMouseUp(MouseEventArgs e)
        {
            return false;
        }

        #endregion
    }
}
