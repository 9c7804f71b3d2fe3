using System;
using System.Runtime.InteropServices;

namespace DL5m
{
    public class SHapi
    {
        public const int SHFS_SHOWTASKBAR = 0x0001;
        public const int SHFS_HIDETASKBAR = 0x0002;
        public const int SHFS_SHOWSIPBUTTON = 0x0004;
        public const int SHFS_HIDESIPBUTTON = 0x0008;
        public const int SHFS_SHOWSTARTICON = 0x0010;
        public const int SHFS_HIDESTARTICON = 0x0020;

        // Other names some forms use for the flags above; they reach the same SHFullScreen
        public static class SHFS { public const int SHFS_HIDESTARTICON = SHapi.SHFS_HIDESTARTICON; }
        public enum MENU_FLAGS : uint { SHFS_HIDESTARTICON = SHapi.SHFS_HIDESTARTICON }
        [Flags]
        public enum SHFS_WIN { TASKBAR = SHFS_SHOWTASKBAR, SIPPREF = SHFS_SHOWSIPBUTTON }

        [DllImport("aygshell.dll")]
        public static extern bool SHFullScreen(IntPtr hWnd, int dwState);

        public static bool SHFullScreen(IntPtr hWnd, uint dwState)
        {
            return SHFullScreen(hWnd, (int)dwState);
        }

        public static bool SHFullScreen(IntPtr hWnd, SHFS_WIN dwState)
        {
            return SHFullScreen(hWnd, (int)dwState);
        }
    }
}
