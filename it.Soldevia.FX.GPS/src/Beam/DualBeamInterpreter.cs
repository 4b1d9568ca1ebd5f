using System;
using it.Soldevia.FX.Geo.GeoData;
using it.Soldevia.FX.GPS.Nmea;

namespace it.Soldevia.FX.GPS.Beam
{
    /// <summary>
    /// Ecoscandaglio a due fasci: frasi DBT o DPT, canale "1" dal talker SD (o altro),
    /// canale "2" dal talker SS. Ogni lettura manda prima il canale 1 e poi il 2.
    /// </summary>
    public class DualBeamInterpreter : Interpreter
    {
        private Distance _Depth = new Distance(double.NaN, DistanceUnit.Meter);
        private Distance _Depth2 = new Distance(double.NaN, DistanceUnit.Meter);

        /// <summary>
        /// Per ogni profondità, con DistanceType "1" o "2" e sender = questo interprete;
        /// Depth o Depth2 è già aggiornata
        /// </summary>
        public event EventHandler<DistanceEventArgs> DepthChanged;

        public Distance Depth
        {
            get { return _Depth; }
        }

        public Distance Depth2
        {
            get { return _Depth2; }
        }

        protected override bool OnLineReceived(string line)
        {
            NmeaSentence sentence = NmeaSentence.Parse(line);
            if (sentence == null)
                return false;
            string channel = Channel(sentence);
            if (channel == null)
                return false;

            Distance depth = new Distance(SingleBeamInterpreter.ParseDepth(sentence), DistanceUnit.Meter);
            if (channel == "1")
                _Depth = depth;
            else
                _Depth2 = depth;
            if (DepthChanged != null)
                DepthChanged(this, new DistanceEventArgs(depth, channel));
            return true;
        }

        /// <summary>
        /// "1" o "2" per una frase di profondità, null per le altre
        /// </summary>
        internal static string Channel(NmeaSentence sentence)
        {
            if (double.IsNaN(SingleBeamInterpreter.ParseDepth(sentence)))
                return null;
            return sentence.Talker == "SS" ? "2" : "1";
        }
    }
}
