/*
 * Runs the logging screen for a fusion joint: it shows the recommended pressure and time for each
 * cycle and updates the elapsed time, joint stopwatch and data-point count whenever MonitorData is
 * called. Logging ends when time or points run out, when the user picks Stop and then Yes, or when
 * the device resumes from suspend. Load builds the cycle table and starts a worker thread that
 * waits on a Windows CE power-notification message queue. Stopping closes the log file and then
 * tears down that thread before the form closes. Reset SW restarts the stopwatch and moves demo
 * pressures and manual cycle numbers to the next stage.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Runtime.InteropServices;
using System.Threading;



namespace DL5m
{
	///-------------------------------------------------------
	/// <summary> Logging Progress Screen </summary>
	/// ------------------------------------------------------
	public class FormLogging : System.Windows.Forms.Form
	{
		private Microsoft.WindowsCE.Forms.InputPanel inputPanelLogging;
		private System.Windows.Forms.Label labelStopWatch;
        private System.Windows.Forms.Label labelPressureUnit;
        private System.Windows.Forms.Label labelTimes;
		private System.Windows.Forms.Label labelPressures;
		private System.Windows.Forms.Label labelCycleNames;
		public System.Windows.Forms.Label labelPressureGauge;
		private System.Windows.Forms.Label labelElapsed;
        private System.Windows.Forms.Label labelOpenCloseTime;
        private System.Windows.Forms.Label labelOpenClose;
		private System.Windows.Forms.LinkLabel linkLabelNumDataPts;
		public System.Windows.Forms.Label labelGPSstatus;
		public System.Windows.Forms.Label labelEventLog;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItemResetSW;
		private System.Windows.Forms.MenuItem menuItemStop;
		private System.Windows.Forms.MenuItem menuItemYes;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// 20 * 60 * 60 * 1000 = 72,000,000 ms.
		/// </summary>
		private static int MaxLogTimeMS = 20 * 60 * 60 * 1000;  // 20 hours
		/// <summary>
		/// Allows one point per 100 ms over the full log time, so 72,000,000 / 100 = 720,000
		/// points.
		/// </summary>
		int MaxNumDataPoints = MaxLogTimeMS / 100;
        /// <summary>
        /// The first MonitorData call after Load only sets this flag and updates nothing.
        /// </summary>
        bool bLoggedFirstPoint;
        /// <summary>
        /// Static and public, so other code can read the force for the current manual cycle; it is
        /// always the midpoint of that cycle's min/max range.
        /// </summary>
        public static int ManualCycleForceLBF = 0;



        /// <summary>
        /// True only between the end of Load and StopLogging; while true, the input panel is kept
        /// disabled.
        /// </summary>
        public bool bFormLoaded;
		FusionCalc fusionCalc = new FusionCalc();
		AppRegistry appRegistry = new AppRegistry();

		/// <summary>
		/// Next demo stage for CheckDemoModePressure: 0 bead, 1 soak, 2 fuse or cool, 3 cool.
		/// </summary>
		int DemoPressureInx;
		string strTimeElapsed;
		DateTime startCheckTime = new DateTime();
		/// <summary>
		/// Return value of WaitForSingleObject when the handle is signaled.
		/// </summary>
		const int WAIT_OBJECT_0 = 0;
		/// <summary>
		/// Function code passed to EventModify to signal the quit event.
		/// </summary>
		const Int32 EVENT_SET = 3;
		private System.Windows.Forms.Label labelManualCycleNumber;
		/// <summary>
		/// One-based manual cycle number shown in labelManualCycleNumber; it counts up to 4, or to
		/// 5 when a cool pressure is set.
		/// </summary>
		int CycleInx = 1;
		bool bIsManualMachine = false;

		public FormLogging()
		{
			// Open/Close grabbing 
			bLoggedFirstPoint = false;
			bFormLoaded = false;


			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.inputPanelLogging = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
			this.labelStopWatch = new System.Windows.Forms.Label();
			this.labelPressureUnit = new System.Windows.Forms.Label();
			this.labelTimes = new System.Windows.Forms.Label();
			this.labelPressures = new System.Windows.Forms.Label();
			this.labelCycleNames = new System.Windows.Forms.Label();
			this.labelPressureGauge = new System.Windows.Forms.Label();
			this.labelElapsed = new System.Windows.Forms.Label();
			this.labelEventLog = new System.Windows.Forms.Label();
			this.labelOpenCloseTime = new System.Windows.Forms.Label();
			this.labelOpenClose = new System.Windows.Forms.Label();
			this.linkLabelNumDataPts = new System.Windows.Forms.LinkLabel();
			this.labelGPSstatus = new System.Windows.Forms.Label();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItemResetSW = new System.Windows.Forms.MenuItem();
			this.menuItemStop = new System.Windows.Forms.MenuItem();
			this.menuItemYes = new System.Windows.Forms.MenuItem();
			this.labelManualCycleNumber = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// inputPanelLogging
			// 
			this.inputPanelLogging.EnabledChanged += new System.EventHandler(this.inputPanelLogging_EnabledChanged);
			// 
			// labelStopWatch
			// 
			this.labelStopWatch.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
			this.labelStopWatch.Location = new System.Drawing.Point(-1, 240);
			this.labelStopWatch.Name = "labelStopWatch";
			this.labelStopWatch.Size = new System.Drawing.Size(125, 29);    // Mono draws no line taller than its Label; its stand-in for Tahoma is wider
			this.labelStopWatch.Text = "00:00:00";
			// 
			// labelPressureUnit
			// 
			this.labelPressureUnit.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.labelPressureUnit.Location = new System.Drawing.Point(99, 80);
			this.labelPressureUnit.Name = "labelPressureUnit";
			this.labelPressureUnit.Size = new System.Drawing.Size(71, 20);
			this.labelPressureUnit.Text = "kg/cm²";
			this.labelPressureUnit.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelTimes
			// 
			this.labelTimes.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.labelTimes.Location = new System.Drawing.Point(170, 103);
			this.labelTimes.Name = "labelTimes";
			this.labelTimes.Size = new System.Drawing.Size(70, 78);
			this.labelTimes.Text = "0:00:00\r\n0:00:00\r\n0:00:00\r\n0:00:00";
			this.labelTimes.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelPressures
			// 
			this.labelPressures.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.labelPressures.Location = new System.Drawing.Point(113, 103);
			this.labelPressures.Name = "labelPressures";
			this.labelPressures.Size = new System.Drawing.Size(57, 78);
			this.labelPressures.Text = "530.0\r\n30.0\r\n530.0\r\n530.0";
			this.labelPressures.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelCycleNames
			// 
			this.labelCycleNames.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.labelCycleNames.Location = new System.Drawing.Point(-13, 103);
			this.labelCycleNames.Name = "labelCycleNames";
			this.labelCycleNames.Size = new System.Drawing.Size(130, 78);
			this.labelCycleNames.Text = "Bead:\r\nSoak:\r\nFuse:\r\nCool:";
			this.labelCycleNames.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelPressureGauge
			// 
			this.labelPressureGauge.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Bold);
			this.labelPressureGauge.Location = new System.Drawing.Point(3, 45);
			this.labelPressureGauge.Name = "labelPressureGauge";
			this.labelPressureGauge.Size = new System.Drawing.Size(167, 34);    // Mono draws no line taller than its Label
			this.labelPressureGauge.Text = "999.9";
			this.labelPressureGauge.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelElapsed
			// 
			this.labelElapsed.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.labelElapsed.Location = new System.Drawing.Point(0, 21);
			this.labelElapsed.Name = "labelElapsed";
			this.labelElapsed.Size = new System.Drawing.Size(240, 21);
			this.labelElapsed.Text = "Elapsed 0:00:00";
			this.labelElapsed.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelEventLog
			// 
			this.labelEventLog.Location = new System.Drawing.Point(0, 221);
			this.labelEventLog.Name = "labelEventLog";
			this.labelEventLog.Size = new System.Drawing.Size(101, 21);
			this.labelEventLog.Text = "Latest Event Log";
			// 
			// labelOpenCloseTime
			// 
			this.labelOpenCloseTime.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.labelOpenCloseTime.Location = new System.Drawing.Point(170, 184);
			this.labelOpenCloseTime.Name = "labelOpenCloseTime";
			this.labelOpenCloseTime.Size = new System.Drawing.Size(70, 20);
			this.labelOpenCloseTime.Text = "0:00:00";
			this.labelOpenCloseTime.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelOpenClose
			// 
			this.labelOpenClose.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.labelOpenClose.Location = new System.Drawing.Point(3, 184);
			this.labelOpenClose.Name = "labelOpenClose";
			this.labelOpenClose.Size = new System.Drawing.Size(164, 20);
			this.labelOpenClose.Text = "Open/Close:";
			this.labelOpenClose.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// linkLabelNumDataPts
			// 
			this.linkLabelNumDataPts.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.linkLabelNumDataPts.ForeColor = System.Drawing.Color.Black;
			this.linkLabelNumDataPts.Location = new System.Drawing.Point(-1, 0);
			this.linkLabelNumDataPts.Name = "linkLabelNumDataPts";
			this.linkLabelNumDataPts.Size = new System.Drawing.Size(241, 18);
			this.linkLabelNumDataPts.TabIndex = 11;
			this.linkLabelNumDataPts.Text = "9999 data points";
			this.linkLabelNumDataPts.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.linkLabelNumDataPts.Click += new System.EventHandler(this.linkLabelNumDataPts_Click);
			// 
			// labelGPSstatus
			// 
			this.labelGPSstatus.Location = new System.Drawing.Point(138, 234);
			this.labelGPSstatus.Name = "labelGPSstatus";
			this.labelGPSstatus.Size = new System.Drawing.Size(100, 31);
			this.labelGPSstatus.Text = "Waiting for GPS...";
			this.labelGPSstatus.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItemResetSW);
			this.mainMenu1.MenuItems.Add(this.menuItemStop);
			// 
			// menuItemResetSW
			// 
			this.menuItemResetSW.Text = "Reset SW";
			this.menuItemResetSW.Click += new System.EventHandler(this.menuItemResetSW_Click);
			// 
			// menuItemStop
			// 
			this.menuItemStop.MenuItems.Add(this.menuItemYes);
			this.menuItemStop.Text = "Stop";
			// 
			// menuItemYes
			// 
			this.menuItemYes.Text = "Yes";
			this.menuItemYes.Click += new System.EventHandler(this.menuItemYes_Click);
			// 
			// labelManualCycleNumber
			// 
			this.labelManualCycleNumber.BackColor = System.Drawing.Color.Navy;
			this.labelManualCycleNumber.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.labelManualCycleNumber.ForeColor = System.Drawing.Color.White;
			this.labelManualCycleNumber.Location = new System.Drawing.Point(0, 217);
			this.labelManualCycleNumber.Name = "labelManualCycleNumber";
			this.labelManualCycleNumber.Size = new System.Drawing.Size(31, 21);
			this.labelManualCycleNumber.Text = "(1)";
			this.labelManualCycleNumber.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// FormLogging
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.labelStopWatch);
			this.Controls.Add(this.labelManualCycleNumber);
			this.Controls.Add(this.labelGPSstatus);
			this.Controls.Add(this.labelCycleNames);
			this.Controls.Add(this.linkLabelNumDataPts);
			this.Controls.Add(this.labelOpenCloseTime);
			this.Controls.Add(this.labelOpenClose);
			this.Controls.Add(this.labelEventLog);
			this.Controls.Add(this.labelElapsed);
			this.Controls.Add(this.labelPressureGauge);
			this.Controls.Add(this.labelPressureUnit);
			this.Controls.Add(this.labelTimes);
			this.Controls.Add(this.labelPressures);
			this.Menu = this.mainMenu1;
			this.Name = "FormLogging";
			this.Text = "Logging...";
			this.Load += new System.EventHandler(this.FormLogging_Load);
			this.Activated += new System.EventHandler(this.FormLogging_Activated);
			this.ResumeLayout(false);

		}
		#endregion

		///-----------------------------------------------------------------
		/// <summary> Setup the text </summary>
		/// ----------------------------------------------------------------
		private void SetupFormSettingText()
		{
			// Every label text is looked up by index, so switching the language only requires
			// calling this method again.
			this.Text = FormDL5.GetDisplayText(59);
			string strFuseText, strCoolText;


			// Both start with the shared text; they get separate fuse and cool names only when
			// both pressures are present.
			strFuseText = strCoolText = FormDL5.GetDisplayText(165) + (bIsManualMachine ? "(4)" : "");
			if ((FormDL5.appRegistry.RecFusepressure != "-----") &&
				(FormDL5.appRegistry.RecCoolpressure != "-----"))
			{
				strFuseText = FormDL5.GetDisplayText(42) + (bIsManualMachine ? "(4)" : "");
				strCoolText = FormDL5.GetDisplayText(43) + (bIsManualMachine ? "(5)" : "");
			}

			// Each row here must match a row in labelPressures and labelTimes built in Load. A
			// "-----" pressure removes its row from all three, ASTM/TR33 adds a row after soak,
			// and PEXPIPE adds a final row. The (1)-(5) suffixes match the manual cycle indicator.
			labelCycleNames.Text = FormDL5.GetDisplayText(162) + (bIsManualMachine ? "(1)" : "") + "\n" +
									FormDL5.GetDisplayText(163)+ (bIsManualMachine ? "(2)" : "") + "\n" +
				 (FormDL5.IsASTMorTR33() ? (FormDL5.GetDisplayText(164) + "\n"): "") +
		         (FormDL5.appRegistry.RecFusepressure == "-----" ? "" : strFuseText + "\n") +
                 (FormDL5.appRegistry.RecCoolpressure == "-----" ? "" : strCoolText + "\n") +
			     (FormDL5.appRegistry.FusionTypeSpecCode==BaseFusionType.PEXPIPE? FormDL5.GetDisplayText(164) + "\n" :"");

			menuItemResetSW.Text = FormDL5.GetDisplayText(61);
			menuItemStop.Text = FormDL5.GetDisplayText(62);
			menuItemYes.Text = FormDL5.GetDisplayText(63);
			labelOpenClose.Text = FormDL5.GetDisplayText(75) + (bIsManualMachine ? "(3)" : "");

            // Exact string match on the language name; Spanish text gets the smaller font and a
            // shifted label.
            if (FormDL5.strDisplayLanguage == "Español")
            {
                labelCycleNames.Left = 8;
                labelCycleNames.Font = FormDL5.fontSmallPrepAndLog;
                labelPressures.Font = FormDL5.fontSmallPrepAndLog;
                labelTimes.Font = FormDL5.fontSmallPrepAndLog;
            }
            else
            {
                labelCycleNames.Left = -8;
                labelCycleNames.Font = FormDL5.fontBigPrepAndLog;
                labelPressures.Font = FormDL5.fontBigPrepAndLog;
                labelTimes.Font = FormDL5.fontBigPrepAndLog;
            }

            // display GPS status
            if ( !FormDL5.bGPSdataSaved )
			{				
				// The label is only reset when no GPS data is saved yet; otherwise its current
				// text is kept.
				labelGPSstatus.Text = FormDL5.GetDisplayText(170);  // "Waiting for GPS..."
			}
		}

		///-----------------------------------------------------------------
		/// <summary> Monitor the data points and estimated logging time </summary>
		/// ----------------------------------------------------------------
		public void MonitorData()
		{

			// The first call is skipped so the first recorded pulse does not count toward the
			// display.
			if (!bLoggedFirstPoint)
			{
				// skip the first recorded limitation pulse
				bLoggedFirstPoint = true;
			}
			else if ((FormDL5.ElapsedTimeMilliseconds < MaxLogTimeMS) &&
			   (FormDL5.NumDataPoints < MaxNumDataPoints) )
			{
				// Both limits are checked before updating; reaching either one stops logging on
				// this call.
				TimeSpan timespanElapsed = TimeSpan.FromSeconds(FormDL5.ElapsedTimeMilliseconds/1000);
				strTimeElapsed = timespanElapsed.ToString();
				labelElapsed.Text = FormDL5.GetDisplayText(60) + strTimeElapsed;

				TimeSpan stopWatchSpanElapsed = TimeSpan.FromSeconds(FormDL5.StopWatchMilliseconds / 1000);
				// Stop watch area is used to display the joint time
				labelStopWatch.Text = stopWatchSpanElapsed.ToString();

			} else
			{
				// Time expired
				StopLogging();
				// Return so the point count is not written to a form that has just closed.
				return;
			}

			// Appends the localized "data points" suffix to the running count.
			linkLabelNumDataPts.Text = FormDL5.NumDataPoints.ToString() + FormDL5.GetDisplayText(64);

		}

		///-------------------------------------------------------
		/// <summary> Stop the logging process </summary>
		/// <retruns> none </retruns>
		/// ------------------------------------------------------
		private void StopLogging()
		{
			// Save the data to where it should be
			lock (FormDL5.JointReport)	// the serial port's thread logs until the form closes
			{
				// Holding the JointReport lock keeps the serial-port thread from writing to the
				// report while the file is closed.
				FormDL5.StopLoggingToFile();
			}

			// cancel the on-time job
			bFormLoaded = false;
			// bFormLoaded is cleared first so the input-panel handler stops forcing the panel off;
			// the power thread is then stopped before Close.
			StopPowerMonitor();
			inputPanelLogging.Enabled = false;
			// Tells the caller to move to the next step once this form closes.
			FormDL5.StepCode = FormDL5.ActionCode.NEXT;
			Close();
		}
		
		///------------------------------------------------
		/// <summary> Stop signal received from the user </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		///------------------------------------------------
		private void menuItemYes_Click(object sender, System.EventArgs e)
		{
			// Process the standard operation - save the data and exit
			StopLogging();
		}

		// Update cycle indicator which cycle they should stop
		private void UpdateCycleIndicator()
		{
			// Shows the cycle as "(n)", matching the suffixes in the cycle names.
			labelManualCycleNumber.Text = "(" + CycleInx.ToString() + ")";
		}

		///-------------------------------------------------------
		/// <summary> Form launches the first time </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// ------------------------------------------------------		
		private void FormLogging_Load(object sender, System.EventArgs e)
		{


			// Manual machines have no pressure gauge to show, so the cycle number is shown in its
			// place.
			bIsManualMachine=FormMachine.IsManualMachine(FormDL5.appRegistry.MachineModel);
			labelPressureGauge.Visible = !(bIsManualMachine);
			labelManualCycleNumber.Visible = bIsManualMachine;



			// IMCIMC - manual entry, setup the first cycle as a bead
			CycleInx = 1;
			UpdateCycleIndicator();

			// Start at the bead midpoint, e.g. max 60 and min 40 gives 50.
			ManualCycleForceLBF = (FormDL5.appRegistry.MaxBeadPressurePSI+ FormDL5.appRegistry.MinBeadPressurePSI)/2;
			

			// Open/Close grabbing 
			bLoggedFirstPoint = false;

			labelPressureUnit.Text = FormDL5.appRegistry.PressureUnitText;

            // On manual machines the unit is a force unit, which overrides the pressure unit set
            // just above.
            if (FormMachine.IsManualMachine(FormDL5.appRegistry.MachineModel))
            {
                labelPressureUnit.Text = FormGetDrag.GetManualForceUnitText(FormDL5.appRegistry.PressureUnitInx);
            }

			SetupFormSettingText();

			// Keeps the link label from drawing a focus box.
			linkLabelNumDataPts.TabStop = false;   // disabled the focus boundary
			DemoPressureInx = 0;


            //Hide the time column if necessary for TI and ERIKS types
            if ((FormDL5.appRegistry.FusionTypeSpecCode == BaseFusionType.HDPE_ASTM_TI) 
                || (FormDL5.appRegistry.FusionTypeSpecCode == BaseFusionType.PVDF)
                || (FormDL5.appRegistry.FusionTypeSpecCode == BaseFusionType.HDPE_IF_ERIKS)
                || (FormDL5.appRegistry.FusionTypeSpecCode == BaseFusionType.HDPE_EF_ERIKS)
                )
            {
                // These fusion types show no time column, so the open/close row is hidden as well.
                labelTimes.Visible = false;
                labelOpenClose.Visible = false;
                labelOpenCloseTime.Visible = false;

            }
            else
            {
                // Open or Close countdown time
                labelTimes.Visible = true;
                labelOpenClose.Visible = true;
                labelOpenCloseTime.Visible = true;
            }

			// List pressure and time
			labelPressures.Text = FormDL5.appRegistry.RecBeadpressure + "\n" +
								  FormDL5.appRegistry.RecSoakpressure + "\n" +
				(FormDL5.IsASTMorTR33() ? "\n" : "") +
				(FormDL5.appRegistry.RecFusepressure == "-----" ? "" : FormDL5.appRegistry.RecFusepressure +"\n") +
                (FormDL5.appRegistry.RecCoolpressure == "-----" ? "" : FormDL5.appRegistry.RecCoolpressure +"\n")+
								  (FormDL5.appRegistry.FusionTypeSpecCode==BaseFusionType.PEXPIPE? " " :"" );

            // The bead row of labelTimes is blank for ASTM/TR33, where the bead time moves to the
            // extra row that labelPressures leaves blank. For PEXPIPE the bead row shows "1.0mm"
            // and the bead time goes to the final row that labelPressures fills with a space.
            string beadTimeString = FormDL5.appRegistry.RecBeadTime;
            if (FormDL5.IsASTMorTR33())
            {
                beadTimeString = "";  // IFIF - Bead time should be empty
            }
            else if (FormDL5.appRegistry.FusionTypeSpecCode == BaseFusionType.PEXPIPE)
			{
                // Wrinkle Bend (PEX Pipe)  pipe size is printed instead of a time
                beadTimeString = "1.0mm";  // this is a workaround to print the pipe size
			}
			labelTimes.Text	 =	beadTimeString + "\n" +
								FormDL5.appRegistry.RecSoakTime + "\n" +
				(FormDL5.IsASTMorTR33() ? FormDL5.appRegistry.RecBeadTime + "\n" : "") +
				(FormDL5.appRegistry.RecFusepressure == "-----" ? "" : FormDL5.appRegistry.RecFuseTime + "\n") +
                (FormDL5.appRegistry.RecCoolpressure == "-----" ? "" : FormDL5.appRegistry.RecCoolTime + "\n") +
								(FormDL5.appRegistry.FusionTypeSpecCode==BaseFusionType.PEXPIPE? FormDL5.appRegistry.RecBeadTime :"");

			labelOpenCloseTime.Text = FormDL5.appRegistry.RecOpenCloseTime;

			// The result is not checked; if the queue API is missing, a message is shown and
			// logging goes on without resume detection.
			StartPowerMonitor();

			FormDL5.strDiagnosticLog = "Started at " + FormDL5.JointReport.strDateAndTime + "\r\n";
			// DateTime.Parse throws if the report's date string is not parseable.
			startCheckTime = DateTime.Parse(FormDL5.JointReport.strDateAndTime);


			// The counters are zeroed here so MonitorData starts from a fresh joint.
			FormDL5.ElapsedTimeMilliseconds = 0;

			FormDL5.ResetStopWatch();

			FormDL5.NumDataPoints = 0;

			// Called with index 0, this sets the demo to bead pressure; each later Reset SW
			// advances one stage.
			CheckDemoModePressure();

			labelEventLog.Text = "";

			strTimeElapsed = "";
			// Set last so the input-panel handler only acts once setup is complete.
			bFormLoaded = true;

		}  // method: FormLogging_Load() 

		///------------------------------------------------
		/// <summary> Check the demo mode for showing different pressures </summary>
		///------------------------------------------------
		private void CheckDemoModePressure()
		{

			if (FormDL5.bDemoMode)
			{
				// DemoIncr is 11% of the step to the new target, e.g. bead 120 and soak 20 gives
				// (20 - 120) * 11 / 100 = -11 per step.
				switch (DemoPressureInx)
				{
					case 0:
						FormDL5.demoPressurePSI = FormDL5.DemoBeadPSI;
						FormDL5.CurrentPressureInPSI = (short)FormDL5.DemoBeadPSI;
						FormDL5.DemoIncr = 0;
						DemoPressureInx++;
						break;

					case 1:
						FormDL5.demoPressurePSI = FormDL5.DemoSoakPSI;
						FormDL5.DemoIncr = ((FormDL5.DemoSoakPSI - FormDL5.DemoBeadPSI) * 11)/100;
						DemoPressureInx++;
						break;

					case 2:
						// A zero fuse pressure means no fuse stage, so stage 2 goes straight to
						// cool, ramping from soak.
						if (FormDL5.DemoFusePSI > 0)
						{
							FormDL5.demoPressurePSI = FormDL5.DemoFusePSI;
							FormDL5.DemoIncr = ((FormDL5.DemoFusePSI - FormDL5.DemoSoakPSI) * 11)/100;
						}
						else
						{
							FormDL5.demoPressurePSI = FormDL5.DemoCoolPSI;
							FormDL5.DemoIncr = ((FormDL5.DemoCoolPSI - FormDL5.DemoSoakPSI) * 11)/100;
						}
						DemoPressureInx++;
						break;

					case 3:
						if (FormDL5.DemoCoolPSI > 0)
						{
							FormDL5.demoPressurePSI = FormDL5.DemoCoolPSI;
                            // The ramp starts from fuse if there is one, otherwise from soak.
                            if (FormDL5.DemoFusePSI > 0)
                            {
                                FormDL5.DemoIncr = ((FormDL5.DemoCoolPSI - FormDL5.DemoFusePSI) * 11) / 100;
                            }
                            else
                            {
                                FormDL5.DemoIncr = ((FormDL5.DemoCoolPSI - FormDL5.DemoSoakPSI) * 11) / 100;
                            }

							// After cool the cycle wraps to bead.
							DemoPressureInx = 0;
						}
						else
						{
							// With no cool stage, bead is set here and the index jumps to 1, so
							// the next reset goes to soak. DemoIncr keeps its previous value.
							FormDL5.demoPressurePSI = FormDL5.DemoBeadPSI;
							DemoPressureInx = 1;
						}
						break;
				} // switch

			}  // if Demo Mode

		}  // method: CheckDemoModePressure()

		/// <summary>
		/// Runs on every Reset SW, manual machine or not; it advances the cycle and sets
		/// ManualCycleForceLBF to that cycle's midpoint.
		/// </summary>
		private void ProcessManualCycle()
		{
			int TotalCycles = 4;	// assume no cool cycle

			if( FormDL5.appRegistry.RecCoolpressure != "-----")
			{
				TotalCycles++;
			}
			// At the last cycle the index stays put, and the switch sets the same force again.
			if( CycleInx < TotalCycles)
			{
				CycleInx++;
			}

			switch( CycleInx )
			{
				case 2:
					ManualCycleForceLBF = (FormDL5.appRegistry.MaxSoakPressurePSI + FormDL5.appRegistry.MinSoakPressurePSI)/2;
					break;

				case 3:
					// Cycle 3 takes the midpoint of min bead and max soak, e.g. 40 and 20 gives
					// 30.
					ManualCycleForceLBF = (FormDL5.appRegistry.MinBeadPressurePSI + FormDL5.appRegistry.MaxSoakPressurePSI)/2;
					break;					

				case 4:
					ManualCycleForceLBF = (FormDL5.appRegistry.MaxFusePressurePSI + FormDL5.appRegistry.MinFusePressurePSI)/2;
					break;					

				case 5:
					ManualCycleForceLBF = (FormDL5.appRegistry.MaxCoolPressurePSI + FormDL5.appRegistry.MinCoolPressurePSI)/2;
					break;
			}

			UpdateCycleIndicator();

		}

		///--------------------------------------------------
		/// <summary> Reset software </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		///--------------------------------------------------
		private void menuItemResetSW_Click(object sender, System.EventArgs e)
		{
			// The stopwatch restarts first, then the demo and manual stages move forward.
			FormDL5.ResetStopWatch();
			// Setup the next demo mode pressure
			CheckDemoModePressure();
			// Check for manual cycle
			ProcessManualCycle();
		}

		 
		///-------------------------------------------------
		/// <summary> Toggle the displayed language </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		///-------------------------------------------------
		private void linkLabelNumDataPts_Click(object sender, System.EventArgs e)
		{
			// Tapping the data-point count switches the language; the count text is redone on the
			// next MonitorData call.
			FormDL5.ToggleDisplayLanguage();
			SetupFormSettingText();

		}  // method: linkLabelNumDataPts_Click

		
		///----------------------------------
		/// <summary> Keep the input panel hidden while logging </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void inputPanelLogging_EnabledChanged(object sender, System.EventArgs e)
		{
			// While logging, any attempt to enable the input panel is undone at once.
			if(bFormLoaded)
			{
				inputPanelLogging.Enabled = false;

			}
		
		} // method: inputPanelLogging_EnabledChanged

			/// <summary>
			/// Guards the teardown, since StopLogging can be reached from the menu, from time
			/// expiry and from a power resume.
			/// </summary>
			bool bNotificationStopped = false;
		private void StopPowerMonitor()
		{
			if(!bNotificationStopped)
			{
				CloseQandStopPowerNotification();
			}
		}

		/// <summary>
		/// Creates the unsignaled manual-reset quit event and the write side of the named queue,
		/// starts the reader thread, and then asks the OS to post PBT_RESUME notifications to the
		/// queue.
		/// </summary>
		private bool StartPowerMonitor()
		{
			bNotificationStopped = false;
			m_hEvtQuit = CreateEvent(0, true, false, null);
			m_th = new Thread(new ThreadStart(WaitThreadProc));
			
			try
			{
				// Default options leave bReadAccess at 0, so this handle is the write side that
				// the OS posts to.
				m_hQueue = CreateMsgQueue("PowerEventWaitQueue", new MSGQUEUEOPTIONS());
			}
			catch(System.MissingMethodException )
			{
				MessageBox.Show("This application uses API not available on current platform. Supported platforms are Windows CE.NET 4.1 devices, such as Windows Mobile 2003", "Error");
				// The thread has been created but not started, and no notification was requested.
				return false;
			}
			
			m_th.Start();

			hNotif = RequestPowerNotifications(m_hQueue, PowerEventType.PBT_RESUME);
			return true;
		}

		/// <summary>
		/// Each step has its own try so that a failure does not skip the ones after it. The order
		/// is: stop notifications, signal the quit event, wait up to 1 s for the thread, then close
		/// the write queue.
		/// </summary>
		private void CloseQandStopPowerNotification()
		{
			bNotificationStopped = true;
			try
			{
				hNotif = StopPowerNotifications(hNotif);
			}
			catch
			{
				MessageBox.Show("Error calling StopPowerNotifications(m_hQueue) in CloseQandStopPowerNotification()");
			}

			try
			{
				EventModify(m_hEvtQuit, EVENT_SET);
			}
			catch
			{
				MessageBox.Show("Error calling EventModify(m_hEvtQuit, EVENT_SET) in CloseQandStopPowerNotification()");
			}

			try
			{
				// Bounded at 1000 ms so the UI thread does not wait longer than that.
				m_th.Join(1000);	// the thread sees the quit event and closes its handles
			}
			catch
			{
				MessageBox.Show("Error in m_th.Join() in CloseQandStopPowerNotification()");
			}

			try
			{
				CloseMsgQueue(m_hQueue);
			}
			catch
			{
				MessageBox.Show("Error calling CloseHanlde(m_hQueue) in CloseQandStopPowerNotification()");
			}

		}

		/// <summary>
		/// Runs on the UI thread through Invoke; it records the resume in the diagnostic log and
		/// ends logging.
		/// </summary>
		private void PowerResumeDetected(object sender, System.EventArgs e)
		{
			FormDL5.strDiagnosticLog += "Power Resume Detected\r\n";
			StopLogging();
		}

		private void WaitThreadProc()
		{
			MSGQUEUEOPTIONS MsgQOptions = new MSGQUEUEOPTIONS();
			
			MsgQOptions.bReadAccess = 1;

			// Opens the read side of the same named queue for this thread.
			IntPtr hQueue = CreateMsgQueue("PowerEventWaitQueue", MsgQOptions);

			// Polls the quit event without waiting, then waits up to 100 ms for a queue message,
			// so it can take up to about 100 ms to notice quit.
			while(WaitForSingleObject(m_hEvtQuit, 0) != WAIT_OBJECT_0)
			{
				if (WaitForSingleObject(hQueue, 100)  == WAIT_OBJECT_0 )
				{
					POWER_BROADCAST PwrMsg = new POWER_BROADCAST(1024);
					int BytesRead, Flags;

					// The message is read to empty the queue, but its contents are not checked;
					// any message counts as a resume.
					ReadMsgQueue(hQueue, PwrMsg.Data, PwrMsg.Data.Length, out BytesRead, 0, out Flags);

					this.Invoke( new EventHandler(PowerResumeDetected));
				}
			}//while

			// This thread owns the read handle and the quit event, and closes both on exit.
			try
			{
				CloseHanlde(hQueue);
			}
			catch
			{
				MessageBox.Show("Error CloseHandle(hQueue) in WaitThreadProc()");
			}

			try
			{
				CloseHanlde(m_hEvtQuit);
			}
			catch
			{
				MessageBox.Show("Error CloseHanlde(m_hEvtQuit) in WaitThreadProc()");
			}

		}

		/// <summary>
		/// Sequential layout matches the native options structure; dwSize is set to the marshaled
		/// size of these five ints.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private class MSGQUEUEOPTIONS
		{
			public int dwSize;
			public int dwFlags;
			public int dwMaxMessages;
			public int cbMaxMessage;
			public int bReadAccess;

			public MSGQUEUEOPTIONS()
			{
				dwSize = Marshal.SizeOf(typeof(MSGQUEUEOPTIONS));
				dwFlags = 0;
				// The queue holds at most 20 messages of up to 100 bytes each.
				dwMaxMessages = 20;
				cbMaxMessage = 100;
				bReadAccess = 0;
			}
		}

		/// <summary>
		/// Wraps a raw byte buffer: message type at offset 0, flags at 4, length at 8, and
		/// power-state bytes starting at 12.
		/// </summary>
		private class POWER_BROADCAST
		{
			private byte[] m_data;

			public POWER_BROADCAST(int size)
			{
				m_data = new byte[size];
			}

			public byte[] Data
			{
				get { return m_data; }
			}

			public PowerEventType Message
			{
				get
				{
					return (PowerEventType)BitConverter.ToInt32(m_data, 0);
				}
			}

			public PowerState Flags
			{
				get
				{
					return (PowerState)BitConverter.ToInt32(m_data, 4);
				}
			}

			public int Length
			{
				get
				{
					return BitConverter.ToInt32(m_data, 8);
				}
			}

			public byte[] SystemPowerState
			{
				get
				{
					// Copies Length bytes that start at offset 12.
					byte[] retVal = new byte[this.Length];
					System.Buffer.BlockCopy(this.m_data, 12, retVal, 0, retVal.Length);
					return retVal;
				}
			}
		}

		[DllImport("coredll", EntryPoint="CreateMsgQueue")]
		private static extern IntPtr CreateMsgQueue(string Name, MSGQUEUEOPTIONS Options);
		
		[DllImport("coredll", EntryPoint="ReadMsgQueue")]
		private static extern bool ReadMsgQueue(IntPtr hMsgQ, byte[] lpBuffer, int cbBufferSize, out int lpNumberOfBytesRead, int dwTimeout, out int pdwFlags);
		
		[DllImport("coredll", EntryPoint="CloseMsgQueue")]
		private static extern bool CloseMsgQueue(IntPtr hHandle);
		
		[DllImport("coredll", EntryPoint="CreateEvent")]
		private static extern IntPtr CreateEvent(int dwReserved1, bool bManualReset, bool bInitialState, string Name);

		[DllImport("coredll", EntryPoint="EventModify")]
		private static extern bool EventModify(IntPtr hEvent, int func);
		
		[DllImport("coredll", EntryPoint="CloseHandle")]
		private static extern bool CloseHanlde(IntPtr h);
		
		[DllImport("coredll", EntryPoint="RequestPowerNotifications")]
		private static extern IntPtr RequestPowerNotifications(IntPtr hMsgQ, PowerEventType Flags);
		
		[DllImport("coredll", EntryPoint="StopPowerNotifications")]
		private static extern IntPtr StopPowerNotifications(IntPtr hMsgQ);
		
		[DllImport("coredll", EntryPoint="WaitForSingleObject")]
		private static extern int WaitForSingleObject(IntPtr hHandle, int dwMilliseconds);


		/// <summary>
		/// Flag values for power events; only PBT_RESUME is requested here.
		/// </summary>
		[Flags]
		private enum PowerEventType : int
		{
			PBT_TRANSITION			= 0x00000001,
			PBT_RESUME				= 0x00000002,
			PBT_POWERSTATUSCHANGE	= 0x00000004,
			PBT_POWERINFOCHANGE		= 0x00000008
		}

		[Flags]
		private enum PowerState : int
		{
			POWER_STATE_ON			= 0x00010000,
			POWER_STATE_OFF			= 0x00020000,
			POWER_STATE_CRITICAL	= 0x00040000,
			POWER_STATE_BOOT		= 0x00080000,
			POWER_STATE_IDLE		= 0x00100000,
			POWER_STATE_SUSPEND		= 0x00200000,
			POWER_STATE_RESET		= 0x00800000
		}

		/// <summary>
		/// Shared by the UI thread and the reader thread: the quit event tells the thread to exit,
		/// and the thread closes that event itself.
		/// </summary>
		IntPtr m_hEvtQuit;
		Thread m_th;
		IntPtr m_hQueue;
		/// <summary>
		/// Notification handle returned by RequestPowerNotifications and released in
		/// CloseQandStopPowerNotification.
		/// </summary>
		IntPtr hNotif;
		///----------------------
		/// <summary>
		/// called by XP, CE 4.2, and CE 5.0
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormLogging_Activated(object sender, System.EventArgs e)
		{
			// Hides the start icon each time the form is activated, as the shell may restore it.
			SHapi.SHFullScreen( this.Handle, SHapi.SHFS_HIDESTARTICON );
		}

	}  // class: FormLogging

}  // namespace DL5m
