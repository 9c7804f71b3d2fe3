// Stand-in for Microsoft.WindowsCE.Forms.HardwareButton, the hand-held's application keys (see README).
// The keys send their own key codes to the associated control, as on the device.
using System.Windows.Forms;

namespace Microsoft.WindowsCE.Forms
{
    public enum HardwareKeys
    {
        None = 0,
        ApplicationKey1 = 0xC1,
        ApplicationKey2 = 0xC2,
        ApplicationKey3 = 0xC3,
        ApplicationKey4 = 0xC4,
        ApplicationKey5 = 0xC5,
        ApplicationKey6 = 0xC6
    }

    public class HardwareButton
    {
        public Control AssociatedControl { get; set; }

        public HardwareKeys HardwareKey { get; set; }
    }
}
