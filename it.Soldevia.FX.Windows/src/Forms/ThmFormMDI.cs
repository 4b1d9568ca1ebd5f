namespace it.Soldevia.FX.Windows.Forms {
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using Microsoft.Win32;
	using System.Reflection;
	using System.Drawing.Drawing2D;
	using System.Collections.Specialized;
	using System.Runtime.InteropServices;
	using it.Soldevia.FX.Themes.Painter;
	using it.Soldevia.FX.Themes;
	using it.Soldevia.FX.Utils;

	public class ThmFormMDI : Form {

		private AppearanceObject appearance;
		private EventHandler gu;
		private Image mApplicationImage = null;
		private string _texthtml = null;
		private ThemeElement mThemeElement = null;
		private eFormAnimation mAnimationType;

		[DllImport("USER32.dll")]
		static extern bool DestroyMenu(IntPtr menu);

		[DllImport("user32.dll")]
		internal static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

		public event EventHandler ExecuteGlobalSearch {
			add {
				this.gu = (EventHandler)Delegate.Combine(this.gu, value);
			}
			remove {
				this.gu = (EventHandler)Delegate.Remove(this.gu, value);
			}
		}

		public ThmFormMDI() {
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(
				ControlStyles.AllPaintingInWmPaint |
				ControlStyles.OptimizedDoubleBuffer, true);
#if !NET35
			this.AutoScaleMode = AutoScaleMode.Dpi;
#endif

			AppearanceObject.DefaultFont = ThemeManager.GetDefaultFont();
			this.appearance = new AppearanceObject();
			this.appearance.Font = ThemeManager.GetDefaultFont();

			this.IsMdiContainer = true;
			this.KeyPreview = true;
			UpdateThemePainter();

			this.MinimumSize = new Size(350, 300);
		}

		protected override void Dispose(bool disposing) {
			base.Dispose(disposing);
			if(this.painter != null) this.painter.Dispose();
			this.painter = null;
		}

		protected it.Soldevia.FX.Themes.Painter.FormMDIPainter painter = null;
		protected it.Soldevia.FX.Themes.Painter.FormMDIPainter FormPainter {
			get { return this.painter; }
		}

		protected bool IsCustomPainter { get { return this.painter != null; } }

		protected void CheckUpdateThemePainter() {
			bool pU = UpdateThemePainter();
			if(this.IsHandleCreated) {
				if(this.painter != null) this.painter.ResetDefaultAppearance();
				if(pU) {
					if(this.FormPainter == null || !((FormPainter)this.FormPainter).IsAllowNCDraw) EnableTheme();
					else DisableTheme();
					FormMDIPainter.ForceFrameChanged(this);
					this.Refresh();
					OnThemePainterChanged();
				}
			}
		}

		protected virtual void OnThemePainterChanged() { }
		int inWmWindowPosChanged = 0;
		protected override void WndProc(ref Message msg) {
			if(msg.Msg == WinConst.WM_VSCROLL && this.mHideScrollBar) return;

			if(msg.Msg == WinConst.WM_THEMECHANGED)
				CheckUpdateThemePainter();
			if(this.painter != null) {
				bool handled =
					((it.Soldevia.FX.Themes.Painter.FormPainter)this.painter).DoWndProc(ref msg);
				if(handled) return;
				if(msg.Msg == WinConst.WM_WINDOWPOSCHANGED) {
					inWmWindowPosChanged++;
				}
				base.WndProc(ref msg);
				if(msg.Msg == WinConst.WM_WINDOWPOSCHANGED) {
					inWmWindowPosChanged--;
				}
			}
			else base.WndProc(ref msg);
		}

		private void DoBase(ref Message msg) {
			base.WndProc(ref msg);
		}

		bool clientSizeSet = false;
		protected override void OnStyleChanged(EventArgs e) {
			if(UpdateThemePainter() && clientSizeSet) {
				ClientSize = ClientSize;
				clientSizeSet = false;
			}

			base.OnStyleChanged(e);
		}
		protected override void SetClientSizeCore(int x, int y) {
			clientSizeSet = false;
			UpdateThemePainter();
			FieldInfo clientWidth = typeof(Control).GetField(
				"clientWidth", BindingFlags.NonPublic | BindingFlags.Instance);
			FieldInfo clientHeight = typeof(Control).GetField(
				"clientHeight", BindingFlags.NonPublic | BindingFlags.Instance);
			FieldInfo sizeStatic = typeof(Form).GetField(
				"FormStateSetClientSize", BindingFlags.NonPublic | BindingFlags.Static);
			FieldInfo formStateSetClientSize = typeof(Form).GetField(
				"formState", BindingFlags.NonPublic | BindingFlags.Instance);
			if(IsCustomPainter && clientWidth != null && clientHeight != null
				&& formStateSetClientSize != null && sizeStatic != null) {
				clientSizeSet = true;
				Size = SizeFromClientSize(new Size(x, y));
				clientWidth.SetValue(this, x);
				clientHeight.SetValue(this, y);
			}
			else {
				base.SetClientSizeCore(x, y);
			}
		}

		protected override Size SizeFromClientSize(Size clientSize) {
			if(this.painter != null) return painter.CalcSizeFromClientSize(clientSize);
			else return base.SizeFromClientSize(clientSize);
		}

		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified
			specified) {
			if((inWmWindowPosChanged == 1 || inWmWindowPosChanged == 2) && IsCustomPainter) {
				try {
					FieldInfo FormStateExWindowBoundsWidthIsClientSize = typeof(Form).GetField(
						"FormStateExWindowBoundsWidthIsClientSize",
						BindingFlags.NonPublic | BindingFlags.Static);
					FieldInfo formStateEx = typeof(Form).GetField("formStateEx",
						BindingFlags.NonPublic | BindingFlags.Instance);
					FieldInfo restoredWindowBounds = typeof(Form).GetField("restoredWindowBounds",
						BindingFlags.NonPublic | BindingFlags.Instance);
					if(FormStateExWindowBoundsWidthIsClientSize != null && formStateEx != null
						&& restoredWindowBounds != null) {
						Rectangle rWB = (Rectangle)restoredWindowBounds.GetValue(this);
						BitVector32.Section section = (BitVector32.Section)
							FormStateExWindowBoundsWidthIsClientSize.GetValue(this);
						if(((BitVector32)formStateEx.GetValue(this))[section] == 1) {
							width = rWB.Width + ((FormPainter)this.painter).Margins.Left +
								((FormPainter)this.painter).Margins.Right;
							height = rWB.Height + ((FormPainter)this.painter).Margins.Top +
								((FormPainter)this.painter).Margins.Bottom;
						}
					}
				}
				catch { }
			}
			base.SetBoundsCore(x, y, width, height, specified);
		}

		internal bool creatingHandle = false;
		protected override void CreateHandle() {
			creatingHandle = true;
			base.CreateHandle();
			creatingHandle = false;
		}

		internal bool IsMaximizedBoundsSet { get { return !MaximumSize.IsEmpty || !MaximizedBounds.IsEmpty; } }

		int lockRedraw = 0;
		bool isWindowActive = false;

		protected internal virtual bool IsSuspendRedraw {
			get { return lockRedraw != 0; }
		}


		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SuspendRedraw() {
			if(lockRedraw++ == 0)
				isWindowActive = this.painter != null && painter.IsWindowActive;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResumeRedraw() {
			if(lockRedraw < 1) return;
			if(--lockRedraw == 0) {
				if(this.painter != null && painter.IsWindowActive != isWindowActive)
					painter.InvalidateNC();
			}
		}

		private bool ShouldSerializeAppearance() {
			return this.Appearance.ShouldSerialize();
		}

		private void ResetAppearance() {
			this.Appearance.Reset();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("Appearance"),
		Description("Gets the appearance settings used to paint the form.")]
		public AppearanceObject Appearance {
			get { return this.appearance == null ? AppearanceObject.Dummy : this.appearance; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("Appearance"),
		Description("Provides access to the settings that control the look and feel of " +
			"all the DevExpress controls contained within the form.")]
		protected void OnAppearance_Changed(object sender) {
			if(IsHandleCreated) {
				OnBackColorChanged(EventArgs.Empty);
				Invalidate();
			}
		}

		protected virtual object GetThemePainterType() {
			if(!GetAllowSkin()) return null;
			return typeof(FormMDIPainter);
		}

		object currentPainterType = null;

		protected bool UpdateThemePainter() { return UpdateThemePainter(false); }
		protected bool UpdateThemePainter(bool fromHandleCreated) {
			bool newPainter = false;
			object painterType = GetThemePainterType();
			if(currentPainterType == painterType || object.Equals(currentPainterType,
				painterType)) {
				if(this.painter != null) {
					this.painter.ShowSearchBox = mShowSearchBox;
					this.painter.ResetDefaultAppearance();
					if(!fromHandleCreated)
						painter.ForceFrameChanged();
				}
				return false;
			}
			currentPainterType = painterType;
			if(painter != null) {
				painter.ExecuteSearch -= painter_ExecuteSearch;
				painter.Dispose();
				painter = null;
				newPainter = true;
			}
			if(painterType != null) {
				painter = CreateFormBorderPainter();
				painter.ExecuteSearch += painter_ExecuteSearch;
				painter.ShowSearchBox = mShowSearchBox;
				painter.BaseWndProc += new FormMDIPainter.WndProcMethod(this.DoBase);
				newPainter = true;
			}
			return newPainter;
		}
		void painter_ExecuteSearch(object sender, EventArgs e) {
			if(this.gu != null) this.gu(sender, e);
		}
		protected virtual FormMDIPainter CreateFormBorderPainter() {
			return new FormMDIPainter(this, ThemeManager.Current, "FormMDI");
		}

		protected internal virtual bool AllowSkinForEmptyText { get { return false; } }

		protected virtual bool GetAllowSkin() {
			if(this.Disposing || this.IsDisposed) return false;
			if(this.DesignMode) return false;
			if(FormBorderStyle == FormBorderStyle.None) return false;
			if(!ControlBox && !AllowSkinForEmptyText && (this.Text == "" || this.Text == null)) 
				return false;

			return true;
		}

		protected override void OnHandleCreated(EventArgs e) {
			base.OnHandleCreated(e);
			NativeMethods.SetWindowTheme(this.Handle, "", "");
			UpdateThemePainter(true);
			this.BeginInvoke(new MethodInvoker(this.UpdateTheme));
			// Mono has no user32 entry point for it; the window keeps its default menu there.
			try { GetSystemMenu(this.Handle, true); } catch (EntryPointNotFoundException) { }
		}

		private void EnableTheme() {
			if(themeEnabled) return;
			this.Region = null;
			this.themeEnabled = true;
		}

		private void DisableTheme() {
			themeEnabled = false;
		}


		private void UpdateTheme() {
			if(this.FormPainter != null && ((FormPainter)this.FormPainter).IsAllowNCDraw) {
				DisableTheme();
			}
			else {
				EnableTheme();
			}
		}

		protected override CreateParams CreateParams {
			get { return GetCreateParams(base.CreateParams); }
		}

		protected virtual CreateParams GetCreateParams(CreateParams par) {
			if(GetAllowSkin()) {
			}
			else {
				UpdateThemePainter();
			}
			return par;
		}

		public override void ResetBackColor() {
			BackColor = Color.Empty;
		}

		[Description("Gets or sets the background color of the form's client region. "),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color BackColor {
			get { return GetColor(Appearance.BackColor, DefaultAppearance.BackColor); }
			set {
				if(GetDesigner() != null && GetDesigner().Loading) return;
				Appearance.BackColor = value;
			}
		}

		protected bool ShoudSerializeBackgroundImage { get { return base.BackgroundImage != null; } }

		protected Image GetThemeBackgroundImage() {
			if(GetTheme() == null) return null;
			if(GetTheme().Image == null) return null;
			return GetTheme().Image.Image;
		}

		protected ThemeImageStretch GetThemeBackgroundImageStretch() {
			if(GetTheme() == null) return ThemeImageStretch.None;
			if(GetTheme().Image == null) return ThemeImageStretch.None;
			return GetTheme().Image.Stretch;
		}

		[Description("Specifies the background image for the form.")]
		public override Image BackgroundImage {
			get { return (base.BackgroundImage == null) ? GetThemeBackgroundImage() : base.BackgroundImage; }
			set { base.BackgroundImage = value; }
		}


		protected bool ShoudSerializeBackgroundImageLayout { get { return base.BackgroundImage != null; } }

		[Description("Gets or sets the background image layout as defined in the ImageLayout enumeration.")]
		public override ImageLayout BackgroundImageLayout {
			get {
				if(base.BackgroundImage == null) {
					if(GetThemeBackgroundImageStretch() == ThemeImageStretch.None) return ImageLayout.None;
					else if(GetThemeBackgroundImageStretch() == ThemeImageStretch.Image) return ImageLayout.Stretch;
					else if(GetThemeBackgroundImageStretch() == ThemeImageStretch.Tile) return ImageLayout.Tile;
				}
				return base.BackgroundImageLayout;
			}
			set {
				base.BackgroundImageLayout = value;
			}
		}


		private IDesignerHost GetDesigner() {
			if(this.Site == null) return null;
			return this.Site.GetService(typeof(IDesignerHost)) as IDesignerHost;
		}

		public override void ResetForeColor() {
			ForeColor = Color.Empty;
		}

		[Description("Gets or sets the foreground color of the form's client region. "),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color ForeColor {
			get {
				try {
					return GetColor(Appearance.ForeColor, DefaultAppearance.ForeColor);
				}
				catch { }
				return Appearance.ForeColor;
			}
			set { Appearance.ForeColor = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Description("Gets or sets the form's font. ")]
		public override Font Font {
			get { return this.Appearance.Font; }
			set {
				if(!value.FontFamily.Equals(ThemeManager.GetDefaultFont().FontFamily)) return;
				this.Appearance.Font = value;
			}
		}

		private bool themeEnabled = true;
		private ContentAlignment mApplicationImageAlign = ContentAlignment.BottomLeft;
		private int mMinCharsTextSearch = 3;
		private bool mShowSearchBox = true;
		private bool mHideScrollBar = false;

		[Browsable(true)]
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Image ApplicationImage {
			get { return mApplicationImage; }
			set {
				mApplicationImage = value;
				if(painter != null)
					painter.ApplicationImage = mApplicationImage;
			}
		}

		[Browsable(true)]
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(ContentAlignment.BottomLeft)]
		public ContentAlignment ApplicationImageAlign {
			get { return mApplicationImageAlign; }
			set {
				mApplicationImageAlign = value;
				if(painter != null)
					painter.ApplicationImageAlign = mApplicationImageAlign;
			}
		}

		[DefaultValue(3)]
		[Browsable(true)]
		public int MinCharsTextSearch {
			get { return mMinCharsTextSearch; }
			set {
				if(value < 2) return;
				mMinCharsTextSearch = value;
			}
		}

		[DefaultValue(true)]
		[Browsable(true)]
		public bool ShowSearchBox {
			get {
				if(painter == null) return false;
				return painter.ShowSearchBox;
			}
			set {
				mShowSearchBox = value;
				if(painter != null) painter.ShowSearchBox = value;

			}
		}

		[DefaultValue(false)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Appearance")]
		public bool HideScrollBar {
			get {
				return this.mHideScrollBar;
			}
			set {
				this.mHideScrollBar = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[EditorAttribute(
			typeof(it.Soldevia.FX.Windows.Design.HtmlEditorFormatEditor), typeof(UITypeEditor))]
		[Browsable(true)]
		[Category("Appearance")]
		public string TextHtml {
			get {
				if(_texthtml == null) _texthtml = this.Text;
				return _texthtml;
			}
			set {
				if(this._texthtml != value) {
					this._texthtml = value;
					this.Tag = this._texthtml;
					if(painter != null)
						painter.TextChanged();
				}
			}
		}

		[Browsable(true)]
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public float FontSize {
			get { return this.Font.Size; }
			set { Font = new Font(this.Font.FontFamily, value); }
		}

		Color GetColor(Color color, Color defColor) {
			if(color == Color.Empty) return defColor;
			return color;
		}

		AppearanceDefault defaultAppearance = null;
		protected AppearanceDefault DefaultAppearance {
			get {
				if(defaultAppearance == null)
					defaultAppearance = CreateDefaultAppearance();
				return defaultAppearance;
			}
		}

		protected virtual AppearanceDefault CreateDefaultAppearance() {
			AppearanceDefault app = new AppearanceDefault(SystemColors.ControlText, SystemColors.Control);
			try {
				if(painter != null) {
					ThemeElement theme = GetTheme();
					try {
						theme.Apply(app);
					}
					catch { }
				}
			}
			catch { }
			return app;
		}

		protected virtual ThemeElement GetTheme() {
			try {
				if(mThemeElement == null)
					mThemeElement = this.painter.Theme["FormMDI"];
				return mThemeElement;
			}
			catch(Exception) {
			}
			return null;
		}


		protected override void OnPaint(PaintEventArgs e) {
			if(FormPainter != null && FormPainter.RequirePaint) {
				FormPainter.Draw(e);
			}
			else base.OnPaint(e);
		}


		protected override void OnPaintBackground(PaintEventArgs e) {
			if(FormPainter != null && FormPainter.RequirePaintBackground) {
				FormPainter.DrawBackground(e);
			}
			else base.OnPaintBackground(e);
		}

		protected override void OnFormClosed(FormClosedEventArgs e) {
			int flags = WinAnimation.GetFlagAnimation(this.mAnimationType);
			if(flags != 0) {
				flags = flags + WinAnimation.AW_HIDE;
				WinAnimation.AnimateWindow(this.Handle, mAnimationTime, flags);
			}
			base.OnFormClosed(e);
		}

		protected override void OnLoad(EventArgs e) {
			int flags = WinAnimation.GetFlagAnimation(this.mAnimationType);
			if(flags == 0) base.OnLoad(e);
			else {
				flags = flags + WinAnimation.AW_ACTIVATE;
				WinAnimation.AnimateWindow(this.Handle, mAnimationTime, flags);
				base.OnLoad(e);
			}
		}

		internal CreateParams GetCreateParams() {
			return CreateParams;
		}

		[Browsable(true)]
		[DefaultValue(eFormAnimation.Nothing)]
		[Category("Animation")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public eFormAnimation AnimationType {
			get {
				return this.mAnimationType;
			}
			set {
				this.mAnimationType = value;
			}
		}

		private int mAnimationTime = 300;
		[Browsable(true)]
		[DefaultValue(300)]
		[Category("Animation")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int AnimationTime {
			get {
				return mAnimationTime;
			}
			set {
				mAnimationTime = value;
			}
		}
	}
}
