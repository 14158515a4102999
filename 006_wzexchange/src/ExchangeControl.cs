/*
 * Builds the settings panel for a check that runs a script against a target with placeholder
 * credentials and a chosen version, and writes those settings into rules. Initialize sets the
 * radio buttons from one of two sources: the check type's defaults, or the existing rule with the
 * given id. Save rewrites that one rule. AddCheck creates one rule per computer, each with a name
 * unique in its folder. The rule and check-type objects act as cursors, so every property call
 * reads or writes whatever the previous Move call selected.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using nsmcrmi;
using CommInterface;
using GarreNo;

namespace wzexchange
{
	/// <summary>
	/// This plugin checks the availability of different Exchange services. 
	/// </summary>
	public class ExchangeControl : System.Windows.Forms.UserControl, ICheckPlugin 
	{
		private System.Windows.Forms.Label lblBox;
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.Label lblUp;
		private System.Windows.Forms.PictureBox imgInfo;
		private System.Windows.Forms.Label lblSpecify;
		private System.Windows.Forms.RadioButton rb2000;
		private System.Windows.Forms.RadioButton rb2003;
		private System.Windows.Forms.RadioButton rb2007;

		/// <summary>
		/// Set only outside the new check wizard, and Save needs it to find the rule to
		/// rewrite.
		/// </summary>
		private long _CheckId;
		private string _CheckType;
		private nsmcrmi.Rules rule = null;
		private nsmcrmi.CheckTypes types = null;
		private nsmcrmi.ResStrings _Resource;

		// Required designer variable.
		private System.ComponentModel.IContainer components;

		public ExchangeControl()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ExchangeControl));
			this.lblUp = new System.Windows.Forms.Label();
			this.lblBox = new System.Windows.Forms.Label();
			this.lblText = new System.Windows.Forms.Label();
			this.imgInfo = new System.Windows.Forms.PictureBox();
			this.lblSpecify = new System.Windows.Forms.Label();
			this.rb2000 = new System.Windows.Forms.RadioButton();
			this.rb2003 = new System.Windows.Forms.RadioButton();
			this.rb2007 = new System.Windows.Forms.RadioButton();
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
			// lblSpecify
			// 
			this.lblSpecify.AccessibleDescription = resources.GetString("lblSpecify.AccessibleDescription");
			this.lblSpecify.AccessibleName = resources.GetString("lblSpecify.AccessibleName");
			this.lblSpecify.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSpecify.Anchor")));
			this.lblSpecify.AutoSize = ((bool)(resources.GetObject("lblSpecify.AutoSize")));
			this.lblSpecify.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSpecify.Dock")));
			this.lblSpecify.Enabled = ((bool)(resources.GetObject("lblSpecify.Enabled")));
			this.lblSpecify.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
			// rb2003
			// 
			this.rb2003.AccessibleDescription = resources.GetString("rb2003.AccessibleDescription");
			this.rb2003.AccessibleName = resources.GetString("rb2003.AccessibleName");
			this.rb2003.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rb2003.Anchor")));
			this.rb2003.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rb2003.Appearance")));
			this.rb2003.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rb2003.BackgroundImage")));
			this.rb2003.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rb2003.CheckAlign")));
			this.rb2003.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rb2003.Dock")));
			this.rb2003.Enabled = ((bool)(resources.GetObject("rb2003.Enabled")));
			this.rb2003.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rb2003.FlatStyle")));
			this.rb2003.Font = ((System.Drawing.Font)(resources.GetObject("rb2003.Font")));
			this.rb2003.Image = ((System.Drawing.Image)(resources.GetObject("rb2003.Image")));
			this.rb2003.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rb2003.ImageAlign")));
			this.rb2003.ImageIndex = ((int)(resources.GetObject("rb2003.ImageIndex")));
			this.rb2003.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rb2003.ImeMode")));
			this.rb2003.Location = ((System.Drawing.Point)(resources.GetObject("rb2003.Location")));
			this.rb2003.Name = "rb2003";
			this.rb2003.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rb2003.RightToLeft")));
			this.rb2003.Size = ((System.Drawing.Size)(resources.GetObject("rb2003.Size")));
			this.rb2003.TabIndex = ((int)(resources.GetObject("rb2003.TabIndex")));
			this.rb2003.Text = resources.GetString("rb2003.Text");
			this.rb2003.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rb2003.TextAlign")));
			this.rb2003.Visible = ((bool)(resources.GetObject("rb2003.Visible")));
			this.rb2003.CheckedChanged += new System.EventHandler(this.DialogChanged);
			// 
			// rb2007
			// 
			this.rb2007.AccessibleDescription = resources.GetString("rb2007.AccessibleDescription");
			this.rb2007.AccessibleName = resources.GetString("rb2007.AccessibleName");
			this.rb2007.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rb2007.Anchor")));
			this.rb2007.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rb2007.Appearance")));
			this.rb2007.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rb2007.BackgroundImage")));
			this.rb2007.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rb2007.CheckAlign")));
			this.rb2007.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rb2007.Dock")));
			this.rb2007.Enabled = ((bool)(resources.GetObject("rb2007.Enabled")));
			this.rb2007.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rb2007.FlatStyle")));
			this.rb2007.Font = ((System.Drawing.Font)(resources.GetObject("rb2007.Font")));
			this.rb2007.Image = ((System.Drawing.Image)(resources.GetObject("rb2007.Image")));
			this.rb2007.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rb2007.ImageAlign")));
			this.rb2007.ImageIndex = ((int)(resources.GetObject("rb2007.ImageIndex")));
			this.rb2007.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rb2007.ImeMode")));
			this.rb2007.Location = ((System.Drawing.Point)(resources.GetObject("rb2007.Location")));
			this.rb2007.Name = "rb2007";
			this.rb2007.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rb2007.RightToLeft")));
			this.rb2007.Size = ((System.Drawing.Size)(resources.GetObject("rb2007.Size")));
			this.rb2007.TabIndex = ((int)(resources.GetObject("rb2007.TabIndex")));
			this.rb2007.Text = resources.GetString("rb2007.Text");
			this.rb2007.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rb2007.TextAlign")));
			this.rb2007.Visible = ((bool)(resources.GetObject("rb2007.Visible")));
			// 
			// ExchangeControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.rb2007,
				this.rb2003,
				this.rb2000,
				this.lblSpecify,
				this.imgInfo,
				this.lblText,
				this.lblBox,
				this.lblUp});
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "ExchangeControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.ExchangeControl_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region ICheckPlugin

		UserControl ICheckPlugin.PluginControl
		{
			get { return this; }
		}

		void ICheckPlugin.Initialize(CheckEnvironment environment, string checkType, long checkId, object crmiRules, object crmiCheckTypes)
		{
			//
			// Call initialization methods
			//
			_CheckType = checkType;
			// Kept so that later calls can move through rules and check types.
			types = (nsmcrmi.CheckTypes) crmiCheckTypes;
			rule = (nsmcrmi.Rules) crmiRules;

			// The new check wizard shows the check type's defaults; any other environment shows the
			// stored values of the existing rule.
			if (environment == CheckEnvironment.NewCheckWizzard)
				LoadInitialData(_CheckType);
			else
			{
				_CheckId = checkId;
				LoadRuleData(checkId);
			}

			//
			// Initialize the string resources
			//

			_Resource = new ResStrings();
			// Created after the data is loaded but before Save or AddCheck can run, and both of
			// those read descriptions from it.
			_Resource.SetModule("wzexchange");
		}

		void ICheckPlugin.Dispose()
		{
		}

		void ICheckPlugin.Save()
		{
			rule.FilterType = _CheckType;
			// If the id is not found, nothing is written. The empty computer name is passed
			// because the target stays a placeholder.
			if (rule.MoveToRuleById(_CheckId))
				SetCheckProperties(ref rule, "");
		}

		long[] ICheckPlugin.AddCheck(string[] computersList, long[] foldersId)
		{
			// One id per computer, in the same order. foldersId is read at the same index, so it
			// must be at least as long as computersList.
			long[] checkIds = new long[computersList.Length];

			try
			{
				rule.FilterType = _CheckType;
				for (int i = 0; i < computersList.Length; i++)
				{
					string checkName = BuildCheckName(computersList[i], rule, foldersId[i]);

					// The new rule becomes the current one, so the property and attribute calls
					// below fill it in.
					checkIds[i] = rule.AddRule();
					rule.SetRuleProperty("", "Name", checkName);
					rule.SetRuleAttribute("parent", foldersId[i].ToString());
					rule.SetRuleAttribute("internaltype", "vbscript");
					try
					{
						SetCheckProperties(ref rule, computersList[i]);
					}
					catch
					{
						rule.DeleteCheck(checkIds[i]);
						checkIds[i] = 0;
						throw;
					}
				}
			}
			catch(Exception ex)
			{
				// The loop stops at the first exception, and entries it has not reached are
				// returned as 0. A rule that could not be configured is removed again and its
				// entry is 0.
				GFILog.LogEntry(GFILogType.Error, "Exception: {0}", ex.Message);
			}

			return checkIds;
		}

		void ICheckPlugin.Cancel()
		{
		}

		bool ICheckPlugin.ValidateData(bool Silent)
		{
			return true;
		}

		#endregion

		#region public event OnChangeEvent OnChange;

		// Declare the event.
		public event OnChangeEvent OnChange;
		#endregion

		#region Events
		private void ExchangeControl_Load(object sender, System.EventArgs e)
		{
		}
		#endregion

		#region Functions
		private void LoadRuleData(long checkID)
		{
			if (rule.MoveToRuleById(checkID))
			{
				// The stored value is quoted, e.g. "2003", so a substring search matches it. Any
				// value containing neither 2000 nor 2003, an empty one included, selects 2007.
				if ((rule.GetCheckProperty("VBParameter4")).IndexOf("2000") != -1)
					this.rb2000.Checked = true;
				else if ((rule.GetCheckProperty("VBParameter4")).IndexOf("2003") != -1)
					this.rb2003.Checked = true;
				else 
					this.rb2007.Checked = true;
			}
		}

		private void LoadSampleData(string checkType)
		{
			if (types.MoveCheckTypeByName(checkType) != 0)
			{
				// Same mapping as LoadRuleData, but read from the check type's sample properties.
				if ((types.GetSampleProperty("VBParameter4")).IndexOf("2000") != -1)
					this.rb2000.Checked = true;
				else if ((types.GetSampleProperty("VBParameter4")).IndexOf("2003") != -1)
					this.rb2003.Checked = true;
				else 
					this.rb2007.Checked = true;
			}
		}

		private void LoadInitialData(string checkType)
		{
			if (types.MoveCheckTypeByName(checkType) != 0)
			{
				// Same mapping, read from the check type's initial properties.
				if ((types.GetInitProperty("VBParameter4")).IndexOf("2000") != -1)
					this.rb2000.Checked = true;
				else if ((types.GetInitProperty("VBParameter4")).IndexOf("2003") != -1)
					this.rb2003.Checked = true;
				else 
					this.rb2007.Checked = true;
			}
		}

		private void SetCheckProperties(ref Rules rule, string strCompName)
		{
			try
			{
				GlobalConfig globalConfig = new GlobalConfig();
				string strVersion = "";

				// Parameters 1 to 3 are placeholders that are filled in per target when the script
				// runs; only the version is fixed here.
				rule.SetCheckProperty("VBScriptLocation", globalConfig.HomeFolder + "\\Scripts\\Exchange.vbs");
				rule.SetCheckProperty("VBFunction", "GetExchange");
				rule.SetCheckProperty("VBParameter1", "%CHECK_TARGET%");
				rule.SetCheckProperty("Description1", _Resource.GetString("IDS_DescrServer"));

				if (this.rb2000.Checked)
					strVersion = "2000";
				else if (this.rb2003.Checked)
					strVersion = "2003";
				else 
					strVersion = "2007";

				rule.SetCheckProperty("VBParameter2", "%USERNAME%");
				rule.SetCheckProperty("Description2", "");
				rule.SetCheckProperty("VBParameter3", "%PASSWORD%");
				rule.SetCheckProperty("Description3", "");
				rule.SetCheckProperty("VBParameter4", "\"" + strVersion + "\"");
				rule.SetCheckProperty("Description4", _Resource.GetString("IDS_DescrExchange"));
				rule.SetCheckProperty("VBParameter5", "");
				rule.SetCheckProperty("Description5", "");
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, "Exception: {0}", ex.Message);
				throw;
			}
		}

		private string BuildCheckName(string computerName, nsmcrmi.Rules rules, long folderID)
		{
			string nameTemplate;
			string checkName;
			int i;
			
			try
			{
				nameTemplate = null;
				if (types.MoveCheckTypeByName(_CheckType) != 0)
				{
					nameTemplate = types.GetCheckTypeProperty("RuleNameTemplate");
				}
				// If the check type is not found, nameTemplate stays null, Replace throws, and the
				// catch logs the error and rethrows it.
				nameTemplate = nameTemplate.Replace("%check_target%", computerName);
				
				if (rb2000.Checked == true)
					nameTemplate = nameTemplate.Replace("%version%", "2000");
                else if (rb2003.Checked == true)
					nameTemplate = nameTemplate.Replace("%version%", "2003");
				else 
					nameTemplate = nameTemplate.Replace("%version%", "2007");

				checkName = nameTemplate;

				i = 0;
				// The suffix is always added to the base name and never stacked. If "X" and "X
				// (1)" already exist in the folder, the loop tries "X (1)", then "X (2)", and
				// returns "X (2)".
				while (rules.MoveToRuleByNameInFolder(checkName, folderID) != 0)
					checkName = nameTemplate + " (" + ++i + ")";
				return checkName;
			
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, "Exception: {0}", ex.Message);
				throw;
			}
		}

		private Boolean UseTargetMachine()
		{
			Boolean returnValue  = false;
			try
			{
				if (types.MoveCheckTypeByName(_CheckType) != 0)
				{
					// Only the exact string "1" counts as true. A missing check type or an
					// exception gives false.
					if (types.GetCheckTypeProperty("UseTargetMachine") == "1")
						returnValue = true;
					else
						returnValue = false;
				}
			}
			catch (Exception exc)
			{
				GFILog.LogEntry(GFILogType.Error, exc.Message);
			}

			return returnValue;
		}
		#endregion

		#region Dialog Functions Explicit to plugin

		/// <summary>
		/// Wired only to rb2000 and rb2003. Choosing rb2007 still raises it, because the button
		/// that was checked before becomes unchecked and fires its own CheckedChanged.
		/// </summary>
		private void DialogChanged(object sender, System.EventArgs e)
		{
			if (OnChange != null) 
				OnChange();
		}
		#endregion
	}
}
