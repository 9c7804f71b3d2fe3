// Stand-in for Microsoft.WindowsCE.Forms.InputPanel, the hand-held's soft keyboard (see README).
// A PC has a real keyboard: the panel only keeps its state and tells when it changes.
using System;
using System.ComponentModel;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel : Component
    {
        private bool bEnabled;

        public event EventHandler EnabledChanged;

        public InputPanel()
        {
        }

        public InputPanel(IContainer container)
        {
            container.Add(this);
        }

        public bool Enabled
        {
            get { return bEnabled; }
            set
            {
                if (bEnabled == value)
                    return;
                bEnabled = value;
                if (EnabledChanged != null)
                    EnabledChanged(this, EventArgs.Empty);
            }
        }
    }
}
