/*
 * Checks a seven-parameter datum shift between a Monte Mario geographic system and WGS 84, both
 * parsed from WKT, in both directions. Transform builds the math transform between two systems.
 */
using it.Soldevia.FX.Geo.CoordinateSystems;
using it.Soldevia.FX.Geo.CoordinateSystems.Transformations;
using it.Soldevia.FX.Geo.IO.CoordinateSystems;
using Xunit;

namespace Nettuno2K.Tests.Geo
{
    public class CoordinateSystemTests
    {
        const string Wgs84 = "GEOGCS[\"WGS 84\",DATUM[\"WGS_1984\",SPHEROID[\"WGS 84\",6378137,298.257223563,AUTHORITY[\"EPSG\",\"7030\"]],AUTHORITY[\"EPSG\",\"6326\"]],PRIMEM[\"Greenwich\",0,AUTHORITY[\"EPSG\",\"8901\"]],UNIT[\"degree\",0.01745329251994328,AUTHORITY[\"EPSG\",\"9122\"]],AUTHORITY[\"EPSG\",\"4326\"]]";
        const string MonteMario = "GEOGCS[\"Monte Mario\",DATUM[\"Monte_Mario\",SPHEROID[\"International 1924\",6378388,297]],PRIMEM[\"Greenwich\",0],UNIT[\"degree\",0.0174532925199433]]";

        static IMathTransform Transform(ICoordinateSystem from, ICoordinateSystem to)
        {
            return new CoordinateTransformationFactory().CreateFromCoordinateSystems(from, to).MathTransform;
        }

        [Fact]
        public void SevenParameterShiftAndItsInverse()
        {
            ICoordinateSystem wgs = CoordinateSystemWktReader.Parse(Wgs84) as ICoordinateSystem;
            // Monte Mario is cast to HorizontalCoordinateSystem so its datum can take the WGS 84
            // parameters.
            HorizontalCoordinateSystem mm = (HorizontalCoordinateSystem)CoordinateSystemWktReader.Parse(MonteMario);
            Wgs84ConversionInfo info = new Wgs84ConversionInfo { Dx = -104.1, Dy = -49.1, Dz = -9.9, Ex = 0.971, Ey = -2.917, Ez = 0.714, Ppm = -11.68 };
            // The parameters are three shifts, three rotations and a scale in ppm. They pass
            // through their text form and the WKT parser before being set on the datum.
            mm.HorizontalDatum.Wgs84Parameters = CoordinateSystemWktReader.ParseWgs84Info(info.ToString());

            // Input is longitude, latitude and height 0, and the shifted point gains about 46.5 of
            // height.
            double[] w = Transform(mm, wgs).Transform(new[] { 10.9, 42.36, 0 });
            Assert.Equal(10.899750920, w[0], 7);
            Assert.Equal(42.360641177, w[1], 7);
            Assert.Equal(46.461, w[2], 1);

            // The inverse must return the start point to 6 decimals and the height to 0.1.
            double[] back = Transform(wgs, mm).Transform(w);
            Assert.Equal(10.9, back[0], 6);
            Assert.Equal(42.36, back[1], 6);
            Assert.Equal(0, back[2], 1);
        }
    }
}
