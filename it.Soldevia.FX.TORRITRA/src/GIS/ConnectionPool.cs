using System;
using System.Collections.Generic;
using it.Soldevia.FX.DAL;

namespace it.Soldevia.FX.TORRITRA.GIS
{
    /// <summary>
    /// Connessioni in uso dall'applicazione: quelle aperte nella sessione e, dopo LoadConnection,
    /// quelle registrate nel database di Main.IDP.
    /// </summary>
    public static class ConnectionPool
    {
        private static List<Connection> mPool = new List<Connection>();

        public static List<Connection> Pool
        {
            get { return mPool; }
        }

        /// <summary>
        /// Aggiunge al pool le connessioni del database non ancora presenti
        /// </summary>
        public static void LoadConnection()
        {
            if (Main.IDP == null) return;
            List<Connection> list = new List<Connection>();
            Main.IDP.ReadList<Connection>(list, CascadeType.OnlyMe, false);
            foreach (Connection c in list)
                AddConnection(c);
        }

        /// <summary>
        /// Aggiunge la connessione se nel pool non ce n'è già una con lo stesso IdConn
        /// </summary>
        public static void AddConnection(Connection connection)
        {
            if (mPool.Contains(connection)) return;
            if (connection.IdConn != null && mPool.Exists(delegate(Connection c) { return c.IdConn == connection.IdConn; })) return;
            mPool.Add(connection);
        }

        public static Connection GetConnectionByDesc(string description)
        {
            return mPool.Find(delegate(Connection c) { return c.Description == description; });
        }

        public static void CloseConnection()
        {
            foreach (Connection c in mPool)
                c.Close();
        }

        public static void ClearConnection()
        {
            mPool.Clear();
        }
    }
}
