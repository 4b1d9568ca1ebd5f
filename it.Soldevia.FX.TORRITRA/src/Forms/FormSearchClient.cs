/*
 * Shows client workstations found by a name search and lets the user filter, open, add, delete,
 * save, print, chart and export them. A search clears bindingDAL and the list, asks
 * Main.FindClient to refill bindingDAL from the txtNome text, then hands bindingDAL to dlvDAL; the
 * text box in the status strip then filters and highlights those rows, and UpdateStatusLabel
 * recounts after each change. Toolbar buttons and a process-wide keyboard hook (F2 to F9 and Print
 * Screen) call the same handlers. The constructor restores window bounds and column order from
 * "Name=value" entries in Settings and subscribes to the hook; _FormClosing unsubscribes and
 * writes both entries back. In selected mode the Select button or a double-click copies the
 * selection into SelectedItems and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.TORRITRA.Properties;
using it.Soldevia.FX.Utils;
using it.Soldevia.FX.Windows;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.Windows.Forms.Graphs;
using it.Soldevia.FX.Windows.Forms.ListView;
using it.Soldevia.FX.Windows.Forms.KeyActivities;
using System.Collections;
using System.ComponentModel;
using MessageBoxIcon = it.Soldevia.FX.Windows.Forms.MessageBoxIcon;

namespace it.Soldevia.FX.TORRITRA.Forms
{
    /// <summary>
    /// Search window for client workstations. It lists what Main.FindClient puts into bindingDAL,
    /// filters the list as you type, and in selected mode hands the chosen rows back to the caller
    /// through SelectedItems.
    /// </summary>
    public class FormSearchClient : Soldevia.FX.Windows.Forms.ThmFormToolbar, IFormSearchDalItem
    {
        /// <summary>
        /// Created in the constructor rather than the designer; its text is the live filter applied
        /// to dlvDAL on every change.
        /// </summary>
        private ToolStripTextBox txtSearch;
        /// <summary>
        /// Mirrors dlvDAL.MultiSelect; the MultiSelectedMode setter keeps the two in step.
        /// </summary>
        private bool mMultiSelectedMode = false;
        /// <summary>
        /// Empty until a selection is confirmed. btnSelectItems_Click assigns a new list each time,
        /// so a reference taken earlier does not see later selections.
        /// </summary>
        private List<IDalItem> mSelectedItems = new List<IDalItem>();
        /// <summary>
        /// Decides whether a double-click selects or opens, and whether the Select button is shown.
        /// </summary>
        private bool mSelectedMode = false;
        /// <summary>
        /// Created in InitializeComponent and owns bindingDAL, so disposing it also disposes the
        /// binding source.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Disposes the components container only when called from Dispose(), not from the
        /// finalizer.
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
        /// InitializeComponent must run first, because every later step reads designer controls:
        /// thmStatusStrip1, dlvDAL's columns and btnSelectItems.
        /// </summary>
        public FormSearchClient()
        {
            InitializeComponent();

            InitLanguage();

            txtSearch = new ToolStripTextBox();
            txtSearch.Size = new Size(180, 18);
            // Subscribed before any text is set, so each keystroke re-runs txtSearch_TextChanged
            // and the status recount.
            txtSearch.TextChanged += new EventHandler(txtSearch_TextChanged);
            txtSearch.Margin = new Padding(0, 2, 0, 2);
            // Index 1 puts the filter box just after the filter icon label and before the totals
            // labels.
            thmStatusStrip1.Items.Insert(1, txtSearch);

            // mSelectedMode starts false, so the SelectedMode setter would return early and never
            // lay out the controls. This call applies the non-select layout once.
            UpdateSelectState();

            // Holds each settings entry in turn. The same Name prefix test is used for both the
            // bounds and the column-order collections.
            string strKey;
            // Each entry has the form "<form name>=<rectangle>". If nothing has been saved, the
            // window is fitted to the MDI client area instead.
            if (Settings.Default.GridFormBounds != null)
            {
                // The loop does not stop at the first match. If several entries start with this
                // form's Name, the last one that parses sets the bounds.
                foreach (string strVal in Settings.Default.GridFormBounds)
                {
                    strKey = strVal;
                    // With Name "FormSearchClient" (16 characters), the value starts at index 17,
                    // right after the '=' sign.
                    if (strKey.StartsWith(this.Name))
                    {
                        // Name.Length + 1 skips the name and the '=' sign.
                        string strSize = strKey.Substring(this.Name.Length + 1);
                        try
                        {
                            // ConvertFromString parses the same text format that _FormClosing
                            // writes with ConvertToString on the same converter type.
                            RectangleConverter rc = new RectangleConverter();
                            // If the saved text does not parse, the designer bounds stay in place.
                            this.Bounds = (Rectangle)rc.ConvertFromString(strSize);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            else
            {
                // Rectangle.Empty here means there is no MDI client area to fit, and the designer
                // bounds stay in place.
                Rectangle rectMdiClient = Main.GetMdiClientRectangle();
                if (rectMdiClient != Rectangle.Empty)
                {
                    // Shrinks the MDI client rectangle on every side by the Main deltas so the
                    // form sits inside it.
                    rectMdiClient.Inflate(-Main.DeltaX_MdiClientForm, -Main.DeltaY_MdiClientForm);
                    // For example, a 1000×700 client area at (0,0) with deltas 10 and 8 gives
                    // bounds (10, 8, 980, 684).
                    this.Bounds = rectMdiClient;
                }
            }

            // Read independently of the bounds entry, so a saved column order is applied even when
            // the bounds came from the MDI fallback.
            if (Settings.Default.GridFormColumnOrder != null)
            {
                foreach (string strVal in Settings.Default.GridFormColumnOrder)
                {
                    strKey = strVal;
                    if (strKey.StartsWith(this.Name))
                    {
                        // Value is a comma-separated list of column names. Each column's position
                        // in the list becomes its DisplayIndex.
                        string strOrder = strKey.Substring(this.Name.Length + 1);
                        try
                        {
                            // Column Names are designer identifiers such as thmColDeviceName, so
                            // splitting on commas recovers them one by one.
                            string[] astrOrder = strOrder.Split(',');

                            // Position counter: the first name gets DisplayIndex 0, the second 1,
                            // and so on.
                            int i = 0;
                            foreach (string strColumnName in astrOrder)
                            {
                                // An unknown column name throws here. The catch below then stops
                                // the loop, so the later columns keep their designer order.
                                this.dlvDAL.Columns[strColumnName].DisplayIndex = i;
                                i++;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }

            // The keyboard hook is process-wide, so this handler is detached again in
            // _FormClosing.
            KeyboardHookManager.KeyUp += new KeyEventHandler(KeyboardHookManager_KeyUp);

            InitTreeListView();

            LoadReports();
        }

        private void SetupImageToolBarWhite()
        {
        }

        /// <summary>
        /// Runs for every key released anywhere in the process while this form stays subscribed.
        /// The sender passed on to the handlers is the hook's sender, not a toolbar button.
        /// </summary>
        void KeyboardHookManager_KeyUp(object sender, KeyEventArgs e)
        {
            // Every open form gets the hook's key events. Only the active window should react to
            // them.
            if (!this.IsWindowActive)
                return;

            switch (e.KeyCode)
            {
                case Keys.F2:
                    // The F-keys reach their handlers even when the designer hides the matching
                    // buttons; tsbNewItem, tsbPrint, tsbGraphics, tsbExport and btnOpenReport
                    // start invisible.
                    tsbSave_Click(sender, e);
                    break;
                case Keys.F3:
                    tsbOpen_Click(sender, e);
                    break;
                case Keys.F4:
                    tsbNewItem_Click(sender, e);
                    break;
                case Keys.F5:

                    // F5 alone runs the search again. Ctrl+F5 clears the search fields and empties
                    // the list.
                    if (!KeyboardHookListener.IsKeyDown(Keys.ControlKey))
                    {
                        // Same path as the search toolbar's ExecuteSearch event and Enter in
                        // txtNome.
                        this.thmSearchToolbar1_ExecuteSearch();
                    }
                    else
                    {
                        this.thmSearchToolbar1_ExecuteNewSearch();
                    }
                    break;
                case Keys.F6:
                    tsbDelete_Click(sender, e);
                    break;
                case Keys.F7:
                    tsbGraphics_Click(sender, e);
                    break;
                case Keys.F8:
                    tsbExport_Click(sender, e);
                    break;
                case Keys.F9:
                    btnOpenReport_Click(sender, e);
                    break;
                // Keys.Snapshot is the Print Screen key. The hook reports its release like any
                // other key.
                case Keys.Snapshot:
                    tsbPrint_Click(sender, e);
                    break;
            }
        }

        #region Init

        void InitTreeListView()
        {
        }

        private void InitLanguage()
        {
        }

        #endregion Init

        #region Search

        /// <summary>
        /// An empty box removes both the text filter and the highlight renderer. Any other text
        /// filters rows and highlights the matches.
        /// </summary>
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // Read once, so the filter, the default renderer and the first column's renderer all
            // use the same text.
            String filterValue = txtSearch.Text;

            TextMatchFilter filter = null;
            // A null or empty text leaves filter null. Each check below uses that null to choose
            // between clearing and applying.
            if (!String.IsNullOrEmpty(filterValue))
                filter = new TextMatchFilter(this.dlvDAL, filterValue);

            // A new HighlightTextRenderer is built on every keystroke that leaves text in the box.
            if (filter == null)
                this.dlvDAL.DefaultRenderer = null;
            else
                this.dlvDAL.DefaultRenderer = new HighlightTextRenderer(filterValue);

            // The first column may carry its own renderer instead of the default one. Updating its
            // TextToHighlight keeps that column's highlight in step with the others.
            HighlightTextRenderer renderer = this.dlvDAL.GetColumn(0).Renderer as HighlightTextRenderer;
            if (renderer != null)
                renderer.TextToHighlight = filterValue;

            // The filter is removed by type, so any TextMatchFilter previously added is dropped
            // when the box is emptied.
            if (filter == null)
                this.dlvDAL.RemoveModelFilter(typeof(TextMatchFilter));
            else
                this.dlvDAL.AddModelFilter(filter, true);

            // Runs after the filter change so the counts reflect the new set of visible rows.
            UpdateStatusLabel();
        }


        /// <summary>
        /// When the filter hides nothing, only the total is shown. Otherwise the database total and
        /// the filtered count are shown together.
        /// </summary>
        private void UpdateStatusLabel()
        {
            // Objects is null before any SetObjects call; that case is reported with a filtered
            // count of 0.
            IList col = this.dlvDAL.Objects as IList;

            if (col == null)
                lblTotali.Text = string.Format("Elementi Trovati nel DB: {0}, Totale elementi filtrati: {1}", this.bindingDAL.Count, 0);
            else
            {
                // Items.Count is the number of rows the list shows. For example, 50 objects and 50
                // shown rows give just "Elementi Trovati nel DB: 50".
                if (col.Count == this.dlvDAL.Items.Count)
                    lblTotali.Text = string.Format("Elementi Trovati nel DB: {0}", col.Count);
                else
                    lblTotali.Text = string.Format("Elementi Trovati nel DB: {0}, Totale Elementi Filtrati: {1}", this.bindingDAL.Count, col.Count);
            }

            // SelectedIndices counts the selected rows; this runs on every SelectionChanged as
            // well as after filtering and searching.
            lblSelected.Text = string.Format("Elementi Selezionati: {0}", this.dlvDAL.SelectedIndices.Count.ToString());
        }
        #endregion

        #region toolbar

        /// <summary>
        /// Saves every row in the list that has pending edits, not only the selected ones.
        /// </summary>
        private void tsbSave_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            // Each object is cast to IDalItem by the foreach, and EditEntity marks the ones with
            // pending edits. Items are saved one at a time, in list order.
            foreach (IDalItem oItem in (IList)this.dlvDAL.Objects)
            {
                if (oItem.EditEntity)
                    oItem.Save();
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// A modal search opens the item as a dialog and refreshes its row when it returns. A
        /// non-modal search opens a form and refreshes in OpenItemFormClosing.
        /// </summary>
        private void tsbOpen_Click(object sender, EventArgs e)
        {
            // Nothing selected, or a row that is not an IDalItem, ends the method with no message.
            if (this.dlvDAL.SelectedObject == null) return;
            if (!(this.dlvDAL.SelectedObject is IDalItem)) return;

            IDalItem oItem = (IDalItem)this.dlvDAL.SelectedObject;

            try
            {
                // Modal is true when this form was shown with ShowDialog. Only then is the item
                // opened as a blocking dialog.
                if (this.Modal)
                {
                    FormDalItemFactory.OpenItemFormDialog<IDalItem>(oItem, MdiParent == null ? Owner : MdiParent, false);
                    // The dialog has returned by this point, so the edited item's row is redrawn
                    // straight away.
                    dlvDAL.RefreshObject(oItem);
                }
                else
                {
                    // The item form is owned by the MDI parent when there is one, otherwise by
                    // this form's owner.
                    FormDalItemFactory.OpenItemForm(oItem.GetType(), oItem, MdiParent == null ? Owner : MdiParent, new FormClosingEventHandler(OpenItemFormClosing));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The list is refreshed only when the item form closed with OK.
        /// </summary>
        private void OpenItemFormClosing(object sender, FormClosingEventArgs e)
        {
            // The sender is the item form being closed, not this search form.
            Form frm = sender as Form;
            if (frm == null) return;

            if (frm.DialogResult != DialogResult.OK) return;

            // Only item forms implementing IFormDalItem trigger the repaint; other forms are
            // ignored.
            if (frm is IFormDalItem)
                this.dlvDAL.Refresh();
        }

        private void tsbNewItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The designer sets the binding source's DataSource to the Client type, and this
                // cast relies on it.
                Type type = (Type)this.bindingDAL.DataSource;
                if (this.Modal)
                {
                    // Only a non-null returned item is added to the binding source and the list.
                    IDalItem oDalItem = FormDalItemFactory.NewItemFormDialog(type, MdiParent == null ? Owner : MdiParent);

                    if (oDalItem != null)
                    {
                        // Added to both so that bindingDAL.Count, shown as the database total,
                        // includes the new row.
                        bindingDAL.Add(oDalItem);
                        dlvDAL.AddObject(oDalItem);
                    }
                }
                else
                {
                    // Returns at once. The new item reaches the list later, in NewItemFormClosing,
                    // if that form closes with OK.
                    FormDalItemFactory.NewItemForm(type, MdiParent == null ? Owner : MdiParent, new FormClosingEventHandler(NewItemFormClosing));
                }
            }
            catch
            {
            }
        }

        private void SetNomeForm(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Adds the new item to both the binding source and the list view, so the database total
        /// and the visible rows stay in step.
        /// </summary>
        private void NewItemFormClosing(object sender, FormClosingEventArgs e)
        {
            Form frm = sender as Form;
            if (frm == null) return;

            if (frm.DialogResult != DialogResult.OK) return;

            if (frm is IFormDalItem)
            {
                // CurrentItem is read twice, once for the binding source and once for the list
                // view.
                this.bindingDAL.Add(((IFormDalItem)frm).CurrentItem);
                this.dlvDAL.AddObject(((IFormDalItem)frm).CurrentItem);
            }
        }
        /// <summary>
        /// Deletes the selected rows from the database after confirmation, then removes them from
        /// the list. Null rows are skipped.
        /// </summary>
        private void tsbDelete_Click(object sender, EventArgs e)
        {
            if (dlvDAL.SelectedObjects == null) return;
            if (dlvDAL.SelectedObjects.Count == 0) return;
            // The box offers only Yes and No, so anything other than No goes on to delete.
            if (ThmMessageBox.Show("ELIMINARE DAL DB TUTTE LE RIGHE SELEZIONATE?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                return;

            // Delete runs on every selected item before any row leaves the list. An exception from
            // Delete leaves the loop and skips the removal below.
            foreach (IDalItem oItem in dlvDAL.SelectedObjects)
            {
                if (oItem == null)
                    continue;

                oItem.Delete();
            }

            // Only the list view is changed here, so bindingDAL.Count still includes the deleted
            // items until the next search.
            this.dlvDAL.RemoveObjects(this.dlvDAL.SelectedObjects);
        }

        private void tsbPrint_Click(object sender, EventArgs e)
        {
            if (this.dlvDAL.Items.Count == 0) return;

            // The form's caption is passed along with the list.
            PrintListView.PrintObjectListView(this.dlvDAL, Text);
        }

        private void tsbGraphics_Click(object sender, EventArgs e)
        {
            if (this.dlvDAL.Items.Count == 0) return;

            // The chart form is modal and owned by this form; ShowDialog blocks until it closes.
            FormGraphGrid frm = new FormGraphGrid(this.dlvDAL);
            frm.Owner = this;
            frm.ShowDialog();
        }

        private void tsbExport_Click(object sender, EventArgs e)
        {
            if (this.dlvDAL.Items.Count == 0) return;

            // saveFileGrid's filter offers *.xls and *.html. Cancelling ends the export.
            if (saveFileGrid.ShowDialog() != DialogResult.OK) return;

            // The format is chosen from the file extension: the last 3 characters "xls" mean Excel
            // and the last 4 "html" mean HTML. Any other name writes nothing.
            if (saveFileGrid.FileName.Substring(saveFileGrid.FileName.Length - 3).ToLower() == "xls")
            {
                // Reached for a name such as "clients.xls". "clients.html" fails this test, since
                // its last three characters are "tml", and goes to the branch below.
                Cursor.Current = Cursors.WaitCursor;
                ListViewExport.ExportGridExcel(dlvDAL, true, "Ricerca Generica", saveFileGrid.FileName);
                Cursor.Current = Cursors.Default;
            }
            else if (saveFileGrid.FileName.Substring(saveFileGrid.FileName.Length - 4).ToLower() == "html")
            {
                Cursor.Current = Cursors.WaitCursor;
                ListViewExport.ExportGridHtml(dlvDAL, saveFileGrid.FileName);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Removes the selected rows from the list only; nothing is deleted from the database. If
        /// any selected row has edits, the user is offered a save, and that save covers every
        /// edited row in the list.
        /// </summary>
        private void tsbRemoveSelected_Click(object sender, EventArgs e)
        {
            bool bToSave = false;
            if (dlvDAL.SelectedObjects == null) return;
            if (dlvDAL.SelectedObjects.Count == 0) return;

            // The scan stops at the first selected row with edits, because one is enough to ask
            // the question.
            foreach (IDalItem oItem in dlvDAL.SelectedObjects)
            {
                if (oItem.EditEntity)
                {
                    bToSave = true;
                    break;
                }
            }

            if (bToSave)
            {
                if (ThmMessageBox.Show("SALVARE LE MODIFICHE EFFETTUATE?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The null arguments are ignored, because tsbSave_Click uses neither sender
                    // nor e.
                    tsbSave_Click(null, null);
                }
            }

            // As in tsbDelete_Click, bindingDAL keeps the removed items, so the database total
            // does not drop.
            this.dlvDAL.RemoveObjects(this.dlvDAL.SelectedObjects);
        }

        private void tsbInvertSelection_Click(object sender, EventArgs e)
        {
            // Flips the selection of each visible row.
            for (int i = 0; i < this.dlvDAL.Items.Count; i++)
            {
                // Rows that are not OLVListItem are skipped, not cast.
                OLVListItem oLvItem = this.dlvDAL.Items[i] as OLVListItem;
                if (oLvItem != null) oLvItem.Selected = !oLvItem.Selected;
            }
        }

        #endregion

        #region thmSearchToolbar1

        /// <summary>
        /// Reloads from the database with the name typed in txtNome. Both the binding source and
        /// the list are cleared first so old rows do not stay behind.
        /// </summary>
        void thmSearchToolbar1_ExecuteSearch()
        {
            Cursor.Current = Cursors.WaitCursor;

            // Both stores are cleared first. Main.FindClient then fills bindingDAL, and SetObjects
            // gives that BindingSource to the list, so Objects is an IList that UpdateStatusLabel
            // can count.
            bindingDAL.Clear();
            dlvDAL.ClearObjects();
            Main.FindClient(bindingDAL, txtNome.Text);

            dlvDAL.SetObjects(bindingDAL);

            UpdateStatusLabel();

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Resets the search fields and empties the list without querying the database.
        /// </summary>
        void thmSearchToolbar1_ExecuteNewSearch()
        {
            Cursor.Current = Cursors.WaitCursor;

            // Only the binding source is cleared here. The list sees the emptied source when
            // SetObjects runs at the end.
            bindingDAL.Clear();

            // Holds the best focus candidate so far. It stays null only if every control in the
            // panel is a ThmHtmlLabel.
            Control oControlWithMinorTab = null;

            // Looks for the non-label control with the lowest TabIndex so focus can return to the
            // first search field.
            foreach (Control oControl in pnlSearchFields.Controls)
            {
                // With the designer controls, thmSearchToolbar1 (TabIndex 2) is taken first, the
                // label is skipped, and txtNome (TabIndex 0) replaces it. The strict ">" keeps the
                // first control found on a tie.
                if (oControlWithMinorTab == null && !(oControl is ThmHtmlLabel))
                    oControlWithMinorTab = oControl;
                else if (oControlWithMinorTab != null && oControlWithMinorTab.TabIndex > oControl.TabIndex && !(oControl is ThmHtmlLabel))
                    oControlWithMinorTab = oControl;

                // Only ThmTextBox and ThmComboBox values are reset; other control types keep their
                // state.
                if (oControl is ThmTextBox)
                {
                    oControl.Text = "";
                }
                else if (oControl is ThmComboBox)
                {
                    ((ThmComboBox)oControl).SelectedIndex = 0;
                    ((ThmComboBox)oControl).SelectedItem = null;
                }
            }

            if (oControlWithMinorTab != null)
                oControlWithMinorTab.Focus();

            UpdateStatusLabel();

            dlvDAL.SetObjects(bindingDAL);

            Cursor.Current = Cursors.Default;
        }
        #endregion

        #region dlvDAL
        /// <summary>
        /// In selected mode a double-click confirms the selection. Otherwise it opens the item.
        /// </summary>
        private void dlvDAL_ItemDoubleClick(object item)
        {
            if (mSelectedMode)
                btnSelectItems_Click(null, null);
            else
                tsbOpen_Click(null, null);
        }

        private void dlvDAL_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (dlvDAL.SelectedItem == null)
            {
            }
            else
            {
                if (((OLVListItem)dlvDAL.SelectedItem).RowObject == null)
                {
                    return;
                }
                IDalItem oItem = (IDalItem)((OLVListItem)dlvDAL.SelectedItem).RowObject;
            }
        }

        /// <summary>
        /// Offers to save pending edits, detaches the keyboard hook, then stores the window bounds
        /// and column order in the settings.
        /// </summary>
        private void _FormClosing(object sender, FormClosingEventArgs e)
        {
            // Checks every object in the list, not only the selected ones. The scan stops at the
            // first pending edit.
            bool bToSave = false;

            foreach (IDalItem oItem in (IList)this.dlvDAL.Objects)
            {
                if (oItem.EditEntity)
                {
                    bToSave = true;
                    break;
                }
            }

            if (bToSave)
            {
                if (ThmMessageBox.Show("SALVARE LE MODIFICHE EFFETTUATE?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    tsbSave_Click(null, null);
                }
            }

            // A new delegate instance removes the earlier one, because delegates compare equal
            // when they have the same target and method.
            KeyboardHookManager.KeyUp -= new KeyEventHandler(KeyboardHookManager_KeyUp);

            RectangleConverter rc = new RectangleConverter();
            // For example "FormSearchClient=" followed by the converter's text for the current
            // Bounds.
            string strValueBound = this.Name + "=" + rc.ConvertToString(this.Bounds);

            // i ends at the index of this form's entry. If there is none it equals Count; for
            // example, with 3 entries and no match, i = 3 > 2, so a new entry is added.
            int i = 0;
            string strKey;
            if (Settings.Default.GridFormBounds != null)
            {
                foreach (string strVal in Settings.Default.GridFormBounds)
                {
                    strKey = strVal;
                    if (strKey.StartsWith(this.Name))
                    {
                        break;
                    }

                    i++;
                }

                // i points at an existing entry, so it is overwritten in place; otherwise the new
                // entry is appended.
                if (i <= Settings.Default.GridFormBounds.Count - 1)
                    Settings.Default.GridFormBounds[i] = strValueBound;
                else
                    Settings.Default.GridFormBounds.Add(strValueBound);
            }
            else
            {
                Settings.Default.GridFormBounds = new System.Collections.Specialized.StringCollection();
                Settings.Default.GridFormBounds.Add(strValueBound);
            }

            string strColumnOrder = "";
            // Column names are written in AllColumns order, and the constructor reads the list
            // back as display positions.
            foreach (OLVColumn oCol in this.dlvDAL.AllColumns)
            {
                if (strColumnOrder == "")
                    strColumnOrder = oCol.Name;
                else
                    strColumnOrder = strColumnOrder + "," + oCol.Name;
            }
            // With the designer columns this gives
            // "FormSearchClient=thmColDeviceName,thmColIpAddress,...,thmColFtpUseDefaultProxy".
            strColumnOrder = this.Name + "=" + strColumnOrder;


            if (Settings.Default.GridFormColumnOrder != null)
            {
                // Reset because i still holds the index found in the bounds collection.
                i = 0;
                foreach (string strVal in Settings.Default.GridFormColumnOrder)
                {
                    strKey = strVal;
                    if (strKey.StartsWith(this.Name))
                    {
                        break;
                    }

                    i++;
                }
                if (i <= Settings.Default.GridFormColumnOrder.Count - 1)
                    Settings.Default.GridFormColumnOrder[i] = strColumnOrder;
                else
                    Settings.Default.GridFormColumnOrder.Add(strColumnOrder);
            }
            else
            {
                Settings.Default.GridFormColumnOrder = new System.Collections.Specialized.StringCollection();
                Settings.Default.GridFormColumnOrder.Add(strColumnOrder);
            }

            // Both entries are written to disk together here; the changes to the collections above
            // are kept only in memory until this call.
            Settings.Default.Save();
        }

        private void dlvDAL_SelectionChanged(object sender, EventArgs e)
        {
            // Selection changes only affect the "Elementi Selezionati" count, but the whole label
            // is rebuilt.
            UpdateStatusLabel();
        }

        private void dlvDAL_HyperlinkClicked(object sender, HyperlinkClickedEventArgs e)
        {
            // A row whose object is not an IDalItem is ignored.
            IDalItem oDalItem = e.Item.RowObject as IDalItem;

            if (oDalItem == null) return;

            // Opens the non-modal item form even when this search form is modal, and refreshes
            // through OpenItemFormClosing.
            FormDalItemFactory.OpenItemForm(oDalItem.GetType(), oDalItem, MdiParent == null ? Owner : MdiParent, new FormClosingEventHandler(OpenItemFormClosing));
        }

        #endregion

        /// <summary>
        /// Copies the selected rows into SelectedItems before closing. A modal caller also receives
        /// DialogResult.OK.
        /// </summary>
        private void btnSelectItems_Click(object sender, EventArgs e)
        {
            if (dlvDAL.SelectedObjects == null) return;
            if (dlvDAL.SelectedObjects.Count == 0) return;

            // A fresh list per confirmation, so rows from an earlier selection never carry over.
            mSelectedItems = new List<IDalItem>();
            foreach (IDalItem oItem1 in dlvDAL.SelectedObjects)
                mSelectedItems.Add(oItem1);

            // Only a non-empty copy closes the form. A non-modal caller reads SelectedItems after
            // the close, and DialogResult is left unchanged.
            if (mSelectedItems.Count > 0)
            {
                if (this.Modal)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                    this.Close();
            }
        }

        #region IFormSearchDalItem members

        /// <summary>
        /// Keeps the list view's MultiSelect in step with this flag.
        /// </summary>
        public bool MultiSelectedMode
        {
            get
            {
                return mMultiSelectedMode;
            }
            set
            {
                // Returns only when both the field and the list already match. For example, with
                // the field false and dlvDAL.MultiSelect true, setting false goes on and sets
                // MultiSelect to false.
                if (value == mMultiSelectedMode && value == dlvDAL.MultiSelect) return;
                mMultiSelectedMode = value;

                dlvDAL.MultiSelect = mMultiSelectedMode;
            }
        }

        public List<IDalItem> SelectedItems
        {
            get
            {
                // The same instance is returned until the next confirmed selection replaces it.
                return mSelectedItems;
            }
        }

        public bool SelectedMode
        {
            get
            {
                return mSelectedMode;
            }
            set
            {
                // Skips the relayout when the mode is unchanged; the constructor calls
                // UpdateSelectState directly for the initial layout.
                if (value == mSelectedMode) return;
                mSelectedMode = value;
                UpdateSelectState();
            }
        }

        /// <summary>
        /// In select mode the list ends 6 px above the button (for example Top 325 gives Height
        /// 319). Otherwise the panel stretches to 6 px above the status strip and the list reaches
        /// down to the hidden button's bottom (325 + 32 - 3 = 354).
        /// </summary>
        private void UpdateSelectState()
        {
            if (mSelectedMode)
            {
                btnSelectItems.Visible = true;
                // The expression reduces to btnSelectItems.Top - 6. With dlvDAL at Top 3 and the
                // button at 325, the list bottom lands at 322.
                dlvDAL.Height = panel1.Height - 6 - (panel1.Height - btnSelectItems.Top);
            }
            else
            {
                btnSelectItems.Visible = false;
                // Uses the status strip's top, so with the designer values the panel becomes 508 -
                // 135 - 6 = 367 high.
                panel1.Height = thmStatusStrip1.Top - panel1.Top - 6;
                dlvDAL.Height = btnSelectItems.Bottom - dlvDAL.Top;
            }
        }
        #endregion

        private void FormGridDAL_Resize(object sender, EventArgs e)
        {
            // Puts the button's right edge at the form's horizontal centre. For example, width 908
            // and button width 120 give Left 334.
            this.btnSelectItems.Left = this.Width / 2 - this.btnSelectItems.Width;
        }

        #region Report
        private void btnOpenReport_Click(object sender, EventArgs e)
        {
            ;
        }

        private void LoadReports()
        {
            ;
        }

        private void btnOpenReportItem_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The constructor depends on what is set up here: the status strip's item order, dlvDAL's
        /// column Names, and bindingDAL's DataSource type.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.thmToolStrip1 = new ThmToolStrip();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.tsbOpen = new System.Windows.Forms.ToolStripButton();
            this.tsbNewItem = new System.Windows.Forms.ToolStripButton();
            this.tsbDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbPrint = new System.Windows.Forms.ToolStripButton();
            this.tsbGraphics = new System.Windows.Forms.ToolStripButton();
            this.tsbExport = new System.Windows.Forms.ToolStripButton();
            this.btnOpenReport = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbInvertSelection = new System.Windows.Forms.ToolStripButton();
            this.tsbRemoveSelected = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.txtNome = new ThmTextBox();
            this.lblCognome = new ThmHtmlLabel();
            this.thmStatusStrip1 = new ThmStatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblTotali = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblSelected = new System.Windows.Forms.ToolStripStatusLabel();
            this.saveFileGrid = new System.Windows.Forms.SaveFileDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dlvDAL = new ThmTreeListView();
            this.thmColDeviceName = new OLVColumn();
            this.thmColIpAddress = new OLVColumn();
            this.thmColMacAddress = new OLVColumn();
            this.thmColLastLoginDate = new OLVColumn();
            this.thmColSoftwareVersion = new OLVColumn();
            this.thmColLastCheckUpdate = new OLVColumn();
            this.thmColUpdaterEnabled = new OLVColumn();
            this.thmColUpdaterTimer = new OLVColumn();
            this.thmColLanServer = new OLVColumn();
            this.thmColFtpServer = new OLVColumn();
            this.thmColFtpUseDefaultProxy = new OLVColumn();
            this.bindingDAL = new System.Windows.Forms.BindingSource(this.components);
            this.btnSelectItems = new ThmButtonStandard();
            this.pnlSearchFields = new ThmPanel();
            this.thmSearchToolbar1 = new ThmSearchToolbar();
            this.thmToolStrip1.SuspendLayout();
            this.thmStatusStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dlvDAL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).BeginInit();
            this.pnlSearchFields.SuspendLayout();
            this.SuspendLayout();
            // 
            // thmToolStrip1
            // 
            this.thmToolStrip1.GripMargin = new System.Windows.Forms.Padding(2, 5, 5, 5);
            this.thmToolStrip1.ImageScalingSize = new System.Drawing.Size(30, 30);
            this.thmToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSave,
            this.tsbOpen,
            this.tsbNewItem,
            this.tsbDelete,
            this.toolStripSeparator2,
            this.tsbPrint,
            this.tsbGraphics,
            this.tsbExport,
            this.btnOpenReport,
            this.toolStripSeparator1,
            this.tsbInvertSelection,
            this.tsbRemoveSelected,
            this.toolStripSeparator3});
            this.thmToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.thmToolStrip1.Name = "thmToolStrip1";
            this.thmToolStrip1.Size = new System.Drawing.Size(908, 37);
            this.thmToolStrip1.TabIndex = 2;
            this.thmToolStrip1.TypeTheme = it.Soldevia.FX.Themes.Controls.ControlTypeTheme.Default;
            this.thmToolStrip1.UserThemeElementName = null;
            // 
            // tsbSave
            // 
            this.tsbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSave.Image = Resources.Save_Record_48;
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(34, 34);
            this.tsbSave.Text = "SALVA LE MODIFICHE EFFETTUATE";
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // tsbOpen
            // 
            this.tsbOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOpen.Image = Resources.Open_Record_48;
            this.tsbOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOpen.Name = "tsbOpen";
            this.tsbOpen.Size = new System.Drawing.Size(34, 34);
            this.tsbOpen.Text = "APRI L'ELEMENTO SELEZIONATO";
            this.tsbOpen.Click += new System.EventHandler(this.tsbOpen_Click);
            // 
            // tsbNewItem
            // 
            this.tsbNewItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNewItem.Image = Resources.Add_Record_48;
            this.tsbNewItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNewItem.Name = "tsbNewItem";
            this.tsbNewItem.Size = new System.Drawing.Size(34, 34);
            this.tsbNewItem.Text = "AGGIUNGI UN NUOVO ELEMENTO";
            this.tsbNewItem.Visible = false;
            this.tsbNewItem.Click += new System.EventHandler(this.tsbNewItem_Click);
            // 
            // tsbDelete
            // 
            this.tsbDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDelete.Image = Resources.Delete_Record_48;
            this.tsbDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDelete.Name = "tsbDelete";
            this.tsbDelete.Size = new System.Drawing.Size(34, 34);
            this.tsbDelete.Text = "ELIMINA LE RIGHE SELEZIONATE DAL DB";
            this.tsbDelete.Click += new System.EventHandler(this.tsbDelete_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 37);
            this.toolStripSeparator2.Visible = false;
            // 
            // tsbPrint
            // 
            this.tsbPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPrint.Image = Resources.Printer_48;
            this.tsbPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPrint.Name = "tsbPrint";
            this.tsbPrint.Size = new System.Drawing.Size(34, 34);
            this.tsbPrint.Text = "STAMPA";
            this.tsbPrint.Visible = false;
            this.tsbPrint.Click += new System.EventHandler(this.tsbPrint_Click);
            // 
            // tsbGraphics
            // 
            this.tsbGraphics.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbGraphics.Image = Resources.Report_48;
            this.tsbGraphics.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbGraphics.Name = "tsbGraphics";
            this.tsbGraphics.Size = new System.Drawing.Size(34, 34);
            this.tsbGraphics.Text = "CREA UN GRAFICO";
            this.tsbGraphics.Visible = false;
            this.tsbGraphics.Click += new System.EventHandler(this.tsbGraphics_Click);
            // 
            // tsbExport
            // 
            this.tsbExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbExport.Image = Resources.Export_Table_48;
            this.tsbExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExport.Name = "tsbExport";
            this.tsbExport.Size = new System.Drawing.Size(34, 34);
            this.tsbExport.Text = "ESPORTA I DATI";
            this.tsbExport.Visible = false;
            this.tsbExport.Click += new System.EventHandler(this.tsbExport_Click);
            // 
            // btnOpenReport
            // 
            this.btnOpenReport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnOpenReport.Image = Resources.OpenReport;
            this.btnOpenReport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOpenReport.Name = "btnOpenReport";
            this.btnOpenReport.Size = new System.Drawing.Size(46, 34);
            this.btnOpenReport.Text = "Apri Report";
            this.btnOpenReport.Visible = false;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 37);
            // 
            // tsbInvertSelection
            // 
            this.tsbInvertSelection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbInvertSelection.Image = Resources.Invert_Selection_48;
            this.tsbInvertSelection.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbInvertSelection.Name = "tsbInvertSelection";
            this.tsbInvertSelection.Size = new System.Drawing.Size(34, 34);
            this.tsbInvertSelection.Text = "INVERTI SELEZIONE";
            this.tsbInvertSelection.Click += new System.EventHandler(this.tsbInvertSelection_Click);
            // 
            // tsbRemoveSelected
            // 
            this.tsbRemoveSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRemoveSelected.Image = Resources.Remove_Row_48;
            this.tsbRemoveSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRemoveSelected.Name = "tsbRemoveSelected";
            this.tsbRemoveSelected.Size = new System.Drawing.Size(34, 34);
            this.tsbRemoveSelected.Text = "RIMUOVI LE RIGHE SELEZIONATE";
            this.tsbRemoveSelected.Click += new System.EventHandler(this.tsbRemoveSelected_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 37);
            // 
            // txtNome
            // 
            this.txtNome.BackColor = System.Drawing.Color.Transparent;
            this.txtNome.ForeColor = System.Drawing.Color.Black;
            this.txtNome.Location = new System.Drawing.Point(72, 21);
            this.txtNome.Name = "txtNome";
            this.txtNome.PasswordChar = '\0';
            this.txtNome.Size = new System.Drawing.Size(166, 18);
            this.txtNome.TabIndex = 0;
            this.txtNome.TabStop = false;
            this.txtNome.TextBoxLabel = null;
            this.txtNome.UseAutomaticValidator = true;
            this.txtNome.EnterPress += new ThmTextBox.EnterPressEventHandler(this.thmSearchToolbar1_ExecuteSearch);
            // 
            // lblCognome
            // 
            this.lblCognome.BackColor = System.Drawing.Color.Transparent;
            this.lblCognome.Location = new System.Drawing.Point(12, 21);
            this.lblCognome.Name = "lblCognome";
            this.lblCognome.Size = new System.Drawing.Size(54, 20);
            this.lblCognome.TabIndex = 0;
            this.lblCognome.TabStop = false;
            this.lblCognome.Text = "Nome";
            // 
            // thmStatusStrip1
            // 
            this.thmStatusStrip1.BackColor = System.Drawing.Color.Black;
            this.thmStatusStrip1.GripMargin = new System.Windows.Forms.Padding(5);
            this.thmStatusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.lblTotali,
            this.lblSelected});
            this.thmStatusStrip1.Location = new System.Drawing.Point(0, 508);
            this.thmStatusStrip1.Name = "thmStatusStrip1";
            this.thmStatusStrip1.Size = new System.Drawing.Size(908, 22);
            this.thmStatusStrip1.TabIndex = 6;
            this.thmStatusStrip1.Text = "thmStatusStrip1";
            this.thmStatusStrip1.TypeTheme = it.Soldevia.FX.Themes.Controls.ControlTypeTheme.Default;
            this.thmStatusStrip1.UserThemeElementName = null;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.AutoSize = false;
            this.toolStripStatusLabel1.Image = Resources.Filter_16;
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
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.dlvDAL);
            this.panel1.Controls.Add(this.btnSelectItems);
            this.panel1.Location = new System.Drawing.Point(7, 135);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(896, 364);
            this.panel1.TabIndex = 8;
            // 
            // dlvDAL
            // 
            this.dlvDAL.AllColumns.Add(this.thmColDeviceName);
            this.dlvDAL.AllColumns.Add(this.thmColIpAddress);
            this.dlvDAL.AllColumns.Add(this.thmColMacAddress);
            this.dlvDAL.AllColumns.Add(this.thmColLastLoginDate);
            this.dlvDAL.AllColumns.Add(this.thmColSoftwareVersion);
            this.dlvDAL.AllColumns.Add(this.thmColLastCheckUpdate);
            this.dlvDAL.AllColumns.Add(this.thmColUpdaterEnabled);
            this.dlvDAL.AllColumns.Add(this.thmColUpdaterTimer);
            this.dlvDAL.AllColumns.Add(this.thmColLanServer);
            this.dlvDAL.AllColumns.Add(this.thmColFtpServer);
            this.dlvDAL.AllColumns.Add(this.thmColFtpUseDefaultProxy);
            this.dlvDAL.AllowColumnReorder = true;
            this.dlvDAL.AlternateRowBackColor = System.Drawing.Color.FromArgb(245, 247, 248);
            this.dlvDAL.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dlvDAL.BackColor = System.Drawing.Color.FromArgb(245, 247, 248);
            this.dlvDAL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dlvDAL.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.thmColDeviceName,
            this.thmColIpAddress,
            this.thmColMacAddress,
            this.thmColLastLoginDate,
            this.thmColSoftwareVersion,
            this.thmColLastCheckUpdate,
            this.thmColUpdaterEnabled,
            this.thmColUpdaterTimer,
            this.thmColLanServer,
            this.thmColFtpServer,
            this.thmColFtpUseDefaultProxy});
            this.dlvDAL.Cursor = System.Windows.Forms.Cursors.Default;
            this.dlvDAL.DataSourceHeader = this.bindingDAL;
            this.dlvDAL.FontSize = 9F;
            this.dlvDAL.ForeColor = System.Drawing.Color.Black;
            this.dlvDAL.FullRowSelect = true;
            this.dlvDAL.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.dlvDAL.HideSelection = false;
            this.dlvDAL.HighlightBackgroundColor = System.Drawing.Color.FromArgb(180, 196, 207);
            this.dlvDAL.HighlightForegroundColor = System.Drawing.Color.FromArgb(160, 38, 38);
            this.dlvDAL.Location = new System.Drawing.Point(3, 3);
            this.dlvDAL.Name = "dlvDAL";
            this.dlvDAL.OwnerDraw = true;
            this.dlvDAL.ScrollPosition = 0;
            this.dlvDAL.SelectedColumnTint = System.Drawing.Color.FromArgb(20, 0, 255, 0);
            this.dlvDAL.ShowGroups = false;
            this.dlvDAL.ShowImagesOnSubItems = true;
            this.dlvDAL.ShowItemToolTips = true;
            this.dlvDAL.Size = new System.Drawing.Size(889, 316);
            this.dlvDAL.TabIndex = 8;
            this.dlvDAL.TintSortColumn = false;
            this.dlvDAL.UseCompatibleStateImageBehavior = false;
            this.dlvDAL.VirtualMode = true;
            this.dlvDAL.ItemDoubleClick += new ItemDoubleClickEventHandler(this.dlvDAL_ItemDoubleClick);
            this.dlvDAL.SelectionChanged += new System.EventHandler(this.dlvDAL_SelectionChanged);
            this.dlvDAL.SelectedIndexChanged += new System.EventHandler(this.dlvDAL_SelectedIndexChanged);
            // 
            // thmColDeviceName
            // 
            this.thmColDeviceName.AspectName = "DeviceName";
            this.thmColDeviceName.IsEditable = false;
            this.thmColDeviceName.IsFilter = false;
            this.thmColDeviceName.Text = "Nome";
            this.thmColDeviceName.Width = 150;
            // 
            // thmColIpAddress
            // 
            this.thmColIpAddress.AspectName = "IpAddress";
            this.thmColIpAddress.IsEditable = false;
            this.thmColIpAddress.IsFilter = false;
            this.thmColIpAddress.Text = "Indirizzo IP";
            this.thmColIpAddress.Width = 100;
            // 
            // thmColMacAddress
            // 
            this.thmColMacAddress.AspectName = "MacAddress";
            this.thmColMacAddress.IsEditable = false;
            this.thmColMacAddress.IsFilter = false;
            this.thmColMacAddress.Text = "Mac Address";
            this.thmColMacAddress.Width = 100;
            // 
            // thmColLastLoginDate
            // 
            this.thmColLastLoginDate.AspectName = "LastLoginDate";
            this.thmColLastLoginDate.AspectToStringFormat = "{0:dd/MM/yyyy HH:mm}";
            this.thmColLastLoginDate.IsEditable = false;
            this.thmColLastLoginDate.IsFilter = false;
            this.thmColLastLoginDate.Text = "Data Ultimo Accesso";
            this.thmColLastLoginDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.thmColLastLoginDate.Width = 130;
            // 
            // thmColSoftwareVersion
            // 
            this.thmColSoftwareVersion.AspectName = "SoftwareVersion";
            this.thmColSoftwareVersion.IsEditable = false;
            this.thmColSoftwareVersion.IsFilter = false;
            this.thmColSoftwareVersion.Text = "Versione Installata";
            this.thmColSoftwareVersion.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.thmColSoftwareVersion.Width = 100;
            // 
            // thmColLastCheckUpdate
            // 
            this.thmColLastCheckUpdate.AspectName = "LastCheckUpdate";
            this.thmColLastCheckUpdate.AspectToStringFormat = "{0:dd/MM/yyyy HH:mm}";
            this.thmColLastCheckUpdate.IsEditable = false;
            this.thmColLastCheckUpdate.IsFilter = false;
            this.thmColLastCheckUpdate.Text = "Data Ultimo Controllo";
            this.thmColLastCheckUpdate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.thmColLastCheckUpdate.Width = 130;
            // 
            // thmColUpdaterEnabled
            // 
            this.thmColUpdaterEnabled.AspectName = "UpdaterEnabled";
            this.thmColUpdaterEnabled.CheckBoxes = true;
            this.thmColUpdaterEnabled.IsEditable = false;
            this.thmColUpdaterEnabled.IsFilter = false;
            this.thmColUpdaterEnabled.Text = "Abilita Aggiornamento FTP / LAN";
            this.thmColUpdaterEnabled.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.thmColUpdaterEnabled.Width = 100;
            // 
            // thmColUpdaterTimer
            // 
            this.thmColUpdaterTimer.AspectName = "UpdaterTimer";
            this.thmColUpdaterTimer.IsEditable = false;
            this.thmColUpdaterTimer.IsFilter = false;
            this.thmColUpdaterTimer.Text = "Intervallo Controllo (minuti)";
            this.thmColUpdaterTimer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.thmColUpdaterTimer.Width = 100;
            // 
            // thmColLanServer
            // 
            this.thmColLanServer.AspectName = "LanServerPath";
            this.thmColLanServer.IsEditable = false;
            this.thmColLanServer.IsFilter = false;
            this.thmColLanServer.Text = "Server Aggiornamenti LAN";
            this.thmColLanServer.Width = 300;
            // 
            // thmColFtpServer
            // 
            this.thmColFtpServer.AspectName = "FtpServerUrl";
            this.thmColFtpServer.IsEditable = false;
            this.thmColFtpServer.IsFilter = false;
            this.thmColFtpServer.Text = "Server Aggiornamenti FTP";
            this.thmColFtpServer.Width = 300;
            // 
            // thmColFtpUseDefaultProxy
            // 
            this.thmColFtpUseDefaultProxy.AspectName = "FtpUseDefaultProxy";
            this.thmColFtpUseDefaultProxy.CheckBoxes = true;
            this.thmColFtpUseDefaultProxy.IsEditable = false;
            this.thmColFtpUseDefaultProxy.IsFilter = false;
            this.thmColFtpUseDefaultProxy.Text = "FTP Default Proxy";
            this.thmColFtpUseDefaultProxy.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.thmColFtpUseDefaultProxy.Width = 80;
            // 
            // bindingDAL
            // 
            this.bindingDAL.DataSource = typeof(Client);
            // 
            // btnSelectItems
            // 
            this.btnSelectItems.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelectItems.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectItems.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSelectItems.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectItems.Kind = eButtonStandard.Ok;
            this.btnSelectItems.KindSize = eButtonStandardSize.Size16;
            this.btnSelectItems.Location = new System.Drawing.Point(0, 325);
            this.btnSelectItems.MaximumSize = new System.Drawing.Size(165, 36);
            this.btnSelectItems.Name = "btnSelectItems";
            this.btnSelectItems.Size = new System.Drawing.Size(120, 32);
            this.btnSelectItems.TabIndex = 7;
            this.btnSelectItems.Text = "Seleziona";
            this.btnSelectItems.UseVisualStyleBackColor = true;
            this.btnSelectItems.Click += new System.EventHandler(this.btnSelectItems_Click);
            // 
            // pnlSearchFields
            // 
            this.pnlSearchFields.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSearchFields.BackColor = System.Drawing.Color.Transparent;
            this.pnlSearchFields.Controls.Add(this.thmSearchToolbar1);
            this.pnlSearchFields.Controls.Add(this.lblCognome);
            this.pnlSearchFields.Controls.Add(this.txtNome);
            this.pnlSearchFields.Location = new System.Drawing.Point(6, 40);
            this.pnlSearchFields.Name = "pnlSearchFields";
            this.pnlSearchFields.Padding = new System.Windows.Forms.Padding(1);
            this.pnlSearchFields.Size = new System.Drawing.Size(896, 89);
            this.pnlSearchFields.TabIndex = 0;
            // 
            // thmSearchToolbar1
            // 
            this.thmSearchToolbar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.thmSearchToolbar1.ForeColorButton = System.Drawing.Color.FromArgb(98, 98, 98);
            this.thmSearchToolbar1.ForeColorSearch = System.Drawing.Color.FromArgb(150, 92, 111);
            this.thmSearchToolbar1.Location = new System.Drawing.Point(1, 58);
            this.thmSearchToolbar1.Name = "thmSearchToolbar1";
            this.thmSearchToolbar1.Size = new System.Drawing.Size(894, 30);
            this.thmSearchToolbar1.TabIndex = 2;
            this.thmSearchToolbar1.ExecuteSearch += new ThmSearchToolbar.ExecuteSearchEventHandler(this.thmSearchToolbar1_ExecuteSearch);
            this.thmSearchToolbar1.ExecuteNewSearch += new ThmSearchToolbar.ExecuteNewSearchEventHandler(this.thmSearchToolbar1_ExecuteNewSearch);
            // 
            // FormSearchClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(908, 530);
            this.Controls.Add(this.pnlSearchFields);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.thmStatusStrip1);
            this.Controls.Add(this.thmToolStrip1);
            this.MinimizeBox = false;
            this.Name = "FormSearchClient";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "Ricerca postazione client";
            this.Text = "Ricerca postazione client";
            this.TextHtml = "Ricerca postazione client";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this._FormClosing);
            this.Resize += new System.EventHandler(this.FormGridDAL_Resize);
            this.thmToolStrip1.ResumeLayout(false);
            this.thmToolStrip1.PerformLayout();
            this.thmStatusStrip1.ResumeLayout(false);
            this.thmStatusStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dlvDAL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).EndInit();
            this.pnlSearchFields.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Holds the search results, and its Count is the database total shown in lblTotali.
        /// </summary>
        private System.Windows.Forms.BindingSource bindingDAL;
        private ThmToolStrip thmToolStrip1;
        private System.Windows.Forms.ToolStripButton tsbSave;
        private System.Windows.Forms.ToolStripButton tsbOpen;
        private System.Windows.Forms.ToolStripButton tsbDelete;
        private System.Windows.Forms.ToolStripButton tsbPrint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbExport;
        private System.Windows.Forms.ToolStripButton tsbGraphics;
        /// <summary>
        /// Starts with the filter icon, lblTotali and lblSelected; the constructor inserts
        /// txtSearch at index 1.
        /// </summary>
        private ThmStatusStrip thmStatusStrip1;
        private System.Windows.Forms.ToolStripButton tsbNewItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbInvertSelection;
        private System.Windows.Forms.ToolStripButton tsbRemoveSelected;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        /// <summary>
        /// Its filter lists *.xls before *.html, the two extensions tsbExport_Click recognises.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveFileGrid;
        /// <summary>
        /// Text is set only by UpdateStatusLabel.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel lblTotali;
        /// <summary>
        /// Shows the selected-row count and is rewritten on every selection change.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel lblSelected;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        /// <summary>
        /// Hidden unless SelectedMode is true. Its Top and Bottom drive the list height in
        /// UpdateSelectState.
        /// </summary>
        private ThmButtonStandard btnSelectItems;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Enter here runs the search, and its text is the name passed to Main.FindClient.
        /// </summary>
        private ThmTextBox txtNome;
        private ThmHtmlLabel lblCognome;
        /// <summary>
        /// ExecuteNewSearch resets the text boxes and combo boxes inside this panel and moves focus
        /// to its lowest-TabIndex control.
        /// </summary>
        private ThmPanel pnlSearchFields;
        private ThmSearchToolbar thmSearchToolbar1;
        private System.Windows.Forms.ToolStripSplitButton btnOpenReport;
        /// <summary>
        /// Works in virtual mode; each column reads a Client property named by its AspectName.
        /// </summary>
        private ThmTreeListView dlvDAL;
        private OLVColumn thmColMacAddress;
        private OLVColumn thmColIpAddress;
        /// <summary>
        /// The Name of this and each other column field is the key stored in the column-order
        /// setting.
        /// </summary>
        private OLVColumn thmColDeviceName;
        private OLVColumn thmColLastLoginDate;
        private OLVColumn thmColSoftwareVersion;
        private OLVColumn thmColUpdaterEnabled;
        private OLVColumn thmColUpdaterTimer;
        private OLVColumn thmColLanServer;
        private OLVColumn thmColFtpServer;
        private OLVColumn thmColFtpUseDefaultProxy;
        private OLVColumn thmColLastCheckUpdate;

        #endregion
    }
}
