using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ComponentModel;
using System.IO;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.Geo;

namespace it.Soldevia.FX.DAL
{
    /// <summary>
    /// Definisce un componente che puo' essere utilizzato per accedere ad un database connesso tramite ODBC.2.0
    /// ed e' in grado di leggere i dati dalle tabelle e di convertirli in  oggetti DalItem .
    /// Ad esempio puo' estrarre tutte le tabelle del database.
    /// </summary>
    public interface IDataProvider
    {
      /// <summary>
      /// Apre la connessione al DB
      /// </summary>
      /// <returns>null se la connessione ha avuto successo altrimenti messaggio di errore </returns>
      string ConnectDB();
      /// <summary>
      /// Determina se la connessione al DB e' aperta o meno
      /// </summary>
      /// <returns>true se la connessione e' aperta</returns>
      bool IsConnect();


      /// <summary>
      /// Restituisce la stringa di connessione di ODBC 
      /// </summary>
      string ConnectionString
      {
        // Read-only here, so callers cannot swap the connection string through this contract. An
        // implementation builds or holds it, and the user, password, database, server and port
        // properties below are the pieces it can draw on.
        get;
      }

      /// <summary>
      /// L'utente per la connesssione al DB
      /// </summary>
      string ConnectionUser
      {
        // The user is read and set separately from ConnectionString. A change made after ConnectDB
        // has no effect on an open connection unless the implementation reconnects.
        get;
        // Set this before ConnectDB so the value can take part in building the connection.
        set;
      }

      /// <summary>
      /// Password  per la connesssione al DB
      /// </summary>
      string ConnectionPassword
      {
        // The password is exposed with a public getter, so any holder of the provider can read it
        // back.
        get;
        // Set this before ConnectDB, together with ConnectionUser.
        set;
      }

      /// <summary>
      /// Nome del database
      /// </summary>
      string ConnectionDB
      {
        // This is the database name. GetListDatabase takes a server name and returns candidate
        // values for this property.
        get;
        // Set this before ConnectDB. Changing it later does not by itself switch the open
        // connection.
        set;
      }

      /// <summary>
      /// Nome del DBMS (Server)
      /// </summary>
      string ConnectionServer
      {
        // This is the server name. GetListServer returns candidate values for this property.
        get;
        // Set this before ConnectDB, together with ConnectionDB and ConnectionPort.
        set;
      }

      /// <summary>
      /// Porta numero di porta per il DBMS (Server)
      /// </summary>
      string ConnectionPort
      {
        // The port is typed as a string, not a number. Callers pass the digits as text, and an
        // empty or non-numeric value is not rejected by this contract.
        get;
        // Set this before ConnectDB. Validating the port is left to the implementation.
        set;
      }
      /// <summary>
      /// Connessione al database
      /// </summary>
      IDbConnection Connection
      {
        // This exposes the underlying ADO.NET connection. Check IsConnect before using it, because
        // ConnectDB reports failure by returning a message rather than by throwing.
        get;
      }



      /// <summary>
      /// ritorna l 'ultimo errore successo
      /// </summary>
      string LastError
      {
        // ConnectDB returns its error message directly. This property lets other operations, which
        // return data rather than text, report their last failure.
        get;
        // The setter is public, so callers can clear or overwrite the last error. Reading it after
        // a failed call is only meaningful if nothing has reset it in between.
        set;
      }

      /// <summary>
      /// Nome della classe di interfaccia per
      /// f(x) Gis database function
      /// </summary>
      IFunctionDB Function
      {
        // This holds the database-specific SQL function helpers, such as Nvl, ToUpper and SysDate.
        // Code that builds SQL through them needs this set first.
        get;
        // Assigning a different IFunctionDB changes the SQL dialect the provider emits for these
        // helper functions.
        set;
      }

      /// <summary>
      /// Crea un nuovo command di interfacci per il DBMS
      /// </summary>
      /// <returns>componente concreto derivato dalla clasee IDbCommand</returns>
      IDbCommand CreateCommand();

      /// <summary>
      /// Esegue il comando su DataReader
      /// </summary>
      /// <param name="cmd">Sql Query</param>
      /// <returns>Componente di accesso ai dati</returns>
      IDataReader ExecuteReader(IDbCommand cmd);

      /// <summary>
      /// Crea un comando di accesso ai dati
      /// </summary>
      /// <param name="CommandText">Comando sql (non deve finire con ;)</param>
      /// <returns>Componente  per accesso ai dati </returns>
      IDataReader ExecuteReader(string CommandText);

    
      /// <summary>
      /// Crea un comando di accesso ai dati della tabella  senza restituire dati utile per le statistiche
      /// </summary>
      /// <param name="CommandText">Comando sql (non deve finire con ;)</param>
      /// <returns>Componente  per accesso ai dati </returns>
      IDataReader ExecuteReaderSchema(string CommandText);

      /// <summary>
      /// Esegue un comando non di ritorno
      /// </summary>
      /// <param name="CommandText">Sql command</param>
      /// <returns>numero di righe processate dal comando</returns>
      int ExecuteNonQuery(string CommandText);

      /// <summary>
      /// Esegue un comando  con parametri
      /// </summary>
      /// <param name="cmd">Sql command</param>
      /// <returns>numero di rige processate dal comando</returns>
      int ExecuteNonQuery(IDbCommand cmd);

      /// <summary>
      /// Esegue un file di Sql Script con piu' comandi eseguiti in sequenza
      /// </summary>
      /// <param name="file"></param>
      void ExecuteSqlFile(Stream file);

      /// <summary>
      /// Restituisce un dictionary di tutti i commenti sulle colonne e le relative descrizioni
      /// </summary>
      /// <param name="tablename"></param>
      /// <returns></returns>
      Dictionary<string, string> GetTableColumnComment(string tablename);



      /// <summary>
      /// Chiude la connessione al database
      /// </summary>
      void Close();


      /// <summary>
      /// Oggetto di supporto per la Mappatura 
      /// </summary>
      MapperHelper Mapper
      {
        // Gets the mapping support object used by the reading and writing overloads below.
        get;
        // The setter allows a mapper to be shared or replaced. Replacing it changes how every
        // later read and write maps properties to columns.
        set;
      }

      /// <summary>
      /// Genera il file sorgente per la classe da usare nella dll per la gestione delle tabelle come classi
      /// </summary>
      /// <param name="tablename">nome della tabella</param>
      /// <param name="path">cartella di generazione</param>
      /// <param name="NameSpace">namespace</param>
      /// <param name="convertByteImage">Se true verifica se la colonna e' un image allora si crea una property di conversione Image</param>
      /// <param name="WPF">Se true si genera una classe per un progetto WPF</param>
      void GenerateClass(string tablename, string path, string NameSpace, bool convertByteImage, bool WPF);

      /// <summary>
      /// È una funzione di verifica dell'assembly
      /// </summary>
      /// <param name="errors">lista degli errori</param>
      /// <param name="assembly">nome dell 'assembly</param>
      void VerifyAssembly(List<ErrorDAL> errors, Assembly assembly);

      #region Parameter
      /// <summary>
      /// Crea un parametro del tipo indicato
      /// </summary>
      /// <param name="name">nome del parametro</param>
      /// <param name="type">tipo del parametro</param>
      /// <returns>parametro</returns>
      IDataParameter CreateParameter(string name, Type type);
      /// <summary>
      /// Crea un parametro del tipo e della dimensione indicati
      /// </summary>
      /// <param name="name">nome del parametro</param>
      /// <param name="type">tipo del parametro</param>
      /// <param name="size">dimensione</param>
      /// <returns>parametro</returns>
      IDataParameter CreateParameter(string name, Type type, int size);
      /// <summary>
      /// Crea un parametro stringa
      /// </summary>
      /// <param name="name">nome del parametro</param>
      /// <returns>parametro</returns>
      IDataParameter CreateParameterString(string name);
      /// <summary>
      /// Crea un parametro stringa della dimensione indicata
      /// </summary>
      /// <param name="name">nome del parametro</param>
      /// <param name="size">dimensione</param>
      /// <returns>parametro</returns>
      IDataParameter CreateParameterString(string name, int size);
      /// <summary>
      /// Crea un parametro intero
      /// </summary>
      /// <param name="name">nome del parametro</param>
      /// <returns>parametro</returns>
      IDataParameter CreateParameterInt32(string name);
      /// <summary>
      /// Crea un parametro intero della dimensione indicata
      /// </summary>
      /// <param name="name">nome del parametro</param>
      /// <param name="size">dimensione</param>
      /// <returns>parametro</returns>
      IDataParameter CreateParameterInt32(string name, int size);
      /// <summary>
      /// Crea un parametro double
      /// </summary>
      /// <param name="name">nome del parametro</param>
      /// <returns>parametro</returns>
      IDataParameter CreateParameterDouble(string name);
      /// <summary>
      /// Crea un parametro double della dimensione indicata
      /// </summary>
      /// <param name="name">nome del parametro</param>
      /// <param name="size">dimensione</param>
      /// <returns>parametro</returns>
      IDataParameter CreateParameterDouble(string name, int size);
      /// <summary>
      /// Crea un parametro data
      /// </summary>
      /// <param name="name">nome del parametro</param>
      /// <returns>parametro</returns>
      IDataParameter CreateParameterDate(string name);
      /// <summary>
      /// Crea un parametro data della dimensione indicata
      /// </summary>
      /// <param name="name">nome del parametro</param>
      /// <param name="size">dimensione</param>
      /// <returns>parametro</returns>
      IDataParameter CreateParameterDate(string name, int size);
      /// <summary>
      /// Crea un parametro booleano
      /// </summary>
      /// <param name="name">nome del parametro</param>
      /// <returns>parametro</returns>
      IDataParameter CreateParameterBool(string name);
      /// <summary>
      /// Crea un parametro booleano della dimensione indicata
      /// </summary>
      /// <param name="name">nome del parametro</param>
      /// <param name="size">dimensione</param>
      /// <returns>parametro</returns>
      IDataParameter CreateParameterBool(string name, int size);
      /// <summary>
      /// Crea un parametro blob
      /// </summary>
      /// <param name="name">nome del parametro</param>
      /// <returns>parametro</returns>
      IDataParameter CreateParameterBlob(string name);
      /// <summary>
      /// Crea un parametro blob della dimensione indicata
      /// </summary>
      /// <param name="name">nome del parametro</param>
      /// <param name="size">dimensione</param>
      /// <returns>parametro</returns>
      IDataParameter CreateParameterBlob(string name, int size);
      /// <summary>
      /// Crea un parametro geometry
      /// </summary>
      /// <param name="name">nome del parametro</param>
      /// <returns>parametro</returns>
      IDataParameter CreateParameterGeometry(string name);
      /// <summary>
      /// Crea un parametro geometry della dimensione indicata
      /// </summary>
      /// <param name="name">nome del parametro</param>
      /// <param name="size">dimensione</param>
      /// <returns>parametro</returns>
      IDataParameter CreateParameterGeometry(string name, int size);
      #endregion Parameter

      /// <summary>
      /// Determina se l'item esiste sul Database
      /// </summary>
      /// <typeparam name="T">Tipo dell'item es. Country,Station</typeparam>
      /// <param name="item">Item</param>
      /// <returns>True se l'item esiste</returns>
      bool FindObject<T>(T item) where T : class;
      /// <summary>
      /// Determina se l'item esiste sul Database
      /// </summary>
      /// <typeparam name="T">Tipo dell'item es. Country,Station</typeparam>
      /// <param name="item">Item</param>
      /// <param name="createID">Se l'oggetto e' di tipo IDalitem e la chiave primaria e' vuota allora genera una chiave univoca</param>
      /// <returns>True se l'item esiste</returns>
      bool FindObject<T>(T item, bool createID) where T : class;
      /// <summary>
      /// Determina se l'item esiste sul Database
      /// </summary>
      /// <typeparam name="T">Tipo dell'item es. Country,Station</typeparam>
      /// <param name="item">Item</param>
      /// <returns>True se l'item esiste</returns>
      bool FindObject<T>(it.Soldevia.FX.Attributes.DBAttribute.DBTableAttribute dbt, T item) where T : class;
      /// <summary>
      /// Determina se l'item esiste sul Database
      /// </summary>
      /// <typeparam name="T">Tipo dell'item es. Country,Station</typeparam>
      /// <param name="item">Item</param>
      /// <param name="createID">Se l'oggetto e' di tipo IDalitem e la chiave primaria e' vuota allora genera una chiave univoca</param>
      /// <returns>True se l'item esiste</returns>
      bool FindObject<T>(it.Soldevia.FX.Attributes.DBAttribute.DBTableAttribute dbt, T item, bool createID) where T : class;


      /// <summary>
      /// This is the non-generic form of FindObject&lt;T&gt;. The runtime Type takes the place of T
      /// when the type is known only at run time.
      /// </summary>
      bool FindObject(object item, Type type);
      /// <summary>
      /// createID has the same meaning as in the generic overload: a unique key may be generated
      /// when the primary key of an IDalItem is empty.
      /// </summary>
      bool FindObject(object item, Type type, bool createID);
      /// <summary>
      /// dbt supplies the table explicitly instead of taking it from the type.
      /// </summary>
      bool FindObject(it.Soldevia.FX.Attributes.DBAttribute.DBTableAttribute dbt, object item, Type type);
      /// <summary>
      /// This combines an explicit table, a runtime type and optional key generation.
      /// </summary>
      bool FindObject(it.Soldevia.FX.Attributes.DBAttribute.DBTableAttribute dbt, object item, Type type, bool createID);

      /// <summary>
      /// Looks up a row by id alone in the table given by dbt, with no object or type involved.
      /// </summary>
      bool FindObject(it.Soldevia.FX.Attributes.DBAttribute.DBTableAttribute dbt, string id);


      /// <summary>
      /// Effettua un count dei record della tabella e ritorna se' il valore indicato
      /// </summary>
      /// <param name="tableName">tabella</param>
      /// <param name="filterSql">filtro sql</param>
      /// <returns>Numero di record presenti restituito dal count</returns>
      int GetCountRecordTable(string tableName, string filterSql);

      /// <summary>
      /// Legge tutti i nomi delle tabelle esistenti nel database
      /// </summary>
      /// <returns>Lista delle tabelle nel database</returns>
      List<string> GetTablesDB();

      /// <summary>
      /// Legge fa lista dei databases
      /// </summary>
      /// <returns>Lista dei database</returns>
      List<string> GetListDatabase(string servername);



      /// <summary>
      /// Legge fa lista dei server di databases
      /// </summary>
      /// <returns>Lista dei database</returns>
      List<string> GetListServer();


      /// <summary>
      /// Legge le colonne della tabella assegnata
      /// </summary>
      /// <param name="tableName">Valore per il campo {TABLE} </param>
      /// <returns>Lista delle colonne nella tabella</returns>
      List<string> GetListColumnTable(string tableName, bool excludeGeometry);


      /// <summary>
      /// Converte il filtro in stringa sql
      /// </summary>
      /// <param name="filter">filtro</param>
      /// <returns>istruzione sql</returns>
      string FilterElementToSQL(Filter.FilterElement filter);


      /// <summary>
      /// Converte il filtro in stringa sql
      /// </summary>
      /// <param name="filters">filtro</param>
      /// <returns>istruzione sql</returns>
      string FilterGroupToSQL(Filter.FilterGroup filters);

      /// <summary>
      /// Converte il filtro in stringa sql
      /// </summary>
      /// <param name="filters">filtro</param>
      /// <returns>istruzione sql</returns>
      string FilterGroupsToSQL(Filter.FilterGroups filters);

      #region Read
      /// <summary>
      /// Read via DataReader non tipizzata
      /// </summary>
      /// <param name="type">Classe di ritorno</param>
      /// <param name="id">Prima colonna</param>
      /// <returns></returns>
      IDalItem Read(Type itemType, string id);

      /// <summary>
      /// Lettura object via DataReader non tipizzata
      /// </summary>
      /// <param name="type"></param>
      /// <param name="filter"></param>
      /// <param name="loadBlob"></param>
      /// <returns></returns>
      IDalItem Read(Type itemType, Filter.FilterGroups filter, CascadeType cascade, bool loadBlob);

      /// <summary>
      /// Lettura object via DataReader non tipizzata
      /// </summary>
      /// <param name="type"></param>
      /// <param name="filter"></param>
      /// <param name="loadBlob"></param>
      /// <returns></returns>
      IDalItem Read(Type itemType, Filter.FilterGroup filter, CascadeType cascade, bool loadBlob);

      /// <summary>
      /// Lettura object via DataReader non tipizzata
      /// </summary>
      /// <param name="type"></param>
      /// <param name="filter"></param>
      /// <param name="loadBlob"></param>
      /// <returns></returns>
      IDalItem Read(Type itemType, Filter.FilterElement filter, CascadeType cascade, bool loadBlob);


      /// <summary>
      /// Read via DataReader tipizzata
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="id"></param>
      /// <returns></returns>
      T Read<T>(string id) where T : class;

      /// <summary>
      /// Read tipizzata T 
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="id"></param>
      /// <param name="driver"></param>
      /// <param name="cascade"></param>
      /// <param name="loadBlob"></param>
      /// <returns></returns>
      T Read<T>(string id, CascadeType cascade, bool loadBlob) where T : class;

      /// <summary>
      /// Read tipizzata T 
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="dbt"></param>
      /// <param name="id"></param>
      /// <param name="driver"></param>
      /// <param name="cascade"></param>
      /// <param name="loadBlob"></param>
      /// <returns></returns>
      T Read<T>(it.Soldevia.FX.Attributes.DBAttribute.DBTableAttribute dbt, string id, CascadeType cascade, bool loadBlob) where T : class;


      /// <summary>
      ///  Read tipizzata T
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="filter"></param>
      /// <param name="driver"></param>
      /// <param name="cascade"></param>
      /// <param name="loadBlob"></param>
      /// <returns></returns>
      T Read<T>(Filter.FilterGroups filter, CascadeType cascade, bool loadBlob) where T : class;
      /// <summary>
      ///  Read tipizzata T
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="filter"></param>
      /// <param name="driver"></param>
      /// <param name="cascade"></param>
      /// <param name="loadBlob"></param>
      /// <returns></returns>
      T Read<T>(Filter.FilterGroup filter, CascadeType cascade, bool loadBlob) where T : class;
      /// <summary>
      ///  Read tipizzata T
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="filter"></param>
      /// <param name="driver"></param>
      /// <param name="cascade"></param>
      /// <param name="loadBlob"></param>
      /// <returns></returns>
      T Read<T>(Filter.FilterElement filter, CascadeType cascade, bool loadBlob) where T : class;

      /// <summary>
      /// Read tipizzata T 
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="dbt"></param>
      /// <param name="filter"></param>
      /// <param name="driver"></param>
      /// <param name="cascade"></param>
      /// <param name="loadBlob"></param>
      /// <returns></returns>
      T Read<T>(it.Soldevia.FX.Attributes.DBAttribute.DBTableAttribute dbt, Filter.FilterGroups filter, CascadeType cascade, bool loadBlob) where T : class;

      /// <summary>
      /// Read tipizzata T 
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="dbt"></param>
      /// <param name="filter"></param>
      /// <param name="driver"></param>
      /// <param name="cascade"></param>
      /// <param name="loadBlob"></param>
      /// <returns></returns>
      T Read<T>(it.Soldevia.FX.Attributes.DBAttribute.DBTableAttribute dbt, Filter.FilterGroup filter, CascadeType cascade, bool loadBlob) where T : class;

      /// <summary>
      /// Read tipizzata T 
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="dbt"></param>
      /// <param name="filter"></param>
      /// <param name="driver"></param>
      /// <param name="cascade"></param>
      /// <param name="loadBlob"></param>
      /// <returns></returns>
      T Read<T>(it.Soldevia.FX.Attributes.DBAttribute.DBTableAttribute dbt, Filter.FilterElement filter, CascadeType cascade, bool loadBlob) where T : class;


      /// <summary>
      /// Read tipizzata T 
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="dbt"></param>
      /// <param name="cmd"></param>
      /// <param name="driver"></param>
      /// <param name="cascade"></param>
      /// <param name="loadBlob"></param>
      /// <returns></returns>
      T ReadSQL<T>(string sql, List<MapProperty> mapper, CascadeType cascade, bool loadBlob) where T : class;

      /// <summary>
      /// Lettura sql su comando parametrico
      /// </summary>
      /// <param name="cmd"></param>
      /// <param name="driver"></param>
      /// <param name="cascade"></param>
      /// <param name="loadBlob"></param>
      /// <returns></returns>
      object ReadSQL(IDbCommand cmd, Type type, List<MapProperty> mapper, CascadeType cascade, bool loadBlob);
      #endregion Read

      #region ReadList
      /// <summary>
      /// Lettura non tipizzata lista sql
      /// </summary>
      /// <param name="items"></param>
      /// <param name="type"></param>
      /// <returns>SQL parametrica per il read</returns>
      string ReadList<T>(IList items, CascadeType cascade, bool loadBlob) where T : class;

      /// <summary>
      /// Lettura non tipizzata lista sql
      /// </summary>
      /// <param name="items"></param>
      /// <param name="type"></param>
      /// <returns>SQL parametrica per il read</returns>
      string ReadList<T>(IList items, Filter.OrderGroup order, CascadeType cascade, bool loadBlob) where T : class;

      /// <summary>
      /// Lettura non tipizzata lista sql
      /// </summary>
      /// <param name="items"></param>
      /// <param name="type"></param>
      /// <returns>SQL parametrica per il read</returns>
      string ReadList<T>(IList items, Filter.FilterGroups filter, CascadeType cascade, bool loadBlob) where T : class;

      /// <summary>
      /// Lettura non tipizzata lista sql
      /// </summary>
      /// <param name="items"></param>
      /// <param name="type"></param>
      /// <returns>SQL parametrica per il read</returns>
      string ReadList<T>(IList items, Filter.FilterGroup filter, CascadeType cascade, bool loadBlob) where T : class;

      /// <summary>
      /// Lettura non tipizzata lista sql
      /// </summary>
      /// <param name="items"></param>
      /// <param name="type"></param>
      /// <returns>SQL parametrica per il read</returns>
      string ReadList<T>(IList items, Filter.FilterElement filter, CascadeType cascade, bool loadBlob) where T : class;

      /// <summary>
      /// Lettura non tipizzata lista sql
      /// </summary>
      /// <param name="items"></param>
      /// <param name="type"></param>
      /// <returns>SQL parametrica per il read</returns>
      string ReadList<T>(IList items, Filter.FilterGroups filter, Filter.OrderGroup order, CascadeType cascade, bool loadBlob) where T : class;

      /// <summary>
      /// Lettura non tipizzata lista sql
      /// </summary>
      /// <param name="items"></param>
      /// <param name="type"></param>
      /// <returns>SQL parametrica per il read</returns>
      string ReadList<T>(IList items, Filter.FilterGroup filter, Filter.OrderGroup order, CascadeType cascade, bool loadBlob) where T : class;

      /// <summary>
      /// Lettura non tipizzata lista sql
      /// </summary>
      /// <param name="items"></param>
      /// <param name="type"></param>
      /// <returns>SQL parametrica per il read</returns>
      string ReadList<T>(IList items, Filter.FilterElement filter, Filter.OrderGroup order, CascadeType cascade, bool loadBlob) where T : class;

      /// <summary>
      /// Lettura non tipizzata lista sql
      /// </summary>
      /// <param name="items"></param>
      /// <param name="type"></param>
      /// <returns>SQL parametrica per il read</returns>
      string ReadList(IList items, Type type, Filter.FilterGroups filter, Filter.OrderGroup order, CascadeType cascade, bool loadBlob);

      /// <summary>
      /// Lettura non tipizzata lista sql
      /// </summary>
      /// <param name="items"></param>
      /// <param name="type"></param>
      /// <returns>SQL parametrica per il read</returns>
      string ReadList(IList items, Type type, Filter.FilterGroup filter, Filter.OrderGroup order, CascadeType cascade, bool loadBlob);

      /// <summary>
      /// Lettura non tipizzata lista sql
      /// </summary>
      /// <param name="items"></param>
      /// <param name="type"></param>
      /// <returns>SQL parametrica per il read</returns>
      string ReadList(IList items, Type type, Filter.FilterElement filter, Filter.OrderGroup order, CascadeType cascade, bool loadBlob);


      /// <summary>
      /// Lettura  lista dbattribute  tipizzata 
      /// </summary>
      /// <param name="items"></param>
      /// <param name="cascade"></param>
      /// <returns></returns>
      string ReadList<T>(it.Soldevia.FX.Attributes.DBAttribute.DBTableAttribute dbt, IList items, Filter.FilterGroups filter, Filter.OrderGroup order, CascadeType cascade, bool loadBlob) where T : class;
      /// <summary>
      /// Lettura  lista dbattribute tipizzata 
      /// </summary>
      /// <param name="items"></param>
      /// <param name="cascade"></param>
      /// <returns></returns>
      string ReadList<T>(it.Soldevia.FX.Attributes.DBAttribute.DBTableAttribute dbt, IList items, Filter.FilterGroup filter, Filter.OrderGroup order, CascadeType cascade, bool loadBlob) where T : class;
      /// <summary>
      /// Lettura  lista dbattribute tipizzata 
      /// </summary>
      /// <param name="items"></param>
      /// <param name="cascade"></param>
      /// <returns></returns>
      string ReadList<T>(it.Soldevia.FX.Attributes.DBAttribute.DBTableAttribute dbt, IList items, Filter.FilterElement filter, Filter.OrderGroup order, CascadeType cascade, bool loadBlob) where T : class;


      /// <summary>
      /// Lettura non tipizzata lista dbattribute
      /// </summary>
      /// <param name="items"></param>
      /// <param name="cascade"></param>
      /// <returns></returns>
      string ReadList(it.Soldevia.FX.Attributes.DBAttribute.DBTableAttribute dbt, IList items, Type type, Filter.FilterGroups filter, Filter.OrderGroup order, CascadeType cascade, bool loadBlob);
      /// <summary>
      /// Lettura non tipizzata lista dbattribute
      /// </summary>
      /// <param name="items"></param>
      /// <param name="cascade"></param>
      /// <returns></returns>
      string ReadList(it.Soldevia.FX.Attributes.DBAttribute.DBTableAttribute dbt, IList items, Type type, Filter.FilterGroup filter, Filter.OrderGroup order, CascadeType cascade, bool loadBlob);
      /// <summary>
      /// Lettura non tipizzata lista dbattribute
      /// </summary>
      /// <param name="items"></param>
      /// <param name="cascade"></param>
      /// <returns></returns>
      string ReadList(it.Soldevia.FX.Attributes.DBAttribute.DBTableAttribute dbt, IList items, Type type, Filter.FilterElement filter, Filter.OrderGroup order, CascadeType cascade, bool loadBlob);




      /// <summary>
      ///  lettura non tipizzata sql
      /// </summary>
      /// <param name="items"></param>
      /// <param name="type"></param>
      /// <param name="cmd"></param>
      /// <param name="driver"></param>
      /// <param name="cascade"></param>
      /// <param name="loadBlob"></param>
      void ReadSQL(IList items, Type type, string sql, List<MapProperty> mapper, CascadeType cascade, bool loadBlob);


      /// <summary>
      /// lettura non tipizzata su parametri
      /// </summary>
      /// <param name="items"></param>
      /// <param name="type"></param>
      /// <param name="cmd"></param>
      /// <param name="driver"></param>
      /// <param name="cascade"></param>
      /// <param name="loadBlob"></param>
      void ReadSQL(IList items, IDbCommand cmd, Type type, List<MapProperty> mapper, CascadeType cascade, bool loadBlob);

      /// <summary>
      /// Lettura da stringa sql tipizzata T.
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="items"></param>
      /// <param name="sql"></param>
      /// <param name="mapper"></param>
      /// <param name="driver"></param>
      /// <param name="cascade"></param>
      /// <param name="loadBlob"></param>
      void ReadSQL<T>(IList items, string sql, List<MapProperty> mapper, CascadeType cascade, bool loadBlob) where T : class;


      #endregion ReadList
      /// <summary>
      /// Apre il datareader di una tabella
      /// </summary>
      /// <param name="tableName">tabella</param>
      /// <param name="filterSql">filtro</param>
      /// <returns></returns>
      IDataReader OpenDataReader(string tableName, string filterSql);
      #region Native function
      /// <summary>
      /// Esegue la lettura tipizzata di una funzione aggregata
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="function"></param>
      /// <param name="property"></param>
      /// <param name="nullValue"></param>
      /// <returns></returns>
      object ReadAggregatedFunction<T>(AggregateFunctionType function, PropertyInfo property, object nullValue) where T : class;
      /// <summary>
      /// Esegue la lettura tipizzata di una funzione aggregata
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="function"></param>
      /// <param name="property"></param>
      /// <param name="nullValue"></param>
      /// <param name="filter"></param>
      /// <returns></returns>
      object ReadAggregatedFunction<T>(AggregateFunctionType function, PropertyInfo property, object nullValue, Filter.FilterGroups filter) where T : class;
      /// <summary>
      /// Esegue la lettura tipizzata di una funzione aggregata
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="function"></param>
      /// <param name="property"></param>
      /// <param name="nullValue"></param>
      /// <param name="filter"></param>
      /// <returns></returns>
      object ReadAggregatedFunction<T>(AggregateFunctionType function, PropertyInfo property, object nullValue, Filter.FilterGroup filter) where T : class;
      /// <summary>
      /// Esegue la lettura tipizzata di una funzione aggregata
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="function"></param>
      /// <param name="property"></param>
      /// <param name="nullValue"></param>
      /// <param name="filter"></param>
      /// <returns></returns>
      object ReadAggregatedFunction<T>(AggregateFunctionType function, PropertyInfo property, object nullValue, Filter.FilterElement filter) where T : class;
      /// <summary>
      /// Esegue la lettura non tipizzata di una funzione aggregata
      /// </summary>
      /// <param name="type"></param>
      /// <param name="function"></param>
      /// <param name="property"></param>
      /// <param name="nullValue"></param>
      /// <param name="filter"></param>
      /// <returns></returns>
      object ReadAggregatedFunction(Type type, AggregateFunctionType function, PropertyInfo property, object nullValue);
      /// <summary>
      /// Esegue la lettura non tipizzata di una funzione aggregata
      /// </summary>
      /// <param name="type"></param>
      /// <param name="function"></param>
      /// <param name="property"></param>
      /// <param name="nullValue"></param>
      /// <param name="filter"></param>
      /// <returns></returns>
      object ReadAggregatedFunction(Type type, AggregateFunctionType function, PropertyInfo property, object nullValue, Filter.FilterGroups filter);
      /// <summary>
      /// Esegue la lettura non tipizzata di una funzione aggregata
      /// </summary>
      /// <param name="type"></param>
      /// <param name="function"></param>
      /// <param name="property"></param>
      /// <param name="nullValue"></param>
      /// <param name="filter"></param>
      /// <returns></returns>
      object ReadAggregatedFunction(Type type, AggregateFunctionType function, PropertyInfo property, object nullValue, Filter.FilterGroup filter);
      /// <summary>
      /// Esegue la lettura non tipizzata di una funzione aggregata
      /// </summary>
      /// <param name="type"></param>
      /// <param name="function"></param>
      /// <param name="property"></param>
      /// <param name="nullValue"></param>
      /// <param name="filter"></param>
      /// <returns></returns>
      object ReadAggregatedFunction(Type type, AggregateFunctionType function, PropertyInfo property, object nullValue, Filter.FilterElement filter);
      /// <summary>
      /// Esegue la lettura della lista di valori distinti secondo
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="items"></param>
      /// <param name="property"></param>
      /// <param name="filter"></param>
      /// <param name="order"></param>
      void ReadListDistinctProperty<T>(IList items, PropertyInfo property, Filter.OrderGroup order) where T : class;
      /// <summary>
      /// Esegue la lettura della lista di valori distinti secondo
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="items"></param>
      /// <param name="property"></param>
      /// <param name="filter"></param>
      /// <param name="order"></param>
      void ReadListDistinctProperty<T>(IList items, PropertyInfo property, Filter.FilterGroups filter, Filter.OrderGroup order) where T : class;
      /// <summary>
      /// Esegue la lettura della lista di valori distinti secondo
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="items"></param>
      /// <param name="property"></param>
      /// <param name="filter"></param>
      /// <param name="order"></param>
      void ReadListDistinctProperty<T>(IList items, PropertyInfo property, Filter.FilterGroup filter, Filter.OrderGroup order) where T : class;
      /// <summary>
      /// Esegue la lettura della lista di valori distinti secondo
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="items"></param>
      /// <param name="property"></param>
      /// <param name="filter"></param>
      /// <param name="order"></param>
      void ReadListDistinctProperty<T>(IList items, PropertyInfo property, Filter.FilterElement filter, Filter.OrderGroup order) where T : class;
      /// <summary>
      /// Esegue la lettura non tipizzata della lista di valori distinti secondo
      /// </summary>
      /// <param name="items"></param>
      /// <param name="type"></param>
      /// <param name="property"></param>
      /// <param name="order"></param>
      void ReadListDistinctProperty(IList items, Type type, PropertyInfo property, Filter.OrderGroup order);
      /// <summary>
      /// Esegue la lettura non tipizzata della lista di valori distinti secondo
      /// </summary>
      /// <param name="items"></param>
      /// <param name="type"></param>
      /// <param name="property"></param>
      /// <param name="filter"></param>
      /// <param name="order"></param>
      void ReadListDistinctProperty(IList items, Type type, PropertyInfo property, Filter.FilterGroups filter, Filter.OrderGroup order);
      /// <summary>
      /// Esegue la lettura non tipizzata della lista di valori distinti secondo
      /// </summary>
      /// <param name="items"></param>
      /// <param name="type"></param>
      /// <param name="property"></param>
      /// <param name="filter"></param>
      /// <param name="order"></param>
      void ReadListDistinctProperty(IList items, Type type, PropertyInfo property, Filter.FilterGroup filter, Filter.OrderGroup order);
      /// <summary>
      /// Esegue la lettura non tipizzata della lista di valori distinti secondo
      /// </summary>
      /// <param name="items"></param>
      /// <param name="type"></param>
      /// <param name="property"></param>
      /// <param name="filter"></param>
      /// <param name="order"></param>
      void ReadListDistinctProperty(IList items, Type type, PropertyInfo property, Filter.FilterElement filter, Filter.OrderGroup order);

      #endregion Native function

      #region Create

      /// <summary>
      /// Inserisce la classe indica all'interno della tabella del database specificata.
      /// </summary>
      /// <typeparam name="T">Tipo Class</typeparam>
      /// <param name="item">Istanza del Class</param>
      void Create<T>(T item) where T : class;

      /// <summary>
      /// Inserisce la classe indica all'interno della tabella del database specificata.
      /// </summary>
      /// <typeparam name="T">Tipo Class</typeparam>
      /// <param name="items">Lista tipizzata di oggetti</param>
      void Create<T>(IList items) where T : class;

      /// <summary>
      /// Inserisce la classe indica all'interno della tabella del database specificata.
      /// </summary>
      /// <typeparam name="T">Tipo Class</typeparam>
      /// <param name="item">Istanza del Class</param>
      void Create<T>(it.Soldevia.FX.Attributes.DBAttribute.DBTableAttribute dbt, T item) where T : class;

      /// <summary>
      /// Inserisce la classe indica all'interno della tabella del database specificata.
      /// </summary>
      /// <typeparam name="T">Tipo Class</typeparam>
      /// <param name="items">Lista tipizzata di oggetti</param>
      void Create<T>(it.Soldevia.FX.Attributes.DBAttribute.DBTableAttribute dbt, IList items) where T : class;

      /// <summary>
      /// Crea l'elemento non tipizzato di tipo Type
      /// </summary>
      /// <param name="item"></param>
      /// <param name="type"></param>
      void Create(object item, Type type);


      /// <summary>
      /// Crea elementi non tipizzati di tipo type
      /// </summary>
      /// <param name="items"></param>
      /// <param name="type"></param>
      void Create(IList items, Type type);

      /// <summary>
      /// Crea  elemento non tipizzato  di tipo type
      /// </summary>
      /// <param name="item"></param>
      /// <param name="type"></param>
      void Create(it.Soldevia.FX.Attributes.DBAttribute.DBTableAttribute dbt, object item, Type type);


      /// <summary>
      /// Crea  elementi non tipizzati  di tipo type
      /// </summary>
      /// <param name="items"></param>
      /// <param name="type"></param>
      void Create(it.Soldevia.FX.Attributes.DBAttribute.DBTableAttribute dbt, IList items, Type type);

      #endregion Create

      #region Update


      /// <summary>
      /// Aggiorna tutte le colonne nella tabella del database specificata.
      /// </summary>
      /// <typeparam name="T">Tipo Class</typeparam>
      /// <param name="item">Istanza del Class</param>
      void Update<T>(T item) where T : class;
      /// <summary>
      /// Aggiorna le colonne indicate 
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="fields">Elenco delle colonne</param>
      /// <param name="item"></param>
      void Update<T>(List<PropertyInfo> fields, T item) where T : class;
      /// <summary>
      /// Aggiorna tutte le colonne della tabella del database specificata.
      /// </summary>
      /// <typeparam name="T">Tipo Class</typeparam>
      /// <param name="dbt">Tabella del Database</param>
      /// <param name="item">Istanza del Class</param>
      void Update<T>(it.Soldevia.FX.Attributes.DBAttribute.DBTableAttribute dbt, T item) where T : class;
      /// <summary>
      /// Aggiorna le colonne della tabella del database specificata
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="dbt"></param>
      /// <param name="fields"></param>
      /// <param name="item"></param>
      void Update<T>(it.Soldevia.FX.Attributes.DBAttribute.DBTableAttribute dbt, List<PropertyInfo> fields, T item) where T : class;
      /// <summary>
      /// Aggiorna l'elemento con tutte le colonne.
      /// </summary>
      /// <param name="item"></param>
      /// <param name="type"></param>
      void Update(object item, Type type);
      /// <summary>
      /// Aggiorna l'elemento con le colonne della lista.
      /// </summary>
      /// <param name="item"></param>
      /// <param name="fields"></param>
      /// <param name="type"></param>
      void Update(object item, List<PropertyInfo> fields, Type type);

      /// <summary>
      /// Aggiorna tutte le colonne nella tabella del database specificata.
      /// </summary>
      /// <typeparam name="T">Tipo Class</typeparam>
      /// <param name="items">Lista tipizzata di oggetti</param>
      void Update<T>(IList items) where T : class;
      /// <summary>
      /// update lista T
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="fields"></param>
      /// <param name="items"></param>
      void Update<T>(List<PropertyInfo> fields, IList items) where T : class;

      /// <summary>
      /// Aggiorna tutte le colonne della tabella del database specificata.
      /// </summary>
      /// <typeparam name="T">Tipo Class</typeparam>
      /// <param name="dbt">Tabella del Database</param>
      /// <param name="items">Lista tipizzata di oggetti</param>
      void Update<T>(it.Soldevia.FX.Attributes.DBAttribute.DBTableAttribute dbt, IList items) where T : class;
      /// <summary>
      /// update lista T
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="dbt"></param>
      /// <param name="fields"></param>
      /// <param name="items"></param>
      void Update<T>(it.Soldevia.FX.Attributes.DBAttribute.DBTableAttribute dbt, List<PropertyInfo> fields, IList items) where T : class;

      /// <summary>
      /// update lista object di type
      /// </summary>
      /// <param name="items"></param>
      /// <param name="type"></param>
      void Update(IList items, Type type);
      /// <summary>
      /// update lista object di type
      /// </summary>
      /// <param name="fields"></param>
      /// <param name="items"></param>
      /// <param name="type"></param>
      void Update(List<PropertyInfo> fields, IList items, Type type);
      /// <summary>
      /// update object di type con tabella dbAttribute
      /// </summary>
      /// <param name="dbt"></param>
      /// <param name="item"></param>
      /// <param name="type"></param>
      void Update(it.Soldevia.FX.Attributes.DBAttribute.DBTableAttribute dbt, object item, Type type);
      /// <summary>
      /// update object di type con tabella dbAttribute
      /// </summary>
      /// <param name="dbt"></param>
      /// <param name="fields"></param>
      /// <param name="item"></param>
      /// <param name="type"></param>
      void Update(it.Soldevia.FX.Attributes.DBAttribute.DBTableAttribute dbt, List<PropertyInfo> fields, object item, Type type);

      /// <summary>
      /// Aggiorna tutte le colonne della tabella del database specificata.
      /// </summary>
      /// <param name="dbt">Tabella del Database</param>
      /// <param name="items">Lista tipizzata di oggetti</param>
      void Update(it.Soldevia.FX.Attributes.DBAttribute.DBTableAttribute dbt, IList items, Type type);
      /// <summary>
      /// update lista dbt
      /// </summary>
      /// <param name="dbt"></param>
      /// <param name="fields"></param>
      /// <param name="items"></param>
      void Update(it.Soldevia.FX.Attributes.DBAttribute.DBTableAttribute dbt, List<PropertyInfo> fields, IList items, Type type);

      #endregion Update

      #region Delete
      /// <summary>
      /// Cancella un oggetto non tipizzato di tipo type mediante l 'id
      /// </summary>
      /// <param name="id">chiave primaria</param>
      /// <param name="type">tipo</param>
      void Delete(string id, Type type);

      /// <summary>
      /// Cancella la classe dalla tabella della classe
      /// </summary>
      /// <typeparam name="T">Tipo Class</typeparam>
      /// <param name="item">Istanza del Class</param>
      void Delete<T>(T item) where T : class;
      /// <summary>
      /// Cancella la classe dalla tabella della classe
      /// </summary>
      /// <typeparam name="T">Tipo Class</typeparam>
      /// <param name="items">Lista tipizzata di oggetti</param>
      void DeleteList<T>(IList items) where T : class;

      /// <summary>
      /// Cancella dalla tabella indicata l'elemento il cui id e' id
      /// </summary>
      /// <param name="dbt"></param>
      /// <param name="id"></param>
      /// <param name="type"></param>
      void Delete(it.Soldevia.FX.Attributes.DBAttribute.DBTableAttribute dbt, string id, Type type);

      /// <summary>
      /// Cancella dalla tabella indicata item
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="dbt"></param>
      /// <param name="item"></param>
      void Delete<T>(it.Soldevia.FX.Attributes.DBAttribute.DBTableAttribute dbt, T item) where T : class;

      /// <summary>
      /// Cancella dalla tabella indicata le righe in items
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="dbt"></param>
      /// <param name="items"></param>
      void DeleteList<T>(it.Soldevia.FX.Attributes.DBAttribute.DBTableAttribute dbt, IList items) where T : class;
      /// <summary>
      /// Cancella la classe corrente
      /// </summary>
      /// <param name="item"></param>
      /// <param name="type"></param>
      void Delete(object item, Type type);
      /// <summary>
      /// Cancella un oggetto Dalitem
      /// </summary>
      /// <param name="items"></param>
      /// <param name="type"></param>
      void DeleteList(IList items, Type type);

      /// <summary>
      /// Cancella dalla tabella indicata item di tipo type
      /// </summary>
      /// <param name="dbt"></param>
      /// <param name="item"></param>
      void Delete(it.Soldevia.FX.Attributes.DBAttribute.DBTableAttribute dbt, object item, Type type);

      /// <summary>
      /// Cancella dalla tabella indicata le righe in items
      /// </summary>
      /// <param name="dbt"></param>
      /// <param name="items"></param>
      void DeleteList(it.Soldevia.FX.Attributes.DBAttribute.DBTableAttribute dbt, IList items, Type type);
      #endregion
      #region geo

      /// <summary>
      /// Effettua la lettura di una tabella contenente una geometria, non terrain
      /// </summary>
      /// <param name="tableName"></param>
      /// <param name="geometryColumn"></param>
      /// <param name="columnlist"></param>
      /// <returns></returns>
      IGeoDataReader ExecuteGeoDataReader(string tableName, string geometryColumn, string columnlist);

      /// <summary>
      /// Effettua la lettura di una tabella contenente una geometria, non terrain
      /// </summary>
      /// <param name="tableName"></param>
      /// <param name="geometryColumn"></param>
      /// <param name="columnlist"></param>
      /// <param name="sqlFilter"></param>
      /// <returns></returns>
      IGeoDataReader ExecuteGeoDataReader(string tableName, string geometryColumn, string columnlist, string sqlFilter);

      /// <summary>
      /// Effettua la lettura di una tabella contenente una geometria, non terrain
      /// </summary>
      /// <param name="tableName"></param>
      /// <param name="geometryColumn"></param>
      /// <param name="columnlist"></param>
      /// <returns></returns>
      IGeoDataReader ExecuteGeoDataReader(string tableName, string geometryColumn, string columnlist, Envelope filter, double pixelSize);

      /// <summary>
      /// Effettua la lettura di una tabella contenente una geometria, non terrain
      /// </summary>
      /// <param name="tableName"></param>
      /// <param name="geometryColumn"></param>
      /// <param name="columnlist"></param>
      /// <param name="sqlFilter"></param>
      /// <returns></returns>
      IGeoDataReader ExecuteGeoDataReader(string tableName, string geometryColumn, string columnlist, Envelope filter, double pixelSize, string sqlFilter);


      /// <summary>
      /// Effettua la lettura di una tabella contenente una geometria, con terrain
      /// </summary>
      /// <param name="tableName"></param>
      /// <param name="geometryColumn"></param>
      /// <param name="columnlist"></param>
      /// <returns></returns>
      IGeoDataReader ExecuteGeoDataReaderRaster(string tableName, string geometryColumn, string columnlist, Envelope filter, double pixelSize, bool useTransprent, string epsg);



      /// <summary>
      /// Effettua la lettura di una tabella contenente una geometria, non terrain. con determinazione delle coordinate XY
      /// </summary>
      /// <param name="tableName"></param>
      /// <param name="geometryColumn"></param>
      /// <param name="columnlist"></param>
      /// <returns></returns>
      IGeoDataReader ExecuteGeoDataReaderXY(string tableName, string geometryColumn, string columnlist);

      /// <summary>
      /// Effettua la lettura di una tabella contenente una geometria, non terrain. con determinazione delle coordinate XY
      /// </summary>
      /// <param name="tableName"></param>
      /// <param name="geometryColumn"></param>
      /// <param name="columnlist"></param>
      /// <param name="sqlFilter"></param>
      /// <returns></returns>
      IGeoDataReader ExecuteGeoDataReaderXY(string tableName, string geometryColumn, string columnlist, string sqlFilter);

      /// <summary>
      /// Effettua la lettura di una tabella contenente una geometria, non terrain. con determinazione delle coordinate XY
      /// </summary>
      /// <param name="tableName"></param>
      /// <param name="geometryColumn"></param>
      /// <param name="columnlist"></param>
      /// <returns></returns>
      IGeoDataReader ExecuteGeoDataReaderXY(string tableName, string geometryColumn, string columnlist, Envelope filter, double pixelSize);

      /// <summary>
      /// Effettua la lettura di una tabella contenente una geometria, non terrain, con determinazione delle coordinate XY
      /// </summary>
      /// <param name="tableName"></param>
      /// <param name="geometryColumn"></param>
      /// <param name="columnlist"></param>
      /// <param name="sqlFilter"></param>
      /// <returns></returns>
      IGeoDataReader ExecuteGeoDataReaderXY(string tableName, string geometryColumn, string columnlist, Envelope filter, double pixelSize, string sqlFilter);


      /// <summary>
      /// Restituisce la lista di tutte le tabelle contenenti una colonna geometry
      /// </summary>
      /// <returns></returns>
      List<GeoTable> GetListGeoTable();

      /// <summary>
      /// Restituisce il tipo di dati geometry presente in una tabella:
      /// null : la tabella non contiene dati geometry
      /// 0  tabella secondaria
      /// 1 tabella punti
      /// 2 tabella linee
      /// 3 tabella poligoni
      /// 4 tabella raster
      /// </summary>
      /// <param name="tableName"></param>
      /// <returns></returns>
      int GetTableGeoType(string tableName, string geometryColumn);


      /// <summary>
      /// Crea uno spatial index su di una tabella per le operazioni spaziali
      /// </summary>
      /// <param name="tableName">Nome tabella</param>
      void CreateSpatialIndex(string tableName, string geometryColumn);

      /// <summary>
      /// Carica il livello geografico indicato
      /// </summary>
      /// <param name="levelName">Nome del livello</param>
      /// <returns></returns>
      string LoadGeoLevel(string levelName);

      /// <summary>
      /// Calcola i limiti totali della tabella indicata
      /// </summary>
      /// <param name="tableName"></param>
      /// <returns></returns>
      Envelope CalculateMBR(string tableName);


      #endregion


      #region import export dal database che usano IDataReader per la lettura generica
      /// <summary>
      /// L'evento consente di produrre delle funzioni di inserimento controllato che visualizano lo stato di avanzamento.
      /// </summary>
      event ProgressChangedEventHandler OnProgressChanged;

      /// <summary>
      /// Processa un datarader importandone i dati tabella
      /// </summary>
      /// <param name="input">Datareader di input generico</param>
      /// <param name="recordCount">record di processare</param>
      /// <param name="tableName">Tabella di transito</param>
      /// <param name="keyColumn">Colonna chiave per il processo di update - swap</param>
      /// <param name="drop">Se true effettua il drop della tabella di transito</param>
      /// <param name="createIndex">Se true effettua il create index della tabella di tranisto</param>
      /// <param name="truncate">Se true effettua il troncamento dei record nella tabella di transito</param>
      /// <returns></returns>
      bool ImportDataReader(IDataReader input, int recordCount, string tableName, string keyColumn, bool drop, bool createIndex, bool truncate);
      /// <summary>
      /// Processa un datarader importandone i dati tabella
      /// </summary>
      /// <param name="input">Datareader geometrico di input generico</param>
      /// <param name="recordCount">record di processare</param>
      /// <param name="table">Tabella di transito</param>
      /// <param name="keyColumn">Colonna chiave per il processo di update - swap</param>
      /// <param name="drop">Se true effettua il drop della tabella di transito</param>
      /// <param name="createIndex">Se true effettua il create index della tabella di tranisto</param>
      /// <param name="truncate">Se true effettua il troncamento dei record nella tabella di transito</param>
      /// <returns></returns>
      bool ImportGeoDataReader(IGeoDataReader input, int recordCount, GeoTable table, string keyColumn, bool drop, bool createIndex, bool truncate);


      #endregion

      /// <summary>
      /// Restituisce la colonna chiave della tabella indicata
      /// </summary>
      /// <param name="tableName">tabella</param>
      /// <returns>nome della colonna chiave</returns>
      string GetKeyColumn(string tableName);

      /// <summary>
      /// Restituisce la data ora del server di database
      /// </summary>
      /// <returns>data ora del server</returns>
      DateTime GetServerDate();
    }
}
