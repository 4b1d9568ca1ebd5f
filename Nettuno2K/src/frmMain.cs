/*
 * Runs the main MDI window. It restores the saved window state and bounds, loads the side menu
 * from XML, and keeps the "Sensori" submenu in step with the sensors as Main reports them started:
 * GPS, single-beam, dual-beam and gyro entries. DeviceDetectionStarted clears the gyro and beam
 * entries so detection can add them again. Every menu change is posted to the UI thread through
 * BeginInvoke, so a window handle must exist before any sensor event arrives. On closing, the
 * window may stop an active recording and then saves its geometry for the next start.
 */
namespace Nettuno2K
{
    using global::Nettuno2K.Data;
    using Nettuno2K.Properties;
    using Nettuno2KBLL;
    using Nettuno2KBLL.Controls;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using it.Soldevia.FX.DAL;
    using it.Soldevia.FX.GPS;
    using it.Soldevia.FX.GPS.Beam;
    using it.Soldevia.FX.GPS.IO;
    using it.Soldevia.FX.TORRITRA.Forms;
    using it.Soldevia.FX.Windows.Forms;

    public partial class frmMain : ThmFormMDI
    {
        private IContainer components = null;
        /// <summary>
        /// ParentForm is set to this form in InitializeComponent. Its MdiClient feeds the resize
        /// handler and GetMdiClientRectangle.
        /// </summary>
        public MdiClientController MdiClientController;
        private bool _singleBeamMenuAdd = false;
        private bool _dualBeamMenuAdd = false;
        /// <summary>
        /// Becomes true once the GPS entry has been queued. After that, GpsStarted only refreshes
        /// existing GPS entries.
        /// </summary>
        private bool _gpsMenuAdd = false;
        /// <summary>
        /// Becomes true once the gyro entry has been queued, and is reset by ClearGyroMenu.
        /// </summary>
        private bool _gyroMenuAdd = false;
        private S2KApplicationMenuMDI s2KApplicationMenuMDI1;

        public frmMain()
        {
            InitializeComponent();

            ShowSearchBox = false;

            // Ripristina lo stato della finestra
            WindowState = (FormWindowState)Settings.Default.MainFormWindowsState;
            // A saved value of 0 is FormWindowState.Normal. Only then are the saved bounds
            // applied, because a maximized window takes its size from the screen.
            if (Settings.Default.MainFormWindowsState == 0)
            {
                // Ripristina la posizione della finestra
                if (Settings.Default.MainFormBounds != string.Empty)
                {
                    // A value like "10, 20, 800, 600" becomes X=10, Y=20, Width=800, Height=600. A
                    // malformed string is ignored, which keeps the designer size and CenterScreen.
                    try
                    {
                        RectangleConverter rec = new RectangleConverter();
                        Bounds = (Rectangle)rec.ConvertFromString(Settings.Default.MainFormBounds);
                    }
                    catch
                    {
                    }
                }
            }

            // Inizializza l'evento di Resize dell'area MDI
            MdiClientController.MdiClient.Resize += new EventHandler(MdiClient_Resize);

            //Create MainMenu
            s2KApplicationMenuMDI1.ReloadMenuFromXML(DataManager.MenuXML());

            // New detection removes the gyro and beam entries, so the sensors found next rebuild
            // them.
            Devices.DeviceDetectionStarted += Devices_DeviceDetectionStarted;

            // The GPS entry is requested at startup without waiting for GpsStarted. Sender and
            // args are unused, so null is accepted.
            // BeginInvoke below needs the window handle, which Show would create only later.
            CreateHandle();
            Main_GpsStarted(null, null);
            // Subscription happens after the initial GPS call, so any later GpsStarted takes the
            // refresh branch instead of adding a second entry.
            InizializeSensor();
        }

        private void Devices_DeviceDetectionStarted(object sender, EventArgs e)
        {
            // Of these three, only ClearGyroMenu resets a flag. The beam entries rely on the
            // duplicate checks in CreateSingleBeamMenu and CreateDualBeamMenu.
            ClearGyroMenu();
            ClearSingleBeamMenu();
            ClearDualBeamMenu();
        }

        /// <summary>
        /// Close is cancelled only when recording is active and the user answers No. Otherwise
        /// recording is stopped, geometry is saved and the log is closed.
        /// </summary>
        private void frmMain_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Se è in registrazione
            if (DataRegister.Recording)
            {
                // Answering No leaves recording active and the application open.
                if (ThmMessageBox.Show("Registrazione in corso.\nUscire dall'Applicazione?", Application.ProductName, MessageBoxButtons.YesNo, it.Soldevia.FX.Windows.Forms.MessageBoxIcon.Question) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
                // Recording is stopped before the project's N2K is closed, so recording ends
                // before its target is closed.
                DataRegister.StopRecording();
                Main.CurrentProject.N2K.Close();
            }

            // Salva la posizione della finestra
            if (this.WindowState != FormWindowState.Minimized)
            {
                // Skipped when minimized, since a minimized window's Bounds don't give its
                // restored size, and the next start would open minimized.
                RectangleConverter rec = new RectangleConverter();
                Settings.Default.MainFormBounds = rec.ConvertToString(this.Bounds);
                Settings.Default.MainFormWindowsState = (int)this.WindowState;
                Settings.Default.Save();
            }

            // Chiude il log file
            if (Console.Out != null) Console.Out.Close();

            // Logged after Console.Out is closed, so this trace must not depend on the console
            // writer.
            LoggerManager.TraceApplicationStop(null, "Chiusura dell'applicazione");
        }

        /// <summary>
        /// Each time a frmGeoView becomes active it is pushed behind the other MDI children, so it
        /// stays as the bottom layer.
        /// </summary>
        protected override void OnMdiChildActivate(EventArgs e)
        {
            base.OnMdiChildActivate(e);
            if (ActiveMdiChild is frmGeoView) ActiveMdiChild.SendToBack();
        }

        private void frmMain_MdiChildActivate(object sender, EventArgs e)
        {
        }

        private void MdiClient_Resize(object sender, EventArgs e)
        {
            // Every frmGeoView child is resized to the full client rectangle, so the geo view
            // always fills the MDI area.
            foreach (Form Child in base.MdiChildren)
                if (Child is frmGeoView) Child.Bounds = GetMdiClientRectangle();
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            Program.StartGeoForm(true, true);
        }

        /// <summary>
        /// Returns Rectangle.Empty instead of throwing when the MDI client rectangle can't be read.
        /// </summary>
        public Rectangle GetMdiClientRectangle()
        {
            try
            {
                return MdiClientController.MdiClient.ClientRectangle;
            }
            catch
            {
            }

            return Rectangle.Empty;
        }

        /// <summary>
        /// Opens a global search child only when Program.IDP exists and reports a connection.
        /// Otherwise the text is dropped.
        /// </summary>
        private void s2KStatusBar1_GlobalSearchEvent(string text)
        {
            if (Program.IDP == null) return;
            if (Program.IDP.IsConnect() == false) return;
            FormGlobalSearch frm = new FormGlobalSearch(text);
            frm.MdiParent = this;
            frm.Show();
        }

        /// <summary>
        /// Connects Main's sensor events to the menu handlers. Each call adds another subscription,
        /// so it is called once, from the constructor.
        /// </summary>
        private void InizializeSensor()
        {
            Main.GpsStarted += new EventHandler(Main_GpsStarted);
            Main.SensorStarted += new EventHandler(Main_SensorStarted);
            Main.GyroStarted += new EventHandler(Main_GyroStarted);
        }

        

        /// <summary>
        /// Removes every ListMenuSingleBeam entry from the "Sensori" list. The work is posted with
        /// BeginInvoke, so it is safe to call from any thread and runs later on the UI thread.
        /// </summary>
        public void ClearSingleBeamMenu()
        {
            this.BeginInvoke((MethodInvoker)(() =>
            {
                S2KMenuMDIButton menuSensori = null;

                // Takes the first bottom-menu button titled "Sensori". If there is none, nothing
                // changes.
                foreach (var itemMenu in this.s2KApplicationMenuMDI1.ButtomMenu)
                {
                    if (itemMenu.Menu.Title == "Sensori")
                    {
                        menuSensori = itemMenu;
                        break;
                    }
                }

                if (menuSensori == null) return;

                ListMenuMDI menuSens = menuSensori.ChildControl as ListMenuMDI;

                List<ListMenuItemMDI> lmi = new List<ListMenuItemMDI>();

                // Items are copied first, so the live list isn't changed while it is being
                // enumerated.
                foreach (object item in menuSens.Items)
                {
                    ListMenuItemMDI itemMenu = (ListMenuItemMDI)item;
                    lmi.Add(itemMenu);
                }

                // appo is the position of the current item in the live list. It isn't advanced
                // after a removal because later items shift down. [GPS, SB, SB, Gyro]: GPS moves
                // appo to 1, SB is removed at 1, the next SB is removed at 1 again, Gyro moves
                // appo to 2, leaving [GPS, Gyro].
                int appo = 0;
                foreach (ListMenuItemMDI itemMenu in lmi)
                {
                    if (itemMenu is ListMenuSingleBeam)
                    {
                        menuSens.Items.RemoveAt(appo);
                    }
                    else
                    {
                        appo++;
                    }
                }
                               

                // Every change to Items in this class is followed by UpdateListMenuItems and
                // Refresh.
                menuSens.UpdateListMenuItems();
                menuSens.Refresh();
            }));
        }

        /// <summary>
        /// Same removal as ClearSingleBeamMenu, but for ListMenuDualBeam entries.
        /// </summary>
        public void ClearDualBeamMenu()
        {
            this.BeginInvoke((MethodInvoker)(() =>
            {
                S2KMenuMDIButton menuSensori = null;

                foreach (var itemMenu in this.s2KApplicationMenuMDI1.ButtomMenu)
                {
                    if (itemMenu.Menu.Title == "Sensori")
                    {
                        menuSensori = itemMenu;
                        break;
                    }
                }

                if (menuSensori == null) return;

                ListMenuMDI menuSens = menuSensori.ChildControl as ListMenuMDI;

                List<ListMenuItemMDI> lmi = new List<ListMenuItemMDI>();

                foreach (object item in menuSens.Items)
                {
                    ListMenuItemMDI itemMenu = (ListMenuItemMDI)item;
                    lmi.Add(itemMenu);
                }

                // Same index walk as in ClearSingleBeamMenu: appo counts only the entries that
                // stay.
                int appo = 0;
                foreach (ListMenuItemMDI itemMenu in lmi)
                {
                    if (itemMenu is ListMenuDualBeam)
                    {
                        menuSens.Items.RemoveAt(appo);
                    }
                    else
                    {
                        appo++;
                    }
                }


                menuSens.UpdateListMenuItems();
                menuSens.Refresh();
            }));
        }

        /// <summary>
        /// The sender's type selects the entry kind. The event may arrive off the UI thread, so the
        /// creation is marshalled when InvokeRequired is true. Senders of any other type are
        /// ignored.
        /// </summary>
        private void Main_SensorStarted(object sender, EventArgs e)
        {
            if (sender is SingleBeamInterpreter)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke((MethodInvoker)(() =>
                    {
                        CreateSingleBeamMenu((SingleBeamInterpreter)sender);
                    }));
                }
                else
                {
                    CreateSingleBeamMenu((SingleBeamInterpreter)sender);
                }
            }

            if (sender is DualBeamInterpreter)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke((MethodInvoker)(() =>
                    {
                        CreateDualBeamMenu((DualBeamInterpreter)sender);
                    }));
                }
                else
                {
                    CreateDualBeamMenu((DualBeamInterpreter)sender);
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread. It adds one entry per interpreter and returns early when an entry
        /// whose Interpreter equals this one (compared with ==) already exists, so repeated
        /// SensorStarted events don't duplicate it.
        /// </summary>
        private void CreateSingleBeamMenu(SingleBeamInterpreter interpreter)
        {
            S2KMenuMDIButton menuSensori = null;

            foreach (var itemMenu in this.s2KApplicationMenuMDI1.ButtomMenu)
            {
                if (itemMenu.Menu.Title == "Sensori")
                {
                    menuSensori = itemMenu;
                    break;
                }
            }

            if (menuSensori == null) return;

            ListMenuMDI menuSens = menuSensori.ChildControl as ListMenuMDI;

            foreach (var item in menuSens.Items)
            {
                if (item is ListMenuSingleBeam) if (((ListMenuSingleBeam)item).Interpreter == interpreter) return;
            }

            ListMenuSingleBeam lmi = new ListMenuSingleBeam(interpreter);
            // Unlike the GPS entry, this menu row gets no FunctionName.
            it.Soldevia.FX.TORRITRA.Menu m = new it.Soldevia.FX.TORRITRA.Menu();
            lmi.RowObject = m;
            menuSens.Items.Add(lmi);
            menuSens.UpdateListMenuItems();
            menuSens.Refresh();
        }

        /// <summary>
        /// Same as CreateSingleBeamMenu, for dual-beam interpreters and ListMenuDualBeam entries.
        /// </summary>
        private void CreateDualBeamMenu(DualBeamInterpreter interpreter)
        {
            S2KMenuMDIButton menuSensori = null;

            foreach (var itemMenu in this.s2KApplicationMenuMDI1.ButtomMenu)
            {
                if (itemMenu.Menu.Title == "Sensori")
                {
                    menuSensori = itemMenu;
                    break;
                }
            }

            if (menuSensori == null) return;

            ListMenuMDI menuSens = menuSensori.ChildControl as ListMenuMDI;

            foreach (var item in menuSens.Items)
            {
                if (item is ListMenuDualBeam) if (((ListMenuDualBeam)item).Interpreter == interpreter) return;
            }

            ListMenuDualBeam lmi = new ListMenuDualBeam(interpreter);
            it.Soldevia.FX.TORRITRA.Menu m = new it.Soldevia.FX.TORRITRA.Menu();
            lmi.RowObject = m;
            menuSens.Items.Add(lmi);
            menuSens.UpdateListMenuItems();
            menuSens.Refresh();
        }

        /// <summary>
        /// The first call, made by the constructor, adds the GPS entry for Main.GPS_Sensor. Later
        /// calls only push the current sensor to every existing GPS entry.
        /// </summary>
        private void Main_GpsStarted(object sender, EventArgs e)
        {
            if (!_gpsMenuAdd)
            {                
                // Set before the post, so a second event arriving before the lambda runs goes to
                // the refresh branch. If "Sensori" is missing, the flag still stays true and no
                // entry is added.
                _gpsMenuAdd = true;
                this.BeginInvoke((MethodInvoker)(() =>
                {
                    S2KMenuMDIButton menuSensori = null;

                    foreach (var itemMenu in this.s2KApplicationMenuMDI1.ButtomMenu)
                    {
                        if (itemMenu.Menu.Title == "Sensori")
                        {
                            menuSensori = itemMenu;
                            break;
                        }
                    }

                    if (menuSensori == null) return;

                    ListMenuMDI menuSens = menuSensori.ChildControl as ListMenuMDI;
                    ListMenuGPS lmi = new ListMenuGPS(Main.GPS_Sensor);
                    it.Soldevia.FX.TORRITRA.Menu m = new it.Soldevia.FX.TORRITRA.Menu();
                    lmi.RowObject = m;
                    m.FunctionName = "Nettuno2K.StartMenu.OpenGpsStatus";
                    menuSens.Items.Add(lmi);
                    menuSens.UpdateListMenuItems();
                    menuSens.Refresh();
                }));
            }
            else
            {
                MethodInvoker call = null;

                call = (MethodInvoker)(() =>
                {
                    S2KMenuMDIButton menuSensori = null;

                    foreach (var itemMenu in this.s2KApplicationMenuMDI1.ButtomMenu)
                    {
                        if (itemMenu.Menu.Title == "Sensori")
                        {
                            menuSensori = itemMenu;
                            break;
                        }
                    }

                    if (menuSensori == null) return;

                    ListMenuMDI menuSens = menuSensori.ChildControl as ListMenuMDI;
                    ListMenuGPS lmi = new ListMenuGPS(Main.GPS_Sensor);
                    it.Soldevia.FX.TORRITRA.Menu m = new it.Soldevia.FX.TORRITRA.Menu();
                    m.FunctionName = "Nettuno2K.StartMenu.OpenGpsStatus";
                    lmi.RowObject = m;

                    // Each ListMenuGPS already in the list receives the current Main.GPS_Sensor
                    // through UpdateNmea, then the list is repainted.
                    foreach (var item in menuSens.Items)
                    {
                        if (item is ListMenuGPS)
                        {
                            ((ListMenuGPS)item).UpdateNmea(Main.GPS_Sensor);
                        }
                    }

                    menuSens.Refresh();
                });

                // BeginInvoke needs the window handle, which the constructor creates before the
                // first call here.
                this.BeginInvoke(call);                
            }
        }

        /// <summary>
        /// Adds one gyro entry. Further GyroStarted events are ignored until ClearGyroMenu resets
        /// the flag.
        /// </summary>
        private void Main_GyroStarted(object sender, EventArgs e)
        {
            if (_gyroMenuAdd) return;
            
            _gyroMenuAdd = true;
            this.BeginInvoke((MethodInvoker)(() =>
            {
                S2KMenuMDIButton menuSensori = null;

                foreach (var itemMenu in this.s2KApplicationMenuMDI1.ButtomMenu)
                {
                    if (itemMenu.Menu.Title == "Sensori")
                    {
                        menuSensori = itemMenu;
                        break;
                    }
                }

                if (menuSensori == null) return;

                ListMenuMDI menuSens = menuSensori.ChildControl as ListMenuMDI;
                // The gyro entry is built without a sensor argument, and its menu row gets no
                // FunctionName.
                ListMenuGyro lmi = new ListMenuGyro();
                it.Soldevia.FX.TORRITRA.Menu m = new it.Soldevia.FX.TORRITRA.Menu();
                lmi.RowObject = m;
                menuSens.Items.Add(lmi);
                menuSens.UpdateListMenuItems();
                menuSens.Refresh();
            }));
        }

        public void ClearGyroMenu()
        {
            // The gyro entry is removed, so the next GyroStarted adds it again.
            _gyroMenuAdd = false;
            // The flag is reset right away, while the removal is only posted. A GyroStarted raised
            // after this queues its add behind the removal, so the new entry survives.
            this.BeginInvoke((MethodInvoker)(() =>
            {
                S2KMenuMDIButton menuSensori = null;

                foreach (var itemMenu in this.s2KApplicationMenuMDI1.ButtomMenu)
                {
                    if (itemMenu.Menu.Title == "Sensori")
                    {
                        menuSensori = itemMenu;
                        break;
                    }
                }

                if (menuSensori == null) return;

                ListMenuMDI menuSens = menuSensori.ChildControl as ListMenuMDI;

                List<ListMenuItemMDI> lmi = new List<ListMenuItemMDI>();

                foreach (object item in menuSens.Items)
                {
                    ListMenuItemMDI itemMenu = (ListMenuItemMDI)item;
                    lmi.Add(itemMenu);
                }

                // Same index walk as in ClearSingleBeamMenu: appo counts only the entries that
                // stay.
                int appo = 0;
                foreach (ListMenuItemMDI itemMenu in lmi)
                {
                    if (itemMenu is ListMenuGyro)
                    {
                        menuSens.Items.RemoveAt(appo);
                    }
                    else
                    {
                        appo++;
                    }
                }


                menuSens.UpdateListMenuItems();
                menuSens.Refresh();
            }));
        }
    }
}
