/*
 * Hosts a map view with a zoom, measure, info and print toolbar, a status strip and an elevation
 * graph, and routes the user's actions to the GeoView control, to Program.GeoController and to
 * static Nettuno2KBLL state. The constructors build the controls, wrap two status labels in
 * painters and put the navigation display into state 0 before a map is loaded. Mouse moves and
 * zoom-history changes from the view update the coordinate label and the previous/next buttons.
 * The split buttons remember the last chosen action by the Image object they show. The navigation
 * state (0, 1, 2) decides whether the route painter, the elevation graph or a separate navigation
 * form is shown.
 */
using System;
using System.Windows.Forms;
using it.Soldevia.FX.GeoUI.Commands;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.GeoUI.Controls;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;
using System.Globalization;
using System.Drawing;
using it.Soldevia.FX.TORRITRA.GIS;
using it.Soldevia.FX.TORRITRA;
using Nettuno2KBLL.Controls;
using Nettuno2KBLL;
using it.Soldevia.FX.Windows.Forms;
using Nettuno2K.Controls;
using Nettuno2K.Language;
using Nettuno2KBLL.Forms;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.Themes;

namespace Nettuno2K
{
    public partial class frmGeoView : ThmFormToolbar
    {

        System.Globalization.NumberFormatInfo nInfo = new System.Globalization.NumberFormatInfo();

        public frmGeoView()
        {
            InitializeComponent();

            // Comma decimals and no grouping, so 1234.5 formats as "1234,5".
            nInfo.NumberDecimalSeparator = ",";
            nInfo.NumberGroupSeparator = "";
            // cmdMeasure_ButtonClick compares Image references, so the button gets the menu item's
            // own Image object; after this its first click measures a distance.
            cmdMeasure.Image = misuraUnaDistanzaToolStripMenuItem.Image;

            _routeViewPainter = new RouteToolStripPainter(tslPainter);
            _dataRegisterPainter = new DataRegisterPainter(tslDataRegister);
            // Fills the coordinate label at start with zero coordinates and the current scale.
            geoView1_GeoMouseMove(null, new GeoMouseEventArgs(MouseButtons.None, 0, 0, 0, 0));

            RendererN2KObjects.CenterBoatScreenChanged += new EventHandler(RendererN2KObjects_CenterBoatScreenChanged);
            // mNavigationStateControl starts at -1, so this call always applies state 0; it needs
            // _routeViewPainter from the line above, since state 0 sets its Active flag.
            UpdateNavigationStateControl(0);
            Nettuno2KBLL.Main.NearestRuoteChanged += new EventHandler(Main_NearestRuoteChanged);

            InitLanguage();
        }

        /// <summary>
        /// Replaces the designer's fixed captions with localized strings; cmdMeasure and cmdPrint
        /// keep their designer text until a drop-down item is chosen.
        /// </summary>
        void InitLanguage()
        {
            stampaToolStripMenuItem.Text =     LanguageStrings.Program_frmGeoView_cmdPrint;
            cmdMapLegend.Text =                 LanguageStrings.Program_frmGeoView_cmdMapLegend;
            misuraUnAreaToolStripMenuItem.Text =   LanguageStrings.Program_frmGeoView_cmdMeasureArea;
            misuraUnaDistanzaToolStripMenuItem.Text = LanguageStrings.Program_frmGeoView_cmdMeasureDist;
            cmdPan.Text =                       LanguageStrings.Program_frmGeoView_cmdPan;
            salvaImmagineToolStripMenuItem.Text =   LanguageStrings.Program_frmGeoView_cmdSaveJPG;
            cmdZoomAll.Text =                   LanguageStrings.Program_frmGeoView_cmdZoomAll;
            cmdZoomNext.Text =                  LanguageStrings.Program_frmGeoView_cmdZoomNext;
            cmdZoomOut.Text =                   LanguageStrings.Program_frmGeoView_cmdZoomOut;
            cmdZoomPrevious.Text =              LanguageStrings.Program_frmGeoView_cmdZoomPrevious;
            cmdZoomWindow.Text =                LanguageStrings.Program_frmGeoView_cmdZoomWindows;

        }

        void Main_NearestRuoteChanged(object sender, EventArgs e)
        {
            // A hidden graph is not reloaded; entering state 1 loads the current nearest route
            // anyway.
            if (!elevationRouteGraph1.Visible)
                return;
            elevationRouteGraph1.LoadRoute(Nettuno2KBLL.Main.CurrentProject.NearestRoute);
        }

        void RendererN2KObjects_CenterBoatScreenChanged(object sender, EventArgs e)
        {
            // Keeps the check state of the GPS button in step when centering is changed from
            // outside this form.
            tsbZoomGPS.Checked = RendererN2KObjects.CenterBoatScreen;
        }

        private User _user;
        private RouteToolStripPainter _routeViewPainter;
        private DataRegisterPainter _dataRegisterPainter;
        public frmGeoView(User user, Map map)
            :this()
        {
            _user = user;
            if (map != null)
                LoadMap(map);
        }

        private void frmGeoView_Load(object sender, EventArgs e)
        {
            // Screen point 4 pixels right and 4 below the toolbar, where the view's command stack
            // places its toolbar; frmGeoView_Move recomputes it.
            Point pt = this.PointToScreen(new Point(4, thmToolStrip1.Height+4));
            GeoView.CommandStack.ToolbarStartPoint = pt;
        }

        public void LoadMap(Map map)
        {
            GeoView.Map = map;
            this.TextHtml = map.Description;
            // A view extent saved by frmGeoView_FormClosing is restored; otherwise the whole map
            // extent is shown.
            if (map.ScreenMBR == null)
                GeoView.DisplayMBR = map.MBR;
            else
                GeoView.DisplayMBR = map.ScreenMBR;

            this.Refresh();
        }
        #region GeoView Events
        private void geoView1_AfterDrawMap(object sender, EventArgs e)
        {
            try
            {
                // Reuses the mouse-move handler with no event arguments; any exception it raises
                // is swallowed here and in that handler.
                geoView1_GeoMouseMove(sender, null);
            }
            catch
            {}
        }

        private void geoView1_GeoMouseMove(object sender, GeoMouseEventArgs e)
        {
            try
            {
                // X and Y use the "N" format of the current culture, and the scale is a whole
                // number with grouping, e.g. scale 25000 shows "1 :  25,000" under an English
                // culture.
                lblCoordinate.Text = string.Format("X:   {0}\nY:   {1}\n1 :  {2}", 
                                    e.X.ToString("N" , CultureInfo.CurrentCulture),
                                    e.Y.ToString("N", CultureInfo.CurrentCulture),
                                    GeoView.DisplayScale.ToString("###,###,##0"));
            }
            catch
            { }
        }

        private void geoView1_BeforeDrawMap(object sender, EventArgs e)
        {
        }

        private void geoView1_Load(object sender, EventArgs e)
        {
            
        }

        private void geoView1_AfterDrawView(object sender, PaintEventArgs e)
        {
           
        }

        private void geoView1_BeforeDrawView(object sender, PaintEventArgs e)
        {

        }

        #endregion


        #region Visualization Methods
        public void RefreshView()
        {
            GeoView.DrawMap();
        }
        public void SetZoom(Envelope mbr)
        {
            // A null envelope leaves the view unchanged.
            if (mbr == null)
                return;
            GeoView.DisplayMBR = mbr;
        }

        public void  SetZoom(Envelope mbr, double percent)
        {
            if (mbr == null)
                return;
            // Each side grows by (percent - 1) times its size: width 100, height 50 and percent
            // 1.2 pass 20 and 10 to ExpandBy; percent 1 passes zeros and a value below 1 passes
            // negative amounts.
            mbr.ExpandBy(mbr.Width * (percent - 1), mbr.Height * (percent -1));
            GeoView.DisplayMBR = mbr;
        }

        public void SetCenter(Coordinate center)
        {
            // A null center is ignored; the view is redrawn only after a change.
            if (center != null)
            {
                GeoView.DisplayCenter = center;
                GeoView.DrawMap();
            }
        }

        public void SetCenter(Coordinate center, double scale)
        {
            if (center != null)
            {
                // Unlike SetScale, the scale is not checked here before it is assigned.
                GeoView.DisplayCenter = center;
                GeoView.DisplayScale = scale;
                GeoView.DrawMap();
            }
        }

        public void SetScale(double scale)
        {
            // Zero or negative scales are ignored.
            if (scale > 0)
            {
                GeoView.DisplayScale = scale;
                GeoView.DrawMap();
            }
        }
        #endregion


        #region Command Button

        private void cmdZoomAll_Click(object sender, EventArgs e)
        {
            if (GeoView.Map == null) return;
            if (GeoView.Map.MBR == null)
                return;
            // Shows the map's full extent.
            SetZoom(GeoView.Map.MBR);
        }

        private void cmdPan_Click(object sender, EventArgs e)
        {
            if (GeoView.Map == null) return;
            // Pan and ZoomWindow are interactive commands added to the view, which then takes the
            // following mouse input.
            Command commnd = new Pan();
            GeoView.AddCommand(commnd);
        }

        private void cmdZoomWindow_Click(object sender, EventArgs e)
        {
            if (GeoView.Map == null) return;
            Command commnd = new ZoomWindow();
            GeoView.AddCommand(commnd);
        }

        private void cmdZoomOut_Click(object sender, EventArgs e)
        {
            if (GeoView.Map == null) return;
            if (GeoView.Map.MBR == null)
                return;
            // DisplayScale is the denominator shown as "1 : scale", so doubling it (1:25000 to
            // 1:50000) shows a wider area.
            SetScale(GeoView.DisplayScale * 2);
        }

        private void cmdZoomPrevious_Click(object sender, EventArgs e)
        {
            if (GeoView.Map == null) return;
            GeoView.ZoomPrevious();
        }

        private void cmdZoomNext_Click(object sender, EventArgs e)
        {
            if (GeoView.Map == null) return;
            GeoView.ZoomNext();
        }

        /// <summary>
        /// The view reports whether its zoom history has earlier and later entries.
        /// </summary>
        private void geoView1_CollectionZoomChanged(bool ActivPrevious, bool ActiveNext)
        {
            UpdateCommandZoom(ActivPrevious, ActiveNext);
        }

        delegate void UpdateCommandZoomCallback( bool ActivPrevious, bool ActiveNext);
        private void UpdateCommandZoom( bool ActivPrevious, bool ActiveNext)
        {
            // The event may arrive on a worker thread; Invoke re-runs this method on the UI thread
            // and waits for it before touching the buttons.
            if (this.InvokeRequired)
            {
                UpdateCommandZoomCallback d = new UpdateCommandZoomCallback(UpdateCommandZoom);
                this.Invoke(d, new object[] { ActivPrevious, ActiveNext });
            }
            else
            {
                cmdZoomPrevious.Enabled = ActivPrevious;
                cmdZoomNext.Enabled = ActiveNext;
            }
        }

        private void cmdMapLegend_Click(object sender, EventArgs e)
        {
            if (GeoView.Map == null) return;
            // Does nothing while the view is still drawing.
            if (GeoView.IsDrawing())
                return;

            FormMapLegend.ShowMap(GeoView.Map, this);
            // After the legend dialog the map is redrawn and the project XML is saved, whatever
            // was done in the dialog.
            GeoView.DrawMap();
            Nettuno2KBLL.Main.CurrentProject.SaveXML();
        }
        #endregion

        #region Analisys Button

        private void cmdMeasure_ButtonClick(object sender, EventArgs e)
        {
            // The button repeats the mode last picked from its drop-down, read from which item's
            // Image it now shows.
            if (cmdMeasure.Image == misuraUnaDistanzaToolStripMenuItem.Image)
                MeasureDist();
            else
                MeasureArea();
        }

        private void misuraUnaDistanzaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            cmdMeasure.Image = misuraUnaDistanzaToolStripMenuItem.Image;
            cmdMeasure.Text = misuraUnaDistanzaToolStripMenuItem.Text;
            MeasureDist();
        }

        private void misuraUnAreaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            cmdMeasure.Image = misuraUnAreaToolStripMenuItem.Image;
            cmdMeasure.Text = misuraUnAreaToolStripMenuItem.Text;
            MeasureArea();
        }

        private void MeasureArea()
        {
            if (GeoView.Map == null) return;

            LineRenderer line = new LineRenderer();
            line.LineColor = Color.Blue;
            line.LineWidth = 2;

            // Area mode: the same blue 2-pixel polyline as distance mode, but with true as the
            // second argument and area handlers attached.
            PolylineDrawer mDrawer = new PolylineDrawer(-1, true, line);
            
            mDrawer.CommandEnd += new EndCommandEventHandler(MeasureArea_CommandEnd);
            mDrawer.VertexAdd += new EventHandler(MeasureArea_VertexAdd);

            mDrawer.ShowDistance = false;

            // A draw in progress is stopped before the new command is added, and the map is
            // redrawn.
            if (GeoView.IsDrawing()) 
            {
                GeoView.StopDraw();
                GeoView.AddCommand(mDrawer);
                GeoView.DrawMap();
            }
            else
            {
                GeoView.AddCommand(mDrawer);
            }
       }

        private void MeasureDist()
        {
            if (GeoView.Map == null) return;

            LineRenderer line = new LineRenderer();
            line.LineColor = Color.Blue;
            line.LineWidth = 2;

            PolylineDrawer mDrawer = new PolylineDrawer(-1, false, line);

            mDrawer.CommandEnd += new EndCommandEventHandler(MeasureDist_CommandEnd);
            mDrawer.VertexAdd += new EventHandler(MeasureDist_VertexAdd);

            mDrawer.ShowDistance = false;

            if (GeoView.IsDrawing())
            {
                GeoView.StopDraw();
                GeoView.AddCommand(mDrawer);
                GeoView.DrawMap();
            }
            else
            {
                GeoView.AddCommand(mDrawer);
            }
        }

        private void MeasureDist_VertexAdd(object sender, EventArgs e)
        {
            Geometry g = (sender as PolylineDrawer).GeoElement;

            if (g != null)
            {
                if (g.CountPoints > 1)
                {
                    // Last side is the distance between the two newest vertices; for (0,0) then
                    // (3,4) both the last side and the total length show 5.000.
                    double UltimoLato = g.Coordinates[g.CountPoints - 1].Distance(g.Coordinates[g.CountPoints - 2]);
                    lblMessage.Text = "ULTIMO LATO: " + UltimoLato.ToString("0.000") + " DISTANZA TOTALE: " + g.Length.ToString("0.000");
                }
            }
        }
        private void MeasureDist_CommandEnd(Command sender, EventArgs e)
        {
            Geometry g = (sender as PolylineDrawer).GeoElement;

            if (g != null)
            {
                // On finishing, only the total length stays in the message.
                lblMessage.Text = "DISTANZA TOTALE: " + g.Length.ToString("0.000");
            }
        }

        private void MeasureArea_VertexAdd(object sender, EventArgs e)
        {
            Geometry g = (sender as PolylineDrawer).GeoElement;

            if (g != null)
            {
                if (g.CountPoints > 1)
                {
                    double UltimoLato = g.Coordinates[g.CountPoints - 1].Distance(g.Coordinates[g.CountPoints - 2]);
                    lblMessage.Text = "ULTIMO LATO: " + UltimoLato.ToString("0.000");
                    // An area is shown only once there are three points; two points give just the
                    // side.
                    if (g.CountPoints > 2)
                        lblMessage.Text += " AREA TOTALE: " + g.Area.ToString("0.000");
                }
            }

        }
        private void MeasureArea_CommandEnd(Command sender, EventArgs e)
        {
            Geometry g = (sender as PolylineDrawer).GeoElement;

            if (g != null)
            {
                // The final area is written only with more than three points; otherwise the last
                // vertex message stays.
                if (g.CountPoints > 3)
                    lblMessage.Text = "AREA TOTALE: " + g.Area.ToString("0.000");
            }

        }
        #endregion
        private void lblCoordinate_Click(object sender, EventArgs e)
        {
            // The popup is opened at the cursor's X and 1 pixel above the status strip, opening
            // upward.
            Point pt = this.PointToClient(Cursor.Position);
            CoordinateScaleControl ctrl = new CoordinateScaleControl(GeoView.DisplayCenter, GeoView.DisplayScale);
            ctrl.ScaleCoordinateChanged += new CoordinateScaleControl.ScaleCoordinateChangedEventHandler(ScaleCoordinateChanged);
            // Kept in a field so ScaleCoordinateChanged can close it after the user picks a value.
            _popupCoordinate = new Popup(ctrl);
            pt.Y = thmStatusStrip1.Location.Y - 1;
            _popupCoordinate.Show(this, pt, ToolStripDropDownDirection.AboveRight);
        }

        Popup _popupCoordinate = null;
        private void ScaleCoordinateChanged(Coordinate coordinate, double scale)
        {
            // Applies the chosen center and scale, then closes and drops the popup; the field is
            // set before the control can raise this event.
            SetCenter(coordinate, scale);
            _popupCoordinate.Close();
            _popupCoordinate = null;
        }

        private void lblScala_Click(object sender, EventArgs e)
        {
            Point pt = this.PointToClient(Cursor.Position);
            CoordinateScaleControl ctrl = new CoordinateScaleControl(GeoView.DisplayCenter, GeoView.DisplayScale);
            ctrl.ScaleCoordinateChanged += new CoordinateScaleControl.ScaleCoordinateChangedEventHandler(ScaleCoordinateChanged);
            _popupCoordinate = new Popup(ctrl);
            pt.Y = thmStatusStrip1.Location.Y - 1;
            _popupCoordinate.Show(this, pt, ToolStripDropDownDirection.AboveRight);
        }

        private void frmGeoView_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (GeoView.Map == null) return;
            // Saves the current extent into the map so the next LoadMap restores it, then writes
            // the project XML.
            GeoView.Map.RegisterEdit = true;
            GeoView.Map.ScreenMBR = GeoView.DisplayMBR;
            Nettuno2KBLL.Main.CurrentProject.SaveXML();
        }

        private void PosGenericoMenuItem_Click(object sender, EventArgs e)
        {
            Point pt = this.PointToClient(Cursor.Position);
            GlobalGeoSearch ctrl = new GlobalGeoSearch();
            // Same placement as the coordinate popup, with a global search control; this popup is
            // not kept in a field.
            Popup popUp = new Popup(ctrl);
            pt.Y = thmStatusStrip1.Location.Y - 1;
            popUp.Show(this, pt, ToolStripDropDownDirection.AboveRight);
        }

        #region Menu commands
        public void AddTypeClassInfo(Type classType)
        {
            if (classType == null) return;
            // classType needs a public parameterless constructor and must implement IDalItem;
            // otherwise the as-cast yields null and reading ClassDescription throws.
            IDalItem dal = Activator.CreateInstance(classType) as IDalItem;

            ToolStripMenuItem item = new ToolStripMenuItem();
            item.Text = dal.ClassDescription;
            item.Click += new EventHandler(cmdInfoToolStripMenuItem_Click);
            // The type is kept in Tag, so a click on the item can start an info command for it.
            item.Tag = classType;
            cmdInfo.DropDownItems.Add(item);
        }
        private void cmdInfo_ButtonClick(object sender, EventArgs e)
        {
            if (GeoView.Map == null) return;
            // With no type chosen yet, the drop-down is opened so the user picks one; an empty
            // list does nothing.
            if (cmdInfo.Tag==null)
            {
                if (cmdInfo.DropDown.Items.Count == 0) return;
                cmdInfo.ShowDropDown();
                return;
            }
            Program.GeoController.StartInfoCommand(cmdInfo.Tag as Type );
        }
        private void cmdInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            // Remembers the chosen type and caption on the split button, so the next button click
            // repeats it.
            cmdInfo.Tag = item.Tag;
            cmdInfo.Text = item.Text;
            Program.GeoController.StartInfoCommand(cmdInfo.Tag as Type);
        }
        private void cmdPrint_ButtonClick(object sender, EventArgs e)
        {
            // Prints or saves an image depending on which drop-down item's Image the button shows.
            if (cmdPrint.Image == stampaToolStripMenuItem.Image)
                Program.GeoController.PrintMap();
            else
                Program.GeoController.SaveImageMap();
        }
        private void stampaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            cmdPrint.Text = stampaToolStripMenuItem.Text;
            cmdPrint.Image = stampaToolStripMenuItem.Image;
            Program.GeoController.PrintMap();
        }

        private void salvaImmagineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            cmdPrint.Text = salvaImmagineToolStripMenuItem.Text;
            cmdPrint.Image = salvaImmagineToolStripMenuItem.Image;
            Program.GeoController.SaveImageMap();
        }
        #endregion

        private void frmGeoView_Move(object sender, EventArgs e)
        {
            // The view's command stack may be null, so the toolbar point is moved only when it
            // exists.
            if (GeoView.CommandStack == null) return;
            Point pt = this.PointToScreen(new Point(4, thmToolStrip1.Height + 4));
            GeoView.CommandStack.ToolbarStartPoint = pt;
        }
        MdiClient GetParentMdiClient()
        {
            MdiClient mdiClients = null;

            // Returns the first MdiClient among the MDI parent's controls, or null if none;
            // MdiParent must be set.
            for (int i = 0; i < MdiParent.Controls.Count; i++)
            {
                mdiClients = MdiParent.Controls[i] as MdiClient;
                if (mdiClients != null)
                {
                    break;
                }
            }

            return mdiClients;
        }
        protected override void WndProc(ref Message message)
        {
            switch (message.Msg)
            {
                // WM_SYSCOMMAND; the low four bits of wParam are used by Windows, so they are
                // masked off before comparing with SC_MOVE (0xF010).
                case 0x0112:
                        int command = message.WParam.ToInt32() & 0xFFF0;
                        switch (command)
                        {
                            case 0xF010: // ignore move
                                // Dropping SC_MOVE keeps the form from being moved by its caption
                                // or system menu.
                                return;
                        }
                    break;
            }

            base.WndProc(ref message);
        }
        private void tslPainter_DoubleClick(object sender, EventArgs e)
        {
        }

        void frmNavigation_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing the navigation form returns the display to state 0.
            UpdateNavigationStateControl(0);
        }

        private void tsbZoomGPS_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already toggled Checked, so the renderer gets the new value.
            RendererN2KObjects.CenterBoatScreen = tsbZoomGPS.Checked;
        }

        private void tslDataRegister_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// -1 matches no state, so the first update always runs.
        /// </summary>
        int mNavigationStateControl=-1;
        private FormNavigationRoute frmNavigation;

        private void tslPainter_Click(object sender, EventArgs e)
        {
            
        }
        public void UpdateNavigationStateControl(int state)
        {
            // Repeating the current state does nothing, and values other than 0, 1 and 2 are only
            // stored.
            if (mNavigationStateControl == state)
                return;

            // The field is set before frmNavigation.Close, so the FormClosed handler's call with 0
            // finds the same state and returns at once.
            mNavigationStateControl = state;
            if (mNavigationStateControl == 0)
            {
                tslPainter.Visible = true;
                _routeViewPainter.Active = true;
                if (frmNavigation != null)
                    frmNavigation.Close();
                frmNavigation = null;
                elevationRouteGraph1.Visible = false;
            }
            else if (mNavigationStateControl == 1)
            {
                // State 1: route painter plus the elevation graph, loaded with the project's
                // nearest route.
                tslPainter.Visible = true;
                _routeViewPainter.Active = true;
                frmNavigation = null;
                elevationRouteGraph1.Visible = true;
                elevationRouteGraph1.LoadRoute(Nettuno2KBLL.Main.CurrentProject.NearestRoute);
            }
            else if (mNavigationStateControl == 2)
            {
                // State 2: a separate navigation form owned by the MDI parent; the painter and the
                // graph are hidden and inactive.
                frmNavigation = new FormNavigationRoute();
                frmNavigation.Owner = this.MdiParent;
                frmNavigation.FormClosed += new FormClosedEventHandler(frmNavigation_FormClosed);
                _routeViewPainter.Active = false;
                tslPainter.Visible = false;
                elevationRouteGraph1.Visible = false;
                frmNavigation.Show();
            }
        }

        public void NextNavigationStateControl()
        {
            // Cycles 0, 1, 2 and back to 0; from the starting -1 it moves to 0.
            int state = mNavigationStateControl+1;
            if (state < 3)
                UpdateNavigationStateControl(state);
            else
                UpdateNavigationStateControl(0);
        }

        private void elevationRouteGraph1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicking the graph goes straight to the separate navigation form.
            UpdateNavigationStateControl(2);
        }


        private void tslDataRegister_DoubleClick(object sender, EventArgs e)
        {
            // Toggles recording; starting is refused unless Program.CheckRegistration passes.
            if (DataRegister.Recording)
                DataRegister.StopRecording();
            else
            {
                if (!Program.CheckRegistration())
                    return;
                DataRegister.StartRecording();
            }
        }

    }
}
