/*
 * Abstract base for all geometries that implements centroid, envelope, spatial predicates,
 * distance, equality and union generically. These rely on a few members each subclass provides:
 * Coordinates, Dimension, Lines, Locate and GetComponents. GetComponents splits a geometry into
 * simple parts, and each predicate tests part against part after a cheap check on the cached
 * envelope. The envelope is computed lazily from Coordinates and cleared by GeometryChanged, which
 * Apply calls after changing coordinates. Code that edits coordinates any other way has to call
 * GeometryChanged itself, or MBR stays stale.
 */
using System;
using System.Collections.Generic;
using it.Soldevia.FX.Geo.Algorithm;
using it.Soldevia.FX.Geo.IO;

namespace it.Soldevia.FX.Geo.Geometries
{
    /// <summary>
    /// Geometria base: punti, linee, poligoni e loro collezioni
    /// </summary>
    public abstract class Geometry
    {
        /// <summary>
        /// Holds the cached envelope. It is null until first requested and again after
        /// GeometryChanged.
        /// </summary>
        Envelope mbr;

        #region Proprietà

        /// <summary>
        /// Primo vertice
        /// </summary>
        public abstract Coordinate Coordinate { get; }

        /// <summary>
        /// Tutti i vertici (per i poligoni il guscio seguito dai buchi)
        /// </summary>
        public abstract Coordinate[] Coordinates { get; }

        /// <summary>
        /// Counts the vertices by building the Coordinates array; for GeoPoint that allocates a
        /// one-element array on every call.
        /// </summary>
        public virtual int CountPoints
        {
            get { return Coordinates.Length; }
        }

        /// <summary>
        /// Returns zero here. Centroid uses Length and Area as weights, so a part whose type keeps
        /// these at zero carries no weight.
        /// </summary>
        public virtual double Length
        {
            get { return 0; }
        }

        public virtual double Area
        {
            get { return 0; }
        }

        /// <summary>
        /// Baricentro: pesato sull'area per i poligoni, sulla lunghezza per le linee
        /// </summary>
        public virtual GeoPoint Centroid
        {
            get
            {
                // Only parts of the highest dimension count. For a collection holding a polygon
                // and a point, the point is ignored.
                List<Geometry> parts = new List<Geometry>();
                GetComponents(parts);
                int dim = 0;
                foreach (Geometry g in parts)
                    dim = Math.Max(dim, g.Dimension);
                double sx = 0, sy = 0, sw = 0;
                foreach (Geometry g in parts)
                {
                    if (g.Dimension != dim)
                        continue;
                    // Parts are weighted by area for surfaces, length for lines and 1 for points.
                    // Two lines of length 1 and 3 with centroids at x 0 and x 4 give x = (0·1 +
                    // 4·3) / 4 = 3.
                    double w = dim == 2 ? g.Area : dim == 1 ? g.Length : 1;
                    GeoPoint c = g.Centroid;
                    sx += c.X * w;
                    sy += c.Y * w;
                    sw += w;
                }
                // A zero total weight, as for degenerate lines or an empty part list, falls back
                // to the plain mean of all vertices. With no vertices at all, the result is null.
                if (sw > 0)
                    return new GeoPoint(sx / sw, sy / sw);
                return AverageOf(Coordinates);
            }
        }

        /// <summary>
        /// Rettangolo di ingombro (copia)
        /// </summary>
        public Envelope MBR
        {
            // Returns a copy so callers cannot alter the cached box.
            get { return MBRInternal.Clone(); }
        }

        /// <summary>
        /// Rettangolo di ingombro in cache; si azzera quando le coordinate cambiano con Apply
        /// </summary>
        public Envelope MBRInternal
        {
            get
            {
                // Built once from all vertices. A geometry without vertices gets a null envelope,
                // which fails every AnyInteract test.
                if (mbr == null)
                {
                    Envelope e = new Envelope();
                    foreach (Coordinate c in Coordinates)
                        e.ExpandToInclude(c);
                    mbr = e;
                }
                return mbr;
            }
        }

        /// <summary>
        /// A free slot for the caller; nothing in this class reads it.
        /// </summary>
        public object UserData { get; set; }

        /// <summary>
        /// 0 punti, 1 linee, 2 aree
        /// </summary>
        internal abstract int Dimension { get; }

        /// <summary>
        /// Sequenze di vertici che formano i lati (linee e anelli)
        /// </summary>
        internal virtual IEnumerable<Coordinate[]> Lines
        {
            // The default yields no sequences. This makes the edge loops below do nothing and
            // makes DistanceToVertex fall back to vertices.
            get { yield break; }
        }

        #endregion

        #region Predicati

        public bool Contains(Geometry g)
        {
            // The envelope test rejects disjoint and empty geometries before any part-by-part
            // work.
            if (g == null || !MBRInternal.AnyInteract(g.MBRInternal))
                return false;
            List<Geometry> mine = new List<Geometry>();
            List<Geometry> others = new List<Geometry>();
            GetComponents(mine);
            g.GetComponents(others);
            // Every part of g must lie inside one single part of this geometry. A part of g that
            // spans two adjacent parts of this geometry is reported as not contained.
            foreach (Geometry b in others)
            {
                bool inside = false;
                foreach (Geometry a in mine)
                {
                    if (a.ContainsSimple(b))
                    {
                        inside = true;
                        break;
                    }
                }
                if (!inside)
                    return false;
            }
            // An argument with no parts is not contained.
            return others.Count > 0;
        }

        public bool Intersects(Geometry g)
        {
            if (g == null || !MBRInternal.AnyInteract(g.MBRInternal))
                return false;
            List<Geometry> mine = new List<Geometry>();
            List<Geometry> others = new List<Geometry>();
            GetComponents(mine);
            g.GetComponents(others);
            // Returns true as soon as any pair of parts intersects.
            foreach (Geometry a in mine)
                foreach (Geometry b in others)
                    if (a.IntersectsSimple(b))
                        return true;
            return false;
        }

        /// <summary>
        /// Distanza minima tra le due geometrie (0 se si toccano)
        /// </summary>
        public double Distance(Geometry g)
        {
            // Touching or overlapping geometries are at distance 0. This also covers one geometry
            // lying inside another, where no vertex-to-edge distance would be zero.
            if (Intersects(g))
                return 0;
            List<Geometry> mine = new List<Geometry>();
            List<Geometry> others = new List<Geometry>();
            GetComponents(mine);
            g.GetComponents(others);
            // If either side has no parts or vertices, the result stays double.MaxValue.
            double min = double.MaxValue;
            foreach (Geometry a in mine)
            {
                foreach (Geometry b in others)
                {
                    // Checks every vertex of one part against the edges of the other, and then the
                    // reverse. For segments that do not cross, which Intersects has already ruled
                    // out, the smallest of these distances is the segment-to-segment distance.
                    foreach (Coordinate p in a.Coordinates)
                        min = Math.Min(min, b.DistanceToVertex(p));
                    foreach (Coordinate p in b.Coordinates)
                        min = Math.Min(min, a.DistanceToVertex(p));
                }
            }
            return min;
        }

        /// <summary>
        /// Uguaglianza esatta: stesso tipo, stessa struttura, stesse coordinate
        /// </summary>
        public bool Equals(Geometry g)
        {
            if (g == null)
                return false;
            if (ReferenceEquals(this, g))
                return true;
            // Compares the WKB encodings byte by byte, so type, part order, vertex order and each
            // coordinate must all match. A ring that starts at a different vertex is not equal.
            byte[] a = ToBinary();
            byte[] b = g.ToBinary();
            if (a.Length != b.Length)
                return false;
            for (int i = 0; i < a.Length; i++)
                if (a[i] != b[i])
                    return false;
            return true;
        }

        /// <summary>
        /// Unione di geometrie dello stesso genere (punti o linee) in una collezione multipla
        /// </summary>
        public Geometry Union(Geometry g)
        {
            List<Geometry> parts = new List<Geometry>();
            GetComponents(parts);
            if (g != null)
                g.GetComponents(parts);
            // TrueForAll is true on an empty list, so with no parts at all an empty
            // MultiLineString is returned. Mixing points and lines, or including any other kind of
            // part, reaches the exception.
            if (parts.TrueForAll(p => p is LineString))
                return new MultiLineString(parts.ConvertAll(p => (LineString)p).ToArray());
            if (parts.TrueForAll(p => p is GeoPoint))
                return new MultiPoint(parts.ConvertAll(p => (GeoPoint)p).ToArray());
            throw new NotSupportedException("Union is supported for points and lines only");
        }

        /// <summary>
        /// Applica il filtro a tutte le coordinate (modificandole) e azzera l'ingombro in cache
        /// </summary>
        public void Apply(ICoordinateFilter filter)
        {
            // The filter changes the Coordinate objects returned by Coordinates; for GeoPoint
            // these are the stored instances.
            foreach (Coordinate c in Coordinates)
                filter.Filter(c);
            // Clears the cached envelope so that the next MBR reflects the new positions.
            GeometryChanged();
        }

        /// <summary>
        /// Geometria in formato WKB (leggibile con WKBReader)
        /// </summary>
        public byte[] ToBinary()
        {
            return new WKBWriter().Write(this);
        }

        #endregion

        #region Supporto

        internal virtual void GeometryChanged()
        {
            // Any override has to keep clearing mbr, or MBR goes stale after Apply.
            mbr = null;
        }

        /// <summary>
        /// Aggiunge le parti semplici (punto, linea, poligono)
        /// </summary>
        internal virtual void GetComponents(List<Geometry> list)
        {
            // The default treats the geometry as one simple part.
            list.Add(this);
        }

        /// <summary>
        /// Posizione di un punto rispetto a una geometria semplice: 0 esterno, 1 bordo, 2 interno
        /// </summary>
        internal abstract int Locate(Coordinate p);

        internal double DistanceToVertex(Coordinate p)
        {
            // Finds the minimum distance from p to any edge segment. A sequence with a single
            // vertex contributes no segment.
            double min = double.MaxValue;
            bool any = false;
            foreach (Coordinate[] line in Lines)
            {
                for (int i = 0; i < line.Length - 1; i++)
                {
                    min = Math.Min(min, CGAlgorithms.DistancePointSegment(p, line[i], line[i + 1]));
                    any = true;
                }
            }
            // When there are no segments at all, as for points, the nearest vertex is used
            // instead. With no vertices either, the result is double.MaxValue.
            if (!any)
                foreach (Coordinate c in Coordinates)
                    min = Math.Min(min, p.Distance(c));
            return min;
        }

        bool IntersectsSimple(Geometry b)
        {
            // Checks the parts' envelopes first. After that, the fallback below tests only the
            // first vertex of each part, which is enough once no edges meet.
            if (!MBRInternal.AnyInteract(b.MBRInternal))
                return false;
            // Any positive SegmentIntersection result for an edge pair counts as an intersection.
            foreach (Coordinate[] la in Lines)
                foreach (Coordinate[] lb in b.Lines)
                    for (int i = 0; i < la.Length - 1; i++)
                        for (int j = 0; j < lb.Length - 1; j++)
                            if (CGAlgorithms.SegmentIntersection(la[i], la[i + 1], lb[j], lb[j + 1]) > 0)
                                return true;
            // senza lati che si incontrano una parte è tutta dentro o tutta fuori dall'altra
            return (Coordinates.Length > 0 && b.Locate(Coordinate) > 0)
                || (b.Coordinates.Length > 0 && Locate(b.Coordinate) > 0);
        }

        bool ContainsSimple(Geometry b)
        {
            // An empty b is never contained.
            if (b.Coordinates.Length == 0)
                return false;
            Envelope e = MBRInternal;
            Envelope eb = b.MBRInternal;
            // b's box must fit inside this one's, and boxes that share edges pass.
            if (eb.MinX < e.MinX || eb.MaxX > e.MaxX || eb.MinY < e.MinY || eb.MaxY > e.MaxY)
                return false;
            // Points must be strictly interior, so a point on the boundary is not contained.
            if (b.Dimension == 0)
            {
                foreach (Coordinate p in b.Coordinates)
                    if (Locate(p) != 2)
                        return false;
                return true;
            }
            foreach (Coordinate[] lb in b.Lines)
            {
                for (int j = 0; j < lb.Length; j++)
                {
                    // Vertices of b may lie inside or on the boundary.
                    if (Locate(lb[j]) == 0)
                        return false;
                    if (j == lb.Length - 1)
                        continue;
                    // The edge midpoint catches an edge whose ends both touch the boundary but
                    // which runs outside between them, such as a chord across a concave notch.
                    Coordinate mid = new Coordinate((lb[j].X + lb[j + 1].X) / 2, (lb[j].Y + lb[j + 1].Y) / 2);
                    if (Locate(mid) == 0)
                        return false;
                    // Here only a SegmentIntersection result of 2 rules out containment, whereas
                    // IntersectsSimple accepts any positive result.
                    foreach (Coordinate[] la in Lines)
                        for (int i = 0; i < la.Length - 1; i++)
                            if (CGAlgorithms.SegmentIntersection(la[i], la[i + 1], lb[j], lb[j + 1]) == 2)
                                return false;
                }
            }
            // un buco di questo poligono dentro l'area di b la esclude
            Polygon poly = this as Polygon;
            // Only the first vertex of each hole is tested, and it must lie in b's interior.
            if (poly != null && b.Dimension == 2)
                foreach (LinearRing hole in poly.InteriorRings)
                    if (hole.CountPoints > 0 && b.Locate(hole.Coordinate) == 2)
                        return false;
            return true;
        }

        /// <summary>
        /// Returns the unweighted mean of the vertices: (0,0), (2,0), (2,2) give (4/3, 2/3). Empty
        /// input gives null.
        /// </summary>
        internal static GeoPoint AverageOf(Coordinate[] coords)
        {
            if (coords.Length == 0)
                return null;
            double sx = 0, sy = 0;
            foreach (Coordinate c in coords)
            {
                sx += c.X;
                sy += c.Y;
            }
            return new GeoPoint(sx / coords.Length, sy / coords.Length);
        }

        #endregion
    }
}
