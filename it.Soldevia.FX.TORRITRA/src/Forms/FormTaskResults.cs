/*
 * Shows a list of TaskResult objects in a data list view, grouped by OwnerTask. A search box in
 * the status strip filters and highlights the rows, and toolbar buttons save, open, delete, print,
 * chart, export, invert the selection or drop rows. The constructor builds the controls, inserts
 * the search box, stores the list and calls LoadResults. LoadResults copies the list into
 * bindingDAL and hands that to dlvDAL. bindingDAL holds everything loaded, while dlvDAL's Objects
 * and Items hold what is shown, and UpdateStatusLabel compares them after loading, filtering,
 * emptying and selection changes. Database work goes through each row's ResultItem (Save, Delete),
 * and forms are opened through FormDalItemFactory.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.Windows.Forms.ListView;

using MessageBoxIcon = it.Soldevia.FX.Windows.Forms.MessageBoxIcon;

namespace it.Soldevia.FX.TORRITRA.Forms
{
    /// <summary>
    /// Window listing the results of background tasks, grouped by owning process, with text
    /// filtering and actions on the underlying records.
    /// </summary>
    public class FormTaskResults : ThmFormToolbar
    {
        /// <summary>
        /// Created in code rather than by the designer, so it exists only after the constructor has
        /// run.
        /// </summary>
        private ToolStripTextBox txtSearch;

        /// <summary>
        /// The list passed to the constructor is kept as given and reloaded by LoadResults.
        /// </summary>
        List<TaskResult> _results;


        /// <summary>
        /// The given list is shown at once. No separate load call is needed after construction.
        /// </summary>
        public FormTaskResults(List<TaskResult> results)
        {
            // Must run first: every control used below, including the status strip and the
            // owner-task column, is created there.
            InitializeComponent();

            //txtSearch
            this.txtSearch = new ToolStripTextBox();
            this.txtSearch.Size = new System.Drawing.Size(180, 18);
            // Every keystroke re-runs the filter, the highlighting and the group rebuild.
            this.txtSearch.TextChanged += new EventHandler(txtSearch_TextChanged);
            this.txtSearch.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);

            // Index 1 puts the search box just after the filter icon label and before the totals
            // label.
            this.thmStatusStrip1.Items.Insert(1, this.txtSearch);

            // Groups are keyed on the whole OwnerTask value rather than on its first letter.
            this.thmColOwnerTask.UseInitialLetterForGroup = false;
            // Set before LoadResults, which reads this field.
            this._results = results;
            LoadResults();
        }

        /// <summary>
        /// Clears the binding first, so repeated calls do not duplicate rows.
        /// </summary>
        private void LoadResults()
        {
            this.bindingDAL.Clear();

            // Grouping is off while the objects are set and is switched on only afterwards.
            // BuildList then builds the groups once, by OwnerTask in ascending order.
            this.dlvDAL.ShowGroups = false;
            // Each TaskResult is added one at a time, so bindingDAL holds exactly the items of
            // _results, in the same order.
            foreach (TaskResult c in this._results)
                this.bindingDAL.Add(c);
            // The list view is fed the binding source, not _results directly, so bindingDAL.Count
            // is the loaded total used by UpdateStatusLabel.
            this.dlvDAL.SetObjects(this.bindingDAL);
            this.dlvDAL.ShowGroups = true;
            this.dlvDAL.AlwaysGroupByColumn = this.thmColOwnerTask;
            this.dlvDAL.AlwaysGroupBySortOrder = System.Windows.Forms.SortOrder.Ascending;

            this.dlvDAL.BuildList();

            // Refreshes the counts so they describe the freshly loaded rows.
            UpdateStatusLabel();
        }

        void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // find the search text from all column
            string text = this.txtSearch.Text;
            TextMatchFilter filter = null;
            // Empty text means no filter: the highlight renderer is cleared and the text filter is
            // removed below.
            if (!String.IsNullOrEmpty(text))
                filter = new TextMatchFilter(this.dlvDAL, text);

            // Setup a default renderer to draw the filter matches
            if (filter == null)
                this.dlvDAL.DefaultRenderer = null;
            else
                this.dlvDAL.DefaultRenderer = new HighlightTextRenderer(text);

            // If we want the renderer to match the primary column, we have to do it manually
            HighlightTextRenderer renderer = this.dlvDAL.GetColumn(0).Renderer as HighlightTextRenderer;
            // Column 0 is thmColOwnerTask, in the designer's column order; its text is highlighted
            // only if it already has a HighlightTextRenderer.
            if (renderer != null)
                renderer.TextToHighlight = text;

            // RemoveModelFilter is given the filter's type, so clearing the box removes any
            // TextMatchFilter without keeping a reference to the old one.
            if (filter == null)
                this.dlvDAL.RemoveModelFilter(typeof(TextMatchFilter));
            else
                this.dlvDAL.AddModelFilter(filter, true);

            // Groups are rebuilt only when grouping is on, so group headers follow the filtered
            // rows.
            if (this.dlvDAL.ShowGroups)
                this.dlvDAL.BuildList();

            // Called last, after filtering and regrouping, so the totals describe the rows now
            // displayed.
            UpdateStatusLabel();
        }

        // Count the items that are currently being displayed
        private void UpdateStatusLabel()
        {
            IList objs = this.dlvDAL.Objects as IList;
            // With no object list, the filtered total is shown as 0.
            if (objs == null)
                this.lblTotali.Text = string.Format("Elementi Trovati nel DB: {0}, Totale elementi filtrati: {1}", this.bindingDAL.Count, 0);
            else
            {
                // When every object is displayed, only one count is shown. For example, 40 objects
                // and 40 items gives "Elementi Trovati nel DB: 40". With 40 in the binding and 12
                // objects, both numbers appear.
                if (objs.Count == this.dlvDAL.Items.Count)
                    this.lblTotali.Text = string.Format("Elementi Trovati nel DB: {0}", objs.Count);
                else
                    this.lblTotali.Text = string.Format("Elementi Trovati nel DB: {0}, Totale Elementi Filtrati: {1}", this.bindingDAL.Count, objs.Count);
            }
            // The selection count is refreshed on every call, whichever total branch ran above.
            this.lblSelected.Text = string.Format("Elementi Selezionati: {0}", dlvDAL.SelectedIndices.Count.ToString());
        }



        private void tsbSave_Click(object sender, EventArgs e)
        {
            // The wait cursor covers the whole save loop and is reset once it ends.
            Cursor.Current = Cursors.WaitCursor;

            // Every object in the list is considered, not only the selection; only items flagged
            // EditEntity are saved.
            foreach (TaskResult it in this.dlvDAL.Objects)
            {
                // Rows with no ResultItem are skipped, and unedited items are never written.
                if (it.ResultItem != null && it.ResultItem.EditEntity)
                    it.ResultItem.Save();
            }

            Cursor.Current = Cursors.Default;
        }

        private void tsbOpen_Click(object sender, EventArgs e)
        {
            // Acts on the single SelectedObject, so with no selection nothing opens.
            if (this.dlvDAL.SelectedObject == null)
                return;
            // The selected row is cast to TaskResult, and the form is chosen from the runtime type
            // of its ResultItem.
            IDalItem it = ((TaskResult)this.dlvDAL.SelectedObject).ResultItem;

            // The item form is parented to the MDI parent when there is one, otherwise to this
            // window.
            FormDalItemFactory.OpenItemForm(it.GetType(), it, (this.MdiParent == null ? this : this.MdiParent), null);
        }

        private void tsbDelete_Click(object sender, EventArgs e)
        {
            if (this.dlvDAL.SelectedObjects == null) return;
            if (this.dlvDAL.SelectedObjects.Count == 0) return;

            // Any answer other than No goes on to delete the records from the DB before the rows
            // leave the list.
            if (ThmMessageBox.Show("ELIMINARE DAL DB TUTTE LE RIGHE SELEZIONATE?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                return;

            // Deletes go through each row's own ResultItem, one after another.
            foreach (TaskResult it in this.dlvDAL.SelectedObjects)
            {
                // Rows without a ResultItem have no record to delete.
                if (it.ResultItem == null)
                {
                }
                else
                    it.ResultItem.Delete();
            }

            // Rows leave the list only after the loop, so SelectedObjects is not changed while it
            // is being enumerated. Rows whose ResultItem is null are still removed here.
            this.dlvDAL.RemoveObjects(this.dlvDAL.SelectedObjects);
        }

        private void tsbPrint_Click(object sender, EventArgs e)
        {
            // With no displayed rows there is nothing to print.
            if (this.dlvDAL.Items.Count == 0) return;

            // The window title, "Risultati", is passed along with the list view.
            it.Soldevia.FX.Windows.Forms.ListView.PrintListView.PrintObjectListView(this.dlvDAL, this.Text);
        }

        private void tsbGraphics_Click(object sender, EventArgs e)
        {
            // Like print and export, the chart needs at least one displayed row.
            if (this.dlvDAL.Items.Count == 0) return;

            // The chart form receives the list view itself and is shown modally, owned by this
            // window.
            Windows.Forms.Graphs.FormGraphGrid form = new Windows.Forms.Graphs.FormGraphGrid(this.dlvDAL);
            form.Owner = this;
            form.ShowDialog();
        }

        private void tsbExport_Click(object sender, EventArgs e)
        {
            // With no displayed rows there is nothing to export.
            if (this.dlvDAL.Items.Count == 0) return;


            // Cancelling the dialog leaves without writing anything.
            if (this.saveFileGrid.ShowDialog() != DialogResult.OK)
                return;

            // The format is chosen by the file name's ending: the last 3 characters "xls" select
            // Excel and the last 4 "html" select HTML. Any other ending writes nothing. The dialog
            // filter offers only these two.
            if (this.saveFileGrid.FileName.Substring(this.saveFileGrid.FileName.Length - 3).ToLower() == "xls")
            {
                Cursor.Current = Cursors.WaitCursor;
              
                // The cursor is reset only after the Excel export returns.
                it.Soldevia.FX.Windows.Forms.ListView.ListViewExport.ExportGridExcel(this.dlvDAL, true, "Ricerca Generica", saveFileGrid.FileName);

                Cursor.Current = Cursors.Default;
            }
            else if (this.saveFileGrid.FileName.Substring(this.saveFileGrid.FileName.Length - 4).ToLower() == "html")
            {
                Cursor.Current = Cursors.WaitCursor;

                // The HTML export receives only the list view and the chosen path.
                it.Soldevia.FX.Windows.Forms.ListView.ListViewExport.ExportGridHtml(this.dlvDAL, saveFileGrid.FileName);

                Cursor.Current = Cursors.Default;
            }
        }

        private void tsbRemoveSelected_Click(object sender, EventArgs e)
        {
            // Becomes true when at least one selected row has an edited ResultItem.
            bool ret=false;
            if (this.dlvDAL.SelectedObjects == null) return;
            if (this.dlvDAL.SelectedObjects.Count == 0) return;

            // One edited item is enough to ask once for the whole selection, so the loop stops at
            // the first.
            foreach (TaskResult it in this.dlvDAL.SelectedObjects)
            {
                // Same test as in tsbSave_Click, so the question is asked only when saving would
                // write something.
                if (it.ResultItem != null && it.ResultItem.EditEntity)
                {
                    ret = true;
                    break;
                }
            }
            if (ret)
            {
                if (ThmMessageBox.Show("SALVARE LE MODIFICHE EFFETTUATE?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // This saves every edited item in the list, not only the selected rows being
                    // removed.
                    this.tsbSave_Click(null, null);
                }
            }
            // Rows are only taken out of the view; nothing is deleted from the DB, whether the
            // user answered Yes or No.
            this.dlvDAL.RemoveObjects(this.dlvDAL.SelectedObjects);
        }

        /// <summary>
        /// Each displayed item is visited by index, so filtered-out rows keep their selection.
        /// </summary>
        private void tsbInvertSelection_Click(object sender, EventArgs e)
        {
            // Selection is flipped on each row that is an OLVListItem; other rows are left
            // unchanged.
            for (int i = 0; i < this.dlvDAL.Items.Count; i++)
            {
                OLVListItem l = this.dlvDAL.Items[i] as OLVListItem;
                if (l != null)
                    l.Selected = !l.Selected;
            }

        }



        /// <summary>
        /// Empties the binding, refreshes the counts, then gives the list view the emptied source,
        /// so no rows remain shown.
        /// </summary>
        private void btnFindSimple_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            this.bindingDAL.Clear();

            this.UpdateStatusLabel();
            this.dlvDAL.SetObjects(this.bindingDAL);

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Does the same as btnFindSimple_Click: both leave the list empty.
        /// </summary>
        private void btnFindAllField_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            this.bindingDAL.Clear();

            this.UpdateStatusLabel();
            this.dlvDAL.SetObjects(this.bindingDAL);

            Cursor.Current = Cursors.Default;
        }


        /// <summary>
        /// The clicked item argument is not used; the currently selected object is opened instead.
        /// </summary>
        private void dlvDAL_ItemDoubleClick(object item)
        {
            // tsbOpen_Click ignores its arguments, so nulls are passed.
            tsbOpen_Click(null, null);
        }

        private void dlvDAL_SelectedIndexChanged(object sender, EventArgs e)
        {
        }


        #region Form events

        private void _FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
        }


        #endregion

        /// <summary>
        /// Keeps the selected count in the status strip current as the user selects rows.
        /// </summary>
        private void dlvDAL_SelectionChanged(object sender, EventArgs e)
        {
            this.UpdateStatusLabel();
        }

        /// <summary>
        /// Only thmColItemLabel is marked Hyperlink, so this runs when an item label is clicked. It
        /// opens that row's item rather than the selection.
        /// </summary>
        private void dlvDAL_HyperlinkClicked(object sender, HyperlinkClickedEventArgs e)
        {
            // The row object is read from the clicked item, so this works whatever is selected.
            TaskResult l = e.Item.RowObject as TaskResult;
            IDalItem it = l.ResultItem;
            
            // Rows with no ResultItem have nothing to open.
            if (it == null) return;

            Form fm;
            // If the parent form is itself the MDI container it hosts the item form; otherwise its
            // MdiParent does.
            if (this.ParentForm == null)
                fm = (this.MdiParent == null ? this : this.MdiParent);
            else if (this.ParentForm.IsMdiContainer)
                fm = this.ParentForm;
            else
                fm = this.ParentForm.MdiParent;

            // The item form is chosen from the runtime type of the item, as in tsbOpen_Click.
            FormDalItemFactory.OpenItemForm(it.GetType(), it, fm, null);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Holds every TaskResult loaded or left after emptying; its Count is the "found in DB"
        /// figure.
        /// </summary>
        private System.Windows.Forms.BindingSource bindingDAL;
        private it.Soldevia.FX.Windows.Forms.ThmToolStrip thmToolStrip1;
        private System.Windows.Forms.ToolStripButton tsbSave;
        private System.Windows.Forms.ToolStripButton tsbOpen;
        private System.Windows.Forms.ToolStripButton tsbDelete;
        private System.Windows.Forms.ToolStripButton tsbPrint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbExport;
        private System.Windows.Forms.ToolStripButton tsbGraphics;
        private it.Soldevia.FX.Windows.Forms.ThmStatusStrip thmStatusStrip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbInvertSelection;
        private System.Windows.Forms.ToolStripButton tsbRemoveSelected;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        /// <summary>
        /// Its filter offers only Excel (*.xls) and HTML (*.html), the two endings tsbExport_Click
        /// recognises.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveFileGrid;
        /// <summary>
        /// Set in the designer to virtual mode with grouping off; LoadResults turns grouping on.
        /// </summary>
        private it.Soldevia.FX.Windows.Forms.ListView.ThmDataListView dlvDAL;
        /// <summary>
        /// Shows one count when all objects are displayed, or two when filtering hides some.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel lblTotali;
        private System.Windows.Forms.ToolStripStatusLabel lblSelected;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        /// <summary>
        /// The first column; it supplies the group key and is the column whose renderer the search
        /// updates by hand.
        /// </summary>
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColOwnerTask;
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColItemClassDescription;
        /// <summary>
        /// The only hyperlink column, and it widens to fill the free space of the list.
        /// </summary>
        private it.Soldevia.FX.Windows.Forms.ListView.OLVColumn thmColItemLabel;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the designer's component container, which owns bindingDAL, before the base form
        /// cleans up.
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
        /// Builds the toolbar with save, open, delete and their separator hidden. The status strip
        /// gets the filter icon, totals and selection labels in that order; the search box goes in
        /// later at index 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.thmToolStrip1 = new it.Soldevia.FX.Windows.Forms.ThmToolStrip();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.tsbOpen = new System.Windows.Forms.ToolStripButton();
            this.tsbDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbPrint = new System.Windows.Forms.ToolStripButton();
            this.tsbGraphics = new System.Windows.Forms.ToolStripButton();
            this.tsbExport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbInvertSelection = new System.Windows.Forms.ToolStripButton();
            this.tsbRemoveSelected = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.dlvDAL = new it.Soldevia.FX.Windows.Forms.ListView.ThmDataListView();
            this.thmColOwnerTask = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColItemClassDescription = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColItemLabel = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.bindingDAL = new System.Windows.Forms.BindingSource(this.components);
            this.thmStatusStrip1 = new it.Soldevia.FX.Windows.Forms.ThmStatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblTotali = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblSelected = new System.Windows.Forms.ToolStripStatusLabel();
            this.saveFileGrid = new System.Windows.Forms.SaveFileDialog();
            this.thmToolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dlvDAL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).BeginInit();
            this.thmStatusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // thmToolStrip1
            // 
            this.thmToolStrip1.AutoSize = false;
            this.thmToolStrip1.GripMargin = new System.Windows.Forms.Padding(2, 5, 5, 5);
            this.thmToolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.thmToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSave,
            this.tsbOpen,
            this.tsbDelete,
            this.toolStripSeparator2,
            this.tsbPrint,
            this.tsbGraphics,
            this.tsbExport,
            this.toolStripSeparator1,
            this.tsbInvertSelection,
            this.tsbRemoveSelected,
            this.toolStripSeparator3});
            this.thmToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.thmToolStrip1.Name = "thmToolStrip1";
            this.thmToolStrip1.Size = new System.Drawing.Size(724, 42);
            this.thmToolStrip1.TabIndex = 2;
            this.thmToolStrip1.TypeTheme = default(it.Soldevia.FX.Themes.Controls.ControlTypeTheme);
            this.thmToolStrip1.UserThemeElementName = null;
            // 
            // tsbSave
            // 
            this.tsbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSave.Image = global::it.Soldevia.FX.TORRITRA.Properties.Resources.Save_Record_48;
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(36, 39);
            this.tsbSave.Text = "SALVA LE MODIFICHE EFFETTUATE";
            this.tsbSave.Visible = false;
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // tsbOpen
            // 
            this.tsbOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOpen.Image = global::it.Soldevia.FX.TORRITRA.Properties.Resources.Open_Record_48;
            this.tsbOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOpen.Name = "tsbOpen";
            this.tsbOpen.Size = new System.Drawing.Size(36, 39);
            this.tsbOpen.Text = "APRI L'ELEMENTO SELEZIONATO";
            this.tsbOpen.Visible = false;
            this.tsbOpen.Click += new System.EventHandler(this.tsbOpen_Click);
            // 
            // tsbDelete
            // 
            this.tsbDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDelete.Image = global::it.Soldevia.FX.TORRITRA.Properties.Resources.Delete_Record_48;
            this.tsbDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDelete.Name = "tsbDelete";
            this.tsbDelete.Size = new System.Drawing.Size(36, 39);
            this.tsbDelete.Text = "ELIMINA LE RIGHE SELEZIONATE DAL DB";
            this.tsbDelete.Visible = false;
            this.tsbDelete.Click += new System.EventHandler(this.tsbDelete_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 42);
            this.toolStripSeparator2.Visible = false;
            // 
            // tsbPrint
            // 
            this.tsbPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPrint.Image = global::it.Soldevia.FX.TORRITRA.Properties.Resources.Printer_48;
            this.tsbPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPrint.Name = "tsbPrint";
            this.tsbPrint.Size = new System.Drawing.Size(36, 39);
            this.tsbPrint.Text = "STAMPA";
            this.tsbPrint.Click += new System.EventHandler(this.tsbPrint_Click);
            // 
            // tsbGraphics
            // 
            this.tsbGraphics.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbGraphics.Image = global::it.Soldevia.FX.TORRITRA.Properties.Resources.Report_48;
            this.tsbGraphics.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbGraphics.Name = "tsbGraphics";
            this.tsbGraphics.Size = new System.Drawing.Size(36, 39);
            this.tsbGraphics.Text = "CREA UN GRAFICO";
            this.tsbGraphics.Click += new System.EventHandler(this.tsbGraphics_Click);
            // 
            // tsbExport
            // 
            this.tsbExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbExport.Image = global::it.Soldevia.FX.TORRITRA.Properties.Resources.Export_Table_48;
            this.tsbExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExport.Name = "tsbExport";
            this.tsbExport.Size = new System.Drawing.Size(36, 39);
            this.tsbExport.Text = "ESPORTA I DATI";
            this.tsbExport.Click += new System.EventHandler(this.tsbExport_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 42);
            // 
            // tsbInvertSelection
            // 
            this.tsbInvertSelection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbInvertSelection.Image = global::it.Soldevia.FX.TORRITRA.Properties.Resources.Invert_Selection_48;
            this.tsbInvertSelection.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbInvertSelection.Name = "tsbInvertSelection";
            this.tsbInvertSelection.Size = new System.Drawing.Size(36, 39);
            this.tsbInvertSelection.Text = "INVERTI SELEZIONE";
            this.tsbInvertSelection.Click += new System.EventHandler(this.tsbInvertSelection_Click);
            // 
            // tsbRemoveSelected
            // 
            this.tsbRemoveSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRemoveSelected.Image = global::it.Soldevia.FX.TORRITRA.Properties.Resources.Remove_Row_48;
            this.tsbRemoveSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRemoveSelected.Name = "tsbRemoveSelected";
            this.tsbRemoveSelected.Size = new System.Drawing.Size(36, 39);
            this.tsbRemoveSelected.Text = "RIMUOVI LE RIGHE SELEZIONATE";
            this.tsbRemoveSelected.Click += new System.EventHandler(this.tsbRemoveSelected_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 42);
            // 
            // dlvDAL
            // 
            this.dlvDAL.AllColumns.Add(this.thmColOwnerTask);
            this.dlvDAL.AllColumns.Add(this.thmColItemClassDescription);
            this.dlvDAL.AllColumns.Add(this.thmColItemLabel);
            this.dlvDAL.AllowColumnReorder = true;
            this.dlvDAL.AlternateRowBackColor = System.Drawing.Color.FromArgb(229, 234, 236);
            this.dlvDAL.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dlvDAL.BackColor = System.Drawing.Color.FromArgb(245, 247, 248);
            this.dlvDAL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dlvDAL.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.thmColOwnerTask,
            this.thmColItemClassDescription,
            this.thmColItemLabel});
            this.dlvDAL.Cursor = System.Windows.Forms.Cursors.Default;
            this.dlvDAL.DataSourceHeader = this.bindingDAL;
            this.dlvDAL.FontSize = 9F;
            this.dlvDAL.ForeColor = System.Drawing.Color.Black;
            this.dlvDAL.FullRowSelect = true;
            this.dlvDAL.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.dlvDAL.HideSelection = false;
            this.dlvDAL.HighlightBackgroundColor = System.Drawing.Color.FromArgb(180, 196, 207);
            this.dlvDAL.HighlightForegroundColor = System.Drawing.Color.FromArgb(160, 38, 38);
            this.dlvDAL.Location = new System.Drawing.Point(2, 45);
            this.dlvDAL.Name = "dlvDAL";
            this.dlvDAL.ScrollPosition = 0;
            this.dlvDAL.SelectedColumnTint = System.Drawing.Color.FromArgb(20, 0, 255, 0);
            this.dlvDAL.ShowGroups = false;
            this.dlvDAL.ShowImagesOnSubItems = true;
            this.dlvDAL.ShowItemToolTips = true;
            this.dlvDAL.Size = new System.Drawing.Size(720, 369);
            this.dlvDAL.TabIndex = 0;
            this.dlvDAL.TintSortColumn = false;
            this.dlvDAL.UseCompatibleStateImageBehavior = false;
            this.dlvDAL.VirtualMode = true;
            this.dlvDAL.ItemDoubleClick += new it.Soldevia.FX.Windows.Forms.ListView.ItemDoubleClickEventHandler(this.dlvDAL_ItemDoubleClick);
            this.dlvDAL.SelectionChanged += new System.EventHandler(this.dlvDAL_SelectionChanged);
            this.dlvDAL.SelectedIndexChanged += new System.EventHandler(this.dlvDAL_SelectedIndexChanged);
            this.dlvDAL.HyperlinkClicked += new System.EventHandler<it.Soldevia.FX.Windows.Forms.ListView.HyperlinkClickedEventArgs>(this.dlvDAL_HyperlinkClicked);
            // 
            // thmColOwnerTask
            // 
            this.thmColOwnerTask.AspectName = "OwnerTask";
            this.thmColOwnerTask.IsFilter = false;
            this.thmColOwnerTask.Text = "Processo";
            this.thmColOwnerTask.Width = 120;
            // 
            // thmColItemClassDescription
            // 
            this.thmColItemClassDescription.AspectName = "ItemClassDescription";
            this.thmColItemClassDescription.IsEditable = false;
            this.thmColItemClassDescription.IsFilter = false;
            this.thmColItemClassDescription.Text = "Tipo di Elemento";
            this.thmColItemClassDescription.Width = 170;
            // 
            // thmColItemLabel
            // 
            this.thmColItemLabel.AspectName = "ItemLabel";
            this.thmColItemLabel.FillsFreeSpace = true;
            this.thmColItemLabel.Hyperlink = true;
            this.thmColItemLabel.IsEditable = false;
            this.thmColItemLabel.IsFilter = false;
            this.thmColItemLabel.Text = "Elemento";
            this.thmColItemLabel.Width = 200;
            // 
            // bindingDAL
            // 
            this.bindingDAL.DataSource = typeof(TaskResult);
            // 
            // thmStatusStrip1
            // 
            this.thmStatusStrip1.BackColor = System.Drawing.Color.Black;
            this.thmStatusStrip1.GripMargin = new System.Windows.Forms.Padding(5);
            this.thmStatusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.lblTotali,
            this.lblSelected});
            this.thmStatusStrip1.Location = new System.Drawing.Point(0, 417);
            this.thmStatusStrip1.Name = "thmStatusStrip1";
            this.thmStatusStrip1.Size = new System.Drawing.Size(724, 22);
            this.thmStatusStrip1.TabIndex = 6;
            this.thmStatusStrip1.Text = "thmStatusStrip1";
            this.thmStatusStrip1.TypeTheme = default(it.Soldevia.FX.Themes.Controls.ControlTypeTheme);
            this.thmStatusStrip1.UserThemeElementName = null;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.AutoSize = false;
            this.toolStripStatusLabel1.Image = global::it.Soldevia.FX.TORRITRA.Properties.Resources.Filter_16;
            this.toolStripStatusLabel1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(20, 17);
            // 
            // lblTotali
            // 
            this.lblTotali.Name = "lblTotali";
            this.lblTotali.Size = new System.Drawing.Size(0, 17);
            // 
            // lblSelected
            // 
            this.lblSelected.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblSelected.Name = "lblSelected";
            this.lblSelected.Size = new System.Drawing.Size(0, 17);
            // 
            // saveFileGrid
            // 
            this.saveFileGrid.Filter = "File Excel|*.xls|File HTML|*.html";
            // 
            // FormTaskResults
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(724, 439);
            this.Controls.Add(this.dlvDAL);
            this.Controls.Add(this.thmStatusStrip1);
            this.Controls.Add(this.thmToolStrip1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormTaskResults";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "<font color=\"#000000\" style=\"font-size: 10pt\">Risultati</font>";
            this.Text = "Risultati";
            this.TextHtml = "<font color=\"#000000\" style=\"font-size: 10pt\">Risultati</font>";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this._FormClosing);
            this.thmToolStrip1.ResumeLayout(false);
            this.thmToolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dlvDAL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).EndInit();
            this.thmStatusStrip1.ResumeLayout(false);
            this.thmStatusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
