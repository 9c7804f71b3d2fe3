/*
 * Lets the user pick a saved report file from one of two folders: the default folder (Main page)
 * or the sent folder (Sent page). On load, both folders are read into sorted name lists, and
 * PageInx chooses which list fills the list box. The Back and Next menu items step PageInx, and
 * stepping past either page closes the form. Picking an entry builds a full path in
 * SelectFileName, or on the Sent page can wipe the sent folder, and then closes the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.ComponentModel.Design;

namespace DL5m
{
    public partial class FormVaultFiles : Form
    {
        /// <summary>
        /// Main is 0, so PageInx starts on Main without being set. Back from Main gives -1, and
        /// Next from Sent gives 2; both fall to the default case in ProcessPageInx.
        /// </summary>
        private enum PAGEinx
        {
            Main,
            Sent,
        }

        /// <summary>
        /// Hold file names with their four-character prefix removed, sorted in reverse text order.
        /// </summary>
        List<string> listMain = new List<string>();
        List<string> listSent = new List<string>();

        public FormVaultFiles()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Re-disables the input panel whenever its state changes, so it stays hidden. Setting
        /// false again raises no further change.
        /// </summary>
        private void inputPanel1_EnabledChanged(object sender, EventArgs e)
        {
            inputPanel1.Enabled = false;
        }

        private void SetupFormSettingText()
        {
            this.Text = FormDL5.GetDisplayText(74);

            menuItemBack.Text = FormDL5.GetDisplayText(8);
            menuItemNext.Text = FormDL5.GetDisplayText(9);
            // Called here so the title follows a language toggle as well as page changes.
            UpdateListTitle();
        }

        private void menuItemBack_Click(object sender, EventArgs e)
        {
            PageInx--;
            ProcessPageInx();
        }

        private void menuItemNext_Click(object sender, EventArgs e)
        {
            PageInx++;
            ProcessPageInx();
        }

        private void ExitForm()
        {
            inputPanel1.Enabled = false;
            this.Close();
        }

        /// <summary>
        /// Resets the selection state before anything can fire list events. The file names are read
        /// once per form instance.
        /// </summary>
        private void FormVaultFiles_Load(object sender, EventArgs e)
        {
            SelectedInx = -1;
            SelectFileName = "";
            bKeyDown = false;
            SetupFormSettingText();

            ReadFileNamesIntoList();
            ProcessPageInx();
        }

        /// <summary>
        /// Refreshes the title first, then fills the list for the current page.
        /// </summary>
        private void ProcessPageInx()
        {
            UpdateListTitle();
            switch(PageInx)
            {
                case PAGEinx.Main:
                    {
                        PopulateListBox(listMain, ref listBoxFiles, false);
                        break;
                    }
                case PAGEinx.Sent:
                    {
                        PopulateListBox(listSent,ref listBoxFiles,true);
                        break;
                    }
                default:
                    {
                        ExitForm();
                        break;
                    }

            }
        }

        /// <summary>
        /// Truncates listFileName in place to its first 2000 entries. For example, 2500 names lose
        /// the last 500. Because the lists are sorted, the names kept are those earliest in reverse
        /// text order. A later visit to the same page finds exactly 2000 and shows no message.
        /// </summary>
        private void PopulateListBox(List<String> listFileName, ref ListBox listbox, bool bAddDeleteAll)
        {
            int numAllowed = 2000; //prevent stack overflow crash.
            bool bOverFlow = false;
            if(listFileName.Count>numAllowed)
            {
                listFileName.RemoveRange(numAllowed, listFileName.Count - numAllowed);
                bOverFlow = true;
            }

            listbox.Items.Clear();
            if (listFileName.Count > 0)
            {
                foreach (String item in listFileName)
                    listbox.Items.Add(item);

                // The delete-all entry goes only on a non-empty Sent list, so ReportSelected can
                // treat the last index as that entry.
                if(bAddDeleteAll)
                    listbox.Items.Add(FormDL5.GetDisplayText(185)); //delete all
            }

            if(bOverFlow)
            {
                MessageBox.Show(FormDL5.GetDisplayText(189) + "\n\n" + FormDL5.GetDisplayText(190), FormDL5.GetDisplayText(178), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        private void linkLabelListTitle_Click(object sender, EventArgs e)
        {
            FormDL5.ToggleDisplayLanguage();
            SetupFormSettingText();
        }

        private void UpdateListTitle()
        {
            switch (PageInx)
            {
                case PAGEinx.Main:
                    {
                        linkLabelListTitle.Text = FormDL5.GetDisplayText(238);
                        break;
                    }
                case PAGEinx.Sent:
                    {
                        linkLabelListTitle.Text = FormDL5.GetDisplayText(240);
                        break;
                    }
                default:
                    {
                        break;
                    }

            }
        }

        private void ReadFileNamesIntoList()
        {
            Cursor.Current = Cursors.WaitCursor;
            // Lets the wait cursor show before the directory scans block the UI thread.
            Application.DoEvents();

            listMain.Clear();
            foreach (String item in Directory.GetFiles(FormDL5.strDefaultFolder, "*." + FormDL5.strReportFileExt))
            {
                // ReportSelected re-adds "DL5 " to rebuild the real file name.
                listMain.Add(Path.GetFileName(item).Substring(4));//remove "DL5 "
            }

            listMain = listMain.OrderByDescending(x => x).ToList();

            listSent.Clear();
            foreach (String item in Directory.GetFiles(FormDL5.strDataLoggerVaultSent, "*." + FormDL5.strReportFileExt))
            {
                listSent.Add(Path.GetFileName(item).Substring(4));//remove "DL5 "
            }

            listSent = listSent.OrderByDescending(x => x).ToList();

            Cursor.Current = Cursors.Default;
            Application.DoEvents();
        }

        /// <summary>
        /// Enter (key value 13) opens the current selection. Any other key clears bKeyDown, so a
        /// later tap opens immediately.
        /// </summary>
        private void listBoxFiles_KeyUp(object sender, KeyEventArgs e)
        {
            SelectedInx = listBoxFiles.SelectedIndex;

            if (SelectedInx > -1)
            {
                if (e.KeyValue == 13)
                    ReportSelected();
                else
                    bKeyDown = false;
            }
        }

        /// <summary>
        /// Leaves SelectFileName empty unless a file entry was chosen. The form closes in every
        /// case, so the outcome is only seen through SelectFileName and SelectedInx.
        /// </summary>
        private void ReportSelected()
        {
            SelectFileName = "";
            if (SelectedInx>-1 && listBoxFiles.Items.Count>0)
            {
                String filename = "DL5 " + listBoxFiles.SelectedItem;
                if (PageInx == PAGEinx.Main)
                {
                    SelectFileName = Path.Combine(FormDL5.strDefaultFolder, filename); // preparation folder
                }
                else if (PageInx == PAGEinx.Sent)
                {
                    // Only the Sent page has the extra entry, so this index test is not needed on
                    // Main.
                    if (SelectedInx == listBoxFiles.Items.Count-1) //last one:DeleteAll
                    {
                        DeleteAllfiles();
                    }
                    else
                        SelectFileName = Path.Combine(FormDL5.strDataLoggerVaultSent, filename);
                }
            }
            listBoxFiles.Dispose();
            this.Close();
        }

        /// <summary>
        /// Two Yes/No prompts must both be answered Yes, and each defaults to No. The sent folder
        /// is deleted recursively and recreated empty. An IOException is reported to the user, and
        /// the form still closes.
        /// </summary>
        private void DeleteAllfiles()
        {
            if (DialogResult.Yes == MessageBox.Show(FormDL5.GetDisplayText(186), FormDL5.GetDisplayText(113), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
            {
                if (DialogResult.Yes == MessageBox.Show(FormDL5.GetDisplayText(187), FormDL5.GetDisplayText(180), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2))
                {
                    try
                    {
                        Directory.Delete(FormDL5.strDataLoggerVaultSent, true);
                        Directory.CreateDirectory(FormDL5.strDataLoggerVaultSent);
                    }
                    catch (IOException ioe)
                    {
                        MessageBox.Show(ioe.Message, FormDL5.GetDisplayText(185));
                    }
                }
            }
            this.Close();
        }

        /// <summary>
        /// Selection changes caused by arrow keys are ignored while bKeyDown is set. A stylus tap,
        /// with no key pressed, opens the report at once.
        /// </summary>
        private void listBoxFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectedInx = listBoxFiles.SelectedIndex;

            if (SelectedInx > -1)
            {
                if (bKeyDown)
                    return;

                ReportSelected();
            }
        }

        /// <summary>
        /// Set before the selection change that the key causes, which makes SelectedIndexChanged
        /// skip it.
        /// </summary>
        private void listBoxFiles_KeyDown(object sender, KeyEventArgs e)
        {
            bKeyDown = true;
        }

        /// <summary>
        /// Set to -1 on load and updated from list events. Public, together with SelectFileName, so
        /// the result is still there after the form closes.
        /// </summary>
        public int SelectedInx;
        bool bKeyDown;
        public string SelectFileName;

        private PAGEinx PageInx;

        /// <summary>
        /// Reapplies full-screen mode with the start icon hidden on every activation.
        /// </summary>
        private void FormVaultFiles_Activated(object sender, EventArgs e)
        {
            SHapi.SHFullScreen(this.Handle, SHapi.SHFS_HIDESTARTICON);
        }
    }
}
