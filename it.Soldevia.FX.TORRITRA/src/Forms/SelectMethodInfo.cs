/*
 * Shows a supplied list of reflected methods by name in a checkbox list view and hands back the
 * checked ones. The constructor builds the controls, stores the list and loads it into the view.
 * Pressing OK copies the checked methods into a new list, sets the dialog result to OK and closes.
 * A caller reads SelectedMethods once the dialog has closed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.Windows.Forms.ListView;
using System.Reflection;
using System.Collections.Generic;

namespace it.Soldevia.FX.TORRITRA.Forms
{
    public class SelectMethodInfo : ThmDialogControl
    {
        private it.Soldevia.FX.Windows.Forms.ListView.ThmDataListView dlvMethods;
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard cmdOK;
        private System.Windows.Forms.BindingSource bindingSource1;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColName;
        private List<MethodInfo> _methods;
        private List<MethodInfo> _selected;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dlvMethods = new it.Soldevia.FX.Windows.Forms.ListView.ThmDataListView();
            this.cmdOK = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.thmColName = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dlvMethods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // dlvMethods
            // 
            this.dlvMethods.AllColumns.Add(this.thmColName);
            this.dlvMethods.AllowColumnReorder = true;
            this.dlvMethods.AlternateRowBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(248)))));
            this.dlvMethods.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(248)))));
            this.dlvMethods.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dlvMethods.CheckBoxes = true;
            this.dlvMethods.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.thmColName});
            this.dlvMethods.DataSourceHeader = this.bindingSource1;
            this.dlvMethods.FontSize = 9F;
            this.dlvMethods.ForeColor = System.Drawing.Color.Black;
            this.dlvMethods.FullRowSelect = true;
            this.dlvMethods.HighlightBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(196)))), ((int)(((byte)(207)))));
            this.dlvMethods.HighlightForegroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.dlvMethods.Location = new System.Drawing.Point(9, 29);
            this.dlvMethods.Name = "dlvMethods";
            this.dlvMethods.SelectedColumnTint = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.dlvMethods.ShowGroups = false;
            this.dlvMethods.ShowImagesOnSubItems = true;
            this.dlvMethods.ShowItemToolTips = true;
            this.dlvMethods.Size = new System.Drawing.Size(380, 276);
            this.dlvMethods.TabIndex = 0;
            this.dlvMethods.UseCompatibleStateImageBehavior = false;
            this.dlvMethods.VirtualMode = true;
            // 
            // cmdOK
            // 
            this.cmdOK.BackColor = System.Drawing.Color.Transparent;
            this.cmdOK.FontSize = 12F;
            this.cmdOK.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.OK;
            this.cmdOK.Location = new System.Drawing.Point(131, 311);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(138, 37);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataSource = typeof(System.Reflection.MethodInfo);
            // 
            // thmColName
            // 
            this.thmColName.AspectName = "Name";
            this.thmColName.FillsFreeSpace = true;
            this.thmColName.IsEditable = false;
            this.thmColName.Text = "Funzioni";
            this.thmColName.Width = 100;
            // 
            // SelectMethodInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.dlvMethods);
            this.Name = "SelectMethodInfo";
            this.Size = new System.Drawing.Size(400, 355);
            this.Text = "Seleziona le Funzioni";
            ((System.ComponentModel.ISupportInitialize)(this.dlvMethods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The list is shown as given; CheckBoxes in the list view are what mark the choice.
        /// </summary>
        public SelectMethodInfo( List<MethodInfo> methods)
        {
            InitializeComponent();
            // The caller's list is kept by reference, and it must be set before LoadData, which
            // reads it.
            _methods = methods;
            // This must follow InitializeComponent, because dlvMethods does not exist until that
            // call creates it.
            LoadData();
        }

        /// <summary>
        /// Carica i metodi nella lista
        /// </summary>
        private void LoadData()
        {
            dlvMethods.SetObjects( _methods );
        }

        /// <summary>
        /// Stays null until OK is pressed with at least one checked method.
        /// </summary>
        public List<MethodInfo> SelectedMethods
        {
            get { return _selected; }
        }

        /// <summary>
        /// Gestione dell'evento di OK
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdOK_Click( object sender, EventArgs e )
        {
            // With nothing checked the dialog stays open and OK does nothing.
            if ( dlvMethods.CheckedObjects == null ) return;
            if ( dlvMethods.CheckedObjects.Count == 0 ) return;
            // The list is built fresh from the current checks, so it holds exactly what was
            // checked when OK was pressed.
            _selected = new List<MethodInfo>();
            // The MethodInfo cast in foreach holds because the view is filled only from _methods.
            foreach ( MethodInfo mi in dlvMethods.CheckedObjects )
            {
                _selected.Add( mi );
            }
            // The result is set before closing so the caller can tell a confirmed choice from a
            // dialog closed another way.
            this.DialogResult = DialogResult.OK;
            Close();
        }
    }
}
