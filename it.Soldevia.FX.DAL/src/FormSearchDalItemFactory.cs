/*
 * FormSearchDalItemFactory keeps a registry that maps a full class name to a Windows Forms type,
 * and opens that form for a class on demand. Forms are registered once and later looked up by
 * typeof(T).FullName or itemType.FullName. They are then created with Activator.CreateInstance,
 * optionally given a Load handler through reflection, and shown in one of three ways: as a
 * selection dialog that returns the chosen items, as a plain modal dialog, or as a modeless window
 * placed in the caller's MDI layout. Every open call does nothing, or returns null or Cancel, for
 * a class that has not been registered first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace it.Soldevia.FX.DAL
{
    /// <summary>
    /// Factory Method per la gestione dell'interfaccia che visualizza la lista dei dati e gestisce la sua selzione
    /// </summary>
    public static class FormSearchDalItemFactory
    {
        /// <summary>
        /// The key is a full class name and the value is a type derived from Form. Registering the
        /// same name again replaces the earlier form type.
        /// </summary>
        private static Dictionary<string, Type> _forms = new Dictionary<string, Type>();

        /// <summary>
        /// Restituisce un elenco delle classi registrate con il loro tipo di form di gestione del DalItem.
        /// </summary>
        public static List<Type> GetAllTypeRegister()
        {
            // Only the form types are copied into a new list, so callers can change the list
            // without touching the registry. A form registered for several classes appears once
            // per class.
            List<Type> lst = new List<Type>();
            lst.AddRange(_forms.Values);
            return lst;
        }

        /// <summary>
        /// Permette di registrare legare un oggetto con la sua GUI di selezione
        /// </summary>
        public static void RegisterForm<T>(Type formType) where T:class
        {
            // The key is the full type name, so later lookups must use the same full name of T.
            RegisterForm(typeof(T).FullName, formType);
        }

        /// <summary>
        /// Permette di registrare un oggetto con la sua GUI di selezione
        /// </summary>
        public static void RegisterForm(string classname, Type formType)
        {
            // A null or empty class name is ignored silently.
            if (string.IsNullOrEmpty(classname)) return;
            bool isForm = false;
            // The base-type chain is walked until Form is found or the root is passed. For MyForm
            // : BaseForm : Form, t is first BaseForm and then Form, and isForm becomes true. Any
            // type not derived from Form is dropped silently. formType must not be null, because
            // its BaseType is read.
            if (formType == typeof(System.Windows.Forms.Form)) isForm = true;
            else
            {
                Type t = formType.BaseType;
                while (!isForm)
                {
                    if (t == null) break;
                    if (t == typeof(System.Windows.Forms.Form)) isForm = true;
                    else t = t.BaseType;
                }
            }
            if (!isForm) return;
            // An existing entry is overwritten, so the last registration for a name wins.
            if (_forms.ContainsKey(classname))
            { _forms[classname]=formType; return; }
            _forms.Add(classname, formType);
        }

        /// <summary>
        /// Permette di recuperare la form di gestione del DalItem
        /// </summary>
        public static Type GetRegisterForm(string classname)
        {
            // Null, empty or unknown names all give null.
            if (string.IsNullOrEmpty(classname)) return null;
            if (_forms.ContainsKey(classname))
                return _forms[classname];
            else
                return null;
        }


        /// <summary>
        /// Apre un dialogo di selezione che restituisce la lista di oggetti selezionati.
        /// </summary>
        public static List<IDalItem> OpenSelectFormDialog<T>(Form owner, bool multiselect) where T : class
        {
            // Same as the three-argument overload with no Load handler.
            return OpenSelectFormDialog<T>(owner, multiselect, null);
        }

        /// <summary>
        /// Apre un dialogo di selezione che restituisce la lista di oggetti selezionati.
        /// </summary>
        public static List<IDalItem> OpenSelectFormDialog<T>(Form owner, bool multiselect, EventHandler formLoad) where T : class
        {
            Type tClassname = typeof(T);
            Type tform = GetRegisterForm(tClassname.FullName);
            if (tform == null) return null;
            // The form must also implement IFormSearchDalItem, found by full name ignoring case.
            // RegisterForm checks only for Form, so a registered form without this interface makes
            // the method return null.
            Type i = tform.GetInterface("it.Soldevia.FX.DAL.IFormSearchDalItem", true);
            if (i == null) return null;

            Cursor.Current = Cursors.WaitCursor;
            // The form type needs a public parameterless constructor.
            Form frm = Activator.CreateInstance(tform) as Form;
            frm.Owner = owner;               
            try
            {
                if (formLoad != null)
                {
                    // The handler is attached to Load before ShowDialog, so it runs when the
                    // dialog first loads. Any failure while attaching it is swallowed and the
                    // dialog still opens.
                    System.Reflection.EventInfo eInfo = tform.GetEvent("Load");
                    eInfo.AddEventHandler(frm, formLoad);
                }
            }
            catch { }

            ((IFormSearchDalItem)frm).SelectedMode = true;
            ((IFormSearchDalItem)frm).MultiSelectedMode = multiselect;            
            // The wait cursor covers only creation and setup, and is reset before the modal loop
            // starts.
            Cursor.Current = Cursors.Default;
            // A null result covers three cases: no registered form, a form without the interface,
            // or any result other than OK.
            if (frm.ShowDialog() != System.Windows.Forms.DialogResult.OK) return null;
            // The selection comes from the form itself after it closes with OK.
            return ((IFormSearchDalItem)frm).SelectedItems;
        }

        /// <summary>
        /// Apre un dialogo di selezione
        /// </summary>
        public static DialogResult OpenFormDialog<T>(Form owner, EventHandler formLoad) where T : class
        {
            Type tClassname = typeof(T);
            Type tform = GetRegisterForm(tClassname.FullName);
            // A class with no registered form gives the same Cancel as a user cancel.
            if (tform == null) return System.Windows.Forms.DialogResult.Cancel;

            Cursor.Current = Cursors.WaitCursor;
            Form frm = Activator.CreateInstance(tform) as Form;
            frm.Owner = owner;               
            try
            {
                if (formLoad != null)
                {
                    System.Reflection.EventInfo eInfo = tform.GetEvent("Load");
                    eInfo.AddEventHandler(frm, formLoad);
                }
            }
            catch { }
            Cursor.Current = Cursors.Default;
            // Every result other than OK is reported as Cancel, so callers see only OK or Cancel.
            if (frm.ShowDialog() != System.Windows.Forms.DialogResult.OK) return System.Windows.Forms.DialogResult.Cancel;
            return System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Apre la GUI per la gestione di un certo tipo di entità
        /// </summary>
        public static void OpenForm<T>(Form owner) where T : class
        {
            OpenForm<T>(owner, null, null);
        }

        /// <summary>
        /// Apre la GUI per la gestione di un certo tipo di entità
        /// </summary>
        public static void OpenForm<T>(Form owner, bool openExist) where T : class
        {
            // Passes no FormClosing or Load handler, keeping the openExist choice.
            OpenForm<T>(owner, null, null,openExist);
        }

        /// <summary>
        /// Apre la GUI per la gestione di un certo tipo di entità
        /// </summary>
        public static void OpenForm<T>(Form owner, FormClosingEventHandler formClosing, EventHandler formLoad) where T : class
        {
            OpenForm(typeof(T), owner, formClosing, formLoad);
        }

        public static void OpenForm<T>(Form owner, FormClosingEventHandler formClosing, EventHandler formLoad, bool openExist) where T : class
        {
            OpenForm(typeof(T), owner, formClosing, formLoad,openExist);
        }

        /// <summary>
        /// Apre la GUI per la gestione di un certo tipo di entità
        /// </summary>
        public static void OpenForm(Type itemType, Form owner, FormClosingEventHandler formClosing, EventHandler formLoad)
        {
            // openExist is false here, so a new instance is always created.
            OpenForm(itemType, owner, formClosing, formLoad, false);
        }

        /// <summary>
        /// Apre la GUI per la gestione di un certo tipo di entità
        /// </summary>
        public static void OpenForm(Type itemType, Form owner, FormClosingEventHandler formClosing, EventHandler formLoad, bool openExist)
        {
            // itemType must not be null because its FullName is read. An unregistered type makes
            // the method return without showing anything.
            Type tform = GetRegisterForm(itemType.FullName);
            if (tform == null) return;

            Cursor.Current = Cursors.WaitCursor;

            // When openExist is set, an already open form of the exact registered type is focused
            // instead of creating a second one.
            if (openExist)
            {
                // With no owner, every open form in the application is searched. An owner that is
                // an MDI child is replaced by its MDI parent, so siblings are found. Otherwise the
                // owner's MDI children or owned forms are searched.
                Form fExist = owner == null ? FindChildForm(tform) : FindChildForm(owner.IsMdiChild ? owner.MdiParent : owner, tform);
                if (fExist != null)
                {
                    fExist.Focus();
                    return;
                }
            }

            Form frm= Activator.CreateInstance(tform) as Form;
            try
            {
                if (formLoad != null)
                {
                    System.Reflection.EventInfo eInfo = tform.GetEvent("Load");
                    eInfo.AddEventHandler(frm, formLoad);
                }
            }
            catch { }

            // FormClosing is a public event, so it is attached directly, unlike Load, which is
            // attached through reflection.
            if (formClosing != null) frm.FormClosing += formClosing;
            // Placement depends on the owner. An MDI container becomes the parent. An MDI child's
            // parent becomes the parent, so the new form opens as its sibling. Any other owner,
            // including null, is set as a plain Owner.
            if (owner != null && owner.IsMdiContainer)
            {
                frm.MdiParent = owner;
                // A public method named GetMdiClientRectangle is looked up by name and called only
                // if present, and it must return a Rectangle. When it returns a non-empty
                // rectangle, the form is shrunk to fit it. For example, r.Width 800 with a form
                // 1000 wide sets Width to 800 and Left to 0, while a 600 high form stays as it is
                // if r.Height is 700.
                System.Reflection.MethodInfo m = tform.GetMethod("GetMdiClientRectangle");
                if (m != null)
                {
                    System.Drawing.Rectangle r = (System.Drawing.Rectangle)m.Invoke(frm, null);
                    if (r != System.Drawing.Rectangle.Empty)
                    {
                        if (r.Width < frm.Width)
                        {
                            frm.Width = r.Width;
                            frm.Left = 0;
                        }
                        if (r.Height < frm.Height)
                        {
                            frm.Height = r.Height;
                            frm.Top = 0;
                        }
                    }
                }
            }
            else
            if (owner != null && owner.IsMdiChild)
            {
                // Same size clamping as the MDI container branch, but the form is attached to the
                // owner's MDI parent.
                frm.MdiParent = owner.MdiParent;
                System.Reflection.MethodInfo m = tform.GetMethod("GetMdiClientRectangle");
                if (m != null)
                {
                    System.Drawing.Rectangle r = (System.Drawing.Rectangle)m.Invoke(frm, null);
                    if (r != System.Drawing.Rectangle.Empty)
                    {
                        if (r.Width < frm.Width)
                        {
                            frm.Width = r.Width;
                            frm.Left = 0;
                        }
                        if (r.Height < frm.Height)
                        {
                            frm.Height = r.Height;
                            frm.Top = 0;
                        }
                    }
                }
            }
            else frm.Owner = owner;
            Cursor.Current = Cursors.Default;
            // Show is modeless, so the method returns at once and the closing handler reports the
            // end.
            frm.Show();
        }

        public static Form FindChildForm(Type itemType)
        {
            // Only an exact runtime type match counts, so a subclass of itemType is not found. The
            // first match in Application.OpenForms is returned.
            foreach (Form f in Application.OpenForms)
            {
                if (f.GetType().Equals(itemType)) return f;
            }
            return null;
        }

        public static Form FindChildForm(Form owner, Type itemType)
        {
            // owner must not be null. An MDI container's children are searched, and for any other
            // form its owned forms are searched.
            if (owner.IsMdiContainer)
            {
                foreach (Form f in owner.MdiChildren)
                {
                    if (f.GetType().Equals(itemType)) return f;
                }
            }
            else
            {
                foreach (Form f in owner.OwnedForms)
                {
                    if (f.GetType().Equals(itemType)) return f;
                }
            }
            return null;
        }

    }
}
