/*
 * Turns what the list shows into files. Columns come from GetColumns in display order, rows from
 * GetRows in the list's index order, and each text cell from GetCellText, which the printing code
 * also uses. Each export builds the whole document in a StringBuilder and writes it in one go as
 * UTF-8, overwriting any existing file.
 */
#region @using

using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security;
using System.Text;
using System.Windows.Forms;

#endregion

namespace it.Soldevia.FX.Windows.Forms.ListView
{
    /// <summary>
    /// Writes the rows shown by a list, with its columns in display order, as Excel (SpreadsheetML),
    /// HTML or CSV files.
    /// </summary>
    public static class ListViewExport
    {
        #region Export
        /// <summary>
        /// An Excel 2003 XML workbook: a title row, the column headers and one row per shown row.
        /// onlyVisibleColumns false writes every column of AllColumns, hidden ones too.
        /// </summary>
        public static void ExportGridExcel( VirtualObjectListView lv, bool onlyVisibleColumns, string title, string fileName )
        {
            List<OLVColumn> columns = GetColumns( lv, onlyVisibleColumns );
            StringBuilder sb = new StringBuilder();
            sb.AppendLine( "<?xml version=\"1.0\" encoding=\"utf-8\"?>" );
            sb.AppendLine( "<?mso-application progid=\"Excel.Sheet\"?>" );
            sb.AppendLine( "<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">" );
            sb.AppendLine( "<Styles><Style ss:ID=\"title\"><Font ss:Bold=\"1\" ss:Size=\"14\"/></Style><Style ss:ID=\"header\"><Font ss:Bold=\"1\"/></Style></Styles>" );
            // The sheet name is the title made to fit by SheetName; the title row below keeps the
            // title as given.
            sb.AppendFormat( "<Worksheet ss:Name=\"{0}\"><Table>", Escape( SheetName( title ) ) ).AppendLine();
            sb.AppendFormat( "<Row><Cell ss:StyleID=\"title\"><Data ss:Type=\"String\">{0}</Data></Cell></Row>", Escape( title ) ).AppendLine();

            sb.Append( "<Row>" );
            foreach( OLVColumn column in columns )
                sb.AppendFormat( "<Cell ss:StyleID=\"header\"><Data ss:Type=\"String\">{0}</Data></Cell>", Escape( column.Text ) );
            sb.AppendLine( "</Row>" );

            foreach( object model in GetRows( lv ) )
            {
                sb.Append( "<Row>" );
                foreach( OLVColumn column in columns )
                {
                    // Check box columns never become numbers: their value is skipped here, so the
                    // cell falls to the text branch and holds True or False.
                    object value = column.CheckBoxes ? null : column.GetValue( model );
                    // Only these numeric types become Number cells, written in the invariant
                    // culture so 1234.5 stays "1234.5" whatever the user's decimal separator. Any
                    // other value, dates included, is written as its displayed text.
                    if( value is int || value is long || value is short || value is byte || value is double || value is float || value is decimal )
                        sb.AppendFormat( "<Cell><Data ss:Type=\"Number\">{0}</Data></Cell>", Convert.ToString( value, CultureInfo.InvariantCulture ) );
                    else
                        sb.AppendFormat( "<Cell><Data ss:Type=\"String\">{0}</Data></Cell>", Escape( GetCellText( column, model ) ) );
                }
                sb.AppendLine( "</Row>" );
            }
            sb.AppendLine( "</Table></Worksheet></Workbook>" );
            File.WriteAllText( fileName, sb.ToString(), Encoding.UTF8 );
        }

        /// <summary>
        /// An HTML page with one table: the column headers and one row per shown row.
        /// </summary>
        public static void ExportGridHtml( VirtualObjectListView lv, string fileName )
        {
            List<OLVColumn> columns = GetColumns( lv, true );
            StringBuilder sb = new StringBuilder();
            sb.AppendLine( "<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"/></head><body>" );
            sb.AppendLine( "<table border=\"1\" cellspacing=\"0\" cellpadding=\"3\">" );
            sb.Append( "<tr>" );
            foreach( OLVColumn column in columns )
                sb.AppendFormat( "<th>{0}</th>", Escape( column.Text ) );
            sb.AppendLine( "</tr>" );

            foreach( object model in GetRows( lv ) )
            {
                sb.Append( "<tr>" );
                foreach( OLVColumn column in columns )
                {
                    // The cell keeps the column's alignment; left-aligned columns get no
                    // attribute.
                    string align = column.TextAlign == HorizontalAlignment.Right ? " align=\"right\"" : ( column.TextAlign == HorizontalAlignment.Center ? " align=\"center\"" : "" );
                    string text = GetCellText( column, model );
                    // An empty cell gets a non-breaking space rather than nothing, so it still has
                    // content.
                    sb.AppendFormat( "<td{0}>{1}</td>", align, text.Length == 0 ? "&nbsp;" : Escape( text ) );
                }
                sb.AppendLine( "</tr>" );
            }
            sb.AppendLine( "</table></body></html>" );
            File.WriteAllText( fileName, sb.ToString(), Encoding.UTF8 );
        }

        /// <summary>
        /// A CSV file with the list separator of the current culture (what Excel expects): a header
        /// line, then one line per shown row.
        /// </summary>
        public static void ExportGridCSV( VirtualObjectListView lv, string fileName )
        {
            // The separator follows the user's culture, for example ";" in it-IT, so the same list
            // can give different files on different machines.
            string separator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            File.WriteAllText( fileName, ToCsv( lv, GetRows( lv ), separator ), Encoding.UTF8 );
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Builds CSV text for any list of models with the shown columns: a header line of column
        /// titles, then one line per model, each field passed through CsvField and joined by
        /// separator.
        /// </summary>
        internal static string ToCsv( VirtualObjectListView lv, IList models, string separator )
        {
            List<OLVColumn> columns = GetColumns( lv, true );
            StringBuilder sb = new StringBuilder();
            List<string> fields = new List<string>();
            foreach( OLVColumn column in columns )
                fields.Add( CsvField( column.Text, separator ) );
            sb.AppendLine( String.Join( separator, fields.ToArray() ) );

            foreach( object model in models )
            {
                fields.Clear();
                foreach( OLVColumn column in columns )
                    fields.Add( CsvField( GetCellText( column, model ), separator ) );
                sb.AppendLine( String.Join( separator, fields.ToArray() ) );
            }
            return sb.ToString();
        }

        /// <summary>
        /// The columns shown, in display order, or all the list's columns.
        /// </summary>
        internal static List<OLVColumn> GetColumns( VirtualObjectListView lv, bool onlyVisibleColumns )
        {
            List<OLVColumn> columns = new List<OLVColumn>();
            // An empty AllColumns falls back to the visible columns even when all columns were
            // asked for. Columns of width 0 count as not shown and are left out.
            if( onlyVisibleColumns || lv.AllColumns.Count == 0 )
            {
                foreach( ColumnHeader header in lv.Columns )
                    if( header is OLVColumn && header.Width > 0 ) columns.Add( (OLVColumn) header );
            }
            else
                columns.AddRange( lv.AllColumns );
            // Columns not attached to a list view sort with int.MaxValue, after every displayed
            // column.
            columns.Sort( delegate( OLVColumn a, OLVColumn b ) { return ( a.ListView == null ? int.MaxValue : a.DisplayIndex ).CompareTo( b.ListView == null ? int.MaxValue : b.DisplayIndex ); } );
            return columns;
        }

        internal static IList GetRows( VirtualObjectListView lv )
        {
            ArrayList rows = new ArrayList();
            // Models are taken by index from 0 up to GetItemCount, so they keep the order in which
            // the list indexes its items.
            for( int i = 0; i < lv.GetItemCount(); i++ )
                rows.Add( lv.GetModelObject( i ) );
            return rows;
        }

        /// <summary>
        /// The text of a cell; check box columns give their state.
        /// </summary>
        internal static string GetCellText( OLVColumn column, object model )
        {
            if( !column.CheckBoxes ) return column.GetStringValue( model );
            object value = column.GetValue( model );
            // A CheckState gives "True" only for Checked, so Indeterminate reads "False". Other
            // values, bools included, are converted as they are, and null gives an empty string.
            return Convert.ToString( value is CheckState ? (object) ( (CheckState) value == CheckState.Checked ) : value );
        }

        private static string CsvField( string text, string separator )
        {
            // A field is quoted only when it holds the separator, a quote or a line break, and
            // inner quotes are doubled: with ";" the text a;"b" becomes "a;""b""".
            if( text.IndexOf( separator ) < 0 && text.IndexOf( '"' ) < 0 && text.IndexOf( '\n' ) < 0 && text.IndexOf( '\r' ) < 0 )
                return text;
            return "\"" + text.Replace( "\"", "\"\"" ) + "\"";
        }

        private static string Escape( string text )
        {
            // Replaces XML special characters with entities; null becomes empty text.
            return SecurityElement.Escape( text ?? String.Empty );
        }

        /// <summary>
        /// Excel sheet names: at most 31 characters, none of : \ / ? * [ ].
        /// </summary>
        private static string SheetName( string title )
        {
            string name = String.IsNullOrEmpty( title ) ? "Foglio1" : title;
            foreach( char c in ":\\/?*[]" ) name = name.Replace( c, ' ' );
            // Forbidden characters become spaces before the cut to 31, so a 40-character title
            // keeps its first 31.
            return name.Length > 31 ? name.Substring( 0, 31 ) : name;
        }
        #endregion
    }
}
