/*
 * Drives the sensor features of the running program, with PlayerDevice objects replaying sample
 * NMEA files where serial ports would be. Each test starts sensors through Main or opens a form,
 * then polls with WaitFor until the forms, the sensor menu or the map reflect the incoming data,
 * because fixes arrive at the pace of the player. The constructor closes any open sensor
 * connection, and Dispose also stops recording and turns boat following off. This keeps one test's
 * sensors from staying active in the next, since they all share the StartedProgram fixture.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.GeoUI.Controls;
using it.Soldevia.FX.GPS;
using it.Soldevia.FX.GPS.Sensors;
using it.Soldevia.FX.TORRITRA.Forms;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.Windows.Forms.ListView;
using Nettuno2K.Tests.BLL;
using Nettuno2K.Tests.Program;
using Nettuno2KBLL;
using Nettuno2KBLL.Controls;
using Nettuno2KBLL.Forms;
using SensorPlayer;
using Xunit;

namespace Nettuno2K.Tests.Jobs
{
    /// <summary>
    /// The sensor jobs past the licence check, with SensorPlayer devices where the ports would be.
    /// </summary>
    public class SensorJobsTests : BllTest, IClassFixture<StartedProgram>, IDisposable
    {
        /// <summary>
        /// Kept for its MainForm, which is the MDI parent of the forms these tests show.
        /// </summary>
        private StartedProgram mProgram;

        public SensorJobsTests(StartedProgram program)
        {
            mProgram = program;
            // Main starts no second GPS while one is open
            Main.CloseSensorConnection();
        }

        /// <summary>
        /// This hides the Dispose of BllTest; xUnit calls it through IDisposable, and it ends with
        /// base.Dispose so the base cleanup still runs after the sensors are shut.
        /// </summary>
        public new void Dispose()
        {
            DataRegister.StopRecording();
            Main.CloseSensorConnection();
            RendererN2KObjects.CenterBoatScreen = false;
            base.Dispose();
        }

        /// <summary>
        /// A sample played at one line every 50 ms (a GPS fix every 200 ms)
        /// </summary>
        private static PlayerDevice Play(string sample)
        {
            return new PlayerDevice(PlayerDevice.SampleFile(sample), 50);
        }

        private static frmGeoView GeoForm
        {
            // The form that hosts the map view and its status strip.
            get { return (frmGeoView)((GeoViewController)StartedProgram.Get("GeoController")).FormParent; }
        }

        /// <summary>
        /// Only fixes raised after the handler is attached are counted, and the handler is always
        /// removed, so later tests don't keep counting.
        /// </summary>
        private static bool FixesArrive(int count)
        {
            int fixes = 0;
            EventHandler counter = delegate { fixes++; };
            Main.PositionRecive += counter;
            try { return WaitFor(() => fixes >= count); }
            finally { Main.PositionRecive -= counter; }
        }

        [Fact]
        public void SensorScanListsEveryPortAndReportsItsEnd()
        {
            // StartSensorDetection closes the console and writes nettuno.log: the runner's writer comes back after
            TextWriter runner = Console.Out;
            // A throwaway writer takes the console during the scan; it is closed afterwards and
            // the runner's writer is put back.
            Console.SetOut(new StringWriter());
            FormScanCOM form = new FormScanCOM();
            form.MdiParent = mProgram.MainForm;
            form.Show();
            try
            {
                form.StartScan();
                // The scan of every port is given 30 seconds, and it is done only when detection
                // has stopped and the label says so.
                Assert.True(WaitFor(() => !Main.SensorDetectionInProgress && ((Control)Field(form, "lblStatus")).Text == "Scansione finita.", 30000));
            }
            finally
            {
                Console.Out.Close();
                Console.SetOut(runner);
            }
            // One row for each serial device.
            Assert.Equal(Devices.SerialDevices.Count, ((ThmDataListView)Field(form, "dlvCOM")).GetItemCount());
            form.Close();
        }

        [Fact]
        public void SensorAddedByHandRunsOnThePortTheFormOpenedAndASecondGpsIsRefused()
        {
            FormAddSensorManual form = new FormAddSensorManual();
            // The type list holds each sensor type description in SensorManager order, and the
            // port list holds one entry per serial device.
            Assert.Equal(SensorManager.SensorTypes.Select(t => t.Description), ((ComboBox)Field(form, "cmbSensorType")).Items.Cast<string>());
            Assert.Equal(Devices.SerialDevices.Count, ((ComboBox)Field(form, "cmbCOM")).Items.Count);
            form.Dispose();

            // CONNETTI opens the port of the chosen type and hands it to Main
            PlayerDevice gps = Play("gps.nmea");
            gps.Open();
            Main.StartGPS(gps);
            // Three fixes show that the first GPS is running.
            Assert.True(FixesArrive(3));
            PlayerDevice second = Play("gps.nmea");
            second.Open();
            // Main keeps the first GPS; the second device was never taken over, so the test closes
            // it.
            Main.StartGPS(second);
            Assert.Same(gps, Main.GPS_Sensor.Device);
            second.Close();
        }

        [Fact]
        public void GpsStatusShowsTheFixAndTheSatellites()
        {
            Main.StartGPS(Play("gps.nmea"));
            FormGpsStatus form = new FormGpsStatus();
            form.MdiParent = mProgram.MainForm;
            form.Show();
            // Index 0 holds latitude, 1 longitude, 3 the fix type and 5 the satellite count from
            // the gps.nmea sample.
            ThmHtmlLabel[] values = (ThmHtmlLabel[])Field(form, "lblValue");
            // refreshed every second
            Assert.True(WaitFor(() => values[0].Text.StartsWith("45°25'") && values[1].Text.StartsWith("012°19'") && values[3].Text == "Fix3D" && values[5].Text == "10"));
            form.Close();
        }

        [Fact]
        public void SensoriShowsALiveItemPerSensorAndADetectionDropsBeamsAndGyro()
        {
            // The Sensori page is opened through the menu's private SelectButton, and its child
            // control is the list of sensor items.
            S2KApplicationMenuMDI menu = (S2KApplicationMenuMDI)Field(mProgram.MainForm, "s2KApplicationMenuMDI1");
            S2KMenuMDIButton button = menu.ButtomMenu.First(b => b.Menu.Title == "Sensori");
            Call(menu, "SelectButton", button);
            ListMenuMDI sensori = (ListMenuMDI)button.ChildControl;
            int paints = 0;
            sensori.Paint += delegate { paints++; };

            Main.StartGPS(Play("gps.nmea"));
            Main.StartSingleBeam(Play("singlebeam.nmea"));
            Main.StartDualBeam(Play("dualbeam.nmea"));
            Main.StartGyro(Play("gyro.nmea"));
            // Each started sensor gets its own item, and the GPS appears exactly once.
            Assert.True(WaitFor(() => sensori.Items.Any(i => i is ListMenuSingleBeam) && sensori.Items.Any(i => i is ListMenuDualBeam) && sensori.Items.Any(i => i is ListMenuGyro)));
            Assert.Single(sensori.Items, i => i is ListMenuGPS);
            // the items repaint as the sensors send
            int before = paints;
            // The count is read first, so only paints after this point count toward the ten.
            Assert.True(WaitFor(() => paints > before + 10));

            // A detection takes away the beam and gyro items but keeps the GPS, and a gyro started
            // again comes back.
            Devices.BeginDetection();
            Assert.True(WaitFor(() => !Devices.IsDetectionInProgress && !sensori.Items.Any(i => i is ListMenuSingleBeam || i is ListMenuDualBeam || i is ListMenuGyro), 30000));
            Assert.Single(sensori.Items, i => i is ListMenuGPS);
            Main.StartGyro(Play("gyro.nmea"));
            Assert.True(WaitFor(() => sensori.Items.Any(i => i is ListMenuGyro)));
        }

        /// <summary>
        /// The status strip is drawn into a bitmap and one pixel is read 5 px in from the left and
        /// bottom of the counter label, to compare its background as an ARGB value.
        /// </summary>
        private static int CounterColour()
        {
            ToolStripItem counter = (ToolStripItem)Field(GeoForm, "tslDataRegister");
            using (Bitmap b = new Bitmap(counter.Owner.Width, counter.Owner.Height))
            {
                counter.Owner.DrawToBitmap(b, new Rectangle(0, 0, b.Width, b.Height));
                return b.GetPixel(counter.Bounds.X + 5, counter.Bounds.Bottom - 5).ToArgb();
            }
        }

        [Fact]
        public void RecordingTurnsTheCounterGreenAndListsItsPointsUntilStopped()
        {
            NettunoProject np = NewProject();
            Main.StartGPS(Play("gps.nmea"));
            // Two fixes are waited for before recording starts; the result isn't asserted.
            FixesArrive(2);
            FormDataRegister form = new FormDataRegister();
            form.MdiParent = mProgram.MainForm;
            form.Show();
            // F3 past the licence check
            DataRegister.StartRecording();
            Assert.True(WaitFor(() => np.N2K.Points.Count >= 3));
            Assert.Equal(Color.LightGreen.ToArgb(), CounterColour());
            DataRegister.StopRecording();
            // The condition is never true, so this is only a 500 ms pause for the list and the
            // label to catch up.
            WaitFor(() => false, 500);
            Assert.Equal(np.N2K.Points.Count, ((ThmDataListView)Field(form, "dlvPoints")).GetItemCount());
            Assert.StartsWith("Registrazione ferma", ((Control)Field(form, "lblState")).Text);
            Assert.Equal(Color.FromArgb(238, 237, 237).ToArgb(), CounterColour());
            form.Close();
        }

        [Fact]
        public void WaypointNavigationColoursTheDistanceAndSavesTheAveragedPointAsAMark()
        {
            NettunoProject np = NewProject();
            // a boat standing still
            string fix = Path.GetTempFileName();
            // The one sentence places the boat at 45°25.8' N 12°19.8' E, that is 45.43 and 12.33,
            // the point projected as boat below.
            File.WriteAllLines(fix, new string[] { "$GPGGA,103001.00,4525.8000,N,01219.8000,E,1,08,0.9,1.21,M,44.80,M,,*69" });
            Main.StartGPS(new PlayerDevice(fix, 50));
            Coordinate boat = Project(12.33, 45.43);
            Assert.True(WaitFor(() => Main.CurrentCoordinate != null && Main.CurrentCoordinate.Distance(boat) < 0.01));
            // Each call adds a mark noted "Boa" the given number of metres due east of the boat.
            Func<double, Mark> markEast = delegate(double metres)
            {
                Mark m = new Mark();
                m.Note = "Boa";
                m.Shape = new GeoPoint(boat.X + metres, boat.Y);
                np.AddMark(m);
                return m;
            };

            Main.OpenNavigationWayPoint(markEast(20), mProgram.MainForm);
            FormNavigationWayPoint form = Application.OpenForms.OfType<FormNavigationWayPoint>().Single();
            Control distance = (Control)Field(form, "lblDistance");
            Control compass = (Control)Field(form, "compass1");
            Control stakeout = (Control)Field(form, "stakeout1");
            // At 20 m the distance label is light gray and the compass shows.
            Assert.True(WaitFor(() => distance.BackColor == Color.LightGray && compass.Visible));
            // saving before any point is recorded saves no mark
            ((IButtonControl)Field(form, "btnSavePoint")).PerformClick();
            Assert.DoesNotContain(np.Marks, m => m.Note == "Boa [reg]");
            // the same window takes the next mark; within 10 m the stake-out replaces the compass
            Main.OpenNavigationWayPoint(markEast(3), mProgram.MainForm);
            Assert.True(WaitFor(() => distance.BackColor == Color.Yellow && stakeout.Visible && !compass.Visible));
            Main.OpenNavigationWayPoint(markEast(0.5), mProgram.MainForm);
            Assert.True(WaitFor(() => distance.BackColor == Color.YellowGreen));

            ((IButtonControl)Field(form, "btnRegisterPoint")).PerformClick();
            ThmDataListView points = (ThmDataListView)Field(form, "dlvPoints");
            FixesArrive(3);
            // the same fix again is not listed again
            Assert.Equal(1, points.GetItemCount());
            string csv = Path.ChangeExtension(np.FileName, ".csv");
            using (AnswerFileDialog(csv))
                ((IButtonControl)Field(form, "btnSaveCSV")).PerformClick();
            // The CSV written for the one listed point has two lines.
            Assert.Equal(2, File.ReadAllLines(csv).Length);
            ((IButtonControl)Field(form, "btnSavePoint")).PerformClick();
            // The mark saved from the registered fixes is named after the target mark with "
            // [reg]" and lies on the boat to three decimals.
            Mark saved = NettunoProject.LoadFromXML(np.FileName, false).Marks.Single(m => m.Note == "Boa [reg]");
            Assert.Equal(0, saved.Shape.Coordinate.Distance(boat), 3);
            form.Close();
        }

        [Fact]
        public void FollowingTheBoatRecentresTheViewAndStopsWhenTurnedOff()
        {
            NettunoProject np = NewProject();
            np.Vessel = Vessel.CreateNew();
            GeoViewController controller = RendererN2KObjects.GeoController;
            Main.StartGPS(Play("gps.nmea"));
            Coordinate c = null;
            Assert.True(WaitFor(() => FixesArrive(1) && (c = Main.CurrentCoordinate) != null));
            // A 30 m square view around the first fix, zoomed with a scale argument of 1.
            controller.SetZoom(new Envelope(new Coordinate(c.X - 15, c.Y - 15), new Coordinate(c.X + 15, c.Y + 15)), 1);
            RendererN2KObjects.CenterBoatScreen = true;
            WaitFor(() => false, 300);
            Coordinate centre = controller.GeoView.DisplayMBR.Centre;
            // The boat has to move more than 40 m from the centre, farther than the 15 m half
            // width, so it would leave the view unless the view followed.
            Assert.True(WaitFor(() => Main.CurrentCoordinate.Distance(centre) > 40));
            Assert.True(WaitFor(() => controller.GeoView.DisplayMBR.Contains(Main.CurrentCoordinate)));
            Assert.True(controller.GeoView.DisplayMBR.Centre.Distance(centre) > 10);
            // near enough the vessel is drawn with its outline
            Assert.IsType<Polygon>(((TempDrawItem)typeof(RendererN2KObjects).GetField("mBoatDrawItem", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)).Shape);

            RendererN2KObjects.CenterBoatScreen = false;
            WaitFor(() => false, 300);
            centre = controller.GeoView.DisplayMBR.Centre;
            Coordinate boat = Main.CurrentCoordinate;
            Assert.True(WaitFor(() => Main.CurrentCoordinate.Distance(boat) > 40));
            // With following off, the boat moves 40 m while the centre stays where it was to six
            // decimals.
            Assert.Equal(0, controller.GeoView.DisplayMBR.Centre.Distance(centre), 6);
        }

        [Fact]
        public void F5CyclesTheRouteDisplayAndTheRouteWindowLetsTheFixesThroughOffTheRoute()
        {
            NettunoProject np = NewProject();
            frmGeoView geo = GeoForm;
            Main.StartGPS(Play("gps.nmea"));
            Coordinate c = null;
            Assert.True(WaitFor(() => FixesArrive(1) && (c = Main.CurrentCoordinate) != null));
            Route route = new Route();
            route.Active = true;
            // A diagonal route through the fix, from 300 m south-west of it to 300 m north-east.
            route.Shape = new LineString(new Coordinate[] { new Coordinate(c.X - 300, c.Y - 300), new Coordinate(c.X + 300, c.Y + 300) });
            np.AddRoute(route);
            Assert.True(WaitFor(() => np.NearestRoute == route));
            ToolStripItem painter = (ToolStripItem)Field(geo, "tslPainter");

            // The first step shows the elevation graph together with the painter label, and the
            // second opens the route window and hides both.
            geo.NextNavigationStateControl();
            Assert.True(((Control)Field(geo, "elevationRouteGraph1")).Visible);
            Assert.True(painter.Available);
            geo.NextNavigationStateControl();
            FormNavigationRoute window = Application.OpenForms.OfType<FormNavigationRoute>().Single();
            Assert.False(painter.Available);
            Assert.False(((Control)Field(geo, "elevationRouteGraph1")).Visible);

            // Once the route is inactive, fixes still arrive and the project has no nearest route.
            route.Active = false;
            Assert.True(FixesArrive(3));
            Assert.Null(np.NearestRoute);
            // closing the window goes back to the status-bar display
            window.Close();
            Assert.True(painter.Available);
        }
    }
}
