/*
 * Draws a theme element for ObjectPainter.DrawObject: Draw takes the colours of the element's
 * ImageIndex state, fills its Bounds with an image frame or the colour, then lays the border bands
 * over the fill. DrawImage cuts the frame through ThemeImage.GetFrame and places it by the image's
 * stretch mode.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using it.Soldevia.FX.Utils.Drawing;

namespace it.Soldevia.FX.Themes.Painter
{
    /// <summary>
    /// Paints a ThemeElement in its Bounds: the frame ImageIndex of its image strip, or else its
    /// back colour (a vertical gradient to BackColor2 when set), then its border; the colours are
    /// those of the state ImageIndex.
    /// </summary>
    public class ThemeElementPainter : ObjectPainter
    {
        /// <summary>
        /// One shared instance; the painter keeps no state between draws, so every caller can use
        /// Default.
        /// </summary>
        private static ThemeElementPainter mDefault = new ThemeElementPainter();

        public static ThemeElementPainter Default
        {
            get { return mDefault; }
        }

        protected override void Draw(GraphicsCache cache, ObjectInfo e)
        {
            ThemeElement element = e as ThemeElement;
            if (element == null) return;
            Graphics g = cache.Graphics;
            Rectangle r = element.Bounds;
            ThemeColor color = element.GetStateColor(element.ImageIndex);

            // An image with a picture wins over the back colour; with neither, nothing is filled
            // and only the border may be drawn.
            if (element.Image != null && element.Image.Image != null)
                DrawImage(g, element.Image, element.ImageIndex, r);
            else if (!color.BackColor.IsEmpty)
            {
                if (color.BackColor2.IsEmpty)
                    g.FillRectangle(cache.GetSolidBrush(color.BackColor), r);
                else
                    using (LinearGradientBrush brush = new LinearGradientBrush(r, color.BackColor, color.BackColor2, LinearGradientMode.Vertical))
                    {
                        g.FillRectangle(brush, r);
                    }
            }

            Padding thin = element.Border.Thin;
            if (color.BorderColor.IsEmpty || thin == Padding.Empty) return;
            Brush border = cache.GetSolidBrush(color.BorderColor);
            // The four bands lie inside r and overlap at the corners; e.g. r = (0,0,100,20) with
            // thin left 1, top 2, right 1, bottom 2 fills rows 0-1 and 18-19 and columns 0 and 99.
            g.FillRectangle(border, r.X, r.Y, r.Width, thin.Top);
            g.FillRectangle(border, r.X, r.Bottom - thin.Bottom, r.Width, thin.Bottom);
            g.FillRectangle(border, r.X, r.Y, thin.Left, r.Height);
            g.FillRectangle(border, r.Right - thin.Right, r.Y, thin.Right, r.Height);
        }

        private static void DrawImage(Graphics g, ThemeImage image, int index, Rectangle r)
        {
            Rectangle frame = image.GetFrame(index);
            switch (image.Stretch)
            {
                case ThemeImageStretch.Stretch:
                    g.DrawImage(image.Image, r, frame, GraphicsUnit.Pixel);
                    break;
                case ThemeImageStretch.Tile:
                    // The frame is copied into a bitmap of its own so the texture repeats only
                    // that frame, not the whole strip; the translation starts the tiling at r's
                    // corner rather than the graphics origin.
                    using (Bitmap tile = new Bitmap(frame.Width, frame.Height))
                    {
                        using (Graphics tg = Graphics.FromImage(tile))
                        {
                            tg.DrawImage(image.Image, new Rectangle(Point.Empty, frame.Size), frame, GraphicsUnit.Pixel);
                        }
                        using (TextureBrush brush = new TextureBrush(tile))
                        {
                            brush.TranslateTransform(r.X, r.Y);
                            g.FillRectangle(brush, r);
                        }
                    }
                    break;
                default:
                    // Normal, and any value not listed, draws the frame at its own size from r's
                    // top-left corner.
                    g.DrawImage(image.Image, new Rectangle(r.Location, frame.Size), frame, GraphicsUnit.Pixel);
                    break;
            }
        }
    }
}
