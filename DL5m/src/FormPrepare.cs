/*
 * Builds the preparation screen that shows the pressure, time and bead size recommended for each
 * fusion phase before a fusion event, and the Next or Back choice that leaves it. On load it reads
 * pipe wall thickness and outside diameter from the shared registry, then sends control to one
 * branch per fusion type and spec code. Each branch writes target interfacial pressures, heater
 * temperature limits and phase times back into FormDL5.appRegistry, and sets the psi bounds held
 * in this form's fields. The load handler then turns those targets into recommended machine
 * pressures through FusionCalc and fills three row-aligned labels for names, pressures and times.
 * Menu handlers set FormDL5.StepCode and close the form, and the language toggle re-runs the text
 * setup.
 */
namespace DL5m
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Globalization;

	/// <summary>
	/// This form is used to prepare the fusion machine for a fusion event.
	/// </summary>
	public class FormPrepare : System.Windows.Forms.Form
	{
        /// <summary>
        /// Set true only as the last step of the load handler and cleared by the Next and Back
        /// handlers; the menu and input panel handlers do nothing until it is true, so a menu press
        /// before loading ends, or a second press after one has already closed the form, is
        /// ignored.
        /// </summary>
        public bool bFormLoaded;

        /// <summary>
        /// Parsed from the registry in the load handler before any spec branch runs; every branch
        /// that computes sizes or times from the pipe reads these two fields, so they must be set
        /// first.
        /// </summary>
        private double wallThicknessInMM;
        private double ODinMM;
        /// <summary>
        /// Per-phase interfacial pressure bounds in psi, written by the spec branches and passed to
        /// FusionCalc.RecommendedPressure; a Max of 0 marks a phase whose stored pressure limits
        /// are zeroed. Branches that do not assign them leave whatever the fields already hold (0
        /// on a new form).
        /// </summary>
        private double MaxBeadIFPpsi;
        private double MinBeadIFPpsi;
        private double MaxSoakIFPpsi;
        private double MinSoakIFPpsi;
        private double MaxFuseIFPpsi;
        private double MinFuseIFPpsi;
        private double MaxCoolIFPpsi;
        private double MinCoolIFPpsi;

        /// <summary>
        /// Decided once per load from the machine model; it hides the gauge label, is passed to
        /// every RecommendedPressure call and picks the force unit text instead of the pressure
        /// unit text.
        /// </summary>
        private bool bIsManualMachine;

        private System.ComponentModel.IContainer components;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanelConfirm;
        private System.Windows.Forms.Label labelCycleNames;
        private System.Windows.Forms.Label labelPressures;
        private System.Windows.Forms.Label labelTimes;
        private System.Windows.Forms.Label labelInstructions;
        private System.Windows.Forms.Label labelPressureUnit;
        private System.Windows.Forms.Label labelOpenClose;
        private System.Windows.Forms.Label labelOpenCloseTime;
        /// <summary>
        /// Public so other code can reach it; it is shown only on non-manual machines, and a tap on
        /// it switches the display language.
        /// </summary>
        public System.Windows.Forms.Label linkLabelPressureGauge;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItemBack;
        private System.Windows.Forms.MenuItem menuItemNext;

        /// <summary>
        /// Flag passed to SHapi.SHFullScreen each time the form is activated.
        /// </summary>
        private const int SHFS_HIDESTARTICON = 0x0020;

        /// <summary>
        /// One calculator instance per form, used to turn psi targets into user-unit strings and to
        /// derive the recommended machine pressures and their limits.
        /// </summary>
        private FusionCalc fusionCalc = new FusionCalc();

        #region Windows Form Designer generated code

        /// <summary>
        /// FormPrepare
        /// </summary>
        public FormPrepare()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// A plain Label has no keyboard focus use here; it only reacts to taps.
			this.linkLabelPressureGauge.TabStop = false;
		}

        /// <summary>
        /// Fills every user-visible caption from the display text table, so it can run again after
        /// the language toggles without recomputing any values. It must run after the recommended
        /// pressures are known, because the fuse and cool rows are shown only when their pressures
        /// are not "-----".
        /// </summary>
        private void SetupFormSettingText()
        {
            this.Text = FormDL5.GetDisplayText(56);

            // Both rows start with the same caption; only when fuse and cool are both present do
            // they get their own separate captions.
            string fuseText = FormDL5.GetDisplayText(165);
            string coolText = FormDL5.GetDisplayText(165);

            if ((FormDL5.appRegistry.RecFusepressure != "-----") && (FormDL5.appRegistry.RecCoolpressure != "-----"))
            {
                fuseText = FormDL5.GetDisplayText(42);
                coolText = FormDL5.GetDisplayText(43);
            }

            // Rows are appended in the same order and under the same conditions as in
            // labelPressures and labelTimes so that each name lines up with its values. ASTM/TR33
            // adds a third row after soak, and the ISO 21307 single-setting high IP type adds a
            // last row; for example a type with fuse "-----" and cool set gives four rows: bead,
            // soak, cool text, and nothing more.
            this.labelCycleNames.Text = FormDL5.GetDisplayText(162) + "\n"
                                      + FormDL5.GetDisplayText(163) + "\n"
                                      + (FormDL5.IsASTMorTR33() ? FormDL5.GetDisplayText(164) + "\n" : "" )
                                      + (FormDL5.appRegistry.RecFusepressure == "-----" ? "" : fuseText + "\n")
                                      + (FormDL5.appRegistry.RecCoolpressure == "-----" ? "" : coolText + "\n")
                                      + (FormDL5.appRegistry.FusionTypeSpecCode == (int)FusionCalc.eFusionTypeAndSpecCode.BUTT_ISO21307_SINGLE_HIGH_IP ? FormDL5.GetDisplayText(164) + "\n" : ""); // if Butt-ISO21307 Single Setting High IP

            this.labelInstructions.Text = FormDL5.GetDisplayText(151);
            this.labelOpenClose.Text = FormDL5.GetDisplayText(75);

            this.menuItemBack.Text = FormDL5.GetDisplayText(8);
            this.menuItemNext.Text = FormDL5.GetDisplayText(9);

            // The language name is matched exactly; any other value takes the default layout with
            // the larger font.
            if (FormDL5.strDisplayLanguage == "Español")
            {
                this.labelCycleNames.Left = 3;
                this.labelCycleNames.Font = FormDL5.fontSmallPrepAndLog;
                this.labelPressures.Font = FormDL5.fontSmallPrepAndLog;
                this.labelTimes.Font = FormDL5.fontSmallPrepAndLog;

            }
            else
            {
                this.labelCycleNames.Left = -5;
                this.labelCycleNames.Font = FormDL5.fontBigPrepAndLog;
                this.labelPressures.Font = FormDL5.fontBigPrepAndLog;
                this.labelTimes.Font = FormDL5.fontBigPrepAndLog;
            }
        }

        /// <summary>
        /// Runs once when the form loads: resets the recorded times and pressures, parses pipe
        /// size, dispatches to the spec branch for FusionTypeSpecCode, converts the resulting psi
        /// targets into recommended machine pressures and limits, then builds the three value
        /// labels and the captions. The order matters, because each later step reads registry
        /// values written by the one before.
        /// </summary>
        private void FormConfirm_Load(object sender, System.EventArgs e)
		{
            // Must come before the pressure calculation, which passes this flag on.
            bIsManualMachine = FormMachine.IsManualMachine(FormDL5.appRegistry.MachineModel);
            this.linkLabelPressureGauge.Visible = !bIsManualMachine;

            // Time and open/close rows start hidden; spec branches that have phase times turn them
            // back on, while Sidewall, Dual Containment and the fallback keep them hidden.
            this.labelTimes.Visible = false;
            this.labelOpenClose.Visible = false;
            this.labelOpenCloseTime.Visible = false;

            // Clear cycle times
            FormDL5.appRegistry.RecBeadTime = "";
            FormDL5.appRegistry.RecSoakTime = "";
            FormDL5.appRegistry.RecOpenCloseTime = "";
            FormDL5.appRegistry.RecFuseTime = "";
            FormDL5.appRegistry.RecCoolTime = "";
            // Set to dash for now. If depends on condition, update the value
            FormDL5.appRegistry.RecBeadpressure = "-----";
            FormDL5.appRegistry.RecSoakpressure = "-----";
            FormDL5.appRegistry.RecFusepressure = "-----";
            FormDL5.appRegistry.RecCoolpressure = "-----";

            // Branches that have no matching case for the pipe (for instance a wall beyond the
            // last table band) leave the times as the empty strings set just above. The invariant
            // culture keeps the conversion independent of the device's regional settings.
            wallThicknessInMM = Convert.ToDouble(FormDL5.appRegistry.wallThicknessInMM, CultureInfo.InvariantCulture);
            ODinMM = Convert.ToDouble(FormDL5.appRegistry.ODinMM, CultureInfo.InvariantCulture);

            // Exactly one branch runs; any code not listed falls to GetOtherParameters, which only
            // clears times. Each branch sets the IF psi strings, user-unit pressures and psi
            // bounds that the pressure step below reads back from the registry and from this
            // form's fields.
            if (FormDL5.appRegistry.FusionTypeSpecCode == (int)FusionCalc.eFusionTypeAndSpecCode.BUTT_ISO21307_SINGLE_HIGH_IP) // BUTT-ISO21307_SINGLE_SETTINGS_HIGH_IP
                GetButtISO21307singleHighIPparameters();
            else if (FormDL5.appRegistry.FusionTypeSpecCode == (int)FusionCalc.eFusionTypeAndSpecCode.BUTT_ISO21307_SINGLE_LOW_IP) // BUTT-ISO21307_SINGLE_SETTINGS_LOW_IP
                GetButtISO21307singleLowIPparameters();
            else if (FormDL5.appRegistry.FusionTypeSpecCode == (int)FusionCalc.eFusionTypeAndSpecCode.BUTT_ISO21307_DUAL_LOW_IP) // BUTT-ISO21307_DUAL_SETTINGS_LOW_IP
                GetButtISO21307dualLowIPparameters();
            else if (FormDL5.appRegistry.FusionTypeSpecCode == (int)FusionCalc.eFusionTypeAndSpecCode.BUTT_GIS_PL2_3) // BUTT-GIS-PL2-3:2012
                GetGIS_PL2_3parameters();
            else if (FormDL5.appRegistry.FusionTypeSpecCode == (int)FusionCalc.eFusionTypeAndSpecCode.BUTT_PROFUSE) // BUTT-BRITISH/A.S.
                GetBritishProfuseParameters();
            else if (FormDL5.appRegistry.FusionTypeSpecCode == (int)FusionCalc.eFusionTypeAndSpecCode.BUTT_WIS_04_32_08) // WIS 4-32-08
                GetWIS_04_32_08parameters();
            else if (FormDL5.appRegistry.FusionTypeSpecCode == (int)FusionCalc.eFusionTypeAndSpecCode.SIDEWALL) // SIDEWALL
                GetSidewallparameters();
            else if (FormDL5.appRegistry.FusionTypeSpecCode == (int)FusionCalc.eFusionTypeAndSpecCode.DUAL_CONTAINMENT) // DUAL CONTAINMENT
                GetDualContainmentparameters();
            else if (FormDL5.appRegistry.FusionTypeSpecCode == (int)FusionCalc.eFusionTypeAndSpecCode.DVS_2207_1) // BUTT-DVS_2207-1 PE, PP
                GetDVS_2207_1parameters();
            else if (FormDL5.appRegistry.FusionTypeSpecCode == (int)FusionCalc.eFusionTypeAndSpecCode.BUTT_ASTM_F2620) // BUTT-ASTM F2620
                GetButtASTM_F2620parameters();
            else if (FormDL5.appRegistry.FusionTypeSpecCode == (int)FusionCalc.eFusionTypeAndSpecCode.DVS_2207_11) // BUTT-DVS_2207-11 PP
                GetDVS_2207_11_PPparameters();
            else if (FormDL5.appRegistry.FusionTypeSpecCode == (int)FusionCalc.eFusionTypeAndSpecCode.DS_INF_70_2_PE_HD) // DS_INF_70_2 PE_HD
                GetDS_INF_70_2_PE_HDparameters();
            else if (FormDL5.appRegistry.FusionTypeSpecCode == (int)FusionCalc.eFusionTypeAndSpecCode.DS_INF_70_2_PP) // DS_INF_70_2 PP
                GetDS_INF_70_2_PPparameters();
            else if (FormDL5.appRegistry.FusionTypeSpecCode == (int)FusionCalc.eFusionTypeAndSpecCode.PPI_TR_33) // BUTT-PPI/TR33
                GetButtPPI_TR33parameters();
            else // 9 and 255
                GetOtherParameters();

            // Values shared by all four RecommendedPressure calls below.
            int PressureUnitInx = FormDL5.appRegistry.PressureUnitInx;
            string HydraulicOrManual = FormDL5.strDragPressure; // HydraulicMachine or ManualMachine

            // A pipe area that cannot be converted is treated as 0 rather than stopping the form
            // from loading; this conversion uses the device culture, unlike the two above.
            double pipeAreaInInches = 0;

            try
            {
                pipeAreaInInches = Convert.ToDouble(FormDL5.appRegistry.pipeAreaInInches);
            }
            catch
            {
                pipeAreaInInches = 0;
            }

            string PistonArea = FormDL5.appRegistry.PistonArea;
            string PistonAreaUnit = FormDL5.appRegistry.PistonAreaUnit;

            int maxPressure;
            int minPressure;

            // For a Sidewall fusion whose force comes from the fitting label, the entered IF
            // pressures are shown as they are and no recommendation is computed, so the stored
            // Max/Min pressure limits are not written on this path.
            if (FormDL5.appRegistry.FusionTypeSpecCode == (int)FusionCalc.eFusionTypeAndSpecCode.SIDEWALL && FormDL5.appRegistry.EnterForceFromFittingLabel == true)
            {
                FormDL5.appRegistry.RecBeadpressure = FormDL5.appRegistry.BeadIFpressure;
                FormDL5.appRegistry.RecSoakpressure = FormDL5.appRegistry.SoakIFpressure;
                FormDL5.appRegistry.RecFusepressure = FormDL5.appRegistry.FuseIFpressure;
                FormDL5.appRegistry.RecCoolpressure = "-----";
            }
            else
            {
                // The psi strings were just written by the spec branch; some branches store "" for
                // unused phases, and FusionCalc.ConvertStringToDouble converts those strings.
                double bead_IFPpsi = FusionCalc.ConvertStringToDouble(FormDL5.appRegistry.BeadIFPpsi);
                double soak_IFPpsi = FusionCalc.ConvertStringToDouble(FormDL5.appRegistry.SoakIFPpsi);
                double fuse_IFPpsi = FusionCalc.ConvertStringToDouble(FormDL5.appRegistry.FuseIFPpsi);
                double cool_IFPpsi = FusionCalc.ConvertStringToDouble(FormDL5.appRegistry.CoolIFPpsi);

                // Each call returns the recommended pressure text for one phase and, through out
                // parameters, its max and min pressure plus a value stored in FormDL5's demo field
                // for that phase.
                FormDL5.appRegistry.RecBeadpressure = fusionCalc.RecommendedPressure(bead_IFPpsi, FormDL5.appRegistry.BeadIFpressure, PressureUnitInx,
                                                                                     HydraulicOrManual, bIsManualMachine, pipeAreaInInches,
                                                                                     PistonArea, PistonAreaUnit, this.MaxBeadIFPpsi, this.MinBeadIFPpsi, out maxPressure, out minPressure, out FormDL5.DemoBeadPSI);
                // A zero Max bound means the branch gave this phase no range, so the stored limits
                // are forced to 0 whatever the call returned.
                if (MaxBeadIFPpsi == 0)
                {
                    maxPressure = 0;
                    minPressure = 0;
                }
                FormDL5.appRegistry.MaxBeadPressurePSI = maxPressure;
                FormDL5.appRegistry.MinBeadPressurePSI = minPressure;


                // Soak gets no zero-bound check: its max is stored from the call and its min is
                // always stored as 0.
                FormDL5.appRegistry.RecSoakpressure = fusionCalc.RecommendedPressure(soak_IFPpsi, FormDL5.appRegistry.SoakIFpressure, PressureUnitInx,
                                                                                     HydraulicOrManual, bIsManualMachine, pipeAreaInInches,
                                                                                     PistonArea, PistonAreaUnit, this.MaxSoakIFPpsi, this.MinSoakIFPpsi, out maxPressure, out minPressure, out FormDL5.DemoSoakPSI);
                FormDL5.appRegistry.MaxSoakPressurePSI = maxPressure;
                FormDL5.appRegistry.MinSoakPressurePSI = 0;


                // Fuse and cool follow the same pattern as bead, including zeroing the limits when
                // the branch set Max to 0.
                FormDL5.appRegistry.RecFusepressure = fusionCalc.RecommendedPressure(fuse_IFPpsi, FormDL5.appRegistry.FuseIFpressure, PressureUnitInx,
                                                                                     HydraulicOrManual, bIsManualMachine, pipeAreaInInches,
                                                                                     PistonArea, PistonAreaUnit, this.MaxFuseIFPpsi, this.MinFuseIFPpsi, out maxPressure, out minPressure, out FormDL5.DemoFusePSI);
                if (MaxFuseIFPpsi == 0)
                {
                    maxPressure = 0;
                    minPressure = 0;
                }
                FormDL5.appRegistry.MaxFusePressurePSI = maxPressure;
                FormDL5.appRegistry.MinFusePressurePSI = minPressure;


                FormDL5.appRegistry.RecCoolpressure = fusionCalc.RecommendedPressure(cool_IFPpsi, FormDL5.appRegistry.CoolIFpressure, PressureUnitInx,
                                                                                     HydraulicOrManual, bIsManualMachine, pipeAreaInInches,
                                                                                     PistonArea, PistonAreaUnit, this.MaxCoolIFPpsi, this.MinCoolIFPpsi, out maxPressure, out minPressure, out FormDL5.DemoCoolPSI);
                if (MaxCoolIFPpsi == 0)
                {
                    maxPressure = 0;
                    minPressure = 0;
                }
                FormDL5.appRegistry.MaxCoolPressurePSI = maxPressure;
                FormDL5.appRegistry.MinCoolPressurePSI = minPressure;
            }

            // Default unit caption; manual machines replace it with a force unit for the same unit
            // index.
            this.labelPressureUnit.Text = FormDL5.appRegistry.PressureUnitText;

            if (bIsManualMachine)
                this.labelPressureUnit.Text = FormGetDrag.GetManualForceUnitText(FormDL5.appRegistry.PressureUnitInx); 

            // Same row order as labelCycleNames: ASTM/TR33 gets an empty third row here, and the
            // ISO 21307 single high IP type gets a single-space last row so the row count matches
            // the names.
            this.labelPressures.Text = FormDL5.appRegistry.RecBeadpressure + "\n"
                                     + FormDL5.appRegistry.RecSoakpressure + "\n"
                                     + (FormDL5.IsASTMorTR33() ? "\n" : "" )
                                     + (FormDL5.appRegistry.RecFusepressure == "-----" ? "" : FormDL5.appRegistry.RecFusepressure + "\n")
                                     + (FormDL5.appRegistry.RecCoolpressure == "-----" ? "" : FormDL5.appRegistry.RecCoolpressure + "\n")
                                     + (FormDL5.appRegistry.FusionTypeSpecCode == (int)FusionCalc.eFusionTypeAndSpecCode.BUTT_ISO21307_SINGLE_HIGH_IP ? " " : ""); // if Butt-ISO21307 Single Setting High IP

            // The first time row normally shows RecBeadTime, which holds a bead size such as
            // "2.0mm". ASTM/TR33 blanks it and shows the size on the third row instead; ISO 21307
            // single high IP shows a fixed "1.0mm" here and its computed size on the last row.
            string beadTime = FormDL5.appRegistry.RecBeadTime;
            if (FormDL5.IsASTMorTR33())
                beadTime = "";
            else if (FormDL5.appRegistry.FusionTypeSpecCode == (int)FusionCalc.eFusionTypeAndSpecCode.BUTT_ISO21307_SINGLE_HIGH_IP)
                beadTime = "1.0mm";

            // Fuse and cool times are shown only when their pressures are not "-----", matching
            // the rows in the other two labels.
            this.labelTimes.Text = beadTime + "\n"
                                 + FormDL5.appRegistry.RecSoakTime + "\n"
                                 + (FormDL5.IsASTMorTR33() ? FormDL5.appRegistry.RecBeadTime + "\n" : "" )
                                 + (FormDL5.appRegistry.RecFusepressure == "-----" ? "" : FormDL5.appRegistry.RecFuseTime + "\n")
                                 + (FormDL5.appRegistry.RecCoolpressure == "-----" ? "" : FormDL5.appRegistry.RecCoolTime + "\n")
                                 + (FormDL5.appRegistry.FusionTypeSpecCode == (int)FusionCalc.eFusionTypeAndSpecCode.BUTT_ISO21307_SINGLE_HIGH_IP ? FormDL5.appRegistry.RecBeadTime : ""); // if Butt-ISO21307 Single Setting High IP


            // Only visible when the spec branch turned the open/close labels on.
            this.labelOpenCloseTime.Text = FormDL5.appRegistry.RecOpenCloseTime;

            // Called last so the captions see the final fuse and cool pressure strings.
            SetupFormSettingText();

            // From here on the menu handlers act on presses.
            bFormLoaded = true;
        }

        // BUTT-PPI/TR33
        private void GetButtPPI_TR33parameters()
        {
            // Read before the ASTM F2620 branch runs, which sets everything except the fuse time
            // used for TR33.
            double odInInches = Convert.ToDouble(FormDL5.appRegistry.ODinchesForTR33, CultureInfo.InvariantCulture);

            // Reuses the whole ASTM setup (pressures, bead size, soak, open/close, cool "-----");
            // it must come before the next line, which would otherwise be overwritten.
            GetButtASTM_F2620parameters();

            // Seconds are the OD in inches times the per-inch rate from the registry, truncated to
            // whole seconds before formatting.
            string cycleTime = TimeInHmmSS((int)(odInInches * FormDL5.appRegistry.TR33SecondsPerInchOD));

            FormDL5.appRegistry.RecFuseTime = cycleTime;

        }

        // BUTT-DS_INF_70_2 PE_HD
        private void GetDS_INF_70_2_PE_HDparameters()
        {
            // The DS_INF_70_2 PE_HD set of targets: bead and cool share 22 psi with the same
            // bounds, soak and fuse have no pressure (fuse bounds 0, so its limits are zeroed),
            // and times follow from wall thickness and OD.
            this.labelTimes.Visible = true;
            this.labelOpenClose.Visible = true;
            this.labelOpenCloseTime.Visible = true;

            // Heater limits are stored as fixed text per unit; a unit text other than these two
            // clears both limits.
            if (FormDL5.appRegistry.TempUnitText == "°F")
            {
                FormDL5.appRegistry.MinSpecHeaterTemp = "392";
                FormDL5.appRegistry.MaxSpecHeaterTemp = "446";
            }
            else if (FormDL5.appRegistry.TempUnitText == "°C")
            {
                FormDL5.appRegistry.MinSpecHeaterTemp = "200";
                FormDL5.appRegistry.MaxSpecHeaterTemp = "230";
            }
            else
            {
                FormDL5.appRegistry.MinSpecHeaterTemp = "";
                FormDL5.appRegistry.MaxSpecHeaterTemp = "";
            }


            int PressureUnitInx = FormDL5.appRegistry.PressureUnitInx;

            // Bead pressure
            FormDL5.appRegistry.BeadIFPpsi = "22";
            // Stored in the user's chosen pressure unit next to the psi string; both are read back
            // later by the load handler.
            FormDL5.appRegistry.BeadIFpressure = fusionCalc.IFPpsiToUserPressureValue(FormDL5.appRegistry.BeadIFPpsi, PressureUnitInx);
            MaxBeadIFPpsi = 24.65;
            MinBeadIFPpsi = 18.85;

            // Not need for Soak
            FormDL5.appRegistry.SoakIFPpsi = "0";
            // Soak is stored as "0" while the fuse strings are stored as "", so the fuse row drops
            // out of the display once its recommended pressure is "-----".
            FormDL5.appRegistry.SoakIFpressure = "0";
            MaxSoakIFPpsi = 0;
            MinSoakIFPpsi = 0;

            // Not need for Fuse
            FormDL5.appRegistry.FuseIFPpsi = "";
            FormDL5.appRegistry.FuseIFpressure = "";
            MaxFuseIFPpsi = 0;
            MinFuseIFPpsi = 0;

            // Cool pressure
            FormDL5.appRegistry.CoolIFPpsi = "22";
            FormDL5.appRegistry.CoolIFpressure = fusionCalc.IFPpsiToUserPressureValue(FormDL5.appRegistry.CoolIFPpsi, PressureUnitInx);
            MaxCoolIFPpsi = 24.65;
            MinCoolIFPpsi = 18.85;

            // Bead size is 0.5 mm plus a tenth of the wall, with one decimal: a 10 mm wall gives
            // "1.5mm".
            FormDL5.appRegistry.RecBeadTime = (0.5 + (0.1 * this.wallThicknessInMM)).ToString("F1") + "mm";
            // Adding 0.5 before the cast rounds to the nearest second: a 10 mm wall gives 150 s,
            // shown as "0:02:30".
            FormDL5.appRegistry.RecSoakTime = TimeInHmmSS((int)((15 * this.wallThicknessInMM) + 0.5));
            // Seconds are 3 plus 1% of the OD, rounded: OD 250 mm gives 3 + 2.5 + 0.5 = 6, so
            // "0:00:06".
            FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS((int)(3 + (0.01 * this.ODinMM) + 0.5));
            FormDL5.appRegistry.RecFuseTime = "-----"; // There is no Fuse Pressure specification for DS_INF_70_2 PE_HD, just set it a value in the part
            // Minutes are 10 plus half the wall, rounded, then turned into seconds: a 10 mm wall
            // gives 15.5, cast to 15, so 900 s and "0:15:00".
            FormDL5.appRegistry.RecCoolTime = TimeInHmmSS(((int)(10 + (0.5 * this.wallThicknessInMM) + 0.5)) * 60);
        }

        // BUTT-DS_INF_70_2 PP
        private void GetDS_INF_70_2_PPparameters()
        {
            // The DS_INF_70_2 PP set: same structure and time formulas as the PE_HD branch, with
            // different heater limits and a 26.1 psi bead and cool target.
            this.labelTimes.Visible = true;
            this.labelOpenClose.Visible = true;
            this.labelOpenCloseTime.Visible = true;

            if (FormDL5.appRegistry.TempUnitText == "°F")
            {
                FormDL5.appRegistry.MinSpecHeaterTemp = "374";
                FormDL5.appRegistry.MaxSpecHeaterTemp = "446";
            }
            else if (FormDL5.appRegistry.TempUnitText == "°C")
            {
                FormDL5.appRegistry.MinSpecHeaterTemp = "190";
                FormDL5.appRegistry.MaxSpecHeaterTemp = "230";
            }
            else
            {
                FormDL5.appRegistry.MinSpecHeaterTemp = "";
                FormDL5.appRegistry.MaxSpecHeaterTemp = "";
            }

            int PressureUnitInx = FormDL5.appRegistry.PressureUnitInx;

            // Bead pressure
            FormDL5.appRegistry.BeadIFPpsi = "26.1";
            FormDL5.appRegistry.BeadIFpressure = fusionCalc.IFPpsiToUserPressureValue(FormDL5.appRegistry.BeadIFPpsi, PressureUnitInx);
            MaxBeadIFPpsi = 29.0;
            MinBeadIFPpsi = 23.2;

            // Not need for Soak
            FormDL5.appRegistry.SoakIFPpsi = "0";
            FormDL5.appRegistry.SoakIFpressure = "0";
            MaxSoakIFPpsi = 0;
            MinSoakIFPpsi = 0;

            // Not need for Fuse
            FormDL5.appRegistry.FuseIFPpsi = "";
            FormDL5.appRegistry.FuseIFpressure = "";
            MaxFuseIFPpsi = 0;
            MinFuseIFPpsi = 0;

            // Cool pressure
            FormDL5.appRegistry.CoolIFPpsi = "26.1";
            FormDL5.appRegistry.CoolIFpressure = fusionCalc.IFPpsiToUserPressureValue(FormDL5.appRegistry.CoolIFPpsi, PressureUnitInx);
            MaxCoolIFPpsi = 29.0;
            MinCoolIFPpsi = 23.2;

            // Same bead, soak, open/close and cool formulas as the PE_HD branch; the worked
            // numbers there apply unchanged.
            FormDL5.appRegistry.RecBeadTime = (0.5 + (0.1 * this.wallThicknessInMM)).ToString("F1") + "mm";
            FormDL5.appRegistry.RecSoakTime = TimeInHmmSS((int)((15 * this.wallThicknessInMM) + 0.5));
            FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS((int)(3 + (0.01 * this.ODinMM) + 0.5));
            FormDL5.appRegistry.RecFuseTime = "-----"; // There is no Fuse Pressure specification for DS_INF_70_2 PP, just set it a value in the part
            FormDL5.appRegistry.RecCoolTime = TimeInHmmSS(((int)(10 + (0.5 * this.wallThicknessInMM) + 0.5)) * 60);
        }

        // BUTT-DVS_2207-1 PE, PP
        private void GetDVS_2207_1parameters()
        {
            // The DVS_2207_1 set: bead and cool target 21.75 psi, no soak or fuse pressure, and
            // times picked from wall thickness bands with straight-line interpolation inside each
            // band.
            this.labelTimes.Visible = true;
            this.labelOpenClose.Visible = true;
            this.labelOpenCloseTime.Visible = true;

            if (FormDL5.appRegistry.TempUnitText == "°F")
            {
                FormDL5.appRegistry.MinSpecHeaterTemp = "392";
                FormDL5.appRegistry.MaxSpecHeaterTemp = "428";
            }
            else if (FormDL5.appRegistry.TempUnitText == "°C")
            {
                FormDL5.appRegistry.MinSpecHeaterTemp = "200";
                FormDL5.appRegistry.MaxSpecHeaterTemp = "220";
            }
            else
            {
                FormDL5.appRegistry.MinSpecHeaterTemp = "";
                FormDL5.appRegistry.MaxSpecHeaterTemp = "";
            }


            int PressureUnitInx = FormDL5.appRegistry.PressureUnitInx;

            // Bead pressure
            FormDL5.appRegistry.BeadIFPpsi = "21.75";
            FormDL5.appRegistry.BeadIFpressure = fusionCalc.IFPpsiToUserPressureValue(FormDL5.appRegistry.BeadIFPpsi, PressureUnitInx);
            MaxBeadIFPpsi = 23.2;
            MinBeadIFPpsi = 20.3;

            // Not need for Soak
            FormDL5.appRegistry.SoakIFPpsi = "0";
            FormDL5.appRegistry.SoakIFpressure = "0";
            MaxSoakIFPpsi = 0;
            MinSoakIFPpsi = 0;

            // Not need for Fuse
            FormDL5.appRegistry.FuseIFPpsi = "";
            FormDL5.appRegistry.FuseIFpressure = "";
            MaxFuseIFPpsi = 0;
            MinFuseIFPpsi = 0;

            // Cool pressure
            FormDL5.appRegistry.CoolIFPpsi = "21.75";
            FormDL5.appRegistry.CoolIFpressure = fusionCalc.IFPpsiToUserPressureValue(FormDL5.appRegistry.CoolIFPpsi, PressureUnitInx);
            MaxCoolIFPpsi = 23.2;
            MinCoolIFPpsi = 20.3;

            // Bands are closed at the top (4.5, 7, 12, 19, 26, 37, 50, 70 mm); a wall above 70 mm
            // matches no band, so the times stay as the empty strings set by the load handler.
            if (this.wallThicknessInMM <= 4.5)
            {
                FormDL5.appRegistry.RecBeadTime = "0.5mm";
                FormDL5.appRegistry.RecSoakTime = TimeInHmmSS(45);
                FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS(5);
                FormDL5.appRegistry.RecFuseTime = "-----"; // There is no Fuse Pressure specification for DVS_2207-1 PE, PP, just set it a value in the part
                FormDL5.appRegistry.RecCoolTime = TimeInHmmSS(360);
            }
            else if (this.wallThicknessInMM > 4.5 && this.wallThicknessInMM <= 7)
            {
                // Inside a band each time grows linearly from the band's start value by the band's
                // increase spread over its width, truncated to whole units. For example in the 7
                // to 12 mm band a 10 mm wall gives soak 3 × 50 / 5 + 70 = 100 s ("0:01:40"),
                // open/close 1 + 6 = 7 s and cool 3 + 10 = 13 min ("0:13:00").
                FormDL5.appRegistry.RecBeadTime = "1.0mm";
                FormDL5.appRegistry.RecSoakTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 4.5) * 25.0 / 2.5)) + 45);
                FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 4.5) * 1.0 / 2.5)) + 5);
                FormDL5.appRegistry.RecFuseTime = "-----"; // There is no Fuse Pressure specification for DVS_2207-1 PE, PP, just set it a value in the part
                FormDL5.appRegistry.RecCoolTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 4.5) * 4.0 / 2.5) + 6) * 60);
            }
            else if (this.wallThicknessInMM > 7 && this.wallThicknessInMM <= 12)
            {
                FormDL5.appRegistry.RecBeadTime = "1.5mm";
                FormDL5.appRegistry.RecSoakTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 7) * 50.0 / 5.0)) + 70);
                FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 7) * 2.0 / 5.0)) + 6);
                FormDL5.appRegistry.RecFuseTime = "-----"; // There is no Fuse Pressure specification for DVS_2207-1 PE, PP, just set it a value in the part
                FormDL5.appRegistry.RecCoolTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 7) * 6.0 / 5.0) + 10) * 60);
            }
            else if (this.wallThicknessInMM > 12 && this.wallThicknessInMM <= 19)
            {
                FormDL5.appRegistry.RecBeadTime = "2.0mm";
                FormDL5.appRegistry.RecSoakTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 12) * 70.0 / 7.0)) + 120);
                FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 12) * 2.0 / 7.0)) + 8);
                FormDL5.appRegistry.RecFuseTime = "-----"; // There is no Fuse Pressure specification for DVS_2207-1 PE, PP, just set it a value in the part
                FormDL5.appRegistry.RecCoolTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 12) * 8.0 / 7.0) + 16) * 60);
            }
            else if (this.wallThicknessInMM > 19 && this.wallThicknessInMM <= 26)
            {
                FormDL5.appRegistry.RecBeadTime = "2.5mm";
                FormDL5.appRegistry.RecSoakTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 19) * 70.0 / 7.0)) + 190);
                FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 19) * 2.0 / 7.0)) + 10);
                FormDL5.appRegistry.RecFuseTime = "-----"; // There is no Fuse Pressure specification for DVS_2207-1 PE, PP, just set it a value in the part
                FormDL5.appRegistry.RecCoolTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 19) * 8.0 / 7.0) + 24) * 60);
            }
            else if (this.wallThicknessInMM > 26 && this.wallThicknessInMM <= 37)
            {
                FormDL5.appRegistry.RecBeadTime = "3.0mm";
                FormDL5.appRegistry.RecSoakTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 26) * 110.0 / 11.0)) + 260);
                FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 26) * 4.0 / 11.0)) + 12);
                FormDL5.appRegistry.RecFuseTime = "-----"; // There is no Fuse Pressure specification for DVS_2207-1 PE, PP, just set it a value in the part
                FormDL5.appRegistry.RecCoolTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 26) * 13.0 / 11.0) + 32) * 60);
            }
            else if (this.wallThicknessInMM > 37 && this.wallThicknessInMM <= 50)
            {
                FormDL5.appRegistry.RecBeadTime = "3.5mm";
                FormDL5.appRegistry.RecSoakTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 37) * 130.0 / 13.0)) + 370);
                FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 37) * 4.0 / 13.0)) + 16);
                FormDL5.appRegistry.RecFuseTime = "-----"; // There is no Fuse Pressure specification for DVS_2207-1 PE, PP, just set it a value in the part
                FormDL5.appRegistry.RecCoolTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 37) * 15.0 / 13.0) + 45) * 60);
            }
            else if (this.wallThicknessInMM > 50 && this.wallThicknessInMM <= 70)
            {
                // Last band: a 60 mm wall gives soak 100 + 500 = 600 s, open/close 2 + 20 = 22 s
                // and cool 10 + 60 = 70 min, shown as "1:10:00".
                FormDL5.appRegistry.RecBeadTime = "4.0mm";
                FormDL5.appRegistry.RecSoakTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 50) * 200.0 / 20.0)) + 500);
                FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 50) * 5.0 / 20.0)) + 20);
                FormDL5.appRegistry.RecFuseTime = "-----"; // There is no Fuse Pressure specification for DVS_2207-1 PE, PP, just set it a value in the part
                FormDL5.appRegistry.RecCoolTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 50) * 20.0 / 20.0) + 60) * 60);
            }
        }

        // BUTT-DVS_2207-11 PP
        private void GetDVS_2207_11_PPparameters()
        {
            // The DVS_2207_11 PP set: 14.5 psi bead and cool targets, no soak or fuse pressure,
            // and banded, interpolated times like the DVS_2207_1 branch but with its own start
            // values and slopes.
            this.labelTimes.Visible = true;
            this.labelOpenClose.Visible = true;
            this.labelOpenCloseTime.Visible = true;

            if (FormDL5.appRegistry.TempUnitText == "°F")
            {
                FormDL5.appRegistry.MinSpecHeaterTemp = "392";
                FormDL5.appRegistry.MaxSpecHeaterTemp = "428";
            }
            else if (FormDL5.appRegistry.TempUnitText == "°C")
            {
                FormDL5.appRegistry.MinSpecHeaterTemp = "200";
                FormDL5.appRegistry.MaxSpecHeaterTemp = "220";
            }
            else
            {
                FormDL5.appRegistry.MinSpecHeaterTemp = "";
                FormDL5.appRegistry.MaxSpecHeaterTemp = "";
            }


            int PressureUnitInx = FormDL5.appRegistry.PressureUnitInx;

            // Bead pressure
            FormDL5.appRegistry.BeadIFPpsi = "14.5";
            FormDL5.appRegistry.BeadIFpressure = fusionCalc.IFPpsiToUserPressureValue(FormDL5.appRegistry.BeadIFPpsi, PressureUnitInx);
            MaxBeadIFPpsi = 15.95;
            MinBeadIFPpsi = 13.05;

            // Not need for Soak
            FormDL5.appRegistry.SoakIFPpsi = "0";
            FormDL5.appRegistry.SoakIFpressure = "0";
            MaxSoakIFPpsi = 0;
            MinSoakIFPpsi = 0;

            // Not need for Fuse
            FormDL5.appRegistry.FuseIFPpsi = "";
            FormDL5.appRegistry.FuseIFpressure = "";
            MaxFuseIFPpsi = 0;
            MinFuseIFPpsi = 0;

            // Cool pressure
            FormDL5.appRegistry.CoolIFPpsi = "14.5";
            FormDL5.appRegistry.CoolIFpressure = fusionCalc.IFPpsiToUserPressureValue(FormDL5.appRegistry.CoolIFPpsi, PressureUnitInx);
            MaxCoolIFPpsi = 15.95;
            MinCoolIFPpsi = 13.05;

            // Bands stop at 50 mm; a thicker wall leaves the times empty as cleared by the load
            // handler.
            if (this.wallThicknessInMM <= 4.5)
            {
                FormDL5.appRegistry.RecBeadTime = "0.5mm";
                FormDL5.appRegistry.RecSoakTime = TimeInHmmSS(135);
                FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS(5);
                FormDL5.appRegistry.RecFuseTime = "-----"; // There is no Fuse Pressure specification for DVS_2207-1 PP, just set it a value in the part
                FormDL5.appRegistry.RecCoolTime = TimeInHmmSS(360);
            }
            else if (this.wallThicknessInMM > 4.5 && this.wallThicknessInMM <= 7)
            {
                // For a 6 mm wall: soak 1.5 × 40 / 2.5 = 24, plus 135 = 159 s ("0:02:39");
                // open/close 0 + 5 = 5 s; cool 3.6 cast to 3, plus 6 = 9 min.
                FormDL5.appRegistry.RecBeadTime = "0.5mm";
                FormDL5.appRegistry.RecSoakTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 4.5) * 40.0 / 2.5)) + 135);
                FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 4.5) * 1.0 / 2.5)) + 5);
                FormDL5.appRegistry.RecFuseTime = "-----"; // There is no Fuse Pressure specification for DVS_2207-1 PP, just set it a value in the part
                FormDL5.appRegistry.RecCoolTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 4.5) * 6.0 / 2.5) + 6) * 60);
            }
            else if (this.wallThicknessInMM > 7 && this.wallThicknessInMM <= 12)
            {
                FormDL5.appRegistry.RecBeadTime = "1.0mm";
                // Bead sizes here step more slowly than in the DVS_2207_1 branch, so two
                // neighbouring bands can share a size.
                FormDL5.appRegistry.RecSoakTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 7) * 70.0 / 5.0)) + 175);
                FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 7) * 1.0 / 5.0)) + 6);
                FormDL5.appRegistry.RecFuseTime = "-----"; // There is no Fuse Pressure specification for DVS_2207-1 PP, just set it a value in the part
                FormDL5.appRegistry.RecCoolTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 7) * 8.0 / 5.0) + 12) * 60);
            }
            else if (this.wallThicknessInMM > 12 && this.wallThicknessInMM <= 19)
            {
                FormDL5.appRegistry.RecBeadTime = "1.0mm";
                FormDL5.appRegistry.RecSoakTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 12) * 85.0 / 7.0)) + 245);
                FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 12) * 2.0 / 7.0)) + 7);
                FormDL5.appRegistry.RecFuseTime = "-----"; // There is no Fuse Pressure specification for DVS_2207-1 PP, just set it a value in the part
                FormDL5.appRegistry.RecCoolTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 12) * 10.0 / 7.0) + 20) * 60);
            }
            else if (this.wallThicknessInMM > 19 && this.wallThicknessInMM <= 26)
            {
                FormDL5.appRegistry.RecBeadTime = "1.5mm";
                FormDL5.appRegistry.RecSoakTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 19) * 70.0 / 7.0)) + 330);
                FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 19) * 2.0 / 7.0)) + 9);
                FormDL5.appRegistry.RecFuseTime = "-----"; // There is no Fuse Pressure specification for DVS_2207-1 PP, just set it a value in the part
                FormDL5.appRegistry.RecCoolTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 19) * 10.0 / 7.0) + 30) * 60);
            }
            else if (this.wallThicknessInMM > 26 && this.wallThicknessInMM <= 37)
            {
                FormDL5.appRegistry.RecBeadTime = "2.0mm";
                FormDL5.appRegistry.RecSoakTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 26) * 85.0 / 11.0)) + 400);
                FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 26) * 3.0 / 11.0)) + 11);
                FormDL5.appRegistry.RecFuseTime = "-----"; // There is no Fuse Pressure specification for DVS_2207-1 PP, just set it a value in the part
                FormDL5.appRegistry.RecCoolTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 26) * 15.0 / 11.0) + 40) * 60);
            }
            else if (this.wallThicknessInMM > 37 && this.wallThicknessInMM <= 50)
            {
                FormDL5.appRegistry.RecBeadTime = "2.5mm";
                FormDL5.appRegistry.RecSoakTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 37) * 75.0 / 13.0)) + 485);
                FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 37) * 3.0 / 13.0)) + 14);
                FormDL5.appRegistry.RecFuseTime = "-----"; // There is no Fuse Pressure specification for DVS_2207-1 PP, just set it a value in the part
                FormDL5.appRegistry.RecCoolTime = TimeInHmmSS(((int)((this.wallThicknessInMM - 37) * 15.0 / 13.0) + 55) * 60);
            }
        }

        // BUTT-GIS-PL2-3:2012
        private void GetGIS_PL2_3parameters()
        {
            // The GIS-PL2-3 set: 22 psi bead and cool targets, no soak or fuse pressure, bead size
            // and open/close picked by OD, soak and cool grown with the square root of the OD.
            this.labelTimes.Visible = true;
            this.labelOpenClose.Visible = true;
            this.labelOpenCloseTime.Visible = true;

            if (FormDL5.appRegistry.TempUnitText == "°F")
            {
                FormDL5.appRegistry.MinSpecHeaterTemp = "437";
                FormDL5.appRegistry.MaxSpecHeaterTemp = "464";
            }
            else if (FormDL5.appRegistry.TempUnitText == "°C")
            {
                FormDL5.appRegistry.MinSpecHeaterTemp = "225";
                FormDL5.appRegistry.MaxSpecHeaterTemp = "240";
            }
            else
            {
                FormDL5.appRegistry.MinSpecHeaterTemp = "";
                FormDL5.appRegistry.MaxSpecHeaterTemp = "";
            }

            int PressureUnitInx = FormDL5.appRegistry.PressureUnitInx;

            // Bead pressure
            FormDL5.appRegistry.BeadIFPpsi = "22";
            FormDL5.appRegistry.BeadIFpressure = fusionCalc.IFPpsiToUserPressureValue(FormDL5.appRegistry.BeadIFPpsi, PressureUnitInx);
            MaxBeadIFPpsi = 24.65;
            MinBeadIFPpsi = 18.85;

            // Not need for Soak
            FormDL5.appRegistry.SoakIFPpsi = "0";
            FormDL5.appRegistry.SoakIFpressure = "0";
            MaxSoakIFPpsi = 0;
            MinSoakIFPpsi = 0;

            // Not need for Fuse
            FormDL5.appRegistry.FuseIFPpsi = "";
            FormDL5.appRegistry.FuseIFpressure = "";
            MaxFuseIFPpsi = 0;
            MinFuseIFPpsi = 0;

            // Cool pressure
            FormDL5.appRegistry.CoolIFPpsi = "22";
            FormDL5.appRegistry.CoolIFpressure = fusionCalc.IFPpsiToUserPressureValue(FormDL5.appRegistry.CoolIFPpsi, PressureUnitInx);
            MaxCoolIFPpsi = 24.65;
            MinCoolIFPpsi = 18.85;

            // OD above 315 gives 4.0 mm, above 180 up to 315 gives 3.0 mm, otherwise 2.0 mm.
            if (this.ODinMM > 315)
            {
                FormDL5.appRegistry.RecBeadTime = "4.0mm";
            }
            else if (this.ODinMM > 180 && this.ODinMM <= 315)
            {
                FormDL5.appRegistry.RecBeadTime = "3.0mm";
            }
            else
            {
                FormDL5.appRegistry.RecBeadTime = "2.0mm";
            }
            // Ten times the square root of the OD in mm, truncated: OD 250 gives 158 s, shown as
            // "0:02:38".
            FormDL5.appRegistry.RecSoakTime = TimeInHmmSS((int)(Math.Sqrt(this.ODinMM) * 10));
            // Boundaries are inclusive at 315 mm: OD 315 gets 4 s, anything larger 8 s.
            if (this.ODinMM <= 315)
            {
                FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS(4);
            }
            else
            {
                FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS(8);
            }
            FormDL5.appRegistry.RecFuseTime = "-----"; // There is no Fuse Pressure specification for GIS-PL2-3:2012, just set it a value in the part
            // Thirty times the square root: OD 250 gives 474 s, shown as "0:07:54".
            FormDL5.appRegistry.RecCoolTime = TimeInHmmSS((int)(Math.Sqrt(this.ODinMM) * 30));
        }

        // BUTT-BRITISH/A.S.
        private void GetBritishProfuseParameters()
        {
            // The British/A.S. set: 22 psi bead and cool targets, no soak or fuse pressure, bead
            // size and soak time looked up by OD, fixed open/close and cool time by OD.
            this.labelTimes.Visible = true;
            this.labelOpenClose.Visible = true;
            this.labelOpenCloseTime.Visible = true;

            if (FormDL5.appRegistry.TempUnitText == "°F")
            {
                FormDL5.appRegistry.MinSpecHeaterTemp = "437";
                FormDL5.appRegistry.MaxSpecHeaterTemp = "464";
            }
            else if (FormDL5.appRegistry.TempUnitText == "°C")
            {
                FormDL5.appRegistry.MinSpecHeaterTemp = "225";
                FormDL5.appRegistry.MaxSpecHeaterTemp = "240";
            }
            else
            {
                FormDL5.appRegistry.MinSpecHeaterTemp = "";
                FormDL5.appRegistry.MaxSpecHeaterTemp = "";
            }


            int PressureUnitInx = FormDL5.appRegistry.PressureUnitInx;

            // Bead pressure
            FormDL5.appRegistry.BeadIFPpsi = "22";
            FormDL5.appRegistry.BeadIFpressure = fusionCalc.IFPpsiToUserPressureValue(FormDL5.appRegistry.BeadIFPpsi, PressureUnitInx);
            MaxBeadIFPpsi = 24.65;
            MinBeadIFPpsi = 18.85;

            // Not need for Soak
            FormDL5.appRegistry.SoakIFPpsi = "0";
            FormDL5.appRegistry.SoakIFpressure = "0";
            MaxSoakIFPpsi = 0;
            MinSoakIFPpsi = 0;

            // Not need for Fuse
            FormDL5.appRegistry.FuseIFPpsi = "";
            FormDL5.appRegistry.FuseIFpressure = "";
            MaxFuseIFPpsi = 0;
            MinFuseIFPpsi = 0;

            // Cool pressure
            FormDL5.appRegistry.CoolIFPpsi = "22";
            FormDL5.appRegistry.CoolIFpressure = fusionCalc.IFPpsiToUserPressureValue(FormDL5.appRegistry.CoolIFPpsi, PressureUnitInx);
            MaxCoolIFPpsi = 24.65;
            MinCoolIFPpsi = 18.85;


            // Sizes change at 250 mm, while the soak and cool tables below use other break points.
            if (this.ODinMM > 250)
            {
                FormDL5.appRegistry.RecBeadTime = "3.0mm";
            }
            else
            {
                FormDL5.appRegistry.RecBeadTime = "2.0mm";
            }

            // A lookup table by OD with inclusive upper limits; an OD above 630 mm matches no row
            // and leaves the soak time empty.
            if (this.ODinMM <= 280)
            {
                FormDL5.appRegistry.RecSoakTime = TimeInHmmSS((2 * 60) + 40); // 2:40
            }
            else if (280 < this.ODinMM && this.ODinMM <= 315)
            {
                FormDL5.appRegistry.RecSoakTime = TimeInHmmSS((3 * 60) + 00); // 3:00
            }
            else if (315 < this.ODinMM && this.ODinMM <= 355)
            {
                FormDL5.appRegistry.RecSoakTime = TimeInHmmSS((3 * 60) + 10); // 3:10
            }
            else if (355 < this.ODinMM && this.ODinMM <= 400)
            {
                FormDL5.appRegistry.RecSoakTime = TimeInHmmSS((3 * 60) + 20); // 3:20
            }
            else if (400 < this.ODinMM && this.ODinMM <= 469)
            {
                FormDL5.appRegistry.RecSoakTime = TimeInHmmSS((3 * 60) + 35); // 3:35
            }
            else if (469 < this.ODinMM && this.ODinMM <= 500)
            {
                FormDL5.appRegistry.RecSoakTime = TimeInHmmSS((3 * 60) + 45); // 3:45
            }
            else if (500 < this.ODinMM && this.ODinMM <= 630)
            {
                FormDL5.appRegistry.RecSoakTime = TimeInHmmSS((4 * 60) + 15); // 4:15
            }

            // Written as 2 × 5, giving a fixed 10 s for every OD.
            FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS(2 * 5);

            FormDL5.appRegistry.RecFuseTime = "-----";

            // OD up to 400 mm cools for 10 minutes, larger pipes for 15.
            if (this.ODinMM <= 400)
            {
                FormDL5.appRegistry.RecCoolTime = TimeInHmmSS(600);
            }
            else
            {
                FormDL5.appRegistry.RecCoolTime = TimeInHmmSS(900);
            }
        }

        // WIS 4-32-08
        private void GetWIS_04_32_08parameters()
        {
            // The WIS 4-32-08 set: 22 psi bead, fuse and cool targets with the same bounds, then
            // adjustments by wall and OD that can lower the cool pressure, drop the fuse phase and
            // lengthen the cool time. The steps must stay in this order because later ones read
            // what earlier ones wrote.
            this.labelTimes.Visible = true;
            this.labelOpenClose.Visible = true;
            this.labelOpenCloseTime.Visible = true;

            if (FormDL5.appRegistry.TempUnitText == "°F")
            {
                FormDL5.appRegistry.MinSpecHeaterTemp = "437";
                FormDL5.appRegistry.MaxSpecHeaterTemp = "464";
            }
            else if (FormDL5.appRegistry.TempUnitText == "°C")
            {
                FormDL5.appRegistry.MinSpecHeaterTemp = "225";
                FormDL5.appRegistry.MaxSpecHeaterTemp = "240";
            }
            else
            {
                FormDL5.appRegistry.MinSpecHeaterTemp = "";
                FormDL5.appRegistry.MaxSpecHeaterTemp = "";
            }


            int PressureUnitInx = FormDL5.appRegistry.PressureUnitInx;

            // Bead pressure
            FormDL5.appRegistry.BeadIFPpsi = "22";
            FormDL5.appRegistry.BeadIFpressure = fusionCalc.IFPpsiToUserPressureValue(FormDL5.appRegistry.BeadIFPpsi, PressureUnitInx);
            MaxBeadIFPpsi = 24.65;
            MinBeadIFPpsi = 18.85;

            // Not need for Soak
            FormDL5.appRegistry.SoakIFPpsi = "0";
            FormDL5.appRegistry.SoakIFpressure = "0";
            MaxSoakIFPpsi = 0;
            MinSoakIFPpsi = 0;

            // Fuse pressure
            FormDL5.appRegistry.FuseIFPpsi = "22";
            // Fuse starts with a full target here; it may be removed further down when the pipe is
            // small.
            FormDL5.appRegistry.FuseIFpressure = fusionCalc.IFPpsiToUserPressureValue(FormDL5.appRegistry.FuseIFPpsi, PressureUnitInx);
            MaxFuseIFPpsi = 24.65;
            MinFuseIFPpsi = 18.85;

            // Cool pressure
            FormDL5.appRegistry.CoolIFPpsi = "22";
            FormDL5.appRegistry.CoolIFpressure = fusionCalc.IFPpsiToUserPressureValue(FormDL5.appRegistry.CoolIFPpsi, PressureUnitInx);
            MaxCoolIFPpsi = 24.65;
            MinCoolIFPpsi = 18.85;
            // Walls of 22 mm or more switch cool to a 4 psi target with its own narrower bounds.
            if (this.wallThicknessInMM >= 22)
            {
                FormDL5.appRegistry.CoolIFPpsi = "4";
                FormDL5.appRegistry.CoolIFpressure = fusionCalc.IFPpsiToUserPressureValue(FormDL5.appRegistry.CoolIFPpsi, PressureUnitInx);
                MaxCoolIFPpsi = 4.108333333333333;
                MinCoolIFPpsi = 3.141666666666667;
            }

            // OD of 280 mm or more gets a 3.0 mm bead; the following check takes one exact case
            // back to 2.0 mm.
            if (this.ODinMM >= 280)
            {
                FormDL5.appRegistry.RecBeadTime = "3.0mm";
            }
            else
            {
                FormDL5.appRegistry.RecBeadTime = "2.0mm";
            }
            // Only an OD of exactly 280 with a wall under 15 mm is affected; OD 281 keeps 3.0 mm.
            if (this.ODinMM == 280 && this.wallThicknessInMM < 15)
            {
                FormDL5.appRegistry.RecBeadTime = "2.0mm";
            }


            // Wall × 10 + 60 seconds, rounded to the nearest multiple of 5 by adding 2.5,
            // dividing, truncating and multiplying back: a 12.3 mm wall gives 185.5 / 5 = 37.1,
            // cast to 37, so 185 s and "0:03:05".
            int SoakTimeInSeconds = (int)(((this.wallThicknessInMM * 10.0) + 60.0 + 2.5) / 5.0) * 5;
            FormDL5.appRegistry.RecSoakTime = TimeInHmmSS(SoakTimeInSeconds);
            // The existing comment gives why 10 s is used.
            FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS(10); // Table 2: 8~12 seconds, select 10 second.

            // The fuse phase is kept for a wall of 22 mm or more or an OD above 315 mm; otherwise
            // its pressure string and bounds are cleared so the load handler shows no fuse row and
            // zeroes its limits.
            if (this.wallThicknessInMM >= 22 || this.ODinMM > 315)
            {
                FormDL5.appRegistry.RecFuseTime = TimeInHmmSS(10);
            }
            else
            {
                // Clearing this string is what the cool-time check below reads to tell whether a
                // fuse phase remains.
                FormDL5.appRegistry.FuseIFpressure = "";
                MaxFuseIFPpsi = 0;
                MinFuseIFPpsi = 0;
                FormDL5.appRegistry.RecFuseTime = "-----"; // There is no Fuse Pressure specification for WIS 4-32-08, just set it a value in the part
            }

            // Default cool time is 10 minutes, used when there is no fuse phase or the wall is 20
            // mm or less.
            int CoolTimeInSeconds = 10 * 60;

            // With a fuse phase the cool time grows in steps: over 20 mm 15 min, over 34 mm 20
            // min, over 55 mm 25 min.
            if (FormDL5.appRegistry.FuseIFpressure != "") // If it has Fuse operation
            {
                if (this.wallThicknessInMM > 55)
                {
                    CoolTimeInSeconds = 25 * 60;
                }
                else if (this.wallThicknessInMM > 34)
                {
                    CoolTimeInSeconds = 20 * 60;
                }
                else if (this.wallThicknessInMM > 20)
                {
                    CoolTimeInSeconds = 15 * 60;
                }
            }
            // Applied last, so for an OD of exactly 630 mm with a wall under 36 mm it replaces any
            // value chosen above with 15 minutes.
            if ((this.ODinMM == 630) && (this.wallThicknessInMM < 36))
                CoolTimeInSeconds = 15 * 60;
            FormDL5.appRegistry.RecCoolTime = TimeInHmmSS(CoolTimeInSeconds);
        }

        // Other Machine
        private void GetOtherParameters()
        {
            // Fallback for every code with no branch of its own: time rows hidden and all times
            // blank, and no psi strings or bounds are written here.
            this.labelTimes.Visible = false;
            this.labelOpenClose.Visible = false;
            this.labelOpenCloseTime.Visible = false;

            // These match what the load handler already set; the values are written here again for
            // this branch.
            FormDL5.appRegistry.RecBeadTime = "";
            FormDL5.appRegistry.RecSoakTime = "";
            FormDL5.appRegistry.RecOpenCloseTime = "";
            FormDL5.appRegistry.RecFuseTime = "";
            FormDL5.appRegistry.RecCoolTime = "";
        }

        // BUTT--ASTM F2620
        private void GetButtASTM_F2620parameters()
        {
            // The ASTM F2620 set, also used by the TR33 branch: bead and fuse targets come from
            // the registry's ASTM psi value with 60 to 90 psi bounds, cool has no pressure, and
            // bead size and open/close time are looked up in inch or metric tables depending on
            // how the pipe size was entered.
            this.labelTimes.Visible = true;
            this.labelOpenClose.Visible = true;
            this.labelOpenCloseTime.Visible = true;

            if (FormDL5.appRegistry.TempUnitText == "°F")
            {
                FormDL5.appRegistry.MinSpecHeaterTemp = "400";
                FormDL5.appRegistry.MaxSpecHeaterTemp = "450";
            }
            else if (FormDL5.appRegistry.TempUnitText == "°C")
            {
                FormDL5.appRegistry.MinSpecHeaterTemp = "204";
                FormDL5.appRegistry.MaxSpecHeaterTemp = "232";
            }
            else
            {
                FormDL5.appRegistry.MinSpecHeaterTemp = "";
                FormDL5.appRegistry.MaxSpecHeaterTemp = "";
            }


            int PressureUnitInx = FormDL5.appRegistry.PressureUnitInx;

            // Bead pressure
            FormDL5.appRegistry.BeadIFPpsi = FormDL5.appRegistry.ASTM_IFPpsi.ToString();
            // Bead and fuse both use the same ASTM value, so changing it moves both phases.
            FormDL5.appRegistry.BeadIFpressure = fusionCalc.IFPpsiToUserPressureValue(FormDL5.appRegistry.BeadIFPpsi, PressureUnitInx);
            // These bounds are fixed here whatever ASTM value the registry holds.
            MaxBeadIFPpsi = 90;
            MinBeadIFPpsi = 60;

            // Not need for Soak
            FormDL5.appRegistry.SoakIFPpsi = "0";
            FormDL5.appRegistry.SoakIFpressure = "0";
            MaxSoakIFPpsi = 0;
            MinSoakIFPpsi = 0;

            // Fuse pressure
            FormDL5.appRegistry.FuseIFPpsi = FormDL5.appRegistry.ASTM_IFPpsi.ToString();
            FormDL5.appRegistry.FuseIFpressure = fusionCalc.IFPpsiToUserPressureValue(FormDL5.appRegistry.FuseIFPpsi, PressureUnitInx);
            MaxFuseIFPpsi = 90;
            MinFuseIFPpsi = 60;

            // Cool pressure
            FormDL5.appRegistry.CoolIFPpsi = "";
            // An empty cool string with zero bounds makes the cool pressure "-----" in the load
            // handler, which hides the cool row, and the cool time below is "-----" to match.
            FormDL5.appRegistry.CoolIFpressure = "";
            MaxCoolIFPpsi = 0;
            MinCoolIFPpsi = 0;

            // Used only to turn the stored pipe size and wall strings into inches for the inch
            // tables.
            PipeMaterial pipeMaterial = new PipeMaterial();

            string BeadSize = "";
            // A double-quote character anywhere in the size unit selects the inch tables; any
            // other unit uses the metric tables built on ODinMM and wallThicknessInMM.
            if (FormDL5.appRegistry.PipeSizeUnit.IndexOf('"') > -1) // Pipe size in inches spec
            {
                // Inch bead sizes use inclusive upper limits; an OD above 36 inches falls to the
                // last size.
                double ODinInches = pipeMaterial.GetPipeODinInches(FormDL5.appRegistry.PipeSize.Trim(), FormDL5.appRegistry.PipeSizeUnit.Trim());
                if (ODinInches < 2.37)
                {
                    BeadSize = "1/32\"";
                }
                else if (2.37 <= ODinInches && ODinInches <= 3.5)
                {
                    BeadSize = "1/16\"";
                }
                else if (3.5 < ODinInches && ODinInches <= 8.62)
                {
                    BeadSize = "3/16\"";
                }
                else if (8.62 < ODinInches && ODinInches <= 12.75)
                {
                    BeadSize = "1/4\"";
                }
                else if (12.75 < ODinInches && ODinInches <= 24.0)
                {
                    BeadSize = "3/8\"";
                }
                else if (24.0 < ODinInches && ODinInches <= 36.0)
                {
                    BeadSize = "7/16\"";
                }
                else
                {
                    BeadSize = "9/16\"";
                }
            }
            else // Pipe size in mm spec
            {
                // Metric bead sizes follow the same pattern: an OD under 60 mm gives 1.0 mm, over
                // 900 mm gives 14.0 mm.
                if (this.ODinMM < 60)
                {
                    BeadSize = "1.0mm";
                }
                else if (60 <= this.ODinMM && this.ODinMM <= 89)
                {
                    BeadSize = "1.5mm";
                }
                else if (89 < this.ODinMM && this.ODinMM <= 219)
                {
                    BeadSize = "5.0mm";
                }
                else if (219 < this.ODinMM && this.ODinMM <= 324)
                {
                    BeadSize = "6.0mm";
                }
                else if (324 < this.ODinMM && this.ODinMM <= 610)
                {
                    BeadSize = "10.0mm";
                }
                else if (610 < this.ODinMM && this.ODinMM <= 900)
                {
                    BeadSize = "11.0mm";
                }
                else
                {
                    BeadSize = "14.0mm";
                }
            }
            // The bead size string is stored in the bead time field, which the load handler shows
            // on the ASTM third row.
            FormDL5.appRegistry.RecBeadTime = BeadSize;


            // Soak is the wall in mm times 10.63, truncated: a 10 mm wall gives 106 s, shown as
            // "0:01:46".
            FormDL5.appRegistry.RecSoakTime = TimeInHmmSS((int)(this.wallThicknessInMM * 10.63));

            // The same inch-or-metric test as for the bead size; both lookups recompute the inch
            // OD.
            if (FormDL5.appRegistry.PipeSizeUnit.IndexOf('"') > -1) // Pipe size in inches spec
            {
                double ODinInches = pipeMaterial.GetPipeODinInches(FormDL5.appRegistry.PipeSize.Trim(), FormDL5.appRegistry.PipeSizeUnit.Trim());
                // The fusion type code is passed along with the wall size and OD.
                double WTinInches = pipeMaterial.GetPipeWTinInches(FormDL5.appRegistry.WallThickness.Trim(), FormDL5.appRegistry.WallThicknessUnit.Trim(), ODinInches, FormDL5.appRegistry.FusionTypeSpecCode);
                if (WTinInches < 0.17)
                {
                    FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS(4);
                }
                else if (0.17 <= WTinInches && WTinInches <= 0.36)
                {
                    FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS(8);
                }
                else if (0.36 < WTinInches && WTinInches <= 0.55)
                {
                    FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS(10);
                }
                else if (0.55 < WTinInches && WTinInches <= 1.18)
                {
                    FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS(15);
                }
                else if (1.18 < WTinInches && WTinInches <= 2.5)
                {
                    FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS(20);
                }
                else
                {
                    FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS(25);
                }
            }
            else // Pipe size in mm spec
            {
                // Metric wall bands: under 5 mm 4 s, up to 9 mm 8 s, up to 14 mm 10 s, up to 30 mm
                // 15 s, up to 64 mm 20 s, above that 25 s.
                if (this.wallThicknessInMM < 5)
                {
                    FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS(4);
                }
                else if (5 <= this.wallThicknessInMM && this.wallThicknessInMM <= 9)
                {
                    FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS(8);
                }
                else if (9 < this.wallThicknessInMM && this.wallThicknessInMM <= 14)
                {
                    FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS(10);
                }
                else if (14 < this.wallThicknessInMM && this.wallThicknessInMM <= 30)
                {
                    FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS(15);
                }
                else if (30 < this.wallThicknessInMM && this.wallThicknessInMM <= 64)
                {
                    FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS(20);
                }
                else
                {
                    FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS(25);
                }
            }

            // The fuse time is the wall in mm times 25.98, truncated: a 10 mm wall gives 259 s,
            // shown as "0:04:19". The TR33 branch later replaces this value.
            string cycleTime = TimeInHmmSS((int)(wallThicknessInMM * 25.98));

            FormDL5.appRegistry.RecFuseTime = cycleTime;
            // No cool phase is timed here, matching the empty cool pressure set above.
            FormDL5.appRegistry.RecCoolTime = "-----";
        }

        // Dual Containment
        private void GetDualContainmentparameters()
        {
            // Dual containment shows no phase times; unlike the butt branches it sets no psi
            // strings or bounds.
            this.labelTimes.Visible = false;
            this.labelOpenClose.Visible = false;
            this.labelOpenCloseTime.Visible = false;

            FormDL5.appRegistry.RecBeadTime = "";
            FormDL5.appRegistry.RecSoakTime = "";
            FormDL5.appRegistry.RecOpenCloseTime = "";
            FormDL5.appRegistry.RecFuseTime = "";
            FormDL5.appRegistry.RecCoolTime = "";
        }

        // Sidewall
        private void GetSidewallparameters()
        {
            // Sidewall shows no phase times; its pressures are either taken from the fitting label
            // or computed by the load handler from psi strings this method does not write.
            this.labelTimes.Visible = false;
            this.labelOpenClose.Visible = false;
            this.labelOpenCloseTime.Visible = false;

            FormDL5.appRegistry.RecBeadTime = "";
            FormDL5.appRegistry.RecSoakTime = "";
            FormDL5.appRegistry.RecOpenCloseTime = "";
            FormDL5.appRegistry.RecFuseTime = "";
            FormDL5.appRegistry.RecCoolTime = "";
        }

        // BUTT-ISO21307_DUAL_SETTINGS_LOW_IP
        private void GetButtISO21307dualLowIPparameters()
        {
            // The ISO 21307 dual-setting low IP set: 24.65 psi bead and fuse targets, a cool
            // target that drops for thick walls, bead size capped at 6 mm, a fixed 10 s fuse, and
            // a cool time rounded up to a multiple of 5 minutes.
            this.labelTimes.Visible = true;
            this.labelOpenClose.Visible = true;
            this.labelOpenCloseTime.Visible = true;

            if (FormDL5.appRegistry.TempUnitText == "°F")
            {
                FormDL5.appRegistry.MinSpecHeaterTemp = "392";
                FormDL5.appRegistry.MaxSpecHeaterTemp = "473";
            }
            else if (FormDL5.appRegistry.TempUnitText == "°C")
            {
                FormDL5.appRegistry.MinSpecHeaterTemp = "200";
                FormDL5.appRegistry.MaxSpecHeaterTemp = "245";
            }
            else
            {
                FormDL5.appRegistry.MinSpecHeaterTemp = "";
                FormDL5.appRegistry.MaxSpecHeaterTemp = "";
            }

            int PressureUnitInx = FormDL5.appRegistry.PressureUnitInx;

            // Bead pressure
	    FormDL5.appRegistry.BeadIFPpsi = "24.65";
            FormDL5.appRegistry.BeadIFpressure = fusionCalc.IFPpsiToUserPressureValue(FormDL5.appRegistry.BeadIFPpsi, PressureUnitInx);
            MaxBeadIFPpsi = 27.55;
            MinBeadIFPpsi = 21.75;

            // Not need for Soak
            FormDL5.appRegistry.SoakIFPpsi = "0";
            FormDL5.appRegistry.SoakIFpressure = "0";
            MaxSoakIFPpsi = 0;
            MinSoakIFPpsi = 0;

            // Fuse pressure
            FormDL5.appRegistry.FuseIFPpsi = "24.65";
            FormDL5.appRegistry.FuseIFpressure = fusionCalc.IFPpsiToUserPressureValue(FormDL5.appRegistry.FuseIFPpsi, PressureUnitInx);
            MaxFuseIFPpsi = 27.55;
            MinFuseIFPpsi = 21.75;

            // Cool pressure
            if ((int)this.wallThicknessInMM > 20)
            {
                // Taken when the wall, truncated to whole mm, is above 20: a 20.9 mm wall
                // truncates to 20 and keeps the full cool target, while 21.0 mm takes this lower
                // one.
                FormDL5.appRegistry.CoolIFPpsi = "3.625";
                FormDL5.appRegistry.CoolIFpressure = fusionCalc.IFPpsiToUserPressureValue(FormDL5.appRegistry.CoolIFPpsi, PressureUnitInx);
                MaxCoolIFPpsi = 3.915;
                MinCoolIFPpsi = 3.335;
            }
            else
            {
                FormDL5.appRegistry.CoolIFPpsi = "24.65";
                FormDL5.appRegistry.CoolIFpressure = fusionCalc.IFPpsiToUserPressureValue(FormDL5.appRegistry.CoolIFPpsi, PressureUnitInx);
                MaxCoolIFPpsi = 27.55;
                MinCoolIFPpsi = 21.75;
            }

            // Bead size is a tenth of the wall plus 0.5 mm, capped at 6 mm: a 20 mm wall gives
            // "2.5mm", a 60 mm wall gives 6.5, shown as "6.0mm".
            FormDL5.appRegistry.RecBeadTime = BeadSizeInMM((wallThicknessInMM * 0.1) + 0.5, true);
            // Wall × 10 + 60 seconds, truncated: a 20 mm wall gives 260 s, shown as "0:04:20".
            FormDL5.appRegistry.RecSoakTime = TimeInHmmSS((int)(wallThicknessInMM * 10.0 + 60.0));
            // The 4.49 offset makes the cast round upward from halfway plus a hair: a 20 mm wall
            // gives 6.49, so 6 s; a 25.1 mm wall gives 7.00, so 7 s.
            FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS((int)(wallThicknessInMM * 0.1 + 4.49));
            // This type has a timed fuse phase, so its fuse row shows 10 s.
            FormDL5.appRegistry.RecFuseTime = TimeInHmmSS(10);
            // Base seconds for the cool formula, before the OD-dependent offset.
            double TemporaryCoolTimeInSeconds = (wallThicknessInMM * 10.0);
            if (this.ODinMM <= 500.0)
            {
                TemporaryCoolTimeInSeconds = TemporaryCoolTimeInSeconds + 60.0;
            }
            else
            {
                TemporaryCoolTimeInSeconds = TemporaryCoolTimeInSeconds + 120.0;
            }
            // For a 20 mm wall on OD 400: 200 + 60 = 260 s, then 260 × 1.75 + 210 = 665, divided
            // by 60 gives about 11.08 minutes.
            double TemporaryCoolTimeMinute = (TemporaryCoolTimeInSeconds * 1.75 + 210.0) / 60.0;
            // Truncating then adding 5 and dividing with integer math gives the next multiple of 5
            // above the whole minutes: 11 becomes 16 / 5 × 5 = 15, and an exact 10 also moves up
            // to 15.
            int CoolTimeMinute = ((int)(TemporaryCoolTimeMinute) + 5) / 5 * 5;
            FormDL5.appRegistry.RecCoolTime = TimeInHmmSS(CoolTimeMinute * 60);
        }

        // BUTT-ISO21307_SINGLE_SETTINGS_HIGH_IP
        private void GetButtISO21307singleHighIPparameters()
        {
            // The ISO 21307 single-setting high IP set: 75 psi bead and cool targets with 60 to 90
            // psi bounds, no soak or fuse pressure, an uncapped bead size, and times that scale
            // with the wall.
            this.labelTimes.Visible = true;
            this.labelOpenClose.Visible = true;
            this.labelOpenCloseTime.Visible = true;

            if (FormDL5.appRegistry.TempUnitText == "°F")
            {
                FormDL5.appRegistry.MinSpecHeaterTemp = "392";
                FormDL5.appRegistry.MaxSpecHeaterTemp = "446";
            }
            else if (FormDL5.appRegistry.TempUnitText == "°C")
            {
                FormDL5.appRegistry.MinSpecHeaterTemp = "200";
                FormDL5.appRegistry.MaxSpecHeaterTemp = "230";
            }
            else
            {
                FormDL5.appRegistry.MinSpecHeaterTemp = "";
                FormDL5.appRegistry.MaxSpecHeaterTemp = "";
            }

            int PressureUnitInx = FormDL5.appRegistry.PressureUnitInx;

            // Bead pressure
            FormDL5.appRegistry.BeadIFPpsi = "75";
            // The high IP range is far above the low IP branches, so bead and cool pressures here
            // are several times larger for the same pipe.
            FormDL5.appRegistry.BeadIFpressure = fusionCalc.IFPpsiToUserPressureValue(FormDL5.appRegistry.BeadIFPpsi, PressureUnitInx);
            MaxBeadIFPpsi = 90;
            MinBeadIFPpsi = 60;

            // Not need for Soak
            FormDL5.appRegistry.SoakIFPpsi = "0";
            FormDL5.appRegistry.SoakIFpressure = "0";
            MaxSoakIFPpsi = 0;
            MinSoakIFPpsi = 0;

            // Not need for Fuse
            FormDL5.appRegistry.FuseIFPpsi = "";
            FormDL5.appRegistry.FuseIFpressure = "";
            MaxFuseIFPpsi = 0;
            MinFuseIFPpsi = 0;

            // Cool pressure
            FormDL5.appRegistry.CoolIFPpsi = "75";
            FormDL5.appRegistry.CoolIFpressure = fusionCalc.IFPpsiToUserPressureValue(FormDL5.appRegistry.CoolIFPpsi, PressureUnitInx);
            MaxCoolIFPpsi = 90;
            MinCoolIFPpsi = 60;

            // No 6 mm cap here: a 20 mm wall gives 0.15 × 20 + 1.0 = "4.0mm", and a 40 mm wall
            // gives "7.0mm". The load handler shows this size on the extra last row.
            FormDL5.appRegistry.RecBeadTime = BeadSizeInMM((0.15 * wallThicknessInMM) + 1.0, false);
            // Eleven seconds per mm of wall, truncated: a 20 mm wall gives 220 s, shown as
            // "0:03:40".
            FormDL5.appRegistry.RecSoakTime = TimeInHmmSS((int)(11.0 * wallThicknessInMM));
            // Same rounding scheme as the low IP branches but from a base of 8 s: a 20 mm wall
            // gives 10.49, so 10 s.
            FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS((int)(0.1 * wallThicknessInMM + 8.49));
            FormDL5.appRegistry.RecFuseTime = "-----"; // There is no Fuse Pressure specification for ISO21307 Single setting High IP, just set it a value in the part
            // Cool is 0.43 minutes per mm of wall, in seconds and truncated: a 20 mm wall gives
            // 516 s, shown as "0:08:36".
            FormDL5.appRegistry.RecCoolTime = TimeInHmmSS((int)((wallThicknessInMM * 0.43) * 60.0));
        }

        // BUTT-ISO21307_SINGLE_SETTINGS_LOW_IP
        private void GetButtISO21307singleLowIPparameters()
        {
            // The ISO 21307 single-setting low IP set: 24.65 psi bead and cool targets, no soak or
            // fuse pressure, bead size capped at 6 mm, and soak, open/close and cool times from
            // the wall.
            this.labelTimes.Visible = true;
            this.labelOpenClose.Visible = true;
            this.labelOpenCloseTime.Visible = true;

            if (FormDL5.appRegistry.TempUnitText == "°F")
            {
                FormDL5.appRegistry.MinSpecHeaterTemp = "392";
                FormDL5.appRegistry.MaxSpecHeaterTemp = "473";
            }
            else if (FormDL5.appRegistry.TempUnitText == "°C")
            {
                FormDL5.appRegistry.MinSpecHeaterTemp = "200";
                FormDL5.appRegistry.MaxSpecHeaterTemp = "245";
            }
            else
            {
                FormDL5.appRegistry.MinSpecHeaterTemp = "";
                FormDL5.appRegistry.MaxSpecHeaterTemp = "";
            }


            int PressureUnitInx = FormDL5.appRegistry.PressureUnitInx;

            // Bead pressure
            FormDL5.appRegistry.BeadIFPpsi = "24.65";
            FormDL5.appRegistry.BeadIFpressure = fusionCalc.IFPpsiToUserPressureValue(FormDL5.appRegistry.BeadIFPpsi, PressureUnitInx);
            MaxBeadIFPpsi = 27.55;
            MinBeadIFPpsi = 21.75;

            // Not need for Soak
            FormDL5.appRegistry.SoakIFPpsi = "0";
            FormDL5.appRegistry.SoakIFpressure = "0";
            MaxSoakIFPpsi = 0;
            MinSoakIFPpsi = 0;

            // Not need for Fuse
            FormDL5.appRegistry.FuseIFPpsi = "";
            FormDL5.appRegistry.FuseIFpressure = "";
            MaxFuseIFPpsi = 0;
            MinFuseIFPpsi = 0;

            // Cool pressure
            FormDL5.appRegistry.CoolIFPpsi = "24.65";
            FormDL5.appRegistry.CoolIFpressure = fusionCalc.IFPpsiToUserPressureValue(FormDL5.appRegistry.CoolIFPpsi, PressureUnitInx);
            MaxCoolIFPpsi = 27.55;
            MinCoolIFPpsi = 21.75;

            // Same capped bead size formula as the dual-setting branch: a 30 mm wall gives 3.5,
            // shown as "3.5mm".
            FormDL5.appRegistry.RecBeadTime = BeadSizeInMM((0.1 * wallThicknessInMM) + 0.5, true);
            // Soak matches the high IP branch: eleven seconds per mm of wall.
            FormDL5.appRegistry.RecSoakTime = TimeInHmmSS((int)(11.0 * wallThicknessInMM));
            // Same open/close formula as the dual-setting branch.
            FormDL5.appRegistry.RecOpenCloseTime = TimeInHmmSS((int)(0.1 * wallThicknessInMM + 4.49));
            FormDL5.appRegistry.RecFuseTime = "-----"; // There is no Fuse Pressure specification for ISO21307 Single setting Low IP, just set it a value in the part
            // Cool is the wall in mm plus 3, as minutes: a 20 mm wall gives 23 minutes, shown as
            // "0:23:00".
            FormDL5.appRegistry.RecCoolTime = TimeInHmmSS((int)((wallThicknessInMM + 3.0) * 60.0));
        }

        /// <summary>
        /// Formats a bead size with one decimal and an "mm" suffix; with bLimit6mm set, anything
        /// above 6.0 is shown as 6.0, while values at or below pass unchanged, so 4.25 becomes
        /// "4.3mm" or "4.2mm" depending on how F1 rounds it.
        /// </summary>
        private string BeadSizeInMM(double BeadSize, bool bLimit6mm)
        {
            if (bLimit6mm && BeadSize > 6.0)
            {
                BeadSize = 6.0;
            }
            return BeadSize.ToString("F1") + "mm";
        }

        /// <summary>
        /// Turns whole seconds into a short h:mm:ss string for the time labels.
        /// </summary>
        private string TimeInHmmSS(int TimeInSeconds)
        {
            // TimeSpan.ToString prints hours, minutes and seconds with two digits each, so 45 s
            // becomes "00:00:45" and 4260 s becomes "01:11:00".
            System.TimeSpan timeSpan = System.TimeSpan.FromSeconds(TimeInSeconds);
            string cycleTime = timeSpan.ToString();
            // Dropping the first character gives "0:00:45" and "1:11:00"; the result only has a
            // one-digit hour as long as the hours text starts with a zero.
            return cycleTime.Remove(0,1); // Remove the leading 0 of the hours in '00:mm:ss' string
        }

        /// <summary>
        /// Moves the flow forward: after load, a press first dismisses the soft input panel if it
        /// is up, and only a press with the panel down records NEXT and closes the form.
        /// </summary>
        private void menuItemNext_Click(object sender, System.EventArgs e)
        {
            if (bFormLoaded == true)
            {
                // With the panel up this press only hides it and returns, so the user must press
                // Next again to advance.
                if (this.inputPanelConfirm.Enabled == true)
                {
                    this.inputPanelConfirm.Enabled = false;
                    return;
                }

                this.inputPanelConfirm.Enabled = false;

                // The caller reads StepCode after the form closes to pick the next screen;
                // bBackFromNotesForm is cleared on this forward path.
                FormDL5.StepCode = FormDL5.ActionCode.NEXT;
                FormDL5.bBackFromNotesForm = false;
                bFormLoaded = false;
                this.Close();
            }
        }

        /// <summary>
        /// Goes back one step after load: the flag is cleared first so a repeated press cannot act
        /// twice, then BACK is recorded and the form closes without the panel check that Next uses.
        /// </summary>
        private void menuItemBack_Click(object sender, System.EventArgs e)
        {
            if (bFormLoaded == true)
            {
                bFormLoaded = false;

                this.inputPanelConfirm.Enabled = false;

                FormDL5.StepCode = FormDL5.ActionCode.BACK;
                // Set true only on this path, so the previous form can tell it was reached by
                // going back.
                FormDL5.bBackFromNotesForm = true;
                this.Close();
            }
        }

        /// <summary>
        /// Tapping the gauge label switches between the two display languages and refreshes all
        /// captions in place; the computed values and their labels are not recomputed.
        /// </summary>
        private void linkLabelPressureGauge_Click(object sender, System.EventArgs e)
        {
            FormDL5.ToggleDisplayLanguage(); // english, spanish
            SetupFormSettingText();  // Update Form text with new display language
        }

        /// <summary>
        /// Once loaded, any change that turns the input panel on is undone at once, which keeps the
        /// soft keyboard off this screen.
        /// </summary>
        private void inputPanelConfirm_EnabledChanged(object sender, System.EventArgs e)
        {
            if (bFormLoaded == true)
            {
                this.inputPanelConfirm.Enabled = false;
            }
        }

        /// <summary>
        /// Hides the start icon each time the form comes to the front, since activation can follow
        /// another window that changed the full-screen state.
        /// </summary>
        private void FormPrepare_Activated(object sender, System.EventArgs e)
        {
            SHapi.SHFullScreen(this.Handle, SHFS_HIDESTARTICON);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The component container holds the input panel, so disposing it releases that panel
            // with the form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their events; the sample texts set here are shown only
        /// until the load handler and SetupFormSettingText write the computed values and translated
        /// captions. The three value labels share the same top and height so their rows line up.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.inputPanelConfirm = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.labelCycleNames = new System.Windows.Forms.Label();
            this.labelPressures = new System.Windows.Forms.Label();
            this.labelTimes = new System.Windows.Forms.Label();
            this.labelInstructions = new System.Windows.Forms.Label();
            this.labelPressureUnit = new System.Windows.Forms.Label();
            this.labelOpenClose = new System.Windows.Forms.Label();
            this.labelOpenCloseTime = new System.Windows.Forms.Label();
            this.linkLabelPressureGauge = new System.Windows.Forms.Label();    // a Label: Mono's LinkLabel draws right-aligned text outside its box
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemBack = new System.Windows.Forms.MenuItem();
            this.menuItemNext = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // inputPanelConfirm
            // 
            this.inputPanelConfirm.EnabledChanged += new System.EventHandler(this.inputPanelConfirm_EnabledChanged);
            // 
            // labelCycleNames
            // 
            this.labelCycleNames.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.labelCycleNames.Location = new System.Drawing.Point(-12, 64);
            this.labelCycleNames.Name = "labelCycleNames";
            this.labelCycleNames.Size = new System.Drawing.Size(130, 78);
            this.labelCycleNames.Text = "Bead:\r\nSoak:\r\nFuse:\r\nCool:";
            this.labelCycleNames.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelPressures
            // 
            this.labelPressures.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.labelPressures.Location = new System.Drawing.Point(116, 64);
            this.labelPressures.Name = "labelPressures";
            this.labelPressures.Size = new System.Drawing.Size(54, 78);
            this.labelPressures.Text = "530.0\r\n30.0\r\n530.0\r\n530.0";
            this.labelPressures.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelTimes
            // 
            this.labelTimes.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.labelTimes.Location = new System.Drawing.Point(170, 64);
            this.labelTimes.Name = "labelTimes";
            this.labelTimes.Size = new System.Drawing.Size(70, 78);
            this.labelTimes.Text = "0:00:00\r\n0:00:00\r\n0:00:00\r\n0:00:00";
            this.labelTimes.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelInstructions
            // 
            this.labelInstructions.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.labelInstructions.ForeColor = System.Drawing.Color.Red;
            this.labelInstructions.Location = new System.Drawing.Point(0, 168);
            this.labelInstructions.Name = "labelInstructions";
            this.labelInstructions.Size = new System.Drawing.Size(240, 80);
            this.labelInstructions.Text = "Prepare machine for these calculated parameters.";
            this.labelInstructions.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelPressureUnit
            // 
            this.labelPressureUnit.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.labelPressureUnit.Location = new System.Drawing.Point(100, 41);
            this.labelPressureUnit.Name = "labelPressureUnit";
            this.labelPressureUnit.Size = new System.Drawing.Size(70, 20);
            this.labelPressureUnit.Text = "kg/cm²";
            this.labelPressureUnit.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelOpenClose
            // 
            this.labelOpenClose.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.labelOpenClose.Location = new System.Drawing.Point(0, 140);
            this.labelOpenClose.Name = "labelOpenClose";
            this.labelOpenClose.Size = new System.Drawing.Size(164, 20);
            this.labelOpenClose.Text = "Open/Close:";
            this.labelOpenClose.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelOpenCloseTime
            // 
            this.labelOpenCloseTime.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.labelOpenCloseTime.Location = new System.Drawing.Point(168, 140);
            this.labelOpenCloseTime.Name = "labelOpenCloseTime";
            this.labelOpenCloseTime.Size = new System.Drawing.Size(72, 20);
            this.labelOpenCloseTime.Text = "0:00:00";
            this.labelOpenCloseTime.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // linkLabelPressureGauge
            // 
            this.linkLabelPressureGauge.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Bold);
            this.linkLabelPressureGauge.ForeColor = System.Drawing.Color.Black;
            this.linkLabelPressureGauge.Location = new System.Drawing.Point(3, 7);
            this.linkLabelPressureGauge.Name = "linkLabelPressureGauge";
            this.linkLabelPressureGauge.Size = new System.Drawing.Size(167, 34);    // Mono draws no line taller than its Label
            this.linkLabelPressureGauge.TabIndex = 10;
            this.linkLabelPressureGauge.Text = "999.9";
            this.linkLabelPressureGauge.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.linkLabelPressureGauge.Click += new System.EventHandler(this.linkLabelPressureGauge_Click);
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
            // FormPrepare
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.labelCycleNames);
            this.Controls.Add(this.labelOpenCloseTime);
            this.Controls.Add(this.labelOpenClose);
            this.Controls.Add(this.linkLabelPressureGauge);
            this.Controls.Add(this.labelPressureUnit);
            this.Controls.Add(this.labelInstructions);
            this.Controls.Add(this.labelTimes);
            this.Controls.Add(this.labelPressures);
            this.Menu = this.mainMenu1;
            this.Name = "FormPrepare";
            this.Text = "Preparation";
            this.Load += new System.EventHandler(this.FormConfirm_Load);
            this.Activated += new System.EventHandler(this.FormPrepare_Activated);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
