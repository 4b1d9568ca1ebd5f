/*
 * Prints a list through a PrintDocument whose page handler shares a row cursor. CreateDocument
 * takes the columns and rows once. Each PrintPage call draws the title, the header row and as many
 * rows as fit from the cursor, moves the cursor on, and asks for another page while rows remain.
 * Column choice and cell texts come from ListViewExport, so the printout matches the exports.
 */
#region @using

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

#endregion

namespace it.Soldevia.FX.Windows.Forms.ListView
{
    /// <summary>
    /// Prints the rows shown by a list as a table: the title, then the column headers repeated on
    /// every page. Columns wider than the page are scaled down together.
    /// </summary>
    public static class PrintListView
    {
        /// <summary>
        /// Opens the print preview of the list, from which it is printed.
        /// </summary>
        public static void PrintObjectListView( VirtualObjectListView lv, string title )
        {
            // The document and the dialog are both disposed when the preview closes.
            using( PrintDocument document = CreateDocument( lv, title ) )
            using( PrintPreviewDialog preview = new PrintPreviewDialog() )
            {
                preview.Document = document;
                preview.Text = title;
                preview.ShowDialog( lv.FindForm() );
            }
        }

        internal static PrintDocument CreateDocument( VirtualObjectListView lv, string title )
        {
            // Columns and rows are read once here; changes to the list after this call do not
            // reach the pages.
            List<OLVColumn> columns = ListViewExport.GetColumns( lv, true );
            IList rows = ListViewExport.GetRows( lv );
            int nextRow = 0;

            PrintDocument document = new PrintDocument();
            document.DocumentName = title;
            // BeginPrint puts the cursor back on the first row, so printing from the preview after
            // it has rendered the pages starts again from the top.
            document.BeginPrint += delegate { nextRow = 0; };
            document.PrintPage += delegate( object sender, PrintPageEventArgs e )
            {
                nextRow = PrintPage( e, lv.Font, title, columns, rows, nextRow );
                // With no rows, the single page holds only the title and the headers.
                e.HasMorePages = nextRow < rows.Count;
            };
            return document;
        }

        /// <summary>
        /// Draws the rows from firstRow that fit the page and returns the first row left over.
        /// </summary>
        private static int PrintPage( PrintPageEventArgs e, Font listFont, string title, List<OLVColumn> columns, IList rows, int firstRow )
        {
            Graphics g = e.Graphics;
            Rectangle page = e.MarginBounds;

            int totalWidth = 0;
            foreach( OLVColumn column in columns ) totalWidth += column.Width;
            // Columns that together are wider than the page shrink by one factor: a total of 1000
            // on a 750-wide page gives 0.75, so an 8 pt font prints at 6 pt, but never below 5 pt.
            float scale = totalWidth > page.Width ? (float) page.Width / totalWidth : 1f;

            using( Font titleFont = new Font( listFont.FontFamily, listFont.Size + 4, FontStyle.Bold ) )
            using( Font font = new Font( listFont.FontFamily, Math.Max( 5f, listFont.Size * scale ) ) )
            using( Font headerFont = new Font( font, FontStyle.Bold ) )
            using( StringFormat format = new StringFormat( StringFormatFlags.NoWrap ) )
            {
                format.Trimming = StringTrimming.EllipsisCharacter;
                format.LineAlignment = StringAlignment.Center;
                float y = page.Top;
                g.DrawString( title, titleFont, Brushes.Black, page.Left, y );
                y += titleFont.GetHeight( g ) + 8;

                float rowHeight = font.GetHeight( g ) + 4;
                DrawRow( g, headerFont, format, columns, scale, page.Left, y, rowHeight, null );
                y += rowHeight;
                g.DrawLine( Pens.Black, page.Left, y, page.Left + totalWidth * scale, y );

                int row = firstRow;
                // A row is drawn only if it ends within the bottom margin; the index returned is
                // the first row of the next page.
                while( row < rows.Count && y + rowHeight <= page.Bottom )
                {
                    DrawRow( g, font, format, columns, scale, page.Left, y, rowHeight, rows[row] );
                    y += rowHeight;
                    row++;
                }
                return row;
            }
        }

        /// <summary>
        /// One line of cells: the column headers when model is null.
        /// </summary>
        private static void DrawRow( Graphics g, Font font, StringFormat format, List<OLVColumn> columns, float scale, float x, float y, float height, object model )
        {
            foreach( OLVColumn column in columns )
            {
                float width = column.Width * scale;
                // The shared StringFormat is reset to this column's alignment before each cell.
                format.Alignment = column.TextAlign == HorizontalAlignment.Right ? StringAlignment.Far : ( column.TextAlign == HorizontalAlignment.Center ? StringAlignment.Center : StringAlignment.Near );
                string text = model == null ? column.Text : ListViewExport.GetCellText( column, model );
                // Text sits 2 units in from each edge of its scaled cell and is cut with an
                // ellipsis, never wrapped.
                g.DrawString( text, font, Brushes.Black, new RectangleF( x + 2, y, Math.Max( 0, width - 4 ), height ), format );
                x += width;
            }
        }
    }
}
