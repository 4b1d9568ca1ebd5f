/*
 * Edits a tree of Menu entries shown in tlvMenu. The constructor loads the root list from
 * Main.GetMenu and sets delegates that tell the view which rows expand, what their children are
 * and which icon each row shows. The add, edit and new-module handlers open an item dialog through
 * FormDalItemFactory; delete asks for confirmation instead. After each change the handler updates
 * both the in-memory lists (_menu or a parent's ChildsMenu) and the view, so the two stay in step.
 * Another handler turns static methods picked from a chosen assembly into saved child entries of
 * the selected row. The XML button writes the current user's role menu to a file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.DAL;

namespace it.Soldevia.FX.TORRITRA.Forms
{
    public partial class FormMenu : ThmForm
    {
        /// <summary>
        /// Root entries. The same list instance is given to tlvMenu.Roots, so roots added here show
        /// up once Roots is reassigned.
        /// </summary>
        List<Menu> _menu;
        public FormMenu()
        {
            InitializeComponent();
            // LoadMenu must run after InitializeComponent, because it sets delegates on controls
            // that InitializeComponent creates.
            LoadMenu();
        }

        void LoadMenu()
        {
            _menu = Main.GetMenu();
            // A row can expand only when its ChildsMenu has entries. Both getters cast every row
            // object to Menu.
            tlvMenu.CanExpandGetter = delegate(object x) { return ((Menu)x).ChildsMenu.Count > 0; };
            tlvMenu.ChildrenGetter = delegate(object x)
            {
                Menu o = x as Menu;
                return o.ChildsMenu.ToArray();
            };
            // Non-Menu rows return -1, and an exception while reading IconImage returns null.
            thmColDescription.ImageGetter = delegate(object x)
            {
                try
                {
                    Menu o = x as Menu;
                    if (o == null) return -1;
                    else return o.IconImage;
                }
                catch { return null; }
            };
            tlvMenu.Roots = _menu;
        }

        private void tsmiAddMenuItem_Click(object sender, EventArgs e)
        {
            Menu m = new Menu();
            // With a row selected, the new entry becomes its child by taking the row's Id as
            // IdParent. With nothing selected, it is added as a new root.
            if (tlvMenu.SelectedObject!=null)
                m.IdParent =((Menu)tlvMenu.SelectedObject).Id;
            if (FormDalItemFactory.OpenItemFormDialog<Menu>(m, this) == DialogResult.OK)
            {
                if (tlvMenu.SelectedObject == null)
                {
                    _menu.Add(m);
                    tlvMenu.Roots = _menu;
                }
                else
                {
                    ((Menu)tlvMenu.SelectedObject).ChildsMenu.Add(m);
                    tlvMenu.RefreshObject(tlvMenu.GetParent(tlvMenu.SelectedObject) ?? tlvMenu.SelectedObject);

                }
            }
        }

        private void tsmiEditMenuItem_Click(object sender, EventArgs e)
        {
            Menu m = new Menu();
            if (tlvMenu.SelectedObject == null) return;
            m =(Menu)tlvMenu.SelectedObject;
            if (FormDalItemFactory.OpenItemFormDialog<Menu>(m, this) == DialogResult.OK)
            {
                tlvMenu.RefreshObject(tlvMenu.SelectedObject);
            }
        }

        private void tsmiDeleteMenuItem_Click(object sender, EventArgs e)
        {
            if (tlvMenu.SelectedObject == null) return;
            Menu m = (Menu)tlvMenu.SelectedObject;
            if (ThmMessageBox.Show(string.Format("Eliminare la voce di menu <b>{0}</b>?", m.Title), Application.ProductName, MessageBoxButtons.YesNo, it.Soldevia.FX.Windows.Forms.MessageBoxIcon.Question) == DialogResult.No) return;
            // A null IdParent marks a root, which is removed from _menu and from the view. Any
            // other entry is unlinked from the parent that the view reports.
            if (((Menu)tlvMenu.SelectedObject).IdParent == null)
            {
                _menu.Remove(m);
                tlvMenu.RemoveObject(m);
            }
            else
            {
                Menu master = (Menu)tlvMenu.GetParent(tlvMenu.SelectedObject);
                master.ChildsMenu.Remove(m);
                tlvMenu.RefreshObject(master);
            }
            // Delete runs only after the entry has been detached from the in-memory lists and the
            // view.
            m.Delete();
            tlvMenu.Refresh();
        }

        private void tlvMenu_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (tlvMenu.SelectedObject == null) return;
            // A double-click reuses the edit handler and passes null event args, which that
            // handler does not read.
            tsmiEditMenuItem_Click(sender, null);
        }

        private void cmdNewModule_Click(object sender, EventArgs e)
        {
            Menu m = new Menu();
            if (FormDalItemFactory.OpenItemFormDialog<Menu>(m, this) == DialogResult.OK)
            {
                _menu.Add(m);
                tlvMenu.Roots = _menu;
            }
        }

        private void cmdAddDLL_Click(object sender, EventArgs e)
        {
            if (tlvMenu.SelectedObject == null) return;
            if (openFileDLL.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    System.Reflection.Assembly assm = System.Reflection.Assembly.LoadFrom(openFileDLL.FileName);
                    // The dialog offers only the methods that GetMethodFromAssembly returns, and
                    // it hands back the user's choices in SelectedMethods.
                    SelectMethodInfo dialog = new SelectMethodInfo(GetMethodFromAssembly(assm));
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        Menu m;
                        foreach (System.Reflection.MethodInfo metodo in dialog.SelectedMethods)
                        {
                            m = new Menu();
                            m.IdParent = ((Menu)tlvMenu.SelectedObject).Id;
                            m.Title = metodo.Name;
                            // For example, a method Run found on type App.Main is stored as
                            // "App.Main.Run".
                            m.FunctionName = metodo.ReflectedType.FullName + "." + metodo.Name;
                            m.DllName = assm.ManifestModule.Name;
                            // Each entry is saved before it is attached to the selected row.
                            m.Save();
                            ((Menu)tlvMenu.SelectedObject).ChildsMenu.Add(m);
                        }
                    }
                    // Refreshing the selected node's parent redraws the selection's branch so the
                    // new children appear; at a root the parent is null, so the node itself is refreshed.
                    tlvMenu.RefreshObject(tlvMenu.GetParent(tlvMenu.SelectedObject) ?? tlvMenu.SelectedObject);
                    dialog = null;
                }
                catch { }
            }
        }

        /// <summary>
        /// Gathers public, static, parameterless methods from every type whose name ends in
        /// "Program" or "Main".
        /// </summary>
        List<System.Reflection.MethodInfo> GetMethodFromAssembly(System.Reflection.Assembly assembly)
        {
            List<System.Reflection.MethodInfo> m = new List<System.Reflection.MethodInfo>();
            foreach (Type x in assembly.GetTypes())
            {
                if (x.Name.EndsWith("Program") || x.Name.EndsWith("Main"))
                {
                    foreach (System.Reflection.MethodInfo metodo in x.GetMethods())
                    {
                        if (metodo.IsStatic && metodo.IsPublic && metodo.GetParameters().Length == 0)
                            m.Add(metodo);
                    }
                }
            }
            return m;
        }

        private void cmdSaveXML_Click(object sender, EventArgs e)
        {
            if (tlvMenu.Objects == null) return;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(List<Menu>));
                System.IO.TextWriter writer = new System.IO.StreamWriter(saveFileDialog1.FileName);
                // The file is written from the current user's role menu, not from the roots shown
                // in the view.
                List<Menu> mnu = Main.CurrentUser.Role.GetMenu();
                serializer.Serialize(writer, mnu);
                writer.Close();
            }
        }

    }
}
