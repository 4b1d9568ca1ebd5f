using System.ComponentModel;
using System.Drawing;
using ZedGraph;

namespace it.Soldevia.FX.Windows.Forms.Graphs
{
    /// <summary>
    /// Graph control of the program: a ZedGraph control with a plain white pane, no title and point
    /// values shown under the mouse.
    /// </summary>
    [ToolboxItem( true )]
    public class ThmGraphControl : ZedGraphControl
    {
        public ThmGraphControl()
        {
            this.IsShowPointValues = true;
            this.GraphPane.Title.IsVisible = false;
            this.GraphPane.Fill = new Fill( Color.White );
            this.GraphPane.Chart.Fill = new Fill( Color.White );
        }
    }
}
