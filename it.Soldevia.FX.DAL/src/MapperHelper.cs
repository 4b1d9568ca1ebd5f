/*
 * Maps classes marked with DB attributes to ADO.NET commands and readers, using reflection. Static
 * helpers scan a type's public properties and turn DBFieldAttribute, DBFieldLinkAttribute and
 * DBFieldLinkNaMAttribute into MapProperty lists. In those lists FieldIndex is a reader ordinal, a
 * parameter position, or -1 for linked records. For reading, GenerateMapProperty resolves ordinals
 * and builds a child query per link; the ReadItem methods then fill new instances and follow links
 * through the IDataProvider. For writing, CreateDbParameter must run on a command before
 * WriteItem, because WriteItem fills cmd.Parameters by the positions it recorded. ParameterSign
 * and UseParameterName shape parameter names, and LastError is a single static slot for the latest
 * failure.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using it.Soldevia.FX.Attributes.DBAttribute;
using System.Data;
using System.Collections;
using it.Soldevia.FX.DAL.Filter;

namespace it.Soldevia.FX.DAL
{
    /// <summary>
    /// Static members work from a Type alone. Instance members also use the DBConversion given at
    /// construction and this instance's parameter-naming settings. Link queries built by
    /// GenerateMapProperty and parameters built by CreateDbParameter only match the SQL
    /// placeholders when they are made with the same settings.
    /// </summary>
    public class MapperHelper
    {
        /// <summary>
        /// Shared by all instances and threads; each write or delete overwrites the previous error.
        /// </summary>
        public static string LastError;
        
        /// <summary>
        /// Passed to MapProperty.SetValue on every read and used by WriteItem to turn property
        /// values into database values; the constructor stores it as given.
        /// </summary>
        private DBConversion dbConversion;
        /// <summary>
        /// False by default, so parameter names take the positional form, such as "P_CODE", and
        /// placeholders are the bare sign.
        /// </summary>
        private bool mUseParameterName = false;
        /// <summary>
        /// Defaults to "?", which makes positional placeholders plain question marks; with names
        /// on, it also prefixes the name, as in "?P_CODE" for a link parameter on field CODE.
        /// </summary>
        private string mParameterSign = "?";

        public MapperHelper(DBConversion conv)
        {
            this.dbConversion = conv;
        }

        /// <summary>
        /// Changing it after GenerateMapProperty or CreateDbParameter has run does not alter
        /// commands already built, because the sign was concatenated into their text and parameter
        /// names at that time.
        /// </summary>
        public string ParameterSign
        {
            get { return mParameterSign; }
            set { mParameterSign = value; }
        }

        /// <summary>
        /// Chooses between named and positional parameters for the link queries and write
        /// parameters this instance creates; the static SQL builders take the same choice as an
        /// argument instead of reading this property.
        /// </summary>
        public bool UseParameterName
        {
            get
            {
                return mUseParameterName;
            }
            set
            {
                mUseParameterName = value;
            }
        }

        /// <summary>
        /// Column names are upper-cased, so lookups in the result must use upper case.
        /// </summary>
        public static List<string> GetListFields(DataTable schemaTable)
        {
            // Reads the ColumnName column of each schema row, in row order, as in the schema table
            // a data reader describes; duplicate names are kept, and an empty table gives an empty
            // list.
            List<string> listfields = new List<string>();
            foreach (DataRow row in schemaTable.Rows)
                listfields.Add(row["ColumnName"].ToString().ToUpper());
            return listfields;

        }

        #region GetPropertyDALList
        /// <summary>
        /// A property carrying more than one mapping attribute is counted once, with
        /// DBFieldAttribute taking priority, then the N:M link, then the plain link.
        /// </summary>
        public static List<MapProperty> GetPropertyDALList(Type type)
        {
            // Every entry gets FieldIndex 0 and no link command, so these entries carry only the
            // property and its field name; passed to BuildListFieldPrameter, each of them, links
            // included, counts as a column, since 0 is not -1.
            List<MapProperty> mapper = new List<MapProperty>();
            PropertyInfo[] properties = type.GetProperties();
            Type tFieldAttr = typeof(DBFieldAttribute);
            Type tFieldLinkAttr = typeof(DBFieldLinkAttribute);
            Type tFieldLinkNaMAttr = typeof(DBFieldLinkNaMAttribute);

            foreach (PropertyInfo property in properties)
            {
                if (Attribute.IsDefined(property, tFieldAttr))
                {
                    DBFieldAttribute dbfield = (DBFieldAttribute)Attribute.GetCustomAttribute(property, tFieldAttr);
                    MapProperty m = new MapProperty(property, dbfield.FieldName, 0, null);
                    mapper.Add(m);
                }
                else if (Attribute.IsDefined(property, tFieldLinkNaMAttr))
                {
                    DBFieldLinkNaMAttribute dblink = (DBFieldLinkNaMAttribute)Attribute.GetCustomAttribute(property, tFieldLinkNaMAttr);
                    MapProperty m = new MapProperty(property, dblink.FieldName, 0, null);
                    mapper.Add(m);
                }
                else if (Attribute.IsDefined(property, tFieldLinkAttr))
                {
                    DBFieldLinkAttribute dblink = (DBFieldLinkAttribute)Attribute.GetCustomAttribute(property, tFieldLinkAttr);
                    MapProperty m = new MapProperty(property, dblink.FieldName, 0, null);
                    mapper.Add(m);

                }
            }

            return mapper;
        }

        /// <summary>
        /// The body matches GetPropertyDALList entry for entry, so link properties are included
        /// here too, each with FieldIndex 0, even though the name suggests plain fields only.
        /// </summary>
        public static List<MapProperty> GetPropertyDALListDBField(Type type)

        {
            List<MapProperty> mapper = new List<MapProperty>();
            PropertyInfo[] properties = type.GetProperties();
            Type tFieldAttr = typeof(DBFieldAttribute);
            Type tFieldLinkAttr = typeof(DBFieldLinkAttribute);
            Type tFieldLinkNaMAttr = typeof(DBFieldLinkNaMAttribute);

            foreach (PropertyInfo property in properties)
            {
                if (Attribute.IsDefined(property, tFieldAttr))
                {
                    DBFieldAttribute dbfield = (DBFieldAttribute)Attribute.GetCustomAttribute(property, tFieldAttr);
                    MapProperty m = new MapProperty(property, dbfield.FieldName, 0, null);
                    mapper.Add(m);
                }
                else if (Attribute.IsDefined(property, tFieldLinkNaMAttr))
                {
                    DBFieldLinkNaMAttribute dblink = (DBFieldLinkNaMAttribute)Attribute.GetCustomAttribute(property, tFieldLinkNaMAttr);
                    MapProperty m = new MapProperty(property, dblink.FieldName, 0, null);
                    mapper.Add(m);
                }
                else if (Attribute.IsDefined(property, tFieldLinkAttr))
                {
                    DBFieldLinkAttribute dblink = (DBFieldLinkAttribute)Attribute.GetCustomAttribute(property, tFieldLinkAttr);
                    MapProperty m = new MapProperty(property, dblink.FieldName, 0, null);
                    mapper.Add(m);

                }
            }

            return mapper;
        }
        #endregion

        /// <summary>
        /// Returns each property that has any of the three mapping attributes exactly once, in the
        /// order GetProperties yields them; the order of the checks only decides which branch adds
        /// it, not whether it is added.
        /// </summary>
        public static List<PropertyInfo> GetMappedProperties(Type type)
        {
            List<PropertyInfo> properties = new List<PropertyInfo>();

            PropertyInfo[] mixproperties = type.GetProperties();
            Type tFieldAttr = typeof(DBFieldAttribute);
            Type tFieldLinkAttr = typeof(DBFieldLinkAttribute);
            Type tFieldLinkNaMAttr = typeof(DBFieldLinkNaMAttribute);

            foreach (PropertyInfo property in mixproperties)
            {
                if (Attribute.IsDefined(property, tFieldAttr))
                {
                    properties.Add(property);
                }
                else if (Attribute.IsDefined(property, tFieldLinkAttr))
                {
                    properties.Add(property);
                }
                else if (Attribute.IsDefined(property, tFieldLinkNaMAttr))
                {
                    properties.Add(property);
                }
            }

            return properties;
        }

        /// <summary>
        /// Collects only properties carrying a search attribute; a mapped column property without
        /// one is left out.
        /// </summary>
        public static List<PropertyInfo> GetSearchPropertyProperties(Type type)
        {
            List<PropertyInfo> properties = new List<PropertyInfo>();

            PropertyInfo[] mixproperties = type.GetProperties();
            Type tFieldAttr = typeof(DBSearchPropertyAttribute);

            foreach (PropertyInfo property in mixproperties)
            {
                if (Attribute.IsDefined(property, tFieldAttr))
                {
                    properties.Add(property);
                }
            }

            // Results are sorted by the order set in each property's search attribute.
            properties.Sort(new DBSearchPropertyAttributeOrderComparer());
            return properties;
        }
        /// <summary>
        /// Returns null when the property has no description attribute, so callers must check
        /// before reading its members.
        /// </summary>
        public static DBFieldDescriptionAttribute GetDBFieldDescriptionAttribute(PropertyInfo property)
        {
            Type tFieldAttr = typeof(DBFieldDescriptionAttribute);

            if (Attribute.IsDefined(property, tFieldAttr))
            {
                return (DBFieldDescriptionAttribute)Attribute.GetCustomAttribute(property, tFieldAttr);
            }

            return null;
        }
        /// <summary>
        /// Same null-when-absent rule as the description lookup, for the search attribute that
        /// GetSearchPropertyProperties uses to select properties.
        /// </summary>
        public static DBSearchPropertyAttribute GetDBSearchPropertyAttribute(PropertyInfo property)
        {
            Type tFieldAttr = typeof(DBSearchPropertyAttribute);

            if (Attribute.IsDefined(property, tFieldAttr))
            {
                return (DBSearchPropertyAttribute)Attribute.GetCustomAttribute(property, tFieldAttr);
            }

            return null;
        }

        /// <summary>
        /// Only plain column properties are returned and link properties are excluded, which is why
        /// ValidEntity checks just the row's own fields.
        /// </summary>
        public static List<PropertyInfo> GetMappedPropertiesDBField(Type type)
        {
            List<PropertyInfo> properties = new List<PropertyInfo>();

            PropertyInfo[] mixproperties = type.GetProperties();
            Type tFieldAttr = typeof(DBFieldAttribute);

            foreach (PropertyInfo property in mixproperties)
            {
                if (Attribute.IsDefined(property, tFieldAttr))
                {
                    properties.Add(property);
                }
            }

            return properties;
        }
        
        /// <summary>
        /// Each class with a table attribute, its own or on its direct base, is added to classi; a
        /// null assembly adds nothing.
        /// </summary>
        public static void GetClassDAL(IList classi, Assembly assembly)
        {
            if (assembly == null)
                return;

            // GetTypes throws when some types in the assembly cannot be loaded; that exception is
            // not caught here and reaches the caller before anything is added to classi.
            Type[] types = assembly.GetTypes();
            foreach (Type type in types)
            {
                // Interfaces, structs and enums are skipped; abstract and nested classes pass this
                // test and are added when they have a table attribute.
                if (type.IsClass)
                {
                    ClassDAL c = new ClassDAL();
                    c.Table = GetTableAttribute(type);
                    if (c.Table != null)
                    {
                        c.FullName = type.FullName;
                        c.ClassName = type.Name;
                        c.TypeClass = type;
                        // classi is never cleared here, so repeated calls append, and the same
                        // class scanned twice is added twice.
                        classi.Add(c);
                    }
                }
            }
        }

        /// <summary>
        /// The try also covers a null type or name, so every failure gives null and a caller cannot
        /// tell a missing property from a bad argument.
        /// </summary>
        public static PropertyInfo GetPropertyInfo(Type type, string propertyname)
        {
            try
            {
                // An ambiguous or invalid name gives null instead of an exception.
                return type.GetProperty(propertyname);
            }
            catch
            {
            }
            return null;
        }
        /// <summary>
        /// Generic form of the lookup above; the typed ReadItemsFromReader uses it to find
        /// EditEntity once per call.
        /// </summary>
        public static PropertyInfo GetPropertyInfo<T>(string propertyname)
        {
            try
            {
                return typeof(T).GetProperty(propertyname);
            }
            catch
            {
            }
            return null;
        }
        
        /// <summary>
        /// Any exception, such as the one Attribute.IsDefined raises for a null property, is
        /// swallowed and gives null, the same result as an unmapped property.
        /// </summary>
        public static DBFieldAttribute GetFieldAttribute(PropertyInfo property)
        {
            Type tFieldAttr = typeof(DBFieldAttribute);
            try
            {
                if (Attribute.IsDefined(property, tFieldAttr))
                {
                    return (DBFieldAttribute)Attribute.GetCustomAttribute(property, tFieldAttr);
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Same lookup and null rule as GetFieldAttribute, applied to the XY attribute.
        /// </summary>
        public static DBFieldXYAttribute GetFieldXYAttribute(PropertyInfo property)
        {
            Type tFieldAttr = typeof(DBFieldXYAttribute);
            try
            {
                if (Attribute.IsDefined(property, tFieldAttr))
                {
                    return (DBFieldXYAttribute)Attribute.GetCustomAttribute(property, tFieldAttr);
                }
            }
            catch
            {
            }
            return null;
        }

        public static DBTableAttribute GetTableAttribute(Type type)
        {
            // Only the class and its direct base are checked; a table attribute further up the
            // hierarchy is not found.
            object[] attrs = type.GetCustomAttributes(typeof(DBTableAttribute), false);
            // Example: for class Order : BaseEntity with the attribute only on BaseEntity, the own
            // lookup is empty, so BaseEntity's attribute is returned; a type whose base is null
            // keeps the empty array and gets null.
            if (attrs.Length == 0)
            {
                if (type.BaseType != null)
                    attrs = type.BaseType.GetCustomAttributes(typeof(DBTableAttribute), false);
                if (attrs.Length == 0)
                {
                    return null;
                }
            }
            // If several table attributes are returned, the first one is used.
            return (DBTableAttribute)attrs[0];
        }

        /// <summary>
        /// Null when the type has no table attribute or when no DBField property names the table's
        /// key field; link properties are never matched as the key.
        /// </summary>
        public static PropertyInfo GetID_Property(Type type)
        {
            DBTableAttribute dbtble = GetTableAttribute(type);

            if (dbtble != null)
                return GetID_Property(type, dbtble.FieldKey);
            else
                return null;
        }
        /// <summary>
        /// Returns the first match in GetProperties order, so when two properties map to the same
        /// field the first one found wins.
        /// </summary>
        public static PropertyInfo GetID_Property(Type type, string FieldName)
        {
            PropertyInfo[] properties = type.GetProperties();
            Type tFieldAttr = typeof(DBFieldAttribute);

            foreach (PropertyInfo property in properties)
            {
                if (Attribute.IsDefined(property, tFieldAttr))
                {
                    DBFieldAttribute dbfieldattr = (DBFieldAttribute)Attribute.GetCustomAttribute(property, tFieldAttr);

                    // The match is exact and case-sensitive on the field name as written in the
                    // attribute.
                    if (dbfieldattr.FieldName == FieldName)
                    {
                        return property;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// With dbField false, the first Geometry property is returned whether or not it is mapped.
        /// </summary>
        public static PropertyInfo GetGeometry_Property(Type type, bool dbField)
        {
            if (dbField)
                return GetGeometry_Property(type);
            // The type test is exact, so a property declared as a subclass of Geometry is not
            // returned by any of the overloads.
            PropertyInfo[] properties = type.GetProperties();

            foreach (PropertyInfo property in properties)
            {
                if (property.PropertyType.Equals(typeof(it.Soldevia.FX.Geo.Geometries.Geometry)))
                {
                    return property;
                }
            }

            return null;
        }

        /// <summary>
        /// Requires both the exact Geometry type and a DBField attribute, so a Geometry property
        /// that is unmapped or only a link gives null.
        /// </summary>
        public static PropertyInfo GetGeometry_Property(Type type)
        {
            PropertyInfo[] properties = type.GetProperties();
            Type tFieldAttr = typeof(DBFieldAttribute);

            foreach (PropertyInfo property in properties)
            {
                if (property.PropertyType.Equals(typeof(it.Soldevia.FX.Geo.Geometries.Geometry)) && Attribute.IsDefined(property, tFieldAttr))
                {
                    return property;
                }
            }

            return null;
        }


        /// <summary>
        /// Searches the given list in its own order instead of the type's properties, so the result
        /// can only be one of the properties passed in.
        /// </summary>
        public static PropertyInfo GetGeometry_Property(Type type,List<PropertyInfo> properties)
        {
            Type tFieldAttr = typeof(DBFieldAttribute);

            foreach (PropertyInfo property in properties)
            {
                if (property.PropertyType.Equals(typeof(it.Soldevia.FX.Geo.Geometries.Geometry)) && Attribute.IsDefined(property, tFieldAttr))
                {
                    return property;
                }
            }

            return null;
        }

        /// <summary>
        /// Builds entries for link properties only, each with FieldIndex -1 and no command; plain
        /// column properties are left out, and the N:M attribute wins when a property carries both
        /// link kinds.
        /// </summary>
        public static List<MapProperty> GenerateLinkMapProperty(Type type)
        {
            List<MapProperty> mapper = new List<MapProperty>();
            PropertyInfo[] properties = type.GetProperties();
            Type tFieldLinkAttr = typeof(DBFieldLinkAttribute);
            Type tFieldLinkNaMAttr = typeof(DBFieldLinkNaMAttribute);

            foreach (PropertyInfo property in properties)
            {
                if (Attribute.IsDefined(property, tFieldLinkNaMAttr))
                {
                    DBFieldLinkNaMAttribute fieldlink = (DBFieldLinkNaMAttribute)Attribute.GetCustomAttribute(property, tFieldLinkNaMAttr);
                    int FieldIndex = -1;
                    MapProperty m = new MapProperty(property, fieldlink.FieldName, FieldIndex, null);
                    mapper.Add(m);
                }
                else if (Attribute.IsDefined(property, tFieldLinkAttr))
                {
                    DBFieldLinkAttribute fieldlink = (DBFieldLinkAttribute)Attribute.GetCustomAttribute(property, tFieldLinkAttr);
                    int FieldIndex = -1;
                    MapProperty m = new MapProperty(property, fieldlink.FieldName, FieldIndex, null);
                    mapper.Add(m);
                }
            }

            return mapper;
        }

        /// <summary>
        /// Loads byte-array columns too, by passing true for the blob flag.
        /// </summary>
        public List<MapProperty> GenerateMapProperty(Type type, IDataReader rdr, IDataProvider idp)
        {
            return GenerateMapProperty(type, rdr, idp, true);
        }
        /// <summary>
        /// Builds the reading map for one result shape. Column properties get the reader ordinal of
        /// their field; link properties also get a new command from idp, holding the child query
        /// and one string parameter. Ordinals are tied to this reader, so a reader with other
        /// columns needs its own map. idp is used only in the link branches, so a type without
        /// links can be mapped with a null idp. With loadBolob false, byte-array column properties
        /// are left out of the list entirely rather than given -1.
        /// </summary>
        public List<MapProperty> GenerateMapProperty(Type type, IDataReader rdr, IDataProvider idp, bool loadBolob)
        {
            List<MapProperty> mapper = new List<MapProperty>();
            PropertyInfo[] properties = type.GetProperties();
            Type tFieldAttr = typeof(DBFieldAttribute);
            Type tFieldLinkAttr = typeof(DBFieldLinkAttribute);
            Type tFieldLinkNaMAttr = typeof(DBFieldLinkNaMAttribute);

            foreach (PropertyInfo property in properties)
            {
                if (Attribute.IsDefined(property, tFieldAttr))
                {
                    //In caso di tipo di campo byte array (binary/bitmap), viene saltato e quindi non in get.
                    if (property.PropertyType != typeof(byte[]) || loadBolob == true)
                    {
                        DBFieldAttribute fieldattr = (DBFieldAttribute)Attribute.GetCustomAttribute(property, tFieldAttr);
                        // Brackets and double quotes are stripped so that GetOrdinal sees the
                        // plain column name while the quoted form is kept for SQL.
                        string removeSquadre = fieldattr.FieldName;
                        // Example: "[ORDER DATE]" becomes ORDER DATE and "\"Code\"" becomes Code
                        // for the ordinal lookup, while the MapProperty keeps the attribute's
                        // original form.
                        if (removeSquadre.Contains("["))
                            removeSquadre = removeSquadre.Replace("[", "").Replace("]", "");
                        if (removeSquadre.Contains("\""))
                            removeSquadre = removeSquadre.Replace("\"", "");
                        // Stays -1 when rdr is null, or when GetOrdinal throws because the reader
                        // has no such column, so a missing column does not stop the map from being
                        // built.
                        int FieldIndex = -1;
                        if (rdr != null)
                        {
                            try
                            {
                                FieldIndex = rdr.GetOrdinal(removeSquadre);
                            }
                            catch { }
                        }
                        MapProperty m = new MapProperty(property, fieldattr.FieldName, FieldIndex, null);
                        mapper.Add(m);
                    }
                }
                else if (Attribute.IsDefined(property, tFieldLinkNaMAttr))
                {
                    DBFieldLinkNaMAttribute fieldlink = (DBFieldLinkNaMAttribute)Attribute.GetCustomAttribute(property, tFieldLinkNaMAttr);
                    // Same stripping as for column fields: the stripped name is used for the
                    // ordinal, and the attribute's field name stays on the link entry.
                    string removeSquadre = fieldlink.FieldName;
                    if (removeSquadre.Contains("["))
                        removeSquadre = removeSquadre.Replace("[", "").Replace("]", "");
                    if (removeSquadre.Contains("\""))
                        removeSquadre = removeSquadre.Replace("\"", "");
                    int FieldIndex = -1;
                    if (rdr != null)
                    {
                        try
                        {
                            FieldIndex = rdr.GetOrdinal(removeSquadre);
                        }
                        catch { }
                    }

                    // Each call creates fresh link commands, one per link property, which the read
                    // methods then run once per row of the reader.
                    IDbCommand cmdlink = idp.CreateCommand();
                    // The join SQL is a format string; the placeholder becomes either the named
                    // parameter, as in "?P_CODE" for sign "?" and field CODE, or the bare sign for
                    // positional providers.
                    cmdlink.CommandText = string.Format(fieldlink.GenerateJoinSQL(), mUseParameterName ? mParameterSign + "P_" + fieldlink.FieldName : mParameterSign);
                    // With named parameters the name carries the sign; otherwise it is "P_" plus
                    // the field name, and only its position matters.
                    cmdlink.Parameters.Add(idp.CreateParameterString(mUseParameterName ? mParameterSign + "P_" + fieldlink.FieldName : "P_" + fieldlink.FieldName));
                    // A non-null command is what ReadItemFromReader uses to recognise a link;
                    // FieldIndex here is the ordinal of the key column in the parent reader.
                    MapProperty m = new MapProperty(property, fieldlink.FieldName, FieldIndex, cmdlink);
                    mapper.Add(m);
                }
                else if (Attribute.IsDefined(property, tFieldLinkAttr))
                {
                    DBFieldLinkAttribute fieldlink = (DBFieldLinkAttribute)Attribute.GetCustomAttribute(property, tFieldLinkAttr);
                    string removeSquadre = fieldlink.FieldName;
                    if (removeSquadre.Contains("["))
                        removeSquadre = removeSquadre.Replace("[", "").Replace("]", "");
                    if (removeSquadre.Contains("\""))
                        removeSquadre = removeSquadre.Replace("\"", "");
                    int FieldIndex = -1;
                    if (rdr != null)
                    {
                        try
                        {
                            FieldIndex = rdr.GetOrdinal(removeSquadre);
                        }
                        catch { }
                    }
                    // Same command set-up as the N:M branch: the join SQL comes from the
                    // attribute, and the placeholder and parameter name follow this instance's
                    // settings.
                    IDbCommand cmdlink = idp.CreateCommand();
                    cmdlink.CommandText = string.Format(fieldlink.GenerateJoinSQL(), mUseParameterName ? mParameterSign + "P_" + fieldlink.FieldName : mParameterSign);
                    cmdlink.Parameters.Add(idp.CreateParameterString(mUseParameterName ? mParameterSign + "P_" + fieldlink.FieldName : "P_" + fieldlink.FieldName));

                    MapProperty m = new MapProperty(property, fieldlink.FieldName, FieldIndex, cmdlink);
                    mapper.Add(m);
                }
            }

            return mapper;
        }

        /// <summary>
        /// Keeps the key column among the parameters, so the key property gets a parameter like any
        /// other column.
        /// </summary>
        public List<MapProperty> CreateDbParameter(Type type, IDataProvider idp, IDbCommand cmd)
        {

            return CreateDbParameter(type, idp, cmd, null, false);
        }

        /// <summary>
        /// Adds one parameter to cmd for each column property, in GetProperties order, and records
        /// its position as FieldIndex. Example: with properties Id (the key), Name and Born and
        /// excludeID true, Name gets position 0, Born gets 1, and Id gets none. Named parameters
        /// use the sign plus the bare field name, as "?NAME"; positional ones use "P_NAME". cmd
        /// must start with no parameters, or the recorded positions will not match cmd.Parameters.
        /// </summary>
        public List<MapProperty> CreateDbParameter(Type type, IDataProvider idp, IDbCommand cmd,DBTableAttribute dbt,bool excludeID)
        {
            List<MapProperty> mapper = new List<MapProperty>();
            PropertyInfo[] properties = type.GetProperties();
            Type tFieldAttr = typeof(DBFieldAttribute);
            Type tFieldLinkAttr = typeof(DBFieldLinkAttribute);
            Type tFieldLinkNaMAttr = typeof(DBFieldLinkNaMAttribute);

            string indexID=null;
            // With excludeID true and dbt null, the type must have a table attribute, since
            // FieldKey is read from the lookup result without a null check.
            if (excludeID)
            {
                if(dbt==null)
                    dbt = GetTableAttribute(type);
                indexID= dbt.FieldKey ;
            }
            int i = 0;
            foreach (PropertyInfo property in properties)
            {
                if (Attribute.IsDefined(property, tFieldAttr))
                {
                    DBFieldAttribute fieldattr = (DBFieldAttribute)Attribute.GetCustomAttribute(property, tFieldAttr);

                    // Skipping the key column keeps it out of the parameter list, so i stays
                    // aligned with the parameter positions in cmd.
                    if (excludeID && !string.IsNullOrEmpty(indexID) && indexID == fieldattr.FieldName)
                        continue;
                       
                    // Enum properties get an int parameter; the value itself is converted later,
                    // when WriteItem passes it through dbConversion.
                    if (property.PropertyType.IsEnum)
                    {
                        cmd.Parameters.Add(idp.CreateParameter(mUseParameterName ? mParameterSign + fieldattr.FieldName : "P_" + fieldattr.FieldName, typeof(int)));
                    }
                    else
                    {
                        cmd.Parameters.Add(idp.CreateParameter(mUseParameterName ? mParameterSign + fieldattr.FieldName : "P_" + fieldattr.FieldName, property.PropertyType));
                    }
                    // FieldIndex here is the parameter position in cmd, not a reader ordinal;
                    // WriteItem indexes cmd.Parameters with it.
                    MapProperty m = new MapProperty(property, fieldattr.FieldName, i, null);
                    mapper.Add(m);
                    // i advances only for column entries, so link entries never take a parameter
                    // position and positions stay consecutive.
                    i++;
                }
                else if (Attribute.IsDefined(property, tFieldLinkAttr))
                {
                    DBFieldLinkAttribute fieldlink = (DBFieldLinkAttribute)Attribute.GetCustomAttribute(property, tFieldLinkAttr);
                    // Link properties get -1 so that the field and update lists leave them out and
                    // WriteItem treats them as child records.
                    MapProperty m = new MapProperty(property, fieldlink.FieldName, -1, null);
                    mapper.Add(m);
                }
                else if (Attribute.IsDefined(property, tFieldLinkNaMAttr))
                {
                    DBFieldLinkNaMAttribute fieldlink = (DBFieldLinkNaMAttribute)Attribute.GetCustomAttribute(property, tFieldLinkNaMAttr);
                    MapProperty m = new MapProperty(property, fieldlink.FieldName, -1, null);
                    mapper.Add(m);
                }
            }

            return mapper;
        }

        /// <summary>
        /// Builds parameters for the given properties only, in list order, with no key exclusion; a
        /// property with none of the mapping attributes is skipped without taking a position.
        /// </summary>
        public List<MapProperty> CreateDbParameter(Type type, List<PropertyInfo> properties, IDataProvider idp, IDbCommand cmd)
        {
            List<MapProperty> mapper = new List<MapProperty>();
            Type tFieldAttr = typeof(DBFieldAttribute);
            Type tFieldLinkAttr = typeof(DBFieldLinkAttribute);
            Type tFieldLinkNaMAttr = typeof(DBFieldLinkNaMAttribute);
            int i = 0;
            foreach (PropertyInfo property in properties)
            {
                if (Attribute.IsDefined(property, tFieldAttr))
                {
                    DBFieldAttribute fieldattr = (DBFieldAttribute)Attribute.GetCustomAttribute(property, tFieldAttr);
                    if (property.PropertyType.IsEnum)
                    {
                        cmd.Parameters.Add(idp.CreateParameter(mUseParameterName ? mParameterSign + fieldattr.FieldName : "P_" + fieldattr.FieldName, typeof(int)));
                    }
                    else
                    {
                        cmd.Parameters.Add(idp.CreateParameter(mUseParameterName ? mParameterSign + fieldattr.FieldName : "P_" + fieldattr.FieldName, property.PropertyType));
                    }
                    MapProperty m = new MapProperty(property, fieldattr.FieldName, i, null); ;
                    mapper.Add(m);
                    i++;
                }
                else if (Attribute.IsDefined(property, tFieldLinkAttr))
                {
                    DBFieldLinkAttribute fieldlink = (DBFieldLinkAttribute)Attribute.GetCustomAttribute(property, tFieldLinkAttr);
                    MapProperty m = new MapProperty(property, fieldlink.FieldName, -1, null);
                    mapper.Add(m);
                }
                else if (Attribute.IsDefined(property, tFieldLinkNaMAttr))
                {
                    DBFieldLinkNaMAttribute fieldlink = (DBFieldLinkNaMAttribute)Attribute.GetCustomAttribute(property, tFieldLinkNaMAttr);
                    MapProperty m = new MapProperty(property, fieldlink.FieldName, -1, null);
                    mapper.Add(m);
                }
            }
            return mapper;
        }

        /// <summary>
        /// Builds an INSERT's column list and matching placeholder list from entries whose
        /// FieldIndex is not -1. Example: NAME at 0, BORN at 1 and a link at -1, with prefix ":"
        /// and useParameterIndex true, give "NAME, BORN" and ":0, :1". With both flags false and
        /// prefix "?", they give "?, ?". Both outputs stay null when no entry qualifies.
        /// mUseParameterName here is the argument, not the instance field.
        /// </summary>
        public static void BuildListFieldPrameter(List<MapProperty> mapper, out string fieldsql, out string parametersql, string parameterperfix, bool useParameterIndex, bool mUseParameterName)
        {
            fieldsql = null;
            parametersql = null;

            foreach (MapProperty m in mapper)
            {
                if (m.FieldIndex != -1)
                {
                    if (fieldsql == null)
                    {
                        fieldsql = m.FieldName;
                        if (useParameterIndex)
                            parametersql = parameterperfix + m.FieldIndex;
                        else
                            parametersql = mUseParameterName ? parameterperfix + m.FieldName : parameterperfix;
                    }
                    else
                    {
                        fieldsql = fieldsql + ", " + m.FieldName;
                        if (useParameterIndex)
                            parametersql = parametersql + ", " + parameterperfix + m.FieldIndex;
                        else
                            parametersql = parametersql + ", " + (mUseParameterName ? parameterperfix + m.FieldName : parameterperfix);
                    }
                }
            }
        }

        public static string BuildListFieldForUpdate(List<MapProperty> mapper, string parameterperfix, bool useParameterIndex, bool mUseParameterName)
        {
            string returnvalue = null;

            foreach (MapProperty m in mapper)
            {
                if (m.FieldIndex != -1)
                {
                    if (returnvalue == null)
                        if (useParameterIndex)
                            returnvalue = m.FieldName + "=" + parameterperfix + m.FieldIndex;
                        else
                            returnvalue = m.FieldName + "=" + (mUseParameterName ? parameterperfix + m.FieldName : parameterperfix);
                    else if (useParameterIndex)
                        returnvalue = returnvalue + ", " + m.FieldName + "=" + parameterperfix + m.FieldIndex;
                    else
                        returnvalue = returnvalue + ", " + m.FieldName + "=" + (mUseParameterName ? parameterperfix + m.FieldName : parameterperfix);
                }
            }
            return returnvalue;
        }

        #region CRUD

        /// <summary>
        /// Runs a delete command the caller has already built and filled. The connection is opened
        /// if needed and left open. A failure goes to LastError and the log instead of being
        /// thrown, and LastError is not cleared first, so an earlier message can remain after a
        /// success.
        /// </summary>
        public static void DeleteItem(object item, IDbCommand cmd)
        {
            try
            {
                LoggerManager.TraceDeleteDalItem(item, null);
                if (cmd.Connection.State != System.Data.ConnectionState.Open)
                    cmd.Connection.Open();
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                LoggerManager.TraceError(item, ex.Message);
            }
        }
        /// <summary>
        /// Linked children are deleted before the parent row, one call per child list or object.
        /// </summary>
        public static void DeleteItem(object item, IDbCommand cmd, List<MapProperty> mapper, IDataProvider idp)
        {
            Type lsttype = typeof(List<>);
            foreach (MapProperty m in mapper)
            {
                // Entries with -1 are linked properties, and here they stand for child records to
                // remove.
                if (m.FieldIndex == -1)
                {
                    // Only List<T> properties are deleted as collections; a link property of any
                    // other generic type is passed over.
                    if (m.Property.PropertyType.IsGenericType)
                    {
                        if (m.Property.PropertyType.GetGenericTypeDefinition() == lsttype)
                        {
                            object value = m.Property.GetValue(item, null);
                            Type gltype = null;
                            try
                            {
                                gltype = m.Property.PropertyType.GetGenericArguments()[0];
                            }
                            catch
                            {
                            }
                            // A null list is skipped, while a single child is passed to Delete
                            // even when null.
                            if (gltype != null && value!=null)
                            {
                                idp.Delete(value, gltype);
                            }
                        }
                    }
                    else
                    {
                        // A null single child is passed on to Delete as is.
                        object value = m.Property.GetValue(item, null);
                        idp.Delete(value, m.Property.PropertyType);
                    }
                }
            }
            // The parent row is deleted only after the loop, and exceptions thrown by idp.Delete
            // for a child are not caught, so they end the call before the parent command runs.
            try
            {
                LoggerManager.TraceDeleteDalItem(item, null);
                if (cmd.Connection.State != System.Data.ConnectionState.Open)
                    cmd.Connection.Open();
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                LoggerManager.TraceError(item, ex.Message);
            }
        }

        /// <summary>
        /// The item's values are written into the command parameters by position, then the command
        /// runs. Errors are stored in LastError and logged instead of being thrown.
        /// </summary>
        public void WriteItem(object item, IDbCommand cmd, List<MapProperty> mapper)
        {
            string FieldValue = null;
            // Cleared at the start so a caller can test it after the call; any later failure sets
            // it again.
            LastError = null;
            try
            {
                foreach (MapProperty m in mapper)
                {
                    if (m.FieldIndex != -1)
                    {
                        // FieldValue collects only field names joined by "; ", for example "NAME;
                        // BORN"; it goes to the update trace and never holds values.
                        if (FieldValue != null)
                            FieldValue += "; ";

                        object value = m.Property.GetValue(item, null);

                        // A null value becomes DBNull, since providers reject a plain null
                        // parameter value.
                        if (value == null)
                        {
                            ((IDataParameter)cmd.Parameters[m.FieldIndex]).Value = DBNull.Value;
                            FieldValue += m.FieldName;
                        }
                        else
                        {
                            if (value is byte[])
                                FieldValue += m.FieldName;
                            else
                                FieldValue += m.FieldName;
                            ((IDataParameter)cmd.Parameters[m.FieldIndex]).Value = dbConversion.ConvertValueToDB(value, m.Property.PropertyType);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                LoggerManager.TraceError(item, ex.Message);
                // Returning here means the command is not executed when any property value could
                // not be read, converted or assigned.
                return;
            }

            {
                try
                {
                    // The command kind is found from the start of its text, so the SQL must begin
                    // with UPDATE or INSERT in upper case.
                    if (cmd.CommandText.StartsWith("UPDATE"))
                        LoggerManager.TraceUpdateDalItem(item, FieldValue);
                    else
                        LoggerManager.TraceCreateDalItem(item, null);
                    // A type without a table attribute leaves dbtable null, so the generator check
                    // below throws; the catch turns that into LastError, the connection may
                    // already be open, and the command does not run.
                    DBTableAttribute dbtable = GetTableAttribute(item.GetType());
                    if (cmd.Connection.State != System.Data.ConnectionState.Open)
                        cmd.Connection.Open();
                    // For keys of the Standard generator type, the INSERT is expected to return
                    // the new key as a scalar, which is then stored in the key property.
                    if (dbtable.GeneratorType == FieldKeyGeneratorType.Standard && cmd.CommandText.StartsWith("INSERT") )
                    {
                        object indice = cmd.ExecuteScalar();
                        // The scalar is assigned as returned, without conversion, so its runtime
                        // type must fit the key property; a mismatch throws after the row is
                        // inserted and ends in LastError.
                        GetID_Property(item.GetType(), dbtable.FieldKey).SetValue(item, indice, null);
                    }
                    else
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    LastError = ex.Message;
                    LoggerManager.TraceError(item, ex.Message);
                }
            }
        }
        /// <summary>
        /// Unlike the overload above, this one also creates linked child records through idp before
        /// the parent row is written, and a failure while filling parameters is not caught.
        /// </summary>
        public void WriteItem(object item, IDbCommand cmd, List<MapProperty> mapper, IDataProvider idp)
        {
            string FieldValue = null;
            LastError = null;
            // Column entries fill parameters and link entries create their children, interleaved
            // in mapper order, so every child is created before the parent command runs, for
            // UPDATE as well as INSERT.
            foreach (MapProperty m in mapper)
            {
                if (m.FieldIndex != -1)
                {
                    if (FieldValue != null)
                        FieldValue += "; ";

                    object value = m.Property.GetValue(item, null);
                    if (value == null)
                    {
                        ((IDataParameter)cmd.Parameters[m.FieldIndex]).Value = DBNull.Value;
                        FieldValue += m.FieldName;
                    }
                    else
                    {
                        if (value is byte[])
                            FieldValue += m.FieldName;
                        else
                            FieldValue += m.FieldName;
                        ((IDataParameter)cmd.Parameters[m.FieldIndex]).Value = dbConversion.ConvertValueToDB(value, m.Property.PropertyType);
                    }
                }
                else
                {
                    Type lsttype = typeof(List<>);
                    if (m.Property.PropertyType.IsGenericType)
                    {
                        if (m.Property.PropertyType.GetGenericTypeDefinition() == lsttype)
                        {
                            object value = m.Property.GetValue(item, null);
                            Type gltype = null;
                            try
                            {
                                gltype = m.Property.PropertyType.GetGenericArguments()[0];
                            }
                            catch
                            {
                            }
                            if (gltype != null && value != null)
                            {
                                idp.Create(value, gltype);
                            }
                        }
                    }
                    else
                    {
                        object value = m.Property.GetValue(item, null);
                        // A null single child is skipped here, whereas the delete path passes a
                        // null child on.
                        if (value != null)
                            idp.Create(value, m.Property.PropertyType);
                    }
                }
            }

            {
                try
                {
                    if (cmd.CommandText.StartsWith("UPDATE"))
                        LoggerManager.TraceUpdateDalItem(item, FieldValue);
                    else
                        LoggerManager.TraceCreateDalItem(item, null);
                    DBTableAttribute dbtable = GetTableAttribute(item.GetType());
                    if (cmd.Connection.State != System.Data.ConnectionState.Open)
                        cmd.Connection.Open();
                    // For keys of the Standard generator type, the INSERT is expected to return
                    // the new key as a scalar, which is then stored in the key property.
                    if (dbtable.GeneratorType == FieldKeyGeneratorType.Standard && cmd.CommandText.StartsWith("INSERT"))
                    {
                        object indice = cmd.ExecuteScalar();
                        GetID_Property(item.GetType(), dbtable.FieldKey).SetValue(item, indice, null);
                    }
                    else
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    LastError = ex.Message;
                    LoggerManager.TraceError(item, ex.Message);
                }
            }
        }
        #endregion

        /// <summary>
        /// T needs a public parameterless constructor. Every entry, link entries included, goes
        /// through MapProperty.SetValue, and no child query is run, so links are not loaded.
        /// </summary>
        public T ReadItemFromReader<T>(IDataReader rdr, List<MapProperty> mapper) where T : class
        {
            T item = Activator.CreateInstance<T>();

            foreach (MapProperty m in mapper)
            {
                m.SetValue(item, rdr, dbConversion);
            }

            return item;
        }


        /// <summary>
        /// Reads one row into a new T. Column entries are set from the reader, list links run their
        /// child query into a new list, and single links read one child. Unlike the untyped
        /// overload, cascade is not tested for NoLevel, so links are followed whatever its value;
        /// it only sets the level passed to the children.
        /// </summary>
        public T ReadItemFromReader<T>(IDataReader rdr, List<MapProperty> mapper, IDataProvider idp, CascadeType cascade, bool loadBlob) where T : class
        {
            T item = Activator.CreateInstance<T>();

            Type lsttype = typeof(List<>);

            foreach (MapProperty m in mapper)
            {
                //Load FirstLevel
                if (m.CommandLink == null)
                {
                    m.SetValue(item, rdr, dbConversion);
                }
                else
                {
                    //LoadLink
                    if (m.Property.PropertyType.IsGenericType)
                    {
                        if (m.Property.PropertyType.GetGenericTypeDefinition() == lsttype)
                        {
                            m.SetValue(item, rdr, dbConversion);
                            // A new list is created for each row from the property's own type, so
                            // each item gets its own child list.
                            IList lista = (IList)Activator.CreateInstance(m.Property.PropertyType);
                            // A link parameter left null by the reader's value gives an empty list
                            // rather than running the child query.
                            if (((IDataParameter)m.CommandLink.Parameters[0]).Value == null)
                            {
                                m.Property.SetValue(item, lista, null);
                            }
                            else
                            {
                                Type gltype = null;
                                try
                                {
                                    gltype = m.Property.PropertyType.GetGenericArguments()[0];
                                }
                                catch
                                {
                                }
                                if (gltype != null)
                                {
                                    CascadeType childCascadeType = CascadeType.AllLevel;
                                    // Each nested read goes one cascade level lower by stepping
                                    // the enum down by one; AllLevel is passed on unchanged so the
                                    // whole graph is loaded.
                                    if (cascade != CascadeType.AllLevel)
                                        childCascadeType = (CascadeType)(((int)cascade) - 1);
                                    idp.ReadSQL(lista, m.CommandLink, gltype,null, childCascadeType,loadBlob);
                                    m.Property.SetValue(item, lista, null);
                                }
                            }

                        }

                    }
                    else
                    {
                        // For a single link, a null key sets the property to null explicitly,
                        // unlike the untyped overload, which leaves the property untouched.
                        m.SetValue(item, rdr, dbConversion);
                        if (((IDataParameter)m.CommandLink.Parameters[0]).Value == null)
                        {
                            m.Property.SetValue(item, null, null);
                        }
                        else
                        {
                            object childitem = null;
                            CascadeType childCascadeType = CascadeType.AllLevel;
                            if (cascade != CascadeType.AllLevel)
                                childCascadeType = (CascadeType)(((int)cascade) - 1);
                            childitem = idp.ReadSQL(m.CommandLink, m.Property.PropertyType, null, childCascadeType,loadBlob);
                            m.Property.SetValue(item, childitem, null);
                        }
                    }
                }
            }

            return item;
        }

        /// <summary>
        /// Untyped form of the link-following read. With cascade NoLevel, link entries are skipped
        /// and keep whatever the constructor gave them. The list branch has no null-key test, so
        /// its child query runs for every row.
        /// </summary>
        public object ReadItemFromReader(IDataReader rdr, Type type, List<MapProperty> mapper, IDataProvider idp, CascadeType cascade, bool loadBlob)
        {
            // type needs a public parameterless constructor, or CreateInstance throws.
            object item = Activator.CreateInstance(type);

            Type lsttype = typeof(List<>);

            foreach (MapProperty m in mapper)
            {
                //Load FirstLevel
                if (m.CommandLink == null)
                {
                    m.SetValue(item, rdr, dbConversion);
                }
                else if (cascade != CascadeType.NoLevel)
                {
                    //LoadLink
                    if (m.Property.PropertyType.IsGenericType)
                    {
                        if (m.Property.PropertyType.GetGenericTypeDefinition() == lsttype)
                        {
                            // SetValue runs first so that the link command's first parameter takes
                            // this row's key before the child query is run.
                            m.SetValue(item, rdr, dbConversion);
                            IList lista = (IList)Activator.CreateInstance(m.Property.PropertyType);
                            
                                Type gltype = null;
                                try
                                {
                                    gltype = m.Property.PropertyType.GetGenericArguments()[0];
                                }
                                catch
                                {
                                }
                                if (gltype != null)
                                {
                                    CascadeType childCascadeType = CascadeType.AllLevel;
                                    if (cascade != CascadeType.AllLevel)
                                        childCascadeType = (CascadeType)(((int)cascade) - 1);
                                    idp.ReadSQL(lista, m.CommandLink, gltype, null, childCascadeType, loadBlob);
                                    m.Property.SetValue(item, lista, null);
                                }
                           

                        }

                    }
                    else
                    {
                        m.SetValue(item, rdr, dbConversion);
                        // When the key value is null, the property keeps its default instead of
                        // being set to null explicitly.
                        if (((IDataParameter)m.CommandLink.Parameters[0]).Value != null)
                        {
                            object childitem = null;
                            CascadeType childCascadeType = CascadeType.AllLevel;
                            if (cascade != CascadeType.AllLevel)
                                childCascadeType = (CascadeType)(((int)cascade) - 1);
                            childitem = idp.ReadSQL(m.CommandLink, m.Property.PropertyType, null, childCascadeType, loadBlob);
                            m.Property.SetValue(item, childitem, null);
                        }
                    }
                }
            }

            return item;
        }
        /// <summary>
        /// Only columns found in the reader are read, and a failure on any one of them is ignored
        /// so the rest can still load.
        /// </summary>
        public object ReadItemFromReader(IDataReader rdr, Type type, List<MapProperty> mapper)
        {
            // Entries with -1 are skipped; link entries that have an ordinal are set like columns,
            // and their child queries are not run.
            object item = Activator.CreateInstance(type);

            foreach (MapProperty m in mapper)
            {
                if (m.FieldIndex != -1)
                {
                    try
                    {
                        m.SetValue(item, rdr, dbConversion);
                    }
                    catch
                    {
                    }
                }
            }

            return item;
        }

        /// <summary>
        /// Reads every remaining row of rdr and appends to items without clearing it; the reader is
        /// neither closed nor reset, so it is left after its last row.
        /// </summary>
        public void ReadItemsFromReader<T>(IDataReader rdr, List<MapProperty> mapper, IList items) where T : class
        {
            if (items == null)
                return;
            if (rdr == null)
                return;

            // EditEntity, if present, is set to false on each item so that freshly loaded rows
            // count as unchanged.
            PropertyInfo editEntityProp = GetPropertyInfo<T>("EditEntity");

            while (rdr.Read())
            {
                // A new T is built per row, so T needs a public parameterless constructor.
                T item = Activator.CreateInstance<T>();

                foreach (MapProperty m in mapper)
                {
                    m.SetValue(item, rdr, dbConversion);
                }
                if (editEntityProp != null)
                    editEntityProp.SetValue(item, false, null);
                items.Add(item);
            }
        }

        public void ReadItemsFromReader(IDataReader rdr, Type type, List<MapProperty> mapper, IList items)
        {
            if (items == null)
                return;
            if (rdr == null)
                return;

            // EditEntity is looked up on the given type; when it is absent, items keep whatever
            // value their constructor gave them.
            PropertyInfo editEntityProp = GetPropertyInfo(type, "EditEntity");

            // A closed reader would throw on Read, so it is treated the same way as no rows.
            if (rdr.IsClosed)
                return;

            while (rdr.Read())
            {
                object item = Activator.CreateInstance(type);

                foreach (MapProperty m in mapper)
                {
                    m.SetValue(item, rdr, dbConversion);
                }
                if (editEntityProp != null)
                    editEntityProp.SetValue(item, false, null);
                items.Add(item);
            }
        }

        #region Validate Entity 

        /// <summary>
        /// Non-nullable fields other than the key fail when null, when a string is blank after
        /// trimming, or when a DateTime equals DateTime.MinValue.
        /// </summary>
        public static bool ValidEntity(IDalItem item)
        {
            Type type = item.GetType();
            // Only DBField properties are checked, so link properties never make an item invalid.
            List<PropertyInfo> properties = MapperHelper.GetMappedPropertiesDBField(type);
            foreach (PropertyInfo property in properties)
            {
                if (Attribute.IsDefined(property, typeof(DBFieldAttribute)))
                {
                    DBFieldAttribute fieldattr = (DBFieldAttribute)Attribute.GetCustomAttribute(property, typeof(DBFieldAttribute));
                    // The key is looked up through the table attribute for each property; when the
                    // type has no table attribute the lookup gives null, and no property is exempt
                    // from the check.
                    if (GetID_Property(type) != property)
                        if (!fieldattr.Nullable)
                        {
                            object value = property.GetValue(item,null);
                            if (value == null)
                                return false;
                            if (property.PropertyType == typeof(string) && string.IsNullOrEmpty(value.ToString().Trim()))
                                return false;
                            // The type test is exact, so a DateTime? property is checked only for
                            // null, not for MinValue.
                            if (property.PropertyType == typeof(DateTime) && Convert.ToDateTime(value) == DateTime.MinValue) 
                                return false;
                        }
                }
            }
            return true;
        }
        /// <summary>
        /// Checks new or edited items for another row that matches on all the given fields at once.
        /// It returns false when a match has a different key, or when the item has no key yet.
        /// </summary>
        public static bool DistinctEntityAND(IDataProvider idp, IDalItem item, Type itemType,List<PropertyInfo> listDistinctFiels)
        {

            bool IsNew = false;
            PropertyInfo iditem = MapperHelper.GetID_Property(itemType);
            if (iditem != null)
                if (iditem.GetValue(item,null) == null)
                    IsNew = true;
            // An item that has a key and is not marked as edited skips the query and counts as
            // distinct; a type with no key property is never treated as new.
            if (IsNew || item.EditEntity)
            {
                FilterGroup group = new FilterGroup();
                foreach (PropertyInfo p in listDistinctFiels)
                {
                    // Each listed field becomes an equality condition on the item's current value,
                    // and the conditions are joined by AND.
                    group.AddAND(new FilterElement(p, FilterOperator.Equals, p.GetValue(item, null), true));
                }
                // With no fields given there is nothing to compare, so the item counts as
                // distinct.
                if (group.Contitions.Count > 0)
                {
                    List<IDalItem> listchek = new System.Collections.Generic.List<IDalItem>();
                    // Matching rows are read one level deep, without blobs, into a list used only
                    // for this check.
                    idp.ReadList(listchek, itemType, group, null, CascadeType.OneLevel, false);
                    if (listchek.Count > 0)
                    {
                        foreach (IDalItem cc in listchek)
                        {
                            PropertyInfo iditem2 = MapperHelper.GetID_Property(itemType);
                            // Keys are compared as strings. Example: item key 5 against a matching
                            // row keyed 5 is the item itself and is passed over, while a row keyed
                            // 7 makes the method return false.
                            if (iditem2.GetValue(item, null) == null || iditem2.GetValue(item, null).ToString() != iditem2.GetValue(cc, null).ToString())
                                return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Checks new or edited items for another row that matches on any of the given fields.
        /// Fields found equal, compared case-insensitively after trimming, are added to
        /// listReturnNoDistinctFiels, each only once.
        /// </summary>
        public static bool DistinctEntityOR(IDataProvider idp, IDalItem item, Type itemType, List<PropertyInfo> listDistinctFiels, List<PropertyInfo> listReturnNoDistinctFiels)
        {

            bool IsNew = false;
            PropertyInfo iditem = MapperHelper.GetID_Property(itemType);
            if (iditem != null)
            {
                object ID=iditem.GetValue(item, null);
                if (ID==null)
                    IsNew = true;
            }
            if (IsNew || item.EditEntity)
            {
                FilterGroup group = new FilterGroup();
                foreach (PropertyInfo p in listDistinctFiels)
                {
                        // Conditions are joined by OR, so the query returns a row that matches any
                        // one field.
                        group.AddOR(new FilterElement(p, FilterOperator.Equals, p.GetValue(item, null), true));
                }
                if (group.Contitions.Count > 0)
                {
                    List<IDalItem> listchek = new System.Collections.Generic.List<IDalItem>();
                    idp.ReadList(listchek, itemType, group, null, CascadeType.OneLevel, false);
                    if (listchek.Count > 0)
                    {
                        // For each field, the rows are scanned up to the first other row with an
                        // equal value; that field is recorded, and the scan moves on to the next
                        // field. Example: "abc " on the item and "ABC" on another row count as
                        // equal here.
                        foreach (PropertyInfo p in listDistinctFiels)
                        {
                            foreach (IDalItem cc in listchek)
                            {
                                PropertyInfo iditem2 = MapperHelper.GetID_Property(itemType);
                                if (iditem2.GetValue(item, null) == null || iditem2.GetValue(item, null).ToString() != iditem2.GetValue(cc, null).ToString())
                                    if (p.GetValue(item, null) != null && p.GetValue(cc, null) != null && p.GetValue(item, null).ToString().ToUpper().Trim() == p.GetValue(cc, null).ToString().ToUpper().Trim())
                                    {
                                        // Both branches break, so the Contains check only keeps a
                                        // field from being added twice, including a field already
                                        // added by an earlier call.
                                        if (listReturnNoDistinctFiels.Contains(p))
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            listReturnNoDistinctFiels.Add(p);
                                        }
                                        break;
                                    }
                            }
                        }
                        // A row returned counts as a conflict unless it is the item itself.
                        foreach (IDalItem cc in listchek)
                        {
                            // The result does not depend on the field comparison above: a row
                            // returned by the query that fails that comparison still makes the
                            // method return false.
                            PropertyInfo iditem2 = MapperHelper.GetID_Property(itemType);
                            if (iditem2.GetValue(item, null) == null || iditem2.GetValue(item, null).ToString() != iditem2.GetValue(cc, null).ToString())
                                return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Reads a public field named EntityMessages. When it is missing or cannot be read, an
        /// empty instance is returned so callers never receive null.
        /// </summary>
        public static EntityMessages GetEntityMessages(IDalItem item)
        {
            try
            {
                // Only a public instance field is looked up; a property named EntityMessages is
                // not found, and the empty fallback is returned.
                FieldInfo fi = item.GetType().GetField("EntityMessages");
                if (fi != null)
                {
                    // A field of another type makes the cast throw, which the catch turns into the
                    // empty fallback; a field that holds null is returned as null.
                    return (EntityMessages)fi.GetValue(item);
                }
            }
            catch
            {
            }
            return new EntityMessages();
        }

        #endregion

    }
}
