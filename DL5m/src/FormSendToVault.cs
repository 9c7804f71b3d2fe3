/*
 * Uploads each file directly in the default data folder to a vault web service, one at a time, and
 * moves each file the vault accepts into a Sent folder. Loading the form lists and sorts the
 * files. Start first checks the vault with a status GET, then submits each file through
 * SendReportToVault, parses the reply and counts the successes. During each upload a 200 ms timer
 * reads the static SendReportToVault.NumBlocksSent to move the progress bar, and Cancel sets the
 * static SendReportToVault.bCancel. When the form is built to send after logging, a one-shot timer
 * runs Start by itself and closes the form if nothing failed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Net;
using System.Xml;

namespace DL5m
{
   public class FormSendToVault : Form
   {
      private System.ComponentModel.IContainer components = null;
      private System.Windows.Forms.MainMenu mainMenu1;
      private System.Windows.Forms.MenuItem menuItemCancel;
      private System.Windows.Forms.MenuItem menuItemStart;
      private System.Windows.Forms.TextBox textBoxStatus;
      private System.Windows.Forms.Timer timerSend;
      private System.Windows.Forms.Timer timerStatusUpdate;
      private System.Windows.Forms.ProgressBar progressBarVault;

      /// <summary>
      /// Full paths of the files still to send. Files that were moved to Sent are removed after
      /// each run, so a later Start retries only the rest.
      /// </summary>
      private List<string> listReports = new List<string>();
      /// <summary>
      /// When true, Load disables the menu and starts timerSend so the upload runs without the
      /// user.
      /// </summary>
      private bool bSendReportAfterLogging;
      private int NumFilesToSend;
      private String strCurrentFileName = "";
      /// <summary>
      /// Set by menuItemStart_Click when the vault was offline or files remain unsent.
      /// timerSend_Tick reads it to decide whether to close.
      /// </summary>
      private bool bError;
      /// <summary>
      /// Estimated block count for the current file, used only as the progress bar maximum.
      /// </summary>
      private long NumBlocksToSend;
  
      public FormSendToVault(bool bSendAfterLogging)
      {
           InitializeComponent();
           bSendReportAfterLogging = bSendAfterLogging;
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// ControlBox is off, so the Cancel menu item is the only way to close the form.
      /// timerStatusUpdate ticks every 200 ms, and Load and Activated are wired here.
      /// </summary>
      private void InitializeComponent()
      {
         this.mainMenu1 = new System.Windows.Forms.MainMenu();
         this.menuItemCancel = new System.Windows.Forms.MenuItem();
         this.menuItemStart = new System.Windows.Forms.MenuItem();
         this.textBoxStatus = new System.Windows.Forms.TextBox();
         this.timerSend = new System.Windows.Forms.Timer();
         this.timerStatusUpdate = new System.Windows.Forms.Timer();
         this.progressBarVault = new System.Windows.Forms.ProgressBar();
         this.SuspendLayout();
         // 
         // mainMenu1
         // 
         this.mainMenu1.MenuItems.Add(this.menuItemCancel);
         this.mainMenu1.MenuItems.Add(this.menuItemStart);
         // 
         // menuItemCancel
         // 
         this.menuItemCancel.Text = "Cancel";
         this.menuItemCancel.Click += new System.EventHandler(this.menuItemCancel_Click);
         // 
         // menuItemStart
         // 
         this.menuItemStart.Text = "Start";
         this.menuItemStart.Click += new System.EventHandler(this.menuItemStart_Click);
         // 
         // textBoxStatus
         // 
         this.textBoxStatus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
         this.textBoxStatus.Location = new System.Drawing.Point(21, 28);
         this.textBoxStatus.Multiline = true;
         this.textBoxStatus.Name = "textBoxStatus";
         this.textBoxStatus.ReadOnly = true;
         this.textBoxStatus.Size = new System.Drawing.Size(198, 142);
         this.textBoxStatus.TabIndex = 0;
         // 
         // timerSend
         // 
         this.timerSend.Tick += new System.EventHandler(this.timerSend_Tick);
         // 
         // timerStatusUpdate
         // 
         this.timerStatusUpdate.Interval = 200;
         this.timerStatusUpdate.Tick += new System.EventHandler(this.timerStatusUpdate_Tick);
         // 
         // progressBarVault
         // 
         this.progressBarVault.Location = new System.Drawing.Point(21, 177);
         this.progressBarVault.Name = "progressBarVault";
         this.progressBarVault.Size = new System.Drawing.Size(198, 20);
         // 
         // FormSendToVault
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
         this.AutoScroll = true;
         this.ClientSize = new System.Drawing.Size(240, 268);
         this.ControlBox = false;
         this.Controls.Add(this.progressBarVault);
         this.Controls.Add(this.textBoxStatus);
         this.Menu = this.mainMenu1;
         this.Name = "FormSendToVault";
         this.Text = "DataLogger® Vault™";
         this.Load += new System.EventHandler(this.FormSendToVault_Load);
         this.Activated += new System.EventHandler(this.FormSendToVault_Activated);
         this.ResumeLayout(false);
      }

      /// <summary>
      /// A running status timer means a file is being submitted. In that case Cancel only raises
      /// the static cancel flag and stops the timer. The form closes on a second press, once the
      /// timer is off.
      /// </summary>
      private void menuItemCancel_Click(object sender, EventArgs e)
      {
         if (timerStatusUpdate.Enabled)
         { 
            SendReportToVault.bCancel = true; // Cancels sending current file. Cancel sending all files is in for loop.
            timerStatusUpdate.Enabled = false;
         }
         else
         {
            Close();
         }
      }

      private void FormSendToVault_Load(object sender, EventArgs e)
      {
         SetupFormSettingText();
         listReports.Clear();
         // Only the top level of the folder is listed. Sorting by full path fixes the order in
         // which files are sent.
         String[] strReports = Directory.GetFiles(FormDL5.strDefaultFolder);
         foreach (String strReport in strReports)
         {
            listReports.Add(strReport);
         }
         listReports.Sort();
         NumFilesToSend = listReports.Count;
         if (NumFilesToSend > 0)
         {
            menuItemStart.Enabled = true;
         }
         else
         {
            menuItemStart.Enabled = false;
            // No files were found, so Start stays disabled and the status box shows the
            // empty-folder text.
            textBoxStatus.Text = FormDL5.GetDisplayText(188);
         }
         // This runs after the file count check, so in automatic mode both menu items are disabled
         // even when there is nothing to send.
         if (bSendReportAfterLogging)
         {
            // Prevent request from user:
            menuItemStart.Enabled = false;
            menuItemCancel.Enabled = false;
            timerSend.Enabled = true;
         }
      }

      private void SetupFormSettingText()
      {
         Text = "DataLogger® Vault™";

         menuItemCancel.Text = FormDL5.GetDisplayText(4);
         menuItemStart.Text = FormDL5.GetDisplayText(66);
      }

      private void menuItemStart_Click(object sender, EventArgs e)
      {
         int NumSuccessfulTransfers = 0;
         bError = false;
         // Clear any cancel left over from an earlier run before the loop checks the flag.
         SendReportToVault.bCancel = false;

         if (VaultIsOnLine())
         {
            // Both folders are created before the loop, because SendOneReportToVault moves a file
            // only when the Sent folder exists.
            Directory.CreateDirectory(FormDL5.strDefaultFolder);
            Directory.CreateDirectory(FormDL5.strDataLoggerVaultSent);

            foreach (String strReportNameFullPath in listReports)
            {
               FileInfo fi = new FileInfo(strReportNameFullPath);
               // Integer division, then 5% more. For example, a file of 200 whole blocks gives 200
               // + 200*5/100 = 210. Under 20 blocks the extra rounds to 0.
               NumBlocksToSend = fi.Length / SendReportToVault.BlockSize;
               NumBlocksToSend += NumBlocksToSend * 5 / 100;  // Add 5% extra, for safety.
               progressBarVault.Maximum = (int)NumBlocksToSend;
               strCurrentFileName = Path.GetFileName(strReportNameFullPath);
               UpdateStatusText(FormDL5.GetDisplayText(244)+ "\r\n" + strCurrentFileName);
               if (SendOneReportToVault(strReportNameFullPath))
               {
                  NumSuccessfulTransfers++;
               }
               // Checked after each file, so a Cancel stops the remaining files as well as the
               // current one.
               if (SendReportToVault.bCancel)
               {
                  break;
               }
            }
            textBoxStatus.Text = "" + NumSuccessfulTransfers + FormDL5.GetDisplayText(241);
            if (NumSuccessfulTransfers > 0)
            {
               progressBarVault.Value = progressBarVault.Maximum;
            }
            // Moved files no longer exist at their old path, so only the failed or unsent ones
            // stay in the list.
            listReports.RemoveAll(strReport => !File.Exists(strReport));   // the sent ones are in Sent now
            if (listReports.Count == 0)
            {
               menuItemStart.Enabled = false;
            }
            else
            {
         menuItemStart.Enabled = true;
               // Files remaining counts as an error, so in automatic mode the form stays open.
               bError = true;
      }
         }
         else
         {
            bError = true;
         }
      }

      //----------------------------------------------
      private bool SendOneReportToVault(String strFileNameFullPath)
      {
         bool bSent = false;
         menuItemStart.Enabled = false;
         // The cancel flag is static and shared with SendReportToVault, so it is reset for each
         // file.
         SendReportToVault.bCancel = false;

         SendReportToVault reprt = new SendReportToVault(FormDL5.VaultURL);
         reprt.AttachFile("fileName", strFileNameFullPath);

         // The form fields sent with the file are a fixed flag and the vault credentials.
         reprt.SetValue("jreport", "1");
         
         reprt.SetValue("uid", FormDL5.VaultUserName);
         reprt.SetValue("pwd", FormDL5.VaultPW);
         System.Net.HttpWebResponse lowLevelResponse = null;

         // The timer is on only for the length of Submit. menuItemCancel_Click relies on this to
         // tell a transfer from idle.
         timerStatusUpdate.Enabled = true;

         lowLevelResponse = reprt.Submit();
         if (lowLevelResponse != null)
         {
            using (StreamReader sr = new StreamReader(lowLevelResponse.GetResponseStream(), System.Text.Encoding.UTF8))
            {
               String strResponse = sr.ReadToEnd();
               // The reply is read as UTF-8. Only an accepted or duplicate reply moves the file.
               // Any other reply leaves it in place for a later retry.
               if(FileAcceptedOrDuplicate(strResponse))
               {
                  String strFileSentFullPathName = System.IO.Path.Combine(FormDL5.strDataLoggerVaultSent, System.IO.Path.GetFileName(strFileNameFullPath));
                  if (Directory.Exists(FormDL5.strDataLoggerVaultSent))
                  {
                     // File.Move fails when the target exists, so an earlier copy with the same
                     // name is deleted first.
                     File.Delete(strFileSentFullPathName); // Delete any previous copy.
                     File.Move(strFileNameFullPath, strFileSentFullPathName);
                     bSent = true;
                  }
               }
            }
         }
         timerStatusUpdate.Enabled = false;

         return bSent;
      }

      //--------------------------------------------
      private bool FileAcceptedOrDuplicate(string strResult)
      {
         // Plain substring tests, not XML parsing. IndexOf > 0 does not count a match at the very
         // first character.
         if ((strResult.IndexOf("JointReport") > 0) && (strResult.IndexOf("JointId") > 0) && (strResult.IndexOf("Accepted") > 0))
         {
            if ((strResult.IndexOf("true") > 0) || (strResult.IndexOf("Duplicate") > 0))
            {
               return true;
            }
         }
         // This tries to show just the content of the first Message element. If parsing throws or
         // finds nothing, the whole raw reply is shown.
         if (strResult.IndexOf("Message") > 0)
         {
            string strBuffString = "";
            using (XmlReader xmlresponse = XmlReader.Create(new StringReader(strResult)))
            {
               try
               {
                  xmlresponse.ReadToFollowing("Message");
                  strBuffString = xmlresponse.ReadElementContentAsString();
               }
               catch
               {
                  strBuffString = "";
               }
            }
            if (strBuffString != "")
            {
               strResult = strBuffString;
            }
         }
         MessageBox.Show(strResult, FormDL5.GetDisplayText(262));
         return false;
      }
      //--------------------------------------------

      ///--------------------------------
      private bool VaultIsOnLine()
      {
         string strResponse = "";

         UpdateStatusText(FormDL5.GetDisplayText(192));

         strResponse = InquireVault("?status");
         // An empty reply counts as offline, with no message.
         if (strResponse.Length > 0)
         {
            if (strResponse.StartsWith("<?xml", StringComparison.Ordinal)) // strResponse is most likely "<?xml version="1.0" encoding="utf-8" ?> followed by valid XML response
            {
               if ((strResponse.IndexOf("DataLoggerVault") > 0) && (strResponse.IndexOf("Status") > 0) && (strResponse.IndexOf("active") > 0))
               {
                  return true;
               }
            }
            else
            {
               // InquireVault returns its error text instead of XML on failure, so the status box
               // shows that text.
               UpdateStatusText(strResponse);
            }
         }
         return false;
      }

      private void UpdateStatusText(string strStatus)
      {
         textBoxStatus.Text = strStatus;
         Update();
      }

      //--------------------------------
      public static string InquireVault(string strInquiry)
      {
         HttpWebRequest webRequest = null;
         string strResult = "";

         try
         {
            webRequest = (HttpWebRequest)HttpWebRequest.Create(FormDL5.VaultURL + strInquiry);
            webRequest.Method = "GET";
            // Timeout is in milliseconds, so 50 seconds.
            webRequest.Timeout = 50000;
            // Create a new CertificatePolicy object.
            System.Net.ServicePointManager.CertificatePolicy = new MyPolicy();
            try
            {
               using (WebResponse webResponse = webRequest.GetResponse())
               {
                  try
                  {
                     using (var sr = new StreamReader(webResponse.GetResponseStream(), System.Text.Encoding.UTF8))
                     {
                        strResult = sr.ReadToEnd();
                     }
                  }
                  catch (System.Net.WebException exc8)
                  {
                     // A failure while reading the body uses text 243. A failure in GetResponse
                     // uses 202. A failure creating the request uses 203.
                     strResult = FormDL5.GetDisplayText(243) + "\r\n\r\n" + exc8.Message;  // Problem with vault
                  }
               }
            }
            catch (System.Net.WebException exc6)
            {
               strResult = FormDL5.GetDisplayText(202) + "\r\n\r\n" + exc6.Message;  //  Problem with DataLog5mVault WebService server.
            }
            catch (System.Exception exc7)
            {
               strResult = FormDL5.GetDisplayText(202) + "\r\n\r\n" + exc7.Message;  //  Problem with DataLog5mVault WebService server.
            }
         }
         catch (System.Net.WebException exc5)
         {
            strResult = FormDL5.GetDisplayText(203) + "\r\n\r\n" + exc5.Message;  //  Problem with correct URL
         }
         catch (System.Exception exc10)
         {
            strResult = FormDL5.GetDisplayText(203) + "\r\n\r\n" + exc10.Message;  //  Problem with correct URL
         }
         finally
         {
            webRequest = null;
         }

         return strResult;
      }
      //---------------------------------------------

      public class MyPolicy : ICertificatePolicy
      {
         public bool CheckValidationResult(ServicePoint sp,
                System.Security.Cryptography.X509Certificates.X509Certificate cert,
                WebRequest req, int problem)
         {
            return problem == 0;
         }
      }

      /// <summary>
      /// Disabling the timer first makes it a one-shot. It runs Start, then closes on success or
      /// re-enables Cancel so the user can read the result and leave.
      /// </summary>
      private void timerSend_Tick(object sender, EventArgs e)
    {
       timerSend.Enabled = false;
       menuItemStart_Click(sender, e);

       if (!bError)
       {
          Close();
       }
       else
       {
          menuItemCancel.Enabled = true;
       }
    }

      /// <summary>
      /// Shows the running block count. Value is set only while below Maximum, because a
      /// ProgressBar does not accept a value above its maximum.
      /// </summary>
      private void timerStatusUpdate_Tick(object sender, EventArgs e)
      {
         UpdateStatusText(FormDL5.GetDisplayText(244) + "\r\n" + strCurrentFileName + "\r\n... " + SendReportToVault.NumBlocksSent);
         if (SendReportToVault.NumBlocksSent < progressBarVault.Maximum)
         {
            progressBarVault.Value = SendReportToVault.NumBlocksSent;
         }
      }

      private void FormSendToVault_Activated(object sender, EventArgs e)
      {
         // Called on every activation, so the full-screen setting is reapplied whenever the form
         // returns to the front.
         SHapi.SHFullScreen(Handle, SHapi.SHFS_HIDESTARTICON);
      }
   }
}
