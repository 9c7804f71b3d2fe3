namespace DL5m
{
    partial class FormGetDrag
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.inputPanelDrag = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.labelPressureUnit = new System.Windows.Forms.Label();
            this.labelDragInstructions = new System.Windows.Forms.Label();
            this.linkLabelGaugePressure = new System.Windows.Forms.Label();    // a Label: Mono's LinkLabel draws right-aligned text outside its box
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemBack = new System.Windows.Forms.MenuItem();
            this.menuItemSetDrag = new System.Windows.Forms.MenuItem();
            this.menuItemTo30psi = new System.Windows.Forms.MenuItem();
            this.menuItemToDisplayed = new System.Windows.Forms.MenuItem();
            this.textBoxManualDrag = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // labelPressureUnit
            // 
            this.labelPressureUnit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelPressureUnit.Location = new System.Drawing.Point(139, 16);
            this.labelPressureUnit.Name = "labelPressureUnit";
            this.labelPressureUnit.Size = new System.Drawing.Size(56, 20);
            this.labelPressureUnit.Text = "kg/cm²";
            // 
            // labelDragInstructions
            // 
            this.labelDragInstructions.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelDragInstructions.Location = new System.Drawing.Point(0, 50);
            this.labelDragInstructions.Name = "labelDragInstructions";
            this.labelDragInstructions.Size = new System.Drawing.Size(240, 190);
            this.labelDragInstructions.Text = "Follow proper procedure to measure drag pressure\r\nthen\r\ntap Drag > Displayed to record carriage pressure\r\nor\r\ntap Drag > 30psi to record default drag pressure.";
            this.labelDragInstructions.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // linkLabelGaugePressure
            // 
            this.linkLabelGaugePressure.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Bold);
            this.linkLabelGaugePressure.ForeColor = System.Drawing.Color.Black;
            this.linkLabelGaugePressure.Location = new System.Drawing.Point(0, 4);
            this.linkLabelGaugePressure.Name = "linkLabelGaugePressure";
            this.linkLabelGaugePressure.Size = new System.Drawing.Size(138, 34);
            this.linkLabelGaugePressure.TabIndex = 3;
            this.linkLabelGaugePressure.Text = "999.9";
            this.linkLabelGaugePressure.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.linkLabelGaugePressure.Click += new System.EventHandler(this.linkLabelGaugePressure_Click);
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItemBack);
            this.mainMenu1.MenuItems.Add(this.menuItemSetDrag);
            // 
            // menuItemBack
            // 
            this.menuItemBack.Text = "<< Back";
            this.menuItemBack.Click += new System.EventHandler(this.menuItemBack_Click);
            // 
            // menuItemSetDrag
            // 
            this.menuItemSetDrag.MenuItems.Add(this.menuItemTo30psi);
            this.menuItemSetDrag.MenuItems.Add(this.menuItemToDisplayed);
            this.menuItemSetDrag.Text = "Set Drag";
            // 
            // menuItemTo30psi
            // 
            this.menuItemTo30psi.Text = "to 30 psi";
            this.menuItemTo30psi.Click += new System.EventHandler(this.menuItemTo30psi_Click);
            // 
            // menuItemToDisplayed
            // 
            this.menuItemToDisplayed.Text = "to Displayed";
            this.menuItemToDisplayed.Click += new System.EventHandler(this.menuItemToDisplayed_Click);
            // 
            // textBoxManualDrag
            // 
            this.textBoxManualDrag.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Bold);
            this.textBoxManualDrag.Location = new System.Drawing.Point(27, 185);
            this.textBoxManualDrag.MaxLength = 4;
            this.textBoxManualDrag.Name = "textBoxManualDrag";
            this.textBoxManualDrag.Size = new System.Drawing.Size(88, 39);
            this.textBoxManualDrag.TabIndex = 6;
            this.textBoxManualDrag.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxManualDrag_KeyPress);
            // 
            // FormGetDrag
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.textBoxManualDrag);
            this.Controls.Add(this.linkLabelGaugePressure);
            this.Controls.Add(this.labelDragInstructions);
            this.Controls.Add(this.labelPressureUnit);
            this.Menu = this.mainMenu1;
            this.Name = "FormGetDrag";
            this.Text = "Drag Pressure";
            this.Load += new System.EventHandler(this.FormGetDrag_Load);
            this.Activated += new System.EventHandler(this.FormGetDrag_Activated);
            this.ResumeLayout(false);
        }

        private Microsoft.WindowsCE.Forms.InputPanel inputPanelDrag;
        private System.Windows.Forms.Label labelPressureUnit;
        private System.Windows.Forms.Label labelDragInstructions;
        public System.Windows.Forms.Label linkLabelGaugePressure;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItemBack;
        private System.Windows.Forms.MenuItem menuItemSetDrag;
        private System.Windows.Forms.MenuItem menuItemTo30psi;
        private System.Windows.Forms.MenuItem menuItemToDisplayed;
        private System.Windows.Forms.TextBox textBoxManualDrag;
    }
}
