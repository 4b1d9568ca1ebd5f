/*
 * Builds a polygon shapefile and a PNG with a world file in temporary folders, then reads both
 * through DataProvider. The shapefile is checked for its level type, extent, spatial filter and
 * attribute filter. The image is checked for its extent from the world file and for the bitmap
 * rendered for a requested window.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.DAL.GeoFile;
using it.Soldevia.FX.Geo.Geometries;
using NetTopologySuite.Features;
using NetTopologySuite.IO.Esri;
using Nts = NetTopologySuite.Geometries;
using Xunit;

namespace Nettuno2K.Tests.Providers
{
    public class GeoFileProviderTests
    {
        private static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Returns a closed ring of five coordinates, a 10 by 10 square whose corner is at x,y,
        /// with the NOME attribute set.
        /// </summary>
        private static Feature Square(double x, double y, string name)
        {
            Nts.Polygon p = new Nts.GeometryFactory().CreatePolygon(new[] {
                new Nts.Coordinate(x, y), new Nts.Coordinate(x, y + 10), new Nts.Coordinate(x + 10, y + 10),
                new Nts.Coordinate(x + 10, y), new Nts.Coordinate(x, y) });
            return new Feature(p, new AttributesTable { { "NOME", name } });
        }

        [Fact]
        public void ShapefileLoadsAsAPolygonLevel()
        {
            string dir = NewFolder();
            Shapefile.WriteAllFeatures(new[] { Square(0, 0, "A"), Square(20, 20, "B") }, Path.Combine(dir, "zone.shp"));
            DataProvider dp = new DataProvider(dir);

            Assert.Contains("zone.shp", dp.GetListGeoTable().ConvertAll(t => t.TableName));
            Assert.Equal(3, dp.GetTableGeoType("zone.shp", null));
            Envelope mbr = dp.CalculateMBR("zone.shp");
            // The squares span 0..10 and 20..30, so the MBR is 0..30 on both axes.
            Assert.Equal(new[] { 0.0, 30, 0, 30 }, new[] { mbr.MinX, mbr.MaxX, mbr.MinY, mbr.MaxY });

            // The box -1..5 overlaps only square A, so exactly one record is read.
            IGeoDataReader r = dp.ExecuteGeoDataReader("zone.shp", null, null, new Envelope(-1, 5, -1, 5), 1);
            Assert.True(r.Read());
            Assert.Equal(5, ((Polygon)r.GetGeometry()).Shell.Coordinates.Length);
            Assert.Equal("A", r.GetValue(r.GetOrdinal("NOME")));
            Assert.False(r.Read());

            r = dp.ExecuteGeoDataReader("zone.shp", null, null, "NOME = 'B'");
            Assert.True(r.Read());
            Assert.Equal(20, r.GetGeometry().MBRInternal.MinX);
            Assert.False(r.Read());
        }

        [Fact]
        public void ImageWithWorldFileIsDrawnForTheAskedExtent()
        {
            string dir = NewFolder();
            using (Bitmap bmp = new Bitmap(20, 10))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                    g.Clear(Color.Red);
                bmp.Save(Path.Combine(dir, "carta.png"), ImageFormat.Png);
            }
            // The world file gives pixel size 1 and -1 and an upper-left pixel centre of
            // 100.5,209.5. The top-left corner is therefore 100,210, and the 20 by 10 image covers
            // x 100..120 and y 200..210.
            File.WriteAllLines(Path.Combine(dir, "carta.pgw"), new[] { "1", "0", "0", "-1", "100.5", "209.5" });
            DataProvider dp = new DataProvider(dir);

            Assert.Equal(4, dp.GetTableGeoType("carta.png", null));
            Envelope mbr = dp.CalculateMBR("carta.png");
            Assert.Equal(new[] { 100.0, 120, 200, 210 }, new[] { mbr.MinX, mbr.MaxX, mbr.MinY, mbr.MaxY });

            // A 40 by 20 window at resolution 0.5 yields an image of 80 by 40 pixels.
            IGeoDataReader r = dp.ExecuteGeoDataReaderRaster("carta.png", null, null, new Envelope(90, 130, 195, 215), 0.5, false, null);
            Assert.True(r.Read());
            using (Bitmap img = new Bitmap(new MemoryStream(r.GetBlob(0))))
            {
                Assert.Equal(new Size(80, 40), img.Size);
                // Pixel 5,5 maps to x 92.5, which lies outside the image, so it is left
                // transparent.
                Assert.Equal(0, img.GetPixel(5, 5).A);
                // Pixel 40,20 maps to x 110 and y 205, which lies inside the red image.
                Assert.Equal(Color.Red.ToArgb(), img.GetPixel(40, 20).ToArgb());
            }
            // An extent that does not overlap the image returns no row.
            Assert.False(dp.ExecuteGeoDataReaderRaster("carta.png", null, null, new Envelope(0, 10, 0, 10), 0.5, false, null).Read());
        }
    }
}
