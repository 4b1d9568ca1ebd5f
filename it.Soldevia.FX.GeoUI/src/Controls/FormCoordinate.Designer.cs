using System;
using System.Drawing;
using System.Windows.Forms;

using it.Soldevia.FX.Themes;
using it.Soldevia.FX.Windows.Forms;

namespace it.Soldevia.FX.GeoUI.Controls
{
	partial class FormCoordinate
	{
		/// <summary>
		/// Variabile di progettazione necessaria.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Pulire le risorse in uso.
		/// </summary>
		/// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Codice generato da Progettazione Windows Form

		/// <summary>
		/// Metodo necessario per il supporto della finestra di progettazione. Non modificare
		/// il contenuto del metodo con l'editor di codice.
		/// </summary>
		private void InitializeComponent()
		{
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cmdOK = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.cmdAnnulla = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.lblX = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.thmGroupPanel1 = new it.Soldevia.FX.Windows.Forms.ThmGroupPanel();
            this.txtY = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
            this.txtX = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
            this.lblY = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.tableLayoutPanel1.SuspendLayout();
            this.thmGroupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(245, 247, 248);
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.cmdOK, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmdAnnulla, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 70);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(16, 4, 16, 4);
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(268, 52);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // cmdOK
            // 
            this.cmdOK.BackColor = System.Drawing.Color.Transparent;
            this.cmdOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdOK.FontSize = 12F;
            this.cmdOK.ForeColor = System.Drawing.Color.FromArgb(31, 55, 111);
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.OK;
            this.cmdOK.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Big_32;
            this.cmdOK.Location = new System.Drawing.Point(19, 7);
            this.cmdOK.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(105, 38);
            this.cmdOK.TabIndex = 1;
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
            this.cmdAnnulla.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Big_32;
            this.cmdAnnulla.Location = new System.Drawing.Point(144, 7);
            this.cmdAnnulla.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.cmdAnnulla.Name = "cmdAnnulla";
            this.cmdAnnulla.Size = new System.Drawing.Size(105, 38);
            this.cmdAnnulla.TabIndex = 2;
            this.cmdAnnulla.Text = "Annulla";
            this.cmdAnnulla.UseVisualStyleBackColor = true;
            this.cmdAnnulla.Click += new System.EventHandler(this.cmdAnnulla_Click);
            // 
            // lblX
            // 
            this.lblX.BackColor = System.Drawing.Color.Transparent;
            this.lblX.ForeColor = System.Drawing.Color.FromArgb(31, 55, 111);
            this.lblX.Location = new System.Drawing.Point(6, 9);
            this.lblX.Name = "lblX";
            this.lblX.Size = new System.Drawing.Size(25, 20);
            this.lblX.TabIndex = 0;
            this.lblX.TabStop = false;
            this.lblX.Text = "<b>X:</b>";
            // 
            // thmGroupPanel1
            // 
            this.thmGroupPanel1.BackColor = System.Drawing.Color.Transparent;
            this.thmGroupPanel1.Controls.Add(this.txtY);
            this.thmGroupPanel1.Controls.Add(this.txtX);
            this.thmGroupPanel1.Controls.Add(this.lblY);
            this.thmGroupPanel1.Controls.Add(this.lblX);
            this.thmGroupPanel1.ForeColor = System.Drawing.Color.Black;
            this.thmGroupPanel1.Image = null;
            this.thmGroupPanel1.Location = new System.Drawing.Point(8, 5);
            this.thmGroupPanel1.Name = "thmGroupPanel1";
            this.thmGroupPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.thmGroupPanel1.ShowButton = false;
            this.thmGroupPanel1.ShowCaption = false;
            this.thmGroupPanel1.Size = new System.Drawing.Size(251, 64);
            this.thmGroupPanel1.TabIndex = 0;
            this.thmGroupPanel1.TabStop = false;
            // 
            // txtY
            // 
            this.txtY.BackColor = System.Drawing.Color.Transparent;
            this.txtY.ForeColor = System.Drawing.Color.Black;
            this.txtY.Location = new System.Drawing.Point(37, 35);
            this.txtY.Name = "txtY";
            this.txtY.PasswordChar = '\0';
            this.txtY.Size = new System.Drawing.Size(207, 20);
            this.txtY.TabIndex = 2;
            this.txtY.TabStop = false;
            this.txtY.UseAutomaticValidator = true;
            this.txtY.ValidatorType = it.Soldevia.FX.Windows.Forms.eValidatorType.Double;
            // 
            // txtX
            // 
            this.txtX.BackColor = System.Drawing.Color.Transparent;
            this.txtX.ForeColor = System.Drawing.Color.Black;
            this.txtX.Location = new System.Drawing.Point(37, 9);
            this.txtX.Name = "txtX";
            this.txtX.PasswordChar = '\0';
            this.txtX.Size = new System.Drawing.Size(207, 20);
            this.txtX.TabIndex = 1;
            this.txtX.TabStop = false;
            this.txtX.UseAutomaticValidator = true;
            this.txtX.ValidatorType = it.Soldevia.FX.Windows.Forms.eValidatorType.Double;
            // 
            // lblY
            // 
            this.lblY.BackColor = System.Drawing.Color.Transparent;
            this.lblY.ForeColor = System.Drawing.Color.FromArgb(31, 55, 111);
            this.lblY.Location = new System.Drawing.Point(6, 38);
            this.lblY.Name = "lblY";
            this.lblY.Size = new System.Drawing.Size(25, 20);
            this.lblY.TabIndex = 0;
            this.lblY.TabStop = false;
            this.lblY.Text = "<b>Y:</b>";
            // 
            // FormCoordinate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(268, 122);
            this.Controls.Add(this.thmGroupPanel1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCoordinate";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "<font face=\"microsoft sans serif\" color=\"#1F376F\" style=\"font-size: 10pt\"><b>Coordi" +
    "nate</b></font>";
            this.Text = "Coordinate";
            this.TextHtml = "<font face=\"microsoft sans serif\" color=\"#1F376F\" style=\"font-size: 10pt\"><b>Coordi" +
    "nate</b></font>";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.thmGroupPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard cmdOK;
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard cmdAnnulla;
        private ThmHtmlLabel lblX;
        private ThmGroupPanel thmGroupPanel1;
        private ThmHtmlLabel lblY;
        private ThmTextBox txtY;
        private ThmTextBox txtX;
	}
}
