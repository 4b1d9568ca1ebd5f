/*
 * Shows the route nearest the boat in a fixed-size window: a picture box at the top, a progress
 * bar for how much of the route is complete, and a profile graph of the route below. The
 * constructor builds the controls, replaces the captions with language strings, binds a
 * RouteToolStripPainter to the picture box and subscribes to Main.NearestRuoteChanged. Each change
 * reloads the graph and the progress bar, and closing the form unsubscribes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.Themes;
using Nettuno2KBLL.Controls;
using Nettuno2KBLL.Language;
using it.Soldevia.FX.Windows.Forms;

namespace Nettuno2KBLL.Forms
{
    /// <summary>
    /// Summary description for FormNavigationRoute.
    /// </summary>
    public class FormNavigationRoute : ThmForm
    {
        private ThmPanel thmPanel2;

        private ThmGroupPanel thmGroupPanel1;
        private ThmProgressBar pgrRotta;
        private ElevationRouteGraph elevationRouteGraph1;
        private PictureBox pnlNavigation;
       
        private RouteToolStripPainter _routeViewPainter;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private System.ComponentModel.IContainer components=null;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.thmPanel2 = new it.Soldevia.FX.Windows.Forms.ThmPanel();
            this.pnlNavigation = new System.Windows.Forms.PictureBox();
            this.pgrRotta = new it.Soldevia.FX.Windows.Forms.ThmProgressBar();
            this.thmGroupPanel1 = new it.Soldevia.FX.Windows.Forms.ThmGroupPanel();
            this.elevationRouteGraph1 = new Nettuno2KBLL.Controls.ElevationRouteGraph();
            this.thmPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNavigation)).BeginInit();
            this.thmGroupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // thmPanel2
            // 
            this.thmPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.thmPanel2.BackColor = System.Drawing.Color.Transparent;
            this.thmPanel2.Controls.Add(this.pnlNavigation);
            this.thmPanel2.Controls.Add(this.pgrRotta);
            this.thmPanel2.Location = new System.Drawing.Point(12, 12);
            this.thmPanel2.Name = "thmPanel2";
            this.thmPanel2.Padding = new System.Windows.Forms.Padding(3);
            this.thmPanel2.Size = new System.Drawing.Size(686, 176);
            this.thmPanel2.TabIndex = 6;
            // 
            // pnlNavigation
            // 
            this.pnlNavigation.Location = new System.Drawing.Point(6, 6);
            this.pnlNavigation.Name = "pnlNavigation";
            this.pnlNavigation.Size = new System.Drawing.Size(673, 138);
            this.pnlNavigation.TabIndex = 3;
            this.pnlNavigation.TabStop = false;
            // 
            // pgrRotta
            // 
            this.pgrRotta.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pgrRotta.BackColor = System.Drawing.Color.Transparent;
            this.pgrRotta.ForeColor = System.Drawing.Color.Black;
            this.pgrRotta.Location = new System.Drawing.Point(6, 150);
            this.pgrRotta.Name = "pgrRotta";
            this.pgrRotta.ShowText = true;
            this.pgrRotta.Size = new System.Drawing.Size(673, 18);
            this.pgrRotta.TabIndex = 2;
            this.pgrRotta.TabStop = false;
            this.pgrRotta.UseDefaultHeight = false;
            // 
            // thmGroupPanel1
            // 
            this.thmGroupPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.thmGroupPanel1.BackColor = System.Drawing.Color.Transparent;
            this.thmGroupPanel1.Controls.Add(this.elevationRouteGraph1);
            this.thmGroupPanel1.ForeColor = System.Drawing.Color.Black;
            this.thmGroupPanel1.Image = null;
            this.thmGroupPanel1.Location = new System.Drawing.Point(12, 198);
            this.thmGroupPanel1.Name = "thmGroupPanel1";
            this.thmGroupPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.thmGroupPanel1.ShowButton = false;
            this.thmGroupPanel1.Size = new System.Drawing.Size(686, 360);
            this.thmGroupPanel1.TabIndex = 7;
            this.thmGroupPanel1.Text = "Profilo Batimetrico";
            // 
            // elevationRouteGraph1
            // 
            this.elevationRouteGraph1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.elevationRouteGraph1.IsAntiAlias = false;
            this.elevationRouteGraph1.IsEnableHEdit = true;
            this.elevationRouteGraph1.IsEnableSelection = true;
            this.elevationRouteGraph1.IsEnableVEdit = true;
            this.elevationRouteGraph1.Location = new System.Drawing.Point(6, 29);
            this.elevationRouteGraph1.Name = "elevationRouteGraph1";
            this.elevationRouteGraph1.ScrollGrace = 0;
            this.elevationRouteGraph1.ScrollMaxX = 0;
            this.elevationRouteGraph1.ScrollMaxY = 0;
            this.elevationRouteGraph1.ScrollMaxY2 = 0;
            this.elevationRouteGraph1.ScrollMinX = 0;
            this.elevationRouteGraph1.ScrollMinY = 0;
            this.elevationRouteGraph1.ScrollMinY2 = 0;
            this.elevationRouteGraph1.Size = new System.Drawing.Size(673, 324);
            this.elevationRouteGraph1.TabIndex = 0;
            // 
            // FormNavigationRoute
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(711, 576);
            this.Controls.Add(this.thmGroupPanel1);
            this.Controls.Add(this.thmPanel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNavigationRoute";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "Navigazione Rotta";
            this.Text = "Navigazione Rotta";
            this.TextHtml = "Navigazione Rotta";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormNavigationRoute_FormClosing);
            this.thmPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlNavigation)).EndInit();
            this.thmGroupPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        public FormNavigationRoute()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            //
            // inizializzo gli oggetti
            //
            InitLanguage();
            // The painter is bound to the top picture box, and the font is taken from the form's
            // font family, so this must run after InitializeComponent.
            _routeViewPainter = new RouteToolStripPainter(pnlNavigation);
            _routeViewPainter.Font = new Font(this.Font.FontFamily, 18, FontStyle.Bold);
            _routeViewPainter.CaptionHeight = 35;

            Main.NearestRuoteChanged += new EventHandler(Main_NearestRuoteChanged);
            // Calling the handler once by hand fills the view as soon as the form opens instead of
            // waiting for the next change; the handler ignores its sender and arguments.
            Main_NearestRuoteChanged(null, null);
        }

        /// <summary>
        /// Inizializza le stringhe della lingua
        /// </summary>
        private void InitLanguage()
        {
            // Text and TextHtml are both set, overwriting the designer's Italian defaults.
            Text = LanguageStrings.FormNavigationRoute_Text;
            TextHtml = LanguageStrings.FormNavigationRoute_Text;
            thmGroupPanel1.Text = LanguageStrings.FormNavigationRoute_thmGroupPanel1;
        }
       
        //
        // 1 punto più vicino alla route è cambiato
        //
        private void Main_NearestRuoteChanged(object sender, EventArgs e)
        {
            // With no project or no route near the boat the form keeps whatever it showed before;
            // both the graph and the progress bar are left unchanged.
            if (Main.CurrentProject == null || Main.CurrentProject.NearestRoute == null) return;
            elevationRouteGraph1.LoadRoute(Main.CurrentProject.NearestRoute);
            // The cast drops any fraction, so a progress of 57.9 is shown as 57.
            pgrRotta.ProgressValue = (int)Main.CurrentProject.NearestRoute.CompleteProgress;
        }
        private void FormNavigationRoute_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A new delegate for the same method and target removes the subscription; without it
            // the event would go on calling this closed form.
            Main.NearestRuoteChanged -= new EventHandler(Main_NearestRuoteChanged);
            _routeViewPainter = null;
        }
    }
}
