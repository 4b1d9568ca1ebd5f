/*
 * Edits a single GIS Theme through the designer's binding source, whose bound fields cover
 * description, visibility scales, snap and filter condition. LoadDalItem must run first: it takes
 * the passed item or creates a new Theme, turns on RegisterEdit, computes the bounding box and
 * fills the level/map and extent labels before binding. Choosing a level or a map clears the
 * other, then recomputes the box and refreshes the labels. On OK a modal form only sets
 * DialogResult, while a modeless one calls Save itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.TORRITRA.GIS;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;
using it.Soldevia.FX.Geo;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.Themes.Controls;
using System.Data.SqlTypes;

namespace it.Soldevia.FX.TORRITRA.Forms
{
    public partial class FormTheme : ThmForm, IFormDalItem
    {
        /// <summary>
        /// Every handler and UpdateLevelMap dereference this, so LoadDalItem has to be called
        /// before the form is used.
        /// </summary>
        private TORRITRA.GIS.Theme _item;
        /// <summary>
        /// Description captured when an existing item is loaded; stays null for a new one.
        /// </summary>
        private string _oldname;
        private bool mReadOnly = false;
        public FormTheme()
        {
            InitializeComponent();
        }

        public void LoadDalItem(IDalItem item)
        {
            // The as cast yields null for a null item or any other type, and both cases fall into
            // creating a fresh Theme.
            _item = item as TORRITRA.GIS.Theme;
            if (_item == null)
            {
                _item = new Theme();
                _item.RegisterEdit = true;
            }
            else
            {
                _item.RegisterEdit = true;
                _oldname = _item.Description;
            }
            // The extent is computed before UpdateLevelMap so lblMBR shows current values, and the
            // item is added to bindingDAL last so bound controls display the prepared item.
            _item.CalculateMBR();
            UpdateLevelMap();
            bindingDAL.Add(_item);
        }


        public IDalItem CurrentItem
        {
            get { return _item; }
        }

        public bool ReadOnly
        {
            get { return mReadOnly; }
            set
            {
                if (mReadOnly == value) return;
                mReadOnly = value;
            }
        }

        /// <summary>
        /// A level takes precedence over a map; with neither, the label keeps its previous text,
        /// and the picture is only ever set from a level.
        /// </summary>
        private void UpdateLevelMap()
        {
            if (_item.Level != null)
            {
                lblLevelName.Text = "<b>" + _item.Level.LevelName + "</b>";
                imgLevelMap.Image = _item.Level.ImageLevelType;
            }
            else if (_item.RefMap != null)
            {
                lblLevelName.Text = "<b>" + _item.RefMap.Description + "</b>";
            }
            // For MinX 1234.5, MinY 10, MaxX 2000, MaxY 20.25 this shows "1234.500 - 10.000" over
            // "2000.000 - 20.250", using the current culture's decimal separator.
            lblMBR.Text = String.Format("{0} - {1}" + "\n" + "{2} - {3}",
                _item.MinX.ToString("0.000"), _item.MinY.ToString("0.000"),
                _item.MaxX.ToString("0.000"), _item.MaxY.ToString("0.000"));
        }

        /// <summary>
        /// Returns a white 54x54 bitmap; an ImageRenderer gets the theme's stored Preview scaled
        /// into it, other renderers draw their own preview and are disposed afterwards, and a null
        /// renderer leaves it blank.
        /// </summary>
        private Bitmap SetRendererPreview(IRenderer renderer, Theme lt)
        {
            Bitmap bmp = new Bitmap(54, 54);
            Graphics ig = Graphics.FromImage(bmp);
            ig.Clear(Color.White);
            if (renderer != null)
            {
                if (renderer is ImageRenderer)
                {
                    if (lt.Preview != null)
                    {
                        ig.DrawImage(lt.Preview, new Rectangle(new Point(), bmp.Size),
                             new Rectangle(new Point(0, 0), lt.Preview.Size), GraphicsUnit.Pixel);
                    }
                    ig.Dispose();
                    return bmp;
                }

                renderer.SetupRenderer();
                try
                {
                    renderer.Preview(ig, new Rectangle(new Point(), bmp.Size));
                }
                catch { }
                renderer.Dispose();
                ig.Dispose();
                return bmp;
            }
            return bmp;
        }

        private void cmdAnnulla_Click(object sender, EventArgs e)
        {

            if (Modal)
            {
                DialogResult = DialogResult.Cancel;
                this.Close();
            }
            else
            {
                Close();
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // An invalid item or empty description returns silently and leaves the form open.
            if (!_item.IsValidEntity()) return;
            if (String.IsNullOrEmpty(_item.Description)) return;
            //Crea render se non associato
            if (_item.IdTheme == null && _item.Level != null)
            {
                // A level type not listed here leaves RENDERER as it was.
                switch (_item.Level.LevelType)
                {
                    case GIS.LevelType.Point: 
                        _item.RENDERER = new PointRenderer();
                        break;
                    case GIS.LevelType.LineString: 
                        _item.RENDERER = new LineRenderer();
                        break;
                    case GIS.LevelType.Polygon: 
                        _item.RENDERER = new PolygonRenderer();
                        break;
                    case GIS.LevelType.Raster: 
                        _item.RENDERER = new ImageRenderer();
                        break;
                }
            }

            // In the modal case no Save happens here; the caller reads DialogResult and decides.
            if (Modal)
            {
                DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                _item.Save();
                Close();
            }
        }

        private void selezionaLivelloToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormSelectLevel frm = new FormSelectLevel();
            frm.Owner = this;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Clearing RefMap first keeps the theme tied to a level or a map, never both.
                _item.RefMap = null;
                _item.Level = frm.SelectLevel;
                _item.CalculateMBR();
                UpdateLevelMap();
            }
            frm.Close();
        }

        private void cmdSelectLevelMap_Click(object sender, EventArgs e)
        {
            // Opens the menu at the button's right edge, aligned with its top.
            Point p = new Point(cmdSelectLevelMap.Width, 0);
            mnuSelectLevelMap.Show(cmdSelectLevelMap, p);
        }

        private void modificaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_item.Level != null)
            {
                // The labels are refreshed only when the level editor closes with OK.
                if (it.Soldevia.FX.DAL.FormDalItemFactory.OpenItemFormDialog<TORRITRA.GIS.Level>(_item.Level, this) == DialogResult.OK)
                {
                    UpdateLevelMap();
                }
            }
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            if (_item.Level != null)
            {
                if (it.Soldevia.FX.DAL.FormDalItemFactory.OpenItemFormDialog<TORRITRA.GIS.Level>(_item.Level, this) == DialogResult.OK)
                {
                    UpdateLevelMap();
                }
            }
        }

        private void selezionaMappaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormSelectMap frm = new FormSelectMap(Main.CurrentUser);
            frm.Owner = this;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                _item.RefMap = frm.SelectMap;
                // Level is cleared because UpdateLevelMap prefers a level and would otherwise hide
                // the chosen map.
                _item.Level = null;
                _item.CalculateMBR();
                UpdateLevelMap();
            }
            frm.Close();

        }
    }
}
