/*
 * BaseControlTheme is a base control drawn with a named element of the current theme. Mouse, key,
 * focus and enabled events update the hover and pressed flags and call Invalidate; OnPaint then
 * combines them into an ObjectState, asks the overridable CalcImageIndex for the element's image,
 * draws the element and calls DrawContent for the subclass's content. The element can be missing
 * from the theme, in which case only the content is drawn. When the control has no standard click,
 * it raises Click itself on a left release inside it or on Space.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.Themes.Painter;
using it.Soldevia.FX.Utils.Drawing;

namespace it.Soldevia.FX.Themes.Controls
{
    /// <summary>
    /// A control drawn with a theme element: it tracks its state (hot, pressed, focused,
    /// disabled), paints the element with the image index its subclass computes from that state,
    /// then lets the subclass draw its content inside the element's border and the padding.
    /// </summary>
    [ToolboxItem(false)]
    public class BaseControlTheme : UserControl
    {
        #region fields

        /// <summary>
        /// Captured once in the constructor; a later change of ThemeManager.Current does not affect
        /// this control.
        /// </summary>
        private ThemeSkin mTheme;
        private ThemeElement mThemeElement;
        private bool mOvered;
        private bool mPressed;
        /// <summary>
        /// Set by subclasses; the setter repaints, but State and the base image index do not read
        /// it.
        /// </summary>
        private bool mIsDefault;
        /// <summary>
        /// Only matters when the StandardClick style is off; see RaisesOwnClick.
        /// </summary>
        private bool mAutoClickEvent = true;

        #endregion

        #region constructor

        public BaseControlTheme(string themeElementName)
        {
            // UserPaint with AllPaintingInWmPaint routes all drawing through OnPaint,
            // OptimizedDoubleBuffer avoids flicker, and ResizeRedraw repaints the whole control on
            // resize so the element is stretched to the new size.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw
                | ControlStyles.OptimizedDoubleBuffer, true);
            mTheme = ThemeManager.Current;
            // May be null when the theme has no element with this name; every use below checks for
            // null.
            mThemeElement = mTheme[themeElementName];
            base.Font = ThemeManager.GetDefaultFont();
            if (mThemeElement != null) base.ForeColor = mThemeElement.Color.GetForeColor();
        }

        #endregion

        #region properties

        [Browsable(false)]
        public ThemeSkin Theme
        {
            get { return mTheme; }
        }

        [Browsable(false)]
        public ThemeElement ThemeElement
        {
            get { return mThemeElement; }
        }

        /// <summary>The client area inside the element's border and the padding.</summary>
        [Browsable(false)]
        public Rectangle ContentRectangle
        {
            // Example: a 100x30 client area, a border of 2 on each side and a padding of 3 give
            // X=5, Y=5, Width=90, Height=20. Without an element, only the padding is subtracted.
            get
            {
                Rectangle r = ClientRectangle;
                Padding border = mThemeElement == null ? Padding.Empty : mThemeElement.Border.Thin;
                r.X += border.Left + Padding.Left;
                r.Y += border.Top + Padding.Top;
                r.Width -= border.Horizontal + Padding.Horizontal;
                r.Height -= border.Vertical + Padding.Vertical;
                return r;
            }
        }

        [Browsable(false)]
        public ObjectState State
        {
            get
            {
                // Flags combine, e.g. hovered and focused gives Overed|Focused.
                ObjectState state = ObjectState.Normal;
                if (!Enabled) state |= ObjectState.Disabled;
                if (mOvered) state |= ObjectState.Overed;
                if (mPressed) state |= ObjectState.Pressed;
                if (Focused) state |= ObjectState.Focused;
                return state;
            }
        }

        [Category("Appearance")]
        public virtual float FontSize
        {
            get { return Font.Size; }
            // Builds a new Font that keeps the family and style and changes only the size.
            set { Font = new Font(Font.FontFamily, value, Font.Style); }
        }

        [Category("Appearance")]
        public virtual bool FontBold
        {
            get { return Font.Bold; }
            // Adds or removes only the Bold bit and keeps any other style bits.
            set { Font = new Font(Font.FontFamily, Font.Size, value ? Font.Style | FontStyle.Bold : Font.Style & ~FontStyle.Bold); }
        }

        protected bool IsDefault
        {
            get { return mIsDefault; }
            set
            {
                mIsDefault = value;
                Invalidate();
            }
        }

        /// <summary>
        /// When true and the control has no standard click of its own, a left click released on
        /// the control (or Space while focused) raises Click.
        /// </summary>
        [Browsable(false), DefaultValue(true)]
        public bool AutoClickEvent
        {
            get { return mAutoClickEvent; }
            set { mAutoClickEvent = value; }
        }

        #endregion

        #region painting

        /// <summary>Image (state) index of the element: 0 normal, 1 hot, 2 pressed, 3 disabled.</summary>
        public virtual int CalcImageIndex(ObjectState state)
        {
            // The checks run in order of precedence: disabled beats pressed beats hot, e.g.
            // Overed|Pressed gives 2. Focused does not change the index.
            if ((state & ObjectState.Disabled) != 0) return 3;
            if ((state & ObjectState.Pressed) != 0) return 2;
            if ((state & ObjectState.Overed) != 0) return 1;
            return 0;
        }

        /// <summary>Draws what the control shows over its element; subclasses that show something override it.</summary>
        public virtual void DrawContent(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (mThemeElement != null)
            {
                ObjectState state = State;
                // Bounds, state and image index are set on the element right before each draw,
                // since the painter reads them from the element itself.
                mThemeElement.Bounds = ClientRectangle;
                mThemeElement.State = state;
                mThemeElement.ImageIndex = CalcImageIndex(state);
                using (GraphicsCache cache = new GraphicsCache(e))
                {
                    ObjectPainter.DrawObject(cache, ThemeElementPainter.Default, mThemeElement);
                }
            }
            // Content is drawn after the element so it is on top, and is drawn even when there is
            // no element.
            DrawContent(e);
            base.OnPaint(e);
        }

        #endregion

        #region state tracking

        protected override void OnMouseEnter(EventArgs e)
        {
            mOvered = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            mOvered = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                mPressed = true;
                // Takes focus on press so the Focused state and Space handling work after a click.
                if (CanSelect && !ContainsFocus) Focus();
                Invalidate();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Only a left press that started on this control and is released inside it counts;
            // dragging out before releasing cancels the click.
            bool click = mPressed && e.Button == MouseButtons.Left && ClientRectangle.Contains(e.Location);
            mPressed = false;
            Invalidate();
            base.OnMouseUp(e);
            // Click is raised after the MouseUp handlers have run.
            if (click && RaisesOwnClick) OnClick(EventArgs.Empty);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            // Fires on the release of Space, not on key down.
            if (e.KeyCode == Keys.Space && RaisesOwnClick) OnClick(EventArgs.Empty);
        }

        private bool RaisesOwnClick
        {
            // With StandardClick on, Windows Forms raises Click itself, so checking it here keeps
            // Click from being raised twice.
            get { return mAutoClickEvent && !GetStyle(ControlStyles.StandardClick); }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // State reads Enabled and Focused, so these changes need a repaint to show.
            Invalidate();
            base.OnEnabledChanged(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            Invalidate();
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            Invalidate();
            base.OnLostFocus(e);
        }

        #endregion
    }
}
