/*
 * Edits one disk space check rule in a WinForms plugin control, in one of two forms: a
 * drive-letter check (DriveLetter, DiskSpace or FreeSpace, MeasureUnit) or, when the check type is
 * "unixdiskspace", a script check whose settings are stored as argument1 to argument3. Initialize
 * must run first, because it stores the rules and check-type objects that every later step reads.
 * It fills the controls either from the check type's init values (new check wizard) or from an
 * existing rule. ValidateData checks the size box, and Save or AddCheck write the controls back
 * through SetCheckProperties. Every control edit raises OnChange through DialogChanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using CommInterface;
using GarreNo;
using nsmcrmi;

namespace DiskSpace
{
	// ************************************
	/// <summary>
	/// Disk Space Control - creates and configures rules of this type
	/// </summary>
	public class DiskSpaceControl : System.Windows.Forms.UserControl, ICheckPlugin
	{
		//======================================
		long _CheckId = 0;
		/// <summary>
		/// Compared with "unixdiskspace" all through the class to choose between the
		/// script-argument form and the drive-letter form.
		/// </summary>
		string _CheckType = null;
		CheckEnvironment _Environment;
		/// <summary>
		/// Loaded from the "DiskSpace" module in the constructor; supplies message texts and the
		/// argument descriptions written for script checks.
		/// </summary>
		protected nsmcrmi.ResStrings _Resource = new nsmcrmi.ResStrings();

		//======================================
		string _RuleName = "";
		/// <summary>
		/// Set only by the wizard path for script checks; while it is null, SetCheckProperties
		/// writes no scriptfile property.
		/// </summary>
		string _ScriptFile = null;
		/// <summary>
		/// Combined delegate for the OnChange event; DialogChanged invokes it.
		/// </summary>
		private CommInterface.OnChangeEvent _OnChange=null;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.PictureBox pictureInfo;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.LinkLabel linkSample;
        private ComboBox comboDrive;
		private TextBoxV edSize;
        private ComboBox comboSizeMesure;
        private RadioButton rbMaxDiskSpace;
        private RadioButton rbMinFreeSpace;

		/// <summary>
		/// Rules object handed in by Initialize. Its Move calls choose a current rule, and the Get
		/// and Set property calls then act on that rule.
		/// </summary>
		nsmcrmi.Rules rule=null;
		/// <summary>
		/// Check-type catalogue handed in by Initialize; it supplies init values, sample values and
		/// the rule name template.
		/// </summary>
		nsmcrmi.CheckTypes types=null;
		private System.ComponentModel.Container components = null;

		
		//======================================
		public DiskSpaceControl()
		{
			InitializeComponent();
			//Initialize Resources
			_Resource.SetModule("DiskSpace");
			_RuleName = _Resource.GetString("IDS_RULE_NAME");
		}


			
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if(components != null)
					components.Dispose();
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DiskSpaceControl));
			this.comboDrive = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.rbMaxDiskSpace = new System.Windows.Forms.RadioButton();
			this.rbMinFreeSpace = new System.Windows.Forms.RadioButton();
			this.edSize = new System.Windows.Forms.TextBoxV();
			this.comboSizeMesure = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.pictureInfo = new System.Windows.Forms.PictureBox();
			this.label5 = new System.Windows.Forms.Label();
			this.linkSample = new System.Windows.Forms.LinkLabel();
			this.label6 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// comboDrive
			// 
			this.comboDrive.AccessibleDescription = ((string)(resources.GetObject("comboDrive.AccessibleDescription")));
			this.comboDrive.AccessibleName = ((string)(resources.GetObject("comboDrive.AccessibleName")));
			this.comboDrive.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboDrive.Anchor")));
			this.comboDrive.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboDrive.BackgroundImage")));
			this.comboDrive.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboDrive.Dock")));
			this.comboDrive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboDrive.Enabled = ((bool)(resources.GetObject("comboDrive.Enabled")));
			this.comboDrive.Font = ((System.Drawing.Font)(resources.GetObject("comboDrive.Font")));
			this.comboDrive.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboDrive.ImeMode")));
			this.comboDrive.IntegralHeight = ((bool)(resources.GetObject("comboDrive.IntegralHeight")));
			this.comboDrive.ItemHeight = ((int)(resources.GetObject("comboDrive.ItemHeight")));
			this.comboDrive.Items.AddRange(new object[] {
															resources.GetString("comboDrive.Items"),
															resources.GetString("comboDrive.Items1"),
															resources.GetString("comboDrive.Items2"),
															resources.GetString("comboDrive.Items3"),
															resources.GetString("comboDrive.Items4"),
															resources.GetString("comboDrive.Items5"),
															resources.GetString("comboDrive.Items6"),
															resources.GetString("comboDrive.Items7"),
															resources.GetString("comboDrive.Items8"),
															resources.GetString("comboDrive.Items9"),
															resources.GetString("comboDrive.Items10"),
															resources.GetString("comboDrive.Items11"),
															resources.GetString("comboDrive.Items12"),
															resources.GetString("comboDrive.Items13"),
															resources.GetString("comboDrive.Items14"),
															resources.GetString("comboDrive.Items15"),
															resources.GetString("comboDrive.Items16"),
															resources.GetString("comboDrive.Items17"),
															resources.GetString("comboDrive.Items18"),
															resources.GetString("comboDrive.Items19"),
															resources.GetString("comboDrive.Items20"),
															resources.GetString("comboDrive.Items21"),
															resources.GetString("comboDrive.Items22"),
															resources.GetString("comboDrive.Items23"),
															resources.GetString("comboDrive.Items24"),
															resources.GetString("comboDrive.Items25")});
			this.comboDrive.Location = ((System.Drawing.Point)(resources.GetObject("comboDrive.Location")));
			this.comboDrive.MaxDropDownItems = ((int)(resources.GetObject("comboDrive.MaxDropDownItems")));
			this.comboDrive.MaxLength = ((int)(resources.GetObject("comboDrive.MaxLength")));
			this.comboDrive.Name = "comboDrive";
			this.comboDrive.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboDrive.RightToLeft")));
			this.comboDrive.Size = ((System.Drawing.Size)(resources.GetObject("comboDrive.Size")));
			this.comboDrive.TabIndex = ((int)(resources.GetObject("comboDrive.TabIndex")));
			this.comboDrive.Text = resources.GetString("comboDrive.Text");
			this.comboDrive.Visible = ((bool)(resources.GetObject("comboDrive.Visible")));
			this.comboDrive.TextChanged += new System.EventHandler(this.DialogChanged);
			this.comboDrive.SelectedIndexChanged += new System.EventHandler(this.DialogChanged);
			// 
			// label1
			// 
			this.label1.AccessibleDescription = ((string)(resources.GetObject("label1.AccessibleDescription")));
			this.label1.AccessibleName = ((string)(resources.GetObject("label1.AccessibleName")));
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			// 
			// label3
			// 
			this.label3.AccessibleDescription = ((string)(resources.GetObject("label3.AccessibleDescription")));
			this.label3.AccessibleName = ((string)(resources.GetObject("label3.AccessibleName")));
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label3.Anchor")));
			this.label3.AutoSize = ((bool)(resources.GetObject("label3.AutoSize")));
			this.label3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label3.Dock")));
			this.label3.Enabled = ((bool)(resources.GetObject("label3.Enabled")));
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Font = ((System.Drawing.Font)(resources.GetObject("label3.Font")));
			this.label3.Image = ((System.Drawing.Image)(resources.GetObject("label3.Image")));
			this.label3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.ImageAlign")));
			this.label3.ImageIndex = ((int)(resources.GetObject("label3.ImageIndex")));
			this.label3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label3.ImeMode")));
			this.label3.Location = ((System.Drawing.Point)(resources.GetObject("label3.Location")));
			this.label3.Name = "label3";
			this.label3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label3.RightToLeft")));
			this.label3.Size = ((System.Drawing.Size)(resources.GetObject("label3.Size")));
			this.label3.TabIndex = ((int)(resources.GetObject("label3.TabIndex")));
			this.label3.Text = resources.GetString("label3.Text");
			this.label3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.TextAlign")));
			this.label3.Visible = ((bool)(resources.GetObject("label3.Visible")));
			// 
			// rbMaxDiskSpace
			// 
			this.rbMaxDiskSpace.AccessibleDescription = ((string)(resources.GetObject("rbMaxDiskSpace.AccessibleDescription")));
			this.rbMaxDiskSpace.AccessibleName = ((string)(resources.GetObject("rbMaxDiskSpace.AccessibleName")));
			this.rbMaxDiskSpace.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbMaxDiskSpace.Anchor")));
			this.rbMaxDiskSpace.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbMaxDiskSpace.Appearance")));
			this.rbMaxDiskSpace.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbMaxDiskSpace.BackgroundImage")));
			this.rbMaxDiskSpace.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbMaxDiskSpace.CheckAlign")));
			this.rbMaxDiskSpace.Checked = true;
			this.rbMaxDiskSpace.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbMaxDiskSpace.Dock")));
			this.rbMaxDiskSpace.Enabled = ((bool)(resources.GetObject("rbMaxDiskSpace.Enabled")));
			this.rbMaxDiskSpace.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbMaxDiskSpace.FlatStyle")));
			this.rbMaxDiskSpace.Font = ((System.Drawing.Font)(resources.GetObject("rbMaxDiskSpace.Font")));
			this.rbMaxDiskSpace.Image = ((System.Drawing.Image)(resources.GetObject("rbMaxDiskSpace.Image")));
			this.rbMaxDiskSpace.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbMaxDiskSpace.ImageAlign")));
			this.rbMaxDiskSpace.ImageIndex = ((int)(resources.GetObject("rbMaxDiskSpace.ImageIndex")));
			this.rbMaxDiskSpace.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbMaxDiskSpace.ImeMode")));
			this.rbMaxDiskSpace.Location = ((System.Drawing.Point)(resources.GetObject("rbMaxDiskSpace.Location")));
			this.rbMaxDiskSpace.Name = "rbMaxDiskSpace";
			this.rbMaxDiskSpace.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbMaxDiskSpace.RightToLeft")));
			this.rbMaxDiskSpace.Size = ((System.Drawing.Size)(resources.GetObject("rbMaxDiskSpace.Size")));
			this.rbMaxDiskSpace.TabIndex = ((int)(resources.GetObject("rbMaxDiskSpace.TabIndex")));
			this.rbMaxDiskSpace.TabStop = true;
			this.rbMaxDiskSpace.Text = resources.GetString("rbMaxDiskSpace.Text");
			this.rbMaxDiskSpace.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbMaxDiskSpace.TextAlign")));
			this.rbMaxDiskSpace.Visible = ((bool)(resources.GetObject("rbMaxDiskSpace.Visible")));
			this.rbMaxDiskSpace.CheckedChanged += new System.EventHandler(this.DialogChanged);
			// 
			// rbMinFreeSpace
			// 
			this.rbMinFreeSpace.AccessibleDescription = ((string)(resources.GetObject("rbMinFreeSpace.AccessibleDescription")));
			this.rbMinFreeSpace.AccessibleName = ((string)(resources.GetObject("rbMinFreeSpace.AccessibleName")));
			this.rbMinFreeSpace.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbMinFreeSpace.Anchor")));
			this.rbMinFreeSpace.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbMinFreeSpace.Appearance")));
			this.rbMinFreeSpace.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbMinFreeSpace.BackgroundImage")));
			this.rbMinFreeSpace.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbMinFreeSpace.CheckAlign")));
			this.rbMinFreeSpace.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbMinFreeSpace.Dock")));
			this.rbMinFreeSpace.Enabled = ((bool)(resources.GetObject("rbMinFreeSpace.Enabled")));
			this.rbMinFreeSpace.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbMinFreeSpace.FlatStyle")));
			this.rbMinFreeSpace.Font = ((System.Drawing.Font)(resources.GetObject("rbMinFreeSpace.Font")));
			this.rbMinFreeSpace.Image = ((System.Drawing.Image)(resources.GetObject("rbMinFreeSpace.Image")));
			this.rbMinFreeSpace.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbMinFreeSpace.ImageAlign")));
			this.rbMinFreeSpace.ImageIndex = ((int)(resources.GetObject("rbMinFreeSpace.ImageIndex")));
			this.rbMinFreeSpace.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbMinFreeSpace.ImeMode")));
			this.rbMinFreeSpace.Location = ((System.Drawing.Point)(resources.GetObject("rbMinFreeSpace.Location")));
			this.rbMinFreeSpace.Name = "rbMinFreeSpace";
			this.rbMinFreeSpace.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbMinFreeSpace.RightToLeft")));
			this.rbMinFreeSpace.Size = ((System.Drawing.Size)(resources.GetObject("rbMinFreeSpace.Size")));
			this.rbMinFreeSpace.TabIndex = ((int)(resources.GetObject("rbMinFreeSpace.TabIndex")));
			this.rbMinFreeSpace.Text = resources.GetString("rbMinFreeSpace.Text");
			this.rbMinFreeSpace.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbMinFreeSpace.TextAlign")));
			this.rbMinFreeSpace.Visible = ((bool)(resources.GetObject("rbMinFreeSpace.Visible")));
			// 
			// edSize
			// 
			this.edSize.AccessibleDescription = ((string)(resources.GetObject("edSize.AccessibleDescription")));
			this.edSize.AccessibleName = ((string)(resources.GetObject("edSize.AccessibleName")));
			this.edSize.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("edSize.Anchor")));
			this.edSize.AutoSize = ((bool)(resources.GetObject("edSize.AutoSize")));
			this.edSize.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("edSize.BackgroundImage")));
			this.edSize.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("edSize.Dock")));
			this.edSize.Enabled = ((bool)(resources.GetObject("edSize.Enabled")));
			this.edSize.Font = ((System.Drawing.Font)(resources.GetObject("edSize.Font")));
			this.edSize.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("edSize.ImeMode")));
			this.edSize.InvalidChars = "";
			this.edSize.Location = ((System.Drawing.Point)(resources.GetObject("edSize.Location")));
			this.edSize.MaxLength = ((int)(resources.GetObject("edSize.MaxLength")));
			this.edSize.Multiline = ((bool)(resources.GetObject("edSize.Multiline")));
			this.edSize.Name = "edSize";
			this.edSize.PasswordChar = ((char)(resources.GetObject("edSize.PasswordChar")));
			this.edSize.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("edSize.RightToLeft")));
			this.edSize.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("edSize.ScrollBars")));
			this.edSize.Size = ((System.Drawing.Size)(resources.GetObject("edSize.Size")));
			this.edSize.TabIndex = ((int)(resources.GetObject("edSize.TabIndex")));
			this.edSize.Text = resources.GetString("edSize.Text");
			this.edSize.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("edSize.TextAlign")));
			this.edSize.ValidationType = System.Windows.Forms.ValidationType.Number;
			this.edSize.Visible = ((bool)(resources.GetObject("edSize.Visible")));
			this.edSize.WordWrap = ((bool)(resources.GetObject("edSize.WordWrap")));
			this.edSize.TextChanged += new System.EventHandler(this.DialogChanged);
			// 
			// comboSizeMesure
			// 
			this.comboSizeMesure.AccessibleDescription = ((string)(resources.GetObject("comboSizeMesure.AccessibleDescription")));
			this.comboSizeMesure.AccessibleName = ((string)(resources.GetObject("comboSizeMesure.AccessibleName")));
			this.comboSizeMesure.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboSizeMesure.Anchor")));
			this.comboSizeMesure.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboSizeMesure.BackgroundImage")));
			this.comboSizeMesure.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboSizeMesure.Dock")));
			this.comboSizeMesure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboSizeMesure.Enabled = ((bool)(resources.GetObject("comboSizeMesure.Enabled")));
			this.comboSizeMesure.Font = ((System.Drawing.Font)(resources.GetObject("comboSizeMesure.Font")));
			this.comboSizeMesure.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboSizeMesure.ImeMode")));
			this.comboSizeMesure.IntegralHeight = ((bool)(resources.GetObject("comboSizeMesure.IntegralHeight")));
			this.comboSizeMesure.ItemHeight = ((int)(resources.GetObject("comboSizeMesure.ItemHeight")));
			this.comboSizeMesure.Items.AddRange(new object[] {
																 resources.GetString("comboSizeMesure.Items"),
																 resources.GetString("comboSizeMesure.Items1"),
																 resources.GetString("comboSizeMesure.Items2")});
			this.comboSizeMesure.Location = ((System.Drawing.Point)(resources.GetObject("comboSizeMesure.Location")));
			this.comboSizeMesure.MaxDropDownItems = ((int)(resources.GetObject("comboSizeMesure.MaxDropDownItems")));
			this.comboSizeMesure.MaxLength = ((int)(resources.GetObject("comboSizeMesure.MaxLength")));
			this.comboSizeMesure.Name = "comboSizeMesure";
			this.comboSizeMesure.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboSizeMesure.RightToLeft")));
			this.comboSizeMesure.Size = ((System.Drawing.Size)(resources.GetObject("comboSizeMesure.Size")));
			this.comboSizeMesure.TabIndex = ((int)(resources.GetObject("comboSizeMesure.TabIndex")));
			this.comboSizeMesure.Text = resources.GetString("comboSizeMesure.Text");
			this.comboSizeMesure.Visible = ((bool)(resources.GetObject("comboSizeMesure.Visible")));
			this.comboSizeMesure.SelectedIndexChanged += new System.EventHandler(this.DialogChanged);
			// 
			// label4
			// 
			this.label4.AccessibleDescription = ((string)(resources.GetObject("label4.AccessibleDescription")));
			this.label4.AccessibleName = ((string)(resources.GetObject("label4.AccessibleName")));
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label4.Anchor")));
			this.label4.AutoSize = ((bool)(resources.GetObject("label4.AutoSize")));
			this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label4.Dock")));
			this.label4.Enabled = ((bool)(resources.GetObject("label4.Enabled")));
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label4.Font = ((System.Drawing.Font)(resources.GetObject("label4.Font")));
			this.label4.Image = ((System.Drawing.Image)(resources.GetObject("label4.Image")));
			this.label4.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.ImageAlign")));
			this.label4.ImageIndex = ((int)(resources.GetObject("label4.ImageIndex")));
			this.label4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label4.ImeMode")));
			this.label4.Location = ((System.Drawing.Point)(resources.GetObject("label4.Location")));
			this.label4.Name = "label4";
			this.label4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label4.RightToLeft")));
			this.label4.Size = ((System.Drawing.Size)(resources.GetObject("label4.Size")));
			this.label4.TabIndex = ((int)(resources.GetObject("label4.TabIndex")));
			this.label4.Text = resources.GetString("label4.Text");
			this.label4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.TextAlign")));
			this.label4.Visible = ((bool)(resources.GetObject("label4.Visible")));
			// 
			// pictureInfo
			// 
			this.pictureInfo.AccessibleDescription = ((string)(resources.GetObject("pictureInfo.AccessibleDescription")));
			this.pictureInfo.AccessibleName = ((string)(resources.GetObject("pictureInfo.AccessibleName")));
			this.pictureInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureInfo.Anchor")));
			this.pictureInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureInfo.BackgroundImage")));
			this.pictureInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureInfo.Dock")));
			this.pictureInfo.Enabled = ((bool)(resources.GetObject("pictureInfo.Enabled")));
			this.pictureInfo.Font = ((System.Drawing.Font)(resources.GetObject("pictureInfo.Font")));
			this.pictureInfo.Image = ((System.Drawing.Image)(resources.GetObject("pictureInfo.Image")));
			this.pictureInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureInfo.ImeMode")));
			this.pictureInfo.Location = ((System.Drawing.Point)(resources.GetObject("pictureInfo.Location")));
			this.pictureInfo.Name = "pictureInfo";
			this.pictureInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureInfo.RightToLeft")));
			this.pictureInfo.Size = ((System.Drawing.Size)(resources.GetObject("pictureInfo.Size")));
			this.pictureInfo.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureInfo.SizeMode")));
			this.pictureInfo.TabIndex = ((int)(resources.GetObject("pictureInfo.TabIndex")));
			this.pictureInfo.TabStop = false;
			this.pictureInfo.Text = resources.GetString("pictureInfo.Text");
			this.pictureInfo.Visible = ((bool)(resources.GetObject("pictureInfo.Visible")));
			// 
			// label5
			// 
			this.label5.AccessibleDescription = ((string)(resources.GetObject("label5.AccessibleDescription")));
			this.label5.AccessibleName = ((string)(resources.GetObject("label5.AccessibleName")));
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label5.Anchor")));
			this.label5.AutoSize = ((bool)(resources.GetObject("label5.AutoSize")));
			this.label5.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label5.Dock")));
			this.label5.Enabled = ((bool)(resources.GetObject("label5.Enabled")));
			this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label5.Font = ((System.Drawing.Font)(resources.GetObject("label5.Font")));
			this.label5.Image = ((System.Drawing.Image)(resources.GetObject("label5.Image")));
			this.label5.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label5.ImageAlign")));
			this.label5.ImageIndex = ((int)(resources.GetObject("label5.ImageIndex")));
			this.label5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label5.ImeMode")));
			this.label5.Location = ((System.Drawing.Point)(resources.GetObject("label5.Location")));
			this.label5.Name = "label5";
			this.label5.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label5.RightToLeft")));
			this.label5.Size = ((System.Drawing.Size)(resources.GetObject("label5.Size")));
			this.label5.TabIndex = ((int)(resources.GetObject("label5.TabIndex")));
			this.label5.Text = resources.GetString("label5.Text");
			this.label5.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label5.TextAlign")));
			this.label5.Visible = ((bool)(resources.GetObject("label5.Visible")));
			// 
			// linkSample
			// 
			this.linkSample.AccessibleDescription = ((string)(resources.GetObject("linkSample.AccessibleDescription")));
			this.linkSample.AccessibleName = ((string)(resources.GetObject("linkSample.AccessibleName")));
			this.linkSample.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkSample.Anchor")));
			this.linkSample.AutoSize = ((bool)(resources.GetObject("linkSample.AutoSize")));
			this.linkSample.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkSample.Dock")));
			this.linkSample.Enabled = ((bool)(resources.GetObject("linkSample.Enabled")));
			this.linkSample.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkSample.Font = ((System.Drawing.Font)(resources.GetObject("linkSample.Font")));
			this.linkSample.Image = ((System.Drawing.Image)(resources.GetObject("linkSample.Image")));
			this.linkSample.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkSample.ImageAlign")));
			this.linkSample.ImageIndex = ((int)(resources.GetObject("linkSample.ImageIndex")));
			this.linkSample.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkSample.ImeMode")));
			this.linkSample.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkSample.LinkArea")));
			this.linkSample.Location = ((System.Drawing.Point)(resources.GetObject("linkSample.Location")));
			this.linkSample.Name = "linkSample";
			this.linkSample.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkSample.RightToLeft")));
			this.linkSample.Size = ((System.Drawing.Size)(resources.GetObject("linkSample.Size")));
			this.linkSample.TabIndex = ((int)(resources.GetObject("linkSample.TabIndex")));
			this.linkSample.TabStop = true;
			this.linkSample.Text = resources.GetString("linkSample.Text");
			this.linkSample.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkSample.TextAlign")));
			this.linkSample.Visible = ((bool)(resources.GetObject("linkSample.Visible")));
			this.linkSample.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSample_LinkClicked);
			// 
			// label6
			// 
			this.label6.AccessibleDescription = ((string)(resources.GetObject("label6.AccessibleDescription")));
			this.label6.AccessibleName = ((string)(resources.GetObject("label6.AccessibleName")));
			this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label6.Anchor")));
			this.label6.AutoSize = ((bool)(resources.GetObject("label6.AutoSize")));
			this.label6.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label6.Dock")));
			this.label6.Enabled = ((bool)(resources.GetObject("label6.Enabled")));
			this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label6.Font = ((System.Drawing.Font)(resources.GetObject("label6.Font")));
			this.label6.Image = ((System.Drawing.Image)(resources.GetObject("label6.Image")));
			this.label6.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label6.ImageAlign")));
			this.label6.ImageIndex = ((int)(resources.GetObject("label6.ImageIndex")));
			this.label6.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label6.ImeMode")));
			this.label6.Location = ((System.Drawing.Point)(resources.GetObject("label6.Location")));
			this.label6.Name = "label6";
			this.label6.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label6.RightToLeft")));
			this.label6.Size = ((System.Drawing.Size)(resources.GetObject("label6.Size")));
			this.label6.TabIndex = ((int)(resources.GetObject("label6.TabIndex")));
			this.label6.Text = resources.GetString("label6.Text");
			this.label6.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label6.TextAlign")));
			this.label6.Visible = ((bool)(resources.GetObject("label6.Visible")));
			// 
			// DiskSpaceControl
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.comboDrive);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.linkSample);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.pictureInfo);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.comboSizeMesure);
			this.Controls.Add(this.edSize);
			this.Controls.Add(this.rbMinFreeSpace);
			this.Controls.Add(this.rbMaxDiskSpace);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "DiskSpaceControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.DiskSpaceControl_Load);
			this.ResumeLayout(false);

		}
		#endregion


		//ICheckPlugin interface implementation
		//===================================
		UserControl ICheckPlugin.PluginControl
		{
			// The plugin's UI is this control itself.
			get {return this;}
		}

		//===================================
		void ICheckPlugin.Initialize(CheckEnvironment environment, string checkType, long checkId, object crmiRules, object crmiCheckTypes)
		{
			// Any exception is logged and swallowed, so the host still gets a control, possibly
			// only partly filled.
			try
			{
				_CheckType = checkType;
				_Environment = environment;
				rule= (nsmcrmi.Rules)crmiRules;
				types=(nsmcrmi.CheckTypes)crmiCheckTypes;
				// The wizard fills the controls from check-type defaults; any other environment
				// loads the rule with id checkId.
				if ( environment == CheckEnvironment.NewCheckWizzard)
				{
					if (_CheckType != "unixdiskspace")
					{
						// A nonzero result means the type was found. The "diskspace" type is
						// looked up by this fixed name, not by _CheckType.
						if (types.MoveCheckTypeByName("diskspace") != 0)
						{
							// FindString matches by prefix and returns -1 when nothing matches,
							// which leaves no drive selected.
							comboDrive.SelectedIndex = comboDrive.FindString(types.GetInitProperty("DriveLetter"));
						
							// A FreeSpace default of "0" selects the max-used mode. Both modes
							// take their number from the DiskSpace default.
							if (types.GetInitProperty("FreeSpace") == "0")
							{
								rbMaxDiskSpace.Checked = true;
								try
								{
									// Parsing and reprinting normalises the text, e.g. "0512"
									// becomes "512"; anything unparsable falls back to 1024.
									edSize.Text = int.Parse(types.GetInitProperty("DiskSpace")).ToString();
								}
								catch (Exception)
								{
									edSize.Text = "1024";
								}
							}
							else
							{
								rbMinFreeSpace.Checked = true;
								try
								{
									edSize.Text = int.Parse(types.GetInitProperty("DiskSpace")).ToString();
								}
								catch (Exception)
								{
									edSize.Text = "1024";
								}
							}
							comboSizeMesure.SelectedItem = types.GetInitProperty("MeasureUnit");
						}
						else
						{
							// set default parameters
							comboDrive.SelectedIndex = 2; // C:
							comboSizeMesure.SelectedIndex = 1; // MB
						}
					}
					else
					{
						// Script checks keep their script file name for SetCheckProperties and
						// show argument2 unchanged.
						if (types.MoveCheckTypeByName(_CheckType) != 0)
						{
							_ScriptFile = types.GetInitProperty("scriptfile");
							edSize.Text = types.GetInitProperty("argument2");
						}

						rbMinFreeSpace.Checked = true;
						// DropDown style lets the user type a device name that is not in the list.
						comboDrive.DropDownStyle = ComboBoxStyle.DropDown;
						comboDrive.Items.Clear();
						// Builds 20 device names, hda1 to hda5 through hdd1 to hdd5, replacing the
						// resource-supplied drive letters.
						for (int i = 1; i < 6; i++)
							comboDrive.Items.Add("hda" + i.ToString());
						for (int i = 1; i < 6; i++)
							comboDrive.Items.Add("hdb" + i.ToString());
						for (int i = 1; i < 6; i++)
							comboDrive.Items.Add("hdc" + i.ToString());
						for (int i = 1; i < 6; i++)
							comboDrive.Items.Add("hdd" + i.ToString());
					
						comboDrive.SelectedIndex = 0;

						// Unit index 0 stores the number without scaling, so the raw argument2
						// value shown above stays consistent.
						comboSizeMesure.SelectedIndex = 0;
					}
				}
				else
				{
					// Only set when editing; in the wizard it stays 0, and AddCheck is the path
					// that creates rules.
					_CheckId = checkId;
					if (_CheckType != "unixdiskspace")
					{
						if ( rule.MoveToRuleById(checkId) == true )
						{
							comboDrive.SelectedIndex = comboDrive.FindString(rule.GetCheckProperty("DriveLetter"));
						
							// SetCheckProperties always blanks the property of the unused mode, so
							// a non-empty DiskSpace means max-used mode.
							if (rule.GetCheckProperty("DiskSpace") != "")
							{
								rbMaxDiskSpace.Checked = true;
								edSize.Text = rule.GetCheckProperty("DiskSpace");
							}
							else
							{
								rbMinFreeSpace.Checked = true;
								edSize.Text = rule.GetCheckProperty("FreeSpace");
							}
							comboSizeMesure.SelectedItem = rule.GetCheckProperty("MeasureUnit");
						}
					}
					else
					{
						comboDrive.DropDownStyle = ComboBoxStyle.DropDown;
						comboDrive.Items.Clear();
						for (int i = 1; i < 6; i++)
							comboDrive.Items.Add("hda" + i.ToString());
						for (int i = 1; i < 6; i++)
							comboDrive.Items.Add("hdb" + i.ToString());
						for (int i = 1; i < 6; i++)
							comboDrive.Items.Add("hdc" + i.ToString());
						for (int i = 1; i < 6; i++)
							comboDrive.Items.Add("hdd" + i.ToString());

						// The result is not checked; the properties below are read from whatever
						// rule is current.
						rule.MoveToRuleById(checkId);
						// a device that is not in the list is added so it can be shown
						if (comboDrive.Items.Contains(rule.GetCheckProperty("argument1")) == false)
							comboDrive.Items.Add(rule.GetCheckProperty("argument1"));

						// Exact matching keeps a name such as "hda1" from selecting another entry
						// that starts the same way.
						comboDrive.SelectedIndex = comboDrive.FindStringExact(rule.GetCheckProperty("argument1"));
						
						// Only "used" selects max-used mode; any other value, including an empty
						// one, selects minimum free space.
						if (rule.GetCheckProperty("argument3") == "used")
							rbMaxDiskSpace.Checked = true;
						else
							rbMinFreeSpace.Checked = true;

						// argument2 holds bytes, and UnitsIndex records the unit chosen on save.
						// Integer division converts back, e.g. 3145728 with index 2 gives 3, while
						// 1500 with index 1 gives 1. Non-positive values, unparsable values and
						// values beyond int range fall back to 1 with unit 0.
						int value = 1;
						try
						{
							value = int.Parse(rule.GetCheckProperty("argument2"));
							if (value <= 0)
								throw new Exception();
							string dataUnit = rule.GetCheckProperty("UnitsIndex");
							switch (dataUnit)
							{
							case"0": //no convert
								edSize.Text = value.ToString();
								comboSizeMesure.SelectedIndex = 0;
								break;
							case"1":
								value = value/1024; //set value in correct measure unit
								edSize.Text = value.ToString();
								comboSizeMesure.SelectedIndex = 1;
								break;
							case"2":
								value = value/1048576; //set value in correct measure unit
								edSize.Text = value.ToString();
								comboSizeMesure.SelectedIndex = 2;
								break;
							// An unknown UnitsIndex, including an empty one, shows the byte value
							// as is.
							default:
								edSize.Text = value.ToString();
								comboSizeMesure.SelectedIndex = 0;
								break;
							};
						}
						catch (Exception)
						{
							edSize.Text = "1";
							comboSizeMesure.SelectedIndex = 0;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Logged and not rethrown; the caller is not told that loading failed.
				GFILog.LogEntry(GFILogType.ltError,"Exception: " + ex.Message);
			}
		}

		//===================================
		void ICheckPlugin.Dispose()
		{
		}

		//===================================
		void ICheckPlugin.Save()
		{
			try
			{
				// The filter type is set first so the id lookup below searches rules of this check
				// type.
				rule.FilterType = _CheckType;

				// If the id is not found, nothing is written and no error is raised. Write
				// failures are logged and rethrown.
				if ( rule.MoveToRuleById(_CheckId) == true )
					SetCheckProperties(ref rule);
			}
			catch (Exception ex)
			{
				GFILog.LogEntry(GFILogType.ltError,"Exception: " + ex.Message);
				throw;
			}
		}

		//===================================
		long[] ICheckPlugin.AddCheck(string[] computersList, long[] foldersId)
		{
			// foldersId must have at least as many entries as computersList. If adding fails part
			// way, the array is still returned and unfilled entries stay 0; a rule that could not
			// be configured is removed again and its entry is 0.
			long[] ruleIds = new long[computersList.Length];
			try
			{
				rule.FilterType = _CheckType;
				for (int i = 0; i < computersList.Length; i++)
				{
					// The name is built before AddRule because its duplicate search moves the
					// rules cursor; the Set calls below must act on the rule AddRule just created.
					string nextName = BuildCheckName(ref rule, computersList[i], foldersId[i]);
					ruleIds[i] = rule.AddRule();
					rule.SetRuleProperty("", "Name", nextName);
					rule.SetRuleAttribute("type", _CheckType);
					rule.SetRuleAttribute("parent", foldersId[i].ToString());
					// Script checks are tagged with the internal type "unixssh"; drive checks
					// reuse their own type name.
					if (_CheckType == "unixdiskspace")
						rule.SetRuleAttribute("internaltype", "unixssh");
					else
						rule.SetRuleAttribute("internaltype", _CheckType);
					try
					{
						SetCheckProperties(ref rule);
					}
					catch
					{
						// The half-configured rule is deleted. Rethrowing ends the loop, so later
						// computers are skipped and their ids stay 0.
						rule.DeleteCheck(ruleIds[i]);
						ruleIds[i] = 0;
						throw;
					}

				}
			}
			catch (Exception ex)
			{
				GFILog.LogEntry(GFILogType.ltError,"Exception: " + ex.Message);
			}
			// Also reached after a failure, because the outer catch only logs.
			return ruleIds;
		}

		//===================================
		private void SetCheckProperties(ref nsmcrmi.Rules rules)
		{
			// Writes the controls to the current rule of rules. The caller must have positioned
			// that rule already.
			try
			{
				if (_CheckType != "unixdiskspace")
				{
					// Stored without the colon, e.g. "C:" becomes "C". With no drive selected the
					// cast gives null and the call throws.
					rules.SetCheckProperty("DriveLetter", ((string)comboDrive.SelectedItem).Replace(":", ""));
			
					// The property of the unused mode is set to "" so that Initialize can tell the
					// two modes apart.
					if (rbMaxDiskSpace.Checked == false)
					{
						int val = int.Parse(edSize.Text.Trim());
						rules.SetCheckProperty("FreeSpace", val.ToString());
						rules.SetCheckProperty("DiskSpace", "");
					}
					else
					{
						int val = int.Parse(edSize.Text.Trim());
						rules.SetCheckProperty("DiskSpace", val.ToString());
						rules.SetCheckProperty("FreeSpace", "");
					}

					rules.SetCheckProperty("MeasureUnit", (string)comboSizeMesure.SelectedItem);
				}
				else
				{
					// Supplies HomeFolder, which makes the stored script path absolute:
					// HomeFolder\Scripts\name.
					nsmcrmi.GlobalConfig config = new nsmcrmi.GlobalConfig();

					if (_ScriptFile != null)
						rules.SetCheckProperty("scriptfile", config.HomeFolder + "\\Scripts\\" + _ScriptFile);

					// Text rather than SelectedItem, so device names typed by the user are saved
					// too.
					rules.SetCheckProperty("argument1", comboDrive.Text);
					rules.SetCheckProperty("description1", _Resource.GetString("IDS_DescrDisk"));

					// The size is stored in bytes, e.g. 5 with unit index 2 gives 5 × 1048576 =
					// 5242880. UnitsIndex is saved so Initialize can divide back. With no unit
					// selected, bytes stays 0 and no UnitsIndex is written. Convert.ToUInt32
					// throws on negative or too-large text, and the error is rethrown.
					ulong bytes = 0;

					switch (comboSizeMesure.SelectedIndex)
					{
					case 0:
						bytes = Convert.ToUInt32(edSize.Text);
						rule.SetCheckProperty("UnitsIndex", "0");
						break;
					case 1:
						bytes = Convert.ToUInt32(edSize.Text);
						bytes *= 1024;
						rule.SetCheckProperty("UnitsIndex", "1");
						break;
					case 2:
						bytes = Convert.ToUInt32(edSize.Text);
						bytes *= 1024 * 1024;
						rule.SetCheckProperty("UnitsIndex", "2");
						break;
					};
					rules.SetCheckProperty("argument2", bytes.ToString());
					rules.SetCheckProperty("description2", _Resource.GetString("IDS_DescrSize"));
					if (rbMaxDiskSpace.Checked == true)
						rules.SetCheckProperty("argument3", "used");
					else
						rules.SetCheckProperty("argument3", "free");
					rules.SetCheckProperty("description3", _Resource.GetString("IDS_Descrcriteria"));
					// Script checks are always saved with a timeout of 15.
					rules.SetCheckProperty("Timeout", "15");
				}
			}
			catch (Exception ex)
			{
				GFILog.LogEntry(GFILogType.ltError,"Exception: " + ex.Message);
				throw;
			}
		}

		//===================================
		void ICheckPlugin.Cancel()
		{
		}

		//===================================
		bool ICheckPlugin.ValidateData(bool Silent)
		{
			//===================================
			if (edSize.Text.Trim().Length == 0)
			{
				// Focus is set again after the message box so the caret is back in the size box
				// when the box closes.
				edSize.Focus();
				if(Silent==false)
				{
					MessageBox.Show(this,_Resource.GetString("IDS_INVALID_NUMBER"),_Resource.GetString("IDS_MsgBox_Title"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
					edSize.Focus();
				}
				return false;
			}
			// This test always passes at this point, because the empty case has already returned.
			if (edSize.Text.Trim().Length > 0)
			{
				// All three units apply the same rule, a positive int. With no unit selected, no
				// number check runs and the data counts as valid.
				switch (comboSizeMesure.SelectedIndex)
				{

				case 0:
					try
					{
						// int.Parse accepts leading and trailing spaces, so " 5" passes here.
						int size0 = int.Parse(edSize.Text);
						if(size0<=0)
							throw new Exception();
					}
					catch(Exception)
					{
						edSize.Focus();
						if(Silent==false)
						{
							MessageBox.Show(this,_Resource.GetString("IDS_INVALID_NUMBER"),_Resource.GetString("IDS_MsgBox_Title"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
							edSize.Focus();
						}
						return false;
					}
					break;

				case 1:
					try
					{
						int size1 = int.Parse(edSize.Text);
						if(size1 <= 0)
							throw new Exception();
					}
					catch(Exception)
					{
						edSize.Focus();
						if(Silent==false)
						{
							MessageBox.Show(this,_Resource.GetString("IDS_INVALID_NUMBER"),_Resource.GetString("IDS_MsgBox_Title"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
							edSize.Focus();
						}
						return false;
					}
					break;
				case 2:
					try
					{
						int size2 = int.Parse(edSize.Text);
						if(size2 <= 0)
							throw new Exception();
					}
					catch(Exception)
					{
						edSize.Focus();
						if(Silent==false)
						{
							MessageBox.Show(this,_Resource.GetString("IDS_INVALID_NUMBER"),_Resource.GetString("IDS_MsgBox_Title"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
							edSize.Focus();
						}
						return false;
					}
					break;
				}
			}

			return true;				
		}

		//===================================
		private void DialogChanged(object sender, System.EventArgs e)
		{
			// The null check covers the case where nothing is subscribed.
			if ( _OnChange != null )
				_OnChange();
		}

		//===================================
		public event OnChangeEvent OnChange
		{
			add
			{
				// Explicit accessors store handlers in _OnChange, the field DialogChanged invokes.
				_OnChange = (CommInterface.OnChangeEvent)Delegate.Combine(_OnChange, value);
			}

			remove
			{
				_OnChange = (CommInterface.OnChangeEvent)Delegate.Remove(_OnChange, value);
			}
		}

		//===================================
		private string BuildCheckName(ref nsmcrmi.Rules rules, string computerName, long folderID)
		{
			try
			{
				string oldCheckName = null;
				// If the check type is not found the template stays null. The Replace below then
				// throws, and the method logs the error and rethrows it.
				if (types.MoveCheckTypeByName(_CheckType) != 0)
					oldCheckName = types.GetCheckTypeProperty("RuleNameTemplate");
				
				// For example, computer "SRV1" with condition "C: max used 500 MB" fills in the
				// template's %check_target% and %condition% placeholders.
				oldCheckName = oldCheckName.Replace("%check_target%", computerName);
				oldCheckName = oldCheckName.Replace("%condition%",  BuildCondition());
				
				string newCheckName = oldCheckName;
				int i = 0;
				// Adds " (1)", " (2)" and so on until no rule with that name exists in the target
				// folder.
				while (rule.MoveToRuleByNameInFolder(newCheckName, folderID) != 0)
					newCheckName = oldCheckName + " (" + ++i + ")";
				return newCheckName;
			}
			catch (Exception ex)
			{
				GFILog.LogEntry(GFILogType.ltError,"Exception: " + ex.Message);
				throw;
			}
		}

        //===================================
        private string BuildCondition()
        {
            // Throws on non-numeric text, and BuildCheckName logs and rethrows that error. Only
            // the max-used form prints the parsed value; min-free keeps the trimmed text, e.g.
            // "0500" stays "0500".
            int val = int.Parse(edSize.Text.Trim());
            if (rbMaxDiskSpace.Checked == true)
                return comboDrive.Text + " max used " + val + " " + comboSizeMesure.Text;
            else
                return comboDrive.Text + " min free " + edSize.Text.Trim() + " " + comboSizeMesure.Text;
        }

        //===================================
        private void linkSample_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Asks for confirmation before sample values overwrite what the user entered.
                DialogResult result = MessageBox.Show(this, _Resource.GetString("IDS_ConfirmLoadSample"), _Resource.GetString("IDS_MsgBox_Title"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    if (_CheckType != "unixdiskspace")
                    {
                        // The sample logic mirrors the wizard path, but here an empty DiskSpace
                        // sample selects minimum free space.
                        if (types.MoveCheckTypeByName("diskspace") != 0)
                        {
                            comboDrive.SelectedIndex = comboDrive.FindString(types.GetSampleProperty("DriveLetter"));

                            if (types.GetSampleProperty("DiskSpace") != "")
                            {
                                rbMaxDiskSpace.Checked = true;
                                try
                                {
                                    edSize.Text = int.Parse(types.GetSampleProperty("DiskSpace")).ToString();
                                }
                                catch (Exception)
                                {
                                    edSize.Text = "1024";
                                }
                            }
                            else
                            {
                                rbMinFreeSpace.Checked = true;
                                try
                                {
                                    edSize.Text = int.Parse(types.GetSampleProperty("FreeSpace")).ToString();
                                }
                                catch (Exception)
                                {
                                    edSize.Text = "1024";
                                }
                            }
                            comboSizeMesure.SelectedItem = types.GetSampleProperty("MeasureUnit");
                        }
                        else
                        {
                            // set default parameters
                            comboDrive.SelectedIndex = 2; // C:
                            comboSizeMesure.SelectedIndex = 1; // MB
                        }
                    }
                    else
                    {
                        if (types.MoveCheckTypeByName(_CheckType) != 0)
                        {
                            // For script checks the sample device is matched by prefix, and the
                            // number is shown with unit index 0, with no conversion to larger
                            // units.
                            comboDrive.SelectedIndex = comboDrive.FindString(types.GetSampleProperty("argument1"));
                            if (types.GetSampleProperty("argument3") == "free")
                            {
                                rbMinFreeSpace.Checked = true;
                                rbMaxDiskSpace.Checked = false;
                            }
                            else
                            {
                                rbMinFreeSpace.Checked = false;
                                rbMaxDiskSpace.Checked = true;
                            }
                            try
                            {
                                edSize.Text = int.Parse(types.GetSampleProperty("argument2")).ToString();
                            }
                            catch (Exception)
                            {
                                edSize.Text = "1024";
                            }
                            comboSizeMesure.SelectedIndex = 0;
                        }
                        else
                        {
                            // set default parameters
                            comboDrive.SelectedIndex = 2; // C:
                            comboSizeMesure.SelectedIndex = 1; // MB
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged only, so the controls may be left partly updated.
                GFILog.LogEntry(GFILogType.ltError, "Exception: " + ex.Message);
            }
        }

        private void DiskSpaceControl_Load(object sender, System.EventArgs e)
        {
        }
    }
}
