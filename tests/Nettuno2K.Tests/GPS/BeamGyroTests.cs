/*
 * Plays short NMEA line lists through Player.Of into the single-beam, dual-beam and gyro
 * interpreters and records their events. Each test closes the device once the expected count
 * arrives, which lets WaitFor end. The last test runs sentence detection over
 * SensorManager.SensorTypes, taking the first type that recognises a line.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using it.Soldevia.FX.GPS.Beam;
using it.Soldevia.FX.GPS.Gyro;
using it.Soldevia.FX.GPS.Sensors;
using Xunit;

namespace Nettuno2K.Tests.GPS
{
    public class BeamGyroTests
    {
        [Fact]
        public void SingleBeamGivesDepthInMetresFromDbtAndDpt()
        {
            SingleBeamInterpreter beam = new SingleBeamInterpreter();
            var device = Player.Of(
                "$SDDBT,40.5,f,12.34,M,6.7,F*32",
                "$GPRMC,123519,A,4807.038,N,01131.000,E,022.4,084.4,230394,003.1,W*6A",
                "$SDDBT,10.0,f,,M,,F*37",
                "$SDDPT,5.60,0.5*61");
            var depths = new List<double>();
            bool fromBeam = true;
            beam.DepthChanged += (s, e) =>
            {
                // fromBeam stays true only if every event's sender is the interpreter itself.
                fromBeam &= s == beam;
                depths.Add(e.Distance.Value);
                if (depths.Count == 3)
                    device.Close();
            };
            beam.Start(device);
            Player.WaitFor(() => !device.IsOpen);

            Assert.True(fromBeam);
            Assert.Equal(new[] { 12.34, 3.048, 5.60 }, depths.Select(d => Math.Round(d, 3)));
            // After the DPT line, Depth holds the last value, 5.60.
            Assert.Equal(5.60, beam.Depth.Value);
        }

        [Fact]
        public void DualBeamRaisesChannelOneThenTwoWithDepthsAlreadySet()
        {
            DualBeamInterpreter beam = new DualBeamInterpreter();
            // SD lines feed channel 1 and SS lines feed channel 2.
            var device = Player.Of("$SDDPT,4.00,0.0*63", "$SSDPT,4.15,0.0*70");
            var readings = new List<string>();
            beam.DepthChanged += (s, e) =>
            {
                readings.Add(string.Format(CultureInfo.InvariantCulture, "{0}:{1}:{2}:{3}", s == beam ? e.DistanceType : "?", e.Distance.Value, beam.Depth.Value, beam.Depth2.Value));
                if (readings.Count == 2)
                    device.Close();
            };
            beam.Start(device);
            Player.WaitFor(() => !device.IsOpen);

            // When channel 1 is raised, Depth2 is still NaN. When channel 2 is raised, both depths
            // are already set.
            Assert.Equal(new[] { "1:4:4:NaN", "2:4.15:4:4.15" }, readings);
        }

        [Fact]
        public void GyroGivesHeadingRollPitchFromPashrAndHeadingFromHdt()
        {
            GyroInterpreter gyro = new GyroInterpreter();
            var device = Player.Of(
                "$PASHR,103000.000,045.20,T,-1.50,+0.75,+0.02,0.021,0.021,0.050,1,1*3D",
                "$HEHDT,271.3,T*28");
            var angles = new List<string>();
            gyro.HeadingChanged += (s, e) =>
            {
                angles.Add("H" + e.Angle.DecimalDegrees.ToString(CultureInfo.InvariantCulture));
                // Only the heading handler checks the count, so the device closes on the HDT
                // heading, which is the fourth entry.
                if (angles.Count == 4)
                    device.Close();
            };
            gyro.RollChanged += (s, e) => angles.Add("R" + e.Angle.DecimalDegrees.ToString(CultureInfo.InvariantCulture));
            gyro.PitchChanged += (s, e) => angles.Add("P" + e.Angle.DecimalDegrees.ToString(CultureInfo.InvariantCulture));
            gyro.Start(device);
            Player.WaitFor(() => !device.IsOpen);

            Assert.Equal(new[] { "H45.2", "R-1.5", "P0.75", "H271.3" }, angles);
            // Roll is also kept as an angle: -1.5 degrees, expressed in radians.
            Assert.Equal(-1.5 * Math.PI / 180, gyro.Roll.ToRadians().Value, 12);
        }

        [Fact]
        public void DetectionTellsEachSensorByItsLines()
        {
            Func<string, string> detect = line =>
                SensorManager.SensorTypes.Where(t => t.Recognize(line)).Select(t => t.Description).FirstOrDefault();

            Assert.Equal("Gps", detect("$GPGSA,A,3,04,05,,09,12,,,24,,,,,2.5,1.3,2.1*39"));
            Assert.Equal("Single Beam", detect("$SDDPT,4.00,0.0*63"));
            Assert.Equal("Dual Beam", detect("$SSDPT,4.15,0.0*70"));
            Assert.Equal("Gyro", detect("$HEHDT,271.3,T*28"));
            // Changing only the checksum from 28 to 29 makes no sensor type recognise the line.
            Assert.Null(detect("$HEHDT,271.3,T*29"));
        }
    }
}
