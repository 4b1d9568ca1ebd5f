using System;
using it.Soldevia.FX.Geo.Geometries;

namespace it.Soldevia.FX.Geo.Geometries.Utilities
{
    /// <summary>
    /// Trasformazione affine piana:
    /// x' = m00 x + m01 y + m02, y' = m10 x + m11 y + m12
    /// </summary>
    public class AffineTransformation : ICoordinateFilter
    {
        double m00 = 1, m01, m02;
        double m10, m11 = 1, m12;

        /// <summary>
        /// Trasformazione identica
        /// </summary>
        public AffineTransformation()
        {
        }

        AffineTransformation(double m00, double m01, double m02, double m10, double m11, double m12)
        {
            this.m00 = m00;
            this.m01 = m01;
            this.m02 = m02;
            this.m10 = m10;
            this.m11 = m11;
            this.m12 = m12;
        }

        /// <summary>
        /// Rotazione antioraria attorno all'origine
        /// </summary>
        public static AffineTransformation rotationInstance(double theta)
        {
            double sin = Math.Sin(theta);
            double cos = Math.Cos(theta);
            return new AffineTransformation(cos, -sin, 0, sin, cos, 0);
        }

        public static AffineTransformation translationInstance(double x, double y)
        {
            return new AffineTransformation(1, 0, x, 0, 1, y);
        }

        /// <summary>
        /// Accoda trans: il risultato applica prima questa trasformazione e poi trans. Modifica e restituisce this.
        /// </summary>
        public AffineTransformation compose(AffineTransformation trans)
        {
            double a00 = trans.m00 * m00 + trans.m01 * m10;
            double a01 = trans.m00 * m01 + trans.m01 * m11;
            double a02 = trans.m00 * m02 + trans.m01 * m12 + trans.m02;
            double a10 = trans.m10 * m00 + trans.m11 * m10;
            double a11 = trans.m10 * m01 + trans.m11 * m11;
            double a12 = trans.m10 * m02 + trans.m11 * m12 + trans.m12;
            m00 = a00;
            m01 = a01;
            m02 = a02;
            m10 = a10;
            m11 = a11;
            m12 = a12;
            return this;
        }

        public void Filter(Coordinate c)
        {
            double x = m00 * c.X + m01 * c.Y + m02;
            double y = m10 * c.X + m11 * c.Y + m12;
            c.X = x;
            c.Y = y;
        }
    }
}
