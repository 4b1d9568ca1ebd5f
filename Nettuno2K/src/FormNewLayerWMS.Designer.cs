namespace Nettuno2K
{
    partial class FormNewLayerWMS
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdOK = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.cmdAnnulla = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.panel1 = new it.Soldevia.FX.Windows.Forms.ThmPanel();
            this.btnConnect = new it.Soldevia.FX.Windows.Forms.ThmButton();
            this.thmHtmlLabel1 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.txtIndirizzoWMS = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
            this.thmPanel1 = new it.Soldevia.FX.Windows.Forms.ThmPanel();
            this.dlvGeoTables = new it.Soldevia.FX.Windows.Forms.ListView.ThmDataListView();
            this.thmColName = ((it.Soldevia.FX.Windows.Forms.ListView.OLVColumn)(new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn()));
            this.btnFavorites = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.btnSaveFavorites = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.thmHtmlLabel2 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.txtDescrizione = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
            this.cmsFavoritesWMS = new it.Soldevia.FX.Windows.Forms.ThmContextMenuStrip();
            this.panel1.SuspendLayout();
            this.thmPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dlvGeoTables)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOK.BackColor = System.Drawing.Color.Transparent;
            this.cmdOK.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.OK;
            this.cmdOK.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize._2em;
            this.cmdOK.Location = new System.Drawing.Point(9, 432);
            this.cmdOK.Margin = new System.Windows.Forms.Padding(3, 3, 8, 3);
            this.cmdOK.MaximumSize = new System.Drawing.Size(167, 40);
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
            this.cmdAnnulla.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Annulla;
            this.cmdAnnulla.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize._2em;
            this.cmdAnnulla.Location = new System.Drawing.Point(145, 432);
            this.cmdAnnulla.Margin = new System.Windows.Forms.Padding(8, 3, 3, 3);
            this.cmdAnnulla.MaximumSize = new System.Drawing.Size(167, 40);
            this.cmdAnnulla.Name = "cmdAnnulla";
            this.cmdAnnulla.Size = new System.Drawing.Size(120, 32);
            this.cmdAnnulla.TabIndex = 3;
            this.cmdAnnulla.Text = "Annulla";
            this.cmdAnnulla.UseVisualStyleBackColor = true;
            this.cmdAnnulla.Click += new System.EventHandler(this.cmdAnnulla_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.thmHtmlLabel2);
            this.panel1.Controls.Add(this.txtDescrizione);
            this.panel1.Controls.Add(this.btnSaveFavorites);
            this.panel1.Controls.Add(this.btnFavorites);
            this.panel1.Controls.Add(this.btnConnect);
            this.panel1.Controls.Add(this.thmHtmlLabel1);
            this.panel1.Controls.Add(this.txtIndirizzoWMS);
            this.panel1.Location = new System.Drawing.Point(9, 9);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(3);
            this.panel1.Size = new System.Drawing.Size(513, 136);
            this.panel1.TabIndex = 6;
            // 
            // btnConnect
            // 
            this.btnConnect.BackColor = System.Drawing.Color.Transparent;
            this.btnConnect.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnConnect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnConnect.Location = new System.Drawing.Point(37, 107);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(100, 23);
            this.btnConnect.TabIndex = 2;
            this.btnConnect.Text = "Connetti";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // thmHtmlLabel1
            // 
            this.thmHtmlLabel1.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel1.Location = new System.Drawing.Point(37, 57);
            this.thmHtmlLabel1.Name = "thmHtmlLabel1";
            this.thmHtmlLabel1.Size = new System.Drawing.Size(299, 20);
            this.thmHtmlLabel1.TabIndex = 1;
            this.thmHtmlLabel1.TabStop = false;
            this.thmHtmlLabel1.Text = "Indirizzo del server";
            // 
            // txtIndirizzoWMS
            // 
            this.txtIndirizzoWMS.BackColor = System.Drawing.Color.Transparent;
            this.txtIndirizzoWMS.ForeColor = System.Drawing.Color.Black;
            this.txtIndirizzoWMS.Location = new System.Drawing.Point(37, 83);
            this.txtIndirizzoWMS.Name = "txtIndirizzoWMS";
            this.txtIndirizzoWMS.PasswordChar = '\0';
            this.txtIndirizzoWMS.Size = new System.Drawing.Size(467, 20);
            this.txtIndirizzoWMS.TabIndex = 0;
            this.txtIndirizzoWMS.TabStop = false;
            this.txtIndirizzoWMS.UseAutomaticValidator = true;
            // 
            // thmPanel1
            // 
            this.thmPanel1.BackColor = System.Drawing.Color.Transparent;
            this.thmPanel1.Controls.Add(this.dlvGeoTables);
            this.thmPanel1.Location = new System.Drawing.Point(9, 151);
            this.thmPanel1.Name = "thmPanel1";
            this.thmPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.thmPanel1.Size = new System.Drawing.Size(512, 275);
            this.thmPanel1.TabIndex = 7;
            // 
            // dlvGeoTables
            // 
            this.dlvGeoTables.AllColumns.Add(this.thmColName);
            this.dlvGeoTables.AllowColumnReorder = true;
            this.dlvGeoTables.AlternateRowBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(234)))), ((int)(((byte)(236)))));
            this.dlvGeoTables.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(248)))));
            this.dlvGeoTables.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dlvGeoTables.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.thmColName,});
            this.dlvGeoTables.Cursor = System.Windows.Forms.Cursors.Default;
            this.dlvGeoTables.DataSourceHeader = null;
            this.dlvGeoTables.FontSize = 11F;
            this.dlvGeoTables.ForeColor = System.Drawing.Color.Black;
            this.dlvGeoTables.FullRowSelect = true;
            this.dlvGeoTables.HideSelection = false;
            this.dlvGeoTables.HighlightBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(196)))), ((int)(((byte)(207)))));
            this.dlvGeoTables.HighlightForegroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.dlvGeoTables.Location = new System.Drawing.Point(6, 6);
            this.dlvGeoTables.MultiSelect = false;
            this.dlvGeoTables.Name = "dlvGeoTables";
            this.dlvGeoTables.SelectedColumnTint = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.dlvGeoTables.ShowGroups = false;
            this.dlvGeoTables.ShowImagesOnSubItems = true;
            this.dlvGeoTables.ShowItemToolTips = true;
            this.dlvGeoTables.Size = new System.Drawing.Size(498, 263);
            this.dlvGeoTables.TabIndex = 1;
            this.dlvGeoTables.TintSortColumn = false;
            this.dlvGeoTables.UseCompatibleStateImageBehavior = false;
            this.dlvGeoTables.VirtualMode = true;
            // 
            // thmColName
            // 
            this.thmColName.AspectName = "TableName";
            this.thmColName.FillsFreeSpace = true;
            this.thmColName.IsEditable = false;
            this.thmColName.IsTileViewColumn = true;
            this.thmColName.Text = "Livelli";
            this.thmColName.Width = 120;
            // 
            // btnFavorites
            // 
            this.btnFavorites.BackColor = System.Drawing.Color.Transparent;
            this.btnFavorites.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnFavorites.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFavorites.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Folder;
            this.btnFavorites.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize._2em;
            this.btnFavorites.Location = new System.Drawing.Point(6, 83);
            this.btnFavorites.Name = "btnFavorites";
            this.btnFavorites.Size = new System.Drawing.Size(25, 20);
            this.btnFavorites.TabIndex = 3;
            this.btnFavorites.UseVisualStyleBackColor = true;
            this.btnFavorites.Click += new System.EventHandler(this.btnFavorites_Click);
            // 
            // btnSaveFavorites
            // 
            this.btnSaveFavorites.BackColor = System.Drawing.Color.Transparent;
            this.btnSaveFavorites.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSaveFavorites.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSaveFavorites.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Help;
            this.btnSaveFavorites.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize._2em;
            this.btnSaveFavorites.Location = new System.Drawing.Point(6, 33);
            this.btnSaveFavorites.Name = "btnSaveFavorites";
            this.btnSaveFavorites.Size = new System.Drawing.Size(25, 20);
            this.btnSaveFavorites.TabIndex = 4;
            this.btnSaveFavorites.UseVisualStyleBackColor = true;
            this.btnSaveFavorites.Click += new System.EventHandler(this.btnSaveFavorites_Click);
            // 
            // thmHtmlLabel2
            // 
            this.thmHtmlLabel2.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel2.Location = new System.Drawing.Point(37, 7);
            this.thmHtmlLabel2.Name = "thmHtmlLabel2";
            this.thmHtmlLabel2.Size = new System.Drawing.Size(299, 20);
            this.thmHtmlLabel2.TabIndex = 6;
            this.thmHtmlLabel2.TabStop = false;
            this.thmHtmlLabel2.Text = "Descrizione";
            // 
            // txtDescrizione
            // 
            this.txtDescrizione.BackColor = System.Drawing.Color.Transparent;
            this.txtDescrizione.ForeColor = System.Drawing.Color.Black;
            this.txtDescrizione.Location = new System.Drawing.Point(37, 33);
            this.txtDescrizione.Name = "txtDescrizione";
            this.txtDescrizione.PasswordChar = '\0';
            this.txtDescrizione.Size = new System.Drawing.Size(299, 20);
            this.txtDescrizione.TabIndex = 5;
            this.txtDescrizione.TabStop = false;
            this.txtDescrizione.UseAutomaticValidator = true;
            // 
            // cmsFavoritesWMS
            // 
            this.cmsFavoritesWMS.Name = "cmsCoordinateSystem";
            this.cmsFavoritesWMS.Size = new System.Drawing.Size(153, 26);
            this.cmsFavoritesWMS.TypeTheme = it.Soldevia.FX.Themes.Controls.ControlTypeTheme.Standard;
            this.cmsFavoritesWMS.UserThemeElementName = null;
            // 
            // FormNewLayerWMS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(534, 473);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.thmPanel1);
            this.Controls.Add(this.cmdAnnulla);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNewLayerWMS";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "Nuovo Livello WMS";
            this.Text = "Nuovo Livello WMS";
            this.TextHtml = "Nuovo Livello WMS";
            this.panel1.ResumeLayout(false);
            this.thmPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dlvGeoTables)).EndInit();
            this.ResumeLayout(false);

        }

        
        #endregion

        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard cmdOK;
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard cmdAnnulla;
        private it.Soldevia.FX.Windows.Forms.ThmPanel panel1;
        private it.Soldevia.FX.Windows.Forms.ThmPanel thmPanel1;
        private it.Soldevia.FX.Windows.Forms.ThmTextBox txtIndirizzoWMS;
        private it.Soldevia.FX.Windows.Forms.ThmButton btnConnect;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel thmHtmlLabel1;
        private it.Soldevia.FX.Windows.Forms.ListView.ThmDataListView dlvGeoTables;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColName;
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard btnFavorites;
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard btnSaveFavorites;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel thmHtmlLabel2;
        private it.Soldevia.FX.Windows.Forms.ThmTextBox txtDescrizione;
        private it.Soldevia.FX.Windows.Forms.ThmContextMenuStrip cmsFavoritesWMS;
         
    }
}
