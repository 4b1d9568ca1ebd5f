using System.ComponentModel;
using System.Windows.Forms;
using it.Soldevia.FX.Themes;

namespace it.Soldevia.FX.Windows.Forms
{
    /// <summary>
    /// List box in the theme font.
    /// </summary>
    [ToolboxItem(true)]
    public class ThmListBox : ListBox
    {
        public ThmListBox()
        {
            this.Font = ThemeManager.GetDefaultFont();
            this.BorderStyle = BorderStyle.FixedSingle;
        }
    }
}
