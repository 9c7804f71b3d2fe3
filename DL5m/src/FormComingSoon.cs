/*
 * Tells the user that a function is not there yet: the title is the "Coming soon..." text and
 * the label says the function will be implemented in the near future. Back closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace DL5m
{
    public class FormComingSoon : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItemBack;
        private System.Windows.Forms.Label labelComingSoon;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanelComingSoon;

        public FormComingSoon()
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
            this.labelComingSoon = new System.Windows.Forms.Label();
            this.inputPanelComingSoon = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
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
            // labelComingSoon
            // 
            this.labelComingSoon.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelComingSoon.Location = new System.Drawing.Point(8, 40);
            this.labelComingSoon.Name = "labelComingSoon";
            this.labelComingSoon.Size = new System.Drawing.Size(224, 80);
            this.labelComingSoon.Text = "This function will be implemented in the near future.";
            this.labelComingSoon.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FormComingSoon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.labelComingSoon);
            this.Menu = this.mainMenu1;
            this.Name = "FormComingSoon";
            this.Text = "Coming soon...";
            this.Load += new System.EventHandler(this.FormComingSoon_Load);
            this.Activated += new System.EventHandler(this.FormComingSoon_Activated);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// These texts replace the designer's English strings when the form loads, so the designer
        /// strings show only until Load runs.
        /// </summary>
        private void FormComingSoon_Load(object sender, EventArgs e)
        {
            this.Text = FormDL5.GetDisplayText(45);    // Coming soon...
            labelComingSoon.Text = FormDL5.GetDisplayText(46);
            menuItemBack.Text = FormDL5.GetDisplayText(8);     // << Back
        }

        private void menuItemBack_Click(object sender, EventArgs e)
        {
            // The input panel is switched off before closing, so a soft keyboard shown on this
            // form does not stay up afterwards.
            inputPanelComingSoon.Enabled = false;
            this.Close();
        }

        /// <summary>
        /// This runs on every activation rather than once at Load, so the icon is hidden again
        /// whenever the form comes back to the front.
        /// </summary>
        private void FormComingSoon_Activated(object sender, EventArgs e)
        {
            // Hide the Start icon while the form is active
            SHapi.SHFullScreen(this.Handle, SHapi.SHFS_HIDESTARTICON);
        }
    }
}
