namespace it.Soldevia.FX.Windows.Forms
{
    partial class MessageBoxForm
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
            this.cmdOK2 = new ThmButtonStandard();
            this.cmdAnnulla2 = new ThmButtonStandard();
            this.pctIcon = new System.Windows.Forms.PictureBox();
            this.lblTesto = new ThmHtmlLabel();
            this.cmdOK = new ThmButtonStandard();
            ((System.ComponentModel.ISupportInitialize)(this.pctIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOK2
            // 
            this.cmdOK2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOK2.BackColor = System.Drawing.Color.Transparent;
            this.cmdOK2.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdOK2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK2.Kind = eButtonStandard.OK;
            this.cmdOK2.KindSize = eButtonStandardSize.Size16x16;
            this.cmdOK2.Location = new System.Drawing.Point(3, 60);
            this.cmdOK2.Name = "cmdOK2";
            this.cmdOK2.Size = new System.Drawing.Size(110, 32);
            this.cmdOK2.TabIndex = 0;
            this.cmdOK2.Text = "OK";
            this.cmdOK2.UseVisualStyleBackColor = true;
            // 
            // cmdAnnulla2
            // 
            this.cmdAnnulla2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdAnnulla2.BackColor = System.Drawing.Color.Transparent;
            this.cmdAnnulla2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdAnnulla2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdAnnulla2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAnnulla2.Kind = eButtonStandard.Close;
            this.cmdAnnulla2.KindSize = eButtonStandardSize.Size16x16;
            this.cmdAnnulla2.Location = new System.Drawing.Point(118, 60);
            this.cmdAnnulla2.Name = "cmdAnnulla2";
            this.cmdAnnulla2.Size = new System.Drawing.Size(110, 32);
            this.cmdAnnulla2.TabIndex = 1;
            this.cmdAnnulla2.Text = "ANNULLA";
            this.cmdAnnulla2.UseVisualStyleBackColor = true;
            // 
            // pctIcon
            // 
            this.pctIcon.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pctIcon.BackColor = System.Drawing.Color.Transparent;
            this.pctIcon.Location = new System.Drawing.Point(3, 10);
            this.pctIcon.Name = "pctIcon";
            this.pctIcon.Size = new System.Drawing.Size(32, 32);
            this.pctIcon.TabIndex = 10;
            this.pctIcon.TabStop = false;
            // 
            // lblTesto
            // 
            this.lblTesto.BackColor = System.Drawing.Color.Transparent;
            this.lblTesto.Location = new System.Drawing.Point(41, 9);
            this.lblTesto.Name = "lblTesto";
            this.lblTesto.ShowHTML = true;
            this.lblTesto.Size = new System.Drawing.Size(187, 24);
            this.lblTesto.TabIndex = 11;
            this.lblTesto.TabStop = false;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOK.BackColor = System.Drawing.Color.Transparent;
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Kind = eButtonStandard.OK;
            this.cmdOK.KindSize = eButtonStandardSize.Size16x16;
            this.cmdOK.Location = new System.Drawing.Point(2, 60);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(110, 32);
            this.cmdOK.TabIndex = 12;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            // 
            // MessageBoxForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ClientSize = new System.Drawing.Size(231, 99);
            this.Controls.Add(this.cmdOK2);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdAnnulla2);
            this.Controls.Add(this.lblTesto);
            this.Controls.Add(this.pctIcon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MinimumSize = new System.Drawing.Size(237, 110);
            this.Name = "MessageBoxForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.pctIcon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public ThmButtonStandard cmdOK2;
        public ThmButtonStandard cmdAnnulla2;
        public System.Windows.Forms.PictureBox pctIcon;
        public ThmHtmlLabel lblTesto;
        public ThmButtonStandard cmdOK;
    }
}
