// Stand-in for ISdl5m.exe, the hand-held's installer: DL5m copies it into the ISdl5 folder as
// xISdl5m.exe, downloads the setup file beside it and starts it. It installs nothing: it appends
// to ISdl5m.log (in $DL5M_RUN, else beside itself) the arguments it got and the setup files it
// finds beside itself, with their sizes, and exits.
using System;
using System.IO;
using System.Reflection;

namespace Installer
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // Mono may pass the path with the device's backslashes.
            string strSelf = Assembly.GetEntryAssembly().Location.Replace('\\', '/');
            string strFolder = Path.GetDirectoryName(strSelf);
            string strLogFolder = Environment.GetEnvironmentVariable("DL5M_RUN");
            if (string.IsNullOrEmpty(strLogFolder))
                strLogFolder = strFolder;

            string strLog = DateTime.Now.ToString("s") + " " + Path.GetFileName(strSelf) + " args=[" + string.Join(" ", args) + "] in " + strFolder + Environment.NewLine;
            foreach (string strFile in Directory.GetFiles(strFolder))
            {
                string strName = Path.GetFileName(strFile);
                if (strName.EndsWith(".exe", StringComparison.OrdinalIgnoreCase) || strName.EndsWith(".dll", StringComparison.OrdinalIgnoreCase) || strName.EndsWith(".log"))
                    continue;
                strLog += "  setup file " + strName + " " + new FileInfo(strFile).Length + " bytes" + Environment.NewLine;
            }
            File.AppendAllText(Path.Combine(strLogFolder, "ISdl5m.log"), strLog);
            return 0;
        }
    }
}
