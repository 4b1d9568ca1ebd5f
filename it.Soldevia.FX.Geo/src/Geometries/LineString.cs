/*
 * Represents a polyline as an ordered coordinate array. Length and centroid are built up over
 * consecutive point pairs, and Locate tests the point against each segment, treating the two ends
 * of an open line differently from its inside.
 */
using System;
using System.Collections.Generic;
using it.Soldevia.FX.Geo.Algorithm;

namespace it.Soldevia.FX.Geo.Geometries
{
    /// <summary>
    /// Spezzata
    /// </summary>
    public class LineString : Geometry
    {
        Coordinate[] points;

        public LineString(Coordinate[] pts)
        {
            // A null array becomes empty; with fewer than two points there is no segment, so
            // Length is 0.
            points = pts ?? new Coordinate[0];
        }

        public override Coordinate Coordinate
        {
            get { return points.Length > 0 ? points[0] : null; }
        }

        public override Coordinate[] Coordinates
        {
            // Returns the array the line holds, so callers that edit these coordinates edit the
            // line.
            get { return points; }
        }

        public override double Length
        {
            get
            {
                double len = 0;
                for (int i = 0; i < points.Length - 1; i++)
                    len += points[i].Distance(points[i + 1]);
                return len;
            }
        }

        /// <summary>
        /// Media dei punti medi dei lati pesata sulla loro lunghezza
        /// </summary>
        public override GeoPoint Centroid
        {
            get
            {
                double sx = 0, sy = 0, sw = 0;
                // Each segment adds its midpoint weighted by its length; for (0,0),(2,0),(2,2) the
                // midpoints (1,0) and (2,1) both weigh 2, giving (1.5, 0.5).
                for (int i = 0; i < points.Length - 1; i++)
                {
                    double w = points[i].Distance(points[i + 1]);
                    sx += (points[i].X + points[i + 1].X) / 2 * w;
                    sy += (points[i].Y + points[i + 1].Y) / 2 * w;
                    sw += w;
                }
                // A zero total length (no segments, or all points coincident) would divide by
                // zero, so the average of the points is used instead.
                if (sw > 0)
                    return new GeoPoint(sx / sw, sy / sw);
                return AverageOf(points);
            }
        }

        internal override int Dimension
        {
            get { return 1; }
        }

        internal override IEnumerable<Coordinate[]> Lines
        {
            get { yield return points; }
        }

        internal override int Locate(Coordinate p)
        {
            // A single point matches only itself; an empty line skips the loop and returns 0.
            if (points.Length == 1)
                return points[0].Equals2D(p) ? 2 : 0;
            for (int i = 0; i < points.Length - 1; i++)
            {
                if (CGAlgorithms.IsOnSegment(p, points[i], points[i + 1]))
                {
                    // On a closed line the first and last points coincide and count like any other
                    // point on it, returning 2; on an open line they return 1.
                    bool closed = points[0].Equals2D(points[points.Length - 1]);
                    if (!closed && (p.Equals2D(points[0]) || p.Equals2D(points[points.Length - 1])))
                        return 1;
                    return 2;
                }
            }
            return 0;
        }
    }
}
