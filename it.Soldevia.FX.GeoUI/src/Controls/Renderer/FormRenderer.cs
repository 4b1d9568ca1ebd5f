/*
 * Dialog that hosts a renderer-editing user control inside a captioned group panel, above OK and
 * ANNULLA buttons. The constructor that takes the control adds it to the panel, sizes the form
 * from it, docks it and copies its name into the caption. OK calls UpdateRenderer on the hosted
 * control. Both buttons carry a DialogResult, so either one closes the form when it is shown with
 * ShowDialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.Windows.Forms;

namespace it.Soldevia.FX.GeoUI.Controls.Renderer
{
    /// <summary>
    /// Form che contiene un controllo per la definizione del renderer di un layer
    /// </summary>
    public class FormRenderer : ThmForm
    {
        public FormRenderer()
        {
            // Creates the panel and the buttons; the other constructor chains here first, so
            // groupBoxRenderer exists before the control is added to it.
            InitializeComponent();
        }

        /// <summary>
        /// Inizializza il form a partire da un controllo che implementa 
        /// l'interfaccia IRendererControl
        /// </summary>
        /// <param name="renderercontrol"></param>
        public FormRenderer(IRendererControl renderercontrol) : this()
        {
            if (renderercontrol == null) throw new ArgumentNullException("renderercontrol");
            // The control must derive from UserControl as well as implement IRendererControl, or
            // this cast throws.
            rendControl = (UserControl)renderercontrol;
            this.groupBoxRenderer.Controls.Add(rendControl);
            rendControl.Location = defaultLocation;
            // The form is sized from the control's own size before docking; e.g. a 250-wide
            // control gives 282, which is raised to the 323 minimum.
            this.Width = rendControl.Width + 32;
            if (this.Width < 323) this.Width = 323;
            // The form height is the control height plus 110; for example, a 200-high control
            // gives a 310-high form.
            this.Height = rendControl.Height + 110;
            // Fill is set only after the size has been read, since docking resizes the control to
            // the group box.
            rendControl.Dock = DockStyle.Fill;
            // Replaces the default "Proprietà" caption with the name the control reports.
            this.groupBoxRenderer.Text = renderercontrol.RendererControlName;
        }

        #region Private Members

        private IContainer components = null;
        /// <summary>
        /// Offset inside the group panel; it has no effect once the control is docked to Fill.
        /// </summary>
        private System.Drawing.Point defaultLocation = new Point(6, 20);
        /// <summary>
        /// Stays null when only the parameterless constructor is used.
        /// </summary>
        private System.Windows.Forms.UserControl rendControl = null;
        private ThmButtonStandard cmdAnnulla;
        private ThmButtonStandard cmdOK;
        private ThmGroupPanel groupBoxRenderer;

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Methods

        private void InitializeComponent()
        {
            this.cmdOK = new ThmButtonStandard();
            this.cmdAnnulla = new ThmButtonStandard();
            this.groupBoxRenderer = new ThmGroupPanel();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.cmdOK.BackColor = System.Drawing.Color.Transparent;
            this.cmdOK.DialogResult = DialogResult.OK;
            this.cmdOK.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.OK;
            this.cmdOK.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.MEDIUM;
            this.cmdOK.Location = new System.Drawing.Point(3, 259);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(120, 32);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            // 
            // cmdAnnulla
            // 
            this.cmdAnnulla.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.cmdAnnulla.BackColor = System.Drawing.Color.Transparent;
            this.cmdAnnulla.DialogResult = DialogResult.Cancel;
            this.cmdAnnulla.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdAnnulla.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAnnulla.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Annulla;
            this.cmdAnnulla.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.MEDIUM;
            this.cmdAnnulla.Location = new System.Drawing.Point(131, 259);
            this.cmdAnnulla.Name = "cmdAnnulla";
            this.cmdAnnulla.Size = new System.Drawing.Size(120, 32);
            this.cmdAnnulla.TabIndex = 1;
            this.cmdAnnulla.Text = "ANNULLA";
            this.cmdAnnulla.UseVisualStyleBackColor = true;
            // 
            // groupBoxRenderer
            // 
            this.groupBoxRenderer.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.groupBoxRenderer.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxRenderer.CaptionHeight = 20;
            this.groupBoxRenderer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxRenderer.Image = ((Image)(null));
            this.groupBoxRenderer.Location = new System.Drawing.Point(3, 4);
            this.groupBoxRenderer.Name = "groupBoxRenderer";
            this.groupBoxRenderer.Padding = new Padding(3);
            this.groupBoxRenderer.ShowButton = false;
            this.groupBoxRenderer.Size = new System.Drawing.Size(311, 249);
            this.groupBoxRenderer.TabIndex = 5;
            this.groupBoxRenderer.Text = "Proprietà";
            // 
            // FormRenderer
            // 
            this.Appearance.Font = new Font("Bitstream Vera Sans", 10F);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(317, 299);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.groupBoxRenderer);
            this.Controls.Add(this.cmdAnnulla);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FormRenderer";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Tag = "Proprietà della grafica";
            this.Text = "Proprietà della grafica";
            this.TextHtml = "Proprietà della grafica";
            this.ResumeLayout(false);
        }

        #endregion

        #region Handlers

        // click OK
        private void cmdOK_Click(object sender, EventArgs e)
        {
            (rendControl as IRendererControl).UpdateRenderer();
        }
        #endregion
    }
}
