using System;
using System.IO;
using System.IO.Ports;

namespace it.Soldevia.FX.GPS.IO
{
    /// <summary>
    /// Porta seriale (8 bit, nessuna parità, 1 bit di stop).
    /// </summary>
    public class SerialDevice : Device
    {
        /// <summary>
        /// Una lettura senza dati torna dopo questo tempo, così la chiusura della porta non blocca il lettore
        /// </summary>
        private const int ReadTimeout = 500;

        private readonly string _Port;
        private int _BaudRate;
        private SerialPort _SerialPort;

        public SerialDevice(string port, int baudRate)
        {
            _Port = port;
            _BaudRate = baudRate;
        }

        public override string Name
        {
            get { return _Port; }
        }

        public virtual string Port
        {
            get { return _Port; }
        }

        /// <summary>
        /// Cifre finali del nome della porta ("COM3" dà 3, "/dev/ttyUSB0" dà 0), -1 se non ce ne sono
        /// </summary>
        public int PortNumber
        {
            get
            {
                int start = _Port.Length;
                while (start > 0 && char.IsDigit(_Port[start - 1]))
                    start--;
                if (start == _Port.Length)
                    return -1;
                return int.Parse(_Port.Substring(start));
            }
        }

        /// <summary>
        /// Vale dalla prossima apertura
        /// </summary>
        public int BaudRate
        {
            get { return _BaudRate; }
            set { _BaudRate = value; }
        }

        protected override Stream OpenStream()
        {
            SerialPort port = new SerialPort(SystemPortName(), _BaudRate, Parity.None, 8, StopBits.One);
            port.ReadTimeout = ReadTimeout;
            port.Open();
            _SerialPort = port;
            return port.BaseStream;
        }

        protected override void CloseStream(Stream stream)
        {
            SerialPort port = _SerialPort;
            _SerialPort = null;
            if (port != null)
                port.Close();
            else
                stream.Close();
        }

        /// <summary>
        /// Le liste mostrano sempre "COM" + numero: dove le porte hanno altri nomi (/dev/ttyS0) si
        /// usa quella con lo stesso numero.
        /// </summary>
        private string SystemPortName()
        {
            string[] names = SerialPort.GetPortNames();
            if (Array.IndexOf(names, _Port) >= 0 || !_Port.StartsWith("COM", StringComparison.OrdinalIgnoreCase))
                return _Port;
            foreach (string name in names)
            {
                if (new SerialDevice(name, _BaudRate).PortNumber == PortNumber)
                    return name;
            }
            return _Port;
        }
    }
}
