/*
 * Shows an account form that asks for a user name and password. When a new account is being made,
 * it also asks for name, email, company and phone. The caller reads the public strUserName and
 * strPassword fields after the form closes. Save fills them with trimmed text before its length
 * checks, and Cancel empties them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace DL5m
{
    public class FormVaultUser : Form
    {
        private const int SHFS_HIDESTARTICON = 0x0020;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItemSave;
        private System.Windows.Forms.MenuItem menuItemCancel;
        private System.Windows.Forms.Label labelUserName;
        private System.Windows.Forms.TextBox textBoxUserName;
        private System.Windows.Forms.Label labelLastName;
        private System.Windows.Forms.TextBox textBoxFirstName;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.TextBox textBoxLastName;
        private System.Windows.Forms.Label labelCompanyName;
        private System.Windows.Forms.TextBox textBoxEamilAddress;
        private System.Windows.Forms.Label labelEmailAddress;
        private System.Windows.Forms.TextBox textBoxPhoneNumber;
        private System.Windows.Forms.Label labelPhoneNumber;
        private System.Windows.Forms.TextBox textBoxCompanyName;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        public System.Windows.Forms.Panel panelUser;
        public System.Windows.Forms.Label labelFirstName;

        public string strUserName = "";
        public string strPassword = "";
        private bool bNewAccount;
        public FormVaultUser(bool bNewAccountFlag)
        {
            InitializeComponent();
            // The localized texts are applied after InitializeComponent so they replace the
            // designer's English defaults.
            SetupFormSettingText();
            bNewAccount = bNewAccountFlag;
            if (bNewAccount)
            {
                panelUser.Size = new System.Drawing.Size(442, 840);
            }
            else
            {
                // For an existing account, the panel is cut off at the top of labelFirstName,
                // which hides every profile field below it. The two boxes are then prefilled from
                // FormDL5's values after FormAccount.GetVaultUserNamePassword runs.
                panelUser.Size = new System.Drawing.Size(442, labelFirstName.Top);

                FormAccount.GetVaultUserNamePassword();
                textBoxUserName.Text = FormDL5.VaultUserName;
                textBoxPassword.Text = FormDL5.VaultPW;
            }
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
            this.panelUser = new System.Windows.Forms.Panel();
            this.textBoxPhoneNumber = new System.Windows.Forms.TextBox();
            this.labelPhoneNumber = new System.Windows.Forms.Label();
            this.textBoxCompanyName = new System.Windows.Forms.TextBox();
            this.labelCompanyName = new System.Windows.Forms.Label();
            this.textBoxEamilAddress = new System.Windows.Forms.TextBox();
            this.labelEmailAddress = new System.Windows.Forms.Label();
            this.textBoxLastName = new System.Windows.Forms.TextBox();
            this.labelLastName = new System.Windows.Forms.Label();
            this.textBoxFirstName = new System.Windows.Forms.TextBox();
            this.labelFirstName = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxUserName = new System.Windows.Forms.TextBox();
            this.labelUserName = new System.Windows.Forms.Label();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.panelUser.SuspendLayout();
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
            // panelUser
            // 
            this.panelUser.Controls.Add(this.textBoxPhoneNumber);
            this.panelUser.Controls.Add(this.labelPhoneNumber);
            this.panelUser.Controls.Add(this.textBoxCompanyName);
            this.panelUser.Controls.Add(this.labelCompanyName);
            this.panelUser.Controls.Add(this.textBoxEamilAddress);
            this.panelUser.Controls.Add(this.labelEmailAddress);
            this.panelUser.Controls.Add(this.textBoxLastName);
            this.panelUser.Controls.Add(this.labelLastName);
            this.panelUser.Controls.Add(this.textBoxFirstName);
            this.panelUser.Controls.Add(this.labelFirstName);
            this.panelUser.Controls.Add(this.textBoxPassword);
            this.panelUser.Controls.Add(this.labelPassword);
            this.panelUser.Controls.Add(this.textBoxUserName);
            this.panelUser.Controls.Add(this.labelUserName);
            this.panelUser.Location = new System.Drawing.Point(0, 6);
            this.panelUser.Name = "panelUser";
            this.panelUser.Size = new System.Drawing.Size(442, 840);
            // 
            // textBoxPhoneNumber
            // 
            this.textBoxPhoneNumber.Location = new System.Drawing.Point(8, 616);
            this.textBoxPhoneNumber.Name = "textBoxPhoneNumber";
            this.textBoxPhoneNumber.Size = new System.Drawing.Size(418, 41);
            this.textBoxPhoneNumber.TabIndex = 13;
            // 
            // labelPhoneNumber
            // 
            this.labelPhoneNumber.Location = new System.Drawing.Point(8, 578);
            this.labelPhoneNumber.Name = "labelPhoneNumber";
            this.labelPhoneNumber.Size = new System.Drawing.Size(418, 40);
            this.labelPhoneNumber.Text = "Phone Number:";
            // 
            // textBoxCompanyName
            // 
            this.textBoxCompanyName.Location = new System.Drawing.Point(8, 528);
            this.textBoxCompanyName.Name = "textBoxCompanyName";
            this.textBoxCompanyName.Size = new System.Drawing.Size(418, 41);
            this.textBoxCompanyName.TabIndex = 11;
            // 
            // labelCompanyName
            // 
            this.labelCompanyName.Location = new System.Drawing.Point(8, 490);
            this.labelCompanyName.Name = "labelCompanyName";
            this.labelCompanyName.Size = new System.Drawing.Size(418, 40);
            this.labelCompanyName.Text = "Company Name:";
            // 
            // textBoxEamilAddress
            // 
            this.textBoxEamilAddress.Location = new System.Drawing.Point(8, 430);
            this.textBoxEamilAddress.Name = "textBoxEamilAddress";
            this.textBoxEamilAddress.Size = new System.Drawing.Size(418, 41);
            this.textBoxEamilAddress.TabIndex = 9;
            // 
            // labelEmailAddress
            // 
            this.labelEmailAddress.Location = new System.Drawing.Point(8, 394);
            this.labelEmailAddress.Name = "labelEmailAddress";
            this.labelEmailAddress.Size = new System.Drawing.Size(418, 40);
            this.labelEmailAddress.Text = "Email Address:";
            // 
            // textBoxLastName
            // 
            this.textBoxLastName.Location = new System.Drawing.Point(8, 338);
            this.textBoxLastName.Name = "textBoxLastName";
            this.textBoxLastName.Size = new System.Drawing.Size(418, 41);
            this.textBoxLastName.TabIndex = 7;
            // 
            // labelLastName
            // 
            this.labelLastName.Location = new System.Drawing.Point(8, 298);
            this.labelLastName.Name = "labelLastName";
            this.labelLastName.Size = new System.Drawing.Size(418, 40);
            this.labelLastName.Text = "Last Name:";
            // 
            // textBoxFirstName
            // 
            this.textBoxFirstName.Location = new System.Drawing.Point(8, 238);
            this.textBoxFirstName.Name = "textBoxFirstName";
            this.textBoxFirstName.Size = new System.Drawing.Size(418, 41);
            this.textBoxFirstName.TabIndex = 5;
            // 
            // labelFirstName
            // 
            this.labelFirstName.Location = new System.Drawing.Point(8, 202);
            this.labelFirstName.Name = "labelFirstName";
            this.labelFirstName.Size = new System.Drawing.Size(418, 40);
            this.labelFirstName.Text = "First Name:";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(8, 142);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(418, 41);
            this.textBoxPassword.TabIndex = 3;
            // 
            // labelPassword
            // 
            this.labelPassword.Location = new System.Drawing.Point(8, 106);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(418, 40);
            this.labelPassword.Text = "Password:";
            // 
            // textBoxUserName
            // 
            this.textBoxUserName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.textBoxUserName.Location = new System.Drawing.Point(8, 50);
            this.textBoxUserName.Name = "textBoxUserName";
            this.textBoxUserName.Size = new System.Drawing.Size(418, 41);
            this.textBoxUserName.TabIndex = 1;
            // 
            // labelUserName
            // 
            this.labelUserName.Location = new System.Drawing.Point(8, 12);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new System.Drawing.Size(320, 40);
            this.labelUserName.Text = "User Name:";
            // 
            // FormVaultUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(480, 536);
            this.ControlBox = false;
            this.Controls.Add(this.panelUser);
            this.Location = new System.Drawing.Point(0, 52);
            this.Menu = this.mainMenu1;
            this.Name = "FormVaultUser";
            this.Text = "User...";
            this.Activated += new System.EventHandler(this.FormVaultUser_Activated);
            this.panelUser.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void SetupFormSettingText()
        {
            this.Text = FormDL5.GetDisplayText(247); //"Account";
            menuItemSave.Text = FormDL5.GetDisplayText(3); //"Save";
            menuItemCancel.Text = FormDL5.GetDisplayText(4);  //"Cancel";
            labelUserName.Text = FormDL5.GetDisplayText(248); //"User Name:"; 
            labelPassword.Text = FormDL5.GetDisplayText(249);  //"Password:";
            labelFirstName.Text = FormDL5.GetDisplayText(250);  //"First Name:";
            labelLastName.Text = FormDL5.GetDisplayText(251);  //"Last Name:";
            labelEmailAddress.Text = FormDL5.GetDisplayText(252);  //"Email Address:";
            labelCompanyName.Text = FormDL5.GetDisplayText(253);  //"Company Name:";
            labelPhoneNumber.Text = FormDL5.GetDisplayText(254);  //"Phone Number:";
        }
        private void menuItemCancel_Click(object sender, EventArgs e)
        {
            // The fields are cleared so a caller reading them after close sees no credentials.
            strUserName = "";
            strPassword = "";
            ExitForm();
        }
        private void ExitForm()
        {
            // The input panel is disabled before closing so the soft keyboard does not stay open
            // after the form goes.
            inputPanel1.Enabled = false;
            this.Close();
        }
        private void menuItemSave_Click(object sender, EventArgs e)
        {
            strUserName = textBoxUserName.Text.Trim();
            strPassword = textBoxPassword.Text.Trim();
            // The check runs on trimmed text, so "  abc " counts as 3 characters and is rejected
            // under the 4-character minimum.
            if (strUserName.Length < 4)
            {
                MessageBox.Show(FormDL5.GetDisplayText(255)); //"**Username must be at least 4 characters."
                return;
            }
            if (strPassword.Length < 6)
            {
                MessageBox.Show(FormDL5.GetDisplayText(256)); //"**Password must be at least 6 characters."
                return;
            }
            if (bNewAccount)
            {

            }
            else
            {
                ExitForm();
            }
        }
        private void FormVaultUser_Activated(object sender, EventArgs e)
        {
            // Hide the Start icon while the form is active
            SHapi.SHFullScreen(this.Handle, SHFS_HIDESTARTICON);
        }
    }

}
