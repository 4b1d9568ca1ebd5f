using System;
using it.Soldevia.FX.Geo.Geometries;

namespace it.Soldevia.FX.Geo.Geometries.Utilities
{
    /// <summary>
    /// Porta un vettore dal riferimento barca (X dritta, Y prua, Z alto) al riferimento mappa (X est, Y nord, Z alto).
    /// Angoli in radianti, applicati nell'ordine rollio, beccheggio, prua:
    /// rollio positivo = dritta in basso, beccheggio positivo = prua in alto, prua oraria dal nord.
    /// </summary>
    public class RollPitchYawTransformation : ICoordinateFilter
    {
        double sinRoll, cosRoll, sinPitch, cosPitch, sinYaw, cosYaw;

        public RollPitchYawTransformation(double roll, double pitch, double yaw)
        {
            sinRoll = Math.Sin(roll);
            cosRoll = Math.Cos(roll);
            sinPitch = Math.Sin(pitch);
            cosPitch = Math.Cos(pitch);
            sinYaw = Math.Sin(yaw);
            cosYaw = Math.Cos(yaw);
        }

        public void Filter(Coordinate c)
        {
            double z0 = double.IsNaN(c.Z) ? 0 : c.Z;

            // rollio attorno all'asse di prua
            double x = c.X * cosRoll + z0 * sinRoll;
            double z = -c.X * sinRoll + z0 * cosRoll;

            // beccheggio attorno all'asse trasversale
            double y = c.Y * cosPitch - z * sinPitch;
            z = c.Y * sinPitch + z * cosPitch;

            // prua oraria dal nord
            c.X = x * cosYaw + y * sinYaw;
            c.Y = -x * sinYaw + y * cosYaw;
            c.Z = double.IsNaN(c.Z) ? c.Z : z;
        }
    }
}
