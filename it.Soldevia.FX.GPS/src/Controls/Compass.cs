/*
 * Draws a compass dial with tick marks, degree numbers, optional direction names and a needle at
 * _NeedleAngle. Setting Value either moves the needle at once or starts a 50 ms timer. Each tick
 * of that timer moves _NeedleAngle toward Value by a third of the remaining shortest-way
 * difference and repaints, until the gap is under half a degree. Painting reads only _NeedleAngle,
 * the label interval and the south-needle flag, so the setters that change them request a repaint.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using GeoFramework.Drawing;
using it.Soldevia.FX.Geo.GeoData;

namespace it.Soldevia.FX.GPS.Controls
{
    /// <summary>
    /// Bussola: quadrante fisso con il Nord in alto, tacche ogni 5°, gradi ogni 30°, nomi delle
    /// direzioni ogni DirectionLabelInterval (0 = nessun nome) e ago che punta a Value.
    /// </summary>
    public sealed class Compass : PolarControl
    {
        private static readonly string[] DirectionNames = { "N", "NNE", "NE", "ENE", "E", "ESE", "SE", "SSE", "S", "SSW", "SW", "WSW", "W", "WNW", "NW", "NNW" };

        private Azimuth _Value;
        /// <summary>
        /// Angolo a cui è disegnato l'ago: segue Value a passi se l'interpolazione è attiva
        /// </summary>
        private double _NeedleAngle;
        private Angle _DirectionLabelInterval = new Angle(45);
        private bool _ShowSouthNeedle = true;
        private bool _IsInterpolationActive = true;
        private Timer _InterpolationTimer;

        private Pen _MinorTickPen = new Pen(Color.Gray);
        private Pen _MajorTickPen = new Pen(Color.Black, 2f);
        private SolidBrush _LabelBrush = new SolidBrush(Color.Black);
        private SolidBrush _NorthNeedleBrush = new SolidBrush(Color.Red);
        private SolidBrush _SouthNeedleBrush = new SolidBrush(Color.DimGray);
        private Font _AngleFont = new Font("Tahoma", 8.0f, FontStyle.Regular);
        private Font _DirectionFont = new Font("Tahoma", 10.0f, FontStyle.Bold);

        public Compass()
            : base("Compass")
        {
            // The radii used in painting (99 for the rim, 72 for the needle tip) stay inside this
            // MaximumR of 100.
            CenterR = 0f;
            MaximumR = 100f;
        }

        #region Proprietà

        public Angle DirectionLabelInterval
        {
            get { return _DirectionLabelInterval; }
            set { _DirectionLabelInterval = value; InvokeRepaint(); }
        }

        public bool ShowSouthNeedle
        {
            get { return _ShowSouthNeedle; }
            set { _ShowSouthNeedle = value; InvokeRepaint(); }
        }

        /// <summary>
        /// Se vero l'ago ruota verso il nuovo valore in più passi invece di saltarci
        /// </summary>
        public bool IsInterpolationActive
        {
            get { return _IsInterpolationActive; }
            set { _IsInterpolationActive = value; }
        }

        public Azimuth Value
        {
            get { return _Value; }
            set
            {
                _Value = value;
                if (_IsInterpolationActive)
                {
                    // The timer is created on first use and reused; calling Start on a timer that
                    // is already running leaves it running, so repeated Value changes just
                    // retarget the needle.
                    if (_InterpolationTimer == null)
                    {
                        _InterpolationTimer = new Timer();
                        _InterpolationTimer.Interval = 50;
                        _InterpolationTimer.Tick += InterpolationTimer_Tick;
                    }
                    _InterpolationTimer.Start();
                }
                else
                {
                    _NeedleAngle = value.DecimalDegrees;
                    InvokeRepaint();
                }
            }
        }

        #endregion

        private void InterpolationTimer_Tick(object sender, EventArgs e)
        {
            // via più breve verso il valore, un terzo della differenza a ogni passo
            double difference = (_Value.DecimalDegrees - _NeedleAngle + 540.0) % 360.0 - 180.0;
            // Below half a degree the needle snaps exactly onto Value and the timer stops;
            // otherwise the shrinking thirds would never reach it.
            if (Math.Abs(difference) < 0.5)
            {
                _NeedleAngle = _Value.DecimalDegrees;
                _InterpolationTimer.Stop();
            }
            else
                _NeedleAngle = new Azimuth(_NeedleAngle + difference / 3.0).DecimalDegrees;
            InvokeRepaint();
        }

        protected override void OnPaintOffScreen(PaintEventArgs e)
        {
            PolarGraphics g = CreatePolarGraphics(e.Graphics);

            g.DrawEllipse(_MajorTickPen, PolarCoordinate.Empty, 99f);
            for (int angle = 0; angle < 360; angle += 5)
            {
                bool isMajor = angle % 30 == 0;
                // Every sixth tick (multiples of 30°) is major: thicker, longer (from radius 88 to
                // the rim at 99) and labelled with its degrees at radius 80. Minor ticks run from
                // 93 to 99.
                g.DrawLine(isMajor ? _MajorTickPen : _MinorTickPen, new PolarCoordinate(isMajor ? 88f : 93f, angle), new PolarCoordinate(99f, angle));
                if (isMajor)
                    g.DrawCenteredString(angle.ToString(CultureInfo.CurrentCulture), _AngleFont, _LabelBrush, new PolarCoordinate(80f, angle));
            }

            double interval = _DirectionLabelInterval.DecimalDegrees;
            // A zero or negative interval draws no names, and this check also stops the loop below
            // from never advancing.
            if (interval > 0)
            {
                for (double angle = 0; angle < 360.0; angle += interval)
                    g.DrawCenteredString(DirectionNames[(int)Math.Round(angle / 22.5) % 16], _DirectionFont, _LabelBrush, new PolarCoordinate(64f, angle));
            }

            // The needle is a triangle with its tip at radius 72 along _NeedleAngle and its base 6
            // units out on each side at right angles; the south half uses the same base with the
            // tip turned 180°.
            g.FillPolygon(_NorthNeedleBrush, new PolarCoordinate[]
            {
                new PolarCoordinate(72f, _NeedleAngle),
                new PolarCoordinate(6f, _NeedleAngle + 90.0),
                new PolarCoordinate(6f, _NeedleAngle - 90.0)
            });
            if (_ShowSouthNeedle)
            {
                g.FillPolygon(_SouthNeedleBrush, new PolarCoordinate[]
                {
                    new PolarCoordinate(72f, _NeedleAngle + 180.0),
                    new PolarCoordinate(6f, _NeedleAngle + 90.0),
                    new PolarCoordinate(6f, _NeedleAngle - 90.0)
                });
            }
            g.FillEllipse(_SouthNeedleBrush, PolarCoordinate.Empty, 4f);
        }

        protected override void Dispose(bool disposing)
        {
            // The timer and the GDI objects are released only on an explicit Dispose, not from a
            // finalizer.
            base.Dispose(disposing);
            if (disposing)
            {
                if (_InterpolationTimer != null)
                    _InterpolationTimer.Dispose();
                _MinorTickPen.Dispose();
                _MajorTickPen.Dispose();
                _LabelBrush.Dispose();
                _NorthNeedleBrush.Dispose();
                _SouthNeedleBrush.Dispose();
                _AngleFont.Dispose();
                _DirectionFont.Dispose();
            }
        }
    }
}
