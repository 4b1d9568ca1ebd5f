/*
 * Replays the project commands of the start menu one step at a time: asking for a file, loading,
 * copying or editing the project XML and answering the project forms. Each test then calls the
 * program's UpdateCurrentProject and LoadCurrentMap by reflection and checks what was written to
 * disk and what the map shows. Dialogs are answered from OnShown handlers that run while a modal
 * ShowDialog is open, so each handler has to press the button that closes its form. All tests work
 * on the shared Main.CurrentProject and on the one program started by the StartedProgram fixture.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.GeoUI.Controls;
using it.Soldevia.FX.TORRITRA.GIS;
using it.Soldevia.FX.Windows.Forms;
using Nettuno2K.Data;
using Nettuno2K.Tests.BLL;
using Nettuno2K.Tests.Program;
using Nettuno2KBLL;
using Nettuno2KBLL.Forms;
using Xunit;

namespace Nettuno2K.Tests.Jobs
{
    /// <summary>
    /// The project commands of StartMenu (J5-J9), driven as their bodies run past the licence check.
    /// </summary>
    public class ProjectJobsTests : BllTest, IClassFixture<StartedProgram>
    {
        /// <summary>
        /// The fixture is stored nowhere; members reach the running program through the static
        /// StartedProgram members instead.
        /// </summary>
        public ProjectJobsTests(StartedProgram program)
        {
        }

        private static void Invoke(string method)
        {
            // GetMethod(string) finds only public methods, so a private or misspelt name gives
            // null and the call then throws; Invoke(null, null) also needs the method to be static
            // and parameterless.
            StartedProgram.Program.GetMethod(method).Invoke(null, null);
        }

        private static GeoView ProgramView
        {
            // The program's controller is fetched by name from the fixture; DisplayMBR of its view
            // is the part of the map on screen.
            get { return ((GeoViewController)StartedProgram.Get("GeoController")).GeoView; }
        }

        /// <summary>
        /// The file name returned is whatever the answered dialog accepted, so the test goes on
        /// with the path a user would have chosen.
        /// </summary>
        private static string AskFile(FileDialog dialog, string filter, string path)
        {
            dialog.Filter = filter;
            // The answer has to be armed before ShowDialog, which blocks until the dialog closes.
            using (AnswerFileDialog(path))
                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
            return dialog.FileName;
        }

        /// <summary>
        /// Types into a bound box and moves the focus on, as a user does before pressing OK
        /// </summary>
        private static void Type(Form f, string box, string text, string next)
        {
            ((Control)Field(f, box)).Focus();
            ((Control)Field(f, box)).Text = text;
            ((Control)Field(f, next)).Focus();
        }

        private static void Press(Form f, string button)
        {
            ((IButtonControl)Field(f, button)).PerformClick();
        }

        /// <summary>
        /// Every MessageBoxForm shown while the action runs is read and closed so the action can go
        /// on; the text of the last one is returned, or null if none appeared.
        /// </summary>
        private static string MessageShownBy(Action action)
        {
            string text = null;
            using (OnShown(m => m is MessageBoxForm, delegate(Form m)
            {
                text = ((MessageBoxForm)m).lblTesto.Text;
                m.Close();
            }))
                action();
            return text;
        }

        [Fact]
        public void NewProjectTakesPlaceSystemAndSevenParametersFromItsFormAndShowsTheMapThere()
        {
            // A random name keeps runs apart; the project's .n2k file is expected next to it under
            // the same name, as checked at the end.
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            // StartMenu.NewProject after CheckRegistration
            file = AskFile(new SaveFileDialog(), "File xml|*.xml", file);
            // The previous project's points file is closed before the current project is replaced.
            if (Main.CurrentProject != null) Main.CurrentProject.N2K.Close();
            Main.CurrentProject = NettunoProject.LoadFromXML(file);
            FormNettunoProject form = new FormNettunoProject();
            form.LoadItem(Main.CurrentProject);
            string refused = null;
            using (OnShown(f => f is FormNettunoProject, delegate(Form f)
            {
                // Pressing OK before the name and the coordinate system are filled in has to raise
                // a message; its text is kept in refused and must not be null.
                refused = MessageShownBy(() => Press(f, "cmdOK"));
                Press(f, "cmdSelectCoordinateSystem");
                foreach (ToolStripItem i in ((ContextMenuStrip)Field(f, "cmsCoordinateSystem")).Items)
                    if (i.Text == "ED50 / UTM 33N") i.PerformClick();
                // The place search for "venezia" takes the first result, which the saved project
                // later reports as "Venezia".
                using (OnShown(g => g is FormFindGeoName, delegate(Form g)
                {
                    ((Control)Field(g, "txtName")).Text = "venezia";
                    Press(g, "btnSearch");
                    ((ListView)Field(g, "dlvGeoNames")).SelectedIndices.Add(0);
                    Press(g, "cmdOK");
                }))
                    Press(f, "btnSelectLocalita");
                Press(f, "btnCalcMagneticVariation");
                // The first shift starts at 87; typing 80.5 is saved as -80.5 in the TOWGS84
                // string read back below.
                using (OnShown(g => g is Form7Parametri, delegate(Form g)
                {
                    // the shifts show with the opposite sign
                    Assert.Equal(87, double.Parse(((Control)Field(g, "txtUser")).Text, CultureInfo.CurrentCulture));
                    Type(g, "txtUser", (80.5).ToString(CultureInfo.CurrentCulture), "cmdOK");
                    Press(g, "cmdOK");
                }))
                    Press(f, "btnSevenParameter");
                // With every field set, OK is accepted this time and ShowDialog returns OK.
                Type(f, "txtNome", "Laguna", "cmdOK");
                Press(f, "cmdOK");
            }))
                Assert.Equal(DialogResult.OK, form.ShowDialog());
            Main.CurrentProject.SaveXML();
            Invoke("UpdateCurrentProject");
            Invoke("LoadCurrentMap");

            Assert.NotNull(refused);
            // The saved XML is read again from disk, so the checks cover what was written and not
            // the object in memory.
            NettunoProject np = NettunoProject.LoadFromXML(file, false);
            Assert.Equal("Laguna", np.Name);
            // 23033 is the EPSG code of ED50 / UTM zone 33N, the item clicked in the menu.
            Assert.Equal(23033, np.CoordinateSystem.AuthoritySRID);
            Assert.Equal("TOWGS84[-80.5,-98,-121,0,0,0,0]", np.Wgs84Info);
            Assert.Equal("Venezia", np.Location.AsciiName);
            Assert.InRange(np.MagneticVariation, 2, 6);
            Assert.True(File.Exists(Path.ChangeExtension(file, ".n2k")));
            Assert.True(ProgramView.DisplayMBR.Contains(Project(np.Location.Longitude, np.Location.Latitude)));
        }

        [Fact]
        public void OpenProjectLoadsItsPointsPutsItsVesselInTheListAndShowsItsLastView()
        {
            // The listed vessel shares its Id with the project's vessel but keeps the old name;
            // the finally block takes it out of the shared list whatever happens.
            Vessel listed = Vessel.CreateNew();
            listed.Name = "Gabbiano";
            Main.Vessels.Add(listed);
            try
            {
                // a saved project with one sounding, its vessel edited apart from the list
                NettunoProject saved = NewProject();
                AddPoint(12.331, 45.431, 0, 3.5, DateTime.UtcNow);
                saved.Vessel = Vessel.CreateNew();
                saved.Vessel.Id = listed.Id;
                saved.Vessel.Name = "Gabbiano rifatto";
                // The last view saved with the project is a box about 0.002 degrees wide around
                // the point.
                saved.Map.ScreenMBR = new Envelope(Project(12.33, 45.43), Project(12.332, 45.432));
                saved.SaveXML();
                // StartMenu.OpenProject after CheckRegistration
                string file = AskFile(new OpenFileDialog(), "File xml|*.xml", saved.FileName);
                // The points file and the pooled connections are closed before loading, so nothing
                // of the saved project stays open when it is read again.
                saved.N2K.Close();
                ConnectionPool.CloseConnection();
                ConnectionPool.ClearConnection();
                Main.CurrentProject = NettunoProject.LoadFromXML(file);
                Invoke("UpdateCurrentProject");
                // After this call the project's vessel is the last entry of Main.Vessels, the old
                // listed object is gone and vessels.xml holds the new name.
                Invoke("UpdateVesselCurrentProject");
                Invoke("LoadCurrentMap");

                NettunoProject np = Main.CurrentProject;
                Assert.Equal(3.5, np.N2K.Points[0].Depth);
                // X is compared to three decimal places in projected units.
                Assert.Equal(Project(12.331, 45.431).X, np.N2K.Points[0].Location.X, 3);
                Assert.Same(np.Vessel, Main.Vessels[Main.Vessels.Count - 1]);
                Assert.DoesNotContain(listed, Main.Vessels);
                Assert.Contains("Gabbiano rifatto", File.ReadAllText(Path.Combine(Application.StartupPath, "vessels.xml")));
                Envelope view = ProgramView.DisplayMBR, last = saved.Map.ScreenMBR;
                // The view may be wider along one axis to fit the window, but along the other it
                // fits the saved box, so the smaller of the two size ratios is 1.
                Assert.InRange(view.Centre.Distance(last.Centre), 0, 0.01);
                Assert.Equal(1, Math.Min(view.Width / last.Width, view.Height / last.Height), 2);
            }
            finally
            {
                RemoveVessel(listed);
            }
        }

        [Fact]
        public void DuplicateProjectCopiesXmlAndPointsAndGoesOnWithTheCopy()
        {
            NettunoProject np = NewProject();
            AddPoint(12.331, 45.431, 0, 3.5, DateTime.UtcNow);
            string copy = Path.Combine(Path.GetDirectoryName(np.FileName), "copia.xml");
            // StartMenu.DuplicateProject after CheckRegistration
            copy = AskFile(new SaveFileDialog(), "File xml|*.xml", copy);
            // The original points file is closed before its files are copied; it is opened again
            // below to count its points.
            np.N2K.Close();
            File.Copy(np.FileName, copy);
            FileInfo rFile = new FileInfo(copy);
            // The points copy takes the name of the XML copy, and the loaded copy has to point to
            // it, that is, to the XML path with the .n2k extension.
            File.Copy(np.N2K.FileName, rFile.Directory.FullName + @"\" + "copia.n2k");
            Main.CurrentProject = NettunoProject.LoadFromXML(copy);
            Invoke("UpdateCurrentProject");
            Invoke("LoadCurrentMap");

            Assert.Equal(copy, Main.CurrentProject.FileName);
            Assert.Equal(Path.ChangeExtension(copy, ".n2k"), Main.CurrentProject.N2K.FileName);
            Assert.Single(Main.CurrentProject.N2K.Points);
            // A point added after the switch goes only to the copy, so the original file still
            // holds a single point.
            AddPoint(12.332, 45.432, 0, 4, DateTime.UtcNow);
            Assert.Single(new FileN2K(np.N2K.FileName).Points);
        }

        [Fact]
        public void ProjectPropertiesWithANewRouteSearchDistanceRebuildTheCompletedRoutes()
        {
            NettunoProject np = NewProject();
            Coordinate o = Project(12.33, 45.43);
            Route r = new Route();
            r.Active = true;
            // A route 100 m long heading north from o.
            r.Shape = new LineString(new Coordinate[] { o, new Coordinate(o.X, o.Y + 100) });
            np.AddRoute(r);
            // Ten soundings 8 m east of the route, 0 to 18 m along it, which give the route a
            // completed shape.
            for (int i = 0; i < 10; i++)
            {
                PointN2K p = new PointN2K();
                p.Location = new Coordinate(o.X + 8, o.Y + i * 2, 0);
                p.AddSensorData(new SingleBeamData(3));
                np.AddPointN2K(p);
            }
            Assert.NotNull(r.CompleteShape);

            // StartMenu.EditProject after CheckRegistration
            FormNettunoProject form = new FormNettunoProject();
            form.LoadItem(np);
            using (OnShown(f => f is FormNettunoProject, delegate(Form f)
            {
                // a name pasted with the mouse changes the text with no key released
                ((Control)Field(f, "txtNome")).Focus();
                ((Control)Field(Field(f, "txtNome"), "_textbox")).Text = "Laguna";
                // The search distance becomes 5 m, less than the 8 m between the soundings and the
                // route; after the update the completed shape is null.
                Type(f, "txtDistRoute", "5", "cmdOK");
                Press(f, "cmdOK");
            }))
                form.ShowDialog();
            np.SaveXML();
            Invoke("UpdateCurrentProject");

            Assert.Null(r.CompleteShape);
            // The new distance has to be saved in the XML, not only set on the object.
            Assert.Equal(5, NettunoProject.LoadFromXML(np.FileName, false).DistanceRouteFinder);
            // The name set straight into the inner text box still reaches the project.
            Assert.Equal("Laguna", np.Name);
        }

        [Fact]
        public void ImportedN2pAndDatPointsJoinTheProjectInItsCoordinates()
        {
            NettunoProject np = NewProject();
            string dir = Path.GetDirectoryName(np.FileName);
            string n2p = Path.Combine(dir, "punti.n2p");
            using (BinaryWriter w = new BinaryWriter(File.Create(n2p)))
            {
                PointN2K p = new PointN2K();
                p.Longitude = 12.331;
                p.Latitude = 45.431;
                p.AddSensorData(new SingleBeamData(2.5));
                // a second sounder without a reading is saved with length zero
                p.AddSensorData(new SingleBeamData(0));
                p.SensorData[1] = null;
                p.Write(w);
            }
            string dat = Path.Combine(dir, "punti.dat");
            // A line of a .dat file: easting, northing and depth in a projected system chosen when
            // it is imported.
            File.WriteAllLines(dat, new string[] { "300000.5 5035000.25 4.75" });

            // StartMenu.ImportBatimetricPoint after CheckRegistration, once per kind of file
            string filter = "File di punti Nettuno 2.0|*.n2p|File di punti Nettuno 1.0|*.dat";
            // The .n2p file is imported with no system asked for; its point carries longitude and
            // latitude.
            np.ImportN2kFile(AskFile(new OpenFileDialog(), filter, n2p));
            string file = AskFile(new OpenFileDialog(), filter, dat);
            // The .dat file needs its system chosen in a form; 32633 is the EPSG code of WGS 84 /
            // UTM zone 33N.
            FormSelectCoordinteSystem form = new FormSelectCoordinteSystem();
            using (OnShown(f => f is FormSelectCoordinteSystem, delegate(Form f)
            {
                ((ListBox)Field(f, "lstCoordinateSystems")).SelectedItem = DataManager.FindCoordinateSystem(32633);
                Press(f, "cmdOK");
            }))
                Assert.Equal(DialogResult.OK, form.ShowDialog());
            np.ImportDatFile(file, form.SelectedItem);

            // Points keep their import order and are numbered from 1.
            Assert.Equal(new double[] { 2.5, 4.75 }, np.N2K.Points.ConvertAll(p => p.Depth));
            Assert.Equal(new int[] { 1, 2 }, np.N2K.Points.ConvertAll(p => p.Number));
            Assert.InRange(Project(12.331, 45.431).Distance(np.N2K.Points[0].Location), 0, 0.01);
            // The expected position of the .dat point comes from turning its easting and northing
            // into WGS coordinates and then projecting them like the first point.
            double[] ll = new it.Soldevia.FX.Geo.CoordinateSystems.Transformations.CoordinateTransformationFactory()
                .CreateFromCoordinateSystems(DataManager.FindCoordinateSystem(32633).SRID, Main.CoordinateSystemWGS)
                .MathTransform.Transform(new double[] { 300000.5, 5035000.25 });
            Assert.InRange(Project(ll[0], ll[1]).Distance(np.N2K.Points[1].Location), 0, 0.01);
            // Once the points file is closed, opening it again finds both imported points.
            np.N2K.Close();
            Assert.Equal(2, new FileN2K(np.N2K.FileName).Points.Count);
        }
    }
}
