/*
 * A status bar docked to the bottom of its form. It shows a title, a message and the latest logger
 * entry as HTML, a search box and a button that lists open forms with a count badge. Logger events
 * reach UpdateCurrentLog, which moves onto the UI thread before formatting the entry into
 * lblLogLabel. UpdateWindowsList fills the _windows cache with form snapshots. The button's paint,
 * click, hover and item-click handlers all read that cache. Pressing Enter in the search box
 * raises GlobalSearchEvent once the text reaches MinCharsTextSearch characters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.Themes;
using it.Soldevia.FX.Themes.Painter;
using it.Soldevia.FX.Utils.Drawing;
using it.Soldevia.FX.Utils.Drawing.Html;
using it.Soldevia.FX.Windows.Forms;

namespace it.Soldevia.FX.TORRITRA.Forms
{
    [DefaultEvent("MenuItemClick"), ToolboxItem(true)]
    public class TORRITRAStatusBar : UserControl
    {
        /// <summary>
        /// Raised only by txtGlobalSearch_EnterPress, with the search box text, and only when that
        /// text is long enough.
        /// </summary>
        public delegate void GlobalSearchEventHandler(string text);
        public event GlobalSearchEventHandler GlobalSearchEvent;

        /// <summary>
        /// Looked up once in the constructor. When it is not null, it supplies the bar's colors and
        /// is drawn on every paint with its Bounds reset to the client rectangle. When it is null,
        /// no themed background is drawn.
        /// </summary>
        private ThemeElement themeElement;

        /// <summary>
        /// Pairs a form with a snapshot image. UpdateWindowsList takes the snapshot the first time
        /// it sees the form and reuses it on later updates while the same form instance is still
        /// passed in.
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

        #region "Controls"

        private ThmTextBox txtGlobalSearch;
        private ThmHtmlLabel lblTitle;
        private ThmHtmlLabel lblMessage;
        private ThmHtmlLabel lblLogLabel;
        private ThmButton cmdWindows;
        private ThmHtmlLabel lblUserInfo;
        private ThmButton cmdSystemMenu;

        #endregion

        #region "Private Variables"

        /// <summary>
        /// Holds one level of undo only. If the title is "A", then SetTitle("B"), SetTitle("C") and
        /// ResetTitle leave "B", not "A". _oldMessage works the same way.
        /// </summary>
        private string _oldTitle;
        private string _oldMessage;

        /// <summary>
        /// Rebuilt on every click of cmdWindows. The hover handler reads its size to place the
        /// preview, and the item-click handler closes it.
        /// </summary>
        private Popup mnuWindows;
        private Popup popupPreview;

        /// <summary>
        /// The minimum search length. The property setter ignores values below 2.
        /// </summary>
        private int mMinCharsTextSearch = 3;

        /// <summary>
        /// Drives the badge count, the click guard and the menu contents. Its order follows the
        /// array last passed to UpdateWindowsList.
        /// </summary>
        List<FormPreview> _windows = new List<FormPreview>();

        /// <summary>
        /// The longest side, in pixels, allowed for a snapshot after scaling.
        /// </summary>
        int _maxSizePreviewForm = 250;

        #endregion

        #region "Public Constructor"

        public TORRITRAStatusBar()
        {
            // UserPaint, Opaque and OptimizedDoubleBuffer make OnPaint draw the whole surface into
            // a buffer with no separate erase. ResizeRedraw repaints on resize, so the separator
            // lines follow the layout.
            SetStyle(ControlStyles.StandardClick, false);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.UserMouse, true);
            SetStyle(ControlStyles.Opaque, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);

            InitializeComponent();

            // Set after InitializeComponent because the designer code sets this label to
            // Transparent. An alpha of 10 gives only a faint gray tint.
            lblLogLabel.BackColor = Color.FromArgb(10, Color.Gray);
            BackColor = Color.Transparent;
            Padding = new Padding(4);

            themeElement = ThemeManager.Current["StatusBar"];
            if (themeElement != null)
            {
                this.BackColor = themeElement.Color.GetBackColor();
                this.ForeColor = themeElement.Color.GetForeColor();
            }

            Dock = DockStyle.Bottom;

            // The Disposed handler detaches the handler from whichever logger CurrentLogger
            // returns at that time, so log entries stop calling into the disposed control.
            LoggerManager.CurrentLogger().LogAdded += TORRITRAStatusBar_LogAdded;
            this.Disposed += delegate
            {
                LoggerManager.CurrentLogger().LogAdded -= TORRITRAStatusBar_LogAdded;
            };

            #region "Html rendering"

            try
            {
                // Registers the assembly that defines IDalItem with the HTML renderer. Any
                // exception is ignored so the control is still constructed.
                HtmlRenderer.AddReference(Assembly.GetAssembly(typeof(IDalItem)));
            }
            catch
            {
            }

            #endregion
        }

        #endregion

        #region "Designer"

        /// <summary>
        /// The label positions set here are replaced by OnResize, which stacks the three labels
        /// between cmdWindows and the search box.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblUserInfo = new ThmHtmlLabel();
            this.cmdWindows = new ThmButton();
            this.lblLogLabel = new ThmHtmlLabel();
            this.lblMessage = new ThmHtmlLabel();
            this.lblTitle = new ThmHtmlLabel();
            this.cmdSystemMenu = new ThmButton();
            this.txtGlobalSearch = new ThmTextBox();
            this.SuspendLayout();
            // 
            // lblUserInfo
            // 
            this.lblUserInfo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblUserInfo.BackColor = Color.Transparent;
            this.lblUserInfo.FontSize = 9F;
            this.lblUserInfo.Location = new Point(424, 30);
            this.lblUserInfo.Name = "lblUserInfo";
            this.lblUserInfo.Size = new Size(132, 24);
            this.lblUserInfo.TabIndex = 7;
            this.lblUserInfo.TabStop = false;
            // 
            // cmdWindows
            // 
            this.cmdWindows.BackColor = Color.Transparent;
            this.cmdWindows.ForeColor = SystemColors.ControlText;
            this.cmdWindows.Image = Properties.Resources.Windows_32;
            this.cmdWindows.ImageAlign = ContentAlignment.MiddleCenter;
            this.cmdWindows.Location = new Point(4, 6);
            this.cmdWindows.Name = "cmdWindows";
            this.cmdWindows.Size = new Size(48, 48);
            this.cmdWindows.TabIndex = 6;
            this.cmdWindows.UseVisualStyleBackColor = true;
            this.cmdWindows.Paint += new PaintEventHandler(this.cmdWindows_Paint);
            this.cmdWindows.Click += new EventHandler(this.cmdWindows_Click);
            // 
            // lblLogLabel
            // 
            this.lblLogLabel.BackColor = Color.Transparent;
            this.lblLogLabel.FontSize = 8F;
            this.lblLogLabel.Location = new Point(330, 31);
            this.lblLogLabel.Name = "lblLogLabel";
            this.lblLogLabel.ShowHTML = true;
            this.lblLogLabel.Size = new Size(70, 16);
            this.lblLogLabel.TabIndex = 5;
            this.lblLogLabel.TabStop = false;
            this.lblLogLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.lblLogLabel.DoubleClick += new EventHandler(this.lblLogLabel_DoubleClick);
            // 
            // lblMessage
            // 
            this.lblMessage.BackColor = Color.Transparent;
            this.lblMessage.FontSize = 8F;
            this.lblMessage.Location = new Point(254, 22);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(70, 20);
            this.lblMessage.TabIndex = 4;
            this.lblMessage.TabStop = false;
            this.lblMessage.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = Color.Transparent;
            this.lblTitle.Location = new Point(254, 2);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(70, 20);
            this.lblTitle.TabIndex = 3;
            this.lblTitle.TabStop = false;
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // cmdSystemMenu
            // 
            this.cmdSystemMenu.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmdSystemMenu.BackColor = Color.Transparent;
            this.cmdSystemMenu.ForeColor = SystemColors.ControlText;
            this.cmdSystemMenu.Image = Properties.Resources.SystemMenu_16;
            this.cmdSystemMenu.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmdSystemMenu.Location = new Point(562, 30);
            this.cmdSystemMenu.Name = "cmdSystemMenu";
            this.cmdSystemMenu.Size = new Size(24, 24);
            this.cmdSystemMenu.TabIndex = 2;
            this.cmdSystemMenu.UseVisualStyleBackColor = true;
            // 
            // txtGlobalSearch
            // 
            this.txtGlobalSearch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.txtGlobalSearch.BackColor = Color.Transparent;
            this.txtGlobalSearch.ForeColor = Color.Black;
            this.txtGlobalSearch.Location = new Point(424, 5);
            this.txtGlobalSearch.Name = "txtGlobalSearch";
            this.txtGlobalSearch.PasswordChar = '\0';
            this.txtGlobalSearch.Size = new Size(162, 20);
            this.txtGlobalSearch.TabIndex = 0;
            this.txtGlobalSearch.TabStop = false;
            this.txtGlobalSearch.UseAutomaticValidator = true;
            this.txtGlobalSearch.Click += new EventHandler(this.txtGlobalSearch_Click);
            this.txtGlobalSearch.EnterPress += new ThmTextBox.EnterPressEventHandler(this.txtGlobalSearch_EnterPress);
            // 
            // TORRITRAStatusBar
            // 
            this.Controls.Add(this.lblUserInfo);
            this.Controls.Add(this.cmdWindows);
            this.Controls.Add(this.lblLogLabel);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.cmdSystemMenu);
            this.Controls.Add(this.txtGlobalSearch);
            this.MinimumSize = new Size(0, 60);
            this.Name = "TORRITRAStatusBar";
            this.Size = new Size(589, 60);
            this.ResumeLayout(false);
        }

        #endregion

        #region "Support method"

        /// <summary>
        /// May run on the logger's thread, so the work is passed to UpdateCurrentLog, which handles
        /// the thread switch.
        /// </summary>
        void TORRITRAStatusBar_LogAdded(LogItem item)
        {
            UpdateCurrentLog(item);
        }

        private delegate void UpdateCurrentLogCallback(LogItem item);

        /// <summary>
        /// Off the UI thread, the method calls itself again through a blocking Invoke. Any
        /// exception from Invoke, such as when the control has no window handle yet, is ignored,
        /// and that entry is then not shown.
        /// </summary>
        private void UpdateCurrentLog(LogItem item)
        {
            if (InvokeRequired)
            {
                UpdateCurrentLogCallback d = new UpdateCurrentLogCallback(UpdateCurrentLog);
                try
                {
                    Invoke(d, new object[] { item });
                }
                catch
                {
                }
            }
            else
            {
                // The text starts with the long time string and the bold operation description, in
                // red for errors and a fixed dark color otherwise.
                string text = null;
                if (item.OperationType == LoggerOperationType.ErrorOccurred)
                    text = item.Date.ToLongTimeString() + " <font color=\"red\"><b>" + item.OperationDescription + "</b></font>";
                else
                    text = item.Date.ToLongTimeString() + " <font color=\"#1F376F\"><b>" + item.OperationDescription + "</b></font>";

                // Add, update and deleting entries get the class description and the bold class
                // label appended. Every other kind gets its Message appended, and only when it is
                // not null.
                if (item.OperationType == LoggerOperationType.ItemAdded || item.OperationType == LoggerOperationType.ItemUpdated)
                {
                    text += "  -  " + item.ClassDescription + " <b>" + item.ClassLabel + "</B>";
                }
                else if (item.OperationType == LoggerOperationType.ItemDeleting)
                {
                    text += "  -  " + item.ClassDescription + " <b>" + item.ClassLabel + "</b>";
                }
                else
                    if (item.Message != null)
                    {
                        text += "  -  " + item.Message;
                    }

                lblLogLabel.Text = text;
                
                // Repaints synchronously so the new entry appears at once, even while the UI
                // thread is busy.
                Refresh();
            }
        }

        public void SetTitle(string title)
        {
            this._oldTitle = this.lblTitle.Text;
            this.lblTitle.Text = title;
        }

        public void SetMessage(string message)
        {
            this._oldMessage = this.lblMessage.Text;
            this.lblMessage.Text = message;
        }

        public void ResetTitle()
        {
            this.lblTitle.Text = this._oldTitle;
        }

        public void ResetMessage()
        {
            this.lblMessage.Text = this._oldMessage;
        }

        #endregion

        #region "Paint & Events Override"

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            e.Graphics.CompositingQuality = CompositingQuality.HighQuality;
            e.Graphics.InterpolationMode = InterpolationMode.High;

            using (GraphicsCache cache = new GraphicsCache(e.Graphics))
            {
                if (themeElement != null)
                {
                    themeElement.Bounds = this.ClientRectangle;
                    ObjectPainter.DrawObject(cache, ThemeElementPainter.Default, themeElement);
                }
            }
            
            #region "Separator pen"

            Point start = new Point();
            Point end = new Point();

            start = new Point(cmdWindows.Left + cmdWindows.Width + 3, 2);
            end = new Point(start.X, this.ClientRectangle.Height - 2);

            Color colorOne = Color.FromArgb(254, 254, 254);
            Color colorTwo = Color.FromArgb(192, 192, 192);

            using (Pen p2 = new Pen(colorTwo))
            using (Pen p1 = new Pen(colorOne))
            {
                e.Graphics.DrawLine(p1, start, end);

                start.X += 1;
                end.X += 1;
                e.Graphics.DrawLine(p2, start, end);
            }

            start = new Point(txtGlobalSearch.Left - 5, 2);
            end = new Point(start.X, this.ClientRectangle.Height - 2);

            using (Pen p2 = new Pen(colorTwo))
            using (Pen p1 = new Pen(colorOne))
            {
                e.Graphics.DrawLine(p1, start, end);

                start.X += 1;
                end.X += 1;
                e.Graphics.DrawLine(p2, start, end);
            }

            #endregion
        }

        /// <summary>
        /// Left empty so nothing erases the surface before OnPaint, which paints the background
        /// itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // Fa niente!!!
        }

        /// <summary>
        /// This override and the next two do not call base, so MouseLeave, MouseMove and MouseUp
        /// subscribers on this control are never notified.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
        }

        /// <summary>
        /// Stacks title, message and log labels in one column, with heights 20, 20 and 16. The
        /// column runs from cmdWindows' right edge plus 8 to the search box's left edge minus 9.
        /// With the designer values, cmdWindows at 4 with width 48 and the search box at 424, the
        /// column is x=60 and 355px wide.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            Point position1 = new Point(cmdWindows.Left + cmdWindows.Width + 8, 2);
            Point position2 = new Point(txtGlobalSearch.Left - 9, 3);

            lblTitle.Bounds = new Rectangle(position1, new Size(position2.X - position1.X, 20));
            position1.Y += lblTitle.Height;

            lblMessage.Bounds = new Rectangle(position1, new Size(position2.X - position1.X, 20));
            position1.Y += lblMessage.Height;

            lblLogLabel.Bounds = new Rectangle(position1, new Size(position2.X - position1.X, 16));
        }

        #endregion

        /// <summary>
        /// Values below 2 are ignored and the previous value is kept. DefaultValue(3) matches the
        /// field's initial value.
        /// </summary>
        [Browsable(true), DefaultValue(3)]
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
        /// With the default of 3, "ab" raises nothing and "abc" raises GlobalSearchEvent.
        /// </summary>
        private void txtGlobalSearch_EnterPress()
        {
            if (txtGlobalSearch.Text.Length < mMinCharsTextSearch)
                return;

            if (this.GlobalSearchEvent != null)
                this.GlobalSearchEvent(txtGlobalSearch.Text);
        }

        /// <summary>
        /// Rebuilds _windows in the order of the given array. Forms that are disposing or not yet
        /// created are left out, and forms missing from the array are dropped. A form already
        /// cached, matched by reference, keeps its old snapshot; new forms are captured. A null
        /// array leaves the list as it is, but the button is still refreshed so the badge redraws.
        /// </summary>
        public void UpdateWindowsList(Form[] windows)
        {
            if (windows != null)
            {
                // Prefill the FormPreview List

                Form winItem;
                if (_windows.Count == 0)
                {
                    foreach (Form f in windows)
                    {
                        winItem = f;

                        if (!winItem.Disposing && winItem.Created)
                        {
                            FormPreview fw = new FormPreview(winItem, BuildFormPreview(winItem));
                            _windows.Add(fw);
                        }
                    }
                }
                else
                {
                    // Keeps a copy of the previous entries so their snapshots can be found after
                    // _windows is cleared.
                    List<FormPreview> list = new List<FormPreview>(_windows);
                    _windows.Clear();

                    foreach (Form f in windows)
                    {
                        winItem = f;

                        if (!winItem.Disposing && winItem.Created)
                        {
                            // A linear search. pos ends as the index of the matching entry in list
                            // and is read only when find is true.
                            int pos = 0;
                            bool find = false;

                            FormPreview tmp;

                            foreach (var item in list)
                            {
                                tmp = item as FormPreview;

                                if (tmp.Item == winItem)
                                {
                                    find = true;
                                    break;
                                }

                                pos += 1;
                            }

                            FormPreview fw = null;

                            if(find)
                                fw = new FormPreview(winItem, list[pos].Preview);
                            else
                                fw = new FormPreview(winItem, BuildFormPreview(winItem));

                            _windows.Add(fw);
                        }
                    }
                }
            }

            cmdWindows.Refresh();
        }

        /// <summary>
        /// Captures the form at full size, then scales it so its longer side is at most
        /// _maxSizePreviewForm while keeping the aspect ratio. Square forms take the width branch.
        /// For 800x600, the ratio is 0.75, giving 250x187 after int truncation; 600x800 gives
        /// 187x250. A 200x150 form is returned unscaled. A form with zero width or height makes the
        /// Bitmap constructor throw.
        /// </summary>
        private Image BuildFormPreview(Form f)
        {
            Size scaled = f.Size;

            if (f.Size.Height > f.Size.Width)
            {
                if (f.Size.Height > _maxSizePreviewForm)
                {
                    double rapporto = (double)f.Size.Width / (double)f.Size.Height;

                    scaled = new Size((int)(_maxSizePreviewForm * rapporto), _maxSizePreviewForm);
                }
            }
            else
            {
                if (f.Size.Width > _maxSizePreviewForm)
                {
                    double rapporto = (double)f.Size.Height / (double)f.Size.Width;

                    scaled = new Size(_maxSizePreviewForm, (int)(_maxSizePreviewForm * rapporto));
                }
            }

            Bitmap preview = new Bitmap(f.Size.Width, f.Size.Height);
            f.DrawToBitmap(preview, new Rectangle(new Point(), f.Size));

            if (scaled != f.Size)
            {
                Bitmap scaledBmp = new Bitmap(scaled.Width, scaled.Height);
                Graphics scaledGfx = Graphics.FromImage(scaledBmp);
                scaledGfx.InterpolationMode = InterpolationMode.HighQualityBicubic;
                scaledGfx.DrawImage(preview, 0, 0, scaled.Width, scaled.Height);
                scaledGfx.Dispose();

                return scaledBmp;
            }
            else
                return preview;
        }

        /// <summary>
        /// Draws a green circle holding the white window count at the button's bottom-right, 2px in
        /// from the edges of the clip rectangle. The radius is 1 plus half the diagonal of the
        /// measured text, rounded, so the circle encloses the text box. Text measuring 10x12 gives
        /// sqrt(25+36)=7.81, then 8.81, rounded to 9, for an 18px circle.
        /// </summary>
        private void cmdWindows_Paint(object sender, PaintEventArgs e)
        {
            if (_windows.Count == 0)
                return;

            var graphics = e.Graphics;

            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            graphics.CompositingQuality = CompositingQuality.HighQuality;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;

            Font fnt = new Font("Tahoma", 7, FontStyle.Bold);

            string drawString = _windows.Count.ToString();

            //Get the Width of the String and calculate a suitable Circle/Ellipse background for it that's a Circle.
            var sizeOfString = graphics.MeasureString(drawString, fnt);

            //get the minimum size of the circle
            int radius = Convert.ToInt32(1.0 + Math.Sqrt(Math.Pow(sizeOfString.Width / 2, 2) +
                                             Math.Pow(sizeOfString.Height / 2, 2)));
            //Draw the circle
            Rectangle rectCircle = new Rectangle(e.ClipRectangle.Width - (radius * 2) - 2, e.ClipRectangle.Height - (radius * 2) - 2, radius * 2, radius * 2);

            // Uses a corner radius equal to half the side, so the rounded rectangle is drawn as a
            // circle.
            GraphicsPath p = Utilities.CreateRoundedRectangle(rectCircle, radius);
            using (SolidBrush b = new SolidBrush(Color.Green))
                graphics.FillPath(b, p);

            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;

            //Draw the actual string
            rectCircle.Offset(1, 1);
            using (SolidBrush b = new SolidBrush(Color.White))
                graphics.DrawString(drawString, fnt, b, rectCircle, stringFormat);

            stringFormat.Dispose();
            p.Dispose();
            fnt.Dispose();
        }

        /// <summary>
        /// Builds a new menu on each click, one item per cached form, with the form's Text as
        /// caption. If the form has a public CurrentItem property whose value is an IDalItem, that
        /// item's LabelEntity becomes the description. InnerObject carries the FormPreview to the
        /// hover and click handlers. The menu opens above the bar.
        /// </summary>
        private void cmdWindows_Click(object sender, EventArgs e)
        {
            if (_windows.Count == 0)
                return;

            ThmApplicationMenu m = new ThmApplicationMenu();
            m.SideBar = false;
            m.DrawIcon = false;
            m.ItemHeight = 28;
            m.ItemCaptionHeight = 16;
            m.ApplicationMenuItemClick += new ThmApplicationMenu.ApplicationMenuItemClickHandler(mnu_ApplicationMenuItemClick);
            m.ApplicationMenuItemHover += new ThmApplicationMenu.ApplicationMenuItemHoverHandler(mnu_ApplicationMenuItemHover);

            m.Size = new Size(200, 279);

            ThmApplicationMenuItem item = null;

            foreach (FormPreview f in _windows)
            {
                item = new ThmApplicationMenuItem(m);
                item.Text = f.Item.Text;

                Type t = f.Item.GetType();
                PropertyInfo pi = t.GetProperty("CurrentItem");

                IDalItem d = null;

                if (pi != null)
                    d = pi.GetValue(f.Item, null) as IDalItem;

                if (d != null)
                    item.Description = d.LabelEntity;

                item.InnerObject = f;

                m.Items.Add(item);
            }

            mnuWindows = new Popup(m);
            mnuWindows.Show(this, new Point(2, -4), ToolStripDropDownDirection.AboveRight);
        }

        /// <summary>
        /// Closes any open preview first, so at most one preview is shown. A null item only closes
        /// it. The snapshot is placed just right of the menu, bottom-aligned: X is menu width + 1
        /// and Y is menu height − image height − 1.
        /// </summary>
        void mnu_ApplicationMenuItemHover(ThmApplicationMenuItem e)
        {
            if (popupPreview != null)
                popupPreview.Close();

            if (e == null)
                return;

            ThmImageControl img = new ThmImageControl();

            FormPreview fw = e.InnerObject as FormPreview;

            if (fw == null)
                return;

            img.MaximumSize = new Size(250, 250);
            img.Image = fw.Preview;

            popupPreview = new Popup(img);

            Rectangle startArea = new Rectangle(new Point(){Y = mnuWindows.Height - img.Height - 1, X = mnuWindows.Width + 1}, img.Size);

            popupPreview.Show(mnuWindows, startArea);
        }

        /// <summary>
        /// Closes the preview and the menu, then centers the form in its MDI parent's MdiClient
        /// area. If no MdiClient is found, the parent's client rectangle is used. A 1000x700 area
        /// and a 400x300 form give location (300,200). Any exception, for example from a form
        /// without an MdiParent, is ignored.
        /// </summary>
        void mnu_ApplicationMenuItemClick(ThmApplicationMenu.ApplicationMenuItemClickArgs e)
        {
            try
            {
                FormPreview fw = e.Item.InnerObject as FormPreview;

                if (fw == null)
                    return;

                if (popupPreview != null)
                    popupPreview.Close();

                mnuWindows.Close();

                Rectangle rectClient = fw.Item.MdiParent.ClientRectangle;

                foreach (Control c in fw.Item.MdiParent.Controls)
                {
                    if (c is MdiClient)
                    {
                        rectClient = c.ClientRectangle;
                        break;
                    }
                }

                Point start = new Point(rectClient.Width / 2 - fw.Item.Width / 2, rectClient.Height / 2 - fw.Item.Height / 2);

                fw.Item.Location = start;

                fw.Item.BringToFront();
            }
            catch
            {
                // Normale, non fa nulla
            }
        }

        /// <summary>
        /// Opens the log list as an MDI child when the parent form is an MDI container, and
        /// otherwise as a window owned by that form.
        /// </summary>
        private void lblLogLabel_DoubleClick(object sender, EventArgs e)
        {
            FormLogItems f = new FormLogItems();

            if (ParentForm.IsMdiContainer)
                f.MdiParent = ParentForm;
            else
                f.Owner = ParentForm;

            f.Show();
        }

        private void txtGlobalSearch_Click(object sender, EventArgs e)
        {

        }
    }
}
