/*
 * Lists the current project's points (position, depth, GPS and motion values) in a virtual list
 * view, lets the user narrow them by route or by typed text, and keeps a map highlight in step
 * with the row selection. Searches fill the list from the project's whole point collection, from
 * one route, or from a de-duplicated union of all route points, and the status strip is refreshed
 * after each change. Deleting points, a confirmed hydrometric-level run, or a save accepted while
 * removing rows sets the shared _EditData flag. That flag gates writing on save and drives the
 * save prompt on closing. Window bounds and column order are read in the constructor from per-form
 * "Name=value" setting entries and written back when the form closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

using it.Soldevia.FX.DAL;
using it.Soldevia.FX.Windows;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.Windows.Forms.ListView;
using it.Soldevia.FX.DAL.GeoFile.Kml;
using it.Soldevia.FX.Geo.Geometries;

namespace Nettuno2KBLL.Forms
{
    /// <summary>
    /// Mostra una lista gridview con i record presenti in un DataSet
    /// </summary>
    public class FormListPoints : ThmFormToolbar, IFormSearchDalItem
    {
        #region Form Designer vari

        /// <summary>
        /// Created in the constructor rather than the designer; each change of its text re-runs the
        /// text filter and the highlighting.
        /// </summary>
        private ToolStripTextBox txtSearch;
        /// <summary>
        /// Typed to PointN2K in the designer. It serves as the list's header source and, after a
        /// new search, as the empty data source.
        /// </summary>
        private BindingSource bindingDAL;

        private ThmToolStrip thmToolStrip1;
        private ToolStripButton tsbSave;
        private ToolStripButton tsbOpen;
        private ToolStripButton tsbDelete;
        private ToolStripButton tsbPrint;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbExport;
        private ToolStripButton tsbGraphics;
        private ThmStatusStrip thmStatusStrip1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsbInvertSelection;
        private ToolStripButton tsbRemoveSelected;
        private ToolStripSeparator toolStripSeparator3;
        private SaveFileDialog saveFileGrid;
        /// <summary>
        /// The virtual list holding the rows. Its Objects, SelectedObjects and Items are read by
        /// every toolbar action, and its column DisplayIndex values persist across sessions.
        /// </summary>
        private ThmDataListView dlvDAL;
        private ToolStripStatusLabel lblTotali;
        private ToolStripStatusLabel lblSelected;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ThmPanel pnlSearchFields;
        private ThmSearchToolbar thmSearchToolbar1;
        private OLVColumn thmColNumber;
        private OLVColumn thmColLatitude;
        private OLVColumn thmColLongitude;
        private OLVColumn thmColDepth;
        private OLVColumn thmColAltitude;
        private OLVColumn thmColUtcDate;
        private OLVColumn thmColDraft;
        private OLVColumn thmColRoll;
        private OLVColumn thmColPitch;
        private OLVColumn thmColHeading;
        private OLVColumn thmColHeave;
        /// <summary>
        /// Holds an empty string, then the project's Route objects, then a closing text entry. The
        /// search branches on the selected item's type and text.
        /// </summary>
        private ThmComboBox cmbRotte;
        private ThmHtmlLabel thmHtmlLabel1;
        private ToolStripSplitButton tsbProcedure;
        private ToolStripMenuItem tsiLivelloIdrometrico;
        private ToolStripButton tsbZoomSelect;
        private OLVColumn olvColumnX;
        private OLVColumn olvColumnY;
        private OLVColumn olvColumnZ;
        private OLVColumn olvColumn1;
        private OLVColumn olvColumn2;
        private OLVColumn thmColDepth2;
        private ToolStripButton tsbColorPoint;
        private ColorDialog colorDialog1;

        #endregion

        /// <summary>
        /// Set to true after a delete, a confirmed hydrometric-level run, or a save accepted in
        /// remove-selected. Nothing in this form sets it back to false, so after the first change
        /// every save writes and every close asks.
        /// </summary>
        private bool _EditData = false;
        /// <summary>
        /// Backing field for MultiSelectedMode, mirrored into the list's MultiSelect flag.
        /// </summary>
        private bool mMultiSelectedMode = false;
        /// <summary>
        /// Filled when a selection is confirmed and exposed through SelectedItems. Each confirm
        /// assigns a new list, so a reference taken earlier keeps its old contents.
        /// </summary>
        private List<IDalItem> mSelectedItems = new List<IDalItem>();
        /// <summary>
        /// When true, a row double-click confirms the selection instead of opening the detail form.
        /// </summary>
        private bool mSelectedMode = false;
        

        /// <summary>
        /// The order matters. InitializeComponent creates the status strip and the list before the
        /// search box is inserted and the columns are reordered, and the saved bounds and column
        /// order come last so they override the designer values.
        /// </summary>
        public FormListPoints()
        {
            InitializeComponent();
            txtSearch = new ToolStripTextBox();
            // A fixed size: Mono lays out an auto-sized text box of a status strip 0 pixels wide.
            txtSearch.AutoSize = false;
            txtSearch.Size = new Size(180, 18);
            // The handler runs on every keystroke, so the filter follows the text as it is typed.
            txtSearch.TextChanged += txtSearch_TextChanged;
            txtSearch.Margin = new Padding(0, 2, 0, 2);
            // Inserted at index 1, so the search box sits right after the filter icon label and
            // before the totals.
            thmStatusStrip1.Items.Insert(1, txtSearch);

            // LoadCombo reads Main.CurrentProject.Routes, so a project must already be loaded when
            // the form is built.
            InitLanguage();
            LoadCombo();
            UpdateSelectState();

            //Recupero la posizione e dimensione della griglia

            if (Properties.Settings.Default.GridFormBounds != null)
            {
                // The entries are scanned in full and each matching entry is applied in turn, so
                // with several matches the last one wins. StartsWith compares a prefix, so an
                // entry for any form whose name begins with this form's name also matches.
                string temp;
                // Each setting entry has the form "FormName=value". The Substring skips the name
                // plus the '=' character. A value that cannot be parsed is ignored, and the
                // designer bounds stay in effect.
                foreach (string SwapBounds in Properties.Settings.Default.GridFormBounds)
                {
                    temp = SwapBounds;
                    if (temp.StartsWith(this.Name))
                    {
                        temp = temp.Substring(this.Name.Length + 1);
                        try
                        {
                            RectangleConverter rec = new RectangleConverter();
                            this.Bounds = (Rectangle)rec.ConvertFromString(temp);
                        }
                        catch
                        {
                        }


                    }
                }
            }
            // Same "Name=value" scheme as the bounds. The value is a comma-separated list of
            // column names, so "A,B,C" gives column A DisplayIndex 0, B 1 and C 2.
            if (Properties.Settings.Default.GridFormColumnOrder != null)
            {
                string temp;
                foreach (string SwapColumnOrder in Properties.Settings.Default.GridFormColumnOrder)
                {
                    temp = SwapColumnOrder;
                    if (temp.StartsWith(this.Name))
                    {
                        temp = temp.Substring(this.Name.Length + 1);
                        try
                        {
                            // Names are in visual order, so each column's DisplayIndex is set to
                            // its position in the list. An unknown column name throws, and the
                            // catch leaves the remaining columns where they were.
                            string[] columns = temp.Split(',');
                            int i = 0;
                            foreach (string col in columns)
                            {
                                this.dlvDAL.Columns[col].DisplayIndex = i;
                                i++;
                            }

                        }
                        catch
                        {
                        }


                    }
                }
            }
        }

        /// <summary>
        /// Only the toolbar buttons, the route label and the title are localized. Status texts,
        /// prompts and column headers keep the Italian literals written in the code and the
        /// designer.
        /// </summary>
        private void InitLanguage()
        {
            tsbDelete.Text = Language.LanguageStrings.frmSearchGrid_tsbDelete;
            tsbExport.Text = Language.LanguageStrings.frmSearchGrid_tsbExport;
            tsbGraphics.Text = Language.LanguageStrings.frmSearchGrid_tsbGraphics;
            tsbInvertSelection.Text = Language.LanguageStrings.frmSearchGrid_tsbInvertSelection;
            tsbOpen.Text = Language.LanguageStrings.frmSearchGrid_tsbOpen;
            tsbPrint.Text = Language.LanguageStrings.frmSearchGrid_tsbPrint;
            tsbRemoveSelected.Text = Language.LanguageStrings.frmSearchGrid_tsbRemoveSelected;
            tsbSave.Text = Language.LanguageStrings.frmSearchGrid_tsbSave;
            tsbZoomSelect.Text = Language.LanguageStrings.frmSearchGrid_tsbZoomRecord;
            tsbProcedure.Text = Language.LanguageStrings.FormListPoint_tsbProcedure;

            thmHtmlLabel1.Text = Language.LanguageStrings.FormListPoint_thmHtmlLabel1;

            this.Text = Language.LanguageStrings.FormListPoint_Text;
            TextHtml = Language.LanguageStrings.FormListPoint_Text;
        }

        /// <summary>
        /// Clearing first lets the combo be rebuilt without duplicate entries.
        /// </summary>
        private void LoadCombo()
        {
            cmbRotte.Items.Clear();
            // The empty first entry shows all project points in a search. "Tutte le rotte" at the
            // end shows the union of all route points. Any other item is a single Route.
            cmbRotte.Items.Add("");
            foreach (Route item in Main.CurrentProject.Routes)
                cmbRotte.Items.Add(item);

            cmbRotte.Items.Add("Tutte le rotte");
        }

        /// <summary>
        /// Shows every project point regardless of the combo, so the combo choice and the rows can
        /// differ until the next search.
        /// </summary>
        public void LoadPoints()
        {
            
            Cursor.Current = Cursors.WaitCursor;
            dlvDAL.SetObjects(Main.CurrentProject.N2K.Points);
            UpdateStatusLabel();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Called on every change of the search box. It sets the renderer and the highlight first,
        /// then the model filter, and refreshes the status label last.
        /// </summary>
        void txtSearch_TextChanged(object sender, EventArgs e)
        {
            string txtForFilter = txtSearch.Text;

            TextMatchFilter filter = null;
            // An empty text removes the filter and the highlighting. Any other text both filters
            // and highlights the rows.
            if (!String.IsNullOrEmpty(txtForFilter))
                filter = new TextMatchFilter(dlvDAL, txtForFilter);
            
            if (filter == null)
                dlvDAL.DefaultRenderer = null;
            else
                dlvDAL.DefaultRenderer = new HighlightTextRenderer(txtForFilter);

            // Column 0 may carry its own highlight renderer, so its text is kept in step with the
            // search box.
            HighlightTextRenderer renderer = dlvDAL.GetColumn(0).Renderer as HighlightTextRenderer;
            if (renderer != null)
                renderer.TextToHighlight = txtForFilter;

            if (filter == null)
                dlvDAL.RemoveModelFilter(typeof(TextMatchFilter));
            else
                dlvDAL.AddModelFilter(filter, true);

            UpdateStatusLabel();
        }

        /// <summary>
        /// For example, with 500 project points and 120 objects in the list, the label reads "Punti
        /// registrati: 500, Totale Elementi Filtrati: 120". With 500 objects it reads only "Punti
        /// registrati: 500". The selected count comes from SelectedIndices.
        /// </summary>
        private void UpdateStatusLabel()
        {
            // Objects is null before any SetObjects call. In that case zero filtered items are
            // reported.
            IList li = dlvDAL.Objects as IList;
            if (li == null)
                lblTotali.Text = String.Format("Punti registrati: {0}, Totale elementi filtrati: {1}", Main.CurrentProject.N2K.Points.Count, 0);
            else
            {
                // When the shown count equals the project count, the list is treated as unfiltered
                // and only the total is printed.
                if (li.Count == Main.CurrentProject.N2K.Points.Count)
                    lblTotali.Text = String.Format("Punti registrati: {0}", Main.CurrentProject.N2K.Points.Count);
                else
                    lblTotali.Text = String.Format("Punti registrati: {0}, Totale Elementi Filtrati: {1}", Main.CurrentProject.N2K.Points.Count, li.Count);
            }

            lblSelected.Text = String.Format("Elementi Selezionati: {0}", dlvDAL.SelectedIndices.Count.ToString());
        }

        /// <summary>
        /// Writes the project's whole point collection through WriteAllPoints, not just the rows
        /// shown. Remove-selected and the closing handler also call it directly with null
        /// arguments, which it does not read.
        /// </summary>
        private void tsbSave_Click(object sender, EventArgs e)
        {
            // Points are written only after a delete, a confirmed hydrometric-level run or a save
            // accepted on removing rows has set _EditData.
            if (!_EditData)
                return;

            Cursor.Current = Cursors.WaitCursor;
            Main.CurrentProject.N2K.WriteAllPoints();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The button is hidden in the designer, so this runs mainly through a double-click outside
        /// selection mode. The detail form is owned by the MDI parent when there is one, otherwise
        /// by this form's Owner, and OpenItemFormClosing is passed as its closing callback.
        /// </summary>
        private void tsbOpen_Click(object sender, EventArgs e)
        {
            if (dlvDAL.SelectedObject == null)
                return;

            if (!(this.dlvDAL.SelectedObject is it.Soldevia.FX.DAL.IDalItem))
                return;

            IDalItem item = (IDalItem)this.dlvDAL.SelectedObject;

            FormDalItemFactory.OpenItemForm(item.GetType(), item,
                                            (MdiParent == null ? Owner : MdiParent),
                                            OpenItemFormClosing);
        }
        /// <summary>
        /// The list is redrawn only when the detail form closed with OK and implements
        /// IFormDalItem, so a cancelled edit leaves the rows as shown.
        /// </summary>
        private void OpenItemFormClosing(object sender, FormClosingEventArgs e)
        {
            Form form = sender as Form;
            if (form == null)
                return;

            if (form.DialogResult != DialogResult.OK)
                return;

            if (form is IFormDalItem)
                dlvDAL.Refresh();
        }

        /// <summary>
        /// Needs a non-empty selection and a Yes answer; answering No returns before anything
        /// changes.
        /// </summary>
        private void tsbDelete_Click(object sender, EventArgs e)
        {
            if (dlvDAL.SelectedObjects == null)
                return;

            if (dlvDAL.SelectedObjects.Count == 0)
                return;
  
            
            if (ThmMessageBox.Show(@"ELIMINARE TUTTI I PUNTI SELEZIONATI?", Application.ProductName,
                        MessageBoxButtons.YesNo, it.Soldevia.FX.Windows.Forms.MessageBoxIcon.Question) == DialogResult.No)
                return;

            // Points are removed from the project collection first and then from the list. They
            // reach storage only on the next save.
            foreach (PointN2K item in dlvDAL.SelectedObjects)
            {
                if (item == null)
                    continue;
                
                // Each point also loses its map view, so the map stays in step with the project
                // collection before the rows leave the list.
                Main.CurrentProject.N2K.Points.Remove(item);
                RendererN2KObjects.RemoveBatimetricPointView(item);
            }
            // All selected rows go in one call after the loop, and _EditData then enables the next
            // save.
            dlvDAL.RemoveObjects(dlvDAL.SelectedObjects);
            _EditData = true;
        }

        /// <summary>
        /// Prints the rows currently in the list, with the form's title as heading. An empty list
        /// prints nothing.
        /// </summary>
        private void tsbPrint_Click(object sender, EventArgs e)
        {
            if (dlvDAL.Items.Count == 0)
                return;

            PrintListView.PrintObjectListView(dlvDAL, Text);
        }

        private void tsbGraphics_Click(object sender, EventArgs e)
        {

            if (dlvDAL.Items.Count == 0)
                return;

            // For example, with 200 rows and 3 selected, 3 points are graphed. With 1 or 0
            // selected, all 200 are graphed.
            List<PointN2K> listPoints = new List<PointN2K>();
            
            // With two or more rows selected, only those rows are graphed. With one or none
            // selected, every row in the list is graphed.
            if (dlvDAL.SelectedObjects != null && dlvDAL.SelectedObjects.Count > 1)
            {
                foreach (PointN2K bp in dlvDAL.SelectedObjects)
                {
                    listPoints.Add(bp);
                }
            }
            else
            {
                foreach (PointN2K bp in dlvDAL.Objects)
                {
                    listPoints.Add(bp);
                }
            }

            Cursor.Current = Cursors.WaitCursor;
            // The graph form is owned by the MDI parent and shown modeless, so several graphs can
            // stay open. Its points are loaded before Show.
            FormRouteGraph frmNewGraph = new FormRouteGraph();
            frmNewGraph.Owner = this.MdiParent;
            frmNewGraph.LoadPoints(listPoints);
            Cursor.Current = Cursors.Default;
            frmNewGraph.Show();
        }

        private void tsbExport_Click(object sender, EventArgs e)
        {

            if (dlvDAL.Items.Count == 0)
                return;

            // After the dialog, the format is chosen by FilterIndex for the semicolon format and
            // by the file name's ending for the rest. For example, "punti.xls" takes the Excel
            // branch and "punti.html" the HTML branch. A name with none of the four endings writes
            // nothing.
            if (saveFileGrid.ShowDialog() != DialogResult.OK)
                return;

            // FilterIndex is 1-based, and index 2 is the "File Leonardo" entry. It shares the
            // *.csv extension with plain CSV, so the extension alone cannot tell the two apart.
            // That is why the filter index is checked before any extension test.
            if (saveFileGrid.FilterIndex == 2)
            {
                Cursor.Current = Cursors.WaitCursor;
                ExportGridLeonardo(dlvDAL, saveFileGrid.FileName);
                Cursor.Current = Cursors.Default;
            }
            else if (saveFileGrid.FileName.Substring(saveFileGrid.FileName.Length - 3).ToLower() == "xls")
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
            else if (saveFileGrid.FileName.Substring(saveFileGrid.FileName.Length - 3).ToLower() == "csv")
            {
                Cursor.Current = Cursors.WaitCursor;
                ListViewExport.ExportGridCSV(dlvDAL, saveFileGrid.FileName);
                Cursor.Current = Cursors.Default;
            }
            else if (saveFileGrid.FileName.Substring(saveFileGrid.FileName.Length - 3).ToLower() == "kml")
            {
                Cursor.Current = Cursors.WaitCursor;
                ExportGridKML(saveFileGrid.FileName);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Writes one header line and then one line per visible row, in the list's current display
        /// order. Fields are separated by ';'. Any existing file is deleted first, so the append
        /// flag below always starts from an empty file.
        /// </summary>
        public static void ExportGridLeonardo(ThmDataListView datagridview, string filename)
        {
            // Deleting first matters because the writer below opens in append mode. Without the
            // delete, a re-export would add to the old file.
            if (File.Exists(filename))
                File.Delete(filename);

            // Encoding.Unicode writes UTF-16 with a byte-order mark, not UTF-8.
            StreamWriter _file = new StreamWriter(filename, true, Encoding.Unicode);

            // The header lists the four fields in the same order as each data line: point number,
            // longitude, latitude, then the derived height.
            string _line = "ID_PUNTO;LONGITUDINE;LATITUDINE;QUOTA";
            _file.WriteLine(_line);
            for (int i = 0; i < datagridview.Items.Count; ++i)
            {
                OLVListItem dtgRow = datagridview.Items[i] as OLVListItem;
                // Every row object must be a PointN2K, or the cast throws InvalidCastException.
                PointN2K p = (PointN2K)dtgRow.RowObject;
                
                // The last field is Altitude minus Depth with three decimals. For example,
                // Altitude 12.5 and Depth 3.2 give "9.300". The N formats follow the current
                // culture, so the decimal and group separators change with the machine's regional
                // settings.
                _line = p.Number.ToString() + ";" + string.Format("{0:N8}", p.Longitude) + ";" + string.Format("{0:N8}", p.Latitude) + ";" + string.Format("{0:N3}", (p.Altitude - p.Depth));

                _file.WriteLine(_line);
            }

            _file.Close();
        }

        /// <summary>
        /// Builds a KML document with two folders: the project's points, then its routes as line
        /// strings. It saves the document and opens the file with its associated program.
        /// </summary>
        private void ExportGridKML(string fileName)
        {
            Cursor.Current = Cursors.WaitCursor;
            Kml21Type doc = new Kml21Type();

            FileInfo fi = new FileInfo(fileName);
            // Holds the selected rows when any are selected, otherwise all objects.
            IEnumerable list = (dlvDAL.SelectedObjects.Count == 0 ? dlvDAL.Objects : dlvDAL.SelectedObjects);

            // The KML document is named after the file name with its extension, for example
            // "punti.kml", and the points folder after the project.
            DocumentType dt = new DocumentType() { name = fi.Name };
            FolderType ft = new FolderType() { name = Main.CurrentProject.Name, open = true };
            // Exactly two slots. Slot 0 is the points folder and slot 1 the routes folder, which
            // is filled further down.
            dt.Items1 = new FeatureType[2];
            dt.Items1[0] = ft;
            doc.Item = dt;

            // A '.' decimal separator is forced so coordinates are culture-independent, as KML
            // requires. The custom pattern below gives at least one and at most thirteen decimals,
            // so 9.1 prints as "9.1" and 9 as "9.0".
            NumberFormatInfo my = new NumberFormatInfo();
            my.NumberDecimalSeparator = ".";
            // NumberDecimalDigits affects only standard N and F formats. The custom patterns used
            // below fix their own decimals, so only the separator takes effect there.
            my.NumberDecimalDigits = 18;

            List<PlacemarkType> listP = new List<PlacemarkType>();
            // Every row currently shown in the list is exported, in display order.
            for (int i = 0; i < dlvDAL.Items.Count; ++i)
            {
                PointN2K p = (PointN2K)((OLVListItem)dlvDAL.Items[i]).RowObject;

                PlacemarkType pl = new PlacemarkType();

                // The placemark id is the point's ID and its label is its Number. The description
                // uses the current culture, unlike the coordinates, so its decimal separator
                // follows the machine's settings.
                pl.id = p.ID.ToString();
                pl.name = p.Number.ToString();
                pl.description = string.Format("Prof. {0:N3} - Data {1}", p.Depth, p.UtcDate.ToShortDateString() + " " + p.UtcDate.ToShortTimeString());

                PointType pt = new PointType();
                // KML coordinate order is longitude, latitude, altitude, separated by commas with
                // no spaces.
                pt.coordinates = p.Longitude.ToString("0.0############", my) + "," + p.Latitude.ToString("0.0############", my) + "," +
                                 p.Altitude.ToString("0.0###", my);
                // For example, longitude 9.1, latitude 45.25 and altitude 12 give
                // "9.1,45.25,12.0". Altitude keeps at most four decimals.
                pl.Item1 = pt;

                listP.Add(pl);
            }

            ft.Items1 = listP.ToArray();

            // The second folder holds one line-string placemark per route and fills the slot left
            // open above.
            List<PlacemarkType> listR = new List<PlacemarkType>();

            FolderType ftRoute = new FolderType() { name = Main.CurrentProject.Name + " [Rotte]", open = true};
            dt.Items1[1] = ftRoute;

            // Every project route is exported, whatever the filter or selection in the list.
            foreach (Route route in Main.CurrentProject.Routes)
            {
                PlacemarkType pl = new PlacemarkType();

                pl.id = route.Id.ToString();
                pl.name = "Rotta " + route.Number.ToString();

                LineStringType lString = new LineStringType();
                // Each coordinate is passed through the project's inverse conversion before
                // writing. Coordinate tuples are joined with a leading space, which the Trim below
                // removes.
                foreach (Coordinate coord in route.Shape.Coordinates)
                {
                    // The inverse conversion is applied to route coordinates only. Point
                    // placemarks take Longitude and Latitude from the point as they are.
                    Coordinate coord2 = Main.CurrentProject.ConvertInverseCoordinate(coord);
                    // For example, two coordinates build " 9.1,45.2,0.0 9.2,45.3,0.0", and the
                    // Trim below removes the leading space.
                    lString.coordinates += " " + coord2.X.ToString("0.0############", my) + "," + coord2.Y.ToString("0.0############", my) + "," + coord2.Z.ToString("0.0###", my);
                }

                lString.coordinates = lString.coordinates.Trim();

              
                pl.Item1 = lString;

                listR.Add(pl);
            }

            ftRoute.Items1 = listR.ToArray();

            // Saves to the full path of the chosen file before it is opened.
            doc.SaveKml(fi.FullName);

            Cursor.Current = Cursors.Default;

            // Opens the saved file with the program registered for .kml.
            System.Diagnostics.Process.Start(fi.FullName);
        }

        /// <summary>
        /// Only takes rows off the list. If any selected item reports EditEntity, the user is
        /// offered a save first, and that save writes all project points, not just the selected
        /// ones.
        /// </summary>
        private void tsbRemoveSelected_Click(object sender, EventArgs e)
        {
            bool editdata = false;
            if (dlvDAL.SelectedObjects == null)
                return;

            if (dlvDAL.SelectedObjects.Count == 0)
                return;

            // A single changed item is enough to ask about saving.
            foreach (IDalItem item in dlvDAL.SelectedObjects)
            {
                if (item.EditEntity)
                {
                    editdata = true;
                    break;
                }
            }

            if (editdata) //E' stata effettuata almeno una modifica ad uno degli elementi in editing?
            {
                if (ThmMessageBox.Show(@"SALVARE LE MODIFICHE EFFETTUATE?", Application.ProductName,
                        MessageBoxButtons.YesNo, it.Soldevia.FX.Windows.Forms.MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    // _EditData must be true before the call, because tsbSave_Click returns at
                    // once when it is false.
                    _EditData = true;
                    tsbSave_Click(null, null);
                }
            }

            // This only takes the rows off the list. The points stay in the project.
            dlvDAL.RemoveObjects(dlvDAL.SelectedObjects);
        }
        /// <summary>
        /// Only rows in the list's Items are toggled; non-OLVListItem entries are skipped.
        /// </summary>
        private void tsbInvertSelection_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dlvDAL.Items.Count; ++i)
            {
                OLVListItem dtgRow = dlvDAL.Items[i] as OLVListItem;
                if (dtgRow == null)
                    continue;

                // Toggling each row individually inverts the selection, including rows that were
                // not selected.
                dtgRow.Selected = !(dtgRow.Selected);
            }
        }

        /// <summary>
        /// Clears the list and the map highlight, reloads the list according to the combo choice,
        /// then refreshes the status label.
        /// </summary>
        private void thmSearchToolbar1_ExecuteSearch()
        {
            Cursor.Current = Cursors.WaitCursor;
            // The list and the map highlight are cleared before reloading, so no stale selection
            // stays drawn.
            dlvDAL.ClearObjects();

            RendererN2KObjects.ClearBatimetricPointSelectedView();
            RendererN2KObjects.GeoController.RefreshView();

            // A Route shows that route's points. The empty entry or no choice shows all project
            // points. Any other entry builds the union of all route points.
            if (cmbRotte.SelectedItem is Route)
            {
                Route route = cmbRotte.SelectedItem as Route;
                if (route != null)
                    dlvDAL.SetObjects(route.PointsN2K_Route);
            }
            else if (cmbRotte.SelectedItem == null || cmbRotte.SelectedItem.ToString() == "")
            {
                dlvDAL.SetObjects(Main.CurrentProject.N2K.Points);
                Route route = cmbRotte.SelectedItem as Route;

                if (route != null && route.PointsN2K_Route != null)
                    dlvDAL.SetObjects(route.PointsN2K_Route);
            }
            else
            {
                // Keyed by Number, so a point shared by several routes appears once. The first
                // route in project order wins.
                Dictionary<int, PointN2K> dictPoints = new Dictionary<int, PointN2K>();
                // For example, route A with points 1, 2, 3 and route B with points 3, 4 give the
                // list 1, 2, 3, 4, with point 3 taken from A. Routes with no point list are
                // skipped.
                foreach (var item in Main.CurrentProject.Routes)
                {
                    if (item.PointsN2K_Route == null)
                        continue;
                    
                    foreach (PointN2K p in item.PointsN2K_Route)
                    {
                        if(!dictPoints.ContainsKey(p.Number))
                            dictPoints.Add(p.Number, p);
                    }
                }
                dlvDAL.SetObjects(dictPoints.Values);
            }
            UpdateStatusLabel();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Empties the binding source, resets the combo and clears the text fields on the search
        /// panel.
        /// </summary>
        private void thmSearchToolbar1_ExecuteNewSearch()
        {
            Cursor.Current = Cursors.WaitCursor;

            // A new search leaves the list bound to the empty binding source and resets the route
            // choice and the text fields.
            bindingDAL.Clear();
            // The empty string is the combo's first entry, so the next search shows all project
            // points.
            cmbRotte.SelectedItem = "";
            // Only ThmTextBox controls placed directly on the panel are cleared. Text boxes nested
            // in other containers keep their text.
            foreach (Control ctrl in pnlSearchFields.Controls)
            {
                if (ctrl is ThmTextBox)
                    ctrl.Text = "";
            }
            UpdateStatusLabel();
            dlvDAL.SetObjects(bindingDAL);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The item argument is not read. Both paths act on the list's current selection.
        /// </summary>
        private void dlvDAL_ItemDoubleClick(object item)
        {
            // In selection mode a double-click confirms the choice. Otherwise it opens the item's
            // detail form.
            if (mSelectedMode)
                btnSelectItems_Click(null, null);
            else // Altrimenti mostro il dettaglio dell'item cliccato.
                tsbOpen_Click(null, null);
        }

        private void dlvDAL_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs on every close. It may save pending changes, clears the map highlight, then stores
        /// the bounds and the column order in the settings.
        /// </summary>
        private void _FormClosing(object sender, FormClosingEventArgs e)
        {
            // Offers to save pending deletes or edits before closing.
            if (_EditData) //E' stata effettuata almeno una modifica ad uno degli elementi in editing?
            {
                if (ThmMessageBox.Show(@"SALVARE LE MODIFICHE EFFETTUATE?", Application.ProductName,
                        MessageBoxButtons.YesNo, it.Soldevia.FX.Windows.Forms.MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    tsbSave_Click(null, null);
                }
            }

            
            // Removes this list's highlighted points from the map, so they don't stay drawn after
            // the form is gone.
            RendererN2KObjects.ClearBatimetricPointSelectedView();
            RendererN2KObjects.GeoController.RefreshView();

            /* Salvataggio DIMENSIONI DELLA FINESTRA DEL GRID */
            RectangleConverter rec = new RectangleConverter();
            // Stored as "FormName=bounds", so several grid forms can share one settings
            // collection.
            string data = Name + '=' + rec.ConvertToString(Bounds);

            // The loop leaves i at the index of the first matching entry, or at Count when none
            // matches. For example, with entries "FormA=..." and "FormListPoints=...", i stops at
            // 1 and that entry is replaced. With no match among two entries, i is 2 and a new
            // entry is added.
            int i = 0;

            if (Properties.Settings.Default.GridFormBounds != null)
            {
                string temp;
                foreach (string SwapBounds in Properties.Settings.Default.GridFormBounds)
                {
                    temp = SwapBounds;
                    if (temp.StartsWith(this.Name))
                    {
                        break;
                    }
                    i++;
                }
                // When no entry matched, i equals Count, so a new entry is appended. Otherwise the
                // matching entry is replaced.
                if (i > Properties.Settings.Default.GridFormBounds.Count - 1)
                    Properties.Settings.Default.GridFormBounds.Add(data);
                else
                    Properties.Settings.Default.GridFormBounds[i] = data;
            }
            else
            {
                Properties.Settings.Default.GridFormBounds = new System.Collections.Specialized.StringCollection();
                Properties.Settings.Default.GridFormBounds.Add(data);
            }

            //SALVATAGGIO POSIZIONE COLONNE
            string stringColumn = "";
            // Built from AllColumns, so the order covers every column the designer registered, not
            // only those currently in Columns.
            List<OLVColumn> orderedColumns = new List<OLVColumn>(dlvDAL.AllColumns);
            // Sorted by DisplayIndex, so the saved string records the order the user sees, not the
            // designer order.
            orderedColumns.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
            foreach (OLVColumn col in orderedColumns)
            {
                if (stringColumn == "")
                    stringColumn = col.Name;
                else
                    stringColumn += "," + col.Name;
            }

            // The saved string has the form "FormListPoints=A,B,C", which the constructor splits
            // back into DisplayIndex values 0, 1, 2.
            stringColumn = this.Name + "=" + stringColumn;
            if (Properties.Settings.Default.GridFormColumnOrder != null)
            {

                i = 0;
                string temp;
                foreach (string SwapColumnOrder in Properties.Settings.Default.GridFormColumnOrder)
                {
                    temp = SwapColumnOrder;
                    if (temp.StartsWith(this.Name))
                    {
                        break;
                    }
                    i++;
                }
                if (i > Properties.Settings.Default.GridFormColumnOrder.Count - 1)
                    Properties.Settings.Default.GridFormColumnOrder.Add(stringColumn);
                else
                    Properties.Settings.Default.GridFormColumnOrder[i] = stringColumn;
            }
            else
            {
                Properties.Settings.Default.GridFormColumnOrder = new System.Collections.Specialized.StringCollection();
                Properties.Settings.Default.GridFormColumnOrder.Add(stringColumn);
            }

            // A single Save persists bounds and column order together.
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Runs after each change of selection. It updates the counts, then redraws the map
        /// highlight for the selected points.
        /// </summary>
        private void dlvDAL_SelectionChanged(object sender, EventArgs e)
        {
            UpdateStatusLabel();
            // The map highlight set is rebuilt from scratch to match the current selection
            // exactly.
            RendererN2KObjects.ClearBatimetricPointSelectedView();
            // Each selected object is cast to PointN2K, so the list must hold only points.
            foreach (PointN2K p in dlvDAL.SelectedObjects)
                RendererN2KObjects.AddBatimetricPointSelectedView(p);

            RendererN2KObjects.GeoController.RefreshView();
        }

        /// <summary>
        /// Opens the detail form for the row whose link was clicked, which may differ from the
        /// selected row. It uses the same owner and closing callback as tsbOpen_Click.
        /// </summary>
        private void dlvDAL_HyperlinkClicked(object sender, HyperlinkClickedEventArgs e)
        {
            IDalItem item = e.Item.RowObject as IDalItem;
            if (item == null)
                return;

            FormDalItemFactory.OpenItemForm(item.GetType(), item,
                                            (MdiParent == null ? Owner : MdiParent),
                                            OpenItemFormClosing);
        }

        /// <summary>
        /// Copies the selected rows into a new SelectedItems list and closes the form. Only a modal
        /// caller also gets DialogResult.OK, so a modeless caller reads SelectedItems after the
        /// form has closed.
        /// </summary>
        private void btnSelectItems_Click(object sender, EventArgs e)
        {
            if (dlvDAL.SelectedObjects == null)
                return;

            if (dlvDAL.SelectedObjects.Count == 0)
                return;

            mSelectedItems = new List<IDalItem>();
            foreach (IDalItem item in dlvDAL.SelectedObjects)
                mSelectedItems.Add(item);


            if (mSelectedItems.Count > 0)
            {
                // A modal caller gets DialogResult.OK and can then read SelectedItems.
                if (Modal)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                    Close();
            }
        }

        #region IFormSearchDalItem Membri di

        /// <summary>
        /// Indicatore se la maschera è in modalità di selezione.
        /// </summary>
        public bool MultiSelectedMode
        {
            get { return mMultiSelectedMode; }
            set
            {
                // Setting the same value again does nothing, so MultiSelect is not reapplied.
                if (value == mMultiSelectedMode)
                    return;

                // The new value is stored first, then passed to the list so it can allow or block
                // selecting several rows.
                mMultiSelectedMode = value;
                dlvDAL.MultiSelect = mMultiSelectedMode;
            }
        }

        /// <summary>
        /// Elenco degli elementi DAL selezionati.
        /// </summary>
        public List<IDalItem> SelectedItems
        {
            get { return mSelectedItems; }
        }

        /// <summary>
        /// Indicatore se la maschera è in modalità di selezione.
        /// </summary>
        public bool SelectedMode
        {
            get { return mSelectedMode; }
            set
            {
                if (value == mSelectedMode)
                    return;

                // The stored value is what dlvDAL_ItemDoubleClick reads to choose between
                // confirming and opening.
                mSelectedMode = value;
                UpdateSelectState();
            }
        }
        #endregion

        private void UpdateSelectState()
        {
        }

        /// <summary>
        /// The hydrometric-level form runs modally and is owned by this form's Owner, or by the MDI
        /// parent when there is no Owner. The list is not reloaded here after the run.
        /// </summary>
        private void tsiLivelloIdrometrico_Click(object sender, EventArgs e)
        {
            FormLivelloIdrometrico frm = new FormLivelloIdrometrico();
            frm.Owner = this.Owner == null ? this.MdiParent : this.Owner;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The run changes point data, so the form now counts as modified for save prompts.
                _EditData = true;
            }
            frm = null;
        }

        /// <summary>
        /// Needs at least one selected row. The map recenters on a single point and zooms for two
        /// or more.
        /// </summary>
        private void tsbZoomSelect_Click(object sender, EventArgs e)
        {
            if (dlvDAL.SelectedObjects == null || dlvDAL.SelectedObjects.Count == 0)
                return;

            List<Coordinate> list = new List<Coordinate>();
            foreach (PointN2K p in dlvDAL.SelectedObjects)
                list.Add(p.Location);
           
            Geometry ls;
            // One point has no extent to zoom to, so the map only recenters. Two or more points
            // zoom to their bounding rectangle, enlarged by a factor of 1.2.
            if (list.Count == 1)
            {
                RendererN2KObjects.GeoController.SetCenter(list[0]);
            }
            else
            {
                // The LineString only gathers the coordinates so their bounding rectangle can be
                // read through MBRInternal.
                ls = new LineString(list.ToArray());
                RendererN2KObjects.GeoController.SetZoom(ls.MBRInternal, 1.2);
            }
        }

        /// <summary>
        /// The dialog opens on the current fill colour, so cancelling leaves the map unchanged.
        /// </summary>
        private void tsbColorPoint_Click(object sender, EventArgs e)
        {
            colorDialog1.Color = RendererN2KObjects.BatimetricPointRendFillColor;

            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                RendererN2KObjects.BatimetricPointRendFillColor = colorDialog1.Color;
                // The renderer is updated before the setting is saved, so the map changes colour
                // at once.
                RendererN2KObjects.UpdateRendererBatimetricPoint();
                // The chosen colour is persisted, so later sessions reuse it.
                Nettuno2KBLL.Properties.Settings.Default.BatimetricPointRendFillColor = RendererN2KObjects.BatimetricPointRendFillColor;
                Nettuno2KBLL.Properties.Settings.Default.Save();
            }
        }

        #region Form Designer

            /// <summary>
            /// Container for designer components such as bindingDAL; Dispose releases it together
            /// with the form.
            /// </summary>
            private IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only a disposing call releases the container; a finalizer call goes straight to the
            // base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormListPoints));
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
            this.tsbZoomSelect = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbProcedure = new System.Windows.Forms.ToolStripSplitButton();
            this.tsiLivelloIdrometrico = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbColorPoint = new System.Windows.Forms.ToolStripButton();
            this.dlvDAL = new it.Soldevia.FX.Windows.Forms.ListView.ThmDataListView();
            this.thmColNumber = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.olvColumnX = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.olvColumnY = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.olvColumnZ = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColLongitude = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColLatitude = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColAltitude = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.olvColumn1 = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.olvColumn2 = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColDepth = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColDepth2 = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColUtcDate = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColDraft = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColRoll = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColPitch = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColHeading = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.thmColHeave = new it.Soldevia.FX.Windows.Forms.ListView.OLVColumn();
            this.bindingDAL = new System.Windows.Forms.BindingSource(this.components);
            this.thmStatusStrip1 = new it.Soldevia.FX.Windows.Forms.ThmStatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblTotali = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblSelected = new System.Windows.Forms.ToolStripStatusLabel();
            this.saveFileGrid = new System.Windows.Forms.SaveFileDialog();
            this.pnlSearchFields = new it.Soldevia.FX.Windows.Forms.ThmPanel();
            this.thmHtmlLabel1 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.cmbRotte = new it.Soldevia.FX.Windows.Forms.ThmComboBox();
            this.thmSearchToolbar1 = new it.Soldevia.FX.Windows.ThmSearchToolbar();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.thmToolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dlvDAL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).BeginInit();
            this.thmStatusStrip1.SuspendLayout();
            this.pnlSearchFields.SuspendLayout();
            this.SuspendLayout();
            // 
            // thmToolStrip1
            // 
            this.thmToolStrip1.AutoSize = false;
            this.thmToolStrip1.GripMargin = new System.Windows.Forms.Padding(2, 5, 5, 5);
            this.thmToolStrip1.ImageScalingSize = new System.Drawing.Size(30, 30);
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
            this.tsbZoomSelect,
            this.toolStripSeparator3,
            this.tsbProcedure,
            this.tsbColorPoint});
            this.thmToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.thmToolStrip1.Name = "thmToolStrip1";
            this.thmToolStrip1.Size = new System.Drawing.Size(1081, 37);
            this.thmToolStrip1.TabIndex = 2;
            this.thmToolStrip1.TypeTheme = it.Soldevia.FX.Themes.Controls.ControlTypeTheme.Theme1;
            this.thmToolStrip1.UserThemeElementName = null;
            // 
            // tsbSave
            // 
            this.tsbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSave.Image = global::Nettuno2KBLL.Properties.Resources.Save_Record_48;
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(34, 34);
            this.tsbSave.Text = "SALVA LE MODIFICHE EFFETTUATE";
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // tsbOpen
            // 
            this.tsbOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOpen.Image = global::Nettuno2KBLL.Properties.Resources.Open_Record_48;
            this.tsbOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOpen.Name = "tsbOpen";
            this.tsbOpen.Size = new System.Drawing.Size(34, 34);
            this.tsbOpen.Text = "APRI L\'ELEMENTO SELEZIONATO";
            this.tsbOpen.Visible = false;
            this.tsbOpen.Click += new System.EventHandler(this.tsbOpen_Click);
            // 
            // tsbDelete
            // 
            this.tsbDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDelete.Image = global::Nettuno2KBLL.Properties.Resources.Delete_Record_48;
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
            // 
            // tsbPrint
            // 
            this.tsbPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPrint.Image = global::Nettuno2KBLL.Properties.Resources.Printer_48;
            this.tsbPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPrint.Name = "tsbPrint";
            this.tsbPrint.Size = new System.Drawing.Size(34, 34);
            this.tsbPrint.Text = "STAMPA";
            this.tsbPrint.Click += new System.EventHandler(this.tsbPrint_Click);
            // 
            // tsbGraphics
            // 
            this.tsbGraphics.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbGraphics.Image = global::Nettuno2KBLL.Properties.Resources.Report_48;
            this.tsbGraphics.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbGraphics.Name = "tsbGraphics";
            this.tsbGraphics.Size = new System.Drawing.Size(34, 34);
            this.tsbGraphics.Text = "CREA UN GRAFICO";
            this.tsbGraphics.Click += new System.EventHandler(this.tsbGraphics_Click);
            // 
            // tsbExport
            // 
            this.tsbExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbExport.Image = global::Nettuno2KBLL.Properties.Resources.Export_Table_48;
            this.tsbExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExport.Name = "tsbExport";
            this.tsbExport.Size = new System.Drawing.Size(34, 34);
            this.tsbExport.Text = "ESPORTA I DATI";
            this.tsbExport.Click += new System.EventHandler(this.tsbExport_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 37);
            // 
            // tsbInvertSelection
            // 
            this.tsbInvertSelection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbInvertSelection.Image = global::Nettuno2KBLL.Properties.Resources.Invert_Selection_48;
            this.tsbInvertSelection.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbInvertSelection.Name = "tsbInvertSelection";
            this.tsbInvertSelection.Size = new System.Drawing.Size(34, 34);
            this.tsbInvertSelection.Text = "INVERTI SELEZIONE";
            this.tsbInvertSelection.Click += new System.EventHandler(this.tsbInvertSelection_Click);
            // 
            // tsbRemoveSelected
            // 
            this.tsbRemoveSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRemoveSelected.Image = global::Nettuno2KBLL.Properties.Resources.Remove_Row_48;
            this.tsbRemoveSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRemoveSelected.Name = "tsbRemoveSelected";
            this.tsbRemoveSelected.Size = new System.Drawing.Size(34, 34);
            this.tsbRemoveSelected.Text = "RIMUOVI LE RIGHE SELEZIONATE";
            this.tsbRemoveSelected.Click += new System.EventHandler(this.tsbRemoveSelected_Click);
            // 
            // tsbZoomSelect
            // 
            this.tsbZoomSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoomSelect.Image = global::Nettuno2KBLL.Properties.Resources.ZoomRecord;
            this.tsbZoomSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoomSelect.Name = "tsbZoomSelect";
            this.tsbZoomSelect.Size = new System.Drawing.Size(34, 34);
            this.tsbZoomSelect.Text = "Zoom sulle righe selezionate";
            this.tsbZoomSelect.Click += new System.EventHandler(this.tsbZoomSelect_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 37);
            // 
            // tsbProcedure
            // 
            this.tsbProcedure.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsiLivelloIdrometrico});
            this.tsbProcedure.Image = global::Nettuno2KBLL.Properties.Resources.Calculator;
            this.tsbProcedure.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbProcedure.Name = "tsbProcedure";
            this.tsbProcedure.Size = new System.Drawing.Size(117, 34);
            this.tsbProcedure.Text = "Elaborazioni";
            // 
            // tsiLivelloIdrometrico
            // 
            this.tsiLivelloIdrometrico.Name = "tsiLivelloIdrometrico";
            this.tsiLivelloIdrometrico.Size = new System.Drawing.Size(173, 22);
            this.tsiLivelloIdrometrico.Text = "Livello Idrometrico";
            this.tsiLivelloIdrometrico.Click += new System.EventHandler(this.tsiLivelloIdrometrico_Click);
            // 
            // tsbColorPoint
            // 
            this.tsbColorPoint.Image = ((System.Drawing.Image)(resources.GetObject("tsbColorPoint.Image")));
            this.tsbColorPoint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbColorPoint.Name = "tsbColorPoint";
            this.tsbColorPoint.Size = new System.Drawing.Size(107, 34);
            this.tsbColorPoint.Text = "Colore Punti";
            this.tsbColorPoint.Click += new System.EventHandler(this.tsbColorPoint_Click);
            // 
            // dlvDAL
            // 
            this.dlvDAL.AllColumns.Add(this.thmColNumber);
            this.dlvDAL.AllColumns.Add(this.olvColumnX);
            this.dlvDAL.AllColumns.Add(this.olvColumnY);
            this.dlvDAL.AllColumns.Add(this.olvColumnZ);
            this.dlvDAL.AllColumns.Add(this.thmColLongitude);
            this.dlvDAL.AllColumns.Add(this.thmColLatitude);
            this.dlvDAL.AllColumns.Add(this.thmColAltitude);
            this.dlvDAL.AllColumns.Add(this.olvColumn1);
            this.dlvDAL.AllColumns.Add(this.olvColumn2);
            this.dlvDAL.AllColumns.Add(this.thmColDepth);
            this.dlvDAL.AllColumns.Add(this.thmColDepth2);
            this.dlvDAL.AllColumns.Add(this.thmColUtcDate);
            this.dlvDAL.AllColumns.Add(this.thmColDraft);
            this.dlvDAL.AllColumns.Add(this.thmColRoll);
            this.dlvDAL.AllColumns.Add(this.thmColPitch);
            this.dlvDAL.AllColumns.Add(this.thmColHeading);
            this.dlvDAL.AllColumns.Add(this.thmColHeave);
            this.dlvDAL.AllowColumnReorder = true;
            this.dlvDAL.AlternateRowBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(234)))), ((int)(((byte)(236)))));
            this.dlvDAL.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dlvDAL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(248)))));
            this.dlvDAL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dlvDAL.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.thmColNumber,
            this.olvColumnX,
            this.olvColumnY,
            this.olvColumnZ,
            this.thmColLongitude,
            this.thmColLatitude,
            this.thmColAltitude,
            this.olvColumn1,
            this.olvColumn2,
            this.thmColDepth,
            this.thmColDepth2,
            this.thmColUtcDate,
            this.thmColDraft,
            this.thmColRoll,
            this.thmColPitch,
            this.thmColHeading,
            this.thmColHeave});
            this.dlvDAL.Cursor = System.Windows.Forms.Cursors.Default;
            this.dlvDAL.DataSourceHeader = this.bindingDAL;
            this.dlvDAL.FontSize = 9F;
            this.dlvDAL.ForeColor = System.Drawing.Color.Black;
            this.dlvDAL.FullRowSelect = true;
            this.dlvDAL.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.dlvDAL.HideSelection = false;
            this.dlvDAL.HighlightBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(196)))), ((int)(((byte)(207)))));
            this.dlvDAL.HighlightForegroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.dlvDAL.Location = new System.Drawing.Point(6, 130);
            this.dlvDAL.Name = "dlvDAL";
            this.dlvDAL.ScrollPosition = 0;
            this.dlvDAL.SelectedColumnTint = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.dlvDAL.ShowGroups = false;
            this.dlvDAL.ShowImagesOnSubItems = true;
            this.dlvDAL.ShowItemToolTips = true;
            this.dlvDAL.Size = new System.Drawing.Size(1069, 501);
            this.dlvDAL.TabIndex = 0;
            this.dlvDAL.UseCompatibleStateImageBehavior = false;
            this.dlvDAL.VirtualMode = true;
            this.dlvDAL.ItemDoubleClick += new it.Soldevia.FX.Windows.Forms.ListView.ItemDoubleClickEventHandler(this.dlvDAL_ItemDoubleClick);
            this.dlvDAL.SelectionChanged += new System.EventHandler(this.dlvDAL_SelectionChanged);
            this.dlvDAL.SelectedIndexChanged += new System.EventHandler(this.dlvDAL_SelectedIndexChanged);
            this.dlvDAL.HyperlinkClicked += new System.EventHandler<it.Soldevia.FX.Windows.Forms.ListView.HyperlinkClickedEventArgs>(this.dlvDAL_HyperlinkClicked);
            // 
            // thmColNumber
            // 
            this.thmColNumber.AspectName = "Number";
            this.thmColNumber.IsFilter = false;
            this.thmColNumber.Text = "Numero";
            // 
            // olvColumnX
            // 
            this.olvColumnX.AspectName = "X";
            this.olvColumnX.AspectToStringFormat = "{0:N3}";
            this.olvColumnX.IsFilter = false;
            this.olvColumnX.Text = "X";
            this.olvColumnX.Width = 70;
            // 
            // olvColumnY
            // 
            this.olvColumnY.AspectName = "Y";
            this.olvColumnY.AspectToStringFormat = "{0:N3}";
            this.olvColumnY.IsFilter = false;
            this.olvColumnY.Text = "Y";
            this.olvColumnY.Width = 70;
            // 
            // olvColumnZ
            // 
            this.olvColumnZ.AspectName = "Z";
            this.olvColumnZ.AspectToStringFormat = "{0:N3}";
            this.olvColumnZ.IsFilter = false;
            this.olvColumnZ.Text = "Z";
            this.olvColumnZ.Width = 50;
            // 
            // thmColLongitude
            // 
            this.thmColLongitude.AspectName = "Longitude";
            this.thmColLongitude.AspectToStringFormat = "{0:N8}";
            this.thmColLongitude.IsFilter = false;
            this.thmColLongitude.Text = "Longitudine";
            this.thmColLongitude.Width = 110;
            // 
            // thmColLatitude
            // 
            this.thmColLatitude.AspectName = "Latitude";
            this.thmColLatitude.AspectToStringFormat = "{0:N8}";
            this.thmColLatitude.IsFilter = false;
            this.thmColLatitude.Text = "Latitudine";
            this.thmColLatitude.Width = 110;
            // 
            // thmColAltitude
            // 
            this.thmColAltitude.AspectName = "AltitudeGPS";
            this.thmColAltitude.AspectToStringFormat = "{0:N2}";
            this.thmColAltitude.IsFilter = false;
            this.thmColAltitude.Text = "Altitude";
            // 
            // olvColumn1
            // 
            this.olvColumn1.AspectName = "PDOP";
            this.olvColumn1.AspectToStringFormat = "{0:N1}";
            this.olvColumn1.IsFilter = false;
            this.olvColumn1.Text = "PDOP";
            this.olvColumn1.Width = 50;
            // 
            // olvColumn2
            // 
            this.olvColumn2.AspectName = "FixGPS";
            this.olvColumn2.AspectToStringFormat = "{0:N0}";
            this.olvColumn2.IsFilter = false;
            this.olvColumn2.Text = "GPS Fix";
            this.olvColumn2.Width = 50;
            // 
            // thmColDepth
            // 
            this.thmColDepth.AspectName = "Depth";
            this.thmColDepth.AspectToStringFormat = "{0:N3}";
            this.thmColDepth.IsEditable = false;
            this.thmColDepth.IsFilter = false;
            this.thmColDepth.Text = "Profondità";
            this.thmColDepth.Width = 80;
            // 
            // thmColDepth2
            // 
            this.thmColDepth2.AspectName = "Depth2";
            this.thmColDepth2.AspectToStringFormat = "{0:N3}";
            this.thmColDepth2.IsFilter = false;
            this.thmColDepth2.Text = "2° Frequenza";
            this.thmColDepth2.Width = 90;
            // 
            // thmColUtcDate
            // 
            this.thmColUtcDate.AspectName = "UtcDate";
            this.thmColUtcDate.AspectToStringFormat = "{0:d/M/yyyy HH:mm:ss}";
            this.thmColUtcDate.IsFilter = false;
            this.thmColUtcDate.Text = "Data/Ora";
            this.thmColUtcDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.thmColUtcDate.Width = 180;
            // 
            // thmColDraft
            // 
            this.thmColDraft.AspectName = "Draft";
            this.thmColDraft.IsFilter = false;
            this.thmColDraft.Text = "Draft";
            this.thmColDraft.Width = 100;
            // 
            // thmColRoll
            // 
            this.thmColRoll.AspectName = "Roll";
            this.thmColRoll.IsFilter = false;
            this.thmColRoll.Text = "Roll";
            this.thmColRoll.Width = 100;
            // 
            // thmColPitch
            // 
            this.thmColPitch.AspectName = "Pitch";
            this.thmColPitch.IsFilter = false;
            this.thmColPitch.Text = "Pitch";
            this.thmColPitch.Width = 100;
            // 
            // thmColHeading
            // 
            this.thmColHeading.AspectName = "Heading";
            this.thmColHeading.IsFilter = false;
            this.thmColHeading.Text = "Heading";
            this.thmColHeading.Width = 100;
            // 
            // thmColHeave
            // 
            this.thmColHeave.AspectName = "Heave";
            this.thmColHeave.IsFilter = false;
            this.thmColHeave.Text = "Heave";
            this.thmColHeave.Width = 100;
            // 
            // bindingDAL
            // 
            this.bindingDAL.DataSource = typeof(PointN2K);
            // 
            // thmStatusStrip1
            // 
            this.thmStatusStrip1.BackColor = System.Drawing.Color.Black;
            this.thmStatusStrip1.GripMargin = new System.Windows.Forms.Padding(5);
            this.thmStatusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.lblTotali,
            this.lblSelected});
            this.thmStatusStrip1.Location = new System.Drawing.Point(0, 637);
            this.thmStatusStrip1.Name = "thmStatusStrip1";
            this.thmStatusStrip1.Size = new System.Drawing.Size(1081, 22);
            this.thmStatusStrip1.TabIndex = 6;
            this.thmStatusStrip1.Text = "thmStatusStrip1";
            this.thmStatusStrip1.TypeTheme = it.Soldevia.FX.Themes.Controls.ControlTypeTheme.Theme1;
            this.thmStatusStrip1.UserThemeElementName = null;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.AutoSize = false;
            this.toolStripStatusLabel1.Image = global::Nettuno2KBLL.Properties.Resources.Filter_16;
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
            this.saveFileGrid.Filter = "File CSV|*.csv|File Leonardo|*.csv|File Excel|*.xls|File HTML|*.html|Google Earth" +
                "|*.kml";
            // 
            // pnlSearchFields
            // 
            this.pnlSearchFields.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSearchFields.BackColor = System.Drawing.Color.Transparent;
            this.pnlSearchFields.Controls.Add(this.thmHtmlLabel1);
            this.pnlSearchFields.Controls.Add(this.cmbRotte);
            this.pnlSearchFields.Controls.Add(this.thmSearchToolbar1);
            this.pnlSearchFields.Location = new System.Drawing.Point(6, 49);
            this.pnlSearchFields.Name = "pnlSearchFields";
            this.pnlSearchFields.Padding = new System.Windows.Forms.Padding(1);
            this.pnlSearchFields.Size = new System.Drawing.Size(1069, 75);
            this.pnlSearchFields.TabIndex = 27;
            // 
            // thmHtmlLabel1
            // 
            this.thmHtmlLabel1.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel1.Location = new System.Drawing.Point(6, 14);
            this.thmHtmlLabel1.Name = "thmHtmlLabel1";
            this.thmHtmlLabel1.Size = new System.Drawing.Size(156, 20);
            this.thmHtmlLabel1.TabIndex = 3;
            this.thmHtmlLabel1.TabStop = false;
            this.thmHtmlLabel1.Text = "Punti della rotta";
            // 
            // cmbRotte
            // 
            this.cmbRotte.DropDownWidth = 166;
            this.cmbRotte.FontSize = 10F;
            this.cmbRotte.ItemHeight = 17;
            this.cmbRotte.Location = new System.Drawing.Point(168, 14);
            this.cmbRotte.Name = "cmbRotte";
            this.cmbRotte.ShowAddButton = false;
            this.cmbRotte.Size = new System.Drawing.Size(166, 18);
            this.cmbRotte.TabIndex = 2;
            this.cmbRotte.UseDefaultHeight = true;
            // 
            // thmSearchToolbar1
            // 
            this.thmSearchToolbar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.thmSearchToolbar1.ForeColorButton = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(98)))), ((int)(((byte)(98)))));
            this.thmSearchToolbar1.ForeColorSearch = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(92)))), ((int)(((byte)(111)))));
            this.thmSearchToolbar1.Location = new System.Drawing.Point(1, 44);
            this.thmSearchToolbar1.Name = "thmSearchToolbar1";
            this.thmSearchToolbar1.Size = new System.Drawing.Size(1067, 30);
            this.thmSearchToolbar1.TabIndex = 1;
            this.thmSearchToolbar1.ExecuteSearch += new it.Soldevia.FX.Windows.ThmSearchToolbar.ExecuteSearchEventHandler(this.thmSearchToolbar1_ExecuteSearch);
            this.thmSearchToolbar1.ExecuteNewSearch += new it.Soldevia.FX.Windows.ThmSearchToolbar.ExecuteNewSearchEventHandler(this.thmSearchToolbar1_ExecuteNewSearch);
            // 
            // colorDialog1
            // 
            this.colorDialog1.Color = System.Drawing.Color.Bisque;
            // 
            // FormListPoints
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1081, 659);
            this.Controls.Add(this.pnlSearchFields);
            this.Controls.Add(this.dlvDAL);
            this.Controls.Add(this.thmStatusStrip1);
            this.Controls.Add(this.thmToolStrip1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormListPoints";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "Punti";
            this.Text = "Punti";
            this.TextHtml = "Punti";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this._FormClosing);
            this.thmToolStrip1.ResumeLayout(false);
            this.thmToolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dlvDAL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).EndInit();
            this.thmStatusStrip1.ResumeLayout(false);
            this.thmStatusStrip1.PerformLayout();
            this.pnlSearchFields.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
