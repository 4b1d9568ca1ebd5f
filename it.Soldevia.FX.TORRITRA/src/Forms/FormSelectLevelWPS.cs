/*
 * Shows the WPS levels kept in the shared list Main.ListaLivelliWPS, lets the user add, edit or
 * delete them, and returns the chosen one. The constructor builds the controls, and LoadLevels
 * then binds both the binding source and the list view to that shared list. Add and edit open the
 * level dialog with the static FormLevel.FormWPS flag set, clear it afterwards, and refresh the
 * view from the shared list. Selecting stores the level, sets DialogResult to OK and closes the
 * form, so callers read SelectLevel after the dialog returns.
 */
namespace it.Soldevia.FX.TORRITRA.Forms
{
    using Soldevia.FX.DAL;
    using Soldevia.FX.DAL.Filter;
    using Soldevia.FX.TORRITRA.GIS;
    using Soldevia.FX.TORRITRA.Properties;
    using Soldevia.FX.Utils;
    using Soldevia.FX.Windows.Forms;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using it.Soldevia.FX.TORRITRA;
    using FX.Windows.Forms.ListView;

    /// <summary>
    /// Form di gestione dei Livelli WPS
    /// </summary>
    public class FormSelectLevelWPS : ThmForm
    {
        private ThmPanel thmPanel1;
        private ThmButton cmdLevelEdit;
        private ThmButton cmdLevelDelete;
        private ThmButton cmdLevelAdd;
        private ThmButtonStandard cmdSelectLevel;
        private ThmDataListView dlvLivelli;
        private BindingSource bindingDAL;
        private OLVColumn thmColDescription;
        private OLVColumn thmColLevelName;

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.thmPanel1 = new ThmPanel();
            this.cmdLevelEdit = new ThmButton();
            this.cmdLevelDelete = new ThmButton();
            this.cmdLevelAdd = new ThmButton();
            this.cmdSelectLevel = new ThmButtonStandard();
            this.dlvLivelli = new ThmDataListView();
            this.thmColDescription = new OLVColumn();
            this.thmColLevelName = new OLVColumn();
            this.bindingDAL = new BindingSource(this.components);
            this.thmPanel1.SuspendLayout();
            ((ISupportInitialize)(this.dlvLivelli)).BeginInit();
            ((ISupportInitialize)(this.bindingDAL)).BeginInit();
            this.SuspendLayout();
            // 
            // thmPanel1
            // 
            this.thmPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.thmPanel1.BackColor = Color.Transparent;
            this.thmPanel1.Controls.Add(this.cmdLevelEdit);
            this.thmPanel1.Controls.Add(this.cmdLevelDelete);
            this.thmPanel1.Controls.Add(this.cmdLevelAdd);
            this.thmPanel1.Location = new Point(12, 6);
            this.thmPanel1.Name = "thmPanel1";
            this.thmPanel1.Padding = new Padding(3);
            this.thmPanel1.Size = new Size(522, 54);
            this.thmPanel1.TabIndex = 1;
            this.thmPanel1.Text = "thmPanel1";
            // 
            // cmdLevelEdit
            // 
            this.cmdLevelEdit.BackColor = Color.Transparent;
            this.cmdLevelEdit.ForeColor = SystemColors.ControlText;
            this.cmdLevelEdit.Image = Resources.MenuItem_edit32;
            this.cmdLevelEdit.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmdLevelEdit.Location = new Point(54, 5);
            this.cmdLevelEdit.Name = "cmdLevelEdit";
            this.cmdLevelEdit.Size = new Size(44, 44);
            this.cmdLevelEdit.TabIndex = 2;
            this.cmdLevelEdit.UseVisualStyleBackColor = true;
            this.cmdLevelEdit.Click += new EventHandler(this.cmdRoleEdit_Click);
            // 
            // cmdLevelDelete
            // 
            this.cmdLevelDelete.BackColor = Color.Transparent;
            this.cmdLevelDelete.ForeColor = SystemColors.ControlText;
            this.cmdLevelDelete.Image = Resources.MenuItem_delete32;
            this.cmdLevelDelete.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmdLevelDelete.Location = new Point(104, 4);
            this.cmdLevelDelete.Name = "cmdLevelDelete";
            this.cmdLevelDelete.Size = new Size(44, 44);
            this.cmdLevelDelete.TabIndex = 1;
            this.cmdLevelDelete.UseVisualStyleBackColor = true;
            this.cmdLevelDelete.Click += new EventHandler(this.cmdRoleDelete_Click);
            // 
            // cmdLevelAdd
            // 
            this.cmdLevelAdd.BackColor = Color.Transparent;
            this.cmdLevelAdd.ForeColor = SystemColors.ControlText;
            this.cmdLevelAdd.Image = Resources.MenuItem_add32;
            this.cmdLevelAdd.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmdLevelAdd.Location = new Point(4, 4);
            this.cmdLevelAdd.Name = "cmdLevelAdd";
            this.cmdLevelAdd.Size = new Size(44, 44);
            this.cmdLevelAdd.TabIndex = 0;
            this.cmdLevelAdd.UseVisualStyleBackColor = true;
            this.cmdLevelAdd.Click += new EventHandler(this.cmdRoleAdd_Click);
            // 
            // cmdSelectLevel
            // 
            this.cmdSelectLevel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cmdSelectLevel.BackColor = Color.Transparent;
            this.cmdSelectLevel.FontSize = 10F;
            this.cmdSelectLevel.ForeColor = SystemColors.ControlText;
            this.cmdSelectLevel.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmdSelectLevel.Kind = eButtonStandard.Select;
            this.cmdSelectLevel.KindSize = eButtonStandardSize.Medium;
            this.cmdSelectLevel.Location = new Point(16, 459);
            this.cmdSelectLevel.Name = "cmdSelectLevel";
            this.cmdSelectLevel.Size = new Size(120, 32);
            this.cmdSelectLevel.TabIndex = 2;
            this.cmdSelectLevel.Text = "SELEZIONA";
            this.cmdSelectLevel.UseVisualStyleBackColor = true;
            this.cmdSelectLevel.Click += new EventHandler(this.cmdSelectLevel_Click);
            // 
            // dlvLivelli
            // 
            this.dlvLivelli.AllColumns.Add(this.thmColLevelName);
            this.dlvLivelli.AllColumns.Add(this.thmColDescription);
            this.dlvLivelli.AllowColumnReorder = true;
            this.dlvLivelli.AlternateRowBackColor = Color.FromArgb(229, 234, 236);
            this.dlvLivelli.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dlvLivelli.BackColor = Color.FromArgb(245, 247, 248);
            this.dlvLivelli.BorderStyle = BorderStyle.FixedSingle;
            this.dlvLivelli.Columns.AddRange(new ColumnHeader[] {
                this.thmColLevelName,
                this.thmColDescription});
            this.dlvLivelli.Cursor = Cursors.Default;
            this.dlvLivelli.DataSourceHeader = this.bindingDAL;
            this.dlvLivelli.ForeColor = Color.Black;
            this.dlvLivelli.FullRowSelect = true;
            this.dlvLivelli.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.dlvLivelli.HideSelection = false;
            this.dlvLivelli.HighlightBackgroundColor = Color.FromArgb(180, 196, 207);
            this.dlvLivelli.HighlightForegroundColor = Color.FromArgb(160, 38, 38);
            this.dlvLivelli.Location = new Point(16, 66);
            this.dlvLivelli.Name = "dlvLivelli";
            this.dlvLivelli.ScrollPosition = 0;
            this.dlvLivelli.SelectedColumnTint = Color.FromArgb(20, 0, 255, 0);
            this.dlvLivelli.ShowGroups = false;
            this.dlvLivelli.ShowImagesOnSubItems = true;
            this.dlvLivelli.ShowItemToolTips = true;
            this.dlvLivelli.Size = new Size(516, 387);
            this.dlvLivelli.TabIndex = 39;
            this.dlvLivelli.UseCompatibleStateImageBehavior = false;
            this.dlvLivelli.VirtualMode = true;
            // 
            // thmColDescription
            // 
            this.thmColDescription.AspectName = "ConnectionDescription";
            this.thmColDescription.IsFilter = false;
            this.thmColDescription.Text = "Connessione";
            this.thmColDescription.Width = 200;
            // 
            // thmColLevelName
            // 
            this.thmColLevelName.AspectName = "LevelName";
            this.thmColLevelName.IsFilter = false;
            this.thmColLevelName.Text = "Livello";
            this.thmColLevelName.Width = 300;
            // 
            // bindingDAL
            // 
            this.bindingDAL.DataSource = typeof(Level);
            // 
            // FormSelectLevelWPS
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(544, 503);
            this.Controls.Add(this.dlvLivelli);
            this.Controls.Add(this.cmdSelectLevel);
            this.Controls.Add(this.thmPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSelectLevelWPS";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Tag = "<b>Livelli WPS</b>";
            this.Text = "Livelli WPS";
            this.TextHtml = "<b>Livelli WPS</b>";
            this.thmPanel1.ResumeLayout(false);
            ((ISupportInitialize)(this.dlvLivelli)).EndInit();
            ((ISupportInitialize)(this.bindingDAL)).EndInit();
            this.ResumeLayout(false);
        }

        public FormSelectLevelWPS()
        {
            this.InitializeComponent();
            // LoadLevels must run after InitializeComponent, because it uses bindingDAL and
            // dlvLivelli, which are created there.
            this.LoadLevels();
        }

        public void LoadLevels()
        {
            this.bindingDAL.Clear();
            Cursor.Current = Cursors.WaitCursor;

            ConnectionPool.LoadConnection();

            this.bindingDAL.DataSource = Main.ListaLivelliWPS;
            this.dlvLivelli.SetObjects(Main.ListaLivelliWPS);

            Cursor.Current = Cursors.Default;
        }

        private void cmdRoleAdd_Click(object sender, EventArgs e)
        {
            // FormWPS is static and shared by every FormLevel, so it is set only around the dialog
            // call and cleared right after, whether or not an item was created.
            FormLevel.FormWPS = true;

            Level newItem = FormDalItemFactory.NewItemFormDialog<Level>(this) as Level;
            FormLevel.FormWPS = false;

            // A null result means the dialog produced no level, so the shared list and the view
            // are left unchanged.
            if (newItem != null)
            {
                Main.ListaLivelliWPS.Add(newItem);

                this.bindingDAL.DataSource = Main.ListaLivelliWPS;
                this.dlvLivelli.SetObjects(Main.ListaLivelliWPS);
            }
        }

        private void cmdRoleEdit_Click(object sender, EventArgs e)
        {
            if (this.dlvLivelli.SelectedObject == null) return;

            Level item = this.dlvLivelli.SelectedObject as Level;
            FormLevel.FormWPS = true;

            // Only an OK result refreshes the view; the edited level is the same object held in
            // Main.ListaLivelliWPS, so re-setting the objects shows its changes.
            if (FormDalItemFactory.OpenItemFormDialog(item, this) == DialogResult.OK)
            {
                this.dlvLivelli.SetObjects(Main.ListaLivelliWPS, false);
            }

            FormLevel.FormWPS = false;
        }

        private void lstRole_DoubleClick(object sender, EventArgs e)
        {
            this.cmdSelectLevel_Click(sender, e);
        }

        private void cmdRoleDelete_Click(object sender, EventArgs e)
        {
            if (this.dlvLivelli.SelectedObject == null) return;

            Level item = this.dlvLivelli.SelectedObject as Level;
            // A level whose IdConn matches one of these five fixed values is refused with a
            // message and is never deleted.
            if (item.IdConn == "190A243652B6E608CB9E5A51526DEBF6" ||
                item.IdConn == "2B8C3D8E0B2F5D13C616A6F652361F99" ||
                item.IdConn == "63EA7C428C28BB3B0A7496C5B1FD47E3" ||
                item.IdConn == "EBD941F1C92B8CE0ED1F40EF0DE0E27C" ||
                item.IdConn == "EC96D01C5240298AE087074B96D83798")
            {
                ThmMessageBox.Show("Livello di sistema. Impossibile cancellare il livello selezionato.", Application.ProductName, MessageBoxButtons.OK);
            } 
            else

            {
                // Answering No returns early and leaves the shared list, the store and the view
                // untouched.
                if (ThmMessageBox.Show(string.Format("Eliminare il Livello <b>{0}</b>?", item.LevelName), Application.ProductName, MessageBoxButtons.YesNo, Soldevia.FX.Windows.Forms.MessageBoxIcon.Question) == DialogResult.No) return;

                // The level leaves the shared list before its own Delete runs; the view then drops
                // only that object, so no reload is needed.
                Main.ListaLivelliWPS.Remove(item);
                item.Delete();

                this.dlvLivelli.RemoveObject(item);

            }
        }

        /// <summary>
        /// Variabile che viene valorizzata in seguito al click sul tasto SeleziononaLivelli.
        /// Contiene il Livello selezionato.
        /// </summary>
        private Level _selectLevel = null;

        private void cmdSelectLevel_Click(object sender, EventArgs e)
        {
            // With no selection the click does nothing and the form stays open.
            if (this.dlvLivelli.SelectedObject == null) return;

            this._selectLevel = this.dlvLivelli.SelectedObject as Level;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }


        /// <summary>
        /// Stays null until a level is selected; callers should read it only after the form closed
        /// with DialogResult.OK.
        /// </summary>
        public Level SelectLevel
        {
            get { return this._selectLevel; }
        }
    }
}
