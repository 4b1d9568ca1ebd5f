/*
 * Edits one Menu entry in a dialog. LoadDalItem must run first, because the OK and icon handlers
 * use _item. It wraps the given Menu, or a new one, in the binding source that fills the title,
 * dll, function, description and icon fields. Clicking the icon opens a popup picker, and its
 * choice is copied back when the popup closes. OK validates the entry, then either returns OK to a
 * modal caller or saves and closes.
 */
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.Windows.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace it.Soldevia.FX.TORRITRA.Forms
{
    public partial class FormMenuItem : ThmForm, IFormDalItem
    {
        #region Global Vars
        private Menu       _item;
        private Popup      _popupCoordinate;
        private bool       mReadOnly = false;
        #endregion


        #region Constructor

        public FormMenuItem()
        {
            InitializeComponent();
        }

        #endregion


        #region IFormDalItem Members

        public void LoadDalItem(IDalItem item)
        {
            // Any item that is not a Menu, null included, leads to a new empty Menu.
            _item       = item as Menu;
            if (_item == null)
            {
                // Inserimento di una nuova voce di menu
                _item = new Menu();
            }
            else
            {
                _item.RegisterEdit = true;
            }
            // Adding the item to the binding source loads its properties into the bound text boxes
            // and picture.
            bindingDAL.Add(_item);
        }

        public IDalItem CurrentItem
        {
            get { return _item; }
        }

        public bool ReadOnly
        {
            get
            {
                return mReadOnly;
            }
            set
            {
                if (mReadOnly == value) return;
                mReadOnly = value;
            }
        }

        #endregion


        #region Event Handlers

        private void cmdAnnulla_Click(object sender, EventArgs e)
        {
            if (Modal)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            else
            {
                Close();
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            if (!_item.IsValidEntity()) return;
            // When shown modally the item is not saved here; the caller gets DialogResult.OK and
            // can read CurrentItem.
            if (Modal)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else 
            {
                _item.Save();
                Close();
            }
        }

        #endregion

        private void imgIcon_Click(object sender, EventArgs e)
        {
            Point coordinate        = PointToClient(Cursor.Position);
            
            SelectMenuIcons control = new SelectMenuIcons();
            _popupCoordinate = new Popup(control);

            // X follows the cursor, while Y is one pixel above the icon's top edge.
            coordinate.Y            = imgIcon.Location.Y - 1;
            _popupCoordinate.Closed += _popupCoordinate_Closed;
            _popupCoordinate.Show(this, coordinate, ToolStripDropDownDirection.BelowRight);
        }

        private void _popupCoordinate_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            SelectMenuIcons control  = (SelectMenuIcons)_popupCoordinate.Content;
            // If the popup closes with no icon chosen, both the picture and IdIcon stay unchanged.
            if (control.SelectIcon != null)
            {
                imgIcon.Image   = control.SelectIcon.ICON;
                _item.IdIcon    = control.SelectIcon.Id;
            }
        }
    }
}
