/*
 * Starts the desktop application and holds the objects the rest of the program shares. Main loads
 * the theme, reads an optional Config.xml from the startup folder and sets the UI culture. It then
 * checks the license and shows a splash until the splash's timer finishes. Next it loads plugins
 * and registers items in both the TORRITRA library and the PluginManager, builds the main form and
 * the sensors, and hooks function keys before running the message loop. The static fields Config,
 * IDP, MainForm and GeoController are read by the other methods, and the Update*BLL methods copy
 * IDP and GeoController into the library and plugins.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.GeoUI.Controls;
using it.Soldevia.FX.TORRITRA.GIS;
using it.Soldevia.FX.Windows.Forms;
using Nettuno2K.Properties;
using Nettuno2KBLL;
using System.IO;
using it.Soldevia.FX.Licensing;
using System.Reflection;
using Nettuno2KBLL.Forms;
using it.Soldevia.FX.Windows.Forms.KeyActivities;
using it.Soldevia.FX.Windows.Forms.KeyActivities.WinApi;
using it.Soldevia.FX.Themes;
using System.Globalization;
using System.Threading;

namespace Nettuno2K
{
    static class Program
    {
        /// <summary>
        /// Stays null when Config.xml is absent. InitLanguage checks for that, but GetDefaultMap
        /// and ConnectDAL read it without a null check, so they require the file to have been
        /// loaded.
        /// </summary>
        public static XmlPropertyReader Config;
        /// <summary>
        /// Assigned only by ConnectDAL's direct path. UpdateDataProviderBLL must be called after it
        /// changes so the library and plugins see the same provider.
        /// </summary>
        public static IDataProvider IDP;
        public static frmMain MainForm;
        /// <summary>
        /// Null until StartGeoForm runs, and StartGeoForm uses a non-null value to mean the view is
        /// already open. LoadCurrentMap, UpdateCurrentProject and the F5, F11 and F12 keys
        /// dereference it.
        /// </summary>
        public static GeoViewController GeoController;
        public static KeyboardHookListener KeyboardHookManager;
        private static ThmSplashForm frmSplash;

        /// <summary>
        /// Filled on the first CheckRegistration call and reused afterwards, so the F3 recheck does
        /// not look up the drive serial again.
        /// </summary>
        public static string SerialCodeDisk;

        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The theme is loaded before any form exists, including the license dialog and the
            // splash.
            ThemeXMLCreator theme = new ThemeXMLCreator("Nettuno", typeof(ThemeXMLCreator).Assembly, "it.Soldevia.FX.Themes.ThemeData");
            ThemeManager.LoadTheme(theme);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The config file is dependent on the directory installation
            if (System.IO.File.Exists(System.IO.Path.Combine(Application.StartupPath, "Config.xml")))
                Config = new XmlPropertyReader(System.IO.Path.Combine(Application.StartupPath, "Config.xml"));

            // Runs before any form is constructed, so resource lookups for every form use the
            // configured culture.
            InitLanguage();

            // Checking license
            if (!CheckRegistration()) return;

            StartSplash();
            Cursor.Current = Cursors.WaitCursor;
            // Pumps messages so the splash can paint and its timer can tick. TimerFinish is set by
            // the splash, and until then this loop keeps spinning.
            while (!frmSplash.TimerFinish)
            {
                Application.DoEvents();
            }
            CloseSplash();

            // Plugins must be loaded before the Register calls, because each of them forwards to
            // PluginManager.
            PluginManager.LoadPlugins(Application.StartupPath);

            RegisterFormDalItem();
            RegisterFormSearch();
            RegisterControlDalItem();
            RegisterPopupInfoDalItem();
            RegisterProcedure();

            // Graphics and the sensor manager are set up before frmMain is constructed. Sensor
            // detection starts only after the main form exists.
            RendererN2KObjects.InizializeGraphics();
            Nettuno2KBLL.Main.InizializeSensorManager();
            MainForm = new frmMain();
            Nettuno2KBLL.Main.StartSensorDetection();
            // Function keys are handled by KeyboardHookManager_KeyUp through this listener.
            KeyboardHookManager = new KeyboardHookListener(new AppHooker());
            KeyboardHookManager.Enabled = true;
            KeyboardHookManager.KeyUp += new KeyEventHandler(KeyboardHookManager_KeyUp);
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);

            Application.Run(MainForm);
        }

        private static void InitLanguage()
        {
            // With no config or an empty Language value, the culture is left unchanged.
            if (Config == null) return;
            string cultureName = Config.Read("Language");
            if (String.IsNullOrEmpty(cultureName)) return;

            try
            {
                // A value such as "it-IT" switches the UI culture. An unknown name throws, the
                // exception is swallowed, and the previous culture stays.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(cultureName);
            }
            catch { }
        }

        static void Application_ApplicationExit(object sender, EventArgs e)
        {
            // Sensors are closed first, then the open project's N2K if there is one, and the hook
            // is disposed last.
            Nettuno2KBLL.Main.CloseSensorConnection();
            if (Nettuno2KBLL.Main.CurrentProject != null) Nettuno2KBLL.Main.CurrentProject.N2K.Close();
            KeyboardHookManager.Dispose();
        }

        public static void UpdateDataProviderBLL()
        {
            it.Soldevia.FX.TORRITRA.Main.IDP = IDP;
            PluginManager.ConnectDB(IDP);
        }

        public static void UpdateGeoControllerBLL()
        {
            RendererN2KObjects.GeoController = GeoController;
            PluginManager.UpdateGeoControllerBLL(GeoController);
        }

        /// <summary>
        /// Each Register method, like GlobalSearch, calls the TORRITRA library first and then the
        /// PluginManager with the same call.
        /// </summary>
        public static void RegisterFormDalItem()
        {
            it.Soldevia.FX.TORRITRA.Main.RegisterFormDalItem();
            PluginManager.RegisterFormDalItem();
        }

        public static void RegisterFormSearch()
        {
            it.Soldevia.FX.TORRITRA.Main.RegisterFormSearch();
            PluginManager.RegisterFormSearch();
        }

        public static void RegisterControlDalItem()
        {
            it.Soldevia.FX.TORRITRA.Main.RegisterControlDalItem();
            PluginManager.RegisterControlDalItem();
        }

        public static void RegisterPopupInfoDalItem()
        {
            it.Soldevia.FX.TORRITRA.Main.RegisterPopupInfoDalItem();
            PluginManager.RegisterPopupInfoDalItem();
        }

        public static void RegisterProcedure()
        {
            it.Soldevia.FX.TORRITRA.Main.RegisterProcedure();
            PluginManager.RegisterProcedure();
        }

        /// <summary>
        /// The same list is passed to the library and then to the plugins, so both can contribute
        /// to one result set.
        /// </summary>
        public static void GlobalSearch(System.Collections.IList lista, string text)
        {
            it.Soldevia.FX.TORRITRA.Main.GlobalSearch(lista, text);
            PluginManager.GlobalSearch(lista, text);
        }

        public static bool CheckRegistration()
        {
            if (SerialCodeDisk == null)
            {
                string pathpgm = Assembly.GetAssembly(typeof(Nettuno2K.Program)).Location;
                // Takes the first two characters of the assembly path. For example,
                // "C:\Apps\Nettuno2K.exe" gives "C:".
                string driveletter = pathpgm.Substring(0, 2);
                SerialCodeDisk = LicenseManager.FindSerialNumberFromDriveLetter(driveletter);
            }

            // Validation runs on every call, and only the serial lookup is cached.
            bool code = LicenseManager.ValidateAssembly(Assembly.GetAssembly(typeof(Nettuno2K.Program)), SerialCodeDisk);
            if (!code)
            {
                // The dialog opens with the disk serial already filled in. Its outcome does not
                // change the return value, which was computed before it opened.
                FormSerialCode fsc = new FormSerialCode();
                fsc.txtSerialCode.Text = SerialCodeDisk;
                // At startup MainForm is still null, so the dialog has no owner then.
                fsc.Owner = MainForm;
                fsc.ShowDialog();
                fsc = null;
            }

            return code;
        }

        private static void StartSplash()
        {
            System.Drawing.Image img = Resources.Splash;
            frmSplash = new ThmSplashForm(System.Reflection.Assembly.GetExecutingAssembly(), Application.ProductName, img);
            frmSplash.Icon = ExtractApplicationIcon();
            frmSplash.lblVersion.ForeColor = System.Drawing.Color.White;
            // The version label is moved 10 pixels left and placed at y = 330 over the splash
            // image.
            frmSplash.lblVersion.Location = new System.Drawing.Point(frmSplash.lblVersion.Location.X - 10, 330);
            frmSplash.TopLevel = true;
            frmSplash.Show();
        }

        private static void CloseSplash()
        {
            frmSplash.Close();
            frmSplash.Dispose();
            frmSplash = null;
        }

        /// <summary>
        /// Returns null if extraction throws, in which case the splash keeps no icon.
        /// </summary>
        private static System.Drawing.Icon ExtractApplicationIcon()
        {
            try
            {
                return System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Reads the DAL keys from Config and returns false when DALAssembly is empty. For example,
        /// "SqlDal" loads SqlDal.dll (a relative path resolved by LoadFrom) and looks for the type
        /// SqlDal.DataProvider.
        /// </summary>
        private static bool ConnectDAL()
        {
            string assemblyname = Config.Read("DALAssembly");
            string database = Config.Read("DALConnectionDB");
            string user = Config.Read("DALConnectionUser");
            string password = Config.Read("DALConnectionPassword");
            string server = Config.Read("DALConnectionServer");
            if (String.IsNullOrEmpty(assemblyname)) return false;

            System.Reflection.Assembly objPlugin = null;
            try
            {
                objPlugin = System.Reflection.Assembly.LoadFrom(assemblyname + ".dll");
            }
            catch
            {
                ThmMessageBox.Show(String.Format(Nettuno2K.Language.LanguageStrings.Program_DLLNotFound, assemblyname + ".dll"), Application.ProductName, MessageBoxButtons.OK, it.Soldevia.FX.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            Type objType = objPlugin.GetType(assemblyname + ".DataProvider");

            // With no stored database, frmConnection asks the user, and cancelling returns false.
            // After OK, IDP's connection values are written to Config and saved to the XML file.
            if (String.IsNullOrEmpty(database))
            {
                frmConnection frm = new frmConnection(assemblyname);
                if (frm.ShowDialog() != DialogResult.OK) return false;

                frm.Close();
                Config.SetValue("DALConnectionDB", IDP.ConnectionDB);
                Config.SetValue("DALConnectionUser", IDP.ConnectionUser);
                Config.SetValue("DALConnectionPassword", IDP.ConnectionPassword);
                Config.SetValue("DALConnectionServer", IDP.ConnectionServer);
                Config.SaveXML();
            }
            else
            {
                // Otherwise the provider is created by reflection, given the four stored settings
                // and connected. Any exception shows the connection error and returns false.
                try
                {
                    IDP = (IDataProvider)Activator.CreateInstance(objType);
                    IDP.ConnectionDB = database;
                    IDP.ConnectionServer = server;
                    IDP.ConnectionUser = user;
                    IDP.ConnectionPassword = password;
                    IDP.ConnectDB();
                }
                catch
                {
                    ThmMessageBox.Show(String.Format(Nettuno2K.Language.LanguageStrings.Program_ConnectionError, assemblyname, database), Application.ProductName, MessageBoxButtons.OK, it.Soldevia.FX.Windows.Forms.MessageBoxIcon.Error);
                    return false;
                }
            }
            // Even when no exception occurred, the result is whatever the provider reports as its
            // connection state.
            return IDP.IsConnect();
        }

        /// <summary>
        /// Appends problems to errors only when the DLL loads and the provider is connected. A load
        /// failure is ignored silently.
        /// </summary>
        private static void VerifyAssembly(System.Collections.Generic.List<ErrorDAL> errors, string assemblyname)
        {
            System.Reflection.Assembly mydll = null;
            try
            {
                mydll = System.Reflection.Assembly.LoadFrom(assemblyname + ".dll");
            }
            catch { }
            if (mydll != null && IDP.IsConnect())
            {
                IDP.VerifyAssembly(errors, mydll);
            }
        }

        public static void StartGeoForm(bool loadMap, bool fillMdiParent)
        {
            // Only one geo view is created, so later calls do nothing.
            if (GeoController != null) return;

            Map objMap = null;
            if (loadMap) objMap = GetDefaultMap();

            frmGeoView f = new frmGeoView(it.Soldevia.FX.TORRITRA.Main.CurrentUser, objMap);
            f.MdiParent = MainForm;

            // The renderer is attached to the GeoView before the controller is built.
            // UpdateGeoControllerBLL runs only after GeoController is assigned so that it pushes
            // the new controller.
            RendererN2KObjects.InizializeGeoView(f.GeoView);
            GeoController = new GeoViewController(f.GeoView, f);
            if (fillMdiParent) f.Bounds = MainForm.GetMdiClientRectangle();
            f.Show();
            UpdateGeoControllerBLL();

            CreateTypeClassInfoGeoView();
        }

        private static Map GetDefaultMap()
        {
            // If the key is missing or the file does not exist, this returns null and frmGeoView
            // gets no map.
            string defaultMap = Config.Read("StartupMap");
            Map objMap = null;
            // StartupMap names a map file (XmlSerializer Map) in the program folder or by full path.
            if (!String.IsNullOrEmpty(defaultMap) && File.Exists(Path.Combine(Application.StartupPath, defaultMap)))
            {
                using (StreamReader sr = new StreamReader(Path.Combine(Application.StartupPath, defaultMap)))
                    objMap = (Map)new System.Xml.Serialization.XmlSerializer(typeof(Map)).Deserialize(sr);
            }
            return objMap;
        }

        public static void CreateTypeClassInfoGeoView()
        {
        }

        public static void LoadCurrentMap()
        {
            // Does nothing without a current project. Otherwise it requires GeoController to be
            // set.
            if (Nettuno2KBLL.Main.CurrentProject == null) return;
            ((frmGeoView)GeoController.FormParent).LoadMap(Nettuno2KBLL.Main.CurrentProject.Map);
        }

        public static void UpdateCurrentProject()
        {
            // Requires both a current project and GeoController. The SRID is forwarded only when
            // the map has a coordinate system.
            GeoController.GeoView.BackColor = Nettuno2KBLL.Main.CurrentProject.MapBackColor;
            if (Nettuno2KBLL.Main.CurrentProject.Map.CoordinateSystem != null) Nettuno2KBLL.Main.UpdateCoordinateSystem(Nettuno2KBLL.Main.CurrentProject.Map.CoordinateSystem.SRID);
            RendererN2KObjects.UpdateBoatShape();
        }

        public static void UpdateVesselCurrentProject()
        {
            if (Nettuno2KBLL.Main.CurrentProject == null || Nettuno2KBLL.Main.CurrentProject.Vessel == null) return;
            // The loop leaves currentindex at the matching position. Without the found flag, a
            // list of 3 vessels with no match would end at index 2, which is why it is reset to
            // -1.
            int currentindex = -1;
            bool found = false;
            foreach(Vessel objVessel in Nettuno2KBLL.Main.Vessels)
            {
                currentindex++;
                if (objVessel.Id == Nettuno2KBLL.Main.CurrentProject.Vessel.Id)
                {
                    found = true;
                    break;
                }
            }
            if (!found) currentindex = -1;

            if (currentindex > -1)
            {
                // The stored vessel is replaced by removing it and appending the project's vessel,
                // so that vessel moves to the end of the list before the list is saved.
                Nettuno2KBLL.Main.Vessels.RemoveAt(currentindex);
                Nettuno2KBLL.Main.Vessels.Add(Nettuno2KBLL.Main.CurrentProject.Vessel);

                Nettuno2KBLL.Main.SaveVesselXML();
            }
        }

        private static void KeyboardHookManager_KeyUp(object sender, KeyEventArgs e)
        {
            // F2 has no action. F3 toggles recording, F4 creates a mark from GPS, F5 advances the
            // navigation state, and F10 toggles boat centring.
            if (e.KeyCode == Keys.F2)
            {
            }
            else if (e.KeyCode == Keys.F3)
            {
                if (DataRegister.Recording)
                    DataRegister.StopRecording();
                else
                {
                    // A license check is required before each recording start, while stopping
                    // needs none.
                    if (!CheckRegistration()) return;
                    DataRegister.StartRecording();
                }
            }
            else if (e.KeyCode == Keys.F4)
            {
                Mark m = Nettuno2KBLL.Main.NewMarkFromGps();
                // Nothing opens when no mark could be made from the GPS.
                if (m == null) return;
                // Opened non-modally and owned by the main form.
                Nettuno2KBLL.Forms.FormMark f = new Nettuno2KBLL.Forms.FormMark();
                f.Owner = MainForm;
                f.LoadDalItem(m);
                f.Show();
            }
            else if (e.KeyCode == Keys.F5)
            {
                ((frmGeoView)GeoController.FormParent).NextNavigationStateControl();
            }
            else if (e.KeyCode == Keys.F10)
            {
                RendererN2KObjects.CenterBoatScreen = !RendererN2KObjects.CenterBoatScreen;
            }
            else if (e.KeyCode == Keys.F11)
            {
                // Multiplies the display scale by 0.7, so 10000 becomes 7000. F12 multiplies by
                // 1.3 instead, so 10000 becomes 13000.
                GeoController.SetScale(GeoController.GeoView.DisplayScale * 0.7);
            }
            else if (e.KeyCode == Keys.F12)
            {
                GeoController.SetScale(GeoController.GeoView.DisplayScale * 1.3);
            }
        }
    }
}
