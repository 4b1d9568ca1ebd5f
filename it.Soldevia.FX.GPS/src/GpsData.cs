using System;
using System.Collections.Generic;

namespace it.Soldevia.FX.GPS
{
    /// <summary>
    /// Tipo di fix della frase GSA. L'ordine è salvato nei file .n2k (FixGPS): non va cambiato.
    /// </summary>
    public enum FixMethod
    {
        NoFix,
        Fix2D,
        Fix3D,
        Unknown
    }

    /// <summary>
    /// Diluizione della precisione (PDOP, HDOP, VDOP); NaN finché non è nota.
    /// </summary>
    public struct DilutionOfPrecision
    {
        public static readonly DilutionOfPrecision Invalid = new DilutionOfPrecision(float.NaN);

        private readonly float _Value;

        public DilutionOfPrecision(float value)
        {
            _Value = value;
        }

        public float Value
        {
            get { return _Value; }
        }
    }

    public sealed class DilutionOfPrecisionEventArgs : EventArgs
    {
        private readonly DilutionOfPrecision _DilutionOfPrecision;

        public DilutionOfPrecisionEventArgs(DilutionOfPrecision dilutionOfPrecision)
        {
            _DilutionOfPrecision = dilutionOfPrecision;
        }

        public DilutionOfPrecision DilutionOfPrecision
        {
            get { return _DilutionOfPrecision; }
        }
    }

    /// <summary>
    /// Satellite in vista (frase GSV); IsFixed se usato nel fix (frase GSA).
    /// </summary>
    public class Satellite
    {
        private readonly int _PseudorandomNumber;
        private readonly int _Elevation;
        private readonly int _Azimuth;
        private readonly int _SignalToNoiseRatio;
        private bool _IsFixed;

        public Satellite(int pseudorandomNumber, int elevation, int azimuth, int signalToNoiseRatio)
        {
            _PseudorandomNumber = pseudorandomNumber;
            _Elevation = elevation;
            _Azimuth = azimuth;
            _SignalToNoiseRatio = signalToNoiseRatio;
        }

        public int PseudorandomNumber
        {
            get { return _PseudorandomNumber; }
        }

        /// <summary>
        /// Gradi sopra l'orizzonte
        /// </summary>
        public int Elevation
        {
            get { return _Elevation; }
        }

        /// <summary>
        /// Gradi da Nord
        /// </summary>
        public int Azimuth
        {
            get { return _Azimuth; }
        }

        /// <summary>
        /// dB-Hz, 0 se non ricevuto
        /// </summary>
        public int SignalToNoiseRatio
        {
            get { return _SignalToNoiseRatio; }
        }

        public bool IsFixed
        {
            get { return _IsFixed; }
            set { _IsFixed = value; }
        }
    }

    public sealed class SatelliteListEventArgs : EventArgs
    {
        private readonly IList<Satellite> _Satellites;

        public SatelliteListEventArgs(IList<Satellite> satellites)
        {
            _Satellites = satellites;
        }

        public IList<Satellite> Satellites
        {
            get { return _Satellites; }
        }
    }
}
