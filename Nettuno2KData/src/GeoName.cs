/*
 * Holds one place from a tab-separated list. The line constructor parses it, ToString shows Name,
 * and CompareByName sorts places by their ASCII name.
 */
using System;
using System.Globalization;

namespace Nettuno2K.Data
{
    /// <summary>
    /// Località dell'elenco GeoNames.txt: una riga con nome, nome ASCII, latitudine e longitudine
    /// (gradi decimali WGS84, punto decimale) separati da tabulazione.
    /// </summary>
    public class GeoName
    {
        public GeoName()
        {
        }

        /// <summary>
        /// Fields are read by position. "Roma\tRoma\t41.9\t12.5" gives Latitude 41.9 on any locale.
        /// Fewer than four fields throws, and extra fields are ignored.
        /// </summary>
        public GeoName(string line)
        {
            string[] campi = line.Split('\t');
            Name = campi[0];
            AsciiName = campi[1];
            Latitude = double.Parse(campi[2], CultureInfo.InvariantCulture);
            Longitude = double.Parse(campi[3], CultureInfo.InvariantCulture);
        }

        public string Name { get; set; }
        public string AsciiName { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// The comparison is ordinal and ignores case, so "rome" equals "Rome"; Name plays no part.
        /// </summary>
        public static Comparison<GeoName> CompareByName = new Comparison<GeoName>
            (
            delegate(GeoName g1, GeoName g2)
            {
                return string.Compare(g1.AsciiName, g2.AsciiName, StringComparison.OrdinalIgnoreCase);
            }
            );
    }
}
