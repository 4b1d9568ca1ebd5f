/*
 * Shows the results of a global search in a list, with a detail panel for the selected item and
 * toolbar actions to save, open, delete, print, chart, export, invert the selection and remove
 * rows. The constructor restores the saved window bounds, stores the search text and calls
 * ExecuteSearch. ExecuteSearch fills bindingDAL through Program.GlobalSearch and hands it to
 * dlvDAL. Selection events refresh the status counts and the control shown in Panel2. Closing
 * offers to save edited items and writes the bounds back to the GridFormBounds setting as a
 * "Name=rectangle" entry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using it.Soldevia.FX.Windows.Forms;

using it.Soldevia.FX.DAL;
using it.Soldevia.FX.Windows.Forms.ListView;
using it.Soldevia.FX.Windows.Forms.Graphs;

namespace Nettuno2K {
    public partial class FormGlobalSearch : ThmForm {
        /// <summary>
        /// Set once in the constructor; it is both the query passed to Program.GlobalSearch and the
        /// text the renderers highlight.
        /// </summary>
        string _searchtext;

        public FormGlobalSearch(String searchtext) {
            InitializeComponent();
            
            // Entries are the "Name=rectangle" strings written by _FormClosing; the loop does not
            // break, so if several entries match, the last one that parses wins, and a failed
            // parse keeps the designer bounds.
            if (Properties.Settings.Default.GridFormBounds != null) {
                foreach (string item in Properties.Settings.Default.GridFormBounds) {
                    if (item.StartsWith(Name)) {
                        // For "FormGlobalSearch=10, 20, 644, 412" this yields "10, 20, 644, 412",
                        // which RectangleConverter turns into a Rectangle.
                        string value = item.Substring(Name.Length + 1); // `=` char

                        try {
                            RectangleConverter converter = new RectangleConverter();
                            Bounds = (Rectangle)converter.ConvertFromString(value);
                        } catch { }
                    }
                }
            }

            _searchtext = searchtext;
            // Registered before ExecuteSearch so the first column shows each item's ClassImage
            // from the very first fill.
            thmColClassDescription.ImageGetter = delegate(object row) { return ((IDalItem) row).ClassImage; };
            ExecuteSearch();
        }

        private void UpdateStatusLabel() {
            lblTotali.Text = String.Format("Elementi Trovati nel DB: {0}", bindingDAL.Count.ToString());
            lblSelected.Text = String.Format("Elementi Selezionati: {0}", dlvDAL.SelectedIndices.Count.ToString());
        }

        private void ExecuteSearch() {
            Cursor.Current = Cursors.WaitCursor;

            // Cleared first so each search replaces the previous results instead of appending to
            // them.
            bindingDAL.Clear();
            Program.GlobalSearch(bindingDAL, _searchtext);
            UpdateStatusLabel();
            
            // Update the list

            dlvDAL.SetObjects(bindingDAL);

            // The default renderer highlights the search text in every column; column 1
            // (Descrizione) is given its own renderer instance with the same text.
            dlvDAL.DefaultRenderer = new HighlightTextRenderer(_searchtext);
            HighlightTextRenderer f = new HighlightTextRenderer();
            f.TextToHighlight = _searchtext;
            dlvDAL.GetColumn(1).Renderer = f;
            
            Cursor.Current = Cursors.Default;
        }

        private void tsbSave_Click(object sender, EventArgs e) {
            Cursor.Current = Cursors.WaitCursor;

            // Walks every object in the list, not just the selection, and saves only those whose
            // EditEntity is true.
            foreach (IDalItem item in dlvDAL.Objects) {
                if (!item.EditEntity) continue;
                item.Save();
            }

            Cursor.Current = Cursors.Default;
        }

        private void tsbOpen_Click(object sender, EventArgs e) {
            // With no selection nothing opens; the item form is parented to the MDI parent when
            // there is one, otherwise to this form.
            if (dlvDAL.SelectedObject == null) return;

            IDalItem cWCE = (IDalItem)dlvDAL.SelectedObject;
            FormDalItemFactory.OpenItemForm(cWCE.GetType(), cWCE, MdiParent == null ? this : MdiParent, null);
        }

        private void tsbDelete_Click(object sender, EventArgs e) {
            // Deletes from the database only after the user confirms, skipping null entries, then
            // drops the same rows from the list.
            if (dlvDAL.SelectedObjects == null) return;
            if (dlvDAL.SelectedObjects.Count == 0) return;
            if (ThmMessageBox.Show("ELIMINARE DAL DB TUTTE LE RIGHE SELEZIONATE?",
                Application.ProductName, MessageBoxButtons.YesNo, it.Soldevia.FX.Windows.Forms.MessageBoxIcon.Question) == DialogResult.No) return;

            foreach (IDalItem item in dlvDAL.SelectedObjects) {
                if ((object) item == null) continue;
                item.Delete();
            }

            dlvDAL.RemoveObjects(dlvDAL.SelectedObjects);
        }

        private void tsbPrint_Click(object sender, EventArgs e) {
            // Print, chart and export all return at once on an empty list.
            if (dlvDAL.Items.Count == 0) return;
            
            PrintListView.PrintObjectListView(dlvDAL, this.Text);
        }

        private void tsbGraphics_Click(object sender, EventArgs e) {
            if (dlvDAL.Items.Count == 0) return;

            FormGraphGrid form = new it.Soldevia.FX.Windows.Forms.Graphs.FormGraphGrid(dlvDAL);
            form.MdiParent = this.MdiParent;
            form.Show();
        }

        private void tsbExport_Click(object sender, EventArgs e) {
            if (dlvDAL.Items.Count == 0) return;
            
            if (saveFileGrid.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
            
            // The format is chosen from the file name's tail, ignoring case: "a.XLS" ends in "xls"
            // and goes to Excel; "a.html" fails the 3-character test ("tml") and matches the
            // 4-character one; any other ending exports nothing.
            if (saveFileGrid.FileName.Substring(saveFileGrid.FileName.Length - 3).ToLower() == "xls")
            {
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
        /// Removes rows from the list only, never from the database; if any selected row is edited,
        /// the user is asked to save, and tsbSave_Click then saves every edited item in the list,
        /// not only the selected ones.
        /// </summary>
        private void tsbRemoveSelected_Click(object sender, EventArgs e) {
            bool modified = false;
            if (dlvDAL.SelectedObjects == null) return;
            if (dlvDAL.SelectedObjects.Count == 0) return;

            foreach (IDalItem item in dlvDAL.SelectedObjects) {
                if (item.EditEntity) {
                    modified = true;
                    break;
                }
            }

            if (modified) {
                if (ThmMessageBox.Show("SALVARE LE MODIFICHE EFFETTUATE?",
                    Application.ProductName, MessageBoxButtons.YesNo, it.Soldevia.FX.Windows.Forms.MessageBoxIcon.Information) == DialogResult.Yes) {
                    tsbSave_Click(null, null);
                }
            }

            dlvDAL.RemoveObjects(dlvDAL.SelectedObjects);
            UpdateStatusLabel();
        }

        private void tsbInvertSelection_Click(object sender, EventArgs e) {
            // Toggles each row's Selected flag; items that are not OLVListItem are left unchanged.
            for (int i = 0; i < dlvDAL.Items.Count; i++) {
                OLVListItem item = dlvDAL.Items[i] as OLVListItem;
                if (item != null) item.Selected = !item.Selected;
            }
        }

        /// <summary>
        /// A double-click behaves exactly like the Open button.
        /// </summary>
        private void dlvDAL_ItemDoubleClick(object item) {
            tsbOpen_Click(null, null);
        }

        private void _FormClosing(object sender, FormClosingEventArgs e) {
            // Same save prompt as tsbRemoveSelected_Click, applied to all rows, before the bounds
            // are stored.
            bool modified = false;

            foreach (IDalItem item in dlvDAL.Objects) {
                if (item.EditEntity) {
                    modified = true;
                    break;
                }
            }

            if (modified) {
                if (ThmMessageBox.Show("SALVARE LE MODIFICHE EFFETTUATE?",
                    Application.ProductName, MessageBoxButtons.YesNo, it.Soldevia.FX.Windows.Forms.MessageBoxIcon.Information) == DialogResult.Yes) {
                    tsbSave_Click(null, null);
                }
            }

            RectangleConverter converter = new RectangleConverter();
            string value = Name + "=" + converter.ConvertToString(this.Bounds);
            // Counts the entries before the first one that starts with Name; if none matches,
            // index ends equal to Count (e.g. 3 entries give index 3 > 2), so the value is
            // appended rather than replacing an entry.
            int index = 0;

            if (Properties.Settings.Default.GridFormBounds != null) {
                foreach (string item in Properties.Settings.Default.GridFormBounds) {
                    if (item.StartsWith(Name)) {
                        break; // value string already contains form name
                    }
                    index++;
                }

                if (index <= Properties.Settings.Default.GridFormBounds.Count - 1) Properties.Settings.Default.GridFormBounds[index] = value;
                else Properties.Settings.Default.GridFormBounds.Add(value);
            } else {
                // With no stored collection yet, a new one is created holding just this form's
                // entry.
                Properties.Settings.Default.GridFormBounds = new System.Collections.Specialized.StringCollection();
                Properties.Settings.Default.GridFormBounds.Add(value);
            }

            // Without Save the updated bounds would last only for this run.
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Panel2 holds at most one detail control; it is emptied when nothing is selected or the
        /// selected row carries no object.
        /// </summary>
        private void dlvDAL_SelectedIndexChanged(object sender, EventArgs e) {
            if (dlvDAL.SelectedItem == null) {
                thmSplitContainer1.Panel2.Controls.Clear();
            } else if ((dlvDAL.SelectedItem as OLVListItem).RowObject == null) {
                thmSplitContainer1.Panel2.Controls.Clear();
            } else {
                IDalItem sender_ = (IDalItem)(dlvDAL.SelectedItem as OLVListItem).RowObject;
                DalItemControl control;

                // Aggiorno solo se ho bisogno di un nuovo control
                if (thmSplitContainer1.Panel2.Controls.Count == 0) {
                    control = ControlDalItemFactory.GetRegisterControl(sender_.GetType());
                    control.Dock = DockStyle.Fill;
                    control.LoadItem(sender_);

                    thmSplitContainer1.Panel2.Controls.Add(control);
                } else {
                    // A control is requested from the factory every time; when the existing
                    // control has the same type it is reused with the new item and the new one is
                    // not added, otherwise the old one is replaced.
                    control = ControlDalItemFactory.GetRegisterControl(sender_.GetType());

                    if (thmSplitContainer1.Panel2.Controls[0].GetType() != control.GetType()) {
                        thmSplitContainer1.Panel2.Controls.RemoveAt(0);
                        control.Dock = DockStyle.Fill;
                        control.LoadItem(sender_);
                        thmSplitContainer1.Panel2.Controls.Add(control);
                    } else ((DalItemControl) thmSplitContainer1.Panel2.Controls[0]).LoadItem(sender_);
                }
            }
        }

        /// <summary>
        /// Keeps the selected count in the status bar current as the selection changes.
        /// </summary>
        private void dlvDAL_SelectionChanged(object sender, EventArgs e) {
            UpdateStatusLabel();
        }
    }
}
