namespace it.Soldevia.FX.Geo.CoordinateSystems
{
    /// <summary>
    /// Sistema di coordinate
    /// </summary>
    public interface ICoordinateSystem
    {
        /// <summary>
        /// Codice dell'autorità (es. EPSG), -1 se assente
        /// </summary>
        long AuthorityCode { get; }
    }
}
