namespace it.Soldevia.FX.TORRITRA.GIS
{
    /// <summary>
    /// Il tipo di livello
    /// </summary>
    public enum LevelType
    {
        /// <summary>
        /// Values are numbered implicitly from 0, so inserting a member shifts later ones.
        /// </summary>
        Point,
        LineString,
        Polygon,
        Raster,
        Table
    }
}
