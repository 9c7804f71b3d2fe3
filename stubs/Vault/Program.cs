// Stand-in for the DataLogger Vault web service of DL5m. On http://127.0.0.1:PORT/ (any path) it
// answers, always as UTF-8 XML:
//   GET ?status                 <DataLoggerVault><Status>active</Status></DataLoggerVault>
//   GET ?vaccount&uid=U&pwd=P   <VaultUser><VerifiedCredentials>true|false</VerifiedCredentials></VaultUser>
//   POST multipart/form-data with the fields jreport=1, uid, pwd and a report file (as
//        SendReportToVault sends it): stores the file as STORE_FOLDER/uid/name and answers
//        <JointReport><JointId>name</JointId><Accepted>true</Accepted></JointReport>, or
//        <Accepted>Duplicate</Accepted> when it already holds that name with the same bytes;
//        a bad user or a request it cannot take gets <Error><Message>why</Message></Error>.
// The users are read anew for each request from USERS_FILE, one "user password" a line.
// Each request is logged on standard output.
// Usage: mono Vault.exe PORT USERS_FILE STORE_FOLDER
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;

namespace Vault
{
    internal static class Program
    {
        private static string strUsersFile;
        private static string strStoreFolder;

        private static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: Vault.exe PORT USERS_FILE STORE_FOLDER");
                return 2;
            }
            strUsersFile = args[1];
            strStoreFolder = args[2];
            Directory.CreateDirectory(strStoreFolder);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
            listener.Start();
            Console.WriteLine("vault on 127.0.0.1:" + args[0] + ", users " + strUsersFile + ", store " + strStoreFolder);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string strReply;
                try
                {
                    strReply = Answer(context.Request);
                }
                catch (Exception ex)
                {
                    strReply = Message(ex.Message);
                }
                try
                {
                    byte[] reply = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" + strReply);
                    context.Response.ContentType = "text/xml; charset=utf-8";
                    context.Response.ContentLength64 = reply.Length;
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                    context.Response.Close();
                }
                catch (Exception ex)
                {
                    strReply = ex.Message;   // the client went away (a cancelled upload)
                }
                string strRaw = context.Request.RawUrl;
                Console.WriteLine(context.Request.HttpMethod + " " + Regex.Replace(strRaw, "pwd=[^&]*", "pwd=*") + " -> " + strReply);
            }
        }

        private static string Answer(HttpListenerRequest request)
        {
            if (request.HttpMethod == "POST")
            {
                return Upload(request);
            }
            Dictionary<string, string> query = new Dictionary<string, string>();
            int q = request.RawUrl.IndexOf('?');
            foreach (string item in q < 0 ? new string[0] : request.RawUrl.Substring(q + 1).Split('&'))
            {
                int eq = item.IndexOf('=');
                query[eq < 0 ? item : item.Substring(0, eq)] = eq < 0 ? "" : Uri.UnescapeDataString(item.Substring(eq + 1));
            }
            if (query.ContainsKey("status"))
            {
                return "<DataLoggerVault><Status>active</Status></DataLoggerVault>";
            }
            if (query.ContainsKey("vaccount"))
            {
                string strUser, strPassword;
                query.TryGetValue("uid", out strUser);
                query.TryGetValue("pwd", out strPassword);
                return "<VaultUser><VerifiedCredentials>" + (IsUser(strUser, strPassword) ? "true" : "false") + "</VerifiedCredentials></VaultUser>";
            }
            return Message("Unknown request");
        }

        private static bool IsUser(string strUser, string strPassword)
        {
            foreach (string line in File.ReadAllLines(strUsersFile))
            {
                string[] pair = line.Trim().Split(new char[] { ' ', '\t' }, 2);
                if (pair.Length == 2 && pair[0] == strUser && pair[1].Trim() == strPassword)
                {
                    return true;
                }
            }
            return false;
        }

        // Latin-1 maps each byte to one char, so the file's bytes come back unchanged.
        private static string Upload(HttpListenerRequest request)
        {
            Match boundary = Regex.Match(request.ContentType ?? "", "boundary=\"?([^\";]+)");
            if (!boundary.Success)
            {
                return Message("Not a multipart/form-data request");
            }
            Encoding latin1 = Encoding.GetEncoding(28591);
            MemoryStream body = new MemoryStream();
            request.InputStream.CopyTo(body);
            Dictionary<string, string> fields = new Dictionary<string, string>();
            string strFileName = null;
            byte[] file = null;
            string strBody = latin1.GetString(body.ToArray());
            if (!strBody.Contains("--" + boundary.Groups[1].Value + "--"))
            {
                return Message("Incomplete request");   // a cancelled upload
            }
            foreach (string part in strBody.Split(new string[] { "--" + boundary.Groups[1].Value }, StringSplitOptions.None))
            {
                int headEnd = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                if (headEnd < 0 || !part.EndsWith("\r\n", StringComparison.Ordinal))
                {
                    continue;   // the preamble and the closing "--"
                }
                string strHead = Encoding.UTF8.GetString(latin1.GetBytes(part.Substring(0, headEnd)));
                byte[] content = latin1.GetBytes(part.Substring(headEnd + 4, part.Length - headEnd - 6));
                Match fileName = Regex.Match(strHead, "filename=\"([^\"]*)\"");
                if (fileName.Success)
                {
                    strFileName = fileName.Groups[1].Value;
                    file = content;
                }
                else
                {
                    fields[Regex.Match(strHead, "[; ]name=\"([^\"]*)\"").Groups[1].Value] = Encoding.UTF8.GetString(content);
                }
            }
            string strUser, strPassword, strJReport;
            fields.TryGetValue("uid", out strUser);
            fields.TryGetValue("pwd", out strPassword);
            fields.TryGetValue("jreport", out strJReport);
            if (!IsUser(strUser, strPassword))
            {
                return Message("Unknown user name or password");
            }
            if (strJReport != "1" || file == null)
            {
                return Message("No joint report in the request");
            }
            strFileName = Path.GetFileName(strFileName.Replace('\\', '/'));
            string strUserFolder = Path.Combine(strStoreFolder, strUser);
            Directory.CreateDirectory(strUserFolder);
            string strPath = Path.Combine(strUserFolder, strFileName);
            string strJoint = "<JointReport><JointId>" + SecurityElement.Escape(Path.GetFileNameWithoutExtension(strFileName)) + "</JointId><Accepted>";
            if (File.Exists(strPath) && File.ReadAllBytes(strPath).SequenceEqual(file))
            {
                return strJoint + "Duplicate</Accepted></JointReport>";
            }
            File.WriteAllBytes(strPath, file);
            return strJoint + "true</Accepted></JointReport>";
        }

        private static string Message(string strWhy)
        {
            return "<Error><Message>" + SecurityElement.Escape(strWhy) + "</Message></Error>";
        }
    }
}
