namespace it.Soldevia.FX.TORRITRA.Forms
{
    partial class TORRITRAStatusBarMDI
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblUserInfo = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.lblLogLabel = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.lblMessage = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.lblTitle = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.lblVersion = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.SuspendLayout();
            // 
            // lblUserInfo
            // 
            this.lblUserInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUserInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblUserInfo.FontSize = 9F;
            this.lblUserInfo.Location = new System.Drawing.Point(424, 30);
            this.lblUserInfo.Name = "lblUserInfo";
            this.lblUserInfo.ShowHTML = true;
            this.lblUserInfo.Size = new System.Drawing.Size(132, 24);
            this.lblUserInfo.TabIndex = 7;
            this.lblUserInfo.TabStop = false;
            //
            // lblLogLabel
            //
            this.lblLogLabel.BackColor = System.Drawing.Color.Transparent;
            this.lblLogLabel.Location = new System.Drawing.Point(330, 31);
            this.lblLogLabel.Name = "lblLogLabel";
            this.lblLogLabel.ShowHTML = true;
            this.lblLogLabel.Size = new System.Drawing.Size(70, 16);
            this.lblLogLabel.TabIndex = 5;
            this.lblLogLabel.TabStop = false;
            this.lblLogLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblLogLabel.DoubleClick += new System.EventHandler(this.lblLogLabel_DoubleClick);
            // 
            // lblMessage
            // 
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Location = new System.Drawing.Point(254, 22);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.ShowHTML = true;
            this.lblMessage.Size = new System.Drawing.Size(70, 20);
            this.lblMessage.TabIndex = 4;
            this.lblMessage.TabStop = false;
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Location = new System.Drawing.Point(254, 2);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.ShowHTML = true;
            this.lblTitle.Size = new System.Drawing.Size(70, 20);
            this.lblTitle.TabIndex = 3;
            this.lblTitle.TabStop = false;
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblVersion
            // 
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.FontSize = 7F;
            this.lblVersion.ForeColor = System.Drawing.Color.Black;
            this.lblVersion.Location = new System.Drawing.Point(6, 2);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(236, 28);
            this.lblVersion.TabIndex = 3;
            this.lblVersion.TabStop = false;
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // TORRITRAStatusBarMDI
            // 
            this.Controls.Add(this.lblUserInfo);
            this.Controls.Add(this.lblLogLabel);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblVersion);
            this.MinimumSize = new System.Drawing.Size(0, 60);
            this.Name = "TORRITRAStatusBarMDI";
            this.Size = new System.Drawing.Size(589, 60);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
