/*
 * Collects the details of the pipe being fused to, either typed in (material, size, wall thickness
 * and their units) or read from a 16-character barcode, and stores them in FormDL5.appRegistry
 * before closing with a BACK or NEXT step code. The constructor and Load restore earlier choices
 * from appRegistry, then SetupFormSettingText applies the current language. The Enter key and the
 * barcode and enter pictures all go through SetupToStartScanner, which focuses a hidden multiline
 * box and starts a short timer whose tick calls the shared scanner. Scanned text arrives in that
 * box and is parsed once a line feed ends it. Any edit to the inputs clears barcode-derived data,
 * so typed and scanned values are not mixed in one report.
 */
namespace DL5m
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Microsoft.WindowsCE.Forms;

    /// <summary>
    /// Reads and writes static state on FormDL5 (appRegistry, barcode, StepCode, display texts)
    /// instead of taking constructor arguments, so that state must exist before this form is
    /// constructed.
    /// </summary>
    public class FormFuseTo : Form
    {
        #region Local variables and classes
        /// <summary>
        /// Set true only at the end of Load and false again when Back or Next closes the form; both
        /// menu handlers do nothing while it is false.
        /// </summary>
        private bool bFormLoaded;
        private KeyProcess processKey = new KeyProcess();
        private PipeMaterial pipeMaterial = new PipeMaterial();
        /// <summary>
        /// Both millimetre values are written only by CheckParameters, each after its inch value
        /// has passed the greater-than-zero check.
        /// </summary>
        private double wallThicknessInMM;
        private double ODinMM;
        /// <summary>
        /// Binding a HardwareButton to this form sends that key's presses to the form; Deactivate
        /// unbinds the first two and Activated binds them again.
        /// </summary>
        public HardwareButton hwbt1QuickLaunch;
        public HardwareButton hwbt2WindowsStart;
        public HardwareButton hwbt3LeftSoftKey;
        public HardwareButton hwbt4RightSoftKey;
        public HardwareButton hwbt5ok;
        public HardwareButton hwbt6;
        /// <summary>
        /// Only this instance's lists are initialised and its general info cleared; barcode parsing
        /// itself goes through FormDL5.barcode.
        /// </summary>
        private Barcode barcode = new Barcode();
        #endregion

        public FormFuseTo()
        {
            InitializeComponent();
            this.bFormLoaded = false;
            this.linkLabelMaterial.TabStop = false;
            this.linkLabelFuseTo.TabStop = false;

            // Load the material list
            this.pipeMaterial.LoadPipeMaterialList(this.comboBoxMaterial);
            // A stored index of -1 leaves nothing selected, so the check below falls back to the
            // first item and writes 0 back to the registry.
            this.comboBoxMaterial.SelectedIndex = FormDL5.appRegistry.FuseToMaterialInx;
            this.comboBoxMaterial.Text = Convert.ToString(this.comboBoxMaterial.SelectedItem);
            if (this.comboBoxMaterial.SelectedIndex == -1)
            {
                this.comboBoxMaterial.SelectedIndex = FormDL5.appRegistry.FuseToMaterialInx = 0;
            }
            this.comboBoxMaterial.SelectedIndex = FormDL5.appRegistry.FuseToMaterialInx;
            // When the saved material name is still in the list, selecting it by name overrides
            // the index restored above.
            if (this.comboBoxMaterial.Items.Contains(FormDL5.appRegistry.FuseToPipeMaterial))
                this.comboBoxMaterial.SelectedItem = FormDL5.appRegistry.FuseToPipeMaterial;
            // Restored last because each SelectedIndexChanged raised above writes the box's
            // previous trimmed text, which is empty at this point, back into it.
            this.textBoxUnlistedMaterial.Text = FormDL5.appRegistry.FuseToUnlistedMaterial;

            // Stretches the cover panel from its top down to the bottom of the client area.
            // Because it was added first to Controls it sits above the material, size and
            // wall-thickness inputs while visible.
            this.panelFuseToCover.Size = new Size(480, this.ClientSize.Height - this.panelFuseToCover.Top);
            this.panelFuseToCover.Visible = true;

            this.barcode.InitBarcodeLists();

            InitHardwareButtons();
            // The form always opens with empty size, wall thickness and barcode data, whatever the
            // registry holds.
            DeleteBarcodeAndSizeAndWT();
            FormDL5.appRegistry.ParametersEntered = 0;
        }

        /// <summary>
        /// Replaces every visible string with the text for the current language; runs from Load and
        /// again after each language toggle.
        /// </summary>
        private void SetupFormSettingText()
        {
            this.linkLabelFuseTo.Text = FormDL5.GetDisplayText(267);
            this.menuItemBack.Text = FormDL5.GetDisplayText(8);
            this.menuItemNext.Text = FormDL5.GetDisplayText(9);
            this.linkLabelMaterial.Text = FormDL5.GetDisplayText(36);
            this.labelSize.Text = FormDL5.GetDisplayText(37);
            this.labelWT.Text = FormDL5.GetDisplayText(38);
            this.Text = FormDL5.GetDisplayText(267);

            // Need to preserve the selected index because replacing with a different
            // language will set this to the first one, or -1.
            int selectedInx = this.comboBoxMaterial.SelectedIndex;
            // Only the last material item is translated. Removing and re-adding it keeps the
            // unlisted entry in last place, which CheckAndUpdateUnlisted, AssemblePipeInfo and the
            // barcode handler all test for.
            this.comboBoxMaterial.Items.RemoveAt(this.comboBoxMaterial.Items.Count - 1);
            this.comboBoxMaterial.Items.Add(FormDL5.GetDisplayText(19));
            // If the unlisted entry was selected, removing it and selecting it again can raise
            // SelectedIndexChanged, which clears size, wall thickness and barcode text;
            // linkLabelFuseTo_Click saves the detail text for that reason.
            this.comboBoxMaterial.SelectedIndex = selectedInx;

            BuildFuseToSelection();
        }

        /// <summary>
        /// The selection is taken from the registry, not from the current combo box, so a language
        /// toggle returns the choice to the last saved one.
        /// </summary>
        private void BuildFuseToSelection()
        {
            this.comboBoxFuseToSelection.Items.Clear();
            this.comboBoxFuseToSelection.Items.Add(FormDL5.GetDisplayText(268));
            this.comboBoxFuseToSelection.Items.Add(FormDL5.GetDisplayText(269));
            this.comboBoxFuseToSelection.Items.Add(FormDL5.GetDisplayText(270));
            // The stored index is clamped into range: a negative value, or one of 3 or more with
            // three items, becomes 0 and is written back; for example, 5 becomes 0.
            if (FormDL5.appRegistry.FuseToTypeInx < 0)
            {
                FormDL5.appRegistry.FuseToTypeInx = 0;
            }
            if (FormDL5.appRegistry.FuseToTypeInx < this.comboBoxFuseToSelection.Items.Count)
            {
                this.comboBoxFuseToSelection.SelectedIndex = FormDL5.appRegistry.FuseToTypeInx;
            }
            else
            {
                this.comboBoxFuseToSelection.SelectedIndex = FormDL5.appRegistry.FuseToTypeInx = 0;
            }
        }

        /// <summary>
        /// FormFuseTo_KeyDown treats ApplicationKey1 as a clear command once it reaches this form.
        /// </summary>
        private void InitHardwareButtons()
        {
            //Disables Quick Launch
            hwbt1QuickLaunch = new HardwareButton();
            hwbt1QuickLaunch.AssociatedControl = this;
            hwbt1QuickLaunch.HardwareKey = HardwareKeys.ApplicationKey1;

            //Disables Start menu (Windows logo)
            hwbt2WindowsStart = new HardwareButton();
            hwbt2WindowsStart.AssociatedControl = this;
            hwbt2WindowsStart.HardwareKey = HardwareKeys.ApplicationKey2;
        }

        /// <summary>
        /// Focus starts on the barcode picture, not on the hidden barcode box, so Enter is handled
        /// by KeyDown as a scan request.
        /// </summary>
        private void FormFuseTo_Load(object sender, EventArgs e)
        {
            this.pictureBoxBarCode.Focus();

            CheckAndUpdateUnlisted();
            // menuItemNext_Click and CheckParameters call SelectedItem.ToString() on both unit
            // combo boxes, so each needs a selected item before Next is used.
            this.comboBoxSizeUnit.SelectedItem = FormDL5.appRegistry.FuseToPipeSizeUnit;
            this.comboBoxWTUnit.SelectedItem = FormDL5.appRegistry.FuseToWallThicknessUnit;


            // Translate the forms display
            SetupFormSettingText();

            // Set only after the texts are applied, so Back and Next stay inactive until the form
            // is fully set up.
            this.bFormLoaded = true;
        }

        /// <summary>
        /// The last material item is the unlisted entry. Choosing it shows the free-text box and
        /// refills it with the saved unlisted text; any other choice hides the box but keeps its
        /// text.
        /// </summary>
        private void CheckAndUpdateUnlisted()
        {
            if (this.comboBoxMaterial.SelectedIndex == (this.comboBoxMaterial.Items.Count - 1))
            {
                this.textBoxUnlistedMaterial.Visible = true;
                this.textBoxUnlistedMaterial.Text = FormDL5.appRegistry.FuseToUnlistedMaterial;
            }
            else
            {
                this.textBoxUnlistedMaterial.Visible = false;
            }
        }

        /// <summary>
        /// The trimmed typed text is saved before CheckAndUpdateUnlisted replaces it with the
        /// registry value, then written back. Typing that has not been saved therefore survives a
        /// switch to the unlisted entry, and text that is only spaces becomes empty.
        /// </summary>
        private void comboBoxMaterial_SelectedIndexChanged(object sender, EventArgs e)
        {
            string unlistedText = "";
            if (this.textBoxUnlistedMaterial.Text.Trim() != "")
            {
                unlistedText = this.textBoxUnlistedMaterial.Text.Trim();
            }

            CheckAndUpdateUnlisted();

            this.textBoxUnlistedMaterial.Text = unlistedText;
            // A new material makes earlier size, wall thickness and scanned data stale.
            DeleteBarcodeAndSizeAndWT();
        }

        /// <summary>
        /// Leaves without saving anything. StepCode is set before Close so it already holds BACK
        /// once the form has closed.
        /// </summary>
        private void menuItemBack_Click(object sender, EventArgs e)
        {
            if (this.bFormLoaded)
            {
                this.bFormLoaded = false;
                this.inputPanelFuseTo.Enabled = false;
                FormDL5.StepCode = FormDL5.ActionCode.BACK;
                this.Close();
            }
        }

        private void menuItemNext_Click(object sender, EventArgs e)
        {
            if (this.bFormLoaded)
            {
                // Collect and save the necessary selections/data before leaving
                FormDL5.appRegistry.FuseToTypeInx = this.comboBoxFuseToSelection.SelectedIndex;
                FormDL5.appRegistry.FuseToMaterialInx = this.comboBoxMaterial.SelectedIndex;
                FormDL5.appRegistry.FuseToPipeMaterial = this.comboBoxMaterial.SelectedItem.ToString().Trim();
                FormDL5.appRegistry.FuseToUnlistedMaterial = this.textBoxUnlistedMaterial.Text.Trim();
                FormDL5.appRegistry.FuseToPipeSize = this.textBoxSize.Text.Trim();
                FormDL5.appRegistry.FuseToPipeSizeUnit = this.comboBoxSizeUnit.SelectedItem.ToString().Trim();
                FormDL5.appRegistry.FuseToWallThickness = this.textBoxWT.Text.Trim();
                FormDL5.appRegistry.FuseToWallThicknessUnit = this.comboBoxWTUnit.SelectedItem.ToString().Trim();

                FormDL5.appRegistry.FuseToTypeInx = this.comboBoxFuseToSelection.SelectedIndex;
                FormDL5.appRegistry.strFuseToType = this.comboBoxFuseToSelection.SelectedItem.ToString().Trim();

                // Come in with a "NEXT" button pressed
                bool bOkToGoNext = false;

                // We are skipping past fuse-to data entering ... ok to move on
                if (this.comboBoxFuseToSelection.SelectedIndex == 0)
                {
                    // NOTE: This value will cause nothing to be written to the report
                    //       and here we do not record any of the options as registry data.
                    FormDL5.appRegistry.strFuseToPipeDataForReport = "";
                    bOkToGoNext = true;
                }
                else if (CheckParameters())
                {
                    // AssemblePipeInfo reads the registry values stored just above, so storing
                    // must come first.
                    AssemblePipeInfo();
                    bOkToGoNext = true;
                }

                if (bOkToGoNext)
                {
                    this.bFormLoaded = false;
                    this.inputPanelFuseTo.Enabled = false;
                    FormDL5.StepCode = FormDL5.ActionCode.NEXT;
                    this.Close();
                }
            }
        }


        /// <summary>
        /// To construct a string that contains the pipe information for the report
        /// </summary>
        private void AssemblePipeInfo()
        {
            // Use the selection data to prepare the report output string
            string reportPipeDataString = "";
            // A report string is built only when no barcode detail is shown. After a successful
            // scan the barcode handler has already set the report string, and this step keeps it.
            // Any key in the size, wall-thickness or unlisted box empties the detail box again.
            if (this.textBoxPipeInfoDetail.Text.Length <= 0)
            {
                // Just to make sure nothing inside before we add anything....
                // Material
                if (this.comboBoxMaterial.SelectedIndex ==
                    (this.comboBoxMaterial.Items.Count - 1))
                {
                    reportPipeDataString = FormDL5.appRegistry.FuseToUnlistedMaterial;
                }
                else
                {
                    reportPipeDataString = FormDL5.appRegistry.FuseToPipeMaterial;
                }

                // Example: material "HDPE", size "4", size unit "\" IPS", wall thickness "11" and
                // unit "DR" give "HDPE", CRLF, the indent, then "4 \" IPS DR 11". With unit "\"
                // WT" the second line ends "11 \" WT" instead, because the DR label goes before
                // the number.
                reportPipeDataString = reportPipeDataString + "\r\n" + FormDL5.strIndentSpacing;
                // Size & Wall Thickness
                if (this.comboBoxWTUnit.SelectedItem.ToString().Trim() == "DR")
                {
                    reportPipeDataString = reportPipeDataString + FormDL5.appRegistry.FuseToPipeSize + " " +
                        FormDL5.appRegistry.FuseToPipeSizeUnit + " " + FormDL5.appRegistry.FuseToWallThicknessUnit +
                        " " + FormDL5.appRegistry.FuseToWallThickness;
                }
                else
                {
                    reportPipeDataString = reportPipeDataString + FormDL5.appRegistry.FuseToPipeSize + " " +
                        FormDL5.appRegistry.FuseToPipeSizeUnit + " " + FormDL5.appRegistry.FuseToWallThickness +
                        " " + FormDL5.appRegistry.FuseToWallThicknessUnit;
                }

                FormDL5.appRegistry.strFuseToPipeDataForReport = reportPipeDataString;
            }
        }

        /// <summary>
        /// Each check stops at the first failure, so a bad size leaves the wall thickness
        /// unchecked.
        /// </summary>
        private bool CheckParameters()
        {
            // Reset for the checking in case this is a second time in and
            // the background is already set to RED color indicating an error.
            this.textBoxWT.BackColor = System.Drawing.Color.White;
            this.textBoxSize.BackColor = System.Drawing.Color.White;

            // Pipe OD calculation starts here
            double localPipeODinInches = this.pipeMaterial.GetPipeODinInches(
                this.textBoxSize.Text.Trim(), this.comboBoxSizeUnit.SelectedItem.ToString().Trim());
            if (localPipeODinInches <= 0.0)
            {
                this.textBoxSize.BackColor = System.Drawing.Color.Red;
                return false;
            }

            // Save it in mm for later calculation.
            ODinMM = localPipeODinInches * FormDL5.INCH_MM;

            // Pipe wall thickness calculation starts here.
            double localPipeWTinInches = this.pipeMaterial.GetPipeWTinInches(
                this.textBoxWT.Text.Trim(), this.comboBoxWTUnit.SelectedItem.ToString().Trim(), localPipeODinInches, FormDL5.appRegistry.FusionTypeSpecCode);
            if (localPipeWTinInches <= 0.0)
            {
                this.textBoxWT.BackColor = System.Drawing.Color.Red;
                return false;
            }

            // Save it in mm for later calculation.
            wallThicknessInMM = localPipeWTinInches * FormDL5.INCH_MM;

            // Pipe area calculation
            double totalPipeArea = this.pipeMaterial.CalculatePipeArea(localPipeWTinInches, localPipeODinInches);
            // A non-positive area cannot be traced to one input, so both boxes are marked.
            if (totalPipeArea <= 0.0)
            {
                this.textBoxSize.BackColor = System.Drawing.Color.Red;
                this.textBoxWT.BackColor = System.Drawing.Color.Red;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Clears the detail box, the local barcode info and the hidden scan buffer. It leaves
        /// size, wall thickness and appRegistry.strFuseToPipeDataForReport unchanged.
        /// </summary>
        private void ClearBarcodeData()
        {
            this.textBoxPipeInfoDetail.Text = "";
            this.barcode.strPipeGeneralInfo = "";
            this.textBoxBarcodeText.Text = "";
        }

        private void StartBarcodeScanner()
        {
           FormDL5.StartBarcodeScanner();
        }

        /// <summary>
        /// Routine to handle the enter and application keys
        /// </summary>
        private void FormFuseTo_KeyDown(object sender, KeyEventArgs e)
        {
            // The following machenism is to allow the same keys as the
            //   WM device 2003 SE in handling barcode reads and the enter key
            //
            // Start Barcode Scanner
            if (e.KeyCode == Keys.Enter)
            {
                // KeyPreview sends keys here first. While the hidden barcode box has focus, Enter
                // is part of the scanner input and must not restart the scan.
                if (!this.textBoxBarcodeText.Focused)
                {
                    SetupToStartScanner();
                }
            }
            else if ((HardwareKeys)e.KeyCode == HardwareKeys.ApplicationKey1)
            {
                // The first application key acts as a clear command, like the trash and arrow
                // pictures.
                DeleteBarcodeAndSizeAndWT();
            }
        }

        #region To make all buttons and keys consistent in doing the work
        private void pictureBoxBarCode_Click(object sender, EventArgs e)
        {
            SetupToStartScanner();
        }

        private void pictureBoxEnter_Click(object sender, EventArgs e)
        {
            SetupToStartScanner();
        }

        private void pictureBoxTrashCan_Click(object sender, EventArgs e)
        {
            DeleteBarcodeAndSizeAndWT();
        }

        private void pictureBoxArrow_Click(object sender, EventArgs e)
        {
            DeleteBarcodeAndSizeAndWT();
        }
        #endregion

        private void DeleteBarcodeAndSizeAndWT()
        {
            ClearBarcodeData();
            // Clears the barcode data first, then empties both numeric boxes.
            this.textBoxSize.Text = this.textBoxWT.Text = "";
        }

        private void FormFuseTo_Activated(object sender, EventArgs e)
        {
            // Bindings dropped on Deactivate are restored here, and the start icon is hidden again
            // every time the form becomes active.
            hwbt1QuickLaunch.AssociatedControl = this;
            hwbt2WindowsStart.AssociatedControl = this;
            SHapi.SHFullScreen(this.Handle, SHapi.SHFS_HIDESTARTICON);
        }

        private void FormFuseTo_Deactivate(object sender, EventArgs e)
        {
            this.hwbt1QuickLaunch.AssociatedControl = null;
            this.hwbt2WindowsStart.AssociatedControl = null;
        }

        private void comboBoxFuseToSelection_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Check if we are in scanning mode and allow/disallow the scanning
            if (this.comboBoxFuseToSelection.SelectedIndex == 0)
            {
                this.panelFuseToCover.Visible = true;
            }
            else
            {
                this.panelFuseToCover.Visible = false;
            }
        }

        /// <summary>
        /// Removes the return key from the input because we will
        ///   rely on them to work as a trigger to the barcode scanner.
        /// </summary>
        private void textBoxUnlistedMaterial_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Any key in the unlisted-material box invalidates the scanned and numeric data,
            // because the material no longer matches them.
            DeleteBarcodeAndSizeAndWT();
            processKey.RemoveReturnKey(e);
        }

        private void textBoxSize_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Barcode data is cleared but the size is kept, so the value can be edited by hand;
            // the red error mark is removed at the same time.
            ClearBarcodeData();
            processKey.NumericAndBackKeysOnly(this.textBoxSize.Text, e);
            this.textBoxSize.BackColor = System.Drawing.Color.White;
        }

        private void textBoxWT_KeyPress(object sender, KeyPressEventArgs e)
        {
            ClearBarcodeData();
            processKey.NumericAndBackKeysOnly(this.textBoxWT.Text, e);
            this.textBoxWT.BackColor = System.Drawing.Color.White;
        }

        private void linkLabelFuseTo_Click(object sender, System.EventArgs e)
        {
            // The detail text is saved before the rebuild, because SetupFormSettingText can clear
            // it through the material combo's change handler.
            FormDL5.ToggleDisplayLanguage();
            string barcodeData = this.textBoxPipeInfoDetail.Text;
            SetupFormSettingText();
            //restore barcode data after resetting forms
            this.textBoxPipeInfoDetail.Text = barcodeData;
        }

        /// <summary>
        /// Runs on every character the scanner types in. Only a trailing line feed marks the end of
        /// the input, so partial text is ignored.
        /// </summary>
        private void textBoxBarcodeText_TextChanged(object sender, System.EventArgs e)
        {
            // The line feed will be used as an end sending data marker
            string barcodeString = this.textBoxBarcodeText.Text;

            int len = barcodeString.Length;
            if ((len > 0) && (barcodeString[len - 1] == '\n'))
            {
                barcodeString = barcodeString.Trim();
                // Example: 16 characters followed by CR LF trim to length 16 and are parsed. Any
                // other length, or a failed parse, shows the invalid-code message and empties the
                // box.
                if (barcodeString.Length == 16)
                {
                    if (FormDL5.barcode.ParseBarcode(barcodeString))
                    {
                        // Make the other selection "Unlisted" which
                        //   will also make the free "Other" text available
                        this.comboBoxMaterial.SelectedIndex =
                            (this.comboBoxMaterial.Items.Count - 1);

                        // Find the index that matches the barcode data
                        int matchingIndex = -1;
                        foreach (string s in this.comboBoxMaterial.Items)
                        {
                            matchingIndex++;
                            if (s == FormDL5.barcode.strMaterial)
                            {
                                this.comboBoxMaterial.SelectedIndex = matchingIndex;
                                break;
                            }
                        }

                        // Set "Other" to be matched since there is no standard code for it
                        if (this.comboBoxMaterial.SelectedIndex ==
                            (this.comboBoxMaterial.Items.Count - 1))
                        {
                            this.textBoxUnlistedMaterial.Text = FormDL5.barcode.strMaterial;
                        }

                        // Use the Unistalled text as the material
                        this.comboBoxMaterial.Text = this.comboBoxMaterial.SelectedText;
                        // These fields are filled only after the material is chosen, because each
                        // change of the material selection clears size, wall thickness and barcode
                        // data.
                        this.textBoxSize.Text = FormDL5.barcode.strPipeSizeValue;
                        this.comboBoxSizeUnit.Text = FormDL5.barcode.strPipeSizeUnit;
                        this.textBoxWT.Text = FormDL5.barcode.strDRwtValue;
                        this.comboBoxWTUnit.Text = FormDL5.barcode.strDRwtUnit;
                        this.textBoxPipeInfoDetail.Text = FormDL5.barcode.strPipeGeneralInfo;

                        // Add the raw barcode info to this report data
                        string reportPipeDataString = FormDL5.barcode.strPipeSizeInfo + "\r\n" +
                            FormDL5.strIndentSpacing + FormDL5.barcode.strCompManufacturer + "\r\n" +
                            FormDL5.strIndentSpacing + FormDL5.barcode.strMfgLotCode + "\r\n" +
                            FormDL5.strIndentSpacing + FormDL5.barcode.strProductionDate + "\r\n" +
                            FormDL5.strIndentSpacing + FormDL5.barcode.strMaterial + "\r\n" +
                            FormDL5.strIndentSpacing + FormDL5.barcode.strComponentType + "\r\n" +
                            FormDL5.strIndentSpacing + "[  " + barcodeString + "  ]";

                        FormDL5.appRegistry.strFuseToPipeDataForReport = reportPipeDataString;
                        // Clearing the buffer raises this handler again with empty text, which
                        // does nothing; keeping focus leaves the box ready for the next scan.
                        this.textBoxBarcodeText.Text = "";
                        this.textBoxBarcodeText.Focus();

                        return;
                    }
                }
                else if (barcodeString.Length == 0)
                {
                    // A line feed with nothing else, for example Enter pressed in the hidden box,
                    // restarts the scan instead of reporting an error.
                    SetupToStartScanner();
                    return;
                }

                // If an invalid code detected, provid the feedback to the user
                MessageBox.Show(FormDL5.GetDisplayText(177));
                this.textBoxBarcodeText.Text = "";
            }
        }

        private void SetupToStartScanner()
        {
            // Select the barcode data area in preparation to receive data from the scanner
            this.textBoxBarcodeText.Focus();
            // The soft input panel is turned off so scanner keystrokes go to the hidden box rather
            // than an on-screen keyboard.
            this.inputPanelFuseTo.Enabled = false;
            // Clear the barcode data workspace
            ClearBarcodeData();
            // Start a 50ms timer before starting the scanner
            this.timerFuseTo.Enabled = true;
        }

        /// <summary>
        /// Disabling the timer first makes each SetupToStartScanner call start the scanner once.
        /// </summary>
        private void timerFuseTo_Tick(object sender, EventArgs e)
        {
            // Initiate scanning after the 50ms timer has expired
            this.timerFuseTo.Enabled = false;
            StartBarcodeScanner();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the component container is disposed here; the controls are released through
            // base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItemBack;
        private System.Windows.Forms.MenuItem menuItemNext;
        private System.Windows.Forms.LinkLabel linkLabelFuseTo;
        private System.Windows.Forms.ComboBox comboBoxFuseToSelection;
        private System.Windows.Forms.LinkLabel linkLabelMaterial;
        private System.Windows.Forms.ComboBox comboBoxWTUnit;
        private System.Windows.Forms.Label labelSize;
        private System.Windows.Forms.TextBox textBoxUnlistedMaterial;
        private System.Windows.Forms.ComboBox comboBoxMaterial;
        private System.Windows.Forms.TextBox textBoxWT;
        private System.Windows.Forms.Label labelWT;
        private System.Windows.Forms.ComboBox comboBoxSizeUnit;
        private System.Windows.Forms.TextBox textBoxSize;
        private System.Windows.Forms.Panel panelFuseToCover;
        private System.Windows.Forms.PictureBox pictureBoxBarCode;
        private System.Windows.Forms.PictureBox pictureBoxEnter;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanelFuseTo;
        private System.Windows.Forms.PictureBox pictureBoxTrashCan;
        private System.Windows.Forms.PictureBox pictureBoxArrow;
        private System.Windows.Forms.TextBox textBoxBarcodeText;
        private System.Windows.Forms.TextBox textBoxPipeInfoDetail;
        private System.Windows.Forms.Timer timerFuseTo;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFuseTo));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemBack = new System.Windows.Forms.MenuItem();
            this.menuItemNext = new System.Windows.Forms.MenuItem();
            this.linkLabelFuseTo = new System.Windows.Forms.LinkLabel();
            this.comboBoxFuseToSelection = new System.Windows.Forms.ComboBox();
            this.linkLabelMaterial = new System.Windows.Forms.LinkLabel();
            this.comboBoxWTUnit = new System.Windows.Forms.ComboBox();
            this.labelSize = new System.Windows.Forms.Label();
            this.textBoxUnlistedMaterial = new System.Windows.Forms.TextBox();
            this.comboBoxMaterial = new System.Windows.Forms.ComboBox();
            this.textBoxWT = new System.Windows.Forms.TextBox();
            this.labelWT = new System.Windows.Forms.Label();
            this.comboBoxSizeUnit = new System.Windows.Forms.ComboBox();
            this.textBoxSize = new System.Windows.Forms.TextBox();
            this.panelFuseToCover = new System.Windows.Forms.Panel();
            this.pictureBoxBarCode = new System.Windows.Forms.PictureBox();
            this.pictureBoxEnter = new System.Windows.Forms.PictureBox();
            this.inputPanelFuseTo = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.pictureBoxTrashCan = new System.Windows.Forms.PictureBox();
            this.pictureBoxArrow = new System.Windows.Forms.PictureBox();
            this.textBoxBarcodeText = new System.Windows.Forms.TextBox();
            this.textBoxPipeInfoDetail = new System.Windows.Forms.TextBox();
            this.timerFuseTo = new System.Windows.Forms.Timer();
            this.SuspendLayout();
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
            // linkLabelFuseTo
            // 
            this.linkLabelFuseTo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.linkLabelFuseTo.ForeColor = System.Drawing.Color.Black;
            this.linkLabelFuseTo.Location = new System.Drawing.Point(18, 8);
            this.linkLabelFuseTo.Name = "linkLabelFuseTo";
            this.linkLabelFuseTo.Size = new System.Drawing.Size(200, 40);
            this.linkLabelFuseTo.TabIndex = 45;
            this.linkLabelFuseTo.Text = "Fuse To:";
            this.linkLabelFuseTo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.linkLabelFuseTo.Click += new System.EventHandler(this.linkLabelFuseTo_Click);
            // 
            // comboBoxFuseToSelection
            // 
            this.comboBoxFuseToSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFuseToSelection.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.comboBoxFuseToSelection.Location = new System.Drawing.Point(220, 8);
            this.comboBoxFuseToSelection.Name = "comboBoxFuseToSelection";
            this.comboBoxFuseToSelection.Size = new System.Drawing.Size(242, 41);
            this.comboBoxFuseToSelection.TabIndex = 44;
            this.comboBoxFuseToSelection.SelectedIndexChanged += new System.EventHandler(this.comboBoxFuseToSelection_SelectedIndexChanged);
            // 
            // linkLabelMaterial
            // 
            this.linkLabelMaterial.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.linkLabelMaterial.ForeColor = System.Drawing.Color.Black;
            this.linkLabelMaterial.Location = new System.Drawing.Point(12, 63);
            this.linkLabelMaterial.Name = "linkLabelMaterial";
            this.linkLabelMaterial.Size = new System.Drawing.Size(200, 40);
            this.linkLabelMaterial.TabIndex = 54;
            this.linkLabelMaterial.Text = "Material:";
            this.linkLabelMaterial.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // comboBoxWTUnit
            // 
            this.comboBoxWTUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWTUnit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.comboBoxWTUnit.Items.Add("DR");
            this.comboBoxWTUnit.Items.Add("\" WT");
            this.comboBoxWTUnit.Items.Add("mm WT");
            this.comboBoxWTUnit.Location = new System.Drawing.Point(334, 205);
            this.comboBoxWTUnit.Name = "comboBoxWTUnit";
            this.comboBoxWTUnit.Size = new System.Drawing.Size(144, 41);
            this.comboBoxWTUnit.TabIndex = 53;
            // 
            // labelSize
            // 
            this.labelSize.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelSize.Location = new System.Drawing.Point(22, 153);
            this.labelSize.Name = "labelSize";
            this.labelSize.Size = new System.Drawing.Size(142, 40);
            this.labelSize.Text = "Size:";
            this.labelSize.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBoxUnlistedMaterial
            // 
            this.textBoxUnlistedMaterial.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.textBoxUnlistedMaterial.Location = new System.Drawing.Point(32, 105);
            this.textBoxUnlistedMaterial.MaxLength = 25;
            this.textBoxUnlistedMaterial.Name = "textBoxUnlistedMaterial";
            this.textBoxUnlistedMaterial.Size = new System.Drawing.Size(424, 41);
            this.textBoxUnlistedMaterial.TabIndex = 49;
            this.textBoxUnlistedMaterial.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxUnlistedMaterial_KeyPress);
            // 
            // comboBoxMaterial
            // 
            this.comboBoxMaterial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMaterial.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.comboBoxMaterial.Location = new System.Drawing.Point(214, 63);
            this.comboBoxMaterial.Name = "comboBoxMaterial";
            this.comboBoxMaterial.Size = new System.Drawing.Size(242, 41);
            this.comboBoxMaterial.TabIndex = 48;
            this.comboBoxMaterial.SelectedIndexChanged += new System.EventHandler(this.comboBoxMaterial_SelectedIndexChanged);
            // 
            // textBoxWT
            // 
            this.textBoxWT.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.textBoxWT.Location = new System.Drawing.Point(232, 205);
            this.textBoxWT.MaxLength = 5;
            this.textBoxWT.Name = "textBoxWT";
            this.textBoxWT.Size = new System.Drawing.Size(100, 41);
            this.textBoxWT.TabIndex = 52;
            this.textBoxWT.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxWT_KeyPress);
            // 
            // labelWT
            // 
            this.labelWT.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelWT.Location = new System.Drawing.Point(4, 209);
            this.labelWT.Name = "labelWT";
            this.labelWT.Size = new System.Drawing.Size(228, 40);
            this.labelWT.Text = "Wall Thickness:";
            this.labelWT.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // comboBoxSizeUnit
            // 
            this.comboBoxSizeUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSizeUnit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.comboBoxSizeUnit.Items.Add("\" IPS");
            this.comboBoxSizeUnit.Items.Add("\" DIPS");
            this.comboBoxSizeUnit.Items.Add("\" OD");
            this.comboBoxSizeUnit.Items.Add("mm OD");
            this.comboBoxSizeUnit.Location = new System.Drawing.Point(296, 153);
            this.comboBoxSizeUnit.Name = "comboBoxSizeUnit";
            this.comboBoxSizeUnit.Size = new System.Drawing.Size(160, 41);
            this.comboBoxSizeUnit.TabIndex = 51;
            // 
            // textBoxSize
            // 
            this.textBoxSize.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.textBoxSize.Location = new System.Drawing.Point(164, 153);
            this.textBoxSize.MaxLength = 7;
            this.textBoxSize.Name = "textBoxSize";
            this.textBoxSize.Size = new System.Drawing.Size(130, 41);
            this.textBoxSize.TabIndex = 50;
            this.textBoxSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxSize_KeyPress);
            // 
            // panelFuseToCover
            // 
            this.panelFuseToCover.Location = new System.Drawing.Point(0, 51);
            this.panelFuseToCover.Name = "panelFuseToCover";
            this.panelFuseToCover.Size = new System.Drawing.Size(480, 10);
            // 
            // pictureBoxBarCode
            // 
            this.pictureBoxBarCode.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxBarCode.Image")));
            this.pictureBoxBarCode.Location = new System.Drawing.Point(339, 270);
            this.pictureBoxBarCode.Name = "pictureBoxBarCode";
            this.pictureBoxBarCode.Size = new System.Drawing.Size(64, 64);
            this.pictureBoxBarCode.Click += new System.EventHandler(this.pictureBoxBarCode_Click);
            // 
            // pictureBoxEnter
            // 
            this.pictureBoxEnter.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxEnter.Image")));
            this.pictureBoxEnter.Location = new System.Drawing.Point(405, 270);
            this.pictureBoxEnter.Name = "pictureBoxEnter";
            this.pictureBoxEnter.Size = new System.Drawing.Size(64, 64);
            this.pictureBoxEnter.Click += new System.EventHandler(this.pictureBoxEnter_Click);
            // 
            // pictureBoxTrashCan
            // 
            this.pictureBoxTrashCan.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxTrashCan.Image")));
            this.pictureBoxTrashCan.Location = new System.Drawing.Point(339, 371);
            this.pictureBoxTrashCan.Name = "pictureBoxTrashCan";
            this.pictureBoxTrashCan.Size = new System.Drawing.Size(64, 64);
            this.pictureBoxTrashCan.Click += new System.EventHandler(this.pictureBoxTrashCan_Click);
            // 
            // pictureBoxArrow
            // 
            this.pictureBoxArrow.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxArrow.Image")));
            this.pictureBoxArrow.Location = new System.Drawing.Point(405, 371);
            this.pictureBoxArrow.Name = "pictureBoxArrow";
            this.pictureBoxArrow.Size = new System.Drawing.Size(64, 64);
            this.pictureBoxArrow.Click += new System.EventHandler(this.pictureBoxArrow_Click);
            // 
            // textBoxBarcodeText
            // 
            this.textBoxBarcodeText.Location = new System.Drawing.Point(339, 473);
            this.textBoxBarcodeText.Multiline = true;
            this.textBoxBarcodeText.Name = "textBoxBarcodeText";
            this.textBoxBarcodeText.Size = new System.Drawing.Size(82, 41);
            this.textBoxBarcodeText.TabIndex = 59;
            this.textBoxBarcodeText.Visible = false;
            this.textBoxBarcodeText.TextChanged += new System.EventHandler(this.textBoxBarcodeText_TextChanged);
            // 
            // textBoxPipeInfoDetail
            // 
            this.textBoxPipeInfoDetail.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxPipeInfoDetail.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.textBoxPipeInfoDetail.Location = new System.Drawing.Point(4, 265);
            this.textBoxPipeInfoDetail.Multiline = true;
            this.textBoxPipeInfoDetail.Name = "textBoxPipeInfoDetail";
            this.textBoxPipeInfoDetail.ReadOnly = true;
            this.textBoxPipeInfoDetail.Size = new System.Drawing.Size(328, 249);
            this.textBoxPipeInfoDetail.TabIndex = 67;
            this.textBoxPipeInfoDetail.Text = "Pipe Info Detail from Barcode";
            // 
            // timerFuseTo
            // 
            this.timerFuseTo.Interval = 50;
            this.timerFuseTo.Tick += new System.EventHandler(this.timerFuseTo_Tick);
            // 
            // FormFuseTo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(480, 536);
            this.ControlBox = false;
            this.Controls.Add(this.panelFuseToCover);
            this.Controls.Add(this.textBoxPipeInfoDetail);
            this.Controls.Add(this.textBoxBarcodeText);
            this.Controls.Add(this.pictureBoxArrow);
            this.Controls.Add(this.pictureBoxTrashCan);
            this.Controls.Add(this.pictureBoxEnter);
            this.Controls.Add(this.pictureBoxBarCode);
            this.Controls.Add(this.linkLabelMaterial);
            this.Controls.Add(this.comboBoxWTUnit);
            this.Controls.Add(this.labelSize);
            this.Controls.Add(this.textBoxUnlistedMaterial);
            this.Controls.Add(this.comboBoxMaterial);
            this.Controls.Add(this.textBoxWT);
            this.Controls.Add(this.labelWT);
            this.Controls.Add(this.comboBoxSizeUnit);
            this.Controls.Add(this.textBoxSize);
            this.Controls.Add(this.linkLabelFuseTo);
            this.Controls.Add(this.comboBoxFuseToSelection);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 52);
            this.Menu = this.mainMenu1;
            this.Name = "FormFuseTo";
            this.Text = "Fuse To";
            this.Deactivate += new System.EventHandler(this.FormFuseTo_Deactivate);
            this.Load += new System.EventHandler(this.FormFuseTo_Load);
            this.Activated += new System.EventHandler(this.FormFuseTo_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormFuseTo_KeyDown);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
