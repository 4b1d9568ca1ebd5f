/*
 * Manages a binary file of bathymetric survey points: a writer that stays open for appending, plus
 * an in-memory list of every point in the file. Opening an existing file loads all its records and
 * then appends to it. Opening a new file first looks for a sibling whose name ends in "n2k"
 * instead of the last three characters. If one exists, its older-layout records are read and
 * copied into the new file in the current layout. AddPoint numbers, writes, flushes and stores
 * each new point, and WriteAllPoints rewrites the file from the list. CalculateCoordinate projects
 * each point's GPS position and recomputes its sensor points.
 */
using System.Collections.Generic;
using System.IO;
using it.Soldevia.FX.Geo.CoordinateSystems.Transformations;
using it.Soldevia.FX.Geo.Geometries;

namespace Nettuno2KBLL
{
    /// <summary>
    /// Classe per la gestione di un file di punti batimetrici
    /// </summary>
    public class FileN2K
    {
        /// <summary>
        /// Path of the current-layout file; the older-layout sibling name is derived from it.
        /// </summary>
        string _FileName;
        /// <summary>
        /// Writer opened by OpenWriter; AddPoint writes only while it is set.
        /// </summary>
        BinaryWriter _writer;
        /// <summary>
        /// Every point of the file in record order; it stays null until LoadFile or OpenWriter
        /// creates it.
        /// </summary>
        List<PointN2K> mPoints;

        public FileN2K(string fileName)
        {
            _FileName = fileName;

            OpenWriter();
        }

        /// <summary>
        /// Nome del file di punti batimetrici
        /// </summary>
        public string FileName
        {
            get { return _FileName; }
        }

        /// <summary>
        /// Punti del file.
        /// </summary>
        public List<PointN2K> Points
        {
            get { return mPoints; }
        }

        /// <summary>
        /// Reads every record into a new list. When the file itself is missing, the sibling is read
        /// with the older layout; for "a.xyz" that is "a.n2k".
        /// </summary>
        private void LoadFile()
        {
            mPoints = new List<PointN2K>();

            BinaryReader reader;
            bool isOld = false;
            if (File.Exists(_FileName))
                reader = new BinaryReader(new FileStream(_FileName, FileMode.Open));
            else
            {
                isOld = true;
                reader = new BinaryReader(new FileStream(_FileName.Substring(0, _FileName.Length - 3) + "n2k", FileMode.Open));
            }

            int nPoint = 1;
            // Reads records until the stream reaches its end.
            while (reader.BaseStream.Position < reader.BaseStream.Length)
            {
                
                try
                {
                    // A record that throws while parsing is skipped without taking a number, so
                    // the numbers of loaded points stay consecutive.
                    PointN2K point = new PointN2K(reader, isOld);
                    point.Number = nPoint;
                    mPoints.Add(point);
                    nPoint++;
                }
                catch {
                }
            }
            // The reader is closed before OpenWriter opens a writer on the same file.
            reader.Close();
        }

        /// <summary>
        /// Does nothing before points are loaded. A null transformation gives every point a null
        /// Location, and CalculateBatimetricPoint then leaves its sensors untouched.
        /// </summary>
        public void CalculateCoordinate(ICoordinateTransformation Transformation)
        {
            if (mPoints == null) return;

            foreach (PointN2K point in mPoints)
            {
                point.Location = ConvertGPSPoint(Transformation, point.Longitude, point.Latitude, point.Altitude);
                point.CalculateBatimetricPoint();
            }
        }

        public Coordinate ConvertGPSPoint(ICoordinateTransformation Transformation, double longitude, double latitude, double altitude)
        {
            if (Transformation == null)
                return null;
            
            // Input order is longitude, latitude, altitude; the transformed x, y, z become the
            // Coordinate.
            double[] p = Transformation.MathTransform.Transform(new double[] { longitude, latitude, altitude });
            return new Coordinate(p[0], p[1],p[2]);
        }

        /// <summary>
        /// Apre il BinaryWriter per la scrittura dei punti:
        /// se il file esiste lo carica e lo apre per scrivere i punti in append
        /// </summary>
        public void OpenWriter()
        {
            if (File.Exists(_FileName))
            {
                // The file is loaded only once; when reopening after WriteAllPoints, the existing
                // list is kept.
                if (mPoints == null) LoadFile();
                // Append mode places the writer at the end, so new records follow the existing
                // ones.
                _writer = new BinaryWriter(new FileStream(_FileName, FileMode.Append, FileAccess.Write));
            }
            else
            {
                // New file: points of an older-layout sibling are loaded and copied in the current
                // layout, otherwise mPoints is created here so AddPoint can count it.
                bool hasOld = mPoints == null && _FileName.Length >= 3 && File.Exists(_FileName.Substring(0, _FileName.Length - 3) + "n2k");
                if (hasOld) LoadFile();
                if (mPoints == null) mPoints = new List<PointN2K>();
                // The sibling's points are re-encoded by PointN2K.Write, so the new file holds
                // only current-layout records.
                _writer = new BinaryWriter(new FileStream(_FileName, FileMode.OpenOrCreate, FileAccess.ReadWrite));
                if (hasOld)
                {
                    foreach (PointN2K point in mPoints)
                        point.Write(_writer);
                    _writer.Flush();
                }
            }
        }
        
        public void Close()
        {
            if (_writer != null)
            {
                // The field still refers to the closed writer afterwards.
                _writer.Close();
            }
        }

        public void AddPoint(PointN2K point)
        {
            if (_writer != null)
            {
                // The next number is the last point's Number plus one, not the list count. If the
                // last point is 12, the new one gets 13; an empty list starts at 1.
                if (mPoints.Count == 0)
                    point.Number = 1;
                else
                    point.Number = mPoints[mPoints.Count - 1].Number + 1;

                // Each point is flushed immediately, so the file matches the list after every
                // call.
                point.Write(_writer);
                _writer.Flush();

                Points.Add(point);
            }
        }


        public void WriteAllPoints()
        {
            // Steps: close the append writer, delete the file, write every point in list order,
            // close again, then reopen for appending. Because the list is not null, OpenWriter
            // does not reload it.
            Close();

            if (File.Exists(_FileName))
                File.Delete(_FileName);

            _writer = new BinaryWriter(new FileStream(_FileName, FileMode.OpenOrCreate, FileAccess.ReadWrite));
            
            foreach (PointN2K point in mPoints)
                point.Write(_writer);

            _writer.Flush();

            Close();

            OpenWriter();
        }
    }
}
