/*
 * Draws a polar stakeout target: concentric range rings, distance labels and cross ticks, then a
 * red bubble with a drop shadow and, optionally, a smaller green bubble. Everything is placed by
 * polar coordinates on a scale whose radius runs from 0 to 100. Setting either bubble position or
 * the second-bubble flag stores the value and requests a repaint. The base class then calls
 * OnPaintOffScreen, which redraws the whole picture from the stored state. Pens and brushes are
 * created once with the control and released in Dispose.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using it.Soldevia.FX.Geo.GeoData;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.GPS;


using GeoFramework.Drawing;

namespace Nettuno2KBLL.Controls
{
    /// <summary>
    /// Relies on the PolarControl base for the polar coordinate system, the off-screen paint cycle
    /// and InvokeRepaint.
    /// </summary>
    public class Stakeout : PolarControl
    {
        /// <summary>
        /// Centre of the main bubble, which is drawn with radius mRadiusBubble on every paint.
        /// </summary>
        private PolarCoordinate mBubblePosition;
        /// <summary>
        /// Centre of the second bubble. It is drawn only while mShowSecondBubble is true, and its
        /// value is kept while the bubble is hidden.
        /// </summary>
        private PolarCoordinate mSecondBubblePosition;
        private bool mShowSecondBubble;
        /// <summary>
        /// Bubble radius in polar units. The second bubble uses half of it, 5 * 0.5 = 2.5.
        /// </summary>
        private float mRadiusBubble = 5f;

        #region " Definizioni pennelli "
        private SolidBrush pBubbleBrush = new SolidBrush(Color.Red);
        private SolidBrush pSecondBubbleBrush = new SolidBrush(Color.Green);
        private Pen pBubblePen = new Pen(Color.Black);
        private Pen _CenterPen = new Pen(Color.Gray);
        private Pen _CenterIntervalPen = new Pen(Color.FromArgb(100, Color.Gray));
        private Pen _MinorTickPen = new Pen(Color.Black);
        private Pen _MajorTickPen = new Pen(Color.Black);
        private SolidBrush _LabelBrush = new SolidBrush(Color.Black);
        private Font _LabelFont = new Font("Tahoma", 8.0f, FontStyle.Regular);
        /// <summary>
        /// Alpha 100 out of 255 makes the shadow darken the rings beneath it rather than cover
        /// them.
        /// </summary>
        private SolidBrush pBubbleShadowBrush = new SolidBrush(Color.FromArgb(100, Color.Black));
        /// <summary>
        /// Offset added to the drawing transform before the shadow is filled, so the shadow sits 3
        /// units right of and 3 units below its bubble.
        /// </summary>
        private System.Drawing.Size pBubbleShadowSize = new Size(3, 3);
        #endregion

        public Stakeout() : base("Stakeout Control")
        {
            // indica che il polo è al centro (0) e che il raggio massimo raggiungibile è 100
            this.CenterR = 0.0f;
            // With the pole at radius 0 and the maximum radius at 100, the ring radii (10 to 50),
            // label radii and bubble radii in OnPaintOffScreen are all measured on this 0 to 100
            // scale.
            this.MaximumR = 100.0f;
            // spegne l'effect
            this.Effect = PolarControlEffect.None;

            // The dashed style separates the intermediate rings at 20, 30 and 40 from the solid
            // rings at 10 and 50 drawn with _CenterPen.
            _CenterIntervalPen.DashStyle = DashStyle.Dash;
        }

        #region " Proprietà specifiche "

        /// <summary>
        /// Hidden from the property grid and from designer serialization, so it is set only at run
        /// time. Each assignment repaints the control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public PolarCoordinate BubblePosition
        {
            get => mBubblePosition;
            set
            {
                mBubblePosition = value;
                this.InvokeRepaint();
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowSecondBubble
        {
            get => mShowSecondBubble;
            set
            {
                mShowSecondBubble = value;
                // Toggling the flag alone repaints, so the second bubble appears or disappears at
                // its stored position without that position being reassigned.
                this.InvokeRepaint();
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public PolarCoordinate SecondBubblePosition
        {
            get => mSecondBubblePosition;
            set
            {
                mSecondBubblePosition = value;
                this.InvokeRepaint();
            }
        }

        #endregion
        #region " Metodi correlati alla classe"
        /// <summary>
        ///  Libera le risorse grafiche
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Dispose the corresponding managed resource, if any.
            // Make sure that all pointers and object references that
            // might possibly be allocated are released as well.
            if (_CenterPen != null)
            {
                // Each pen and brush is disposed and then set to null, so a second Dispose call
                // finds null and skips it. Exceptions thrown by Dispose are swallowed.
                try
                {
                    _CenterPen.Dispose();
                }
                catch
                {
                }

                _CenterPen = null;
            }

            if (_CenterIntervalPen != null)
            {
                try
                {
                    _CenterIntervalPen.Dispose();
                }
                catch
                {
                }

                _CenterIntervalPen = null;
            }

            if (_MinorTickPen != null)
            {
                try
                {
                    _MinorTickPen.Dispose();
                }
                catch
                {
                }

                _MinorTickPen = null;
            }

            if (_MajorTickPen != null)
            {
                try
                {
                    _MajorTickPen.Dispose();
                }
                catch
                {
                }

                _MajorTickPen = null;
            }

            if (pBubbleShadowBrush != null)
            {
                pBubbleShadowBrush.Dispose();
                pBubbleShadowBrush = null;
            }

            if (pBubbleBrush != null)
            {
                try
                {
                    pBubbleBrush.Dispose();
                }
                catch
                {
                }

                pBubbleBrush = null;
            }

            if (pBubblePen != null)
            {
                try
                {
                    pBubblePen.Dispose();
                }
                catch
                {
                }

                pBubblePen = null;
            }

            if (pSecondBubbleBrush != null)
            {
                try
                {
                    pSecondBubbleBrush.Dispose();
                }
                catch
                {
                }

                pSecondBubbleBrush = null;
            }

            if (_LabelBrush != null)
            {
                try
                {
                    _LabelBrush.Dispose();
                }
                catch
                {
                }

                _LabelBrush = null;
            }

            // Call base class implementation.
            try
            {
                // Base disposal runs last, after this control's own pens and brushes have been
                // released, and its exceptions are swallowed too.
                base.Dispose(disposing);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The drawing order sets the layering: rings, labels and ticks come first, then the
        /// shadow, then the bubble fill and outline, so the bubbles always sit on top of the grid.
        /// </summary>
        protected override void OnPaintOffScreen(PaintEventArgs e)
        {
            // Wraps the GDI+ Graphics in the base class's polar graphics, so every call below
            // takes a radius and an angle instead of pixel coordinates.
            var g = this.CreatePolarGraphics(e.Graphics);

            // dopo aver preso il Graphics Polare passato dal padre ci possiamo operare
            // i cerchioni
            g.DrawEllipse(_CenterPen, PolarCoordinate.Empty, 10.0f);
            g.DrawEllipse(_CenterIntervalPen, PolarCoordinate.Empty, 20.0f);
            g.DrawEllipse(_CenterIntervalPen, PolarCoordinate.Empty, 30.0f);
            g.DrawEllipse(_CenterIntervalPen, PolarCoordinate.Empty, 40.0f);
            g.DrawEllipse(_CenterPen, PolarCoordinate.Empty, 50.0f);
            // le scritte
            var pc = new PolarCoordinate(92.0f, 0.0, Azimuth.North, PolarCoordinateOrientation.Clockwise);
            // All three labels use angle 0 measured clockwise from north, so they stack along the
            // north axis at radii 92, 54 and 16.
            g.DrawCenteredString("10 m", _LabelFont, _LabelBrush, pc);
            pc = new PolarCoordinate(54.0f, 0.0, Azimuth.North, PolarCoordinateOrientation.Clockwise);
            g.DrawCenteredString("5 m", _LabelFont, _LabelBrush, pc);
            pc = new PolarCoordinate(16.0f, 0.0, Azimuth.North, PolarCoordinateOrientation.Clockwise);
            g.DrawCenteredString("1 m", _LabelFont, _LabelBrush, pc);
            // i segmenti centrali
            g.DrawLine(_CenterPen, new PolarCoordinate(10.0f, 0.0), new PolarCoordinate(13.0f, 0.0));
            // Together with the line above, these draw short ticks from radius 10 to radius 13 at
            // 0, 90, 180 and 270 degrees, just outside the innermost ring.
            g.DrawLine(_CenterPen, new PolarCoordinate(10.0f, 90.0), new PolarCoordinate(13.0f, 90.0));
            g.DrawLine(_CenterPen, new PolarCoordinate(10.0f, 180.0), new PolarCoordinate(13.0f, 180.0));
            g.DrawLine(_CenterPen, new PolarCoordinate(10.0f, 270.0), new PolarCoordinate(13.0f, 270.0));

            // la shadow
            g.Graphics.TranslateTransform(pBubbleShadowSize.Width, pBubbleShadowSize.Height, MatrixOrder.Append);
            // The translate set just before, appended after any existing transform, shifts this
            // fill by pBubbleShadowSize. ResetTransform then clears it so that the real bubble is
            // drawn at its true position.
            g.FillEllipse(pBubbleShadowBrush, this.BubblePosition, this.mRadiusBubble);
            g.Graphics.ResetTransform();
            // disegniamo la bolla cosi come prevista
            g.FillEllipse(pBubbleBrush, this.BubblePosition, this.mRadiusBubble);
            g.DrawEllipse(pBubblePen, this.BubblePosition, this.mRadiusBubble);
            // e la seconda se esiste...
            if (this.mShowSecondBubble)
            {
                // Clearing first makes the shadow offset start from an identity transform, so it
                // does not add to a transform left over from earlier.
                g.Graphics.ResetTransform();
                g.Graphics.TranslateTransform(pBubbleShadowSize.Width, pBubbleShadowSize.Height, MatrixOrder.Append);
                // The second bubble and its shadow both use half the main radius.
                g.FillEllipse(pBubbleShadowBrush, this.mSecondBubblePosition, this.mRadiusBubble * 0.5f);
                g.Graphics.ResetTransform();
                g.FillEllipse(pSecondBubbleBrush, this.mSecondBubblePosition, this.mRadiusBubble * 0.5f);
                g.DrawEllipse(pBubblePen, this.mSecondBubblePosition, this.mRadiusBubble * 0.5f);
            }
        }
        #endregion
    }
}
