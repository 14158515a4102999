/*
 * Provides a Windows Forms control for configuring a check that tests whether a file exists, and
 * optionally whether it contains a given string, and it stores those settings through the nsmcrmi
 * Rules and CheckTypes objects. The host calls Initialize first, which stores those objects and
 * fills the controls from the type's defaults for a new check or from an existing check for
 * editing. AddCheck then creates one rule per computer, or Save rewrites the loaded rule, and both
 * write the settings through SetCheckProperties. The "unixfileexistance" type keeps the same
 * settings as numbered script arguments instead of named properties and uses a changed layout.
 * Edits to the path, the content checkbox or the string raise OnChange through DialogChanged, and
 * ValidateData checks the inputs before saving.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.ComponentModel;
using System.Windows.Forms;
using CommInterface;					//needed for ICheckPlugin
using System.Runtime.InteropServices;  //needed for DLL import
using GarreNo;						//needed for logging

/// <summary>tbFileExistance plugin</summary>
/// <remarks>This code is used for checking the existance of a given file</remarks>

namespace tbfileexistance
{
	/// <summary>
	/// The host reaches the visible control through PluginControl, which returns this same
	/// instance, so the control and the plugin state are one object.
	/// </summary>
	public class FileExistanceControl : System.Windows.Forms.UserControl, ICheckPlugin
	{
		/// <summary>
		/// Imported from User32 and called when a typed or pasted character in the match string is
		/// rejected.
		/// </summary>
		[DllImport("User32.dll")]
		public static extern void MessageBeep(int value);

		/// <summary>
		/// Compared with "unixfileexistance" in every loader and writer, and that one value
		/// switches storage to argument1..argument3 and changes the layout.
		/// </summary>
		private string _CheckType;				//used to know on what check to act
		/// <summary>
		/// Read by Save and LoadCheckData and set only on the editing path of Initialize, so in the
		/// wizard it keeps its default of 0.
		/// </summary>
		private long _CheckID;					//used to know the check-id we're updating
		private CheckEnvironment _Environment;  //environment in which the plugin will act
		private nsmcrmi.ResStrings _Resource = new nsmcrmi.ResStrings();
		/// <summary>
		/// Filled only by LoadInitialData for the unix type, so only checks created in the wizard
		/// get a scriptfile property written.
		/// </summary>
		private String _ScriptFile = null;

		//nsmcrmi controls
		private nsmcrmi.Rules			rule		= null;
		/// <summary>
		/// Both stay null until Initialize casts the host's objects into them, and the loaders,
		/// AddCheck, Save and BuildCheckName all dereference them, so Initialize must run first.
		/// </summary>
		private nsmcrmi.CheckTypes		types		= null;

		private System.Windows.Forms.TextBoxV edFilePath;
		private System.Windows.Forms.Button brnBrowse;
		private System.Windows.Forms.RichTextBox memStrToMatch;
		private System.Windows.Forms.PictureBox pictureInfo;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lbFileName;
		private System.Windows.Forms.Label lbRefference;
		private System.Windows.Forms.RadioButton rbFileNotExist;
		private System.Windows.Forms.RadioButton rbFileExist;
		private System.Windows.Forms.CheckBox ckCheckContent;
		private System.Windows.Forms.Label lbCheckTargetTag;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FileExistanceControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// The module is set right after the controls are built, before any IDS_ string is
			// looked up by validation, loading or saving.
			_Resource.SetModule("tbfileexistance");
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FileExistanceControl));
			this.lbFileName = new System.Windows.Forms.Label();
			this.edFilePath = new System.Windows.Forms.TextBoxV();
			this.brnBrowse = new System.Windows.Forms.Button();
			this.rbFileNotExist = new System.Windows.Forms.RadioButton();
			this.rbFileExist = new System.Windows.Forms.RadioButton();
			this.memStrToMatch = new System.Windows.Forms.RichTextBox();
			this.pictureInfo = new System.Windows.Forms.PictureBox();
			this.lbRefference = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.label3 = new System.Windows.Forms.Label();
			this.ckCheckContent = new System.Windows.Forms.CheckBox();
			this.lbCheckTargetTag = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lbFileName
			// 
			this.lbFileName.AccessibleDescription = resources.GetString("lbFileName.AccessibleDescription");
			this.lbFileName.AccessibleName = resources.GetString("lbFileName.AccessibleName");
			this.lbFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbFileName.Anchor")));
			this.lbFileName.AutoSize = ((bool)(resources.GetObject("lbFileName.AutoSize")));
			this.lbFileName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbFileName.Dock")));
			this.lbFileName.Enabled = ((bool)(resources.GetObject("lbFileName.Enabled")));
			this.lbFileName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbFileName.Font = ((System.Drawing.Font)(resources.GetObject("lbFileName.Font")));
			this.lbFileName.Image = ((System.Drawing.Image)(resources.GetObject("lbFileName.Image")));
			this.lbFileName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbFileName.ImageAlign")));
			this.lbFileName.ImageIndex = ((int)(resources.GetObject("lbFileName.ImageIndex")));
			this.lbFileName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbFileName.ImeMode")));
			this.lbFileName.Location = ((System.Drawing.Point)(resources.GetObject("lbFileName.Location")));
			this.lbFileName.Name = "lbFileName";
			this.lbFileName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbFileName.RightToLeft")));
			this.lbFileName.Size = ((System.Drawing.Size)(resources.GetObject("lbFileName.Size")));
			this.lbFileName.TabIndex = ((int)(resources.GetObject("lbFileName.TabIndex")));
			this.lbFileName.Text = resources.GetString("lbFileName.Text");
			this.lbFileName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbFileName.TextAlign")));
			this.lbFileName.Visible = ((bool)(resources.GetObject("lbFileName.Visible")));
			// 
			// edFilePath
			// 
			this.edFilePath.AccessibleDescription = resources.GetString("edFilePath.AccessibleDescription");
			this.edFilePath.AccessibleName = resources.GetString("edFilePath.AccessibleName");
			this.edFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("edFilePath.Anchor")));
			this.edFilePath.AutoSize = ((bool)(resources.GetObject("edFilePath.AutoSize")));
			this.edFilePath.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("edFilePath.BackgroundImage")));
			this.edFilePath.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("edFilePath.Dock")));
			this.edFilePath.Enabled = ((bool)(resources.GetObject("edFilePath.Enabled")));
			this.edFilePath.Font = ((System.Drawing.Font)(resources.GetObject("edFilePath.Font")));
			this.edFilePath.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("edFilePath.ImeMode")));
			this.edFilePath.InvalidChars = ((string)(resources.GetObject("edFilePath.InvalidChars")));
			this.edFilePath.Location = ((System.Drawing.Point)(resources.GetObject("edFilePath.Location")));
			this.edFilePath.MaxLength = ((int)(resources.GetObject("edFilePath.MaxLength")));
			this.edFilePath.Multiline = ((bool)(resources.GetObject("edFilePath.Multiline")));
			this.edFilePath.Name = "edFilePath";
			this.edFilePath.PasswordChar = ((char)(resources.GetObject("edFilePath.PasswordChar")));
			this.edFilePath.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("edFilePath.RightToLeft")));
			this.edFilePath.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("edFilePath.ScrollBars")));
			this.edFilePath.Size = ((System.Drawing.Size)(resources.GetObject("edFilePath.Size")));
			this.edFilePath.TabIndex = ((int)(resources.GetObject("edFilePath.TabIndex")));
			this.edFilePath.Text = resources.GetString("edFilePath.Text");
			this.edFilePath.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("edFilePath.TextAlign")));
			this.edFilePath.ValidationType = System.Windows.Forms.ValidationType.None;
			this.edFilePath.Visible = ((bool)(resources.GetObject("edFilePath.Visible")));
			this.edFilePath.WordWrap = ((bool)(resources.GetObject("edFilePath.WordWrap")));
			this.edFilePath.TextChanged += new System.EventHandler(this.DialogChanged);
			// 
			// brnBrowse
			// 
			this.brnBrowse.AccessibleDescription = resources.GetString("brnBrowse.AccessibleDescription");
			this.brnBrowse.AccessibleName = resources.GetString("brnBrowse.AccessibleName");
			this.brnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("brnBrowse.Anchor")));
			this.brnBrowse.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("brnBrowse.BackgroundImage")));
			this.brnBrowse.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("brnBrowse.Dock")));
			this.brnBrowse.Enabled = ((bool)(resources.GetObject("brnBrowse.Enabled")));
			this.brnBrowse.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("brnBrowse.FlatStyle")));
			this.brnBrowse.Font = ((System.Drawing.Font)(resources.GetObject("brnBrowse.Font")));
			this.brnBrowse.Image = ((System.Drawing.Image)(resources.GetObject("brnBrowse.Image")));
			this.brnBrowse.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("brnBrowse.ImageAlign")));
			this.brnBrowse.ImageIndex = ((int)(resources.GetObject("brnBrowse.ImageIndex")));
			this.brnBrowse.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("brnBrowse.ImeMode")));
			this.brnBrowse.Location = ((System.Drawing.Point)(resources.GetObject("brnBrowse.Location")));
			this.brnBrowse.Name = "brnBrowse";
			this.brnBrowse.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("brnBrowse.RightToLeft")));
			this.brnBrowse.Size = ((System.Drawing.Size)(resources.GetObject("brnBrowse.Size")));
			this.brnBrowse.TabIndex = ((int)(resources.GetObject("brnBrowse.TabIndex")));
			this.brnBrowse.Text = resources.GetString("brnBrowse.Text");
			this.brnBrowse.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("brnBrowse.TextAlign")));
			this.brnBrowse.Visible = ((bool)(resources.GetObject("brnBrowse.Visible")));
			this.brnBrowse.Click += new System.EventHandler(this.brnBrowse_Click);
			// 
			// rbFileNotExist
			// 
			this.rbFileNotExist.AccessibleDescription = resources.GetString("rbFileNotExist.AccessibleDescription");
			this.rbFileNotExist.AccessibleName = resources.GetString("rbFileNotExist.AccessibleName");
			this.rbFileNotExist.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbFileNotExist.Anchor")));
			this.rbFileNotExist.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbFileNotExist.Appearance")));
			this.rbFileNotExist.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbFileNotExist.BackgroundImage")));
			this.rbFileNotExist.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbFileNotExist.CheckAlign")));
			this.rbFileNotExist.Checked = true;
			this.rbFileNotExist.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbFileNotExist.Dock")));
			this.rbFileNotExist.Enabled = ((bool)(resources.GetObject("rbFileNotExist.Enabled")));
			this.rbFileNotExist.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbFileNotExist.FlatStyle")));
			this.rbFileNotExist.Font = ((System.Drawing.Font)(resources.GetObject("rbFileNotExist.Font")));
			this.rbFileNotExist.Image = ((System.Drawing.Image)(resources.GetObject("rbFileNotExist.Image")));
			this.rbFileNotExist.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbFileNotExist.ImageAlign")));
			this.rbFileNotExist.ImageIndex = ((int)(resources.GetObject("rbFileNotExist.ImageIndex")));
			this.rbFileNotExist.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbFileNotExist.ImeMode")));
			this.rbFileNotExist.Location = ((System.Drawing.Point)(resources.GetObject("rbFileNotExist.Location")));
			this.rbFileNotExist.Name = "rbFileNotExist";
			this.rbFileNotExist.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbFileNotExist.RightToLeft")));
			this.rbFileNotExist.Size = ((System.Drawing.Size)(resources.GetObject("rbFileNotExist.Size")));
			this.rbFileNotExist.TabIndex = ((int)(resources.GetObject("rbFileNotExist.TabIndex")));
			this.rbFileNotExist.TabStop = true;
			this.rbFileNotExist.Text = resources.GetString("rbFileNotExist.Text");
			this.rbFileNotExist.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbFileNotExist.TextAlign")));
			this.rbFileNotExist.Visible = ((bool)(resources.GetObject("rbFileNotExist.Visible")));
			// 
			// rbFileExist
			// 
			this.rbFileExist.AccessibleDescription = resources.GetString("rbFileExist.AccessibleDescription");
			this.rbFileExist.AccessibleName = resources.GetString("rbFileExist.AccessibleName");
			this.rbFileExist.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbFileExist.Anchor")));
			this.rbFileExist.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbFileExist.Appearance")));
			this.rbFileExist.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbFileExist.BackgroundImage")));
			this.rbFileExist.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbFileExist.CheckAlign")));
			this.rbFileExist.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbFileExist.Dock")));
			this.rbFileExist.Enabled = ((bool)(resources.GetObject("rbFileExist.Enabled")));
			this.rbFileExist.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbFileExist.FlatStyle")));
			this.rbFileExist.Font = ((System.Drawing.Font)(resources.GetObject("rbFileExist.Font")));
			this.rbFileExist.Image = ((System.Drawing.Image)(resources.GetObject("rbFileExist.Image")));
			this.rbFileExist.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbFileExist.ImageAlign")));
			this.rbFileExist.ImageIndex = ((int)(resources.GetObject("rbFileExist.ImageIndex")));
			this.rbFileExist.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbFileExist.ImeMode")));
			this.rbFileExist.Location = ((System.Drawing.Point)(resources.GetObject("rbFileExist.Location")));
			this.rbFileExist.Name = "rbFileExist";
			this.rbFileExist.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbFileExist.RightToLeft")));
			this.rbFileExist.Size = ((System.Drawing.Size)(resources.GetObject("rbFileExist.Size")));
			this.rbFileExist.TabIndex = ((int)(resources.GetObject("rbFileExist.TabIndex")));
			this.rbFileExist.Text = resources.GetString("rbFileExist.Text");
			this.rbFileExist.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbFileExist.TextAlign")));
			this.rbFileExist.Visible = ((bool)(resources.GetObject("rbFileExist.Visible")));
			this.rbFileExist.CheckedChanged += new System.EventHandler(this.rbFileExist_CheckedChanged);
			// 
			// memStrToMatch
			// 
			this.memStrToMatch.AccessibleDescription = resources.GetString("memStrToMatch.AccessibleDescription");
			this.memStrToMatch.AccessibleName = resources.GetString("memStrToMatch.AccessibleName");
			this.memStrToMatch.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("memStrToMatch.Anchor")));
			this.memStrToMatch.AutoSize = ((bool)(resources.GetObject("memStrToMatch.AutoSize")));
			this.memStrToMatch.BackColor = System.Drawing.SystemColors.Control;
			this.memStrToMatch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("memStrToMatch.BackgroundImage")));
			this.memStrToMatch.BulletIndent = ((int)(resources.GetObject("memStrToMatch.BulletIndent")));
			this.memStrToMatch.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("memStrToMatch.Dock")));
			this.memStrToMatch.Enabled = ((bool)(resources.GetObject("memStrToMatch.Enabled")));
			this.memStrToMatch.Font = ((System.Drawing.Font)(resources.GetObject("memStrToMatch.Font")));
			this.memStrToMatch.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("memStrToMatch.ImeMode")));
			this.memStrToMatch.Location = ((System.Drawing.Point)(resources.GetObject("memStrToMatch.Location")));
			this.memStrToMatch.MaxLength = ((int)(resources.GetObject("memStrToMatch.MaxLength")));
			this.memStrToMatch.Multiline = ((bool)(resources.GetObject("memStrToMatch.Multiline")));
			this.memStrToMatch.Name = "memStrToMatch";
			this.memStrToMatch.RightMargin = ((int)(resources.GetObject("memStrToMatch.RightMargin")));
			this.memStrToMatch.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("memStrToMatch.RightToLeft")));
			this.memStrToMatch.ScrollBars = ((System.Windows.Forms.RichTextBoxScrollBars)(resources.GetObject("memStrToMatch.ScrollBars")));
			this.memStrToMatch.Size = ((System.Drawing.Size)(resources.GetObject("memStrToMatch.Size")));
			this.memStrToMatch.TabIndex = ((int)(resources.GetObject("memStrToMatch.TabIndex")));
			this.memStrToMatch.Text = resources.GetString("memStrToMatch.Text");
			this.memStrToMatch.Visible = ((bool)(resources.GetObject("memStrToMatch.Visible")));
			this.memStrToMatch.WordWrap = ((bool)(resources.GetObject("memStrToMatch.WordWrap")));
			this.memStrToMatch.ZoomFactor = ((float)(resources.GetObject("memStrToMatch.ZoomFactor")));
			this.memStrToMatch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.memStrToMatch_KeyPress);
			this.memStrToMatch.TextChanged += new System.EventHandler(this.memStrToMatch_TextChanged);
			// 
			// pictureInfo
			// 
			this.pictureInfo.AccessibleDescription = resources.GetString("pictureInfo.AccessibleDescription");
			this.pictureInfo.AccessibleName = resources.GetString("pictureInfo.AccessibleName");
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
			// lbRefference
			// 
			this.lbRefference.AccessibleDescription = resources.GetString("lbRefference.AccessibleDescription");
			this.lbRefference.AccessibleName = resources.GetString("lbRefference.AccessibleName");
			this.lbRefference.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbRefference.Anchor")));
			this.lbRefference.AutoSize = ((bool)(resources.GetObject("lbRefference.AutoSize")));
			this.lbRefference.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbRefference.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbRefference.Dock")));
			this.lbRefference.Enabled = ((bool)(resources.GetObject("lbRefference.Enabled")));
			this.lbRefference.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbRefference.Font = ((System.Drawing.Font)(resources.GetObject("lbRefference.Font")));
			this.lbRefference.Image = ((System.Drawing.Image)(resources.GetObject("lbRefference.Image")));
			this.lbRefference.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbRefference.ImageAlign")));
			this.lbRefference.ImageIndex = ((int)(resources.GetObject("lbRefference.ImageIndex")));
			this.lbRefference.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbRefference.ImeMode")));
			this.lbRefference.Location = ((System.Drawing.Point)(resources.GetObject("lbRefference.Location")));
			this.lbRefference.Name = "lbRefference";
			this.lbRefference.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbRefference.RightToLeft")));
			this.lbRefference.Size = ((System.Drawing.Size)(resources.GetObject("lbRefference.Size")));
			this.lbRefference.TabIndex = ((int)(resources.GetObject("lbRefference.TabIndex")));
			this.lbRefference.Text = resources.GetString("lbRefference.Text");
			this.lbRefference.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbRefference.TextAlign")));
			this.lbRefference.Visible = ((bool)(resources.GetObject("lbRefference.Visible")));
			// 
			// label11
			// 
			this.label11.AccessibleDescription = resources.GetString("label11.AccessibleDescription");
			this.label11.AccessibleName = resources.GetString("label11.AccessibleName");
			this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label11.Anchor")));
			this.label11.AutoSize = ((bool)(resources.GetObject("label11.AutoSize")));
			this.label11.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label11.Dock")));
			this.label11.Enabled = ((bool)(resources.GetObject("label11.Enabled")));
			this.label11.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label11.Font = ((System.Drawing.Font)(resources.GetObject("label11.Font")));
			this.label11.Image = ((System.Drawing.Image)(resources.GetObject("label11.Image")));
			this.label11.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label11.ImageAlign")));
			this.label11.ImageIndex = ((int)(resources.GetObject("label11.ImageIndex")));
			this.label11.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label11.ImeMode")));
			this.label11.Location = ((System.Drawing.Point)(resources.GetObject("label11.Location")));
			this.label11.Name = "label11";
			this.label11.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label11.RightToLeft")));
			this.label11.Size = ((System.Drawing.Size)(resources.GetObject("label11.Size")));
			this.label11.TabIndex = ((int)(resources.GetObject("label11.TabIndex")));
			this.label11.Text = resources.GetString("label11.Text");
			this.label11.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label11.TextAlign")));
			this.label11.Visible = ((bool)(resources.GetObject("label11.Visible")));
			// 
			// linkLabel1
			// 
			this.linkLabel1.AccessibleDescription = resources.GetString("linkLabel1.AccessibleDescription");
			this.linkLabel1.AccessibleName = resources.GetString("linkLabel1.AccessibleName");
			this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkLabel1.Anchor")));
			this.linkLabel1.AutoSize = ((bool)(resources.GetObject("linkLabel1.AutoSize")));
			this.linkLabel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkLabel1.Dock")));
			this.linkLabel1.Enabled = ((bool)(resources.GetObject("linkLabel1.Enabled")));
			this.linkLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkLabel1.Font = ((System.Drawing.Font)(resources.GetObject("linkLabel1.Font")));
			this.linkLabel1.Image = ((System.Drawing.Image)(resources.GetObject("linkLabel1.Image")));
			this.linkLabel1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkLabel1.ImageAlign")));
			this.linkLabel1.ImageIndex = ((int)(resources.GetObject("linkLabel1.ImageIndex")));
			this.linkLabel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkLabel1.ImeMode")));
			this.linkLabel1.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkLabel1.LinkArea")));
			this.linkLabel1.Location = ((System.Drawing.Point)(resources.GetObject("linkLabel1.Location")));
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkLabel1.RightToLeft")));
			this.linkLabel1.Size = ((System.Drawing.Size)(resources.GetObject("linkLabel1.Size")));
			this.linkLabel1.TabIndex = ((int)(resources.GetObject("linkLabel1.TabIndex")));
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = resources.GetString("linkLabel1.Text");
			this.linkLabel1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkLabel1.TextAlign")));
			this.linkLabel1.Visible = ((bool)(resources.GetObject("linkLabel1.Visible")));
			this.linkLabel1.Click += new System.EventHandler(this.linkLabel1_Click);
			// 
			// label3
			// 
			this.label3.AccessibleDescription = resources.GetString("label3.AccessibleDescription");
			this.label3.AccessibleName = resources.GetString("label3.AccessibleName");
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
			// ckCheckContent
			// 
			this.ckCheckContent.AccessibleDescription = resources.GetString("ckCheckContent.AccessibleDescription");
			this.ckCheckContent.AccessibleName = resources.GetString("ckCheckContent.AccessibleName");
			this.ckCheckContent.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ckCheckContent.Anchor")));
			this.ckCheckContent.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("ckCheckContent.Appearance")));
			this.ckCheckContent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ckCheckContent.BackgroundImage")));
			this.ckCheckContent.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckCheckContent.CheckAlign")));
			this.ckCheckContent.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ckCheckContent.Dock")));
			this.ckCheckContent.Enabled = ((bool)(resources.GetObject("ckCheckContent.Enabled")));
			this.ckCheckContent.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("ckCheckContent.FlatStyle")));
			this.ckCheckContent.Font = ((System.Drawing.Font)(resources.GetObject("ckCheckContent.Font")));
			this.ckCheckContent.Image = ((System.Drawing.Image)(resources.GetObject("ckCheckContent.Image")));
			this.ckCheckContent.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckCheckContent.ImageAlign")));
			this.ckCheckContent.ImageIndex = ((int)(resources.GetObject("ckCheckContent.ImageIndex")));
			this.ckCheckContent.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ckCheckContent.ImeMode")));
			this.ckCheckContent.Location = ((System.Drawing.Point)(resources.GetObject("ckCheckContent.Location")));
			this.ckCheckContent.Name = "ckCheckContent";
			this.ckCheckContent.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ckCheckContent.RightToLeft")));
			this.ckCheckContent.Size = ((System.Drawing.Size)(resources.GetObject("ckCheckContent.Size")));
			this.ckCheckContent.TabIndex = ((int)(resources.GetObject("ckCheckContent.TabIndex")));
			this.ckCheckContent.Text = resources.GetString("ckCheckContent.Text");
			this.ckCheckContent.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckCheckContent.TextAlign")));
			this.ckCheckContent.Visible = ((bool)(resources.GetObject("ckCheckContent.Visible")));
			this.ckCheckContent.CheckStateChanged += new System.EventHandler(this.DialogChanged);
			this.ckCheckContent.CheckedChanged += new System.EventHandler(this.ckCheckContent_CheckedChanged);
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
			// FileExistanceControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.lbCheckTargetTag);
			this.Controls.Add(this.ckCheckContent);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.linkLabel1);
			this.Controls.Add(this.pictureInfo);
			this.Controls.Add(this.lbRefference);
			this.Controls.Add(this.memStrToMatch);
			this.Controls.Add(this.rbFileExist);
			this.Controls.Add(this.rbFileNotExist);
			this.Controls.Add(this.brnBrowse);
			this.Controls.Add(this.edFilePath);
			this.Controls.Add(this.lbFileName);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "FileExistanceControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.FileExistanceControl_Load);
			this.ResumeLayout(false);

		}
		#endregion

		//User interface validation functions
        public bool ValidateData(bool Silent)
        {
            //check inputs
            if (edFilePath.Text.Trim().Length <= 0)
            {
                // With Silent set, ValidateData only returns the result, with no message box and
                // no focus change. A path of only spaces counts as empty because it is trimmed
                // first.
                if (!Silent)
                {
                    MessageBox.Show(this, _Resource.GetString("IDS_MustEnterFilePath"), _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    edFilePath.Focus();
                }
                return false;
            }
            // The match string is required only when the file must exist and content checking is
            // on, so a blank string is accepted for the "not exists" choice.
            if (ckCheckContent.Checked && rbFileExist.Checked && memStrToMatch.Text.Trim().Length <= 0)
            {
                if (!Silent)
                {
                    MessageBox.Show(this, _Resource.GetString("IDS_MustEnterStringToMatch"), _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    memStrToMatch.Focus();
                }
                return false;
            }

            return true;
        }

        public void Cancel()
        {
            //nothing special to do here
        }
		
		//Interface method that will be called by the caller in order to be notify about any change done inside the plugin
		public event OnChangeEvent OnChange;

		//Interface method used to dispose the plugin from the memory
		void ICheckPlugin.Dispose()
		{
			//nothing special to do here
		}

		//Interface method to add a list of checks in one single step
        public long[] AddCheck(string[] computersNames, long[] foldersId)
		{
			// One id is returned per computer name, and foldersId must have at least as many
			// entries. If an exception stops the loop, the ids not yet added stay 0; a rule that
			// could not be configured is removed again and its id is 0.
			long[] checksId = new long[computersNames.Length];

            try
            {
                // The filter is set to this check type before any rule is added, so AddRule and
                // the property writes apply to rules of this type.
                rule.FilterType = _CheckType;

                for (int i = 0; i < computersNames.Length; i++)
                {
                    // The name is made unique against the rules already in the target folder
                    // before the new rule exists; foldersId[i] is read, so foldersId must be at
                    // least as long as computersNames.
                    string check_name = BuildCheckName(computersNames[i], rule, foldersId[i]);

                    checksId[i] = rule.AddRule();	//add the rule
                    rule.SetRuleProperty("", "Name", check_name);
                    rule.SetRuleAttribute("parent", foldersId[i].ToString());
                    // The unix variant is stored with internaltype "unixssh", and every other type
                    // is stored under its own type name.
                    if (_CheckType != "unixfileexistance")
                        rule.SetRuleAttribute("internaltype", _CheckType);
                    else
                        rule.SetRuleAttribute("internaltype", "unixssh");

                    try
                    {
                        SetCheckProperties(ref rule);
                    }
                    catch
                    {
                        rule.DeleteCheck(checksId[i]);
                        checksId[i] = 0;
                        // Rethrowing sends control to the outer catch, which logs the message and
                        // ends the loop, so the remaining computers get no rule.
                        throw;
                    }
                }
            }
            catch (Exception e)
            {
                LANDETROLog.LogEntry(LANDETROLogType.Error, e.Message);
            }

			return checksId;	//return the checks id
		}
		public void Initialize(CheckEnvironment environment, String checkType, long checkId, object crmiRules, object crmiCheckTypes)
		{
			_CheckType		= checkType;    //keep the plugin type just in case we change the control
			_Environment	= environment;  //keep the environment

			types			= (nsmcrmi.CheckTypes)crmiCheckTypes;  //keep the CheckTypes object
			rule			= (nsmcrmi.Rules)crmiRules;		//keep the Rules object

			// New checks load the type's init defaults; any other environment loads the stored
			// properties of checkId.
			if (environment == CheckEnvironment.NewCheckWizzard)
			{
				LoadInitialData();				//load the standard values
			}
			else
			{
				_CheckID = checkId;				//keep the check-id (in case we want to use it later again)
				LoadCheckData();				//load the values for editing the check
			}
			{
				// The layout change runs after loading in both environments, so it applies to new
				// and edited unix checks alike.
				if (checkType == "unixfileexistance")
				{
					this.lbFileName.Text = _Resource.GetString("IDS_LabelFile");//change title of control for unixscriptmonitoring check
					this.edFilePath.SetBounds(this.edFilePath.Location.X, this.edFilePath.Location.Y, this.lbRefference.Size.Width, this.edFilePath.Size.Height);//change size of control for unixscriptmonitoring check
					this.brnBrowse.Visible=false;
					// The reference label moves to the bottom of the control. For a height of 300
					// and a 32-pixel picture, it gets y = 300 - 13 - 32 - 4 = 251 and height 36,
					// which ends 13 pixels above the bottom, and the picture goes 2 pixels below
					// its top.
					this.lbRefference.SetBounds(this.lbRefference.Location.X, this.Size.Height - 13 - pictureInfo.Size.Height - 4, this.lbRefference.Size.Width, pictureInfo.Size.Height + 4);				//reposition the control for unixscriptmonitoring check
					this.pictureInfo.SetBounds(this.pictureInfo.Location.X, this.lbRefference.Location.Y + 2, this.pictureInfo.Size.Width, this.pictureInfo.Size.Height);
					// This label is hidden for the unix variant because its target comes from the
					// script arguments.
					this.lbCheckTargetTag.Visible = false; //hides the default computer info, as we're setting the computer info manually based on the script file arguments				
				}
			}
		}
		public void Save()
		{
            try
            {
                rule.FilterType = _CheckType;

                // If no rule has _CheckID, nothing is written and no error is raised.
                if (rule.MoveToRuleById(_CheckID))	//move to the rule to change
                    SetCheckProperties(ref rule);	//set the check properties
            }
            catch (Exception e)
            {
                LANDETROLog.LogEntry(LANDETROLogType.Error, e.Message);
                // Unlike AddCheck, Save passes the logged error on to its caller.
                throw;
            }
        }
		public UserControl PluginControl 
		{
			get {return this; }	//return the plugin
		}
		//Internal functions
		private void LoadInitialData()
		{
			// Default initial data based on the check-type
            try
            {
                if (_CheckType != "unixfileexistance")
                {
                    if (types.MoveCheckTypeByName(_CheckType) != 0)
                    {
                        this.edFilePath.Text = types.GetInitProperty("FilePath");		// the file to check
                        // Only "1" selects "exists". Selecting it clears rbFileNotExist because
                        // the two radio buttons are grouped, while "0" leaves the designer default
                        // (not exists) in place.
                        rbFileExist.Checked = types.GetInitProperty("FileExists") == "1";
                        // The handler is called directly because setting Checked to its current
                        // value raises no event, and the dependent enabled states must be
                        // refreshed in any case.
                        rbFileExist_CheckedChanged(this, null);
                        ckCheckContent.Checked = types.GetInitProperty("CheckContentEnabled") == "1";
                        if (ckCheckContent.Checked)
                            this.memStrToMatch.Text = types.GetInitProperty("StrToMatch");	// the string to match
                        ckCheckContent_CheckedChanged(this, null);

                        // A FileExists value other than "1" or "0" (an empty one, for example)
                        // forces "exists" with content checking off.
                        if ((types.GetInitProperty("FileExists") != "1") && (types.GetInitProperty("FileExists") != "0"))
                        {
                            rbFileExist.Checked = true;
                            rbFileExist_CheckedChanged(this, null);
                            ckCheckContent.Checked = false;
                            ckCheckContent_CheckedChanged(this, null);
                        }
                    }
                }
                else
                {
                    if (types.MoveCheckTypeByName(_CheckType) != 0)
                    {
                        // The unix type takes only the script file name from its defaults, and the
                        // path and criteria are left as they are.
                        _ScriptFile = types.GetInitProperty("scriptfile");
                    }
                }
            }
            catch (Exception e)
            {
                LANDETROLog.LogEntry(LANDETROLogType.Error, e.Message);
            }
		}
		private void LoadSampleData()
		{
            try
            {
                // The user is asked to confirm first, and because of &&, the check type is looked
                // up only after Yes is clicked; No changes nothing.
                if (_CheckType != "unixfileexistance")
                {
                    //sample data (should not be localized in order to document the solution)
                    if ((MessageBox.Show(this, _Resource.GetString("IDS_ConfirmLoadSample"), _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) && (types.MoveCheckTypeByName(_CheckType) != 0))
                    {
                        this.edFilePath.Text = types.GetSampleProperty("FilePath");		// the file to check
                        rbFileExist.Checked = types.GetSampleProperty("FileExists") == "1";
                        rbFileExist_CheckedChanged(this, null);
                        if ((rbFileExist.Checked == false) && (rbFileNotExist.Checked == false))
                        {
                            rbFileExist.Checked = true;
                            rbFileExist_CheckedChanged(this, null);
                        }
                        // Content checking is turned on only if the sample enables it and "exists"
                        // is selected.
                        ckCheckContent.Checked = (types.GetSampleProperty("CheckContentEnabled") == "1") && rbFileExist.Checked;
                        if (ckCheckContent.Checked)
                            this.memStrToMatch.Text = types.GetSampleProperty("StrToMatch");	// the string to match
                        ckCheckContent_CheckedChanged(this, null);

                        if ((types.GetSampleProperty("FileExists") != "1") && (types.GetSampleProperty("FileExists") != "0"))
                        {
                            rbFileExist.Checked = true;
                            rbFileExist_CheckedChanged(this, null);
                            ckCheckContent.Checked = false;
                            ckCheckContent_CheckedChanged(this, null);
                        }
                    }
                }
                else
                {
                    //sample data (should not be localized in order to document the solution)
                    if ((MessageBox.Show(this, _Resource.GetString("IDS_ConfirmLoadSample"), _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) && (types.MoveCheckTypeByName(_CheckType) != 0))
                    {
                        // The unix sample fills just the path from argument1 and always selects
                        // "not exists".
                        this.edFilePath.Text = types.GetSampleProperty("argument1");		// the file to check
                        rbFileNotExist.Checked = true;
                        rbFileExist.Checked = false;
                    }
                }
            }
            catch (Exception e)
            {
                LANDETROLog.LogEntry(LANDETROLogType.Error, e.Message);
            }
		}
		private void LoadCheckData()
		{
            try
            {
                //load existing data from the check
                if (_CheckType != "unixfileexistance")
                {
                    // If the rule is not found, the controls keep their designer defaults.
                    if (rule.MoveToRuleById(_CheckID))
                    {
                        this.edFilePath.Text = rule.GetCheckProperty("FilePath");
                        rbFileExist.Checked = rule.GetCheckProperty("FileExists") == "1";
                        rbFileExist_CheckedChanged(this, null);
                        if ((rbFileExist.Checked == false) && (rbFileNotExist.Checked == false))
                        {
                            rbFileExist.Checked = true;
                            rbFileExist_CheckedChanged(this, null);
                        }
                        // A stored string is loaded only when content checking is enabled and the
                        // file must exist; otherwise the text box is left untouched.
                        ckCheckContent.Checked = (rule.GetCheckProperty("CheckContentEnabled") == "1") && rbFileExist.Checked;
                        if (ckCheckContent.Checked)
                            this.memStrToMatch.Text = rule.GetCheckProperty("StrToMatch");
                        ckCheckContent_CheckedChanged(this, null);

                        if ((rule.GetCheckProperty("FileExists") != "1") && (rule.GetCheckProperty("FileExists") != "0"))
                        {
                            rbFileExist.Checked = true;
                            rbFileExist_CheckedChanged(this, null);
                            ckCheckContent.Checked = false;
                            ckCheckContent_CheckedChanged(this, null);
                        }
                    }
                }
                else
                {
                    if (rule.MoveToRuleById(_CheckID))
                    {
                        this.edFilePath.Text = rule.GetCheckProperty("argument1");
                        // This mirrors SetCheckProperties. For argument2, "notexists" selects not
                        // exists, "contains" selects exists with argument3 as the string, and any
                        // other value selects exists without content checking.
                        rbFileNotExist.Checked = (rule.GetCheckProperty("argument2") == "notexists");
                        rbFileExist.Checked = !rbFileNotExist.Checked;
                        rbFileExist_CheckedChanged(this, null);
                        if (rbFileExist.Checked)
                        {
                            if (rule.GetCheckProperty("argument2") == "contains")
                            {
                                ckCheckContent.Checked = true;
                            }
                            else
                            {
                                ckCheckContent.Checked = false;
                            }
                            ckCheckContent_CheckedChanged(this, null);
                            if (ckCheckContent.Checked)
                                this.memStrToMatch.Text = rule.GetCheckProperty("argument3");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LANDETROLog.LogEntry(LANDETROLogType.Error, e.Message);
            }
		}

		private void DialogChanged(object sender, EventArgs e)
		{
			// OnChange is raised only when the host has subscribed, so with no listener a change
			// has no effect beyond the controls.
			if (OnChange != null)	//if is somebody listening to us
				OnChange();			//notify!
		}
		private string BuildCheckName(string computerName, nsmcrmi.Rules rules, long folderID)
		{
			try
			{
				//based on check-name template we'll build the check name
				string check_name = null;
				// If the check type is not found, the template stays null, and the error that
				// follows is passed on by the catch below.
				if (types.MoveCheckTypeByName(_CheckType) != 0)
				{
					check_name = types.GetCheckTypeProperty("RuleNameTemplate");
				}
				
				//replace the in-template variable with values of the check
				check_name = check_name.Replace("%check_target%", computerName);
				// Placeholders take the current control values. For example, the template "File
				// %file% on %check_target%" with computer "srv" and path " C:\a.txt " becomes
				// "File C:\a.txt on srv".
				check_name = check_name.Replace("%file%", edFilePath.Text.Trim());
                // The flags are written as the literal words "true" or "false".
                check_name = check_name.Replace("%file_exists%", rbFileExist.Checked ? "true" : "false");
                check_name = check_name.Replace("%check_content%", ckCheckContent.Checked ? "true" : "false");
				check_name = check_name.Replace("%content%", memStrToMatch.Text.Trim());			

				//build a unique name
				string check_name_original = check_name;	//remember the original check-name
				int count = 0;								//how many tentatives of renaming did we make
				// Each try appends a new counter to the unfilled name, giving "Name (1)", then
				// "Name (2)", never "Name (1) (2)", until no rule in folderID has that name.
				while (rules.MoveToRuleByNameInFolder(check_name, folderID) != 0)
				{
					//keep changing the name until is unique by appending an (x)
					check_name = check_name_original + " (" + ++count + ")";
				}

				return check_name;
			}
			catch (Exception x)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, x.Message);
				// Any error is passed on. For example, when the check type is not found the
				// template stays null and the first Replace throws.
				throw;
			}
		}

		//should the target machine replace the default (local machine) during remote setup?
		private bool UseTargetMachine()
		{
			bool ret = false;

			try
			{
				// The result is true only when the type is found and UseTargetMachine is "1"; a
				// missing type or any error gives false.
				if (types.MoveCheckTypeByName(_CheckType) != 0)
				{
					if (types.GetCheckTypeProperty("UseTargetMachine") == "1")
						ret = true; //replace default (local machine) with the remote machine we're creating
					else
						ret = false;//just use the default values
				}
			}
			catch (Exception x)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, x.Message);
			}

			return ret;
		}

		private void SetCheckProperties(ref nsmcrmi.Rules rule)
		{
            try
            {
                // Every value is trimmed before it is stored, so the stored path and string differ
                // from the text boxes by their outer spaces.
                if (_CheckType != "unixfileexistance")
                {
                    rule.SetCheckProperty("FilePath", edFilePath.Text.Trim());	// the file
                    if (rbFileExist.Checked)
                    {
                        rule.SetCheckProperty("FileExists", "1");
                        if (ckCheckContent.Checked)
                        {
                            rule.SetCheckProperty("CheckContentEnabled", "1");
                            rule.SetCheckProperty("StrToMatch", memStrToMatch.Text.Trim().ToString());
                        }
                        else
                        {
                            rule.SetCheckProperty("CheckContentEnabled", "0");
                            // Turning content checking off clears StrToMatch, so a later load
                            // finds an empty string.
                            rule.SetCheckProperty("StrToMatch", "");
                        }
                    }
                    else
                    {
                        // For "not exists", only FileExists is written; CheckContentEnabled and
                        // StrToMatch keep whatever the rule held before.
                        rule.SetCheckProperty("FileExists", "0");

                    }
                }
                else
                {
                    nsmcrmi.GlobalConfig crmi = new nsmcrmi.GlobalConfig();

                    // The script path is the configured home folder plus "\Scripts\" plus the
                    // default file name, and it is written only when LoadInitialData set
                    // _ScriptFile.
                    if (_ScriptFile != null) {
                        rule.SetCheckProperty("scriptfile", crmi.HomeFolder + "\\Scripts\\" + _ScriptFile);
                    }
                    rule.SetCheckProperty("argument1", edFilePath.Text.Trim());
                    rule.SetCheckProperty("description1", _Resource.GetString("IDS_ArgDescrFilePath"));

                    // Each argument is paired with a descriptionN string from the resources, and
                    // argument3 is written only for "contains".
                    if (rbFileExist.Checked)
                    {
                        if (ckCheckContent.Checked)
                        {
                            rule.SetCheckProperty("argument2", "contains");
                            rule.SetCheckProperty("description2", _Resource.GetString("IDS_ArgDescrCriteria"));
                            rule.SetCheckProperty("argument3", memStrToMatch.Text.Trim().ToString());
                            rule.SetCheckProperty("description3", _Resource.GetString("IDS_ArgDescrTextToFindInFile"));
                        }
                        else
                        {
                            rule.SetCheckProperty("argument2", "exists");
                            rule.SetCheckProperty("description2", _Resource.GetString("IDS_ArgDescrCriteria"));
                        }
                    }
                    else
                    {
                        rule.SetCheckProperty("argument2", "notexists");
                        rule.SetCheckProperty("description2", _Resource.GetString("IDS_ArgDescrCriteria"));
                    }
                    // Every save of the unix variant writes the Timeout property with the value
                    // "15".
                    rule.SetCheckProperty("Timeout", "15");
                }
            }
            catch (Exception x)
            {
                LANDETROLog.LogEntry(LANDETROLogType.Error, x.Message);
                throw;
            }
        }

		private void brnBrowse_Click(object sender, EventArgs e)
		{
			try
			{
				// The picked file name goes into the path box, whose TextChanged then raises
				// OnChange through DialogChanged; Cancel leaves the box unchanged.
				OpenFileDialog fd = new OpenFileDialog();
				fd.Filter = "All files (*.*)|*.*";
				if (fd.ShowDialog() == DialogResult.OK)
				{
					this.edFilePath.Text = fd.FileName;
				}
			}
			catch(Exception x)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, x.Message);
			}
		}

		private void linkLabel1_Click(object sender, System.EventArgs e)
		{
			LoadSampleData(); //show a sample for this check
		}

		private void FileExistanceControl_Load(object sender, System.EventArgs e)
		{
			//after the plugin is loaded set focus on the file path
			try
			{
				// Any error from setting the focus at load time is ignored.
				edFilePath.Focus();
			}
			catch (Exception)
			{
			}			
		}

		private string GetValidString(string Value)
		{
			// The text is rebuilt one character at a time, keeping only the characters IsValidChar
			// accepts. For example, "ab" + U+0301 + "c" becomes "abc" because U+0301 is a
			// non-spacing mark.
			string	strValidString = "";
			
			for (int i = 0; i < Value.Length; i++) 
				if (IsValidChar(Value[i]))
					strValidString = strValidString + Value[i];

			return strValidString;
		}
		private bool IsValidChar(int Value)
		{
			// These listed codes are accepted before any category test.
			int[] ExtraValidValues = {3, 8, 22, 24, 26};

			foreach (int Item in ExtraValidValues)
				if (Value == Item)
					return true;

			// Characters in the NonSpacingMark, SpacingCombiningMark or Format Unicode categories
			// are rejected, such as a combining accent or a zero-width joiner.
			if ("".IndexOf((char)Value) == -1)
				if (Char.GetUnicodeCategory((char)Value) != UnicodeCategory.NonSpacingMark)
					if (Char.GetUnicodeCategory((char)Value) != UnicodeCategory.SpacingCombiningMark) 
						if (Char.GetUnicodeCategory((char)Value) != UnicodeCategory.Format)
							return true;
				
			return false;
		}

		private void memStrToMatch_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				// Setting Handled to true drops the keystroke, so a rejected character never
				// reaches the text box.
				if (!IsValidChar(e.KeyChar))
				{
					MessageBeep(Int32.MaxValue);
					e.Handled = true;
				}
				else e.Handled = false;
			}
			catch (Exception e1)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, "Exception: " + e1.Message);
			}
		}

		private void memStrToMatch_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// A disabled or read-only box returns here before DialogChanged, so text loaded
				// while the box is disabled is neither filtered nor reported.
				if ((!memStrToMatch.Enabled) || memStrToMatch.ReadOnly) return;
				string strValidValue = GetValidString(memStrToMatch.Text);

				if (memStrToMatch.Text != strValidValue)
				{
					MessageBeep(Int32.MaxValue);
					// Assigning the filtered text raises TextChanged again. The second pass finds
					// nothing to remove, so the loop stops, but OnChange fires once per pass.
					memStrToMatch.Text = strValidValue;
				}
			}
			catch (Exception e1)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, "Exception: " + e1.Message);
			}
			DialogChanged(sender, null);
		}

		private void rbFileExist_CheckedChanged(object sender, System.EventArgs e)
		{
			// The content checkbox is usable only for "exists", and the string box also needs the
			// checkbox ticked, with a window colour when editable and a control colour when not.
			ckCheckContent.Enabled = rbFileExist.Checked;
			memStrToMatch.Enabled  = rbFileExist.Checked & ckCheckContent.Checked;
			if (memStrToMatch.Enabled)
				memStrToMatch.BackColor = SystemColors.Window;
			else
				memStrToMatch.BackColor = SystemColors.Control;

			DialogChanged(this, null);
		}

		private void ckCheckContent_CheckedChanged(object sender, System.EventArgs e)
		{
			// This handler raises no OnChange itself, because the checkbox's CheckStateChanged is
			// wired to DialogChanged separately.
			if (ckCheckContent.Checked)
			{
			    memStrToMatch.Enabled   = rbFileExist.Checked;
			    memStrToMatch.BackColor = SystemColors.Window;
			}
			else
			{
				memStrToMatch.Enabled   = false;
				memStrToMatch.BackColor = SystemColors.Control;
			}
		}
	}
}
