/*
 * Maps a geographic level, a table reached through a stored connection, to a row of
 * TORRITRA_LEVELS, and works out the level's geometry type, extent and legend icon. The Connection
 * property lazily reads the connection by IdConn, and GetDataProvider hands that connection's
 * provider out only after LoadGeoLevel has run for the current LevelName. SetLevelTypeDB and
 * CalcolateMBR both go through the connection to fill LevelType and the MinX..MaxY fields, which
 * the MBR property packs into an Envelope. Save writes the connection before the level so ID_CONN
 * refers to a stored row.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Xml.Serialization;
using it.Soldevia.FX.Attributes.DBAttribute;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.Geo.Geometries;

namespace it.Soldevia.FX.TORRITRA.GIS
{
    /// <summary>
    /// Livello geografico: la tabella LevelName della connessione, tabella TORRITRA_LEVELS.
    /// L'estensione è salvata in MinX/MinY/MaxX/MaxY; tutti a zero indicano nessuna estensione.
    /// </summary>
    [DBTable("TORRITRA_LEVELS", "ID")]
    public class Level : TORRITRA.DalItemBase
    {
        private string mIdLevel;
        private string mLevelName;
        private string mIdConn;
        private string mGeometryField;
        private LevelType mLevelType;
        private double mMinX, mMinY, mMaxX, mMaxY;
        private Connection mConnection;
        /// <summary>
        /// True once LoadGeoLevel has run on the provider for the current LevelName; changing the
        /// name or the connection resets it so the next GetDataProvider call loads again.
        /// </summary>
        private bool mLoaded = false;

        public Level()
        {
        }

        #region Properties
        /// <summary>
        /// Property metadata for LevelName and IdConn, looked up through MapperHelper on each call,
        /// for code that builds queries or filters by property.
        /// </summary>
        public static PropertyInfo LevelNameProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(Level), "LevelName"); }
        }
        public static PropertyInfo IdConnProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(Level), "IdConn"); }
        }

        [DBField("ID", "String", false, 32)]
        public string IdLevel
        {
            get { return mIdLevel; }
            set { SetField(ref mIdLevel, value, "IdLevel"); }
        }

        [DBField("LEVEL_NAME", "String", true, 255)]
        public string LevelName
        {
            get { return mLevelName; }
            set
            {
                SetField(ref mLevelName, value, "LevelName");
                // Any earlier LoadGeoLevel call was for the old name, so the provider must load
                // the level again before its next read.
                mLoaded = false;
            }
        }

        [DBField("ID_CONN", "String", true, 32)]
        public string IdConn
        {
            get { return mIdConn; }
            set { SetField(ref mIdConn, value, "IdConn"); }
        }

        [DBField("GEOMETRY_FIELD", "String", true, 2000)]
        public string GeometryField
        {
            get { return mGeometryField; }
            set { SetField(ref mGeometryField, value, "GeometryField"); }
        }

        [DBField("LEVEL_TYPE", "Int32", true)]
        public LevelType LevelType
        {
            get { return mLevelType; }
            set { SetField(ref mLevelType, value, "LevelType"); }
        }

        [DBField("MIN_X", "Double", true)]
        public double MinX
        {
            get { return mMinX; }
            set { SetField(ref mMinX, value, "MinX"); }
        }

        [DBField("MIN_Y", "Double", true)]
        public double MinY
        {
            get { return mMinY; }
            set { SetField(ref mMinY, value, "MinY"); }
        }

        [DBField("MAX_X", "Double", true)]
        public double MaxX
        {
            get { return mMaxX; }
            set { SetField(ref mMaxX, value, "MaxX"); }
        }

        [DBField("MAX_Y", "Double", true)]
        public double MaxY
        {
            get { return mMaxY; }
            set { SetField(ref mMaxY, value, "MaxY"); }
        }

        /// <summary>
        /// La connessione del livello; se non assegnata è letta da IdConn
        /// </summary>
        [DBFieldLink("ID_CONN", "TORRITRA_CONNECTIONS", "ID")]
        public Connection Connection
        {
            get
            {
                // Read only once: after a successful read the cached object is returned, and it is
                // not refreshed if IdConn later changes by itself.
                if (mConnection == null && mIdConn != null && Main.IDP != null)
                    mConnection = Main.IDP.Read<Connection>(mIdConn);
                return mConnection;
            }
            set
            {
                mConnection = value;
                // Keeps the foreign key in step with the object so that a later save writes the
                // matching ID_CONN.
                IdConn = (value == null) ? null : value.IdConn;
                mLoaded = false;
            }
        }

        [XmlIgnore]
        public Envelope MBR
        {
            get
            {
                // All four bounds at zero means "no extent stored", so an extent that really is
                // 0,0,0,0 cannot be told apart from a missing one.
                if (mMinX == 0 && mMinY == 0 && mMaxX == 0 && mMaxY == 0) return null;
                // The Envelope constructor takes the X pair before the Y pair: minX, maxX, minY,
                // maxY.
                return new Envelope(mMinX, mMaxX, mMinY, mMaxY);
            }
            set
            {
                // A null assignment leaves the stored bounds as they are, so it cannot be used to
                // clear the extent.
                if (value == null) return;
                MinX = value.MinX;
                MinY = value.MinY;
                MaxX = value.MaxX;
                MaxY = value.MaxY;
            }
        }

        /// <summary>
        /// Icona 16x16 del tipo di livello
        /// </summary>
        private static Image[] mLevelTypeImages = new Image[5];
        /// <summary>
        /// Icons are cached in a static array shared by every Level, indexed by the numeric value
        /// of the level type, so each icon is drawn at most once per process and is never disposed.
        /// </summary>
        [XmlIgnore]
        public Image ImageLevelType
        {
            get
            {
                if (mLevelTypeImages[(int)mLevelType] != null) return mLevelTypeImages[(int)mLevelType];
                Bitmap bmp = new Bitmap(16, 16);
                using (Graphics g = Graphics.FromImage(bmp))
                using (Pen pen = new Pen(Color.DarkBlue, 2))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    // LevelType.Table and any other type not listed fall to the default case,
                    // which draws a small grid.
                    switch (mLevelType)
                    {
                        case LevelType.Point:
                            g.FillEllipse(Brushes.DarkBlue, 4, 4, 8, 8);
                            break;
                        case LevelType.LineString:
                            g.DrawLines(pen, new Point[] { new Point(1, 14), new Point(6, 4), new Point(10, 11), new Point(15, 2) });
                            break;
                        case LevelType.Polygon:
                            g.FillPolygon(Brushes.LightSteelBlue, new Point[] { new Point(2, 13), new Point(4, 2), new Point(14, 5), new Point(12, 14) });
                            g.DrawPolygon(pen, new Point[] { new Point(2, 13), new Point(4, 2), new Point(14, 5), new Point(12, 14) });
                            break;
                        case LevelType.Raster:
                            g.FillRectangle(Brushes.SeaGreen, 1, 1, 7, 7);
                            g.FillRectangle(Brushes.SandyBrown, 8, 1, 7, 7);
                            g.FillRectangle(Brushes.SteelBlue, 1, 8, 7, 7);
                            g.FillRectangle(Brushes.Khaki, 8, 8, 7, 7);
                            break;
                        default:
                            g.DrawRectangle(Pens.DarkBlue, 1, 2, 13, 11);
                            g.DrawLine(Pens.DarkBlue, 1, 6, 14, 6);
                            g.DrawLine(Pens.DarkBlue, 6, 2, 6, 13);
                            break;
                    }
                }
                // The bitmap is stored before being returned, so later callers get the same Image
                // instance and must not dispose it.
                mLevelTypeImages[(int)mLevelType] = bmp;
                return bmp;
            }
        }
        #endregion

        #region Funzioni
        /// <summary>
        /// Legge il tipo di geometria dal provider: 1 punti, 2 linee, 3 poligoni, 4 raster,
        /// altrimenti tabella.
        /// </summary>
        public void SetLevelTypeDB()
        {
            // Without a connection the type is left as it was.
            if (Connection == null) return;
            // The provider returns a numeric code for the table and geometry column; for example,
            // code 3 sets LevelType.Polygon and code 0 sets Table.
            switch (Connection.IDP.GetTableGeoType(mLevelName, mGeometryField))
            {
                case 1: LevelType = LevelType.Point; break;
                case 2: LevelType = LevelType.LineString; break;
                case 3: LevelType = LevelType.Polygon; break;
                case 4: LevelType = LevelType.Raster; break;
                default: LevelType = LevelType.Table; break;
            }
        }

        /// <summary>
        /// Calcola l'estensione dal provider o, se il provider non la fornisce, dall'unione
        /// delle geometrie del livello.
        /// </summary>
        public void CalcolateMBR()
        {
            // The Connection getter may read the connection from the database here; without one
            // the extent is left untouched.
            if (Connection == null) return;
            IDataProvider idp = GetDataProvider();
            // The provider's own extent is used first; the scan below runs only when the provider
            // returns null.
            Envelope mbr = idp.CalculateMBR(mLevelName);
            if (mbr == null)
            {
                IGeoDataReader gdr = idp.ExecuteGeoDataReader(mLevelName, mGeometryField, null);
                if (gdr != null)
                {
                    while (gdr.Read())
                    {
                        Geometry g = gdr.GetGeometry();
                        if (g == null) continue;
                        // The first geometry's envelope is cloned, so later Union calls do not
                        // change the geometry's own MBRInternal; null geometries are skipped.
                        mbr = (mbr == null) ? g.MBRInternal.Clone() : mbr.Union(g.MBRInternal);
                    }
                    gdr.Close();
                }
            }
            // If the provider gave no extent and no geometry was read, mbr is still null and the
            // setter keeps the previous bounds.
            MBR = mbr;
        }

        /// <summary>
        /// Provider della connessione con il livello caricato (LoadGeoLevel) prima della lettura
        /// </summary>
        internal IDataProvider GetDataProvider()
        {
            // Assumes Connection is not null; callers such as CalcolateMBR and Theme.Read check
            // it, or Level, before calling.
            IDataProvider idp = Connection.IDP;
            if (!mLoaded)
            {
                idp.LoadGeoLevel(mLevelName);
                mLoaded = true;
            }
            return idp;
        }
        #endregion

        public override string ClassDescription
        {
            get { return "Livello"; }
        }

        public override string LabelEntity
        {
            get { return mLevelName; }
        }

        public override bool IsValidEntity()
        {
            // Reading Connection here may load it by IdConn, which lets Save use mConnection
            // directly afterwards.
            return !string.IsNullOrEmpty(mLevelName) && Connection != null;
        }

        /// <summary>
        /// Salva prima la connessione, così IdConn è valorizzato
        /// </summary>
        public override void Save(IDataProvider dp)
        {
            // Invalid levels are skipped without error, and then neither the connection nor the
            // level is written.
            if (!IsValidEntity()) return;
            // The connection is saved first so it has an IdConn, which is then copied into this
            // level's ID_CONN before the level row is written.
            mConnection.Save(dp);
            IdConn = mConnection.IdConn;
            base.Save(dp);
        }
    }
}
