// Stand-in for GeoFramework.Drawing, an outside drawing library the program kept under its own namespace:
// the double-buffered polar control on which the compass (it.Soldevia.FX.GPS.Controls.Compass) and the
// stake-out (Nettuno2KBLL.Controls.Stakeout) draw.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using it.Soldevia.FX.Geo.GeoData;

namespace GeoFramework.Drawing
{
    public enum PolarControlEffect
    {
        None,
        Glass
    }

    /// <summary>
    /// Controllo circolare con coordinate polari: raggio CenterR al centro e MaximumR sul bordo.
    /// Le classi derivate disegnano in OnPaintOffScreen; con IsPaintingOnSeparateThread il disegno
    /// avviene su un'immagine in un thread proprio e il controllo la copia a video.
    /// </summary>
    public abstract class PolarControl : Control
    {
        private float _CenterR;
        private float _MaximumR = 100f;
        private PolarControlEffect _Effect = PolarControlEffect.Glass;
        private PolarCoordinateOrientation _Orientation = PolarCoordinateOrientation.Clockwise;
        private bool _IsPaintingOnSeparateThread;
        private readonly string _ThreadName;
        private Thread _PaintThread;
        private readonly AutoResetEvent _PaintRequested = new AutoResetEvent(false);
        private volatile bool _IsDisposing;
        private Bitmap _OffScreenBitmap;
        private readonly object _BitmapLock = new object();
        private readonly object _RenderLock = new object();

        protected PolarControl()
            : this("PolarControl")
        {
        }

        protected PolarControl(string threadName)
        {
            _ThreadName = threadName;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        #region Proprietà

        public float CenterR
        {
            get { return _CenterR; }
            set { _CenterR = value; InvokeRepaint(); }
        }

        public float MaximumR
        {
            get { return _MaximumR; }
            set { _MaximumR = value; InvokeRepaint(); }
        }

        public PolarControlEffect Effect
        {
            get { return _Effect; }
            set { _Effect = value; InvokeRepaint(); }
        }

        /// <summary>
        /// Verso degli angoli del controllo (ogni PolarCoordinate porta comunque origine e verso propri)
        /// </summary>
        public PolarCoordinateOrientation Orientation
        {
            get { return _Orientation; }
            set { _Orientation = value; InvokeRepaint(); }
        }

        public bool IsPaintingOnSeparateThread
        {
            get { return _IsPaintingOnSeparateThread; }
            set { _IsPaintingOnSeparateThread = value; InvokeRepaint(); }
        }

        #endregion

        #region Disegno

        /// <summary>
        /// Richiede un nuovo disegno; si può chiamare da qualsiasi thread
        /// </summary>
        public void InvokeRepaint()
        {
            if (_IsDisposing)
                return;
            if (!_IsPaintingOnSeparateThread)
            {
                if (IsHandleCreated && InvokeRequired)
                    BeginInvoke(new MethodInvoker(Invalidate));
                else
                    Invalidate();
                return;
            }

            if (_PaintThread == null)
            {
                _PaintThread = new Thread(PaintLoop);
                _PaintThread.IsBackground = true;
                _PaintThread.Name = _ThreadName;
                _PaintThread.Start();
            }
            _PaintRequested.Set();
        }

        public PolarGraphics CreatePolarGraphics(Graphics g)
        {
            return new PolarGraphics(g, _CenterR, _MaximumR, DialBounds(ClientSize));
        }

        protected virtual void OnPaintOffScreen(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (_IsPaintingOnSeparateThread)
            {
                lock (_BitmapLock)
                {
                    if (_OffScreenBitmap != null && _OffScreenBitmap.Size == ClientSize)
                    {
                        e.Graphics.DrawImageUnscaled(_OffScreenBitmap, 0, 0);
                        return;
                    }
                }
                InvokeRepaint();
            }
            Render(e.Graphics, ClientSize);
        }

        private void PaintLoop()
        {
            while (true)
            {
                _PaintRequested.WaitOne();
                if (_IsDisposing)
                    return;
                Size size = ClientSize;
                if (size.Width <= 0 || size.Height <= 0)
                    continue;

                Bitmap bitmap = new Bitmap(size.Width, size.Height);
                using (Graphics g = Graphics.FromImage(bitmap))
                    Render(g, size);
                lock (_BitmapLock)
                {
                    if (_OffScreenBitmap != null)
                        _OffScreenBitmap.Dispose();
                    _OffScreenBitmap = bitmap;
                }
                try
                {
                    if (IsHandleCreated && !_IsDisposing)
                        BeginInvoke(new MethodInvoker(Invalidate));
                }
                catch (InvalidOperationException)
                {
                    // maniglia distrutta mentre si disegnava
                }
            }
        }

        private void Render(Graphics g, Size size)
        {
            lock (_RenderLock)
                RenderDial(g, size);
        }

        private void RenderDial(Graphics g, Size size)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            using (SolidBrush back = new SolidBrush(BackColor))
                g.FillRectangle(back, 0, 0, size.Width, size.Height);

            OnPaintOffScreen(new PaintEventArgs(g, new Rectangle(Point.Empty, size)));
            g.ResetTransform();

            if (_Effect == PolarControlEffect.Glass)
            {
                // riflesso sulla metà alta del quadrante
                RectangleF dial = DialBounds(size);
                RectangleF glare = new RectangleF(dial.X + dial.Width * 0.12f, dial.Y + dial.Height * 0.03f, dial.Width * 0.76f, dial.Height * 0.5f);
                if (glare.Width > 0 && glare.Height > 0)
                    using (LinearGradientBrush brush = new LinearGradientBrush(glare, Color.FromArgb(110, Color.White), Color.FromArgb(0, Color.White), LinearGradientMode.Vertical))
                        g.FillEllipse(brush, glare);
            }
        }

        private static RectangleF DialBounds(Size size)
        {
            float diameter = Math.Max(0, Math.Min(size.Width, size.Height) - 2);
            return new RectangleF((size.Width - diameter) / 2f, (size.Height - diameter) / 2f, diameter, diameter);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            _IsDisposing = true;
            _PaintRequested.Set();
            lock (_BitmapLock)
            {
                if (_OffScreenBitmap != null)
                    _OffScreenBitmap.Dispose();
                _OffScreenBitmap = null;
            }
            base.Dispose(disposing);
        }
    }
}
