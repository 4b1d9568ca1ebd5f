using System;
using it.Soldevia.FX.Geo.GeoData;
using it.Soldevia.FX.GPS.Nmea;

namespace it.Soldevia.FX.GPS.Beam
{
    /// <summary>
    /// Ecoscandaglio a un fascio: una profondità in metri per ogni frase NMEA DBT o DPT.
    /// </summary>
    public class SingleBeamInterpreter : Interpreter
    {
        private Distance _Depth = new Distance(double.NaN, DistanceUnit.Meter);

        /// <summary>
        /// Per ogni profondità ricevuta, con sender = questo interprete
        /// </summary>
        public event EventHandler<DistanceEventArgs> DepthChanged;

        /// <summary>
        /// Ultima profondità in metri; NaN finché non ne arriva una
        /// </summary>
        public Distance Depth
        {
            get { return _Depth; }
        }

        protected override bool OnLineReceived(string line)
        {
            NmeaSentence sentence = NmeaSentence.Parse(line);
            if (sentence == null)
                return false;
            double depth = ParseDepth(sentence);
            if (double.IsNaN(depth))
                return false;

            _Depth = new Distance(depth, DistanceUnit.Meter);
            if (DepthChanged != null)
                DepthChanged(this, new DistanceEventArgs(_Depth));
            return true;
        }

        /// <summary>
        /// Profondità in metri: $--DBT,piedi,f,metri,M,braccia,F (primo campo presente convertito)
        /// oppure $--DPT,metri,offset (il pescaggio lo applica il progetto). NaN per altre frasi.
        /// </summary>
        internal static double ParseDepth(NmeaSentence sentence)
        {
            if (sentence.SentenceType == "DPT")
                return sentence.GetDouble(1);
            if (sentence.SentenceType != "DBT")
                return double.NaN;

            double meters = sentence.GetDouble(3);
            if (double.IsNaN(meters))
                meters = sentence.GetDouble(1) * 0.3048;
            if (double.IsNaN(meters))
                meters = sentence.GetDouble(5) * 1.8288;
            return meters;
        }
    }
}
