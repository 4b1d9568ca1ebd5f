using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

namespace it.Soldevia.FX.DAL
{
    /// <summary>
    /// Classe che gestisce le superForm che contengono i vari Post Object di DataAccessLayer
    /// </summary>
    /// <remarks>
    /// Post Object   -  comunemente noto come IDalItem
    /// Form          -  FormMaster 
    /// </remarks>
    public static class FormDalItemFactory
    {
        /// <summary>
        /// Factory statica che crea un dizionario ( HashTable ) che contiene il tipo ( System.Type ) generico del Post Object e il tipo ( System.Type ) del Form designato a gestirne
        /// visualizzazione e funzionalità +  per istanziare un form di un dato Post Object è sufficente mapparne il valore calcolato dall'oject.GetType() 
        /// </summary>        
        private static Dictionary<string, Type> _forms = new Dictionary<string, Type>();

        /// <summary>
        /// Factory statica che crea un dizionario ( HashTable ) che contiene il tipo ( System.Type ) generico del Post Object e il tipo ( System.Type ) del Form relativo ma 
        /// creatu in modalità edit
        /// </summary>
        private static Dictionary<string, Type> _formsNew = new Dictionary<string, Type>();

        /// <summary>
        /// Collezione degli IDP handler caricati da warm-operation. 
        /// </summary>
        private static Dictionary<string, IDataProvider> _idps = new Dictionary<string, IDataProvider>();

        /// <summary>
        /// Ritorna la lista di tutti i types per i quali è possibile trovare un opportuno form
        /// </summary>
        public static List<Type> GetAllTypeRegister()
        {
            // Returns form types, not record types. Edit forms come first, then new-record forms
            // not already listed, so a form registered for both roles appears once.
            List<Type> types = new List<Type>();
            types.AddRange(_forms.Values);
            foreach(Type type in _formsNew.Values)
            {
                if (!types.Contains(type))
                    types.Add(type);
            }
            return types;
        }

        /// <summary>
        /// Registro una coppia oggetto -> form nel dizionario statico.
        /// </summary>
        /// <typeparam name="T">Il tipo ( classe o interfaccia ) da mappare</typeparam>
        /// <param name="formType">Il tipo del form ( System.Type pervenibile sempli mente dalla operazione formInstance.GetType() )</param>
        public static void RegisterForm<T>(Type formType) where T : class
        {
            // The key is the full name of T. Lookups use itemType.FullName, so a derived class, or
            // the concrete class behind an interface-mapped item, finds no form unless it is
            // registered under its own name.
            string key = typeof(T).FullName;
            RegisterForm(key, formType);
        }
       

        /// <summary>
        /// Registro una coppia oggetto -> form e tale coppia per la corrispettiva operazione di creazione del nuovo oggetto ( FormNew )
        /// </summary>
        /// <typeparam name="T">Il tipo ( classe o interfaccia ) da mappare</typeparam>
        /// <param name="formType">Il tipo del form ( System.Type pervenibile sempli mente dalla operazione formInstance.GetType() )</param>
        /// <param name="formNewType">Il tipo del form ( System.Type pervenibile sempli mente dalla operazione formInstance.GetType() ) per la creazione del nuovo 
        /// record</param>

        public static void RegisterForm<T>(Type formType, Type formNewType) where T : class
        {
            string key = typeof(T).FullName;
            RegisterForm(key, formType, formNewType);
        }

        public static void RegisterForm(string classname, Type formType)
        {
            // With a single form, the same type serves both editing and creating records.
            RegisterForm(classname, formType, formType);
        }

        public static void RegisterForm(string classname, Type formType, Type formNewType)
        {
            // An empty name is ignored silently and nothing is registered.
            if (string.IsNullOrEmpty(classname))
                return;
            // Both form types must implement IFormDalItem, matched by full name ignoring case. If
            // either one fails, neither dictionary changes, so the edit and new mappings stay
            // paired. A null form type throws here.
            if (formType.GetInterface("it.Soldevia.FX.DAL.IFormDalItem", true) == null)
                return;
            if (formNewType.GetInterface("it.Soldevia.FX.DAL.IFormDalItem", true) == null)
                return;
            // Registering the same name again replaces the earlier forms; the last registration
            // wins.
            if (_forms.ContainsKey(classname))
                _forms[classname] = formType;
            else _forms.Add(classname, formType);
            if (_formsNew.ContainsKey(classname))
                _formsNew[classname] = formNewType;
            else _formsNew.Add(classname, formNewType);
        }

        public static Type GetRegisterForm(string classname)
        {
            if (string.IsNullOrEmpty(classname))
                return null;
            // Returns null for an empty or unregistered name, and callers treat null as "no form,
            // do nothing".
            if (_forms.ContainsKey(classname))
                return _forms[classname];
            return null;
        }

        public static Type GetRegisterFormNew(string classname)
        {
            if (string.IsNullOrEmpty(classname))
                return null;
            if (_formsNew.ContainsKey(classname))
                return _formsNew[classname];
            // With no new-record form, the edit form is used for creation too.
            return GetRegisterForm(classname);
        }

        /// <summary>
        /// Ricavo il dataprovider del dll nel quale è la classe alla quale sono interessato
        /// </summary>
        public static IDataProvider GetDataProvider(Type classType)
        {
            if (classType == null)
                return null;
            return GetDataProvider(classType.Assembly);
        }

        /// <summary>
        /// Ricavo il dataprovider del dll alla quale sono interessato
        /// </summary>
        public static IDataProvider GetDataProvider(Assembly dll)
        {
            // The cache is keyed by assembly full name. A provider found once is never looked up
            // again, even when the cached value is null.
            if (_idps.ContainsKey(dll.FullName))
                return _idps[dll.FullName];
            Type[] assTypes = dll.GetTypes();
            Type tMaster = null;
            foreach (Type t in assTypes)
            {
                // Only a direct subclass of MainModule qualifies, because BaseType is compared for
                // equality. The first match in GetTypes order wins.
                if (t.BaseType == typeof(MainModule))
                {
                    tMaster = t;
                    break;
                }
            }
            if (tMaster == null)
                return null;
            // IDP is read as a static property, since GetValue gets a null instance. If there is
            // no MainModule subclass or no IDP property, nothing is cached and the assembly is
            // scanned again on the next call.
            PropertyInfo pIDP = tMaster.GetProperty("IDP");
            if (pIDP == null)
                return null;
            IDataProvider idp = (pIDP.GetValue(null, null)) as IDataProvider;
            _idps.Add(dll.FullName, idp);
            return idp;
        }         

        #region OPEN EDIT
        #region FORM DIALOG
        /// <summary>
        /// Apre modalmante una form per l'edit di un Oggetto DAL
        /// </summary>
        /// <param name="item">oggetto da editare di tipo IDalItem</param>        
        /// <param name="owner">Chi è in possesso</param>        
        public static DialogResult OpenItemFormDialog<T>(T item, Form owner) where T : class
        {
            return OpenItemFormDialog<T>(item, owner, false);
        }

        /// <summary>
        /// Apre modalmante una form per l'edit di un Oggetto DAL
        /// </summary>
        /// <param name="item">oggetto da editare di tipo IDalItem</param>
        /// <param name="owner">Chi è in possesso</param>        
        public static DialogResult OpenItemFormDialog<T>(T item, Form owner, EventHandler formLoad) where T : class
        {
            return OpenItemFormDialog<T>(item, owner, formLoad, false);
        }

        /// <summary>
        /// Apre modalmante una form per l'edit di un Oggetto DAL
        /// </summary>        
        /// <param name="item">oggetto da editare di tipo IDalItem</param>
        /// <param name="owner">Chi è in possesso</param>        
        /// <param name="readOnly">Se true il contenuto del form è di sola lettura</param>
        public static DialogResult OpenItemFormDialog<T>(T item, Form owner, bool readOnly) where T : class
        {
            return OpenItemFormDialog<T>(item, owner, null, readOnly);
        }

        /// <summary>
        /// Apre modalmante una form per l'edit di un Oggetto DAL
        /// </summary>        
        /// <param name="item">oggetto da editare di tipo IDalItem</param>        
        /// <param name="owner">Chi è in possesso</param>        
        /// <param name="readOnly">Se true il contenuto del form è di sola lettura</param>
        public static DialogResult OpenItemFormDialog<T>(T item, Form owner, EventHandler formLoad, bool readOnly) where T : class
        {
            // The form is chosen by the runtime type of item, not by T. A null item throws here.
            return OpenItemFormDialog(item.GetType(), item, owner, formLoad, readOnly, true);
        }

        /// <summary>
        /// Apre modalmante una form per l'edit di un Oggetto DAL
        /// </summary>        
        /// <param name="item">oggetto da editare di tipo IDalItem</param>        
        /// <param name="owner">Chi è in possesso</param>        
        /// <param name="readOnly">Se true il contenuto del form è di sola lettura</param>
        public static DialogResult OpenItemFormDialog(object item, Form owner, EventHandler formLoad, bool readOnly)
        {
            return OpenItemFormDialog(item.GetType(), item, owner, formLoad, readOnly, true);
        }

        /// <summary>
        /// Apre modalmante una form per l'edit di un Oggetto DAL
        /// </summary>    
        /// <param name="item">oggetto da editare di tipo IDalItem</param>
        /// <param name="owner">Chi è in possesso</param>        
        /// <param name="readOnly">Se true il contenuto del form è di sola lettura</param>    
        public static DialogResult OpenItemFormDialog(Type itemType, object item, Form owner, EventHandler formLoad, bool readOnly, bool reloadItem)
        {
            // If item is not an IDalItem or no form is registered, this returns Cancel without
            // showing anything.
            if (item is IDalItem == false) return DialogResult.Cancel;
            Type t = FormDalItemFactory.GetRegisterForm(itemType.FullName);
            if (t == null)
                return DialogResult.Cancel;
            IDalItem clone = null;
            // With reload, the form edits a fresh copy read from the provider by ID, so unsaved
            // in-memory changes on item are not shown. Otherwise it edits a field copy of item.
            if (reloadItem)
            {                                
                PropertyInfo fldUID = null;
                try
                {
                    // A failure to resolve the ID property is swallowed and falls through to the
                    // plain copy.
                    fldUID = MapperHelper.GetID_Property(itemType);
                }
                catch { }
                if (fldUID != null)
                {
                    string UID = null;
                    try
                    {
                        // A null ID value throws on ToString, which is caught. UID then stays null
                        // and the item is treated as not yet stored, so it is copied instead of
                        // read.
                        UID = fldUID.GetValue(item, null).ToString();
                    }
                    catch { } //il campo id non è settato..
                    IDataProvider idp = GetDataProvider(itemType.Assembly);
                    if (idp == null)
                        return DialogResult.Cancel;
                    Cursor.Current = Cursors.WaitCursor;
                    if (UID != null)
                    {
                        clone = idp.Read(itemType, UID);
                    }
                    else
                    {
                        clone = (IDalItem)Activator.CreateInstance(itemType);
                        DalItemHelper.CopyObject((IDalItem)item, clone);
                    }
                }
                else
                {
                    clone = (IDalItem)Activator.CreateInstance(itemType);
                    DalItemHelper.CopyObject((IDalItem)item, clone);
                }
            }
            else
            {
                clone = (IDalItem)Activator.CreateInstance(itemType);
                DalItemHelper.CopyObject((IDalItem)item, clone);
            }
            // Every path above leaves clone as a separate object when an ID property exists, so
            // cancelling the dialog never touches item.
            object obj = null;
            try
            {
                obj = Activator.CreateInstance(t);
            }
            catch (Exception exc)
            {
                LoggerManager.TraceError(null, exc.InnerException.ToString());
                // The wait cursor may already be set by the reload path and must be restored
                // before leaving.
                Cursor.Current = Cursors.Default;
                return DialogResult.Cancel;
            }
            try
            {
                if (formLoad != null)
                {
                    // The Load handler is attached before LoadDalItem and ShowDialog, so it runs
                    // on the first load.
                    EventInfo evInfo = t.GetEvent("Load");
                    evInfo.AddEventHandler(obj, formLoad);
                }
            }
            catch { }
            ((IFormDalItem)obj).ReadOnly = readOnly;
            ((IFormDalItem)obj).LoadDalItem(clone);
            // Owner is set by reflection. Any failure is ignored, and the dialog is then shown
            // without an owner.
            PropertyInfo pOwner;
            try
            {
                pOwner = t.GetProperty("Owner");
                pOwner.SetValue(obj, owner, null);
            }
            catch { }
            Cursor.Current = Cursors.Default;
            DialogResult result;
            MethodInfo show;
            try
            {
                show = t.GetMethod("ShowDialog", new Type[0]);
                result = (DialogResult)show.Invoke(obj, null);
                // Any result other than OK is reported as Cancel, and the edited copy is
                // discarded.
                if (result != DialogResult.OK)
                    return DialogResult.Cancel;
            }
            catch
            {
                return DialogResult.Cancel;
            }
            //chiamo il save dell'item salvabile..
            clone.Save();
            
            // Save runs before the copy back. If Save throws, the exception propagates and item
            // keeps its old values.
            DalItemHelper.CopyObject(clone, (IDalItem)item);
            
            return DialogResult.OK;
        }
        #endregion
        #region FORM OPEN

        /// <summary>
        /// Apre una Form per l'Edit di un Oggetto DAL
        /// </summary>
        /// <param name="item">Oggetto Da Editare</param>
        /// <param name="owner">Il Possessore</param>        
        public static void OpenItemForm<T>(T item, Form owner) where T : class
        {
            OpenItemForm<T>(item, owner, null);
        }

        /// <summary>
        /// Apre una Form per l'Edit di un Oggetto DAL
        /// </summary>
        /// <param name="item">Oggetto Da Editare</param>
        /// <param name="owner">Il Possessore</param>
        /// <param name="readOnly">Se true il form è di sola lettura</param>
        public static void OpenItemForm<T>(T item, Form owner, bool readOnly) where T : class
        {
            OpenItemForm<T>(item, owner, null, readOnly);
        }

        /// <summary>
        /// Apre una Form per l'Edit di un Oggetto DAL
        /// </summary>
        /// <param name="item">Oggetto Da Editare</param>
        /// <param name="owner">Il Possessore</param>
        public static void OpenItemForm<T>(T item, Form owner, FormClosingEventHandler formClosing) where T : class
        {
            // The generic overloads for the non-modal form pass typeof(T), unlike the dialog
            // overloads, which use item.GetType(). The form lookup and SetDALItemType therefore
            // use the declared type.
            OpenItemForm(typeof(T), item, owner, formClosing);
        }

        /// <summary>
        /// Apre una Form per l'Edit di un Oggetto DAL
        /// </summary>
        /// <param name="item">Oggetto Da Editare</param>
        /// <param name="owner">Il Possessore</param>
        public static void OpenItemForm<T>(T item, Form owner, FormClosingEventHandler formClosing, EventHandler formLoad) where T : class
        {
            OpenItemForm(typeof(T), item, owner, formClosing, formLoad);
        }

        /// <summary>
        /// Apre una Form per l'Edit di un Oggetto DAL
        /// </summary>
        /// <param name="item">Oggetto Da Editare</param>
        /// <param name="owner">Il Possessore</param>
        /// <param name="readOnly">Se true il form è di sola lettura</param>
        public static void OpenItemForm<T>(T item, Form owner, FormClosingEventHandler formClosing, bool readOnly) where T : class
        {
            OpenItemForm(typeof(T), item, owner, formClosing, readOnly);
        }

        /// <summary>
        /// Apre una Form per l'Edit di un Oggetto DAL
        /// </summary>
        /// <param name="item">Oggetto Da Editare</param>
        /// <param name="owner">Il Possessore</param>
        /// <param name="readOnly">Se true il form è di sola lettura</param>
        public static void OpenItemForm<T>(T item, Form owner, FormClosingEventHandler formClosing, EventHandler formLoad, bool readOnly) where T : class
        {
            OpenItemForm(typeof(T), item, owner, formClosing, formLoad, readOnly, true);
        }

        /// <summary>
        /// Apre una Form per l'Edit di un Oggetto DAL
        /// </summary>
        /// <param name="itemType">Il tipo dell'oggetto da editare</param>
        /// <param name="item">Oggetto da Editare</param>
        /// <param name="owner">Il Possessore</param>        
        public static void OpenItemForm(Type itemType, object item, Form owner, FormClosingEventHandler formClosing)
        {
            OpenItemForm(itemType, item, owner, formClosing, null, false, true);
        }

        /// <summary>
        /// Apre una Form per l'Edit di un Oggetto DAL
        /// </summary>
        /// <param name="itemType">Il tipo dell'oggetto da editare</param>
        /// <param name="item">Oggetto da Editare</param>
        /// <param name="owner">Il Possessore</param>   
        public static void OpenItemForm(Type itemType, object item, Form owner, FormClosingEventHandler formClosing, EventHandler formLoad)
        {
            OpenItemForm(itemType, item, owner, formClosing, formLoad, false, true);
        }

        /// <summary>
        /// Apre una Form per l'Edit di un Oggetto DAL
        /// </summary>
        /// <param name="itemType">Il tipo dell'oggetto da editare</param>
        /// <param name="item">Oggetto da Editare</param>
        /// <param name="owner">Il Possessore</param>   
        /// <param name="readOnly">Se true il form elelmento è di sola lettura</param>
        public static void OpenItemForm(Type itemType, object item, Form owner, FormClosingEventHandler formClosing, bool readOnly)
        {
            OpenItemForm(itemType, item, owner, formClosing, null, readOnly, true);
        }

        /// <summary>
        /// Apre una Form per l'Edit di un Oggetto DAL
        /// </summary>
        /// <param name="itemType">Il tipo dell'oggetto da editare</param>
        /// <param name="item">Oggetto da Editare</param>
        /// <param name="owner">Il Possessore</param>        
        /// <param name="readOnly">Se true il form elelmento è di sola lettura</param>
        public static void OpenItemForm(Type itemType, object item, Form owner, FormClosingEventHandler formClosing, EventHandler formLoad, bool readOnly, bool reloadItem)
        {
            if (item is IDalItem == false) return;
            Type t = FormDalItemFactory.GetRegisterForm(itemType.FullName);
            if (t == null)
                return;
            IDalItem clone = null;
            if (reloadItem)
            {
                // Exceptions here are not caught, unlike in the dialog version. With no ID
                // property the form gets item itself, not a copy, so edits apply directly to it.
                PropertyInfo fldUID = MapperHelper.GetID_Property(itemType);
                if (fldUID == null)
                    clone = (IDalItem)item;
                else
                {
                    string UID = null;
                    try
                    {
                        UID = fldUID.GetValue(item, null).ToString();
                    }
                    catch { } //il campo id non è settato..
                    IDataProvider idp = GetDataProvider(itemType.Assembly);
                    if (idp == null)
                        return;
                    Cursor.Current = Cursors.WaitCursor;
                    if (UID != null)
                        clone = idp.Read(itemType, UID);
                    else
                    {
                        clone = (IDalItem)Activator.CreateInstance(itemType);
                        DalItemHelper.CopyObject((IDalItem)item, clone);
                    }
                }
            }
            else
            {
                clone = (IDalItem)Activator.CreateInstance(itemType);
                DalItemHelper.CopyObject((IDalItem)item, clone);
            }
            object obj = null;
            try
            {
                obj = Activator.CreateInstance(t);
            }
            catch (Exception exc)
            {
                LoggerManager.TraceError(null, exc.InnerException.ToString());
                Cursor.Current = Cursors.Default;
                return;
            }
            try
            {
                // The form is not modal, so results flow back to item only through this closing
                // handler, and only when the DialogResult is OK. No Save is done here.
                OpenItemFormClosingClass clsForm = new OpenItemFormClosingClass(item);
                EventInfo evInfo = t.GetEvent("FormClosing");
                // The built-in handler is attached before the caller's, so it copies values back
                // before formClosing runs.
                evInfo.AddEventHandler(obj, new FormClosingEventHandler(clsForm.OpenItemFormClosing));
                if (formClosing != null)
                    evInfo.AddEventHandler(obj, formClosing);
            }
            catch { }
            try
            {
                if (formLoad != null)
                {
                    EventInfo evInfo = t.GetEvent("Load");
                    evInfo.AddEventHandler(obj, formLoad);
                }
            }
            catch { }
            try
            {
                // SetDALItemType is optional. When present, it receives itemType.
                MethodInfo m = t.GetMethod("SetDALItemType");
                if (m != null)
                    m.Invoke(obj, new object[] { itemType });
            }
            catch { }
            ((IFormDalItem)obj).ReadOnly = readOnly;
            ((IFormDalItem)obj).LoadDalItem(clone);
            // An MDI container owner makes the form its MDI child. Any other owner, when not null,
            // is set as Owner.
            if (owner != null && owner.IsMdiContainer)
            {
                try
                {
                    PropertyInfo pOwner = t.GetProperty("MdiParent");
                    pOwner.SetValue(obj, owner, null);
                }
                catch { }
            }
            else if (owner != null &&  owner.IsMdiChild)
            {
                try
                {
                    PropertyInfo pOwner = t.GetProperty("MdiParent");
                    pOwner.SetValue(obj, owner.MdiParent, null);
                }
                catch { }
            } 
            else 
            {
                try
                {
                    PropertyInfo pOwner = t.GetProperty("Owner");
                    pOwner.SetValue(obj, owner, null);
                }
                catch { }
            }
            Cursor.Current = Cursors.Default;
            try
            {
                // Show returns at once; this method ends while the form is still open.
                MethodInfo show = t.GetMethod("Show", new Type[0]);
                show.Invoke(obj, null);
            }
            catch { }
        }
        #endregion
        #endregion
        #region NEW ENTITY INSERT
        #region FORM DIALOG
        public static IDalItem NewItemFormDialog<T>(Form owner) where T : class
        {
            return NewItemFormDialog<T>(owner, null);
        }

        public static IDalItem NewItemFormDialog<T>(Form owner, bool saveItem) where T : class
        {
            return NewItemFormDialog<T>(owner, null, saveItem);
        }

        public static IDalItem NewItemFormDialog<T>(Form owner, EventHandler formLoad) where T : class
        {
            Type type = typeof(T);
            return NewItemFormDialog(type, owner, formLoad);
        }        

        public static IDalItem NewItemFormDialog<T>(Form owner, EventHandler formLoad, bool saveItem) where T : class
        {
            Type type = typeof(T);
            return NewItemFormDialog(type, owner, formLoad, saveItem);
        }

        public static IDalItem NewItemFormDialog(Type itemType, Form owner)
        {
            return NewItemFormDialog(itemType, owner, null);
        }

        public static IDalItem NewItemFormDialog(Type itemType, Form owner, EventHandler formLoad)
        {
            // By default the new record is saved when the dialog closes with OK.
            return NewItemFormDialog(itemType, owner, formLoad, true);
        }

        public static IDalItem NewItemFormDialog(Type itemType, Form owner, EventHandler formLoad, bool saveItem)
        {
            // Uses the new-record form, which falls back to the edit form.
            Type t = FormDalItemFactory.GetRegisterFormNew(itemType.FullName);

            if (t == null)
                return null;
            Cursor.Current = Cursors.WaitCursor;
            object obj = null;

            try
            {
                obj = Activator.CreateInstance(t);
            }
            catch (Exception exc)
            {
                LoggerManager.TraceError(null, exc.InnerException.ToString());
                Cursor.Current = Cursors.Default;
                return null;
            }
            //catturo subito il load per inserire l'evento del databind nel primo load
            //dell'enezza per evitare problemi con nhib update oggetto non presittente
            try
            {
                if (formLoad != null)
                {
                    EventInfo evInfo = t.GetEvent("Load");
                    evInfo.AddEventHandler(obj, formLoad);
                }
            }
            catch { }
            try
            {
                MethodInfo m = t.GetMethod("SetDALItemType");
                if (m != null)
                    m.Invoke(obj, new object[] { itemType });
            }
            catch { }
            ((IFormDalItem)obj).LoadDalItem(null);
            PropertyInfo pOwner;
            try
            {
                pOwner = t.GetProperty("Owner");
                pOwner.SetValue(obj, owner, null);
            }
            catch { }
            Cursor.Current = Cursors.Default;
            DialogResult result;
            MethodInfo show;
            try
            {
                show = t.GetMethod("ShowDialog", new Type[0]);
                result = (DialogResult)show.Invoke(obj, null);
                if (result != DialogResult.OK)
                    return null;
            }
            catch (Exception)
            {
                return null;
            }
            // With saveItem false, the unsaved CurrentItem is returned for the caller to store.
            // Returns null on cancel or error.
            if (saveItem)
            {
                IDalItem savedItem = ((IFormDalItem)obj).CurrentItem;
                savedItem.Save();
            }
            return ((IFormDalItem)obj).CurrentItem;
        }
        #endregion
        #region FORM OPEN

        public static void NewItemForm<T>(Form owner) where T : class
        {
            NewItemForm<T>(owner, null);
        }

        public static void NewItemForm<T>(Form owner, FormClosingEventHandler formClosing) where T : class
        {
            NewItemForm(typeof(T), owner, formClosing);
        }

        public static void NewItemForm<T>(Form owner, FormClosingEventHandler formClosing, EventHandler formLoad) where T : class
        {
            NewItemForm(typeof(T), owner, formClosing, formLoad);
        }

        public static void NewItemForm(Type itemType, Form owner, FormClosingEventHandler formClosing)
        {
            NewItemForm(itemType, owner, formClosing, null);
        }
        /// <summary>
        /// Apre la form per l'inserimento di un oggetto
        /// </summary>
        public static void NewItemForm(Type itemType, Form owner, FormClosingEventHandler formClosing, EventHandler formLoad)
        {
            // There is no save and no copy back; the caller's formClosing is the only way to
            // obtain the new record.
            Type t = FormDalItemFactory.GetRegisterFormNew(itemType.FullName);

            if (t == null)
                return;
            Cursor.Current = Cursors.WaitCursor;
            object obj = null;

            try
            {
                obj = Activator.CreateInstance(t);
            }
            catch (Exception exc)
            {
                LoggerManager.TraceError(null, exc.InnerException.ToString());
                Cursor.Current = Cursors.Default;
                return;
            }
            try
            {
                if (formClosing != null)
                {
                    EventInfo evInfo = t.GetEvent("FormClosing");
                    evInfo.AddEventHandler(obj, formClosing);
                }
            }
            catch { }
            try
            {
                if (formLoad != null)
                {
                    EventInfo evInfo = t.GetEvent("Load");
                    evInfo.AddEventHandler(obj, formLoad);
                }
            }
            catch { }
            try
            {
                // A missing SetDALItemType throws on Invoke, which is caught, so the result is the
                // same as skipping the call.
                MethodInfo m = t.GetMethod("SetDALItemType");
                m.Invoke(obj, new object[] { itemType });
            }
            catch { }
            
            ((IFormDalItem)obj).LoadDalItem(null);
            // With a null owner, neither Owner nor MdiParent is set.
            if (owner != null)
            {
                if(owner.IsMdiContainer)
                {
                    try
                    {
                        PropertyInfo pOwner = t.GetProperty("MdiParent");
                        pOwner.SetValue(obj, owner, null);
                    }
                    catch { }
                }
                else if(owner.IsMdiChild)
                {
                    try
                    {
                        PropertyInfo pOwner = t.GetProperty("MdiParent");
                        pOwner.SetValue(obj, owner.MdiParent, null);
                    }
                    catch { }
                }
                else
                {
                    try
                    {
                        PropertyInfo pOwner = t.GetProperty("Owner");
                        pOwner.SetValue(obj, owner, null);
                    }
                    catch { }
                }
            }
            Cursor.Current = Cursors.Default;
            try
            {
                MethodInfo show = t.GetMethod("Show", new Type[0]);
                show.Invoke(obj, null);
            }
            catch { }
        }
        #endregion
        #endregion

        /// <summary>
        /// Alla chiusura con esito OK riporta il contenuto del form nell'oggetto originale
        /// </summary>
        private class OpenItemFormClosingClass
        {
            private object _Item;

            public OpenItemFormClosingClass(object item)
            {
                _Item = item;
            }

            /// <summary>
            /// _Item is the object originally passed to OpenItemForm. It is overwritten only when
            /// the form closes with OK.
            /// </summary>
            public void OpenItemFormClosing(object sender, FormClosingEventArgs e)
            {
                Form form = sender as Form;
                if (form == null)
                    return;
                if (form.DialogResult != DialogResult.OK)
                    return;
                if (form is IFormDalItem)
                    DalItemHelper.CopyObject(((IFormDalItem)form).CurrentItem, (IDalItem)_Item);
            }
        }
    }
}
