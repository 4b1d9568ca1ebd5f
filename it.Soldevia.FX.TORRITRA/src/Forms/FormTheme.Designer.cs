namespace it.Soldevia.FX.TORRITRA.Forms
{
    partial class FormTheme
    {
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
            this.thmGroupPanel2 = new it.Soldevia.FX.Windows.Forms.ThmGroupPanel();
            this.lblMBR = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.thmGroupPanel1 = new it.Soldevia.FX.Windows.Forms.ThmGroupPanel();
            this.txtDescrizione = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
            this.bindingDAL = new System.Windows.Forms.BindingSource(this.components);
            this.thmGroupPanel3 = new it.Soldevia.FX.Windows.Forms.ThmGroupPanel();
            this.thmHtmlLabel2 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.chkSnap = new it.Soldevia.FX.Windows.Forms.ThmCheckBox();
            this.txtFilterCondition = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
            this.thmHtmlLabel1 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.txtMaxScale = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
            this.txtMinScale = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
            this.thmHtmlLabel6 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.thmGroupPanel4 = new it.Soldevia.FX.Windows.Forms.ThmGroupPanel();
            this.cmdEdit = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.cmdSelectLevelMap = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.imgLevelMap = new System.Windows.Forms.PictureBox();
            this.lblLevelName = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.mnuSelectLevelMap = new it.Soldevia.FX.Windows.Forms.ThmContextMenuStrip();
            this.selezionaLivelloToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selezionaMappaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modificaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdOK = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.cmdAnnulla = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.thmGroupPanel2.SuspendLayout();
            this.thmGroupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).BeginInit();
            this.thmGroupPanel3.SuspendLayout();
            this.thmGroupPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgLevelMap)).BeginInit();
            this.mnuSelectLevelMap.SuspendLayout();
            this.SuspendLayout();
            // 
            // thmGroupPanel2
            // 
            this.thmGroupPanel2.BackColor = System.Drawing.Color.Transparent;
            this.thmGroupPanel2.Controls.Add(this.lblMBR);
            this.thmGroupPanel2.FontSize = 11F;
            this.thmGroupPanel2.ForeColor = System.Drawing.Color.Black;
            this.thmGroupPanel2.Image = null;
            this.thmGroupPanel2.Location = new System.Drawing.Point(12, 347);
            this.thmGroupPanel2.Name = "thmGroupPanel2";
            this.thmGroupPanel2.Padding = new System.Windows.Forms.Padding(3);
            this.thmGroupPanel2.ShowButton = false;
            this.thmGroupPanel2.Size = new System.Drawing.Size(345, 81);
            this.thmGroupPanel2.TabIndex = 14;
            this.thmGroupPanel2.Text = "Ingombro geografico";
            // 
            // lblMBR
            // 
            this.lblMBR.BackColor = System.Drawing.Color.Transparent;
            this.lblMBR.FontSize = 12F;
            this.lblMBR.Location = new System.Drawing.Point(7, 32);
            this.lblMBR.Name = "lblMBR";
            this.lblMBR.ShowHTML = true;
            this.lblMBR.Size = new System.Drawing.Size(331, 41);
            this.lblMBR.TabIndex = 0;
            this.lblMBR.TabStop = false;
            this.lblMBR.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // thmGroupPanel1
            // 
            this.thmGroupPanel1.BackColor = System.Drawing.Color.Transparent;
            this.thmGroupPanel1.Controls.Add(this.txtDescrizione);
            this.thmGroupPanel1.FontSize = 11F;
            this.thmGroupPanel1.ForeColor = System.Drawing.Color.Black;
            this.thmGroupPanel1.Image = null;
            this.thmGroupPanel1.Location = new System.Drawing.Point(12, 6);
            this.thmGroupPanel1.Name = "thmGroupPanel1";
            this.thmGroupPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.thmGroupPanel1.ShowButton = false;
            this.thmGroupPanel1.Size = new System.Drawing.Size(345, 63);
            this.thmGroupPanel1.TabIndex = 13;
            this.thmGroupPanel1.Text = "Descrizione";
            // 
            // txtDescrizione
            // 
            this.txtDescrizione.BackColor = System.Drawing.Color.Transparent;
            this.txtDescrizione.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingDAL, "Description", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, ""));
            this.txtDescrizione.ForeColor = System.Drawing.Color.Black;
            this.txtDescrizione.Location = new System.Drawing.Point(7, 32);
            this.txtDescrizione.Name = "txtDescrizione";
            this.txtDescrizione.PasswordChar = '\0';
            this.txtDescrizione.Size = new System.Drawing.Size(331, 18);
            this.txtDescrizione.TabIndex = 0;
            this.txtDescrizione.TabStop = false;
            this.txtDescrizione.TextBoxLabel = null;
            this.txtDescrizione.UseAutomaticValidator = true;
            // 
            // bindingDAL
            // 
            this.bindingDAL.DataSource = typeof(it.Soldevia.FX.TORRITRA.GIS.Theme);
            // 
            // thmGroupPanel3
            // 
            this.thmGroupPanel3.BackColor = System.Drawing.Color.Transparent;
            this.thmGroupPanel3.Controls.Add(this.thmHtmlLabel2);
            this.thmGroupPanel3.Controls.Add(this.chkSnap);
            this.thmGroupPanel3.Controls.Add(this.txtFilterCondition);
            this.thmGroupPanel3.Controls.Add(this.thmHtmlLabel1);
            this.thmGroupPanel3.Controls.Add(this.txtMaxScale);
            this.thmGroupPanel3.Controls.Add(this.txtMinScale);
            this.thmGroupPanel3.Controls.Add(this.thmHtmlLabel6);
            this.thmGroupPanel3.FontSize = 11F;
            this.thmGroupPanel3.ForeColor = System.Drawing.Color.Black;
            this.thmGroupPanel3.Image = null;
            this.thmGroupPanel3.Location = new System.Drawing.Point(12, 154);
            this.thmGroupPanel3.Name = "thmGroupPanel3";
            this.thmGroupPanel3.Padding = new System.Windows.Forms.Padding(3);
            this.thmGroupPanel3.ShowButton = false;
            this.thmGroupPanel3.Size = new System.Drawing.Size(345, 187);
            this.thmGroupPanel3.TabIndex = 15;
            this.thmGroupPanel3.Text = "Proprietà";
            // 
            // thmHtmlLabel2
            // 
            this.thmHtmlLabel2.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel2.FontSize = 11F;
            this.thmHtmlLabel2.ForeColor = System.Drawing.Color.FromArgb(31, 55, 111);
            this.thmHtmlLabel2.Location = new System.Drawing.Point(8, 58);
            this.thmHtmlLabel2.Name = "thmHtmlLabel2";
            this.thmHtmlLabel2.Size = new System.Drawing.Size(135, 20);
            this.thmHtmlLabel2.TabIndex = 16;
            this.thmHtmlLabel2.TabStop = false;
            this.thmHtmlLabel2.Text = "Attiva Snap";
            // 
            // chkSnap
            // 
            this.chkSnap.BackColor = System.Drawing.Color.Transparent;
            this.chkSnap.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkSnap.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingDAL, "Snap", true));
            this.chkSnap.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkSnap.Location = new System.Drawing.Point(149, 58);
            this.chkSnap.Name = "chkSnap";
            this.chkSnap.Size = new System.Drawing.Size(21, 18);
            this.chkSnap.TabIndex = 15;
            this.chkSnap.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtFilterCondition
            // 
            this.txtFilterCondition.BackColor = System.Drawing.Color.Transparent;
            this.txtFilterCondition.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingDAL, "FilterCondition", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, ""));
            this.txtFilterCondition.DefaultHeight = false;
            this.txtFilterCondition.ForeColor = System.Drawing.Color.Black;
            this.txtFilterCondition.Location = new System.Drawing.Point(8, 114);
            this.txtFilterCondition.Multiline = true;
            this.txtFilterCondition.Name = "txtFilterCondition";
            this.txtFilterCondition.PasswordChar = '\0';
            this.txtFilterCondition.Size = new System.Drawing.Size(331, 66);
            this.txtFilterCondition.TabIndex = 4;
            this.txtFilterCondition.TabStop = false;
            this.txtFilterCondition.TextBoxLabel = null;
            this.txtFilterCondition.UseAutomaticValidator = true;
            // 
            // thmHtmlLabel1
            // 
            this.thmHtmlLabel1.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel1.FontSize = 11F;
            this.thmHtmlLabel1.ForeColor = System.Drawing.Color.FromArgb(31, 55, 111);
            this.thmHtmlLabel1.Location = new System.Drawing.Point(8, 88);
            this.thmHtmlLabel1.Name = "thmHtmlLabel1";
            this.thmHtmlLabel1.Size = new System.Drawing.Size(96, 20);
            this.thmHtmlLabel1.TabIndex = 14;
            this.thmHtmlLabel1.TabStop = false;
            this.thmHtmlLabel1.Text = "Filtro";
            // 
            // txtMaxScale
            // 
            this.txtMaxScale.BackColor = System.Drawing.Color.Transparent;
            this.txtMaxScale.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingDAL, "MaxScale", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, ""));
            this.txtMaxScale.ForeColor = System.Drawing.Color.Black;
            this.txtMaxScale.FunctionKey = System.Windows.Forms.Keys.Return;
            this.txtMaxScale.Location = new System.Drawing.Point(249, 32);
            this.txtMaxScale.Name = "txtMaxScale";
            this.txtMaxScale.PasswordChar = '\0';
            this.txtMaxScale.Size = new System.Drawing.Size(89, 18);
            this.txtMaxScale.TabIndex = 2;
            this.txtMaxScale.TabStop = false;
            this.txtMaxScale.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMaxScale.TextBoxLabel = null;
            this.txtMaxScale.UseAutomaticValidator = true;
            this.txtMaxScale.ValidatorType = it.Soldevia.FX.Windows.Forms.eValidatorType.Numeric;
            // 
            // txtMinScale
            // 
            this.txtMinScale.BackColor = System.Drawing.Color.Transparent;
            this.txtMinScale.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingDAL, "MinScale", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, ""));
            this.txtMinScale.ForeColor = System.Drawing.Color.Black;
            this.txtMinScale.Location = new System.Drawing.Point(151, 32);
            this.txtMinScale.Name = "txtMinScale";
            this.txtMinScale.PasswordChar = '\0';
            this.txtMinScale.Size = new System.Drawing.Size(89, 18);
            this.txtMinScale.TabIndex = 1;
            this.txtMinScale.TabStop = false;
            this.txtMinScale.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMinScale.TextBoxLabel = null;
            this.txtMinScale.UseAutomaticValidator = true;
            this.txtMinScale.ValidatorType = it.Soldevia.FX.Windows.Forms.eValidatorType.Numeric;
            // 
            // thmHtmlLabel6
            // 
            this.thmHtmlLabel6.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel6.FontSize = 11F;
            this.thmHtmlLabel6.ForeColor = System.Drawing.Color.FromArgb(31, 55, 111);
            this.thmHtmlLabel6.Location = new System.Drawing.Point(8, 32);
            this.thmHtmlLabel6.Name = "thmHtmlLabel6";
            this.thmHtmlLabel6.Size = new System.Drawing.Size(135, 20);
            this.thmHtmlLabel6.TabIndex = 11;
            this.thmHtmlLabel6.TabStop = false;
            this.thmHtmlLabel6.Text = "Scala di Visibilità";
            // 
            // thmGroupPanel4
            // 
            this.thmGroupPanel4.BackColor = System.Drawing.Color.Transparent;
            this.thmGroupPanel4.Controls.Add(this.cmdEdit);
            this.thmGroupPanel4.Controls.Add(this.cmdSelectLevelMap);
            this.thmGroupPanel4.Controls.Add(this.imgLevelMap);
            this.thmGroupPanel4.Controls.Add(this.lblLevelName);
            this.thmGroupPanel4.FontSize = 11F;
            this.thmGroupPanel4.ForeColor = System.Drawing.Color.Black;
            this.thmGroupPanel4.Image = null;
            this.thmGroupPanel4.Location = new System.Drawing.Point(12, 75);
            this.thmGroupPanel4.Name = "thmGroupPanel4";
            this.thmGroupPanel4.Padding = new System.Windows.Forms.Padding(3);
            this.thmGroupPanel4.ShowButton = false;
            this.thmGroupPanel4.Size = new System.Drawing.Size(345, 68);
            this.thmGroupPanel4.TabIndex = 16;
            this.thmGroupPanel4.Text = "Livello/Mappa";
            // 
            // cmdEdit
            // 
            this.cmdEdit.BackColor = System.Drawing.Color.Transparent;
            this.cmdEdit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdEdit.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Edit;
            this.cmdEdit.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Size16;
            this.cmdEdit.Location = new System.Drawing.Point(288, 36);
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.Size = new System.Drawing.Size(23, 20);
            this.cmdEdit.TabIndex = 16;
            this.cmdEdit.UseVisualStyleBackColor = true;
            this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
            // 
            // cmdSelectLevelMap
            // 
            this.cmdSelectLevelMap.BackColor = System.Drawing.Color.Transparent;
            this.cmdSelectLevelMap.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdSelectLevelMap.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdSelectLevelMap.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.None;
            this.cmdSelectLevelMap.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Size16;
            this.cmdSelectLevelMap.Location = new System.Drawing.Point(315, 36);
            this.cmdSelectLevelMap.Name = "cmdSelectLevelMap";
            this.cmdSelectLevelMap.Size = new System.Drawing.Size(23, 20);
            this.cmdSelectLevelMap.TabIndex = 15;
            this.cmdSelectLevelMap.UseVisualStyleBackColor = true;
            this.cmdSelectLevelMap.Click += new System.EventHandler(this.cmdSelectLevelMap_Click);
            // 
            // imgLevelMap
            // 
            this.imgLevelMap.Location = new System.Drawing.Point(6, 29);
            this.imgLevelMap.Name = "imgLevelMap";
            this.imgLevelMap.Size = new System.Drawing.Size(32, 32);
            this.imgLevelMap.TabIndex = 14;
            this.imgLevelMap.TabStop = false;
            // 
            // lblLevelName
            // 
            this.lblLevelName.BackColor = System.Drawing.Color.Transparent;
            this.lblLevelName.FontSize = 11F;
            this.lblLevelName.ForeColor = System.Drawing.Color.FromArgb(31, 55, 111);
            this.lblLevelName.Location = new System.Drawing.Point(44, 36);
            this.lblLevelName.Name = "lblLevelName";
            this.lblLevelName.ShowHTML = true;
            this.lblLevelName.Size = new System.Drawing.Size(241, 20);
            this.lblLevelName.TabIndex = 13;
            this.lblLevelName.TabStop = false;
            // 
            // mnuSelectLevelMap
            // 
            this.mnuSelectLevelMap.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selezionaLivelloToolStripMenuItem,
            this.selezionaMappaToolStripMenuItem,
            this.modificaToolStripMenuItem});
            this.mnuSelectLevelMap.Name = "mnuSelectLevelMap";
            this.mnuSelectLevelMap.Size = new System.Drawing.Size(164, 70);
            this.mnuSelectLevelMap.TypeTheme = it.Soldevia.FX.Themes.Controls.ControlTypeTheme.Default;
            this.mnuSelectLevelMap.UserThemeElementName = null;
            // 
            // selezionaLivelloToolStripMenuItem
            // 
            this.selezionaLivelloToolStripMenuItem.Name = "selezionaLivelloToolStripMenuItem";
            this.selezionaLivelloToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.selezionaLivelloToolStripMenuItem.Text = "Seleziona Livello";
            this.selezionaLivelloToolStripMenuItem.Click += new System.EventHandler(this.selezionaLivelloToolStripMenuItem_Click);
            // 
            // selezionaMappaToolStripMenuItem
            // 
            this.selezionaMappaToolStripMenuItem.Name = "selezionaMappaToolStripMenuItem";
            this.selezionaMappaToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.selezionaMappaToolStripMenuItem.Text = "Seleziona Mappa";
            this.selezionaMappaToolStripMenuItem.Click += new System.EventHandler(this.selezionaMappaToolStripMenuItem_Click);
            // 
            // modificaToolStripMenuItem
            // 
            this.modificaToolStripMenuItem.Name = "modificaToolStripMenuItem";
            this.modificaToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.modificaToolStripMenuItem.Text = "Modifica";
            this.modificaToolStripMenuItem.Click += new System.EventHandler(this.modificaToolStripMenuItem_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.BackColor = System.Drawing.Color.Transparent;
            this.cmdOK.FontSize = 10F;
            this.cmdOK.ForeColor = System.Drawing.Color.Black;
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.OK;
            this.cmdOK.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Size16;
            this.cmdOK.Location = new System.Drawing.Point(12, 436);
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
            this.cmdAnnulla.BackColor = System.Drawing.Color.Transparent;
            this.cmdAnnulla.FontSize = 10F;
            this.cmdAnnulla.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdAnnulla.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAnnulla.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Cancel;
            this.cmdAnnulla.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Size16;
            this.cmdAnnulla.Location = new System.Drawing.Point(152, 436);
            this.cmdAnnulla.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.cmdAnnulla.Name = "cmdAnnulla";
            this.cmdAnnulla.Size = new System.Drawing.Size(120, 32);
            this.cmdAnnulla.TabIndex = 3;
            this.cmdAnnulla.Text = "Annulla";
            this.cmdAnnulla.UseVisualStyleBackColor = true;
            this.cmdAnnulla.Click += new System.EventHandler(this.cmdAnnulla_Click);
            // 
            // FormTheme
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(369, 479);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdAnnulla);
            this.Controls.Add(this.thmGroupPanel4);
            this.Controls.Add(this.thmGroupPanel3);
            this.Controls.Add(this.thmGroupPanel1);
            this.Controls.Add(this.thmGroupPanel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormTheme";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "Tema";
            this.Text = "Tema";
            this.TextHtml = "Tema";
            this.thmGroupPanel2.ResumeLayout(false);
            this.thmGroupPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).EndInit();
            this.thmGroupPanel3.ResumeLayout(false);
            this.thmGroupPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgLevelMap)).EndInit();
            this.mnuSelectLevelMap.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.BindingSource bindingDAL;
        private it.Soldevia.FX.Windows.Forms.ThmGroupPanel thmGroupPanel2;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel lblMBR;
        private it.Soldevia.FX.Windows.Forms.ThmGroupPanel thmGroupPanel1;
        private it.Soldevia.FX.Windows.Forms.ThmTextBox txtDescrizione;
        private it.Soldevia.FX.Windows.Forms.ThmGroupPanel thmGroupPanel3;
        private it.Soldevia.FX.Windows.Forms.ThmTextBox txtMaxScale;
        private it.Soldevia.FX.Windows.Forms.ThmTextBox txtMinScale;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel thmHtmlLabel6;
        private it.Soldevia.FX.Windows.Forms.ThmTextBox txtFilterCondition;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel thmHtmlLabel1;
        private it.Soldevia.FX.Windows.Forms.ThmGroupPanel thmGroupPanel4;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel lblLevelName;
        private System.Windows.Forms.PictureBox imgLevelMap;
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard cmdSelectLevelMap;
        private it.Soldevia.FX.Windows.Forms.ThmContextMenuStrip mnuSelectLevelMap;
        private System.Windows.Forms.ToolStripMenuItem selezionaLivelloToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selezionaMappaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modificaToolStripMenuItem;
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard cmdEdit;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel thmHtmlLabel2;
        private it.Soldevia.FX.Windows.Forms.ThmCheckBox chkSnap;
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard cmdOK;
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard cmdAnnulla;
    }
}
