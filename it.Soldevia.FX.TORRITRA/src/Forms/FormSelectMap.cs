/*
 * Lets a user pick a map from two tabbed lists, and add, edit or delete maps. System maps come
 * from Main.GetSystemMaps. User maps are read through Main.IDP, filtered on the owner id. Each map
 * is wrapped in an ItemMaps, which supplies the row text, height and drawing for the custom list
 * box. The buttons and the double-clicks choose which list to act on from the tab control's
 * selected index. A chosen map is stored in _selectMap and read through SelectMap after the form
 * closes with DialogResult.OK.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.DAL.Filter;
using it.Soldevia.FX.TORRITRA.GIS;
using it.Soldevia.FX.Themes;
using it.Soldevia.FX.Themes.Painter;
using it.Soldevia.FX.Utils.Drawing;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.TORRITRA.Properties;

#endregion

namespace it.Soldevia.FX.TORRITRA.Forms
{
    public class FormSelectMap : ThmForm
    {
        private System.ComponentModel.IContainer components = null;
        private ThmCustomListBox lstSmap;
        private ThmPanel thmPanel1;
        private ThmButton btnMapEdit;
        private ThmButton btnMapDelete;
        private ThmButton btnMapAdd;
        private ThmButtonStandard cmdSelectMap;
        private ThmTabControl thmTabControl1;
        private TabPage tpUtente;
        private TabPage tpSistema;
        private ThmCustomListBox lstUmap;
        /// <summary>
        /// Set once in the constructor; its UserName decides the ADMIN behaviour when loading,
        /// adding and deleting, and its Id filters the user list.
        /// </summary>
        private User _user;
        /// <summary>
        /// Stays null until cmdSelectMap_Click picks a map; no other method writes it.
        /// </summary>
        private Map _selectMap;

        public FormSelectMap(User user)
        {
            // The list boxes only exist after InitializeComponent, and LoadMapsUser reads _user,
            // so both must be in place before LoadMaps runs.
            this.InitializeComponent();
            _user = user;
            LoadMaps();
        }

        /// <summary>
        /// Each loader clears its box before refilling it, so calling this again reloads both lists
        /// without duplicating rows.
        /// </summary>
        private void LoadMaps()
        {
            LoadMapsSystem();
            LoadMapsUser();
        }

        private void LoadMapsSystem()
        {
            // BeginUpdate and EndUpdate bracket the clear and the refill so the box repaints once,
            // not once per added row.
            lstSmap.BeginUpdate();
            lstSmap.Items.Clear();
            Cursor.Current = Cursors.WaitCursor;

            // The system maps are added as returned, with no filter here; lstSmap is Sorted, so
            // they are shown in order of their Text.
            List<Map> MapList = Main.GetSystemMaps();
            foreach (Map item in MapList)
                lstSmap.Items.Add(new ItemMaps(item));

            Cursor.Current = Cursors.Default;
            lstSmap.EndUpdate();
        }

        private void LoadMapsUser()
        {
            lstUmap.BeginUpdate();
            lstUmap.Items.Clear();
            Cursor.Current = Cursors.WaitCursor;
            // ReadList fills this list passed in by the caller; if nothing matches, it stays empty
            // and the box is left empty.
            List<Map> MapList = new List<Map>();
            OrderGroup order = new OrderGroup();
            order.Add(new OrderElement(Map.DescriptionProp, OrderType.Ascending));
            FilterGroup filter = new FilterGroup();
            // ADMIN sees every map that has an owner; any other user sees only maps whose owner id
            // equals their own.
            if (_user.UserName == "ADMIN")
            {
                filter.AddOR(new FilterElement(Map.IdUserProp, FilterOperator.IsNotNull, _user.Id, true));
            }
            else
            {
                filter.AddOR(new FilterElement(Map.IdUserProp, FilterOperator.IsEqualTo, _user.Id, true));
            }
            // The order by description is passed to the read, but both list boxes are Sorted, so
            // rows end up ordered by their Text.
            Main.IDP.ReadList<Map>(MapList, filter, order, CascadeType.None, false);
            foreach (Map item in MapList)
                lstUmap.Items.Add(new ItemMaps(item));

            Cursor.Current = Cursors.Default;
            lstUmap.EndUpdate();
        }

        /// <summary>
        /// Read by the caller after the dialog closes; it is null if the form closed any way other
        /// than through cmdSelectMap_Click.
        /// </summary>
        public Map SelectMap
        {
            get
            {
                return _selectMap;
            }
        }

        /// <summary>
        /// The new map is given the current user as owner before its dialog opens; a row is added
        /// only when the dialog returns OK.
        /// </summary>
        private void btnMapAdd_Click(object sender, EventArgs e)
        {
            Map newMap = new Map();
            newMap.User = _user;
            if (FormDalItemFactory.OpenItemFormDialog(newMap, this) == DialogResult.OK)
            {
                // An ADMIN's new map goes into the system list and anyone else's into the user
                // list; the list is not reloaded, so Sorted places the new row.
                if (_user.UserName == "ADMIN")
                {
                    lstSmap.BeginUpdate();
                    lstSmap.Items.Add(new ItemMaps(newMap));
                    lstSmap.EndUpdate();
                }
                else
                {
                    lstUmap.BeginUpdate();
                    lstUmap.Items.Add(new ItemMaps(newMap));
                    lstUmap.EndUpdate();
                }
            }
        }

        private void btnMapEdit_Click(object sender, EventArgs e)
        {
            // Passes if either list has a selection, even one on the hidden tab; EditList checks
            // the list actually chosen again.
            if (lstSmap.SelectedItem == null && lstUmap.SelectedItem == null) return;
            // Tab index 1 is the system tab: tpUtente is added to the tab control first, tpSistema
            // second.
            if (thmTabControl1.SelectedIndex == 1)
                EditList(lstSmap);
            else
                EditList(lstUmap);
        }

        /// <summary>
        /// Edits the selected map's own Map object, so a change shows in the row without
        /// re-wrapping it; does nothing when this list has no selection.
        /// </summary>
        private void EditList(ThmCustomListBox lst)
        {
            ItemMaps i = (ItemMaps)lst.SelectedItem;
            if (i == null) return;
            if (FormDalItemFactory.OpenItemFormDialog(i.Item, this) == DialogResult.OK)
            {
                // Refresh repaints the row with any new description; Sorted order is not
                // recomputed for an edited item.
                lst.Refresh();
            }
        }

        private void btnMapDelete_Click(object sender, EventArgs e)
        {
            if (lstSmap.SelectedItem == null && lstUmap.SelectedItem == null) return;
            // Index 1 is the system tab, the only one where deleting is restricted to the user
            // named "ADMIN".
            if (thmTabControl1.SelectedIndex == 1)
            {
                if (_user.UserName != "ADMIN")
                {
                    ThmMessageBox.Show("Impossinile cancellare una mappa di sistema se non si è amministratori.", Application.ProductName, MessageBoxButtons.OK);
                    return;
                }
                // The opening guard may have passed on a selection in the user list, so the system
                // list is checked again here.
                if (lstSmap.SelectedItem == null) return;
                if (ThmMessageBox.Show(string.Format("Eliminare la mappa <b>{0}</b>?", ((ItemMaps)(lstSmap.SelectedItem)).Item.Description), Application.ProductName, MessageBoxButtons.YesNo, it.Soldevia.FX.Windows.Forms.MessageBoxIcon.Question) == DialogResult.No) return;
                Map map = ((ItemMaps)(lstSmap.SelectedItem)).Item;
                // The record is deleted before the row is removed; if Delete throws, the row stays
                // in the list.
                map.Delete();
                lstSmap.RemoveSelected();
            }
            else
            {
                // On the user tab there is no ADMIN check, so any user may delete a map from the
                // list shown there after confirming.
                if (lstUmap.SelectedItem == null) return;
                if (ThmMessageBox.Show(string.Format("Eliminare la mappa <b>{0}</b>?", ((ItemMaps)(lstUmap.SelectedItem)).Item.Description), Application.ProductName, MessageBoxButtons.YesNo, it.Soldevia.FX.Windows.Forms.MessageBoxIcon.Question) == DialogResult.No) return;
                Map map = ((ItemMaps)(lstUmap.SelectedItem)).Item;
                map.Delete();
                lstUmap.RemoveSelected();
            }

        }

        private void cmdSelectMap_Click(object sender, EventArgs e)
        {
            if (lstSmap.SelectedItem == null && lstUmap.SelectedItem == null) return;
            if (thmTabControl1.SelectedIndex == 1)
            {
                // The system list can be empty of selection while the user list has one, so the
                // first guard alone does not ensure the visible tab has a selection.
                if (lstSmap.SelectedItem == null) return;
                _selectMap = ((ItemMaps)lstSmap.SelectedItem).Item;
            }
            else
            {
                if (lstUmap.SelectedItem == null) return;
                _selectMap = ((ItemMaps)lstUmap.SelectedItem).Item;
            }

            // Setting DialogResult before Close lets a ShowDialog caller read SelectMap; the field
            // stays null when no map is chosen.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void lstMap_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking either list acts like the select button, which in turn picks the
            // list by the current tab.
            cmdSelectMap_Click(null, null);
        }

        /// <summary>
        /// lstUmap has its own double-click handler, which behaves the same as the one lstSmap
        /// uses.
        /// </summary>
        private void lstUmap_DoubleClick(object sender, EventArgs e)
        {
            cmdSelectMap_Click(null, null);
        }

        /// <summary>
        /// Disposes the components container only when it exists and disposing is true, then hands
        /// off to the base form.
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
        /// Builds and lays out all controls. Adding tpUtente to the tab control before tpSistema
        /// makes the user tab index 0 and the system tab index 1, which every handler relies on.
        /// Both list boxes are Sorted and have DoubleClick handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.lstSmap = new it.Soldevia.FX.Windows.Forms.ThmCustomListBox();
            this.thmPanel1 = new it.Soldevia.FX.Windows.Forms.ThmPanel();
            this.btnMapEdit = new it.Soldevia.FX.Windows.Forms.ThmButton();
            this.btnMapDelete = new it.Soldevia.FX.Windows.Forms.ThmButton();
            this.btnMapAdd = new it.Soldevia.FX.Windows.Forms.ThmButton();
            this.thmTabControl1 = new it.Soldevia.FX.Windows.Forms.ThmTabControl();
            this.tpUtente = new System.Windows.Forms.TabPage();
            this.lstUmap = new it.Soldevia.FX.Windows.Forms.ThmCustomListBox();
            this.tpSistema = new System.Windows.Forms.TabPage();
            this.cmdSelectMap = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.thmPanel1.SuspendLayout();
            this.thmTabControl1.SuspendLayout();
            this.tpUtente.SuspendLayout();
            this.tpSistema.SuspendLayout();
            this.SuspendLayout();

            this.lstSmap.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lstSmap.BackColor = System.Drawing.Color.White;
            this.lstSmap.IntegralHeight = false;
            this.lstSmap.ItemHeight = 17;
            this.lstSmap.Location = new System.Drawing.Point(6, 3);
            this.lstSmap.Name = "lstSmap";
            this.lstSmap.Size = new System.Drawing.Size(262, 273);
            this.lstSmap.Sorted = true;
            this.lstSmap.Spacing = 4;
            this.lstSmap.TabIndex = 0;
            this.lstSmap.DoubleClick += new System.EventHandler(this.lstMap_DoubleClick);
            this.thmPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.thmPanel1.BackColor = System.Drawing.Color.Transparent;
            this.thmPanel1.Controls.Add(this.btnMapEdit);
            this.thmPanel1.Controls.Add(this.btnMapDelete);
            this.thmPanel1.Controls.Add(this.btnMapAdd);
            this.thmPanel1.Location = new System.Drawing.Point(12, 6);
            this.thmPanel1.Name = "thmPanel1";
            this.thmPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.thmPanel1.Size = new System.Drawing.Size(297, 66);
            this.thmPanel1.TabIndex = 1;
            this.thmPanel1.Text = "thmPanel1";

            this.btnMapEdit.BackColor = System.Drawing.Color.Transparent;
            this.btnMapEdit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnMapEdit.Image = global::it.Soldevia.FX.TORRITRA.Properties.Resources.Map_open_48;
            this.btnMapEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMapEdit.Location = new System.Drawing.Point(67, 4);
            this.btnMapEdit.Name = "btnMapEdit";
            this.btnMapEdit.Size = new System.Drawing.Size(57, 58);
            this.btnMapEdit.TabIndex = 2;
            this.btnMapEdit.UseVisualStyleBackColor = true;
            this.btnMapEdit.Click += new System.EventHandler(this.btnMapEdit_Click);

            this.btnMapDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnMapDelete.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnMapDelete.Image = global::it.Soldevia.FX.TORRITRA.Properties.Resources.Map_delete_48;
            this.btnMapDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMapDelete.Location = new System.Drawing.Point(130, 3);
            this.btnMapDelete.Name = "btnMapDelete";
            this.btnMapDelete.Size = new System.Drawing.Size(57, 58);
            this.btnMapDelete.TabIndex = 1;
            this.btnMapDelete.UseVisualStyleBackColor = true;
            this.btnMapDelete.Click += new System.EventHandler(this.btnMapDelete_Click);

            this.btnMapAdd.BackColor = System.Drawing.Color.Transparent;
            this.btnMapAdd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnMapAdd.Image = global::it.Soldevia.FX.TORRITRA.Properties.Resources.Map_add_48;
            this.btnMapAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMapAdd.Location = new System.Drawing.Point(4, 4);
            this.btnMapAdd.Name = "btnMapAdd";
            this.btnMapAdd.Size = new System.Drawing.Size(57, 58);
            this.btnMapAdd.TabIndex = 0;
            this.btnMapAdd.UseVisualStyleBackColor = true;
            this.btnMapAdd.Click += new System.EventHandler(this.btnMapAdd_Click);

            this.thmTabControl1.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.thmTabControl1.Controls.Add(this.tpUtente);
            this.thmTabControl1.Controls.Add(this.tpSistema);
            this.thmTabControl1.HotTrack = true;
            this.thmTabControl1.Location = new System.Drawing.Point(12, 78);
            this.thmTabControl1.Name = "thmTabControl1";
            this.thmTabControl1.SelectedIndex = 0;
            this.thmTabControl1.Size = new System.Drawing.Size(297, 324);
            this.thmTabControl1.TabIndex = 3;
            this.thmTabControl1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.tpUtente.BackColor = System.Drawing.Color.FromArgb(245, 247, 248);
            this.tpUtente.Controls.Add(this.lstUmap);
            this.tpUtente.ForeColor = System.Drawing.Color.FromArgb(31, 55, 111);
            this.tpUtente.Location = new System.Drawing.Point(4, 28);
            this.tpUtente.Name = "tpUtente";
            this.tpUtente.Padding = new System.Windows.Forms.Padding(3);
            this.tpUtente.Size = new System.Drawing.Size(289, 292);
            this.tpUtente.TabIndex = 1;
            this.tpUtente.Text = "Utente";

            this.lstUmap.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lstUmap.BackColor = System.Drawing.Color.White;
            this.lstUmap.IntegralHeight = false;
            this.lstUmap.ItemHeight = 17;
            this.lstUmap.Location = new System.Drawing.Point(6, 5);
            this.lstUmap.Name = "lstUmap";
            this.lstUmap.Size = new System.Drawing.Size(277, 283);
            this.lstUmap.Sorted = true;
            this.lstUmap.Spacing = 4;
            this.lstUmap.TabIndex = 1;
            this.lstUmap.DoubleClick += new System.EventHandler(this.lstUmap_DoubleClick);

            this.tpSistema.BackColor = System.Drawing.Color.FromArgb(245, 247, 248);
            this.tpSistema.Controls.Add(this.lstSmap);
            this.tpSistema.ForeColor = System.Drawing.Color.FromArgb(31, 55, 111);
            this.tpSistema.Location = new System.Drawing.Point(4, 28);
            this.tpSistema.Name = "tpSistema";
            this.tpSistema.Padding = new System.Windows.Forms.Padding(3);
            this.tpSistema.Size = new System.Drawing.Size(289, 292);
            this.tpSistema.TabIndex = 0;
            this.tpSistema.Text = "Sistema";

            this.cmdSelectMap.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSelectMap.BackColor = System.Drawing.Color.Transparent;
            this.cmdSelectMap.FontBold = true;
            this.cmdSelectMap.FontSize = 11F;
            this.cmdSelectMap.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdSelectMap.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdSelectMap.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.ProseguiA;
            this.cmdSelectMap.Location = new System.Drawing.Point(63, 408);
            this.cmdSelectMap.Name = "cmdSelectMap";
            this.cmdSelectMap.Size = new System.Drawing.Size(192, 39);
            this.cmdSelectMap.TabIndex = 2;
            this.cmdSelectMap.Text = "SELEZIONA";
            this.cmdSelectMap.UseVisualStyleBackColor = true;
            this.cmdSelectMap.Click += new System.EventHandler(this.cmdSelectMap_Click);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(319, 452);
            this.Controls.Add(this.thmTabControl1);
            this.Controls.Add(this.cmdSelectMap);
            this.Controls.Add(this.thmPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSelectMap";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "<b>Mappe</b>";
            this.Text = "Mappe";
            this.TextHtml = "<b>Mappe</b>";
            this.thmPanel1.ResumeLayout(false);
            this.thmTabControl1.ResumeLayout(false);
            this.tpUtente.ResumeLayout(false);
            this.tpSistema.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Wraps one Map as a row of ThmCustomListBox, giving it its text, a fixed height, a themed
    /// background and an icon-plus-text body.
    /// </summary>
    internal class ItemMaps : ThmCustomListBox.CustomItem
    {
        /// <summary>
        /// Fetched from the current theme once, when the item is built; DrawItem skips the
        /// background when it is null.
        /// </summary>
        private ThemeElement _sfondo;
        private Map _map;
        /// <summary>
        /// Recomputed on every DrawItemContent call from the row bounds, so it always matches the
        /// last painted position.
        /// </summary>
        private Rectangle _previewRect;

        public ItemMaps(Map map)
        {
            _map = map;
            _sfondo = ThemeManager.Current["MainMenu"];
        }

        /// <summary>
        /// Owned maps show "description - owner name", so two users' maps with the same description
        /// can be told apart.
        /// </summary>
        public override string Text
        {
            get
            {
                // A row with no map has null text, so ToString and the sort key are null too.
                if (_map == null) return null;
                else if (_map.User != null) return _map.Description + " - " + _map.User.UserName;
                else return _map.Description;
            }
        }

        /// <summary>
        /// The setter swaps the wrapped map; Text and the drawing use the new map at the next
        /// repaint.
        /// </summary>
        public Map Item
        {
            get
            {
                return _map;
            }
            set
            {
                _map = value;
            }
        }

        public override void DrawItem(DrawItemEventArgs e)
        {
            // Rows in no particular state get only the "MainMenu" theme background, shifted 2
            // pixels right; others use the base drawing.
            if (e.State == DrawItemState.None)
            {
                using (GraphicsCache cache = new GraphicsCache(e.Graphics))
                {
                    if (_sfondo != null)
                    {
                        Rectangle r = e.Bounds;
                        r.X += 2;
                        r.Width -= 2;
                        _sfondo.Bounds = r;
                        ObjectPainter.DrawObject(cache, ThemeElementPainter.Default, _sfondo);
                    }
                }
            }
            else base.DrawItem(e);
        }

        public override void DrawItemContent(DrawItemEventArgs e)
        {
            // The icon box is 32x32 at offset (4,2) within the row; with a 36 pixel row this
            // leaves 2 pixels above and below.
            _previewRect = new Rectangle(4, 2, 32, 32);
            _previewRect.Y += e.Bounds.Y;
            _previewRect.X += e.Bounds.X;

            // dati icona
            Rectangle r = new Rectangle();
            // DrawImage returns the rectangle the icon took; the text rectangle below is built
            // from it.
            r = ImageText.DrawImage(e.Graphics, _map.ClassImage, _previewRect, ContentAlignment.MiddleLeft);

            System.Drawing.StringFormat sf = StringFormat.GenericDefault;
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Near;
            // The title font is the row font at 90% size, in bold; for example a 10 point row font
            // gives 9 points.
            Font f = new Font(e.Font.FontFamily, e.Font.Size * 0.9f, FontStyle.Bold);

            // Text starts 3 pixels right of the drawn icon and ends 3 pixels before the row's
            // right edge.
            r.X += 3 + r.Width;
            // With a row at X 0 and 280 wide, and an icon drawn at X 4 and 32 wide, r.X becomes 4
            // + 3 + 32 = 39 and the width becomes 280 − 39 − 3 = 238.
            r.Width = e.Bounds.Width - r.X - 3;
            r.Y = e.Bounds.Y + 2;
            // Row height 36 less 4 gives 32 pixels of text, matching the icon box height.
            r.Height = GetItemHeight() - 4;

            ImageText.DrawText(e.Graphics, Text, r, f, System.Drawing.Color.FromArgb(31, 55, 111), sf);
        }

        /// <summary>
        /// The fixed 36 pixel height is what the 32 pixel icon box and the text height in
        /// DrawItemContent are sized to.
        /// </summary>
        public override int GetItemHeight()
        {
            return 36;
        }

        /// <summary>
        /// Returning Text makes the list box's own item text, and so its Sorted order, match the
        /// drawn text.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }

}
