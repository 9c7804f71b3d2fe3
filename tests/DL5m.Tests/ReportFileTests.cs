// Issue 5, saved joint reports: the report file that ReportFile.WriteToFile writes reads back whole,
// FormVaultFiles lists the saved ones, and FormAppendNotes rewrites the file (taking it out of Sent);
// a damaged file is refused, and a photo that can't be read leaves its slot empty.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DL5m;
using Xunit;

namespace DL5m.Tests
{
    /// <summary>
    /// Shares the collection with the protocol tests because both change FormDL5 statics; xUnit
    /// runs the tests of one collection one at a time.
    /// </summary>
    [Collection("FormDL5 statics")]
    public class ReportFileTests : IDisposable
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// A new folder for each test instance, named by the 32 hex digits of a new GUID, so tests
        /// never see one another's reports.
        /// </summary>
        readonly string strFolder = Path.Combine(Path.GetTempPath(), "reports-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The program's default and Sent folders both point into the temporary folder; Sent must
        /// exist before Write moves a sent report into it.
        /// </summary>
        public ReportFileTests()
        {
            FormDL5.strDefaultFolder = strFolder;
            FormDL5.strDataLoggerVaultSent = Path.Combine(strFolder, "Sent");
            Directory.CreateDirectory(FormDL5.strDataLoggerVaultSent);
        }

        /// <summary>
        /// RemoveImageFiles takes away the photo files that tests wrote through
        /// GetPhotoFullPathName, then the folder is deleted with everything in it.
        /// </summary>
        public void Dispose()
        {
            FormDL5.RemoveImageFiles();
            Directory.Delete(strFolder, true);
        }

        // Writes a report through WriteToFile; a sent one is then moved to Sent as FormSendToVault does
        void Write(string strName, string strNotes, bool bSent)
        {
            // JointReport is static and shared, so it is reset first, or fields from an earlier
            // test would be written too.
            FormDL5.JointReport.InitReportFileData();
            FormDL5.JointReport.strDataVersion = FormDL5.strDataFileVerNum;
            FormDL5.JointReport.strNotes = strNotes;
            // WriteToFile writes to the static strReportFileName, and tests read that same name
            // back after Write to find the file.
            ReportFile.strReportFileName = Path.Combine(strFolder, strName);
            FormDL5.JointReport.WriteToFile();
            if (bSent)
            {
                File.Move(ReportFile.strReportFileName, Path.Combine(FormDL5.strDataLoggerVaultSent, strName));
            }
        }

        [Fact]
        public void WrittenReportReadsBackEveryFieldAndPhoto()
        {
            ReportFile written = FormDL5.JointReport;
            // Collects every public instance field the file is expected to store, leaving out
            // those ending in TimeInSeconds and the five listed by name.
            FieldInfo[] stored = typeof(ReportFile).GetFields(BindingFlags.Instance | BindingFlags.Public)
                .Where(f => !f.Name.EndsWith("TimeInSeconds") && !new[] { "MaxSpecTime", "DataVersionNum", "NumPicsInReport", "bSpecRangesAvailable", "bUserShowSpecRanges" }.Contains(f.Name)).ToArray();
            short n = 1;
            // Strings get their field name plus CR LF and two non-ASCII characters, so line breaks
            // and wide characters must survive. Other fields get 1, 2, 3 and on, converted to
            // their type, so a swap of two fields shows. ArrayLists are filled below.
            foreach (FieldInfo f in stored)
            {
                if (f.FieldType == typeof(string)) f.SetValue(written, f.Name + "\r\n\u00e9\u4e2d");
                else if (f.FieldType != typeof(ArrayList)) f.SetValue(written, Convert.ChangeType(n++, f.FieldType));
            }
            written.strDataVersion = "DL5-003";
            written.aListTimeMS.AddRange(new[] { 0, 200, 400 });
            written.aListPressurePSI.AddRange(new short[] { 0, 150, -1 });
            // Starts with the JPEG start marker FF D8 but is not a full picture; the round trip
            // must keep its bytes exactly.
            byte[] photo = { 0xFF, 0xD8, 1, 2, 3 };
            File.WriteAllBytes(FormDL5.GetPhotoFullPathName(1), photo);
            ReportFile.strReportFileName = Path.Combine(strFolder, "DL5 all.DL5");
            written.WriteToFile();

            byte[] file = File.ReadAllBytes(ReportFile.strReportFileName);
            // ToChar reads two bytes as one UTF-16 character. The first character of "DL5-003"
            // sits at offset 4, and the first of strSoftwareVersion at 4 + 14 + 4, which fits four
            // bytes before each string and two bytes for each of the seven characters; that second
            // character is stored bitwise inverted.
            Assert.Equal('D', BitConverter.ToChar(file, 4));                                           // data version plain
            Assert.Equal((char)~written.strSoftwareVersion[0], BitConverter.ToChar(file, 4 + 14 + 4)); // the rest inverted
            // The photo file is deleted before the read, so the one found afterward can only have
            // come out of the report.
            File.Delete(FormDL5.GetPhotoFullPathName(1));
            ReportFile read = new ReportFile();
            Assert.True(read.ReadFromFile(ReportFile.strReportFileName));
            foreach (FieldInfo f in stored)
            {
                // ArrayLists are compared element by element, and a failure names the field.
                Assert.True(f.FieldType == typeof(ArrayList) ? ((ArrayList)f.GetValue(written)).Cast<object>().SequenceEqual(((ArrayList)f.GetValue(read)).Cast<object>())
                    : f.GetValue(written).Equals(f.GetValue(read)), f.Name);
            }
            Assert.Equal(1, read.NumPicsInReport);
            Assert.Equal(photo, File.ReadAllBytes(FormDL5.GetPhotoFullPathName(1)));
        }

        [Fact]
        public void TruncatedReportIsNotRead()
        {
            Write("DL5 cut.DL5", new string('n', 400), false);
            using (FileStream fs = new FileStream(ReportFile.strReportFileName, FileMode.Open))
            {
                // Keeps half the file's length, cutting off its second half.
                fs.SetLength(fs.Length / 2);
            }
            ReportFile read = new ReportFile();
            bool bRead = true;
            // The list that StartupTests.ClosingMessageBoxes returns must not be empty, and the
            // read must fail.
            Assert.NotEmpty(StartupTests.ClosingMessageBoxes(() => bRead = read.ReadFromFile(ReportFile.strReportFileName)));
            Assert.False(bRead);
        }

        [Fact]
        public void PhotoThatCannotBeOpenedLeavesItsSlotEmpty()
        {
            byte[] photo = { 0xFF, 0xD8, 4, 5 };
            // Slot 1 holds a one-byte file opened below with FileShare.None, so WriteToFile can't
            // read it while that stream is open.
            File.WriteAllBytes(FormDL5.GetPhotoFullPathName(1), new byte[] { 1 });
            File.WriteAllBytes(FormDL5.GetPhotoFullPathName(2), photo);
            using (new FileStream(FormDL5.GetPhotoFullPathName(1), FileMode.Open, FileAccess.ReadWrite, FileShare.None))   // held by another program
            {
                // Writing must show exactly one message box, the one for the photo, and the report
                // is still saved, as the read below shows.
                Assert.Equal(new[] { "Writing photo to file" }, StartupTests.ClosingMessageBoxes(() => Write("DL5 photo.DL5", "notes", false)));
            }
            // Both photo files are removed, so slot 2's photo after the read can only have come
            // from the report.
            FormDL5.RemoveImageFiles();
            ReportFile read = new ReportFile();
            bool bRead = false;
            StartupTests.ClosingMessageBoxes(() => bRead = read.ReadFromFile(ReportFile.strReportFileName));
            Assert.True(bRead);
            // Only the readable photo counts, and the notes written after the failed photo are
            // intact.
            Assert.Equal(new object[] { 1, "notes" }, new object[] { read.NumPicsInReport, read.strNotes });
            Assert.Equal(photo, File.ReadAllBytes(FormDL5.GetPhotoFullPathName(2)));
        }

        [Fact]
        public void VaultFilesListsSavedAndSentReportsNewestFirstWithoutPrefix()
        {
            // The dates in the names set the order; the third report is moved to Sent.
            Write("DL5 2024-01-01 10-00-00 Joint 1.DL5", "", false);
            Write("DL5 2024-01-02 10-00-00 Joint 2.DL5", "", false);
            Write("DL5 2023-05-05 10-00-00 Joint 0.DL5", "", true);
            using (FormVaultFiles dlg = new FormVaultFiles())
            {
                // ReadFileNamesIntoList fills listMain from the folder and listSent from Sent,
                // newest first, with the leading "DL5 " cut from each name.
                typeof(FormVaultFiles).GetMethod("ReadFileNamesIntoList", Any).Invoke(dlg, null);
                Assert.Equal(new[] { "2024-01-02 10-00-00 Joint 2.DL5", "2024-01-01 10-00-00 Joint 1.DL5" }, typeof(FormVaultFiles).GetField("listMain", Any).GetValue(dlg));
                Assert.Equal(new[] { "2023-05-05 10-00-00 Joint 0.DL5" }, typeof(FormVaultFiles).GetField("listSent", Any).GetValue(dlg));
            }
        }

        [Fact]
        public void AppendedNotesRewriteTheReportAndTakeItOutOfSent()
        {
            string strSent = Path.Combine(FormDL5.strDataLoggerVaultSent, "DL5 sent.DL5");
            Write("DL5 sent.DL5", "old", true);
            FormDL5.JointReport.InitReportFileData();
            // The report is read from Sent into the shared JointReport before the dialog saves.
            Assert.True(FormDL5.JointReport.ReadFromFile(strSent));
            using (FormAppendNotes dlg = new FormAppendNotes())
            {
                dlg.textBoxNotes.Text = FormDL5.JointReport.strNotes;
                ((TextBox)typeof(FormAppendNotes).GetField("textBoxNotesToAppend", Any).GetValue(dlg)).Text = "  new note ";
                // Saving trims the new note and adds it on its own line after a line stamped
                // [**yyyy-MM-dd  HH:mm:ss**], with two spaces between date and time.
                typeof(FormAppendNotes).GetMethod("menuItemSave_Click", Any).Invoke(dlg, new object[] { null, EventArgs.Empty });
                Assert.True(dlg.bNotesAppended);
            }
            ReportFile read = new ReportFile();
            // The rewritten file is in the main folder under the same name, and the copy in Sent
            // is gone.
            Assert.True(read.ReadFromFile(Path.Combine(strFolder, "DL5 sent.DL5")));
            Assert.Matches(@"^old\r\n\[\*\*\d{4}-\d\d-\d\d  \d\d:\d\d:\d\d\*\*\]\r\nnew note$", read.strNotes);
            Assert.False(File.Exists(strSent));
        }

        [Theory]
        [InlineData(999, 'a', false)]
        [InlineData(1000, 'a', true)]
        [InlineData(1000, '\b', false)]    // a backspace still deletes
        public void AppendNotesStopsTypingAtTheCharacterLimit(int numChars, char key, bool bBlocked)
        {
            using (FormAppendNotes dlg = new FormAppendNotes())
            {
                // Only textBoxNotes is filled and the box to append to is empty, so the count is
                // of the existing notes: at 999 a letter still goes in, at 1000 it is marked
                // Handled and dropped.
                dlg.textBoxNotes.Text = new string('x', numChars);
                KeyPressEventArgs e = new KeyPressEventArgs(key);
                typeof(FormAppendNotes).GetMethod("textBoxNotesToAppend_KeyPress", Any).Invoke(dlg, new object[] { null, e });
                Assert.Equal(bBlocked, e.Handled);
            }
        }
    }
}
