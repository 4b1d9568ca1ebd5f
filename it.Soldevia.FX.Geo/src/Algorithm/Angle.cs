using System;
using it.Soldevia.FX.Geo.Geometries;

namespace it.Soldevia.FX.Geo.Algorithm
{
    /// <summary>
    /// Funzioni sugli angoli (radianti, antiorari dall'asse X)
    /// </summary>
    public static class Angle
    {
        /// <summary>
        /// Angolo del vettore p0 -> p1 rispetto all'asse X positivo
        /// </summary>
        public static double angle(Coordinate p0, Coordinate p1)
        {
            return Math.Atan2(p1.Y - p0.Y, p1.X - p0.X);
        }

        public static double toRadians(double angleDegrees)
        {
            return angleDegrees * Math.PI / 180.0;
        }
    }
}
