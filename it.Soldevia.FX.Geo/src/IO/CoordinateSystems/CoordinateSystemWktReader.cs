using System;
using System.Globalization;
using it.Soldevia.FX.Geo.CoordinateSystems;
using ProjNetCS = ProjNet.CoordinateSystems;
using ProjNetIO = ProjNet.IO.CoordinateSystems;

namespace it.Soldevia.FX.Geo.IO.CoordinateSystems
{
    /// <summary>
    /// Lettura dei sistemi di coordinate in WKT (tramite ProjNET) e dei parametri TOWGS84
    /// </summary>
    public static class CoordinateSystemWktReader
    {
        /// <summary>
        /// I sistemi geografici e proiettati diventano HorizontalCoordinateSystem; gli altri oggetti WKT restano quelli di ProjNET
        /// </summary>
        public static object Parse(string wkt)
        {
            object info = ProjNetIO.CoordinateSystemWktReader.Parse(wkt);
            ProjNetCS.HorizontalCoordinateSystem horizontal = info as ProjNetCS.HorizontalCoordinateSystem;
            if (horizontal != null)
                return new HorizontalCoordinateSystem(horizontal);
            return info;
        }

        /// <summary>
        /// Legge "TOWGS84[dx,dy,dz,ex,ey,ez,ppm]" o il semplice elenco di 3 o 7 numeri; null se il testo non è valido
        /// </summary>
        public static Wgs84ConversionInfo ParseWgs84Info(string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            string s = text.Trim();
            if (s.StartsWith("TOWGS84", StringComparison.OrdinalIgnoreCase))
                s = s.Substring(7).Trim();
            s = s.TrimStart('[', '(').TrimEnd(']', ')');
            string[] parts = s.Split(',');
            if (parts.Length != 3 && parts.Length != 7)
                return null;
            double[] v = new double[7];
            for (int i = 0; i < parts.Length; i++)
                if (!double.TryParse(parts[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out v[i]))
                    return null;
            Wgs84ConversionInfo info = new Wgs84ConversionInfo();
            info.Dx = v[0];
            info.Dy = v[1];
            info.Dz = v[2];
            info.Ex = v[3];
            info.Ey = v[4];
            info.Ez = v[5];
            info.Ppm = v[6];
            return info;
        }
    }
}
