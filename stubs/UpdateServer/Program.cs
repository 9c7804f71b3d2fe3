// Stand-in for the software update server of DL5m. On http://127.0.0.1:PORT/ it answers
// GET ?version with the latest version number (e.g. "v1.1.3") and GET ?setup with the bytes of
// the setup file, read anew for each request; anything else is 404. Each request is logged
// on standard output.
// Usage: mono UpdateServer.exe PORT VERSION SETUP_FILE
using System;
using System.IO;
using System.Net;
using System.Text;

namespace UpdateServer
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: UpdateServer.exe PORT VERSION SETUP_FILE");
                return 2;
            }
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
            listener.Start();
            Console.WriteLine("update server on 127.0.0.1:" + args[0] + ", version " + args[1] + ", setup " + args[2]);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string strQuery = context.Request.Url.Query;
                byte[] reply = null;
                try
                {
                    if (strQuery == "?version")
                        reply = Encoding.UTF8.GetBytes(args[1]);
                    else if (strQuery == "?setup")
                        reply = File.ReadAllBytes(args[2]);
                }
                catch (IOException ex)
                {
                    Console.Error.WriteLine(ex.Message);
                }
                context.Response.StatusCode = reply == null ? 404 : 200;
                if (reply != null)
                {
                    context.Response.ContentType = strQuery == "?setup" ? "application/octet-stream" : "text/plain; charset=utf-8";
                    context.Response.ContentLength64 = reply.Length;
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                }
                context.Response.Close();
                Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + " -> " + context.Response.StatusCode);
            }
        }
    }
}
