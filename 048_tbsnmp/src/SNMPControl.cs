/*
 * A WinForms user control that edits an SNMP check's community string, OID, expected value and
 * comparison condition for a host that drives it through ICheckPlugin. Initialize must run first:
 * it stores the check type, casts the rule and check-type objects, fills the fields from the
 * type's initial values in the new-check wizard or from the stored rule otherwise, and then
 * creates the resource strings that the message boxes read. Save and AddCheck write the fields
 * back through SetCheckProperties. AddCheck creates one rule per computer and names each from the
 * type's template, adding a numeric suffix when the name is taken in that folder. Edits to the
 * three text boxes and the condition list raise OnChange through DialogChanged.
 */
namespace tbsnmp
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using CommInterface;
	using nsmcrmi;
	using GarreNo;

	/// <summary>
	/// Summary description for SNMPControl.
	/// </summary>
	public class SNMPControl : System.Windows.Forms.UserControl, ICheckPlugin
	{
		/// <summary>
		/// Stays 0 in wizard mode; Save looks the rule up by this id.
		/// </summary>
		private long      _CheckId		= 0;
		/// <summary>
		/// Used as the rules' FilterType and as the key for every check-type lookup.
		/// </summary>
		private string    _CheckType;
		private ResStrings _Resource;

        private System.Windows.Forms.Label lblBox;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.Label lblUp;
        private System.Windows.Forms.PictureBox imgInfo;
        private System.Windows.Forms.Label lblClick;
        private System.Windows.Forms.LinkLabel llblhere;
        private System.Windows.Forms.Label lblLoad;
        private System.Windows.Forms.Label lblCommunity;
        private System.Windows.Forms.Label lblPerform;
        private System.Windows.Forms.Label lblObjID;
        private System.Windows.Forms.Label lblDataMustBe;
        private System.Windows.Forms.TextBoxV txCommString;
        private System.Windows.Forms.TextBoxV txObjID;
        private System.Windows.Forms.ComboBox cbCondition;
        private System.Windows.Forms.TextBoxV txValue;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		public SNMPControl()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SNMPControl));
			this.lblUp = new System.Windows.Forms.Label();
			this.txCommString = new System.Windows.Forms.TextBoxV();
			this.lblBox = new System.Windows.Forms.Label();
			this.lblText = new System.Windows.Forms.Label();
			this.imgInfo = new System.Windows.Forms.PictureBox();
			this.lblClick = new System.Windows.Forms.Label();
			this.llblhere = new System.Windows.Forms.LinkLabel();
			this.lblLoad = new System.Windows.Forms.Label();
			this.lblCommunity = new System.Windows.Forms.Label();
			this.lblPerform = new System.Windows.Forms.Label();
			this.lblObjID = new System.Windows.Forms.Label();
			this.lblDataMustBe = new System.Windows.Forms.Label();
			this.txObjID = new System.Windows.Forms.TextBoxV();
			this.cbCondition = new System.Windows.Forms.ComboBox();
			this.txValue = new System.Windows.Forms.TextBoxV();
			this.SuspendLayout();
			// 
			// lblUp
			// 
			this.lblUp.AccessibleDescription = ((string)(resources.GetObject("lblUp.AccessibleDescription")));
			this.lblUp.AccessibleName = ((string)(resources.GetObject("lblUp.AccessibleName")));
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
			// txCommString
			// 
			this.txCommString.AccessibleDescription = ((string)(resources.GetObject("txCommString.AccessibleDescription")));
			this.txCommString.AccessibleName = ((string)(resources.GetObject("txCommString.AccessibleName")));
			this.txCommString.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txCommString.Anchor")));
			this.txCommString.AutoSize = ((bool)(resources.GetObject("txCommString.AutoSize")));
            this.txCommString.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txCommString.BackgroundImage")));
			this.txCommString.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txCommString.Dock")));
			this.txCommString.Enabled = ((bool)(resources.GetObject("txCommString.Enabled")));
			this.txCommString.Font = ((System.Drawing.Font)(resources.GetObject("txCommString.Font")));
			this.txCommString.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txCommString.ImeMode")));
			this.txCommString.InvalidChars = "";
			this.txCommString.Location = ((System.Drawing.Point)(resources.GetObject("txCommString.Location")));
			this.txCommString.MaxLength = ((int)(resources.GetObject("txCommString.MaxLength")));
			this.txCommString.Multiline = ((bool)(resources.GetObject("txCommString.Multiline")));
			this.txCommString.Name = "txCommString";
			this.txCommString.PasswordChar = ((char)(resources.GetObject("txCommString.PasswordChar")));
			this.txCommString.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txCommString.RightToLeft")));
			this.txCommString.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txCommString.ScrollBars")));
			this.txCommString.Size = ((System.Drawing.Size)(resources.GetObject("txCommString.Size")));
			this.txCommString.TabIndex = ((int)(resources.GetObject("txCommString.TabIndex")));
			this.txCommString.Text = resources.GetString("txCommString.Text");
			this.txCommString.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txCommString.TextAlign")));
			this.txCommString.ValidationType = System.Windows.Forms.ValidationType.AllChars;
			this.txCommString.Visible = ((bool)(resources.GetObject("txCommString.Visible")));
			this.txCommString.WordWrap = ((bool)(resources.GetObject("txCommString.WordWrap")));
			this.txCommString.TextChanged += new System.EventHandler(this.txCommString_TextChanged);
			// 
			// lblBox
			// 
			this.lblBox.AccessibleDescription = ((string)(resources.GetObject("lblBox.AccessibleDescription")));
			this.lblBox.AccessibleName = ((string)(resources.GetObject("lblBox.AccessibleName")));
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
			// lblText
			// 
			this.lblText.AccessibleDescription = ((string)(resources.GetObject("lblText.AccessibleDescription")));
			this.lblText.AccessibleName = ((string)(resources.GetObject("lblText.AccessibleName")));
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
			this.imgInfo.AccessibleDescription = ((string)(resources.GetObject("imgInfo.AccessibleDescription")));
			this.imgInfo.AccessibleName = ((string)(resources.GetObject("imgInfo.AccessibleName")));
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
			this.lblClick.AccessibleDescription = ((string)(resources.GetObject("lblClick.AccessibleDescription")));
			this.lblClick.AccessibleName = ((string)(resources.GetObject("lblClick.AccessibleName")));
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
			this.llblhere.AccessibleDescription = ((string)(resources.GetObject("llblhere.AccessibleDescription")));
			this.llblhere.AccessibleName = ((string)(resources.GetObject("llblhere.AccessibleName")));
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
			this.lblLoad.AccessibleDescription = ((string)(resources.GetObject("lblLoad.AccessibleDescription")));
			this.lblLoad.AccessibleName = ((string)(resources.GetObject("lblLoad.AccessibleName")));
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
			// lblCommunity
			// 
			this.lblCommunity.AccessibleDescription = ((string)(resources.GetObject("lblCommunity.AccessibleDescription")));
			this.lblCommunity.AccessibleName = ((string)(resources.GetObject("lblCommunity.AccessibleName")));
			this.lblCommunity.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCommunity.Anchor")));
			this.lblCommunity.AutoSize = ((bool)(resources.GetObject("lblCommunity.AutoSize")));
			this.lblCommunity.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCommunity.Dock")));
			this.lblCommunity.Enabled = ((bool)(resources.GetObject("lblCommunity.Enabled")));
			this.lblCommunity.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblCommunity.Font = ((System.Drawing.Font)(resources.GetObject("lblCommunity.Font")));
			this.lblCommunity.Image = ((System.Drawing.Image)(resources.GetObject("lblCommunity.Image")));
			this.lblCommunity.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCommunity.ImageAlign")));
			this.lblCommunity.ImageIndex = ((int)(resources.GetObject("lblCommunity.ImageIndex")));
			this.lblCommunity.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCommunity.ImeMode")));
			this.lblCommunity.Location = ((System.Drawing.Point)(resources.GetObject("lblCommunity.Location")));
			this.lblCommunity.Name = "lblCommunity";
			this.lblCommunity.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCommunity.RightToLeft")));
			this.lblCommunity.Size = ((System.Drawing.Size)(resources.GetObject("lblCommunity.Size")));
			this.lblCommunity.TabIndex = ((int)(resources.GetObject("lblCommunity.TabIndex")));
			this.lblCommunity.Text = resources.GetString("lblCommunity.Text");
			this.lblCommunity.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCommunity.TextAlign")));
			this.lblCommunity.Visible = ((bool)(resources.GetObject("lblCommunity.Visible")));
			// 
			// lblPerform
			// 
			this.lblPerform.AccessibleDescription = ((string)(resources.GetObject("lblPerform.AccessibleDescription")));
			this.lblPerform.AccessibleName = ((string)(resources.GetObject("lblPerform.AccessibleName")));
			this.lblPerform.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPerform.Anchor")));
			this.lblPerform.AutoSize = ((bool)(resources.GetObject("lblPerform.AutoSize")));
			this.lblPerform.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPerform.Dock")));
			this.lblPerform.Enabled = ((bool)(resources.GetObject("lblPerform.Enabled")));
			this.lblPerform.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblPerform.Font = ((System.Drawing.Font)(resources.GetObject("lblPerform.Font")));
			this.lblPerform.Image = ((System.Drawing.Image)(resources.GetObject("lblPerform.Image")));
			this.lblPerform.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPerform.ImageAlign")));
			this.lblPerform.ImageIndex = ((int)(resources.GetObject("lblPerform.ImageIndex")));
			this.lblPerform.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPerform.ImeMode")));
			this.lblPerform.Location = ((System.Drawing.Point)(resources.GetObject("lblPerform.Location")));
			this.lblPerform.Name = "lblPerform";
			this.lblPerform.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPerform.RightToLeft")));
			this.lblPerform.Size = ((System.Drawing.Size)(resources.GetObject("lblPerform.Size")));
			this.lblPerform.TabIndex = ((int)(resources.GetObject("lblPerform.TabIndex")));
			this.lblPerform.Text = resources.GetString("lblPerform.Text");
			this.lblPerform.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPerform.TextAlign")));
			this.lblPerform.Visible = ((bool)(resources.GetObject("lblPerform.Visible")));
			// 
			// lblObjID
			// 
			this.lblObjID.AccessibleDescription = ((string)(resources.GetObject("lblObjID.AccessibleDescription")));
			this.lblObjID.AccessibleName = ((string)(resources.GetObject("lblObjID.AccessibleName")));
			this.lblObjID.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblObjID.Anchor")));
			this.lblObjID.AutoSize = ((bool)(resources.GetObject("lblObjID.AutoSize")));
			this.lblObjID.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblObjID.Dock")));
			this.lblObjID.Enabled = ((bool)(resources.GetObject("lblObjID.Enabled")));
			this.lblObjID.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblObjID.Font = ((System.Drawing.Font)(resources.GetObject("lblObjID.Font")));
			this.lblObjID.Image = ((System.Drawing.Image)(resources.GetObject("lblObjID.Image")));
			this.lblObjID.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblObjID.ImageAlign")));
			this.lblObjID.ImageIndex = ((int)(resources.GetObject("lblObjID.ImageIndex")));
			this.lblObjID.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblObjID.ImeMode")));
			this.lblObjID.Location = ((System.Drawing.Point)(resources.GetObject("lblObjID.Location")));
			this.lblObjID.Name = "lblObjID";
			this.lblObjID.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblObjID.RightToLeft")));
			this.lblObjID.Size = ((System.Drawing.Size)(resources.GetObject("lblObjID.Size")));
			this.lblObjID.TabIndex = ((int)(resources.GetObject("lblObjID.TabIndex")));
			this.lblObjID.Text = resources.GetString("lblObjID.Text");
			this.lblObjID.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblObjID.TextAlign")));
			this.lblObjID.Visible = ((bool)(resources.GetObject("lblObjID.Visible")));
			// 
			// lblDataMustBe
			// 
			this.lblDataMustBe.AccessibleDescription = ((string)(resources.GetObject("lblDataMustBe.AccessibleDescription")));
			this.lblDataMustBe.AccessibleName = ((string)(resources.GetObject("lblDataMustBe.AccessibleName")));
			this.lblDataMustBe.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDataMustBe.Anchor")));
			this.lblDataMustBe.AutoSize = ((bool)(resources.GetObject("lblDataMustBe.AutoSize")));
			this.lblDataMustBe.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDataMustBe.Dock")));
			this.lblDataMustBe.Enabled = ((bool)(resources.GetObject("lblDataMustBe.Enabled")));
			this.lblDataMustBe.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDataMustBe.Font = ((System.Drawing.Font)(resources.GetObject("lblDataMustBe.Font")));
			this.lblDataMustBe.Image = ((System.Drawing.Image)(resources.GetObject("lblDataMustBe.Image")));
			this.lblDataMustBe.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDataMustBe.ImageAlign")));
			this.lblDataMustBe.ImageIndex = ((int)(resources.GetObject("lblDataMustBe.ImageIndex")));
			this.lblDataMustBe.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDataMustBe.ImeMode")));
			this.lblDataMustBe.Location = ((System.Drawing.Point)(resources.GetObject("lblDataMustBe.Location")));
			this.lblDataMustBe.Name = "lblDataMustBe";
			this.lblDataMustBe.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDataMustBe.RightToLeft")));
			this.lblDataMustBe.Size = ((System.Drawing.Size)(resources.GetObject("lblDataMustBe.Size")));
			this.lblDataMustBe.TabIndex = ((int)(resources.GetObject("lblDataMustBe.TabIndex")));
			this.lblDataMustBe.Text = resources.GetString("lblDataMustBe.Text");
			this.lblDataMustBe.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDataMustBe.TextAlign")));
			this.lblDataMustBe.Visible = ((bool)(resources.GetObject("lblDataMustBe.Visible")));
			// 
			// txObjID
			// 
			this.txObjID.AccessibleDescription = ((string)(resources.GetObject("txObjID.AccessibleDescription")));
			this.txObjID.AccessibleName = ((string)(resources.GetObject("txObjID.AccessibleName")));
			this.txObjID.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txObjID.Anchor")));
			this.txObjID.AutoSize = ((bool)(resources.GetObject("txObjID.AutoSize")));
            this.txObjID.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txObjID.BackgroundImage")));
			this.txObjID.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txObjID.Dock")));
			this.txObjID.Enabled = ((bool)(resources.GetObject("txObjID.Enabled")));
			this.txObjID.Font = ((System.Drawing.Font)(resources.GetObject("txObjID.Font")));
			this.txObjID.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txObjID.ImeMode")));
			this.txObjID.InvalidChars = "";
			this.txObjID.Location = ((System.Drawing.Point)(resources.GetObject("txObjID.Location")));
			this.txObjID.MaxLength = ((int)(resources.GetObject("txObjID.MaxLength")));
			this.txObjID.Multiline = ((bool)(resources.GetObject("txObjID.Multiline")));
			this.txObjID.Name = "txObjID";
			this.txObjID.PasswordChar = ((char)(resources.GetObject("txObjID.PasswordChar")));
			this.txObjID.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txObjID.RightToLeft")));
			this.txObjID.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txObjID.ScrollBars")));
			this.txObjID.Size = ((System.Drawing.Size)(resources.GetObject("txObjID.Size")));
			this.txObjID.TabIndex = ((int)(resources.GetObject("txObjID.TabIndex")));
			this.txObjID.Text = resources.GetString("txObjID.Text");
			this.txObjID.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txObjID.TextAlign")));
			this.txObjID.ValidationType = System.Windows.Forms.ValidationType.AllChars;
			this.txObjID.Visible = ((bool)(resources.GetObject("txObjID.Visible")));
			this.txObjID.WordWrap = ((bool)(resources.GetObject("txObjID.WordWrap")));
			this.txObjID.TextChanged += new System.EventHandler(this.txObjID_TextChanged);
			// 
			// cbCondition
			// 
			this.cbCondition.AccessibleDescription = ((string)(resources.GetObject("cbCondition.AccessibleDescription")));
			this.cbCondition.AccessibleName = ((string)(resources.GetObject("cbCondition.AccessibleName")));
			this.cbCondition.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbCondition.Anchor")));
            this.cbCondition.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbCondition.BackgroundImage")));
			this.cbCondition.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbCondition.Dock")));
			this.cbCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCondition.Enabled = ((bool)(resources.GetObject("cbCondition.Enabled")));
			this.cbCondition.Font = ((System.Drawing.Font)(resources.GetObject("cbCondition.Font")));
			this.cbCondition.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbCondition.ImeMode")));
			this.cbCondition.IntegralHeight = ((bool)(resources.GetObject("cbCondition.IntegralHeight")));
			this.cbCondition.ItemHeight = ((int)(resources.GetObject("cbCondition.ItemHeight")));
			this.cbCondition.Items.AddRange(new object[] {
															 resources.GetString("cbCondition.Items"),
															 resources.GetString("cbCondition.Items1"),
															 resources.GetString("cbCondition.Items2"),
															 resources.GetString("cbCondition.Items3"),
															 resources.GetString("cbCondition.Items4"),
															 resources.GetString("cbCondition.Items5")});
			this.cbCondition.Location = ((System.Drawing.Point)(resources.GetObject("cbCondition.Location")));
			this.cbCondition.MaxDropDownItems = ((int)(resources.GetObject("cbCondition.MaxDropDownItems")));
			this.cbCondition.MaxLength = ((int)(resources.GetObject("cbCondition.MaxLength")));
			this.cbCondition.Name = "cbCondition";
			this.cbCondition.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbCondition.RightToLeft")));
			this.cbCondition.Size = ((System.Drawing.Size)(resources.GetObject("cbCondition.Size")));
			this.cbCondition.TabIndex = ((int)(resources.GetObject("cbCondition.TabIndex")));
			this.cbCondition.Text = resources.GetString("cbCondition.Text");
			this.cbCondition.Visible = ((bool)(resources.GetObject("cbCondition.Visible")));
			this.cbCondition.SelectedIndexChanged += new System.EventHandler(this.cbCondition_SelectedIndexChanged);
			// 
			// txValue
			// 
			this.txValue.AccessibleDescription = ((string)(resources.GetObject("txValue.AccessibleDescription")));
			this.txValue.AccessibleName = ((string)(resources.GetObject("txValue.AccessibleName")));
			this.txValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txValue.Anchor")));
			this.txValue.AutoSize = ((bool)(resources.GetObject("txValue.AutoSize")));
            this.txValue.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txValue.BackgroundImage")));
			this.txValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txValue.Dock")));
			this.txValue.Enabled = ((bool)(resources.GetObject("txValue.Enabled")));
			this.txValue.Font = ((System.Drawing.Font)(resources.GetObject("txValue.Font")));
			this.txValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txValue.ImeMode")));
			this.txValue.InvalidChars = "";
			this.txValue.Location = ((System.Drawing.Point)(resources.GetObject("txValue.Location")));
			this.txValue.MaxLength = ((int)(resources.GetObject("txValue.MaxLength")));
			this.txValue.Multiline = ((bool)(resources.GetObject("txValue.Multiline")));
			this.txValue.Name = "txValue";
			this.txValue.PasswordChar = ((char)(resources.GetObject("txValue.PasswordChar")));
			this.txValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txValue.RightToLeft")));
			this.txValue.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txValue.ScrollBars")));
			this.txValue.Size = ((System.Drawing.Size)(resources.GetObject("txValue.Size")));
			this.txValue.TabIndex = ((int)(resources.GetObject("txValue.TabIndex")));
			this.txValue.Text = resources.GetString("txValue.Text");
			this.txValue.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txValue.TextAlign")));
			this.txValue.ValidationType = System.Windows.Forms.ValidationType.AllChars;
			this.txValue.Visible = ((bool)(resources.GetObject("txValue.Visible")));
			this.txValue.WordWrap = ((bool)(resources.GetObject("txValue.WordWrap")));
			this.txValue.TextChanged += new System.EventHandler(this.txValue_TextChanged);
			// 
			// SNMPControl
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.txValue);
			this.Controls.Add(this.cbCondition);
			this.Controls.Add(this.txObjID);
			this.Controls.Add(this.lblDataMustBe);
			this.Controls.Add(this.lblObjID);
			this.Controls.Add(this.lblPerform);
			this.Controls.Add(this.lblCommunity);
			this.Controls.Add(this.lblLoad);
			this.Controls.Add(this.llblhere);
			this.Controls.Add(this.lblClick);
			this.Controls.Add(this.imgInfo);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.lblBox);
			this.Controls.Add(this.txCommString);
			this.Controls.Add(this.lblUp);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "SNMPControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.SNMPControl_Load);
			this.ResumeLayout(false);

		}
		#endregion

		
		#region Control Implementation
		// -------------------------------------------------
		// Implementation of the Control
		// -------------------------------------------------
		UserControl ICheckPlugin.PluginControl 
		{ 
			// The host shows this control instance itself as the plugin's UI.
			get { return this; } 
		}

		void ICheckPlugin.Initialize(CheckEnvironment environment,
									 string checkType,
									 long checkId,
									 object crmiRules,
									 object crmiCheckTypes)
		{
			_CheckType = checkType;
			types = (CheckTypes) crmiCheckTypes;
			rule = (Rules) crmiRules;

			// Both sides are cast to int, so the enum values are compared by number.
			if ((int) environment == (int) CheckEnvironment.NewCheckWizzard)
			{
				LoadInitialData(_CheckType);
			}
			else
			{
				_CheckId = checkId;
				LoadRuleData(checkId);
			}

			// Created after the fields are loaded because the load methods do not use it, but
			// ValidateData and the link handler need it.
			_Resource = new ResStrings();
			_Resource.SetModule("tbsnmp");
		}

		void ICheckPlugin.Dispose()
		{
		}

		void ICheckPlugin.Save()
		{
			rule.FilterType = _CheckType;
			// If no rule has _CheckId, nothing is written and no error is raised.
			if (rule.MoveToRuleById(_CheckId))
				this.SetCheckProperties(ref rule);
		}

		long[] ICheckPlugin.AddCheck(string[] computersList, long[] foldersId)
		{
			// foldersId is indexed in step with computersList, so it must be at least as long.
			long[] retArr = new long[computersList.Length];
			try
			{
				rule.FilterType = _CheckType;

				for(int i=0; i < computersList.Length; i++)
				{
					// The name is built before the rule is added, and the folder-scoped uniqueness
					// check runs against the existing rules.
					string nm =	BuildCheckName(computersList[i], rule, foldersId[i]);
					retArr[i] = rule.AddRule();

					rule.SetRuleProperty("", "Name", nm);
					rule.SetRuleAttribute("parent", foldersId[i].ToString());
					rule.SetRuleAttribute("internaltype", _CheckType);

					try
					{
						this.SetCheckProperties(ref rule);
					}
					catch
					{
						// The half-built rule is removed and its slot zeroed before rethrowing, so
						// the outer catch returns ids for the computers already done and 0 for the
						// rest; with three computers and a failure on the second, the result is
						// [id1, 0, 0].
						rule.DeleteCheck(retArr[i]);
						retArr[i] = 0;
						throw;
					}
				}
				
				return retArr;
			}
			catch(Exception ex) { GFILog.LogEntry(GFILogType.Exception, "Exception: {0}", ex.Message);	}

			return retArr;
		}
		
		void ICheckPlugin.Cancel()
		{
		}

		/// <summary>
		/// Fields are checked in screen order and the method stops at the first blank one, where
		/// whitespace-only counts as blank; Silent skips the focus change and the message box but
		/// not the false result.
		/// </summary>
		bool ICheckPlugin.ValidateData(bool Silent)
		{
			if (txCommString.Text.Trim().Length <= 0)
			{
				if(!Silent)
				{
					txCommString.Focus();
					MessageBox.Show(this, 
						_Resource.GetString("IDS_MustSupplyCommString"),
						_Resource.GetString("IDS_MsgBox_Title"), 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Warning);
				}
				return false;
			}
			
			if (txObjID.Text.Trim().Length <= 0)
			{
				if(!Silent)
				{
					txObjID.Focus();
					MessageBox.Show(this, 
						_Resource.GetString("IDS_MustSupplyObjID"),
						_Resource.GetString("IDS_MsgBox_Title"), 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Warning);
				}
				return false;
			}
			
			if (txValue.Text.Trim().Length <= 0)
			{
				if(!Silent)
				{
					txValue.Focus();
					MessageBox.Show(this, 
						_Resource.GetString("IDS_MustSupplyValue"),
						_Resource.GetString("IDS_MsgBox_Title"), 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Warning);
				}
				return false;
			}
			
			return true;
		}

		// ------------------------------------------------------------------
		// On Change event.
		// ------------------------------------------------------------------
		/// <summary>
		/// On Change event handler.
		/// </summary>
		public event OnChangeEvent OnChange;
		#endregion
	

		#region Rule Data Management
        // ------------------------------------------------------------------
		// Rule Data Management.
		// ------------------------------------------------------------------
		private Rules       rule = null;
		private CheckTypes  types = null;
		private void LoadRuleData(long checkID)
		{
			try
			{
				// Default used when the rule is not found, which selects the first condition.
				string sOperand = "1";

			    if (rule.MoveToRuleById(checkID))
				{
					txCommString.Text = rule.GetCheckProperty("CommunityStr");
					txObjID.Text = rule.GetCheckProperty("OID");
					txValue.Text = rule.GetCheckProperty("DataValue");
					sOperand = rule.GetCheckProperty("Operand");
					// The data type is read but its value is discarded.
					rule.GetCheckProperty("OIDDataType");

				}

				// Operand is stored 1-based, so "3" selects index 2. "0" gives -1, which clears
				// the selection. A value above the six items, or non-numeric text, throws, and the
				// empty catch leaves the previous selection in place.
				try
				{
					// Convert to byte then decrement as the list is ragged
					cbCondition.SelectedIndex = Convert.ToByte(sOperand) - 1;
				}
				catch
				{
				}
			}
			catch(Exception ex) { GFILog.LogEntry(GFILogType.Exception, "Exception: {0}", ex.Message); }
		}

		/// <summary>
		/// Fills the fields from the check type's sample values after the user confirms through the
		/// link.
		/// </summary>
		private void LoadSampleData(string checkType)
		{
			try
			{
				string sOperand = "1";

				if(types.MoveCheckTypeByName(checkType) != 0)
				{
					txCommString.Text = types.GetSampleProperty("CommunityStr");
					txObjID.Text = types.GetSampleProperty("OID");

					// The local computer name is preferred for the expected value, and the sample
					// DataValue is used only if that name is empty.
					txValue.Text = SystemInformation.ComputerName;
					if(txValue.Text.Length <= 0)
					{
						txValue.Text = types.GetSampleProperty("DataValue");
					}

					sOperand = types.GetSampleProperty("Operand");

					types.GetSampleProperty("OIDDataType");
				}

				try
				{
					// Convert to byte then decrement as the list is ragged
					cbCondition.SelectedIndex = Convert.ToByte(sOperand) - 1;
				}
				catch
				{
				}
			}
			catch(Exception ex) { GFILog.LogEntry(GFILogType.Exception, "Exception: {0}", ex.Message); }
		}

		/// <summary>
		/// Same flow as LoadRuleData, but it reads the check type's initial values for a new check.
		/// </summary>
		private void LoadInitialData(string checkType)
		{
			try
			{
				string sOperand = "1";

				if(types.MoveCheckTypeByName(checkType) != 0)
				{
					txCommString.Text = types.GetInitProperty("CommunityStr");
					txObjID.Text = types.GetInitProperty("OID");
					txValue.Text = types.GetInitProperty("DataValue");
					sOperand = types.GetInitProperty("Operand");

					types.GetInitProperty("OIDDataType");
				}

				try
				{
					// Convert to byte then decrement as the list is ragged
					cbCondition.SelectedIndex = Convert.ToByte(sOperand) - 1;
				}
				catch
				{
				}
			}
			catch(Exception ex) { GFILog.LogEntry(GFILogType.Exception, "Exception: {0}", ex.Message); }
		}

		/// <summary>
		/// Values are trimmed before storing. Operand is SelectedIndex + 1, so an empty selection
		/// is stored as "0", which LoadRuleData turns back into no selection.
		/// </summary>
		private void SetCheckProperties(ref Rules rule)
		{
			try
			{
				rule.SetCheckProperty("CommunityStr",   txCommString.Text.Trim());
				rule.SetCheckProperty("OID",		    txObjID.Text.Trim());
				rule.SetCheckProperty("DataValue",  txValue.Text.Trim());
				// The exception is rethrown so AddCheck can delete the rule it just created.
				rule.SetCheckProperty("Operand",   Convert.ToString(cbCondition.SelectedIndex + 1));
			}
			catch(Exception ex) { GFILog.LogEntry(GFILogType.Exception, "Exception: {0}", ex.Message); throw; }
		}

		/// <summary>
		/// Expands the type's RuleNameTemplate with the target and the current field values, then
		/// makes the name unique within folderID.
		/// </summary>
		private string BuildCheckName(string computerName, Rules rules, long folderID)
		 {
			try
			{
				string name = null;

				// Build name
				if(types.MoveCheckTypeByName(_CheckType) != 0) 
				{
					// If the check type is not found, name stays null and the first Replace
					// throws. The catch then logs and rethrows it.
					name = types.GetCheckTypeProperty("RuleNameTemplate");
				}

				// A null template, from an unknown check type, throws here; the catch logs it and
				// rethrows.
				name = name.Replace("%check_target%",       computerName);
				name = name.Replace("%community_string%",   txCommString.Text.Trim());
				name = name.Replace("%OID%",				txObjID.Text.Trim());
				// %condition% takes the combo's displayed text, not its stored 1-based number.
				name = name.Replace("%condition%",			cbCondition.Text.Trim());
				name = name.Replace("%OID_value%",			txValue.Text.Trim());

				// Check for existance and increment if found
				string name1 = name;
				int i = 0;
				// The suffix is always added to the base name: if "X" and "X (1)" exist, the
				// result is "X (2)".
				while(rules.MoveToRuleByNameInFolder(name1, folderID) != 0)
				{
					name1 = name + @" (" + (++i).ToString() + ")";
				}
				
				return name1;
			}
			catch(Exception ex) 
			{ 
				GFILog.LogEntry(GFILogType.Exception, "Exception: {0}", ex.Message);
				throw;
			}
		}

		/// <summary>
		/// Returns true only when the type's UseTargetMachine property is exactly "1"; an unknown
		/// type or an exception gives false.
		/// </summary>
		private bool UseTargetMachine()
		{
			bool retVal = false;

			try
			{
				if(types.MoveCheckTypeByName(_CheckType) != 0)
				{
					if(types.GetCheckTypeProperty("UseTargetMachine") == "1")
					{
						retVal = true;
					}
					else
					{
						retVal = false;
					}
				}
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.Exception, ex.Message);
			}

			return retVal;
		}
		#endregion
				

		#region Dialog changed events
		// ------------------------------------------------------------------
		// Dialog changed events
		// ------------------------------------------------------------------
		private void DialogChanged(object sender, EventArgs e)
		{
			// Nothing is raised when the host has not subscribed.
			if(OnChange != null) 
				OnChange();
		}
		#endregion

		#region Event Handlers
        // ------------------------------------------------------------------
		// Event Handlers.
		// ------------------------------------------------------------------

		private void llblhere_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Asks for confirmation because loading the sample overwrites all current field
			// values.
			DialogResult result = MessageBox.Show(this, 
												_Resource.GetString("IDS_ConfirmLoadSample"), 
												_Resource.GetString("IDS_MsgBox_Title"), 
												MessageBoxButtons.YesNo, 
												MessageBoxIcon.Question);

			if (result == DialogResult.Yes)
				LoadSampleData(this._CheckType);
		}

		private void txCommString_TextChanged(object sender, System.EventArgs e)
		{	
			DialogChanged(this,null);
		}

		private void txObjID_TextChanged(object sender, System.EventArgs e)
		{	
			DialogChanged(this,null);
		}

		private void cbDataType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DialogChanged(this,null);
		}

		private void cbCondition_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DialogChanged(this,null);
		}

		private void txValue_TextChanged(object sender, System.EventArgs e)
		{	
			DialogChanged(this,null);
		}

		private void SNMPControl_Load(object sender, System.EventArgs e)
		{
			// Set initial focus
			try 
			{
				// Focus errors at load time are ignored so that loading the control does not fail.
				txCommString.Focus();
			}
			catch(Exception)
			{
			}
		}	
		#endregion
	}
}
