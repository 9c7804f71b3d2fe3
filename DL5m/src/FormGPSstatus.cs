/*
 * Shows the GPS receiver's status while it is open. FormDL5 writes the multi-line status (device,
 * times, satellites, position, dilutions of precision) into the public labelGPSstatus through
 * Invoke about once a second, but only while the public bFormLoaded is true. Load sets the texts
 * and then the flag; Back clears the flag before the form closes. While the flag is set the soft
 * input panel is forced back to disabled whenever it changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace DL5m
{
    public class FormGPSstatus : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItemBack;
        public System.Windows.Forms.Label labelGPSstatus;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanelGPSstatus;

        public bool bFormLoaded = false;

        public FormGPSstatus()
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
            this.menuItemBack = new System.Windows.Forms.MenuItem();
            this.labelGPSstatus = new System.Windows.Forms.Label();
            this.inputPanelGPSstatus = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItemBack);
            // 
            // menuItemBack
            // 
            this.menuItemBack.Text = "<< Back";
            this.menuItemBack.Click += new System.EventHandler(this.menuItemBack_Click);
            // 
            // labelGPSstatus
            // 
            this.labelGPSstatus.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelGPSstatus.Location = new System.Drawing.Point(4, 4);
            this.labelGPSstatus.Name = "labelGPSstatus";
            this.labelGPSstatus.Size = new System.Drawing.Size(232, 260);
            this.labelGPSstatus.Text = "Waiting for GPS...";
            // 
            // inputPanelGPSstatus
            // 
            this.inputPanelGPSstatus.EnabledChanged += new System.EventHandler(this.inputPanelGPSstatus_EnabledChanged);
            // 
            // FormGPSstatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.labelGPSstatus);
            this.Menu = this.mainMenu1;
            this.Name = "FormGPSstatus";
            this.Text = "GPS Status";
            this.Load += new System.EventHandler(this.FormGPSstatus_Load);
            this.Activated += new System.EventHandler(this.FormGPSstatus_Activated);
            this.ResumeLayout(false);
        }

        private void FormGPSstatus_Load(object sender, EventArgs e)
        {
            this.Text = FormDL5.GetDisplayText(173);   // GPS Status
            menuItemBack.Text = FormDL5.GetDisplayText(8);     // << Back
            labelGPSstatus.Text = FormDL5.GetDisplayText(170);  // Acquiring GPS Fix...
            bFormLoaded = true;
        }

        private void menuItemBack_Click(object sender, EventArgs e)
        {
            bFormLoaded = false;
            inputPanelGPSstatus.Enabled = false;
            this.Close();
        }

        private void inputPanelGPSstatus_EnabledChanged(object sender, EventArgs e)
        {
            if (bFormLoaded)
            {
                inputPanelGPSstatus.Enabled = false;
            }
        }

        private void FormGPSstatus_Activated(object sender, EventArgs e)
        {
            // Hide the Start icon while the form is active
            SHapi.SHFullScreen(this.Handle, SHapi.SHFS_HIDESTARTICON);
        }
    }
}
