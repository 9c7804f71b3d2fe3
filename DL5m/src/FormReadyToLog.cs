/*
 * Shows an instruction and reports the operator's choice through FormDL5.StepCode before closing:
 * Start gives NEXT, Back gives BACK and the Cancel button gives CANCEL. Load fills every caption
 * from FormDL5.GetDisplayText and only then sets bFormLoaded. The menu handlers act only while
 * that flag is true and clear it first, so a second tap before the form has closed does nothing.
 * While the flag is set, the soft input panel is forced back to disabled whenever it changes.
 */
using System;
using System.Windows.Forms;

namespace DL5m
{
    public partial class FormReadyToLog : Form
    {
        /// <summary>
        /// Public, true only between a finished Load and the first exit; it also gates the input
        /// panel suppression.
        /// </summary>
        public bool bFormLoaded = false;

        public FormReadyToLog() {
            InitializeComponent();
            this.linkLabelInstruction.TabStop = false;
        }

        private void FormReadyToLog_Load(object sender, EventArgs e) {
            SetupFormSettingText();
            bFormLoaded = true;
        }
        private void SetupFormSettingText() {
            Text = FormDL5.GetDisplayText(150);

            linkLabelInstruction.Text = FormDL5.GetDisplayText(58);
            menuItemBack.Text = FormDL5.GetDisplayText(8);
            menuItemLog.Text = FormDL5.GetDisplayText(65);
            menuItemStart.Text = FormDL5.GetDisplayText(66);
            buttonCancel.Text = FormDL5.GetDisplayText(4);
        }
        /// <summary>
        /// Clearing the flag first also stops the EnabledChanged handler from reacting while the
        /// panel is switched off here.
        /// </summary>
        private void menuItemStart_Click(object sender, EventArgs e) {
            if(bFormLoaded) {
                bFormLoaded = false;

                inputPanelReadyToLog.Enabled = false;
                FormDL5.StepCode = FormDL5.ActionCode.NEXT;
                Close();
            }
        }
        private void menuItemBack_Click(object sender, EventArgs e) {
            if(bFormLoaded) {
                bFormLoaded = false;

                inputPanelReadyToLog.Enabled = false;
                FormDL5.StepCode = FormDL5.ActionCode.BACK;
                Close();
            }
        }
        /// <summary>
        /// Re-running SetupFormSettingText after the toggle switches every caption, including the
        /// menu items, to the new language at once.
        /// </summary>
        private void linkLabelInstruction_Click(object sender, EventArgs e) {
            FormDL5.ToggleDisplayLanguage();

            SetupFormSettingText();
        }
        /// <summary>
        /// Unlike the menu items, this handler does not check bFormLoaded, so it always records
        /// CANCEL and closes.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e) {
            bFormLoaded = false;

            inputPanelReadyToLog.Enabled = false;
            FormDL5.StepCode = FormDL5.ActionCode.CANCEL;
            Close();
        }
        private void inputPanelReadyToLog_EnabledChanged(object sender, EventArgs e) {
            if(bFormLoaded) {
                inputPanelReadyToLog.Enabled = false;
            }
        }

        /// <summary>
        /// Runs on every activation, so the call is repeated each time the form regains focus.
        /// </summary>
        private void FormReadyToLog_Activated(object sender, EventArgs e) {
            // Hide the Start icon.  This is necessary since the main menu is being overriden.
            //          This may not be necessary on all devices.
            SHapi.SHFullScreen(this.Handle, SHapi.SHFS_HIDESTARTICON);
        }
    }
}
