// Stand-in for Microsoft.WindowsMobile.Forms.CameraCaptureDialog, the hand-held's camera (see README).
// The still picture is an image file that DL5M_CAMERA_IMAGE names, or that the user picks,
// saved as InitialDirectory + DefaultFileName as the camera would save it.
using System;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.WindowsMobile.Forms
{
    public enum CameraCaptureMode
    {
        Still = 0
    }

    public class CameraCaptureDialog : IDisposable
    {
        public Form Owner { get; set; }
        public string DefaultFileName { get; set; }
        public string InitialDirectory { get; set; }
        public CameraCaptureMode Mode { get; set; }
        public string Title { get; set; }
        public string FileName { get; private set; }

        public DialogResult ShowDialog()
        {
            string strSource = Microsoft.WindowsMobile.Status.HandheldSettings.Get("CAMERA_IMAGE", "");
            if (strSource == "")
            {
                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                    dlg.Title = Title;
                    dlg.Filter = "Pictures|*.jpg;*.jpeg;*.png;*.bmp|All files|*.*";
                    if (dlg.ShowDialog(Owner) != DialogResult.OK)
                        return DialogResult.Cancel;
                    strSource = dlg.FileName;
                }
            }
            string strFolder = (InitialDirectory ?? "").Replace('\\', Path.DirectorySeparatorChar);
            if (strFolder != "")
                Directory.CreateDirectory(strFolder);
            FileName = Path.Combine(strFolder, DefaultFileName ?? "image.jpg");
            File.Copy(strSource, FileName, true);
            return DialogResult.OK;
        }

        public void Dispose()
        {
        }
    }
}
