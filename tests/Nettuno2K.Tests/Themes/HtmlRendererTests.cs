/*
 * Tests HtmlRenderer on a small subset of markup. Measure is checked for widths and heights under
 * a maximum width, Render for the colours it paints, and GetPlainText for tag stripping. A
 * Graphics made from a bitmap provides the measuring context.
 */
using System.Drawing;
using it.Soldevia.FX.Utils.Drawing.Html;
using Xunit;

namespace Nettuno2K.Tests.Themes
{
    public class HtmlRendererTests
    {
        [Fact]
        public void BoldAndColouredRunsMeasureAndDraw()
        {
            using (Bitmap bmp = new Bitmap(300, 60))
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font(FontFamily.GenericSansSerif, 10))
            {
                g.Clear(Color.White);
                // An infinite maximum width rules out wrapping, so the two widths differ only
                // because of the bold font.
                float plain = HtmlRenderer.Measure(g, "Profondità", float.PositiveInfinity, font, Color.Black).Width;
                float bold = HtmlRenderer.Measure(g, "<b>Profondità</b>", float.PositiveInfinity, font, Color.Black).Width;
                Assert.True(bold > plain);

                string html = "<b>Prof</b> <font color=\"#FF0000\">rosso</font>";
                SizeF one = HtmlRenderer.Measure(g, html, 300, font, Color.Black);
                // A limit 5 below the single-line width forces the text onto a second line, so the
                // height must exceed 1.5 lines.
                SizeF two = HtmlRenderer.Measure(g, html, one.Width - 5, font, Color.Black);
                Assert.True(two.Height > one.Height * 1.5f);

                HtmlRenderer.Render(g, html, new RectangleF(0, 0, 300, 60), font, Color.Black);
                bool red = false, black = false;
                // Scans every pixel for a strongly red one from the font colour and a near-black
                // one from the default colour; the loose thresholds accept antialiased edge
                // pixels.
                for (int x = 0; x < 300; x++)
                    for (int y = 0; y < 60; y++)
                    {
                        Color c = bmp.GetPixel(x, y);
                        if (c.R > 200 && c.G < 80 && c.B < 80) red = true;
                        if (c.R < 60 && c.G < 60 && c.B < 60) black = true;
                    }
                Assert.True(red && black);
            }
        }

        [Fact]
        public void TableCellsTakeTheirWidthsAndLineBreaksStack()
        {
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font(FontFamily.GenericSansSerif, 10))
            {
                // The first cell is fixed at 130px and the second holds only "7", so the width
                // lies between 130 and 160, and the row style sets the height to 30.
                SizeF table = HtmlRenderer.Measure(g, "<table border=0 cellpadding=0 cellspacing=0><tr style=\"height:30px\"><td width=130px>Id</td><td><b>7</b></td></tr></table>",
                    400, font, Color.Black);
                Assert.True(table.Width > 130 && table.Width < 160);
                Assert.Equal(30f, table.Height, 1);

                SizeF line = HtmlRenderer.Measure(g, "<B>Classe</B>", 400, font, Color.Black);
                // Both "\n" and "<br>" start a new line, so three lines measure three times the
                // height of one.
                SizeF lines = HtmlRenderer.Measure(g, "<B>Classe</B>\nNome<br>Altro", 400, font, Color.Black);
                Assert.Equal(line.Height * 3, lines.Height, 1);
            }
            // Tags are removed and <br> becomes "\n".
            Assert.Equal("Legenda\nX", HtmlRenderer.GetPlainText("<b>Legenda</b><br><font color=red>X</font>"));
        }
    }
}
