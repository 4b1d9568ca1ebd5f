/*
 * Shows a dialog that lists Level records read through Main.IDP and lets the user add, edit,
 * delete and pick one of them. The constructor calls LoadLevels, which fills the bindingDAL source
 * and hands it to the virtual list view. The add, edit and delete handlers change bindingDAL and
 * then rebind or trim the view. Picking a row stores it, sets DialogResult to OK and closes the
 * form, and the caller then reads SelectLevel.
 */
using System;
using System.Windows.Forms;

using it.Soldevia.FX.DAL;
using it.Soldevia.FX.DAL.Filter;
using it.Soldevia.FX.TORRITRA.GIS;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.Windows.Forms.ListView;

namespace it.Soldevia.FX.TORRITRA.Forms
{
	public class FormSelectLevel : ThmForm
	{
		private ThmPanel thmPanel1;
		private ThmButton cmdLevelEdit;
		private ThmButton cmdLevelDelete;
		private ThmButton cmdLevelAdd;
		private ThmButtonStandard cmdSelectLevel;
		private ThmDataListView dlvLivelli;
        private OLVColumn thmColLevelName;
        private OLVColumn thmColDescription;
        private BindingSource bindingDAL;
		/// <summary>
		/// Set only by cmdSelectLevel_Click and returned by SelectLevel.
		/// </summary>
		private Level _selectLevel;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The container also disposes bindingDAL, because bindingDAL was created with
		/// this.components.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) components.Dispose();
		
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.thmPanel1 = new it.Soldevia.FX.Windows.Forms.ThmPanel();
			this.cmdLevelEdit = new it.Soldevia.FX.Windows.Forms.ThmButton();
			this.cmdLevelDelete = new it.Soldevia.FX.Windows.Forms.ThmButton();
			this.cmdLevelAdd = new it.Soldevia.FX.Windows.Forms.ThmButton();
			this.cmdSelectLevel = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
			this.dlvLivelli = new it.Soldevia.FX.Windows.Forms.ListView.ThmDataListView();
            this.thmColLevelName = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColDescription = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.bindingDAL = new System.Windows.Forms.BindingSource(this.components);
            this.thmPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dlvLivelli)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).BeginInit();
            this.SuspendLayout();
            // 
            // thmPanel1
            // 
            this.thmPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.thmPanel1.BackColor = System.Drawing.Color.Transparent;
            this.thmPanel1.Controls.Add(this.cmdLevelEdit);
            this.thmPanel1.Controls.Add(this.cmdLevelDelete);
            this.thmPanel1.Controls.Add(this.cmdLevelAdd);
            this.thmPanel1.Location = new System.Drawing.Point(12, 6);
            this.thmPanel1.Name = "thmPanel1";
            this.thmPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.thmPanel1.Size = new System.Drawing.Size(522, 54);
            this.thmPanel1.TabIndex = 1;
            this.thmPanel1.Text = "thmPanel1";
            // 
            // cmdLevelEdit
            // 
            this.cmdLevelEdit.BackColor = System.Drawing.Color.Transparent;
            this.cmdLevelEdit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdLevelEdit.Image = global::it.Soldevia.FX.TORRITRA.Properties.Resources.MenuItem_edit32;
            this.cmdLevelEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdLevelEdit.Location = new System.Drawing.Point(54, 5);
            this.cmdLevelEdit.Name = "cmdLevelEdit";
            this.cmdLevelEdit.Size = new System.Drawing.Size(44, 44);
            this.cmdLevelEdit.TabIndex = 2;
            this.cmdLevelEdit.UseVisualStyleBackColor = true;
            this.cmdLevelEdit.Click += new System.EventHandler(this.cmdRoleEdit_Click);
            // 
            // cmdLevelDelete
            // 
            this.cmdLevelDelete.BackColor = System.Drawing.Color.Transparent;
            this.cmdLevelDelete.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdLevelDelete.Image = global::it.Soldevia.FX.TORRITRA.Properties.Resources.MenuItem_delete32;
            this.cmdLevelDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdLevelDelete.Location = new System.Drawing.Point(104, 4);
            this.cmdLevelDelete.Name = "cmdLevelDelete";
            this.cmdLevelDelete.Size = new System.Drawing.Size(44, 44);
            this.cmdLevelDelete.TabIndex = 1;
            this.cmdLevelDelete.UseVisualStyleBackColor = true;
            this.cmdLevelDelete.Click += new System.EventHandler(this.cmdRoleDelete_Click);
            // 
            // cmdLevelAdd
            // 
            this.cmdLevelAdd.BackColor = System.Drawing.Color.Transparent;
            this.cmdLevelAdd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdLevelAdd.Image = global::it.Soldevia.FX.TORRITRA.Properties.Resources.MenuItem_add32;
            this.cmdLevelAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdLevelAdd.Location = new System.Drawing.Point(4, 4);
            this.cmdLevelAdd.Name = "cmdLevelAdd";
            this.cmdLevelAdd.Size = new System.Drawing.Size(44, 44);
            this.cmdLevelAdd.TabIndex = 0;
            this.cmdLevelAdd.UseVisualStyleBackColor = true;
            this.cmdLevelAdd.Click += new System.EventHandler(this.cmdRoleAdd_Click);
            // 
            // cmdSelectLevel
            // 
            this.cmdSelectLevel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdSelectLevel.BackColor = System.Drawing.Color.Transparent;
            this.cmdSelectLevel.FontSize = 10F;
            this.cmdSelectLevel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdSelectLevel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdSelectLevel.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Ok;
            this.cmdSelectLevel.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Medium16;
            this.cmdSelectLevel.Location = new System.Drawing.Point(12, 459);
            this.cmdSelectLevel.Name = "cmdSelectLevel";
            this.cmdSelectLevel.Size = new System.Drawing.Size(120, 32);
            this.cmdSelectLevel.TabIndex = 2;
            this.cmdSelectLevel.Text = "SELEZIONA";
            this.cmdSelectLevel.UseVisualStyleBackColor = true;
            this.cmdSelectLevel.Click += new System.EventHandler(this.cmdSelectLevel_Click);
            // 
            // dlvLivelli
            // 
            this.dlvLivelli.AllColumns.Add(this.thmColLevelName);
            this.dlvLivelli.AllColumns.Add(this.thmColDescription);
            this.dlvLivelli.AllowColumnReorder = true;
            this.dlvLivelli.AlternateRowBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(234)))), ((int)(((byte)(236)))));
            this.dlvLivelli.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dlvLivelli.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(248)))));
            this.dlvLivelli.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dlvLivelli.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.thmColLevelName,
            this.thmColDescription});
            this.dlvLivelli.Cursor = System.Windows.Forms.Cursors.Default;
            this.dlvLivelli.DataSourceHeader = null;
            this.dlvLivelli.ForeColor = System.Drawing.Color.Black;
            this.dlvLivelli.FullRowSelect = true;
            this.dlvLivelli.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.dlvLivelli.HideSelection = false;
            this.dlvLivelli.HighlightBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(196)))), ((int)(((byte)(207)))));
            this.dlvLivelli.HighlightForegroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.dlvLivelli.Location = new System.Drawing.Point(12, 66);
            this.dlvLivelli.Name = "dlvLivelli";
            this.dlvLivelli.ScrollPosition = 0;
            this.dlvLivelli.SelectedColumnTint = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.dlvLivelli.ShowGroups = false;
            this.dlvLivelli.ShowImagesOnSubItems = true;
            this.dlvLivelli.ShowItemToolTips = true;
            this.dlvLivelli.Size = new System.Drawing.Size(516, 387);
            this.dlvLivelli.TabIndex = 40;
            this.dlvLivelli.UseCompatibleStateImageBehavior = false;
            this.dlvLivelli.VirtualMode = true;
            // 
            // thmColLevelName
            // 
            this.thmColLevelName.AspectName = "LevelName";
            this.thmColLevelName.IsFilter = false;
            this.thmColLevelName.Text = "Livello";
            this.thmColLevelName.Width = 300;
            // 
            // thmColDescription
            // 
            this.thmColDescription.AspectName = "ConnectionDescription";
            this.thmColDescription.IsFilter = false;
            this.thmColDescription.Text = "Connessione";
            this.thmColDescription.Width = 200;
            // 
            // bindingDAL
            // 
            this.bindingDAL.DataSource = typeof(it.Soldevia.FX.TORRITRA.GIS.Level);
            // 
            // FormSelectLevel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(544, 503);
            this.Controls.Add(this.dlvLivelli);
            this.Controls.Add(this.cmdSelectLevel);
            this.Controls.Add(this.thmPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSelectLevel";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "<b>Livelli</b>";
            this.Text = "Livelli";
            this.TextHtml = "<b>Livelli</b>";
            this.thmPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dlvLivelli)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).EndInit();
            this.ResumeLayout(false);

		}
	
		public FormSelectLevel()
		{
			InitializeComponent();
			LoadLevels();
		}

		public void LoadLevels()
		{
			// Clear first so a repeated call does not duplicate rows.
			bindingDAL.Clear();
			Cursor.Current = Cursors.WaitCursor;
			
			ConnectionPool.LoadConnection();

			System.Collections.Generic.List<Level> elements = new System.Collections.Generic.List<Level>();
			OrderGroup order = new OrderGroup();
			
			order.Add(new OrderElement(Level.LevelNameProp, OrderType.Ascending));
            
			// Levels come back sorted ascending by LevelName; a level added later is appended at
			// the end and breaks the order until the next reload.
			Main.IDP.ReadList<Level>(elements, order, CascadeType.None, false);
            
			foreach (Level level in elements) bindingDAL.Add(level);
			// The view is bound once, after every level has been added, not once per row.
			dlvLivelli.SetObjects(bindingDAL);
			Cursor.Current = Cursors.Default;
		}

		private void cmdRoleAdd_Click(object sender, EventArgs e)
		{
			// A null result means the new-item dialog was cancelled, and nothing is added.
			Level order = (Level)FormDalItemFactory.NewItemFormDialog<Level>(this);
			if (order != null) 
			{
				// The new level is appended to bindingDAL and the view is rebound, so it shows
				// without a reload.
				bindingDAL.Add(order);
				dlvLivelli.SetObjects(bindingDAL);
			}
		}

		private void cmdRoleEdit_Click(object sender, EventArgs e)
		{
			if (dlvLivelli.SelectedObject == null) return;

			Level level = (Level)dlvLivelli.SelectedObject;
			if (FormDalItemFactory.OpenItemFormDialog<Level>(level, this) == DialogResult.OK)
			{
				// Edit rebinds the list to bindingDAL, so after an
				// edit the view shows the levels loaded here.
				dlvLivelli.SetObjects(bindingDAL);
			}
		}

		private void lstRole_DoubleClick(object sender, EventArgs e)
		{
			// Hands off to the select handler, so the same empty-selection check applies.
			cmdSelectLevel_Click(sender, e);
		}
	
		private void cmdRoleDelete_Click(object sender, EventArgs e)
		{
			if (dlvLivelli.SelectedObject == null) return;

			Level order = (Level)dlvLivelli.SelectedObject;

			// Answering No cancels; the level is removed only after a Yes.
			if (ThmMessageBox.Show(string.Format("Eliminare il Livello <b>{0}</b>?", order.LevelName), Application.ProductName, MessageBoxButtons.YesNo, it.Soldevia.FX.Windows.Forms.MessageBoxIcon.Question) == DialogResult.No) return;
			// The level leaves the binding source before Delete runs, so if Delete throws,
			// bindingDAL no longer holds it but the list view still shows it.
			bindingDAL.Remove(order);
			order.Delete();
			// Drops only this row from the view instead of rebinding the whole list as add and
			// edit do.
			dlvLivelli.RemoveObject(order);
		}

		private void cmdSelectLevel_Click(object sender, EventArgs e)
		{
			// With nothing selected the dialog stays open and SelectLevel keeps its earlier value,
			// null if none was picked.
			if (dlvLivelli.SelectedObject == null) return;
			_selectLevel = (Level)dlvLivelli.SelectedObject;

			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Read after the dialog returns OK. It stays null if the form closes before any row is
		/// selected.
		/// </summary>
		public Level SelectLevel
		{
			get
			{
				return _selectLevel;
			}
		}
	}
}
