using ProjNetCS = ProjNet.CoordinateSystems;

namespace it.Soldevia.FX.Geo.CoordinateSystems
{
    /// <summary>
    /// Sistema di coordinate orizzontale (geografico o proiettato) letto da WKT
    /// </summary>
    public class HorizontalCoordinateSystem : ICoordinateSystem
    {
        ProjNetCS.HorizontalCoordinateSystem system;
        HorizontalDatum datum;

        internal HorizontalCoordinateSystem(ProjNetCS.HorizontalCoordinateSystem system)
        {
            this.system = system;
            ProjNetCS.ProjectedCoordinateSystem projected = system as ProjNetCS.ProjectedCoordinateSystem;
            // il proiettato porta il datum anche nel suo sistema geografico: si aggiornano entrambi
            datum = new HorizontalDatum(system.HorizontalDatum,
                projected != null ? projected.GeographicCoordinateSystem.HorizontalDatum : null);
        }

        internal ProjNetCS.HorizontalCoordinateSystem System
        {
            get { return system; }
        }

        public HorizontalDatum HorizontalDatum
        {
            get { return datum; }
        }

        public long AuthorityCode
        {
            get { return system.AuthorityCode; }
        }

        public override string ToString()
        {
            return system.WKT;
        }
    }
}
