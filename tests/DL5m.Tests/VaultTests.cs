// Issue 6, the DataLogger Vault: FormAccount's check of a registered account, SendReportToVault's upload
// as a listener on 127.0.0.1 receives it, and FormSendToVault's automatic send (FormSendToVault(true))
// with each kind of Vault reply, and its Start again after a refused report.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using DL5m;
using Xunit;

namespace DL5m.Tests
{
    [Collection("FormDL5 statics")]
    public class VaultTests : IDisposable
    {
        /// <summary>
        /// Prefix shared by every canned reply; the status answer in Serve uses it too.
        /// </summary>
        private const string Xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n";
        private const string Accepted = Xml + "<JointReport><JointId>J1</JointId><Accepted>true</Accepted></JointReport>";
        private const string Refused = Xml + "<Error><Message>Unknown user name or password</Message></Error>";
        private readonly HttpListener listener = new HttpListener();
        private readonly string strUrl;
        /// <summary>
        /// A unique folder per test instance, which Dispose deletes recursively.
        /// </summary>
        private readonly string strOutbox = Path.Combine(Path.GetTempPath(), "vault-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Code page 28591 maps each byte 0 to 255 to one char and back, so random binary content
        /// can be found in the body as a string.
        /// </summary>
        private readonly Encoding latin1 = Encoding.GetEncoding(28591);   // one char a byte
        /// <summary>
        /// These three are written by the listener callback and read by the test after the request
        /// has completed.
        /// </summary>
        private byte[] received;
        private string strContentType;
        private string strRawUrl;

        public VaultTests()
        {
            // The prefix is added now but the listener starts only in Serve, so a test that never
            // calls Serve has nothing answering on this port.
            int port = FreePort();
            strUrl = "http://127.0.0.1:" + port + "/ws.action";
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            // Sent is created up front as the destination for accepted reports, which lets the
            // tests count its files.
            Directory.CreateDirectory(Path.Combine(strOutbox, "Sent"));
            // bCancel is static, so it is cleared here in case a previous test left it set.
            SendReportToVault.bCancel = false;
        }

        public void Dispose()
        {
            listener.Close();
            Directory.Delete(strOutbox, true);
            FormDL5.appRegistry.VaultUserName = "";   // no account left for the next FormDL5 to send with
        }

        private static int FreePort()
        {
            // Same free-port probe as UpdateSoftwareTests: bind port 0, read the port chosen, and
            // release it.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        // Answers ?status as the Vault does, and the other requests with the replies in turn (the last
        // one from then on), keeping what came.
        private void Serve(params string[] replies)
        {
            // With Serve(Accepted, Refused) the first non-status request gets Accepted, and the
            // second and every later one gets Refused, since Math.Min stops at the last reply.
            int numReplies = 0;
            AsyncCallback answer = null;
            answer = ar =>
            {
                try
                {
                    // After Close, EndGetContext throws; the empty catch below ends the chain of
                    // callbacks.
                    HttpListenerContext context = listener.EndGetContext(ar);
                    // Re-arms first, so the next request can be accepted while this one is still
                    // being read.
                    listener.BeginGetContext(answer, null);
                    strRawUrl = context.Request.RawUrl;
                    MemoryStream body = new MemoryStream();
                    context.Request.InputStream.CopyTo(body);
                    strContentType = context.Request.ContentType;
                    // Overwritten by each request, so after a send these hold the last request
                    // that arrived.
                    received = body.ToArray();
                    // The status request is answered in the first branch, so numReplies++ is not
                    // evaluated for it and it uses none of the replies.
                    byte[] reply = Encoding.UTF8.GetBytes(strRawUrl.EndsWith("?status") ? Xml + "<DataLoggerVault><Status>active</Status></DataLoggerVault>"
                        : replies[Math.Min(numReplies++, replies.Length - 1)]);
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                    context.Response.Close();
                }
                catch (Exception)
                {
                }
            };
            listener.Start();
            listener.BeginGetContext(answer, null);
        }

        private string WriteReport(byte[] content)
        {
            // A fixed name, because the outbox tests check for J1.dl5 in both folders.
            string strPath = Path.Combine(strOutbox, "J1.dl5");
            File.WriteAllBytes(strPath, content);
            return strPath;
        }

        private SendReportToVault NewReport(string strVaultUrl, string strPath)
        {
            SendReportToVault report = new SendReportToVault(strVaultUrl);
            // The file part named fileName and the three text fields below are what
            // SubmitPostsTheFieldsAndTheFileInBlocks looks for in the body.
            report.AttachFile("fileName", strPath);
            report.SetValue("jreport", "1");
            report.SetValue("uid", "alice");
            report.SetValue("pwd", "secret1");
            return report;
        }

        // Runs the automatic send on the outbox as FormDL5's timerVault does, closing the message
        // boxes it shows (their titles are returned) and, after 1.5 s, the form itself if still open.
        private List<string> SendOutbox(string strVaultUrl, out string strStatus)
        {
            // FormSendToVault reads the outbox, Sent folder, address and account from these
            // FormDL5 statics, so they are set before it is built.
            WriteReport(Encoding.ASCII.GetBytes("joint report"));
            FormDL5.strDefaultFolder = strOutbox;
            FormDL5.strDataLoggerVaultSent = Path.Combine(strOutbox, "Sent");
            FormDL5.VaultURL = strVaultUrl;
            FormDL5.VaultUserName = "alice";
            FormDL5.VaultPW = "secret1";
            List<string> shown = new List<string>();
            using (FormSendToVault dlg = new FormSendToVault(true))
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
            {
                int ticks = 0;
                timer.Interval = 100;
                timer.Tick += (s, e) =>
                {
                    // The dialog itself is modal too, being shown with ShowDialog, so it is
                    // excluded from the boxes that are closed.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != dlg && f.Modal).ToList())
                    {
                        shown.Add(box.Text);
                        box.Close();
                    }
                    // Fifteen ticks of 100 ms make 1.5 s.
                    if (++ticks == 15)
                    {
                        dlg.Close();
                    }
                };
                timer.Start();
                dlg.ShowDialog();
                // The first TextBox holds the status line; it is read before the using block
                // disposes the dialog.
                strStatus = dlg.Controls.OfType<TextBox>().First().Text;
            }
            return shown;
        }

        // Options > Registered... > Save: the pair is stored, then checked with the Vault and kept or cleared.
        [Theory]
        [InlineData(Xml + "<VaultUser><VerifiedCredentials>true</VerifiedCredentials></VaultUser>", 258, "alice", "secret 1")]
        [InlineData(Xml + "<VaultUser><VerifiedCredentials>false</VerifiedCredentials></VaultUser>", 257, "", "")]
        [InlineData("Err", 237, "alice", "secret 1")]    // a short error reply is shown
        public void RegisteredAccountIsVerifiedOrCleared(string strReply, int text, string strUser, string strPassword)
        {
            Serve(strReply);
            FormDL5.VaultURL = strUrl;
            using (FormAccount account = new FormAccount())
            {
                // The user name has a leading space and the password a trailing one; the URL check
                // below expects both trimmed and the inner space sent as %20.
                StartupTests.ClosingMessageBoxes(() => account.SaveVaultUserNamePassword(" alice", "secret 1 "));
                // Text 258 is shown for verified credentials, 257 for refused ones, and 237 for a
                // reply that is neither.
                Assert.Equal(FormDL5.GetDisplayText(text), account.Controls.OfType<Label>().Single().Text);
            }
            Assert.EndsWith("?vaccount&uid=alice&pwd=secret%201", strRawUrl);
            // Reloads the pair before comparing, so a refusal must have cleared it in storage,
            // while a verified or error reply keeps it.
            FormAccount.GetVaultUserNamePassword();
            Assert.Equal(new[] { strUser, strPassword }, new[] { FormDL5.VaultUserName, FormDL5.VaultPW });
        }

        [Fact]
        public void SubmitPostsTheFieldsAndTheFileInBlocks()
        {
            Serve(Accepted);
            // Three full blocks plus 100 bytes, so four blocks: three of BlockSize and a last one
            // of 100.
            byte[] content = new byte[SendReportToVault.BlockSize * 3 + 100];
            // A fixed seed gives the same bytes on every run.
            new Random(6).NextBytes(content);
            using (HttpWebResponse response = NewReport(strUrl, WriteReport(content)).Submit())
            {
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            }
            Assert.Equal(4, SendReportToVault.NumBlocksSent);
            Assert.StartsWith("multipart/form-data; boundary=", strContentType);
            // The boundary follows the '=' in the header; each part in the body starts with two
            // dashes before it.
            string strBoundary = "--" + strContentType.Substring(strContentType.IndexOf('=') + 1);
            string strBody = latin1.GetString(received);
            foreach (string field in new[] { "jreport\"\r\n\r\n1", "uid\"\r\n\r\nalice", "pwd\"\r\n\r\nsecret1" })
            {
                Assert.Contains(strBoundary + "\r\nContent-Disposition: form-data; name=\"" + field + "\r\n", strBody);
            }
            Assert.Contains(strBoundary + "\r\nContent-Disposition: form-data; name=\"fileName\"; filename=\"J1.dl5\"\r\n", strBody);
            // The file is the last part: its bytes, then the closing boundary with two trailing
            // dashes.
            Assert.EndsWith("\r\n\r\n" + latin1.GetString(content) + "\r\n" + strBoundary + "--\r\n", strBody);
        }

        [Fact]
        public void SubmitStopsWhenCancelled()
        {
            Serve(Accepted);
            // Cancelling before Submit gives a null response and sends no block.
            SendReportToVault.bCancel = true;
            Assert.Null(NewReport(strUrl, WriteReport(new byte[5000])).Submit());
            Assert.Equal(0, SendReportToVault.NumBlocksSent);
        }

        [Theory]
        [InlineData(Accepted, true)]
        [InlineData(Xml + "<JointReport><JointId>J1</JointId><Accepted>Duplicate</Accepted></JointReport>", true)]
        [InlineData(Refused, false)]
        public void AutomaticSendMovesAcceptedAndDuplicateReportsToSent(string strReply, bool bMoved)
        {
            Serve(strReply);
            string strStatus;
            List<string> shown = SendOutbox(strUrl, out strStatus);
            Assert.Equal(bMoved, File.Exists(Path.Combine(strOutbox, "Sent", "J1.dl5")));
            Assert.Equal(!bMoved, File.Exists(Path.Combine(strOutbox, "J1.dl5")));
            // A refused report leaves the file in the outbox and shows one box titled text 262;
            // accepted and duplicate replies show none.
            Assert.Equal(bMoved ? new string[0] : new[] { FormDL5.GetDisplayText(262) }, shown);
            Assert.StartsWith(bMoved ? "1" : "0", strStatus);   // "1 joint reports sent ..."
        }

        // Start sends the reports; after one is refused, Start again sends the one left
        [Fact]
        public void StartAgainSendsTheReportsLeft()
        {
            // The first upload is accepted and every later one refused.
            Serve(Accepted, Refused);
            File.WriteAllText(Path.Combine(strOutbox, "J1.dl5"), "joint 1");
            File.WriteAllText(Path.Combine(strOutbox, "J2.dl5"), "joint 2");
            FormDL5.strDefaultFolder = strOutbox;
            FormDL5.strDataLoggerVaultSent = Path.Combine(strOutbox, "Sent");
            FormDL5.VaultURL = strUrl;
            FormDL5.VaultUserName = "alice";
            FormDL5.VaultPW = "secret1";
            using (FormSendToVault dlg = new FormSendToVault(false))
            {
                dlg.Show();
                MenuItem start = dlg.Menu.MenuItems[1];
                // The first Start moves one report and shows one refusal box, and the second Start
                // tries the report left and is refused again, giving two boxes.
                Assert.Equal(new[] { FormDL5.GetDisplayText(262), FormDL5.GetDisplayText(262) }, StartupTests.ClosingMessageBoxes(() =>
                {
                    start.PerformClick();
                    Assert.True(start.Enabled);
                    start.PerformClick();
                }));
                Assert.StartsWith("0", dlg.Controls.OfType<TextBox>().First().Text);
            }
            Assert.Equal(new[] { "J1.dl5" }, Directory.GetFiles(Path.Combine(strOutbox, "Sent")).Select(Path.GetFileName));
            Assert.True(File.Exists(Path.Combine(strOutbox, "J2.dl5")));
        }

        [Fact]
        public void AutomaticSendWithVaultStoppedMovesNothing()
        {
            string strStatus;
            // A fresh free port with no listener, so every request fails to connect.
            SendOutbox("http://127.0.0.1:" + FreePort() + "/ws.action", out strStatus);
            Assert.True(File.Exists(Path.Combine(strOutbox, "J1.dl5")));
            Assert.Empty(Directory.GetFiles(Path.Combine(strOutbox, "Sent")));
            // Text 202 begins the status shown when the Vault cannot be reached.
            Assert.StartsWith(FormDL5.GetDisplayText(202), strStatus);
        }
    }
}
