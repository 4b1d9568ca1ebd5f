/*
 * Checks the text forms of latitude and longitude in NMEA and degree-minute-second styles, plus a
 * centimetre to metre conversion.
 */
using System.Globalization;
using it.Soldevia.FX.Geo.GeoData;
using it.Soldevia.FX.GPS.Nmea;
using Xunit;

namespace Nettuno2K.Tests.GPS
{
    public class LatitudeLongitudeTextTests
    {
        [Fact]
        public void NmeaAndDegreeMinuteSecondText()
        {
            CultureInfo nmea = NmeaSentence.NmeaCultureInfo;
            Assert.Equal("4807.0380,N,", new Latitude(48.1173).ToString("HHMM.MMMM,I,", nmea));
            Assert.Equal("00931.5000,W,", new Longitude(-9.525).ToString("HHHMM.MMMM,I,", nmea));
            // Minutes of 59.999994 round to 60.0000 and carry into the degrees, giving 4500.0000.
            Assert.Equal("4500.0000,S,", new Latitude(-44.9999999).ToString("HHMM.MMMM,I,", nmea));
            Assert.Equal("45°25'48.00\"N", new Latitude(45.43).ToString(null, nmea));
            // 0.3333306 degrees is 19.999836 minutes, which gives 19 minutes and 59.99 seconds.
            Assert.Equal("012°19'59.99\"E", new Longitude(12.3333306).ToString(null, nmea));
            Assert.Equal(12.34, new Distance(1234, DistanceUnit.Centimeter).ToMeters().Value, 10);
        }
    }
}
