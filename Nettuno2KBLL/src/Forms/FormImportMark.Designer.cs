namespace Nettuno2KBLL.Forms
{
    partial class FormImportMark
    {
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard cmdOK;
        private System.Windows.Forms.BindingSource bindingDAL;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel lblFileName;
        private it.Soldevia.FX.Windows.Forms.ThmGroupPanel thmGroupPanel1;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel thmHtmlLabel4;
        private it.Soldevia.FX.Windows.Forms.ThmComboBox cmbLatitudine;
        private it.Soldevia.FX.Windows.Forms.ThmComboBox cmbLongitudine;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel thmHtmlLabel2;
        private it.Soldevia.FX.Windows.Forms.ThmComboBox cmbNome;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel thmHtmlLabel1;
        private it.Soldevia.FX.Windows.Forms.ThmCheckBox chkFirstRow;
        private it.Soldevia.FX.Windows.Forms.ListView.ThmDataListView dlvMarks;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn olvColumn1;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn olvColumn2;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn olvColumn3;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel thmHtmlLabel3;
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard cmdSelectCoordinateSystem;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel lblCoordinateSystem;
        private it.Soldevia.FX.Windows.Forms.ThmContextMenuStrip cmsCoordinateSystem;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblFileName = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.thmGroupPanel1 = new it.Soldevia.FX.Windows.Forms.ThmGroupPanel();
            this.thmHtmlLabel3 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.cmdSelectCoordinateSystem = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.lblCoordinateSystem = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.thmHtmlLabel4 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.cmbLatitudine = new it.Soldevia.FX.Windows.Forms.ThmComboBox();
            this.cmbLongitudine = new it.Soldevia.FX.Windows.Forms.ThmComboBox();
            this.thmHtmlLabel2 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.cmbNome = new it.Soldevia.FX.Windows.Forms.ThmComboBox();
            this.thmHtmlLabel1 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.chkFirstRow = new it.Soldevia.FX.Windows.Forms.ThmCheckBox();
            this.dlvMarks = new it.Soldevia.FX.Windows.Forms.ListView.ThmDataListView();
            this.olvColumn1 = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.olvColumn2 = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.olvColumn3 = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.cmsCoordinateSystem = new it.Soldevia.FX.Windows.Forms.ThmContextMenuStrip();
            this.cmdOK = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.bindingDAL = new System.Windows.Forms.BindingSource(this.components);
            this.thmGroupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dlvMarks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).BeginInit();
            this.SuspendLayout();
            // 
            // lblFileName
            // 
            this.lblFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFileName.BackColor = System.Drawing.Color.Transparent;
            this.lblFileName.Location = new System.Drawing.Point(6, 31);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(703, 25);
            this.lblFileName.TabIndex = 0;
            this.lblFileName.TabStop = false;
            // 
            // thmGroupPanel1
            // 
            this.thmGroupPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.thmGroupPanel1.BackColor = System.Drawing.Color.Transparent;
            this.thmGroupPanel1.Controls.Add(this.thmHtmlLabel3);
            this.thmGroupPanel1.Controls.Add(this.cmdSelectCoordinateSystem);
            this.thmGroupPanel1.Controls.Add(this.lblCoordinateSystem);
            this.thmGroupPanel1.Controls.Add(this.lblFileName);
            this.thmGroupPanel1.Controls.Add(this.thmHtmlLabel4);
            this.thmGroupPanel1.Controls.Add(this.cmbLatitudine);
            this.thmGroupPanel1.Controls.Add(this.cmbLongitudine);
            this.thmGroupPanel1.Controls.Add(this.thmHtmlLabel2);
            this.thmGroupPanel1.Controls.Add(this.cmbNome);
            this.thmGroupPanel1.Controls.Add(this.thmHtmlLabel1);
            this.thmGroupPanel1.Controls.Add(this.chkFirstRow);
            this.thmGroupPanel1.ForeColor = System.Drawing.Color.Black;
            this.thmGroupPanel1.Image = null;
            this.thmGroupPanel1.Location = new System.Drawing.Point(9, 5);
            this.thmGroupPanel1.Name = "thmGroupPanel1";
            this.thmGroupPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.thmGroupPanel1.ShowButton = false;
            this.thmGroupPanel1.Size = new System.Drawing.Size(715, 142);
            this.thmGroupPanel1.TabIndex = 10;
            this.thmGroupPanel1.Text = "Opzioni";
            // 
            // thmHtmlLabel3
            // 
            this.thmHtmlLabel3.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel3.Location = new System.Drawing.Point(373, 88);
            this.thmHtmlLabel3.Name = "thmHtmlLabel3";
            this.thmHtmlLabel3.Size = new System.Drawing.Size(178, 20);
            this.thmHtmlLabel3.TabIndex = 12;
            this.thmHtmlLabel3.TabStop = false;
            this.thmHtmlLabel3.Text = "Sistema di Riferimento";
            // 
            // cmdSelectCoordinateSystem
            // 
            this.cmdSelectCoordinateSystem.BackColor = System.Drawing.Color.Transparent;
            this.cmdSelectCoordinateSystem.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdSelectCoordinateSystem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdSelectCoordinateSystem.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Browse;
            this.cmdSelectCoordinateSystem.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Size16;
            this.cmdSelectCoordinateSystem.Location = new System.Drawing.Point(373, 114);
            this.cmdSelectCoordinateSystem.Name = "cmdSelectCoordinateSystem";
            this.cmdSelectCoordinateSystem.Size = new System.Drawing.Size(24, 21);
            this.cmdSelectCoordinateSystem.TabIndex = 10;
            this.cmdSelectCoordinateSystem.UseVisualStyleBackColor = true;
            this.cmdSelectCoordinateSystem.Click += new System.EventHandler(this.cmdSelectCoordinateSystem_Click);
            // 
            // lblCoordinateSystem
            // 
            this.lblCoordinateSystem.BackColor = System.Drawing.Color.LightGray;
            this.lblCoordinateSystem.Location = new System.Drawing.Point(403, 114);
            this.lblCoordinateSystem.Name = "lblCoordinateSystem";
            this.lblCoordinateSystem.Size = new System.Drawing.Size(306, 21);
            this.lblCoordinateSystem.TabIndex = 11;
            this.lblCoordinateSystem.TabStop = false;
            // 
            // thmHtmlLabel4
            // 
            this.thmHtmlLabel4.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel4.Location = new System.Drawing.Point(6, 115);
            this.thmHtmlLabel4.Name = "thmHtmlLabel4";
            this.thmHtmlLabel4.Size = new System.Drawing.Size(168, 20);
            this.thmHtmlLabel4.TabIndex = 9;
            this.thmHtmlLabel4.TabStop = false;
            this.thmHtmlLabel4.Text = "Campo coordinata Y";
            // 
            // cmbLatitudine
            // 
            this.cmbLatitudine.FontSize = 10F;
            this.cmbLatitudine.ItemHeight = 17;
            this.cmbLatitudine.Location = new System.Drawing.Point(180, 115);
            this.cmbLatitudine.Name = "cmbLatitudine";
            this.cmbLatitudine.Size = new System.Drawing.Size(181, 20);
            this.cmbLatitudine.TabIndex = 8;
            this.cmbLatitudine.UseDefaultHeight = true;
            this.cmbLatitudine.SelectedIndexChanged += new System.EventHandler(this.Combo_SelectedIndexChanged);
            // 
            // cmbLongitudine
            // 
            this.cmbLongitudine.FontSize = 10F;
            this.cmbLongitudine.ItemHeight = 17;
            this.cmbLongitudine.Location = new System.Drawing.Point(180, 89);
            this.cmbLongitudine.Name = "cmbLongitudine";
            this.cmbLongitudine.Size = new System.Drawing.Size(181, 20);
            this.cmbLongitudine.TabIndex = 4;
            this.cmbLongitudine.UseDefaultHeight = true;
            this.cmbLongitudine.SelectedIndexChanged += new System.EventHandler(this.Combo_SelectedIndexChanged);
            // 
            // thmHtmlLabel2
            // 
            this.thmHtmlLabel2.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel2.Location = new System.Drawing.Point(6, 89);
            this.thmHtmlLabel2.Name = "thmHtmlLabel2";
            this.thmHtmlLabel2.Size = new System.Drawing.Size(168, 20);
            this.thmHtmlLabel2.TabIndex = 3;
            this.thmHtmlLabel2.TabStop = false;
            this.thmHtmlLabel2.Text = "Campo coordinata X";
            // 
            // cmbNome
            // 
            this.cmbNome.FontSize = 10F;
            this.cmbNome.ItemHeight = 17;
            this.cmbNome.Location = new System.Drawing.Point(180, 63);
            this.cmbNome.Name = "cmbNome";
            this.cmbNome.Size = new System.Drawing.Size(181, 20);
            this.cmbNome.TabIndex = 2;
            this.cmbNome.UseDefaultHeight = true;
            this.cmbNome.SelectedIndexChanged += new System.EventHandler(this.Combo_SelectedIndexChanged);
            // 
            // thmHtmlLabel1
            // 
            this.thmHtmlLabel1.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel1.Location = new System.Drawing.Point(6, 63);
            this.thmHtmlLabel1.Name = "thmHtmlLabel1";
            this.thmHtmlLabel1.Size = new System.Drawing.Size(178, 20);
            this.thmHtmlLabel1.TabIndex = 1;
            this.thmHtmlLabel1.TabStop = false;
            this.thmHtmlLabel1.Text = "Campo NOME";
            // 
            // chkFirstRow
            // 
            this.chkFirstRow.BackColor = System.Drawing.Color.Transparent;
            this.chkFirstRow.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkFirstRow.Checked = true;
            this.chkFirstRow.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkFirstRow.Location = new System.Drawing.Point(373, 63);
            this.chkFirstRow.Name = "chkFirstRow";
            this.chkFirstRow.Size = new System.Drawing.Size(267, 20);
            this.chkFirstRow.TabIndex = 0;
            this.chkFirstRow.Text = "Prima riga intestazioni di colonne";
            this.chkFirstRow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkFirstRow.CheckedChanged += new System.EventHandler(this.chkFirstRow_CheckedChanged);
            // 
            // dlvMarks
            // 
            this.dlvMarks.AllColumns.Add(this.olvColumn1);
            this.dlvMarks.AllColumns.Add(this.olvColumn2);
            this.dlvMarks.AllColumns.Add(this.olvColumn3);
            this.dlvMarks.AllowColumnReorder = true;
            this.dlvMarks.AlternateRowBackColor = System.Drawing.Color.FromArgb(229, 234, 236);
            this.dlvMarks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dlvMarks.BackColor = System.Drawing.Color.FromArgb(245, 247, 248);
            this.dlvMarks.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dlvMarks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumn1,
            this.olvColumn2,
            this.olvColumn3});
            this.dlvMarks.Cursor = System.Windows.Forms.Cursors.Default;
            this.dlvMarks.DataSourceHeader = null;
            this.dlvMarks.FontSize = 11F;
            this.dlvMarks.ForeColor = System.Drawing.Color.Black;
            this.dlvMarks.FullRowSelect = true;
            this.dlvMarks.HideSelection = false;
            this.dlvMarks.HighlightBackgroundColor = System.Drawing.Color.FromArgb(180, 196, 207);
            this.dlvMarks.HighlightForegroundColor = System.Drawing.Color.FromArgb(160, 38, 38);
            this.dlvMarks.Location = new System.Drawing.Point(9, 153);
            this.dlvMarks.Name = "dlvMarks";
            this.dlvMarks.SelectedColumnTint = System.Drawing.Color.FromArgb(20, 0, 255, 0);
            this.dlvMarks.ShowGroups = false;
            this.dlvMarks.ShowImagesOnSubItems = true;
            this.dlvMarks.ShowItemToolTips = true;
            this.dlvMarks.Size = new System.Drawing.Size(715, 373);
            this.dlvMarks.TabIndex = 11;
            this.dlvMarks.UseCompatibleStateImageBehavior = false;
            this.dlvMarks.VirtualMode = true;
            // 
            // olvColumn1
            // 
            this.olvColumn1.AspectName = "Note";
            this.olvColumn1.AspectToStringFormat = "";
            this.olvColumn1.IsFilter = false;
            this.olvColumn1.Text = "Nome";
            this.olvColumn1.Width = 260;
            // 
            // olvColumn2
            // 
            this.olvColumn2.AspectName = "X";
            this.olvColumn2.AspectToStringFormat = "{0:N}";
            this.olvColumn2.IsFilter = false;
            this.olvColumn2.Text = "Coordinata X";
            this.olvColumn2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumn2.Width = 200;
            // 
            // olvColumn3
            // 
            this.olvColumn3.AspectName = "Y";
            this.olvColumn3.AspectToStringFormat = "{0:N}";
            this.olvColumn3.IsFilter = false;
            this.olvColumn3.Text = "Coordinata Y";
            this.olvColumn3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumn3.Width = 200;
            // 
            // cmsCoordinateSystem
            // 
            this.cmsCoordinateSystem.Name = "cmsCoordinateSystem";
            this.cmsCoordinateSystem.Size = new System.Drawing.Size(61, 4);
            this.cmsCoordinateSystem.TypeTheme = it.Soldevia.FX.Themes.Controls.ControlTypeTheme.Default;
            this.cmsCoordinateSystem.UserThemeElementName = null;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOK.BackColor = System.Drawing.Color.Transparent;
            this.cmdOK.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Ok;
            this.cmdOK.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Size16;
            this.cmdOK.Location = new System.Drawing.Point(9, 532);
            this.cmdOK.Margin = new System.Windows.Forms.Padding(3, 3, 8, 3);
            this.cmdOK.MaximumSize = new System.Drawing.Size(167, 40);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(120, 32);
            this.cmdOK.TabIndex = 2;
            this.cmdOK.Text = "Importa";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // FormImportMark
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(736, 572);
            this.Controls.Add(this.dlvMarks);
            this.Controls.Add(this.thmGroupPanel1);
            this.Controls.Add(this.cmdOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormImportMark";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "Importa Segnalazioni";
            this.Text = "Importa Segnalazioni";
            this.TextHtml = "Importa Segnalazioni";
            this.thmGroupPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dlvMarks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
