/*
 * Each sensor type recognizes a line by first parsing it as an NMEA sentence and then asking the
 * matching interpreter whether the sentence is one of its own. A line that does not parse gives a
 * null sentence and is never recognized. The types hold no state, so one instance can test any
 * number of lines.
 */
using System;
using it.Soldevia.FX.GPS.Beam;
using it.Soldevia.FX.GPS.Gyro;
using it.Soldevia.FX.GPS.Nmea;

namespace it.Soldevia.FX.GPS.Sensors
{
    /// <summary>
    /// Ricevitore GPS: frasi NMEA GGA, RMC, GSA, GSV, VTG.
    /// </summary>
    public class SensorGPS : ISensorType
    {
        public string Description
        {
            get { return "Gps"; }
        }

        public bool Recognize(string line)
        {
            NmeaSentence sentence = NmeaSentence.Parse(line);
            // The line matches only when its sentence type appears in the interpreter's list; the
            // null check short-circuits first, so IndexOf never sees a null sentence.
            return sentence != null && Array.IndexOf(NmeaInterpreter.SentenceTypes, sentence.SentenceType) >= 0;
        }

        public override string ToString()
        {
            return Description;
        }
    }

    /// <summary>
    /// Ecoscandaglio a un fascio: frasi DBT o DPT.
    /// </summary>
    public class SensorSingleBeam : ISensorType
    {
        public string Description
        {
            get { return "Single Beam"; }
        }

        public bool Recognize(string line)
        {
            NmeaSentence sentence = NmeaSentence.Parse(line);
            // A NaN depth means the sentence carried no usable depth, so only sentences that yield
            // a real number count as single beam.
            return sentence != null && !double.IsNaN(SingleBeamInterpreter.ParseDepth(sentence));
        }

        public override string ToString()
        {
            return Description;
        }
    }

    /// <summary>
    /// Ecoscandaglio a due fasci: riconosciuto dalla profondità del secondo canale (talker SS).
    /// </summary>
    public class SensorDualBeam : ISensorType
    {
        public string Description
        {
            get { return "Dual Beam"; }
        }

        public bool Recognize(string line)
        {
            NmeaSentence sentence = NmeaSentence.Parse(line);
            // Only the exact channel string "2" matches; channel "1", any other value or null
            // gives false.
            return sentence != null && DualBeamInterpreter.Channel(sentence) == "2";
        }

        public override string ToString()
        {
            return Description;
        }
    }

    /// <summary>
    /// Girobussola / sensore d'assetto: frasi PASHR o HDT.
    /// </summary>
    public class SensorGyro : ISensorType
    {
        public string Description
        {
            get { return "Gyro"; }
        }

        public bool Recognize(string line)
        {
            NmeaSentence sentence = NmeaSentence.Parse(line);
            // Either the attitude or the heading sentence type is enough for the line to count as
            // gyro data.
            return sentence != null && (sentence.SentenceType == GyroInterpreter.AttitudeSentence || sentence.SentenceType == GyroInterpreter.HeadingSentence);
        }

        public override string ToString()
        {
            return Description;
        }
    }
}
