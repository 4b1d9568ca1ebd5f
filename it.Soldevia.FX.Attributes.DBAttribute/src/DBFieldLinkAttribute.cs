/*
 * Describes a link from a property's column to a row in another table, and builds the lookup query
 * for that link.
 */
using System;

namespace it.Soldevia.FX.Attributes.DBAttribute
{
    public class DBFieldLinkAttribute:Attribute
    {
        private string mFieldName;
        private string mTableLinkName;
        private string mTableLinkField;

        public DBFieldLinkAttribute(string fieldName,string tablelinkName,string tablelinkfield)
        {
            mFieldName = fieldName;
            mTableLinkName = tablelinkName;
            mTableLinkField = tablelinkfield;
        }

        public string FieldName
        {
            get
            {
                return mFieldName;
            }
        }

        public string TableLinkName
        {
            get
            {
                return mTableLinkName;
            }
        }

        public string TableLinkField
        {
            get
            {
                return mTableLinkField;
            }
        }

        /// <summary>
        /// Concatenates the link table and link field into a query with a literal {0} placeholder
        /// where the value goes; for example, table Orders and field CustId give SELECT * FROM
        /// Orders WHERE CustId={0}.
        /// </summary>
        public string GenerateJoinSQL()
        {
            string JoinSQL=null;

            JoinSQL = "SELECT * FROM " + mTableLinkName + " WHERE " + mTableLinkField + "={0}";

            return JoinSQL;
        }
    }
}
