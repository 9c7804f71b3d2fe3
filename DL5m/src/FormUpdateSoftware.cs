/*
 * Asks the update server at FormDL5.appRegistry.UpdateURL for the latest version (GET URL?version
 * answers a line such as "v1.1.3") and, when that is newer than FormDL5.strSWversion, downloads the
 * setup file (GET URL?setup) into the ISdl5 folder, beside the installer that
 * FormDL5.SetupForSoftwareUpdate copies there and FormDL5.ProcessUpdateSoftware starts. The work
 * runs from a timer once the form is shown, with the status in labelStatus and the download in
 * progressBarDownload. bNewSetupFile tells the caller that the setup file is ready; the form then
 * closes by itself, and so it does on any other outcome when bCloseFormIfNoUpdate is set, else
 * Cancel closes it. ExtGetNewSoftwareVersionNum is the same version check without the form, for
 * the background thread of FormDL5.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace DL5m
{
    public class FormUpdateSoftware : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItemCancel;
        private System.Windows.Forms.ProgressBar progressBarDownload;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Timer timerUpdate;

        public static bool bUpdateAvailable = false;
        public static bool bLatestSoftware = false;     // the server has nothing newer
        public bool bCloseFormIfNoUpdate = true;
        public bool bNewSetupFile = false;

        private static string strSetupFileName = "DL5m.cab";
        private const int BlockSize = 4096;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemCancel = new System.Windows.Forms.MenuItem();
            this.progressBarDownload = new System.Windows.Forms.ProgressBar();
            this.labelStatus = new System.Windows.Forms.Label();
            this.timerUpdate = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItemCancel);
            // 
            // menuItemCancel
            // 
            this.menuItemCancel.Enabled = false;
            this.menuItemCancel.Text = "Cancel";
            this.menuItemCancel.Click += new System.EventHandler(this.menuItemCancel_Click);
            // 
            // progressBarDownload
            // 
            this.progressBarDownload.Location = new System.Drawing.Point(14, 151);
            this.progressBarDownload.Name = "progressBarDownload";
            this.progressBarDownload.Size = new System.Drawing.Size(212, 20);
            this.progressBarDownload.Visible = false;
            // 
            // labelStatus
            // 
            this.labelStatus.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelStatus.Location = new System.Drawing.Point(3, 20);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(234, 128);
            this.labelStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // timerUpdate
            // 
            this.timerUpdate.Interval = 200;
            this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);
            // 
            // FormUpdateSoftware
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.progressBarDownload);
            this.Controls.Add(this.labelStatus);
            this.Menu = this.mainMenu1;
            this.Name = "FormUpdateSoftware";
            this.Text = "Software Update";
            this.Load += new System.EventHandler(this.FormUpdateSoftware_Load);
            this.Activated += new System.EventHandler(this.FormUpdateSoftware_Activated);
            this.ResumeLayout(false);
        }

        public FormUpdateSoftware()
        {
            InitializeComponent();
        }

        private void FormUpdateSoftware_Load(object sender, EventArgs e)
        {
            this.Text = FormDL5.GetDisplayText(231);                // Software Update
            menuItemCancel.Text = FormDL5.GetDisplayText(4);        // Cancel
            UpdateStatusText(FormDL5.GetDisplayText(200));          // Loading information...
            bNewSetupFile = false;
            timerUpdate.Enabled = true;     // let the form show first
        }

        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            timerUpdate.Enabled = false;
            try
            {
                UpdateStatusText(FormDL5.GetDisplayText(206));      // Connecting to Internet ...
                string strNewVersion = GetNewSoftwareVersionNum();
                bUpdateAvailable = strNewVersion != "";
                if (bUpdateAvailable)
                    bNewSetupFile = DownloadSetupFile(strNewVersion);
                else
                    UpdateStatusText(FormDL5.GetDisplayText(204));  // latest version installed
            }
            catch (WebException ex)
            {
                int TextInx = ex.Status == WebExceptionStatus.Timeout ? 202 : (ex.Status == WebExceptionStatus.ProtocolError ? 201 : 203);
                UpdateStatusText(FormDL5.GetDisplayText(TextInx) + "\r\n\r\n" + ex.Message);
            }
            catch (Exception ex)
            {
                UpdateStatusText(FormDL5.GetDisplayText(205) + "\r\n\r\n" + ex.Message);  // the reply is no version number
            }

            if (bNewSetupFile || bCloseFormIfNoUpdate)
                ExitForm();
            else
                menuItemCancel.Enabled = true;
        }

        //
        // The version on the server, if newer than this one, else "". Throws when the server cannot be
        // asked or its reply is no version number.
        //
        private static string GetNewSoftwareVersionNum()
        {
            bLatestSoftware = false;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(FormDL5.appRegistry.UpdateURL + "?version");
            request.Timeout = 50000;
            string strServerVersion;
            using (WebResponse response = request.GetResponse())
            using (StreamReader sr = new StreamReader(response.GetResponseStream(), System.Text.Encoding.UTF8))
            {
                strServerVersion = sr.ReadToEnd().Trim();
            }
            // "v1.1.10" is newer than "v1.1.9": the parts compare as numbers
            bLatestSoftware = new Version(strServerVersion.TrimStart('v', 'V')) <= new Version(FormDL5.strSWversion.TrimStart('v', 'V'));
            return bLatestSoftware ? "" : strServerVersion;
        }

        public static string ExtGetNewSoftwareVersionNum()
        {
            try
            {
                return GetNewSoftwareVersionNum();
            }
            catch (Exception)
            {
                return "";      // no answer is no update
            }
        }

        private bool DownloadSetupFile(string strNewVersion)
        {
            // the folder of FormDL5.SetupForSoftwareUpdate, where the installer looks for the setup file
            string strISpath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\McElroy\ISdl5";
            string strSetupFullPath = Path.Combine(strISpath, strSetupFileName);
            try
            {
                UpdateStatusText(FormDL5.GetDisplayText(207));      // Opening file...
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(FormDL5.appRegistry.UpdateURL + "?setup");
                request.Timeout = 50000;
                using (WebResponse response = request.GetResponse())
                using (Stream stream = response.GetResponseStream())
                {
                    Directory.CreateDirectory(strISpath);
                    using (FileStream fs = new FileStream(strSetupFullPath, FileMode.Create))
                    {
                        byte[] buffer = new byte[BlockSize];
                        long Length = response.ContentLength, NumRead = 0;
                        int n;
                        UpdateStatusText(FormDL5.GetDisplayText(208) + "\r\n" + strNewVersion);   // Downloading...
                        progressBarDownload.Value = 0;
                        progressBarDownload.Visible = true;
                        while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            fs.Write(buffer, 0, n);
                            NumRead += n;
                            if (Length > 0)
                                progressBarDownload.Value = (int)(Math.Min(NumRead, Length) * 100 / Length);
                            this.Update();
                        }
                        if (NumRead == 0 || (Length > 0 && NumRead != Length))
                            throw new IOException(NumRead + " / " + Length);
                    }
                }
                UpdateStatusText(FormDL5.GetDisplayText(209));      // File downloaded.
                return true;
            }
            catch (Exception ex)
            {
                if (File.Exists(strSetupFullPath))
                    File.Delete(strSetupFullPath);
                // Download unsuccessful! Software not updated!
                UpdateStatusText(FormDL5.GetDisplayText(210) + "\r\n" + FormDL5.GetDisplayText(266) + "\r\n\r\n" + ex.Message);
                return false;
            }
        }

        private void UpdateStatusText(string strStatus)
        {
            labelStatus.Text = strStatus;
            this.Update();
        }

        private void menuItemCancel_Click(object sender, EventArgs e)
        {
            ExitForm();
        }

        private void ExitForm()
        {
            this.Close();
        }

        private void FormUpdateSoftware_Activated(object sender, EventArgs e)
        {
            SHapi.SHFullScreen(this.Handle, SHapi.SHFS_HIDESTARTICON);    // hide start icon
        }
    }
}
