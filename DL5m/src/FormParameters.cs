/*
 * Collects the bead, soak and fuse pressures, the heater temperature range and the fitting
 * dimensions, then writes them into FormDL5.appRegistry and closes with a step code. Load fills in
 * defaults and the saved dimensions, and SetupFormSettingText supplies every caption through
 * FormDL5.GetDisplayText. Next stores all fields, converts each pressure through FusionCalc,
 * validates the dimensions and derives the cross-section area. When that succeeds it appends the
 * dimensions to the report, sets StepCode to NEXT and closes. Back sets StepCode to BACK without
 * storing anything, and bFormLoaded gates both menu handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DL5m
{
    public class FormParameters : Form
    {
        /// <summary>
        /// One shared key filter that every text box's KeyPress handler routes through.
        /// </summary>
        private KeyProcess processKey = new KeyProcess(); 
        /// <summary>
        /// Set true only as the last step of Load and cleared just before each Close, so menu
        /// clicks before setup finishes, or after the form has begun closing, do nothing.
        /// </summary>
        bool bFormLoaded;
        /// <summary>
        /// Suffix appended to each dimension in the report: for inches a space plus display text
        /// 137, for millimetres "mm" with no leading space.
        /// </summary>
        string strDimensionUnit;

        public FormParameters()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Leaves appRegistry untouched, so anything typed on this form is discarded when going
        /// back.
        /// </summary>
        private void menuItemBack_Click(object sender, EventArgs e)
        {
            if (bFormLoaded)
            {
                bFormLoaded = false;
                // Disabling the input panel hides the soft keyboard before the form closes.
                inputPanelParameters.Enabled = false;
                FormDL5.StepCode = FormDL5.ActionCode.BACK;
                Close();
            }
        }

        private void menuItemNext_Click(object sender, EventArgs e)
        {
            if (bFormLoaded)
            {
                // Every field is written to the registry before validation, so values persist even
                // when CheckFittingParameters fails and the form stays open.
                FormDL5.appRegistry.BeadIFpressure = textBoxBead.Text.Trim();
                FormDL5.appRegistry.BeadIFPpsi = FusionCalc.strConvertIFPtoPSI(FormDL5.appRegistry.BeadIFpressure, FormDL5.appRegistry.PressureUnitInx); 
                FormDL5.appRegistry.SoakIFpressure = textBoxSoak.Text.Trim();
                FormDL5.appRegistry.SoakIFPpsi = FusionCalc.strConvertIFPtoPSI(FormDL5.appRegistry.SoakIFpressure, FormDL5.appRegistry.PressureUnitInx); 
                FormDL5.appRegistry.FuseIFpressure = textBoxFuse.Text.Trim();
                FormDL5.appRegistry.FuseIFPpsi = FusionCalc.strConvertIFPtoPSI(FormDL5.appRegistry.FuseIFpressure, FormDL5.appRegistry.PressureUnitInx); 
                FormDL5.appRegistry.CoolIFpressure = ""; // No cooling force field on MDL-5
                FormDL5.appRegistry.CoolIFPpsi = FusionCalc.strConvertIFPtoPSI(FormDL5.appRegistry.CoolIFpressure, FormDL5.appRegistry.PressureUnitInx); 
                FormDL5.appRegistry.MinSpecHeaterTemp = textBoxMinSpecHeaterTemp.Text.Trim();
                FormDL5.appRegistry.MaxSpecHeaterTemp = textBoxMaxSpecHeaterTemp.Text.Trim();
                // Index 0 is the round fitting: the two shared text boxes feed OD and WT. Any
                // other index feeds base hole diameter, length and width. The fields of the shape
                // not chosen keep whatever they held.
                if (FormDL5.appRegistry.FittingBaseTypeInx == 0)
                {
                    FormDL5.appRegistry.FittingOD = textBoxODorBaseHoleDiam.Text.Trim();
                    FormDL5.appRegistry.FittingWT = textBoxWTorBaseLength.Text.Trim();
                }
                else
                {
                    FormDL5.appRegistry.FittingBHD = textBoxODorBaseHoleDiam.Text.Trim();
                    FormDL5.appRegistry.FittingBaseLen = textBoxWTorBaseLength.Text.Trim();
                    FormDL5.appRegistry.FittingBaseWidth = textBoxBaseWidth.Text.Trim();
                }
                FormDL5.appRegistry.FittingInches = radioButtonInches.Checked;
                // Recomputed here because the user may have switched units since Load set it.
                strDimensionUnit = radioButtonInches.Checked ? " " + FormDL5.GetDisplayText(137) : "mm";
                // On failure nothing else happens; the offending box stays red and the user can
                // correct it and press Next again.
                if (CheckFittingParameters())
                {
                    AssembleFittingInfo();
                    bFormLoaded = false; 
                    inputPanelParameters.Enabled = false;
                    FormDL5.StepCode = FormDL5.ActionCode.NEXT;
                    Close();
                }
            }
        }

        /// <summary>
        /// Builds one report line per dimension, each starting with CRLF and
        /// FormDL5.strIndentSpacing. For example, a round OD of "4.5" in inches gives CRLF, indent,
        /// text 133, ": 4.5", a space and text 137. The WT line adds no ": " of its own after text
        /// 38.
        /// </summary>
        void AssembleFittingInfo()
        {
            string strReport = "";
            if (FormDL5.appRegistry.FittingBaseTypeInx == 0) // OD and WT only 
            {
                strReport += "\r\n" + FormDL5.strIndentSpacing + FormDL5.GetDisplayText(133) + ": " + FormDL5.appRegistry.FittingOD + strDimensionUnit;
                strReport += "\r\n" + FormDL5.strIndentSpacing + FormDL5.GetDisplayText(38) + FormDL5.appRegistry.FittingWT + strDimensionUnit;
            }
            else
            {
                labelFittingBase.Text = FormDL5.GetDisplayText(127);
                labelODorBaseHoleDiam.Text = FormDL5.GetDisplayText(134) + ":";
                labelWTorBaseLength.Text = FormDL5.GetDisplayText(135) + ":";
                labelBaseWidth.Text = FormDL5.GetDisplayText(136) + ":";
                strReport += "\r\n" + FormDL5.strIndentSpacing + FormDL5.GetDisplayText(134) + ": " + FormDL5.appRegistry.FittingBHD + strDimensionUnit;
                strReport += "\r\n" + FormDL5.strIndentSpacing + FormDL5.GetDisplayText(135) + ": " + FormDL5.appRegistry.FittingBaseLen + strDimensionUnit;
                strReport += "\r\n" + FormDL5.strIndentSpacing + FormDL5.GetDisplayText(136) + ": " + FormDL5.appRegistry.FittingBaseWidth + strDimensionUnit;
            }
            // Appends rather than replaces, so report text already in strPipeDataForReport is kept
            // ahead of these lines.
            FormDL5.appRegistry.strPipeDataForReport += strReport; 
        }

        /// <summary>
        /// Checks the stored dimension strings in order and stops at the first bad one, marking its
        /// box red and returning false. When all pass, it stores the cross-section area as a string
        /// in pipeAreaInInches. When the force comes directly from the fitting label it returns
        /// true at once and leaves pipeAreaInInches unchanged.
        /// </summary>
        bool CheckFittingParameters()
        {
            if (FormDL5.appRegistry.EnterForceFromFittingLabel) // No need to check pipe weights if force is enter directly 
                return true; 

            // Resets colours so a box marked red on an earlier failed attempt is cleared before
            // this check.
            textBoxODorBaseHoleDiam.BackColor = Color.White;
            textBoxWTorBaseLength.BackColor = Color.White;
            textBoxBaseWidth.BackColor = Color.White;

            double Area;
            double doubODorBaseHoleDiam, doubWTorBaseLength, doubBaseWidth;  

            if (FormDL5.appRegistry.FittingBaseTypeInx == 1) // Rectangle
            {
                if (FormDL5.appRegistry.FittingBHD == "")
                {
                    textBoxODorBaseHoleDiam.BackColor = Color.Red;
                    return false;
                }
                try 
                {
                    doubODorBaseHoleDiam = Convert.ToDouble(FormDL5.appRegistry.FittingBHD);
                }
                catch 
                {
                    doubODorBaseHoleDiam = 0;
                }
                if (doubODorBaseHoleDiam == 0)
                {
                    textBoxODorBaseHoleDiam.BackColor = Color.Red; 
                    return false;
                }
                if (FormDL5.appRegistry.FittingBaseLen == "")
                {
                    textBoxWTorBaseLength.BackColor = Color.Red;
                    return false;
                }
                try
                {
                    doubWTorBaseLength = Convert.ToDouble(FormDL5.appRegistry.FittingBaseLen);
                }
                catch
                {
                    doubWTorBaseLength = 0;
                }
                if (doubWTorBaseLength == 0)
                {
                    textBoxWTorBaseLength.BackColor = Color.Red;
                    return false;
                }
                if (FormDL5.appRegistry.FittingBaseWidth == "")
                {
                    textBoxBaseWidth.BackColor = Color.Red;
                    return false;
                }
                try
                {
                    doubBaseWidth = Convert.ToDouble(FormDL5.appRegistry.FittingBaseWidth);
                }
                catch
                {
                    doubBaseWidth = 0;
                }
                if (doubBaseWidth == 0)
                {
                    textBoxBaseWidth.BackColor = Color.Red;
                    return false;
                }
                // Rectangle base minus a round hole, with 0.7854 approximating pi/4. Example:
                // length 6, width 4, hole 2 gives 24 - 3.1416 = 20.8584.
                Area = doubWTorBaseLength * doubBaseWidth - doubODorBaseHoleDiam * doubODorBaseHoleDiam * 0.7854;
            }
            else // round pipe
            {
                if (FormDL5.appRegistry.FittingOD == "")
                {
                    textBoxODorBaseHoleDiam.BackColor = Color.Red;
                    return false;
                }
                try
                {
                    doubODorBaseHoleDiam = Convert.ToDouble(FormDL5.appRegistry.FittingOD);
                }
                catch
                {
                    doubODorBaseHoleDiam = 0;
                }
                if (doubODorBaseHoleDiam == 0)
                {
                    textBoxODorBaseHoleDiam.BackColor = Color.Red;
                    return false;
                }
                if (FormDL5.appRegistry.FittingWT == "")
                {
                    textBoxWTorBaseLength.BackColor = Color.Red;
                    return false;
                }
                try
                {
                    doubWTorBaseLength = Convert.ToDouble(FormDL5.appRegistry.FittingWT);
                }
                catch
                {
                    doubWTorBaseLength = 0;
                }
                if (doubWTorBaseLength == 0)
                {
                    textBoxWTorBaseLength.BackColor = Color.Red;
                    return false;
                }
                // Pipe wall ring area: pi*(OD - WT)*WT equals pi/4*(OD² - ID²) with ID = OD -
                // 2*WT. Example: OD 4.5, WT 0.5 gives 4.0*0.5*3.1416 = 6.2832.
                Area = (doubODorBaseHoleDiam - doubWTorBaseLength) * doubWTorBaseLength * 3.1416;               
            }
            // Catches cases such as WT equal to or larger than OD, a hole too large for the base,
            // or a negative value that passed the zero tests above.
            if (Area <= 0)  // the hole or the wall leaves no area
            {
                textBoxODorBaseHoleDiam.BackColor = Color.Red;
                textBoxWTorBaseLength.BackColor = Color.Red;
                return false;
            }

            // 645.16 is 25.4 squared; 20.8584 mm² becomes about 0.0323 in².
            if (FormDL5.appRegistry.FittingInches == false)
                Area = Area / 645.16; // convert from square mm to square inches. 

            // Stored in the current culture's number format by Convert.ToString.
            FormDL5.appRegistry.pipeAreaInInches = Convert.ToString(Area); 
            return true;
        }

        /// <summary>
        /// Pressures and heater limits are reset to fixed defaults each time the form loads,
        /// discarding earlier entries. The dimensions are restored from the registry for the shape
        /// chosen by FittingBaseTypeInx.
        /// </summary>
        private void FormParameters_Load(object sender, EventArgs e)
        {
            textBoxBead.Text = "60";
            textBoxSoak.Text = "0";
            textBoxFuse.Text = "30";
            textBoxMinSpecHeaterTemp.Text = "490"; 
            textBoxMaxSpecHeaterTemp.Text = "510";
            if (FormDL5.appRegistry.FittingBaseTypeInx == 0) // Round
            {
                textBoxODorBaseHoleDiam.Text = FormDL5.appRegistry.FittingOD;
                textBoxWTorBaseLength.Text = FormDL5.appRegistry.FittingWT;
            }
            else // Rect
            {
                textBoxODorBaseHoleDiam.Text = FormDL5.appRegistry.FittingBHD;
                textBoxWTorBaseLength.Text = FormDL5.appRegistry.FittingBaseLen;
                textBoxBaseWidth.Text = FormDL5.appRegistry.FittingBaseWidth; 
            }
            radioButtonInches.Checked = FormDL5.appRegistry.FittingInches;
            // Set explicitly so exactly one unit button is checked whatever the registry holds.
            radioButtonMM.Checked = !radioButtonInches.Checked;
            strDimensionUnit = radioButtonInches.Checked ? " " + FormDL5.GetDisplayText(137) : "mm";
            SetupFormSettingText(); 
            // Set last so the menu handlers stay inert until every field and caption is in place.
            bFormLoaded = true; 
        }

        /// <summary>
        /// Called on Load and again after each language toggle. Every label that receives a suffix
        /// with += is first reassigned, so repeated calls never stack suffixes.
        /// </summary>
        private void SetupFormSettingText()
        {
            // Form titile: 
            Text = FormDL5.GetDisplayText(131);

            // MainMenu Display 
            menuItemBack.Text = FormDL5.GetDisplayText(8);
            menuItemNext.Text = FormDL5.GetDisplayText(9);

            // Panel and label based on what to enter: force directly or through pipe dimensions:
            if (FormDL5.appRegistry.EnterForceFromFittingLabel) // Fitting Labeled, no need to enter dimensions
            {
                // Hidden when the force comes from the fitting label, matching
                // CheckFittingParameters, which then skips the dimension checks.
                panelFittingBase.Visible = false;
                linkLabelForceOrIFP.Text = FormDL5.GetDisplayText(132);
            }
            else // Enter Pipe Dimensions for calculation of area for IFP-to-Force-Conversion
            {
                panelFittingBase.Visible = true;
                linkLabelForceOrIFP.Text = FormDL5.GetDisplayText(39);
            }
            // Appends the pressure unit in parentheses to whichever caption was just assigned.
            linkLabelForceOrIFP.Text += " (" + FormDL5.appRegistry.PressureUnitText + "):";

            // Change fonts for certain displayed language per FormDL5.cs text synchronization requirements:
            AdjustFieldFontsPerLanguage();

            labelBead.Text = FormDL5.GetDisplayText(40);
            labelSoak.Text = FormDL5.GetDisplayText(41);
            labelFuse.Text = FormDL5.GetDisplayText(42);
            labelMinSpecHeaterTemp.Text = FormDL5.GetDisplayText(23); 
            labelMinSpecHeaterTemp.Text += " (" + FormDL5.appRegistry.TempUnitText + "):";
            if (FormDL5.appRegistry.FittingBaseTypeInx == 0) // Round
            {
                labelFittingBase.Text = FormDL5.GetDisplayText(126);
                labelODorBaseHoleDiam.Text = FormDL5.GetDisplayText(133) + ":";
                labelWTorBaseLength.Text = FormDL5.GetDisplayText(38);
                // A round fitting has no base width, so that label and box are hidden; the
                // rectangle branch shows them again.
                labelBaseWidth.Visible = false;
                textBoxBaseWidth.Visible = false;
            }
            else // Rect
            {
                labelFittingBase.Text = FormDL5.GetDisplayText(127);
                labelODorBaseHoleDiam.Text = FormDL5.GetDisplayText(134) + ":";
                labelWTorBaseLength.Text = FormDL5.GetDisplayText(135) + ":";
                labelBaseWidth.Text = FormDL5.GetDisplayText(136) + ":";
                labelBaseWidth.Visible = true;
                textBoxBaseWidth.Visible = true;
            }
            // Appends display text 130 and a colon to the shape caption set in either branch.
            labelFittingBase.Text += " " + FormDL5.GetDisplayText(130) + ":";
            radioButtonInches.Text = FormDL5.GetDisplayText(137);
            radioButtonMM.Text = FormDL5.mmDisplayedText();
        }
        /// <summary>
        /// Every affected label is set bold first, so switching away from a language that used the
        /// regular font restores bold.
        /// </summary>
        private void AdjustFieldFontsPerLanguage() // Fields in "Tahoma" Size 9 + Bold; some languages replace them with the regular font 
        {
            // Populate for default setting, then exceptions per language: 
            labelBead.Font = FormDL5.fontBold;
            linkLabelForceOrIFP.Font = FormDL5.fontBold;
            labelFittingBase.Font = FormDL5.fontBold;
            labelODorBaseHoleDiam.Font = FormDL5.fontBold;
            labelSoak.Font = FormDL5.fontBold;
            
            // Matches against the language names exactly as FormDL5.strDisplayLanguage holds them.
            if (FormDL5.strDisplayLanguage == "Русский") // Russian
            {
                labelBead.Font = FormDL5.fontRegular;
                linkLabelForceOrIFP.Font = FormDL5.fontRegular;
                labelFittingBase.Font = FormDL5.fontRegular;
                labelODorBaseHoleDiam.Font = FormDL5.fontRegular;
            }
            else if (FormDL5.strDisplayLanguage == "Español") // Spanish
            {
                labelODorBaseHoleDiam.Font = FormDL5.fontRegular;
            }
            else if (FormDL5.strDisplayLanguage == "Português") // Portuguese
            {
                labelSoak.Font = FormDL5.fontRegular;
            }
        }

        /// <summary>
        /// Switches the display language through FormDL5 and reapplies all captions and fonts;
        /// values already typed in the text boxes are not touched.
        /// </summary>
        private void linkLabelForceOrIFP_Click(object sender, EventArgs e)
        {
            FormDL5.ToggleDisplayLanguage();
            SetupFormSettingText();
        }

    #region Key Pressed 
        /// <summary>
        /// Each handler passes its box's current text and the key event to the shared processKey
        /// filter.
        /// </summary>
        private void textBoxBead_KeyPress(object sender, KeyPressEventArgs e)
        {
            processKey.NumericAndBackKeysOnly(textBoxBead.Text, e);  
        }

        private void textBoxSoak_KeyPress(object sender, KeyPressEventArgs e)
        {
            processKey.NumericAndBackKeysOnly(textBoxSoak.Text, e);  
        }

        private void textBoxFuse_KeyPress(object sender, KeyPressEventArgs e)
        {
            processKey.NumericAndBackKeysOnly(textBoxFuse.Text, e);  
        }

        private void textBoxMinSpecHeaterTemp_KeyPress(object sender, KeyPressEventArgs e)
        {
            processKey.NumericAndBackKeysOnly(textBoxMinSpecHeaterTemp.Text, e);               
        }

        private void textBoxMaxSpecHeaterTemp_KeyPress(object sender, KeyPressEventArgs e)
        {
            processKey.NumericAndBackKeysOnly(textBoxMaxSpecHeaterTemp.Text, e);  
        }

        private void textBoxODorBaseHoleDiam_KeyPress(object sender, KeyPressEventArgs e)
        {
            processKey.NumericAndBackKeysOnly(textBoxODorBaseHoleDiam.Text, e);  
        }

        private void textBoxWTorBaseLength_KeyPress(object sender, KeyPressEventArgs e)
        {
            processKey.NumericAndBackKeysOnly(textBoxWTorBaseLength.Text, e);  
        }
        private void textBoxBaseWidth_KeyPress(object sender, KeyPressEventArgs e)
        {
            processKey.NumericAndBackKeysOnly(textBoxBaseWidth.Text, e);  
        }
        #endregion

        #region Input panel on / off
        /// <summary>
        /// Toggles the soft input panel on and off each time the keyboard picture is tapped.
        /// </summary>
        private void pictureBoxKeyboard_Click(object sender, EventArgs e)
        {
            inputPanelParameters.Enabled = !inputPanelParameters.Enabled;
        }
        #endregion

        /// <summary>
        /// Runs on every activation, hiding the Start icon through SHapi.SHFullScreen for this
        /// window's handle.
        /// </summary>
        private void FormParameters_Activated(object sender, EventArgs e)
        {
            SHapi.SHFullScreen(this.Handle, SHapi.SHFS_HIDESTARTICON);
        } 

        #region windows forms code 
        /// <summary>
        /// Disposes the designer container, which owns the InputPanel, before the base form
        /// disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) 
                components.Dispose();
            base.Dispose(disposing);
        }
        private IContainer components;
        private System.Windows.Forms.Panel panelForceOrIFP;
        private System.Windows.Forms.LinkLabel linkLabelForceOrIFP;
        private System.Windows.Forms.TextBox textBoxFuse;
        private System.Windows.Forms.TextBox textBoxSoak;
        private System.Windows.Forms.TextBox textBoxBead;
        private System.Windows.Forms.Label labelFuse;
        private System.Windows.Forms.Label labelSoak;
        private System.Windows.Forms.Label labelBead;
        private System.Windows.Forms.TextBox textBoxWTorBaseLength;
        private System.Windows.Forms.Label labelWTorBaseLength;
        private System.Windows.Forms.TextBox textBoxODorBaseHoleDiam;
        private System.Windows.Forms.Label labelODorBaseHoleDiam;
        private System.Windows.Forms.Label labelFittingBase;
        private System.Windows.Forms.Panel panelFittingBase;
        private System.Windows.Forms.Label labelDash;
        private System.Windows.Forms.Label labelMinSpecHeaterTemp;
        private System.Windows.Forms.TextBox textBoxMaxSpecHeaterTemp;
        private System.Windows.Forms.TextBox textBoxMinSpecHeaterTemp;
        private System.Windows.Forms.RadioButton radioButtonMM;
        private System.Windows.Forms.RadioButton radioButtonInches;
        private System.Windows.Forms.TextBox textBoxBaseWidth;
        private System.Windows.Forms.Label labelBaseWidth;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItemBack;
        private System.Windows.Forms.MenuItem menuItemNext;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanelParameters;

        /// <summary>
        /// Designer layout: inches is checked by default, dimension and pressure boxes accept up to
        /// 5 characters, and the temperature boxes accept up to 3. Load and SetupFormSettingText
        /// overwrite the placeholder texts set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.inputPanelParameters = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.panelForceOrIFP = new System.Windows.Forms.Panel();
            this.textBoxFuse = new System.Windows.Forms.TextBox();
            this.textBoxSoak = new System.Windows.Forms.TextBox();
            this.textBoxBead = new System.Windows.Forms.TextBox();
            this.labelFuse = new System.Windows.Forms.Label();
            this.labelSoak = new System.Windows.Forms.Label();
            this.labelBead = new System.Windows.Forms.Label();
            this.linkLabelForceOrIFP = new System.Windows.Forms.LinkLabel();
            this.labelMinSpecHeaterTemp = new System.Windows.Forms.Label();
            this.textBoxMinSpecHeaterTemp = new System.Windows.Forms.TextBox();
            this.panelFittingBase = new System.Windows.Forms.Panel();
            this.radioButtonMM = new System.Windows.Forms.RadioButton();
            this.radioButtonInches = new System.Windows.Forms.RadioButton();
            this.textBoxBaseWidth = new System.Windows.Forms.TextBox();
            this.labelBaseWidth = new System.Windows.Forms.Label();
            this.textBoxWTorBaseLength = new System.Windows.Forms.TextBox();
            this.labelWTorBaseLength = new System.Windows.Forms.Label();
            this.textBoxODorBaseHoleDiam = new System.Windows.Forms.TextBox();
            this.labelODorBaseHoleDiam = new System.Windows.Forms.Label();
            this.labelFittingBase = new System.Windows.Forms.Label();
            this.labelDash = new System.Windows.Forms.Label();
            this.textBoxMaxSpecHeaterTemp = new System.Windows.Forms.TextBox();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemBack = new System.Windows.Forms.MenuItem();
            this.menuItemNext = new System.Windows.Forms.MenuItem();
            this.panelForceOrIFP.SuspendLayout();
            this.panelFittingBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelForceOrIFP
            // 
            this.panelForceOrIFP.BackColor = System.Drawing.Color.LightCyan;
            this.panelForceOrIFP.Controls.Add(this.textBoxFuse);
            this.panelForceOrIFP.Controls.Add(this.textBoxSoak);
            this.panelForceOrIFP.Controls.Add(this.textBoxBead);
            this.panelForceOrIFP.Controls.Add(this.labelFuse);
            this.panelForceOrIFP.Controls.Add(this.labelSoak);
            this.panelForceOrIFP.Controls.Add(this.labelBead);
            this.panelForceOrIFP.Controls.Add(this.linkLabelForceOrIFP);
            this.panelForceOrIFP.Location = new System.Drawing.Point(4, 0);
            this.panelForceOrIFP.Name = "panelForceOrIFP";
            this.panelForceOrIFP.Size = new System.Drawing.Size(233, 62);
            // 
            // textBoxFuse
            // 
            this.textBoxFuse.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.textBoxFuse.Location = new System.Drawing.Point(150, 35);
            this.textBoxFuse.MaxLength = 5;
            this.textBoxFuse.Name = "textBoxFuse";
            this.textBoxFuse.Size = new System.Drawing.Size(47, 21);
            this.textBoxFuse.TabIndex = 13;
            this.textBoxFuse.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxFuse_KeyPress);
            // 
            // textBoxSoak
            // 
            this.textBoxSoak.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.textBoxSoak.Location = new System.Drawing.Point(93, 35);
            this.textBoxSoak.MaxLength = 5;
            this.textBoxSoak.Name = "textBoxSoak";
            this.textBoxSoak.Size = new System.Drawing.Size(47, 21);
            this.textBoxSoak.TabIndex = 12;
            this.textBoxSoak.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxSoak_KeyPress);
            // 
            // textBoxBead
            // 
            this.textBoxBead.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.textBoxBead.Location = new System.Drawing.Point(35, 35);
            this.textBoxBead.MaxLength = 5;
            this.textBoxBead.Name = "textBoxBead";
            this.textBoxBead.Size = new System.Drawing.Size(47, 21);
            this.textBoxBead.TabIndex = 11;
            this.textBoxBead.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxBead_KeyPress);
            // 
            // labelFuse
            // 
            this.labelFuse.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelFuse.Location = new System.Drawing.Point(150, 18);
            this.labelFuse.Name = "labelFuse";
            this.labelFuse.Size = new System.Drawing.Size(47, 20);
            this.labelFuse.Text = "Fuse";
            this.labelFuse.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelSoak
            // 
            this.labelSoak.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelSoak.Location = new System.Drawing.Point(93, 18);
            this.labelSoak.Name = "labelSoak";
            this.labelSoak.Size = new System.Drawing.Size(47, 20);
            this.labelSoak.Text = "Soak";
            this.labelSoak.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelBead
            // 
            this.labelBead.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelBead.Location = new System.Drawing.Point(35, 18);
            this.labelBead.Name = "labelBead";
            this.labelBead.Size = new System.Drawing.Size(47, 20);
            this.labelBead.Text = "Bead";
            this.labelBead.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // linkLabelForceOrIFP
            // 
            this.linkLabelForceOrIFP.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.linkLabelForceOrIFP.ForeColor = System.Drawing.Color.Black;
            this.linkLabelForceOrIFP.Location = new System.Drawing.Point(1, 2);
            this.linkLabelForceOrIFP.Name = "linkLabelForceOrIFP";
            this.linkLabelForceOrIFP.Size = new System.Drawing.Size(229, 20);
            this.linkLabelForceOrIFP.TabIndex = 1;
            this.linkLabelForceOrIFP.Text = "Interfacial Pressures:";
            this.linkLabelForceOrIFP.Click += new System.EventHandler(this.linkLabelForceOrIFP_Click);
            // 
            // labelMinSpecHeaterTemp
            // 
            this.labelMinSpecHeaterTemp.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelMinSpecHeaterTemp.Location = new System.Drawing.Point(7, 64);
            this.labelMinSpecHeaterTemp.Name = "labelMinSpecHeaterTemp";
            this.labelMinSpecHeaterTemp.Size = new System.Drawing.Size(124, 20);
            this.labelMinSpecHeaterTemp.Text = "Heater (°F):";
            this.labelMinSpecHeaterTemp.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBoxMinSpecHeaterTemp
            // 
            this.textBoxMinSpecHeaterTemp.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.textBoxMinSpecHeaterTemp.Location = new System.Drawing.Point(131, 63);
            this.textBoxMinSpecHeaterTemp.MaxLength = 3;
            this.textBoxMinSpecHeaterTemp.Name = "textBoxMinSpecHeaterTemp";
            this.textBoxMinSpecHeaterTemp.Size = new System.Drawing.Size(37, 21);
            this.textBoxMinSpecHeaterTemp.TabIndex = 15;
            this.textBoxMinSpecHeaterTemp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMinSpecHeaterTemp_KeyPress);
            // 
            // panelFittingBase
            // 
            this.panelFittingBase.BackColor = System.Drawing.SystemColors.Info;
            this.panelFittingBase.Controls.Add(this.radioButtonMM);
            this.panelFittingBase.Controls.Add(this.radioButtonInches);
            this.panelFittingBase.Controls.Add(this.textBoxBaseWidth);
            this.panelFittingBase.Controls.Add(this.labelBaseWidth);
            this.panelFittingBase.Controls.Add(this.textBoxWTorBaseLength);
            this.panelFittingBase.Controls.Add(this.labelWTorBaseLength);
            this.panelFittingBase.Controls.Add(this.textBoxODorBaseHoleDiam);
            this.panelFittingBase.Controls.Add(this.labelODorBaseHoleDiam);
            this.panelFittingBase.Controls.Add(this.labelFittingBase);
            this.panelFittingBase.Location = new System.Drawing.Point(4, 85);
            this.panelFittingBase.Name = "panelFittingBase";
            this.panelFittingBase.Size = new System.Drawing.Size(233, 107);
            // 
            // radioButtonMM
            // 
            this.radioButtonMM.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioButtonMM.Location = new System.Drawing.Point(2, 83);
            this.radioButtonMM.Name = "radioButtonMM";
            this.radioButtonMM.Size = new System.Drawing.Size(49, 20);
            this.radioButtonMM.TabIndex = 8;
            this.radioButtonMM.Text = "mm";
            // 
            // radioButtonInches
            // 
            this.radioButtonInches.Checked = true;
            this.radioButtonInches.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioButtonInches.Location = new System.Drawing.Point(61, 83);
            this.radioButtonInches.Name = "radioButtonInches";
            this.radioButtonInches.Size = new System.Drawing.Size(79, 20);
            this.radioButtonInches.TabIndex = 7;
            this.radioButtonInches.Text = "in.";
            // 
            // textBoxBaseWidth
            // 
            this.textBoxBaseWidth.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.textBoxBaseWidth.Location = new System.Drawing.Point(186, 63);
            this.textBoxBaseWidth.MaxLength = 5;
            this.textBoxBaseWidth.Name = "textBoxBaseWidth";
            this.textBoxBaseWidth.Size = new System.Drawing.Size(43, 21);
            this.textBoxBaseWidth.TabIndex = 6;
            this.textBoxBaseWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxBaseWidth_KeyPress);
            // 
            // labelBaseWidth
            // 
            this.labelBaseWidth.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelBaseWidth.Location = new System.Drawing.Point(-4, 63);
            this.labelBaseWidth.Name = "labelBaseWidth";
            this.labelBaseWidth.Size = new System.Drawing.Size(190, 20);
            this.labelBaseWidth.Text = "Base Width:";
            this.labelBaseWidth.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBoxWTorBaseLength
            // 
            this.textBoxWTorBaseLength.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.textBoxWTorBaseLength.Location = new System.Drawing.Point(186, 40);
            this.textBoxWTorBaseLength.MaxLength = 5;
            this.textBoxWTorBaseLength.Name = "textBoxWTorBaseLength";
            this.textBoxWTorBaseLength.Size = new System.Drawing.Size(43, 21);
            this.textBoxWTorBaseLength.TabIndex = 4;
            this.textBoxWTorBaseLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxWTorBaseLength_KeyPress);
            // 
            // labelWTorBaseLength
            // 
            this.labelWTorBaseLength.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelWTorBaseLength.Location = new System.Drawing.Point(-4, 42);
            this.labelWTorBaseLength.Name = "labelWTorBaseLength";
            this.labelWTorBaseLength.Size = new System.Drawing.Size(190, 20);
            this.labelWTorBaseLength.Text = "Wall Thickness:";
            this.labelWTorBaseLength.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBoxODorBaseHoleDiam
            // 
            this.textBoxODorBaseHoleDiam.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.textBoxODorBaseHoleDiam.Location = new System.Drawing.Point(186, 17);
            this.textBoxODorBaseHoleDiam.MaxLength = 5;
            this.textBoxODorBaseHoleDiam.Name = "textBoxODorBaseHoleDiam";
            this.textBoxODorBaseHoleDiam.Size = new System.Drawing.Size(43, 21);
            this.textBoxODorBaseHoleDiam.TabIndex = 2;
            this.textBoxODorBaseHoleDiam.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxODorBaseHoleDiam_KeyPress);
            // 
            // labelODorBaseHoleDiam
            // 
            this.labelODorBaseHoleDiam.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelODorBaseHoleDiam.Location = new System.Drawing.Point(-4, 19);
            this.labelODorBaseHoleDiam.Name = "labelODorBaseHoleDiam";
            this.labelODorBaseHoleDiam.Size = new System.Drawing.Size(190, 20);
            this.labelODorBaseHoleDiam.Text = "OD:";
            this.labelODorBaseHoleDiam.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelFittingBase
            // 
            this.labelFittingBase.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelFittingBase.Location = new System.Drawing.Point(2, 2);
            this.labelFittingBase.Name = "labelFittingBase";
            this.labelFittingBase.Size = new System.Drawing.Size(228, 20);
            this.labelFittingBase.Text = "Rectangle Fitting Base:";
            // 
            // labelDash
            // 
            this.labelDash.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelDash.Location = new System.Drawing.Point(169, 65);
            this.labelDash.Name = "labelDash";
            this.labelDash.Size = new System.Drawing.Size(14, 20);
            this.labelDash.Text = "-";
            this.labelDash.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // textBoxMaxSpecHeaterTemp
            // 
            this.textBoxMaxSpecHeaterTemp.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.textBoxMaxSpecHeaterTemp.Location = new System.Drawing.Point(183, 63);
            this.textBoxMaxSpecHeaterTemp.MaxLength = 3;
            this.textBoxMaxSpecHeaterTemp.Name = "textBoxMaxSpecHeaterTemp";
            this.textBoxMaxSpecHeaterTemp.Size = new System.Drawing.Size(37, 21);
            this.textBoxMaxSpecHeaterTemp.TabIndex = 18;
            this.textBoxMaxSpecHeaterTemp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMaxSpecHeaterTemp_KeyPress);
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItemBack);
            this.mainMenu1.MenuItems.Add(this.menuItemNext);
            // 
            // menuItemBack
            // 
            this.menuItemBack.Text = "<< Back";
            this.menuItemBack.Click += new System.EventHandler(this.menuItemBack_Click);
            // 
            // menuItemNext
            // 
            this.menuItemNext.Text = "Next >>";
            this.menuItemNext.Click += new System.EventHandler(this.menuItemNext_Click);
            // 
            // FormParameters
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.textBoxMaxSpecHeaterTemp);
            this.Controls.Add(this.labelDash);
            this.Controls.Add(this.panelFittingBase);
            this.Controls.Add(this.labelMinSpecHeaterTemp);
            this.Controls.Add(this.textBoxMinSpecHeaterTemp);
            this.Controls.Add(this.panelForceOrIFP);
            this.Menu = this.mainMenu1;
            this.Name = "FormParameters";
            this.Text = "Parameters";
            this.Load += new System.EventHandler(this.FormParameters_Load);
            this.Activated += new System.EventHandler(this.FormParameters_Activated);
            this.panelForceOrIFP.ResumeLayout(false);
            this.panelFittingBase.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    #endregion

    }
}
