/*
 * Mutable X, Y, Z point used as the vertex type of the geometries; Z is NaN when no height is
 * given. Equality and hashing look only at X and Y, so two coordinates that differ just in Z
 * compare equal.
 */
using System;

namespace it.Soldevia.FX.Geo.Geometries
{
    /// <summary>
    /// Coordinata X, Y, Z. Senza quota Z vale NaN.
    /// </summary>
    public class Coordinate : ICloneable
    {
        public double X;
        public double Y;
        public double Z;

        #region Costruttori

        /// <summary>
        /// The default is the origin (0, 0) with no height.
        /// </summary>
        public Coordinate()
            : this(0, 0, double.NaN)
        {
        }

        public Coordinate(double x, double y)
            : this(x, y, double.NaN)
        {
        }

        public Coordinate(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        #endregion

        #region Metodi

        /// <summary>
        /// Distanza euclidea nel piano
        /// </summary>
        public double Distance(Coordinate p)
        {
            double dx = X - p.X;
            double dy = Y - p.Y;
            // Z is ignored, so points (0,0,5) and (3,4,0) are 5 apart.
            return Math.Sqrt(dx * dx + dy * dy);
        }

        public bool Equals2D(Coordinate other)
        {
            return other != null && X == other.X && Y == other.Y;
        }

        public override bool Equals(object o)
        {
            // Null, or anything that is not a Coordinate, compares unequal.
            return Equals2D(o as Coordinate);
        }

        public override int GetHashCode()
        {
            // Built from X and Y only, so it agrees with Equals2D.
            return X.GetHashCode() ^ (Y.GetHashCode() * 31);
        }

        public object Clone()
        {
            return new Coordinate(X, Y, Z);
        }

        public override string ToString()
        {
            // Numbers are written through string concatenation, so they use the current culture's
            // format.
            return "(" + X + ", " + Y + ", " + Z + ")";
        }

        #endregion
    }
}
