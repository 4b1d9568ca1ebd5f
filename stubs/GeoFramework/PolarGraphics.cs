// Stand-in for GeoFramework.Drawing (see PolarControl.cs): drawing on a polar control with PolarCoordinate values.
using System;
using System.Drawing;
using it.Soldevia.FX.Geo.GeoData;

namespace GeoFramework.Drawing
{
    /// <summary>
    /// Disegna su un Graphics in coordinate polari. La conversione in pixel è fatta qui, non con la
    /// trasformazione del Graphics: una traslazione aggiunta da chi disegna (ombre) vi si somma.
    /// </summary>
    public sealed class PolarGraphics
    {
        private readonly Graphics _Graphics;
        private readonly float _CenterR;
        private readonly PointF _Center;
        /// <summary>
        /// Pixel per unità di raggio
        /// </summary>
        private readonly float _Scale;

        internal PolarGraphics(Graphics g, float centerR, float maximumR, RectangleF dial)
        {
            _Graphics = g;
            _CenterR = centerR;
            _Center = new PointF(dial.X + dial.Width / 2f, dial.Y + dial.Height / 2f);
            _Scale = maximumR == centerR ? 0 : dial.Width / 2f / (maximumR - centerR);
        }

        public Graphics Graphics
        {
            get { return _Graphics; }
        }

        /// <summary>
        /// Punto a video: X verso destra (Est), Y verso il basso (Sud)
        /// </summary>
        public PointF ToPointF(PolarCoordinate coordinate)
        {
            if (coordinate.R == 0)
                return _Center;
            PointD point = coordinate.ToCartesianPointD();
            double factor = (coordinate.R - _CenterR) / coordinate.R * _Scale;
            return new PointF((float)(_Center.X + point.X * factor), (float)(_Center.Y - point.Y * factor));
        }

        public void DrawEllipse(Pen pen, PolarCoordinate center, float radius)
        {
            PointF point = ToPointF(center);
            float r = radius * _Scale;
            _Graphics.DrawEllipse(pen, point.X - r, point.Y - r, 2 * r, 2 * r);
        }

        public void FillEllipse(Brush brush, PolarCoordinate center, float radius)
        {
            PointF point = ToPointF(center);
            float r = radius * _Scale;
            _Graphics.FillEllipse(brush, point.X - r, point.Y - r, 2 * r, 2 * r);
        }

        public void DrawLine(Pen pen, PolarCoordinate a, PolarCoordinate b)
        {
            _Graphics.DrawLine(pen, ToPointF(a), ToPointF(b));
        }

        public void FillPolygon(Brush brush, PolarCoordinate[] points)
        {
            PointF[] pixels = new PointF[points.Length];
            for (int i = 0; i < points.Length; i++)
                pixels[i] = ToPointF(points[i]);
            _Graphics.FillPolygon(brush, pixels);
        }

        public void DrawCenteredString(string s, Font font, SolidBrush brush, PolarCoordinate point)
        {
            PointF center = ToPointF(point);
            SizeF size = _Graphics.MeasureString(s, font);
            _Graphics.DrawString(s, font, brush, center.X - size.Width / 2f, center.Y - size.Height / 2f);
        }
    }
}
