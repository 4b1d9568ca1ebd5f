/*
 * Sorts grid rows by an ordered list of sort columns, where the first column decides and each
 * later one only breaks ties. SetSortColumn updates that list from a header click and the modifier
 * keys, then redraws every header's sort glyph. It then sorts in one of two ways. An unbound grid
 * is sorted through DataGridView.Sort, which calls Compare for pairs of rows. A BindingSource that
 * supports sorting gets a sort string instead. A grid bound to anything else only gets its glyphs
 * updated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace it.Soldevia.FX.Windows.Forms.Grid
{
    /// <summary>
    /// Sorts the rows of a ThmDataGrid by one or more columns. A header click sorts by that
    /// column (again: the other direction); with Shift the column is added to the current ones.
    /// Bound grids are sorted through their BindingSource, the others row by row.
    /// </summary>
    public class DataGridComparer : IComparer
    {
        /// <summary>
        /// One sort key: the grid column index and its direction; a new key starts ascending.
        /// </summary>
        private class SortColumn
        {
            public int Index;
            public bool Descending;
        }

        private ThmDataGrid mGrid;
        private List<SortColumn> mColumns = new List<SortColumn>();

        public DataGridComparer(ThmDataGrid grid)
        {
            mGrid = grid;
        }

        public void SetSortColumn(int columnIndex, Keys modifierKeys)
        {
            // Indices outside the column range are ignored, so -1 (a click outside the columns)
            // changes nothing.
            if (columnIndex < 0 || columnIndex >= mGrid.Columns.Count) return;
            // The lookup runs before the list is cleared, so a plain click on a column that is
            // already sorted keeps its direction and toggles it. With [2 asc, 5 asc], a plain
            // click on 5 gives [5 desc] and a plain click on 3 gives [3 asc]. With Shift from [2
            // asc], a click on 3 gives [2 asc, 3 asc], and a second click on 2 gives [2 desc, 3
            // asc].
            SortColumn column = mColumns.Find(delegate(SortColumn c) { return c.Index == columnIndex; });
            if ((modifierKeys & Keys.Shift) == 0)
            {
                mColumns.Clear();
                if (column != null) mColumns.Add(column);
            }
            if (column == null)
            {
                column = new SortColumn();
                column.Index = columnIndex;
                mColumns.Add(column);
            }
            else column.Descending = !column.Descending;

            // All glyphs are reset first so columns dropped from the list lose their arrow.
            foreach (DataGridViewColumn c in mGrid.Columns) c.HeaderCell.SortGlyphDirection = SortOrder.None;
            foreach (SortColumn c in mColumns)
                mGrid.Columns[c.Index].HeaderCell.SortGlyphDirection = c.Descending ? SortOrder.Descending : SortOrder.Ascending;

            BindingSource source = mGrid.DataSource as BindingSource;
            if (mGrid.DataSource == null) mGrid.Sort(this);
            else if (source != null && source.SupportsSorting)
            {
                // Builds a sort string such as "Name ASC, Date DESC" in priority order; columns
                // without a DataPropertyName are left out.
                List<string> sort = new List<string>();
                foreach (SortColumn c in mColumns)
                {
                    string property = mGrid.Columns[c.Index].DataPropertyName;
                    if (!string.IsNullOrEmpty(property)) sort.Add(property + (c.Descending ? " DESC" : " ASC"));
                }
                source.Sort = string.Join(", ", sort.ToArray());
            }
        }

        /// <summary>
        /// The first sort column whose values differ decides, and descending columns negate the
        /// result. For example, rows (A,1) and (A,2) sorted by [0 asc, 1 desc] tie on column 0, and
        /// column 1 gives -1, negated to 1.
        /// </summary>
        public int Compare(object x, object y)
        {
            DataGridViewRow a = (DataGridViewRow)x;
            DataGridViewRow b = (DataGridViewRow)y;
            foreach (SortColumn c in mColumns)
            {
                int result = CompareValues(a.Cells[c.Index].Value, b.Cells[c.Index].Value);
                if (result != 0) return c.Descending ? -result : result;
            }
            return 0;
        }

        /// <summary>
        /// Null and DBNull are equal to each other and come before any value. Values of the same
        /// IComparable type use CompareTo. Mixed types compare their text, ignoring case in the
        /// current culture, so int 10 against string "9" compares "10" with "9" and comes first.
        /// </summary>
        private static int CompareValues(object a, object b)
        {
            if (a == null || a == DBNull.Value) return b == null || b == DBNull.Value ? 0 : -1;
            if (b == null || b == DBNull.Value) return 1;
            if (a is IComparable && a.GetType() == b.GetType()) return ((IComparable)a).CompareTo(b);
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
