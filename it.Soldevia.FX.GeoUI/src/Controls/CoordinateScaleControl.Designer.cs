namespace it.Soldevia.FX.GeoUI.Controls
{
	partial class CoordinateScaleControl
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

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.thmGroupPanel1 = new it.Soldevia.FX.Windows.Forms.ThmGroupPanel();
			this.btnOk = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
			this.txtY = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
			this.txtScala = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
			this.lblScala = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
			this.txtX = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
			this.lblY = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
			this.lblX = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
			this.thmGroupPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// thmGroupPanel1
			// 
			this.thmGroupPanel1.BackColor = System.Drawing.Color.Transparent;
			this.thmGroupPanel1.Controls.Add(this.btnOk);
			this.thmGroupPanel1.Controls.Add(this.txtY);
			this.thmGroupPanel1.Controls.Add(this.txtScala);
			this.thmGroupPanel1.Controls.Add(this.lblScala);
			this.thmGroupPanel1.Controls.Add(this.txtX);
			this.thmGroupPanel1.Controls.Add(this.lblY);
			this.thmGroupPanel1.Controls.Add(this.lblX);
			this.thmGroupPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.thmGroupPanel1.ForeColor = System.Drawing.Color.Black;
			this.thmGroupPanel1.Image = null;
			this.thmGroupPanel1.Location = new System.Drawing.Point(0, 0);
			this.thmGroupPanel1.Name = "thmGroupPanel1";
			this.thmGroupPanel1.Padding = new System.Windows.Forms.Padding(3);
			this.thmGroupPanel1.ShowButton = false;
			this.thmGroupPanel1.Size = new System.Drawing.Size(255, 152);
			this.thmGroupPanel1.TabIndex = 1;
			this.thmGroupPanel1.Text = "<font face=\"microsoft sans serif\" color=\"#FFFFFF\" style=\"font-size: 10pt\"><b>Coordinate e Scala</b></font>";
			// 
			// btnOk
			// 
			this.btnOk.BackColor = System.Drawing.Color.Transparent;
			this.btnOk.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnOk.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Ok;
			this.btnOk.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Size16;
			this.btnOk.Location = new System.Drawing.Point(70, 111);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(120, 32);
			this.btnOk.TabIndex = 3;
			this.btnOk.Text = "OK";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// txtY
			// 
			this.txtY.BackColor = System.Drawing.Color.Transparent;
			this.txtY.ForeColor = System.Drawing.Color.Black;
			this.txtY.Location = new System.Drawing.Point(70, 56);
			this.txtY.Name = "txtY";
			this.txtY.PasswordChar = '\0';
			this.txtY.Size = new System.Drawing.Size(174, 20);
			this.txtY.TabIndex = 1;
			this.txtY.TabStop = false;
			this.txtY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtY.UseAutomaticValidator = true;
			this.txtY.UseFormatString = false;
			this.txtY.ValidatorType = it.Soldevia.FX.Windows.Forms.eValidatorType.Double;
			this.txtY.EnterPress += new it.Soldevia.FX.Windows.Forms.ThmTextBox.EnterPressEventHandler(this.txtX_EnterPress);
			// 
			// txtScala
			// 
			this.txtScala.BackColor = System.Drawing.Color.Transparent;
			this.txtScala.ForeColor = System.Drawing.Color.Black;
			this.txtScala.Location = new System.Drawing.Point(70, 85);
			this.txtScala.Name = "txtScala";
			this.txtScala.PasswordChar = '\0';
			this.txtScala.Size = new System.Drawing.Size(174, 20);
			this.txtScala.TabIndex = 2;
			this.txtScala.TabStop = false;
			this.txtScala.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtScala.UseAutomaticValidator = true;
			this.txtScala.UseFormatString = false;
			this.txtScala.ValidatorType = it.Soldevia.FX.Windows.Forms.eValidatorType.Double;
			this.txtScala.EnterPress += new it.Soldevia.FX.Windows.Forms.ThmTextBox.EnterPressEventHandler(this.txtX_EnterPress);
			// 
			// lblScala
			// 
			this.lblScala.BackColor = System.Drawing.Color.Transparent;
			this.lblScala.ForeColor = System.Drawing.Color.Black;
			this.lblScala.Location = new System.Drawing.Point(6, 85);
			this.lblScala.Name = "lblScala";
			this.lblScala.Size = new System.Drawing.Size(70, 20);
			this.lblScala.TabIndex = 0;
			this.lblScala.TabStop = false;
			this.lblScala.Text = "Scala 1:";
			// 
			// txtX
			// 
			this.txtX.BackColor = System.Drawing.Color.Transparent;
			this.txtX.ForeColor = System.Drawing.Color.Black;
			this.txtX.Location = new System.Drawing.Point(70, 30);
			this.txtX.Name = "txtX";
			this.txtX.PasswordChar = '\0';
			this.txtX.Size = new System.Drawing.Size(174, 20);
			this.txtX.TabIndex = 0;
			this.txtX.TabStop = false;
			this.txtX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtX.UseAutomaticValidator = true;
			this.txtX.UseFormatString = false;
			this.txtX.ValidatorType = it.Soldevia.FX.Windows.Forms.eValidatorType.Double;
			this.txtX.EnterPress += new it.Soldevia.FX.Windows.Forms.ThmTextBox.EnterPressEventHandler(this.txtX_EnterPress);
			// 
			// lblY
			// 
			this.lblY.BackColor = System.Drawing.Color.Transparent;
			this.lblY.ForeColor = System.Drawing.Color.Black;
			this.lblY.Location = new System.Drawing.Point(6, 59);
			this.lblY.Name = "lblY";
			this.lblY.Size = new System.Drawing.Size(58, 20);
			this.lblY.TabIndex = 0;
			this.lblY.TabStop = false;
			this.lblY.Text = "Y:";
			// 
			// lblX
			// 
			this.lblX.BackColor = System.Drawing.Color.Transparent;
			this.lblX.ForeColor = System.Drawing.Color.Black;
			this.lblX.Location = new System.Drawing.Point(6, 30);
			this.lblX.Name = "lblX";
			this.lblX.Size = new System.Drawing.Size(58, 20);
			this.lblX.TabIndex = 0;
			this.lblX.TabStop = false;
			this.lblX.Text = "X:";
			// 
			// CoordinateScaleControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.thmGroupPanel1);
			this.Name = "CoordinateScaleControl";
			this.Size = new System.Drawing.Size(255, 152);
			this.thmGroupPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private it.Soldevia.FX.Windows.Forms.ThmGroupPanel thmGroupPanel1;
		private it.Soldevia.FX.Windows.Forms.ThmTextBox txtY;
		private it.Soldevia.FX.Windows.Forms.ThmTextBox txtX;
		private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel lblY;
		private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel lblX;
		private it.Soldevia.FX.Windows.Forms.ThmButtonStandard btnOk;
		private it.Soldevia.FX.Windows.Forms.ThmTextBox txtScala;
		private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel lblScala;
	}
}
