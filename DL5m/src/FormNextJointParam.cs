/*
 * Shows a read-only summary of the values held in FormDL5.appRegistry and records the user's
 * choice in FormDL5.StepCode before closing. Load localizes the captions through
 * SetupFormSettingText, which then rebuilds the summary through BuildParameterText; tapping the
 * title toggles the shared language and repeats that pair. The three exit handlers do nothing
 * until Load has set bFormLoaded, and each clears it first, so a form instance reports only one
 * outcome. Yes and No both set NEXT and Cancel sets BACK; only No also sets
 * appRegistry.ParametersEntered to 0.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace DL5m
{
	public class FormNextJointParam : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.LinkLabel linkLabelNextJointTitle;
		private System.Windows.Forms.TextBox textBoxNextJointParam;
		private System.Windows.Forms.Button buttonNo;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanelNextJoint;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItemCancel;
		private System.Windows.Forms.MenuItem menuItemYes;
		/// <summary>
		/// Set at the end of Load and cleared by whichever exit handler runs first; while it is
		/// false the exit handlers do nothing, so a click before Load or a second click during
		/// closing changes no state.
		/// </summary>
		private bool bFormLoaded;
		#region Process
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.linkLabelNextJointTitle = new System.Windows.Forms.LinkLabel();
			this.textBoxNextJointParam = new System.Windows.Forms.TextBox();
			this.buttonNo = new System.Windows.Forms.Button();
			this.inputPanelNextJoint = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItemCancel = new System.Windows.Forms.MenuItem();
			this.menuItemYes = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// linkLabelNextJointTitle
			// 
			this.linkLabelNextJointTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.linkLabelNextJointTitle.ForeColor = System.Drawing.Color.Black;
			this.linkLabelNextJointTitle.Location = new System.Drawing.Point(0, 3);
			this.linkLabelNextJointTitle.Name = "linkLabelNextJointTitle";
			this.linkLabelNextJointTitle.Size = new System.Drawing.Size(240, 31);
			this.linkLabelNextJointTitle.TabIndex = 2;
			this.linkLabelNextJointTitle.Text = "Use these data for next joint?";
			this.linkLabelNextJointTitle.Click += new System.EventHandler(this.linkLabelNextJointTitle_Click);
			// 
			// textBoxNextJointParam
			// 
			this.textBoxNextJointParam.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxNextJointParam.Location = new System.Drawing.Point(0, 37);
			this.textBoxNextJointParam.Multiline = true;
			this.textBoxNextJointParam.Name = "textBoxNextJointParam";
			this.textBoxNextJointParam.ReadOnly = true;
			this.textBoxNextJointParam.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxNextJointParam.Size = new System.Drawing.Size(240, 194);
			this.textBoxNextJointParam.TabIndex = 1;
			// 
			// buttonNo
			// 
			this.buttonNo.Location = new System.Drawing.Point(83, 238);
			this.buttonNo.Name = "buttonNo";
			this.buttonNo.Size = new System.Drawing.Size(72, 20);
			this.buttonNo.TabIndex = 0;
			this.buttonNo.Text = "No";
			this.buttonNo.Click += new System.EventHandler(this.buttonNo_Click);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItemCancel);
			this.mainMenu1.MenuItems.Add(this.menuItemYes);
			// 
			// menuItemCancel
			// 
			this.menuItemCancel.Text = "Cancel";
			this.menuItemCancel.Click += new System.EventHandler(this.menuItemCancel_Click);
			// 
			// menuItemYes
			// 
			this.menuItemYes.Text = "Yes";
			this.menuItemYes.Click += new System.EventHandler(this.menuItemYes_Click);
			// 
			// FormNextJointParam
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.buttonNo);
			this.Controls.Add(this.textBoxNextJointParam);
			this.Controls.Add(this.linkLabelNextJointTitle);
			this.Menu = this.mainMenu1;
			this.Name = "FormNextJointParam";
			this.Text = "Next Joint...";
			this.Load += new System.EventHandler(this.FormNextJointParam_Load);
			this.Activated += new System.EventHandler(this.FormNextJointParam_Activated);
			this.ResumeLayout(false);

		}
		#endregion

		#region Constructor

		public FormNextJointParam()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion
		#region Event Methods
		private void linkLabelNextJointTitle_Click(object sender, EventArgs e)
		{
			// The language is toggled before the texts are reapplied, so the captions and the
			// rebuilt summary pick up the new language.
			FormDL5.ToggleDisplayLanguage();
			SetupFormSettingText();
		}

		private void FormNextJointParam_Load(object sender, EventArgs e)
		{
			textBoxNextJointParam.BackColor = Color.White;
			// The soft input panel stays off; the only text box on this form is read-only.
			inputPanelNextJoint.Enabled = false;
			SetupFormSettingText();
			// Set last, so the exit handlers stay inert until the captions and the summary are in
			// place.
			bFormLoaded = true;

		}

		/// <summary>
		/// Rebuilds the whole summary on each call, so a call after a language change replaces the
		/// text instead of appending to it. Only lines that post-increment iEntryCount get a
		/// number; continuation lines such as the specification line or the pressure subheading do
		/// not. Example: with IsASTMorTR33 true and spec code 9, the eight base entries make the
		/// fusion type entry 8, the extra pressure 9, the heater range 10, the pressure header 11,
		/// bead 12 and soak 13, then fuse 14 and cool 15 when they are present.
		/// </summary>
		private void BuildParameterText()
		{
			int iEntryCount=1;

			// This line assigns rather than appends, which clears whatever the previous build
			// left.
			textBoxNextJointParam.Text = (iEntryCount++) + ". " + FormDL5.GetCurrentTime() + "\r\n";
			textBoxNextJointParam.Text = textBoxNextJointParam.Text + (iEntryCount++) + ". " + FormDL5.GetDisplayText(82) + FormDL5.appRegistry.JointNumber + "\r\n";
			textBoxNextJointParam.Text = textBoxNextJointParam.Text + (iEntryCount++) + ". " + FormDL5.GetDisplayText(83) + FormDL5.appRegistry.JobNumber + "\r\n";
			textBoxNextJointParam.Text = textBoxNextJointParam.Text + (iEntryCount++) + ". " + FormDL5.GetDisplayText(84) + FormDL5.appRegistry.OperatorID + "\r\n";
			textBoxNextJointParam.Text = textBoxNextJointParam.Text + (iEntryCount++) + ". " + FormDL5.GetDisplayText(85) + FormDL5.appRegistry.MachineID + "\r\n";
			textBoxNextJointParam.Text = textBoxNextJointParam.Text + (iEntryCount++) + ". " + FormDL5.GetDisplayText(86) + FormDL5.appRegistry.strMachineModelDataForReport + "\r\n";
			textBoxNextJointParam.Text = textBoxNextJointParam.Text + (iEntryCount++) + ". " + FormDL5.GetDisplayText(87) + FormDL5.appRegistry.strPistonAreaForReport + "\r\n";
			textBoxNextJointParam.Text = textBoxNextJointParam.Text + (iEntryCount++) + ". " + FormDL5.GetDisplayText(88) + FormDL5.appRegistry.strPipeDataForReport + "\r\n";
			textBoxNextJointParam.Text = textBoxNextJointParam.Text + (iEntryCount++) + ". " + FormDL5.GetDisplayText(21) + "\r\n" + FormDL5.strIndentSpacing + FormDL5.appRegistry.FusionType + "\r\n";
			// An empty specification adds no line and uses no entry number.
			if (FormDL5.appRegistry.Specification != "")
				textBoxNextJointParam.Text = textBoxNextJointParam.Text + FormDL5.strIndentSpacing + FormDL5.appRegistry.Specification + "\r\n";
			if (FormDL5.IsASTMorTR33())
				textBoxNextJointParam.Text = textBoxNextJointParam.Text + (iEntryCount++) + ". " + FormDL5.GetDisplayText(158) +  ": " + FormDL5.appRegistry.FuseIFpressure + FormDL5.appRegistry.PressureUnitText + "\r\n";
			// Codes 9 and 12 get the heater range and the per-stage pressure table, code 7 gets
			// only the heater range, and any other code ends after the lines above.
			if ((FormDL5.appRegistry.FusionTypeSpecCode == (int)FusionCalc.eFusionTypeAndSpecCode.OTHER) || (FormDL5.appRegistry.FusionTypeSpecCode == (int)FusionCalc.eFusionTypeAndSpecCode.MITER))
			{
				textBoxNextJointParam.Text = textBoxNextJointParam.Text + (iEntryCount++) + ". " + FormDL5.GetDisplayText(23) + ": " + FormDL5.appRegistry.MinSpecHeaterTemp + FormDL5.appRegistry.TempUnitText + " - " + FormDL5.appRegistry.MaxSpecHeaterTemp + FormDL5.appRegistry.TempUnitText + "\r\n";
				textBoxNextJointParam.Text = textBoxNextJointParam.Text + (iEntryCount++) + ". " + FormDL5.GetDisplayText(91) + " (" + FormDL5.appRegistry.PressureUnitText + "): \r\n";
				textBoxNextJointParam.Text = textBoxNextJointParam.Text + "\t" + FormDL5.GetDisplayText(93) + "\r\n"; 
				textBoxNextJointParam.Text = textBoxNextJointParam.Text + (iEntryCount++) + ". " + FormDL5.GetDisplayText(40) + "\t" + FormDL5.appRegistry.BeadIFpressure + "\r\n";
				textBoxNextJointParam.Text = textBoxNextJointParam.Text + (iEntryCount++) + ". " + FormDL5.GetDisplayText(41) + "\t" + FormDL5.appRegistry.SoakIFpressure + "\r\n";
				// Empty fuse or cool pressures are skipped, so the numbers after them close up
				// instead of leaving gaps.
				if (FormDL5.appRegistry.FuseIFpressure != "")
					textBoxNextJointParam.Text = textBoxNextJointParam.Text + (iEntryCount++) + ". " + FormDL5.GetDisplayText(42) + "\t" + FormDL5.appRegistry.FuseIFpressure + "\r\n";
				if (FormDL5.appRegistry.CoolIFpressure != "")
					textBoxNextJointParam.Text = textBoxNextJointParam.Text + (iEntryCount++) + ". " + FormDL5.GetDisplayText(43) + "\t" + FormDL5.appRegistry.CoolIFpressure + "\r\n";
			}
			else if (FormDL5.appRegistry.FusionTypeSpecCode == (int)FusionCalc.eFusionTypeAndSpecCode.SIDEWALL) 
				textBoxNextJointParam.Text = textBoxNextJointParam.Text + (iEntryCount++) + ". " + FormDL5.GetDisplayText(23) + ": " + FormDL5.appRegistry.MinSpecHeaterTemp + FormDL5.appRegistry.TempUnitText + " - " + FormDL5.appRegistry.MaxSpecHeaterTemp + FormDL5.appRegistry.TempUnitText + "\r\n";
		}
		#endregion
		#region Support Methods
		/// <summary>
		/// Reapplies every caption from the shared text table and resets the summary font, then
		/// rebuilds the summary so that it follows the current language.
		/// </summary>
		private void SetupFormSettingText()
		{
			this.Text = FormDL5.GetDisplayText(116) + "...";
			linkLabelNextJointTitle.Text = FormDL5.GetDisplayText(115);
			menuItemYes.Text = FormDL5.GetDisplayText(63);
			menuItemCancel.Text = FormDL5.GetDisplayText(4);
			buttonNo.Text = FormDL5.GetDisplayText(117);
			// Bold is set again on every call, so leaving the special case below restores it.
			textBoxNextJointParam.Font = FormDL5.fontBold;
			// Only spec code 7 combined with this display language string uses the regular font.
			if ((FormDL5.appRegistry.FusionTypeSpecCode == (int)FusionCalc.eFusionTypeAndSpecCode.SIDEWALL) && (FormDL5.strDisplayLanguage == "Русский"))
				textBoxNextJointParam.Font = FormDL5.fontRegular;
			BuildParameterText();
		}
		#endregion

		private void buttonNo_Click(object sender, EventArgs e)
		{
			if (bFormLoaded)
			{
				bFormLoaded = false;
				inputPanelNextJoint.Enabled = false;
				FormDL5.StepCode = FormDL5.ActionCode.NEXT;
				// Resetting ParametersEntered is the only effect No has that Yes lacks.
				FormDL5.appRegistry.ParametersEntered = 0;
				this.Close();
			}
		}

		private void menuItemCancel_Click(object sender, EventArgs e)
		{
			if (bFormLoaded)
			{
				bFormLoaded = false;
				inputPanelNextJoint.Enabled = false;
				// BACK, unlike the other two exits, leaves ParametersEntered untouched.
				FormDL5.StepCode = FormDL5.ActionCode.BACK;
				this.Close();
			}
		}

		private void menuItemYes_Click(object sender, EventArgs e)
		{
			if (bFormLoaded)
			{
				bFormLoaded = false;
				inputPanelNextJoint.Enabled = false;
				FormDL5.StepCode = FormDL5.ActionCode.NEXT;
				this.Close();
			}
		}

		private void FormNextJointParam_Activated(object sender, EventArgs e)
		{
			// The SHapi.SHFullScreen call runs on every activation, not just once at load, so it
			// is reapplied each time the form regains focus.
			SHapi.SHFullScreen(this.Handle, SHapi.SHFS_HIDESTARTICON);
		}
	}
}
