using System.Collections.Generic;

namespace it.Soldevia.FX.Geo.Geometries
{
    /// <summary>
    /// Spezzata chiusa (anello di un poligono); la chiusura è a cura del chiamante
    /// </summary>
    public class LinearRing : LineString
    {
        public LinearRing(Coordinate[] pts)
            : base(pts)
        {
        }

        public LinearRing(IList<Coordinate> pts)
            : base(new List<Coordinate>(pts).ToArray())
        {
        }
    }
}
