/*
 * Builds point transformations between two horizontal coordinate systems. It unwraps both to their
 * ProjNET systems, lets ProjNET's factory build the transformation, and wraps the resulting math
 * transform in a private class. That class acts as both the transformation and its math transform,
 * passing a point's ordinates to ProjNET by reference and returning a new array.
 */
using System;
using ProjNetCT = ProjNet.CoordinateSystems.Transformations;

namespace it.Soldevia.FX.Geo.CoordinateSystems.Transformations
{
    /// <summary>
    /// Crea le trasformazioni tra sistemi (proiezione, datum con 7 parametri) tramite ProjNET
    /// </summary>
    public class CoordinateTransformationFactory
    {
        public ICoordinateTransformation CreateFromCoordinateSystems(ICoordinateSystem source, ICoordinateSystem target)
        {
            HorizontalCoordinateSystem src = source as HorizontalCoordinateSystem;
            HorizontalCoordinateSystem dst = target as HorizontalCoordinateSystem;
            // Null or any other ICoordinateSystem implementation is rejected before ProjNET is
            // called.
            if (src == null || dst == null)
                throw new NotSupportedException("Only horizontal coordinate systems can be transformed");
            ProjNetCT.ICoordinateTransformation t = new ProjNetCT.CoordinateTransformationFactory().CreateFromCoordinateSystems(src.System, dst.System);
            return new CoordinateTransformation(t.MathTransform);
        }

        class CoordinateTransformation : ICoordinateTransformation, IMathTransform
        {
            ProjNetCT.MathTransform transform;

            public CoordinateTransformation(ProjNetCT.MathTransform transform)
            {
                this.transform = transform;
            }

            public IMathTransform MathTransform
            {
                // The object itself is the math transform, so MathTransform.Transform runs the
                // method below.
                get { return this; }
            }

            /// <summary>
            /// Restituisce tante ordinate quante ne riceve (la quota segue il cambio di datum)
            /// </summary>
            public double[] Transform(double[] point)
            {
                double x = point[0];
                double y = point[1];
                // Two ordinates give a two-element result. Three or more use only the first three
                // and return three, so any extra ordinate is dropped. An array shorter than two
                // throws IndexOutOfRangeException while the first two are read.
                if (point.Length < 3)
                {
                    transform.Transform(ref x, ref y);
                    return new double[] { x, y };
                }
                double z = point[2];
                transform.Transform(ref x, ref y, ref z);
                return new double[] { x, y, z };
            }
        }
    }
}
