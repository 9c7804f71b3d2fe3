namespace DL5m
{
    partial class FormSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSettings));
            this.comboBoxLanguages = new System.Windows.Forms.ComboBox();
            this.checkBoxAllowEnglishToggle = new System.Windows.Forms.CheckBox();
            this.panelPressureUnits = new System.Windows.Forms.Panel();
            this.radioButtonMPa = new System.Windows.Forms.RadioButton();
            this.radioButtonBAR = new System.Windows.Forms.RadioButton();
            this.radioButtonKgcm2 = new System.Windows.Forms.RadioButton();
            this.radioButtonPSI = new System.Windows.Forms.RadioButton();
            this.labelPressureUnits = new System.Windows.Forms.Label();
            this.panelTemperatureUnits = new System.Windows.Forms.Panel();
            this.radioButtonDegreesC = new System.Windows.Forms.RadioButton();
            this.radioButtonDegreesF = new System.Windows.Forms.RadioButton();
            this.labelTemperatureUnits = new System.Windows.Forms.Label();
            this.linkLabelLanguage = new System.Windows.Forms.LinkLabel();
            this.inputPanelSettings = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemSave = new System.Windows.Forms.MenuItem();
            this.menuItemCancel = new System.Windows.Forms.MenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBoxSIM = new System.Windows.Forms.PictureBox();
            this.pictureBoxWiFi = new System.Windows.Forms.PictureBox();
            this.checkBoxPhone = new System.Windows.Forms.CheckBox();
            this.checkBoxWiFi = new System.Windows.Forms.CheckBox();
            this.timerSettings = new System.Windows.Forms.Timer();
            this.panelSeparator = new System.Windows.Forms.Panel();
            this.buttonExit = new System.Windows.Forms.Button();
            this.checkBoxCalibReminder = new System.Windows.Forms.CheckBox();
            this.panelPressureUnits.SuspendLayout();
            this.panelTemperatureUnits.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelSeparator.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxLanguages
            // 
            this.comboBoxLanguages.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.comboBoxLanguages.Items.Add("English");
            this.comboBoxLanguages.Items.Add("Español");
            this.comboBoxLanguages.Items.Add("Português");
            this.comboBoxLanguages.Items.Add("Русский");
            this.comboBoxLanguages.Items.Add("简体中文");
            this.comboBoxLanguages.Location = new System.Drawing.Point(36, 44);
            this.comboBoxLanguages.Name = "comboBoxLanguages";
            this.comboBoxLanguages.Size = new System.Drawing.Size(198, 41);
            this.comboBoxLanguages.TabIndex = 1;
            // 
            // checkBoxAllowEnglishToggle
            // 
            this.checkBoxAllowEnglishToggle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.checkBoxAllowEnglishToggle.Location = new System.Drawing.Point(36, 91);
            this.checkBoxAllowEnglishToggle.Name = "checkBoxAllowEnglishToggle";
            this.checkBoxAllowEnglishToggle.Size = new System.Drawing.Size(444, 36);
            this.checkBoxAllowEnglishToggle.TabIndex = 3;
            this.checkBoxAllowEnglishToggle.Text = "Allow Toggle to English";
            // 
            // panelPressureUnits
            // 
            this.panelPressureUnits.BackColor = System.Drawing.SystemColors.Info;
            this.panelPressureUnits.Controls.Add(this.radioButtonMPa);
            this.panelPressureUnits.Controls.Add(this.radioButtonBAR);
            this.panelPressureUnits.Controls.Add(this.radioButtonKgcm2);
            this.panelPressureUnits.Controls.Add(this.radioButtonPSI);
            this.panelPressureUnits.Controls.Add(this.labelPressureUnits);
            this.panelPressureUnits.Location = new System.Drawing.Point(36, 154);
            this.panelPressureUnits.Name = "panelPressureUnits";
            this.panelPressureUnits.Size = new System.Drawing.Size(404, 134);
            // 
            // radioButtonMPa
            // 
            this.radioButtonMPa.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioButtonMPa.Location = new System.Drawing.Point(228, 84);
            this.radioButtonMPa.Name = "radioButtonMPa";
            this.radioButtonMPa.Size = new System.Drawing.Size(144, 40);
            this.radioButtonMPa.TabIndex = 4;
            this.radioButtonMPa.TabStop = false;
            this.radioButtonMPa.Text = "MPa";
            // 
            // radioButtonBAR
            // 
            this.radioButtonBAR.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioButtonBAR.Location = new System.Drawing.Point(30, 84);
            this.radioButtonBAR.Name = "radioButtonBAR";
            this.radioButtonBAR.Size = new System.Drawing.Size(154, 40);
            this.radioButtonBAR.TabIndex = 3;
            this.radioButtonBAR.TabStop = false;
            this.radioButtonBAR.Text = "bar";
            // 
            // radioButtonKgcm2
            // 
            this.radioButtonKgcm2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioButtonKgcm2.Location = new System.Drawing.Point(228, 30);
            this.radioButtonKgcm2.Name = "radioButtonKgcm2";
            this.radioButtonKgcm2.Size = new System.Drawing.Size(170, 40);
            this.radioButtonKgcm2.TabIndex = 2;
            this.radioButtonKgcm2.TabStop = false;
            this.radioButtonKgcm2.Text = "kg/cm²";
            // 
            // radioButtonPSI
            // 
            this.radioButtonPSI.Checked = true;
            this.radioButtonPSI.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioButtonPSI.Location = new System.Drawing.Point(30, 30);
            this.radioButtonPSI.Name = "radioButtonPSI";
            this.radioButtonPSI.Size = new System.Drawing.Size(124, 40);
            this.radioButtonPSI.TabIndex = 1;
            this.radioButtonPSI.Text = "psi";
            // 
            // labelPressureUnits
            // 
            this.labelPressureUnits.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelPressureUnits.Location = new System.Drawing.Point(8, 0);
            this.labelPressureUnits.Name = "labelPressureUnits";
            this.labelPressureUnits.Size = new System.Drawing.Size(390, 40);
            this.labelPressureUnits.Text = "Pressure Units:";
            // 
            // panelTemperatureUnits
            // 
            this.panelTemperatureUnits.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.panelTemperatureUnits.Controls.Add(this.radioButtonDegreesC);
            this.panelTemperatureUnits.Controls.Add(this.radioButtonDegreesF);
            this.panelTemperatureUnits.Controls.Add(this.labelTemperatureUnits);
            this.panelTemperatureUnits.Location = new System.Drawing.Point(36, 300);
            this.panelTemperatureUnits.Name = "panelTemperatureUnits";
            this.panelTemperatureUnits.Size = new System.Drawing.Size(404, 80);
            // 
            // radioButtonDegreesC
            // 
            this.radioButtonDegreesC.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioButtonDegreesC.Location = new System.Drawing.Point(228, 30);
            this.radioButtonDegreesC.Name = "radioButtonDegreesC";
            this.radioButtonDegreesC.Size = new System.Drawing.Size(136, 40);
            this.radioButtonDegreesC.TabIndex = 2;
            this.radioButtonDegreesC.TabStop = false;
            this.radioButtonDegreesC.Text = "°C";
            // 
            // radioButtonDegreesF
            // 
            this.radioButtonDegreesF.Checked = true;
            this.radioButtonDegreesF.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioButtonDegreesF.Location = new System.Drawing.Point(30, 30);
            this.radioButtonDegreesF.Name = "radioButtonDegreesF";
            this.radioButtonDegreesF.Size = new System.Drawing.Size(102, 40);
            this.radioButtonDegreesF.TabIndex = 1;
            this.radioButtonDegreesF.Text = "°F";
            // 
            // labelTemperatureUnits
            // 
            this.labelTemperatureUnits.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTemperatureUnits.Location = new System.Drawing.Point(8, 0);
            this.labelTemperatureUnits.Name = "labelTemperatureUnits";
            this.labelTemperatureUnits.Size = new System.Drawing.Size(364, 40);
            this.labelTemperatureUnits.Text = "Temperature Units:";
            // 
            // linkLabelLanguage
            // 
            this.linkLabelLanguage.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.linkLabelLanguage.ForeColor = System.Drawing.Color.Black;
            this.linkLabelLanguage.Location = new System.Drawing.Point(36, 8);
            this.linkLabelLanguage.Name = "linkLabelLanguage";
            this.linkLabelLanguage.Size = new System.Drawing.Size(200, 40);
            this.linkLabelLanguage.TabIndex = 5;
            this.linkLabelLanguage.Text = "Language";
            this.linkLabelLanguage.Click += new System.EventHandler(this.linkLabelLanguage_Click);
            // 
            // inputPanelSettings
            // 
            this.inputPanelSettings.EnabledChanged += new System.EventHandler(this.inputPanelSettings_EnabledChanged);
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItemSave);
            this.mainMenu1.MenuItems.Add(this.menuItemCancel);
            // 
            // menuItemSave
            // 
            this.menuItemSave.Text = "Save";
            this.menuItemSave.Click += new System.EventHandler(this.menuItemSave_Click);
            // 
            // menuItemCancel
            // 
            this.menuItemCancel.Text = "Cancel";
            this.menuItemCancel.Click += new System.EventHandler(this.menuItemCancel_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Info;
            this.panel1.Controls.Add(this.pictureBoxSIM);
            this.panel1.Controls.Add(this.pictureBoxWiFi);
            this.panel1.Controls.Add(this.checkBoxPhone);
            this.panel1.Controls.Add(this.checkBoxWiFi);
            this.panel1.Location = new System.Drawing.Point(34, 394);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(406, 70);
            // 
            // pictureBoxSIM
            // 
            this.pictureBoxSIM.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxSIM.Image")));
            this.pictureBoxSIM.Location = new System.Drawing.Point(333, 14);
            this.pictureBoxSIM.Name = "pictureBoxSIM";
            this.pictureBoxSIM.Size = new System.Drawing.Size(40, 40);
            this.pictureBoxSIM.Click += new System.EventHandler(this.pictureBoxSIM_Click);
            this.pictureBoxSIM.DoubleClick += new System.EventHandler(this.pictureBoxSIM_Click); // the desktop turns a quick second tap into DoubleClick
            // 
            // pictureBoxWiFi
            // 
            this.pictureBoxWiFi.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxWiFi.Image")));
            this.pictureBoxWiFi.Location = new System.Drawing.Point(130, 16);
            this.pictureBoxWiFi.Name = "pictureBoxWiFi";
            this.pictureBoxWiFi.Size = new System.Drawing.Size(40, 40);
            this.pictureBoxWiFi.Click += new System.EventHandler(this.pictureBoxWiFi_Click);
            this.pictureBoxWiFi.DoubleClick += new System.EventHandler(this.pictureBoxWiFi_Click);
            // 
            // checkBoxPhone
            // 
            this.checkBoxPhone.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.checkBoxPhone.Location = new System.Drawing.Point(226, 14);
            this.checkBoxPhone.Name = "checkBoxPhone";
            this.checkBoxPhone.Size = new System.Drawing.Size(110, 40);
            this.checkBoxPhone.TabIndex = 1;
            this.checkBoxPhone.Text = "SIM";
            // 
            // checkBoxWiFi
            // 
            this.checkBoxWiFi.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.checkBoxWiFi.Location = new System.Drawing.Point(10, 16);
            this.checkBoxWiFi.Name = "checkBoxWiFi";
            this.checkBoxWiFi.Size = new System.Drawing.Size(124, 40);
            this.checkBoxWiFi.TabIndex = 0;
            this.checkBoxWiFi.Text = "Wi-Fi";
            // 
            // timerSettings
            // 
            this.timerSettings.Tick += new System.EventHandler(this.timerSettings_Tick);
            // 
            // panelSeparator
            // 
            this.panelSeparator.BackColor = System.Drawing.SystemColors.WindowText;
            this.panelSeparator.Controls.Add(this.buttonExit);
            this.panelSeparator.Location = new System.Drawing.Point(12, 142);
            this.panelSeparator.Name = "panelSeparator";
            this.panelSeparator.Size = new System.Drawing.Size(456, 6);
            // 
            // buttonExit
            // 
            this.buttonExit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(220)))), ((int)(((byte)(233)))));
            this.buttonExit.Location = new System.Drawing.Point(0, 0);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(457, 10);
            this.buttonExit.TabIndex = 0;
            this.buttonExit.Text = "Exit";
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // checkBoxCalibReminder
            // 
            this.checkBoxCalibReminder.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.checkBoxCalibReminder.Location = new System.Drawing.Point(26, 480);
            this.checkBoxCalibReminder.Name = "checkBoxCalibReminder";
            this.checkBoxCalibReminder.Size = new System.Drawing.Size(414, 40);
            this.checkBoxCalibReminder.TabIndex = 6;
            this.checkBoxCalibReminder.Text = "Calibration Reminder";
            // 
            // FormSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(480, 536);
            this.ControlBox = false;
            this.Controls.Add(this.checkBoxCalibReminder);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelTemperatureUnits);
            this.Controls.Add(this.panelSeparator);
            this.Controls.Add(this.panelPressureUnits);
            this.Controls.Add(this.checkBoxAllowEnglishToggle);
            this.Controls.Add(this.comboBoxLanguages);
            this.Controls.Add(this.linkLabelLanguage);
            this.Location = new System.Drawing.Point(0, 52);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "FormSettings";
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.FormSettings_Load);
            this.Activated += new System.EventHandler(this.FormSettings_Activated);
            this.panelPressureUnits.ResumeLayout(false);
            this.panelTemperatureUnits.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panelSeparator.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox comboBoxLanguages;
        private System.Windows.Forms.CheckBox checkBoxAllowEnglishToggle;
        private System.Windows.Forms.Panel panelPressureUnits;
        private System.Windows.Forms.RadioButton radioButtonMPa;
        private System.Windows.Forms.RadioButton radioButtonBAR;
        private System.Windows.Forms.RadioButton radioButtonKgcm2;
        private System.Windows.Forms.RadioButton radioButtonPSI;
        private System.Windows.Forms.Label labelPressureUnits;
        private System.Windows.Forms.Panel panelTemperatureUnits;
        private System.Windows.Forms.RadioButton radioButtonDegreesF;
        private System.Windows.Forms.Label labelTemperatureUnits;
        private System.Windows.Forms.RadioButton radioButtonDegreesC;
        private System.Windows.Forms.LinkLabel linkLabelLanguage;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanelSettings;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItemSave;
        private System.Windows.Forms.MenuItem menuItemCancel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox checkBoxWiFi;
        private System.Windows.Forms.CheckBox checkBoxPhone;
        private System.Windows.Forms.PictureBox pictureBoxSIM;
        private System.Windows.Forms.PictureBox pictureBoxWiFi;
        private System.Windows.Forms.Timer timerSettings;
        public bool bExitApp;
        private int SIMtapCounter;
        private int SIMtimerMS;
        private int ExitTapCounter;
        private int ExitTimerMS;
        private int WiFiTimerMS;
        private int WiFiTapCounter;
        private System.Windows.Forms.Panel panelSeparator;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.CheckBox checkBoxCalibReminder;
    }
}
