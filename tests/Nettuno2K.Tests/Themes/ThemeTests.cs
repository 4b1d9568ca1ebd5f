/*
 * Tests the embedded theme "Nettuno", loaded through ThemeXMLCreator into ThemeManager, whose
 * Current theme is process-wide state. The tests check that every named element exists, that a
 * theme name with no resource throws, and how control states map to image indexes and painted
 * colours. The state test loads the theme first so BaseControlTheme can find its "TextBox"
 * element.
 */
using System.Drawing;
using System.IO;
using it.Soldevia.FX.Themes;
using it.Soldevia.FX.Themes.Controls;
using it.Soldevia.FX.Themes.Painter;
using it.Soldevia.FX.Utils.Drawing;
using Xunit;

namespace Nettuno2K.Tests.Themes
{
    public class ThemeTests
    {
        private static ThemeSkin LoadNettuno()
        {
            ThemeManager.LoadTheme(new ThemeXMLCreator("Nettuno", typeof(ThemeXMLCreator).Assembly, "it.Soldevia.FX.Themes.ThemeData"));
            return ThemeManager.Current;
        }

        [Fact]
        public void EmbeddedThemeHoldsEveryElementTheCodeAsksFor()
        {
            ThemeSkin theme = LoadNettuno();
            string[] names = { "Form", "FormMDI", "FormToolbar", "Button", "TextBox", "ProgressBar", "ProgressBarChunk",
                "RadioButton", "StatusBar", "SizeGrip", "MDIStatusBar", "S2KMDIStatusBarWindows", "MainMenu",
                "MainMenuLinkSelected", "PopupMenu", "PopupMenuSideStrip", "SplitterContainer", "Splitter",
                "SplitterHorz", "Grid", "CellHeader", "Cell", "CellAlternate" };
            // The indexer returns null for an unknown element; the message carries the name so a
            // failure shows which one is missing.
            foreach (string name in names) Assert.True(theme[name] != null, name);
            Assert.NotNull(theme["S2KMDIStatusBarWindows"].Size);
            Assert.Equal(1, theme["Cell"].Border.Thin.Bottom);
            // Colours are compared by ToArgb so only the ARGB value counts.
            Assert.Equal(Color.FromArgb(0x1F, 0x37, 0x6F).ToArgb(), ((Color)theme.Colors["Main"]).ToArgb());
            Assert.Null(ThemeManager.ThemeElementUser("NoSuchElement"));
        }

        [Fact]
        public void MissingThemeResourceThrows()
        {
            // No resource exists for the theme name "Other" under this namespace, so loading it
            // throws FileNotFoundException.
            Assert.Throws<FileNotFoundException>(() =>
                ThemeManager.LoadTheme(new ThemeXMLCreator("Other", typeof(ThemeXMLCreator).Assembly, "it.Soldevia.FX.Themes.ThemeData")));
        }

        [Fact]
        public void StateFlagsDriveImageIndexAndItsColours()
        {
            LoadNettuno();
            BaseControlTheme control = new BaseControlTheme("TextBox");
            // Expected precedence: Disabled (3), then Pressed (2), then Overed (1); Focused alone
            // gives 0.
            Assert.Equal(0, control.CalcImageIndex(ObjectState.Focused));
            Assert.Equal(1, control.CalcImageIndex(ObjectState.Overed | ObjectState.Focused));
            Assert.Equal(2, control.CalcImageIndex(ObjectState.Pressed | ObjectState.Overed));
            Assert.Equal(3, control.CalcImageIndex(ObjectState.Disabled | ObjectState.Overed));

            ThemeElement element = control.ThemeElement;
            using (Bitmap bmp = new Bitmap(20, 10))
            using (Graphics g = Graphics.FromImage(bmp))
            using (GraphicsCache cache = new GraphicsCache(g))
            {
                element.Bounds = new Rectangle(0, 0, 20, 10);
                element.ImageIndex = 3;
                // With index 3, the interior (10,5) takes that state's back colour and the left
                // edge (0,5) takes its border colour. Index 0 falls back to the element's own
                // Color.
                ObjectPainter.DrawObject(cache, ThemeElementPainter.Default, element);
                Assert.Equal(element.GetStateColor(3).BackColor.ToArgb(), bmp.GetPixel(10, 5).ToArgb());
                Assert.Equal(element.GetStateColor(3).BorderColor.ToArgb(), bmp.GetPixel(0, 5).ToArgb());
                element.ImageIndex = 0;
                ObjectPainter.DrawObject(cache, ThemeElementPainter.Default, element);
                Assert.Equal(element.Color.BackColor.ToArgb(), bmp.GetPixel(10, 5).ToArgb());
            }
        }
    }
}
