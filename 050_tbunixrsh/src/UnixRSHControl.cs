/*
 * A WinForms user control for editing one kind of check rule: its RSHCommand, RSHUsername,
 * Timeout, StrToMatch and IfMatchFail properties. The host must call Initialize first. It stores
 * the Rules and CheckTypes objects and fills the fields from the check type's initial values in
 * the new-check wizard, or from the stored rule otherwise. It also creates the string resources
 * that ValidateData and the sample link use. Save writes the fields back to the rule with the
 * saved id, and AddCheck creates one rule per computer. Each edit, including those made while
 * loading, raises OnChange.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using nsmcrmi;
using GarreNo;
using CommInterface;

namespace tbunixrsh
{
	public class UnixRSHControl : System.Windows.Forms.UserControl, ICheckPlugin
	{	
		private System.Windows.Forms.Label lblBox;
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.Label lblUp;
		private System.Windows.Forms.PictureBox imgInfo;
		private System.Windows.Forms.Label lblClick;
		private System.Windows.Forms.LinkLabel llblhere;
		private System.Windows.Forms.Label lblLoad;
		private System.Windows.Forms.TextBoxV txCommand;
		private System.Windows.Forms.Label lblCommand;
		private System.Windows.Forms.Label lblUsername;
		private System.Windows.Forms.TextBoxV txUsername;
		private System.Windows.Forms.Label lblScript;
		private System.Windows.Forms.TextBoxV txTimeout;
		private System.Windows.Forms.Label lblMs;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblDetail;
		private System.Windows.Forms.TextBoxV txSearchString;
		private System.Windows.Forms.RadioButton rbSuccess;
		private System.Windows.Forms.RadioButton rbError;
		/// <summary>
		/// Set only when Initialize runs outside the new-check wizard; Save looks the rule up by
		/// this id, so in the wizard it keeps its default of 0.
		/// </summary>
		private long _CheckId;
		private string _CheckType;
		private ResStrings _Resource = null ;
		/// <summary>
		/// Rules and CheckTypes act as cursors: the Move* calls below change which rule or type
		/// later Get/Set calls act on, so code that moves them also moves the shared position.
		/// </summary>
		private Rules _Rules = null;
		private CheckTypes _CheckTypes = null;		
		private System.ComponentModel.Container components = null;

		public UnixRSHControl()
		{				
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();				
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UnixRSHControl));
			this.lblUp = new System.Windows.Forms.Label();
			this.txCommand = new System.Windows.Forms.TextBoxV();
			this.lblBox = new System.Windows.Forms.Label();
			this.lblText = new System.Windows.Forms.Label();
			this.imgInfo = new System.Windows.Forms.PictureBox();
			this.lblClick = new System.Windows.Forms.Label();
			this.llblhere = new System.Windows.Forms.LinkLabel();
			this.lblLoad = new System.Windows.Forms.Label();
			this.lblCommand = new System.Windows.Forms.Label();
			this.lblUsername = new System.Windows.Forms.Label();
			this.txUsername = new System.Windows.Forms.TextBoxV();
			this.lblScript = new System.Windows.Forms.Label();
			this.txTimeout = new System.Windows.Forms.TextBoxV();
			this.lblMs = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.lblDetail = new System.Windows.Forms.Label();
			this.txSearchString = new System.Windows.Forms.TextBoxV();
			this.rbSuccess = new System.Windows.Forms.RadioButton();
			this.rbError = new System.Windows.Forms.RadioButton();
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
			// txCommand
			// 
			this.txCommand.AccessibleDescription = resources.GetString("txCommand.AccessibleDescription");
			this.txCommand.AccessibleName = resources.GetString("txCommand.AccessibleName");
			this.txCommand.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txCommand.Anchor")));
			this.txCommand.AutoSize = ((bool)(resources.GetObject("txCommand.AutoSize")));
			this.txCommand.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txCommand.BackgroundImage")));
			this.txCommand.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txCommand.Dock")));
			this.txCommand.Enabled = ((bool)(resources.GetObject("txCommand.Enabled")));
			this.txCommand.Font = ((System.Drawing.Font)(resources.GetObject("txCommand.Font")));
			this.txCommand.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txCommand.ImeMode")));
			this.txCommand.InvalidChars = "";
			this.txCommand.Location = ((System.Drawing.Point)(resources.GetObject("txCommand.Location")));
			this.txCommand.MaxLength = ((int)(resources.GetObject("txCommand.MaxLength")));
			this.txCommand.Multiline = ((bool)(resources.GetObject("txCommand.Multiline")));
			this.txCommand.Name = "txCommand";
			this.txCommand.PasswordChar = ((char)(resources.GetObject("txCommand.PasswordChar")));
			this.txCommand.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txCommand.RightToLeft")));
			this.txCommand.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txCommand.ScrollBars")));
			this.txCommand.Size = ((System.Drawing.Size)(resources.GetObject("txCommand.Size")));
			this.txCommand.TabIndex = ((int)(resources.GetObject("txCommand.TabIndex")));
			this.txCommand.Text = resources.GetString("txCommand.Text");
			this.txCommand.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txCommand.TextAlign")));
			this.txCommand.ValidationType = System.Windows.Forms.ValidationType.AllCharactersValid;
			this.txCommand.Visible = ((bool)(resources.GetObject("txCommand.Visible")));
			this.txCommand.WordWrap = ((bool)(resources.GetObject("txCommand.WordWrap")));
			this.txCommand.TextChanged += new System.EventHandler(this.txCommand_TextChanged);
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
			// lblText
			// 
			this.lblText.AccessibleDescription = resources.GetString("lblText.AccessibleDescription");
			this.lblText.AccessibleName = resources.GetString("lblText.AccessibleName");
			this.lblText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblText.Anchor")));
			this.lblText.AutoSize = ((bool)(resources.GetObject("lblText.AutoSize")));
			this.lblText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblText.Dock")));
			this.lblText.Enabled = ((bool)(resources.GetObject("lblText.Enabled")));
			this.lblText.Font = ((System.Drawing.Font)(resources.GetObject("lblText.Font")));
			this.lblText.Image = ((System.Drawing.Image)(resources.GetObject("lblText.Image")));
			this.lblText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblText.ImageAlign")));
			this.lblText.ImageIndex = ((int)(resources.GetObject("lblText.ImageIndex")));
			this.lblText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblText.ImeMode")));
			this.lblText.Location = ((System.Drawing.Point)(resources.GetObject("lblText.Location")));
			this.lblText.Name = "lblText";
			this.lblText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblText.RightToLeft")));
			this.lblText.Size = ((System.Drawing.Size)(resources.GetObject("lblText.Size")));
			this.lblText.TabIndex = ((int)(resources.GetObject("lblText.TabIndex")));
			this.lblText.Text = resources.GetString("lblText.Text");
			this.lblText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblText.TextAlign")));
			this.lblText.Visible = ((bool)(resources.GetObject("lblText.Visible")));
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
			// llblhere
			// 
			this.llblhere.AccessibleDescription = resources.GetString("llblhere.AccessibleDescription");
			this.llblhere.AccessibleName = resources.GetString("llblhere.AccessibleName");
			this.llblhere.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("llblhere.Anchor")));
			this.llblhere.AutoSize = ((bool)(resources.GetObject("llblhere.AutoSize")));
			this.llblhere.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("llblhere.Dock")));
			this.llblhere.Enabled = ((bool)(resources.GetObject("llblhere.Enabled")));
			this.llblhere.Font = ((System.Drawing.Font)(resources.GetObject("llblhere.Font")));
			this.llblhere.Image = ((System.Drawing.Image)(resources.GetObject("llblhere.Image")));
			this.llblhere.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("llblhere.ImageAlign")));
			this.llblhere.ImageIndex = ((int)(resources.GetObject("llblhere.ImageIndex")));
			this.llblhere.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("llblhere.ImeMode")));
			this.llblhere.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("llblhere.LinkArea")));
			this.llblhere.Location = ((System.Drawing.Point)(resources.GetObject("llblhere.Location")));
			this.llblhere.Name = "llblhere";
			this.llblhere.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("llblhere.RightToLeft")));
			this.llblhere.Size = ((System.Drawing.Size)(resources.GetObject("llblhere.Size")));
			this.llblhere.TabIndex = ((int)(resources.GetObject("llblhere.TabIndex")));
			this.llblhere.TabStop = true;
			this.llblhere.Text = resources.GetString("llblhere.Text");
			this.llblhere.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("llblhere.TextAlign")));
			this.llblhere.Visible = ((bool)(resources.GetObject("llblhere.Visible")));
			this.llblhere.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblhere_LinkClicked);
			// 
			// lblLoad
			// 
			this.lblLoad.AccessibleDescription = resources.GetString("lblLoad.AccessibleDescription");
			this.lblLoad.AccessibleName = resources.GetString("lblLoad.AccessibleName");
			this.lblLoad.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblLoad.Anchor")));
			this.lblLoad.AutoSize = ((bool)(resources.GetObject("lblLoad.AutoSize")));
			this.lblLoad.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblLoad.Dock")));
			this.lblLoad.Enabled = ((bool)(resources.GetObject("lblLoad.Enabled")));
			this.lblLoad.Font = ((System.Drawing.Font)(resources.GetObject("lblLoad.Font")));
			this.lblLoad.Image = ((System.Drawing.Image)(resources.GetObject("lblLoad.Image")));
			this.lblLoad.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLoad.ImageAlign")));
			this.lblLoad.ImageIndex = ((int)(resources.GetObject("lblLoad.ImageIndex")));
			this.lblLoad.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblLoad.ImeMode")));
			this.lblLoad.Location = ((System.Drawing.Point)(resources.GetObject("lblLoad.Location")));
			this.lblLoad.Name = "lblLoad";
			this.lblLoad.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblLoad.RightToLeft")));
			this.lblLoad.Size = ((System.Drawing.Size)(resources.GetObject("lblLoad.Size")));
			this.lblLoad.TabIndex = ((int)(resources.GetObject("lblLoad.TabIndex")));
			this.lblLoad.Text = resources.GetString("lblLoad.Text");
			this.lblLoad.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLoad.TextAlign")));
			this.lblLoad.Visible = ((bool)(resources.GetObject("lblLoad.Visible")));
			// 
			// lblCommand
			// 
			this.lblCommand.AccessibleDescription = resources.GetString("lblCommand.AccessibleDescription");
			this.lblCommand.AccessibleName = resources.GetString("lblCommand.AccessibleName");
			this.lblCommand.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCommand.Anchor")));
			this.lblCommand.AutoSize = ((bool)(resources.GetObject("lblCommand.AutoSize")));
			this.lblCommand.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCommand.Dock")));
			this.lblCommand.Enabled = ((bool)(resources.GetObject("lblCommand.Enabled")));
			this.lblCommand.Font = ((System.Drawing.Font)(resources.GetObject("lblCommand.Font")));
			this.lblCommand.Image = ((System.Drawing.Image)(resources.GetObject("lblCommand.Image")));
			this.lblCommand.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCommand.ImageAlign")));
			this.lblCommand.ImageIndex = ((int)(resources.GetObject("lblCommand.ImageIndex")));
			this.lblCommand.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCommand.ImeMode")));
			this.lblCommand.Location = ((System.Drawing.Point)(resources.GetObject("lblCommand.Location")));
			this.lblCommand.Name = "lblCommand";
			this.lblCommand.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCommand.RightToLeft")));
			this.lblCommand.Size = ((System.Drawing.Size)(resources.GetObject("lblCommand.Size")));
			this.lblCommand.TabIndex = ((int)(resources.GetObject("lblCommand.TabIndex")));
			this.lblCommand.Text = resources.GetString("lblCommand.Text");
			this.lblCommand.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCommand.TextAlign")));
			this.lblCommand.Visible = ((bool)(resources.GetObject("lblCommand.Visible")));
			// 
			// lblUsername
			// 
			this.lblUsername.AccessibleDescription = resources.GetString("lblUsername.AccessibleDescription");
			this.lblUsername.AccessibleName = resources.GetString("lblUsername.AccessibleName");
			this.lblUsername.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblUsername.Anchor")));
			this.lblUsername.AutoSize = ((bool)(resources.GetObject("lblUsername.AutoSize")));
			this.lblUsername.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblUsername.Dock")));
			this.lblUsername.Enabled = ((bool)(resources.GetObject("lblUsername.Enabled")));
			this.lblUsername.Font = ((System.Drawing.Font)(resources.GetObject("lblUsername.Font")));
			this.lblUsername.Image = ((System.Drawing.Image)(resources.GetObject("lblUsername.Image")));
			this.lblUsername.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblUsername.ImageAlign")));
			this.lblUsername.ImageIndex = ((int)(resources.GetObject("lblUsername.ImageIndex")));
			this.lblUsername.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblUsername.ImeMode")));
			this.lblUsername.Location = ((System.Drawing.Point)(resources.GetObject("lblUsername.Location")));
			this.lblUsername.Name = "lblUsername";
			this.lblUsername.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblUsername.RightToLeft")));
			this.lblUsername.Size = ((System.Drawing.Size)(resources.GetObject("lblUsername.Size")));
			this.lblUsername.TabIndex = ((int)(resources.GetObject("lblUsername.TabIndex")));
			this.lblUsername.Text = resources.GetString("lblUsername.Text");
			this.lblUsername.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblUsername.TextAlign")));
			this.lblUsername.Visible = ((bool)(resources.GetObject("lblUsername.Visible")));
			// 
			// txUsername
			// 
			this.txUsername.AccessibleDescription = resources.GetString("txUsername.AccessibleDescription");
			this.txUsername.AccessibleName = resources.GetString("txUsername.AccessibleName");
			this.txUsername.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txUsername.Anchor")));
			this.txUsername.AutoSize = ((bool)(resources.GetObject("txUsername.AutoSize")));
			this.txUsername.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txUsername.BackgroundImage")));
			this.txUsername.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txUsername.Dock")));
			this.txUsername.Enabled = ((bool)(resources.GetObject("txUsername.Enabled")));
			this.txUsername.Font = ((System.Drawing.Font)(resources.GetObject("txUsername.Font")));
			this.txUsername.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txUsername.ImeMode")));
			this.txUsername.InvalidChars = "";
			this.txUsername.Location = ((System.Drawing.Point)(resources.GetObject("txUsername.Location")));
			this.txUsername.MaxLength = ((int)(resources.GetObject("txUsername.MaxLength")));
			this.txUsername.Multiline = ((bool)(resources.GetObject("txUsername.Multiline")));
			this.txUsername.Name = "txUsername";
			this.txUsername.PasswordChar = ((char)(resources.GetObject("txUsername.PasswordChar")));
			this.txUsername.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txUsername.RightToLeft")));
			this.txUsername.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txUsername.ScrollBars")));
			this.txUsername.Size = ((System.Drawing.Size)(resources.GetObject("txUsername.Size")));
			this.txUsername.TabIndex = ((int)(resources.GetObject("txUsername.TabIndex")));
			this.txUsername.Text = resources.GetString("txUsername.Text");
			this.txUsername.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txUsername.TextAlign")));
			this.txUsername.ValidationType = System.Windows.Forms.ValidationType.AllCharactersValid;
			this.txUsername.Visible = ((bool)(resources.GetObject("txUsername.Visible")));
			this.txUsername.WordWrap = ((bool)(resources.GetObject("txUsername.WordWrap")));
			this.txUsername.TextChanged += new System.EventHandler(this.txUsername_TextChanged);
			// 
			// lblScript
			// 
			this.lblScript.AccessibleDescription = resources.GetString("lblScript.AccessibleDescription");
			this.lblScript.AccessibleName = resources.GetString("lblScript.AccessibleName");
			this.lblScript.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblScript.Anchor")));
			this.lblScript.AutoSize = ((bool)(resources.GetObject("lblScript.AutoSize")));
			this.lblScript.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblScript.Dock")));
			this.lblScript.Enabled = ((bool)(resources.GetObject("lblScript.Enabled")));
			this.lblScript.Font = ((System.Drawing.Font)(resources.GetObject("lblScript.Font")));
			this.lblScript.Image = ((System.Drawing.Image)(resources.GetObject("lblScript.Image")));
			this.lblScript.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblScript.ImageAlign")));
			this.lblScript.ImageIndex = ((int)(resources.GetObject("lblScript.ImageIndex")));
			this.lblScript.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblScript.ImeMode")));
			this.lblScript.Location = ((System.Drawing.Point)(resources.GetObject("lblScript.Location")));
			this.lblScript.Name = "lblScript";
			this.lblScript.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblScript.RightToLeft")));
			this.lblScript.Size = ((System.Drawing.Size)(resources.GetObject("lblScript.Size")));
			this.lblScript.TabIndex = ((int)(resources.GetObject("lblScript.TabIndex")));
			this.lblScript.Text = resources.GetString("lblScript.Text");
			this.lblScript.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblScript.TextAlign")));
			this.lblScript.Visible = ((bool)(resources.GetObject("lblScript.Visible")));
			// 
			// txTimeout
			// 
			this.txTimeout.AccessibleDescription = resources.GetString("txTimeout.AccessibleDescription");
			this.txTimeout.AccessibleName = resources.GetString("txTimeout.AccessibleName");
			this.txTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txTimeout.Anchor")));
			this.txTimeout.AutoSize = ((bool)(resources.GetObject("txTimeout.AutoSize")));
			this.txTimeout.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txTimeout.BackgroundImage")));
			this.txTimeout.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txTimeout.Dock")));
			this.txTimeout.Enabled = ((bool)(resources.GetObject("txTimeout.Enabled")));
			this.txTimeout.Font = ((System.Drawing.Font)(resources.GetObject("txTimeout.Font")));
			this.txTimeout.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txTimeout.ImeMode")));
			this.txTimeout.InvalidChars = "";
			this.txTimeout.Location = ((System.Drawing.Point)(resources.GetObject("txTimeout.Location")));
			this.txTimeout.MaxLength = ((int)(resources.GetObject("txTimeout.MaxLength")));
			this.txTimeout.Multiline = ((bool)(resources.GetObject("txTimeout.Multiline")));
			this.txTimeout.Name = "txTimeout";
			this.txTimeout.PasswordChar = ((char)(resources.GetObject("txTimeout.PasswordChar")));
			this.txTimeout.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txTimeout.RightToLeft")));
			this.txTimeout.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txTimeout.ScrollBars")));
			this.txTimeout.Size = ((System.Drawing.Size)(resources.GetObject("txTimeout.Size")));
			this.txTimeout.TabIndex = ((int)(resources.GetObject("txTimeout.TabIndex")));
			this.txTimeout.Text = resources.GetString("txTimeout.Text");
			this.txTimeout.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txTimeout.TextAlign")));
			this.txTimeout.ValidationType = System.Windows.Forms.ValidationType.Numeric;
			this.txTimeout.Visible = ((bool)(resources.GetObject("txTimeout.Visible")));
			this.txTimeout.WordWrap = ((bool)(resources.GetObject("txTimeout.WordWrap")));
			this.txTimeout.TextChanged += new System.EventHandler(this.txTimeout_TextChanged);
			// 
			// lblMs
			// 
			this.lblMs.AccessibleDescription = resources.GetString("lblMs.AccessibleDescription");
			this.lblMs.AccessibleName = resources.GetString("lblMs.AccessibleName");
			this.lblMs.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblMs.Anchor")));
			this.lblMs.AutoSize = ((bool)(resources.GetObject("lblMs.AutoSize")));
			this.lblMs.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblMs.Dock")));
			this.lblMs.Enabled = ((bool)(resources.GetObject("lblMs.Enabled")));
			this.lblMs.Font = ((System.Drawing.Font)(resources.GetObject("lblMs.Font")));
			this.lblMs.Image = ((System.Drawing.Image)(resources.GetObject("lblMs.Image")));
			this.lblMs.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMs.ImageAlign")));
			this.lblMs.ImageIndex = ((int)(resources.GetObject("lblMs.ImageIndex")));
			this.lblMs.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblMs.ImeMode")));
			this.lblMs.Location = ((System.Drawing.Point)(resources.GetObject("lblMs.Location")));
			this.lblMs.Name = "lblMs";
			this.lblMs.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblMs.RightToLeft")));
			this.lblMs.Size = ((System.Drawing.Size)(resources.GetObject("lblMs.Size")));
			this.lblMs.TabIndex = ((int)(resources.GetObject("lblMs.TabIndex")));
			this.lblMs.Text = resources.GetString("lblMs.Text");
			this.lblMs.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMs.TextAlign")));
			this.lblMs.Visible = ((bool)(resources.GetObject("lblMs.Visible")));
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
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
			// lblDetail
			// 
			this.lblDetail.AccessibleDescription = resources.GetString("lblDetail.AccessibleDescription");
			this.lblDetail.AccessibleName = resources.GetString("lblDetail.AccessibleName");
			this.lblDetail.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDetail.Anchor")));
			this.lblDetail.AutoSize = ((bool)(resources.GetObject("lblDetail.AutoSize")));
			this.lblDetail.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDetail.Dock")));
			this.lblDetail.Enabled = ((bool)(resources.GetObject("lblDetail.Enabled")));
			this.lblDetail.Font = ((System.Drawing.Font)(resources.GetObject("lblDetail.Font")));
			this.lblDetail.Image = ((System.Drawing.Image)(resources.GetObject("lblDetail.Image")));
			this.lblDetail.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDetail.ImageAlign")));
			this.lblDetail.ImageIndex = ((int)(resources.GetObject("lblDetail.ImageIndex")));
			this.lblDetail.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDetail.ImeMode")));
			this.lblDetail.Location = ((System.Drawing.Point)(resources.GetObject("lblDetail.Location")));
			this.lblDetail.Name = "lblDetail";
			this.lblDetail.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDetail.RightToLeft")));
			this.lblDetail.Size = ((System.Drawing.Size)(resources.GetObject("lblDetail.Size")));
			this.lblDetail.TabIndex = ((int)(resources.GetObject("lblDetail.TabIndex")));
			this.lblDetail.Text = resources.GetString("lblDetail.Text");
			this.lblDetail.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDetail.TextAlign")));
			this.lblDetail.Visible = ((bool)(resources.GetObject("lblDetail.Visible")));
			// 
			// txSearchString
			// 
			this.txSearchString.AccessibleDescription = resources.GetString("txSearchString.AccessibleDescription");
			this.txSearchString.AccessibleName = resources.GetString("txSearchString.AccessibleName");
			this.txSearchString.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txSearchString.Anchor")));
			this.txSearchString.AutoSize = ((bool)(resources.GetObject("txSearchString.AutoSize")));
			this.txSearchString.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txSearchString.BackgroundImage")));
			this.txSearchString.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txSearchString.Dock")));
			this.txSearchString.Enabled = ((bool)(resources.GetObject("txSearchString.Enabled")));
			this.txSearchString.Font = ((System.Drawing.Font)(resources.GetObject("txSearchString.Font")));
			this.txSearchString.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txSearchString.ImeMode")));
			this.txSearchString.InvalidChars = "";
			this.txSearchString.Location = ((System.Drawing.Point)(resources.GetObject("txSearchString.Location")));
			this.txSearchString.MaxLength = ((int)(resources.GetObject("txSearchString.MaxLength")));
			this.txSearchString.Multiline = ((bool)(resources.GetObject("txSearchString.Multiline")));
			this.txSearchString.Name = "txSearchString";
			this.txSearchString.PasswordChar = ((char)(resources.GetObject("txSearchString.PasswordChar")));
			this.txSearchString.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txSearchString.RightToLeft")));
			this.txSearchString.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txSearchString.ScrollBars")));
			this.txSearchString.Size = ((System.Drawing.Size)(resources.GetObject("txSearchString.Size")));
			this.txSearchString.TabIndex = ((int)(resources.GetObject("txSearchString.TabIndex")));
			this.txSearchString.Text = resources.GetString("txSearchString.Text");
			this.txSearchString.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txSearchString.TextAlign")));
			this.txSearchString.ValidationType = System.Windows.Forms.ValidationType.AllCharactersValid;
			this.txSearchString.Visible = ((bool)(resources.GetObject("txSearchString.Visible")));
			this.txSearchString.WordWrap = ((bool)(resources.GetObject("txSearchString.WordWrap")));
			this.txSearchString.TextChanged += new System.EventHandler(this.txSearchString_TextChanged);
			// 
			// rbSuccess
			// 
			this.rbSuccess.AccessibleDescription = resources.GetString("rbSuccess.AccessibleDescription");
			this.rbSuccess.AccessibleName = resources.GetString("rbSuccess.AccessibleName");
			this.rbSuccess.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbSuccess.Anchor")));
			this.rbSuccess.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbSuccess.Appearance")));
			this.rbSuccess.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbSuccess.BackgroundImage")));
			this.rbSuccess.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbSuccess.CheckAlign")));
			this.rbSuccess.Checked = true;
			this.rbSuccess.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbSuccess.Dock")));
			this.rbSuccess.Enabled = ((bool)(resources.GetObject("rbSuccess.Enabled")));
			this.rbSuccess.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbSuccess.FlatStyle")));
			this.rbSuccess.Font = ((System.Drawing.Font)(resources.GetObject("rbSuccess.Font")));
			this.rbSuccess.Image = ((System.Drawing.Image)(resources.GetObject("rbSuccess.Image")));
			this.rbSuccess.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbSuccess.ImageAlign")));
			this.rbSuccess.ImageIndex = ((int)(resources.GetObject("rbSuccess.ImageIndex")));
			this.rbSuccess.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbSuccess.ImeMode")));
			this.rbSuccess.Location = ((System.Drawing.Point)(resources.GetObject("rbSuccess.Location")));
			this.rbSuccess.Name = "rbSuccess";
			this.rbSuccess.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbSuccess.RightToLeft")));
			this.rbSuccess.Size = ((System.Drawing.Size)(resources.GetObject("rbSuccess.Size")));
			this.rbSuccess.TabIndex = ((int)(resources.GetObject("rbSuccess.TabIndex")));
			this.rbSuccess.TabStop = true;
			this.rbSuccess.Text = resources.GetString("rbSuccess.Text");
			this.rbSuccess.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbSuccess.TextAlign")));
			this.rbSuccess.Visible = ((bool)(resources.GetObject("rbSuccess.Visible")));
			this.rbSuccess.CheckedChanged += new System.EventHandler(this.rbSuccess_CheckedChanged);
			// 
			// rbError
			// 
			this.rbError.AccessibleDescription = resources.GetString("rbError.AccessibleDescription");
			this.rbError.AccessibleName = resources.GetString("rbError.AccessibleName");
			this.rbError.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbError.Anchor")));
			this.rbError.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbError.Appearance")));
			this.rbError.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbError.BackgroundImage")));
			this.rbError.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbError.CheckAlign")));
			this.rbError.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbError.Dock")));
			this.rbError.Enabled = ((bool)(resources.GetObject("rbError.Enabled")));
			this.rbError.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbError.FlatStyle")));
			this.rbError.Font = ((System.Drawing.Font)(resources.GetObject("rbError.Font")));
			this.rbError.Image = ((System.Drawing.Image)(resources.GetObject("rbError.Image")));
			this.rbError.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbError.ImageAlign")));
			this.rbError.ImageIndex = ((int)(resources.GetObject("rbError.ImageIndex")));
			this.rbError.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbError.ImeMode")));
			this.rbError.Location = ((System.Drawing.Point)(resources.GetObject("rbError.Location")));
			this.rbError.Name = "rbError";
			this.rbError.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbError.RightToLeft")));
			this.rbError.Size = ((System.Drawing.Size)(resources.GetObject("rbError.Size")));
			this.rbError.TabIndex = ((int)(resources.GetObject("rbError.TabIndex")));
			this.rbError.Text = resources.GetString("rbError.Text");
			this.rbError.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbError.TextAlign")));
			this.rbError.Visible = ((bool)(resources.GetObject("rbError.Visible")));
			this.rbError.CheckedChanged += new System.EventHandler(this.rbError_CheckedChanged);
			// 
			// UnixRSHControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.rbError);
			this.Controls.Add(this.rbSuccess);
			this.Controls.Add(this.txSearchString);
			this.Controls.Add(this.lblDetail);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblMs);
			this.Controls.Add(this.txTimeout);
			this.Controls.Add(this.lblScript);
			this.Controls.Add(this.txUsername);
			this.Controls.Add(this.lblUsername);
			this.Controls.Add(this.lblCommand);
			this.Controls.Add(this.lblLoad);
			this.Controls.Add(this.llblhere);
			this.Controls.Add(this.lblClick);
			this.Controls.Add(this.imgInfo);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.lblBox);
			this.Controls.Add(this.txCommand);
			this.Controls.Add(this.lblUp);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "UnixRSHControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.UnixRSHControl_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region ICheckPlugin Members

		UserControl ICheckPlugin.PluginControl
		{
			get 
			{
				return this;
			}
		}

		void ICheckPlugin.Initialize ( CheckEnvironment environment , string checkType , long checkId , object crmiRules , object crmiCheckTypes )
		{					
			_CheckType = checkType;
			// Both casts throw InvalidCastException if the host passes objects of any other type.
			_Rules = (Rules) crmiRules;
			_CheckTypes = (CheckTypes) crmiCheckTypes;
			if ( environment == CheckEnvironment.NewCheckWizzard )
				LoadInitialData ( _CheckType );
			else
			{
				//Save the check ID for later use...
				_CheckId = checkId;
				//  ...else load all the information for the particular check
				LoadRuleData ( checkId );
			}
			//Load the DLL's resources
			_Resource = new ResStrings ();
			_Resource.SetModule ("tbunixrsh");
		}		

		void ICheckPlugin.Dispose ( )
		{				
		}

		void ICheckPlugin.Save ()
		{							
			Rules rule = _Rules;
			rule.FilterType = _CheckType;
			// If no rule with this id is found, nothing is written and no error is reported.
			if(rule.MoveToRuleById(_CheckId))
			{			
				SetCheckProperties ( ref rule );
			}
		}

		long[] ICheckPlugin.AddCheck ( string[] computersList , long[] foldersId )
		{
			// The result keeps one slot per computer; if an exception stops the loop, the slots
			// not reached stay 0; a rule that could not be configured is removed again and its
			// slot is 0.
			long[] checkIdArr = new long[computersList.Length];

			try
			{
				Rules rules = _Rules;
				rules.FilterType = _CheckType;
				string checkName;

				// foldersId is read with the same index, so it must hold at least as many entries
				// as computersList.
				for (int i=0;i<computersList.Length;i++)
				{
					// The name is chosen before AddRule, so the uniqueness search never sees the
					// rule being added.
					checkName  = BuildCheckName ( computersList[i] , rules );
					checkIdArr[i] = rules.AddRule();
					rules.SetRuleProperty("" , "Name" , checkName);
					rules.SetRuleAttribute	("parent",foldersId[i].ToString());
					rules.SetRuleAttribute	( "internaltype" , _CheckType );
					try
					{
						SetCheckProperties (ref rules);
					}
					catch
					{
						rules.DeleteCheck(checkIdArr[i]);
						checkIdArr[i] = 0;
						// Rethrowing reaches the outer catch, which ends the loop, so later
						// computers get no rule.
						throw;
					}
				}
			}
			catch (Exception ex)
			{
				// The failure is only logged; callers learn of it through the zero ids in the
				// returned array.
				GFILog.LogEntry ( GFILogType.ErrorLog , "Exception: {0}" , ex.Message );
			}			
			return checkIdArr;
		}

		void ICheckPlugin.Cancel ()
		{
		}

		/// <summary>
		/// Fields are checked in screen order, and the first failure stops the check; with Silent
		/// set, no focus change or message box happens and only false is returned.
		/// </summary>
		bool ICheckPlugin.ValidateData ( bool Silent )
		{			
			if ( txCommand.Text.Trim().Length <= 0 )
			{
				if ( !Silent )
				{
					txCommand.Focus ();
					MessageBox.Show ( this , _Resource.GetString("IDS_MustSupplyRSHCommand") , 
						_Resource.GetString("IDS_MsgBox_Title") , 
						MessageBoxButtons.OK , MessageBoxIcon.Warning );					
				}
				return false;
			}
			if ( txUsername.Text.Trim().Length <= 0 )
			{
				if ( !Silent )
				{
					txUsername.Focus ();
					MessageBox.Show ( this , _Resource.GetString("IDS_MustSupplyRSHUsername") , 
						_Resource.GetString("IDS_MsgBox_Title") , 
						MessageBoxButtons.OK , MessageBoxIcon.Warning );
				}
				return false;
			}
			if ( txTimeout.Text.Trim().Length <= 0 )
			{
				if ( !Silent )
				{
					txTimeout.Focus ();
					MessageBox.Show ( this , _Resource.GetString("IDS_MustSupplyTimeout") , 
						_Resource.GetString("IDS_MsgBox_Title") , 
						MessageBoxButtons.OK , MessageBoxIcon.Warning );
				}
				return false;
			}
			if ( txSearchString.Text.Trim().Length <= 0 )
			{
				if ( !Silent )
				{
					txSearchString.Focus ();
					MessageBox.Show ( this , _Resource.GetString("IDS_MustSupplySearchString") , 
						_Resource.GetString("IDS_MsgBox_Title") , 
						MessageBoxButtons.OK , MessageBoxIcon.Warning );
				}
				return false;
			}
			try
			{
				// Convert.ToUInt32 throws for text that is not a whole number or is out of range,
				// e.g. "-5", "1.5" or "5000000000", which all land in the catch. "0" passes.
				uint iTimeout = Convert.ToUInt32 ( txTimeout.Text.Trim() );
				if ( iTimeout < 0 )
					throw new Exception ();
			}
			catch
			{
				if ( !Silent )
				{
					txTimeout.Focus ();
					MessageBox.Show ( this , _Resource.GetString("IDS_TimeoutValueInvalid") , 
						_Resource.GetString("IDS_MsgBox_Title") , 
						MessageBoxButtons.OK , MessageBoxIcon.Warning );
				}
				return false;
			}

			return true;
		}

		#endregion

		private void LoadRuleData (long checkID)
		{
			try
			{
				Rules rule = _Rules;
				string	ifMatchFail = "0";
				// If the rule is not found, the fields keep their designer defaults.
				if(rule.MoveToRuleById(checkID))
				{					
					txCommand.Text = rule.GetCheckProperty ( "RSHCommand" );
					txUsername.Text = rule.GetCheckProperty ( "RSHUsername" );							
					txTimeout.Text = rule.GetCheckProperty ( "Timeout" );
					txSearchString.Text = rule.GetCheckProperty ( "StrToMatch" );
					ifMatchFail = rule.GetCheckProperty ( "IfMatchFail" );
					// Only the exact text "0" selects rbSuccess; "1", an empty string or anything
					// else selects rbError.
					if ( ifMatchFail == "0" )
						rbSuccess.Checked = true;
					else
						rbError.Checked = true;
				}
			}
			catch (Exception ex)
			{
				GFILog.LogEntry ( GFILogType.ErrorLog , "Exception: {0}" , ex.Message );
			}
		}

		/// <summary>
		/// Fills the fields from the check type's sample properties, overwriting whatever the user
		/// typed; reached only through the confirmation link.
		/// </summary>
		private void LoadSampleData ( string checkType )
		{
			try
			{
				CheckTypes		checkType1 = _CheckTypes;
				string	ifMatchFail = "0";
				// A non-zero return means the check type was found; otherwise the fields stay
				// unchanged.
				if(checkType1.MoveCheckTypeByName(checkType)!=0)
				{
					txCommand.Text = checkType1.GetSampleProperty ( "RSHCommand" );
					txUsername.Text = checkType1.GetSampleProperty ( "RSHUsername" );
					txTimeout.Text = checkType1.GetSampleProperty ( "Timeout" );
					txSearchString.Text = checkType1.GetSampleProperty ( "StrToMatch" );
					ifMatchFail = checkType1.GetSampleProperty ( "IfMatchFail" );
					if ( ifMatchFail == "0" )
						rbSuccess.Checked = true;
					else
						rbError.Checked = true;
				}
			}
			catch (Exception ex)
			{
				GFILog.LogEntry ( GFILogType.ErrorLog , "Exception: {0}" , ex.Message );
			}
		}

		/// <summary>
		/// Same mapping as LoadSampleData, but reads the check type's initial properties, for a
		/// check being created in the wizard.
		/// </summary>
		private void LoadInitialData ( string checkType )
		{
			try
			{
				CheckTypes checkType1 = _CheckTypes;
				string	ifMatchFail = "0";
				if(checkType1.MoveCheckTypeByName(checkType)!=0)
				{
					txCommand.Text = checkType1.GetInitProperty ( "RSHCommand" );
					txUsername.Text = checkType1.GetInitProperty ( "RSHUsername" );
					txTimeout.Text = checkType1.GetInitProperty ( "Timeout" );
					txSearchString.Text = checkType1.GetInitProperty ( "StrToMatch" );
					ifMatchFail = checkType1.GetInitProperty ( "IfMatchFail" );
					if ( ifMatchFail == "0" )
						rbSuccess.Checked = true;
					else
						rbError.Checked = true;
				}
			}
			catch (Exception ex)
			{
				GFILog.LogEntry ( GFILogType.ErrorLog , "Exception: {0}" , ex.Message );
			}
		}

		/// <summary>
		/// Writes the current field values onto whichever rule the Rules cursor points at.
		/// </summary>
		private void SetCheckProperties ( ref Rules rule )
		{
			try
			{		
				string	ifMatchFail = "0";								
				rule.SetCheckProperty ( "RSHCommand" , txCommand.Text.Trim() );
				rule.SetCheckProperty ( "RSHUsername" , txUsername.Text.Trim() );		
				// Reparsing normalizes the stored text, e.g. " 0300 " is stored as "300". A parse
				// failure is logged and rethrown after RSHCommand and RSHUsername have already
				// been written.
				uint iTimeOut = uint.Parse(txTimeout.Text.Trim());
				rule.SetCheckProperty ( "Timeout" , iTimeOut.ToString () );
				rule.SetCheckProperty ( "StrToMatch" , txSearchString.Text.Trim() );
				// IfMatchFail is "1" when rbError is checked and "0" otherwise, the inverse of the
				// mapping used when loading.
				if ( rbError.Checked )
					ifMatchFail = "1";
				rule.SetCheckProperty ( "IfMatchFail" , ifMatchFail );
			}
			catch (Exception ex)
			{
				GFILog.LogEntry ( GFILogType.ErrorLog , "Exception: {0}" , ex.Message );
				throw;
			}
		}

		/// <summary>
		/// Build the check name, adding a counter when a check with the same name already exists
		/// </summary>
		private	string	BuildCheckName ( string computerName , Rules rules)
		{
			try
			{
				string	checkName = null , origName;			
				if ( UseTargetMachine () )
					checkName  = computerName + " - Unix Shell Script (RSH)";
				else
					checkName = "Unix Shell Script (RSH)";
				origName = checkName;				

				int checkCount = 0;
				// A non-zero return means the name is already taken, so a counter is appended to
				// the base name: "X", then "X (1)", "X (2)" until a free name is found. The loop
				// leaves the Rules cursor on the last rule it matched.
				while ( rules.MoveToRuleByName ( checkName ) != 0 )
					checkName = origName + " (" + ( ++checkCount ) + ")";
									
				return checkName;
			}
			catch (Exception ex)
			{
				GFILog.LogEntry ( GFILogType.ErrorLog , "Exception: {0}" , ex.Message );
				throw;
			}
		}

		/// <summary>
		/// Returns true only when the check type is found and its UseTargetMachine property is
		/// exactly "1"; a missing type or an exception gives false.
		/// </summary>
		private	bool	UseTargetMachine ()
		{
			bool bRet = false;
			try
			{
				CheckTypes checkType = _CheckTypes;
				if(checkType.MoveCheckTypeByName(_CheckType)!=0)
				{
					if ( checkType.GetCheckTypeProperty("UseTargetMachine") == "1" )
						bRet = true;
					else
						bRet = false;
				}
			} 
			catch (Exception ex)
			{
				GFILog.LogEntry ( GFILogType.ErrorLog , ex.Message );
			}
			return bRet;
		}

		#region Event Handlers

		private void DialogChanged(object sender, EventArgs e)
		{
			// The null check lets edits happen with no subscriber attached.
			if (OnChange != null)
				OnChange();
		}

		private void llblhere_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			DialogResult result1 = MessageBox.Show( this , 
				_Resource.GetString("IDS_ConfirmLoadSample") , 
				_Resource.GetString("IDS_MsgBox_Title") , 
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question);
			// The fields are replaced only on Yes; No leaves them as they are.
			if ( result1 == DialogResult.Yes )
			{
				LoadSampleData ( _CheckType );
			}
		}

		private void txCommand_TextChanged(object sender, System.EventArgs e)
		{
			DialogChanged ( sender , e );
		}

		private void txUsername_TextChanged(object sender, System.EventArgs e)
		{
			DialogChanged ( sender , e );
		}

		private void txTimeout_TextChanged(object sender, System.EventArgs e)
		{
			DialogChanged ( sender , e );
		}

		private void txSearchString_TextChanged(object sender, System.EventArgs e)
		{
			DialogChanged ( sender , e );
		}

		private void rbSuccess_CheckedChanged(object sender, System.EventArgs e)
		{
			DialogChanged ( sender , e );		
		}

		private void rbError_CheckedChanged(object sender, System.EventArgs e)
		{
			DialogChanged ( sender , e );		
		}
		#endregion

		/// <summary>
		/// Raised for every text or radio change, including changes made by the Load* methods.
		/// </summary>
		public event OnChangeEvent OnChange;

		private void UnixRSHControl_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Any exception from setting focus is ignored, so loading the control never fails
				// here.
				txCommand.Focus();
			}
			catch (Exception){}
		}		
	}
}
