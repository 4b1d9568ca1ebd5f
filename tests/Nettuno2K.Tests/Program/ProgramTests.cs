using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.GeoUI.Controls;
using it.Soldevia.FX.GPS;
using it.Soldevia.FX.Themes;
using it.Soldevia.FX.TORRITRA.Forms;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.Windows.Forms.KeyActivities;
using it.Soldevia.FX.Windows.Forms.KeyActivities.WinApi;
using Nettuno2KBLL;
using Xunit;

namespace Nettuno2K.Tests.Program
{
    /// <summary>
    /// The program as Program.Main goes on after CheckRegistration, which is left in force and not
    /// called: on Linux it stops at the disk serial (WMI).
    /// </summary>
    public class StartedProgram : IDisposable
    {
        public static readonly Type Program = typeof(frmMain).Assembly.GetType("Nettuno2K.Program");
        public frmMain MainForm;
        public KeyboardHookListener KeyHook;
        private static readonly FieldInfo RendererView = typeof(RendererN2KObjects).GetField("mGeoView", BindingFlags.NonPublic | BindingFlags.Static);
        private object mOtherView;
        private GeoViewController mOtherController;

        public StartedProgram()
        {
            string dir = Path.GetDirectoryName(typeof(frmMain).Assembly.Location);
            mOtherView = RendererView.GetValue(null);
            mOtherController = RendererN2KObjects.GeoController;
            ThemeManager.LoadTheme(new ThemeXMLCreator("Nettuno", typeof(ThemeXMLCreator).Assembly, "it.Soldevia.FX.Themes.ThemeData"));
            Set("Config", new XmlPropertyReader(Path.Combine(dir, "Config.xml")));
            Call("InitLanguage");
            PluginManager.LoadPlugins(dir);
            foreach (string register in new string[] { "RegisterFormDalItem", "RegisterFormSearch", "RegisterControlDalItem", "RegisterPopupInfoDalItem", "RegisterProcedure" })
                Call(register);
            RendererN2KObjects.InizializeGraphics();
            Nettuno2KBLL.Main.InizializeSensorManager();
            MainForm = new frmMain();
            Set("MainForm", MainForm);
            // Main.StartSensorDetection is left out: it redirects the Console, which the test runner writes to.
            KeyHook = new KeyboardHookListener(new AppHooker());
            KeyHook.Enabled = true;
            KeyHook.KeyUp += (KeyEventHandler)Delegate.CreateDelegate(typeof(KeyEventHandler), Program.GetMethod("KeyboardHookManager_KeyUp", BindingFlags.NonPublic | BindingFlags.Static));
            Set("KeyboardHookManager", KeyHook);
            // Application.Run shows the form; frmMain_Load starts the geo view
            MainForm.Show();
            Application.DoEvents();
        }

        public static object Get(string field)
        {
            return Program.GetField(field, BindingFlags.Public | BindingFlags.Static).GetValue(null);
        }

        public static void Set(string field, object value)
        {
            Program.GetField(field, BindingFlags.Public | BindingFlags.Static).SetValue(null, value);
        }

        private static void Call(string method)
        {
            Program.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        private static void RemoveHandler(Type source, string eventName, Type target, string method)
        {
            EventInfo e = source.GetEvent(eventName);
            e.RemoveEventHandler(null, Delegate.CreateDelegate(e.EventHandlerType, target.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static)));
        }

        /// <summary>
        /// Program.Main runs once in a process, the tests of 011 start the same parts again: the sensor
        /// handlers added here go and the renderers get back their geo view. frmMain stays subscribed
        /// to the sensor events of Main, so it is hidden, not disposed.
        /// </summary>
        public void Dispose()
        {
            KeyHook.Dispose();
            MainForm.Hide();
            // the next started program makes its own geo view (StartGeoForm makes one while none is set)
            Set("GeoController", null);
            // with none before (the first started program), the renderers keep the view they have now
            if (mOtherController != null)
            {
                RendererView.SetValue(null, mOtherView);
                RendererN2KObjects.GeoController = mOtherController;
            }
            RemoveHandler(typeof(Devices), "DeviceDetectionCompleted", typeof(Nettuno2KBLL.Main), "Devices_DeviceDetectionCompleted");
            RemoveHandler(typeof(Nettuno2KBLL.Main), "PositionRecive", typeof(DataRegister), "GPS_PositionRecive");
            RemoveHandler(typeof(Nettuno2KBLL.Main), "DepthChanged", typeof(DataRegister), "Main_DepthChanged");
            RemoveHandler(typeof(Nettuno2KBLL.Main), "SensorStarted", typeof(DataRegister), "Main_SensorStarted");
            RemoveHandler(typeof(Nettuno2KBLL.Main), "SensorClosed", typeof(DataRegister), "Main_SensorClosed");
            RemoveHandler(typeof(Nettuno2KBLL.Main), "DepthDualBeamChanged", typeof(DataRegister), "Main_DepthDualBeamChanged");
        }
    }

    public class ProgramTests : IClassFixture<StartedProgram>
    {
        private StartedProgram mProgram;

        public ProgramTests(StartedProgram program)
        {
            mProgram = program;
        }

        private ListMenuMDI MenuGroup(string title)
        {
            foreach (Control c in mProgram.MainForm.Controls)
                if (c is S2KApplicationMenuMDI)
                    foreach (S2KMenuMDIButton b in ((S2KApplicationMenuMDI)c).ButtomMenu)
                        if (b.Menu.Title == title) return (ListMenuMDI)b.ChildControl;
            return null;
        }

        private void KeyUp(Keys key)
        {
            Message m = Message.Create(mProgram.MainForm.Handle, 0x0101, (IntPtr)key, IntPtr.Zero);
            mProgram.KeyHook.PreFilterMessage(ref m);
            Application.DoEvents();
        }

        /// <summary>
        /// Runs the action while a timer closes the licence dialog it opens; returns the serial shown.
        /// </summary>
        private static string CloseSerialCodeDialog(Action action)
        {
            string shown = null;
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                    if (f is FormSerialCode && f.Visible)
                    {
                        shown = ((FormSerialCode)f).txtSerialCode.Text;
                        f.DialogResult = DialogResult.Cancel;
                        return;
                    }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return shown;
        }

        [Fact]
        public void MainWindowShowsTheMenuOfMenuXmlAndTheGeoViewFillingTheMdiArea()
        {
            ListMenuMDI sensori = MenuGroup("Sensori");
            Assert.NotNull(sensori);
            Assert.Contains(sensori.Items, i => i.Text == "Ricerca sensori");
            // frmMain adds the GPS entry to "Sensori" at start
            Assert.Contains(sensori.Items, i => i is Nettuno2KBLL.Controls.ListMenuGPS);

            GeoViewController controller = (GeoViewController)StartedProgram.Get("GeoController");
            frmGeoView view = (frmGeoView)controller.FormParent;
            Assert.True(view.Visible);
            Assert.Same(mProgram.MainForm, view.MdiParent);
            Assert.Equal(mProgram.MainForm.GetMdiClientRectangle(), view.Bounds);
            Assert.Same(controller, RendererN2KObjects.GeoController);
        }

        [Fact]
        public void MenuEntriesAndF3RunOnlyPastTheLicenceCheck()
        {
            // the disk serial WMI reads on Windows, cached where CheckRegistration keeps it
            StartedProgram.Set("SerialCodeDisk", "DISK-SERIAL");
            ListMenuMDI sensori = MenuGroup("Sensori");
            ListMenuItemMDI entry = sensori.Items.Find(i => i.Text == "Aggiungi sensore");
            entry.Hovering = true;

            // the entry runs StartMenu.AddSensorManual, which asks for a licence first
            string shown = CloseSerialCodeDialog(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(sensori, new object[] { EventArgs.Empty }));
            Assert.Equal("DISK-SERIAL", shown);
            Assert.DoesNotContain(mProgram.MainForm.MdiChildren, f => f is FormAddSensorManual);

            shown = CloseSerialCodeDialog(() => KeyUp(Keys.F3));
            Assert.Equal("DISK-SERIAL", shown);
            Assert.False(DataRegister.Recording);
        }

        [Fact]
        public void F10FollowsTheBoatF11F12ZoomAndF4WithoutProjectOpensNoMark()
        {
            GeoViewController controller = (GeoViewController)StartedProgram.Get("GeoController");
            bool follow = RendererN2KObjects.CenterBoatScreen;
            KeyUp(Keys.F10);
            Assert.NotEqual(follow, RendererN2KObjects.CenterBoatScreen);
            KeyUp(Keys.F10);
            Assert.Equal(follow, RendererN2KObjects.CenterBoatScreen);

            controller.GeoView.DisplayScale = 10000;
            KeyUp(Keys.F11);
            Assert.Equal(7000, controller.GeoView.DisplayScale, 1);
            KeyUp(Keys.F12);
            Assert.Equal(9100, controller.GeoView.DisplayScale, 1);

            Nettuno2KBLL.Main.CurrentProject = null;
            int forms = Application.OpenForms.Count;
            KeyUp(Keys.F4);
            Assert.Equal(forms, Application.OpenForms.Count);
        }
    }
}
