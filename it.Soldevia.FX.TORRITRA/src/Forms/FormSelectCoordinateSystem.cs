using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.TORRITRA.GIS;
using it.Soldevia.FX.Windows.Forms;

namespace it.Soldevia.FX.TORRITRA.Forms
{
    /// <summary>
    /// Ricerca e selezione di un sistema di coordinate per descrizione
    /// </summary>
    public class FormSelectCoordinateSystem : ThmForm
    {
        private TextBox txtSearch = new TextBox();
        private ListBox lstCoordinateSystem = new ListBox();
        private ThmButtonStandard cmdOK = new ThmButtonStandard();
        private ThmButtonStandard cmdAnnulla = new ThmButtonStandard();

        public FormSelectCoordinateSystem()
        {
            Text = "Sistema di coordinate";
            ClientSize = new Size(420, 420);
            StartPosition = FormStartPosition.CenterParent;

            txtSearch.SetBounds(12, 12, 396, 22);
            txtSearch.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtSearch.TextChanged += new EventHandler(txtSearch_TextChanged);

            lstCoordinateSystem.SetBounds(12, 42, 396, 320);
            lstCoordinateSystem.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lstCoordinateSystem.DisplayMember = "LabelEntity";
            lstCoordinateSystem.DoubleClick += new EventHandler(cmdOK_Click);

            cmdOK.Kind = eButtonStandard.OK;
            cmdOK.KindSize = eButtonStandardSize.Size16;
            cmdOK.Text = "OK";
            cmdOK.SetBounds(12, 376, 120, 32);
            cmdOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdOK.Click += new EventHandler(cmdOK_Click);

            cmdAnnulla.Kind = eButtonStandard.Cancel;
            cmdAnnulla.KindSize = eButtonStandardSize.Size16;
            cmdAnnulla.Text = "Annulla";
            cmdAnnulla.SetBounds(288, 376, 120, 32);
            cmdAnnulla.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdAnnulla.Click += new EventHandler(cmdAnnulla_Click);

            Controls.Add(txtSearch);
            Controls.Add(lstCoordinateSystem);
            Controls.Add(cmdOK);
            Controls.Add(cmdAnnulla);
            LoadList();
        }

        /// <summary>
        /// Sistema di coordinate scelto, null se nessuno
        /// </summary>
        public CoordinateSystem SelectedItem
        {
            get { return lstCoordinateSystem.SelectedItem as CoordinateSystem; }
        }

        private void LoadList()
        {
            List<CoordinateSystem> list = new List<CoordinateSystem>();
            Main.FindCoordinateSystem(list, txtSearch.Text);
            lstCoordinateSystem.DataSource = list;
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            LoadList();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            if (SelectedItem == null) return;
            DialogResult = DialogResult.OK;
            Hide();
        }

        private void cmdAnnulla_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Hide();
        }
    }
}
