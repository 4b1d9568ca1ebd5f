/*
 * Turns NMEA lines from the base class's reader thread into receiver state and events.
 * OnLineReceived parses each line with NmeaSentence.Parse and sends it, by sentence type, to a
 * parser that updates the fields below and raises events on the same thread. Several sentence
 * types share state: GSA fills the fixed PRN list that GSV reads when it builds satellites, RMC
 * supplies the date that UtcDateTime joins with the time from GGA or RMC, and GGA and RMC feed one
 * averaging queue, so its positions can mix both sources.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using it.Soldevia.FX.Geo.GeoData;

namespace it.Soldevia.FX.GPS.Nmea
{
    /// <summary>
    /// Interprete delle frasi NMEA 0183 di un ricevitore GPS (qualsiasi talker):
    /// GGA posizione, quote e ora; RMC posizione, rotta e data; GSA fix e PDOP; GSV satelliti; VTG rotta.
    /// </summary>
    public class NmeaInterpreter : Interpreter
    {
        #region Variabili

        internal static readonly string[] SentenceTypes = { "GGA", "RMC", "GSA", "GSV", "VTG" };
        /// <summary>
        /// Posizioni mediate quando il filtro è attivo
        /// </summary>
        private const int FilterLength = 5;

        private bool _IsFixRequired = true;
        private bool _IsFilterEnabled = true;
        private readonly Queue<Position> _FilterPositions = new Queue<Position>();
        private Distance _Altitude = new Distance(double.NaN, DistanceUnit.Meter);
        private Distance _AltitudeAboveEllipsoid = new Distance(double.NaN, DistanceUnit.Meter);
        private FixMethod _FixMethod = FixMethod.Unknown;
        private DilutionOfPrecision _MeanDilutionOfPrecision = DilutionOfPrecision.Invalid;
        private Azimuth _Bearing;
        /// <summary>
        /// MinValue means no RMC has supplied a date yet, and UtcDateTime checks for exactly this
        /// value.
        /// </summary>
        private DateTime _UtcDate = DateTime.MinValue;
        private TimeSpan _UtcTime;
        private List<Satellite> _Satellites = new List<Satellite>();
        /// <summary>
        /// A GSV series still being built. It is null outside a series, and then GSV messages are
        /// ignored until the next message number 1.
        /// </summary>
        private List<Satellite> _SatellitesInView;
        /// <summary>
        /// PRNs from the latest GSA. ParseGSA replaces the list, so a GSV list already being built
        /// keeps checking the one it started with.
        /// </summary>
        private List<int> _FixedSatellites = new List<int>();

        #endregion

        #region Eventi

        /// <summary>
        /// Per ogni frase con posizione (GGA, RMC), anche se uguale alla precedente; senza fix la
        /// posizione ha latitudine e longitudine NaN
        /// </summary>
        public event EventHandler<PositionEventArgs> PositionReceived;
        public event EventHandler<DilutionOfPrecisionEventArgs> MeanDilutionOfPrecisionChanged;
        public event EventHandler<SatelliteListEventArgs> SatellitesChanged;
        public event EventHandler<AzimuthEventArgs> BearingChanged;

        #endregion

        #region Proprietà

        /// <summary>
        /// Se vero, le posizioni senza fix non sollevano PositionReceived
        /// </summary>
        public bool IsFixRequired
        {
            get { return _IsFixRequired; }
            set { _IsFixRequired = value; }
        }

        /// <summary>
        /// Se vero, la posizione è la media delle ultime FilterLength posizioni valide
        /// </summary>
        public bool IsFilterEnabled
        {
            get { return _IsFilterEnabled; }
            set { _IsFilterEnabled = value; }
        }

        /// <summary>
        /// Quota sul livello medio del mare (GGA)
        /// </summary>
        public Distance Altitude
        {
            get { return _Altitude; }
        }

        /// <summary>
        /// Quota ellissoidica: quota sul mare più separazione del geoide (GGA)
        /// </summary>
        public Distance AltitudeAboveEllipsoid
        {
            get { return _AltitudeAboveEllipsoid; }
        }

        public FixMethod FixMethod
        {
            get { return _FixMethod; }
        }

        /// <summary>
        /// PDOP (GSA)
        /// </summary>
        public DilutionOfPrecision MeanDilutionOfPrecision
        {
            get { return _MeanDilutionOfPrecision; }
        }

        /// <summary>
        /// Ora UTC dell'ultima frase; la data è quella dell'ultima RMC, altrimenti la data UTC del sistema
        /// </summary>
        public DateTime UtcDateTime
        {
            get
            {
                // With no RMC date yet, a time of 12:34:56.5 is joined to today's system UTC date.
                DateTime date = _UtcDate == DateTime.MinValue ? DateTime.UtcNow.Date : _UtcDate;
                return DateTime.SpecifyKind(date.Add(_UtcTime), DateTimeKind.Utc);
            }
        }

        /// <summary>
        /// Satelliti in vista (GSV); ogni aggiornamento crea una nuova lista
        /// </summary>
        public IList<Satellite> Satellites
        {
            get { return _Satellites; }
        }

        #endregion

        #region Interpretazione

        /// <summary>
        /// Returns true for every sentence that parses, including types this switch ignores, so the
        /// base class resets its data timeout for them too.
        /// </summary>
        protected override bool OnLineReceived(string line)
        {
            NmeaSentence sentence = NmeaSentence.Parse(line);
            if (sentence == null)
                return false;

            switch (sentence.SentenceType)
            {
                case "GGA":
                    ParseGGA(sentence);
                    break;
                case "RMC":
                    ParseRMC(sentence);
                    break;
                case "GSA":
                    ParseGSA(sentence);
                    break;
                case "GSV":
                    ParseGSV(sentence);
                    break;
                case "VTG":
                    // VTG field 1 is the true course. If it is empty, SetBearing gets NaN and
                    // leaves the bearing unchanged.
                    SetBearing(sentence.GetDouble(1));
                    break;
            }
            return true;
        }

        /// <summary>
        /// $--GGA,hhmmss.ss,llll.ll,a,yyyyy.yy,a,qualità,satelliti,hdop,quota,M,separazione,M,...
        /// </summary>
        private void ParseGGA(NmeaSentence sentence)
        {
            SetTime(sentence.GetString(1));
            double altitude = sentence.GetDouble(9);
            double separation = sentence.GetDouble(11);
            _Altitude = new Distance(altitude, DistanceUnit.Meter);
            // A missing geoid separation counts as 0. A missing altitude makes both distances NaN.
            _AltitudeAboveEllipsoid = new Distance(altitude + (double.IsNaN(separation) ? 0 : separation), DistanceUnit.Meter);

            // Field 6 is the fix quality. An empty field gives NaN, NaN > 0 is false, and the
            // position is treated as having no fix.
            bool isFixed = sentence.GetDouble(6) > 0;
            SetPosition(isFixed ? ParsePosition(sentence, 2) : Position.Invalid);
        }

        /// <summary>
        /// $--RMC,hhmmss.ss,A/V,llll.ll,a,yyyyy.yy,a,velocità,rotta,ddmmyy,...
        /// </summary>
        private void ParseRMC(NmeaSentence sentence)
        {
            SetTime(sentence.GetString(1));
            DateTime date;
            // If the date does not parse, the previous RMC date is kept.
            if (DateTime.TryParseExact(sentence.GetString(9), "ddMMyy", NmeaSentence.NmeaCultureInfo, DateTimeStyles.None, out date))
                _UtcDate = date;

            // Only status "A" counts as a fix. Any other value gives an invalid position and
            // leaves the bearing as it was.
            bool isFixed = sentence.GetString(2) == "A";
            if (isFixed)
                SetBearing(sentence.GetDouble(8));
            SetPosition(isFixed ? ParsePosition(sentence, 3) : Position.Invalid);
        }

        /// <summary>
        /// $--GSA,modo,tipo fix 1/2/3,12 PRN,pdop,hdop,vdop
        /// </summary>
        private void ParseGSA(NmeaSentence sentence)
        {
            switch (sentence.GetString(2))
            {
                case "1": _FixMethod = FixMethod.NoFix; break;
                case "2": _FixMethod = FixMethod.Fix2D; break;
                case "3": _FixMethod = FixMethod.Fix3D; break;
                default: _FixMethod = FixMethod.Unknown; break;
            }

            List<int> fixedSatellites = new List<int>();
            // Fields 3 to 14 are the twelve PRN slots. Empty slots give NaN and are skipped.
            for (int i = 3; i <= 14; i++)
            {
                double prn = sentence.GetDouble(i);
                if (!double.IsNaN(prn))
                    fixedSatellites.Add((int)prn);
            }
            _FixedSatellites = fixedSatellites;
            // Changes IsFixed on the objects in the list already published, without raising
            // SatellitesChanged.
            foreach (Satellite satellite in _Satellites)
                satellite.IsFixed = fixedSatellites.Contains(satellite.PseudorandomNumber);

            // Field 15 is the PDOP. MeanDilutionOfPrecisionChanged is raised only when the value
            // differs from the stored one.
            DilutionOfPrecision pdop = new DilutionOfPrecision((float)sentence.GetDouble(15));
            if (!pdop.Value.Equals(_MeanDilutionOfPrecision.Value))
            {
                _MeanDilutionOfPrecision = pdop;
                if (MeanDilutionOfPrecisionChanged != null)
                    MeanDilutionOfPrecisionChanged(this, new DilutionOfPrecisionEventArgs(pdop));
            }
        }

        /// <summary>
        /// $--GSV,messaggi,numero messaggio,satelliti in vista,{prn,elevazione,azimut,snr} x4.
        /// La lista cambia all'ultimo messaggio della serie.
        /// </summary>
        private void ParseGSV(NmeaSentence sentence)
        {
            double total = sentence.GetDouble(1);
            double number = sentence.GetDouble(2);
            // Message number 1 always starts a new list, discarding any series that did not
            // finish.
            if (number == 1)
                _SatellitesInView = new List<Satellite>();
            if (_SatellitesInView == null || double.IsNaN(total))
                return;

            // Satellites come in blocks of four fields starting at field 4. A missing elevation,
            // azimuth or SNR becomes 0 through ToInt, and a block with no PRN is skipped.
            for (int i = 4; i < sentence.Fields.Length; i += 4)
            {
                double prn = sentence.GetDouble(i);
                if (double.IsNaN(prn))
                    continue;
                Satellite satellite = new Satellite((int)prn, ToInt(sentence.GetDouble(i + 1)), ToInt(sentence.GetDouble(i + 2)), ToInt(sentence.GetDouble(i + 3)));
                satellite.IsFixed = _FixedSatellites.Contains(satellite.PseudorandomNumber);
                _SatellitesInView.Add(satellite);
            }

            // Example with total 3: message 1 creates the list and message 3 publishes it. If
            // message 2 never arrives, the list is still published, just with fewer satellites.
            if (number == total)
            {
                // The list is swapped for a new one rather than refilled, so a list obtained
                // earlier from Satellites does not receive the satellites of later series.
                _Satellites = _SatellitesInView;
                _SatellitesInView = null;
                if (SatellitesChanged != null)
                    SatellitesChanged(this, new SatelliteListEventArgs(_Satellites));
            }
        }

        private static int ToInt(double value)
        {
            return double.IsNaN(value) ? 0 : (int)value;
        }

        /// <summary>
        /// Latitudine ddmm.mmmm,N/S e longitudine dddmm.mmmm,E/W a partire dal campo index
        /// </summary>
        private static Position ParsePosition(NmeaSentence sentence, int index)
        {
            // Example: 4530.1234,S gives floor(45.301234) = 45 degrees, plus 30.1234 / 60 =
            // 0.502057, so the result is -45.502057. An empty field gives NaN, which makes the
            // whole position Invalid.
            double latitude = ParseDegrees(sentence.GetDouble(index), sentence.GetString(index + 1) == "S");
            double longitude = ParseDegrees(sentence.GetDouble(index + 2), sentence.GetString(index + 3) == "W");
            if (double.IsNaN(latitude) || double.IsNaN(longitude))
                return Position.Invalid;
            return new Position(new Latitude(latitude), new Longitude(longitude));
        }

        private static double ParseDegrees(double degreesMinutes, bool isNegative)
        {
            double degrees = Math.Floor(degreesMinutes / 100.0);
            double value = degrees + (degreesMinutes - degrees * 100.0) / 60.0;
            return isNegative ? -value : value;
        }

        private void SetTime(string hhmmss)
        {
            double seconds;
            // Needs at least six characters, with the seconds read from index 4 onward. For
            // example, "123456.50" gives 12 h 34 m plus 56.5 s. Text that fails this check leaves
            // the previous time.
            if (hhmmss.Length >= 6 && double.TryParse(hhmmss.Substring(4), NumberStyles.Float, NmeaSentence.NmeaCultureInfo, out seconds))
                _UtcTime = new TimeSpan(int.Parse(hhmmss.Substring(0, 2), NmeaSentence.NmeaCultureInfo), int.Parse(hhmmss.Substring(2, 2), NmeaSentence.NmeaCultureInfo), 0)
                    + TimeSpan.FromSeconds(seconds);
        }

        private void SetBearing(double degrees)
        {
            if (double.IsNaN(degrees))
                return;
            Azimuth bearing = new Azimuth(degrees);
            // Exact comparison: repeating the same course raises no BearingChanged.
            if (bearing.DecimalDegrees == _Bearing.DecimalDegrees)
                return;
            _Bearing = bearing;
            if (BearingChanged != null)
                BearingChanged(this, new AzimuthEventArgs(bearing));
        }

        private void SetPosition(Position position)
        {
            // Only latitude is checked, because ParsePosition returns Position.Invalid whenever
            // either coordinate is NaN.
            bool isValid = !double.IsNaN(position.Latitude.DecimalDegrees);
            // Losing the fix empties the averaging queue, so the first position after the fix
            // returns is reported unaveraged.
            if (!isValid)
                _FilterPositions.Clear();
            else if (_IsFilterEnabled)
                position = Filter(position);

            // When IsFixRequired is false, positions with no fix are still reported, with NaN
            // coordinates, and they bypass the filter.
            if (!isValid && _IsFixRequired)
                return;
            if (PositionReceived != null)
                PositionReceived(this, new PositionEventArgs(position));
        }

        private Position Filter(Position position)
        {
            _FilterPositions.Enqueue(position);
            // Sliding window: the queue never holds more than FilterLength (5) positions, and the
            // oldest is dropped first.
            if (_FilterPositions.Count > FilterLength)
                _FilterPositions.Dequeue();
            double latitude = 0, longitude = 0;
            foreach (Position item in _FilterPositions)
            {
                // Each term is divided by the current count, which gives the plain mean of the
                // degrees. For example, queued latitudes 45.0 and 45.2 give 22.5 + 22.6 = 45.1.
                latitude += item.Latitude.DecimalDegrees / _FilterPositions.Count;
                longitude += item.Longitude.DecimalDegrees / _FilterPositions.Count;
            }
            return new Position(new Latitude(latitude), new Longitude(longitude));
        }

        #endregion
    }
}
