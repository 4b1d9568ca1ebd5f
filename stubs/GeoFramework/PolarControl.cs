// Stand-in for GeoFramework.Drawing, an outside drawing library the program kept under its own namespace:
// the double-buffered polar control on which the compass (it.Soldevia.FX.GPS.Controls.Compass) and the
// stake-out (Nettuno2KBLL.Controls.Stakeout) draw.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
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
    /// Le classi derivate disegnano in OnPaintOffScreen, su un buffer doppio.
    /// </summary>
    public abstract class PolarControl : Control
    {
        private float _CenterR;
        private float _MaximumR = 100f;
        private PolarControlEffect _Effect = PolarControlEffect.Glass;
        private PolarCoordinateOrientation _Orientation = PolarCoordinateOrientation.Clockwise;
        private bool _IsPaintingOnSeparateThread;
        private volatile bool _IsDisposing;

        protected PolarControl()
            : this("PolarControl")
        {
        }

        /// <param name="threadName">nome del thread di disegno della libreria; qui si disegna sul thread del controllo</param>
        protected PolarControl(string threadName)
        {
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
            set { _IsPaintingOnSeparateThread = value; }
        }

        #endregion

        #region Disegno

        /// <summary>
        /// Richiede un nuovo disegno; si può chiamare da qualsiasi thread. Il disegno avviene sempre sul
        /// thread del controllo, anche con IsPaintingOnSeparateThread: libgdiplus (Mono) non regge il testo
        /// disegnato da due thread insieme.
        /// </summary>
        public void InvokeRepaint()
        {
            if (_IsDisposing)
                return;
            if (IsHandleCreated && InvokeRequired)
                BeginInvoke(new MethodInvoker(Invalidate));
            else
                Invalidate();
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
            RenderDial(e.Graphics, ClientSize);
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
            base.Dispose(disposing);
        }
    }
}
