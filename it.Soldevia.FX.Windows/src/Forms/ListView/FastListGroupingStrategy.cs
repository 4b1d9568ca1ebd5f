/*
 * Puts every item of the list into a group keyed by its cell text in the given column, or by the
 * upper-cased first letter of that text. It then replaces the list's groups with the new ones,
 * ordered by the column's values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace it.Soldevia.FX.Windows.Forms.ListView
{
    /// <summary>
    /// Puts the rows of a list into groups.
    /// </summary>
    public interface IVirtualGroups
    {
        void MakeGroups( VirtualObjectListView olv, OLVColumn column, SortOrder order, IList<ListViewItem> items );
    }

    /// <summary>
    /// One group per distinct text of the column (or per initial letter), ordered by the column's values.
    /// </summary>
    public class FastListGroupingStrategy : IVirtualGroups
    {
        public void MakeGroups( VirtualObjectListView olv, OLVColumn column, SortOrder order, IList<ListViewItem> items )
        {
            Dictionary<string, ListViewGroup> groups = new Dictionary<string, ListViewGroup>();
            List<object> groupValues = new List<object>();
            List<ListViewGroup> groupList = new List<ListViewGroup>();

            foreach( ListViewItem item in items )
            {
                object model = ( (OLVListItem) item ).RowObject;
                string key = column.GetStringValue( model );
                object value = column.GetValue( model );
                // Keys compare ordinally, so "Apple" and "apple" make two groups, but with initial
                // letters both fall under "A".
                if( column.UseInitialLetterForGroup && key.Length > 0 )
                {
                    key = key.Substring( 0, 1 ).ToUpper();
                    value = key;
                }

                ListViewGroup group;
                if( !groups.TryGetValue( key, out group ) )
                {
                    group = new ListViewGroup( key, key );
                    groups.Add( key, group );
                    groupList.Add( group );
                    // The first item seen for a key supplies the value its group is sorted by.
                    groupValues.Add( value );
                }
                item.Group = group;
            }

            ListViewGroup[] sorted = groupList.ToArray();
            // Sorts by value, not by header text: values 2 and 10 put group "2" before "10". Nulls
            // come first when ascending.
            Array.Sort( groupValues.ToArray(), sorted, new ModelValueComparer( order == SortOrder.Descending ) );
            olv.Groups.Clear();
            olv.Groups.AddRange( sorted );
        }
    }
}
