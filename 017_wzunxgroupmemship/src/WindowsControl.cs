/*
 * A Windows Forms control that serves as a check plugin for a group and allowed-members pair. The
 * host calls Initialize first, which stores the check type, rule cursor and check-type cursor and
 * creates the resource strings; every later interface member relies on that state. In the
 * new-check wizard, Initialize only looks up an optional script file name. Otherwise it copies
 * argument1 and argument2 of an existing rule into the two text boxes. Save and AddCheck write the
 * trimmed text back as rule properties, and edits in either box raise OnChange.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using nsmcrmi;
using GarreNo;
using CommInterface;

namespace wzunxgroupmemship
{
	public class WindowsControl : UserControl, CommInterface.ICheckPlugin
	{
		private System.Windows.Forms.Label lblBox;
		private System.Windows.Forms.PictureBox imgInfo;
		private System.Windows.Forms.Label lblText2;
		private System.Windows.Forms.Label lblUp2;
		private System.Windows.Forms.Label lblGroup;
		private System.Windows.Forms.TextBoxV txGroup;
		private System.Windows.Forms.Label lblAllowed;
		private System.Windows.Forms.TextBoxV txMembers;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.IContainer components;


		public WindowsControl()
		{
			InitializeComponent();
		}


		protected override void Dispose(bool disposing)
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose(disposing);
		}


		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WindowsControl));
			this.lblBox = new System.Windows.Forms.Label();
			this.imgInfo = new System.Windows.Forms.PictureBox();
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
			// lblText2
			// 
			this.lblText2.AccessibleDescription = resources.GetString("lblText2.AccessibleDescription");
			this.lblText2.AccessibleName = resources.GetString("lblText2.AccessibleName");
			this.lblText2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblText2.Anchor")));
			this.lblText2.AutoSize = ((bool)(resources.GetObject("lblText2.AutoSize")));
			this.lblText2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblText2.Dock")));
			this.lblText2.Enabled = ((bool)(resources.GetObject("lblText2.Enabled")));
			this.lblText2.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
			this.lblUp2.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
			this.lblGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
			this.txGroup.ValidationType = System.Windows.Forms.ValidationType.None;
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
			this.txMembers.ValidationType = System.Windows.Forms.ValidationType.None;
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
			this.lblAllowed.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
			// WindowsControl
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
			this.Controls.Add(this.imgInfo);
			this.Controls.Add(this.lblBox);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "WindowsControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.WindowsControl_Load);
			this.ResumeLayout(false);
		}

		#endregion


		#region CommInterface.ICheckPlugin members

		/// <summary>
		/// The host gets this control itself to embed in its own dialog.
		/// </summary>
		System.Windows.Forms.UserControl CommInterface.ICheckPlugin.PluginControl
		{ get { return this; } }


		/// <summary>
		/// _Resource is created after the load step, but only SetCheckProperties and non-silent
		/// ValidateData read it, so neither load path is affected.
		/// </summary>
		void CommInterface.ICheckPlugin.Initialize(CommInterface.CheckEnvironment environment, string checkType, long checkId, object crmiRules, object crmiCheckTypes)
		{
			_CheckType = checkType;
			types = (nsmcrmi.CheckTypes)crmiCheckTypes;
			rule = (nsmcrmi.Rules)crmiRules;

			if( environment == CheckEnvironment.NewCheckWizzard )
				LoadInitialData(_CheckType);
			else
			{
				_CheckId = checkId;
				LoadRuleData(checkId);
			}

			// Messages
			_Resource = new ResStrings();
			_Resource.SetModule("wzunxgroupmemship");
		}


		void CommInterface.ICheckPlugin.Dispose()
		{
		}


		/// <summary>
		/// Moves the shared rule cursor to the edited check; if that ID is not found, nothing is
		/// written. The empty computer name is passed because SetCheckProperties does not use it.
		/// </summary>
		void CommInterface.ICheckPlugin.Save()
		{
			rule.FilterType = _CheckType;
			if( !rule.MoveToRuleById(_CheckId) )
				return;

			SetCheckProperties(ref rule, "");
		}


		long[] CommInterface.ICheckPlugin.AddCheck(string[] computersList, long[] foldersId)
		{
			// foldersId is indexed in step with computersList and must be at least as long. If an
			// exception stops the loop, the remaining IDs stay 0 and the array is still returned;
			// a rule that could not be configured is removed again and its ID is 0.
			long[] IDs = new long[computersList.Length];

			try
			{
				rule.FilterType = _CheckType;

				for (int i = 0; i < computersList.Length; i++)
				{
					// The name is built before AddRule, so the duplicate search in BuildCheckName
					// only sees rules that already exist in that folder.
					string ruleName = BuildCheckName(computersList[i], rule, foldersId[i]);
					IDs[i] = rule.AddRule();
					rule.SetRuleProperty("", "Name", ruleName);
					rule.SetRuleAttribute("parent", foldersId[i].ToString());
					rule.SetRuleAttribute("internaltype", "unixssh");
					try
					{
						SetCheckProperties(ref rule, computersList[i]);
					}
					catch
					{
						rule.DeleteCheck(IDs[i]);
						IDs[i] = 0;
						throw;
					}
				}
			}
			catch (Exception err)
			{
				// The exception is logged and not rethrown, so a caller learns of a failure only
				// through IDs left at 0.
				GFILog.LogEntry(GFILogType.Error, "Exception: {0}", err.Message);
			}
			return IDs;
		}


		void CommInterface.ICheckPlugin.Cancel()
		{
		}


		/// <summary>
		/// Group is checked before members and the first empty field returns, so at most one
		/// message is shown. Whitespace-only text counts as empty because of Trim.
		/// </summary>
		bool CommInterface.ICheckPlugin.ValidateData(bool Silent)
		{
			if (txGroup.Text.Trim().Length <= 0)
			{
				if( !Silent )
				{
					txGroup.Focus();
					MessageBox.Show(this, _Resource.GetString("IDS_MustSupplyGroup"),
									_Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				return false;
			}
			if (txMembers.Text.Trim().Length <= 0)
			{
				if( !Silent )
				{
					txMembers.Focus();
					MessageBox.Show(this, _Resource.GetString("IDS_MustSupplyMembers"),
									_Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				return false;
			}
			return true;
		}


		public event CommInterface.OnChangeEvent OnChange;

		#endregion


		private long			_CheckId;
		private string			_CheckType;
        private ResStrings		_Resource;
		/// <summary>
		/// Remains null unless the wizard path finds the check type, and then SetCheckProperties
		/// writes no scriptfile property.
		/// </summary>
		private string			_ScriptFile = null;
		private Rules			rule = null;
		private CheckTypes		types = null;


		/// <summary>
		/// If the ID is not found, the boxes keep their designer text. Assigning Text fires
		/// TextChanged, which raises OnChange during loading.
		/// </summary>
		private void LoadRuleData(long checkID)
		{
			if (!rule.MoveToRuleById(checkID))
				return;
			txGroup.Text = rule.GetCheckProperty("argument1");
			txMembers.Text = rule.GetCheckProperty("argument2");
		}


		private void LoadSampleData(string checkType)
		{
			try
			{
				if (types.MoveCheckTypeByName(checkType) != 0)
				{
                    txGroup.Text = types.GetSampleProperty("argument1");
                    txMembers.Text = types.GetSampleProperty("argument2");
				}
			}
			catch (Exception err)
			{
				GFILog.LogEntry(GFILogType.Error, "Exception: {0}", err.Message);
			}
		}


		private void LoadInitialData(string checkType)
		{
			if( types.MoveCheckTypeByName(checkType) != 0 )
				_ScriptFile = types.GetInitProperty("scriptfile");
		}


		/// <summary>
		/// Both arguments are trimmed before storing. The log-and-rethrow lets AddCheck delete a
		/// half-configured rule.
		/// </summary>
		private void SetCheckProperties(ref Rules rule, string strCompName)
		{
			try
			{
				GlobalConfig gConfig = new GlobalConfig();

				// skip the scripts we don't yet have
				if( _ScriptFile != null )
					rule.SetCheckProperty("scriptfile", gConfig.HomeFolder + "\\Scripts\\" + _ScriptFile);

				rule.SetCheckProperty("argument1", txGroup.Text.Trim());
                rule.SetCheckProperty("description1", _Resource.GetString("IDS_DescrGroup"));
				rule.SetCheckProperty("argument2", txMembers.Text.Trim());
                rule.SetCheckProperty("description2", _Resource.GetString("IDS_DescrMembers"));
				rule.SetCheckProperty("Timeout", "15");
			}
			catch (Exception err)
			{
				GFILog.LogEntry(GFILogType.Error, "Exception: {0}", err.Message);
				throw;
			}
		}


		/// <summary>
		/// Example: template "%check_target% %group%", computer "srv1", group "wheel" gives "srv1
		/// wheel". If that name exists in the folder, "srv1 wheel (1)", then "(2)" and so on are
		/// tried until MoveToRuleByNameInFolder returns 0. If the check type is not found, ruleName
		/// stays null and the Replace call throws, which is logged and rethrown.
		/// </summary>
		private string BuildCheckName(string computerName, Rules rules, long folderID)
		{
			try
			{
				string	ruleName = null;
				if (types.MoveCheckTypeByName(_CheckType) != 0)
					ruleName = types.GetCheckTypeProperty("RuleNameTemplate");

				ruleName = ruleName.Replace("%check_target%", computerName);
				ruleName = ruleName.Replace("%group%", txGroup.Text.Trim());
				ruleName = ruleName.Replace("%allowed_members%", txMembers.Text.Trim());

				string tmp = ruleName;
				// look for duplicate names in the same folder and add a (#) to the end, like Windows Explorer does
				for (int i = 0; rules.MoveToRuleByNameInFolder(tmp, folderID) != 0; tmp = ruleName + " (" + ++i + ")")
				{
				}
				return tmp;
			}
			catch (Exception err)
			{
				GFILog.LogEntry(GFILogType.Error, "Exception: {0}", err.Message);
				throw;
			}
		}


		private bool UseTargetMachine()
		{
			bool iRet = false;
			try
			{
				if (types.MoveCheckTypeByName(_CheckType) != 0)
				{
					if( types.GetCheckTypeProperty("UseTargetMachine") == "1" )
                        iRet = true;
					else
						iRet = false;
				}
			}
			catch (Exception err)
			{
				GFILog.LogEntry(GFILogType.Error, err.Message);
			}
			return iRet;
		}


		/// <summary>
		/// With no subscriber, the null-conditional call does nothing.
		/// </summary>
		private void DialogChanged(object sender, EventArgs e)
		{
			OnChange?.Invoke();
		}


		private void txDomain_TextChanged(object sender, EventArgs e)
		{
			DialogChanged(this, null);
		}


		private void txGroup_TextChanged(object sender, EventArgs e)
		{
			DialogChanged(this, null);
		}


		private void txMembers_TextChanged(object sender, EventArgs e)
		{
			DialogChanged(this, null);
		}


		/// <summary>
		/// Any exception from setting focus during Load is ignored, so the control still loads.
		/// </summary>
		private void WindowsControl_Load(object sender, EventArgs e)
		{
			try
			{
				txGroup.Focus();
			}
			catch (Exception)
			{
			}
		}
	}
}
