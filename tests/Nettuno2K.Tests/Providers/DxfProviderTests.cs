/*
 * Writes a small DXF drawing to a fresh folder and reads it back through DataProvider, which
 * splits its entities into point, area, line and text levels named after the file. Rows are
 * checked together with their attribute values, and one point query is filtered by extent.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.DAL.CadFile;
using it.Soldevia.FX.DAL.CadFile.Dxf;
using it.Soldevia.FX.Geo.Geometries;
using Xunit;

namespace Nettuno2K.Tests.Providers
{
    public class DxfProviderTests
    {
        /// <summary>
        /// Each entity carries a handle (group 5) and a layer (group 8). The block BOA holds a
        /// point at 99,99 that is never counted as a level point. The CIRCLE is counted in none of
        /// the levels checked below.
        /// </summary>
        private static readonly string[] Drawing =
        {
            "0", "SECTION", "2", "HEADER", "9", "$ACADVER", "1", "AC1015", "0", "ENDSEC",
            "0", "SECTION", "2", "TABLES", "0", "TABLE", "2", "LAYER", "70", "2",
            "0", "LAYER", "2", "COSTA", "70", "0", "62", "3", "6", "CONTINUOUS",
            "0", "LAYER", "2", "ROTTE", "70", "0", "62", "-5", "6", "CONTINUOUS",
            "0", "ENDTAB", "0", "ENDSEC",
            "0", "SECTION", "2", "BLOCKS", "0", "BLOCK", "8", "0", "2", "BOA",
            "0", "POINT", "8", "0", "10", "99", "20", "99", "0", "ENDBLK", "0", "ENDSEC",
            "0", "SECTION", "2", "ENTITIES",
            "0", "POINT", "5", "A1", "8", "COSTA", "10", "1.5", "20", "2.5", "30", "3",
            "0", "INSERT", "5", "A2", "8", "ROTTE", "2", "BOA", "10", "9", "20", "9", "30", "0",
            "0", "LINE", "5", "A3", "8", "ROTTE", "62", "1", "10", "0", "20", "0", "11", "10", "21", "5",
            "0", "LWPOLYLINE", "5", "A4", "8", "COSTA", "90", "3", "70", "1", "10", "0", "20", "0", "10", "4", "20", "0", "10", "4", "20", "3",
            "0", "LWPOLYLINE", "5", "A5", "8", "ROTTE", "90", "4", "70", "0", "10", "0", "20", "0", "10", "1", "20", "1", "10", "2", "20", "0", "10", "3", "20", "1",
            "0", "POLYLINE", "5", "A6", "8", "ROTTE", "66", "1", "70", "8",
            "0", "VERTEX", "8", "ROTTE", "10", "1", "20", "2", "30", "3", "70", "32",
            "0", "VERTEX", "8", "ROTTE", "10", "4", "20", "5", "30", "6", "70", "32",
            "0", "SEQEND", "8", "ROTTE",
            "0", "CIRCLE", "8", "COSTA", "10", "5", "20", "5", "40", "1",
            "0", "TEXT", "5", "A7", "8", "COSTA", "10", "7", "20", "8", "40", "1", "1", "Boa rossa", "50", "45",
            "0", "ENDSEC", "0", "EOF"
        };

        /// <summary>
        /// A random folder per run keeps drawings apart, and the file name rilievo.dxf gives the
        /// table names asserted below.
        /// </summary>
        private static string WriteDrawing()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            File.WriteAllLines(Path.Combine(dir, "rilievo.dxf"), Drawing);
            return dir;
        }

        /// <summary>
        /// Appends each record's values to the caller's list, so rows build up across calls until
        /// the caller clears them.
        /// </summary>
        private static List<Geometry> ReadAll(IGeoDataReader reader, List<object[]> rows)
        {
            List<Geometry> ret = new List<Geometry>();
            while (reader.Read())
            {
                ret.Add(reader.GetGeometry());
                object[] row = new object[reader.FieldCount];
                reader.GetValues(row);
                rows.Add(row);
            }
            return ret;
        }

        [Fact]
        public void DrawingIsReadIntoFourLevels()
        {
            DataProvider dp = new DataProvider(WriteDrawing());
            List<GeoTable> tables = dp.GetListGeoTable();
            // The levels come in this order, with suffixes P, A, L and T.
            Assert.Equal(new[] { "rilievo.dxf(P)", "rilievo.dxf(A)", "rilievo.dxf(L)", "rilievo.dxf(T)" }, tables.ConvertAll(t => t.TableName));
            // The area level reports type 3, the same value the polygon shapefile test expects.
            Assert.Equal(3, dp.GetTableGeoType("rilievo.dxf(A)", null));
            Assert.Null(dp.LoadGeoLevel("rilievo.dxf(P)"));

            List<object[]> rows = new List<object[]>();
            List<Geometry> points = ReadAll(dp.ExecuteGeoDataReader("rilievo.dxf(P)", null, null), rows);
            Assert.Equal(2, points.Count);
            Assert.Equal(1.5, ((GeoPoint)points[0]).X);
            Assert.Equal(3, points[0].Coordinate.Z);
            // A row holds handle, layer and a short colour. The INSERT A2 counts as a point at its
            // insertion point 9,9.
            Assert.Equal(new object[] { "A1", "COSTA", (short)256 }, rows[0]);
            Assert.Equal(new object[] { "A2", "ROTTE", (short)5 }, rows[1]);

            List<Geometry> lines = ReadAll(dp.ExecuteGeoDataReader("rilievo.dxf(L)", null, null), rows);
            // Index 0 is the open LWPOLYLINE A5 (4 vertices), index 1 is the POLYLINE A6 (its
            // second VERTEX has Z 6), and index 2 is the LINE A3 (end Y 5).
            Assert.Equal(new[] { 4, 2, 2 }, lines.ConvertAll(g => g.Coordinates.Length));
            Assert.Equal(6, lines[1].Coordinates[1].Z);
            Assert.Equal(5, lines[2].Coordinates[1].Y);

            List<Geometry> areas = ReadAll(dp.ExecuteGeoDataReader("rilievo.dxf(A)", null, null), rows);
            Assert.Single(areas);
            // The closed LWPOLYLINE A4 has three vertices; its shell has four coordinates because
            // the first point is repeated to close the ring.
            Assert.Equal(4, ((Polygon)areas[0]).Shell.Coordinates.Length);

            // Without clearing, rows[0] would be the first point row rather than the text row.
            rows.Clear();
            List<Geometry> texts = ReadAll(dp.ExecuteGeoDataReader("rilievo.dxf(T)", null, null), rows);
            Assert.Equal(7, ((GeoPoint)texts[0]).X);
            // In the text row, column 3 holds the string (group 1) and column 4 holds the rotation
            // (group 50).
            Assert.Equal("Boa rossa", rows[0][3]);
            Assert.Equal(45.0, rows[0][4]);

            // The extent x 0..2, y 0..3 contains A1 at 1.5,2.5 but not the insert at 9,9, so only
            // one point is returned.
            Assert.Single(ReadAll(dp.ExecuteGeoDataReader("rilievo.dxf(P)", null, null, new Envelope(0, 2, 0, 3), 1), rows));
        }
    }
}
