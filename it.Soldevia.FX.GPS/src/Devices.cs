/*
 * Keeps the list of the machine's serial ports and finds out which sensor each one carries.
 * BeginDetection starts one background thread, which starts a probe thread per port, waits for all
 * of them and then raises the closing events. Each probe opens its port at each rate of
 * DetectionBaudRates in turn, collects lines for up to DetectionTime and asks every ISensorType
 * whether it recognizes any of them. Cancelling sets a shared volatile flag that the probes check
 * between rates and while reading. The class also holds a GPS position, bearing and satellite list
 * for other code to set and read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using it.Soldevia.FX.Geo.GeoData;
using it.Soldevia.FX.GPS.IO;
using it.Soldevia.FX.GPS.Sensors;

namespace it.Soldevia.FX.GPS
{
    /// <summary>
    /// Porte seriali del sistema e rilevamento dei sensori collegati: ogni porta è provata in un
    /// thread suo, alle velocità di DetectionBaudRates, finché un ISensorType riconosce le sue righe.
    /// Conserva anche l'ultima posizione, rotta e lista satelliti del GPS.
    /// </summary>
    public static class Devices
    {
        #region Variabili

        /// <summary>
        /// The rates are tried in this order, and 4800 is also the rate every SerialDevice is
        /// created with. With six rates at two seconds each, a port that answers at none can take
        /// about 12 seconds of listening.
        /// </summary>
        private static readonly int[] DetectionBaudRates = { 4800, 9600, 19200, 38400, 57600, 115200 };
        /// <summary>
        /// Tempo di ascolto per ogni velocità
        /// </summary>
        private static readonly TimeSpan DetectionTime = TimeSpan.FromSeconds(2);
        private const int DetectionLines = 20;

        private static List<SerialDevice> _SerialDevices;
        private static Thread _DetectionThread;
        /// <summary>
        /// These flags are set by one thread and read by the detection and probe threads without a
        /// lock, which is why they are volatile.
        /// </summary>
        private static volatile bool _IsDetectionInProgress;
        private static volatile bool _IsDetectionCanceled;
        private static readonly object _SyncRoot = new object();

        private static Position _Position = Position.Invalid;
        private static Azimuth _Bearing;
        private static List<Satellite> _Satellites = new List<Satellite>();

        #endregion

        #region Eventi

        public static event EventHandler DeviceDetectionStarted;
        public static event EventHandler DeviceDetectionCompleted;
        public static event EventHandler DeviceDetectionCanceled;
        public static event EventHandler<DeviceEventArgs> DeviceDetectionAttempted;
        public static event EventHandler<DeviceEventArgs> DeviceDetected;
        public static event EventHandler<DeviceDetectionExceptionEventArgs> DeviceDetectionAttemptFailed;

        #endregion

        #region Proprietà

        /// <summary>
        /// Una SerialDevice per ogni porta del sistema, creata al primo accesso dopo Undetect
        /// </summary>
        public static IList<SerialDevice> SerialDevices
        {
            get
            {
                // The lock makes concurrent first reads build a single list; callers receive the
                // live list itself, not a copy.
                lock (_SyncRoot)
                {
                    if (_SerialDevices == null)
                    {
                        string[] names = SerialPort.GetPortNames();
                        Array.Sort(names);
                        _SerialDevices = new List<SerialDevice>();
                        foreach (string name in names)
                            _SerialDevices.Add(new SerialDevice(name, DetectionBaudRates[0]));
                    }
                    return _SerialDevices;
                }
            }
        }

        public static bool IsDetectionInProgress
        {
            get { return _IsDetectionInProgress; }
        }

        public static Position Position
        {
            get { return _Position; }
            set { _Position = value; }
        }

        public static Azimuth Bearing
        {
            get { return _Bearing; }
            set { _Bearing = value; }
        }

        public static List<Satellite> Satellites
        {
            get { return _Satellites; }
            set { _Satellites = value; }
        }

        #endregion

        #region Rilevamento

        /// <summary>
        /// Avvia il rilevamento in background; gli eventi arrivano dai thread di rilevamento e
        /// DeviceDetectionCompleted chiude sempre il giro, anche dopo CancelDetection.
        /// </summary>
        public static void BeginDetection()
        {
            lock (_SyncRoot)
            {
                // A second call while a run is active is ignored rather than starting a parallel
                // run over the same ports.
                if (_IsDetectionInProgress)
                    return;
                _IsDetectionInProgress = true;
                _IsDetectionCanceled = false;
                _DetectionThread = new Thread(Detect);
                _DetectionThread.IsBackground = true;
                _DetectionThread.Name = "Devices.Detection";
                _DetectionThread.Start();
            }
        }

        /// <param name="isAsync">se falso attende la fine del rilevamento</param>
        public static void CancelDetection(bool isAsync)
        {
            // The thread is read once into a local, so the check and Join use the same thread
            // object even if a new run replaces the field in the meantime.
            Thread detection = _DetectionThread;
            if (!_IsDetectionInProgress || detection == null)
                return;
            _IsDetectionCanceled = true;
            // Joining is skipped on the detection thread itself (for example from a handler it
            // raises), where it would wait for its own end.
            if (!isAsync && detection != Thread.CurrentThread)
                detection.Join();
        }

        /// <summary>
        /// Dimentica i risultati: la prossima lettura di SerialDevices rilegge le porte del sistema
        /// </summary>
        public static void Undetect()
        {
            lock (_SyncRoot)
            {
                // While a run is in progress the list is left alone, so this call has no effect
                // then.
                if (!_IsDetectionInProgress)
                    _SerialDevices = null;
            }
        }

        private static void Detect()
        {
            if (DeviceDetectionStarted != null)
                DeviceDetectionStarted(null, EventArgs.Empty);

            List<Thread> probes = new List<Thread>();
            foreach (SerialDevice device in new List<SerialDevice>(SerialDevices))
            {
                // Each thread gets its own copy of the loop variable, so every delegate probes its
                // own device even where foreach shares one variable across iterations.
                SerialDevice probed = device;
                Thread probe = new Thread(delegate() { Probe(probed); });
                probe.IsBackground = true;
                probe.Name = "Devices.Detection " + device.Name;
                probes.Add(probe);
                probe.Start();
            }
            foreach (Thread probe in probes)
                probe.Join();

            if (_IsDetectionCanceled && DeviceDetectionCanceled != null)
                DeviceDetectionCanceled(null, EventArgs.Empty);

            try
            {
                Console.Out.Flush();
            }
            catch (ObjectDisposedException)
            {
            }

            // The flag is cleared before DeviceDetectionCompleted, so handlers already see no run
            // in progress and can call BeginDetection again.
            _IsDetectionInProgress = false;
            if (DeviceDetectionCompleted != null)
                DeviceDetectionCompleted(null, EventArgs.Empty);
        }

        private static void Probe(SerialDevice device)
        {
            if (DeviceDetectionAttempted != null)
                DeviceDetectionAttempted(null, new DeviceEventArgs(device));

            Exception failure = null;
            foreach (int baudRate in DetectionBaudRates)
            {
                // A cancel is seen here only between rates; a read already under way notices it
                // inside ReadLines.
                if (_IsDetectionCanceled)
                    break;

                List<string> lines = new List<string>();
                bool anyData;
                try
                {
                    device.BaudRate = baudRate;
                    device.Open();
                    try
                    {
                        anyData = ReadLines(device.BaseStream, lines);
                    }
                    finally
                    {
                        // Closing in finally frees the port even when reading throws, so the next
                        // rate can open it again.
                        device.Close();
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while setting the rate, opening or reading ends the probe for
                    // this port at once, and the exception becomes the reported failure.
                    failure = ex;
                    break;
                }
                Console.WriteLine("{0} {1} baud: {2} righe", device.Name, baudRate, lines.Count);

                // Sensor types form the outer loop, so the first type in SensorManager.SensorTypes
                // that matches any line wins, whatever the order of the lines.
                foreach (ISensorType sensorType in SensorManager.SensorTypes)
                {
                    foreach (string line in lines)
                    {
                        if (sensorType.Recognize(line))
                        {
                            Console.WriteLine("{0}: {1} a {2} baud", device.Name, sensorType.Description, baudRate);
                            device.SetSensorType(sensorType);
                            if (DeviceDetected != null)
                                DeviceDetected(null, new DeviceEventArgs(device));
                            // After a match the probe returns, so DeviceDetectionAttemptFailed is
                            // not raised for this port.
                            return;
                        }
                    }
                }

                // una porta muta lo è a ogni velocità
                if (!anyData)
                    break;
            }

            // This point is reached after every rate went unrecognized, after a silent port, or
            // after a cancel, and all three are reported as a failure with this message.
            if (failure == null)
                failure = new IOException("Nessun sensore riconosciuto su " + device.Name);
            Console.WriteLine("{0}: {1}", device.Name, failure.Message);
            if (DeviceDetectionAttemptFailed != null)
                DeviceDetectionAttemptFailed(null, new DeviceDetectionExceptionEventArgs(device, failure));
        }

        /// <summary>
        /// Raccoglie righe per DetectionTime o fino a DetectionLines; vero se è arrivato almeno un byte
        /// </summary>
        private static bool ReadLines(Stream stream, List<string> lines)
        {
            DateTime end = DateTime.UtcNow + DetectionTime;
            byte[] buffer = new byte[256];
            StringBuilder line = new StringBuilder();
            bool anyData = false;

            while (DateTime.UtcNow < end && lines.Count < DetectionLines && !_IsDetectionCanceled)
            {
                int count;
                try
                {
                    // A TimeoutException is retried until the deadline, which is checked only
                    // between reads.
                    count = stream.Read(buffer, 0, buffer.Length);
                }
                catch (TimeoutException)
                {
                    continue;
                }
                if (count == 0)
                    break;
                anyData = true;

                for (int i = 0; i < count; i++)
                {
                    // Each byte becomes one character, which suits ASCII sentences. CR and LF both
                    // end a line and empty lines are dropped, so "abc\r\n" yields the single line
                    // "abc". Characters beyond 1024 in one line are dropped until the next
                    // terminator, and a final line with no terminator is not added.
                    char c = (char)buffer[i];
                    if (c == '\n' || c == '\r')
                    {
                        if (line.Length > 0)
                            lines.Add(line.ToString());
                        line.Length = 0;
                    }
                    else if (line.Length < 1024)
                        line.Append(c);
                }
            }
            // The result is true even when no complete line arrived, so Probe then moves on to the
            // next rate.
            return anyData;
        }

        #endregion
    }
}
