/*
 * Maps attributed classes onto tables and runs their SQL through one OgcConnection; it also serves
 * that connection's WMS layers as raster readers and as a layer list. Every command comes from
 * CreateCommand, which goes through Connection, so a connection that is not open gets a reconnect
 * attempt before each command. Reads first run a "WHERE 1=2" probe to learn the column layout for
 * MapperHelper. They then build SELECT text from the table attribute, plus filter and order
 * objects translated by FilterElementToSQL, FilterGroupToSQL, FilterGroupsToSQL and
 * OrderGroupToSQL. Update and Delete put a positional "?" marker for the key at the end of their
 * SQL and bind it last, while most execution errors are caught and turned into null readers, -1
 * counts or empty results.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Reflection;
using System.IO;
using it.Soldevia.FX.Attributes.DBAttribute;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.DAL.Filter;

namespace it.Soldevia.FX.DAL.WMS
{
    /// <summary>
    /// Classe che si occupa di gestire la connessione dati
    /// </summary>
    public class DataProvider : IDataProvider, IDisposable
    {
        #region --- Members ---
        /// <summary>
        /// Set only by the string constructor, or filled on the first read of ConnectionString;
        /// once it is non-empty it is never rebuilt.
        /// </summary>
        string mConnectionString;
        /// <summary>
        /// Stored for callers only; user, password, server and port play no part in the string used
        /// to connect.
        /// </summary>
        string mConnectionUser;
        string mConnectionPassword;
        string mConnectionDB;
        string mConnectionServer;
        string mConnectionPort;
        /// <summary>
        /// Read and written only through LastError; ConnectDB returns its message instead of
        /// storing it here.
        /// </summary>
        string mLastError;
        /// <summary>
        /// Dialect helpers used when filters are turned into SQL: ToDate for date literals and
        /// ToUpper for case-insensitive comparisons. Both constructors set a FunctionDB, and the
        /// Function property can replace it.
        /// </summary>
        IFunctionDB mFunction;
        /// <summary>
        /// The one connection behind every command. It stays null until ConnectDB first runs. Close
        /// and Dispose keep the reference, so IsConnect then reports false through its state and
        /// ConnectDB creates a new object.
        /// </summary>
        OgcConnection cnn;
        /// <summary>
        /// Positional marker used in the UPDATE and DELETE key conditions and passed to
        /// BuildListFieldPrameter. Because the marker carries no name, values bind by position, so
        /// the key parameter is always added after the field parameters, matching its place at the
        /// end of the SQL text.
        /// </summary>
        string mParameterSign = "?";
        /// <summary>
        /// Wildcard placed around literals by the Like, LikeStart and LikeEnd operators in
        /// FilterElementToSQL; it is public, so callers can change it.
        /// </summary>
        public string StringJolly = "%";
        /// <summary>
        /// Shared mapper built with DBConversionAccess conversions; the reads, creates and updates
        /// use it, and the Mapper property can replace it.
        /// </summary>
        MapperHelper mapper = new MapperHelper(new DBConversionAccess());
        #endregion

        #region --- Constructor ---
        /// <summary>
        /// Opens nothing. The connection is made on first use of Connection, using
        /// ConnectionString, which here falls back to the ConnectionDB value.
        /// </summary>
        public DataProvider()
        {
            mFunction = new FunctionDB();
        }

        /// <summary>
        /// Connects at once but discards the error text ConnectDB returns. Construction therefore
        /// succeeds even when the connection could not be opened, and the next command tries again
        /// through Connection.
        /// </summary>
        public DataProvider(string connectionstring)
        {
            mConnectionString = connectionstring;
            ConnectDB();
            mFunction = new FunctionDB();
        }
        #endregion

        #region --- Connection ---
        /// <summary>
        /// Returns null when the connection is already open or opens successfully, otherwise the
        /// exception message. An open connection is left as it is, so repeated calls make no second
        /// connection.
        /// </summary>
        public string ConnectDB()
        {
            string errore = null;
            try
            {
                if (IsConnect())
                    return null;
                // Replaces any earlier connection object that is no longer open. The reference is
                // assigned before Open, so after a failed Open, cnn holds a connection that is not
                // open.
                cnn = new OgcConnection(); 
                cnn.ConnectionString = ConnectionString;
                cnn.Open();

            }
            catch (Exception ex)
            {
                errore = ex.Message;
            }
            return errore;
        }

        /// <summary>
        /// True only when a connection object exists and its state is exactly Open; Connecting,
        /// Broken and Closed all count as not connected.
        /// </summary>
        public bool IsConnect()
        {
            if (cnn == null) return false;
            if (!(cnn.State == ConnectionState.Open)) return false;
            return true;
        }

        /// <summary>
        /// The built string is the ConnectionDB value, unchanged.
        /// </summary>
        string BuildConnectionString()
        {
            return mConnectionDB;
        }
        #endregion

        #region --- Properties ---
        public string ConnectionString
        {
            get
            {
                // The result is cached in mConnectionString, so setting ConnectionDB after the
                // first non-empty read has no effect on later connections.
                if (String.IsNullOrEmpty(mConnectionString))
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

        public string LastError
        {
            get { return mLastError; }
            set { mLastError = value; }
        }

        public IFunctionDB Function
        {
            get { return mFunction; }
            set { mFunction = value; }
        }

        /// <summary>
        /// Tries to reconnect when the connection is not open but ignores the outcome. It can
        /// therefore return a connection that is still not open, or null if no connection object
        /// was ever created.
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

        public MapperHelper Mapper
        {
            get { return mapper; }
            set { mapper = value; }
        }

        #endregion

        #region --- Query ---
        /// <summary>
        /// Going through Connection gives every command a reconnect attempt first.
        /// </summary>
        public IDbCommand CreateCommand()
        {
            return this.Connection.CreateCommand();
        }

        public IDataReader ExecuteReaderSchema(string CommandText)
        {
            // The cast requires the connection to hand out OleDbCommand objects; anything else
            // throws InvalidCastException here, outside the try block below.
            OleDbCommand cmd = (OleDbCommand)CreateCommand();
            cmd.CommandText = CommandText;
            IDataReader rd;
            try
            {
                // SchemaOnly with KeyInfo returns column metadata, including key information,
                // without fetching rows; GenerateClass and VerifyAssembly read the schema from
                // this reader.
                rd = cmd.ExecuteReader(CommandBehavior.SchemaOnly | CommandBehavior.KeyInfo);
            }
            catch
            {
                // Any failure gives null, so callers must check before using the reader.
                rd = null;
            }
            return rd;
        }

        /// <summary>
        /// Builds a command from the text and delegates to the command overload, so it shares that
        /// overload's null-on-failure rule. The caller owns the returned reader and must close it.
        /// </summary>
        public IDataReader ExecuteReader(string CommandText)
        {
            OleDbCommand cmd = (OleDbCommand)CreateCommand();
            cmd.CommandText = CommandText;
            return ExecuteReader(cmd);
        }

        public IDataReader ExecuteReader(IDbCommand cmd)
        {
            IDataReader rd;
            try
            {
                rd = cmd.ExecuteReader();
            }
            catch
            {
                // Any exception, from bad SQL to a lost connection, becomes null; the exception
                // itself is not kept anywhere.
                rd = null;
            }
            return rd;
        }

        public int ExecuteNonQuery(string CommandText)
        {
            OleDbCommand cmd = (OleDbCommand)CreateCommand();
            cmd.CommandText = CommandText;
            return ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Returns the affected row count, or -1 for any exception. ADO.NET also returns -1 for
        /// statements other than UPDATE, INSERT and DELETE, so -1 alone does not signal failure.
        /// </summary>
        public int ExecuteNonQuery(IDbCommand cmd)
        {
            int numero;
            try
            {
                numero = cmd.ExecuteNonQuery();
            }
            catch
            {
                numero = -1;
            }
            return numero;
        }

        public void ExecuteSqlFile(Stream file)
        {
        }

        public Dictionary<string, string> GetTableColumnComment(string tablename)
        {
            return null;
        }
        #endregion

        #region --- Close ---
        /// <summary>
        /// Closes and disposes only an open connection. The reference is kept, and the next
        /// Connection or ConnectDB call builds a fresh connection object.
        /// </summary>
        public void Close()
        {
            if (IsConnect())
            {
                cnn.Close();
                cnn.Dispose();
            }
        }
        #endregion

        #region --- Create Parameter ---
        /// <summary>
        /// Picks the OleDbType by exact type equality, so derived types and nullable types such as
        /// int? fall through to Variant. Both byte[] and System.Drawing.Image become Binary
        /// parameters.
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
                return new OleDbParameter(name, OleDbType.Variant);
        }

        /// <summary>
        /// Same type mapping as the unsized overload; of the helpers it calls, only the string one
        /// passes size on to OleDbParameter.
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
                return new OleDbParameter(name, OleDbType.Variant);
        }

        public IDataParameter CreateParameterString(string name)
        {
            return new OleDbParameter(name, OleDbType.VarChar);
        }

        public IDataParameter CreateParameterString(string name, int size)
        {
            // For a VarChar parameter, size sets the maximum length in characters.
            return new OleDbParameter(name, OleDbType.VarChar, size);
        }

        public IDataParameter CreateParameterInt32(string name)
        {
            return new OleDbParameter(name, OleDbType.Integer);
        }

        public IDataParameter CreateParameterInt32(string name, int size)
        {
            return new OleDbParameter(name, OleDbType.Integer);
        }

        public IDataParameter CreateParameterDouble(string name)
        {
            return new OleDbParameter(name, OleDbType.Double);
        }

        public IDataParameter CreateParameterDouble(string name, int size)
        {
            return new OleDbParameter(name, OleDbType.Double);
        }

        public IDataParameter CreateParameterDate(string name)
        {
            return new OleDbParameter(name, OleDbType.Date);
        }

        public IDataParameter CreateParameterDate(string name, int size)
        {
            return new OleDbParameter(name, OleDbType.Date);
        }

        public IDataParameter CreateParameterBool(string name)
        {
            return new OleDbParameter(name, OleDbType.Boolean);
        }

        public IDataParameter CreateParameterBool(string name, int size)
        {
            return new OleDbParameter(name, OleDbType.Boolean);
        }

        public IDataParameter CreateParameterBlob(string name)
        {
            return new OleDbParameter(name, OleDbType.Binary);
        }

        public IDataParameter CreateParameterBlob(string name, int size)
        {
            return new OleDbParameter(name, OleDbType.Binary);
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

        #region --- Find Object ---
        /// <summary>
        /// Every FindObject overload ends in the four-argument version with dbt, item, type and
        /// createID. Those without createID pass false, so they only test for the row and never
        /// assign a key.
        /// </summary>
        public bool FindObject(object item, Type type)
        {
            return FindObject(null, item, type, false);
        }

        public bool FindObject(DBTableAttribute dbt, object item, Type type)
        {
            return FindObject(dbt, item, type, false);
        }

        public bool FindObject<T>(T item) where T : class
        {
            return FindObject(item, false);
        }

        public bool FindObject<T>(DBTableAttribute dbt, T item)
            where T : class
        {
            return FindObject(dbt, item, false);
        }

        public bool FindObject<T>(T item, bool createID) where T : class
        {
            Type type = typeof(T);
            return FindObject(null, item, type, createID);
        }

        public bool FindObject<T>(DBTableAttribute dbt, T item, bool createID)
            where T : class
        {
            Type type = typeof(T);
            return FindObject(dbt, item, type, createID);
        }

        public bool FindObject(object item, Type type, bool createID)
        {
            return FindObject(null, item, type, createID);
        }

        /// <summary>
        /// Decides whether the item already has a row and, with createID, gives a keyless item a
        /// key. The generator type on the table attribute picks how the key is read and what counts
        /// as missing. Create relies on the answer: true sends the item to Update, false to INSERT.
        /// </summary>
        public bool FindObject(DBTableAttribute dbt, object item, Type type, bool createID)
        {
            // Without an explicit attribute, the table mapping comes from the type; a type without
            // one is reported as not found.
            if (dbt == null) dbt = MapperHelper.GetTableAttribute(type);
            if (dbt == null) return false;
            PropertyInfo pi_id = MapperHelper.GetID_Property(type, dbt.FieldKey);
            object id = null;
            // HiLo: an int key of 0 means no key yet, so the object counts as not stored, and no
            // key is generated here even with createID.
            if (dbt.GeneratorType == FieldKeyGeneratorType.HiLo)
            {
                // The cast requires the key property to be an int; another type throws
                // InvalidCastException.
                int i = (int)pi_id.GetValue(item, null);
                if (i == 0)
                {
                    return false;
                }
                id = i;
            }
            else if (dbt.GeneratorType == FieldKeyGeneratorType.Increment)
            {
                // Increment: a key of 0 counts as not stored. With createID, the generated value
                // is parsed with Convert.ToInt32 and written to the item before returning false,
                // so Create then inserts the row with that key.
                int i = (int)pi_id.GetValue(item, null);
                if (i == 0)
                {
                    if (createID)
                        pi_id.SetValue(item, Convert.ToInt32(IdGenerator.Generate(item, dbt, this)), null);
                    return false;
                }
                id = i;
            }
            else if (dbt.GeneratorType == FieldKeyGeneratorType.UUID)
            {
                // UUID: never queries the table and always returns false, so Create always
                // inserts. With createID a new key is generated, and for an int key property the
                // generated string is first parsed with Convert.ToInt32.
                if (createID)
                {
                    string i = IdGenerator.Generate(item, dbt, this);
                    if (pi_id.PropertyType == typeof(int))
                    {
                        int i2 = Convert.ToInt32(i);
                        pi_id.SetValue(item, i2, null);
                    }
                    else
                    {
                        pi_id.SetValue(item, IdGenerator.Generate(item, dbt, this), null);
                    }
                }
                return false;
            }
            else
            {
                // Any other generator reads the key as a string, and null means not stored; with
                // createID the generated string is written into the property.
                string s = (string)pi_id.GetValue(item, null);
                if (s == null)
                {
                    if (createID)
                        pi_id.SetValue(item, IdGenerator.Generate(item, dbt, this), null);
                    return false;
                }
                id = s;
            }
            // An existing key is compared as a quoted string, so key 7 becomes WHERE KEY='7'.
            return FindObject(dbt, id.ToString());
        }

        /// <summary>
        /// True when at least one row has this key value. Quotes in the id are doubled by
        /// EscapeSqlValue, so O'Neil is sent as 'O''Neil'.
        /// </summary>
        public bool FindObject(DBTableAttribute dbt, string id)
        {
            string sql = "SELECT " + dbt.FieldKey + " FROM " + dbt.TableName + " WHERE " + dbt.FieldKey + "='" + EscapeSqlValue(id) + "'";
            IDataReader reader = ExecuteReader(sql);
            bool ret = reader.Read();
            reader.Close();
            return ret;
        }

        /// <summary>
        /// Accepts the filter with or without a leading WHERE. "  where X=1" is trimmed and
        /// appended as is, giving SELECT COUNT(*) FROM T where X=1, while "X=1" gets WHERE added in
        /// front.
        /// </summary>
        public int GetCountRecordTable(string tableName, string filterSql)
        {
            string sql = "SELECT COUNT(*) FROM " + tableName;
            if (!string.IsNullOrEmpty(filterSql))
            {
                filterSql = filterSql.Trim();
                if (filterSql.ToUpper().StartsWith("WHERE"))
                    sql = sql + " " + filterSql;

                else
                    sql = sql + " WHERE " + filterSql;
            }
            IDbCommand cmd = CreateCommand();
            cmd.CommandText = sql;
            try
            {
                // Any exception, including the unboxing cast when the provider's scalar is not a
                // boxed int, falls through to 0, so 0 also covers failures.
                return (int)cmd.ExecuteScalar();
            }
            catch { }
            return 0;
        }

        /// <summary>
        /// The condition 1=2 is never true, so the query returns no rows while the reader still
        /// exposes every column name in table order. A failed query yields an empty list.
        /// </summary>
        public List<string> GetListColumnTable(string tableName, bool excludeGeometry)
        {
            List<string> ret = new List<string>();
            IDataReader reader = ExecuteReader("select * from " + tableName + " where 1=2");

            if (reader != null)
            {
                for (int i = 0; i < reader.FieldCount; i++ )
                    ret.Add(reader.GetName(i));
                reader.Close();
            }
            return ret;
        }
        #endregion

        #region --- Read ---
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
        /// Builds and runs a single-object query for a type known only at run time and maps the
        /// first matching row. Null comes back when the type has no table attribute or nothing
        /// matches.
        /// </summary>
        public IDalItem ReadInternal(Type itemType, object filter, CascadeType cascade, bool loadBlob)
        {
            DBTableAttribute dbt = MapperHelper.GetTableAttribute(itemType);
            if (dbt == null)
                return null;
            string sql;
            // The probe returns no rows but gives GenerateMapProperty the table's column layout;
            // it is closed before the real query runs.
            OleDbDataReader rdemp = (OleDbDataReader)this.ExecuteReader("SELECT * FROM " + dbt.TableName + " WHERE 1=2"); ;
            List<MapProperty> mapper = Mapper.GenerateMapProperty(itemType, rdemp, this, loadBlob);
            rdemp.Close();
            if (loadBlob)
                sql = "SELECT * FROM ";
            else
            {
                // Without blobs, the select list is limited to the mapped columns the probe found,
                // as GetListFieldSQL builds it.
                sql = "SELECT " + this.GetListFieldSQL(mapper) + " FROM ";
            }
            sql = sql + dbt.TableName + " ";

            // A null filter, or one of any other type, leaves filterSql null, so no WHERE is added
            // and the whole table is queried.
            string filterSql = null;
            if (filter is FilterElement)
                filterSql = this.FilterElementToSQL((FilterElement)filter);
            if (filter is FilterGroup)
                filterSql = this.FilterGroupToSQL((FilterGroup)filter);
            if (filter is FilterGroups)
                filterSql = this.FilterGroupsToSQL((FilterGroups)filter);
            if (filterSql != null)
            {
                // A translated filter may already carry its own WHERE keyword, so the keyword is
                // added only when missing; the trim keeps leading spaces from affecting the check.
                if (filterSql.Trim().ToUpper().StartsWith("WHERE"))
                    sql = sql + filterSql + " ";
                else
                    sql = sql + "WHERE " + filterSql + " ";
            }
            IDbCommand cmd = CreateCommand();
            cmd.CommandText = sql;

            return (IDalItem)this.ReadSQL(cmd, itemType, mapper, CascadeType.SaveBuffer, true);
        }
        #endregion

        #region--- Read By ID ---
        /// <summary>
        /// Shortcut that reads with SaveBuffer cascade and blobs loaded.
        /// </summary>
        public T Read<T>(string id) where T : class
        {
            return Read<T>(id, CascadeType.SaveBuffer, true);
        }

        /// <summary>
        /// Key lookup for a run-time type. It always selects every column, with blobs mapped, and
        /// compares the key as a quoted string with quotes doubled, so id A'1 gives WHERE
        /// KEY='A''1'.
        /// </summary>
        public IDalItem Read(Type itemType, string id)
        {
            DBTableAttribute dbt = MapperHelper.GetTableAttribute(itemType);
            if (dbt == null)
                return null;
            string sql;
            OleDbDataReader rdemp = (OleDbDataReader)this.ExecuteReader("SELECT * FROM " + dbt.TableName + " WHERE 1=2"); ;
            List<MapProperty> mapper = Mapper.GenerateMapProperty(itemType, rdemp, this, true);
            rdemp.Close();
            sql = "SELECT * FROM ";
            IDbCommand cmd = CreateCommand();
            sql = sql + dbt.TableName + " WHERE " + dbt.FieldKey + "='" + EscapeSqlValue(id) + "'";
            cmd.CommandText = sql;
            return (IDalItem)ReadSQL(cmd, itemType, mapper, CascadeType.SaveBuffer, true);
        }

        public T Read<T>(string id, CascadeType cascade, bool loadBlob) where T : class
        {
            return Read<T>(null, id, cascade, true);
        }

        /// <summary>
        /// Returns default(T), which is null for these reference types, when neither dbt nor T
        /// supplies a table attribute. Otherwise it maps the first row whose key equals id.
        /// </summary>
        public T Read<T>(DBTableAttribute dbt, string id, CascadeType cascade, bool loadBlob)
            where T : class
        {
            string sql;

            Type itemType = typeof(T);
            if (dbt == null)
                dbt = MapperHelper.GetTableAttribute(itemType);
            if (dbt == null)
                return default(T);

            OleDbDataReader rdemp = (OleDbDataReader)this.ExecuteReader("SELECT * FROM " + dbt.TableName + " WHERE 1=2"); ;
            List<MapProperty> mapper = Mapper.GenerateMapProperty(typeof(T), rdemp, this, loadBlob);
            rdemp.Close();

            if (loadBlob)
                sql = "SELECT * FROM ";
            else
            {
                sql = "SELECT " + this.GetListFieldSQL(mapper) + " FROM ";
            }
            // For table ITEMS, key ID and id "5" with blobs loaded, this produces SELECT * FROM
            // ITEMS WHERE ID='5'.
            sql = sql + dbt.TableName + " WHERE " + dbt.FieldKey + "='" + EscapeSqlValue(id) + "'";

            return ReadSQL<T>(sql, mapper, cascade, loadBlob);
        }

        /// <summary>
        /// The filter overloads without dbt pass null, so the table mapping is taken from T.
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
        #endregion

        #region --- Read Internal ---
        /// <summary>
        /// Generic form of ReadInternal with the same probe, select list and WHERE handling, but
        /// cascade and loadBlob are passed on. Without an ORDER BY, the row chosen when several
        /// match is whatever the database returns first.
        /// </summary>
        public T ReadInternal<T>(DBTableAttribute dbt, object filter, CascadeType cascade, bool loadBlob) where T : class
        {
            string sql;

            Type itemType = typeof(T);
            if (dbt == null)
                dbt = MapperHelper.GetTableAttribute(itemType);
            if (dbt == null)
                return default(T);

            OleDbDataReader rdemp = (OleDbDataReader)this.ExecuteReader("SELECT * FROM " + dbt.TableName + " WHERE 1=2"); ;
            List<MapProperty> mapper = Mapper.GenerateMapProperty(typeof(T), rdemp, this, loadBlob);
            rdemp.Close();

            if (loadBlob)
                sql = "SELECT * FROM ";
            else
            {
                sql = "SELECT " + this.GetListFieldSQL(mapper) + " FROM ";
            }
            sql = sql + dbt.TableName + " ";

            string filterSql = null;
            if (filter is FilterElement)
                filterSql = this.FilterElementToSQL((FilterElement)filter);
            if (filter is FilterGroup)
                filterSql = this.FilterGroupToSQL((FilterGroup)filter);
            if (filter is FilterGroups)
                filterSql = this.FilterGroupsToSQL((FilterGroups)filter);
            if (filterSql != null)
            {
                if (filterSql.Trim().ToUpper().StartsWith("WHERE"))
                    sql = sql + filterSql + " ";
                else
                    sql = sql + "WHERE " + filterSql + " ";
            }
            return ReadSQL<T>(sql, mapper, cascade, loadBlob);
        }

        /// <summary>
        /// Runs the query and maps only the first row; a failed query or an empty result gives
        /// default(T). When no mapping is supplied, one is generated from the result reader itself.
        /// </summary>
        public T ReadSQL<T>(string sql, List<MapProperty> mapper, CascadeType cascade, bool loadBlob) where T : class
        {
            IDataReader rd;
            rd = ExecuteReader(sql);
            if (rd == null)
                return default(T);

            if (mapper == null)
                mapper = Mapper.GenerateMapProperty(typeof(T), rd, this, loadBlob);

            T item = default(T);
            // Looked up by name; when T has a RegisterEdit property, the loaded item gets it set
            // to true.
            PropertyInfo pi_item_RegisterEdit = MapperHelper.GetPropertyInfo<T>("RegisterEdit");
            if (rd.Read())
            {
                // With cascade enabled, the mapper receives this provider, the cascade mode and
                // loadBlob; with Disabled, only the row and the mapping are used.
                if (cascade != CascadeType.Disabled)
                    item = Mapper.ReadItemFromReader<T>(rd, mapper, this, cascade, loadBlob);
                else
                    item = Mapper.ReadItemFromReader<T>(rd, mapper);
                if (pi_item_RegisterEdit != null)
                    pi_item_RegisterEdit.SetValue(item, true, null);
            }
            rd.Close();
            return item;
        }

        /// <summary>
        /// Object-typed counterpart of ReadSQL&lt;T&gt; for a prepared command; unlike the generic
        /// form, it does not touch RegisterEdit.
        /// </summary>
        public object ReadSQL(IDbCommand cmd, Type type, List<MapProperty> mapper, CascadeType cascade, bool loadBlob)
        {
            IDataReader rd;
            rd = ExecuteReader(cmd);
            if (mapper == null)
                mapper = Mapper.GenerateMapProperty(type, rd, this, loadBlob);

            object item = null;
            if (rd == null)
                return item;
            if (rd.Read())
            {
                if (cascade != CascadeType.Disabled)
                    item = Mapper.ReadItemFromReader(rd, type, mapper, this, cascade, loadBlob);
                else
                    item = Mapper.ReadItemFromReader(rd, type, mapper);

            }
            rd.Close();
            return item;
        }
        #endregion

        #region --- Read List ---
        /// <summary>
        /// Each ReadList overload ends in ReadListInternal(Type, ...), which adds rows to items and
        /// returns the SQL text that was run.
        /// </summary>
        public string ReadList<T>(IList items, CascadeType cascade, bool loadBlob) where T : class
        {
            return ReadListInternal<T>(null, items, (object)null, (OrderGroup)null, cascade, loadBlob);
        }

        public string ReadList<T>(IList items, OrderGroup order, CascadeType cascade, bool loadBlob) where T : class
        {
            return ReadListInternal<T>(null, items, (object)null, order, cascade, loadBlob);
        }

        public string ReadList<T>(IList items, FilterElement filter, CascadeType cascade, bool loadBlob) where T : class
        {
            return ReadList<T>(items, filter, null, cascade, loadBlob);
        }

        public string ReadList<T>(IList items, FilterGroup filter, CascadeType cascade, bool loadBlob)where T : class
        {
            return ReadList<T>(items, filter, null, cascade, loadBlob);
        }

        public string ReadList<T>(IList items, FilterGroups filter, CascadeType cascade, bool loadBlob)where T : class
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

        string ReadListInternal<T>(DBTableAttribute dbt, IList items, object filter, OrderGroup order, CascadeType cascade, bool loadBlob) where T : class
        {
            Type itemType = typeof(T);
            return ReadListInternal(itemType, dbt, items, filter, order, cascade, loadBlob);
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
        /// Returns "" when the type has no table attribute. Otherwise it appends every matching row
        /// to items, keeping existing entries, and returns the SQL it built.
        /// </summary>
        string ReadListInternal(Type type, DBTableAttribute dbt, IList items, object filter, OrderGroup order, CascadeType cascade, bool loadBlob)
        {
            if (dbt == null)
                dbt = MapperHelper.GetTableAttribute(type);
            if (dbt == null)
                return "";
            string sql;
            OleDbDataReader rdemp = (OleDbDataReader)this.ExecuteReader("SELECT * FROM " + dbt.TableName + " WHERE 1=2"); ;
            // This mapping only feeds the select list; ReadSQL is given null and builds its own
            // mapping from the result reader.
            List<MapProperty> mapper = Mapper.GenerateMapProperty(type, rdemp, this, loadBlob);
            if (rdemp != null)
                rdemp.Close();

            if (!loadBlob)
                sql = "SELECT * FROM ";
            else
            {
                sql = "SELECT " + this.GetListFieldSQL(mapper) + " FROM ";
            }
            sql = sql + dbt.TableName + " ";

            string filterSql = null;
            if (filter is FilterElement)
                filterSql = this.FilterElementToSQL((FilterElement)filter);
            if (filter is FilterGroup)
                filterSql = this.FilterGroupToSQL((FilterGroup)filter);
            if (filter is FilterGroups)
                filterSql = this.FilterGroupsToSQL((FilterGroups)filter);
            // Null when the order group is null or empty, so no ORDER BY is added. Name ascending
            // then Id descending gives NAME  ASC, ID DESC, appended as ORDER BY NAME  ASC, ID
            // DESC.
            string orderSql = this.OrderGroupToSQL(order);
            if (filterSql != null)
            {
                if (filterSql.Trim().ToUpper().StartsWith("WHERE"))
                    sql = sql + filterSql + " ";
                else
                    sql = sql + "WHERE " + filterSql + " ";
            }
            if (orderSql != null)
            {
                if (orderSql.Trim().ToUpper().StartsWith("ORDER BY"))
                    sql = sql + orderSql;
                else
                    sql = sql + "ORDER BY " + orderSql;
            }
            this.ReadSQL(items, type, sql, null, cascade, loadBlob);
            return sql;
        }

        /// <summary>
        /// Appends to items without clearing it. With cascade enabled, each item is mapped with
        /// this provider and gets RegisterEdit set; with Disabled, the whole reader goes to
        /// ReadItemsFromReader in one call.
        /// </summary>
        public void ReadSQL(IList items, Type type, string sql, List<MapProperty> mapper, CascadeType cascade, bool loadBlob)
        {
            IDataReader rd;
            rd = ExecuteReader(sql);
            if (mapper == null)
                mapper = Mapper.GenerateMapProperty(type, rd, this, loadBlob);

            if (cascade != CascadeType.Disabled)
            {
                // A failed query leaves items unchanged.
                if (rd == null)
                    return;
                PropertyInfo pi_item_RegisterEdit = MapperHelper.GetPropertyInfo(type, "RegisterEdit");
                while (rd.Read())
                {
                    object item = Mapper.ReadItemFromReader(rd, type, mapper, this, cascade, loadBlob);
                    if (pi_item_RegisterEdit != null)
                        pi_item_RegisterEdit.SetValue(item, true, null);
                    items.Add(item);
                }
            }
            else
                Mapper.ReadItemsFromReader(rd, type, mapper, items);
            if (rd != null)
                rd.Close();
        }

        /// <summary>
        /// Generic twin of the method above, with the RegisterEdit lookup made on T.
        /// </summary>
        public void ReadSQL<T>(IList items, string sql, List<MapProperty> mapper, CascadeType cascade, bool loadBlob) where T : class
        {
            IDataReader rd;
            rd = ExecuteReader(sql);
            if (mapper == null)
                mapper = Mapper.GenerateMapProperty(typeof(T), rd, this, loadBlob);

            if (cascade != CascadeType.Disabled)
            {
                if (rd == null)
                    return;
                PropertyInfo pi_item_RegisterEdit = MapperHelper.GetPropertyInfo<T>("RegisterEdit");
                while (rd.Read())
                {
                    T item = Mapper.ReadItemFromReader<T>(rd, mapper, this, cascade, loadBlob);
                    if (pi_item_RegisterEdit != null)
                        pi_item_RegisterEdit.SetValue(item, true, null);
                    items.Add(item);
                }
            }
            else
                Mapper.ReadItemsFromReader<T>(rd, mapper, items);
            if (rd != null)
                rd.Close();
        }

        /// <summary>
        /// Command-based list read; unlike the string-based forms, it sets RegisterEdit in both
        /// cascade modes.
        /// </summary>
        public void ReadSQL(IList items, IDbCommand cmd, Type type, List<MapProperty> mapper, CascadeType cascade, bool loadBlob)
        {
            IDataReader rd;
            rd = ExecuteReader(cmd);
            if (mapper == null)
                mapper = Mapper.GenerateMapProperty(type, rd, this, loadBlob);

            PropertyInfo pi_item_RegisterEdit = MapperHelper.GetPropertyInfo(type, "RegisterEdit");
            while (rd.Read())
            {
                object item = null;
                if (cascade != CascadeType.Disabled)
                    item = Mapper.ReadItemFromReader(rd, type, mapper, this, cascade, loadBlob);
                else
                    item = Mapper.ReadItemFromReader(rd, type, mapper);
                if (pi_item_RegisterEdit != null)
                    pi_item_RegisterEdit.SetValue(item, true, null);
                items.Add(item);
            }
            rd.Close();
        }
        #endregion

        #region --- Read Aggregated Function ---
        /// <summary>
        /// The aggregate overloads all end in ReadAggregatedFunctionInternal(Type, ...); nullValue
        /// is what comes back when the aggregate itself is NULL.
        /// </summary>
        public object ReadAggregatedFunction<T>(AggregateFunctionType function, PropertyInfo property, object nullValue)
            where T : class
        {
            return ReadAggregatedFunctionInternal<T>(function, property, nullValue, null);
        }

        public object ReadAggregatedFunction<T>(AggregateFunctionType function, PropertyInfo property, object nullValue, FilterGroup filter)
            where T : class
        {
            return ReadAggregatedFunctionInternal<T>(function, property, nullValue, filter);
        }

        public object ReadAggregatedFunction<T>(AggregateFunctionType function, PropertyInfo property, object nullValue, FilterGroups filter)
            where T : class
        {
            return ReadAggregatedFunctionInternal<T>(function, property, nullValue, filter);
        }

        public object ReadAggregatedFunction<T>(AggregateFunctionType function, PropertyInfo property, object nullValue, FilterElement filter)
            where T : class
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

        object ReadAggregatedFunctionInternal<T>(AggregateFunctionType function, PropertyInfo property, object nullValue, object filter)
            where T : class
        {
            Type itemType = typeof(T);
            return ReadAggregatedFunctionInternal(itemType, function, property, nullValue, filter);
        }

        /// <summary>
        /// Builds SELECT FUNC(FIELD) FROM TABLE with an optional WHERE and returns the single
        /// value. A Sum over AMOUNT with no matching rows gives SQL NULL, so nullValue is returned;
        /// a failed query, or an exception while reading, gives null instead.
        /// </summary>
        object ReadAggregatedFunctionInternal(Type type, AggregateFunctionType function, PropertyInfo property, object nullValue, object filter)
        {
            string sql;
            DBTableAttribute dbt = MapperHelper.GetTableAttribute(type);
            if (dbt == null)
                return null;
            OleDbDataReader rdemp = (OleDbDataReader)this.ExecuteReader("SELECT * FROM " + dbt.TableName + " WHERE 1=2"); ;
            if (rdemp != null)
                rdemp.Close();
            // The column name comes from the property's DBFieldAttribute, so the property must
            // carry one.
            sql = "SELECT " + this.GetAggregationFieldSQL(function, MapperHelper.GetFieldAttribute(property).FieldName) + " FROM ";
            sql = sql + dbt.TableName + " ";

            string filterSql = null;
            if (filter is FilterElement)
                filterSql = this.FilterElementToSQL((FilterElement)filter);
            if (filter is FilterGroup)
                filterSql = this.FilterGroupToSQL((FilterGroup)filter);
            if (filter is FilterGroups)
                filterSql = this.FilterGroupsToSQL((FilterGroups)filter);
            if (filterSql != null)
            {
                if (filterSql.Trim().ToUpper().StartsWith("WHERE"))
                    sql = sql + filterSql + " ";
                else
                    sql = sql + "WHERE " + filterSql + " ";
            }

            object result = null;
            // The probe variable is reused for the aggregate query.
            rdemp = (OleDbDataReader)this.ExecuteReader(sql);
            if (rdemp != null)
            {
                // An aggregate without GROUP BY yields exactly one row, so a single Read positions
                // on it.
                rdemp.Read();
                try
                {
                    if (!rdemp.IsDBNull(0))
                        result = rdemp.GetValue(0);
                    else
                        result = nullValue;
                    rdemp.Close();
                }
                catch
                {
                }
            }
            return result;
        }
        #endregion

        #region --- Read List Distinct Property ---
        /// <summary>
        /// Distinct overloads end in ReadListDistinctPropertyInternal(Type, ...), which appends
        /// each distinct non-null column value to items.
        /// </summary>
        public void ReadListDistinctProperty<T>(IList items, PropertyInfo property, OrderGroup order)
            where T : class
        {
            ReadListDistinctPropertyInternal<T>(items, property, null, order);
        }

        public void ReadListDistinctProperty<T>(IList items, PropertyInfo property, FilterGroups filter, OrderGroup order)
            where T : class
        {
            ReadListDistinctPropertyInternal<T>(items, property, filter, order);
        }

        public void ReadListDistinctProperty<T>(IList items, PropertyInfo property, FilterGroup filter, OrderGroup order)
            where T : class
        {
            ReadListDistinctPropertyInternal<T>(items, property, filter, order);
        }

        public void ReadListDistinctProperty<T>(IList items, PropertyInfo property, FilterElement filter, OrderGroup order)
            where T : class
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

        public  void ReadListDistinctProperty(IList items, Type type, PropertyInfo property, FilterElement filter, OrderGroup order)
        {
            ReadListDistinctPropertyInternal(type, items, property, filter, order);
        }

        void ReadListDistinctPropertyInternal<T>(IList items, PropertyInfo property, object filter, OrderGroup order)
            where T : class
        {
            Type itemType = typeof(T);
            ReadListDistinctPropertyInternal(itemType, items, property, filter, order);
        }

        /// <summary>
        /// Builds SELECT DISTINCT FIELD FROM TABLE with an optional WHERE and ORDER BY. Each value
        /// is converted to the property's type; NULLs and values whose conversion throws are
        /// skipped. Items is appended to, not cleared, and a type without a table attribute leaves
        /// it untouched.
        /// </summary>
        void ReadListDistinctPropertyInternal(Type type, IList items, PropertyInfo property, object filter, OrderGroup order)
        {
            string sql;
            DBTableAttribute dbt = MapperHelper.GetTableAttribute(type);
            if (dbt == null)
                return;
            sql = "SELECT DISTINCT " + MapperHelper.GetFieldAttribute(property).FieldName + " FROM ";
            sql = sql + dbt.TableName + " ";

            string filterSql = null;
            if (filter is FilterElement)
                filterSql = this.FilterElementToSQL((FilterElement)filter);
            if (filter is FilterGroup)
                filterSql = this.FilterGroupToSQL((FilterGroup)filter);
            if (filter is FilterGroups)
                filterSql = this.FilterGroupsToSQL((FilterGroups)filter);
            if (filterSql != null)
            {
                if (filterSql.Trim().ToUpper().StartsWith("WHERE"))
                    sql = sql + filterSql + " ";
                else
                    sql = sql + "WHERE " + filterSql + " ";
            }
            if (order != null)
                sql = sql + "ORDER BY " + this.OrderGroupToSQL(order);

            OleDbDataReader rd = (OleDbDataReader)ExecuteReader(sql);
            DBConversionAccess dbconv = new DBConversionAccess();

            if (rd != null)
            {
                while (rd.Read())
                {
                    try
                    {
                        if (!rd.IsDBNull(0))
                        {
                            // rd[0] is the one selected column, converted to match the property
                            // type.
                            items.Add(dbconv.ConvertValue(rd[0], property.PropertyType));
                        }
                    }
                    catch
                    {
                    }
                }
                rd.Close();
            }
        }
        #endregion

        #region --- OpenDataReader ---
        /// <summary>
        /// Uses the same WHERE handling as GetCountRecordTable; null means the query failed, and
        /// otherwise the caller must close the reader.
        /// </summary>
        public IDataReader OpenDataReader(string tableName, string filterSql)
        {
            string sql = "SELECT * FROM " + tableName;
            if (!string.IsNullOrEmpty(filterSql))
            {
                filterSql = filterSql.Trim();
                if (filterSql.ToUpper().StartsWith("WHERE"))
                    sql = sql + " " + filterSql;
                else
                    sql = sql + " WHERE " + filterSql;
            }
            return ExecuteReader(sql);
        }
        #endregion

        #region --- Create ---
        public void Create(object item, Type type)
        {
            Create(null, item, type);
        }

        /// <summary>
        /// Acts as an upsert. FindObject with createID true may first write a generated key into
        /// the item, and an existing row is then updated instead of inserted. Otherwise an INSERT
        /// listing the mapped columns is built with matching parameters and handed to WriteItem
        /// together with the item.
        /// </summary>
        public void Create(DBTableAttribute dbt, object item, Type type)
        {
            if (dbt == null) dbt = MapperHelper.GetTableAttribute(type);
            if (dbt == null) return;
            // This call can change the item's key property even when the method goes on to insert.
            if (FindObject(dbt, item, type, true))
            {
                Update(dbt, item, type);
                return;
            }
            IDbCommand cmd = this.CreateCommand();
            List<MapProperty> mpDb = Mapper.CreateDbParameter(type, this, cmd);
            string fields;
            string fieldParameter;
            MapperHelper.BuildListFieldPrameter(mpDb, out fields, out fieldParameter, this.mParameterSign, false, Mapper.UseParameterName);
            // With fields A and B, the text reads INSERT INTO T (A,B) VALUES(...) with one marker
            // per field, as produced by BuildListFieldPrameter.
            cmd.CommandText = "INSERT INTO " + dbt.TableName + " (" + fields + ") VALUES(" + fieldParameter + ")";
            Mapper.WriteItem(item, cmd, mpDb);
        }

        public void Create<T>(T item) where T : class
        {
            Create<T>(null, item);
        }

        /// <summary>
        /// Generic twin of the upsert above, resolving the table from T when dbt is null.
        /// </summary>
        public void Create<T>(DBTableAttribute dbt, T item) where T : class
        {
            Type type = typeof (T);
            if (dbt == null) dbt = MapperHelper.GetTableAttribute(type);
            if (dbt == null) return;
            if (FindObject<T>(dbt, item, true))
            {
                Update<T>(dbt, item);
                return;
            }
            IDbCommand cmd = this.CreateCommand();
            List<MapProperty> mpDb = Mapper.CreateDbParameter(type, this, cmd);
            string fields;
            string fieldParameter;
            MapperHelper.BuildListFieldPrameter(mpDb, out fields, out fieldParameter, this.mParameterSign, false, Mapper.UseParameterName);
            cmd.CommandText = "INSERT INTO " + dbt.TableName + " (" + fields + ") VALUES(" + fieldParameter + ")";
            Mapper.WriteItem((object)item, cmd, mpDb);
        }

        public void Create<T>(IList items) where T : class
        {
            Create<T>(null, items);
        }

        /// <summary>
        /// The INSERT command is built once and reused for every item not already stored. Items
        /// that are found go through Update&lt;T&gt;, which builds its own command, and a type
        /// without a table attribute does nothing.
        /// </summary>
        public void Create<T>(DBTableAttribute dbt, IList items) where T : class
        {
            Type type = typeof (T);
            if (dbt == null) dbt = MapperHelper.GetTableAttribute(type);
            if (dbt == null) return;
            IDbCommand cmd = this.CreateCommand();
            List<MapProperty> mpDb = Mapper.CreateDbParameter(type, this, cmd);
            string fields;
            string fieldParameter;
            MapperHelper.BuildListFieldPrameter(mpDb, out fields, out fieldParameter, this.mParameterSign, false, Mapper.UseParameterName);
            cmd.CommandText = "INSERT INTO " + dbt.TableName + " (" + fields + ") VALUES(" + fieldParameter + ")";
            foreach (T item in items)
            {
                if (this.FindObject<T>(dbt, item, true))
                {
                    this.Update<T>(dbt, item);
                    continue;
                }
                Mapper.WriteItem((object)item, cmd, mpDb);
            }
        }

        public void Create(IList items, Type type)
        {
            Create(null, items, type);
        }

        /// <summary>
        /// Same list upsert for a run-time type.
        /// </summary>
        public void Create(DBTableAttribute dbt, IList items, Type type)
        {
            if (dbt == null) dbt = MapperHelper.GetTableAttribute(type);
            if (dbt == null) return;
            IDbCommand cmd = this.CreateCommand();
            List<MapProperty> mpDb = Mapper.CreateDbParameter(type, this, cmd);
            string fields;
            string fieldParameter;
            MapperHelper.BuildListFieldPrameter(mpDb, out fields, out fieldParameter, this.mParameterSign, false, Mapper.UseParameterName);
            cmd.CommandText = "INSERT INTO " + dbt.TableName + " (" + fields + ") VALUES(" + fieldParameter + ")";
            foreach (object item in items)
            {
                if (FindObject(dbt, item, type, true))
                {
                    Update(dbt, item, type);
                    continue;
                }
                Mapper.WriteItem(item, cmd, mpDb);
            }
        }
        #endregion

        #region --- Update ---
        public void Update<T>(T item) where T : class
        {
            Type type = typeof(T);
            Update((object)item, type);
        }

        public void Update<T>(DBTableAttribute dbt, T item) where T : class
        {
            Type type = typeof(T);
            Update(dbt, (object)item, type);
        }

        public void Update<T>(List<PropertyInfo> fields, T item) where T : class
        {
            Type type = typeof(T);
            Update(null, fields, (object)item, type);
        }

        public void Update<T>(DBTableAttribute dbt, List<PropertyInfo> fields, T item) where T : class
        {
            Type type = typeof(T);
            Update(dbt, fields, (object)item, type);
        }

        /// <summary>
        /// A null or empty field list means a full update of every mapped column; otherwise only
        /// the listed properties are written. Items whose key is null are skipped without error.
        /// </summary>
        public void Update(DBTableAttribute dbt, List<PropertyInfo> fields, object item, Type type)
        {
            if (fields == null)
                this.Update(dbt, item, type);
            else if (fields.Count == 0)
                this.Update(dbt, item, type);
            else
            {
                if (dbt == null) dbt = MapperHelper.GetTableAttribute(type);
                if (dbt == null) return;
                PropertyInfo pi_id = MapperHelper.GetID_Property(type, dbt.FieldKey);
                if (pi_id == null) return;
                object idValue = pi_id.GetValue(item, null);
                string id = (idValue == null) ? null : idValue.ToString();
                if (id != null)
                {
                    IDbCommand cmd = this.CreateCommand();
                    List<MapProperty> mpDb = Mapper.CreateDbParameter(type, fields, this, cmd);
                    // The key is bound as a VarChar parameter holding the key's ToString text, so
                    // int 12 is sent as "12". It is added after the field parameters because the
                    // trailing marker in WHERE binds by position.
                    cmd.Parameters.Add(this.CreateParameterString(dbt.FieldKey));
                    ((IDataParameter)cmd.Parameters[cmd.Parameters.Count - 1]).Value = id;
                    cmd.CommandText = "UPDATE " + dbt.TableName + " SET " + MapperHelper.BuildListFieldForUpdate(mpDb, this.mParameterSign, false, Mapper.UseParameterName) + " WHERE " + dbt.FieldKey + "=" + this.mParameterSign;
                    Mapper.WriteItem(item, cmd, mpDb);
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
        /// Full update of one item: every mapped column is written and the row is matched by key,
        /// as in UPDATE ITEMS SET ... WHERE ID=?. A missing key property or a null key value makes
        /// it return without writing.
        /// </summary>
        public void Update(DBTableAttribute dbt, object item, Type type)
        {
            if (dbt == null) dbt = MapperHelper.GetTableAttribute(type);
            if (dbt == null) return;
            PropertyInfo pi_id = MapperHelper.GetID_Property(type, dbt.FieldKey);
            if (pi_id == null) return;
            object idValue = pi_id.GetValue(item, null);
            string id = (idValue == null) ? null : idValue.ToString();
            if (id != null)
            {
                IDbCommand cmd = this.CreateCommand();
                List<MapProperty> mpDb = Mapper.CreateDbParameter(type, this, cmd);
                cmd.Parameters.Add(this.CreateParameterString(dbt.FieldKey));
                ((IDataParameter)cmd.Parameters[cmd.Parameters.Count - 1]).Value = id;
                cmd.CommandText = "UPDATE " + dbt.TableName + " SET " + MapperHelper.BuildListFieldForUpdate(mpDb, this.mParameterSign, false, Mapper.UseParameterName) + " WHERE " + dbt.FieldKey + "=" + this.mParameterSign;
                Mapper.WriteItem(item, cmd, mpDb);
            }
        }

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
        /// One UPDATE command serves the whole list, and for each item only the key value is
        /// replaced before WriteItem. Items with a null key, or with an EditEntity property that is
        /// false, are skipped; EditEntity must be a bool, or the cast throws.
        /// </summary>
        public void Update(DBTableAttribute dbt, IList items, Type type)
        {
            if (dbt == null) dbt = MapperHelper.GetTableAttribute(type);
            if (dbt == null) return;
            PropertyInfo pi_id = MapperHelper.GetID_Property(type, dbt.FieldKey);
            PropertyInfo pi_EditEntity = MapperHelper.GetPropertyInfo(type, "EditEntity");
            if (pi_id == null) return;
            IDbCommand cmd = this.CreateCommand();
            List<MapProperty> mpDb = Mapper.CreateDbParameter(type, this, cmd);
            cmd.Parameters.Add(this.CreateParameterString(dbt.FieldKey));
            cmd.CommandText = "UPDATE " + dbt.TableName + " SET " + MapperHelper.BuildListFieldForUpdate(mpDb, this.mParameterSign, false, Mapper.UseParameterName) + " WHERE " + dbt.FieldKey + "=" + this.mParameterSign;
            foreach (object item in items)
            {
                bool editEntity = true;
                object idValue = pi_id.GetValue(item, null);
                string id = (idValue == null) ? null : idValue.ToString();
                if (pi_EditEntity != null)
                    editEntity = (bool)pi_EditEntity.GetValue(item, null);
                if ((id != null)&&(editEntity))
                {
                    ((IDataParameter)cmd.Parameters[cmd.Parameters.Count - 1]).Value = id;
                    Mapper.WriteItem(item, cmd, mpDb);
                }
            }
        }

        /// <summary>
        /// Like the list update above but, when fields is not null, limited to the given
        /// properties; an empty list is passed to CreateDbParameter as it is.
        /// </summary>
        public void Update(DBTableAttribute dbt, List<PropertyInfo> fields, IList items, Type type)
        {
            if (dbt == null) dbt = MapperHelper.GetTableAttribute(type);
            if (dbt == null) return;
            PropertyInfo pi_id = MapperHelper.GetID_Property(type, dbt.FieldKey);
            PropertyInfo pi_EditEntity = MapperHelper.GetPropertyInfo(type, "EditEntity");
            IDbCommand cmd = this.CreateCommand();
            List<MapProperty> mpDb;
            if (fields != null)
                mpDb = Mapper.CreateDbParameter(type, fields, this, cmd);
            else
                mpDb = Mapper.CreateDbParameter(type, this, cmd);
            cmd.Parameters.Add(this.CreateParameterString(dbt.FieldKey));
            cmd.CommandText = "UPDATE " + dbt.TableName + " SET " + MapperHelper.BuildListFieldForUpdate(mpDb, this.mParameterSign, false, Mapper.UseParameterName) + " WHERE " + dbt.FieldKey + "=" + this.mParameterSign;
            foreach (object item in items)
            {
                bool editEntity = true;
                object idValue = pi_id.GetValue(item, null);
                string id = (idValue == null) ? null : idValue.ToString();
                if (pi_EditEntity != null)
                    editEntity = (bool)pi_EditEntity.GetValue(item, null);
                if ((id != null) && (editEntity))
                {
                    ((IDataParameter)cmd.Parameters[cmd.Parameters.Count - 1]).Value = id;
                    Mapper.WriteItem(item, cmd, mpDb);
                }
            }
        }
        #endregion

        #region --- Delete ---
        public void Delete(string id, Type type)
        {
            Delete(null, id, type);
        }

        /// <summary>
        /// Deletes by key text for a run-time type: DELETE FROM T WHERE KEY=?, with the id bound as
        /// VarChar; a null id does nothing. MapperHelper.DeleteItem receives only the command here,
        /// not an item.
        /// </summary>
        public void Delete(DBTableAttribute dbt, string id, Type type)
        {
            if (dbt == null) dbt = MapperHelper.GetTableAttribute(type);
            if (dbt == null) return;
            PropertyInfo pi_id = MapperHelper.GetID_Property(type, dbt.FieldKey);
            IDbCommand cmd = this.CreateCommand();
            List<MapProperty> mpDbLink = MapperHelper.GenerateLinkMapProperty(type);
            cmd.Parameters.Add(this.CreateParameterString(dbt.FieldKey));
            cmd.CommandText = "DELETE FROM " + dbt.TableName + " WHERE " + dbt.FieldKey + "=" + this.mParameterSign;
            if (id != null)
            {
                ((IDataParameter)cmd.Parameters[cmd.Parameters.Count - 1]).Value = id;
                MapperHelper.DeleteItem(null, cmd);
            }
        }

        public void Delete<T>(T item) where T : class
        {
            Type type = typeof(T);
            Delete((object)item, type);
        }

        public void Delete<T>(DBTableAttribute dbt, T item) where T : class
        {
            Type type = typeof(T);
            Delete(dbt, (object)item, type);
        }

        public void Delete(object item, Type type)
        {
            Delete(null, item, type);
        }
        /// <summary>
        /// Reads the item's key and skips a null item or a null key; unlike the id overload,
        /// DeleteItem receives the item along with the command.
        /// </summary>
        public void Delete(DBTableAttribute dbt, object item, Type type)
        {
            if (dbt == null) dbt = MapperHelper.GetTableAttribute(type);
            if (dbt == null) return;
            PropertyInfo pi_id = MapperHelper.GetID_Property(type, dbt.FieldKey);
            IDbCommand cmd = this.CreateCommand();
            List<MapProperty> mpDbLink = MapperHelper.GenerateLinkMapProperty(type);
            cmd.Parameters.Add(this.CreateParameterString(dbt.FieldKey));
            cmd.CommandText = "DELETE FROM " + dbt.TableName + " WHERE " + dbt.FieldKey + "=" + this.mParameterSign;

            string id = null;
            if (item != null)
                id = (pi_id.GetValue(item, null) == null) ? null : pi_id.GetValue(item, null).ToString();
            if (id != null)
            {
                ((IDataParameter)cmd.Parameters[cmd.Parameters.Count - 1]).Value = id;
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
            DeleteList(null, items, type);
        }

        /// <summary>
        /// One DELETE command is reused; each item with a non-null key rebinds the trailing
        /// parameter and is passed to DeleteItem.
        /// </summary>
        public void DeleteList(DBTableAttribute dbt, IList items, Type type)
        {
            if (dbt == null) dbt = MapperHelper.GetTableAttribute(type);
            if (dbt == null) return;
            PropertyInfo pi_id = MapperHelper.GetID_Property(type, dbt.FieldKey);
            IDbCommand cmd = this.CreateCommand();
            List<MapProperty> mpDbLink = MapperHelper.GenerateLinkMapProperty(type);
            cmd.Parameters.Add(this.CreateParameterString(dbt.FieldKey));
            cmd.CommandText = "DELETE FROM " + dbt.TableName + " WHERE " + dbt.FieldKey + "=" + this.mParameterSign;
            foreach (object item in items)
            {
                object idValue = pi_id.GetValue(item, null);
                string id = (idValue == null) ? null : idValue.ToString();
                if (id != null)
                {
                    ((IDataParameter)cmd.Parameters[cmd.Parameters.Count - 1]).Value = id;
                    MapperHelper.DeleteItem(item, cmd);
                }
            }
        }
        #endregion

        #region --- Private ---
        /// <summary>
        /// Doubles every single quote so a value can sit inside a quoted SQL literal, turning it's
        /// into it''s; null stays null.
        /// </summary>
        private string EscapeSqlValue(string value)
        {
            if (value == null)
                return null;
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Lists the mapped columns the probe actually found (FieldIndex not -1), each once in
        /// first-seen order, joined by commas. NAME at 0, ID at 1, NAME again and X at -1 give
        /// NAME,ID. Returns null when none qualifies.
        /// </summary>
        private string GetListFieldSQL(List<MapProperty> mapper)
        {
            List<string> rt = new List<string>();
            foreach (MapProperty map in mapper)
            {
                if (map.FieldIndex != -1)
                {
                    if (!rt.Contains(map.FieldName))
                        rt.Add(map.FieldName);
                }
            }
            if (rt.Count > 0)
                return string.Join(",", rt.ToArray());
            return null;
        }

        /// <summary>
        /// Wraps the column in COUNT, MAX, MIN or SUM; any other function value leaves the initial
        /// result unchanged.
        /// </summary>
        private string GetAggregationFieldSQL(AggregateFunctionType function, string property)
        {
            string ret = "";
            switch (function)
            {
                case AggregateFunctionType.CountValues:
                    ret = "COUNT(" + property + ")";
                    break;
                case AggregateFunctionType.Max:
                    ret = "MAX(" + property + ")";
                    break;
                case AggregateFunctionType.Min:
                    ret = "MIN(" + property + ")";
                    break;
                case AggregateFunctionType.Sum:
                    ret = "SUM(" + property + ")";
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Each group becomes a fragment in parentheses, appended in order after its join.
        /// </summary>
        public string FilterGroupsToSQL(FilterGroups filters)
        {
            string ret = "";

            foreach(FilterGroup flt in filters.Groups)
            {
                // A group's join precedes it, so the first group normally has none. Groups A=1
                // with no join and B=2 with join OR give (A=1) OR (B=2).
                ret = ret + (string.IsNullOrEmpty(flt.FilterJoin) ? "" : " " + flt.FilterJoin + " ") + "(" + FilterGroupToSQL(flt) + ")";
            }
            return ret;
        }

        /// <summary>
        /// Element fragments are appended in order, each after its join (AND/OR).
        /// </summary>
        public string FilterGroupToSQL(FilterGroup filters)
        {
            string ret = "";
            foreach (FilterElement flt in filters.Contitions)
            {
                // NAME='x' with no join followed by AGE>3 with join AND gives NAME='x' AND AGE>3.
                ret += (string.IsNullOrEmpty(flt.FilterJoin) ? "" : " " + flt.FilterJoin + " ") + FilterElementToSQL(flt);

            }
            return ret;
        }

        /// <summary>
        /// Turns the filter value into a SQL literal according to the field attribute's FieldType
        /// text.
        /// </summary>
        String ConvertFilterValueToSQL(FilterElement filter, DBFieldAttribute dbfa)
        {
            string value = "";
            if (dbfa.FieldType == "DateTime")
            {
                if (filter.FilterValue is DateTime)
                {
                    DateTime dt = (DateTime)filter.FilterValue;
                    // DateTime values are written with ToShortDateString, which follows the
                    // current culture's short date pattern, and then passed through
                    // Function.ToDate.
                    value = Function.ToDate("'" + dt.ToShortDateString() + "'"); 
                }
                else
                {
                    // Non-DateTime values for a date field are taken as text, with quotes doubled,
                    // and then wrapped by ToDate.
                    value = Function.ToDate("'" + EscapeSqlValue(filter.FilterValue.ToString()) + "'");
                }

            }

            if (dbfa.FieldType == "String")
            {
                // O'Neil becomes 'O''Neil'.
                value = "'" + filter.FilterValue.ToString().Replace("'", "''") + "'";
            }

            if (dbfa.FieldType.StartsWith("Int"))
            {
                // Any FieldType starting with Int, such as Int16, Int32 or Int64, is converted to
                // Int64 and printed with the invariant culture, so 1234 stays 1234 with no group
                // separator. A non-numeric value throws here.
                value = Convert.ToInt64(filter.FilterValue).ToString(CultureInfo.InvariantCulture);
            }
            return value;
        }

        /// <summary>
        /// Trasforma il FilterElement in ingresso in una stringa SQL per Access
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public string FilterElementToSQL(FilterElement filter)
        {
            string ret = null;
            // Without a DBFieldAttribute on the property, the element yields null and adds no
            // condition text.
            DBFieldAttribute dbfa = MapperHelper.GetFieldAttribute(filter.Property);
            if (dbfa == null)
                return null;
            string value = ConvertFilterValueToSQL(filter, dbfa);

            switch (filter.Operator)
            {
                case FilterOperator.Equal:
                    // Case-insensitive equality upper-cases both the column, through
                    // Function.ToUpper, and the literal itself, so 'abc' is compared as 'ABC'.
                    if (filter.IgnoreCase)
                        ret = Function.ToUpper(dbfa.FieldName) + " = " +  value.ToUpper();
                    else
                        ret = dbfa.FieldName + "=" + value;
                    break;
                case FilterOperator.NotEqual:
                    // Inequality is written with the != spelling.
                    ret = dbfa.FieldName + "!=" + value;
                    break;
                case FilterOperator.LessThan:
                    ret = dbfa.FieldName + "<" + value;
                    break;
                case FilterOperator.GreaterThan:
                    ret = dbfa.FieldName + ">" + value;
                    break;
                case FilterOperator.LessThanEqual:
                    ret = dbfa.FieldName + "<=" + value;
                    break;
                case FilterOperator.GreaterrThanEqual:
                    ret = dbfa.FieldName + ">=" + value;
                    break;
                case FilterOperator.Null:
                    ret = dbfa.FieldName + " IS NULL"; 
                    break;
                case FilterOperator.NotNull:
                    ret = dbfa.FieldName + " IS NOT NULL";
                    break;
                // The quotes added by ConvertFilterValueToSQL are stripped, and the wildcard is
                // added on both sides, so abc gives NAME like '%abc%'. Inner doubled quotes stay
                // doubled, so O'Neil gives '%O''Neil%'.
                case FilterOperator.Like:
                    if (value.StartsWith("'"))
                        value = value.Remove(0,1);
                    if (value.EndsWith("'"))
                        value = value.Remove(value.Length - 1);
                    if (filter.IgnoreCase)

                        ret = Function.ToUpper(dbfa.FieldName) + " like '" + this.StringJolly + value.ToUpper() + this.StringJolly + "'";

                    else
                        ret = dbfa.FieldName + " like '" + this.StringJolly + value + this.StringJolly + "'"; 
                    break;
                // Prefix match with the wildcard only after the value, as in NAME like 'abc%'.
                case FilterOperator.LikeStart:
                    if (value.StartsWith("'"))
                        value = value.Remove(0,1);
                    if (value.EndsWith("'"))
                        value = value.Remove(value.Length - 1);
                    if (filter.IgnoreCase)
                        ret = Function.ToUpper(dbfa.FieldName) + " like '" + value.ToUpper() + this.StringJolly + "'";
                    else
                        ret = dbfa.FieldName + " like '" + value + this.StringJolly + "'"; 
                    break;
                // Suffix match with the wildcard only before the value, as in NAME like '%abc'.
                case FilterOperator.LikeEnd:
                    if (value.StartsWith("'"))
                        value = value.Remove(0,1);
                    if (value.EndsWith("'"))
                        value = value.Remove(value.Length - 1);
                    if (filter.IgnoreCase)
                        
                        ret = Function.ToUpper(dbfa.FieldName) + " like '" + this.StringJolly + value.ToUpper() + "'";
                    else

                        ret = dbfa.FieldName + " like '" + this.StringJolly + value + "'"; 
                    break;
            }
            // Operators not handled above leave ret null.
            return ret;
        }
        #endregion

        #region --- OrderSQL ---
        /// <summary>
        /// Joins each element's text with ", " in the group's order; a null or empty group gives
        /// null.
        /// </summary>
        private string OrderGroupToSQL(OrderGroup order)
        {

            if (order == null)
                return null;
            if (order.Count == 0)
                return null;
            string ret = "";
            foreach (OrderElement el in order)
            {
                if (ret == "")
                    ret = OrderElementToSQL(el);
                else
                    ret = ret + ", " + OrderElementToSQL(el);
            }
            return ret;
        }

        private string OrderElementToSQL(OrderElement order)
        {
            string ret;

            // An element whose property has no DBFieldAttribute contributes an empty string.
            DBFieldAttribute dbfa = MapperHelper.GetFieldAttribute(order.Property);
            if (dbfa == null)
                return "";

            // Any SortType other than Ascending sorts descending. The ascending form carries two
            // spaces, NAME  ASC, against NAME DESC.
            ret = dbfa.FieldName + " " + ((order.SortType == OrderType.Ascending) ? " ASC" : "DESC");
            return ret;
        }
        #endregion

        #region --- GeoProvider ---
        /// <summary>
        /// Returns the local machine's clock, not a value read from the server.
        /// </summary>
        public DateTime GetServerDate()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// These overloads and the XY variants all forward to the six-argument
        /// ExecuteGeoDataReader.
        /// </summary>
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

        public IGeoDataReader ExecuteGeoDataReader(string tableName, string geometryColumn, string columnlist, Envelope filter, double pixelSize, string sqlFilter)
        {
            return null;
        }

        /// <summary>
        /// Builds a WMS map request for the envelope and returns a reader over it. Image size is
        /// the envelope extent divided by pixelSize, rounded by Convert.ToInt32 to the nearest
        /// integer with ties to even: extent 1001 at pixel size 2 gives 500.5, so width is 500. A
        /// zero pixelSize gives a non-finite quotient, and Convert.ToInt32 throws
        /// OverflowException.
        /// </summary>
        public IGeoDataReader ExecuteGeoDataReaderRaster(string tableName, string geometryColumn, string columnlist, Envelope filter, double pixelSize, bool useTransprent, string epsg)
        {
            int width = 0;
            int height = 0;

            width = Convert.ToInt32(Math.Abs(filter.MaxX - filter.MinX) / pixelSize);
            height = Convert.ToInt32(Math.Abs(filter.MaxY - filter.MinY) / pixelSize);
            string SRS;
            // The SRS comes from the root layer's capabilities on cnn, so an open connection with
            // loaded capabilities is needed. With an epsg code, the first root SRS ending in it is
            // chosen; without one, the first root SRS is passed through cnn.GetSRS.
            if (!string.IsNullOrEmpty(epsg))
            {
                SRS = this.FindSRS(epsg, cnn.Capabilities.Capability.Layer.SRS[0]);
            }
            else
                SRS = cnn.GetSRS(cnn.Capabilities.Capability.Layer.SRS[0]);
            OgcMapRequest OgReq = new OgcMapRequest(width, height,
                new BoundingBox(filter.MinX, filter.MinY, filter.MaxX, filter.MaxY, SRS));
            // A table name starting with EPSG: is taken as the SRS itself, and the request is
            // rebuilt with no layer added; any other name is added as the layer to draw.
            if (tableName.StartsWith("EPSG:"))
                OgReq = new OgcMapRequest(width, height,
                    new BoundingBox(filter.MinX, filter.MinY, filter.MaxX, filter.MaxY, tableName));
            else
                OgReq.AddLayer(tableName);

            // Transparency asks for PNG output; otherwise the request keeps OgcMapRequest's
            // default format.
            if (useTransprent)
            {
                OgReq.Format = "image/png";
                OgReq.Transparent = true;
            }
            return new WMSGeoDataReader(cnn, OgReq);
        }

        /// <summary>
        /// Suffix match over the root layer's SRS list, where the first hit wins. Srs 4326 matches
        /// EPSG:4326 but equally any code ending in those digits, such as EPSG:14326. It falls back
        /// to SRS_Layer when nothing matches.
        /// </summary>
        private string FindSRS(string srs, string SRS_Layer)
        {
            string ret = SRS_Layer;
            foreach (string s in cnn.Capabilities.Capability.Layer.SRS)
            {
                if (s.EndsWith(srs))
                {
                    ret = s;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Lists layers from the connection's capabilities, two levels deep, and returns null when
        /// not connected. With no child layers, the root itself is the only entry. Otherwise each
        /// child is listed, except that a child with children of its own is replaced by those
        /// children; deeper levels are not walked.
        /// </summary>
        public List<GeoTable> GetListGeoTable()
        {
            if (!IsConnect()) return null;
            OgcCapabilities cap = cnn.Capabilities;
            List<GeoTable> ret = new List<GeoTable>();
            it.Soldevia.FX.DAL.WMS.Capabilities.Layer cs = cap.Capability.Layer;
            string srsTable;
            GeoTable gt;
            if (cs.Layers.Count==0)
            {
                srsTable= null;
                if (cs.SRS.Count>0)
                    srsTable=string.Join("\t",cs.SRS.ToArray());
                gt = new GeoTable();
                gt.TableName = cs.Name;
                gt.GeometryColumn = srsTable;
                ret.Add(gt);
            }
            else
            {
                foreach(it.Soldevia.FX.DAL.WMS.Capabilities.Layer value in cs.Layers)
                {
                    if (value.Layers.Count > 0)
                    {
                        foreach (it.Soldevia.FX.DAL.WMS.Capabilities.Layer f_value in value.Layers)
                        {
                            srsTable = null;
                            if (f_value.SRS.Count > 0)
                                srsTable = string.Join("\t", f_value.SRS.ToArray());
                            gt = new GeoTable();
                            gt.TableName = f_value.Name;
                            gt.GeometryColumn = srsTable;
                            ret.Add(gt);
                        }
                    }
                    else
                    {
                        srsTable = null;
                        if (value.SRS.Count > 0)
                            srsTable = string.Join("\t", value.SRS.ToArray());
                        gt = new GeoTable();
                        gt.TableName = value.Name;
                        gt.GeometryColumn = srsTable;
                        ret.Add(gt);
                    }
                }
            }
            return ret;
        }

        public int GetTableGeoType(string tableName, string geometryColumn)
        {
            // WMS layers are images (raster, 4).
            return 4;
        }

        public void CreateSpatialIndex(string tableName, string geometryColumn)
        {
        }

        public string LoadGeoLevel(string levelName)
        {
            return null;
        }
        #endregion

        public Envelope CalculateMBR(string tableName)
        {
            return null;
        }

        #region --- Verify Class ---
        /// <summary>
        /// Needs an already open connection, because IsConnect is checked without reconnecting. The
        /// schema-only reader for the table is handed to ClassGenerator together with the path,
        /// namespace and flags, and is closed afterwards.
        /// </summary>
        public void GenerateClass(string tablename, string path, string NameSpace,
            bool convertByteImage, bool WPF)
        {
            if (!IsConnect()) return;

            string sql = "SELECT * FROM " + tablename + " WHERE 1=2";
            IDataReader reader = this.ExecuteReaderSchema(sql);
            if (reader == null)
                return;
            ClassGenerator.GenerateClass(tablename, path, NameSpace, convertByteImage, reader, null, WPF);
            reader.Close();
        }

        public List<string> GetTablesDB()
        {
            List<string> rt = new List<string>();
            // Column 2 of each schema row is read as the table name and column 3 as its type; only
            // rows whose type text is TABLE are kept. It uses cnn directly, so a connection must
            // already exist.
            DataTable dt = cnn.GetSchema("Tables");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i].ItemArray[3].ToString() == "TABLE")
                {
                    rt.Add(dt.Rows[i].ItemArray[2].ToString());
                }
            }
            return rt;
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
        /// Checks each mapped class found in the assembly against the database and appends one
        /// ErrorDAL per mismatch. A class missing a table name, a key field, its table or any
        /// mapped property gets one error and is not examined further. Otherwise the key column and
        /// each mapped property's column, type, size and nullability are compared, and columns that
        /// no property maps are reported last. Needs an open connection.
        /// </summary>
        public void VerifyAssembly(List<ErrorDAL> errors, Assembly assembly)
        {
            if (!IsConnect()) return;
            List<ClassDAL> classes = new List<ClassDAL>();
            List<string> tables = GetTablesDB();
            MapperHelper.GetClassDAL(classes, assembly);
            foreach (ClassDAL c in classes)
            {
                if (string.IsNullOrEmpty(c.Table.TableName))
                {
                    ErrorDAL error = new ErrorDAL();
                    error.ClassName = c.FullName;
                    error.Mesasage = "Classe senza tabella";
                    errors.Add(error);
                    continue;
                }
                if (string.IsNullOrEmpty(c.Table.FieldKey))
                {
                    ErrorDAL error = new ErrorDAL();
                    error.ClassName = c.FullName;
                    error.Mesasage = "Classe senza chiave primaria";
                    errors.Add(error);
                    continue;
                }

                // Table names are matched with List.Contains, so the comparison is exact and
                // case-sensitive.
                if (!tables.Contains(c.Table.TableName))
                {
                    ErrorDAL error = new ErrorDAL();
                    error.ClassName = c.FullName;
                    error.TableName = c.Table.TableName;
                    error.Mesasage = "Tabella non trovata";
                    errors.Add(error);
                    continue;
                }
                List<MapProperty> mpsDAL = MapperHelper.GetPropertyDALList(c.TypeClass);
                if (mpsDAL.Count == 0)
                {
                    ErrorDAL error = new ErrorDAL();
                    error.ClassName = c.FullName;
                    error.Mesasage = "Classe senza proprieta mappate nel DB";
                    errors.Add(error);
                    continue;
                }
                string sql = "SELECT * FROM " + c.Table.TableName + " WHERE 1=2";
                IDataReader reader = this.ExecuteReaderSchema(sql);
                DataTable schemaCol = reader.GetSchemaTable();
                // Two lists come from the same schema: fieldsDAL stays whole for lookups, while
                // fields shrinks as properties claim columns, leaving only the unmapped ones.
                List<string> fieldsDAL = MapperHelper.GetListFields(schemaCol);
                List<string> fields = MapperHelper.GetListFields(schemaCol);

                if (!fieldsDAL.Contains(c.Table.FieldKey))
                {
                    ErrorDAL error = new ErrorDAL();
                    error.ClassName = c.FullName;
                    error.FieldName = c.Table.FieldKey;
                    error.TableName = c.Table.TableName;
                    error.Mesasage = "Campo della chiave primaria non trovato";
                    errors.Add(error);
                }

                Type typeDBAttribute = typeof(DBFieldAttribute);
                foreach (MapProperty mp in mpsDAL)
                {
                    if(!fieldsDAL.Contains(mp.FieldName))
                    {
                        ErrorDAL error = new ErrorDAL();
                        error.ClassName = c.FullName;
                        error.FieldName = mp.FieldName;
                        error.TableName = c.Table.TableName;
                        error.PropertyName = mp.Property.Name;
                        error.Mesasage = "Proprieta' non mappata";
                        errors.Add(error);
                        continue;
                    }
                    // The position in fieldsDAL is used both as the schema row and as the reader's
                    // column ordinal, so GetListFields must keep the schema's row order.
                    int indexField = fieldsDAL.IndexOf(mp.FieldName);

                    DataRow colDB = schemaCol.Rows[indexField];
                    int sizeDB = Convert.ToInt32(colDB["ColumnSize"]);
                    bool nullableDB = (bool)colDB["AllowDBNull"];
                    int numeric_precisionDB = Convert.ToInt32(colDB["NumericPrecision"]);
                    int numeric_scaleDB = Convert.ToInt32(colDB["NumericScale"]);
                    // The database type is the CLR type name of the column, such as Int32 or
                    // String, compared as text with the attribute's FieldType.
                    string typeNameDB = reader.GetFieldType(indexField).Name;

                    DBFieldAttribute dbfa = null;
                    if (Attribute.IsDefined(mp.Property, typeDBAttribute))
                        dbfa = (DBFieldAttribute)Attribute.GetCustomAttribute(mp.Property, typeDBAttribute);

                    if (dbfa != null)
                    {
                        if (typeNameDB != dbfa.FieldType)
                        {
                            ErrorDAL error = new ErrorDAL();
                            error.ClassName = c.FullName;
                            error.FieldName = mp.FieldName;
                            error.TableName = c.Table.TableName;
                            error.PropertyName = mp.Property.Name;
                            error.Mesasage = String.Format("Tipo di dato incoerente: DB {0} - Classe {1}", typeNameDB, dbfa.FieldType);
                            errors.Add(error);
                        }
                        // A FieldSize of -1 turns the size check off.
                        if (dbfa.FieldSize != -1)
                        {
                            if (sizeDB!=dbfa.FieldSize)
                            {
                                ErrorDAL error = new ErrorDAL();
                                error.ClassName = c.FullName;
                                error.FieldName = mp.FieldName;
                                error.TableName = c.Table.TableName;
                                error.PropertyName = mp.Property.Name;
                                error.Mesasage = String.Format("Dimensione incoerente: DB {0} - Classe {1}",
                                    sizeDB.ToString(), dbfa.FieldSize.ToString());
                                errors.Add(error);
                            }
                        }

                        if (dbfa.FieldDecimal != -1)
                        {
                            if (sizeDB != dbfa.FieldDecimal)
                            {
                                ErrorDAL error = new ErrorDAL();
                                error.ClassName = c.FullName;
                                error.FieldName = mp.FieldName;
                                error.TableName = c.Table.TableName;
                                error.PropertyName = mp.Property.Name;
                                error.Mesasage = String.Format("Dimensione incoerente: DB {0} - Classe {1}",
                                    sizeDB.ToString(), dbfa.FieldSize.ToString());
                                errors.Add(error);
                            }
                        }
                        // The nested tests reduce to one case: an error only when the column is
                        // NOT NULL and the attribute marks it Nullable. A nullable column with a
                        // non-nullable attribute is not reported.
                        if (!nullableDB)
                        {
                            if (nullableDB!=dbfa.Nullable)
                            {
                                if (!nullableDB)
                                {
                                    ErrorDAL error = new ErrorDAL();
                                    error.ClassName = c.FullName;
                                    error.FieldName = mp.FieldName;
                                    error.TableName = c.Table.TableName;
                                    error.PropertyName = mp.Property.Name;
                                    error.Mesasage = String.Format("Impostazione Nullable incoerente: DB {0} - Classe {1}",
                                        nullableDB, dbfa.Nullable.ToString());
                                    errors.Add(error);
                                }
                            }
                        }
                    }
                    // Removing the matched name is what leaves only the unmapped columns for the
                    // loop below.
                    fields.Remove(mp.FieldName);
                }


                foreach (String s in fields)
                {
                    ErrorDAL error = new ErrorDAL();
                    error.ClassName = c.FullName;
                    error.FieldName = s;
                    error.TableName = c.Table.TableName;
                    error.Mesasage = "Campo non mappato";
                    errors.Add(error);
                }
                reader.Close();
            }
        }
        #endregion

        #region --- IDisposeable ---
        /// <summary>
        /// Behaves the same as Close: only an open connection is closed and disposed.
        /// </summary>
        public void Dispose()
        {
            if (IsConnect())
            {
                cnn.Close();
                cnn.Dispose();
            }
        }
        #endregion

        #region --- IDataProvider ---
        event ProgressChangedEventHandler ProgressChanged;
        /// <summary>
        /// Explicit IDataProvider event backed by the ProgressChanged field. Add and remove lock on
        /// this instance, so concurrent subscriptions do not lose handlers when the delegate is
        /// recombined.
        /// </summary>
        event ProgressChangedEventHandler IDataProvider.OnProgressChanged
        {
            add
            {
                lock (this)
                {
                    ProgressChanged += value;
                }
            }
            remove
            {
                lock (this)
                {
                    ProgressChanged -= value;
                }
            }
        }

        /// <summary>
        /// Raises the event with the given percentage and no user state; with no subscribers,
        /// nothing happens.
        /// </summary>
        void RaiseProgressChanged(int progressPercentage)
        {
            if (ProgressChanged != null)
                ProgressChanged(this,
                    new ProgressChangedEventArgs(progressPercentage, null));
        }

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
