/*
 * A dialog for editing the seven parameters of one Wgs84ConversionInfo (Dx, Dy, Dz, Ex, Ey, Ez,
 * Ppm) through text boxes bound to a single BindingSource. The caller constructs the form, calls
 * LoadDalItem to parse or create the object and bind it, shows the dialog, and after OK reads the
 * edited object back through CurrentItem. Dx, Dy and Dz are negated on load for display and
 * negated again on OK, so the sign seen in the boxes is the opposite of the stored one. Every
 * close, whatever the button, saves the current project in FormClosing.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.DAL.GeoFile;
using it.Soldevia.FX.Geo;
using it.Soldevia.FX.Geo.CoordinateSystems;
using it.Soldevia.FX.Geo.IO.CoordinateSystems;
using it.Soldevia.FX.Windows;
using it.Soldevia.FX.Windows.Forms;
using Nettuno2KBLL.Language;

#endregion

namespace Nettuno2KBLL.Forms
{
    // ---------------------------------------------------------------------------
    /// <summary>
    /// Descrizione di riepilogo per Form7Parametri.
    /// </summary>
    public class Form7Parametri : ThmForm
    {
        private ThmPanel thmPanel1;
        /// <summary>
        /// Despite its name, txtUser is bound to Dx; thmTextBox1 to thmTextBox6 are bound in order
        /// to Dy, Dz, Ex, Ey, Ez and Ppm, each on the same row as its label.
        /// </summary>
        private ThmTextBox txtUser;
        /// <summary>
        /// The designer sets only the Wgs84ConversionInfo type as its DataSource, so the boxes have
        /// no values until LoadDalItem adds an instance.
        /// </summary>
        private System.Windows.Forms.BindingSource bindingDAL;
        private ThmButtonStandard cmdOK;
        private ThmButtonStandard cmdAnnulla;
        private ThmTextBox thmTextBox1;
        private ThmTextBox thmTextBox2;
        private ThmTextBox thmTextBox3;
        private ThmTextBox thmTextBox4;
        private ThmTextBox thmTextBox5;
        private ThmTextBox thmTextBox6;
        /// <summary>
        /// The designer text "Nome" on every label is replaced by InitLanguage.
        /// </summary>
        private ThmHtmlLabel lblDX;
        private ThmHtmlLabel lblDY;
        private ThmHtmlLabel lblDZ;
        private ThmHtmlLabel lblRX;
        private ThmHtmlLabel lblRY;
        private ThmHtmlLabel lblRZ;
        private ThmHtmlLabel lblPPM;
        private bool mReadOnly = false;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The one object shared by LoadDalItem, the seven bindings, cmdOK_Click and CurrentItem;
        /// it stays null until LoadDalItem runs, so CurrentItem returns null before then.
        /// </summary>
        private Wgs84ConversionInfo _wgsconv;

        // -------------------------------------------------------------------------------

        // ---------------------------------------------------------------------------
        /// <summary>
        /// Costruttore standard.
        /// </summary>
        public Form7Parametri()
        {
            // Necessario per il supporto della finestra progettazione
            InitializeComponent();
            // Must follow InitializeComponent, because the labels it sets are created there.
            InitLanguage();
        }

        // ---------------------------------------------------------------------------
        private void InitLanguage()
        {
            // Text and TextHtml get the same string, replacing the designer's "7 Parametri".
            Text = LanguageStrings.Form7Parametri_Text;
            TextHtml = LanguageStrings.Form7Parametri_Text;
            lblDX.Text = LanguageStrings.Form7Parametri__lblDX_Text;
            lblDY.Text = LanguageStrings.Form7Parametri__lblDY_Text;
            lblDZ.Text = LanguageStrings.Form7Parametri__lblDZ_Text;
            lblRX.Text = LanguageStrings.Form7Parametri__lblRX_Text;
            lblRY.Text = LanguageStrings.Form7Parametri__lblRY_Text;
            lblRZ.Text = LanguageStrings.Form7Parametri__lblRZ_Text;
            lblPPM.Text = LanguageStrings.Form7Parametri__lblPPM_Text;

        }

        public void LoadDalItem(string item)
        {
            // A null item yields a fresh default object, and its shifts are not negated.
            if (item == null) _wgsconv = new Wgs84ConversionInfo();
            else
            {
                // A non-null item is parsed, then Dx, Dy and Dz are shown with the opposite sign;
                // a stored Dx of 100 appears as -100 in its box.
                _wgsconv = CoordinateSystemWktReader.ParseWgs84Info(item);

                // Only the three shifts are negated; Ex, Ey, Ez and Ppm appear exactly as parsed.
                _wgsconv.Dx *= -1;
                _wgsconv.Dy *= -1;
                _wgsconv.Dz *= -1;
            }
            // Adding the object makes it the bound item, so every text box writes its edits
            // straight into _wgsconv. LoadDalItem must run before the dialog is shown, or the
            // boxes have nothing to edit.
            bindingDAL.Add(_wgsconv);
        }

        /// <summary>
        /// Returns the same instance the text boxes edit, not a copy.
        /// </summary>
        public Wgs84ConversionInfo CurrentItem
        {
            get
            {
                return _wgsconv;
            }
        }

        /// <summary>
        /// The setter only stores the flag; the early return skips the assignment when the value is
        /// unchanged.
        /// </summary>
        public bool ReadOnly
        {
            get { return mReadOnly; }
            set
            {
                // Setta il form in read only mode (no insert, delete, update)
                if (mReadOnly == value) return;
                mReadOnly = value;
            }
        }

        #region Control events

        // ---------------------------------------------------------------------------
        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            // Setting OK before Close lets a caller of ShowDialog tell this exit from Annulla or
            // the title bar.
            DialogResult = DialogResult.OK;
            // Turns the shifts back to their stored sign, so the -100 typed or shown for Dx
            // returns as 100 through CurrentItem.
            _wgsconv.Dx *= -1;
            _wgsconv.Dy *= -1;
            _wgsconv.Dz *= -1;
            // Mono validates every box on Close: with the binding suspended they do not write
            // the shown (opposite) sign back.
            bindingDAL.SuspendBinding();
            // Close raises FormClosing, so the project save happens after the shifts are back in
            // their stored sign.
            Close();
        }

        // ---------------------------------------------------------------------------
        private void cmdAnnulla_Click(object sender, System.EventArgs e)
        {
            // Cancel leaves the shifts in their displayed sign.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        // ---------------------------------------------------------------------------
        private void FormMark_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Runs on every close, whether by OK, Annulla or the title bar, so the project is
            // saved even when the edit is cancelled.
            if (Main.CurrentProject != null) Main.CurrentProject.SaveXML();
        }

        #endregion

        #region Codice generato da Progettazione Windows Form



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns bindingDAL, created with it in InitializeComponent, so disposing it
            // also releases the binding source; the child controls are disposed by base.Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Metodo richiesto per il supporto della finestra progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.thmPanel1 = new it.Soldevia.FX.Windows.Forms.ThmPanel();
            this.cmdOK = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.cmdAnnulla = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.txtUser = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
            this.lblDX = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.thmTextBox1 = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
            this.lblDY = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.thmTextBox2 = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
            this.lblDZ = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.thmTextBox3 = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
            this.lblRX = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.thmTextBox4 = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
            this.lblRY = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.thmTextBox5 = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
            this.lblRZ = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.thmTextBox6 = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
            this.lblPPM = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.bindingDAL = new System.Windows.Forms.BindingSource(this.components);
            this.thmPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).BeginInit();
            this.SuspendLayout();
            // 
            // thmPanel1
            // 
            this.thmPanel1.BackColor = System.Drawing.Color.Transparent;
            this.thmPanel1.Controls.Add(this.thmTextBox6);
            this.thmPanel1.Controls.Add(this.lblPPM);
            this.thmPanel1.Controls.Add(this.thmTextBox5);
            this.thmPanel1.Controls.Add(this.lblRZ);
            this.thmPanel1.Controls.Add(this.thmTextBox4);
            this.thmPanel1.Controls.Add(this.lblRY);
            this.thmPanel1.Controls.Add(this.thmTextBox3);
            this.thmPanel1.Controls.Add(this.lblRX);
            this.thmPanel1.Controls.Add(this.thmTextBox2);
            this.thmPanel1.Controls.Add(this.lblDZ);
            this.thmPanel1.Controls.Add(this.thmTextBox1);
            this.thmPanel1.Controls.Add(this.lblDY);
            this.thmPanel1.Controls.Add(this.txtUser);
            this.thmPanel1.Controls.Add(this.lblDX);
            this.thmPanel1.Location = new System.Drawing.Point(12, 12);
            this.thmPanel1.Name = "thmPanel1";
            this.thmPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.thmPanel1.Size = new System.Drawing.Size(434, 246);
            this.thmPanel1.TabIndex = 0;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOK.BackColor = System.Drawing.Color.Transparent;
            this.cmdOK.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Ok;
            this.cmdOK.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.x16;
            this.cmdOK.Location = new System.Drawing.Point(12, 268);
            this.cmdOK.Margin = new System.Windows.Forms.Padding(3, 3, 8, 3);
            this.cmdOK.MaximumSize = new System.Drawing.Size(167, 40);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(120, 32);
            this.cmdOK.TabIndex = 4;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdAnnulla
            // 
            this.cmdAnnulla.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdAnnulla.BackColor = System.Drawing.Color.Transparent;
            this.cmdAnnulla.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdAnnulla.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAnnulla.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Cancel;
            this.cmdAnnulla.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.x16;
            this.cmdAnnulla.Location = new System.Drawing.Point(148, 268);
            this.cmdAnnulla.Margin = new System.Windows.Forms.Padding(8, 3, 3, 3);
            this.cmdAnnulla.MaximumSize = new System.Drawing.Size(167, 40);
            this.cmdAnnulla.Name = "cmdAnnulla";
            this.cmdAnnulla.Size = new System.Drawing.Size(120, 32);
            this.cmdAnnulla.TabIndex = 5;
            this.cmdAnnulla.Text = "Annulla";
            this.cmdAnnulla.UseVisualStyleBackColor = true;
            this.cmdAnnulla.Click += new System.EventHandler(this.cmdAnnulla_Click);
            // 
            // txtUser
            // 
            this.txtUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUser.BackColor = System.Drawing.Color.Transparent;
            this.txtUser.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingDAL, "Dx", true));
            this.txtUser.ForeColor = System.Drawing.Color.Black;
            this.txtUser.Location = new System.Drawing.Point(247, 6);
            this.txtUser.Name = "txtUser";
            this.txtUser.PasswordChar = '\0';
            this.txtUser.Size = new System.Drawing.Size(181, 20);
            this.txtUser.TabIndex = 7;
            this.txtUser.TabStop = false;
            this.txtUser.UseAutomaticValidator = true;
            // 
            // lblDX
            // 
            this.lblDX.BackColor = System.Drawing.Color.Transparent;
            this.lblDX.ForeColor = System.Drawing.Color.Black;
            this.lblDX.Location = new System.Drawing.Point(6, 6);
            this.lblDX.Name = "lblDX";
            this.lblDX.Size = new System.Drawing.Size(235, 20);
            this.lblDX.TabIndex = 8;
            this.lblDX.TabStop = false;
            this.lblDX.Text = "Nome";
            // 
            // thmTextBox1
            // 
            this.thmTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.thmTextBox1.BackColor = System.Drawing.Color.Transparent;
            this.thmTextBox1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingDAL, "Dy", true));
            this.thmTextBox1.ForeColor = System.Drawing.Color.Black;
            this.thmTextBox1.Location = new System.Drawing.Point(247, 32);
            this.thmTextBox1.Name = "thmTextBox1";
            this.thmTextBox1.PasswordChar = '\0';
            this.thmTextBox1.Size = new System.Drawing.Size(181, 20);
            this.thmTextBox1.TabIndex = 9;
            this.thmTextBox1.TabStop = false;
            this.thmTextBox1.UseAutomaticValidator = true;
            // 
            // lblDY
            // 
            this.lblDY.BackColor = System.Drawing.Color.Transparent;
            this.lblDY.ForeColor = System.Drawing.Color.Black;
            this.lblDY.Location = new System.Drawing.Point(6, 32);
            this.lblDY.Name = "lblDY";
            this.lblDY.Size = new System.Drawing.Size(235, 20);
            this.lblDY.TabIndex = 10;
            this.lblDY.TabStop = false;
            this.lblDY.Text = "Nome";
            // 
            // thmTextBox2
            // 
            this.thmTextBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.thmTextBox2.BackColor = System.Drawing.Color.Transparent;
            this.thmTextBox2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingDAL, "Dz", true));
            this.thmTextBox2.ForeColor = System.Drawing.Color.Black;
            this.thmTextBox2.Location = new System.Drawing.Point(247, 58);
            this.thmTextBox2.Name = "thmTextBox2";
            this.thmTextBox2.PasswordChar = '\0';
            this.thmTextBox2.Size = new System.Drawing.Size(181, 20);
            this.thmTextBox2.TabIndex = 11;
            this.thmTextBox2.TabStop = false;
            this.thmTextBox2.UseAutomaticValidator = true;
            // 
            // lblDZ
            // 
            this.lblDZ.BackColor = System.Drawing.Color.Transparent;
            this.lblDZ.ForeColor = System.Drawing.Color.Black;
            this.lblDZ.Location = new System.Drawing.Point(6, 58);
            this.lblDZ.Name = "lblDZ";
            this.lblDZ.Size = new System.Drawing.Size(235, 20);
            this.lblDZ.TabIndex = 12;
            this.lblDZ.TabStop = false;
            this.lblDZ.Text = "Nome";
            // 
            // thmTextBox3
            // 
            this.thmTextBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.thmTextBox3.BackColor = System.Drawing.Color.Transparent;
            this.thmTextBox3.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingDAL, "Ex", true));
            this.thmTextBox3.ForeColor = System.Drawing.Color.Black;
            this.thmTextBox3.Location = new System.Drawing.Point(247, 104);
            this.thmTextBox3.Name = "thmTextBox3";
            this.thmTextBox3.PasswordChar = '\0';
            this.thmTextBox3.Size = new System.Drawing.Size(181, 20);
            this.thmTextBox3.TabIndex = 13;
            this.thmTextBox3.TabStop = false;
            this.thmTextBox3.UseAutomaticValidator = true;
            // 
            // lblRX
            // 
            this.lblRX.BackColor = System.Drawing.Color.Transparent;
            this.lblRX.ForeColor = System.Drawing.Color.Black;
            this.lblRX.Location = new System.Drawing.Point(6, 104);
            this.lblRX.Name = "lblRX";
            this.lblRX.Size = new System.Drawing.Size(235, 20);
            this.lblRX.TabIndex = 14;
            this.lblRX.TabStop = false;
            this.lblRX.Text = "Nome";
            // 
            // thmTextBox4
            // 
            this.thmTextBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.thmTextBox4.BackColor = System.Drawing.Color.Transparent;
            this.thmTextBox4.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingDAL, "Ey", true));
            this.thmTextBox4.ForeColor = System.Drawing.Color.Black;
            this.thmTextBox4.Location = new System.Drawing.Point(247, 130);
            this.thmTextBox4.Name = "thmTextBox4";
            this.thmTextBox4.PasswordChar = '\0';
            this.thmTextBox4.Size = new System.Drawing.Size(181, 20);
            this.thmTextBox4.TabIndex = 15;
            this.thmTextBox4.TabStop = false;
            this.thmTextBox4.UseAutomaticValidator = true;
            // 
            // lblRY
            // 
            this.lblRY.BackColor = System.Drawing.Color.Transparent;
            this.lblRY.ForeColor = System.Drawing.Color.Black;
            this.lblRY.Location = new System.Drawing.Point(6, 130);
            this.lblRY.Name = "lblRY";
            this.lblRY.Size = new System.Drawing.Size(235, 20);
            this.lblRY.TabIndex = 16;
            this.lblRY.TabStop = false;
            this.lblRY.Text = "Nome";
            // 
            // thmTextBox5
            // 
            this.thmTextBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.thmTextBox5.BackColor = System.Drawing.Color.Transparent;
            this.thmTextBox5.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingDAL, "Ez", true));
            this.thmTextBox5.ForeColor = System.Drawing.Color.Black;
            this.thmTextBox5.Location = new System.Drawing.Point(247, 156);
            this.thmTextBox5.Name = "thmTextBox5";
            this.thmTextBox5.PasswordChar = '\0';
            this.thmTextBox5.Size = new System.Drawing.Size(181, 20);
            this.thmTextBox5.TabIndex = 17;
            this.thmTextBox5.TabStop = false;
            this.thmTextBox5.UseAutomaticValidator = true;
            // 
            // lblRZ
            // 
            this.lblRZ.BackColor = System.Drawing.Color.Transparent;
            this.lblRZ.ForeColor = System.Drawing.Color.Black;
            this.lblRZ.Location = new System.Drawing.Point(6, 156);
            this.lblRZ.Name = "lblRZ";
            this.lblRZ.Size = new System.Drawing.Size(235, 20);
            this.lblRZ.TabIndex = 18;
            this.lblRZ.TabStop = false;
            this.lblRZ.Text = "Nome";
            // 
            // thmTextBox6
            // 
            this.thmTextBox6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.thmTextBox6.BackColor = System.Drawing.Color.Transparent;
            this.thmTextBox6.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingDAL, "Ppm", true));
            this.thmTextBox6.ForeColor = System.Drawing.Color.Black;
            this.thmTextBox6.Location = new System.Drawing.Point(247, 198);
            this.thmTextBox6.Name = "thmTextBox6";
            this.thmTextBox6.PasswordChar = '\0';
            this.thmTextBox6.Size = new System.Drawing.Size(181, 20);
            this.thmTextBox6.TabIndex = 19;
            this.thmTextBox6.TabStop = false;
            this.thmTextBox6.UseAutomaticValidator = true;
            // 
            // lblPPM
            // 
            this.lblPPM.BackColor = System.Drawing.Color.Transparent;
            this.lblPPM.ForeColor = System.Drawing.Color.Black;
            this.lblPPM.Location = new System.Drawing.Point(6, 198);
            this.lblPPM.Name = "lblPPM";
            this.lblPPM.Size = new System.Drawing.Size(235, 20);
            this.lblPPM.TabIndex = 20;
            this.lblPPM.TabStop = false;
            this.lblPPM.Text = "Nome";
            // 
            // bindingDAL
            // 
            this.bindingDAL.DataSource = typeof(it.Soldevia.FX.Geo.CoordinateSystems.Wgs84ConversionInfo);
            // 
            // Form7Parametri
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(457, 312);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdAnnulla);
            this.Controls.Add(this.thmPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form7Parametri";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "7 Parametri";
            this.Text = "7 Parametri";
            this.TextHtml = "7 Parametri";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMark_FormClosing);
            this.thmPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
    // ---------------------------------------------------------------------------
}
