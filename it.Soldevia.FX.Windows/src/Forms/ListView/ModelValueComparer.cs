using System;
using System.Collections;

namespace it.Soldevia.FX.Windows.Forms.ListView
{
    /// <summary>
    /// Orders aspect values: nulls first, values of one comparable type by their own order, the rest by text.
    /// </summary>
    internal class ModelValueComparer : IComparer
    {
        private bool descending;

        public ModelValueComparer( bool descending )
        {
            this.descending = descending;
        }

        public int Compare( object x, object y )
        {
            int result;
            if( x == null || x == DBNull.Value )
                result = ( y == null || y == DBNull.Value ) ? 0 : -1;
            else if( y == null || y == DBNull.Value )
                result = 1;
            else if( x.GetType() == y.GetType() && x is IComparable )
                result = ( (IComparable) x ).CompareTo( y );
            else
                result = String.Compare( x.ToString(), y.ToString(), StringComparison.CurrentCultureIgnoreCase );
            return descending ? -result : result;
        }
    }
}
