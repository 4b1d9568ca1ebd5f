using System.ComponentModel;
using System.Windows.Forms;
using it.Soldevia.FX.Themes;

namespace it.Soldevia.FX.Windows.Forms
{
    /// <summary>
    /// Numeric up-down in the theme font.
    /// </summary>
    [ToolboxItem(true)]
    public class ThmNumericUpDown : NumericUpDown
    {
        public ThmNumericUpDown()
        {
            this.Font = ThemeManager.GetDefaultFont();
            this.BorderStyle = BorderStyle.FixedSingle;
        }
    }
}
