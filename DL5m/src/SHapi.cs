/*
 * Declares SHFullScreen from aygshell.dll together with show/hide flag pairs for a window's
 * taskbar, SIP button and Start icon. The flags are separate bits, so HIDETASKBAR | HIDESTARTICON
 * gives 0x0002 | 0x0020 = 0x0022.
 */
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

        [DllImport("aygshell.dll")]
        public static extern bool SHFullScreen(IntPtr hWnd, int dwState);
    }
}
