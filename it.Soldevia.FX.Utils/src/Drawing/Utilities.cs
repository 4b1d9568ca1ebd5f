/*
 * These helpers build rounded-rectangle paths and map the nine ContentAlignment values onto
 * horizontal and vertical tests. The four extension tests feed ApplyContentAlignmentToStringFormat
 * here, and ImageText uses them to place images.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace it.Soldevia.FX.Utils.Drawing
{
    /// <summary>Shapes and alignment helpers for drawing.</summary>
    public static class Utilities
    {
        public static GraphicsPath CreateRoundedRectangle(Rectangle r, int radius)
        {
            return CreateRoundedRectangle(r, radius, radius, radius, radius);
        }

        /// <summary>A rectangle whose corners (top-left, top-right, bottom-right, bottom-left) have the given radii; 0 = square corner.</summary>
        public static GraphicsPath CreateRoundedRectangle(Rectangle r, int tl, int tr, int br, int bl)
        {
            GraphicsPath path = new GraphicsPath();
            // Each corner arc lies in a square whose side is twice the radius, and the corners are
            // added clockwise. For example, tl = 10 on (0,0,100,50) sweeps 90 degrees from 180
            // inside (0,0,20,20). A radius of 0 adds a zero-length line so the path still passes
            // through the square corner.
            if (tl > 0) path.AddArc(r.X, r.Y, tl * 2, tl * 2, 180, 90);
            else path.AddLine(r.X, r.Y, r.X, r.Y);
            if (tr > 0) path.AddArc(r.Right - tr * 2, r.Y, tr * 2, tr * 2, 270, 90);
            else path.AddLine(r.Right, r.Y, r.Right, r.Y);
            if (br > 0) path.AddArc(r.Right - br * 2, r.Bottom - br * 2, br * 2, br * 2, 0, 90);
            else path.AddLine(r.Right, r.Bottom, r.Right, r.Bottom);
            if (bl > 0) path.AddArc(r.X, r.Bottom - bl * 2, bl * 2, bl * 2, 90, 90);
            else path.AddLine(r.X, r.Bottom, r.X, r.Bottom);
            // Closing the figure draws the left edge back from the last corner to the first.
            path.CloseFigure();
            return path;
        }

        public static void ApplyContentAlignmentToStringFormat(ContentAlignment a, StringFormat f)
        {
            // Any alignment that is neither left nor right counts as centered.
            if (a.IsLeft()) f.Alignment = StringAlignment.Near;
            else if (a.IsRight()) f.Alignment = StringAlignment.Far;
            else f.Alignment = StringAlignment.Center;
            // Any alignment that is neither top nor middle counts as bottom.
            if (a.IsTop()) f.LineAlignment = StringAlignment.Near;
            else if (a.IsMiddle()) f.LineAlignment = StringAlignment.Center;
            else f.LineAlignment = StringAlignment.Far;
        }

        /// <summary>
        /// Each test compares exactly against three of the nine values, so no combination of values
        /// matches.
        /// </summary>
        public static bool IsLeft(this ContentAlignment a)
        {
            return a == ContentAlignment.TopLeft || a == ContentAlignment.MiddleLeft || a == ContentAlignment.BottomLeft;
        }

        public static bool IsRight(this ContentAlignment a)
        {
            return a == ContentAlignment.TopRight || a == ContentAlignment.MiddleRight || a == ContentAlignment.BottomRight;
        }

        public static bool IsTop(this ContentAlignment a)
        {
            return a == ContentAlignment.TopLeft || a == ContentAlignment.TopCenter || a == ContentAlignment.TopRight;
        }

        public static bool IsMiddle(this ContentAlignment a)
        {
            return a == ContentAlignment.MiddleLeft || a == ContentAlignment.MiddleCenter || a == ContentAlignment.MiddleRight;
        }
    }
}
