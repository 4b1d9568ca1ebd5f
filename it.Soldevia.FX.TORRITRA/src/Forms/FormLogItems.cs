/*
 * Shows the current logger's entries in a virtual list view with a live text filter and a status
 * bar of counts. The constructor adds a search box, loads entries through LoadLog, then subscribes
 * to LogAdded and unsubscribes again on Disposed. New entries arrive through
 * FormLogItems_LogAdded, which moves to the UI thread before touching bindingDAL and the list.
 * Searches, selection changes and additions all finish in UpdateStatusLabel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.Attributes;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.TORRITRA.Properties;
using it.Soldevia.FX.Themes.Controls;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.Windows.Forms.ListView;

namespace it.Soldevia.FX.TORRITRA.Forms {
    public partial class FormLogItems : ThmForm {
        /// <summary>
        /// Built in code rather than in the designer.
        /// </summary>
        private ToolStripTextBox txtSearch;

        public FormLogItems() {
            InitializeComponent();

            // Inizializziamo la casella di ricerca 
            this.txtSearch = new ToolStripTextBox();
            this.txtSearch.Size = new System.Drawing.Size(180, 18);
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            this.txtSearch.Margin = new Padding(0, 2, 0, 2);
            // Index 1 puts the box after the filter icon label and before lblTotali.
            this.thmStatusStrip1.Items.Insert(1, this.txtSearch);
            this.LoadLog();
            LoggerManager.CurrentLogger().LogAdded += new it.Soldevia.FX.DAL.LoggerDAL.LogAddedEventHandler(FormLogItems_LogAdded);
            // Removal matches on target and method, so the new delegate detaches the handler added
            // above and the logger stops calling a disposed form.
            this.Disposed += delegate {
              LoggerManager.CurrentLogger().LogAdded -= new it.Soldevia.FX.DAL.LoggerDAL.LogAddedEventHandler(FormLogItems_LogAdded);
            };
        }

        /// <summary>
        /// On a non-UI thread it re-posts itself with BeginInvoke and returns; exceptions from
        /// BeginInvoke, such as a form without a handle, are swallowed.
        /// </summary>
        void FormLogItems_LogAdded(LogItem item) {
          if (this.InvokeRequired) {
            try {
              this.BeginInvoke(new MethodInvoker(delegate { this.FormLogItems_LogAdded(item); }));
            } catch {
              // in caso di errore non facciamo nulla
            }
            return;
          }
          // Inserting at 0 keeps bindingDAL newest-first, the same order LoadLog builds.
          this.bindingDAL.Insert(0, item);
          this.dlvDAL.AddObject(item);
          this.UpdateStatusLabel();
        }

        /// <summary>
        /// Walks Items from last to first and stops after adding the first ApplicationStop found.
        /// Example: [Start, Stop, A, B] adds B, A and Stop, and skips Start. With no stop, every
        /// item is loaded.
        /// </summary>
        private void LoadLog() {
          bindingDAL.Clear();
          // Load the records back to the last application stop
          for (int e = LoggerManager.CurrentLogger().Items.Count - 1; e >= 0; e--) {
            LogItem item = LoggerManager.CurrentLogger().Items[e];

            this.bindingDAL.Add(item);
            if (item.OperationType == LoggerOperationType.ApplicationStop) {
              break;
            }
          }

            // Column 0 is the Date column, so the list opens newest first.
            this.dlvDAL.SetObjects(this.bindingDAL);

            // resort at startup
            this.dlvDAL.Sort(this.dlvDAL.GetColumn(0), SortOrder.Descending);

            this.UpdateStatusLabel();
        }

        /// <summary>
        /// Empty text clears the renderer and removes the TextMatchFilter. Any other text installs
        /// a highlighter and a filter for that text.
        /// </summary>
        private void txtSearch_TextChanged(object sender, EventArgs e) {
          string searchText = this.txtSearch.Text;
          TextMatchFilter filter = null;
          if (!String.IsNullOrEmpty(searchText)){
            filter = new TextMatchFilter(this.dlvDAL, searchText);
          }
          if (filter == null)
            this.dlvDAL.DefaultRenderer = null;
          else
            this.dlvDAL.DefaultRenderer = new HighlightTextRenderer(searchText);

          // Some lists have renderers already installed
          HighlightTextRenderer r = this.dlvDAL.GetColumn(0).Renderer as HighlightTextRenderer;
          // A renderer already on column 0 gets the same text, or an empty one when the search is
          // cleared.
          if (r != null)
            r.TextToHighlight = searchText;

          if (filter == null)
            this.dlvDAL.RemoveModelFilter(typeof(TextMatchFilter));
          else
            this.dlvDAL.AddModelFilter(filter, true);

          this.UpdateStatusLabel();
        }

        private delegate void UpdateStatusLabelCallback();
        
        /// <summary>
        /// Uses a blocking Invoke from other threads, so the labels are set before the call
        /// returns; exceptions are swallowed.
        /// </summary>
        private void UpdateStatusLabel() {
          if (this.InvokeRequired) {
            UpdateStatusLabelCallback updateCallback = delegate {
              this.UpdateStatusLabel();
            };

            try {
              this.Invoke(updateCallback,
                new object[] { });

            } catch {
              // in caso di errore non facciamo nulla
            }
            return;
          }
        
          // When the model count equals the visible item count, only the total is shown. For
          // example, 12 visible of 50 uses the second format, with bindingDAL.Count and
          // currentModel.Count.
          IList currentModel = this.dlvDAL.Objects as IList;
          if (currentModel == null){
            this.lblTotali.Text = String.Format("Elementi Trovati nel DB: {0}, Totale elementi filtrati: {1}", 
              this.bindingDAL.Count, 0);
          }
          else {
              if (currentModel.Count == this.dlvDAL.Items.Count){
                  this.lblTotali.Text = String.Format("Elementi Trovati nel DB: {0}",
                    currentModel.Count);
              } else {
                this.lblTotali.Text = String.Format("Elementi Trovati nel DB: {0}, Totale Elementi Filtrati: {1}",
                    this.bindingDAL.Count, currentModel.Count);
              }
          }

          this.lblSelected.Text = String.Format("Elementi Selezionati: {0}", 
            this.dlvDAL.SelectedIndices.Count.ToString());
        }

        private void dlvDAL_ItemDoubleClick(object item) {
        }

        private void dlvDAL_SelectedIndexChanged(object sender, EventArgs e) {
        }

        private void _FormClosing(object sender, FormClosingEventArgs e) {
        }
        
        private void dlvDAL_SelectionChanged(object sender, EventArgs e) {
            this.UpdateStatusLabel();
        }

        /// <summary>
        /// Rows whose object isn't a LogItem are ignored.
        /// </summary>
        private void dlvDAL_HyperlinkClicked(object sender, HyperlinkClickedEventArgs e) {
            LogItem item = e.Item.RowObject as LogItem;
            if (item == null)
                return;
            LoggerManager.OpenDalItemLog(item);
        }

        private void dlvDAL_IsHyperlink(object sender, IsHyperlinkEventArgs e) {
            LogItem model = e.Model as LogItem;
            // A null Url keeps ClassLabel from acting as a link for items without a ClassID.
            if (model.ClassID == null) e.Url = null;
        }
    }
}
