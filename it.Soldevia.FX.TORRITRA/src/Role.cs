/*
 * Role maps a user role and builds that role's menu. GetMenu takes the full menu tree from Main,
 * reads this role's grant rows for TORRITRA_MENU through Main.IDP, and SetAuth then walks the
 * tree, setting each item's Auth from those rows. Without a data provider or an Id, no rows are
 * read and every item ends with Auth false.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using it.Soldevia.FX.Attributes.DBAttribute;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.DAL.Filter;

namespace it.Soldevia.FX.TORRITRA
{
    /// <summary>
    /// Ruolo degli utenti, tabella TORRITRA_ROLES. Le voci di menu abilitate per il ruolo sono le
    /// righe di RoleFieldGrants con TableName TORRITRA_MENU, FieldName = Id della voce e Auth
    /// diverso da zero.
    /// </summary>
    [DBTable("TORRITRA_ROLES", "ID")]
    public class Role : DalItemBase
    {
        private string mId;
        private string mDescription;

        public Role()
        {
        }

        /// <summary>
        /// Property handle for building filters on Description.
        /// </summary>
        public static PropertyInfo DescriptionProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(Role), "Description"); }
        }

        [DBField("ID", "String", false, 32)]
        public string Id
        {
            get { return mId; }
            set { SetField(ref mId, value, "Id"); }
        }

        [DBField("DESCRIPTION", "String", false, 255)]
        public string Description
        {
            get { return mDescription; }
            set { SetField(ref mDescription, value, "Description"); }
        }

        /// <summary>
        /// Restituisce l'albero del menu con Auth impostato secondo i permessi del ruolo
        /// </summary>
        public List<Menu> GetMenu()
        {
            List<Menu> menus = Main.GetMenu();
            List<RoleFieldGrants> grants = new List<RoleFieldGrants>();
            // If there is no provider or the role has no Id yet, grants stays empty, so SetAuth
            // denies every item.
            if (Main.IDP != null && mId != null)
            {
                FilterGroup fg = new FilterGroup();
                // Both conditions are ANDed: only this role's rows for the menu table.
                fg.AddAND(new FilterElement(RoleFieldGrants.IdRoleProp, FilterOperator.Equal, mId, true));
                fg.AddAND(new FilterElement(RoleFieldGrants.TableNameProp, FilterOperator.Equal, "TORRITRA_MENU", true));
                Main.IDP.ReadList<RoleFieldGrants>(grants, fg, CascadeType.OnlyMe, false);
            }
            SetAuth(menus, grants);
            return menus;
        }

        /// <summary>
        /// Depth-first recursion, scanning every grant for every menu item. An item's Auth depends
        /// only on its own grant, so a child can be enabled under a disabled parent.
        /// </summary>
        private static void SetAuth(List<Menu> menus, List<RoleFieldGrants> grants)
        {
            foreach (Menu m in menus)
            {
                // Auth is always overwritten, so an earlier true becomes false without a grant.
                // With duplicate rows, any one with nonzero Auth is enough.
                m.Auth = grants.Exists(delegate(RoleFieldGrants g) { return g.FieldName == m.Id && g.Auth != 0; });
                // Each ChildsMenu must be a non-null list, or the foreach throws.
                SetAuth(m.ChildsMenu, grants);
            }
        }

        public override Image ClassImage
        {
            get { return Properties.Resources.Role32; }
        }

        public override string ClassDescription
        {
            get { return "Ruolo"; }
        }

        public override string LabelEntity
        {
            get { return mDescription; }
        }

        public override bool IsValidEntity()
        {
            // Only Description is checked; Id is not.
            return !string.IsNullOrEmpty(mDescription);
        }
    }
}
