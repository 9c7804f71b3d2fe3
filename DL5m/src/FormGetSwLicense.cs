/*
 * Asks for the 20-character software licence key in four boxes of 5 characters and shows the
 * hand-held's serial number, which the caller sets in strSerialNum before ShowDialog. Save accepts
 * only the key that FormDL5 computed for this hand-held: it is stored in
 * FormDL5.appRegistry.strSoftwareLicense and the form closes. Any other entry is refused with a
 * message and the stored key is left as it was. Cancel closes without storing anything.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace DL5m
{
    public class FormGetSwLicense : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItemSave;
        private System.Windows.Forms.MenuItem menuItemCancel;
        private System.Windows.Forms.Label labelEnterLicense;
        private System.Windows.Forms.TextBox textBoxKey1;
        private System.Windows.Forms.TextBox textBoxKey2;
        private System.Windows.Forms.TextBox textBoxKey3;
        private System.Windows.Forms.TextBox textBoxKey4;
        private System.Windows.Forms.Label labelSerialNum;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanelLicense;

        /// <summary>
        /// Load reads this field only once, so it must be set before the form is shown; a later
        /// change does not update the label.
        /// </summary>
        public string strSerialNum = "";

        public FormGetSwLicense()
        {
            InitializeComponent();
        }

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
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemSave = new System.Windows.Forms.MenuItem();
            this.menuItemCancel = new System.Windows.Forms.MenuItem();
            this.labelEnterLicense = new System.Windows.Forms.Label();
            this.textBoxKey1 = new System.Windows.Forms.TextBox();
            this.textBoxKey2 = new System.Windows.Forms.TextBox();
            this.textBoxKey3 = new System.Windows.Forms.TextBox();
            this.textBoxKey4 = new System.Windows.Forms.TextBox();
            this.labelSerialNum = new System.Windows.Forms.Label();
            this.inputPanelLicense = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.SuspendLayout();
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
            // labelEnterLicense
            // 
            this.labelEnterLicense.Location = new System.Drawing.Point(8, 8);
            this.labelEnterLicense.Name = "labelEnterLicense";
            this.labelEnterLicense.Size = new System.Drawing.Size(224, 48);
            this.labelEnterLicense.Text = "Enter the 20-character license key below in groups of 5 characters:";
            // 
            // textBoxKey1
            // 
            this.textBoxKey1.Location = new System.Drawing.Point(8, 60);
            this.textBoxKey1.MaxLength = 5;
            this.textBoxKey1.Name = "textBoxKey1";
            this.textBoxKey1.Size = new System.Drawing.Size(50, 21);
            this.textBoxKey1.TabIndex = 0;
            // 
            // textBoxKey2
            // 
            this.textBoxKey2.Location = new System.Drawing.Point(66, 60);
            this.textBoxKey2.MaxLength = 5;
            this.textBoxKey2.Name = "textBoxKey2";
            this.textBoxKey2.Size = new System.Drawing.Size(50, 21);
            this.textBoxKey2.TabIndex = 1;
            // 
            // textBoxKey3
            // 
            this.textBoxKey3.Location = new System.Drawing.Point(124, 60);
            this.textBoxKey3.MaxLength = 5;
            this.textBoxKey3.Name = "textBoxKey3";
            this.textBoxKey3.Size = new System.Drawing.Size(50, 21);
            this.textBoxKey3.TabIndex = 2;
            // 
            // textBoxKey4
            // 
            this.textBoxKey4.Location = new System.Drawing.Point(182, 60);
            this.textBoxKey4.MaxLength = 5;
            this.textBoxKey4.Name = "textBoxKey4";
            this.textBoxKey4.Size = new System.Drawing.Size(50, 21);
            this.textBoxKey4.TabIndex = 3;
            // 
            // labelSerialNum
            // 
            this.labelSerialNum.Location = new System.Drawing.Point(8, 96);
            this.labelSerialNum.Name = "labelSerialNum";
            this.labelSerialNum.Size = new System.Drawing.Size(224, 80);
            this.labelSerialNum.Text = "Serial number:";
            // 
            // FormGetSwLicense
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.labelSerialNum);
            this.Controls.Add(this.textBoxKey4);
            this.Controls.Add(this.textBoxKey3);
            this.Controls.Add(this.textBoxKey2);
            this.Controls.Add(this.textBoxKey1);
            this.Controls.Add(this.labelEnterLicense);
            this.Menu = this.mainMenu1;
            this.Name = "FormGetSwLicense";
            this.Text = "Software License";
            this.Load += new System.EventHandler(this.FormGetSwLicense_Load);
            this.Activated += new System.EventHandler(this.FormGetSwLicense_Activated);
            this.ResumeLayout(false);
        }

        private void FormGetSwLicense_Load(object sender, EventArgs e)
        {
            this.Text = FormDL5.GetDisplayText(69);    // Software License
            menuItemSave.Text = FormDL5.GetDisplayText(3);     // Save
            menuItemCancel.Text = FormDL5.GetDisplayText(4);   // Cancel
            labelEnterLicense.Text = FormDL5.GetDisplayText(70);
            // The serial number is appended to the localized prefix; with the default "" only the
            // prefix shows.
            labelSerialNum.Text = FormDL5.GetDisplayText(71) + strSerialNum;
        }

        private void menuItemSave_Click(object sender, EventArgs e)
        {
            // Each box is trimmed, then the parts are joined and upper-cased, so "ab12c" typed in
            // the first box counts as "AB12C". MaxLength caps each box at 5 characters, so the
            // joined key has at most 20. The match against FormDL5's key is exact after this step.
            string strLicense = (textBoxKey1.Text.Trim() + textBoxKey2.Text.Trim()
                                + textBoxKey3.Text.Trim() + textBoxKey4.Text.Trim()).ToUpper();
            // FormDL5.strSoftwareLicense is null when the serial number is unknown, so nothing matches then
            if (FormDL5.strSoftwareLicense == null || strLicense != FormDL5.strSoftwareLicense)
            {
                // Returning without closing keeps the boxes as typed, so the user can correct one
                // group without re-entering the rest.
                MessageBox.Show(FormDL5.GetDisplayText(146), FormDL5.GetDisplayText(69));  // Invalid
                return;
            }
            // The stored value is the upper-cased entry, which at this point equals
            // FormDL5.strSoftwareLicense.
            FormDL5.appRegistry.strSoftwareLicense = strLicense;
            ExitForm();
        }

        private void menuItemCancel_Click(object sender, EventArgs e)
        {
            ExitForm();
        }

        private void ExitForm()
        {
            // Save and Cancel both leave through here, so the input panel is switched off on
            // either path.
            inputPanelLicense.Enabled = false;
            this.Close();
        }

        /// <summary>
        /// This runs on every activation, so the Start icon is hidden again after the invalid-key
        /// message box closes.
        /// </summary>
        private void FormGetSwLicense_Activated(object sender, EventArgs e)
        {
            // Hide the Start icon while the form is active
            SHapi.SHFullScreen(this.Handle, SHapi.SHFS_HIDESTARTICON);
        }
    }
}
