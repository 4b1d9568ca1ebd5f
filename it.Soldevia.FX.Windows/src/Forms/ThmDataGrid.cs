/*
 * A DataGridView subclass that takes its colors, borders and fonts from the current theme, lays
 * its own themed scroll bars over the built-in ones, hands header clicks to a DataGridComparer and
 * lets the user jump to a row by typing. The constructor reads four theme elements and builds the
 * three cell styles from them, and the style property setters later reapply those theme colors to
 * any style assigned from outside. The themed scroll bars are copied from the native bars on
 * resize, divider width change and data binding completion, and their Scroll events are mapped
 * back to the first displayed row or column. Cell painting is taken over entirely: headers go
 * through the theme painter, and data cells get borders chosen from the theme's border thickness.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.Themes;
using it.Soldevia.FX.Themes.Painter;
using it.Soldevia.FX.Utils.Drawing;
using it.Soldevia.FX.Windows.Forms.Grid;

namespace it.Soldevia.FX.Windows.Forms
{
    [ToolboxItem(true)]
    public class ThmDataGrid : DataGridView
    {
        #region " local variables "

        /// <summary>
        /// Theme element for the grid itself; it supplies background and fore color, decides the
        /// border style from its thin border thickness, and gets the client bounds in OnPaint.
        /// </summary>
        private ThemeElement themeElement;
        /// <summary>
        /// Theme elements for headers, regular rows and alternating rows, read by SetCellStyle, the
        /// style setters and OnCellPainting.
        /// </summary>
        private ThemeElement _cellheader;
        private ThemeElement _cell;
        private ThemeElement _cellalternate;
        /// <summary>
        /// Themed scroll bars parented to the grid and placed over the native VerticalScrollBar and
        /// HorizontalScrollBar, whose values they mirror.
        /// </summary>
        private ThmScrollBar _vscroll = new ThmScrollBar();
        private ThmScrollBar _hscroll = new ThmScrollBar();
        /// <summary>
        /// Returned by the Font override; assigning Font only changes this field, while base.Font
        /// is set in the constructor.
        /// </summary>
        private Font _font = ThemeManager.GetDefaultFont();

        /// <summary>
        /// DataPropertyName of the column that typing searches; null turns type-to-find off.
        /// </summary>
        private string _columnsearch = null;
        /// <summary>
        /// DateTime.Now.Ticks (100 ns units) of the previous key press; 0 means no key has been
        /// pressed yet.
        /// </summary>
        private long _lastkeypress = 0;
        /// <summary>
        /// Upper-case prefix built from recent key presses.
        /// </summary>
        private string _textsearch;
        private DataGridComparer _columnSorter = null;

        /// <summary>
        /// The styles handed to the base grid, returned by the hiding properties below.
        /// </summary>
        DataGridViewCellStyle _columnHeadersDefaultCellStyle;
        DataGridViewCellStyle _alternatingRowsDefaultCellStyle;
        DataGridViewCellStyle _defaultCellStyle;
        
        #endregion

        #region " custom methods "

            public ThmDataGrid()
            {
                // The theme elements must be read before SetCellStyle, which pulls its colors from
                // _cell, _cellalternate and _cellheader.
                themeElement = ThemeManager.Current["Grid"];
                _cellheader = ThemeManager.Current["CellHeader"];
                _cell = ThemeManager.Current["Cell"];
                _cellalternate = ThemeManager.Current["CellAlternate"];

                // Prepare CellStyle
                SetCellStyle();

                // These values match the DefaultValue attributes on the hiding properties, so the
                // designer only serializes values that differ.
                RowHeadersWidth = 20;
                RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
                RowTemplate.Height = 20;
                AllowUserToResizeRows = false;
                AllowUserToAddRows = false;
                AllowUserToDeleteRows = false;
                this.BorderStyle = BorderStyle.None;
                RowHeadersVisible = false;
                SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                EditMode = DataGridViewEditMode.EditProgrammatically;

                base.BackgroundColor = themeElement.Color.BackColor;
                base.ForeColor = themeElement.Color.ForeColor;

                // A theme with a zero thin border on all sides leaves no border; any other
                // thickness gives a single fixed line, replacing the None set above.
                if (themeElement.Border.Thin.All == 0)
                    this.BorderStyle = BorderStyle.None;
                else
                    this.BorderStyle = BorderStyle.FixedSingle;

                // As child controls the bars are drawn over the grid; their Scroll events drive
                // FirstDisplayedScrollingRowIndex and FirstDisplayedScrollingColumnIndex.
                _vscroll.Parent = this;
                _vscroll.ScrollBarType = ScrollBarType.Vertical;
                _vscroll.Scroll += new ScrollEventHandler(_vscroll_Scroll);

                _hscroll.Parent = this;
                _hscroll.ScrollBarType = ScrollBarType.Horizontal;
                _hscroll.Scroll += new ScrollEventHandler(_hscroll_Scroll);

                // override styles
                base.SetStyle(ControlStyles.UserPaint, true);

                // reset font
                base.Font = new Font(ThemeManager.GetDefaultFont().FontFamily, 9.0F);

                // column sorter
                _columnSorter = new DataGridComparer(this);
            }

        #endregion

        #region " property "

            /// <summary>
            /// Hides the base property only to give the designer a default that matches the
            /// constructor; the other simple hiding properties below follow the same pattern.
            /// </summary>
            [DefaultValue(DataGridViewEditMode.EditProgrammatically)]
            public new DataGridViewEditMode EditMode
            {
                get
                {
                    return base.EditMode;
                }
                set
                {
                    base.EditMode = value;
                }
            }

            [DefaultValue(DataGridViewSelectionMode.FullRowSelect)]
            public new DataGridViewSelectionMode SelectionMode
            {
                get
                {
                    return base.SelectionMode;
                }
                set
                {
                    base.SelectionMode = value;
                }
            }

            [DefaultValue(false)]
            public new bool RowHeadersVisible
            {
                get { return base.RowHeadersVisible; }
                set { base.RowHeadersVisible = value; }
            }

            [DefaultValue(false)]
            public new bool AllowUserToResizeRows
            {
                get { return base.AllowUserToResizeRows; }
                set { base.AllowUserToResizeRows = value; }
            }

            [DefaultValue(false)]
            public new bool AllowUserToAddRows
            {
                get { return base.AllowUserToAddRows; }
                set { base.AllowUserToAddRows = value; }
            }

            [DefaultValue(false)]
            public new bool AllowUserToDeleteRows
            {
                get { return base.AllowUserToDeleteRows; }
                set { base.AllowUserToDeleteRows = value; }
            }

            [DefaultValue(20)]
            public new int RowHeadersWidth
            {
                get { return base.RowHeadersWidth; }
                set { base.RowHeadersWidth = 20; }
            }

            /// <summary>
            /// Hidden from designer serialization, so form code does not store the constructor's
            /// header style. The setter keeps the assigned style but replaces its font with the
            /// theme family at the assigned size: a 12 pt style stays 12 pt in the theme family.
            /// </summary>
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public new DataGridViewCellStyle ColumnHeadersDefaultCellStyle
            {
                get { return _columnHeadersDefaultCellStyle; }
                set { _columnHeadersDefaultCellStyle = value; _columnHeadersDefaultCellStyle.Font = new Font(ThemeManager.GetDefaultFont().FontFamily, value.Font.Size); base.ColumnHeadersDefaultCellStyle = _columnHeadersDefaultCellStyle; }
            }

            /// <summary>
            /// The assigned style's colors are overwritten with the CellAlternate theme colors;
            /// only its other settings and its font size survive. The same object is stored and
            /// passed to the base grid, so the caller's instance is changed too.
            /// </summary>
            public new DataGridViewCellStyle AlternatingRowsDefaultCellStyle
            {
                get { return _alternatingRowsDefaultCellStyle; }
                set
                {
                    _alternatingRowsDefaultCellStyle = value;
                    _alternatingRowsDefaultCellStyle.BackColor = _cellalternate.Color.BackColor;
                    _alternatingRowsDefaultCellStyle.ForeColor = _cellalternate.Color.ForeColor;
                    _alternatingRowsDefaultCellStyle.SelectionBackColor = _cellalternate.Color.HighLightBackColor;
                    _alternatingRowsDefaultCellStyle.SelectionForeColor = _cellalternate.Color.HighLightForeColor;
                    _alternatingRowsDefaultCellStyle.Font = new Font(ThemeManager.GetDefaultFont().FontFamily, value.Font.Size);
                    base.AlternatingRowsDefaultCellStyle = _alternatingRowsDefaultCellStyle;
                }
            }

            /// <summary>
            /// Same as AlternatingRowsDefaultCellStyle, but the colors come from the Cell theme
            /// element.
            /// </summary>
            public new DataGridViewCellStyle DefaultCellStyle
            {
                get { return _defaultCellStyle; }
                set
                {
                    _defaultCellStyle = value;
                    _defaultCellStyle.BackColor = _cell.Color.BackColor;
                    _defaultCellStyle.ForeColor = _cell.Color.ForeColor;
                    _defaultCellStyle.SelectionBackColor = _cell.Color.HighLightBackColor;
                    _defaultCellStyle.SelectionForeColor = _cell.Color.HighLightForeColor;
                    _defaultCellStyle.Font = new Font(ThemeManager.GetDefaultFont().FontFamily, value.Font.Size);
                    base.DefaultCellStyle = _defaultCellStyle;
                }
            }

            public override Font Font
            {
                get { return _font; }
                set
                {
                    _font = value;
                }
            }
 
        #endregion

        #region " grid customization "

            // set DataGridViewCellStyle for dataGridView
            private void SetCellStyle()
            {
                // DefaultCellStyle
                _defaultCellStyle = new DataGridViewCellStyle();
                // Both row styles share middle-left alignment, a 9 pt theme font and no wrapping;
                // they differ only in the theme element their colors come from.
                _defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                _defaultCellStyle.Font = new Font(ThemeManager.GetDefaultFont().FontFamily, 9.0F);
                _defaultCellStyle.WrapMode = DataGridViewTriState.False;
                _defaultCellStyle.BackColor = _cell.Color.BackColor;
                _defaultCellStyle.ForeColor = _cell.Color.ForeColor;
                _defaultCellStyle.SelectionBackColor = _cell.Color.HighLightBackColor;
                _defaultCellStyle.SelectionForeColor = _cell.Color.HighLightForeColor;

                // DefaultAlternateCellStyle
                _alternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
                _alternatingRowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                _alternatingRowsDefaultCellStyle.Font = new Font(ThemeManager.GetDefaultFont().FontFamily, 9.0F);
                _alternatingRowsDefaultCellStyle.WrapMode = DataGridViewTriState.False;
                _alternatingRowsDefaultCellStyle.BackColor = _cellalternate.Color.BackColor;
                _alternatingRowsDefaultCellStyle.ForeColor = _cellalternate.Color.ForeColor;
                _alternatingRowsDefaultCellStyle.SelectionBackColor = _cellalternate.Color.HighLightBackColor;
                _alternatingRowsDefaultCellStyle.SelectionForeColor = _cellalternate.Color.HighLightForeColor;

                // assegna lo stile di cella
                base.DefaultCellStyle = _defaultCellStyle;
                base.AlternatingRowsDefaultCellStyle = _alternatingRowsDefaultCellStyle;

                // header style
                _columnHeadersDefaultCellStyle = new DataGridViewCellStyle();
                // Header text wraps and uses 10 pt; only the fore color is set here, because
                // OnCellPainting draws header backgrounds through the theme painter.
                _columnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                _columnHeadersDefaultCellStyle.Font = new Font(ThemeManager.GetDefaultFont().FontFamily, 10.0F);
                _columnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
                _columnHeadersDefaultCellStyle.ForeColor = _cellheader.Color.ForeColor;

                base.ColumnHeadersDefaultCellStyle = _columnHeadersDefaultCellStyle;
            }

        #endregion

        #region " override grid event "

            private int VisibileColumns()
            {
                return Columns.GetColumnCount(DataGridViewElementStates.Visible);
            }

            /// <summary>
            /// Maps the themed bar position to a column index by the ratio ColumnCount / Maximum:
            /// with 10 columns and Maximum 200, position 60 gives column 3. A hidden column at that
            /// index is replaced by the next visible one after it; if there is none, the grid does
            /// not scroll.
            /// </summary>
            private void _hscroll_Scroll(object sender, ScrollEventArgs e)
            {
                double MaxScroll = _hscroll.Maximum;
                MaxScroll = ColumnCount / MaxScroll;
                int newvalue = (int)(MaxScroll * e.NewValue);

                if (Columns[newvalue].Visible == false)
                {
                    DataGridViewColumn nextcol = Columns.GetNextColumn(Columns[newvalue], DataGridViewElementStates.Visible, DataGridViewElementStates.None);
                    if (nextcol != null)
                        FirstDisplayedScrollingColumnIndex = nextcol.Index;
                }
                else
                    FirstDisplayedScrollingColumnIndex = newvalue;
            }

            /// <summary>
            /// Same proportional mapping for rows: 200 rows with Maximum 1000 and position 500 give
            /// first displayed row 100.
            /// </summary>
            private void _vscroll_Scroll(object sender, ScrollEventArgs e)
            {
                double MaxScroll = _vscroll.Maximum;
                MaxScroll = RowCount / MaxScroll;
                int newvalue = (int)(MaxScroll * e.NewValue);

                FirstDisplayedScrollingRowIndex = newvalue;                
            }

            /// <summary>
            /// Keeps the themed bars in step when the grid scrolls by other means; the vertical bar
            /// copies the native bar's value and the horizontal one the event's new value.
            /// </summary>
            protected override void OnScroll(ScrollEventArgs e)
            {
                base.OnScroll(e);

                if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
                {
                    _vscroll.Value = this.VerticalScrollBar.Value;
                }
                else if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
                {
                    _hscroll.Value = e.NewValue;
                }
            }

            /// <summary>
            /// A new divider width changes the total column width and so can change whether the
            /// horizontal bar is needed.
            /// </summary>
            protected override void OnColumnDividerWidthChanged(DataGridViewColumnEventArgs e)
            {
                base.OnColumnDividerWidthChanged(e);
                CheckScrollBarVisible();
            }

            /// <summary>
            /// Copies visibility, bounds, range, step sizes and position from each native bar to
            /// its themed twin so it sits exactly over it; BringToFront puts a visible themed bar
            /// above the grid's own bar.
            /// </summary>
            private void CheckScrollBarVisible()
            {
                _vscroll.Visible = this.VerticalScrollBar.Visible;
                _vscroll.Bounds = this.VerticalScrollBar.Bounds;
                _vscroll.Minimum = this.VerticalScrollBar.Minimum;
                _vscroll.Maximum = this.VerticalScrollBar.Maximum;
                _vscroll.SmallChange = this.VerticalScrollBar.SmallChange;
                _vscroll.LargeChange = this.VerticalScrollBar.LargeChange;
                _vscroll.Value = this.VerticalScrollBar.Value;

                _hscroll.Visible = this.HorizontalScrollBar.Visible;
                _hscroll.Bounds = this.HorizontalScrollBar.Bounds;
                _hscroll.Minimum = this.HorizontalScrollBar.Minimum;
                _hscroll.Maximum = this.HorizontalScrollBar.Maximum;
                _hscroll.SmallChange = this.HorizontalScrollBar.SmallChange;
                _hscroll.LargeChange = this.HorizontalScrollBar.LargeChange;
                _hscroll.Value = this.HorizontalScrollBar.Value;

                if (_vscroll.Visible)
                    _vscroll.BringToFront();

                if (_hscroll.Visible)
                    _hscroll.BringToFront();
            }

            /// <summary>
            /// The comparer gets the column and the modifier keys held before the base handler
            /// runs; Programmatic sort mode stops the grid from sorting that column automatically
            /// on the click.
            /// </summary>
            protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
            {
                _columnSorter.SetSortColumn(e.ColumnIndex, ModifierKeys);
                Columns[e.ColumnIndex].SortMode = DataGridViewColumnSortMode.Programmatic;

                base.OnColumnHeaderMouseClick(e);
            }

            /// <summary>
            /// A resize can change which native bars are shown and where they sit.
            /// </summary>
            protected override void OnResize(EventArgs e)
            {
                base.OnResize(e);
                CheckScrollBarVisible();
            }

            /// <summary>
            /// After binding, the row and column counts are known, so the same synchronisation as
            /// CheckScrollBarVisible is done here inline, and RowHeadersWidth is set back to 20.
            /// </summary>
            protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
            {
                base.OnDataBindingComplete(e);
                RowHeadersWidth = 20;

                _vscroll.Visible = this.VerticalScrollBar.Visible;
                _vscroll.Bounds = this.VerticalScrollBar.Bounds;
                _vscroll.Minimum = this.VerticalScrollBar.Minimum;
                _vscroll.Maximum = this.VerticalScrollBar.Maximum;
                _vscroll.SmallChange = this.VerticalScrollBar.SmallChange;
                _vscroll.LargeChange = this.VerticalScrollBar.LargeChange;
                _vscroll.Value = this.VerticalScrollBar.Value;

                _hscroll.Visible = this.HorizontalScrollBar.Visible;
                _hscroll.Bounds = this.HorizontalScrollBar.Bounds;
                _hscroll.Minimum = this.HorizontalScrollBar.Minimum;
                _hscroll.Maximum = this.HorizontalScrollBar.Maximum;
                _hscroll.SmallChange = this.HorizontalScrollBar.SmallChange;
                _hscroll.LargeChange = this.HorizontalScrollBar.LargeChange;
                _hscroll.Value = this.HorizontalScrollBar.Value;

                if (_vscroll.Visible)
                    _vscroll.BringToFront();

                if (_hscroll.Visible)
                    _hscroll.BringToFront();
            }

            [DefaultValue(null)]
            [Browsable(true)]
            public string ColumnSearch
            {
                set
                {
                    _columnsearch = value;
                }
                get
                {
                    return _columnsearch;
                }
            }

            /// <summary>
            /// Type-to-find: keys typed within 0.15 s of each other build an upper-case prefix;
            /// otherwise the prefix restarts with the new key. Rows after the selected one are
            /// searched first, then from the top back to the selected one. The first row whose cell
            /// in the ColumnSearch column starts with the prefix, ignoring case, is selected and
            /// scrolled into view.
            /// </summary>
            protected override void OnKeyPress(KeyPressEventArgs e)
            {
                base.OnKeyPress(e);

                if (_columnsearch == null)
                    return;

                // The column is matched by DataPropertyName, not by name or header text; with no
                // match, typing does nothing.
                int colindex = -1;
                foreach (DataGridViewColumn col in this.Columns)
                {
                    if (col.DataPropertyName == _columnsearch)
                    {
                        colindex = col.Index;
                        break;
                    }
                }

                if (colindex == -1)
                    return;

                // timer per il delay
                long currenttime = DateTime.Now.Ticks;
                
                // primo giro svuoto
                if (_lastkeypress == 0)
                    _lastkeypress = currenttime;

                // On the first press _lastkeypress was just set to now, so the gap below is 0 and
                // the key starts a new prefix.
                string nkey = e.KeyChar.ToString().ToUpper();

                // faccio partire la ricerca dalla riga successiva
                int rowindex = 0;
                // The search starts just after the first selected row, or at row 0 with no
                // selection; selected row 4 starts it at row 5.
                if (this.SelectedRows.Count > 0)
                    rowindex = this.SelectedRows[0].Index + 1;

                // 0.15 secondi per digitare nuovo carattere
                if (currenttime - _lastkeypress < 1500000)
                {
                    // 1500000 ticks are 0.15 s. Example: rows Apple, Banana, Berry with Apple
                    // selected. Typing b gives B and selects Banana; typing e quickly after gives
                    // BE, the search starts at Berry and selects it.
                    if (_textsearch == null)
                        _textsearch = nkey;
                    else
                        _textsearch += nkey;
                }
                else
                    _textsearch = nkey;

                // Stored after the comparison, so the gap is always measured from the previous
                // key.
                _lastkeypress = currenttime;

                // do ricerca
                for (int i = rowindex; i < this.RowCount; i++)
                {
                    // Null cell values are skipped; other values are compared through ToString,
                    // and only values at least as long as the prefix can match.
                    if (this.Rows[i].Cells[colindex].Value != null)
                    {
                        string value = this.Rows[i].Cells[colindex].Value.ToString();
                        if (value.Length >= _textsearch.Length && value.Substring(0, _textsearch.Length).ToUpper() == _textsearch)
                        {
                            this.ClearSelection();
                            this.Rows[i].Selected = true;

                            // Scrolls up when the match is above the first displayed row, and
                            // makes the match the first displayed row when it lies past the
                            // displayed range.
                            if (this.FirstDisplayedScrollingRowIndex > i)
                                this.FirstDisplayedScrollingRowIndex = i;

                            if (this.FirstDisplayedScrollingRowIndex + this.DisplayedRowCount(true) < i)
                                this.FirstDisplayedScrollingRowIndex = i;

                            return;
                        }
                    }
                }

                // secondo giro se n on trovato
                for (int i = 0; i < rowindex; i++)
                {
                    // This wrap-around pass covers the rows above the start, including the
                    // selected row itself, so that row can be chosen again when no other row
                    // matches.
                    if (this.Rows[i].Cells[colindex].Value != null)
                    {
                        string value = this.Rows[i].Cells[colindex].Value.ToString();
                        if (value.Length >= _textsearch.Length && value.Substring(0, _textsearch.Length).ToUpper() == _textsearch)
                        {
                            this.ClearSelection();
                            this.Rows[i].Selected = true;

                            if (this.FirstDisplayedScrollingRowIndex > i)
                                this.FirstDisplayedScrollingRowIndex = i;

                            if (this.FirstDisplayedScrollingRowIndex + this.DisplayedRowCount(true) < i)
                                this.FirstDisplayedScrollingRowIndex = i;

                            return;
                        }
                    }
                }                
            }

            /// <summary>
            /// After the base paint, the grid theme element gets the current client area as its
            /// bounds.
            /// </summary>
            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                using (GraphicsCache gc = new GraphicsCache(e.Graphics))
                {
                    if (themeElement != null)
                    {
                        themeElement.Bounds = ClientRectangle;
                    }
                }
            }

            protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
            {
               
                base.OnRowsAdded(e);
            }

            /// <summary>
            /// Takes over all cell painting; e.Handled is set at the end, so the default drawing
            /// never runs.
            /// </summary>
            protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
            {
                // Index -1 marks a header cell (the column header row or the row header column);
                // it is drawn by the theme painter with _cellheader sized to the cell, and its
                // content is painted on top.
                if (e.RowIndex == -1 || e.ColumnIndex == -1)
                {
                    using (GraphicsCache gc = new GraphicsCache(e.Graphics))
                    {
                        if (_cellheader != null)
                        {
                            _cellheader.Bounds = e.CellBounds;
                            ObjectPainter.DrawObject(gc, ThemeElementPainter.Default, _cellheader);
                            e.PaintContent(e.ClipBounds);
                        }
                    }
                }
                else
                {
                    // Horizontal lines: when the theme has a bottom border, only the last row gets
                    // a bottom line; with 5 rows, only row 4 has one.
                    if (_cell.Border.Thin.Bottom == 0)
                        e.AdvancedBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;
                    else
                    {
                        if (e.RowIndex < RowCount - 1)
                            e.AdvancedBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;
                        else
                            e.AdvancedBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.Single;
                    }

                    // Top and left edges are always off, so the visible lines come only from the
                    // bottom and right edges set here.
                    e.AdvancedBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
                    e.AdvancedBorderStyle.Left = DataGridViewAdvancedCellBorderStyle.None;

                    // Vertical lines: when the theme has a right border, every column but the last
                    // gets a single line on its right, so lines fall between columns and not at
                    // the grid's right edge.
                    if (_cell.Border.Thin.Right == 0)
                        e.AdvancedBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
                    else
                    {
                        if (e.ColumnIndex < ColumnCount - 1)
                            e.AdvancedBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.Single;
                        else
                            e.AdvancedBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
                    }

                    // The background uses selection colors when the cell's state includes
                    // Selected.
                    e.PaintBackground(e.CellBounds, ((e.State & DataGridViewElementStates.Selected) != 0 ? true : false));

                    e.PaintContent(e.CellBounds);
                }

                e.Handled = true;
            }

        #endregion

    }
}
