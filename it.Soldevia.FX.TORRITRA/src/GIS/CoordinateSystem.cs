/*
 * Represents one row of a coordinate-system table and builds a parsed coordinate system from its
 * stored text. Each setter cuts strings to their column length. When RegisterEdit is on, a setter
 * that changes a value sets EditEntity and records that property's reflection info once. The SRID
 * getter parses TextWKT on first use and caches the result, and assigning TextWKT or Wgs84Info
 * clears that cache. Save creates the row when Id is null, updates only the recorded properties
 * when edits were flagged, and otherwise makes no provider call.
 */
namespace it.Soldevia.FX.TORRITRA.GIS
{
    #region Using directives

    using System;
    using System.Linq;

    using System.Reflection;
    using System.Collections.Generic;
    using CoordinateSystems = it.Soldevia.FX.Geo.CoordinateSystems;
    using it.Soldevia.FX.Attributes.DBAttribute;
    using it.Soldevia.FX.DAL;
    using it.Soldevia.FX.Geo.IO.CoordinateSystems;

    #endregion

    /// <summary>
    /// Maps to table TORRITRA_COORDINATE_SYSTEMS, keyed by column ID.
    /// </summary>
    [DBTableAttribute("TORRITRA_COORDINATE_SYSTEMS", "ID")]
    public class CoordinateSystem : IDalItem
    {
        #region Private fields

        /// <summary>
        /// Cache filled by the SRID getter; set back to null by the TextWKT and Wgs84Info setters
        /// so the next read parses again.
        /// </summary>
        private CoordinateSystems.ICoordinateSystem mSRID;
        /// <summary>
        /// A null Id is what makes Save call Create instead of Update.
        /// </summary>
        private System.String mId = default(System.String);
        private System.String mAuthorityName;
        private System.Int32 mAuthoritySRID;
        private System.String mTextWKT;
        private System.String mDescription;
        private System.String mWgs84Info;

        #endregion

        #region Constructors

        public CoordinateSystem()
        {
        }

        #endregion

        #region Public Properties

        [System.Xml.Serialization.XmlIgnore]
        public CoordinateSystems.ICoordinateSystem SRID
        {
            get
            {
                // Parses only when nothing is cached and there is WKT text, so null or empty
                // TextWKT gives null. If parsing yields null or a type that is not
                // ICoordinateSystem, mSRID stays null and every later read tries again.
                if (mSRID == null && !string.IsNullOrEmpty(mTextWKT))
                {
                    mSRID = CoordinateSystemWktReader.Parse(mTextWKT) as CoordinateSystems.ICoordinateSystem;
                    if (mSRID != null)
                    {
                        // TOWGS84 parameters are applied only to horizontal systems, and only when
                        // Wgs84Info is non-empty and parses to non-null; otherwise the datum keeps
                        // what the WKT defined.
                        if (mSRID is CoordinateSystems.HorizontalCoordinateSystem &&
                            !string.IsNullOrEmpty(mWgs84Info))
                        {
                            var wgs84info = CoordinateSystemWktReader.ParseWgs84Info(mWgs84Info);
                            if (wgs84info != null)
                                ((CoordinateSystems.HorizontalCoordinateSystem)mSRID).HorizontalDatum.Wgs84Parameters = wgs84info;
                        }
                    }
                }
                return mSRID;
            }
        }

        public static PropertyInfo IdProp
        {
            // The lookup is by the literal name "Id", so the string must match the property name
            // for change tracking to record it.
            get { return MapperHelper.GetPropertyInfo(typeof(CoordinateSystem), "Id"); }
        }

        [DBFieldAttribute("ID", "String", false, 32)]
        public System.String Id
        {
            get
            {
                return mId;
            }
            set
            {
                // Longer values are cut to the column size: a 40-character value keeps its first
                // 32 characters. Null is kept as null.
                System.String val = value;
                if (val != null)
                    if (val.Length > 32)
                        val = val.Substring(0, 32);
                // A change is recorded only when the value differs and RegisterEdit is true; with
                // the default false, EditEntity and the change list stay untouched.
                if (mId != val)
                    if (_registeredit)
                    {
                        _edit = true;
                        AddPropertyUpdate(IdProp);
                    }
                // The field is assigned whether or not a change was recorded.
                mId = val;
            }
        }

        public static PropertyInfo AuthorityNameProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(CoordinateSystem), "AuthorityName"); }
        }

        [DBFieldAttribute("AUTH_NAME", "String", true, 255)]
        public System.String AuthorityName
        {
            get
            {
                return mAuthorityName;
            }
            set
            {
                System.String val = value;
                if (val != null)
                    if (val.Length > 255)
                        val = val.Substring(0, 255);
                if (mAuthorityName != val)
                    if (_registeredit)
                    {
                        _edit = true;
                        AddPropertyUpdate(AuthorityNameProp);
                    }
                mAuthorityName = val;
            }
        }

        public static PropertyInfo AuthoritySRIDProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(CoordinateSystem), "AuthoritySRID"); }
        }

        [DBFieldAttribute("AUTH_SRID", "Int32", true)]
        public System.Int32 AuthoritySRID
        {
            get
            {
                return mAuthoritySRID;
            }
            set
            {
                System.Int32 val = value;
                // No length limit applies to the integer column; tracking follows the same rule as
                // the string properties.
                if (mAuthoritySRID != val)
                    if (_registeredit)
                    {
                        _edit = true;
                        AddPropertyUpdate(AuthoritySRIDProp);
                    }
                mAuthoritySRID = val;
            }
        }

        public static PropertyInfo TextWKTProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(CoordinateSystem), "TextWKT"); }
        }

        [DBFieldAttribute("SRTEXT", "String", true, 3000)]
        public System.String TextWKT
        {
            get
            {
                return mTextWKT;
            }
            set
            {
                System.String val = value;
                if (val != null)
                    if (val.Length > 3000)
                        val = val.Substring(0, 3000);
                // The comparison uses the already-truncated value, so a longer string whose first
                // 3000 characters equal the current text records no change.
                if (mTextWKT != val)
                    if (_registeredit)
                    {
                        _edit = true;
                        AddPropertyUpdate(TextWKTProp);
                    }
                mTextWKT = val;
                // The cache is cleared even when the text is unchanged, so the next SRID read
                // parses again.
                mSRID = null;
            }
        }

        public static PropertyInfo DescriptionProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(CoordinateSystem), "Description"); }
        }

        [DBFieldAttribute("DESCRIPTION", "String", true, 255)]
        public System.String Description
        {
            get
            {
                return mDescription;
            }
            set
            {
                System.String val = value;
                if (val != null)
                    if (val.Length > 255)
                        val = val.Substring(0, 255);
                if (mDescription != val)
                    if (_registeredit)
                    {
                        _edit = true;
                        AddPropertyUpdate(DescriptionProp);
                    }
                mDescription = val;
            }
        }

        public static PropertyInfo Wgs84InfoProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(CoordinateSystem), "Wgs84Info"); }
        }

        [DBFieldAttribute("TOWGS84", "String", true, 255)]
        public System.String Wgs84Info
        {
            get
            {
                return mWgs84Info;
            }
            set
            {
                System.String val = value;
                if (val != null)
                    if (val.Length > 255)
                        val = val.Substring(0, 255);
                if (mWgs84Info != val)
                    if (_registeredit)
                    {
                        _edit = true;
                        AddPropertyUpdate(Wgs84InfoProp);
                    }
                mWgs84Info = val;
                // Wgs84Info feeds the parameters set on the horizontal datum, so the cached system
                // is dropped to pick up the new text.
                mSRID = null;
            }
        }

        #endregion

        #region Public Methods

        public void CreateSingolLinkClass(IDataProvider dp)
        {
        }

        public void AssignListId()
        {
        }

        public void SaveList()
        {
        }

        #endregion

        #region Private & Protected Methods

        [System.Xml.Serialization.XmlIgnore]
        public bool EditEntity { get { return _edit; } set { _edit = value; } }

        [System.Xml.Serialization.XmlIgnore]
        public bool RegisterEdit { get { return _registeredit; } set { _registeredit = value; } }

        private List<System.Reflection.PropertyInfo> _editProperties;
        private bool _edit = false;
        private bool _registeredit = false;

        /// <summary>
        /// The list is created on first use and holds no duplicates, so setting the same property
        /// twice lists it once for Update.
        /// </summary>
        private void AddPropertyUpdate(System.Reflection.PropertyInfo prop)
        {
            if (_editProperties == null)
                _editProperties = new List<System.Reflection.PropertyInfo>();

            if (!_editProperties.Contains(prop))
                _editProperties.Add(prop);
        }

        public bool IsValidEntity()
        {
            return true;
        }

        public void Save()
        {
            // Uses the provider held in Main.IDP.
            Save(Main.IDP);
        }

        /// <summary>
        /// Order is: validity check, link creation, then Create or Update, then AssignListId and
        /// SaveList, which run in both branches. With an Id set and EditEntity false, no Create or
        /// Update call is made.
        /// </summary>
        public void Save(IDataProvider dp)
        {
            if (!IsValidEntity())
                return;
            CreateSingolLinkClass(dp);
            if (mId == null)
            {
                dp.Create(this);
            }
            else if (_edit)
            {
                // Only the properties recorded by the setters are passed, so the provider receives
                // just the changed columns.
                dp.Update(_editProperties, this);
            }
            AssignListId();
            SaveList();
        }

        public void Delete()
        {
            // Uses the provider held in Main.IDP, like Save().
            Delete(Main.IDP);
        }

        public void Delete(IDataProvider dp)
        {
            // The item is handed to the provider without checking whether Id is set.
            dp.Delete(this);
        }

        public string ToHtml()
        {
            // Builds a one-row table with the label "Description" and the Description value in
            // bold; a null Description concatenates as an empty string, giving an empty bold cell.
            string label = "<table border=0 cellpadding=0 cellspacing=0 style=\"height:250px\">";
            string rowValueCell = "style=\"vertical-align:middle; text-align:left; width:400px\"";
            string rowStyle = "style=\"height:30px\"";

            label += "<tr " + rowStyle + "><td width=130px>Description</td><td " + rowValueCell + " ><b>" + Description + "</b></td></tr>";

            label += "</table>";
            return label;
        }

        #endregion

        #region Generated methods implementation

        public override string ToString()
        {
            // Returns LabelEntity, which is Description, so the result is null when no description
            // is set.
            return LabelEntity;
        }

        public bool EqualsDalItem(IDalItem obj)
        {
            return DalItemHelper.Equals(this, obj);
        }

        /// <summary>
        /// The copy is filled by DalItemHelper.CopyDalItem; which fields and flags carry over
        /// depends on that helper.
        /// </summary>
        public CoordinateSystem Clone()
        {
            var res = new CoordinateSystem();
            DalItemHelper.CopyDalItem(this, res);
            return res;
        }

        #region IDalItem Members

        public System.Drawing.Image ClassImage
        {
            get { return null; }
        }

        public string ClassDescription
        {
            // Fixed display text for the class, returned as is.
            get { return "Sistem di Coordinate"; }
        }

        public string LabelEntity
        {
            // Also serves as the ToString result.
            get { return mDescription; }
        }

        public string DetailsHTML
        {
            get { return null; }
        }

        #endregion

        #region IDalItem Members

        public it.Soldevia.FX.DAL.DalItemControl GetDetailsControl()
        {
            // Returns a new control with default settings on each call.
            return new it.Soldevia.FX.DAL.DalItemControl();
        }

        #endregion

        #endregion
    }
}
