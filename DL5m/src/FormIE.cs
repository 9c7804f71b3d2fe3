/*
 * The plainest browser: an address box above a WebBrowser. Enter in the box opens the address
 * typed there. Exit closes the form. Where the WebBrowser has no engine (Mono), the page just
 * stays blank.
 */
using System;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace DL5m
{
    public class FormIE : Form
    {
        /// <summary>
        /// This stays null until InitializeComponent creates the container, which is why Dispose
        /// checks it first.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItemExit;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanelIE;
        private System.Windows.Forms.TextBox textBoxAddress;
        private System.Windows.Forms.WebBrowser webBrowserIE;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The browser fills the space that the address box, docked at the top, leaves free below
        /// it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemExit = new System.Windows.Forms.MenuItem();
            this.inputPanelIE = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.textBoxAddress = new System.Windows.Forms.TextBox();
            this.webBrowserIE = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItemExit);
            // 
            // menuItemExit
            // 
            this.menuItemExit.Text = "Exit";
            this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
            // 
            // textBoxAddress
            // 
            this.textBoxAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxAddress.Name = "textBoxAddress";
            this.textBoxAddress.TabIndex = 0;
            this.textBoxAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxAddress_KeyDown);
            // 
            // webBrowserIE
            // 
            this.webBrowserIE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserIE.Name = "webBrowserIE";
            this.webBrowserIE.TabIndex = 1;
            // 
            // FormIE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.webBrowserIE);
            this.Controls.Add(this.textBoxAddress);
            this.Menu = this.mainMenu1;
            this.Name = "FormIE";
            this.Text = "Internet Explorer";
            this.Load += new System.EventHandler(this.FormIE_Load);
            this.Activated += new System.EventHandler(this.FormIE_Activated);
            this.ResumeLayout(false);
        }

        public FormIE()
        {
            InitializeComponent();
        }

        private void FormIE_Load(object sender, EventArgs e)
        {
            // Only the Exit item is localized; the title keeps the designer's text.
            menuItemExit.Text = FormDL5.GetDisplayText(1);     // Exit
        }

        private void textBoxAddress_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key other than Enter is left to the text box; an empty or all-space address is
            // ignored, so pressing Enter then does nothing.
            if (e.KeyCode == Keys.Enter && textBoxAddress.Text.Trim().Length > 0)
            {
                // The soft input panel is switched off before navigating, so it does not stay up
                // over the page being loaded.
                inputPanelIE.Enabled = false;
                // The trimmed text goes to Navigate unchanged; nothing here adds a scheme or
                // checks the address.
                webBrowserIE.Navigate(textBoxAddress.Text.Trim());
            }
        }

        private void menuItemExit_Click(object sender, EventArgs e)
        {
            // The input panel is switched off before closing, so a keyboard opened for the address
            // box does not outlive the form.
            inputPanelIE.Enabled = false;
            this.Close();
        }

        private void FormIE_Activated(object sender, EventArgs e)
        {
            SHapi.SHFullScreen(this.Handle, SHapi.SHFS_HIDESTARTICON);    // hide start icon
        }
    }
}
