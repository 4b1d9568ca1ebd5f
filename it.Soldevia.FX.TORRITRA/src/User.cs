/*
 * User maps an application user with name, password and role id. Role is loaded lazily: the first
 * read with an IdRole and a data provider fetches the Role through Main.IDP and caches it, while
 * assigning Role stores the object and copies its Id into IdRole, so the two stay in step.
 * IsValidEntity requires both a user name and a password.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Xml.Serialization;
using it.Soldevia.FX.Attributes.DBAttribute;
using it.Soldevia.FX.DAL;

namespace it.Soldevia.FX.TORRITRA
{
    /// <summary>
    /// Utente dell'applicazione, tabella TORRITRA_USERS. Il ruolo è letto alla prima richiesta da
    /// IdRole.
    /// </summary>
    [DBTable("TORRITRA_USERS", "ID")]
    public class User : DalItemBase
    {
        private string mId;
        private string mUserName;
        private string mPassword;
        private string mIdRole;
        /// <summary>
        /// Cached role object; null until loaded or assigned.
        /// </summary>
        private Role mRole;

        public User()
        {
        }

        #region Properties
        /// <summary>
        /// Property handles for building filters on user name and role id.
        /// </summary>
        public static PropertyInfo UserNameProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(User), "UserName"); }
        }
        public static PropertyInfo IdRoleProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(User), "IdRole"); }
        }

        [DBField("ID", "String", false, 32)]
        public string Id
        {
            get { return mId; }
            set { SetField(ref mId, value, "Id"); }
        }

        [DBField("USERNAME", "String", false, 50)]
        public string UserName
        {
            get { return mUserName; }
            set { SetField(ref mUserName, value, "UserName"); }
        }

        [DBField("PASSWORD", "String", true, 50)]
        public string Password
        {
            get { return mPassword; }
            set { SetField(ref mPassword, value, "Password"); }
        }

        [DBField("ID_ROLE", "String", true, 32)]
        public string IdRole
        {
            get { return mIdRole; }
            set { SetField(ref mIdRole, value, "IdRole"); }
        }

        [XmlIgnore]
        public Role Role
        {
            get
            {
                // If the read returns null, nothing is cached and the next access reads again;
                // with IdRole null no read is made and null is returned.
                if (mRole == null && mIdRole != null && Main.IDP != null)
                    mRole = Main.IDP.Read<Role>(mIdRole);
                return mRole;
            }
            set
            {
                mRole = value;
                // Goes through the IdRole setter, so the id is persisted with the user; assigning
                // null clears both.
                IdRole = (value == null) ? null : value.Id;
            }
        }
        #endregion

        public override Image ClassImage
        {
            get { return Properties.Resources.User32; }
        }

        public override string ClassDescription
        {
            get { return "Utente"; }
        }

        public override string LabelEntity
        {
            // Users are labelled by user name.
            get { return mUserName; }
        }

        public override bool IsValidEntity()
        {
            // An empty password makes the user invalid, as does an empty user name.
            return !string.IsNullOrEmpty(mUserName) && !string.IsNullOrEmpty(mPassword);
        }
    }
}
