/*
 * Models an area bounded by one outer ring and zero or more hole rings. Area, length and centroid
 * combine per-ring results, with holes counted negatively for area and centroid, and Locate checks
 * the shell first and then the holes. Ring winding does not matter, because areas are taken as
 * absolute values and each ring's centroid does not depend on the sign of its winding. The shell
 * must not be null, since nearly every member reads it without a check.
 */
using System;
using System.Collections.Generic;
using it.Soldevia.FX.Geo.Algorithm;

namespace it.Soldevia.FX.Geo.Geometries
{
    /// <summary>
    /// Poligono con guscio esterno ed eventuali buchi
    /// </summary>
    public class Polygon : Geometry
    {
        LinearRing shell;
        LinearRing[] holes;

        public Polygon(LinearRing shell)
            : this(shell, null)
        {
        }

        public Polygon(LinearRing shell, LinearRing[] holes)
        {
            this.shell = shell;
            // Null holes become an empty array, so the loops below never need a null check.
            this.holes = holes ?? new LinearRing[0];
        }

        public LinearRing Shell
        {
            get { return shell; }
        }

        public LinearRing[] InteriorRings
        {
            get { return holes; }
        }

        public override Coordinate Coordinate
        {
            get { return shell.Coordinate; }
        }

        public override Coordinate[] Coordinates
        {
            get
            {
                // Shell coordinates come first, followed by each hole's in order.
                List<Coordinate> all = new List<Coordinate>(shell.Coordinates);
                foreach (LinearRing h in holes)
                    all.AddRange(h.Coordinates);
                return all.ToArray();
            }
        }

        /// <summary>
        /// Area del guscio meno quella dei buchi
        /// </summary>
        public override double Area
        {
            get
            {
                // For a 10 by 10 shell with one 2 by 2 hole this gives 100 - 4 = 96.
                double a = Math.Abs(CGAlgorithms.SignedArea(shell.Coordinates));
                foreach (LinearRing h in holes)
                    a -= Math.Abs(CGAlgorithms.SignedArea(h.Coordinates));
                return a;
            }
        }

        /// <summary>
        /// Perimetro di tutti gli anelli
        /// </summary>
        public override double Length
        {
            get
            {
                double len = shell.Length;
                foreach (LinearRing h in holes)
                    len += h.Length;
                return len;
            }
        }

        public override GeoPoint Centroid
        {
            get
            {
                double sx = 0, sy = 0, sa = 0;
                // Holes enter with sign -1, so their area and weighted centroid are subtracted
                // from the shell's.
                AddRingCentroid(shell.Coordinates, 1, ref sx, ref sy, ref sa);
                foreach (LinearRing h in holes)
                    AddRingCentroid(h.Coordinates, -1, ref sx, ref sy, ref sa);
                if (sa > 0)
                    return new GeoPoint(sx / sa, sy / sa);
                // When the net area is not positive, for example with a degenerate shell, the
                // length-weighted centroid of the shell outline is returned instead.
                return shell.Centroid;
            }
        }

        /// <summary>
        /// Splits the ring into a fan of triangles from its first vertex: each cross product is
        /// twice a triangle's signed area, and each triangle's centroid is a third of its vertex
        /// sum. For the square (0,0),(2,0),(2,2),(0,2),(0,0) the crosses are 4, 4 and 0, so a2 = 8
        /// and cx = cy = 24, giving centroid (1,1) and area 4. Rings with fewer than 3 points or
        /// zero area add nothing.
        /// </summary>
        static void AddRingCentroid(Coordinate[] ring, int sign, ref double sx, ref double sy, ref double sa)
        {
            if (ring.Length < 3)
                return;
            Coordinate b = ring[0];
            double cx = 0, cy = 0, a2 = 0;
            for (int i = 1; i < ring.Length - 1; i++)
            {
                Coordinate p = ring[i];
                Coordinate q = ring[i + 1];
                double cross = (p.X - b.X) * (q.Y - b.Y) - (q.X - b.X) * (p.Y - b.Y);
                cx += cross * (b.X + p.X + q.X);
                cy += cross * (b.Y + p.Y + q.Y);
                a2 += cross;
            }
            if (a2 == 0)
                return;
            double area = Math.Abs(a2) / 2 * sign;
            // Dividing by 3 * a2 cancels the winding sign, so the ring centroid comes out the same
            // either way; it is then weighted by the signed area before being added to the sums.
            sx += cx / (3 * a2) * area;
            sy += cy / (3 * a2) * area;
            sa += area;
        }

        internal override int Dimension
        {
            get { return 2; }
        }

        internal override IEnumerable<Coordinate[]> Lines
        {
            get
            {
                yield return shell.Coordinates;
                foreach (LinearRing h in holes)
                    yield return h.Coordinates;
            }
        }

        internal override int Locate(Coordinate p)
        {
            int loc = CGAlgorithms.LocateInRing(p, shell.Coordinates);
            // Outside the shell, or on its boundary, the shell alone decides.
            if (loc != 2)
                return loc;
            foreach (LinearRing h in holes)
            {
                int lh = CGAlgorithms.LocateInRing(p, h.Coordinates);
                // A point that a hole reports as 1 is returned as 1; a point inside a hole (2) is
                // outside the polygon (0).
                if (lh == 1)
                    return 1;
                if (lh == 2)
                    return 0;
            }
            return 2;
        }

        internal override void GeometryChanged()
        {
            base.GeometryChanged();
            shell.GeometryChanged();
            foreach (LinearRing h in holes)
                h.GeometryChanged();
        }
    }
}
