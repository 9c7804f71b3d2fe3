/*
 * Lets the user add timestamped text to the notes of FormDL5.JointReport, while the existing notes
 * stay read-only above. Each text change and key press checks the remaining allowance from both
 * text boxes against MaxNumOfChars: text changes refresh the label, and key presses other than a
 * backspace are blocked once the allowance reaches zero. Save appends the trimmed entry to the
 * shared report, writes it to file and sets bNotesAppended. Cancel asks before discarding typed
 * text. Load resets the flag and applies the localized texts, which a click on the label re-applies
 * after switching language.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;


namespace DL5m
{
	public class FormAppendNotes : System.Windows.Forms.Form
	{
		/// <summary>
		/// Reset on every Load and set true only when Save stores non-blank text, so it tells the
		/// caller whether the report changed.
		/// </summary>
		public bool bNotesAppended = false;

		private int MaxNumOfChars = 1000;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox textBoxNotesToAppend;
		public System.Windows.Forms.TextBox textBoxNotes;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanelAppendNotes;
		private System.Windows.Forms.LinkLabel linkLabelInstructions;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItemSave;
		private System.Windows.Forms.MenuItem menuItemCancel;


		public FormAppendNotes()
		{
			InitializeComponent();
			// Clears the designer's placeholder so its length does not count against the
			// allowance.
			this.textBoxNotesToAppend.Text = "";
		}

		private void SetupFormSettingText()
		{
			this.Text = FormDL5.GetDisplayText(108);			// Append notes
			UpdateNumCharMessage();
			this.menuItemSave.Text = FormDL5.GetDisplayText(3);
			this.menuItemCancel.Text = FormDL5.GetDisplayText(4);
		}

		/// <summary>
		/// The remaining count worked through: with 1000 allowed, 300 existing and 50 typed
		/// characters, the label shows 650.
		/// </summary>
		private void UpdateNumCharMessage()
		{
			// linkLabel in winmobile has a bug that its TextAlign property (set bottomcenter) is not working.
			// workaround solution: set it to TopCenter, then inside the text, put a "\r\n" to move the remaining lines down.
			this.linkLabelInstructions.Text = FormDL5.GetDisplayText(109) + "\r\n(" + FormDL5.GetDisplayText(110) + " " + (this.MaxNumOfChars - this.textBoxNotes.TextLength - this.textBoxNotesToAppend.TextLength).ToString() + " " + FormDL5.GetDisplayText(111) + ")";
		}

		private void FormAppendNotes_Load(object sender, System.EventArgs e)
		{
			SetupFormSettingText();

			this.inputPanelAppendNotes.Enabled = true;
			this.bNotesAppended = false;
		}

		private void menuItemSave_Click(object sender, System.EventArgs e)
		{

			this.inputPanelAppendNotes.Enabled = false;

			// Text that is only whitespace trims to empty, so nothing is saved and the form just
			// closes.
			string strNotesToAppend = this.textBoxNotesToAppend.Text.Trim();
			if (strNotesToAppend.Length > 0)
			{
				string strExtraNewLine = "";
				// The separating line break is added only when notes already exist, so the first
				// entry starts without a blank line.
				if (FormDL5.JointReport.strNotes.Length > 0)
				{
					strExtraNewLine = "\r\n";
				}
				strNotesToAppend = strExtraNewLine + "[**" + FormDL5.GetCurrentTime() + "**]\r\n" + strNotesToAppend;
				FormDL5.JointReport.strNotes += strNotesToAppend;

                FormDL5.JointReport.WriteToFile();

				bNotesAppended = true;
			}
			this.Close();
		
		}

		private void menuItemCancel_Click(object sender, System.EventArgs e)
		{

			this.inputPanelAppendNotes.Enabled = false;
			string strNotesToAppend = this.textBoxNotesToAppend.Text.Trim();
			if (strNotesToAppend.Length > 0)
			{
				// The second button, No, is the default, so a stray confirm keeps the typed text.
				DialogResult dr = MessageBox.Show(FormDL5.GetDisplayText(112) ,FormDL5.GetDisplayText(113), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);

				// Choosing No leaves the form open and turns the input panel back on.
				if (dr == DialogResult.Yes)
				{
					this.Close();
				}
				else
					this.inputPanelAppendNotes.Enabled = true;
			}
			else
				this.Close();
		
		}

		private void linkLabelInstructions_Click(object sender, System.EventArgs e)
		{
			FormDL5.ToggleDisplayLanguage();
			SetupFormSettingText();
		}

		private void textBoxNotesToAppend_TextChanged(object sender, System.EventArgs e)
		{
			UpdateNumCharMessage();
		}

		private void textBoxNotesToAppend_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Setting Handled discards the character once the remaining count is zero or less;
			// a backspace still goes through.
			if (this.MaxNumOfChars - this.textBoxNotes.TextLength - this.textBoxNotesToAppend.TextLength <= 0 && e.KeyChar != (char)8)
			{
				e.Handled = true;
			}
		}

		private void pictureBoxKeyboard_Click(object sender, System.EventArgs e)
		{		
			this.inputPanelAppendNotes.Enabled = !this.inputPanelAppendNotes.Enabled;
		}

		private void FormAppendNotes_Activated(object sender, System.EventArgs e)
		{
			SHapi.SHFullScreen(Handle, SHapi.SHFS_HIDESTARTICON);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.textBoxNotes = new System.Windows.Forms.TextBox();
			this.textBoxNotesToAppend = new System.Windows.Forms.TextBox();
			this.inputPanelAppendNotes = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
			this.linkLabelInstructions = new System.Windows.Forms.LinkLabel();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItemSave = new System.Windows.Forms.MenuItem();
			this.menuItemCancel = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// textBoxNotes
			// 
			this.textBoxNotes.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxNotes.Location = new System.Drawing.Point(2, 2);
			this.textBoxNotes.Multiline = true;
			this.textBoxNotes.Name = "textBoxNotes";
			this.textBoxNotes.ReadOnly = true;
			this.textBoxNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxNotes.Size = new System.Drawing.Size(235, 57);
			this.textBoxNotes.TabIndex = 5;
			this.textBoxNotes.TabStop = false;
			this.textBoxNotes.Text = "Notes...";
			// 
			// textBoxNotesToAppend
			// 
			this.textBoxNotesToAppend.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxNotesToAppend.Location = new System.Drawing.Point(3, 121);
			this.textBoxNotesToAppend.Multiline = true;
			this.textBoxNotesToAppend.Name = "textBoxNotesToAppend";
			this.textBoxNotesToAppend.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxNotesToAppend.Size = new System.Drawing.Size(234, 65);
			this.textBoxNotesToAppend.TabIndex = 7;
			this.textBoxNotesToAppend.Text = "Notes to append...";
			this.textBoxNotesToAppend.TextChanged += new System.EventHandler(this.textBoxNotesToAppend_TextChanged);
			this.textBoxNotesToAppend.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxNotesToAppend_KeyPress);
			// 
			// linkLabelInstructions
			// 
			this.linkLabelInstructions.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.linkLabelInstructions.ForeColor = System.Drawing.Color.Black;
			this.linkLabelInstructions.Location = new System.Drawing.Point(4, 60);
			this.linkLabelInstructions.Name = "linkLabelInstructions";
			this.linkLabelInstructions.Size = new System.Drawing.Size(233, 62);
			this.linkLabelInstructions.TabIndex = 8;
			this.linkLabelInstructions.Text = "Once appended, notes cannot be changed or deleted.\r\n(You can add 2000 characters" +
				")";
			this.linkLabelInstructions.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.linkLabelInstructions.Click += new System.EventHandler(this.linkLabelInstructions_Click);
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
			// FormAppendNotes
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.textBoxNotesToAppend);
			this.Controls.Add(this.linkLabelInstructions);
			this.Controls.Add(this.textBoxNotes);
			this.Menu = this.mainMenu1;
			this.Name = "FormAppendNotes";
			this.Text = "Append Notes";
			this.Load += new System.EventHandler(this.FormAppendNotes_Load);
			this.Activated += new System.EventHandler(this.FormAppendNotes_Activated);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
