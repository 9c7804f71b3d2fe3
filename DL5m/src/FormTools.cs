/*
 * Runs a Windows CE tools screen that offers a software update, copying report files to the first
 * storage card, a device reset, a browser window and help text, all labelled through
 * FormDL5.GetDisplayText. The update and copy choices do not run inside their click handlers: each
 * click hides the instructions, disables both menus, stores the choice in SelectionInx and starts
 * timerTools. The next tick stops the timer and runs the stored job. Copy progress appears in
 * labelStatus and progressBarDownload, which are repainted by hand because the copy loop runs on
 * the UI thread. Clicking the title link switches the display language and reapplies every
 * caption.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace DL5m
{
    /// <summary>
    /// Tools form; bNewSetupFile is the only state it exposes once a job has run.
    /// </summary>
    public class FormTools : Form
    {
        /// <summary>
        /// Owns the InputPanel created in InitializeComponent, so Dispose releases it through this
        /// container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItemSelections;
        private System.Windows.Forms.MenuItem menuItemCancel;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanelTools;
        private System.Windows.Forms.MenuItem menuItemUpdateSoftware;
        private System.Windows.Forms.MenuItem menuItemCopyReportFiles;
        private System.Windows.Forms.ProgressBar progressBarDownload;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Timer timerTools;
        private System.Windows.Forms.MenuItem menuItemResetComputer;
        private System.Windows.Forms.TextBox textBoxInstructions;
        private System.Windows.Forms.MenuItem menuItemHelp;
        private System.Windows.Forms.LinkLabel linkLabelTitle;
        private System.Windows.Forms.MenuItem menuItemIE;

        /// <summary>
        /// Disposes the component container only on an explicit dispose, then lets the base Form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menus and controls; the progress bar starts hidden with range 1..200, which
        /// CopyFilesToExtDrive replaces before each copy.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemSelections = new System.Windows.Forms.MenuItem();
            this.menuItemUpdateSoftware = new System.Windows.Forms.MenuItem();
            this.menuItemCopyReportFiles = new System.Windows.Forms.MenuItem();
            this.menuItemResetComputer = new System.Windows.Forms.MenuItem();
            this.menuItemHelp = new System.Windows.Forms.MenuItem();
            this.menuItemCancel = new System.Windows.Forms.MenuItem();
            this.inputPanelTools = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.progressBarDownload = new System.Windows.Forms.ProgressBar();
            this.labelStatus = new System.Windows.Forms.Label();
            this.timerTools = new System.Windows.Forms.Timer();
            this.textBoxInstructions = new System.Windows.Forms.TextBox();
            this.linkLabelTitle = new System.Windows.Forms.LinkLabel();
            this.menuItemIE = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItemSelections);
            this.mainMenu1.MenuItems.Add(this.menuItemCancel);
            // 
            // menuItemSelections
            // 
            this.menuItemSelections.MenuItems.Add(this.menuItemUpdateSoftware);
            this.menuItemSelections.MenuItems.Add(this.menuItemCopyReportFiles);
            this.menuItemSelections.MenuItems.Add(this.menuItemResetComputer);
            this.menuItemSelections.MenuItems.Add(this.menuItemIE);
            this.menuItemSelections.MenuItems.Add(this.menuItemHelp);
            this.menuItemSelections.Text = "Selections";
            // 
            // menuItemUpdateSoftware
            // 
            this.menuItemUpdateSoftware.Text = "Update Software";
            this.menuItemUpdateSoftware.Click += new System.EventHandler(this.menuItemUpdateSoftware_Click);
            // 
            // menuItemCopyReportFiles
            // 
            this.menuItemCopyReportFiles.Text = "Copy Report Files";
            this.menuItemCopyReportFiles.Click += new System.EventHandler(this.menuItemCopyReportFiles_Click);
            // 
            // menuItemResetComputer
            // 
            this.menuItemResetComputer.Text = "Reset Computer";
            this.menuItemResetComputer.Click += new System.EventHandler(this.menuItemResetComputer_Click);
            // 
            // menuItemHelp
            // 
            this.menuItemHelp.Text = "Help";
            this.menuItemHelp.Click += new System.EventHandler(this.menuItemHelp_Click);
            // 
            // menuItemCancel
            // 
            this.menuItemCancel.Text = "Cancel";
            this.menuItemCancel.Click += new System.EventHandler(this.menuItemCancel_Click);
            // 
            // progressBarDownload
            // 
            this.progressBarDownload.Location = new System.Drawing.Point(14, 151);
            this.progressBarDownload.Maximum = 200;
            this.progressBarDownload.Minimum = 1;
            this.progressBarDownload.Name = "progressBarDownload";
            this.progressBarDownload.Size = new System.Drawing.Size(212, 20);
            this.progressBarDownload.Value = 1;
            this.progressBarDownload.Visible = false;
            // 
            // labelStatus
            // 
            this.labelStatus.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelStatus.Location = new System.Drawing.Point(3, 97);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(234, 51);
            this.labelStatus.Text = "Status";
            this.labelStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // timerTools
            // 
            this.timerTools.Tick += new System.EventHandler(this.timerTools_Tick);
            // 
            // textBoxInstructions
            // 
            this.textBoxInstructions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxInstructions.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.textBoxInstructions.Location = new System.Drawing.Point(4, 24);
            this.textBoxInstructions.Multiline = true;
            this.textBoxInstructions.Name = "textBoxInstructions";
            this.textBoxInstructions.ReadOnly = true;
            this.textBoxInstructions.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxInstructions.Size = new System.Drawing.Size(233, 241);
            this.textBoxInstructions.TabIndex = 2;
            this.textBoxInstructions.Text = "Instructions";
            // 
            // linkLabelTitle
            // 
            this.linkLabelTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.linkLabelTitle.ForeColor = System.Drawing.Color.Black;
            this.linkLabelTitle.Location = new System.Drawing.Point(4, 2);
            this.linkLabelTitle.Name = "linkLabelTitle";
            this.linkLabelTitle.Size = new System.Drawing.Size(233, 20);
            this.linkLabelTitle.TabIndex = 3;
            this.linkLabelTitle.Text = "Selections";
            this.linkLabelTitle.Click += new System.EventHandler(this.linkLabelTitle_Click);
            // 
            // menuItemIE
            // 
            this.menuItemIE.Text = "Internet Explorer";
            this.menuItemIE.Click += new System.EventHandler(this.menuItemIE_Click);
            // 
            // FormTools
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.linkLabelTitle);
            this.Controls.Add(this.progressBarDownload);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.textBoxInstructions);
            this.Menu = this.mainMenu1;
            this.Name = "FormTools";
            this.Text = "Tools";
            this.Load += new System.EventHandler(this.FormTools_Load);
            this.Activated += new System.EventHandler(this.FormTools_Activated);
            this.ResumeLayout(false);
        }

        public FormTools()
        {
            InitializeComponent();
        }

        #region DLL imports
        /// <summary>
        /// P/Invoke wrappers into coredll.dll, the Windows CE system library.
        /// </summary>
        public static class win32
        {
            // http://msdn.microsoft.com/en-us/library/cc429313.aspx
            [DllImport("coredll.dll", SetLastError = true)]
            public static extern bool SetFileAttributes(
              string lpFileName,
              FileAttributes dwFileAttributes);

            // http://msdn.microsoft.com/en-us/library/cc429523.aspx
            [DllImport("coredll.dll", SetLastError = true)]
            public static extern int SetSystemPowerState(
               char[] psState,
               int StateFlags,
               int Options);

            /// <summary>
            /// Flag for SetSystemPowerState that requests a reset.
            /// </summary>
            private const int POWER_STATE_RESET = 0x00800000;

            /// <summary>
            /// Passes a null state name, so the reset flag alone selects the power state; the
            /// return value is ignored.
            /// </summary>
            public static void reboot()
            {
                SetSystemPowerState(null, POWER_STATE_RESET, 0);
            }

            /// <summary>
            /// Win32 attribute bits for SetFileAttributes; being nested in win32, this enum is not
            /// what the unqualified FileAttributes in GetStorageCardNames refers to.
            /// </summary>
            [FlagsAttribute]
            public enum FileAttributes : uint
            {
                Readonly            = 0x00000001,
                Hidden              = 0x00000002,
                System              = 0x00000004,
                Directory           = 0x00000010,
                Archive             = 0x00000020,
                Device              = 0x00000040,
                Normal              = 0x00000080,
                Temporary           = 0x00000100,
                SparseFile          = 0x00000200,
                ReparsePoint        = 0x00000400,
                Compressed          = 0x00000800,
                Offline             = 0x00001000,
                NotContentIndexed   = 0x00002000,
                Encrypted           = 0x00004000,
                Write_Through       = 0x80000000,
                Overlapped          = 0x40000000,
                NoBuffering         = 0x20000000,
                RandomAccess        = 0x10000000,
                SequentialScan      = 0x08000000,
                DeleteOnClose       = 0x04000000,
                BackupSemantics     = 0x02000000,
                PosixSemantics      = 0x01000000,
                OpenReparsePoint    = 0x00200000,
                OpenNoRecall        = 0x00100000,
                FirstPipeInstance   = 0x00080000
            }
        }
        #endregion  //  DLL impors

        //
        // Variables
        //
        private int SelectionInx;
        /// <summary>
        /// Set to true only when the update dialog reports a new setup file, right before this form
        /// closes; cleared on each Load.
        /// </summary>
        public bool bNewSetupFile;


        //
        // Form Events
        //

        private void FormTools_Load(object sender, EventArgs e)
        {
            // Clears any earlier selection so a stray timer tick does nothing (the default case).
            SelectionInx = 0;
            SetupFormSettingText();
            labelStatus.Text = "";
            ShowInstructions();
            bNewSetupFile = false;
        }


        //
        // Create Form Settings according to Selected Language
        //

        private void SetupFormSettingText()
        {
            // Each caption is fetched again on every call, so calling this after a language toggle
            // relabels the whole form.
            this.Text = FormDL5.GetDisplayText((int)FormDL5.Dtext.tools);
            menuItemCancel.Text = FormDL5.GetDisplayText((int)FormDL5.Dtext.cancel);
            menuItemSelections.Text = FormDL5.GetDisplayText((int)FormDL5.Dtext.selections);
            menuItemUpdateSoftware.Text = FormDL5.GetDisplayText((int)FormDL5.Dtext.updateSoftware);
            menuItemCopyReportFiles.Text = FormDL5.GetDisplayText((int)FormDL5.Dtext.copyReportFiles);
            menuItemResetComputer.Text = FormDL5.GetDisplayText((int)FormDL5.Dtext.resetComputer);
            menuItemHelp.Text = FormDL5.GetDisplayText((int)FormDL5.Dtext.help);
            SetupInstructionsText();
        }


        //
        // Cancel
        //

        private void menuItemCancel_Click(object sender, EventArgs e)
        {
            ExitForm();
        }

        //
        // Exit Form
        //

        private void ExitForm()
        {
            // Turns off the soft input panel before closing so it is not left open over the next
            // screen.
            inputPanelTools.Enabled = false;
            this.Close();
        }


        //
        // Copy Report Files
        //

        private void menuItemCopyReportFiles_Click(object sender, EventArgs e)
        {
            // Only prepares the screen; the copy itself runs from timerTools_Tick.
            HideInstructions();
            progressBarDownload.Visible = false;
            inputPanelTools.Enabled = false;
            labelStatus.Visible = true;
            HideCancelAndSelections((int)SelectionIndex.CopyReportFiles);
        }

        /// <summary>
        /// Uses only the first storage card found. For a card folder "SD", reports are copied into
        /// "\SD\Joint Reports" and then the Sent subfolder into "\SD\Joint Reports\Sent".
        /// </summary>
        private void CopyReportFiles()
        {
            string[] CardNames = GetStorageCardNames();

            if (CardNames.Length > 0)
            {
                string strJointReports = "Joint Reports";
                string strSent = "Sent";
                string strExternalDir = System.IO.Path.Combine("\\" + CardNames[0], strJointReports);
                string strPath = System.IO.Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), strJointReports);
                
                //  Files
                CopyFilesToExtDrive(strPath, strExternalDir);
                //  Sent directory
                strExternalDir = System.IO.Path.Combine(strExternalDir, strSent);
                strPath = System.IO.Path.Combine(strPath, strSent);
                CopyFilesToExtDrive(strPath, strExternalDir);
            }
            else
            {
                MessageBox.Show(FormDL5.GetDisplayText((int)FormDL5.Dtext.cannotFindStorageCard));
            }

            // Re-enables both menus whatever the outcome; the status text stays on screen until
            // Help is chosen.
            menuItemCancel.Enabled = menuItemSelections.Enabled = true;
        }

        /// <summary>
        /// Copies every file (not subfolders) from strSource into strExt, overwriting existing
        /// files, and reports progress per file.
        /// </summary>
        private void CopyFilesToExtDrive(string strSource, string strExt)
        {
            if (Directory.Exists(strSource))
            {
                if (!Directory.Exists(strExt))
                {
                    try
                    {
                        Directory.CreateDirectory(strExt);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(FormDL5.GetDisplayText((int)FormDL5.Dtext.cannotCreateDir), ex.Message);
                    }
                }

                string[] Files = Directory.GetFiles(strSource);
                if (Files.Length > 0)
                {
                    int i = 1;
                    // Progress range is sized to the file count. With 5 files, UpdateProgressBar
                    // moves Value 1→2→3→4; at the fourth file Value 4 is not below Maximum−1, so
                    // Maximum grows by 5/5 to 6, and the fifth file moves Value to 5.
                    progressBarDownload.Maximum = Files.Length;
                    progressBarDownload.Value = 1;
                    progressBarDownload.Visible = true;
                    // With one file, the normal range 1..1 is replaced by 2..2, so the bar shows
                    // full; growth adds 2/5 = 0, so it stays full.
                    if (Files.Length == 1)
                    {
                        progressBarDownload.Maximum = 2;
                        progressBarDownload.Value = 2;
                    }

                    foreach (string strFile in Files)
                    {
                        string strMessage = FormDL5.GetDisplayText((int)FormDL5.Dtext.copyingFile) + i++.ToString();
                        UpdateStatusText(strMessage);
                        UpdateProgressBar();
                        string strShortFileName = System.IO.Path.GetFileName(strFile);
                        string strDestFile = System.IO.Path.Combine(strExt, strShortFileName);
                        try
                        {
                            System.IO.File.Copy(strFile, strDestFile, true);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(FormDL5.GetDisplayText((int)FormDL5.Dtext.unableToCopy) + strFile, ex.Message);
                            // Stops at the first failed file; the remaining files and the done
                            // message are skipped, but CopyReportFiles still goes on to the Sent
                            // folder.
                            return;
                        }
                    }
                    string strDone = FormDL5.GetDisplayText((int)FormDL5.Dtext.filesCopied) + "\"" + strExt + "\".";
                    UpdateStatusText(strDone);

                }
                else
                    UpdateStatusText(FormDL5.GetDisplayText((int)FormDL5.Dtext.noFilesToCopy));
            }
            else
                MessageBox.Show(FormDL5.GetDisplayText((int)FormDL5.Dtext.cannotFindFile));
        }

        /// <summary>
        /// Lists root folders that carry both the Directory and Temporary attributes, which is how
        /// Windows CE presents mounted storage cards; returns an empty array when none exist.
        /// </summary>
        public static string[] GetStorageCardNames()
        {
            ArrayList cardNames = new ArrayList();

            // Create a Rootdirectory object
            DirectoryInfo di = new DirectoryInfo("\\");

            // Iterate through directories and add the names
            // of storage cards
            foreach (DirectoryInfo dir in di.GetDirectories())
            {
                // if this is a storage card
                if (((dir.Attributes & FileAttributes.Directory) == FileAttributes.Directory) &&
                    ((dir.Attributes & FileAttributes.Temporary) == FileAttributes.Temporary))
                {
                    cardNames.Add(dir.Name);
                }
            }
            // Passing the String type makes ToArray return a string[], so the cast succeeds.
            return (string[])cardNames.ToArray(Type.GetType("System.String"));
        }

        
        //
        // Update Software
        //

        private void menuItemUpdateSoftware_Click(object sender, EventArgs e)
        {
            // Checks connectivity first; with no network nothing is hidden or disabled.
            if (FormDL5.OKtoConnectToNetwork())
            {
                HideInstructions();
                inputPanelTools.Enabled = false;
                progressBarDownload.Visible = false;
                labelStatus.Visible = true;
                HideCancelAndSelections((int)SelectionIndex.UpdareSoftware);
            }
            else
            {
                MessageBox.Show(FormDL5.GetDisplayText((int)FormDL5.Dtext.noConnection));
            }
        }

        //
        // Status updates 
        //
        private void UpdateProgressBar()
        {
            // Advances the bar one step; near the end it enlarges Maximum by a fifth instead, so
            // the bar keeps moving without ever filling.
            if (progressBarDownload.Value < progressBarDownload.Maximum - 1)
                progressBarDownload.Value++;
            else
                progressBarDownload.Maximum += progressBarDownload.Maximum / 5;

            // Forces an immediate repaint, since the copy loop blocks the message loop.
            this.Update();
        }

        private void UpdateStatusText(string strStatus)
        {
            labelStatus.Text = strStatus;
            this.Update();
        }

        /// <summary>
        /// Disables both menus so no second job can be queued, records which job to run, and lets
        /// the timer start it.
        /// </summary>
        private void HideCancelAndSelections(int Inx)
        {
            menuItemCancel.Enabled = menuItemSelections.Enabled = false;
            SelectionInx = Inx;
            timerTools.Enabled = true;
        }

        private void timerTools_Tick(object sender, EventArgs e)
        {
            // Stops the timer first so the selected job runs exactly once per click.
            timerTools.Enabled = false;
            switch (this.SelectionInx)
            {
                case (int)SelectionIndex.UpdareSoftware:
                    FormUpdateSoftware fus = new FormUpdateSoftware();
                    fus.bCloseFormIfNoUpdate = false;
                    fus.ShowDialog();
                    // A new setup file closes the tools form; otherwise the menus and instructions
                    // return for another choice.
                    if (fus.bNewSetupFile)
                    {
                        bNewSetupFile = true;
                        ExitForm();
                    }
                    else
                    {
                        menuItemCancel.Enabled = menuItemSelections.Enabled = true;
                        ShowInstructions();
                    }
                    // Disposed only after its bNewSetupFile flag has been read.
                    fus.Dispose();
                    break;
                case (int)SelectionIndex.CopyReportFiles:
                    CopyReportFiles();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Asks before resetting; the No button is the default, so confirming needs a deliberate
        /// tap.
        /// </summary>
        private void menuItemResetComputer_Click(object sender, EventArgs e)
        {
            HideInstructions();
            DialogResult dr = MessageBox.Show(
                FormDL5.GetDisplayText((int)FormDL5.Dtext.resetNow),
                FormDL5.GetDisplayText((int)FormDL5.Dtext.resetComputer1),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2);
            if (dr == DialogResult.Yes)
                win32.reboot();
            else
                ShowInstructions();
        }

        /// <summary>
        /// Title and instructions are built from five display strings, with blank lines separating
        /// the groups.
        /// </summary>
        private void SetupInstructionsText()
        {
            linkLabelTitle.Text = FormDL5.GetDisplayText((int)FormDL5.Dtext.selections) + ":";
            textBoxInstructions.Text = FormDL5.GetDisplayText((int)FormDL5.Dtext.t1) + "\r\n" +
            FormDL5.GetDisplayText((int)FormDL5.Dtext.t2) + "\r\n" +
            "\r\n" +
            FormDL5.GetDisplayText((int)FormDL5.Dtext.t3) + "\r\n" +
            FormDL5.GetDisplayText((int)FormDL5.Dtext.t4) + "\r\n" +
            "\r\n" +
            FormDL5.GetDisplayText((int)FormDL5.Dtext.t5);
        }

        //
        //  Instructions on/off
        //
        private void HideInstructions()
        {
            // Also hides the status label; each caller that needs it shows it again afterwards.
            textBoxInstructions.Visible = false;
            labelStatus.Visible = false;
        }

        private void ShowInstructions()
        {
            // Hides status and progress so a finished job's output is cleared.
            labelStatus.Visible = false;
            progressBarDownload.Visible = false;
            textBoxInstructions.Visible = true;
        }

        //
        // Show Instructions
        //
        private void menuItemHelp_Click(object sender, EventArgs e)
        {
            ShowInstructions();
        }

        //
        //  Display Language
        //
        private void linkLabelTitle_Click(object sender, EventArgs e)
        {
            // Switches the language first so that SetupFormSettingText reads the new strings.
            FormDL5.ToggleDisplayLanguage();
            SetupFormSettingText();
        }

        private void FormTools_Activated(object sender, EventArgs e)
        {
            // Reapplied on every activation so the input-panel button and taskbar are shown when
            // the form returns to the front.
            SHapi.SHFullScreen(this.Handle, SHapi.SHFS_SHOWSIPBUTTON | SHapi.SHFS_SHOWTASKBAR);
        }

        private void menuItemIE_Click(object sender, EventArgs e)
        {
            // The browser form opens modally and is disposed once it closes; it needs the same
            // network check as the update.
            if (FormDL5.OKtoConnectToNetwork())
            {
                FormIE f = new FormIE();
                f.ShowDialog();
                f.Dispose();
            }
            else
            {
                MessageBox.Show(FormDL5.GetDisplayText((int)FormDL5.Dtext.noConnection));
            }
        }
        
    }
}
