namespace DL5m
{
    partial class FormOpenFileDlg
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // FormOpenFileDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Name = "FormOpenFileDlg";
            this.Text = "Open...";
            this.Load += new System.EventHandler(this.FormOpenFileDlg_Load);
            this.Activated += new System.EventHandler(this.FormOpenFileDlg_Activated);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
