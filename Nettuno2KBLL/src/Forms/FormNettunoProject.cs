/*
 * Edits a NettunoProject handed to LoadItem. Text boxes and the vessel combo write into it through
 * bindingDAL, while the button handlers set the coordinate system, location, magnetic variation
 * and WGS84 parameters directly on the same instance. LoadItem must run before the form is used,
 * because handlers such as cmdOK_Click read _item without a null check. LoadItem also records the
 * route search distance and segment length, so cmdOK_Click can rebuild completed routes only when
 * either value changed. OK stays refused until a coordinate system and a location are set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.TORRITRA.GIS;
using it.Soldevia.FX.Windows.Forms;
using Nettuno2K.Data;
using Nettuno2KBLL.Properties;
using Nettuno2KBLL.Language;
using it.Soldevia.FX.Themes;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.Themes.Controls;
using Nettuno2K.Data.MagneticVariation;

namespace Nettuno2KBLL.Forms
{
    /// <summary>
    /// Form di creazione e modifica progetto
    /// </summary>
    public partial class FormNettunoProject : ThmForm
    {
        #region Constructors

        /// <summary>
        /// Costruttore standard
        /// </summary>
        public FormNettunoProject()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which creates the labels and sets their designer
            // texts that this overwrites. Only labels 1 to 8 are replaced; labels 9 to 11 keep
            // their designer texts.
            InitLanguage();
            
            // DisplayMember is set before DataSource so the list shows each vessel's Name.
            // SelectedItem is bound to the project's Vessel, so choosing an entry sets the
            // project's vessel.
            cmbVessel.DisplayMember = "Name";
            cmbVessel.DataSource = Main.Vessels;
        }

        private void InitLanguage()
        {
            Text = LanguageStrings.FormNettunoProject_Text;
            this.TextHtml = LanguageStrings.FormNettunoProject_Text;

            this.thmHtmlLabel1.Text = LanguageStrings.FormNettunoProject_thmHtmlLabel1;
            this.thmHtmlLabel2.Text = LanguageStrings.FormNettunoProject_thmHtmlLabel2;
            this.thmHtmlLabel3.Text = LanguageStrings.FormNettunoProject_thmHtmlLabel3;
            this.thmHtmlLabel4.Text = LanguageStrings.FormNettunoProject_thmHtmlLabel4;
            this.thmHtmlLabel5.Text = LanguageStrings.FormNettunoProject_thmHtmlLabel5;
            this.thmHtmlLabel6.Text = LanguageStrings.FormNettunoProject_thmHtmlLabel6;
            this.thmHtmlLabel7.Text = LanguageStrings.FormNettunoProject_thmHtmlLabel7;
            this.thmHtmlLabel8.Text = LanguageStrings.FormNettunoProject_thmHtmlLabel8;

            this.thmGroupPanel1.Text = LanguageStrings.FormNettunoProject_thmGroupPanel;
            
            this.cmdOK.Text = LanguageStrings.cmdOK_Text;
        }

        #endregion

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Both checks return with the form still open. Bound edits already written to the
            // project stay in place.
            if (_item.Map.CoordinateSystem == null)
            {
                ThmMessageBox.Show(LanguageStrings.FormNettunoProject_cmdOK_Click1);
                return;
            }

            if (_item.Location == null)
            {
                ThmMessageBox.Show(LanguageStrings.FormNettunoProject_cmdOK_Click2);
                return;
            }
            
            // Runs on every confirm, and only after the coordinate system and location checks have
            // passed.
            _item.UpdateCoordinateTransformation();

            // The completed routes are rebuilt when the route search distance (txtDistRoute) or the
            // segment length has changed.
            if (oldDistanceRouteFinder != _item.DistanceRouteFinder || oldMaxLengthSegmentRoute != _item.MaxLengthSegmentRoute)
            {
                // The boat shape is refreshed only together with the route rebuild, not on every
                // confirm.
                RendererN2KObjects.UpdateBoatShape();
                
                RendererN2KObjects.ClearRoutesCompleteView();
                _item.CalculatePointN2K_RouteComplete();                
            }

            // The map extent is generated only when it is missing, so an existing one is kept.
            if (_item.Map.MBR == null)
                _item.GenerateMapMBR();           

            // DialogResult is set before closing so a ShowDialog caller receives OK. Both branches
            // below close the form.
            DialogResult = DialogResult.OK;
            if (Modal == true)
                Close();
            else
            {
                Close();
            }
        }

        private NettunoProject _item;

        public NettunoProject Item
        {
            get { return _item; }
        }

        /// <summary>
        /// Carica i dati nelle interfaccia dall'oggetto
        /// </summary>
        /// <param name="item"></param>
        public void LoadItem(NettunoProject item)
        {
            // The old values are captured before bindingDAL.Add, so the comparison in cmdOK_Click
            // works against the starting values. The binding writes edits into this same instance,
            // so closing the window without OK does not undo them.
            _item = item;

            if (_item.Map.CoordinateSystem != null)
                lblCoordinateSystem.Text = _item.Map.CoordinateSystem.LabelEntity;

            if (_item.Location != null)
                lblLocalita.Text = _item.Location.ToString();

            oldMaxLengthSegmentRoute = _item.MaxLengthSegmentRoute;
            oldDistanceRouteFinder = _item.DistanceRouteFinder;

            bindingDAL.Add(_item);
        }
        
        
        private void cmdSelectCoordinateSystem_Click(object sender, EventArgs e)
        {
            // The menu is built only on the first click and reused after that. Coordinate systems
            // added to DataManager later will not appear in it.
            if (cmsCoordinateSystem.Items.Count == 0)
            {
                foreach (CoordinateSystem dalItem in DataManager.CoordinateSystems)
                {
                    ToolStripMenuItem nuovoMenu = new ToolStripMenuItem();
                    nuovoMenu.Font = ThemeManager.GetDefaultFontSemibold();
                    nuovoMenu.Text = dalItem.LabelEntity;
                    nuovoMenu.Tag = dalItem;
                    nuovoMenu.Click += new EventHandler(cmsCoordinateSystemItem_Click);
                    cmsCoordinateSystem.Items.Add(nuovoMenu);
                }
            }
            
            // Opens the menu at the button's top-right corner.
            cmsCoordinateSystem.Show(cmdSelectCoordinateSystem, new Point(cmdSelectCoordinateSystem.Width, 0));
            
        }

        private void cmsCoordinateSystemItem_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                _item.Map.CoordinateSystem = (CoordinateSystem)((ToolStripMenuItem)sender).Tag;
                lblCoordinateSystem.Text = _item.Map.CoordinateSystem.LabelEntity;

                // Wgs84Info is filled from the coordinate system only when it is empty, so
                // parameters already set through the 7-parameter dialog survive a change of
                // coordinate system.
                if (string.IsNullOrEmpty(_item.Wgs84Info))
                {
                    _item.Wgs84Info = _item.Map.CoordinateSystem.Wgs84Info;
                }
            }
        }

        private void btnSelectLocalita_Click(object sender, EventArgs e)
        {
            FormFindGeoName frm = new FormFindGeoName();
            frm.Owner = this;

            if (frm.ShowDialog() != DialogResult.OK)
                return;

            _item.Location = frm.CurrentItem;
            lblLocalita.Text = _item.Location.ToString();
        }

        private void btnCalcMagneticVariation_Click(object sender, EventArgs e)
        {
            if (_item.Location == null)
            {
                ThmMessageBox.Show(LanguageStrings.FormNettunoProject_cmdOK_Click2);
                return;
            }

            // Imposto l'epoca 6 (Codice Epoca Valore Reale) lat, lon, alt
            double[] errors;
            // Latitude and longitude are converted from degrees to radians, with altitude 0 and
            // the current date. The result comes back in radians.
            double currentVariation = MagVarCalculator.CalculateVariation(_item.Location.Latitude * Math.PI / 180.0, _item.Location.Longitude * Math.PI / 180.0, 0, DateTime.Now, 6, out errors);

            // Converts the result back to degrees; for example, 0.05 rad × 180 / π gives 2.8648°.
            _item.MagneticVariation = currentVariation * 180 / Math.PI;
            // The text is set explicitly with three decimals, so 2.8648 is shown as "2.865".
            txtMagneticVariation.Text = _item.MagneticVariation.ToString("0.000");
        }

        private void btnSevenParameter_Click(object sender, EventArgs e)
        {
            // Returns silently, with no message, when no coordinate system is set.
            if (_item.CoordinateSystem == null)
                return;

            Form7Parametri fm = new Form7Parametri();
            fm.Owner = this;

            string strDalItem;
            // The project's own parameters take priority. The coordinate system's defaults are
            // used only when the project has none.
            if (string.IsNullOrEmpty(_item.Wgs84Info))
                strDalItem = _item.CoordinateSystem.Wgs84Info;
            else
                strDalItem = _item.Wgs84Info;
            
            fm.LoadDalItem(strDalItem);

            if (fm.ShowDialog() == DialogResult.OK)
            {
                // The dialog's result is stored on the project as its string form.
                _item.Wgs84Info = fm.CurrentItem.ToString();
            }


        }

        private void btnOpenVessel_Click(object sender, EventArgs e)
        {
            if (_item.Vessel == null)
                return;

            Vessel item = _item.Vessel;

            FormVessel frm = new FormVessel();
            frm.LoadVessel(item);

            // On OK the whole vessel list is saved; on cancel nothing is written.
            if (frm.ShowDialog() != DialogResult.OK)
                return;

            Main.SaveVesselXML();
        }

        private void cmbVessel_AddedNewListItem(object sender, object e)
        {
            FormVessel frm = new FormVessel();
            // The dialog is owned by the MDI parent when there is one, otherwise by this form's
            // owner.
            frm.Owner = MdiParent == null ? Owner : MdiParent;

            Vessel item = Vessel.CreateNew();
            frm.LoadVessel(item);

            if (frm.ShowDialog() != DialogResult.OK)
                return;

            // The new vessel joins the shared list and is saved only when the dialog returns OK,
            // so a cancelled vessel is discarded.
            Main.Vessels.Add(item);
            Main.SaveVesselXML();

            // The data source is assigned again after the add, so the combo is bound to the list
            // that now holds the new vessel.
            cmbVessel.DataSource = Main.Vessels;
        }
        
        /// <summary>
        /// Set by LoadItem and compared in cmdOK_Click to decide whether routes are rebuilt.
        /// </summary>
        private double oldMaxLengthSegmentRoute;
        private double oldDistanceRouteFinder;
    }

}
