/*
 * FormUpdateSoftware against an update server on 127.0.0.1 that the test starts and that the
 * "Update URL" setting names: the version comparison of ExtGetNewSoftwareVersionNum, and the
 * download of the setup file into the ISdl5 folder.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Microsoft.Win32;
using Xunit;

namespace DL5m.Tests
{
    public class UpdateSoftwareTests : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly RegistryKey regKeyData = Registry.CurrentUser.CreateSubKey(@"Software\AlreTix\DL5\Data");
        /// <summary>
        /// Volatile because the Serve thread reads the reply that the test thread sets just before
        /// each request.
        /// </summary>
        private volatile string strServerVersion = "";
        private volatile byte[] setup = null;      // null: 404

        public UpdateSoftwareTests()
        {
            // Port 0 lets the system pick a free port; the probe is stopped so that HttpListener
            // can bind the same number.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // A background thread does not keep the test process alive if Serve is still blocked
            // in GetContext.
            new Thread(Serve) { IsBackground = true }.Start();
            // The app reads the server address from this registry value, so the test points it at
            // the local listener.
            regKeyData.SetValue("Update URL", "http://127.0.0.1:" + port + "/update");
        }

        public void Dispose()
        {
            // Closing the listener makes the blocked GetContext throw, which ends Serve through
            // its catch.
            listener.Close();
            // The false argument means no exception is raised if the value is already gone.
            regKeyData.DeleteValue("Update URL", false);
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    string query = context.Request.Url.Query;
                    // "?version" gets the version text, "?setup" the setup bytes (or null), and
                    // any other query null, which becomes a 404 with no body.
                    byte[] reply = query == "?version" ? Encoding.UTF8.GetBytes(strServerVersion) : query == "?setup" ? setup : null;
                    context.Response.StatusCode = reply == null ? 404 : 200;
                    if (reply != null)
                        context.Response.OutputStream.Write(reply, 0, reply.Length);
                    context.Response.Close();
                }
            }
            catch (Exception)
            {
                // the listener was closed
            }
        }

        [Theory]
        [InlineData("v1.1.10\r\n", "v1.1.10", false)]   // newer than v1.1.2: numbers, not text
        [InlineData("v1.1.2", "", true)]               // the same version
        [InlineData("no version", "", false)]          // no answer is no update, and asks again later
        public void OnlyANewerVersionIsReported(string strOnServer, string strExpected, bool bLatest)
        {
            strServerVersion = strOnServer;
            // For the first case, the parts compared as numbers give 10 greater than 2, while as
            // text "v1.1.10" sorts before "v1.1.2" because '1' precedes '2'.
            Assert.Equal(strExpected, FormUpdateSoftware.ExtGetNewSoftwareVersionNum());
            Assert.Equal(bLatest, FormUpdateSoftware.bLatestSoftware);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]     // the server has no setup file
        public void NewerVersionDownloadsSetupFileIntoISdl5Folder(bool bSetupOnServer)
        {
            strServerVersion = "v9.9.9";
            setup = bSetupOnServer ? new byte[10000] : null;
            // The expected download location under the roaming application-data folder.
            string strSetupFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\McElroy\ISdl5\DL5m.cab";

            FormUpdateSoftware dlg = new FormUpdateSoftware();     // bCloseFormIfNoUpdate: closes on any outcome
            // ShowDialog returns once the form closes itself after the check and the download.
            dlg.ShowDialog();
            dlg.Dispose();

            Assert.True(FormUpdateSoftware.bUpdateAvailable);
            // bNewSetupFile is read after Dispose; only the field's value is needed, not the
            // window.
            Assert.Equal(bSetupOnServer, dlg.bNewSetupFile);
            Assert.Equal(bSetupOnServer, File.Exists(strSetupFile));
            if (bSetupOnServer)
                Assert.Equal(setup, File.ReadAllBytes(strSetupFile));
        }
    }
}
