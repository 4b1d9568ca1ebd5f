using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using it.Soldevia.FX.Attributes.DBAttribute;
using it.Soldevia.FX.DAL;

namespace it.Soldevia.FX.TORRITRA.GIS
{
    /// <summary>
    /// Connessione a una sorgente di dati geografici, tabella TORRITRA_CONNECTIONS. Il provider è
    /// la classe DataProvider dell'assembly AssemblyDll (es. "it.Soldevia.FX.DAL.CadFile"), caricato
    /// dalla cartella degli assembly dell'applicazione, e ConnectionString è il suo ConnectionDB
    /// (una cartella o un indirizzo).
    /// </summary>
    [DBTable("TORRITRA_CONNECTIONS", "ID")]
    public class Connection : TORRITRA.DalItemBase
    {
        private string mIdConn;
        private string mDescription;
        private string mAssemblyDll;
        private string mConnectionString;
        private IDataProvider mIdp;

        public Connection()
        {
        }

        /// <summary>
        /// Connessione su un provider già connesso
        /// </summary>
        public Connection(IDataProvider idp, string assemblyName)
        {
            mIdp = idp;
            mAssemblyDll = assemblyName;
            mConnectionString = idp.ConnectionDB;
            mDescription = idp.ConnectionDB;
            ConnectionPool.AddConnection(this);
        }

        #region Properties
        public static PropertyInfo DescriptionProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(Connection), "Description"); }
        }
        public static PropertyInfo AssemblyDllProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(Connection), "AssemblyDll"); }
        }
        public static PropertyInfo ConnectionStringProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(Connection), "ConnectionString"); }
        }

        [DBField("ID", "String", false, 32)]
        public string IdConn
        {
            get { return mIdConn; }
            set { SetField(ref mIdConn, value, "IdConn"); }
        }

        [DBField("DESCRIPTION", "String", true, 255)]
        public string Description
        {
            get { return mDescription; }
            set { SetField(ref mDescription, value, "Description"); }
        }

        [DBField("ASSEMBLY_DLL", "String", false, 255)]
        public string AssemblyDll
        {
            get { return mAssemblyDll; }
            set { SetField(ref mAssemblyDll, value, "AssemblyDll"); }
        }

        [DBField("CONNECTION_STRING", "String", true, 2000)]
        public string ConnectionString
        {
            get { return mConnectionString; }
            set { SetField(ref mConnectionString, value, "ConnectionString"); }
        }

        /// <summary>
        /// Provider della connessione, creato e connesso alla prima richiesta
        /// </summary>
        [XmlIgnore]
        public IDataProvider IDP
        {
            get
            {
                if (mIdp == null) Connect();
                return mIdp;
            }
        }

        /// <summary>
        /// Tabelle geografiche della sorgente
        /// </summary>
        [XmlIgnore]
        public List<GeoTable> ListGeoTables
        {
            get { return IDP.GetListGeoTable(); }
        }
        #endregion

        /// <summary>
        /// Crea il provider e lo connette. Se il pool ha già la stessa connessione aperta ne
        /// riusa il provider; altrimenti aggiunge questa al pool. Restituisce null oppure
        /// l'errore di connessione.
        /// </summary>
        public string Connect()
        {
            Connection pooled = ConnectionPool.Pool.Find(delegate(Connection c) { return c != this && c.mIdp != null && c.IdConn == mIdConn && c.AssemblyDll == mAssemblyDll && c.ConnectionString == mConnectionString; });
            if (pooled != null)
            {
                mIdp = pooled.mIdp;
                return null;
            }
            string folder = Path.GetDirectoryName(typeof(Connection).Assembly.Location);
            Assembly assembly = Assembly.LoadFrom(Path.Combine(folder, mAssemblyDll + ".dll"));
            Type type = assembly.GetType(mAssemblyDll + ".DataProvider", true);
            IDataProvider idp = (IDataProvider)Activator.CreateInstance(type);
            idp.ConnectionDB = mConnectionString;
            string error = idp.ConnectDB();
            mIdp = idp;
            ConnectionPool.AddConnection(this);
            return error;
        }

        /// <summary>
        /// Chiude la connessione del provider; il prossimo uso ne crea uno nuovo
        /// </summary>
        public void Close()
        {
            if (mIdp != null && mIdp.IsConnect() && mIdp.Connection != null)
                mIdp.Connection.Close();
            mIdp = null;
        }

        public void CreateSpatialIndex(string tableName, string geometryColumn)
        {
            IDP.CreateSpatialIndex(tableName, geometryColumn);
        }

        public override Image ClassImage
        {
            get { return Properties.Resources.DBConnection; }
        }

        public override string ClassDescription
        {
            get { return "Connessione"; }
        }

        public override string LabelEntity
        {
            get { return mDescription; }
        }

        public override bool IsValidEntity()
        {
            return !string.IsNullOrEmpty(mAssemblyDll) && !string.IsNullOrEmpty(mDescription);
        }
    }
}
