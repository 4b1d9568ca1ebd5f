/*
 * Builds a ThemeSkin from one embedded XML resource: the root's attributes give the fonts and
 * control height, each Colors/Color node a named colour, and each Element node a ThemeElement with
 * state colours, border, minimum size, image and glyph. Images come from resources of the same
 * assembly beside the XML. Optional numbers fall back to defaults, while a missing resource or a
 * malformed required number throws and no theme is returned.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using it.Soldevia.FX.Utils.Drawing.Html;

namespace it.Soldevia.FX.Themes
{
    /// <summary>
    /// Builds a theme from the XML embedded in an assembly as "resourceBase.themeName.xml"; the
    /// images it names are embedded beside it as "resourceBase.themeName.file".
    /// </summary>
    public class ThemeXMLCreator
    {
        private string mThemeName;
        private Assembly mAssembly;
        private string mResourceBase;

        public ThemeXMLCreator(string themeName, Assembly asm, string resourceBase)
        {
            mThemeName = themeName;
            mAssembly = asm;
            mResourceBase = resourceBase;
        }

        public ThemeSkin CreateTheme()
        {
            XmlDocument doc = new XmlDocument();
            // The stream is disposed once XmlDocument has read it all.
            using (Stream s = OpenResource(mThemeName + ".xml"))
            {
                doc.Load(s);
            }
            XmlElement root = doc.DocumentElement;

            // Read with the invariant culture, so "8.25" parses on any locale; absent or
            // unreadable gives 8.25.
            float size = ParseFloat(root.GetAttribute("fontSize"), 8.25f);
            Font font = new Font(root.GetAttribute("font"), size);
            // Where the semibold face is not installed (the system may hand another family back), bold stands in for it.
            string semiboldName = root.GetAttribute("fontSemibold");
            FontFamily semiboldFamily = null;
            try
            {
                semiboldFamily = new FontFamily(semiboldName);
            }
            catch (ArgumentException)
            {
            }
            Font semibold = semiboldFamily != null && semiboldFamily.Name == semiboldName
                ? new Font(semiboldFamily, size) : new Font(font.FontFamily, size, FontStyle.Bold);
            int height;
            // A missing or non-integer controlHeight gives 22.
            if (!int.TryParse(root.GetAttribute("controlHeight"), out height)) height = 22;
            ThemeSkin theme = new ThemeSkin(mThemeName, font, semibold, height);

            foreach (XmlElement c in root.SelectNodes("Colors/Color"))
                theme.Colors[c.GetAttribute("name")] = CssValue.GetActualColor(c.GetAttribute("value"));

            foreach (XmlElement e in root.SelectNodes("Element"))
                theme.AddElement(CreateElement(e));
            return theme;
        }

        private ThemeElement CreateElement(XmlElement e)
        {
            ThemeElement element = new ThemeElement(e.GetAttribute("name"));
            ReadColors(e, element.Color);
            foreach (XmlElement s in e.SelectNodes("State"))
            {
                // Each state starts as a copy of the element colours read just above, so it
                // overrides only what it names: element back white and border gray with a State
                // fore red gives that state white, gray and red.
                ThemeColor state = element.Color.Clone();
                ReadColors(s, state);
                // The index attribute is required; a missing or non-integer one throws.
                element.SetStateColor(int.Parse(s.GetAttribute("index"), CultureInfo.InvariantCulture), state);
            }
            if (e.HasAttribute("thin")) element.Border = new ThemeBorder(ParsePadding(e.GetAttribute("thin")));
            if (e.HasAttribute("minSize"))
            {
                string[] wh = e.GetAttribute("minSize").Split(',');
                // minSize is "width,height"; fewer than two parts or a non-integer throws.
                element.Size = new ThemeSize(new Size(int.Parse(wh[0]), int.Parse(wh[1])));
            }
            if (e.HasAttribute("image"))
            {
                ThemeImageStretch stretch = ThemeImageStretch.Normal;
                // Names match case-insensitively and aliases share values, so "tile" gives Tile
                // and "Image" the same mode as Stretch; an unknown name throws.
                if (e.HasAttribute("stretch")) stretch = (ThemeImageStretch)Enum.Parse(typeof(ThemeImageStretch), e.GetAttribute("stretch"), true);
                // A missing imageCount gives 1, and ThemeImage raises any count below 1 to 1.
                element.Image = new ThemeImage(LoadImage(e.GetAttribute("image")), ParseInt(e.GetAttribute("imageCount"), 1), stretch);
            }
            if (e.HasAttribute("glyph"))
                element.SetGlyph(new ThemeImage(LoadImage(e.GetAttribute("glyph")), ParseInt(e.GetAttribute("glyphCount"), 1), ThemeImageStretch.Normal));
            return element;
        }

        private static void ReadColors(XmlElement e, ThemeColor color)
        {
            // Only attributes present overwrite, so for a state the absent ones keep the copied
            // element colour.
            if (e.HasAttribute("back")) color.BackColor = CssValue.GetActualColor(e.GetAttribute("back"));
            if (e.HasAttribute("back2")) color.BackColor2 = CssValue.GetActualColor(e.GetAttribute("back2"));
            if (e.HasAttribute("fore")) color.ForeColor = CssValue.GetActualColor(e.GetAttribute("fore"));
            if (e.HasAttribute("border")) color.BorderColor = CssValue.GetActualColor(e.GetAttribute("border"));
            if (e.HasAttribute("highBack")) color.HighLightBackColor = CssValue.GetActualColor(e.GetAttribute("highBack"));
            if (e.HasAttribute("highFore")) color.HighLightForeColor = CssValue.GetActualColor(e.GetAttribute("highFore"));
        }

        /// <summary>"n" for every side, or "left,top,right,bottom".</summary>
        private static Padding ParsePadding(string s)
        {
            string[] p = s.Split(',');
            // Four parts are left, top, right, bottom; any other count uses only the first for
            // every side, e.g. "1,2" gives 1 all round.
            if (p.Length == 4) return new Padding(int.Parse(p[0]), int.Parse(p[1]), int.Parse(p[2]), int.Parse(p[3]));
            return new Padding(int.Parse(p[0]));
        }

        private Image LoadImage(string file)
        {
            using (Stream s = OpenResource(mThemeName + "." + file))
            {
                // An image from Image.FromStream needs its stream kept open; copying it into a new
                // Bitmap lets the stream be closed here.
                return new Bitmap(Image.FromStream(s));
            }
        }

        private Stream OpenResource(string name)
        {
            string full = mResourceBase + "." + name;
            Stream s = mAssembly.GetManifestResourceStream(full);
            // A missing resource fails with its full name, e.g.
            // "it.Soldevia.FX.Themes.ThemeData.Nettuno.xml" for the default theme.
            if (s == null) throw new FileNotFoundException("Theme resource not found in " + mAssembly.GetName().Name, full);
            return s;
        }

        private static float ParseFloat(string s, float def)
        {
            float v;
            return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : def;
        }

        private static int ParseInt(string s, int def)
        {
            int v;
            return int.TryParse(s, out v) ? v : def;
        }
    }
}
