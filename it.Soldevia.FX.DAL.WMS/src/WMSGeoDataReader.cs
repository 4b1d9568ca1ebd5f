/*
 * Exposes one WMS GetMap result as a single-record data reader. Read fetches the image once
 * through OgcConnection.GetMap and caches the bytes. GetBlob then returns them, while the geometry
 * methods turn the request's bounding box into a closed five-point rectangle, in world or pixel
 * coordinates. Close drops the cached image, so IsClosed turns true and a later Read fetches
 * again. Fetch failures are not thrown: Read returns false and leaves the message in Error.
 */
using System;
using System.Collections.Generic;

using System.Data;


using it.Soldevia.FX.Geo;
using it.Soldevia.FX.Geo.Geometries;
using System.Drawing;


namespace it.Soldevia.FX.DAL.WMS
{
    public class WMSGeoDataReader : IGeoDataReader, IDataReader, IDisposable, IDataRecord
    {
        private OgcMapRequest _mapRequest;
        private OgcConnection _connection;
        /// <summary>
        /// The fetched map bytes. Null means not yet read, closed, or the last fetch failed.
        /// </summary>
        private byte[] _image;
        private String mError;

        public WMSGeoDataReader(OgcConnection connection, OgcMapRequest mapRequest)
        {
            _connection = connection;
            _mapRequest = mapRequest;
        }

        #region IGeoDataReader Members

        /// <summary>
        /// Maps each bounding-box corner to pixels as x = (worldX - left) / delta and y = height -
        /// (worldY - top) / delta. For example, with left 100, top 200, delta 0.5, height 400, MinX
        /// 110 and MinY 210, the first point is (20, 380). Point is a struct, so each Add stores a
        /// copy and reusing lPoint is harmless. Any exception, such as a null BoundingBox, yields
        /// null.
        /// </summary>
        public RendererElement GetRendererElement(double left, double top, double height, double delta)
        {
            try
            {
                RendererElement lElement = new RendererElement();
                lElement.PartIndexes.Add(5);
                Point lPoint = new Point();
                lPoint.X = (int)Math.Round((_mapRequest.BoundingBox.MinX - left)/delta);
                lPoint.Y = (int)Math.Round(height - (_mapRequest.BoundingBox.MinY - top)/delta);
                lElement.Points.Add(lPoint);
                lPoint.X = (int)Math.Round((_mapRequest.BoundingBox.MinX - left)/delta);
                lPoint.Y = (int)Math.Round(height - (_mapRequest.BoundingBox.MaxY - top)/delta);
                lElement.Points.Add(lPoint);
                lPoint.X = (int)Math.Round((_mapRequest.BoundingBox.MaxX - left)/delta);
                lPoint.Y = (int)Math.Round(height - (_mapRequest.BoundingBox.MaxY - top)/delta);
                lElement.Points.Add(lPoint);
                lPoint.X = (int)Math.Round((_mapRequest.BoundingBox.MaxX - left)/delta);
                lPoint.Y = (int)Math.Round(height - (_mapRequest.BoundingBox.MinY - top)/delta);
                lElement.Points.Add(lPoint);
                lPoint.X = (int)Math.Round((_mapRequest.BoundingBox.MinX - left)/delta);
                lPoint.Y = (int)Math.Round(height - (_mapRequest.BoundingBox.MinY - top)/delta);
                lElement.Points.Add(lPoint);
                return lElement;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The same rectangle in world coordinates, with the first corner repeated at the end so
        /// the LinearRing is closed. Any failure returns null.
        /// </summary>
        public Geometry GetGeometry()
        {
            try
            {
                List<Coordinate> lCoordinates = new List<Coordinate>();
                lCoordinates.Add(new Coordinate(_mapRequest.BoundingBox.MinX, _mapRequest.BoundingBox.MinY));
                lCoordinates.Add(new Coordinate(_mapRequest.BoundingBox.MinX, _mapRequest.BoundingBox.MaxY));
                lCoordinates.Add(new Coordinate(_mapRequest.BoundingBox.MaxX, _mapRequest.BoundingBox.MaxY));
                lCoordinates.Add(new Coordinate(_mapRequest.BoundingBox.MaxX, _mapRequest.BoundingBox.MinY));
                lCoordinates.Add(new Coordinate(_mapRequest.BoundingBox.MinX, _mapRequest.BoundingBox.MinY));
                Geometry lGeometry = new Polygon(new LinearRing(lCoordinates.ToArray()));
                return lGeometry;
            }
            catch
            {
                return null;
            }
        }

        #endregion

        #region IGeoDataReader Members

        public string Error
        {
            get
            {
                return mError;
            }
            set
            {
                mError = value;
            }
        }

        #endregion

        #region IGeoDataReader Members

        public bool SupportLOB()
        {
            return true;
        }

        public byte[] GetBlob(int i)
        {
            return _image;
        }

        public string GetClob(int i)
        {
            return null;
        }

        #endregion

        #region IDataReader Members

        /// <summary>
        /// Yields at most one record: once _image is set, later calls return false without
        /// fetching. A failed fetch leaves _image null, so the next call tries again. On failure,
        /// Error holds the exception message plus the inner exception's message after a newline; a
        /// success clears it.
        /// </summary>
        public bool Read(bool ignoreGeoErrors)
        {
            bool lRead = false;
            if (_connection == null) return false; 
            if (_mapRequest == null) return false;
            if (_image == null)
            {
                try
                {
                    _image = _connection.GetMap(_mapRequest);
                    lRead = true;
                    mError = null;
                }
                catch (Exception ex)
                {
                    mError = ex.Message + "\n" + (ex.InnerException != null ? ex.InnerException.Message : String.Empty);
                }
            }
            return lRead;
        }

        public void Close()
        {
            _image = null;
        }

        public int Depth
        {
            get { return 1; }
        }

        public DataTable GetSchemaTable()
        {
            return null;
        }

        public bool IsClosed
        {
            // True both before the first successful Read and after Close.
            get { return _image == null; }
        }

        public bool NextResult()
        {
            return false;
        }

        public bool Read()
        {
            // Same as Read(true).
            return Read(true);
        }

        public int RecordsAffected
        {
            get { return 0; }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            
        }

        #endregion

        #region IDataRecord Members

        /// <summary>
        /// Only one field is exposed, the image, reached through GetBlob. The typed getters below
        /// return fixed values whatever index is passed.
        /// </summary>
        public int FieldCount
        {
            get { return 1; }
        }

        public bool GetBoolean(int i)
        {
            return false;
        }

        public byte GetByte(int i)
        {
            return 0;
        }

        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
        {
            return 0;
        }

        public char GetChar(int i)
        {
            return '\0';
        }

        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
        {
            return 0;
        }

        public IDataReader GetData(int i)
        {
            return null;
        }

        public string GetDataTypeName(int i)
        {
            return null;
        }

        public DateTime GetDateTime(int i)
        {
            return DateTime.MinValue;
        }

        public decimal GetDecimal(int i)
        {
            return -1;
        }

        public double GetDouble(int i)
        {
            return Double.NaN;
        }

        public Type GetFieldType(int i)
        {
            return null;
        }

        public float GetFloat(int i)
        {
            return float.NaN;
        }

        public Guid GetGuid(int i)
        {
            return Guid.Empty;
        }

        public short GetInt16(int i)
        {
            return Int16.MinValue;
        }

        public int GetInt32(int i)
        {
            return int.MinValue;
        }

        public long GetInt64(int i)
        {
            return long.MinValue;
        }

        public string GetName(int i)
        {
            // Returns the same column name for every index.
            return "IMMAGINE";
        }

        public int GetOrdinal(string name)
        {
            return 0;
        }

        public string GetString(int i)
        {
            return null;
        }

        public object GetValue(int i)
        {
            return null;
        }

        public int GetValues(object[] values)
        {
            return 0;
        }

        public bool IsDBNull(int i)
        {
            return false;
        }

        public object this[string name]
        {
            get { return null; }
        }

        public object this[int i]
        {
            get { return null; }
        }

        #endregion
    }
}
