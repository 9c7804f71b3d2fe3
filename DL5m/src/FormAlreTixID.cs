/*
 * Asks for the user's AlreTix identification and stores it in FormDL5.appRegistry.AlreTixID,
 * from where each new joint report takes it. Save accepts letters and digits only; anything else
 * is refused with a message and nothing is stored. A blank entry is accepted and skips the ID.
 * Cancel closes without storing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace DL5m
{
    /// <summary>
    /// Load fills the box with the ID already stored, so Save with no edits writes back the same
    /// value, and Cancel leaves the stored ID untouched.
    /// </summary>
    public class FormAlreTixID : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItemSave;
        private System.Windows.Forms.MenuItem menuItemCancel;
        private System.Windows.Forms.Label labelAlreTixID;
        private System.Windows.Forms.TextBox textBoxAlreTixID;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanelAlreTixID;

        public FormAlreTixID()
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
            this.labelAlreTixID = new System.Windows.Forms.Label();
            this.textBoxAlreTixID = new System.Windows.Forms.TextBox();
            this.inputPanelAlreTixID = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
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
            // labelAlreTixID
            // 
            this.labelAlreTixID.Location = new System.Drawing.Point(8, 12);
            this.labelAlreTixID.Name = "labelAlreTixID";
            this.labelAlreTixID.Size = new System.Drawing.Size(224, 20);
            this.labelAlreTixID.Text = "ID:";
            // 
            // textBoxAlreTixID
            // 
            this.textBoxAlreTixID.Location = new System.Drawing.Point(8, 36);
            this.textBoxAlreTixID.Name = "textBoxAlreTixID";
            this.textBoxAlreTixID.Size = new System.Drawing.Size(224, 21);
            this.textBoxAlreTixID.TabIndex = 0;
            // 
            // FormAlreTixID
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.textBoxAlreTixID);
            this.Controls.Add(this.labelAlreTixID);
            this.Menu = this.mainMenu1;
            this.Name = "FormAlreTixID";
            this.Text = "AlreTix ID";
            this.Load += new System.EventHandler(this.FormAlreTixID_Load);
            this.Activated += new System.EventHandler(this.FormAlreTixID_Activated);
            this.ResumeLayout(false);
        }

        private void FormAlreTixID_Load(object sender, EventArgs e)
        {
            this.Text = FormDL5.GetDisplayText(272);   // AlreTix ID
            labelAlreTixID.Text = FormDL5.GetDisplayText(16);  // ID:
            menuItemSave.Text = FormDL5.GetDisplayText(3);     // Save
            menuItemCancel.Text = FormDL5.GetDisplayText(4);   // Cancel
            // Only this pre-fill reads the stored ID; Save is the only step that writes it back.
            textBoxAlreTixID.Text = FormDL5.appRegistry.AlreTixID;
        }

        private void menuItemSave_Click(object sender, EventArgs e)
        {
            // Trimming comes before the check, so " AB12 " passes and is stored as "AB12", while
            // an inner space, as in "AB 12", still fails.
            string strID = textBoxAlreTixID.Text.Trim();
            foreach (char c in strID)
            {
                // char.IsLetterOrDigit accepts any Unicode letter or digit, not only ASCII, so an
                // accented letter passes the check.
                if (!char.IsLetterOrDigit(c))
                {
                    MessageBox.Show(FormDL5.GetDisplayText(273), FormDL5.GetDisplayText(272));  // Invalid AlreTix ID!
                    // Returning here keeps the form open with the typed text in place for
                    // correction, and the stored ID stays as it was.
                    return;
                }
            }
            // An empty or all-space entry trims to "", skips the loop and is stored as the empty
            // string.
            FormDL5.appRegistry.AlreTixID = strID;
            ExitForm();
        }

        private void menuItemCancel_Click(object sender, EventArgs e)
        {
            ExitForm();
        }

        private void ExitForm()
        {
            // Save and Cancel both close through here, so the soft input panel is always switched
            // off before the form goes away.
            inputPanelAlreTixID.Enabled = false;
            this.Close();
        }

        /// <summary>
        /// Activated runs each time the form regains focus, for example after the invalid-ID
        /// message box closes, so the Start icon is hidden again.
        /// </summary>
        private void FormAlreTixID_Activated(object sender, EventArgs e)
        {
            // Hide the Start icon while the form is active
            SHapi.SHFullScreen(this.Handle, SHapi.SHFS_HIDESTARTICON);
        }
    }
}
