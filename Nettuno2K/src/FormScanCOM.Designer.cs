using System.Windows.Forms;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.Windows.Forms.ListView;
namespace Nettuno2K
{
    partial class FormScanCOM
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dlvCOM = new it.Soldevia.FX.Windows.Forms.ListView.ThmDataListView();
            this.thmColName = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColIsSensorDevice = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColSensorType = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.bindingDAL = new System.Windows.Forms.BindingSource(this.components);
            this.thmPanel1 = new it.Soldevia.FX.Windows.Forms.ThmPanel();
            this.btnStop = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.lblStatus = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.thmTabControl1 = new it.Soldevia.FX.Windows.Forms.ThmTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.thmPanel3 = new it.Soldevia.FX.Windows.Forms.ThmPanel();
            this.txtCOMLine = new System.Windows.Forms.RichTextBox();
            this.thmPanel2 = new it.Soldevia.FX.Windows.Forms.ThmPanel();
            this.btnCloseCOM = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.btnOpenCOM = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.thmHtmlLabel2 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.cmbBaudRate = new it.Soldevia.FX.Windows.Forms.ThmComboBox();
            this.cmbCOM = new it.Soldevia.FX.Windows.Forms.ThmComboBox();
            this.thmHtmlLabel1 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            ((System.ComponentModel.ISupportInitialize)(this.dlvCOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).BeginInit();
            this.thmPanel1.SuspendLayout();
            this.thmTabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.thmPanel3.SuspendLayout();
            this.thmPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dlvCOM
            // 
            this.dlvCOM.AllColumns.Add(this.thmColName);
            this.dlvCOM.AllColumns.Add(this.thmColIsSensorDevice);
            this.dlvCOM.AllColumns.Add(this.thmColSensorType);
            this.dlvCOM.AllowColumnReorder = true;
            this.dlvCOM.AlternateRowBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(234)))), ((int)(((byte)(236)))));
            this.dlvCOM.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(248)))));
            this.dlvCOM.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dlvCOM.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.thmColName,
            this.thmColIsSensorDevice,
            this.thmColSensorType});
            this.dlvCOM.Cursor = System.Windows.Forms.Cursors.Default;
            this.dlvCOM.DataSourceHeader = this.bindingDAL;
            this.dlvCOM.FontSize = 9F;
            this.dlvCOM.ForeColor = System.Drawing.Color.Black;
            this.dlvCOM.FullRowSelect = true;
            this.dlvCOM.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.dlvCOM.HideSelection = false;
            this.dlvCOM.HighlightBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(196)))), ((int)(((byte)(207)))));
            this.dlvCOM.HighlightForegroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.dlvCOM.Location = new System.Drawing.Point(6, 57);
            this.dlvCOM.MultiSelect = false;
            this.dlvCOM.Name = "dlvCOM";
            this.dlvCOM.ScrollPosition = 0;
            this.dlvCOM.SelectedColumnTint = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.dlvCOM.ShowGroups = false;
            this.dlvCOM.ShowImagesOnSubItems = true;
            this.dlvCOM.ShowItemToolTips = true;
            this.dlvCOM.Size = new System.Drawing.Size(527, 395);
            this.dlvCOM.TabIndex = 0;
            this.dlvCOM.TintSortColumn = false;
            this.dlvCOM.UseCompatibleStateImageBehavior = false;
            this.dlvCOM.VirtualMode = true;
            // 
            // thmColName
            // 
            this.thmColName.AspectName = "Name";
            this.thmColName.FillsFreeSpace = true;
            this.thmColName.IsEditable = false;
            this.thmColName.IsFilter = false;
            this.thmColName.Text = "Porta";
            this.thmColName.Width = 120;
            // 
            // thmColIsSensorDevice
            // 
            this.thmColIsSensorDevice.AspectName = "IsSensorDevice";
            this.thmColIsSensorDevice.CheckBoxes = true;
            this.thmColIsSensorDevice.IsEditable = false;
            this.thmColIsSensorDevice.IsFilter = false;
            this.thmColIsSensorDevice.Text = "";
            this.thmColIsSensorDevice.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.thmColIsSensorDevice.Width = 32;
            // 
            // thmColSensorType
            // 
            this.thmColSensorType.AspectName = "SensorType";
            this.thmColSensorType.FillsFreeSpace = true;
            this.thmColSensorType.IsFilter = false;
            this.thmColSensorType.Text = "Tipo di sensorre";
            this.thmColSensorType.Width = 120;
            // 
            // bindingDAL
            // 
            this.bindingDAL.DataSource = typeof(it.Soldevia.FX.GPS.IO.Device);
            // 
            // thmPanel1
            // 
            this.thmPanel1.BackColor = System.Drawing.Color.Transparent;
            this.thmPanel1.Controls.Add(this.btnStop);
            this.thmPanel1.Controls.Add(this.lblStatus);
            this.thmPanel1.Location = new System.Drawing.Point(6, 6);
            this.thmPanel1.Name = "thmPanel1";
            this.thmPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.thmPanel1.Size = new System.Drawing.Size(527, 45);
            this.thmPanel1.TabIndex = 1;
            // 
            // btnStop
            // 
            this.btnStop.BackColor = System.Drawing.Color.Transparent;
            this.btnStop.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnStop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStop.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Cancel;
            this.btnStop.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Size16;
            this.btnStop.Location = new System.Drawing.Point(6, 6);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(123, 33);
            this.btnStop.TabIndex = 2;
            this.btnStop.Text = "Interrompi";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.Location = new System.Drawing.Point(135, 6);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(386, 33);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.TabStop = false;
            // 
            // thmTabControl1
            // 
            this.thmTabControl1.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.thmTabControl1.Controls.Add(this.tabPage1);
            this.thmTabControl1.Controls.Add(this.tabPage2);
            this.thmTabControl1.HotTrack = true;
            this.thmTabControl1.Location = new System.Drawing.Point(12, 12);
            this.thmTabControl1.Name = "thmTabControl1";
            this.thmTabControl1.SelectedIndex = 0;
            this.thmTabControl1.Size = new System.Drawing.Size(547, 490);
            this.thmTabControl1.TabIndex = 2;
            this.thmTabControl1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(248)))));
            this.tabPage1.Controls.Add(this.thmPanel1);
            this.tabPage1.Controls.Add(this.dlvCOM);
            this.tabPage1.Location = new System.Drawing.Point(4, 28);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(539, 458);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Ricerca";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(248)))));
            this.tabPage2.Controls.Add(this.thmPanel3);
            this.tabPage2.Controls.Add(this.thmPanel2);
            this.tabPage2.Location = new System.Drawing.Point(4, 28);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(539, 458);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Test Manuale";
            // 
            // thmPanel3
            // 
            this.thmPanel3.BackColor = System.Drawing.Color.Transparent;
            this.thmPanel3.Controls.Add(this.txtCOMLine);
            this.thmPanel3.Location = new System.Drawing.Point(6, 53);
            this.thmPanel3.Name = "thmPanel3";
            this.thmPanel3.Padding = new System.Windows.Forms.Padding(3);
            this.thmPanel3.Size = new System.Drawing.Size(527, 399);
            this.thmPanel3.TabIndex = 4;
            // 
            // txtCOMLine
            // 
            this.txtCOMLine.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCOMLine.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCOMLine.Location = new System.Drawing.Point(6, 6);
            this.txtCOMLine.Name = "txtCOMLine";
            this.txtCOMLine.Size = new System.Drawing.Size(515, 387);
            this.txtCOMLine.TabIndex = 3;
            this.txtCOMLine.Text = "";
            // 
            // thmPanel2
            // 
            this.thmPanel2.BackColor = System.Drawing.Color.Transparent;
            this.thmPanel2.Controls.Add(this.btnCloseCOM);
            this.thmPanel2.Controls.Add(this.btnOpenCOM);
            this.thmPanel2.Controls.Add(this.thmHtmlLabel2);
            this.thmPanel2.Controls.Add(this.cmbBaudRate);
            this.thmPanel2.Controls.Add(this.cmbCOM);
            this.thmPanel2.Controls.Add(this.thmHtmlLabel1);
            this.thmPanel2.Location = new System.Drawing.Point(6, 6);
            this.thmPanel2.Name = "thmPanel2";
            this.thmPanel2.Padding = new System.Windows.Forms.Padding(3);
            this.thmPanel2.Size = new System.Drawing.Size(527, 41);
            this.thmPanel2.TabIndex = 2;
            // 
            // btnCloseCOM
            // 
            this.btnCloseCOM.BackColor = System.Drawing.Color.Transparent;
            this.btnCloseCOM.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCloseCOM.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCloseCOM.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Cancel;
            this.btnCloseCOM.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Size16;
            this.btnCloseCOM.Location = new System.Drawing.Point(477, 2);
            this.btnCloseCOM.Name = "btnCloseCOM";
            this.btnCloseCOM.Size = new System.Drawing.Size(32, 33);
            this.btnCloseCOM.TabIndex = 5;
            this.btnCloseCOM.UseVisualStyleBackColor = true;
            this.btnCloseCOM.Click += new System.EventHandler(this.btnCloseCOM_Click);
            // 
            // btnOpenCOM
            // 
            this.btnOpenCOM.BackColor = System.Drawing.Color.Transparent;
            this.btnOpenCOM.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOpenCOM.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOpenCOM.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Edit;
            this.btnOpenCOM.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Size16;
            this.btnOpenCOM.Location = new System.Drawing.Point(434, 2);
            this.btnOpenCOM.Name = "btnOpenCOM";
            this.btnOpenCOM.Size = new System.Drawing.Size(32, 33);
            this.btnOpenCOM.TabIndex = 4;
            this.btnOpenCOM.UseVisualStyleBackColor = true;
            this.btnOpenCOM.Click += new System.EventHandler(this.btnOpenCOM_Click);
            // 
            // thmHtmlLabel2
            // 
            this.thmHtmlLabel2.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel2.Location = new System.Drawing.Point(232, 8);
            this.thmHtmlLabel2.Name = "thmHtmlLabel2";
            this.thmHtmlLabel2.Size = new System.Drawing.Size(82, 20);
            this.thmHtmlLabel2.TabIndex = 3;
            this.thmHtmlLabel2.TabStop = false;
            this.thmHtmlLabel2.Text = "Baud Rate";
            // 
            // cmbBaudRate
            // 
            this.cmbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaudRate.DropDownWidth = 92;
            this.cmbBaudRate.FontSize = 10F;
            this.cmbBaudRate.ItemHeight = 17;
            this.cmbBaudRate.Location = new System.Drawing.Point(320, 8);
            this.cmbBaudRate.Name = "cmbBaudRate";
            this.cmbBaudRate.ShowAddButton = false;
            this.cmbBaudRate.Size = new System.Drawing.Size(92, 18);
            this.cmbBaudRate.TabIndex = 2;
            this.cmbBaudRate.UseDefaultHeight = true;
            // 
            // cmbCOM
            // 
            this.cmbCOM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCOM.DropDownWidth = 95;
            this.cmbCOM.FontSize = 10F;
            this.cmbCOM.ItemHeight = 17;
            this.cmbCOM.Location = new System.Drawing.Point(122, 8);
            this.cmbCOM.Name = "cmbCOM";
            this.cmbCOM.ShowAddButton = false;
            this.cmbCOM.Size = new System.Drawing.Size(95, 18);
            this.cmbCOM.TabIndex = 1;
            this.cmbCOM.UseDefaultHeight = true;
            // 
            // thmHtmlLabel1
            // 
            this.thmHtmlLabel1.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel1.Location = new System.Drawing.Point(6, 8);
            this.thmHtmlLabel1.Name = "thmHtmlLabel1";
            this.thmHtmlLabel1.Size = new System.Drawing.Size(110, 20);
            this.thmHtmlLabel1.TabIndex = 0;
            this.thmHtmlLabel1.TabStop = false;
            this.thmHtmlLabel1.Text = "Porta COM";
            // 
            // FormScanCOM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(573, 521);
            this.Controls.Add(this.thmTabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormScanCOM";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "Scansione Porte COM";
            this.Text = "Scansione Porte COM";
            this.TextHtml = "Scansione Porte COM";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormScanCOM_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dlvCOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).EndInit();
            this.thmPanel1.ResumeLayout(false);
            this.thmTabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.thmPanel3.ResumeLayout(false);
            this.thmPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private ThmDataListView dlvCOM;
        private ThmPanel thmPanel1;
        private ThmHtmlLabel lblStatus;
        private ThmButtonStandard btnStop;
        private OLVColumn thmColName;
        private OLVColumn thmColIsSensorDevice;
        private OLVColumn thmColSensorType;
        private BindingSource bindingDAL;
        private ThmTabControl thmTabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private ThmPanel thmPanel2;
        private ThmHtmlLabel thmHtmlLabel2;
        private ThmComboBox cmbBaudRate;
        private ThmComboBox cmbCOM;
        private ThmHtmlLabel thmHtmlLabel1;
        private ThmButtonStandard btnCloseCOM;
        private ThmButtonStandard btnOpenCOM;
        private System.Windows.Forms.RichTextBox txtCOMLine;
        private ThmPanel thmPanel3;
        #endregion
    }
}
