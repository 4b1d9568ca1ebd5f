/*
 * Shows the routes of one loaded project in a virtual list bound to Route, keeps a footer with
 * total length and overall completion, and mirrors the list selection on the map as yellow
 * temporary lines. LoadProject has to run before any button or the close handler, because they all
 * read the project held in _item. Adding, editing, copying and importing all follow one path:
 * build or change Route objects, put each new one into both the project and the list, then
 * recompute the totals and refresh the map view. While the user draws on the map or uses the
 * generation form, this form hides itself. Closing it removes the highlights and saves the
 * project.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Nettuno2KBLL.Forms
{
    using System.Collections.Generic;
    using it.Soldevia.FX.DAL;
    using it.Soldevia.FX.DAL.CadFile;
    using it.Soldevia.FX.DAL.CadFile.Dxf;
    using it.Soldevia.FX.Geo;
    using it.Soldevia.FX.Geo.Geometries;
    using it.Soldevia.FX.GeoUI.Controls;
    using it.Soldevia.FX.TORRITRA.GIS.Renderer;
    using it.Soldevia.FX.Windows.Forms;
    using it.Soldevia.FX.Windows.Forms.ListView;
    using Nettuno2KBLL.Language;

    /// <summary>
    /// Lists a project's routes with length and completion, highlights the selected ones on the
    /// map, and saves the routes to XML on close.
    /// </summary>
    public class FormListRoutes : ThmForm
    {
        #region Dichiarazioni e Inizializzazione

        /// <summary>
        /// Its DataSource is the Route type, so the list can resolve the column AspectNames Number,
        /// Active, Length and CompleteProgress against Route properties.
        /// </summary>
        private BindingSource bindingDAL;
        private ThmPanel panel1;
        /// <summary>
        /// Runs in virtual mode. Its SelectedObjects drive the map highlight, the zoom and the
        /// remove action.
        /// </summary>
        private it.Soldevia.FX.Windows.Forms.ListView.ThmDataListView dlvDAL;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColNumber;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColActive;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColCompleteProgress;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColLength;
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard btnAdd;
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard btnCopy;
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard btnRemove;
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard btnEdit;
        private ThmPanel thmPanel1;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel thmHtmlLabel1;
        private it.Soldevia.FX.Windows.Forms.ThmProgressBar prgTot;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel lblTotLenght;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel thmHtmlLabel2;
        private ThmButton btnGrph;
        private ThmButton btnZoomEntity;
        private ThmButton btnImport;
        /// <summary>
        /// Temporary map lines for the currently selected routes. This stays null until something
        /// is first selected.
        /// </summary>
        private List<TempDrawItem> mSelectedLine = null;

        /// <summary>
        /// One instance is shared by every highlight line that is added when the selection changes.
        /// </summary>
        private LineRenderer _rend;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The project whose Routes collection the list shows. It is null until LoadProject, and
        /// every handler that adds, removes or saves routes dereferences it.
        /// </summary>
        private NettunoProject _item = null;

        /// <summary>
        /// Disposes the designer container, which owns bindingDAL, before the base form cleans up
        /// its own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a toolbar panel at the top, the route list in the middle and the totals panel
        /// at the bottom. The Italian captions set here are overwritten by InitLanguage afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new ThmPanel();
            this.btnImport = new ThmButton();
            this.btnZoomEntity = new ThmButton();
            this.btnGrph = new ThmButton();
            this.btnCopy = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.btnRemove = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.btnEdit = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.btnAdd = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.dlvDAL = new it.Soldevia.FX.Windows.Forms.ListView.ThmDataListView();
            this.thmColNumber = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColActive = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColLength = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColCompleteProgress = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.bindingDAL = new System.Windows.Forms.BindingSource(this.components);
            this.thmPanel1 = new ThmPanel();
            this.prgTot = new it.Soldevia.FX.Windows.Forms.ThmProgressBar();
            this.lblTotLenght = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.thmHtmlLabel2 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.thmHtmlLabel1 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dlvDAL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).BeginInit();
            this.thmPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor= Color.Transparent;
            this.panel1.Controls.Add(this.btnImport);
            this.panel1.Controls.Add(this.btnZoomEntity);
            this.panel1.Controls.Add(this.btnGrph);
            this.panel1.Controls.Add(this.btnCopy);
            this.panel1.Controls.Add(this.btnRemove);
            this.panel1.Controls.Add(this.btnEdit);
            this.panel1.Controls.Add(this.btnAdd);
            this.panel1.Location = new System.Drawing.Point(9, 9);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(3);
            this.panel1.Size = new System.Drawing.Size(418, 45);
            this.panel1.TabIndex = 6;
            // 
            // btnImport
            // 
            this.btnImport.BackColor = System.Drawing.Color.Transparent;
            this.btnImport.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnImport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImport.Location = new System.Drawing.Point(287, 6);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(106, 33);
            this.btnImport.TabIndex = 6;
            this.btnImport.Text = "Importa";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnZoomEntity
            // 
            this.btnZoomEntity.BackColor = System.Drawing.Color.Transparent;
            this.btnZoomEntity.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnZoomEntity.Image = global::Nettuno2KBLL.Properties.Resources.ZoomRecord;
            this.btnZoomEntity.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnZoomEntity.Location = new System.Drawing.Point(244, 6);
            this.btnZoomEntity.Name = "btnZoomEntity";
            this.btnZoomEntity.Size = new System.Drawing.Size(37, 33);
            this.btnZoomEntity.TabIndex = 5;
            this.btnZoomEntity.UseVisualStyleBackColor = true;
            this.btnZoomEntity.Click += new System.EventHandler(this.btnZoomEntity_Click);
            // 
            // btnGrph
            // 
            this.btnGrph.BackColor = System.Drawing.Color.Transparent;
            this.btnGrph.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnGrph.Image = global::Nettuno2KBLL.Properties.Resources.Report_48;
            this.btnGrph.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGrph.Location = new System.Drawing.Point(201, 6);
            this.btnGrph.Name = "btnGrph";
            this.btnGrph.Size = new System.Drawing.Size(37, 33);
            this.btnGrph.TabIndex = 4;
            this.btnGrph.UseVisualStyleBackColor = true;
            this.btnGrph.Click += new System.EventHandler(this.btnGrph_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.BackColor = System.Drawing.Color.Transparent;
            this.btnCopy.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCopy.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCopy.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Tool;
            this.btnCopy.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Byte16;
            this.btnCopy.Location = new System.Drawing.Point(126, 6);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(34, 33);
            this.btnCopy.TabIndex = 3;
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.BackColor = System.Drawing.Color.Transparent;
            this.btnRemove.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRemove.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Remove;
            this.btnRemove.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Byte16;
            this.btnRemove.Location = new System.Drawing.Point(86, 6);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(34, 33);
            this.btnRemove.TabIndex = 2;
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.BackColor = System.Drawing.Color.Transparent;
            this.btnEdit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEdit.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Edit;
            this.btnEdit.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Byte16;
            this.btnEdit.Location = new System.Drawing.Point(46, 6);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(34, 33);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.Transparent;
            this.btnAdd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAdd.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Add;
            this.btnAdd.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Byte16;
            this.btnAdd.Location = new System.Drawing.Point(6, 6);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(34, 33);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // dlvDAL
            // 
            this.dlvDAL.AllColumns.Add(this.thmColNumber);
            this.dlvDAL.AllColumns.Add(this.thmColActive);
            this.dlvDAL.AllColumns.Add(this.thmColLength);
            this.dlvDAL.AllColumns.Add(this.thmColCompleteProgress);
            this.dlvDAL.AllowColumnReorder = true;
            this.dlvDAL.AlternateRowBackColor= Color.FromArgb(229, 234, 236); 
            this.dlvDAL.Anchor= ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dlvDAL.BackColor= Color.FromArgb(245, 247, 248); 
            this.dlvDAL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dlvDAL.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.thmColNumber,
            this.thmColActive,
            this.thmColLength,
            this.thmColCompleteProgress});
            this.dlvDAL.Cursor = System.Windows.Forms.Cursors.Default;
            this.dlvDAL.DataSourceHeader = this.bindingDAL;
            this.dlvDAL.FontSize = 9F;
            this.dlvDAL.ForeColor= Color.Black; 
            this.dlvDAL.FullRowSelect = true;
            this.dlvDAL.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.dlvDAL.HideSelection = false;
            this.dlvDAL.HighlightBackgroundColor = System.Drawing.Color.FromArgb(180, 196, 207);
            this.dlvDAL.HighlightForegroundColor= Color.FromArgb(160, 38, 38); 
            this.dlvDAL.Location = new System.Drawing.Point(9, 60);
            this.dlvDAL.Name = "dlvDAL";
            this.dlvDAL.ScrollPosition = 0;
            this.dlvDAL.SelectedColumnTint= Color.FromArgb(0x14, 0, 0xff, 0); 
            this.dlvDAL.ShowGroups = false;
            this.dlvDAL.ShowImagesOnSubItems = true;
            this.dlvDAL.ShowItemToolTips = true;
            this.dlvDAL.Size = new System.Drawing.Size(418, 383);
            this.dlvDAL.TabIndex = 7;
            this.dlvDAL.UseCompatibleStateImageBehavior = false;
            this.dlvDAL.VirtualMode = true;
            this.dlvDAL.ItemDoubleClick += new it.Soldevia.FX.Windows.Forms.ListView.ItemDoubleClickEventHandler(this.dlvDAL_ItemDoubleClick);
            this.dlvDAL.SelectionChanged += new System.EventHandler(this.dlvDAL_SelectionChanged);
            // 
            // thmColNumber
            // 
            this.thmColNumber.AspectName = "Number";
            this.thmColNumber.IsFilter = false;
            this.thmColNumber.Text = "Rotta";
            this.thmColNumber.Width = 120;
            // 
            // thmColActive
            // 
            this.thmColActive.AspectName = "Active";
            this.thmColActive.CheckBoxes = true;
            this.thmColActive.IsFilter = false;
            this.thmColActive.Text = "Attiva";
            this.thmColActive.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.thmColActive.Width = 32;
            // 
            // thmColLength
            // 
            this.thmColLength.AspectName = "Length";
            this.thmColLength.AspectToStringFormat = "{0:N2}";
            this.thmColLength.IsEditable = false;
            this.thmColLength.IsFilter = false;
            this.thmColLength.Text = "Lungh.";
            this.thmColLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.thmColLength.Width = 80;
            // 
            // thmColCompleteProgress
            // 
            this.thmColCompleteProgress.AspectName = "CompleteProgress";
            this.thmColCompleteProgress.AspectToStringFormat = "{0:N}";
            this.thmColCompleteProgress.IsFilter = false;
            this.thmColCompleteProgress.Text = "Percentuale";
            this.thmColCompleteProgress.Width = 100;
            // 
            // bindingDAL
            // 
            this.bindingDAL.DataSource = typeof(Nettuno2KBLL.Route);
            // 
            // thmPanel1
            // 
            this.thmPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.thmPanel1.BackColor= Color.Transparent;
            this.thmPanel1.Controls.Add(this.prgTot);
            this.thmPanel1.Controls.Add(this.lblTotLenght);
            this.thmPanel1.Controls.Add(this.thmHtmlLabel2);
            this.thmPanel1.Controls.Add(this.thmHtmlLabel1);
            this.thmPanel1.Location = new System.Drawing.Point(9, 449);
            this.thmPanel1.Name = "thmPanel1";
            this.thmPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.thmPanel1.Size = new System.Drawing.Size(418, 58);
            this.thmPanel1.TabIndex = 8;
            // 
            // prgTot
            // 
            this.prgTot.BackColor = System.Drawing.Color.Transparent;
            this.prgTot.ForeColor = System.Drawing.Color.Black;
            this.prgTot.Location = new System.Drawing.Point(212, 32);
            this.prgTot.Name = "prgTot";
            this.prgTot.ShowText = true;
            this.prgTot.Size = new System.Drawing.Size(151, 18);
            this.prgTot.TabIndex = 3;
            this.prgTot.TabStop = false;
            this.prgTot.UseDefaultHeight = true;
            // 
            // lblTotLenght
            // 
            this.lblTotLenght.BackColor = System.Drawing.Color.Transparent;
            this.lblTotLenght.FontSize = 11F;
            this.lblTotLenght.Location = new System.Drawing.Point(212, 6);
            this.lblTotLenght.Name = "lblTotLenght";
            this.lblTotLenght.ShowHTML = true;
            this.lblTotLenght.Size = new System.Drawing.Size(151, 20);
            this.lblTotLenght.TabIndex = 2;
            this.lblTotLenght.TabStop = false;
            this.lblTotLenght.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // thmHtmlLabel2
            // 
            this.thmHtmlLabel2.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel2.Location = new System.Drawing.Point(6, 32);
            this.thmHtmlLabel2.Name = "thmHtmlLabel2";
            this.thmHtmlLabel2.Size = new System.Drawing.Size(200, 20);
            this.thmHtmlLabel2.TabIndex = 1;
            this.thmHtmlLabel2.TabStop = false;
            this.thmHtmlLabel2.Text = "Percentuale Totale";
            // 
            // thmHtmlLabel1
            // 
            this.thmHtmlLabel1.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel1.Location = new System.Drawing.Point(6, 6);
            this.thmHtmlLabel1.Name = "thmHtmlLabel1";
            this.thmHtmlLabel1.Size = new System.Drawing.Size(200, 20);
            this.thmHtmlLabel1.TabIndex = 0;
            this.thmHtmlLabel1.TabStop = false;
            this.thmHtmlLabel1.Text = "Lunghezza Totale  (m)";
            // 
            // FormListRoutes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(439, 513);
            this.Controls.Add(this.thmPanel1);
            this.Controls.Add(this.dlvDAL);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 260);
            this.Name = "FormListRoutes";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "Rotte";
            this.Text = "Rotte";
            this.TextHtml = "Rotte";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormListRoutes_FormClosing);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dlvDAL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).EndInit();
            this.thmPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        public FormListRoutes()
        {
            // Must come first, because the renderer setup and InitLanguage both work on objects
            // that it creates.
            this.InitializeComponent();
            // Renderer used only for highlighting selected routes.
            this._rend = new LineRenderer();
            this._rend.LineColor= Color.Yellow; 
            this._rend.LineWidth = 4; 
            this.InitLanguage();
        }

        /// <summary>
        /// Only the captioned controls are relocalized. The add, edit, remove and copy buttons show
        /// a standard image chosen by their Kind and set no text.
        /// </summary>
        private void InitLanguage()
        {
            this.Text = LanguageStrings.FormListRoutes_Text;
            this.TextHtml = LanguageStrings.FormListRoutes_Text;
            this.btnImport.Text = LanguageStrings.FormListRoutes_btnImport;
            this.thmHtmlLabel1.Text = LanguageStrings.FormListRoutes_thmHtmlLabale1;
            this.thmHtmlLabel2.Text = LanguageStrings.FormListRoutes_thmHtmlLabale2;
            this.thmColActive.Text = LanguageStrings.FormListRoutes_thmColActive;
            this.thmColCompleteProgress.Text = LanguageStrings.FormListRoutes_thmColCompleteProgress;
            this.thmColLength.Text = LanguageStrings.FormListRoutes_thmColLenght;
            this.thmColNumber.Text = LanguageStrings.FormListRoutes_thmColNumber;
        }

        #region Metodi
        /// <summary>
        /// Carica le rotte del progetto
        /// </summary>
        /// <param name="np"></param>
        public void LoadProject(NettunoProject np)
        {
            this._item = np;
            // The list shows the project's own route collection, and add and remove keep both in
            // step.
            this.dlvDAL.SetObjects(this._item.Routes);
            // Totals are computed right away, so the footer matches the routes of the project that
            // was just loaded.
            this.UpdateTotali();
        }

        /// <summary>
        /// Adds up Length and CompleteLenght over every route in the project. The label shows the
        /// total in bold, formatted with N, which uses two decimals and the current culture. The
        /// percentage is rounded by Convert.ToInt32: 200 done out of 300 gives 66.67, which becomes
        /// 67.
        /// </summary>
        private void UpdateTotali()
        {
            double lnghTot = 0;
            double lnghDone = 0;
            foreach (Route r in this._item.Routes)
            {
                lnghTot += r.Length;
                lnghDone += r.CompleteLenght;
            }

            this.lblTotLenght.Text = string.Format("<b>{0:N}</b>", lnghTot);
            // Guarding on completed length keeps the progress at 0 when nothing is done, including
            // when there are no routes and the total is 0. For example, 250 done out of 1000 gives
            // 25.
            if (lnghDone > 0)
                this.prgTot.ProgressValue = Convert.ToInt32((lnghDone / lnghTot) * 100);
            else
                this.prgTot.ProgressValue = 0;
        }

        #endregion

        #region Item Form/BLL/DAL
        #region Events

        private void cmdAnnulla_Click(object sender, EventArgs e)
        {
            if (this.Modal)
                this.Close();
            else
                this.Close();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Setting Manual position makes the form reappear where it was after being hidden,
            // instead of being placed again.
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            // The form is hidden while the user draws on the map and shown again whatever the
            // outcome.
            this.Visible = false;

            Geometry g = RendererN2KObjects.GeoController.DrawPolyline();

            this.Visible = true;


            // A null geometry means no polyline was drawn, so the project is left unchanged.
            if (g == null)
                return;

            Route ro = new Route();
            // Each new route gets a freshly generated 32-character string id and starts active.
            ro.Id= IdGenerator.GenerateString32();
            ro.Active = true;
            ro.Shape = g;

            // The route is added both to the project and to the list, because the list is not
            // reloaded from the project after LoadProject.
            this._item.AddRoute(ro);
            this.dlvDAL.AddObject(ro);
            // Recomputed so that the footer includes the new route's length.
            this.UpdateTotali();
            RendererN2KObjects.GeoController.RefreshView();
        }

        /// <summary>
        /// Any highlight is removed, and the routes are written back to XML on every close.
        /// </summary>
        private void FormListRoutes_FormClosing(object sender, FormClosingEventArgs e)
        {
            //Rimuovo eventuale linea dal gestore delle geometrie temporanee
            if (mSelectedLine != null && mSelectedLine.Count > 0)
            {
                // Each highlight is removed by the ID it received when it was added.
                foreach (TempDrawItem td in mSelectedLine)
                    RendererN2KObjects.GeoController.RemoveTemporaryDrawItem(td.ID);

                // Cleared so that a later selection change does not try to remove the same items
                // again.
                this.mSelectedLine.Clear();
            }

            //Aggiorno il file XML delle rotte
            this._item.SaveXML();

            // Refreshed after the highlights are removed so that they disappear from the view.
            RendererN2KObjects.GeoController.RefreshView();
        }

        /// <summary>
        /// A double-click opens the progress chart of the selected route.
        /// </summary>
        private void dlvDAL_ItemDoubleClick(object item)
        {
            // Reuses the chart button's handler with null arguments, because that handler reads
            // only the list selection.
            this.btnGrph_Click(null, null);
        }

        private void dlvDAL_SelectionChanged(object sender, EventArgs e)
        {
            // Old highlights are removed first, so the map always shows exactly the current
            // selection.
            if (mSelectedLine != null && mSelectedLine.Count > 0)
            {
                //Rimuovo le linee temporanee
                foreach (TempDrawItem td in mSelectedLine)
                    RendererN2KObjects.GeoController.RemoveTemporaryDrawItem(td.ID);

                mSelectedLine.Clear();
            }


            //Se non ho elementi disegnati aggiorno la vista e escomagari se qualcuno ne seleziono uno 
            //lo disegno
            if (this.dlvDAL.SelectedObjects.Count == 0)
            {
                //Faccio il refresh della geometria
                RendererN2KObjects.GeoController.RefreshView();
                return;
            }

            Geometry g;
            // One temporary item is added for each selected route, and all of them use the shared
            // yellow renderer.
            foreach (Route ro in this.dlvDAL.SelectedObjects)
            {
                g = ro.Shape;
                // Created lazily the first time something is selected, then reused and cleared on
                // later changes.
                if (mSelectedLine == null)
                {
                    mSelectedLine = new List<TempDrawItem>();
                }

                // The handle is kept so the highlight can later be removed and used for zooming.
                mSelectedLine.Add(RendererN2KObjects.GeoController.AddTemporaryDrawItem(g, _rend));
            }


            //Faccio il refresh della geometria
            RendererN2KObjects.GeoController.RefreshView();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // With nothing selected there is nothing to confirm or remove.
            if (this.dlvDAL.SelectedObjects.Count == 0)
                return;

            // Any answer other than Yes cancels, and the project is left as it was.
            if (ThmMessageBox.Show(LanguageStrings.FormListRoutes_btnRemove_Click, Application.ProductName,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // Each selected route is taken out of the project and out of the list, because the two
            // are kept in step separately.
            foreach (Route ro in this.dlvDAL.SelectedObjects)
            {
                this._item.RemoveRoute(ro);
                this.dlvDAL.RemoveObject(ro);
            }

            //Rimuovo le linee temporanee
            if (mSelectedLine != null && mSelectedLine.Count > 0)
            {
                // The highlights of the deleted routes are taken off the map here, together with
                // the list that holds their handles.
                foreach (TempDrawItem td in mSelectedLine)
                    RendererN2KObjects.GeoController.RemoveTemporaryDrawItem(td.ID);

                mSelectedLine.Clear();
            }

            // Recomputed so that the footer no longer counts the deleted routes.
            this.UpdateTotali();
            RendererN2KObjects.GeoController.RefreshView();
        }

        /// <summary>
        /// Redraws the shape of the one selected route. It follows the same hide, draw and show
        /// steps as adding, but keeps the route's Id and Active state.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (this.dlvDAL.SelectedObject == null)
                return;

            Route ro = (Route)this.dlvDAL.SelectedObject;

            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Visible = false;

            Geometry g = RendererN2KObjects.GeoController.DrawPolyline();

            this.Visible = true;

            if (g == null)
                return;

            // The shape is replaced on the same object, so the list row needs no re-adding. Only
            // the totals and the map are refreshed.
            ro.Shape = g;
            // Lets the project register the changed shape, since the list already shows the same
            // Route object.
            this._item.UpdateRoute(ro);
            this.UpdateTotali();
            RendererN2KObjects.GeoController.RefreshView();

        }

        #region Copia

        /// <summary>
        /// The generation form shares this form's MDI parent. The geometries it produces become new
        /// routes in FormGenerateRoutes_Closing.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            FormGenerateRoutes f = new FormGenerateRoutes();
            f.MdiParent = this.MdiParent;

            // The generation form is not modal. Its results are handled when it closes, and this
            // form stays hidden until then.
            f.FormClosing += new FormClosingEventHandler(FormGenerateRoutes_Closing);
            this.Visible = false;
            f.Show();
        }

        private void FormGenerateRoutes_Closing(object sender, FormClosingEventArgs e)
        {
            // Shown again on any close, but routes are added only when the result is OK.
            this.Visible = true;
            // The sender is the generation form that is closing, and its Routes and DialogResult
            // are read here.
            FormGenerateRoutes f = sender as FormGenerateRoutes;
            if (f.DialogResult != DialogResult.OK)
                return;

            Route ro;
            // Each generated geometry becomes a new active route with a fresh id, in the same way
            // as a drawn one.
            foreach (Geometry g in f.Routes)
            {
                ro = new Route();
                ro.Id= IdGenerator.GenerateString32();
                ro.Active = true;
                ro.Shape = g;

                this._item.AddRoute(ro);
                this.dlvDAL.AddObject(ro);
            }

            // Totals and the map are updated once, after all generated routes have been added.
            this.UpdateTotali();
            RendererN2KObjects.GeoController.RefreshView();
        }
        #endregion

        #endregion
        #region Metodi interni

        #endregion
        #endregion
        #region Graficco Avanzamento
        /// <summary>
        /// Opens the progress chart for the single selected route. Nothing happens when no route is
        /// selected.
        /// </summary>
        private void btnGrph_Click(object sender, EventArgs e)
        {
            if (this.dlvDAL.SelectedObject == null)
                return;

            Route ro = (Route)this.dlvDAL.SelectedObject;
            // The wait cursor covers only creating the chart form and LoadRoute, and it is reset
            // before the form is shown.
            Cursor.Current = Cursors.WaitCursor;
            FormRouteGraph f = new FormRouteGraph();
            f.Owner = this.MdiParent;
            f.LoadRoute(ro);
            Cursor.Current = Cursors.Default;
            f.Show();
        }

        #endregion

        /// <summary>
        /// Zooms the map to the routes that are currently highlighted.
        /// </summary>
        private void btnZoomEntity_Click(object sender, EventArgs e)
        {
            // Zoom works on the highlighted lines, so it follows the current selection and does
            // nothing without one.
            if (this.mSelectedLine == null || this.mSelectedLine.Count == 0)
                return;

            List<Geometry> geom = new List<Geometry>();
            // The temporary items hold the selected routes' shapes, so these are the geometries
            // that are zoomed to.
            foreach (TempDrawItem td in mSelectedLine)
                geom.Add(td.Shape);

            // All highlighted shapes are passed in one call, so a single zoom takes in the whole
            // selection.
            RendererN2KObjects.GeoController.ZoomEntities(geom, 1.2, false);
        }

        #region Import

        /// <summary>
        /// Lets the user pick an XML project or a DXF file and adds its lines as new routes. Totals
        /// and the map are refreshed afterwards in every case, even when nothing was imported.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog fd = new OpenFileDialog();
            fd.Filter = "File XML|*.xml|File DXF|*.dxf";
            // FilterIndex starts at 1, so the dialog opens with the XML filter.
            fd.FilterIndex = 1;
            if (fd.ShowDialog() != DialogResult.OK)
                return;

            Cursor.Current = Cursors.WaitCursor;
            // The FileInfo is used only to read the extension.
            FileInfo fi = new FileInfo(fd.FileName);

            // The extension is upper-cased so the comparison ignores case. Any other extension
            // imports nothing.
            if (fi.Extension.ToUpper()==".XML")
            {
                ImportRoutesFromProject(fd.FileName);
            }
            else if (fi.Extension.ToUpper() == ".DXF")
            {
                ImportRoutesFromDXF(fd.FileName);
            }


            // Runs after both branches, including when the DXF layer choice was cancelled.
            this.UpdateTotali();
            RendererN2KObjects.GeoController.RefreshView();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Copies the route shapes from another project's XML file into the current project, giving
        /// each one a new id.
        /// </summary>
        private void ImportRoutesFromProject(string fileName)
        {
            // Only each route's shape is taken. Every imported route gets a new id and is made
            // active.
            NettunoProject nPrj = NettunoProject.LoadFromXML(fileName, false);

            Route ro;
            
            // The loaded project is used only as a source of shapes and is not kept afterwards.
            foreach (Route r in nPrj.Routes)
            {
                ro = new Route();
                ro.Id= IdGenerator.GenerateString32();
                ro.Active = true;
                ro.Shape = r.Shape;
                this._item.AddRoute(ro);
                // The route goes into both the project and the list, the same as a drawn one.
                this.dlvDAL.AddObject(ro);
            }

            // The completion view is cleared and recomputed so the imported routes show their
            // progress.
            RendererN2KObjects.ClearRoutesCompleteView();
            // The completion is recomputed on Main.CurrentProject, the project held by Main.
            Main.CurrentProject.CalculatePointN2K_RouteComplete();
        }

        /// <summary>
        /// Legge le linee dal layer selezionato del DXF e le aggiunge al progetto creando
        /// le rotte 
        /// </summary>
        /// <param name="fileName"></param>
        private void ImportRoutesFromDXF(string fileName)
        {
            // The pool is used only to read line geometries from the DXF document.
            GeoLevelPool geoLevels = new GeoLevelPool();
            FileInfo fi = new FileInfo(fileName);
            string layerName = fi.Name;
            DxfDocument dxfdoc = new DxfDocument();
            // The whole file is loaded before the dialog, so the layer selection form can list the
            // layers of this document.
            dxfdoc.Load(fileName);

            //Visualizzo la form per la selezione del layer dxf
            FormSelectDxfLayer fsdl = new FormSelectDxfLayer();
            // The dialog is owned by the MDI parent, the same as the chart form.
            fsdl.Owner = this.MdiParent;
            fsdl.LoadDxf(dxfdoc);

            // Cancelling the layer choice leaves the project unchanged.
            if (fsdl.ShowDialog() != DialogResult.OK)
                return;

            // Each line read from the chosen layer becomes a separate route.
            List<Geometry> segmenti = geoLevels.ReadDXF_Line(dxfdoc, fsdl.SelectLayer.Name);

            Route ro;
            // Each segment becomes a new active route with its own id, added to both the project
            // and the list.
            foreach (Geometry g in segmenti)
            {
                ro = new Route();
                ro.Id= IdGenerator.GenerateString32();
                ro.Active = true;
                ro.Shape = g;
                this._item.AddRoute(ro);
                this.dlvDAL.AddObject(ro);
            }

            fsdl = null;

        }


        #endregion

    }

}
