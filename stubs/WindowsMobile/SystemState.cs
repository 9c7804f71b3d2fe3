// Stand-in for Microsoft.WindowsMobile.Status.SystemState, the hand-held's status (see README).
// Network connections are read from this machine; the phone radio's power from the device
// stand-in (coredll GetDevicePower); the rest from the hand-held's settings.
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

namespace Microsoft.WindowsMobile.Status
{
    public static class SystemState
    {
        // Power state D4 is off, as for any device of the hand-held.
        private const int D4 = 4;

        [DllImport("coredll.dll")]
        private static extern int GetDevicePower(string pvDevice, int dwDeviceFlags, ref int pDeviceState);

        public static bool BluetoothStateHardwarePresent { get { return HandheldSettings.Has("BLUETOOTH"); } }
        public static bool CameraPresent { get { return HandheldSettings.Has("CAMERA"); } }
        public static bool WiFiStateHardwarePresent { get { return HandheldSettings.Has("WIFI"); } }
        public static bool PhoneRadioPresent { get { return HandheldSettings.Has("PHONE_RADIO"); } }
        public static bool CradlePresent { get { return HandheldSettings.Has("CRADLE"); } }
        public static bool PhoneInvalidSim { get { return false; } }
        public static bool PhoneNoSim { get { return !HandheldSettings.Has("SIM"); } }
        public static int PhoneSignalStrength { get { return PhoneRadioOff ? 0 : int.Parse(HandheldSettings.Get("PHONE_SIGNAL", "0")); } }

        public static bool PhoneRadioOff
        {
            get
            {
                int state = D4;
                GetDevicePower("RIL1:", 1, ref state);
                return !PhoneRadioPresent || state == D4;
            }
        }

        // A network interface of this machine that is up, other than loopback, is a connection.
        public static int ConnectionsNetworkCount
        {
            get
            {
                return NetworkInterface.GetAllNetworkInterfaces().Count(n => n.OperationalStatus == OperationalStatus.Up
                    && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
            }
        }

        public static int ConnectionsCount { get { return ConnectionsNetworkCount; } }
        [DllImport("WifiControl.dll")]
        private static extern bool IsWifiOn();

        public static bool WiFiStatePowerOn { get { return WiFiStateHardwarePresent && IsWifiOn(); } }
        public static bool WiFiStateConnected { get { return WiFiStatePowerOn && ConnectionsNetworkCount > 0; } }
    }
}
