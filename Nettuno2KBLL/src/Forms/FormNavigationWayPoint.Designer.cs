using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.Geo.Geometries.Utilities;
using it.Soldevia.FX.GPS;
using it.Soldevia.FX.GeoUI.Controls;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;
using it.Soldevia.FX.Windows.Forms;
using Nettuno2KBLL;
using Nettuno2KBLL.Forms;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace Nettuno2KBLL.Forms
{
    public partial class FormNavigationWayPoint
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
            this.panel1 = new it.Soldevia.FX.Windows.Forms.ThmPanel();
            this.stakeout1 = new Nettuno2KBLL.Controls.Stakeout();
            this.lblAngle = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.compass1 = new it.Soldevia.FX.GPS.Controls.Compass();
            this.thmPanel1 = new it.Soldevia.FX.Windows.Forms.ThmPanel();
            this.btnRegisterPoint = new it.Soldevia.FX.Windows.Forms.ThmButton();
            this.lblWayPoint = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.thmPanel2 = new it.Soldevia.FX.Windows.Forms.ThmPanel();
            this.thmHtmlLabel2 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.lblDistance = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.thmHtmlLabel1 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.lblDepht = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.thmPanel3 = new it.Soldevia.FX.Windows.Forms.ThmPanel();
            this.thmHtmlLabel5 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.txtDeltaY = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
            this.thmHtmlLabel4 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.txtDeltaX = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
            this.thmHtmlLabel3 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.thmPanel4 = new it.Soldevia.FX.Windows.Forms.ThmPanel();
            this.btnSaveCSV = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.btnSavePoint = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.btnStopRegester = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.lblMarkRegister = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.thmPanel5 = new it.Soldevia.FX.Windows.Forms.ThmPanel();
            this.dlvPoints = new it.Soldevia.FX.Windows.Forms.ListView.ThmDataListView();
            this.olvColX = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.olvColumn1 = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.olvColumn2 = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.saveFileGrid = new System.Windows.Forms.SaveFileDialog();
            this.olvColumn3 = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.panel1.SuspendLayout();
            this.thmPanel1.SuspendLayout();
            this.thmPanel2.SuspendLayout();
            this.thmPanel3.SuspendLayout();
            this.thmPanel4.SuspendLayout();
            this.thmPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dlvPoints)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.stakeout1);
            this.panel1.Controls.Add(this.lblAngle);
            this.panel1.Controls.Add(this.compass1);
            this.panel1.Location = new System.Drawing.Point(7, 193);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(3);
            this.panel1.Size = new System.Drawing.Size(438, 439);
            this.panel1.TabIndex = 6;
            // 
            // stakeout1
            // 
            this.stakeout1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.stakeout1.CenterR = 0F;
            this.stakeout1.Height = 391;
            this.stakeout1.IsPaintingOnSeparateThread = true;
            this.stakeout1.Location = new System.Drawing.Point(5, 42);
            this.stakeout1.MaximumR = 100F;
            this.stakeout1.Name = "stakeout1";
            this.stakeout1.Orientation = it.Soldevia.FX.Geo.GeoData.PolarCoordinateOrientation.MathCartesian;
            this.stakeout1.Size = new System.Drawing.Size(424, 391);
            this.stakeout1.TabIndex = 10;
            this.stakeout1.Text = "stakeout1";
            this.stakeout1.Visible = false;
            this.stakeout1.Width = 424;
            // 
            // lblAngle
            // 
            this.lblAngle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAngle.BackColor = System.Drawing.Color.LightGray;
            this.lblAngle.FontSize = 22F;
            this.lblAngle.Location = new System.Drawing.Point(1, 1);
            this.lblAngle.Name = "lblAngle";
            this.lblAngle.ShowHTML = true;
            this.lblAngle.Size = new System.Drawing.Size(436, 35);
            this.lblAngle.TabIndex = 4;
            this.lblAngle.TabStop = false;
            this.lblAngle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // compass1
            // 
            this.compass1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.compass1.CenterR = 0F;
            this.compass1.Effect = GeoFramework.Drawing.PolarControlEffect.Glass;
            this.compass1.Height = 381;
            this.compass1.IsPaintingOnSeparateThread = true;
            this.compass1.Location = new System.Drawing.Point(6, 52);
            this.compass1.MaximumR = 100F;
            this.compass1.Name = "compass1";
            this.compass1.ShowSouthNeedle = false;
            this.compass1.Size = new System.Drawing.Size(424, 381);
            this.compass1.TabIndex = 0;
            this.compass1.Width = 424;
            // 
            // thmPanel1
            // 
            this.thmPanel1.BackColor = System.Drawing.Color.Transparent;
            this.thmPanel1.Controls.Add(this.btnRegisterPoint);
            this.thmPanel1.Controls.Add(this.lblWayPoint);
            this.thmPanel1.Location = new System.Drawing.Point(6, 3);
            this.thmPanel1.Name = "thmPanel1";
            this.thmPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.thmPanel1.Size = new System.Drawing.Size(439, 55);
            this.thmPanel1.TabIndex = 7;
            // 
            // btnRegisterPoint
            // 
            this.btnRegisterPoint.BackColor = System.Drawing.Color.Transparent;
            this.btnRegisterPoint.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnRegisterPoint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRegisterPoint.Location = new System.Drawing.Point(351, 6);
            this.btnRegisterPoint.Name = "btnRegisterPoint";
            this.btnRegisterPoint.Size = new System.Drawing.Size(82, 43);
            this.btnRegisterPoint.TabIndex = 1;
            this.btnRegisterPoint.Text = "Registra Punto";
            this.btnRegisterPoint.UseVisualStyleBackColor = true;
            this.btnRegisterPoint.Click += new System.EventHandler(this.btnRegisterPoint_Click);
            // 
            // lblWayPoint
            // 
            this.lblWayPoint.BackColor = System.Drawing.Color.Transparent;
            this.lblWayPoint.FontSize = 12F;
            this.lblWayPoint.Location = new System.Drawing.Point(6, 6);
            this.lblWayPoint.Name = "lblWayPoint";
            this.lblWayPoint.ShowHTML = true;
            this.lblWayPoint.Size = new System.Drawing.Size(339, 43);
            this.lblWayPoint.TabIndex = 0;
            this.lblWayPoint.TabStop = false;
            // 
            // thmPanel2
            // 
            this.thmPanel2.BackColor = System.Drawing.Color.Transparent;
            this.thmPanel2.Controls.Add(this.thmHtmlLabel2);
            this.thmPanel2.Controls.Add(this.lblDistance);
            this.thmPanel2.Controls.Add(this.thmHtmlLabel1);
            this.thmPanel2.Controls.Add(this.lblDepht);
            this.thmPanel2.Location = new System.Drawing.Point(7, 108);
            this.thmPanel2.Name = "thmPanel2";
            this.thmPanel2.Padding = new System.Windows.Forms.Padding(3);
            this.thmPanel2.Size = new System.Drawing.Size(438, 79);
            this.thmPanel2.TabIndex = 8;
            // 
            // thmHtmlLabel2
            // 
            this.thmHtmlLabel2.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel2.FontSize = 12F;
            this.thmHtmlLabel2.Location = new System.Drawing.Point(6, 6);
            this.thmHtmlLabel2.Name = "thmHtmlLabel2";
            this.thmHtmlLabel2.Size = new System.Drawing.Size(210, 20);
            this.thmHtmlLabel2.TabIndex = 4;
            this.thmHtmlLabel2.TabStop = false;
            this.thmHtmlLabel2.Text = "Distanza:";
            // 
            // lblDistance
            // 
            this.lblDistance.BackColor = System.Drawing.Color.LightGray;
            this.lblDistance.FontSize = 20F;
            this.lblDistance.Location = new System.Drawing.Point(6, 26);
            this.lblDistance.Name = "lblDistance";
            this.lblDistance.ShowHTML = true;
            this.lblDistance.Size = new System.Drawing.Size(210, 47);
            this.lblDistance.TabIndex = 3;
            this.lblDistance.TabStop = false;
            this.lblDistance.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // thmHtmlLabel1
            // 
            this.thmHtmlLabel1.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel1.FontSize = 12F;
            this.thmHtmlLabel1.Location = new System.Drawing.Point(222, 6);
            this.thmHtmlLabel1.Name = "thmHtmlLabel1";
            this.thmHtmlLabel1.Size = new System.Drawing.Size(210, 20);
            this.thmHtmlLabel1.TabIndex = 2;
            this.thmHtmlLabel1.TabStop = false;
            this.thmHtmlLabel1.Text = "Profondità:";
            // 
            // lblDepht
            // 
            this.lblDepht.BackColor = System.Drawing.Color.LightGray;
            this.lblDepht.FontSize = 20F;
            this.lblDepht.Location = new System.Drawing.Point(222, 26);
            this.lblDepht.Name = "lblDepht";
            this.lblDepht.ShowHTML = true;
            this.lblDepht.Size = new System.Drawing.Size(210, 47);
            this.lblDepht.TabIndex = 1;
            this.lblDepht.TabStop = false;
            this.lblDepht.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // thmPanel3
            // 
            this.thmPanel3.BackColor = System.Drawing.Color.Transparent;
            this.thmPanel3.Controls.Add(this.thmHtmlLabel5);
            this.thmPanel3.Controls.Add(this.txtDeltaY);
            this.thmPanel3.Controls.Add(this.thmHtmlLabel4);
            this.thmPanel3.Controls.Add(this.txtDeltaX);
            this.thmPanel3.Controls.Add(this.thmHtmlLabel3);
            this.thmPanel3.Location = new System.Drawing.Point(7, 64);
            this.thmPanel3.Name = "thmPanel3";
            this.thmPanel3.Padding = new System.Windows.Forms.Padding(3);
            this.thmPanel3.Size = new System.Drawing.Size(438, 38);
            this.thmPanel3.TabIndex = 9;
            // 
            // thmHtmlLabel5
            // 
            this.thmHtmlLabel5.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel5.Location = new System.Drawing.Point(296, 8);
            this.thmHtmlLabel5.Name = "thmHtmlLabel5";
            this.thmHtmlLabel5.Size = new System.Drawing.Size(57, 20);
            this.thmHtmlLabel5.TabIndex = 9;
            this.thmHtmlLabel5.TabStop = false;
            this.thmHtmlLabel5.Text = "asse Y";
            this.thmHtmlLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDeltaY
            // 
            this.txtDeltaY.BackColor = System.Drawing.Color.Transparent;
            this.txtDeltaY.ForeColor = System.Drawing.Color.Black;
            this.txtDeltaY.Location = new System.Drawing.Point(359, 8);
            this.txtDeltaY.Name = "txtDeltaY";
            this.txtDeltaY.PasswordChar = '\0';
            this.txtDeltaY.Size = new System.Drawing.Size(71, 18);
            this.txtDeltaY.TabIndex = 8;
            this.txtDeltaY.TabStop = false;
            this.txtDeltaY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDeltaY.TextBoxLabel = null;
            this.txtDeltaY.UseAutomaticValidator = false;
            this.txtDeltaY.ValidatorType = it.Soldevia.FX.Windows.Forms.eValidatorType.FormattedDouble;
            this.txtDeltaY.Validated += new System.EventHandler(this.txtDeltaY_Validated);
            this.txtDeltaY.EnterPress += new it.Soldevia.FX.Windows.Forms.ThmTextBox.EnterPressEventHandler(this.txtDeltaY_EnterPress);
            // 
            // thmHtmlLabel4
            // 
            this.thmHtmlLabel4.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel4.Location = new System.Drawing.Point(160, 8);
            this.thmHtmlLabel4.Name = "thmHtmlLabel4";
            this.thmHtmlLabel4.Size = new System.Drawing.Size(57, 20);
            this.thmHtmlLabel4.TabIndex = 7;
            this.thmHtmlLabel4.TabStop = false;
            this.thmHtmlLabel4.Text = "asse X";
            this.thmHtmlLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDeltaX
            // 
            this.txtDeltaX.BackColor = System.Drawing.Color.Transparent;
            this.txtDeltaX.ForeColor = System.Drawing.Color.Black;
            this.txtDeltaX.Location = new System.Drawing.Point(223, 8);
            this.txtDeltaX.Name = "txtDeltaX";
            this.txtDeltaX.PasswordChar = '\0';
            this.txtDeltaX.Size = new System.Drawing.Size(67, 18);
            this.txtDeltaX.TabIndex = 6;
            this.txtDeltaX.TabStop = false;
            this.txtDeltaX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDeltaX.TextBoxLabel = null;
            this.txtDeltaX.UseAutomaticValidator = false;
            this.txtDeltaX.ValidatorType = it.Soldevia.FX.Windows.Forms.eValidatorType.FormattedDouble;
            this.txtDeltaX.Validated += new System.EventHandler(this.txtDeltaX_Validated);
            this.txtDeltaX.EnterPress += new it.Soldevia.FX.Windows.Forms.ThmTextBox.EnterPressEventHandler(this.txtDeltaX_EnterPress);
            // 
            // thmHtmlLabel3
            // 
            this.thmHtmlLabel3.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel3.FontSize = 10F;
            this.thmHtmlLabel3.Location = new System.Drawing.Point(5, 6);
            this.thmHtmlLabel3.Name = "thmHtmlLabel3";
            this.thmHtmlLabel3.Size = new System.Drawing.Size(149, 22);
            this.thmHtmlLabel3.TabIndex = 5;
            this.thmHtmlLabel3.TabStop = false;
            this.thmHtmlLabel3.Text = "Offest dal GPS (m):";
            this.thmHtmlLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // thmPanel4
            // 
            this.thmPanel4.BackColor = System.Drawing.Color.Transparent;
            this.thmPanel4.Controls.Add(this.btnSaveCSV);
            this.thmPanel4.Controls.Add(this.btnSavePoint);
            this.thmPanel4.Controls.Add(this.btnStopRegester);
            this.thmPanel4.Controls.Add(this.lblMarkRegister);
            this.thmPanel4.Location = new System.Drawing.Point(454, 3);
            this.thmPanel4.Name = "thmPanel4";
            this.thmPanel4.Padding = new System.Windows.Forms.Padding(3);
            this.thmPanel4.Size = new System.Drawing.Size(449, 55);
            this.thmPanel4.TabIndex = 10;
            // 
            // btnSaveCSV
            // 
            this.btnSaveCSV.BackColor = System.Drawing.Color.Transparent;
            this.btnSaveCSV.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSaveCSV.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSaveCSV.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.SaveDocument;
            this.btnSaveCSV.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Width16Height16;
            this.btnSaveCSV.Location = new System.Drawing.Point(321, 6);
            this.btnSaveCSV.Name = "btnSaveCSV";
            this.btnSaveCSV.Size = new System.Drawing.Size(122, 23);
            this.btnSaveCSV.TabIndex = 3;
            this.btnSaveCSV.Text = "Salva CSV";
            this.btnSaveCSV.UseVisualStyleBackColor = true;
            this.btnSaveCSV.Click += new System.EventHandler(this.btnSaveCSV_Click);
            // 
            // btnSavePoint
            // 
            this.btnSavePoint.BackColor = System.Drawing.Color.Transparent;
            this.btnSavePoint.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSavePoint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSavePoint.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.SaveDocument;
            this.btnSavePoint.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Width16Height16;
            this.btnSavePoint.Location = new System.Drawing.Point(123, 6);
            this.btnSavePoint.Name = "btnSavePoint";
            this.btnSavePoint.Size = new System.Drawing.Size(122, 23);
            this.btnSavePoint.TabIndex = 2;
            this.btnSavePoint.Text = "Salva Punto";
            this.btnSavePoint.UseVisualStyleBackColor = true;
            this.btnSavePoint.Click += new System.EventHandler(this.btnSavePoint_Click);
            // 
            // btnStopRegester
            // 
            this.btnStopRegester.BackColor = System.Drawing.Color.Transparent;
            this.btnStopRegester.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnStopRegester.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStopRegester.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Exclamation;
            this.btnStopRegester.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Width16Height16;
            this.btnStopRegester.Location = new System.Drawing.Point(6, 6);
            this.btnStopRegester.Name = "btnStopRegester";
            this.btnStopRegester.Size = new System.Drawing.Size(111, 23);
            this.btnStopRegester.TabIndex = 1;
            this.btnStopRegester.Text = "Interrompi";
            this.btnStopRegester.UseVisualStyleBackColor = true;
            this.btnStopRegester.Click += new System.EventHandler(this.btnStopRegester_Click);
            // 
            // lblMarkRegister
            // 
            this.lblMarkRegister.BackColor = System.Drawing.Color.LightGray;
            this.lblMarkRegister.FontSize = 11F;
            this.lblMarkRegister.Location = new System.Drawing.Point(6, 29);
            this.lblMarkRegister.Name = "lblMarkRegister";
            this.lblMarkRegister.ShowHTML = true;
            this.lblMarkRegister.Size = new System.Drawing.Size(437, 20);
            this.lblMarkRegister.TabIndex = 0;
            this.lblMarkRegister.TabStop = false;
            this.lblMarkRegister.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // thmPanel5
            // 
            this.thmPanel5.BackColor = System.Drawing.Color.Transparent;
            this.thmPanel5.Controls.Add(this.dlvPoints);
            this.thmPanel5.Location = new System.Drawing.Point(454, 64);
            this.thmPanel5.Name = "thmPanel5";
            this.thmPanel5.Padding = new System.Windows.Forms.Padding(3);
            this.thmPanel5.Size = new System.Drawing.Size(449, 568);
            this.thmPanel5.TabIndex = 11;
            // 
            // dlvPoints
            // 
            this.dlvPoints.AllColumns.Add(this.olvColX);
            this.dlvPoints.AllColumns.Add(this.olvColumn1);
            this.dlvPoints.AllColumns.Add(this.olvColumn3);
            this.dlvPoints.AllColumns.Add(this.olvColumn2);
            this.dlvPoints.AllowColumnReorder = true;
            this.dlvPoints.AlternateRowBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(234)))), ((int)(((byte)(236)))));
            this.dlvPoints.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(248)))));
            this.dlvPoints.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dlvPoints.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColX,
            this.olvColumn1,
            this.olvColumn3,
            this.olvColumn2});
            this.dlvPoints.Cursor = System.Windows.Forms.Cursors.Default;
            this.dlvPoints.DataSourceHeader = null;
            this.dlvPoints.FontSize = 9F;
            this.dlvPoints.ForeColor = System.Drawing.Color.Black;
            this.dlvPoints.FullRowSelect = true;
            this.dlvPoints.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.dlvPoints.HideSelection = false;
            this.dlvPoints.HighlightBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(196)))), ((int)(((byte)(207)))));
            this.dlvPoints.HighlightForegroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.dlvPoints.Location = new System.Drawing.Point(6, 8);
            this.dlvPoints.Name = "dlvPoints";
            this.dlvPoints.ScrollPosition = 0;
            this.dlvPoints.SelectedColumnTint = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.dlvPoints.ShowGroups = false;
            this.dlvPoints.ShowImagesOnSubItems = true;
            this.dlvPoints.ShowItemToolTips = true;
            this.dlvPoints.Size = new System.Drawing.Size(437, 554);
            this.dlvPoints.TabIndex = 0;
            this.dlvPoints.UseCompatibleStateImageBehavior = false;
            this.dlvPoints.VirtualMode = true;
            this.olvColX.AspectName = "X";
            this.olvColX.AspectToStringFormat = "{0:N}";
            this.olvColX.IsFilter = false;
            this.olvColX.Text = "X";
            this.olvColX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColX.Width = 115;
            // 
            // olvColumn1
            // 
            this.olvColumn1.AspectName = "Y";
            this.olvColumn1.AspectToStringFormat = "{0:N}";
            this.olvColumn1.IsFilter = false;
            this.olvColumn1.Text = "Y";
            this.olvColumn1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumn1.Width = 115;
            // 
            // olvColumn3
            // 
            this.olvColumn3.AspectName = "UTC";
            this.olvColumn3.AspectToStringFormat = "{0:dd/MM/yyyy HH:mm:ss tt}";
            this.olvColumn3.IsFilter = false;
            this.olvColumn3.Text = "UTC";
            this.olvColumn3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumn3.Width = 130;
            // 
            // olvColumn2
            // 
            this.olvColumn2.AspectName = "Delta";
            this.olvColumn2.AspectToStringFormat = "{0:N}";
            this.olvColumn2.IsFilter = false;
            this.olvColumn2.Text = "Errore";
            this.olvColumn2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumn2.Width = 55;
            // 
            // saveFileGrid
            // 
            this.saveFileGrid.Filter = "File CSV|*.csv|File Excel|*.xls|File HTML|*.html";
            // 
            // FormNavigationWayPoint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(912, 638);
            this.Controls.Add(this.thmPanel5);
            this.Controls.Add(this.thmPanel4);
            this.Controls.Add(this.thmPanel3);
            this.Controls.Add(this.thmPanel2);
            this.Controls.Add(this.thmPanel1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNavigationWayPoint";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "Navigazione al Punto";
            this.Text = "Navigazione al Punto";
            this.TextHtml = "Navigazione al Punto";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormNavigationWayPoint_FormClosing);
            this.panel1.ResumeLayout(false);
            this.thmPanel1.ResumeLayout(false);
            this.thmPanel2.ResumeLayout(false);
            this.thmPanel3.ResumeLayout(false);
            this.thmPanel4.ResumeLayout(false);
            this.thmPanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dlvPoints)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ThmPanel panel1;
        private ThmPanel thmPanel1;
        private ThmHtmlLabel lblAngle;
        private ThmHtmlLabel lblWayPoint;
        private ThmHtmlLabel lblDepht;
        private it.Soldevia.FX.GPS.Controls.Compass compass1;
        private ThmHtmlLabel thmHtmlLabel1;
        private ThmPanel thmPanel2;
        private ThmHtmlLabel lblDistance;
        private ThmHtmlLabel thmHtmlLabel2;
        private ThmPanel thmPanel3;
        private ThmHtmlLabel thmHtmlLabel3;
        private ThmTextBox txtDeltaX;
        private ThmHtmlLabel thmHtmlLabel4;
        private Controls.Stakeout stakeout1;
        private ThmHtmlLabel thmHtmlLabel5;
        private ThmTextBox txtDeltaY;
        private ThmButton btnRegisterPoint;
        private ThmPanel thmPanel4;
        private ThmHtmlLabel lblMarkRegister;
        private ThmButtonStandard btnSavePoint;
        private ThmButtonStandard btnStopRegester;
        private ThmPanel thmPanel5;
        private it.Soldevia.FX.Windows.Forms.ListView.ThmDataListView dlvPoints;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn olvColX;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn olvColumn1;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn olvColumn2;
        private ThmButtonStandard btnSaveCSV;
        private SaveFileDialog saveFileGrid;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn olvColumn3;
    }
}
