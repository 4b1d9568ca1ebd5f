using System.Globalization;

namespace it.Soldevia.FX.Geo.CoordinateSystems
{
    /// <summary>
    /// Parametri della trasformazione a 7 parametri (Bursa-Wolf) verso WGS84:
    /// traslazioni in metri, rotazioni in secondi d'arco, scala in ppm
    /// </summary>
    public class Wgs84ConversionInfo
    {
        public double Dx { get; set; }
        public double Dy { get; set; }
        public double Dz { get; set; }
        public double Ex { get; set; }
        public double Ey { get; set; }
        public double Ez { get; set; }
        public double Ppm { get; set; }

        /// <summary>
        /// Testo WKT TOWGS84[dx,dy,dz,ex,ey,ez,ppm], rileggibile con CoordinateSystemWktReader.ParseWgs84Info
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "TOWGS84[{0:R},{1:R},{2:R},{3:R},{4:R},{5:R},{6:R}]",
                Dx, Dy, Dz, Ex, Ey, Ez, Ppm);
        }
    }
}
