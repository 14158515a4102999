/*
 * Edits one service check: a service name, whether that name is the internal or the display name,
 * and whether the service should be running or stopped. The host calls Initialize first, which
 * fills the fields from the check type's initial values in the new-check wizard, or otherwise from
 * the stored rule with the given id, and keeps the Rules and CheckTypes objects for every later
 * call. Save writes the fields back to that stored rule, while AddCheck creates one rule per
 * computer, named from the check type's template. Changing the name, the status list or either
 * radio button raises OnChange. Status index 0 is stored as "RUNNING" and any other index as
 * "STOPPED".
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarreNo;
using CommInterface;

using System.Resources;
using nsmcrmi;

namespace tbservice
{
	/// <summary>
	/// Summary description for ServiceControl.
	/// </summary>
	public class ServiceControl : System.Windows.Forms.UserControl, CommInterface.ICheckPlugin
	{
		private System.Windows.Forms.Label lblBox;
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.Label lblUp;
		private System.Windows.Forms.PictureBox imgInfo;
		private System.Windows.Forms.TextBoxV txService;
		private System.Windows.Forms.Label lblClick;
		private System.Windows.Forms.LinkLabel llblhere;
		private System.Windows.Forms.Label lblLoad;

		private System.Windows.Forms.ComboBox cbServiceStatus;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.RadioButton rbInternalName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton rbDisplayName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;

		/// <summary>
		/// Set only outside the wizard, so in the wizard it stays 0 and Save has that id to look
		/// up.
		/// </summary>
		private long   _CheckId;		
		private string _CheckType;
		/// <summary>
		/// Used as a cursor: the code moves to or adds a rule, then reads or writes properties
		/// without passing an id.
		/// </summary>
		private nsmcrmi.Rules rule = null;
		private nsmcrmi.ResStrings _Resource;
		private nsmcrmi.CheckTypes types = null;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        public ServiceControl()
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
				if( components != null )
					components.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ServiceControl));
			this.lblUp = new System.Windows.Forms.Label();
			this.txService = new System.Windows.Forms.TextBoxV();
			this.lblBox = new System.Windows.Forms.Label();
			this.lblText = new System.Windows.Forms.Label();
			this.imgInfo = new System.Windows.Forms.PictureBox();
			this.lblClick = new System.Windows.Forms.Label();
			this.llblhere = new System.Windows.Forms.LinkLabel();
			this.lblLoad = new System.Windows.Forms.Label();
			this.cbServiceStatus = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.rbInternalName = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.rbDisplayName = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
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
			// txService
			// 
			this.txService.AccessibleDescription = resources.GetString("txService.AccessibleDescription");
			this.txService.AccessibleName = resources.GetString("txService.AccessibleName");
			this.txService.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txService.Anchor")));
			this.txService.AutoSize = ((bool)(resources.GetObject("txService.AutoSize")));
			this.txService.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txService.BackgroundImage")));
			this.txService.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txService.Dock")));
			this.txService.Enabled = ((bool)(resources.GetObject("txService.Enabled")));
			this.txService.Font = ((System.Drawing.Font)(resources.GetObject("txService.Font")));
			this.txService.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txService.ImeMode")));
			this.txService.InvalidChars = "";
			this.txService.Location = ((System.Drawing.Point)(resources.GetObject("txService.Location")));
			this.txService.MaxLength = ((int)(resources.GetObject("txService.MaxLength")));
			this.txService.Multiline = ((bool)(resources.GetObject("txService.Multiline")));
			this.txService.Name = "txService";
			this.txService.PasswordChar = ((char)(resources.GetObject("txService.PasswordChar")));
			this.txService.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txService.RightToLeft")));
			this.txService.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txService.ScrollBars")));
			this.txService.Size = ((System.Drawing.Size)(resources.GetObject("txService.Size")));
			this.txService.TabIndex = ((int)(resources.GetObject("txService.TabIndex")));
			this.txService.Text = resources.GetString("txService.Text");
			this.txService.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txService.TextAlign")));
			this.txService.ValidationType = System.Windows.Forms.ValidationType.None;
			this.txService.Visible = ((bool)(resources.GetObject("txService.Visible")));
			this.txService.WordWrap = ((bool)(resources.GetObject("txService.WordWrap")));
			this.txService.TextChanged += new System.EventHandler(this.txService_TextChanged);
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
			this.lblText.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
			// llblhere
			// 
			this.llblhere.AccessibleDescription = resources.GetString("llblhere.AccessibleDescription");
			this.llblhere.AccessibleName = resources.GetString("llblhere.AccessibleName");
			this.llblhere.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("llblhere.Anchor")));
			this.llblhere.AutoSize = ((bool)(resources.GetObject("llblhere.AutoSize")));
			this.llblhere.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("llblhere.Dock")));
			this.llblhere.Enabled = ((bool)(resources.GetObject("llblhere.Enabled")));
			this.llblhere.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
			this.lblLoad.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
			// cbServiceStatus
			// 
			this.cbServiceStatus.AccessibleDescription = resources.GetString("cbServiceStatus.AccessibleDescription");
			this.cbServiceStatus.AccessibleName = resources.GetString("cbServiceStatus.AccessibleName");
			this.cbServiceStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbServiceStatus.Anchor")));
			this.cbServiceStatus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbServiceStatus.BackgroundImage")));
			this.cbServiceStatus.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbServiceStatus.Dock")));
			this.cbServiceStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbServiceStatus.Enabled = ((bool)(resources.GetObject("cbServiceStatus.Enabled")));
			this.cbServiceStatus.Font = ((System.Drawing.Font)(resources.GetObject("cbServiceStatus.Font")));
			this.cbServiceStatus.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbServiceStatus.ImeMode")));
			this.cbServiceStatus.IntegralHeight = ((bool)(resources.GetObject("cbServiceStatus.IntegralHeight")));
			this.cbServiceStatus.ItemHeight = ((int)(resources.GetObject("cbServiceStatus.ItemHeight")));
			this.cbServiceStatus.Items.AddRange(new object[] {
															  resources.GetString("cbServiceStatus.Items"),
															  resources.GetString("cbServiceStatus.Items1")});
			this.cbServiceStatus.Location = ((System.Drawing.Point)(resources.GetObject("cbServiceStatus.Location")));
			this.cbServiceStatus.MaxDropDownItems = ((int)(resources.GetObject("cbServiceStatus.MaxDropDownItems")));
			this.cbServiceStatus.MaxLength = ((int)(resources.GetObject("cbServiceStatus.MaxLength")));
			this.cbServiceStatus.Name = "cbServiceStatus";
			this.cbServiceStatus.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbServiceStatus.RightToLeft")));
			this.cbServiceStatus.Size = ((System.Drawing.Size)(resources.GetObject("cbServiceStatus.Size")));
			this.cbServiceStatus.TabIndex = ((int)(resources.GetObject("cbServiceStatus.TabIndex")));
			this.cbServiceStatus.Text = resources.GetString("cbServiceStatus.Text");
			this.cbServiceStatus.Visible = ((bool)(resources.GetObject("cbServiceStatus.Visible")));
			this.cbServiceStatus.SelectedIndexChanged += new System.EventHandler(this.DialogChanged);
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
			// rbInternalName
			// 
			this.rbInternalName.AccessibleDescription = resources.GetString("rbInternalName.AccessibleDescription");
			this.rbInternalName.AccessibleName = resources.GetString("rbInternalName.AccessibleName");
			this.rbInternalName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbInternalName.Anchor")));
			this.rbInternalName.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbInternalName.Appearance")));
			this.rbInternalName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbInternalName.BackgroundImage")));
			this.rbInternalName.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbInternalName.CheckAlign")));
			this.rbInternalName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbInternalName.Dock")));
			this.rbInternalName.Enabled = ((bool)(resources.GetObject("rbInternalName.Enabled")));
			this.rbInternalName.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbInternalName.FlatStyle")));
			this.rbInternalName.Font = ((System.Drawing.Font)(resources.GetObject("rbInternalName.Font")));
			this.rbInternalName.Image = ((System.Drawing.Image)(resources.GetObject("rbInternalName.Image")));
			this.rbInternalName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbInternalName.ImageAlign")));
			this.rbInternalName.ImageIndex = ((int)(resources.GetObject("rbInternalName.ImageIndex")));
			this.rbInternalName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbInternalName.ImeMode")));
			this.rbInternalName.Location = ((System.Drawing.Point)(resources.GetObject("rbInternalName.Location")));
			this.rbInternalName.Name = "rbInternalName";
			this.rbInternalName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbInternalName.RightToLeft")));
			this.rbInternalName.Size = ((System.Drawing.Size)(resources.GetObject("rbInternalName.Size")));
			this.rbInternalName.TabIndex = ((int)(resources.GetObject("rbInternalName.TabIndex")));
			this.rbInternalName.Text = resources.GetString("rbInternalName.Text");
			this.rbInternalName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbInternalName.TextAlign")));
			this.rbInternalName.Visible = ((bool)(resources.GetObject("rbInternalName.Visible")));
			this.rbInternalName.CheckedChanged += new System.EventHandler(this.DialogChanged);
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
			this.label1.Click += new System.EventHandler(this.label1_Click);
			// 
			// rbDisplayName
			// 
			this.rbDisplayName.AccessibleDescription = resources.GetString("rbDisplayName.AccessibleDescription");
			this.rbDisplayName.AccessibleName = resources.GetString("rbDisplayName.AccessibleName");
			this.rbDisplayName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbDisplayName.Anchor")));
			this.rbDisplayName.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbDisplayName.Appearance")));
			this.rbDisplayName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbDisplayName.BackgroundImage")));
			this.rbDisplayName.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbDisplayName.CheckAlign")));
			this.rbDisplayName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbDisplayName.Dock")));
			this.rbDisplayName.Enabled = ((bool)(resources.GetObject("rbDisplayName.Enabled")));
			this.rbDisplayName.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbDisplayName.FlatStyle")));
			this.rbDisplayName.Font = ((System.Drawing.Font)(resources.GetObject("rbDisplayName.Font")));
			this.rbDisplayName.Image = ((System.Drawing.Image)(resources.GetObject("rbDisplayName.Image")));
			this.rbDisplayName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbDisplayName.ImageAlign")));
			this.rbDisplayName.ImageIndex = ((int)(resources.GetObject("rbDisplayName.ImageIndex")));
			this.rbDisplayName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbDisplayName.ImeMode")));
			this.rbDisplayName.Location = ((System.Drawing.Point)(resources.GetObject("rbDisplayName.Location")));
			this.rbDisplayName.Name = "rbDisplayName";
			this.rbDisplayName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbDisplayName.RightToLeft")));
			this.rbDisplayName.Size = ((System.Drawing.Size)(resources.GetObject("rbDisplayName.Size")));
			this.rbDisplayName.TabIndex = ((int)(resources.GetObject("rbDisplayName.TabIndex")));
			this.rbDisplayName.Text = resources.GetString("rbDisplayName.Text");
			this.rbDisplayName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbDisplayName.TextAlign")));
			this.rbDisplayName.Visible = ((bool)(resources.GetObject("rbDisplayName.Visible")));
			this.rbDisplayName.CheckedChanged += new System.EventHandler(this.DialogChanged);
			// 
			// label2
			// 
			this.label2.AccessibleDescription = resources.GetString("label2.AccessibleDescription");
			this.label2.AccessibleName = resources.GetString("label2.AccessibleName");
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label2.Anchor")));
			this.label2.AutoSize = ((bool)(resources.GetObject("label2.AutoSize")));
			this.label2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label2.Dock")));
			this.label2.Enabled = ((bool)(resources.GetObject("label2.Enabled")));
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Font = ((System.Drawing.Font)(resources.GetObject("label2.Font")));
			this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
			this.label2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.ImageAlign")));
			this.label2.ImageIndex = ((int)(resources.GetObject("label2.ImageIndex")));
			this.label2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label2.ImeMode")));
			this.label2.Location = ((System.Drawing.Point)(resources.GetObject("label2.Location")));
			this.label2.Name = "label2";
			this.label2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label2.RightToLeft")));
			this.label2.Size = ((System.Drawing.Size)(resources.GetObject("label2.Size")));
			this.label2.TabIndex = ((int)(resources.GetObject("label2.TabIndex")));
			this.label2.Text = resources.GetString("label2.Text");
			this.label2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.TextAlign")));
			this.label2.Visible = ((bool)(resources.GetObject("label2.Visible")));
			this.label2.Click += new System.EventHandler(this.label2_Click);
			// 
			// label4
			// 
			this.label4.AccessibleDescription = resources.GetString("label4.AccessibleDescription");
			this.label4.AccessibleName = resources.GetString("label4.AccessibleName");
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label4.Anchor")));
			this.label4.AutoSize = ((bool)(resources.GetObject("label4.AutoSize")));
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
			// ServiceControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.rbDisplayName);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.rbInternalName);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cbServiceStatus);
			this.Controls.Add(this.lblLoad);
			this.Controls.Add(this.llblhere);
			this.Controls.Add(this.lblClick);
			this.Controls.Add(this.imgInfo);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.lblBox);
			this.Controls.Add(this.txService);
			this.Controls.Add(this.lblUp);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "ServiceControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.ServiceControl_Load);
			this.ResumeLayout(false);

		}
        #endregion 

		/*
		 * ICheckPlugin interface implementation
		 * */

		UserControl CommInterface.ICheckPlugin.PluginControl
		{
			get {return this;}
		}

        void CommInterface.ICheckPlugin.Initialize(CheckEnvironment environment, string checkType, long checkId, object crmiRules, object crmiCheckTypes)
        {
			_CheckType = checkType;

			types = (nsmcrmi.CheckTypes)crmiCheckTypes;
			rule = (nsmcrmi.Rules)crmiRules;

			// The wizard starts from the check type's initial values; any other environment
			// reloads the existing rule by id.
			if(environment == CheckEnvironment.NewCheckWizzard)
			{
				LoadInitialData(_CheckType);
			}
			else
			{
				_CheckId = checkId;
				LoadRuleData(checkId);
			}

			// ValidateData and the sample-link handler read _Resource, so they need Initialize to
			// have run; the load calls above do not use it.
			_Resource = new nsmcrmi.ResStrings();
			_Resource.SetModule("tbservice");
        }

		void CommInterface.ICheckPlugin.Dispose()
		{
			;
		}

		void CommInterface.ICheckPlugin.Save()
		{
			// If no rule has _CheckId, nothing is written and no error is reported.
			rule.FilterType = _CheckType;
			if( rule.MoveToRuleById(_CheckId) )
				SetCheckProperties(ref rule);
		}
		long[] CommInterface.ICheckPlugin.AddCheck(string[] computersList, long[] foldersId)
		{
			// One id per computer. foldersId is read at the same index, so it needs at least as
			// many entries. If a step throws, the loop stops and the later entries stay 0; a rule
			// that could not be configured is removed again and its entry is 0.
			long[] ruleIdList = new long[computersList.Length];

			try
			{
				rule.FilterType = _CheckType;

				for (int i=0; i<computersList.Length; i++)
				{
					// Built before AddRule because the name search moves the rules cursor, which
					// would otherwise leave it off the new rule.
					string ruleName = BuildCheckName(computersList[i],  rule, foldersId[i]);
						
					ruleIdList[i] = rule.AddRule();

					rule.SetRuleProperty("", "Name", ruleName);
					rule.SetRuleAttribute("parent", foldersId[i].ToString());
					rule.SetRuleAttribute("internaltype", _CheckType);

					try
					{
						SetCheckProperties(ref rule);
					}
					catch
					{
						rule.DeleteCheck(ruleIdList[i]);
						ruleIdList[i] = 0;
						throw;
					}
				}
			}
			catch(System.Exception e)
			{
				GFILog.LogEntry(GFILogType.Error, "Exception: {0}",e.Message);
			}
			return ruleIdList;
		}
		void CommInterface.ICheckPlugin.Cancel()
		{
			;
		}

		bool CommInterface.ICheckPlugin.ValidateData(bool Silent)
		{
			// A name of only spaces trims to length 0 and fails as well; Silent only suppresses
			// the focus change and the message box.
			if( txService.Text.Trim().Length <= 0 )
			{
				if(!Silent)
				{
					txService.Focus();
					MessageBox.Show(this, _Resource.GetString("IDS_MustSupplyServiceName"), _Resource.GetString("IDS_MsgBox_Title"), 
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				return false;
			}

			return true;
		}

		public event CommInterface.OnChangeEvent OnChange;

		private void LoadRuleData(long checkID)
		{
			try
			{
				if(rule.MoveToRuleById(checkID))
				{
					txService.Text = rule.GetCheckProperty("ServiceName");

					// Any value other than "INTERNAL_NAME", empty included, selects the
					// display-name option.
					if( rule.GetCheckProperty("ServiceNameType") == "INTERNAL_NAME" )
						rbInternalName.Checked = true;
					else
						rbDisplayName.Checked = true;

					// Only "RUNNING" selects index 0; "STOPPED", empty or any other text selects
					// index 1.
					if(rule.GetCheckProperty("ServiceStatusToCheck") == "RUNNING")
						cbServiceStatus.SelectedIndex = 0;
					else
						cbServiceStatus.SelectedIndex = 1;
				}
			}
			catch(System.Exception e)
			{
				GFILog.LogEntry(GFILogType.Error, "Exception: {0}",e.Message);
			}
		}

		private void LoadSampleData(string checkType)
		{
			try
			{
				// Same mapping as LoadRuleData, but reads the check type's sample values; an
				// unknown type leaves the fields unchanged.
				if(types.MoveCheckTypeByName(checkType) != 0)
				{
					txService.Text = types.GetSampleProperty("ServiceName");

					if( types.GetSampleProperty("ServiceNameType") == "INTERNAL_NAME" )
						rbInternalName.Checked = true;
					else
						rbDisplayName.Checked = true;

					if(types.GetSampleProperty("ServiceStatusToCheck") == "RUNNING")
						cbServiceStatus.SelectedIndex = 0;
					else
						cbServiceStatus.SelectedIndex = 1;
				}
			}
			catch(System.Exception e)
			{
				GFILog.LogEntry(GFILogType.Error, "Exception: {0}",e.Message);
			}
		}

		private void LoadInitialData(string checkType)
		{
			try
			{
				// Reads the check type's initial values; an unknown type leaves the designer
				// defaults in place.
				if(types.MoveCheckTypeByName(checkType) != 0)
				{
					txService.Text = types.GetInitProperty("ServiceName");

					if( types.GetInitProperty("ServiceNameType") == "INTERNAL_NAME" )
						rbInternalName.Checked = true;
					else
						rbDisplayName.Checked = true;

					if(types.GetInitProperty("ServiceStatusToCheck") == "RUNNING")
						cbServiceStatus.SelectedIndex = 0;
					else
						cbServiceStatus.SelectedIndex = 1;
				}
			}
			catch(System.Exception e)
			{
				GFILog.LogEntry(GFILogType.Error, "Exception: {0}",e.Message);
			}
		}

		private void SetCheckProperties(ref nsmcrmi.Rules rule)
		{
			try
			{
				// Stores the trimmed name, so " Spooler " is saved as "Spooler".
				rule.SetCheckProperty("ServiceName", txService.Text.Trim());

				if (cbServiceStatus.SelectedIndex == 0)
					rule.SetCheckProperty("ServiceStatusToCheck", "RUNNING");
				else
					rule.SetCheckProperty("ServiceStatusToCheck", "STOPPED");

				if (rbInternalName.Checked)
					rule.SetCheckProperty("ServiceNameType", "INTERNAL_NAME");
				else
					rule.SetCheckProperty("ServiceNameType", "DISPLAY_NAME");

			}
			catch(System.Exception e)
			{
				GFILog.LogEntry(GFILogType.Error, "Exception: {0}",e.Message);
				// Rethrown so AddCheck can delete the half-configured rule; Save does not catch
				// it, so it reaches the host.
				throw;
			}
		}

		private string BuildCheckName(string computerName, nsmcrmi.Rules rules, long folderID)
		{
			string NameTemplate = null, CheckName, RuleName;
			int Idx = 0;
			
			try
			{
				NameTemplate = null;

				if(types.MoveCheckTypeByName(_CheckType) != 0)
				{
					NameTemplate = types.GetCheckTypeProperty("RuleNameTemplate");
				}

				// When the type is unknown NameTemplate stays null and Replace throws here. For
				// example, a template "%service% on %check_target%" with computer "SRV1" and
				// service "Spooler" becomes "Spooler on SRV1".
				NameTemplate = NameTemplate.Replace("%check_target%", computerName);
				NameTemplate = NameTemplate.Replace("%service%", txService.Text.Trim());
				// Uses the visible item text of the status list, not the "RUNNING"/"STOPPED" value
				// that is stored.
				NameTemplate = NameTemplate.Replace("%condition%", cbServiceStatus.Text.Trim());
				NameTemplate = NameTemplate.Replace("%service_name_type%", 
					(rbInternalName.Checked == true) ? "Internal name" : "Display name");

				CheckName = NameTemplate;

				// The suffix is appended to the unsuffixed template each time, so names go "X", "X
				// (1)", "X (2)" rather than piling up; uniqueness is checked only within folderID.
				while (rules.MoveToRuleByNameInFolder(CheckName, folderID) != 0)
				{
					CheckName = NameTemplate + " (" + (++Idx) + ")";
				}

				RuleName = CheckName;
			}
			catch(System.Exception e)
			{
				GFILog.LogEntry(GFILogType.Error, "Exception: {0}",e.Message);
				// Any failure, including a check type with no template found, is passed on.
				throw;
			}
			return RuleName;
		}

		private bool UseTargetMachine()
		{
			// Returns false when the type is not found, the property is anything other than "1",
			// or a call throws.
			bool fUseTargetMachine = false;

			try
			{
				if(types.MoveCheckTypeByName(_CheckType) != 0)
				{	// if 1, means that target machine can be modified
					if(types.GetCheckTypeProperty("UseTargetMachine") == "1")
						fUseTargetMachine = true;
					else
						fUseTargetMachine = false;
				}
			}
			catch(System.Exception e)
			{
				GFILog.LogEntry(GFILogType.Error, e.Message);
			}

			return fUseTargetMachine;
		}

		/*
		 * Control events
		 * */
		#region Control Events

		private void DialogChanged(object sender, System.EventArgs e)
		{
			// Checked for null because the event may have no subscribers.
			if( OnChange != null )
				OnChange();

		}
		
		private void llblhere_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			DialogResult Res;
			
			Res = MessageBox.Show(this, _Resource.GetString("IDS_ConfirmLoadSample"), _Resource.GetString("IDS_MsgBox_Title"), 
				MessageBoxButtons.YesNo, MessageBoxIcon.Question);

			// Sample values overwrite the current fields only after the user answers Yes.
			if( Res == DialogResult.Yes)
				LoadSampleData(_CheckType);
		}

		#endregion

		private void txService_TextChanged(object sender, System.EventArgs e)
		{
			// Forwards text edits to the same change notification used by the other inputs.
			DialogChanged(this, null);
		}

		private void label1_Click(object sender, System.EventArgs e)
		{
			// Clicking the caption label selects its radio button, whose CheckedChanged then
			// raises OnChange.
			rbInternalName.Checked = true;
			rbInternalName.Focus();		
		}

		private void label2_Click(object sender, System.EventArgs e)
		{
			rbDisplayName.Checked = true;
			rbDisplayName.Focus();		
		}

		private void ServiceControl_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Focus goes to whichever radio button is checked; any exception while focusing is
				// ignored.
				if(rbInternalName.Checked == true)
					rbInternalName.Focus();
				else
					rbDisplayName.Focus();
			}
			catch(System.Exception)
			{;}
		}

	}
}
