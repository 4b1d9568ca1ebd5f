namespace Nettuno2K
{
    partial class frmErrors
    {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cmdSave = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cmdOK = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.cmdAnnulla = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.thmHtmlPanel1 = new it.Soldevia.FX.Windows.Forms.ThmHtmlPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdSave
            // 
            this.cmdSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSave.BackColor = System.Drawing.Color.Transparent;
            this.cmdSave.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdSave.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.SAVE;
            this.cmdSave.Location = new System.Drawing.Point(419, 11);
            this.cmdSave.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(103, 40);
            this.cmdSave.TabIndex = 1;
            this.cmdSave.Text = "SALVA";
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.thmButtonStandard1_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "File HTML|*.html";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.cmdOK, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmdAnnulla, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 318);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(16, 4, 16, 4);
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(539, 54);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // cmdOK
            // 
            this.cmdOK.BackColor = System.Drawing.Color.Transparent;
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdOK.FontSize = 12F;
            this.cmdOK.ForeColor = System.Drawing.Color.MediumBlue;
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.OK;
            this.cmdOK.Location = new System.Drawing.Point(19, 7);
            this.cmdOK.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(240, 40);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "Continua";
            this.cmdOK.UseVisualStyleBackColor = true;
            // 
            // cmdAnnulla
            // 
            this.cmdAnnulla.BackColor = System.Drawing.Color.Transparent;
            this.cmdAnnulla.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdAnnulla.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdAnnulla.FontSize = 12F;
            this.cmdAnnulla.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdAnnulla.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAnnulla.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.CANCEL;
            this.cmdAnnulla.Location = new System.Drawing.Point(279, 7);
            this.cmdAnnulla.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.cmdAnnulla.Name = "cmdAnnulla";
            this.cmdAnnulla.Size = new System.Drawing.Size(241, 40);
            this.cmdAnnulla.TabIndex = 1;
            this.cmdAnnulla.Text = "Esci";
            this.cmdAnnulla.UseVisualStyleBackColor = true;
            // 
            // thmHtmlPanel1
            // 
            this.thmHtmlPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.thmHtmlPanel1.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlPanel1.Html = "";
            this.thmHtmlPanel1.Location = new System.Drawing.Point(6, 6);
            this.thmHtmlPanel1.Name = "thmHtmlPanel1";
            this.thmHtmlPanel1.Size = new System.Drawing.Size(527, 306);
            this.thmHtmlPanel1.TabIndex = 3;
            // 
            // frmErrors
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(539, 372);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.thmHtmlPanel1);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmErrors";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "<font color=Red>Errori</font>";
            this.Text = "Errori";
            this.TextHtml = "<font color=Red>Errori</font>";
            this.Load += new System.EventHandler(this.frmErrors_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard cmdSave;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard cmdOK;
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard cmdAnnulla;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlPanel thmHtmlPanel1;
    }
}
