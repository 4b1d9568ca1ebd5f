/*
 * A modal dialog that searches the place names and returns the one chosen. Enter in the text box
 * or the search button fills the list from DataManager.FindGeoNames with the trimmed, uppercased
 * text. OK or a double-click closes with DialogResult.OK only when a row is selected, and the
 * caller then reads CurrentItem. Controls are built first; their captions come from
 * LanguageStrings at the end of the constructor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.Windows.Forms.ListView;
using Nettuno2K.Data;
using Nettuno2KBLL.Language;

namespace Nettuno2KBLL.Forms
{
    /// <summary>
    /// Ricerca di una località nell'elenco dei nomi geografici (DataManager.GeoNames)
    /// </summary>
    public class FormFindGeoName : ThmForm
    {
        private ThmGroupPanel thmGroupPanel1;
        private ThmHtmlLabel thmHtmlLabel1, thmHtmlLabel2, thmHtmlLabel3;
        private ThmTextBox txtName;
        private ThmButtonStandard btnSearch, cmdOK, cmdAnnulla;
        private ThmDataListView dlvGeoNames;
        private OLVColumn thmColAsciiName, thmColLatitude, thmColLongitude;

        public FormFindGeoName()
        {
            ClientSize = new Size(480, 460);
            StartPosition = FormStartPosition.CenterParent;
            thmGroupPanel1 = new ThmGroupPanel();
            thmGroupPanel1.ShowButton = false;
            thmGroupPanel1.Location = new Point(9, 9);
            thmGroupPanel1.Size = new Size(462, 70);
            Controls.Add(thmGroupPanel1);
            // NewLabel adds the label to the panel passed in, so this one sits inside the group
            // panel while the other two sit on the form.
            thmHtmlLabel1 = NewLabel(thmGroupPanel1, 8, 34, 150);
            txtName = new ThmTextBox();
            txtName.Location = new Point(160, 32);
            txtName.Size = new Size(250, 22);
            txtName.KeyDown += new KeyEventHandler(txtName_KeyDown);
            thmGroupPanel1.Controls.Add(txtName);
            btnSearch = new ThmButtonStandard();
            btnSearch.Kind = eButtonStandard.Search;
            btnSearch.KindSize = eButtonStandardSize.Size16;
            btnSearch.Location = new Point(416, 30);
            btnSearch.Size = new Size(34, 26);
            btnSearch.Click += new EventHandler(btnSearch_Click);
            thmGroupPanel1.Controls.Add(btnSearch);
            thmHtmlLabel2 = NewLabel(this, 9, 86, 300);

            // The aspect names bind each column to the matching GeoName property.
            thmColAsciiName = NewColumn("AsciiName", 230);
            thmColLatitude = NewColumn("Latitude", 100);
            thmColLongitude = NewColumn("Longitude", 100);
            dlvGeoNames = new ThmDataListView();
            dlvGeoNames.AllColumns.AddRange(new OLVColumn[] { thmColAsciiName, thmColLatitude, thmColLongitude });
            // OLVColumn is a ColumnHeader, so the same three objects fill both AllColumns and the
            // visible Columns.
            dlvGeoNames.Columns.AddRange(new ColumnHeader[] { thmColAsciiName, thmColLatitude, thmColLongitude });
            dlvGeoNames.FullRowSelect = true;
            // Single selection keeps CurrentItem tied to exactly one row.
            dlvGeoNames.MultiSelect = false;
            dlvGeoNames.Location = new Point(9, 110);
            dlvGeoNames.Size = new Size(462, 270);
            // A double-click goes through the same check as OK.
            dlvGeoNames.DoubleClick += new EventHandler(cmdOK_Click);
            Controls.Add(dlvGeoNames);
            thmHtmlLabel3 = NewLabel(this, 9, 386, 462);

            cmdOK = new ThmButtonStandard();
            cmdOK.Kind = eButtonStandard.Ok;
            cmdOK.Location = new Point(9, 418);
            cmdOK.Size = new Size(120, 32);
            cmdOK.Click += new EventHandler(cmdOK_Click);
            Controls.Add(cmdOK);
            cmdAnnulla = new ThmButtonStandard();
            cmdAnnulla.Kind = eButtonStandard.Cancel;
            cmdAnnulla.Location = new Point(135, 418);
            cmdAnnulla.Size = new Size(120, 32);
            // Cancel gets its result from the button's DialogResult and has no click handler of
            // its own.
            cmdAnnulla.DialogResult = DialogResult.Cancel;
            Controls.Add(cmdAnnulla);

            // Captions are set only here, after every control they label exists.
            Text = LanguageStrings.FormFindGeoName_Text;
            TextHtml = LanguageStrings.FormFindGeoName_Text;
            thmGroupPanel1.Text = LanguageStrings.FormFindGeoName_thmGroupPanel1;
            thmHtmlLabel1.Text = LanguageStrings.FormFindGeoName_thmHtmlLabel1;
            thmHtmlLabel2.Text = LanguageStrings.FormFindGeoName_thmHtmlLabel2;
            thmHtmlLabel3.Text = LanguageStrings.FormFindGeoName_thmHtmlLabel3;
            thmColAsciiName.Text = LanguageStrings.FormFindGeoName_thmColAsciiName;
            thmColLatitude.Text = LanguageStrings.FormFindGeoName_thmColLatitude;
            thmColLongitude.Text = LanguageStrings.FormFindGeoName_thmColLongitude;
            cmdOK.Text = LanguageStrings.cmdOK_Text;
            cmdAnnulla.Text = LanguageStrings.cmdAnnulla_Text;
        }

        /// <summary>
        /// Labels have a fixed height of 20; only position and width vary.
        /// </summary>
        private ThmHtmlLabel NewLabel(Control parent, int x, int y, int width)
        {
            ThmHtmlLabel l = new ThmHtmlLabel();
            l.BackColor = Color.Transparent;
            l.Location = new Point(x, y);
            l.Size = new Size(width, 20);
            parent.Controls.Add(l);
            return l;
        }

        private OLVColumn NewColumn(string aspect, int width)
        {
            OLVColumn c = new OLVColumn();
            c.AspectName = aspect;
            c.Width = width;
            return c;
        }

        /// <summary>
        /// Null when no row is selected. It is meant to be read after ShowDialog returns OK.
        /// </summary>
        public GeoName CurrentItem
        {
            get { return dlvGeoNames.SelectedObject as GeoName; }
        }

        private void txtName_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter starts the search, so typing a name and pressing Enter fills the list.
            if (e.KeyCode == Keys.Enter)
                btnSearch_Click(sender, e);
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Each search builds a new list, and SetObjects replaces every row with it. No minimum
            // length is required here.
            List<GeoName> found = new List<GeoName>();
            DataManager.FindGeoNames(found, txtName.Text.Trim().ToUpper());
            dlvGeoNames.SetObjects(found);
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Without a selection the click does nothing and the dialog stays open.
            if (CurrentItem == null) return;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
