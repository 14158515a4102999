/*
 * A WinForms user control that edits a CPU-usage check and plugs into a host as an ICheckPlugin.
 * The host calls Initialize first, which stores the environment, the check type and the rules and
 * check-type objects. It then fills the form either from check-type defaults (new-check wizard) or
 * from an existing rule. AddCheck creates one rule per computer and Save rewrites the rule for the
 * stored id, both writing the form values through SetCheckProperties. Type "unixcpuusage" keeps
 * the threshold in argument1 plus a script file; other types use VBScript parameters and a
 * processor choice, and edits raise OnChange.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using nsmcrmi;
using CommInterface;



namespace wzcpuusage
{
	public class CPUUsageControl : System.Windows.Forms.UserControl, ICheckPlugin 
	{
		
		//Module related information
		private long _CheckId; 
		/// <summary>
		/// Set by Initialize; the literal "unixcpuusage" selects the SSH branch in every method
		/// that reads or writes check properties, and any other value selects the VBScript branch.
		/// </summary>
		private string _CheckType;
		private ResStrings _Resource;
		/// <summary>
		/// Decides in Initialize whether the form is filled from check-type defaults or from an
		/// existing rule.
		/// </summary>
		private CheckEnvironment _Environment;
		private System.Windows.Forms.Label lblBox;
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.Label lblUp;
		private System.Windows.Forms.PictureBox imgInfo;
		private System.Windows.Forms.Label lblPercent;
		private System.Windows.Forms.Label lblClick;
		private System.Windows.Forms.LinkLabel lblHere;
		private System.Windows.Forms.Label lblSample;
		private System.Windows.Forms.TextBoxV txPercent;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbProcessor;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Delegate list behind the OnChange event, invoked by DialogChanged; null while no handler
		/// is attached.
		/// </summary>
		private OnChangeEvent onDialogChange;
		/// <summary>
		/// Filled only by LoadInitialData for the unix type; while it is null, SetCheckProperties
		/// writes no scriptfile property.
		/// </summary>
		private string _ScriptFile = null;

        /// <summary>
        /// Shared rule cursor: methods first move it (MoveToRuleById, MoveToRuleByNameInFolder,
        /// AddRule) and then read or write the rule it points at, so the order of these calls
        /// matters.
        /// </summary>
        private nsmcrmi.Rules rule = null;
        /// <summary>
        /// Shared check-type cursor; each lookup calls MoveCheckTypeByName before reading init,
        /// sample or type properties.
        /// </summary>
        private nsmcrmi.CheckTypes types = null;
				
		
		//--------------------------------------------------------------------------
		// CPUUsageControl

		public CPUUsageControl()
		{
			//
			// Required for Windows Form Designer support
			//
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CPUUsageControl));
			this.lblUp = new System.Windows.Forms.Label();
			this.txPercent = new System.Windows.Forms.TextBoxV();
			this.lblBox = new System.Windows.Forms.Label();
			this.lblText = new System.Windows.Forms.Label();
			this.imgInfo = new System.Windows.Forms.PictureBox();
			this.lblPercent = new System.Windows.Forms.Label();
			this.lblClick = new System.Windows.Forms.Label();
			this.lblHere = new System.Windows.Forms.LinkLabel();
			this.lblSample = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.cbProcessor = new System.Windows.Forms.ComboBox();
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
			// txPercent
			// 
			this.txPercent.AccessibleDescription = resources.GetString("txPercent.AccessibleDescription");
			this.txPercent.AccessibleName = resources.GetString("txPercent.AccessibleName");
			this.txPercent.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txPercent.Anchor")));
			this.txPercent.AutoSize = ((bool)(resources.GetObject("txPercent.AutoSize")));
			this.txPercent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txPercent.BackgroundImage")));
			this.txPercent.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txPercent.Dock")));
			this.txPercent.Enabled = ((bool)(resources.GetObject("txPercent.Enabled")));
			this.txPercent.Font = ((System.Drawing.Font)(resources.GetObject("txPercent.Font")));
			this.txPercent.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txPercent.ImeMode")));
			this.txPercent.InvalidChars = "";
			this.txPercent.Location = ((System.Drawing.Point)(resources.GetObject("txPercent.Location")));
			this.txPercent.MaxLength = ((int)(resources.GetObject("txPercent.MaxLength")));
			this.txPercent.Multiline = ((bool)(resources.GetObject("txPercent.Multiline")));
			this.txPercent.Name = "txPercent";
			this.txPercent.PasswordChar = ((char)(resources.GetObject("txPercent.PasswordChar")));
			this.txPercent.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txPercent.RightToLeft")));
			this.txPercent.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txPercent.ScrollBars")));
			this.txPercent.Size = ((System.Drawing.Size)(resources.GetObject("txPercent.Size")));
			this.txPercent.TabIndex = ((int)(resources.GetObject("txPercent.TabIndex")));
			this.txPercent.Text = resources.GetString("txPercent.Text");
			this.txPercent.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txPercent.TextAlign")));
			this.txPercent.ValidationType = System.Windows.Forms.ValidationType.NumericPositive;
			this.txPercent.Visible = ((bool)(resources.GetObject("txPercent.Visible")));
			this.txPercent.WordWrap = ((bool)(resources.GetObject("txPercent.WordWrap")));
			this.txPercent.TextChanged += new System.EventHandler(this.txPercent_TextChanged);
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
			// lblPercent
			// 
			this.lblPercent.AccessibleDescription = resources.GetString("lblPercent.AccessibleDescription");
			this.lblPercent.AccessibleName = resources.GetString("lblPercent.AccessibleName");
			this.lblPercent.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPercent.Anchor")));
			this.lblPercent.AutoSize = ((bool)(resources.GetObject("lblPercent.AutoSize")));
			this.lblPercent.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPercent.Dock")));
			this.lblPercent.Enabled = ((bool)(resources.GetObject("lblPercent.Enabled")));
			this.lblPercent.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.lblPercent.Font = ((System.Drawing.Font)(resources.GetObject("lblPercent.Font")));
			this.lblPercent.Image = ((System.Drawing.Image)(resources.GetObject("lblPercent.Image")));
			this.lblPercent.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPercent.ImageAlign")));
			this.lblPercent.ImageIndex = ((int)(resources.GetObject("lblPercent.ImageIndex")));
			this.lblPercent.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPercent.ImeMode")));
			this.lblPercent.Location = ((System.Drawing.Point)(resources.GetObject("lblPercent.Location")));
			this.lblPercent.Name = "lblPercent";
			this.lblPercent.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPercent.RightToLeft")));
			this.lblPercent.Size = ((System.Drawing.Size)(resources.GetObject("lblPercent.Size")));
			this.lblPercent.TabIndex = ((int)(resources.GetObject("lblPercent.TabIndex")));
			this.lblPercent.Text = resources.GetString("lblPercent.Text");
			this.lblPercent.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPercent.TextAlign")));
			this.lblPercent.Visible = ((bool)(resources.GetObject("lblPercent.Visible")));
			// 
			// lblClick
			// 
			this.lblClick.AccessibleDescription = resources.GetString("lblClick.AccessibleDescription");
			this.lblClick.AccessibleName = resources.GetString("lblClick.AccessibleName");
			this.lblClick.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblClick.Anchor")));
			this.lblClick.AutoSize = ((bool)(resources.GetObject("lblClick.AutoSize")));
			this.lblClick.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblClick.Dock")));
			this.lblClick.Enabled = ((bool)(resources.GetObject("lblClick.Enabled")));
			this.lblClick.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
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
			this.lblHere.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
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
			this.lblSample.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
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
			// cbProcessor
			// 
			this.cbProcessor.AccessibleDescription = resources.GetString("cbProcessor.AccessibleDescription");
			this.cbProcessor.AccessibleName = resources.GetString("cbProcessor.AccessibleName");
			this.cbProcessor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbProcessor.Anchor")));
			this.cbProcessor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbProcessor.BackgroundImage")));
			this.cbProcessor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbProcessor.Dock")));
			this.cbProcessor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbProcessor.Enabled = ((bool)(resources.GetObject("cbProcessor.Enabled")));
			this.cbProcessor.Font = ((System.Drawing.Font)(resources.GetObject("cbProcessor.Font")));
			this.cbProcessor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbProcessor.ImeMode")));
			this.cbProcessor.IntegralHeight = ((bool)(resources.GetObject("cbProcessor.IntegralHeight")));
			this.cbProcessor.ItemHeight = ((int)(resources.GetObject("cbProcessor.ItemHeight")));
			this.cbProcessor.Items.AddRange(new object[] {
															 resources.GetString("cbProcessor.Items"),
															 resources.GetString("cbProcessor.Items1"),
															 resources.GetString("cbProcessor.Items2"),
															 resources.GetString("cbProcessor.Items3")});
			this.cbProcessor.Location = ((System.Drawing.Point)(resources.GetObject("cbProcessor.Location")));
			this.cbProcessor.MaxDropDownItems = ((int)(resources.GetObject("cbProcessor.MaxDropDownItems")));
			this.cbProcessor.MaxLength = ((int)(resources.GetObject("cbProcessor.MaxLength")));
			this.cbProcessor.Name = "cbProcessor";
			this.cbProcessor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbProcessor.RightToLeft")));
			this.cbProcessor.Size = ((System.Drawing.Size)(resources.GetObject("cbProcessor.Size")));
			this.cbProcessor.TabIndex = ((int)(resources.GetObject("cbProcessor.TabIndex")));
			this.cbProcessor.Text = resources.GetString("cbProcessor.Text");
			this.cbProcessor.Visible = ((bool)(resources.GetObject("cbProcessor.Visible")));
			this.cbProcessor.SelectedIndexChanged += new System.EventHandler(this.DialogChanged);
			// 
			// CPUUsageControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.cbProcessor);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblSample);
			this.Controls.Add(this.lblHere);
			this.Controls.Add(this.lblClick);
			this.Controls.Add(this.lblPercent);
			this.Controls.Add(this.imgInfo);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.lblBox);
			this.Controls.Add(this.txPercent);
			this.Controls.Add(this.lblUp);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "CPUUsageControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.CPUUsageControl_Load);
			this.ResumeLayout(false);

		}
		#endregion

		
		#region ICheckPlugin

		/// <summary>
		/// The host embeds this control instance itself.
		/// </summary>
		UserControl ICheckPlugin.PluginControl 
		{
			get{ return this; }
			
		}

		//--------------------------------------------------------------------------
		// Initialize
		void ICheckPlugin.Initialize(CheckEnvironment environment, string checkType, long checkId, object crmiRules, object crmiCheckTypes)
		{
			// Initialize must run before any other plugin member, because it assigns rule, types
			// and _Resource, which the other methods dereference.
			_CheckType = checkType;
			_Environment = environment;
            types = (nsmcrmi.CheckTypes)crmiCheckTypes;
            rule = (nsmcrmi.Rules)crmiRules;
			_Resource = new ResStrings(); 
			_Resource.SetModule("wzcpuusage");

			//Hide the processor selection when testing against the UNIX module	
			if(_CheckType == "unixcpuusage")
			{
				// The SSH variant has no processor choice, so the explanatory text is swapped and
				// the processor label and list are hidden.
				this.lblText.Text = _Resource.GetString("IDS_UsesSSH");				
				this.label1.Visible = false;
				this.cbProcessor.Visible = false;								
			}	

			// In the wizard _CheckId is left at its default of 0; only the edit path records the
			// id that Save later looks up.
			if(_Environment == CheckEnvironment.NewCheckWizzard)
				this.LoadInitialData(_CheckType);
			else
			{
				_CheckId = checkId;				
				this.LoadRuleData(checkId);
			}
		}

		void ICheckPlugin.Dispose()
		{			
			//Nothing to dispose
		}

		void  ICheckPlugin.Save()
		{			
            // The filter is set before the lookup; if no rule with _CheckId is found, Save writes
            // nothing.
            rule.FilterType = _CheckType;

            if (rule.MoveToRuleById(_CheckId))
				this.SetCheckProperties(ref rule);
		}

		long[] ICheckPlugin.AddCheck(string[] computersList, long[] foldersId)
		{			
			// One id slot per computer; foldersId is indexed in step with computersList, so it
			// must be at least as long. If an exception stops the loop, the remaining slots stay 0
			// and the partial array is still returned; a rule that could not be configured is
			// removed again and its slot is 0.
			long[] lCheckIds = new Int64[computersList.Length];		

			try
			{
                rule.FilterType = _CheckType;

				for(int j = 0; j < computersList.Length; j++)
				{
					// The name is built before AddRule, because BuildCheckName moves the shared
					// rule cursor while searching for duplicate names; the property calls that
					// follow act on the cursor as AddRule leaves it.
					string sCheckName = this.BuildCheckName(computersList[j], rule, foldersId[j]);	
			
                    lCheckIds[j] = rule.AddRule();
                    rule.SetRuleProperty("", "Name", sCheckName);
                    rule.SetRuleAttribute("parent", foldersId[j].ToString());
					
					// internaltype records how the check runs: SSH for the unix type, VBScript
					// otherwise.
					if(_CheckType == "unixcpuusage")
                        rule.SetRuleAttribute("internaltype", "unixssh");
					else
                        rule.SetRuleAttribute("internaltype", "vbscript");

					try
					{
						this.SetCheckProperties(ref rule);
					}
					catch
					{
						// Rolls back the rule just added so a half-configured check is not left
						// behind, then rethrows to stop the loop.
						rule.DeleteCheck(lCheckIds[j]);
						lCheckIds[j] = 0;
						throw;
					}
				}
			}
			catch(Exception e)
			{
				// The exception is logged and swallowed, so the caller receives the partly filled
				// id array instead of an exception.
				GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.gfilogtypeError, "Exception: {0}", e.Message);		
			}

			return lCheckIds;			
		}

		void  ICheckPlugin.Cancel()
		{
			//Nothing to cancel
		}

		bool ICheckPlugin.ValidateData(bool Silent)
		{
			// Empty or whitespace-only input fails validation; a message is shown only when Silent
			// is false.
			if(this.txPercent.Text.Trim().Length <= 0)
			{
				if(!Silent)
				{
					this.txPercent.Focus();
					MessageBox.Show(this, _Resource.GetString("IDS_MustSupplyPercent"), _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				return false;
			}
			else
			{
				try
				{
					// Convert.ToUInt32 throws for non-numeric text and for negative or too-large
					// values; those cases and values above 100 all reach the catch. For example
					// "100" passes, while "150", "-5" and "abc" fail.
					uint value = Convert.ToUInt32(this.txPercent.Text.Trim());
					if(value < 0 | value > 100)
						throw new Exception();

				}
				catch
				{
					if(!Silent)
					{
						this.txPercent.Focus();
						MessageBox.Show(this, _Resource.GetString("IDS_PercentValueInvalid"), _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					return false;	
				}			
			
				return true;
			}			
		}

		public event OnChangeEvent OnChange 
		{
			// Synchronized makes each accessor lock while it combines or removes delegates.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add{onDialogChange = (OnChangeEvent) System.Delegate.Combine(onDialogChange, value);}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove{onDialogChange = (OnChangeEvent) System.Delegate.Remove(onDialogChange, value);}
			
		}

		#endregion

		#region Private(helper) methods

		//--------------------------------------------------------------------------
		//  LoadRuleData
		private void LoadRuleData(long checkID)
		{
			// In both branches a missing or non-numeric stored value is ignored, leaving the text
			// box unchanged; int.Parse followed by ToString normalises, e.g. "075" becomes "75".
			if(_CheckType == "unixcpuusage")
			{
				if(rule.MoveToRuleById(checkID))
				{		
					try
					{												
						this.txPercent.Text = int.Parse(rule.GetCheckProperty("argument1")).ToString();
					}				
					catch(Exception)
					{
					}
				}
			}
			else
			{
				if(rule.MoveToRuleById(checkID))
				{					
					try
					{												
						this.txPercent.Text = int.Parse(rule.GetCheckProperty("VBParameter5")).ToString();
					}				
					catch(Exception)
					{
					}

					// The stored value carries quotes added by SetCheckProperties, so they are
					// stripped before matching; FindStringExact returns -1 on no match, and
					// Math.Max turns that into the first item.
					this.cbProcessor.SelectedIndex = Math.Max(this.cbProcessor.FindStringExact(rule.GetCheckProperty("VBParameter4").Replace("\"","")), 0);
				}
			}
		}

		//--------------------------------------------------------------------------
		//  LoadSampleData
		private void LoadSampleData(string checkType)
		{

			try
			{	
				// Sample values are loaded only after the user answers Yes.
				if(MessageBox.Show(this, _Resource.GetString("IDS_ConfirmLoadSample"), 
							_Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.YesNo, MessageBoxIcon.Question)
						          == DialogResult.Yes)
					if(_CheckType != "unixcpuusage")
					{
						if(types.MoveCheckTypeByName(checkType) != 0)
						{						
							try
							{												
                                this.txPercent.Text = int.Parse(types.GetSampleProperty("VBParameter5")).ToString();
							}				
							catch(Exception)
							{
								// An unparsable sample falls back to 50.
								this.txPercent.Text = "50";
							}						
							this.cbProcessor.SelectedIndex = Math.Max(this.cbProcessor.FindStringExact(types.GetSampleProperty("VBParameter4").Replace("\"", "")), 0);
						}
					}
					else
                        if (types.MoveCheckTypeByName(checkType) != 0)
						{							
							try
							{												
								// The unix sample is copied as raw text, without the int.Parse
								// normalisation used elsewhere.
								this.txPercent.Text = types.GetSampleProperty("argument1");
							}				
							catch(Exception)
							{
								this.txPercent.Text = "50";
							}						
						}				
			}
			catch(Exception e)
			{
				GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.gfilogtypeError, "Exception: {0}", e.Message);		
			}
		}


		//--------------------------------------------------------------------------
		//  LoadInitialData
		private void LoadInitialData(string checkType)
		{
			if(_CheckType == "unixcpuusage")
			{
                if (types.MoveCheckTypeByName(checkType) != 0)
				{
                    // Remembered for SetCheckProperties, which prefixes it with the Scripts folder
                    // under the home folder.
                    _ScriptFile = types.GetInitProperty("scriptfile");

					try
					{												
						this.txPercent.Text = int.Parse(types.GetInitProperty("argument1")).ToString();
					}				
					catch(Exception)
					{
						this.txPercent.Text = "50";
					}
				}
			}
			else
			{
				if(types.MoveCheckTypeByName(checkType) != 0)
				{					
					try
					{												
					    this.txPercent.Text = int.Parse(types.GetInitProperty("VBParameter5")).ToString();
					}				
					catch(Exception)
					{
						this.txPercent.Text = "50";
					}						

					this.cbProcessor.SelectedIndex = Math.Max(this.cbProcessor.FindStringExact(types.GetInitProperty("VBParameter4").Replace("\"", "")), 0);
				}
			}
		}

		//--------------------------------------------------------------------------
		//  SetCheckProperties
		private void SetCheckProperties(ref nsmcrmi.Rules rule)
		{						
			try
			{				
				nsmcrmi.GlobalConfig globalConfig = new nsmcrmi.GlobalConfig();

				if(_CheckType != "unixcpuusage")
				{
					// The VBScript variant calls GetCpuUsage in Os.vbs; parameters 1–3 are
					// placeholders (%CHECK_TARGET%, %USERNAME%, %PASSWORD%), and 4 and 5 carry the
					// form values.
					rule.SetCheckProperty("VBScriptLocation", globalConfig.HomeFolder + "\\Scripts\\Os.vbs" );
					rule.SetCheckProperty("VBFunction", "GetCpuUsage" );
					rule.SetCheckProperty("VBParameter1", "%CHECK_TARGET%" );
					rule.SetCheckProperty("Description1",_Resource.GetString("IDS_DescrComputer"));
                    // The processor name is wrapped in double quotes; the loaders strip them again
                    // before matching list items.
                    rule.SetCheckProperty("VBParameter4", "\"" + cbProcessor.SelectedItem.ToString() + "\"");
					rule.SetCheckProperty("Description4",_Resource.GetString("IDS_DescrCPU"));
					// txPercent is parsed again here; ValidateData is expected to have run first,
					// otherwise the parse throws, is logged and rethrown, and the remaining
					// properties are not written.
					int iPercent = int.Parse(this.txPercent.Text.Trim());								
					rule.SetCheckProperty("VBParameter5", iPercent.ToString() );
					rule.SetCheckProperty("Description5",_Resource.GetString("IDS_DescrPercentage"));
					rule.SetCheckProperty("VBParameter2", "%USERNAME%" );
					rule.SetCheckProperty("Description2", "");
					rule.SetCheckProperty("VBParameter3", "%PASSWORD%");
					rule.SetCheckProperty("Description3", "");
				}
				else
				{					
					if ( _ScriptFile != null)
						rule.SetCheckProperty("scriptfile", globalConfig.HomeFolder + "\\Scripts\\" + _ScriptFile );																	
				
					// As in the other branch, a non-numeric box throws here and is logged and
					// rethrown.
					int iPercent = int.Parse(this.txPercent.Text.Trim());								
					rule.SetCheckProperty("argument1", iPercent.ToString() );					
					rule.SetCheckProperty("description1",_Resource.GetString("IDS_DescrPercentage"));
					rule.SetCheckProperty("Timeout", "15");					
				}		
			}
			catch(Exception e)
			{
				GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.gfilogtypeError, "Exception: {0}", e.Message);
				// Rethrowing lets AddCheck delete the rule it just added.
				throw;
			}
		}

		//--------------------------------------------------------------------------
		//  BuildCheckName
		private string BuildCheckName(string computerName, nsmcrmi.Rules rules, long folderID)
		{						
			try
			{
				string sCheckName = null;
                // If the check type is not found, sCheckName stays null, the Replace below throws,
                // and the method logs the error and rethrows it.
                if (types.MoveCheckTypeByName(_CheckType) != 0)
                    sCheckName = types.GetCheckTypeProperty("RuleNameTemplate");

                // The template's %check_target% is replaced with the computer name.
                sCheckName = sCheckName.Replace("%check_target%", computerName);

				int iPercent = int.Parse(this.txPercent.Text.Trim());

				// For example, with 80 in the box, %condition% becomes the processor text followed
				// by " max 80", or just "max 80" for the unix type.
				if(_CheckType != "unixcpuusage")
                    sCheckName = sCheckName.Replace("%condition%", this.cbProcessor.Text.Trim() + " max " + iPercent.ToString());
				else
					sCheckName = sCheckName.Replace("%condition%", "max " + iPercent.ToString());

				string sCheckNameCopy = sCheckName;				
				int iNumber = 0;
				// Suffixes are always added to the base name, never stacked: if "X" exists in the
				// folder, "X (1)" is tried, then "X (2)", until a free name is found.
				while(rules.MoveToRuleByNameInFolder(sCheckNameCopy, folderID) != 0)				
                    sCheckNameCopy = sCheckName + " (" + (++iNumber).ToString() + ")";

				return sCheckNameCopy;
			}
			catch(Exception e)
			{
				GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.gfilogtypeError, "Exception: {0}", e.Message);						
				throw;
			}
		}

		//--------------------------------------------------------------------------
		//  UseTargetMachine
		private bool UseTargetMachine()
		{
			// Returns true only when the check type is found and its UseTargetMachine property is
			// exactly "1"; a missing type or an exception yields false.
			bool retVal = false;
			try
			{				
                if (types.MoveCheckTypeByName(_CheckType) != 0)                    
                    if (types.GetCheckTypeProperty("UseTargetMachine") == "1")
						retVal = true;
					else
						retVal = false;
			}
			catch(Exception e)
			{
				GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.gfilogtypeError, e.Message);						
			}

			return retVal;
		}

		//--------------------------------------------------------------------------
		//  DialogChanged
		private void DialogChanged(object sender, System.EventArgs e)
		{			
			// Raises OnChange only when a handler is attached.
			if(onDialogChange != null) 
				onDialogChange();
		}

		#endregion

		#region Control Event Handlers
		private void lblHere_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{		
			// The link lets the user replace the form values with the check type's sample values
			// after a confirmation.
			this.LoadSampleData(_CheckType);		
		}	
	
		private void txPercent_TextChanged(object sender, System.EventArgs e)
		{
			// Routed through DialogChanged with null event args so text edits raise OnChange just
			// as processor changes do.
			this.DialogChanged(this, null);		
		}

		#endregion

		private void CPUUsageControl_Load(object sender, System.EventArgs e)
		{
			// Put the focus on the percentage box
			try
			{
				// Any exception from setting focus is ignored.
				this.txPercent.Focus();
			}
			catch( System.Exception)
			{
			}
		}
		
	}
}
