/*
 * Does all its work in Load and closes itself from there, so the caller sets strReportFolder
 * before showing the form and reads strFileName after it returns. Load collects the *.dl5 files in
 * that folder, drops the first four characters of each name and sorts the rest in descending
 * order. It keeps at most 2000 entries and appends a delete-all entry as the last choice, then
 * shows the list in FormTouchList. Picking a file rebuilds its full path into strFileName. Picking
 * the last entry runs DeleteAllfiles. In every other case strFileName stays empty.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Linq;  // Used to obtain list of names of ordered file dates

namespace DL5m
{
    public partial class FormOpenFileDlg : Form
    {
        // Returned from the user selected a file to open:
        public string strReportFolder;  // Path and folder desired for data files.
        public string strFileName;

        public FormOpenFileDlg() {
            InitializeComponent();
            strReportFolder = "";
        }

        private void FormOpenFileDlg_Load(object sender, EventArgs e) {
            Text = FormDL5.GetDisplayText(106);   // File Open...

            // Initialize and assume BACK button is clicked.  This is set to file selected upon control exit.
            strFileName = "";

            if(strReportFolder != "") {
                Cursor.Current = Cursors.WaitCursor;

                List<string> lstAlphaSortedFiles = new List<string>();

                lstAlphaSortedFiles.Clear();

                foreach(string fnFile in Directory.GetFiles(strReportFolder, "*." + "dl5")) {
                    // The four characters cut here are restored as "DL5 " when the path is
                    // rebuilt, so the cut and that prefix must stay in step; for example "DL5
                    // A.dl5" is listed as "A.dl5".
                    lstAlphaSortedFiles.Add(Path.GetFileName(fnFile).Substring(4));
                }

                // Sort in reverse order by date (as ISO-8601)
                lstAlphaSortedFiles = lstAlphaSortedFiles.OrderByDescending(x => x).ToList();

                const int iMaxFileCountForList = 2000;
                bool bListTruncated = false;

                if(lstAlphaSortedFiles.Count > iMaxFileCountForList) {
                    // After the descending sort the kept entries are the first ones; for example,
                    // with 2500 files RemoveRange(2000, 500) keeps entries 0 to 1999.
                    lstAlphaSortedFiles.RemoveRange(iMaxFileCountForList, lstAlphaSortedFiles.Count - iMaxFileCountForList);
                    bListTruncated = true;
                }

                // Add under-line text as last choice to delete files:
                lstAlphaSortedFiles.Add(FormDL5.GetDisplayText(185));

                // More than one entry means at least one file besides the delete entry; with no
                // files only that entry is present and the count is 1.
                if(lstAlphaSortedFiles.Count > 1) {
                    // Set '-1' if no item has been selected
                    int iCurInx = -1;
                    FormTouchList formTouchList = new FormTouchList();

                    // Setup the file list.  Note that if there was no previous selection (path is empty), a -1 is used to indicate no
                    //          selection should be made in the list.
                    formTouchList.SetupTouchList(FormDL5.GetDisplayText(106), lstAlphaSortedFiles, iCurInx);

                    // The truncation warning appears before the list opens, while the wait cursor
                    // is still set.
                    if(bListTruncated) {
                        MessageBox.Show(FormDL5.GetDisplayText(189) + "\n\n" + FormDL5.GetDisplayText(190), FormDL5.GetDisplayText(178), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    }

                    Cursor.Current = Cursors.Default;

                    formTouchList.ShowDialog();

                    // Returns file selected, or if it is the last item, this is a request to erase the list:
                    if(formTouchList.SelectedInx == lstAlphaSortedFiles.Count - 1) {
                        // The delete entry is always last; for example, with 3 files indexes 0 to
                        // 2 are files and 3 is delete. Because -1 is checked next, cancelling the
                        // list leaves strFileName empty.
                        DeleteAllfiles();
                    }
                    else if(formTouchList.SelectedInx != -1) {
                        // Return the selection to the calling form:
                        strFileName = strReportFolder + "\\" + "DL5" + " " + lstAlphaSortedFiles[formTouchList.SelectedInx];
                    }
                    // Disposed only after SelectedInx has been read.
                    formTouchList.Dispose();
                }
                else {
                    Cursor.Current = Cursors.Default;

                    MessageBox.Show(FormDL5.GetDisplayText(188), FormDL5.GetDisplayText(106));
                }
                Close();
            }
        }
        /// <summary>
        /// Asks two Yes/No questions, both defaulting to No; only a Yes to each runs a recursive
        /// Directory.Delete, which removes the whole folder and everything in it, not just .dl5
        /// files. IOException messages are shown to the user, and strFileName stays empty either
        /// way.
        /// </summary>
        private void DeleteAllfiles() {
            if(MessageBox.Show(FormDL5.GetDisplayText(186), FormDL5.GetDisplayText(113), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {

                if(MessageBox.Show(FormDL5.GetDisplayText(187), FormDL5.GetDisplayText(180), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {

                    try {
                        Directory.Delete(strReportFolder, true);
                    }
                    catch(IOException Excpt) {
                        // Directory "Dl5" does not exist or cannot be deleted or invalid route, this is okay, since we are just clearing it out:
                        MessageBox.Show(Excpt.Message, FormDL5.GetDisplayText(185));
                    }
                }
            }
            Close();
        }

        /// <summary>
        /// Same as in FormReadyToLog: runs on every activation of this form.
        /// </summary>
        private void FormOpenFileDlg_Activated(object sender, EventArgs e) {
            // Hide the Start icon.  This is necessary since the main menu is being overriden.
            //          This may not be necessary on all devices.
            SHapi.SHFullScreen(this.Handle, SHapi.SHFS_HIDESTARTICON);
        }
    }
}
