namespace Nettuno2K
{
    partial class frmMain
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.MdiClientController = new it.Soldevia.FX.Windows.Forms.MdiClientController();
            this.s2KApplicationMenuMDI1 = new it.Soldevia.FX.TORRITRA.Forms.S2KApplicationMenuMDI();
            this.SuspendLayout();
            // 
            // MdiClientController
            // 
            this.MdiClientController.ParentForm = this;
            // 
            // s2KApplicationMenuMDI1
            // 
            this.s2KApplicationMenuMDI1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(228)))), ((int)(((byte)(228)))));
            this.s2KApplicationMenuMDI1.Dock = System.Windows.Forms.DockStyle.Left;
            this.s2KApplicationMenuMDI1.FontMenuSize = 10F;
            this.s2KApplicationMenuMDI1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(123)))), ((int)(((byte)(123)))));
            this.s2KApplicationMenuMDI1.HeightMenuItem = 44;
            this.s2KApplicationMenuMDI1.Location = new System.Drawing.Point(0, 0);
            this.s2KApplicationMenuMDI1.MinimumSize = new System.Drawing.Size(246, 0);
            this.s2KApplicationMenuMDI1.Name = "s2KApplicationMenuMDI1";
            this.s2KApplicationMenuMDI1.Size = new System.Drawing.Size(246, 389);
            this.s2KApplicationMenuMDI1.TabIndex = 16;
            this.s2KApplicationMenuMDI1.Text = "Menu";
            // 
            // frmMain
            // 
            this.ApplicationImage = Nettuno2K.Properties.Resources.Logo;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(598, 389);
            this.Controls.Add(this.s2KApplicationMenuMDI1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "Nettuno";
            this.Text = "Nettuno";
            this.TextHtml = "Nettuno";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.MdiChildActivate += new System.EventHandler(this.frmMain_MdiChildActivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Controls.SetChildIndex(this.s2KApplicationMenuMDI1, 0);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
