/*
 * Checks that each geometry kind survives a write to well-known binary and a read back with a
 * fresh reader, keeping its concrete type, its equality and its Z value. It also checks that the
 * reader accepts a big-endian extended point that carries a Z value and yields the coordinates 1,
 * 2, 3.
 */
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.Geo.IO;
using Xunit;

namespace Nettuno2K.Tests.Geo
{
    public class WkbTests
    {
        /// <summary>
        /// Closed square ring of side size with its corner at (x, y): five coordinates going right,
        /// up, left and back down, the last repeating the first.
        /// </summary>
        static LinearRing Square(double x, double y, double size)
        {
            return new LinearRing(new[] { new Coordinate(x, y), new Coordinate(x + size, y),
                new Coordinate(x + size, y + size), new Coordinate(x, y + size), new Coordinate(x, y) });
        }

        [Fact]
        public void EachGeometryKindRoundTrips()
        {
            GeoPoint point = new GeoPoint(new Coordinate(1.5, -2.25, 7));
            LineString line = new LineString(new[] { new Coordinate(0, 0), new Coordinate(3, 4) });
            // A 10-unit shell at the origin with one 3-unit hole at (2,2), so the round trip also
            // has to carry interior rings.
            Polygon polygon = new Polygon(Square(0, 0, 10), new[] { Square(2, 2, 3) });
            Geometry[] all =
            {
                point, line, polygon,
                new MultiPoint(new[] { new GeoPoint(1, 1), new GeoPoint(2, 2) }),
                new MultiLineString(new[] { line, new LineString(new[] { new Coordinate(5, 5), new Coordinate(6, 5) }) }),
                new MultiPolygon(new[] { polygon, new Polygon(Square(20, 20, 1)) }),
                new GeometryCollection(new Geometry[] { new GeoPoint(9, 9), line })
            };
            foreach (Geometry g in all)
            {
                // Each geometry goes through ToBinary and a new WKBReader, so nothing is carried
                // over from a previous read.
                Geometry read = new WKBReader().Read(g.ToBinary());
                Assert.IsType(g.GetType(), read);
                Assert.True(g.Equals(read), g.GetType().Name);
            }
            // The point was built with Z = 7 and must keep it, while the line was built from 2D
            // coordinates and must read back with a NaN Z.
            Assert.Equal(7, ((GeoPoint)new WKBReader().Read(point.ToBinary())).Coordinate.Z);
            Assert.True(double.IsNaN(new WKBReader().Read(line.ToBinary()).Coordinate.Z));
        }

        [Fact]
        public void ReadsBigEndianEwkbPointWithZ()
        {
            byte[] wkb = { 0, 0x80, 0, 0, 1, 0x3F, 0xF0, 0, 0, 0, 0, 0, 0, 0x40, 0, 0, 0, 0, 0, 0, 0, 0x40, 0x08, 0, 0, 0, 0, 0, 0 };
            Coordinate c = new WKBReader().Read(wkb).Coordinate;
            Assert.Equal(new[] { 1.0, 2.0, 3.0 }, new[] { c.X, c.Y, c.Z });
        }
    }
}
