/*
 * Changes device-wide shell settings through the registry under HKEY_LOCAL_MACHINE, and the
 * taskbar window through coredll. HideWinStarAndDoneOKsoftButtons and
 * ShowWinStartAndDoneOKsoftBUttons work as a pair on one key. The first writes
 * HardwareStartKeyEnabled and HardwareDoneKeyEnabled as DWORD 1, and the second deletes both, so
 * calling them in turn leaves neither value behind. enableTaskbar finds the taskbar by its window
 * class and turns its input on or off. DismissMakeWindowsMobileBetter writes two values under
 * System\SQM and, unlike the others, tells the user when it fails. All members are static and
 * share no state besides the key path.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace DL5m
{
    class WEHH653
    {
        #region "Win SystemandDoneOK"

        /// <summary>
        /// Both soft-button methods use this path, so the write and the delete always act on the
        /// same key. It is opened relative to LocalMachine with write access.
        /// </summary>
        private static string strShellSubKey =
            @"SOFTWARE\Microsoft\Shell\BubbleTiles";

        #endregion "Win SystemandDoneOK"

        /************* Unmanaged DLL call ******************/
        #region "Unmanaged DLL call"
        [DllImport("coredll.dll", SetLastError = true)]
        static extern IntPtr FindWindow(
            string className,
            string wndName);

        [DllImport("coredll.dll", SetLastError = true)]
        static extern bool EnableWindow(
            IntPtr hWnd,
            bool bEnable);

        #endregion "Unmanaged DLL call"

        /// <summary>
        /// Writes both values as DWORD 1. Any failure is swallowed without notice, and the key is
        /// closed if it was opened. That includes a missing key: OpenSubKey then returns null, so
        /// the first SetValue throws.
        /// </summary>
        public static void HideWinStarAndDoneOKsoftButtons()
        {
            Microsoft.Win32.RegistryKey rkShell = null;
            try
            {
                rkShell = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strShellSubKey, true);
                rkShell.SetValue("HardwareStartKeyEnabled", 1, Microsoft.Win32.RegistryValueKind.DWord);
                rkShell.SetValue("HardwareDoneKeyEnabled", 1, Microsoft.Win32.RegistryValueKind.DWord);
                rkShell.Close();
            }
            catch
            {
                if (rkShell != null)
                    rkShell.Close();
            }
        }

        /// <summary>
        /// Removes the two values written by the method above. DeleteValue is called with false, so
        /// a value that is already absent is not an error. Other failures are swallowed as above.
        /// </summary>
        public static void ShowWinStartAndDoneOKsoftBUttons()
        {
            Microsoft.Win32.RegistryKey rkShellAvailableBuild = null;
            try
            {
                rkShellAvailableBuild = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strShellSubKey, true);
                rkShellAvailableBuild.DeleteValue("HardwareStartKeyEnabled", false);
                rkShellAvailableBuild.DeleteValue("HardwareDoneKeyEnabled", false);
                rkShellAvailableBuild.Close();
            }
            catch
            {
                if (rkShellAvailableBuild != null)
                    rkShellAvailableBuild.Close();
            }
        }

        /// <summary>
        /// Looks up the window of class HHTaskBar and passes bEnable to EnableWindow. Returns false
        /// when no such window exists. Otherwise it returns EnableWindow's result, which in Win32
        /// reports whether the window was disabled before the call, not whether the call succeeded.
        /// </summary>
        public static bool enableTaskbar(bool bEnable)
        {
            bool bRet = false;
            
            IntPtr taskBarHandle = FindWindow("HHTaskBar", string.Empty);
            if (taskBarHandle != IntPtr.Zero)
            {
                bRet = EnableWindow(taskBarHandle, bEnable);
            }

            return bRet;
        }

        /// <summary>
        /// Sets DisableToast to 1 and Enabled to 0 under System\SQM. Any failure shows a message
        /// box, and the finally block closes the key on every path.
        /// </summary>
        public static void DismissMakeWindowsMobileBetter()
        {
            Microsoft.Win32.RegistryKey rk = null;
            try
            {
                string sqm_key = @"\System\SQM";
                rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(sqm_key, true);
                rk.SetValue("DisableToast", 1, Microsoft.Win32.RegistryValueKind.DWord);
                rk.SetValue("Enabled", 0, Microsoft.Win32.RegistryValueKind.DWord);
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Dismiss \"Make Windows Mobile Better\"", "Error");
            }
            finally
            {
                if (rk != null)
                    rk.Close();
            }
        }

    }
}
