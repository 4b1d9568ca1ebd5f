using System;
using System.Globalization;

namespace it.Soldevia.FX.GPS.Nmea
{
    /// <summary>
    /// Frase NMEA 0183: "$" indirizzo, campi separati da virgole, "*" e checksum esadecimale
    /// (XOR dei caratteri tra "$" e "*"). Il checksum, se presente, deve essere giusto.
    /// </summary>
    public class NmeaSentence
    {
        public static readonly CultureInfo NmeaCultureInfo = CultureInfo.InvariantCulture;

        private readonly string[] _Fields;

        private NmeaSentence(string[] fields)
        {
            _Fields = fields;
        }

        /// <summary>
        /// Restituisce null se la riga non è una frase NMEA o il checksum è sbagliato
        /// </summary>
        internal static NmeaSentence Parse(string line)
        {
            if (line == null)
                return null;
            int start = line.IndexOf('$');
            if (start < 0)
                return null;
            int end = line.IndexOf('*', start);
            string body = end < 0 ? line.Substring(start + 1).Trim() : line.Substring(start + 1, end - start - 1);

            if (end >= 0)
            {
                int checksum = 0;
                foreach (char c in body)
                    checksum ^= c;
                int expected;
                string hex = line.Substring(end + 1).Trim();
                if (hex.Length < 2 || !int.TryParse(hex.Substring(0, 2), NumberStyles.AllowHexSpecifier, NmeaCultureInfo, out expected) || expected != checksum)
                    return null;
            }

            string[] fields = body.Split(',');
            if (fields[0].Length < 3)
                return null;
            return new NmeaSentence(fields);
        }

        /// <summary>
        /// Due lettere del trasmettitore ("GP", "SD", "HE"); "P" per le frasi proprietarie
        /// </summary>
        internal string Talker
        {
            get { return _Fields[0].StartsWith("P", StringComparison.Ordinal) ? "P" : _Fields[0].Substring(0, 2); }
        }

        /// <summary>
        /// Tipo di frase ("GGA", "DBT"); l'indirizzo intero per le proprietarie ("PASHR")
        /// </summary>
        internal string SentenceType
        {
            get { return Talker == "P" ? _Fields[0] : _Fields[0].Substring(2); }
        }

        /// <summary>
        /// Campi dopo l'indirizzo: Fields[1] è il primo
        /// </summary>
        internal string[] Fields
        {
            get { return _Fields; }
        }

        /// <summary>
        /// Campo numerico; NaN se manca o è vuoto
        /// </summary>
        internal double GetDouble(int index)
        {
            double value;
            if (index < _Fields.Length && double.TryParse(_Fields[index], NumberStyles.Float, NmeaCultureInfo, out value))
                return value;
            return double.NaN;
        }

        internal string GetString(int index)
        {
            return index < _Fields.Length ? _Fields[index] : "";
        }
    }
}
