/*
 * A WinForms user control that serves as a check plugin for an ISA Server script check. The host
 * calls Initialize first to pass in the rule and check-type cursors, which also loads the radio
 * buttons from either the check type's initial values or an existing rule. Save and AddCheck write
 * the choices back as VBParameter4 ("1" for integrated, "0" for cache) and VBParameter5 ("2000" or
 * "2004"), along with the script path and fixed placeholder parameters. AddCheck creates one rule
 * per computer and names each one from a template. A change to any radio button raises OnChange to
 * the host.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GarreNo;

using CommInterface;
using nsmcrmi;


namespace wzisaserver
{
	public class ISAServerControl : System.Windows.Forms.UserControl, ICheckPlugin
	{
		/// <summary>
		/// Rule cursor from Initialize; every read or write acts on whichever rule it is positioned
		/// at, so each method moves it first.
		/// </summary>
		private Rules rule=null;
		private CheckTypes types=null;
		/// <summary>
		/// Set only outside the new-check wizard; in the wizard it keeps its default 0, and that is
		/// the id Save looks up.
		/// </summary>
		private long _CheckId;
		private string _CheckType;
		private nsmcrmi.ResStrings _Resource;


		private OnChangeEvent OnChangeEventHandler;


		private System.Windows.Forms.Label lblUp;
		private System.Windows.Forms.Label lblBox;
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.PictureBox imgInfo;
		private System.Windows.Forms.Label lblSpecify;
		private System.Windows.Forms.RadioButton rbIntegrated;
		private System.Windows.Forms.RadioButton rbCache;
		private System.Windows.Forms.Label lblDescr;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Holds rb2000 and rb2004, so they form a radio group separate from rbIntegrated and
		/// rbCache, which sit directly on the control.
		/// </summary>
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RadioButton rb2000;
		private System.Windows.Forms.RadioButton rb2004;
		private System.ComponentModel.IContainer components;

		public ISAServerControl()
		{
			// The designer checks rbIntegrated and rb2000 by default; Initialize then overwrites
			// these when the stored or initial values are found.
			InitializeComponent();
		}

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

		#region Component Designer generated code
		/// <summary>
		/// Layout and text come from the resource file keyed by control name; all four radio
		/// buttons route CheckedChanged to DialogChanged.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ISAServerControl));
			this.lblUp = new System.Windows.Forms.Label();
			this.lblBox = new System.Windows.Forms.Label();
			this.lblText = new System.Windows.Forms.Label();
			this.imgInfo = new System.Windows.Forms.PictureBox();
			this.lblSpecify = new System.Windows.Forms.Label();
			this.rbIntegrated = new System.Windows.Forms.RadioButton();
			this.rbCache = new System.Windows.Forms.RadioButton();
			this.lblDescr = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.rb2004 = new System.Windows.Forms.RadioButton();
			this.rb2000 = new System.Windows.Forms.RadioButton();
			this.panel1.SuspendLayout();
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
			this.lblUp.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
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
			// lblBox
			// 
			this.lblBox.AccessibleDescription = resources.GetString("lblBox.AccessibleDescription");
			this.lblBox.AccessibleName = resources.GetString("lblBox.AccessibleName");
			this.lblBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblBox.Anchor")));
			this.lblBox.AutoSize = ((bool)(resources.GetObject("lblBox.AutoSize")));
			this.lblBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblBox.Dock")));
			this.lblBox.Enabled = ((bool)(resources.GetObject("lblBox.Enabled")));
			this.lblBox.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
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
			this.lblText.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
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
			// lblSpecify
			// 
			this.lblSpecify.AccessibleDescription = resources.GetString("lblSpecify.AccessibleDescription");
			this.lblSpecify.AccessibleName = resources.GetString("lblSpecify.AccessibleName");
			this.lblSpecify.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSpecify.Anchor")));
			this.lblSpecify.AutoSize = ((bool)(resources.GetObject("lblSpecify.AutoSize")));
			this.lblSpecify.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSpecify.Dock")));
			this.lblSpecify.Enabled = ((bool)(resources.GetObject("lblSpecify.Enabled")));
			this.lblSpecify.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.lblSpecify.Font = ((System.Drawing.Font)(resources.GetObject("lblSpecify.Font")));
			this.lblSpecify.Image = ((System.Drawing.Image)(resources.GetObject("lblSpecify.Image")));
			this.lblSpecify.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSpecify.ImageAlign")));
			this.lblSpecify.ImageIndex = ((int)(resources.GetObject("lblSpecify.ImageIndex")));
			this.lblSpecify.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSpecify.ImeMode")));
			this.lblSpecify.Location = ((System.Drawing.Point)(resources.GetObject("lblSpecify.Location")));
			this.lblSpecify.Name = "lblSpecify";
			this.lblSpecify.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSpecify.RightToLeft")));
			this.lblSpecify.Size = ((System.Drawing.Size)(resources.GetObject("lblSpecify.Size")));
			this.lblSpecify.TabIndex = ((int)(resources.GetObject("lblSpecify.TabIndex")));
			this.lblSpecify.Text = resources.GetString("lblSpecify.Text");
			this.lblSpecify.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSpecify.TextAlign")));
			this.lblSpecify.Visible = ((bool)(resources.GetObject("lblSpecify.Visible")));
			// 
			// rbIntegrated
			// 
			this.rbIntegrated.AccessibleDescription = resources.GetString("rbIntegrated.AccessibleDescription");
			this.rbIntegrated.AccessibleName = resources.GetString("rbIntegrated.AccessibleName");
			this.rbIntegrated.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbIntegrated.Anchor")));
			this.rbIntegrated.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbIntegrated.Appearance")));
			this.rbIntegrated.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbIntegrated.BackgroundImage")));
			this.rbIntegrated.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbIntegrated.CheckAlign")));
			this.rbIntegrated.Checked = true;
			this.rbIntegrated.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbIntegrated.Dock")));
			this.rbIntegrated.Enabled = ((bool)(resources.GetObject("rbIntegrated.Enabled")));
			this.rbIntegrated.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbIntegrated.FlatStyle")));
			this.rbIntegrated.Font = ((System.Drawing.Font)(resources.GetObject("rbIntegrated.Font")));
			this.rbIntegrated.Image = ((System.Drawing.Image)(resources.GetObject("rbIntegrated.Image")));
			this.rbIntegrated.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbIntegrated.ImageAlign")));
			this.rbIntegrated.ImageIndex = ((int)(resources.GetObject("rbIntegrated.ImageIndex")));
			this.rbIntegrated.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbIntegrated.ImeMode")));
			this.rbIntegrated.Location = ((System.Drawing.Point)(resources.GetObject("rbIntegrated.Location")));
			this.rbIntegrated.Name = "rbIntegrated";
			this.rbIntegrated.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbIntegrated.RightToLeft")));
			this.rbIntegrated.Size = ((System.Drawing.Size)(resources.GetObject("rbIntegrated.Size")));
			this.rbIntegrated.TabIndex = ((int)(resources.GetObject("rbIntegrated.TabIndex")));
			this.rbIntegrated.TabStop = true;
			this.rbIntegrated.Text = resources.GetString("rbIntegrated.Text");
			this.rbIntegrated.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbIntegrated.TextAlign")));
			this.rbIntegrated.Visible = ((bool)(resources.GetObject("rbIntegrated.Visible")));
			this.rbIntegrated.CheckedChanged += new System.EventHandler(this.DialogChanged);
			// 
			// rbCache
			// 
			this.rbCache.AccessibleDescription = resources.GetString("rbCache.AccessibleDescription");
			this.rbCache.AccessibleName = resources.GetString("rbCache.AccessibleName");
			this.rbCache.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbCache.Anchor")));
			this.rbCache.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbCache.Appearance")));
			this.rbCache.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbCache.BackgroundImage")));
			this.rbCache.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbCache.CheckAlign")));
			this.rbCache.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbCache.Dock")));
			this.rbCache.Enabled = ((bool)(resources.GetObject("rbCache.Enabled")));
			this.rbCache.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbCache.FlatStyle")));
			this.rbCache.Font = ((System.Drawing.Font)(resources.GetObject("rbCache.Font")));
			this.rbCache.Image = ((System.Drawing.Image)(resources.GetObject("rbCache.Image")));
			this.rbCache.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbCache.ImageAlign")));
			this.rbCache.ImageIndex = ((int)(resources.GetObject("rbCache.ImageIndex")));
			this.rbCache.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbCache.ImeMode")));
			this.rbCache.Location = ((System.Drawing.Point)(resources.GetObject("rbCache.Location")));
			this.rbCache.Name = "rbCache";
			this.rbCache.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbCache.RightToLeft")));
			this.rbCache.Size = ((System.Drawing.Size)(resources.GetObject("rbCache.Size")));
			this.rbCache.TabIndex = ((int)(resources.GetObject("rbCache.TabIndex")));
			this.rbCache.Text = resources.GetString("rbCache.Text");
			this.rbCache.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbCache.TextAlign")));
			this.rbCache.Visible = ((bool)(resources.GetObject("rbCache.Visible")));
			this.rbCache.CheckedChanged += new System.EventHandler(this.DialogChanged);
			// 
			// lblDescr
			// 
			this.lblDescr.AccessibleDescription = resources.GetString("lblDescr.AccessibleDescription");
			this.lblDescr.AccessibleName = resources.GetString("lblDescr.AccessibleName");
			this.lblDescr.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDescr.Anchor")));
			this.lblDescr.AutoSize = ((bool)(resources.GetObject("lblDescr.AutoSize")));
			this.lblDescr.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDescr.Dock")));
			this.lblDescr.Enabled = ((bool)(resources.GetObject("lblDescr.Enabled")));
			this.lblDescr.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.lblDescr.Font = ((System.Drawing.Font)(resources.GetObject("lblDescr.Font")));
			this.lblDescr.Image = ((System.Drawing.Image)(resources.GetObject("lblDescr.Image")));
			this.lblDescr.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDescr.ImageAlign")));
			this.lblDescr.ImageIndex = ((int)(resources.GetObject("lblDescr.ImageIndex")));
			this.lblDescr.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDescr.ImeMode")));
			this.lblDescr.Location = ((System.Drawing.Point)(resources.GetObject("lblDescr.Location")));
			this.lblDescr.Name = "lblDescr";
			this.lblDescr.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDescr.RightToLeft")));
			this.lblDescr.Size = ((System.Drawing.Size)(resources.GetObject("lblDescr.Size")));
			this.lblDescr.TabIndex = ((int)(resources.GetObject("lblDescr.TabIndex")));
			this.lblDescr.Text = resources.GetString("lblDescr.Text");
			this.lblDescr.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDescr.TextAlign")));
			this.lblDescr.Visible = ((bool)(resources.GetObject("lblDescr.Visible")));
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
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
			// panel1
			// 
			this.panel1.AccessibleDescription = resources.GetString("panel1.AccessibleDescription");
			this.panel1.AccessibleName = resources.GetString("panel1.AccessibleName");
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
			this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
			this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
			this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
			this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
			this.panel1.Controls.Add(this.rb2004);
			this.panel1.Controls.Add(this.rb2000);
			this.panel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel1.Dock")));
			this.panel1.Enabled = ((bool)(resources.GetObject("panel1.Enabled")));
			this.panel1.Font = ((System.Drawing.Font)(resources.GetObject("panel1.Font")));
			this.panel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel1.ImeMode")));
			this.panel1.Location = ((System.Drawing.Point)(resources.GetObject("panel1.Location")));
			this.panel1.Name = "panel1";
			this.panel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel1.RightToLeft")));
			this.panel1.Size = ((System.Drawing.Size)(resources.GetObject("panel1.Size")));
			this.panel1.TabIndex = ((int)(resources.GetObject("panel1.TabIndex")));
			this.panel1.Text = resources.GetString("panel1.Text");
			this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
			// 
			// rb2004
			// 
			this.rb2004.AccessibleDescription = resources.GetString("rb2004.AccessibleDescription");
			this.rb2004.AccessibleName = resources.GetString("rb2004.AccessibleName");
			this.rb2004.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rb2004.Anchor")));
			this.rb2004.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rb2004.Appearance")));
			this.rb2004.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rb2004.BackgroundImage")));
			this.rb2004.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rb2004.CheckAlign")));
			this.rb2004.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rb2004.Dock")));
			this.rb2004.Enabled = ((bool)(resources.GetObject("rb2004.Enabled")));
			this.rb2004.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rb2004.FlatStyle")));
			this.rb2004.Font = ((System.Drawing.Font)(resources.GetObject("rb2004.Font")));
			this.rb2004.Image = ((System.Drawing.Image)(resources.GetObject("rb2004.Image")));
			this.rb2004.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rb2004.ImageAlign")));
			this.rb2004.ImageIndex = ((int)(resources.GetObject("rb2004.ImageIndex")));
			this.rb2004.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rb2004.ImeMode")));
			this.rb2004.Location = ((System.Drawing.Point)(resources.GetObject("rb2004.Location")));
			this.rb2004.Name = "rb2004";
			this.rb2004.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rb2004.RightToLeft")));
			this.rb2004.Size = ((System.Drawing.Size)(resources.GetObject("rb2004.Size")));
			this.rb2004.TabIndex = ((int)(resources.GetObject("rb2004.TabIndex")));
			this.rb2004.Text = resources.GetString("rb2004.Text");
			this.rb2004.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rb2004.TextAlign")));
			this.rb2004.Visible = ((bool)(resources.GetObject("rb2004.Visible")));
			this.rb2004.CheckedChanged += new System.EventHandler(this.DialogChanged);
			// 
			// rb2000
			// 
			this.rb2000.AccessibleDescription = resources.GetString("rb2000.AccessibleDescription");
			this.rb2000.AccessibleName = resources.GetString("rb2000.AccessibleName");
			this.rb2000.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rb2000.Anchor")));
			this.rb2000.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rb2000.Appearance")));
			this.rb2000.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rb2000.BackgroundImage")));
			this.rb2000.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rb2000.CheckAlign")));
			this.rb2000.Checked = true;
			this.rb2000.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rb2000.Dock")));
			this.rb2000.Enabled = ((bool)(resources.GetObject("rb2000.Enabled")));
			this.rb2000.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rb2000.FlatStyle")));
			this.rb2000.Font = ((System.Drawing.Font)(resources.GetObject("rb2000.Font")));
			this.rb2000.Image = ((System.Drawing.Image)(resources.GetObject("rb2000.Image")));
			this.rb2000.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rb2000.ImageAlign")));
			this.rb2000.ImageIndex = ((int)(resources.GetObject("rb2000.ImageIndex")));
			this.rb2000.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rb2000.ImeMode")));
			this.rb2000.Location = ((System.Drawing.Point)(resources.GetObject("rb2000.Location")));
			this.rb2000.Name = "rb2000";
			this.rb2000.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rb2000.RightToLeft")));
			this.rb2000.Size = ((System.Drawing.Size)(resources.GetObject("rb2000.Size")));
			this.rb2000.TabIndex = ((int)(resources.GetObject("rb2000.TabIndex")));
			this.rb2000.TabStop = true;
			this.rb2000.Text = resources.GetString("rb2000.Text");
			this.rb2000.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rb2000.TextAlign")));
			this.rb2000.Visible = ((bool)(resources.GetObject("rb2000.Visible")));
			this.rb2000.CheckedChanged += new System.EventHandler(this.DialogChanged);
			// 
			// ISAServerControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblDescr);
			this.Controls.Add(this.rbCache);
			this.Controls.Add(this.rbIntegrated);
			this.Controls.Add(this.lblSpecify);
			this.Controls.Add(this.imgInfo);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.lblBox);
			this.Controls.Add(this.lblUp);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "ISAServerControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.ISAServerControl_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
        #region IChecks Members
		UserControl ICheckPlugin.PluginControl
		{
			get
			{ 
				return this; 
			}
		}

		void ICheckPlugin.Initialize(CheckEnvironment environment,string checkType,  long checkId, object crmiRules,object crmiCheckTypes)
		{
			_CheckType=checkType;
			// Direct casts, so an argument of another type throws InvalidCastException here before
			// any state is loaded.
			types=(CheckTypes)crmiCheckTypes;
			rule=(Rules)crmiRules;
					
			// The wizard reads the check type's initial values; any other environment reads the
			// stored rule with this id.
			if (environment == CheckEnvironment.NewCheckWizzard)
				LoadInitialData(_CheckType);
			else
			{
				_CheckId = checkId;
				LoadRuleData(checkId);
			}
            //construct the resource file name
            _Resource = new ResStrings();
            // Built after the data is loaded, which works because the loaders do not read
            // _Resource; SetCheckProperties does, so it needs Initialize to have run.
            _Resource.SetModule("wzisaserver");

		}

		void ICheckPlugin.Dispose()
		{

		}

		void ICheckPlugin.Save()
		{

			rule.FilterType = _CheckType;
			// If the rule is not found, nothing is written and no error is raised.
			if (rule.MoveToRuleById(_CheckId) == true)
			{							
				SetCheckProperties(ref rule, "");
			}
		}

		/// <summary>
		/// foldersId is indexed in step with computersList, so it must be at least as long. If any
		/// step throws, the loop stops, and the array comes back with zeros for the computers not
		/// yet added; a rule that could not be configured is removed again and its entry is 0.
		/// </summary>
		long[] ICheckPlugin.AddCheck(string[] computersList, long[] foldersId)
		{
			// Entries start at 0, so any computer not processed reports 0.
			long[] checkIDs = new long[computersList.Length];
			try
			{
				rule.FilterType = _CheckType;
				for(int i=0; i<computersList.Length; i++)
				{
					
					string strRuleName = BuildCheckName(computersList[i], rule, foldersId[i]);
					// The id is stored before the properties are written, so the catch below can
					// delete this exact rule.
					checkIDs[i] = rule.AddRule();
					rule.SetRuleProperty("", "Name", strRuleName);
					rule.SetRuleAttribute("parent", foldersId[i].ToString());
					rule.SetRuleAttribute("internaltype", "vbscript");
					try
					{
						SetCheckProperties(ref rule, computersList[i]);
					}
					catch
					{
						rule.DeleteCheck(checkIDs[i]);
						checkIDs[i] = 0;
						// The rethrow reaches the outer catch, which logs and ends the loop for
						// the remaining computers.
						throw;
					}
				}	
			}
			catch(Exception ex)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ErrorLogFilter, "Exception: {0}", ex.Message);
			}
			return checkIDs;
		}

		void ICheckPlugin.Cancel()
		{

		}

		bool ICheckPlugin.ValidateData(bool Silent)
		{
			// No field can be invalid with radio buttons only, so validation always passes.
			return true;
		}

		#endregion

		#region My Code
				
		private void LoadRuleData(long checkID)
		{
			if (rule.MoveToRuleById(checkID))
			{
				// Any value other than "1", including a missing one, selects cache mode.
				if (rule.GetCheckProperty("VBParameter4") == "1")
					rbIntegrated.Checked = true;
				else
					rbCache.Checked = true;

				// Anything but "2000" selects 2004, so an unset value shows as 2004.
				if (rule.GetCheckProperty("VBParameter5") == "2000")
					rb2000.Checked = true;
				else
					rb2004.Checked = true;
			}
		}

		/// <summary>
		/// Same mapping as LoadRuleData, but it reads the check type's sample values.
		/// </summary>
		private void LoadSampleData(string checkType)
		{

			if ( types.MoveCheckTypeByName(checkType) != 0L)
			{
				if (types.GetSampleProperty("VBParameter4") == "1")
					rbIntegrated.Checked = true;
				else
					rbCache.Checked = true;

				if (types.GetSampleProperty("VBParameter5") == "2000")
					rb2000.Checked = true;
				else
					rb2004.Checked = true;
			}
		}

		/// <summary>
		/// Used by the new-check wizard; if the type name is not found, the designer defaults stay.
		/// </summary>
		private void LoadInitialData(string checkType)
		{
			if ( types.MoveCheckTypeByName(checkType) != 0L)
			{
				if (types.GetInitProperty("VBParameter4") == "1")
					rbIntegrated.Checked = true;
				else
					rbCache.Checked = true;

				if (types.GetInitProperty("VBParameter5") == "2000")
					rb2000.Checked = true;
				else
					rb2004.Checked = true;
			}
		}

		/// <summary>
		/// Writes the script location, function and all five parameters onto whichever rule the
		/// cursor is on, so the caller must position it first. A failure is logged and rethrown,
		/// and the remaining properties stay unwritten. Initialize must have run, because the
		/// descriptions read _Resource.
		/// </summary>
		private void SetCheckProperties(ref Rules rule, string strCompName)
		{
            try
            {
                GlobalConfig appConfig = new GlobalConfig();
                // construct scripts location
                string scriptLocation = appConfig.HomeFolder + "\\Scripts\\" + "ISAServer.vbs";
                rule.SetCheckProperty("VBScriptLocation", scriptLocation);
                rule.SetCheckProperty("VBFunction", "GetISAServer");  //FunctionName

                // Parameters 1 to 3 are literal tokens, so the rule stores the placeholders rather
                // than actual values.
                rule.SetCheckProperty("VBParameter1", "%CHECK_TARGET%");
                rule.SetCheckProperty("Description1", _Resource.GetString("IDS_DescrServer")); 

                rule.SetCheckProperty("VBParameter2", "%USERNAME%");
                rule.SetCheckProperty("Description2", ""); 

                rule.SetCheckProperty("VBParameter3", "%PASSWORD%");
                rule.SetCheckProperty("Description3", ""); 

                string value = "";
                // Must match the "1" test in the loaders, or the mode would flip on reload.
                if (rbIntegrated.Checked)
                    value = "1";
                else
                    value = "0";

                rule.SetCheckProperty("VBParameter4", value);
                rule.SetCheckProperty("Description4", _Resource.GetString("IDS_DescrISAType")); 

                if (rb2000.Checked)
                    rule.SetCheckProperty("VBParameter5", "2000");
                else
                    rule.SetCheckProperty("VBParameter5", "2004");
                rule.SetCheckProperty("Description5", _Resource.GetString("IDS_DescrISAVersion")); 
            }
                
            catch (Exception ex)
            {
                LANDETROLog.LogEntry(LANDETROLogType.ErrorLogFilter, "Exception: {0}", ex.Message);
                throw;
            }
		}

		/// <summary>
		/// Fills the type's RuleNameTemplate with the target, version and mode. Then it adds " (n)"
		/// until the name is free in the folder. For example, "X", "X (1)" and "X (2)" taken gives
		/// "X (3)". Any exception is logged and rethrown.
		/// </summary>
		private string BuildCheckName(string computerName, Rules rules, long folderID)
		{
            try
            {
                string sRuleName;
                string sTemplateName;


                sRuleName = null;
                // If the type is missing or has no template, sRuleName stays null and the Replace
                // below throws, which is logged and rethrown.
                if (types.MoveCheckTypeByName(_CheckType) != 0L)
                {
                    sTemplateName = types.GetCheckTypeProperty("RuleNameTemplate");
                    if (sTemplateName != null)
                        sRuleName = sTemplateName;
                }



                //replace all possible tags
                sRuleName = sRuleName.Replace("%check_target%", computerName);
                sRuleName = sRuleName.Replace("%version%", rb2000.Checked ? "2000" : "2004");
                // For example, the template "%check_target% %version% %operational_mode%" with
                // SRV1, 2004 and cache gives "SRV1 2004 'Cache'".
                sRuleName = sRuleName.Replace("%operational_mode%", rbCache.Checked ? "\'Cache\'" : "\'Integrated/Firewall\'");

                //build the final name
                string NameResult = sRuleName;

                //look for the existance of the same name
                for (int i = 0; rules.MoveToRuleByNameInFolder(NameResult, folderID) != 0L; )
                {
                    NameResult = sRuleName + " (" + (++i).ToString() + ")";
                }

                return NameResult;
            }
            catch (Exception ex)
            {
                LANDETROLog.LogEntry(LANDETROLogType.ErrorLogFilter, "Exception: {0}", ex.Message);
                throw;
            }
		}


		/// <summary>
		/// True only when the type is found and its UseTargetMachine is "1"; a missing type or an
		/// exception gives false.
		/// </summary>
		bool UseTargetMachine()
		{
			string machineName="";
			bool useTarget=false;

			try 
			{
				if (types.MoveCheckTypeByName(_CheckType) != 0L )
				{
						machineName = types.GetCheckTypeProperty("UseTargetMachine");
						if (machineName == "1" )
							useTarget = true;
						else
							useTarget = false;
				}
			}
			catch(Exception ex)
			{
				LANDETROLog.LogEntry(LANDETROLogType.ErrorLogFilter, ex.Message);
			}
			return useTarget;
		}

		#endregion

		public event OnChangeEvent OnChange 
		{
			// Explicit accessors store handlers in OnChangeEventHandler so DialogChanged can
			// invoke them.
			add { OnChangeEventHandler += value; }
			remove { OnChangeEventHandler -= value; }
			
		}

		private void DialogChanged(object sender, System.EventArgs e)
		{
			// The null check covers the case with no subscribers; CheckedChanged fires for both
			// the button that turns on and the one that turns off, so one click raises OnChange
			// twice.
			if (OnChangeEventHandler != null)
				OnChangeEventHandler();
		}

        private void ISAServerControl_Load(object sender, System.EventArgs e)
        {
         
        }
        }
}
