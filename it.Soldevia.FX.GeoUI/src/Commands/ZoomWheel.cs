/*
 * Zooms the map with the mouse wheel, centred on the pointer, and applies the zoom only once the
 * wheel has been still for 500 ms. Each wheel event in OnMouseWheel adds to an accumulated delta,
 * restarts a System.Threading.Timer and redraws a preview rectangle. Timer_Tick later turns the
 * accumulated delta into a new map envelope, redraws the map and resets the state. The fields
 * _delta, _segno and wheelrect are shared by both methods and describe one burst of notches; an
 * empty wheelrect means no burst is in progress.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using it.Soldevia.FX.TORRITRA.GIS;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.GeoUI.Controls;

namespace it.Soldevia.FX.GeoUI.Commands
{
    /// <summary>
    /// Zoom con la rotella mouse centrato sul punto del mouse
    /// </summary>
    public sealed class ZoomWheel:Command
    {
        //posizione aggiornata da mouse
        private Point lastLocation;
        //tempo di zoom dopo rotazione la rotella
        private readonly int timertick = 500;
        /// <summary>
        /// Recreated on every wheel event after the previous one is disposed, so only the countdown
        /// started by the last notch can fire.
        /// </summary>
        private System.Threading.Timer timer = null;
        /// <summary>
        /// Sum of e.Delta since the last applied zoom; WinForms reports 120 per standard notch, so
        /// 240 means two notches forward.
        /// </summary>
        private int _delta = 0;
        /// <summary>
        /// Sign of the first notch of the burst: 1 gives an XOR outline centred on the mouse, -1 a
        /// centred rectangle handed to the view, 0 after the burst nets out to zero.
        /// </summary>
        private int _segno = 0;
        /// <summary>
        /// Preview rectangle in client pixels; Rectangle.Empty makes the next notch start a new
        /// burst from the full client area.
        /// </summary>
        private Rectangle wheelrect = Rectangle.Empty;

        //costruttore di base
        public ZoomWheel()
        {
            _renderer = new XorLineRenderer(XorLineRenderer.DrawMode.WindowsXor);
            _item = null;
        }

        //ignorato
        public override bool Floating
        {
            get
            {
                return true; //ignorato
            }
        }

        public override CommandClass Class { get { return CommandClass.Zoom; } }

        //conteggio rotella
        private void Timer_Tick(object state)
        {
            // Stops further ticks, which matters in asynchronous mode where the timer is periodic.
            timer.Dispose();
            it.Soldevia.FX.GeoUI.Controls.GeoView geoView = (it.Soldevia.FX.GeoUI.Controls.GeoView)state;
            // Each notch changes the extent by 5% of its current size: width 1000 and _delta 240
            // give newWidth 100 and a new width of 900, while _delta -120 gives -50 and a width of
            // 1050.
            double newWidth = 0.05 * geoView.activeDevice.MBR.Width * ((double)_delta / 120.0);
            double newHeight = 0.05 * geoView.activeDevice.MBR.Height * ((double)_delta / 120.0);
            //nuovo envelope tenendo conto del ridimensionamento
            Envelope env = geoView.activeDevice.MBR;
            Coordinate puntoMouse = geoView.activeDevice.TransformPoint(lastLocation);
            double width = env.Width - newWidth;
            double height = env.Height - newHeight;
            // The envelope is centred on the map point under the last wheel position, X range
            // first, then Y range; with _delta 0 its size is kept but it is still recentred there.
            env = new Envelope(puntoMouse.X - (width / 2.0), puntoMouse.X + (width / 2.0), puntoMouse.Y - (height / 2.0), puntoMouse.Y + (height / 2.0));
            _executing = false;
            geoView.activeDevice.MBR = env;
            // Clearing the preview, then resetting _delta and wheelrect, makes the next notch
            // begin a fresh burst.
            geoView.bufferRectangle = Rectangle.Empty;
            geoView.DrawMap();
            _delta = 0;
            wheelrect = Rectangle.Empty;
        }

        //mouse
        public override void OnMouseMove(object sender, MouseEventArgs e) { }
        public override void OnMouseUp(object sender, MouseEventArgs e) { }
        public override void OnMouseDown(object sender, MouseEventArgs e) { }

        public override void OnMouseWheel(object sender, MouseEventArgs e)
        {
            // Disposal happens before the early returns below, so a notch while drawing or with no
            // extent also cancels a pending zoom.
            if (timer != null)
            {
                timer.Dispose();
            }
            lastLocation = e.Location;
            it.Soldevia.FX.GeoUI.Controls.GeoView geoView = (it.Soldevia.FX.GeoUI.Controls.GeoView)sender;
            //verifica possibilità di zoom
            if (geoView.isDrawing) return;
            if (geoView.activeDevice.MBR == (Envelope)null) return;

            _executing = true;
            // Asincrona selects a periodic 500 ms timer, otherwise a one-shot one (period -1); the
            // countdown restarts even if the limit below then rejects the notch.
            if (geoView.Asincrona) timer = new System.Threading.Timer(new System.Threading.TimerCallback(Timer_Tick), sender, timertick, timertick);
            else timer = new System.Threading.Timer(new System.Threading.TimerCallback(Timer_Tick), sender, timertick, -1);

            //limite massimo delta
            if (Math.Abs(_delta + e.Delta) / 120 == 18) return;
            // A notch is dropped when it would bring |_delta + e.Delta| / 120 to 18, so with
            // 120-unit notches the sum stops at 17 (2040) and the extent shrinks at most to 15% of
            // its width.
            _delta += e.Delta;
            //la prima volta memorizza il rettangolo che mostra dove si effettuerà lo zoom 
            if (wheelrect == Rectangle.Empty)
            {
                //memorizza segno zoom
                if (e.Delta > 0) _segno = 1; else _segno = -1;
                wheelrect = geoView.ClientRectangle;
            }
            // Preview step is 5% of the client size: at 800x600 each notch changes wheelrect by
            // 40x30 pixels, first to 760x570.
            double newWidth = 0.05 * geoView.ClientRectangle.Width;
            double newHeight = 0.05 * geoView.ClientRectangle.Height;
            if (_delta == 0)
            {
                _segno = 0;
                wheelrect = Rectangle.Empty;
                geoView.bufferRectangle = Rectangle.Empty;
                geoView.Refresh();
            }
            else
            {
                //inverte incrementi se delta from -1 to 1 e viceversa
                if ((_segno > 0 && e.Delta < 0) || (_segno < 0 && e.Delta > 0))
                {
                    // A notch against the burst's first direction grows the rectangle back by the
                    // same step.
                    newWidth *= -1.0;
                    newHeight *= -1.0;
                }
                wheelrect.Width -= (int)newWidth;
                wheelrect.Height -= (int)newHeight;
                if (_segno > 0)
                {
                    wheelrect.X = e.X - (wheelrect.Width / 2);
                    wheelrect.Y = e.Y - (wheelrect.Height / 2);
                }
                else
                {
                    wheelrect.X = (geoView.ClientRectangle.Width - wheelrect.Width) / 2;
                    wheelrect.Y = (geoView.ClientRectangle.Height - wheelrect.Height) / 2;
                }
            }
            //disegna il rettangolo
            if (_segno > 0)
            {
                if (_renderer.Type == RendererType.XorLineRenderer)
                {
                    XorLineRenderer renderer = (XorLineRenderer)_renderer;
                    renderer.Buffer = geoView.currentBuffer;
                }
                RendererElement item = new RendererElement();
                item.Points.Add(wheelrect.Location);
                item.Points.Add(new Point(wheelrect.Right, wheelrect.Top));
                item.Points.Add(new Point(wheelrect.Right, wheelrect.Bottom));
                item.Points.Add(new Point(wheelrect.Left, wheelrect.Bottom));
                item.Points.Add(wheelrect.Location);
                geoView.DrawElement(_renderer, item);
            }
            else
            {
                // For zoom-out the rectangle is handed to the view as bufferRectangle and shown by
                // Refresh.
                geoView.bufferRectangle = wheelrect;
                geoView.Refresh();
            }
        }
        public override void OnKeyPress(object sender, KeyPressEventArgs e) {  }
    }
}
