/*
 * Lists user roles read through Main.IDP and lets the user add, open or delete them. LoadRoles
 * refills the list with one ItemRole per Role, and the constructor calls it once after
 * InitializeComponent. Add and open go through FormDalItemFactory with the form's MDI parent, and
 * the edit button reuses the double-click handler. Deletion asks for confirmation, deletes the
 * role, then drops only the selected row without reloading. ItemRole paints each 44-pixel row as a
 * themed background, an icon and the role description.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using it.Soldevia.FX;
using it.Soldevia.FX.Geo;
using it.Soldevia.FX.Themes;
using it.Soldevia.FX.Themes.Painter;
using it.Soldevia.FX.Utils;
using it.Soldevia.FX.Utils.Drawing;
using it.Soldevia.FX.Attributes;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.TORRITRA.Properties;

namespace it.Soldevia.FX.TORRITRA.Forms
{
    /// <summary>
    /// Form di gestione ruoli utente.
    /// </summary>
    public partial class frmRoles : ThmForm
    {
        public frmRoles()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because it fills lstRole.
            LoadRoles();
        }

        /// <summary>
        /// Carica i ruoli nella lista.
        /// </summary>
        public void LoadRoles()
        {
            // BeginUpdate and EndUpdate bracket the clear and refill so the list does not repaint
            // per item.
            lstRole.BeginUpdate();
            lstRole.Items.Clear();

            Cursor.Current = Cursors.WaitCursor;

            List<Role> roles = new List<Role>();
            // ReadList adds its results into the passed list, which is handed over as a
            // non-generic IList.
            Main.IDP.ReadList<Role>((IList)roles, CascadeType.All, false);

            foreach (Role g in roles)
                lstRole.Items.Add(new ItemRole(g));

            Cursor.Current = Cursors.Default;

            lstRole.EndUpdate();
        }

        #region Role Add/Edit/Delete

        private void cmdRoleAdd_Click(object sender, EventArgs e)
        {
            FormDalItemFactory.NewItemForm<Role>(this.MdiParent);
        }

        private void cmdRoleEdit_Click(object sender, EventArgs e)
        {
            // Edit and double-click share one path, so both open the currently selected role.
            lstRole_DoubleClick(sender, e);
        }

        private void lstRole_DoubleClick(object sender, EventArgs e)
        {
            // With no selection there is nothing to open.
            if (lstRole.SelectedItem == null)
                return;

            ItemRole item = (ItemRole)lstRole.SelectedItem;
            FormDalItemFactory.OpenItemForm<Role>(item.Item, this.MdiParent);
        }

        private void cmdRoleDelete_Click(object sender, EventArgs e)
        {
            if (lstRole.SelectedItem == null)
                return;
  
            string nome = ((ItemRole)lstRole.SelectedItem).Text;
            // The name shown is the row's Text, which is the role description; answering No leaves
            // everything untouched.
            if (ThmMessageBox.Show
                    (string.Format
                     ("Eliminare il ruolo <b>{0}</b>?", nome), Application.ProductName,
                     MessageBoxButtons.YesNo, it.Soldevia.FX.Windows.Forms.MessageBoxIcon.Question) == DialogResult.No)
                return;

            Role utente = ((ItemRole)lstRole.SelectedItem).Item;
            // The role is deleted before the row is removed, so if Delete throws the row stays in
            // the list.
            utente.Delete();

            lstRole.RemoveSelected();
        }

        #endregion
    }

    #region Classe ItemRole

    /// <summary>
    /// Wraps one Role as a custom list row and caches the "MainMenu" theme element to paint its
    /// background.
    /// </summary>
    class ItemRole : ThmCustomListBox.CustomItem
    {
        private ThemeElement _sfondo;
        private Role _role;
        private Rectangle _previewRect;

        public ItemRole(Role role)
        {
            _role = role;
            // Looked up once per item; it can be null, which DrawItem checks before painting.
            _sfondo = ThemeManager.Current["MainMenu"];
        }

        public override string Text
        {
            get
            {
                if (_role == null)
                    return null;

                return _role.Description;
            }
            set
            {
                _role.Description = value;
            }
        }

        /// <summary>
        /// Ruolo associato all'elemento della lista.
        /// </summary>
        public Role Item
        {
            get
            {
                return _role;
            }
            set
            {
                _role = value;
            }
        }

        public override void DrawItem(DrawItemEventArgs e)
        {
            // Only rows with no special state get the themed background; selected or focused rows
            // are drawn by the base class.
            if (e.State == DrawItemState.None)
            {
                using (GraphicsCache cache = new GraphicsCache(e.Graphics))
                {
                    if (_sfondo != null)
                    {
                        Rectangle bounds = e.Bounds;
                        // Moves the left edge 2 px right and narrows by 2, keeping the right edge:
                        // X=0, Width=301 becomes X=2, Width=299.
                        bounds.X += 2;
                        bounds.Width -= 2;
                        _sfondo.Bounds = bounds;

                        ObjectPainter.DrawObject(
                            cache,
                            ThemeElementPainter.Default,
                            _sfondo);
                    }
                }
            }
            else
                base.DrawItem(e);
        }

        public override void DrawItemContent(DrawItemEventArgs e)
        {
            // Disegna l'anteprima
            _previewRect = new Rectangle(4, 6, 32, 32);
            // Offsets the 32x32 icon into the row: for a row at (0, 88) it lands at (4, 94).
            _previewRect.Y += e.Bounds.Y;
            _previewRect.X += e.Bounds.X;

            Rectangle textRect = ImageText.DrawImage(
                e.Graphics, Resources.Role32BN, _previewRect,
                ContentAlignment.MiddleLeft);

            StringFormat format = StringFormat.GenericDefault;
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Near;

            Font font = new Font(e.Font.FontFamily, e.Font.Size * 1.2f, FontStyle.Bold);
            // Text begins 3 px past the right edge of the rectangle DrawImage returned and
            // stretches to 3 px short of the row width.
            textRect.X += 3 + textRect.Width;
            textRect.Width = e.Bounds.Width - textRect.X - 3;
            textRect.Y = e.Bounds.Y + 2;
            // 44 minus 4 gives a 40-px text area starting 2 px below the row top.
            textRect.Height = GetItemHeight() - 4;

            // Disegna il nome del ruolo
            ImageText.DrawText(
                e.Graphics, Text,
                textRect,
                font, Color.Black, format);

            font = new Font(e.Font.FontFamily, e.Font.Size, FontStyle.Bold);
            if (_role != null)
            {
                string data = "";
                format.Alignment = StringAlignment.Near;
                // Far line alignment puts this second line at the bottom of the same 40-px area,
                // in orange at the base font size.
                format.LineAlignment = StringAlignment.Far;

                ImageText.DrawText(
                    e.Graphics, data,
                    textRect, font, Color.FromArgb(0xFF, 0x8C, 0x00),
                    format);
            }
        }

        public override int GetItemHeight()
        {
            // Fixed height that fits the 32-px icon placed 6 px down; DrawItemContent derives its
            // text height from it.
            return 44;
        }

        public override string ToString()
        {
            // Returning the description lets any text-based display of the item show the role
            // name.
            return Text;
        }
    }

    #endregion
}
