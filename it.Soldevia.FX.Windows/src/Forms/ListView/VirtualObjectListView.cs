/*
 * Binds a details-view ListView to arbitrary model objects. The data source holds all models and
 * applies the filters. BuildList copies the filtered models, sorts them stably by the sort column
 * and then by the group column, and lets GetDisplayedRows expand them. It stores the result in
 * displayedObjects, which maps each row index to its model for selection, drawing and clicks. In
 * virtual mode only the row count is set and items are made on request; otherwise, and whenever
 * grouping, real items are filled. Cells are owner drawn through DrawCell, and row check boxes are
 * kept per model in checkedObjects.
 */
#region @using

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace it.Soldevia.FX.Windows.Forms.ListView
{
    /// <summary>
    /// A list view bound to model objects. The columns read aspects of the models; the list filters,
    /// sorts, groups and draws the rows, and gives back selection and check state as models.
    /// In virtual mode the rows are made on demand; with groups shown the list fills real items.
    /// </summary>
    public class VirtualObjectListView : System.Windows.Forms.ListView, ISupportInitialize
    {
        #region Member Variables
        /// <summary>
        /// Every column given to the list, including invisible ones; BuildList takes the invisible
        /// ones out of Columns.
        /// </summary>
        private List<OLVColumn> allColumns = new List<OLVColumn>();
        private IVirtualListDataSource dataSource;
        private IVirtualGroups groupingStrategy;
        private List<IModelFilter> modelFilters = new List<IModelFilter>();
        /// <summary>
        /// Row i of the list shows displayedObjects[i]; it is replaced on every BuildList and is
        /// what index lookups, selection reads and item building use.
        /// </summary>
        private ArrayList displayedObjects = new ArrayList();
        /// <summary>
        /// Models with a ticked row check box, kept by model rather than by row so ticks survive
        /// sorting, filtering and rebuilds.
        /// </summary>
        private ArrayList checkedObjects = new ArrayList();
        private OLVColumn sortColumn;
        /// <summary>
        /// None means unsorted; set by Sort or by a header click.
        /// </summary>
        private SortOrder sortOrder = SortOrder.None;
        private OLVColumn alwaysGroupByColumn;
        private SortOrder alwaysGroupBySortOrder = SortOrder.None;
        private Color alternateRowBackColor = Color.Empty;
        private Color highlightBackgroundColor = Color.Empty;
        private Color highlightForegroundColor = Color.Empty;
        private Color selectedColumnTint = Color.Empty;
        private bool showImagesOnSubItems;
        private bool tintSortColumn;
        /// <summary>
        /// -1 means the height comes from the font; only values above zero change anything.
        /// </summary>
        private int rowHeight = -1;
        private BaseRenderer defaultRenderer;
        private IDragSource dragSource;
        private IDropSink dropSink;
        /// <summary>
        /// True between BeginInit and EndInit; BuildList does nothing meanwhile.
        /// </summary>
        private bool initializing;
        /// <summary>
        /// Set while a SelectionChanged is queued, so further changes before it runs queue nothing
        /// more.
        /// </summary>
        private bool selectionChangedPending;
        /// <summary>
        /// Underlined copy of Font for hyperlink cells, made on first use and dropped when Font
        /// changes.
        /// </summary>
        private Font hyperlinkFont;
        /// <summary>
        /// Fallback renderer shared by every list, used when neither the column nor DefaultRenderer
        /// gives one.
        /// </summary>
        private static readonly BaseRenderer textRenderer = new HighlightTextRenderer();
        #endregion

        #region Events
        public event EventHandler SelectionChanged;
        public event ItemDoubleClickEventHandler ItemDoubleClick;
        public event EventHandler<HyperlinkClickedEventArgs> HyperlinkClicked;
        public event EventHandler<IsHyperlinkEventArgs> IsHyperlink;
        public event EventHandler<ModelDropEventArgs> ModelDropped;
        #endregion

        #region Life and death
        public VirtualObjectListView()
        {
            this.View = View.Details;
            this.DoubleBuffered = true;
            // Cells are always drawn by the list: check box columns, images, hyperlinks and highlights.
            base.OwnerDraw = true;
            // The default data source is made with the list; DataSource can replace it.
            this.dataSource = new FastObjectListDataSource( this );
        }

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            // The single build that BeginInit held back.
            BuildList();
        }
        #endregion

        #region Data properties
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public List<OLVColumn> AllColumns
        {
            get { return allColumns; }
        }

        /// <summary>
        /// Every model given to the list, filtered or not.
        /// </summary>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public virtual IEnumerable Objects
        {
            get { return dataSource.ObjectList; }
            set { SetObjects( value ); }
        }

        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public IVirtualListDataSource DataSource
        {
            get { return dataSource; }
            // Setting it does not rebuild the rows; SetObjects or BuildList must follow.
            set { dataSource = value; }
        }

        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public IVirtualGroups GroupingStrategy
        {
            get { return groupingStrategy; }
            // Grouping needs ShowGroups, this strategy and AlwaysGroupByColumn all set; with any
            // one missing the rows are not grouped.
            set { groupingStrategy = value; }
        }

        internal IList<IModelFilter> ModelFilters
        {
            get { return modelFilters; }
        }

        /// <summary>
        /// Rows are grouped by this column when ShowGroups is on.
        /// </summary>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public OLVColumn AlwaysGroupByColumn
        {
            get { return alwaysGroupByColumn; }
            set { alwaysGroupByColumn = value; }
        }

        [Category( "Behavior" ), DefaultValue( SortOrder.None )]
        public SortOrder AlwaysGroupBySortOrder
        {
            get { return alwaysGroupBySortOrder; }
            // Only Descending reverses the group order; None sorts the groups ascending.
            set { alwaysGroupBySortOrder = value; }
        }
        #endregion

        #region Selection and check state
        /// <summary>
        /// The model of the only selected row; null when none or several rows are selected.
        /// </summary>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public object SelectedObject
        {
            get { return SelectedIndices.Count == 1 ? GetModelObject( SelectedIndices[0] ) : null; }
        }

        /// <summary>
        /// The models of the selected rows, in row order (a new list on every call).
        /// </summary>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public IList SelectedObjects
        {
            get
            {
                int[] indices = new int[SelectedIndices.Count];
                SelectedIndices.CopyTo( indices, 0 );
                // SelectedIndices may list rows in any order, so they are sorted to give row
                // order.
                Array.Sort( indices );
                ArrayList list = new ArrayList();
                foreach( int index in indices )
                    if( index < displayedObjects.Count ) list.Add( displayedObjects[index] );
                return list;
            }
        }

        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public int SelectedIndex
        {
            get { return SelectedIndices.Count == 1 ? SelectedIndices[0] : -1; }
        }

        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public OLVListItem SelectedItem
        {
            get { return SelectedIndices.Count == 1 ? this.Items[SelectedIndices[0]] as OLVListItem : null; }
        }

        /// <summary>
        /// The models whose row check box (CheckBoxes) is ticked.
        /// </summary>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public IList CheckedObjects
        {
            // A copy: changing it ticks or clears nothing.
            get { return new ArrayList( checkedObjects ); }
        }
        #endregion

        #region Look
        [Category( "Appearance" )]
        public Color AlternateRowBackColor
        {
            get { return alternateRowBackColor; }
            set { alternateRowBackColor = value; Invalidate(); }
        }

        /// <summary>
        /// Background of the selected rows.
        /// </summary>
        [Category( "Appearance" )]
        public Color HighlightBackgroundColor
        {
            get { return highlightBackgroundColor; }
            set { highlightBackgroundColor = value; Invalidate(); }
        }

        /// <summary>
        /// Text colour of the selected rows.
        /// </summary>
        [Category( "Appearance" )]
        public Color HighlightForegroundColor
        {
            get { return highlightForegroundColor; }
            set { highlightForegroundColor = value; Invalidate(); }
        }

        /// <summary>
        /// Colour (usually translucent) laid over the sort column when TintSortColumn is on.
        /// </summary>
        [Category( "Appearance" )]
        public Color SelectedColumnTint
        {
            get { return selectedColumnTint; }
            set { selectedColumnTint = value; Invalidate(); }
        }

        [Category( "Appearance" ), DefaultValue( false )]
        public bool TintSortColumn
        {
            get { return tintSortColumn; }
            set { tintSortColumn = value; Invalidate(); }
        }

        [Category( "Appearance" ), DefaultValue( false )]
        public bool ShowImagesOnSubItems
        {
            get { return showImagesOnSubItems; }
            set { showImagesOnSubItems = value; Invalidate(); }
        }

        [Category( "Appearance" )]
        public float FontSize
        {
            get { return this.Font.Size; }
            // Keeps the family and style; only the size changes.
            set { this.Font = new Font( this.Font.FontFamily, value, this.Font.Style ); }
        }

        /// <summary>
        /// Height of the rows in pixels (-1: from the font); set through the small image list size.
        /// </summary>
        [Category( "Appearance" ), DefaultValue( -1 )]
        public int RowHeight
        {
            get { return rowHeight; }
            set
            {
                rowHeight = value;
                // Values of zero or less are stored but leave the image list as it is.
                if( value <= 0 ) return;
                if( this.SmallImageList == null ) this.SmallImageList = new ImageList();
                // The ListView sizes rows to the small image height, so only the height changes,
                // capped at 256. RowHeight 20 with a 16x16 list gives 16x20; RowHeight 300 gives
                // height 256.
                this.SmallImageList.ImageSize = new Size( this.SmallImageList.ImageSize.Width, Math.Min( value, 256 ) );
            }
        }

        /// <summary>
        /// Index of the first visible row; setting it scrolls that row into view.
        /// </summary>
        [Browsable( false ), DefaultValue( 0 )]
        public int ScrollPosition
        {
            // 0 outside details view or with no rows.
            get { return ( this.View == View.Details && this.Items.Count > 0 && this.TopItem != null ) ? this.TopItem.Index : 0; }
            // Values out of range are ignored.
            set { if( value >= 0 && value < this.Items.Count ) EnsureVisible( value ); }
        }

        /// <summary>
        /// Renderer of the columns without their own.
        /// </summary>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public BaseRenderer DefaultRenderer
        {
            get { return defaultRenderer; }
            set { defaultRenderer = value; Invalidate(); }
        }

        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public IDragSource DragSource
        {
            get { return dragSource; }
            set { dragSource = value; }
        }

        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public IDropSink DropSink
        {
            get { return dropSink; }
            set
            {
                dropSink = value;
                // Clearing the sink leaves AllowDrop as it was.
                if( value != null ) this.AllowDrop = true;
            }
        }
        #endregion

        #region Model methods
        public void SetObjects( IEnumerable collection )
        {
            SetObjects( collection, false );
        }

        /// <summary>
        /// Replaces the models; with preserveState the selected and checked models stay so.
        /// </summary>
        public void SetObjects( IEnumerable collection, bool preserveState )
        {
            // Read before the data source changes, while displayedObjects still holds the old
            // rows; after the rebuild each of these models still shown is selected again.
            IList selection = preserveState ? SelectedObjects : null;
            // Without preserveState the selection is dropped too, since BuildList gets null.
            if( !preserveState ) checkedObjects.Clear();
            dataSource.SetObjects( collection );
            BuildList( selection );
        }

        public void AddObject( object modelObject )
        {
            dataSource.AddObjects( new object[] { modelObject } );
            // Rebuilds with the current selection kept; the new model lands wherever filtering and
            // sorting put it.
            BuildList();
        }

        public void RemoveObject( object modelObject )
        {
            RemoveObjects( new object[] { modelObject } );
        }

        public void RemoveObjects( ICollection modelObjects )
        {
            // SelectedObjects returns a new list, so removing from it leaves the ListView alone.
            IList selection = SelectedObjects;
            foreach( object model in modelObjects )
            {
                selection.Remove( model );
                checkedObjects.Remove( model );
            }
            dataSource.RemoveObjects( modelObjects );
            BuildList( selection );
        }

        public void ClearObjects()
        {
            // Passes null to the data source and, like any SetObjects without preserveState,
            // clears ticks and selection.
            SetObjects( null );
        }

        /// <summary>
        /// Shows the current state of the model again.
        /// </summary>
        public virtual void RefreshObject( object modelObject )
        {
            // Nothing is filtered or sorted again, so a changed model keeps its row even if it
            // would now be filtered out or placed elsewhere; BuildList does that.
            int index = IndexOf( modelObject );
            if( index < 0 ) return;
            // Only real items hold text to rewrite; in virtual mode no stored item is rewritten
            // and only the redraw is asked for.
            if( !this.VirtualMode ) FillListViewItem( (OLVListItem) this.Items[index], index );
            Invalidate();
        }

        public void RefreshItem( OLVListItem item )
        {
            RefreshObject( item.RowObject );
        }

        /// <summary>
        /// Index of the model among the rows shown, -1 when filtered out or absent.
        /// </summary>
        public int IndexOf( object modelObject )
        {
            // Matches by Equals and gives the first row, so equal models in several rows all map
            // to the first.
            return displayedObjects.IndexOf( modelObject );
        }

        public int GetItemCount()
        {
            return displayedObjects.Count;
        }

        public object GetModelObject( int index )
        {
            // An index out of range gives null rather than throwing.
            return ( index >= 0 && index < displayedObjects.Count ) ? displayedObjects[index] : null;
        }

        public OLVColumn GetColumn( int index )
        {
            // The cast throws InvalidCastException when the header at index is not an OLVColumn.
            return (OLVColumn) this.Columns[index];
        }

        /// <summary>
        /// Adds the filter, replacing one of the same type, and with refresh rebuilds the rows.
        /// </summary>
        public void AddModelFilter( IModelFilter filter, bool refresh )
        {
            // Any filter that is an instance of the new filter's type, subclasses included, is
            // removed first: adding a second TextMatchFilter replaces the first.
            RemoveFilters( filter.GetType() );
            modelFilters.Add( filter );
            // Without refresh the filter takes effect at the next BuildList.
            if( refresh ) BuildList();
        }

        public void RemoveModelFilter( Type filterType )
        {
            RemoveFilters( filterType );
            BuildList();
        }

        private void RemoveFilters( Type filterType )
        {
            // Runs backwards so RemoveAt does not shift entries not yet visited.
            for( int i = modelFilters.Count - 1; i >= 0; i-- )
                if( filterType.IsInstanceOfType( modelFilters[i] ) ) modelFilters.RemoveAt( i );
        }

        public void Sort( OLVColumn column, SortOrder order )
        {
            sortColumn = column;
            sortOrder = order;
            BuildList();
        }

        protected override void OnColumnClick( ColumnClickEventArgs e )
        {
            base.OnColumnClick( e );
            OLVColumn column = this.Columns[e.Column] as OLVColumn;
            if( column == null ) return;
            // A click on the column sorted ascending sorts it descending; any other click sorts
            // ascending, so a descending column goes back to ascending.
            Sort( column, ( column == sortColumn && sortOrder == SortOrder.Ascending ) ? SortOrder.Descending : SortOrder.Ascending );
        }

        /// <summary>
        /// Sub-item check boxes are drawn by the list itself.
        /// </summary>
        protected void SetupSubItemCheckBoxes()
        {
            base.OwnerDraw = true;
            Invalidate();
        }

        /// <summary>
        /// Moves models to the row at index (a row past the end appends them).
        /// </summary>
        internal void MoveObjects( int index, IList modelObjects )
        {
            while( index < displayedObjects.Count && modelObjects.Contains( displayedObjects[index] ) ) index++;
            // Moved models at the drop row were skipped so the target is a model that stays:
            // moving B to row 1 of A,B,C,D skips B and aims at C.
            object target = index < displayedObjects.Count ? displayedObjects[index] : null;

            dataSource.RemoveObjects( modelObjects );
            IList all = dataSource.ObjectList;
            // Finds the target's place among all models, not among the shown rows. With A,C,D left
            // after removing B, C is at 1 and B goes back in at 1, giving A,B,C,D. Moving A to row
            // 3 aims at D and gives B,C,A,D.
            int position = ( target == null || all == null ) ? -1 : all.IndexOf( target );
            // With no target, or one not found among all models, the moved models are appended at
            // the end.
            if( position < 0 )
                dataSource.AddObjects( modelObjects );
            else
                foreach( object model in modelObjects ) all.Insert( position++, model );
            // The moved models become the selection.
            BuildList( modelObjects );
        }

        protected internal virtual void OnModelDropped( ModelDropEventArgs e )
        {
            if( ModelDropped != null ) ModelDropped( this, e );
        }
        #endregion

        #region Building the rows
        /// <summary>
        /// Filters, sorts and (with ShowGroups) groups the models again and rebuilds the rows,
        /// keeping the selection.
        /// </summary>
        public void BuildList()
        {
            BuildList( SelectedObjects );
        }

        private void BuildList( IList selection )
        {
            // Skipped while initializing; EndInit builds once.
            if( initializing ) return;

            // Invisible columns are removed from Columns; nothing here adds them back.
            foreach( OLVColumn column in allColumns )
                if( !column.IsVisible && this.Columns.Contains( column ) ) this.Columns.Remove( column );

            dataSource.ApplyFilters();
            ArrayList rows = new ArrayList( dataSource.FilteredObjectList );
            // Sorts by the sort column first, then by the group column. The sort is stable, so
            // inside each group rows keep the sort column order: sorting by name then grouping by
            // city leaves each city's rows by name.
            if( sortColumn != null && sortOrder != SortOrder.None ) SortRows( rows, sortColumn, sortOrder );
            bool grouping = this.ShowGroups && groupingStrategy != null && alwaysGroupByColumn != null;
            if( grouping ) SortRows( rows, alwaysGroupByColumn, alwaysGroupBySortOrder == SortOrder.Descending ? SortOrder.Descending : SortOrder.Ascending );
            // The old rows stay until the selection is cleared: Mono reads the selected rows back to clear them.
            BeginUpdate();
            SelectedIndices.Clear();
            // Runs inside BeginUpdate with the selection cleared; the tree list adds its open
            // branches here.
            displayedObjects = GetDisplayedRows( rows );
            // Groups need real items.
            if( grouping && this.VirtualMode )
            {
                // Once grouping has turned virtual mode off, nothing here turns it back on.
                this.VirtualListSize = 0;
                this.VirtualMode = false;
            }
            // Virtual mode needs only the count; items come from OnRetrieveVirtualItem.
            if( this.VirtualMode )
                this.VirtualListSize = displayedObjects.Count;
            else
            {
                this.Items.Clear();
                this.Groups.Clear();
                ListViewItem[] items = new ListViewItem[displayedObjects.Count];
                for( int i = 0; i < items.Length; i++ ) items[i] = MakeListViewItem( i );
                // Groups are made from the finished items before they join the list.
                if( grouping ) groupingStrategy.MakeGroups( this, alwaysGroupByColumn, alwaysGroupBySortOrder, items );
                this.Items.AddRange( items );
            }
            EndUpdate();

            // Reselects by model, so models filtered out or removed drop from the selection;
            // adding indices may fire selection events, which TriggerSelectionChanged turns into
            // one SelectionChanged.
            if( selection != null )
                foreach( object model in selection )
                {
                    int index = IndexOf( model );
                    if( index >= 0 ) SelectedIndices.Add( index );
                }
            // Fill columns are sized again after every build.
            ResizeFreeSpaceFillingColumns();
            Invalidate();
        }

        /// <summary>
        /// The rows shown for the filtered and sorted models (the tree list adds the open branches).
        /// </summary>
        protected virtual ArrayList GetDisplayedRows( ArrayList rows )
        {
            // The base list shows the filtered, sorted models as they are.
            return rows;
        }

        /// <summary>
        /// Stable sort of the rows by the values of the column.
        /// </summary>
        private static void SortRows( ArrayList rows, OLVColumn column, SortOrder order )
        {
            object[] values = new object[rows.Count];
            int[] positions = new int[rows.Count];
            for( int i = 0; i < rows.Count; i++ )
            {
                // Each value is read once per row, not once per comparison.
                values[i] = column.GetValue( rows[i] );
                positions[i] = i;
            }
            ModelValueComparer comparer = new ModelValueComparer( order == SortOrder.Descending );
            Array.Sort( positions, delegate( int a, int b )
            {
                int result = comparer.Compare( values[a], values[b] );
                // Ties fall back to the original position, making the unstable Array.Sort stable
                // in both directions: values X=2, Y=1, Z=2 give Y,X,Z ascending and X,Z,Y
                // descending.
                return result != 0 ? result : a.CompareTo( b );
            } );

            object[] sorted = new object[rows.Count];
            for( int i = 0; i < positions.Length; i++ ) sorted[i] = rows[positions[i]];
            rows.Clear();
            rows.AddRange( sorted );
        }

        protected override void OnRetrieveVirtualItem( RetrieveVirtualItemEventArgs e )
        {
            base.OnRetrieveVirtualItem( e );
            // An item set by a handler of the event wins; otherwise the item is made from
            // displayedObjects.
            if( e.Item == null ) e.Item = MakeListViewItem( e.ItemIndex );
        }

        private OLVListItem MakeListViewItem( int index )
        {
            OLVListItem item = new OLVListItem( displayedObjects[index] );
            FillListViewItem( item, index );
            return item;
        }

        private void FillListViewItem( OLVListItem item, int index )
        {
            object model = item.RowObject;
            // At least one cell is filled: a list with no columns still gets its item text from
            // the first of AllColumns.
            int count = Math.Max( this.Columns.Count, 1 );
            for( int i = 0; i < count; i++ )
            {
                OLVColumn column = ( i < this.Columns.Count ) ? this.Columns[i] as OLVColumn : ( allColumns.Count > 0 ? allColumns[0] : null );
                // Check box columns get empty text because their box is drawn instead.
                string text = ( column == null || column.CheckBoxes ) ? String.Empty : column.GetStringValue( model );
                // Existing sub items are overwritten and missing ones added, so RefreshObject can
                // fill an item again.
                if( i == 0 ) item.Text = text;
                else if( i < item.SubItems.Count ) item.SubItems[i].Text = text;
                else item.SubItems.Add( text );

                // Only the first column sets the item's image. An int is an image index and a
                // string is a key; any other value leaves the item's image unchanged, though
                // DrawImage also draws Image values.
                if( i != 0 || column == null ) continue;
                object image = column.GetImage( model );
                if( image is int ) item.ImageIndex = (int) image;
                else if( image is string ) item.ImageKey = (string) image;
            }
            // Cleared whenever row check boxes are off, whatever checkedObjects holds.
            item.Checked = this.CheckBoxes && checkedObjects.Contains( model );
        }

        private void ResizeFreeSpaceFillingColumns()
        {
            if( this.View != View.Details ) return;

            // Fill columns share the width left by the other columns and a vertical scroll bar.
            // Client width 500, scroll bar 17 and other columns of 100 and 150 leave 233, so two
            // fill columns get 116 each; none goes below 30.
            int free = this.ClientSize.Width - SystemInformation.VerticalScrollBarWidth;
            List<ColumnHeader> fillers = new List<ColumnHeader>();
            foreach( ColumnHeader header in this.Columns )
            {
                OLVColumn column = header as OLVColumn;
                if( column != null && column.FillsFreeSpace ) fillers.Add( header );
                else free -= header.Width;
            }
            foreach( ColumnHeader header in fillers )
                header.Width = Math.Max( 30, free / fillers.Count );
        }

        protected override void OnResize( EventArgs e )
        {
            base.OnResize( e );
            ResizeFreeSpaceFillingColumns();
        }
        #endregion

        #region Drawing
        protected override void OnDrawColumnHeader( DrawListViewColumnHeaderEventArgs e )
        {
            // Headers are drawn by the system.
            e.DrawDefault = true;
            base.OnDrawColumnHeader( e );
        }

        protected override void OnDrawItem( DrawListViewItemEventArgs e )
        {
            // In details view the cells are drawn one by one in OnDrawSubItem.
            e.DrawDefault = ( this.View != View.Details );
            base.OnDrawItem( e );
        }

        protected override void OnDrawSubItem( DrawListViewSubItemEventArgs e )
        {
            OLVListItem item = e.Item as OLVListItem;
            OLVColumn column = ( e.ColumnIndex < this.Columns.Count ) ? this.Columns[e.ColumnIndex] as OLVColumn : null;
            // Cells of items or columns of other types fall back to default drawing.
            if( item == null || column == null )
                e.DrawDefault = true;
            else
            {
                Rectangle bounds = e.Bounds;
                // The bounds of the first cell can span the whole row.
                if( e.ColumnIndex == 0 ) bounds.Width = column.Width;
                DrawCell( e.Graphics, bounds, item, e.ItemIndex, column, e.ColumnIndex, e.SubItem.Text );
            }
            base.OnDrawSubItem( e );
        }

        private void DrawCell( Graphics g, Rectangle bounds, OLVListItem item, int rowIndex, OLVColumn column, int columnIndex, string text )
        {
            object model = item.RowObject;
            // A selected row is drawn as unselected when the list has no focus and HideSelection
            // is on.
            bool selected = SelectedIndices.Contains( rowIndex ) && ( this.Focused || !this.HideSelection );

            Color back;
            if( selected ) back = highlightBackgroundColor.IsEmpty ? SystemColors.Highlight : highlightBackgroundColor;
            else back = ( !alternateRowBackColor.IsEmpty && rowIndex % 2 == 1 ) ? alternateRowBackColor : this.BackColor;
            Color fore = selected ? ( highlightForegroundColor.IsEmpty ? SystemColors.HighlightText : highlightForegroundColor ) : this.ForeColor;

            using( SolidBrush brush = new SolidBrush( back ) )
                g.FillRectangle( brush, bounds );
            // The tint is painted over the background, so a translucent colour mixes with it.
            if( tintSortColumn && column == sortColumn && !selectedColumnTint.IsEmpty )
                using( SolidBrush tint = new SolidBrush( selectedColumnTint ) )
                    g.FillRectangle( tint, bounds );

            Rectangle r = DrawIndent( g, bounds, model, columnIndex );
            // Leaves 2 px padding on each side of the content.
            r = new Rectangle( r.X + 2, r.Y, Math.Max( 0, r.Width - 4 ), r.Height );

            if( column.CheckBoxes )
            {
                // Check box cells draw only the box, aligned like the column text.
                DrawCheckBox( g, r, column.TextAlign, GetCheckState( column, model ) );
                return;
            }
            if( columnIndex == 0 && this.CheckBoxes )
            {
                DrawCheckBox( g, r, HorizontalAlignment.Left, checkedObjects.Contains( model ) ? CheckState.Checked : CheckState.Unchecked );
                // 18 px are kept for the row check box: the 13 px box plus a gap.
                r = new Rectangle( r.X + 18, r.Y, Math.Max( 0, r.Width - 18 ), r.Height );
            }
            // Images appear only in the first column unless ShowImagesOnSubItems is on.
            if( columnIndex == 0 || showImagesOnSubItems ) r = DrawImage( g, r, column.GetImage( model ) );

            Font font = this.Font;
            // Raises IsHyperlink on every paint of the cell; a cell counts as a link only when a
            // non-empty URL comes back.
            if( column.Hyperlink && GetHyperlinkUrl( model, text ) != null )
            {
                if( hyperlinkFont == null ) hyperlinkFont = new Font( this.Font, this.Font.Style | FontStyle.Underline );
                font = hyperlinkFont;
                // Selected links keep the highlight text colour.
                if( !selected ) fore = Color.Blue;
            }
            // Uses the column's renderer first, then DefaultRenderer, then the shared text
            // renderer.
            BaseRenderer renderer = column.Renderer ?? defaultRenderer ?? textRenderer;
            renderer.Render( g, r, column, model, text, font, fore );
        }

        /// <summary>
        /// Draws what comes before the content of a cell and returns the room left (the tree list draws its branches).
        /// </summary>
        protected virtual Rectangle DrawIndent( Graphics g, Rectangle r, object model, int columnIndex )
        {
            return r;
        }

        private static void DrawCheckBox( Graphics g, Rectangle r, HorizontalAlignment align, CheckState state )
        {
            const int size = 13;
            int x = r.X;
            // The box is 13 px and vertically centred; left-aligned boxes sit at the left edge.
            if( align == HorizontalAlignment.Center ) x += ( r.Width - size ) / 2;
            if( align == HorizontalAlignment.Right ) x = r.Right - size;
            ButtonState buttonState = ButtonState.Flat;
            if( state == CheckState.Checked ) buttonState |= ButtonState.Checked;
            // Indeterminate is drawn as a greyed tick.
            if( state == CheckState.Indeterminate ) buttonState |= ButtonState.Checked | ButtonState.Inactive;
            ControlPaint.DrawCheckBox( g, new Rectangle( x, r.Y + ( r.Height - size ) / 2, size, size ), buttonState );
        }

        private Rectangle DrawImage( Graphics g, Rectangle r, object image )
        {
            Image picture = image as Image;
            int index = -1;
            if( picture == null && this.SmallImageList != null )
            {
                if( image is int ) index = (int) image;
                else if( image is string ) index = this.SmallImageList.Images.IndexOfKey( (string) image );
                if( index >= this.SmallImageList.Images.Count ) index = -1;
            }

            Size size;
            if( picture != null ) size = picture.Size;
            else if( index >= 0 ) size = this.SmallImageList.ImageSize;
            else return r;

            int height = Math.Min( r.Height, size.Height );
            // Scaled to the cell height keeping the aspect ratio. A 32x32 image in a 20 px cell
            // draws at 20x20; a 16x16 image in 24 px draws at 16x16, 4 px down.
            int width = size.Width * height / Math.Max( 1, size.Height );
            int y = r.Y + ( r.Height - height ) / 2;
            if( picture != null ) g.DrawImage( picture, r.X, y, width, height );
            else this.SmallImageList.Draw( g, r.X, y, width, height, index );
            // Leaves a 3 px gap after the image.
            return new Rectangle( r.X + width + 3, r.Y, Math.Max( 0, r.Width - width - 3 ), r.Height );
        }

        private static CheckState GetCheckState( OLVColumn column, object model )
        {
            object value = column.GetValue( model );
            if( value is CheckState ) return (CheckState) value;
            if( value is bool ) return (bool) value ? CheckState.Checked : CheckState.Unchecked;
            // Any other value, null included, is indeterminate for three-state columns and
            // unchecked otherwise.
            return column.StateCheckBoxes ? CheckState.Indeterminate : CheckState.Unchecked;
        }

        /// <summary>
        /// The link of a cell of a Hyperlink column: the cell text unless an IsHyperlink handler clears it.
        /// </summary>
        private string GetHyperlinkUrl( object model, string text )
        {
            IsHyperlinkEventArgs args = new IsHyperlinkEventArgs( model, text );
            if( IsHyperlink != null ) IsHyperlink( this, args );
            return String.IsNullOrEmpty( args.Url ) ? null : args.Url;
        }

        protected override void OnFontChanged( EventArgs e )
        {
            base.OnFontChanged( e );
            // Made again from the new font on next use.
            hyperlinkFont = null;
        }

        protected override void OnGotFocus( EventArgs e )
        {
            base.OnGotFocus( e );
            // The selected look depends on focus, so the rows are redrawn.
            Invalidate();
        }

        protected override void OnLostFocus( EventArgs e )
        {
            base.OnLostFocus( e );
            Invalidate();
        }
        #endregion

        #region Mouse and selection
        protected override void OnMouseDown( MouseEventArgs e )
        {
            base.OnMouseDown( e );
            // Only left clicks in details view are handled; the return value of HandleCellClick is
            // not used here.
            if( e.Button != MouseButtons.Left || this.View != View.Details ) return;

            OLVListItem item = HitTest( e.Location ).Item as OLVListItem;
            if( item == null ) return;
            Rectangle cell;
            // Found by screen order, since columns can be reordered.
            int columnIndex = GetColumnAt( item, e.X, out cell );
            if( columnIndex >= 0 ) HandleCellClick( item, (OLVColumn) this.Columns[columnIndex], columnIndex, cell, e.Location );
        }

        /// <summary>
        /// A left click on a cell: toggles check boxes and follows hyperlinks. True when handled.
        /// </summary>
        protected virtual bool HandleCellClick( OLVListItem item, OLVColumn column, int columnIndex, Rectangle cell, Point location )
        {
            object model = item.RowObject;
            if( column.CheckBoxes )
            {
                // Read-only check box columns are left alone.
                if( !column.IsEditable ) return false;
                bool isChecked = GetCheckState( column, model ) == CheckState.Checked;
                // Writes back the same kind of value: a CheckState column gets Checked or
                // Unchecked, any other gets a bool. Indeterminate counts as unchecked and so
                // becomes checked.
                object value = ( column.GetValue( model ) is CheckState ) ? (object) ( isChecked ? CheckState.Unchecked : CheckState.Checked ) : (object) !isChecked;
                // A refused write leaves the row as drawn, but the click still counts as handled.
                if( column.PutValue( model, value ) ) RefreshObject( model );
                return true;
            }
            // Without virtual mode the ListView ticks its own items (OnItemChecked).
            if( columnIndex == 0 && this.CheckBoxes && this.VirtualMode && location.X < cell.X + 20 )
            {
                // The first 20 px of the first cell toggle the model's tick.
                if( checkedObjects.Contains( model ) ) checkedObjects.Remove( model );
                else checkedObjects.Add( model );
                RefreshObject( model );
                return true;
            }
            if( column.Hyperlink )
            {
                string url = GetHyperlinkUrl( model, item.SubItems[columnIndex].Text );
                // With no link or no handler the click is not handled.
                if( url == null || HyperlinkClicked == null ) return false;
                HyperlinkClicked( this, new HyperlinkClickedEventArgs( item, url ) );
                return true;
            }
            return false;
        }

        /// <summary>
        /// The column under x in the row of the item, and the bounds of that cell.
        /// </summary>
        private int GetColumnAt( OLVListItem item, int x, out Rectangle cell )
        {
            Rectangle row = item.GetBounds( ItemBoundsPortion.Entire );
            ColumnHeader[] headers = new ColumnHeader[this.Columns.Count];
            ( (ICollection) this.Columns ).CopyTo( headers, 0 );
            // Sorted by DisplayIndex to walk the columns left to right on screen; the result is
            // still the index in Columns. With column 0 100 px wide shown second and column 1 50
            // px wide shown first, x 60 px into the row hits column 0, whose cell starts at 50.
            Array.Sort( headers, delegate( ColumnHeader a, ColumnHeader b ) { return a.DisplayIndex.CompareTo( b.DisplayIndex ); } );

            int left = row.X;
            foreach( ColumnHeader header in headers )
            {
                if( x >= left && x < left + header.Width )
                {
                    cell = new Rectangle( left, row.Y, header.Width, row.Height );
                    return header.Index;
                }
                left += header.Width;
            }
            cell = Rectangle.Empty;
            return -1;
        }

        protected override void OnItemChecked( ItemCheckedEventArgs e )
        {
            OLVListItem item = e.Item as OLVListItem;
            if( !this.VirtualMode && item != null )
            {
                // Remove then add keeps each model once; in virtual mode HandleCellClick keeps the
                // ticks instead.
                checkedObjects.Remove( item.RowObject );
                if( item.Checked ) checkedObjects.Add( item.RowObject );
            }
            base.OnItemChecked( e );
        }

        protected override void OnMouseDoubleClick( MouseEventArgs e )
        {
            base.OnMouseDoubleClick( e );
            OLVListItem item = HitTest( e.Location ).Item as OLVListItem;
            // Passes the model, not the item.
            if( item != null && ItemDoubleClick != null ) ItemDoubleClick( item.RowObject );
        }

        protected override void OnSelectedIndexChanged( EventArgs e )
        {
            base.OnSelectedIndexChanged( e );
            TriggerSelectionChanged();
        }

        protected override void OnVirtualItemsSelectionRangeChanged( ListViewVirtualItemsSelectionRangeChangedEventArgs e )
        {
            base.OnVirtualItemsSelectionRangeChanged( e );
            TriggerSelectionChanged();
        }

        /// <summary>
        /// SelectionChanged is raised once for a burst of selection changes (e.g. a range selected).
        /// </summary>
        private void TriggerSelectionChanged()
        {
            if( selectionChangedPending ) return;
            selectionChangedPending = true;
            // With a handle the event is posted to the message queue, so selection changes handled
            // before it runs share one event; without a handle it is raised at once.
            if( this.IsHandleCreated )
                BeginInvoke( new MethodInvoker( RaiseSelectionChanged ) );
            else
                RaiseSelectionChanged();
        }

        private void RaiseSelectionChanged()
        {
            // Cleared before raising, so selection changes made by a handler queue a new event.
            selectionChangedPending = false;
            if( SelectionChanged != null ) SelectionChanged( this, EventArgs.Empty );
        }
        #endregion

        #region Drag and drop
        protected override void OnItemDrag( ItemDragEventArgs e )
        {
            base.OnItemDrag( e );
            if( dragSource == null ) return;
            // A null from StartDrag cancels the drag.
            object data = dragSource.StartDrag( this, e.Button, e.Item as OLVListItem );
            if( data == null ) return;
            // DoDragDrop returns when the drop ends, and EndDrag gets the resulting effect.
            DragDropEffects effect = DoDragDrop( data, DragDropEffects.Move | DragDropEffects.Copy );
            dragSource.EndDrag( this, data, effect );
        }

        protected override void OnDragEnter( DragEventArgs e )
        {
            base.OnDragEnter( e );
            // Enter and over are both passed to Over with the same event arguments.
            if( dropSink != null ) dropSink.Over( this, e );
        }

        protected override void OnDragOver( DragEventArgs e )
        {
            base.OnDragOver( e );
            if( dropSink != null ) dropSink.Over( this, e );
        }

        protected override void OnDragDrop( DragEventArgs e )
        {
            base.OnDragDrop( e );
            if( dropSink != null ) dropSink.Drop( this, e );
        }
        #endregion
    }
}
