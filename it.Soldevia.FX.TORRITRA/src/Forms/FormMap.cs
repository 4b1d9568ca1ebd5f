/*
 * Edits one Map record: LoadDalItem takes an existing map or makes a new one, shows its bounding
 * rectangle and coordinate system, and binds it to the description box. The constructor loads the
 * coordinate systems into a list once. Choosing a system opens a separate selection dialog when
 * that list has more than 10 entries; otherwise it shows a context menu built from the list. OK
 * checks that the map is valid and that no other map has the same description, then either hands
 * OK back to a modal caller or saves the map itself. LoadDalItem must run before OK or selection,
 * since both use _item.
 */
using System;
using System.Windows.Forms;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.TORRITRA.GIS;
using System.Collections.Generic;
using it.Soldevia.FX.Geo.Geometries;

namespace it.Soldevia.FX.TORRITRA.Forms
{
    #region " Forms "

    /// <summary>
    /// This is a Form class of type FormMap that implements the IFormDalItem object.
    /// </summary>
    public class FormMap : ThmForm, IFormDalItem
    {

        #region " Costructor "
        public FormMap()
        {
            InitializeComponent();
            lstCoordinateSystem = new List<CoordinateSystem>();
            // The list is filled once per form; both the more-than-10 test and the context menu
            // read it.
            Main.FindCoordinateSystem(lstCoordinateSystem, null);
        }
        #endregion

        #region " Properties "

        private Map _item;
        /// <summary>
        /// Holds the description at load time for an existing map and stays null for a new one;
        /// cmdOK_Click compares against it to skip the duplicate check when the name is unchanged.
        /// </summary>
        private string _oldname;

        private List<CoordinateSystem> lstCoordinateSystem;

        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard cmdOK;
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard cmdAnnulla;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.BindingSource bindingDAL;
        private it.Soldevia.FX.Windows.Forms.ThmGroupPanel thmGroupPanel1;
        private it.Soldevia.FX.Windows.Forms.ThmTextBox txtDescrizione;
        private it.Soldevia.FX.Windows.Forms.ThmGroupPanel thmGroupPanel2;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel lblMBR;
        private it.Soldevia.FX.Windows.Forms.ThmGroupPanel thmGroupPanel3;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel lblCoordinateSystem;
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard cmdSelectCoordinateSystem;
        private it.Soldevia.FX.Windows.Forms.ThmContextMenuStrip cmsCoordinateSystem;

        private bool mReadOnly = false;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Load object directly from the reftable
        /// </summary>
        /// <param name="item">The map to edit; when it is not a map a new one is created.</param>
        public void LoadDalItem(IDalItem item)
        {
            // A null argument or one that is not a Map gives null here, and both cases get a fresh
            // Map.
            this._item = item as Map;

            if (this._item == null)
            {
                // create a new memory object
                this._item = new Map();
            }
            else
            {
                // Saves a reference to the original object
                this._item = (Map)item;
                this._item.RegisterEdit = true;
                _oldname = _item.Description;
                // An existing map's description cannot be edited through the text box.
                txtDescrizione.Enabled = false;
            }

            _item.CalculateMBR();

            // With no rectangle, the label shows zeros in the same two-line layout.
            if (_item.MBR == null)
            {
                lblMBR.Text = string.Format("{0} - {1}\n{2} - {3}","0.000", "0.000", "0.000", "0.000");
            }
            else
            {
                // The first line is the min corner and the second the max corner; MinX 12.5 and
                // MinY 3 give "12.500 - 3.000".
                lblMBR.Text = string.Format("{0} - {1}\n{2} - {3}", _item.MinX.ToString("0.000"), _item.MinY.ToString("0.000"), _item.MaxX.ToString("0.000"), _item.MaxY.ToString("0.000"));
            }

            if (_item.CoordinateSystem != null)
                lblCoordinateSystem.Text = _item.CoordinateSystem.LabelEntity;

            // Adding the item to the binding source makes txtDescrizione show Description and
            // write edits back to it on validation.
            bindingDAL.Add(_item);

        }

        public IDalItem CurrentItem
        {
            get { return this._item; }
        }


        // ********** Proprietà Personalizzata da NON modificare o Cancellare
        public bool ReadOnly
        {
            get { return mReadOnly; }
            set
            {
                if (mReadOnly == value) return;
                mReadOnly = value;
            }
        }
        #endregion

        #region " Events "

        private void cmdAnnulla_Click(System.Object sender, System.EventArgs e)
        {
            // Neither branch saves; a modal caller sees Cancel in DialogResult.
            if (this.Modal)
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                Close();
            }
            else
            {
                Close();
            }
        }

        private void cmdOK_Click(System.Object sender, System.EventArgs e)
        {
            // Valida la proprietà
            if (!this._item.IsValidEntity())
                return;

            Map newcol;

            // A null IdMap marks a map not yet stored, so any existing map found with the typed
            // description blocks the insert.
            if (_item.IdMap == null)
            {
                // ** creazione di un nuovo oggetto riferimento
                newcol = Main.FindMap(txtDescrizione.Text);
                if (newcol != null)
                {
                    ThmMessageBox.Show("<B>Mappa già inserita </B>", Application.ProductName);
                    return;
                }
            }
            else
            {
                // ** edit di un oggetto riferimento
                if (_oldname != txtDescrizione.Text)
                {
                    // the object name is changed checck if it is already inserted
                    newcol = Main.FindMap(txtDescrizione.Text);
                    // This lookup runs only when the description differs from the loaded one, so a
                    // map never clashes with itself.
                    if (newcol != null)
                    {
                        ThmMessageBox.Show("<B>Mappa già inserita </B>", Application.ProductName);
                        return;
                    }
                }
            }

            // A modal caller receives OK and must save the map; Save runs here only when the form
            // is not modal.
            if (this.Modal)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                this._item.Save();
                Close();
            }
        }

        #endregion

        private void cmdSelectCoordinateSystem_Click(object sender, EventArgs e)
        {
            // For example, 11 systems open the dialog, while 10 or fewer use the menu.
            if (lstCoordinateSystem.Count > 10)
            {
                // Open form for select the CoordinateSystem
                FormSelectCoordinateSystem fMap = new FormSelectCoordinateSystem();
                fMap.Owner = this;
                if (fMap.ShowDialog() == DialogResult.OK)
                {
                    _item.CoordinateSystem = fMap.SelectedItem;
                    lblCoordinateSystem.Text = _item.CoordinateSystem.LabelEntity;
                }

                fMap.Close();
            }
            else
            {
                // The menu items are built only on the first click and reused on later clicks.
                if (cmsCoordinateSystem.Items.Count == 0)
                {
                    foreach (CoordinateSystem cs in lstCoordinateSystem)
                    {
                        ToolStripMenuItem tm = new ToolStripMenuItem();
                        tm.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        tm.Text = cs.LabelEntity;
                        // The Tag carries the CoordinateSystem that cmsCoordinateSystemItem_Click
                        // reads back.
                        tm.Tag = cs;


                        tm.Click += new System.EventHandler(this.cmsCoordinateSystemItem_Click);
                        cmsCoordinateSystem.Items.Add(tm);
                    }
                }
                // The offset is relative to the button, so the menu opens at its right edge, level
                // with its top.
                cmsCoordinateSystem.Show(cmdSelectCoordinateSystem, new System.Drawing.Point(cmdSelectCoordinateSystem.Width, 0));
            }
        }

        private void cmsCoordinateSystemItem_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                // The choice is written straight to the item, not through bindingDAL.
                this._item.CoordinateSystem = (CoordinateSystem)((sender as ToolStripMenuItem).Tag);
                this.lblCoordinateSystem.Text = _item.CoordinateSystem.LabelEntity;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components owns bindingDAL, so it is disposed here along with the container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region " Windows Form Designer generated code "

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cmdOK = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.cmdAnnulla = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.bindingDAL = new System.Windows.Forms.BindingSource(this.components);
            this.thmGroupPanel1 = new it.Soldevia.FX.Windows.Forms.ThmGroupPanel();
            this.txtDescrizione = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
            this.thmGroupPanel2 = new it.Soldevia.FX.Windows.Forms.ThmGroupPanel();
            this.lblMBR = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.thmGroupPanel3 = new it.Soldevia.FX.Windows.Forms.ThmGroupPanel();
            this.cmdSelectCoordinateSystem = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.lblCoordinateSystem = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.cmsCoordinateSystem = new it.Soldevia.FX.Windows.Forms.ThmContextMenuStrip();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).BeginInit();
            this.thmGroupPanel1.SuspendLayout();
            this.thmGroupPanel2.SuspendLayout();
            this.thmGroupPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(248)))));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.cmdOK, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmdAnnulla, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 246);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(16, 4, 16, 4);
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(422, 54);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // cmdOK
            // 
            this.cmdOK.BackColor = System.Drawing.Color.Transparent;
            this.cmdOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdOK.FontSize = 12F;
            this.cmdOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(55)))), ((int)(((byte)(111)))));
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Ok;
            this.cmdOK.Location = new System.Drawing.Point(19, 7);
            this.cmdOK.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(182, 40);
            this.cmdOK.TabIndex = 2;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdAnnulla
            // 
            this.cmdAnnulla.BackColor = System.Drawing.Color.Transparent;
            this.cmdAnnulla.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdAnnulla.FontSize = 12F;
            this.cmdAnnulla.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdAnnulla.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAnnulla.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Cancel;
            this.cmdAnnulla.Location = new System.Drawing.Point(221, 7);
            this.cmdAnnulla.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.cmdAnnulla.Name = "cmdAnnulla";
            this.cmdAnnulla.Size = new System.Drawing.Size(182, 40);
            this.cmdAnnulla.TabIndex = 3;
            this.cmdAnnulla.Text = "Annulla";
            this.cmdAnnulla.UseVisualStyleBackColor = true;
            this.cmdAnnulla.Click += new System.EventHandler(this.cmdAnnulla_Click);
            // 
            // bindingDAL
            // 
            this.bindingDAL.DataSource = typeof(it.Soldevia.FX.TORRITRA.GIS.Map);
            // 
            // thmGroupPanel1
            // 
            this.thmGroupPanel1.BackColor = System.Drawing.Color.Transparent;
            this.thmGroupPanel1.Controls.Add(this.txtDescrizione);
            this.thmGroupPanel1.FontSize = 11F;
            this.thmGroupPanel1.ForeColor = System.Drawing.Color.Black;
            this.thmGroupPanel1.Image = null;
            this.thmGroupPanel1.Location = new System.Drawing.Point(12, 12);
            this.thmGroupPanel1.Name = "thmGroupPanel1";
            this.thmGroupPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.thmGroupPanel1.ShowButton = false;
            this.thmGroupPanel1.Size = new System.Drawing.Size(398, 63);
            this.thmGroupPanel1.TabIndex = 11;
            this.thmGroupPanel1.Text = "<b>Descrizione</b>";
            // 
            // txtDescrizione
            // 
            this.txtDescrizione.BackColor = System.Drawing.Color.Transparent;
            this.txtDescrizione.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingDAL, "Description", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, ""));
            this.txtDescrizione.ForeColor = System.Drawing.Color.Black;
            this.txtDescrizione.Location = new System.Drawing.Point(7, 32);
            this.txtDescrizione.Name = "txtDescrizione";
            this.txtDescrizione.PasswordChar = '\0';
            this.txtDescrizione.Size = new System.Drawing.Size(384, 20);
            this.txtDescrizione.TabIndex = 0;
            this.txtDescrizione.TabStop = false;
            this.txtDescrizione.UseAutomaticValidator = true;
            // 
            // thmGroupPanel2
            // 
            this.thmGroupPanel2.BackColor = System.Drawing.Color.Transparent;
            this.thmGroupPanel2.Controls.Add(this.lblMBR);
            this.thmGroupPanel2.FontSize = 11F;
            this.thmGroupPanel2.ForeColor = System.Drawing.Color.Black;
            this.thmGroupPanel2.Image = null;
            this.thmGroupPanel2.Location = new System.Drawing.Point(12, 148);
            this.thmGroupPanel2.Name = "thmGroupPanel2";
            this.thmGroupPanel2.Padding = new System.Windows.Forms.Padding(3);
            this.thmGroupPanel2.ShowButton = false;
            this.thmGroupPanel2.Size = new System.Drawing.Size(398, 86);
            this.thmGroupPanel2.TabIndex = 12;
            this.thmGroupPanel2.Text = "<b>Ingombro geografico</b>";
            // 
            // lblMBR
            // 
            this.lblMBR.BackColor = System.Drawing.Color.Transparent;
            this.lblMBR.FontSize = 12F;
            this.lblMBR.Location = new System.Drawing.Point(7, 32);
            this.lblMBR.Name = "lblMBR";
            this.lblMBR.Size = new System.Drawing.Size(384, 46);
            this.lblMBR.TabIndex = 0;
            this.lblMBR.TabStop = false;
            this.lblMBR.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // thmGroupPanel3
            // 
            this.thmGroupPanel3.BackColor = System.Drawing.Color.Transparent;
            this.thmGroupPanel3.Controls.Add(this.cmdSelectCoordinateSystem);
            this.thmGroupPanel3.Controls.Add(this.lblCoordinateSystem);
            this.thmGroupPanel3.FontSize = 11F;
            this.thmGroupPanel3.ForeColor = System.Drawing.Color.Black;
            this.thmGroupPanel3.Image = null;
            this.thmGroupPanel3.Location = new System.Drawing.Point(12, 81);
            this.thmGroupPanel3.Name = "thmGroupPanel3";
            this.thmGroupPanel3.Padding = new System.Windows.Forms.Padding(3);
            this.thmGroupPanel3.ShowButton = false;
            this.thmGroupPanel3.Size = new System.Drawing.Size(398, 61);
            this.thmGroupPanel3.TabIndex = 13;
            this.thmGroupPanel3.Text = "<b>Sistema di Riferimento</b>";
            // 
            // cmdSelectCoordinateSystem
            // 
            this.cmdSelectCoordinateSystem.BackColor = System.Drawing.Color.Transparent;
            this.cmdSelectCoordinateSystem.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdSelectCoordinateSystem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdSelectCoordinateSystem.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.None;
            this.cmdSelectCoordinateSystem.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Size16;
            this.cmdSelectCoordinateSystem.Location = new System.Drawing.Point(7, 31);
            this.cmdSelectCoordinateSystem.Name = "cmdSelectCoordinateSystem";
            this.cmdSelectCoordinateSystem.Size = new System.Drawing.Size(26, 23);
            this.cmdSelectCoordinateSystem.TabIndex = 1;
            this.cmdSelectCoordinateSystem.UseVisualStyleBackColor = true;
            this.cmdSelectCoordinateSystem.Click += new System.EventHandler(this.cmdSelectCoordinateSystem_Click);
            // 
            // lblCoordinateSystem
            // 
            this.lblCoordinateSystem.BackColor = System.Drawing.Color.Transparent;
            this.lblCoordinateSystem.FontSize = 12F;
            this.lblCoordinateSystem.Location = new System.Drawing.Point(39, 31);
            this.lblCoordinateSystem.Name = "lblCoordinateSystem";
            this.lblCoordinateSystem.ShowHTML = true;
            this.lblCoordinateSystem.Size = new System.Drawing.Size(352, 23);
            this.lblCoordinateSystem.TabIndex = 0;
            this.lblCoordinateSystem.TabStop = false;
            this.lblCoordinateSystem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmsCoordinateSystem
            // 
            this.cmsCoordinateSystem.Name = "cmsCoordinateSystem";
            this.cmsCoordinateSystem.Size = new System.Drawing.Size(61, 4);
            this.cmsCoordinateSystem.TypeTheme = it.Soldevia.FX.Themes.Controls.ControlTypeTheme.Default;
            this.cmsCoordinateSystem.UserThemeElementName = null;
            // 
            // FormMap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(422, 300);
            this.Controls.Add(this.thmGroupPanel3);
            this.Controls.Add(this.thmGroupPanel2);
            this.Controls.Add(this.thmGroupPanel1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMap";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "Mappa";
            this.Text = "Mappa";
            this.TextHtml = "Mappa";
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).EndInit();
            this.thmGroupPanel1.ResumeLayout(false);
            this.thmGroupPanel2.ResumeLayout(false);
            this.thmGroupPanel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
    #endregion
}
