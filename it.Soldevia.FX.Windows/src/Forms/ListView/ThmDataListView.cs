/*
 * Shows objects in a virtual list view backed by a FastObjectListDataSource and a fast grouping
 * strategy, both created in the constructor. Assigning DataSourceHeader to a BindingSource
 * subscribes to its CurrencyManager's MetaDataChanged event, so both the assignment and later
 * schema changes call CreateColumnsFromSource. That method works only in the designer on a list
 * with no columns, creating one OLVColumn per bindable property through the designer host and
 * setting its alignment, format, width, check boxes and aggregate from the property type.
 */
#region @using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

using it.Soldevia.FX.DAL;

#endregion

namespace it.Soldevia.FX.Windows.Forms.ListView
{
    [ToolboxItem( true )]
    public class ThmDataListView : VirtualObjectListView
    {
        #region Member Variables
        /// <summary>
        /// Holds the manager whose MetaDataChanged handler is currently attached, so the handler
        /// can be detached when the header changes.
        /// </summary>
        private CurrencyManager currencyManager = null;
        private Object dataSourceHeader;
        #endregion

        #region Life and death
        public ThmDataListView()
        {
            this.DataSource = new FastObjectListDataSource( this );
            this.GroupingStrategy = new FastListGroupingStrategy();
        }
        #endregion

        #region Virtual List Objects Support
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public override System.Collections.IEnumerable Objects
        {
            get
            {
                // Reads rows from the data source instead of the base, so it relies on DataSource
                // still being a FastObjectListDataSource; any other type makes this cast throw.
                return ( (FastObjectListDataSource) this.DataSource ).ObjectList;
            }
            set
            {
                base.Objects = value;
            }
        }
        #endregion

        #region Model methods/properties

        [Category( "Data" )]
        [TypeConverter( "System.Windows.Forms.Design.DataSourceConverter, System.Design" )]
        public virtual Object DataSourceHeader
        {
            get
            {
                return this.dataSourceHeader;
            }
            set
            {
                this.dataSourceHeader = value;

                // Get the currency manager in a round about way -- we can't directly ask
                // for the currency manager for a control, but we can get a binding context for
                // the control and ask it for the currency manager for our source.
                CurrencyManager cm = null;
                // Only a BindingSource yields a manager; null or any other value leaves cm null,
                // which detaches the old handler and makes CreateColumnsFromSource return early.
                if( this.dataSourceHeader != null )
                    if( this.dataSourceHeader is BindingSource ) cm = ( this.dataSourceHeader as BindingSource ).CurrencyManager;

                // Skipping an unchanged manager keeps the handler from being attached twice and
                // firing twice per schema change.
                if( !Object.ReferenceEquals( this.currencyManager, cm ) )
                {
                    if( this.currencyManager != null )
                        this.currencyManager.MetaDataChanged -= new EventHandler( currencyManager_MetaDataChanged );

                    this.currencyManager = cm;

                    if( this.currencyManager != null )
                        this.currencyManager.MetaDataChanged += new EventHandler( currencyManager_MetaDataChanged );
                }
                // Runs even when the manager is unchanged, but does nothing once the list has
                // columns.
                this.CreateColumnsFromSource();
            }
        }

        protected virtual void currencyManager_MetaDataChanged( object sender, EventArgs e )
        {
            this.CreateColumnsFromSource();
        }

        #endregion

        #region Implementation
        protected virtual void CreateColumnsFromSource()
        {
            if( !DesignMode ) return;

            // Generating only into an empty column set means columns added by hand are never
            // replaced or duplicated.
            if( this.currencyManager == null || ( this.Columns.Count != 0 ) ) return;

            PropertyDescriptorCollection props = this.currencyManager.GetItemProperties();
            if( props.Count == 0 ) return;

            // Columns are created as designer components so they are serialized into the form's
            // designer code.
            IDesignerHost host = (IDesignerHost) GetService( typeof ( IDesignerHost ) );
            List<OLVColumn> columns = new List<OLVColumn>();

            Boolean hasCheckBoxes = false;

            for( Int32 i = 0; i < props.Count; i++ )
            {
                PropertyDescriptor prop = props[i];

                // Nested list properties get no column.
                if( prop.PropertyType == typeof ( IBindingList ) ) continue;
                OLVColumn col;

                // Component names must be unique, so a clash makes CreateComponent throw and the
                // catch retries with a "1" suffix, e.g. property Total gives thmColTotal, then
                // thmColTotal1.
                try
                {
                    if( prop.PropertyType == typeof ( Image ) )
                    {
                        col = (OLVColumn) host.CreateComponent( typeof ( OLVColumn ), "thmCol" + prop.Name + "_Img" );
                    }
                    else
                        col = (OLVColumn) host.CreateComponent( typeof ( OLVColumn ), "thmCol" + prop.Name );
                }
                catch
                {
                    col = (OLVColumn) host.CreateComponent( typeof ( OLVColumn ), "thmCol" + prop.Name + "1" );
                }

                if( prop.PropertyType == typeof ( IDalItem ) ) { col.ShowOpenIcon = true; }

                col.AspectName = prop.Name;
                col.Text = prop.DisplayName;
                col.Width = 100;

                // Boolean and CheckState properties become narrow, centered check box columns;
                // CheckState also allows the third, indeterminate state.
                if( prop.PropertyType == typeof ( Boolean ) || prop.PropertyType == typeof ( CheckState ) )
                {
                    hasCheckBoxes = true;

                    col.TextAlign = HorizontalAlignment.Center;

                    col.Width = 32;
                    col.AspectName = prop.Name;
                    col.CheckBoxes = true;

                    if( prop.PropertyType == typeof ( CheckState ) ) col.StateCheckBoxes = true;
                }
                else
                if( prop.PropertyType == typeof ( DateTime ) )
                {
                    // Short date pattern, so times are not shown.
                    col.AspectToStringFormat = "{0:d}";

                    col.TextAlign = HorizontalAlignment.Center;
                }
                else
                if( prop.PropertyType == typeof ( Double ) )
                {
                    // Two decimals with group separators, right aligned, with the column's
                    // AggregateFunction set to Somma; Decimal below gets the same settings.
                    col.AspectToStringFormat = "{0:N2}";
                    col.TextAlign = HorizontalAlignment.Right;
                    col.AggregateFunction = eAggregateFunctionColumn.Somma;
                }
                else
                if( prop.PropertyType == typeof ( Decimal ) )
                {
                    col.AspectToStringFormat = "{0:N2}";
                    col.TextAlign = HorizontalAlignment.Right;
                    col.AggregateFunction = eAggregateFunctionColumn.Somma;
                }
                else
                if( prop.PropertyType == typeof ( Int32 ) )
                {
                    col.TextAlign = HorizontalAlignment.Right;
                    col.AggregateFunction = eAggregateFunctionColumn.Somma;
                }
                else
                if( prop.PropertyType == typeof ( Int64 ) )
                {
                    col.TextAlign = HorizontalAlignment.Right;
                    col.AggregateFunction = eAggregateFunctionColumn.Somma;
                }
                else
                    if( prop.PropertyType == typeof ( Byte[] ) || prop.PropertyType == typeof ( Image ) )
                {
                    // Byte[] and Image columns start hidden at width zero and are drawn by
                    // ImageRenderer.
                    col.Width = 0;
                    col.Renderer = new ImageRenderer();
                }

                // Editability follows the property descriptor.
                col.IsEditable = !prop.IsReadOnly;

                columns.Add( col );
            }

            // The same columns go into both Columns and AllColumns, so they appear in both
            // collections.
            this.Columns.AddRange( columns.ToArray() );
            this.AllColumns.AddRange( columns );

            // Sub-item check boxes are set up once, after all columns are in place, and only when
            // a check box column was made.
            if( hasCheckBoxes ) SetupSubItemCheckBoxes();
        }
        #endregion
    }
}
