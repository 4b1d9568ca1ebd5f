/*
 * Draws a RendererElement into a white 20x20 bitmap through an IRenderer and checks single pixels.
 * Draw calls SetupRenderer, then Draw, then Dispose on each renderer. Antialiasing is turned off
 * in every test so the sampled pixels hold the exact colours.
 */
using System.Drawing;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;
using Xunit;

namespace Nettuno2K.Tests.TORRITRA
{
    public class RendererTests
    {
        private static Bitmap Draw(IRenderer renderer, RendererElement item)
        {
            Bitmap bmp = new Bitmap(20, 20);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                renderer.SetupRenderer();
                renderer.Draw(g, item);
                renderer.Dispose();
            }
            return bmp;
        }

        [Fact]
        public void LineRendererDrawsEachPartInItsColour()
        {
            RendererElement item = new RendererElement();
            item.Points.AddRange(new[] { new Point(2, 5), new Point(17, 5), new Point(2, 15), new Point(17, 15) });
            // Each part index is the end of a part: 2 and 4 split the four points into
            // (2,5)-(17,5) and (2,15)-(17,15).
            item.PartIndexes.AddRange(new[] { 2, 4 });

            Bitmap bmp = Draw(new LineRenderer() { LineColor = Color.Red, LineWidth = 1, AntiAlias = false }, item);

            Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(10, 5).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(10, 15).ToArgb());
            // the two parts are not joined
            Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(10, 10).ToArgb());
        }

        [Fact]
        public void CompoundLineRendererDrawsEachPartApart()
        {
            RendererElement item = new RendererElement();
            item.Points.AddRange(new[] { new Point(2, 5), new Point(17, 5), new Point(2, 15), new Point(17, 15) });
            item.PartIndexes.AddRange(new[] { 2, 4 });

            Bitmap bmp = Draw(new CompoundLineRenderer() { LineColor = Color.Red, LineWidth = 1, AntiAlias = false }, item);

            Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(10, 15).ToArgb());
            // the end of the first part is not joined to the start of the second
            Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(10, 10).ToArgb());
        }

        [Fact]
        public void PointRendererDrawsTheSymbolOnThePoint()
        {
            RendererElement item = new RendererElement();
            item.Points.Add(new Point(10, 10));

            // A 6-pixel disc centred on (10,10) covers its centre, while (3,3) lies well outside
            // it.
            Bitmap bmp = Draw(new PointRenderer() { Symbol = PointSymbol.Disc, Size = 6, FillColor = Color.Blue, BorderColor = Color.Blue, AntiAlias = false }, item);

            Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(10, 10).ToArgb());
            Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(3, 3).ToArgb());
        }
    }
}
