namespace it.Soldevia.FX.TORRITRA.Forms
{
    partial class SelectMenuIcons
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
            this.ofdSelectImages = new System.Windows.Forms.OpenFileDialog();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.bsSelectImages = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.dlvIcons = new it.Soldevia.FX.Windows.Forms.ListView.ThmDataListView();
            this.thmColDescription = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.ContextMenuStrip = new it.Soldevia.FX.Windows.Forms.ThmContextMenuStrip();
            this.tsmiDeleteIcon = new System.Windows.Forms.ToolStripMenuItem();
            this.bindingDAL = new System.Windows.Forms.BindingSource(this.components);
            this.thmColId = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColDescription1 = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColIcon = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColICON_Img = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColISizes = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColClassImage_Img = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColClassDescription = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColLabelEntity = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColDetailsHTML = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColEditEntity = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColRegisterEdit = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.salvaIconaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dlvIcons)).BeginInit();
            this.ContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).BeginInit();
            this.SuspendLayout();
            // 
            // bsSelectImages
            // 
            this.bsSelectImages.BackColor = System.Drawing.Color.Transparent;
            this.bsSelectImages.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bsSelectImages.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bsSelectImages.Kind = (it.Soldevia.FX.Windows.Forms.eButtonStandard)17;
            this.bsSelectImages.KindSize = (it.Soldevia.FX.Windows.Forms.eButtonStandardSize)16;
            this.bsSelectImages.Location = new System.Drawing.Point(3, 200);
            this.bsSelectImages.Name = "bsSelectImages";
            this.bsSelectImages.Size = new System.Drawing.Size(32, 31);
            this.bsSelectImages.TabIndex = 3;
            this.toolTip.SetToolTip(this.bsSelectImages, "Cancella icona");
            this.bsSelectImages.UseVisualStyleBackColor = true;
            this.bsSelectImages.Click += new System.EventHandler(this.bsSelectImages_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(32, 32);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // dlvIcons
            // 
            this.dlvIcons.AllColumns.Add(this.thmColDescription);
            this.dlvIcons.AllowColumnReorder = true;
            this.dlvIcons.AlternateRowBackColor = System.Drawing.Color.FromArgb(229, 234, 236);
            this.dlvIcons.BackColor = System.Drawing.Color.FromArgb(245, 247, 248);
            this.dlvIcons.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dlvIcons.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.thmColDescription});
            this.dlvIcons.ContextMenuStrip = this.ContextMenuStrip;
            this.dlvIcons.Cursor = System.Windows.Forms.Cursors.Default;
            this.dlvIcons.DataSourceHeader = this.bindingDAL;
            this.dlvIcons.FontSize = 9F;
            this.dlvIcons.ForeColor = System.Drawing.Color.Black;
            this.dlvIcons.FullRowSelect = true;
            this.dlvIcons.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.dlvIcons.HideSelection = false;
            this.dlvIcons.HighlightBackgroundColor = System.Drawing.Color.FromArgb(180, 196, 207);
            this.dlvIcons.HighlightForegroundColor = System.Drawing.Color.FromArgb(160, 38, 38);
            this.dlvIcons.LargeImageList = this.imageList1;
            this.dlvIcons.Location = new System.Drawing.Point(3, 3);
            this.dlvIcons.Name = "dlvIcons";
            this.dlvIcons.RowHeight = 32;
            this.dlvIcons.ScrollPosition = 0;
            this.dlvIcons.SelectedColumnTint = System.Drawing.Color.FromArgb(20, 0, 255, 0);
            this.dlvIcons.ShowGroups = false;
            this.dlvIcons.ShowImagesOnSubItems = true;
            this.dlvIcons.ShowItemToolTips = true;
            this.dlvIcons.Size = new System.Drawing.Size(380, 191);
            this.dlvIcons.TabIndex = 0;
            this.dlvIcons.UseCompatibleStateImageBehavior = false;
            this.dlvIcons.View = System.Windows.Forms.View.LargeIcon;
            this.dlvIcons.VirtualMode = true;
            this.dlvIcons.DoubleClick += new System.EventHandler(this.dlvIcons_DoubleClick);
            // 
            // thmColDescription
            // 
            this.thmColDescription.AspectName = "Description";
            this.thmColDescription.FillsFreeSpace = true;
            this.thmColDescription.IsFilter = false;
            this.thmColDescription.IsVisible = false;
            this.thmColDescription.Text = "Elenco delle Icone";
            this.thmColDescription.Width = 350;
            // 
            // ContextMenuStrip
            // 
            this.ContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiDeleteIcon,
            this.salvaIconaToolStripMenuItem});
            this.ContextMenuStrip.Name = "ContextMenuStrip";
            this.ContextMenuStrip.Size = new System.Drawing.Size(153, 70);
            this.ContextMenuStrip.TypeTheme = (it.Soldevia.FX.Themes.Controls.ControlTypeTheme)0;
            this.ContextMenuStrip.UserThemeElementName = null;
            // 
            // tsmiDeleteIcon
            // 
            this.tsmiDeleteIcon.Name = "tsmiDeleteIcon";
            this.tsmiDeleteIcon.Size = new System.Drawing.Size(151, 22);
            this.tsmiDeleteIcon.Text = "Cancella icona";
            this.tsmiDeleteIcon.Click += new System.EventHandler(this.tsmiDeleteIcon_Click);
            // 
            // bindingDAL
            // 
            this.bindingDAL.DataSource = typeof(Icons);
            // 
            // thmColId
            // 
            this.thmColId.AspectName = "Id";
            this.thmColId.DisplayIndex = 0;
            this.thmColId.IsFilter = false;
            this.thmColId.Text = "Id";
            this.thmColId.Width = 100;
            // 
            // thmColDescription1
            // 
            this.thmColDescription1.AspectName = "Description";
            this.thmColDescription1.DisplayIndex = 1;
            this.thmColDescription1.IsFilter = false;
            this.thmColDescription1.Text = "Description";
            this.thmColDescription1.Width = 100;
            // 
            // thmColIcon
            // 
            this.thmColIcon.AspectName = "Icon";
            this.thmColIcon.DisplayIndex = 2;
            this.thmColIcon.IsFilter = false;
            this.thmColIcon.Text = "Icon";
            this.thmColIcon.Width = 0;
            // 
            // thmColICON_Img
            // 
            this.thmColICON_Img.AspectName = "ICON";
            this.thmColICON_Img.DisplayIndex = 3;
            this.thmColICON_Img.IsFilter = false;
            this.thmColICON_Img.Text = "ICON";
            this.thmColICON_Img.Width = 0;
            // 
            // thmColISizes
            // 
            this.thmColISizes.AspectName = "ISizes";
            this.thmColISizes.DisplayIndex = 4;
            this.thmColISizes.IsFilter = false;
            this.thmColISizes.Text = "ISizes";
            this.thmColISizes.Width = 100;
            // 
            // thmColClassImage_Img
            // 
            this.thmColClassImage_Img.AspectName = "ClassImage";
            this.thmColClassImage_Img.DisplayIndex = 5;
            this.thmColClassImage_Img.IsEditable = false;
            this.thmColClassImage_Img.IsFilter = false;
            this.thmColClassImage_Img.Text = "ClassImage";
            this.thmColClassImage_Img.Width = 0;
            // 
            // thmColClassDescription
            // 
            this.thmColClassDescription.AspectName = "ClassDescription";
            this.thmColClassDescription.DisplayIndex = 6;
            this.thmColClassDescription.IsEditable = false;
            this.thmColClassDescription.IsFilter = false;
            this.thmColClassDescription.Text = "ClassDescription";
            this.thmColClassDescription.Width = 100;
            // 
            // thmColLabelEntity
            // 
            this.thmColLabelEntity.AspectName = "LabelEntity";
            this.thmColLabelEntity.DisplayIndex = 7;
            this.thmColLabelEntity.IsEditable = false;
            this.thmColLabelEntity.IsFilter = false;
            this.thmColLabelEntity.Text = "LabelEntity";
            this.thmColLabelEntity.Width = 100;
            // 
            // thmColDetailsHTML
            // 
            this.thmColDetailsHTML.AspectName = "DetailsHTML";
            this.thmColDetailsHTML.DisplayIndex = 8;
            this.thmColDetailsHTML.IsEditable = false;
            this.thmColDetailsHTML.IsFilter = false;
            this.thmColDetailsHTML.Text = "DetailsHTML";
            this.thmColDetailsHTML.Width = 100;
            // 
            // thmColEditEntity
            // 
            this.thmColEditEntity.AspectName = "EditEntity";
            this.thmColEditEntity.CheckBoxes = true;
            this.thmColEditEntity.DisplayIndex = 9;
            this.thmColEditEntity.IsFilter = false;
            this.thmColEditEntity.Text = "EditEntity";
            this.thmColEditEntity.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.thmColEditEntity.Width = 32;
            // 
            // thmColRegisterEdit
            // 
            this.thmColRegisterEdit.AspectName = "RegisterEdit";
            this.thmColRegisterEdit.CheckBoxes = true;
            this.thmColRegisterEdit.DisplayIndex = 10;
            this.thmColRegisterEdit.IsFilter = false;
            this.thmColRegisterEdit.Text = "RegisterEdit";
            this.thmColRegisterEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.thmColRegisterEdit.Width = 32;
            // 
            // salvaIconaToolStripMenuItem
            // 
            this.salvaIconaToolStripMenuItem.Name = "salvaIconaToolStripMenuItem";
            this.salvaIconaToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.salvaIconaToolStripMenuItem.Text = "Salva Icona";
            this.salvaIconaToolStripMenuItem.Click += new System.EventHandler(this.salvaIconaToolStripMenuItem_Click);
            // 
            // SelectMenuIcons
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dlvIcons);
            this.Controls.Add(this.bsSelectImages);
            this.Name = "SelectMenuIcons";
            this.Size = new System.Drawing.Size(386, 234);
            ((System.ComponentModel.ISupportInitialize)(this.dlvIcons)).EndInit();
            this.ContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.BindingSource bindingDAL;
        private it.Soldevia.FX.Windows.Forms.ListView.ThmDataListView dlvIcons;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColDescription;
        private System.Windows.Forms.OpenFileDialog ofdSelectImages;
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard bsSelectImages;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColId;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColDescription1;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColIcon;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColICON_Img;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColISizes;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColClassImage_Img;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColClassDescription;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColLabelEntity;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColDetailsHTML;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColEditEntity;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColRegisterEdit;
        private it.Soldevia.FX.Windows.Forms.ThmContextMenuStrip ContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem tsmiDeleteIcon;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStripMenuItem salvaIconaToolStripMenuItem;
    }
}
