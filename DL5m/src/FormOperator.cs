//
// Form for OPERATOR INFORMATION INPUT
//

using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;


namespace DL5m
{
	public class FormOperator : System.Windows.Forms.Form
	{
		#region Form designer code - private members

		/// <summary>
		/// Owns inputPanelOp, which is created with this container, so Dispose releases the input
		/// panel through it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelopID;
		private System.Windows.Forms.TextBox textBoxOpID;
		private System.Windows.Forms.Label labelOpJob;
		private System.Windows.Forms.TextBox textBoxOpJobNum;
		private System.Windows.Forms.Label labelJointNum;
		private System.Windows.Forms.TextBox textBoxJointNum;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanelOp;
		private System.Windows.Forms.LinkLabel linkLabelChangeDateAndTime;
		private System.Windows.Forms.Timer timerOp;
		private System.Windows.Forms.LinkLabel linkLabelDateTime;

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItemBack;
        private System.Windows.Forms.MenuItem menuItemNext;

		#endregion

		/// <summary>
		/// Gates both menu handlers: it becomes true only at the end of Load and false again in
		/// CleanUpAndClose, so clicks outside that window do nothing.
		/// </summary>
		private bool bFormLoaded;

		#region Dispose and InitializeComponent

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

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.labelopID = new System.Windows.Forms.Label();
            this.textBoxOpID = new System.Windows.Forms.TextBox();
            this.labelOpJob = new System.Windows.Forms.Label();
            this.textBoxOpJobNum = new System.Windows.Forms.TextBox();
            this.labelJointNum = new System.Windows.Forms.Label();
            this.textBoxJointNum = new System.Windows.Forms.TextBox();
            this.inputPanelOp = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.linkLabelChangeDateAndTime = new System.Windows.Forms.LinkLabel();
            this.timerOp = new System.Windows.Forms.Timer();
            this.linkLabelDateTime = new System.Windows.Forms.LinkLabel();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemBack = new System.Windows.Forms.MenuItem();
            this.menuItemNext = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // labelopID
            // 
            this.labelopID.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelopID.Location = new System.Drawing.Point(5, 54);
            this.labelopID.Name = "labelopID";
            this.labelopID.Size = new System.Drawing.Size(60, 33);
            this.labelopID.Text = "ID #:";
            this.labelopID.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBoxOpID
            // 
            this.textBoxOpID.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.textBoxOpID.Location = new System.Drawing.Point(67, 50);
            this.textBoxOpID.MaxLength = 30;
            this.textBoxOpID.Multiline = true;
            this.textBoxOpID.Name = "textBoxOpID";
            this.textBoxOpID.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxOpID.Size = new System.Drawing.Size(170, 37);
            this.textBoxOpID.TabIndex = 2;
            this.textBoxOpID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxOpID_KeyPress);
            // 
            // labelOpJob
            // 
            this.labelOpJob.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelOpJob.Location = new System.Drawing.Point(5, 101);
            this.labelOpJob.Name = "labelOpJob";
            this.labelOpJob.Size = new System.Drawing.Size(60, 35);
            this.labelOpJob.Text = "Job #:";
            this.labelOpJob.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBoxOpJobNum
            // 
            this.textBoxOpJobNum.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.textBoxOpJobNum.Location = new System.Drawing.Point(67, 99);
            this.textBoxOpJobNum.MaxLength = 30;
            this.textBoxOpJobNum.Multiline = true;
            this.textBoxOpJobNum.Name = "textBoxOpJobNum";
            this.textBoxOpJobNum.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxOpJobNum.Size = new System.Drawing.Size(170, 37);
            this.textBoxOpJobNum.TabIndex = 4;
            this.textBoxOpJobNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxOpJobNum_KeyPress);
            // 
            // labelJointNum
            // 
            this.labelJointNum.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelJointNum.Location = new System.Drawing.Point(5, 152);
            this.labelJointNum.Name = "labelJointNum";
            this.labelJointNum.Size = new System.Drawing.Size(60, 20);
            this.labelJointNum.Text = "Joint #:";
            this.labelJointNum.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBoxJointNum
            // 
            this.textBoxJointNum.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.textBoxJointNum.Location = new System.Drawing.Point(67, 148);
            this.textBoxJointNum.MaxLength = 6;
            this.textBoxJointNum.Name = "textBoxJointNum";
            this.textBoxJointNum.Size = new System.Drawing.Size(100, 21);
            this.textBoxJointNum.TabIndex = 6;
            this.textBoxJointNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxJointNum_KeyPress);
            // 
            // linkLabelChangeDateAndTime
            // 
            this.linkLabelChangeDateAndTime.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.linkLabelChangeDateAndTime.Location = new System.Drawing.Point(67, 24);
            this.linkLabelChangeDateAndTime.Name = "linkLabelChangeDateAndTime";
            this.linkLabelChangeDateAndTime.Size = new System.Drawing.Size(170, 20);
            this.linkLabelChangeDateAndTime.TabIndex = 12;
            this.linkLabelChangeDateAndTime.Text = "Change date and time";
            this.linkLabelChangeDateAndTime.Click += new System.EventHandler(this.linkLabelChangeDateAndTime_Click);
            // 
            // timerOp
            // 
            this.timerOp.Interval = 300;
            this.timerOp.Tick += new System.EventHandler(this.timerOp_Tick);
            // 
            // linkLabelDateTime
            // 
            this.linkLabelDateTime.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.linkLabelDateTime.ForeColor = System.Drawing.Color.Black;
            this.linkLabelDateTime.Location = new System.Drawing.Point(67, 3);
            this.linkLabelDateTime.Name = "linkLabelDateTime";
            this.linkLabelDateTime.Size = new System.Drawing.Size(146, 20);
            this.linkLabelDateTime.TabIndex = 13;
            this.linkLabelDateTime.Text = "0000-00-00  00:00:00";
            this.linkLabelDateTime.Click += new System.EventHandler(this.linkLabelDateTime_Click);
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
            // FormOperator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.linkLabelDateTime);
            this.Controls.Add(this.textBoxJointNum);
            this.Controls.Add(this.labelJointNum);
            this.Controls.Add(this.textBoxOpJobNum);
            this.Controls.Add(this.labelOpJob);
            this.Controls.Add(this.textBoxOpID);
            this.Controls.Add(this.labelopID);
            this.Controls.Add(this.linkLabelChangeDateAndTime);
            this.Menu = this.mainMenu1;
            this.Name = "FormOperator";
            this.Text = "Operator";
            this.Load += new System.EventHandler(this.FormOperator_Load);
            this.DoubleClick += new System.EventHandler(this.FormOperator_DoubleClick);
            this.Activated += new System.EventHandler(this.FormOperator_Activated);
            this.ResumeLayout(false);

		}
		#endregion

		#region Constructor and event handlers

		public FormOperator()
		{
			//
			// Windows Form Designer support
			//
			InitializeComponent();

			bFormLoaded = false;

			// prevent focus via tabbing
			linkLabelChangeDateAndTime.TabStop = false;
		}

		/// <summary>
		/// Prefills the fields from the stored registry defaults, applies the current language and
		/// starts the clock display.
		/// </summary>
		private void FormOperator_Load(object sender, System.EventArgs e)
		{
			//
			// get the defaults (if any), from the registry
			//
			textBoxOpID.Text = FormDL5.appRegistry.OperatorID;
			textBoxOpJobNum.Text = FormDL5.appRegistry.JobNumber;
			textBoxJointNum.Text = FormDL5.appRegistry.JointNumber.ToString();

			// set the form labels in the current language
			SetupFormSettingText();

			// simulate 'timer' to set the time & date
			timerOp_Tick(sender, e);
			timerOp.Enabled = true;
			bFormLoaded = true;

        }

		/// <summary>
		/// Reapplies every visible caption from the display-text table; called on load and after
		/// each language toggle.
		/// </summary>
		private void SetupFormSettingText()
		{
            this.Text = FormDL5.GetDisplayText(7);          //"Operator";
            menuItemBack.Text = FormDL5.GetDisplayText(8);  //"<< Back";
            menuItemNext.Text = FormDL5.GetDisplayText(9);  //"Next >>";
            linkLabelChangeDateAndTime.Text = FormDL5.GetDisplayText(11);   //"Change date and time";
            labelopID.Text = FormDL5.GetDisplayText(12);    //"ID #:";
            labelOpJob.Text = FormDL5.GetDisplayText(13);   //"Job #:";
            labelJointNum.Text = FormDL5.GetDisplayText(14);    //"Joint #:";
		}

		private void FormOperator_DoubleClick(object sender, System.EventArgs e)
		{
			// change the display language
			FormDL5.ToggleDisplayLanguage();

			// set the form labels in the current language
			SetupFormSettingText();
		}

		/// <summary>
		/// Clearing the flag first makes any further Back or Next click a no-op while the form
		/// closes.
		/// </summary>
		private void CleanUpAndClose()
		{
			bFormLoaded = false;

			timerOp.Enabled = false;

			Close();
		}

		private void menuItemBack_Click(object sender, System.EventArgs e)
		{
			if (bFormLoaded)
			{
                // Hides the soft keyboard so it does not stay open after this form closes.
                inputPanelOp.Enabled = false;
				// StepCode tells the caller which way the wizard moves once this form closes.
				FormDL5.StepCode = FormDL5.ActionCode.BACK;
				CleanUpAndClose();
			}
		}

		private void menuItemNext_Click(object sender, System.EventArgs e)
		{
			if (bFormLoaded)
			{
				// A blank or whitespace-only joint number silently blocks Next; operator and job
				// may be blank.
				if (textBoxJointNum.Text.Trim() == "")
				{
					return;
				}

                inputPanelOp.Enabled = false;

				// operator and job numbers can be empty
				FormDL5.appRegistry.OperatorID = textBoxOpID.Text.Trim();
				FormDL5.appRegistry.JobNumber = textBoxOpJobNum.Text.Trim();
				// save this joint number as the default for later
				FormDL5.appRegistry.JointNumber = Convert.ToInt32(textBoxJointNum.Text);

				FormDL5.StepCode = FormDL5.ActionCode.NEXT;
				CleanUpAndClose();
			}
		}
		private void linkLabelChangeDateAndTime_Click(object sender, System.EventArgs e)
		{
			// Opens the device clock program so the operator can set the date and time.
			System.Diagnostics.Process.Start("clock.exe","");
		}

		private void timerOp_Tick(object sender, System.EventArgs e)
		{
			linkLabelDateTime.Text = FormDL5.GetCurrentTime();
		}
		private void textBoxJointNum_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Setting Handled discards the key, so only digits and backspace (char 8) reach the
			// box.
			e.Handled = !(char.IsDigit(e.KeyChar) || (e.KeyChar == 8));
		}

		private void textBoxOpID_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Swallowing Enter (char 13) keeps this multiline box from getting a line break.
			if (e.KeyChar == 13)
			{
				e.Handled = true;
			}
		}

		private void textBoxOpJobNum_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Same Enter handling as the operator ID box.
			if (e.KeyChar == 13)
			{
				e.Handled = true;
			}
		}

		private void linkLabelDateTime_Click(object sender, System.EventArgs e)
		{
			// Tapping the date line toggles the language, the same as double-clicking the form.
			FormDL5.ToggleDisplayLanguage();
			SetupFormSettingText();
		}

		private void pictureBoxKeyboard_Click(object sender, System.EventArgs e)
		{
            // Flips the soft input panel between shown and hidden.
            inputPanelOp.Enabled = !inputPanelOp.Enabled;
		}

		#endregion

		/// <summary>
		/// Runs each time the form becomes active, so the Start icon is hidden again after
		/// returning from another window.
		/// </summary>
		private void FormOperator_Activated(object sender, System.EventArgs e)
		{
			// hide the start icon
            DL5m.SHapi.SHFullScreen(this.Handle, SHapi.SHFS_HIDESTARTICON);
		}

	}

}
