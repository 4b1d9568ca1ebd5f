namespace it.Soldevia.FX.GeoUI.Commands
{
    partial class DlgPolylineDrawer
    {
        /// <summary> 
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, altrimenti false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione componenti

        /// <summary> 
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.thmToolStrip1 = new it.Soldevia.FX.Windows.Forms.ThmToolStrip();
            this.SuspendLayout();
            // 
            // thmToolStrip1
            // 
            this.thmToolStrip1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.thmToolStrip1.AutoSize = false;
            this.thmToolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.thmToolStrip1.GripMargin = new System.Windows.Forms.Padding(5);
            this.thmToolStrip1.Location = new System.Drawing.Point(6, 26);
            this.thmToolStrip1.Name = "thmToolStrip1";
            this.thmToolStrip1.Size = new System.Drawing.Size(334, 36);
            this.thmToolStrip1.TabIndex = 0;
            this.thmToolStrip1.TypeTheme = it.Soldevia.FX.Themes.Controls.ControlTypeTheme.Fixed;
            this.thmToolStrip1.UserThemeElementName = null;
            // 
            // DlgPolylineDrawer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.thmToolStrip1);
            this.FontSize = 9F;
            this.Name = "DlgPolylineDrawer";
            this.Size = new System.Drawing.Size(346, 68);
            this.Text = "Strumenti di Disegno";
            this.ResumeLayout(false);

        }

        #endregion

        private it.Soldevia.FX.Windows.Forms.ThmToolStrip thmToolStrip1;



    }
}
