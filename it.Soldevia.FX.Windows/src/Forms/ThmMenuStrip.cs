using System.ComponentModel;
using System.Windows.Forms;

namespace it.Soldevia.FX.Windows.Forms
{
    /// <summary>
    /// Menu bar drawn with the theme element "MainMenu" (ThmMenuStripRenderer draws the bar itself
    /// only for a ThmMenuStrip).
    /// </summary>
    [ToolboxItem(true)]
    public class ThmMenuStrip : MenuStrip
    {
        public ThmMenuStrip()
        {
            this.Renderer = new ThmMenuStripRenderer("MainMenu");
        }
    }
}
