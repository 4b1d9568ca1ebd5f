/*
 * Checks polygon containment with holes, area and centroid, point to line distance, and a composed
 * affine transform. Square builds a closed ring of five coordinates, counterclockwise from its
 * lower-left corner (x, y).
 */
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.Geo.Geometries.Utilities;
using Xunit;

namespace Nettuno2K.Tests.Geo
{
    public class GeometryTests
    {
        static LinearRing Square(double x, double y, double size)
        {
            return new LinearRing(new[] { new Coordinate(x, y), new Coordinate(x + size, y),
                new Coordinate(x + size, y + size), new Coordinate(x, y + size), new Coordinate(x, y) });
        }

        [Fact]
        public void PolygonWithHoleContainsOnlyPointsOfItsInterior()
        {
            Polygon p = new Polygon(Square(0, 0, 10), new[] { Square(4, 4, 2) });
            Assert.True(p.Contains(new GeoPoint(1, 1)));
            // (5,5) lies in the hole, (11,5) lies outside and (0,5) lies on the outer edge; none
            // of them counts as contained.
            Assert.False(p.Contains(new GeoPoint(5, 5)));
            Assert.False(p.Contains(new GeoPoint(11, 5)));
            Assert.False(p.Contains(new GeoPoint(0, 5)));
            // A multipolygon contains a point when one of its polygons does.
            Assert.True(new MultiPolygon(new[] { new Polygon(Square(20, 20, 1)), p }).Contains(new GeoPoint(9, 9)));
            Assert.True(new GeoPoint(5, 5).Intersects(new Polygon(Square(4, 4, 2))));
        }

        [Fact]
        public void AreaAndCentroidLeaveOutTheHole()
        {
            Polygon p = new Polygon(Square(0, 0, 4), new[] { Square(0, 0, 2) });
            // Area is 16 minus the hole's 4. The centroid weighs (2,2) by 16 against (1,1) by 4:
            // (32 - 4) / 12 = 14/6.
            Assert.Equal(12, p.Area, 9);
            Assert.Equal(14.0 / 6, p.Centroid.X, 9);
            Assert.Equal(14.0 / 6, p.Centroid.Y, 9);
        }

        [Fact]
        public void DistanceFromPointToLine()
        {
            LineString line = new LineString(new[] { new Coordinate(0, 0), new Coordinate(10, 0), new Coordinate(10, 10) });
            Assert.Equal(3, line.Distance(new GeoPoint(4, 3)), 9);
            // The nearest point is the corner (10,10), at the square root of 9 + 16, which is 5.
            Assert.Equal(5, line.Distance(new GeoPoint(13, 14)), 9);
            Assert.Equal(0, line.Distance(new GeoPoint(10, 5)), 9);
        }

        [Fact]
        public void ComposedTransformAppliesInOrderAndRefreshesMbr()
        {
            LineString line = new LineString(new[] { new Coordinate(1, 1), new Coordinate(2, 1) });
            Assert.Equal(2, line.MBRInternal.MaxX);
            AffineTransformation t = AffineTransformation.translationInstance(-1, -1)
                .compose(AffineTransformation.rotationInstance(System.Math.PI / 2));
            line.Apply(t);
            Assert.Equal(0, line.Coordinates[1].X, 9);
            Assert.Equal(1, line.Coordinates[1].Y, 9);
            // MaxY reads 1 only if the MBR was refreshed after Apply.
            Assert.Equal(1, line.MBRInternal.MaxY, 9);
        }
    }
}
