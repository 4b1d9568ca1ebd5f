/*
 * Turns map data files into display themes: each theme wraps a level, and each level wraps a
 * connection to a folder of files. For a file path, the folder is looked up in the ConnectionPool
 * by description and reused only if it has the expected provider; otherwise a new connection is
 * built. BuildLevelFile then works out the level's type and bounds. The theme copies those bounds
 * and picks a renderer from the type. CAD folders yield one theme per table.
 */
using System.Collections.Generic;
using System.IO;
using it.Soldevia.FX.TORRITRA;
using it.Soldevia.FX.Windows;
using it.Soldevia.FX.Windows.Forms;
using Nettuno2K.Properties;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;
using System.Drawing;
using it.Soldevia.FX.TORRITRA.GIS;
using it.Soldevia.FX.Utils;

namespace Nettuno2K
{
    public static class MapHelper
    {
        /// <summary>
        /// Costruisce un tema da un file
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static Theme BuildNewTheme(string filename)
        {
            // The path is split in two: DirectoryName becomes the connection and Name becomes the
            // level. For example, data\roads.shp gives the data folder and "roads.shp".
            FileInfo fileInfo = new FileInfo(filename);

            Connection conn;
            conn = ConnectionPool.GetConnectionByDesc(fileInfo.DirectoryName);
            // A pooled connection for the same folder that uses a different provider is replaced
            // by a new GeoFile connection rather than reused.
            if (conn == null || conn.AssemblyDll != "it.Soldevia.FX.DAL.GeoFile")
                conn = BuildConnectionFile(fileInfo.DirectoryName);

            Theme t = new Theme();
            t.IdTheme = IdGenerator.GenerateString32();
            t.Level = BuildLevelFile(conn, fileInfo.Name);
            t.Description = fileInfo.Name;
            // Themes start visible at every scale from 0 to 10000000.
            t.MaxScale = 10000000;
            t.MinScale = 0;
            t.Visible = true;
            // The bounds are copied from the level, which BuildLevelFile has already calculated.
            t.MBR = t.Level.MBR;
            // For any LevelType outside these four cases, RENDERER is left as the Theme
            // constructor set it.
            switch (t.Level.LevelType)
            {
                case LevelType.Point: t.RENDERER = new PointRenderer(); break;
                case LevelType.Line: t.RENDERER = new LineRenderer(); break;
                case LevelType.Polygon: t.RENDERER = new PolygonRenderer(); break;
                case LevelType.Image: t.RENDERER = new ImageRenderer(); break;
            }
            return t;
        }
        /// <summary>
        /// Costruisce un tema per ogni tabella di un file CAD
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static List<Theme> BuildNewThemeDXF(string filename)
        {
            FileInfo fileInfo = new FileInfo(filename);

            Connection conn;
            conn = ConnectionPool.GetConnectionByDesc(fileInfo.DirectoryName);
            // This is the same reuse rule as the single-file overload, but it requires the CadFile
            // provider.
            if (conn == null || conn.AssemblyDll != "it.Soldevia.FX.DAL.CadFile")
                conn = BuildConnectionCadFile(fileInfo.DirectoryName);

            List<Theme> l = new List<Theme>();
            // Each table of the CAD connection becomes its own theme and level, named after the
            // table. A connection with no tables returns an empty list.
            foreach (GeoTable table in conn.ListGeoTables)
            {
                Theme t = new Theme();
                t.IdTheme = IdGenerator.GenerateString32();
                t.Level = BuildLevelFile(conn, table.TableName);
                t.Description = table.TableName;
                t.MaxScale = 10000000;
                t.MinScale = 0;
                t.Visible = true;
                t.MBR = t.Level.MBR;
                switch (t.Level.LevelType)
                {
                    case LevelType.Point: t.RENDERER = new PointRenderer(); break;
                    case LevelType.Line: t.RENDERER = new LineRenderer(); break;
                    case LevelType.Polygon: t.RENDERER = new PolygonRenderer(); break;
                    case LevelType.Image: t.RENDERER = new ImageRenderer(); break;
                }
                l.Add(t);

            }
            return l;
           
        }


        /// <summary>
        /// Costruisce un nuovo tema
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="levelName"></param>
        /// <returns></returns>
        public static Theme BuildNewTheme(Connection conn, string levelName)
        {
            // A null connection yields null rather than a theme, so callers must check the result.
            if (conn == null) return null;
            Theme t = new Theme();
            t.IdTheme = IdGenerator.GenerateString32();
            t.Level = BuildLevelFile(conn, levelName);
            t.Description = levelName;
            t.MaxScale = 10000000;
            t.MinScale = 0;
            t.Visible = true;
            t.MBR = t.Level.MBR;
            switch (t.Level.LevelType)
            {
                case LevelType.Point: t.RENDERER = new PointRenderer(); break;
                case LevelType.Line: t.RENDERER = new LineRenderer(); break;
                case LevelType.Polygon: t.RENDERER = new PolygonRenderer(); break;
                case LevelType.Image: t.RENDERER = new ImageRenderer(); break;
            }
            return t;
        }


        /// <summary>
        /// Costruisce un nuovo livello per file GeoFile
        /// </summary>
        /// <param name="c"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static Level BuildLevelFile(Connection c, string name)
        {
            Level l = new Level();
            l.IdLevel = IdGenerator.GenerateString32();
            l.Connection = c;
            l.LevelName = name;
            // These calls come after Connection and LevelName are assigned on the level. The type
            // and the bounds are then taken from the named data.
            l.SetLevelTypeDB();
            l.CalcolateMBR();
            return l;
        }

        /// <summary>
        /// Costruisce una nuova connessione
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static Connection BuildConnectionFile(string path)
        {
            Connection c = new Connection();
            // Each call gets a fresh id, so two connections built for the same path are distinct
            // objects.
            c.IdConn = IdGenerator.GenerateString32();
            c.Description = path;
            // This provider name matches the string that BuildNewTheme checks. A pooled connection
            // with this value is reused for GeoFile data.
            c.AssemblyDll = "it.Soldevia.FX.DAL.GeoFile";
            // The folder path serves as both the connection string and the description, and the
            // description is the key that GetConnectionByDesc searches.
            c.ConnectionString = path;
            return c;
        }
        /// <summary>
        /// Costruisce una nuova connessione
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static Connection BuildConnectionCadFile(string path)
        {
            Connection c = new Connection();
            c.IdConn = IdGenerator.GenerateString32();
            c.Description = path;
            // This provider name matches the string that BuildNewThemeDXF checks before it reuses
            // a pooled connection.
            c.AssemblyDll = "it.Soldevia.FX.DAL.CadFile";
            c.ConnectionString = path;
            return c;
        }
    }
}
