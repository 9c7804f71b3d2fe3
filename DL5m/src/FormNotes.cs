/*
 * Shows the stored joint notes in an editable box limited to 200 characters, and hands the user's
 * choice back through static members of FormDL5. The constructor loads FormDL5.appRegistry.Notes,
 * trimmed. Load then sets the display text and marks the form ready. Back or Next sets
 * FormDL5.StepCode and FormDL5.bBackFromNotesForm and closes the form, and only Next saves the
 * notes. A label shows the characters left and also switches the display language when tapped.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace DL5m
{
	/// <summary>
	/// Summary description for FormNotes.
	/// </summary>
	/// 
	public class FormNotes : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox textBoxNotes;
		private System.Windows.Forms.LinkLabel linkLabelMoreChar;
        /// <summary>
        /// Soft keyboard. It is created inside components, so Dispose releases it along with the
        /// container. Both menu handlers disable it before closing.
        /// </summary>
        private Microsoft.WindowsCE.Forms.InputPanel inputPanelNotes;
		private System.Windows.Forms.LinkLabel linkLabelCharCount;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItemBack;
		private System.Windows.Forms.MenuItem menuItemNext;

		/// <summary>
		/// False until Load has run, and false again once Back or Next starts closing. So a menu
		/// click before Load, or a repeated click during close, does nothing.
		/// </summary>
		private bool bFormLoaded;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.linkLabelMoreChar = new System.Windows.Forms.LinkLabel();
            this.inputPanelNotes = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
			this.linkLabelCharCount = new System.Windows.Forms.LinkLabel();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItemBack = new System.Windows.Forms.MenuItem();
			this.menuItemNext = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// textBoxNotes
			// 
			this.textBoxNotes.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxNotes.Location = new System.Drawing.Point(18, 20);
			this.textBoxNotes.MaxLength = 200;
			this.textBoxNotes.Multiline = true;
			this.textBoxNotes.Name = "textBoxNotes";
			this.textBoxNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxNotes.Size = new System.Drawing.Size(206, 134);
			this.textBoxNotes.TabIndex = 0;
			this.textBoxNotes.TextChanged += new System.EventHandler(this.textBoxNotes_TextChanged);
			// 
			// linkLabelMoreChar
			// 
			this.linkLabelMoreChar.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.linkLabelMoreChar.ForeColor = System.Drawing.SystemColors.WindowText;
			this.linkLabelMoreChar.Location = new System.Drawing.Point(0, 156);
			this.linkLabelMoreChar.Name = "linkLabelMoreChar";
			this.linkLabelMoreChar.Size = new System.Drawing.Size(240, 47);
			this.linkLabelMoreChar.TabIndex = 1;
			this.linkLabelMoreChar.Text = "More characters can be appeneded after joint is made.";
			this.linkLabelMoreChar.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// linkLabelCharCount
			// 
			this.linkLabelCharCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.linkLabelCharCount.ForeColor = System.Drawing.Color.Black;
			this.linkLabelCharCount.Location = new System.Drawing.Point(0, 3);
			this.linkLabelCharCount.Name = "linkLabelCharCount";
			this.linkLabelCharCount.Size = new System.Drawing.Size(240, 13);
			this.linkLabelCharCount.TabIndex = 2;
			this.linkLabelCharCount.Text = "Number of characters left: ";
			this.linkLabelCharCount.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.linkLabelCharCount.Click += new System.EventHandler(this.linkLabelCharCount_Click);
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
			// FormNotes
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.linkLabelCharCount);
			this.Controls.Add(this.linkLabelMoreChar);
			this.Controls.Add(this.textBoxNotes);
			this.Menu = this.mainMenu1;
			this.Name = "FormNotes";
			this.Text = "Notes (Optional)";
			this.Load += new System.EventHandler(this.FormNotes_Load);
			this.Activated += new System.EventHandler(this.FormNotes_Activated);
			this.ResumeLayout(false);

		}
		#endregion

		public FormNotes()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Trimmed so blanks saved earlier do not use up the 200-character limit. The label
			// text set by the TextChanged this raises is replaced in Load.
			textBoxNotes.Text = FormDL5.appRegistry.Notes.Trim();
			bFormLoaded = false;
			// Keeps the count label, which doubles as the language toggle, out of the tab order.
			linkLabelCharCount.TabStop = false;
		}

		private void SetupFormSettingText()
		{
			this.Text = FormDL5.GetDisplayText(47); // Notes(Optional)

			menuItemBack.Text = FormDL5.GetDisplayText(8);  // << Back
			menuItemNext.Text = FormDL5.GetDisplayText(9);  // Next >>

			linkLabelMoreChar.Text = FormDL5.GetDisplayText(48); // More characters can be appeneded after joint is made.
			// The remaining count is MaxLength minus TextLength, so a 35-character note shows 200
			// − 35 = 165.
			linkLabelCharCount.Text = FormDL5.GetDisplayText(49) + (textBoxNotes.MaxLength - textBoxNotes.TextLength).ToString(); //Number of characters left:
			
		}

		/// <summary>
		/// Leaves without saving, so edits made in the box are dropped. ParametersEntered is reset
		/// to 0 only on this path.
		/// </summary>
		private void menuItemBack_Click(object sender, System.EventArgs e)
		{
			if (bFormLoaded == true)
			{
				bFormLoaded = false;
				inputPanelNotes.Enabled = false;
				FormDL5.appRegistry.ParametersEntered = 0;
				FormDL5.StepCode = FormDL5.ActionCode.BACK;
				FormDL5.bBackFromNotesForm = true;
				this.Close();
			}
		}

		private void menuItemNext_Click(object sender, System.EventArgs e)
		{
			if (bFormLoaded == true)
			{
				// Writing the trimmed text back raises TextChanged, so the count is refreshed
				// before the text is stored in appRegistry.Notes.
				textBoxNotes.Text = textBoxNotes.Text.Trim();

				FormDL5.appRegistry.Notes = textBoxNotes.Text;
				
				bFormLoaded = false;
				inputPanelNotes.Enabled = false;
				FormDL5.StepCode = FormDL5.ActionCode.NEXT;
				FormDL5.bBackFromNotesForm = false;
				this.Close();
			}
		}

		private void linkLabelCharCount_Click(object sender, System.EventArgs e)
		{
			// The language is switched first, so SetupFormSettingText then fetches every caption
			// and the count label in the new language.
			FormDL5.ToggleDisplayLanguage();
			SetupFormSettingText();
		}

		private void textBoxNotes_TextChanged(object sender, System.EventArgs e)
		{
			linkLabelCharCount.Text = FormDL5.GetDisplayText(49) + (textBoxNotes.MaxLength - textBoxNotes.TextLength).ToString();
		}

		private void FormNotes_Load(object sender, System.EventArgs e)
		{
			// Setup form setting
			SetupFormSettingText();
			
			// Set only after the texts are in place, which enables the Back and Next handlers.
			bFormLoaded = true;
		}

		private void pictureBoxKeyboard_Click(object sender, System.EventArgs e)
		{

			inputPanelNotes.Enabled = !inputPanelNotes.Enabled;
		}

		private void FormNotes_Activated(object sender, System.EventArgs e)
		{
			// Runs on every activation, not just once, so the start icon is hidden again whenever
			// this form becomes active.
			SHapi.SHFullScreen(this.Handle, SHapi.SHFS_HIDESTARTICON);
		}

	}
}
