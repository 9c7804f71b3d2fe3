// Stand-in for the hand-held's programs that DL5m starts by path: \Windows\ScanAgent.exe,
// clock.exe, \Windows\ctlpnl.exe, \Program Files\Start\CellStart.exe, \Windows\awcpwrcd.exe and
// \Windows\awcpwr.exe. install.sh puts a copy of this one program under each name. It appends
// the name it was started as and its arguments to DevicePrograms.log (in $DL5M_RUN, else beside
// itself) and exits.
using System;
using System.IO;
using System.Reflection;

namespace DevicePrograms
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // Mono may pass the device's path with backslashes, after the working folder.
            string strSelf = Assembly.GetEntryAssembly().Location;
            string strName = strSelf.Substring(strSelf.LastIndexOfAny(new char[] { '/', '\\' }) + 1);
            string strLogFolder = Environment.GetEnvironmentVariable("DL5M_RUN");
            if (string.IsNullOrEmpty(strLogFolder))
                strLogFolder = AppDomain.CurrentDomain.BaseDirectory;

            File.AppendAllText(Path.Combine(strLogFolder, "DevicePrograms.log"),
                DateTime.Now.ToString("s") + " " + strName + " [" + string.Join(" ", args) + "]" + Environment.NewLine);
            return 0;
        }
    }
}
