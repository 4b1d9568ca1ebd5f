/*
 * Combines an array of child geometries into one geometry whose measures come from its parts.
 * Coordinates are joined in part order, length and area are summed, and dimension and location
 * take the highest value any part reports. The three multi types below only narrow the element
 * type their constructor accepts, and the writer in this document picks their type codes by
 * runtime type. Change notifications pass from the collection down to every part.
 */
using System.Collections.Generic;

namespace it.Soldevia.FX.Geo.Geometries
{
    /// <summary>
    /// Collezione di geometrie (base delle geometrie multiple)
    /// </summary>
    public class GeometryCollection : Geometry
    {
        Geometry[] geometries;

        public GeometryCollection(Geometry[] geometries)
        {
            // A null array becomes an empty one, so the loops never need a null check; an empty
            // collection reports a null Coordinate, no coordinates, and zero length, area and
            // dimension.
            this.geometries = geometries ?? new Geometry[0];
        }

        /// <summary>
        /// Returns the array the collection holds, not a copy, so replacing an element changes this
        /// collection.
        /// </summary>
        public Geometry[] Geometries
        {
            get { return geometries; }
        }

        public override Coordinate Coordinate
        {
            // Only the first part is consulted, and its own Coordinate can still be null if that
            // part is empty.
            get { return geometries.Length > 0 ? geometries[0].Coordinate : null; }
        }

        public override Coordinate[] Coordinates
        {
            get
            {
                List<Coordinate> all = new List<Coordinate>();
                foreach (Geometry g in geometries)
                    all.AddRange(g.Coordinates);
                return all.ToArray();
            }
        }

        public override double Length
        {
            get
            {
                double len = 0;
                foreach (Geometry g in geometries)
                    len += g.Length;
                return len;
            }
        }

        public override double Area
        {
            get
            {
                double a = 0;
                foreach (Geometry g in geometries)
                    a += g.Area;
                return a;
            }
        }

        internal override int Dimension
        {
            get
            {
                int d = 0;
                // An empty collection yields 0.
                foreach (Geometry g in geometries)
                    if (g.Dimension > d)
                        d = g.Dimension;
                return d;
            }
        }

        internal override void GetComponents(List<Geometry> list)
        {
            foreach (Geometry g in geometries)
                g.GetComponents(list);
        }

        /// <summary>
        /// Keeps the highest code any part returns, so a higher code on one part outranks a miss or
        /// a lower code on another; with no parts the result is 0.
        /// </summary>
        internal override int Locate(Coordinate p)
        {
            int loc = 0;
            foreach (Geometry g in geometries)
            {
                int l = g.Locate(p);
                if (l > loc)
                    loc = l;
            }
            return loc;
        }

        internal override void GeometryChanged()
        {
            // The collection's own notification runs before its parts are notified.
            base.GeometryChanged();
            foreach (Geometry g in geometries)
                g.GeometryChanged();
        }
    }

    public class MultiPoint : GeometryCollection
    {
        public MultiPoint(GeoPoint[] points)
            : base(points)
        {
        }
    }

    public class MultiLineString : GeometryCollection
    {
        public MultiLineString(LineString[] lines)
            : base(lines)
        {
        }
    }

    public class MultiPolygon : GeometryCollection
    {
        public MultiPolygon(Polygon[] polygons)
            : base(polygons)
        {
        }
    }
}
