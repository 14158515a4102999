/*
 * Provides a Windows Forms plugin page that creates and edits a directory-size check in two
 * variants, chosen by the check type. "unixdirsize" stores its settings as argument1/argument2
 * with an SSH-based internal type, and every other type stores VBParameter1/VBParameter2 for a
 * VBScript function. The host calls Initialize first: in the new-check wizard it fills the fields
 * from the check type's initial values, and otherwise it loads them from the stored rule. Save and
 * AddCheck write the directory and a byte threshold back through SetCheckProperties, which, like
 * BuildCheckName, parses the size with Convert.ToUInt32 and throws on text that ValidateData
 * rejects. The size is entered in bytes, KB or MB, stored in bytes together with a UnitsIndex, and
 * divided back to the chosen unit on load; edits to any field raise OnChange.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace wzdirsize
{
	public class DirSizeControl : System.Windows.Forms.UserControl, CommInterface.ICheckPlugin
	{ 
		/// <summary>
		/// Id of the rule being edited; only the non-wizard path of Initialize sets it, and Save
		/// looks the rule up by it.
		/// </summary>
		private long					_CheckId;
		/// <summary>
		/// Check type passed to Initialize; "unixdirsize" selects the argument-based properties and
		/// layout, and any other value selects the VBScript ones.
		/// </summary>
		private string					_CheckType;
		private nsmcrmi.ResStrings		_Resource;		
		private CommInterface.CheckEnvironment _Environment;

		/// <summary>
		/// Read from the check type's init data only for "unixdirsize" in the wizard; while it
		/// stays null, SetCheckProperties leaves the rule's scriptfile property untouched.
		/// </summary>
		private string					_ScriptFile=null;
		/// <summary>
		/// Cursor-style rule store supplied by the host; methods move it to a rule before reading
		/// or writing, so its current position is state shared between calls.
		/// </summary>
		private nsmcrmi.Rules			rule=null;
		/// <summary>
		/// Check type catalogue, also cursor-based: every lookup here first calls
		/// MoveCheckTypeByName and treats a zero result as not found.
		/// </summary>
		private nsmcrmi.CheckTypes		types=null;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblBox;
		private System.Windows.Forms.Label lblUp;
		private System.Windows.Forms.PictureBox imgInfo;
		private System.Windows.Forms.Label lblClick;
		private System.Windows.Forms.LinkLabel lblHere;
		private System.Windows.Forms.Label lblSample;
		private System.Windows.Forms.TextBoxV txDir;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.Label lblSize;
		private System.Windows.Forms.TextBoxV txSize;
		private System.Windows.Forms.ComboBox cbUnits;
		private System.Windows.Forms.FolderBrowserDialog dirBrowser;
		private System.Windows.Forms.Label lbUseThisFunction;
		private System.Windows.Forms.Label lbCheckTargetTag;


		public DirSizeControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child components are released only on an explicit Dispose, not from the finalizer;
			// base.Dispose runs in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DirSizeControl));
			this.lblUp = new System.Windows.Forms.Label();
			this.txDir = new System.Windows.Forms.TextBoxV();
			this.lblBox = new System.Windows.Forms.Label();
			this.imgInfo = new System.Windows.Forms.PictureBox();
			this.lblClick = new System.Windows.Forms.Label();
			this.lblHere = new System.Windows.Forms.LinkLabel();
			this.lblSample = new System.Windows.Forms.Label();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.lblSize = new System.Windows.Forms.Label();
			this.txSize = new System.Windows.Forms.TextBoxV();
			this.cbUnits = new System.Windows.Forms.ComboBox();
			this.dirBrowser = new System.Windows.Forms.FolderBrowserDialog();
			this.lbUseThisFunction = new System.Windows.Forms.Label();
			this.lbCheckTargetTag = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblUp
			// 
			this.lblUp.AccessibleDescription = resources.GetString("lblUp.AccessibleDescription");
			this.lblUp.AccessibleName = resources.GetString("lblUp.AccessibleName");
			this.lblUp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblUp.Anchor")));
			this.lblUp.AutoSize = ((bool)(resources.GetObject("lblUp.AutoSize")));
			this.lblUp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblUp.Dock")));
			this.lblUp.Enabled = ((bool)(resources.GetObject("lblUp.Enabled")));
			this.lblUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblUp.Font = ((System.Drawing.Font)(resources.GetObject("lblUp.Font")));
			this.lblUp.Image = ((System.Drawing.Image)(resources.GetObject("lblUp.Image")));
			this.lblUp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblUp.ImageAlign")));
			this.lblUp.ImageIndex = ((int)(resources.GetObject("lblUp.ImageIndex")));
			this.lblUp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblUp.ImeMode")));
			this.lblUp.Location = ((System.Drawing.Point)(resources.GetObject("lblUp.Location")));
			this.lblUp.Name = "lblUp";
			this.lblUp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblUp.RightToLeft")));
			this.lblUp.Size = ((System.Drawing.Size)(resources.GetObject("lblUp.Size")));
			this.lblUp.TabIndex = ((int)(resources.GetObject("lblUp.TabIndex")));
			this.lblUp.Text = resources.GetString("lblUp.Text");
			this.lblUp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblUp.TextAlign")));
			this.lblUp.Visible = ((bool)(resources.GetObject("lblUp.Visible")));
			// 
			// txDir
			// 
			this.txDir.AccessibleDescription = resources.GetString("txDir.AccessibleDescription");
			this.txDir.AccessibleName = resources.GetString("txDir.AccessibleName");
			this.txDir.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txDir.Anchor")));
			this.txDir.AutoSize = ((bool)(resources.GetObject("txDir.AutoSize")));
			this.txDir.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txDir.BackgroundImage")));
			this.txDir.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txDir.Dock")));
			this.txDir.Enabled = ((bool)(resources.GetObject("txDir.Enabled")));
			this.txDir.Font = ((System.Drawing.Font)(resources.GetObject("txDir.Font")));
			this.txDir.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txDir.ImeMode")));
			this.txDir.InvalidChars = "";
			this.txDir.Location = ((System.Drawing.Point)(resources.GetObject("txDir.Location")));
			this.txDir.MaxLength = ((int)(resources.GetObject("txDir.MaxLength")));
			this.txDir.Multiline = ((bool)(resources.GetObject("txDir.Multiline")));
			this.txDir.Name = "txDir";
			this.txDir.PasswordChar = ((char)(resources.GetObject("txDir.PasswordChar")));
			this.txDir.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txDir.RightToLeft")));
			this.txDir.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txDir.ScrollBars")));
			this.txDir.Size = ((System.Drawing.Size)(resources.GetObject("txDir.Size")));
			this.txDir.TabIndex = ((int)(resources.GetObject("txDir.TabIndex")));
			this.txDir.Text = resources.GetString("txDir.Text");
			this.txDir.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txDir.TextAlign")));
			this.txDir.ValidationType = System.Windows.Forms.ValidationType.AllPrintableCharacters;
			this.txDir.Visible = ((bool)(resources.GetObject("txDir.Visible")));
			this.txDir.WordWrap = ((bool)(resources.GetObject("txDir.WordWrap")));
			this.txDir.TextChanged += new System.EventHandler(this.txDir_TextChanged);
			// 
			// lblBox
			// 
			this.lblBox.AccessibleDescription = resources.GetString("lblBox.AccessibleDescription");
			this.lblBox.AccessibleName = resources.GetString("lblBox.AccessibleName");
			this.lblBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblBox.Anchor")));
			this.lblBox.AutoSize = ((bool)(resources.GetObject("lblBox.AutoSize")));
			this.lblBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblBox.Dock")));
			this.lblBox.Enabled = ((bool)(resources.GetObject("lblBox.Enabled")));
			this.lblBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblBox.Font = ((System.Drawing.Font)(resources.GetObject("lblBox.Font")));
			this.lblBox.Image = ((System.Drawing.Image)(resources.GetObject("lblBox.Image")));
			this.lblBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBox.ImageAlign")));
			this.lblBox.ImageIndex = ((int)(resources.GetObject("lblBox.ImageIndex")));
			this.lblBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblBox.ImeMode")));
			this.lblBox.Location = ((System.Drawing.Point)(resources.GetObject("lblBox.Location")));
			this.lblBox.Name = "lblBox";
			this.lblBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblBox.RightToLeft")));
			this.lblBox.Size = ((System.Drawing.Size)(resources.GetObject("lblBox.Size")));
			this.lblBox.TabIndex = ((int)(resources.GetObject("lblBox.TabIndex")));
			this.lblBox.Text = resources.GetString("lblBox.Text");
			this.lblBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBox.TextAlign")));
			this.lblBox.Visible = ((bool)(resources.GetObject("lblBox.Visible")));
			// 
			// imgInfo
			// 
			this.imgInfo.AccessibleDescription = resources.GetString("imgInfo.AccessibleDescription");
			this.imgInfo.AccessibleName = resources.GetString("imgInfo.AccessibleName");
			this.imgInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("imgInfo.Anchor")));
			this.imgInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imgInfo.BackgroundImage")));
			this.imgInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("imgInfo.Dock")));
			this.imgInfo.Enabled = ((bool)(resources.GetObject("imgInfo.Enabled")));
			this.imgInfo.Font = ((System.Drawing.Font)(resources.GetObject("imgInfo.Font")));
			this.imgInfo.Image = ((System.Drawing.Image)(resources.GetObject("imgInfo.Image")));
			this.imgInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("imgInfo.ImeMode")));
			this.imgInfo.Location = ((System.Drawing.Point)(resources.GetObject("imgInfo.Location")));
			this.imgInfo.Name = "imgInfo";
			this.imgInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("imgInfo.RightToLeft")));
			this.imgInfo.Size = ((System.Drawing.Size)(resources.GetObject("imgInfo.Size")));
			this.imgInfo.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("imgInfo.SizeMode")));
			this.imgInfo.TabIndex = ((int)(resources.GetObject("imgInfo.TabIndex")));
			this.imgInfo.TabStop = false;
			this.imgInfo.Text = resources.GetString("imgInfo.Text");
			this.imgInfo.Visible = ((bool)(resources.GetObject("imgInfo.Visible")));
			// 
			// lblClick
			// 
			this.lblClick.AccessibleDescription = resources.GetString("lblClick.AccessibleDescription");
			this.lblClick.AccessibleName = resources.GetString("lblClick.AccessibleName");
			this.lblClick.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblClick.Anchor")));
			this.lblClick.AutoSize = ((bool)(resources.GetObject("lblClick.AutoSize")));
			this.lblClick.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblClick.Dock")));
			this.lblClick.Enabled = ((bool)(resources.GetObject("lblClick.Enabled")));
			this.lblClick.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblClick.Font = ((System.Drawing.Font)(resources.GetObject("lblClick.Font")));
			this.lblClick.Image = ((System.Drawing.Image)(resources.GetObject("lblClick.Image")));
			this.lblClick.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblClick.ImageAlign")));
			this.lblClick.ImageIndex = ((int)(resources.GetObject("lblClick.ImageIndex")));
			this.lblClick.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblClick.ImeMode")));
			this.lblClick.Location = ((System.Drawing.Point)(resources.GetObject("lblClick.Location")));
			this.lblClick.Name = "lblClick";
			this.lblClick.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblClick.RightToLeft")));
			this.lblClick.Size = ((System.Drawing.Size)(resources.GetObject("lblClick.Size")));
			this.lblClick.TabIndex = ((int)(resources.GetObject("lblClick.TabIndex")));
			this.lblClick.Text = resources.GetString("lblClick.Text");
			this.lblClick.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblClick.TextAlign")));
			this.lblClick.Visible = ((bool)(resources.GetObject("lblClick.Visible")));
			// 
			// lblHere
			// 
			this.lblHere.AccessibleDescription = resources.GetString("lblHere.AccessibleDescription");
			this.lblHere.AccessibleName = resources.GetString("lblHere.AccessibleName");
			this.lblHere.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblHere.Anchor")));
			this.lblHere.AutoSize = ((bool)(resources.GetObject("lblHere.AutoSize")));
			this.lblHere.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblHere.Dock")));
			this.lblHere.Enabled = ((bool)(resources.GetObject("lblHere.Enabled")));
			this.lblHere.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblHere.Font = ((System.Drawing.Font)(resources.GetObject("lblHere.Font")));
			this.lblHere.Image = ((System.Drawing.Image)(resources.GetObject("lblHere.Image")));
			this.lblHere.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHere.ImageAlign")));
			this.lblHere.ImageIndex = ((int)(resources.GetObject("lblHere.ImageIndex")));
			this.lblHere.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblHere.ImeMode")));
			this.lblHere.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("lblHere.LinkArea")));
			this.lblHere.Location = ((System.Drawing.Point)(resources.GetObject("lblHere.Location")));
			this.lblHere.Name = "lblHere";
			this.lblHere.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblHere.RightToLeft")));
			this.lblHere.Size = ((System.Drawing.Size)(resources.GetObject("lblHere.Size")));
			this.lblHere.TabIndex = ((int)(resources.GetObject("lblHere.TabIndex")));
			this.lblHere.TabStop = true;
			this.lblHere.Text = resources.GetString("lblHere.Text");
			this.lblHere.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHere.TextAlign")));
			this.lblHere.Visible = ((bool)(resources.GetObject("lblHere.Visible")));
			this.lblHere.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblHere_LinkClicked);
			// 
			// lblSample
			// 
			this.lblSample.AccessibleDescription = resources.GetString("lblSample.AccessibleDescription");
			this.lblSample.AccessibleName = resources.GetString("lblSample.AccessibleName");
			this.lblSample.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSample.Anchor")));
			this.lblSample.AutoSize = ((bool)(resources.GetObject("lblSample.AutoSize")));
			this.lblSample.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSample.Dock")));
			this.lblSample.Enabled = ((bool)(resources.GetObject("lblSample.Enabled")));
			this.lblSample.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblSample.Font = ((System.Drawing.Font)(resources.GetObject("lblSample.Font")));
			this.lblSample.Image = ((System.Drawing.Image)(resources.GetObject("lblSample.Image")));
			this.lblSample.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSample.ImageAlign")));
			this.lblSample.ImageIndex = ((int)(resources.GetObject("lblSample.ImageIndex")));
			this.lblSample.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSample.ImeMode")));
			this.lblSample.Location = ((System.Drawing.Point)(resources.GetObject("lblSample.Location")));
			this.lblSample.Name = "lblSample";
			this.lblSample.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSample.RightToLeft")));
			this.lblSample.Size = ((System.Drawing.Size)(resources.GetObject("lblSample.Size")));
			this.lblSample.TabIndex = ((int)(resources.GetObject("lblSample.TabIndex")));
			this.lblSample.Text = resources.GetString("lblSample.Text");
			this.lblSample.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSample.TextAlign")));
			this.lblSample.Visible = ((bool)(resources.GetObject("lblSample.Visible")));
			// 
			// btnBrowse
			// 
			this.btnBrowse.AccessibleDescription = resources.GetString("btnBrowse.AccessibleDescription");
			this.btnBrowse.AccessibleName = resources.GetString("btnBrowse.AccessibleName");
			this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnBrowse.Anchor")));
			this.btnBrowse.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnBrowse.BackgroundImage")));
			this.btnBrowse.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnBrowse.Dock")));
			this.btnBrowse.Enabled = ((bool)(resources.GetObject("btnBrowse.Enabled")));
			this.btnBrowse.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnBrowse.FlatStyle")));
			this.btnBrowse.Font = ((System.Drawing.Font)(resources.GetObject("btnBrowse.Font")));
			this.btnBrowse.Image = ((System.Drawing.Image)(resources.GetObject("btnBrowse.Image")));
			this.btnBrowse.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnBrowse.ImageAlign")));
			this.btnBrowse.ImageIndex = ((int)(resources.GetObject("btnBrowse.ImageIndex")));
			this.btnBrowse.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnBrowse.ImeMode")));
			this.btnBrowse.Location = ((System.Drawing.Point)(resources.GetObject("btnBrowse.Location")));
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnBrowse.RightToLeft")));
			this.btnBrowse.Size = ((System.Drawing.Size)(resources.GetObject("btnBrowse.Size")));
			this.btnBrowse.TabIndex = ((int)(resources.GetObject("btnBrowse.TabIndex")));
			this.btnBrowse.Text = resources.GetString("btnBrowse.Text");
			this.btnBrowse.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnBrowse.TextAlign")));
			this.btnBrowse.Visible = ((bool)(resources.GetObject("btnBrowse.Visible")));
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// lblSize
			// 
			this.lblSize.AccessibleDescription = resources.GetString("lblSize.AccessibleDescription");
			this.lblSize.AccessibleName = resources.GetString("lblSize.AccessibleName");
			this.lblSize.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSize.Anchor")));
			this.lblSize.AutoSize = ((bool)(resources.GetObject("lblSize.AutoSize")));
			this.lblSize.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSize.Dock")));
			this.lblSize.Enabled = ((bool)(resources.GetObject("lblSize.Enabled")));
			this.lblSize.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblSize.Font = ((System.Drawing.Font)(resources.GetObject("lblSize.Font")));
			this.lblSize.Image = ((System.Drawing.Image)(resources.GetObject("lblSize.Image")));
			this.lblSize.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSize.ImageAlign")));
			this.lblSize.ImageIndex = ((int)(resources.GetObject("lblSize.ImageIndex")));
			this.lblSize.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSize.ImeMode")));
			this.lblSize.Location = ((System.Drawing.Point)(resources.GetObject("lblSize.Location")));
			this.lblSize.Name = "lblSize";
			this.lblSize.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSize.RightToLeft")));
			this.lblSize.Size = ((System.Drawing.Size)(resources.GetObject("lblSize.Size")));
			this.lblSize.TabIndex = ((int)(resources.GetObject("lblSize.TabIndex")));
			this.lblSize.Text = resources.GetString("lblSize.Text");
			this.lblSize.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSize.TextAlign")));
			this.lblSize.Visible = ((bool)(resources.GetObject("lblSize.Visible")));
			// 
			// txSize
			// 
			this.txSize.AccessibleDescription = resources.GetString("txSize.AccessibleDescription");
			this.txSize.AccessibleName = resources.GetString("txSize.AccessibleName");
			this.txSize.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txSize.Anchor")));
			this.txSize.AutoSize = ((bool)(resources.GetObject("txSize.AutoSize")));
			this.txSize.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txSize.BackgroundImage")));
			this.txSize.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txSize.Dock")));
			this.txSize.Enabled = ((bool)(resources.GetObject("txSize.Enabled")));
			this.txSize.Font = ((System.Drawing.Font)(resources.GetObject("txSize.Font")));
			this.txSize.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txSize.ImeMode")));
			this.txSize.InvalidChars = "";
			this.txSize.Location = ((System.Drawing.Point)(resources.GetObject("txSize.Location")));
			this.txSize.MaxLength = ((int)(resources.GetObject("txSize.MaxLength")));
			this.txSize.Multiline = ((bool)(resources.GetObject("txSize.Multiline")));
			this.txSize.Name = "txSize";
			this.txSize.PasswordChar = ((char)(resources.GetObject("txSize.PasswordChar")));
			this.txSize.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txSize.RightToLeft")));
			this.txSize.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txSize.ScrollBars")));
			this.txSize.Size = ((System.Drawing.Size)(resources.GetObject("txSize.Size")));
			this.txSize.TabIndex = ((int)(resources.GetObject("txSize.TabIndex")));
			this.txSize.Text = resources.GetString("txSize.Text");
			this.txSize.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txSize.TextAlign")));
			this.txSize.ValidationType = System.Windows.Forms.ValidationType.NumbersOnly;
			this.txSize.Visible = ((bool)(resources.GetObject("txSize.Visible")));
			this.txSize.WordWrap = ((bool)(resources.GetObject("txSize.WordWrap")));
			this.txSize.TextChanged += new System.EventHandler(this.txSize_TextChanged);
			// 
			// cbUnits
			// 
			this.cbUnits.AccessibleDescription = resources.GetString("cbUnits.AccessibleDescription");
			this.cbUnits.AccessibleName = resources.GetString("cbUnits.AccessibleName");
			this.cbUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbUnits.Anchor")));
			this.cbUnits.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbUnits.BackgroundImage")));
			this.cbUnits.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbUnits.Dock")));
			this.cbUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbUnits.Enabled = ((bool)(resources.GetObject("cbUnits.Enabled")));
			this.cbUnits.Font = ((System.Drawing.Font)(resources.GetObject("cbUnits.Font")));
			this.cbUnits.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbUnits.ImeMode")));
			this.cbUnits.IntegralHeight = ((bool)(resources.GetObject("cbUnits.IntegralHeight")));
			this.cbUnits.ItemHeight = ((int)(resources.GetObject("cbUnits.ItemHeight")));
			this.cbUnits.Items.AddRange(new object[] {
														 resources.GetString("cbUnits.Items"),
														 resources.GetString("cbUnits.Items1"),
														 resources.GetString("cbUnits.Items2")});
			this.cbUnits.Location = ((System.Drawing.Point)(resources.GetObject("cbUnits.Location")));
			this.cbUnits.MaxDropDownItems = ((int)(resources.GetObject("cbUnits.MaxDropDownItems")));
			this.cbUnits.MaxLength = ((int)(resources.GetObject("cbUnits.MaxLength")));
			this.cbUnits.Name = "cbUnits";
			this.cbUnits.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbUnits.RightToLeft")));
			this.cbUnits.Size = ((System.Drawing.Size)(resources.GetObject("cbUnits.Size")));
			this.cbUnits.TabIndex = ((int)(resources.GetObject("cbUnits.TabIndex")));
			this.cbUnits.Text = resources.GetString("cbUnits.Text");
			this.cbUnits.Visible = ((bool)(resources.GetObject("cbUnits.Visible")));
			this.cbUnits.SelectedIndexChanged += new System.EventHandler(this.cbUnits_SelectedIndexChanged);
			// 
			// dirBrowser
			// 
			this.dirBrowser.Description = resources.GetString("dirBrowser.Description");
			this.dirBrowser.SelectedPath = resources.GetString("dirBrowser.SelectedPath");
			// 
			// lbUseThisFunction
			// 
			this.lbUseThisFunction.AccessibleDescription = resources.GetString("lbUseThisFunction.AccessibleDescription");
			this.lbUseThisFunction.AccessibleName = resources.GetString("lbUseThisFunction.AccessibleName");
			this.lbUseThisFunction.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbUseThisFunction.Anchor")));
			this.lbUseThisFunction.AutoSize = ((bool)(resources.GetObject("lbUseThisFunction.AutoSize")));
			this.lbUseThisFunction.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbUseThisFunction.Dock")));
			this.lbUseThisFunction.Enabled = ((bool)(resources.GetObject("lbUseThisFunction.Enabled")));
			this.lbUseThisFunction.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbUseThisFunction.Font = ((System.Drawing.Font)(resources.GetObject("lbUseThisFunction.Font")));
			this.lbUseThisFunction.Image = ((System.Drawing.Image)(resources.GetObject("lbUseThisFunction.Image")));
			this.lbUseThisFunction.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbUseThisFunction.ImageAlign")));
			this.lbUseThisFunction.ImageIndex = ((int)(resources.GetObject("lbUseThisFunction.ImageIndex")));
			this.lbUseThisFunction.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbUseThisFunction.ImeMode")));
			this.lbUseThisFunction.Location = ((System.Drawing.Point)(resources.GetObject("lbUseThisFunction.Location")));
			this.lbUseThisFunction.Name = "lbUseThisFunction";
			this.lbUseThisFunction.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbUseThisFunction.RightToLeft")));
			this.lbUseThisFunction.Size = ((System.Drawing.Size)(resources.GetObject("lbUseThisFunction.Size")));
			this.lbUseThisFunction.TabIndex = ((int)(resources.GetObject("lbUseThisFunction.TabIndex")));
			this.lbUseThisFunction.Text = resources.GetString("lbUseThisFunction.Text");
			this.lbUseThisFunction.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbUseThisFunction.TextAlign")));
			this.lbUseThisFunction.Visible = ((bool)(resources.GetObject("lbUseThisFunction.Visible")));
			// 
			// lbCheckTargetTag
			// 
			this.lbCheckTargetTag.AccessibleDescription = resources.GetString("lbCheckTargetTag.AccessibleDescription");
			this.lbCheckTargetTag.AccessibleName = resources.GetString("lbCheckTargetTag.AccessibleName");
			this.lbCheckTargetTag.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbCheckTargetTag.Anchor")));
			this.lbCheckTargetTag.AutoSize = ((bool)(resources.GetObject("lbCheckTargetTag.AutoSize")));
			this.lbCheckTargetTag.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbCheckTargetTag.Dock")));
			this.lbCheckTargetTag.Enabled = ((bool)(resources.GetObject("lbCheckTargetTag.Enabled")));
			this.lbCheckTargetTag.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbCheckTargetTag.Font = ((System.Drawing.Font)(resources.GetObject("lbCheckTargetTag.Font")));
			this.lbCheckTargetTag.Image = ((System.Drawing.Image)(resources.GetObject("lbCheckTargetTag.Image")));
			this.lbCheckTargetTag.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbCheckTargetTag.ImageAlign")));
			this.lbCheckTargetTag.ImageIndex = ((int)(resources.GetObject("lbCheckTargetTag.ImageIndex")));
			this.lbCheckTargetTag.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbCheckTargetTag.ImeMode")));
			this.lbCheckTargetTag.Location = ((System.Drawing.Point)(resources.GetObject("lbCheckTargetTag.Location")));
			this.lbCheckTargetTag.Name = "lbCheckTargetTag";
			this.lbCheckTargetTag.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbCheckTargetTag.RightToLeft")));
			this.lbCheckTargetTag.Size = ((System.Drawing.Size)(resources.GetObject("lbCheckTargetTag.Size")));
			this.lbCheckTargetTag.TabIndex = ((int)(resources.GetObject("lbCheckTargetTag.TabIndex")));
			this.lbCheckTargetTag.Text = resources.GetString("lbCheckTargetTag.Text");
			this.lbCheckTargetTag.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbCheckTargetTag.TextAlign")));
			this.lbCheckTargetTag.Visible = ((bool)(resources.GetObject("lbCheckTargetTag.Visible")));
			// 
			// DirSizeControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.lbCheckTargetTag);
			this.Controls.Add(this.lbUseThisFunction);
			this.Controls.Add(this.cbUnits);
			this.Controls.Add(this.txSize);
			this.Controls.Add(this.lblSize);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.lblSample);
			this.Controls.Add(this.lblHere);
			this.Controls.Add(this.lblClick);
			this.Controls.Add(this.imgInfo);
			this.Controls.Add(this.lblBox);
			this.Controls.Add(this.txDir);
			this.Controls.Add(this.lblUp);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "DirSizeControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.DirSizeControl_Load);
			this.ResumeLayout(false);

		}
		#endregion


		#region ICheckPlugin Members

		/// <summary>
		/// The host embeds the control itself as the plugin page.
		/// </summary>
		UserControl CommInterface.ICheckPlugin.PluginControl
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// The order matters: types and rule must be cast and _Resource created before
		/// LoadInitialData or LoadRuleData use them. The casts throw if the host passes objects of
		/// other types.
		/// </summary>
		void CommInterface.ICheckPlugin.Initialize(CommInterface.CheckEnvironment environment, string checkType, long checkId, object crmiRules, object crmiCheckTypes)
		{
			_CheckType = checkType;
			_Environment = environment;

			types = (nsmcrmi.CheckTypes) crmiCheckTypes;
			rule  = (nsmcrmi.Rules) crmiRules;

			_Resource = new nsmcrmi.ResStrings();
			_Resource.SetModule("wzdirsize");
	
			if (_CheckType=="unixdirsize")
			{
				lbUseThisFunction.Text=_Resource.GetString("IDS_UsesSSH");
			}

			// The wizard path pre-fills from the check type and leaves _CheckId unset; the edit
			// path loads the rule identified by checkId.
			if (environment == CommInterface.CheckEnvironment.NewCheckWizzard)
			{
				LoadInitialData(_CheckType);
				if (_CheckType=="unixdirsize")
				{
					//Adjust Layout because some controls will be hidden
					btnBrowse.Visible=false;
					// With the browse button hidden, the directory box is widened to the full
					// width of lblBox.
					txDir.SetBounds(txDir.Location.X,txDir.Location.Y,lblBox.Size.Width,txDir.Size.Height);
					lbCheckTargetTag.Visible=false;
					// lblBox's top moves to 2 pixels above lbUseThisFunction and its height
					// shrinks by the hidden tag's height plus 4; imgInfo is then placed 4 pixels
					// below the new top.
					lblBox.SetBounds(lblBox.Location.X,lbUseThisFunction.Location.Y-2,lblBox.Size.Width,lblBox.Size.Height-lbCheckTargetTag.Size.Height-4);
					imgInfo.SetBounds(imgInfo.Location.X,lblBox.Location.Y+4,imgInfo.Size.Width,imgInfo.Size.Height);
				}
			}
			else
			{
				_CheckId	= checkId;
				//Adjust Layout because some controls will be hidden
				if (_CheckType=="unixdirsize")
				{
					btnBrowse.Visible=false;
					// The edit path only hides the button and widens the box; the tag label and
					// frame keep their designer layout.
					txDir.SetBounds(txDir.Location.X,txDir.Location.Y,lblBox.Size.Width,txDir.Size.Height);
				}
				LoadRuleData(checkId);
			}
		}

		void CommInterface.ICheckPlugin.Dispose()
		{
		}

		void CommInterface.ICheckPlugin.Save()
		{
			// If no rule with _CheckId is found, nothing is written and Save returns without
			// error; exceptions from SetCheckProperties reach the host.
			rule.FilterType=_CheckType;
			
			if (rule.MoveToRuleById(_CheckId))
			{
				SetCheckProperties(ref rule,"");
			}
		}

		/// <summary>
		/// Each computer gets its own rule in foldersId[i], so foldersId must be at least as long
		/// as computersList. If an exception stops the loop, the remaining entries in the returned
		/// array stay 0; a rule that could not be configured is removed again and its entry is 0.
		/// </summary>
		long[] CommInterface.ICheckPlugin.AddCheck(string[] computersList, long[] foldersId)
		{
			long[]	rulesIDs = new long[computersList.Length];

			try
			{
				rule.FilterType=_CheckType;
			
				for(int i=0;i<computersList.Length;i++)
				{
					// BuildCheckName moves the shared rule cursor while probing names, so it runs
					// before AddRule; the Set calls that follow write to the rule that AddRule
					// produced.
					string CheckName=BuildCheckName(computersList[i], rule, foldersId[i]);

					rulesIDs[i] = rule.AddRule();
					rule.SetRuleProperty("", "Name", CheckName);
					rule.SetRuleAttribute("parent", foldersId[i].ToString());

					// The internal type follows the same split as the property names: "unixssh"
					// for unixdirsize, "vbscript" for every other type.
					if (_CheckType=="unixdirsize")
					{
						rule.SetRuleAttribute("internaltype", "unixssh");
					} 
					else
					{
						rule.SetRuleAttribute("internaltype", "vbscript");
					}
					try
					{
						SetCheckProperties(ref rule, computersList[i]);
					}
					catch
					{
						rule.DeleteCheck(rulesIDs[i]);
						rulesIDs[i] = 0;
						throw;
					}
				}
			}
			catch(Exception ex)
			{
				// The host receives no exception from AddCheck; the failure appears only in the
				// log.
				GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Serious, "Exception: {0}", ex.Message);
			}
	
			return rulesIDs;
		}

		void CommInterface.ICheckPlugin.Cancel()
		{
		}

		/// <summary>
		/// Silent only suppresses focusing and message boxes, and the result is the same either
		/// way; checks stop at the first failure.
		/// </summary>
		bool CommInterface.ICheckPlugin.ValidateData(bool Silent)
		{
			//Validate input
			if (txDir.Text.Trim().Length <= 0)
			{
				if (!Silent)
				{
					txDir.Focus();
					MessageBox.Show(this, _Resource.GetString("IDS_MustSupplyDir"), _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				return false;
			}

			if (txSize.Text.Trim().Length <=0)
			{
				if (!Silent)
				{
					txSize.Focus();
					MessageBox.Show(this, _Resource.GetString("IDS_MustSupplySize"), _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				return false;
			}

			try
			{
				uint maxSize;
				
				// Convert.ToUInt32 throws for "abc" (format), "-5" or "4294967296" (overflow), and
				// each is caught below; because the value is unsigned, the <=0 test rejects only
				// "0".
				maxSize=Convert.ToUInt32(txSize.Text.Trim());

				if (maxSize<=0)
				{
					throw new Exception();
				}

			}
			catch
			{
				if (!Silent)
				{
					txSize.Focus();
					MessageBox.Show(this, _Resource.GetString("IDS_SizeValueInvalid"), _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				return false;
			}
			return true;
		}

		public event CommInterface.OnChangeEvent OnChange;
		#endregion


		private void LoadRuleData(long checkID)
		{
			if (_CheckType!= "unixdirsize")
			{
				if(rule.MoveToRuleById(checkID))
				{
					txDir.Text=rule.GetCheckProperty("VBParameter1");
					// A single leading or trailing quote causes every quote in the text to be
					// removed, which undoes the quotes SetCheckProperties adds around
					// VBParameter1.
					if (txDir.Text.StartsWith("\"") | txDir.Text.EndsWith("\""))
					{
						txDir.Text=txDir.Text.Replace("\"","");
					}

					long sz=1;

					try
					{
						// An unparsable, zero or negative stored size falls to the catch, which
						// shows "1" in bytes.
						sz=long.Parse(rule.GetCheckProperty("VBParameter2"));
					
						if (sz<=0)
						{
							throw new Exception();
						}

						string unit=rule.GetCheckProperty("UnitsIndex");
						switch (unit)
						{
							case "0":
								txSize.Text=sz.ToString();
								cbUnits.SelectedIndex=0;
								break;
							case "1":
								// Integer division truncates: 3145728 bytes with UnitsIndex "1"
								// shows 3072 KB, but 1536 shows 1, and with "2" anything under
								// 1048576 shows 0.
								sz=sz/1024;
								txSize.Text=sz.ToString();
								cbUnits.SelectedIndex=1;
								break;
							case "2":
								sz = sz/1048576;
								txSize.Text=sz.ToString();
								cbUnits.SelectedIndex=2;
								break;
							// A missing or unknown UnitsIndex shows the raw byte count with bytes
							// selected.
							default:
								txSize.Text=sz.ToString();
								cbUnits.SelectedIndex=0;
								break;
						}
					}
					catch(Exception)
					{
						txSize.Text="1";
						cbUnits.SelectedIndex=0;
					}
				}
			}//end if not unixdirsize
			else
			{
				if(rule.MoveToRuleById(checkID))
				{
					// The unix variant stores the directory without quotes, so no quotes are
					// stripped here.
					txDir.Text=rule.GetCheckProperty("argument1");
					long sz=1;

					try
					{
						sz=long.Parse(rule.GetCheckProperty("argument2"));
					
						if (sz<=0)
						{
							throw new Exception();
						}

						string unit=rule.GetCheckProperty("UnitsIndex");
						switch (unit)
						{
							case "0":
								txSize.Text=sz.ToString();
								cbUnits.SelectedIndex=0;
								break;
							case "1":
								sz=sz/1024;
								txSize.Text=sz.ToString();
								cbUnits.SelectedIndex=1;
								break;
							case "2":
								sz = sz/1048576;
								txSize.Text=sz.ToString();
								cbUnits.SelectedIndex=2;
								break;
							default:
								txSize.Text=sz.ToString();
								cbUnits.SelectedIndex=0;
								break;
						}
					}
					catch(Exception)
					{
						txSize.Text="1";
						cbUnits.SelectedIndex=0;
					}
				}
			}//end for unixdirsize
		}

		/// <summary>
		/// Runs only after the user confirms through lblHere. If the check type is not found, the
		/// fields stay unchanged; a non-numeric sample size becomes "1024", and the unit is reset
		/// to bytes.
		/// </summary>
		private void LoadSampleData(string checkType)
		{
			try
			{
				if (_CheckType!=	"unixdirsize")
				{
					if (types.MoveCheckTypeByName(checkType) != 0)
					{
						txDir.Text=types.GetSampleProperty("VBParameter1");

						try
						{
							txSize.Text=int.Parse(types.GetSampleProperty("VBParameter2")).ToString();
						}
						catch(Exception)
						{
							txSize.Text="1024";
						}

						cbUnits.SelectedIndex=0;
					}
				} //end - not unixdirsize
				else
				{
					if (types.MoveCheckTypeByName(checkType) != 0)
					{
						txDir.Text=types.GetSampleProperty("argument1");

						try
						{
							
							txSize.Text=int.Parse(types.GetSampleProperty("argument2")).ToString();
						}
						catch(Exception)
						{
							txSize.Text="1024";
						}

						cbUnits.SelectedIndex=0;
					}
				}
			}
			catch(Exception ex)
			{
				GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Serious, "Exception: {0}", ex.Message);
			}
		}

		/// <summary>
		/// Works like LoadSampleData but reads the init values, and for unixdirsize also records
		/// _ScriptFile. Exceptions are logged and not rethrown, so Initialize still completes.
		/// </summary>
		private void LoadInitialData(string checkType)
		{
			try
			{
				if (_CheckType!=	"unixdirsize")
				{
					if (types.MoveCheckTypeByName(checkType) != 0)
					{
						txDir.Text=types.GetInitProperty("VBParameter1");

						try
						{
							txSize.Text=int.Parse(types.GetInitProperty("VBParameter2")).ToString();
						}
						catch(Exception)
						{
							txSize.Text="1024";
						}

						cbUnits.SelectedIndex=0;
					}
				} //end - not unixdirsize
				else
				{
					if (types.MoveCheckTypeByName(checkType) != 0)
					{
						_ScriptFile = types.GetInitProperty("scriptfile");
						txDir.Text=types.GetInitProperty("argument1");
						try
						{
							
							txSize.Text=int.Parse(types.GetInitProperty("argument2")).ToString();
						}
						catch(Exception)
						{
							txSize.Text="1024";
						}

						cbUnits.SelectedIndex=0;
					}
				}
			}
			catch(Exception ex)
			{
				GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Serious, "Exception: {0}", ex.Message);
			}
		}

		/// <summary>
		/// The entered number is multiplied by the chosen unit. For example, 3 in the MB position
		/// gives 3 * 1024 * 1024 = 3145728 bytes. Because the arithmetic is done in ulong, the
		/// largest uint times 1048576 still fits. Any exception is logged and rethrown, and the
		/// properties written before it stay on the rule.
		/// </summary>
		private void SetCheckProperties(ref nsmcrmi.Rules rule, string strCompName)
		{
			try
			{
				// HomeFolder is the base for the script paths written below, joined with
				// "\Scripts\".
				nsmcrmi.GlobalConfig	glob=new nsmcrmi.GlobalConfig();

				if (_CheckType!="unixdirsize")
				{

					ulong sizeinbytes=0;

					rule.SetCheckProperty("VBScriptLocation", glob.HomeFolder + "\\Scripts\\Os.vbs");
					rule.SetCheckProperty("VBFunction", "GetDirectorySize");

					rule.SetCheckProperty("VBParameter1", "\"" + txDir.Text.Trim() + "\"");
					rule.SetCheckProperty("Description1", _Resource.GetString("IDS_DescrDir"));

					// If no unit is selected (SelectedIndex -1), no case matches, so sizeinbytes
					// stays 0 and no UnitsIndex is written.
					switch(cbUnits.SelectedIndex)
					{
						case 0:
							sizeinbytes = Convert.ToUInt32(txSize.Text.Trim());
							rule.SetCheckProperty("UnitsIndex", "0"); // Bytes
							break;
						case 1:
							sizeinbytes = Convert.ToUInt32(txSize.Text.Trim());
							sizeinbytes = sizeinbytes * 1024;
							rule.SetCheckProperty("UnitsIndex", "1"); // KB
							break;
						case 2:
							sizeinbytes = Convert.ToUInt32(txSize.Text.Trim());
							sizeinbytes = sizeinbytes * 1024 * 1024;
							rule.SetCheckProperty("UnitsIndex", "2"); // Mb
							break;
					}

					rule.SetCheckProperty("VBParameter2", Convert.ToString(sizeinbytes));
					rule.SetCheckProperty("Description2", _Resource.GetString("IDS_DescrSize"));
					// Parameter slots 3 to 5 and their descriptions are overwritten with empty
					// strings, replacing whatever the rule held there before.
					rule.SetCheckProperty("VBParameter3", "");
					rule.SetCheckProperty("Description3", "");
					rule.SetCheckProperty("VBParameter4", "");
					rule.SetCheckProperty("Description4", "");
					rule.SetCheckProperty("VBParameter5", "");
					rule.SetCheckProperty("Description5", "");
				} //end - not unixdirsize
				else
				{
					ulong sizeinbytes=0;
					
					// Set only when LoadInitialData recorded a script file.
					if (_ScriptFile!=null)
					{
						rule.SetCheckProperty("scriptfile",glob.HomeFolder+"\\Scripts\\"+_ScriptFile);
					}

					switch(cbUnits.SelectedIndex)
					{
						case 0:
							sizeinbytes = Convert.ToUInt32(txSize.Text.Trim());
							rule.SetCheckProperty("UnitsIndex", "0"); // Bytes
							break;
						case 1:
							sizeinbytes = Convert.ToUInt32(txSize.Text.Trim());
							sizeinbytes = sizeinbytes * 1024;
							rule.SetCheckProperty("UnitsIndex", "1"); // KB
							break;
						case 2:
							sizeinbytes = Convert.ToUInt32(txSize.Text.Trim());
							sizeinbytes = sizeinbytes * 1024 * 1024;
							rule.SetCheckProperty("UnitsIndex", "2"); // Mb
							break;
					}

					rule.SetCheckProperty("argument1", txDir.Text.Trim());
					rule.SetCheckProperty("description1", _Resource.GetString("IDS_DescrDir"));

					rule.SetCheckProperty("argument2", Convert.ToString(sizeinbytes));
					rule.SetCheckProperty("description2", _Resource.GetString("IDS_DescrSize"));
					// Every save of the unix variant sets Timeout to "15".
					rule.SetCheckProperty("Timeout","15"); // default for Linux check...
				}//end if for unixdirsize
			}
			catch(Exception ex)
			{
				GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Serious , "Exception: {0}", ex.Message);
				throw;
			}
		}

		/// <summary>
		/// The name template's placeholders are filled in. If the name already exists in the
		/// folder, " (1)", " (2)" and so on are appended until the name is free. For example, if
		/// "X" and "X (1)" exist, the result is "X (2)". Any exception is logged and rethrown.
		/// </summary>
		private string BuildCheckName(string computerName, nsmcrmi.Rules rules, long folderID)
		{
			string	CheckNameTemplate;
			string	CheckName;

			uint	nCompareSize;
			int		n;

			try
			{
				CheckNameTemplate=null;
		
				if (types.MoveCheckTypeByName(_CheckType) != 0)
				{
					CheckNameTemplate = types.GetCheckTypeProperty("RuleNameTemplate");
				}
				
				// If the check type is not found, the template stays null and Replace throws; the
				// exception is logged and rethrown below.
				CheckNameTemplate=CheckNameTemplate.Replace("%check_target%", computerName);
				nCompareSize=Convert.ToUInt32(txSize.Text.Trim());
				// For example, directory "/var/log" and size "500" give "/var/log < 500 " followed
				// by the unit text currently shown in the combo box.
				CheckNameTemplate=CheckNameTemplate.Replace("%condition%", txDir.Text.Trim()  + " < " + nCompareSize.ToString() + " " + cbUnits.Text.Trim());


				CheckName=CheckNameTemplate;
				n=0;

				// A nonzero result means the name is already taken in this folder.
				while (rules.MoveToRuleByNameInFolder(CheckName, folderID) != 0)
				{
					CheckName = CheckNameTemplate + " (" + (++n).ToString() + ")";
				}
			}
			catch(Exception ex)
			{
				GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Serious , "Exception: {0}", ex.Message);
				throw;
			}

			return CheckName;
		}

		/// <summary>
		/// Returns true only when the property is exactly "1"; a missing check type or an exception
		/// (logged) gives false.
		/// </summary>
		private bool UseTargetMachine()
		{
			bool ret=false;

			try
			{
				if (types.MoveCheckTypeByName(_CheckType) != 0)
				{
					if (types.GetCheckTypeProperty("UseTargetMachine") == "1")
					{
						ret=true;
					}
					else
					{
						ret=false;
					}
				}
			}
			catch(Exception ex)
			{
				GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Serious , ex.Message, new object[]{});			
			}
			return ret;
		}


		/// <summary>
		/// Notifies the host only when a handler is attached; sender and e are not used.
		/// </summary>
		private void DialogChanged(object sender, System.EventArgs e) 
		{
			if (OnChange != null)
				OnChange();
		}

		private void DirSizeControl_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Any exception from setting focus on load is swallowed.
				txDir.Focus();
			}
			catch(Exception)
			{
			}
		}

		private void lblHere_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			DialogResult	resDlg;

			// The sample values replace the current directory, size and unit only when the user
			// answers Yes.
			resDlg=MessageBox.Show(this, _Resource.GetString("IDS_ConfirmLoadSample"),
				_Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

			if (resDlg==DialogResult.Yes)
			{
				LoadSampleData(_CheckType);
			}
		}

		private void txDir_TextChanged(object sender, System.EventArgs e)
		{
			DialogChanged(this, null);
		}

		private void txSize_TextChanged(object sender, System.EventArgs e)
		{
			DialogChanged(this, null);
		}

		private void cbUnits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DialogChanged(this, null);
		}

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			// Only OK copies the path; setting Text raises TextChanged and so OnChange.
			if (dirBrowser.ShowDialog() == DialogResult.OK)
			{
				txDir.Text = dirBrowser.SelectedPath;
			}
		}
	}
}
