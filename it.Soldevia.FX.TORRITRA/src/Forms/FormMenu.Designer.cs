namespace it.Soldevia.FX.TORRITRA.Forms
{
    partial class FormMenu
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
            this.tlvMenu = new it.Soldevia.FX.Windows.Forms.ListView.ThmTreeListView();
            this.thmColDescription = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.cmsAddMenuItem = new it.Soldevia.FX.Windows.Forms.ThmContextMenuStrip();
            this.tsmiAddMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEditMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDeleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.thmPanel1 = new it.Soldevia.FX.Windows.Forms.ThmPanel();
            this.cmdAddDLL = new it.Soldevia.FX.Windows.Forms.ThmButton();
            this.cmdNewModule = new it.Soldevia.FX.Windows.Forms.ThmButton();
            this.cmdMenuEdit = new it.Soldevia.FX.Windows.Forms.ThmButton();
            this.cmdMenuDelete = new it.Soldevia.FX.Windows.Forms.ThmButton();
            this.cmdMenuAdd = new it.Soldevia.FX.Windows.Forms.ThmButton();
            this.openFileDLL = new System.Windows.Forms.OpenFileDialog();
            this.bindingDAL = new System.Windows.Forms.BindingSource(this.components);
            this.cmdSaveXML = new it.Soldevia.FX.Windows.Forms.ThmButton();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.tlvMenu)).BeginInit();
            this.cmsAddMenuItem.SuspendLayout();
            this.thmPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).BeginInit();
            this.SuspendLayout();
            // 
            // tlvMenu
            // 
            this.tlvMenu.AllColumns.Add(this.thmColDescription);
            this.tlvMenu.AllowColumnReorder = true;
            this.tlvMenu.AlternateRowBackColor = System.Drawing.Color.FromArgb(245, 247, 248);
            this.tlvMenu.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlvMenu.BackColor = System.Drawing.Color.FromArgb(245, 247, 248);
            this.tlvMenu.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlvMenu.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.thmColDescription});
            this.tlvMenu.ContextMenuStrip = this.cmsAddMenuItem;
            this.tlvMenu.Cursor = System.Windows.Forms.Cursors.Default;
            this.tlvMenu.DataSourceHeader = this.bindingDAL;
            this.tlvMenu.FontSize = 9F;
            this.tlvMenu.ForeColor = System.Drawing.Color.Black;
            this.tlvMenu.FullRowSelect = true;
            this.tlvMenu.HighlightBackgroundColor = System.Drawing.Color.FromArgb(180, 196, 207);
            this.tlvMenu.HighlightForegroundColor = System.Drawing.Color.FromArgb(160, 38, 38);
            this.tlvMenu.Location = new System.Drawing.Point(6, 65);
            this.tlvMenu.Name = "tlvMenu";
            this.tlvMenu.OwnerDraw = true;
            this.tlvMenu.RowHeight = 34;
            this.tlvMenu.SelectedColumnTint = System.Drawing.Color.FromArgb(20, 0, 255, 0);
            this.tlvMenu.ShowGroups = false;
            this.tlvMenu.ShowImagesOnSubItems = true;
            this.tlvMenu.ShowItemToolTips = true;
            this.tlvMenu.Size = new System.Drawing.Size(485, 432);
            this.tlvMenu.TabIndex = 0;
            this.tlvMenu.TintSortColumn = false;
            this.tlvMenu.UseCompatibleStateImageBehavior = false;
            this.tlvMenu.VirtualMode = true;
            this.tlvMenu.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tlvMenu_MouseDoubleClick);
            // 
            // thmColDescription
            // 
            this.thmColDescription.AspectName = "Title";
            this.thmColDescription.FillsFreeSpace = true;
            this.thmColDescription.Text = "Elenco delle voci di Menu";
            this.thmColDescription.Width = 300;
            // 
            // cmsAddMenuItem
            // 
            this.cmsAddMenuItem.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.cmsAddMenuItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAddMenuItem,
            this.tsmiEditMenuItem,
            this.tsmiDeleteMenuItem});
            this.cmsAddMenuItem.Name = "cmsAddMenuItem";
            this.cmsAddMenuItem.Size = new System.Drawing.Size(179, 94);
            this.cmsAddMenuItem.TypeTheme = it.Soldevia.FX.Themes.Controls.ControlTypeTheme.Default;
            this.cmsAddMenuItem.UserThemeElementName = null;
            // 
            // tsmiAddMenuItem
            // 
            this.tsmiAddMenuItem.Image = it.Soldevia.FX.TORRITRA.Properties.Resources.MenuItem_add32;
            this.tsmiAddMenuItem.Name = "tsmiAddMenuItem";
            this.tsmiAddMenuItem.Size = new System.Drawing.Size(178, 30);
            this.tsmiAddMenuItem.Text = "Aggiungi voce menu";
            this.tsmiAddMenuItem.Click += new System.EventHandler(this.tsmiAddMenuItem_Click);
            // 
            // tsmiEditMenuItem
            // 
            this.tsmiEditMenuItem.Image = it.Soldevia.FX.TORRITRA.Properties.Resources.MenuItem_edit32;
            this.tsmiEditMenuItem.Name = "tsmiEditMenuItem";
            this.tsmiEditMenuItem.Size = new System.Drawing.Size(178, 30);
            this.tsmiEditMenuItem.Text = "Modifica voce menu";
            this.tsmiEditMenuItem.Click += new System.EventHandler(this.tsmiEditMenuItem_Click);
            // 
            // tsmiDeleteMenuItem
            // 
            this.tsmiDeleteMenuItem.Image = it.Soldevia.FX.TORRITRA.Properties.Resources.MenuItem_delete32;
            this.tsmiDeleteMenuItem.Name = "tsmiDeleteMenuItem";
            this.tsmiDeleteMenuItem.Size = new System.Drawing.Size(178, 30);
            this.tsmiDeleteMenuItem.Text = "Cancella voce menu";
            this.tsmiDeleteMenuItem.Click += new System.EventHandler(this.tsmiDeleteMenuItem_Click);
            // 
            // thmPanel1
            // 
            this.thmPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.thmPanel1.BackColor = System.Drawing.Color.Transparent;
            this.thmPanel1.Controls.Add(this.cmdSaveXML);
            this.thmPanel1.Controls.Add(this.cmdAddDLL);
            this.thmPanel1.Controls.Add(this.cmdNewModule);
            this.thmPanel1.Controls.Add(this.cmdMenuEdit);
            this.thmPanel1.Controls.Add(this.cmdMenuDelete);
            this.thmPanel1.Controls.Add(this.cmdMenuAdd);
            this.thmPanel1.Location = new System.Drawing.Point(6, 5);
            this.thmPanel1.Name = "thmPanel1";
            this.thmPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.thmPanel1.Size = new System.Drawing.Size(485, 54);
            this.thmPanel1.TabIndex = 2;
            this.thmPanel1.Text = "thmPanel1";
            // 
            // cmdAddDLL
            // 
            this.cmdAddDLL.BackColor = System.Drawing.Color.Transparent;
            this.cmdAddDLL.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdAddDLL.Image = it.Soldevia.FX.TORRITRA.Properties.Resources.classe;
            this.cmdAddDLL.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAddDLL.Location = new System.Drawing.Point(223, 4);
            this.cmdAddDLL.Name = "cmdAddDLL";
            this.cmdAddDLL.Size = new System.Drawing.Size(44, 44);
            this.cmdAddDLL.TabIndex = 4;
            this.cmdAddDLL.UseVisualStyleBackColor = true;
            this.cmdAddDLL.Click += new System.EventHandler(this.cmdAddDLL_Click);
            // 
            // cmdNewModule
            // 
            this.cmdNewModule.BackColor = System.Drawing.Color.Transparent;
            this.cmdNewModule.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdNewModule.Image = it.Soldevia.FX.TORRITRA.Properties.Resources.Module_add32;
            this.cmdNewModule.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdNewModule.Location = new System.Drawing.Point(9, 4);
            this.cmdNewModule.Name = "cmdNewModule";
            this.cmdNewModule.Size = new System.Drawing.Size(44, 44);
            this.cmdNewModule.TabIndex = 3;
            this.cmdNewModule.UseVisualStyleBackColor = true;
            this.cmdNewModule.Click += new System.EventHandler(this.cmdNewModule_Click);
            // 
            // cmdMenuEdit
            // 
            this.cmdMenuEdit.BackColor = System.Drawing.Color.Transparent;
            this.cmdMenuEdit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdMenuEdit.Image = it.Soldevia.FX.TORRITRA.Properties.Resources.MenuItem_edit32;
            this.cmdMenuEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdMenuEdit.Location = new System.Drawing.Point(110, 4);
            this.cmdMenuEdit.Name = "cmdMenuEdit";
            this.cmdMenuEdit.Size = new System.Drawing.Size(44, 44);
            this.cmdMenuEdit.TabIndex = 2;
            this.cmdMenuEdit.UseVisualStyleBackColor = true;
            this.cmdMenuEdit.Click += new System.EventHandler(this.tsmiEditMenuItem_Click);
            // 
            // cmdMenuDelete
            // 
            this.cmdMenuDelete.BackColor = System.Drawing.Color.Transparent;
            this.cmdMenuDelete.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdMenuDelete.Image = it.Soldevia.FX.TORRITRA.Properties.Resources.MenuItem_delete32;
            this.cmdMenuDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdMenuDelete.Location = new System.Drawing.Point(160, 4);
            this.cmdMenuDelete.Name = "cmdMenuDelete";
            this.cmdMenuDelete.Size = new System.Drawing.Size(44, 44);
            this.cmdMenuDelete.TabIndex = 1;
            this.cmdMenuDelete.UseVisualStyleBackColor = true;
            this.cmdMenuDelete.Click += new System.EventHandler(this.tsmiDeleteMenuItem_Click);
            // 
            // cmdMenuAdd
            // 
            this.cmdMenuAdd.BackColor = System.Drawing.Color.Transparent;
            this.cmdMenuAdd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdMenuAdd.Image = it.Soldevia.FX.TORRITRA.Properties.Resources.MenuItem_add32;
            this.cmdMenuAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdMenuAdd.Location = new System.Drawing.Point(59, 4);
            this.cmdMenuAdd.Name = "cmdMenuAdd";
            this.cmdMenuAdd.Size = new System.Drawing.Size(44, 44);
            this.cmdMenuAdd.TabIndex = 0;
            this.cmdMenuAdd.UseVisualStyleBackColor = true;
            this.cmdMenuAdd.Click += new System.EventHandler(this.tsmiAddMenuItem_Click);
            // 
            // openFileDLL
            // 
            this.openFileDLL.Filter = "Dll|*.dll|Exe|*.exe";
            // 
            // bindingDAL
            // 
            this.bindingDAL.DataSource = typeof(it.Soldevia.FX.TORRITRA.Menu);
            // 
            // cmdSaveXML
            // 
            this.cmdSaveXML.BackColor = System.Drawing.Color.Transparent;
            this.cmdSaveXML.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdSaveXML.Image = it.Soldevia.FX.TORRITRA.Properties.Resources.classe;
            this.cmdSaveXML.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdSaveXML.Location = new System.Drawing.Point(283, 4);
            this.cmdSaveXML.Name = "cmdSaveXML";
            this.cmdSaveXML.Size = new System.Drawing.Size(44, 44);
            this.cmdSaveXML.TabIndex = 5;
            this.cmdSaveXML.UseVisualStyleBackColor = true;
            this.cmdSaveXML.Click += new System.EventHandler(this.cmdSaveXML_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "Xml file|*.xml";
            // 
            // FormMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(498, 505);
            this.Controls.Add(this.thmPanel1);
            this.Controls.Add(this.tlvMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMenu";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "Menu";
            this.Text = "Menu";
            this.TextHtml = "Menu";
            ((System.ComponentModel.ISupportInitialize)(this.tlvMenu)).EndInit();
            this.cmsAddMenuItem.ResumeLayout(false);
            this.thmPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.BindingSource bindingDAL;
        private it.Soldevia.FX.Windows.Forms.ListView.ThmTreeListView tlvMenu;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColDescription;
        private it.Soldevia.FX.Windows.Forms.ThmContextMenuStrip cmsAddMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiEditMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiDeleteMenuItem;
        private it.Soldevia.FX.Windows.Forms.ThmPanel thmPanel1;
        private it.Soldevia.FX.Windows.Forms.ThmButton cmdNewModule;
        private it.Soldevia.FX.Windows.Forms.ThmButton cmdMenuEdit;
        private it.Soldevia.FX.Windows.Forms.ThmButton cmdMenuDelete;
        private it.Soldevia.FX.Windows.Forms.ThmButton cmdMenuAdd;
        private it.Soldevia.FX.Windows.Forms.ThmButton cmdAddDLL;
        private System.Windows.Forms.OpenFileDialog openFileDLL;
        private it.Soldevia.FX.Windows.Forms.ThmButton cmdSaveXML;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    }
}
