/*
 * Shows a fixed-size dialog with a red "not registered" heading and a serial-code text box; OK
 * sets DialogResult to OK, and the caller reads the entered text afterwards through the public
 * txtSerialCode.
 */
using System;
using System.Windows.Forms;
using it.Soldevia.FX.Windows.Forms;

namespace Nettuno2K {
    public class FormSerialCode : ThmForm {
        private ThmButtonStandard cmdOK;
        private ThmHtmlLabel thmHtmlLabel1;
        private ThmHtmlLabel thmHtmlLabel2;
        /// <summary>
        /// Public so the code that opens the form can read the entered serial.
        /// </summary>
        public ThmTextBox txtSerialCode;

        public FormSerialCode() {
            InitializeComponent();
        }
        
        private void InitializeComponent() {
            cmdOK = new ThmButtonStandard();
            thmHtmlLabel1 = new ThmHtmlLabel();
            thmHtmlLabel2 = new ThmHtmlLabel();
            txtSerialCode = new ThmTextBox();
            SuspendLayout();
            cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            cmdOK.BackColor = System.Drawing.Color.Transparent;
            cmdOK.ForeColor = System.Drawing.SystemColors.ControlText;
            cmdOK.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.OK;
            cmdOK.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.S;
            cmdOK.Location = new System.Drawing.Point(78, 112);
            cmdOK.Margin = new System.Windows.Forms.Padding(3, 3, 8, 3);
            cmdOK.MaximumSize = new System.Drawing.Size(167, 40);
            cmdOK.Name = "cmdOK";
            cmdOK.Size = new System.Drawing.Size(120, 32);
            cmdOK.TabIndex = 2;
            cmdOK.Text = "OK";
            cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            cmdOK.UseVisualStyleBackColor = true;
            cmdOK.Click += new EventHandler(cmdOK_Click);

            thmHtmlLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            thmHtmlLabel1.BackColor = System.Drawing.Color.Transparent;
            thmHtmlLabel1.FontSize = 14f;
            thmHtmlLabel1.ForeColor = System.Drawing.Color.Red;
            thmHtmlLabel1.Location = new System.Drawing.Point(12, 12);
            thmHtmlLabel1.Name = "thmHtmlLabel1";
            thmHtmlLabel1.ShowHTML = true;
            thmHtmlLabel1.Size = new System.Drawing.Size(253, 32);
            thmHtmlLabel1.TabIndex = 3;
            thmHtmlLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            thmHtmlLabel1.TabStop = false;
            thmHtmlLabel1.Text = "<b>Prodotto non Registrato</b>";

            thmHtmlLabel2.BackColor = System.Drawing.Color.Transparent;
            thmHtmlLabel2.Location = new System.Drawing.Point(12, 50);
            thmHtmlLabel2.Name = "thmHtmlLabel2";
            thmHtmlLabel2.Size = new System.Drawing.Size(121, 20);
            thmHtmlLabel2.TabIndex = 4;
            thmHtmlLabel2.TabStop = false;
            thmHtmlLabel2.Text = "Codice Seriale:";

            txtSerialCode.BackColor = System.Drawing.Color.Transparent;
            txtSerialCode.ForeColor = System.Drawing.Color.Black;
            txtSerialCode.Location = new System.Drawing.Point(12, 76);
            txtSerialCode.Name = "txtSerialCode";
            txtSerialCode.PasswordChar = '\0';
            txtSerialCode.Size = new System.Drawing.Size(253, 20);
            txtSerialCode.TabIndex = 5;
            txtSerialCode.TabStop = false;
            txtSerialCode.UseAutomaticValidator = true;


            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(277, 151);
            Controls.Add(txtSerialCode);
            Controls.Add(thmHtmlLabel2);
            Controls.Add(thmHtmlLabel1);
            Controls.Add(cmdOK);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormSerialCode";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Tag = "Nettuno 2.0";
            Text = "Nettuno 2.0";
            TextHtml = "Nettuno 2.0";
            ResumeLayout(false);
        }

        private void cmdOK_Click(object sender, EventArgs e) {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            // A modal dialog is only hidden, so the caller still gets the DialogResult; a modeless
            // one is closed.
            if (Modal) Hide(); else Close();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
    }
}
