/*
 * Static handlers for the main menu commands, each called with no arguments and most of them first
 * checking Program.CheckRegistration and then for a loaded Main.CurrentProject. The project
 * commands (new, duplicate, open) replace Main.CurrentProject in a fixed order: close the current
 * project's N2K store, close and clear the ConnectionPool, call NettunoProject.LoadFromXML, then
 * refresh the UI with Program.UpdateCurrentProject and Program.LoadCurrentMap. The layer commands
 * add themes to the project map, call CalculateMBR, save the project XML and repaint the map view.
 * The list, sensor and recording commands open MDI child forms under Program.MainForm, and some of
 * them refuse to run while a recording or device detection is in progress.
 */
using System.Windows.Forms;
using Nettuno2KBLL;
using Nettuno2KBLL.Forms;
using it.Soldevia.FX.DAL;
using Nettuno2K;
using it.Soldevia.FX.GPS;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.TORRITRA.GIS;
using it.Soldevia.FX.Geo.CoordinateSystems.Transformations;
using it.Soldevia.FX.Geo.GeoData;
using it.Soldevia.FX.GPS.Nmea;
using it.Soldevia.FX.GPS.IO;
using System.IO;
using System;
using System.Collections.Generic;
using Nettuno2K.Data;
using System.Text;
using MessageBoxIcon = it.Soldevia.FX.Windows.Forms.MessageBoxIcon;

namespace Nettuno2K
{
    public static class StartMenu
    {

        /// <summary>
        /// Holds the last scan form so that DetectSerialDevice can refuse to start another scan
        /// while this one is visible; it keeps its value after the form is closed.
        /// </summary>
        private static FormScanCOM _formScanCOM;

        #region >> MENUFILE <<

        public static void NewProject()
        {
            if (!Program.CheckRegistration()) return;
            //FERMO EVENTUALE REGISTRAZIONE IN CORSO
            if (Main.CurrentProject != null)
            {
                // A running recording is stopped as soon as the command starts, even if the user
                // then cancels the save dialog.
                if (DataRegister.Recording)
                    DataRegister.StopRecording();
            }
            SaveFileDialog opendlg = new SaveFileDialog();
            opendlg.OverwritePrompt = true;
            opendlg.Filter = "File xml|*.xml"; ;
            opendlg.FilterIndex = 1;
            if (opendlg.ShowDialog() != DialogResult.OK) return;
            // The old path is saved before the current project is closed, so the cancel branch can
            // reload that project later.
            string rOldFileName = Main.CurrentProject != null ? Main.CurrentProject.FileName : null;
            //CHIUDO EVENTUALE PROGETTO APERTO
            if (Main.CurrentProject != null) Main.CurrentProject.N2K.Close();
            //CANCELLO EVENTUALI FILE PRECEDENTI
            if (File.Exists(opendlg.FileName))
            {
                // OverwritePrompt has already made the user confirm, so any existing file at the
                // chosen path is deleted before LoadFromXML is called on that path.
                File.Delete(opendlg.FileName);
            }
            // Connections are closed and cleared after N2K.Close and before the new load; every
            // project switch in this class uses this order.
            ConnectionPool.CloseConnection();
            ConnectionPool.ClearConnection();
            //CREO IL NUOVO PROGETTO
            Main.CurrentProject = NettunoProject.LoadFromXML(opendlg.FileName);
            // The form edits the newly loaded project in memory, and SaveXML at the end writes it
            // only when the dialog returns OK.
            FormNettunoProject form = new FormNettunoProject();
            form.Owner = Program.MainForm;
            form.LoadItem(Main.CurrentProject);
            DialogResult result = form.ShowDialog();
            // On cancel the new project is closed without saving its XML, and the previous project,
            // if any, is reloaded.
            if (result != DialogResult.OK)
            {
                Main.CurrentProject.N2K.Close();
                Main.CurrentProject = null;
                ConnectionPool.CloseConnection();
                ConnectionPool.ClearConnection();
                // The previous project is reloaded only if one existed and its XML file is still
                // on disk; otherwise Main.CurrentProject stays null.
                if (rOldFileName != null && File.Exists(rOldFileName))
                {
                    Main.CurrentProject = NettunoProject.LoadFromXML(rOldFileName);
                    Program.UpdateCurrentProject();
                    Program.LoadCurrentMap();
                }
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            Main.CurrentProject.SaveXML();
            Program.UpdateCurrentProject();
            Program.LoadCurrentMap();
            Cursor.Current = Cursors.Default;
        }

        public static void DuplicateProject()
        {
            if (!Program.CheckRegistration()) return;
            if (Main.CurrentProject == null)
            {
                ThmMessageBox.Show("Nessun Progetto caricato", MessageBoxIcon.Exclamation);
                return;
            }
            // While a recording is running the command returns without showing any message.
            if (DataRegister.Recording) return;
            SaveFileDialog opendlg = new SaveFileDialog();
            opendlg.OverwritePrompt = true;
            opendlg.Filter = "File xml|*.xml"; ;
            opendlg.FilterIndex = 1;
            if (opendlg.ShowDialog() != DialogResult.OK) return;

            Cursor.Current = Cursors.WaitCursor;

            //CHIUDO EVENTUALE PROGETTO APERTO
            if (Main.CurrentProject != null) Main.CurrentProject.N2K.Close();
            //CANCELLO EVENTUALI FILE PRECEDENTI
            if (File.Exists(opendlg.FileName)) File.Delete(opendlg.FileName);
            // The project XML is copied first, then its companion .n2k file, whose new name comes
            // from the chosen XML name.
            File.Copy(Main.CurrentProject.FileName, opendlg.FileName);
            FileInfo rFile = new FileInfo(opendlg.FileName);
            // Example: for the name "survey.xml" the Extension is ".xml", so rFileWithoutExt is
            // "survey" and rFileN2K is "survey.n2k" in the same folder.
            string rFileWithoutExt = rFile.Name.Substring(0, rFile.Name.Length - rFile.Extension.Length);
            string rFileN2K = rFile.Directory.FullName + @"\" + rFileWithoutExt + ".n2k";
            if (File.Exists(rFileN2K)) File.Delete(rFileN2K);
            // The source path is read from N2K.FileName, so the copy works even if the source .n2k
            // file does not share the XML's base name.
            File.Copy(Main.CurrentProject.N2K.FileName, rFileN2K);
            //CHIUDO EVENTUALE PROGETTO APERTO
            if (Main.CurrentProject != null) Main.CurrentProject.N2K.Close();

            Cursor.Current = Cursors.WaitCursor;
            //SE SENSORE PAUSA
            if (Main.GPS_Sensor != null) Main.GPS_Sensor.Pause();
            //CHIUDO CONNESSIONE E RIAPRO
            ConnectionPool.CloseConnection();
            // The GPS sensor, if there is one, was paused just above and is resumed only after the
            // duplicate is loaded and the map refreshed.
            ConnectionPool.ClearConnection();
            //CARICO RIAPRO
            Main.CurrentProject = NettunoProject.LoadFromXML(opendlg.FileName);
            // The copy becomes the current project, and the original project is not reopened.
            Program.UpdateCurrentProject();
            Program.LoadCurrentMap();

            //SE SENSORE RIAVVIO
            if (Main.GPS_Sensor != null) Main.GPS_Sensor.Resume();

            Cursor.Current = Cursors.Default;
        }

        public static void OpenProject()
        {
            if (!Program.CheckRegistration()) return;
            //SE IN REGISTRAZIONE NON PERMETTO APERTURA
            if (Main.CurrentProject != null)
            {
                // NewProject stops a running recording, but this command refuses to open a project
                // while one is running.
                if (DataRegister.Recording)
                {
                    ThmMessageBox.Show("Registrazione in corso.\n\rImpossibile continuare il comando");
                    return;
                }
            }
            OpenFileDialog opendlg = new OpenFileDialog();
            opendlg.Filter = "File xml|*.xml"; ;
            opendlg.FilterIndex = 1;
            if (opendlg.ShowDialog() != DialogResult.OK) return;

            //CHIUDO EVENTUALE PROGETTO APERTO
            if (Main.CurrentProject != null) Main.CurrentProject.N2K.Close();

            // The sensor is paused before the connection pool is reset and resumed only after the
            // new project, vessels and map have been refreshed.
            Cursor.Current = Cursors.WaitCursor;
            //SE SENSORE PAUSA
            if (Main.GPS_Sensor != null) Main.GPS_Sensor.Pause();
            //CHIUDO CONNESSIONE E RIAPRO
            ConnectionPool.CloseConnection();
            ConnectionPool.ClearConnection();
            Main.CurrentProject = NettunoProject.LoadFromXML(opendlg.FileName);
            Program.UpdateCurrentProject();
            // Among the project commands, only OpenProject also calls UpdateVesselCurrentProject.
            Program.UpdateVesselCurrentProject();
            Program.LoadCurrentMap();

            //SE SENSORE RIAVVIO
            if (Main.GPS_Sensor != null) Main.GPS_Sensor.Resume();

            Cursor.Current = Cursors.Default;
        }

        public static void EditProject()
        {
            if (!Program.CheckRegistration()) return;
            if (Main.CurrentProject == null)
            {
                ThmMessageBox.Show("Nessun Progetto caricato", MessageBoxIcon.Exclamation);
                return;
            }
            FormNettunoProject form = new FormNettunoProject();
            form.Owner = Program.MainForm;
            form.LoadItem(Main.CurrentProject);
            // SaveXML and UpdateCurrentProject run whatever result the dialog returns.
            form.ShowDialog();
            Main.CurrentProject.SaveXML();
            Program.UpdateCurrentProject();
        }

        #endregion
        #region >> MENUIMPORT <<

        public static void ImportBatimetricPoint()
        {
            if (!Program.CheckRegistration()) return;
            if (Main.CurrentProject == null)
            {
                ThmMessageBox.Show("Nessun Progetto caricato", MessageBoxIcon.Exclamation);
                return;
            }
            OpenFileDialog opendlg = new OpenFileDialog();
            opendlg.Filter = "File di punti Nettuno 2.0|*.n2p|File di punti Nettuno 1.0|*.dat";
            opendlg.FilterIndex = 1;
            if (opendlg.ShowDialog() != DialogResult.OK) return;
            FileInfo fi = new FileInfo(opendlg.FileName);
            // The extension is compared in upper case, so ".n2p" and ".N2P" both take the direct
            // import; any other extension first asks for a coordinate system.
            if (fi.Extension.ToUpper() == ".N2P")
            {
                Cursor.Current = Cursors.WaitCursor;
                Main.CurrentProject.ImportN2kFile(opendlg.FileName);
            }
            else
            {
                FormSelectCoordinteSystem form = new FormSelectCoordinteSystem();
                form.Owner = Program.MainForm;
                // If the coordinate system form is cancelled, the command ends before the wait
                // cursor is set and nothing is imported.
                if (form.ShowDialog() != DialogResult.OK) return;
                Cursor.Current = Cursors.WaitCursor;
                Main.CurrentProject.ImportDatFile(opendlg.FileName, form.SelectedItem);
            }
            Cursor.Current = Cursors.Default;
        }

        #endregion
        #region >> MENUINSERT <<

        public static void AddLayerVector()
        {
            if (!Program.CheckRegistration()) return;
            if (Main.CurrentProject == null)
            {
                ThmMessageBox.Show("Nessun Progetto caricato", MessageBoxIcon.Exclamation);
                return;
            }

            OpenFileDialog opendlg = new OpenFileDialog();
            opendlg.Filter = "File Shape|*.shp|File Dxf|*.dxf";
            opendlg.FilterIndex = 1;
            if (opendlg.ShowDialog() != DialogResult.OK) return;
            // One DXF file can give several themes, and each is added; any other file goes through
            // BuildNewTheme and gives one theme.
            if (opendlg.FileName.ToUpper().EndsWith(".DXF"))
            {
                List<Theme> themes = MapHelper.BuildNewThemeDXF(opendlg.FileName);
                foreach (var theme in themes)
                {
					Theme rTheme = theme;
					Main.CurrentProject.Map.AddThemes(rTheme);
				}
            }
            else
            {
				Theme theme = MapHelper.BuildNewTheme(opendlg.FileName);
				Main.CurrentProject.Map.AddThemes(theme);
            }
            // CalculateMBR, then SaveXML, then RepaintView: the same closing order is used by all
            // three layer commands.
            Main.CurrentProject.Map.CalculateMBR();
            Main.CurrentProject.SaveXML();
            Program.GeoController.RepaintView();
        }

        public static void AddLayerRaster()
        {
            if (!Program.CheckRegistration()) return;
            if (Main.CurrentProject == null)
            {
                ThmMessageBox.Show("Nessun Progetto caricato", MessageBoxIcon.Exclamation);
                return;
            }

            OpenFileDialog opendlg = new OpenFileDialog();
            opendlg.Filter = "File Raster|*.tif;*.ecw;*.jpg";
            opendlg.FilterIndex = 1;
            if (opendlg.ShowDialog() != DialogResult.OK) return;
            // Raster files go through the same BuildNewTheme(string) overload that AddLayerVector
            // uses for non-DXF files.
            Theme theme = MapHelper.BuildNewTheme(opendlg.FileName);
            Main.CurrentProject.Map.AddThemes(theme);
            Main.CurrentProject.Map.CalculateMBR();
            Main.CurrentProject.SaveXML();
            Program.GeoController.RepaintView();
        }

        public static void AddLayerWMF()
        {
            if (!Program.CheckRegistration()) return;
            if (Main.CurrentProject == null)
            {
                ThmMessageBox.Show("Nessun Progetto caricato", MessageBoxIcon.Exclamation);
                return;
            }

            FormNewLayerWMS form = new FormNewLayerWMS();
            if (form.ShowDialog() != DialogResult.OK) return;
            Theme theme = MapHelper.BuildNewTheme(form.SelectConnection, form.SelectLevel);
            // A null theme ends the command, and the map is neither changed nor saved.
            if (theme == null) return;
            Main.CurrentProject.Map.AddThemes(theme);
            Main.CurrentProject.Map.CalculateMBR();
            Main.CurrentProject.SaveXML();
            Program.GeoController.RepaintView();
        }

        #endregion
        #region >> MENULEGEND <<

        public static void LegendVessels()
        {
            if (!Program.CheckRegistration()) return;
            if (Main.CurrentProject == null)
            {
                ThmMessageBox.Show("Nessun Progetto caricato", MessageBoxIcon.Exclamation);
                return;
            }
            // A new vessel list form opens on every call, whereas the route and mark lists reuse
            // an open form.
            FormListVessels form = new FormListVessels();
            form.MdiParent = Program.MainForm;
            form.LoadProject(Main.CurrentProject);
            form.Show();
        }

        public static void LegendRoutes()
        {
            if (!Program.CheckRegistration()) return;
            if (Main.CurrentProject == null)
            {
                ThmMessageBox.Show("Nessun Progetto caricato", MessageBoxIcon.Exclamation);
                return;
            }
            // FindChildForm looks for an open MDI child of this type; if one is found, it is
            // reloaded with the current project and focused instead of a second one being opened.
            FormListRoutes form = (FormListRoutes)FormSearchDalItemFactory.FindChildForm(Program.MainForm, typeof(FormListRoutes));
            if (form == null)
            {
                form = new FormListRoutes();
                form.MdiParent = Program.MainForm;
                form.LoadProject(Main.CurrentProject);
                form.Show();
            }
            else
            {
                form.LoadProject(Main.CurrentProject);
                form.Focus();
            }
        }

        public static void LegendSoundVelocity()
        {
            // Reads a text file line by line, converts each point to another coordinate system and
            // writes one "$FRWPT" sentence per line, followed by a checksum, to a second file.
            TextReader tr = new StreamReader(@"C:\WORK\TalvaRex\rilievo giglio campese\rilievo.prn");

            if (File.Exists(@"C:\WORK\TalvaRex\rilievo giglio campese\rilievo_wgs.prn")) File.Delete(@"C:\WORK\TalvaRex\rilievo giglio campese\rilievo_wgs.prn");
            TextWriter tw = new StreamWriter(@"C:\WORK\TalvaRex\rilievo giglio campese\rilievo_wgs.prn");
            string rLine = tr.ReadLine();
            // The source and target systems are looked up by id in DataManager and combined into
            // one transformation that is applied to every line.
            it.Soldevia.FX.Geo.CoordinateSystems.ICoordinateSystem rSource = DataManager.FindCoordinateSystem(32632).SRID;
            it.Soldevia.FX.Geo.CoordinateSystems.ICoordinateSystem rTarget = DataManager.FindCoordinateSystem(4326).SRID;
            ICoordinateTransformation rTransform = new it.Soldevia.FX.Geo.CoordinateSystems.Transformations.CoordinateTransformationFactory().CreateFromCoordinateSystems(rSource, rTarget);
            while (rLine != null)
            {
                // Fields are split on a single space: rData[0] and rData[1] are the coordinates
                // and rData[2] is the depth. A line with fewer than three fields makes the
                // indexing throw, and NmeaCultureInfo sets the number format used by every Parse.
                string[] rData = rLine.Split(' ');
                double[] rCoord = rTransform.MathTransform.Transform(new double[] { double.Parse(rData[0], NmeaSentence.NmeaCultureInfo), double.Parse(rData[1], NmeaSentence.NmeaCultureInfo) });
                // The depth is read in centimetres and written in metres, so 1234 becomes 12.34.
                Distance rDepth = new Distance(double.Parse(rData[2], NmeaSentence.NmeaCultureInfo), DistanceUnit.Centimeter);
                // Element 0 of the transformed pair is used as the longitude and element 1 as the
                // latitude.
                Longitude rLon = new Longitude(rCoord[0]);
                Latitude rLat = new Latitude(rCoord[1]);
                StringBuilder rNmea = new StringBuilder(128);
                rNmea.Append("$FRWPT");
                rNmea.Append(',');
                // The latitude comes before the longitude, each written with its own format string
                // ending in a comma, and the depth in metres comes last, with no comma after it.
                rNmea.Append(rLat.ToString("HHMM.MMMM,I,", NmeaSentence.NmeaCultureInfo));
                rNmea.Append(rLon.ToString("HHHMM.MMMM,I,", NmeaSentence.NmeaCultureInfo));
                rNmea.Append(rDepth.ToMeters().Value.ToString(NmeaSentence.NmeaCultureInfo));
                string Nmea = rNmea.ToString();

                // The sentence built above always starts with "$" and contains a comma, so neither
                // early return is taken for it.
                int rStartPos = Nmea.IndexOf("$", StringComparison.Ordinal);
                if (rStartPos == -1) return;

                int rValueStartPos = Nmea.IndexOf(",", StringComparison.Ordinal);

                if (rValueStartPos == -1) return;

                int nData = rValueStartPos + 1;
                int rCheckPos = Nmea.IndexOf("*", StringComparison.Ordinal);
                int rEndPos = Nmea.Length - 1;
                byte rVal = (byte)Nmea[rStartPos + 1];

                // The checksum is the XOR of every character after "$" up to the end, since "*" is
                // not yet present. It is appended as "*" plus two upper-case hex digits; for
                // "$AB", 0x41 XOR 0x42 gives 0x03, so "*03" is appended.
                for (int i = rStartPos + 2; i <= rEndPos; i++) rVal ^= (byte)Nmea[i];
                Nmea = Nmea + "*" + rVal.ToString("X2", NmeaSentence.NmeaCultureInfo);
                tw.WriteLine(Nmea);
                rLine = tr.ReadLine();
            }
            tr.Close();
            tw.Close();



            // The registration and project checks come after the conversion, and passing them
            // leads to no further action.
            if (!Program.CheckRegistration()) return;
            if (Main.CurrentProject == null)
            {
                ThmMessageBox.Show("Nessun Progetto caricato", MessageBoxIcon.Exclamation);
                return;
            }
        }

        public static void LegendMarks()
        {
            if (!Program.CheckRegistration()) return;
            if (Main.CurrentProject == null)
            {
                ThmMessageBox.Show("Nessun Progetto caricato", MessageBoxIcon.Exclamation);
                return;
            }
            FormListMarks form = (FormListMarks)FormSearchDalItemFactory.FindChildForm(Program.MainForm, typeof(FormListMarks));
            if (form == null)
            {
                form = new FormListMarks();
                form.MdiParent = Program.MainForm;
                form.LoadProject(Main.CurrentProject);
                form.Show();
            }
            else
            {
                form.LoadProject(Main.CurrentProject);
                form.Focus();
            }

        }

        public static void LegendPoints()
        {
            if (!Program.CheckRegistration()) return;
            // The point list is refused during a recording, and unlike the other lists it loads
            // through LoadPoints without being given the project.
            if (DataRegister.Recording)
            {
                ThmMessageBox.Show("Registrazione in corso", MessageBoxIcon.Exclamation);
                return;
            }
            if (Main.CurrentProject == null)
            {
                ThmMessageBox.Show("Nessun Progetto caricato", MessageBoxIcon.Exclamation);
                return;
            }
            FormListPoints form = (FormListPoints)FormSearchDalItemFactory.FindChildForm(Program.MainForm, typeof(FormListPoints));
            if (form == null)
            {
                form = new FormListPoints();
                form.MdiParent = Program.MainForm;
                form.LoadPoints();
                form.Show();
            }
            else
            {
                form.LoadPoints();
                form.Focus();
            }

        }

        #endregion
        #region >> MENUSENSOR <<

        public static void DetectSerialDevice()
        {
            if (!Program.CheckRegistration()) return;
            if (DataRegister.Recording)
            {
                ThmMessageBox.Show("Registrazione in corso", MessageBoxIcon.Exclamation);
                return;
            }
            // A scan form that is still visible blocks a new scan; a hidden or closed one is
            // replaced by a new form.
            if (_formScanCOM != null)
            {
                if (_formScanCOM.Visible) return;
            }
            // The current sensor connection is closed before the new scan form is shown and
            // StartScan is called on it.
            Main.CloseSensorConnection();
            _formScanCOM = new FormScanCOM();
            _formScanCOM.MdiParent = Program.MainForm;
            _formScanCOM.Show();
            _formScanCOM.StartScan();
        }

        public static void OpenGpsStatus()
        {
            if (!Program.CheckRegistration()) return;
            // With no sensor set, the manual sensor form is opened instead of the status form.
            if (Main.GPS_Sensor == null)
            {
                AddSensorManual();
                return;
            }
            FormGpsStatus form = new FormGpsStatus();
            form.MdiParent = Program.MainForm;
            form.Show();
        }

        public static void AddSensorManual()
        {
            if (!Program.CheckRegistration()) return;
            // Manual setup is refused while automatic device detection is running.
            if (Devices.IsDetectionInProgress)
            {
                ThmMessageBox.Show("Scansione automatica in corso", MessageBoxIcon.Exclamation);
                return;
            }
            FormAddSensorManual form = new FormAddSensorManual();
            form.MdiParent = Program.MainForm;
            form.Show();

        }

        #endregion
        #region >> MENUREGISTER <<

        public static void OpenRecording()
        {
            if (!Program.CheckRegistration()) return;
            if (Main.CurrentProject == null)
            {
                ThmMessageBox.Show("Nessun Progetto caricato", MessageBoxIcon.Exclamation);
                return;
            }
            // A new recording form is opened on every call, with no check for one that is already
            // open.
            FormDataRegister form = new FormDataRegister();
            form.MdiParent = Program.MainForm;
            form.Show();
        }

        public static void OpenCloseRecording()
        {
            if (!Program.CheckRegistration()) return;
            if (Main.CurrentProject == null)
            {
                ThmMessageBox.Show("Nessun Progetto caricato", MessageBoxIcon.Exclamation);
                return;
            }
            if (Devices.IsDetectionInProgress)
            {
                ThmMessageBox.Show("Scansione automatica in corso", MessageBoxIcon.Exclamation);
                return;
            }
            // The command toggles recording: it stops a running one, or else starts a new one.
            if (DataRegister.Recording)
                DataRegister.StopRecording();
            else
            {
                // Only the start branch repeats CheckRegistration; stopping a recording needs only
                // the check at the top.
                if (!Program.CheckRegistration()) return;
                DataRegister.StartRecording();
            }
        }

        #endregion



    }
}
