/*
 * Immutable EventArgs classes that let an event publish a single reading: a distance, an angle, an
 * azimuth, a position, or an exception. Each stores the value given to its constructor and exposes
 * it read-only. All of them except ExceptionEventArgs are sealed.
 */
using System;

namespace it.Soldevia.FX.Geo.GeoData
{
    public sealed class DistanceEventArgs : EventArgs
    {
        private readonly Distance _Distance;
        /// <summary>
        /// Null when the one-argument constructor is used. Otherwise it holds whatever string the
        /// caller passed, without checking it against any set of values.
        /// </summary>
        private readonly string _DistanceType;

        /// <summary>
        /// Chains to the two-argument constructor, which leaves DistanceType null.
        /// </summary>
        public DistanceEventArgs(Distance distance)
            : this(distance, null)
        {
        }

        /// <param name="distanceType">canale dell'ecoscandaglio doppio: "1" o "2"</param>
        public DistanceEventArgs(Distance distance, string distanceType)
        {
            _Distance = distance;
            _DistanceType = distanceType;
        }

        public Distance Distance
        {
            get { return _Distance; }
        }

        public string DistanceType
        {
            get { return _DistanceType; }
        }
    }

    public sealed class AngleEventArgs : EventArgs
    {
        private readonly Angle _Angle;

        public AngleEventArgs(Angle angle)
        {
            _Angle = angle;
        }

        public Angle Angle
        {
            get { return _Angle; }
        }
    }

    public sealed class AzimuthEventArgs : EventArgs
    {
        private readonly Azimuth _Azimuth;

        public AzimuthEventArgs(Azimuth azimuth)
        {
            _Azimuth = azimuth;
        }

        public Azimuth Azimuth
        {
            get { return _Azimuth; }
        }
    }

    public sealed class PositionEventArgs : EventArgs
    {
        private readonly Position _Position;

        public PositionEventArgs(Position position)
        {
            _Position = position;
        }

        public Position Position
        {
            get { return _Position; }
        }
    }

    /// <summary>
    /// This is the only argument class here that is not sealed, so it can be derived from.
    /// </summary>
    public class ExceptionEventArgs : EventArgs
    {
        private readonly Exception _Exception;

        /// <summary>
        /// The exception is stored as given, including null.
        /// </summary>
        public ExceptionEventArgs(Exception exception)
        {
            _Exception = exception;
        }

        public Exception Exception
        {
            get { return _Exception; }
        }
    }
}
