/*
 * Tests the GIS layer over the CAD data provider. WriteDrawing puts a one-line DXF drawing in a
 * fresh temp folder. A Connection then opens that folder by assembly name, and a Level reads its
 * geometry through a Theme for a given view envelope. The tests also round-trip a Theme through
 * XmlSerializer and check how a Map renumbers themes after a deletion. Connections with the same
 * settings share one provider, so the tests that open one call ConnectionPool.ClearConnection at
 * the end.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.TORRITRA.GIS;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;
using Xunit;

namespace Nettuno2K.Tests.TORRITRA
{
    public class GisTests
    {
        /// <summary>
        /// Assembly name passed as Connection.AssemblyDll; the tests expect the created provider's
        /// type to be this name plus ".DataProvider".
        /// </summary>
        private const string CadFile = "it.Soldevia.FX.DAL.CadFile";

        /// <summary>
        /// A folder holding rotta.dxf with one LINE from (0,0) to (10,5)
        /// </summary>
        private static string WriteDrawing()
        {
            // A random name under the temp path gives each call its own folder; the folders are
            // never deleted.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // DXF is written as group-code/value line pairs: 8 is the layer, 5 the handle, 10/20
            // the start x/y and 11/21 the end x/y, so the LINE runs from (0,0) to (10,5).
            File.WriteAllLines(Path.Combine(dir, "rotta.dxf"), new[]
            {
                "0", "SECTION", "2", "ENTITIES",
                "0", "LINE", "5", "A1", "8", "ROTTE", "10", "0", "20", "0", "11", "10", "21", "5",
                "0", "ENDSEC", "0", "EOF"
            });
            return dir;
        }

        [Fact]
        public void ConnectionCreatesTheDataProviderOfItsAssembly()
        {
            string dir = WriteDrawing();
            Connection c = new Connection() { IdConn = "C1", AssemblyDll = CadFile, ConnectionString = dir };

            // A null return from Connect is the success case here.
            Assert.Null(c.Connect());
            Assert.Equal(CadFile + ".DataProvider", c.IDP.GetType().FullName);
            Assert.Equal(dir, c.IDP.ConnectionDB);
            Assert.Equal(4, c.ListGeoTables.Count);

            // a copy of the same connection (as read back from a project) reuses the open provider
            Connection copy = new Connection() { IdConn = "C1", AssemblyDll = CadFile, ConnectionString = dir };
            // The copy gets the same provider instance, so the pool must be cleared before the
            // next test builds its own connection.
            Assert.Same(c.IDP, copy.IDP);
            ConnectionPool.ClearConnection();
        }

        [Fact]
        public void ThemeReadsTheGeometriesOfItsLevelInTheView()
        {
            Level level = new Level() { Connection = new Connection() { AssemblyDll = CadFile, ConnectionString = WriteDrawing() }, LevelName = "rotta.dxf(L)" };
            level.SetLevelTypeDB();
            // The MBR is the line's box, x 0..10 and y 0..5, which shows that Envelope's arguments
            // are ordered minX, maxX, minY, maxY.
            level.CalcolateMBR();
            Theme theme = new Theme() { Level = level, RENDERER = new LineRenderer() };

            Assert.Equal(LevelType.LineString, level.LevelType);
            Assert.Equal(new Envelope(0, 10, 0, 5), level.MBR);
            // The view -5..5 overlaps the line's box, so one row comes back. Its second coordinate
            // is still (10,5), outside the view, so geometries are returned whole rather than
            // clipped.
            IGeoDataReader inView = theme.Read(new Envelope(-5, 5, -5, 5), 1, null);
            Assert.True(inView.Read());
            Assert.Equal(new Coordinate(10, 5), inView.GetGeometry().Coordinates[1]);
            // A view at 20..30 does not touch the box, so the reader yields no rows.
            Assert.False(theme.Read(new Envelope(20, 30, 20, 30), 1, null).Read());
            ConnectionPool.ClearConnection();
        }

        [Fact]
        public void ThemeKeepsLevelConnectionAndRendererInTheProjectXml()
        {
            Theme theme = new Theme() { Description = "Rotte", MaxScale = 10000000 };
            // Nothing is opened here, so "/rilievi" only has to survive serialization and need not
            // exist.
            theme.Level = new Level() { LevelName = "rotta.dxf(L)", LevelType = LevelType.LineString, Connection = new Connection() { AssemblyDll = CadFile, ConnectionString = "/rilievi" } };
            theme.RENDERER = new LineRenderer() { LineColor = System.Drawing.Color.Red, LineWidth = 3 };

            XmlSerializer x = new XmlSerializer(typeof(Theme));
            StringWriter w = new StringWriter();
            x.Serialize(w, theme);
            Theme back = (Theme)x.Deserialize(new StringReader(w.ToString()));

            Assert.Equal("rotta.dxf(L)", back.Level.LevelName);
            Assert.Equal(LevelType.LineString, back.Level.LevelType);
            Assert.Equal("/rilievi", back.Level.Connection.ConnectionString);
            LineRenderer r = Assert.IsType<LineRenderer>(back.RENDERER);
            // Colours are compared by ToArgb because Color equality also compares the named-colour
            // state, which can differ after deserialization while the ARGB value is the same.
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), r.LineColor.ToArgb());
            Assert.Equal(3, r.LineWidth);
        }

        [Fact]
        public void DeletingAThemeRenumbersOnlyTheThemesAfterIt()
        {
            Map map = new Map();
            for (int i = 0; i < 3; i++)
                map.AddThemes(new Theme());

            // After the middle one of three themes is deleted, the two survivors must carry
            // display orders 1 and 2.
            map.DeleteThemes(1);

            Assert.Equal(new[] { 1, 2 }, map.Themes.ConvertAll(t => t.DisplayOrder));
        }
    }
}
