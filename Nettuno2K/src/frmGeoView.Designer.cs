namespace Nettuno2K
{
    partial class frmGeoView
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.thmStatusStrip1 = new it.Soldevia.FX.Windows.Forms.ThmStatusStrip();
            this.lblCoordinate = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslDataRegister = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslPainter = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.thmToolStrip1 = new it.Soldevia.FX.Windows.Forms.ThmToolStrip();
            this.cmdZoomAll = new System.Windows.Forms.ToolStripButton();
            this.tsbZoomGPS = new System.Windows.Forms.ToolStripButton();
            this.cmdPan = new System.Windows.Forms.ToolStripButton();
            this.cmdZoomWindow = new System.Windows.Forms.ToolStripButton();
            this.cmdZoomOut = new System.Windows.Forms.ToolStripButton();
            this.cmdZoomPrevious = new System.Windows.Forms.ToolStripButton();
            this.cmdZoomNext = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdInfo = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdMeasure = new System.Windows.Forms.ToolStripSplitButton();
            this.misuraUnaDistanzaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.misuraUnAreaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdPrint = new System.Windows.Forms.ToolStripSplitButton();
            this.stampaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.salvaImmagineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdMapLegend = new System.Windows.Forms.ToolStripButton();
            this.GeoView = new it.Soldevia.FX.GeoUI.Controls.GeoView();
            this.elevationRouteGraph1 = new Nettuno2KBLL.Controls.ElevationRouteGraph();
            this.thmStatusStrip1.SuspendLayout();
            this.thmToolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // thmStatusStrip1
            // 
            this.thmStatusStrip1.BackColor = System.Drawing.Color.Black;
            this.thmStatusStrip1.GripMargin = new System.Windows.Forms.Padding(5);
            this.thmStatusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblCoordinate,
            this.tslDataRegister,
            this.tslPainter,
            this.lblMessage});
            this.thmStatusStrip1.Location = new System.Drawing.Point(0, 342);
            this.thmStatusStrip1.Name = "thmStatusStrip1";
            this.thmStatusStrip1.Size = new System.Drawing.Size(743, 80);
            this.thmStatusStrip1.TabIndex = 0;
            this.thmStatusStrip1.Text = "thmStatusStrip1";
            this.thmStatusStrip1.TypeTheme = default(it.Soldevia.FX.Themes.Controls.ControlTypeTheme);
            this.thmStatusStrip1.UserThemeElementName = null;
            // 
            // lblCoordinate
            // 
            this.lblCoordinate.AutoSize = false;
            this.lblCoordinate.BackColor = System.Drawing.Color.Black;
            this.lblCoordinate.ForeColor = System.Drawing.Color.White;
            this.lblCoordinate.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCoordinate.Margin = new System.Windows.Forms.Padding(2, 4, 0, 4);
            this.lblCoordinate.Name = "lblCoordinate";
            this.lblCoordinate.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.lblCoordinate.Size = new System.Drawing.Size(130, 72);
            this.lblCoordinate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCoordinate.Click += new System.EventHandler(this.lblCoordinate_Click);
            // 
            // tslDataRegister
            // 
            this.tslDataRegister.AutoSize = false;
            this.tslDataRegister.Margin = new System.Windows.Forms.Padding(0, 3, 6, 2);
            this.tslDataRegister.Name = "tslDataRegister";
            this.tslDataRegister.Size = new System.Drawing.Size(130, 75);
            this.tslDataRegister.DoubleClick += new System.EventHandler(this.tslDataRegister_DoubleClick);
            this.tslDataRegister.Click += new System.EventHandler(this.tslDataRegister_Click);
            // 
            // tslPainter
            // 
            this.tslPainter.AutoSize = false;
            this.tslPainter.DoubleClickEnabled = true;
            this.tslPainter.Margin = new System.Windows.Forms.Padding(2, 3, 2, 2);
            this.tslPainter.Name = "tslPainter";
            this.tslPainter.Size = new System.Drawing.Size(310, 75);
            this.tslPainter.DoubleClick += new System.EventHandler(this.tslPainter_DoubleClick);
            this.tslPainter.Click += new System.EventHandler(this.tslPainter_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(115, 75);
            this.lblMessage.Spring = true;
            // 
            // thmToolStrip1
            // 
            this.thmToolStrip1.GripMargin = new System.Windows.Forms.Padding(2, 5, 5, 5);
            this.thmToolStrip1.ImageScalingSize = new System.Drawing.Size(30, 30);
            this.thmToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdZoomAll,
            this.tsbZoomGPS,
            this.cmdPan,
            this.cmdZoomWindow,
            this.cmdZoomOut,
            this.cmdZoomPrevious,
            this.cmdZoomNext,
            this.toolStripSeparator1,
            this.cmdInfo,
            this.toolStripSeparator2,
            this.cmdMeasure,
            this.cmdPrint,
            this.toolStripSeparator3,
            this.cmdMapLegend});
            this.thmToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.thmToolStrip1.Name = "thmToolStrip1";
            this.thmToolStrip1.Size = new System.Drawing.Size(743, 37);
            this.thmToolStrip1.TabIndex = 1;
            this.thmToolStrip1.TypeTheme = default(it.Soldevia.FX.Themes.Controls.ControlTypeTheme);
            this.thmToolStrip1.UserThemeElementName = null;
            // 
            // cmdZoomAll
            // 
            this.cmdZoomAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdZoomAll.Image = global::Nettuno2K.Properties.Resources.ZoomAll;
            this.cmdZoomAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdZoomAll.Name = "cmdZoomAll";
            this.cmdZoomAll.Size = new System.Drawing.Size(34, 34);
            this.cmdZoomAll.Text = "ZOOM SU TUTTA LA MAPPA";
            this.cmdZoomAll.ToolTipText = "Zoom su tutta la mappa";
            this.cmdZoomAll.Click += new System.EventHandler(this.cmdZoomAll_Click);
            // 
            // tsbZoomGPS
            // 
            this.tsbZoomGPS.CheckOnClick = true;
            this.tsbZoomGPS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoomGPS.Image = global::Nettuno2K.Properties.Resources.ZoomCenter;
            this.tsbZoomGPS.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoomGPS.Name = "tsbZoomGPS";
            this.tsbZoomGPS.Size = new System.Drawing.Size(34, 34);
            this.tsbZoomGPS.Click += new System.EventHandler(this.tsbZoomGPS_Click);
            // 
            // cmdPan
            // 
            this.cmdPan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdPan.Image = global::Nettuno2K.Properties.Resources.Pan;
            this.cmdPan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdPan.Name = "cmdPan";
            this.cmdPan.Size = new System.Drawing.Size(34, 34);
            this.cmdPan.Text = "SPOSTA";
            this.cmdPan.ToolTipText = "Sposta";
            this.cmdPan.Click += new System.EventHandler(this.cmdPan_Click);
            // 
            // cmdZoomWindow
            // 
            this.cmdZoomWindow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdZoomWindow.Image = global::Nettuno2K.Properties.Resources.ZoomWindow;
            this.cmdZoomWindow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdZoomWindow.Name = "cmdZoomWindow";
            this.cmdZoomWindow.Size = new System.Drawing.Size(34, 34);
            this.cmdZoomWindow.Text = "ZOOM A FINESTRA";
            this.cmdZoomWindow.ToolTipText = "Zoom a finestra";
            this.cmdZoomWindow.Click += new System.EventHandler(this.cmdZoomWindow_Click);
            // 
            // cmdZoomOut
            // 
            this.cmdZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdZoomOut.Image = global::Nettuno2K.Properties.Resources.ZoomOut;
            this.cmdZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdZoomOut.Name = "cmdZoomOut";
            this.cmdZoomOut.Size = new System.Drawing.Size(34, 34);
            this.cmdZoomOut.Text = "ZOOM OUT";
            this.cmdZoomOut.ToolTipText = "Zoom out";
            this.cmdZoomOut.Click += new System.EventHandler(this.cmdZoomOut_Click);
            // 
            // cmdZoomPrevious
            // 
            this.cmdZoomPrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdZoomPrevious.Enabled = false;
            this.cmdZoomPrevious.Image = global::Nettuno2K.Properties.Resources.ZoomPrevious;
            this.cmdZoomPrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdZoomPrevious.Name = "cmdZoomPrevious";
            this.cmdZoomPrevious.Size = new System.Drawing.Size(34, 34);
            this.cmdZoomPrevious.Text = "ZOOM PRECEDENTE";
            this.cmdZoomPrevious.ToolTipText = "Zoom precedente";
            this.cmdZoomPrevious.Click += new System.EventHandler(this.cmdZoomPrevious_Click);
            // 
            // cmdZoomNext
            // 
            this.cmdZoomNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdZoomNext.Enabled = false;
            this.cmdZoomNext.Image = global::Nettuno2K.Properties.Resources.ZoomNext;
            this.cmdZoomNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdZoomNext.Name = "cmdZoomNext";
            this.cmdZoomNext.Size = new System.Drawing.Size(34, 34);
            this.cmdZoomNext.Text = "ZOOM SUCCESSIVO";
            this.cmdZoomNext.ToolTipText = "Zoom successivo";
            this.cmdZoomNext.Click += new System.EventHandler(this.cmdZoomNext_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 37);
            this.toolStripSeparator1.Visible = false;
            // 
            // cmdInfo
            // 
            this.cmdInfo.Image = global::Nettuno2K.Properties.Resources.Info;
            this.cmdInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdInfo.Name = "cmdInfo";
            this.cmdInfo.Size = new System.Drawing.Size(46, 34);
            this.cmdInfo.Visible = false;
            this.cmdInfo.ButtonClick += new System.EventHandler(this.cmdInfo_ButtonClick);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 37);
            // 
            // cmdMeasure
            // 
            this.cmdMeasure.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdMeasure.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.misuraUnaDistanzaToolStripMenuItem,
            this.misuraUnAreaToolStripMenuItem});
            this.cmdMeasure.Image = global::Nettuno2K.Properties.Resources.MeasureDist;
            this.cmdMeasure.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdMeasure.Name = "cmdMeasure";
            this.cmdMeasure.Size = new System.Drawing.Size(46, 34);
            this.cmdMeasure.Text = "Misura una Distanza";
            this.cmdMeasure.ButtonClick += new System.EventHandler(this.cmdMeasure_ButtonClick);
            // 
            // misuraUnaDistanzaToolStripMenuItem
            // 
            this.misuraUnaDistanzaToolStripMenuItem.Image = global::Nettuno2K.Properties.Resources.MeasureDist;
            this.misuraUnaDistanzaToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.misuraUnaDistanzaToolStripMenuItem.Name = "misuraUnaDistanzaToolStripMenuItem";
            this.misuraUnaDistanzaToolStripMenuItem.Size = new System.Drawing.Size(194, 36);
            this.misuraUnaDistanzaToolStripMenuItem.Text = "Misura una Distanza";
            this.misuraUnaDistanzaToolStripMenuItem.Click += new System.EventHandler(this.misuraUnaDistanzaToolStripMenuItem_Click);
            // 
            // misuraUnAreaToolStripMenuItem
            // 
            this.misuraUnAreaToolStripMenuItem.Image = global::Nettuno2K.Properties.Resources.MeasureArea;
            this.misuraUnAreaToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.misuraUnAreaToolStripMenuItem.Name = "misuraUnAreaToolStripMenuItem";
            this.misuraUnAreaToolStripMenuItem.Size = new System.Drawing.Size(194, 36);
            this.misuraUnAreaToolStripMenuItem.Text = "Misura un'Area";
            this.misuraUnAreaToolStripMenuItem.Click += new System.EventHandler(this.misuraUnAreaToolStripMenuItem_Click);
            // 
            // cmdPrint
            // 
            this.cmdPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdPrint.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stampaToolStripMenuItem,
            this.salvaImmagineToolStripMenuItem});
            this.cmdPrint.Image = global::Nettuno2K.Properties.Resources.Printer_48;
            this.cmdPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdPrint.Name = "cmdPrint";
            this.cmdPrint.Size = new System.Drawing.Size(46, 34);
            this.cmdPrint.Text = "Stampa";
            this.cmdPrint.ButtonClick += new System.EventHandler(this.cmdPrint_ButtonClick);
            // 
            // stampaToolStripMenuItem
            // 
            this.stampaToolStripMenuItem.Image = global::Nettuno2K.Properties.Resources.Printer_48;
            this.stampaToolStripMenuItem.Name = "stampaToolStripMenuItem";
            this.stampaToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.stampaToolStripMenuItem.Text = "Stampa";
            this.stampaToolStripMenuItem.Click += new System.EventHandler(this.stampaToolStripMenuItem_Click);
            // 
            // salvaImmagineToolStripMenuItem
            // 
            this.salvaImmagineToolStripMenuItem.Image = global::Nettuno2K.Properties.Resources.Image_save_48;
            this.salvaImmagineToolStripMenuItem.Name = "salvaImmagineToolStripMenuItem";
            this.salvaImmagineToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.salvaImmagineToolStripMenuItem.Text = "Salva Immagine";
            this.salvaImmagineToolStripMenuItem.Click += new System.EventHandler(this.salvaImmagineToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 37);
            // 
            // cmdMapLegend
            // 
            this.cmdMapLegend.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdMapLegend.Image = global::Nettuno2K.Properties.Resources.Legenda_48;
            this.cmdMapLegend.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdMapLegend.Name = "cmdMapLegend";
            this.cmdMapLegend.Size = new System.Drawing.Size(34, 34);
            this.cmdMapLegend.Text = "Legenda della mappa";
            this.cmdMapLegend.Click += new System.EventHandler(this.cmdMapLegend_Click);
            // 
            // GeoView
            // 
            this.GeoView.Asincrona = true;
            this.GeoView.BackColor = System.Drawing.Color.White;
            this.GeoView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GeoView.Location = new System.Drawing.Point(0, 37);
            this.GeoView.Name = "GeoView";
            this.GeoView.Size = new System.Drawing.Size(743, 90);
            this.GeoView.TabIndex = 2;
            this.GeoView.Load += new System.EventHandler(this.geoView1_Load);
            this.GeoView.GeoMouseMove += new it.Soldevia.FX.GeoUI.Controls.GeoView.GeoMouseEventHandler(this.geoView1_GeoMouseMove);
            this.GeoView.AfterDrawMap += new System.EventHandler(this.geoView1_AfterDrawMap);
            this.GeoView.AfterDrawView += new System.Windows.Forms.PaintEventHandler(this.geoView1_AfterDrawView);
            this.GeoView.CollectionZoomChanged += new it.Soldevia.FX.GeoUI.Controls.GeoView.CollectionZoomChangedEventHandler(this.geoView1_CollectionZoomChanged);
            this.GeoView.BeforeDrawMap += new System.EventHandler(this.geoView1_BeforeDrawMap);
            this.GeoView.BeforeDrawView += new System.Windows.Forms.PaintEventHandler(this.geoView1_BeforeDrawView);
            // 
            // elevationRouteGraph1
            // 
            this.elevationRouteGraph1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.elevationRouteGraph1.IsAntiAlias = false;
            this.elevationRouteGraph1.IsEnableHEdit = true;
            this.elevationRouteGraph1.IsEnableSelection = true;
            this.elevationRouteGraph1.IsEnableVEdit = true;
            this.elevationRouteGraph1.Location = new System.Drawing.Point(0, 127);
            this.elevationRouteGraph1.Name = "elevationRouteGraph1";
            this.elevationRouteGraph1.ScrollGrace = 0D;
            this.elevationRouteGraph1.ScrollMaxX = 0D;
            this.elevationRouteGraph1.ScrollMaxY = 0D;
            this.elevationRouteGraph1.ScrollMaxY2 = 0D;
            this.elevationRouteGraph1.ScrollMinX = 0D;
            this.elevationRouteGraph1.ScrollMinY = 0D;
            this.elevationRouteGraph1.ScrollMinY2 = 0D;
            this.elevationRouteGraph1.Size = new System.Drawing.Size(743, 215);
            this.elevationRouteGraph1.TabIndex = 3;
            this.elevationRouteGraph1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.elevationRouteGraph1_MouseDoubleClick);
            // 
            // frmGeoView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(743, 422);
            this.ControlBox = false;
            this.Controls.Add(this.GeoView);
            this.Controls.Add(this.elevationRouteGraph1);
            this.Controls.Add(this.thmToolStrip1);
            this.Controls.Add(this.thmStatusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGeoView";
            this.ShowIcon = false;
            this.Tag = "";
            this.Text = "GeoView";
            this.Load += new System.EventHandler(this.frmGeoView_Load);
            this.Move += new System.EventHandler(this.frmGeoView_Move);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmGeoView_FormClosing);
            this.thmStatusStrip1.ResumeLayout(false);
            this.thmStatusStrip1.PerformLayout();
            this.thmToolStrip1.ResumeLayout(false);
            this.thmToolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private it.Soldevia.FX.Windows.Forms.ThmStatusStrip thmStatusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblCoordinate;
        private it.Soldevia.FX.Windows.Forms.ThmToolStrip thmToolStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblMessage;
        private System.Windows.Forms.ToolStripButton cmdZoomAll;
        private System.Windows.Forms.ToolStripButton cmdPan;
        private System.Windows.Forms.ToolStripButton cmdZoomWindow;
        private System.Windows.Forms.ToolStripButton cmdZoomOut;
        private System.Windows.Forms.ToolStripButton cmdZoomPrevious;
        private System.Windows.Forms.ToolStripButton cmdZoomNext;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton cmdMapLegend;
        public it.Soldevia.FX.GeoUI.Controls.GeoView GeoView;
        private System.Windows.Forms.ToolStripSplitButton cmdMeasure;
        private System.Windows.Forms.ToolStripMenuItem misuraUnaDistanzaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem misuraUnAreaToolStripMenuItem;
        private System.Windows.Forms.ToolStripSplitButton cmdInfo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSplitButton cmdPrint;
        private System.Windows.Forms.ToolStripMenuItem stampaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem salvaImmagineToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel tslPainter;
        private System.Windows.Forms.ToolStripStatusLabel tslDataRegister;
        private System.Windows.Forms.ToolStripButton tsbZoomGPS;
        private Nettuno2KBLL.Controls.ElevationRouteGraph elevationRouteGraph1;
    }
}
