/*
 * Lists a project's marks in a grid and keeps one map highlight in step with the grid selection.
 * LoadProject fills the grid from the project's Marks, and the add, edit, remove and import
 * handlers change the project and then reload or patch the grid. Editing runs in a separate
 * non-modal FormMark while this form is hidden. That form's closing handler writes the mark back,
 * reloads the grid and shows this form again. The highlight is a temporary draw item on the shared
 * map controller; it is replaced on each selection change and removed when this form closes, which
 * also saves the project to XML.
 */
using System;
using System.Windows.Forms;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;
using it.Soldevia.FX.GeoUI.Controls;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.Utils;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.DAL.GeoFile.Gpx;
using it.Soldevia.FX.DAL.GeoFile.Kml;
using Nettuno2KBLL.Language;


namespace Nettuno2KBLL.Forms
{
    public class FormListMarks : ThmForm
    {
        /// <summary>
        /// Temporary map item highlighting the selected mark, or null until a row is first
        /// selected. Its ID is what the map controller needs to remove it.
        /// </summary>
        private TempDrawItem mSelectedMark;
        /// <summary>
        /// Style for the highlight, set once in the constructor and reused for every
        /// AddTemporaryDrawItem call.
        /// </summary>
        private PointRenderer _rend;
        /// <summary>
        /// Project whose marks are listed. Only LoadProject sets it, so LoadProject must run before
        /// any handler that reads it.
        /// </summary>
        private NettunoProject _item;
        private System.Windows.Forms.BindingSource bindingDAL;
        private it.Soldevia.FX.Windows.Forms.ThmPanel panel1;
        private it.Soldevia.FX.Windows.Forms.ListView.ThmDataListView dlvDAL;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColNumber;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColNote;
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard btnAdd;
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard btnRemove;
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard btnEdit;
        private it.Soldevia.FX.Windows.Forms.ThmButton btnZoom;
        private it.Soldevia.FX.Windows.Forms.ThmButton btnNavigation;
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard btnImport;
        private it.Soldevia.FX.Windows.Forms.ThmButton btnExport;
        private System.Windows.Forms.SaveFileDialog saveFileGrid;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn olvColumn1;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn olvColumn2;
        private System.ComponentModel.IContainer components = null;

        public FormListMarks()
        {
            InitializeComponent();
            // The highlight is a yellow cross of size 32 with a border width of 3 and a
            // transparent fill.
            _rend = new PointRenderer();
            _rend.BorderColor = System.Drawing.Color.Yellow;
            _rend.LineWidth = 3;
            _rend.FillColor = System.Drawing.Color.Transparent;
            _rend.Symbol = PointSymbol.Cross;
            _rend.Size = 32;

            // Runs after InitializeComponent, so the localized texts overwrite the designer
            // defaults.
            InitLanguage();
        }

        private void InitLanguage()
        {
            this.Text = LanguageStrings.FormListMarks_Text;
            this.TextHtml = LanguageStrings.FormListMarks_Text;

            btnImport.Text = LanguageStrings.FormListMarks_btnImport;
            btnNavigation.Text = LanguageStrings.FormListMarks_btnNavigation;
            thmColNote.Text = LanguageStrings.FormListMarks_thmColNote;
            thmColNumber.Text = LanguageStrings.FormListMarks_thmColNumber;
            olvColumn1.Text = LanguageStrings.FormListMarks_olvColumn1;
            olvColumn2.Text = LanguageStrings.FormListMarks_olvColumn2;
        }

        /// <summary>
        /// Carica nella lista i segnalamenti del progetto su cui operare
        /// </summary>
        /// <param name="np">Progetto</param>
        public void LoadProject(NettunoProject np)
        {
            _item = np;
            // Every change in this form resyncs the grid with the project using this same
            // clear-then-set pattern.
            dlvDAL.ClearObjects();
            dlvDAL.SetObjects(_item.Marks);
        }

        private void cmdAnnulla_Click(object sender, EventArgs e)
        {
            if (this.Modal)
                this.Close();
            else
                this.Close();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            this.StartPosition = FormStartPosition.Manual;
            // The form is hidden while the user picks a point on the map. DrawPoint returns the
            // drawn geometry, or null when no point is given, and then no mark is created.
            this.Visible = false;
            var g = RendererN2KObjects.GeoController.DrawPoint();
            this.Visible = true;
            if (g == null) return;

            var item = new Mark();
            item.Id = IdGenerator.GenerateString32();
            item.Number = _item.GetMaxMarkNumber();
            item.Shape = g;

            // The mark goes into the project and the grid before the edit form opens.
            // frm_FormClosing then writes the edited values back through UpdateMark.
            _item.AddMark(item);
            dlvDAL.AddObject(item);

            var frm = new FormMark();
            frm.LoadDalItem(item);
            frm.FormClosing += frm_FormClosing;
            // The edit form is owned by the MDI parent. This form stays hidden until
            // frm_FormClosing makes it visible again.
            frm.Owner = this.MdiParent;
            this.Visible = false;
            frm.Show();
            RendererN2KObjects.GeoController.RefreshView();
        }

        /// <summary>
        /// Runs when the list closes: it drops the map highlight and saves the project, which
        /// persists the add, edit and remove changes made here.
        /// </summary>
        private void FormListRoutes_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (mSelectedMark != null)
                RendererN2KObjects.GeoController.RemoveTemporaryDrawItem(mSelectedMark.ID);
            _item.SaveXML();
        }

        /// <summary>
        /// A double-click reuses the edit handler, which ignores sender and args, so null is passed
        /// for both.
        /// </summary>
        private void dlvDAL_ItemDoubleClick(object item)
        {
            btnEdit_Click(null, null);
        }

        private void dlvDAL_SelectionChanged(object sender, EventArgs e)
        {
            // An empty selection removes any existing highlight and stops there.
            if (dlvDAL.SelectedObject == null)
            {
                if (mSelectedMark == null)
                    return;

                RendererN2KObjects.GeoController.RemoveTemporaryDrawItem(mSelectedMark.ID);
                RendererN2KObjects.GeoController.RefreshView();
                return;
            }

            Geometry g = ((Mark)dlvDAL.SelectedObject).Shape;
            // Only one highlight exists at a time: the previous item is removed by its ID before
            // the new one is added, so switching rows leaves no old cross on the map.
            if (mSelectedMark == null)
                mSelectedMark = RendererN2KObjects.GeoController.AddTemporaryDrawItem(g, _rend);
            else
            {
                RendererN2KObjects.GeoController.RemoveTemporaryDrawItem(mSelectedMark.ID);
                mSelectedMark = RendererN2KObjects.GeoController.AddTemporaryDrawItem(g, _rend);
            }

            RendererN2KObjects.GeoController.RefreshView();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // With nothing selected there is no prompt. Any answer other than OK in the
            // confirmation aborts without changes.
            if (dlvDAL.SelectedObjects.Count == 0) return;
            if (ThmMessageBox.Show(LanguageStrings.FormListMarks_btnRemove_Click, it.Soldevia.FX.Windows.Forms.MessageBoxIcon.Question) != DialogResult.OK)
                return;

            // Marks are removed from the project first, while SelectedObjects still lists them.
            // The grid rows are then removed in one call.
            for (int i = 0; i < dlvDAL.SelectedObjects.Count; i++)
            {
                var item = (Mark)dlvDAL.SelectedObjects[i];
                _item.RemoveMark(item);
            }

            dlvDAL.RemoveObjects(dlvDAL.SelectedObjects);

            // The highlight is dropped because it marked a row that was selected and has now been
            // removed.
            if (mSelectedMark != null)
                RendererN2KObjects.GeoController.RemoveTemporaryDrawItem(mSelectedMark.ID);

            RendererN2KObjects.GeoController.RefreshView();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Needs a selected row. It follows the same FormMark flow as btnAdd_Click, minus the
            // map drawing.
            if (dlvDAL.SelectedObject == null) return;

            var frm = new FormMark();
            frm.LoadDalItem((Mark)dlvDAL.SelectedObject);
            frm.FormClosing += frm_FormClosing;
            frm.Owner = this.MdiParent;
            this.Visible = false;
            frm.Show();
        }

        /// <summary>
        /// Shared by add and edit. It takes the mark from the closing FormMark's CurrentItem,
        /// updates it in the project, reloads the grid and shows this hidden form again.
        /// </summary>
        private void frm_FormClosing(object sender, FormClosingEventArgs e)
        {
            FormMark frm = (FormMark)sender;
            _item.UpdateMark((Mark)frm.CurrentItem);
            dlvDAL.ClearObjects();
            dlvDAL.SetObjects(_item.Marks);
            this.Visible = true;
        }

        private void btnZoom_Click(object sender, EventArgs e)
        {
            // Zooms to the highlighted mark's shape rather than to the grid selection. With no
            // highlight yet it does nothing.
            if (mSelectedMark == null) return;
            RendererN2KObjects.GeoController.ZoomEntity(mSelectedMark.Shape, 1.2, true);
        }

        private void btnNavigation_Click(object sender, EventArgs e)
        {
            // Passes the selected mark and this form's owner, or the MDI parent when there is no
            // owner. Closing afterwards triggers the save in FormListRoutes_FormClosing.
            Main.OpenNavigationWayPoint((Mark)dlvDAL.SelectedObject, ((this.Owner == null) ? this.MdiParent : this.Owner));
            this.Close();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            // Displays an OpenFileDialog so the user can select a file to import.
            var openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "File di progetto Nettuno 2.0|*.xml|File di punti Nettuno 1.0|*.dat|File di testo CSV|*.csv|File GPX|*.gpx|File Google|*.kml";
            // FilterIndex is 1-based, so this preselects the first entry, the XML project file.
            openFileDialog1.FilterIndex = 1;
            // Show the Dialog.
            // If the user clicked OK in the dialog, open the selected file.
            if (openFileDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;

            var fi = new System.IO.FileInfo(openFileDialog1.FileName);
            // The branch is chosen by the upper-cased extension, so 'data.Gpx' matches '.GPX'. Any
            // other extension only resets the cursor at the end.
            if (fi.Extension.ToUpper() == ".XML")
            {
                Cursor.Current = Cursors.WaitCursor;
                // The XML branch calls ImportN2kFile on the current project and also loads the
                // file as a separate project. Each of its marks gets a new number from
                // GetMaxMarkNumber before it is added.
                Main.CurrentProject.ImportN2kFile(openFileDialog1.FileName);
                var ltemp = NettunoProject.LoadFromXML(openFileDialog1.FileName, false);
                foreach (var point in ltemp.Marks)
                {
                    Mark item = point;
                    item.Number = Main.CurrentProject.GetMaxMarkNumber();
                    Main.CurrentProject.AddMark(item);
                }

                Main.CurrentProject.SaveXML();
                RendererN2KObjects.GeoController.RefreshView();
                dlvDAL.ClearObjects();
                dlvDAL.SetObjects(_item.Marks);
                ltemp = null;
            }
            else if (fi.Extension.ToUpper() == ".CSV")
            {
                // CSV import is handed to a modal FormImportMark. If the user cancels, the method
                // returns before touching the cursor or the grid.
                var frm = new FormImportMark();
                frm.Owner = ((this.Owner == null) ? this.MdiParent : this.Owner);
                frm.LoadFile(openFileDialog1.FileName);
                if (frm.ShowDialog() != DialogResult.OK) return;
                Cursor.Current = Cursors.WaitCursor;
                dlvDAL.ClearObjects();
                dlvDAL.SetObjects(_item.Marks);
            }
            else if (fi.Extension.ToUpper() == ".GPX")
            {
                Cursor.Current = Cursors.WaitCursor;
                var ltemp = GpxFile.LoadGPX(openFileDialog1.FileName);
                // Each GPX waypoint becomes a new mark with a fresh id, named after the waypoint.
                foreach (wptType point in ltemp.wpt)
                {
                    var p = new Mark();
                    p.Id = IdGenerator.GenerateString32();
                    p.Number = Main.CurrentProject.GetMaxMarkNumber();
                    p.Note = point.name;
                    //Trasforma le coord. in coord utilizzate nel file di progetto.
                    var mTrans = Main.CurrentProject.Transformation.MathTransform;
                    // Longitude goes first in the array, so newcoords[0] becomes the GeoPoint's
                    // first coordinate.
                    var newcoords = mTrans.Transform(new double[] { Convert.ToDouble(point.lon), Convert.ToDouble(point.lat) });

                    p.Shape = new GeoPoint(newcoords[0],newcoords[1]);
                    Main.CurrentProject.AddMark(p);
                }

                // The project is saved and the map redrawn once, after the whole loop rather than
                // per waypoint.
                Main.CurrentProject.SaveXML();
                RendererN2KObjects.GeoController.RefreshView();
                dlvDAL.ClearObjects();
                dlvDAL.SetObjects(_item.Marks);
                ltemp = null;
            }
            else if (fi.Extension.ToUpper() == ".KML")
            {
                Cursor.Current = Cursors.WaitCursor;
                var ltemp = Kml21Type.LoadKML(openFileDialog1.FileName);
                // A '.' decimal separator makes parsing independent of the current culture: '12.5'
                // reads as 12.5 even where the comma is the decimal mark.
                var nfi = new System.Globalization.NumberFormatInfo();
                nfi.NumberDecimalSeparator = ".";
                // Only features directly inside a root folder are read, and among them only
                // placemarks whose geometry is a point.
                if (ltemp.Item is FolderType)
                {
                    foreach (FeatureType f in ((FolderType)ltemp.Item).Items1)
                    {
                        if (f is PlacemarkType && ((PlacemarkType)f).Item1 is PointType)
                        {
                            var fGoogle = (PlacemarkType)f;
                            var coord = ((PointType)fGoogle.Item1).coordinates;
                            if (!string.IsNullOrEmpty(coord))
                            {
                                // KML coordinates are written as 'lon,lat[,alt]'. For example,
                                // '12.5,41.9,0' splits into three parts, and only the first two
                                // are used, longitude then latitude, matching the order of the GPX
                                // branch.
                                var coordsStr = coord.Split(new char[] { ',' });
                                var coordf1 = Convert.ToDouble(coordsStr[0], nfi);
                                var coordf2 = Convert.ToDouble(coordsStr[1], nfi);

                                var p = new Mark();
                                p.Id = IdGenerator.GenerateString32();
                                p.Number = Main.CurrentProject.GetMaxMarkNumber();
                                p.Note = fGoogle.name;
                                //Trasforma le coord. in coord utilizzate nel file di progetto.
                                var mTrans = Main.CurrentProject.Transformation.MathTransform;
                                var newcoords = mTrans.Transform(new double[] { coordf1, coordf2 });
                                p.Shape = new GeoPoint(newcoords[0], newcoords[1]);
                                Main.CurrentProject.AddMark(p);
                            }
                        }
                    }
                }

                Main.CurrentProject.SaveXML();
                RendererN2KObjects.GeoController.RefreshView();
                dlvDAL.ClearObjects();
                dlvDAL.SetObjects(_item.Marks);
                ltemp = null;
            }

            // Reached after every branch except a cancelled CSV import, and restores the normal
            // cursor.
            Cursor.Current = Cursors.Default;
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // An empty grid exports nothing and does not even open the dialog.
            if (dlvDAL.Items.Count == 0) return;

            if (saveFileGrid.ShowDialog() != DialogResult.OK) return;
            // The format follows the end of the file name: 'marks.xls' ends in 'xls'. 'marks.html'
            // has 'tml' as its last three characters, so it falls through to the four-character
            // check. Any other ending writes nothing.
            if (saveFileGrid.FileName.Substring(saveFileGrid.FileName.Length - 3).ToLower() == "xls")
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                it.Soldevia.FX.Windows.Forms.ListView.ListViewExport.ExportGridExcel(dlvDAL, true, "Ricerca Generica", saveFileGrid.FileName);
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                return;
            }
            else if (saveFileGrid.FileName.Substring(saveFileGrid.FileName.Length - 4).ToLower() == "html")
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                it.Soldevia.FX.Windows.Forms.ListView.ListViewExport.ExportGridHtml(dlvDAL, saveFileGrid.FileName);
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                return;
            }
            else if (saveFileGrid.FileName.Substring(saveFileGrid.FileName.Length - 3).ToLower() == "csv")
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                it.Soldevia.FX.Windows.Forms.ListView.ListViewExport.ExportGridCSV(dlvDAL, saveFileGrid.FileName);
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                return;
            }

        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose call, not from the
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Grid columns bind by AspectName to the Number, Note, Longitudine and Latitudine
        /// properties of the listed objects, and '{0:N8}' shows coordinates with eight decimals.
        /// The grid runs in virtual mode, and the form's FormClosing is wired to
        /// FormListRoutes_FormClosing.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new it.Soldevia.FX.Windows.Forms.ThmPanel();
            this.btnExport = new it.Soldevia.FX.Windows.Forms.ThmButton();
            this.btnImport = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.btnNavigation = new it.Soldevia.FX.Windows.Forms.ThmButton();
            this.btnZoom = new it.Soldevia.FX.Windows.Forms.ThmButton();
            this.btnRemove = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.btnEdit = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.btnAdd = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.dlvDAL = new it.Soldevia.FX.Windows.Forms.ListView.ThmDataListView();
            this.thmColNumber = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColNote = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.olvColumn2 = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.olvColumn1 = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.saveFileGrid = new System.Windows.Forms.SaveFileDialog();
            this.bindingDAL = new System.Windows.Forms.BindingSource(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dlvDAL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.btnExport);
            this.panel1.Controls.Add(this.btnImport);
            this.panel1.Controls.Add(this.btnNavigation);
            this.panel1.Controls.Add(this.btnZoom);
            this.panel1.Controls.Add(this.btnRemove);
            this.panel1.Controls.Add(this.btnEdit);
            this.panel1.Controls.Add(this.btnAdd);
            this.panel1.Location = new System.Drawing.Point(9, 9);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(3);
            this.panel1.Size = new System.Drawing.Size(568, 45);
            this.panel1.TabIndex = 6;
            // 
            // btnExport
            // 
            this.btnExport.BackColor = System.Drawing.Color.Transparent;
            this.btnExport.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnExport.Image = Properties.Resources.Export_Table_48;
            this.btnExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExport.Location = new System.Drawing.Point(267, 6);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(33, 33);
            this.btnExport.TabIndex = 8;
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnImport
            // 
            this.btnImport.BackColor = System.Drawing.Color.Transparent;
            this.btnImport.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnImport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImport.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Import;
            this.btnImport.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Size16;
            this.btnImport.Location = new System.Drawing.Point(165, 6);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(96, 33);
            this.btnImport.TabIndex = 7;
            this.btnImport.Text = "Importa";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnNavigation
            // 
            this.btnNavigation.BackColor = System.Drawing.Color.Transparent;
            this.btnNavigation.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnNavigation.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNavigation.Location = new System.Drawing.Point(392, 6);
            this.btnNavigation.Name = "btnNavigation";
            this.btnNavigation.Size = new System.Drawing.Size(154, 33);
            this.btnNavigation.TabIndex = 6;
            this.btnNavigation.Text = "Avvia Navigazione";
            this.btnNavigation.UseVisualStyleBackColor = true;
            this.btnNavigation.Click += new System.EventHandler(this.btnNavigation_Click);
            // 
            // btnZoom
            // 
            this.btnZoom.BackColor = System.Drawing.Color.Transparent;
            this.btnZoom.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnZoom.Image = Properties.Resources.ZoomRecord;
            this.btnZoom.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnZoom.Location = new System.Drawing.Point(126, 6);
            this.btnZoom.Name = "btnZoom";
            this.btnZoom.Size = new System.Drawing.Size(33, 33);
            this.btnZoom.TabIndex = 5;
            this.btnZoom.UseVisualStyleBackColor = true;
            this.btnZoom.Click += new System.EventHandler(this.btnZoom_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.BackColor = System.Drawing.Color.Transparent;
            this.btnRemove.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRemove.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Delete;
            this.btnRemove.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Size16;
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
            this.btnEdit.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Size16;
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
            this.btnAdd.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Size16;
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
            this.dlvDAL.AllColumns.Add(this.thmColNote);
            this.dlvDAL.AllColumns.Add(this.olvColumn2);
            this.dlvDAL.AllColumns.Add(this.olvColumn1);
            this.dlvDAL.AllowColumnReorder = true;
            this.dlvDAL.AlternateRowBackColor = System.Drawing.Color.FromArgb(229, 234, 236);
            this.dlvDAL.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dlvDAL.BackColor = System.Drawing.Color.FromArgb(245, 247, 248);
            this.dlvDAL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dlvDAL.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.thmColNumber,
            this.thmColNote,
            this.olvColumn2,
            this.olvColumn1});
            this.dlvDAL.Cursor = System.Windows.Forms.Cursors.Default;
            this.dlvDAL.DataSourceHeader = this.bindingDAL;
            this.dlvDAL.FontSize = 9F;
            this.dlvDAL.ForeColor = System.Drawing.Color.Black;
            this.dlvDAL.FullRowSelect = true;
            this.dlvDAL.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.dlvDAL.HideSelection = false;
            this.dlvDAL.HighlightBackgroundColor = System.Drawing.Color.FromArgb(180, 196, 207);
            this.dlvDAL.HighlightForegroundColor = System.Drawing.Color.FromArgb(160, 38, 38);
            this.dlvDAL.Location = new System.Drawing.Point(9, 60);
            this.dlvDAL.Name = "dlvDAL";
            this.dlvDAL.SelectedColumnTint = System.Drawing.Color.FromArgb(20, 0, 255, 0);
            this.dlvDAL.ShowGroups = false;
            this.dlvDAL.ShowImagesOnSubItems = true;
            this.dlvDAL.ShowItemToolTips = true;
            this.dlvDAL.Size = new System.Drawing.Size(568, 446);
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
            this.thmColNumber.Text = "Numero";
            this.thmColNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.thmColNumber.Width = 70;
            // 
            // thmColNote
            // 
            this.thmColNote.AspectName = "Note";
            this.thmColNote.AspectToStringFormat = "";
            this.thmColNote.IsFilter = false;
            this.thmColNote.IsTileViewColumn = true;
            this.thmColNote.Text = "Descrizione";
            this.thmColNote.Width = 235;
            // 
            // olvColumn2
            // 
            this.olvColumn2.AspectName = "Longitudine";
            this.olvColumn2.AspectToStringFormat = "{0:N8}";
            this.olvColumn2.IsFilter = false;
            this.olvColumn2.Text = "Longitudine";
            this.olvColumn2.Width = 120;
            // 
            // olvColumn1
            // 
            this.olvColumn1.AspectName = "Latitudine";
            this.olvColumn1.AspectToStringFormat = "{0:N8}";
            this.olvColumn1.IsFilter = false;
            this.olvColumn1.Text = "Latitudine";
            this.olvColumn1.Width = 120;
            // 
            // saveFileGrid
            // 
            this.saveFileGrid.Filter = "File CSV|*.csv|File Excel|*.xls|File HTML|*.html";
            // 
            // bindingDAL
            // 
            this.bindingDAL.DataSource = typeof(Route);
            // 
            // FormListMarks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(589, 518);
            this.Controls.Add(this.dlvDAL);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 260);
            this.Name = "FormListMarks";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "Segnalazioni";
            this.Text = "Segnalazioni";
            this.TextHtml = "Segnalazioni";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormListRoutes_FormClosing);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dlvDAL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
