using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using it.Soldevia.FX.Windows.Forms;

namespace it.Soldevia.FX.TORRITRA.Forms
{
    /// <summary>
    /// Menu applicativo per le form MDI: un pulsante per ogni voce di primo livello e, sotto il
    /// pulsante attivo, il ListMenuMDI con le sue voci figlie. Le voci eseguono il metodo statico
    /// indicato in FunctionName (Namespace.Classe.Metodo), come TORRITRAApplicationMenu.
    /// </summary>
    public class S2KApplicationMenuMDI : UserControl
    {
        private List<S2KMenuMDIButton> mButtons = new List<S2KMenuMDIButton>();
        private S2KMenuMDIButton mActiveButton = null;
        private float mFontMenuSize = 9f;
        private int mHeightMenuItem = 36;

        public S2KApplicationMenuMDI()
        {
            DoubleBuffered = true;
        }

        #region Proprietà
        /// <summary>
        /// Pulsanti di primo livello, nell'ordine del menu
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<S2KMenuMDIButton> ButtomMenu
        {
            get { return mButtons; }
        }

        [DefaultValue(9f)]
        public float FontMenuSize
        {
            get { return mFontMenuSize; }
            set
            {
                mFontMenuSize = value;
                foreach (S2KMenuMDIButton b in mButtons)
                {
                    b.Font = new Font(Font.FontFamily, mFontMenuSize);
                    ((ListMenuMDI)b.ChildControl).FontSizeMenuItem = mFontMenuSize;
                }
            }
        }

        [DefaultValue(36)]
        public int HeightMenuItem
        {
            get { return mHeightMenuItem; }
            set
            {
                mHeightMenuItem = value;
                foreach (S2KMenuMDIButton b in mButtons)
                    ((ListMenuMDI)b.ChildControl).HeightMenuItem = mHeightMenuItem;
                PerformLayout();
            }
        }
        #endregion

        #region Caricamento menu
        /// <summary>
        /// Ricarica il menu da un XML di List&lt;Menu&gt; (il formato scritto da FormMenu). Uno
        /// stream null svuota il menu.
        /// </summary>
        public void ReloadMenuFromXML(Stream stream)
        {
            ClearMenu();
            if (stream == null) return;
            XmlSerializer serializer = new XmlSerializer(typeof(List<Menu>));
            LoadMenu((List<Menu>)serializer.Deserialize(stream));
        }

        private void ClearMenu()
        {
            foreach (S2KMenuMDIButton b in mButtons)
            {
                Controls.Remove(b.ChildControl);
                Controls.Remove(b);
                b.ChildControl.Dispose();
                b.Dispose();
            }
            mButtons.Clear();
            mActiveButton = null;
        }

        private void LoadMenu(List<Menu> menus)
        {
            foreach (Menu m in menus)
            {
                // Come in TORRITRAApplicationMenu le voci non autorizzate non sono mostrate
                if (!m.Auth) continue;

                ListMenuMDI list = new ListMenuMDI();
                list.FontSizeMenuItem = mFontMenuSize;
                list.HeightMenuItem = mHeightMenuItem;
                list.Visible = false;
                list.ListMenuItemClick += listMenu_ListMenuItemClick;
                LoadChildMenuItem(list.Items, m.ChildsMenu);

                S2KMenuMDIButton button = new S2KMenuMDIButton(m, list);
                button.Font = new Font(Font.FontFamily, mFontMenuSize);
                button.Click += button_Click;

                Controls.Add(list);
                Controls.Add(button);
                mButtons.Add(button);
            }
            if (mButtons.Count > 0) SelectButton(mButtons[0]);
            PerformLayout();
        }

        private void LoadChildMenuItem(ListMenuItemsMDI items, List<Menu> menus)
        {
            foreach (Menu m in menus)
            {
                if (!m.Auth) continue;
                ListMenuItemMDI item = new ListMenuItemMDI();
                item.Text = m.Title;
                item.FontSize = mFontMenuSize;
                item.Image = m.IconImage;
                item.RowObject = m;
                LoadChildMenuItem(item.SubItems, m.ChildsMenu);
                items.Add(item);
            }
        }
        #endregion

        #region Gestione pulsanti
        private void button_Click(object sender, EventArgs e)
        {
            SelectButton((S2KMenuMDIButton)sender);
        }

        private void SelectButton(S2KMenuMDIButton button)
        {
            mActiveButton = button;
            foreach (S2KMenuMDIButton b in mButtons)
            {
                b.Selected = (b == button);
                b.ChildControl.Visible = (b == button);
            }
            PerformLayout();
        }

        /// <summary>
        /// I pulsanti fino all'attivo stanno in alto, gli altri in basso e il controllo figlio
        /// dell'attivo occupa lo spazio tra i due gruppi.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int top = 0;
            int bottom = ClientSize.Height;
            int active = mButtons.IndexOf(mActiveButton);
            for (int i = mButtons.Count - 1; i > active; i--)
            {
                bottom -= mHeightMenuItem;
                mButtons[i].SetBounds(0, bottom, ClientSize.Width, mHeightMenuItem);
            }
            for (int i = 0; i <= active; i++)
            {
                mButtons[i].SetBounds(0, top, ClientSize.Width, mHeightMenuItem);
                top += mHeightMenuItem;
            }
            if (mActiveButton != null)
                mActiveButton.ChildControl.SetBounds(0, top, ClientSize.Width, Math.Max(0, bottom - top));
        }
        #endregion

        #region Esecuzione voci
        private void listMenu_ListMenuItemClick(ListMenuItemMDI e)
        {
            Menu m = e.RowObject as Menu;
            if (m == null) return;
            if (string.IsNullOrEmpty(m.FunctionName)) return;
            string method = string.Empty;
            Type t = TORRITRAApplicationMenu.GetTypeInfo(m.FunctionName, ref method);
            if (t == null)
            {
                ThmMessageBox.Show("<B>Classe non trovata</B>\n" + m.FunctionName, Text);
                return;
            }
            MethodInfo mi = t.GetMethod(method);
            if (mi == null)
            {
                ThmMessageBox.Show("<B>Funzione non trovata</B>\n" + m.FunctionName, Text);
                return;
            }
            if (!mi.IsStatic || mi.GetParameters().Length > 0)
            {
                ThmMessageBox.Show("<B>Funzione non statica o con più di un parametro</B>\n" + m.FunctionName, Text);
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
        #endregion
    }
}
