using System;
using System.Runtime.InteropServices;

namespace it.Soldevia.FX.Windows
{
    /// <summary>
    /// Layered window calls of the splash form, with their own point/size/blend structures; the
    /// work is done by NativeMethods.
    /// </summary>
    public static class Win32
    {
        /// <summary>
        /// Sequential layout with fields in this order, as the native SIZE and POINT structures
        /// expect.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct Size
        {
            public int cx;
            public int cy;

            public Size(int x, int y)
            {
                cx = x;
                cy = y;
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct Point
        {
            public int x;
            public int y;

            public Point(int x, int y)
            {
                this.x = x;
                this.y = y;
            }
        }

        /// <summary>
        /// Pack = 1 keeps the four bytes adjacent, as in the native BLENDFUNCTION.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BLENDFUNCTION
        {
            public byte BlendOp;
            public byte BlendFlags;
            public byte SourceConstantAlpha;
            public byte AlphaFormat;
        }

        public static IntPtr GetDC(IntPtr hWnd)
        {
            return NativeMethods.GetDC(hWnd);
        }

        public static int ReleaseDC(IntPtr hWnd, IntPtr hDC)
        {
            return NativeMethods.DeleteDC(hDC) ? 1 : 0;
        }

        public static IntPtr CreateCompatibleDC(IntPtr hDC)
        {
            return NativeMethods.CreateCompatibleDC(hDC);
        }

        public static bool DeleteDC(IntPtr hdc)
        {
            return NativeMethods.DeleteDC(hdc);
        }

        public static IntPtr SelectObject(IntPtr hDC, IntPtr hObject)
        {
            return NativeMethods.SelectObject(hDC, hObject);
        }

        public static bool DeleteObject(IntPtr hObject)
        {
            return NativeMethods.DeleteObject(hObject);
        }

        /// <summary>
        /// The ref arguments are copied into locals. Whatever the native call writes is not copied
        /// back to the caller's structs. Only SourceConstantAlpha of pblend is handed on; BlendOp,
        /// BlendFlags and AlphaFormat are not read.
        /// </summary>
        public static bool UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref Point pptDst, ref Size psize, IntPtr hdcSrc, ref Point pprSrc, int crKey, ref BLENDFUNCTION pblend, int dwFlags)
        {
            System.Drawing.Point location = new System.Drawing.Point(pptDst.x, pptDst.y);
            System.Drawing.Size size = new System.Drawing.Size(psize.cx, psize.cy);
            System.Drawing.Point source = new System.Drawing.Point(pprSrc.x, pprSrc.y);
            NativeMethods.BLENDFUNCTION blend = new NativeMethods.BLENDFUNCTION(pblend.SourceConstantAlpha);
            return NativeMethods.UpdateLayeredWindow(hwnd, hdcDst, ref location, ref size, hdcSrc, ref source, crKey, ref blend, dwFlags);
        }
    }
}
