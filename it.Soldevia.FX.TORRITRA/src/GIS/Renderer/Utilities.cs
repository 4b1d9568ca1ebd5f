using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using it.Soldevia.FX.Geo.Geometries;
using System.Drawing.Imaging;

namespace it.Soldevia.FX.TORRITRA.GIS.Renderer
{
    /// <summary>
    /// Class containing common utilities used by renderers
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// Given a color, it computes its inverted color
        /// </summary>
        /// <param name="c">color to be inverted</param>
        /// <returns>inverted color</returns>
        internal static Color InvertColor(Color c)
        {
            // The three-argument FromArgb gives alpha 255, so the result is always opaque whatever
            // c.A was. For example, (10, 200, 255) becomes (245, 55, 0), and fully transparent
            // white becomes opaque black.
            return Color.FromArgb(255 - c.R, 255 - c.G, 255 - c.B);
        }

        /// <summary>
        /// Invert a bitmap
        /// </summary>
        /// <param name="source">bitmap to be inverted</param>
        /// <returns>inverted bitmap</returns>
        internal unsafe static Bitmap InvertBitmap(Bitmap source)
        {
            //create new image to prevent manipulation of original image
            Bitmap newImage = new Bitmap(source);

            //lock image
            BitmapData bitmapData = newImage.LockBits(new Rectangle(0, 0,
                                      newImage.Width, newImage.Height),
                                      ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            // The bitmap is locked as 24bpp, so this is 3. Any alpha the source had is not carried
            // into the copy.
            int bytesPerPixel = Bitmap.GetPixelFormatSize(bitmapData.PixelFormat) / 8;
            int heightInPixels = bitmapData.Height;
            int widthInBytes = bitmapData.Width * bytesPerPixel;
            byte* PtrFirstPixel = (byte*)bitmapData.Scan0;

            //invert colors
            for (int y = 0; y < heightInPixels; y++)
            {
                // Rows are located by Stride rather than by widthInBytes, because GDI+ pads each
                // row to a 4-byte boundary. The inner loop touches only the pixel bytes, never
                // that padding.
                byte* currentLine = PtrFirstPixel + (y * bitmapData.Stride);
                for (int x = 0; x < widthInBytes; x++)
                    currentLine[x] = (byte)(255 - currentLine[x]);
            }
            // Unlock must come before the bitmap is returned or used by GDI+ again.
            newImage.UnlockBits(bitmapData);

            return newImage;
        }

        /// <summary>
        /// Given a list of 2D coordinates it computes the polygon centroid
        /// </summary>
        /// <param name="vertices">collection of 2D coordinates</param>
        /// <returns>2D polygon centroid</returns>
        public static Point Compute2DPolygonCentroid(List<Point> vertices)
        {
            // This is the shoelace centroid. For the square (0,0),(2,0),(2,2),(0,2) the summed a
            // is 8, so signedArea is 4 and the centroid is (24/24, 24/24) = (1,1). An empty list
            // throws at vertices[i] below, and a zero-area polygon divides by zero.
            Point centroid = new Point();
            centroid.X = 0;
            centroid.Y = 0;
            double signedArea = 0.0;
            double x0 = 0.0; // Current vertex X
            double y0 = 0.0; // Current vertex Y
            double x1 = 0.0; // Next vertex X
            double y1 = 0.0; // Next vertex Y
            double a = 0.0;  // Partial signed area
            double centroidX = 0.0;
            double centroidY = 0.0;

            // For all vertices in a loop
            int i = 0;
            for (i = 0; i < vertices.Count - 1; ++i)
            {
                x0 = vertices[i].X;
                y0 = vertices[i].Y;
                x1 = vertices[i + 1].X;
                y1 = vertices[i + 1].Y;
                a = x0 * y1 - x1 * y0;
                signedArea += a;
                centroidX += (x0 + x1) * a;
                centroidY += (y0 + y1) * a;
            }
            // This closes the ring from the last vertex back to the first. If the list already
            // repeats the first point at the end, this edge contributes zero.
            x0 = vertices[i].X;
            y0 = vertices[i].Y;
            x1 = vertices[0].X;
            y1 = vertices[0].Y;
            a = x0 * y1 - x1 * y0;
            signedArea += a;
            centroidX += (x0 + x1) * a;
            centroidY += (y0 + y1) * a;

            signedArea *= 0.5;
            centroidX /= (6.0 * signedArea);
            centroidY /= (6.0 * signedArea);
            // The cast truncates toward zero, so fractional centroids lose up to one pixel.
            centroid.X = (int)centroidX;
            centroid.Y = (int)centroidY;

            return centroid;
        }

        /// <summary>
        /// Sets the main renderer color
        /// </summary>
        /// <param name="color">new renderer main color</param>
        /// <param name="rend">current renderer</param>
        public static void SetMainColor(Color color, IRenderer rend)
        {
            // Renderer types not listed here are left unchanged. The cast relies on Type matching
            // the concrete class.
            switch (rend.Type)
            {
                case RendererType.LabelRenderer:
                    LabelRenderer lr = rend as LabelRenderer;
                    lr.ForeColor = color;
                    break;
                case RendererType.LineRenderer:
                    LineRenderer llr = rend as LineRenderer;
                    llr.LineColor = color;
                    break;
                case RendererType.PointRenderer:
                    PointRenderer pr = rend as PointRenderer;
                    // A point renderer also gets its symbol and border reset, not just its fill.
                    pr.Symbol = PointSymbol.Cerchio;
                    pr.BorderColor = Color.Black;
                    pr.FillColor = color;
                    break;
                case RendererType.PolygonRenderer:
                    PolygonRenderer spr = rend as PolygonRenderer;
                    // Border and fill get the same color, and the fill becomes solid, so any hatch
                    // or texture choice is replaced.
                    spr.BorderColor = color;
                    spr.FillStyle = PolygonFillStyle.Solid;
                    spr.FillColor = color;
                    break;
            }
        }
    }
}
