/*
 * Shows a list of Photo records in a thumbnail gallery tied to an owning object, and lets the user
 * save edited photos, open one in its item form, import new ones and delete the selected one from
 * the database. The gallery's SelectedImageID is used directly as an index into Photos, so
 * loading, importing and deleting all keep gallery IDs equal to list positions. Selecting a photo
 * fills the status labels and, when Main.GeoController exists, draws a temporary red point at the
 * photo's position through reflection; the point is replaced on the next selection and removed on
 * closing. Closing offers to save edited photos and writes the window bounds into the application
 * settings under the form name. Function keys from the keyboard hook call the same toolbar
 * handlers while the window is active.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using it.Soldevia.FX.Windows;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.Themes;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.TORRITRA.Properties;
using it.Soldevia.FX.Attributes;
using it.Soldevia.FX.Windows.Forms.ListView;
using it.Soldevia.FX.Geo.Geometries;
using System.Reflection;
using it.Soldevia.FX.Geo.Utilities;
using System.Collections.Specialized;

namespace it.Soldevia.FX.TORRITRA.Forms
{
    public partial class FormGalleryPhoto : ThmFormToolbar, IFormSearchDalItem
    {
        /// <summary>
        /// Sizing happens here rather than in Load so the window does not visibly resize after it
        /// appears.
        /// </summary>
        public FormGalleryPhoto()
        {
            InitializeComponent();
            InitLanguage();
            UpdateSelectState();

            //Posizione e dimensione della finestra
            //Devo farlo qui perchè se lo faccio nell'handler dell'evento Load si vede il cambiamento della dimensione della finestra
            Rectangle availableRect = Main.GetMdiClientRectangle();
            // When the MDI client rectangle is empty, the designer size of 908x530 is kept.
            if (availableRect != Rectangle.Empty)
            {
                // Negative inflation shrinks the rectangle on every side: a 1000x800 area at (0,0)
                // with deltas 10 and 20 becomes 980x760 at (10,20).
                availableRect.Inflate(Main.DeltaX_MdiClientForm * -1, Main.DeltaY_MdiClientForm * -1);
                this.Bounds = availableRect;
            }

            #region ColumnOrder
            if (Settings.Default.GridFormColumnOrder != null)
            {
                string sOrder = null;
                string[] arOrder;
                int i;

                foreach (string columnOrder in Settings.Default.GridFormColumnOrder)
                {
                    if (columnOrder.StartsWith(this.Name))
                    {
                        // Settings entries are the form name, one separator character, then
                        // comma-separated values, so "FormGalleryPhoto=1,0,2" yields "1,0,2".
                        sOrder = columnOrder.Substring(this.Name.Length + 1);
                        try
                        {
                            arOrder = sOrder.Split(new char[] { ',' });
                            i = 0;
                            foreach (string colOrder in arOrder)
                            {
                                i++;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            #endregion
            // The hook reports key presses wherever they happen; the handler returns early unless
            // this window is active.
            KeyboardHookManager.KeyUp += new KeyEventHandler(KeyboardHookManager_KeyUp);
        }
		#region Components
		/// <summary>
		/// Variabile di progettazione necessaria.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        #endregion

        #region Dispose
        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Dispose
        /// <summary>
        /// Position i in this list is the gallery image ID i; every handler that indexes it by
        /// SelectedImageID relies on that.
        /// </summary>
        public List<Photo> Photos;

        /// <summary>
        /// Owner record, its identifier and its type, passed on to Photo.ImportImage so imported
        /// photos are linked to the same owner.
        /// </summary>
        private IDalItem _linkObject = null;
        private string _linkObjectID = null; 
        private Type _linkObjectClass = null;
        #region InitLanguage
        private void InitLanguage()
        {
        }
        #endregion InitLanguage
        #region UpdateStatusLabel
        private void UpdateStatusLabel()
		{
        }
        #endregion UpdateStatusLabel
        #region LoadPhotos
        /// <summary>
        /// Photos must not be null, since Count is read after loading. The caption switches to the
        /// owner's LabelEntity when there is one, and the first photo is selected with its map
        /// point drawn explicitly.
        /// </summary>
        public void LoadPhotos(List<Photo> photos, string idClasse,Type classe, IDalItem linkObject)
        {

            this.Photos = photos;
            LoadPhotos();
            _linkObject = linkObject;
            _linkObjectID= idClasse;
            _linkObjectClass = classe;
            if (_linkObject != null && !string.IsNullOrEmpty(_linkObject.LabelEntity))
            {
                this.Text = _linkObject.LabelEntity;
                this.TextHtml = _linkObject.LabelEntity;
            }

            if (Photos.Count > 0)
            {
                thmPhotoGallery1.SelectedImageID = 0;
                UpdateTempDrawItem(Photos[0]);
            }
        }
        /// <summary>
        /// Adds images with consecutive IDs starting at 0, so callers must clear the gallery first
        /// or the IDs would collide with existing ones.
        /// </summary>
        private void LoadPhotos()
        {
            int index=0;
            foreach(Photo p in Photos)
            {   
                
                thmPhotoGallery1.AddImage(index, p.IMAGE,p.Note);
                index = index+1;
            }

        }
        #endregion
        #region Toolbar
        /// <summary>
        /// Saves only items flagged EditEntity; also reached from F2 and from the closing prompt,
        /// where sender and e are null.
        /// </summary>
        private void tsbSave_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            foreach (IDalItem item in Photos)
            {
                if (item.EditEntity) item.Save();
            }
            Cursor.Current = Cursors.Default;

        }
        /// <summary>
        /// A modal gallery opens the item as a dialog; otherwise the item form opens non-modally
        /// with a closing callback. Its owner is the MDI parent if set, else this form's Owner.
        /// </summary>
        private void tsbOpen_Click(object sender, EventArgs e)
        {
            if (Photos == null || Photos.Count == 0) return;
            if (thmPhotoGallery1.SelectedImageID < 0) return;

            IDalItem item = Photos[thmPhotoGallery1.SelectedImageID];
            if (Modal)
                FormDalItemFactory.OpenItemFormDialog(item.GetType(), item, MdiParent == null ? Owner : MdiParent, null, false, false);
            else
                FormDalItemFactory.OpenItemForm(item.GetType(), item, MdiParent == null ? Owner : MdiParent, new FormClosingEventHandler(OpenItemFormClosing));

        }

        private void OpenItemFormClosing(object sender, FormClosingEventArgs e)
        {
            Form f = sender as Form;
            if (f == null) return;
            if (f.DialogResult != DialogResult.OK) { }

        }
        /// <summary>
        /// The whole gallery is rebuilt from Photos after the import, so IDs restart at 0 and match
        /// list positions again; any exception is discarded.
        /// </summary>
        private void tsbNewItem_Click(object sender, EventArgs e)
        {
            try
            {
                Photo.ImportImage(Photos, _linkObjectID, _linkObjectClass);
                thmPhotoGallery1.ClearAllImages();
                LoadPhotos();
                // Keeps a selection after rebuilding when at least one photo exists.
                if (thmPhotoGallery1.SelectedImageID == -1 && Photos.Count > 0) thmPhotoGallery1.SelectedImageID = 0;
            }
            catch
            {
            }
        }

        private void SetNomeForm(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A new item accepted with OK is appended to Photos and added to the gallery with ID
        /// Count-1, the same position it has in the list.
        /// </summary>
        private void NewItemFormClosing(object sender, FormClosingEventArgs e)
        {
            Form f = sender as Form;
            if (f == null) return;
            if (f.DialogResult != DialogResult.OK) return;
            if (f is IFormDalItem)
            {
                Photos.Add((Photo)((IFormDalItem)f).CurrentItem);
                thmPhotoGallery1.AddImage(Photos.Count-1,Photos[Photos.Count - 1].IMAGE,Photos[Photos.Count - 1].Note); 
            }
        }

        /// <summary>
        /// Needs a selection and a Yes answer; the record is deleted from the database before it
        /// leaves the list and the gallery.
        /// </summary>
        private void tsbDelete_Click(object sender, EventArgs e)
        {
            if (Photos == null || Photos.Count == 0) return;
            if (thmPhotoGallery1.SelectedImageID < 0) return;
            if (ThmMessageBox.Show("ELIMINARE DAL DB LA FOTOGRAFIA SELEZIONATA?", Application.ProductName, MessageBoxButtons.YesNo, it.Soldevia.FX.Windows.Forms.MessageBoxIcon.Question) == DialogResult.No) return;

            IDalItem item = Photos[thmPhotoGallery1.SelectedImageID];
           
            item.Delete();
            // The previous photo becomes selected: deleting index 2 selects 1, while deleting
            // index 0 gives -1, which is then clamped to 0, the photo that moved up.
            int lasRow = thmPhotoGallery1.SelectedImageID-1;
            // Both removals read SelectedImageID as their argument, so list and gallery lose the
            // same position.
            Photos.RemoveAt(thmPhotoGallery1.SelectedImageID);
            thmPhotoGallery1.RemoveImage(thmPhotoGallery1.SelectedImageID);

            if (Photos.Count>0)
            {
                if (lasRow<0)
                    thmPhotoGallery1.SelectedImageID = 0;
                else
                    thmPhotoGallery1.SelectedImageID = lasRow;
            }

        }

        private void tsbPrint_Click(object sender, EventArgs e)
        {
       
        }

        private void tsbGraphics_Click(object sender, EventArgs e)
        {
        }

        private void tsbExport_Click(object sender, EventArgs e)
        {
          }

        /// <summary>
        /// Runs the save prompt only if at least one photo has EditEntity set, then removes the map
        /// point and persists the bounds.
        /// </summary>
        private void _FormClosing(object sender, FormClosingEventArgs e)
        {

            bool modify = false;
            foreach (IDalItem item in Photos)
            {
                if (item.EditEntity)
                {
                    modify = true;
                    break;
                }
            }

            if (modify)
            {
                if (ThmMessageBox.Show("SALVARE LE MODIFICHE EFFETTUATE?", Application.ProductName, MessageBoxButtons.YesNo, it.Soldevia.FX.Windows.Forms.MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    tsbSave_Click(null, null);
                }
            }

            DeleteTempDrawItem();

            RectangleConverter r = new RectangleConverter();
            // Bounds are stored as "Name=" followed by RectangleConverter text (x, y, width,
            // height), formatted with the current culture.
            string bStr = Name + "=" + r.ConvertToString(this.Bounds);

            int i = 0;

            // The loop stops at the first entry starting with this form's name; with no match i
            // ends equal to Count.
            if (Settings.Default.GridFormBounds != null)
            {
                foreach (string bounds in Settings.Default.GridFormBounds)
                {
                    if (bounds.StartsWith(this.Name))
                    {
                        break;
                    }
                    i++;
                }

                // With 3 entries and no match i is 3, greater than 2, so a new entry is appended;
                // otherwise the matching entry is replaced.
                if (i > Settings.Default.GridFormBounds.Count - 1)
                    Settings.Default.GridFormBounds.Add(bStr);
                else
                    Settings.Default.GridFormBounds[i] = bStr;
            }
            else
            {
                // The collection is created the first time any bounds are stored.
                Settings.Default.GridFormBounds = new StringCollection();
                Settings.Default.GridFormBounds.Add(bStr);
            }

            Settings.Default.Save();

        }
        #endregion Toolbar

        private void dlvDAL_SelectionChanged(object sender, EventArgs e)
        {
            UpdateStatusLabel();
        }

        #region dlvDAL_HyperlinkClicked
        /// <summary>
        /// Rows whose object is not an IDalItem are ignored; others open in their item form with
        /// the same owner rule as tsbOpen_Click.
        /// </summary>
        private void dlvDAL_HyperlinkClicked(object sender, HyperlinkClickedEventArgs e)
        {
            IDalItem item = e.Item.RowObject as IDalItem;
            if (item == null) return;
            FormDalItemFactory.OpenItemForm(item.GetType(), item, this.MdiParent == null ? this.Owner : this.MdiParent, new FormClosingEventHandler(OpenItemFormClosing));
        }
        #endregion dlvDAL_HyperlinkClicked
        #region IFormSearchDalItem

        #region Properties

        private bool mMultiSelectedMode = false;
        public bool MultiSelectedMode
        {
            get { return mMultiSelectedMode; }
            set
            {
                // Setting the current value again has no effect.
                if (value == mMultiSelectedMode) return;
                mMultiSelectedMode = value;
            }
        }

        private List<IDalItem> mSelectedItems = new List<IDalItem>();
        public List<IDalItem> SelectedItems
        {
            get { return mSelectedItems; }
        }

        /// <summary>
        /// Changing this value refreshes the toolbar state through UpdateSelectState; setting the
        /// same value does nothing.
        /// </summary>
        private bool mSelectedMode = false;
        public bool SelectedMode
        {
            get { return mSelectedMode; }
            set
            {
                if (value == mSelectedMode) return;
                mSelectedMode = value;
                UpdateSelectState();
            }
        }

        private void UpdateSelectState()
        {
        }
        #endregion Properties

        #endregion IFormSearchDalItem
        /// <summary>
        /// F5 and F6 both delete, F9 does nothing and Print Screen calls the print handler; each
        /// handler still applies its own guards.
        /// </summary>
        private void KeyboardHookManager_KeyUp(object sender, KeyEventArgs e)
        {
            if (!IsWindowActive) return;

            switch (e.KeyCode)
            {
                case System.Windows.Forms.Keys.F2:
                    tsbSave_Click(sender, e);
                    break;

                case System.Windows.Forms.Keys.F3:
                    tsbOpen_Click(sender, e);
                    break;

                case System.Windows.Forms.Keys.F4:
                    tsbNewItem_Click(sender, e);
                    break;

                case System.Windows.Forms.Keys.F5:
                case System.Windows.Forms.Keys.F6:
                    tsbDelete_Click(sender, e);
                    break;

                case System.Windows.Forms.Keys.F7:
                    tsbGraphics_Click(sender, e);
                    break;

                case System.Windows.Forms.Keys.F8:
                    tsbExport_Click(sender, e);
                    break;

                case System.Windows.Forms.Keys.F9:
                    break;

                case System.Windows.Forms.Keys.Snapshot:
                    tsbPrint_Click(sender, e);
                    break;
             }
        }

        /// <summary>
        /// Centers the map on the selected photo by looking up SetCenter(Coordinate) on the
        /// controller at run time; if the method is missing nothing happens, and invocation errors
        /// are discarded.
        /// </summary>
        private void tsbZoomRecord_Click(object sender, EventArgs e)
        {
            if (Photos == null || Photos.Count == 0) return;
            if (Main.GeoController == null) return;
            if (thmPhotoGallery1.SelectedImageID < 0) return;

            Photo p = Photos[thmPhotoGallery1.SelectedImageID];
            if (p.Coordinate != null)
            {
                // A zero on either axis is treated as not located.
                if (p.X != 0 && p.Y != 0)
                {
                    try
                    {
                        Type tGeo = Main.GeoController.GetType();
                        MethodInfo mi = tGeo.GetMethod("SetCenter", new Type[] { typeof(Coordinate) });
                        if (mi != null)
                        {
                            mi.Invoke(Main.GeoController, new object[] { p.Coordinate });
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// A negative ID means no selection: labels are cleared and the map point removed.
        /// </summary>
        private void thmPhotoGallery1_SelectionChanged(object sender, EventArgs e)
        {
            if (thmPhotoGallery1.SelectedImageID < 0)
            {
                lblDescription.Text = "";
                lblData.Text = "";
                lblCoordinate.Text = "";
                UpdateTempDrawItem( null);
            }
            else
            {
                Photo p = Photos[thmPhotoGallery1.SelectedImageID];
                lblDescription.Text = p.Note;
                lblData.Text = p.Data.ToShortDateString();

                GeoAngle longi;

                // Coordinates are shown only when both values are non-zero, as latitude with N/S
                // followed by longitude with W/E.
                if (p.Latitudine != 0 && p.Longitudine != 0)
                {                  
                    longi= GeoAngle.FromDouble(p.Latitudine);
                    lblCoordinate.Text =longi.ToString("NS");
                    longi = GeoAngle.FromDouble(p.Longitudine);
                    lblCoordinate.Text += " " + longi.ToString("WE");
                    UpdateTempDrawItem(p);
                }
                else
                {
                    lblCoordinate.Text = "";
                    UpdateTempDrawItem(null);
                }
            }
        }

        /// <summary>
        /// Removal passes the Guid in the draw item's public ID field to RemoveTemporaryDrawItem;
        /// errors are discarded because the map is optional.
        /// </summary>
        private void DeleteTempDrawItem()
        {
            if (Main.GeoController == null) return;

            if (mTempDrawItem != null)
            {
                try
                {
                    MethodInfo mi = Main.GeoController.GetType().GetMethod("RemoveTemporaryDrawItem", new Type[] { typeof(Guid) });
                    FieldInfo fi = mTempDrawItem.GetType().GetField("ID");
                    mi.Invoke(Main.GeoController, new object[] { fi.GetValue(mTempDrawItem) });
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Object returned by the controller's AddTemporaryDrawItem; only its ID field is used, to
        /// remove it later.
        /// </summary>
        private object mTempDrawItem = null;
        /// <summary>
        /// Always removes the previous point first, so at most one point from this form stays
        /// drawn; a null photo only repaints the view.
        /// </summary>
        private void UpdateTempDrawItem(Photo p)
        {
            if (Main.GeoController == null) return;

            MethodInfo mi;
            FieldInfo fi;

            if (mTempDrawItem != null)
            {
                try
                {
                    mi = Main.GeoController.GetType().GetMethod("RemoveTemporaryDrawItem", new Type[] { typeof(Guid) });
                    fi = mTempDrawItem.GetType().GetField("ID");
                    mi.Invoke(Main.GeoController, new object[] { fi.GetValue(mTempDrawItem) });
                }
                catch
                {
                }
            }

            if (p == null)
            {
                try
                {
                    mi = Main.GeoController.GetType().GetMethod("RepaintView");
                    mi.Invoke(Main.GeoController, null);
                }
                catch
                {
                }
                return;
            }
                
            try
            {
                //Inserisco il disegno temporaneo solo se localizzato
                if (p.Coordinate != null && p.X != 0 && p.Y != 0)
                {
                    // The lookup needs the exact parameter types Geometry and Color, so the
                    // GeoPoint is passed in as a Geometry.
                    mi = Main.GeoController.GetType().GetMethod("AddTemporaryDrawItem", new Type[] { typeof(Geometry), typeof(Color) });
                    mTempDrawItem = mi.Invoke(Main.GeoController, new object[] { new GeoPoint(p.X, p.Y), Color.Red });

                    mi = Main.GeoController.GetType().GetMethod("RepaintView");
                    mi.Invoke(Main.GeoController, null);
                }
            }
            catch
            {
            }
        }

    }
}
