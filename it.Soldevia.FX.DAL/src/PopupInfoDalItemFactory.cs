/*
 * Keeps a static map from entity class full names to popup form types and opens such a popup for a
 * given entity. ShowPopup rereads the entity from its data provider by its ID value, creates the
 * registered form and hands it the reread item through IFormDalItem. The form is then shown either
 * through its own ShowPopup(Point, direction) method or as an ordinary form parented to the owner.
 * RegisterPopup must have run for the entity's type before ShowPopup can open anything, and every
 * failure along the way ends silently without a popup.
 */
using System;
using System.Collections.Generic;

namespace it.Soldevia.FX.DAL
{
    using System.Windows.Forms;
    using System.Drawing;
    using System.Reflection;

    public static class PopupInfoDalItemFactory
    {
        /// <summary>
        /// Keyed by the Type.FullName of the entity class.
        /// </summary>
        private static Dictionary<string, Type> _popup = new Dictionary<string, Type>();

        public static void RegisterPopup<T>(Type popupType) where T : class
        {
            PopupInfoDalItemFactory.RegisterPopup(typeof(T).FullName , popupType );
        }

        public static void RegisterPopup(string classname, Type popupType)
        {
            if (string.IsNullOrEmpty(classname)
                 ) 
            {
                return;
            }
            // Types not implementing IFormDalItem are ignored without error, because ShowPopup
            // casts the created form to that interface. The interface name match ignores case.
            if (popupType.GetInterface("it.Soldevia.FX.DAL.IFormDalItem", true) == null)
            {
                return;
            }
            // Registering the same class again replaces the earlier popup type.
            if (_popup.ContainsKey(classname))
            {
                _popup[classname] = popupType;
            }
            else
            {
                _popup.Add(classname, popupType);
            }
        }

        public static Type GetRegisterPopup(string classname)
        {
            if (string.IsNullOrEmpty(classname) 
                 ) 
            {
                return null;
            }
            if (_popup.ContainsKey(classname))
            {
                return _popup[classname];
            }
            return null;
        }

        public static void ShowPopup<T>(T item, Form owner, Point position) where T : class
        {
            // The generic overloads key on item.GetType(), the runtime type rather than T, so a
            // derived entity needs its own registration. The defaults are BelowRight and no
            // closing handler.
            ShowPopup(item.GetType(), item, owner, position, ToolStripDropDownDirection.BelowRight, null);
        }

        public static void ShowPopup<T>(T item, Form owner, Point position, FormClosingEventHandler formClosing) where T : class
        {
            ShowPopup(item.GetType(), item, owner, position, ToolStripDropDownDirection.BelowRight, formClosing);
        }

        public static void ShowPopup(Type itemType, Object item, Form owner, Point position)
        {
            ShowPopup(itemType, item, owner, position, ToolStripDropDownDirection.BelowRight, null);
        }

        public static void ShowPopup(Type itemType, Object item, Form owner, Point position, FormClosingEventHandler formClosing)
        {
            ShowPopup(itemType, item, owner, position, ToolStripDropDownDirection.BelowRight, formClosing);
        }

        public static void ShowPopup<T>(T item, Form owner, Point position, ToolStripDropDownDirection direction, FormClosingEventHandler formClosing) where T : class
        {
            ShowPopup(item.GetType(), item, owner, position, direction, formClosing);
        }

        public static void ShowPopup(Type itemType , object item, Form owner, Point position, ToolStripDropDownDirection direction, FormClosingEventHandler formClosing)
        {
            try
            {
                // MapperHelper must find an ID property on the entity type; without one nothing is
                // shown.
                PropertyInfo pid = MapperHelper.GetID_Property(itemType);
                if (pid == null)
                {
                    return;
                }
                string sid = null;
                // A null ID value makes ToString throw; the catch leaves sid null, which ends the
                // call below.
                try { sid = pid.GetValue(item, null).ToString(); }
                catch { }

                // The provider is looked up by the assembly that defines the entity type.
                IDataProvider idp = FormDalItemFactory.GetDataProvider(itemType.Assembly);
                if (idp == null) 
                {
                    return;
                }
                if (sid == null)
                {
                    return;
                }
                Cursor.Current = Cursors.WaitCursor;
                // The popup receives a freshly read copy, not the item passed in.
                IDalItem drv = idp.Read(itemType, sid);
                // With no registration, popupType is null and the next reflection call throws; the
                // outer catch then ends the call with nothing shown.
                Type popupType = GetRegisterPopup(itemType.FullName);
                MethodInfo method = popupType.GetMethod("ShowPopup", new Type[] { typeof(Point), typeof(ToolStripDropDownDirection) });
                object form = Activator.CreateInstance(popupType);
                ((IFormDalItem)form).LoadDalItem(drv);
                try
                {
                    // The handler is attached only when one was supplied. A form type without a
                    // FormClosing event throws here, and the inner catch skips the handler.
                    EventInfo ei = popupType.GetEvent("FormClosing");
                    if (formClosing != null)
                    {
                        ei.AddEventHandler(form, formClosing);
                    }
                }
                catch (Exception) { }

                Cursor.Current = Cursors.Default;
                // A popup exposing ShowPopup(Point, ToolStripDropDownDirection) positions itself;
                // position and direction are used only on this path.
                if (method != null)
                {
                    method.Invoke(form, new object[] { position, direction });
                }
                else
                {
                    // Otherwise the form is parented by the owner's kind. An MDI container becomes
                    // the form's MdiParent, an MDI child shares its own MdiParent, and any other
                    // owner becomes the form's Owner. Each assignment ignores failures, so the
                    // form can still open unparented.
                    if (owner.IsMdiContainer)
                    {
                        try
                        {
                            PropertyInfo mdip = popupType.GetProperty("MdiParent");
                            mdip.SetValue(form, owner, null);                            
                        }
                        catch { }
                    }
                    else
                    {
                        if (owner.IsMdiChild)
                        {
                            try
                        {
                            PropertyInfo mdip = popupType.GetProperty("MdiParent");
                            mdip.SetValue(form, owner.MdiParent, null);
                        }
                        catch { }
                        }
                        else
                        {
                            try
                            {

                                PropertyInfo own = popupType.GetProperty("Owner");
                                own.SetValue(form, owner, null);
                            }
                            catch { }
                        }
                    }
                    // Show() with no arguments is found by reflection, so the form opens modeless.
                    method = popupType.GetMethod("Show", new Type[] { });
                    method.Invoke(form, null);
                }
            }
            catch (Exception)
            {
            }
        }

    }
}
