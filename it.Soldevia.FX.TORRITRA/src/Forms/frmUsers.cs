/*
 * Fills a list with the users read through Main.IDP, wrapping each as an ItemUser that the
 * owner-drawn list paints with a profile image, the user name and, if set, the role description.
 * Add opens a new user form in the MDI parent. Edit and double-click open the selected user's form
 * there. Delete asks for confirmation, deletes the user, then removes its row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.Utils.Drawing;
using it.Soldevia.FX.Themes;
using it.Soldevia.FX.Themes.Painter;

namespace it.Soldevia.FX.TORRITRA.Forms
{
	/// <summary>
	/// Form listing users.
	/// </summary>
	public partial class frmUsers : ThmForm
	{
        /// <summary>
        /// Initialize new instance.
        /// </summary>
		public frmUsers()
		{
			InitializeComponent();
            // Must follow InitializeComponent, because it fills lstUser, which exists only after
            // that call.
            LoadUser();
        }

        public void LoadUser()
        {
            // BeginUpdate and EndUpdate hold repaints while the list is refilled, and Clear makes
            // each reload replace the rows rather than append to them.
            lstUser.BeginUpdate();
            lstUser.Items.Clear();

            Cursor.Current = Cursors.WaitCursor;

            List<User> users = new List<User>();
            Main.IDP.ReadList<User>(users, CascadeType.OnlyMe, false);
            foreach (User user in users)
            {
                lstUser.Items.Add(new ItemUser(user));
            }

            Cursor.Current = Cursors.Default;

            lstUser.EndUpdate();

        }

        private void cmdUserAdd_Click(object sender, EventArgs e)
        {
            FormDalItemFactory.NewItemForm<User>(this.MdiParent);
            
        }

        private void cmdUserEdit_Click(object sender, EventArgs e)
        {
            // Edit reuses the double-click path, so both act on the same selected item.
            lstUser_DoubleClick(sender, e);
        }

        private void lstUser_DoubleClick(object sender, EventArgs e)
        {
            // With no selection, no form opens.
            if (lstUser.SelectedItem == null)
                return;

            ItemUser item = (ItemUser)lstUser.SelectedItem;

            FormDalItemFactory.OpenItemForm<User>(item.Item, this.MdiParent);
        }

        private void cmdUserDelete_Click(object sender, EventArgs e)
        {
            if (lstUser.SelectedItem == null)
                return;

            string name = ((ItemUser)lstUser.SelectedItem).Text;
            string msg = string.Format("Eliminare l'utente <b>{0}</b>?", name);
            DialogResult res = it.Soldevia.FX.Windows.Forms.ThmMessageBox.Show(msg, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.YesNo, it.Soldevia.FX.Windows.Forms.MessageBoxIcon.Question);
            // Only an explicit No cancels, and any other result goes on to delete.
            if (res == DialogResult.No)
                return;

            User item = ((ItemUser)lstUser.SelectedItem).Item;
            // The user is deleted before its row is removed, so if Delete throws, the row stays in
            // the list.
            item.Delete();

            lstUser.RemoveSelected();
        }
        
	}

    class ItemUser : ThmCustomListBox.CustomItem
    {
        ThemeElement _sfondo;
        Rectangle _previewRect;

        User _user;

        public ItemUser(User user)
        {
            _user = user;

            // The themed background element is looked up once per item and reused on every paint.
            // A null result just skips the background.
            _sfondo = ThemeManager.Current["MainMenu"];
        }

        public override string Text
        {
            get
            {
                if (_user == null)
                    return null;
                return _user.UserName;
            }
            set
            {
                _user.UserName = value;
            }
        }

        public User Item
        {
            get { return _user; }
            set { _user = value; }
        }

        public override void DrawItem(DrawItemEventArgs e)
        {
            // Only the plain state gets the themed background, while selected or focused states
            // fall back to the base drawing.
            if (e.State == DrawItemState.None)
            {
                using (GraphicsCache cache = new GraphicsCache(e.Graphics))
                {
                    if (_sfondo != null)
                    {
                        // Shifts the background 2px right and narrows it by 2px, so the right edge
                        // stays put.
                        Rectangle rect = e.Bounds;
                        rect.X += 2;
                        rect.Width -= 2;
                        _sfondo.Bounds = rect;
                        ObjectPainter.DrawObject(cache, ThemeElementPainter.Default, _sfondo);
                    }
                }
            }
            else
                base.DrawItem(e);
        }

        public override void DrawItemContent(DrawItemEventArgs e)
        {
            // The image box is relative to the item. For example, an item with bounds at (0, 44)
            // gets a 32x32 image at (4, 50).
            _previewRect = new Rectangle(4, 6, 32, 32);
            _previewRect.Y += e.Bounds.Y;
            _previewRect.X += e.Bounds.X;

            Rectangle finalRect = ImageText.DrawImage(e.Graphics, Properties.Resources.User_Profile, _previewRect, ContentAlignment.MiddleLeft);

            StringFormat sf = StringFormat.GenericDefault;
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Near;
            Font rosa = new Font(e.Font.FontFamily, e.Font.Size * 1.2f, FontStyle.Bold);

            // The text box starts 3px past the drawn image. For example, an image at X=4 with
            // width 32 puts the text at X=39 with width 301-39-3=259, and a height of 44-4=40.
            finalRect.X += 3 + finalRect.Width;
            finalRect.Width = e.Bounds.Width - finalRect.X - 3;
            finalRect.Y = e.Bounds.Y + 2;
            finalRect.Height = GetItemHeight()-4;

            ImageText.DrawText(e.Graphics, this.Text, finalRect, rosa, Color.Black, sf);

            // The name is top-aligned and the role is bottom-aligned in the same box, in orange,
            // only when a role is set.
            if (_user.Role != null)
            {
                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Far;

                ImageText.DrawText(e.Graphics, _user.Role.Description, finalRect, rosa, Color.FromArgb(255, 140, 0), sf);

            }
        }

        /// <summary>
        /// A fixed 44px fits the 32px image plus margins, and it also sizes the text box in
        /// DrawItemContent.
        /// </summary>
        public override int GetItemHeight()
        {
            return 44;
        }

        /// <summary>
        /// Returns the user name, so anything that shows the item as a string sees that name.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }


    }
}
