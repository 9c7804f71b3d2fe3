namespace DL5m {
    partial class FormReadyToLog {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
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
            this.linkLabelInstruction = new System.Windows.Forms.LinkLabel();
            this.inputPanelReadyToLog = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.buttonCancel = new System.Windows.Forms.Button();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemBack = new System.Windows.Forms.MenuItem();
            this.menuItemLog = new System.Windows.Forms.MenuItem();
            this.menuItemStart = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // linkLabelInstruction
            // 
            this.linkLabelInstruction.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.linkLabelInstruction.ForeColor = System.Drawing.Color.Black;
            this.linkLabelInstruction.Location = new System.Drawing.Point(0, 2);
            this.linkLabelInstruction.Name = "linkLabelInstruction";
            this.linkLabelInstruction.Size = new System.Drawing.Size(240, 78);
            this.linkLabelInstruction.TabIndex = 0;
            this.linkLabelInstruction.Text = "Tap \"Log > Start\" to begin logging, then close carriage to heat pipe.";
            this.linkLabelInstruction.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.linkLabelInstruction.Click += new System.EventHandler(this.linkLabelInstruction_Click);
            // 
            // inputPanelReadyToLog
            // 
            this.inputPanelReadyToLog.EnabledChanged += new System.EventHandler(this.inputPanelReadyToLog_EnabledChanged);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(84, 146);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(72, 20);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItemBack);
            this.mainMenu1.MenuItems.Add(this.menuItemLog);
            // 
            // menuItemBack
            // 
            this.menuItemBack.Text = "<< Back";
            this.menuItemBack.Click += new System.EventHandler(this.menuItemBack_Click);
            // 
            // menuItemLog
            // 
            this.menuItemLog.MenuItems.Add(this.menuItemStart);
            this.menuItemLog.Text = "Log";
            // 
            // menuItemStart
            // 
            this.menuItemStart.Text = "Start";
            this.menuItemStart.Click += new System.EventHandler(this.menuItemStart_Click);
            // 
            // FormReadyToLog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.linkLabelInstruction);
            this.ControlBox = false;
            this.Menu = this.mainMenu1;
            this.Name = "FormReadyToLog";
            this.Text = "Ready To Log";
            this.Load += new System.EventHandler(this.FormReadyToLog_Load);
            this.Activated += new System.EventHandler(this.FormReadyToLog_Activated);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.LinkLabel linkLabelInstruction;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanelReadyToLog;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItemBack;
        private System.Windows.Forms.MenuItem menuItemLog;
        private System.Windows.Forms.MenuItem menuItemStart;
    }
}
