namespace Nettuno2K {
    partial class FormGlobalSearch {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.thmToolStrip1 = new it.Soldevia.FX.Windows.Forms.ThmToolStrip();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.tsbOpen = new System.Windows.Forms.ToolStripButton();
            this.tsbDelete = new System.Windows.Forms.ToolStripButton();
            this.tsbPrint = new System.Windows.Forms.ToolStripButton();
            this.tsbGraphics = new System.Windows.Forms.ToolStripButton();
            this.tsbExport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbInvertSelection = new System.Windows.Forms.ToolStripButton();
            this.tsbRemoveSelected = new System.Windows.Forms.ToolStripButton();
            this.thmSplitContainer1 = new it.Soldevia.FX.Windows.Forms.ThmSplitContainer();
            this.dlvDAL = new it.Soldevia.FX.Windows.Forms.ListView.ThmDataListView();
            this.thmColClassDescription = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColLabelEntity = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.bindingDAL = new System.Windows.Forms.BindingSource(this.components);
            this.thmStatusStrip1 = new it.Soldevia.FX.Windows.Forms.ThmStatusStrip();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.saveFileGrid = new System.Windows.Forms.SaveFileDialog();
            this.lblTotali = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblSelected = new System.Windows.Forms.ToolStripStatusLabel();
            this.thmToolStrip1.SuspendLayout();
            this.thmSplitContainer1.Panel1.SuspendLayout();
            this.thmSplitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dlvDAL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).BeginInit();
            this.thmStatusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // thmToolStrip1
            // 
            this.thmToolStrip1.AutoSize = false;
            this.thmToolStrip1.GripMargin = new System.Windows.Forms.Padding(5);
            this.thmToolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.thmToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSave,
            this.tsbOpen,
            this.tsbDelete,
            this.tsbPrint,
            this.tsbGraphics,
            this.tsbExport,
            this.toolStripSeparator1,
            this.tsbInvertSelection,
            this.tsbRemoveSelected});
            this.thmToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.thmToolStrip1.Name = "thmToolStrip1";
            this.thmToolStrip1.Padding = new System.Windows.Forms.Padding(1);
            this.thmToolStrip1.Size = new System.Drawing.Size(644, 40);
            this.thmToolStrip1.TabIndex = 2;
            this.thmToolStrip1.TypeTheme = it.Soldevia.FX.Themes.Controls.ControlTypeTheme.Default;
            this.thmToolStrip1.UserThemeElementName = null;
            // 
            // tsbSave
            // 
            this.tsbSave.AutoSize = false;
            this.tsbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSave.Image = global::Nettuno2K.Properties.Resources.Save_Record_48;
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(38, 36);
            this.tsbSave.Text = "SALVA LE MODIFICHE";
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // tsbOpen
            // 
            this.tsbOpen.AutoSize = false;
            this.tsbOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOpen.Image = global::Nettuno2K.Properties.Resources.Open_Record_48;
            this.tsbOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOpen.Name = "tsbOpen";
            this.tsbOpen.Size = new System.Drawing.Size(38, 36);
            this.tsbOpen.Text = "APRI L'ELEMENTO SELEZIONATO";
            this.tsbOpen.Click += new System.EventHandler(this.tsbOpen_Click);
            // 
            // tsbDelete
            // 
            this.tsbDelete.AutoSize = false;
            this.tsbDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDelete.Image = global::Nettuno2K.Properties.Resources.Delete_Record_48;
            this.tsbDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDelete.Name = "tsbDelete";
            this.tsbDelete.Size = new System.Drawing.Size(38, 36);
            this.tsbDelete.Text = "ELIMINA";
            this.tsbDelete.Click += new System.EventHandler(this.tsbDelete_Click);
            // 
            // tsbPrint
            // 
            this.tsbPrint.AutoSize = false;
            this.tsbPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPrint.Image = global::Nettuno2K.Properties.Resources.Printer_48;
            this.tsbPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPrint.Name = "tsbPrint";
            this.tsbPrint.Size = new System.Drawing.Size(38, 36);
            this.tsbPrint.Text = "STAMPA";
            this.tsbPrint.Click += new System.EventHandler(this.tsbPrint_Click);
            // 
            // tsbGraphics
            // 
            this.tsbGraphics.AutoSize = false;
            this.tsbGraphics.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbGraphics.Image = global::Nettuno2K.Properties.Resources.Report_48;
            this.tsbGraphics.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbGraphics.Name = "tsbGraphics";
            this.tsbGraphics.Size = new System.Drawing.Size(38, 36);
            this.tsbGraphics.Text = "CREA UN GRAFICO";
            this.tsbGraphics.Click += new System.EventHandler(this.tsbGraphics_Click);
            // 
            // tsbExport
            // 
            this.tsbExport.AutoSize = false;
            this.tsbExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbExport.Image = global::Nettuno2K.Properties.Resources.Export_Table_48;
            this.tsbExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExport.Name = "tsbExport";
            this.tsbExport.Size = new System.Drawing.Size(38, 36);
            this.tsbExport.Text = "ESPORTA I DATI";
            this.tsbExport.Click += new System.EventHandler(this.tsbExport_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 38);
            // 
            // tsbInvertSelection
            // 
            this.tsbInvertSelection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbInvertSelection.Image = global::Nettuno2K.Properties.Resources.Invert_Selection_48;
            this.tsbInvertSelection.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbInvertSelection.Name = "tsbInvertSelection";
            this.tsbInvertSelection.Size = new System.Drawing.Size(36, 35);
            this.tsbInvertSelection.Text = "INVERTI SELEZIONE";
            this.tsbInvertSelection.Click += new System.EventHandler(this.tsbInvertSelection_Click);
            // 
            // tsbRemoveSelected
            // 
            this.tsbRemoveSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRemoveSelected.Image = global::Nettuno2K.Properties.Resources.Remove_Row_48;
            this.tsbRemoveSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRemoveSelected.Name = "tsbRemoveSelected";
            this.tsbRemoveSelected.Size = new System.Drawing.Size(36, 35);
            this.tsbRemoveSelected.Text = "RIMUOVI LE RIGHE SELEZIONATE";
            this.tsbRemoveSelected.Click += new System.EventHandler(this.tsbRemoveSelected_Click);
            // 
            // thmSplitContainer1
            // 
            this.thmSplitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.thmSplitContainer1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(248)))));
            this.thmSplitContainer1.ForeColor = System.Drawing.Color.Black;
            this.thmSplitContainer1.Location = new System.Drawing.Point(6, 45);
            this.thmSplitContainer1.Name = "thmSplitContainer1";
            // 
            // thmSplitContainer1.Panel1
            // 
            this.thmSplitContainer1.Panel1.Controls.Add(this.dlvDAL);
            this.thmSplitContainer1.Size = new System.Drawing.Size(632, 342);
            this.thmSplitContainer1.SplitterDistance = 453;
            this.thmSplitContainer1.SplitterWidth = 8;
            this.thmSplitContainer1.TabIndex = 3;
            // 
            // dlvDAL
            // 
            this.dlvDAL.AllColumns.Add(this.thmColClassDescription);
            this.dlvDAL.AllColumns.Add(this.thmColLabelEntity);
            this.dlvDAL.AllowColumnReorder = true;
            this.dlvDAL.AlternateRowBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(234)))), ((int)(((byte)(236)))));
            this.dlvDAL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(248)))));
            this.dlvDAL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dlvDAL.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.thmColClassDescription,
            this.thmColLabelEntity});
            this.dlvDAL.DataSourceHeader = this.bindingDAL;
            this.dlvDAL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dlvDAL.FontSize = 9F;
            this.dlvDAL.ForeColor = System.Drawing.Color.Black;
            this.dlvDAL.FullRowSelect = true;
            this.dlvDAL.HighlightBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(196)))), ((int)(((byte)(207)))));
            this.dlvDAL.HighlightForegroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.dlvDAL.Location = new System.Drawing.Point(0, 0);
            this.dlvDAL.Name = "dlvDAL";
            this.dlvDAL.RowHeight = 28;
            this.dlvDAL.SelectedColumnTint = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.dlvDAL.ShowGroups = false;
            this.dlvDAL.ShowImagesOnSubItems = true;
            this.dlvDAL.ShowItemToolTips = true;
            this.dlvDAL.Size = new System.Drawing.Size(453, 342);
            this.dlvDAL.TabIndex = 0;
            this.dlvDAL.UseCompatibleStateImageBehavior = false;
            this.dlvDAL.View = System.Windows.Forms.View.Details;
            this.dlvDAL.VirtualMode = true;
            this.dlvDAL.ItemDoubleClick += new it.Soldevia.FX.Windows.Forms.ListView.ItemDoubleClickEventHandler(this.dlvDAL_ItemDoubleClick);
            this.dlvDAL.SelectionChanged += new System.EventHandler(this.dlvDAL_SelectionChanged);
            this.dlvDAL.SelectedIndexChanged += new System.EventHandler(this.dlvDAL_SelectedIndexChanged);
            // 
            // thmColClassDescription
            // 
            this.thmColClassDescription.AspectName = "ClassDescription";
            this.thmColClassDescription.IsEditable = false;
            this.thmColClassDescription.Name = "thmColClassDescription";
            this.thmColClassDescription.Text = "Oggetto";
            this.thmColClassDescription.Width = 150;
            // 
            // thmColLabelEntity
            // 
            this.thmColLabelEntity.AspectName = "LabelEntity";
            this.thmColLabelEntity.IsEditable = false;
            this.thmColLabelEntity.Name = "thmColLabelEntity";
            this.thmColLabelEntity.Text = "Descrizione";
            this.thmColLabelEntity.Width = 270;
            // 
            // bindingDAL
            // 
            this.bindingDAL.DataSource = typeof(it.Soldevia.FX.DAL.IDalItem);
            // 
            // thmStatusStrip1
            // 
            this.thmStatusStrip1.GripMargin = new System.Windows.Forms.Padding(5);
            this.thmStatusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblTotali,
            this.lblSelected});
            this.thmStatusStrip1.Location = new System.Drawing.Point(0, 390);
            this.thmStatusStrip1.Name = "thmStatusStrip1";
            this.thmStatusStrip1.Size = new System.Drawing.Size(644, 22);
            this.thmStatusStrip1.TabIndex = 6;
            this.thmStatusStrip1.Text = "thmStatusStrip1";
            this.thmStatusStrip1.TypeTheme = it.Soldevia.FX.Themes.Controls.ControlTypeTheme.Default;
            this.thmStatusStrip1.UserThemeElementName = null;
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.DataPropertyName = "ClassImage";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.NullValue = null;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImageColumn1.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewImageColumn1.HeaderText = "";
            this.dataGridViewImageColumn1.MinimumWidth = 48;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.Width = 48;
            // 
            // saveFileGrid
            // 
            this.saveFileGrid.Filter = "File Excel|*.xls|File HTML|*.html";
            // 
            // lblTotali
            // 
            this.lblTotali.Name = "lblTotali";
            this.lblTotali.Size = new System.Drawing.Size(0, 17);
            // 
            // lblSelected
            // 
            this.lblSelected.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblSelected.Name = "lblSelected";
            this.lblSelected.Size = new System.Drawing.Size(0, 17);
            // 
            // FormGlobalSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(644, 412);
            this.Controls.Add(this.thmStatusStrip1);
            this.Controls.Add(this.thmSplitContainer1);
            this.Controls.Add(this.thmToolStrip1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGlobalSearch";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "Ricerca Generica";
            this.Text = "Ricerca Generica";
            this.TextHtml = "Ricerca Generica";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this._FormClosing);
            this.thmToolStrip1.ResumeLayout(false);
            this.thmToolStrip1.PerformLayout();
            this.thmSplitContainer1.Panel1.ResumeLayout(false);
            this.thmSplitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dlvDAL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).EndInit();
            this.thmStatusStrip1.ResumeLayout(false);
            this.thmStatusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.BindingSource bindingDAL;
        private it.Soldevia.FX.Windows.Forms.ThmToolStrip thmToolStrip1;
        private it.Soldevia.FX.Windows.Forms.ThmSplitContainer thmSplitContainer1;
        private System.Windows.Forms.ToolStripButton tsbSave;
        private System.Windows.Forms.ToolStripButton tsbOpen;
        private System.Windows.Forms.ToolStripButton tsbDelete;
        private System.Windows.Forms.ToolStripButton tsbPrint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbExport;
        private System.Windows.Forms.ToolStripButton tsbGraphics;
        private it.Soldevia.FX.Windows.Forms.ThmStatusStrip thmStatusStrip1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.ToolStripButton tsbRemoveSelected;
        private System.Windows.Forms.ToolStripButton tsbInvertSelection;
        private System.Windows.Forms.SaveFileDialog saveFileGrid;
        private it.Soldevia.FX.Windows.Forms.ListView.ThmDataListView dlvDAL;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColClassDescription;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColLabelEntity;
        private System.Windows.Forms.ToolStripStatusLabel lblTotali;
        private System.Windows.Forms.ToolStripStatusLabel lblSelected;
    }
}
