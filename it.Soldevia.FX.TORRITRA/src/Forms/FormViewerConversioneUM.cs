using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.TORRITRA.Common;
using it.Soldevia.FX.Windows.Forms;

namespace it.Soldevia.FX.TORRITRA.Forms
{
    /// <summary>
    /// Elenco delle conversioni tra unità di misura (Main.ListaUMConv). In SelectedMode OK
    /// restituisce le conversioni selezionate; altrimenti il doppio click apre la conversione.
    /// </summary>
    public class FormViewerConversioneUM : ThmForm, IFormSearchDalItem
    {
        private ListBox lstConv = new ListBox();
        private ThmButtonStandard cmdNew = new ThmButtonStandard();
        private ThmButtonStandard cmdOK = new ThmButtonStandard();
        private bool mSelectedMode = false;
        private bool mMultiSelectedMode = false;
        private List<IDalItem> mSelectedItems = new List<IDalItem>();

        public FormViewerConversioneUM()
        {
            Text = "Conversioni Unità di Misura";
            ClientSize = new Size(420, 400);
            StartPosition = FormStartPosition.CenterParent;

            lstConv.SetBounds(12, 12, 396, 330);
            lstConv.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lstConv.DoubleClick += new EventHandler(lstConv_DoubleClick);

            cmdNew.Kind = eButtonStandard.Add;
            cmdNew.KindSize = eButtonStandardSize.Size16;
            cmdNew.Text = "Nuova";
            cmdNew.SetBounds(12, 356, 120, 32);
            cmdNew.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdNew.Click += new EventHandler(cmdNew_Click);

            cmdOK.Kind = eButtonStandard.OK;
            cmdOK.KindSize = eButtonStandardSize.Size16;
            cmdOK.Text = "OK";
            cmdOK.SetBounds(288, 356, 120, 32);
            cmdOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdOK.Click += new EventHandler(cmdOK_Click);

            Controls.Add(lstConv);
            Controls.Add(cmdNew);
            Controls.Add(cmdOK);
            LoadList();
        }

        private void LoadList()
        {
            lstConv.Items.Clear();
            foreach (UMConv c in Main.ListaUMConv)
                lstConv.Items.Add(c);
        }

        #region IFormSearchDalItem
        public bool SelectedMode
        {
            get { return mSelectedMode; }
            set { mSelectedMode = value; }
        }

        public bool MultiSelectedMode
        {
            get { return mMultiSelectedMode; }
            set
            {
                mMultiSelectedMode = value;
                lstConv.SelectionMode = value ? SelectionMode.MultiExtended : SelectionMode.One;
            }
        }

        public List<IDalItem> SelectedItems
        {
            get { return mSelectedItems; }
        }
        #endregion

        private void cmdOK_Click(object sender, EventArgs e)
        {
            if (!mSelectedMode)
            {
                Close();
                return;
            }
            mSelectedItems.Clear();
            foreach (UMConv c in lstConv.SelectedItems)
                mSelectedItems.Add(c);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void lstConv_DoubleClick(object sender, EventArgs e)
        {
            UMConv c = lstConv.SelectedItem as UMConv;
            if (c == null) return;
            if (mSelectedMode)
            {
                cmdOK_Click(sender, e);
                return;
            }
            if (FormDalItemFactory.OpenItemFormDialog<UMConv>(c, this) == DialogResult.OK)
            {
                c.Save();
                LoadList();
            }
        }

        private void cmdNew_Click(object sender, EventArgs e)
        {
            UMConv c = FormDalItemFactory.NewItemFormDialog<UMConv>(this) as UMConv;
            if (c == null) return;
            Main.ListaUMConv.Add(c);
            LoadList();
        }
    }
}
