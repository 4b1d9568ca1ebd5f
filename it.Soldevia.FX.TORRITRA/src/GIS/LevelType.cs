/*
 * Lists the five layer kinds; the later members are extra names that reuse those five values.
 */
namespace it.Soldevia.FX.TORRITRA.GIS
{
    /// <summary>
    /// Il tipo di livello
    /// </summary>
    public enum LevelType
    {
        Point,
        LineString,
        Polygon,
        Raster,
        Table,
        /// <summary>
        /// Each alias compares equal to its target, so Arc == LineString.
        /// </summary>
        Line = LineString, Lines = LineString, Arc = LineString, Elements = Point, Vertex = Point,
        Areas = Polygon, Surface = Polygon, Image = Raster, Immagini = Raster, Area = Raster
    }
}
