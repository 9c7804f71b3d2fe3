/*
 * Collects the pipe data for a fusion job on a Windows CE form: material, size, wall thickness,
 * interfacial pressures and the heater temperature range. Defaults come from and results go back
 * to FormDL5.appRegistry. The constructor fills the controls, Load lays them out for the fusion
 * type and dual containment kind, and then localizes the text. Next saves the fields, validates
 * them with CheckParameters, which derives inch and millimetre dimensions and the pipe area, and
 * builds the report text in AssemblePipeInfo before closing with FormDL5.StepCode set. A barcode
 * mode can fill the same fields from a 16-character scan instead of typing.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.ComponentModel;
namespace DL5m
{
	/// <summary>
	/// Summary description for FormPipeButt.
	/// </summary>
	public class FormPipeButt : System.Windows.Forms.Form
	{
		// Fusion parameters
		public enum eDualContainmentPipeType
		{
			/// <summary>
			/// The integer values are compared directly with appRegistry.DualContainmentPipeType,
			/// so they must match what the rest of the program stores there.
			/// </summary>
			NOT_DUAL_CONTAIMENT = 0,
			DUAL_CONTAINMENT_OUTER = 1,
			DUAL_CONTAINMENT_INNER = 2
		};

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItemBack;
		private System.Windows.Forms.MenuItem menuItemNext;
		private System.Windows.Forms.TextBox textBoxMaxSpecHeaterTemp;
		private System.Windows.Forms.Label labelDash;
		private System.Windows.Forms.TextBox textBoxCool;
		private System.Windows.Forms.TextBox textBoxFuse;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanelPipeButt;
		private System.Windows.Forms.Button buttonMiter;
		private System.Windows.Forms.Label labelMiter;
		private System.Windows.Forms.LinkLabel linkLabelMaterial;
		private System.Windows.Forms.LinkLabel linkLabelTypeAndSpec;
		private System.Windows.Forms.Panel panelIpressures;
		private System.Windows.Forms.TextBox textBoxSoak;
		private System.Windows.Forms.TextBox textBoxBead;
		private System.Windows.Forms.Label labelCool;
		private System.Windows.Forms.Label labelFuse;
		private System.Windows.Forms.Label labelSoak;
		private System.Windows.Forms.Label labelBead;
		private System.Windows.Forms.Label labelIpressures;
		private System.Windows.Forms.Label labelMinSpecHeaterTemp;
		private System.Windows.Forms.TextBox textBoxMinSpecHeaterTemp;
		private System.Windows.Forms.ComboBox comboBoxWTUnit;
		private System.Windows.Forms.Label labelSize;
		private System.Windows.Forms.TextBox textBoxUnlistedMaterial;
		private System.Windows.Forms.ComboBox comboBoxMaterial;
		private System.Windows.Forms.TextBox textBoxWT;
		private System.Windows.Forms.Label labelWT;
		private System.Windows.Forms.ComboBox comboBoxSizeUnit;
		private System.Windows.Forms.TextBox textBoxSize;
		private System.Windows.Forms.Label labelForFirstWyeJoint;
		private System.Windows.Forms.PictureBox pictureBoxScanButton;
		private System.Windows.Forms.Panel panelBarcode;
		private System.Windows.Forms.TextBox textBoxPipeInfoDetail;
		private System.Windows.Forms.TextBox textBoxBarcodeText;
		private System.Windows.Forms.CheckBox checkBoxScanBarcode;
		private System.Windows.Forms.Timer timerPipeButt;
		/// <summary>
		/// Set true only at the end of Load and cleared when Back or Next closes the form, so the
		/// menu items and the input panel handler act only while the form is fully set up.
		/// </summary>
		private bool bFormLoaded;
		/// <summary>
		/// Both are filled by CheckParameters from the validated inch values times FormDL5.INCH_MM.
		/// </summary>
		private double wallThicknessInMM;
		private double ODinMM;

		private KeyProcess processKey = new KeyProcess();
		private PipeMaterial pipeMaterial = new PipeMaterial();
		private System.Drawing.Font fontLabelNormal = new System.Drawing.Font("Tahoma", 9, System.Drawing.FontStyle.Bold);
		private System.Drawing.Font fontLabelExtraSmall = new System.Drawing.Font("Tahoma", 7, System.Drawing.FontStyle.Regular);
		/// <summary>
		/// One miter dialog is kept for the form's lifetime; CheckParameters(true) writes its OD
		/// and ID before each ShowDialog.
		/// </summary>
		private FormMiter dlgMiter = new FormMiter();
		/// <summary>
		/// Holds the last accepted 16-character barcode; an empty string means nothing is scanned,
		/// and then Next leaves barcode mode instead of proceeding.
		/// </summary>
		private string strScannedCode = "";
	
		public FormPipeButt()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			bFormLoaded = false;
			this.linkLabelMaterial.TabStop = false;
			pipeMaterial.LoadPipeMaterialList(comboBoxMaterial);
			// The saved index is applied first; if it leaves no selection (-1), the first item is
			// used and written back to the registry.
			this.comboBoxMaterial.SelectedIndex = FormDL5.appRegistry.MaterialInx;
			this.comboBoxMaterial.Text = Convert.ToString(this.comboBoxMaterial.SelectedItem);
			if (this.comboBoxMaterial.SelectedIndex == -1)
			{
				this.comboBoxMaterial.SelectedIndex = FormDL5.appRegistry.MaterialInx = 0;
			}
			this.comboBoxMaterial.SelectedIndex = FormDL5.appRegistry.MaterialInx;
			// A saved material name that is still in the list takes priority over the saved index.
			if (this.comboBoxMaterial.Items.Contains(FormDL5.appRegistry.PipeMaterial))
				this.comboBoxMaterial.SelectedItem = FormDL5.appRegistry.PipeMaterial;
			this.textBoxUnlistedMaterial.Text = FormDL5.appRegistry.UnlistedMaterial;
			textBoxBead.Text = FormDL5.appRegistry.BeadIFpressure;
			textBoxSoak.Text = FormDL5.appRegistry.SoakIFpressure;
			textBoxFuse.Text = FormDL5.appRegistry.FuseIFpressure;
			textBoxCool.Text = FormDL5.appRegistry.CoolIFpressure;
			textBoxMinSpecHeaterTemp.Text = FormDL5.appRegistry.MinSpecHeaterTemp;
			textBoxMaxSpecHeaterTemp.Text = FormDL5.appRegistry.MaxSpecHeaterTemp;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPipeButt));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItemBack = new System.Windows.Forms.MenuItem();
			this.menuItemNext = new System.Windows.Forms.MenuItem();
			this.textBoxMaxSpecHeaterTemp = new System.Windows.Forms.TextBox();
			this.labelDash = new System.Windows.Forms.Label();
			this.textBoxCool = new System.Windows.Forms.TextBox();
			this.textBoxFuse = new System.Windows.Forms.TextBox();
			this.inputPanelPipeButt = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
			this.buttonMiter = new System.Windows.Forms.Button();
			this.labelMiter = new System.Windows.Forms.Label();
			this.linkLabelMaterial = new System.Windows.Forms.LinkLabel();
			this.linkLabelTypeAndSpec = new System.Windows.Forms.LinkLabel();
			this.panelIpressures = new System.Windows.Forms.Panel();
			this.textBoxSoak = new System.Windows.Forms.TextBox();
			this.textBoxBead = new System.Windows.Forms.TextBox();
			this.labelCool = new System.Windows.Forms.Label();
			this.labelFuse = new System.Windows.Forms.Label();
			this.labelSoak = new System.Windows.Forms.Label();
			this.labelBead = new System.Windows.Forms.Label();
			this.labelIpressures = new System.Windows.Forms.Label();
			this.labelMinSpecHeaterTemp = new System.Windows.Forms.Label();
			this.textBoxMinSpecHeaterTemp = new System.Windows.Forms.TextBox();
			this.comboBoxWTUnit = new System.Windows.Forms.ComboBox();
			this.labelSize = new System.Windows.Forms.Label();
			this.textBoxUnlistedMaterial = new System.Windows.Forms.TextBox();
			this.comboBoxMaterial = new System.Windows.Forms.ComboBox();
			this.textBoxWT = new System.Windows.Forms.TextBox();
			this.labelWT = new System.Windows.Forms.Label();
			this.comboBoxSizeUnit = new System.Windows.Forms.ComboBox();
			this.textBoxSize = new System.Windows.Forms.TextBox();
			this.labelForFirstWyeJoint = new System.Windows.Forms.Label();
			this.pictureBoxScanButton = new System.Windows.Forms.PictureBox();
			this.panelBarcode = new System.Windows.Forms.Panel();
			this.textBoxPipeInfoDetail = new System.Windows.Forms.TextBox();
			this.textBoxBarcodeText = new System.Windows.Forms.TextBox();
			this.checkBoxScanBarcode = new System.Windows.Forms.CheckBox();
			this.timerPipeButt = new System.Windows.Forms.Timer();
			this.panelIpressures.SuspendLayout();
			this.panelBarcode.SuspendLayout();
			this.SuspendLayout();
			this.inputPanelPipeButt.EnabledChanged += new System.EventHandler(this.inputPanelPipeButt_EnabledChanged);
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
			// textBoxMaxSpecHeaterTemp
			// 
			this.textBoxMaxSpecHeaterTemp.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxMaxSpecHeaterTemp.Location = new System.Drawing.Point(176, 57);
			this.textBoxMaxSpecHeaterTemp.MaxLength = 3;
			this.textBoxMaxSpecHeaterTemp.Name = "textBoxMaxSpecHeaterTemp";
			this.textBoxMaxSpecHeaterTemp.Size = new System.Drawing.Size(37, 21);
			this.textBoxMaxSpecHeaterTemp.TabIndex = 30;
			this.textBoxMaxSpecHeaterTemp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMaxSpecHeaterTemp_KeyPress);
			// 
			// labelDash
			// 
			this.labelDash.BackColor = System.Drawing.SystemColors.Info;
			this.labelDash.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelDash.Location = new System.Drawing.Point(163, 60);
			this.labelDash.Name = "labelDash";
			this.labelDash.Size = new System.Drawing.Size(12, 20);
			this.labelDash.Text = "-";
			this.labelDash.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// textBoxCool
			// 
			this.textBoxCool.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxCool.Location = new System.Drawing.Point(179, 29);
			this.textBoxCool.MaxLength = 5;
			this.textBoxCool.Name = "textBoxCool";
			this.textBoxCool.Size = new System.Drawing.Size(47, 21);
			this.textBoxCool.TabIndex = 8;
			this.textBoxCool.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxCool_KeyPress);
			// 
			// textBoxFuse
			// 
			this.textBoxFuse.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxFuse.Location = new System.Drawing.Point(121, 29);
			this.textBoxFuse.MaxLength = 5;
			this.textBoxFuse.Name = "textBoxFuse";
			this.textBoxFuse.Size = new System.Drawing.Size(47, 21);
			this.textBoxFuse.TabIndex = 7;
			this.textBoxFuse.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxFuse_KeyPress);
			// 
			// buttonMiter
			// 
			this.buttonMiter.Location = new System.Drawing.Point(14, 218);
			this.buttonMiter.Name = "buttonMiter";
			this.buttonMiter.Size = new System.Drawing.Size(213, 20);
			this.buttonMiter.TabIndex = 44;
			this.buttonMiter.Text = "Pipe Area: -- in²";
			this.buttonMiter.Click += new System.EventHandler(this.buttonMiter_Click);
			// 
			// labelMiter
			// 
			this.labelMiter.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.labelMiter.ForeColor = System.Drawing.Color.Blue;
			this.labelMiter.Location = new System.Drawing.Point(14, 197);
			this.labelMiter.Name = "labelMiter";
			this.labelMiter.Size = new System.Drawing.Size(213, 20);
			this.labelMiter.Text = "Miter";
			this.labelMiter.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// linkLabelMaterial
			// 
			this.linkLabelMaterial.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.linkLabelMaterial.ForeColor = System.Drawing.Color.Black;
			this.linkLabelMaterial.Location = new System.Drawing.Point(4, 4);
			this.linkLabelMaterial.Name = "linkLabelMaterial";
			this.linkLabelMaterial.Size = new System.Drawing.Size(100, 20);
			this.linkLabelMaterial.TabIndex = 43;
			this.linkLabelMaterial.Text = "Material:";
			this.linkLabelMaterial.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.linkLabelMaterial.Click += new System.EventHandler(this.linkLabelMaterial_Click);
			// 
			// linkLabelTypeAndSpec
			// 
			this.linkLabelTypeAndSpec.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.linkLabelTypeAndSpec.Location = new System.Drawing.Point(0, 193);
			this.linkLabelTypeAndSpec.Name = "linkLabelTypeAndSpec";
			this.linkLabelTypeAndSpec.Size = new System.Drawing.Size(240, 71);
			this.linkLabelTypeAndSpec.TabIndex = 42;
			this.linkLabelTypeAndSpec.Text = "Butt Fusion\r\nASTM F2620";
			this.linkLabelTypeAndSpec.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// panelIpressures
			// 
			this.panelIpressures.BackColor = System.Drawing.SystemColors.Info;
			this.panelIpressures.Controls.Add(this.textBoxMaxSpecHeaterTemp);
			this.panelIpressures.Controls.Add(this.labelDash);
			this.panelIpressures.Controls.Add(this.textBoxCool);
			this.panelIpressures.Controls.Add(this.textBoxFuse);
			this.panelIpressures.Controls.Add(this.textBoxSoak);
			this.panelIpressures.Controls.Add(this.textBoxBead);
			this.panelIpressures.Controls.Add(this.labelCool);
			this.panelIpressures.Controls.Add(this.labelFuse);
			this.panelIpressures.Controls.Add(this.labelSoak);
			this.panelIpressures.Controls.Add(this.labelBead);
			this.panelIpressures.Controls.Add(this.labelIpressures);
			this.panelIpressures.Controls.Add(this.labelMinSpecHeaterTemp);
			this.panelIpressures.Controls.Add(this.textBoxMinSpecHeaterTemp);
			this.panelIpressures.Location = new System.Drawing.Point(4, 102);
			this.panelIpressures.Name = "panelIpressures";
			this.panelIpressures.Size = new System.Drawing.Size(233, 88);
			// 
			// textBoxSoak
			// 
			this.textBoxSoak.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxSoak.Location = new System.Drawing.Point(64, 29);
			this.textBoxSoak.MaxLength = 5;
			this.textBoxSoak.Name = "textBoxSoak";
			this.textBoxSoak.Size = new System.Drawing.Size(47, 21);
			this.textBoxSoak.TabIndex = 6;
			this.textBoxSoak.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxSoak_KeyPress);
			// 
			// textBoxBead
			// 
			this.textBoxBead.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxBead.Location = new System.Drawing.Point(6, 29);
			this.textBoxBead.MaxLength = 5;
			this.textBoxBead.Name = "textBoxBead";
			this.textBoxBead.Size = new System.Drawing.Size(47, 21);
			this.textBoxBead.TabIndex = 5;
			this.textBoxBead.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxBead_KeyPress);
			// 
			// labelCool
			// 
			this.labelCool.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelCool.Location = new System.Drawing.Point(173, 12);
			this.labelCool.Name = "labelCool";
			this.labelCool.Size = new System.Drawing.Size(59, 20);
			this.labelCool.Text = "Cool";
			this.labelCool.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelFuse
			// 
			this.labelFuse.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelFuse.Location = new System.Drawing.Point(119, 12);
			this.labelFuse.Name = "labelFuse";
			this.labelFuse.Size = new System.Drawing.Size(51, 20);
			this.labelFuse.Text = "Fuse";
			this.labelFuse.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelSoak
			// 
			this.labelSoak.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelSoak.Location = new System.Drawing.Point(62, 12);
			this.labelSoak.Name = "labelSoak";
			this.labelSoak.Size = new System.Drawing.Size(51, 20);
			this.labelSoak.Text = "Soak";
			this.labelSoak.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelBead
			// 
			this.labelBead.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelBead.Location = new System.Drawing.Point(4, 12);
			this.labelBead.Name = "labelBead";
			this.labelBead.Size = new System.Drawing.Size(51, 20);
			this.labelBead.Text = "Bead";
			this.labelBead.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelIpressures
			// 
			this.labelIpressures.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelIpressures.Location = new System.Drawing.Point(0, -2);
			this.labelIpressures.Name = "labelIpressures";
			this.labelIpressures.Size = new System.Drawing.Size(209, 20);
			this.labelIpressures.Text = "Interfacial Pressures (psi):";
			// 
			// labelMinSpecHeaterTemp
			// 
			this.labelMinSpecHeaterTemp.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelMinSpecHeaterTemp.Location = new System.Drawing.Point(3, 58);
			this.labelMinSpecHeaterTemp.Name = "labelMinSpecHeaterTemp";
			this.labelMinSpecHeaterTemp.Size = new System.Drawing.Size(122, 20);
			this.labelMinSpecHeaterTemp.Text = "Heater (°F):";
			this.labelMinSpecHeaterTemp.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// textBoxMinSpecHeaterTemp
			// 
			this.textBoxMinSpecHeaterTemp.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxMinSpecHeaterTemp.Location = new System.Drawing.Point(125, 57);
			this.textBoxMinSpecHeaterTemp.MaxLength = 3;
			this.textBoxMinSpecHeaterTemp.Name = "textBoxMinSpecHeaterTemp";
			this.textBoxMinSpecHeaterTemp.Size = new System.Drawing.Size(37, 21);
			this.textBoxMinSpecHeaterTemp.TabIndex = 13;
			this.textBoxMinSpecHeaterTemp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMinSpecHeaterTemp_KeyPress);
			// 
			// comboBoxWTUnit
			// 
			this.comboBoxWTUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxWTUnit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.comboBoxWTUnit.Items.Add("DR");
			this.comboBoxWTUnit.Items.Add("\" WT");
			this.comboBoxWTUnit.Items.Add("mm WT");
			this.comboBoxWTUnit.Location = new System.Drawing.Point(165, 75);
			this.comboBoxWTUnit.Name = "comboBoxWTUnit";
			this.comboBoxWTUnit.Size = new System.Drawing.Size(72, 22);
			this.comboBoxWTUnit.TabIndex = 41;
			// 
			// labelSize
			// 
			this.labelSize.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelSize.Location = new System.Drawing.Point(9, 49);
			this.labelSize.Name = "labelSize";
			this.labelSize.Size = new System.Drawing.Size(71, 20);
			this.labelSize.Text = "Size:";
			this.labelSize.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// textBoxUnlistedMaterial
			// 
			this.textBoxUnlistedMaterial.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxUnlistedMaterial.Location = new System.Drawing.Point(14, 25);
			this.textBoxUnlistedMaterial.MaxLength = 25;
			this.textBoxUnlistedMaterial.Name = "textBoxUnlistedMaterial";
			this.textBoxUnlistedMaterial.Size = new System.Drawing.Size(212, 21);
			this.textBoxUnlistedMaterial.TabIndex = 37;
			this.textBoxUnlistedMaterial.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxUnlistedMaterial_KeyPress);
			// 
			// comboBoxMaterial
			// 
			this.comboBoxMaterial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMaterial.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.comboBoxMaterial.Location = new System.Drawing.Point(105, 4);
			this.comboBoxMaterial.Name = "comboBoxMaterial";
			this.comboBoxMaterial.Size = new System.Drawing.Size(121, 22);
			this.comboBoxMaterial.TabIndex = 36;
			this.comboBoxMaterial.SelectedIndexChanged += new System.EventHandler(this.comboBoxMaterial_SelectedIndexChanged);
			// 
			// textBoxWT
			// 
			this.textBoxWT.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxWT.Location = new System.Drawing.Point(114, 75);
			this.textBoxWT.MaxLength = 5;
			this.textBoxWT.Name = "textBoxWT";
			this.textBoxWT.Size = new System.Drawing.Size(50, 21);
			this.textBoxWT.TabIndex = 40;
			this.textBoxWT.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxWT_KeyPress);
			// 
			// labelWT
			// 
			this.labelWT.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelWT.Location = new System.Drawing.Point(0, 77);
			this.labelWT.Name = "labelWT";
			this.labelWT.Size = new System.Drawing.Size(114, 20);
			this.labelWT.Text = "Wall Thickness:";
			this.labelWT.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// comboBoxSizeUnit
			// 
			this.comboBoxSizeUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSizeUnit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.comboBoxSizeUnit.Items.Add("\" IPS");
			this.comboBoxSizeUnit.Items.Add("\" DIPS");
			this.comboBoxSizeUnit.Items.Add("\" OD");
			this.comboBoxSizeUnit.Items.Add("mm OD");
			this.comboBoxSizeUnit.Items.Add("\" CTS");
			this.comboBoxSizeUnit.Location = new System.Drawing.Point(146, 49);
			this.comboBoxSizeUnit.Name = "comboBoxSizeUnit";
			this.comboBoxSizeUnit.Size = new System.Drawing.Size(80, 22);
			this.comboBoxSizeUnit.TabIndex = 39;
			// 
			// textBoxSize
			// 
			this.textBoxSize.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxSize.Location = new System.Drawing.Point(80, 49);
			this.textBoxSize.MaxLength = 7;
			this.textBoxSize.Name = "textBoxSize";
			this.textBoxSize.Size = new System.Drawing.Size(65, 21);
			this.textBoxSize.TabIndex = 38;
			this.textBoxSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxSize_KeyPress);
			// 
			// labelForFirstWyeJoint
			// 
			this.labelForFirstWyeJoint.Location = new System.Drawing.Point(3, 240);
			this.labelForFirstWyeJoint.Name = "labelForFirstWyeJoint";
			this.labelForFirstWyeJoint.Size = new System.Drawing.Size(234, 20);
			this.labelForFirstWyeJoint.Text = "(For First Wye Joint)";
			this.labelForFirstWyeJoint.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// pictureBoxScanButton
			// 
			this.pictureBoxScanButton.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxScanButton.Image")));
			this.pictureBoxScanButton.Location = new System.Drawing.Point(34, 39);
			this.pictureBoxScanButton.Name = "pictureBoxScanButton";
			this.pictureBoxScanButton.Size = new System.Drawing.Size(122, 66);
			this.pictureBoxScanButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxScanButton.Visible = false;
			this.pictureBoxScanButton.Click += new System.EventHandler(this.pictureBoxScanButton_Click);
			// 
			// panelBarcode
			// 
			this.panelBarcode.BackColor = System.Drawing.Color.LemonChiffon;
			this.panelBarcode.Controls.Add(this.textBoxPipeInfoDetail);
			this.panelBarcode.Controls.Add(this.pictureBoxScanButton);
			this.panelBarcode.Controls.Add(this.textBoxBarcodeText);
			this.panelBarcode.Controls.Add(this.checkBoxScanBarcode);
			this.panelBarcode.Location = new System.Drawing.Point(262, 1);
			this.panelBarcode.Name = "panelBarcode";
			this.panelBarcode.Size = new System.Drawing.Size(220, 237);
			// 
			// textBoxPipeInfoDetail
			// 
			this.textBoxPipeInfoDetail.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxPipeInfoDetail.Location = new System.Drawing.Point(78, 154);
			this.textBoxPipeInfoDetail.Multiline = true;
			this.textBoxPipeInfoDetail.Name = "textBoxPipeInfoDetail";
			this.textBoxPipeInfoDetail.Size = new System.Drawing.Size(105, 42);
			this.textBoxPipeInfoDetail.TabIndex = 3;
			this.textBoxPipeInfoDetail.GotFocus += new System.EventHandler(this.textBoxPipeInfoDetail_GotFocus);
			// 
			// textBoxBarcodeText
			// 
			this.textBoxBarcodeText.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxBarcodeText.Location = new System.Drawing.Point(10, 174);
			this.textBoxBarcodeText.Multiline = true;
			this.textBoxBarcodeText.Name = "textBoxBarcodeText";
			this.textBoxBarcodeText.Size = new System.Drawing.Size(193, 50);
			this.textBoxBarcodeText.TabIndex = 1;
			this.textBoxBarcodeText.TextChanged += new System.EventHandler(this.textBoxBarcodeText_TextChanged);
			// 
			// checkBoxScanBarcode
			// 
			this.checkBoxScanBarcode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.checkBoxScanBarcode.Location = new System.Drawing.Point(3, 3);
			this.checkBoxScanBarcode.Name = "checkBoxScanBarcode";
			this.checkBoxScanBarcode.Size = new System.Drawing.Size(200, 30);
			this.checkBoxScanBarcode.TabIndex = 0;
			this.checkBoxScanBarcode.Text = "Scan Barcode";
			this.checkBoxScanBarcode.Click += new System.EventHandler(this.checkBoxScanBarcode_CheckStateChanged);
			// 
			// timerPipeButt
			// 
			this.timerPipeButt.Interval = 50;
			this.timerPipeButt.Tick += new System.EventHandler(this.timerPipeButt_Tick);
			// 
			// FormPipeButt
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.panelBarcode);
			this.Controls.Add(this.buttonMiter);
			this.Controls.Add(this.labelMiter);
			this.Controls.Add(this.linkLabelMaterial);
			this.Controls.Add(this.linkLabelTypeAndSpec);
			this.Controls.Add(this.panelIpressures);
			this.Controls.Add(this.comboBoxWTUnit);
			this.Controls.Add(this.labelSize);
			this.Controls.Add(this.textBoxUnlistedMaterial);
			this.Controls.Add(this.comboBoxMaterial);
			this.Controls.Add(this.textBoxWT);
			this.Controls.Add(this.labelWT);
			this.Controls.Add(this.comboBoxSizeUnit);
			this.Controls.Add(this.textBoxSize);
			this.Controls.Add(this.labelForFirstWyeJoint);
			this.Menu = this.mainMenu1;
			this.Name = "FormPipeButt";
			this.Text = "Pipe";
			this.Load += new System.EventHandler(this.FormPipeButt_Load);
			this.Activated += new System.EventHandler(this.FormPipeButt_Activated);
			this.panelIpressures.ResumeLayout(false);
			this.panelBarcode.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		
		/// <summary>
		/// Only changes the button for miter fusion. In angle mode a first wye joint forces the
		/// shown angle to 67.5 and adds the wye caption; otherwise the button shows the stored
		/// miter pipe area with its unit.
		/// </summary>
		private void SetupPipeAreaButton()
		{
			// Cleared on every call so the wye caption disappears when the setting no longer
			// applies.
			this.labelForFirstWyeJoint.Text = "";
			if (FormDL5.appRegistry.FusionTypeSpecCode == ((int)FormDL5.eFusionTypeSpecCode.MITER))
			{
				if (FormDL5.appRegistry.bUseAngleForMiterCalculation)
				{
					string strMiterAngle = FormDL5.appRegistry.MiterAngle;
					if (FormDL5.appRegistry.bForFirstWyeJoint)
					{
						strMiterAngle = "67.5";
						labelForFirstWyeJoint.Text = " (" + FormDL5.GetDisplayText(168) + ")";
					}
					buttonMiter.Text = FormDL5.GetDisplayText(167) + ": " + strMiterAngle + "°";
				}
				else
				{
					buttonMiter.Text = FormDL5.GetDisplayText(161) + ": " + FormDL5.GetMiterPipeAreaAndUnit();
				}
			}
		}

		/// <summary>
		/// Reapplies every localized caption; it runs at the end of Load and again after each
		/// language toggle.
		/// </summary>
		private void SetupFormSettingText()
		{
			this.labelMiter.Text = FormDL5.GetDisplayText(160);
			SetupPipeAreaButton();
			menuItemBack.Text = FormDL5.GetDisplayText(8);
			menuItemNext.Text = FormDL5.GetDisplayText(9);
			this.linkLabelMaterial.Text = FormDL5.GetDisplayText(36);
			this.labelSize.Text = FormDL5.GetDisplayText(37);
			this.labelWT.Text = FormDL5.GetDisplayText(38);
			this.labelIpressures.Text = FormDL5.GetDisplayText(39) + " (" + FormDL5.appRegistry.PressureUnitText + "):";
			this.labelBead.Text = FormDL5.GetDisplayText(40);
			this.labelSoak.Text = FormDL5.GetDisplayText(41);
			this.labelFuse.Text = FormDL5.GetDisplayText(42);
			this.labelCool.Text = FormDL5.GetDisplayText(43);
			// The Cool caption gets the smaller 7pt font for these two languages and the normal
			// 9pt bold font otherwise.
			if (FormDL5.strDisplayLanguage == "Español" || FormDL5.strDisplayLanguage == "Português")
			{
				this.labelCool.Font = fontLabelExtraSmall;
			}
			else
			{
				this.labelCool.Font = fontLabelNormal;
			}
			this.Text = FormDL5.GetDisplayText(44);
			this.labelMinSpecHeaterTemp.Text = FormDL5.GetDisplayText(23)  + 
				" (" + FormDL5.appRegistry.TempUnitText + "):";
			// The last material entry is the "unlisted" entry, so it is replaced with the
			// localized caption. The index is saved and restored because removing the selected
			// item would change the selection. The list must hold at least one item here.
			int inx = this.comboBoxMaterial.SelectedIndex;
			comboBoxMaterial.Items.RemoveAt(comboBoxMaterial.Items.Count - 1);
			comboBoxMaterial.Items.Add(FormDL5.GetDisplayText(19));
			this.comboBoxMaterial.SelectedIndex = inx;


			if (FormDL5.strDisplayLanguage == "English")
			{
				linkLabelTypeAndSpec.Text = FormDL5.appRegistry.FusionTypeInEnglish;
				linkLabelTypeAndSpec.Text += "\n"  + FormDL5.appRegistry.SpecificationInEnglish;
			}
			else
			{
				linkLabelTypeAndSpec.Text = FormDL5.appRegistry.FusionType;
				linkLabelTypeAndSpec.Text += "\n"  + FormDL5.appRegistry.Specification;
			}

			// A dual containment suffix is appended after the type and specification lines, outer
			// and inner each with its own caption.
			if (FormDL5.appRegistry.DualContainmentPipeType == ((int)eDualContainmentPipeType.DUAL_CONTAINMENT_OUTER))
				linkLabelTypeAndSpec.Text += FormDL5.GetDisplayText(143);
			else if (FormDL5.appRegistry.DualContainmentPipeType == ((int)eDualContainmentPipeType.DUAL_CONTAINMENT_INNER))
				linkLabelTypeAndSpec.Text += FormDL5.GetDisplayText(144);
		
			this.checkBoxScanBarcode.Text = FormDL5.GetDisplayText(223);
		}


		private void FormPipeButt_Load(object sender, System.EventArgs e)
		{
			// Lays out the barcode panel for the current checkbox state before the rest of the
			// layout is chosen.
			this.checkBoxScanBarcode_CheckStateChanged(sender, e);
			
			if (FormDL5.appRegistry.FusionTypeSpecCode == ((int)FormDL5.eFusionTypeSpecCode.MITER))
			{
				labelMiter.Visible = true;
				buttonMiter.Visible = true;
				linkLabelTypeAndSpec.Visible = false;
				
			}
			else
			{
				labelMiter.Visible = false;
				buttonMiter.Visible = false;
				linkLabelTypeAndSpec.Visible = true;
			}

			// The pressure panel is shown for butt fusion, miter, or an outer dual containment
			// pipe. The type and spec label then moves 5 px below the panel; otherwise it takes
			// the panel's place.
			if (FormDL5.appRegistry.FusionTypeSpecCode == ((int)FormDL5.eFusionTypeSpecCode.BUTT_FUSION)
				|| FormDL5.appRegistry.FusionTypeSpecCode == ((int)FormDL5.eFusionTypeSpecCode.MITER)
				|| FormDL5.appRegistry.DualContainmentPipeType == ((int)eDualContainmentPipeType.DUAL_CONTAINMENT_OUTER))
			{
				this.linkLabelTypeAndSpec.Top = this.panelIpressures.Bottom + 5;
				this.panelIpressures.Visible = true;
			}
			else
			{
				linkLabelTypeAndSpec.Top = panelIpressures.Top;
				this.panelIpressures.Visible = false;
			}

			// For the inner pipe of a dual containment joint the material is not chosen again, so
			// the combo is hidden.
			if (FormDL5.appRegistry.DualContainmentPipeType == ((int)eDualContainmentPipeType.DUAL_CONTAINMENT_INNER))
			{
				comboBoxMaterial.Visible = false;
			}
			else
			{
				comboBoxMaterial.Visible = true;
			}
			CheckAndUpdateUnlisted();

			// The inner pipe of a dual containment job has its own size and wall thickness
			// settings. Every other case uses the main pipe fields.
			if (FormDL5.appRegistry.DualContainmentPipeType == ((int)eDualContainmentPipeType.DUAL_CONTAINMENT_INNER))
			{
				this.textBoxSize.Text = FormDL5.appRegistry.InnerPipeSize;
				this.comboBoxSizeUnit.SelectedItem = FormDL5.appRegistry.InnerPipeSizeUnit;
				this.textBoxWT.Text = FormDL5.appRegistry.InnerWallThickness;
				this.comboBoxWTUnit.SelectedItem = FormDL5.appRegistry.InnerWallThicknessUnit;
			}
			else
			{
				this.textBoxSize.Text = FormDL5.appRegistry.PipeSize;
				this.comboBoxSizeUnit.SelectedItem = FormDL5.appRegistry.PipeSizeUnit;
				this.textBoxWT.Text = FormDL5.appRegistry.WallThickness;
				this.comboBoxWTUnit.SelectedItem = FormDL5.appRegistry.WallThicknessUnit;
			}
			// Runs after the selections above because it rebuilds the last material entry and
			// restores the current index.
			SetupFormSettingText();
			bFormLoaded = true;
		}

		/// <summary>
		/// The last combo entry means "unlisted". Selecting it shows the free-text box and reloads
		/// the saved unlisted name; any other choice hides the box.
		/// </summary>
		private void CheckAndUpdateUnlisted()
		{
			if (this.comboBoxMaterial.SelectedIndex == this.comboBoxMaterial.Items.Count - 1)
			{
				textBoxUnlistedMaterial.Visible = true;
				textBoxUnlistedMaterial.Text = FormDL5.appRegistry.UnlistedMaterial;
			}
			else
			{
				textBoxUnlistedMaterial.Visible = false;
			}
		}

		private void menuItemBack_Click(object sender, System.EventArgs e)
		{
			// The flag is cleared before closing so a repeated click cannot close the form or
			// change StepCode twice.
			if (bFormLoaded)
			{
				bFormLoaded = false;
				inputPanelPipeButt.Enabled = false;
				FormDL5.StepCode = FormDL5.ActionCode.BACK;
				
				this.Close();
			}
		}

		private void menuItemNext_Click(object sender, System.EventArgs e)
		{
			if (bFormLoaded) 
			{
				// When the soft keyboard is up and the type and spec label sits in the lower third
				// of the client area, the first Next press only hides the keyboard. Example:
				// height 268 gives 268 - 89 = 179, so a label whose Top exceeds 179 triggers this.
				if (inputPanelPipeButt.Enabled)
				{
					if (linkLabelTypeAndSpec.Text != "")
					{
						if (linkLabelTypeAndSpec.Top > (this.ClientRectangle.Height - (this.ClientRectangle.Height / 3)))
						{
							this.inputPanelPipeButt.Enabled = false;
							return;
						}
					}
				}
				// In barcode mode without a scan, Next just leaves barcode mode so the manual
				// fields become visible.
				if (checkBoxScanBarcode.Checked)
				{
					if (strScannedCode == "")
					{
						checkBoxScanBarcode.Checked = false;
						checkBoxScanBarcode_CheckStateChanged(sender, e);
						return;
					}
				}
				

				// All fields are written to the registry before validation, so values are kept
				// even when CheckParameters then fails.
				FormDL5.appRegistry.MaterialInx = this.comboBoxMaterial.SelectedIndex;
				FormDL5.appRegistry.PipeMaterial = this.comboBoxMaterial.SelectedItem.ToString().Trim();
				FormDL5.appRegistry.UnlistedMaterial = this.textBoxUnlistedMaterial.Text.Trim();
				
				if (FormDL5.appRegistry.DualContainmentPipeType == ((int)eDualContainmentPipeType.DUAL_CONTAINMENT_INNER))
				{
					FormDL5.appRegistry.InnerPipeSize = this.textBoxSize.Text.Trim();
					FormDL5.appRegistry.InnerPipeSizeUnit = this.comboBoxSizeUnit.SelectedItem.ToString().Trim();
					FormDL5.appRegistry.InnerWallThickness = this.textBoxWT.Text.Trim();
					FormDL5.appRegistry.InnerWallThicknessUnit = this.comboBoxWTUnit.SelectedItem.ToString().Trim();
				}
				else
				{
					FormDL5.appRegistry.PipeSize = this.textBoxSize.Text.Trim();
					FormDL5.appRegistry.PipeSizeUnit = this.comboBoxSizeUnit.SelectedItem.ToString().Trim();
					FormDL5.appRegistry.WallThickness = this.textBoxWT.Text.Trim();
					FormDL5.appRegistry.WallThicknessUnit = this.comboBoxWTUnit.SelectedItem.ToString().Trim();
				}

				FormDL5.appRegistry.BeadIFpressure = textBoxBead.Text.Trim();
				// Each pressure is stored twice: as typed, and converted to psi by FusionCalc
				// using the selected pressure unit index.
				FormDL5.appRegistry.BeadIFPpsi = FusionCalc.strConvertIFPtoPSI(FormDL5.appRegistry.BeadIFpressure, FormDL5.appRegistry.PressureUnitInx);
				FormDL5.appRegistry.SoakIFpressure = textBoxSoak.Text.Trim();
				FormDL5.appRegistry.SoakIFPpsi = FusionCalc.strConvertIFPtoPSI(FormDL5.appRegistry.SoakIFpressure, FormDL5.appRegistry.PressureUnitInx);
				FormDL5.appRegistry.FuseIFpressure = textBoxFuse.Text.Trim(); 
				FormDL5.appRegistry.FuseIFPpsi = FusionCalc.strConvertIFPtoPSI(FormDL5.appRegistry.FuseIFpressure, FormDL5.appRegistry.PressureUnitInx);
				FormDL5.appRegistry.CoolIFpressure = textBoxCool.Text.Trim();
				FormDL5.appRegistry.CoolIFPpsi = FusionCalc.strConvertIFPtoPSI(FormDL5.appRegistry.CoolIFpressure, FormDL5.appRegistry.PressureUnitInx);

				FormDL5.appRegistry.MinSpecHeaterTemp = textBoxMinSpecHeaterTemp.Text.Trim();
				FormDL5.appRegistry.MaxSpecHeaterTemp = textBoxMaxSpecHeaterTemp.Text.Trim();

				// Full validation; on success the report text is built and the form closes with
				// StepCode NEXT.
				if (CheckParameters(false))
				{
					AssemblePipeInfo();
					bFormLoaded = false;
					inputPanelPipeButt.Enabled = false;
					FormDL5.StepCode = FormDL5.ActionCode.NEXT;				
					this.Close();
				}
				else
				{
					// Barcode mode is turned off on failure.
					checkBoxScanBarcode.Checked = false;
					checkBoxScanBarcode_CheckStateChanged(sender, e);	// uncover the fields marked red
				}
			}
		} // menuItemNext_Click(object sender, System.EventArgs e)

		/// <summary>
		/// Builds appRegistry.strPipeDataForReport, with each part on its own line after CRLF plus
		/// FormDL5.strIndentSpacing. Scanned data is used when barcode mode is on; otherwise the
		/// text comes from the typed registry values.
		/// </summary>
		private void AssemblePipeInfo()
		{
			string strAppend = "";
			if (checkBoxScanBarcode.Checked)
			{
				// Order: size info, manufacturer, lot code, production date, material, component
				// type, then the raw code in brackets.
				strAppend = FormDL5.barcode.strPipeSizeInfo +
					"\r\n" + FormDL5.strIndentSpacing +
					FormDL5.barcode.strCompManufacturer +
					"\r\n" + FormDL5.strIndentSpacing +
					FormDL5.barcode.strMfgLotCode +
					"\r\n" + FormDL5.strIndentSpacing +
					FormDL5.barcode.strProductionDate +
					"\r\n" + FormDL5.strIndentSpacing +
					FormDL5.barcode.strMaterial + "\r\n" + FormDL5.strIndentSpacing +
					FormDL5.barcode.strComponentType + "\r\n" + FormDL5.strIndentSpacing +
					"[  " + strScannedCode + "  ]";
			}
			else
			{
				// For an inner dual containment pipe the existing report text is kept and the
				// inner pipe line is appended after the inner caption, rather than starting fresh.
				if (FormDL5.appRegistry.DualContainmentPipeType == ((int)eDualContainmentPipeType.DUAL_CONTAINMENT_INNER))
				{
					strAppend = FormDL5.appRegistry.strPipeDataForReport + "\r\n" + FormDL5.strIndentSpacing;
					strAppend += FormDL5.GetDisplayText(144) + ":\r\n" + FormDL5.strIndentSpacing;
					// With the DR unit the unit goes before the number, for example "4 \" IPS DR
					// 11". The other units follow the number, for example "4 \" IPS 0.5 \" WT".
					if (this.comboBoxWTUnit.SelectedItem.ToString().Trim() == "DR")
					{
						strAppend += FormDL5.appRegistry.InnerPipeSize + " "
							+ FormDL5.appRegistry.InnerPipeSizeUnit + " "
							+ FormDL5.appRegistry.InnerWallThicknessUnit + " "
							+ FormDL5.appRegistry.InnerWallThickness;
					}
					else
					{
						strAppend += FormDL5.appRegistry.InnerPipeSize + " "
							+ FormDL5.appRegistry.InnerPipeSizeUnit + " "
							+ FormDL5.appRegistry.InnerWallThickness + " "
							+ FormDL5.appRegistry.InnerWallThicknessUnit;
					}
				}
				else
				{
					// The free-text name is reported when the last (unlisted) entry is selected.
					if (this.comboBoxMaterial.SelectedIndex == this.comboBoxMaterial.Items.Count - 1)
					{
						strAppend = FormDL5.appRegistry.UnlistedMaterial;
					}
					else
					{
						strAppend = FormDL5.appRegistry.PipeMaterial;
					}
					strAppend += "\r\n" + FormDL5.strIndentSpacing;
					if (FormDL5.appRegistry.DualContainmentPipeType == ((int)eDualContainmentPipeType.DUAL_CONTAINMENT_OUTER))
					{
						strAppend += FormDL5.GetDisplayText(143) + ":\r\n" + FormDL5.strIndentSpacing;
					}

					if (this.comboBoxWTUnit.SelectedItem.ToString().Trim() == "DR")
					{
						strAppend += FormDL5.appRegistry.PipeSize + " "
							+ FormDL5.appRegistry.PipeSizeUnit + " "
							+ FormDL5.appRegistry.WallThicknessUnit + " "
							+ FormDL5.appRegistry.WallThickness;
					}
					else
					{
						strAppend += FormDL5.appRegistry.PipeSize + " "
							+ FormDL5.appRegistry.PipeSizeUnit + " "
							+ FormDL5.appRegistry.WallThickness + " "
							+ FormDL5.appRegistry.WallThicknessUnit;
					}
					
					// Miter jobs add one more line: the angle (forced to 67.5 with a wye caption
					// for a first wye joint) or the entered area, with mm² when the unit index is
					// 1 and in² otherwise.
					if (FormDL5.appRegistry.FusionTypeSpecCode == ((int)FormDL5.eFusionTypeSpecCode.MITER))
					{
						if (FormDL5.appRegistry.bUseAngleForMiterCalculation)
						{
							string strMiterAngle = FormDL5.appRegistry.MiterAngle;
							string strFirstWye = "";
							if (FormDL5.appRegistry.bForFirstWyeJoint)
							{
								strMiterAngle = "67.5";
								strFirstWye = "\r\n" + FormDL5.strIndentSpacing + "(" + FormDL5.GetDisplayText(168) + ")";
							}
							strAppend += "\r\n" + FormDL5.strIndentSpacing + FormDL5.GetDisplayText(167) + ": " + strMiterAngle + "°" + strFirstWye;
						}
						else
						{
							strAppend += "\r\n" + FormDL5.strIndentSpacing + FormDL5.GetDisplayText(161);
							strAppend += ": " + FormDL5.appRegistry.MiterPipeArea + ((FormDL5.appRegistry.MiterPipeAreaUnitInx == 1) ? FormDL5.mmSqDisplayedText() : FormDL5.InchSqDisplayedText());
						}
					}
				}
			}
			FormDL5.appRegistry.strPipeDataForReport = strAppend;
		} // AssemblePipeInfo()


		/// <summary>
		/// Validates size and wall thickness and derives the dimensions. Each failure paints the
		/// offending box red and returns false, so the colours are reset to white first. With
		/// bCheckPipeSizeOnly the method stops after feeding the miter dialog; otherwise it stores
		/// the area used for pressure calculations.
		/// </summary>
		private bool CheckParameters(bool bCheckPipeSizeOnly)
		{
			textBoxWT.BackColor = System.Drawing.Color.White;
			textBoxSize.BackColor = System.Drawing.Color.White;

			// A result of zero or less from PipeMaterial marks the size and unit combination as
			// invalid.
			double ODinInches = pipeMaterial.GetPipeODinInches(this.textBoxSize.Text.Trim(), this.comboBoxSizeUnit.SelectedItem.ToString().Trim());
			if (ODinInches <= 0)
			{
				this.textBoxSize.BackColor = System.Drawing.Color.Red;
				return false;
			} 
			
			// Stored with the invariant culture so the string parses the same way whatever the
			// device's number format.
			FormDL5.appRegistry.ODinchesForTR33 = Convert.ToString(ODinInches, System.Globalization.CultureInfo.InvariantCulture);
			ODinMM = ODinInches * FormDL5.INCH_MM;
			FormDL5.appRegistry.ODinMM = Convert.ToString(ODinMM, System.Globalization.CultureInfo.InvariantCulture);

			// The outside diameter is passed because the wall thickness conversion may depend on
			// it.
			double WTinInches = pipeMaterial.GetPipeWTinInches(this.textBoxWT.Text.Trim(), this.comboBoxWTUnit.SelectedItem.ToString().Trim(), ODinInches, FormDL5.appRegistry.FusionTypeSpecCode);
			if (WTinInches <= 0)
			{
				this.textBoxWT.BackColor = System.Drawing.Color.Red;
				return false;
			} 
			
			wallThicknessInMM = WTinInches * FormDL5.INCH_MM;
			FormDL5.appRegistry.wallThicknessInMM = Convert.ToString(wallThicknessInMM, System.Globalization.CultureInfo.InvariantCulture);
			
			// A non-positive area marks both boxes red, since either value could be the cause.
			double dblPipeArea = pipeMaterial.CalculatePipeArea(WTinInches, ODinInches);
			if (dblPipeArea <= 0)
			{
				this.textBoxSize.BackColor = System.Drawing.Color.Red;
				this.textBoxWT.BackColor = System.Drawing.Color.Red;
				return false;
			}

			// Used by the miter button: only OD and ID = OD - 2*WT go to the dialog, and
			// pipeAreaInInches is left unchanged.
			if (bCheckPipeSizeOnly)
			{
				dlgMiter.OD = ODinInches;
				dlgMiter.ID = ODinInches - (2 * WTinInches);
				return true;
			}
			
			double dblPipeAreaToCompute = dblPipeArea;
			double dblOuterPipeArea = 0.0;
			// For dual containment
			try
			{
				// Reads the area stored by an earlier pass; an empty or unparsable value counts as
				// 0.
				dblOuterPipeArea = Convert.ToDouble(FormDL5.appRegistry.pipeAreaInInches);
			}
			catch
			{
				dblOuterPipeArea = 0.0;
			}

			// For the inner pipe of a dual containment joint the stored outer area is added.
			// Example: outer 10.0 in² plus inner 3.0 in² gives 13.0 in².
			if (FormDL5.appRegistry.DualContainmentPipeType == ((int)eDualContainmentPipeType.DUAL_CONTAINMENT_INNER))
			{
				dblPipeAreaToCompute += dblOuterPipeArea;
			}

			// For miter fusion the area above is replaced entirely, either from the angle or from
			// the area typed in the miter dialog.
			if (FormDL5.appRegistry.FusionTypeSpecCode == ((int)FormDL5.eFusionTypeSpecCode.MITER))
			{
				if (FormDL5.appRegistry.bUseAngleForMiterCalculation)
				{
					dblPipeAreaToCompute = ComputePipeAreaFromMiterAngle(WTinInches, ODinInches);
				}
				else
				{
					if (FormDL5.appRegistry.MiterPipeArea.Length > 0)
					{	
						double dblMiterPipeArea = 0.0;
						try
						{
							dblMiterPipeArea = Convert.ToDouble(FormDL5.appRegistry.MiterPipeArea);
						}
						catch
						{
							dblMiterPipeArea = 0.0;
						}	
						dblPipeAreaToCompute = dblMiterPipeArea;
						// Unit index 1 means mm²; dividing by 645.16 (25.4 squared) gives in².
						// Example: 6451.6 mm² becomes 10.0 in².
						if (FormDL5.appRegistry.MiterPipeAreaUnitInx == 1)
							dblPipeAreaToCompute = dblMiterPipeArea / 645.16;
					}
					else
					{
						// No entered miter area gives an area of 0, yet validation still returns
						// true.
						dblPipeAreaToCompute = 0.0;
					}
				}
			}
			// Written with Convert.ToString and no culture argument, so the current culture's
			// format is used.
			FormDL5.appRegistry.pipeAreaInInches = Convert.ToString(dblPipeAreaToCompute);

			return true;

		} // bool CheckParameters(bool bCheckPipeSizeOnly)

		/// <summary>
		/// Ring area (OD² - ID²) * 0.785 divided by the cosine of the miter angle. Example: OD 4.5,
		/// WT 0.409 gives ID 3.682, ring 0.785 * 6.693 ≈ 5.254, and at 45° 5.254 / 0.7071 ≈ 7.43
		/// in².
		/// </summary>
		private double ComputePipeAreaFromMiterAngle(double WTinInches, double ODinInches)
		{
			double a, PipeAreaToCompute;
			
			double OD = ODinInches;
			double ID = ODinInches - (2 * WTinInches);

			try
			{
				// An unparsable stored angle yields 0 instead of throwing.
				a = Convert.ToDouble(FormDL5.appRegistry.MiterAngle);
			}
			catch
			{
				return 0.0;
			}

			// Only angles from 0 up to but not including 90 are used; at 90 the cosine would be 0.
			// Other values give 0.
			if (a >= 0 && a < 90)
			{
				double dblBx;
				dblBx = Math.Cos(Math.PI * a / 180);
				if (FormDL5.appRegistry.bForFirstWyeJoint)
				{
					// A first wye joint ignores the stored angle and uses cos 67.5° ≈ 0.3827, then
					// halves the result. The range check above still applies to the stored angle.
					dblBx = Math.Cos(0.5 * Math.PI * 67.5 / 90);
					PipeAreaToCompute = (OD * OD - ID * ID) * 0.785 / (2.0 * dblBx);
				}
				else
				{
					PipeAreaToCompute = (OD * OD - ID * ID) * 0.785 / dblBx;
				}
				// The area is also saved with two decimals for display elsewhere.
				FormDL5.appRegistry.PipeAreaInInchesSqPerMiterAngle = PipeAreaToCompute.ToString("F2");
				return PipeAreaToCompute;
			}
			return 0.0;
		}

	
		/// <summary>
		/// Keeps the user's typed unlisted name, because CheckAndUpdateUnlisted reloads the saved
		/// registry value when the unlisted entry becomes selected.
		/// </summary>
		private void comboBoxMaterial_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string strUnlistedMaterialName = "";

			if (this.textBoxUnlistedMaterial.Text.Trim() != "")
			{
				strUnlistedMaterialName = this.textBoxUnlistedMaterial.Text.Trim();
			}

			CheckAndUpdateUnlisted();
			this.textBoxUnlistedMaterial.Text = strUnlistedMaterialName;
		}

		private void textBoxUnlistedMaterial_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Typing here leaves barcode mode and discards scanned data, so a manual edit is never
			// reported as scanned.
			checkBoxScanBarcode.Checked = false;
			ClearBarcodeData();
			processKey.RemoveReturnKey(e);
		}

		private void textBoxSize_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			checkBoxScanBarcode.Checked = false;
			ClearBarcodeData();
			processKey.NumericAndBackKeysOnly(this.textBoxSize.Text, e);
			// A keystroke clears the red invalid marking set by CheckParameters.
			this.textBoxSize.BackColor = System.Drawing.Color.White;
		}
		private void textBoxWT_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			checkBoxScanBarcode.Checked = false;
			ClearBarcodeData();
			processKey.NumericAndBackKeysOnly(this.textBoxWT.Text, e);
			this.textBoxWT.BackColor = System.Drawing.Color.White;
		}
		private void textBoxBead_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			processKey.NumericAndBackKeysOnly(this.textBoxBead.Text, e);
		}
		private void textBoxSoak_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			processKey.NumericAndBackKeysOnly(this.textBoxSoak.Text, e);		
		}
		private void textBoxFuse_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			processKey.NumericAndBackKeysOnly(this.textBoxFuse.Text, e);
		}
		private void textBoxCool_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			processKey.NumericAndBackKeysOnly(this.textBoxCool.Text, e);		
		}
		private void textBoxMinSpecHeaterTemp_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Heater temperatures take digits only, with at most 3 characters set by MaxLength.
			processKey.DigitKeysOnly(e);
		}
		private void textBoxMaxSpecHeaterTemp_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			processKey.DigitKeysOnly(e);
		}

		/// <summary>
		/// Clicking the material caption switches the display language and relabels the whole form.
		/// </summary>
		private void linkLabelMaterial_Click(object sender, System.EventArgs e)
		{
			FormDL5.ToggleDisplayLanguage();
			SetupFormSettingText();
		}

		private void buttonMiter_Click(object sender, System.EventArgs e)
		{
			// The size is validated first so the miter dialog gets the current OD and ID; the
			// button text is refreshed once the dialog closes.
			if (CheckParameters(true))
			{
				dlgMiter.ShowDialog();
				SetupPipeAreaButton();
			}
		}


		/// <summary>
		/// Wired to the checkbox Click event and called directly from Load and Next. It lays out
		/// the barcode panel for the current Checked state.
		/// </summary>
		private void checkBoxScanBarcode_CheckStateChanged(object sender, System.EventArgs e)
		{
			// The barcode panel exists only when FormDL5.IsASTMorTR33 is true; otherwise it is
			// hidden and the detail text cleared.
			if (!FormDL5.IsASTMorTR33())
			{
				this.textBoxPipeInfoDetail.Text = "";
				panelBarcode.Visible = false;
				return;
			}
			else
			{
				panelBarcode.Visible = true;
			}

			int barMargin = 30;
			
			// Checked: the panel covers the whole form, with a 60x60 scan picture centred 30 px
			// above the bottom. Example: width 240 puts it at X = 90. The barcode box fills the
			// gap between the checkbox and the picture, and the detail box is laid over the same
			// rectangle.
			if (checkBoxScanBarcode.Checked)
			{
				panelBarcode.Location = new System.Drawing.Point(0, 0);
				panelBarcode.Size = new System.Drawing.Size(this.Width, this.Height);
				pictureBoxScanButton.Size = new System.Drawing.Size(60, 60); 
				pictureBoxScanButton.Location = new System.Drawing.Point((this.Width - pictureBoxScanButton.Width)/2, 
					this.Height - pictureBoxScanButton.Height - barMargin);
				pictureBoxScanButton.SizeMode = PictureBoxSizeMode.StretchImage;
				pictureBoxScanButton.Visible = true;
				
				textBoxBarcodeText.Location = new System.Drawing.Point(barMargin, checkBoxScanBarcode.Bottom + barMargin);
				textBoxBarcodeText.Size = new System.Drawing.Size(panelBarcode.Width - barMargin * 2, 
					pictureBoxScanButton.Top - barMargin/2 - textBoxBarcodeText.Top);
				textBoxBarcodeText.Text = "";
				textBoxBarcodeText.Visible = true;

				textBoxPipeInfoDetail.Location = textBoxBarcodeText.Location;
				textBoxPipeInfoDetail.Size = textBoxBarcodeText.Size;
				textBoxPipeInfoDetail.Visible = true;
				
				// The keyboard is hidden and focus goes to the barcode box so scanner input lands
				// there.
				inputPanelPipeButt.Enabled = false;
				textBoxBarcodeText.Focus();
			}
			else
			{
				
				// Unchecked: the panel shrinks to a bottom strip 60 px plus the checkbox height
				// tall, ending 30 px above the form's bottom edge.
				panelBarcode.Location = new System.Drawing.Point(0, this.Height-(barMargin*3 + checkBoxScanBarcode.Height)); 	
				panelBarcode.Size = new System.Drawing.Size(this.Width, barMargin*2 + checkBoxScanBarcode.Height);
				
				textBoxBarcodeText.Visible = false;
				pictureBoxScanButton.Visible = false;
				textBoxPipeInfoDetail.Visible = false;
			}

		}

		private void inputPanelPipeButt_EnabledChanged(object sender, System.EventArgs e)
		{	
			// Keeps the soft keyboard off while barcode mode is on.
			if (bFormLoaded && checkBoxScanBarcode.Checked)
			{
				inputPanelPipeButt.Enabled = false;
			}
		}

		private void textBoxBarcodeText_TextChanged(object sender, System.EventArgs e)
		{
			string strText = textBoxBarcodeText.Text;
			int strLen = strText.Length;
			// Input is processed only once it ends with a newline. Clearing the box inside this
			// handler fires it again with empty text, which this check ignores.
			if ((strLen > 0) && ((strText[strLen-1] == '\n')))
			{
				strText = strText.Trim();
				
				// A scan must be exactly 16 characters after trimming and must parse.
				if (strText.Length == 16 && FormDL5.barcode.ParseBarcode(strText))
				{
					// The unlisted entry is selected by default, then replaced by an exact text
					// match from the list; with no match the scanned material name goes into the
					// free-text box.
					this.comboBoxMaterial.SelectedIndex = comboBoxMaterial.Items.Count - 1;
					int i = -1;
					foreach (string strMaterialOption in comboBoxMaterial.Items)
					{
						i = i + 1;
						if (strMaterialOption == FormDL5.barcode.strMaterial)
						{
							this.comboBoxMaterial.SelectedIndex = i;
							break;
						}
					}
					if (this.comboBoxMaterial.SelectedIndex == comboBoxMaterial.Items.Count - 1)
					{
						this.textBoxUnlistedMaterial.Text = FormDL5.barcode.strMaterial;
					}
					this.comboBoxMaterial.Text = this.comboBoxMaterial.SelectedItem.ToString();
					
					this.textBoxSize.Text = FormDL5.barcode.strPipeSizeValue;
					this.comboBoxSizeUnit.Text = FormDL5.barcode.strPipeSizeUnit;
					this.textBoxWT.Text = FormDL5.barcode.strDRwtValue;
					this.comboBoxWTUnit.Text = FormDL5.barcode.strDRwtUnit;
					textBoxPipeInfoDetail.Text = FormDL5.barcode.strPipeGeneralInfo;
					this.textBoxBarcodeText.Text = "";
					strScannedCode = strText;
				}
				else if (strText.Length == 0)
				{
					// A bare newline restarts the scanner after the 50 ms timer tick.
					timerPipeButt.Enabled = true;
				}
				else
				{
					// Any other input shows an error message and clears the box for a new scan.
					MessageBox.Show(FormDL5.GetDisplayText(177));
					this.textBoxBarcodeText.Text = "";
				}
			}	
		}

		private void textBoxPipeInfoDetail_GotFocus(object sender, System.EventArgs e)
		{
			// Focus is sent back so scanner input always reaches the barcode box.
			textBoxBarcodeText.Focus();
		}
		
		private void ClearBarcodeData()
		{
			// Clears the detail box, the shared barcode general info, the barcode box and the
			// scanned code.
			textBoxPipeInfoDetail.Text = FormDL5.barcode.strPipeGeneralInfo = textBoxBarcodeText.Text = strScannedCode = "";
		}

		private void pictureBoxScanButton_Click(object sender, System.EventArgs e)
		{
			ClearBarcodeData();
			FormDL5.StartBarcodeScanner();
		}

		private void timerPipeButt_Tick(object sender, System.EventArgs e)
		{
			// Disabled first so the timer acts as a one-shot delay before restarting the scanner.
			this.timerPipeButt.Enabled = false;
			pictureBoxScanButton_Click(sender, e);
		}

		// Hide Start button to avoid hardware button activation
		private void FormPipeButt_Activated(object sender, EventArgs e)
		{
			SHapi.SHFullScreen(this.Handle, SHapi.SHFS_HIDESTARTICON);
		}
	} // public class FormPipeButt : System.Windows.Forms.Form
} // namespace
