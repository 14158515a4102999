/*
 * Edits one SSH script check in a WinForms control: a script file path plus five argument rows,
 * each with a value and a description. The host calls Initialize first; it stores the check type
 * name and the shared Rules and CheckTypes objects. It then fills the form either from the check
 * type's init properties (new-check wizard) or from the stored rule. The sample link reloads
 * sample properties after the user confirms. ValidateData checks the script exists; AddCheck
 * creates one rule per computer and Save rewrites the current rule, both through
 * SetCheckProperties. Edits raise OnChange for the host.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using nsmcrmi;
using GarreNo;
using CommInterface;
using tbvbscript;

namespace tbunixssh
{
	/// <summary>
	/// Summary description for UnixSSHUserControl.
	/// </summary>
	public class UnixSSHUserControl : UserControl, ICheckPlugin
	{		
		/// <summary>
		/// Check type name from Initialize; used to find the type in types and as the rule filter
		/// and internaltype.
		/// </summary>
		private string				_CheckType;
		/// <summary>
		/// Set only outside the wizard; LoadCheckData and Save move the rule cursor to this ID.
		/// </summary>
		private long				_CheckID;

		/// <summary>
		/// Localized message strings; the constructor sets the module before any GetString call.
		/// </summary>
		private ResStrings			_Resource = new ResStrings();
		/// <summary>
		/// Both stay null until Initialize casts the host's objects, so anything using them earlier
		/// throws.
		/// </summary>
		private Rules				rule = null;
		private CheckTypes			types = null;

		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.PictureBox pictureInfo;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBoxV edScriptFile;
		private System.Windows.Forms.Button btnScriptFile;
		private System.Windows.Forms.OpenFileDialog openFileDialogScriptFile;
		private System.Windows.Forms.OpenFileDialog openFileDialogPrivateKeyFile;
		private System.Windows.Forms.ListView lvParameters;
		private System.Windows.Forms.ColumnHeader colParameter;
		private System.Windows.Forms.ColumnHeader colValue;
		private System.Windows.Forms.ColumnHeader colDescription;
		private System.Windows.Forms.ImageList imgList;
		private System.Windows.Forms.ContextMenu popupArguments;
		private System.Windows.Forms.MenuItem mnuEditArgument;
		private System.Windows.Forms.Button btnEditScript;
		private System.Windows.Forms.MenuItem mnuInsertTag;
		private System.Windows.Forms.MenuItem mnuTagServer;
		private System.Windows.Forms.MenuItem mnuTagUsername;
	    private System.Windows.Forms.MenuItem MNUtAGpASSWORD;
		private System.ComponentModel.IContainer components;

		public UnixSSHUserControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			_Resource.SetModule("tbunixssh");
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UnixSSHUserControl));
			this.label9 = new System.Windows.Forms.Label();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.label8 = new System.Windows.Forms.Label();
			this.pictureInfo = new System.Windows.Forms.PictureBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.edScriptFile = new System.Windows.Forms.TextBoxV();
			this.btnScriptFile = new System.Windows.Forms.Button();
			this.openFileDialogScriptFile = new System.Windows.Forms.OpenFileDialog();
			this.openFileDialogPrivateKeyFile = new System.Windows.Forms.OpenFileDialog();
			this.lvParameters = new System.Windows.Forms.ListView();
			this.colParameter = new System.Windows.Forms.ColumnHeader();
			this.colValue = new System.Windows.Forms.ColumnHeader();
			this.colDescription = new System.Windows.Forms.ColumnHeader();
			this.popupArguments = new System.Windows.Forms.ContextMenu();
			this.mnuEditArgument = new System.Windows.Forms.MenuItem();
			this.mnuInsertTag = new System.Windows.Forms.MenuItem();
			this.mnuTagServer = new System.Windows.Forms.MenuItem();
			this.mnuTagUsername = new System.Windows.Forms.MenuItem();
			this.MNUtAGpASSWORD = new System.Windows.Forms.MenuItem();
			this.imgList = new System.Windows.Forms.ImageList(this.components);
			this.btnEditScript = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label9
			// 
			this.label9.AccessibleDescription = resources.GetString("label9.AccessibleDescription");
			this.label9.AccessibleName = resources.GetString("label9.AccessibleName");
			this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label9.Anchor")));
			this.label9.AutoSize = ((bool)(resources.GetObject("label9.AutoSize")));
			this.label9.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label9.Dock")));
			this.label9.Enabled = ((bool)(resources.GetObject("label9.Enabled")));
			this.label9.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label9.Font = ((System.Drawing.Font)(resources.GetObject("label9.Font")));
			this.label9.Image = ((System.Drawing.Image)(resources.GetObject("label9.Image")));
			this.label9.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label9.ImageAlign")));
			this.label9.ImageIndex = ((int)(resources.GetObject("label9.ImageIndex")));
			this.label9.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label9.ImeMode")));
			this.label9.Location = ((System.Drawing.Point)(resources.GetObject("label9.Location")));
			this.label9.Name = "label9";
			this.label9.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label9.RightToLeft")));
			this.label9.Size = ((System.Drawing.Size)(resources.GetObject("label9.Size")));
			this.label9.TabIndex = ((int)(resources.GetObject("label9.TabIndex")));
			this.label9.Text = resources.GetString("label9.Text");
			this.label9.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label9.TextAlign")));
			this.label9.Visible = ((bool)(resources.GetObject("label9.Visible")));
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
			// label8
			// 
			this.label8.AccessibleDescription = resources.GetString("label8.AccessibleDescription");
			this.label8.AccessibleName = resources.GetString("label8.AccessibleName");
			this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label8.Anchor")));
			this.label8.AutoSize = ((bool)(resources.GetObject("label8.AutoSize")));
			this.label8.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label8.Dock")));
			this.label8.Enabled = ((bool)(resources.GetObject("label8.Enabled")));
			this.label8.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label8.Font = ((System.Drawing.Font)(resources.GetObject("label8.Font")));
			this.label8.Image = ((System.Drawing.Image)(resources.GetObject("label8.Image")));
			this.label8.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label8.ImageAlign")));
			this.label8.ImageIndex = ((int)(resources.GetObject("label8.ImageIndex")));
			this.label8.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label8.ImeMode")));
			this.label8.Location = ((System.Drawing.Point)(resources.GetObject("label8.Location")));
			this.label8.Name = "label8";
			this.label8.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label8.RightToLeft")));
			this.label8.Size = ((System.Drawing.Size)(resources.GetObject("label8.Size")));
			this.label8.TabIndex = ((int)(resources.GetObject("label8.TabIndex")));
			this.label8.Text = resources.GetString("label8.Text");
			this.label8.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label8.TextAlign")));
			this.label8.Visible = ((bool)(resources.GetObject("label8.Visible")));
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
			// label10
			// 
			this.label10.AccessibleDescription = resources.GetString("label10.AccessibleDescription");
			this.label10.AccessibleName = resources.GetString("label10.AccessibleName");
			this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label10.Anchor")));
			this.label10.AutoSize = ((bool)(resources.GetObject("label10.AutoSize")));
			this.label10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label10.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label10.Dock")));
			this.label10.Enabled = ((bool)(resources.GetObject("label10.Enabled")));
			this.label10.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label10.Font = ((System.Drawing.Font)(resources.GetObject("label10.Font")));
			this.label10.Image = ((System.Drawing.Image)(resources.GetObject("label10.Image")));
			this.label10.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label10.ImageAlign")));
			this.label10.ImageIndex = ((int)(resources.GetObject("label10.ImageIndex")));
			this.label10.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label10.ImeMode")));
			this.label10.Location = ((System.Drawing.Point)(resources.GetObject("label10.Location")));
			this.label10.Name = "label10";
			this.label10.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label10.RightToLeft")));
			this.label10.Size = ((System.Drawing.Size)(resources.GetObject("label10.Size")));
			this.label10.TabIndex = ((int)(resources.GetObject("label10.TabIndex")));
			this.label10.Text = resources.GetString("label10.Text");
			this.label10.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label10.TextAlign")));
			this.label10.Visible = ((bool)(resources.GetObject("label10.Visible")));
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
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
			// edScriptFile
			// 
			this.edScriptFile.AccessibleDescription = resources.GetString("edScriptFile.AccessibleDescription");
			this.edScriptFile.AccessibleName = resources.GetString("edScriptFile.AccessibleName");
			this.edScriptFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("edScriptFile.Anchor")));
			this.edScriptFile.AutoSize = ((bool)(resources.GetObject("edScriptFile.AutoSize")));
			this.edScriptFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("edScriptFile.BackgroundImage")));
			this.edScriptFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("edScriptFile.Dock")));
			this.edScriptFile.Enabled = ((bool)(resources.GetObject("edScriptFile.Enabled")));
			this.edScriptFile.Font = ((System.Drawing.Font)(resources.GetObject("edScriptFile.Font")));
			this.edScriptFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("edScriptFile.ImeMode")));
			this.edScriptFile.InvalidChars = "";
			this.edScriptFile.Location = ((System.Drawing.Point)(resources.GetObject("edScriptFile.Location")));
			this.edScriptFile.MaxLength = ((int)(resources.GetObject("edScriptFile.MaxLength")));
			this.edScriptFile.Multiline = ((bool)(resources.GetObject("edScriptFile.Multiline")));
			this.edScriptFile.Name = "edScriptFile";
			this.edScriptFile.PasswordChar = ((char)(resources.GetObject("edScriptFile.PasswordChar")));
			this.edScriptFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("edScriptFile.RightToLeft")));
			this.edScriptFile.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("edScriptFile.ScrollBars")));
			this.edScriptFile.Size = ((System.Drawing.Size)(resources.GetObject("edScriptFile.Size")));
			this.edScriptFile.TabIndex = ((int)(resources.GetObject("edScriptFile.TabIndex")));
			this.edScriptFile.Text = resources.GetString("edScriptFile.Text");
			this.edScriptFile.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("edScriptFile.TextAlign")));
			this.edScriptFile.ValidationType = ((System.Windows.Forms.ValidationType)(resources.GetObject("edScriptFile.ValidationType")));
			this.edScriptFile.Visible = ((bool)(resources.GetObject("edScriptFile.Visible")));
			this.edScriptFile.WordWrap = ((bool)(resources.GetObject("edScriptFile.WordWrap")));
			this.edScriptFile.TextChanged += new System.EventHandler(this.edScriptFile_TextChanged);
			// 
			// btnScriptFile
			// 
			this.btnScriptFile.AccessibleDescription = resources.GetString("btnScriptFile.AccessibleDescription");
			this.btnScriptFile.AccessibleName = resources.GetString("btnScriptFile.AccessibleName");
			this.btnScriptFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnScriptFile.Anchor")));
			this.btnScriptFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnScriptFile.BackgroundImage")));
			this.btnScriptFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnScriptFile.Dock")));
			this.btnScriptFile.Enabled = ((bool)(resources.GetObject("btnScriptFile.Enabled")));
			this.btnScriptFile.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnScriptFile.FlatStyle")));
			this.btnScriptFile.Font = ((System.Drawing.Font)(resources.GetObject("btnScriptFile.Font")));
			this.btnScriptFile.Image = ((System.Drawing.Image)(resources.GetObject("btnScriptFile.Image")));
			this.btnScriptFile.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnScriptFile.ImageAlign")));
			this.btnScriptFile.ImageIndex = ((int)(resources.GetObject("btnScriptFile.ImageIndex")));
			this.btnScriptFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnScriptFile.ImeMode")));
			this.btnScriptFile.Location = ((System.Drawing.Point)(resources.GetObject("btnScriptFile.Location")));
			this.btnScriptFile.Name = "btnScriptFile";
			this.btnScriptFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnScriptFile.RightToLeft")));
			this.btnScriptFile.Size = ((System.Drawing.Size)(resources.GetObject("btnScriptFile.Size")));
			this.btnScriptFile.TabIndex = ((int)(resources.GetObject("btnScriptFile.TabIndex")));
			this.btnScriptFile.Text = resources.GetString("btnScriptFile.Text");
			this.btnScriptFile.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnScriptFile.TextAlign")));
			this.btnScriptFile.Visible = ((bool)(resources.GetObject("btnScriptFile.Visible")));
			this.btnScriptFile.Click += new System.EventHandler(this.btnScriptFile_Click);
			// 
			// openFileDialogScriptFile
			// 
			this.openFileDialogScriptFile.FileName = resources.GetString("openFileDialogScriptFile.FileName");
			this.openFileDialogScriptFile.Filter = resources.GetString("openFileDialogScriptFile.Filter");
			this.openFileDialogScriptFile.Title = resources.GetString("openFileDialogScriptFile.Title");
			// 
			// openFileDialogPrivateKeyFile
			// 
			this.openFileDialogPrivateKeyFile.Filter = resources.GetString("openFileDialogPrivateKeyFile.Filter");
			this.openFileDialogPrivateKeyFile.Title = resources.GetString("openFileDialogPrivateKeyFile.Title");
			// 
			// lvParameters
			// 
			this.lvParameters.AccessibleDescription = resources.GetString("lvParameters.AccessibleDescription");
			this.lvParameters.AccessibleName = resources.GetString("lvParameters.AccessibleName");
			this.lvParameters.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lvParameters.Alignment")));
			this.lvParameters.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lvParameters.Anchor")));
			this.lvParameters.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lvParameters.BackgroundImage")));
			this.lvParameters.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																																									this.colParameter,
																																									this.colValue,
																																									this.colDescription});
			this.lvParameters.ContextMenu = this.popupArguments;
			this.lvParameters.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lvParameters.Dock")));
			this.lvParameters.Enabled = ((bool)(resources.GetObject("lvParameters.Enabled")));
			this.lvParameters.Font = ((System.Drawing.Font)(resources.GetObject("lvParameters.Font")));
			this.lvParameters.FullRowSelect = true;
			this.lvParameters.GridLines = true;
			this.lvParameters.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvParameters.HideSelection = false;
			this.lvParameters.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lvParameters.ImeMode")));
			this.lvParameters.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
																																									(System.Windows.Forms.ListViewItem)(resources.GetObject("lvParameters.Items")),
																																									(System.Windows.Forms.ListViewItem)(resources.GetObject("lvParameters.Items1")),
																																									(System.Windows.Forms.ListViewItem)(resources.GetObject("lvParameters.Items2")),
																																									(System.Windows.Forms.ListViewItem)(resources.GetObject("lvParameters.Items3")),
																																									(System.Windows.Forms.ListViewItem)(resources.GetObject("lvParameters.Items4"))});
			this.lvParameters.LabelWrap = ((bool)(resources.GetObject("lvParameters.LabelWrap")));
			this.lvParameters.Location = ((System.Drawing.Point)(resources.GetObject("lvParameters.Location")));
			this.lvParameters.MultiSelect = false;
			this.lvParameters.Name = "lvParameters";
			this.lvParameters.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lvParameters.RightToLeft")));
			this.lvParameters.Size = ((System.Drawing.Size)(resources.GetObject("lvParameters.Size")));
			this.lvParameters.TabIndex = ((int)(resources.GetObject("lvParameters.TabIndex")));
			this.lvParameters.Text = resources.GetString("lvParameters.Text");
			this.lvParameters.View = System.Windows.Forms.View.Details;
			this.lvParameters.Visible = ((bool)(resources.GetObject("lvParameters.Visible")));
			this.lvParameters.DoubleClick += new System.EventHandler(this.lvParameters_DoubleClick);
			this.lvParameters.SelectedIndexChanged += new System.EventHandler(this.lvParameters_SelectedIndexChanged);
			// 
			// colParameter
			// 
			this.colParameter.Text = resources.GetString("colParameter.Text");
			this.colParameter.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colParameter.TextAlign")));
			this.colParameter.Width = ((int)(resources.GetObject("colParameter.Width")));
			// 
			// colValue
			// 
			this.colValue.Text = resources.GetString("colValue.Text");
			this.colValue.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colValue.TextAlign")));
			this.colValue.Width = ((int)(resources.GetObject("colValue.Width")));
			// 
			// colDescription
			// 
			this.colDescription.Text = resources.GetString("colDescription.Text");
			this.colDescription.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colDescription.TextAlign")));
			this.colDescription.Width = ((int)(resources.GetObject("colDescription.Width")));
			// 
			// popupArguments
			// 
			this.popupArguments.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																										this.mnuEditArgument,
																																										this.mnuInsertTag});
			this.popupArguments.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("popupArguments.RightToLeft")));
			this.popupArguments.Popup += new System.EventHandler(this.popupArguments_Popup);
			// 
			// mnuEditArgument
			// 
			this.mnuEditArgument.Enabled = ((bool)(resources.GetObject("mnuEditArgument.Enabled")));
			this.mnuEditArgument.Index = 0;
			this.mnuEditArgument.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuEditArgument.Shortcut")));
			this.mnuEditArgument.ShowShortcut = ((bool)(resources.GetObject("mnuEditArgument.ShowShortcut")));
			this.mnuEditArgument.Text = resources.GetString("mnuEditArgument.Text");
			this.mnuEditArgument.Visible = ((bool)(resources.GetObject("mnuEditArgument.Visible")));
			this.mnuEditArgument.Click += new System.EventHandler(this.btnEditArgument_Click);
			// 
			// mnuInsertTag
			// 
			this.mnuInsertTag.Enabled = ((bool)(resources.GetObject("mnuInsertTag.Enabled")));
			this.mnuInsertTag.Index = 1;
			this.mnuInsertTag.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																									this.mnuTagServer,
																																									this.mnuTagUsername,
                                                                                                                                                                    this.MNUtAGpASSWORD});
			this.mnuInsertTag.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuInsertTag.Shortcut")));
			this.mnuInsertTag.ShowShortcut = ((bool)(resources.GetObject("mnuInsertTag.ShowShortcut")));
			this.mnuInsertTag.Text = resources.GetString("mnuInsertTag.Text");
			this.mnuInsertTag.Visible = ((bool)(resources.GetObject("mnuInsertTag.Visible")));
			// 
			// mnuTagServer
			// 
			this.mnuTagServer.Enabled = ((bool)(resources.GetObject("mnuTagServer.Enabled")));
			this.mnuTagServer.Index = 0;
			this.mnuTagServer.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuTagServer.Shortcut")));
			this.mnuTagServer.ShowShortcut = ((bool)(resources.GetObject("mnuTagServer.ShowShortcut")));
			this.mnuTagServer.Text = resources.GetString("mnuTagServer.Text");
			this.mnuTagServer.Visible = ((bool)(resources.GetObject("mnuTagServer.Visible")));
			this.mnuTagServer.Click += new System.EventHandler(this.mnuTagServer_Click);
			// 
			// mnuTagUsername
			// 
			this.mnuTagUsername.Enabled = ((bool)(resources.GetObject("mnuTagUsername.Enabled")));
			this.mnuTagUsername.Index = 1;
			this.mnuTagUsername.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuTagUsername.Shortcut")));
			this.mnuTagUsername.ShowShortcut = ((bool)(resources.GetObject("mnuTagUsername.ShowShortcut")));
			this.mnuTagUsername.Text = resources.GetString("mnuTagUsername.Text");
			this.mnuTagUsername.Visible = ((bool)(resources.GetObject("mnuTagUsername.Visible")));
			this.mnuTagUsername.Click += new System.EventHandler(this.mnuTagUsername_Click);
			// 
			// MNUtAGpASSWORD
			// 
			this.MNUtAGpASSWORD.Enabled = ((bool)(resources.GetObject("MNUtAGpASSWORD.Enabled")));
			this.MNUtAGpASSWORD.Index = 2;
			this.MNUtAGpASSWORD.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("MNUtAGpASSWORD.Shortcut")));
			this.MNUtAGpASSWORD.ShowShortcut = ((bool)(resources.GetObject("MNUtAGpASSWORD.ShowShortcut")));
			this.MNUtAGpASSWORD.Text = resources.GetString("MNUtAGpASSWORD.Text");
			this.MNUtAGpASSWORD.Visible = ((bool)(resources.GetObject("MNUtAGpASSWORD.Visible")));
			this.MNUtAGpASSWORD.Click += new System.EventHandler(this.MNUtAGpASSWORD_Click);
			// 
			// imgList
			// 
			this.imgList.ImageSize = ((System.Drawing.Size)(resources.GetObject("imgList.ImageSize")));
			this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
			this.imgList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// btnEditScript
			// 
			this.btnEditScript.AccessibleDescription = resources.GetString("btnEditScript.AccessibleDescription");
			this.btnEditScript.AccessibleName = resources.GetString("btnEditScript.AccessibleName");
			this.btnEditScript.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnEditScript.Anchor")));
			this.btnEditScript.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnEditScript.BackgroundImage")));
			this.btnEditScript.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnEditScript.Dock")));
			this.btnEditScript.Enabled = ((bool)(resources.GetObject("btnEditScript.Enabled")));
			this.btnEditScript.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnEditScript.FlatStyle")));
			this.btnEditScript.Font = ((System.Drawing.Font)(resources.GetObject("btnEditScript.Font")));
			this.btnEditScript.Image = ((System.Drawing.Image)(resources.GetObject("btnEditScript.Image")));
			this.btnEditScript.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnEditScript.ImageAlign")));
			this.btnEditScript.ImageIndex = ((int)(resources.GetObject("btnEditScript.ImageIndex")));
			this.btnEditScript.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnEditScript.ImeMode")));
			this.btnEditScript.Location = ((System.Drawing.Point)(resources.GetObject("btnEditScript.Location")));
			this.btnEditScript.Name = "btnEditScript";
			this.btnEditScript.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnEditScript.RightToLeft")));
			this.btnEditScript.Size = ((System.Drawing.Size)(resources.GetObject("btnEditScript.Size")));
			this.btnEditScript.TabIndex = ((int)(resources.GetObject("btnEditScript.TabIndex")));
			this.btnEditScript.Text = resources.GetString("btnEditScript.Text");
			this.btnEditScript.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnEditScript.TextAlign")));
			this.btnEditScript.Visible = ((bool)(resources.GetObject("btnEditScript.Visible")));
			this.btnEditScript.Click += new System.EventHandler(this.btnEditScript_Click);
			// 
			// UnixSSHUserControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.btnEditScript);
			this.Controls.Add(this.lvParameters);
			this.Controls.Add(this.btnScriptFile);
			this.Controls.Add(this.edScriptFile);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.linkLabel1);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.pictureInfo);
			this.Controls.Add(this.label10);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "UnixSSHUserControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.UnixSSHUserControl_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Fills only when the check type is found (nonzero move result); otherwise the designer's
		/// values stay. Only the value column is set here, not descriptions.
		/// </summary>
		private void LoadInitialData()
		{
			try
			{
				if (types.MoveCheckTypeByName(_CheckType) != 0)
				{
					edScriptFile.Text				= types.GetInitProperty("scriptfile");
					
					// Fill parameters in
					FillParametersList(types, true);
				}
			}
			catch(Exception ex)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, ex.Message);
			}
		}

		/// <summary>
		/// Asks for confirmation, then overwrites the script box and the five argument values with
		/// sample properties; descriptions are left as they are.
		/// </summary>
		private void LoadSampleData()
		{
			try
			{
				if (MessageBox.Show(this, _Resource.GetString("IDS_ConfirmLoadSample"), _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.Yes)
				{
					if (types.MoveCheckTypeByName(_CheckType) != 0)
					{
						GlobalConfig	gc		= new GlobalConfig();
						edScriptFile.Text				= types.GetSampleProperty("scriptfile");

						// Fill parameters in
						FillParametersList(types, false);
					}
				}
			}
			catch(Exception ex)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, ex.Message);
			}
		}

		private void LoadCheckData()
		{
			try
			{
				if (rule.MoveToRuleById(_CheckID)) 
				{			
					GlobalConfig gc = new GlobalConfig();
                    // The prefix test below compares in upper case, so with HomeFolder C:\App a
                    // stored c:\app\scripts\a.sh is shown as a.sh.
                    edScriptFile.Text = rule.GetCheckProperty("scriptfile");

					// Remove home folder directory from loaded SampleScriptFile
					if(edScriptFile.Text.ToUpper().StartsWith((gc.HomeFolder + "\\Scripts\\").ToUpper()))
						edScriptFile.Text = edScriptFile.Text.Remove(0, (gc.HomeFolder + "\\Scripts\\").Length);

					// Fill parameters in
					FillParametersList(rule, false);
				}
			}
			catch(Exception ex)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, ex.Message);
			}
		}

		/// <summary>
		/// Picks a branch by the runtime type's full name string, so an object of any other type,
		/// including a subclass, fills nothing. It expects rows 0 to 4 with at least three columns.
		/// A missing one throws, is logged, and leaves earlier rows already changed.
		/// </summary>
		private void FillParametersList(object o, bool init)
		{
			try
			{
                if(o.GetType().FullName == "nsmcrmi.CheckTypes")
				{
					CheckTypes	t = (CheckTypes)o;
                    
					// init chooses GetInitProperty over GetSampleProperty; description columns are
					// not touched in this branch.
					if(init)
					{
						lvParameters.Items[0].SubItems[1].Text = t.GetInitProperty("argument1");
						lvParameters.Items[1].SubItems[1].Text = t.GetInitProperty("argument2");
						lvParameters.Items[2].SubItems[1].Text = t.GetInitProperty("argument3");
						lvParameters.Items[3].SubItems[1].Text = t.GetInitProperty("argument4");
						lvParameters.Items[4].SubItems[1].Text = t.GetInitProperty("argument5");
					}
					else
					{
						lvParameters.Items[0].SubItems[1].Text = t.GetSampleProperty("argument1");
						lvParameters.Items[1].SubItems[1].Text = t.GetSampleProperty("argument2");
						lvParameters.Items[2].SubItems[1].Text = t.GetSampleProperty("argument3");
						lvParameters.Items[3].SubItems[1].Text = t.GetSampleProperty("argument4");
						lvParameters.Items[4].SubItems[1].Text = t.GetSampleProperty("argument5");
					}
				}

				// A stored rule supplies both values and descriptions, using the same argumentN
				// and descriptionN keys that SetCheckProperties writes.
				if (o.GetType().FullName == "nsmcrmi.Rules")
				{
					Rules		c = (Rules)o;

					lvParameters.Items[0].SubItems[1].Text = c.GetCheckProperty("argument1");
					lvParameters.Items[1].SubItems[1].Text = c.GetCheckProperty("argument2");
					lvParameters.Items[2].SubItems[1].Text = c.GetCheckProperty("argument3");
					lvParameters.Items[3].SubItems[1].Text = c.GetCheckProperty("argument4");
					lvParameters.Items[4].SubItems[1].Text = c.GetCheckProperty("argument5");

					lvParameters.Items[0].SubItems[2].Text = c.GetCheckProperty("description1");
					lvParameters.Items[1].SubItems[2].Text = c.GetCheckProperty("description2");
					lvParameters.Items[2].SubItems[2].Text = c.GetCheckProperty("description3");
					lvParameters.Items[3].SubItems[2].Text = c.GetCheckProperty("description4");
                    lvParameters.Items[4].SubItems[2].Text = c.GetCheckProperty("description5");
				}
			}
			catch(Exception ex)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, "Exception: " + ex.Message);
			}
		}


		/// <summary>
		/// Ignores sender and e, so callers pass null; the event is raised only when someone
		/// subscribed.
		/// </summary>
		private void DialogChanged(object sender, EventArgs e)
		{
			if (OnChange != null)
				OnChange();
		}

		/// <summary>
		/// Fills the check type's name template: with template "SSH %file% on %check_target%",
		/// computer srv1 and script C:\s\x.sh it gives "SSH x.sh on srv1". If that name already
		/// exists in the folder it tries "SSH x.sh on srv1 (1)", then "(2)", and so on.
		/// </summary>
		private string BuildCheckName(string computerName, Rules rules, long folderID)
		{
			try
			{
				string	ruleName = null;
				// If the check type is not found, ruleName stays null and the Replace below
				// throws. The catch then logs and rethrows it.
				if (types.MoveCheckTypeByName(_CheckType) != 0)
					ruleName = types.GetCheckTypeProperty("RuleNameTemplate");

				ruleName = ruleName.Replace("%check_target%", computerName);

				string	shortScriptfile = null;
				// If GetFileName throws, or yields an empty name for text ending in a separator,
				// the whole trimmed text is used instead.
				try
				{
					shortScriptfile = Path.GetFileName(edScriptFile.Text.Trim());
				}
				catch(Exception)
				{
				}
				if(shortScriptfile == null || shortScriptfile.Length <= 0)
					shortScriptfile	= edScriptFile.Text.Trim();

				ruleName = ruleName.Replace("%file%", shortScriptfile);
				// The placeholder is replaced with an empty string so it never shows in the name.
				ruleName = ruleName.Replace("%private_key_file%", "");

				// Check rules from where to begin
				string	rule_name = ruleName;
				int		nSuffix = 0;
				// A nonzero result means the name is taken in that folder; the suffix counts up
				// from 1 until a free name is found.
				while (rules.MoveToRuleByNameInFolder(rule_name, folderID) != 0)
					rule_name = ruleName + " (" + (++nSuffix) + ")";
				
				return rule_name;
			}
			catch(Exception ex)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, ex.Message);
				throw;
			}
		}

		/// <summary>
		/// True only when the check type is found and its property is exactly "1"; a missing type
		/// or any exception gives false.
		/// </summary>
		private bool UseTargetMachine()
		{
			bool ret_val = false;
			try
			{
				if (types.MoveCheckTypeByName(_CheckType) != 0)
				{
					if (types.GetCheckTypeProperty("UseTargetMachine") == "1")
						ret_val = true;
					else
						ret_val = false;
				}
			}
			catch(Exception ex)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, ex.Message);
			}
			return ret_val;
		}

		/// <summary>
		/// Writes to whatever rule the passed object is positioned on, so callers position it first
		/// (AddRule or MoveToRuleById). Rows 0 to 4 map to argument1-5 and description1-5. Failures
		/// are logged and rethrown so AddCheck can delete a half-built rule.
		/// </summary>
		private void SetCheckProperties(ref Rules rule)
		{
			try
			{
				GlobalConfig	gc		= new GlobalConfig();

				// A bare name with no path separator is stored as the full path under
				// HomeFolder\Scripts. LoadCheckData strips that same prefix again, so a round trip
				// shows the short name.
				if(edScriptFile.Text.Trim().IndexOfAny(new char[] {'\\', '/'}) < 0)
					rule.SetCheckProperty("scriptfile", gc.HomeFolder + "\\Scripts\\" + edScriptFile.Text.Trim());
				else
					rule.SetCheckProperty("scriptfile", edScriptFile.Text.Trim());

                rule.SetCheckProperty("argument1", lvParameters.Items[0].SubItems[1].Text);
                rule.SetCheckProperty("description1", lvParameters.Items[0].SubItems[2].Text);
				
                rule.SetCheckProperty("argument2", lvParameters.Items[1].SubItems[1].Text);
                rule.SetCheckProperty("description2", lvParameters.Items[1].SubItems[2].Text);

                rule.SetCheckProperty("argument3", lvParameters.Items[2].SubItems[1].Text);
                rule.SetCheckProperty("description3", lvParameters.Items[2].SubItems[2].Text);

                rule.SetCheckProperty("argument4", lvParameters.Items[3].SubItems[1].Text);
                rule.SetCheckProperty("description4", lvParameters.Items[3].SubItems[2].Text);
				
                rule.SetCheckProperty("argument5", lvParameters.Items[4].SubItems[1].Text);
                rule.SetCheckProperty("description5", lvParameters.Items[4].SubItems[2].Text);

				// Timeout is always written as the fixed string "15"; no control on the form
				// supplies it.
				rule.SetCheckProperty("Timeout", "15");
			}
			catch(Exception ex)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, ex.Message);
				throw;
			}
		}

		/// <summary>
		/// The dialog returns a full path, which SetCheckProperties stores as it stands because it
		/// contains a separator.
		/// </summary>
		private void btnScriptFile_Click(object sender, System.EventArgs e)
		{
			try
			{
				openFileDialogScriptFile.InitialDirectory = "Scripts";
				if(openFileDialogScriptFile.ShowDialog() == DialogResult.OK)
				{
					edScriptFile.Text = openFileDialogScriptFile.FileName;
				}
			}
			catch(Exception ex)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, "Exception: " + ex.Message);
			}
		}

		private void btnPrivateKeyFile_Click(object sender, System.EventArgs e)
		{
			openFileDialogPrivateKeyFile.ShowDialog();
		}

		#region ICheckPlugin
		/// <summary>
		/// Silent suppresses message boxes and focus changes. The text passes if it names an
		/// existing file as given or under HomeFolder\Scripts. The single | evaluates both
		/// File.Exists calls.
		/// </summary>
		public bool ValidateData(bool Silent)
		{
			if(edScriptFile.Text.Trim().Length <= 0)
			{
				if(!Silent)
				{
					MessageBox.Show(this, _Resource.GetString("IDS_MustEnterScriptFileName"), _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					edScriptFile.Focus();
				}
				return false;
			}

			GlobalConfig gc = new GlobalConfig();
			if(!(File.Exists(edScriptFile.Text.Trim()) | File.Exists(gc.HomeFolder + "\\Scripts\\" + edScriptFile.Text.Trim())))
			{
				if(!Silent)
				{
					edScriptFile.Focus();
					MessageBox.Show(this, _Resource.GetString("IDS_FileNotExist"), _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				return false;
			}

			return true;
		}

		/// <summary>
		/// Nothing to undo: form edits reach a rule only through Save or AddCheck.
		/// </summary>
		public void Cancel()
		{

		}
		#endregion

		#region ICheckPlugin
		/// <summary>
		/// Raised on script text changes and on argument edits through DialogChanged.
		/// </summary>
		public event OnChangeEvent OnChange;

		/// <summary>
		/// Explicit interface member that does nothing; the control's own resources are released by
		/// the Dispose override.
		/// </summary>
		void ICheckPlugin.Dispose()
		{
		}

		/// <summary>
		/// Returns one ID per computer name. foldersId must be at least as long as computersNames.
		/// If an exception is thrown part way, the rest of the IDs stay 0, and any rules already
		/// added are kept; a rule that could not be configured is removed again and its ID is 0.
		/// </summary>
		public long[] AddCheck(string[] computersNames, long[] foldersId)
		{
			// One slot per computer, zero-filled, so any computer not processed reports ID 0.
			long[]	newIDs = new long[computersNames.Length];

			try
			{
				rule.FilterType	= _CheckType;

				for(int nIndex = 0; nIndex < computersNames.Length; nIndex++)
				{
					// Create new rule
					string	ruleName = BuildCheckName(computersNames[nIndex], rule, foldersId[nIndex]);

					// The Set calls below take no rule ID and act on the Rules object's current
					// rule.
					newIDs[nIndex] = rule.AddRule();

					// Set rule general properties
					rule.SetRuleProperty("", "Name", ruleName);
					rule.SetRuleAttribute("parent", foldersId[nIndex].ToString());
					rule.SetRuleAttribute("internaltype", _CheckType);

					// Set rule specific check properties
					try
					{
						SetCheckProperties(ref rule);
					}
					catch
					{
						// The half-configured rule is deleted and its ID cleared before
						// rethrowing; the outer catch logs it and stops the loop.
						rule.DeleteCheck(newIDs[nIndex]);
						newIDs[nIndex] = 0;
						throw;
					}
				}
			}
			catch(Exception ex)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, ex.Message);
			}

			return newIDs;
		}

		/// <summary>
		/// Must run before any other member. A wrong object type makes a cast throw, which is
		/// logged, leaving later fields unset. checkId is ignored in wizard mode.
		/// </summary>
		public void Initialize(CheckEnvironment environment, string checkType, long checkId, object crmiRules, object crmiCheckTypes)
		{
			try
			{
				_CheckType	= checkType;
				types		= (CheckTypes)crmiCheckTypes;
				rule		= (Rules)crmiRules;

				if(environment == CheckEnvironment.NewCheckWizzard)
				{
					LoadInitialData();
				}
				else
				{
					_CheckID = checkId;
					LoadCheckData();
				}
			}
			catch(Exception ex)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, "Exception: " + ex.Message);
			}
		}

        /// <summary>
        /// Returns this control so the host can embed it.
        /// </summary>
        public UserControl PluginControl
        {
            get { return this; }
        }

		/// <summary>
		/// If the rule ID is not found, nothing is written and no error is raised; other exceptions
		/// are rethrown to the host.
		/// </summary>
		public void Save()
		{
			try
			{
				rule.FilterType = _CheckType;
				if(rule.MoveToRuleById(_CheckID))
				{
					SetCheckProperties(ref rule);
				}
			}
			catch(Exception ex)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, ex.Message);
				throw;
			}
		}
		#endregion

		private void linkLabel1_Click(object sender, System.EventArgs e)
		{
			LoadSampleData();
		}

		/// <summary>
		/// The edit button is enabled only while the box holds nonblank text.
		/// </summary>
		private void edScriptFile_TextChanged(object sender, System.EventArgs e)
		{
			btnEditScript.Enabled = (edScriptFile.Text.Trim().Length > 0);
			
			if (OnChange != null)
				OnChange();
		}

		private void edPrivateKeyFile_TextChanged(object sender, System.EventArgs e)
		{
			if (OnChange != null)
				OnChange();
		}

		private void edArguments_TextChanged(object sender, System.EventArgs e)
		{
			if (OnChange != null)
				OnChange();
		}


		/// <summary>
		/// The new row's first column is the row count before adding, so with five rows it reads
		/// "5".
		/// </summary>
		private void btnAddArgument_Click(object sender, System.EventArgs e)
		{
			try
			{
				DlgEdit		dlg = new DlgEdit();

				if(dlg.ShowDialog() == DialogResult.OK)
				{
					// Add required argument
					ListViewItem	item = lvParameters.Items.Add(lvParameters.Items.Count.ToString());
					item.ImageIndex		 = 0;
					item.SubItems.Add(dlg.txValue.Text.Trim());
					item.SubItems.Add(dlg.txDescription.Text.Trim());

					// Notify
					DialogChanged(this, null);
				}
			}
			catch(Exception ex)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, "Exception: " + ex.Message);
			}
		}

		/// <summary>
		/// Acts on the first selected row only (the list allows one selection). It copies the value
		/// and description into the dialog and writes back trimmed text on OK.
		/// </summary>
		private void btnEditArgument_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(lvParameters.SelectedItems.Count > 0)
				{
					using(DlgEdit		dlg = new DlgEdit())
					{
					dlg.txValue.Text			= lvParameters.SelectedItems[0].SubItems[1].Text;
					dlg.txDescription.Text		= lvParameters.SelectedItems[0].SubItems[2].Text;

					if(dlg.ShowDialog() == DialogResult.OK)
					{
						lvParameters.SelectedItems[0].SubItems[1].Text = dlg.txValue.Text.Trim();
						lvParameters.SelectedItems[0].SubItems[2].Text = dlg.txDescription.Text.Trim();
							
						// Notify
						DialogChanged(this, null);
					}
					}
				}
			}
			catch(Exception ex)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, "Exception: " + ex.Message);
			}
		}

		/// <summary>
		/// Removes the selected row and notifies the host; without a selection it does nothing.
		/// </summary>
		private void btnRemoveArgument_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(lvParameters.SelectedItems.Count > 0)
				{
					lvParameters.Items.Remove(lvParameters.SelectedItems[0]);

					// Notify
					DialogChanged(this, null);
				}
			}
			catch(Exception ex)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, "Exception: " + ex.Message);
			}
		}

		/// <summary>
		/// Reuses the edit handler, so a double-click with no selection does nothing.
		/// </summary>
		private void lvParameters_DoubleClick(object sender, System.EventArgs e)
		{
			btnEditArgument_Click(this, null);
		}

		private void lvParameters_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Attaches the image list at load time and gives each designer row image 0. A failed focus
		/// call is ignored so loading still completes.
		/// </summary>
		private void UnixSSHUserControl_Load(object sender, System.EventArgs e)
		{
			try
			{
				lvParameters.SmallImageList		= imgList;
				foreach(ListViewItem item in lvParameters.Items)
					item.ImageIndex		 = 0;
			}
			catch(Exception ex)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, "Exception: " + ex.Message);
			}

			// Set focus at start
			try
			{
				edScriptFile.Focus();
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Shows the edit item only with a selection; the tag submenu stays visible, and its
		/// handlers do nothing without one.
		/// </summary>
		private void popupArguments_Popup(object sender, System.EventArgs e)
		{
			mnuEditArgument.Visible = lvParameters.SelectedItems.Count>0;
		}

		/// <summary>
		/// Tries the path as given first, then under HomeFolder\Scripts, the same order
		/// ValidateData accepts, and opens the first match in Notepad.
		/// </summary>
		private void btnEditScript_Click(object sender, System.EventArgs e)
		{
			try		
			{
				if (edScriptFile.Text.Trim().Length > 0)
				{
					GlobalConfig	gc		= new GlobalConfig();
					if(File.Exists(edScriptFile.Text.Trim()))
						Process.Start("notepad", edScriptFile.Text.Trim());
					else if(File.Exists(gc.HomeFolder + "\\Scripts\\" + edScriptFile.Text.Trim()))
						Process.Start("notepad", gc.HomeFolder + "\\Scripts\\" + edScriptFile.Text.Trim());
					else
						MessageBox.Show(this, _Resource.GetString("IDS_FileDoesNotExist"), _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			catch(Exception ex)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, "Exception: " + ex.Message);
			}
		}

		/// <summary>
		/// Pre-fills the value with %CHECK_TARGET% and keeps the row's description; the user can
		/// still change both before OK.
		/// </summary>
		private void mnuTagServer_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(lvParameters.SelectedItems.Count > 0)
				{
					DlgEdit		dlg = new DlgEdit();

					dlg.txValue.Text			= "%CHECK_TARGET%";
					dlg.txDescription.Text		= lvParameters.SelectedItems[0].SubItems[2].Text;

					if(dlg.ShowDialog() == DialogResult.OK)
					{
						lvParameters.SelectedItems[0].SubItems[1].Text = dlg.txValue.Text.Trim();
						lvParameters.SelectedItems[0].SubItems[2].Text = dlg.txDescription.Text.Trim();

						// Notify
						DialogChanged(this, null);
					}
				}
			}
			catch(Exception ex)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, "Exception: " + ex.Message);
			}
		}

		/// <summary>
		/// Same as the server tag handler, but pre-fills %USERNAME%.
		/// </summary>
		private void mnuTagUsername_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(lvParameters.SelectedItems.Count > 0)
				{
					DlgEdit		dlg = new DlgEdit();

					dlg.txValue.Text			= "%USERNAME%";
					dlg.txDescription.Text		= lvParameters.SelectedItems[0].SubItems[2].Text;

					if(dlg.ShowDialog() == DialogResult.OK)
					{
						lvParameters.SelectedItems[0].SubItems[1].Text = dlg.txValue.Text.Trim();
						lvParameters.SelectedItems[0].SubItems[2].Text = dlg.txDescription.Text.Trim();

						// Notify
						DialogChanged(this, null);
					}
				}
			}
			catch(Exception ex)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, "Exception: " + ex.Message);
			}
		}

		/// <summary>
		/// Same as the server tag handler, but pre-fills %PASSWORD%.
		/// </summary>
		private void MNUtAGpASSWORD_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(lvParameters.SelectedItems.Count > 0)
				{
					DlgEdit		dlg = new DlgEdit();

					dlg.txValue.Text			= "%PASSWORD%";
					dlg.txDescription.Text		= lvParameters.SelectedItems[0].SubItems[2].Text;

					if(dlg.ShowDialog() == DialogResult.OK)
					{
						lvParameters.SelectedItems[0].SubItems[1].Text = dlg.txValue.Text.Trim();
						lvParameters.SelectedItems[0].SubItems[2].Text = dlg.txDescription.Text.Trim();

						// Notify
						DialogChanged(this, null);
					}
				}
			}
			catch(Exception ex)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, "Exception: " + ex.Message);
			}
		}
	}
}
