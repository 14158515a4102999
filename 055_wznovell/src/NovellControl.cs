/*
 * Provides the editing panel for a check that calls the VerifyGroupMembers function of a script
 * with three values: a domain, a group and a member list. The host calls Initialize first.
 * Initialize stores the Rules and CheckTypes objects and, when editing, fills the text boxes from
 * the stored rule. After that the host calls ValidateData, Save or AddCheck. Save and AddCheck
 * both write the fields through SetCheckProperties into the shared Rules object. Typing in any of
 * the three boxes raises OnChange so the host can track unsaved edits.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommInterface;
using nsmcrmi;
using GarreNo;

namespace wznovell
{
	public class NovellControl : System.Windows.Forms.UserControl, ICheckPlugin
	{
		/// <summary>
		/// Identifies the rule that Save overwrites.
		/// </summary>
		private long _CheckId;
		/// <summary>
		/// Check type name. It is applied as FilterType before saving or adding, and
		/// UseTargetMachine uses it to look up the check type.
		/// </summary>
		private string _CheckType;
		private ResStrings _Resource;
		/// <summary>
		/// Host-supplied objects cast in Initialize. A host passing other types gets an
		/// InvalidCastException there.
		/// </summary>
		private Rules _Rules;
		private CheckTypes _CheckTypes;

		#region Windows Form Designer generated code
		private System.Windows.Forms.Label lblBox;
		private System.Windows.Forms.PictureBox imgInfo;
		private System.Windows.Forms.Label lblText2;
		private System.Windows.Forms.Label lblUp2;
		private System.Windows.Forms.TextBoxV txDomain;
		private System.Windows.Forms.Label lblDomain;
		private System.Windows.Forms.Label lblGroup;
		private System.Windows.Forms.TextBoxV txGroup;
		private System.Windows.Forms.Label lblAllowed;
		private System.Windows.Forms.TextBoxV txMembers;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.IContainer components;
		public NovellControl()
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
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NovellControl));
			this.txDomain = new System.Windows.Forms.TextBoxV();
			this.lblBox = new System.Windows.Forms.Label();
			this.imgInfo = new System.Windows.Forms.PictureBox();
			this.lblDomain = new System.Windows.Forms.Label();
			this.lblText2 = new System.Windows.Forms.Label();
			this.lblUp2 = new System.Windows.Forms.Label();
			this.lblGroup = new System.Windows.Forms.Label();
			this.txGroup = new System.Windows.Forms.TextBoxV();
			this.txMembers = new System.Windows.Forms.TextBoxV();
			this.lblAllowed = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// txDomain
			// 
			this.txDomain.AccessibleDescription = resources.GetString("txDomain.AccessibleDescription");
			this.txDomain.AccessibleName = resources.GetString("txDomain.AccessibleName");
			this.txDomain.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txDomain.Anchor")));
			this.txDomain.AutoSize = ((bool)(resources.GetObject("txDomain.AutoSize")));
			this.txDomain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txDomain.BackgroundImage")));
			this.txDomain.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txDomain.Dock")));
			this.txDomain.Enabled = ((bool)(resources.GetObject("txDomain.Enabled")));
			this.txDomain.Font = ((System.Drawing.Font)(resources.GetObject("txDomain.Font")));
			this.txDomain.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txDomain.ImeMode")));
			this.txDomain.InvalidChars = "";
			this.txDomain.Location = ((System.Drawing.Point)(resources.GetObject("txDomain.Location")));
			this.txDomain.MaxLength = ((int)(resources.GetObject("txDomain.MaxLength")));
			this.txDomain.Multiline = ((bool)(resources.GetObject("txDomain.Multiline")));
			this.txDomain.Name = "txDomain";
			this.txDomain.PasswordChar = ((char)(resources.GetObject("txDomain.PasswordChar")));
			this.txDomain.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txDomain.RightToLeft")));
			this.txDomain.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txDomain.ScrollBars")));
			this.txDomain.Size = ((System.Drawing.Size)(resources.GetObject("txDomain.Size")));
			this.txDomain.TabIndex = ((int)(resources.GetObject("txDomain.TabIndex")));
			this.txDomain.Text = resources.GetString("txDomain.Text");
			this.txDomain.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txDomain.TextAlign")));
			this.txDomain.ValidationType = System.Windows.Forms.ValidationType.NoValidation;
			this.txDomain.Visible = ((bool)(resources.GetObject("txDomain.Visible")));
			this.txDomain.WordWrap = ((bool)(resources.GetObject("txDomain.WordWrap")));
			this.txDomain.TextChanged += new System.EventHandler(this.txDomain_TextChanged);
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
			// lblDomain
			// 
			this.lblDomain.AccessibleDescription = resources.GetString("lblDomain.AccessibleDescription");
			this.lblDomain.AccessibleName = resources.GetString("lblDomain.AccessibleName");
			this.lblDomain.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDomain.Anchor")));
			this.lblDomain.AutoSize = ((bool)(resources.GetObject("lblDomain.AutoSize")));
			this.lblDomain.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDomain.Dock")));
			this.lblDomain.Enabled = ((bool)(resources.GetObject("lblDomain.Enabled")));
			this.lblDomain.Font = ((System.Drawing.Font)(resources.GetObject("lblDomain.Font")));
			this.lblDomain.Image = ((System.Drawing.Image)(resources.GetObject("lblDomain.Image")));
			this.lblDomain.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDomain.ImageAlign")));
			this.lblDomain.ImageIndex = ((int)(resources.GetObject("lblDomain.ImageIndex")));
			this.lblDomain.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDomain.ImeMode")));
			this.lblDomain.Location = ((System.Drawing.Point)(resources.GetObject("lblDomain.Location")));
			this.lblDomain.Name = "lblDomain";
			this.lblDomain.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDomain.RightToLeft")));
			this.lblDomain.Size = ((System.Drawing.Size)(resources.GetObject("lblDomain.Size")));
			this.lblDomain.TabIndex = ((int)(resources.GetObject("lblDomain.TabIndex")));
			this.lblDomain.Text = resources.GetString("lblDomain.Text");
			this.lblDomain.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDomain.TextAlign")));
			this.lblDomain.Visible = ((bool)(resources.GetObject("lblDomain.Visible")));
			// 
			// lblText2
			// 
			this.lblText2.AccessibleDescription = resources.GetString("lblText2.AccessibleDescription");
			this.lblText2.AccessibleName = resources.GetString("lblText2.AccessibleName");
			this.lblText2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblText2.Anchor")));
			this.lblText2.AutoSize = ((bool)(resources.GetObject("lblText2.AutoSize")));
			this.lblText2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblText2.Dock")));
			this.lblText2.Enabled = ((bool)(resources.GetObject("lblText2.Enabled")));
			this.lblText2.Font = ((System.Drawing.Font)(resources.GetObject("lblText2.Font")));
			this.lblText2.Image = ((System.Drawing.Image)(resources.GetObject("lblText2.Image")));
			this.lblText2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblText2.ImageAlign")));
			this.lblText2.ImageIndex = ((int)(resources.GetObject("lblText2.ImageIndex")));
			this.lblText2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblText2.ImeMode")));
			this.lblText2.Location = ((System.Drawing.Point)(resources.GetObject("lblText2.Location")));
			this.lblText2.Name = "lblText2";
			this.lblText2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblText2.RightToLeft")));
			this.lblText2.Size = ((System.Drawing.Size)(resources.GetObject("lblText2.Size")));
			this.lblText2.TabIndex = ((int)(resources.GetObject("lblText2.TabIndex")));
			this.lblText2.Text = resources.GetString("lblText2.Text");
			this.lblText2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblText2.TextAlign")));
			this.lblText2.Visible = ((bool)(resources.GetObject("lblText2.Visible")));
			// 
			// lblUp2
			// 
			this.lblUp2.AccessibleDescription = resources.GetString("lblUp2.AccessibleDescription");
			this.lblUp2.AccessibleName = resources.GetString("lblUp2.AccessibleName");
			this.lblUp2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblUp2.Anchor")));
			this.lblUp2.AutoSize = ((bool)(resources.GetObject("lblUp2.AutoSize")));
			this.lblUp2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblUp2.Dock")));
			this.lblUp2.Enabled = ((bool)(resources.GetObject("lblUp2.Enabled")));
			this.lblUp2.Font = ((System.Drawing.Font)(resources.GetObject("lblUp2.Font")));
			this.lblUp2.Image = ((System.Drawing.Image)(resources.GetObject("lblUp2.Image")));
			this.lblUp2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblUp2.ImageAlign")));
			this.lblUp2.ImageIndex = ((int)(resources.GetObject("lblUp2.ImageIndex")));
			this.lblUp2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblUp2.ImeMode")));
			this.lblUp2.Location = ((System.Drawing.Point)(resources.GetObject("lblUp2.Location")));
			this.lblUp2.Name = "lblUp2";
			this.lblUp2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblUp2.RightToLeft")));
			this.lblUp2.Size = ((System.Drawing.Size)(resources.GetObject("lblUp2.Size")));
			this.lblUp2.TabIndex = ((int)(resources.GetObject("lblUp2.TabIndex")));
			this.lblUp2.Text = resources.GetString("lblUp2.Text");
			this.lblUp2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblUp2.TextAlign")));
			this.lblUp2.Visible = ((bool)(resources.GetObject("lblUp2.Visible")));
			// 
			// lblGroup
			// 
			this.lblGroup.AccessibleDescription = resources.GetString("lblGroup.AccessibleDescription");
			this.lblGroup.AccessibleName = resources.GetString("lblGroup.AccessibleName");
			this.lblGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblGroup.Anchor")));
			this.lblGroup.AutoSize = ((bool)(resources.GetObject("lblGroup.AutoSize")));
			this.lblGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblGroup.Dock")));
			this.lblGroup.Enabled = ((bool)(resources.GetObject("lblGroup.Enabled")));
			this.lblGroup.Font = ((System.Drawing.Font)(resources.GetObject("lblGroup.Font")));
			this.lblGroup.Image = ((System.Drawing.Image)(resources.GetObject("lblGroup.Image")));
			this.lblGroup.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblGroup.ImageAlign")));
			this.lblGroup.ImageIndex = ((int)(resources.GetObject("lblGroup.ImageIndex")));
			this.lblGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblGroup.ImeMode")));
			this.lblGroup.Location = ((System.Drawing.Point)(resources.GetObject("lblGroup.Location")));
			this.lblGroup.Name = "lblGroup";
			this.lblGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblGroup.RightToLeft")));
			this.lblGroup.Size = ((System.Drawing.Size)(resources.GetObject("lblGroup.Size")));
			this.lblGroup.TabIndex = ((int)(resources.GetObject("lblGroup.TabIndex")));
			this.lblGroup.Text = resources.GetString("lblGroup.Text");
			this.lblGroup.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblGroup.TextAlign")));
			this.lblGroup.Visible = ((bool)(resources.GetObject("lblGroup.Visible")));
			// 
			// txGroup
			// 
			this.txGroup.AccessibleDescription = resources.GetString("txGroup.AccessibleDescription");
			this.txGroup.AccessibleName = resources.GetString("txGroup.AccessibleName");
			this.txGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txGroup.Anchor")));
			this.txGroup.AutoSize = ((bool)(resources.GetObject("txGroup.AutoSize")));
			this.txGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txGroup.BackgroundImage")));
			this.txGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txGroup.Dock")));
			this.txGroup.Enabled = ((bool)(resources.GetObject("txGroup.Enabled")));
			this.txGroup.Font = ((System.Drawing.Font)(resources.GetObject("txGroup.Font")));
			this.txGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txGroup.ImeMode")));
			this.txGroup.InvalidChars = "";
			this.txGroup.Location = ((System.Drawing.Point)(resources.GetObject("txGroup.Location")));
			this.txGroup.MaxLength = ((int)(resources.GetObject("txGroup.MaxLength")));
			this.txGroup.Multiline = ((bool)(resources.GetObject("txGroup.Multiline")));
			this.txGroup.Name = "txGroup";
			this.txGroup.PasswordChar = ((char)(resources.GetObject("txGroup.PasswordChar")));
			this.txGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txGroup.RightToLeft")));
			this.txGroup.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txGroup.ScrollBars")));
			this.txGroup.Size = ((System.Drawing.Size)(resources.GetObject("txGroup.Size")));
			this.txGroup.TabIndex = ((int)(resources.GetObject("txGroup.TabIndex")));
			this.txGroup.Text = resources.GetString("txGroup.Text");
			this.txGroup.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txGroup.TextAlign")));
			this.txGroup.ValidationType = System.Windows.Forms.ValidationType.NoValidation;
			this.txGroup.Visible = ((bool)(resources.GetObject("txGroup.Visible")));
			this.txGroup.WordWrap = ((bool)(resources.GetObject("txGroup.WordWrap")));
			this.txGroup.TextChanged += new System.EventHandler(this.txGroup_TextChanged);
			// 
			// txMembers
			// 
			this.txMembers.AccessibleDescription = resources.GetString("txMembers.AccessibleDescription");
			this.txMembers.AccessibleName = resources.GetString("txMembers.AccessibleName");
			this.txMembers.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txMembers.Anchor")));
			this.txMembers.AutoSize = ((bool)(resources.GetObject("txMembers.AutoSize")));
			this.txMembers.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txMembers.BackgroundImage")));
			this.txMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txMembers.Dock")));
			this.txMembers.Enabled = ((bool)(resources.GetObject("txMembers.Enabled")));
			this.txMembers.Font = ((System.Drawing.Font)(resources.GetObject("txMembers.Font")));
			this.txMembers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txMembers.ImeMode")));
			this.txMembers.InvalidChars = "";
			this.txMembers.Location = ((System.Drawing.Point)(resources.GetObject("txMembers.Location")));
			this.txMembers.MaxLength = ((int)(resources.GetObject("txMembers.MaxLength")));
			this.txMembers.Multiline = ((bool)(resources.GetObject("txMembers.Multiline")));
			this.txMembers.Name = "txMembers";
			this.txMembers.PasswordChar = ((char)(resources.GetObject("txMembers.PasswordChar")));
			this.txMembers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txMembers.RightToLeft")));
			this.txMembers.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txMembers.ScrollBars")));
			this.txMembers.Size = ((System.Drawing.Size)(resources.GetObject("txMembers.Size")));
			this.txMembers.TabIndex = ((int)(resources.GetObject("txMembers.TabIndex")));
			this.txMembers.Text = resources.GetString("txMembers.Text");
			this.txMembers.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txMembers.TextAlign")));
			this.txMembers.ValidationType = System.Windows.Forms.ValidationType.NoValidation;
			this.txMembers.Visible = ((bool)(resources.GetObject("txMembers.Visible")));
			this.txMembers.WordWrap = ((bool)(resources.GetObject("txMembers.WordWrap")));
			this.txMembers.TextChanged += new System.EventHandler(this.txMembers_TextChanged);
			// 
			// lblAllowed
			// 
			this.lblAllowed.AccessibleDescription = resources.GetString("lblAllowed.AccessibleDescription");
			this.lblAllowed.AccessibleName = resources.GetString("lblAllowed.AccessibleName");
			this.lblAllowed.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblAllowed.Anchor")));
			this.lblAllowed.AutoSize = ((bool)(resources.GetObject("lblAllowed.AutoSize")));
			this.lblAllowed.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblAllowed.Dock")));
			this.lblAllowed.Enabled = ((bool)(resources.GetObject("lblAllowed.Enabled")));
			this.lblAllowed.Font = ((System.Drawing.Font)(resources.GetObject("lblAllowed.Font")));
			this.lblAllowed.Image = ((System.Drawing.Image)(resources.GetObject("lblAllowed.Image")));
			this.lblAllowed.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAllowed.ImageAlign")));
			this.lblAllowed.ImageIndex = ((int)(resources.GetObject("lblAllowed.ImageIndex")));
			this.lblAllowed.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblAllowed.ImeMode")));
			this.lblAllowed.Location = ((System.Drawing.Point)(resources.GetObject("lblAllowed.Location")));
			this.lblAllowed.Name = "lblAllowed";
			this.lblAllowed.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblAllowed.RightToLeft")));
			this.lblAllowed.Size = ((System.Drawing.Size)(resources.GetObject("lblAllowed.Size")));
			this.lblAllowed.TabIndex = ((int)(resources.GetObject("lblAllowed.TabIndex")));
			this.lblAllowed.Text = resources.GetString("lblAllowed.Text");
			this.lblAllowed.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAllowed.TextAlign")));
			this.lblAllowed.Visible = ((bool)(resources.GetObject("lblAllowed.Visible")));
			// 
			// label2
			// 
			this.label2.AccessibleDescription = resources.GetString("label2.AccessibleDescription");
			this.label2.AccessibleName = resources.GetString("label2.AccessibleName");
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label2.Anchor")));
			this.label2.AutoSize = ((bool)(resources.GetObject("label2.AutoSize")));
			this.label2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label2.Dock")));
			this.label2.Enabled = ((bool)(resources.GetObject("label2.Enabled")));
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
			// NovellControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblAllowed);
			this.Controls.Add(this.txMembers);
			this.Controls.Add(this.txGroup);
			this.Controls.Add(this.lblGroup);
			this.Controls.Add(this.lblUp2);
			this.Controls.Add(this.lblText2);
			this.Controls.Add(this.lblDomain);
			this.Controls.Add(this.imgInfo);
			this.Controls.Add(this.lblBox);
			this.Controls.Add(this.txDomain);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "NovellControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.NovellControl_Load);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// The host shows this control itself as the plugin's UI.
		/// </summary>
		UserControl CommInterface.ICheckPlugin.PluginControl
		{
			get
			{
				return this;
			}
		}
		/// <summary>
		/// _Resource is created here and is used by ValidateData and SetCheckProperties, so
		/// Initialize must run before either of them. When creating (NewCheckWizzard) _CheckId is left at 0.
		/// </summary>
		void ICheckPlugin.Initialize(CheckEnvironment environment, string checkType, long checkId, object crmiRules, object crmiCheckTypes)
		{
			_CheckType = checkType;
			_Rules = (Rules)crmiRules;
			_CheckTypes = (CheckTypes)crmiCheckTypes;
			if(environment == CheckEnvironment.NewCheckWizzard)
			{
				LoadInitialData(_CheckType);
			}
			else
			{
				_CheckId = checkId;
				LoadRuleData(checkId);
			}
			//load the strings alias file for localized strings.
			_Resource = new ResStrings();
			_Resource.SetModule("wznovell");
		}
		void ICheckPlugin.Dispose()
		{
		}
		/// <summary>
		/// Writes back only when the rule with _CheckId is found. Otherwise nothing is saved and no
		/// message is shown. The computer name is empty because SetCheckProperties does not use it.
		/// </summary>
		void ICheckPlugin.Save()
		{
			_Rules.FilterType = _CheckType;
			if (_Rules.MoveToRuleById(_CheckId))
				SetCheckProperties(ref _Rules, "");
		}
		/// <summary>
		/// Creates one check per computer and returns their ids in the same order. foldersId is
		/// read at the same index, so it must have at least as many entries as computersList. If
		/// any step throws, the error is logged and entries not yet assigned stay 0; a check that
		/// could not be configured is removed again and its entry is 0.
		/// </summary>
		long[] ICheckPlugin.AddCheck(string[] computersList, long[] foldersId)
		{
			long[] checkIds = new long[computersList.Length];
			try
			{
				Rules rules = _Rules;
				rules.FilterType = _CheckType;
				for(int i = 0; i < computersList.Length; i++)
				{
					//check names are unique per folder
					string checkName = BuildCheckName(computersList[i], rules);
					//add new rule for each computer
					checkIds[i] = rules.AddRule();
					rules.SetRuleProperty("", "Name", checkName);
					rules.SetRuleAttribute("parent", foldersId[i].ToString());
					rules.SetRuleAttribute("internaltype", "vbscript");
					try
					{
						SetCheckProperties(ref rules, computersList[i]);
					}
					catch
					{
						// The rethrow also ends the loop, so computers after this one get no
						// check.
						rules.DeleteCheck(checkIds[i]);
						checkIds[i] = 0;
						throw;
					}
				}
			}
			catch(Exception ex)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, "Exception: {0}", ex.Message);
			}
			return checkIds;
		}
		void ICheckPlugin.Cancel()
		{
		}
		/// <summary>
		/// Checks domain, group and members in that order and stops at the first blank one. Text
		/// made only of spaces counts as blank. With Silent set, it returns false without moving
		/// focus or showing a message.
		/// </summary>
		bool ICheckPlugin.ValidateData(bool Silent)
		{
			//validate required fields
			if(txDomain.Text.Trim().Length <= 0)
			{
				if (!Silent)
				{
					txDomain.Focus();
					MessageBox.Show(this, _Resource.GetString("IDS_MustSupplyDomain"), _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning );
				}
				return false;
			}
			if(txGroup.Text.Trim().Length <= 0)
			{
				if (!Silent)
				{
					txGroup.Focus();
					MessageBox.Show(this, _Resource.GetString("IDS_MustSupplyGroup"), _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning );
				}
				return false;
			}
			if(txMembers.Text.Trim().Length <= 0)
			{
				if (!Silent)
				{
					txMembers.Focus();
					MessageBox.Show(this, _Resource.GetString("IDS_MustSupplyMembers"), _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning );
				}
				return false;
			}
			return true;
		}
		public event CommInterface.OnChangeEvent OnChange;
		private void LoadRuleData(long checkID)
		{
			if (_Rules.MoveToRuleById(checkID))
			{
				// SetCheckProperties stores each value wrapped in double quotes. Trim('"') removes
				// them from both ends, so "corp" with quotes loads as corp. Quotes the user typed
				// at either end are removed as well.
				txDomain.Text = _Rules.GetCheckProperty("VBParameter1").Trim('"');
				txGroup.Text = _Rules.GetCheckProperty("VBParameter2").Trim('"');
				txMembers.Text = _Rules.GetCheckProperty("VBParameter3").Trim('"');
			}
		}
		/// <summary>
		/// Fills the boxes from the check type's sample values, but only when the type is found
		/// (non-zero result). Errors are logged and swallowed.
		/// </summary>
		private void LoadSampleData(string checkType)
		{
			try
			{
				CheckTypes sampleTypeValues = _CheckTypes;
				if(sampleTypeValues.MoveCheckTypeByName(checkType) != 0L)
				{
					txDomain.Text = sampleTypeValues.GetSampleProperty("VBParameter1");
					txGroup.Text = sampleTypeValues.GetSampleProperty("VBParameter2");
					txMembers.Text = sampleTypeValues.GetSampleProperty("VBParameter3");
				}
			}
			catch(Exception ex)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, "Exception: {0}", ex.Message);
			}
		}

		/// <summary>
		/// Only moves _CheckTypes to the named type. The text boxes keep the text set by
		/// InitializeComponent.
		/// </summary>
		private void LoadInitialData(string checkType)
		{
			CheckTypes check = _CheckTypes;
			check.MoveCheckTypeByName(checkType);
		}
		private void SetCheckProperties(ref Rules rule, string strCompName)
		{
			try
			{
				//set additional plugin properties
				GlobalConfig config = new GlobalConfig();
				// The script path is built under the configured home folder. For example, a home
				// folder of X gives X\Scripts\Ads.vbs.
				rule.SetCheckProperty("VBScriptLocation", config.HomeFolder + "\\Scripts\\Ads.vbs");
				rule.SetCheckProperty("VBFunction", "VerifyGroupMembers");
				// Each field is trimmed and quoted, so "  corp " is stored as "corp" with quotes;
				// LoadRuleData strips those quotes again.
				rule.SetCheckProperty("VBParameter1", "\"" + txDomain.Text.Trim() + "\"");
				rule.SetCheckProperty("Description1", _Resource.GetString("IDS_DescrDomain"));
				rule.SetCheckProperty("VBParameter2", "\"" + txGroup.Text.Trim() + "\"");
				rule.SetCheckProperty("Description2", _Resource.GetString("IDS_DescrGroup"));
				rule.SetCheckProperty("VBParameter3", "\"" + txMembers.Text.Trim() + "\"");
				rule.SetCheckProperty("Description3", _Resource.GetString("IDS_DescrMembers"));
				// Slots 4 and 5 are written empty, so a saved rule keeps no earlier values there.
				rule.SetCheckProperty("VBParameter4", "");
				rule.SetCheckProperty("Description4", "");
				rule.SetCheckProperty("VBParameter5", "");
				rule.SetCheckProperty("Description5", "");
			}
			catch(Exception ex)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, "Exception: {0}", ex.Message);
				// Rethrows so AddCheck can delete the half-built rule. Save has no catch, so there
				// the exception reaches the host.
				throw;
			}
		}

		/// <summary>
		/// Returns the first free name. If "PC1 - VerifyGroupMembers("d","g","m") - VBScript" is
		/// taken, it tries " (1)", then " (2)", and so on. It uses the untrimmed field text, so it
		/// can differ from the trimmed script parameters. An exception is logged and rethrown.
		/// </summary>
		private string BuildCheckName(string computerName, Rules rules)
		{
			string val, unique_name;
			int count;
			try
			{
				val = null;
				if (this.UseTargetMachine())
				{
					val = computerName + " - " + "VerifyGroupMembers(\"" + txDomain.Text + "\",\"" + txGroup.Text + "\",\"" + txMembers.Text + "\") - " + "VBScript";
				}
				else
				{
					val = computerName + " - " + "VerifyGroupMembers(\"" + txDomain.Text + "\",\"" + txGroup.Text + "\",\"" + txMembers.Text + "\") - " + "VBScript";
				}
				unique_name = val;
				count = 0;
				// Counting restarts from the base name on every call. For example, if the base
				// name and its " (1)" form both exist, the result is " (2)".
				while(rules.MoveToRuleByName(unique_name) != 0L)
				{
					unique_name = val + " (" + (++count).ToString() + ")";
				}
				return unique_name;
			}
			catch(Exception ex)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, "Exception: {0}", ex.Message);
				throw;
			}
		}
		/// <summary>
		/// Returns true only when the check type is found and its UseTargetMachine property is
		/// exactly "1". A missing type or any exception gives false. Calling it also moves
		/// _CheckTypes to that type.
		/// </summary>
		private bool UseTargetMachine()
		{
			bool returnVal = false;
			try
			{
				CheckTypes check = _CheckTypes;
				if(check.MoveCheckTypeByName(this._CheckType) != 0L)
				{
					if(check.GetCheckTypeProperty("UseTargetMachine") == "1")
					{
						returnVal = true;
					}
					else
					{
						returnVal = false;
					}
				}
			}
			catch(Exception ex)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, ex.Message );
			}
			return returnVal;
		}
		/// <summary>
		/// All three text boxes route here. The event is raised only when the host has subscribed.
		/// </summary>
		private void DialogChanged(object sender, EventArgs e)
		{
			if(OnChange != null)
			{
				OnChange();
			}
		}

		private void txDomain_TextChanged(object sender, System.EventArgs e)
		{
			DialogChanged(this, null);
		}

		private void txGroup_TextChanged(object sender, System.EventArgs e)
		{
			DialogChanged(this, null);
		}

		private void txMembers_TextChanged(object sender, System.EventArgs e)
		{
			DialogChanged(this, null);
		}

		private void NovellControl_Load(object sender, System.EventArgs e)
		{
			//set the focus.
			//this is wrapped in a try/catch block as sometimes the control is not completely
			//loaded when the focus is tried to be set.
			try
			{
				txDomain.Focus();
			}
			catch
			{}
		}
	}
}
