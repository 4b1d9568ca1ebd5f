/*
 * Window message numbers, kept twice: as the Messages enum and as int constants in WinConst, where
 * WM_VSCROLL and WM_WINDOWPOSCHANGED carry the same values.
 */
namespace it.Soldevia.FX.Windows
{
    /// <summary>
    /// Window message numbers compared in the forms' WndProc.
    /// </summary>
    public static class WinApi
    {
        public enum Messages
        {
            WM_SETTINGCHANGE = 0x1A,
            WM_WINDOWPOSCHANGED = 0x47,
            WM_HSCROLL = 0x114,
            WM_VSCROLL = 0x115
        }
    }

    public static class WinConst
    {
        public const int WM_VSCROLL = 0x115;
        public const int WM_THEMECHANGED = 0x31A;
        public const int WM_WINDOWPOSCHANGED = 0x47;
    }
}
