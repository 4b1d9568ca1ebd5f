/*
 * Acts as a static hub for a survey program: it holds the current project, the data provider and
 * one interpreter per detected serial sensor, and it passes the sensors' events on as its own
 * static events. InizializeSensorManager must run before StartSensorDetection, because it
 * subscribes the detection-completed handler that starts the GPS, single-beam, dual-beam and gyro
 * interpreters. Each GPS position passes through GPS_PositionReceived and UpdateCurrentCoordinate.
 * There it is converted into map coordinates with the transformation built by
 * UpdateCoordinateSystem. That step then shifts the previous and current coordinate, recomputes
 * the GPS heading and refreshes the nearest route and the boat renderers. The vessel list is read
 * lazily from vessels.xml in the startup folder and written back by SaveVesselXML.
 */
using System;
using System.Collections.Generic;
using it.Soldevia.FX.DAL;
using System.Collections;
using System.Reflection;
using it.Soldevia.FX.Geo;
using it.Soldevia.FX.Geo.GeoData;
using it.Soldevia.FX.Geo.CoordinateSystems;
using it.Soldevia.FX.Geo.CoordinateSystems.Transformations;
using it.Soldevia.FX.Geo.IO.CoordinateSystems;
using it.Soldevia.FX.GPS;
using it.Soldevia.FX.GPS.IO;
using it.Soldevia.FX.GPS.Nmea;
using it.Soldevia.FX.GPS.Gyro;
using it.Soldevia.FX.GPS.Beam;
using it.Soldevia.FX.GPS.Sensors;
using it.Soldevia.FX.Geo.Geometries;
using System.Windows.Forms;
using it.Soldevia.FX.GeoUI;
using System.IO;
using Nettuno2KBLL.Forms;
using System.Xml.Schema;


namespace Nettuno2KBLL
{
    /// <summary>
    /// Every member shown is static, so all callers share one project, one set of interpreters and
    /// one current position and heading.
    /// </summary>
    public class Main : MainModule
    {
        #region Variabili

        /// <summary>
        /// Database provider
        /// </summary>
        private static IDataProvider idp;

        /// <summary>
        /// Project Information
        /// </summary>
        public static NettunoProject CurrentProject;

        /// <summary>
        /// Set to true by StartSensorDetection and set back to false only after
        /// Devices_DeviceDetectionCompleted has issued the start calls for every detected sensor.
        /// </summary>
        public static bool SensorDetectionInProgress = false;

        /// <summary>
        /// Event Raise when nearest route is changed
        /// </summary>
        static EventHandler _NearestRuoteChanged;

        /// <summary>
        /// Navigation waypoint
        /// </summary>
        private static FormNavigationWayPoint frmNavigationWayPoint;
        public static double NavigationOffestGpsX = 0;
        public static double NavigationOffestGpsY = 0;
#region Sensore
        static EventHandler _SensorStarted;
        static EventHandler _SensorClosed;
        /// <summary>
        /// Holds the single-beam and dual-beam interpreters in the order they were started. A
        /// sensor's position in this list is the value passed as sender to DepthChanged,
        /// DepthDualBeamChanged and SensorClosed, so listeners identify a sensor by that index.
        /// </summary>
        public static List<Interpreter> SensorInterpreter = new List<Interpreter>();
        static EventHandler<DistanceEventArgs> _DepthChanged;
        static EventHandler<DistanceEventArgs> _DepthDualBeamChanged;
#endregion

        /// <summary>
        /// Created on the first StartGyro call and kept afterwards; CloseGyro closes its device but
        /// leaves the object in place.
        /// </summary>
        public static GyroInterpreter GyroSensor;
        static EventHandler _GyroStarted;
        static EventHandler _GyroClosed;
        static EventHandler _RollChanged;
        static EventHandler _PitchChanged;
        static EventHandler _HeadingChanged;
        /// <summary>
        /// Heading in degrees, measured clockwise from north, derived from the move between the
        /// previous and the current coordinate. CurrentHeading returns it when no gyro device is
        /// open.
        /// </summary>
        private static double _HeadingGps = 0;

#region Gps

        /// <summary>
        /// Coordinate System WGS84
        /// </summary>
        private static ICoordinateSystem _CoordinateSystemWGS;
        /// <summary>
        /// Transformation object from WGS84 to the map coordinate system
        /// </summary>
        private static ICoordinateTransformation _CoordinateTransformation;
        /// <summary>
        /// Inverse transformation from the map coordinate system to WGS84
        /// </summary>
        private static ICoordinateTransformation _CoordinateTransformationInverse;
        /// <summary>
        /// GPSInterpreter
        /// </summary>
        public static NmeaInterpreter GPS_Sensor;
        /// <summary>
        /// Position on Sensor Data are valid
        /// </summary>
        private static Position _CurrentPosition;
        /// <summary>
        /// Current Coordinate Position
        /// </summary>
        private static Coordinate _CurrentCoordinate;
        /// <summary>
        /// Previous Coordinare Position
        /// </summary>
        private static Coordinate _PreviousCoordinate;

        /// <summary>
        /// Backing delegates for the GPS events. Each is raised only if it has subscribers, through
        /// the explicit add/remove accessors below.
        /// </summary>
        static EventHandler _GpsStarted;
        static EventHandler _GpsClosed;
        static EventHandler _MeanDilutionOfPrecisionChanged;
        static EventHandler _PositionRecive;

#endregion
        #endregion

        #region Accessors

        /// <summary>
        /// Database provider
        /// </summary>
        public static IDataProvider IDP
        {
            get { return idp; }
            set { idp = value; }
        }

        /// <summary>
        /// Filled on first read of Vessels; it stays null until then.
        /// </summary>
        private static List<Vessel> mVessels;

        #endregion

        #region Metodi

        /// <summary>
        /// Registrazione FormDalItem
        /// </summary>
        public static void RegisterFormDalItem()
        {
        }

        /// <summary>
        /// Registrazione FormSearch
        /// </summary>
        public static void RegisterFormSearch()
        {
        }

        /// <summary>
        /// Registrazione ControlDalItem
        /// </summary>
        public static void RegisterControlDalItem()
        {
        }

        /// <summary>
        /// Registrazione PopupDalItem
        /// </summary>
        public static void RegisterPopupInfoDalItem()
        { 
        }

        /// <summary>
        /// RegisterProcedure.
        /// </summary>
        public static void RegisterProcedure()
        { 
        }

        /// <summary>
        /// Analisi OggettoDati.
        /// </summary>
        public static void GlobalSearch(IList lista, string text)
        {
        }

        /// <summary>
        /// Caricamento Dictionary.
        /// </summary>
        public static void LoadDataSourceDictionary()
        {
        }

        public static void GetDictionaryClass(IList lista)
        {
        }

        /// <summary>
        /// GetDictionatyValues
        /// </summary>
        /// <param name="classType"></param>
        /// <returns></returns>
        public static IList GetDictionaryValues(Type classType)
        {
            // Scans the public fields of Main by reflection for one whose type is List<T> with T
            // equal to classType, and returns that list. For example, typeof(Interpreter) returns
            // SensorInterpreter. mVessels is private, so it is never found, and null comes back
            // when no field matches. GetValue(null) reads the field without an instance, which
            // works here because the fields are static.
            Type type = typeof(Main);
            FieldInfo[] fields = type.GetFields();
            Type type2 = typeof(List<>);
            foreach (FieldInfo info in fields)
            {
                Type type3;
                if (!info.FieldType.IsGenericType)
                {
                    continue;
                }
                if (info.FieldType.GetGenericTypeDefinition() != type2)
                {
                    continue;
                }
                type3 = null;
                try
                {
                    // A List<> type always has exactly one generic argument, so the catch only
                    // leaves type3 null and the field is skipped.
                    type3 = info.FieldType.GetGenericArguments()[0];
                }
                catch
                {
                }
                if (type3 == null || classType != type3)
                {
                    continue;
                }
                return ((IList)(info.GetValue(null)));
            }
            return null;
        }

        #endregion
        
        /// <summary>
        /// Get the main form 
        /// </summary>
        /// <returns></returns>
        private static Form GetMainForm()
        {
            // Returns the first open form that is an MDI container, or null when none is open.
            foreach (Form openForm in Application.OpenForms)
            {
                if (openForm.IsMdiContainer)
                    return openForm;
            }
            return null;
        }                

        /// <summary>
        /// The nearest route has changed
        /// </summary>
        public static event EventHandler NearestRuoteChanged
        {
            add
            {
                _NearestRuoteChanged += value;
            }
            remove
            {
                _NearestRuoteChanged -= value;
            }
        }

        #region Sensore


        /// <summary>
        /// Crea un nuovo mark con le coordinate GPS
        /// </summary>
        /// <returns></returns>
        public static Mark NewMarkFromGps()
        {
            // Returns null when there is no project, no live GPS interpreter, or no current
            // coordinate (as after an invalid fix). The mark takes CurrentCoordinate.
            if (CurrentProject == null)
                return null;

            // A GPS interpreter that exists but is already disposed also yields null, as if no GPS
            // were present.
            if (GPS_Sensor == null)
                return null;

            if(GPS_Sensor.IsDisposed==true)
                return null;

            if (CurrentCoordinate == null)
                return null;

            Mark m = new Mark();
            m.Id = IdGenerator.GenerateString32();
            // The mark number comes from the project's GetMaxMarkNumber, and the shape is a point
            // at the current map coordinate.
            m.Number = CurrentProject.GetMaxMarkNumber();                
            m.Shape = new GeoPoint(CurrentCoordinate);

            CurrentProject.AddMark(m);

            // The project is saved to XML right after the mark is added, so each new mark is
            // persisted at once.
            CurrentProject.SaveXML();

            return m;
        }

        /// <summary>
        /// Inizializa il SensorManager
        /// </summary>
        public static void InizializeSensorManager()
        {
            // Must be subscribed before StartSensorDetection runs, or detected devices would never
            // be started. Each call adds one more handler, and each handler starts every detected
            // sensor again. The WGS 84 system parsed from WKT on the next statement must exist
            // before UpdateCoordinateSystem, which builds both transformations from it.
            Devices.DeviceDetectionCompleted += new EventHandler(Devices_DeviceDetectionCompleted);

            //settings
            _CoordinateSystemWGS = CoordinateSystemWktReader.Parse("GEOGCS[\"WGS 84\",DATUM[\"WGS_1984\",SPHEROID[\"WGS 84\",6378137,298.257223563,AUTHORITY[\"EPSG\",\"7030\"]],AUTHORITY[\"EPSG\",\"6326\"]],PRIMEM[\"Greenwich\",0,AUTHORITY[\"EPSG\",\"8901\"]],UNIT[\"degree\",0.01745329251994328,AUTHORITY[\"EPSG\",\"9122\"]],AUTHORITY[\"EPSG\",\"4326\"]]") as ICoordinateSystem;

            DataRegister.InizializeSensor();            
        }
        /// <summary>
        /// Start the search of all seriai device for search info in nmea sentence
        /// </summary>
        public static void StartSensorDetection()
        {
            // Raised before detection starts, so the UI can see that detection is running while
            // devices are probed.
            SensorDetectionInProgress = true;

            //
            // Write log file in the application folder
            //
            try
            {
                // Close old stream
                if (Console.Out != null)
                    Console.Out.Close();
                // Console output goes to nettuno.log in the startup folder after the previous
                // writer is closed. Any failure is swallowed so that detection still starts.
                Console.SetOut(new StreamWriter(Application.StartupPath + @"\nettuno.log"));
            }
            catch { }
            
            // Previous detection results are cleared first; the new results arrive in
            // Devices_DeviceDetectionCompleted.
            Devices.Undetect();
            Devices.BeginDetection();
        }

        private static void Devices_DeviceDetectionCompleted(object sender, EventArgs e)
        {
            // Only devices flagged as sensors are started, dispatched by their SensorType. A
            // sensor device of any other type is ignored.
            foreach (Device dev in Devices.SerialDevices)
            {
                if (dev.IsSensorDevice == true)
                {
                    if (dev.SensorType is SensorGPS)
                    {
                        StartGPS(dev);
                    }
                    else if (dev.SensorType is SensorSingleBeam)
                    {
                        StartSingleBeam(dev);
                    }
                    else if (dev.SensorType is SensorGyro)
                    {
                        StartGyro(dev);
                    }
                    else if (dev.SensorType is SensorDualBeam)
                    {
                        StartDualBeam(dev);
                    } 
                }


            }
            // Cleared once all start calls have been made, not when the sensors report Started.
            SensorDetectionInProgress = false;
            
        }

        /// <summary>
        /// Chiude tutto quello che ha a che fare con i sensori
        /// </summary>
        public static void CloseSensorConnection()
        {
            // Closes the GPS, then the beam sensors, then the gyro; each raises its own closed
            // event.
            CloseGPS();
            CloseSensorDevice();
            CloseGyro();
        }

        #endregion

        #region Navigation

        /// <summary>
        /// Open the navigation to waypoint
        /// </summary>
        /// <param name="item">Waypoint (Mark)</param>
        /// <param name="owner">Form Parent</param>
        public static void OpenNavigationWayPoint(Mark item, Form owner)
        {
            // A single navigation window is reused. The FormClosed handler resets the field to
            // null, so the next call after the user closes it creates a fresh window.
            if (frmNavigationWayPoint == null)
            {
                frmNavigationWayPoint = new FormNavigationWayPoint();
                frmNavigationWayPoint.FormClosed += new FormClosedEventHandler(frmNavigationWayPoint_FormClosed);
            }

            // The waypoint is loaded on every call, so calling again while the window is open
            // points it at the new mark.
            frmNavigationWayPoint.LoadWayPoint(item);
            frmNavigationWayPoint.Owner = owner;
            frmNavigationWayPoint.Show();
        }

        private static void frmNavigationWayPoint_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removing a newly built delegate works because delegates compare equal by method and
            // target.
            frmNavigationWayPoint.FormClosed -= new FormClosedEventHandler(frmNavigationWayPoint_FormClosed);
            frmNavigationWayPoint = null;
        }

        #endregion

        #region Sensore

        /// <summary>
        /// Sensor started.
        /// </summary>
        public static event EventHandler SensorStarted
        {
            add
            {
                _SensorStarted += value;
            }
            remove
            {
                _SensorStarted -= value;
            }
        }

        /// <summary>
        /// Sensor closed.
        /// </summary>
        public static event EventHandler SensorClosed
        {
            add
            {
                _SensorClosed += value;
            }
            remove
            {
                _SensorClosed -= value;
            }
        }

        /// <summary>
        /// Raised when the single beam sensor returns a new depth reading
        /// </summary>
        public static event EventHandler<DistanceEventArgs> DepthChanged
        {
            add
            {
                _DepthChanged += value;
            }
            remove
            {
                _DepthChanged -= value;
            }
        }

        public static event EventHandler<DistanceEventArgs> DepthDualBeamChanged
        {
            add
            {
                _DepthDualBeamChanged += value;
            }
            remove
            {
                _DepthDualBeamChanged -= value;
            }
        }


        /// <summary>
        /// Start Dual Beam Sensor
        /// </summary>
        /// <param name="device"></param>
        public static void StartDualBeam(Device device)
        {
            // Recreates the list if it was set to null, since the field is public and writable.
            if (SensorInterpreter == null)
                SensorInterpreter = new List<Interpreter>();

            DualBeamInterpreter dualInterpreter = null;

            try
            {
                // Dual Beam
                dualInterpreter = new DualBeamInterpreter();
                // Automatic reconnection is turned off for every interpreter started here.
                dualInterpreter.AllowAutomaticReconnection = false;


                dualInterpreter.Started += new EventHandler(DualBeamSensor_Started);
                dualInterpreter.DepthChanged += new EventHandler<DistanceEventArgs>(DualBeamSensor_DepthChanged);

                // The interpreter is added before Start so that IndexOf in the depth handler finds
                // it even for readings that arrive right after Start. If Start throws, the
                // interpreter stays in the list.
                SensorInterpreter.Add(dualInterpreter);
                dualInterpreter.Start(device);
            }
            catch (Exception ap)
            {
                MessageBox.Show(ap.ToString());
            }


        }

        /// <summary>
        /// Dual-beam starts are reported through the same SensorStarted event as single-beam
        /// starts.
        /// </summary>
        static void DualBeamSensor_Started(object sender, EventArgs e)
        {
            if (_SensorStarted != null)
                _SensorStarted(sender, e);
        }

        static void DualBeamSensor_DepthChanged(object sender, DistanceEventArgs e)
        {
            if (_DepthDualBeamChanged != null)
            {
                // The sender is the interpreter's index in SensorInterpreter. For example, with a
                // single beam started first and a dual beam second, dual-beam readings arrive with
                // sender 1. After CloseSensorDevice has cleared the list, IndexOf gives -1.
                int index = SensorInterpreter.IndexOf((Interpreter)sender);
                _DepthDualBeamChanged(index, e);
            }
        }
        /// <summary>
        /// Avvia il sensore single beam
        /// </summary>
        public static void StartSingleBeam(Device device)
        {
            if (SensorInterpreter == null)
                SensorInterpreter = new List<Interpreter>();

            SingleBeamInterpreter singleInterpreter = null;

            try
            {
                // Single Beam

                singleInterpreter = new SingleBeamInterpreter();
                singleInterpreter.AllowAutomaticReconnection = false;

                // A single-beam interpreter also subscribes to ConnectionLost, which a dual-beam
                // interpreter does not.
                singleInterpreter.Started += new EventHandler(Sensor_Started);
                singleInterpreter.ConnectionLost += new EventHandler<ExceptionEventArgs>(SingleBeam_ConnectionLost);
                singleInterpreter.DepthChanged += new EventHandler<DistanceEventArgs>(SingleBeamSensor_DepthChanged);
                SensorInterpreter.Add(singleInterpreter);
                singleInterpreter.Start(device);
            }
            catch (Exception ap)
            {
                MessageBox.Show(ap.ToString());
            }            
        }

        /// <summary>
        /// Same index-as-sender rule as for the dual beam, but raised through DepthChanged.
        /// </summary>
        static void SingleBeamSensor_DepthChanged(object sender, DistanceEventArgs e)
        {
            if (_DepthChanged != null)
            {
                int index = SensorInterpreter.IndexOf((Interpreter)sender);
                _DepthChanged(index, e);
            }
        }

        /// <summary>
        /// Empty: a lost single-beam connection raises no event of Main and leaves the interpreter
        /// in SensorInterpreter.
        /// </summary>
        static void SingleBeam_ConnectionLost(object sender, ExceptionEventArgs e)
        {
        }

        static void Sensor_Started(object sender, EventArgs e)
        {
            if (_SensorStarted != null)
                _SensorStarted(sender, e);
        }

        /// <summary>
        /// Chiude il dispositivo del sensore
        /// </summary>
        public static void CloseSensorDevice()
        {
            // SensorClosed is raised once per list entry, with the entry's index as sender and
            // null arguments, even when the entry or its device is null. Clearing the list
            // afterwards makes indexes start from 0 again on the next start.
            for (int i = 0; i < SensorInterpreter.Count; i++)
            {
                if (SensorInterpreter[i] != null)
                    if (SensorInterpreter[i].Device != null)
                        SensorInterpreter[i].Device.Close();

                if (_SensorClosed != null)
                    _SensorClosed(i, null);
            }
            SensorInterpreter.Clear();
        }
        #endregion    

        #region Gyro

        /// <summary>
        /// Gyro started.
        /// </summary>
        public static event EventHandler GyroStarted
        {
            add
            {
                _GyroStarted += value;
            }
            remove
            {
                _GyroStarted -= value;
            }
        }

        /// <summary>
        /// Gyro closed.
        /// </summary>
        public static event EventHandler GyroClosed
        {
            add
            {
                _GyroClosed += value;
            }
            remove
            {
                _GyroClosed -= value;
            }
        }

        /// <summary>
        /// Raised when the roll angle has changed
        /// </summary>
        public static event EventHandler RollChanged
        {
            add
            {
                _RollChanged += value;
            }
            remove
            {
                _RollChanged -= value;
            }
        }

        public static event EventHandler PitchChanged
        {
            add
            {
                _PitchChanged += value;
            }
            remove
            {
                _PitchChanged -= value;
            }
        }

        public static event EventHandler HeadingChanged
        {
            add
            {
                _HeadingChanged += value;
            }
            remove
            {
                _HeadingChanged -= value;
            }
        }
        /// <summary>
        /// Avvia il gyro
        /// </summary>
        public static void StartGyro(Device device)
        {
            // Handlers are attached only when the interpreter is created, so starting the gyro
            // again later does not subscribe them twice.
            if (GyroSensor == null)
            {
                try
                {
                    GyroSensor = new GyroInterpreter();
                    GyroSensor.AllowAutomaticReconnection = false;
                }
                catch (Exception ap)
                {
                    MessageBox.Show(ap.ToString());
                }
                GyroSensor.Started += new EventHandler(Gyro_Started);
                GyroSensor.RollChanged += new EventHandler<AngleEventArgs>(GyroSensor_RollChanged);
                GyroSensor.PitchChanged += new EventHandler<AngleEventArgs>(GyroSensor_PitchChanged);
                GyroSensor.HeadingChanged += new EventHandler<AngleEventArgs>(GyroSensor_HeadingChanged);
            }
            // An already open gyro device is closed first, which raises GyroClosed, and then the
            // interpreter is started on the given device.
            if (GyroSensor.Device != null)
                if (GyroSensor.Device.IsOpen == true)
                    CloseGyro();

            GyroSensor.Start(device);            
        }

        /// <summary>
        /// The gyro sender and its AngleEventArgs pass through unchanged. Subscribers to the plain
        /// EventHandler events must cast e to AngleEventArgs to read the angle.
        /// </summary>
        static void GyroSensor_HeadingChanged(object sender, AngleEventArgs e)
        {
            if (_HeadingChanged != null)
                _HeadingChanged(sender, e);
        }

        static void GyroSensor_PitchChanged(object sender, AngleEventArgs e)
        {
            if (_PitchChanged != null)
                _PitchChanged(sender, e);
        }

        static void GyroSensor_RollChanged(object sender, AngleEventArgs e)
        {
            if (_RollChanged != null)
                _RollChanged(sender, e);
        }

        static void Gyro_Started(object sender, EventArgs e)
        {
            if (_GyroStarted != null)
                _GyroStarted(sender, e);
        }

        /// <summary>
        /// Chiude il gyro
        /// </summary>
        public static void CloseGyro()
        {
            // GyroClosed is raised with null sender and arguments before the device is closed, and
            // the interpreter object is kept for reuse.
            if (GyroSensor == null)
                return;

            if (_GyroClosed != null)
                _GyroClosed(null, null);

            if(GyroSensor.Device!=null)
                GyroSensor.Device.Close();
        }

        #endregion

        #region Gps

        /// <summary>
        /// GPS sensor started.
        /// </summary>
        public static event EventHandler GpsStarted
        {
            add
            {
                _GpsStarted += value;
            }
            remove
            {
                _GpsStarted -= value;
            }
        }

        /// <summary>
        /// GPS sensor closed.
        /// </summary>
        public static event EventHandler GpsClosed
        {
            add
            {
                _GpsClosed += value;
            }
            remove
            {
                _GpsClosed -= value;
            }
        }

        /// <summary>
        /// The MeanDilutionOfPrecision has changed
        /// </summary>
        public static event EventHandler MeanDilutionOfPrecisionChanged
        {
            add
            {
                _MeanDilutionOfPrecisionChanged += value;
            }
            remove
            {
                _MeanDilutionOfPrecisionChanged -= value;
            }
        }


        /// <summary>
        /// Position receive from sensor
        /// </summary>
        public static event EventHandler PositionRecive
        {
            add
            {
                _PositionRecive += value;
            }
            remove
            {
                _PositionRecive -= value;
            }
        }

        public static ICoordinateSystem CoordinateSystemWGS
        {
            get
            {
                return _CoordinateSystemWGS;
            }
        }

        /// <summary>
        /// Transformation from WGS84 to geomappa system coordinate
        /// </summary>
        public static ICoordinateTransformation CoordinateTransformation
        {
            get { return _CoordinateTransformation; }
        }

        /// <summary>
        /// Inverse transformation from geomappa to WGS84 system coordinate
        /// </summary>
        public static ICoordinateTransformation CoordinateTransformationInverse
        {
            get { return _CoordinateTransformationInverse; }
        }

        /// <summary>
        /// Avvia il sensor gps
        /// </summary>
        public static void StartGPS(Device device)
        {
            // Created once with fix requirement and filtering disabled. Positions whose latitude
            // or longitude is not a number are handled by the NaN test in GPS_PositionReceived.
            if (GPS_Sensor == null)
            {
                try
                {
                    NmeaInterpreter sensorGPS = new NmeaInterpreter();
                    sensorGPS.AllowAutomaticReconnection = false;
                    sensorGPS.IsFixRequired = false;
                    GPS_Sensor = sensorGPS;
                    GPS_Sensor.IsFilterEnabled = false;
                }
                catch (Exception ap)
                {
                    MessageBox.Show(ap.ToString());
                }
                GPS_Sensor.Started += new EventHandler(GPS_Started);
                GPS_Sensor.ConnectionLost += new EventHandler<ExceptionEventArgs>(GPS_ConnectionLost);
                GPS_Sensor.PositionReceived += new EventHandler<PositionEventArgs>(GPS_PositionReceived);
                GPS_Sensor.MeanDilutionOfPrecisionChanged += new EventHandler<DilutionOfPrecisionEventArgs>(GPS_Sensor_MeanDilutionOfPrecisionChanged);                
                GPS_Sensor.SatellitesChanged += new EventHandler<SatelliteListEventArgs>(GPS_Sensor_SatellitesChanged);
                GPS_Sensor.BearingChanged+=new EventHandler<it.Soldevia.FX.Geo.GeoData.AzimuthEventArgs>(GPS_Sensor_BearingChanged);
            }

            // If the interpreter's device is closed, CloseGPS runs and raises GpsClosed. If the
            // device is open, the method returns without starting, so a second GPS device is not
            // started while one is open.
            if (GPS_Sensor.Device != null)
                if (GPS_Sensor.Device.IsOpen == false)
                    CloseGPS();


            if (GPS_Sensor.Device != null)
                if (GPS_Sensor.Device.IsOpen == true)
                    return;

            
            GPS_Sensor.Start(device);
        }

        static void GPS_Sensor_MeanDilutionOfPrecisionChanged(object sender, DilutionOfPrecisionEventArgs e)
        {
            if (_MeanDilutionOfPrecisionChanged != null)
                _MeanDilutionOfPrecisionChanged(sender, e);
        }

        static void GPS_Sensor_BearingChanged(object sender, it.Soldevia.FX.Geo.GeoData.AzimuthEventArgs e)
        {
            // The GPS bearing goes only to Devices.Bearing; the heading in _HeadingGps is computed
            // from coordinates instead.
            Devices.Bearing = e.Azimuth;
        }

        static void GPS_Sensor_SatellitesChanged(object sender, SatelliteListEventArgs e)
        {
            // The interpreter's satellite collection is cast to List<Satellite>, so it must be
            // that type at run time.
            Devices.Satellites = (List<Satellite>)GPS_Sensor.Satellites;
        }

        /// <summary>
        /// Chiude il GPS
        /// </summary>
        public static void CloseGPS()
        {
            // GpsClosed is raised with null sender and arguments before the device is closed;
            // GPS_Sensor itself is kept for reuse.
            if (GPS_Sensor == null)
                return;

            if (_GpsClosed != null)
                _GpsClosed(null, null);

            if(GPS_Sensor.Device!=null)
                GPS_Sensor.Device.Close();
        }

        /// <summary>
        /// Update Trasformation Coordinate
        /// </summary>
        /// <param name="mapCoordinateSystem"></param>
        public static void UpdateCoordinateSystem(ICoordinateSystem mapCoordinateSystem)
        {
            // With no map system both transformations are cleared, so current coordinates stay as
            // WGS 84 longitude and latitude in degrees. Otherwise a forward and an inverse
            // transformation are built together.
            if (mapCoordinateSystem == null)
            {
                _CoordinateTransformation = null;
                _CoordinateTransformationInverse = null;
            }
            else
            {
                _CoordinateTransformation = new CoordinateTransformationFactory().CreateFromCoordinateSystems(CoordinateSystemWGS, mapCoordinateSystem);
                _CoordinateTransformationInverse = new CoordinateTransformationFactory().CreateFromCoordinateSystems(mapCoordinateSystem, CoordinateSystemWGS);
            }
            // Recomputes the current coordinate right away, so it is expressed in the new map
            // system without waiting for the next fix.
            UpdateCurrentCoordinate();
        }

        /// <summary>
        /// Empty: a lost GPS connection raises no event of Main.
        /// </summary>
        static void GPS_ConnectionLost(object sender, ExceptionEventArgs e)
        {
        }

        static void GPS_Started(object sender, EventArgs e)
        {
            if (_GpsStarted != null)
                _GpsStarted(sender, e);
        }

        /// <summary>
        /// Devices.Position is updated for every position, valid or not.
        /// </summary>
        static void GPS_PositionReceived(object sender, PositionEventArgs e)
        {
            Devices.Position = e.Position;
        
            // Double.Equals treats NaN as equal to NaN, unlike ==, so this test does detect a
            // missing latitude or longitude.
            if (e.Position.Latitude.DecimalDegrees.Equals(double.NaN) == false &&
                e.Position.Longitude.DecimalDegrees.Equals(double.NaN) == false)
            {
                _CurrentPosition = e.Position;
                UpdateCurrentCoordinate();
            }
            else             
            {
                // An invalid position is still stored, but the coordinate becomes null, so
                // NewMarkFromGps returns null until a valid fix arrives. The previous coordinate
                // is left untouched.
                _CurrentPosition = e.Position;
                _CurrentCoordinate = null;
            }

            // Raised for valid and invalid positions alike, with the interpreter's own
            // PositionEventArgs.
            if (_PositionRecive != null)
                _PositionRecive(sender, e);
        }

        /// <summary>
        /// Converts a WGS 84 point to map coordinates. When no transformation is set, the same
        /// object is returned unchanged; otherwise X, Y and Z all go through the transform into a
        /// new Coordinate.
        /// </summary>
        public static Coordinate TrasformCoordinate(Coordinate point)
        {
            if (_CoordinateTransformation == null)
                return point;
            else
            {
                double[] source = new double[] { point.X, point.Y, point.Z };
                double[] destination = _CoordinateTransformation.MathTransform.Transform(source);
                Coordinate newPoint = new Coordinate(destination[0], destination[1], destination[2]);
                return newPoint;
            }
        }

        /// <summary>
        /// Tests the forward transformation because UpdateCoordinateSystem sets and clears both
        /// together, so a null forward one means the inverse is null too.
        /// </summary>
        public static Coordinate TrasformCoordinateToWGS84(Coordinate point)
        {
            if (_CoordinateTransformation == null)
                return point;
            else
            {
                double[] source = new double[] { point.X, point.Y, point.Z };
                double[] destination = _CoordinateTransformationInverse.MathTransform.Transform(source);
                Coordinate newPoint = new Coordinate(destination[0], destination[1], destination[2]);
                return newPoint;
            }
        }

        /// <summary>
        /// Builds the map coordinate from the last position, with longitude as X and latitude as Y.
        /// When a GPS interpreter exists, Z is its ellipsoidal altitude minus the project's
        /// DeltaZ_GPS: for example, 50.0 minus 48.5 gives Z 1.5. Without an interpreter the point
        /// is transformed in 2D and Z is 0.
        /// </summary>
        public static void UpdateCurrentCoordinate()
        {
            double[] sourcePoint;
            double[] transormedPoint;

            double deltaz = 0;
            if (CurrentProject != null)
                deltaz = CurrentProject.DeltaZ_GPS;

            Coordinate newCoordinate;

            if (_CoordinateTransformation != null)
            {
                if (GPS_Sensor != null)
                {
                    sourcePoint = new double[] { _CurrentPosition.Longitude.DecimalDegrees, _CurrentPosition.Latitude.DecimalDegrees, GPS_Sensor.AltitudeAboveEllipsoid.Value - deltaz };
                    transormedPoint = _CoordinateTransformation.MathTransform.Transform(sourcePoint);
                    newCoordinate = new Coordinate(transormedPoint[0], transormedPoint[1], transormedPoint[2]);
                    

                }
                else
                {
                    sourcePoint = new double[] { _CurrentPosition.Longitude.DecimalDegrees, _CurrentPosition.Latitude.DecimalDegrees };
                    transormedPoint = _CoordinateTransformation.MathTransform.Transform(sourcePoint);
                    newCoordinate = new Coordinate(transormedPoint[0], transormedPoint[1], 0);
                    
                }
            }
            else
            {
                if (GPS_Sensor != null)
                {
                    newCoordinate = new Coordinate(_CurrentPosition.Longitude.DecimalDegrees, _CurrentPosition.Latitude.DecimalDegrees, GPS_Sensor.AltitudeAboveEllipsoid.Value - deltaz);
                }
                else
                    newCoordinate = new Coordinate(_CurrentPosition.Longitude.DecimalDegrees, _CurrentPosition.Latitude.DecimalDegrees, 0);
            }

            
            // A repeated coordinate keeps the previous one, which is only filled if still null, so
            // the heading stays based on the last real move. A new coordinate pushes the old
            // current one into previous. On the first fix the current coordinate is null, so
            // previous stays null and no heading is computed.
            if (newCoordinate.Equals(_CurrentCoordinate))
            {
                if (_PreviousCoordinate == null)
                    _PreviousCoordinate = _CurrentCoordinate;
            }
            else
            {
                _PreviousCoordinate = _CurrentCoordinate;
            }

            _CurrentCoordinate = newCoordinate;

            if (_PreviousCoordinate != null && _CurrentCoordinate != null)
            {
                // The angle from previous to current is converted from radians to degrees and then
                // to a compass bearing. The nearest route and the renderers are refreshed only
                // once both coordinates exist.
                _HeadingGps = ConvertAngleFrom_ECounterClockwiseToNClockwise( it.Soldevia.FX.Geo.Algorithm.Angle.angle(_PreviousCoordinate, _CurrentCoordinate) * 180 / Math.PI);

                UpdateNearestRoute();
                RendererN2KObjects.UpdateRendererNearestRoute();                
                RendererN2KObjects.UpdateRendererBoat();
            }
        }

        private static double ConvertAngleFrom_ECounterClockwiseToNClockwise(double decimalDegree)
        {
            double angle = decimalDegree;
            // Turns an angle measured counterclockwise from east into one measured clockwise from
            // north. East 0 gives 90, north 90 gives 0, west 180 gives -90 then 270, and south -90
            // gives 180. An input range of -180 to 180 thus maps onto 0 to 360.
            angle = 90 + (angle * -1);

            if (angle < 0)
                angle = 360 + angle;
            return angle;
        }

        /// <summary>
        /// With routes present, the nearest route and its angle are recomputed and
        /// NearestRuoteChanged fires on every call, even if the route is unchanged. Without routes
        /// it fires only when a previously set nearest route is cleared, always with null sender
        /// and arguments.
        /// </summary>
        public static void UpdateNearestRoute()
        {
            if (CurrentProject == null)
                return;

            if (CurrentProject.Routes != null && CurrentProject.Routes.Count > 0)
            {
                CurrentProject.FindNearestRoute(_CurrentCoordinate);
                CurrentProject.UpdateNearestRouteAngle();
                if (_NearestRuoteChanged != null)
                    _NearestRuoteChanged(null, null);
            }
            else
            {
                if (CurrentProject.NearestRoute != null)
                {
                    CurrentProject.ClearNearestRoute();
                    if (_NearestRuoteChanged != null)
                        _NearestRuoteChanged(null, null); 
                }
            }
        }
        #endregion

        public static Position CurrentPosition
        {
            get { return _CurrentPosition; }
        }

        /// <summary>
        /// Current boat position
        /// </summary>
        public static Coordinate CurrentCoordinate
        {
            get { return _CurrentCoordinate; }
            // Setting these directly bypasses the transformation, the heading update and the
            // nearest-route refresh done in UpdateCurrentCoordinate.
            set { _CurrentCoordinate = value; }
        }

        /// <summary>
        /// Previous boat position
        /// </summary>
        public static Coordinate PreviousCoordinate
        {
            get { return _PreviousCoordinate; }
            set { _PreviousCoordinate = value; }
        }

        /// <summary>
        /// the current heading [0-360]
        /// </summary>
        public static double CurrentHeading
        {
            // The gyro heading wins whenever a gyro device is open; otherwise the heading derived
            // from GPS movement is returned.
            get
            {
                if (GyroSensor == null || GyroSensor.Device == null || GyroSensor.Device.IsOpen == false )
                    return _HeadingGps;

                return GyroSensor.Heading.DecimalDegrees;
            }
        }


        public static double CurrentHeadingRadians
        {
            // Degrees to radians, for example 90 becomes π/2.
            get { return CurrentHeading * Math.PI / 180; }
        }


        /// <summary>
        /// List of vessel on the database
        /// </summary>
        public static List<Vessel> Vessels
        {
            get
            {
                // Loaded at most once per process. If deserialization throws, the exception is
                // swallowed and the empty list created above is kept, so the getter never returns
                // null.
                if (mVessels == null)
                {
                    mVessels = new List<Vessel>();

                    // Load xml vessel
                    if (File.Exists(Application.StartupPath + @"\vessels.xml"))
                    {
                        TextReader tr1 = new StreamReader(Application.StartupPath + @"\vessels.xml");
                        try
                        {
                            System.Xml.Serialization.XmlSerializer xmlSerial;
                            xmlSerial = new System.Xml.Serialization.XmlSerializer(typeof(List<Vessel>));
                            mVessels = (List <Vessel>)xmlSerial.Deserialize(tr1);                            
                            // Each vessel's shape is built after loading, since only the
                            // serialized data comes from the file.
                            foreach (Vessel v in mVessels)
                                v.CreateShape();
                        }
                        catch { }
                        // The reader is closed after the try block, on failure as well as on
                        // success.
                        tr1.Close();
                    }
                }
                return mVessels;
            }
        }

        public static void SaveVesselXML()
        {
            // Reading Vessels loads the file if needed. An empty list is not saved, so an existing
            // vessels.xml is then left as it was.
            if (Vessels == null)
                return;

            if (mVessels.Count == 0)
                return;


            
            if (File.Exists(Application.StartupPath + @"\vessels.xml"))
            {
                // The old file is deleted and then rewritten in full from mVessels.
                File.Delete(Application.StartupPath + @"\vessels.xml");

            }

            //
            // Write File XML
            //
            TextWriter tw = new StreamWriter(Application.StartupPath + @"\vessels.xml");
            System.Xml.Serialization.XmlSerializer xmlSerial;
            xmlSerial = new System.Xml.Serialization.XmlSerializer(typeof(List<Vessel>));
            xmlSerial.Serialize(tw, mVessels);
            tw.Close();
        }

    }
}
