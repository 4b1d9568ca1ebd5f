using System;
using System.Globalization;
using System.Text;

namespace it.Soldevia.FX.Geo.GeoData
{
    /// <summary>
    /// Latitudine in gradi decimali (positiva a Nord); NaN quando il GPS non ha un fix.
    /// </summary>
    public struct Latitude : IFormattable
    {
        private readonly double _DecimalDegrees;

        public Latitude(double decimalDegrees)
        {
            _DecimalDegrees = decimalDegrees;
        }

        public double DecimalDegrees
        {
            get { return _DecimalDegrees; }
        }

        /// <summary>
        /// H gradi, M primi, S secondi (dopo il punto i decimali), I emisfero N/S.
        /// Esempio: "HHMM.MMMM,I," dà "4530.1234,N," (formato NMEA).
        /// </summary>
        public string ToString(string format, IFormatProvider provider)
        {
            return DegreeFormatter.Format(_DecimalDegrees, format ?? "HH°MM'SS.SS\"I", provider, 'N', 'S');
        }

        public override string ToString()
        {
            return ToString(null, CultureInfo.CurrentCulture);
        }
    }

    /// <summary>
    /// Longitudine in gradi decimali (positiva a Est); NaN quando il GPS non ha un fix.
    /// </summary>
    public struct Longitude : IFormattable
    {
        private readonly double _DecimalDegrees;

        public Longitude(double decimalDegrees)
        {
            _DecimalDegrees = decimalDegrees;
        }

        public double DecimalDegrees
        {
            get { return _DecimalDegrees; }
        }

        /// <summary>
        /// Come Latitude.ToString, con emisfero E/W: "HHHMM.MMMM,I," dà "00912.3456,E,".
        /// </summary>
        public string ToString(string format, IFormatProvider provider)
        {
            return DegreeFormatter.Format(_DecimalDegrees, format ?? "HHH°MM'SS.SS\"I", provider, 'E', 'W');
        }

        public override string ToString()
        {
            return ToString(null, CultureInfo.CurrentCulture);
        }
    }

    /// <summary>
    /// Scrive gradi, primi e secondi secondo i codici H, M, S, I: il numero di lettere fissa le cifre,
    /// l'ultima unità presente porta i decimali e l'arrotondamento.
    /// </summary>
    internal static class DegreeFormatter
    {
        public static string Format(double decimalDegrees, string format, IFormatProvider provider, char positive, char negative)
        {
            if (double.IsNaN(decimalDegrees))
                return "NaN";

            char last = format.IndexOf('S') >= 0 ? 'S' : (format.IndexOf('M') >= 0 ? 'M' : 'H');
            int decimals = 0;
            int dot = format.IndexOf(last + "." + last, StringComparison.Ordinal);
            if (dot >= 0)
                for (int i = dot + 1; i < format.Length && (format[i] == '.' || format[i] == last); i++)
                    if (format[i] == last)
                        decimals++;

            // il valore è arrotondato sull'ultima unità, poi riportato a gradi e primi
            double units = last == 'S' ? 3600.0 : (last == 'M' ? 60.0 : 1.0);
            double total = Math.Round(Math.Abs(decimalDegrees) * units, decimals, MidpointRounding.AwayFromZero);
            double[] values = new double[3];
            values[0] = last == 'H' ? total : Math.Floor(total / units);
            total -= Math.Floor(total / units) * units;
            if (last == 'S')
            {
                values[1] = Math.Floor(total / 60.0);
                values[2] = total - values[1] * 60.0;
            }
            else
                values[1] = total;

            StringBuilder sb = new StringBuilder();
            if (decimalDegrees < 0 && format.IndexOf('I') < 0)
                sb.Append('-');
            for (int i = 0; i < format.Length; )
            {
                char c = format[i];
                if (c == 'H' || c == 'M' || c == 'S')
                {
                    int digits = 0;
                    while (i < format.Length && format[i] == c) { digits++; i++; }
                    string pattern = new string('0', digits);
                    if (c == last && decimals > 0)
                    {
                        pattern += "." + new string('0', decimals);
                        i += decimals + 1;
                    }
                    double value = values[c == 'H' ? 0 : (c == 'M' ? 1 : 2)];
                    sb.Append(value.ToString(pattern, provider));
                }
                else
                {
                    sb.Append(c == 'I' ? (decimalDegrees < 0 ? negative : positive) : c);
                    i++;
                }
            }
            return sb.ToString();
        }
    }
}
