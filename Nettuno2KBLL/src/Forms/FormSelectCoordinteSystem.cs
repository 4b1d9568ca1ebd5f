/*
 * A modal dialog for picking a coordinate system from DataManager.CoordinateSystems. The list is
 * filled once in the constructor. OK or a double-click closes with DialogResult.OK only when an
 * item is selected, and the caller then reads SelectedItem.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.TORRITRA.GIS;
using it.Soldevia.FX.Windows.Forms;
using Nettuno2K.Data;
using Nettuno2KBLL.Language;

namespace Nettuno2KBLL.Forms
{
    /// <summary>
    /// Scelta di un sistema di riferimento tra quelli di DataManager.CoordinateSystems
    /// </summary>
    public class FormSelectCoordinteSystem : ThmForm
    {
        private ListBox lstCoordinateSystems;
        private ThmButtonStandard cmdOK, cmdAnnulla;

        public FormSelectCoordinteSystem()
        {
            ClientSize = new Size(380, 330);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Sistema di riferimento";
            TextHtml = "Sistema di riferimento";
            lstCoordinateSystems = new ListBox();
            // Each entry shows its LabelEntity property instead of ToString.
            lstCoordinateSystems.DisplayMember = "LabelEntity";
            lstCoordinateSystems.Location = new Point(9, 9);
            lstCoordinateSystems.Size = new Size(362, 270);
            lstCoordinateSystems.DoubleClick += new EventHandler(cmdOK_Click);
            // The list is copied at construction, so systems added to DataManager later don't
            // appear in an open dialog.
            foreach (CoordinateSystem cs in DataManager.CoordinateSystems)
                lstCoordinateSystems.Items.Add(cs);
            Controls.Add(lstCoordinateSystems);
            cmdOK = new ThmButtonStandard();
            cmdOK.Kind = eButtonStandard.Ok;
            cmdOK.Text = LanguageStrings.cmdOK_Text;
            cmdOK.Location = new Point(9, 288);
            cmdOK.Size = new Size(120, 32);
            cmdOK.Click += new EventHandler(cmdOK_Click);
            Controls.Add(cmdOK);
            cmdAnnulla = new ThmButtonStandard();
            cmdAnnulla.Kind = eButtonStandard.Cancel;
            cmdAnnulla.Text = LanguageStrings.cmdAnnulla_Text;
            cmdAnnulla.Location = new Point(135, 288);
            cmdAnnulla.Size = new Size(120, 32);
            // Cancel gets its result from the button's DialogResult; it has no click handler.
            cmdAnnulla.DialogResult = DialogResult.Cancel;
            Controls.Add(cmdAnnulla);
        }

        public CoordinateSystem SelectedItem
        {
            // Null when nothing is selected.
            get { return lstCoordinateSystems.SelectedItem as CoordinateSystem; }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Without a selection the dialog stays open.
            if (SelectedItem == null) return;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
