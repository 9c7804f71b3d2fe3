/*
 * Posts one joint report to the DataLogger Vault web service as multipart/form-data: the SetValue
 * fields, then the attached file in blocks of BlockSize bytes. Between blocks Submit (on the UI
 * thread) lets the form's timers and menu run (NumBlocksSent feeds the progress bar) and stops once
 * bCancel is set. Submit returns the service's response, or null when the send failed or was cancelled.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace DL5m
{
    public class SendReportToVault
    {
        public static int BlockSize = 1024;
        public static int NumBlocksSent = 0;
        public static bool bCancel = false;

        private string strURL;
        private string strBoundary = "----DL5mBoundary" + DateTime.Now.Ticks.ToString("x");
        private StringBuilder sbHead = new StringBuilder();
        private string strFileField;
        private string strFileFullPath;

        public SendReportToVault(string url)
        {
            strURL = url;
        }

        public void AttachFile(string name, string path)
        {
            strFileField = name;
            strFileFullPath = path;
        }

        public void SetValue(string name, string value)
        {
            sbHead.Append("--" + strBoundary + "\r\nContent-Disposition: form-data; name=\"" + name + "\"\r\n\r\n" + value + "\r\n");
        }

        public HttpWebResponse Submit()
        {
            NumBlocksSent = 0;
            sbHead.Append("--" + strBoundary + "\r\nContent-Disposition: form-data; name=\"" + strFileField + "\"; filename=\"" + Path.GetFileName(strFileFullPath)
                + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
            byte[] head = Encoding.UTF8.GetBytes(sbHead.ToString());
            byte[] tail = Encoding.UTF8.GetBytes("\r\n--" + strBoundary + "--\r\n");
            try
            {
                using (FileStream fs = File.OpenRead(strFileFullPath))
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(strURL);
                    request.Method = "POST";
                    request.ContentType = "multipart/form-data; boundary=" + strBoundary;
                    request.ContentLength = head.Length + fs.Length + tail.Length;
                    request.AllowWriteStreamBuffering = false;   // blocks go out as they are written
                    using (Stream rs = request.GetRequestStream())
                    {
                        rs.Write(head, 0, head.Length);
                        byte[] block = new byte[BlockSize];
                        int n;
                        while ((n = fs.Read(block, 0, BlockSize)) > 0)
                        {
                            Application.DoEvents();   // progress timer and Cancel menu
                            if (bCancel)
                            {
                                request.Abort();
                                return null;
                            }
                            rs.Write(block, 0, n);
                            NumBlocksSent++;
                        }
                        rs.Write(tail, 0, tail.Length);
                    }
                    return (HttpWebResponse)request.GetResponse();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
