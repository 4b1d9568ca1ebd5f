/*
 * Serves a list of geometries as an IDataReader. Read moves a cursor through the list, and every
 * value accessor goes through CurrentRow, which picks the DataTable row named by the current
 * geometry's UserData. SetGeometry must be called before the first Read, and it rewinds the
 * cursor. Close makes Read return false until the next SetGeometry. GetRendererElement turns the
 * current geometry into screen points split into parts, flattening collections and polygons with
 * holes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

using it.Soldevia.FX.Geo.Geometries;

namespace it.Soldevia.FX.DAL.CadFile
{
    /// <summary>
    /// Reads a list of geometries together with their attribute rows: the row of each geometry
    /// is DxfTable.Rows[(int)geometry.UserData].
    /// </summary>
    public class DxfGeoDataReader : IGeoDataReader, IDataReader, IDisposable, IDataRecord
    {
        /// <summary>
        /// Rows are chosen by each geometry's UserData, not by the cursor position, so the order of
        /// the geometries need not follow the order of the rows.
        /// </summary>
        private DataTable mTable;
        private List<Geometry> mGeometries;
        /// <summary>
        /// -1 means before the first Read. Accessors used at this point index the list with -1 and
        /// throw.
        /// </summary>
        private int mIndex = -1;
        private bool mClosed = false;
        private string mError;

        /// <summary>
        /// The empty table has no columns and no rows, so FieldCount is 0 and any row access
        /// throws.
        /// </summary>
        public DxfGeoDataReader()
            : this(new DataTable())
        {
        }

        public DxfGeoDataReader(DataTable dt)
        {
            mTable = dt;
        }

        public DataTable DxfTable
        {
            get { return mTable; }
        }

        /// <summary>
        /// The geometries to read, in order; reading starts again before the first.
        /// </summary>
        public void SetGeometry(List<Geometry> geometries)
        {
            // The list is kept by reference, so later changes to it are visible to the reader.
            mGeometries = geometries;
            mIndex = -1;
            mClosed = false;
        }

        private DataRow CurrentRow
        {
            // UserData must be a boxed int: a null, or a boxed value of another type, makes the
            // unboxing cast throw.
            get { return mTable.Rows[(int)mGeometries[mIndex].UserData]; }
        }

        #region IGeoDataReader Members

        public Geometry GetGeometry()
        {
            // There is no bounds check, so this is valid only after a Read that returned true.
            return mGeometries[mIndex];
        }

        /// <summary>
        /// Screen points as x = (X - left) / delta, y = height - (Y - top) / delta; PartIndexes holds
        /// the end of each part (line, ring, point).
        /// </summary>
        public RendererElement GetRendererElement(double left, double top, double height, double delta)
        {
            // Example: with left 100, top 50, height 400 and delta 0.5, the coordinate (110, 60)
            // gives x = 10 / 0.5 = 20 and y = 400 - 10 / 0.5 = 380.
            RendererElement r = new RendererElement();
            AddGeometry(r, GetGeometry(), left, top, height, delta);
            return r;
        }

        private static void AddGeometry(RendererElement r, Geometry g, double left, double top, double height, double delta)
        {
            // Recursion flattens nested collections, so a multipolygon becomes its polygons and
            // each polygon becomes its rings, every ring a separate part.
            if (g is GeometryCollection)
            {
                foreach (Geometry part in ((GeometryCollection)g).Geometries)
                    AddGeometry(r, part, left, top, height, delta);
            }
            else if (g is Polygon)
            {
                // The shell is added first, then each hole, and each of them ends its own part.
                AddPart(r, ((Polygon)g).Shell.Coordinates, left, top, height, delta);
                foreach (LinearRing ring in ((Polygon)g).InteriorRings)
                    AddPart(r, ring.Coordinates, left, top, height, delta);
            }
            else
                AddPart(r, g.Coordinates, left, top, height, delta);
        }

        private static void AddPart(RendererElement r, Coordinate[] coordinates, double left, double top, double height, double delta)
        {
            foreach (Coordinate c in coordinates)
                r.Points.Add(new Point((int)Math.Round((c.X - left) / delta), (int)Math.Round(height - (c.Y - top) / delta)));
            // Entries are cumulative end offsets: a 4-point shell followed by a 3-point hole gives
            // [4, 7]. Part k runs from the previous entry (or 0) up to this one.
            r.PartIndexes.Add(r.Points.Count);
        }

        public string Error
        {
            get { return mError; }
            set { mError = value; }
        }

        public bool SupportLOB()
        {
            return true;
        }

        public byte[] GetBlob(int i)
        {
            // The "as" cast gives null when the value is not a byte[], DBNull included. GetClob
            // does the same for strings.
            return GetValue(i) as byte[];
        }

        public string GetClob(int i)
        {
            return GetValue(i) as string;
        }

        public bool Read(bool ignoreGeoErrors)
        {
            // With 3 geometries, the first three calls return true with the cursor on 0, 1 and 2,
            // and the fourth returns false, leaving the cursor on the last geometry.
            if (mClosed || mGeometries == null || mIndex + 1 >= mGeometries.Count)
                return false;
            mIndex++;
            return true;
        }

        #endregion

        #region IDataReader Members

        public bool Read()
        {
            return Read(true);
        }

        public void Close()
        {
            // Only sets the flag: the table and the list stay in place, and SetGeometry reopens
            // the reader. Dispose does the same.
            mClosed = true;
        }

        public int Depth
        {
            get { return 0; }
        }

        public DataTable GetSchemaTable()
        {
            // The schema comes from a DataTableReader over the same table, so it reports that
            // table's columns.
            return mTable.CreateDataReader().GetSchemaTable();
        }

        public bool IsClosed
        {
            get { return mClosed; }
        }

        public bool NextResult()
        {
            return false;
        }

        public int RecordsAffected
        {
            // -1 is the IDataReader value for a reader that changed no records.
            get { return -1; }
        }

        public void Dispose()
        {
            Close();
        }

        #endregion

        #region IDataRecord Members

        public int FieldCount
        {
            get { return mTable.Columns.Count; }
        }

        public object this[string name]
        {
            get { return CurrentRow[name]; }
        }

        public object this[int i]
        {
            get { return CurrentRow[i]; }
        }

        public string GetName(int i)
        {
            return mTable.Columns[i].ColumnName;
        }

        /// <summary>
        /// -1 when the table has no such column.
        /// </summary>
        public int GetOrdinal(string name)
        {
            return mTable.Columns.IndexOf(name);
        }

        public Type GetFieldType(int i)
        {
            return mTable.Columns[i].DataType;
        }

        public string GetDataTypeName(int i)
        {
            return mTable.Columns[i].DataType.Name;
        }

        public object GetValue(int i)
        {
            return CurrentRow[i];
        }

        public int GetValues(object[] values)
        {
            // Copies at most as many values as both the array and the table allow: a 10-slot array
            // and 4 columns copy 4 values and leave the other slots as they were.
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++)
                values[i] = CurrentRow[i];
            return n;
        }

        public bool IsDBNull(int i)
        {
            return CurrentRow.IsNull(i);
        }

        /// <summary>
        /// Values go through Convert, so a stored string "12" read with GetInt32 gives 12. A DBNull
        /// fails these conversions, so callers check IsDBNull first. GetGuid casts instead, so it
        /// needs a stored Guid.
        /// </summary>
        public bool GetBoolean(int i) { return Convert.ToBoolean(GetValue(i)); }
        public byte GetByte(int i) { return Convert.ToByte(GetValue(i)); }
        public char GetChar(int i) { return Convert.ToChar(GetValue(i)); }
        public DateTime GetDateTime(int i) { return Convert.ToDateTime(GetValue(i)); }
        public decimal GetDecimal(int i) { return Convert.ToDecimal(GetValue(i)); }
        public double GetDouble(int i) { return Convert.ToDouble(GetValue(i)); }
        public float GetFloat(int i) { return Convert.ToSingle(GetValue(i)); }
        public Guid GetGuid(int i) { return (Guid)GetValue(i); }
        public short GetInt16(int i) { return Convert.ToInt16(GetValue(i)); }
        public int GetInt32(int i) { return Convert.ToInt32(GetValue(i)); }
        public long GetInt64(int i) { return Convert.ToInt64(GetValue(i)); }
        public string GetString(int i) { return Convert.ToString(GetValue(i)); }

        /// <summary>
        /// A null buffer returns the full length. Otherwise the count is clamped to the bytes left
        /// after fieldOffset: 10 bytes read at offset 8 with length 5 copy 2.
        /// </summary>
        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
        {
            byte[] data = GetBlob(i);
            if (buffer == null)
                return data.Length;
            int n = (int)Math.Max(0, Math.Min(length, data.Length - fieldOffset));
            Array.Copy(data, fieldOffset, buffer, bufferoffset, n);
            return n;
        }

        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
        {
            // The text comes from GetString, so a value of any type can be read as characters,
            // whereas GetBytes needs a stored byte[].
            string data = GetString(i);
            if (buffer == null)
                return data.Length;
            int n = (int)Math.Max(0, Math.Min(length, data.Length - fieldoffset));
            data.CopyTo((int)fieldoffset, buffer, bufferoffset, n);
            return n;
        }

        public IDataReader GetData(int i)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
