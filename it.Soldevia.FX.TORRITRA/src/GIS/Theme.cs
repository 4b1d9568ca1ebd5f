/*
 * Maps one map theme to a row of TORRITRA_THEMES: it draws either a level, read through that
 * level's provider, or another map, given by IdRefMap. Level and RefMap are lazily read from
 * Main.IDP by their ids, and their setters keep the id fields in step. The renderer is kept as an
 * object and passed to the database as bytes through RendererSerialization. Read fetches
 * geometries or a raster for a view, CalculateMBR takes its extent from the level or the map, and
 * DuplicateTheme makes an unsaved copy linked to this theme by IdThemaRif. Save writes the level
 * before the theme so ID_LEVEL refers to a stored row.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Xml.Serialization;
using it.Soldevia.FX.Attributes.DBAttribute;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;

namespace it.Soldevia.FX.TORRITRA.GIS
{
    /// <summary>
    /// Tema di una mappa, tabella TORRITRA_THEMES: disegna un livello (Level) con il suo renderer
    /// oppure un'altra mappa (RefMap). Il renderer è salvato serializzato in Renderer. IdThemaRif
    /// è il tema di sistema da cui il tema è stato duplicato.
    /// </summary>
    [DBTable("TORRITRA_THEMES", "ID")]
    public class Theme : TORRITRA.DalItemBase
    {
        private string mIdTheme;
        private string mIdMap;
        private string mIdLevel;
        private string mIdRefMap;
        private string mIdThemaRif;
        private string mDescription;
        private double mMinScale;
        private double mMaxScale;
        /// <summary>
        /// New themes start visible.
        /// </summary>
        private bool mVisible = true;
        private int mDisplayOrder;
        private bool mSnap;
        private string mFilterCondition;
        private string mFieldFilter;
        private double mMinX, mMinY, mMaxX, mMaxY;
        private IRenderer mRenderer;
        private Level mLevel;
        private Map mRefMap;
        private Image mPreview;
        /// <summary>
        /// Holds the last read error for display; nothing here sets it.
        /// </summary>
        private string mThemeError;

        public Theme()
        {
        }

        #region Properties
        /// <summary>
        /// Property metadata for Description and IdThemaRif, looked up through MapperHelper on each
        /// call.
        /// </summary>
        public static PropertyInfo DescriptionProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(Theme), "Description"); }
        }
        public static PropertyInfo IdThemaRifProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(Theme), "IdThemaRif"); }
        }

        [DBField("ID", "String", false, 32)]
        public string IdTheme
        {
            get { return mIdTheme; }
            set { SetField(ref mIdTheme, value, "IdTheme"); }
        }

        [DBField("ID_MAP", "String", true, 32)]
        public string IdMap
        {
            get { return mIdMap; }
            set { SetField(ref mIdMap, value, "IdMap"); }
        }

        [DBField("ID_LEVEL", "String", true, 32)]
        public string IdLevel
        {
            get { return mIdLevel; }
            set { SetField(ref mIdLevel, value, "IdLevel"); }
        }

        [DBField("ID_REF_MAP", "String", true, 32)]
        public string IdRefMap
        {
            get { return mIdRefMap; }
            set { SetField(ref mIdRefMap, value, "IdRefMap"); }
        }

        [DBField("ID_THEMA_RIF", "String", true, 32)]
        public string IdThemaRif
        {
            get { return mIdThemaRif; }
            set { SetField(ref mIdThemaRif, value, "IdThemaRif"); }
        }

        [DBField("DESCRIPTION", "String", true, 255)]
        public string Description
        {
            get { return mDescription; }
            set { SetField(ref mDescription, value, "Description"); }
        }

        [DBField("MIN_SCALE", "Double", true)]
        public double MinScale
        {
            get { return mMinScale; }
            set { SetField(ref mMinScale, value, "MinScale"); }
        }

        [DBField("MAX_SCALE", "Double", true)]
        public double MaxScale
        {
            get { return mMaxScale; }
            set { SetField(ref mMaxScale, value, "MaxScale"); }
        }

        [DBField("VISIBLE", "Boolean", true)]
        public bool Visible
        {
            get { return mVisible; }
            set { SetField(ref mVisible, value, "Visible"); }
        }

        [DBField("DISPLAY_ORDER", "Int32", true)]
        public int DisplayOrder
        {
            get { return mDisplayOrder; }
            set { SetField(ref mDisplayOrder, value, "DisplayOrder"); }
        }

        [DBField("SNAP", "Boolean", true)]
        public bool Snap
        {
            get { return mSnap; }
            set { SetField(ref mSnap, value, "Snap"); }
        }

        /// <summary>
        /// Condizione SQL applicata alla lettura del livello
        /// </summary>
        [DBField("FILTER_CONDITION", "String", true, 2000)]
        public string FilterCondition
        {
            get { return mFilterCondition; }
            set { SetField(ref mFilterCondition, value, "FilterCondition"); }
        }

        [DBField("FIELD_FILTER", "String", true, 255)]
        public string FieldFilter
        {
            get { return mFieldFilter; }
            set { SetField(ref mFieldFilter, value, "FieldFilter"); }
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
        /// Renderer serializzato (RendererSerialization), come è salvato
        /// </summary>
        [DBField("RENDERER", "Blob", true)]
        public byte[] Renderer
        {
            // Serialized again on each read, so each call returns a new array and later changes to
            // the renderer object are included.
            get { return (mRenderer == null) ? null : RendererSerialization.Serialize(mRenderer); }
            // Goes through RENDERER so the change is recorded by SetField under the name
            // "Renderer", the same name the database column property uses.
            set { RENDERER = (value == null) ? null : RendererSerialization.Deserialize(value); }
        }

        [XmlIgnore]
        public IRenderer RENDERER
        {
            get { return mRenderer; }
            set { SetField(ref mRenderer, value, "Renderer"); }
        }

        [DBFieldLink("ID_LEVEL", "TORRITRA_LEVELS", "ID")]
        public Level Level
        {
            get
            {
                // Read only once: after the first successful read the cached Level is returned
                // even if IdLevel later changes.
                if (mLevel == null && mIdLevel != null && Main.IDP != null)
                    mLevel = Main.IDP.Read<Level>(mIdLevel);
                return mLevel;
            }
            set
            {
                mLevel = value;
                IdLevel = (value == null) ? null : value.IdLevel;
            }
        }

        [XmlIgnore]
        public Map RefMap
        {
            get
            {
                // The referenced map is read with all its linked objects and lists, so its themes
                // come with it.
                if (mRefMap == null && mIdRefMap != null && Main.IDP != null)
                    mRefMap = Main.IDP.Read<Map>(mIdRefMap, CascadeType.AllObjectAndList, false);
                return mRefMap;
            }
            set
            {
                mRefMap = value;
                IdRefMap = (value == null) ? null : value.IdMap;
            }
        }

        [XmlIgnore]
        public Envelope MBR
        {
            get
            {
                // All four bounds at zero means no stored extent, the same rule Level uses.
                if (mMinX == 0 && mMinY == 0 && mMaxX == 0 && mMaxY == 0) return null;
                return new Envelope(mMinX, mMaxX, mMinY, mMaxY);
            }
            set
            {
                // Null is ignored, so the stored bounds stay as they were.
                if (value == null) return;
                MinX = value.MinX;
                MinY = value.MinY;
                MaxX = value.MaxX;
                MaxY = value.MaxY;
            }
        }

        /// <summary>
        /// Anteprima del renderer mostrata nella legenda
        /// </summary>
        [XmlIgnore]
        public Image Preview
        {
            get { return mPreview; }
            set { mPreview = value; }
        }

        /// <summary>
        /// Errore dell'ultima lettura del tema, null se riuscita
        /// </summary>
        [XmlIgnore]
        public string ThemeError
        {
            get { return mThemeError; }
            set { mThemeError = value; }
        }
        #endregion

        #region Funzioni
        /// <summary>
        /// Legge le geometrie del livello che interessano mbr. Un livello raster, o un tema con
        /// ImageRenderer, è letto come immagine di pixelSize unità per pixel nel sistema epsg.
        /// </summary>
        public IGeoDataReader Read(Envelope mbr, double pixelSize, string epsg)
        {
            // The Level getter may load the level here; a theme that points only at a map returns
            // null.
            if (Level == null) return null;
            // GetDataProvider makes sure LoadGeoLevel has run on the provider before the reader is
            // opened.
            IDataProvider idp = mLevel.GetDataProvider();
            // Raster levels and themes drawn by ImageRenderer read pixels, and FilterCondition is
            // not applied to them.
            if (mLevel.LevelType == LevelType.Raster || mRenderer is ImageRenderer)
                return idp.ExecuteGeoDataReaderRaster(mLevel.LevelName, mLevel.GeometryField, null, mbr, pixelSize, true, epsg);
            // An empty filter is passed as null so the provider adds no condition.
            return idp.ExecuteGeoDataReader(mLevel.LevelName, mLevel.GeometryField, null, mbr, pixelSize, string.IsNullOrEmpty(mFilterCondition) ? null : mFilterCondition);
        }

        /// <summary>
        /// L'estensione è quella del livello (calcolata se mancante) o della mappa riferita
        /// </summary>
        public void CalculateMBR()
        {
            Envelope mbr = null;
            // A level takes precedence over a referenced map; if the theme has neither, mbr stays
            // null and the setter keeps the old bounds.
            if (Level != null)
            {
                // The level's extent is computed only when missing; a stored extent is reused as
                // is.
                if (mLevel.MBR == null) mLevel.CalcolateMBR();
                mbr = mLevel.MBR;
            }
            else if (RefMap != null)
            {
                // The referenced map is asked to compute its extent before that extent is read.
                mRefMap.CalculateMBR(true);
                mbr = mRefMap.MBR;
            }
            MBR = mbr;
        }

        /// <summary>
        /// Copia da salvare (IdTheme null) che riferisce questo tema in IdThemaRif
        /// </summary>
        public Theme DuplicateTheme()
        {
            // IdTheme is left null, so saving the copy creates a new row.
            Theme t = new Theme();
            t.IdThemaRif = mIdTheme;
            t.Description = mDescription;
            // Level and RefMap are shared with the original, not copied, so saving the copy saves
            // the same level object.
            t.Level = Level;
            t.RefMap = RefMap;
            t.MinScale = mMinScale;
            t.MaxScale = mMaxScale;
            t.Visible = mVisible;
            t.DisplayOrder = mDisplayOrder;
            t.Snap = mSnap;
            t.FilterCondition = mFilterCondition;
            t.FieldFilter = mFieldFilter;
            // An all-zero extent reads as null and is ignored by the copy's setter, which also
            // leaves the copy at zero.
            t.MBR = MBR;
            // The renderer is cloned so edits to the copy's renderer do not change the original.
            t.RENDERER = (mRenderer == null) ? null : (IRenderer)mRenderer.Clone();
            return t;
        }
        #endregion

        public override string ClassDescription
        {
            get { return "Tema"; }
        }

        public override string LabelEntity
        {
            get { return mDescription; }
        }

        public override bool IsValidEntity()
        {
            // Reading Level and RefMap here may load them, which lets Save use mLevel directly.
            return !string.IsNullOrEmpty(mDescription) && (Level != null || RefMap != null);
        }

        /// <summary>
        /// Salva prima il livello, così IdLevel è valorizzato
        /// </summary>
        public override void Save(IDataProvider dp)
        {
            if (!IsValidEntity()) return;
            // Only the level is saved first; a referenced map is expected to exist already and
            // only its id is written.
            if (mLevel != null)
            {
                mLevel.Save(dp);
                // The level's id, which may have been assigned by its Save, is copied into
                // ID_LEVEL before the theme row is written.
                IdLevel = mLevel.IdLevel;
            }
            base.Save(dp);
        }
    }
}
