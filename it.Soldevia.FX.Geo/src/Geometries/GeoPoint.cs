/*
 * Point geometry that wraps a single Coordinate, held by reference as passed in. It supplies what
 * Geometry's generic algorithms need: dimension 0, no edge sequences, and a location test based on
 * exact 2D equality.
 */
namespace it.Soldevia.FX.Geo.Geometries
{
    /// <summary>
    /// Geometria puntuale
    /// </summary>
    public class GeoPoint : Geometry
    {
        Coordinate coordinate;

        public GeoPoint(Coordinate c)
        {
            // The caller's Coordinate object is kept, so Apply and any direct edits to it move
            // this point.
            coordinate = c;
        }

        public GeoPoint(double x, double y)
            : this(new Coordinate(x, y))
        {
        }

        public double X
        {
            get { return coordinate.X; }
        }

        public double Y
        {
            get { return coordinate.Y; }
        }

        public override Coordinate Coordinate
        {
            get { return coordinate; }
        }

        public override Coordinate[] Coordinates
        {
            get { return new Coordinate[] { coordinate }; }
        }

        public override GeoPoint Centroid
        {
            // Returns a new point at the same X and Y, dropping Z.
            get { return new GeoPoint(X, Y); }
        }

        internal override int Dimension
        {
            get { return 0; }
        }

        internal override int Locate(Coordinate p)
        {
            // Only an exact X/Y match counts, and it is reported as interior (2), never as
            // boundary (1).
            return coordinate.Equals2D(p) ? 2 : 0;
        }
    }
}
