/*
 * Checks the data bundled with the program: the coordinate system list and a WGS84 to UTM 32N
 * transform, the geographic name search, and the magnetic variation calculator against one
 * expected declination.
 */
using System;
using System.Collections.Generic;
using it.Soldevia.FX.Geo.CoordinateSystems.Transformations;
using it.Soldevia.FX.TORRITRA.GIS;
using Nettuno2K.Data;
using Nettuno2K.Data.MagneticVariation;
using Xunit;

namespace Nettuno2K.Tests.Data
{
    public class DataTests
    {
        [Fact]
        public void Utm32NorthTakesAKnownPointToItsCoordinates()
        {
            Assert.Equal(9, DataManager.CoordinateSystems.Count);
            Assert.All(DataManager.CoordinateSystems, c => Assert.NotNull(c.SRID));
            // 32632 is looked up by code. The transforms take longitude first, then latitude.
            CoordinateSystem utm = DataManager.FindCoordinateSystem(32632);
            ICoordinateTransformation t = new CoordinateTransformationFactory().CreateFromCoordinateSystems(
                DataManager.FindCoordinateSystem(4326).SRID, utm.SRID);

            double[] en = t.MathTransform.Transform(new double[] { 9, 45 });
            // Longitude 9 is the central meridian of UTM zone 32, so the easting is 500000 to the
            // nearest unit.
            Assert.Equal(500000, en[0], 0);
            Assert.InRange(en[1], 4982949.9, 4982950.9);
            // Transforming back must return latitude 45 to 8 decimals. Further down, an unknown
            // code such as 1 gives null.
            double[] ll = new CoordinateTransformationFactory().CreateFromCoordinateSystems(utm.SRID, DataManager.FindCoordinateSystem(4326).SRID).MathTransform.Transform(en);
            Assert.Equal(45, ll[1], 8);
            Assert.Null(DataManager.FindCoordinateSystem(1));
        }

        [Fact]
        public void GeoNamesAreFoundByUpperCasePartOfTheName()
        {
            List<GeoName> found = new List<GeoName>();
            // The search matches an uppercase part of the name, so lowercase spezia finds nothing.
            DataManager.FindGeoNames(found, "SPEZIA");
            Assert.Single(found);
            Assert.Equal("La Spezia", found[0].AsciiName);
            Assert.Equal(44.10, found[0].Latitude, 2);
            Assert.Equal(9.82, found[0].Longitude, 2);

            found.Clear();
            DataManager.FindGeoNames(found, "spezia");
            Assert.Empty(found);
        }

        [Theory]
        [InlineData(44.4, 8.9, 2025, 7, 2, 3.44)]
        public void DeclinationMatchesTheWorldMagneticModel(double lat, double lon, int year, int month, int day, double expected)
        {
            double[] field;
            // Angles go in as radians, at height 0 and noon of the given day. The variation comes
            // back in radians and is checked within 0.1 degree.
            double variation = MagVarCalculator.CalculateVariation(lat * Math.PI / 180.0, lon * Math.PI / 180.0, 0, new DateTime(year, month, day, 12, 0, 0), 6, out field);
            Assert.InRange(variation * 180 / Math.PI, expected - 0.1, expected + 0.1);
        }
    }
}
