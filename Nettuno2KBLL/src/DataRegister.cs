/*
 * Builds bathymetric points from GPS fixes and sounder depths and adds them to the current project
 * while recording is on. InizializeSensor subscribes to Main's events: each started sensor appends
 * an empty slot to a shared list, depth events overwrite the slot whose index is the int sender,
 * and a closed sensor removes its slot. Each GPS fix, when recording, is shifted by the
 * antenna-to-sounder offset and dropped if too close to the last point. A kept fix becomes a
 * PointN2K with altitudes, GPS quality, attitude and draft-corrected depths, then goes to the
 * project and the map view before PointRegister fires. StartRecording and StopRecording toggle the
 * flag and raise Started and Stopped.
 */
using System;
using System.Collections.Generic;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.GPS;
using it.Soldevia.FX.Geo.GeoData;
using it.Soldevia.FX.TORRITRA.GIS;

namespace Nettuno2KBLL
{
    /// <summary>
    /// Gestisce la registrazione dei punti
    /// </summary>
    public static class DataRegister
    {
        /// <summary>
        /// Evento alla registrazione di un punto 
        /// </summary>
        public static event EventHandler<PointN2KEventArgs> PointRegister;

        /// <summary>
        /// Evento alla partenza della registrazione
        /// </summary>
        public static event EventHandler Started;

        /// <summary>
        /// Evento allo stop della registrazione
        /// </summary>
        public static event EventHandler Stopped;

        private static NettunoProject _CurrentProject;
        /// <summary>
        /// One slot per started sensor, addressed by the int sender of the sensor events; stays
        /// null until the first SensorStarted, and each slot stays null until that sensor's first
        /// reading.
        /// </summary>
        private static List<ISensorData> _SensorData;
        /// <summary>
        /// Carries the point just stored so PointRegister handlers can show or log it.
        /// </summary>
        public sealed class PointN2KEventArgs : EventArgs
        {
            private PointN2K _point;

            public PointN2KEventArgs(PointN2K value)
            {
                _point = value;
            }

            public PointN2K Point
            {
                get { return _point; }
            }
        }

        #region Initialize sensor

        /// <summary>
        /// Each call adds another subscription, so calling it twice makes every handler run twice
        /// per event.
        /// </summary>
        public static void InizializeSensor()
        {
            Main.PositionRecive += GPS_PositionRecive;
            Main.DepthChanged += Main_DepthChanged;
            Main.SensorStarted += Main_SensorStarted;
            Main.SensorClosed += Main_SensorClosed;
            Main.DepthDualBeamChanged += Main_DepthDualBeamChanged;
        }

        static void Main_SensorClosed(object sender, EventArgs e)
        {
            try
            {
                // Removing shifts later slots down by one, so a sensor at index 2 moves to index
                // 1; any failure such as a null list or a bad index is swallowed.
                _SensorData.RemoveAt((int)sender);
            }
            catch
            {
                
            }
        }

        static void Main_SensorStarted(object sender, EventArgs e)
        {
            if (_SensorData == null)
                _SensorData = new List<ISensorData>();
            // The new slot goes at the end, so its index equals the number of slots already
            // present.
            _SensorData.Add(null);
        }

        static void Main_DepthChanged(object sender, DistanceEventArgs e)
        {
            try
            {
                // A reading that arrives before its sensor's slot exists throws and is silently
                // dropped.
                _SensorData[(int)sender] = new SingleBeamData(e.Distance.Value);
            }
            catch
            {
                
            }
        }

        static void Main_DepthDualBeamChanged(object sender, DistanceEventArgs e)
        {
            // Type "1" opens a fresh dual reading with the second depth at 0, and type "2" fills
            // in the second depth. For example "1" with 12.4 followed by "2" with 12.9 gives a
            // slot of (12.4, 12.9). If the slot is not dual-beam, the cast throws and the value is
            // lost.
            if(e.DistanceType == "1")
            {
                try
                {
                    _SensorData[(int) sender] = new DualBeamData(e.Distance.Value, 0);
                }
                catch
                {
                    
                }
            }
            else if (e.DistanceType == "2")
            {
                try
                {
                    ((DualBeamData) _SensorData[(int) sender]).Depth2 = e.Distance.Value;
                }
                catch
                {
                    
                }
            }
        }

        static void GPS_PositionRecive(object sender, EventArgs e)
        {
            // StartRecording also calls this with null arguments to store a first point at once.
            if (!_recording || Main.CurrentCoordinate == null) return;

            //Eventuale offset dovuto a posizionamento antenna gps e ecoscandaglio
            double X = 0;
            double Y = 0;

            //Recupero offset registrati nel progetto
            if (Main.CurrentProject != null && Main.CurrentProject.Vessel != null)
            {
                // The offset is the sounder position minus the antenna position, both in the
                // vessel frame; for example a sounder DeltaX of 1.5 and a GPS DeltaX of 0.5 give X
                // = 1.0.
                X = Main.CurrentProject.Vessel.DeltaX_SingleBeam - Main.CurrentProject.Vessel.DeltaX_GPS;
                Y = Main.CurrentProject.Vessel.DeltaY_SingleBeam - Main.CurrentProject.Vessel.DeltaY_GPS;
            }

            //Controllo che non ci siano punti troppo vicini
            if (Main.CurrentProject.N2K.Points.Count > 0)
            {
                Coordinate current = new Coordinate(Main.CurrentCoordinate.X + X, Main.CurrentCoordinate.Y + Y);
                double dist = Main.CurrentProject.N2K.Points[Main.CurrentProject.N2K.Points.Count - 1].Location.Distance(current);
                // For example, with a minimum of 2 and a distance of 1.3 from the last stored
                // point, no point is recorded for this fix.
                if (dist < Main.CurrentProject.MinDistanceRegister) //Distanza minima nei progetti
                    return;
            }

            //Salvo il punto
            PointN2K point = new PointN2K();

            if (Main.CurrentProject != null && Main.CurrentProject.Vessel != null)
            {
                // Holds longitude, latitude and ellipsoid height less the antenna height, in the
                // order the transformation expects.
                double[] coordinateSrc = new double[3];
                coordinateSrc[0] = Main.CurrentPosition.Longitude.DecimalDegrees;
                coordinateSrc[1] = Main.CurrentPosition.Latitude.DecimalDegrees; ;

                // L'altitudine rapportata al dato GPS è corretta
                // qui e non in seguito perché la successiva operazione non
                // cambia il dato della quota sul layer attivo
                coordinateSrc[2] = Main.GPS_Sensor.AltitudeAboveEllipsoid.Value - Main.CurrentProject.DeltaZ_GPS;

                // The fix is projected, shifted by the offset in projected units, then transformed
                // back, so Latitude and Longitude describe the sounder rather than the antenna;
                // coord[0] is longitude.
                double[] dst = Main.CoordinateTransformation.MathTransform.Transform(coordinateSrc);
                double[] newPoint = new double[3];
                newPoint[0] = dst[0] + X;
                newPoint[1] = dst[1] + Y;
                newPoint[2] = dst[2];
                double[] coord = Main.CoordinateTransformationInverse.MathTransform.Transform(newPoint);
                point.Latitude = coord[1];
                point.Longitude = coord[0];
                point.Altitude = Main.GPS_Sensor.AltitudeAboveEllipsoid.Value - Main.CurrentProject.DeltaZ_GPS;
                point.AltitudeGPS = Main.GPS_Sensor.Altitude.Value - Main.CurrentProject.DeltaZ_GPS;
                // Location stays in projected coordinates with the offset applied, taking Z from
                // the current coordinate.
                point.Location = new Coordinate(dst[0] + X, dst[1] + Y, Main.CurrentCoordinate.Z);
            }
            else
            {
                // Without a vessel, X and Y stay 0 and the raw GPS fix is stored unchanged.
                point.Latitude = Main.CurrentPosition.Latitude.DecimalDegrees;
                point.Longitude = Main.CurrentPosition.Longitude.DecimalDegrees;
                point.Altitude = Main.GPS_Sensor.AltitudeAboveEllipsoid.Value - Main.CurrentProject.DeltaZ_GPS;
                point.AltitudeGPS = Main.GPS_Sensor.Altitude.Value - Main.CurrentProject.DeltaZ_GPS;
                point.Location = Main.CurrentCoordinate;
            }

            // Draft is stored in millimetres and truncated: a DeltaZ of 0.3456 gives 345.
            point.Draft = (int)(Main.CurrentProject.DeltaZ_SingleBeam * 1000);

            // GPS QUALITY
         
            if (Main.GPS_Sensor != null)
            {
                point.FixGPS  = ((byte)Main.GPS_Sensor.FixMethod);
                point.PDOP  = Main.GPS_Sensor.MeanDilutionOfPrecision.Value;
            }

            // Attitude is stored in radians, or as zero when no gyro is present.
            if (Main.GyroSensor != null)
            {
                point.Roll = Main.GyroSensor.Roll.ToRadians().Value;
                point.Pitch = Main.GyroSensor.Pitch.ToRadians().Value;
                point.Heading = Main.GyroSensor.Heading.ToRadians().Value;
            }
            else
            {
                point.Roll = 0;
                point.Pitch = 0;
                point.Heading = 0;
            }

            if (_SensorData != null)
            {
                // A copy, because the sounders' threads replace the slots while this runs.
                foreach (var sensor in _SensorData.ToArray())
                {
                    // Each non-null slot is copied with DeltaZ_SingleBeam added to every depth, so
                    // 10.20 with a DeltaZ of 0.35 becomes 10.55. Slots with no reading yet are
                    // skipped.
                    ISensorData data = null;
                    if (sensor != null)
                    {
                        if (sensor is SingleBeamData)
                            data = new SingleBeamData(((SingleBeamData) sensor).Depth + Main.CurrentProject.DeltaZ_SingleBeam.Value);
                        if (sensor is DualBeamData)
                        {
                            data = new DualBeamData(((DualBeamData) sensor).Depth + Main.CurrentProject.DeltaZ_SingleBeam.Value, ((DualBeamData) sensor).Depth2 + Main.CurrentProject.DeltaZ_SingleBeam.Value);
                            System.Diagnostics.Debug.WriteLine(string.Format("Prof. 1 : {0:N3} Prof. 2 : {1:N3}", ((DualBeamData)sensor).Depth, ((DualBeamData)sensor).Depth2));
                        }

                        if (data != null)
                        {
                            // Offsets are passed in millimetres with Z negated, so a DeltaZ of
                            // 0.35 becomes -350.
                            if (Main.CurrentProject.Vessel != null)
                                point.AddSensorData(data, (int)(Main.CurrentProject.Vessel.DeltaX_SingleBeam * 1000), (int)(Main.CurrentProject.Vessel.DeltaY_SingleBeam * 1000), (int)(Main.CurrentProject.DeltaZ_SingleBeam.Value * (-1) * 1000));
                            else
                                point.AddSensorData(data);
                        }
                    }
                }
            }
            else
            {
                // When no sensor has ever started, the point still gets one reading, with a depth
                // of 0.
                point.AddSensorData(new SingleBeamData(0));
            }


            // Runs after all sensor data is attached, since the point's depths are only complete
            // at this stage.
            point.CalculateBatimetricPoint();

            Main.CurrentProject.AddPointN2K(point);
            RendererN2KObjects.AddBatimetricPointView(point);

            // Raised with a null sender.
            if (PointRegister != null)
                PointRegister(null, new PointN2KEventArgs(point));
        }
#endregion

        #region Setup Progetto

        public static void SetupProject(NettunoProject project)
        {
            // Switching projects always ends recording first, which raises Stopped.
            StopRecording();

            _CurrentProject = project;
        }

        private static bool _recording = false;
        public static bool Recording
        {
            get { return _recording; }
        }
        #endregion

        #region Enable start and stop
        public static void StopRecording()
        {
            _recording = false;

            // Stopped is raised even when recording was already off.
            if (Stopped != null)
                Stopped(null, null);
        }

        public static void StartRecording()
        {


            // Each failed precondition returns silently, leaving recording off and raising no
            // Started event.
            if (Main.GPS_Sensor == null)
                return;

            if (Main.GPS_Sensor.Device == null)
                return;

            if (!Main.GPS_Sensor.Device.IsOpen)
                return;

            if (Main.CurrentProject == null)
                return;

            _recording = true;

            if (Started != null)
                Started(null, null);

            // Double.Equals treats NaN as equal to NaN, so this branch runs only with a real
            // position; it then records a first point immediately when a sensor list exists.
            if (!Main.CurrentPosition.Latitude.DecimalDegrees.Equals(double.NaN) && !Main.CurrentPosition.Longitude.DecimalDegrees.Equals(double.NaN))
            {
                if (_SensorData != null)
                    GPS_PositionRecive(null, null);
            }
        }
        #endregion
    }
}
