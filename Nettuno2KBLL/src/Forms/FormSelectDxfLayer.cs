/*
 * A modal dialog for choosing one layer of a DXF document. The caller fills it with LoadDxf before
 * showing it. After DialogResult.OK the caller reads SelectLayer. OK and a double-click both
 * require a selected layer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.DAL.CadFile.Dxf;
using it.Soldevia.FX.DAL.CadFile.Dxf.Tables;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.Windows.Forms.ListView;
using Nettuno2KBLL.Language;

namespace Nettuno2KBLL.Forms
{
    /// <summary>
    /// Scelta del livello di un file DXF da cui leggere le rotte
    /// </summary>
    public class FormSelectDxfLayer : ThmForm
    {
        private ThmDataListView dlvLayers;
        private OLVColumn thmColName;
        private ThmButtonStandard cmdOK, cmdAnnulla;

        public FormSelectDxfLayer()
        {
            ClientSize = new Size(300, 340);
            StartPosition = FormStartPosition.CenterParent;
            thmColName = new OLVColumn();
            // The single column shows each layer's Name and fills the width.
            thmColName.AspectName = "Name";
            thmColName.FillsFreeSpace = true;
            dlvLayers = new ThmDataListView();
            dlvLayers.AllColumns.Add(thmColName);
            dlvLayers.Columns.Add(thmColName);
            dlvLayers.FullRowSelect = true;
            // Single selection keeps SelectLayer tied to one layer.
            dlvLayers.MultiSelect = false;
            dlvLayers.Location = new Point(9, 9);
            dlvLayers.Size = new Size(282, 280);
            dlvLayers.DoubleClick += new EventHandler(cmdOK_Click);
            Controls.Add(dlvLayers);
            cmdOK = new ThmButtonStandard();
            cmdOK.Kind = eButtonStandard.Ok;
            cmdOK.Location = new Point(9, 298);
            cmdOK.Size = new Size(120, 32);
            cmdOK.Click += new EventHandler(cmdOK_Click);
            Controls.Add(cmdOK);
            cmdAnnulla = new ThmButtonStandard();
            cmdAnnulla.Kind = eButtonStandard.Cancel;
            cmdAnnulla.Location = new Point(135, 298);
            cmdAnnulla.Size = new Size(120, 32);
            // Cancel gets its result from the button's DialogResult.
            cmdAnnulla.DialogResult = DialogResult.Cancel;
            Controls.Add(cmdAnnulla);

            Text = LanguageStrings.FormSelectDxfLayer_Text;
            TextHtml = LanguageStrings.FormSelectDxfLayer_Text;
            thmColName.Text = LanguageStrings.FormSelectDxfLayer_thmColName;
            cmdOK.Text = LanguageStrings.cmdOK_Text;
            cmdAnnulla.Text = LanguageStrings.cmdAnnulla_Text;
        }

        public Layer SelectLayer
        {
            // Null when no layer is selected.
            get { return dlvLayers.SelectedObject as Layer; }
        }

        /// <summary>
        /// Copies the layers into a new list, so layers added to the document later don't show. A
        /// document with no layers leaves the view empty, and OK then does nothing.
        /// </summary>
        public void LoadDxf(DxfDocument document)
        {
            List<Layer> layers = new List<Layer>();
            foreach (Layer l in document.Layers)
                layers.Add(l);
            dlvLayers.SetObjects(layers);
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Without a selection the dialog stays open.
            if (SelectLayer == null) return;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
