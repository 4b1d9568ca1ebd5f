/*
 * Finds module types in the program's DLLs and reaches them only through reflection. LoadPlugins
 * fills the shared static list mModules. Every other method walks that list, so they do nothing
 * until LoadPlugins has run. ConnectDB and UpdateGeoControllerBLL write the public static
 * properties IDP and GeoController. The Register methods and GlobalSearch call public static
 * methods whose name and parameter types match exactly. A module that lacks the member is skipped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.GeoUI.Controls;

namespace Nettuno2K
{
    /// <summary>
    /// Moduli aggiuntivi: le dll della cartella del programma con una classe derivata direttamente
    /// da MainModule (lo stesso contratto di FormDalItemFactory.GetDataProvider). Il modulo del
    /// framework (TORRITRA) è chiamato a parte da Program e qui è escluso.
    /// </summary>
    public static class PluginManager
    {
        /// <summary>
        /// Holds types, not instances: every property and method reached through them is static.
        /// </summary>
        private static List<Type> mModules = new List<Type>();

        public static void LoadPlugins(string directory)
        {
            // Clearing first means a second load doesn't list the same modules twice.
            mModules.Clear();
            foreach (string file in Directory.GetFiles(directory, "*.dll"))
            {
                Type[] types;
                try
                {
                    types = Assembly.LoadFrom(file).GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    // When some types fail to load, ex.Types still holds the ones that did load,
                    // with null in place of each failure.
                    types = ex.Types;
                }
                catch
                {
                    // Any other failure, such as a DLL that isn't a .NET assembly, skips that
                    // file.
                    continue;
                }
                foreach (Type t in types)
                {
                    // Only direct subclasses qualify: a class deriving from a subclass of
                    // MainModule has another BaseType and is ignored.
                    if (t != null && t.BaseType == typeof(MainModule) && t != typeof(it.Soldevia.FX.TORRITRA.Main))
                        mModules.Add(t);
                }
            }
        }

        public static void ConnectDB(IDataProvider idp)
        {
            foreach (Type t in mModules)
            {
                PropertyInfo p = t.GetProperty("IDP", BindingFlags.Public | BindingFlags.Static);
                // Only a writable public static IDP receives the provider.
                if (p != null && p.CanWrite)
                    p.SetValue(null, idp, null);
            }
        }

        public static void UpdateGeoControllerBLL(GeoViewController geoController)
        {
            foreach (Type t in mModules)
            {
                PropertyInfo p = t.GetProperty("GeoController", BindingFlags.Public | BindingFlags.Static);
                // The property must also be declared exactly as GeoViewController.
                if (p != null && p.CanWrite && p.PropertyType == typeof(GeoViewController))
                    p.SetValue(null, geoController, null);
            }
        }

        public static void RegisterFormDalItem()
        {
            Invoke("RegisterFormDalItem", Type.EmptyTypes);
        }

        public static void RegisterFormSearch()
        {
            Invoke("RegisterFormSearch", Type.EmptyTypes);
        }

        public static void RegisterControlDalItem()
        {
            Invoke("RegisterControlDalItem", Type.EmptyTypes);
        }

        public static void RegisterPopupInfoDalItem()
        {
            Invoke("RegisterPopupInfoDalItem", Type.EmptyTypes);
        }

        public static void RegisterProcedure()
        {
            Invoke("RegisterProcedure", Type.EmptyTypes);
        }

        public static void GlobalSearch(IList lista, string text)
        {
            // The same list goes to each module in load order, so their results pile up in one
            // list.
            Invoke("GlobalSearch", new Type[] { typeof(IList), typeof(string) }, lista, text);
        }

        private static void Invoke(string method, Type[] argTypes, params object[] args)
        {
            foreach (Type t in mModules)
            {
                // The method is matched on its exact parameter types, so Type.EmptyTypes finds
                // only a parameterless overload. An exception thrown inside a module comes out as
                // TargetInvocationException and ends the loop for the modules after it.
                MethodInfo m = t.GetMethod(method, BindingFlags.Public | BindingFlags.Static, null, argTypes, null);
                if (m != null)
                    m.Invoke(null, args);
            }
        }
    }
}
