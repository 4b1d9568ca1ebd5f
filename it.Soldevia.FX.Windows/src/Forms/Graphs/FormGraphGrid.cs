/*
 * FormGraphGrid charts the rows of a virtual list. The constructor reads every row once into
 * labels and values, and DrawChart then rebuilds the ZedGraph pane from those lists each time a
 * toolbar button is clicked. The form opens as a bar chart. Changing chart type never reads the
 * list again.
 */
#region @using

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.Windows.Forms.ListView;
using ZedGraph;

#endregion

namespace it.Soldevia.FX.Windows.Forms.Graphs
{
    /// <summary>
    /// Charts the rows shown by a list: one series per numeric column, the rows labelled by the first
    /// text column. Line, bar, area or pie (the pie shows the first numeric column).
    /// </summary>
    public class FormGraphGrid : ThmForm
    {
        #region Variables
        /// <summary>
        /// Series c takes color c % 8, so a ninth series reuses the first color. Pie slices are
        /// colored by row index the same way.
        /// </summary>
        private static readonly Color[] Palette = { Color.SteelBlue, Color.IndianRed, Color.SeaGreen, Color.DarkOrange, Color.MediumPurple, Color.Goldenrod, Color.Teal, Color.SlateGray };

        private ThmToolStrip tsChart;
        private ToolStripButton tsbLine;
        private ToolStripButton tsbBar;
        private ToolStripButton tsbArea;
        private ToolStripButton tsbPie;
        private ThmGraphControl graph;

        /// <summary>
        /// These lists run in parallel: values[c][i] is row i of valueColumns[c], and labels[i] is
        /// that row's label.
        /// </summary>
        private List<string> labels = new List<string>();
        private List<OLVColumn> valueColumns = new List<OLVColumn>();
        private List<double[]> values = new List<double[]>();
        #endregion

        public FormGraphGrid( VirtualObjectListView list )
        {
            InitializeComponent();
            Form owner = list.FindForm();
            // When the list sits on a form, the title becomes "Grafico - " followed by that form's
            // text.
            if( owner != null ) this.TextHtml = this.Text = "Grafico - " + owner.Text;
            ReadList( list );
            DrawChart( tsbBar );
        }

        #region Data
        /// <summary>
        /// A column is charted when its values are numbers; the first other column labels the rows.
        /// </summary>
        private void ReadList( VirtualObjectListView list )
        {
            List<OLVColumn> columns = ListViewExport.GetColumns( list, true );
            int count = list.GetItemCount();
            OLVColumn labelColumn = null;

            foreach( OLVColumn column in columns )
            {
                // Checkbox columns are neither charted nor used as labels.
                if( column.CheckBoxes ) continue;
                object sample = null;
                // The sample is the first non-null value found scanning rows in order. A column
                // that is null in every row is skipped entirely.
                for( int i = 0; i < count && sample == null; i++ ) sample = column.GetValue( list.GetModelObject( i ) );
                // Only these boxed numeric types make a column a series. A byte, or a string
                // holding digits, can only become the label column, and only the first such column
                // does.
                if( sample is int || sample is long || sample is short || sample is double || sample is float || sample is decimal )
                    valueColumns.Add( column );
                else if( labelColumn == null && sample != null )
                    labelColumn = column;
            }

            foreach( OLVColumn column in valueColumns ) values.Add( new double[count] );
            for( int i = 0; i < count; i++ )
            {
                object model = list.GetModelObject( i );
                // Without a label column, rows are labelled "1", "2" and so on.
                labels.Add( labelColumn == null ? ( i + 1 ).ToString() : labelColumn.GetStringValue( model ) );
                for( int c = 0; c < valueColumns.Count; c++ )
                {
                    object value = valueColumns[c].GetValue( model );
                    // Null values count as 0.
                    values[c][i] = value == null ? 0 : Convert.ToDouble( value );
                }
            }
        }
        #endregion

        #region Chart
        private void DrawChart( ToolStripButton chartButton )
        {
            // Only the button passed in is checked, so the four buttons act as one choice.
            foreach( ToolStripButton button in new ToolStripButton[] { tsbLine, tsbBar, tsbArea, tsbPie } )
                button.Checked = ( button == chartButton );

            GraphPane pane = graph.GraphPane;
            // Curves are cleared first because DrawChart runs again on every click.
            pane.CurveList.Clear();
            bool pie = ( chartButton == tsbPie );
            pane.XAxis.IsVisible = !pie;
            pane.YAxis.IsVisible = !pie;
            pane.XAxis.Type = AxisType.Text;
            // The text axis places bars and points by row index and shows the row labels under
            // them.
            pane.XAxis.Scale.TextLabels = labels.ToArray();
            pane.XAxis.MajorGrid.IsVisible = false;
            pane.YAxis.MajorGrid.IsVisible = true;
            pane.XAxis.Title.Text = "";
            pane.YAxis.Title.Text = "";

            if( pie )
            {
                pane.Title.Text = valueColumns.Count > 0 ? valueColumns[0].Text : "";
                pane.Title.IsVisible = true;
                // The pie shows only the first numeric column, one slice per row. With no numeric
                // column the loop adds nothing and the title is empty.
                for( int i = 0; i < labels.Count && valueColumns.Count > 0; i++ )
                    pane.AddPieSlice( values[0][i], Palette[i % Palette.Length], 0, labels[i] );
            }
            else
            {
                pane.Title.IsVisible = false;
                for( int c = 0; c < valueColumns.Count; c++ )
                {
                    Color color = Palette[c % Palette.Length];
                    if( chartButton == tsbBar )
                    {
                        // Passing null x values lets the text axis place each bar at its row
                        // index.
                        pane.AddBar( valueColumns[c].Text, null, values[c], color );
                        continue;
                    }
                    LineItem curve = pane.AddCurve( valueColumns[c].Text, null, values[c], color, SymbolType.Circle );
                    curve.Line.Width = 2f;
                    // The area fill is the series color at alpha 90.
                    if( chartButton == tsbArea ) curve.Line.Fill = new Fill( Color.FromArgb( 90, color ) );
                }
            }
            // AxisChange recomputes the scales for the new data before Invalidate repaints.
            graph.AxisChange();
            graph.Invalidate();
        }

        private void tsbChart_Click( object sender, EventArgs e )
        {
            // One handler serves all four buttons, and the sender tells which chart to draw.
            DrawChart( (ToolStripButton) sender );
        }
        #endregion

        #region Layout
        /// <summary>
        /// The toolbar is added after the graph, so it is docked first, at the top as a ToolStrip
        /// docks by default, and the graph fills the space below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.tsChart = new ThmToolStrip();
            this.tsbLine = new ToolStripButton( "Linee", Properties.Resources.Line_Chart_48, new EventHandler( tsbChart_Click ) );
            this.tsbBar = new ToolStripButton( "Barre", Properties.Resources.Bar_Chart_48, new EventHandler( tsbChart_Click ) );
            this.tsbArea = new ToolStripButton( "Aree", Properties.Resources.Area_Chart_48, new EventHandler( tsbChart_Click ) );
            this.tsbPie = new ToolStripButton( "Torta", Properties.Resources.Pie_Chart_48, new EventHandler( tsbChart_Click ) );
            this.graph = new ThmGraphControl();
            this.SuspendLayout();

            this.tsChart.ImageScalingSize = new Size( 32, 32 );
            this.tsChart.Items.AddRange( new ToolStripItem[] { this.tsbLine, this.tsbBar, this.tsbArea, this.tsbPie } );
            foreach( ToolStripItem item in this.tsChart.Items )
                item.TextImageRelation = TextImageRelation.ImageAboveText;

            this.graph.Dock = DockStyle.Fill;
            this.graph.Name = "graph";

            this.ClientSize = new Size( 800, 550 );
            this.Controls.Add( this.graph );
            this.Controls.Add( this.tsChart );
            this.Name = "FormGraphGrid";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Grafico";
            this.ResumeLayout( false );
            this.PerformLayout();
        }
        #endregion
    }
}
