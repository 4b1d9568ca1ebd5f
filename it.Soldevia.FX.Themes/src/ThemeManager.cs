using System.Drawing;

namespace it.Soldevia.FX.Themes
{
    /// <summary>The theme every themed form and control draws with.</summary>
    public static class ThemeManager
    {
        private const string DefaultThemeName = "Nettuno";
        private const string DefaultResourceBase = "it.Soldevia.FX.Themes.ThemeData";

        private static ThemeSkin mCurrent;

        /// <summary>The loaded theme; the embedded default theme when none was loaded yet.</summary>
        public static ThemeSkin Current
        {
            get
            {
                if (mCurrent == null)
                    LoadTheme(new ThemeXMLCreator(DefaultThemeName, typeof(ThemeManager).Assembly, DefaultResourceBase));
                return mCurrent;
            }
        }

        public static int DefaultControlHeight
        {
            get { return Current.DefaultControlHeight; }
        }

        /// <summary>The theme font (always the same instance, so its family can be compared).</summary>
        public static Font GetDefaultFont()
        {
            return Current.DefaultFont;
        }

        public static Font GetDefaultFontSemibold()
        {
            return Current.DefaultFontSemibold;
        }

        public static void LoadTheme(ThemeXMLCreator creator)
        {
            mCurrent = creator.CreateTheme();
        }

        /// <summary>An element a user named for a control; null when the theme has none.</summary>
        public static ThemeElement ThemeElementUser(string name)
        {
            return Current[name];
        }
    }
}
