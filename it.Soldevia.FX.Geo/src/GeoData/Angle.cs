/*
 * Small immutable value types for angles. Angle holds decimal degrees and converts to a Radian,
 * while Azimuth normalises any degree value into [0, 360) when it is constructed.
 */
using System;

namespace it.Soldevia.FX.Geo.GeoData
{
    /// <summary>
    /// Angolo in gradi decimali (rollio, beccheggio, prua del giro).
    /// </summary>
    public struct Angle
    {
        private readonly double _DecimalDegrees;

        public Angle(double decimalDegrees)
        {
            _DecimalDegrees = decimalDegrees;
        }

        public double DecimalDegrees
        {
            get { return _DecimalDegrees; }
        }

        public Radian ToRadians()
        {
            // Multiplies degrees by π/180, so 90 gives about 1.5708.
            return new Radian(_DecimalDegrees * Math.PI / 180.0);
        }

        /// <summary>
        /// Lets a plain double be passed wherever an Angle is expected, for example as the theta of
        /// a PolarCoordinate.
        /// </summary>
        public static implicit operator Angle(double decimalDegrees)
        {
            return new Angle(decimalDegrees);
        }
    }

    /// <summary>
    /// Angolo in radianti.
    /// </summary>
    public struct Radian
    {
        private readonly double _Value;

        public Radian(double value)
        {
            _Value = value;
        }

        public double Value
        {
            get { return _Value; }
        }
    }

    /// <summary>
    /// Direzione in gradi da Nord in senso orario, ricondotta a [0, 360).
    /// </summary>
    public struct Azimuth
    {
        public static readonly Azimuth North = new Azimuth(0);
        public static readonly Azimuth East = new Azimuth(90);

        private readonly double _DecimalDegrees;

        public Azimuth(double decimalDegrees)
        {
            // C# % keeps the sign of the dividend, so -30 % 360 is -30 and becomes 330, while 725
            // gives 5. NaN stays NaN because the comparison is false.
            double value = decimalDegrees % 360.0;
            if (value < 0)
                value += 360.0;
            _DecimalDegrees = value;
        }

        public double DecimalDegrees
        {
            get { return _DecimalDegrees; }
        }
    }
}
