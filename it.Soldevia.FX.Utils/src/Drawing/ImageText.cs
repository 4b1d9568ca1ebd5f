using System.Drawing;
using System.Drawing.Imaging;

namespace it.Soldevia.FX.Utils.Drawing
{
    /// <summary>Draws images and texts aligned in a rectangle.</summary>
    public static class ImageText
    {
        /// <summary>
        /// Where an image goes in r (reduced by margin on every side) with the given alignment; an
        /// image larger than the room is scaled down keeping its aspect. No image gives an empty
        /// size at the top-left corner of the room.
        /// </summary>
        public static Rectangle RectangleImage(Image img, Rectangle r, ContentAlignment a, int margin)
        {
            Rectangle room = Rectangle.Inflate(r, -margin, -margin);
            if (img == null) return new Rectangle(room.Location, Size.Empty);
            Size size = img.Size;
            if (size.Width > room.Width || size.Height > room.Height)
            {
                double scale = System.Math.Min((double)room.Width / size.Width, (double)room.Height / size.Height);
                if (scale < 0) scale = 0;
                size = new Size((int)(size.Width * scale), (int)(size.Height * scale));
            }
            int x = room.X, y = room.Y;
            if (a.IsRight()) x = room.Right - size.Width;
            else if (!a.IsLeft()) x = room.X + (room.Width - size.Width) / 2;
            if (a.IsMiddle()) y = room.Y + (room.Height - size.Height) / 2;
            else if (!a.IsTop()) y = room.Bottom - size.Height;
            return new Rectangle(x, y, size.Width, size.Height);
        }

        public static Rectangle DrawImage(Graphics g, Image img, Rectangle r, ContentAlignment a)
        {
            return DrawImage(g, img, r, a, 0);
        }

        public static Rectangle DrawImage(Graphics g, Image img, Rectangle r, ContentAlignment a, int margin)
        {
            Rectangle rect = RectangleImage(img, r, a, margin);
            if (img != null && rect.Width > 0 && rect.Height > 0) g.DrawImage(img, rect);
            return rect;
        }

        /// <summary>Draws the image in grey tones, as for a disabled control.</summary>
        public static Rectangle DrawImageGray(Graphics g, Image img, Rectangle r, ContentAlignment a)
        {
            Rectangle rect = RectangleImage(img, r, a, 0);
            if (img == null || rect.Width <= 0 || rect.Height <= 0) return rect;
            ColorMatrix matrix = new ColorMatrix(new float[][] {
                new float[] { 0.3f, 0.3f, 0.3f, 0, 0 },
                new float[] { 0.59f, 0.59f, 0.59f, 0, 0 },
                new float[] { 0.11f, 0.11f, 0.11f, 0, 0 },
                new float[] { 0, 0, 0, 0.6f, 0 },
                new float[] { 0, 0, 0, 0, 1 } });
            using (ImageAttributes attributes = new ImageAttributes())
            {
                attributes.SetColorMatrix(matrix);
                g.DrawImage(img, rect, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, attributes);
            }
            return rect;
        }

        public static void DrawText(Graphics g, string text, Rectangle r, Font f, Color c, StringFormat sf)
        {
            if (string.IsNullOrEmpty(text) || r.Width <= 0 || r.Height <= 0) return;
            using (SolidBrush brush = new SolidBrush(c))
            {
                g.DrawString(text, f, brush, r, sf);
            }
        }
    }
}
