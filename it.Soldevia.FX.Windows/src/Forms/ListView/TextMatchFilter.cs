/*
 * Filters models for a VirtualObjectListView by text. A model passes when the string of any
 * non-check-box OLVColumn now in the list's Columns contains the text, and every model passes
 * while the text is null or empty.
 */
using System;
using System.Windows.Forms;

namespace it.Soldevia.FX.Windows.Forms.ListView
{
    /// <summary>
    /// Keeps the models whose text, in any column shown by the list, contains the given text
    /// (case-insensitive).
    /// </summary>
    public class TextMatchFilter : IModelFilter
    {
        private VirtualObjectListView listView;
        private string text;

        public TextMatchFilter( VirtualObjectListView olv, string text )
        {
            this.listView = olv;
            this.text = text;
        }

        public bool Filter( object modelObject )
        {
            if( String.IsNullOrEmpty( text ) )
                return true;

            foreach( ColumnHeader header in listView.Columns )
            {
                OLVColumn column = header as OLVColumn;
                // Check box columns are skipped because their text is drawn as a box, never shown;
                // headers that are not OLVColumn are skipped too.
                if( column == null || column.CheckBoxes )
                    continue;
                if( column.GetStringValue( modelObject ).IndexOf( text, StringComparison.CurrentCultureIgnoreCase ) >= 0 )
                    return true;
            }
            return false;
        }
    }
}
