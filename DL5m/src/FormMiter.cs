/*
 * Settings dialog where the user either types a pipe area with its unit or gives a miter angle,
 * with an optional first-wye flag, and the choice is written back to FormDL5.appRegistry on Save.
 * Load fills every control from the registry and from the display-language texts. The radio and
 * checkbox handlers keep the enabled inputs in step with the chosen mode, and the key and text
 * handlers filter what is typed as an angle. In angle mode, Save first checks the angle and
 * derives an area from OD and ID into a separate registry field, then stores the remaining values.
 * Cancel closes without writing anything.
 */
namespace DL5m
{
    using Microsoft.WindowsCE.Forms;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FormMiter : Form
    {
        /// <summary>
        /// ID and OD are read only by ComputePipeAreaFromMiterAngle. Nothing in this form assigns
        /// them, so unless they are set before Save they stay 0, and the derived area is then 0.
        /// </summary>
        public double ID;
        private IContainer components;
        private TextBox textBoxPipeArea;
        private ComboBox comboBoxPipeAreaUnit;
        private LinkLabel linkLabelUse;
        private RadioButton radioButtonPipeArea;
        private RadioButton radioButtonAngle;
        private TextBox textBoxAngle;
        private Label labelDegreeSymbol;
        private CheckBox checkBoxFirstWye;
        private MainMenu mainMenu1;
        private MenuItem menuItemCancel;
        private MenuItem menuItemSave;
        private Font fontRegular = new Font("Tahoma", 9f, FontStyle.Regular);
        private Font fontBold = new Font("Tahoma", 9f, FontStyle.Bold);
        /// <summary>
        /// StyleAngleTexBoxPerFirstWyeCheckBox swaps these two fonts onto textBoxAngle. The
        /// strikeout marks the typed angle as unused, because the first-wye calculation uses a
        /// fixed angle in its place.
        /// </summary>
        private Font fontAngleNormal = new Font("Tahoma", 9f, FontStyle.Bold);
        private Font fontAngleStrikeout = new Font("Tahoma", 9f, FontStyle.Bold | FontStyle.Strikeout);
        private InputPanel inputPanelMiter;
        /// <summary>
        /// Filters keystrokes for both text boxes through NumericAndBackKeysOnly.
        /// </summary>
        private KeyProcess processKey = new KeyProcess();
        public double OD;
        public FormMiter()
        {
            this.InitializeComponent();
            this.linkLabelUse.TabStop = false;
        }
        /// <summary>
        /// Reloads every caption and every value from appRegistry, so calling it again throws away
        /// unsaved edits. Both radio buttons are set from one registry flag, so exactly one of them
        /// ends up checked. RadioButtonStatusChanged runs before
        /// StyleAngleTexBoxPerFirstWyeCheckBox, so the Enabled value the second call gives
        /// textBoxAngle is the one that stays.
        /// </summary>
        private void SetupFormSettingText()
        {
            this.Text = FormDL5.GetDisplayText(160);
            this.menuItemSave.Text = FormDL5.GetDisplayText(3);
            this.menuItemCancel.Text = FormDL5.GetDisplayText(4);
            this.radioButtonPipeArea.Text = FormDL5.GetDisplayText(161) + ":";
            this.linkLabelUse.Text = FormDL5.GetDisplayText(166) + ":";
            this.textBoxPipeArea.Text = FormDL5.appRegistry.MiterPipeArea;
            this.radioButtonAngle.Text = FormDL5.GetDisplayText(167) + ":";
            this.textBoxAngle.Text = FormDL5.appRegistry.MiterAngle;
            this.checkBoxFirstWye.Text = FormDL5.GetDisplayText(168);
            this.checkBoxFirstWye.Checked = FormDL5.appRegistry.bForFirstWyeJoint;
            this.radioButtonPipeArea.Checked = !FormDL5.appRegistry.bUseAngleForMiterCalculation;
            this.radioButtonAngle.Checked = FormDL5.appRegistry.bUseAngleForMiterCalculation;
            this.RadioButtonStatusChanged();
            this.StyleAngleTexBoxPerFirstWyeCheckBox();
            // The first-wye checkbox gets the regular font only for this display language; every
            // other language gets bold.
            if (FormDL5.strDisplayLanguage == "Русский")
            {
                this.checkBoxFirstWye.Font = this.fontRegular;
            }
            else
            {
                this.checkBoxFirstWye.Font = this.fontBold;
            }
            // The unit items are rebuilt with display texts on each call. Index 0 is the
            // square-inch text and index 1 the square-millimetre text, which is the order
            // MiterPipeAreaUnitInx is read and saved in.
            this.comboBoxPipeAreaUnit.Items.Clear();
            this.comboBoxPipeAreaUnit.Items.Add(FormDL5.InchSqDisplayedText());
            this.comboBoxPipeAreaUnit.Items.Add(FormDL5.mmSqDisplayedText());
            this.comboBoxPipeAreaUnit.SelectedIndex = FormDL5.appRegistry.MiterPipeAreaUnitInx;
            return;
        }
        private void FormMiter_Activated(object sender, EventArgs e)
        {
            // This runs on every activation, not only the first showing, so the full-screen call
            // is applied again each time the form regains focus.
            SHapi.SHFullScreen(base.Handle, SHapi.SHFS_HIDESTARTICON);
            return;
        }
        private void FormMiter_Load(object sender, EventArgs e)
        {
            this.SetupFormSettingText();
            return;
        }
        private void menuItemCancel_Click(object sender, EventArgs e)
        {
            // Turning the input panel off before closing hides the soft keyboard. Cancel writes no
            // registry value.
            this.inputPanelMiter.Enabled = false;
            base.Close();
            return;
        }
        /// <summary>
        /// Pipe-area mode enables the area box and the unit list and disables the angle box and the
        /// first-wye box; angle mode does the reverse, but leaves the angle box disabled while
        /// first-wye is checked. The call also clears any red error shading left on the angle box.
        /// </summary>
        private void RadioButtonStatusChanged()
        {
            this.textBoxPipeArea.Enabled = this.radioButtonPipeArea.Checked;
            this.comboBoxPipeAreaUnit.Enabled = this.radioButtonPipeArea.Checked;
            this.textBoxAngle.Enabled = !this.radioButtonPipeArea.Checked && !this.checkBoxFirstWye.Checked;
            this.checkBoxFirstWye.Enabled = !this.radioButtonPipeArea.Checked;
            this.textBoxAngle.BackColor = Color.White;
            return;
        }
        private void StyleAngleTexBoxPerFirstWyeCheckBox()
        {
            if (this.checkBoxFirstWye.Checked)
            {
                this.textBoxAngle.Font = this.fontAngleStrikeout;
                this.textBoxAngle.Enabled = false;
            }
            else
            {
                this.textBoxAngle.Font = this.fontAngleNormal;
                this.textBoxAngle.Enabled = !this.radioButtonPipeArea.Checked;
            }
            return;
        }
        /// <summary>
        /// Toggling the language reruns SetupFormSettingText, which also reloads the text boxes
        /// from the registry, so values typed but not yet saved are lost.
        /// </summary>
        private void linkLabelUse_Click(object sender, EventArgs e)
        {
            FormDL5.ToggleDisplayLanguage();
            this.SetupFormSettingText();
            return;
        }
        /// <summary>
        /// Only this radio button has a handler. The two buttons share a container, so checking
        /// Angle unchecks this one and this handler runs for that change too.
        /// </summary>
        private void radioButtonPipeArea_CheckedChanged(object sender, EventArgs e)
        {
            this.RadioButtonStatusChanged();
            return;
        }
        private void checkBoxFirstWye_CheckStateChanged(object sender, EventArgs e)
        {
            this.StyleAngleTexBoxPerFirstWyeCheckBox();
            return;
        }
        private void pictureBoxKeyboard_Click(object sender, EventArgs e)
        {
            this.inputPanelMiter.Enabled = !this.inputPanelMiter.Enabled;
            return;
        }
        private void menuItemSave_Click(object sender, EventArgs e)
        {
            this.inputPanelMiter.Enabled = false;
            // In angle mode the text must parse and lie in the range 0 up to but not including 90.
            // Otherwise the box turns red and the form stays open with nothing saved. Empty text
            // fails to parse as well. With first-wye checked the angle is ignored, so it is not
            // checked.
            if (this.radioButtonAngle.Checked && this.checkBoxFirstWye.Checked)
            {
                this.ComputePipeAreaFromMiterAngle(0);
            }
            else if (this.radioButtonAngle.Checked)
            {
                double angle;
                try
                {
                    angle = Convert.ToDouble(this.textBoxAngle.Text);
                }
                catch
                {
                    this.textBoxAngle.BackColor = Color.Red;
                    return;
                }
                if ((angle >= 0) && (angle < 90))
                {
                    this.ComputePipeAreaFromMiterAngle(angle);
                }
                else
                {
                    this.textBoxAngle.BackColor = Color.Red;
                    return;
                }
            }
            // All five values are written in both modes, so the inputs of the mode not chosen are
            // kept for next time.
            FormDL5.appRegistry.MiterPipeArea = this.textBoxPipeArea.Text.Trim();
            FormDL5.appRegistry.MiterPipeAreaUnitInx = this.comboBoxPipeAreaUnit.SelectedIndex;
            FormDL5.appRegistry.MiterAngle = this.textBoxAngle.Text.Trim();
            FormDL5.appRegistry.bUseAngleForMiterCalculation = this.radioButtonAngle.Checked;
            FormDL5.appRegistry.bForFirstWyeJoint = this.checkBoxFirstWye.Checked;
            base.Close();
            return;
        }
        /// <summary>
        /// Worked example: OD 4 and ID 3 give (16 − 9) × 0.785 = 5.495. An angle of 0 gives cos 1
        /// and "5.50"; an angle of 60 gives cos 0.5 and "10.99". The result is stored in
        /// PipeAreaInInchesSqPerMiterAngle as two-decimal text, not in textBoxPipeArea.
        /// </summary>
        private void ComputePipeAreaFromMiterAngle(double angle)
        {
            double cosine = Math.Cos((Math.PI * angle) / 180);
            if (this.radioButtonAngle.Checked && this.checkBoxFirstWye.Checked)
            {
                // With first-wye checked, the typed angle is ignored. The fixed cosine is about
                // 0.3827, and doubling it gives a divisor of about 0.7654, so the same pipe yields
                // 5.495 / 0.7654 ≈ "7.18".
                cosine = Math.Cos(1.1780972450961724);
                FormDL5.appRegistry.PipeAreaInInchesSqPerMiterAngle = (((this.OD * this.OD) - (this.ID * this.ID)) * 0.785 / (2 * cosine)).ToString("F2");
            }
            else
            {
                FormDL5.appRegistry.PipeAreaInInchesSqPerMiterAngle = (((this.OD * this.OD) - (this.ID * this.ID)) * 0.785 / cosine).ToString("F2");
            }
            return;
        }
        /// <summary>
        /// As soon as the user types again, the white background replaces any red mark left by
        /// validation.
        /// </summary>
        private void textBoxAngle_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.processKey.NumericAndBackKeysOnly(this.textBoxAngle.Text, e);
            this.textBoxAngle.BackColor = Color.White;
            return;
        }
        /// <summary>
        /// Once the value exceeds 89.9, for example "90" or "89.95", the box is cleared and turned
        /// red. Clearing raises this handler again with empty text, which stops at the length test.
        /// Text that fails to parse counts as 0 here and is left for Save to reject.
        /// </summary>
        private void textBoxAngle_TextChanged(object sender, EventArgs e)
        {
            string angleText = this.textBoxAngle.Text.Trim();
            if (angleText.Length > 0)
            {
                double angle;
                try
                {
                    angle = Convert.ToDouble(angleText);
                }
                catch
                {
                    angle = 0;
                }
                if (angle > 89.9)
                {
                    this.textBoxAngle.Text = "";
                    this.textBoxAngle.BackColor = Color.Red;
                }
            }
            return;
        }
        private void textBoxPipeArea_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.processKey.NumericAndBackKeysOnly(this.textBoxPipeArea.Text, e);
            return;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
            return;
        }
        /// <summary>
        /// The unit items and captions set here are replaced when Load runs SetupFormSettingText.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.textBoxPipeArea = new TextBox();
            this.comboBoxPipeAreaUnit = new ComboBox();
            this.linkLabelUse = new LinkLabel();
            this.radioButtonPipeArea = new RadioButton();
            this.radioButtonAngle = new RadioButton();
            this.textBoxAngle = new TextBox();
            this.labelDegreeSymbol = new Label();
            this.checkBoxFirstWye = new CheckBox();
            this.inputPanelMiter = new InputPanel(this.components);
            this.mainMenu1 = new MainMenu();
            this.menuItemCancel = new MenuItem();
            this.menuItemSave = new MenuItem();
            base.SuspendLayout();
            this.textBoxPipeArea.Font = new Font("Tahoma", 9f, FontStyle.Bold);
            this.textBoxPipeArea.Location = new Point(0x1c, 0x39);
            this.textBoxPipeArea.MaxLength = 7;
            this.textBoxPipeArea.Name = "textBoxPipeArea";
            this.textBoxPipeArea.Size = new Size(0x40, 0x15);
            this.textBoxPipeArea.TabIndex = 1;
            this.textBoxPipeArea.KeyPress += new KeyPressEventHandler(this.textBoxPipeArea_KeyPress);
            this.comboBoxPipeAreaUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxPipeAreaUnit.Font = new Font("Tahoma", 9f, FontStyle.Bold);
            this.comboBoxPipeAreaUnit.Items.Add("in²");
            this.comboBoxPipeAreaUnit.Items.Add("mm²");
            this.comboBoxPipeAreaUnit.Location = new Point(0x5b, 0x39);
            this.comboBoxPipeAreaUnit.Name = "comboBoxPipeAreaUnit";
            this.comboBoxPipeAreaUnit.Size = new Size(0x42, 0x16);
            this.comboBoxPipeAreaUnit.TabIndex = 2;
            this.linkLabelUse.Font = new Font("Tahoma", 9f, FontStyle.Bold);
            this.linkLabelUse.ForeColor = Color.Black;
            this.linkLabelUse.Location = new Point(3, 10);
            this.linkLabelUse.Name = "linkLabelUse";
            this.linkLabelUse.Size = new Size(0xea, 0x14);
            this.linkLabelUse.TabIndex = 3;
            this.linkLabelUse.Text = "Select one of the following:";
            this.linkLabelUse.Click += new EventHandler(this.linkLabelUse_Click);
            this.radioButtonPipeArea.Font = new Font("Tahoma", 9f, FontStyle.Bold);
            this.radioButtonPipeArea.Location = new Point(5, 0x26);
            this.radioButtonPipeArea.Name = "radioButtonPipeArea";
            this.radioButtonPipeArea.Size = new Size(0xc5, 0x14);
            this.radioButtonPipeArea.TabIndex = 4;
            this.radioButtonPipeArea.Text = "Pipe Area:";
            this.radioButtonPipeArea.CheckedChanged += new EventHandler(this.radioButtonPipeArea_CheckedChanged);
            this.radioButtonAngle.Font = new Font("Tahoma", 9f, FontStyle.Bold);
            this.radioButtonAngle.Location = new Point(5, 0x61);
            this.radioButtonAngle.Name = "radioButtonAngle";
            this.radioButtonAngle.Size = new Size(0xc5, 0x14);
            this.radioButtonAngle.TabIndex = 5;
            this.radioButtonAngle.Text = "Angle:";
            this.textBoxAngle.Font = new Font("Tahoma", 9f, FontStyle.Bold);
            this.textBoxAngle.Location = new Point(0x19, 0x74);
            this.textBoxAngle.MaxLength = 5;
            this.textBoxAngle.Name = "textBoxAngle";
            this.textBoxAngle.Size = new Size(0x29, 0x15);
            this.textBoxAngle.TabIndex = 6;
            this.textBoxAngle.TextChanged += new EventHandler(this.textBoxAngle_TextChanged);
            this.textBoxAngle.KeyPress += new KeyPressEventHandler(this.textBoxAngle_KeyPress);
            this.labelDegreeSymbol.Font = new Font("Tahoma", 10f, FontStyle.Bold);
            this.labelDegreeSymbol.Location = new Point(0x42, 0x72);
            this.labelDegreeSymbol.Name = "labelDegreeSymbol";
            this.labelDegreeSymbol.Size = new Size(15, 20);
            this.labelDegreeSymbol.Text = "°";
            this.checkBoxFirstWye.Font = new Font("Tahoma", 9f, FontStyle.Bold);
            this.checkBoxFirstWye.Location = new Point(0x1a, 0x8a);
            this.checkBoxFirstWye.Name = "checkBoxFirstWye";
            this.checkBoxFirstWye.Size = new Size(0xd6, 0x14);
            this.checkBoxFirstWye.TabIndex = 7;
            this.checkBoxFirstWye.Text = "For first Wye joint";
            this.checkBoxFirstWye.CheckStateChanged += new EventHandler(this.checkBoxFirstWye_CheckStateChanged);
            this.mainMenu1.MenuItems.Add(this.menuItemCancel);
            this.mainMenu1.MenuItems.Add(this.menuItemSave);
            this.menuItemCancel.Text = "Cancel";
            this.menuItemCancel.Click += new EventHandler(this.menuItemCancel_Click);
            this.menuItemSave.Text = "Save";
            this.menuItemSave.Click += new EventHandler(this.menuItemSave_Click);
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.ClientSize = new Size(240, 0x10c);
            this.Controls.Add(this.checkBoxFirstWye);
            this.Controls.Add(this.labelDegreeSymbol);
            this.Controls.Add(this.textBoxAngle);
            this.Controls.Add(this.textBoxPipeArea);
            this.Controls.Add(this.comboBoxPipeAreaUnit);
            this.Controls.Add(this.radioButtonAngle);
            this.Controls.Add(this.radioButtonPipeArea);
            this.Controls.Add(this.linkLabelUse);
            this.ControlBox = false;
            this.Activated += new EventHandler(this.FormMiter_Activated);
            this.Load += new EventHandler(this.FormMiter_Load);
            base.Menu = this.mainMenu1;
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.Text = "Miter";
            base.Name = "FormMiter";
            base.ResumeLayout(false);
            return;
        }
    }
}
