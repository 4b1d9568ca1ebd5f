/*
 * Data record for one row of TORRITRA_ROLE_FIELD_GRANTS, linking a role id, a table name and a
 * field name to a short Auth value. Each setter trims strings to the column width. When
 * RegisterEdit is on, a setter that changes a value sets the edit flag and records that property.
 * Save then either creates the row when Id is null, or updates only the recorded properties. The
 * list-related IDalItem members are empty, so Save and Delete touch only this row.
 */
using System;
using System.IO;
using System.Data.SqlClient; 
using System.Reflection;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using it.Soldevia.FX.Utils;
using it.Soldevia.FX.Attributes.DBAttribute;
using it.Soldevia.FX.DAL;

namespace it.Soldevia.FX.TORRITRA
{
    /// <summary>
    /// The mapping attributes name the table, its key column ID, and the column behind each
    /// property.
    /// </summary>
    [DBTable("TORRITRA_ROLE_FIELD_GRANTS", "ID")]
    public class RoleFieldGrants : IDalItem
    {
        string mId;
        string mIdRole;
        string mTableName;
        string mFieldName;
        short mAuth;

        /// <summary>
        /// Properties changed while tracking was on; created on first use, with no duplicates, and
        /// never cleared in this class.
        /// </summary>
        List<PropertyInfo> _editProperties;

        public RoleFieldGrants()
        {

        }

 


        #region Public Property

        /// <summary>
        /// Looks the property up by name through MapperHelper on each access; the result is handed
        /// to AddPropertyUpdate and from there to the data provider's Update.
        /// </summary>
        public static PropertyInfo IdProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(RoleFieldGrants), "Id"); }
        }
        [DBField("ID", "String", false, 32)]
        public string Id
        {
            get { return mId; }
            set
            {
                // Truncation happens before the change test, so a 40-character value keeps its
                // first 32 characters and only counts as a change if those differ from the stored
                // id.
                string newValue = value;
                if (newValue != null)
                    if (newValue.Length > 32) newValue = newValue.Substring(0, 32);
                // When tracking is off, the value is still stored but nothing is recorded, so a
                // later Save only updates it if the edit flag is set some other way.
                if (mId != newValue)
                    if (_registeredit)
                    {
                        _edit = true;
                        AddPropertyUpdate(RoleFieldGrants.IdProp);
                    }
                mId = newValue;
            }
        }

        public static PropertyInfo IdRoleProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(RoleFieldGrants), "IdRole"); }
        }
        [DBField("ID_ROLE", "String", true, 32)]
        public string IdRole
        {
            get { return mIdRole; }
            set
            {
                // Same trim-then-compare rule as Id, with the same 32-character limit.
                string newValue = value;
                if (newValue != null)
                    if (newValue.Length > 32) newValue = newValue.Substring(0, 32);
                if (mIdRole != newValue)
                    if (_registeredit)
                    {
                        _edit = true;
                        AddPropertyUpdate(RoleFieldGrants.IdRoleProp);
                    }
                mIdRole = newValue;
            }
        }

        public static PropertyInfo TableNameProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(RoleFieldGrants), "TableName"); }
        }
        [DBField("TABLE_NAME", "String", true, 50)]
        public string TableName
        {
            get { return mTableName; }
            set
            {
                // Table and field names are trimmed to 50 characters before the change test.
                string newValue = value;
                if (newValue != null)
                    if (newValue.Length > 50) newValue = newValue.Substring(0, 50);
                if (mTableName != newValue)
                    if (_registeredit)
                    {
                        _edit = true;
                        AddPropertyUpdate(RoleFieldGrants.TableNameProp);
                    }
                mTableName = newValue;
            }
        }

        public static PropertyInfo FieldNameProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(RoleFieldGrants), "FieldName"); }
        }
        [DBField("FIELD_NAME", "String", true, 50)]
        public string FieldName
        {
            get { return mFieldName; }
            set
            {
                string newValue = value;
                if (newValue != null)
                    if (newValue.Length > 50) newValue = newValue.Substring(0, 50);
                if (mFieldName != newValue)
                    if (_registeredit)
                    {
                        _edit = true;
                        AddPropertyUpdate(RoleFieldGrants.FieldNameProp);
                    }
                mFieldName = newValue;
            }
        }

        public static PropertyInfo AuthProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(RoleFieldGrants), "Auth"); }
        }
        [DBField("AUTH", "Int16", true)]
        public short Auth
        {
            get { return mAuth; }
            set
            {
                // Auth is stored as is, with no range check.
                if (mAuth != value)
                    if (_registeredit)
                    {
                        _edit = true;
                        AddPropertyUpdate(RoleFieldGrants.AuthProp);
                    }
                mAuth = value;
            }
        }

        #endregion

        #region IDalItem Members

        /// <summary>
        /// These four empty members are called by Save and Delete, so for this type they add
        /// nothing to either operation.
        /// </summary>
        public void CreateSingolLinkClass(IDataProvider dp)
        {

        }
        public void AssignListId()
        {

        }
        public void SaveList(IDataProvider dp)
        {

        }
        public void DeleteList(IDataProvider dp)
        {
        }
        public Image ClassImage
        {
            get
            {
                return null;
            }
        }

        public string ClassDescription
        {
            get
            {
                return null;
            }
        }

        public string LabelEntity
        {
            get
            {
                return null;
            }
        }
        public string DetailsHTML
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Returns a new empty control on each call.
        /// </summary>
        public DalItemControl GetDetailsControl()
        {
            return new DalItemControl();
        }
        bool _edit = false;
        bool _registeredit = false;

        public bool EditEntity
        {
            get { return _edit; }
            set { _edit = value; }
        }

        /// <summary>
        /// Setters only track changes while this is true, so a caller typically loads the row first
        /// and then switches tracking on before editing.
        /// </summary>
        public bool RegisterEdit
        {
            get { return _registeredit; }
            set { _registeredit = value; }
        }

        /// <summary>
        /// Contains compares PropertyInfo objects, so changing the same property twice adds one
        /// entry.
        /// </summary>
        void AddPropertyUpdate(PropertyInfo prop)
        {
            if (_editProperties == null) _editProperties = new List<PropertyInfo>();
            if (!_editProperties.Contains(prop)) _editProperties.Add(prop);
        }

        public bool IsValidEntity()
        {
            return true;
        }

        /// <summary>
        /// Uses the shared provider held in Main.IDP.
        /// </summary>
        public void Save()
        {
            Save(Main.IDP);
        }

        /// <summary>
        /// A null Id means a new row, so Create is called; otherwise Update runs only when the edit
        /// flag is set. Neither the flag nor the list of changed properties is reset here.
        /// </summary>
        public void Save(IDataProvider dp)
        {
            if (!IsValidEntity()) return;
            CreateSingolLinkClass(dp);
            if (mId == null)
            {
                dp.Create(this);
            }
            else if (_edit)
            {
                dp.Update(_editProperties, this);
            }
            AssignListId();
            SaveList(dp);
        }

        public void Delete()
        {
            Delete(Main.IDP);
        }

        /// <summary>
        /// Deletes this row first, then the empty DeleteList step.
        /// </summary>
        public void Delete(IDataProvider dp)
        {
            dp.Delete(this);
            DeleteList(dp);
        }
        /// <summary>
        /// Builds a fixed-height table with one row per mapped property: the label on the left and
        /// the current value in bold on the right.
        /// </summary>
        public string ToHtml()
        {
            string html = "<table border=0 cellpadding=0 cellspacing=0 style=\"height:250px\">";
            string valueStyle = "style=\"vertical-align:middle; text-align:left; width:400px\"";
            string rowStyle = "style=\"height:30px\"";
            html += "<tr " + rowStyle + "><td width=130px>Id</td><td " + valueStyle + " ><b>" + Id + "</b></td></tr>";
            html += "<tr " + rowStyle + "><td width=130px>IdRole</td><td " + valueStyle + " ><b>" + IdRole + "</b></td></tr>";
            html += "<tr " + rowStyle + "><td width=130px>TableName</td><td " + valueStyle + " ><b>" + TableName + "</b></td></tr>";
            html += "<tr " + rowStyle + "><td width=130px>FieldName</td><td " + valueStyle + " ><b>" + FieldName + "</b></td></tr>";
            html += "<tr " + rowStyle + "><td width=130px>Auth</td><td " + valueStyle + " ><b>" + Auth + "</b></td></tr>";
            html += "</table>";
            return html;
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
        /// The new object starts with tracking off, so the property setters here trim values but
        /// record no changes, and the copy has a clear edit flag.
        /// </summary>
        public RoleFieldGrants Clone()
        {
            return new RoleFieldGrants
            {
              Id = this.Id,
              IdRole = this.IdRole,
              TableName = this.TableName,
              FieldName = this.FieldName,
              Auth = this.Auth
            };
        }
        #endregion
    }
}
