/*
 * Implements a data provider whose connection string is a directory path: being connected means
 * only that the directory exists, and the .dxf files inside it are listed as geographic tables.
 * The relational part builds SQL text from table and field attributes read by reflection. It runs
 * that text through OleDb commands taken from the Connection property and maps rows to objects
 * through the MapperHelper in the mapper field. Filters and orderings become WHERE and ORDER BY
 * text through the FilterGroupsToSQL, FilterGroupToSQL, FilterElementToSQL and OrderGroupToSQL
 * chain, and the Execute wrappers record failures in mLastError instead of throwing. Geometry
 * reads use the levels held in mPool, to which LoadGeoLevel passes the directory and a level name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;

using it.Soldevia.FX.Attributes.DBAttribute;
using it.Soldevia.FX.DAL.Filter;
using it.Soldevia.FX.Geo.Geometries;

namespace it.Soldevia.FX.DAL.CadFile
{
    /// <summary>
    /// One instance keeps all per-provider state: the directory path, the last error text, the
    /// function helper used to render dates and upper-case expressions, the mapper and the geometry
    /// level pool. Every read, write and schema check below goes through these shared fields rather
    /// than through parameters.
    /// </summary>
    public class DataProvider : IDataProvider, IDisposable
    {
        /// <summary>
        /// Holds the directory path once known. IsConnect, GetListGeoTable and LoadGeoLevel read
        /// the field directly, while the ConnectionString getter fills it lazily from mConnectionDB
        /// when it is still empty.
        /// </summary>
        private string mConnectionString = null; // stringa di connessione al DB
        private string mConnectionUser = null; // stringa di connessione utente al DB
        private string mConnectionPassword = null; // stringa di connessione password al DB
        private string mConnectionDB = null; // stringa di connessione nome DB
        private string mConnectionServer = null; // stringa di connessione nome Server
        private string mConnectionPort = null; // stringa di connessione a porta
        /// <summary>
        /// The wrappers ExecuteReaderSchema, ExecuteReader and ExecuteNonQuery reset this to null
        /// before running a command and store the exception message when it fails. A caller can
        /// therefore test LastError right after one of those calls to learn why a null reader or a
        /// -1 count came back.
        /// </summary>
        private string mLastError = null; // conserva l'ultimo errore

        /// <summary>
        /// Used as the placeholder in the UPDATE and DELETE texts. OleDb binds "?" placeholders by
        /// position, so the order of cmd.Parameters must match the order of the placeholders in the
        /// text; the key parameter is always added last because its placeholder closes the WHERE
        /// clause.
        /// </summary>
        private string mParameterSign = "?"; // Simbolo di parametro nella composizione delle query parametriche

        /// <summary>
        /// Wildcard wrapped around values by the Contains, StartWith and EndWith cases of
        /// FilterElementToSQL. It is public and read at the moment each filter is converted, so
        /// changing it affects every LIKE clause built after the change.
        /// </summary>
        public string StringJolly = "%"; // "%" per MS_SQL e "*" per MS_Access

        /// <summary>
        /// Supplies ToDate for date literals in ConvertFilterValueToSQL and ToUpper for
        /// case-insensitive comparisons in FilterElementToSQL. The Function property lets a caller
        /// swap in another implementation.
        /// </summary>
        private IFunctionDB mFunction = null; // gestione delle funzioni dedicate per il DB

        /// <summary>
        /// Returned as is by the Connection property, from which CreateCommand and, through it, all
        /// SQL paths obtain their commands.
        /// </summary>
        private IDbConnection cnn = null;

        /// <summary>
        /// With no path given, the directory comes from ConnectionDB: the first read of
        /// ConnectionString while mConnectionString is empty copies mConnectionDB into it, so
        /// ConnectionDB must be set before IsConnect or any other member that reads
        /// ConnectionString.
        /// </summary>
        public DataProvider()
        {
            mFunction = new FunctionDB();
        }
        /// <summary>
        /// ConnectDB runs here only to check the directory; its returned message is discarded, so a
        /// missing directory does not stop construction and shows up later as IsConnect returning
        /// false.
        /// </summary>
        public DataProvider(string connectionstring)
        {
            mConnectionString = connectionstring;
            ConnectDB();
            mFunction = new FunctionDB();
        }

        /// <summary>
        /// Opens nothing: it only checks that the directory exists. It returns null on success and
        /// a message otherwise, so callers test the result against null rather than reading a flag.
        /// </summary>
        public string ConnectDB()
        {
            string ret = null;

            try
            {
                // IsConnect reads ConnectionString, which may fill mConnectionString from
                // ConnectionDB; an exception thrown while doing so is caught below and its message
                // returned instead.
                if (!IsConnect())
                    ret = "Directory dei File inesistente";
            }
            catch (Exception e)
            {
                // Any exception from the path check is turned into the return text, so ConnectDB
                // itself never throws.
                ret = e.Message;
            }
            return ret;
        }

        /// <summary>
        /// Reading the ConnectionString property first is what makes the lazy fill happen; after
        /// that call the field and the property hold the same value, so Directory.Exists checks the
        /// filled path. Example: a provider built with the default constructor and ConnectionDB set
        /// to an existing folder returns true on the first call.
        /// </summary>
        public bool IsConnect()
        {
            // Null here means neither the constructor nor ConnectionDB supplied a path, so there
            // is nothing to check.
            if (ConnectionString == null)
                return false;
            return Directory.Exists(mConnectionString);
        }
        /// <summary>
        /// The directory path is simply the ConnectionDB value; user, password, server and port
        /// take no part in it.
        /// </summary>
        private string BuildConnectionString()
        {
            string ret = null;

            ret = mConnectionDB;
            return ret;
        }

        /// <summary>
        /// Read-only: once mConnectionString is non-empty it stays fixed, so changing ConnectionDB
        /// afterwards does not move the provider to another directory. An empty string counts as
        /// unset, so "" is replaced by ConnectionDB on the next read.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                if (string.IsNullOrEmpty(mConnectionString))
                    mConnectionString = BuildConnectionString();
                return mConnectionString;
            }
        }
        public string ConnectionUser
        {
            get { return mConnectionUser; }
            set { mConnectionUser = value; }
        }
        public string ConnectionPassword
        {
            get { return mConnectionPassword; }
            set { mConnectionPassword = value; }
        }
        public string ConnectionDB
        {
            get { return mConnectionDB; }
            set { mConnectionDB = value; }
        }
        public string ConnectionServer
        {
            get { return mConnectionServer; }
            set { mConnectionServer = value; }
        }
        public string ConnectionPort
        {
            get { return mConnectionPort; }
            set { mConnectionPort = value; }
        }
        /// <summary>
        /// Settable so a caller can clear a stale message before its own sequence of calls.
        /// </summary>
        public string LastError
        {
            get { return mLastError; }
            set { mLastError = value; }
        }

        // Gestione delle funzioni e delle conversioni verso il DB
        private GeoLevelPool mPool = new GeoLevelPool();
        /// <summary>
        /// Replacing the helper changes how date and upper-case expressions are rendered in every
        /// filter built afterwards.
        /// </summary>
        public IFunctionDB Function
        {
            get { return mFunction; }
            set { mFunction = value; }
        }
        /// <summary>
        /// Exposes the same pool that ExecuteGeoDataReader reads and LoadGeoLevel fills, so levels
        /// loaded by either route are visible to the other.
        /// </summary>
        public GeoLevelPool Levels
        {
            get { return mPool; }
        }
        /// <summary>
        /// When the directory is missing it runs ConnectDB, which only repeats the check; either
        /// way it returns the cnn field.
        /// </summary>
        public IDbConnection Connection
        {
            get
            {
                if (!IsConnect())
                {
                    ConnectDB();
                }
                return cnn;
            }
        }
        /// <summary>
        /// Single entry point for commands. ExecuteReaderSchema, ExecuteReader(string) and
        /// ExecuteNonQuery(string) cast the result to OleDbCommand, so the connection must hand out
        /// OleDb commands or those casts throw InvalidCastException before the try blocks are
        /// reached.
        /// </summary>
        public IDbCommand CreateCommand()
        {
            return Connection.CreateCommand();
        }
        /// <summary>
        /// Used by GenerateClass and VerifyAssembly to read column metadata. SchemaOnly returns no
        /// rows and KeyInfo adds key columns and key flags to the schema table. On failure it
        /// returns null and leaves the message in mLastError.
        /// </summary>
        public IDataReader ExecuteReaderSchema(string CommandText)
        {
            IDataReader ret = null;

            // The cast sits outside the try block, so a command of another provider type raises an
            // exception to the caller instead of setting mLastError.
            System.Data.OleDb.OleDbCommand cmd = (System.Data.OleDb.OleDbCommand)CreateCommand();
            cmd.CommandText = CommandText;

            try
            {
                mLastError = null;
                ret = cmd.ExecuteReader(CommandBehavior.SchemaOnly | CommandBehavior.KeyInfo);
            }
            catch (Exception exc)
            {
                mLastError = exc.Message;
                ret = null;
            }

            return ret;
        }
        /// <summary>
        /// Convenience overload that wraps the text in a command and shares the error handling of
        /// the command overload. The caller owns the returned reader and must close it.
        /// </summary>
        public IDataReader ExecuteReader(string CommandText)
        {
            System.Data.OleDb.OleDbCommand cmd = (System.Data.OleDb.OleDbCommand)CreateCommand();
            cmd.CommandText = CommandText;
            return ExecuteReader(cmd);
        }
        /// <summary>
        /// Returns null instead of throwing when execution fails, with mLastError holding the
        /// reason; every caller in this class must therefore check for null or accept a
        /// NullReferenceException on the first Read.
        /// </summary>
        public IDataReader ExecuteReader(IDbCommand cmd)
        {
            IDataReader ret = null;
            try
            {
                mLastError = null;
                ret = cmd.ExecuteReader();
            }
            catch (Exception exc)
            {
                mLastError = exc.Message;
                ret = null;
            }

            return ret;
        }
        /// <summary>
        /// Wraps the text in a command and delegates, so error handling is the same as for the
        /// command overload.
        /// </summary>
        public int ExecuteNonQuery(string CommandText)
        {
            System.Data.OleDb.OleDbCommand cmd = (System.Data.OleDb.OleDbCommand)CreateCommand();
            cmd.CommandText = CommandText;
            return ExecuteNonQuery(cmd);
        }
        /// <summary>
        /// Returns the affected row count, or -1 when the command throws. A result of 0 therefore
        /// means success with no rows touched, not failure.
        /// </summary>
        public int ExecuteNonQuery(IDbCommand cmd)
        {
            int ret = 0;

            try
            {
                mLastError = null;
                ret = cmd.ExecuteNonQuery();
            }
            catch (Exception exc)
            {
                mLastError = exc.Message;
                ret = -1;
            }

            return ret;
        }
        public void ExecuteSqlFile(Stream file)
        {
        }
        public Dictionary<string, string> GetTableColumnComment(string tablename)
        {
            return null;
        }
        public void Close()
        {
        }

        /// <summary>
        /// Built once per provider with DBConversionAccess conversions; every read builds its
        /// mapping through GenerateMapProperty on it and every write goes through CreateDbParameter
        /// and WriteItem on it. The Mapper setter swaps it for all later calls.
        /// </summary>
        MapperHelper mapper = new MapperHelper(new DBConversionAccess());
        public MapperHelper Mapper
        {
            get { return mapper; }
            set { mapper = value; }
        }
        public List<string> GetTablesDB()
        {
            List<string> list = new List<string>();
            return list;
        }
        public List<string> GetListDatabase(string servername)
        {
            return null;
        }

        public List<string> GetListServer()
        {
            return null;
        }
        /// <summary>
        /// Generates a class from a table's column layout. It returns silently when the directory
        /// is missing or the schema query fails, in which case LastError explains why.
        /// </summary>
        public void GenerateClass(string tablename, string path, string NameSpace, bool convertByteImage, bool WPF)
        {
            // verifica su file solo se ce l'ho in directory ??? della radice
            if (!IsConnect())
                return;
            // The always-false condition makes the query return no rows while still describing
            // every column of the table.
            string SqlText = "SELECT * FROM " + tablename + " WHERE 1=2";
            IDataReader rdr = ExecuteReaderSchema(SqlText);

            if (rdr == null)
                return;

            // Richiamo la classe universale
            ClassGenerator.GenerateClass(tablename, path, NameSpace, convertByteImage, rdr, null, WPF);

            // The reader is closed only after generation because ClassGenerator works from it
            // while it is open.
            rdr.Close();
        }

        /// <summary>
        /// Compares each data-access class in the assembly with the table it maps to and appends
        /// one ErrorDAL per problem found; nothing is thrown for mismatches. Per class the checks
        /// run in a fixed order: table name, key field, table present, mapped properties, then a
        /// column-by-column comparison. The first four checks each stop the class at the first
        /// failure.
        /// </summary>
        public void VerifyAssembly(List<ErrorDAL> errors, Assembly assembly)
        {
            // verifica su file solo se ce l'ho in directory ??? della radice
            if (!IsConnect())
                return;
            List<ClassDAL> classList = new List<ClassDAL>();
            List<string> tableList = GetTablesDB();
            // Fills classList with the data-access classes that MapperHelper finds in the
            // assembly.
            MapperHelper.GetClassDAL(classList, assembly);

            foreach (ClassDAL classDAL in classList)
            {

                List<MapProperty> mapper = null;
                // A class with no table name cannot be queried, so it is reported and skipped
                // without further checks.
                if (string.IsNullOrEmpty(classDAL.Table.TableName))
                {
                    ErrorDAL e = new ErrorDAL();
                    e.ClassName = classDAL.FullName;
                    e.Mesasage = "Classe senza tabella";
                    errors.Add(e);
                    continue;
                }
                // Without a key field none of the later checks can be made meaningfully, so the
                // class is reported and skipped.
                if (string.IsNullOrEmpty(classDAL.Table.FieldKey))
                {
                    ErrorDAL e = new ErrorDAL();
                    e.ClassName = classDAL.FullName;
                    e.Mesasage = "Classe senza chiave primaria";
                    errors.Add(e);
                    continue;
                }

                // The table name must appear in the list from GetTablesDB; otherwise the class is
                // reported with its table name and skipped.
                if (!tableList.Contains(classDAL.Table.TableName))
                {
                    ErrorDAL e = new ErrorDAL();
                    e.ClassName = classDAL.FullName;
                    e.TableName = classDAL.Table.TableName;
                    e.Mesasage = "Tabella non trovata";
                    errors.Add(e);
                    continue;
                }
                // Only properties MapperHelper considers mapped are compared; a class with none is
                // reported and skipped before any query is run.
                mapper = MapperHelper.GetPropertyDALList(classDAL.TypeClass);
                if (mapper.Count == 0)
                {
                    ErrorDAL e = new ErrorDAL();
                    e.ClassName = classDAL.FullName;
                    e.Mesasage = "Classe senza proprieta mappate nel DB";
                    errors.Add(e);
                    continue;
                }

                // The same always-false query as in GenerateClass, used to read the table's column
                // schema without rows.
                string SqlText = "SELECT * FROM " + classDAL.Table.TableName + " WHERE 1=2";
                IDataReader rdr = ExecuteReaderSchema(SqlText);
                DataTable schema = rdr.GetSchemaTable();
                // fieldNames stays intact for lookups by position below.
                List<string> fieldNames = MapperHelper.GetListFields(schema);
                //verifica esistenza campi
                List<string> notfound = MapperHelper.GetListFields(schema);


                //verifica mapper
                if (!fieldNames.Contains(classDAL.Table.FieldKey))
                {
                    ErrorDAL e = new ErrorDAL();
                    e.ClassName = classDAL.FullName;
                    e.FieldName = classDAL.Table.FieldKey;
                    e.TableName = classDAL.Table.TableName;
                    e.Mesasage = "Campo della chiave primaria non trovato";
                    errors.Add(e);
                }
                Type attrType = typeof(DBFieldAttribute);
                // Each mapped property is checked against the schema; a field absent from the
                // table is reported and skips the type, size and nullability checks.
                foreach (MapProperty map in mapper)
                {
                    if (!fieldNames.Contains(map.FieldName))
                    {
                        ErrorDAL e = new ErrorDAL();
                        e.ClassName = classDAL.FullName;
                        e.FieldName = map.FieldName;
                        e.TableName = classDAL.Table.TableName;
                        e.PropertyName = map.Property.Name;
                        e.Mesasage = "Proprieta' non mappata";
                        errors.Add(e);
                        continue;
                    }
                    // The code relies on fieldNames being in schema-row order, so one index
                    // selects both the schema DataRow and the reader's field type for the same
                    // column.
                    int index = fieldNames.IndexOf(map.FieldName);
                    DataRow row = schema.Rows[index];
                    int fieldSize = Convert.ToInt32(row["ColumnSize"]);
                    bool allowDBNull = (bool)row["AllowDBNull"];
                    int fieldPrecision = Convert.ToInt32(row["NumericPrecision"]);
                    int fieldScale = Convert.ToInt32(row["NumericScale"]);
                    // GetFieldType gives the CLR type, and its Name is compared as text with the
                    // attribute's FieldType. Example: a column read as Int32 matches an attribute
                    // FieldType of "Int32" but is reported against "Int".
                    string fieldType = rdr.GetFieldType(index).Name;
                    DBFieldAttribute fieldAttr = null;
                    // Properties without a DBField attribute skip all attribute comparisons but
                    // are still removed from notfound below.
                    if (Attribute.IsDefined(map.Property, attrType))
                        fieldAttr = (DBFieldAttribute)Attribute.GetCustomAttribute(map.Property, attrType);
                    if (fieldAttr != null)
                    {
                        if (fieldType != fieldAttr.FieldType)
                        {
                            ErrorDAL e = new ErrorDAL();
                            e.ClassName = classDAL.FullName;
                            e.FieldName = map.FieldName;
                            e.TableName = classDAL.Table.TableName;
                            e.PropertyName = map.Property.Name;
                            e.Mesasage = string.Format("Tipo di dato incoerente: DB {0} - Classe {1}", fieldType, fieldAttr.FieldType);
                            errors.Add(e);
                        }
                        // -1 in FieldSize means the attribute declares no size, so the check is
                        // skipped. Example: FieldSize 50 against a column size of 255 adds
                        // "Dimensione incoerente: DB 255 - Classe 50".
                        if ((fieldAttr.FieldSize != -1) && (fieldSize != fieldAttr.FieldSize))
                        {
                            ErrorDAL e = new ErrorDAL();
                            e.ClassName = classDAL.FullName;
                            e.FieldName = map.FieldName;
                            e.TableName = classDAL.Table.TableName;
                            e.PropertyName = map.Property.Name;
                            e.Mesasage = string.Format("Dimensione incoerente: DB {0} - Classe {1}", fieldSize.ToString(), fieldAttr.FieldSize.ToString());
                            errors.Add(e);
                        }
                        // FieldDecimal is compared with the column's NumericScale; -1 again
                        // disables the check. The message text is the same as for the size check,
                        // so the two are told apart only by the values shown.
                        if ((fieldAttr.FieldDecimal != -1) && (fieldScale != fieldAttr.FieldDecimal))
                        {
                            ErrorDAL e = new ErrorDAL();
                            e.ClassName = classDAL.FullName;
                            e.FieldName = map.FieldName;
                            e.TableName = classDAL.Table.TableName;
                            e.PropertyName = map.Property.Name;
                            e.Mesasage = string.Format("Dimensione incoerente: DB {0} - Classe {1}", fieldScale.ToString(), fieldAttr.FieldDecimal.ToString());
                            errors.Add(e);
                        }
                        // Only one direction is reported: a column that refuses nulls while the
                        // attribute says Nullable. Example: AllowDBNull false and Nullable true
                        // adds a message showing "False" and "True"; a nullable column with a
                        // non-nullable property passes.
                        if (!allowDBNull && allowDBNull != fieldAttr.Nullable)
                        {
                            if (!allowDBNull)
                            {
                                ErrorDAL e = new ErrorDAL();
                                e.ClassName = classDAL.FullName;
                                e.FieldName = map.FieldName;
                                e.TableName = classDAL.Table.TableName;
                                e.PropertyName = map.Property.Name;
                                e.Mesasage = string.Format("Impostazione Nullable incoerente: DB {0} - Classe {1}", allowDBNull, fieldAttr.Nullable.ToString());
                                errors.Add(e);
                            }
                        }
                    }
                    // Marks the column as covered; List.Remove drops only the first matching name.
                    notfound.Remove(map.FieldName);
                }


                // campi che non hanno mapper
                foreach (string fieldname in notfound)
                {
                    ErrorDAL e = new ErrorDAL();
                    e.ClassName = classDAL.FullName;
                    e.FieldName = fieldname;
                    e.TableName = classDAL.Table.TableName;
                    e.Mesasage = "Campo non mappato";
                    errors.Add(e);
                }

                // Each class opens its own schema reader, closed here before the next class.
                rdr.Close();

            }
        }

        #region IDisposable
        public void Dispose()
        {
        }
        #endregion

        #region gestione dati di tipo DAL
        /// <summary>
        /// All FindObject overloads end in the four-argument version; this one passes createID
        /// false, so it never assigns a key.
        /// </summary>
        public bool FindObject(object item, Type type)
        {
            return FindObject((DBTableAttribute)null, item, type, false);
        }
        public bool FindObject(DBTableAttribute dbt, object item, Type type)
        {
            return FindObject(dbt, item, type, false);
        }

        /// <summary>
        /// The generic overloads take the table from typeof(T) unless a DBTableAttribute is
        /// supplied.
        /// </summary>
        public bool FindObject<T>(T item) where T : class
        {
            return FindObject<T>(item, false);
        }
        public bool FindObject<T>(DBTableAttribute dbt, T item) where T : class
        {
            return FindObject<T>(dbt, item, false);
        }

        public bool FindObject<T>(T item, bool createID) where T : class
        {
            Type type = typeof(T);
            return FindObject(null, item, type, createID);
        }
        public bool FindObject<T>(DBTableAttribute dbt, T item, bool createID) where T : class
        {
            Type type = typeof(T);
            return FindObject(dbt, item, type, createID);
        }
        public bool FindObject(object item, Type type, bool createID)
        {
            return FindObject((DBTableAttribute)null, item, type, createID);
        }

        /// <summary>
        /// Reports whether a row with the item's key exists. With createID true it may also assign
        /// a new key to the item, which is what Create relies on before inserting. A null dbt is
        /// replaced by the type's own attribute, and a type without one yields false. How the key
        /// is read and when it is generated depends on dbt.GeneratorType.
        /// </summary>
        public bool FindObject(DBTableAttribute dbt, object item, Type type, bool createID)
        {
            if (dbt == null)
                dbt = MapperHelper.GetTableAttribute(type);
            if (dbt == null)
                return false;

            // pKey is the property named by dbt.FieldKey; each branch below reads or writes the
            // key through it.
            PropertyInfo pKey = MapperHelper.GetID_Property(type, dbt.FieldKey);
            object id = null;
            // KeyTable keys are ints where 0 means unset; an unset key returns false and, unlike
            // the other cases, no key is generated here even with createID.
            if (dbt.GeneratorType == FieldKeyGeneratorType.KeyTable)
            {
                // The unboxing cast requires the key property to be an int; any other type throws
                // InvalidCastException.
                int tmp_id = (int)pKey.GetValue(item, null);
                if (tmp_id == 0)
                {
                    return false;
                }
                id = tmp_id;
            }
            else if (dbt.GeneratorType == FieldKeyGeneratorType.Identity)
            {
                int tmp_id = (int)pKey.GetValue(item, null);
                if (tmp_id == 0)
                {
                    if (createID)
                        pKey.SetValue(item, Convert.ToInt32(IdGenerator.Generate(item, dbt, this)), null);
                    return false;
                }
                id = tmp_id;
            }
            else if (dbt.GeneratorType == FieldKeyGeneratorType.Generator)
            {
                if (createID)
                {
                    string tmp_id = IdGenerator.Generate(item, dbt, this);
                    if (pKey.PropertyType == typeof(int))
                    {
                        int intVal = Convert.ToInt32(tmp_id);
                        pKey.SetValue(item, intVal, null);
                    }
                    else
                    {
                        pKey.SetValue(item, IdGenerator.Generate(item, dbt, this), null);
                    }
                }
                return false;
            }
            else
            {
                string tmp_id = (string)pKey.GetValue(item, null);
                if (tmp_id == null)
                {
                    if (createID)
                        pKey.SetValue(item, IdGenerator.Generate(item, dbt, this), null);
                    return false;
                }
                id = tmp_id;
            }
            // An int id is turned into its text form here, so the lookup compares it as a quoted
            // literal, for example 42 becomes '42'.
            return FindObject(dbt, Convert.ToString(id));

        }
        /// <summary>
        /// Looks up a row by key text and returns true when the reader yields at least one row. The
        /// id is placed inside quotes with single quotes doubled, so O'Neil becomes 'O''Neil'.
        /// </summary>
        public bool FindObject(DBTableAttribute dbt, string id)
        {
            string SqlText = "SELECT " + dbt.FieldKey + " FROM " + dbt.TableName + " WHERE " + dbt.FieldKey + "='" + EscapeSqlValue(id) + "'";
            IDataReader rdr = ExecuteReader(SqlText);
            bool ret = rdr.Read();
            rdr.Close();
            return ret;
        }
        /// <summary>
        /// Counts rows with an optional filter that may or may not start with WHERE. Example: "
        /// where A=1" is trimmed and appended as is, while "A=1" gets " WHERE " added. Any
        /// exception, including a scalar that is not an Int32 and so fails the unboxing cast,
        /// yields 0.
        /// </summary>
        public int GetCountRecordTable(string tableName, string filterSql)
        {
            string SQLText = "SELECT COUNT(*) FROM " + tableName;
            if (!string.IsNullOrEmpty(filterSql))
            {
                filterSql = filterSql.Trim();
                // Upper-casing only the comparison lets lower-case "where" be recognised while the
                // filter text keeps its own casing.
                if (filterSql.ToUpper().StartsWith("WHERE"))
                    SQLText = SQLText + " " + filterSql;
                else
                    SQLText = SQLText + " WHERE " + filterSql;
            }
            IDbCommand cmd = CreateCommand(); ;
            cmd.CommandText = SQLText;
            try
            {
                return (int)cmd.ExecuteScalar();
            }
            catch
            {
            }
            return 0;
        }

        /// <summary>
        /// Lists column names in reader order by running an always-false query; when that query
        /// fails the list comes back empty rather than null.
        /// </summary>
        public List<string> GetListColumnTable(string tableName, bool excludeGeometry)
        {
            List<string> list = new List<string>();

            IDataReader rdr = ExecuteReader("select * from " + tableName + " where 1=2");
            if (rdr != null)
            {
                for (int i = 0; i < rdr.FieldCount; i++)
                    list.Add(rdr.GetName(i));

                rdr.Close();
            }
            return list;
        }
        #endregion

        #region gestione dati di tipo lettura - scrittura

        /// <summary>
        /// The three non-generic Read overloads differ only in filter type and all route to
        /// ReadInternal, which tests the runtime type of the filter.
        /// </summary>
        public IDalItem Read(Type itemType, FilterGroups filter, CascadeType cascade, bool loadBlob)
        {
            return ReadInternal(itemType, filter, cascade, loadBlob);
        }
        public IDalItem Read(Type itemType, FilterGroup filter, CascadeType cascade, bool loadBlob)
        {
            return ReadInternal(itemType, filter, cascade, loadBlob);
        }
        public IDalItem Read(Type itemType, FilterElement filter, CascadeType cascade, bool loadBlob)
        {
            return ReadInternal(itemType, filter, cascade, loadBlob);
        }

        /// <summary>
        /// Reads the first row matching a filter for a runtime type and returns null when the type
        /// has no table attribute. It first reads the column layout with an always-false query so
        /// the mapper knows which properties exist as columns. It then builds the SELECT, appends
        /// the filter and runs it through ReadSQL.
        /// </summary>
        public IDalItem ReadInternal(Type itemType, object filter, CascadeType cascade, bool loadBlob)
        {
            string SQLText;
            DBTableAttribute tableAttr = MapperHelper.GetTableAttribute(itemType);
            if (tableAttr == null)
                return null;

            IDataReader rdrschema = ExecuteReader("SELECT * FROM " + tableAttr.TableName + " WHERE 1=2");
            // The mapping is built from the schema reader before it is closed, because
            // GenerateMapProperty reads the columns from the open reader.
            List<MapProperty> mapper = Mapper.GenerateMapProperty(itemType, rdrschema, this, loadBlob);
            rdrschema.Close();
            // With loadBlob every column is selected; otherwise only the mapped columns found in
            // the schema are listed, each once.
            if (loadBlob)
                SQLText = "SELECT * FROM ";
            else
            {
                // li recupera in base al mappe il nome di suoi campi da utilizzare ripetuti una sola volta
                string fieldSQL = GetListFieldSQL(mapper);
                SQLText = "SELECT " + fieldSQL + " FROM ";
            }
            SQLText = SQLText + tableAttr.TableName + " ";

            // verifico se ci sono dei criteri di filtro
            string sqlWhere = null;
            // Exactly one of these type tests can match. A null or other filter leaves sqlWhere
            // null and the query reads the whole table.
            if (filter is FilterElement)
                sqlWhere = FilterElementToSQL((FilterElement)filter);
            if (filter is FilterGroup)
                sqlWhere = FilterGroupToSQL((FilterGroup)filter);
            if (filter is FilterGroups)
                sqlWhere = FilterGroupsToSQL((FilterGroups)filter);
            if (sqlWhere != null)
            {
                // A filter text that already begins with WHERE is appended as it is; otherwise
                // WHERE is added. Example: an Equal element on a field CODE with value "X1" gives
                // "SELECT ... FROM T WHERE CODE='X1' ".
                if (sqlWhere.Trim().ToUpper().StartsWith("WHERE"))
                    SQLText = SQLText + sqlWhere + " ";
                else
                    SQLText = SQLText + "WHERE " + sqlWhere + " ";
            }
            // eseguo la read effettiva
            IDbCommand cmd = CreateCommand();
            cmd.CommandText = SQLText;
            return (IDalItem)ReadSQL(cmd, itemType, mapper, CascadeType.Native, true);
        }


        /// <summary>
        /// Legge un oggetto per la chiave Id
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="id"></param>
        /// <returns></returns>
        public T Read<T>(string id) where T : class
        {
            return Read<T>(id, CascadeType.Native, true);
        }
        /// <summary>
        /// Reads one object of a runtime type by key. Every column is selected and blob columns are
        /// included in the mapping. The key is compared as an escaped quoted literal, as in
        /// FindObject.
        /// </summary>
        public IDalItem Read(Type itemType, string id)
        {

            string SQLText;
            DBTableAttribute tableAttr = MapperHelper.GetTableAttribute(itemType);
            if (tableAttr == null)
                return null;

            IDataReader rdrschema = ExecuteReader("SELECT * FROM " + tableAttr.TableName + " WHERE 1=2");
            List<MapProperty> mapper = Mapper.GenerateMapProperty(itemType, rdrschema, this, true);
            rdrschema.Close();
            SQLText = "SELECT * FROM ";

            SQLText = SQLText + tableAttr.TableName + " WHERE " + tableAttr.FieldKey + "='" + EscapeSqlValue(id) + "'";
            IDbCommand cmd = CreateCommand();
            cmd.CommandText = SQLText;
            return (IDalItem)ReadSQL(cmd, itemType, mapper, CascadeType.Native, true);
        }

        /// <summary>
        /// Legge un oggetto per la chiave Id
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="id"></param>
        /// <returns></returns>
        public T Read<T>(string id, CascadeType cascade, bool loadBlob) where T : class
        {
            return Read<T>(null, id, cascade, true);
        }
        /// <summary>
        /// A supplied dbt lets the same class be read from another table; otherwise the type's own
        /// attribute is used and a type without one yields null. A key with no matching row also
        /// yields null, because ReadSQL returns default(T).
        /// </summary>
        public T Read<T>(DBTableAttribute dbt, string id, CascadeType cascade, bool loadBlob) where T : class
        {
            string SQLText;
            Type classType = typeof(T);
            if (dbt == null)
                dbt = MapperHelper.GetTableAttribute(classType);
            if (dbt == null)
                return null;
            IDataReader rdr = ExecuteReader("SELECT * FROM " + dbt.TableName + " WHERE 1=2");
            List<MapProperty> mapper = Mapper.GenerateMapProperty(typeof(T), rdr, this, loadBlob);
            rdr.Close();
            if (loadBlob)
                SQLText = "SELECT * FROM ";
            else
            {
                // li recupera in base al mappe il nome di suoi campi da utilizzare ripetuti una sola volta
                string fieldSQL = GetListFieldSQL(mapper);
                SQLText = "SELECT " + fieldSQL + " FROM ";
            }
            // The key is always compared as a quoted string literal, with single quotes doubled by
            // EscapeSqlValue.
            SQLText = SQLText + dbt.TableName + " WHERE " + dbt.FieldKey + "='" + EscapeSqlValue(id) + "'";
            return ReadSQL<T>(SQLText, mapper, cascade, loadBlob);
        }

        /// <summary>
        /// These overloads pass a null dbt, so the table comes from T's attribute.
        /// </summary>
        public T Read<T>(FilterGroups filter, CascadeType cascade, bool loadBlob) where T : class
        {
            return ReadInternal<T>(null, filter, cascade, loadBlob);
        }
        public T Read<T>(FilterGroup filter, CascadeType cascade, bool loadBlob) where T : class
        {
            return ReadInternal<T>(null, filter, cascade, loadBlob);
        }
        public T Read<T>(FilterElement filter, CascadeType cascade, bool loadBlob) where T : class
        {
            return ReadInternal<T>(null, filter, cascade, loadBlob);
        }

        public T Read<T>(DBTableAttribute dbt, FilterGroups filter, CascadeType cascade, bool loadBlob) where T : class
        {
            return ReadInternal<T>(dbt, filter, cascade, loadBlob);
        }
        public T Read<T>(DBTableAttribute dbt, FilterGroup filter, CascadeType cascade, bool loadBlob) where T : class
        {
            return ReadInternal<T>(dbt, filter, cascade, loadBlob);
        }
        public T Read<T>(DBTableAttribute dbt, FilterElement filter, CascadeType cascade, bool loadBlob) where T : class
        {
            return ReadInternal<T>(dbt, filter, cascade, loadBlob);
        }
        /// <summary>
        /// Generic counterpart of ReadInternal: same query building, but cascade and loadBlob reach
        /// ReadSQL&lt;T&gt; as given. The result is the first matching row only, or null.
        /// </summary>
        public T ReadInternal<T>(DBTableAttribute dbt, object filter, CascadeType cascade, bool loadBlob) where T : class
        {
            string SQLText;
            Type classType = typeof(T);
            if (dbt == null)
                dbt = MapperHelper.GetTableAttribute(classType);
            if (dbt == null)
                return null;
            IDataReader rdrschema = ExecuteReader("SELECT * FROM " + dbt.TableName + " WHERE 1=2");
            List<MapProperty> mapper = Mapper.GenerateMapProperty(typeof(T), rdrschema, this, loadBlob);
            rdrschema.Close();
            if (loadBlob)
                SQLText = "SELECT * FROM ";
            else
            {
                // li recupera in base al mappe il nome di suoi campi da utilizzare ripetuti una sola volta
                string fieldSQL = GetListFieldSQL(mapper);
                SQLText = "SELECT " + fieldSQL + " FROM ";
            }

            SQLText = SQLText + dbt.TableName + " ";

            // verifico se ci sono dei criteri di filtro
            string sqlWhere = null;
            if (filter is FilterElement)
                sqlWhere = FilterElementToSQL((FilterElement)filter);
            if (filter is FilterGroup)
                sqlWhere = FilterGroupToSQL((FilterGroup)filter);
            if (filter is FilterGroups)
                sqlWhere = FilterGroupsToSQL((FilterGroups)filter);
            if (sqlWhere != null)
            {
                if (sqlWhere.Trim().ToUpper().StartsWith("WHERE"))
                    SQLText = SQLText + sqlWhere + " ";
                else
                    SQLText = SQLText + "WHERE " + sqlWhere + " ";
            }
            return ReadSQL<T>(SQLText, mapper, cascade, loadBlob);
        }

        /// <summary>
        /// Runs the text and maps only the first row; further rows are ignored. It returns null on
        /// query failure or when no row comes back. When no mapper is given, one is built from the
        /// result reader itself.
        /// </summary>
        public T ReadSQL<T>(string sql, List<MapProperty> mapper, CascadeType cascade, bool loadBlob) where T : class
        {

            IDataReader rdr = ExecuteReader(sql);
            if (rdr == null)
                return null;
            if (mapper == null)
                mapper = Mapper.GenerateMapProperty(typeof(T), rdr, this, loadBlob);

            T item;
            item = default(T);

            // When the class has a RegisterEdit property, it is set to true on the item just read.
            PropertyInfo pInfo = MapperHelper.GetPropertyInfo<T>("RegisterEdit");

            if (rdr.Read())
            {
                // CascadeType.None uses the plain overload; any other value passes the provider so
                // the mapper can issue further reads for related data.
                if (cascade != CascadeType.None)
                    item = Mapper.ReadItemFromReader<T>(rdr, mapper, this, cascade, loadBlob);
                else
                    item = Mapper.ReadItemFromReader<T>(rdr, mapper);
                if (pInfo != null)
                    pInfo.SetValue(item, true, null);
            }
            rdr.Close();
            return item;
        }
        /// <summary>
        /// Single-row read for a runtime type from a prepared command. Unlike ReadSQL&lt;T&gt;, it
        /// does not touch RegisterEdit.
        /// </summary>
        public object ReadSQL(IDbCommand cmd, Type type, List<MapProperty> mapper, CascadeType cascade, bool loadBlob)
        {

            IDataReader rdr = ExecuteReader(cmd);
            if (mapper == null)
                mapper = Mapper.GenerateMapProperty(type, rdr, this, loadBlob);

            object item = null;
            if (rdr == null)
                return item;

            if (rdr.Read())
            {
                if (cascade != CascadeType.None)
                    item = Mapper.ReadItemFromReader(rdr, type, mapper, this, cascade, loadBlob);
                else
                    item = Mapper.ReadItemFromReader(rdr, type, mapper);
            }
            rdr.Close();
            return item;
        }

        /// <summary>
        /// Appends every row of the result to the caller's list without clearing it first. The
        /// cascading path maps row by row and sets RegisterEdit on each item; the non-cascading
        /// path hands the whole reader to ReadItemsFromReader.
        /// </summary>
        public void ReadSQL(IList items, Type type, string sql, List<MapProperty> mapper, CascadeType cascade, bool loadBlob)
        {
            IDataReader rdr = ExecuteReader(sql);
            if (mapper == null)
                mapper = Mapper.GenerateMapProperty(type, rdr, this, loadBlob);

            if (cascade != CascadeType.None)
            {
                if (rdr == null)
                    return;
                PropertyInfo pInfo = MapperHelper.GetPropertyInfo(type, "RegisterEdit");
                while (rdr.Read())
                {
                    object item = Mapper.ReadItemFromReader(rdr, type, mapper, this, cascade, loadBlob);
                    if (pInfo != null)
                        pInfo.SetValue(item, true, null);
                    items.Add(item);
                }
            }
            else
                Mapper.ReadItemsFromReader(rdr, type, mapper, items);
            // The reader is closed here in both paths, and only when the query produced one.
            if (rdr != null)
                rdr.Close();
        }
        /// <summary>
        /// Generic counterpart of the list read above, with the same two paths and the same
        /// append-only behaviour.
        /// </summary>
        public void ReadSQL<T>(IList items, string sql, List<MapProperty> mapper, CascadeType cascade, bool loadBlob) where T : class
        {
            IDataReader rdr = ExecuteReader(sql);
            if (mapper == null)
                mapper = Mapper.GenerateMapProperty(typeof(T), rdr, this, loadBlob);

            if (cascade != CascadeType.None)
            {
                if (rdr == null)
                    return;
                PropertyInfo pInfo = MapperHelper.GetPropertyInfo<T>("RegisterEdit");
                while (rdr.Read())
                {
                    T item = Mapper.ReadItemFromReader<T>(rdr, mapper, this, cascade, loadBlob);
                    if (pInfo != null)
                        pInfo.SetValue(item, true, null);
                    items.Add(item);
                }
            }
            else
                Mapper.ReadItemsFromReader<T>(rdr, mapper, items);
            if (rdr != null)
                rdr.Close();
        }
        /// <summary>
        /// Command-based list read: here RegisterEdit is set on every item whichever mapping path
        /// is taken.
        /// </summary>
        public void ReadSQL(IList items, IDbCommand cmd, Type type, List<MapProperty> mapper, CascadeType cascade, bool loadBlob)
        {
            IDataReader rdr = ExecuteReader(cmd);
            if (mapper == null)
                mapper = Mapper.GenerateMapProperty(type, rdr, this, loadBlob);

            PropertyInfo pInfo = MapperHelper.GetPropertyInfo(type, "RegisterEdit");
            while (rdr.Read())
            {
                object item = null;
                if (cascade != CascadeType.None)
                    item = Mapper.ReadItemFromReader(rdr, type, mapper, this, cascade, loadBlob);
                else
                    item = Mapper.ReadItemFromReader(rdr, type, mapper);
                if (pInfo != null)
                    pInfo.SetValue(item, true, null);
                items.Add(item);
            }
            rdr.Close();
        }


        /// <summary>
        /// Every ReadList overload ends in ReadListInternal and returns the SQL text it ran. The
        /// generic ones take the table from T unless a DBTableAttribute is passed.
        /// </summary>
        public string ReadList<T>(IList items, CascadeType cascade, bool loadBlob) where T : class
        {
            return ReadListInternal<T>(null, items, null, null, cascade, loadBlob);
        }
        public string ReadList<T>(IList items, OrderGroup order, CascadeType cascade, bool loadBlob) where T : class
        {
            return ReadListInternal<T>(null, items, null, order, cascade, loadBlob);
        }

        public string ReadList<T>(IList items, FilterElement filter, CascadeType cascade, bool loadBlob) where T : class
        {
            return ReadList<T>(items, filter, null, cascade, loadBlob);
        }
        public string ReadList<T>(IList items, FilterGroup filter, CascadeType cascade, bool loadBlob) where T : class
        {
            return ReadList<T>(items, filter, null, cascade, loadBlob);
        }
        public string ReadList<T>(IList items, FilterGroups filter, CascadeType cascade, bool loadBlob) where T : class
        {
            return ReadList<T>(items, filter, null, cascade, loadBlob);
        }

        public string ReadList<T>(IList items, FilterElement filter, OrderGroup order, CascadeType cascade, bool loadBlob) where T : class
        {
            return ReadListInternal<T>(null, items, filter, order, cascade, loadBlob);
        }
        public string ReadList<T>(IList items, FilterGroup filter, OrderGroup order, CascadeType cascade, bool loadBlob) where T : class
        {
            return ReadListInternal<T>(null, items, filter, order, cascade, loadBlob);
        }
        public string ReadList<T>(IList items, FilterGroups filter, OrderGroup order, CascadeType cascade, bool loadBlob) where T : class
        {
            return ReadListInternal<T>(null, items, filter, order, cascade, loadBlob);
        }


        public string ReadList(IList items, Type type, FilterElement filter, OrderGroup order, CascadeType cascade, bool loadBlob)
        {
            return ReadListInternal(type, null, items, filter, order, cascade, loadBlob);
        }
        public string ReadList(IList items, Type type, FilterGroup filter, OrderGroup order, CascadeType cascade, bool loadBlob)
        {
            return ReadListInternal(type, null, items, filter, order, cascade, loadBlob);
        }
        public string ReadList(IList items, Type type, FilterGroups filter, OrderGroup order, CascadeType cascade, bool loadBlob)
        {
            return ReadListInternal(type, null, items, filter, order, cascade, loadBlob);
        }

        public string ReadList<T>(DBTableAttribute dbt, IList items, FilterElement filter, OrderGroup order, CascadeType cascade, bool loadBlob) where T : class
        {
            return ReadListInternal<T>(dbt, items, filter, order, cascade, loadBlob);
        }
        public string ReadList<T>(DBTableAttribute dbt, IList items, FilterGroup filter, OrderGroup order, CascadeType cascade, bool loadBlob) where T : class
        {
            return ReadListInternal<T>(dbt, items, filter, order, cascade, loadBlob);
        }
        public string ReadList<T>(DBTableAttribute dbt, IList items, FilterGroups filter, OrderGroup order, CascadeType cascade, bool loadBlob) where T : class
        {
            return ReadListInternal<T>(dbt, items, filter, order, cascade, loadBlob);
        }

        /// <summary>
        /// Bridges the generic overloads to the Type-based worker.
        /// </summary>
        private string ReadListInternal<T>(DBTableAttribute dbt, IList items, object filter, OrderGroup order, CascadeType cascade, bool loadBlob) where T : class
        {
            Type classType = typeof(T);
            return ReadListInternal(classType, dbt, items, filter, order, cascade, loadBlob);
        }


        public string ReadList(DBTableAttribute dbt, IList items, Type type, FilterGroups filter, OrderGroup order, CascadeType cascade, bool loadBlob)
        {
            return ReadListInternal(type, dbt, items, filter, order, cascade, loadBlob);
        }
        public string ReadList(DBTableAttribute dbt, IList items, Type type, FilterGroup filter, OrderGroup order, CascadeType cascade, bool loadBlob)
        {
            return ReadListInternal(type, dbt, items, filter, order, cascade, loadBlob);
        }
        public string ReadList(DBTableAttribute dbt, IList items, Type type, FilterElement filter, OrderGroup order, CascadeType cascade, bool loadBlob)
        {
            return ReadListInternal(type, dbt, items, filter, order, cascade, loadBlob);
        }

        /// <summary>
        /// Fills the list with all rows matching the filter, in the requested order, and returns
        /// the SQL text it ran. An empty string is returned when no table attribute is found and
        /// nothing is read.
        /// </summary>
        private string ReadListInternal(Type type, DBTableAttribute dbt, IList items, object filter, OrderGroup order, CascadeType cascade, bool loadBlob)
        {
            string SQLText;

            if (dbt == null)
                dbt = MapperHelper.GetTableAttribute(type);
            if (dbt == null)
                return "";

            IDataReader rdrschema = ExecuteReader("SELECT * FROM " + dbt.TableName + " WHERE 1=2");
            List<MapProperty> mapper = Mapper.GenerateMapProperty(type, rdrschema, this, loadBlob);
            if (rdrschema != null)
                rdrschema.Close();

            // Passo 1 - costruisco la query per recuperare la lista dei dati
            if (loadBlob)
            {
                // li recupera in base al mappe il nome di suoi campi da utilizzare ripetuti una sola volta
                string fieldSQL = GetListFieldSQL(mapper);
                SQLText = "SELECT " + fieldSQL + " FROM ";
            }
            else
                SQLText = "SELECT * FROM ";

            SQLText = SQLText + dbt.TableName + " ";

            // verifico se ci sono dei criteri di filtro
            string sqlWhere = null;
            if (filter is FilterElement)
                sqlWhere = FilterElementToSQL((FilterElement)filter);
            if (filter is FilterGroup)
                sqlWhere = FilterGroupToSQL((FilterGroup)filter);
            if (filter is FilterGroups)
                sqlWhere = FilterGroupsToSQL((FilterGroups)filter);
            // verifico se ci sono criteri di ordinamento
            string sqlOrder = OrderGroupToSQL(order);

            // includo tra le condizioni WHERE il filtro sql se presente
            if (sqlWhere != null)
            {
                if (sqlWhere.Trim().ToUpper().StartsWith("WHERE"))
                    SQLText = SQLText + sqlWhere + " ";
                else
                    SQLText = SQLText + "WHERE " + sqlWhere + " ";
            }
            // includo le condizioni ORDER
            if (sqlOrder != null)
            {
                // Ordering text that already starts with ORDER BY is used as given. WHERE text
                // always ends with a space, so the two clauses stay separated. Example: filter
                // "A=1" and ascending order on NAME give "SELECT * FROM T WHERE A=1 ORDER BY NAME
                // ASC".
                if (sqlOrder.Trim().ToUpper().StartsWith("ORDER BY"))
                    SQLText += sqlOrder;
                else
                    SQLText = SQLText + "ORDER BY " + sqlOrder;
            }
            // eseguo la read effettiva
            ReadSQL(items, type, SQLText, null, cascade, loadBlob);
            // The returned text lets the caller see or log the exact statement used.
            return SQLText;
        }


        /// <summary>
        /// Legge una primitiva aggregata (somma - media - conteggio...) sugli elementi della condizione indicata
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="function"></param>
        /// <param name="property"></param>
        /// <param name="filter"></param>
        /// <param name="nullValue"></param>
        /// <returns></returns>
        public object ReadAggregatedFunction<T>(AggregateFunctionType function, PropertyInfo property, object nullValue) where T : class
        {
            // Like the other aggregate overloads, this one only forwards to the Type-based worker.
            return ReadAggregatedFunctionInternal<T>(function, property, nullValue, null);
        }
        public object ReadAggregatedFunction<T>(AggregateFunctionType function, PropertyInfo property, object nullValue, FilterGroup filter) where T : class
        {
            return ReadAggregatedFunctionInternal<T>(function, property, nullValue, filter);
        }
        public object ReadAggregatedFunction<T>(AggregateFunctionType function, PropertyInfo property, object nullValue, FilterGroups filter) where T : class
        {
            return ReadAggregatedFunctionInternal<T>(function, property, nullValue, filter);
        }
        public object ReadAggregatedFunction<T>(AggregateFunctionType function, PropertyInfo property, object nullValue, FilterElement filter) where T : class
        {
            return ReadAggregatedFunctionInternal<T>(function, property, nullValue, filter);
        }

        public object ReadAggregatedFunction(Type type, AggregateFunctionType function, PropertyInfo property, object nullValue)
        {
            return ReadAggregatedFunctionInternal(type, function, property, nullValue, null);
        }
        public object ReadAggregatedFunction(Type type, AggregateFunctionType function, PropertyInfo property, object nullValue, FilterGroup filter)
        {
            return ReadAggregatedFunctionInternal(type, function, property, nullValue, filter);
        }
        public object ReadAggregatedFunction(Type type, AggregateFunctionType function, PropertyInfo property, object nullValue, FilterGroups filter)
        {
            return ReadAggregatedFunctionInternal(type, function, property, nullValue, filter);
        }
        public object ReadAggregatedFunction(Type type, AggregateFunctionType function, PropertyInfo property, object nullValue, FilterElement filter)
        {
            return ReadAggregatedFunctionInternal(type, function, property, nullValue, filter);
        }
        private object ReadAggregatedFunctionInternal<T>(AggregateFunctionType function, PropertyInfo property, object nullValue, object filter) where T : class
        {
            Type classType = typeof(T);
            return ReadAggregatedFunctionInternal(classType, function, property, nullValue, filter);
        }
        private object ReadAggregatedFunctionInternal(Type type, AggregateFunctionType function, PropertyInfo property, object nullValue, object filter)
        {
            object ret = null;
            return ret;
        }

        /// <summary>
        /// Legge una lista di valori univoci impenenti di una proprieta' indicate in base a dei criteri di 
        /// ordinamento che se non indicati sono quelli stessi della proprieta'. La chiamata verra' ignorata se la proprieta' 
        /// non e' coperta da attributo DBField o se il relativo campo non e' gia' presente sul DB
        /// </summary>
        /// <typeparam name="T">Tipo oggetto da leggere</typeparam>
        /// <param name="items">Lista da riempire con i valori univoci della singola proprieta'</param>
        /// <param name="property">Proprieta' da leggere</param>
        /// <param name="filter">condizioni di filtro oggetto</param>
        /// <param name="order">Campi di ordinamento impiegati</param>
        public void ReadListDistinctProperty<T>(IList items, PropertyInfo property, OrderGroup order) where T : class
        {
            ReadListDistinctPropertyInternal<T>(items, property, null, order);
        }
        public void ReadListDistinctProperty<T>(IList items, PropertyInfo property, FilterGroups filter, OrderGroup order) where T : class
        {
            ReadListDistinctPropertyInternal<T>(items, property, filter, order);
        }
        public void ReadListDistinctProperty<T>(IList items, PropertyInfo property, FilterGroup filter, OrderGroup order) where T : class
        {
            ReadListDistinctPropertyInternal<T>(items, property, filter, order);
        }
        public void ReadListDistinctProperty<T>(IList items, PropertyInfo property, FilterElement filter, OrderGroup order) where T : class
        {
            ReadListDistinctPropertyInternal<T>(items, property, filter, order);
        }

        public void ReadListDistinctProperty(IList items, Type type, PropertyInfo property, OrderGroup order)
        {
            ReadListDistinctPropertyInternal(type, items, property, null, order);
        }
        public void ReadListDistinctProperty(IList items, Type type, PropertyInfo property, FilterGroups filter, OrderGroup order)
        {
            ReadListDistinctPropertyInternal(type, items, property, filter, order);
        }
        public void ReadListDistinctProperty(IList items, Type type, PropertyInfo property, FilterGroup filter, OrderGroup order)
        {
            ReadListDistinctPropertyInternal(type, items, property, filter, order);
        }
        public void ReadListDistinctProperty(IList items, Type type, PropertyInfo property, FilterElement filter, OrderGroup order)
        {
            ReadListDistinctPropertyInternal(type, items, property, filter, order);
        }
        private void ReadListDistinctPropertyInternal<T>(IList items, PropertyInfo property, object filter, OrderGroup order) where T : class
        {
            Type type = typeof(T);
            ReadListDistinctPropertyInternal(type, items, property, filter, order);
        }
        /// <summary>
        /// Reads the distinct values of one property's column into the list, converted to the
        /// property's type. It returns without reading when the type has no table attribute.
        /// </summary>
        private void ReadListDistinctPropertyInternal(Type type, IList items, PropertyInfo property, object filter, OrderGroup order)
        {
            string SQLText;
            DBTableAttribute tableAttr = MapperHelper.GetTableAttribute(type);
            if (tableAttr == null)
                return;
            // The column name comes from the property's DBField attribute, so the property must
            // carry one.
            SQLText = "SELECT DISTINCT " + MapperHelper.GetFieldAttribute(property).FieldName + " FROM ";
            SQLText = SQLText + tableAttr.TableName + " ";

            // verifico se ci sono dei criteri di filtro
            string sqlWhere = null;
            if (filter is FilterElement)
                sqlWhere = FilterElementToSQL((FilterElement)filter);
            if (filter is FilterGroup)
                sqlWhere = FilterGroupToSQL((FilterGroup)filter);
            if (filter is FilterGroups)
                sqlWhere = FilterGroupsToSQL((FilterGroups)filter);

            // includo tra le condizioni WHERE il filtro sql se presente
            if (sqlWhere != null)
            {
                if (sqlWhere.Trim().ToUpper().StartsWith("WHERE"))
                    SQLText = SQLText + sqlWhere + " ";
                else
                    SQLText = SQLText + "WHERE " + sqlWhere + " ";
            }
            // includo le condizioni ORDER
            if (order != null)
                SQLText = SQLText + "ORDER BY " + OrderGroupToSQL(order);

            // eseguo la read effettiva
            IDataReader rdr = ExecuteReader(SQLText);
            // A fresh converter turns each raw value into the property type before it is added.
            DBConversionAccess converter = new DBConversionAccess();
            if (rdr != null)
            {
                while (rdr.Read())
                {
                    try
                    {
                        // NULL column values are skipped, so the list holds only real values.
                        if (!rdr.IsDBNull(0))
                        {
                            // A value that fails to convert is dropped silently by the empty
                            // catch, and reading continues with the next row.
                            items.Add(converter.ConvertValue(rdr[0], property.PropertyType));
                        }
                    }
                    catch
                    {
                    }
                }
                rdr.Close();
            }
        }

        /// <summary>
        /// Opens a reader on a table with an optional filter, using the same WHERE handling as
        /// GetCountRecordTable. It returns null on failure, and the caller must close the reader it
        /// gets.
        /// </summary>
        public IDataReader OpenDataReader(string tableName, string filterSql)
        {
            string SQLText;
            SQLText = "SELECT * FROM " + tableName;
            if (!string.IsNullOrEmpty(filterSql))
            {
                filterSql = filterSql.Trim();
                if (filterSql.ToUpper().StartsWith("WHERE"))
                    SQLText = SQLText + " " + filterSql;
                else
                    SQLText = SQLText + " WHERE " + filterSql;
            }
            return ExecuteReader(SQLText);
        }

        /// <summary>
        /// Prima di gestire una creazione verifico se esiste gia' tramite la sua chiave a database
        /// In questo caso chiamo l'update altrimenti faccio la creazione effettiva
        /// </summary>
        /// <param name="item"></param>
        /// <param name="type"></param>
        public void Create(object item, Type type)
        {
            Create((DBTableAttribute)null, item, type);
        }
        /// <summary>
        /// FindObject runs first with createID true, so a new item may get its key before the
        /// INSERT parameters are filled. An existing row leads to Update instead of a second
        /// insert.
        /// </summary>
        public void Create(DBTableAttribute dbt, object item, Type type)
        {
            if (dbt == null)
                dbt = MapperHelper.GetTableAttribute(type);
            if (dbt == null)
                return;

            if (FindObject(dbt, item, type, true))
            {
                Update(dbt, item, type);
            }
            else
            {
                IDbCommand cmd = CreateCommand();
                // CreateDbParameter adds one parameter per mapped property to cmd and returns the
                // mapping that WriteItem later uses to fill them.
                List<MapProperty> mapper = Mapper.CreateDbParameter(type, this, cmd);
                string FieldList = null, ParList = null;
                // Produces the column list and a matching list of "?" placeholders in the same
                // order, as OleDb binds them by position.
                MapperHelper.BuildListFieldPrameter(mapper, out FieldList, out ParList, "?", false, Mapper.UseParameterName);
                cmd.CommandText = "INSERT INTO " + dbt.TableName + " (" + FieldList + ") VALUES(" + ParList + ")";
                // WriteItem copies the item's values into the parameters and runs the INSERT.
                Mapper.WriteItem(item, cmd, mapper);
            }
        }

        /// <summary>
        /// Prima di gestire una creazione verifico se esiste gia' tramite la sua chiave a database
        /// In questo caso chiamo l'update altrimenti faccio la creazione effettiva
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="item"></param>
        /// <returns></returns>
        public void Create<T>(T item) where T : class
        {
            Create<T>(null, item);
        }
        /// <summary>
        /// Generic form of the single-item Create: the same find, update or insert decision, with
        /// the table taken from T unless dbt is given.
        /// </summary>
        public void Create<T>(DBTableAttribute dbt, T item) where T : class
        {
            Type type = typeof(T);
            if (dbt == null)
                dbt = MapperHelper.GetTableAttribute(type);
            if (dbt == null)
                return;

            if (FindObject(dbt, item, type, true))
            {
                Update(dbt, item);
            }
            else
            {
                IDbCommand cmd = CreateCommand();
                List<MapProperty> mapper = Mapper.CreateDbParameter(type, this, cmd);
                string FieldList = null, ParList = null;
                MapperHelper.BuildListFieldPrameter(mapper, out FieldList, out ParList, "?", false, Mapper.UseParameterName);
                cmd.CommandText = "INSERT INTO " + dbt.TableName + " (" + FieldList + ") VALUES(" + ParList + ")";
                Mapper.WriteItem(item, cmd, mapper);
            }
        }

        /// <summary>
        /// Idem per le altre funzioni di creazione ma su una lista di elementi 
        /// </summary>
        /// <param name="items"></param>
        /// <param name="type"></param>
        public void Create<T>(IList items) where T : class
        {
            Create<T>(null, items);
        }

        /// <summary>
        /// The INSERT command and its parameters are built once and reused for every item; only the
        /// values change between executions. Items whose key already exists go to Update, which
        /// builds its own UPDATE command.
        /// </summary>
        public void Create<T>(DBTableAttribute dbt, IList items) where T : class
        {
            Type type = typeof(T);
            if (dbt == null)
                dbt = MapperHelper.GetTableAttribute(type);
            if (dbt == null)
                return;

            IDbCommand cmd = CreateCommand();
            List<MapProperty> mapper = Mapper.CreateDbParameter(type, this, cmd);
            string FieldList = null, ParList = null;
            MapperHelper.BuildListFieldPrameter(mapper, out FieldList, out ParList, "?", false, Mapper.UseParameterName);
            cmd.CommandText = "INSERT INTO " + dbt.TableName + " (" + FieldList + ") VALUES(" + ParList + ")";

            foreach (T item in items)
            {
                // Each item is looked up with createID true, so new items may receive generated
                // keys one by one as the loop advances.
                if (FindObject<T>(dbt, item, true))
                {
                    Update<T>(dbt, item);
                }
                else
                {
                    Mapper.WriteItem(item, cmd, mapper);
                }
            }
        }

        public void Create(IList items, Type type)
        {
            Create((DBTableAttribute)null, items, type);
        }

        /// <summary>
        /// Non-generic list insert with the same shared command and per-item find-or-update
        /// decision.
        /// </summary>
        public void Create(DBTableAttribute dbt, IList items, Type type)
        {
            if (dbt == null)
                dbt = MapperHelper.GetTableAttribute(type);
            if (dbt == null)
                return;

            IDbCommand cmd = CreateCommand();
            List<MapProperty> mapper = Mapper.CreateDbParameter(type, this, cmd);
            string FieldList = null, ParList = null;
            MapperHelper.BuildListFieldPrameter(mapper, out FieldList, out ParList, "?", false, Mapper.UseParameterName);
            cmd.CommandText = "INSERT INTO " + dbt.TableName + " (" + FieldList + ") VALUES(" + ParList + ")";

            foreach (object item in items)
            {
                if (FindObject(dbt, item, type, true))
                {
                    Update(dbt, item, type);
                }
                else
                {
                    Mapper.WriteItem(item, cmd, mapper);
                }
            }
        }

        /// <summary>
        /// Importo in base alle proprieta' decorate
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="item"></param>
        public void Update<T>(T item) where T : class
        {
            // The update overloads differ in how the table and field subset are given; all of them
            // end in the Update methods below.
            Type type = typeof(T);
            Update(item, type);
        }
        public void Update<T>(DBTableAttribute dbt, T item) where T : class
        {
            Type type = typeof(T);
            Update(dbt, item, type);
        }
        public void Update<T>(List<PropertyInfo> fields, T item) where T : class
        {
            Type type = typeof(T);
            Update(null, fields, item, type);
        }
        public void Update<T>(DBTableAttribute dbt, List<PropertyInfo> fields, T item) where T : class
        {
            Type type = typeof(T);
            Update(dbt, fields, item, type);
        }
        /// <summary>
        /// Writes a subset of properties for one item. A null or empty fields list falls back to a
        /// full update. Nothing is written when there is no table attribute, no key property or a
        /// null key.
        /// </summary>
        public void Update(DBTableAttribute dbt, List<PropertyInfo> fields, object item, Type type)
        {
            // se la lista dei campi e' null o vuota gestiscio l'aggiornamento su tutti i campi
            // altrimenti costruisco il mapper in base ai campi selezionati
            if (fields == null)
            {
                Update(dbt, item, type);
            }
            else if (fields.Count == 0)
            {
                Update(dbt, item, type);
            }
            else
            {
                if (dbt == null)
                    dbt = MapperHelper.GetTableAttribute(type);
                if (dbt == null)
                    return;

                PropertyInfo Pid = MapperHelper.GetID_Property(type, dbt.FieldKey);
                if (Pid == null)
                    return;
                // The key is read as its text form. A null key skips the write altogether.
                object idValue = Pid.GetValue(item, null);
                string id = (idValue == null) ? null : idValue.ToString();

                if (id != null)
                {
                    IDbCommand cmd = CreateCommand();
                    // Parameters for the chosen fields come first and the key parameter last,
                    // matching the placeholder order of SET ... WHERE key=?.
                    List<MapProperty> mapper = Mapper.CreateDbParameter(type, fields, this, cmd);
                    // The key always travels as a VarChar parameter holding its text form, so an
                    // int key 42 is sent as "42".
                    cmd.Parameters.Add(CreateParameterString(dbt.FieldKey));
                    ((IDataParameter)cmd.Parameters[cmd.Parameters.Count - 1]).Value = id;
                    // BuildListFieldForUpdate renders the SET list with mParameterSign
                    // placeholders, in the same order as the parameters created by
                    // CreateDbParameter.
                    cmd.CommandText = "UPDATE " + dbt.TableName + " SET " + MapperHelper.BuildListFieldForUpdate(mapper, mParameterSign, false, Mapper.UseParameterName) + " WHERE " + dbt.FieldKey + "=" + mParameterSign;
                    Mapper.WriteItem(item, cmd, mapper);
                }
            }
        }
        public void Update(object item, List<PropertyInfo> fields, Type type)
        {
            Update(null, fields, item, type);
        }

        public void Update(object item, Type type)
        {
            Update(null, item, type);
        }

        /// <summary>
        /// Full update of one item by key: every mapped property is written. A missing attribute, a
        /// missing key property or a null key value ends the call with nothing written.
        /// </summary>
        public void Update(DBTableAttribute dbt, object item, Type type)
        { 
            if (dbt == null)
                dbt = MapperHelper.GetTableAttribute(type);
            if (dbt == null)
                return;

            PropertyInfo Pid = MapperHelper.GetID_Property(type, dbt.FieldKey);
            if (Pid == null)
                return;
            object idValue = Pid.GetValue(item, null);
            string id = (idValue == null) ? null : idValue.ToString();

            if (id != null)
            {
                IDbCommand cmd = CreateCommand();
                List<MapProperty> mapper = Mapper.CreateDbParameter(type, this, cmd);
                // Added after the field parameters, so its position matches the final placeholder
                // in the WHERE clause.
                cmd.Parameters.Add(CreateParameterString(dbt.FieldKey));
                ((IDataParameter)cmd.Parameters[cmd.Parameters.Count - 1]).Value = id;
                cmd.CommandText = "UPDATE " + dbt.TableName + " SET " + MapperHelper.BuildListFieldForUpdate(mapper, mParameterSign, false, Mapper.UseParameterName) + " WHERE " + dbt.FieldKey + "=" + mParameterSign;
                Mapper.WriteItem(item, cmd, mapper);
            }
        }

        /// <summary>
        /// Idem per le altre funzioni di aggiornamento ma su una collezione di elementi
        /// </summary>
        /// <param name="items"></param>
        /// <param name="type"></param>
        public void Update<T>(IList items) where T : class
        {
            Type type = typeof(T);
            Update(items, type);
        }
        public void Update<T>(List<PropertyInfo> fields, IList items) where T : class
        {
            Type type = typeof(T);
            Update(null, fields, items, type);
        }
        public void Update<T>(DBTableAttribute dbt, IList items) where T : class
        {
            Type type = typeof(T);
            Update(dbt, items, type);
        }
        public void Update<T>(DBTableAttribute dbt, List<PropertyInfo> fields, IList items) where T : class
        {
            Type type = typeof(T);
            Update(dbt, fields, items, type);
        }
        public void Update(List<PropertyInfo> fields, IList items, Type type)
        {
            Update(null, fields, items, type);
        }
        public void Update(IList items, Type type)
        {
            Update(null, null, items, type);
        }


        /// <summary>
        /// Updates many items with one prepared command whose key value is replaced per item. When
        /// the type has an EditEntity property, items with it set to false are skipped; that
        /// property must be a bool or the cast throws.
        /// </summary>
        public void Update(DBTableAttribute dbt, IList items, Type type)
        {
            if (dbt == null)
                dbt = MapperHelper.GetTableAttribute(type);
            if (dbt == null)
                return;

            PropertyInfo Pid = MapperHelper.GetID_Property(type, dbt.FieldKey);
            PropertyInfo Pedit = MapperHelper.GetPropertyInfo(type, "EditEntity");
            if (Pid == null)
                return;
            IDbCommand cmd = CreateCommand();
            List<MapProperty> mapper = Mapper.CreateDbParameter(type, this, cmd);
            // The key parameter's value is set inside the loop, just before each execution.
            cmd.Parameters.Add(CreateParameterString(dbt.FieldKey));
            cmd.CommandText = "UPDATE " + dbt.TableName + " SET " + MapperHelper.BuildListFieldForUpdate(mapper, mParameterSign, false, Mapper.UseParameterName) + " WHERE " + dbt.FieldKey + "=" + mParameterSign;
            foreach (object item in items)
            {
                bool flagEdit = true;
                object idValue = Pid.GetValue(item, null);
                string id = (idValue == null) ? null : idValue.ToString();
                // Without an EditEntity property every item with a key is written.
                if (Pedit != null)
                    flagEdit = (bool)Pedit.GetValue(item, null);

                if ((id != null) && (flagEdit))
                {
                    ((IDataParameter)cmd.Parameters[cmd.Parameters.Count - 1]).Value = id;
                    Mapper.WriteItem(item, cmd, mapper);
                }
            }
        }
        /// <summary>
        /// List update that can be limited to a set of properties. A null fields list writes every
        /// mapped property; otherwise only the listed ones. Items are filtered by key and
        /// EditEntity as in the full list update.
        /// </summary>
        public void Update(DBTableAttribute dbt, List<PropertyInfo> fields, IList items, Type type)
        {
            if (dbt == null)
                dbt = MapperHelper.GetTableAttribute(type);
            if (dbt == null)
                return;

            PropertyInfo Pid = MapperHelper.GetID_Property(type, dbt.FieldKey);
            PropertyInfo Pedit = MapperHelper.GetPropertyInfo(type, "EditEntity");

            IDbCommand cmd = CreateCommand();
            // se le condizioni nel mapper sono null viene scritto tutto
            // altrimenti si scrivono i soli dati presenti nel mapper
            List<MapProperty> mapper = null;
            if (fields == null)
                mapper = Mapper.CreateDbParameter(type, this, cmd);
            else
                mapper = Mapper.CreateDbParameter(type, fields, this, cmd);
            cmd.Parameters.Add(CreateParameterString(dbt.FieldKey));
            cmd.CommandText = "UPDATE " + dbt.TableName + " SET " + MapperHelper.BuildListFieldForUpdate(mapper, mParameterSign, false, Mapper.UseParameterName) + " WHERE " + dbt.FieldKey + "=" + mParameterSign;
            foreach (object item in items)
            {
                bool flagEdit = true;
                object idValue = Pid.GetValue(item, null);
                string id = (idValue == null) ? null : idValue.ToString();
                if (Pedit != null)
                    flagEdit = (bool)Pedit.GetValue(item, null);

                if ((id != null) && (flagEdit))
                {
                    ((IDataParameter)cmd.Parameters[cmd.Parameters.Count - 1]).Value = id;
                    Mapper.WriteItem(item, cmd, mapper);
                }
            }
        }


        /// <summary>
        /// Deletes by key text; a null id executes nothing.
        /// </summary>
        public void Delete(string id, Type type)
        {
            Delete((DBTableAttribute)null, id, type);
        }
        /// <summary>
        /// The DELETE has a single positional parameter, the key, sent as VarChar.
        /// </summary>
        public void Delete(DBTableAttribute dbt, string id, Type type)
        {
            if (dbt == null)
                dbt = MapperHelper.GetTableAttribute(type);
            if (dbt == null)
                return;


            PropertyInfo Pid = MapperHelper.GetID_Property(type, dbt.FieldKey);

            IDbCommand cmd = CreateCommand();
            List<MapProperty> mapper = MapperHelper.GenerateLinkMapProperty(type);
            cmd.Parameters.Add(CreateParameterString(dbt.FieldKey));
            cmd.CommandText = "DELETE FROM " + dbt.TableName + " WHERE " + dbt.FieldKey + "=" + mParameterSign;
            if (id != null)
            {
                ((IDataParameter)cmd.Parameters[cmd.Parameters.Count - 1]).Value = id;
                // A null item is passed because only the key is known here.
                MapperHelper.DeleteItem(null, cmd);
            }

        }

        public void Delete<T>(T item) where T : class
        {
            Type type = typeof(T);
            Delete(item, type);
        }
        public void Delete<T>(DBTableAttribute dbt, T item) where T : class
        {
            Type type = typeof(T);
            Delete(dbt, item, type);
        }

        public void Delete(object item, Type type)
        {
            Delete((DBTableAttribute)null, item, type);
        }

        /// <summary>
        /// Deletes the row whose key matches the item's key property, compared by its text form. A
        /// null item or a null key executes nothing.
        /// </summary>
        public void Delete(DBTableAttribute dbt, object item, Type type)
        {
            if (dbt == null)
                dbt = MapperHelper.GetTableAttribute(type);
            if (dbt == null)
                return;

            PropertyInfo Pid = MapperHelper.GetID_Property(type, dbt.FieldKey);

            IDbCommand cmd = CreateCommand();
            List<MapProperty> mapper = MapperHelper.GenerateLinkMapProperty(type);
            cmd.Parameters.Add(CreateParameterString(dbt.FieldKey));
            cmd.CommandText = "DELETE FROM " + dbt.TableName + " WHERE " + dbt.FieldKey + "=" + mParameterSign;
            // recupero il valore della chiave sull'item
            string id = null;
            if (item != null)
                id = (Pid.GetValue(item, null) == null) ? null : Pid.GetValue(item, null).ToString();
            if (id != null)
            {
                ((IDataParameter)cmd.Parameters[cmd.Parameters.Count - 1]).Value = id;
                // The item is passed along with the command to MapperHelper.DeleteItem.
                MapperHelper.DeleteItem(item, cmd);
            }
        }

        public void DeleteList<T>(IList items) where T : class
        {
            Type type = typeof(T);
            DeleteList(items, type);
        }
        public void DeleteList<T>(DBTableAttribute dbt, IList items) where T : class
        {
            Type type = typeof(T);
            DeleteList(dbt, items, type);
        }

        public void DeleteList(IList items, Type type)
        {
            DeleteList((DBTableAttribute)null, items, type);
        }

        /// <summary>
        /// One DELETE command is reused for every item, with the key value replaced each time;
        /// items with a null key are skipped.
        /// </summary>
        public void DeleteList(DBTableAttribute dbt, IList items, Type type)
        {
            if (dbt == null)
                dbt = MapperHelper.GetTableAttribute(type);
            if (dbt == null)
                return;

            PropertyInfo Pid = MapperHelper.GetID_Property(type, dbt.FieldKey);

            IDbCommand cmd = CreateCommand();
            List<MapProperty> mapper = MapperHelper.GenerateLinkMapProperty(type);
            cmd.Parameters.Add(CreateParameterString(dbt.FieldKey));
            cmd.CommandText = "DELETE FROM " + dbt.TableName + " WHERE " + dbt.FieldKey + "=" + mParameterSign;
            // recupero il valore della chiave sull'item
            string id = null;
            foreach (object item in items)
            {
                id = (Pid.GetValue(item, null) == null) ? null : Pid.GetValue(item, null).ToString();
                if (id != null)
                {
                    ((IDataParameter)cmd.Parameters[cmd.Parameters.Count - 1]).Value = id;
                    MapperHelper.DeleteItem(item, cmd);
                }
            }
        }

        #endregion

        #region Metodi Generici

        /// <summary>
        /// Builds the comma-separated column list for a SELECT. Only mappings with a FieldIndex
        /// other than -1 are kept, each name once, in mapper order. Example: A (index 0), B (index
        /// -1), A (index 0) gives "A". It returns null when nothing qualifies.
        /// </summary>
        private string GetListFieldSQL(List<MapProperty> mapper)
        {
            List<string> list = new List<string>();
            foreach (MapProperty map in mapper)
            {
                if (map.FieldIndex != -1)
                {
                    if (!list.Contains(map.FieldName))
                        list.Add(map.FieldName);
                }
            }

            if (list.Count > 0)
                return string.Join(",", list.ToArray());
            else
                return null;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal; null stays null.
        /// Example: It's becomes It''s.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            if (value == null)
                return null;
            return value.Replace("'", "''");
        }

        #endregion

        #region metodi per la gestione dei filtri e dell'ordinamento sql

        /// <summary>
        /// Dato un oggetto il cui tipo indica la tabella il formatore indica la corrispondenza con gli e lemmeni 
        /// indicati nell'oggetto stesso
        /// </summary>
        /// <param name="filters"></param>
        /// <returns></returns>
        public string FilterGroupsToSQL(FilterGroups filters)
        {
            string ret = "";
            foreach (FilterGroup group in filters.Groups)
            {
                ret = ret + (string.IsNullOrEmpty(group.FilterJoin) ? "" : " " + group.FilterJoin + " ") + "(" + FilterGroupToSQL(group) + ")";
            }
            return ret;
        }
        /// <summary>
        /// Concatenates the element conditions, each preceded by its FilterJoin when set; the first
        /// element normally has none. An element converted to null adds nothing, because
        /// concatenating a null string yields an empty one.
        /// </summary>
        public string FilterGroupToSQL(FilterGroup filters)
        {
            string ret = "";
            foreach (FilterElement filter in filters.Contitions)
            {
                ret += (string.IsNullOrEmpty(filter.FilterJoin) ? "" : " " + filter.FilterJoin + " ") + FilterElementToSQL(filter);
            }
            return ret;
        }

        /// <summary>
        /// Converte il valore indicato secondo i formati SQL richiesti dal database
        /// </summary>
        private string ConvertFilterValueToSQL(FilterElement filter, DBFieldAttribute dbfa)
        {
            // per ora traduco il formato data
            string ret = "";
            if (dbfa.FieldType == "DateTime" || dbfa.FieldType == "DateTime?")
            {
                if (filter.FilterValue is DateTime)
                {
                    // ToShortDateString follows the current culture, so the literal handed to
                    // ToDate is in that culture's short date format.
                    DateTime date = (DateTime)filter.FilterValue;
                    ret = Function.ToDate("'" + date.ToShortDateString() + "'");
                }
                else
                {
                    // A non-DateTime value for a date field is used as text, escaped and quoted,
                    // and left for ToDate to interpret.
                    ret = Function.ToDate("'" + EscapeSqlValue(filter.FilterValue.ToString()) + "'");

                }
            }
            if (dbfa.FieldType == "String")
            {
                ret = "'" + filter.FilterValue.ToString().Replace("'", "''") + "'";
            }
            if (dbfa.FieldType == "Int" || dbfa.FieldType == "Int?")
            {
                // Convert.ToInt64 accepts numbers and numeric strings, for example "7" becomes 7,
                // and throws on anything else.
                ret = Convert.ToInt64(filter.FilterValue).ToString();
            }
            return ret;
        }
        /// <summary>
        /// Builds one condition from a filter element. The column name and type come from the
        /// property's DBField attribute; without that attribute it returns null, which callers
        /// treat as no condition. The value is converted once and then shaped by the operator; an
        /// operator with no case leaves the result null.
        /// </summary>
        public string FilterElementToSQL(FilterElement filter)
        {
            string sqlWhere = null;
            // recupero il field per sapere il tipo di campo ed il nome
            DBFieldAttribute dbfa = MapperHelper.GetFieldAttribute(filter.Property);
            if (dbfa == null)
                return null;
            // traduco il valore secondo i formati del RDBMS
            string value = ConvertFilterValueToSQL(filter, dbfa);

            switch (filter.Operator)
            {
                case FilterOperator.Equal:
                    // For a case-insensitive match, the column is wrapped by Function.ToUpper and
                    // the literal is upper-cased here. Example: "abc" on NAME gives the ToUpper
                    // expression of NAME followed by " = 'ABC'".
                    if (filter.IgnoreCase)
                        sqlWhere = Function.ToUpper(dbfa.FieldName) + " = " + value.ToUpper();
                    else
                        sqlWhere = dbfa.FieldName + "=" + value;
                    break;
                case FilterOperator.NotEqual:
                    sqlWhere = dbfa.FieldName + "!=" + value;
                    break;
                case FilterOperator.Less:
                    sqlWhere = dbfa.FieldName + "<" + value;
                    break;
                case FilterOperator.Greater:
                    sqlWhere = dbfa.FieldName + ">" + value;
                    break;
                case FilterOperator.LessOrEqual:
                    sqlWhere = dbfa.FieldName + "<=" + value;
                    break;
                case FilterOperator.GreaterOrEqual:
                    sqlWhere = dbfa.FieldName + ">=" + value;
                    break;
                case FilterOperator.IsNull:
                    sqlWhere = dbfa.FieldName + " IS NULL";
                    break;
                case FilterOperator.IsNotNull:
                    sqlWhere = dbfa.FieldName + " IS NOT NULL";
                    break;

                // The quotes added by ConvertFilterValueToSQL are stripped so the wildcards can go
                // inside a single literal. Doubled inner quotes stay doubled. Example: abc becomes
                // "NAME like '%abc%'" with the default wildcard.
                case FilterOperator.Contains:
                    if (value.StartsWith("'"))
                        value = value.Remove(0, 1);
                    if (value.EndsWith("'"))
                        value = value.Remove(value.Length - 1);

                    if (filter.IgnoreCase)
                        sqlWhere = Function.ToUpper(dbfa.FieldName) + " like '" + StringJolly + value.ToUpper() + StringJolly + "'";
                    else
                        sqlWhere = dbfa.FieldName + " like '" + StringJolly + value + StringJolly + "'";

                    break;
                // Same quote stripping, with the wildcard only at the end, so "ab" matches values
                // beginning with ab.
                case FilterOperator.StartWith:
                    if (value.StartsWith("'"))
                        value = value.Remove(0, 1);
                    if (value.EndsWith("'"))
                        value = value.Remove(value.Length - 1);
                    if (filter.IgnoreCase)
                        sqlWhere = Function.ToUpper(dbfa.FieldName) + " like '" + value.ToUpper() + StringJolly + "'";
                    else
                        sqlWhere = dbfa.FieldName + " like '" + value + StringJolly + "'";

                    break;
                // Same quote stripping, with the wildcard only at the start, so "ab" matches
                // values ending with ab.
                case FilterOperator.EndWith:
                    if (value.StartsWith("'"))
                        value = value.Remove(0, 1);
                    if (value.EndsWith("'"))
                        value = value.Remove(value.Length - 1);
                    if (filter.IgnoreCase)
                        sqlWhere = Function.ToUpper(dbfa.FieldName) + " like '" + StringJolly + value.ToUpper() + "'";
                    else
                        sqlWhere = dbfa.FieldName + " like '" + StringJolly + value + "'";

                    break;
            }

            return sqlWhere;
        }
        /// <summary>
        /// Joins the ordering elements with ", " in collection order. A null or empty group returns
        /// null, so callers add no ORDER BY.
        /// </summary>
        private string OrderGroupToSQL(OrderGroup order)
        {
            if (order == null)
                return null;
            if (order.Count == 0)
                return null;

            string ret = "";
            foreach (OrderElement ordElement in order)
            {
                if (ret == "")
                    ret = OrderElementToSQL(ordElement);
                else
                    ret = ret + ", " + OrderElementToSQL(ordElement);
            }
            return ret;
        }
        /// <summary>
        /// Returns the column and its direction. An ascending element yields the column followed by
        /// two spaces and ASC, which SQL accepts; any other sort type yields DESC. A property
        /// without a DBField attribute gives "".
        /// </summary>
        private string OrderElementToSQL(OrderElement order)
        {

            string ret;
            DBFieldAttribute dbfa = MapperHelper.GetFieldAttribute(order.Property);
            if (dbfa == null)
                return "";

            ret = dbfa.FieldName + " " + ((order.SortType == OrderType.Ascending) ? " ASC" : "DESC");

            return ret;
        }

        #region Funzioni...

        /// <summary>
        /// With no database server behind the provider, the local machine clock is returned.
        /// </summary>
        public DateTime GetServerDate()
        {
            return DateTime.Now;
        }

        #endregion
        #endregion

        #region gestione dei progetti GIS

        public IGeoDataReader ExecuteGeoDataReader(string tableName, string geometryColumn, string columnlist)
        {
            return ExecuteGeoDataReader(tableName, geometryColumn, columnlist, null);
        }
        public IGeoDataReader ExecuteGeoDataReader(string tableName, string geometryColumn, string columnlist, string sqlFilter)
        {
            return ExecuteGeoDataReader(tableName, geometryColumn, columnlist, null, 0, sqlFilter);
        }
        public IGeoDataReader ExecuteGeoDataReader(string tableName, string geometryColumn, string columnlist, Envelope filter, double pixelSize)
        {
            return ExecuteGeoDataReader(tableName, geometryColumn, columnlist, filter, pixelSize, null);
        }
        /// <summary>
        /// Serves a level's geometries from mPool and returns null when the pool has no level under
        /// tableName. A fresh DxfGeoDataReader is built over the level's DXF table each call, so
        /// callers do not share reader state. With an envelope, only geometries whose MBRInternal
        /// interacts with it are handed over; without one, the level's whole Items collection is.
        /// </summary>
        public IGeoDataReader ExecuteGeoDataReader(string tableName, string geometryColumn, string columnlist, Envelope filter, double pixelSize, string sqlFilter)
        {
            IGeoDataReader ret = null;


            DxfGeoLevel dxfLevel = mPool.GetGeoLevel(tableName);
            if (dxfLevel == null)
                return ret;
            List<Geometry> list = new List<Geometry>();
            // Only levels whose reader is a DxfGeoDataReader are served; for any other kind, null
            // comes back.
            if (dxfLevel.GeoDataReader is DxfGeoDataReader)
            {
                DxfGeoDataReader dxr = new DxfGeoDataReader(((DxfGeoDataReader)dxfLevel.GeoDataReader).DxfTable);
                if (filter != null)
                {
                    foreach (Geometry g in dxfLevel.Items)
                    {
                        if (g.MBRInternal.AnyInteract(filter))
                            list.Add(g);
                    }
                    dxr.SetGeometry(list);
                }
                else
                    dxr.SetGeometry(dxfLevel.Items);
                ret = dxr;
            }
            return ret;
        }
        /// <summary>
        /// The XY overloads forward to ExecuteGeoDataReader with the same arguments.
        /// </summary>
        public IGeoDataReader ExecuteGeoDataReaderXY(string tableName, string geometryColumn, string columnlist)
        {
            return ExecuteGeoDataReader(tableName, geometryColumn, columnlist, null);
        }
        public IGeoDataReader ExecuteGeoDataReaderXY(string tableName, string geometryColumn, string columnlist, string sqlFilter)
        {
            return ExecuteGeoDataReader(tableName, geometryColumn, columnlist, null, 0, sqlFilter);
        }
        public IGeoDataReader ExecuteGeoDataReaderXY(string tableName, string geometryColumn, string columnlist, Envelope filter, double pixelSize)
        {
            return ExecuteGeoDataReader(tableName, geometryColumn, columnlist, filter, pixelSize, null);
        }
        public IGeoDataReader ExecuteGeoDataReaderXY(string tableName, string geometryColumn, string columnlist, Envelope filter, double pixelSize, string sqlFilter)
        {
            return null;
        }

        public IGeoDataReader ExecuteGeoDataReaderRaster(string tableName, string geometryColumn, string columnlist, Envelope filter, double pixelSize, bool useTransprent, string epsg)
        {
            return null;
        }
        /// <summary>
        /// Lists each .dxf file in the directory as four table names formed from the file name plus
        /// "(P)", "(A)", "(L)" and "(T)". Example: map.dxf gives map.dxf(P), map.dxf(A), map.dxf(L)
        /// and map.dxf(T). A missing directory yields an empty list.
        /// </summary>
        public List<GeoTable> GetListGeoTable()
        {
            List<GeoTable> ret = new List<GeoTable>();
            if (!IsConnect())
                return ret;
            string[] extFilters = { "*.dxf" };
            var files = new System.Collections.ArrayList();
            foreach (var extFilter in extFilters)
            {
                files.AddRange(Directory.GetFiles(mConnectionString, extFilter));
            }
            foreach (var file in files)
            {

                FileInfo info = new FileInfo(((string)file));
                // GetFiles with a three-letter extension pattern can also return longer
                // extensions, so the exact extension is checked again, case-insensitively.
                if (info.Extension.ToUpper() == ".DXF")
                {
                    GeoTable par = new GeoTable();
                    par.TableName = info.Name + "(P)";
                    ret.Add(par);
                    par = new GeoTable();
                    par.TableName = info.Name + "(A)";
                    ret.Add(par);
                    par = new GeoTable();
                    par.TableName = info.Name + "(L)";
                    ret.Add(par);
                    par = new GeoTable();
                    par.TableName = info.Name + "(T)";
                    ret.Add(par);

                }

            }
            return ret;
        }
        /// <summary>
        /// Reverses the naming of GetListGeoTable: the last three characters are the suffix, the
        /// rest is the file name inside the directory. Example: map.dxf(A) checks map.dxf and
        /// returns the Area type. A missing file, a non-DXF extension or an unknown suffix gives 0.
        /// </summary>
        public int GetTableGeoType(string tableName, string geometryColumn)
        {
            // The path is joined with a backslash, so the directory and file name must form a
            // valid path with that separator.
            string ss = ConnectionString + "\\" + tableName.Substring(0, tableName.Length - 3);
            if (!File.Exists(ss))
                return 0;
            FileInfo info = new FileInfo(ss);
            int type = 0;
            switch (info.Extension.ToUpper())
            {
                case ".DXF":

                    switch (tableName.Substring(tableName.Length - 3))
                    {
                        case "(P)": type = (int)GeoDataReaderType.Point; break;
                        case "(A)": type = (int)GeoDataReaderType.Area; break;
                        case "(L)": type = (int)GeoDataReaderType.Line; break;
                        // Text entities are reported with the same point type as "(P)".
                        case "(T)": type = (int)GeoDataReaderType.Point; break;
                    }
                    break;
            }
            return type;
        }
        public void CreateSpatialIndex(string tableName, string geometryColumn)
        {
        }
        /// <summary>
        /// Passes the directory and level name to the pool and returns the pool's string unchanged;
        /// levels loaded this way become readable through ExecuteGeoDataReader and Levels.
        /// </summary>
        public string LoadGeoLevel(string levelName)
        {
            string ret = mPool.LoadGeoLevel(mConnectionString, levelName);
            return ret;
        }
        public Envelope CalculateMBR(string tableName)
        {
            return null;
        }

        #endregion

        #region Create Parameter

        /// <summary>
        /// Maps a CLR type to the matching OleDb parameter type. Both byte[] and Image map to
        /// Binary, and any type not listed maps to Variant.
        /// </summary>
        public IDataParameter CreateParameter(string name, Type type)
        {
            if (type == typeof(int))
                return CreateParameterInt32(name);
            else if (type == typeof(string))
                return CreateParameterString(name);
            else if (type == typeof(double))
                return CreateParameterDouble(name);
            else if (type == typeof(bool))
                return CreateParameterBool(name);
            else if (type == typeof(DateTime))
                return CreateParameterDate(name);
            else if (type == typeof(byte[]))
                return CreateParameterBlob(name);
            else if (type == typeof(System.Drawing.Image))
                return CreateParameterBlob(name);
            else
                return new System.Data.OleDb.OleDbParameter(name, System.Data.OleDb.OleDbType.Variant);
        }
        /// <summary>
        /// Same mapping with a size; only the string parameter actually uses it, and the other
        /// types ignore the size.
        /// </summary>
        public IDataParameter CreateParameter(string name, Type type, int size)
        {
            if (type == typeof(int))
                return CreateParameterInt32(name, size);
            else if (type == typeof(string))
                return CreateParameterString(name, size);
            else if (type == typeof(double))
                return CreateParameterDouble(name, size);
            else if (type == typeof(bool))
                return CreateParameterBool(name, size);
            else if (type == typeof(DateTime))
                return CreateParameterDate(name, size);
            else if (type == typeof(byte[]))
                return CreateParameterBlob(name, size);
            else if (type == typeof(System.Drawing.Image))
                return CreateParameterBlob(name, size);
            else
                return new System.Data.OleDb.OleDbParameter(name, System.Data.OleDb.OleDbType.Variant);
        }
        /// <summary>
        /// Used for key parameters in Update and Delete, so keys of any type are bound as VarChar
        /// text.
        /// </summary>
        public IDataParameter CreateParameterString(string name)
        {
            return new System.Data.OleDb.OleDbParameter(name, System.Data.OleDb.OleDbType.VarChar);
        }
        public IDataParameter CreateParameterString(string name, int size)
        {
            return new System.Data.OleDb.OleDbParameter(name, System.Data.OleDb.OleDbType.VarChar, size);
        }
        public IDataParameter CreateParameterInt32(string name)
        {
            return new System.Data.OleDb.OleDbParameter(name, System.Data.OleDb.OleDbType.Integer);
        }
        public IDataParameter CreateParameterInt32(string name, int size)
        {
            return new System.Data.OleDb.OleDbParameter(name, System.Data.OleDb.OleDbType.Integer);
        }
        public IDataParameter CreateParameterDouble(string name)
        {
            return new System.Data.OleDb.OleDbParameter(name, System.Data.OleDb.OleDbType.Double);
        }
        public IDataParameter CreateParameterDouble(string name, int size)
        {
            return new System.Data.OleDb.OleDbParameter(name, System.Data.OleDb.OleDbType.Double);
        }
        public IDataParameter CreateParameterDate(string name)
        {
            return new System.Data.OleDb.OleDbParameter(name, System.Data.OleDb.OleDbType.Date);
        }
        public IDataParameter CreateParameterDate(string name, int size)
        {
            return new System.Data.OleDb.OleDbParameter(name, System.Data.OleDb.OleDbType.Date);
        }
        public IDataParameter CreateParameterBool(string name)
        {
            return new System.Data.OleDb.OleDbParameter(name, System.Data.OleDb.OleDbType.Boolean);
        }
        public IDataParameter CreateParameterBool(string name, int size)
        {
            return new System.Data.OleDb.OleDbParameter(name, System.Data.OleDb.OleDbType.Boolean);
        }
        public IDataParameter CreateParameterBlob(string name)
        {
            return new System.Data.OleDb.OleDbParameter(name, System.Data.OleDb.OleDbType.Binary);
        }
        public IDataParameter CreateParameterBlob(string name, int size)
        {
            return new System.Data.OleDb.OleDbParameter(name, System.Data.OleDb.OleDbType.Binary);
        }
        public IDataParameter CreateParameterGeometry(string name)
        {
            return null;
        }
        public IDataParameter CreateParameterGeometry(string name, int size)
        {
            return null;
        }
        #endregion

        #region progressbar Event
        /// <summary>
        /// Kept private and reachable only through the explicit IDataProvider.OnProgressChanged
        /// implementation below.
        /// </summary>
        private event System.ComponentModel.ProgressChangedEventHandler ProgressChanged;

        /// <summary>
        /// The null test skips raising the event when no handler is attached.
        /// </summary>
        private void RaiseProgressChanged(int progressPercentage)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(this, new System.ComponentModel.ProgressChangedEventArgs(progressPercentage, null));
            }

        }
        /// <summary>
        /// An explicit implementation: handlers can be attached only through an IDataProvider
        /// reference, not through the DataProvider type directly.
        /// </summary>
        event System.ComponentModel.ProgressChangedEventHandler IDataProvider.OnProgressChanged
        {
            add { ProgressChanged += value; }
            remove { ProgressChanged -= value; }
        }
        #endregion

        #region Import
        public string GetKeyColumn(string tableName)
        {
            return null;
        }
        public bool ImportGeoDataReader(IGeoDataReader input, int recordCount, GeoTable table, string keyColumn, bool drop, bool createIndex, bool truncate)
        {
            return true;
        }
        public bool ImportDataReader(IDataReader input, int recordCount, string tableName, string keyColumn, bool drop, bool createIndex, bool truncate)
        {
            return true;
        }
        #endregion
    }
}
