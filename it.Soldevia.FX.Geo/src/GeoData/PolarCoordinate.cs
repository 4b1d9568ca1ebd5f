using System;

namespace it.Soldevia.FX.Geo.GeoData
{
    /// <summary>
    /// Verso in cui cresce l'angolo di una coordinata polare a partire dalla sua origine.
    /// Clock: da Nord in senso orario; MathCartesian: da Est in senso antiorario.
    /// </summary>
    public enum PolarCoordinateOrientation
    {
        Clockwise,
        MathCartesian,
        Clock
    }

    /// <summary>
    /// Punto cartesiano: X verso Est, Y verso Nord.
    /// </summary>
    public struct PointD
    {
        private double _X;
        private double _Y;

        public PointD(double x, double y)
        {
            _X = x;
            _Y = y;
        }

        public double X
        {
            get { return _X; }
            set { _X = value; }
        }

        public double Y
        {
            get { return _Y; }
            set { _Y = value; }
        }
    }

    /// <summary>
    /// Coordinata polare: raggio R e angolo Theta (gradi) misurato dall'azimut di origine nel verso dato.
    /// Senza origine l'angolo parte da Nord in senso orario.
    /// </summary>
    public struct PolarCoordinate
    {
        public static readonly PolarCoordinate Empty = new PolarCoordinate(0, 0);

        private readonly float _R;
        private readonly Angle _Theta;
        private readonly Azimuth _Origin;
        private readonly PolarCoordinateOrientation _Orientation;

        public PolarCoordinate(float r, Angle theta)
            : this(r, theta, Azimuth.North, PolarCoordinateOrientation.Clockwise)
        {
        }

        public PolarCoordinate(float r, Angle theta, Azimuth origin, PolarCoordinateOrientation orientation)
        {
            _R = r;
            _Theta = theta;
            _Origin = origin;
            _Orientation = orientation;
        }

        public float R
        {
            get { return _R; }
        }

        /// <summary>
        /// Punto cartesiano (X Est, Y Nord): con origine Nord e verso orario x = r·sinθ, y = r·cosθ.
        /// </summary>
        public PointD ToCartesianPointD()
        {
            // angolo matematico (da Est, antiorario) della direzione di origine
            double origin = 90.0 - _Origin.DecimalDegrees;
            double angle = _Orientation == PolarCoordinateOrientation.MathCartesian
                ? origin + _Theta.DecimalDegrees
                : origin - _Theta.DecimalDegrees;
            double radians = angle * Math.PI / 180.0;
            return new PointD(_R * Math.Cos(radians), _R * Math.Sin(radians));
        }
    }
}
