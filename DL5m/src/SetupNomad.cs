/*
 * Applies a fixed set of device settings through registry values under LocalMachine and
 * CurrentUser, Start menu file changes and a native wireless call, then restarts the device if any
 * step asked for it. SetupNomadRegistries is the entry point and runs the steps in a fixed order.
 * Each step that changes a setting needing a restart sets the shared bResetDevice flag, and that
 * flag is checked once at the end. GetUserLanguage must run before SetFileExplorerOnStartMenu,
 * because the latter picks the shortcut name and path from FormDL5.strUsersLanguage. Some steps
 * catch and report their own errors so later steps still run; the rest let exceptions reach the
 * outer handler, which skips the remaining steps and the restart.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Collections.Generic;

namespace DL5m
{
    /// <summary>
    /// Has no setup of its own: create an instance and call SetupNomadRegistries, or call the
    /// public button methods on their own to change only the hardware-key registry entries.
    /// </summary>
    public class SetupNomad
    {
        /// <summary>
        /// Written only by RemoveGames, where it holds the last games folder path that method
        /// built.
        /// </summary>
        string strGamesFolder = "";

        /// <summary>
        /// Restart request shared by the steps. CheckAndDisableCCX, TurnOnManageGPSAutomatically
        /// and CheckHomeScreenTimeOut set it to true, and SetupNomadRegistries reads it after all
        /// steps have run.
        /// </summary>
        bool bResetDevice;

        #region CCX Checks
        // This code checks to see if CCX is available and enabled.
        [System.Runtime.InteropServices.DllImport("awclib.dll")]
        private static extern bool CcxSupportAvailable();
        /// <summary>
        /// Called only after CcxSupportAvailable returns true, because the &amp;&amp; in
        /// CheckAndDisableCCX short-circuits.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("awclib.dll")]
        private static extern bool GetCcxSupportEnabled();
        /// <summary>
        /// The bool result is the only failure signal checked; on false the caller shows a message
        /// and keeps the restart request it has already set.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("awclib.dll")]
        private static extern bool EnableCcxSupport(bool bEnable);
        #endregion

        /// <summary>
        /// Steps run in sequence inside one try, so an exception that a step does not catch itself
        /// ends the whole run at that point.
        /// </summary>
        public void SetupNomadRegistries()
        {
            try
            {
                // Cleared first so that a restart request from an earlier call on the same
                // instance does not carry over.
                bResetDevice = false;
                CheckAndDisableCCX();
                // Must come before SetFileExplorerOnStartMenu, which chooses its shortcut name
                // from the language set here.
                GetUserLanguage();
                KeepBacklightOn();
                EnableClearType();
                ReassignButtons();
                RemoveStartMenuItems();
                RemoveTodayScreenItems();
                TurnOnManageGPSAutomatically();
                SetFileExplorerOnStartMenu();
                CheckHomeScreenTimeOut();
                SetupCameraGeoTagging();
                if (bResetDevice)
                {
                    // Reached only when every step finished without an uncaught exception and at
                    // least one of them asked for a restart.
                    win32.reboot();
                }
            }
            catch (Exception e)
            {
                // Handles failures from steps without their own handler, such as ReassignButtons
                // or a missing Today\Items key. The steps after the failing one and the restart
                // are skipped.
                MessageBox.Show(e.Message, "setup Nomad");
            }
        }
        
        #region Get User Language
        // Determine the device language from the name of the start menu folder.
        private void GetUserLanguage()
        {
            // The Start menu folder name is localized, so the language is inferred by a
            // case-sensitive substring match on its path. For example, a path containing "Menú
            // Inicio" gives "Español". Any path with no match, including an empty one, falls back
            // to "English".
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.StartMenu);
            if (folderPath.IndexOf("Menu Iniciar") != -1)
            {
                FormDL5.strUsersLanguage = "Português";
            }
            else if (folderPath.IndexOf("Menú Inicio") != -1)
            {
                FormDL5.strUsersLanguage = "Español";
            }
            else if (folderPath.IndexOf("“开始”菜单") != -1)
            {
                FormDL5.strUsersLanguage = "简体中文";
            }
            else if (folderPath.IndexOf("Главное меню") != -1)
            {
                FormDL5.strUsersLanguage = "Русский";
            }
            else
            {
                FormDL5.strUsersLanguage = "English";
            }

            // The display language starts out equal to the detected user language, and both values
            // are also copied onto FormDL5.appRegistry.
            FormDL5.strDisplayLanguage = FormDL5.strUsersLanguage;
            FormDL5.appRegistry.strUsersLanguage = FormDL5.strUsersLanguage;
            FormDL5.appRegistry.strDisplayLanguage = FormDL5.strDisplayLanguage;
        }
        #endregion Get User Language

        #region Remove Games
        // Define where the MS Games are located.
        private void RemoveGames(string strGame)
        {
            // Builds the path under the Programs folder from the given folder name and stores it
            // in strGamesFolder before checking whether it exists.
            string strProgramsFolder = Environment.GetFolderPath(Environment.SpecialFolder.Programs);
            strGamesFolder = System.IO.Path.Combine(strProgramsFolder, strGame);
            if (Directory.Exists(strGamesFolder))
            {
                // The recursive flag removes the folder together with everything in it; without
                // it, a non-empty folder would throw.
                Directory.Delete(strGamesFolder, true);
            }
        }
        #endregion Remove Games

        #region Remove Start Menu Items
        /// <summary>
        /// Matches against the full path with case-sensitive substring tests. A file is kept if its
        /// path contains "AlreTix" anywhere or contains one of the localized File Explorer shortcut
        /// names. Keeping those names stops the copy placed by SetFileExplorerOnStartMenu from
        /// being deleted on a later run.
        /// </summary>
        private bool IsKeepThisFile(string strName)
        {
            if (strName.IndexOf("AlreTix") >= 0) return true;
            if (strName.IndexOf("File Explorer.lnk") >= 0) return true;// English
            if (strName.IndexOf("Gerenciador de arquivos.lnk") >= 0) return true; // Português
            if (strName.IndexOf("Explorador de archivos.lnk") >= 0) return true;// Spanish
            if (strName.IndexOf("Проводник.lnk") >= 0) return true;// Russian
            if (strName.IndexOf("资源管理器.lnk") >= 0) return true;// Chinese
            return false;
        }
        #endregion Remove Start Menu Items

        #region Turn On Manage GPS Automatically
        #region GPS Serial Port
        /* Turn on the \System\CurrentControlSet\GPS Intermediate Driver\IsEnabled setting
         *  1) Set the port to COM4:
         *  2) Set the port type to NMEA Serial
         *  3) Turn off the \Drivers\BuiltIn\InstantFix\EnableAGPS
         */
        private void TurnOnManageGPSAutomatically()
        {
            // Three independent try/finally blocks share one key variable, so a failure in one
            // block shows a message and the next block still runs.
            int currentVal = 0;
            RegistryKey regCurrentUser = null;
            try
            {
                String GPSid = "System\\CurrentControlSet\\GPS Intermediate Driver";
                regCurrentUser = Registry.LocalMachine.OpenSubKey(GPSid, true);
                // The cast throws if IsEnabled is missing or is not a DWORD; that lands in the
                // catch, and no restart is requested.
                currentVal = (int)regCurrentUser.GetValue("IsEnabled");
                if (currentVal != 1)
                {
                    // A restart is requested only when the value actually changes from something
                    // other than 1.
                    bResetDevice = true;
                    regCurrentUser.SetValue("IsEnabled", 1, RegistryValueKind.DWord);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Turn On \"Manage GPS Automatically\"");
            }
            finally
            {
                if (regCurrentUser != null) regCurrentUser.Close();
            }

            // The string form goes into DriverInterface, and the number 4 goes into
            // ActiveDevice\Index.
            string ourComPort = "COM4:";
            int ourSerialPort = 4; // GPS is the COM4 port
            try
            {
                String GPSid = "System\\CurrentControlSet\\GPS Intermediate Driver\\Multiplexer";
                regCurrentUser = Registry.LocalMachine.OpenSubKey(GPSid, true);
                // ToString throws if DriverInterface is missing, which skips the rest of this
                // block, including the Index write.
                string strComPort = regCurrentUser.GetValue("DriverInterface").ToString();
                if (strComPort != ourComPort)
                {
                    // Rewritten only when it differs from "COM4:". Changing it does not set the
                    // restart flag.
                    regCurrentUser.SetValue("DriverInterface", ourComPort);
                }
                // Closed here because the variable is reused for the next key; the finally then
                // closes only the last key opened.
                regCurrentUser.Close();

                GPSid = "System\\CurrentControlSet\\GPS Intermediate Driver\\Multiplexer\\ActiveDevice";
                regCurrentUser = Registry.LocalMachine.OpenSubKey(GPSid, true);
                // Written every run without comparing the old value, and it never requests a
                // restart.
                regCurrentUser.SetValue("Index", ourSerialPort, RegistryValueKind.DWord);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Set Multiplexer to " + ourComPort);
            }
            finally
            {
                if (regCurrentUser != null) regCurrentUser.Close();
            }

            try
            {
                String GPSid = "Drivers\\BuiltIn\\InstantFix";
                regCurrentUser = Registry.LocalMachine.OpenSubKey(GPSid, true);
                // As with IsEnabled, a missing or non-DWORD value throws and is reported, and no
                // restart is requested.
                int iEnableAGPS = (int)regCurrentUser.GetValue("EnableAGPS");
                // if currently set to enabled, turn it off
                if (iEnableAGPS != 0)
                {
                    // Any non-zero value is treated as enabled, so a restart is requested only
                    // when turning it off actually changes the value.
                    bResetDevice = true;
                    regCurrentUser.SetValue("EnableAGPS", 0, RegistryValueKind.DWord);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Turn On \"Manage GPS Automatically\"");
            }
            finally
            {
                if (regCurrentUser != null) regCurrentUser.Close();
            }
        }
        #endregion GPS Serial Port

        #region Remove Start Menu Items
        // Delete all the files in \Start Menu except the ones we keep, and hide
        // the program folders.
        private void RemoveStartMenuItems()
        {
            // Deletes only the files directly in the Start menu folder, keeping those that
            // IsKeepThisFile matches. Subfolders are never deleted; those whose path matches a
            // listed name are hidden instead. Exceptions are not caught here and go to the
            // caller's handler.
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.StartMenu);
            // Stops early when the platform reports no Start menu folder.
            if (folderPath == "") return;   // no Start Menu folder on a desktop (Mono)
            List<string> lstDeletedFiles = new List<string>();
            lstDeletedFiles.Clear();
            // GetFiles is not recursive here, so files inside subfolders such as Programs are left
            // in place.
            foreach (string file in Directory.GetFiles(folderPath, "*.*"))
            {
                if (!IsKeepThisFile(file))
                {
                    lstDeletedFiles.Add(file);
                    File.Delete(file);
                }
            }

            {
                List<string> lstDeletedDirs = new List<string>();
                lstDeletedDirs.Clear();

                foreach (string folder in Directory.GetDirectories(folderPath, "*.*"))
                {
                    DirectoryInfo di = new DirectoryInfo(folder);
                    // The test is a substring match on the whole folder path, so any path
                    // containing one of these names, for example "Programs", is hidden.
                    if (folder.IndexOf("Programs") > -1 ||
                        folder.IndexOf("程序") > -1 ||
                        folder.IndexOf("Programas") > -1 ||
                        folder.IndexOf("Программы") > -1 ||
                        folder.IndexOf("Programas") > -1 ||
                        folder.IndexOf("Programmes") > -1 ||
                        folder.IndexOf("프로그램") > -1 ||
                        folder.IndexOf("Office Mobile") > -1)
                    {
                        // The |= keeps the folder's existing attributes and only adds Hidden; this
                        // is the System.IO attribute enum, not the one nested in win32.
                        di.Attributes |= FileAttributes.Hidden;
                    }
                    lstDeletedDirs.Add(folder);
                }
            }
        }
        #endregion Remove Start Menu Items
        #endregion Turn On Manage GPS Automatically

        #region Backlight
        /// <summary>
        /// Sets both the AC and battery timeouts to 0 and writes 120 into the matching "Unchecked"
        /// values. If the key is missing, OpenSubKey returns null and the first SetValue throws,
        /// which shows the error message.
        /// </summary>
        private void KeepBacklightOn()
        {
            RegistryKey regCurrentUser = null;
            try
            {
                String blId = "ControlPanel\\BackLight";
                regCurrentUser = Registry.CurrentUser.OpenSubKey(blId, true);
                regCurrentUser.SetValue("ACTimeoutUnchecked", 120, RegistryValueKind.DWord);
                regCurrentUser.SetValue("ACTimeout", 0, RegistryValueKind.DWord);
                regCurrentUser.SetValue("BatteryTimeoutUnchecked", 120, RegistryValueKind.DWord);
                regCurrentUser.SetValue("BatteryTimeout", 0, RegistryValueKind.DWord);
                regCurrentUser.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show("Backlight Reg. Error: " + e.Message);
            }
        }
        #endregion Backlight

        #region Clear Type
        /// <summary>
        /// CreateSubKey opens the key if it exists or creates it if not; the key is then closed in
        /// the finally, whichever of these happened.
        /// </summary>
        private void EnableClearType()
        {
            RegistryKey regCurrentUser = null;
            try
            {
                String ctId = "System\\GDI\\ClearType";
                regCurrentUser = Registry.LocalMachine.CreateSubKey(ctId);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Enable ClearType");
            }
            finally
            {
                if (regCurrentUser != null) regCurrentUser.Close();
            }

        }
        #endregion Clear Type

        #region Reassign Buttons
        /// <summary>
        /// Opens five existing keys under Shell\Keys for writing. In each, WndCls is cleared,
        /// BtnWnd is set to 0 and a Flags value is written; 40C3, 40C4 and 40C6 also get their
        /// default value set. There is no try here, and keys are opened rather than created, so a
        /// missing key throws. That exception goes to SetupNomadRegistries and skips every later
        /// step.
        /// </summary>
        private void ReassignButtons()
        {
            RegistryKey regCurrentUser= null;
            // Reassign Scan button
            String buttonId = "Software\\Microsoft\\Shell\\Keys\\40C1"; // Scan
            regCurrentUser = Registry.LocalMachine.OpenSubKey(buttonId, true);
            regCurrentUser.SetValue("WndCls", "", RegistryValueKind.String);
            regCurrentUser.SetValue("BtnWnd", 0, RegistryValueKind.DWord);
            regCurrentUser.SetValue("Flags", 0x09, RegistryValueKind.DWord);
            regCurrentUser.Close();
            // Reassign Reset button
            buttonId = "Software\\Microsoft\\Shell\\Keys\\40C2"; // Reset
            regCurrentUser = Registry.LocalMachine.OpenSubKey(buttonId, true);
            regCurrentUser.SetValue("WndCls", "", RegistryValueKind.String);
            regCurrentUser.SetValue("BtnWnd", 0, RegistryValueKind.DWord);
            regCurrentUser.SetValue("Flags", 0x09, RegistryValueKind.DWord);
            regCurrentUser.Close();
            // Reassign On/Off button
            buttonId = "Software\\Microsoft\\Shell\\Keys\\40C3"; // On/Off
            regCurrentUser = Registry.LocalMachine.OpenSubKey(buttonId, true);
            regCurrentUser.SetValue("WndCls", "", RegistryValueKind.String);
            regCurrentUser.SetValue("BtnWnd", 0, RegistryValueKind.DWord);
            // An empty value name addresses the key's default (unnamed) value; here it is set to
            // an empty string.
            regCurrentUser.SetValue("", "", RegistryValueKind.String);
            regCurrentUser.SetValue("Flags", 0x0D, RegistryValueKind.DWord);
            regCurrentUser.Close();

            // Reassign Phone On/Off button
            buttonId = "Software\\Microsoft\\Shell\\Keys\\40C4"; // Phone On/Off
            regCurrentUser = Registry.LocalMachine.OpenSubKey(buttonId, true);
            regCurrentUser.SetValue("WndCls", "", RegistryValueKind.String);
            regCurrentUser.SetValue("BtnWnd", 0, RegistryValueKind.DWord);
            regCurrentUser.SetValue("", "", RegistryValueKind.String);
            regCurrentUser.SetValue("Flags", 0x0E, RegistryValueKind.DWord);
            regCurrentUser.Close();
            // Reassign Instant Messaging button
            buttonId = "Software\\Microsoft\\Shell\\Keys\\40C6"; // IM
            regCurrentUser = Registry.LocalMachine.OpenSubKey(buttonId, true);
            // The stored default value is the shortcut path with literal quote characters around
            // it.
            regCurrentUser.SetValue("", "\"\\Windows\\Start Menu\\Programs\\ScanAgent.lnk\"", RegistryValueKind.String);
            regCurrentUser.SetValue("WndCls", "", RegistryValueKind.String);
            regCurrentUser.SetValue("BtnWnd", 0, RegistryValueKind.DWord);
            regCurrentUser.SetValue("Flags", 0x00, RegistryValueKind.DWord);
            regCurrentUser.Close();

        }

        /// <summary>
        /// Rewrites only keys 40C2, 40C6 and 40C1; the 40C3 and 40C4 entries written by
        /// ReassignButtons stay as they are. For 40C1 it writes the same three values that
        /// ReassignButtons writes.
        /// </summary>
        public void RestoreButtons()
        {
            RegistryKey regCurrentUser = null;
            // Reassign Reset button
            String buttonId = "Software\\Microsoft\\Shell\\Keys\\40C2"; // Reset
            // Throws if the key does not exist. Nothing here catches it, so the caller must handle
            // it, and the later keys are then not rewritten.
            regCurrentUser = Registry.LocalMachine.OpenSubKey(buttonId, true);
            regCurrentUser.SetValue("WndCls", "", RegistryValueKind.String);
            regCurrentUser.SetValue("BtnWnd", 0x7C12F370, RegistryValueKind.DWord);
            regCurrentUser.SetValue("Flags", 0x01, RegistryValueKind.DWord);
            regCurrentUser.Close();
            // Instant Messaging button
            buttonId = "Software\\Microsoft\\Shell\\Keys\\40C6"; // IM
            regCurrentUser = Registry.LocalMachine.OpenSubKey(buttonId, true);
            // Clearing the default value removes the shortcut path that ReassignButtons stored for
            // this key.
            regCurrentUser.SetValue("", "", RegistryValueKind.String);
            regCurrentUser.SetValue("WndCls", "", RegistryValueKind.String);
            regCurrentUser.SetValue("BtnWnd", 0, RegistryValueKind.DWord);
            regCurrentUser.SetValue("Flags", 0x09, RegistryValueKind.DWord);
            regCurrentUser.Close();
            // Reassign Scan button
            buttonId = "Software\\Microsoft\\Shell\\Keys\\40C1"; // Scan
            regCurrentUser = Registry.LocalMachine.OpenSubKey(buttonId, true);
            regCurrentUser.SetValue("WndCls", "", RegistryValueKind.String);
            regCurrentUser.SetValue("BtnWnd", 0, RegistryValueKind.DWord);
            regCurrentUser.SetValue("Flags", 0x09, RegistryValueKind.DWord);
            regCurrentUser.Close();
        }

        /// <summary>
        /// Points key 40C1 at the Camera Focus shortcut by writing the quoted path as the default
        /// value, with Flags 0. RemoveCameraFocusFromArrowButton undoes this.
        /// </summary>
        public void AssignArrowButtonToCameraFocus()
        {
            RegistryKey regCurrentUser = null;
            String buttonId = "Software\\Microsoft\\Shell\\Keys\\40C1"; // Scan
            regCurrentUser = Registry.LocalMachine.OpenSubKey(buttonId, true);
            regCurrentUser.SetValue("", "\"\\Windows\\Start Menu\\Programs\\Camera Focus.lnk\"", RegistryValueKind.String);
            regCurrentUser.SetValue("WndCls", "", RegistryValueKind.String);
            regCurrentUser.SetValue("BtnWnd", 0, RegistryValueKind.DWord);
            regCurrentUser.SetValue("Flags", 0x00, RegistryValueKind.DWord);
            regCurrentUser.Close();
        }

        public void RemoveCameraFocusFromArrowButton()
        {
            // Clears the default value and sets Flags back to 0x09, which leaves 40C1 with the
            // same values ReassignButtons writes.
            RegistryKey regCurrentUser = null;
            String buttonId = "Software\\Microsoft\\Shell\\Keys\\40C1"; // Scan
            regCurrentUser = Registry.LocalMachine.OpenSubKey(buttonId, true);
            regCurrentUser.SetValue("", "", RegistryValueKind.String);
            regCurrentUser.SetValue("WndCls", "", RegistryValueKind.String);
            regCurrentUser.SetValue("BtnWnd", 0, RegistryValueKind.DWord);
            regCurrentUser.SetValue("Flags", 0x09, RegistryValueKind.DWord);
            regCurrentUser.Close();

        }
        #endregion Reassign Buttons

        #region Set File Explorer On Start Menu
        /* The File Explorer shortcut resides in \Windows\Start Menu\Programs\File Explorer.lnk 
         * where the other shortcuts reside.  Move the file Explorer shortcut to the application
         * data folder, and put a copy in \Windows\Start Menu.  If there's already a shortcut there
         * delete the original from Programs. Because the task switch menu uses file explorer
         * and this menu is setup to show all the shortcuts in \Windows (and all directories?)
         * the Task switch will end up with file explorer listed twice.  To avoid this, specify
         * the menu listings by setting up the \Software\Microsoft\Shell\TaskSwitch keys
         */
        private void SetFileExplorerOnStartMenu()
        {
            // The shortcut name and its Programs path are picked by exact comparison with the
            // detected language. For English, the file \Windows\Start Menu\Programs\File
            // Explorer.lnk is moved to <ApplicationData>\File Explorer.lnk and copied to
            // <StartMenu>\File Explorer.lnk.
            string fileName = "";
            string sourceFile = "";
            // Read before any file work and used only to build the destination of the copy.
            string strCurrentStartMenu = Environment.GetFolderPath(Environment.SpecialFolder.StartMenu);
            if (FormDL5.strUsersLanguage == "English")
            {
                fileName = "File Explorer.lnk";
                sourceFile = "\\Windows\\Start Menu\\Programs\\File Explorer.lnk";
            }
            else if (FormDL5.strUsersLanguage == "Português")
            {
                fileName = "Gerenciador de arquivos.lnk";
                sourceFile = "\\Windows\\Menu Iniciar\\Programas\\Gerenciador de arquivos.lnk";
            }
            else if (FormDL5.strUsersLanguage == "Español")
            {
                fileName = "Explorador de archivos.lnk";
                sourceFile = "\\Windows\\Menú Inicio\\Programas\\Explorador de archivos.lnk";
            }
            else if (FormDL5.strUsersLanguage == "简体中文")
            {
                fileName = "资源管理器.lnk";
                sourceFile = "\\Windows\\“开始”菜单\\程序\\资源管理器.lnk";
            }
            else if (FormDL5.strUsersLanguage == "Русский")
            {
                fileName = "Проводник.lnk";
                sourceFile = "\\Windows\\Главное меню\\Программы\\Проводник.lnk";
            }
            // Move file explorer out of Start Menu\Programs to the application data folder
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // From here on, folderPath holds the full path of the shortcut inside the application
            // data folder, not a folder.
            folderPath = Path.Combine(folderPath, fileName);
            // The move is skipped when a copy is already in application data, so repeated runs
            // keep the first moved file.
            if (!File.Exists(folderPath))
            {
                try
                {
                    // Errors such as a missing source are ignored, and the copy below then fails
                    // quietly too if nothing was moved.
                    File.Move(sourceFile, folderPath);
                }
                catch
                {
                }
            }
            // Copy file explorer to Start Menu\ where the start menu looks
            // for shortcuts
            string destinationFile = Path.Combine(strCurrentStartMenu, fileName);
            if (!File.Exists(destinationFile))
            {
                try
                {
                    // The copy is made from application data, so that folder keeps its own copy
                    // for later runs.
                    File.Copy(folderPath, destinationFile);
                }
                catch
                {
                }
            }
            // Delete file explorer from \Start Menu\Programs
            if (File.Exists(sourceFile))
            {
                try
                {
                    File.Delete(sourceFile);
                }
                catch
                {
                }
            }

            // This section creates a shell/taskswitch that includes the files
            // we need to show for task switching at the task menu
            RegistryKey regLocalMachine = null;
            try
            {
                String tsId = "Software\\Microsoft\\Shell\\TaskSwitch";
                // CreateSubKey opens the key or creates it, so this block runs even when
                // TaskSwitch did not exist before.
                regLocalMachine = Registry.LocalMachine.CreateSubKey(tsId);
                regLocalMachine.SetValue("0", "");
                regLocalMachine.SetValue("1", "");
                regLocalMachine.SetValue("2", "");
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Create Shell\\TaskSwitch");
            }
            // Placed after the catch so the key is closed whether or not a SetValue failed.
            if (regLocalMachine != null) regLocalMachine.Close();
        }

        #endregion Set File Explorer On Start Menu
        
        #region Remove Today Screen Items
        /// <summary>
        /// Sets Enabled to 1 for the GpsPlugIn item and for an item whose name is "Wireless" with
        /// literal quotes; every other Today item gets 0. Each item has its own try, so one failure
        /// shows a message and the loop goes on to the next item.
        /// </summary>
        private void RemoveTodayScreenItems()
        {
            // Disable Today Screen Items since we don't support drag and drop wireless sq, bt audio...
            /*   HKEY_LOCAL_MACHINE\Software\Microsoft\Today\Items\[???]
             *      "Enabled"=dword:0
             * [???]: We really don't know the value under \Today\Items, so we enumerate them, and set
             *      the value to off. Except for GpsPlugIn and Wireless.
             */
            RegistryKey regLocalMachine = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Today\\Items", true);
            // Opening the parent key is outside any try; if it is missing, the null key throws
            // here and the error goes to SetupNomadRegistries.
            String[] subKeyNames = regLocalMachine.GetSubKeyNames();
            foreach (String subKeyName in subKeyNames)
            {
                try
                {
                    // The using block closes each subkey even when SetValue throws.
                    using (RegistryKey regItem = regLocalMachine.OpenSubKey(subKeyName, true))
                    {
                        // Both names are exact, case-sensitive comparisons, and the second
                        // includes the quote characters as part of the key name.
                        if (subKeyName == "GpsPlugIn" || subKeyName == "\"Wireless\"")
                        {
                            regItem.SetValue("Enabled", 1, RegistryValueKind.DWord);
                        }
                        else
                        {
                            regItem.SetValue("Enabled", 0, RegistryValueKind.DWord);
                        }
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show("Exception \"" + e.Message + "\" setting Enabled=0 for \"" + subKeyName + "\"", "Removeing Home Screen Items");
                }
            }
            regLocalMachine.Close();

        }
        #endregion Remove Today Screen Items
        #region Check Home Screen Timeout
        // Disable the home screen timeout
        // http://msdn.microsoft.com/en-us/library/ms891536.aspx
        // http://msdn.microsoft.com/en-us/library/ms902048.aspx
        public void CheckHomeScreenTimeOut()
        {
            /* Set the "SessionTimeout" Key in the:
            (HKLM) \Software\Microsoft\Shell\Rai   "SessionTimeout"  = 0 */
            int currentSessionTimeOut = 10;
            // Starts from a non-zero default, so a failed read still counts as a change and
            // requests a restart. For example, if SessionTimeout is missing, the cast throws, the
            // value stays 10, and bResetDevice becomes true. A stored 0 leaves the flag unchanged.
            RegistryKey regLocalMachine = (Registry.LocalMachine).OpenSubKey("Software\\Microsoft\\Shell\\Rai", true);
            try
            {
                // Throws when the value is missing or is not a DWORD; the message is shown and the
                // default of 10 is kept.
                currentSessionTimeOut = (int)regLocalMachine.GetValue("SessionTimeout");
            }
            catch (Exception e)
            {
                MessageBox.Show("Exception \"" + e.Message + "\"", "Setting SessionTimeOut to 0");
            }
            regLocalMachine.Close();
            // The key is opened again for the write, and 0 is then written on every run, whatever
            // was read.
            regLocalMachine = (Registry.LocalMachine).OpenSubKey("Software\\Microsoft\\Shell\\Rai", true);
            try
            {
                regLocalMachine.SetValue("SessionTimeout", 0, RegistryValueKind.DWord);
            }
            catch (Exception e)
            {
                MessageBox.Show("Exception \"" + e.Message + "\"", "Setting SessionTimeOut to 0");
            }
            regLocalMachine.Close();
            /* The "SessionTimeout" is in milliseconds, and we want to set the timeout to 0
             * which means "No timeout", but if we set the timeout to 0 we'll need to force 
             * the device to reboot */
            if (currentSessionTimeOut != 0)
            {
                // A restart is requested whenever the earlier value was not already 0, including
                // when it could not be read.
                bResetDevice = true;
            }
        }
        #endregion Check Home Screen Timeout

        #region Check And Disable CCX
        /// <summary>
        /// Acts only when support is both available and currently enabled. It sets the restart flag
        /// before trying to disable, so the restart is still requested if disabling fails. Errors
        /// such as a missing awclib.dll (DllNotFoundException) are caught and reported.
        /// </summary>
        private void CheckAndDisableCCX()
        {
            try
            {
                if (CcxSupportAvailable() && GetCcxSupportEnabled())
                {
                    // WZC is enabled so we'll want to restart the device
                    bResetDevice = true;
                    // Turn off WZC
                    if (!EnableCcxSupport(false))
                    {
                        // Shown only when EnableCcxSupport(false) returns false; the restart
                        // request set above is kept.
                        MessageBox.Show("Could not enable WZC", "Disable CCX");
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Check CCX");
            }
        }
        #endregion Check And Disable CCX

        #region Camera
        /// <summary>
        /// Creates or opens three camera keys and writes their values. Int arguments are stored as
        /// DWORDs and strings as strings. All writes share one try, so a failure stops the
        /// remaining writes in this method and shows one message.
        /// </summary>
        private void SetupCameraGeoTagging()
        {
            try
            {

                // CreateSubKey also builds any missing parent keys on this path.
                RegistryKey regKey = Registry.LocalMachine.CreateSubKey("Software\\Microsoft\\Pictures\\Camera\\OEM\\econ\\GeoTagging");
                regKey.SetValue("GPSInitialized", 0);
                regKey.SetValue("GPSHardwarePortContention", 0);
                regKey.SetValue("FontType", "Tahoma");
                regKey.SetValue("GeoTagging", 3);
                regKey.SetValue("FontColor", 3);
                regKey.SetValue("FontLoc", 2);
                regKey.SetValue("FontSize", 1);
                regKey.SetValue("Format", 0);
                regKey.SetValue("GPSPowerMode", 0);
                regKey.SetValue("GPSPowerDownTO", 1);
                regKey.Close();

                // The same method creates this key and sets AutoFocus to 0.
                regKey = Registry.LocalMachine.CreateSubKey("Software\\Microsoft\\Pictures\\Camera\\OEM\\econ\\AutoFocus");
                regKey.SetValue("AutoFocus", 0);
                regKey.Close();

                // turn off camera flash setting
                regKey = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Pictures\\Camera\\USER");
                regKey.SetValue("Flash", 1); // 1=no flash
                regKey.SetValue("Resolution", 2); // 1=320x240, 2=640x480
                regKey.SetValue("FullScreen", 0); // view photos in a window
                regKey.Close();
            }
            catch (Exception e)
            {
                // When the device first starts GPSInitialized will fail as the path does not exist. This is OK as
                // it will be created when the GPS turns on
                MessageBox.Show(e.Message, "Setup Camera Geo Tagging");
            }
        }
        #endregion Camera

        #region win32
        /// <summary>
        /// Holds the native coredll.dll calls this class uses for restarting the device and setting
        /// file attributes.
        /// </summary>
        public static class win32
        {
            //this is the constant we need to send to specify we want to restart the device
            private const int POWER_STATE_RESET = 0x800000;

            /// <summary>
            /// Used to set the attributes in a FileInfo
            /// </summary>
            /// <param name="lpFileName"></param>
            /// <param name="dwFileAttributes"></param>
            /// <returns></returns>
            [System.Runtime.InteropServices.DllImport("coredll.dll")]
            public static extern bool SetFileAttributes(string lpFileName, FileAttributes dwFileAttributes);

            /// <summary>
            /// Used to restart the device
            /// </summary>
            /// <param name="psState"></param>
            /// <param name="StateFlags"></param>
            /// <param name="Options"></param>
            /// <returns></returns>
            [System.Runtime.InteropServices.DllImport("coredll.dll")]
            public static extern int SetSystemPowerState(char[] psState, int StateFlags, int Options);

            /// <summary>
            /// Just declares the enum that will be used for file attributes
            /// </summary>
            [Flags]
            public enum FileAttributes : uint
            {
                /// <summary>
                /// [Flags] lets members combine bitwise, e.g. Readonly | Hidden = 0x00000001 |
                /// 0x00000002 = 0x00000003. Inside win32 this name hides System.IO.FileAttributes,
                /// but code in the outer class still resolves to the System.IO type.
                /// </summary>
                Readonly = 0x00000001,
                Hidden = 0x00000002,
                System = 0x00000004,
                Directory = 0x00000010,
                Archive = 0x00000020,
                Device = 0x00000040,
                Normal = 0x00000080,
                Temporary = 0x00000100,
                SparseFile = 0x00000200,
                ReparsePoint = 0x00000400,
                Compressed = 0x00000800,
                Offline = 0x00001000,
                NotContentIndexed = 0x00002000,
                Encrypted = 0x00004000,
                Write_Through = 0x80000000,
                Overlapped = 0x40000000,
                NoBuffering = 0x20000000,
                RandomAccess = 0x10000000,
                SequentialScan = 0x08000000,
                DeleteOnClose = 0x04000000,
                BackupSemantics = 0x02000000,
                PosixSemantics = 0x01000000,
                OpenReparsePoint = 0x00200000,
                OpenNoRecall = 0x00100000,
                FirstPipeInstance = 0x00080000
            }

            /// <summary>
            /// This method is called to reset/restart the device
            /// </summary>
            public static void reboot()
            {
                // Passes no state name and only the reset flag, with options 0; the int result is
                // not examined.
                SetSystemPowerState(null, POWER_STATE_RESET, 0);
            }
        }
        #endregion win32
    }
}
