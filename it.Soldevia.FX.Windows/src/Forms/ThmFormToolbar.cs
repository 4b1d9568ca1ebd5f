/*
 * Implements a themed form that hands non-client drawing, message handling and client-size math to
 * a FormToolbarPainter whenever skinning is allowed, and falls back to standard Form behaviour
 * when it is not. UpdateThemePainter builds or drops that painter whenever the value from
 * GetThemePainterType changes; it runs from the constructor, handle creation, style changes,
 * client-size changes, window creation parameters and system setting changes. WndProc offers each
 * message to the painter first, and the painter can call back into the default handling through
 * DoBase. Colours and font are kept in an AppearanceObject with theme-derived defaults. Maximizing
 * is emulated by resizing Bounds to the MDI client area, and AnimateWindow runs on load and close.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Drawing;
using it.Soldevia.FX.Utils;
using System.ComponentModel;
using it.Soldevia.FX.Themes;
using System.ComponentModel.Design;
using it.Soldevia.FX.Windows.Forms.KeyActivities;

namespace it.Soldevia.FX.Windows.Forms
{
    public class ThmFormToolbar : Form
    {
        #region PInvoke

        /// <summary>
        /// WndProc uses this pair to detect a mouse click on a child window and give the form
        /// focus.
        /// </summary>
        private const uint WM_LBUTTONDOWN = 0x0201;
        private const uint WM_PARENTNOTIFY = 0x0210;

        [DllImport("USER32.dll")]
        private static extern bool DestroyMenu(IntPtr menu);

        [DllImport("user32.dll")]
        internal static extern IntPtr GetSystemMenu(IntPtr hWnd, Boolean bRevert);

        #endregion

        #region Variables

        /// <summary>
        /// This is null when GetAllowSkin refuses the skin, and most overrides below then fall back
        /// to base behaviour. Only UpdateThemePainter and Dispose replace or release it.
        /// </summary>
        protected it.Soldevia.FX.Themes.Painter.FormToolbarPainter painter = null;
        /// <summary>
        /// Nesting depth of base WM_WINDOWPOSCHANGED handling. It is raised and lowered around
        /// base.WndProc, and SetBoundsCore acts only at depth 1 or 2.
        /// </summary>
        private int inWmWindowPosChanged = 0;
        /// <summary>
        /// True after SetClientSizeCore sized the form through the painter. OnStyleChanged then
        /// reapplies the client size once against the new painter.
        /// </summary>
        private bool clientSizeSet = false;
        /// <summary>
        /// True only while base.CreateHandle runs.
        /// </summary>
        internal bool creatingHandle = false;
        /// <summary>
        /// Nesting count for SuspendRedraw and ResumeRedraw.
        /// </summary>
        private int lockRedraw = 0;
        /// <summary>
        /// The painter's active state as captured by the outermost SuspendRedraw call.
        /// </summary>
        private bool isWindowActive = false;
        /// <summary>
        /// The last value returned by GetThemePainterType. UpdateThemePainter compares against it
        /// to decide whether the painter must be rebuilt.
        /// </summary>
        private object currentPainterType = null;

        private AppearanceObject appearance;
        /// <summary>
        /// EnableTheme clears Region only when this flag goes from false to true.
        /// </summary>
        private bool themeEnabled = true;

        #endregion

        #region Costructor

        /// <summary>
        /// Sets the default font before the AppearanceObject is created, starts the keyboard hook,
        /// and calls UpdateThemePainter before any handle exists, so a painter is already present
        /// when CreateParams is first read if GetAllowSkin passes.
        /// </summary>
        public ThmFormToolbar()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            //5.02.0009: Dpi Aware
            this.AutoScaleMode = AutoScaleMode.Dpi;
            
            //5.03.0048: Change font //Updated on 5.03.0058            
            AppearanceObject.DefaultFont = ThemeManager.GetDefaultFont();
            appearance = new AppearanceObject();
            this.appearance.Font = ThemeManager.GetDefaultFont();
            this.Font = ThemeManager.GetDefaultFont();
            // The listener is enabled right away and is disposed in Dispose.
            this.KeyboardHookManager = new it.Soldevia.FX.Windows.Forms.KeyActivities.KeyboardHookListener(new it.Soldevia.FX.Windows.Forms.KeyActivities.WinApi.AppHooker());
            this.KeyboardHookManager.Enabled = true;

            UpdateThemePainter();

            this.MinimumSize = new Size(350, 300);
        }

        /// <summary>
        /// Base disposal runs first, then the painter and the hook are released. Any exception is
        /// swallowed, so a throw in an earlier step silently skips the remaining cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                base.Dispose(disposing);
                if (painter != null) painter.Dispose();
                painter = null;
                if (this.KeyboardHookManager != null) KeyboardHookManager.Dispose();
                this.KeyboardHookManager = null;
            }
            catch { }
        }        

        #endregion

        #region Maximized

        /// <summary>
        /// Emulated window state. OnResize never leaves the native WindowState at Maximized, so
        /// this field is what tells a maximized form from a normal one.
        /// </summary>
        private FormWindowState _CurrentFormState;
        /// <summary>
        /// Bounds to restore when leaving the emulated maximized state.
        /// </summary>
        Rectangle _OldNormalFormDimension;
        /// <summary>
        /// Emulates maximizing without the native state. The state is set to Maximized before
        /// Bounds is assigned, so the nested OnResize sees a non-Normal state and does not
        /// overwrite the saved bounds.
        /// </summary>
        public void MakeMaximized()
        {
            Rectangle mdiClientArea = GetMdiClientRectangle();

            _OldNormalFormDimension = base.Bounds;
            _CurrentFormState = FormWindowState.Maximized;
            base.Bounds = mdiClientArea;
        }

        /// <summary>
        /// When Windows reports Maximized, for example from the maximize button, the state is
        /// forced back to Normal and the emulated state is toggled. Example: a child at
        /// (10,10,400,300) is maximized and gets the MDI client rectangle; maximizing it again
        /// restores (10,10,400,300). While in the normal state, every resize records the current
        /// bounds as the size to restore.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if (base.WindowState == FormWindowState.Maximized)
            {
                base.WindowState = FormWindowState.Normal;
                if (_CurrentFormState == FormWindowState.Maximized)
                {
                    _CurrentFormState = FormWindowState.Normal;
                    base.Bounds = _OldNormalFormDimension;
                }
                else
                {
                    Rectangle mdiClientArea = GetMdiClientRectangle();

                    _CurrentFormState = FormWindowState.Maximized;
                    base.Bounds = mdiClientArea;
                }
            }
            else
            {
                if (_CurrentFormState == FormWindowState.Normal)
                    _OldNormalFormDimension = base.Bounds;
            }
            base.OnResize(e);
        }

        /// <summary>
        /// Without an MDI parent this returns the primary screen's working area, whichever screen
        /// the form is on. Otherwise it returns the ClientRectangle of the first MdiClient among
        /// the parent's controls, or Rectangle.Empty if the parent has none.
        /// </summary>
        private Rectangle GetMdiClientRectangle()
        {
            if (this.MdiParent == null) return Screen.PrimaryScreen.WorkingArea;

            for (int i = 0; i < base.MdiParent.Controls.Count; i++)
            {
                MdiClient client = base.MdiParent.Controls[i] as MdiClient;
                if (client != null)
                {
                    return client.ClientRectangle;
                }
            }
            return Rectangle.Empty;
        }

        #endregion

        #region Painter

        /// <summary>
        /// Gets the form painter object.
        /// </summary>
        protected it.Soldevia.FX.Themes.Painter.FormToolbarPainter FormPainter { get { return painter; } }

        /// <summary>
        /// Gets a value indicating whether the form has its own painter.
        /// </summary>
        protected bool IsCustomPainter { get { return painter != null; } }
        /// <summary>
        /// Called on WM_SETTINGCHANGE. When the painter was replaced and a handle exists, it sets
        /// the theme flag, forces the frame to be recalculated, repaints and raises
        /// OnThemePainterChanged. When the painter did not change, only appearance defaults are
        /// reset.
        /// </summary>
        protected void CheckUpdateThemePainter()
        {
            bool shouldCreateHandle = UpdateThemePainter();
            if (this.IsHandleCreated)
            {
                if (painter != null) painter.ResetDefaultAppearance();
                if (shouldCreateHandle)
                {
                    if (FormPainter == null || !FormPainter.IsAllowNCDraw) EnableTheme();
                    else DisableTheme();

                    it.Soldevia.FX.Themes.Painter.FormMDIPainter.ForceFrameChanged(this);
                    this.Refresh();
                    OnThemePainterChanged();
                }
            }
        }
        /// <summary>
        /// Subclass hook. It is raised only from CheckUpdateThemePainter, after the painter changed
        /// on a live handle.
        /// </summary>
        protected virtual void OnThemePainterChanged()
        {
        }
        /// <summary>
        /// Order of handling: the focus-on-child-click check, then dropping scroll messages, then a
        /// theme refresh on setting changes, and finally the painter or base processing.
        /// </summary>
        protected override void WndProc(ref Message msg)
        {
            // This matches only when WParam as a whole equals WM_LBUTTONDOWN.
            if (msg.Msg == WM_PARENTNOTIFY && (IntPtr)msg.WParam == (IntPtr)WM_LBUTTONDOWN)
            {
                if (!this.Focused) this.Focus();
            }             

            // With HideScrollBar set, scroll messages are discarded before either the painter or
            // the base class sees them.
            if ((msg.Msg == (int)WinApi.Messages.WM_VSCROLL || msg.Msg == (int)WinApi.Messages.WM_HSCROLL) && HideScrollBar) return;

            if (msg.Msg == (int)WinApi.Messages.WM_SETTINGCHANGE) CheckUpdateThemePainter();
            if (painter != null)
            {
                // A true result means the painter consumed the message, and base processing is
                // skipped despite the variable's name.
                bool doDefault = painter.DoWndProc(ref msg);
                if (doDefault) return;
                if (msg.Msg == (int)WinApi.Messages.WM_WINDOWPOSCHANGED)
                {
                    // The counter brackets base.WndProc so that SetBoundsCore calls made while the
                    // move is handled can see it. A nested WM_WINDOWPOSCHANGED raises it to 2.
                    inWmWindowPosChanged++;
                }
                base.WndProc(ref msg);
                if (msg.Msg == (int)WinApi.Messages.WM_WINDOWPOSCHANGED)
                {
                    inWmWindowPosChanged--;
                }
            }
            else base.WndProc(ref msg);
        }
        /// <summary>
        /// Subscribed to the painter's BaseWndProc event, so the painter can run default Form
        /// handling without re-entering this WndProc override and its own DoWndProc.
        /// </summary>
        private void DoBase(ref Message msg)
        {
            base.WndProc(ref msg);
        }

        #endregion

        #region ClientSize & Bounds      

        /// <summary>
        /// When the painter changed after a client size was set through it, assigning ClientSize to
        /// itself recomputes the outer size with the new painter's frame. The flag is then cleared
        /// so this happens only once.
        /// </summary>
        protected override void OnStyleChanged(EventArgs e)
        {
            if (UpdateThemePainter() && clientSizeSet)
            {
                ClientSize = ClientSize;
                clientSizeSet = false;
            }
            base.OnStyleChanged(e);
        }
        
        /// <summary>
        /// With a painter, the outer size comes from the painter rather than the standard frame
        /// metrics. The requested client size is written into the Control's private fields, and the
        /// Form's set-client-size state bit is raised only for the duration of OnClientSizeChanged.
        /// If any private field cannot be found by reflection, the base implementation is used.
        /// </summary>
        protected override void SetClientSizeCore(int x, int y)
        {
            // Cleared first so the flag reflects only whether this call took the painter path.
            clientSizeSet = false;
            UpdateThemePainter();
            FieldInfo fieldClientWidth = typeof(Control).GetField("clientWidth", BindingFlags.Instance | BindingFlags.NonPublic);
            FieldInfo fieldClientHeight = typeof(Control).GetField("clientHeight", BindingFlags.Instance | BindingFlags.NonPublic);
            FieldInfo fieldFormStateSetClientSize = typeof(Form).GetField("FormStateSetClientSize", BindingFlags.Static | BindingFlags.NonPublic);
            FieldInfo fieldFormState = typeof(Form).GetField("formState", BindingFlags.Instance | BindingFlags.NonPublic);

            if (IsCustomPainter && fieldClientWidth != null && fieldClientHeight != null && fieldFormState != null && fieldFormStateSetClientSize != null)
            {
                clientSizeSet = true;
                // The field writes below come after the Size assignment, so they replace whatever
                // client size that assignment produced.
                this.Size = SizeFromClientSize(new Size(x, y));
                fieldClientWidth.SetValue(this, x);
                fieldClientHeight.SetValue(this, y);
                // The section is stored in a static field, so GetValue ignores the instance passed
                // in.
                BitVector32.Section state = (BitVector32.Section)fieldFormStateSetClientSize.GetValue(this);
                BitVector32 fstate = (BitVector32)fieldFormState.GetValue(this);
                fstate[state] = 1;
                fieldFormState.SetValue(this, fstate);
                this.OnClientSizeChanged(EventArgs.Empty);
                fstate[state] = 0;
                fieldFormState.SetValue(this, fstate);
            }
            else
            {
                base.SetClientSizeCore(x, y);
            }
        }
        /// <summary>
        /// Both SetClientSizeCore and the framework's own client-to-window conversions go through
        /// this method, so the painter's frame measurements apply everywhere.
        /// </summary>
        protected override Size SizeFromClientSize(Size clientSize)
        {
            if (painter != null) return painter.CalcSizeFromClientSize(clientSize);
            return base.SizeFromClientSize(clientSize);
        }
        /// <summary>
        /// While a window move is being handled with a painter, if the Form's private state says
        /// the restored bounds hold a client size, the size is rebuilt from those bounds plus the
        /// painter margins. Example: restored 800x600 with margins 4,30,4,4 (left, top, right,
        /// bottom) gives 808x634. Reflection failures are swallowed, and the original width and
        /// height are used.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if ((inWmWindowPosChanged == 1 || inWmWindowPosChanged == 2) && IsCustomPainter)
            {
                try
                {
                    FieldInfo fieldformStateExWindowBoundsWidthIsClientSize = typeof(Form).GetField("FormStateExWindowBoundsWidthIsClientSize", BindingFlags.Static | BindingFlags.NonPublic);
                    FieldInfo fieldformStateEx = typeof(Form).GetField("formStateEx", BindingFlags.Instance | BindingFlags.NonPublic);
                    FieldInfo fieldrestoredWindowBounds = typeof(Form).GetField("restoredWindowBounds", BindingFlags.Instance | BindingFlags.NonPublic);

                    if (fieldformStateExWindowBoundsWidthIsClientSize != null && fieldformStateEx != null && fieldrestoredWindowBounds != null)
                    {
                        Rectangle restoredWindowBounds = (Rectangle)fieldrestoredWindowBounds.GetValue(this);
                        BitVector32.Section formStateExWindowBoundsWidthIsClientSize = (BitVector32.Section)fieldformStateExWindowBoundsWidthIsClientSize.GetValue(this);
                        if (((BitVector32)fieldformStateEx.GetValue(this))[formStateExWindowBoundsWidthIsClientSize] == 1)
                        {
                            width = restoredWindowBounds.Width + painter.Margins.Left + painter.Margins.Right;
                            height = restoredWindowBounds.Height + painter.Margins.Top + painter.Margins.Bottom;
                        }
                    }
                }
                catch { }
            }
            base.SetBoundsCore(x, y, width, height, specified);
        }        

        #endregion

        #region Misc

        /// <summary>
        /// Marks the span of native window creation for code that reads creatingHandle.
        /// </summary>
        protected override void CreateHandle()
        {
            creatingHandle = true;
            base.CreateHandle();
            creatingHandle = false;
        }
        /// <summary>
        /// True if either a maximum size or explicit maximized bounds has been set.
        /// </summary>
        internal bool IsMaximizedBoundsSet { get { return this.MaximumSize != Size.Empty || this.MaximizedBounds != Rectangle.Empty; } }
        /// <summary>
        /// Gets a value indicating whether the form is active.
        /// </summary>
        public virtual bool IsWindowActive
        {
            get
            {
                // Without a handle the form is never reported active. An MDI child is compared
                // with its parent's ActiveMdiChild, and any other form with Form.ActiveForm.
                bool active = false;
                if (!IsHandleCreated) return false;
                if (IsMdiChild)
                {
                    active = MdiParent.ActiveMdiChild == this;
                }
                else
                {
                    active = Form.ActiveForm == this;
                }
                return active;
            }
        }
        /// <summary>
        /// True while at least one SuspendRedraw call is not yet balanced.
        /// </summary>
        protected internal virtual bool IsSuspendRedraw { get { return lockRedraw > 0; } }

        /// <summary>
        /// Suspends updating the form's non-client area.
        /// <seealso cref="ResumeRedraw"/>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SuspendRedraw()
        {
            // Only the outermost call takes a snapshot of the painter's active state; without a
            // painter, false is stored.
            if (lockRedraw++ == 0) isWindowActive = painter != null ? painter.IsWindowActive : false;
        }

        /// <summary>
        /// Resumes repainting the form's non-client area.
        /// <seealso cref="SuspendRedraw"/>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResumeRedraw()
        {
            // An unbalanced ResumeRedraw is ignored, so the count never goes negative.
            if (lockRedraw < 1) return;

            if (--lockRedraw == 0)
            {
                // Only the call that brings the count back to zero repaints the non-client area,
                // and only if the active state changed while redraw was suspended.
                if (painter != null && painter.IsWindowActive != isWindowActive) painter.InvalidateNC();
            }
        }

        #endregion

        #region Appearance

        /// <summary>
        /// ShouldSerializeAppearance and ResetAppearance follow the designer's name-based
        /// ShouldSerialize/Reset pattern for the Appearance property.
        /// </summary>
        private bool ShouldSerializeAppearance()
        {
            return Appearance.ShouldSerialize();
        }
        private void ResetAppearance()
        {
            Appearance.Reset();
        }
        
        /// <summary>
        /// Returns AppearanceObject.Dummy when no appearance object exists, so callers never
        /// receive null.
        /// </summary>
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Gets the appearance settings used to paint the form.")]
        public AppearanceObject Appearance { get { return appearance == null ? AppearanceObject.Dummy : appearance; } }

        /// <summary>
        /// Does nothing before the handle exists; afterwards it raises BackColorChanged and
        /// invalidates the form.
        /// </summary>
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Provides access to the settings that control the look and feel of all the DevExpress controls contained within the form.")]
        protected void OnAppearance_Changed(object sender)
        {
            if (IsHandleCreated)
            {
                OnBackColorChanged(EventArgs.Empty);
                Invalidate();
            }
        }

        #endregion

        #region ThemePainter

        /// <summary>
        /// Returns null to turn the skin off. The returned type acts only as a change marker for
        /// UpdateThemePainter; the painter that is actually built comes from
        /// CreateFormBorderPainter.
        /// </summary>
        protected virtual object GetThemePainterType()
        {
            if (!GetAllowSkin()) return null;
            return typeof(it.Soldevia.FX.Themes.Painter.FormMDIPainter);
        }
        protected bool UpdateThemePainter() { return UpdateThemePainter(false); }
        /// <summary>
        /// Returns true only when a painter was disposed or created. Example: at construction the
        /// type goes from null to FormMDIPainter, a painter is created and true is returned; later,
        /// setting FormBorderStyle to None makes the type null and the painter is disposed. When
        /// the type is unchanged, the existing painter resets its appearance and, unless called
        /// from handle creation, forces a frame change.
        /// </summary>
        protected bool UpdateThemePainter(bool fromHandleCreated)
        {
            bool modified = false;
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
                modified = true;
            }
            if (newPainterType != null)
            {
                painter = CreateFormBorderPainter();
                // Gives the painter a route into the default message handling through DoBase.
                painter.BaseWndProc += new it.Soldevia.FX.Themes.Painter.FormToolbarPainter.WndProcMethod(DoBase);
                modified = true;
            }
            return modified;
        }

        /// <summary>
        /// Virtual factory for the painter. It uses the same "FormToolbar" theme element name that
        /// GetTheme looks up.
        /// </summary>
        protected virtual it.Soldevia.FX.Themes.Painter.FormToolbarPainter CreateFormBorderPainter()
        {
            return new it.Soldevia.FX.Themes.Painter.FormToolbarPainter(this, it.Soldevia.FX.Themes.ThemeManager.Current, "FormToolbar");
        }

        #endregion

        #region Theming

        /// <summary>
        /// Gets a value indicating whether the skin is applied even when the form has no text.
        /// </summary>
        protected internal virtual bool AllowSkinForEmptyText { get { return false; } }
        /// <summary>
        /// Determines whether the skin painter can be applied to the form.
        /// </summary>
        protected virtual bool GetAllowSkin()
        {
            // A form being disposed or in the designer is never skinned.
            if (this.Disposing || this.IsDisposed) return false;
            if (this.DesignMode) return false;
            if (FormBorderStyle == FormBorderStyle.None) return false;
            // A form without a control box and without text is left unskinned unless
            // AllowSkinForEmptyText is overridden.
            if (!ControlBox && !AllowSkinForEmptyText && (Text == "" || Text == null)) return false;
            return true;
        }

        /// <summary>
        /// UpdateThemePainter(true) skips the forced frame change while the handle is still being
        /// set up. UpdateTheme is queued with BeginInvoke so it runs from the message loop after
        /// creation completes.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            NativeMethods.SetWindowTheme(this.Handle, "", "");
            UpdateThemePainter(true);
            this.BeginInvoke(new MethodInvoker(UpdateTheme));
            // Mono has no user32 entry point for it; the window keeps its default menu there.
            try { GetSystemMenu(this.Handle, true); } catch (EntryPointNotFoundException) { }
        }

        /// <summary>
        /// Clearing Region lets the window fall back to its normal shape.
        /// </summary>
        private void EnableTheme()
        {
            if (themeEnabled) return;
            this.Region = null;
            themeEnabled = true;
        }

        private void DisableTheme()
        {
            themeEnabled = false;
        }

        /// <summary>
        /// Turns the theme flag off when the painter draws the non-client area, and on otherwise.
        /// </summary>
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

        /// <summary>
        /// Every read is routed through the virtual GetCreateParams, so subclasses can adjust the
        /// window style.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                return GetCreateParams(base.CreateParams);
            }
        }
        /// <summary>
        /// When the skin is not allowed, the painter is refreshed first, so a painter that no
        /// longer applies is dropped before the window is created. A fixed extended-style bit is
        /// added in every case.
        /// </summary>
        protected virtual CreateParams GetCreateParams(CreateParams par)
        {
            if (GetAllowSkin())
            {
            }
            else
            {
                UpdateThemePainter();
            }
            par.ExStyle |= 0x08000000;
            return par;
        }



        #endregion

        #region Hide

        //5.02.0050: AppearanceProperties & Designer
        public override void ResetBackColor() { BackColor = Color.Empty; }
        
        [Description("Gets or sets the background color of the form's client region. ")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
            // An empty appearance colour falls back to the default appearance, which is
            // SystemColors.Control unless the theme changed it. Assignments made while the
            // designer is loading are ignored.
            get { return GetColor(Appearance.BackColor, DefaultAppearance.BackColor); }
            set
            {
                if (GetDesigner() != null && GetDesigner().Loading) return;
                Appearance.BackColor = value;
            }
        }
        protected bool ShoudSerializeBackgroundImage { get { return base.BackgroundImage != null; } }
        /// <summary>
        /// Returns null when there is no theme element or the element has no image.
        /// </summary>
        protected Image GetThemeBackgroundImage()
        {
            if (GetTheme() == null) return null;
            if (GetTheme().Image == null) return null;
            return GetTheme().Image.Image;
        }
        /// <summary>
        /// Returns None when there is no theme element or image, so the layout getter maps it to
        /// ImageLayout.None.
        /// </summary>
        protected ThemeImageStretch GetThemeBackgroundImageStretch()
        {
            if (GetTheme() == null) return ThemeImageStretch.None;
            if (GetTheme().Image == null) return ThemeImageStretch.None;

            return GetTheme().Image.Stretch;
        }
        [Description("Specifies the background image for the form.")]
        public override Image BackgroundImage
        {
            // An explicitly assigned image wins; otherwise the theme's image is shown.
            get { return base.BackgroundImage == null ? GetThemeBackgroundImage() : base.BackgroundImage; }
            set { base.BackgroundImage = value; }
        }
        protected bool ShoudSerializeBackgroundImageLayout { get { return base.BackgroundImage != null; } }
        [Description("Gets or sets the background image layout as defined in the ImageLayout enumeration.")]
        public override ImageLayout BackgroundImageLayout
        {
            get
            {
                // The theme's stretch mode is used only when no image was assigned. A stretch
                // value outside the three mapped cases falls through to the base layout.
                if (base.BackgroundImage == null)
                    switch (GetThemeBackgroundImageStretch())
                    {
                        case ThemeImageStretch.None: return ImageLayout.None;
                        case ThemeImageStretch.Stretch: return ImageLayout.Stretch;
                        case ThemeImageStretch.Tile: return ImageLayout.Tile;
                    }
                return base.BackgroundImageLayout;
            }
            set { base.BackgroundImageLayout = value; }
        }
        /// <summary>
        /// Returns null outside a designer site or when no IDesignerHost service is offered.
        /// </summary>
        private IDesignerHost GetDesigner()
        {
            if (Site == null) return null;
            return Site.GetService(typeof(IDesignerHost)) as IDesignerHost;
        }

        public override void ResetForeColor() { ForeColor = Color.Empty; }

        [Description("Gets or sets the foreground color of the form's client region. ")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColor
        {
            get
            {
                // If reading the defaults throws, the raw appearance colour is returned, even when
                // it is empty.
                try { return GetColor(Appearance.ForeColor, DefaultAppearance.ForeColor); }
                catch { }
                return Appearance.ForeColor;
            }
            set { Appearance.ForeColor = value; }
        }

        [Description("Gets or sets the form's font. ")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Font Font
        {
            // The font always comes from Appearance.
            get
            {
                return Appearance.Font;
            }
            // A null font, or one whose family differs from the theme's default font family, is
            // silently ignored. A font of the same family but another size or style is accepted.
            set
            {
                //5.03.0051: Change font

                if (value == null || value.FontFamily.Name != ThemeManager.GetDefaultFont().FontFamily.Name) return;

                Appearance.Font = value;
            }
        }

        /// <summary>
        /// The setter pushes the image only to the painter present at that moment.
        /// </summary>
        private Image mApplicationImage= null;
        [Browsable(true), Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Image ApplicationImage
        {
            get { return mApplicationImage; }
            set
            {
                mApplicationImage = value;
                if(painter!=null)
                    painter.ApplicationImage = mApplicationImage;
            }
        }

        /// <summary>
        /// Like ApplicationImage, the setter forwards the value only to the current painter.
        /// </summary>
        private ContentAlignment mApplicationImageAlign = ContentAlignment.BottomLeft;
        [Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true), DefaultValue(ContentAlignment.BottomLeft)]
        public ContentAlignment ApplicationImageAlign
        {
            get { return mApplicationImageAlign; }
            set
            {
                mApplicationImageAlign = value;
                if (painter != null)
                    painter.ApplicationImageAlign = mApplicationImageAlign;
            }
        }

        

        /// <summary>
        /// Values below 2 are ignored and the previous value is kept.
        /// </summary>
        private int mMinCharsTextSearch = 3;
        [DefaultValue(3)]
        [Browsable(true)]
        public int MinCharsTextSearch
        {
            get { return mMinCharsTextSearch; }
            set {
                if (value < 2)
                    return;
                mMinCharsTextSearch = value;
            }
        }

        /// <summary>
        /// When true, WndProc discards WM_VSCROLL and WM_HSCROLL.
        /// </summary>
        private bool mHideScrollBar = false;
        [DefaultValue(false)]
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),Category("Appearance")]
        public bool HideScrollBar
        {
            get { return mHideScrollBar; }
            set { mHideScrollBar = value; }
        }
        
        /// <summary>
        /// Null until first read or set. The first read copies Text, after which the property no
        /// longer follows Text. A changed value is mirrored into Tag and the painter is told to
        /// redraw the text.
        /// </summary>
        private string _texthtml = null;
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Editor(typeof(it.Soldevia.FX.Windows.Design.HtmlEditorFormatEditor), typeof(System.Drawing.Design.UITypeEditor)), Category("Appearance")]
        public string TextHtml
        {
            get 
            {
                if (_texthtml == null) _texthtml = Text;
                return _texthtml; 
            }
            set
            {
                if (_texthtml != value)
                {
                    _texthtml = value;
                    this.Tag = _texthtml; 
                    if (painter != null) painter.TextChanged();
                }
            }
        }       
        [Browsable(true)]
        [DefaultValue(8f)]
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public float FontSize
        {
            // Example: setting 10 builds a 10-point font of the current family; the Font setter
            // accepts it because the family is unchanged.
            get { return Font.Size; }
            set
            {
                Font = new Font(Font.FontFamily, value);
            }
        }
        /// <summary>
        /// Color.Empty means the appearance value is unset.
        /// </summary>
        private Color GetColor(Color color, Color defColor)
        {
            if (color == Color.Empty) return defColor;
            return color;
        }

        /// <summary>
        /// Built on first access and never rebuilt within this class. Theme colours are included
        /// only if a painter existed at that moment.
        /// </summary>
        private AppearanceDefault defaultAppearance = null;
        protected AppearanceDefault DefaultAppearance
        {
            get
            {
                if (defaultAppearance == null) defaultAppearance = CreateDefaultAppearance();
                return defaultAppearance;
            }
        }
        /// <summary>
        /// Starts from control text on a control background, then lets the theme element override
        /// them. Exceptions from the lookup or from Apply leave the system defaults in place.
        /// </summary>
        protected virtual AppearanceDefault CreateDefaultAppearance()
        {
            AppearanceDefault res = new AppearanceDefault(
                   SystemColors.ControlText,
                   SystemColors.Control);
            try
            {
                if (painter != null)
                {
                    ThemeElement theme = GetTheme();
                    try
                    {
                        theme.Apply(res);
                    }
                    catch { }
                }
            }
            catch { }
            return res;
        }        
        /// <summary>
        /// Holds the first successful lookup of the "FormToolbar" element.
        /// </summary>
        private ThemeElement mThemeElement = null;
        protected virtual ThemeElement GetTheme()
        {
            // Without a painter the lookup throws and null is returned. The cache stays empty, so
            // a later call tries again.
            try
            {
                if (mThemeElement == null) mThemeElement = painter.Theme["FormToolbar"];
                return mThemeElement;
            }
            catch (Exception) { return null; }
        }
        #endregion

        /// <summary>
        /// The painter draws the client area only when it asks to; otherwise normal Paint handling
        /// runs.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (FormPainter != null && FormPainter.RequirePaint)
            {
                FormPainter.Draw(e);
            }
            else base.OnPaint(e);
        }        

        /// <summary>
        /// The background follows the same rule, using the painter's RequirePaintBackground flag.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (FormPainter != null && FormPainter.RequirePaintBackground)
            {
                FormPainter.DrawBackground(e);
            }
            else base.OnPaintBackground(e);
        }
        #region Animation


        /// <summary>
        /// Animation used by OnLoad and OnFormClosed; a flag value of 0 disables it.
        /// </summary>
        eFormAnimation mAnimationType = eFormAnimation.Nothing;
        [DefaultValue(eFormAnimation.Nothing)]
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),Category("Animation")]
        public eFormAnimation AnimationType
        {
            get { return mAnimationType; }
            set { mAnimationType = value; }
        }
        /// <summary>
        /// Duration passed to AnimateWindow.
        /// </summary>
        int mAnimationTime = 300;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),Category("Animation")]
        [DefaultValue(300)]
        [Browsable(true)]
        public int AnimationTime
        {
            get { return mAnimationTime; }
            set { mAnimationTime = value; }
        }

        /// <summary>
        /// The hide animation runs before the FormClosed event is raised.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            int flagAnimationCode = WinAnimation.GetFlagAnimation(mAnimationType);
            if (flagAnimationCode != 0)
            {
                flagAnimationCode += WinAnimation.AW_HIDE;
                WinAnimation.AnimateWindow(this.Handle, mAnimationTime, flagAnimationCode);
            }
            base.OnFormClosed(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            
            // Both branches call base.OnLoad, so Load handlers run after the show animation call
            // has returned.
            int flagAnimationCode = WinAnimation.GetFlagAnimation(mAnimationType);
            if (flagAnimationCode == 0)
                base.OnLoad(e);
            else
            {
                flagAnimationCode += WinAnimation.AW_ACTIVATE;
                WinAnimation.AnimateWindow(this.Handle, mAnimationTime, flagAnimationCode);
                base.OnLoad(e);                
            }                         

        }

        /// <summary>
        /// Reads the full CreateParams pipeline, including the possible painter refresh in
        /// GetCreateParams.
        /// </summary>
        internal CreateParams GetCreateParams()
        {
            return CreateParams;
        }

        #endregion

        #region KeyboardManager

        /// <summary>
        /// Control Hook provided in this projects
        /// </summary>
        public KeyboardHookListener KeyboardHookManager;
        #endregion
    }
}
