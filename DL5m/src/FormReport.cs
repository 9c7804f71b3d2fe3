/*
 * Shows a recorded fusion joint as a Windows CE form of numbered pages: four text pages, a notes
 * page, three pressure-versus-time plots and one page per stored photo, with an add-photo screen
 * after the last page. Load reads the shared FormDL5.JointReport, builds the text pages, smooths
 * the pressure list in place and then runs SetupFrontEndPoint, whose static results (switch-over
 * index, its time and the plot start index) place the front-end and open-close plot windows and
 * the spec range boxes. Back and Next change PageIndex and call UpdateReportPage, which hides
 * every page control and starts a one-shot timer whose tick shows the chosen page. Each plot
 * panel's Paint handler calls DrawPressureProfile, which fills the shared scale fields in
 * GetPlotParameters before drawing ranges, grids and data from them. Camera and GPS actions run
 * through modal dialogs, and CleanUpThenExit disposes the loaded photos and closes the form.
 */
using System;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.Drawing;
using System.IO;
namespace DL5m {
    /*
     This page-based screen displays:
     * Page 1: Top part of the joint report, with date, joint, job, operator, machine and pipe information
     * Page 2: Fuse-to type and fusion specification
     * Page 3: Parameter settings
     * Page 4: Logging information, such as serial number, software version of the program and GPS information
     * Page 5: Note line
     * Page 6: Front-end pressure profile
     * Page 7: Open-Close period pressure profile
     * Page 8: Gauge pressure summary profile
    */
    public class FormReport : Form {
        /// <summary>
        /// Used twice in FilterPressureData: as the psi step below which two neighbouring readings
        /// count as a spike pair, and as the minimum list length for filtering to run at all.
        /// </summary>
        const int CUT_OFF_PSI = 5; // 5 psi

        /// <summary>
        /// Selects the time window of a plot; DrawPressureProfile stores it in graphType, which
        /// GetPlotParameters, PlotGrids and PlotData then read.
        /// </summary>
        enum ePlotType { eFrontEnd = 0, eOpenClose, eSummary };

        /// <summary>
        /// Time stamps in aListTimeMS are in milliseconds, so these constants scale seconds,
        /// minutes and hours into that unit.
        /// </summary>
        const int _SECONDS = 1000;
        const int _MINUTES = 60 * _SECONDS;
        const int _HOURS = 60 * _MINUTES;

        /// <summary>
        /// Number of fixed pages; page numbers above it are photo pages, and
        /// PositionPictureBoxAndShowImage subtracts it to get the photo number (page 9 is photo 1).
        /// </summary>
        static int MaxNumPages = 8; // initial value
        /// <summary>
        /// Percent of the last time stamp that bounds the switch-over search in SetupFrontEndPoint;
        /// it is static, so Load resets it to 100 before each search, and the front-end plot title
        /// shows it.
        /// </summary>
        static int SearchPercent = 100; // initial value

        /// <summary>
        /// The start offset reaches 30 s back from the switch-over time, for the hydraulic plot
        /// start index and the open-close window start; the stop offset of 5 s is used for manual
        /// machines and as the open-close window end.
        /// </summary>
        const int FrontEndStartOffset = 30 * _SECONDS;
        const int FrontEndStopOffset = 5 * _SECONDS;
        
        /// <summary>
        /// Outputs of SetupFrontEndPoint, all set to 0 when no switch-over is found; a FrontEndTime
        /// of 0 makes PlotRanges derive the switch-over from the spec times instead.
        /// </summary>
        public static int SwitchOverInx = 0;
        public static int FrontEndTime = 0;
        public static int FrontEndPlotStartInx = 0;

        /// <summary>
        /// Set true only after the user confirms GPS recording in pictureBoxSatellite_Click; Load
        /// and every HideAllReportPages call clear it again.
        /// </summary>
        public bool bAddGPScoord;

        /// <summary>
        /// Gates both menu handlers so no page change happens before Load has finished;
        /// CleanUpThenExit clears it before closing.
        /// </summary>
        bool bFormLoaded;
        /// <summary>
        /// Static because the static SetupFrontEndPoint reads it; Load sets it from MachineTypeInx
        /// before anything that depends on it, and it switches report text to force units, drops
        /// the piston area line and suppresses the pressure axis.
        /// </summary>
        static bool bIsManualMachine = false;

        /// <summary>
        /// Starts at MaxNumPages and grows by one for each photo, both for stored photos in Load
        /// and for new ones from the camera.
        /// </summary>
        int NumPages = MaxNumPages;
        int PageIndex;
        ePlotType graphType;
        int NumPicsInRpt;
        /// <summary>
        /// Slot i holds the bitmap of photo number i + 1, matching FormDL5.GetPhotoFullPathName(i +
        /// 1).
        /// </summary>
        Image[] PicImages = new Image[FormDL5.MaxNumPics];
        string strRptPressureUnit = "";
        /// <summary>
        /// Indent placed in front of sub-lines of numbered report items and table rows.
        /// </summary>
        string strPressureLabelIndentation = "      ";
        /// <summary>
        /// Margin in pixels kept around the photo frame on each side.
        /// </summary>
        int FrameGap = 5;
        /// <summary>
        /// Top of the zoom button row; also the lower limit of the photo area.
        /// </summary>
        int ZoomButtonY;
        /// <summary>
        /// Ascending candidate grid steps shared by both axes: milliseconds for time and display
        /// pressure units for pressure; GetGridSizeInx returns an index into it.
        /// </summary>
        int[] GridSizeArray = new int[] { 1, 2, 5, 10, 20, 50, 100, 200, 500, 1000, 2000, 5000, 10000, 20000, 30000,
                                          60000, 120000, 180000, 300000, 600000, 1200000, 1800000, 3600000, 7200000,
                                          10800000, 18000000};
        /// <summary>
        /// Running item number shared by all text page builders, so numbering continues from page 1
        /// through page 4.
        /// </summary>
        int ItemNum;
        /// <summary>
        /// Plot scale filled by GetPlotParameters on every paint and read by the coordinate, grid,
        /// data and range methods: time window in ms, time grid step, psi top of the axis, the same
        /// top and grid step in display units.
        /// </summary>
        int m_nTimeMin;
        int m_nTimeMax;
        int m_nTimeGridSize;
        int m_npsiMax;
        int m_nPressMax;
        int m_nPressGridSize;
        /// <summary>
        /// Psi per display pressure unit: 1 for psi and 14.5, 14.2 or 145 for unit indices 1, 2 and
        /// 3.
        /// </summary>
        double m_dPressFact;
        /// <summary>
        /// Photo zoom in percent; steps of 20 between 100 and 200, reset to 100 whenever the pages
        /// are hidden.
        /// </summary>
        int PhotoZoomLevel = 100; // initial value
        public string strFinalRestingPlaceGPS = "";

        protected System.Drawing.Bitmap bitmapFrontEnd;
        protected System.Drawing.Bitmap bitmapOpenClose;
        protected System.Drawing.Bitmap bitmapSummary;

        private System.ComponentModel.IContainer components;
        private InputPanel inputPanelReport;
        private LinkLabel linkLabelTextPage1;
        private LinkLabel linkLabelTextPage2;
        private Panel panelFrontEnd;
        private Panel panelSummary;
        private TextBox textBoxNotes;
        private LinkLabel linkLabelReportTitle;
        private Panel panelOpenClose;
        private Timer timerJointReport;
        private Button buttonAppendNotes;
        private Panel panelPhoto;
        private PictureBox pictureBoxPhoto;
        private Label labelZoomLevel;
        private PictureBox pictureBoxPlusButton;
        private PictureBox pictureBoxMinusButton;
        private PictureBox pictureBoxSatellite;
        private PictureBox pictureBoxCamera;
        private LinkLabel linkLabelTextPage3;
        public Label labelGPSstatus;
        private MainMenu mainMenu1;
        private MenuItem menuItemBack;
        private MenuItem menuItemNextEnd;
        private Button buttonStartGPS;
        private Button buttonStartCamera;
        private LinkLabel linkLabelTextPage4;
        private Label labelGoNoGoStatus;

        /// <summary>
        /// Constructor
        /// </summary>
        public FormReport() {
            // Must run first, because every line below resizes or moves the controls it creates.
            InitializeComponent();

            PageIndex = 1;

            // Only used to place the zoom button row 96 pixels (64 × 3 / 2) above the form bottom.
            int iMargin = 64;

            Point Orgin = new Point(0, 0);
            // Position the top half text page on top of the report title bar
            linkLabelTextPage1.Size = new Size(ClientSize.Width, ClientSize.Height);
            linkLabelTextPage1.Location = Orgin;
            linkLabelTextPage1.Height -= linkLabelReportTitle.Size.Height;
            linkLabelTextPage1.Top += linkLabelReportTitle.Size.Height;

            // Position the bottom half text page on top of the report title bar
            linkLabelTextPage2.Size = linkLabelTextPage1.Size;
            linkLabelTextPage2.Location = Orgin;
            linkLabelTextPage2.Top += linkLabelReportTitle.Size.Height;

            // Position the bottom half text page on top of the report title bar
            linkLabelTextPage3.Size = linkLabelTextPage1.Size;
            linkLabelTextPage3.Location = Orgin;
            linkLabelTextPage3.Top += linkLabelReportTitle.Size.Height;

            // Position the bottom half text page on top of the report title bar
            linkLabelTextPage4.Size = linkLabelTextPage1.Size;
            linkLabelTextPage4.Location = Orgin;
            linkLabelTextPage4.Top += linkLabelReportTitle.Size.Height;

            // With height reduced by two more title heights the notes box ends two title heights
            // above the client bottom, and the append button is placed one button height below it.
            textBoxNotes.Size = linkLabelTextPage1.Size;
            textBoxNotes.Location = Orgin;
            textBoxNotes.Height -= 2 * linkLabelReportTitle.Size.Height;
            textBoxNotes.Top += linkLabelReportTitle.Size.Height;
            // Position the append notes button
            buttonAppendNotes.Top = textBoxNotes.Bottom + buttonAppendNotes.Height;

            // Size the front end graph page  
            panelFrontEnd.Size = linkLabelTextPage1.Size;
            panelFrontEnd.Location = Orgin;
            panelFrontEnd.Height -= linkLabelReportTitle.Size.Height / 2;
            panelFrontEnd.Top += linkLabelReportTitle.Size.Height;

            // Size the open-close graph page  
            panelOpenClose.Size = linkLabelTextPage1.Size;
            panelOpenClose.Location = Orgin;
            panelOpenClose.Height -= linkLabelReportTitle.Size.Height / 2;
            panelOpenClose.Top += linkLabelReportTitle.Size.Height;

            // Size the whole history graph page
            panelSummary.Size = linkLabelTextPage1.Size;
            panelSummary.Location = Orgin;
            panelSummary.Height -= linkLabelReportTitle.Size.Height / 2;
            panelSummary.Top += linkLabelReportTitle.Size.Height;

            // Size the photo page (up to 640x480)
            pictureBoxPhoto.Size = linkLabelTextPage1.Size;
            pictureBoxPhoto.Location = Orgin;
            pictureBoxPhoto.Height -= linkLabelReportTitle.Size.Height;
            pictureBoxPhoto.Top += linkLabelReportTitle.Size.Height;
            // Photos are stretched to the box; PositionPictureBoxAndShowImage later resizes the
            // box to a 4:3 or 3:4 frame.
            pictureBoxPhoto.SizeMode = PictureBoxSizeMode.StretchImage;

            // Positon the satellite icon button
            pictureBoxCamera.Height = pictureBoxCamera.Width = pictureBoxSatellite.Height = pictureBoxSatellite.Width = 64;
            pictureBoxCamera.SizeMode = pictureBoxSatellite.SizeMode = PictureBoxSizeMode.Normal;
            pictureBoxCamera.Location = pictureBoxSatellite.Location
                = new Point((base.ClientRectangle.Width - pictureBoxSatellite.Width) / 2,
                (base.ClientRectangle.Height * 95/100) - pictureBoxSatellite.Height);

            // Position the GPS status report text so that it aligns with the icons
            this.labelGPSstatus.Location = new Point(this.labelGPSstatus.Location.X, pictureBoxCamera.Location.Y);

            // Position the zoom control buttons
            pictureBoxMinusButton.Width = pictureBoxPlusButton.Width = 64;
            pictureBoxMinusButton.Height = pictureBoxPlusButton.Height = 64;
            pictureBoxMinusButton.SizeMode = pictureBoxPlusButton.SizeMode = PictureBoxSizeMode.Normal;
            pictureBoxMinusButton.Location = pictureBoxPlusButton.Location = new Point(145, 188);
            // Centres a row three image widths wide: minus button, zoom label, plus button; e.g. a
            // 240-pixel form with 32-pixel images gives x = (240 − 96) / 2 = 72, the plus button
            // at 72 + 64 = 136.
            int x = (this.Width - pictureBoxMinusButton.Image.Width * 3) / 2;
            ZoomButtonY = this.Height - iMargin * 3/2;
            int w =  pictureBoxMinusButton.Image.Width;
            pictureBoxMinusButton.Location = new Point(x, ZoomButtonY);
            x += w * 2;
            pictureBoxPlusButton.Location = new Point(x, ZoomButtonY);

            // Position the zoom level text
            labelZoomLevel.Location = new Point(pictureBoxMinusButton.Location.X + pictureBoxMinusButton.Width, pictureBoxPlusButton.Top + (pictureBoxPlusButton.Height - labelZoomLevel.Height)/2);
            labelZoomLevel.Width = w;


            panelPhoto.AutoScroll = true;

            // These 1 × 1 buttons sit one pixel left of the icons and can take focus; their Click
            // handlers forward to the icon handlers.
            this.buttonStartGPS.Location = new Point(pictureBoxSatellite.Left -1, pictureBoxSatellite.Top);
            this.buttonStartGPS.Size = new Size(1, 1);
            this.buttonStartCamera.Size = new Size(1, 1);
            this.buttonStartCamera.Location = new Point(pictureBoxCamera.Left - 1, pictureBoxCamera.Top);
        }

        /// <summary>
        /// Called by Load and again after each language toggle, so it rebuilds all text, fonts and
        /// the current page, and runs FilterPressureData each time on the already filtered list.
        /// </summary>
        private void SetupFormSettingText() {
            Text = FormDL5.GetDisplayText(IniFile.LabelNames.JOINT_REPORT);

            // The menu texts depend on PageIndex and on camera visibility, so they are recomputed
            // together with the page text.
            SetBackOrEndText();
            SetNextOrEndText();

            // Get string for joint report
            BuildReportTextPages();

            // Get string for notes
            textBoxNotes.Text = FormDL5.JointReport.strNotes;

            // Pages 1 and 2 start in bold; sidewall reports set page 1, and Spanish or recon
            // displays set page 2, to the regular font.
            linkLabelTextPage1.Font = FormDL5.fontBold;
            linkLabelTextPage2.Font = FormDL5.fontBold;
            if (FormDL5.JointReport.FusionTypeAndSpecCode == (int)FusionCalc.eFusionTypeAndSpecCode.SIDEWALL) {
                linkLabelTextPage1.Font = FormDL5.fontRegular;
            }
            if ((FormDL5.strDisplayLanguage == FormDL5.espanolText) || FormDL5.bIsRecon) {
                linkLabelTextPage2.Font = FormDL5.fontRegular;
            }
            // Hides all pages and restarts the timer, so the current page is shown again with the
            // new text.
            UpdateReportPage();
            FilterPressureData();
        }

        /// <summary>
        /// Load event handler: prepares the report pages, the front-end point and the photos
        /// </summary>
        private void FormReport_Load(object sender, EventArgs e) {
            // The go/no-go text starts empty and is only filled at the end of Load when a total
            // spec time exists.
            this.labelGoNoGoStatus.Text = "";
            // MachineTypeInx 1 marks a manual machine; this must be set before
            // SetupFormSettingText and SetupFrontEndPoint, which both branch on it.
            bIsManualMachine = (FormDL5.JointReport.MachineTypeInx == 1) ? true : false;

            if (bIsManualMachine) {
                // Manual machines report force, so the unit text comes from the force unit table
                // instead of the stored pressure unit.
                this.strRptPressureUnit = FormGetDrag.GetManualForceUnitText(FormDL5.JointReport.PressureUnitInx);
            }
            else {
                this.strRptPressureUnit = FormDL5.JointReport.strPressureUnit;
            }
            bAddGPScoord = false;
            FormDL5.RequestToTurnOnGPS();
            linkLabelTextPage1.TabStop = false;
            linkLabelReportTitle.TabStop = false;
            PageIndex = 1;
            textBoxNotes.BackColor = Color.White;

            // Runs before SetupFrontEndPoint, so the switch-over search sees the pressure list
            // after FilterPressureData has smoothed it.
            SetupFormSettingText();

            // Reset here because the static value would otherwise carry over from an earlier
            // report.
            SearchPercent = 100;

            SetupFrontEndPoint(); // this function setup the Front End part of the pressure curve

            // Places the caret after the last character and scrolls there, so the newest notes are
            // in view.
            textBoxNotes.SelectionStart = textBoxNotes.Text.Length;
            textBoxNotes.ScrollToCaret();

            NumPages = MaxNumPages;
            NumPicsInRpt = 0;
            // Each stored photo adds one page and is loaded from its file into the matching
            // PicImages slot; the picture box is left holding the last one.
            if (FormDL5.JointReport.NumPicsInReport > 0) {
                for (int i = 0; i < FormDL5.JointReport.NumPicsInReport; i++) {
                    NumPages++;
                    PicImages[i] = new Bitmap(FormDL5.GetPhotoFullPathName(i + 1));
                    pictureBoxPhoto.Image = PicImages[i];
                    NumPicsInRpt++;
                }
            }

            //----------
            // Hack: To avoid the bug that the Back button does not go back, set the focus to the Read GPS button
            this.buttonStartGPS.Focus();
            this.buttonStartGPS.Enabled = false;

            // A total spec time of zero leaves the go/no-go label empty.
            if (FormDL5.JointReport.TotalSpecTimeInSeconds > 0) {
                this.labelGoNoGoStatus.Text = GoNoGo.GetStatus();
            }
            //----------
            bFormLoaded = true;
        }

        /// <summary>
        /// Build report text pages
        /// </summary>
        private void BuildReportTextPages() {
            // Resetting to 1 before the four builders keeps numbering continuous across the pages;
            // their call order fixes which numbers each page gets.
            ItemNum = 1;
            BuildReportPage1();
            BuildReportPage2();
            BuildReportPage3();
            BuildReportPage4();
        }

        /// <summary>
        /// Report page 1: machine information
        /// </summary>
        private void BuildReportPage1() {
            // Each line is "n. label value"; the piston area line is skipped for manual machines,
            // which shifts every later number down by one.
            linkLabelTextPage1.Text = "";

            linkLabelTextPage1.Text += ItemNum++ + ". " + FormDL5.GetDisplayText(IniFile.LabelNames.PA_DATE) +
                FormDL5.JointReport.strDateAndTime + "\r\n";

            linkLabelTextPage1.Text += ItemNum++ + ". " + FormDL5.GetDisplayText(IniFile.LabelNames.JOINT_NO) +
                FormDL5.JointReport.JointNumber + "\r\n";
            linkLabelTextPage1.Text += ItemNum++ + ". " + FormDL5.GetDisplayText(IniFile.LabelNames.JOB_NO) +
                FormDL5.JointReport.strJobNumber + "\r\n";

            linkLabelTextPage1.Text += ItemNum++ + ". " + FormDL5.GetDisplayText(IniFile.LabelNames.OPERATOR_NO) +
                FormDL5.JointReport.strOperatorNumber + "\r\n";

            linkLabelTextPage1.Text += ItemNum++ + ". " + FormDL5.GetDisplayText(IniFile.LabelNames.MACHINE_ID) +
                FormDL5.JointReport.strMachineID + "\r\n";
            linkLabelTextPage1.Text += ItemNum++ + ". " + FormDL5.GetDisplayText(IniFile.LabelNames.MACHINE_MODEL) +
                FormDL5.JointReport.strMachineModel + "\r\n";
            if (!bIsManualMachine) {
                linkLabelTextPage1.Text += ItemNum++ + ". " + FormDL5.GetDisplayText(IniFile.LabelNames.PISTON_AREA) +
                    FormDL5.JointReport.strPistonArea + "\r\n";
            }
            linkLabelTextPage1.Text += ItemNum++ + ". " + FormDL5.GetDisplayText(IniFile.LabelNames.PIPE_MATERIAL) +
                FormDL5.JointReport.strPipeMaterial + "\r\n";
        }

        /// <summary>
        /// Formats the heater temperatures
        /// </summary>
        /// <returns>The heater temperature</returns>
        private string GetHeaterTemps() {
            // Splits a two-probe reading into indented A and B lines; e.g. "400\r\n402" becomes
            // "\r\n      A: 400\r\n      B: 402". An empty value prints "xxx", and a value whose
            // only CR is at index 0 is left as it is.
            string strHeater = FormDL5.JointReport.strExtProbeTemp;
            try {
                if (strHeater.Length > 0) {
                    if (strHeater.IndexOf('\r') > 0) {
                        // Converts CR LF pairs to single CRs so splitting on CR gives one piece
                        // per probe.
                        strHeater = strHeater.Replace("\r\n", "\r");
                        string[] astrHeaterTemps = strHeater.Split(new Char[] { '\r' });
                        strHeater = "\r\n" + strPressureLabelIndentation + "A: " + astrHeaterTemps[0] + "\r\n" +
                            strPressureLabelIndentation + "B: " + astrHeaterTemps[1];
                    }
                } else {
                    strHeater = "xxx";
                }
            } catch { }

            return strHeater;
        }

        /// <summary>
        /// Report page 2: fuse-to type and fusion specification
        /// </summary>
        private void BuildReportPage2() {
            string strTemp = "";

            // A negative fuse-to index leaves out the whole item and uses no number; an index
            // above 0 adds the fuse-to pipe material as an extra indented line.
            if (FormDL5.JointReport.FuseToTypeInx >= 0) {
                strTemp += ItemNum++ + ". " + FormDL5.GetDisplayText(IniFile.LabelNames.FUSE_TO_TYPE) + "\r\n" +
                    strPressureLabelIndentation + FormDL5.JointReport.strFuseToType + "\r\n";
                if (FormDL5.JointReport.FuseToTypeInx > 0) {
                    strTemp += strPressureLabelIndentation + FormDL5.JointReport.strFuseToPipeMaterial + "\r\n";
                }
            }
            // The fusion specification item is always added and uses a different indent than the
            // fuse-to lines.
            strTemp += ItemNum++ + ". " + FormDL5.GetDisplayText(IniFile.LabelNames.SPEC_TYPE) + "\r\n" +
                FormDL5.strIndentSpacing + FormDL5.JointReport.strFusionTypeAndSpec + "\r\n";
            
            linkLabelTextPage2.Text = strTemp;
        }

        /// <summary>
        /// Report page 3: timing specification
        /// </summary>
        public void BuildReportPage3() {
            // Page 3 is rebuilt by appending to this cleared label; the specification-specific
            // table goes between the heater lines and the peak pressure line.
            this.linkLabelTextPage3.Text = "";
            
            // 6. 311.1 F or 155.1 C
            linkLabelTextPage3.Text += ItemNum++ + ". " + FormDL5.GetDisplayText(IniFile.LabelNames.MIN_HEATER_TEMP) + ": " +
                FormDL5.JointReport.strMinSpecHeaterTempAndUnit + "\r\n";
            // Get heater temps
            linkLabelTextPage3.Text += ItemNum++ + ". " + FormDL5.GetDisplayText(IniFile.LabelNames.HEATER_TEMPS) + ": " + this.GetHeaterTemps() + "\r\n";

            // Chooses the pressure table layout by specification code; a code not listed here adds
            // no table, and the numbering continues after it.
            switch (FormDL5.JointReport.FusionTypeAndSpecCode) {
                case (int)FusionCalc.eFusionTypeAndSpecCode.OTHER:
                case (int)FusionCalc.eFusionTypeAndSpecCode.MITER:
                    BuildButtOtherReport();
                    break;
                case (int)FusionCalc.eFusionTypeAndSpecCode.BUTT_ISO21307_SINGLE_HIGH_IP:
                case (int)FusionCalc.eFusionTypeAndSpecCode.BUTT_ISO21307_DUAL_LOW_IP:
                case (int)FusionCalc.eFusionTypeAndSpecCode.BUTT_ISO21307_SINGLE_LOW_IP:
                case (int)FusionCalc.eFusionTypeAndSpecCode.BUTT_ASTM_F2620:
                case (int)FusionCalc.eFusionTypeAndSpecCode.BUTT_GIS_PL2_3:
                case (int)FusionCalc.eFusionTypeAndSpecCode.BUTT_PROFUSE:
                case (int)FusionCalc.eFusionTypeAndSpecCode.BUTT_WIS_04_32_08:
                case (int)FusionCalc.eFusionTypeAndSpecCode.DVS_2207_1:
                case (int)FusionCalc.eFusionTypeAndSpecCode.DVS_2207_11:
                case (int)FusionCalc.eFusionTypeAndSpecCode.DS_INF_70_2_PE_HD:
                case (int)FusionCalc.eFusionTypeAndSpecCode.DS_INF_70_2_PP:
                case (int)FusionCalc.eFusionTypeAndSpecCode.PPI_TR_33:
                    BuildButtISOreport();
                    break;
                case (int)FusionCalc.eFusionTypeAndSpecCode.SIDEWALL:
                    BuildSidewallreport();
                    break;
                case (int)FusionCalc.eFusionTypeAndSpecCode.DUAL_CONTAINMENT:
                    BuildDualContainmentReport();
                    break;
            }

            // 14. Peak Fusion Pressure: 35 psi
            linkLabelTextPage3.Text += ItemNum++ + ". " + FormDL5.GetDisplayText(IniFile.LabelNames.PEAK_FUSION_PRESSURE) + ": " +
                FormDL5.JointReport.strDragPressure + "\r\n";

            // 15. Fuse IFP: 580.37
            if (IsASTMorTR33report()) {
                // Trims trailing zeros, then a trailing point or comma, so "580.3700" prints as
                // "580.37" and "580.00" as "580".
                string strFuseIFP = FormDL5.JointReport.strFuseIFP.TrimEnd(new char[] { '0' });
                strFuseIFP = strFuseIFP.TrimEnd(new char[] { '.' });
                strFuseIFP = strFuseIFP.TrimEnd(new char[] { ',' });
                // Printed with the stored pressure unit, not with strRptPressureUnit, which holds
                // force units on manual machines.
                linkLabelTextPage3.Text += ItemNum++ + ". " + FormDL5.GetDisplayText(IniFile.LabelNames.FUSION_IFP) + ": " +
                    strFuseIFP + " " + FormDL5.JointReport.strPressureUnit + "\r\n";
            }

            // TR-33 reports add one more numbered line with the seconds-per-inch-OD value.
            if (IsTR33report()) {
                linkLabelTextPage3.Text += ItemNum++ + ". " + FormDL5.JointReport.TR33SecondsPerInchOD.ToString() + " " + FormDL5.GetDisplayText(IniFile.LabelNames.PER_INCH_OD) + "\r\n";
            }
        }

        /// <summary>
        /// True for the ASTM F2620 and PPI TR-33 codes; those reports print Fuse IFP on page 3 and
        /// a bead first interruption row with no bead time column.
        /// </summary>
        private bool IsASTMorTR33report() {
            return FormDL5.JointReport.FusionTypeAndSpecCode == (int)FusionCalc.eFusionTypeAndSpecCode.BUTT_ASTM_F2620 ||
                   FormDL5.JointReport.FusionTypeAndSpecCode == (int)FusionCalc.eFusionTypeAndSpecCode.PPI_TR_33;
        }

        private bool IsTR33report() {
            return FormDL5.JointReport.FusionTypeAndSpecCode == (int)FusionCalc.eFusionTypeAndSpecCode.PPI_TR_33;
        }

        private void BuildSidewallreport() {
            // With entered force selected, lists three indented label: value lines (bead, soak,
            // fusion IFP) and returns early, skipping the calculated pressure table below.
            if (FormDL5.JointReport.SidewallEnterForceFromLabel == 1) {
                linkLabelTextPage3.Text += ItemNum++ + ". " + FormDL5.GetDisplayText(IniFile.LabelNames.ENTERED_FORCE) + " (" + this.strRptPressureUnit + "): \r\n";
                linkLabelTextPage3.Text += "\r\n";
                linkLabelTextPage3.Text += this.strPressureLabelIndentation + FormDL5.GetDisplayText(IniFile.LabelNames.BEAD_UP_AND_DRAG) +
                        ": " + FormDL5.JointReport.strBeadIFP + "\r\n";
                linkLabelTextPage3.Text += this.strPressureLabelIndentation + FormDL5.GetDisplayText(IniFile.LabelNames.SOAK_PRESSURE) +
                    ": " + FormDL5.JointReport.strSoakIFP + "\r\n";
                linkLabelTextPage3.Text += this.strPressureLabelIndentation + FormDL5.GetDisplayText(IniFile.LabelNames.FUSION_PRESSURE) +
                    ": " + FormDL5.JointReport.strFuseIFP + "\r\n";
                return;
            }

            // Otherwise prints a table with a header row and three rows of IFP and recorded
            // pressure, separated by tabs.
            linkLabelTextPage3.Text += ItemNum++ + ". " + FormDL5.GetDisplayText(IniFile.LabelNames.IFP_USING_SDR) + " (" + this.strRptPressureUnit + "): \r\n";
            // Getting gauge pressure for the manual machine
            string StrTailSpacingForRecon = "";

            // An extra tab for the listed languages pads the header; the lists differ between
            // recon and non-recon displays.
            if (FormDL5.bIsRecon) {
                if ((FormDL5.strDisplayLanguage == FormDL5.espanolText) || (FormDL5.strDisplayLanguage == FormDL5.russianText) || (FormDL5.strDisplayLanguage == FormDL5.portugueseText)) {
                    StrTailSpacingForRecon = "\t";
                }
            } else {
                if (FormDL5.strDisplayLanguage == FormDL5.espanolText) {
                    StrTailSpacingForRecon = "\t";
                }
            }

            this.linkLabelTextPage3.Text += "\t\t" + StrTailSpacingForRecon + FormDL5.GetDisplayText(IniFile.LabelNames.CALCULATED_PRESSURE) + "\t" +
                    this.strRptPressureUnit + "\r\n";

            // Each row recomputes its own padding; the bead row gets an extra tab only for recon
            // displays in Russian.
            StrTailSpacingForRecon = "";
            if (FormDL5.bIsRecon && (FormDL5.strDisplayLanguage == FormDL5.russianText)) {
                StrTailSpacingForRecon = "\t";
            }

            linkLabelTextPage3.Text += this.strPressureLabelIndentation + FormDL5.GetDisplayText(IniFile.LabelNames.BEAD_UP_AND_DRAG) + StrTailSpacingForRecon + "\t" +
                FormDL5.JointReport.strBeadIFP + "\t" + FormDL5.JointReport.strRecBeadPressure + "\r\n";

            // Soak row padding: Russian on recon, Spanish otherwise.
            StrTailSpacingForRecon = "";
            if (FormDL5.bIsRecon) {
                if (FormDL5.strDisplayLanguage == FormDL5.russianText) {
                    StrTailSpacingForRecon = "\t";
                }
            } else {
                if (FormDL5.strDisplayLanguage == FormDL5.espanolText) {
                    StrTailSpacingForRecon = "\t";
                }
            }

            linkLabelTextPage3.Text += this.strPressureLabelIndentation + FormDL5.GetDisplayText(IniFile.LabelNames.SOAK_PRESSURE) + "\t" + StrTailSpacingForRecon +
                FormDL5.JointReport.strSoakIFP + "\t" + FormDL5.JointReport.strRecSoakPressure + "\r\n";

            linkLabelTextPage3.Text += this.strPressureLabelIndentation + FormDL5.GetDisplayText(IniFile.LabelNames.FUSION_PRESSURE) + "\t" +
                FormDL5.JointReport.strFuseIFP + "\t" + FormDL5.JointReport.strRecFusePressure + "\r\n";
        }

        /// <summary>
        /// Builds a two-column table (IFP and recorded pressure) for OTHER and MITER
        /// specifications; fusion and post rows are left out when their recorded pressure is the
        /// placeholder "-----".
        /// </summary>
        private void BuildButtOtherReport() {
            linkLabelTextPage3.Text += ItemNum++ + ". " + FormDL5.GetDisplayText(IniFile.LabelNames.IFP_USING_SDR) + " (" + this.strRptPressureUnit + "): \r\n";
            // Getting gauge pressure for the manual machine
            string StrTailSpacingForRecon = "";

            // Header padding: one extra tab for Spanish or Portuguese on recon, Spanish only
            // otherwise.
            if (FormDL5.bIsRecon) {
                if ((FormDL5.strDisplayLanguage == FormDL5.espanolText) || (FormDL5.strDisplayLanguage == FormDL5.portugueseText)) {
                    StrTailSpacingForRecon = "\t";
                }
            } else {
                if (FormDL5.strDisplayLanguage == FormDL5.espanolText) {
                    StrTailSpacingForRecon = "\t";
                }
            }

            linkLabelTextPage3.Text += "\t\t" + StrTailSpacingForRecon + FormDL5.GetDisplayText(IniFile.LabelNames.CALCULATED_PRESSURE) + "\t" +
                    this.strRptPressureUnit + "\r\n";

            linkLabelTextPage3.Text += this.strPressureLabelIndentation + FormDL5.GetDisplayText(IniFile.LabelNames.BEAD_UP_AND_DRAG) + "\t" +
                FormDL5.JointReport.strBeadIFP + "\t" + FormDL5.JointReport.strRecBeadPressure + "\r\n";

            // The soak row gets an extra tab only for Spanish on non-recon displays.
            StrTailSpacingForRecon = "";
            if (!FormDL5.bIsRecon) {
                if (FormDL5.strDisplayLanguage == FormDL5.espanolText) {
                    StrTailSpacingForRecon = "\t";
                }
            } 

            linkLabelTextPage3.Text += this.strPressureLabelIndentation + FormDL5.GetDisplayText(IniFile.LabelNames.SOAK_PRESSURE) + StrTailSpacingForRecon + "\t" +
                FormDL5.JointReport.strSoakIFP + "\t" + FormDL5.JointReport.strRecSoakPressure + "\r\n";

            // The fusion label gets a tab for every recon language except English and Russian, and
            // for Spanish, English, Portuguese and Simplified Chinese otherwise.
            string strLabel = FormDL5.GetDisplayText(IniFile.LabelNames.FUSION);
            if (FormDL5.bIsRecon) {
                if ((FormDL5.strDisplayLanguage != FormDL5.englishText) && (FormDL5.strDisplayLanguage != FormDL5.russianText)) {
                    strLabel += "\t";
                }
            } else {
                if ((FormDL5.strDisplayLanguage == FormDL5.espanolText) || (FormDL5.strDisplayLanguage == FormDL5.englishText) ||
                    (FormDL5.strDisplayLanguage == FormDL5.portugueseText) || (FormDL5.strDisplayLanguage == FormDL5.simplifiedChineseText)) {
                    strLabel += "\t";
                }
            }
            // "-----" in the recorded fusion pressure means the stage has no value, so the row is
            // omitted.
            if (FormDL5.JointReport.strRecFusePressure != "-----") {
                linkLabelTextPage3.Text += this.strPressureLabelIndentation + strLabel + "\t" +
                    FormDL5.JointReport.strFuseIFP + "\t" + FormDL5.JointReport.strRecFusePressure + "\r\n";
            }

            // Post label padding: every recon language except Portuguese and Russian, and Spanish,
            // English and Simplified Chinese otherwise.
            string strCoolLabel = FormDL5.GetDisplayText(IniFile.LabelNames.POST);
            if (FormDL5.bIsRecon) {
                if ((FormDL5.strDisplayLanguage != FormDL5.portugueseText) && 
                     (FormDL5.strDisplayLanguage != FormDL5.russianText)) {
                    strCoolLabel += "\t";
                }
            } else {
                if ((FormDL5.strDisplayLanguage == FormDL5.espanolText) || (FormDL5.strDisplayLanguage == FormDL5.englishText) ||
                   (FormDL5.strDisplayLanguage == FormDL5.simplifiedChineseText)) {
                    strCoolLabel += "\t";
                }
            }
            if (FormDL5.JointReport.strRecCoolPressure != "-----") {
                linkLabelTextPage3.Text += this.strPressureLabelIndentation + strCoolLabel + "\t" +
                FormDL5.JointReport.strCoolIFP + "\t" + FormDL5.JointReport.strRecCoolPressure + "\r\n";
            }
        }

        /// <summary>
        /// Produces the same rows, padding rules and "-----" omissions as BuildButtOtherReport, for
        /// dual containment joints.
        /// </summary>
        private void BuildDualContainmentReport() {
            linkLabelTextPage3.Text += ItemNum++ + ". " + FormDL5.GetDisplayText(IniFile.LabelNames.IFP_USING_SDR) + " (" + this.strRptPressureUnit + "): \r\n";
            // Getting gauge pressure for the manual machine
            string StrTailSpacingForRecon = "";
            if (FormDL5.bIsRecon) {
                if ((FormDL5.strDisplayLanguage == FormDL5.espanolText) || (FormDL5.strDisplayLanguage == FormDL5.portugueseText)) {
                    StrTailSpacingForRecon = "\t";
                }
            } else {
                if (FormDL5.strDisplayLanguage == FormDL5.espanolText) {
                    StrTailSpacingForRecon = "\t";
                }
            }

            linkLabelTextPage3.Text += "\t\t" + StrTailSpacingForRecon + FormDL5.GetDisplayText(IniFile.LabelNames.CALCULATED_PRESSURE) + "\t" +
                    this.strRptPressureUnit + "\r\n";

            linkLabelTextPage3.Text += this.strPressureLabelIndentation + FormDL5.GetDisplayText(IniFile.LabelNames.BEAD_UP_AND_DRAG) + "\t" +
                FormDL5.JointReport.strBeadIFP + "\t" + FormDL5.JointReport.strRecBeadPressure + "\r\n";

            StrTailSpacingForRecon = "";
            if (!FormDL5.bIsRecon) {
                if (FormDL5.strDisplayLanguage == FormDL5.espanolText) {
                    StrTailSpacingForRecon = "\t";
                }
            }

            linkLabelTextPage3.Text += this.strPressureLabelIndentation + FormDL5.GetDisplayText(IniFile.LabelNames.SOAK_PRESSURE) + StrTailSpacingForRecon + "\t" +
                FormDL5.JointReport.strSoakIFP + "\t" + FormDL5.JointReport.strRecSoakPressure + "\r\n";

            string strLabel = FormDL5.GetDisplayText(IniFile.LabelNames.FUSION);
            if (FormDL5.bIsRecon) {
                if ((FormDL5.strDisplayLanguage != FormDL5.englishText) && (FormDL5.strDisplayLanguage != FormDL5.russianText)) {
                    strLabel += "\t";
                }
            } else {
                if ((FormDL5.strDisplayLanguage == FormDL5.espanolText) || (FormDL5.strDisplayLanguage == FormDL5.englishText) ||
                    (FormDL5.strDisplayLanguage == FormDL5.portugueseText) || (FormDL5.strDisplayLanguage == FormDL5.simplifiedChineseText)) {
                    strLabel += "\t";
                }
            }
            if (FormDL5.JointReport.strRecFusePressure != "-----") {
                linkLabelTextPage3.Text += this.strPressureLabelIndentation + strLabel + "\t" +
                    FormDL5.JointReport.strFuseIFP + "\t" + FormDL5.JointReport.strRecFusePressure + "\r\n";
            }

            string strCoolLabel = FormDL5.GetDisplayText(IniFile.LabelNames.POST);
            if (FormDL5.bIsRecon) {
                if ((FormDL5.strDisplayLanguage != FormDL5.portugueseText) &&
                     (FormDL5.strDisplayLanguage != FormDL5.russianText)) {
                    strCoolLabel += "\t";
                }
            } else {
                if ((FormDL5.strDisplayLanguage == FormDL5.espanolText) || (FormDL5.strDisplayLanguage == FormDL5.englishText) ||
                   (FormDL5.strDisplayLanguage == FormDL5.simplifiedChineseText)) {
                    strCoolLabel += "\t";
                }
            }
            if (FormDL5.JointReport.strRecCoolPressure != "-----") {
                linkLabelTextPage3.Text += this.strPressureLabelIndentation + strCoolLabel + "\t" +
                FormDL5.JointReport.strCoolIFP + "\t" + FormDL5.JointReport.strRecCoolPressure + "\r\n";
            }
        }


        /// <summary>
        /// Builds a table of recorded pressure and time for butt specifications, headed by entered
        /// force on manual machines or by IFP on hydraulic ones.
        /// </summary>
        private void BuildButtISOreport() {
            string StrTailSpacingForRecon = "";
            string strTemp = "";
            StrTailSpacingForRecon = "";
            if (bIsManualMachine) {
                // Getting gauge pressure for the manual machine
                this.linkLabelTextPage3.Text += ItemNum++ + ". " + FormDL5.GetDisplayText(IniFile.LabelNames.ENTERED_FORCE) + " (" + this.strRptPressureUnit + ") " +
                    FormDL5.GetDisplayText(IniFile.LabelNames.AND_TIME_FOR) + ":\r\n";
            } else {
                // Getting IFP for the hydraulic machine
                this.linkLabelTextPage3.Text += ItemNum++ + ". " + FormDL5.GetDisplayText(IniFile.LabelNames.IFP_USING_SDR) + " (" + FormDL5.JointReport.strPressureUnit + ") " +
                    FormDL5.GetDisplayText(IniFile.LabelNames.AND_TIME_FOR) + ":\r\n";
            }

            // The unit header line gets an extra tab for Spanish, and for Portuguese or Russian on
            // recon displays.
            strTemp = "";
            if (FormDL5.strDisplayLanguage == FormDL5.espanolText) {
                strTemp = "\t";
            } else if (FormDL5.bIsRecon) {
                if ((FormDL5.strDisplayLanguage == FormDL5.portugueseText) || (FormDL5.strDisplayLanguage == FormDL5.russianText)) {
                    strTemp = "\t";
                }
            }
            this.linkLabelTextPage3.Text += "\t\t" + strTemp + this.strRptPressureUnit + "\t\r\n";

            // The bead row's time column normally holds the recorded bead time; ASTM and TR-33
            // leave it blank because their bead time goes in the interruption row, and the ISO
            // single high IP code shows "1.0mm" there.
            string StrTempTime = FormDL5.JointReport.strRecBeadTime;
            if (IsASTMorTR33report()) {
                StrTempTime = "";
            } else if (FormDL5.JointReport.FusionTypeAndSpecCode == (int)FusionCalc.eFusionTypeAndSpecCode.BUTT_ISO21307_SINGLE_HIGH_IP) {
                StrTempTime = "1.0mm";
            }

            StrTailSpacingForRecon = "";
            if (FormDL5.bIsRecon) {
                if (FormDL5.strDisplayLanguage == FormDL5.russianText) {
                    StrTailSpacingForRecon = "\t";
                }
            }

            this.linkLabelTextPage3.Text += this.strPressureLabelIndentation + FormDL5.GetDisplayText(IniFile.LabelNames.BEAD_UP_AND_DRAG) + "\t" + StrTailSpacingForRecon +
                FormDL5.JointReport.strRecBeadPressure + "\t" + StrTempTime + "\r\n";

            // Soak row padding: Spanish on non-recon; on recon the Spanish tab is replaced so that
            // only Russian gets one.
            StrTailSpacingForRecon = "";
            if (FormDL5.strDisplayLanguage == FormDL5.espanolText) {
                StrTailSpacingForRecon = "\t";
            }

            if (FormDL5.bIsRecon) { // for recon only
                StrTailSpacingForRecon = "";
                if (FormDL5.strDisplayLanguage == FormDL5.russianText) {
                    StrTailSpacingForRecon = "\t";
                }
            }

            this.linkLabelTextPage3.Text += this.strPressureLabelIndentation + FormDL5.GetDisplayText(IniFile.LabelNames.SOAK_PRESSURE) + "\t" +
                StrTailSpacingForRecon + FormDL5.JointReport.strRecSoakPressure + "\t" + FormDL5.JointReport.strRecSoakTime + "\r\n";

            strTemp = "";
            if (FormDL5.strDisplayLanguage == FormDL5.espanolText) {
                strTemp = "\t";
            } else if (FormDL5.bIsRecon) {
                if (FormDL5.strDisplayLanguage == FormDL5.russianText) {
                    strTemp = "\t";
                }
            }

            // ASTM and TR-33 print the recorded bead time here, as the bead first interruption
            // row.
            if (IsASTMorTR33report()) {
                this.linkLabelTextPage3.Text += this.strPressureLabelIndentation + FormDL5.GetDisplayText(IniFile.LabelNames.BEAD_FIRST_INTERRUPTION) + "\t" +
                    strTemp + "\t" + FormDL5.JointReport.strRecBeadTime + "\r\n";
            }


            // The fusion label gets a tab for every recon language except English, and for
            // Spanish, English, Portuguese and Simplified Chinese otherwise.
            string strFuseLabel = FormDL5.GetDisplayText(IniFile.LabelNames.FUSION);
            if (FormDL5.bIsRecon) {
                if (FormDL5.strDisplayLanguage != FormDL5.englishText) {
                    strFuseLabel += "\t";
                }
            } else {
                if ((FormDL5.strDisplayLanguage == FormDL5.espanolText) || (FormDL5.strDisplayLanguage == FormDL5.englishText) ||
                    (FormDL5.strDisplayLanguage == FormDL5.portugueseText) || (FormDL5.strDisplayLanguage == FormDL5.simplifiedChineseText)) {
                    strFuseLabel += "\t";
                }
            }
            // When the post row is missing ("-----"), the fusion row uses the plain fusion
            // pressure label instead of the padded stage label.
            if (FormDL5.JointReport.strRecFusePressure != "-----") {
                this.linkLabelTextPage3.Text += this.strPressureLabelIndentation + ((FormDL5.JointReport.strRecCoolPressure != "-----") ? strFuseLabel : FormDL5.GetDisplayText(IniFile.LabelNames.FUSION_PRESSURE))+ "\t" +
                    FormDL5.JointReport.strRecFusePressure + "\t" + FormDL5.JointReport.strRecFuseTime + "\r\n";
            }

            string strPostLabel = FormDL5.GetDisplayText(IniFile.LabelNames.POST);
            if (FormDL5.bIsRecon) {
                if (FormDL5.strDisplayLanguage != FormDL5.portugueseText) {
                    strPostLabel += "\t";
                }
            } else {
                if ((FormDL5.strDisplayLanguage == FormDL5.espanolText) || (FormDL5.strDisplayLanguage == FormDL5.englishText) ||
                   (FormDL5.strDisplayLanguage == FormDL5.simplifiedChineseText)) {
                    strPostLabel += "\t";
                }
            }
            // Symmetrically, a post row without a fusion row is labelled as the fusion pressure.
            if (FormDL5.JointReport.strRecCoolPressure != "-----") {
                this.linkLabelTextPage3.Text += this.strPressureLabelIndentation + ((FormDL5.JointReport.strRecFusePressure != "-----") ? strPostLabel : FormDL5.GetDisplayText(IniFile.LabelNames.FUSION_PRESSURE)) + "\t" +
                    FormDL5.JointReport.strRecCoolPressure + "\t" + FormDL5.JointReport.strRecCoolTime + "\r\n";
            }

            StrTailSpacingForRecon = "";
            if (FormDL5.bIsRecon) {
                if (FormDL5.strDisplayLanguage == FormDL5.russianText) {
                    StrTailSpacingForRecon = "\t";
                }
            }

            // Only the ISO single high IP code gets this row, which carries the bead time that its
            // bead row replaced with "1.0mm".
            if (FormDL5.JointReport.FusionTypeAndSpecCode == (int)FusionCalc.eFusionTypeAndSpecCode.BUTT_ISO21307_SINGLE_HIGH_IP) { // hard coded: ISO APA specific
                this.linkLabelTextPage3.Text += this.strPressureLabelIndentation + FormDL5.GetDisplayText(IniFile.LabelNames.BEAD_FIRST_INTERRUPTION) + "\t" +
                    ((FormDL5.strDisplayLanguage == FormDL5.espanolText) ? "\t" : "    ") + StrTailSpacingForRecon + "\t" +
                    FormDL5.JointReport.strRecBeadTime + "\r\n";
            }

            // The maximum melt removal and changeover time row is printed for every butt
            // specification, last in the table.
            String strOpenCloseLine = FormDL5.GetDisplayText(IniFile.LabelNames.MAXIMUM_MELT_REMOVAL_AND_CHANGEOVER);
            strTemp = "";
            if (!FormDL5.bIsRecon) {
                if (FormDL5.strDisplayLanguage == FormDL5.espanolText) {
                    strTemp = "\t";
                }
            }
            this.linkLabelTextPage3.Text += this.strPressureLabelIndentation + strOpenCloseLine + "\t\t" +
                strTemp + FormDL5.JointReport.strRecOpenCloseTime + "\r\n";
        }

        /// <summary>
        /// Report page 4: connected instrument information
        /// </summary>
        public void BuildReportPage4() {
            // Lists serial numbers, software, firmware and calibration date; the logged GPS line
            // is added only when such data exists, so it is the only optional item.
            string strTemp = "";

            strTemp += ItemNum++ + ". " + FormDL5.GetDisplayText(IniFile.LabelNames.RECON_SERIAL_NUM) + FormDL5.JointReport.strReconSerialNum + "\r\n";
            strTemp += ItemNum++ + ". " + FormDL5.GetDisplayText(IniFile.LabelNames.SOFTWARE) + FormDL5.JointReport.strSoftwareProductName + " " +
                FormDL5.JointReport.strSoftwareVersion + "\r\n";
            strTemp += ItemNum++ + ". DataLogger®: " + FormDL5.JointReport.strDL4serialNum + "\r\n";
            strTemp += ItemNum++ + ". " +
                FormDL5.GetDisplayText(IniFile.LabelNames.FIRMWARE) + FormDL5.JointReport.strDL4fmVersion + "\r\n";
            strTemp += ItemNum++ + ". " +
                FormDL5.GetDisplayText(IniFile.LabelNames.CALIBRATION_DATE) + FormDL5.JointReport.strCalibrationDate + "\r\n";

            if (FormDL5.JointReport.strLoggedGPSdata.Length > 0) {
                strTemp += ItemNum++ + ". " + FormDL5.JointReport.strLoggedGPSdata + "\r\n";
            }

            linkLabelTextPage4.Text = strTemp;

            // Runs during every build, but the UpdateReportPage that follows hides the icon again
            // until page 4 is shown.
            ShowOrHideSatelliteButton();
        }

        // If we have two reverse geocode records, it is a read-back from the DL4-class logger
        // Turn the satellite button off
        private void ShowOrHideSatelliteButton() {
            // Splits logged GPS text on '*': three or more pieces hide the satellite icon, fewer
            // show it; e.g. "a*b" keeps it, "a*b*c" hides it, and empty text keeps it.
            string[] astrGoogleMapsGPScoord = FormDL5.JointReport.strLoggedGPSdata.Split(new Char[] { '*' });
            if (astrGoogleMapsGPScoord.Length > 2) {
                pictureBoxSatellite.Visible = false;
            } else {
                pictureBoxSatellite.Visible = true;
            }
            // The surrogate GPS button follows the icon's visibility and takes focus when it is
            // enabled.
            buttonStartGPS.Enabled = buttonStartGPS.Visible = pictureBoxSatellite.Visible;
            if (buttonStartGPS.Enabled) {
                buttonStartGPS.Focus();
            }
        }

        /// <summary>
        /// We hide all the page object first and the specific page object to view later
        /// </summary>
        private void HideAllReportPages() {
            // Every page control is hidden here, whatever page comes next; ShowReportPage then
            // makes only the needed ones visible.
            linkLabelTextPage1.Visible = false;
            linkLabelTextPage2.Visible = false;
            linkLabelTextPage3.Visible = false;
            linkLabelTextPage4.Visible = false;
            textBoxNotes.Visible = false;
            buttonAppendNotes.Visible = false;
            panelFrontEnd.Visible = false;
            panelOpenClose.Visible = false;
            panelSummary.Visible = false;
            linkLabelReportTitle.Text = "";
            pictureBoxPhoto.Visible = false;

            panelPhoto.Visible = false;
            pictureBoxPlusButton.Visible = false;
            pictureBoxMinusButton.Visible = false;
            labelZoomLevel.Visible = false;
            // Leaving any page resets the photo zoom, so each photo page opens at 1.0x.
            PhotoZoomLevel = 100;
            UpdateZoomLevelText();

            pictureBoxSatellite.Visible = false;
            buttonStartGPS.Visible = buttonStartGPS.Enabled = false;
            pictureBoxCamera.Visible = false;
            buttonStartCamera.Visible = buttonStartCamera.Enabled = false;
            this.labelGPSstatus.Visible = false;
            // A pending GPS request is dropped when the page changes.
            bAddGPScoord = false;
        }

        /// <summary>
        /// Hides all pages and starts the timer that shows the selected page
        /// </summary>
        private void UpdateReportPage() {
            // Menu items stay disabled until the timer tick shows the page; for plot pages
            // DrawPressureProfile re-enables them when the panel paints.
            HideAllReportPages();
            menuItemBack.Enabled = false;
            menuItemNextEnd.Enabled = false;

            // Start a timer to allow the application to continue to load.
            timerJointReport.Enabled = true;
        }

        /// <summary>
        /// ShowReportPage displays a specific report page selected by PageIndex
        /// </summary>
        private void ShowReportPage() {
            // The go/no-go label is shown only on the three plot pages.
            this.labelGoNoGoStatus.Visible = false;
            switch (PageIndex) {
                case 1:
                    linkLabelReportTitle.Text = FormDL5.GetDisplayText(IniFile.LabelNames.REPORT) + " 1:";
                    linkLabelTextPage1.Visible = true;
                    menuItemBack.Enabled = true;
                    menuItemNextEnd.Enabled = true;
                    break;
                case 2:
                    linkLabelReportTitle.Text = FormDL5.GetDisplayText(IniFile.LabelNames.REPORT) + " 2:";
                    linkLabelTextPage2.Visible = true;
                    menuItemBack.Enabled = true;
                    menuItemNextEnd.Enabled = true;
                    break;
                case 3:
                    linkLabelReportTitle.Text = FormDL5.GetDisplayText(IniFile.LabelNames.REPORT) + " 3:";
                    linkLabelTextPage3.Visible = true;
                    menuItemBack.Enabled = true;
                    menuItemNextEnd.Enabled = true;
                    break;
                case 4:
                    linkLabelReportTitle.Text = FormDL5.GetDisplayText(IniFile.LabelNames.REPORT) + " 4:";
                    linkLabelTextPage4.Visible = true;
                    menuItemBack.Enabled = true;
                    menuItemNextEnd.Enabled = true;
                    // Page 4 decides again whether the satellite icon and its button appear.
                    ShowOrHideSatelliteButton();
                    break;
                case 5:
                    linkLabelReportTitle.Text = FormDL5.GetDisplayText(IniFile.LabelNames.NOTES) + ":";
                    textBoxNotes.Visible = true;
                    buttonAppendNotes.Text = FormDL5.GetDisplayText(IniFile.LabelNames.APPEND_NOTES) + "...";
                    buttonAppendNotes.Visible = true;
                    menuItemBack.Enabled = true;
                    menuItemNextEnd.Enabled = true;
                    break;
                // Plot pages only make their panel visible; the panel's Paint handler sets the
                // title and draws the plot.
                case 6:
                    panelFrontEnd.Visible = true;
                    this.labelGoNoGoStatus.Visible = true;
                    break;
                case 7:
                    panelOpenClose.Visible = true;
                    this.labelGoNoGoStatus.Visible = true;
                    break;
                case 8:
                    this.panelSummary.Visible = true;
                    this.labelGoNoGoStatus.Visible = true;
                    break;
                // Any PageIndex above 8 is a photo page; the minus button stays hidden because the
                // zoom has just been reset to 100.
                default:  // single photo display, starting from page 9
                    PositionPictureBoxAndShowImage();
                    pictureBoxPhoto.Visible = true;
                    panelPhoto.Visible = true;
                    pictureBoxPlusButton.Visible = true;
                    pictureBoxMinusButton.Visible = false;
                    labelZoomLevel.Visible = true;
                    menuItemBack.Enabled = true;
                    menuItemNextEnd.Enabled = true;
                    break;
            }
        }

        private void PositionPictureBoxAndShowImage() {
            // Photo number is PageIndex − 8, so page 9 shows PicImages[0].
            int PhotoIndex = PageIndex - MaxNumPages;
            this.linkLabelReportTitle.Text = FormDL5.GetDisplayText(IniFile.LabelNames.PHOTO) + " " + PhotoIndex.ToString();

            // Available height runs from the title bar to the zoom buttons less two gaps;
            // available width is the form width less two gaps.
            int h = ZoomButtonY - this.linkLabelReportTitle.Size.Height - (FrameGap * 2);
            int w = Width - (FrameGap * 2);

            pictureBoxPhoto.Image = PicImages[PhotoIndex - 1]; // last for index 9
            int Width_first, Height_first;
            // Landscape or missing images get a 4:3 frame fitted to the width, portrait ones a 3:4
            // frame fitted to the height; e.g. a 240-pixel form gives w = 230, a 220 × 165 frame
            // and x = (240 − 220) / 2 = 10.
            if (pictureBoxPhoto.Image == null || (pictureBoxPhoto.Image.Width > pictureBoxPhoto.Image.Height)) {
                Width_first = w - (FrameGap * 2); // for margin
                Height_first = Width_first * 3/4;
            } else {
                Height_first = h - (FrameGap * 2); // for margin
                Width_first = Height_first * 3/4;
            }

            int x = (base.Width - Width_first) / 2;
            // The frame is centred vertically in the space under the title bar.
            int y = this.linkLabelReportTitle.Size.Height + ((h - Height_first) / 2);
            this.panelPhoto.Size = new Size(Width_first, Height_first);
            this.panelPhoto.Location = new Point(x, y);
            this.pictureBoxPhoto.Size = this.panelPhoto.Size;
            this.pictureBoxPhoto.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBoxPhoto.Location = new Point(0, 0);
        }

        /// <summary>
        /// Filter out all spikes with constent 5 psi difference
        /// </summary>
        private void FilterPressureData() {
            // Lists shorter than CUT_OFF_PSI (5 readings) are left as they are.
            if (FormDL5.JointReport.aListPressurePSI.Count < CUT_OFF_PSI) {
                return;
            }
            try {
                // Stops at Count − 4 so the window i − 1 … i + 2 stays inside the list; the last
                // reading is never examined.
                for (int i = 1; i < FormDL5.JointReport.aListPressurePSI.Count - 3; i++) {
                    int diffTimeMS = (int)FormDL5.JointReport.aListTimeMS[i] - (int)FormDL5.JointReport.aListTimeMS[i + 1];
                    // Only pairs of readings at most 1400 ms apart are candidates for smoothing.
                    if (Math.Abs(diffTimeMS) <= 1400) {
                        int diffPress = (short)FormDL5.JointReport.aListPressurePSI[i] -
                            (short)FormDL5.JointReport.aListPressurePSI[i + 1];
                        if (Math.Abs(diffPress) < CUT_OFF_PSI) {
                            diffPress = (short)FormDL5.JointReport.aListPressurePSI[i - 1] -
                                (short)FormDL5.JointReport.aListPressurePSI[i + 2];

                            // When the pair and its two outer neighbours each differ by under 5
                            // psi but the four readings are not monotonic, the pair is replaced by
                            // the reading before it; e.g. 100, 103, 99, 101 becomes 100, 100, 100,
                            // 101.
                            if (Math.Abs(diffPress) < CUT_OFF_PSI) {
                                if (!((((short)FormDL5.JointReport.aListPressurePSI[i - 1] >=
                                    (short)FormDL5.JointReport.aListPressurePSI[i]) &&
                                    ((short)FormDL5.JointReport.aListPressurePSI[i] >=
                                    (short)FormDL5.JointReport.aListPressurePSI[i + 1]) &&
                                    ((short)FormDL5.JointReport.aListPressurePSI[i + 1] >=
                                    (short)FormDL5.JointReport.aListPressurePSI[i + 2])) ||
                                    (((short)FormDL5.JointReport.aListPressurePSI[i - 1] <=
                                    (short)FormDL5.JointReport.aListPressurePSI[i]) &&
                                    ((short)FormDL5.JointReport.aListPressurePSI[i] <=
                                    (short)FormDL5.JointReport.aListPressurePSI[i + 1]) &&
                                    ((short)FormDL5.JointReport.aListPressurePSI[i + 1] <=
                                    (short)FormDL5.JointReport.aListPressurePSI[i + 2]))
                                )) {
                                    // Writes back into the shared JointReport list, so later
                                    // windows and all plots and searches see the smoothed values.
                                    FormDL5.JointReport.aListPressurePSI[i] = (short)FormDL5.JointReport.aListPressurePSI[i - 1];
                                    FormDL5.JointReport.aListPressurePSI[i + 1] = (short)FormDL5.JointReport.aListPressurePSI[i - 1];
                                }
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "Filter Data Error");
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Public function
        /// Searches front end data reading the value and calculates the index of time
        /// departure point, where the built-up pressure is dropping the fusion pressure
        /// to prevent the presure from resistence.
        /// This function is not the case for fusion machines(such as 400DPX) who uses
        /// no backpressure pattern
        /// </summary>
        public static void SetupFrontEndPoint() {
            try {
                int i = 0;
                int searchTimeLimit = 0;
                int tempPSI = 10; // initial value%

                // The rise that marks the switch-over must be at least 10 % of the peak pressure,
                // never less than 3 psi; e.g. a 350 psi peak needs 35 psi, a 20 psi peak needs 3.
                tempPSI = FormDL5.JointReport.MaxPressurePSI * 10 / 100;
                if (tempPSI < 3) {
                    tempPSI = 3;
                }
                int numPlotItems = FormDL5.JointReport.aListTimeMS.Count;
                // With two readings or fewer, i stays 0 and all three outputs are set to 0.
                if (numPlotItems > 2) {
                    int backup = (int)FormDL5.JointReport.aListTimeMS[numPlotItems - 1];
                    searchTimeLimit = (int)FormDL5.JointReport.aListTimeMS[numPlotItems - 1] * SearchPercent / 100;
                    // Scans backwards from the second-to-last reading for a step up of more than 2
                    // psi from reading i − 1 to reading i.
                    i = numPlotItems - 2; //!!! Oftentimes, the index i works with -1
                    for (; i > 0; i--) {
                        int tempValue = (short)FormDL5.JointReport.aListPressurePSI[i] - (short)FormDL5.JointReport.aListPressurePSI[i - 1];
                        if (tempValue > 2) {
                            bool bFound = false;
                            // From a step, looks back up to 2000 ms for a reading at least the
                            // threshold below reading i; it stops early when an earlier reading
                            // exceeds reading i or when the reading before it is higher.
                            for (int j = (i - 1); j > 0; j--) {
                                if ((int)FormDL5.JointReport.aListTimeMS[i] - (int)FormDL5.JointReport.aListTimeMS[j] > 2000) {
                                    break; // not enouigh longer back-slip pressure condition to determine the pressure spike
                                } else if (((short)FormDL5.JointReport.aListPressurePSI[i] < (short)FormDL5.JointReport.aListPressurePSI[j])  ||
                                           ((short)FormDL5.JointReport.aListPressurePSI[j - 1] > (short)FormDL5.JointReport.aListPressurePSI[j])) {
                                    break; // cannot be 
                                }
                                int Diff_Check = (short)FormDL5.JointReport.aListPressurePSI[i] - (short)FormDL5.JointReport.aListPressurePSI[j];
                                if (Diff_Check >= tempPSI) {
                                    bFound = true;
                                    break;
                                }
                            }
                            /*
                             * Bead -up pressure should be followed by plenty of back-pressure
                             */
                            if (bFound && (int)FormDL5.JointReport.aListTimeMS[i] < searchTimeLimit) {
                                if ((backup * 90 / 100) > (int)FormDL5.JointReport.aListTimeMS[i]) {
                                    break;
                                }
                            }
                        }
                    }
                }
                // Plot the line between on Front-End
                // calculate unique Value for Front-End from i (numPlotItems-2)
                if (i == 0) {
                    FrontEndTime = 0;
                    FrontEndPlotStartInx = 0;
                    SwitchOverInx = 0;
                } else {
                    if (i >= numPlotItems) {
                        i = numPlotItems - 1;
                    }
                    FrontEndTime = (int)FormDL5.JointReport.aListTimeMS[i];
                    SwitchOverInx = i;

                    // Walks back from the switch-over to the first reading at least the offset
                    // earlier: 30 s for hydraulic machines, 5 s for manual ones; e.g. FrontEndTime
                    // 120000 ms on a hydraulic machine starts the plot at the last reading at or
                    // before 90000 ms.
                    int j = i;

                    if (i > 0) {  // give search window for visual presentation
                        int offsetTime = FrontEndStartOffset;
                        if (bIsManualMachine) {
                            offsetTime = FrontEndStopOffset;
                        }
                        j = i;
                        for (; j > 0; j--) {
                            if ((int)FormDL5.JointReport.aListTimeMS[j] <= (FrontEndTime - offsetTime)) {
                                break;
                            }
                        }
                        // Manual machines never start the plot below index 3 when the switch-over
                        // index allows it.
                        if (bIsManualMachine && j < 3 && i >= 3) {
                            j = 3;
                        }
                        FrontEndPlotStartInx = j;
                    } else {
                        FrontEndPlotStartInx = i; // Tonegenerator mode such as 2A
                    }
                }
            } catch (Exception ex) {
                // Errors are reported in a message box, and the search continues no further.
                MessageBox.Show(ex.Message, "Setup Front-End Point");
            }
        }

        private void SetBackOrEndText() {
            if (PageIndex == 1) {
                // On page 1 the back item quits the report.
                menuItemBack.Text = "<< " + FormDL5.GetDisplayText(IniFile.LabelNames.QUIT);
            } else {
                menuItemBack.Text = FormDL5.GetDisplayText(IniFile.LabelNames.BACK);
            }
        }

        /// <summary>
        /// Report Title Bar Back Button: Previous Page
        /// </summary>
        private void menuItemBack_Click(object sender, EventArgs e) {
            if (bFormLoaded) {
                // Hides the soft input panel before the page changes.
                inputPanelReport.Enabled = false;
                if (PageIndex > 1) {
                    // While the add-photo screen is shown, Back keeps PageIndex and only
                    // redisplays the current last page.
                    if (pictureBoxCamera.Visible == false) {
                        PageIndex--;
                    }
                    UpdateReportPage();
                } else {
                    CleanUpThenExit();
                }
                SetBackOrEndText();
                SetNextOrEndText();
            }
        }

        private void SetNextOrEndText() {
            // Next reads as quit only on the add-photo screen of the last page, where the next
            // press closes the report.
            if ((PageIndex == NumPages) && (pictureBoxCamera.Visible)) {
                menuItemNextEnd.Text = FormDL5.GetDisplayText(IniFile.LabelNames.QUIT) + " >>";
            } else {
                menuItemNextEnd.Text = FormDL5.GetDisplayText(IniFile.LabelNames.NEXT);
            }
        }

        /// <summary>
        /// Report Title Bar Next Button: Next Page
        /// </summary>
        private void menuItemNextEnd_Click(object sender, EventArgs e) {
            if (bFormLoaded) {
                inputPanelReport.Enabled = false;
                // Past the last page, the first press opens the add-photo screen if fewer than 4
                // photos exist; a press on that screen, or any press at 4 photos, closes the
                // report.
                if (PageIndex < NumPages) {
                    PageIndex++;
                    UpdateReportPage();
                    menuItemBack.Enabled = true; // Make sure back button is enabled to scroll out of the plots
                } else {
                    this.labelGoNoGoStatus.Visible = false;
                    if (NumPicsInRpt < 4 && pictureBoxCamera.Visible == false) { // put the link text only in the first time
                        HideAllReportPages();
                        this.pictureBoxCamera.Visible = true;
                        this.linkLabelReportTitle.Text = FormDL5.GetDisplayText(IniFile.LabelNames.ADD_PHOTO);
                        buttonStartCamera.Visible = buttonStartCamera.Enabled = true;
                        this.buttonStartCamera.Focus();
                    } else {
                        CleanUpThenExit();
                    }
                }
                SetBackOrEndText();
                SetNextOrEndText();
            }
        }

        /// <summary>
        /// Releases the photos and closes the report
        /// </summary>
        private void CleanUpThenExit() {
            // The displayed image is one of the PicImages bitmaps; it is disposed and detached
            // before the slots are released.
            if (pictureBoxPhoto.Image != null) {
                pictureBoxPhoto.Image.Dispose();
                pictureBoxPhoto.Image = null;
            }
            // Need to dispose the bitmaps to prevent memory leak
            for (int i = 0; i < FormDL5.JointReport.NumPicsInReport; i++) {
                if (PicImages[i] != null) {
                    PicImages[i].Dispose();
                    PicImages[i] = null;
                }
            }
            FormDL5.RemoveImageFiles();
            bFormLoaded = false;
            // Tells the caller the report ended with NEXT before the form closes.
            FormDL5.StepCode = FormDL5.ActionCode.NEXT;
            Close();
        }

        /// <summary>
        /// ConvertPSItoForamttedString function converts digital pressure (float) to 
        /// string format pressure display
        /// </summary>
        /// <param name="PSIToConvert"></param>
        /// <param name="UnitInx"></param>
        /// <returns></returns>
        private static string ConvertPSItoForamttedString(int PSItoConvert, int UnitInx) {
            // Formats a psi value in a 5-character field; e.g. 290 with UnitInx 1 gives 290 / 14.5
            // = " 20.0", and unknown indices print plain psi.
            switch (UnitInx) {
                case 0: // psi
                default:
                    return string.Format("{0,5}", PSItoConvert);
                case 1: // 14.5 psi/bar
                    return string.Format("{0,5:0.0}", PSItoConvert / 14.5);
                case 2: // 14.2 psi/kg/cm2
                    return string.Format("{0,5:0.0}", PSItoConvert / 14.2);
                case 3: // 145 psi/Mpa
                    return string.Format("{0,5:0.00}", PSItoConvert / 145.0);
            }
        }

        /// <summary>
        /// Returns the index of the largest step not above MaxValue / NumGridDivision, or 0 when
        /// none fits; e.g. 600000 ms over 3 divisions gives 200000, so index 17 (180000).
        /// </summary>
        private int GetGridSizeInx(int MaxValue, int NumGridDivision) {
            int iTemp;
            int nTemp = MaxValue / NumGridDivision;

            for (iTemp = GridSizeArray.Length - 1; iTemp >= 0; iTemp--)
                if (nTemp >= GridSizeArray[iTemp])
                    break;
            if (iTemp < 0)
                iTemp = 0;

            return iTemp;
        }

        // TimeCnt unit: mS
        private string TimeCntToHrMnSecSub(int nTimeCount) {
            // Converts milliseconds to h:mm:ss with truncation; e.g. 3725000 ms is 3725 s, giving
            // 1 h, 2 min, 5 s and "1:02:05".
            int hr, min, sec;

            hr = nTimeCount / _SECONDS / 60 / 60;
            min = nTimeCount / _SECONDS / 60 - hr * 60;
            // Negative inputs clamp the minute and second parts to 0.
            if (min < 0)
                min = 0;
            sec = (nTimeCount / _SECONDS) - (min * 60) - (hr * 60 * 60);
            if (sec < 0)
                sec = 0;
            return hr.ToString() + ":" + min.ToString("D2") + ":" + sec.ToString("D2");
        }

        private void GetPlotParameters() {
            //  X coordinate
            m_nTimeMin = m_nTimeMax = 0;
            int plotLimitInx;
            // The time axis ends at the last reading, extended to the total spec time when spec
            // ranges are shown, so every range box fits in the window.
            plotLimitInx = (int)FormDL5.JointReport.aListTimeMS[FormDL5.JointReport.aListTimeMS.Count - 1];
            if (FormDL5.JointReport.bSpecRangesAvailable && FormDL5.JointReport.bUserShowSpecRanges) {
                int diffTimeScaleMS = FormDL5.JointReport.TotalSpecTimeInSeconds * _SECONDS;
                if (plotLimitInx < diffTimeScaleMS) {
                    plotLimitInx = diffTimeScaleMS;
                }
            }

            // Front-end window: 0 to 10 s past the switch-over; open-close window: 30 s before to
            // 5 s after it, clamped at 0; summary: the whole run; each end is capped at the axis
            // limit.
            if (graphType == ePlotType.eFrontEnd) {
                m_nTimeMax = FrontEndTime + 10000;
                if (m_nTimeMax > plotLimitInx) {
                    m_nTimeMax = plotLimitInx;
                }
            } else if (graphType == ePlotType.eOpenClose) {
                m_nTimeMin = FrontEndTime - FrontEndStartOffset; 
                if (m_nTimeMin < 0)
                    m_nTimeMin = 0;
                m_nTimeMax = FrontEndTime + FrontEndStopOffset;
                if (m_nTimeMax > plotLimitInx) {
                    m_nTimeMax = plotLimitInx;
                }
            } else {
                m_nTimeMax = plotLimitInx;
            }
            // A zero end becomes 1 so later divisions by the window width cannot divide by zero;
            // PlotData treats this as no data.
            if (m_nTimeMax == 0)
                m_nTimeMax = 1;
            int i;
            // The open-close plot uses a fixed 10 s grid; other plots start from the step for 3
            // divisions and take the next larger step when more than 3 lines would fit; e.g. a
            // 1000 ms window starts at 200, 1000 / 200 = 5 > 3, so the step becomes 500.
            if (graphType == ePlotType.eOpenClose) {
                m_nTimeGridSize = 10000;
            } else {
                int GridNum = 3;
                i = GetGridSizeInx(m_nTimeMax, GridNum);
                if (i < (GridSizeArray.Length - 1) && (m_nTimeMax / GridSizeArray[i]) > GridNum)
                    m_nTimeGridSize = GridSizeArray[i + 1];
                else
                    m_nTimeGridSize = GridSizeArray[i];
            }

            m_npsiMax = FormDL5.JointReport.MaxPressurePSI;
            // to adjust for the special ranges
            if (FormDL5.JointReport.bSpecRangesAvailable && FormDL5.JointReport.bUserShowSpecRanges) {
                if (m_npsiMax < FormDL5.JointReport.MaxCoolPressurePSI) {
                    m_npsiMax = FormDL5.JointReport.MaxCoolPressurePSI;
                }
                if (m_npsiMax < FormDL5.JointReport.MaxFusePressurePSI) {
                    m_npsiMax = FormDL5.JointReport.MaxFusePressurePSI;
                }
            }

            // A zero peak becomes 1 psi, since psiToYcoord divides by this value.
            if (m_npsiMax == 0) m_npsiMax = 1;

            switch (FormDL5.JointReport.PressureUnitInx) {
                default:
                    m_dPressFact = 1;
                    break;
                case 1:
                    m_dPressFact = 14.5;
                    break;
                case 2:
                    m_dPressFact = 14.2;
                    break;
                case 3:
                    m_dPressFact = 145;
                    break;
            }
            // Converts the psi top to display units with truncation, then moves up the step table
            // until at most 4 lines fit.
            m_nPressMax = (int)(m_npsiMax / m_dPressFact);
            int temp1 = m_nPressMax;
            i = GetGridSizeInx(m_nPressMax, 4);
            int maxGridInx = 4;
            for (; i < (GridSizeArray.Length - 1); i++) {
                if ((m_nPressMax / GridSizeArray[i]) <= maxGridInx) {
                    break;
                }
            }
            m_nPressGridSize = GridSizeArray[i];

            // Rounds the top up to the next multiple of the step strictly above it; e.g. 350 psi
            // gives step 100 and top 400; in bar, 350 / 14.5 = 24, step 5, top 25, back to 362
            // psi.
            temp1 = m_nPressMax / m_nPressGridSize;
            temp1 = temp1 * m_nPressGridSize;
            if (temp1 <= m_nPressMax) {
                m_nPressMax = temp1 + m_nPressGridSize;
            }
            m_npsiMax = (int)(m_nPressMax * m_dPressFact);
        }

        private void PlotGrids(PaintEventArgs e, Rectangle rectPlot) {
            int iY, iLabelWidth, iLabelHeight, iX;
            double dPress;
            string lbuffer;
            if (graphType == ePlotType.eOpenClose) {
                // The first time label sits under the left axis: the window start on the
                // open-close plot, zero elsewhere.
                lbuffer = this.TimeCntToHrMnSecSub(m_nTimeMin);
            } else {
                lbuffer = "0:00:00";
            }
            int fontHeight = 9;
            // Labels are measured with the 9-point font but drawn with the 8-point one.
            Font font = new Font("Tahoma", (float)fontHeight, FontStyle.Bold);
            SolidBrush blackbrush = new SolidBrush(Color.Black);

            Font font1 = new Font("Tahoma", 8, FontStyle.Bold);

            SizeF LabelSizeF = e.Graphics.MeasureString(lbuffer, font);
            int startX = 3;
            int minX = startX + (int)LabelSizeF.Width;
            e.Graphics.DrawString(lbuffer, font1, blackbrush, startX, rectPlot.Bottom);
            int maxX = minX;
            string buffer = "";
            int iGridNo;
            // Draws a vertical line for each grid step strictly inside the window; open-close
            // labels show absolute times, the others the offset from the start.
            for (iGridNo = 1;
              iGridNo * this.m_nTimeGridSize < (this.m_nTimeMax-this.m_nTimeMin);
              iGridNo++) {
                // vertical divide line
                iX = TimeToXcoord(iGridNo * this.m_nTimeGridSize + this.m_nTimeMin, rectPlot);
                e.Graphics.DrawLine(new Pen(Color.LightGray),
                  iX, rectPlot.Top, iX,
                  rectPlot.Bottom);
                //Draw the Time Label
                if (graphType == ePlotType.eOpenClose) {
                    buffer = TimeCntToHrMnSecSub(iGridNo * this.m_nTimeGridSize + this.m_nTimeMin);
                } else {
                    buffer = TimeCntToHrMnSecSub(iGridNo * this.m_nTimeGridSize);
                }
                SizeF LabelSizeF1 = e.Graphics.MeasureString(buffer, font);
                iLabelWidth = (int)LabelSizeF1.Width;
                iX -= iLabelWidth / 2 - 1;
                // A label is drawn only if it starts right of the first label and ends no more
                // than 20 pixels past the clip edge.
                if (iX >= minX && (iX + iLabelWidth) <= e.ClipRectangle.Right + 20) {
                    e.Graphics.DrawString( // time
                                          buffer,
                                          font1,
                                          blackbrush,
                                          iX,
                                          rectPlot.Bottom
                                          );
                    maxX += iX + iLabelWidth;
                }
            }
            // Manual machines get no pressure grid or pressure labels.
            if (bIsManualMachine) {
                return;
            }
            int m_nGrid = this.m_nPressGridSize;
            // Horizontal lines step in display units; each value is turned back to psi with
            // m_dPressFact to find its row, and labelled in display units left of the plot.
            while (m_nGrid < this.m_nPressMax) {
                dPress = m_nGrid * m_dPressFact;
                iY = psiToYcoord((int)dPress, rectPlot);
                e.Graphics.DrawLine(new Pen(Color.LightGray), // pressure horizontal line
                  rectPlot.Left, iY,
                  rectPlot.Right, iY);
                buffer = string.Format("{0}", m_nGrid);
                SizeF LabelSizeF1 = e.Graphics.MeasureString(buffer, font);
                iLabelWidth = (int)LabelSizeF1.Width;
                iLabelHeight = (int)e.Graphics.MeasureString(buffer, font).Height;
                iX = rectPlot.Left - iLabelWidth - 3;
                iY = iY - iLabelHeight / 2;
                if (iY >= rectPlot.Top - iLabelHeight / 2 && iY <= rectPlot.Bottom + iLabelHeight / 2) {
                    e.Graphics.DrawString(
                      buffer,
                      font,        //time
                      blackbrush,
                      iX,
                      iY
                      );
                }
                m_nGrid += this.m_nPressGridSize;
            }
        }

        private int psiToYcoord(int psiPress, Rectangle rectPlot) {
            // Maps 0 psi to the bottom and m_npsiMax to the top, clamping only at the top; e.g. a
            // plot from 100 to 300 with a 400 psi top puts 200 psi at y = 300 − 200 × 200 / 400 =
            // 200, and negative values fall below the bottom.
            int iTemp = rectPlot.Bottom - rectPlot.Top;
            int iReturn = rectPlot.Bottom - (psiPress * iTemp / m_npsiMax);
            if (iReturn < rectPlot.Top) iReturn = rectPlot.Top;
            return iReturn;
        }

        private int TimeToXcoord(int Time, Rectangle rectPlot) {
            long i;
            // Maps m_nTimeMin to the left edge and m_nTimeMax to the right, with no clamping; long
            // arithmetic keeps, e.g., 18000000 ms × 220 pixels (3.96 billion) from overflowing
            // int.
            long iTemp = rectPlot.Right - rectPlot.Left;
            Time -= m_nTimeMin;   // Adjust to the start index
            if (m_nTimeMax == m_nTimeMin) {
                return 0;
            }
            i = Time * iTemp / (m_nTimeMax - m_nTimeMin) + rectPlot.Left; 

            return (int)i;
        }

        private void PlotData(PaintEventArgs e, Rectangle rectPlot) {
            int i = 1;
            // A window end below 2 ms is the placeholder for a run with no time span, so nothing
            // is drawn.
            if (m_nTimeMax < 2)
                return;
            if (graphType == ePlotType.eOpenClose) {
                // Open-close windows shorter than 20 s are not drawn; longer ones start at the
                // front-end plot start index, at least 1 so reading i − 1 exists.
                if (((m_nTimeMax - m_nTimeMin) < 20 * _SECONDS)) {
                    return;
                }
                i = FrontEndPlotStartInx;
                if (i < 1)
                    i = 1;
            } else {
                i = 1;
            }

            for (; i < FormDL5.JointReport.aListPressurePSI.Count; i++) {
                int x1 = TimeToXcoord((int)FormDL5.JointReport.aListTimeMS[i - 1], rectPlot);
                int y1 = psiToYcoord((short)FormDL5.JointReport.aListPressurePSI[i - 1], rectPlot);
                int x2 = TimeToXcoord((int)FormDL5.JointReport.aListTimeMS[i], rectPlot);
                int y2 = psiToYcoord((short)FormDL5.JointReport.aListPressurePSI[i], rectPlot);

                Pen linePen;
                // Rows below the bottom edge mean negative pressure; a segment with both ends
                // there is drawn red, all others blue.
                if (y1 > rectPlot.Bottom && y2 > rectPlot.Bottom) {
                    linePen = new Pen(Color.Red, 2);
                } else {
                    linePen = new Pen(Color.Blue, 2);
                }

                // Clipping data so as not to show past the left and right border
                // so the verical line cannot be lost
                if (y1 >= rectPlot.Bottom) {
                    y1 = rectPlot.Bottom;
                }
                if (y2 >= rectPlot.Bottom) {
                    y2 = rectPlot.Bottom;
                }
                // Segments fully inside are drawn as they are; one crossing the left or right edge
                // is cut at that edge, and segments fully outside are skipped.
                if (x1 >= rectPlot.Left && x2 <= rectPlot.Right) {
                    e.Graphics.DrawLine(linePen, x1, y1, x2, y2);
                } else if (x1 < rectPlot.Left) {
                    if (x2 >= rectPlot.Left && x2 <= rectPlot.Right) {
                        x1 = rectPlot.Left;
                        e.Graphics.DrawLine(linePen, x1, y1, x2, y2);
                    }
                } else if (x2 > rectPlot.Right) {
                    if (x1 >= rectPlot.Left && x1 <= rectPlot.Right) {
                        x2 = rectPlot.Right;
                        e.Graphics.DrawLine(linePen, x1, y1, x2, y2);
                    }
                }
                linePen.Dispose();
                // Readings are in time order, so once a segment reaches the right edge the rest
                // lie outside the window.
                if (x2 >= rectPlot.Right)
                    break;
            }
        }

        private int GetRangeRectWidth(int StartX, int TimeInSeconds, Rectangle rectPlot) {
            // Converts a duration to pixels at the current scale and trims it at the right edge;
            // e.g. 60 s in a 300 s window 220 pixels wide is 60000 × 220 / 300000 = 44.
            int rectW = (TimeInSeconds * _SECONDS * rectPlot.Width / (m_nTimeMax - m_nTimeMin));
            if ((rectW + StartX) > rectPlot.Right) {
                rectW = rectPlot.Right - StartX;
            }

            return rectW;
        }

        private int GetRangeRectHeight(int PressureInPSI, Rectangle rectPlot) {
            // Converts a psi span to pixels on the same scale as psiToYcoord.
            return (PressureInPSI * rectPlot.Height / this.m_npsiMax);
        }

        private void PlotRanges(PaintEventArgs e, Rectangle rectPlot) {
            if (!FormDL5.JointReport.bUserShowSpecRanges) {
                return;
            }
            if (!FormDL5.JointReport.bSpecRangesAvailable ) {
                return;
            }
            int plotX;
            int plotY;
            int rectW;
            int rectH;
            int switchOver;
            // Without a detected switch-over, it is placed at the total spec time less the minimum
            // cool and fuse times; e.g. 600 − 300 − 60 s gives 240000 ms.
            if (FrontEndTime == 0) { // for tone generator mode
                switchOver = (FormDL5.JointReport.TotalSpecTimeInSeconds -
                  FormDL5.JointReport.MinCoolTimeInSeconds - FormDL5.JointReport.MinFuseTimeInSeconds)
                  * _SECONDS;
            } else {
                switchOver = FrontEndTime;
            }
            /*
            |          /|                     /|
            | (plot1) / |          (plot3)   / |
            |        /  |                   /  |
            |.......|___|__________________/___|_____
            |       |   |      (plot2)    |   |     !
            |_______|___|_________________|___|_____!
            |                             |   |     !
            */
            // 1. Plot Bead Interruption Time and Pressure
            plotX = TimeToXcoord(
              switchOver - ((FormDL5.JointReport.MinSoakTimeInSeconds +
                FormDL5.JointReport.MinBeadTimeInSeconds +
                FormDL5.JointReport.MaxOpenCloseTimeInSeconds / 2) * _SECONDS),
              rectPlot
              );
            // The bead box spans from switch-over less soak, bead and half the open-close time up
            // to switch-over less soak and half the open-close time, from the bead pressure
            // maximum down to its minimum.
            plotY = psiToYcoord(FormDL5.JointReport.MaxBeadPressurePSI, rectPlot);
            int rightBound = TimeToXcoord(switchOver - ((FormDL5.JointReport.MinSoakTimeInSeconds +
                FormDL5.JointReport.MaxOpenCloseTimeInSeconds / 2) * _SECONDS), rectPlot);
            rectW = rightBound - plotX;
            rectH = GetRangeRectHeight(FormDL5.JointReport.MaxBeadPressurePSI -
              FormDL5.JointReport.MinBeadPressurePSI, rectPlot);
            // If the bead box would start before time zero, it is shifted to start at the left
            // edge with its full width, trimmed at the right edge; otherwise only the part left of
            // the edge is cut off.
            if (switchOver < ((FormDL5.JointReport.MinSoakTimeInSeconds +
                FormDL5.JointReport.MinBeadTimeInSeconds +
                FormDL5.JointReport.MaxOpenCloseTimeInSeconds / 2) * _SECONDS)) {
                if (plotX < rectPlot.Left) {
                    plotX = rectPlot.Left;
                }
                rightBound = plotX + rectW;
                if (rightBound > rectPlot.Right) {
                    rightBound = rectPlot.Right;
                    rectW = rightBound - plotX;
                }
            } else {
                if (plotX < rectPlot.Left) {
                    rectW += plotX - rectPlot.Left;
                    plotX = rectPlot.Left;
                }
            }
            // if rectW is negative, the following line does not show anything
            if (rectW > 0) {
                e.Graphics.FillRectangle(new SolidBrush(Color.LightSalmon),
                   plotX, plotY, rectW, rectH);
            }
            //---------------
            // 2. Plot Soak Time and Pressure
            plotX = TimeToXcoord(switchOver - ((FormDL5.JointReport.MinSoakTimeInSeconds +
              FormDL5.JointReport.MaxOpenCloseTimeInSeconds / 2) * _SECONDS), rectPlot);
            // The soak box runs up to half the open-close time before the switch-over; it is
            // shifted right only when the switch-over comes before the minimum soak time.
            rightBound = TimeToXcoord(switchOver - FormDL5.JointReport.MaxOpenCloseTimeInSeconds / 2 *
                _SECONDS, rectPlot);
            rectW = rightBound - plotX;
            plotY = psiToYcoord(FormDL5.JointReport.MaxSoakPressurePSI, rectPlot);
            rectH = GetRangeRectHeight(FormDL5.JointReport.MaxSoakPressurePSI -
              FormDL5.JointReport.MinSoakPressurePSI, rectPlot);
            if (switchOver < (FormDL5.JointReport.MinSoakTimeInSeconds * _SECONDS)) {
                // CASE DOUBLE AND SINGLE HEATER MACHINES
                if (plotX < rectPlot.Left) {
                    plotX = rectPlot.Left;
                }
                rightBound = plotX + rectW;
                if (rightBound > rectPlot.Right) {
                    rightBound = rectPlot.Right;
                    rectW = rightBound - plotX;
                }
            } else {
                if (plotX < rectPlot.Left) {
                    rectW += plotX - rectPlot.Left;
                    plotX = rectPlot.Left;
                }
            }
            if ((rectW + plotX) > rectPlot.Right) {
                rectW = rectPlot.Right - plotX;
            }
            // Following line does not show anything if rectW is negative
            if (rectW > 0) {
                e.Graphics.FillRectangle(new SolidBrush(Color.LightGreen),
                    plotX, plotY, rectW, rectH);
            }
            //---------------
            // 3. Plot Open Close Time
            plotX = TimeToXcoord(switchOver - FormDL5.JointReport.MaxOpenCloseTimeInSeconds * _SECONDS, rectPlot);
            rectW = GetRangeRectWidth(plotX, FormDL5.JointReport.MaxOpenCloseTimeInSeconds, rectPlot);
            int tempY = m_npsiMax;
            plotY = psiToYcoord(tempY, rectPlot);
            rectH = GetRangeRectHeight(tempY - FormDL5.JointReport.MaxSoakPressurePSI, rectPlot);
            if ((rectW + plotX) > rectPlot.Right) {
                rectW = rectPlot.Right - plotX;
            }
            if (plotX < rectPlot.Left) {
                rectW += plotX - rectPlot.Left;
                plotX = rectPlot.Left;
            }
            e.Graphics.FillRectangle(new SolidBrush(Color.LightPink),
                plotX, plotY, rectW, rectH);
            //---------------
            // 4. Plot Fusion Time and Pressure
            plotX = TimeToXcoord(switchOver, rectPlot);
            rectW = GetRangeRectWidth(plotX, FormDL5.JointReport.MinFuseTimeInSeconds, rectPlot);
            plotY = psiToYcoord(FormDL5.JointReport.MaxFusePressurePSI, rectPlot);
            rectH = GetRangeRectHeight(FormDL5.JointReport.MaxFusePressurePSI -
              FormDL5.JointReport.MinFusePressurePSI, rectPlot);
            if ((rectW + plotX) > rectPlot.Right) {
                rectW = rectPlot.Right - plotX;
            }
            e.Graphics.FillRectangle(new SolidBrush(Color.LightBlue),
                plotX, plotY, rectW, rectH);

            //---------------
            // 5. Plot Cooling Time and Pressure
            SolidBrush brush;
            // The cooling box follows the fusion box; it takes the fusion colour when the fusion
            // pressure maximum is 0.
            if (FormDL5.JointReport.MaxFusePressurePSI == 0) {
                brush = new SolidBrush(Color.LightBlue);
            } else {
                brush = new SolidBrush(Color.Khaki);
            }
            plotX = TimeToXcoord(switchOver + FormDL5.JointReport.MinFuseTimeInSeconds * _SECONDS, rectPlot);
            rectW = GetRangeRectWidth(plotX, FormDL5.JointReport.MinCoolTimeInSeconds, rectPlot);

            plotY = psiToYcoord(FormDL5.JointReport.MaxCoolPressurePSI, rectPlot);
            rectH = GetRangeRectHeight(FormDL5.JointReport.MaxCoolPressurePSI -
              FormDL5.JointReport.MinCoolPressurePSI, rectPlot);
            if ((rectW + plotX) > rectPlot.Right) {
                rectW = rectPlot.Right - plotX;
            }
            e.Graphics.FillRectangle(brush,
                plotX, plotY, rectW, rectH);
        }

        private void DrawPressureProfile(ePlotType GraphType, PaintEventArgs e, Rectangle rectPanel) {
            graphType = GraphType;
            Font font = new Font("Tahoma", 9, FontStyle.Bold);
            SolidBrush blackBrush = new SolidBrush(Color.Black);
            SizeF valueSampleSize = e.Graphics.MeasureString("999.9", font);

            // The plot area leaves room on the left for a label as wide as "999.9", one text line
            // above, and two and a half lines below for time labels.
            int parent_left = 3 + (int)valueSampleSize.Width;

            int parent_top = rectPanel.Top + (int)valueSampleSize.Height;
            int parent_width = rectPanel.Width - parent_left - 4;
            int parent_height = rectPanel.Height - (int)(valueSampleSize.Height * 2 + valueSampleSize.Height / 2);

            Rectangle rectPlot = new Rectangle(parent_left, parent_top, parent_width, parent_height);
            String label = FormDL5.JointReport.strPressureUnit;
            SizeF labelSize = e.Graphics.MeasureString(label, font);
            // Manual machines get no pressure unit label, matching the missing pressure axis.
            if (!bIsManualMachine) {
                e.Graphics.DrawString(label, font, blackBrush, parent_left - labelSize.Width, rectPanel.Top);
            }

            Pen borderPen = new Pen(Color.LightGray, 2);
            e.Graphics.DrawRectangle(borderPen, rectPlot);

            // Calculate parameters for plotting
            GetPlotParameters();
            // Plot the special ranges if available
            PlotRanges(e, rectPlot);
            // Plot the grids
            PlotGrids(e, rectPlot);
            // Plot the pressurev vs time data
            PlotData(e, rectPlot);
            // Divider point line
            if (graphType == ePlotType.eOpenClose) {
                e.Graphics.DrawLine(borderPen, parent_left, parent_top, parent_left, rectPlot.Bottom);
            }

            // ShowReportPage leaves the menu disabled on plot pages, so painting the plot is what
            // enables it again.
            menuItemBack.Enabled = true;
            menuItemNextEnd.Enabled = true;
        }

        private void BuildPlotBuffer(System.Drawing.Bitmap bitmapBuffer, PaintEventArgs e) {
            // Clears the given bitmap to white; a null bitmap is skipped.
            if (bitmapBuffer != null) {
                using (Graphics bufferGraphics = Graphics.FromImage(bitmapBuffer)) {
                    // Clear the off screen bitmap
                    bufferGraphics.Clear(Color.White);
                }
            }
        }

        private void panelFrontEnd_Paint(object sender, PaintEventArgs e) {
            // The title is rewritten on each paint, showing the search percent of the front-end
            // point.
            linkLabelReportTitle.Text = FormDL5.GetDisplayText(IniFile.LabelNames.FRONT_END_OF_TRACE) + " (" + SearchPercent.ToString() + "% " + FormDL5.GetDisplayText(IniFile.LabelNames.READ)+")";
            DrawPressureProfile(ePlotType.eFrontEnd, e, panelFrontEnd.ClientRectangle);
        }

        private void panelOpenClose_Paint(object sender, PaintEventArgs e) {
            linkLabelReportTitle.Text = FormDL5.GetDisplayText(IniFile.LabelNames.OPEN_CLOSE_PERIOD_OF_TRACE);
            DrawPressureProfile(ePlotType.eOpenClose, e, panelOpenClose.ClientRectangle);
        }

        private void panelSummary_Paint(object sender, PaintEventArgs e) {
            // The summary title includes the number of readings in the pressure list.
            linkLabelReportTitle.Text = FormDL5.GetDisplayText(IniFile.LabelNames.SUMMARY_OF_TRACE) + " (" +
                FormDL5.JointReport.aListPressurePSI.Count.ToString() + " " +
                FormDL5.GetDisplayText(IniFile.LabelNames.READINGS) + ")";
            DrawPressureProfile(ePlotType.eSummary, e, panelSummary.ClientRectangle);
        }

        /// <summary>
        /// reportTitleLabel click event handler to alternate the langauge between English and Spanish
        /// </summary>
        private void linkLabelReportTitle_Click(object sender, EventArgs e) {
            // Rebuilds every text page in the new language and redisplays the current page,
            // keeping PageIndex.
            FormDL5.ToggleDisplayLanguage();
            SetupFormSettingText();
        }

        private void timerJointReport_Tick(object sender, EventArgs e) {
            // Disabled first so each UpdateReportPage call shows a page only once.
            timerJointReport.Enabled = false;
            ShowReportPage();
        }

        private void buttonAppendNotes_Click(object sender, EventArgs e) {
            // The dialog starts with the current notes; when it reports an append, the box reloads
            // from JointReport.strNotes.
            FormAppendNotes formAppendNotes = new FormAppendNotes();
            formAppendNotes.textBoxNotes.Text = FormDL5.JointReport.strNotes;
            formAppendNotes.ShowDialog();
            if (formAppendNotes.bNotesAppended) {
                textBoxNotes.Text = FormDL5.JointReport.strNotes;
            }
            this.Activate();
            FormDL5.bBringMainScreenToFront = true;
        }

        private void ShowPhotoByZoomLevel() {
            pictureBoxMinusButton.Visible = true;
            pictureBoxPlusButton.Visible = true;
            // At 100 % or below, the photo goes back to the fitted frame and the minus button
            // hides; above that, the panel spans the form width and the image is sized from its
            // pixel size, e.g. 640 × 480 at 120 % becomes 768 × 576, scrolled to 35 % (268, 201).
            if (PhotoZoomLevel <= 100) {
                pictureBoxMinusButton.Visible = false;
                PositionPictureBoxAndShowImage();
                pictureBoxPhoto.SizeMode = PictureBoxSizeMode.StretchImage;
                pictureBoxPhoto.Size = panelPhoto.Size;
            } else {
                int hh = ZoomButtonY - linkLabelReportTitle.Size.Height - (FrameGap * 2);
                panelPhoto.Size = new Size(base.Width, hh);
                panelPhoto.Location = new Point(0, linkLabelReportTitle.Size.Height);
                pictureBoxPhoto.Size = new Size(pictureBoxPhoto.Image.Width * PhotoZoomLevel / 100, pictureBoxPhoto.Image.Height * PhotoZoomLevel / 100);
                pictureBoxPhoto.SizeMode = PictureBoxSizeMode.StretchImage;
                panelPhoto.AutoScrollPosition = new Point(pictureBoxPhoto.Width * 35 / 100, pictureBoxPhoto.Height * 35 / 100);
            }
            // The plus button hides at 200 %, so zoom runs from 1.0x to 2.0x in 0.2 steps.
            if (PhotoZoomLevel >= 200) {
                pictureBoxPlusButton.Visible = false;
            }
            UpdateZoomLevelText();
        }

        private void UpdateZoomLevelText() {
            // Shows the percent as a factor with one decimal; e.g. 120 gives "1.2x".
            labelZoomLevel.Text = ((double)(PhotoZoomLevel) / 100.0).ToString("F1") + "x";
        }

        private void pictureBoxPlusButton_Click(object sender, EventArgs e) {
            // No image means no zoom change.
            if (pictureBoxPhoto.Image == null) {
                return;
            }
            PhotoZoomLevel += 20;
            ShowPhotoByZoomLevel();
        }

        private void pictureBoxMinusButton_Click(object sender, EventArgs e) {
            if (pictureBoxPhoto.Image == null) {
                return;
            }
            PhotoZoomLevel -= 20;
            ShowPhotoByZoomLevel();
        }

        private void pictureBoxSatellite_Click(object sender, EventArgs e) {
            FormDL5.RequestToTurnOnGPS();

            // The first answer decides whether the final resting place marker ">" is stored; the
            // next two prompts must both be confirmed before GPS recording starts.
            this.strFinalRestingPlaceGPS = "";
            DialogResult result = MessageBox.Show(FormDL5.GetDisplayText(276), FormDL5.GetDisplayText(IniFile.LabelNames.CONFIRM_YESNO), MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (result == DialogResult.Yes) {
                this.strFinalRestingPlaceGPS = ">";
            }

            result = MessageBox.Show(FormDL5.GetDisplayText(179), FormDL5.GetDisplayText(IniFile.LabelNames.GPS_RECORDING), MessageBoxButtons.OKCancel,
                MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.OK) {
                result = MessageBox.Show(FormDL5.GetDisplayText(181), FormDL5.GetDisplayText(IniFile.LabelNames.CONFIRM_YESNO), MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                // On confirmation the status line shows the waiting text and the icon and its
                // button are hidden until the page changes.
                if (result == DialogResult.Yes) {
                    this.labelGPSstatus.Text = FormDL5.GetDisplayText(IniFile.LabelNames.WAITING_FOR_GPS);
                    this.labelGPSstatus.Visible = true;
                    this.bAddGPScoord = true;
                    this.pictureBoxSatellite.Visible = false;
                    this.buttonStartGPS.Visible = false;
                    this.buttonStartGPS.Enabled = false;
                }
            }
            this.buttonStartGPS.Focus();
        }

        private void pictureBoxCamera_Click(object sender, EventArgs e) {
            // The count is raised first so the dialog fills the next photo slot; every path that
            // keeps no photo lowers it again.
            NumPicsInRpt++;
            FormDL5.dlgPhoto.PhotoNumber = NumPicsInRpt;
            FormDL5.dlgPhoto.bEnableCameraButton = true;
            FormDL5.dlgPhoto.ShowDialog();
            if ((FormDL5.StepCode == FormDL5.ActionCode.NEXT) || (FormDL5.StepCode == FormDL5.ActionCode.BACK)) {
                // A photo kept after the dialog needs a confirmation: Yes saves the report, loads
                // the bitmap, adds a page and moves onto it; No deletes the file.
                if (File.Exists(FormDL5.GetPhotoFullPathName(NumPicsInRpt))) {
                    HideAllReportPages();
                    DialogResult result = MessageBox.Show(FormDL5.GetDisplayText(182) + "\n\n" + FormDL5.GetDisplayText(183),
                   FormDL5.GetDisplayText(IniFile.LabelNames.CONFIRM_YESNO), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                    if (result == DialogResult.Yes) {
                        FormDL5.JointReport.WriteToFile();
                        PicImages[NumPicsInRpt - 1] = new Bitmap(FormDL5.GetPhotoFullPathName(NumPicsInRpt));
                        this.NumPages++;
                        this.PageIndex++;
                    } else {
                        this.RemovePhoto();
                    }
                } else {
                    this.NumPicsInRpt--;
                }
            } else {
                this.RemovePhoto();
            }
            // Redisplays the page: the new photo when one was added, otherwise the same last page
            // without the camera screen.
            this.UpdateReportPage();
            this.SetBackOrEndText();
            this.SetNextOrEndText();
        }

        private void RemovePhoto() {
            // Deletes the file of the current photo number and lowers the count, so it must run
            // before the count changes.
            if (File.Exists(FormDL5.GetPhotoFullPathName(NumPicsInRpt))) {
                File.Delete(FormDL5.GetPhotoFullPathName(NumPicsInRpt));
            }
            NumPicsInRpt--;
        }

        private void buttonStartGPS_Click(object sender, EventArgs e) {
            pictureBoxSatellite_Click(sender, e);
        }

        private void buttonStartCamera_Click(object sender, EventArgs e) {
            pictureBoxCamera_Click(sender, e);
        }

        private void FormReport_Activated(object sender, EventArgs e) {
            // Calls SHFullScreen on each activation to hide the start icon.
            SHapi.SHFullScreen(this.Handle, SHapi.SHFS_HIDESTARTICON); // recover the Window Bar after Pressure Profile Window
        }

        protected override void Dispose(bool disposing) {
            // Releases the designer components, which include the soft input panel.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the constructor later moves and resizes most of these controls, and the
        /// 50 ms timer interval sets the delay before a page appears.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReport));
            this.inputPanelReport = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.linkLabelTextPage1 = new System.Windows.Forms.LinkLabel();
            this.linkLabelTextPage2 = new System.Windows.Forms.LinkLabel();
            this.panelFrontEnd = new System.Windows.Forms.Panel();
            this.panelSummary = new System.Windows.Forms.Panel();
            this.textBoxNotes = new System.Windows.Forms.TextBox();
            this.linkLabelTextPage3 = new System.Windows.Forms.LinkLabel();
            this.linkLabelReportTitle = new System.Windows.Forms.LinkLabel();
            this.panelOpenClose = new System.Windows.Forms.Panel();
            this.timerJointReport = new System.Windows.Forms.Timer();
            this.buttonAppendNotes = new System.Windows.Forms.Button();
            this.panelPhoto = new System.Windows.Forms.Panel();
            this.pictureBoxPhoto = new System.Windows.Forms.PictureBox();
            this.labelZoomLevel = new System.Windows.Forms.Label();
            this.pictureBoxPlusButton = new System.Windows.Forms.PictureBox();
            this.pictureBoxMinusButton = new System.Windows.Forms.PictureBox();
            this.pictureBoxSatellite = new System.Windows.Forms.PictureBox();
            this.pictureBoxCamera = new System.Windows.Forms.PictureBox();
            this.labelGPSstatus = new System.Windows.Forms.Label();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemBack = new System.Windows.Forms.MenuItem();
            this.menuItemNextEnd = new System.Windows.Forms.MenuItem();
            this.buttonStartGPS = new System.Windows.Forms.Button();
            this.buttonStartCamera = new System.Windows.Forms.Button();
            this.linkLabelTextPage4 = new System.Windows.Forms.LinkLabel();
            this.labelGoNoGoStatus = new System.Windows.Forms.Label();
            this.panelPhoto.SuspendLayout();
            this.SuspendLayout();
            // 
            // linkLabelTextPage1
            // 
            this.linkLabelTextPage1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.linkLabelTextPage1.ForeColor = System.Drawing.Color.Black;
            this.linkLabelTextPage1.Location = new System.Drawing.Point(4, 31);
            this.linkLabelTextPage1.Name = "linkLabelTextPage1";
            this.linkLabelTextPage1.Size = new System.Drawing.Size(53, 17);
            this.linkLabelTextPage1.TabIndex = 0;
            this.linkLabelTextPage1.Text = "Page 1:";
            // 
            // linkLabelTextPage2
            // 
            this.linkLabelTextPage2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.linkLabelTextPage2.ForeColor = System.Drawing.Color.Black;
            this.linkLabelTextPage2.Location = new System.Drawing.Point(4, 48);
            this.linkLabelTextPage2.Name = "linkLabelTextPage2";
            this.linkLabelTextPage2.Size = new System.Drawing.Size(62, 15);
            this.linkLabelTextPage2.TabIndex = 1;
            this.linkLabelTextPage2.Text = "Page 2:";
            // 
            // panelFrontEnd
            // 
            this.panelFrontEnd.Location = new System.Drawing.Point(189, 53);
            this.panelFrontEnd.Name = "panelFrontEnd";
            this.panelFrontEnd.Size = new System.Drawing.Size(50, 27);
            this.panelFrontEnd.Paint += new System.Windows.Forms.PaintEventHandler(this.panelFrontEnd_Paint);
            // 
            // panelSummary
            // 
            this.panelSummary.Location = new System.Drawing.Point(196, 86);
            this.panelSummary.Name = "panelSummary";
            this.panelSummary.Size = new System.Drawing.Size(43, 27);
            this.panelSummary.Paint += new System.Windows.Forms.PaintEventHandler(this.panelSummary_Paint);
            // 
            // textBoxNotes
            // 
            this.textBoxNotes.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.textBoxNotes.Location = new System.Drawing.Point(130, 73);
            this.textBoxNotes.Multiline = true;
            this.textBoxNotes.Name = "textBoxNotes";
            this.textBoxNotes.ReadOnly = true;
            this.textBoxNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxNotes.Size = new System.Drawing.Size(53, 39);
            this.textBoxNotes.TabIndex = 4;
            this.textBoxNotes.Text = "Notes:";
            // 
            // linkLabelTextPage3
            // 
            this.linkLabelTextPage3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.linkLabelTextPage3.ForeColor = System.Drawing.Color.Black;
            this.linkLabelTextPage3.Location = new System.Drawing.Point(5, 63);
            this.linkLabelTextPage3.Name = "linkLabelTextPage3";
            this.linkLabelTextPage3.Size = new System.Drawing.Size(61, 17);
            this.linkLabelTextPage3.TabIndex = 5;
            this.linkLabelTextPage3.Text = "Page 3:";
            // 
            // linkLabelReportTitle
            // 
            this.linkLabelReportTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.linkLabelReportTitle.ForeColor = System.Drawing.Color.Black;
            this.linkLabelReportTitle.Location = new System.Drawing.Point(0, 0);
            this.linkLabelReportTitle.Name = "linkLabelReportTitle";
            this.linkLabelReportTitle.Size = new System.Drawing.Size(240, 31);
            this.linkLabelReportTitle.TabIndex = 8;
            this.linkLabelReportTitle.Text = "Report Title Line #1\r\nReport Tilte Line #2";
            this.linkLabelReportTitle.Click += new System.EventHandler(this.linkLabelReportTitle_Click);
            // 
            // panelOpenClose
            // 
            this.panelOpenClose.Location = new System.Drawing.Point(81, 54);
            this.panelOpenClose.Name = "panelOpenClose";
            this.panelOpenClose.Size = new System.Drawing.Size(43, 32);
            this.panelOpenClose.Paint += new System.Windows.Forms.PaintEventHandler(this.panelOpenClose_Paint);
            // 
            // timerJointReport
            // 
            this.timerJointReport.Interval = 50;
            this.timerJointReport.Tick += new System.EventHandler(this.timerJointReport_Tick);
            // 
            // buttonAppendNotes
            // 
            this.buttonAppendNotes.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonAppendNotes.Location = new System.Drawing.Point(47, 219);
            this.buttonAppendNotes.Name = "buttonAppendNotes";
            this.buttonAppendNotes.Size = new System.Drawing.Size(147, 20);
            this.buttonAppendNotes.TabIndex = 11;
            this.buttonAppendNotes.Text = "Append Notes...";
            this.buttonAppendNotes.Click += new System.EventHandler(this.buttonAppendNotes_Click);
            // 
            // panelPhoto
            // 
            this.panelPhoto.AutoScroll = true;
            this.panelPhoto.Controls.Add(this.pictureBoxPhoto);
            this.panelPhoto.Location = new System.Drawing.Point(47, 118);
            this.panelPhoto.Name = "panelPhoto";
            this.panelPhoto.Size = new System.Drawing.Size(100, 47);
            // 
            // pictureBoxPhoto
            // 
            this.pictureBoxPhoto.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxPhoto.Name = "pictureBoxPhoto";
            this.pictureBoxPhoto.Size = new System.Drawing.Size(90, 40);
            // 
            // labelZoomLevel
            // 
            this.labelZoomLevel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelZoomLevel.Location = new System.Drawing.Point(99, 200);
            this.labelZoomLevel.Name = "labelZoomLevel";
            this.labelZoomLevel.Size = new System.Drawing.Size(40, 20);
            this.labelZoomLevel.Text = "1.0x";
            this.labelZoomLevel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBoxPlusButton
            // 
            this.pictureBoxPlusButton.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPlusButton.Image")));
            this.pictureBoxPlusButton.Location = new System.Drawing.Point(145, 188);
            this.pictureBoxPlusButton.Name = "pictureBoxPlusButton";
            this.pictureBoxPlusButton.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxPlusButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxPlusButton.Click += new System.EventHandler(this.pictureBoxPlusButton_Click);
            // 
            // pictureBoxMinusButton
            // 
            this.pictureBoxMinusButton.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxMinusButton.Image")));
            this.pictureBoxMinusButton.Location = new System.Drawing.Point(61, 188);
            this.pictureBoxMinusButton.Name = "pictureBoxMinusButton";
            this.pictureBoxMinusButton.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxMinusButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxMinusButton.Click += new System.EventHandler(this.pictureBoxMinusButton_Click);
            // 
            // pictureBoxSatellite
            // 
            this.pictureBoxSatellite.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxSatellite.Image")));
            this.pictureBoxSatellite.Location = new System.Drawing.Point(189, 133);
            this.pictureBoxSatellite.Name = "pictureBoxSatellite";
            this.pictureBoxSatellite.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxSatellite.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxSatellite.Click += new System.EventHandler(this.pictureBoxSatellite_Click);
            // 
            // pictureBoxCamera
            // 
            this.pictureBoxCamera.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxCamera.Image")));
            this.pictureBoxCamera.Location = new System.Drawing.Point(196, 188);
            this.pictureBoxCamera.Name = "pictureBoxCamera";
            this.pictureBoxCamera.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxCamera.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxCamera.Click += new System.EventHandler(this.pictureBoxCamera_Click);
            // 
            // labelGPSstatus
            // 
            this.labelGPSstatus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelGPSstatus.Location = new System.Drawing.Point(4, 225);
            this.labelGPSstatus.Name = "labelGPSstatus";
            this.labelGPSstatus.Size = new System.Drawing.Size(233, 20);
            this.labelGPSstatus.Text = "Waiting for GPS...";
            this.labelGPSstatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItemBack);
            this.mainMenu1.MenuItems.Add(this.menuItemNextEnd);
            // 
            // menuItemBack
            // 
            this.menuItemBack.Text = "<< Back";
            this.menuItemBack.Click += new System.EventHandler(this.menuItemBack_Click);
            // 
            // menuItemNextEnd
            // 
            this.menuItemNextEnd.Text = "Next >>";
            this.menuItemNextEnd.Click += new System.EventHandler(this.menuItemNextEnd_Click);
            // 
            // buttonStartGPS
            // 
            this.buttonStartGPS.Location = new System.Drawing.Point(170, 133);
            this.buttonStartGPS.Name = "buttonStartGPS";
            this.buttonStartGPS.Size = new System.Drawing.Size(13, 25);
            this.buttonStartGPS.TabIndex = 15;
            this.buttonStartGPS.Click += new System.EventHandler(this.buttonStartGPS_Click);
            // 
            // buttonStartCamera
            // 
            this.buttonStartCamera.Location = new System.Drawing.Point(189, 188);
            this.buttonStartCamera.Name = "buttonStartCamera";
            this.buttonStartCamera.Size = new System.Drawing.Size(10, 10);
            this.buttonStartCamera.TabIndex = 16;
            this.buttonStartCamera.Click += new System.EventHandler(this.buttonStartCamera_Click);
            // 
            // linkLabelTextPage4
            // 
            this.linkLabelTextPage4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.linkLabelTextPage4.ForeColor = System.Drawing.Color.Black;
            this.linkLabelTextPage4.Location = new System.Drawing.Point(5, 80);
            this.linkLabelTextPage4.Name = "linkLabelTextPage4";
            this.linkLabelTextPage4.Size = new System.Drawing.Size(61, 17);
            this.linkLabelTextPage4.TabIndex = 27;
            this.linkLabelTextPage4.Text = "Page 4:";
            // 
            // labelGoNoGoStatus
            // 
            this.labelGoNoGoStatus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelGoNoGoStatus.ForeColor = System.Drawing.Color.Red;
            this.labelGoNoGoStatus.Location = new System.Drawing.Point(5, 249);
            this.labelGoNoGoStatus.Name = "labelGoNoGoStatus";
            this.labelGoNoGoStatus.Size = new System.Drawing.Size(232, 18);
            this.labelGoNoGoStatus.Text = "Go-No-Go Status";
            // 
            // FormReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.labelGoNoGoStatus);
            this.Controls.Add(this.buttonStartCamera);
            this.Controls.Add(this.buttonStartGPS);
            this.Controls.Add(this.labelGPSstatus);
            this.Controls.Add(this.pictureBoxCamera);
            this.Controls.Add(this.pictureBoxSatellite);
            this.Controls.Add(this.pictureBoxPlusButton);
            this.Controls.Add(this.pictureBoxMinusButton);
            this.Controls.Add(this.labelZoomLevel);
            this.Controls.Add(this.panelPhoto);
            this.Controls.Add(this.buttonAppendNotes);
            this.Controls.Add(this.panelOpenClose);
            this.Controls.Add(this.linkLabelReportTitle);
            this.Controls.Add(this.linkLabelTextPage3);
            this.Controls.Add(this.textBoxNotes);
            this.Controls.Add(this.panelSummary);
            this.Controls.Add(this.panelFrontEnd);
            this.Controls.Add(this.linkLabelTextPage2);
            this.Controls.Add(this.linkLabelTextPage1);
            this.Controls.Add(this.linkLabelTextPage4);
            this.Menu = this.mainMenu1;
            this.Name = "FormReport";
            this.Text = "Joint Report";
            this.Load += new System.EventHandler(this.FormReport_Load);
            this.Activated += new System.EventHandler(this.FormReport_Activated);
            this.panelPhoto.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
