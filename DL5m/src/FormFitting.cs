/*
 * Runs one Windows CE wizard step that collects fitting details: pipe material (the last material
 * item switches to a free-text entry), fitting type, main and outlet sizes with units, base type,
 * and whether forces come from the fitting label or pressures are calculated. The constructor
 * restores earlier choices from FormDL5.appRegistry, Load localizes every text and sets the
 * free-text box's visibility, and Back or Next sets FormDL5.StepCode and closes the form. Next
 * first writes the choices back to the registry and builds a multi-line report string from them.
 * The bFormLoaded flag gates both menu handlers so they act only after Load and not again after
 * closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace DL5m
{
    /// <summary>
    /// Summary description for FormFitting.
    /// </summary>
    public class FormFitting : System.Windows.Forms.Form  
    {
        /// <summary>
        /// Soft input panel; Back and Next disable it before the form closes.
        /// </summary>
        private Microsoft.WindowsCE.Forms.InputPanel inputPanelFitting;
        /// <summary>
        /// Shared key-filtering helper used by the KeyPress handlers.
        /// </summary>
        KeyProcess processKey = new KeyProcess();
        
        /// <summary>
        /// Set true at the end of Load and false by Back and Next; while false both menu handlers
        /// do nothing, so clicks before Load or after closing are ignored.
        /// </summary>
        private bool bFormLoaded;
        PipeMaterial pipeMaterial = new PipeMaterial();
        private System.Windows.Forms.LinkLabel linkLabelMaterial;
        private System.Windows.Forms.TextBox textBoxUnlistedMaterial;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.Label labelMain;
        private System.Windows.Forms.Label labelOutlet;
        private System.Windows.Forms.TextBox textBoxMainSize;
        private System.Windows.Forms.TextBox textBoxOutletSize;
        private System.Windows.Forms.Label labelBaseType;
        private System.Windows.Forms.Panel panelPressureDataSource;
        private System.Windows.Forms.RadioButton radioButtonCalcPressure;
        private System.Windows.Forms.RadioButton radioButtonEnterForces;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItemBack;
        private System.Windows.Forms.MenuItem menuItemNext;
        private System.Windows.Forms.ComboBox comboBoxMaterial;
        private System.Windows.Forms.ComboBox comboBoxFittingType;
        private System.Windows.Forms.ComboBox comboBoxMainSizeUnit;
        private System.Windows.Forms.ComboBox comboBoxOutletSizeUnit;
        /// <summary>
        /// English texts kept in the same order as comboBoxFittingType items, so index i here
        /// matches item i there.
        /// </summary>
        private List<string> listFittingTypeInEnglish = new List<string>();
        /// <summary>
        /// English texts in the same order as comboBoxBaseType items.
        /// </summary>
        private List<string> listFittingBaseTypeInEnglish = new List<string>();
        private System.Windows.Forms.ComboBox comboBoxBaseType;
        private System.ComponentModel.IContainer components;

        public FormFitting()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            bFormLoaded = false;

            linkLabelMaterial.TabStop = false;

            //--Measurement Material Combo Box
            pipeMaterial.LoadPipeMaterialList(comboBoxMaterial);
            // The stored index drives the first selection; a stored -1 leaves nothing selected and
            // is caught just below.
            comboBoxMaterial.SelectedIndex = FormDL5.appRegistry.MaterialInx;
            comboBoxMaterial.Text = Convert.ToString(comboBoxMaterial.SelectedItem);

            // No selection resets both the combo and the registry to the first material.
            if (comboBoxMaterial.SelectedIndex == -1)
            {
                //Handle error for index -1, register material not offered
                comboBoxMaterial.SelectedIndex = FormDL5.appRegistry.MaterialInx = 0;
            }

            // After the index is reapplied, a stored material name that is still in the list takes
            // precedence, so the name wins if list order differs from the stored index.
            comboBoxMaterial.SelectedIndex = FormDL5.appRegistry.MaterialInx;
            if (comboBoxMaterial.Items.Contains(FormDL5.appRegistry.PipeMaterial))
                comboBoxMaterial.SelectedItem = FormDL5.appRegistry.PipeMaterial;

            textBoxUnlistedMaterial.Text  = FormDL5.appRegistry.UnlistedMaterial;
            textBoxMainSize.Text = FormDL5.appRegistry.FittingMainSize;
            comboBoxMainSizeUnit.SelectedItem = FormDL5.appRegistry.FittingMainUnit;            
            textBoxOutletSize.Text = FormDL5.appRegistry.FittingOutletSize;
            comboBoxOutletSizeUnit.SelectedItem = FormDL5.appRegistry.FittingOutletUnit;            
            // The two radio buttons are set as opposites, so exactly one starts checked.
            radioButtonEnterForces.Checked = FormDL5.appRegistry.EnterForceFromFittingLabel;
            radioButtonCalcPressure.Checked = !radioButtonEnterForces.Checked; 

        }

        private void textBoxUnlistedMaterial_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            processKey.RemoveReturnKey(e);
        }

        //---------------------------------------------------------------------
        // FormLoad
        //---------------------------------------------------------------------
        private void FormFitting_Load(object sender, System.EventArgs e)
        {

            // Uses the material selection made in the constructor; it runs before
            // SetupFormSettingText replaces the last material item.
            CheckAndUpdateUnlisted();

            SetupFormSettingText();

            // Only from here on do the Back and Next menu items respond.
            bFormLoaded = true;
        }


        /// <summary>
        /// Called from Load and again on each language toggle, so it clears and rebuilds both
        /// choice lists and reselects from the registry indices, not from the unsaved on-screen
        /// choices.
        /// </summary>
        private void SetupFormSettingText() 
        {
            this.Text = FormDL5.GetDisplayText(118); //"Fitting"
            menuItemBack.Text = FormDL5.GetDisplayText(8);  //"<< Back";
            menuItemNext.Text	= FormDL5.GetDisplayText(9);  //"Next >>";
            linkLabelMaterial.Text = FormDL5.GetDisplayText(36);    //"Material";    

            //Type: Main: Outlet:
            labelType.Text = FormDL5.GetDisplayText(145) + ":";
            labelMain.Text = FormDL5.GetDisplayText(123) + ":";
            labelOutlet.Text = FormDL5.GetDisplayText(124) + ":";
            labelBaseType.Text = FormDL5.GetDisplayText(125) + ":";

            //Setup Fitting Type Choice List
            comboBoxFittingType.Items.Clear();          
            // Cleared together with the combo so the two lists stay index-aligned.
            listFittingTypeInEnglish.Clear();

            comboBoxFittingType.Items.Add(FormDL5.GetDisplayText(119));
            listFittingTypeInEnglish.Add(FormDL5.GetEnglishText(119));

            comboBoxFittingType.Items.Add(FormDL5.GetDisplayText(120));
            listFittingTypeInEnglish.Add(FormDL5.GetEnglishText(120));

            comboBoxFittingType.Items.Add(FormDL5.GetDisplayText(121));
            listFittingTypeInEnglish.Add(FormDL5.GetEnglishText(121));

            comboBoxFittingType.Items.Add(FormDL5.GetDisplayText(122));
            listFittingTypeInEnglish.Add(FormDL5.GetEnglishText(122));

            // The stored index must lie within 0 to 3, the four items just added.
            comboBoxFittingType.SelectedIndex = FormDL5.appRegistry.FittingTypeInx;

            //Setup Base Type Choice List
            comboBoxBaseType.Items.Clear();             
            listFittingBaseTypeInEnglish.Clear();

            comboBoxBaseType.Items.Add(FormDL5.GetDisplayText(126));
            listFittingBaseTypeInEnglish.Add(FormDL5.GetEnglishText(126));

            comboBoxBaseType.Items.Add(FormDL5.GetDisplayText(127));
            listFittingBaseTypeInEnglish.Add(FormDL5.GetEnglishText(127));

            // The stored index must lie within 0 to 1.
            comboBoxBaseType.SelectedIndex = FormDL5.appRegistry.FittingBaseTypeInx;

            radioButtonEnterForces.Text = FormDL5.GetDisplayText(128);
            radioButtonCalcPressure.Text = FormDL5.GetDisplayText(129);

            //--Measurement Material Combo Box
            int idx = comboBoxMaterial.SelectedIndex;
            // The last material item is the unlisted entry; it is removed and re-added in the
            // current language, then the saved index is restored. With 6 items and idx 5,
            // RemoveAt(5) and Add put the new text back at 5 before SelectedIndex = 5.
            comboBoxMaterial.Items.RemoveAt(comboBoxMaterial.Items.Count - 1);
            comboBoxMaterial.Items.Add(FormDL5.GetDisplayText(19));  //Unlisted add to end of list           
            comboBoxMaterial.SelectedIndex = idx;

            // Font weight depends on an exact match of the display language name.
            if (FormDL5.strDisplayLanguage == "Русский")
                radioButtonEnterForces.Font = FormDL5.fontRegular;
            else
                radioButtonEnterForces.Font = FormDL5.fontBold;
                
        }

        /// <summary>
        /// The last material item means unlisted: its selection shows the free-text box refilled
        /// from the registry, and any other selection hides it. With 6 items, index 5 shows the
        /// box.
        /// </summary>
        private void CheckAndUpdateUnlisted()
        {
            if (comboBoxMaterial.SelectedIndex == (comboBoxMaterial.Items.Count - 1))
            {
                textBoxUnlistedMaterial.Visible = true;
                textBoxUnlistedMaterial.Text = FormDL5.appRegistry.UnlistedMaterial;
            }
            else
                textBoxUnlistedMaterial.Visible = false;
        }

        //---------------------------------------------------------------------
        // Back
        //---------------------------------------------------------------------
        private void menuItemBack_Click(object sender, System.EventArgs e)
        {
            if (bFormLoaded == true)
            {
                bFormLoaded = false;
                inputPanelFitting.Enabled = false;

                // Tells the caller which way the wizard moves; Back stores none of the entries.
                FormDL5.StepCode = FormDL5.ActionCode.BACK;

                this.Close();
            }
        }

        //---------------------------------------------------------------------
        // Next
        //---------------------------------------------------------------------
        private void menuItemNext_Click(object sender, System.EventArgs e)
        {
            if (bFormLoaded == true)
            {
                FormDL5.appRegistry.MaterialInx = comboBoxMaterial.SelectedIndex;
                // Requires a material and a main unit to be selected, since SelectedItem is
                // dereferenced.
                FormDL5.appRegistry.PipeMaterial = comboBoxMaterial.SelectedItem.ToString().Trim();
                FormDL5.appRegistry.UnlistedMaterial = textBoxUnlistedMaterial.Text.Trim();
                FormDL5.appRegistry.FittingMainSize = textBoxMainSize.Text.Trim();
                FormDL5.appRegistry.FittingMainUnit = comboBoxMainSizeUnit.SelectedItem.ToString().Trim();

                FormDL5.appRegistry.FittingTypeInx = comboBoxFittingType.SelectedIndex;

                // These assignments replace the trimmed values set above, so the stored main size
                // and unit end up as the raw control text.
                FormDL5.appRegistry.FittingMainSize = textBoxMainSize.Text;
                FormDL5.appRegistry.FittingMainUnit = comboBoxMainSizeUnit.Text;

                FormDL5.appRegistry.FittingOutletSize = textBoxOutletSize.Text;
                FormDL5.appRegistry.FittingOutletUnit = comboBoxOutletSizeUnit.Text;
                
                FormDL5.appRegistry.FittingBaseTypeInx = comboBoxBaseType.SelectedIndex;

                FormDL5.appRegistry.EnterForceFromFittingLabel = radioButtonEnterForces.Checked;

                // Reads the registry values written above, so it has to come after them.
                AssemblePipeInfo();

                bFormLoaded = false;
                inputPanelFitting.Enabled = false;

                FormDL5.StepCode = FormDL5.ActionCode.NEXT;

                this.Close();
            }
        }

        /// <summary>
        /// Builds four CRLF-separated lines: material, fitting type, "main x outlet" sizes, and
        /// base type followed by display text 130, with FormDL5.strIndentSpacing before lines two
        /// to four. Main "4" and outlet "2", both with unit " IPS" (led by an inch mark), give a
        /// size line of 4" IPS x 2" IPS.
        /// </summary>
        private void AssemblePipeInfo()
        {
            string strTemp;


            // With the unlisted item selected, the free-text material from the registry replaces
            // the list name.
            if (comboBoxMaterial.SelectedIndex == (comboBoxMaterial.Items.Count - 1))
                strTemp = FormDL5.appRegistry.UnlistedMaterial;
            else
                strTemp = FormDL5.appRegistry.PipeMaterial + "";

            
            strTemp = strTemp + "\r\n" + FormDL5.strIndentSpacing + comboBoxFittingType.SelectedItem;

            strTemp = strTemp + "\r\n" + FormDL5.strIndentSpacing + textBoxMainSize.Text + comboBoxMainSizeUnit.SelectedItem
                    + " x " + textBoxOutletSize.Text + comboBoxOutletSizeUnit.SelectedItem;

            strTemp = strTemp + "\r\n" + FormDL5.strIndentSpacing + comboBoxBaseType.SelectedItem + " " +  FormDL5.GetDisplayText(130);
            
            // Stored in the registry for later report output.
            FormDL5.appRegistry.strPipeDataForReport = strTemp;
        }


        private void textBoxMainSize_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Each key is filtered by the helper, and the box's background is reset to white on
            // every key press.
            processKey.NumericAndBackKeysOnly(textBoxMainSize.Text, e);
            textBoxMainSize.BackColor = Color.White;
        }
       

        //---------------------------------------------------------------------
        // comboBoxMaterial CurrentItemChanged
        //---------------------------------------------------------------------
        private void comboBoxMaterial_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string strTemp = "";

            // Keeps the user's typed text across the visibility change, because
            // CheckAndUpdateUnlisted reloads the registry value when it shows the box.
            if (textBoxUnlistedMaterial.Text.Trim() != "")
            {
                strTemp = textBoxUnlistedMaterial.Text.Trim();
            }

            CheckAndUpdateUnlisted();
            // An empty box stays empty here, overriding the registry value that
            // CheckAndUpdateUnlisted loaded.
            textBoxUnlistedMaterial.Text = strTemp;

        }

        private void textBoxOutletSize_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            processKey.NumericAndBackKeysOnly(textBoxOutletSize.Text, e);
            textBoxOutletSize.BackColor = Color.White;
        }

        private void linkLabelMaterial_Click(object sender, System.EventArgs e)
        {
            // Clicking the Material label switches the display language, then re-localizes all
            // texts and choice lists.
            FormDL5.ToggleDisplayLanguage();
            SetupFormSettingText();
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Disposes container-owned components, among them the input panel, only on an explicit
            // dispose.
            if( disposing )
            {
                if (components != null) 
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
            this.inputPanelFitting = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.linkLabelMaterial = new System.Windows.Forms.LinkLabel();
            this.textBoxUnlistedMaterial = new System.Windows.Forms.TextBox();
            this.labelType = new System.Windows.Forms.Label();
            this.labelMain = new System.Windows.Forms.Label();
            this.labelOutlet = new System.Windows.Forms.Label();
            this.textBoxMainSize = new System.Windows.Forms.TextBox();
            this.textBoxOutletSize = new System.Windows.Forms.TextBox();
            this.labelBaseType = new System.Windows.Forms.Label();
            this.panelPressureDataSource = new System.Windows.Forms.Panel();
            this.radioButtonCalcPressure = new System.Windows.Forms.RadioButton();
            this.radioButtonEnterForces = new System.Windows.Forms.RadioButton();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemBack = new System.Windows.Forms.MenuItem();
            this.menuItemNext = new System.Windows.Forms.MenuItem();
            this.comboBoxMaterial = new System.Windows.Forms.ComboBox();
            this.comboBoxFittingType = new System.Windows.Forms.ComboBox();
            this.comboBoxMainSizeUnit = new System.Windows.Forms.ComboBox();
            this.comboBoxOutletSizeUnit = new System.Windows.Forms.ComboBox();
            this.comboBoxBaseType = new System.Windows.Forms.ComboBox();
            this.panelPressureDataSource.SuspendLayout();
            this.SuspendLayout();
            // 
            // linkLabelMaterial
            // 
            this.linkLabelMaterial.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.linkLabelMaterial.ForeColor = System.Drawing.Color.Black;
            this.linkLabelMaterial.Location = new System.Drawing.Point(9, 5);
            this.linkLabelMaterial.Name = "linkLabelMaterial";
            this.linkLabelMaterial.Size = new System.Drawing.Size(100, 20);
            this.linkLabelMaterial.TabIndex = 28;
            this.linkLabelMaterial.Text = "Material:";
            this.linkLabelMaterial.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLabelMaterial.Click += new System.EventHandler(this.linkLabelMaterial_Click);
            // 
            // textBoxUnlistedMaterial
            // 
            this.textBoxUnlistedMaterial.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.textBoxUnlistedMaterial.Location = new System.Drawing.Point(19, 26);
            this.textBoxUnlistedMaterial.MaxLength = 25;
            this.textBoxUnlistedMaterial.Name = "textBoxUnlistedMaterial";
            this.textBoxUnlistedMaterial.Size = new System.Drawing.Size(217, 21);
            this.textBoxUnlistedMaterial.TabIndex = 27;
            this.textBoxUnlistedMaterial.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxUnlistedMaterial_KeyPress);
            // 
            // labelType
            // 
            this.labelType.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelType.Location = new System.Drawing.Point(0, 52);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(51, 20);
            this.labelType.Text = "Type:";
            this.labelType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelMain
            // 
            this.labelMain.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelMain.Location = new System.Drawing.Point(4, 71);
            this.labelMain.Name = "labelMain";
            this.labelMain.Size = new System.Drawing.Size(116, 20);
            this.labelMain.Text = "Main:";
            // 
            // labelOutlet
            // 
            this.labelOutlet.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelOutlet.Location = new System.Drawing.Point(124, 71);
            this.labelOutlet.Name = "labelOutlet";
            this.labelOutlet.Size = new System.Drawing.Size(112, 20);
            this.labelOutlet.Text = "Outlet:";
            // 
            // textBoxMainSize
            // 
            this.textBoxMainSize.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.textBoxMainSize.Location = new System.Drawing.Point(4, 85);
            this.textBoxMainSize.MaxLength = 5;
            this.textBoxMainSize.Name = "textBoxMainSize";
            this.textBoxMainSize.Size = new System.Drawing.Size(47, 21);
            this.textBoxMainSize.TabIndex = 34;
            this.textBoxMainSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMainSize_KeyPress);
            // 
            // textBoxOutletSize
            // 
            this.textBoxOutletSize.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.textBoxOutletSize.Location = new System.Drawing.Point(126, 85);
            this.textBoxOutletSize.MaxLength = 5;
            this.textBoxOutletSize.Name = "textBoxOutletSize";
            this.textBoxOutletSize.Size = new System.Drawing.Size(50, 21);
            this.textBoxOutletSize.TabIndex = 39;
            this.textBoxOutletSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxOutletSize_KeyPress);
            // 
            // labelBaseType
            // 
            this.labelBaseType.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelBaseType.Location = new System.Drawing.Point(36, 111);
            this.labelBaseType.Name = "labelBaseType";
            this.labelBaseType.Size = new System.Drawing.Size(63, 20);
            this.labelBaseType.Text = "Base:";
            this.labelBaseType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelPressureDataSource
            // 
            this.panelPressureDataSource.BackColor = System.Drawing.SystemColors.Info;
            this.panelPressureDataSource.Controls.Add(this.radioButtonCalcPressure);
            this.panelPressureDataSource.Controls.Add(this.radioButtonEnterForces);
            this.panelPressureDataSource.Location = new System.Drawing.Point(0, 135);
            this.panelPressureDataSource.Name = "panelPressureDataSource";
            this.panelPressureDataSource.Size = new System.Drawing.Size(240, 48);
            // 
            // radioButtonCalcPressure
            // 
            this.radioButtonCalcPressure.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioButtonCalcPressure.Location = new System.Drawing.Point(6, 25);
            this.radioButtonCalcPressure.Name = "radioButtonCalcPressure";
            this.radioButtonCalcPressure.Size = new System.Drawing.Size(230, 20);
            this.radioButtonCalcPressure.TabIndex = 1;
            this.radioButtonCalcPressure.Text = "Calculate Pressures";
            // 
            // radioButtonEnterForces
            // 
            this.radioButtonEnterForces.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioButtonEnterForces.Location = new System.Drawing.Point(6, 3);
            this.radioButtonEnterForces.Name = "radioButtonEnterForces";
            this.radioButtonEnterForces.Size = new System.Drawing.Size(230, 20);
            this.radioButtonEnterForces.TabIndex = 0;
            this.radioButtonEnterForces.Text = "Enter Forces from Fitting Label";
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
            // comboBoxMaterial
            // 
            this.comboBoxMaterial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMaterial.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.comboBoxMaterial.Location = new System.Drawing.Point(113, 2);
            this.comboBoxMaterial.Name = "comboBoxMaterial";
            this.comboBoxMaterial.Size = new System.Drawing.Size(121, 22);
            this.comboBoxMaterial.TabIndex = 76;
            this.comboBoxMaterial.SelectedIndexChanged += new System.EventHandler(this.comboBoxMaterial_SelectedIndexChanged);
            // 
            // comboBoxFittingType
            // 
            this.comboBoxFittingType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFittingType.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.comboBoxFittingType.Location = new System.Drawing.Point(50, 50);
            this.comboBoxFittingType.Name = "comboBoxFittingType";
            this.comboBoxFittingType.Size = new System.Drawing.Size(189, 22);
            this.comboBoxFittingType.TabIndex = 77;
            // 
            // comboBoxMainSizeUnit
            // 
            this.comboBoxMainSizeUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMainSizeUnit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.comboBoxMainSizeUnit.Items.Add("\" IPS");
            this.comboBoxMainSizeUnit.Items.Add("\" DIPS");
            this.comboBoxMainSizeUnit.Items.Add("\" CTS");
            this.comboBoxMainSizeUnit.Items.Add("mm");
            this.comboBoxMainSizeUnit.Location = new System.Drawing.Point(52, 84);
            this.comboBoxMainSizeUnit.Name = "comboBoxMainSizeUnit";
            this.comboBoxMainSizeUnit.Size = new System.Drawing.Size(68, 22);
            this.comboBoxMainSizeUnit.TabIndex = 78;
            // 
            // comboBoxOutletSizeUnit
            // 
            this.comboBoxOutletSizeUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOutletSizeUnit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.comboBoxOutletSizeUnit.Items.Add("\" IPS");
            this.comboBoxOutletSizeUnit.Items.Add("\" DIPS");
            this.comboBoxOutletSizeUnit.Items.Add("\" CTS");
            this.comboBoxOutletSizeUnit.Items.Add("mm");
            this.comboBoxOutletSizeUnit.Location = new System.Drawing.Point(177, 85);
            this.comboBoxOutletSizeUnit.Name = "comboBoxOutletSizeUnit";
            this.comboBoxOutletSizeUnit.Size = new System.Drawing.Size(60, 22);
            this.comboBoxOutletSizeUnit.TabIndex = 79;
            // 
            // comboBoxBaseType
            // 
            this.comboBoxBaseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBaseType.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.comboBoxBaseType.Location = new System.Drawing.Point(101, 110);
            this.comboBoxBaseType.Name = "comboBoxBaseType";
            this.comboBoxBaseType.Size = new System.Drawing.Size(129, 22);
            this.comboBoxBaseType.TabIndex = 80;
            // 
            // FormFitting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.comboBoxBaseType);
            this.Controls.Add(this.comboBoxOutletSizeUnit);
            this.Controls.Add(this.comboBoxMainSizeUnit);
            this.Controls.Add(this.comboBoxFittingType);
            this.Controls.Add(this.comboBoxMaterial);
            this.Controls.Add(this.panelPressureDataSource);
            this.Controls.Add(this.labelBaseType);
            this.Controls.Add(this.textBoxOutletSize);
            this.Controls.Add(this.textBoxMainSize);
            this.Controls.Add(this.labelOutlet);
            this.Controls.Add(this.labelMain);
            this.Controls.Add(this.labelType);
            this.Controls.Add(this.linkLabelMaterial);
            this.Controls.Add(this.textBoxUnlistedMaterial);
            this.Menu = this.mainMenu1;
            this.Name = "FormFitting";
            this.Text = "Fitting";
            this.Load += new System.EventHandler(this.FormFitting_Load);
            this.Activated += new System.EventHandler(this.FormFitting_Activated);
            this.panelPressureDataSource.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void FormFitting_Activated(object sender, System.EventArgs e)
        {
            // Requests full-screen mode with the Start icon hidden each time the form is
            // activated.
            SHapi.SHFullScreen(this.Handle, SHapi.SHFS_HIDESTARTICON);
        }

    }
}
