/*
 * Base for tests that need the program's parts joined together: the first instance loads the
 * theme, sets up the renderers and the sensor manager, and shows a form holding a geo view with
 * its controller, all kept in static state for every later test. Helpers make a fresh project in a
 * random temp folder, project longitude and latitude through its transformation, and add
 * soundings. Reflection helpers reach private fields and methods of forms. OnShown and
 * AnswerFileDialog poll the open forms from a WinForms timer, which also ticks inside modal loops,
 * so a dialog can be answered after the call that opens it has started.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.GeoUI.Controls;
using it.Soldevia.FX.Themes;
using Nettuno2K.Data;
using Nettuno2KBLL;

namespace Nettuno2K.Tests.BLL
{
    /// <summary>
    /// Joins the parts of 011 as Program.Main and Program.StartGeoForm do (theme, renderers, sensor
    /// manager, a geo view with its controller) and drives the forms' dialogs.
    /// </summary>
    public abstract class BllTest : IDisposable
    {
        /// <summary>
        /// Static, so the setup in the constructor runs once per process; a non-null value means it
        /// is already done.
        /// </summary>
        private static Form _GeoForm;

        protected BllTest()
        {
            // Later instances return here and reuse the form, view and controller already
            // registered with RendererN2KObjects.
            if (_GeoForm != null) return;
            ThemeManager.LoadTheme(new ThemeXMLCreator("Nettuno", typeof(ThemeXMLCreator).Assembly, "it.Soldevia.FX.Themes.ThemeData"));
            RendererN2KObjects.InizializeGraphics();
            Main.InizializeSensorManager();
            _GeoForm = new Form();
            GeoView view = new GeoView();
            view.Dock = DockStyle.Fill;
            _GeoForm.Controls.Add(view);
            RendererN2KObjects.InizializeGeoView(view);
            RendererN2KObjects.GeoController = new GeoViewController(view, _GeoForm);
            // Showing the form creates the window handles of the form and of the docked view.
            _GeoForm.Show();
        }

        /// <summary>
        /// Closes only the current project's N2K after each test; the static form stays open for
        /// the next test.
        /// </summary>
        public void Dispose()
        {
            if (Main.CurrentProject != null) Main.CurrentProject.N2K.Close();
        }


        /// <summary>
        /// A new project as StartMenu.NewProject makes it, with what FormNettunoProject requires
        /// (UTM 32N, a location), then Program.UpdateCurrentProject.
        /// </summary>
        protected static NettunoProject NewProject()
        {
            // A project left open by an earlier test is closed before it is replaced.
            if (Main.CurrentProject != null) Main.CurrentProject.N2K.Close();
            // A random folder name gives each project its own directory, so files written by
            // different tests do not mix.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            NettunoProject np = NettunoProject.LoadFromXML(Path.Combine(dir, "rilievo.xml"));
            // 32632 is the EPSG code of WGS 84 / UTM zone 32N.
            np.Map.CoordinateSystem = DataManager.FindCoordinateSystem(32632);
            np.Location = new GeoName() { AsciiName = "Venezia", Latitude = 45.43, Longitude = 12.33 };
            // The transformation is updated only after the coordinate system and location are set,
            // and before the map MBR is generated and the XML written.
            np.UpdateCoordinateTransformation();
            np.GenerateMapMBR();
            np.SaveXML();
            // CurrentProject is set before UpdateCoordinateSystem, which receives the SRID read
            // back from the project.
            Main.CurrentProject = np;
            Main.UpdateCoordinateSystem(np.CoordinateSystem.SRID);
            return np;
        }

        /// <summary>
        /// Takes longitude first, then latitude, and returns the first two values of the
        /// transformed array as X and Y; it needs a current project, as set by NewProject.
        /// </summary>
        protected static Coordinate Project(double lon, double lat)
        {
            double[] p = Main.CurrentProject.Transformation.MathTransform.Transform(new double[] { lon, lat });
            return new Coordinate(p[0], p[1]);
        }

        /// <summary>
        /// Takes the vessel out of vessels.xml
        /// </summary>
        protected static void RemoveVessel(Vessel vessel)
        {
            // Removes every vessel with the same Id, duplicates included; when none are left
            // vessels.xml is deleted before SaveVesselXML runs.
            Main.Vessels.RemoveAll(v => v.Id == vessel.Id);
            if (Main.Vessels.Count == 0) File.Delete(Path.Combine(Application.StartupPath, "vessels.xml"));
            Main.SaveVesselXML();
        }

        /// <summary>
        /// A sounding added to the current project as DataRegister adds it
        /// </summary>
        protected static PointN2K AddPoint(double lon, double lat, double altitude, double depth, DateTime utc)
        {
            NettunoProject np = Main.CurrentProject;
            PointN2K p = new PointN2K();
            p.Longitude = lon;
            p.Latitude = lat;
            p.Altitude = altitude;
            p.UtcDate = utc;
            // The location is converted with the project's own transformation, so the project must
            // be current before points are added.
            p.Location = np.N2K.ConvertGPSPoint(np.Transformation, lon, lat, altitude);
            // The depth is attached as single-beam data before CalculateBatimetricPoint is called,
            // and the point joins the project only afterwards.
            p.AddSensorData(new SingleBeamData(depth));
            p.CalculateBatimetricPoint();
            np.AddPointN2K(p);
            return p;
        }

        /// <summary>
        /// Pumps messages (the geo controller marshals to this thread) until condition holds or 10 s pass
        /// </summary>
        protected static bool WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // The 5 ms sleep keeps the loop from spinning; with a limit of 0 the body never runs
            // and the condition is only evaluated.
            while (!condition() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            // The condition is checked once more after the loop, so one that becomes true right at
            // the timeout still returns true.
            return condition();
        }

        protected static object Field(object o, string name)
        {
            // Walks up the base types because GetField on a derived type does not return private
            // fields declared in a base class; if no type has the field, MissingFieldException
            // names the runtime type.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null) return f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        protected static void SetField(object o, string name, object value)
        {
            // Unlike Field, looks only at non-public instance fields visible on the runtime type,
            // not private fields of its base classes.
            o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, value);
        }

        protected static object Call(object o, string name, params object[] args)
        {
            // Looked up by name alone, so the name must match a single non-public instance method;
            // args go to Invoke as given, nulls included.
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }

        /// <summary>
        /// Runs action once on the first visible open form that matches (inside a modal loop)
        /// </summary>
        protected static System.Windows.Forms.Timer OnShown(Func<Form, bool> match, Action<Form> action)
        {
            // A WinForms timer ticks on the UI thread's message loop, so it keeps firing while a
            // ShowDialog call runs its modal loop; it is polled every 100 ms.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (!f.Visible || !match(f)) continue;
                    // Stopped before the action runs, so an action that opens a nested modal
                    // dialog is not entered again by later ticks; an unmatched timer keeps ticking
                    // until the caller disposes it.
                    timer.Stop();
                    action(f);
                    return;
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Types the path into Mono's file dialog and presses its Open/Save button
        /// </summary>
        protected static System.Windows.Forms.Timer AnswerFileDialog(string path)
        {
            // Matches by type name, then reaches the dialog object through the form's owner field;
            // the file name is set before the Open/Save button is clicked so the dialog reads it.
            return OnShown(f => f.GetType().Name == "DialogForm", delegate(Form f)
            {
                object dialog = Field(f, "owner");
                ((ComboBox)Field(dialog, "fileNameComboBox")).Text = path;
                ((Button)Field(dialog, "openSaveButton")).PerformClick();
            });
        }
    }
}
