/*
 * Shows a borderless splash window whose background image is drawn through a layered window with
 * per-pixel alpha, and which closes itself after a timer when shown modally. OnLoad sets full
 * opacity and pushes the image, with the version label painted into it, to UpdateLayeredWindow
 * before Load handlers run; the Load handler then starts the timer. Setting Alpha re-pushes the
 * same image with a new constant opacity, and TimerFinish turns true once the timer has ticked.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;
using System.Drawing.Imaging;

namespace it.Soldevia.FX.Windows.Forms
{
    public class ThmSplashForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components = null;
        public ThmHtmlLabel lblVersion;
        /// <summary>
        /// Constant opacity passed to the blend function, from 0 transparent to 255 opaque; set to
        /// 255 in OnLoad.
        /// </summary>
        private byte _opacity;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            try { base.Dispose(disposing); }
            catch { }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lblVersion = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 2000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lblVersion
            // 
            this.lblVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.FontSize = 8F;
            this.lblVersion.Location = new System.Drawing.Point(105, 10);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.ShowHTML = true;
            this.lblVersion.Size = new System.Drawing.Size(271, 25);
            this.lblVersion.TabIndex = 2;
            this.lblVersion.TabStop = false;
            this.lblVersion.Text = "thmHtmlLabel1";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ThmSplashForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(388, 235);
            this.Controls.Add(this.lblVersion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ThmSplashForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ThmSplashForm";
            this.Load += new System.EventHandler(this.ThmSplashForm_Load);
            this.ResumeLayout(false);

        }

        public ThmSplashForm(Assembly assembly, string ProductName, Image backgroundImage)
            : base()
        {
            InitializeComponent();

            // Label text is HTML with the assembly version in bold.
            lblVersion.Text        = "<b>ver. "+ assembly.GetName().Version.ToString() + "</B>";
            this.BackgroundImage    = backgroundImage;

            if (this.BackgroundImage != null)
            {
                // The form takes the image's size so the layered bitmap covers the whole window.
                Size = this.BackgroundImage.Size;
            }

            this.Text                       = ProductName;
            lblVersion.Font                 = new System.Drawing.Font(it.Soldevia.FX.Themes.ThemeManager.GetDefaultFont().FontFamily,
                                                    lblVersion.Font.Size,
                                                    System.Drawing.FontStyle.Bold);
            // Replaces the designer interval; the four-argument constructor replaces it again with
            // the caller's value.
            timer1.Interval                 = 2800;
        }

        public ThmSplashForm(Assembly assembly, string ProductName, Image backgroundImage, int interval)
            : this(assembly, ProductName, backgroundImage) 
        {
            timer1.Interval = interval;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Opacity and the first bitmap are set before base.OnLoad raises Load, which starts
            // the close timer.
            _opacity = 255;
            SetBitmap(this.BackgroundImage);
            base.OnLoad(e);
        }

        public int Alpha
        {
            get { return _opacity; }
            set
            {
                if (value != _opacity)
                {
                    // Values above 255 are capped; negative values make Convert.ToByte throw an
                    // OverflowException. Only a changed value re-pushes the bitmap.
                    if (value > 255) _opacity = 255; else _opacity = Convert.ToByte(value);
                    SetBitmap(this.BackgroundImage);
                }
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
        }

        private void SetBitmap(Image backgroundImage)
        {
            // Without a background image nothing is sent to the layered window.
            if (backgroundImage != null) SetBitmap(backgroundImage, _opacity);
        }

        private void SetBitmap(Image backgroundImage, byte opacity)
        {
            // Works on a copy, so painting the child controls onto it leaves BackgroundImage
            // untouched.
            Bitmap bitmap = new Bitmap(backgroundImage);

            // Only 32-bit ARGB bitmaps carry the per-pixel alpha that the AC_SRC_ALPHA blend uses;
            // other formats return before any bitmap handle is created.
            if (bitmap.PixelFormat != PixelFormat.Format32bppArgb) return; 

            IntPtr screenDc = Win32.GetDC(IntPtr.Zero);
            IntPtr memDc = Win32.CreateCompatibleDC(screenDc);
            IntPtr hBitmap = IntPtr.Zero;
            IntPtr hOldBitmap = IntPtr.Zero;
             
            try
            {
                try
                {
                    // Ciclo controlli del Form
                    foreach (Control ctrl in this.Controls)
                    {
                        // Child controls are painted into the bitmap at their own bounds, since
                        // the window's appearance comes from this bitmap.
                        if (ctrl.Bounds != System.Drawing.Rectangle.Empty)
                            ctrl.DrawToBitmap(bitmap, ctrl.Bounds);
                    }

                    hBitmap = bitmap.GetHbitmap(Color.FromArgb(0));
                    hOldBitmap = Win32.SelectObject(memDc, hBitmap);

                    Win32.Size newSize = new Win32.Size(bitmap.Width, bitmap.Height);
                    Win32.Point sourceLocation = new Win32.Point(0, 0);
                    // Keeps the window at its current position while replacing its contents.
                    Win32.Point newLocation = new Win32.Point(this.Left, this.Top);
                    Win32.BLENDFUNCTION blend = new Win32.BLENDFUNCTION();
                    blend.BlendOp = 0;      // AC_SRC_OVER
                    blend.BlendFlags = 0;
                    blend.SourceConstantAlpha = opacity;
                    blend.AlphaFormat = 1;  // AC_SRC_ALPHA

                    Win32.UpdateLayeredWindow(this.Handle, screenDc, ref newLocation, ref newSize, memDc, ref sourceLocation, 0, ref blend, 2);   // ULW_ALPHA
                }
                catch
                {
                }
            }
            finally
            {
                Win32.ReleaseDC(IntPtr.Zero, screenDc);
                if (hBitmap != IntPtr.Zero)
                {
                    // The old bitmap is selected back before hBitmap is deleted, because a GDI
                    // bitmap still selected into a DC should not be deleted; the memory DC is then
                    // deleted in every case.
                    Win32.SelectObject(memDc, hOldBitmap);
                    Win32.DeleteObject(hBitmap);
                }
                Win32.DeleteDC(memDc);
            }

            bitmap.Dispose();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams       = base.CreateParams;
                createParams.ExStyle            |= 0x00080000;  // WS_EX_LAYERED

                return createParams;
            }
        }

        private void ThmSplashForm_Load(object sender, EventArgs e)
        {
            // Started on Load, so the splash stays up for Interval milliseconds from loading.
            timer1.Enabled = true;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;

            // Only a modal splash closes itself; a non-modal one stays open, with TimerFinish
            // reporting that the time is up.
            if (Modal)
                Close();
        }

        public bool TimerFinish
        {
            get { return timer1.Enabled == false; }
        }
    }
}
