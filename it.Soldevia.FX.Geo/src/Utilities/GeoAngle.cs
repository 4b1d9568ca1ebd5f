using System;
using System.Globalization;

namespace it.Soldevia.FX.Geo.Utilities
{
    /// <summary>
    /// Angolo in gradi decimali scritto come gradi, primi e secondi
    /// </summary>
    public struct GeoAngle
    {
        double decimalDegrees;

        public static GeoAngle FromDouble(double decimalDegrees)
        {
            GeoAngle a = new GeoAngle();
            a.decimalDegrees = decimalDegrees;
            return a;
        }

        /// <summary>
        /// Testo gradi/primi/secondi. Con un formato di due lettere (es. "NS", "WE") il segno è reso dalla
        /// prima lettera se positivo, dalla seconda se negativo.
        /// </summary>
        public string ToString(string format)
        {
            // centesimi di secondo interi, così 59.999" non diventa 60.00"
            long cs = (long)Math.Round(Math.Abs(decimalDegrees) * 360000);
            string text = string.Format(CultureInfo.InvariantCulture, "{0}°{1:00}'{2:00.00}\"",
                cs / 360000, cs / 6000 % 60, cs % 6000 / 100.0);
            if (format != null && format.Length == 2)
                return text + " " + (decimalDegrees < 0 ? format[1] : format[0]);
            return decimalDegrees < 0 ? "-" + text : text;
        }

        public override string ToString()
        {
            return ToString(null);
        }
    }
}
