/*
 * Shows a map's themes in an owner-drawn list and edits them in place. LoadMap copies the map's
 * theme collection into the list in reverse order and builds a preview bitmap for each theme
 * through SetRendererPreview. Drag-and-drop, the context menu and the buttons change the themes,
 * then refresh either one row or the whole list. MoveThemeOrder and RemoveSelectedTheme translate
 * list rows back into positions in the map's collection. When the current user name is "ADMIN",
 * renderer edits, property edits and deletions can also be applied, after confirmation, to the
 * other themes that FindThemes returns for the same IdTheme.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using it.Soldevia.FX.TORRITRA.GIS;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.Windows.Forms.ListView;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;
using S2K = it.Soldevia.FX.TORRITRA;


namespace it.Soldevia.FX.GeoUI.Controls {
    /// <summary>
    /// Form per la gestione e la visualizzazione della legenda della mappa.
    /// </summary>
    public partial class FormMapLegend : ThmForm {
        /// <summary>
        /// The map whose Themes collection feeds the list. Each method that reads it first returns
        /// when it is null.
        /// </summary>
        private Map _map;

        #region costruttore

        /// <summary>
        /// Costruttore.
        /// </summary>
        /// <param name="map">Oggetto di tipo <see cref="Map"/>.</param>
        public FormMapLegend( Map map ) {
            // The designer controls must exist before the drag source, the drop sink and the drop
            // handler are attached to dlvThemes.
            InitializeComponent();
            // The drag source and the rearranging drop sink let rows be dragged inside the list,
            // and ModelDropped turns each drop into a new theme order.
            dlvThemes.DragSource = new SimpleDragSource(true);
            dlvThemes.DropSink = new RearrangingDropSink(true);
            dlvThemes.ModelDropped += new EventHandler<ModelDropEventArgs>(dlvThemes_ModelDropped);
            _map = map;
            LoadMap();
        }

        #endregion

        #region serving

        #region dragDrop

        /// <summary>
        /// Evento di spostamento dei temi all'interno della legenda della mappa.
        /// </summary>
        private void dlvThemes_ModelDropped(object sender, ModelDropEventArgs e) {
            // A drop above a row takes that row's index, and a drop below it takes the next index.
            // Only the first dragged model is moved.
            switch (e.DropTargetLocation) {
                case DropTargetLocation.AboveItem:
                    MoveThemeOrder(e.DropTargetIndex, (Theme)e.SourceModels[0]);
                    break;
                case DropTargetLocation.BelowItem:
                    MoveThemeOrder(e.DropTargetIndex+1, (Theme)e.SourceModels[0]);
                    break;
                default:
                    // Any other drop location returns before Handled is set.
                    return; // ignore the rest
            }

            e.Handled = true;
        }

        /// <summary>
        /// Funzione per lo spostamento dei temi.
        /// </summary>
        /// <param name="targetIndex">Indice di destinazione del tema.</param>
        /// <param name="themeMove">Tema da spostare.</param>
        private void MoveThemeOrder(int targetIndex, Theme themeMove) {
            // Both guards return before anything changes, so neither the map nor the list is
            // touched.
            if (_map == null) return;
            if (dlvThemes.Objects == null) return;
            // The count is read before the theme is removed, so it still includes the moved theme
            // when DisplayOrder values are assigned below.
            int themeCount = dlvThemes.Items.Count;
            // The list view's own object collection is edited in place, so the new order exists
            // only in this ArrayList until the map is rebuilt.
            ArrayList arrayThemes = (ArrayList)dlvThemes.Objects;
            if (themeMove != null) {
                int iThemeOld = dlvThemes.IndexOf(themeMove);
                if (iThemeOld >= 0) {
                    arrayThemes.Remove(themeMove);
                    // Removing the theme shifts every later row up by one, so a target after its
                    // old position must shift too. For example, dragging row 1 below row 3 gives
                    // target 4, which becomes 3 after the removal.
                    if (iThemeOld < targetIndex) targetIndex--;
                }
            }
            arrayThemes.Insert(targetIndex, themeMove);
            // The map's collection is rebuilt from scratch. The list shows the map's themes in
            // reverse, so walking the array from its end puts the bottom row first in the map.
            _map.Themes.Clear();
            for (int i = arrayThemes.Count - 1; i > -1; i--) {
                Theme themeSave = (Theme)arrayThemes[i];
                // RegisterEdit is set on every theme, because every DisplayOrder may change.
                if (themeSave.RegisterEdit == false) themeSave.RegisterEdit = true;
                // The top row gets the highest order. With 4 themes, row 3 gets 0 and row 0 gets
                // 3.
                themeSave.DisplayOrder = themeCount - (i + 1);
                _map.Themes.Add(themeSave);
            }
            // Reloading the list reverses the rebuilt collection again and regenerates the
            // previews.
            LoadMap();
        }

        #endregion

        #endregion

        #region public

        /// <summary>
        /// Funzione statica per visualizzare la form in modalità dialog.
        /// </summary>
        /// <param name="map">Oggetto di tipo <see cref="Map"/></param>
        public static void ShowMap( Map map, Form owner) {
            // The form loads the map's themes in its constructor, so the dialog opens already
            // filled.
            FormMapLegend fm = new FormMapLegend(map);
            fm.Owner = owner;
            fm.ShowDialog();
            // ShowDialog returns only when the user closes the form. The map is saved after that,
            // so changes made during the dialog are persisted in one call.
            fm.Close();
            map.Save();
        }

        #endregion

        #region proprietà

        /// <summary>
        /// Restituisce l'oggetto selezionato nella griglia dei temi.
        /// </summary>
        public Theme SelectedTheme {
            get {
                // No selection gives null. Callers check for null before using the theme.
                if (dlvThemes.SelectedObject == null) return null;
                Theme lt = (Theme)dlvThemes.SelectedObject;
                return lt;
            }
        }

        #endregion

        #region load data

        // caricamento dati nella griglia dei temi
        private void LoadMap() {
            // A null map leaves the list as it is.
            if (_map == null) return;
            dlvThemes.ClearObjects();
            this.Cursor = Cursors.AppStarting;
            List<Theme> lsItemLoad = new List<Theme>();
            // The map's collection is read from last to first, so its last theme appears as the
            // top row. MoveThemeOrder and RemoveSelectedTheme rely on this reversal.
            for (int i = _map.Themes.Count - 1; i > -1; i--) {
                Theme lt = _map.Themes[i];
                // Each reload assigns a new preview to the theme. Raster previews are redrawn from
                // the previous image.
                lt.Preview = SetRendererPreview(lt);
                lsItemLoad.Add(lt);
            }
            dlvThemes.SetObjects(lsItemLoad);
            this.Cursor = Cursors.Default;
        }

        #endregion

        #region renderer

        // imposta il renderer di preview per l'immagine anteprima tema
        private Bitmap SetRendererPreview( Theme lt ) {
            // The bitmap matches the preview column's width and the row height, so the image fills
            // its cell.
            Bitmap bmp = new Bitmap(thmColPreview.Width, dlvThemes.RowHeight);
            Graphics g = Graphics.FromImage(bmp);
            // A white background is the whole result when a theme has no renderer.
            g.Clear(Color.White);
            // verifica oggetto non nullo	
            if (lt.RENDERER != null) {
                // imposta il rendere raster
                if (lt.RENDERER is ImageRenderer) {
                    // Raster renderers draw nothing here. The theme's current preview image is
                    // scaled into the new bitmap. If there is no current image, the tile stays
                    // white.
                    if (lt.Preview != null) {
                        g.DrawImage((Image)lt.Preview, new Rectangle(new Point(0, 0), bmp.Size), new Rectangle(new Point(0, 0), lt.Preview.Size), GraphicsUnit.Pixel);
                    }
                    g.Dispose();
                    return bmp;
                } else {
                    // Non-raster renderers must be set up before they can draw a preview.
                    lt.RENDERER.SetupRenderer();
                    try {
                        // Any exception raised while drawing is swallowed, so a failing renderer
                        // yields a blank tile instead of breaking the list load. The renderer is
                        // disposed after every attempt.
                        lt.RENDERER.Preview(g, new Rectangle(new Point(0, 0), bmp.Size));
                    } catch {
                    } finally {
                        ((IDisposable)lt.RENDERER).Dispose();
                        g.Dispose();
                    }
                    return bmp;
                }
            } else
                return bmp;
        }
        #endregion


        #region event

        /// <summary>
        /// Evento di pre visualizzazione del menu contestuale per la scelta del tipo di rendere da associare al tema.
        /// </summary>
        private void menuItemThemeRenderer_DropDownOpening( object sender, EventArgs e ) {
            // With no selection, every item keeps the state it had the last time the menu opened.
            Theme lt = this.SelectedTheme;
            if (lt == null) return;
            // Each level type enables only the renderers that fit it, and the label renderer stays
            // enabled in all four cases. A level type not listed here keeps the previous state.
            switch (lt.Level.LevelType) {
                case LevelType.LineString:
                    menuItemThemePointRenderer.Enabled = false;
                    menuItemThemeLineRenderer.Enabled = true;
                    menuItemThemeCompoundLineRenderer.Enabled = true;
                    menuItemThemeIconRenderer.Enabled = false;
                    menuItemThemePolygonRenderer.Enabled = false;
                    menuItemThemeRasterRenderer.Enabled = false;
                    menuItemThemeNewClassPoint.Enabled = false;
                    menuItemThemeNewClassIcon.Enabled = false;
                    menuItemThemeNewClassLine.Enabled = true;
                    menuItemThemeNewClassPolygon.Enabled = false;
                    menuItemThemeRendLabel.Enabled = true;
                    break;

                case LevelType.Polygon:
                    menuItemThemePointRenderer.Enabled = false;
                    menuItemThemeLineRenderer.Enabled = true;
                    menuItemThemeCompoundLineRenderer.Enabled = true;
                    menuItemThemeIconRenderer.Enabled = false;
                    menuItemThemePolygonRenderer.Enabled = true;
                    menuItemThemeRasterRenderer.Enabled = true;
                    menuItemThemeNewClassPoint.Enabled = false;
                    menuItemThemeNewClassIcon.Enabled = false;
                    menuItemThemeNewClassLine.Enabled = true;
                    menuItemThemeNewClassPolygon.Enabled = true;
                    menuItemThemeRendLabel.Enabled = true;
                    break;

                case LevelType.Point:
                    menuItemThemePointRenderer.Enabled = true;
                    menuItemThemeLineRenderer.Enabled = false;
                    menuItemThemeCompoundLineRenderer.Enabled = false;
                    menuItemThemeIconRenderer.Enabled = true;
                    menuItemThemePolygonRenderer.Enabled = false;
                    menuItemThemeRasterRenderer.Enabled = false;
                    menuItemThemeNewClassPoint.Enabled = true;
                    menuItemThemeNewClassIcon.Enabled = true;
                    menuItemThemeNewClassLine.Enabled = false;
                    menuItemThemeNewClassPolygon.Enabled = false;
                    menuItemThemeRendLabel.Enabled = true;
                    break;

                case LevelType.Raster:
                    menuItemThemePointRenderer.Enabled = false;
                    menuItemThemeLineRenderer.Enabled = false;
                    menuItemThemeCompoundLineRenderer.Enabled = false;
                    menuItemThemeIconRenderer.Enabled = false;
                    menuItemThemePolygonRenderer.Enabled = true;
                    menuItemThemeRasterRenderer.Enabled = true;
                    menuItemThemeNewClassPoint.Enabled = false;
                    menuItemThemeNewClassIcon.Enabled = false;
                    menuItemThemeNewClassLine.Enabled = false;
                    menuItemThemeNewClassPolygon.Enabled = false;
                    menuItemThemeRendLabel.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Evento di gestione della scelta del tipo di renderer da associare al tema.
        /// </summary>
        private void menuItemThemeNewRenderer_Click( object sender, EventArgs e ) {
            Theme lt = this.SelectedTheme;
            if (lt == null) return;
            S2K.GIS.Renderer.IRenderer rend = null;
            // All "new renderer" items share this handler, so the sender decides which renderer is
            // created. The chosen renderer is assigned to the theme before the edit dialog opens,
            // and the previous one is put back if the dialog is cancelled.
            if (sender == menuItemThemePointRenderer) rend = new PointRenderer();
            // Each sender is compared with every item, and the last match wins. An unmatched
            // sender leaves rend null and returns at the next check.
            if (sender == menuItemThemeLineRenderer) rend = new LineRenderer();
            if (sender == menuItemThemeCompoundLineRenderer) rend = new CompoundLineRenderer();
            if (sender == menuItemThemeIconRenderer) rend = new IconRenderer();
            if (sender == menuItemThemePolygonRenderer) rend = new PolygonRenderer();
            if (sender == menuItemThemeRasterRenderer) rend = new ImageRenderer();
            if (sender == menuItemThemeRendLabel) rend = new LabelRenderer();
            if (rend == null) return;
            S2K.GIS.Renderer.IRenderer oldRend = lt.RENDERER;
            lt.RENDERER = rend;
            if (!EditRenderer(lt)) lt.RENDERER = oldRend;
            // The edit item is enabled only when the theme has a renderer after the dialog,
            // whether it was accepted or cancelled.
            menuItemRendererEdit.Enabled = (lt.Renderer != null);
        }

        #endregion

        /// <summary>
        /// Chiama la funzione di edit per aggiornare le proprietà del renderer associato al tema.
        /// </summary>
        private bool EditRenderer( Theme lt ) {
            // The properties dialog changes this renderer object directly. It is assigned back to
            // the theme only when the user confirms.
            S2K.GIS.Renderer.IRenderer _rend = lt.RENDERER;
            if (GeoUI.Controls.Renderer.RendererTools.ShowDialogProperties(_rend, this) == DialogResult.OK) {
                lt.RENDERER = _rend;
                // The preview is rebuilt only after the renderer is set, because
                // SetRendererPreview draws with the theme's current renderer.
                lt.Preview =  SetRendererPreview(lt);
                dlvThemes.RefreshItem(dlvThemes.SelectedItem);
                // Propagation happens only for the user named "ADMIN", and only when FindThemes
                // returns at least one other theme with the same IdTheme. Each of those themes
                // gets the edited renderer and is saved at once.
                if (S2K.Main.CurrentUser != null) {
                    if (S2K.Main.CurrentUser.UserName == "ADMIN") {
                        Theme themeSel = (Theme)dlvThemes.SelectedObject;
                        List<Theme> lsTheme = new List<Theme>();
                        S2K.Main.FindThemes(lsTheme, themeSel.IdTheme);
                        if (lsTheme.Count > 0) {
                            if (ThmMessageBox.Show("Si vuole modificare il Tema anche sugli altri utenti?", Application.ProductName, System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes) {
                                foreach (Theme lt2 in lsTheme) {
                                    lt2.RegisterEdit = true;
                                    lt2.Renderer = lt.Renderer;
                                    lt2.Save();
                                }
                            }
                        }
                    }
                }
                // True tells menuItemThemeNewRenderer_Click to keep the new renderer. False makes
                // it restore the previous one.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Evento di chiamata della proprieta del tema.
        /// </summary>
        private void menuItemThemeProperties_Click( object sender, EventArgs e ) {
            if (dlvThemes.SelectedObject == null) return;
            // The item form edits the selected theme directly. Cancel returns before the preview
            // is rebuilt or anything is propagated.
            if (DAL.FormDalItemFactory.OpenItemFormDialog(typeof(Theme), this.SelectedTheme, base.Owner, null, false, false) == DialogResult.Cancel) return;
            this.SelectedTheme.Preview = SetRendererPreview(this.SelectedTheme);
            dlvThemes.RefreshItem(dlvThemes.SelectedItem);
            // As in EditRenderer, only the "ADMIN" user is offered propagation. Here every listed
            // property of the selected theme is copied to each related theme, which is then saved.
            if (S2K.Main.CurrentUser != null) {
                if (S2K.Main.CurrentUser.UserName == "ADMIN") {
                    Theme themeSel = (Theme)dlvThemes.SelectedObject;
                    List<Theme> lsTheme = new List<Theme>();
                    S2K.Main.FindThemes(lsTheme, themeSel.IdTheme);
                    if (lsTheme.Count > 0) {
                        if (ThmMessageBox.Show("Si vuole modificare il Tema anche sugli altri utenti?", Application.ProductName, System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes) {
                            foreach (Theme lt in lsTheme) {
                                lt.RegisterEdit = true;
                                lt.IdLevel = themeSel.IdLevel;
                                lt.Description = themeSel.Description;
                                lt.DisplayOrder = themeSel.DisplayOrder;
                                lt.IdRefMap = themeSel.IdRefMap;
                                lt.FieldFilter = themeSel.FieldFilter;
                                lt.FilterCondition = themeSel.FilterCondition;
                                lt.MinScale = themeSel.MinScale;
                                lt.MaxScale = themeSel.MaxScale;
                                lt.Visible = themeSel.Visible;
                                lt.MinX = themeSel.MinX;
                                lt.MinY = themeSel.MinY;
                                lt.MaxX = themeSel.MaxX;
                                lt.MaxY = themeSel.MaxY;
                                lt.Snap = themeSel.Snap;
                                lt.Renderer = themeSel.Renderer;
                                lt.Save();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Evento di cancellazione di un tema selezionato.
        /// </summary>
        private void menuItemThemeDelete_Click( object sender, EventArgs e ) {
            RemoveSelectedTheme();
        }//menuItemThemeDelete_Click

        /// <summary>
        /// Cancellazione del tema selezionato.
        /// </summary>
        public void RemoveSelectedTheme() {
            if (_map == null) return;
            if (dlvThemes.SelectedObject == null) return;
            // chiede conferma dell'eliminazione
            if (Windows.Forms.ThmMessageBox.Show("Eliminare il Tema selezionato?", Application.ProductName, MessageBoxButtons.YesNo, Windows.Forms.MessageBoxIcon.Question) == DialogResult.No) return;
            int themeOrder = 0;
            int iSel = dlvThemes.SelectedIndex;
            // Related themes belonging to other users are deleted before the local theme is
            // removed from the map.
            if (S2K.Main.CurrentUser != null) {
                if (S2K.Main.CurrentUser.UserName == "ADMIN") {
                    Theme themeSel = (Theme)dlvThemes.SelectedObject;
                    List<Theme> lsTheme = new List<Theme>();
                    S2K.Main.FindThemes(lsTheme, themeSel.IdTheme);
                    if (lsTheme.Count > 0) {
                        if (ThmMessageBox.Show("Si vuole cancellare il Tema anche sugli altri utenti?", Application.ProductName, System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes) {
                            foreach (Theme lt in lsTheme) lt.Delete();
                        }
                    }
                }
            }
            // This converts the list row back to the map's index, because the list is reversed.
            // With 5 themes, row 0 maps to index 4 and row 4 maps to index 0.
            themeOrder = _map.Themes.Count - 1 - dlvThemes.SelectedIndex;
            // cancella tutti i temi dalla mappa e rilegge la griglia
            _map.DeleteThemes(themeOrder);
            // The map's bounding rectangle is recalculated after the removal, and the list is then
            // reloaded from the map.
            _map.CalculateMBR();
            LoadMap();
        }


        /// <summary>
        /// This opens the renderer dialog for the existing renderer. The result is ignored because
        /// there is no earlier renderer to restore.
        /// </summary>
        private void menuItemRendererEdit_Click( object sender, EventArgs e ) {
            if (dlvThemes.SelectedObject == null) return;
            Theme lt = (Theme)dlvThemes.SelectedObject;
            EditRenderer(lt);
        }

        private void dlvThemes_SelectedIndexChanged(object sender, EventArgs e) {
        }

        /// <summary>
        /// Evento di esportazione della legenda della mappa in formati excell o hmtl
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e) {
            // An empty list has nothing to export, so the dialog is not shown.
            if (dlvThemes.Items.Count == 0) return;
            if (saveFileGrid.ShowDialog() == DialogResult.OK) {
                // The format comes from the file extension: a name ending in "xls" goes to the
                // Excel export with the "Legenda" title, and one ending in "html" goes to the HTML
                // export. Any other extension writes nothing.
                if (saveFileGrid.FileName.Substring(saveFileGrid.FileName.Length - 3).ToLower() == "xls") {
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    Windows.Forms.ListView.ListViewExport.ExportGridExcel(dlvThemes, true,  "Legenda", saveFileGrid.FileName);
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                }
                else if (saveFileGrid.FileName.Substring(saveFileGrid.FileName.Length - 4).ToLower() == "html") {
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    Windows.Forms.ListView.ListViewExport.ExportGridHtml(dlvThemes, saveFileGrid.FileName);
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                }
            }
        }
    }
}
