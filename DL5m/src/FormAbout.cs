/*
 * Shows an About screen that doubles as a live readout of a connected data logger and a way to
 * request zeroing its pressure offset. Load fills the localized texts, blanks the logger details
 * and starts a 200 ms timer. Each tick rebuilds the offset line and the whole label from static
 * fields on FormDL5, then blanks the logger details again while the pressure reading equals
 * FusionCalc.NOT_CONNECTED. The zero-pressure menu item is enabled only by the More popup's
 * firmware check and is disabled again by each clearing.
 */
using System;
using System.Windows.Forms;
using Microsoft.WindowsMobile.Status;
using Microsoft.WindowsCE.Forms;

namespace DL5m
{
    public partial class FormAbout : Form
    {
        /// <summary>
        /// Rebuilt on every timer tick; empty until the first tick.
        /// </summary>
        string strPressureOffset = "";

        FusionCalc fusionCalc = new FusionCalc();

        public FormAbout()
        {
            InitializeComponent();
        }

        private void FormAbout_Load(object sender, EventArgs e)
        {
            SetupFormSettingText();

            ClearDLdata();

            // Get updated values in timer
            timerAbout.Interval = 200;  // Unload event needs to kill timer instance
            timerAbout.Enabled = true;
        }

        void ClearDLdata()
        {
            // The chained assignment blanks the offset line and three FormDL5 strings in one
            // statement, so no logger details stay on screen.
            strPressureOffset = FormDL5.strCalibrationDateStamp = FormDL5.strDL4fmVersionNumber = FormDL5.strDL4serialNumber = "";
            
            FormDL5.SetToGetDLcalandSNstrings();

            // Stays disabled until the More menu is next opened and the firmware check passes.
            menuItemZeroPressure.Enabled = false;
        }

        private void menuItemBack_Click(object sender, EventArgs e)
        {
            // The timer is stopped before closing so no tick runs against a closed form.
            inputPanelAbout.Enabled = false;
            timerAbout.Enabled = false; // Unload event needs to kill timer instance
            this.Close();
        }

        private void SetupFormSettingText()
        {
            this.Text = FormDL5.GetDisplayText(72); // Set Form Title to Fusion setting text

            menuItemZeroPressure.Text = FormDL5.GetDisplayText(226) + "...";
            menuItemMore.Text = FormDL5.GetDisplayText(225);
            menuItemBack.Text = FormDL5.GetDisplayText(8);

            // Rebuilds the label so its prefixes use the current language.
            UpdatePressureSenderData();
        }

        private void UpdatePressureSenderData()
        {
            // Later lines come from FormDL5's static fields, so the label shows whatever those
            // hold at call time.
            labelCopyright.Text = "AlreTix " + FormDL5.strSWname + "\r\n"
                                + FormDL5.strSWversion + "\r\n"
                                + FormDL5.GetDisplayText(73) + FormDL5.strSWcopyright + "\r\nAlreTix Manufacturing, Inc.\r\n"
                                + "www.alretix.com" + "\r\n\r\n"

                                + FormDL5.GetDisplayText(95) + FormDL5.strReconSerialNumber + "\r\n"
                                + "DataLogger®: " + FormDL5.strDL4serialNumber + "\r\n"
                                + FormDL5.GetDisplayText(97) + FormDL5.strDL4fmVersionNumber + "\r\n"
                                + FormDL5.GetDisplayText(98) + FormDL5.strCalibrationDateStamp + "\r\n"
                                + strPressureOffset + "\r\n"
                                + fusionCalc.PSItoUserPressureValue(FormDL5.CurrentPressureInPSI, 0) + "psi";  // The PSItoUserPressureValue adds in the Zero setting if set
        }

        private void pictureBoxLogo_Click(object sender, EventArgs e)
        {
            // Tapping the logo switches language and redraws every localized text at once.
            FormDL5.ToggleDisplayLanguage();
            SetupFormSettingText();
        }

        private void timerAbout_Tick(object sender, EventArgs e)
        {
            // When PressureOffset equals int.MinValue only the label text is shown, with no number
            // after it.
            strPressureOffset = FormDL5.GetDisplayText(224) +(FormDL5.PressureOffset > int.MinValue ? FormDL5.PressureOffset.ToString() : "");

            UpdatePressureSenderData();

            // When device disconnects, privacy of diagnostic unit details must be maintained, therefore get rid of all data
            if (FormDL5.CurrentPressureInPSI == FusionCalc.NOT_CONNECTED) // not connected, so Diagnostic isn't being used
            {
                ClearDLdata();
            }
        }

        private void menuItemZeroPressure_Click(object sender, EventArgs e)
        {
            // Both confirmations default to No, so pressing Enter cancels.
            if (MessageBox.Show(FormDL5.GetDisplayText(227), FormDL5.GetDisplayText(226), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                return;

            MessageBox.Show(FormDL5.GetDisplayText(228), FormDL5.GetDisplayText(226), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

            if (MessageBox.Show(FormDL5.GetDisplayText(229), FormDL5.GetDisplayText(226), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                return;

            // Refuses to zero when the reading is beyond 30 psi either way, e.g. 31 or -31.
            if (FormDL5.CurrentPressureInPSI > 30 || FormDL5.CurrentPressureInPSI < -30)
            {
                MessageBox.Show(fusionCalc.PSItoUserPressureValue(FormDL5.CurrentPressureInPSI, 0) + "psi " + FormDL5.GetDisplayText(230), FormDL5.GetDisplayText(226), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            // Only raises the flag on FormDL5; this form does nothing further with it.
            FormDL5.bZeroPressure = true;
        }

        private void menuItemMore_Popup(object sender, EventArgs e)
        {
            // Firmware 0.0 through 0.6 disables the item; 0.7 or any major version above 0 enables
            // it.
            if ((FormDL5.FWversionMajor == 0 && FormDL5.FWversionMinor == 0) || (FormDL5.FWversionMajor == 0 && FormDL5.FWversionMinor <= 6))
                menuItemZeroPressure.Enabled = false;
            else
                menuItemZeroPressure.Enabled = true;
        }

        private void FormAbout_Activated(object sender, EventArgs e)
        {
            // Runs on every activation to hide the Start icon.
            SHapi.SHFullScreen(this.Handle, SHapi.SHFS_HIDESTARTICON);
        }
    }
}
