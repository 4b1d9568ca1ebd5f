using System;
using System.IO;
using it.Soldevia.FX.GPS.Sensors;

namespace it.Soldevia.FX.GPS.IO
{
    /// <summary>
    /// Dispositivo che fornisce righe di testo ASCII terminate da CR/LF (porta seriale o altro).
    /// Le proprietà pubbliche sono lette per nome dalle liste e dai binding.
    /// </summary>
    public abstract class Device
    {
        private Stream _BaseStream;
        private bool _IsSensorDevice;
        private ISensorType _SensorType;
        private readonly object _SyncRoot = new object();

        public abstract string Name { get; }

        public bool IsOpen
        {
            get { return _BaseStream != null; }
        }

        /// <summary>
        /// Flusso aperto del dispositivo, null se chiuso
        /// </summary>
        public Stream BaseStream
        {
            get { return _BaseStream; }
        }

        /// <summary>
        /// Vero se il rilevamento ha riconosciuto un sensore su questo dispositivo
        /// </summary>
        public bool IsSensorDevice
        {
            get { return _IsSensorDevice; }
        }

        public ISensorType SensorType
        {
            get { return _SensorType; }
        }

        public void Open()
        {
            lock (_SyncRoot)
            {
                if (_BaseStream == null)
                    _BaseStream = OpenStream();
            }
        }

        /// <summary>
        /// Chiude il flusso; un thread che lo sta leggendo riceve un errore e termina
        /// </summary>
        public void Close()
        {
            Stream stream;
            lock (_SyncRoot)
            {
                stream = _BaseStream;
                _BaseStream = null;
            }
            if (stream != null)
                CloseStream(stream);
        }

        protected abstract Stream OpenStream();

        protected virtual void CloseStream(Stream stream)
        {
            stream.Close();
        }

        internal void SetSensorType(ISensorType sensorType)
        {
            _SensorType = sensorType;
            _IsSensorDevice = sensorType != null;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public sealed class DeviceEventArgs : EventArgs
    {
        private readonly Device _Device;

        public DeviceEventArgs(Device device)
        {
            _Device = device;
        }

        public Device Device
        {
            get { return _Device; }
        }
    }

    public class DeviceDetectionExceptionEventArgs : EventArgs
    {
        private readonly Device _Device;
        private readonly Exception _Exception;

        public DeviceDetectionExceptionEventArgs(Device device, Exception exception)
        {
            _Device = device;
            _Exception = exception;
        }

        public Device Device
        {
            get { return _Device; }
        }

        public Exception Exception
        {
            get { return _Exception; }
        }
    }
}
