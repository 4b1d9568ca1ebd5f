using System.ComponentModel;
using System.Windows.Forms;

namespace it.Soldevia.FX.Windows.Forms
{
    /// <summary>
    /// Double-buffered panel that can be transparent over the themed form background.
    /// </summary>
    [ToolboxItem(true)]
    public class ThmPanel : Panel
    {
        public ThmPanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }
    }
}
