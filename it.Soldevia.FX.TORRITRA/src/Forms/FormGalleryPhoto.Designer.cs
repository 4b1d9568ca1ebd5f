namespace it.Soldevia.FX.TORRITRA.Forms
{
    partial class FormGalleryPhoto
    {
        #region Codice generato da Progettazione Windows Form

        private void InitializeComponent()
        {
            this.thmToolStrip1 = new it.Soldevia.FX.Windows.Forms.ThmToolStrip();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.tsbOpen = new System.Windows.Forms.ToolStripButton();
            this.tsbNewItem = new System.Windows.Forms.ToolStripButton();
            this.tsbDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbPrint = new System.Windows.Forms.ToolStripButton();
            this.tsbGraphics = new System.Windows.Forms.ToolStripButton();
            this.tsbExport = new System.Windows.Forms.ToolStripButton();
            this.btnOpenReport = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbInvertSelection = new System.Windows.Forms.ToolStripButton();
            this.tsbRemoveSelected = new System.Windows.Forms.ToolStripButton();
            this.tsbZoomRecord = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.saveFileGrid = new System.Windows.Forms.SaveFileDialog();
            this.thmPhotoGallery1 = new it.Soldevia.FX.Windows.Forms.ThmPhotoGallery();
            this.thmStatusStrip1 = new it.Soldevia.FX.Windows.Forms.ThmStatusStrip();
            this.lblDescription = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblData = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblCoordinate = new System.Windows.Forms.ToolStripStatusLabel();
            this.thmToolStrip1.SuspendLayout();
            this.thmStatusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // thmToolStrip1
            // 
            this.thmToolStrip1.GripMargin = new System.Windows.Forms.Padding(2, 5, 5, 5);
            this.thmToolStrip1.ImageScalingSize = new System.Drawing.Size(30, 30);
            this.thmToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSave,
            this.tsbOpen,
            this.tsbNewItem,
            this.tsbDelete,
            this.toolStripSeparator2,
            this.tsbPrint,
            this.tsbGraphics,
            this.tsbExport,
            this.btnOpenReport,
            this.toolStripSeparator1,
            this.tsbInvertSelection,
            this.tsbRemoveSelected,
            this.tsbZoomRecord,
            this.toolStripSeparator3});
            this.thmToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.thmToolStrip1.Name = "thmToolStrip1";
            this.thmToolStrip1.Size = new System.Drawing.Size(908, 37);
            this.thmToolStrip1.TabIndex = 2;
            this.thmToolStrip1.TypeTheme = it.Soldevia.FX.Themes.Controls.ControlTypeTheme.Default;
            this.thmToolStrip1.UserThemeElementName = null;
            // 
            // tsbSave
            // 
            this.tsbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSave.Image = global::it.Soldevia.FX.TORRITRA.Properties.Resources.Save_Record_48;
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(34, 34);
            this.tsbSave.Text = "SALVA LE MODIFICHE EFFETTUATE";
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // tsbOpen
            // 
            this.tsbOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOpen.Image = global::it.Soldevia.FX.TORRITRA.Properties.Resources.Open_Record_48;
            this.tsbOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOpen.Name = "tsbOpen";
            this.tsbOpen.Size = new System.Drawing.Size(34, 34);
            this.tsbOpen.Text = "APRI L'ELEMENTO SELEZIONATO";
            this.tsbOpen.Click += new System.EventHandler(this.tsbOpen_Click);
            // 
            // tsbNewItem
            // 
            this.tsbNewItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNewItem.Image = global::it.Soldevia.FX.TORRITRA.Properties.Resources.Add_Record_48;
            this.tsbNewItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNewItem.Name = "tsbNewItem";
            this.tsbNewItem.Size = new System.Drawing.Size(34, 34);
            this.tsbNewItem.Text = "AGGIUNGI UN NUOVO ELEMENTO";
            this.tsbNewItem.Click += new System.EventHandler(this.tsbNewItem_Click);
            // 
            // tsbDelete
            // 
            this.tsbDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDelete.Image = global::it.Soldevia.FX.TORRITRA.Properties.Resources.Delete_Record_48;
            this.tsbDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDelete.Name = "tsbDelete";
            this.tsbDelete.Size = new System.Drawing.Size(34, 34);
            this.tsbDelete.Text = "ELIMINA LE RIGHE SELEZIONATE DAL DB";
            this.tsbDelete.Click += new System.EventHandler(this.tsbDelete_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 37);
            this.toolStripSeparator2.Visible = false;
            // 
            // tsbPrint
            // 
            this.tsbPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPrint.Image = global::it.Soldevia.FX.TORRITRA.Properties.Resources.Printer_48;
            this.tsbPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPrint.Name = "tsbPrint";
            this.tsbPrint.Size = new System.Drawing.Size(34, 34);
            this.tsbPrint.Text = "STAMPA";
            this.tsbPrint.Visible = false;
            this.tsbPrint.Click += new System.EventHandler(this.tsbPrint_Click);
            // 
            // tsbGraphics
            // 
            this.tsbGraphics.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbGraphics.Image = global::it.Soldevia.FX.TORRITRA.Properties.Resources.Report_48;
            this.tsbGraphics.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbGraphics.Name = "tsbGraphics";
            this.tsbGraphics.Size = new System.Drawing.Size(34, 34);
            this.tsbGraphics.Text = "CREA UN GRAFICO";
            this.tsbGraphics.Visible = false;
            this.tsbGraphics.Click += new System.EventHandler(this.tsbGraphics_Click);
            // 
            // tsbExport
            // 
            this.tsbExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbExport.Image = global::it.Soldevia.FX.TORRITRA.Properties.Resources.Export_Table_48;
            this.tsbExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExport.Name = "tsbExport";
            this.tsbExport.Size = new System.Drawing.Size(34, 34);
            this.tsbExport.Text = "ESPORTA I DATI";
            this.tsbExport.Visible = false;
            this.tsbExport.Click += new System.EventHandler(this.tsbExport_Click);
            // 
            // btnOpenReport
            // 
            this.btnOpenReport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnOpenReport.Image = global::it.Soldevia.FX.TORRITRA.Properties.Resources.OpenReport;
            this.btnOpenReport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOpenReport.Name = "btnOpenReport";
            this.btnOpenReport.Size = new System.Drawing.Size(46, 34);
            this.btnOpenReport.Text = "Apri Report";
            this.btnOpenReport.Visible = false;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 37);
            // 
            // tsbInvertSelection
            // 
            this.tsbInvertSelection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbInvertSelection.Image = global::it.Soldevia.FX.TORRITRA.Properties.Resources.Invert_Selection_48;
            this.tsbInvertSelection.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbInvertSelection.Name = "tsbInvertSelection";
            this.tsbInvertSelection.Size = new System.Drawing.Size(34, 34);
            this.tsbInvertSelection.Text = "INVERTI SELEZIONE";
            this.tsbInvertSelection.Visible = false;
            // 
            // tsbRemoveSelected
            // 
            this.tsbRemoveSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRemoveSelected.Image = global::it.Soldevia.FX.TORRITRA.Properties.Resources.Remove_Row_48;
            this.tsbRemoveSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRemoveSelected.Name = "tsbRemoveSelected";
            this.tsbRemoveSelected.Size = new System.Drawing.Size(34, 34);
            this.tsbRemoveSelected.Text = "RIMUOVI LE RIGHE SELEZIONATE";
            this.tsbRemoveSelected.Visible = false;
            // 
            // tsbZoomRecord
            // 
            this.tsbZoomRecord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoomRecord.Image = global::it.Soldevia.FX.TORRITRA.Properties.Resources.ZoomRecord;
            this.tsbZoomRecord.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoomRecord.Name = "tsbZoomRecord";
            this.tsbZoomRecord.Size = new System.Drawing.Size(34, 34);
            this.tsbZoomRecord.Text = "Zoom sull'entità selezionata";
            this.tsbZoomRecord.Click += new System.EventHandler(this.tsbZoomRecord_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 37);
            // 
            // saveFileGrid
            // 
            this.saveFileGrid.Filter = "File Excel|*.xls|File HTML|*.html";
            // 
            // thmPhotoGallery1
            // 
            this.thmPhotoGallery1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.thmPhotoGallery1.BackColor = System.Drawing.Color.Transparent;
            this.thmPhotoGallery1.ControlBackground = System.Drawing.Color.Transparent;
            this.thmPhotoGallery1.Location = new System.Drawing.Point(0, 40);
            this.thmPhotoGallery1.Name = "thmPhotoGallery1";
            this.thmPhotoGallery1.Size = new System.Drawing.Size(908, 465);
            this.thmPhotoGallery1.TabIndex = 7;
            this.thmPhotoGallery1.ThumbsStripLocation = it.Soldevia.FX.Windows.Forms.ThmPhotoGallery.StripLocation.Bottom;
            this.thmPhotoGallery1.SelectionChanged += new System.EventHandler(this.thmPhotoGallery1_SelectionChanged);
            // 
            // thmStatusStrip1
            // 
            this.thmStatusStrip1.BackColor = System.Drawing.Color.Black;
            this.thmStatusStrip1.GripMargin = new System.Windows.Forms.Padding(5);
            this.thmStatusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblDescription,
            this.lblData,
            this.lblCoordinate});
            this.thmStatusStrip1.Location = new System.Drawing.Point(0, 508);
            this.thmStatusStrip1.Name = "thmStatusStrip1";
            this.thmStatusStrip1.Size = new System.Drawing.Size(908, 22);
            this.thmStatusStrip1.TabIndex = 8;
            this.thmStatusStrip1.Text = "thmStatusStrip1";
            this.thmStatusStrip1.TypeTheme = it.Soldevia.FX.Themes.Controls.ControlTypeTheme.Default;
            this.thmStatusStrip1.UserThemeElementName = null;
            // 
            // lblDescription
            // 
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(613, 17);
            this.lblDescription.Spring = true;
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblData
            // 
            this.lblData.AutoSize = false;
            this.lblData.Name = "lblData";
            this.lblData.Size = new System.Drawing.Size(80, 17);
            // 
            // lblCoordinate
            // 
            this.lblCoordinate.AutoSize = false;
            this.lblCoordinate.Image = global::it.Soldevia.FX.TORRITRA.Properties.Resources.ZoomRecord;
            this.lblCoordinate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCoordinate.Name = "lblCoordinate";
            this.lblCoordinate.Size = new System.Drawing.Size(200, 17);
            // 
            // FormGalleryPhoto
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(908, 530);
            this.Controls.Add(this.thmStatusStrip1);
            this.Controls.Add(this.thmPhotoGallery1);
            this.Controls.Add(this.thmToolStrip1);
            this.MinimizeBox = false;
            this.Name = "FormGalleryPhoto";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "Fotografie";
            this.Text = "Fotografie";
            this.TextHtml = "Fotografie";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this._FormClosing);
            this.thmToolStrip1.ResumeLayout(false);
            this.thmToolStrip1.PerformLayout();
            this.thmStatusStrip1.ResumeLayout(false);
            this.thmStatusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private it.Soldevia.FX.Windows.Forms.ThmToolStrip thmToolStrip1;
        private System.Windows.Forms.ToolStripButton tsbSave;
        private System.Windows.Forms.ToolStripButton tsbOpen;
        private System.Windows.Forms.ToolStripButton tsbDelete;
        private System.Windows.Forms.ToolStripButton tsbPrint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbExport;
        private System.Windows.Forms.ToolStripButton tsbGraphics;
        private System.Windows.Forms.ToolStripButton tsbNewItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbInvertSelection;
        private System.Windows.Forms.ToolStripButton tsbRemoveSelected;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.SaveFileDialog saveFileGrid;
        private System.Windows.Forms.ToolStripSplitButton btnOpenReport;
        private it.Soldevia.FX.Windows.Forms.ThmPhotoGallery thmPhotoGallery1;
        private System.Windows.Forms.ToolStripButton tsbZoomRecord;
        private it.Soldevia.FX.Windows.Forms.ThmStatusStrip thmStatusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblDescription;
        private System.Windows.Forms.ToolStripStatusLabel lblData;
        private System.Windows.Forms.ToolStripStatusLabel lblCoordinate;
    }
}
