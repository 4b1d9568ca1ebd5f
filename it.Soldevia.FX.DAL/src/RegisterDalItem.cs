/*
 * Lazily registers IDalItem entity types by full class name and serves lookups and reads for them.
 * A first lookup of an unknown name searches the assemblies referenced by the entry assembly for
 * the type. It then finds that assembly's data provider through a direct MainModule subclass with
 * a static IDP property, and fills parallel dictionaries with the type, its ClassDescription
 * label, its ID property and the provider. ReadItem reads one entity by ID through that provider.
 * RegisterTypeDALItem bundles the same facts for one type, and its comparer orders such bundles by
 * description.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Collections;

namespace it.Soldevia.FX.DAL
{
    using it.Soldevia.FX.DAL.Filter;

    public static class RegisterDalItem
    {
        /// <summary>
        /// These dictionaries share the type's FullName as key and are filled together by
        /// AddRegisterClass(Type, IDataProvider). mRegisterMethodUsedItem gets entries only through
        /// the two-argument string overload.
        /// </summary>
        private static Dictionary<string, Type> mRegisterType = new Dictionary<string, Type>();
        private static Dictionary<string, string> mRegisterLabel = new Dictionary<string, string>();
        private static Dictionary<string, IDataProvider> mIdps = new Dictionary<string, IDataProvider>();
        private static Dictionary<string, PropertyInfo> mRegisterPropertyId = new Dictionary<string, PropertyInfo>();
        private static Dictionary<string, string> mRegisterMethodUsedItem = new Dictionary<string, string>();

        private static void AddRegisterClass(String classFullName)
        {
            // Only assemblies referenced by the entry assembly are searched, not the entry
            // assembly itself; the first one that resolves the name wins.
            Assembly thisAssembly = Assembly.GetEntryAssembly();
            AssemblyName[] assemblyName = thisAssembly.GetReferencedAssemblies();

            Type t = null;
            IDataProvider idp = null;
            foreach (AssemblyName a in assemblyName)
            {
                if (t == null)
                {
                    // Builds an assembly-qualified name: "Ns.Customer" with assembly Lib becomes
                    // "Ns.Customer, " followed by Lib's full name. With throwOnError false a miss
                    // returns null, and matching is case-sensitive.
                    t = Type.GetType(classFullName + ", " + a.FullName, false, false);
                    if (t != null)
                    {
                        idp = GetDataProvider(t, classFullName);
                    }
                }
                if (t != null)
                {
                    break;
                }
            }
            // If no assembly resolved the name, t is null and the call below throws; GetClassType
            // and GetClassPropertyId catch that and return null.
            AddRegisterClass(t, idp);
        }

        private static void AddRegisterClass(String classFullName,String methodUsedItem)
        {
            Assembly thisAssembly = Assembly.GetEntryAssembly();
            AssemblyName[] assemblyName = thisAssembly.GetReferencedAssemblies();

            Type t = null;
            IDataProvider idp = null;
            foreach (AssemblyName a in assemblyName)
            {
                if (t == null)
                {
                    t = Type.GetType(classFullName + ", " + a.FullName, false, false);
                    if (t != null)
                    {
                        idp = GetDataProvider(t, classFullName);
                    }
                }
                if (t != null)
                {
                    break;
                }
            }
            
            // An already-registered type keeps its first methodUsedItem, and a later value is
            // dropped. If the type was not found, t.FullName throws here and GetClassType returns
            // null.
            if (mRegisterType.ContainsKey(t.FullName))
                return;

            
            mRegisterMethodUsedItem.Add(t.FullName, methodUsedItem);
            AddRegisterClass(t, idp);
        }

        private static void AddRegisterClass(Type t, IDataProvider idp)
        {
            if (mRegisterType.ContainsKey(t.FullName))
                return;

            mRegisterType.Add(t.FullName, t);
            // Each registered type is instantiated once through its parameterless constructor to
            // read ClassDescription. A type that is not an IDalItem or lacks that constructor
            // throws to the public callers, which catch it.
            IDalItem d = (IDalItem)Activator.CreateInstance(t);
            mRegisterLabel.Add(t.FullName, d.ClassDescription);
            mRegisterPropertyId.Add(t.FullName, MapperHelper.GetID_Property(t));
            // The provider is null when the defining assembly has no suitable MainModule subclass;
            // ReadItem uses it as stored.
            mIdps.Add(t.FullName, idp);
        }

        public static IDataProvider GetDataProvider(Type type, string classFullName)
        {
            Assembly assemblya1 = type.Assembly;

            Type tmainModule = null;
            Type[] ts = assemblya1.GetTypes();
            foreach (Type t in ts)
            {
                // Only direct subclasses of MainModule count, and the first found in GetTypes
                // order is used.
                if (t.BaseType == typeof(MainModule))
                {
                    tmainModule = t;
                    break;
                }
            }
            if (tmainModule == null)
            {
                return null;
            }

            PropertyInfo currentProperty = tmainModule.GetProperty("IDP");
            if (currentProperty == null)
            {
                return null;
            }

            // IDP is read as a static property (null target); a value that is not an IDataProvider
            // yields null.
            IDataProvider idp = currentProperty.GetValue(null, null) as IDataProvider;
            return idp;

        }


        public static Type GetClassType(string classFullName,string methodUsedItem)
        {
            try
            {
                if (mRegisterType.ContainsKey(classFullName))
                {
                    return mRegisterType[classFullName];
                }
                else
                {
                    AddRegisterClass(classFullName, methodUsedItem);
                    // Registration is keyed by t.FullName, so this lookup succeeds only when the
                    // name passed in equals the resolved type's FullName. Otherwise the
                    // KeyNotFoundException is caught and null returned.
                    return mRegisterType[classFullName];
                }
            }
            catch { return null; }
        }
        public static Type GetClassType(string classFullName)
        {
            try
            {
                if (mRegisterType.ContainsKey(classFullName))
                {
                    return mRegisterType[classFullName];
                }
                else
                {
                    AddRegisterClass(classFullName);
                    return mRegisterType[classFullName];
                }
            }
            catch { return null; }
        }

        public static Type GetClassTypeByValue(string classLabel)
        {
            try
            {
                string s = "";
                // Reverse lookup from a ClassDescription label to its type; when several types
                // share a label, the first pair enumerated decides.
                if (mRegisterLabel.ContainsValue(classLabel))
                {
                    foreach (KeyValuePair<string, string> c in mRegisterLabel)
                    {
                        if (c.Value.Equals(classLabel))
                        {
                            s = c.Key;
                            break;
                        }
                    }
                    return mRegisterType[s];
                }
                else
                {
                    return null;
                }
            }
            catch { return null; }
        }
        public static string GetClassLabel(string classFullName)
        {
            // No lazy registration here: a class not yet looked up through GetClassType yields
            // null.
            try { return mRegisterLabel[classFullName]; }
            catch { return null; }
        }

        public static PropertyInfo GetClassPropertyId(string classFullName)
        {
            try
            {
                if (mRegisterPropertyId.ContainsKey(classFullName))
                {
                    return mRegisterPropertyId[classFullName];
                }
                else
                {
                    AddRegisterClass(classFullName);
                    return mRegisterPropertyId[classFullName];
                }
            }
            catch { return null; }
        }

        public static List<string> GetListLabel()
        {
            // Returns a copy, so callers can change the list without touching the registry.
            List<string> d = new List<string>(mRegisterLabel.Values);
            return d;
        }
        /// <summary>
        /// Legge classi di tipo IDalItem
        /// </summary>
        public static IDalItem ReadItem(string classFullName, string valueId, CascadeType castadeType)
        {
            if (GetClassType(classFullName) == null)
            {
                return null;
            }
            // GetClassType above has already registered the class, so the provider entry exists; a
            // null provider makes the Read call throw to the caller.
            IDataProvider idp = mIdps[classFullName];

            // Filters on the class's ID property with Equals and case-sensitive matching on
            // valueId; the cascade type and the final true are passed to the provider unchanged.
            return idp.Read(GetClassType(classFullName),
                            new FilterElement(GetClassPropertyId(classFullName), FilterOperator.Equals,
                                              valueId, false), castadeType,true);
        }

        /// <summary>
        /// Legge classi di tipo IDalItem
        /// </summary>
        public static IDalItem ReadItem(string classFullName, string valueId)
        {
            if (GetClassType(classFullName) == null)
            {
                return null;
            }
            IDataProvider idp = mIdps[classFullName];

            return idp.Read(GetClassType(classFullName),
                            new FilterElement(GetClassPropertyId(classFullName), FilterOperator.Equals,
                                              valueId, false), CascadeType.Nothing,true );
        }

        public static string GetMethodUsedItem(string classFullName)
        {
            // Null for classes never registered through GetClassType(string, string).
            try { return mRegisterMethodUsedItem[classFullName]; }
            catch { return null; }
        }

       

    }

    public class RegisterTypeDALItem
    {
        public RegisterTypeDALItem()
        {
        }

        /// <summary>
        /// Creates one instance of item to read its ClassDescription, so item must implement
        /// IDalItem and have a parameterless constructor.
        /// </summary>
        public RegisterTypeDALItem(Type item, IDataProvider idp)
        {
            this.Type = item;
            this.FullName = item.FullName;
            this.IDP = idp;
            IDalItem g = (IDalItem)Activator.CreateInstance(item);
            this.Description = g.ClassDescription;
        }

        public string FullName { get; set; }

        public string Description { get; set; }

        public Type Type { get; set; }

        public IDataProvider IDP { get; set; }

    }

    public class RegisterTypeDALItemComparerDesc : IComparer<RegisterTypeDALItem>
    {
        public RegisterTypeDALItemComparerDesc()
        {
        }

        #region IComparer Members

        /// <summary>
        /// Orders ascending by Description using string.CompareTo, which is culture-sensitive:
        /// "Alpha" against "Beta" gives a negative result, so Alpha sorts first. A null x or null
        /// x.Description counts as equal to anything, while a null y or y.Description puts x after
        /// it.
        /// </summary>
        public int Compare(RegisterTypeDALItem x, RegisterTypeDALItem y)
        {
            if (x == null) { return 0; }
            if (y == null) { return 1; }
            if (x.Description == null) { return 0; }
            if (y.Description == null) { return 1; }
            return x.Description.CompareTo(y.Description);
        }

        #endregion
    }
}
