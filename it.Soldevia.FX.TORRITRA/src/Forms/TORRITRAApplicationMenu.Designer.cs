using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.Utils;
using System.Reflection;

namespace it.Soldevia.FX.TORRITRA.Forms
{
    public class TORRITRAApplicationMenu : NaviBar
    {
       
       

        

        private Menu mLastMenuItemClick = null;

       
       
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
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();;
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        #region Variabili
        private System.ComponentModel.IContainer components = null;
        #endregion

        private eListMenuMode mListMenuMode = eListMenuMode.Standard;
        private float mFontSizeMenuItem = 8f;
        private int mMenuItemHeight = 32;
        

        public TORRITRAApplicationMenu()
        {            
            InitializeComponent();
            if (!this.DesignMode)
                LoadMenuFromDB();
        }

        public void ReloadMenu(List<Menu> menus)
        {
            ClearMenu();
            LoadMenuInternal(menus);
        }

        public void ReloadMenuFromDB()
        {
            ClearMenu();
            LoadMenuFromDB();
        }

        private void ClearMenu()
        {
            // cancella le navibar inserite
            int i = -1;
            List<int> navtoremove = new List<int>();
            foreach (Control c in this.Controls)
            {
                i++;
                NaviBand nav = c as NaviBand;
                if (nav == null)
                    continue;
                if (nav.Tag == null)
                    continue;
                if (!(nav.Tag is Menu))
                    continue;
                navtoremove.Add(i);
            }
            for (int k = navtoremove.Count - 1; k >= 0; k--)
                this.Controls.RemoveAt(navtoremove[k]);
        }

        private void LoadMenuFromDB()
        {
            if (Main.CurrentUser == null) return;
            if (Main.CurrentUser.Role == null) return;
            List<Menu> menus = Main.CurrentUser.Role.GetMenu();
            LoadMenuInternal(menus);
        }


        private void LoadMenuInternal(List<Menu> menus)
        {
            
            foreach (Menu m in menus)
            {
                if (!m.Auth)
                    continue;

                NaviBand nav = new NaviBand(this.components);
                nav.SuspendLayout();
                nav.ClientArea.Location = new System.Drawing.Point(0, 0);
                nav.ClientArea.Name = "ClientArea";
                nav.ClientArea.Size = new System.Drawing.Size(291, 294);
                nav.ClientArea.TabIndex = 0;
                nav.LargeImage = m.IconImage;
                nav.Location = new System.Drawing.Point(1, 27);
                nav.Size = new System.Drawing.Size(291, 294);
                nav.SmallImage = m.IconImage;
                nav.Text = m.Title;
                nav.Tag = m;
                nav.ClientArea.ResumeLayout(false);

                ListMenuMDI listMenu = CreateMenuControl();
                listMenu.ListMenuItemClick += listMenu_ListMenuItemClick;
                ListMenuItemsMDI root = new ListMenuItemsMDI();
                LoadChildMenuItem(root, m.ChildsMenu);
                listMenu.Items.AddRange(root);
                listMenu.UpdateListMenuItems();
                nav.ClientArea.Controls.Add(listMenu);
                nav.ResumeLayout(false);
                
                this.Controls.Add(nav);
                if (this.ActiveBand == null)
                    this.ActiveBand = nav;

            }
        }

        void listMenu_ListMenuItemClick(ListMenuItemMDI e)
        {
            Menu m = e.RowObject as Menu;
            if (m == null) return;
            mLastMenuItemClick = m;
            if (string.IsNullOrEmpty(m.FunctionName)) return;
            string moreInfo = string.Empty;
            Type t = GetTypeInfo(m.FunctionName, ref moreInfo);
            if (t == null)
            {
                ThmMessageBox.Show("<B>Classe non trovata</B>\n" + m.FunctionName, this.Text);
                return;
            }
            MethodInfo mi = t.GetMethod(moreInfo);
            if (mi == null)
            {
                ThmMessageBox.Show("<B>Funzione non trovata</B>\n" + m.FunctionName, this.Text);
                return;
            }
            if (!mi.IsStatic || mi.GetParameters().Length > 0)
            {
                ThmMessageBox.Show("<B>Funzione non statica o con più di un parametro</B>\n" + m.FunctionName, this.Text);
                return;
            }
            try
            {
                mi.Invoke(null, null);
            }
            catch (Exception ex)
            {
                ThmMessageBox.Show(ex.ToString());
            }
        }

        internal static Type GetTypeInfo(string path, ref string moreInfo)
        {
            int i = path.LastIndexOf('.');
            if (i < 0) return null;
            string clsTmp = path.Substring(0, i);
            moreInfo = path.Substring(i + 1);
            moreInfo = moreInfo.Replace("(", string.Empty).Replace(")", string.Empty);
            // Cerca in tutti gli assembly
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = asm.GetType(clsTmp, false, true);
                if (t != null) return t;
            }
            return null;
        }

        private ListMenuMDI CreateMenuControl()
        {

            return new ListMenuMDI()
            {
                ArrowColor = System.Drawing.Color.DarkGray,
                ArrowColorSelected = System.Drawing.Color.White,
                BackImageAlign = ContentAlignment.BottomCenter,
                Dock = System.Windows.Forms.DockStyle.Fill,
                Location = new System.Drawing.Point(0, 0),
                ListMenuMode = mListMenuMode,
                ImageHeight = mMenuItemHeight,
                Size = new System.Drawing.Size(291, 294)
            };
        }


        private void LoadChildMenuItem(ListMenuItemsMDI item, List<Menu> menus)
        {
            foreach (Menu m in menus)
            {
                if (!m.Auth)
                    continue;
                ListMenuItemMDI newMenuItem = new ListMenuItemMDI();
                newMenuItem.Text = m.Title;
                newMenuItem.FontSize = mFontSizeMenuItem;
                newMenuItem.Image = m.IconImage;
                newMenuItem.RowObject = m;
                if (m.ChildsMenu.Count > 0)
                {
                    ListMenuItemsMDI childItem = new ListMenuItemsMDI();
                    LoadChildMenuItem(childItem, m.ChildsMenu);
                    newMenuItem.SubItems.AddRange(childItem);
                }
                item.Add(newMenuItem);
            }
        }



        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(eListMenuMode.Standard)]
        public eListMenuMode ListMenuMode
        {
            get
            {
                return mListMenuMode;
            }
            set
            {
                mListMenuMode = value;
                UpdateListMenu();

            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [DefaultValue(8)]
        public float FontSizeMenuItem
        {
            get
            {
                return mFontSizeMenuItem;
            }
            set
            {
                if (value == mFontSizeMenuItem) return;
                mFontSizeMenuItem = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(32)]
        public int MenuItemHeight
        {
            get
            {
                return mMenuItemHeight;
            }
            set
            {
                if (mMenuItemHeight == value) return;
                mMenuItemHeight = value;
                UpdateListMenu();
            }
        }

        public Menu LastMenuItemClick
        {
            get
            {
                return mLastMenuItemClick;
            }
        }

        private void UpdateListMenu()
        {
            foreach (Control c in this.Controls)
            {
                NaviBand nav = c as NaviBand;
                if (nav == null)
                    continue;
                if (nav.ClientArea.Controls.Count <= 0)
                    continue;
                foreach (Control listMenu in nav.ClientArea.Controls)
                {
                    ListMenuMDI listM = listMenu as ListMenuMDI;
                    if (listM == null)
                        continue;
                    listM.ListMenuMode = mListMenuMode;
                    listM.ImageHeight = mMenuItemHeight;                    
                    listM.UpdateListMenuItems();
                }
            }
        }


        private void UpdateListMenuFontSize()
        {
            foreach (Control c in this.Controls)
            {
                NaviBand nav = c as NaviBand;
                if (nav == null)
                    continue;
                if (nav.ClientArea.Controls.Count <= 0)
                    continue;
                foreach (Control listMenu in nav.ClientArea.Controls)
                {
                    ListMenuMDI listM = listMenu as ListMenuMDI;
                    if (listM == null)
                        continue;
                    listM.FontSizeMenuItem = FontSizeMenuItem;
                }
            }
        }

        public void GotoPreviousMenu()
        {
            if (this.ActiveBand == null)
                return;
            foreach (Control c in this.ActiveBand.ClientArea.Controls)
            {
                ListMenuMDI listMenu = c as ListMenuMDI;
                if (listMenu == null)
                    continue;
                if (listMenu.LoadPresiousSubMenuItems())
                    break;
            }
        }

        public void UpdateMenu(Menu item)
        {
            foreach (Control c in this.Controls)
            {
                NaviBand nav = c as NaviBand;
                if (nav == null)
                    continue;
                if (nav.ClientArea.Controls.Count <= 0)
                    continue;
                foreach (Control listMenu in nav.ClientArea.Controls)
                {
                    ListMenuMDI listM = listMenu as ListMenuMDI;
                    if (listM == null)
                        continue;
                    int index = 0;
                    foreach (ListMenuItemMDI i in (ListMenuItemsMDI)listM.Items)
                    {
                        if ((i.RowObject is Menu) && (((Menu)i.RowObject).Id == item.Id))
                        {
                            ListMenuItemMDI newItem = new ListMenuItemMDI();
                            newItem.Text = item.Title;
                            newItem.FontSize = mFontSizeMenuItem;
                            newItem.Image = item.IconImage;
                            newItem.RowObject = item;
                            if (item.ChildsMenu.Count > 0)
                            {
                                ListMenuItemsMDI childItem = new ListMenuItemsMDI();
                                LoadChildMenuItem(childItem, item.ChildsMenu);
                                newItem.SubItems.AddRange(childItem);
                            }
                            listM.Items[index] = newItem;
                            break;
                        }
                        index++;
                    }
                }
            }
        }

        public void UpdateMenu(string caption, Menu item)
        {
            foreach (Control c in this.Controls)
            {
                NaviBand nav = c as NaviBand;
                if (nav == null)
                    continue;
                if (nav.ClientArea.Controls.Count <= 0)
                    continue;
                foreach (Control listMenu in nav.ClientArea.Controls)
                {
                    ListMenuMDI listM = listMenu as ListMenuMDI;
                    if (listM == null)
                        continue;
                    int index = 0;
                    foreach (ListMenuItemMDI i in (ListMenuItemsMDI)listM.Items)
                    {
                        if ((i.RowObject is Menu) && (i.Text == caption))
                        {
                            ListMenuItemMDI newItem = new ListMenuItemMDI();
                            newItem.Text = item.Title;
                            newItem.FontSize = mFontSizeMenuItem;
                            newItem.Image = item.IconImage;
                            newItem.RowObject = item;
                            if (item.ChildsMenu.Count > 0)
                            {
                                ListMenuItemsMDI childItem = new ListMenuItemsMDI();
                                LoadChildMenuItem(childItem, item.ChildsMenu);
                                newItem.SubItems.AddRange(childItem);
                            }
                            listM.Items[index] = newItem;
                            listM.UpdateListMenuItems();
                            break;
                        }
                        index++;
                    }
                }
            }
        }
    }
}
