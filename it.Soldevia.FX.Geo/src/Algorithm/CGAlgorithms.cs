using System;
using it.Soldevia.FX.Geo.Geometries;

namespace it.Soldevia.FX.Geo.Algorithm
{
    /// <summary>
    /// Algoritmi di geometria computazionale
    /// </summary>
    public static class CGAlgorithms
    {
        /// <summary>
        /// Posizione di q rispetto al vettore p1 -> p2: 1 a sinistra, -1 a destra, 0 allineato
        /// </summary>
        public static int OrientationIndex(Coordinate p1, Coordinate p2, Coordinate q)
        {
            double cross = (p2.X - p1.X) * (q.Y - p1.Y) - (p2.Y - p1.Y) * (q.X - p1.X);
            return Math.Sign(cross);
        }

        internal static bool IsOnSegment(Coordinate p, Coordinate a, Coordinate b)
        {
            return OrientationIndex(a, b, p) == 0
                && p.X >= Math.Min(a.X, b.X) && p.X <= Math.Max(a.X, b.X)
                && p.Y >= Math.Min(a.Y, b.Y) && p.Y <= Math.Max(a.Y, b.Y);
        }

        /// <summary>
        /// Incontro tra i segmenti p1-p2 e q1-q2: 0 nessuno, 1 contatto in un estremo o sovrapposizione, 2 incrocio
        /// </summary>
        internal static int SegmentIntersection(Coordinate p1, Coordinate p2, Coordinate q1, Coordinate q2)
        {
            int o1 = OrientationIndex(p1, p2, q1);
            int o2 = OrientationIndex(p1, p2, q2);
            int o3 = OrientationIndex(q1, q2, p1);
            int o4 = OrientationIndex(q1, q2, p2);
            if (o1 * o2 < 0 && o3 * o4 < 0)
                return 2;
            if (IsOnSegment(q1, p1, p2) || IsOnSegment(q2, p1, p2) || IsOnSegment(p1, q1, q2) || IsOnSegment(p2, q1, q2))
                return 1;
            return 0;
        }

        internal static double DistancePointSegment(Coordinate p, Coordinate a, Coordinate b)
        {
            double dx = b.X - a.X;
            double dy = b.Y - a.Y;
            double len2 = dx * dx + dy * dy;
            if (len2 == 0)
                return p.Distance(a);
            double r = ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len2;
            if (r <= 0)
                return p.Distance(a);
            if (r >= 1)
                return p.Distance(b);
            return Math.Abs((p.X - a.X) * dy - (p.Y - a.Y) * dx) / Math.Sqrt(len2);
        }

        /// <summary>
        /// Area con segno di un anello (positiva se antiorario)
        /// </summary>
        internal static double SignedArea(Coordinate[] ring)
        {
            double sum = 0;
            for (int i = 0; i < ring.Length; i++)
            {
                Coordinate q = ring[(i + 1) % ring.Length];
                sum += ring[i].X * q.Y - q.X * ring[i].Y;
            }
            return sum / 2;
        }

        /// <summary>
        /// Posizione di p rispetto a un anello (chiuso o no): 0 fuori, 1 sul bordo, 2 dentro
        /// </summary>
        internal static int LocateInRing(Coordinate p, Coordinate[] ring)
        {
            bool inside = false;
            for (int i = 0; i < ring.Length; i++)
            {
                Coordinate a = ring[i];
                Coordinate b = ring[(i + 1) % ring.Length];
                if (IsOnSegment(p, a, b))
                    return 1;
                if ((a.Y > p.Y) != (b.Y > p.Y)
                    && p.X < a.X + (p.Y - a.Y) * (b.X - a.X) / (b.Y - a.Y))
                    inside = !inside;
            }
            return inside ? 2 : 0;
        }
    }
}
