/*
 * Collects the machine details for a fusion job (machine ID, model, piston area with its unit,
 * fusion type and specification) and writes them into the shared FormDL5.appRegistry when the user
 * presses Next. The constructor fills the model list together with a parallel list of piston areas
 * and restores the saved model. The Load handler then fills the localized fusion-type and
 * specification lists, and SetupFormSettingText rebuilds them whenever the language is toggled.
 * Several lists stay in step with combo boxes by index, so item order matters: the last model item
 * is always treated as the unlisted entry, and spec codes are derived from list positions. Back
 * and Next record the outcome in FormDL5.StepCode before closing the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Xml.Serialization;
using System.IO.IsolatedStorage;
using System.Collections.Generic;

namespace DL5m
{
	/// <summary>
	/// Summary description for FormMachine.
	/// </summary>
	public class FormMachine : System.Windows.Forms.Form
	{
		#region windows generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Soft input panel, created in the designer container. The handlers that deal with list
		/// boxes disable it so the on-screen keyboard is hidden while the user picks from a list.
		/// </summary>
		private Microsoft.WindowsCE.Forms.InputPanel inputPanelMachine;
		private System.Windows.Forms.TextBox textBoxMachineID;
		private System.Windows.Forms.Label labelMachineModel;
		private System.Windows.Forms.TextBox textBoxMachineUnlisted;
		private System.Windows.Forms.Label labelPistonArea;
		private System.Windows.Forms.TextBox textBoxPistonArea;
		private System.Windows.Forms.Label labelSpecification;
		private System.Windows.Forms.Label labelFusionType;
		private System.Windows.Forms.LinkLabel linkLabelMachineID;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItemBack;
		private System.Windows.Forms.MenuItem menuItemNext;
		private System.Windows.Forms.ComboBox comboBoxMachineModel;
		private System.Windows.Forms.ComboBox comboBoxPistonAreaUnit;
		private System.Windows.Forms.ComboBox comboBoxFusionType;
		private System.Windows.Forms.ComboBox comboBoxSpecification;
		#endregion
		/// <summary>
		/// Shared helper that filters keystrokes for the text boxes.
		/// </summary>
		KeyProcess processKey = new KeyProcess();
		/// <summary>
		/// Set true only after Load has localized the lists, so Back and Next do nothing before
		/// then. Each handler clears it before closing, so a second menu click on a closing form is
		/// ignored.
		/// </summary>
		bool bFormLoaded = false;
		/// <summary>
		/// Piston area strings indexed in step with the comboBoxMachineModel items. Entry i is the
		/// area shown for model i, so models must always be added, removed or reordered in pairs
		/// with their areas.
		/// </summary>
		List<string> listPistonArea = new List<string>();
		/// <summary>
		/// English names of the fusion types, at the same indexes as the localized items in
		/// comboBoxFusionType, so the registry can store both forms.
		/// </summary>
		List<string> listFusionTypeInEnglish = new List<string>();
		/// <summary>
		/// English specification names, at the same indexes as the comboBoxSpecification items.
		/// AddSpecNameToLists fills both lists.
		/// </summary>
		List<string> listSpecInEnglish = new List<string>();
		/// <summary>
		/// Text of the Sidewinder item. It is used both when adding the item to the model list and
		/// when CheckAndUpdateSidewinderMech compares the selected item, so the two always match.
		/// </summary>
		public static string strSidewinderMech = "Sidewinder Mech";

		/// <summary>
		/// Public interface of form
		/// </summary>
		public FormMachine()
		{
			// Designer setup must run first, because BuildMachineList reads and writes the
			// controls it creates.
			InitializeComponent();
			BuildMachineList();
			// Keeps the language-toggle link out of the tab order.
			linkLabelMachineID.TabStop = false;
		}

		/// <summary>
		/// Fills the model list once, then restores the saved machine ID and model from the
		/// registry and applies the unlisted and Sidewinder rules to the controls.
		/// </summary>
		void BuildMachineList()
		{
			// Guards against adding the models twice if the method runs again on a filled list,
			// which would break the index pairing with listPistonArea.
			if (comboBoxMachineModel.Items.Count == 0)
			{
				// Each model item is followed by its piston area, formatted with two decimals in
				// the current culture. For example, 0.9 becomes "0.90" and 4.71 stays "4.71".
				comboBoxMachineModel.Items.Add("#28 HF");
				listPistonArea.Add((4.71).ToString("F2"));
				comboBoxMachineModel.Items.Add("#28 LF");
				listPistonArea.Add((1.66).ToString("F2"));
				comboBoxMachineModel.Items.Add("#28CU HF");
				listPistonArea.Add((4.71).ToString("F2"));
				comboBoxMachineModel.Items.Add("#28CU LF");
				listPistonArea.Add((1.66).ToString("F2"));
				comboBoxMachineModel.Items.Add("#412 HF");
				listPistonArea.Add((11.78).ToString("F2"));
				comboBoxMachineModel.Items.Add("#412 MF");
				listPistonArea.Add((6.01).ToString("F2"));
				comboBoxMachineModel.Items.Add("#412 LF");
				listPistonArea.Add((3.14).ToString("F2"));
				comboBoxMachineModel.Items.Add("#618 HF");
				listPistonArea.Add((11.78).ToString("F2"));
				comboBoxMachineModel.Items.Add("#618 MF");
				listPistonArea.Add((6.01).ToString("F2"));
				comboBoxMachineModel.Items.Add("#618 LF");
				listPistonArea.Add((3.14).ToString("F2"));
				comboBoxMachineModel.Items.Add("#824 HF");
				listPistonArea.Add((29.44).ToString("F2"));
				comboBoxMachineModel.Items.Add("#824 MF");
				listPistonArea.Add((15.32).ToString("F2"));
				comboBoxMachineModel.Items.Add("#824 LF");
				listPistonArea.Add((9.45).ToString("F2"));
				comboBoxMachineModel.Items.Add("#1236 HF");
				listPistonArea.Add((29.44).ToString("F2"));
				comboBoxMachineModel.Items.Add("#1236 MF");
				listPistonArea.Add((15.32).ToString("F2"));
				comboBoxMachineModel.Items.Add("#1236 LF");
				listPistonArea.Add((9.45).ToString("F2"));
				comboBoxMachineModel.Items.Add("#1648 HF");
				listPistonArea.Add((31.42).ToString("F2"));
				comboBoxMachineModel.Items.Add("#1648 MF");
				listPistonArea.Add((14.14).ToString("F2"));
				comboBoxMachineModel.Items.Add("#2065 HF");
				listPistonArea.Add((31.42).ToString("F2"));
				comboBoxMachineModel.Items.Add("1600 HF");
				listPistonArea.Add((31.42).ToString("F2"));
				comboBoxMachineModel.Items.Add("1600 MF");
				listPistonArea.Add((14.14).ToString("F2"));
				comboBoxMachineModel.Items.Add("Acrobat™ 160");
				listPistonArea.Add((0.9).ToString("F2"));
				comboBoxMachineModel.Items.Add("DynaMc28 EP");
				listPistonArea.Add((1.66).ToString("F2"));
				comboBoxMachineModel.Items.Add("DynaMc28 EP Vertical");
				listPistonArea.Add((1.66).ToString("F2"));
				comboBoxMachineModel.Items.Add("DynaMc28 HP");
				listPistonArea.Add((1.66).ToString("F2"));
				comboBoxMachineModel.Items.Add("DynaMc250 EP");
				listPistonArea.Add((1.66).ToString("F2"));
				comboBoxMachineModel.Items.Add("DynaMc250 HP");
				listPistonArea.Add((1.66).ToString("F2"));
				comboBoxMachineModel.Items.Add("DynaMc412 EP");
				listPistonArea.Add((3.14).ToString("F2"));
				comboBoxMachineModel.Items.Add("DynaMc412 HP");
				listPistonArea.Add((3.14).ToString("F2"));
				comboBoxMachineModel.Items.Add("MegaMc1600mm MF");
				listPistonArea.Add((14.14).ToString("F2"));
				comboBoxMachineModel.Items.Add("MegaMc1600mm HF");
				listPistonArea.Add((31.42).ToString("F2"));
				comboBoxMachineModel.Items.Add("PB250 HF");
				listPistonArea.Add((4.71).ToString("F2"));
				comboBoxMachineModel.Items.Add("PB250 LF");
				listPistonArea.Add((1.66).ToString("F2"));
				comboBoxMachineModel.Items.Add("PB28 HF");
				listPistonArea.Add((4.71).ToString("F2"));
				comboBoxMachineModel.Items.Add("PB28 LF");
				listPistonArea.Add((1.66).ToString("F2"));
				comboBoxMachineModel.Items.Add("PB412 HF");
				listPistonArea.Add((11.78).ToString("F2"));
				comboBoxMachineModel.Items.Add("PB412 MF");
				listPistonArea.Add((6.01).ToString("F2"));
				comboBoxMachineModel.Items.Add("PB412 LF");
				listPistonArea.Add((3.14).ToString("F2"));
				comboBoxMachineModel.Items.Add("PB500 MF");
				listPistonArea.Add((6.01).ToString("F2"));
				comboBoxMachineModel.Items.Add("PB618 HF");
				listPistonArea.Add((11.78).ToString("F2"));
				comboBoxMachineModel.Items.Add("PB618 MF");
				listPistonArea.Add((6.01).ToString("F2"));
				comboBoxMachineModel.Items.Add("PB618 LF");
				listPistonArea.Add((3.14).ToString("F2"));
				comboBoxMachineModel.Items.Add("Rolling28 HP");
				listPistonArea.Add((1.66).ToString("F2"));
				comboBoxMachineModel.Items.Add("Rolling250CU HF");
				listPistonArea.Add((4.71).ToString("F2"));
				comboBoxMachineModel.Items.Add("Rolling250CU LF");
				listPistonArea.Add((1.66).ToString("F2"));
				comboBoxMachineModel.Items.Add("Rolling250 HF");
				listPistonArea.Add((4.71).ToString("F2"));
				comboBoxMachineModel.Items.Add("Rolling250 LF");
				listPistonArea.Add((1.66).ToString("F2"));
				comboBoxMachineModel.Items.Add("Rolling412 HP");
				listPistonArea.Add((3.14).ToString("F2"));
				comboBoxMachineModel.Items.Add("Sidewall 36 HF");
				listPistonArea.Add((29.44).ToString("F2"));
				// Added through the shared field so the Sidewinder comparison keeps matching this
				// item.
				comboBoxMachineModel.Items.Add(strSidewinderMech);
				listPistonArea.Add((1.0).ToString("F2"));
				comboBoxMachineModel.Items.Add("T250 HF");
				listPistonArea.Add((4.71).ToString("F2"));
				comboBoxMachineModel.Items.Add("T250 LF");
				listPistonArea.Add((1.66).ToString("F2"));
				comboBoxMachineModel.Items.Add("T250CU HF");
				listPistonArea.Add((4.71).ToString("F2"));
				comboBoxMachineModel.Items.Add("T250CU LF");
				listPistonArea.Add((1.66).ToString("F2"));
				comboBoxMachineModel.Items.Add("T28 HF");
				listPistonArea.Add((4.71).ToString("F2"));
				comboBoxMachineModel.Items.Add("T28 LF");
				listPistonArea.Add((1.66).ToString("F2"));
				comboBoxMachineModel.Items.Add("T28CU HF");
				listPistonArea.Add((4.71).ToString("F2"));
				comboBoxMachineModel.Items.Add("T28CU LF");
				listPistonArea.Add((1.66).ToString("F2"));
				comboBoxMachineModel.Items.Add("T412 HF");
				listPistonArea.Add((11.78).ToString("F2"));
				comboBoxMachineModel.Items.Add("T412 MF");
				listPistonArea.Add((6.01).ToString("F2"));
				comboBoxMachineModel.Items.Add("T412 LF");
				listPistonArea.Add((3.14).ToString("F2"));
				comboBoxMachineModel.Items.Add("T500 MF");
				listPistonArea.Add((6.01).ToString("F2"));
				comboBoxMachineModel.Items.Add("T618 HF");
				listPistonArea.Add((11.78).ToString("F2"));
				comboBoxMachineModel.Items.Add("T618 MF");
				listPistonArea.Add((6.01).ToString("F2"));
				comboBoxMachineModel.Items.Add("T630 HF");
				listPistonArea.Add((29.44).ToString("F2"));
				comboBoxMachineModel.Items.Add("T630 MF");
				listPistonArea.Add((15.32).ToString("F2"));
				comboBoxMachineModel.Items.Add("T630 LF");
				listPistonArea.Add((9.45).ToString("F2"));
				comboBoxMachineModel.Items.Add("T618 LF");
				listPistonArea.Add((3.14).ToString("F2"));
				comboBoxMachineModel.Items.Add("T900 HF");
				listPistonArea.Add((29.44).ToString("F2"));
				comboBoxMachineModel.Items.Add("T900 MF");
				listPistonArea.Add((15.32).ToString("F2"));
				comboBoxMachineModel.Items.Add("T900 LF");
				listPistonArea.Add((9.45).ToString("F2"));
				comboBoxMachineModel.Items.Add("T1200 HF");
				listPistonArea.Add((31.42).ToString("F2"));
				comboBoxMachineModel.Items.Add("T1200 MF");
				listPistonArea.Add((14.14).ToString("F2"));
				comboBoxMachineModel.Items.Add("250 McHiLYT LWR CYL");
				listPistonArea.Add((2.75).ToString("F2"));
				comboBoxMachineModel.Items.Add("250 McHiLYT UPR+LWR");
				listPistonArea.Add((4.21).ToString("F2"));
				comboBoxMachineModel.Items.Add("630 McHiLYT-HF");
				listPistonArea.Add((19.64).ToString("F2"));
				comboBoxMachineModel.Items.Add("630 McHiLYT-LF");
				listPistonArea.Add((3.14).ToString("F2"));
				comboBoxMachineModel.Items.Add("#1236 AutoMegaMc-H");
				listPistonArea.Add((15.32).ToString("F2"));
				comboBoxMachineModel.Items.Add("#1236 AutoMegaMc-L");
				listPistonArea.Add((6.77).ToString("F2"));
				comboBoxMachineModel.Items.Add("Talon™ 2000");
				listPistonArea.Add((32.99).ToString("F2"));
				// Must stay the last item. Other methods detect the unlisted case as SelectedIndex
				// == Items.Count - 1, and SetupFormSettingText replaces this last item with its
				// localized text. Its area of "1.00" is never shown, because the unlisted branch
				// loads the user's saved area instead.
				comboBoxMachineModel.Items.Add("Unlisted");
				listPistonArea.Add((1.0).ToString("F2"));
			}
			textBoxMachineID.Text = FormDL5.appRegistry.MachineID;
			// The saved index is applied first and the saved model text second; if neither leaves
			// a selection, the first model is chosen below.
			comboBoxMachineModel.SelectedIndex = FormDL5.appRegistry.MachineModelInx;
			comboBoxMachineModel.Text = FormDL5.appRegistry.MachineModel;
			if (comboBoxMachineModel.SelectedIndex == -1)
				comboBoxMachineModel.SelectedIndex = 0;
			// Applies the unlisted and Sidewinder rules to the restored selection. The fusion type
			// list is still empty at this point, so the Sidewinder check has no effect until
			// SetupFormSettingText runs it again.
			CheckAndUpdateUnlisted();
            CheckAndUpdateSidewinderMech();
		}

		/// <summary>
		/// Controls the form modes to set machine type
		/// </summary>
		void CheckAndUpdateUnlisted()
		{
            // Rebuilds the unit list from the current display texts on every call, replacing the
            // designer's fixed items, so unit labels follow a language change.
            comboBoxPistonAreaUnit.Items.Clear();
            comboBoxPistonAreaUnit.Items.Add(FormDL5.InchSqDisplayedText());
            comboBoxPistonAreaUnit.Items.Add(FormDL5.mmSqDisplayedText());
			// The last item means the model is unlisted. The user can type a model name and an
			// area and choose a unit, and all three are restored from the values saved by an
			// earlier Next.
			if (comboBoxMachineModel.SelectedIndex == (comboBoxMachineModel.Items.Count - 1))
			{
				textBoxMachineUnlisted.Visible = true;
				comboBoxPistonAreaUnit.Enabled = true;
				textBoxPistonArea.ReadOnly = false;
				textBoxMachineUnlisted.Text = FormDL5.appRegistry.UnlistedMachineModel;
				textBoxPistonArea.Text = FormDL5.appRegistry.UnlistedPistonArea;
				comboBoxPistonAreaUnit.Text = FormDL5.appRegistry.UnlistedPistonAreaUnit;
                // If the saved unit matched no item and the box was left empty, a unit is still
                // chosen: the mm text only when the saved text equals it, otherwise the inch text.
                if (comboBoxPistonAreaUnit.Text == "")
                {
                    if (FormDL5.appRegistry.UnlistedPistonAreaUnit == FormDL5.mmSqDisplayedText())
                        comboBoxPistonAreaUnit.Text = FormDL5.mmSqDisplayedText();
                    else
                        comboBoxPistonAreaUnit.Text = FormDL5.InchSqDisplayedText();
                }
			}
			else
			{
				// For a listed model, the area comes from listPistonArea at the same index and is
				// read-only, and the unit is fixed to the inch display text. For example,
				// selecting "#412 MF" shows "6.01" with the inch unit.
				textBoxMachineUnlisted.Visible = false;
				textBoxPistonArea.ReadOnly = true;
				// Clears any red error color left on the area box by a rejected Next on the
				// unlisted entry.
				textBoxPistonArea.BackColor = Color.White;
				comboBoxPistonAreaUnit.Enabled = false;
				textBoxPistonArea.Text = listPistonArea[comboBoxMachineModel.SelectedIndex];
                comboBoxPistonAreaUnit.Text = FormDL5.InchSqDisplayedText();
			}
		}

        /// <summary>
        /// Controls the form mode if the Sidewinder mech is selected
        /// </summary>
        void CheckAndUpdateSidewinderMech()
        {
            // Both branches need a selected fusion type. Until SetupFormSettingText fills
            // comboBoxFusionType its index is -1, so nothing changes.
            if (comboBoxMachineModel.SelectedIndex > -1)
            {
                // The Sidewinder machine fixes the fusion type at index 1 and hides the fusion
                // controls so the user cannot change it.
                if (comboBoxMachineModel.SelectedItem.ToString() == strSidewinderMech)
                {
                    if (comboBoxFusionType.SelectedIndex > -1)
                    {
                        comboBoxFusionType.SelectedIndex = 1;    // Sidewall Fusion
                        comboBoxFusionType.Visible = false;
                        labelFusionType.Visible = false;
                    }
                }
                else
                {
                    // Any other model shows the fusion type controls again; the fusion type that
                    // is already selected is left unchanged.
                    if (comboBoxFusionType.SelectedIndex > -1)
                    {
                        comboBoxFusionType.Visible = true;
                        labelFusionType.Visible = true;
                    }
                }
            }
        }

		/// <summary>
		/// Setup the form according to the language mode
		/// </summary>
		private void SetupFormSettingText()
		{
			// Remembered before the last model item is swapped, so the same position can be
			// selected again afterwards.
			int nSelection = comboBoxMachineModel.SelectedIndex;
			this.Text = FormDL5.GetDisplayText((int)displayTextSrns.iMachine);
			linkLabelMachineID.Text = FormDL5.GetDisplayText((int)displayTextSrns.iMachineID);
			labelMachineModel.Text = FormDL5.GetDisplayText((int)displayTextSrns.iModel);
			labelPistonArea.Text = FormDL5.GetDisplayText((int)displayTextSrns.iPistonArea);
			menuItemBack.Text = FormDL5.GetDisplayText((int)displayTextSrns.iBack);
			menuItemNext.Text = FormDL5.GetDisplayText((int)displayTextSrns.iNext);
			// Swaps the unlisted entry for its text in the current language while keeping it as
			// the last item.
			comboBoxMachineModel.Items.RemoveAt(comboBoxMachineModel.Items.Count - 1);
			comboBoxMachineModel.Items.Add(FormDL5.GetDisplayText((int)displayTextSrns.iUnlisted));
			comboBoxMachineModel.SelectedIndex = nSelection;
			labelFusionType.Text = FormDL5.GetDisplayText((int)displayTextSrns.iFusionType);
			labelSpecification.Text = FormDL5.GetDisplayText((int)displayTextSrns.iSpecification);
			int nFusionTypeInx;
			// Keeps the current fusion type across a language change. On the first call the list
			// is empty, so the saved index from the registry is used instead, and -1 becomes 0.
			if (comboBoxFusionType.SelectedIndex < 0)
				nFusionTypeInx = FormDL5.appRegistry.FusionTypeInx;
			else
				nFusionTypeInx = comboBoxFusionType.SelectedIndex;
			if (nFusionTypeInx == -1)
				nFusionTypeInx = 0;
			// Both lists are cleared and filled together so their indexes stay paired.
			// ConvertSpecIndexToSpecCode and the Sidewinder rule rely on this order: Butt 0,
			// Sidewall 1, Dual Containment 2, Miter 3.
			comboBoxFusionType.Items.Clear();
			listFusionTypeInEnglish.Clear();
			comboBoxFusionType.Items.Add(FormDL5.GetDisplayText((int)displayTextSrns.iButtFusion));
			listFusionTypeInEnglish.Add(FormDL5.GetEnglishText((int)displayTextSrns.iButtFusion));
			comboBoxFusionType.Items.Add(FormDL5.GetDisplayText((int)displayTextSrns.iSidewallFusion));
			listFusionTypeInEnglish.Add(FormDL5.GetEnglishText((int)displayTextSrns.iSidewallFusion));
			comboBoxFusionType.Items.Add(FormDL5.GetDisplayText((int)displayTextSrns.iDualContainment));
			listFusionTypeInEnglish.Add(FormDL5.GetEnglishText((int)displayTextSrns.iDualContainment));
            comboBoxFusionType.Items.Add(FormDL5.GetDisplayText((int)displayTextSrns.iMiter));
            listFusionTypeInEnglish.Add(FormDL5.GetEnglishText((int)displayTextSrns.iMiter));
            // Setting the index raises comboBoxFusionType_SelectedIndexChanged, which shows or
            // hides the specification controls for the chosen type.
            comboBoxFusionType.SelectedIndex = nFusionTypeInx;
			int nSpecInx;
			// Uses the same rule as the fusion type: keep the current choice, otherwise the saved
			// index, otherwise 0.
			if (comboBoxSpecification.SelectedIndex < 0)
				nSpecInx = FormDL5.appRegistry.SpecificationInx;
			else
				nSpecInx = comboBoxSpecification.SelectedIndex;
			if (nSpecInx == -1)
				nSpecInx = 0;
			comboBoxSpecification.Items.Clear();
			listSpecInEnglish.Clear();
			// The position of each spec here is the index that ConvertSpecIndexToSpecCode switches
			// on. Names with no translation use the same text for display and for English.
			AddSpecNameToLists("ASTM F2620");
			AddSpecNameToLists("ISO 21307:2011-05 " + FormDL5.GetDisplayText((int)displayTextSrns.iType1), "ISO 21307:2011-05 " + FormDL5.GetEnglishText((int)displayTextSrns.iType1));
			AddSpecNameToLists("ISO 21307:2011-05 " + FormDL5.GetDisplayText((int)displayTextSrns.iType2), "ISO 21307:2011-05 " + FormDL5.GetEnglishText((int)displayTextSrns.iType2));
			AddSpecNameToLists("ISO 21307:2011-05 " + FormDL5.GetDisplayText((int)displayTextSrns.iType3), "ISO 21307:2011-05 " + FormDL5.GetEnglishText((int)displayTextSrns.iType3));
			AddSpecNameToLists("GIS/PL2-3:2006-07");
			AddSpecNameToLists("Profuse");
			AddSpecNameToLists("WIS 4-32-08:2002-04");
			AddSpecNameToLists("DVS 2207-1 PE-HD:2005-09");
			AddSpecNameToLists("DVS 2207-11 PP:2008-08");
			AddSpecNameToLists("DS/INF 70-2 PE-HD:1992-05");
			AddSpecNameToLists("DS/INF 70-2 PP:1992-05");
			AddSpecNameToLists(FormDL5.GetDisplayText((int)displayTextSrns.iUnspecified), FormDL5.GetEnglishText((int)displayTextSrns.iUnspecified));
			comboBoxSpecification.SelectedIndex = nSpecInx;
			// Russian display text uses the regular font for the piston area label and the
			// specification box; every other language uses bold.
			if (FormDL5.strDisplayLanguage == "Русский")
			{
				this.labelPistonArea.Font = FormDL5.fontRegular;
				this.comboBoxSpecification.Font = FormDL5.fontRegular;
			}
			else
			{
				this.labelPistonArea.Font = FormDL5.fontBold;
				this.comboBoxSpecification.Font = FormDL5.fontBold;
			}
			// Re-applied because the model selection and the fusion list were just rebuilt. The
			// Sidewinder rule can take effect now, because a fusion type is selected.
			CheckAndUpdateUnlisted();
            CheckAndUpdateSidewinderMech();
		}

		/// <summary>
		/// Add a spec name to the list
		/// </summary>
		/// <param name="strSpecName"></param>
		void AddSpecNameToLists(string strSpecName, string strSpecNameInEnglish = null)
		{
			// The display text goes to the combo box and the English text goes to
			// listSpecInEnglish at the same index. When no English text is given, the display text
			// is stored in both places.
			comboBoxSpecification.Items.Add(strSpecName);
			listSpecInEnglish.Add(strSpecNameInEnglish ?? strSpecName);
		}

		/// <summary>
		/// Converts the menu selection index to a spec code
		/// </summary>
		void ConvertSpecIndexToSpecCode()
		{
			// Stores a spec code in the registry from the fusion type and, for butt fusion only,
			// the specification index; the cases follow the item order built in
			// SetupFormSettingText. For example, Butt Fusion with specification index 4 gives
			// specCode.iGIS. With no fusion type selected (index -1), no case matches and the
			// stored code is left as it was.
			int nSelectedFusionTypeMenuItemInx = comboBoxFusionType.SelectedIndex;
			switch (nSelectedFusionTypeMenuItemInx)
			{
				case 0:		// Butt Fusion
					switch (comboBoxSpecification.SelectedIndex)
					{
						case 0:		// ASTM F2620
							FormDL5.appRegistry.FusionTypeSpecCode = (int)specCode.iASTM;
							break;
						case 1:		// ISO 21307 Type 1
							FormDL5.appRegistry.FusionTypeSpecCode = (int)specCode.iISO_Type1;
							break;
						case 2:		// ISO 21307 Type 2
							FormDL5.appRegistry.FusionTypeSpecCode = (int)specCode.iISO_Type2;
							break;
						case 3:		// ISO 21307 Type 3
							FormDL5.appRegistry.FusionTypeSpecCode = (int)specCode.iISO_Type3;
							break;
						case 4:		// GIS
							FormDL5.appRegistry.FusionTypeSpecCode = (int)specCode.iGIS;
							break;
						case 5:		// Profuse
							FormDL5.appRegistry.FusionTypeSpecCode = (int)specCode.iProfuse;
							break;
						case 6:		// WIS
							FormDL5.appRegistry.FusionTypeSpecCode = (int)specCode.iWIS;
							break;
						case 7:		// DVS 2207-1 PE-HD
							FormDL5.appRegistry.FusionTypeSpecCode = (int)specCode.iDVS1_PE;
							break;
						case 8:		// DVS 2207-11 PP
							FormDL5.appRegistry.FusionTypeSpecCode = (int)specCode.iDVS11_PP;
							break;
						case 9:		// DS/INF PE-HD
							FormDL5.appRegistry.FusionTypeSpecCode = (int)specCode.iDSINF_PE;
							break;
						case 10:		// DS/INF PP
							FormDL5.appRegistry.FusionTypeSpecCode = (int)specCode.iDSINF_PP;
							break;
						// Index 11, the Unspecified entry, and any index without its own case map
						// to the unspecified code.
						default:
							FormDL5.appRegistry.FusionTypeSpecCode = (int)specCode.iUnspecified;
							break;
					}
					break;
				case 1:		// Sidewall Fusion
					FormDL5.appRegistry.FusionTypeSpecCode = (int)specCode.iSidewall;
					break;
				case 2:		// Dual Containment
					FormDL5.appRegistry.FusionTypeSpecCode = (int)specCode.iDualContainment;
					break;
				case 3:     // Miter
					FormDL5.appRegistry.FusionTypeSpecCode = (int)specCode.iMiter;
					break;
			}
		}

		/// <summary>
		/// Localizes the texts and fills the fusion and specification lists before the menu
		/// handlers are allowed to act.
		/// </summary>
		private void FormMachine_Load(object sender, System.EventArgs e)
		{
			SetupFormSettingText();
			bFormLoaded = true;
		}

		/// <summary>
		/// Click on back menu item
		/// </summary>
		private void menuItemBack_Click(object sender, System.EventArgs e)
		{
			// Ignored before Load completes and after the form has begun closing.
			if (bFormLoaded)
			{
				bFormLoaded = false;
				// Hides the soft keyboard before the form closes.
				inputPanelMachine.Enabled = false;
				FormDL5.StepCode = FormDL5.ActionCode.BACK;
				this.Close();
			}
		}

        /// <summary>
        /// Checks to see if it is the manually entered machine
        /// </summary>
        /// <param name="strMachineName"></param>
        /// <returns> true if manual </returns>
        public static bool IsManualMachine(string strMachineName)
        {
            // Returns true only for these six fixed model names.
            // comboBoxMachineModel_SelectedIndexChanged uses it to hide the piston area controls
            // when one of them is selected.
            return ((strMachineName == "Mini-Mc®") || (strMachineName == "1LC") || (strMachineName == "2LC")
                || (strMachineName == "2CU") || (strMachineName == "#14") || (strMachineName == "#26"));
        }
        
		/// <summary>
		/// Click on next menu item
		/// </summary>
		private void menuItemNext_Click(object sender, System.EventArgs e)
		{
			if (bFormLoaded)
			{
				// Everything before the model-specific branch is written to the registry ahead of
				// validation. If the unlisted area is then rejected, these values stay stored
				// while the form remains open.
				FormDL5.appRegistry.MachineModelInx = comboBoxMachineModel.SelectedIndex;
				FormDL5.appRegistry.MachineModel = comboBoxMachineModel.Text.Trim();
				FormDL5.appRegistry.MachineID = textBoxMachineID.Text.Trim();
				FormDL5.appRegistry.PistonArea = textBoxPistonArea.Text.Trim();
				FormDL5.appRegistry.PistonAreaUnit = comboBoxPistonAreaUnit.Text.Trim();
				// Both the localized text and its English pair are stored; the English value is
				// read from the list at the same index.
				FormDL5.appRegistry.FusionType = comboBoxFusionType.SelectedItem.ToString();
				FormDL5.appRegistry.FusionTypeInEnglish = listFusionTypeInEnglish[comboBoxFusionType.SelectedIndex];
				FormDL5.appRegistry.FusionTypeInx = comboBoxFusionType.SelectedIndex;
				FormDL5.appRegistry.Specification = comboBoxSpecification.SelectedItem.ToString();
				FormDL5.appRegistry.SpecificationInEnglish = listSpecInEnglish[comboBoxSpecification.SelectedIndex];
				FormDL5.appRegistry.SpecificationInx = comboBoxSpecification.SelectedIndex;
				// Sets FusionTypeSpecCode, which the test below reads.
				ConvertSpecIndexToSpecCode();
				// Sidewall, dual containment and miter fusions have no specification, so the
				// stored names are blanked, while the saved spec index is kept.
				if (FormDL5.appRegistry.FusionTypeSpecCode == (int)specCode.iSidewall
					|| FormDL5.appRegistry.FusionTypeSpecCode == (int)specCode.iDualContainment
                    || FormDL5.appRegistry.FusionTypeSpecCode == (int)specCode.iMiter)
				{
					FormDL5.appRegistry.Specification = "";
					FormDL5.appRegistry.SpecificationInEnglish = "";
				}
				if (comboBoxMachineModel.SelectedIndex == (comboBoxMachineModel.Items.Count - 1)) // "Unlisted"
				{
					// The typed name also becomes the model text used for the report.
					FormDL5.appRegistry.UnlistedMachineModel = textBoxMachineUnlisted.Text.Trim();
					FormDL5.appRegistry.strMachineModelDataForReport = FormDL5.appRegistry.UnlistedMachineModel;
					string strArea = textBoxPistonArea.Text.Trim();
					double nArea = 0;
					try
					{
						nArea = Convert.ToDouble(strArea);
					}
					catch
					{
						nArea = 0;
					}
					if (strArea == "" || nArea == 0.0)
					{
						textBoxPistonArea.BackColor = Color.Red;
						return;
					}
					FormDL5.appRegistry.UnlistedPistonArea = strArea;
					FormDL5.appRegistry.UnlistedPistonAreaUnit = comboBoxPistonAreaUnit.Text.Trim();
					// The report text joins the area and the unit with a space: "12.5" with the
					// inch unit gives "12.5 " followed by the inch display text.
					FormDL5.appRegistry.strPistonAreaForReport = strArea + " " + FormDL5.appRegistry.UnlistedPistonAreaUnit;
				}
				else
				{
					// For a listed model, the report uses the model name and the area taken from
					// listPistonArea with its fixed unit, for example "4.71" followed by a space
					// and the inch text.
					FormDL5.appRegistry.strMachineModelDataForReport = FormDL5.appRegistry.MachineModel;
					FormDL5.appRegistry.strPistonAreaForReport = FormDL5.appRegistry.PistonArea + " " + FormDL5.appRegistry.PistonAreaUnit;
				}
				inputPanelMachine.Enabled = false;
				FormDL5.StepCode = FormDL5.ActionCode.NEXT;
				// Cleared so any further Back or Next click on the closing form does nothing.
				bFormLoaded = false;
				this.Close();
			}
		}

		/// <summary>
		/// No return key allowed
		/// </summary>
		private void textBoxMachineID_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			processKey.RemoveReturnKey(e);
		}

		/// <summary>
		/// No return key allowed
		/// </summary>
		private void textBoxMachineUnlisted_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			processKey.RemoveReturnKey(e);
		}

		/// <summary>
		/// Only numbers allowed
		/// </summary>
		private void textBoxPistonArea_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Key filtering is left to KeyProcess, which is given the current text. Any key press
			// also clears the red error color that menuItemNext_Click sets on a rejected area.
			processKey.NumericAndBackKeysOnly(textBoxPistonArea.Text, e);
			textBoxPistonArea.BackColor = Color.White;
		}

		/// <summary>
		/// Select the language
		/// </summary>
		private void linkLabelMachineID_Click(object sender, System.EventArgs e)
		{
			// Toggles the program-wide display language, then rebuilds this form's texts and lists
			// so the current selections carry over into the new language.
			FormDL5.ToggleDisplayLanguage();
			SetupFormSettingText();
		}

		/// <summary>
		/// Check for the Unlisted machine
		/// </summary>
		private void comboBoxMachineModel_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The typed unlisted name is saved before CheckAndUpdateUnlisted reloads it from the
			// registry, and put back afterwards. This lets a name that was typed but not yet saved
			// survive a model switch. If the box was empty, it stays empty rather than taking the
			// saved value.
			string strText = "";
			if (textBoxMachineUnlisted.Text.Trim() != "")
				strText = textBoxMachineUnlisted.Text.Trim();
			CheckAndUpdateUnlisted();
            CheckAndUpdateSidewinderMech();
			textBoxMachineUnlisted.Text = strText;
			// Hides the piston area label, box and unit for models that IsManualMachine reports as
			// manual, and shows them for all others.
			labelPistonArea.Visible = textBoxPistonArea.Visible = comboBoxPistonAreaUnit.Visible = !IsManualMachine(comboBoxMachineModel.Text.Trim());
		}

		/// <summary>
		/// Display the specifications if Butt Fusion selected
		/// </summary>
		private void comboBoxFusionType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Hides the soft keyboard while the fusion type is being chosen.
			inputPanelMachine.Enabled = false;
			// Only butt fusion uses a specification. This matches ConvertSpecIndexToSpecCode,
			// which reads the spec index only for that case.
			if (comboBoxFusionType.SelectedIndex == 0)		// Butt Fusion
			{
				comboBoxSpecification.Visible = true;
				labelSpecification.Visible = true;
			}
			else
			{
				comboBoxSpecification.Visible = false;
				labelSpecification.Visible = false;
			}
		}

		/// <summary>
		/// The list boxes take no typed text, so giving one focus hides the soft keyboard.
		/// </summary>
		private void comboBoxFusionType_GotFocus(object sender, System.EventArgs e)
		{
			inputPanelMachine.Enabled = false;
		}

		private void comboBoxSpecification_GotFocus(object sender, System.EventArgs e)
		{
			inputPanelMachine.Enabled = false;
		}

		private void comboBoxSpecification_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			inputPanelMachine.Enabled = false;
		}

		/// <summary>
		/// Each time the form is activated, it asks the shell for full-screen mode with the Start
		/// icon hidden.
		/// </summary>
		private void FormMachine_Activated(object sender, System.EventArgs e)
		{
			SHapi.SHFullScreen(this.Handle, SHapi.SHFS_HIDESTARTICON);
		}

		#region windows generated dispose code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases the designer container, which owns the input panel, only on an explicit
			// dispose.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.inputPanelMachine = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
			this.textBoxMachineID = new System.Windows.Forms.TextBox();
			this.labelMachineModel = new System.Windows.Forms.Label();
			this.textBoxMachineUnlisted = new System.Windows.Forms.TextBox();
			this.labelPistonArea = new System.Windows.Forms.Label();
			this.textBoxPistonArea = new System.Windows.Forms.TextBox();
			this.labelSpecification = new System.Windows.Forms.Label();
			this.labelFusionType = new System.Windows.Forms.Label();
			this.linkLabelMachineID = new System.Windows.Forms.LinkLabel();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItemBack = new System.Windows.Forms.MenuItem();
			this.menuItemNext = new System.Windows.Forms.MenuItem();
			this.comboBoxMachineModel = new System.Windows.Forms.ComboBox();
			this.comboBoxPistonAreaUnit = new System.Windows.Forms.ComboBox();
			this.comboBoxFusionType = new System.Windows.Forms.ComboBox();
			this.comboBoxSpecification = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// textBoxMachineID
			// 
			this.textBoxMachineID.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxMachineID.Location = new System.Drawing.Point(67, 3);
			this.textBoxMachineID.MaxLength = 30;
			this.textBoxMachineID.Multiline = true;
			this.textBoxMachineID.Name = "textBoxMachineID";
			this.textBoxMachineID.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
			this.textBoxMachineID.Size = new System.Drawing.Size(172, 37);
			this.textBoxMachineID.TabIndex = 1;
			this.textBoxMachineID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMachineID_KeyPress);
			// 
			// labelMachineModel
			// 
			this.labelMachineModel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelMachineModel.Location = new System.Drawing.Point(7, 44);
			this.labelMachineModel.Name = "labelMachineModel";
			this.labelMachineModel.Size = new System.Drawing.Size(59, 20);
			this.labelMachineModel.Text = "Model:";
			this.labelMachineModel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxMachineUnlisted
			// 
			this.textBoxMachineUnlisted.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxMachineUnlisted.Location = new System.Drawing.Point(7, 66);
			this.textBoxMachineUnlisted.MaxLength = 25;
			this.textBoxMachineUnlisted.Name = "textBoxMachineUnlisted";
			this.textBoxMachineUnlisted.Size = new System.Drawing.Size(232, 21);
			this.textBoxMachineUnlisted.TabIndex = 4;
			this.textBoxMachineUnlisted.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMachineUnlisted_KeyPress);
			// 
			// labelPistonArea
			// 
			this.labelPistonArea.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelPistonArea.Location = new System.Drawing.Point(-4, 93);
			this.labelPistonArea.Name = "labelPistonArea";
			this.labelPistonArea.Size = new System.Drawing.Size(104, 20);
			this.labelPistonArea.Text = "Piston Area:";
			this.labelPistonArea.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxPistonArea
			// 
			this.textBoxPistonArea.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxPistonArea.Location = new System.Drawing.Point(102, 90);
			this.textBoxPistonArea.MaxLength = 6;
			this.textBoxPistonArea.Name = "textBoxPistonArea";
			this.textBoxPistonArea.Size = new System.Drawing.Size(69, 21);
			this.textBoxPistonArea.TabIndex = 6;
			this.textBoxPistonArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPistonArea_KeyPress);
			// 
			// labelSpecification
			// 
			this.labelSpecification.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelSpecification.Location = new System.Drawing.Point(5, 145);
			this.labelSpecification.Name = "labelSpecification";
			this.labelSpecification.Size = new System.Drawing.Size(172, 20);
			this.labelSpecification.Text = "Specification:";
			// 
			// labelFusionType
			// 
			this.labelFusionType.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelFusionType.Location = new System.Drawing.Point(-4, 121);
			this.labelFusionType.Name = "labelFusionType";
			this.labelFusionType.Size = new System.Drawing.Size(104, 20);
			this.labelFusionType.Text = "Fusion Type:";
			this.labelFusionType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// linkLabelMachineID
			// 
			this.linkLabelMachineID.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.linkLabelMachineID.ForeColor = System.Drawing.Color.Black;
			this.linkLabelMachineID.Location = new System.Drawing.Point(7, 3);
			this.linkLabelMachineID.Name = "linkLabelMachineID";
			this.linkLabelMachineID.Size = new System.Drawing.Size(59, 20);
			this.linkLabelMachineID.TabIndex = 20;
			this.linkLabelMachineID.Text = "ID:";
			this.linkLabelMachineID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkLabelMachineID.Click += new System.EventHandler(this.linkLabelMachineID_Click);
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
			// comboBoxMachineModel
			// 
			this.comboBoxMachineModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMachineModel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.comboBoxMachineModel.Location = new System.Drawing.Point(67, 42);
			this.comboBoxMachineModel.Name = "comboBoxMachineModel";
			this.comboBoxMachineModel.Size = new System.Drawing.Size(172, 22);
			this.comboBoxMachineModel.TabIndex = 64;
			this.comboBoxMachineModel.SelectedIndexChanged += new System.EventHandler(this.comboBoxMachineModel_SelectedIndexChanged);
			// 
			// comboBoxPistonAreaUnit
			// 
			this.comboBoxPistonAreaUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPistonAreaUnit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.comboBoxPistonAreaUnit.Items.Add("in²");
			this.comboBoxPistonAreaUnit.Items.Add("cm²");
			this.comboBoxPistonAreaUnit.Location = new System.Drawing.Point(174, 90);
			this.comboBoxPistonAreaUnit.Name = "comboBoxPistonAreaUnit";
			this.comboBoxPistonAreaUnit.Size = new System.Drawing.Size(63, 22);
			this.comboBoxPistonAreaUnit.TabIndex = 65;
			// 
			// comboBoxFusionType
			// 
			this.comboBoxFusionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFusionType.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.comboBoxFusionType.Location = new System.Drawing.Point(99, 117);
			this.comboBoxFusionType.Name = "comboBoxFusionType";
			this.comboBoxFusionType.Size = new System.Drawing.Size(138, 22);
			this.comboBoxFusionType.TabIndex = 66;
			this.comboBoxFusionType.SelectedIndexChanged += new System.EventHandler(this.comboBoxFusionType_SelectedIndexChanged);
			this.comboBoxFusionType.GotFocus += new System.EventHandler(this.comboBoxFusionType_GotFocus);
			// 
			// comboBoxSpecification
			// 
			this.comboBoxSpecification.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSpecification.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.comboBoxSpecification.Location = new System.Drawing.Point(3, 162);
			this.comboBoxSpecification.Name = "comboBoxSpecification";
			this.comboBoxSpecification.Size = new System.Drawing.Size(234, 22);
			this.comboBoxSpecification.TabIndex = 67;
			this.comboBoxSpecification.SelectedIndexChanged += new System.EventHandler(this.comboBoxSpecification_SelectedIndexChanged);
			this.comboBoxSpecification.GotFocus += new System.EventHandler(this.comboBoxSpecification_GotFocus);
			// 
			// FormMachine
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.comboBoxSpecification);
			this.Controls.Add(this.comboBoxFusionType);
			this.Controls.Add(this.comboBoxPistonAreaUnit);
			this.Controls.Add(this.comboBoxMachineModel);
			this.Controls.Add(this.textBoxMachineUnlisted);
			this.Controls.Add(this.linkLabelMachineID);
			this.Controls.Add(this.labelSpecification);
			this.Controls.Add(this.labelFusionType);
			this.Controls.Add(this.textBoxPistonArea);
			this.Controls.Add(this.labelPistonArea);
			this.Controls.Add(this.labelMachineModel);
			this.Controls.Add(this.textBoxMachineID);
			this.Menu = this.mainMenu1;
			this.Name = "FormMachine";
			this.Text = "Machine";
			this.Load += new System.EventHandler(this.FormMachine_Load);
			this.Activated += new System.EventHandler(this.FormMachine_Activated);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
