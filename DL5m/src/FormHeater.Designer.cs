namespace DL5m
{
    partial class FormHeater
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormHeater));
            this.linkLabelSpecification = new System.Windows.Forms.LinkLabel();
            this.inputPanelHeater = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.panelHeaterSide1 = new System.Windows.Forms.Panel();
            this.labelA4 = new System.Windows.Forms.Label();
            this.labelA3 = new System.Windows.Forms.Label();
            this.labelA2 = new System.Windows.Forms.Label();
            this.labelA1 = new System.Windows.Forms.Label();
            this.labelSide1 = new System.Windows.Forms.Label();
            this.textBoxA3 = new System.Windows.Forms.TextBox();
            this.textBoxA2 = new System.Windows.Forms.TextBox();
            this.textBoxA4 = new System.Windows.Forms.TextBox();
            this.textBoxA1 = new System.Windows.Forms.TextBox();
            this.checkBoxDeleteEntry = new System.Windows.Forms.CheckBox();
            this.numericUpDownExtTemp = new System.Windows.Forms.NumericUpDown();
            this.panelHeaterSide2 = new System.Windows.Forms.Panel();
            this.labelB2 = new System.Windows.Forms.Label();
            this.labelB3 = new System.Windows.Forms.Label();
            this.labelB4 = new System.Windows.Forms.Label();
            this.labelB1 = new System.Windows.Forms.Label();
            this.labelSide2 = new System.Windows.Forms.Label();
            this.textBoxB3 = new System.Windows.Forms.TextBox();
            this.textBoxB4 = new System.Windows.Forms.TextBox();
            this.textBoxB2 = new System.Windows.Forms.TextBox();
            this.textBoxB1 = new System.Windows.Forms.TextBox();
            this.pictureBoxHeatersPic = new System.Windows.Forms.PictureBox();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemBack = new System.Windows.Forms.MenuItem();
            this.menuItemNext = new System.Windows.Forms.MenuItem();
            this.panelFittingHeater = new System.Windows.Forms.Panel();
            this.textBoxPipeSideTemp = new System.Windows.Forms.TextBox();
            this.labelPipeSide = new System.Windows.Forms.Label();
            this.textBoxFittingSideTemp = new System.Windows.Forms.TextBox();
            this.labelFittingSide = new System.Windows.Forms.Label();
            this.panelHeaterSide1.SuspendLayout();
            this.panelHeaterSide2.SuspendLayout();
            this.panelFittingHeater.SuspendLayout();
            this.SuspendLayout();
            // 
            // linkLabelSpecification
            // 
            this.linkLabelSpecification.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.linkLabelSpecification.ForeColor = System.Drawing.Color.Black;
            this.linkLabelSpecification.Location = new System.Drawing.Point(1, 3);
            this.linkLabelSpecification.Name = "linkLabelSpecification";
            this.linkLabelSpecification.Size = new System.Drawing.Size(239, 20);
            this.linkLabelSpecification.TabIndex = 0;
            this.linkLabelSpecification.Text = "Specification: 420°F - 440°F";
            this.linkLabelSpecification.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.linkLabelSpecification.Click += new System.EventHandler(this.linkLabelSpecification_Click);
            // 
            // inputPanelHeater
            // 
            this.inputPanelHeater.EnabledChanged += new System.EventHandler(this.inputPanelHeater_EnabledChanged);
            // 
            // panelHeaterSide1
            // 
            this.panelHeaterSide1.BackColor = System.Drawing.SystemColors.Info;
            this.panelHeaterSide1.Controls.Add(this.labelA4);
            this.panelHeaterSide1.Controls.Add(this.labelA3);
            this.panelHeaterSide1.Controls.Add(this.labelA2);
            this.panelHeaterSide1.Controls.Add(this.labelA1);
            this.panelHeaterSide1.Controls.Add(this.labelSide1);
            this.panelHeaterSide1.Controls.Add(this.textBoxA3);
            this.panelHeaterSide1.Controls.Add(this.textBoxA2);
            this.panelHeaterSide1.Controls.Add(this.textBoxA4);
            this.panelHeaterSide1.Controls.Add(this.textBoxA1);
            this.panelHeaterSide1.Location = new System.Drawing.Point(10, 25);
            this.panelHeaterSide1.Name = "panelHeaterSide1";
            this.panelHeaterSide1.Size = new System.Drawing.Size(220, 79);
            // 
            // labelA4
            // 
            this.labelA4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(213)))), ((int)(((byte)(181)))));
            this.labelA4.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelA4.ForeColor = System.Drawing.Color.Red;
            this.labelA4.Location = new System.Drawing.Point(3, 30);
            this.labelA4.Name = "labelA4";
            this.labelA4.Size = new System.Drawing.Size(16, 20);
            this.labelA4.Text = "4";
            this.labelA4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelA3
            // 
            this.labelA3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(213)))), ((int)(((byte)(181)))));
            this.labelA3.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelA3.ForeColor = System.Drawing.Color.Red;
            this.labelA3.Location = new System.Drawing.Point(82, 55);
            this.labelA3.Name = "labelA3";
            this.labelA3.Size = new System.Drawing.Size(16, 20);
            this.labelA3.Text = "3";
            this.labelA3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelA2
            // 
            this.labelA2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(213)))), ((int)(((byte)(181)))));
            this.labelA2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelA2.ForeColor = System.Drawing.Color.Red;
            this.labelA2.Location = new System.Drawing.Point(160, 30);
            this.labelA2.Name = "labelA2";
            this.labelA2.Size = new System.Drawing.Size(16, 20);
            this.labelA2.Text = "2";
            this.labelA2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelA1
            // 
            this.labelA1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(213)))), ((int)(((byte)(181)))));
            this.labelA1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelA1.ForeColor = System.Drawing.Color.Red;
            this.labelA1.Location = new System.Drawing.Point(82, 5);
            this.labelA1.Name = "labelA1";
            this.labelA1.Size = new System.Drawing.Size(16, 20);
            this.labelA1.Text = "1";
            this.labelA1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelSide1
            // 
            this.labelSide1.BackColor = System.Drawing.Color.DimGray;
            this.labelSide1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelSide1.ForeColor = System.Drawing.Color.Yellow;
            this.labelSide1.Location = new System.Drawing.Point(98, 30);
            this.labelSide1.Name = "labelSide1";
            this.labelSide1.Size = new System.Drawing.Size(40, 20);
            this.labelSide1.Text = "A";
            this.labelSide1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // textBoxA3
            // 
            this.textBoxA3.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.textBoxA3.Location = new System.Drawing.Point(98, 53);
            this.textBoxA3.MaxLength = 3;
            this.textBoxA3.Name = "textBoxA3";
            this.textBoxA3.Size = new System.Drawing.Size(40, 23);
            this.textBoxA3.TabIndex = 2;
            this.textBoxA3.GotFocus += new System.EventHandler(this.textBoxA3_GotFocus);
            // 
            // textBoxA2
            // 
            this.textBoxA2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.textBoxA2.Location = new System.Drawing.Point(176, 29);
            this.textBoxA2.MaxLength = 3;
            this.textBoxA2.Name = "textBoxA2";
            this.textBoxA2.Size = new System.Drawing.Size(40, 23);
            this.textBoxA2.TabIndex = 1;
            this.textBoxA2.GotFocus += new System.EventHandler(this.textBoxA2_GotFocus);
            // 
            // textBoxA4
            // 
            this.textBoxA4.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.textBoxA4.Location = new System.Drawing.Point(19, 29);
            this.textBoxA4.MaxLength = 3;
            this.textBoxA4.Name = "textBoxA4";
            this.textBoxA4.Size = new System.Drawing.Size(40, 23);
            this.textBoxA4.TabIndex = 3;
            this.textBoxA4.GotFocus += new System.EventHandler(this.textBoxA4_GotFocus);
            // 
            // textBoxA1
            // 
            this.textBoxA1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.textBoxA1.Location = new System.Drawing.Point(98, 4);
            this.textBoxA1.MaxLength = 3;
            this.textBoxA1.Name = "textBoxA1";
            this.textBoxA1.Size = new System.Drawing.Size(40, 23);
            this.textBoxA1.TabIndex = 0;
            this.textBoxA1.GotFocus += new System.EventHandler(this.textBoxA1_GotFocus);
            // 
            // checkBoxDeleteEntry
            // 
            this.checkBoxDeleteEntry.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.checkBoxDeleteEntry.Location = new System.Drawing.Point(173, 196);
            this.checkBoxDeleteEntry.Name = "checkBoxDeleteEntry";
            this.checkBoxDeleteEntry.Size = new System.Drawing.Size(46, 20);
            this.checkBoxDeleteEntry.TabIndex = 12;
            this.checkBoxDeleteEntry.Text = "X";
            // 
            // numericUpDownExtTemp
            // 
            this.numericUpDownExtTemp.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.numericUpDownExtTemp.Location = new System.Drawing.Point(173, 231);
            this.numericUpDownExtTemp.Maximum = new decimal(new int[] {
            550,
            0,
            0,
            0});
            this.numericUpDownExtTemp.Minimum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.numericUpDownExtTemp.Name = "numericUpDownExtTemp";
            this.numericUpDownExtTemp.Size = new System.Drawing.Size(59, 22);
            this.numericUpDownExtTemp.TabIndex = 6;
            this.numericUpDownExtTemp.Value = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.numericUpDownExtTemp.ValueChanged += new System.EventHandler(this.numericUpDownExtTemp_ValueChanged);
            // 
            // panelHeaterSide2
            // 
            this.panelHeaterSide2.BackColor = System.Drawing.SystemColors.Info;
            this.panelHeaterSide2.Controls.Add(this.labelB2);
            this.panelHeaterSide2.Controls.Add(this.labelB3);
            this.panelHeaterSide2.Controls.Add(this.labelB4);
            this.panelHeaterSide2.Controls.Add(this.labelB1);
            this.panelHeaterSide2.Controls.Add(this.labelSide2);
            this.panelHeaterSide2.Controls.Add(this.textBoxB3);
            this.panelHeaterSide2.Controls.Add(this.textBoxB4);
            this.panelHeaterSide2.Controls.Add(this.textBoxB2);
            this.panelHeaterSide2.Controls.Add(this.textBoxB1);
            this.panelHeaterSide2.Location = new System.Drawing.Point(10, 111);
            this.panelHeaterSide2.Name = "panelHeaterSide2";
            this.panelHeaterSide2.Size = new System.Drawing.Size(220, 79);
            // 
            // labelB2
            // 
            this.labelB2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(213)))), ((int)(((byte)(181)))));
            this.labelB2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelB2.ForeColor = System.Drawing.Color.Red;
            this.labelB2.Location = new System.Drawing.Point(3, 31);
            this.labelB2.Name = "labelB2";
            this.labelB2.Size = new System.Drawing.Size(16, 20);
            this.labelB2.Text = "2";
            this.labelB2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelB3
            // 
            this.labelB3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(213)))), ((int)(((byte)(181)))));
            this.labelB3.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelB3.ForeColor = System.Drawing.Color.Red;
            this.labelB3.Location = new System.Drawing.Point(82, 54);
            this.labelB3.Name = "labelB3";
            this.labelB3.Size = new System.Drawing.Size(16, 20);
            this.labelB3.Text = "3";
            this.labelB3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelB4
            // 
            this.labelB4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(213)))), ((int)(((byte)(181)))));
            this.labelB4.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelB4.ForeColor = System.Drawing.Color.Red;
            this.labelB4.Location = new System.Drawing.Point(160, 31);
            this.labelB4.Name = "labelB4";
            this.labelB4.Size = new System.Drawing.Size(16, 20);
            this.labelB4.Text = "4";
            this.labelB4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelB1
            // 
            this.labelB1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(213)))), ((int)(((byte)(181)))));
            this.labelB1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelB1.ForeColor = System.Drawing.Color.Red;
            this.labelB1.Location = new System.Drawing.Point(82, 5);
            this.labelB1.Name = "labelB1";
            this.labelB1.Size = new System.Drawing.Size(16, 20);
            this.labelB1.Text = "1";
            this.labelB1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelSide2
            // 
            this.labelSide2.BackColor = System.Drawing.Color.DimGray;
            this.labelSide2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelSide2.ForeColor = System.Drawing.Color.Yellow;
            this.labelSide2.Location = new System.Drawing.Point(98, 30);
            this.labelSide2.Name = "labelSide2";
            this.labelSide2.Size = new System.Drawing.Size(40, 20);
            this.labelSide2.Text = "B";
            this.labelSide2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // textBoxB3
            // 
            this.textBoxB3.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.textBoxB3.Location = new System.Drawing.Point(98, 53);
            this.textBoxB3.MaxLength = 3;
            this.textBoxB3.Name = "textBoxB3";
            this.textBoxB3.Size = new System.Drawing.Size(40, 23);
            this.textBoxB3.TabIndex = 6;
            this.textBoxB3.GotFocus += new System.EventHandler(this.textBoxB3_GotFocus);
            // 
            // textBoxB4
            // 
            this.textBoxB4.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.textBoxB4.Location = new System.Drawing.Point(176, 29);
            this.textBoxB4.MaxLength = 3;
            this.textBoxB4.Name = "textBoxB4";
            this.textBoxB4.Size = new System.Drawing.Size(40, 23);
            this.textBoxB4.TabIndex = 5;
            this.textBoxB4.GotFocus += new System.EventHandler(this.textBoxB4_GotFocus);
            // 
            // textBoxB2
            // 
            this.textBoxB2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.textBoxB2.Location = new System.Drawing.Point(19, 29);
            this.textBoxB2.MaxLength = 3;
            this.textBoxB2.Name = "textBoxB2";
            this.textBoxB2.Size = new System.Drawing.Size(40, 23);
            this.textBoxB2.TabIndex = 7;
            this.textBoxB2.GotFocus += new System.EventHandler(this.textBoxB2_GotFocus);
            // 
            // textBoxB1
            // 
            this.textBoxB1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.textBoxB1.Location = new System.Drawing.Point(98, 4);
            this.textBoxB1.MaxLength = 3;
            this.textBoxB1.Name = "textBoxB1";
            this.textBoxB1.Size = new System.Drawing.Size(40, 23);
            this.textBoxB1.TabIndex = 4;
            this.textBoxB1.GotFocus += new System.EventHandler(this.textBoxB1_GotFocus);
            // 
            // pictureBoxHeatersPic
            // 
            this.pictureBoxHeatersPic.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxHeatersPic.Image")));
            this.pictureBoxHeatersPic.Location = new System.Drawing.Point(0, 193);
            this.pictureBoxHeatersPic.Name = "pictureBoxHeatersPic";
            this.pictureBoxHeatersPic.Size = new System.Drawing.Size(165, 70);
            this.pictureBoxHeatersPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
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
            // panelFittingHeater
            // 
            this.panelFittingHeater.Controls.Add(this.textBoxPipeSideTemp);
            this.panelFittingHeater.Controls.Add(this.labelPipeSide);
            this.panelFittingHeater.Controls.Add(this.textBoxFittingSideTemp);
            this.panelFittingHeater.Controls.Add(this.labelFittingSide);
            this.panelFittingHeater.Location = new System.Drawing.Point(25, 55);
            this.panelFittingHeater.Name = "panelFittingHeater";
            this.panelFittingHeater.Size = new System.Drawing.Size(190, 131);
            // 
            // textBoxPipeSideTemp
            // 
            this.textBoxPipeSideTemp.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.textBoxPipeSideTemp.Location = new System.Drawing.Point(11, 97);
            this.textBoxPipeSideTemp.Name = "textBoxPipeSideTemp";
            this.textBoxPipeSideTemp.Size = new System.Drawing.Size(53, 21);
            this.textBoxPipeSideTemp.TabIndex = 3;
            this.textBoxPipeSideTemp.GotFocus += new System.EventHandler(this.textBoxPipeSideTemp_GotFocus);
            // 
            // labelPipeSide
            // 
            this.labelPipeSide.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelPipeSide.Location = new System.Drawing.Point(11, 79);
            this.labelPipeSide.Name = "labelPipeSide";
            this.labelPipeSide.Size = new System.Drawing.Size(150, 20);
            this.labelPipeSide.Text = "Pipe Side:";
            // 
            // textBoxFittingSideTemp
            // 
            this.textBoxFittingSideTemp.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.textBoxFittingSideTemp.Location = new System.Drawing.Point(11, 21);
            this.textBoxFittingSideTemp.Name = "textBoxFittingSideTemp";
            this.textBoxFittingSideTemp.Size = new System.Drawing.Size(53, 21);
            this.textBoxFittingSideTemp.TabIndex = 1;
            this.textBoxFittingSideTemp.GotFocus += new System.EventHandler(this.textBoxFittingSideTemp_GotFocus);
            // 
            // labelFittingSide
            // 
            this.labelFittingSide.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelFittingSide.Location = new System.Drawing.Point(11, 4);
            this.labelFittingSide.Name = "labelFittingSide";
            this.labelFittingSide.Size = new System.Drawing.Size(176, 20);
            this.labelFittingSide.Text = "Fitting Side:";
            // 
            // FormHeater
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.panelFittingHeater);
            this.Controls.Add(this.checkBoxDeleteEntry);
            this.Controls.Add(this.pictureBoxHeatersPic);
            this.Controls.Add(this.numericUpDownExtTemp);
            this.Controls.Add(this.panelHeaterSide2);
            this.Controls.Add(this.panelHeaterSide1);
            this.Controls.Add(this.linkLabelSpecification);
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.Name = "FormHeater";
            this.Text = "Heater";
            this.Load += new System.EventHandler(this.FormHeater_Load);
            this.Activated += new System.EventHandler(this.FormHeater_Activated);
            this.panelHeaterSide1.ResumeLayout(false);
            this.panelHeaterSide2.ResumeLayout(false);
            this.panelFittingHeater.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.LinkLabel linkLabelSpecification;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanelHeater;
        private System.Windows.Forms.Panel panelHeaterSide1;
        private System.Windows.Forms.TextBox textBoxA3;
        private System.Windows.Forms.TextBox textBoxA2;
        private System.Windows.Forms.TextBox textBoxA4;
        private System.Windows.Forms.TextBox textBoxA1;
        private System.Windows.Forms.Label labelSide1;
        private System.Windows.Forms.Panel panelHeaterSide2;
        private System.Windows.Forms.Label labelSide2;
        private System.Windows.Forms.TextBox textBoxB3;
        private System.Windows.Forms.TextBox textBoxB4;
        private System.Windows.Forms.TextBox textBoxB2;
        private System.Windows.Forms.TextBox textBoxB1;
        private System.Windows.Forms.PictureBox pictureBoxHeatersPic;
        private System.Windows.Forms.Label labelA1;
        private System.Windows.Forms.Label labelA4;
        private System.Windows.Forms.Label labelA3;
        private System.Windows.Forms.Label labelA2;
        private System.Windows.Forms.Label labelB3;
        private System.Windows.Forms.Label labelB4;
        private System.Windows.Forms.Label labelB1;
        private System.Windows.Forms.Label labelB2;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItemBack;
        private System.Windows.Forms.MenuItem menuItemNext;
        private System.Windows.Forms.NumericUpDown numericUpDownExtTemp;
        private System.Windows.Forms.CheckBox checkBoxDeleteEntry;
        private System.Windows.Forms.Panel panelFittingHeater;
        private System.Windows.Forms.TextBox textBoxPipeSideTemp;
        private System.Windows.Forms.Label labelPipeSide;
        private System.Windows.Forms.TextBox textBoxFittingSideTemp;
        private System.Windows.Forms.Label labelFittingSide;
    }
}
