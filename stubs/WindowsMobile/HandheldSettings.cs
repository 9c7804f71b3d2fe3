// Stand-in for the Windows Mobile managed libraries: the hand-held's settings (see README),
// read from DL5M_* environment variables that the start command sets.
using System;

namespace Microsoft.WindowsMobile.Status
{
    internal static class HandheldSettings
    {
        internal static string Get(string name, string defaultValue)
        {
            string value = Environment.GetEnvironmentVariable("DL5M_" + name);
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }

        internal static bool Has(string name)
        {
            return Get(name, "0") == "1";
        }
    }
}
