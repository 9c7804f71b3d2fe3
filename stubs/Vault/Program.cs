// Stand-in for the DataLogger Vault web service of DL5m. On http://127.0.0.1:PORT/ (any path) it
// answers, always as UTF-8 XML:
//   GET ?status                 <DataLoggerVault><Status>active</Status></DataLoggerVault>
//   GET ?vaccount&uid=U&pwd=P   <VaultUser><VerifiedCredentials>true|false</VerifiedCredentials></VaultUser>
//   POST multipart/form-data with uid, pwd and a report file (as SendReportToVault sends it): stores
//        the file as STORE_FOLDER/uid/name and answers
//        <JointReport><JointId>name</JointId><Accepted>true</Accepted></JointReport>, or
//        <Accepted>Duplicate</Accepted> when it already holds that name with the same bytes;
//        a bad user or a cut-off upload gets <Error><Message>why</Message></Error>.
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

        private static void Main(string[] args)
        {
            strUsersFile = args[1];
            strStoreFolder = args[2];
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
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
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                    context.Response.Close();
                }
                catch (Exception ex)
                {
                    strReply = ex.Message;   // the client went away (a cancelled upload)
                }
                Console.WriteLine(context.Request.HttpMethod + " " + context.Request.RawUrl + " -> " + strReply);
            }
        }

        private static string Answer(HttpListenerRequest request)
        {
            if (request.HttpMethod == "POST")
            {
                return Upload(request);
            }
            switch (request.QueryString[null])   // the item without "=": ?status, ?vaccount&...
            {
                case "status":
                    return "<DataLoggerVault><Status>active</Status></DataLoggerVault>";
                case "vaccount":
                    return "<VaultUser><VerifiedCredentials>" + (IsUser(request.QueryString["uid"], request.QueryString["pwd"]) ? "true" : "false") + "</VerifiedCredentials></VaultUser>";
            }
            return Message("Unknown request");
        }

        private static bool IsUser(string strUser, string strPassword)
        {
            return File.ReadAllLines(strUsersFile).Any(line => line.Trim() == strUser + " " + strPassword);
        }

        // Latin-1 maps each byte to one char, so the file's bytes come back unchanged.
        private static string Upload(HttpListenerRequest request)
        {
            string strBoundary = "--" + Regex.Match(request.ContentType, "boundary=([^;]+)").Groups[1].Value;
            Encoding latin1 = Encoding.GetEncoding(28591);
            MemoryStream body = new MemoryStream();
            request.InputStream.CopyTo(body);
            string strBody = latin1.GetString(body.ToArray());
            if (!strBody.Contains(strBoundary + "--"))
            {
                return Message("Incomplete request");   // a cancelled upload
            }
            Dictionary<string, string> fields = new Dictionary<string, string>();
            string strFileName = null;
            byte[] file = null;
            foreach (string part in strBody.Split(new string[] { strBoundary }, StringSplitOptions.None))
            {
                int headEnd = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                if (headEnd < 0)
                {
                    continue;   // the preamble and the closing "--"
                }
                string strHead = Encoding.UTF8.GetString(latin1.GetBytes(part.Substring(0, headEnd)));
                byte[] content = latin1.GetBytes(part.Substring(headEnd + 4, part.Length - headEnd - 6));
                Match fileName = Regex.Match(strHead, "filename=\"([^\"]*)\"");
                if (fileName.Success)
                {
                    strFileName = Path.GetFileName(fileName.Groups[1].Value);
                    file = content;
                }
                else
                {
                    fields[Regex.Match(strHead, " name=\"([^\"]*)\"").Groups[1].Value] = Encoding.UTF8.GetString(content);
                }
            }
            if (!IsUser(fields["uid"], fields["pwd"]))
            {
                return Message("Unknown user name or password");
            }
            string strPath = Path.Combine(strStoreFolder, fields["uid"], strFileName);
            Directory.CreateDirectory(Path.GetDirectoryName(strPath));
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
