/*
 * Switches the hand-held's phone radio on or off by setting the power state of its radio
 * interface driver "RIL1:" through coredll: D0 is full power, D4 is off. FormDL5 reads the
 * present state from SystemState.PhoneRadioOff before calling SwitchOn or SwitchOff.
 */
using System;
using System.Runtime.InteropServices;

namespace DL5m
{
    public class PhoneRadio
    {
        private const string strRadioDevice = "RIL1:";
        private const int POWER_NAME = 0x00000001;
        private const int D0 = 0;   // full power
        private const int D4 = 4;   // off

        [DllImport("coredll.dll")]
        static extern int SetDevicePower(
            string pvDevice,
            int dwDeviceFlags,
            int DeviceState);

        public void SwitchOn()
        {
            SetDevicePower(strRadioDevice, POWER_NAME, D0);
        }

        public void SwitchOff()
        {
            SetDevicePower(strRadioDevice, POWER_NAME, D4);
        }
    }
}
