/*
 * Lets the user pick an interfacial pressure in psi, limited to 60–90. When the stored fusion type
 * is PPI_TR_33, it also lets the user pick a cool-time factor of 30, 60 or 90 seconds per inch of
 * diameter. Load copies the current settings from FormDL5.appRegistry into the controls. Next
 * writes both values back and sets FormDL5.StepCode to NEXT; Back sets BACK and saves nothing, and
 * both close the form. The bFormLoaded flag gates the menu and input-panel handlers so they act
 * only between the end of Load and the first Back or Next.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace DL5m
{
   public class FormIFP : Form
   {
      public bool bFormLoaded;
      /// <summary>
      /// Unit index copied from the registry at Load and passed to the psi conversions in this
      /// form.
      /// </summary>
      private int PressureUnitInx;
      private FusionCalc fusionCalc = new FusionCalc();
      /// <summary>
      /// Working value for the seconds-per-inch selector; it reaches the registry only through
      /// Next, and only while its panel is shown.
      /// </summary>
      private int TR33secondsPerInchOD;

      #region Control dimensions and data members

      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.NumericUpDown numericUpDownIFP;
      private System.Windows.Forms.Label labelPressureUnit;
      private System.Windows.Forms.Label labelIFPinstruction;
      private System.Windows.Forms.LinkLabel linkLabelRange;
      private InputPanel inputPanelIFP;
      private System.Windows.Forms.Label labelifpOtherUnit;
      private System.Windows.Forms.MainMenu mainMenu1;
      private System.Windows.Forms.MenuItem menuItemBack;
      private System.Windows.Forms.MenuItem menuItemNext;
      private System.Windows.Forms.Panel panelTR33secPerInchOD;
      private System.Windows.Forms.Label labelTR33seconds;
      private System.Windows.Forms.Label labelTR33secInstructions;
      private System.Windows.Forms.PictureBox pictureBoxEnter;
      private System.Windows.Forms.Panel panelSeparator;

      #endregion

      public FormIFP()
      {
         InitializeComponent();
      }

		/// <summary>
		/// Rebuilds the localized captions. The range text converts the control's current Minimum
		/// and Maximum, so it must run after Load sets them, and again after each language toggle.
		/// </summary>
		private void SetupFormSettingText()
      {
         Text = FormDL5.GetDisplayText(93);
         linkLabelRange.Text = FormDL5.GetDisplayText(155) + ": " + fusionCalc.PSItoUserPressureValue((int)numericUpDownIFP.Minimum, PressureUnitInx) + FormDL5.appRegistry.PressureUnitText + 
            " - " + fusionCalc.PSItoUserPressureValue((int)numericUpDownIFP.Maximum, PressureUnitInx) + FormDL5.appRegistry.PressureUnitText;
         labelIFPinstruction.Text = FormDL5.GetDisplayText(157);
         menuItemBack.Text = FormDL5.GetDisplayText(8);
         menuItemNext.Text = FormDL5.GetDisplayText(9);

         labelTR33secInstructions.Text = FormDL5.GetDisplayText(275);
      }

      private void menuItemBack_Click(object sender, System.EventArgs e)
      {
         if (bFormLoaded)
         {
            bFormLoaded = false;
            inputPanelIFP.Enabled = false;
            FormDL5.StepCode = FormDL5.ActionCode.BACK;
            Close();
         }			
      }

      private void menuItemNext_Click(object sender, System.EventArgs e)
      {
         if (bFormLoaded)
         {
            // A hidden panel means a fusion type other than PPI_TR_33, so the stored
            // seconds-per-inch is left untouched.
            if (panelTR33secPerInchOD.Visible)
            {
               FormDL5.appRegistry.TR33SecondsPerInchOD = TR33secondsPerInchOD;
            }

            FormDL5.appRegistry.ASTM_IFPpsi = (int)numericUpDownIFP.Value;			
            bFormLoaded = false;
            inputPanelIFP.Enabled = false;
            FormDL5.StepCode = FormDL5.ActionCode.NEXT;
            Close();
         }			
      }

      /// <summary>
      /// Once loaded, any attempt to enable the soft keyboard is undone at once, leaving the
      /// up/down keys as the input.
      /// </summary>
      private void inputPanelIFP_EnabledChanged(object sender, System.EventArgs e)
      {
         if (bFormLoaded)
            inputPanelIFP.Enabled = false;
      }

      private void linkLabelRange_Click(object sender, System.EventArgs e)
      {
         FormDL5.ToggleDisplayLanguage();
         SetupFormSettingText();
      }

      /// <summary>
      /// With a registry unit index of 0 the label is blanked; otherwise it shows the psi value
      /// converted to the user's unit, in parentheses.
      /// </summary>
      private void UpdateIFPinOtherPressureUnit()
      {
         if (FormDL5.appRegistry.PressureUnitInx != 0)
            labelifpOtherUnit.Text = "(" + fusionCalc.PSItoUserPressureValue((double)numericUpDownIFP.Value, PressureUnitInx) + " " + FormDL5.appRegistry.PressureUnitText + ")";
         else
            labelifpOtherUnit.Text = "";
      }

		private void FormIFP_Load(object sender, System.EventArgs e)
		{
         // Set first because the Minimum, Maximum and Value assignments below can raise
         // ValueChanged, whose handler converts with this index.
         PressureUnitInx = FormDL5.appRegistry.PressureUnitInx;
         // The limits are set before Value so the stored psi is held to 60–90 instead of the
         // designer's 150–550.
         numericUpDownIFP.Minimum = 60;
         numericUpDownIFP.Maximum = 90;
         numericUpDownIFP.Value = FormDL5.appRegistry.ASTM_IFPpsi;
         UpdateIFPinOtherPressureUnit();
         labelPressureUnit.Text = "psi";
         linkLabelRange.TabStop = false;

         TR33secondsPerInchOD = FormDL5.appRegistry.TR33SecondsPerInchOD;
         panelTR33secPerInchOD.Visible = panelSeparator.Visible = FormDL5.appRegistry.FusionTypeSpecCode == (int)FusionCalc.eFusionTypeAndSpecCode.PPI_TR_33;
         // Passing false only normalises and displays the value without stepping it.
         UpdateTR33secondsPerInchOD(false);

         SetupFormSettingText();
         bFormLoaded = true;
		}

      /// <summary>
      /// Turns 0 into 30, then on increment steps 30→60→90 and wraps past 90 back to 30. For
      /// example, a stored 0 is shown as 30 and becomes 60 on the first Enter. Does nothing while
      /// the panel is hidden.
      /// </summary>
      private void UpdateTR33secondsPerInchOD(bool bIncrement)
      {
         if (panelTR33secPerInchOD.Visible)
         {
            if (TR33secondsPerInchOD == 0)
            {
               TR33secondsPerInchOD = 30;
            }

            if (bIncrement)
            {
               TR33secondsPerInchOD += 30;

               if (TR33secondsPerInchOD > 90)
               {
                  TR33secondsPerInchOD = 30;
               }
            }

            labelTR33seconds.Text = TR33secondsPerInchOD.ToString();
         }
      }

      private void numericUpDownIFP_ValueChanged(object sender, System.EventArgs e)
      {
         UpdateIFPinOtherPressureUnit();
      }

      private void FormIFP_Activated(object sender, System.EventArgs e)
      {
         SHapi.SHFullScreen(this.Handle, SHapi.SHFS_HIDESTARTICON);
      }

      /// <summary>
      /// KeyPreview is on, so Enter reaches this handler even when the up/down control has focus.
      /// </summary>
      private void FormIFP_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
      {
         switch (e.KeyCode)
         {
            case Keys.Enter:
               UpdateTR33secondsPerInchOD(true);
               break;
         }
      }

      private void pictureBoxEnter_Click(object sender, System.EventArgs e)
      {
         UpdateTR33secondsPerInchOD(true);
      }


    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

        /// <summary>
        /// Designer layout; Load later replaces the numeric limits, value and captions set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIFP));
            this.numericUpDownIFP = new System.Windows.Forms.NumericUpDown();
            this.labelPressureUnit = new System.Windows.Forms.Label();
            this.labelIFPinstruction = new System.Windows.Forms.Label();
            this.linkLabelRange = new System.Windows.Forms.LinkLabel();
            this.inputPanelIFP = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.labelifpOtherUnit = new System.Windows.Forms.Label();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemBack = new System.Windows.Forms.MenuItem();
            this.menuItemNext = new System.Windows.Forms.MenuItem();
            this.panelTR33secPerInchOD = new System.Windows.Forms.Panel();
            this.labelTR33seconds = new System.Windows.Forms.Label();
            this.pictureBoxEnter = new System.Windows.Forms.PictureBox();
            this.labelTR33secInstructions = new System.Windows.Forms.Label();
            this.panelSeparator = new System.Windows.Forms.Panel();
            this.panelTR33secPerInchOD.SuspendLayout();
            this.SuspendLayout();
            // 
            // numericUpDownIFP
            // 
            this.numericUpDownIFP.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.numericUpDownIFP.Location = new System.Drawing.Point(174, 116);
            this.numericUpDownIFP.Maximum = new decimal(new int[] {
            550,
            0,
            0,
            0});
            this.numericUpDownIFP.Minimum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.numericUpDownIFP.Name = "numericUpDownIFP";
            this.numericUpDownIFP.Size = new System.Drawing.Size(134, 46);
            this.numericUpDownIFP.TabIndex = 9;
            this.numericUpDownIFP.Value = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.numericUpDownIFP.ValueChanged += new System.EventHandler(this.numericUpDownIFP_ValueChanged);
            // 
            // labelPressureUnit
            // 
            this.labelPressureUnit.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelPressureUnit.Location = new System.Drawing.Point(320, 122);
            this.labelPressureUnit.Name = "labelPressureUnit";
            this.labelPressureUnit.Size = new System.Drawing.Size(110, 40);
            this.labelPressureUnit.Text = "psi";
            // 
            // labelIFPinstruction
            // 
            this.labelIFPinstruction.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelIFPinstruction.Location = new System.Drawing.Point(34, 176);
            this.labelIFPinstruction.Name = "labelIFPinstruction";
            this.labelIFPinstruction.Size = new System.Drawing.Size(440, 96);
            this.labelIFPinstruction.Text = "Use up/down arrow keys to set interfacial pressure.";
            this.labelIFPinstruction.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // linkLabelRange
            // 
            this.linkLabelRange.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.linkLabelRange.ForeColor = System.Drawing.Color.Black;
            this.linkLabelRange.Location = new System.Drawing.Point(2, 6);
            this.linkLabelRange.Name = "linkLabelRange";
            this.linkLabelRange.Size = new System.Drawing.Size(478, 40);
            this.linkLabelRange.TabIndex = 8;
            this.linkLabelRange.Text = "Range: 60psi - 90psi";
            this.linkLabelRange.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.linkLabelRange.Click += new System.EventHandler(this.linkLabelRange_Click);
            // 
            // inputPanelIFP
            // 
            this.inputPanelIFP.EnabledChanged += new System.EventHandler(this.inputPanelIFP_EnabledChanged);
            // 
            // labelifpOtherUnit
            // 
            this.labelifpOtherUnit.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelifpOtherUnit.Location = new System.Drawing.Point(94, 68);
            this.labelifpOtherUnit.Name = "labelifpOtherUnit";
            this.labelifpOtherUnit.Size = new System.Drawing.Size(288, 42);
            this.labelifpOtherUnit.Text = "(5.2 Kg/cm)";
            this.labelifpOtherUnit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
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
            // panelTR33secPerInchOD
            // 
            this.panelTR33secPerInchOD.BackColor = System.Drawing.Color.White;
            this.panelTR33secPerInchOD.Controls.Add(this.labelTR33secInstructions);
            this.panelTR33secPerInchOD.Controls.Add(this.pictureBoxEnter);
            this.panelTR33secPerInchOD.Controls.Add(this.labelTR33seconds);
            this.panelTR33secPerInchOD.Location = new System.Drawing.Point(0, 290);
            this.panelTR33secPerInchOD.Name = "panelTR33secPerInchOD";
            this.panelTR33secPerInchOD.Size = new System.Drawing.Size(480, 231);
            // 
            // labelTR33seconds
            // 
            this.labelTR33seconds.BackColor = System.Drawing.Color.DarkGreen;
            this.labelTR33seconds.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
            this.labelTR33seconds.ForeColor = System.Drawing.Color.Yellow;
            this.labelTR33seconds.Location = new System.Drawing.Point(166, 3);
            this.labelTR33seconds.Name = "labelTR33seconds";
            this.labelTR33seconds.Size = new System.Drawing.Size(83, 64);
            this.labelTR33seconds.Text = "30";
            this.labelTR33seconds.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBoxEnter
            // 
            this.pictureBoxEnter.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxEnter.Image")));
            this.pictureBoxEnter.Location = new System.Drawing.Point(250, 3);
            this.pictureBoxEnter.Name = "pictureBoxEnter";
            this.pictureBoxEnter.Size = new System.Drawing.Size(64, 64);
            this.pictureBoxEnter.Click += new System.EventHandler(this.pictureBoxEnter_Click);
            // 
            // labelTR33secInstructions
            // 
            this.labelTR33secInstructions.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelTR33secInstructions.Location = new System.Drawing.Point(4, 78);
            this.labelTR33secInstructions.Name = "labelTR33secInstructions";
            this.labelTR33secInstructions.Size = new System.Drawing.Size(473, 153);
            this.labelTR33secInstructions.Text = "Select 30, 60, or 90 seconds per inch of diameter for cool time calculation.\r\n";
            this.labelTR33secInstructions.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panelSeparator
            // 
            this.panelSeparator.BackColor = System.Drawing.Color.Black;
            this.panelSeparator.Location = new System.Drawing.Point(0, 272);
            this.panelSeparator.Name = "panelSeparator";
            this.panelSeparator.Size = new System.Drawing.Size(480, 1);
            // 
            // FormIFP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(480, 536);
            this.ControlBox = false;
            this.Controls.Add(this.panelSeparator);
            this.Controls.Add(this.panelTR33secPerInchOD);
            this.Controls.Add(this.numericUpDownIFP);
            this.Controls.Add(this.labelPressureUnit);
            this.Controls.Add(this.labelIFPinstruction);
            this.Controls.Add(this.linkLabelRange);
            this.Controls.Add(this.labelifpOtherUnit);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 52);
            this.Menu = this.mainMenu1;
            this.Name = "FormIFP";
            this.Text = "IFP (ASTM)";
            this.Load += new System.EventHandler(this.FormIFP_Load);
            this.Activated += new System.EventHandler(this.FormIFP_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormIFP_KeyDown);
            this.panelTR33secPerInchOD.ResumeLayout(false);
            this.ResumeLayout(false);
        }
   }
}
