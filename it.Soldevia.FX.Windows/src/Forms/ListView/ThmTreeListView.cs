/*
 * Shows a tree as flat list rows. Each rebuild of the base list passes the sorted root models to
 * GetDisplayedRows, which walks every open branch depth first and records each shown model's
 * parent and depth. The first column's cells are drawn with an indent and a plus or minus box
 * taken from the recorded depth. A left click inside that indent toggles the model in the open set
 * and rebuilds the rows. The open set is kept across rebuilds, while parents and depths are
 * rebuilt every time.
 */
#region @using

using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace it.Soldevia.FX.Windows.Forms.ListView
{
    /// <summary>
    /// A list of root models whose branches open under them: CanExpandGetter tells which models have
    /// children, ChildrenGetter gives them. The first column shows the branches; a click on the
    /// expander opens or closes one.
    /// </summary>
    [ToolboxItem( true )]
    public class ThmTreeListView : VirtualObjectListView
    {
        #region Delegates
        public delegate bool CanExpandGetterDelegate( object model );
        public delegate IEnumerable ChildrenGetterDelegate( object model );
        #endregion

        #region Member Variables
        /// <summary>
        /// Pixels of indent per depth; column 0 content starts at IndentWidth*(depth+1), so a depth
        /// 2 row's content starts 48 px in.
        /// </summary>
        private const int IndentWidth = 16;
        private CanExpandGetterDelegate canExpandGetter;
        private ChildrenGetterDelegate childrenGetter;
        private object dataSourceHeader;
        /// <summary>
        /// Models whose branch is open, looked up with Contains and so by Equals. It outlives
        /// rebuilds, and ChildrenGetter is called again for each open branch on every rebuild.
        /// </summary>
        private ArrayList expanded = new ArrayList();
        /// <summary>
        /// Child model to parent model for the shown rows only; roots get no entry, so the
        /// Hashtable indexer gives null for them.
        /// </summary>
        private Hashtable parents = new Hashtable();
        /// <summary>
        /// Shown model to depth, 0 for roots; a model shown in two rows keeps the values of its
        /// last row.
        /// </summary>
        private Hashtable levels = new Hashtable();
        #endregion

        #region Properties
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public CanExpandGetterDelegate CanExpandGetter
        {
            get { return canExpandGetter; }
            set { canExpandGetter = value; }
        }

        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public ChildrenGetterDelegate ChildrenGetter
        {
            get { return childrenGetter; }
            set { childrenGetter = value; }
        }

        /// <summary>
        /// The top level models; setting them rebuilds the tree.
        /// </summary>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public IEnumerable Roots
        {
            get { return this.Objects; }
            // Preserves state, so the selected and checked models stay so over the rebuild.
            set { SetObjects( value, true ); }
        }

        [Category( "Data" )]
        [TypeConverter( "System.Windows.Forms.Design.DataSourceConverter, System.Design" )]
        public object DataSourceHeader
        {
            get { return dataSourceHeader; }
            set { dataSourceHeader = value; }
        }
        #endregion

        #region Tree methods
        /// <summary>
        /// The parent of a shown model, null for a root.
        /// </summary>
        public object GetParent( object model )
        {
            return model == null ? null : parents[model];
        }

        /// <summary>
        /// The children of the model may have changed: the open branches are read again.
        /// </summary>
        public override void RefreshObject( object modelObject )
        {
            // The model is ignored: the whole tree is rebuilt and ChildrenGetter is called again
            // for every open branch.
            BuildList();
        }

        private bool CanExpand( object model )
        {
            // Both getters must be set; without either one no model shows an expander or opens.
            return canExpandGetter != null && childrenGetter != null && canExpandGetter( model );
        }

        protected override ArrayList GetDisplayedRows( ArrayList rows )
        {
            ArrayList displayed = new ArrayList();
            // Cleared first so models no longer shown lose their parent and depth.
            parents.Clear();
            levels.Clear();
            foreach( object root in rows )
                AddBranch( displayed, root, null, 0 );
            return displayed;
        }

        private void AddBranch( ArrayList displayed, object model, object parent, int level )
        {
            displayed.Add( model );
            if( parent != null ) parents[model] = parent;
            levels[model] = level;
            // Children are added right after their parent, so a branch's rows stay together. A
            // model in the open set that can no longer expand shows no children but stays in the
            // set.
            if( !expanded.Contains( model ) || !CanExpand( model ) ) return;
            foreach( object child in childrenGetter( model ) )
                AddBranch( displayed, child, model, level + 1 );
        }
        #endregion

        #region Drawing and clicks
        protected override Rectangle DrawIndent( Graphics g, Rectangle r, object model, int columnIndex )
        {
            if( columnIndex != 0 ) return r;

            // Models missing from levels are drawn at depth 0.
            int level = levels[model] == null ? 0 : (int) levels[model];
            // An 8x8 box 3 px into the model's indent slot, centred vertically: depth 2 in a 20 px
            // high cell at X=0 puts it at (35, 5).
            Rectangle glyph = GetGlyphBounds( r, level );
            if( CanExpand( model ) )
            {
                g.FillRectangle( Brushes.White, glyph );
                g.DrawRectangle( SystemPens.ControlDark, glyph );
                int middle = glyph.Y + glyph.Height / 2;
                g.DrawLine( SystemPens.ControlText, glyph.X + 2, middle, glyph.Right - 2, middle );
                // Closed branches add the vertical stroke, making a plus; open ones show only the
                // minus.
                if( !expanded.Contains( model ) )
                {
                    int centre = glyph.X + glyph.Width / 2;
                    g.DrawLine( SystemPens.ControlText, centre, glyph.Y + 2, centre, glyph.Bottom - 2 );
                }
            }
            // The indent is reserved in column 0 for every model, expandable or not, so sibling
            // text lines up.
            int left = IndentWidth * ( level + 1 );
            return new Rectangle( r.X + left, r.Y, System.Math.Max( 0, r.Width - left ), r.Height );
        }

        private static Rectangle GetGlyphBounds( Rectangle cell, int level )
        {
            return new Rectangle( cell.X + IndentWidth * level + 3, cell.Y + ( cell.Height - 9 ) / 2, 8, 8 );
        }

        protected override bool HandleCellClick( OLVListItem item, OLVColumn column, int columnIndex, Rectangle cell, Point location )
        {
            object model = item.RowObject;
            int level = levels[model] == null ? 0 : (int) levels[model];
            // Anywhere in the indent left of the content counts as an expander click, not just the
            // box: depth 1 takes clicks left of cell.X+32. Any other click goes to the base
            // handling of check boxes and links.
            if( columnIndex != 0 || !CanExpand( model ) || location.X >= cell.X + IndentWidth * ( level + 1 ) )
                return base.HandleCellClick( item, column, columnIndex, cell, location );

            if( expanded.Contains( model ) ) expanded.Remove( model );
            else expanded.Add( model );
            // Rebuilds with the selection kept; the row count grows or shrinks by the branch's
            // shown rows.
            BuildList();
            return true;
        }
        #endregion
    }
}
