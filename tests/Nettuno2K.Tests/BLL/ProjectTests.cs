/*
 * These tests check that a project with its settings, marks and routes survives saving and
 * reloading, and that a vessel does too. They also check that the nearest active route is found
 * with its distance, side and heading, and that route generation moves the drawn line sideways.
 * The tests share static state in Main (CurrentProject, Vessels, the current and previous
 * coordinates), which is why the vessel test removes what it adds in a finally block.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.Windows.Forms;
using Nettuno2KBLL;
using Nettuno2KBLL.Forms;
using Xunit;

namespace Nettuno2K.Tests.BLL
{
    public class ProjectTests : BllTest
    {
        [Fact]
        public void SavedProjectLoadsBackWithItsSettingsMarksAndRoutes()
        {
            NettunoProject np = NewProject();
            // The name rilievo, like coordinate system 32632 and location Venezia checked after
            // reloading, comes from the new project and is not set by this test.
            Assert.Equal("rilievo", np.Name);
            np.Name = "Laguna";
            np.Annotation = "Canale";
            np.DeltaZ_GPS = 1.8;
            np.DeltaZ_SingleBeam = 0.35;
            np.MinDistanceRegister = 2;
            np.MapBackColor = Color.Navy;
            foreach (string note in new string[] { "Boa", "Palo" })
            {
                Mark m = new Mark();
                // GetMaxMarkNumber is read before each AddMark, and the reload expects numbers 1
                // and 2 from these calls.
                m.Number = np.GetMaxMarkNumber();
                m.Note = note;
                m.Shape = new GeoPoint(Project(12.331, 45.431));
                np.AddMark(m);
            }
            Route r = new Route();
            r.Active = true;
            r.Shape = new LineString(new Coordinate[] { Project(12.33, 45.43), Project(12.34, 45.44) });
            np.AddRoute(r);
            np.SaveXML();
            np.N2K.Close();

            NettunoProject back = NettunoProject.LoadFromXML(np.FileName);
            Main.CurrentProject = back;
            Assert.Equal("Laguna", back.Name);
            Assert.Equal("Canale", back.Annotation);
            Assert.Equal(1.8, back.DeltaZ_GPS);
            Assert.Equal(0.35, back.DeltaZ_SingleBeam);
            Assert.Equal(2, back.MinDistanceRegister);
            Assert.Equal(Color.Navy.ToArgb(), back.MapBackColor.ToArgb());
            Assert.Equal(32632, back.CoordinateSystem.SRID.AuthorityCode);
            Assert.Equal("Venezia", back.Location.AsciiName);
            Assert.Equal(np.Map.MBR.MinX, back.Map.MBR.MinX, 6);
            Assert.Equal(new int[] { 1, 2 }, back.Marks.ConvertAll(x => x.Number));
            Assert.Equal("Palo", back.Marks[1].Note);
            // Both marks sit at the projected 12.331, 45.431, which Latitudine and Longitudine
            // must give back in degrees.
            Assert.Equal(45.431, back.Marks[0].Latitudine, 6);
            Assert.Equal(12.331, back.Marks[0].Longitudine, 6);
            Assert.Equal("Rotta 1", back.Routes[0].ToString());
            Assert.Equal(r.Length, back.Routes[0].Length, 6);
            // Saving also leaves an .n2k file beside the project file.
            Assert.True(File.Exists(Path.ChangeExtension(np.FileName, ".n2k")));
        }

        [Fact]
        public void VesselWithOffsetSensorsKeepsItsOffsetsThroughVesselsXmlAndTheProjectXml()
        {
            NettunoProject np = NewProject();
            Vessel v = Vessel.CreateNew();
            v.LengthTot = 8.4;
            v.WidthMin = 2.1;
            v.WidthMax = 3;
            // Point 0 carries the GPS offsets and the added Single Beam point carries its own, as
            // the DeltaX_ and DeltaY_ checks below map them.
            v.VesselPoints[0].DeltaX = 0.3;
            v.VesselPoints[0].DeltaY = 1.5;
            v.VesselPoints.Add(new VesselPointSensor("Single Beam"));
            v.VesselPoints[1].DeltaX = 0.6;
            v.VesselPoints[1].DeltaY = -1.2;
            v.CreateShape();
            np.Vessel = v;
            np.SaveXML();
            np.N2K.Close();
            Main.Vessels.Add(v);
            try
            {
                Main.SaveVesselXML();
                // the program's next start reads vessels.xml again
                typeof(Main).GetField("mVessels", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                Vessel listed = Main.Vessels.Find(x => x.Id == v.Id);
                Main.CurrentProject = NettunoProject.LoadFromXML(np.FileName);
                foreach (Vessel back in new Vessel[] { listed, Main.CurrentProject.Vessel })
                {
                    Assert.Equal(8.4, back.LengthTot);
                    Assert.Equal(new double[] { 0.3, 1.5, 0.6, -1.2 }, new double[] { back.DeltaX_GPS, back.DeltaY_GPS, back.DeltaX_SingleBeam, back.DeltaY_SingleBeam });
                }
            }
            finally
            {
                // Main.Vessels is shared by every test, so the vessel is taken out even when an
                // assertion fails.
                RemoveVessel(v);
            }
        }

        [Fact]
        public void NearestActiveRouteWithinTheSearchDistanceGivesItsDistanceSideAndHeading()
        {
            NettunoProject np = NewProject();
            Coordinate o = Project(12.33, 45.43);
            // Routes run north from o at x offsets 0 and -10 (active) and -5 (inactive). At o.X -
            // 4 they lie 4, 6 and 1 m away; the inactive one is nearest but ignored, so north is
            // chosen at 4 m.
            Route north = NewRoute(np, o, 0, true);
            NewRoute(np, o, -10, true);
            NewRoute(np, o, -5, false);

            // heading east, 4 m west of the route that runs north
            Main.PreviousCoordinate = new Coordinate(o.X - 10, o.Y + 50);
            Main.CurrentCoordinate = new Coordinate(o.X - 4, o.Y + 50);
            Main.UpdateNearestRoute();
            Assert.Same(north, np.NearestRoute);
            Assert.Equal(4, np.NearestRouteDistance, 6);
            Assert.True(np.NearestRouteLeftSide);
            // Going from o.X - 10 to o.X - 4 is perpendicular to the northward route, giving pi/2,
            // and a point west of a line run northward lies on its left.
            Assert.Equal(Math.PI / 2, np.NearestRouteAngle, 6);

            // At o.X + 3, north is 3 m away against 13 m for the other active route, and the point
            // is now on its right.
            Main.CurrentCoordinate = new Coordinate(o.X + 3, o.Y + 50);
            Main.UpdateNearestRoute();
            Assert.Same(north, np.NearestRoute);
            Assert.False(np.NearestRouteLeftSide);

            // One metre beyond DistanceRouteFinder from north, and farther still from the other
            // routes, no route is taken.
            Main.CurrentCoordinate = new Coordinate(o.X + np.DistanceRouteFinder + 1, o.Y + 50);
            Main.UpdateNearestRoute();
            Assert.Null(np.NearestRoute);
        }

        private static Route NewRoute(NettunoProject np, Coordinate o, double dx, bool active)
        {
            Route r = new Route();
            r.Active = active;
            r.Shape = new LineString(new Coordinate[] { new Coordinate(o.X + dx, o.Y), new Coordinate(o.X + dx, o.Y + 200) });
            np.AddRoute(r);
            return r;
        }

        [Fact]
        public void GeneratedRoutesRepeatTheDrawnLineShiftedSidewaysOfItsFirstSegment()
        {
            NettunoProject np = NewProject();
            FormListRoutes list = new FormListRoutes();
            list.LoadProject(np);
            FormGenerateRoutes f = new FormGenerateRoutes();
            Coordinate o = Project(12.33, 45.43);
            // With s = 10/√2 ≈ 7.07, the step across the first segment is (-s, +s). Route k is the
            // whole axis moved by k steps, so route 0 is the drawn line itself.
            Coordinate[] axis = { o, new Coordinate(o.X + 100, o.Y + 100), new Coordinate(o.X + 100, o.Y + 200) };
            SetField(f, "mLine", new LineString(axis));
            ((NumericUpDown)Field(f, "txtNumeroRotte")).Value = 3;
            ((ThmTextBox)Field(f, "txtDistanza")).Text = "10";
            Call(f, "GenerateRoutes");
            Call(f, "cmdOK_Click", null, EventArgs.Empty);
            // The list's closing handler receives the generator as sender, and the routes are in
            // the project only after this call.
            Call(list, "FormGenerateRoutes_Closing", f, null);

            // left of a north-east axis is north-west; every vertex moves by the same step
            double s = 10 / Math.Sqrt(2);
            Assert.Equal(new int[] { 1, 2, 3 }, np.Routes.ConvertAll(x => x.Number));
            for (int k = 0; k < 3; k++)
                for (int i = 0; i < axis.Length; i++)
                {
                    Assert.Equal(axis[i].X - k * s, np.Routes[k].Shape.Coordinates[i].X, 6);
                    Assert.Equal(axis[i].Y + k * s, np.Routes[k].Shape.Coordinates[i].Y, 6);
                }

            ((ThmRadioButton)Field(f, "optSinistra")).Checked = false;
            Call(f, "GenerateRoutes");
            Assert.Equal(2, f.Routes.Count);
            Assert.Equal(axis[2].X + s, f.Routes[0].Coordinates[2].X, 6);
            Assert.Equal(axis[2].Y - s, f.Routes[0].Coordinates[2].Y, 6);
        }
    }
}
