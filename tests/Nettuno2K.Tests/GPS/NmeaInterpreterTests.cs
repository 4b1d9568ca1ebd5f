/*
 * Tests NmeaInterpreter on played NMEA lines. The first test feeds hand-written sentences and
 * checks position, altitude, fix, DOP, satellites and time. The second plays the sample GPS file
 * to check event order, connection loss when the device closes, and restarting on a new device.
 * Handlers run away from the test thread, so the second test guards its lists with a lock.
 */
using System.Collections.Generic;
using System.Linq;
using it.Soldevia.FX.Geo.GeoData;
using it.Soldevia.FX.GPS;
using it.Soldevia.FX.GPS.Nmea;
using SensorPlayer;
using Xunit;

namespace Nettuno2K.Tests.GPS
{
    public class NmeaInterpreterTests
    {
        [Fact]
        public void SentencesGivePositionFixDopAndSatellitesAndBadChecksumIsIgnored()
        {
            NmeaInterpreter gps = new NmeaInterpreter();
            // With the fix requirement and the filter off, the no-fix GGA still raises a position,
            // with a NaN latitude.
            gps.IsFixRequired = false;
            gps.IsFilterEnabled = false;
            var device = Player.Of(
                "$GPGGA,123521,,,,,0,00,,,M,,M,,*60",
                "$GPGGA,123519,4807.038,N,01131.000,E,1,08,0.9,545.4,M,46.9,M,,*47",
                "$GPGSA,A,3,04,05,,09,12,,,24,,,,,2.5,1.3,2.1*39",
                "$GPGSV,2,1,05,04,40,083,46,05,17,308,41,09,07,344,39,12,22,228,45*76",
                "$GPGSV,2,2,05,24,55,120,43*4E",
                "$GPGGA,123519,4907.038,N,01131.000,E,1,08,0.9,545.4,M,46.9,M,,*47",
                "$GPRMC,123520,A,4807.100,S,01131.500,W,022.4,084.4,230394,003.1,W*60");
            var positions = new List<Position>();
            gps.PositionReceived += (s, e) =>
            {
                positions.Add(e.Position);
                if (positions.Count == 3)
                    device.Close();
            };
            gps.Start(device);
            Player.WaitFor(() => !device.IsOpen);

            Assert.True(double.IsNaN(positions[0].Latitude.DecimalDegrees));
            Assert.Equal(48.1173, positions[1].Latitude.DecimalDegrees, 4);
            Assert.Equal(11.5167, positions[1].Longitude.DecimalDegrees, 4);
            // RMC 4807.100 S gives -(48 + 7.1/60) = -48.1183, and 01131.500 W gives -11.525.
            Assert.Equal(-48.1183, positions[2].Latitude.DecimalDegrees, 4);
            Assert.Equal(-11.525, positions[2].Longitude.DecimalDegrees, 4);
            Assert.Equal(545.4, gps.Altitude.Value, 6);
            // Ellipsoid height is the MSL altitude plus the GGA geoid separation: 545.4 + 46.9 =
            // 592.3.
            Assert.Equal(592.3, gps.AltitudeAboveEllipsoid.Value, 6);
            // GSA mode 3 is a 3D fix, and its first DOP field, 2.5, becomes the mean dilution.
            Assert.Equal(FixMethod.Fix3D, gps.FixMethod);
            Assert.Equal(2.5f, gps.MeanDilutionOfPrecision.Value);
            Assert.Equal(new[] { 4, 5, 9, 12, 24 }, gps.Satellites.Select(x => x.PseudorandomNumber));
            // All five GSV satellites are in the GSA used list, so all of them count as fixed.
            Assert.Equal(new[] { 4, 5, 9, 12, 24 }, gps.Satellites.Where(x => x.IsFixed).Select(x => x.PseudorandomNumber));
            // Date and time come from the RMC time and date fields.
            Assert.Equal(new System.DateTime(1994, 3, 23, 12, 35, 20), gps.UtcDateTime);
        }

        [Fact]
        public void InterpreterOnPlayerRaisesStartedThenPositionsInOrderAndSurvivesDeviceClosing()
        {
            NmeaInterpreter gps = new NmeaInterpreter();
            // Reconnection is off, so closing the device ends in ConnectionLost, which the test
            // waits for.
            gps.AllowAutomaticReconnection = false;
            gps.IsFixRequired = false;
            gps.IsFilterEnabled = false;
            var events = new List<string>();
            var latitudes = new List<double>();
            gps.Started += (s, e) => { lock (events) events.Add("Started"); };
            gps.ConnectionLost += (s, e) => { lock (events) events.Add("ConnectionLost"); };
            gps.PositionReceived += (s, e) =>
            {
                lock (events)
                {
                    events.Add("Position");
                    latitudes.Add(e.Position.Latitude.DecimalDegrees);
                }
            };

            var device = new PlayerDevice(PlayerDevice.SampleFile("gps.nmea"), 2);
            gps.Start(device);
            Player.WaitFor(() => { lock (events) return latitudes.Count >= 7; });
            device.Close();
            Player.WaitFor(() => { lock (events) return events.Contains("ConnectionLost"); });

            lock (events)
            {
                Assert.Equal("Started", events[0]);
                // prima epoca senza fix (GGA e RMC), poi la barca va verso Nord-Est
                Assert.True(double.IsNaN(latitudes[0]) && double.IsNaN(latitudes[1]));
                // From index 2 on, latitudes never decrease, and the last must be above index 2,
                // so some northward movement is required.
                for (int i = 3; i < 7; i++)
                    Assert.True(latitudes[i] >= latitudes[i - 1]);
                Assert.True(latitudes[6] > latitudes[2]);
                events.Clear();
            }

            // Started is checked right after Start returns, so it must be recorded before any
            // position from the new device.
            gps.Start(new PlayerDevice(PlayerDevice.SampleFile("gps.nmea"), 2));
            lock (events)
                Assert.Equal("Started", events[0]);
            Player.WaitFor(() => { lock (events) return events.Count(x => x == "Position") >= 2; });
            // The new device is reached through gps.Device so it can be closed.
            gps.Device.Close();
        }
    }
}
