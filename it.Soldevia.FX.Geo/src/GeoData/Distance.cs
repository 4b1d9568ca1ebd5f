/*
 * Immutable distance value that carries its unit, metres or centimetres. ToMeters converts using a
 * per-unit factor, and formatting writes the number in the requested format followed by the unit's
 * abbreviation.
 */
using System;
using System.Globalization;

namespace it.Soldevia.FX.Geo.GeoData
{
    public enum DistanceUnit
    {
        Meter,
        Centimeter
    }

    /// <summary>
    /// Distanza (profondità, quota) con la sua unità di misura.
    /// </summary>
    public struct Distance : IFormattable
    {
        private readonly double _Value;
        private readonly DistanceUnit _Units;

        public Distance(double value, DistanceUnit units)
        {
            _Value = value;
            _Units = units;
        }

        public double Value
        {
            get { return _Value; }
        }

        public DistanceUnit Units
        {
            get { return _Units; }
        }

        public Distance ToMeters()
        {
            // Multiplies by the metres-per-unit factor, so 250 cm becomes 2.5 m. A value already
            // in metres comes back unchanged in a new struct.
            return new Distance(_Value * MetersPerUnit(_Units), DistanceUnit.Meter);
        }

        private static double MetersPerUnit(DistanceUnit units)
        {
            // Any unit other than Centimeter, including an undefined enum value, is treated as
            // metres here and in Abbreviation.
            return units == DistanceUnit.Centimeter ? 0.01 : 1.0;
        }

        private static string Abbreviation(DistanceUnit units)
        {
            return units == DistanceUnit.Centimeter ? "cm" : "m";
        }

        /// <summary>
        /// Il formato numerico si applica al valore, seguito dall'unità: ToString("N", it-IT) dà "12,35 m".
        /// </summary>
        public string ToString(string format, IFormatProvider provider)
        {
            // A null format falls back to "0.##", which drops trailing zeros: 12.5 prints as "12.5
            // m" and 12.345 as "12.35 m" in the invariant culture.
            return _Value.ToString(format ?? "0.##", provider) + " " + Abbreviation(_Units);
        }

        public override string ToString()
        {
            return ToString(null, CultureInfo.CurrentCulture);
        }
    }
}
