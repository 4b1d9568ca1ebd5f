// Stand-in for the sensor hardware (GPS, echosounders, gyro on a serial port). Mono cannot open a
// pseudo-terminal as a serial port, so this Device plays a text file of recorded sensor lines at a
// steady pace, over and over, and the interpreters read it as they would read a SerialDevice.
// Hand it to Interpreter.Start or to Main.StartGPS/StartSingleBeam/StartDualBeam/StartGyro.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using it.Soldevia.FX.GPS.IO;

namespace SensorPlayer
{
    public class PlayerDevice : Device
    {
        private readonly string _FileName;
        private readonly int _Interval;

        /// <param name="fileName">righe registrate, una per riga</param>
        /// <param name="interval">millisecondi tra una riga e la successiva</param>
        public PlayerDevice(string fileName, int interval)
        {
            _FileName = fileName;
            _Interval = interval;
        }

        public PlayerDevice(string fileName)
            : this(fileName, 250)
        {
        }

        /// <summary>
        /// Percorso di un file di esempio (gps.nmea, singlebeam.nmea, dualbeam.nmea, gyro.nmea) accanto all'assembly
        /// </summary>
        public static string SampleFile(string name)
        {
            return Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(PlayerDevice).Assembly.Location), "SensorPlayer"), name);
        }

        public override string Name
        {
            get { return "Player " + Path.GetFileName(_FileName); }
        }

        protected override Stream OpenStream()
        {
            List<string> lines = new List<string>();
            foreach (string line in File.ReadAllLines(_FileName))
            {
                if (line.Trim().Length > 0)
                    lines.Add(line.Trim());
            }
            return new PlayerStream(lines, _Interval);
        }

        /// <summary>
        /// Flusso di sola lettura che consegna una riga (con CR LF) ogni intervallo; Read attende la
        /// riga successiva e dopo la chiusura restituisce 0.
        /// </summary>
        private sealed class PlayerStream : Stream
        {
            private readonly List<string> _Lines;
            private readonly int _Interval;
            private readonly ManualResetEvent _Closed = new ManualResetEvent(false);
            private int _Index;
            private byte[] _Pending = new byte[0];
            private int _PendingOffset;

            public PlayerStream(List<string> lines, int interval)
            {
                _Lines = lines;
                _Interval = interval;
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                if (_PendingOffset == _Pending.Length)
                {
                    if (_Lines.Count == 0 || _Closed.WaitOne(_Index == 0 ? 0 : _Interval))
                        return 0;
                    _Pending = Encoding.ASCII.GetBytes(_Lines[_Index % _Lines.Count] + "\r\n");
                    _PendingOffset = 0;
                    _Index++;
                }
                int length = Math.Min(count, _Pending.Length - _PendingOffset);
                Array.Copy(_Pending, _PendingOffset, buffer, offset, length);
                _PendingOffset += length;
                return length;
            }

            protected override void Dispose(bool disposing)
            {
                _Closed.Set();
                base.Dispose(disposing);
            }

            public override bool CanRead
            {
                get { return true; }
            }

            public override bool CanSeek
            {
                get { return false; }
            }

            public override bool CanWrite
            {
                get { return false; }
            }

            public override long Length
            {
                get { throw new NotSupportedException(); }
            }

            public override long Position
            {
                get { throw new NotSupportedException(); }
                set { throw new NotSupportedException(); }
            }

            public override void Flush()
            {
            }

            public override long Seek(long offset, SeekOrigin origin)
            {
                throw new NotSupportedException();
            }

            public override void SetLength(long value)
            {
                throw new NotSupportedException();
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
                throw new NotSupportedException();
            }
        }
    }
}
