/*
 * Borderless-style skinning layer for Windows Forms: a FormPainter, rebuilt whenever the skin
 * rules or theme change, takes window messages first and draws the frame and client area, while
 * the form itself falls back to standard handling when no painter exists. Colours, font and
 * background image come from an AppearanceObject, with empty values filled from the theme's "Form"
 * element. Maximizing is emulated by resizing to the MDI client area or the primary screen's
 * working area, and the size overrides adjust client-to-window conversion by the painter's
 * margins. Optional open and close animations run around OnLoad and OnFormClosed.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;
using it.Soldevia.FX.Themes;
using it.Soldevia.FX.Themes.Painter;
using System.Drawing;
using it.Soldevia.FX.Windows;
using it.Soldevia.FX.Utils;
using System.ComponentModel.Design;


namespace it.Soldevia.FX.Windows.Forms
{
	public class ThmForm : System.Windows.Forms.Form
	{
        #region Variables
        private const uint WM_LBUTTONDOWN = 0x201;
        private const uint WM_PARENTNOTIFY = 0x210;
        /// <summary>
        /// Backing store for Appearance; it is assigned in the constructor, and until then the
        /// Appearance property returns AppearanceObject.Dummy.
        /// </summary>
        private AppearanceObject appearance;

        /// <summary>
        /// Null whenever GetAllowSkin is false; every painting and message path checks it and then
        /// uses the standard Form behaviour.
        /// </summary>
        protected FormPainter painter = null;

        /// <summary>
        /// When true, WndProc switches a form reported as Maximized back to Normal on message
        /// 0x0005.
        /// </summary>
        private bool mLockWindowsStateMaximized = true;

        /// <summary>
        /// Emulated window state, kept apart from WindowState, which OnResize forces back to
        /// Normal; _OldNormalFormDimension holds the bounds to restore.
        /// </summary>
        System.Windows.Forms.FormWindowState _CurrentFormState;
        Rectangle _OldNormalFormDimension;

        string _texthtml = null;

        #region LockRedraw

        /// <summary>
        /// Raised and lowered around base handling of message 0x0047, so that SetBoundsCore can
        /// tell it is being called from inside that message.
        /// </summary>
        private int inWmWindowPosChanged = 0;
        /// <summary>
        /// Set when SetClientSizeCore computed the size through the painter, so OnStyleChanged can
        /// reapply ClientSize after the painter changes.
        /// </summary>
        private bool clientSizeSet = false;
        internal bool creatingHandle = false;
        /// <summary>
        /// Nesting count for SuspendRedraw and ResumeRedraw; isWindowActive is the painter's active
        /// state captured when the count left zero.
        /// </summary>
        private int lockRedraw = 0;
        private bool isWindowActive = false;
        /// <summary>
        /// Painter type currently in use, compared with GetThemePainterType to decide whether the
        /// painter must be rebuilt.
        /// </summary>
        private object currentPainterType = null;
        private bool themeEnabled = true;

        #endregion


        #endregion

        #region API
        [DllImport("USER32.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		extern static bool DestroyMenu(System.IntPtr menu);

        [DllImport("user32.dll")]
        internal static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        #endregion

        public ThmForm()
		{
            // Double buffering together with painting only in WM_PAINT keeps the painter's drawing
            // from flickering against a separate background erase.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);


            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            // DefaultFont is static, so each new form resets it for all AppearanceObject
            // instances.
            AppearanceObject.DefaultFont = ThemeManager.GetDefaultFont();
            appearance = new AppearanceObject();
            appearance.Font = ThemeManager.GetDefaultFont();
            this.Font = ThemeManager.GetDefaultFont();

            // At this point there is no handle, DesignMode is false and the border style and
            // control box still have their defaults, so GetAllowSkin is normally true and a
            // painter is created here.
            this.UpdateThemePainter();

        }


        protected override void Dispose(bool disposing)
        {
            // The painter is disposed after the base form, and then cleared so that later calls
            // take the no-painter paths.
            base.Dispose(disposing);
            if (painter != null) painter.Dispose();
            painter = null;
        }


        public bool LockWindowsStateMaximized
        {
            get { return mLockWindowsStateMaximized; }
            set { mLockWindowsStateMaximized = value; }
        }

        /// <summary>
        /// Emulates maximizing: it saves the current bounds for a later restore, then fills the MDI
        /// client area, or the screen's working area when there is no MDI parent.
        /// </summary>
        public void MakeMaximized()
        {
            Rectangle ClientBounds = GetMdiClientRectangle();
            _OldNormalFormDimension = this.Bounds;
            _CurrentFormState = System.Windows.Forms.FormWindowState.Maximized;
            this.Bounds = ClientBounds;
        }

        /// <summary>
        /// A real maximize is cancelled and turned into a toggle. If the emulated state is
        /// Maximized, the saved normal bounds are restored; otherwise the form fills the client
        /// area. Resizes in the normal state keep the saved bounds up to date.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if (this.WindowState == System.Windows.Forms.FormWindowState.Maximized)
            {
                this.WindowState = System.Windows.Forms.FormWindowState.Normal;

                if (_CurrentFormState == System.Windows.Forms.FormWindowState.Maximized)
                {
                    _CurrentFormState = System.Windows.Forms.FormWindowState.Normal;
                    this.Bounds = _OldNormalFormDimension;
                }
                else
                {
                    Rectangle ClientBounds = GetMdiClientRectangle();
                    _CurrentFormState = System.Windows.Forms.FormWindowState.Maximized;
                    this.Bounds = ClientBounds;
                }
            }
            else
            {
                if (_CurrentFormState == System.Windows.Forms.FormWindowState.Normal)
                    _OldNormalFormDimension = this.Bounds;
            }
            base.OnResize(e);
        }
        /// <summary>
        /// An MdiClient's ClientRectangle starts at 0,0, which matches the coordinate space of an
        /// MDI child. If the MDI parent has no MdiClient control, Rectangle.Empty is returned and
        /// callers apply it as the bounds.
        /// </summary>
        private Rectangle GetMdiClientRectangle()
        {
            if (this.MdiParent == null) return Screen.PrimaryScreen.WorkingArea;

            for (int i = 0; i < this.MdiParent.Controls.Count; i++)
            {
                if (this.MdiParent.Controls[i] is MdiClient)
                {
                    MdiClient AClient = (MdiClient)this.MdiParent.Controls[i];
                    return AClient.ClientRectangle;
                }
            }
            return Rectangle.Empty;
        }

        protected FormPainter FormPainter
        {
            get { return painter; }
        }
        protected bool IsCustomPainter
        {
            get { return painter != null; }
        }

        /// <summary>
        /// Rebuilds the painter if needed. Once a handle exists, it resets the painter's default
        /// appearance and, when the painter changed, switches between the theme and non-client
        /// drawing, forces a frame recalculation and repaints before raising OnThemePainterChanged.
        /// </summary>
        protected void CheckUpdateThemePainter()
        {
            bool resetNC = UpdateThemePainter();
            if (this.IsHandleCreated)
            {
                if (painter != null) painter.ResetDefaultAppearance();
                if (resetNC)
                {
                    if (FormPainter == null || !FormPainter.IsAllowNCDraw)
                        EnableTheme();
                    else
                        DisableTheme();
                    FormPainter.ForceFrameChanged(this);
                    Refresh();
                    OnThemePainterChanged();
                }
            }
        }

        /// <summary>
        /// Extension point called only after CheckUpdateThemePainter has replaced the painter on a
        /// live window.
        /// </summary>
        protected virtual void OnThemePainterChanged()
        {
        }

        protected override void OnShown(EventArgs e)
        {
          
            base.OnShown(e);
        }

		protected override void WndProc(ref System.Windows.Forms.Message msg)
		{
            // Message 0x0005: when LockWindowsStateMaximized is set, the maximized state is undone
            // here, in addition to the toggling done in OnResize.
            if (msg.Msg == 0x0005)
            {
                string state = WindowState.ToString();
                Console.WriteLine(state);
                if (mLockWindowsStateMaximized && this.WindowState == FormWindowState.Maximized) 
                    WindowState = FormWindowState.Normal;
            }

            // A mouse click in a child control is reported to the parent through WM_PARENTNOTIFY
            // with WM_LBUTTONDOWN in WParam, and it gives the form the focus.
            if (msg.Msg == WM_PARENTNOTIFY)
            {
                if ((int)msg.WParam == WM_LBUTTONDOWN)
                {
                    if (!Focused) this.Focus();

                }
            }

            // While HideScrollBar is true, message 0x0003 is consumed here and neither the painter
            // nor the base class sees it.
            if (msg.Msg == 0x0003 && this.HideScrollBar) return;


            // Message 0x0031E triggers a re-check of the painter before the painter processes the
            // message.
            if (msg.Msg == 0x031E)
                CheckUpdateThemePainter();

            if (painter != null)
            {
                // The painter gets the first chance at every message; if it reports the message as
                // handled, the base window procedure is skipped.
                bool handled = painter.DoWndProc(ref msg);
                if (handled) return;

                if (msg.Msg == 0x0047) inWmWindowPosChanged++;
                base.WndProc(ref msg);
                if (msg.Msg == 0x0047) inWmWindowPosChanged--;
            }
            else
                base.WndProc(ref msg);
        }

        /// <summary>
        /// Registered as the painter's BaseWndProc, so the painter can call the standard Form
        /// message handling directly without going back through this override.
        /// </summary>
        private void DoBase(ref Message msg) { base.WndProc(ref msg); }

        protected override void OnStyleChanged(EventArgs e)
        {
            // A changed painter has different frame margins, so a client size set earlier through
            // the painter is reassigned so that the outer size is recomputed with the new margins.
            if (UpdateThemePainter())
                if (this.clientSizeSet)
                {
                    ClientSize = ClientSize;
                    this.clientSizeSet = false;
                }
            base.OnStyleChanged(e);
        }
        /// <summary>
        /// With a painter, the outer size is computed from the painter's margins, and the requested
        /// client width and height are written straight into Control's non-public fields. The
        /// painter path runs only when all four reflected fields are found; otherwise the base
        /// implementation sets the size.
        /// </summary>
        protected override void SetClientSizeCore(int x, int y)
        {
            // Cleared before the painter is refreshed, so the flag reflects only the path taken by
            // this call.
            clientSizeSet = false;
            UpdateThemePainter();
            System.Reflection.FieldInfo fi = typeof(Control).GetField("clientWidth", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            System.Reflection.FieldInfo fi1 = typeof(Control).GetField("clientHeight", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            System.Reflection.FieldInfo fi2 = typeof(Form).GetField("FormStateSetClientSize", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            System.Reflection.FieldInfo fi3 = typeof(Form).GetField("formState", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            if (IsCustomPainter && fi != null && fi1 != null && fi3 != null && fi2 != null)
            {
                this.clientSizeSet = true;
                Size = SizeFromClientSize(new Size(x, y));
                fi.SetValue(this, x); fi1.SetValue(this, y);
            }
            else
            {
                base.SetClientSizeCore(x, y);
            }
        }

        /// <summary>
        /// The painter's margins replace the standard border sizes when converting a client size to
        /// a window size.
        /// </summary>
        protected override Size SizeFromClientSize(Size clientSize)
        {
            if (painter != null)
                return painter.CalcSizeFromClientSize(clientSize);
            else
                return base.SizeFromClientSize(clientSize);
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            // Only inside message 0x0047 (nesting depth 1 or 2), and only with a painter: if
            // Form's state bit says the width is a client size, the saved restore bounds are
            // widened by the painter's margins. For example, a 400x300 restore size with margins
            // of 4, 4, 30 and 4 (left, right, top, bottom) gives 408x334. Reflection errors leave
            // width and height unchanged.
            if ((inWmWindowPosChanged == 1 || inWmWindowPosChanged == 2) && IsCustomPainter)
            {
                try
                {
                    System.Reflection.FieldInfo fi = typeof(Form).GetField("FormStateExWindowBoundsWidthIsClientSize", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
                    System.Reflection.FieldInfo fi1 = typeof(Form).GetField("formStateEx", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                    System.Reflection.FieldInfo fi2 = typeof(Form).GetField("restoredWindowBounds", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                    if (fi != null && fi1 != null && fi2!=null)
                    {
                        Rectangle r = (Rectangle)fi2.GetValue(this);
                        System.Collections.Specialized.BitVector32.Section section = (System.Collections.Specialized.BitVector32.Section)fi.GetValue(this);
                        if (((System.Collections.Specialized.BitVector32)fi1.GetValue(this))[section] == 1)
                        {
                            width = r.Width + painter.Margins.Left + painter.Margins.Right;
                            height = r.Height + painter.Margins.Top + painter.Margins.Bottom;
                        }
                    }
                }
                catch
                {
                }
            }
            base.SetBoundsCore(x, y, width, height, specified);
        }


        //save creating handle state for static FormClosed bug
        protected override void CreateHandle()
        {
            // creatingHandle is true only while base.CreateHandle runs. If that call throws, the
            // exception is discarded and the flag stays true.
            try
            {
                creatingHandle = true;
                base.CreateHandle();
                creatingHandle = false;
            }
            catch
            {
            }
        }

        internal bool IsMaximizedBoundsSet
        {
            // True when either MaximumSize or MaximizedBounds has been given a non-empty value.
            get { return this.MaximumSize != Size.Empty || this.MaximizedBounds != Rectangle.Empty; }
        }

        public virtual bool IsWindowActive
        {
            // Without a handle the form is never active; an MDI child is active when its parent's
            // ActiveMdiChild is this form, and any other form when it is Form.ActiveForm.
            get
            {
                bool result = false;
                if (!IsHandleCreated) return false;
                if (IsMdiChild)
                {
                    result = MdiParent.ActiveMdiChild == this;
                }
                else
                {
                    result = Form.ActiveForm == this;
                }
                return result;
            }
        }

        protected internal virtual bool IsSuspendRedraw { get { return lockRedraw != 0; } }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SuspendRedraw()
        {
            // Only the first call out of zero depth captures the painter's active state. For
            // example, two calls leave lockRedraw at 2.
            if (lockRedraw++ == 0) isWindowActive = painter != null && painter.IsWindowActive;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResumeRedraw()
        {
            // Extra calls are ignored. The non-client area is repainted only when the last lock is
            // released and the active state differs from the one captured when the lock started.
            if (lockRedraw < 1) return;
            if (--lockRedraw == 0)
            {
                if (painter != null && painter.IsWindowActive != isWindowActive) painter.InvalidateNC();
            }
        }

        private bool ShouldSerializeAppearance()
        {
            return Appearance.ShouldSerialize();
        }

        private void ResetAppearance()
        {
            Appearance.Reset();
        }

        [Description("Gets the appearance settings used to paint the form."), Category("Appearance"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceObject Appearance
        {
            // appearance is null only before the constructor assigns it, and Dummy keeps property
            // reads made that early from failing.
            get { return appearance == null ? AppearanceObject.Dummy : appearance; }
        }

        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Description("Provides access to the settings that control the look and feel of all the DevExpress controls contained within the form."),
        Category("Appearance"),
        ]
        protected void OnAppearance_Changed(object sender)
        {
            // Without a handle there is nothing to repaint; with one, raising BackColorChanged
            // makes dependants update from the new appearance.
            if (this.IsHandleCreated)
            {
                this.OnBackColorChanged(EventArgs.Empty);
                this.Invalidate();
            }
        }


        protected virtual object GetThemePainterType()
        {
            // Returns null when skinning is not allowed, which makes UpdateThemePainter remove the
            // painter.
            if (!GetAllowSkin()) return null;
            return typeof(FormPainter);
        }

        protected bool UpdateThemePainter()
        {
            return UpdateThemePainter(false);
        }

        /// <summary>
        /// Same type: the existing painter is kept and its appearance is reset, and a frame change
        /// is forced unless the call comes from OnHandleCreated; the result is false. New type: the
        /// old painter is disposed, a new one is created if the type is not null, and the result is
        /// true if anything was removed or added.
        /// </summary>
        protected bool UpdateThemePainter(bool fromHandleCreated)
        {
            bool result = false;
            object newPainterType = GetThemePainterType();
            if (currentPainterType == newPainterType || object.Equals(currentPainterType, newPainterType))
            {
                if (painter != null)
                {
                    painter.ResetDefaultAppearance();
                    if (!fromHandleCreated) painter.ForceFrameChanged();
                }
                return false;
            }
            currentPainterType = newPainterType;
            if (painter != null)
            {
                painter.Dispose();
                painter = null;
                result = true;
            }
            if (newPainterType != null)
            {
                painter = CreateFormBorderPainter();
                // Lets the painter pass messages on to the standard Form handling through DoBase.
                painter.BaseWndProc += new FormPainter.WndProcMethod(DoBase);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Subclasses override this to supply a different painter; the type from
        /// GetThemePainterType is used only for comparison.
        /// </summary>
        protected virtual FormPainter CreateFormBorderPainter()
        {
            return new FormPainter(this, ThemeManager.Current);
        }


        protected internal virtual bool AllowSkinForEmptyText
        {
            get { return false; }
        }

        protected virtual bool GetAllowSkin()
        {
            // No skin while disposing, in the designer, or without a border.
            if (this.Disposing || this.IsDisposed) return false;
            if (this.DesignMode) return false;
            if (FormBorderStyle == FormBorderStyle.None) return false;

            // A form with no control box and no caption has an empty title bar to draw, and it is
            // skinned only if AllowSkinForEmptyText permits.
            if (!ControlBox && !AllowSkinForEmptyText && (Text == "" || Text == null)) return false;
            return true;
        }

        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
            NativeMethods.SetWindowTheme(this.Handle, "", "");
            // Passing true means an unchanged painter is not asked to force a frame change while
            // the handle is still being set up.
            UpdateThemePainter(true);
            // Queued with BeginInvoke, so the choice between theme and non-client drawing runs
            // after handle creation has finished.
            this.BeginInvoke(new MethodInvoker(UpdateTheme));
            // Passing true resets the window menu to its default copy.
            // Mono has no user32 entry point for it; the window keeps its default menu there.
            try { GetSystemMenu(this.Handle, true); } catch (EntryPointNotFoundException) { }
        }

        private void EnableTheme()
        {
            // Clears Region only when switching from the disabled state, so repeated calls do
            // nothing.
            if (themeEnabled) return;
            this.Region = null;
            themeEnabled = true;
        }

        private void DisableTheme()
        {
            this.themeEnabled = false;
        }

        private void UpdateTheme()
        {
            if (FormPainter != null && FormPainter.IsAllowNCDraw)
            {
                DisableTheme();
            }
            else
            {
                EnableTheme();
            }
        }

        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                // Evaluated during handle creation, so a painter that is no longer allowed is
                // dropped before the native window exists.
                return GetCreateParams(base.CreateParams);
            }
        }

        protected virtual System.Windows.Forms.CreateParams GetCreateParams(System.Windows.Forms.CreateParams par)
        {
            // The parameters are returned unchanged in both branches; only the painter is
            // affected.
            if (GetAllowSkin())
            {
            }
            else
            {
                UpdateThemePainter();
            }
            return par;
        }




        public override void ResetBackColor()
        {
            BackColor = Color.Empty;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("Gets or sets the background color of the form's client region. ")]
        public override Color BackColor
        {
            get
            {
                // An empty Appearance.BackColor falls back to the theme-based default.
                return GetColor(Appearance.BackColor, DefaultAppearance.BackColor);
            }
            set
            {

                // Assignments made while the designer is loading are ignored, so the serialized
                // value is not written into Appearance then.
                if (GetDesigner() != null && this.GetDesigner().Loading) return;
                Appearance.BackColor = value;
            }
        }

        protected bool ShoudSerializeBackgroundImage
        {
            get
            {
                return base.BackgroundImage != null;
            }
        }

        protected Image GetThemeBackgroundImage()
        {
            if (GetTheme() == null) return null;
            if (GetTheme().Image == null) return null;
            return GetTheme().Image.Image;
        }

        protected ThemeImageStretch GetThemeBackgroundImageStretch()
        {
            if (GetTheme() == null) return ThemeImageStretch.Normal;
            if (GetTheme().Image == null) return ThemeImageStretch.Normal;
            return GetTheme().Image.Stretch;
        }

        [Description("Specifies the background image for the form.")]
        public override System.Drawing.Image BackgroundImage
        {
            get
            {
                // The form's own image takes priority; otherwise the image of the theme's "Form"
                // element is shown.
                return base.BackgroundImage == null ? GetThemeBackgroundImage() : base.BackgroundImage;
            }

            set
            {
                base.BackgroundImage = value;
            }
        }

        protected bool ShoudSerializeBackgroundImageLayout
        {
            get
            {
                return base.BackgroundImage != null;
            }
        }

        [Description("Gets or sets the background image layout as defined in the ImageLayout enumeration.")]
        public override ImageLayout BackgroundImageLayout
        {
            get
            {
                // With no image of its own, the layout follows the theme's stretch mode; any other
                // stretch value falls through to the base layout.
                if (base.BackgroundImage == null)
                {

                    if (GetThemeBackgroundImageStretch() == ThemeImageStretch.Normal) return ImageLayout.None;
                    if (GetThemeBackgroundImageStretch() == ThemeImageStretch.Stretch) return ImageLayout.Stretch;
                    if (GetThemeBackgroundImageStretch() == ThemeImageStretch.Tile) return ImageLayout.Tile;
                }
                return base.BackgroundImageLayout;
            }

            set
            {
                base.BackgroundImageLayout = value;
            }
        }

        private IDesignerHost GetDesigner()
        {
            if (Site == null) return null;
            return Site.GetService(typeof(IDesignerHost)) as IDesignerHost;
        }

        public override void ResetForeColor()
        {
            ForeColor = Color.Empty;
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("Gets or sets the foreground color of the form's client region. ")]
        public override Color ForeColor
        {
            get
            {
                try
                {
                    // If resolving the default throws, the raw Appearance.ForeColor is returned,
                    // which may be Color.Empty.
                    return GetColor(Appearance.ForeColor, DefaultAppearance.ForeColor);
                }
                catch
                {
                }
                return Appearance.ForeColor;
            }
            set
            {
                Appearance.ForeColor = value;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("Gets or sets the form's font. ")]
        public override Font Font
        {
            get { return Appearance.Font; }
            set
            {
                // A font from a family other than the theme default is silently ignored, so only
                // the size and style of the default family can change.
                if (!value.FontFamily.Equals(ThemeManager.GetDefaultFont().FontFamily))
                    return;
                Appearance.Font = value;
            }
        }

        private it.Soldevia.FX.Utils.AppearanceDefault defaultAppearance = null;
        private bool mHideScrollBar= false;

        [
        DefaultValue(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Category("Appearance"),
        Browsable(true)]
        public bool HideScrollBar
        {
            get {
                return mHideScrollBar;
            }
            set
            {
                mHideScrollBar = value;
            }
        }


        [
        Category("Appearance"),
        Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Editor(typeof(Design.HtmlEditorFormatEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string TextHtml
        {
            // On first read the caption Text is copied and cached, so later changes to Text no
            // longer show through once the cache is filled.
            get
            {
                if (_texthtml == null) _texthtml = this.Text;
                return _texthtml;
            }
            set
            {
                // A new value is also stored in Tag, and the painter is told to redraw the
                // caption.
                if (_texthtml != value)
                {
                    _texthtml = value;
                    Tag = _texthtml;
                    if (painter != null) painter.TextChanged();
                }

            }
        }

        [
        DefaultValue(8.0f),
        Category("Appearance"),
        Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public float FontSize
        {
            get
            {
                return Font.Size;
            }
            set
            {
                // The value is scaled to 96 DPI, while the getter returns the stored size
                // unscaled. For example, setting 10 at a DPI of 120 stores 8, and the getter then
                // returns 8.
                Font = new Font(Font.FontFamily, value * (float)(96d / NativeMethods.DPI));
            }
        }

        private Color GetColor(Color color, Color defColor)
        {
            if (color == Color.Empty) return defColor;
            return color;
        }

        protected AppearanceDefault DefaultAppearance
        {
            get
            {
                // Created once and cached, so a default built while painter was null keeps the
                // system colours afterwards.
                if (defaultAppearance == null) defaultAppearance = CreateDefaultAppearance();
                return defaultAppearance;
            }
        }

        protected virtual AppearanceDefault CreateDefaultAppearance()
        {
            // Starts from the system control colours and lets the theme's "Form" element override
            // them; any failure while applying the theme leaves the system colours.
            AppearanceDefault Result = new AppearanceDefault(SystemColors.ControlText, SystemColors.Control);
            try
            {
                if (painter != null)
                {
                    ThemeElement elem = GetTheme();
                    try
                    {
                        elem.Apply(Result);
                    }
                    catch { }
                }
            }
            catch { }
            return Result;
        }

        private ThemeElement mThemeElement;

        protected virtual ThemeElement GetTheme()
        {
            try
            {
                // The element is fetched once from the painter's theme and cached; it stays null
                // while there is no painter, and lookup errors give null.
                if (mThemeElement == null && painter != null) mThemeElement = painter.Theme["Form"];
                return mThemeElement;
            }
            catch (Exception)
            {
            }
            return null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The painter draws only when it reports RequirePaint; otherwise the standard painting
            // and Paint event run.
            if (FormPainter != null && FormPainter.RequirePaint)
            {
                FormPainter.Draw(e);
            }
            else base.OnPaint(e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (FormPainter != null && FormPainter.RequirePaintBackground)
            {
                FormPainter.DrawBackground(e);
            }
            else base.OnPaintBackground(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // A flag value of 0 means no animation. Otherwise the hide flag is added and the
            // window animates for AnimationTime before the base handler raises FormClosed.
            int Flags = WinAnimation.GetFlagAnimation(mAnimationType);
            if (Flags == 0)
            {
                base.OnFormClosed(e);
            }
            else
            {
                Flags += WinAnimation.AW_HIDE;
                WinAnimation.AnimateWindow(this.Handle, mAnimationTime, Flags);
                base.OnFormClosed(e);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // Same scheme as closing, but with the activate flag; the window is shown by the
            // animation before the Load event runs.
            int Flags = WinAnimation.GetFlagAnimation(mAnimationType);
            if (Flags == 0) base.OnLoad(e);
            else
            {
                Flags += WinAnimation.AW_ACTIVATE;
                WinAnimation.AnimateWindow(this.Handle, mAnimationTime, Flags);
                base.OnLoad(e);
            }
        }

        /// <summary>
        /// Gives code in the same assembly access to the protected CreateParams, including the
        /// GetCreateParams adjustments.
        /// </summary>
        internal CreateParams GetCreateParams()
        {
            return CreateParams;
        }

        eFormAnimation mAnimationType = eFormAnimation.Nothing;

        [Browsable(true), Category("Animation"), DefaultValue(eFormAnimation.Nothing), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public eFormAnimation AnimationType
        {
            get { return mAnimationType; }
            set { mAnimationType = value; }
        }
        /// <summary>
        /// Duration passed to the window animation on load and close.
        /// </summary>
        private int mAnimationTime = 300;

        [Browsable(true), DefaultValue(300), Category("Animation"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int AnimationTime
        {
            get { return mAnimationTime; }
            set { mAnimationTime = value; }
        }


    }
}
