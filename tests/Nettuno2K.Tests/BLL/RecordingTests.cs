/*
 * Drives recording end to end with sensor files played back from samples. A single-beam sounder
 * and a GPS feed a project, DataRegister records points, and the results are checked in memory and
 * again after the project is reloaded from XML. The second test builds its own GPS file that mixes
 * no-fix and fixed epochs, to show that only fixed epochs are stored. GgaFixes parses the GGA
 * lines of a file directly, so expected positions and altitudes come from the raw NMEA and not
 * from the code under test.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.GPS.Beam;
using Nettuno2KBLL;
using SensorPlayer;
using Xunit;

namespace Nettuno2K.Tests.BLL
{
    public class RecordingTests : BllTest
    {
        [Fact]
        public void RecordingAppendsSoundingsAtTheSounderAndSkipsFixesCloserThanTheMinimumDistance()
        {
            NettunoProject np = NewProject();
            np.Vessel = Vessel.CreateNew();
            np.Vessel.VesselPoints[0].DeltaY = 1;
            // Vessel point 1 is the single-beam sensor. Its DeltaX 1 and DeltaY -1 come back on
            // each stored point scaled by 1000, as DeltaXSensor 1000 and DeltaYSensor -1000.
            np.Vessel.VesselPoints.Add(new VesselPointSensor("Single Beam"));
            np.Vessel.VesselPoints[1].DeltaX = 1;
            np.Vessel.VesselPoints[1].DeltaY = -1;
            np.Vessel.CreateShape();
            // Both vertical offsets are checked below. 1.5 is subtracted from the GPS altitude,
            // and 0.4 comes back as Draft 400 and DeltaZSensor -400 and is added to each depth.
            np.DeltaZ_GPS = 1.5;
            np.DeltaZ_SingleBeam = 0.4;
            // With a 5 m minimum, consecutive stored points must lie between 5 and 7.5 apart,
            // which the last assertion of the loop checks.
            np.MinDistanceRegister = 5;
            np.MaxLengthSegmentRoute = 10;
            List<double[]> fixes = GgaFixes(PlayerDevice.SampleFile("gps.nmea"));
            Route route = new Route();
            route.Active = true;
            // The active route runs from the projected first fix to the projected 41st. Every
            // recorded point is expected to be attached to it, since PointsN2K_Route must match
            // the point count.
            route.Shape = new LineString(new Coordinate[] { Project(fixes[0][0], fixes[0][1]), Project(fixes[40][0], fixes[40][1]) });
            np.AddRoute(route);
            np.SaveXML();

            // The sounder must report a positive depth before the GPS starts, so points recorded
            // later have a depth available.
            Main.StartSingleBeam(new PlayerDevice(PlayerDevice.SampleFile("singlebeam.nmea"), 5));
            Assert.True(WaitFor(() => ((SingleBeamInterpreter)Main.SensorInterpreter[0]).Depth.Value > 0));
            Main.StartGPS(new PlayerDevice(PlayerDevice.SampleFile("gps.nmea"), 5));
            // A latitude above 45 means the GPS has a real fix; without one the latitude is NaN,
            // as the second test shows.
            Assert.True(WaitFor(() => Main.CurrentPosition.Latitude.DecimalDegrees > 45));
            DataRegister.StartRecording();
            // Recording runs until at least six points are stored, which gives several consecutive
            // distance checks.
            Assert.True(WaitFor(() => np.N2K.Points.Count >= 6));
            DataRegister.StopRecording();
            Main.CloseSensorConnection();
            // The condition never holds, so this only waits out the 300 bound before the final
            // count is taken.
            WaitFor(() => false, 300);
            int count = np.N2K.Points.Count;
            Assert.Equal(count, route.PointsN2K_Route.Count);
            Assert.True(route.CompleteLenght > 0);
            // The N2K store is closed before the project is reloaded from its XML file.
            np.N2K.Close();

            NettunoProject back = NettunoProject.LoadFromXML(np.FileName);
            Main.CurrentProject = back;
            List<PointN2K> points = back.N2K.Points;
            Assert.Equal(count, points.Count);
            // Route length must survive the round trip to one decimal place.
            Assert.Equal(route.CompleteLenght, back.Routes[0].CompleteLenght, 1);
            List<double> depths = new List<double>();
            foreach (string line in File.ReadAllLines(PlayerDevice.SampleFile("singlebeam.nmea")))
                depths.Add(double.Parse(line.Split(',')[3], CultureInfo.InvariantCulture));
            for (int i = 0; i < points.Count; i++)
            {
                PointN2K p = points[i];
                // sounder 1 m east and 2 m south of the antenna
                Coordinate antenna = new Coordinate(p.X - 1, p.Y + 2);
                // Each point is matched back to a GPS fix whose projected position is within 0.01
                // of the antenna location. A point not taken at a fix fails here.
                double[] fix = fixes.Find(x => Project(x[0], x[1]).Distance(antenna) < 0.01);
                Assert.NotNull(fix);
                // AltitudeGPS is the fix's MSL altitude less the 1.5 antenna height. Altitude also
                // adds 44.8, so a fix at 10.0 gives 8.5 and 53.3.
                Assert.Equal(fix[2] - 1.5, p.AltitudeGPS, 6);
                Assert.Equal(fix[2] + 44.8 - 1.5, p.Altitude, 6);
                Assert.Equal(400, p.Draft);
                // Removing the 0.4 draft and rounding to 2 decimals must give one of the played
                // depths. For example, a stored 3.52 comes from a played 3.12.
                Assert.Contains(Math.Round(p.Depth - 0.4, 2), depths);
                Assert.Equal(new int[] { 1000 }, p.DeltaXSensor);
                Assert.Equal(new int[] { -1000 }, p.DeltaYSensor);
                Assert.Equal(new int[] { -400 }, p.DeltaZSensor);
                if (i > 0)
                    Assert.InRange(p.Location.Distance(points[i - 1].Location), 5, 7.5);
            }
        }

        [Fact]
        public void RecordingAcrossEpochsWithoutAFixStoresOnlyTheFixedEpochs()
        {
            NettunoProject np = NewProject();
            // GGA and RMC of the sample: a no-fix epoch (s[0], s[1]), then fixes; the GPS is left without a fix
            string[] s = Array.FindAll(File.ReadAllLines(PlayerDevice.SampleFile("gps.nmea")), l => l.StartsWith("$GPGGA") || l.StartsWith("$GPRMC"));
            // The no-fix pair s[0], s[1] opens the sequence, splits it and closes it, with the
            // four fixed epochs s[2] to s[9] in between, so exactly four GGA lines carry a fix.
            string[] lines = { s[0], s[1], s[0], s[1], s[2], s[3], s[4], s[5], s[0], s[1], s[6], s[7], s[8], s[9], s[0], s[1] };
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, lines);
            int positions = 0;
            EventHandler last = delegate
            {
                // recording stops with the last line, before the device plays the file again
                if (++positions == lines.Length)
                    DataRegister.StopRecording();
            };
            // Each received position is counted. Main is shared, so the handler is removed in the
            // finally block to stop it counting positions or stopping recording in later tests.
            Main.PositionRecive += last;
            try
            {
                Main.StartGPS(new PlayerDevice(file, 20));
                // F3 before the fix
                Assert.True(WaitFor(() => double.IsNaN(Main.CurrentPosition.Latitude.DecimalDegrees)));
                // Recording starts while the position is still NaN, so the opening no-fix epochs
                // reach the recorder too.
                DataRegister.StartRecording();
                Assert.True(WaitFor(() => positions >= lines.Length));
            }
            finally
            {
                Main.PositionRecive -= last;
                Main.CloseSensorConnection();
            }

            List<double[]> fixes = GgaFixes(file);
            // The file holds four fixed GGA lines, and the store must hold exactly one point for
            // each of them and none for the no-fix epochs.
            Assert.Equal(4, fixes.Count);
            Assert.Equal(fixes.Count, np.N2K.Points.Count);
            for (int i = 0; i < fixes.Count; i++)
            {
                PointN2K p = np.N2K.Points[i];
                // Stored latitude and longitude must equal the raw GGA values to 9 decimals, and
                // the stored location must be their projection.
                Assert.Equal(fixes[i][1], p.Latitude, 9);
                Assert.Equal(fixes[i][0], p.Longitude, 9);
                Assert.Equal(0, p.Location.Distance(Project(fixes[i][0], fixes[i][1])), 3);
            }
        }

        /// <summary>
        /// Longitude, latitude and MSL altitude of every GGA with a fix
        /// </summary>
        private static List<double[]> GgaFixes(string file)
        {
            List<double[]> fixes = new List<double[]>();
            foreach (string line in File.ReadAllLines(file))
            {
                string[] f = line.Split(',');
                // Non-GGA lines and GGA lines with fix quality 0 are skipped. The short-circuit
                // keeps f[6] from being read on other sentences.
                if (f[0] != "$GPGGA" || f[6] == "0") continue;
                // Latitude is ddmm.mmmm: two degree digits plus minutes over 60, so 4807.038 gives
                // 48 + 7.038/60 = 48.1173. Longitude uses three degree digits.
                double lat = int.Parse(f[2].Substring(0, 2)) + double.Parse(f[2].Substring(2), CultureInfo.InvariantCulture) / 60;
                double lon = int.Parse(f[4].Substring(0, 3)) + double.Parse(f[4].Substring(3), CultureInfo.InvariantCulture) / 60;
                // The order is longitude, latitude, then altitude from field 9, which is the x, y
                // order that Project is called with.
                fixes.Add(new double[] { lon, lat, double.Parse(f[9], CultureInfo.InvariantCulture) });
            }
            return fixes;
        }
    }
}
