/*
 * Describes a link from a property through an intermediate join table to a link table, and builds
 * the SQL that fetches the linked rows. The constructor captures all table and field names at
 * once. GenerateJoinSQL combines them into one query with a {0} placeholder for the key value,
 * optionally narrowing the join table with a filter first.
 */
using System;

namespace it.Soldevia.FX.Attributes.DBAttribute
{
    public class DBFieldLinkNaMAttribute : Attribute
    {
        private string mFieldName;
        private string mTableJoinName;
        private string mTableJoinLeftField;
        private string mTableJoinRightField;
        /// <summary>
        /// May be null, in which case the join table is used without a filter.
        /// </summary>
        private string mTableJoinFilter;
        private string mTableLinkName;
        private string mTableLinkField;

        public DBFieldLinkNaMAttribute(string fieldName,string tablejoinName,string tablejoinleftfield,string tablejoinrightfield,string tablejoinfilter, string tablelinkName, string tablelinkfield)
        {
            mFieldName = fieldName;
            mTableJoinName = tablejoinName;
            mTableJoinLeftField = tablejoinleftfield;
            mTableJoinRightField = tablejoinrightfield;
            mTableJoinFilter = tablejoinfilter;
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

        public string TableJoinName
        {
            get
            {
                return mTableJoinName;
            }
        }

        public string TableJoinLeftField
        {
            get
            {
                return mTableJoinLeftField;
            }
        }

        public string TableJoinRightField
        {
            get
            {
                return mTableJoinRightField;
            }
        }

        public string TableJoinFilter
        {
            get
            {
                return mTableJoinFilter;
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
        /// Picks the join source first, then joins link table A to it on A's link field = B's right
        /// field, and restricts B's left field to the {0} placeholder.
        /// </summary>
        public string GenerateJoinSQL()
        {
            string JoinSQL=null;
            string mTableJoinNameEx=null ;

            if (mTableJoinFilter == null)
            {
                mTableJoinNameEx = mTableJoinName;
            }
            else
            {
                // The trimmed, upper-cased copy is used only for this test, and the filter is
                // appended as written, so "where x=1" is used as is without a second WHERE being
                // added.
                if (mTableJoinFilter.Trim().ToUpper().StartsWith("WHERE", StringComparison.Ordinal))
                {
                    mTableJoinNameEx = "(SELECT * FROM " + mTableJoinName + " " + mTableJoinFilter + ")";
                }
                else
                {
                    mTableJoinNameEx = "(SELECT * FROM " + mTableJoinName + " WHERE " + mTableJoinFilter + ")";
                }
            }

            // For example, link table Tags with field Id, and join table ItemTags with left
            // ItemId, right TagId and filter Active=1, give SELECT A.*,B.* FROM Tags A, (SELECT *
            // FROM ItemTags WHERE Active=1) B WHERE A.Id=B.TagId AND B.ItemId={0}.
            JoinSQL = "SELECT A.*,B.* FROM " + mTableLinkName + " A, "+mTableJoinNameEx+" B WHERE A." + mTableLinkField + "=B."+mTableJoinRightField+
                      " AND B." + mTableJoinLeftField + "={0}";

            return JoinSQL;
        }
    }
}
