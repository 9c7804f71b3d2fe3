/*
 * FormUpdateSoftware against an update server on 127.0.0.1 that the test starts: the version
 * comparison of ExtGetNewSoftwareVersionNum, and the download of the setup file into the ISdl5
 * folder. The "Update URL" setting and the config folder (XDG_CONFIG_HOME) point at the test's own
 * server and a temporary folder, and are put back afterwards.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace DL5m.Tests
{
    [CollectionDefinition("UpdateSoftware", DisableParallelization = true)]
    public class UpdateSoftwareCollection { }

    [Collection("UpdateSoftware")]
    public class UpdateSoftwareTests : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string strUrl;
        private readonly string strConfigHome = Path.Combine(Path.GetTempPath(), "dl5m-update-" + Guid.NewGuid().ToString("N"));
        private readonly string strOldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly string strOldUrl = FormDL5.appRegistry.UpdateURL;
        private volatile string strServerVersion = "";
        private volatile byte[] setup = new byte[0];

        public UpdateSoftwareTests()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            strUrl = "http://127.0.0.1:" + port + "/update";
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();

            FormDL5.appRegistry.UpdateURL = strUrl;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", strConfigHome);
        }

        public void Dispose()
        {
            listener.Close();
            FormDL5.appRegistry.UpdateURL = strOldUrl;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", strOldConfigHome);
            if (Directory.Exists(strConfigHome))
                Directory.Delete(strConfigHome, true);
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    string query = context.Request.Url.Query;
                    byte[] reply = query == "?version" ? Encoding.UTF8.GetBytes(strServerVersion) : query == "?setup" ? setup : null;
                    context.Response.StatusCode = reply == null ? 404 : 200;
                    if (reply != null)
                    {
                        context.Response.ContentLength64 = reply.Length;
                        context.Response.OutputStream.Write(reply, 0, reply.Length);
                    }
                    context.Response.Close();
                }
            }
            catch (Exception)
            {
                // the listener was closed
            }
        }

        [Theory]
        [InlineData("v1.1.3", "v1.1.3")]
        [InlineData("v1.1.10", "v1.1.10")]     // numbers, not text: 10 > 2
        [InlineData("v2.0", "v2.0")]
        [InlineData("v1.1.2", "")]
        [InlineData("v1.0.9", "")]
        [InlineData("no version", "")]
        public void NewerVersionOnlyIsReported(string strOnServer, string strExpected)
        {
            Assert.Equal("v1.1.2", FormDL5.strSWversion);
            strServerVersion = strOnServer + "\r\n";
            Assert.Equal(strExpected, FormUpdateSoftware.ExtGetNewSoftwareVersionNum());
            Assert.Equal(strExpected == "" && strOnServer.StartsWith("v"), FormUpdateSoftware.bLatestSoftware);
        }

        [Fact]
        public void NoServerMeansNoUpdate()
        {
            listener.Close();
            Assert.Equal("", FormUpdateSoftware.ExtGetNewSoftwareVersionNum());
            Assert.False(FormUpdateSoftware.bLatestSoftware);
        }

        [Fact]
        public void NewerVersionDownloadsSetupFileIntoISdl5Folder()
        {
            strServerVersion = "v9.9.9";
            setup = new byte[300000];
            new Random(5).NextBytes(setup);

            FormUpdateSoftware dlg = new FormUpdateSoftware();
            dlg.bCloseFormIfNoUpdate = true;    // closes on any outcome, so the test cannot hang
            dlg.ShowDialog();
            dlg.Dispose();

            Assert.True(dlg.bNewSetupFile);
            Assert.True(FormUpdateSoftware.bUpdateAvailable);
            string strISpath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\McElroy\ISdl5";
            Assert.StartsWith(strConfigHome, strISpath);
            Assert.Equal(setup, File.ReadAllBytes(Path.Combine(strISpath, "DL5m.cab")));
        }

        [Fact]
        public void FailedDownloadLeavesNoSetupFile()
        {
            strServerVersion = "v9.9.9";
            setup = new byte[0];    // an empty reply is no setup file

            FormUpdateSoftware dlg = new FormUpdateSoftware();
            dlg.ShowDialog();
            dlg.Dispose();

            Assert.False(dlg.bNewSetupFile);
            string strISpath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\McElroy\ISdl5";
            Assert.False(File.Exists(Path.Combine(strISpath, "DL5m.cab")));
        }
    }
}
