/*
 * Drives the program's vessel, route, mark and point lists and the route profile against a new
 * project, calling private click handlers by reflection. Dialogs are answered by timers from
 * OnShown, Answer, AnswerFileDialog and DrawOnMap, each created before the call that opens its
 * dialog and disposed by a using block after it. Map work uses the view of RendererN2KObjects'
 * controller, shown 300 m around the projected origin. The tests check the project in memory and
 * reloaded from its XML, vessels.xml, the N2K point file, and the settings written by the main
 * form's closing handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.GeoUI.Commands;
using it.Soldevia.FX.GeoUI.Controls;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.Windows.Forms.ListView;
using Nettuno2K.Tests.BLL;
using Nettuno2K.Tests.Program;
using Nettuno2KBLL;
using Nettuno2KBLL.Forms;
using SensorPlayer;
using Xunit;

namespace Nettuno2K.Tests.Jobs
{
    /// <summary>
    /// The lists of StartMenu's legend (vessels, routes, marks, points), the route profile, the
    /// double-click on the map and the exit (J13-J17, J19, J35, J39).
    /// </summary>
    public class ListJobsTests : BllTest, IClassFixture<StartedProgram>
    {
        /// <summary>
        /// The shared program fixture, used for its main form in the exit test.
        /// </summary>
        private StartedProgram mProgram;

        public ListJobsTests(StartedProgram program)
        {
            mProgram = program;
        }

        private static GeoView View
        {
            get { return RendererN2KObjects.GeoController.GeoView; }
        }

        /// <summary>
        /// An offset copy of o in metres, with no Z.
        /// </summary>
        private static Coordinate At(Coordinate o, double dx, double dy)
        {
            return new Coordinate(o.X + dx, o.Y + dy);
        }

        /// <summary>
        /// The project's map in the view, 300 m around o
        /// </summary>
        private static Coordinate ShowMap(NettunoProject np)
        {
            Coordinate o = Project(12.33, 45.43);
            View.Map = np.Map;
            // A 300 m square extent centred on the origin.
            View.DisplayMBR = new Envelope(o.X - 150, o.X + 150, o.Y - 150, o.Y + 150);
            // the view draws on a worker that hands the image over to this thread
            WaitFor(() => !View.IsBusy());
            return o;
        }

        private static MouseEventArgs Mouse(Coordinate c, MouseButtons button, int clicks)
        {
            // The active device turns the map coordinate into the view pixel that the command
            // receives.
            Point p = View.ActiveDevice.TransformPoint(c);
            return new MouseEventArgs(button, clicks, p.X, p.Y, 0);
        }

        /// <summary>
        /// Clicks the points with the drawing command the code waits on; a line ends with the right button
        /// </summary>
        private static System.Windows.Forms.Timer DrawOnMap(params Coordinate[] points)
        {
            // Every 100 ms the timer scans the view's command stack and keeps the last PointDrawer
            // or PolylineDrawer met. Once one is found, the timer stops and left-clicks each
            // point. A polyline is then ended with a right click at its first point.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                Command drawer = null;
                foreach (Command c in View.CommandStack)
                    if (c is PointDrawer || c is PolylineDrawer) drawer = c;
                if (drawer == null) return;
                timer.Stop();
                foreach (Coordinate c in points)
                    drawer.OnMouseUp(View, Mouse(c, MouseButtons.Left, 1));
                if (drawer is PolylineDrawer)
                    drawer.OnMouseUp(View, Mouse(points[0], MouseButtons.Right, 1));
            };
            timer.Start();
            return timer;
        }

        private static System.Windows.Forms.Timer Answer(string button)
        {
            // Clicks the named button of the next message box that shows.
            return OnShown(f => f is MessageBoxForm, f => ((IButtonControl)Field(f, button)).PerformClick());
        }

        private static void Select(ThmDataListView list, params int[] rows)
        {
            // Clears first, so only the given rows end up selected.
            list.SelectedIndices.Clear();
            foreach (int i in rows)
                list.Items[i].Selected = true;
        }

        /// <summary>
        /// Returns the first open form of type T that is not disposed, or null.
        /// </summary>
        private static T OpenForm<T>() where T : Form
        {
            foreach (Form f in Application.OpenForms)
                if (f is T && !f.IsDisposed) return (T)f;
            return null;
        }

        [Fact]
        public void VesselAddedWithASounderOffsetIsSavedKeptOnCancelAndMadeTheProjectVessel()
        {
            NettunoProject np = NewProject();
            FormListVessels list = new FormListVessels();
            list.LoadProject(np);
            list.Show();
            // The vessel form is answered by the outer handler. Its inner handler answers the
            // sensor form that the vessel form's btnAdd opens, setting a single beam sensor with a
            // 0.5 DeltaX.
            using (OnShown(f => f is FormVessel, delegate(Form f)
            {
                ((Control)Field(f, "txtName")).Text = "Gabbiano";
                ((Control)Field(f, "txtLengthTot")).Text = "8";
                using (OnShown(s => s is FormVesselSensor, delegate(Form s)
                {
                    ((ComboBox)Field(s, "cmbSensorType")).SelectedItem = "Single Beam";
                    ((Control)Field(s, "txtDeltaX")).Text = (0.5).ToString();
                    Call(s, "cmdOK_Click", null, EventArgs.Empty);
                }))
                    Call(f, "btnAdd_Click", null, EventArgs.Empty);
                Call(f, "cmdOK_Click", null, EventArgs.Empty);
            }))
                Call(list, "btnAdd_Click", null, EventArgs.Empty);

            // The new vessel is the last one in Main.Vessels.
            Vessel v = Main.Vessels[Main.Vessels.Count - 1];
            Assert.Equal("Gabbiano", v.Name);
            Assert.Equal(8, v.LengthTot);
            Assert.Equal(0.5, v.DeltaX_SingleBeam);
            // vessels.xml in the startup folder is deserialised and must hold this vessel, by Id,
            // with two vessel points.
            using (StreamReader sr = new StreamReader(Application.StartupPath + @"\vessels.xml"))
                Assert.Contains(((List<Vessel>)new System.Xml.Serialization.XmlSerializer(typeof(List<Vessel>)).Deserialize(sr)), x => x.Id == v.Id && x.VesselPoints.Count == 2);

            // a sensor added and then cancelled leaves the vessel as it was
            ThmDataListView rows = (ThmDataListView)Field(list, "dlvDAL");
            Select(rows, Main.Vessels.Count - 1);
            // The second edit adds a sensor and then cancels the vessel form.
            using (OnShown(f => f is FormVessel, delegate(Form f)
            {
                using (OnShown(s => s is FormVesselSensor, delegate(Form s)
                {
                    ((ComboBox)Field(s, "cmbSensorType")).SelectedIndex = 0;
                    Call(s, "cmdOK_Click", null, EventArgs.Empty);
                }))
                    Call(f, "btnAdd_Click", null, EventArgs.Empty);
                Call(f, "cmdAnnulla_Click", null, EventArgs.Empty);
            }))
                Call(list, "btnEdit_Click", null, EventArgs.Empty);
            // The cancelled sensor is not among the vessel's points.
            Assert.Equal(2, v.VesselPoints.Count);

            Call(list, "btnSelect_Click", null, EventArgs.Empty);
            Assert.Same(v, np.Vessel);
            // Selecting makes it the project's vessel, and the reloaded project file names it.
            Assert.Equal("Gabbiano", NettunoProject.LoadFromXML(np.FileName, false).Vessel.Name);
            list.Close();
        }

        /// <summary>
        /// Builds a temporary DXF with layers COSTA and ROTTE. COSTA gets a fixed line from (0,0)
        /// to (10,0), and ROTTE gets a line from the first four values and an LWPOLYLINE of the
        /// remaining values as x, y pairs. The polyline's vertex count is (xy.Length - 4) / 2, so
        /// 10 values give one line and three vertices.
        /// </summary>
        private static string Dxf(params double[] xy)
        {
            List<string> lines = new List<string>(new string[]
            {
                "0", "SECTION", "2", "TABLES", "0", "TABLE", "2", "LAYER", "70", "2",
                "0", "LAYER", "2", "COSTA", "70", "0", "62", "3", "6", "CONTINUOUS",
                "0", "LAYER", "2", "ROTTE", "70", "0", "62", "5", "6", "CONTINUOUS",
                "0", "ENDTAB", "0", "ENDSEC", "0", "SECTION", "2", "ENTITIES",
                "0", "LINE", "8", "COSTA", "10", "0", "20", "0", "11", "10", "21", "0",
                "0", "LINE", "8", "ROTTE"
            });
            // a line, then a polyline of the remaining vertices
            string[] codes = { "10", "20", "11", "21" };
            for (int i = 0; i < 4; i++)
            {
                lines.Add(codes[i]);
                lines.Add(xy[i].ToString(CultureInfo.InvariantCulture));
            }
            // Flag 70 = 0 leaves the polyline open.
            lines.AddRange(new string[] { "0", "LWPOLYLINE", "8", "ROTTE", "90", ((xy.Length - 4) / 2).ToString(), "70", "0" });
            for (int i = 4; i < xy.Length; i++)
            {
                // The pairs start at index 4, so even indices are X (code 10) and odd ones are Y
                // (code 20).
                lines.Add(i % 2 == 0 ? "10" : "20");
                lines.Add(xy[i].ToString(CultureInfo.InvariantCulture));
            }
            lines.AddRange(new string[] { "0", "ENDSEC", "0", "EOF" });
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".dxf");
            File.WriteAllLines(file, lines.ToArray());
            return file;
        }

        [Fact]
        public void RoutesFromADxfLayerAndDrawnOnTheMapAddUpAndTheLastSelectedAreRemoved()
        {
            NettunoProject np = NewProject();
            Coordinate o = ShowMap(np);
            FormListRoutes list = new FormListRoutes();
            list.LoadProject(np);
            list.Show();
            // The line runs from o to (o.X+30, o.Y+40), so it is 50 m long. The polyline runs from
            // (0,-100) to (100,-100) to (100,-200), so it is 200 m long.
            string dxf = Dxf(o.X, o.Y, o.X + 30, o.Y + 40, o.X, o.Y - 100, o.X + 100, o.Y - 100, o.X + 100, o.Y - 200);
            using (AnswerFileDialog(dxf))
            using (OnShown(f => f is FormSelectDxfLayer, delegate(Form f)
            {
                // Row 1 is the ROTTE layer, as the 200 m and 50 m routes below show.
                Select((ThmDataListView)Field(f, "dlvLayers"), 1);
                Call(f, "cmdOK_Click", null, EventArgs.Empty);
            }))
                Call(list, "btnImport_Click", null, EventArgs.Empty);
            // The drawn route runs 100 m north; it is checked to a range because clicks fall on
            // whole pixels.
            using (DrawOnMap(At(o, -100, 0), At(o, -100, 100)))
                Call(list, "btnAdd_Click", null, EventArgs.Empty);

            Assert.Equal(new int[] { 1, 2, 3 }, np.Routes.ConvertAll(r => r.Number));
            // the reader gives the polylines of the layer before its lines
            Assert.Equal(200, np.Routes[0].Length, 6);
            Assert.Equal(50, np.Routes[1].Length, 6);
            Assert.InRange(np.Routes[2].Length, 98, 102);
            Assert.True(list.Visible);
            double total = np.Routes[0].Length + np.Routes[1].Length + np.Routes[2].Length;
            // The label shows the total with the N format of the current culture, inside bold
            // tags.
            Assert.Equal(string.Format("<b>{0:N}</b>", total), ((Control)Field(list, "lblTotLenght")).Text);

            ThmDataListView rows = (ThmDataListView)Field(list, "dlvDAL");
            Select(rows, 1, 2);
            // Removing routes 2 and 3 asks for confirmation, which is answered with cmdOK2; route
            // 1 stays in the list, in memory and in the saved file.
            using (Answer("cmdOK2"))
                Call(list, "btnRemove_Click", null, EventArgs.Empty);
            Assert.Equal(new int[] { 1 }, np.Routes.ConvertAll(r => r.Number));
            Assert.Equal(1, rows.GetItemCount());
            list.Close();
            Assert.Single(NettunoProject.LoadFromXML(np.FileName, false).Routes);
        }

        /// <summary>
        /// A sounding at the map point c
        /// </summary>
        private static void AddPoint(NettunoProject np, Coordinate c, double depth)
        {
            // The map point is converted back through the project to geographic coordinates before
            // the sounding is stored with the current UTC time.
            Coordinate g = np.ConvertInverseCoordinate(c);
            AddPoint(g.X, g.Y, 0, depth, DateTime.UtcNow);
        }

        private static void DoubleClick(Coordinate c)
        {
            // Sends a two-click left-button event to the view's protected OnMouseDoubleClick.
            typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(View, new object[] { Mouse(c, MouseButtons.Left, 2) });
        }

        [Fact]
        public void DoubleClickOnARouteOpensItsProfileSteppedAlongTheRouteAndOnAMarkOpensTheMark()
        {
            NettunoProject np = NewProject();
            Coordinate o = ShowMap(np);
            Route route = new Route();
            route.Active = true;
            route.Shape = new LineString(new Coordinate[] { At(o, 0, -100), At(o, 0, 100) });
            np.AddRoute(route);
            // no soundings from 30 to 45 m: the profile has two segments
            for (int d = 1; d < 200; d += 4)
                if (d < 30 || d > 45)
                    AddPoint(np, At(o, 0, d - 100), 2 + d / 100.0);
            Mark mark = new Mark();
            mark.Number = np.GetMaxMarkNumber();
            mark.Shape = new GeoPoint(At(o, 100, 0));
            np.AddMark(mark);

            // 2 m east of the route's middle, which is close enough to hit it.
            DoubleClick(At(o, 2, 0));
            FormRouteGraph graph = OpenForm<FormRouteGraph>();
            Assert.Same(route, Field(graph, "_Route"));
            // 50 m of the profile, then the next 50 m: the soundings there show on the map
            ((ComboBox)Field(graph, "cmbViewScaleX")).SelectedIndex = 3;
            Call(graph, "btnMoveRightGraph_Click", null, EventArgs.Empty);
            ZedGraph.GraphPane pane = ((Nettuno2KBLL.Controls.ElevationRouteGraph)Field(graph, "elevationRouteGraph1")).GraphPane;
            ZedGraph.Scale x = pane.XAxis.Scale;
            Assert.Equal(50, x.Min);
            Assert.Equal(100, x.Max);
            // the depth axis reaches the deepest sounding there (2.97 m at 97 m), on the second segment
            Assert.InRange(pane.YAxis.Scale.Min, -2.97 * 1.05 - 0.01, -2.97 * 1.05 + 0.01);
            Assert.Equal("50 - 100", ((Control)Field(graph, "lblScaleViewStep")).Text);
            // The soundings at 53, 57 and so on up to 97 m lie in the 50 to 100 m window: (97 -
            // 53) / 4 + 1 = 12.
            Assert.Equal(12, ((System.Collections.IList)typeof(FormRouteGraph).GetField("mBatimetricPoints", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Count);
            graph.Close();

            // 2 m west and 1 m north of the mark at (100,0), which is close enough to hit it.
            DoubleClick(At(o, 98, 1));
            FormMark form = OpenForm<FormMark>();
            Assert.Same(mark, form.CurrentItem);
            form.Close();
        }

        [Fact]
        public void MarksDrawnOnTheMapAreNumberedListedAndTheLastSelectedRemoved()
        {
            NettunoProject np = NewProject();
            Coordinate o = ShowMap(np);
            FormListMarks list = new FormListMarks();
            list.LoadProject(np);
            list.Show();
            for (int i = 0; i < 3; i++)
            {
                // The marks are drawn at 0, 20 and 40 m east of the origin.
                using (DrawOnMap(At(o, 20 * i, 0)))
                    Call(list, "btnAdd_Click", null, EventArgs.Empty);
                // the new mark opens in its form; the list comes back when it closes
                Assert.False(list.Visible);
                OpenForm<FormMark>().Close();
                Assert.True(list.Visible);
            }
            Assert.Equal(new int[] { 1, 2, 3 }, np.Marks.ConvertAll(m => m.Number));
            // Within 2 m, because the click falls on a whole pixel.
            Assert.InRange(np.Marks[2].Shape.Coordinate.Distance(At(o, 40, 0)), 0, 2);

            ThmDataListView rows = (ThmDataListView)Field(list, "dlvDAL");
            Select(rows, 1, 2);
            // The confirmation shown by this list is answered with cmdOK; route removal is
            // answered with cmdOK2.
            using (Answer("cmdOK"))
                Call(list, "btnRemove_Click", null, EventArgs.Empty);
            Assert.Equal(new int[] { 1 }, np.Marks.ConvertAll(m => m.Number));
            Assert.Equal(1, rows.GetItemCount());
            list.Close();
            Assert.Single(NettunoProject.LoadFromXML(np.FileName, false).Marks);
        }

        [Fact]
        public void MarkFormKeepsTheNoteAndTheNewPositionWhichTheListShowsInDegrees()
        {
            NettunoProject np = NewProject();
            Coordinate o = ShowMap(np);
            Mark mark = new Mark();
            mark.Number = np.GetMaxMarkNumber();
            mark.Shape = new GeoPoint(o);
            np.AddMark(mark);
            FormListMarks list = new FormListMarks();
            list.LoadProject(np);
            list.Show();
            ThmDataListView rows = (ThmDataListView)Field(list, "dlvDAL");
            // Column 3 shows the latitude in degrees; the mark sits at the origin, which was
            // projected from 45.43.
            Assert.Equal(45.43, double.Parse(rows.Items[0].SubItems[3].Text), 6);

            Select(rows, 0);
            Call(list, "btnEdit_Click", null, EventArgs.Empty);
            FormMark form = OpenForm<FormMark>();
            Control note = (Control)Field(form, "txtNote");
            note.Focus();
            note.Text = "Boa gialla";
            // The new position is clicked 111 m north of the old one.
            using (DrawOnMap(At(o, 0, 111)))
                Call(form, "btnNewGeometry_Click", null, EventArgs.Empty);
            // The node label shows the mark's HTML form of its moved shape.
            Assert.Equal(mark.HtmlShape(), ((Control)Field(form, "lblNodo")).Text);
            form.Close();

            // 111 m north is a thousandth of a degree
            Assert.Equal("Boa gialla", mark.Note);
            Assert.Equal(45.431, mark.Latitudine, 4);
            Assert.Equal(45.431, double.Parse(rows.Items[0].SubItems[3].Text), 4);
            Assert.Equal("Boa gialla", NettunoProject.LoadFromXML(np.FileName, false).Marks[0].Note);
            list.Close();
        }

        [Fact]
        public void MarksListExportsItsRowsAsCsvExcelOrHtmlByTheFileExtension()
        {
            NettunoProject np = NewProject();
            Mark mark = new Mark();
            mark.Number = np.GetMaxMarkNumber();
            mark.Note = "Boa gialla";
            mark.Shape = new GeoPoint(Project(12.33, 45.43));
            np.AddMark(mark);
            FormListMarks list = new FormListMarks();
            list.LoadProject(np);
            list.Show();
            // One base name with three extensions; each export picks its format from the extension
            // answered in the file dialog.
            string file = Path.Combine(Path.GetDirectoryName(np.FileName), "boe");
            foreach (string extension in new string[] { ".csv", ".xls", ".html" })
                using (AnswerFileDialog(file + extension))
                    Call(list, "btnExport_Click", null, EventArgs.Empty);
            list.Close();

            // The second line of the CSV, after its first line, holds the mark's note.
            Assert.Contains("Boa gialla", File.ReadAllLines(file + ".csv")[1]);
            Assert.Contains("<Data ss:Type=\"String\">Boa gialla</Data>", File.ReadAllText(file + ".xls"));
            Assert.Contains("Boa gialla", File.ReadAllText(file + ".html"));
        }

        [Fact]
        public void ParallelRoutesOfALineDrawnOnTheMapJoinTheProjectFromTheRoutesList()
        {
            NettunoProject np = NewProject();
            Coordinate o = ShowMap(np);
            FormListRoutes list = new FormListRoutes();
            list.LoadProject(np);
            list.Show();
            // btnCopy opens the route generator and hides the list until that form is done.
            Call(list, "btnCopy_Click", null, EventArgs.Empty);
            FormGenerateRoutes form = OpenForm<FormGenerateRoutes>();
            Assert.False(list.Visible);
            ((NumericUpDown)Field(form, "txtNumeroRotte")).Value = 3;
            ((ThmTextBox)Field(form, "txtDistanza")).Text = "20";
            using (DrawOnMap(At(o, 0, -100), At(o, 0, 100)))
                Call(form, "btnDrawLine_Click", null, EventArgs.Empty);
            Call(form, "cmdOK_Click", null, EventArgs.Empty);

            // the drawn line first, then its copies 20 m apart on its left (west of a line going north)
            Assert.True(list.Visible);
            Assert.Equal(3, np.Routes.Count);
            for (int k = 0; k < 3; k++)
            {
                // Route k starts 20k m west of the drawn line's start and keeps its 200 m length.
                Assert.InRange(np.Routes[k].Shape.Coordinates[0].Distance(At(o, -20 * k, -100)), 0, 2);
                Assert.InRange(np.Routes[k].Length, 198, 202);
            }
            list.Close();
            Assert.Equal(3, NettunoProject.LoadFromXML(np.FileName, false).Routes.Count);
        }

        [Fact]
        public void PointsListFiltersByRouteAndTextAndTheSelectedPointsLeaveTheN2kFile()
        {
            NettunoProject np = NewProject();
            Coordinate o = Project(12.33, 45.43);
            Route route = new Route();
            route.Active = true;
            route.Shape = new LineString(new Coordinate[] { o, At(o, 0, 40) });
            np.AddRoute(route);
            // Eleven soundings every 4 m along the 40 m route, and two 100 m east of it at 9.876
            // m.
            for (int d = 0; d <= 40; d += 4)
                AddPoint(np, At(o, 0, d), 3);
            AddPoint(np, At(o, 100, 0), 9.876);
            AddPoint(np, At(o, 100, 4), 9.876);
            FormListPoints form = new FormListPoints();
            form.LoadPoints();
            form.Show();
            ThmDataListView rows = (ThmDataListView)Field(form, "dlvDAL");
            ComboBox routes = (ComboBox)Field(form, "cmbRotte");

            // Filtering by the route shows its 11 points. Index 0 shows all 13.
            routes.SelectedItem = route;
            Call(form, "thmSearchToolbar1_ExecuteSearch");
            Assert.Equal(11, rows.GetItemCount());
            routes.SelectedIndex = 0;
            Call(form, "thmSearchToolbar1_ExecuteSearch");
            Assert.Equal(13, rows.GetItemCount());
            ((ToolStripTextBox)Field(form, "txtSearch")).Text = (9.876).ToString("N3");
            Assert.Equal(2, rows.GetItemCount());
            ((ToolStripTextBox)Field(form, "txtSearch")).Text = "";

            // Rows 11 and 12 are the two deep points, as the check on the reopened file confirms.
            Select(rows, 11, 12);
            using (Answer("cmdOK2"))
                Call(form, "tsbDelete_Click", null, EventArgs.Empty);
            Call(form, "tsbSave_Click", null, EventArgs.Empty);
            Assert.Equal(11, rows.GetItemCount());
            // Closing with unsaved changes asks a question, which is answered with cmdAnnulla2.
            using (Answer("cmdAnnulla2"))
                form.Close();
            // The project's N2K file is closed and read again from disk, so the count comes from
            // the file and not from memory.
            np.N2K.Close();
            FileN2K back = new FileN2K(np.N2K.FileName);
            back.Close();
            Assert.Equal(11, back.Points.Count);
            Assert.DoesNotContain(back.Points, p => p.Depth > 9);
        }

        [Fact]
        public void ExitWhileRecordingAsksFirstThenStopsItAndKeepsTheWindowBounds()
        {
            NettunoProject np = NewProject();
            // A player device replays the sample NMEA file as the GPS. Console output is discarded
            // during the test and restored in finally.
            Main.CloseSensorConnection();
            Main.StartGPS(new PlayerDevice(PlayerDevice.SampleFile("gps.nmea"), 50));
            TextWriter console = Console.Out;
            Console.SetOut(new StringWriter());
            try
            {
                // Waits until a position north of 45 degrees arrives before recording starts.
                Assert.True(WaitFor(() => Main.CurrentPosition.Latitude.DecimalDegrees > 45));
                DataRegister.StartRecording();
                Assert.True(DataRegister.Recording);
                frmMain main = mProgram.MainForm;
                main.Bounds = new Rectangle(10, 20, 800, 600);

                // The first close is answered with cmdAnnulla2: the handler cancels the close and
                // recording goes on.
                FormClosingEventArgs e = new FormClosingEventArgs(CloseReason.UserClosing, false);
                using (Answer("cmdAnnulla2"))
                    Call(main, "frmMain_FormClosing", main, e);
                Assert.True(e.Cancel);
                Assert.True(DataRegister.Recording);

                e = new FormClosingEventArgs(CloseReason.UserClosing, false);
                // The second close is answered with cmdOK2: the close proceeds, recording stops,
                // and the window bounds are stored in the settings.
                using (Answer("cmdOK2"))
                    Call(main, "frmMain_FormClosing", main, e);
                Assert.False(e.Cancel);
                Assert.False(DataRegister.Recording);
                // The Settings class is reached by reflection in the program's assembly, and its
                // MainFormBounds must equal the RectangleConverter string of the bounds.
                object settings = typeof(frmMain).Assembly.GetType("Nettuno2K.Properties.Settings").GetProperty("Default").GetValue(null);
                Assert.Equal(new RectangleConverter().ConvertToString(main.Bounds), settings.GetType().GetProperty("MainFormBounds").GetValue(settings));
            }
            finally
            {
                // Even if an assertion fails, the console is restored, recording is stopped and
                // the sensor connection is closed for the next test.
                Console.SetOut(console);
                DataRegister.StopRecording();
                Main.CloseSensorConnection();
            }
        }
    }
}
