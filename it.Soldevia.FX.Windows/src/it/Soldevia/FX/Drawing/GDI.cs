using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace it.Soldevia.FX.Drawing
{
    public enum PenStyles
    {
        PS_SOLID = 0,
        PS_DASH = 1,
        PS_DOT = 2,
        PS_DASHDOT = 3,
        PS_DASHDOTDOT = 4
    }

    public enum drawingMode
    {
        R2_XORPEN = 7,
        R2_NOTXORPEN = 10
    }

    /// <summary>
    /// The gdi32 pen and line calls of XorGdi, done with GDI+ on the Graphics behind the HDC:
    /// pens are managed Pen objects kept under a handle, the DC remembers its pen and current
    /// point. GDI+ has no raster operations: the XOR mode is recorded and the line is drawn in the
    /// inverted pen colour.
    /// </summary>
    public static class GDI
    {
        /// <summary>
        /// Per-HDC state, created on first use and dropped when IntPtr.Zero is selected.
        /// </summary>
        private class DcState
        {
            public IntPtr Pen = IntPtr.Zero;
            /// <summary>
            /// 0 means SetROP2 has not been called for this HDC; it is not a drawingMode member.
            /// </summary>
            public drawingMode Mode = 0;
            public Point Position = Point.Empty;
        }

        private static readonly object sync = new object();
        /// <summary>
        /// Pen handles are a counter starting at 1, not GDI handles, so they can be looked up only
        /// in pens.
        /// </summary>
        private static int lastPen = 0;
        private static readonly Dictionary<IntPtr, Pen> pens = new Dictionary<IntPtr, Pen>();
        private static readonly Dictionary<IntPtr, DcState> dcs = new Dictionary<IntPtr, DcState>();

        /// <summary>
        /// COLORREF layout, red in the low byte: RGB(255, 128, 0) gives 0x0080FF.
        /// </summary>
        public static int RGB(int r, int g, int b)
        {
            return (r & 0xFF) | ((g & 0xFF) << 8) | ((b & 0xFF) << 16);
        }

        public static IntPtr CreatePen(PenStyles style, int width, int color)
        {
            // Unpacks the same layout. A width below 1 is drawn 1 wide. PS_SOLID and any other
            // style stay solid.
            Pen pen = new Pen(Color.FromArgb(color & 0xFF, (color >> 8) & 0xFF, (color >> 16) & 0xFF), Math.Max(1, width));
            switch (style)
            {
                case PenStyles.PS_DASH: pen.DashStyle = DashStyle.Dash; break;
                case PenStyles.PS_DOT: pen.DashStyle = DashStyle.Dot; break;
                case PenStyles.PS_DASHDOT: pen.DashStyle = DashStyle.DashDot; break;
                case PenStyles.PS_DASHDOTDOT: pen.DashStyle = DashStyle.DashDotDot; break;
            }
            lock (sync)
            {
                IntPtr h = new IntPtr(++lastPen);
                pens[h] = pen;
                return h;
            }
        }

        /// <summary>
        /// Callers hold sync; the dictionary is not locked here.
        /// </summary>
        private static DcState GetState(IntPtr hdc)
        {
            DcState st;
            if (!dcs.TryGetValue(hdc, out st))
            {
                st = new DcState();
                dcs[hdc] = st;
            }
            return st;
        }

        /// <summary>
        /// Returns the previous mode, 0 on the first call for that HDC.
        /// </summary>
        public static int SetROP2(IntPtr hdc, drawingMode mode)
        {
            lock (sync)
            {
                DcState st = GetState(hdc);
                int old = (int)st.Mode;
                st.Mode = mode;
                return old;
            }
        }

        /// <summary>
        /// Lines are drawn with pens only, the background never shows: nothing to keep.
        /// </summary>
        public static int SetBkMode(IntPtr hdc, int mode)
        {
            return 1;
        }

        public static IntPtr SelectObject(IntPtr hdc, IntPtr obj)
        {
            lock (sync)
            {
                DcState st = GetState(hdc);
                IntPtr old = st.Pen;
                st.Pen = obj;
                // Selecting IntPtr.Zero forgets the whole HDC state, current point and mode
                // included, and still returns the old pen.
                if (obj == IntPtr.Zero) dcs.Remove(hdc);
                return old;
            }
        }

        public static bool DeleteObject(IntPtr obj)
        {
            lock (sync)
            {
                Pen pen;
                // An unknown or already deleted handle gives false.
                if (!pens.TryGetValue(obj, out pen)) return false;
                pens.Remove(obj);
                pen.Dispose();
                return true;
            }
        }

        /// <summary>
        /// lpPoint is ignored; the previous position is never returned.
        /// </summary>
        public static bool MoveToEx(IntPtr hdc, int x, int y, int lpPoint)
        {
            lock (sync) GetState(hdc).Position = new Point(x, y);
            return true;
        }

        public static bool LineTo(IntPtr hdc, int x, int y)
        {
            Pen pen;
            Point from;
            drawingMode mode;
            lock (sync)
            {
                DcState st = GetState(hdc);
                // With no pen selected, or a deleted one, nothing is drawn and the current point
                // stays where it was.
                if (!pens.TryGetValue(st.Pen, out pen)) return false;
                from = st.Position;
                mode = st.Mode;
                st.Position = new Point(x, y);
            }
            // Drawing runs outside the lock on a clone, so the XOR colour change never alters the
            // stored pen.
            using (Graphics g = Graphics.FromHdc(hdc))
            using (Pen p = (Pen)pen.Clone())
            {
                if (mode == drawingMode.R2_XORPEN || mode == drawingMode.R2_NOTXORPEN)
                    p.Color = Color.FromArgb(255 - p.Color.R, 255 - p.Color.G, 255 - p.Color.B);
                g.DrawLine(p, from, new Point(x, y));
            }
            return true;
        }
    }
}
