/*
 * Lists the vessels in Main.Vessels and sets the chosen one on a project. Add and edit go through
 * a modal FormVessel. Remove asks for confirmation first. After each change the list is saved with
 * Main.SaveVesselXML and the view reloaded. Select stores the selected vessel in the project given
 * to LoadProject, saves the project and redraws the boat. LoadProject must come before edit or
 * select, since both use _item.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.Windows.Forms.ListView;
using Nettuno2KBLL.Language;

namespace Nettuno2KBLL.Forms
{
    /// <summary>
    /// Elenco delle imbarcazioni (vessels.xml); l'imbarcazione scelta diventa quella del progetto
    /// </summary>
    public class FormListVessels : ThmForm
    {
        /// <summary>
        /// The project set by LoadProject; edit and select read it without a null check.
        /// </summary>
        private NettunoProject _item;
        private ThmDataListView dlvDAL;
        private OLVColumn thmColName;
        private ThmButtonStandard btnAdd, btnEdit, btnRemove, btnSelect;

        public FormListVessels()
        {
            ClientSize = new Size(360, 380);
            thmColName = new OLVColumn();
            thmColName.AspectName = "Name";
            thmColName.FillsFreeSpace = true;
            dlvDAL = new ThmDataListView();
            dlvDAL.AllColumns.Add(thmColName);
            dlvDAL.Columns.Add(thmColName);
            dlvDAL.FullRowSelect = true;
            dlvDAL.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dlvDAL.Location = new Point(9, 50);
            dlvDAL.Size = new Size(342, 320);
            dlvDAL.DoubleClick += new EventHandler(btnEdit_Click);
            Controls.Add(dlvDAL);
            // Buttons start at x 9 and are 40 pixels apart; 34 wide, they leave a 6 pixel gap.
            btnAdd = NewButton(eButtonStandard.Add, 9, new EventHandler(btnAdd_Click));
            btnEdit = NewButton(eButtonStandard.Edit, 49, new EventHandler(btnEdit_Click));
            btnRemove = NewButton(eButtonStandard.Remove, 89, new EventHandler(btnRemove_Click));
            btnSelect = NewButton(eButtonStandard.Select, 129, new EventHandler(btnSelect_Click));

            Text = LanguageStrings.FormListVessels_Text;
            TextHtml = LanguageStrings.FormListVessels_Text;
            thmColName.Text = LanguageStrings.FormListVessels_thmColName;
        }

        private ThmButtonStandard NewButton(eButtonStandard kind, int x, EventHandler click)
        {
            ThmButtonStandard b = new ThmButtonStandard();
            b.Kind = kind;
            b.KindSize = eButtonStandardSize.Size16;
            b.Location = new Point(x, 9);
            b.Size = new Size(34, 34);
            b.Click += click;
            Controls.Add(b);
            return b;
        }

        public void LoadProject(NettunoProject np)
        {
            _item = np;
            dlvDAL.SetObjects(Main.Vessels);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            Vessel item = Vessel.CreateNew();
            FormVessel frm = new FormVessel();
            // The dialog is owned by the MDI parent when this list is an MDI child, otherwise by
            // this form's owner.
            frm.Owner = MdiParent == null ? Owner : MdiParent;
            frm.LoadVessel(item);
            // On cancel the new vessel is dropped, and nothing is added or saved.
            if (frm.ShowDialog() != DialogResult.OK) return;
            Main.Vessels.Add(item);
            Main.SaveVesselXML();
            // Add and remove change the collection, so the whole list is reloaded. Edit changes
            // one object, so only its row is refreshed.
            dlvDAL.SetObjects(Main.Vessels);
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            Vessel item = dlvDAL.SelectedObject as Vessel;
            if (item == null) return;
            FormVessel frm = new FormVessel();
            frm.Owner = MdiParent == null ? Owner : MdiParent;
            frm.LoadVessel(item);
            if (frm.ShowDialog() != DialogResult.OK) return;
            Main.SaveVesselXML();
            dlvDAL.RefreshObject(item);
            // When the edited vessel has the Id of the project's current one, it is selected
            // again. That saves the project and rebuilds the boat shape from the new data. The row
            // is still selected, so select picks the same vessel.
            if (_item.Vessel != null && _item.Vessel.Id == item.Id)
                btnSelect_Click(sender, e);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            Vessel item = dlvDAL.SelectedObject as Vessel;
            if (item == null) return;
            // The vessel is removed only on Yes.
            if (ThmMessageBox.Show(LanguageStrings.FormListVessels_btnRemove_Click, Application.ProductName,
                MessageBoxButtons.YesNo, it.Soldevia.FX.Windows.Forms.MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            Main.Vessels.Remove(item);
            Main.SaveVesselXML();
            dlvDAL.SetObjects(Main.Vessels);
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            Vessel item = dlvDAL.SelectedObject as Vessel;
            if (item == null) return;
            // The choice is saved to the project at once, and then the boat shape is redrawn.
            _item.Vessel = item;
            _item.SaveXML();
            RendererN2KObjects.UpdateBoatShape();
        }
    }
}
