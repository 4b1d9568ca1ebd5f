using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Threading;
using it.Soldevia.FX.Geo.GeoData;
using it.Soldevia.FX.GPS.IO;

namespace it.Soldevia.FX.GPS
{
    /// <summary>
    /// Legge le righe di testo di un Device su un thread in background e le passa all'interprete concreto.
    /// Gli eventi sono sollevati dal thread di lettura con sender = l'interprete; Started invece dentro Start().
    /// </summary>
    public abstract class Interpreter : Component
    {
        #region Variabili

        /// <summary>
        /// Dopo questo tempo senza righe valide si solleva DataTimeout
        /// </summary>
        private static readonly TimeSpan DataTimeoutInterval = TimeSpan.FromSeconds(5);
        private const int MaximumLineLength = 1024;

        private Device _Device;
        private bool _AllowAutomaticReconnection = true;
        private volatile bool _IsDataTimeout;
        private volatile bool _IsDisposed;
        private volatile int _Generation;
        private DateTime _LastValidData;
        private Timer _Watchdog;
        private readonly ManualResetEvent _Running = new ManualResetEvent(true);
        private readonly object _SyncRoot = new object();

        #endregion

        #region Eventi

        public event EventHandler Started;
        public event EventHandler<ExceptionEventArgs> ConnectionLost;
        public event EventHandler DataTimeout;

        #endregion

        #region Proprietà

        public Device Device
        {
            get { return _Device; }
        }

        /// <summary>
        /// Se vero, dopo un errore di lettura il dispositivo viene riaperto ogni secondo
        /// </summary>
        public bool AllowAutomaticReconnection
        {
            get { return _AllowAutomaticReconnection; }
            set { _AllowAutomaticReconnection = value; }
        }

        /// <summary>
        /// Vero da quando non arrivano righe valide per DataTimeoutInterval fino alla prossima riga valida
        /// </summary>
        public bool IsDataTimeout
        {
            get { return _IsDataTimeout; }
        }

        public bool IsDisposed
        {
            get { return _IsDisposed; }
        }

        #endregion

        #region Avvio e lettura

        /// <summary>
        /// Apre il dispositivo se serve, solleva Started e avvia un nuovo thread di lettura.
        /// Un thread precedente termina da solo.
        /// </summary>
        public void Start(Device device)
        {
            if (device == null)
                throw new ArgumentNullException("device");
            if (_IsDisposed)
                throw new ObjectDisposedException(GetType().Name);

            if (!device.IsOpen)
                device.Open();

            int generation;
            lock (_SyncRoot)
            {
                generation = ++_Generation;
                _Device = device;
                _IsDataTimeout = false;
                _LastValidData = DateTime.UtcNow;
                _Running.Set();
                if (_Watchdog == null)
                    _Watchdog = new Timer(CheckDataTimeout, null, 500, 500);
            }

            // Started precede ogni dato letto dal nuovo thread
            if (Started != null)
                Started(this, EventArgs.Empty);

            Thread reader = new Thread(delegate() { ReadLines(device, generation); });
            reader.IsBackground = true;
            reader.Name = GetType().Name;
            reader.Start();
        }

        /// <summary>
        /// Sospende la lettura: il dispositivo resta aperto e conserva i dati
        /// </summary>
        public void Pause()
        {
            _Running.Reset();
        }

        public void Resume()
        {
            lock (_SyncRoot)
                _LastValidData = DateTime.UtcNow;
            _Running.Set();
        }

        private void ReadLines(Device device, int generation)
        {
            Stream stream = device.BaseStream;
            byte[] buffer = new byte[256];
            StringBuilder line = new StringBuilder();

            while (true)
            {
                _Running.WaitOne();
                if (generation != _Generation)
                    return;

                int count;
                try
                {
                    if (stream == null)
                        throw new IOException("Il dispositivo " + device.Name + " è chiuso.");
                    count = stream.Read(buffer, 0, buffer.Length);
                    if (count == 0)
                        throw new EndOfStreamException("Il dispositivo " + device.Name + " non invia più dati.");
                }
                catch (TimeoutException)
                {
                    continue;
                }
                catch (Exception ex)
                {
                    // chiusura sotto al thread (Device.Close) o errore della porta
                    if (generation != _Generation)
                        return;
                    if (ConnectionLost != null)
                        ConnectionLost(this, new ExceptionEventArgs(ex));
                    stream = _AllowAutomaticReconnection ? Reconnect(device, generation) : null;
                    if (stream == null)
                        return;
                    line.Length = 0;
                    continue;
                }

                for (int i = 0; i < count && generation == _Generation; i++)
                {
                    char c = (char)buffer[i];
                    if (c == '\n' || c == '\r')
                    {
                        if (line.Length > 0)
                            ProcessLine(line.ToString());
                        line.Length = 0;
                    }
                    else if (line.Length < MaximumLineLength)
                        line.Append(c);
                }
            }
        }

        private Stream Reconnect(Device device, int generation)
        {
            while (generation == _Generation)
            {
                Thread.Sleep(1000);
                try
                {
                    device.Close();
                    device.Open();
                    return device.BaseStream;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("{0}: {1}", device.Name, ex.Message);
                }
            }
            return null;
        }

        private void ProcessLine(string line)
        {
            try
            {
                if (OnLineReceived(line))
                {
                    lock (_SyncRoot)
                    {
                        _LastValidData = DateTime.UtcNow;
                        _IsDataTimeout = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // un errore di chi ascolta gli eventi non deve fermare la lettura
                Console.WriteLine("{0}: {1}", GetType().Name, ex);
            }
        }

        private void CheckDataTimeout(object state)
        {
            lock (_SyncRoot)
            {
                Device device = _Device;
                if (_IsDataTimeout || device == null || !device.IsOpen || !_Running.WaitOne(0))
                    return;
                if (DateTime.UtcNow - _LastValidData < DataTimeoutInterval)
                    return;
                _IsDataTimeout = true;
            }
            if (DataTimeout != null)
                DataTimeout(this, EventArgs.Empty);
        }

        /// <summary>
        /// Interpreta una riga; restituisce vero se la riga è un dato valido del sensore
        /// </summary>
        protected abstract bool OnLineReceived(string line);

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (!_IsDisposed)
            {
                _IsDisposed = true;
                lock (_SyncRoot)
                {
                    _Generation++;
                    _Running.Set();
                    if (_Watchdog != null)
                        _Watchdog.Dispose();
                    _Watchdog = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}
