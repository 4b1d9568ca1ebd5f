namespace it.Soldevia.FX.Geo.Geometries
{
    /// <summary>
    /// Operazione applicata a ogni coordinata di una geometria
    /// </summary>
    public interface ICoordinateFilter
    {
        void Filter(Coordinate coord);
    }
}
