namespace it.Soldevia.FX.TORRITRA.Forms
{
    partial class FormLevel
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cmdOK = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.cmdAnnulla = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.thmGroupPanel1 = new it.Soldevia.FX.Windows.Forms.ThmGroupPanel();
            this.cmdSelectLevel = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.lblLevelName = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.bindingDAL = new System.Windows.Forms.BindingSource(this.components);
            this.thmGroupPanel2 = new it.Soldevia.FX.Windows.Forms.ThmGroupPanel();
            this.cmdNewConnection = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.lblConnection = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.cmdSelectConnection = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.mnuConnection = new it.Soldevia.FX.Windows.Forms.ThmContextMenuStrip();
            this.geoTableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.mnuNewConnection = new it.Soldevia.FX.Windows.Forms.ThmContextMenuStrip();
            this.mnuItemAccess = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItemMySql = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItemSqlServer = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItemOracle = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItemWMS = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItemGeoFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItemCadFile = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdCreateIndex = new it.Soldevia.FX.Windows.Forms.ThmButton();
            this.mnuLevel = new it.Soldevia.FX.Windows.Forms.ThmContextMenuStrip();
            this.tableLayoutPanel1.SuspendLayout();
            this.thmGroupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).BeginInit();
            this.thmGroupPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.geoTableBindingSource)).BeginInit();
            this.mnuNewConnection.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(248)))));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.cmdOK, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmdAnnulla, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 303);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(16, 4, 16, 4);
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(369, 54);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // cmdOK
            // 
            this.cmdOK.BackColor = System.Drawing.Color.Transparent;
            this.cmdOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdOK.FontSize = 12F;
            this.cmdOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(55)))), ((int)(((byte)(111)))));
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Ok;
            this.cmdOK.Location = new System.Drawing.Point(19, 7);
            this.cmdOK.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(155, 40);
            this.cmdOK.TabIndex = 2;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdAnnulla
            // 
            this.cmdAnnulla.BackColor = System.Drawing.Color.Transparent;
            this.cmdAnnulla.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdAnnulla.FontSize = 12F;
            this.cmdAnnulla.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdAnnulla.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAnnulla.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Cancel;
            this.cmdAnnulla.Location = new System.Drawing.Point(194, 7);
            this.cmdAnnulla.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.cmdAnnulla.Name = "cmdAnnulla";
            this.cmdAnnulla.Size = new System.Drawing.Size(156, 40);
            this.cmdAnnulla.TabIndex = 3;
            this.cmdAnnulla.Text = "Annulla";
            this.cmdAnnulla.UseVisualStyleBackColor = true;
            this.cmdAnnulla.Click += new System.EventHandler(this.cmdAnnulla_Click);
            // 
            // thmGroupPanel1
            // 
            this.thmGroupPanel1.BackColor = System.Drawing.Color.Transparent;
            this.thmGroupPanel1.Controls.Add(this.cmdSelectLevel);
            this.thmGroupPanel1.Controls.Add(this.lblLevelName);
            this.thmGroupPanel1.FontSize = 11F;
            this.thmGroupPanel1.ForeColor = System.Drawing.Color.Black;
            this.thmGroupPanel1.Image = null;
            this.thmGroupPanel1.Location = new System.Drawing.Point(12, 77);
            this.thmGroupPanel1.Name = "thmGroupPanel1";
            this.thmGroupPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.thmGroupPanel1.ShowButton = false;
            this.thmGroupPanel1.Size = new System.Drawing.Size(345, 63);
            this.thmGroupPanel1.TabIndex = 12;
            this.thmGroupPanel1.TabStop = false;
            this.thmGroupPanel1.Text = "<b>Proprietà</b>";
            // 
            // cmdSelectLevel
            // 
            this.cmdSelectLevel.BackColor = System.Drawing.Color.Transparent;
            this.cmdSelectLevel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdSelectLevel.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdSelectLevel.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Search;
            this.cmdSelectLevel.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Size16;
            this.cmdSelectLevel.Location = new System.Drawing.Point(307, 32);
            this.cmdSelectLevel.Name = "cmdSelectLevel";
            this.cmdSelectLevel.Size = new System.Drawing.Size(34, 20);
            this.cmdSelectLevel.TabIndex = 7;
            this.cmdSelectLevel.UseVisualStyleBackColor = true;
            this.cmdSelectLevel.Click += new System.EventHandler(this.cmdSelectLevel_Click);
            // 
            // lblLevelName
            // 
            this.lblLevelName.BackColor = System.Drawing.Color.Transparent;
            this.lblLevelName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingDAL, "LevelName", true));
            this.lblLevelName.FontSize = 12F;
            this.lblLevelName.Location = new System.Drawing.Point(7, 32);
            this.lblLevelName.Name = "lblLevelName";
            this.lblLevelName.Size = new System.Drawing.Size(294, 20);
            this.lblLevelName.TabIndex = 0;
            this.lblLevelName.TabStop = false;
            // 
            // bindingDAL
            // 
            this.bindingDAL.DataSource = typeof(it.Soldevia.FX.TORRITRA.GIS.Level);
            // 
            // thmGroupPanel2
            // 
            this.thmGroupPanel2.BackColor = System.Drawing.Color.Transparent;
            this.thmGroupPanel2.Controls.Add(this.cmdNewConnection);
            this.thmGroupPanel2.Controls.Add(this.lblConnection);
            this.thmGroupPanel2.Controls.Add(this.cmdSelectConnection);
            this.thmGroupPanel2.FontSize = 11F;
            this.thmGroupPanel2.ForeColor = System.Drawing.Color.Black;
            this.thmGroupPanel2.Image = null;
            this.thmGroupPanel2.Location = new System.Drawing.Point(12, 8);
            this.thmGroupPanel2.Name = "thmGroupPanel2";
            this.thmGroupPanel2.Padding = new System.Windows.Forms.Padding(3);
            this.thmGroupPanel2.ShowButton = false;
            this.thmGroupPanel2.Size = new System.Drawing.Size(345, 63);
            this.thmGroupPanel2.TabIndex = 13;
            this.thmGroupPanel2.TabStop = false;
            this.thmGroupPanel2.Text = "<b>Connessione</b>";
            // 
            // cmdNewConnection
            // 
            this.cmdNewConnection.BackColor = System.Drawing.Color.Transparent;
            this.cmdNewConnection.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdNewConnection.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdNewConnection.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Add;
            this.cmdNewConnection.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Size16;
            this.cmdNewConnection.Location = new System.Drawing.Point(307, 32);
            this.cmdNewConnection.Name = "cmdNewConnection";
            this.cmdNewConnection.Size = new System.Drawing.Size(34, 20);
            this.cmdNewConnection.TabIndex = 9;
            this.cmdNewConnection.UseVisualStyleBackColor = true;
            this.cmdNewConnection.Click += new System.EventHandler(this.cmdNewConnection_Click);
            // 
            // lblConnection
            // 
            this.lblConnection.BackColor = System.Drawing.Color.Transparent;
            this.lblConnection.FontSize = 12F;
            this.lblConnection.Location = new System.Drawing.Point(7, 32);
            this.lblConnection.Name = "lblConnection";
            this.lblConnection.Size = new System.Drawing.Size(259, 20);
            this.lblConnection.TabIndex = 8;
            this.lblConnection.TabStop = false;
            // 
            // cmdSelectConnection
            // 
            this.cmdSelectConnection.BackColor = System.Drawing.Color.Transparent;
            this.cmdSelectConnection.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdSelectConnection.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdSelectConnection.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Search;
            this.cmdSelectConnection.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Size16;
            this.cmdSelectConnection.Location = new System.Drawing.Point(271, 32);
            this.cmdSelectConnection.Name = "cmdSelectConnection";
            this.cmdSelectConnection.Size = new System.Drawing.Size(34, 20);
            this.cmdSelectConnection.TabIndex = 7;
            this.cmdSelectConnection.UseVisualStyleBackColor = true;
            this.cmdSelectConnection.Click += new System.EventHandler(this.cmdSelectConnection_Click);
            // 
            // mnuConnection
            // 
            this.mnuConnection.Name = "mnuLevels";
            this.mnuConnection.Size = new System.Drawing.Size(61, 4);
            this.mnuConnection.TypeTheme = it.Soldevia.FX.Themes.Controls.ControlTypeTheme.Default;
            this.mnuConnection.UserThemeElementName = null;
            // 
            // geoTableBindingSource
            // 
            this.geoTableBindingSource.DataSource = typeof(it.Soldevia.FX.DAL.GeoTable);
            // 
            // mnuNewConnection
            // 
            this.mnuNewConnection.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuItemAccess,
            this.mnuItemMySql,
            this.mnuItemSqlServer,
            this.mnuItemOracle,
            this.toolStripMenuItem1,
            this.mnuItemWMS,
            this.mnuItemGeoFile,
            this.mnuItemCadFile});
            this.mnuNewConnection.Name = "mnuConnection";
            this.mnuNewConnection.Size = new System.Drawing.Size(194, 218);
            this.mnuNewConnection.TypeTheme = it.Soldevia.FX.Themes.Controls.ControlTypeTheme.Default;
            this.mnuNewConnection.UserThemeElementName = null;
            // 
            // mnuItemAccess
            // 
            this.mnuItemAccess.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuItemAccess.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuItemAccess.Name = "mnuItemAccess";
            this.mnuItemAccess.Size = new System.Drawing.Size(193, 24);
            this.mnuItemAccess.Tag = "it.Soldevia.FX.DAL.Access";
            this.mnuItemAccess.Text = "Access";
            this.mnuItemAccess.Click += new System.EventHandler(this.mnuNewConnectionItem_Click);
            // 
            // mnuItemMySql
            // 
            this.mnuItemMySql.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuItemMySql.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuItemMySql.Name = "mnuItemMySql";
            this.mnuItemMySql.Size = new System.Drawing.Size(193, 24);
            this.mnuItemMySql.Tag = "it.Soldevia.FX.DAL.MySql";
            this.mnuItemMySql.Text = "MySQL";
            this.mnuItemMySql.Click += new System.EventHandler(this.mnuNewConnectionItem_Click);
            // 
            // mnuItemSqlServer
            // 
            this.mnuItemSqlServer.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuItemSqlServer.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuItemSqlServer.Name = "mnuItemSqlServer";
            this.mnuItemSqlServer.Size = new System.Drawing.Size(193, 24);
            this.mnuItemSqlServer.Tag = "it.Soldevia.FX.DAL.SqlServer";
            this.mnuItemSqlServer.Text = "SqlServer";
            this.mnuItemSqlServer.Click += new System.EventHandler(this.mnuNewConnectionItem_Click);
            // 
            // mnuItemOracle
            // 
            this.mnuItemOracle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuItemOracle.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuItemOracle.Name = "mnuItemOracle";
            this.mnuItemOracle.Size = new System.Drawing.Size(193, 24);
            this.mnuItemOracle.Tag = "it.Soldevia.FX.DAL.Oracle";
            this.mnuItemOracle.Text = "Oracle";
            this.mnuItemOracle.Click += new System.EventHandler(this.mnuNewConnectionItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripMenuItem1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(193, 24);
            this.toolStripMenuItem1.Tag = "it.Soldevia.FX.DAL.Postgre";
            this.toolStripMenuItem1.Text = "Postgre";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.mnuNewConnectionItem_Click);
            // 
            // mnuItemWMS
            // 
            this.mnuItemWMS.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuItemWMS.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuItemWMS.Name = "mnuItemWMS";
            this.mnuItemWMS.Size = new System.Drawing.Size(193, 24);
            this.mnuItemWMS.Tag = "it.Soldevia.FX.DAL.WMS";
            this.mnuItemWMS.Text = "Servizio WMS";
            this.mnuItemWMS.Click += new System.EventHandler(this.mnuNewConnectionItem_Click);
            // 
            // mnuItemGeoFile
            // 
            this.mnuItemGeoFile.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuItemGeoFile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuItemGeoFile.Name = "mnuItemGeoFile";
            this.mnuItemGeoFile.Size = new System.Drawing.Size(193, 24);
            this.mnuItemGeoFile.Tag = "it.Soldevia.FX.DAL.GeoFile";
            this.mnuItemGeoFile.Text = "File Geografici";
            this.mnuItemGeoFile.Click += new System.EventHandler(this.mnuNewConnectionItem_Click);
            // 
            // mnuItemCadFile
            // 
            this.mnuItemCadFile.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuItemCadFile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuItemCadFile.Name = "mnuItemCadFile";
            this.mnuItemCadFile.Size = new System.Drawing.Size(193, 24);
            this.mnuItemCadFile.Tag = "it.Soldevia.FX.DAL.CadFile";
            this.mnuItemCadFile.Text = "File CAD";
            this.mnuItemCadFile.Click += new System.EventHandler(this.mnuNewConnectionItem_Click);
            // 
            // cmdCreateIndex
            // 
            this.cmdCreateIndex.BackColor = System.Drawing.Color.Transparent;
            this.cmdCreateIndex.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdCreateIndex.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCreateIndex.Location = new System.Drawing.Point(74, 184);
            this.cmdCreateIndex.Name = "cmdCreateIndex";
            this.cmdCreateIndex.Size = new System.Drawing.Size(220, 42);
            this.cmdCreateIndex.TabIndex = 16;
            this.cmdCreateIndex.Text = "CREA INDICI SPAZIALI";
            this.cmdCreateIndex.UseVisualStyleBackColor = true;
            this.cmdCreateIndex.Click += new System.EventHandler(this.cmdCreateIndex_Click);
            // 
            // mnuLevel
            // 
            this.mnuLevel.Name = "mnuLevels";
            this.mnuLevel.Size = new System.Drawing.Size(61, 4);
            this.mnuLevel.TypeTheme = it.Soldevia.FX.Themes.Controls.ControlTypeTheme.Default;
            this.mnuLevel.UserThemeElementName = null;
            // 
            // FormLevel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(369, 357);
            this.Controls.Add(this.cmdCreateIndex);
            this.Controls.Add(this.thmGroupPanel2);
            this.Controls.Add(this.thmGroupPanel1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLevel";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "Livello";
            this.Text = "Livello";
            this.TextHtml = "Livello";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.thmGroupPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).EndInit();
            this.thmGroupPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.geoTableBindingSource)).EndInit();
            this.mnuNewConnection.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard cmdOK;
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard cmdAnnulla;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.BindingSource bindingDAL;
        private it.Soldevia.FX.Windows.Forms.ThmGroupPanel thmGroupPanel1;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel lblLevelName;
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard cmdSelectLevel;
        private it.Soldevia.FX.Windows.Forms.ThmGroupPanel thmGroupPanel2;
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard cmdSelectConnection;
        private it.Soldevia.FX.Windows.Forms.ThmContextMenuStrip mnuConnection;
        private System.Windows.Forms.BindingSource geoTableBindingSource;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel lblConnection;
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard cmdNewConnection;
        private it.Soldevia.FX.Windows.Forms.ThmContextMenuStrip mnuNewConnection;
        private System.Windows.Forms.ToolStripMenuItem mnuItemAccess;
        private System.Windows.Forms.ToolStripMenuItem mnuItemMySql;
        private System.Windows.Forms.ToolStripMenuItem mnuItemSqlServer;
        private System.Windows.Forms.ToolStripMenuItem mnuItemOracle;
        private System.Windows.Forms.ToolStripMenuItem mnuItemGeoFile;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private it.Soldevia.FX.Windows.Forms.ThmButton cmdCreateIndex;
        private System.Windows.Forms.ToolStripMenuItem mnuItemWMS;
        private it.Soldevia.FX.Windows.Forms.ThmContextMenuStrip mnuLevel;
        private System.Windows.Forms.ToolStripMenuItem mnuItemCadFile;
    }
}
