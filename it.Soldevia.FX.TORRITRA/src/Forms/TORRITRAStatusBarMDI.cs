/*
 * A docked status bar for an MDI main window that paints its own themed background, optional
 * clickable logos, a vertical separator, a counter of open windows and a size grip, and shows the
 * latest logger entry as HTML text. The constructor subscribes to the shared logger, and
 * UpdateCurrentLog turns each entry into markup on lblLogLabel, marshalling to the UI thread when
 * needed. OnResize and UpdateControlSize compute the hit rectangles and label bounds that OnPaint
 * and OnMouseMove later read. The host pushes its open forms through UpdateWindowsList; clicking
 * the counter opens a popup menu of them with bitmap previews, and choosing one centres and raises
 * that form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics;

using it.Soldevia.FX.Themes;
using it.Soldevia.FX.Themes.Painter;
using it.Soldevia.FX.Utils.Drawing;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.Utils.Drawing.Html;

using System.Reflection;
using System.ComponentModel;

namespace it.Soldevia.FX.TORRITRA.Forms
{
    [DefaultEvent("MenuItemClick")]
    [ToolboxItem(true)]
    public partial class TORRITRAStatusBarMDI : System.Windows.Forms.UserControl
    {

        public event GlobalSearchEventHandler GlobalSearchEvent;

        #region - Private Members -
        /// <summary>
        /// Theme lookups made once in the constructor; themeElement paints the whole background and
        /// border colour, themeElementWindows the window-counter box, and themeElementSizeGrip the
        /// grip in the bottom-right corner.
        /// </summary>
        private ThemeElement themeElement = null;
        private ThemeElement themeElementSizeGrip = null;
        private ThemeElement themeElementWindows = null;

        private ContentAlignment mLogoAlign = ContentAlignment.MiddleLeft;
        private System.Drawing.Image mLogo;
        private string mLogoHyperLink;

        private System.Drawing.Image mLogo2;
        private string mLogo2HyperLink;

        /// <summary>
        /// X coordinate of the vertical separator; the window counter sits to its left and the
        /// title and log labels start 8 pixels to its right.
        /// </summary>
        private int mSeparatorLeft = 246;

        /// <summary>
        /// Hover flags written by OnMouseMove and read by OnMouseUp to decide which action a button
        /// release triggers.
        /// </summary>
        private bool mouseHoverLogo = false;
        private bool mouseHoverLogo2 = false;
        private bool mouseWindows = false;
        private int mMinCharsTextSearch = 3;

        /// <summary>
        /// Previous label texts kept by SetTitle and SetMessage for ResetTitle and ResetMessage.
        /// </summary>
        private string _oldTitle;
        private string _oldMessage;

        /// <summary>
        /// Hit rectangles in client coordinates: the two logo rectangles are filled by OnResize and
        /// rectWindows by UpdateControlSize.
        /// </summary>
        private Rectangle rectLogo;
        private Rectangle rectLogo2;
        private Rectangle rectWindows;

        /// <summary>
        /// One entry per open form, in the order last passed to UpdateWindowsList, each pairing the
        /// form with its cached preview bitmap.
        /// </summary>
        private List<FormPreview> _windows = new List<FormPreview>();

        /// <summary>
        /// The window list popup and the preview popup shown beside it; both are kept so a later
        /// hover or click can close them.
        /// </summary>
        private Popup mnuWindows = null;
        private Popup popupPreview;

        /// <summary>
        /// Longest side in pixels allowed for a preview bitmap built by BuildFormPreview.
        /// </summary>
        private int _maxSizePreviewForm = 250;
        #endregion

        #region - Controls -
        ThmHtmlLabel lblTitle;
        public ThmHtmlLabel lblVersion;
        ThmHtmlLabel lblMessage;
        ThmHtmlLabel lblLogLabel;
        ThmHtmlLabel lblUserInfo;
        #endregion

        #region - Constructor -
        public TORRITRAStatusBarMDI()
        {
            // Standard click handling is turned off, so logo and counter clicks are handled in
            // OnMouseUp from the hover flags instead.
            SetStyle(ControlStyles.StandardClick, false);
            // This control draw intself
            SetStyle(ControlStyles.UserPaint, true);
            // You handle MouseUp/Down usw
            SetStyle(ControlStyles.UserMouse, true);
            // We do our own background
            SetStyle(ControlStyles.Opaque, true);
            // Avoid nasty eye bleeding flashes
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // You handle the resize
            SetStyle(ControlStyles.ResizeRedraw, true);

            // Any of these lookups may return null; the background and counter drawing check for
            // it, while the separator, grip and layout code read these elements directly.
            themeElement = ThemeManager.Current["MDIStatusBar"];
            themeElementWindows = ThemeManager.Current["S2KMDIStatusBarWindows"];
            themeElementSizeGrip = ThemeManager.Current["SizeGrip"];

            InitializeComponent();

            // An alpha of 10 gives the log label only a faint grey tint over the themed
            // background.
            lblLogLabel.BackColor = System.Drawing.Color.FromArgb(10, System.Drawing.Color.Gray);

            this.BackColor = Color.Transparent;
            this.Padding = new System.Windows.Forms.Padding(4);
            if (themeElement != null)
            {
                this.BackColor = themeElement.Color.GetBackColor();
                this.ForeColor = themeElement.Color.GetForeColor();
                try
                {
                    // A theme minimum size replaces the designer's 60-pixel minimum only when it
                    // is not empty, and any exception while reading it is ignored.
                    if (themeElement.Size != null)
                    {
                        if (themeElement.Size.MinSize != Size.Empty)
                            this.MinimumSize = themeElement.Size.MinSize;
                    }
                }
                catch { }                
            }
            this.Dock = DockStyle.Bottom;

            // The status bar subscribes to the shared logger and unsubscribes when it is disposed.
            LoggerManager.CurrentLogger().LogAdded += new LoggerDAL.LogAddedEventHandler(TORRITRAStatusBar_LogAdded);
            this.Disposed += delegate
            {
                // A freshly created delegate still removes the earlier subscription because
                // delegates with the same target and method compare equal.
                LoggerManager.CurrentLogger().LogAdded -= new LoggerDAL.LogAddedEventHandler(TORRITRAStatusBar_LogAdded);
            };
            
            try
            {
                // Registers the assembly that defines IDalItem with HtmlRenderer; a failure here
                // is ignored so the control can still be created.
                HtmlRenderer.AddReference(System.Reflection.Assembly.GetAssembly(typeof(IDalItem)));
            }
            catch { }
        }
        #endregion

        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [global::System.ComponentModel.Browsable(true)]
        [Category("Appearance")]
        public System.Drawing.Image Logo
        {
            get { return mLogo; }
            set { mLogo = value; }
        }

        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public string LogoHyperLink
        {
            get { return mLogoHyperLink; }
            set { mLogoHyperLink = value; }
        }

        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [global::System.ComponentModel.Browsable(true)]
        [Category("Appearance")]
        public System.Drawing.Image Logo2
        {
            get { return mLogo2; }
            set { mLogo2 = value; }
        }

        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public string Logo2HyperLink
        {
            get { return mLogo2HyperLink; }
            set { mLogo2HyperLink = value; }
        }

        [Category("Appearance")]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [global::System.ComponentModel.Browsable(true)]
        [DefaultValue(ContentAlignment.BottomLeft)]
        public ContentAlignment LogoAlign
        {
            get { return mLogoAlign; }
            set { mLogoAlign = value; }
        }

        #region - Methods -
        private void TORRITRAStatusBar_LogAdded(LogItem item)
        {
            UpdateCurrentLog(item);
        }

        delegate void UpdateCurrentLogCallback(LogItem item);
        /// <summary>
        /// Called from the logger event, possibly on a worker thread, and builds one line of HTML:
        /// the entry's time, then its bold description in red for errors or dark blue otherwise,
        /// then extra detail chosen by the operation type.
        /// </summary>
        private void UpdateCurrentLog(LogItem item)
        {
            if (this.InvokeRequired)
            {
                UpdateCurrentLogCallback d = new UpdateCurrentLogCallback(UpdateCurrentLog);
                try
                {
                    // Invoke blocks until the UI thread has run this method again with the same
                    // item; any exception from it is swallowed.
                    this.Invoke(d, new object[] { item });
                }
                catch{}
            }
            else
            {
                string output = null;
                if (item.OperationType == LoggerOperationType.Error)
                {
                    output = item.Date.ToLongTimeString() + " <font color=\"red\"><b>" + item.OperationDescription + "</b></font>";
                }
                else
                {
                    output = item.Date.ToLongTimeString() + " <font color=\"#1F376F\"><b>" + item.OperationDescription + "</b></font>";
                }

                // Insert, update and delete entries add the class description and bold class
                // label; every other type adds the free-text Message only when it is not null.
                if (item.OperationType == LoggerOperationType.EntityInsert ||
                    item.OperationType == LoggerOperationType.EntityUpdate)
                {
                    output = output + "  -  " + item.ClassDescription + " <b>" + item.ClassLabel + "</B>";
                }
                else if (item.OperationType == LoggerOperationType.EntityDelete)
                {
                    output = output + "  -  " + item.ClassDescription + " <b>" + item.ClassLabel + "</b>";
                }
                else
                {
                    if (item.Message != null)
                        output = output + "  -  " + item.Message;
                }

                lblLogLabel.Text = output;

                // Refresh repaints synchronously, so the new log text shows at once rather than on
                // the next idle paint.
                this.Refresh();
            }
        }

        public void SetVersion(string version)
        {
            lblVersion.Text = version;
        }

        /// <summary>
        /// Only one previous value is kept: after SetTitle("A") then SetTitle("B"), ResetTitle
        /// restores "A", and calling it again still gives "A".
        /// </summary>
        public void SetTitle(string title)
        {
            _oldTitle = lblTitle.Text;
            lblTitle.Text = title;
        }

        public void SetMessage(string message)
        {
            _oldMessage = lblMessage.Text;
            lblMessage.Text = message;
        }

        public void ResetTitle()
        {
            lblTitle.Text = _oldTitle;
        }

        public void ResetMessage()
        {
            lblMessage.Text = _oldMessage;
        }
        #endregion

        #region - Overrides -
        /// <summary>
        /// Paints in layers from back to front: base background, themed background, logos,
        /// separator line, counter box and count, and finally the size grip.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The base background paint is called directly because this class overrides
            // OnPaintBackground with an empty body and sets Opaque, so nothing else fills the back
            // colour.
            base.OnPaintBackground(e);

            e.Graphics.CompositingQuality = CompositingQuality.HighQuality;
            e.Graphics.InterpolationMode = InterpolationMode.High;

            using (GraphicsCache c = new GraphicsCache(e.Graphics))
            {
                if (themeElement != null)
                {
                    themeElement.Bounds = this.ClientRectangle;
                    ObjectPainter.DrawObject(c, ThemeElementPainter.Default, themeElement);
                }
            }

            if (mLogo != null)
            {
                Rectangle r = this.ClientRectangle;
                r.X += 4;
                // DrawImage returns the rectangle the logo was placed in; shifting it 4 pixels
                // right gives the start of the area for the second logo.
                Rectangle rect = ImageText.DrawImage(e.Graphics, mLogo, r, mLogoAlign, 0);
                rect.X += 4;

                // The second logo is drawn only when a first logo exists; it takes the full client
                // height and the width from there to 4 pixels before the right edge.
                if (mLogo2 != null)
                {
                    rect.Y = r.Y;
                    rect.Height = r.Height;
                    rect.Width = this.ClientRectangle.Width - rect.Left - 4;

                    ImageText.DrawImage(e.Graphics, mLogo2, rect, mLogoAlign, 0);
                }
            }

            Point pntStart = new Point();
            Point pntEnd = new Point();

            // The separator runs from y = 8 down to 6 pixels above the bottom, at SeparatorLeft.
            pntStart = new Point(this.SeparatorLeft, 8);
            pntEnd = new Point(pntStart.X, this.ClientRectangle.Bottom - 6);

            Color x = themeElement.Color.BorderColor;

            using (Pen pen = new Pen(themeElement.Color.BorderColor))
            {
                e.Graphics.DrawLine(pen, pntStart, pntEnd);
            }

            using (GraphicsCache c = new GraphicsCache(e.Graphics))
            {
                if (themeElementWindows != null)
                {
                    themeElementWindows.Bounds = rectWindows;
                    ObjectPainter.DrawObject(c, ThemeElementPainter.Default, themeElementWindows);
                }

                PaintWindowsText(e);

                // The grip is sized to its theme minimum and anchored 2 pixels in from the
                // bottom-right corner of the client area.
                themeElementSizeGrip.Bounds = new Rectangle(new Point(this.ClientRectangle.Right - themeElementSizeGrip.Size.MinSize.Width - 2, this.ClientRectangle.Bottom - themeElementSizeGrip.Size.MinSize.Height - 2), themeElementSizeGrip.Size.MinSize);

                ObjectPainter.DrawObject(c, ThemeElementPainter.Default, themeElementSizeGrip);                
            }
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // Do NOTHING !!
            // We draw our own background
        }

        protected override void OnMouseLeave(EventArgs e)
        {
        }

        /// <summary>
        /// Hover priority is first logo, then second logo, then the window counter; the first
        /// rectangle that contains the pointer wins, sets its flag, clears the others and shows the
        /// hand cursor.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // With no logos set, only the window counter is tested for hover.
            if (mLogo == null && mLogo2 == null)
            {
                mouseWindows = rectWindows.Contains(e.Location);
                this.Cursor = mouseWindows ? Cursors.Hand : Cursors.Default;
                return;
            }
            
            if (mLogo != null)
            {
                if (rectLogo.Contains(e.Location))
                {
                    mouseHoverLogo = true;
                    mouseWindows = false;
                    mouseHoverLogo2 = false;
                    this.Cursor = Cursors.Hand;
                    return;
                }
            }

            if (mLogo2 != null)
            {
                if (rectLogo2.Contains(e.Location))
                {
                    mouseHoverLogo = false;
                    mouseWindows = false;
                    mouseHoverLogo2 = true;
                    this.Cursor = Cursors.Hand;
                    return;
                }
            }


            // Outside every hot area all flags are cleared, so a later mouse release does nothing.
            if (rectWindows.Contains(e.Location))
            {
                mouseHoverLogo = false;
                mouseWindows = true;
                mouseHoverLogo2 = false;
                this.Cursor = Cursors.Hand;
            }
            else
            {
                mouseHoverLogo = false;
                mouseWindows = false;
                mouseHoverLogo2 = false;
                if (this.Cursor != Cursors.Default)
                    this.Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// Acts on whatever hot area OnMouseMove last recorded; a logo without a hyperlink does
        /// nothing, and a link is handed to Process.Start.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (mouseHoverLogo && !string.IsNullOrEmpty(mLogoHyperLink))
            {
                Process.Start(mLogoHyperLink);
            }

            if (mouseHoverLogo2 && !string.IsNullOrEmpty(mLogo2HyperLink))
            {
                Process.Start(mLogo2HyperLink);
            }

            if (mouseWindows)
                OpenMenuWindows();
        }

        /// <summary>
        /// Recomputes the layout on every size change; the logo rectangles are only updated while a
        /// logo is set, otherwise they keep their previous values.
        /// </summary>
        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);

            UpdateControlSize();

            if (mLogo != null)
            {
                Rectangle r = this.ClientRectangle;
                r.X += 4;
                // RectangleImage computes the same placement that ImageText.DrawImage uses in
                // OnPaint, so the hit areas match what is drawn.
                rectLogo = ImageText.RectangleImage(mLogo, r, mLogoAlign, 0);

                Rectangle r2 = new Rectangle(rectLogo.Location, rectLogo.Size);
                r2.X += 4;

                if (mLogo2 != null)
                {
                    r2.Y = r.Y;
                    r2.Height = r.Height;
                    r2.Width = this.ClientRectangle.Width - r2.Left - 4;

                    rectLogo2 = ImageText.RectangleImage(mLogo2, r2, mLogoAlign, 0);
                }
            }

            // lblVersion sits 6 pixels right of the first logo; with no logo rectangle yet
            // computed rectLogo is empty and the label starts at x = 6.
            lblVersion.Location = new Point(rectLogo.Location.X + rectLogo.Width + 6, rectLogo.Location.Y);
            // Width example: separator 246, logo 40 wide and counter box 24 wide give 246 - 30 -
            // 40 - 24 = 152 pixels.
            lblVersion.Width = mSeparatorLeft - 30 - rectLogo.Width - themeElementWindows.Size.MinSize.Width;
        }

        /// <summary>
        /// Places the counter box left of the separator and stacks the title label (18 high) and
        /// log label (16 high) to its right; width example: client 589 wide and a 16-pixel grip
        /// give 589 - 246 - 12 - 16 = 315.
        /// </summary>
        private void UpdateControlSize()
        {
            Point pnt = new Point(mSeparatorLeft + 8, 2);
            
            // The box's right edge always ends 26 pixels left of the separator whatever its width,
            // leaving room for the count text drawn by PaintWindowsText.
            rectWindows = new Rectangle(new Point(mSeparatorLeft - themeElementWindows.Size.MinSize.Width - 26, 5), themeElementWindows.Size.MinSize);

            lblTitle.Bounds = new Rectangle(pnt, new Size(this.ClientRectangle.Width - mSeparatorLeft - 12 - themeElementSizeGrip.Size.MinSize.Width, 18));

            pnt.Y += lblTitle.Height;

            lblLogLabel.Bounds = new Rectangle(pnt, new Size(this.ClientRectangle.Width - mSeparatorLeft - 12 - themeElementSizeGrip.Size.MinSize.Width, 16));
        }

        /// <summary>
        /// Values below 2 are ignored and the previous value is kept.
        /// </summary>
        [Browsable(true)]
        [global::System.ComponentModel.DefaultValue(3)]
        public int MinCharsTextSearch
        {
            get { return mMinCharsTextSearch; }
            set 
            {
                if (value < 2)
                    return;

                mMinCharsTextSearch = value; 
            }
        }

        /// <summary>
        /// Setting the current value does nothing; a new value reruns UpdateControlSize and
        /// repaints, while lblVersion keeps its position and width until the next resize.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(246)]
        [Browsable(true)]
        public int SeparatorLeft
        {
            get { return mSeparatorLeft; }
            set
            {
                if (value == mSeparatorLeft)
                    return;

                mSeparatorLeft = value;

                UpdateControlSize();

                this.Refresh();
            }
        }
        #endregion

        #region - Windows -
        public delegate void GlobalSearchEventHandler(string text);

        /// <summary>
        /// Pairs a form with the preview image captured for it; a preview may be null when the form
        /// had zero width or height.
        /// </summary>
        private class FormPreview
        {
            public Form Item;
            public Image Preview;

            public FormPreview(Form item, Image preview)
            {
                Item = item;
                Preview = preview;
            }
        }

        /// <summary>
        /// A null array leaves the list as it is; otherwise the list is rebuilt in the order of the
        /// array, skipping forms that are disposing or whose handle is not yet created.
        /// </summary>
        public void UpdateWindowsList(Form[] windows)
        {
            if (windows != null)
            {
                // On the first fill every qualifying form is captured to a new bitmap.
                if (_windows.Count == 0)
                {
                    foreach (Form f in windows)
                    {
                        if (!f.Disposing && f.Created)
                        {
                            FormPreview fp = new FormPreview(f, BuildFormPreview(f));

                            _windows.Add(fp);
                        }
                    }
                }
                else
                {
                    // On later calls a copy of the old entries lets previews be reused: a form
                    // found in it keeps its old bitmap, an unknown form gets a new capture, and
                    // forms missing from the array are dropped.
                    List<FormPreview> list = new List<FormPreview>(_windows);

                    _windows.Clear();

                    foreach (Form f in windows)
                    {
                        if (!f.Disposing && f.Created)
                        {
                            int index = 0;
                            bool found = false;

                            // This search runs over the saved copy of the previous entries.
                            foreach (FormPreview fp in list)
                            {
                                if (fp.Item == f)
                                {
                                    found = true;
                                    break;
                                }

                                index++;
                            }

                            FormPreview fp1 = null;

                            if (found)
                                fp1 = new FormPreview(f, list[index].Preview);
                            else
                                fp1 = new FormPreview(f, BuildFormPreview(f));

                            _windows.Add(fp1);
                        }
                    }
                }

                this.Refresh();
            }
        }

        /// <summary>
        /// Captures the form at full size with DrawToBitmap, then scales it so the longer side is
        /// at most 250 pixels while keeping the aspect ratio.
        /// </summary>
        private System.Drawing.Image BuildFormPreview(System.Windows.Forms.Form f)
        {
            // Examples: an 800x600 form gives a ratio of 0.75 and a 250x187 preview; a 400x1000
            // form gives 0.4 and 100x250; a 200x150 form stays unscaled.
            Size nuovaDimensione = f.Size;

            if (f.Size.Height > f.Size.Width)
            {
                if (f.Size.Height > _maxSizePreviewForm)
                {
                    double ratio = (double)f.Size.Width / (double)f.Size.Height;

                    nuovaDimensione = new Size((int)(_maxSizePreviewForm * ratio), _maxSizePreviewForm);
                }
            }
            else
            {
                if (f.Size.Width > _maxSizePreviewForm)
                {
                    double ratio = (double)f.Size.Height / (double)f.Size.Width;

                    nuovaDimensione = new Size(_maxSizePreviewForm, (int)(_maxSizePreviewForm * ratio));
                }
            }

            // A zero width or height would make the Bitmap constructor throw, so no preview is
            // built and null is returned.
            if (f.Size.Width == 0 || f.Size.Height == 0)
                return null;
            else
            {
                Bitmap supporto = new Bitmap(f.Size.Width, f.Size.Height);

                f.DrawToBitmap(supporto, new Rectangle(new Point(0, 0), f.Size));

                // When scaling happens the returned bitmap is a separate resized copy drawn with
                // bicubic interpolation; otherwise the full-size capture itself is returned.
                if (nuovaDimensione != f.Size)
                {
                    Bitmap resized = new Bitmap(nuovaDimensione.Width, nuovaDimensione.Height);

                    Graphics g = Graphics.FromImage(resized);
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.DrawImage(supporto, 0, 0, nuovaDimensione.Width, nuovaDimensione.Height);

                    g.Dispose();

                    return resized;
                }
                else
                    return supporto;
            }
        }

        /// <summary>
        /// Draws the number of listed windows centred in the strip between the counter box and the
        /// separator; with no windows nothing is drawn.
        /// </summary>
        private void PaintWindowsText(PaintEventArgs e)
        {
            if (_windows.Count == 0)
                return;

            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            e.Graphics.CompositingQuality = CompositingQuality.HighQuality;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            Font stringFont = new Font("Tahoma", 9f, FontStyle.Bold);

            string s = this._windows.Count.ToString();

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;

            // The box's right edge is always 26 pixels left of the separator, so with
            // SeparatorLeft 246 the strip starts at x = 222 and is 246 - 220 - 4 = 22 pixels wide.
            Rectangle r1 = new Rectangle(rectWindows.Right + 2, rectWindows.Y, mSeparatorLeft - rectWindows.Right - 4, rectWindows.Height);

            using (SolidBrush brush = new SolidBrush(themeElementWindows.Color.ForeColor))
            {
                e.Graphics.DrawString(s, stringFont, brush, r1, format);
            }

            format.Dispose();
            stringFont.Dispose();
        }

        /// <summary>
        /// Builds a fresh menu each time it is opened, one item per listed window, with the form
        /// caption as text and, when available, the label of its current item as description.
        /// </summary>
        private void OpenMenuWindows()
        {
            if (_windows.Count == 0)
                return;

            ThmApplicationMenu menu = new ThmApplicationMenu();
            menu.SideBar = false;
            menu.DrawIcon = false;
            menu.ItemHeight = 28;
            menu.ItemCaptionHeight = 16;
            
            menu.ApplicationMenuItemClick += new ThmApplicationMenu.ApplicationMenuItemClickHandler(mnu_ApplicationMenuItemClick);
            menu.ApplicationMenuItemHover += new ThmApplicationMenu.ApplicationMenuItemHoverHandler(mnu_ApplicationMenuItemHover);

            menu.Size = new Size(200, 279);

            foreach (FormPreview fp in _windows)
            {
                ThmApplicationMenuItem item = new ThmApplicationMenuItem(menu);
                item.Text = fp.Item.Text;

                // The CurrentItem property is looked up by reflection so any form type can supply
                // it; forms without it, or whose value is not an IDalItem, get no description.
                Type type = fp.Item.GetType();

                PropertyInfo p = type.GetProperty("CurrentItem");

                IDalItem d = null;

                if (p!=null)
                    d = p.GetValue(fp.Item, null) as IDalItem;

                if (d != null)
                    item.Description = d.LabelEntity;

                // The FormPreview is stored on the item so the hover and click handlers can
                // recover the form and its bitmap.
                item.InnerObject = fp;

                menu.Items.Add(item);
            }

            this.mnuWindows = new Popup(menu);


            // The popup opens upwards from the counter box's left edge, since the status bar is
            // docked at the bottom.
            mnuWindows.Show(this, new Point(this.rectWindows.Left, -4), ToolStripDropDownDirection.AboveRight);
        }

        /// <summary>
        /// Shows the hovered window's preview in a second popup to the right of the menu,
        /// bottom-aligned with it.
        /// </summary>
        private void mnu_ApplicationMenuItemHover(ThmApplicationMenuItem e)
        {
            // Any earlier preview is closed first, so only one is visible; a null item only closes
            // it.
            if (this.popupPreview != null)
                popupPreview.Close();

            if (e == null)
                return;

            ThmImageControl preview = new ThmImageControl();

            FormPreview fp = e.InnerObject as FormPreview;

            if (fp == null)
                return;

            preview.MaximumSize = new Size(250, 250);

            preview.Image = fp.Preview;
            
            this.popupPreview = new Popup(preview);

            // Example: a menu 200x279 and a preview 250x187 put the preview at x = 201, y = 279 -
            // 187 - 1 = 91, relative to the menu.
            Rectangle r = new Rectangle(new Point() { Y = mnuWindows.Height - preview.Height-1, X = mnuWindows.Width+1 }, preview.Size);

            popupPreview.Show(mnuWindows, r);
        }

        /// <summary>
        /// Closes both popups, centres the chosen form in its MDI parent and brings it to the
        /// front; it expects the form to have an MDI parent.
        /// </summary>
        private void mnu_ApplicationMenuItemClick(ThmApplicationMenu.ApplicationMenuItemClickArgs e)
        {
            FormPreview fp = e.Item.InnerObject as FormPreview;
            if (fp == null)
                return;

            if (this.popupPreview != null)
                popupPreview.Close();

            mnuWindows.Close();

            // The MdiClient area is preferred as the centring frame, since it excludes docked bars
            // such as this one; the parent's full client area is the fallback.
            Rectangle location = fp.Item.MdiParent.ClientRectangle;

            foreach(Control c in fp.Item.MdiParent.Controls)
            {
                if (c is MdiClient)
                {
                    location = c.ClientRectangle;
                    break;
                }
            }

            // Example: a 1000x700 client area and a 400x300 form give the location (300, 200).
            Point newLocation = new Point(location.Width / 2 - fp.Item.Width / 2, location.Height / 2 - fp.Item.Height / 2);
            fp.Item.Location = newLocation;

            fp.Item.BringToFront();
        }
        #endregion

        /// <summary>
        /// Opens the log list as an MDI child when the parent form is an MDI container, otherwise
        /// as a form owned by it.
        /// </summary>
        private void lblLogLabel_DoubleClick(object sender, EventArgs e)
        {
            FormLogItems f = new FormLogItems();

            if (this.ParentForm.IsMdiContainer)
                f.MdiParent = this.ParentForm;
            else
                f.Owner = this.ParentForm;

            f.Show();
        }

        #region - Ridimensiona mediante trascinamento il formulario -
        /// <summary>
        /// Lets the user resize the whole window by dragging the bar's bottom-right corner, but
        /// only while docked at the bottom and the form is in the normal window state.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (this.Dock == DockStyle.Bottom && this.FindForm().WindowState == FormWindowState.Normal)
            {
                switch (m.Msg)
                {
                    case 0x84: // WM_NCHITTEST
                        // The message's LParam holds screen coordinates, which are converted to
                        // the form's client coordinates before being compared with this.Bounds,
                        // which is in the parent's coordinates.
                        Point pos = this.FindForm().PointToClient(new Point((int)m.LParam));
                        int x = pos.X;
                        int y = pos.Y;

                        Rectangle r = this.Bounds;

                        // The hot area is a 17x17 pixel square at the bottom-right corner of the
                        // bar, which covers the painted size grip.
                        if (x >= r.X + r.Width - 17 && x <= r.X + r.Width && y >= r.Y + r.Height - 17 && y <= r.Y + r.Height)
                        {
                            // Returning 17 (HTBOTTOMRIGHT) without calling the base procedure
                            // makes Windows treat the spot as the window's bottom-right sizing
                            // border.
                            m.Result = new IntPtr(17);
                            return;
                        }

                        break;
                }
            }
            base.WndProc(ref m);
        }
        #endregion
    }

}
