/*
 * Records the drag pressure for the current machine and then tells the workflow whether to go back
 * or forward. Load sets the unit label and calls SetupFormSettingText, which builds every display
 * string and picks a layout: hydraulic machines show the gauge reading with two menu choices,
 * while manual dial machines show a numeric text box placed where the reading would be. Each menu
 * handler writes FormDL5.strDragPressure, sets FormDL5.StepCode and closes the form. bFormLoaded
 * keeps the handlers from acting until Load has finished.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace DL5m
{
    public partial class FormGetDrag : Form
    {
        /// <summary>
        /// Set true only at the end of Load and cleared again before closing, so a second menu
        /// click on a form that is already closing does nothing.
        /// </summary>
        public bool bFormLoaded = false;  //use for preventing processing any events during FormGetDrag loading

        /// <summary>
        /// Recomputed from the pressure unit each time SetupFormSettingText runs, so it follows
        /// unit and language changes.
        /// </summary>
        string strDefaultDrag;
        private KeyProcess processKey = new KeyProcess();

        public FormGetDrag()
        {
            InitializeComponent();
            // textBoxManualDrag visible only if dial machine selected
            textBoxManualDrag.Visible = false;
        }

        private void FormGetDrag_Load(object sender, EventArgs e)
        {
            //Set invisible the formatting of hyper link
            linkLabelGaugePressure.TabStop = false;
            // The soft input panel stays disabled here, and both exit paths disable it again
            // before closing.
            inputPanelDrag.Enabled = false;

            // Manual machines overwrite this with a force unit in SetupFormSettingText.
            labelPressureUnit.Text = FormDL5.appRegistry.PressureUnitText;

            // Runs before bFormLoaded becomes true, so any menu events raised while the texts are
            // being set are ignored.
            SetupFormSettingText();

            bFormLoaded = true;
        }

        private void SetupFormSettingText()
        {
            //Change the text of the form
            this.Text = FormDL5.GetDisplayText((int)DL5m.DisplayStringCode.THE_DRAG_TEXTID);

            // set setDrag default for 30 psi setting
            strDefaultDrag = GetDefaultDrag();

            //Change the text of the menu item
            menuItemBack.Text = FormDL5.GetDisplayText((int)DL5m.DisplayStringCode.BACK_CHOICE_TEXTID);
            menuItemSetDrag.Text = FormDL5.GetDisplayText((int)DL5m.DisplayStringCode.SET_DRAG_TEXTID);
            menuItemTo30psi.Text = FormDL5.GetDisplayText((int)DL5m.DisplayStringCode.TO_30PSI_TEXTID);
            // The value and unit are appended with no separator, e.g. unit "bar" gives the
            // TO_30PSI text followed by "2.1bar".
            menuItemTo30psi.Text = menuItemTo30psi.Text + strDefaultDrag + FormDL5.appRegistry.PressureUnitText;
            menuItemToDisplayed.Text = FormDL5.GetDisplayText((int)DL5m.DisplayStringCode.TO_DISPLAYED_TEXTID);
            //HINT: Setup them first as the default condition for hydraulic machines
            labelDragInstructions.Text = FormDL5.GetDisplayText((int)DL5m.DisplayStringCode.MEASURE_FOR_DRAG_TEXTID);
            labelDragInstructions.Text += (strDefaultDrag + FormDL5.appRegistry.PressureUnitText + "\"");
            labelDragInstructions.Text += FormDL5.GetDisplayText((int)DL5m.DisplayStringCode.DEFAULTDRAG_TEXTID);
            labelDragInstructions.Text = FormDL5.GetDisplayText((int)DL5m.DisplayStringCode.MEASURE_FOR_DRAG_TEXTID);
            labelDragInstructions.Text += (strDefaultDrag + FormDL5.appRegistry.PressureUnitText + "\"");
            labelDragInstructions.Text += FormDL5.GetDisplayText((int)DL5m.DisplayStringCode.DEFAULTDRAG_TEXTID);

            // The manual branch replaces the hydraulic texts built above.
            if (FormMachine.IsManualMachine(FormDL5.appRegistry.MachineModel))
            {
                labelDragInstructions.Text = FormDL5.GetDisplayText((int)DL5m.DisplayStringCode.SET_DEFAULT_DRAG_TEXTID);
                menuItemTo30psi.Text = FormDL5.GetDisplayText((int)DL5m.DisplayStringCode.RUN_UP_MODE_TEXTID);

                // disable only dial machine drag displayed
                menuItemToDisplayed.Text = "";
                // The blank, disabled item leaves only the first choice usable, and that choice
                // reads the text box.
                menuItemToDisplayed.Enabled = false;

                linkLabelGaugePressure.Visible = false;  //no need to display iff any dial machine are selected

                textBoxManualDrag.Visible = true;  //set visible iff dial machine are selected
                // Aligns the box's right edge with the link label's right edge: with the designer
                // sizes, Right is 0 + 138 = 138, so Left = 138 - 88 = 50.
                textBoxManualDrag.Top = linkLabelGaugePressure.Top;
                textBoxManualDrag.Left = linkLabelGaugePressure.Right - textBoxManualDrag.Width;
                textBoxManualDrag.Visible = true;

                // Dial machines are labelled with a force unit rather than the pressure unit.
                labelPressureUnit.Text = GetManualForceUnitText(FormDL5.appRegistry.PressureUnitInx);
            }

            else
            {//for all hydraulic machines
                // Each branch sets both the visibility and the enabled state, so running this
                // again after a language toggle gives the same layout.
                textBoxManualDrag.Visible = false;

                linkLabelGaugePressure.Visible = true;

                menuItemTo30psi.Enabled = true;
                menuItemToDisplayed.Enabled = true;
            }
        }

        public static string GetManualForceUnitText(int PressureUnitInx)
        {
            // Only the LBF index gives "lbf"; every other index gives "N".
            if (PressureUnitInx == (int)DL5m.UNIT_TYPE.LBF)
                return "lbf";
            else
                return "N";
        }

        private string GetDefaultDrag()
        {
            string setDrag = "30";  // psi as default

            // Matches the unit text exactly; any unit not listed, such as "psi", keeps "30".
            switch (FormDL5.appRegistry.PressureUnitText)
            {
                case "bar":
                    // Formatted with the current culture, so the decimal separator may be a comma,
                    // e.g. "2,1".
                    return Convert.ToString(2.1, CultureInfo.CurrentCulture);
                case "kg/cm²":
                    return Convert.ToString(2.1, CultureInfo.CurrentCulture);
                case "MPa":
                    return Convert.ToString(0.21, CultureInfo.CurrentCulture);
            }
            return setDrag;
        }
        private void menuItemBack_Click(object sender, EventArgs e)
        {
            if (bFormLoaded) {  //for preventing processing any events during FormLoad
                bFormLoaded = false;
                inputPanelDrag.Enabled = false;
                // BACK tells the caller to step the workflow back instead of forward.
                FormDL5.StepCode = FormDL5.ActionCode.BACK;
                this.Close();
            }
        }

        private void menuItemTo30psi_Click(object sender, EventArgs e)
        {
            if (bFormLoaded) {  //for preventing processing any events during FormLoad
                if (FormMachine.IsManualMachine(FormDL5.appRegistry.MachineModel))
                {
                    FormDL5.strDragPressure = textBoxManualDrag.Text;
                    try
                    {
                        Convert.ToDouble(textBoxManualDrag.Text);
                    }
                    catch
                    {
                        FormDL5.strDragPressure = "0";
                    }               
                }
                else
                {
                    // Hydraulic machines record the unit-dependent default, e.g. "0.21" for MPa.
                    FormDL5.strDragPressure = strDefaultDrag;
                }
                ExitDialog();
            }
        }

        private void menuItemToDisplayed_Click(object sender, EventArgs e)
        {
            if (bFormLoaded) {  //for preventing processing any events during FormLoad
                // The shown gauge text is stored as is when it parses as a number, otherwise "0".
                FormDL5.strDragPressure = this.linkLabelGaugePressure.Text;
                try
                {
                    Convert.ToDouble(this.linkLabelGaugePressure.Text);
                }
                catch
                {
                    FormDL5.strDragPressure = "0";
                }               
                ExitDialog();
            }
        }

        private void ExitDialog()
        {
            // Clearing the flag before Close stops repeated menu clicks from setting StepCode
            // twice.
            bFormLoaded = false;
            inputPanelDrag.Enabled = false;
            FormDL5.StepCode = FormDL5.ActionCode.NEXT;
            this.Close();
        }

        private void linkLabelGaugePressure_Click(object sender, EventArgs e)
        {
            // This handler is not gated by bFormLoaded; it toggles the language and then rebuilds
            // every string, including the default drag.
            FormDL5.ToggleDisplayLanguage();
            SetupFormSettingText();
        }

        private void FormGetDrag_Activated(object sender, EventArgs e)
        {
            // Runs on every activation, not only on the first.
            SHapi.SHFullScreen(this.Handle, SHapi.SHFS_HIDESTARTICON);
        }

        private void textBoxManualDrag_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keystroke filtering is handed to KeyProcess, which gets the current text; the
            // designer also caps the box at 4 characters.
            processKey.NumericAndBackKeysOnly(this.textBoxManualDrag.Text, e);
        }
    }
}
