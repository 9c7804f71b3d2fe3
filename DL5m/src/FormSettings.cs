/*
 * Shows a settings dialog that loads the saved choices from FormDL5's static fields and
 * appRegistry into its controls on Load, and writes them back only when Save is picked. Cancel,
 * Save and the hidden exit gesture all leave through CloseSettingsForm, which stops the shared
 * timer before closing. Three hidden tap gestures share timerSettings: each has a millisecond
 * budget field and a tap counter, and every tick takes one Interval off each running budget and
 * clears a counter once its budget has run out. The exit gesture leaves its result in the public
 * bExitApp field, which Load sets back to false on every open.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;


namespace DL5m
{
    // The Settings form. An instance of it can be instantiated and opened as a dialog box from any displayed form. //

    public partial class FormSettings : Form
    {
        /// <summary>
        /// Flag passed to SHapi.SHFullScreen each time the form is activated.
        /// </summary>
        private const int SHFS_HIDESTARTICON = 0x0020;

        public FormSettings()
        {
            // Must run first, because the lines below change controls that InitializeComponent
            // creates.
            InitializeComponent();

            this.linkLabelLanguage.TabStop = false;
            // Replaces the designer's light colour and "Exit" caption, so the 10-pixel strip
            // inside the 6-pixel separator panel shows no label even though it still takes the
            // exit taps.
            this.buttonExit.BackColor = Color.Black;
            this.buttonExit.Text = "";
        }

        
        // This is the main function for translating the settings menu items and button text into the users' Primary Language.//
        private void SetupFormSettingText()
        {
            // This function sets the Text strings from the current display language (UsersLanguage or English).

            // Pressure units can be controlled from the settings page, including the displayed text of the pressure units

            this.Text = FormDL5.GetDisplayText((int)UsersLanguageIndexes.SettingssTitle);
            // Runs on every Load and after every language toggle, so any caption that must follow
            // the display language has to be set in this method.
            this.menuItemSave.Text = FormDL5.GetDisplayText((int)UsersLanguageIndexes.Save);
            this.menuItemCancel.Text = FormDL5.GetDisplayText((int)UsersLanguageIndexes.Cancel);
            this.linkLabelLanguage.Text = FormDL5.GetDisplayText((int)UsersLanguageIndexes.Language) + ":";
            this.checkBoxAllowEnglishToggle.Text = FormDL5.GetDisplayText((int)UsersLanguageIndexes.AllowToggleToEnglish);
            this.labelPressureUnits.Text = FormDL5.GetDisplayText((int)UsersLanguageIndexes.PressureUnits);
            this.labelTemperatureUnits.Text = FormDL5.GetDisplayText((int)UsersLanguageIndexes.TemperatureUnits);
            // Only psi is fixed text; the other unit captions come from FormDL5 helpers.
            this.radioButtonPSI.Text = "psi";
            this.radioButtonKgcm2.Text = FormDL5.kg_cmSqDisplayedText();
            this.radioButtonMPa.Text = FormDL5.MPaSqDisplayedText();
            this.radioButtonBAR.Text = FormDL5.barSqDisplayedText();

            // option to switch off the start up reminder
            this.checkBoxCalibReminder.Text = FormDL5.GetDisplayText((int)UsersLanguageIndexes.NoCalibReminders);

        }



        // This function closes the Settings form without saving any changes. //
        private void menuItemCancel_Click(object sender, EventArgs e)
        {
            // Nothing is written back, and the next Load re-reads the stored values, so edits made
            // before Cancel are dropped.
            CloseSettingsForm();
        }



        // This is the main function that is called whenever the Settings form is opened. //
        private void FormSettings_Load(object sender, EventArgs e)
        {

            // This function is called everytime the Settings menu is opened.  It restores the (Allow) EnglishToggle check box to show whether it is enabled or not,
            // and it restores the Language combo box drop-down to show the Users' Primary Language.
            // In addtion, the Settings form's text is translated to the current display language using SetupFormSettingText.

            this.checkBoxAllowEnglishToggle.Checked = FormDL5.bAllowToggleToEnglish;
            // The combo's Text is set directly rather than through a selected item, and Save reads
            // Text back, so whatever string is stored is what gets saved again.
            this.comboBoxLanguages.Text = FormDL5.strUsersLanguage;


            // Initialise check box to show the inverted bCalibrationReminderOff flag
            this.checkBoxCalibReminder.Checked = ! FormDL5.appRegistry.bCalibrationReminderOff;


            // reflect pressure units from registry
            int inx = FormDL5.appRegistry.PressureUnitInx;
            // The default branch covers Psi and any other stored index. For example, a stored
            // value of 7 selects psi, and the next Save then writes Psi back.
            switch (inx)
            {
                default:
                    this.radioButtonPSI.Checked = true;
                    break;
                case ((int)UserPressureUnitIndexes.Bar):
                    this.radioButtonBAR.Checked = true;
                    break;
                case ((int)UserPressureUnitIndexes.Kg_Cm2):
                    this.radioButtonKgcm2.Checked = true;
                    break;
                case ((int)UserPressureUnitIndexes.MPa):
                    this.radioButtonMPa.Checked = true;
                    break;
            }

            // reflect temperature units from registry
            inx = FormDL5.appRegistry.TempUnitInx;
            // Every stored value other than DegreesC shows °F, which matches Save's fallback to
            // DegreesF.
            if (inx != (int)UserTempUnitIndexes.DegreesC)
            {
                this.radioButtonDegreesF.Checked = true;
            }
            else
            {
                this.radioButtonDegreesC.Checked = true;
            }

            // Option to connect phone and or Wi_Fi  on start-up
            this.checkBoxWiFi.Checked = FormDL5.appRegistry.bSwitchOnWiFi;
            this.checkBoxPhone.Checked = FormDL5.appRegistry.bSwitchOnPhone;
            // Captions are rebuilt from the current display language on every open, after the
            // stored values have been loaded.
            SetupFormSettingText();
            // focus on a picture box rather than the combobox so the keyboard doesn't automatically open
            this.pictureBoxWiFi.Focus();

            // Control the three main actions of the Settings Form:
            // Exit the App; Open up the IE control panel; and open the Cell Phone functions.

            // Initialise the exit flag
            bExitApp = false;

            // Start the timing function for the three button functions
            timerSettings.Enabled = true;
        }


        // This launches on the saving of settings. // 
        private void menuItemSave_Click(object sender, EventArgs e)
        {
            // The display language is set to the chosen language as well, so an English toggle
            // that was active before Save is replaced by the chosen language.
            FormDL5.strUsersLanguage = this.comboBoxLanguages.Text;  
            FormDL5.strDisplayLanguage = this.comboBoxLanguages.Text;   

            // The static fields change the running app; the appRegistry copies hold the choices
            // for later starts.
            FormDL5.appRegistry.strUsersLanguage = FormDL5.strUsersLanguage;
            FormDL5.appRegistry.strDisplayLanguage = FormDL5.strDisplayLanguage;

            FormDL5.appRegistry.bAllowToggleToEnglish = this.checkBoxAllowEnglishToggle.Checked;
            FormDL5.bAllowToggleToEnglish = this.checkBoxAllowEnglishToggle.Checked; // Needs to be set before return to main page.

            // Calibration Reminder check box.  Reminder is switched off when the flag is true
            FormDL5.appRegistry.bCalibrationReminderOff = !this.checkBoxCalibReminder.Checked;

            // Save pressure units in registry

            if (radioButtonBAR.Checked)
            {
                // The radio buttons share one panel, so at most one is checked, and the order of
                // these tests only matters in the fallback to Psi.
                FormDL5.appRegistry.PressureUnitInx = (int)UserPressureUnitIndexes.Bar;
            }
            else if (radioButtonKgcm2.Checked)
            {
                FormDL5.appRegistry.PressureUnitInx = (int)UserPressureUnitIndexes.Kg_Cm2;
            }
            else if (radioButtonMPa.Checked)
            {
                FormDL5.appRegistry.PressureUnitInx = (int)UserPressureUnitIndexes.MPa;
            }
            else
            {
                // Reached when BAR, kg/cm² and MPa are all unchecked.
                FormDL5.appRegistry.PressureUnitInx = (int)UserPressureUnitIndexes.Psi;
            }

            // Save temperature units in the registry

            if (radioButtonDegreesC.Checked)
            {
                FormDL5.appRegistry.TempUnitInx = (int)UserTempUnitIndexes.DegreesC;
            }
            else 
            {
                FormDL5.appRegistry.TempUnitInx = (int)UserTempUnitIndexes.DegreesF;
            }

            // Option to connect phone and or Wi-Fi on start-up
            // Saves the config state for the next program start.
            //
            FormDL5.appRegistry.bSwitchOnWiFi = this.checkBoxWiFi.Checked;
            // These flags are only stored here; this form does not switch Wi-Fi or the phone on.
            FormDL5.appRegistry.bSwitchOnPhone = this.checkBoxPhone.Checked;

            // Resetting ParametersEntered so that any changes to the units are picked up again
            FormDL5.appRegistry.ParametersEntered = 0;

            // Return from the Settings screen to the calling work form.  There is no 'roll-back' at this time on changes to
            // Settings so the user must adjust and save settings appropriately otherwise any inadvertent changes will result
            // in the displayed text being out of sync with the users' language.
            CloseSettingsForm();
        }

        // Collection of possible form exit routes
        private void CloseSettingsForm()
        {
            // Every exit path runs through here, so the timer is always stopped. In the exit
            // gesture, bExitApp is set before this call.
            this.inputPanelSettings.Enabled = false;
            this.timerSettings.Enabled = false;

            this.Close();
        }

        // This function toggles the display language of the Settings form. //
        private void linkLabelLanguage_Click(object sender, EventArgs e)
        {
            // Switches the display language and then re-translates this form at once; nothing is
            // stored until Save.
            FormDL5.ToggleDisplayLanguage();
            SetupFormSettingText();
        }

        private void inputPanelSettings_EnabledChanged(object sender, EventArgs e)
        {

        }

        // button-press action for the SIM functions
        private void pictureBoxSIM_Click(object sender, EventArgs e)
        {
            // only start timing if timer is 0 = no other taps were happening
            if (SIMtimerMS == 0)
            {
                // You're starting a new series of taps
                // give the user 1 sec to finish
                SIMtimerMS = 1000;
            }

            // only detect taps if we haven't slowed down and still in process
            if (SIMtimerMS > 0)
            {
                // count this tap
                SIMtapCounter += 1;
            }

            // 2 taps is enough: clear values and look at what we have
            if (SIMtapCounter > 1)
            {
                // clear counters so we are ready for next time
                SIMtapCounter = 0;
                // Example: the first tap sets the budget to 1000 ms and the counter to 1. A second
                // tap before the budget runs out makes the counter 2, which is more than 1, so
                // both fields are cleared here and the phone tool is launched.
                SIMtimerMS = 0;
                
                // see if it exists else ignore
                string strPhoneAppPath = "\\Program Files\\Start\\CellStart.exe";
                // If the file is missing, nothing happens. Process.Start returns without waiting,
                // unlike the Wi-Fi gesture.
                if (System.IO.File.Exists(strPhoneAppPath))
                    System.Diagnostics.Process.Start(strPhoneAppPath, "");
            }
        }

        // Use a timer to indicate whether a series of taps is underway
        
        private void timerSettings_Tick(object sender, EventArgs e)
        {
            // One timer serves all three gestures. Each pair is passed by reference, so the same
            // routine updates each gesture's own fields.
            DecrementTimerAndCounter(ref SIMtimerMS, ref SIMtapCounter);
            DecrementTimerAndCounter(ref ExitTimerMS, ref ExitTapCounter);
            DecrementTimerAndCounter(ref WiFiTimerMS, ref WiFiTapCounter);
            
        }

        /// <summary>
        /// A click handler only starts a new series when the budget is exactly 0, so 1000 and 3000
        /// must be multiples of timerSettings.Interval for the budget to come back to 0. Example
        /// with a 100 ms interval: after 10 ticks 1000 reaches 0, and the next tick clears the
        /// counter.
        /// </summary>
        private void DecrementTimerAndCounter(ref int timerMS, ref int Counter)
        {
            // Decrement the TMR value if it's still greater than zero
            if (timerMS > 0)
                timerMS -= timerSettings.Interval;
            else
                // reset the tap counter when the timer finished
                Counter = 0;
        }
        

        private void FormSettings_Activated(object sender, EventArgs e)
        {
            // Runs on every activation, so the setting is applied again when the form regains
            // focus after FormIE or a launched process closes.
            SHapi.SHFullScreen(this.Handle, SHFS_HIDESTARTICON);
        }

        // Timed click function for exiting the App
        private void buttonExit_Click(object sender, EventArgs e)
        {
            // only start timing if timer is 0 = no other taps were happening
            if (ExitTimerMS == 0)
            {
                // You're starting a new series of taps
                // give the user 3 sec to finish
                ExitTimerMS = 3000;
            }

            // only detect taps if we haven't slowed down and still in process
            if (ExitTimerMS > 0)
            {
                // count this tap
                ExitTapCounter += 1;
            }

            // 5 taps is enough: flag the exit and close
            if (ExitTapCounter > 4)
            {
                // Five taps must land within the 3000 ms budget. The first tap sets the budget and
                // makes the count 1, and the fifth makes 5, which is more than 4. The flag is set
                // before closing so that it is already true once the form has closed.
                bExitApp = true;
                CloseSettingsForm();
            }
        }

        // Timed click function for opening the IE Settings
        private void pictureBoxWiFi_Click(object sender, EventArgs e)
        {
            // only start timing if timer is 0 = no other taps were happening
            if (WiFiTimerMS == 0)
            {
                // You're starting a new series of taps
                // give the user 1 sec to finish
                WiFiTimerMS = 1000;
            }

            // only detect taps if we haven't slowed down and still in process
            if (WiFiTimerMS > 0)
            {
                // count this tap
                WiFiTapCounter += 1;
            }

            // 2 taps is enough: clear values and look at what we have
            if (WiFiTapCounter > 1)
            {
                // clear counters so we are ready for next time
                WiFiTapCounter = 0;
                // Clearing both fields here lets the next tap start a fresh series.
                WiFiTimerMS = 0;

                // see if it exists else ignore
                string strControlPanelPath = "\\Windows\\ctlpnl.exe";
                if (System.IO.File.Exists(strControlPanelPath))
                {
                    System.Diagnostics.Process pIE = new System.Diagnostics.Process();

                    pIE.StartInfo = new System.Diagnostics.ProcessStartInfo(strControlPanelPath, "\\Windows\\cplmain.cpl,17");
                    pIE.Start();
                    // Blocks the UI thread, and with it the timer ticks, until the control panel
                    // process ends, so FormIE opens only after that.
                    pIE.WaitForExit();
                    pIE.Dispose();

                    FormIE formIE = new FormIE();
                    formIE.ShowDialog();
                    // FormIE is modal and is disposed as soon as it closes.
                    formIE.Dispose();
                }
            }
        }
    }
}
