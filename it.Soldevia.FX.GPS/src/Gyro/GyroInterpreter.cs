/*
 * Turns attitude and heading sentences into Heading, Roll and Pitch, raising an event only for a
 * value that is present and differs exactly from the stored one. A PASHR sentence updates heading,
 * roll and pitch in that order, and an HDT sentence updates heading only. Any other line, or one
 * that does not parse, is rejected with false.
 */
using System;
using it.Soldevia.FX.Geo.GeoData;
using it.Soldevia.FX.GPS.Nmea;

namespace it.Soldevia.FX.GPS.Gyro
{
    /// <summary>
    /// Girobussola / sensore d'assetto, angoli in gradi come li manda il sensore:
    /// $PASHR,hhmmss.sss,prua,T,rollio,beccheggio,sussulto,... oppure $--HDT,prua,T (solo prua).
    /// Ogni evento è sollevato quando il suo valore cambia.
    /// </summary>
    public class GyroInterpreter : Interpreter
    {
        internal const string AttitudeSentence = "PASHR";
        internal const string HeadingSentence = "HDT";

        private Angle _Roll;
        private Angle _Pitch;
        private Angle _Heading;

        public event EventHandler<AngleEventArgs> RollChanged;
        public event EventHandler<AngleEventArgs> PitchChanged;
        public event EventHandler<AngleEventArgs> HeadingChanged;

        public Angle Roll
        {
            get { return _Roll; }
        }

        public Angle Pitch
        {
            get { return _Pitch; }
        }

        /// <summary>
        /// Prua vera, gradi da Nord in senso orario
        /// </summary>
        public Angle Heading
        {
            get { return _Heading; }
        }

        protected override bool OnLineReceived(string line)
        {
            NmeaSentence sentence = NmeaSentence.Parse(line);
            if (sentence == null)
                return false;

            if (sentence.SentenceType == AttitudeSentence)
            {
                // The field indexes follow the PASHR layout: 1 is the time, 2 the heading, 3 its
                // T, 4 roll and 5 pitch. The sentence counts as handled even if all three fields
                // come back NaN.
                SetAngle(ref _Heading, sentence.GetDouble(2), HeadingChanged);
                SetAngle(ref _Roll, sentence.GetDouble(4), RollChanged);
                SetAngle(ref _Pitch, sentence.GetDouble(5), PitchChanged);
                return true;
            }
            if (sentence.SentenceType == HeadingSentence)
            {
                SetAngle(ref _Heading, sentence.GetDouble(1), HeadingChanged);
                return true;
            }
            return false;
        }

        private void SetAngle(ref Angle angle, double decimalDegrees, EventHandler<AngleEventArgs> changed)
        {
            // A NaN field leaves the stored value and raises nothing, and so does a reading equal
            // to the stored one: a heading of 90 sent twice raises HeadingChanged only the first
            // time.
            if (double.IsNaN(decimalDegrees) || decimalDegrees == angle.DecimalDegrees)
                return;
            angle = new Angle(decimalDegrees);
            if (changed != null)
                changed(this, new AngleEventArgs(angle));
        }
    }
}
