using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace DL5m
{
    public partial class FormAbout
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private PictureBox pictureBoxLogo;
        private Label labelCopyright;
        private InputPanel inputPanelAbout;
        private Timer timerAbout;
        private MainMenu mainMenu1;
        private MenuItem menuItemBack;
        private MenuItem menuItemMore;
        private MenuItem menuItemZeroPressure;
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
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAbout));
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.inputPanelAbout = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.timerAbout = new System.Windows.Forms.Timer();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemBack = new System.Windows.Forms.MenuItem();
            this.menuItemMore = new System.Windows.Forms.MenuItem();
            this.menuItemZeroPressure = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLogo.Image")));
            this.pictureBoxLogo.Location = new System.Drawing.Point(96, 20);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new System.Drawing.Size(48, 48);
            this.pictureBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxLogo.Click += new System.EventHandler(this.pictureBoxLogo_Click);
            // 
            // labelCopyright
            // 
            this.labelCopyright.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelCopyright.Location = new System.Drawing.Point(0, 82);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(240, 186);
            this.labelCopyright.Text = "AlreTix DL4m\r\nv0.0.0\r\nCopyright © 2011\r\nAlreTix Manufacturing, Inc.\r\nwww.alretix" +
                ".com";
            this.labelCopyright.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // timerAbout
            // 
            this.timerAbout.Interval = 200;
            this.timerAbout.Tick += new System.EventHandler(this.timerAbout_Tick);
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItemBack);
            this.mainMenu1.MenuItems.Add(this.menuItemMore);
            // 
            // menuItemBack
            // 
            this.menuItemBack.Text = "<< Back";
            this.menuItemBack.Click += new System.EventHandler(this.menuItemBack_Click);
            // 
            // menuItemMore
            // 
            this.menuItemMore.MenuItems.Add(this.menuItemZeroPressure);
            this.menuItemMore.Text = "More...";
            this.menuItemMore.Popup += new System.EventHandler(this.menuItemMore_Popup);
            // 
            // menuItemZeroPressure
            // 
            this.menuItemZeroPressure.Text = "Zero Pressure Offset...";
            this.menuItemZeroPressure.Click += new System.EventHandler(this.menuItemZeroPressure_Click);
            // 
            // FormAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.pictureBoxLogo);
            this.Menu = this.mainMenu1;
            this.Name = "FormAbout";
            this.Text = "About";
            this.Load += new System.EventHandler(this.FormAbout_Load);
            this.Activated += new System.EventHandler(this.FormAbout_Activated);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
