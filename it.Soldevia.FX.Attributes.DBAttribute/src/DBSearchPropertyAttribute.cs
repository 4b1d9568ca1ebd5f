/*
 * Marks a property as taking part in searches, with a sort position and two flags, and supplies a
 * comparer that orders PropertyInfo objects by that sort position. Properties without the
 * attribute, and null entries, sort after the marked ones. Sorting a type's properties with this
 * comparer therefore puts the searchable ones first, in ascending SortOrder.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace it.Soldevia.FX.Attributes.DBAttribute
{
    [AttributeUsage(AttributeTargets.Property)]
    public class DBSearchPropertyAttribute : Attribute
    {
        private int mSortOrder;
        /// <summary>
        /// Both flags default to true, and the parameterless constructor also leaves SortOrder at
        /// 0.
        /// </summary>
        private bool mFilterLike=true;
        private bool mVisibleWindow=true;

        public DBSearchPropertyAttribute()
        {
        }

        /// <summary>
        /// Chains to the two-argument constructor with filterLike set to true, while VisibleWindow
        /// keeps its default.
        /// </summary>
        public DBSearchPropertyAttribute(int sortOrder):this(sortOrder,true)
        {
        }

        public DBSearchPropertyAttribute(int sortOrder,bool filterLike)
        {
            mSortOrder = sortOrder;
            mFilterLike = filterLike;
        }

        public DBSearchPropertyAttribute(int sortOrder, bool filterLike,bool visibleWindow)
        {
            mSortOrder = sortOrder;
            mFilterLike = filterLike;
            mVisibleWindow = visibleWindow;
        }

        public int SortOrder
        {
            get
            {
                return mSortOrder;
            }
        }


        public bool FilterLike
        {
            get
            {
                return mFilterLike;
            }
        }

        public bool VisibleWindow
        {
            get
            {
                return mVisibleWindow;
            }
        }
    }

    public class DBSearchPropertyAttributeOrderComparer : System.Collections.Generic.IComparer<PropertyInfo>
    {
        /// <summary>
        /// Looked up once and shared by all comparers, since the comparer holds no other state.
        /// </summary>
        private static Type typeDBAttr = typeof(DBSearchPropertyAttribute);

        public DBSearchPropertyAttributeOrderComparer()
		{
		}

		/// <summary>
		/// Nulls sort last, then properties without the attribute, then the rest by ascending
		/// SortOrder; for example, properties with orders 2, none and 1 come out as 1, 2, none.
		/// Equal orders compare as 0, so their relative order depends on the sort routine used.
		/// </summary>
		public int Compare(PropertyInfo x, PropertyInfo y)
        {
            if (x == null && y != null)
            {
                return 1;
            }

            if (y == null && x != null)
            {
                return -1;
            }

            if (y == null && x == null)
            {
                return 0;
            }

            DBSearchPropertyAttribute dbaX = (DBSearchPropertyAttribute)Attribute.GetCustomAttribute(x, typeDBAttr);
            DBSearchPropertyAttribute dbaY = (DBSearchPropertyAttribute)Attribute.GetCustomAttribute(y, typeDBAttr);

            if (dbaX == null && dbaY != null)
            {
                return 1;
            }

            if (dbaY == null && dbaX != null)
            {
                return -1;
            }

            if (dbaY == null && dbaX == null)
            {
                return 0;
            }

            return dbaX.SortOrder.CompareTo(dbaY.SortOrder);
        }
    }
}
