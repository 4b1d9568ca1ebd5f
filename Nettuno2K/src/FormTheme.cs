/*
 * Lets the user view and edit one Theme. LoadDalItem must run first: it picks or creates the item,
 * fills the two read-only labels and hands the item to bindingDAL, which feeds the Snap checkbox
 * and the two scale boxes. OK accepts only an item that reports itself valid, and a modal caller
 * then reads CurrentItem and does the saving itself. Cancel saves nothing, but values already
 * pushed through the bindings stay on the item, since nothing reverts them.
 */
using System;
using System.Windows.Forms;
using it.Soldevia.FX.TORRITRA;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.Utils;
using Nettuno2K.Properties;
using it.Soldevia.FX.TORRITRA.GIS;
using System.Drawing.Imaging;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;

namespace Nettuno2K
{
    /// <summary>
    /// Dialog for editing one Theme. Snap, MinScale and MaxScale are bound through bindingDAL; name
    /// and extent are shown read-only.
    /// </summary>
    public class FormTheme : it.Soldevia.FX.Windows.Forms.ThmForm, it.Soldevia.FX.DAL.IFormDalItem
    {
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard cmdOK;
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard cmdAnnulla;
        private System.Windows.Forms.BindingSource bindingDAL;
        private it.Soldevia.FX.Windows.Forms.ThmGroupPanel thmGroupPanel3;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel thmHtmlLabel2;
        private it.Soldevia.FX.Windows.Forms.ThmCheckBox chkSnap;
        private it.Soldevia.FX.Windows.Forms.ThmTextBox txtMaxScale;
        private it.Soldevia.FX.Windows.Forms.ThmTextBox txtMinScale;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel thmHtmlLabel6;
        private it.Soldevia.FX.Windows.Forms.ThmGroupPanel thmGroupPanel1;
        private it.Soldevia.FX.Windows.Forms.ThmGroupPanel thmGroupPanel2;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel lblMBR;
        private System.Windows.Forms.PictureBox pictureBox1;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel thmHtmlLabel3;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel lblNome;
        /// <summary>
        /// The Theme being edited. Only LoadDalItem sets it, and both the OK handler and
        /// CurrentItem read it.
        /// </summary>
        private Theme _item;

        /// <summary>
        /// components is the container bindingDAL was created with, so disposing it here also
        /// releases the binding source.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
          if (disposing && components != null)
          {
            components.Dispose();
          }
          base.Dispose(disposing);
        }

        /// <summary>
        /// Both scale boxes bind Text with OnValidation and an empty null text. A null scale
        /// therefore shows as a blank box, and typed text reaches the item only when the box
        /// validates. Both boxes also validate as Double. chkSnap binds Checked to Snap with
        /// formatting on. pictureBox1 is given no image here.
        /// </summary>
        private void InitializeComponent()
        {
          this.components = new System.ComponentModel.Container();
          this.thmGroupPanel3 = new it.Soldevia.FX.Windows.Forms.ThmGroupPanel();
          this.pictureBox1 = new System.Windows.Forms.PictureBox();
          this.thmHtmlLabel3 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
          this.thmHtmlLabel2 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
          this.chkSnap = new it.Soldevia.FX.Windows.Forms.ThmCheckBox();
          this.bindingDAL = new System.Windows.Forms.BindingSource(this.components);
          this.txtMaxScale = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
          this.txtMinScale = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
          this.thmHtmlLabel6 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
          this.thmGroupPanel1 = new it.Soldevia.FX.Windows.Forms.ThmGroupPanel();
          this.lblNome = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
          this.thmGroupPanel2 = new it.Soldevia.FX.Windows.Forms.ThmGroupPanel();
          this.lblMBR = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
          this.cmdOK = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
          this.cmdAnnulla = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
          this.thmGroupPanel3.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).BeginInit();
          this.thmGroupPanel1.SuspendLayout();
          this.thmGroupPanel2.SuspendLayout();
          this.SuspendLayout();
          // 
          // thmGroupPanel3
          // 
          this.thmGroupPanel3.BackColor = System.Drawing.Color.Transparent;
          this.thmGroupPanel3.Controls.Add(this.pictureBox1);
          this.thmGroupPanel3.Controls.Add(this.thmHtmlLabel3);
          this.thmGroupPanel3.Controls.Add(this.thmHtmlLabel2);
          this.thmGroupPanel3.Controls.Add(this.chkSnap);
          this.thmGroupPanel3.Controls.Add(this.txtMaxScale);
          this.thmGroupPanel3.Controls.Add(this.txtMinScale);
          this.thmGroupPanel3.Controls.Add(this.thmHtmlLabel6);
          this.thmGroupPanel3.FontSize = 11F;
          this.thmGroupPanel3.ForeColor = System.Drawing.Color.Black;
          this.thmGroupPanel3.Image = null;
          this.thmGroupPanel3.Location = new System.Drawing.Point(12, 81);
          this.thmGroupPanel3.Name = "thmGroupPanel3";
          this.thmGroupPanel3.Padding = new System.Windows.Forms.Padding(3);
          this.thmGroupPanel3.ShowButton = false;
          this.thmGroupPanel3.Size = new System.Drawing.Size(345, 187);
          this.thmGroupPanel3.TabIndex = 18;
          this.thmGroupPanel3.Text = "Proprietà";
          // 
          // pictureBox1
          // 
          this.pictureBox1.BackColor = System.Drawing.Color.White;
          this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
          this.pictureBox1.Location = new System.Drawing.Point(151, 38);
          this.pictureBox1.Name = "pictureBox1";
          this.pictureBox1.Size = new System.Drawing.Size(89, 50);
          this.pictureBox1.TabIndex = 18;
          this.pictureBox1.TabStop = false;
          // 
          // thmHtmlLabel3
          // 
          this.thmHtmlLabel3.BackColor = System.Drawing.Color.Transparent;
          this.thmHtmlLabel3.FontSize = 11F;
          this.thmHtmlLabel3.Location = new System.Drawing.Point(8, 38);
          this.thmHtmlLabel3.Name = "thmHtmlLabel3";
          this.thmHtmlLabel3.Size = new System.Drawing.Size(135, 20);
          this.thmHtmlLabel3.TabIndex = 17;
          this.thmHtmlLabel3.TabStop = false;
          this.thmHtmlLabel3.Text = "Grafica";
          // 
          // thmHtmlLabel2
          // 
          this.thmHtmlLabel2.BackColor = System.Drawing.Color.Transparent;
          this.thmHtmlLabel2.FontSize = 11F;
          this.thmHtmlLabel2.Location = new System.Drawing.Point(8, 127);
          this.thmHtmlLabel2.Name = "thmHtmlLabel2";
          this.thmHtmlLabel2.Size = new System.Drawing.Size(135, 20);
          this.thmHtmlLabel2.TabIndex = 16;
          this.thmHtmlLabel2.TabStop = false;
          this.thmHtmlLabel2.Text = "Attiva Snap";
          // 
          // chkSnap
          // 
          this.chkSnap.BackColor = System.Drawing.Color.Transparent;
          this.chkSnap.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
          this.chkSnap.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingDAL, "Snap", true));
          this.chkSnap.ForeColor = System.Drawing.SystemColors.ControlText;
          this.chkSnap.Location = new System.Drawing.Point(149, 127);
          this.chkSnap.Name = "chkSnap";
          this.chkSnap.Size = new System.Drawing.Size(21, 20);
          this.chkSnap.TabIndex = 15;
          this.chkSnap.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // txtMaxScale
          // 
          this.txtMaxScale.BackColor = System.Drawing.Color.Transparent;
          this.txtMaxScale.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingDAL, "MaxScale", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, ""));
          this.txtMaxScale.ForeColor = System.Drawing.Color.Black;
          this.txtMaxScale.FunctionKey = System.Windows.Forms.Keys.Return;
          this.txtMaxScale.Location = new System.Drawing.Point(249, 101);
          this.txtMaxScale.Name = "txtMaxScale";
          this.txtMaxScale.PasswordChar = '\0';
          this.txtMaxScale.Size = new System.Drawing.Size(89, 20);
          this.txtMaxScale.TabIndex = 2;
          this.txtMaxScale.TabStop = false;
          this.txtMaxScale.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
          this.txtMaxScale.UseAutomaticValidator = true;
          this.txtMaxScale.ValidatorType = it.Soldevia.FX.Windows.Forms.eValidatorType.Double;
          // 
          // txtMinScale
          // 
          this.txtMinScale.BackColor = System.Drawing.Color.Transparent;
          this.txtMinScale.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingDAL, "MinScale", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, ""));
          this.txtMinScale.ForeColor = System.Drawing.Color.Black;
          this.txtMinScale.Location = new System.Drawing.Point(151, 101);
          this.txtMinScale.Name = "txtMinScale";
          this.txtMinScale.PasswordChar = '\0';
          this.txtMinScale.Size = new System.Drawing.Size(89, 20);
          this.txtMinScale.TabIndex = 1;
          this.txtMinScale.TabStop = false;
          this.txtMinScale.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
          this.txtMinScale.UseAutomaticValidator = true;
          this.txtMinScale.ValidatorType = it.Soldevia.FX.Windows.Forms.eValidatorType.Double;
          // 
          // thmHtmlLabel6
          // 
          this.thmHtmlLabel6.BackColor = System.Drawing.Color.Transparent;
          this.thmHtmlLabel6.FontSize = 11F;
          this.thmHtmlLabel6.Location = new System.Drawing.Point(8, 101);
          this.thmHtmlLabel6.Name = "thmHtmlLabel6";
          this.thmHtmlLabel6.Size = new System.Drawing.Size(135, 20);
          this.thmHtmlLabel6.TabIndex = 11;
          this.thmHtmlLabel6.TabStop = false;
          this.thmHtmlLabel6.Text = "Scala di Visibilità";
          // 
          // thmGroupPanel1
          // 
          this.thmGroupPanel1.BackColor = System.Drawing.Color.Transparent;
          this.thmGroupPanel1.Controls.Add(this.lblNome);
          this.thmGroupPanel1.FontSize = 11F;
          this.thmGroupPanel1.ForeColor = System.Drawing.Color.Black;
          this.thmGroupPanel1.Image = null;
          this.thmGroupPanel1.Location = new System.Drawing.Point(12, 12);
          this.thmGroupPanel1.Name = "thmGroupPanel1";
          this.thmGroupPanel1.Padding = new System.Windows.Forms.Padding(3);
          this.thmGroupPanel1.ShowButton = false;
          this.thmGroupPanel1.Size = new System.Drawing.Size(345, 63);
          this.thmGroupPanel1.TabIndex = 16;
          this.thmGroupPanel1.Text = "Nome";
          // 
          // lblNome
          // 
          this.lblNome.BackColor = System.Drawing.Color.Transparent;
          this.lblNome.Location = new System.Drawing.Point(7, 34);
          this.lblNome.Name = "lblNome";
          this.lblNome.Size = new System.Drawing.Size(331, 18);
          this.lblNome.TabIndex = 1;
          this.lblNome.TabStop = false;
          this.lblNome.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // thmGroupPanel2
          // 
          this.thmGroupPanel2.BackColor = System.Drawing.Color.Transparent;
          this.thmGroupPanel2.Controls.Add(this.lblMBR);
          this.thmGroupPanel2.FontSize = 11F;
          this.thmGroupPanel2.ForeColor = System.Drawing.Color.Black;
          this.thmGroupPanel2.Image = null;
          this.thmGroupPanel2.Location = new System.Drawing.Point(12, 274);
          this.thmGroupPanel2.Name = "thmGroupPanel2";
          this.thmGroupPanel2.Padding = new System.Windows.Forms.Padding(3);
          this.thmGroupPanel2.ShowButton = false;
          this.thmGroupPanel2.Size = new System.Drawing.Size(345, 81);
          this.thmGroupPanel2.TabIndex = 17;
          this.thmGroupPanel2.Text = "Ingombro geografico";
          // 
          // lblMBR
          // 
          this.lblMBR.BackColor = System.Drawing.Color.Transparent;
          this.lblMBR.FontSize = 12F;
          this.lblMBR.Location = new System.Drawing.Point(7, 32);
          this.lblMBR.Name = "lblMBR";
          this.lblMBR.Size = new System.Drawing.Size(331, 41);
          this.lblMBR.TabIndex = 0;
          this.lblMBR.TabStop = false;
          this.lblMBR.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // cmdOK
          // 
          this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
          this.cmdOK.BackColor = System.Drawing.Color.Transparent;
          this.cmdOK.ForeColor = System.Drawing.SystemColors.ControlText;
          this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
          this.cmdOK.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.OK;
          this.cmdOK.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Size_16;
          this.cmdOK.Location = new System.Drawing.Point(12, 363);
          this.cmdOK.Margin = new System.Windows.Forms.Padding(3, 3, 8, 3);
          this.cmdOK.MaximumSize = new System.Drawing.Size(167, 40);
          this.cmdOK.Name = "cmdOK";
          this.cmdOK.Size = new System.Drawing.Size(120, 32);
          this.cmdOK.TabIndex = 2;
          this.cmdOK.Text = "Ok";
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
          this.cmdAnnulla.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Size_16;
          this.cmdAnnulla.Location = new System.Drawing.Point(148, 363);
          this.cmdAnnulla.Margin = new System.Windows.Forms.Padding(8, 3, 3, 3);
          this.cmdAnnulla.MaximumSize = new System.Drawing.Size(167, 40);
          this.cmdAnnulla.Name = "cmdAnnulla";
          this.cmdAnnulla.Size = new System.Drawing.Size(120, 32);
          this.cmdAnnulla.TabIndex = 3;
          this.cmdAnnulla.Text = "Annulla";
          this.cmdAnnulla.UseVisualStyleBackColor = true;
          this.cmdAnnulla.Click += new System.EventHandler(this.cmdAnnulla_Click);
          // 
          // FormTheme
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
          this.ClientSize = new System.Drawing.Size(369, 403);
          this.Controls.Add(this.cmdOK);
          this.Controls.Add(this.thmGroupPanel3);
          this.Controls.Add(this.cmdAnnulla);
          this.Controls.Add(this.thmGroupPanel1);
          this.Controls.Add(this.thmGroupPanel2);
          this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
          this.MaximizeBox = false;
          this.MinimizeBox = false;
          this.Name = "FormTheme";
          this.ShowIcon = false;
          this.ShowInTaskbar = false;
          this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
          this.Tag = "Tema";
          this.Text = "Tema";
          this.TextHtml = "Tema";
          this.thmGroupPanel3.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).EndInit();
          this.thmGroupPanel1.ResumeLayout(false);
          this.thmGroupPanel2.ResumeLayout(false);
          this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private bool mReadOnly = false;
        public FormTheme()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Carica nel form il tema passato, o ne crea uno nuovo se nullo
        /// </summary>
        /// <param name="item"></param>
        public void LoadDalItem(it.Soldevia.FX.DAL.IDalItem item)
        {
            // A null item starts a new Theme. RegisterEdit is set only on an item passed in, not
            // on a new one.
            if (item == null)
            {
                _item = new Theme();
            }
            else
            {
                _item = (Theme)item;
                _item.RegisterEdit = true;
            }

            lblNome.Text = _item.Description;
            // Extent as two lines, min corner then max corner, three decimals each: MinX 1234.5
            // shows as "1234.500". The current culture sets the decimal separator.
            lblMBR.Text = String.Format("{0} - {1}\n{2} - {3}", _item.MinX.ToString("0.000"), _item.MinY.ToString("0.000"), _item.MaxX.ToString("0.000"), _item.MaxY.ToString("0.000"));
            // The item is bound last, so the bound controls pick up its values. The scale boxes
            // update it only on validation, so typed text reaches it when the box is validated.
            bindingDAL.Add(_item);
        }
        

        /// <summary>
        /// Null until LoadDalItem has run.
        /// </summary>
        public it.Soldevia.FX.DAL.IDalItem CurrentItem
        {
            get { return _item; }
        }

        private void cmdAnnulla_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;

            // A modal dialog is only hidden, so the caller can still read DialogResult and
            // CurrentItem.
            if (Modal) Hide();
            else Close();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // An invalid item keeps the dialog open, with DialogResult unchanged.
            if (!_item.IsValidEntity()) return;
            DialogResult = System.Windows.Forms.DialogResult.OK;

            // When modal, nothing is saved here and saving is left to the caller. When not modal,
            // the item is saved before closing.
            if (Modal) Hide();
            else
            {
                _item.Save();
                Close();
            }
        }

        /// <summary>
        /// Parametro ReadOnly usato per i Dialog che visualizzano gli elementi senza possibilita di modifica
        /// </summary>
        public bool ReadOnly
        {
            get { return mReadOnly; }
            set
            {
                if (mReadOnly == value) return;
                mReadOnly = value;
            }
        }
    }
}
