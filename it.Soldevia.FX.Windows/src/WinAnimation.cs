using System;
using System.Windows.Forms;
using it.Soldevia.FX.Windows.Forms;

namespace it.Soldevia.FX.Windows
{
    /// <summary>
    /// Window show/hide animation flags (AnimateWindow) and a managed AnimateWindow that shows or
    /// hides the window.
    /// </summary>
    public static class WinAnimation
    {
        public const int AW_HIDE = 0x10000;
        public const int AW_ACTIVATE = 0x20000;

        /// <summary>
        /// Direction flags of an animation; 0 means none.
        /// </summary>
        public static int GetFlagAnimation(eFormAnimation animation)
        {
            // Nothing, the only kind the forms have, animates nothing
            return 0;
        }

        public static bool AnimateWindow(IntPtr hwnd, int time, int flags)
        {
            Control c = Control.FromHandle(hwnd);
            if (c == null) return false;
            if ((flags & AW_HIDE) != 0) c.Hide();
            else
            {
                c.Show();
                if ((flags & AW_ACTIVATE) != 0 && c is Form) ((Form)c).Activate();
            }
            return true;
        }
    }
}
