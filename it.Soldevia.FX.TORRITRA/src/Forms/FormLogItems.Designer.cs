namespace it.Soldevia.FX.TORRITRA.Forms {
    partial class FormLogItems {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.dlvDAL = new it.Soldevia.FX.Windows.Forms.ListView.ThmDataListView();
            this.thmColDate = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColOperationDescription = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColClassDescription = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColClassLabel = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColMessage = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.bindingDAL = new System.Windows.Forms.BindingSource(this.components);
            this.thmStatusStrip1 = new it.Soldevia.FX.Windows.Forms.ThmStatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblTotali = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblSelected = new System.Windows.Forms.ToolStripStatusLabel();
            this.saveFileGrid = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.dlvDAL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).BeginInit();
            this.thmStatusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dlvDAL
            // 
            this.dlvDAL.AllColumns.Add(this.thmColDate);
            this.dlvDAL.AllColumns.Add(this.thmColOperationDescription);
            this.dlvDAL.AllColumns.Add(this.thmColClassDescription);
            this.dlvDAL.AllColumns.Add(this.thmColClassLabel);
            this.dlvDAL.AllColumns.Add(this.thmColMessage);
            this.dlvDAL.AllowColumnReorder = true;
            this.dlvDAL.AlternateRowBackColor = System.Drawing.Color.FromArgb(229, 234, 236);
            this.dlvDAL.BackColor = System.Drawing.Color.FromArgb(245, 247, 248);
            this.dlvDAL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dlvDAL.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.thmColDate,
            this.thmColOperationDescription,
            this.thmColClassDescription,
            this.thmColClassLabel,
            this.thmColMessage});
            this.dlvDAL.DataSourceHeader = this.bindingDAL;
            this.dlvDAL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dlvDAL.FontSize = 9F;
            this.dlvDAL.ForeColor = System.Drawing.Color.Black;
            this.dlvDAL.FullRowSelect = true;
            this.dlvDAL.HighlightBackgroundColor = System.Drawing.Color.FromArgb(180, 196, 207);
            this.dlvDAL.HighlightForegroundColor = System.Drawing.Color.FromArgb(160, 38, 38);
            this.dlvDAL.Location = new System.Drawing.Point(0, 0);
            this.dlvDAL.Name = "dlvDAL";
            this.dlvDAL.SelectedColumnTint = System.Drawing.Color.FromArgb(20, 0, 255, 0);
            this.dlvDAL.ShowGroups = false;
            this.dlvDAL.ShowImagesOnSubItems = true;
            this.dlvDAL.ShowItemToolTips = true;
            this.dlvDAL.Size = new System.Drawing.Size(763, 303);
            this.dlvDAL.TabIndex = 0;
            this.dlvDAL.UseCompatibleStateImageBehavior = false;
            this.dlvDAL.View = System.Windows.Forms.View.Details;
            this.dlvDAL.VirtualMode = true;
            this.dlvDAL.IsHyperlink += new System.EventHandler<it.Soldevia.FX.Windows.Forms.ListView.IsHyperlinkEventArgs>(this.dlvDAL_IsHyperlink);
            this.dlvDAL.ItemDoubleClick += new it.Soldevia.FX.Windows.Forms.ListView.ItemDoubleClickEventHandler(this.dlvDAL_ItemDoubleClick);
            this.dlvDAL.SelectionChanged += new System.EventHandler(this.dlvDAL_SelectionChanged);
            this.dlvDAL.SelectedIndexChanged += new System.EventHandler(this.dlvDAL_SelectedIndexChanged);
            this.dlvDAL.HyperlinkClicked += new System.EventHandler<it.Soldevia.FX.Windows.Forms.ListView.HyperlinkClickedEventArgs>(this.dlvDAL_HyperlinkClicked);
            // 
            // thmColDate
            // 
            this.thmColDate.AspectName = "Date";
            this.thmColDate.AspectToStringFormat = "{0:T}";
            this.thmColDate.Text = "Ora";
            this.thmColDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.thmColDate.Width = 80;
            // 
            // thmColOperationDescription
            // 
            this.thmColOperationDescription.AspectName = "OperationDescription";
            this.thmColOperationDescription.IsEditable = false;
            this.thmColOperationDescription.Text = "Tipo Operazione";
            this.thmColOperationDescription.Width = 120;
            // 
            // thmColClassDescription
            // 
            this.thmColClassDescription.AspectName = "ClassDescription";
            this.thmColClassDescription.Text = "Tipo Elemento";
            this.thmColClassDescription.Width = 160;
            // 
            // thmColClassLabel
            // 
            this.thmColClassLabel.AspectName = "ClassLabel";
            this.thmColClassLabel.Hyperlink = true;
            this.thmColClassLabel.Text = "Elemento";
            this.thmColClassLabel.Width = 160;
            // 
            // thmColMessage
            // 
            this.thmColMessage.AspectName = "Message";
            this.thmColMessage.Text = "Messaggio";
            this.thmColMessage.Width = 200;
            // 
            // bindingDAL
            // 
            this.bindingDAL.DataSource = typeof(it.Soldevia.FX.DAL.LogItem);
            // 
            // thmStatusStrip1
            // 
            this.thmStatusStrip1.GripMargin = new System.Windows.Forms.Padding(5);
            this.thmStatusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.lblTotali,
            this.lblSelected});
            this.thmStatusStrip1.Location = new System.Drawing.Point(0, 303);
            this.thmStatusStrip1.Name = "thmStatusStrip1";
            this.thmStatusStrip1.Size = new System.Drawing.Size(763, 22);
            this.thmStatusStrip1.TabIndex = 6;
            this.thmStatusStrip1.Text = "thmStatusStrip1";
            this.thmStatusStrip1.TypeTheme = default(it.Soldevia.FX.Themes.Controls.ControlTypeTheme);
            this.thmStatusStrip1.UserThemeElementName = null;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.AutoSize = false;
            this.toolStripStatusLabel1.Image = global::it.Soldevia.FX.TORRITRA.Properties.Resources.Filter_16;
            this.toolStripStatusLabel1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(20, 17);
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
            // saveFileGrid
            // 
            this.saveFileGrid.Filter = "File Excel|*.xls|File HTML|*.html";
            // 
            // FormLogItems
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(763, 325);
            this.Controls.Add(this.dlvDAL);
            this.Controls.Add(this.thmStatusStrip1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLogItems";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "<font color=\"#000000\" style=\"font-size: 10pt\">Elenco Log</font>";
            this.Text = "Elenco Log";
            this.TextHtml = "<font color=\"#000000\" style=\"font-size: 10pt\">Elenco Log</font>";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this._FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dlvDAL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).EndInit();
            this.thmStatusStrip1.ResumeLayout(false);
            this.thmStatusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.BindingSource bindingDAL;
        private it.Soldevia.FX.Windows.Forms.ThmStatusStrip thmStatusStrip1;
        private System.Windows.Forms.SaveFileDialog saveFileGrid;
        private it.Soldevia.FX.Windows.Forms.ListView.ThmDataListView dlvDAL;
        private System.Windows.Forms.ToolStripStatusLabel lblTotali;
        private System.Windows.Forms.ToolStripStatusLabel lblSelected;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColDate;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColClassDescription;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColClassLabel;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColMessage;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColOperationDescription;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
    }
}
