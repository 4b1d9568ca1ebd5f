/*
 * Holds one stored map record: its owner, its coordinate system, a WGS84 conversion string, a
 * world extent, a screen extent and an ordered list of themes. Property setters cut strings to
 * their column width. While RegisterEdit is on, they also mark the entity edited and collect the
 * changed properties so that Save can issue a partial update. Theme edits go through AddThemes and
 * DeleteThemes, which assign or shift DisplayOrder, queue stored themes for deletion and, when
 * adding, refresh the extent. Save writes the map first, then stamps IdMap on every theme, saves
 * the themes and deletes the queued ones; Delete removes the map and then its themes.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using it.Soldevia.FX.Attributes.DBAttribute;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.Geo.IO.CoordinateSystems;
using it.Soldevia.FX.Geo.CoordinateSystems;

namespace it.Soldevia.FX.TORRITRA.GIS
{
    /// <summary>
    /// Persisted in TORRITRA_MAPS, keyed on ID. A property change is recorded for a partial update
    /// only while RegisterEdit is true. Otherwise setters just store the value.
    /// </summary>
    [DBTableAttribute("TORRITRA_MAPS", "ID")]
    public class Map : IDalItem
    {

        public Map()
        {
        }
        /// <summary>
        /// Cached owner, filled on the first User read or replaced by the User setter.
        /// </summary>
        private User mUser;
        public User User
        {
            // Loads the owner lazily from Main.IDP by IdUser on the first read and caches it. With
            // no IdUser it returns null without touching the provider.
            get
            {
                if (IdUser == null)
                    return null;
                if (mUser == null)
                    mUser = Main.IDP.Read<User>(IdUser, CascadeType.Auto, false);
                return mUser;
            }

            // Assigning the same instance does nothing. Otherwise IdUser follows the new user
            // through the IdUser setter, so the change is recorded as an edit when RegisterEdit is
            // on.
            set
            {
                if (mUser == value)
                    return;
                mUser = value;
                IdUser = mUser == null ? null : mUser.Id;
            }
        }
        /// <summary>
        /// PropertyInfo handle for IdMap, looked up through MapperHelper on each read. The setters
        /// pass these handles to AddPropertyUpdate so that Update knows which columns changed.
        /// </summary>
        public static PropertyInfo IdMapProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(Map), "IdMap"); }
        }
        private string mIdMap;
        [DBFieldAttribute("ID", "String", false, 32)]
        public string IdMap
        {
            get { return mIdMap; }
            // Values longer than the 32-character column keep only their first 32 characters, so a
            // 40-character id is stored cut to 32. The change test compares the cut value, so
            // setting the same long string again records nothing.
            set
            {
                string _val = value;
                if (_val != null)
                    if (_val.Length > 32)
                        _val = _val.Substring(0, 32);
                // A change is flagged only while RegisterEdit is true. The field is stored either
                // way, so values set while RegisterEdit is false leave EditEntity and the update
                // list untouched.
                if (mIdMap != _val)
                    if (_registeredit)
                    {
                        _edit = true;
                        AddPropertyUpdate(IdMapProp);
                    }
                mIdMap = _val;
            }
        }
        public static PropertyInfo IdUserProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(Map), "IdUser"); }
        }
        private string mIdUser;
        [DBFieldAttribute("ID_USER", "String", true, 32)]
        public string IdUser
        {
            get { return mIdUser; }
            set
            {
                string _val = value;
                if (_val != null)
                    if (_val.Length > 32)
                        _val = _val.Substring(0, 32);
                if (mIdUser != _val)
                    if (_registeredit)
                    {
                        _edit = true;
                        AddPropertyUpdate(IdUserProp);
                    }
                mIdUser = _val;
            }
        }
        public static PropertyInfo IdCoordinateSystemProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(Map), "IdCoordinateSystem"); }
        }
        private string mIdCoordinateSystem;
        [DBFieldAttribute("IDCS", "String", true, 32)]
        public string IdCoordinateSystem
        {
            get { return mIdCoordinateSystem; }
            set
            {
                string _val = value;
                if (_val != null)
                    if (_val.Length > 32)
                        _val = _val.Substring(0, 32);
                // Follows the same cut-then-compare rule as IdMap; this setter is also reached
                // from the CoordinateSystem setter.
                if (mIdCoordinateSystem != _val)
                    if (_registeredit)
                    {
                        _edit = true;
                        AddPropertyUpdate(IdCoordinateSystemProp);
                    }
                mIdCoordinateSystem = _val;
            }
        }
        public static PropertyInfo DescriptionProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(Map), "Description"); }
        }
        private string mDescription;
        [DBFieldAttribute("DESCRIPTION", "String", true,255)]
        public string Description
        {
            get { return mDescription; }
            set
            {
                // Cut to the 255-character column before the change test.
                string _val = value;
                if (_val != null)
                    if (_val.Length > 255)
                        _val = _val.Substring(0, 255);
                if (mDescription != _val)
                    if (_registeredit)
                    {
                        _edit = true;
                        AddPropertyUpdate(DescriptionProp);
                    }
                mDescription = _val;
            }
        }
        public static PropertyInfo MinXProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(Map), "MinX"); }
        }
        private double mMinX;
        /// <summary>
        /// Corner of the world extent read by MBR. A change while RegisterEdit is on is recorded
        /// like the string columns, with no truncation.
        /// </summary>
        [DBFieldAttribute("MIN_X", "Double", true)]
        public double MinX
        {
            get { return mMinX; }
            set
            {
                // Exact double comparison: any different value, however small the difference,
                // counts as an edit.
                if (mMinX != value)
                    if (_registeredit)
                    {
                        _edit = true;
                        AddPropertyUpdate(MinXProp);
                    }
                mMinX = value;
            }
        }
        public static PropertyInfo MinYProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(Map), "MinY"); }
        }
        private double mMinY;
        [DBFieldAttribute("MIN_Y", "Double", true)]
        public double MinY
        {
            get { return mMinY; }
            set
            {
                if (mMinY != value)
                    if (_registeredit)
                    {
                        _edit = true;
                        AddPropertyUpdate(MinYProp);
                    }
                mMinY = value;
            }
        }
        public static PropertyInfo MaxXProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(Map), "MaxX"); }
        }
        private double mMaxX;
        [DBFieldAttribute("MAX_X", "Double", true)]
        public double MaxX
        {
            get { return mMaxX; }
            set
            {
                if (mMaxX != value)
                    if (_registeredit)
                    {
                        _edit = true;
                        AddPropertyUpdate(MaxXProp);
                    }
                mMaxX = value;
            }
        }
        public static PropertyInfo MaxYProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(Map), "MaxY"); }
        }
        private double mMaxY;
        [DBFieldAttribute("MAX_Y", "Double", true)]
        public double MaxY
        {
            get { return mMaxY; }
            set
            {
                if (mMaxY != value)
                    if (_registeredit)
                    {
                        _edit = true;
                        AddPropertyUpdate(MaxYProp);
                    }
                mMaxY = value;
            }
        }
        public static PropertyInfo ScreenMinXProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(Map), "ScreenMinX"); }
        }
        private double mScreenMinX;
        /// <summary>
        /// Screen extent, kept apart from the world extent and read back through ScreenMBR.
        /// </summary>
        [DBFieldAttribute("SCR_MIN_X", "Double", true)]
        public double ScreenMinX
        {
            get { return mScreenMinX; }
            set
            {
                if (mScreenMinX != value)
                    if (_registeredit)
                    {
                        _edit = true;
                        AddPropertyUpdate(ScreenMinXProp);
                    }
                mScreenMinX = value;
            }
        }
        public static PropertyInfo ScreenMinYProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(Map), "ScreenMinY"); }
        }
        private double mScreenMinY;
        [DBFieldAttribute("SCR_MIN_Y", "Double", true)]
        public double ScreenMinY
        {
            get { return mScreenMinY; }
            set
            {
                if (mScreenMinY != value)
                    if (_registeredit)
                    {
                        _edit = true;
                        AddPropertyUpdate(ScreenMinYProp);
                    }
                mScreenMinY = value;
            }
        }
        public static PropertyInfo ScreenMaxXProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(Map), "ScreenMaxX"); }
        }
        private double mScreenMaxX;
        [DBFieldAttribute("SCR_MAX_X", "Double", true)]
        public double ScreenMaxX
        {
            get { return mScreenMaxX; }
            set
            {
                if (mScreenMaxX != value)
                    if (_registeredit)
                    {
                        _edit = true;
                        AddPropertyUpdate(ScreenMaxXProp);
                    }
                mScreenMaxX = value;
            }
        }
        public static PropertyInfo ScreenMaxYProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(Map), "ScreenMaxY"); }
        }
        private double mScreenMaxY;
        [DBFieldAttribute("SCR_MAX_Y", "Double", true)]
        public double ScreenMaxY
        {
            get { return mScreenMaxY; }
            set
            {
                if (mScreenMaxY != value)
                    if (_registeredit)
                    {
                        _edit = true;
                        AddPropertyUpdate(ScreenMaxYProp);
                    }
                mScreenMaxY = value;
            }
        }
        public static PropertyInfo Wgs84InfoProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(Map), "Wgs84Info"); }
        }
        private string mWgs84Info;
        [DBFieldAttribute("TOWGS84", "String", true,255)]
        public string Wgs84Info
        {
            get { return mWgs84Info; }
            set
            {
                string _val = value;
                if (_val != null)
                    if (_val.Length > 255)
                        _val = _val.Substring(0, 255);
                if (mWgs84Info != _val)
                    if (_registeredit)
                    {
                        _edit = true;
                        AddPropertyUpdate(Wgs84InfoProp);
                    }
                mWgs84Info = _val;
                // The parsed conversion is cached in _wgsconv for the CoordinateSystem getter. A
                // null or empty value skips parsing and leaves any earlier cached conversion in
                // place.
                if (!string.IsNullOrEmpty(mWgs84Info))
                    _wgsconv = CoordinateSystemWktReader.ParseWgs84Info(mWgs84Info);
            }
        }
        /// <summary>
        /// Parsed form of Wgs84Info, applied to the linked coordinate system's horizontal datum
        /// each time CoordinateSystem is read.
        /// </summary>
        private Wgs84ConversionInfo _wgsconv;
        /// <summary>
        /// World extent built from MinX through MaxY. Envelope takes its arguments as minX, maxX,
        /// minY, maxY, not as two corner points.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Envelope MBR
        {
            get
            {
                // All four values at zero stand for no extent, so a zero-sized box at the origin
                // cannot be told apart from a missing extent and reads as null.
                if (mMinX == 0 && mMinY == 0 && mMaxX == 0 && mMaxY == 0)
                    return null;
                else
                    return new Envelope(mMinX, mMaxX, mMinY, mMaxY);
            }
            set
            {
                // A null envelope is ignored rather than clearing the extent. Assigning goes
                // through the four setters, so each changed corner is recorded for update.
                if (value == null)
                    return;
                MinX = value.MinX;
                MinY = value.MinY;
                MaxX = value.MaxX;
                MaxY = value.MaxY;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public Envelope ScreenMBR
        {
            get
            {
                // Uses the same all-zero rule as MBR.
                if (mScreenMinX == 0 && mScreenMinY == 0 && mScreenMaxX == 0 && mScreenMaxY == 0)
                    return null;
                else
                    return new Envelope(mScreenMinX, mScreenMaxX, mScreenMinY, mScreenMaxY);
            }
            set
            {
                if (value == null)
                    return;
                ScreenMinX = value.MinX;
                ScreenMinY = value.MinY;
                ScreenMaxX = value.MaxX;
                ScreenMaxY = value.MaxY;
            }
        }
        private CoordinateSystem mCoordinateSystem;
        /// <summary>
        /// Combines the themes' current extents without recalculating them first.
        /// </summary>
        public void CalculateMBR()
        {
              CalculateMBR(false);
        }
        /// <summary>
        /// Unions the MBR of every theme that has one into the map's MBR and skips themes whose MBR
        /// is null. With calculateTheme true, each theme recomputes its own extent first. With no
        /// themes, MBR is set to an all-zero envelope, which MBR then reads back as null. If every
        /// theme's MBR is null, mbr stays null, the MBR setter ignores it and the old extent
        /// remains.
        /// </summary>
        public void CalculateMBR(bool calculateTheme)
        {
            // A null list leaves the extent untouched.
            if (mThemes == null)
                return;
            if (mThemes.Count == 0)
            {
                MBR = new Envelope( 0, 0, 0, 0);
                return;
            }
            Envelope mbr = null;
            foreach (Theme t in mThemes)
            {
                if (calculateTheme)
                    t.CalculateMBR();
                if (t.MBR == null) continue;
                // The first non-null theme extent seeds the running box. For example, themes
                // spanning x 0..10 and x 5..20 give a union covering x 0..20.
                if (mbr == null)
                    mbr = t.MBR;
                else
                    mbr = mbr.Union(t.MBR);
            }
            MBR = mbr;
        }

        [DBFieldLinkAttribute("IDCS", "TORRITRA_COORDINATE_SYSTEMS", "ID")]
        public CoordinateSystem CoordinateSystem
        {
            // When the system is horizontal and Wgs84Info has been parsed, each read writes the
            // cached conversion into the datum's Wgs84Parameters, so the returned object carries
            // this map's TOWGS84 settings.
            get
            {
                if (mCoordinateSystem != null)
                {
                    if (mCoordinateSystem.SRID is HorizontalCoordinateSystem && _wgsconv!=null)
                        (mCoordinateSystem.SRID as HorizontalCoordinateSystem).HorizontalDatum.Wgs84Parameters = _wgsconv;
                }
                return mCoordinateSystem;
            }
            set
            {
                // Keeps IdCoordinateSystem in step, which records the change when RegisterEdit is
                // on.
                mCoordinateSystem = value;
                if (mCoordinateSystem == null)
                    IdCoordinateSystem = null;
                else
                    IdCoordinateSystem = mCoordinateSystem.Id;
            }
        }

        /// <summary>
        /// Held in memory and written or removed through SaveList and DeleteList.
        /// </summary>
        private List<Theme> mThemes = new List<Theme>();
        /// <summary>
        /// Set after the first sort by the Themes getter, so later reads skip sorting.
        /// </summary>
        private bool _orderedTheme = false;
        /// <summary>
        /// Comparison for List.Sort that orders themes by ascending DisplayOrder. Null entries are
        /// handled without being dereferenced.
        /// </summary>
        private static int OrderTheme(Theme x, Theme y)
        {
            if ((x == null) && (y == null))
                return 0;
            else if (x == null)
                return -1;
            else if (y == null)
                return 0;
            else
                return x.DisplayOrder.CompareTo(y.DisplayOrder);
        }

        [DBFieldLinkAttribute("ID", "TORRITRA_THEMES", "ID_MAP")]
        public List<Theme> Themes
        {
            get
            {
                // The list is sorted in place once, on the first read. Themes added later by
                // AddThemes are appended with increasing DisplayOrder.
                if (!_orderedTheme)
                {
                    mThemes.Sort(OrderTheme);
                    _orderedTheme = true;
                }
                return mThemes;
            }
            set { mThemes = value; }
        }

        public void AddThemes(Theme item)
        {
            if (mThemes == null)
                mThemes = new List<Theme>();
            // The new theme gets the highest DisplayOrder plus one: with orders 1, 3, 2 it gets 4,
            // and with an empty list it gets 1.
            int i = 0;
            if (mThemes.Count > 0)
            {
                foreach (Theme t in mThemes )
                    if (i < t.DisplayOrder)
                        i = t.DisplayOrder;
            }
            // Copies the current IdMap, which is null for a map that has not been created yet;
            // Save stamps it again through AssignListId.
            item.IdMap = IdMap;
            item.DisplayOrder = i + 1;
            mThemes.Add(item);
            // Refreshes the map extent from the themes' existing MBRs.
            CalculateMBR();
        }

        /// <summary>
        /// Removed themes that were already linked to a map. SaveList and DeleteList delete them
        /// and then drop the list.
        /// </summary>
        private List<Theme> mThemesDelete;

        public void DeleteThemes(Theme item)
        {
            if (mThemes == null)
                return;
            if (mThemes.Count == 0)
                return;
            // An item not in the list gives index -1. The indexer then throws inside the other
            // overload's try block, and nothing is removed.
            DeleteThemes(mThemes.IndexOf(item)); 
        }
        public void DeleteThemes(int index)
        {
            if (mThemes == null)
                return ;
            if (mThemes.Count == 0)
                return ;
            try
            {
                if (mThemesDelete == null)
                    mThemesDelete = new List<Theme>();
                // Only themes with an IdMap are queued for deletion; a theme without one has no
                // stored link and is simply dropped. The Contains check keeps a theme from being
                // queued twice.
                if (mThemes[index].IdMap != null)
                {
                    if (!mThemesDelete.Contains(mThemes[index]))
                        mThemesDelete.Add(mThemes[index]);
                }
                // Closes the gap left in DisplayOrder: removing order 2 from 1, 2, 3 leaves 1, 2.
                int removedOrder = mThemes[index].DisplayOrder;
                mThemes.RemoveAt(index);
                foreach (Theme t in mThemes)
                {
                    if (t.DisplayOrder > removedOrder)
                        t.DisplayOrder -= 1;
                }
            }
            catch
            {}
        }
        public void CreateSingolLinkClass(IDataProvider dp)
        {
        }

        /// <summary>
        /// Stamps the map's IdMap on every theme in the list, including themes added before the map
        /// had one.
        /// </summary>
        public void AssignListId()
        {
            foreach (Theme t in mThemes)
                t.IdMap = IdMap;
        }
        /// <summary>
        /// Saves each current theme, then deletes each queued one and clears the queue, so a later
        /// save does not delete them again.
        /// </summary>
        public void SaveList(IDataProvider dp)
        {
            if (mThemes != null)
                foreach (Theme t in mThemes)
                    t.Save(dp);
            if (mThemesDelete != null)
            {
                foreach (Theme t in mThemesDelete)
                    t.Delete(dp);
                mThemesDelete = null;
            }
        }
        /// <summary>
        /// Deletes current and queued themes alike; Delete calls it after removing the map row.
        /// </summary>
        public void DeleteList(IDataProvider dp)
        {
            if (mThemes != null)
                foreach (Theme t in mThemes)
                    t.Delete(dp);
            if (mThemesDelete != null)
            {
                foreach (Theme t in mThemesDelete)
                    t.Delete(dp);
                mThemesDelete = null;
            }
        }


        /// <summary>
        /// Set by a recorded setter change or through EditEntity. Save issues an Update only when
        /// it is true.
        /// </summary>
        bool _edit = false;
        /// <summary>
        /// Off by default, so setters on a new Map, including those DuplicateToUser calls, record
        /// nothing.
        /// </summary>
        bool _registeredit = false;

        [System.Xml.Serialization.XmlIgnore]
        public bool EditEntity
        {
            get
            {
                return _edit;
            }
            set
            {
                _edit = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool RegisterEdit
        {
            get
            {
                return _registeredit;
            }
            set
            {
                _registeredit = value;
            }
        }
        /// <summary>
        /// Distinct list of changed properties that is passed to Update as the columns to write. It
        /// is created on the first recorded change.
        /// </summary>
        private List<PropertyInfo> _editProperties;
        private void AddPropertyUpdate(PropertyInfo prop)
        {
            if (_editProperties == null) _editProperties = new List<PropertyInfo>();
            if (!_editProperties.Contains(prop)) _editProperties.Add(prop);
        }
        public bool IsValidEntity()
        {
            return true;
        }
        /// <summary>
        /// Uses the application-wide provider Main.IDP.
        /// </summary>
        public void Save()
        {
            Save(Main.IDP);
        }
        public void Save(IDataProvider dp)
        {
            if (!IsValidEntity())
                return;
            CreateSingolLinkClass(dp);
            // A map with no IdMap is created. A map with an IdMap is updated only when it is
            // marked edited, using the recorded property list. A null provider skips this step,
            // but the theme steps below still run with it.
            if (dp != null)
            {
                if (mIdMap == null)
                    dp.Create<Map>(this);
                else
                    if (_edit) dp.Update<Map>(_editProperties, this);
            }
            // Runs after the map is written, so the themes receive whatever IdMap the map holds at
            // that point; then the themes are saved and the queued removals deleted.
            AssignListId();
            SaveList(dp);
        }
        public void Delete()
        {
            Delete(Main.IDP);
        }

        /// <summary>
        /// Deletes the map row first, then each current and queued theme.
        /// </summary>
        public void Delete(IDataProvider dp)
        {
            dp.Delete<Map>(this);
            DeleteList(dp);
        }

        /// <summary>
        /// Builds an HTML table of the id, owner id, description and the four world-extent values;
        /// the screen extent and coordinate system are left out.
        /// </summary>
        public string ToHtml()
        {
            string _t = "<table border=0 cellpadding=0 cellspacing=0 style=\"height:250px\">";
            string _c = "style=\"vertical-align:middle; text-align:left; width:400px\"";
            string _r = "style=\"height:30px\"";
            _t += "<tr " + _r + "><td width=130px>IdMap</td><td " + _c + " ><b>" + IdMap + "</b></td></tr>";
            _t += "<tr " + _r + "><td width=130px>IdUser</td><td " + _c + " ><b>" + IdUser + "</b></td></tr>";
            _t += "<tr " + _r + "><td width=130px>Description</td><td " + _c + " ><b>" + Description + "</b></td></tr>";
            _t += "<tr " + _r + "><td width=130px>MinX</td><td " + _c + " ><b>" + MinX.ToString() + "</b></td></tr>";
            _t += "<tr " + _r + "><td width=130px>MinY</td><td " + _c + " ><b>" + MinY.ToString() + "</b></td></tr>";
            _t += "<tr " + _r + "><td width=130px>MaxX</td><td " + _c + " ><b>" + MaxX.ToString() + "</b></td></tr>";
            _t += "<tr " + _r + "><td width=130px>MaxY</td><td " + _c + " ><b>" + MaxY.ToString() + "</b></td></tr>";
            _t += "</table>";
            return _t;
        }

        public override string ToString()
        {
            return "DA IMPLEMENTARE";
        }

        public bool EqualsDalItem(IDalItem obj)
        {
            return DalItemHelper.Equals(this, obj);
        }
        /// <summary>
        /// Returns a new Map filled from this one by DalItemHelper.CopyDalItem.
        /// </summary>
        public Map Clone()
        {
            Map m = new Map();
            DalItemHelper.CopyDalItem(this, m);
            return m;
        }
        public Image ClassImage
        {
            get
            {
                // Reads the cached mUser field rather than the User property, so it never loads
                // from the provider, and a map whose owner is not yet loaded shows the standard
                // icon. A loaded owner whose UserName is ADMIN gets the system icon.
                if (mUser != null)
                {
                    if (mUser.UserName == "ADMIN")
                        return Properties.Resources.Map_System_32;
                }
                return Properties.Resources.Map_32;
            }
        }

        public string ClassDescription
        {
            get
            {
                return "Mappa Geografica";
            }
        }

        /// <summary>
        /// Uses the description as the label, which is null when no description is set.
        /// </summary>
        public string LabelEntity
        {
            get
            {
                return mDescription;
            }
        }

        public string DetailsHTML
        {
            get
            {
                return null;
            }
        }

        public it.Soldevia.FX.DAL.DalItemControl GetDetailsControl()
        {
            return new it.Soldevia.FX.DAL.DalItemControl();
        }

        /// <summary>
        /// Builds an unsaved copy owned by u. IdMap stays null, so Save creates the copy. The world
        /// extent is not copied directly; each AddThemes call recomputes it from the duplicated
        /// themes. Themes are read through the sorted Themes getter, so the copies are added in
        /// display order and renumbered 1, 2, 3 and so on.
        /// </summary>
        public Map DuplicateToUser(User u)
        {
            Map m = new Map();
            // Going through the User setter also sets IdUser from u; a null u leaves IdUser null.
            m.User = u;
            m.Description = Description;
            m.IdCoordinateSystem = IdCoordinateSystem;
            m.Wgs84Info = Wgs84Info;
            m.ScreenMaxX = ScreenMaxX;
            m.ScreenMinX = ScreenMinX;
            m.ScreenMaxY = ScreenMaxY;
            m.ScreenMinY = ScreenMinY;

            foreach (Theme t in Themes)
            {
                Theme tn = t.DuplicateTheme();
                m.AddThemes(tn);
            }
            return m;
        }


    }

}
