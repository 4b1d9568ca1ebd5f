namespace it.Soldevia.FX.GeoUI.Controls {
    partial class FormMapLegend {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.dlvThemes = new it.Soldevia.FX.Windows.Forms.ListView.ThmDataListView();
            this.thmColPreview = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColDescription = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColVisible = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColMinScale = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColMaxScale = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColSnap = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColThemeError = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.contextMenuTheme = new it.Soldevia.FX.Windows.Forms.ThmContextMenuStrip();
            this.menuItemThemeProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemRendererEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemThemeRenderer = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemThemeRendLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemThemePointRenderer = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemThemeIconRenderer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemThemeCompoundLineRenderer = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemThemeLineRenderer = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemThemePolygonRenderer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemThemeRasterRenderer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemThemeClassRenderer = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemThemeNewClassPoint = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemThemeNewClassIcon = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemThemeNewClassLine = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemThemeNewClassPolygon = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemThemeBuildMBR = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemThemeDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.btnExport = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.saveFileGrid = new System.Windows.Forms.SaveFileDialog();
            this.btnRefreshMap = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            ((System.ComponentModel.ISupportInitialize)(this.dlvThemes)).BeginInit();
            this.contextMenuTheme.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // dlvThemes
            // 
            this.dlvThemes.AllColumns.Add(this.thmColPreview);
            this.dlvThemes.AllColumns.Add(this.thmColDescription);
            this.dlvThemes.AllColumns.Add(this.thmColVisible);
            this.dlvThemes.AllColumns.Add(this.thmColMinScale);
            this.dlvThemes.AllColumns.Add(this.thmColMaxScale);
            this.dlvThemes.AllColumns.Add(this.thmColSnap);
            this.dlvThemes.AllColumns.Add(this.thmColThemeError);
            this.dlvThemes.AllowColumnReorder = true;
            this.dlvThemes.AllowDrop = true;
            this.dlvThemes.AlternateRowBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(234)))), ((int)(((byte)(236)))));
            this.dlvThemes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dlvThemes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(248)))));
            this.dlvThemes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dlvThemes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.thmColPreview,
            this.thmColDescription,
            this.thmColVisible,
            this.thmColMinScale,
            this.thmColMaxScale,
            this.thmColSnap,
            this.thmColThemeError});
            this.dlvThemes.ContextMenuStrip = this.contextMenuTheme;
            this.dlvThemes.Cursor = System.Windows.Forms.Cursors.Default;
            this.dlvThemes.DataSourceHeader = this.bindingSource1;
            this.dlvThemes.FontSize = 9F;
            this.dlvThemes.ForeColor = System.Drawing.Color.Black;
            this.dlvThemes.FullRowSelect = true;
            this.dlvThemes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.dlvThemes.HideSelection = false;
            this.dlvThemes.HighlightBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(196)))), ((int)(((byte)(207)))));
            this.dlvThemes.HighlightForegroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.dlvThemes.Location = new System.Drawing.Point(4, 2);
            this.dlvThemes.Name = "dlvThemes";
            this.dlvThemes.OwnerDraw = true;
            this.dlvThemes.RowHeight = 35;
            this.dlvThemes.SelectedColumnTint = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.dlvThemes.ShowGroups = false;
            this.dlvThemes.ShowImagesOnSubItems = true;
            this.dlvThemes.ShowItemToolTips = true;
            this.dlvThemes.Size = new System.Drawing.Size(732, 533);
            this.dlvThemes.TabIndex = 3;
            this.dlvThemes.UseCompatibleStateImageBehavior = false;
            this.dlvThemes.VirtualMode = true;
            this.dlvThemes.SelectedIndexChanged += new System.EventHandler(this.dlvThemes_SelectedIndexChanged);
            // 
            // thmColPreview
            // 
            this.thmColPreview.AspectName = "Preview";
            this.thmColPreview.ImageAspectName = "Preview";
            this.thmColPreview.IsFilter = false;
            this.thmColPreview.Text = "Grafica";
            // 
            // thmColDescription
            // 
            this.thmColDescription.AspectName = "Description";
            this.thmColDescription.IsFilter = false;
            this.thmColDescription.Text = "Descrizione";
            this.thmColDescription.Width = 230;
            // 
            // thmColVisible
            // 
            this.thmColVisible.AspectName = "Visible";
            this.thmColVisible.CheckBoxes = true;
            this.thmColVisible.IsFilter = false;
            this.thmColVisible.Text = "Visibile";
            this.thmColVisible.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // thmColMinScale
            // 
            this.thmColMinScale.AspectName = "MinScale";
            this.thmColMinScale.IsFilter = false;
            this.thmColMinScale.Text = "Scala Minima";
            this.thmColMinScale.Width = 100;
            // 
            // thmColMaxScale
            // 
            this.thmColMaxScale.AspectName = "MaxScale";
            this.thmColMaxScale.IsFilter = false;
            this.thmColMaxScale.Text = "Scala Massima";
            this.thmColMaxScale.Width = 100;
            // 
            // thmColSnap
            // 
            this.thmColSnap.AspectName = "Snap";
            this.thmColSnap.CheckBoxes = true;
            this.thmColSnap.IsFilter = false;
            this.thmColSnap.Text = "Snap";
            this.thmColSnap.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.thmColSnap.Width = 45;
            // 
            // thmColThemeError
            // 
            this.thmColThemeError.AspectName = "ThemeError";
            this.thmColThemeError.IsFilter = false;
            this.thmColThemeError.Text = "Errore";
            this.thmColThemeError.Width = 100;
            // 
            // contextMenuTheme
            // 
            this.contextMenuTheme.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemThemeProperties,
            this.menuItemRendererEdit,
            this.menuItemThemeRenderer,
            this.menuItemThemeBuildMBR,
            this.toolStripSeparator3,
            this.menuItemThemeDelete});
            this.contextMenuTheme.Name = "contextMenuMap";
            this.contextMenuTheme.Size = new System.Drawing.Size(151, 120);
            this.contextMenuTheme.TypeTheme = it.Soldevia.FX.Themes.Controls.ControlTypeTheme.ListViewMap;
            this.contextMenuTheme.UserThemeElementName = null;
            // 
            // menuItemThemeProperties
            // 
            this.menuItemThemeProperties.Name = "menuItemThemeProperties";
            this.menuItemThemeProperties.Size = new System.Drawing.Size(150, 22);
            this.menuItemThemeProperties.Text = "Proprietà";
            this.menuItemThemeProperties.Click += new System.EventHandler(this.menuItemThemeProperties_Click);
            // 
            // menuItemRendererEdit
            // 
            this.menuItemRendererEdit.Name = "menuItemRendererEdit";
            this.menuItemRendererEdit.Size = new System.Drawing.Size(150, 22);
            this.menuItemRendererEdit.Text = "Modifica Grafica";
            this.menuItemRendererEdit.Click += new System.EventHandler(this.menuItemRendererEdit_Click);
            // 
            // menuItemThemeRenderer
            // 
            this.menuItemThemeRenderer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemThemeRendLabel,
            this.menuItemThemePointRenderer,
            this.menuItemThemeIconRenderer,
            this.toolStripSeparator6,
            this.menuItemThemeCompoundLineRenderer,
            this.menuItemThemeLineRenderer,
            this.menuItemThemePolygonRenderer,
            this.toolStripSeparator7,
            this.menuItemThemeRasterRenderer,
            this.toolStripSeparator11,
            this.menuItemThemeClassRenderer});
            this.menuItemThemeRenderer.Name = "menuItemThemeRenderer";
            this.menuItemThemeRenderer.Size = new System.Drawing.Size(150, 22);
            this.menuItemThemeRenderer.Text = "Nuova Grafica";
            this.menuItemThemeRenderer.DropDownOpening += new System.EventHandler(this.menuItemThemeRenderer_DropDownOpening);
            // 
            // menuItemThemeRendLabel
            // 
            this.menuItemThemeRendLabel.Name = "menuItemThemeRendLabel";
            this.menuItemThemeRendLabel.Size = new System.Drawing.Size(148, 22);
            this.menuItemThemeRendLabel.Text = "Testuale";
            this.menuItemThemeRendLabel.Click += new System.EventHandler(this.menuItemThemeNewRenderer_Click);
            // 
            // menuItemThemePointRenderer
            // 
            this.menuItemThemePointRenderer.Name = "menuItemThemePointRenderer";
            this.menuItemThemePointRenderer.Size = new System.Drawing.Size(148, 22);
            this.menuItemThemePointRenderer.Text = "Punto";
            this.menuItemThemePointRenderer.Click += new System.EventHandler(this.menuItemThemeNewRenderer_Click);
            // 
            // menuItemThemeIconRenderer
            // 
            this.menuItemThemeIconRenderer.Name = "menuItemThemeIconRenderer";
            this.menuItemThemeIconRenderer.Size = new System.Drawing.Size(148, 22);
            this.menuItemThemeIconRenderer.Text = "Icona";
            this.menuItemThemeIconRenderer.Click += new System.EventHandler(this.menuItemThemeNewRenderer_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(145, 6);
            this.toolStripSeparator6.Click += new System.EventHandler(this.menuItemThemeNewRenderer_Click);
            // 
            // menuItemThemeCompoundLineRenderer
            // 
            this.menuItemThemeCompoundLineRenderer.Name = "menuItemThemeCompoundLineRenderer";
            this.menuItemThemeCompoundLineRenderer.Size = new System.Drawing.Size(148, 22);
            this.menuItemThemeCompoundLineRenderer.Text = "Linea composta";
            this.menuItemThemeCompoundLineRenderer.Click += new System.EventHandler(this.menuItemThemeNewRenderer_Click);
            // 
            // menuItemThemeLineRenderer
            // 
            this.menuItemThemeLineRenderer.Name = "menuItemThemeLineRenderer";
            this.menuItemThemeLineRenderer.Size = new System.Drawing.Size(148, 22);
            this.menuItemThemeLineRenderer.Text = "Linea";
            this.menuItemThemeLineRenderer.Click += new System.EventHandler(this.menuItemThemeNewRenderer_Click);
            // 
            // menuItemThemePolygonRenderer
            // 
            this.menuItemThemePolygonRenderer.Name = "menuItemThemePolygonRenderer";
            this.menuItemThemePolygonRenderer.Size = new System.Drawing.Size(148, 22);
            this.menuItemThemePolygonRenderer.Text = "Poligono";
            this.menuItemThemePolygonRenderer.Click += new System.EventHandler(this.menuItemThemeNewRenderer_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(145, 6);
            this.toolStripSeparator7.Click += new System.EventHandler(this.menuItemThemeNewRenderer_Click);
            // 
            // menuItemThemeRasterRenderer
            // 
            this.menuItemThemeRasterRenderer.Name = "menuItemThemeRasterRenderer";
            this.menuItemThemeRasterRenderer.Size = new System.Drawing.Size(148, 22);
            this.menuItemThemeRasterRenderer.Text = "Raster";
            this.menuItemThemeRasterRenderer.Click += new System.EventHandler(this.menuItemThemeNewRenderer_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(145, 6);
            // 
            // menuItemThemeClassRenderer
            // 
            this.menuItemThemeClassRenderer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemThemeNewClassPoint,
            this.menuItemThemeNewClassIcon,
            this.menuItemThemeNewClassLine,
            this.menuItemThemeNewClassPolygon});
            this.menuItemThemeClassRenderer.Name = "menuItemThemeClassRenderer";
            this.menuItemThemeClassRenderer.Size = new System.Drawing.Size(148, 22);
            this.menuItemThemeClassRenderer.Text = "Classificato";
            // 
            // menuItemThemeNewClassPoint
            // 
            this.menuItemThemeNewClassPoint.Name = "menuItemThemeNewClassPoint";
            this.menuItemThemeNewClassPoint.Size = new System.Drawing.Size(114, 22);
            this.menuItemThemeNewClassPoint.Text = "Punto";
            this.menuItemThemeNewClassPoint.Click += new System.EventHandler(this.menuItemThemeNewRenderer_Click);
            // 
            // menuItemThemeNewClassIcon
            // 
            this.menuItemThemeNewClassIcon.Name = "menuItemThemeNewClassIcon";
            this.menuItemThemeNewClassIcon.Size = new System.Drawing.Size(114, 22);
            this.menuItemThemeNewClassIcon.Text = "Icona";
            this.menuItemThemeNewClassIcon.Click += new System.EventHandler(this.menuItemThemeNewRenderer_Click);
            // 
            // menuItemThemeNewClassLine
            // 
            this.menuItemThemeNewClassLine.Name = "menuItemThemeNewClassLine";
            this.menuItemThemeNewClassLine.Size = new System.Drawing.Size(114, 22);
            this.menuItemThemeNewClassLine.Text = "Linea";
            this.menuItemThemeNewClassLine.Click += new System.EventHandler(this.menuItemThemeNewRenderer_Click);
            // 
            // menuItemThemeNewClassPolygon
            // 
            this.menuItemThemeNewClassPolygon.Name = "menuItemThemeNewClassPolygon";
            this.menuItemThemeNewClassPolygon.Size = new System.Drawing.Size(114, 22);
            this.menuItemThemeNewClassPolygon.Text = "Poligono";
            this.menuItemThemeNewClassPolygon.Click += new System.EventHandler(this.menuItemThemeNewRenderer_Click);
            // 
            // menuItemThemeBuildMBR
            // 
            this.menuItemThemeBuildMBR.Name = "menuItemThemeBuildMBR";
            this.menuItemThemeBuildMBR.Size = new System.Drawing.Size(150, 22);
            this.menuItemThemeBuildMBR.Text = "Calcola MBR";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(147, 6);
            // 
            // menuItemThemeDelete
            // 
            this.menuItemThemeDelete.Name = "menuItemThemeDelete";
            this.menuItemThemeDelete.Size = new System.Drawing.Size(150, 22);
            this.menuItemThemeDelete.Text = "Elimina";
            this.menuItemThemeDelete.Click += new System.EventHandler(this.menuItemThemeDelete_Click);
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataSource = typeof(it.Soldevia.FX.TORRITRA.GIS.Theme);
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.BackColor = System.Drawing.Color.Transparent;
            this.btnExport.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExport.Kind = ((it.Soldevia.FX.Windows.Forms.eButtonStandard)(-1));
            this.btnExport.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Middle;
            this.btnExport.Location = new System.Drawing.Point(585, 539);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(151, 23);
            this.btnExport.TabIndex = 4;
            this.btnExport.Text = "Esporta legenda";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // saveFileGrid
            // 
            this.saveFileGrid.Filter = "File Excel|*.xls|File HTML|*.html";
            // 
            // btnRefreshMap
            // 
            this.btnRefreshMap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefreshMap.BackColor = System.Drawing.Color.Transparent;
            this.btnRefreshMap.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnRefreshMap.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRefreshMap.Kind = ((it.Soldevia.FX.Windows.Forms.eButtonStandard)(-1));
            this.btnRefreshMap.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Middle;
            this.btnRefreshMap.Location = new System.Drawing.Point(426, 539);
            this.btnRefreshMap.Name = "btnRefreshMap";
            this.btnRefreshMap.Size = new System.Drawing.Size(153, 23);
            this.btnRefreshMap.TabIndex = 5;
            this.btnRefreshMap.Text = "Aggiorna Mappa";
            this.btnRefreshMap.UseVisualStyleBackColor = true;
            this.btnRefreshMap.Visible = false;
            // 
            // FormMapLegend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(738, 563);
            this.Controls.Add(this.dlvThemes);
            this.Controls.Add(this.btnRefreshMap);
            this.Controls.Add(this.btnExport);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(350, 402);
            this.Name = "FormMapLegend";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "<b>Legenda</b>";
            this.Text = "Legenda";
            this.TextHtml = "<b>Legenda</b>";
            ((System.ComponentModel.ISupportInitialize)(this.dlvThemes)).EndInit();
            this.contextMenuTheme.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        it.Soldevia.FX.Windows.Forms.ListView.ThmDataListView dlvThemes;
        System.Windows.Forms.BindingSource bindingSource1;
        it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColPreview;
        it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColDescription;
        it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColVisible;
        it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColMinScale;
        it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColMaxScale;
        it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColSnap;
        it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColThemeError;
        it.Soldevia.FX.Windows.Forms.ThmContextMenuStrip contextMenuTheme;
        System.Windows.Forms.ToolStripMenuItem menuItemThemeProperties;
        System.Windows.Forms.ToolStripMenuItem menuItemRendererEdit;
        System.Windows.Forms.ToolStripMenuItem menuItemThemeRenderer;
        System.Windows.Forms.ToolStripMenuItem menuItemThemeRendLabel;
        System.Windows.Forms.ToolStripMenuItem menuItemThemePointRenderer;
        System.Windows.Forms.ToolStripMenuItem menuItemThemeIconRenderer;
        System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        System.Windows.Forms.ToolStripMenuItem menuItemThemeCompoundLineRenderer;
        System.Windows.Forms.ToolStripMenuItem menuItemThemeLineRenderer;
        System.Windows.Forms.ToolStripMenuItem menuItemThemePolygonRenderer;
        System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        System.Windows.Forms.ToolStripMenuItem menuItemThemeRasterRenderer;
        System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        System.Windows.Forms.ToolStripMenuItem menuItemThemeClassRenderer;
        System.Windows.Forms.ToolStripMenuItem menuItemThemeNewClassPoint;
        System.Windows.Forms.ToolStripMenuItem menuItemThemeNewClassIcon;
        System.Windows.Forms.ToolStripMenuItem menuItemThemeNewClassLine;
        System.Windows.Forms.ToolStripMenuItem menuItemThemeNewClassPolygon;
        System.Windows.Forms.ToolStripMenuItem menuItemThemeBuildMBR;
        System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        System.Windows.Forms.ToolStripMenuItem menuItemThemeDelete;
        it.Soldevia.FX.Windows.Forms.ThmButtonStandard btnExport;
        System.Windows.Forms.SaveFileDialog saveFileGrid;
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard btnRefreshMap;
    }
}
