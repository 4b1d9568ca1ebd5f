/*
 * Axis-aligned bounding rectangle stored as minimum and maximum X and Y, with a "null" state that
 * means empty, encoded as maxx < minx. The constructors and Init sort their bounds, and
 * ExpandToInclude grows the box one point at a time; Geometry uses it to build its cached MBR.
 * Union, Contains and AnyInteract treat a null envelope as covering nothing. SetCentre and
 * ExpandBy change the instance in place, while Union and Clone return new objects.
 */
using System;

namespace it.Soldevia.FX.Geo.Geometries
{
    /// <summary>
    /// Rettangolo di ingombro (MBR). Il costruttore vuoto crea un rettangolo nullo.
    /// </summary>
    public class Envelope : ICloneable
    {
        /// <summary>
        /// Bounds are inclusive. Only the minx/maxx pair decides whether the envelope is null.
        /// </summary>
        double minx, maxx, miny, maxy;

        #region Costruttori

        public Envelope()
        {
            SetToNull();
        }

        public Envelope(double x1, double x2, double y1, double y2)
        {
            Init(x1, x2, y1, y2);
        }

        public Envelope(Coordinate p)
        {
            Init(p.X, p.X, p.Y, p.Y);
        }

        public Envelope(Coordinate p1, Coordinate p2)
        {
            Init(p1.X, p2.X, p1.Y, p2.Y);
        }

        void Init(double x1, double x2, double y1, double y2)
        {
            // Arguments may come in either order: (5, 1, 2, 8) gives X 1..5 and Y 2..8.
            minx = Math.Min(x1, x2);
            maxx = Math.Max(x1, x2);
            miny = Math.Min(y1, y2);
            maxy = Math.Max(y1, y2);
        }

        void SetToNull()
        {
            // A maxx of -1, below a minx of 0, marks the envelope empty. The Y fields get the same
            // pair, but IsNull does not read them.
            minx = 0;
            maxx = -1;
            miny = 0;
            maxy = -1;
        }

        #endregion

        #region Proprietà

        internal bool IsNull
        {
            get { return maxx < minx; }
        }

        public double MinX { get { return minx; } }
        public double MaxX { get { return maxx; } }
        public double MinY { get { return miny; } }
        public double MaxY { get { return maxy; } }

        public double Width
        {
            // A single-point envelope is not null and still has width 0, the same width a null
            // envelope reports.
            get { return IsNull ? 0 : maxx - minx; }
        }

        public double Height
        {
            get { return IsNull ? 0 : maxy - miny; }
        }

        public Coordinate Centre
        {
            // A null envelope has no centre, so callers get null here.
            get { return IsNull ? null : new Coordinate((minx + maxx) / 2, (miny + maxy) / 2); }
        }

        #endregion

        #region Metodi

        /// <summary>
        /// Sposta il rettangolo sul centro indicato mantenendone le dimensioni
        /// </summary>
        public void SetCentre(Coordinate centre)
        {
            // On a null envelope, Width and Height are both 0, so this turns it into a single
            // point at the given centre.
            SetCentre(centre, Width, Height);
        }

        public void SetCentre(Coordinate centre, double width, double height)
        {
            // A centre of (10, 20) with width 4 and height 2 gives X 8..12 and Y 19..21. A
            // negative width is sorted by Init into the same box.
            Init(centre.X - width / 2, centre.X + width / 2, centre.Y - height / 2, centre.Y + height / 2);
        }

        /// <summary>
        /// Allarga (o restringe con valori negativi) il rettangolo
        /// </summary>
        public void ExpandBy(double dx, double dy)
        {
            // A null envelope stays null, because there is nothing to grow from.
            if (IsNull)
                return;
            minx -= dx;
            maxx += dx;
            miny -= dy;
            maxy += dy;
            // Shrinking past zero size empties the envelope instead of inverting it. For example,
            // X 0..2 with dx -2 becomes null, while dx -1 leaves a zero-width box at 1.
            if (minx > maxx || miny > maxy)
                SetToNull();
        }

        public void expandBy(double d)
        {
            // Applies the same margin on both axes.
            ExpandBy(d, d);
        }

        /// <summary>
        /// Allarga il rettangolo fino a comprendere la coordinata
        /// </summary>
        internal void ExpandToInclude(Coordinate p)
        {
            // The first point turns an empty envelope into a zero-size box at that point.
            if (IsNull)
                Init(p.X, p.X, p.Y, p.Y);
            else
                Init(Math.Min(minx, p.X), Math.Max(maxx, p.X), Math.Min(miny, p.Y), Math.Max(maxy, p.Y));
        }

        public Envelope Union(Envelope other)
        {
            // Always returns a new envelope, never this one or other, so the caller can change the
            // result freely.
            if (other == null || other.IsNull)
                return Clone();
            if (IsNull)
                return other.Clone();
            return new Envelope(Math.Min(minx, other.minx), Math.Max(maxx, other.maxx),
                Math.Min(miny, other.miny), Math.Max(maxy, other.maxy));
        }

        public bool Contains(Coordinate p)
        {
            // Points on the edges count as inside.
            return !IsNull && p.X >= minx && p.X <= maxx && p.Y >= miny && p.Y <= maxy;
        }

        /// <summary>
        /// Vero se i due rettangoli hanno punti in comune
        /// </summary>
        public bool AnyInteract(Envelope other)
        {
            if (IsNull || other == null || other.IsNull)
                return false;
            // Touching edges count as interacting, so X ranges 0..1 and 1..2 interact.
            return other.minx <= maxx && other.maxx >= minx && other.miny <= maxy && other.maxy >= miny;
        }

        public Envelope Clone()
        {
            // Starting from the empty constructor and then copying all four fields keeps a null
            // envelope null in the copy.
            Envelope e = new Envelope();
            e.minx = minx;
            e.maxx = maxx;
            e.miny = miny;
            e.maxy = maxy;
            return e;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public override bool Equals(object o)
        {
            Envelope e = o as Envelope;
            if (e == null)
                return false;
            // All null envelopes are equal to each other, whatever values they store, and never
            // equal to a non-null one.
            if (IsNull || e.IsNull)
                return IsNull && e.IsNull;
            return minx == e.minx && maxx == e.maxx && miny == e.miny && maxy == e.maxy;
        }

        public override int GetHashCode()
        {
            // Mixes the four bounds with different multipliers so that swapped bounds usually hash
            // differently; integer overflow in the products wraps.
            return minx.GetHashCode() ^ maxx.GetHashCode() * 7 ^ miny.GetHashCode() * 17 ^ maxy.GetHashCode() * 31;
        }

        public override string ToString()
        {
            return "Env[" + minx + " : " + maxx + ", " + miny + " : " + maxy + "]";
        }

        #endregion
    }
}
