/*
 * Collects grid print options in a fixed-size dialog: a multi-select list of column names, a title
 * box, an all-rows or selected-rows choice and a fit-to-width check box. The constructor fills the
 * list and selects every entry. The OK and Annulla buttons set DialogResult and close the form.
 * The caller then checks that result and reads the choices through GetSelectedColumns and the
 * three read-only properties. These read the controls directly, so they should be read before the
 * form is disposed.
 */
namespace it.Soldevia.FX.Windows.Forms.Grid
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using global::it.Soldevia.FX.Windows.Forms;

    public class FrmPrintGridOption : ThmForm
    {
        private ThmButtonStandard cmdOK;
        private ThmButtonStandard cmdAnnulla;
        private BindingSource bindingDAL;
        private ThmListBox lstColumn;
        private ThmGroupPanel thmGroupPanel1;
        private ThmGroupPanel thmGroupPanel2;
        private ThmTextBox txtTitle;
        private ThmHtmlLabel thmHtmlLabel1;
        private ThmToolTip thmToolTip1;
        private ThmCheckBox chkFitToPageWidth;
        private ThmHtmlLabel thmHtmlLabel3;
        private ThmRadioButton rdoAllRows;
        private ThmRadioButton rdoSelectedRows;
        /// <summary>
        /// Owns the binding source and the tooltip, so Dispose frees them through this container.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Every field is added and selected here, so all columns start selected. A duplicate field
        /// appears twice and is returned twice. An empty list leaves nothing to choose.
        /// </summary>
        public FrmPrintGridOption(List<string> availableFields)
        {
            // Must run before the loop, because it creates the list that the loop fills.
            this.InitializeComponent();

            // A null list throws here, before the dialog can be shown.
            foreach (var field in availableFields)
            {
                this.lstColumn.Items.Add(field);
                // Count - 1 is the index of the item just added.
                this.lstColumn.SetSelected(this.lstColumn.Items.Count - 1, true);
            }
        }

        private void cmdAnnulla_Click(object sender, System.EventArgs e)
        {
            // Cancel tells the caller to ignore the values the properties report.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            // OK tells the caller that the selected columns and options are meant to be used.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Names come back in list order. The list is empty if the user deselects every column.
        /// </summary>
        public List<string> GetSelectedColumns()
        {
            List<string> selectedFields = new List<string>();
            foreach (var item in this.lstColumn.SelectedItems)
                selectedFields.Add(item.ToString());

            return selectedFields;
        }

        /// <summary>
        /// The box is multiline, so the title may hold line breaks or be empty.
        /// </summary>
        public string PrintTitle
        {
            get
            {
                return this.txtTitle.Text;
            }
        }

        /// <summary>
        /// Both row options share one panel, so false means only selected rows. It starts true.
        /// </summary>
        public bool PrintAllRows
        {
            get
            {
                return this.rdoAllRows.Checked;
            }
        }

        /// <summary>
        /// Starts checked, so the default is to fit the width unless the user clears it.
        /// </summary>
        public bool FitToPageWidth
        {
            get
            {
                return this.chkFitToPageWidth.Checked;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are freed only on an explicit Dispose, not when the finalizer runs.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places every control. Both group panels and the form suspend layout until all
        /// their children are added.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cmdOK = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.cmdAnnulla = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.lstColumn = new it.Soldevia.FX.Windows.Forms.ThmListBox();
            this.bindingDAL = new System.Windows.Forms.BindingSource(this.components);
            this.thmGroupPanel1 = new it.Soldevia.FX.Windows.Forms.ThmGroupPanel();
            this.thmGroupPanel2 = new it.Soldevia.FX.Windows.Forms.ThmGroupPanel();
            this.rdoSelectedRows = new it.Soldevia.FX.Windows.Forms.ThmRadioButton();
            this.thmHtmlLabel3 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.rdoAllRows = new it.Soldevia.FX.Windows.Forms.ThmRadioButton();
            this.chkFitToPageWidth = new it.Soldevia.FX.Windows.Forms.ThmCheckBox();
            this.txtTitle = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
            this.thmHtmlLabel1 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.thmToolTip1 = new it.Soldevia.FX.Windows.Forms.ThmToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).BeginInit();
            this.thmGroupPanel1.SuspendLayout();
            this.thmGroupPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOK.BackColor = System.Drawing.Color.Transparent;
            this.cmdOK.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.OK;
            this.cmdOK.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Size16x16;
            this.cmdOK.Location = new System.Drawing.Point(9, 289);
            this.cmdOK.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(120, 32);
            this.cmdOK.TabIndex = 2;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdAnnulla
            // 
            this.cmdAnnulla.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdAnnulla.BackColor = System.Drawing.Color.Transparent;
            this.cmdAnnulla.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdAnnulla.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAnnulla.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Close;
            this.cmdAnnulla.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Size16x16;
            this.cmdAnnulla.Location = new System.Drawing.Point(149, 289);
            this.cmdAnnulla.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.cmdAnnulla.Name = "cmdAnnulla";
            this.cmdAnnulla.Size = new System.Drawing.Size(120, 32);
            this.cmdAnnulla.TabIndex = 3;
            this.cmdAnnulla.Text = "Annulla";
            this.cmdAnnulla.UseVisualStyleBackColor = true;
            this.cmdAnnulla.Click += new System.EventHandler(this.cmdAnnulla_Click);
            // 
            // lstColumn
            // 
            this.lstColumn.ItemHeight = 17;
            this.lstColumn.Location = new System.Drawing.Point(6, 29);
            this.lstColumn.Name = "lstColumn";
            this.lstColumn.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstColumn.Size = new System.Drawing.Size(184, 240);
            this.lstColumn.TabIndex = 6;
            // 
            // thmGroupPanel1
            // 
            this.thmGroupPanel1.BackColor = System.Drawing.Color.Transparent;
            this.thmGroupPanel1.Controls.Add(this.lstColumn);
            this.thmGroupPanel1.ForeColor = System.Drawing.Color.Black;
            this.thmGroupPanel1.Image = null;
            this.thmGroupPanel1.Location = new System.Drawing.Point(9, 6);
            this.thmGroupPanel1.Name = "thmGroupPanel1";
            this.thmGroupPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.thmGroupPanel1.ShowButton = false;
            this.thmGroupPanel1.Size = new System.Drawing.Size(196, 276);
            this.thmGroupPanel1.TabIndex = 7;
            this.thmGroupPanel1.Text = "<font color=\"#FFFFFF\" style=\"font-size: 10pt\">Colonne da Stampare</font>";
            // 
            // thmGroupPanel2
            // 
            this.thmGroupPanel2.BackColor = System.Drawing.Color.Transparent;
            this.thmGroupPanel2.Controls.Add(this.rdoSelectedRows);
            this.thmGroupPanel2.Controls.Add(this.thmHtmlLabel3);
            this.thmGroupPanel2.Controls.Add(this.rdoAllRows);
            this.thmGroupPanel2.Controls.Add(this.chkFitToPageWidth);
            this.thmGroupPanel2.Controls.Add(this.txtTitle);
            this.thmGroupPanel2.Controls.Add(this.thmHtmlLabel1);
            this.thmGroupPanel2.ForeColor = System.Drawing.Color.Black;
            this.thmGroupPanel2.Image = null;
            this.thmGroupPanel2.Location = new System.Drawing.Point(214, 6);
            this.thmGroupPanel2.Name = "thmGroupPanel2";
            this.thmGroupPanel2.Padding = new System.Windows.Forms.Padding(3);
            this.thmGroupPanel2.ShowButton = false;
            this.thmGroupPanel2.Size = new System.Drawing.Size(196, 276);
            this.thmGroupPanel2.TabIndex = 8;
            this.thmGroupPanel2.Text = "<font color=\"#FFFFFF\" style=\"font-size: 10pt\">Opzioni di Stampa</font>";
            // 
            // rdoSelectedRows
            // 
            this.rdoSelectedRows.BackColor = System.Drawing.Color.Transparent;
            this.rdoSelectedRows.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rdoSelectedRows.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rdoSelectedRows.Location = new System.Drawing.Point(10, 80);
            this.rdoSelectedRows.Name = "rdoSelectedRows";
            this.rdoSelectedRows.Size = new System.Drawing.Size(176, 20);
            this.rdoSelectedRows.TabIndex = 6;
            this.rdoSelectedRows.Text = "Solo le Selezionate";
            this.rdoSelectedRows.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // thmHtmlLabel3
            // 
            this.thmHtmlLabel3.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel3.Location = new System.Drawing.Point(10, 29);
            this.thmHtmlLabel3.Name = "thmHtmlLabel3";
            this.thmHtmlLabel3.Size = new System.Drawing.Size(176, 19);
            this.thmHtmlLabel3.TabIndex = 5;
            this.thmHtmlLabel3.TabStop = false;
            this.thmHtmlLabel3.Text = "<font color=\"#000000\" style=\"font-size: 10pt\"><b>Righe da Stampare:</b></font>";
            // 
            // rdoAllRows
            // 
            this.rdoAllRows.BackColor = System.Drawing.Color.Transparent;
            this.rdoAllRows.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rdoAllRows.Checked = true;
            this.rdoAllRows.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rdoAllRows.Location = new System.Drawing.Point(10, 54);
            this.rdoAllRows.Name = "rdoAllRows";
            this.rdoAllRows.Size = new System.Drawing.Size(176, 20);
            this.rdoAllRows.TabIndex = 3;
            this.rdoAllRows.Text = "Tutte";
            this.rdoAllRows.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkFitToPageWidth
            // 
            this.chkFitToPageWidth.BackColor = System.Drawing.Color.Transparent;
            this.chkFitToPageWidth.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkFitToPageWidth.Checked = true;
            this.chkFitToPageWidth.DefaultHeight = false;
            this.chkFitToPageWidth.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkFitToPageWidth.Location = new System.Drawing.Point(10, 124);
            this.chkFitToPageWidth.Name = "chkFitToPageWidth";
            this.chkFitToPageWidth.Size = new System.Drawing.Size(176, 42);
            this.chkFitToPageWidth.TabIndex = 2;
            this.chkFitToPageWidth.Text = "Adatta la larghezza alla pagina";
            this.chkFitToPageWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTitle
            // 
            this.txtTitle.BackColor = System.Drawing.Color.Transparent;
            this.txtTitle.DefaultHeight = false;
            this.txtTitle.ForeColor = System.Drawing.Color.Black;
            this.txtTitle.Location = new System.Drawing.Point(10, 195);
            this.txtTitle.Multiline = true;
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.PasswordChar = '\0';
            this.txtTitle.Size = new System.Drawing.Size(176, 74);
            this.txtTitle.TabIndex = 1;
            this.txtTitle.TabStop = false;
            this.txtTitle.UseAutomaticValidator = true;
            // 
            // thmHtmlLabel1
            // 
            this.thmHtmlLabel1.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel1.Location = new System.Drawing.Point(10, 172);
            this.thmHtmlLabel1.Name = "thmHtmlLabel1";
            this.thmHtmlLabel1.Size = new System.Drawing.Size(64, 17);
            this.thmHtmlLabel1.TabIndex = 0;
            this.thmHtmlLabel1.TabStop = false;
            this.thmHtmlLabel1.Text = "<font color=\"#000000\" style=\"font-size: 10pt\"><b>Titolo:</b></font>";
            // 
            // thmToolTip1
            // 
            this.thmToolTip1.AutoPopDelay = 5000;
            this.thmToolTip1.InitialDelay = 500;
            this.thmToolTip1.ReshowDelay = 100;
            // 
            // FrmPrintGridOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(419, 329);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.thmGroupPanel2);
            this.Controls.Add(this.cmdAnnulla);
            this.Controls.Add(this.thmGroupPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPrintGridOption";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "<font color=\"#000000\" style=\"font-size: 10pt\">Opzioni di Stampa</font>";
            this.Text = "Opzioni di Stampa";
            this.TextHtml = "<font color=\"#000000\" style=\"font-size: 10pt\">Opzioni di Stampa</font>";
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).EndInit();
            this.thmGroupPanel1.ResumeLayout(false);
            this.thmGroupPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
