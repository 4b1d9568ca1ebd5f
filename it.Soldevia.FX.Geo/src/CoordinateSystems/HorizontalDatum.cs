/*
 * Wraps a ProjNET horizontal datum and exposes its seven-parameter shift to WGS84 as a
 * Wgs84ConversionInfo, copying the values field by field in both directions. For a projected
 * system it also holds the datum of the underlying geographic system, and the setter writes the
 * same parameters to both.
 */
using ProjNetCS = ProjNet.CoordinateSystems;

namespace it.Soldevia.FX.Geo.CoordinateSystems
{
    /// <summary>
    /// Datum orizzontale; i parametri verso WGS84 valgono per le trasformazioni create dopo averli impostati
    /// </summary>
    public class HorizontalDatum
    {
        ProjNetCS.HorizontalDatum datum;
        /// <summary>
        /// Null unless the owning system is projected; then it is the datum of that system's
        /// geographic part.
        /// </summary>
        ProjNetCS.HorizontalDatum geographicDatum;

        internal HorizontalDatum(ProjNetCS.HorizontalDatum datum, ProjNetCS.HorizontalDatum geographicDatum)
        {
            this.datum = datum;
            this.geographicDatum = geographicDatum;
        }

        public Wgs84ConversionInfo Wgs84Parameters
        {
            get
            {
                // Each read builds a new object, so editing the returned values changes nothing
                // until it is assigned back.
                ProjNetCS.Wgs84ConversionInfo info = datum.Wgs84Parameters;
                if (info == null)
                    return null;
                Wgs84ConversionInfo w = new Wgs84ConversionInfo();
                w.Dx = info.Dx;
                w.Dy = info.Dy;
                w.Dz = info.Dz;
                w.Ex = info.Ex;
                w.Ey = info.Ey;
                w.Ez = info.Ez;
                w.Ppm = info.Ppm;
                return w;
            }
            set
            {
                // Assigning null clears the parameters on the datum, and on geographicDatum when
                // that is set.
                ProjNetCS.Wgs84ConversionInfo info = value == null ? null
                    : new ProjNetCS.Wgs84ConversionInfo(value.Dx, value.Dy, value.Dz, value.Ex, value.Ey, value.Ez, value.Ppm);
                datum.Wgs84Parameters = info;
                if (geographicDatum != null)
                    geographicDatum.Wgs84Parameters = info;
            }
        }
    }
}
