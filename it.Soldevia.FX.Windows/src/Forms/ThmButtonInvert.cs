using System.ComponentModel;
using it.Soldevia.FX.Themes;

namespace it.Soldevia.FX.Windows.Forms
{
    /// <summary>
    /// Button for dark backgrounds: drawn with the theme element "ButtonInvert", or "Button" when
    /// the theme has none.
    /// </summary>
    [ToolboxItem(true)]
    public class ThmButtonInvert : BaseButton
    {
        public ThmButtonInvert() : base(ThemeManager.Current["ButtonInvert"] != null ? "ButtonInvert" : "Button")
        {
        }
    }
}
