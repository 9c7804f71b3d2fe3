/*
 * Collects eight heater temperatures, four points on each of two sides, by letting the user pick a
 * value on the spin box and then tap a point box, which copies that value in and colours it
 * against the spec limits. On load the machine model chooses the layout: the sidewinder model
 * shows only a fitting-side and a pipe-side box that mirror A1 and B1, while other models show
 * both four-point panels and the picture. The limits come from FormDL5.appRegistry and drive both
 * the colouring and the spin box's starting value. Next joins the eight boxes into one string in
 * appRegistry.HeaterTempEight and closes with a NEXT step code; Back closes with BACK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;


namespace DL5m
{
    public partial class FormHeater : Form
    {
        /// <summary>
        /// Set true only at the end of Load and cleared just before Close in both menu handlers, so
        /// the menu handlers do nothing before loading finishes or after the form has begun
        /// closing.
        /// </summary>
        public Boolean bFormLoaded = false;

        /// <summary>
        /// Fallback spec limits, used when the registry holds no minimum; they also fix the spin
        /// box range at one degree beyond each end (164 to 566), so a value just outside the
        /// fallback limits can still be picked and shown as out of range.
        /// </summary>
        short absoluteMin = 165;
        short absoluteMax = 565;
        /// <summary>
        /// Active limits used by both CheckEnteredValue overloads; both bounds are inclusive.
        /// </summary>
        short htrTempMin;
        short htrTempMax;

        KeyProcess processKey = new KeyProcess();
        /// <summary>
        /// Encodes the target point as side and point: 11 to 14 are A1 to A4, 21 to 24 are B1 to
        /// B4. SaveLastTempToPoint switches on these values.
        /// </summary>
        private int TempPointInx = 11;

        /// <summary>
        /// Chooses the layout in Load and makes Next copy the fitting and pipe boxes into A1 and B1
        /// before saving.
        /// </summary>
        private bool bIsSidewinderMech;

        public FormHeater()
        {
            InitializeComponent();
        } // FormHeater

        private void FormHeater_Load(object sender, EventArgs e)
        {
            bIsSidewinderMech = (FormDL5.appRegistry.MachineModel == FormMachine.strSidewinderMech);

            panelFittingHeater.Visible = bIsSidewinderMech;

            panelHeaterSide1.Visible = !bIsSidewinderMech;
            panelHeaterSide2.Visible = !bIsSidewinderMech;
            pictureBoxHeatersPic.Visible = !bIsSidewinderMech;

            // The maximum is read only when a minimum is present, so a maximum without a minimum
            // leaves both fallbacks in place. Text that Convert.ToInt16 cannot parse raises an
            // exception here.
            htrTempMin = absoluteMin;
            htrTempMax = absoluteMax;
            if (FormDL5.appRegistry.MinSpecHeaterTemp.Length > 0)
            {
                htrTempMin = Convert.ToInt16(FormDL5.appRegistry.MinSpecHeaterTemp);
                if (FormDL5.appRegistry.MaxSpecHeaterTemp.Length > 0)
                {
                    htrTempMax = Convert.ToInt16(FormDL5.appRegistry.MaxSpecHeaterTemp);
                }
            }

            numericUpDownExtTemp.Maximum = absoluteMax + 1;
            numericUpDownExtTemp.Minimum = absoluteMin - 1;

            // Starts at the midpoint of the limits using integer division, for example 420 and 440
            // give 430, and the fallbacks give (565 + 165) / 2 = 365. Setting Value fires
            // ValueChanged, which colours the spin box.
            numericUpDownExtTemp.Value = (htrTempMax + htrTempMin) / 2;
            numericUpDownExtTemp.Focus();

            linkLabelSpecification.TabStop = false;

            SetupFormSettingText();

            bFormLoaded = true;
        } // FormHeater_Load

        /// <summary>
        /// Rebuilds every translatable caption from FormDL5.GetDisplayText; called on load and
        /// again after each language toggle. The spec label uses the raw registry strings, so an
        /// empty limit shows only the unit text.
        /// </summary>
        private void SetupFormSettingText()
        {
            this.Text = FormDL5.GetDisplayText(23);
            
            linkLabelSpecification.Text = FormDL5.GetDisplayText(155) + ": " +
                FormDL5.appRegistry.MinSpecHeaterTemp + FormDL5.appRegistry.TempUnitText +
                " - " +
                FormDL5.appRegistry.MaxSpecHeaterTemp + FormDL5.appRegistry.TempUnitText;
            labelFittingSide.Text = FormDL5.GetDisplayText(285) + ":";
            labelPipeSide.Text = FormDL5.GetDisplayText(286) + ":";

            menuItemBack.Text = FormDL5.GetDisplayText(8);
            menuItemNext.Text = FormDL5.GetDisplayText(9);
        } // SetupFormSettingText

        /// <summary>
        /// While the input panel is showing, the first press only hides it and a second press
        /// closes the form.
        /// </summary>
        private void menuItemBack_Click(object sender, EventArgs e)
        {
            if (bFormLoaded)
            {
                if (!inputPanelHeater.Enabled)
                {
                    bFormLoaded = false;

                    this.inputPanelHeater.Enabled = false;

                    FormDL5.StepCode = FormDL5.ActionCode.BACK;
                    FormDL5.bBackFromNotesForm = true;
                    this.Close();
                }
                else
                {
                    this.inputPanelHeater.Enabled = false;
                }
            }
        }// menuItemBack_Click

        /// <summary>
        /// Validation runs before the bFormLoaded check, so the boxes are recoloured even when the
        /// form does not close. On the sidewinder layout only A1 and B1 are filled from the visible
        /// boxes; the other six keep whatever they already hold.
        /// </summary>
        private void menuItemNext_Click(object sender, EventArgs e)
        {
            if (bIsSidewinderMech)
            {
                CheckEnteredValue(textBoxFittingSideTemp, 1);
                CheckEnteredValue(textBoxPipeSideTemp, 1);

                textBoxA1.Text = textBoxFittingSideTemp.Text;
                textBoxB1.Text = textBoxPipeSideTemp.Text;
            }

            CheckEnteredValue(textBoxA1, 1);
            CheckEnteredValue(textBoxA2, 1);
            CheckEnteredValue(textBoxA3, 1);
            CheckEnteredValue(textBoxA4, 1);

            CheckEnteredValue(textBoxB1, 1);
            CheckEnteredValue(textBoxB2, 1);
            CheckEnteredValue(textBoxB3, 1);
            CheckEnteredValue(textBoxB4, 1);

            if (bFormLoaded)
            {
                if (!inputPanelHeater.Enabled)
                {
                    // Produces two lines of four comma-separated points, side A then side B; for
                    // example A1 "430" becomes 430 plus the unit text, and an empty box becomes
                    // "---".
                    FormDL5.appRegistry.HeaterTempEight = GetTempText(textBoxA1.Text) + ", " +
                                                          GetTempText(textBoxA2.Text) + ", " +
                                                          GetTempText(textBoxA3.Text) + ", " +
                                                          GetTempText(textBoxA4.Text) + "\r\n" +
                                                          GetTempText(textBoxB1.Text) + ", " +
                                                          GetTempText(textBoxB2.Text) + ", " +
                                                          GetTempText(textBoxB3.Text) + ", " +
                                                          GetTempText(textBoxB4.Text);
                    bFormLoaded = false;
                    inputPanelHeater.Enabled = false;

                    FormDL5.StepCode = FormDL5.ActionCode.NEXT;
                    FormDL5.bBackFromNotesForm = false;
                    this.Close();
                }
                else
                {
                    this.inputPanelHeater.Enabled = false;
                }
            }
        } // menuItemNext_Click

        /// <summary>
        /// Appends the unit text to a value, or turns an empty string into "---" without a unit.
        /// </summary>
        private string GetTempText(string strTempPoint)
        {
            return (strTempPoint + (strTempPoint.Length > 0 ? FormDL5.appRegistry.TempUnitText : "---"));
        } // GetTempText

        /// <summary>
        /// Tapping the specification label switches language and then reapplies all captions in the
        /// new language.
        /// </summary>
        private void linkLabelSpecification_Click(object sender, EventArgs e)
        {
            FormDL5.ToggleDisplayLanguage();
            SetupFormSettingText();

        } // linkLabelSpecification_Click

        /// <summary>
        /// Empties all ten point boxes, including the fitting and pipe boxes, on a white
        /// background, with the text colour set to the form's background colour until
        /// CheckEnteredValue recolours a box.
        /// </summary>
        public void ClearAll8temps()
        {
            textBoxFittingSideTemp.Text = "";
            textBoxFittingSideTemp.BackColor = System.Drawing.Color.White;
            textBoxFittingSideTemp.ForeColor = this.BackColor;
            
            textBoxPipeSideTemp.Text = "";
            textBoxPipeSideTemp.BackColor = System.Drawing.Color.White;
            textBoxPipeSideTemp.ForeColor = this.BackColor;
            
            textBoxA1.Text = "";
            textBoxA1.BackColor = System.Drawing.Color.White;
            textBoxA1.ForeColor = this.BackColor;
            
            textBoxA2.Text = "";
            textBoxA2.BackColor = System.Drawing.Color.White;
            textBoxA2.ForeColor = this.BackColor;
            
            textBoxA3.Text = "";
            textBoxA3.BackColor = System.Drawing.Color.White;
            textBoxA3.ForeColor = this.BackColor;

            textBoxA4.Text = "";
            textBoxA4.BackColor = System.Drawing.Color.White;
            textBoxA4.ForeColor = this.BackColor;

            textBoxB1.Text = "";
            textBoxB1.BackColor = System.Drawing.Color.White;
            textBoxB1.ForeColor = this.BackColor;
            
            textBoxB4.Text = "";
            textBoxB4.BackColor = System.Drawing.Color.White;
            textBoxB4.ForeColor = this.BackColor;
            
            textBoxB3.Text = "";
            textBoxB3.BackColor = System.Drawing.Color.White;
            textBoxB3.ForeColor = this.BackColor;

            textBoxB2.Text = "";
            textBoxB2.BackColor = System.Drawing.Color.White;
            textBoxB2.ForeColor = this.BackColor;
        } // ClearAll8temps

        private void inputPanelHeater_EnabledChanged(object sender, EventArgs e)
        {
        } // inputPanelHeater_EnabledChanged

        /// <summary>
        /// Every caller passes 1, so only an empty box is skipped and reset to black on white.
        /// Otherwise a value above htrTempMax turns red, one below htrTempMin turns blue, and any
        /// other value is black on white; with limits 420 to 440, "445" is red, "415" is blue and
        /// "440" is white. Non-numeric text makes Convert.ToInt16 throw.
        /// </summary>
        private void CheckEnteredValue(System.Windows.Forms.TextBox txtBox, int NumberOfDigits)
        {
            if (txtBox.Text.Length < NumberOfDigits)
            {
                txtBox.BackColor = Color.White;
                txtBox.ForeColor = Color.Black;
                return;
            }

            Boolean ValidInput = true;
            int CheckThisOut = Convert.ToInt16(txtBox.Text);
            if (CheckThisOut > htrTempMax)
            {
                txtBox.BackColor = Color.Red;
                txtBox.ForeColor = Color.White;
                ValidInput = false;
            }
            else if (CheckThisOut < htrTempMin)
            {
                txtBox.BackColor = Color.Blue;
                txtBox.ForeColor = Color.White;
                ValidInput = false;
            }

            if (ValidInput)
            {
                txtBox.BackColor = Color.White;
                txtBox.ForeColor = Color.Black;
            }
        } // CheckEnteredValue

        /// <summary>
        /// Shows or hides the soft input panel; the Back and Next handlers test this panel's state
        /// before closing.
        /// </summary>
        private void pictureBoxKeyboard_Click(object sender, EventArgs e)
        {
            inputPanelHeater.Enabled = !inputPanelHeater.Enabled;
        }

        private void numericUpDownExtTemp_ValueChanged(object sender, EventArgs e)
        {
            CheckEnteredValue();
        } // numericUpDownExtTemp_ValueChanged

        /// <summary>
        /// Applies the same red, blue and white colouring to the spin box and returns whether the
        /// value is within limits; the ValueChanged handler ignores the result.
        /// </summary>
        private Boolean CheckEnteredValue()
        {
            Boolean ValidInput = true;
            if (numericUpDownExtTemp.Value > htrTempMax)
            {
                numericUpDownExtTemp.BackColor = Color.Red;
                numericUpDownExtTemp.ForeColor = Color.White;
                ValidInput = false;
            }
            else if (numericUpDownExtTemp.Value < htrTempMin)
            {
                numericUpDownExtTemp.BackColor = Color.Blue;
                numericUpDownExtTemp.ForeColor = Color.White;
                ValidInput = false;
            }
            if (ValidInput) 
            {
                numericUpDownExtTemp.BackColor = Color.White;
                numericUpDownExtTemp.ForeColor = Color.Black;
            }

            return (ValidInput);
        } // CheckEnteredValue

        /// <summary>
        /// Also stores the spin value in appRegistry.ExtProbeTemp on every call. When the delete
        /// box is ticked, the target box is cleared and the tick is removed, so each tick clears
        /// only one point. An index outside the eight cases changes no box.
        /// </summary>
        private void SaveLastTempToPoint(int LastTempInx)
        {
            FormDL5.appRegistry.ExtProbeTemp = (short)numericUpDownExtTemp.Value;
            string Value2bSaved = numericUpDownExtTemp.Value.ToString();
            if (checkBoxDeleteEntry.Checked)
            {
                checkBoxDeleteEntry.Checked = false;
                Value2bSaved = "";
            }

            switch (LastTempInx)
            {
                case 11:
                    textBoxA1.Text = Value2bSaved;
                    CheckEnteredValue(textBoxA1, 1);
                    break;

                case 12:
                    textBoxA2.Text = Value2bSaved;
                    CheckEnteredValue(textBoxA2, 1);
                    break;

                case 13:
                    textBoxA3.Text = Value2bSaved;
                    CheckEnteredValue(textBoxA3, 1);
                    break;

                case 14:
                    textBoxA4.Text = Value2bSaved;
                    CheckEnteredValue(textBoxA4, 1);
                    break;

                case 21:
                    textBoxB1.Text = Value2bSaved;
                    CheckEnteredValue(textBoxB1, 1);
                    break;

                case 22:
                    textBoxB2.Text = Value2bSaved;
                    CheckEnteredValue(textBoxB2, 1);
                    break;

                case 23:
                    textBoxB3.Text = Value2bSaved;
                    CheckEnteredValue(textBoxB3, 1);
                    break;

                case 24:
                    textBoxB4.Text = Value2bSaved;
                    CheckEnteredValue(textBoxB4, 1);
                    break;

            }

            // Moving focus back to the spin box means each tap on a point box fires GotFocus
            // again, so the box acts as a target for the spin value rather than a place to type.
            numericUpDownExtTemp.Focus();
        } // SaveLastTempToPoint

        /// <summary>
        /// Each point box handler records its code in TempPointInx and immediately writes the spin
        /// value into that box.
        /// </summary>
        private void textBoxA1_GotFocus(object sender, EventArgs e)
        {
            TempPointInx = 11;
            SaveLastTempToPoint(TempPointInx);
        }

        private void textBoxA2_GotFocus(object sender, EventArgs e)
        {
            TempPointInx = 12;
            SaveLastTempToPoint(TempPointInx);
        }

        private void textBoxA3_GotFocus(object sender, EventArgs e)
        {
            TempPointInx = 13;
            SaveLastTempToPoint(TempPointInx);
        }

        private void textBoxA4_GotFocus(object sender, EventArgs e)
        {
            TempPointInx = 14;
            SaveLastTempToPoint(TempPointInx);
        }

        private void textBoxB1_GotFocus(object sender, EventArgs e)
        {
            TempPointInx = 21;
            SaveLastTempToPoint(TempPointInx);
        }

        private void textBoxB2_GotFocus(object sender, EventArgs e)
        {
            TempPointInx = 22;
            SaveLastTempToPoint(TempPointInx);
        }

        private void textBoxB3_GotFocus(object sender, EventArgs e)
        {
            TempPointInx = 23;
            SaveLastTempToPoint(TempPointInx);
        }

        private void textBoxB4_GotFocus(object sender, EventArgs e)
        {
            TempPointInx = 24;
            SaveLastTempToPoint(TempPointInx);
        }

        /// <summary>
        /// The write and the validation go to A1, so the fitting box copies A1's text and colours
        /// afterwards; Next later copies it back into A1. The pipe box below does the same with B1.
        /// </summary>
        private void textBoxFittingSideTemp_GotFocus(object sender, EventArgs e)
        {
            textBoxA1_GotFocus(sender, e);

            textBoxFittingSideTemp.Text = textBoxA1.Text;
            textBoxFittingSideTemp.ForeColor = textBoxA1.ForeColor;
            textBoxFittingSideTemp.BackColor = textBoxA1.BackColor;
        }

        private void textBoxPipeSideTemp_GotFocus(object sender, EventArgs e)
        {
            textBoxB1_GotFocus(sender, e);

            textBoxPipeSideTemp.Text = textBoxB1.Text;
            textBoxPipeSideTemp.ForeColor = textBoxB1.ForeColor;
            textBoxPipeSideTemp.BackColor = textBoxB1.BackColor;
        }

        /// <summary>
        /// Runs on every activation, so the start icon is hidden again whenever this form returns
        /// to the front.
        /// </summary>
        private void FormHeater_Activated(object sender, EventArgs e)
        {
            // hide the start icon
            SHapi.SHFullScreen(this.Handle, SHapi.SHFS_HIDESTARTICON);
        }
    } // FormHeater
} // DL5m
