/*
 * Shows the photo stored under PhotoNumber and lets the user zoom it from 1.0x to 2.0x in 0.2
 * steps, replace it with a camera shot or delete it, then leave with Back or Next. The caller sets
 * PhotoNumber and bEnableCameraButton before showing the form. Load then reads the file, and every
 * image change reruns PositionPictureBox, which depends on CameraButtonY, computed once in the
 * constructor. Leaving stores the direction in FormDL5.StepCode, releases the bitmap and closes
 * the form. bFormLoaded stops the menu handlers from acting before Load has finished, or acting
 * twice.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.IO;
using Microsoft.WindowsMobile.Forms;

namespace DL5m
{
	/// <summary>
	/// Summary description for FormPhoto.
	/// </summary>
	public class FormPhoto : System.Windows.Forms.Form
	{
		/// <summary>
		/// True from the end of Load until Back or Next is chosen; the menu and input-panel
		/// handlers act only while it is set.
		/// </summary>
		public bool bFormLoaded;
		public int PhotoNumber;
		/// <summary>
		/// Reset to false in the constructor and on leaving, so the caller must set it again before
		/// each showing for the camera and trash buttons to appear.
		/// </summary>
		public bool bEnableCameraButton;
		private int FrameGap = 5;
		/// <summary>
		/// Zoom in percent; the plus and minus buttons change it by 20, and their visibility keeps
		/// it between 100 and 200.
		/// </summary>
		private int PhotoZoomLevel = 100;
		/// <summary>
		/// Top edge of the bottom button row; the photo area is bounded above it.
		/// </summary>
		private int CameraButtonY;

		#region memory variable
		private System.ComponentModel.IContainer components;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanelPhoto;
		private System.Windows.Forms.PictureBox pictureBoxCameraButton;
		private System.Windows.Forms.PictureBox pictureBoxTrashCanButton;
		private System.Windows.Forms.Panel panelPhoto;
		public  System.Windows.Forms.PictureBox pictureBoxPhoto;
		private System.Windows.Forms.Label labelZoomLevel;
		private System.Windows.Forms.PictureBox pictureBoxMinusButton;
		private System.Windows.Forms.PictureBox pictureBoxPlusButton;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItemBack;
		private System.Windows.Forms.MenuItem menuItemNext;
		private System.Windows.Forms.Button buttonStartCamera;
		#endregion


		public FormPhoto()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			bEnableCameraButton = false;
			// Lets the panel scroll once the picture box inside it is enlarged past the panel for
			// zooming.
			this.panelPhoto.AutoScroll = true;
			// Must run before any PositionPictureBox call, because that method reads
			// CameraButtonY.
			PositionCameraPicIcons();
		}

		private void PositionCameraPicIcons()
		{			
			this.pictureBoxTrashCanButton.Width = 
			this.pictureBoxCameraButton.Width = 
			this.pictureBoxMinusButton.Width = 
			this.pictureBoxPlusButton.Width = 64;
			this.pictureBoxTrashCanButton.Height =
			this.pictureBoxCameraButton.Height =
			this.pictureBoxMinusButton.Height =
			this.pictureBoxPlusButton.Height = 64;
			// The row is laid out in eighths of the form width, with buttons two eighths apart
			// starting half an eighth in; at 240 pixels wide, ButtonWidth is 30 and the buttons
			// land at x = 15, 75, 135 and 195.
			int ButtonWidth = this.Width / 8;
			// Places the row so its bottom edge is near 95% of the client height, measured with
			// the camera icon's image height.
			CameraButtonY = this.ClientRectangle.Height * 95 / 100 - this.pictureBoxCameraButton.Image.Height;
			int nTmp;
			nTmp = ButtonWidth / 2;
			this.pictureBoxMinusButton.Location = new Point(nTmp, CameraButtonY);
			nTmp += ButtonWidth * 2;
			this.pictureBoxPlusButton.Location = new Point(nTmp, CameraButtonY);
			nTmp += ButtonWidth * 2;
			this.pictureBoxCameraButton.Location = new Point(nTmp, CameraButtonY);
			nTmp += ButtonWidth * 2;
			this.pictureBoxTrashCanButton.Location = new Point(nTmp, CameraButtonY);
			// The zoom label sits just right of the minus button and is centred vertically on the
			// plus button.
			this.labelZoomLevel.Location = new Point(this.pictureBoxMinusButton.Location.X + this.pictureBoxMinusButton.Width + 4,
						this.pictureBoxPlusButton.Top + (this.pictureBoxPlusButton.Height - this.labelZoomLevel.Height) / 2);
			// A 1x1 button placed beside the camera icon; its click runs the same handler as the
			// camera icon.
			this.buttonStartCamera.Size = new Size(1, 1);
			this.buttonStartCamera.Location = new Point(this.pictureBoxCameraButton.Left - 1, this.pictureBoxCameraButton.Top);
		}

		private void PositionPictureBox(PictureBox pictureBox)
		{
			int PictureWidth;
			int PictureHeight;

			// The photo area runs down to 25 pixels above the button row and is inset by FrameGap
			// on each side.
			int MaxHeight = CameraButtonY - FrameGap * 5;
			int MaxWidth = this.Width - FrameGap * 2;
			// With no image or a landscape one, the frame takes the full usable width at 4:3; a
			// portrait image gets nearly the full height at 3:4. On a 240-pixel-wide form, the
			// landscape frame is 230 by 172.
			if (pictureBox.Image == null
                || pictureBox.Image.Width > pictureBox.Image.Height)
			{
				PictureWidth = MaxWidth;
				PictureHeight = PictureWidth * 3 / 4;	// Always try width first
			}
			else
			{				
				PictureHeight = MaxHeight - FrameGap * 2;
				PictureWidth = PictureHeight * 3 / 4;
			}
			int PictureX = (this.Width - PictureWidth) / 2;
			int PictureY = (MaxHeight - PictureHeight) / 2;
			this.panelPhoto.Size = new Size(PictureWidth, PictureHeight);
			this.panelPhoto.Location = new Point(PictureX, PictureY);

			// The picture box fills the panel, and Zoom mode fits the image inside it with its
			// aspect kept, which undoes any earlier zoom enlargement.
			this.pictureBoxPhoto.Size = this.panelPhoto.Size;
			this.pictureBoxPhoto.SizeMode = PictureBoxSizeMode.Zoom;
		}

		private void SetupFormSettingText()
		{
			this.Text = FormDL5.GetDisplayText(174) + " " + this.PhotoNumber;
			this.menuItemBack.Text = FormDL5.GetDisplayText(8);
			this.menuItemNext.Text = FormDL5.GetDisplayText(9);
		}

		private void inputPanelPhoto_EnabledChanged(object sender, System.EventArgs e)
		{
		
			// After load, any attempt to show the soft input panel is undone at once; before load
			// the handler leaves it alone.
			if (this.bFormLoaded) {
				this.inputPanelPhoto.Enabled = false;
			}
		}

		private void menuItemNext_Click(object sender, System.EventArgs e)
		{
			// Clearing bFormLoaded first means a second tap does nothing while the form closes.
			if (bFormLoaded) {
				bEnableCameraButton = false;
				bFormLoaded = false;

				this.inputPanelPhoto.Enabled = false;
				// The caller reads StepCode after the form closes to decide which step comes next.
				FormDL5.StepCode = FormDL5.ActionCode.NEXT;
				DisposePhotoImage();	// We need to delete the photo from Temp folder
				this.Close();
			}
		}

		private void menuItemBack_Click(object sender, System.EventArgs e)
		{
			if (bFormLoaded) {
				bEnableCameraButton = false;
				bFormLoaded = false;
				this.inputPanelPhoto.Enabled = false;
				FormDL5.StepCode = FormDL5.ActionCode.BACK;
				DisposePhotoImage();	// We need to delete the photo from Temp folder
				this.Close();
			}
		}

		private void DisposePhotoImage()
		{
			// Releases the shown bitmap and returns the zoom controls to their 1.0x state, so a
			// later showing starts unzoomed.
			if (this.pictureBoxPhoto.Image != null) {
				this.pictureBoxPhoto.Image.Dispose();	// May help
				this.pictureBoxPhoto.Image = null;
			}
			this.PhotoZoomLevel = 100;
			this.UpdateZoomLevelText();
			this.pictureBoxPlusButton.Visible = true;
			this.pictureBoxMinusButton.Visible = false;
		}

		private void FormPhoto_Load(object sender, System.EventArgs e)
		{
			// The camera and trash buttons appear only when the device has a camera and the caller
			// has enabled them.
			if (!Microsoft.WindowsMobile.Status.SystemState.CameraPresent || !this.bEnableCameraButton) {
				this.pictureBoxCameraButton.Visible = false;
				this.pictureBoxTrashCanButton.Visible = false;
			}

			this.PhotoZoomLevel = 100;
			this.UpdateZoomLevelText();
			this.pictureBoxPlusButton.Visible = true;
			this.pictureBoxMinusButton.Visible = false;

			// A missing file leaves the box empty and framed as landscape, so the form still opens
			// and a first photo can be taken.
			if (System.IO.File.Exists(FormDL5.GetPhotoFullPathName(PhotoNumber))) {
				this.pictureBoxPhoto.Image = new Bitmap(FormDL5.GetPhotoFullPathName(PhotoNumber));
				PositionPictureBox(this.pictureBoxPhoto);
			} else {
				this.pictureBoxPhoto.Image = null;
				PositionPictureBox(this.pictureBoxPhoto);
			}

			this.SetupFormSettingText();
			this.bFormLoaded = true;
		}

		private void ShowPhotoByZoomLevel()
		{			
			this.pictureBoxPlusButton.Visible = true;
			this.pictureBoxMinusButton.Visible = true;
			// At 100 or below, the photo returns to the fitted frame. Above that, the panel widens
			// to the whole form and the picture box grows past it, so the panel scrolls.
			if (PhotoZoomLevel <= 100) 
			{
				this.pictureBoxMinusButton.Visible = false;
				PositionPictureBox(this.pictureBoxPhoto);
				this.pictureBoxPhoto.SizeMode = PictureBoxSizeMode.Zoom;
				this.pictureBoxPhoto.Size = this.panelPhoto.Size;
			} 
			else 
			{
				int MaxHeight = this.CameraButtonY - FrameGap * 5;
				this.panelPhoto.Size = new Size(this.Width, MaxHeight);
				this.panelPhoto.Location = new Point(0, FrameGap);
				// The size comes from the image's own pixels, not from the frame: at 140, a
				// 640x480 photo gives an 896x672 box.
				this.pictureBoxPhoto.Size = new Size(this.pictureBoxPhoto.Image.Width * PhotoZoomLevel / 100, this.pictureBoxPhoto.Image.Height * PhotoZoomLevel / 100);
				this.pictureBoxPhoto.SizeMode = PictureBoxSizeMode.Zoom;
				// Scrolls to 35% of the enlarged size so the view starts near the middle; for the
				// 896x672 box that is (313, 235).
				this.panelPhoto.AutoScrollPosition = new Point(this.pictureBoxPhoto.Width * 35 / 100, this.pictureBoxPhoto.Height * 35 / 100);
			}
			// Hiding plus at 200, and minus at 100, is what keeps the level within range; the
			// click handlers themselves do not clamp it.
			if (PhotoZoomLevel >= 200) {
				this.pictureBoxPlusButton.Visible = false;
			}
			this.UpdateZoomLevelText();
		}

		private void UpdateZoomLevelText()
		{
			// Shows the level as a factor with one decimal, for example 120 becomes "1.2x".
			this.labelZoomLevel.Text = ((PhotoZoomLevel / 100.0)).ToString("F1") + "x";
		}

		private void pictureBoxMinusButton_Click(object sender, System.EventArgs e)
		{
			// Zooming needs the image's dimensions, so the button does nothing when no photo is
			// shown.
			if (this.pictureBoxPhoto.Image == null) {
				return;	// No PICTURE
			}
			PhotoZoomLevel -= 20;
			ShowPhotoByZoomLevel();
		}

		private void pictureBoxPlusButton_Click(object sender, System.EventArgs e)
		{
			if (this.pictureBoxPhoto.Image == null) {
				return; // No PICTURE
			}
			PhotoZoomLevel += 20;
			ShowPhotoByZoomLevel();
		}
		
		private void TakePicture(PictureBox pictureBox)
		{
			// Deleting the old file first means the existence check after the dialog reports only
			// a newly captured photo. The shown bitmap holds that file, so it goes first, and the
			// zoom controls return to 1.0x.
			DisposePhotoImage();
			System.IO.File.Delete(FormDL5.GetPhotoFullPathName(PhotoNumber));
			CameraCaptureDialog cameraCaptureDialog1 = new CameraCaptureDialog();
			cameraCaptureDialog1.Owner = this;
			// The dialog saves under this photo's file name in the temp photo folder, the same
			// path that Load and the check below read.
			cameraCaptureDialog1.DefaultFileName = FormDL5.GetPhotoFileName(PhotoNumber);
			cameraCaptureDialog1.InitialDirectory = FormDL5.GetTempPhotoFolder();
			cameraCaptureDialog1.Mode = CameraCaptureMode.Still;
			cameraCaptureDialog1.Title = this.Text;
		
			try {
				cameraCaptureDialog1.ShowDialog();
				if (System.IO.File.Exists(FormDL5.GetPhotoFullPathName(PhotoNumber))) {
					pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
					pictureBox.Image = new Bitmap(FormDL5.GetPhotoFullPathName(PhotoNumber));
				}
			}
			catch (Exception OME) {
				// Any failure while capturing or loading clears the shown image; the message
				// suggests a lower resolution, since a large capture may not fit in memory as a
				// Bitmap.
				this.pictureBoxPhoto.Image = null;
				MessageBox.Show(OME.Message + "\n\nPlease reduce photo image size (resolution).",
					FormDL5.GetDisplayText(174) + " dlg");
			}
			finally {
				cameraCaptureDialog1.Dispose();
				cameraCaptureDialog1 = null;
			}
		}		

		private void pictureBoxCameraButton_Click(object sender, System.EventArgs e)
		{			
			DialogResult Answer = DialogResult.Yes;
			SetupNomad sNomad = new SetupNomad();
			// Camera focus is given to the arrow button before the dialog and taken back at the
			// end on every path, including a No answer.
			sNomad.AssignArrowButtonToCameraFocus();
			// Replacing an existing photo needs confirmation, with No as the default; with no
			// photo, the camera opens at once.
			if (this.pictureBoxPhoto.Image != null) {
				Answer = MessageBox.Show(FormDL5.GetDisplayText(176),
					FormDL5.GetDisplayText(113),
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button2);
			}

			if (Answer == DialogResult.Yes) {
				TakePicture(this.pictureBoxPhoto);
				// The new photo may have a different orientation, or none came, so the frame is
				// recomputed.
				this.PositionPictureBox(this.pictureBoxPhoto);
			}
			sNomad.RemoveCameraFocusFromArrowButton();
		}
	
		private void pictureBoxTrashCanButton_Click(object sender, System.EventArgs e)
		{			
			string strName = FormDL5.GetPhotoFullPathName(PhotoNumber);
			// Prompts when either the file or a shown image exists, so a photo still on screen
			// after its file is gone can also be cleared.
			if (System.IO.File.Exists(strName) || this.pictureBoxPhoto.Image != null) {
				DialogResult Answer;
				Answer = MessageBox.Show(FormDL5.GetDisplayText(175),
					FormDL5.GetDisplayText(113),
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button2);
				if (Answer == DialogResult.Yes) {
					// File.Delete raises no error when the file is already missing; the shown
					// bitmap holds the file, so it is released first.
					DisposePhotoImage();
					System.IO.File.Delete(strName);
					this.pictureBoxPhoto.Image = null;

                    this.PhotoZoomLevel = 100;
					this.UpdateZoomLevelText();
					this.pictureBoxPlusButton.Visible = true;
					this.pictureBoxMinusButton.Visible = false;

					this.PositionPictureBox(this.pictureBoxPhoto);
				}
			}
		}
		
		private void buttonStartCamera_Click(object sender, System.EventArgs e)
		{
			// Shares the camera icon's handler, so both controls behave the same way.
			pictureBoxCameraButton_Click(sender, e);
		}

		private void testFunc(string strFilePath)
		{
			Image image = new Bitmap(strFilePath);
			byte[] ImageBytes = imageToByteArray(image);
			string Folder     = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\temp.jpg";
			FileStream fs = new FileStream(Folder, System.IO.FileMode.Create);
			BinaryWriter bw = new BinaryWriter(fs);
			bw.Write(ImageBytes, 0, ImageBytes.Length);
			bw.Close();
			fs.Close();
			FileStream fsr = new FileStream(Folder, FileMode.Open, FileAccess.Read);
			BinaryReader br = new BinaryReader(fsr);
			byte[] bytes = new byte[fsr.Length];
			br.Read(bytes, 0, (int) fsr.Length);
			br.Close();
			fsr.Close();
			System.IO.File.Delete(Folder);
			System.IO.File.Delete(strFilePath);
			this.pictureBoxPhoto.Image = byteArrayToImage(bytes);
		}
		/// <summary>
		/// Encodes the image as JPEG bytes and then disposes the image, so the caller must not use
		/// it again.
		/// </summary>
		public byte[] imageToByteArray(System.Drawing.Image imageIn)
		{
			byte[] byteArray = null;
			using (MemoryStream MS = new MemoryStream()) {
				imageIn.Save(MS, System.Drawing.Imaging.ImageFormat.Jpeg);
				byteArray = MS.ToArray();
			}
			imageIn.Dispose();
			return byteArray;
		}
		public Image byteArrayToImage(byte[] byteArrayIn)
		{
			Image returnImage = null;
			using (MemoryStream ms = new MemoryStream(byteArrayIn))
			{
				returnImage = new Bitmap(ms);
			}
			return returnImage;
		}

		public static Image CreateImage(byte[] imageData)
		{
			MemoryStream ms = new MemoryStream();	// stays open: the bitmap reads from it for its life
			ms.Write(imageData, 0, imageData.Length);
			ms.Position = 0;
			return new Bitmap(ms);
		}

		/// <summary>
		/// Unlike imageToByteArray, this encodes as GIF and leaves the image undisposed, so the
		/// caller still owns it.
		/// </summary>
		public byte[] ImageToByteArray(Image p_ImageIn)
		{
			byte[] byteArray = null;
			using (MemoryStream MS = new MemoryStream())
			{
				p_ImageIn.Save(MS, System.Drawing.Imaging.ImageFormat.Gif);
				byteArray = MS.ToArray();
			}
			return byteArray;
		}


		/// <summary>
		/// Runs on every activation, so the start icon is hidden again after returning from the
		/// camera or message dialogs.
		/// </summary>
		private void FormPhoto_Activated(object sender, System.EventArgs e)
		{		   
			SHapi.SHFullScreen(this.Handle, SHapi.SHFS_HIDESTARTICON);	// hide start icon
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing ) {
				// components holds the input panel, so disposing it releases the panel too.
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The button, label, panel and photo box positions set here are overwritten at run time by
		/// PositionCameraPicIcons and PositionPictureBox.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPhoto));
			this.inputPanelPhoto = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
			this.pictureBoxCameraButton = new System.Windows.Forms.PictureBox();
			this.pictureBoxTrashCanButton = new System.Windows.Forms.PictureBox();
			this.panelPhoto = new System.Windows.Forms.Panel();
			this.pictureBoxPhoto = new System.Windows.Forms.PictureBox();
			this.labelZoomLevel = new System.Windows.Forms.Label();
			this.pictureBoxMinusButton = new System.Windows.Forms.PictureBox();
			this.pictureBoxPlusButton = new System.Windows.Forms.PictureBox();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItemBack = new System.Windows.Forms.MenuItem();
			this.menuItemNext = new System.Windows.Forms.MenuItem();
			this.buttonStartCamera = new System.Windows.Forms.Button();
			this.panelPhoto.SuspendLayout();
			this.SuspendLayout();
			// 
			// inputPanelPhoto
			// 
			this.inputPanelPhoto.EnabledChanged += new System.EventHandler(this.inputPanelPhoto_EnabledChanged);
			// 
			// pictureBoxCameraButton
			// 
			this.pictureBoxCameraButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.pictureBoxCameraButton.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxCameraButton.Image")));
			this.pictureBoxCameraButton.Location = new System.Drawing.Point(114, 160);
			this.pictureBoxCameraButton.Name = "pictureBoxCameraButton";
			this.pictureBoxCameraButton.Size = new System.Drawing.Size(64, 64);
			this.pictureBoxCameraButton.Click += new System.EventHandler(this.pictureBoxCameraButton_Click);
			// 
			// pictureBoxTrashCanButton
			// 
			this.pictureBoxTrashCanButton.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxTrashCanButton.Image")));
			this.pictureBoxTrashCanButton.Location = new System.Drawing.Point(170, 186);
			this.pictureBoxTrashCanButton.Name = "pictureBoxTrashCanButton";
			this.pictureBoxTrashCanButton.Size = new System.Drawing.Size(64, 64);
			this.pictureBoxTrashCanButton.Click += new System.EventHandler(this.pictureBoxTrashCanButton_Click);
			// 
			// panelPhoto
			// 
			this.panelPhoto.BackColor = System.Drawing.Color.SkyBlue;
			this.panelPhoto.Controls.Add(this.pictureBoxPhoto);
			this.panelPhoto.Location = new System.Drawing.Point(9, 33);
			this.panelPhoto.Name = "panelPhoto";
			this.panelPhoto.Size = new System.Drawing.Size(223, 129);
			// 
			// pictureBoxPhoto
			// 
			this.pictureBoxPhoto.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxPhoto.Name = "pictureBoxPhoto";
			this.pictureBoxPhoto.Size = new System.Drawing.Size(223, 129);
			this.pictureBoxPhoto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			// 
			// labelZoomLevel
			// 
			this.labelZoomLevel.Location = new System.Drawing.Point(12, 230);
			this.labelZoomLevel.Name = "labelZoomLevel";
			this.labelZoomLevel.Size = new System.Drawing.Size(37, 20);
			this.labelZoomLevel.Text = "1.0x";
			// 
			// pictureBoxMinusButton
			// 
			this.pictureBoxMinusButton.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxMinusButton.Image")));
			this.pictureBoxMinusButton.Location = new System.Drawing.Point(0, 186);
			this.pictureBoxMinusButton.Name = "pictureBoxMinusButton";
			this.pictureBoxMinusButton.Size = new System.Drawing.Size(64, 64);
			this.pictureBoxMinusButton.Click += new System.EventHandler(this.pictureBoxMinusButton_Click);
			// 
			// pictureBoxPlusButton
			// 
			this.pictureBoxPlusButton.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPlusButton.Image")));
			this.pictureBoxPlusButton.Location = new System.Drawing.Point(55, 186);
			this.pictureBoxPlusButton.Name = "pictureBoxPlusButton";
			this.pictureBoxPlusButton.Size = new System.Drawing.Size(64, 64);
			this.pictureBoxPlusButton.Click += new System.EventHandler(this.pictureBoxPlusButton_Click);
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
			// buttonStartCamera
			// 
			this.buttonStartCamera.Location = new System.Drawing.Point(98, 170);
			this.buttonStartCamera.Name = "buttonStartCamera";
			this.buttonStartCamera.Size = new System.Drawing.Size(10, 10);
			this.buttonStartCamera.TabIndex = 6;
			this.buttonStartCamera.Click += new System.EventHandler(this.buttonStartCamera_Click);
			// 
			// FormPhoto
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.buttonStartCamera);
			this.Controls.Add(this.pictureBoxPlusButton);
			this.Controls.Add(this.pictureBoxMinusButton);
			this.Controls.Add(this.panelPhoto);
			this.Controls.Add(this.pictureBoxTrashCanButton);
			this.Controls.Add(this.pictureBoxCameraButton);
			this.Controls.Add(this.labelZoomLevel);
			this.Menu = this.mainMenu1;
			this.Name = "FormPhoto";
			this.Text = "Photos";
			this.Load += new System.EventHandler(this.FormPhoto_Load);
			this.Activated += new System.EventHandler(this.FormPhoto_Activated);
			this.panelPhoto.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
