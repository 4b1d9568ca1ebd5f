/*
 * Serves each shapefile and each world-file image in the connection folder as a map level. Every
 * data call first goes through LoadGeoLevel, which reads a level into memory once and caches it:
 * shapes go to mShapes as converted geometries with an attribute table, and images go to mImages
 * with their map extent in mImageExtents. ExecuteGeoDataReader filters the cached shapes by
 * envelope and attribute expression, and ExecuteGeoDataReaderRaster draws the cached image inside
 * a requested envelope as PNG. The members hide the base ones with new; since the class lists
 * IDataProvider again, calls through that interface reach them, but calls through the base type do
 * not.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;

using it.Soldevia.FX.DAL.CadFile;
using it.Soldevia.FX.Geo.Geometries;
using NetTopologySuite.IO.Esri;
using NetTopologySuite.IO.Esri.Dbf.Fields;
using NetTopologySuite.IO.Esri.Shapefiles.Readers;
using Nts = NetTopologySuite.Geometries;

namespace it.Soldevia.FX.DAL.GeoFile
{
    /// <summary>
    /// Data provider over a folder of geographic files: each shapefile (.shp with its .dbf) and each
    /// image with a world file is a level named by its file name. The connection string is the folder
    /// path; the data-access members are those of the CAD file provider, which reads a folder the same way.
    /// </summary>
    public class DataProvider : it.Soldevia.FX.DAL.CadFile.DataProvider, IDataProvider
    {
        /// <summary>
        /// Upper-case because IsRaster upper-cases the extension before looking it up.
        /// </summary>
        private static readonly string[] RasterExtensions = { ".TIF", ".TIFF", ".JPG", ".JPEG", ".PNG", ".BMP", ".GIF", ".ECW" };

        /// <summary>
        /// Keyed by level name, the file name with extension, ignoring case. A loaded level is in
        /// mShapes or mImages, never both, and each key of mImages has an extent in mImageExtents.
        /// </summary>
        private Dictionary<string, DxfGeoLevel> mShapes = new Dictionary<string, DxfGeoLevel>(StringComparer.OrdinalIgnoreCase);
        private Dictionary<string, Image> mImages = new Dictionary<string, Image>(StringComparer.OrdinalIgnoreCase);
        private Dictionary<string, Envelope> mImageExtents = new Dictionary<string, Envelope>(StringComparer.OrdinalIgnoreCase);

        public DataProvider()
            : base()
        {
        }

        public DataProvider(string connectionstring)
            : base(connectionstring)
        {
        }

        #region gestione dei progetti GIS

        private string FullName(string tableName)
        {
            return Path.Combine(ConnectionString, tableName);
        }

        private static bool IsRaster(string tableName)
        {
            // Path.GetExtension keeps the dot, so a.tif gives .TIF; a name without extension gives
            // an empty string and is not an image.
            return Array.IndexOf(RasterExtensions, Path.GetExtension(tableName).ToUpperInvariant()) >= 0;
        }

        /// <summary>
        /// The world file beside an image: x.tfw / x.tifw / x.wld for x.tif, and so on; null when none.
        /// </summary>
        private static string WorldFile(string fullname)
        {
            string ext = Path.GetExtension(fullname);
            // Tried in order, and the first that exists wins. For a.tif they are a.tfw (first and
            // last letter of the extension plus w), a.tifw and a.wld; for b.jpeg the first is
            // b.jgw.
            string[] candidates = { ext.Substring(0, 2) + ext.Substring(ext.Length - 1) + "w", ext + "w", ".wld" };
            foreach (string c in candidates)
            {
                string wf = Path.ChangeExtension(fullname, c);
                if (File.Exists(wf)) return wf;
            }
            return null;
        }

        public new List<GeoTable> GetListGeoTable()
        {
            List<GeoTable> ret = new List<GeoTable>();
            if (!IsConnect())
                return ret;
            foreach (string file in Directory.GetFiles(ConnectionString))
            {
                string ext = Path.GetExtension(file).ToUpperInvariant();
                // Images are listed only when a world file exists, since LoadImage cannot place
                // them without one; a .shp is listed without checking its companion files.
                if (ext == ".SHP" || (IsRaster(file) && WorldFile(file) != null))
                {
                    GeoTable gt = new GeoTable();
                    gt.TableName = Path.GetFileName(file);
                    ret.Add(gt);
                }
            }
            return ret;
        }

        /// <summary>
        /// 1 points, 2 lines, 3 polygons, 4 images; 0 for a missing file or any other kind.
        /// </summary>
        public new int GetTableGeoType(string tableName, string geometryColumn)
        {
            string fullname = FullName(tableName);
            if (!File.Exists(fullname))
                return 0;
            if (IsRaster(tableName))
                return 4;
            if (Path.GetExtension(tableName).ToUpperInvariant() != ".SHP")
                return 0;
            // Reads the shape type from the file header. Point and multipoint kinds give 1,
            // polyline kinds 2, polygon kinds and MultiPatch 3, matching GeoDataReaderType; any
            // other type falls through to 0.
            switch (Shapefile.GetShapeType(fullname))
            {
                case ShapeType.Point:
                case ShapeType.PointM:
                case ShapeType.PointZM:
                case ShapeType.MultiPoint:
                case ShapeType.MultiPointM:
                case ShapeType.MultiPointZM:
                    return (int)GeoDataReaderType.Point;
                case ShapeType.PolyLine:
                case ShapeType.PolyLineM:
                case ShapeType.PolyLineZM:
                    return (int)GeoDataReaderType.Line;
                case ShapeType.Polygon:
                case ShapeType.PolygonM:
                case ShapeType.PolygonZM:
                case ShapeType.MultiPatch:
                    return (int)GeoDataReaderType.Area;
            }
            return 0;
        }

        /// <summary>
        /// Reads the level into memory once; returns null when it is there, otherwise the error.
        /// </summary>
        public new string LoadGeoLevel(string levelName)
        {
            // A cached level returns at once without touching the disk. A failed load caches
            // nothing, so the next call tries the file again.
            if (mShapes.ContainsKey(levelName) || mImages.ContainsKey(levelName))
                return null;
            string fullname = FullName(levelName);
            if (!File.Exists(fullname))
                return "Errore in apertura\nFile non trovato";
            // Errors come back as text, not exceptions. Both loaders add to their caches only
            // after reading succeeds, so a failure leaves no half-loaded level.
            try
            {
                if (IsRaster(levelName))
                    LoadImage(levelName, fullname);
                else
                    LoadShape(levelName, fullname);
            }
            catch (Exception e)
            {
                return "Errore in apertura del file\n" + e.Message;
            }
            return null;
        }

        private void LoadShape(string levelName, string fullname)
        {
            DxfGeoLevel level = new DxfGeoLevel();
            level.LevelName = levelName;
            // Invariant locale so the Select expressions in ExecuteGeoDataReader compare values
            // the same way in every culture.
            DataTable dt = new DataTable(levelName);
            dt.Locale = CultureInfo.InvariantCulture;
            using (ShapefileReader reader = Shapefile.OpenRead(fullname))
            {
                // Every column is typed object, so each DBF value keeps the type the reader gives
                // it.
                foreach (DbfField f in reader.Fields)
                    dt.Columns.Add(f.Name, typeof(object));
                bool deleted;
                while (reader.Read(out deleted))
                {
                    Geometry g = ToGeometry(reader.Geometry);
                    // Deleted records and shapes ToGeometry rejects are dropped before a row is
                    // made, keeping rows and geometries one to one.
                    if (deleted || g == null)
                        continue;
                    DataRow r = dt.NewRow();
                    for (int i = 0; i < reader.Fields.Count; i++)
                        r[i] = reader.Fields[i].Value ?? DBNull.Value;
                    dt.Rows.Add(r);
                    // UserData is the row index: with the first record deleted, the third record
                    // read gets 1. ExecuteGeoDataReader finds a shape's row by this number.
                    g.UserData = dt.Rows.Count - 1;
                    level.Items.Add(g);
                }
            }
            dt.AcceptChanges();
            // The level keeps this reader; ExecuteGeoDataReader builds a new reader per call from
            // its DxfTable.
            level.GeoDataReader = new DxfGeoDataReader(dt);
            mShapes.Add(levelName, level);
        }

        /// <summary>
        /// The image and its extent from the world file (pixel size x, rotations, pixel size y,
        /// centre of the upper-left pixel); rotations are not supported.
        /// </summary>
        private void LoadImage(string levelName, string fullname)
        {
            string wf = WorldFile(fullname);
            if (wf == null)
                throw new FileNotFoundException("File di georeferenziazione mancante", Path.ChangeExtension(fullname, ".wld"));
            string[] lines = File.ReadAllLines(wf);
            double[] w = new double[6];
            // Only the first six lines are read, with a dot as decimal separator; a shorter file
            // throws, and LoadGeoLevel returns the message.
            for (int i = 0; i < 6; i++)
                w[i] = double.Parse(lines[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
            if (w[1] != 0 || w[2] != 0)
                throw new NotSupportedException("Immagine ruotata non gestita");

            Image img = Image.FromFile(fullname);
            // The world file gives the centre of the upper-left pixel, so half a pixel is taken
            // off to reach the outer edge. With w = 0.5, 0, 0, -0.5, 1000.25, 2000.75 and a 200 x
            // 100 image, left is 1000, top 2001, and the envelope gets x 1000 to 1100 and y 2001
            // to 1951.
            double left = w[4] - w[0] / 2;
            double top = w[5] - w[3] / 2;
            mImageExtents.Add(levelName, new Envelope(left, left + w[0] * img.Width, top, top + w[3] * img.Height));
            mImages.Add(levelName, img);
        }

        private static Coordinate[] ToCoordinates(Nts.Coordinate[] coordinates)
        {
            Coordinate[] ret = new Coordinate[coordinates.Length];
            for (int i = 0; i < coordinates.Length; i++)
                ret[i] = new Coordinate(coordinates[i].X, coordinates[i].Y, coordinates[i].Z);
            return ret;
        }

        private static Polygon ToPolygon(Nts.Polygon p)
        {
            LinearRing[] holes = new LinearRing[p.NumInteriorRings];
            for (int i = 0; i < holes.Length; i++)
                holes[i] = new LinearRing(ToCoordinates(p.GetInteriorRingN(i).Coordinates));
            return new Polygon(new LinearRing(ToCoordinates(p.Shell.Coordinates)), holes);
        }

        /// <summary>
        /// Shapefile geometry as the map's own; a multi-part shape of one part gives that part.
        /// </summary>
        private static Geometry ToGeometry(Nts.Geometry g)
        {
            // Null or empty shapes give null, and LoadShape then skips the record.
            if (g == null || g.IsEmpty)
                return null;
            if (g is Nts.Point)
                return new GeoPoint(ToCoordinates(g.Coordinates)[0]);
            if (g is Nts.LineString)
                return new LineString(ToCoordinates(g.Coordinates));
            if (g is Nts.Polygon)
                return ToPolygon((Nts.Polygon)g);
            // Tested before the one-part check, so a multipoint of one point stays a MultiPoint.
            if (g is Nts.MultiPoint)
            {
                GeoPoint[] points = new GeoPoint[g.NumGeometries];
                for (int i = 0; i < points.Length; i++)
                    points[i] = new GeoPoint(ToCoordinates(g.GetGeometryN(i).Coordinates)[0]);
                return new MultiPoint(points);
            }
            // A MultiLineString or MultiPolygon with one part is unwrapped by recursion into a
            // LineString or Polygon.
            if (g.NumGeometries == 1)
                return ToGeometry(g.GetGeometryN(0));
            if (g is Nts.MultiLineString)
            {
                LineString[] lines = new LineString[g.NumGeometries];
                for (int i = 0; i < lines.Length; i++)
                    lines[i] = new LineString(ToCoordinates(g.GetGeometryN(i).Coordinates));
                return new MultiLineString(lines);
            }
            if (g is Nts.MultiPolygon)
            {
                Polygon[] polygons = new Polygon[g.NumGeometries];
                for (int i = 0; i < polygons.Length; i++)
                    polygons[i] = ToPolygon((Nts.Polygon)g.GetGeometryN(i));
                return new MultiPolygon(polygons);
            }
            // Any other kind, such as a geometry collection, gives null and its record is skipped.
            return null;
        }

        public new Envelope CalculateMBR(string tableName)
        {
            if (LoadGeoLevel(tableName) != null)
                return null;
            Envelope env;
            if (mImageExtents.TryGetValue(tableName, out env))
                return env.Clone();
            // env starts null from the failed TryGetValue; the first MBR is cloned so no
            // geometry's own envelope becomes the accumulator. A shape level with no geometries
            // returns null.
            foreach (Geometry g in mShapes[tableName].Items)
                env = (env == null) ? g.MBRInternal.Clone() : env.Union(g.MBRInternal);
            return env;
        }

        public new IGeoDataReader ExecuteGeoDataReader(string tableName, string geometryColumn, string columnlist)
        {
            // The shorter overloads, here and in the XY forms, pass no envelope and a pixel size
            // of 0 down to the six-argument form.
            return ExecuteGeoDataReader(tableName, geometryColumn, columnlist, null);
        }

        public new IGeoDataReader ExecuteGeoDataReader(string tableName, string geometryColumn, string columnlist, string sqlFilter)
        {
            return ExecuteGeoDataReader(tableName, geometryColumn, columnlist, null, 0, sqlFilter);
        }

        public new IGeoDataReader ExecuteGeoDataReader(string tableName, string geometryColumn, string columnlist, Envelope filter, double pixelSize)
        {
            return ExecuteGeoDataReader(tableName, geometryColumn, columnlist, filter, pixelSize, null);
        }

        /// <summary>
        /// The shapes of the level that touch filter (all without one) and whose attributes match
        /// sqlFilter (a DataTable.Select expression), in file order. Null for a level that is not a shapefile.
        /// </summary>
        public new IGeoDataReader ExecuteGeoDataReader(string tableName, string geometryColumn, string columnlist, Envelope filter, double pixelSize, string sqlFilter)
        {
            string error = LoadGeoLevel(tableName);
            DxfGeoLevel level;
            // A level that is not a shapefile gives null when it loaded, or a reader carrying only
            // Error when loading failed.
            if (!mShapes.TryGetValue(tableName, out level))
            {
                if (error == null)
                    return null;
                DxfGeoDataReader failed = new DxfGeoDataReader();
                failed.Error = error;
                return failed;
            }
            DxfGeoDataReader dxr = new DxfGeoDataReader(((DxfGeoDataReader)level.GeoDataReader).DxfTable);
            HashSet<DataRow> rows = null;
            // The expression is evaluated once into a set of rows; an invalid expression throws
            // out of this method.
            if (!string.IsNullOrEmpty(sqlFilter))
                rows = new HashSet<DataRow>(dxr.DxfTable.Select(sqlFilter));
            List<Geometry> list = new List<Geometry>();
            foreach (Geometry g in level.Items)
            {
                // Only bounding boxes are tested, so a shape whose box touches filter is kept even
                // if the shape itself does not.
                if (filter != null && !g.MBRInternal.AnyInteract(filter))
                    continue;
                // UserData is the row index set by LoadShape, so the row looked up is the one
                // stored for this shape.
                if (rows != null && !rows.Contains(dxr.DxfTable.Rows[(int)g.UserData]))
                    continue;
                list.Add(g);
            }
            dxr.SetGeometry(list);
            return dxr;
        }

        public new IGeoDataReader ExecuteGeoDataReaderXY(string tableName, string geometryColumn, string columnlist)
        {
            return ExecuteGeoDataReader(tableName, geometryColumn, columnlist, null);
        }

        public new IGeoDataReader ExecuteGeoDataReaderXY(string tableName, string geometryColumn, string columnlist, string sqlFilter)
        {
            return ExecuteGeoDataReader(tableName, geometryColumn, columnlist, null, 0, sqlFilter);
        }

        public new IGeoDataReader ExecuteGeoDataReaderXY(string tableName, string geometryColumn, string columnlist, Envelope filter, double pixelSize)
        {
            return ExecuteGeoDataReader(tableName, geometryColumn, columnlist, filter, pixelSize, null);
        }

        /// <summary>
        /// One record: the part of the image inside filter, drawn at pixelSize map units per pixel
        /// (transparent where the image does not reach) as PNG in column 0, with filter as geometry.
        /// No record when the image lies outside filter; null for a level that is not an image.
        /// </summary>
        public new IGeoDataReader ExecuteGeoDataReaderRaster(string tableName, string geometryColumn, string columnlist, Envelope filter, double pixelSize, bool useTransprent, string epsg)
        {
            DxfGeoDataReader dxr = new DxfGeoDataReader();
            dxr.DxfTable.Columns.Add("IMMAGINE", typeof(byte[]));
            dxr.Error = LoadGeoLevel(tableName);
            Image img;
            if (!mImages.TryGetValue(tableName, out img))
                return (dxr.Error == null) ? null : dxr;

            List<Geometry> list = new List<Geometry>();
            Envelope extent = mImageExtents[tableName];
            if (extent.AnyInteract(filter))
            {
                // The bitmap covers filter at pixelSize units per pixel, rounded to nearest with
                // half to even: a filter 500 wide at pixelSize 2 gives 250 columns. Each side is
                // at least 1 pixel.
                int width = Convert.ToInt32(filter.Width / pixelSize);
                int height = Convert.ToInt32(filter.Height / pixelSize);
                using (Bitmap bmp = new Bitmap(Math.Max(width, 1), Math.Max(height, 1), PixelFormat.Format32bppArgb))
                using (Graphics g = Graphics.FromImage(bmp))
                using (MemoryStream ms = new MemoryStream())
                {
                    g.Clear(Color.Transparent);
                    // The image goes at its offset from the filter's upper-left corner, y counting
                    // down from MaxY as bitmap rows do. With extent MinX 1000, filter MinX 950 and
                    // pixelSize 2, it starts at x 25; uncovered pixels keep the transparent fill.
                    g.DrawImage(img, new RectangleF((float)((extent.MinX - filter.MinX) / pixelSize), (float)((filter.MaxY - extent.MaxY) / pixelSize),
                        (float)(extent.Width / pixelSize), (float)(extent.Height / pixelSize)));
                    bmp.Save(ms, ImageFormat.Png);
                    dxr.DxfTable.Rows.Add(ms.ToArray());
                }
                // The geometry is the filter box, not the image extent, closed by repeating its
                // first corner.
                Coordinate[] ring = {
                    new Coordinate(filter.MinX, filter.MinY), new Coordinate(filter.MinX, filter.MaxY),
                    new Coordinate(filter.MaxX, filter.MaxY), new Coordinate(filter.MaxX, filter.MinY),
                    new Coordinate(filter.MinX, filter.MinY) };
                Geometry box = new Polygon(new LinearRing(ring));
                // Points at row 0, the single image row.
                box.UserData = 0;
                list.Add(box);
            }
            // Without overlap the reader has no rows and no geometries.
            dxr.SetGeometry(list);
            return dxr;
        }

        #endregion
    }
}
