/*
 * A search box and result list, shown in a popup, that recenters the map on the place picked from
 * DataManager's place names. Each edit of the text refills the list from DataManager.FindGeoNames
 * with the trimmed, uppercased text. Enter selects the first match and goes down the same path as
 * a double-click. A double-click converts the place with Nettuno2KBLL.Main.TrasformCoordinate,
 * centers the frmGeoView that owns Program.GeoController, and closes the hosting drop-down.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.Geo.Geometries;
using Nettuno2K.Data;

namespace Nettuno2K.Controls
{
    /// <summary>
    /// Ricerca di una località (DataManager.GeoNames) mostrata in un Popup: scelta la località, la
    /// mappa è centrata su di essa.
    /// </summary>
    public class GlobalGeoSearch : UserControl
    {
        private TextBox txtSearch;
        private ListBox lstGeoNames;

        public GlobalGeoSearch()
        {
            txtSearch = new TextBox();
            txtSearch.Dock = DockStyle.Top;
            txtSearch.TextChanged += new EventHandler(txtSearch_TextChanged);
            txtSearch.KeyDown += new KeyEventHandler(txtSearch_KeyDown);

            lstGeoNames = new ListBox();
            lstGeoNames.Dock = DockStyle.Fill;
            lstGeoNames.DoubleClick += new EventHandler(lstGeoNames_DoubleClick);

            // The Fill list is added before the Top box, so the box docks first and the list takes
            // only the space left below it.
            Controls.Add(lstGeoNames);
            Controls.Add(txtSearch);
            Size = new Size(260, 200);
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // BeginUpdate and EndUpdate keep the list from repainting while it is cleared and
            // refilled.
            lstGeoNames.BeginUpdate();
            lstGeoNames.Items.Clear();
            // A search needs at least two characters after trimming. With "a" the list just stays
            // empty.
            if (txtSearch.Text.Trim().Length > 1)
                DataManager.FindGeoNames(lstGeoNames.Items, txtSearch.Text.Trim().ToUpper());
            lstGeoNames.EndUpdate();
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && lstGeoNames.Items.Count > 0)
            {
                // The first match is selected so the double-click handler finds a SelectedItem.
                lstGeoNames.SelectedIndex = 0;
                lstGeoNames_DoubleClick(sender, e);
            }
        }

        private void lstGeoNames_DoubleClick(object sender, EventArgs e)
        {
            GeoName place = lstGeoNames.SelectedItem as GeoName;
            if (place == null || Program.GeoController == null) return;

            // Longitude goes in as X and latitude as Y, with Z set to 0. The cast expects
            // FormParent to be a frmGeoView.
            Coordinate center = Nettuno2KBLL.Main.TrasformCoordinate(new Coordinate(place.Longitude, place.Latitude, 0));
            ((frmGeoView)Program.GeoController.FormParent).SetCenter(center);

            // The popup is closed only when this control sits directly in a ToolStripDropDown.
            ToolStripDropDown popup = Parent as ToolStripDropDown;
            if (popup != null) popup.Close();
        }
    }
}
