/*
 * Shows two radio buttons for choosing version "2000" or "2003" and writes that choice, with a
 * fixed script location, function name and placeholder parameters, into check rules held by the
 * host's rule store. Initialize must run first: it stores the check type, takes the host's rules
 * and check-type objects, sets the radio buttons from stored data and creates the resource strings
 * that rule writing needs. AddCheck creates one uniquely named rule per computer, and Save
 * rewrites the current rule; both fill properties through SetCheckProperties. Changing either
 * radio button raises OnChange.
 */
using System.Windows.Forms;
using System.Drawing;
using System;
using CommInterface;
using System.Resources;

namespace wzexchange
{
	public class ExchangeControl : System.Windows.Forms.UserControl, CommInterface.ICheckPlugin
	{
		#region Interface members
				
		UserControl CommInterface.ICheckPlugin.PluginControl
		{
			get{ return this; }
		}

		void CommInterface.ICheckPlugin.Initialize(CommInterface.CheckEnvironment environment,
			string checkType, long checkId, object crmiRules, object crmiCheckTypes)
		{
			// The radio buttons are set before _Resource is created, which is fine because the
			// load methods never read it; Save and AddCheck do, so they must come after this call.
			_CheckType = checkType;
			types = (nsmcrmi.CheckTypes)crmiCheckTypes;
			rule = (nsmcrmi.Rules)crmiRules;

			//load the initial or real check type data
			if (environment == CommInterface.CheckEnvironment.New)
			{
				LoadInitialData(_CheckType);
			}
			else
			{
				_CheckId = checkId;
				LoadRuleData(checkId);
			}			
						
			//load resource strings to be used later on
			_Resource = new nsmcrmi.ResStrings();
			_Resource.SetModule("wzexchange");			
		}		

		void CommInterface.ICheckPlugin.Dispose()
		{
		}

		/// <summary>
		/// When the environment was New, _CheckId keeps its default of 0. If MoveToRuleById then
		/// finds no rule, nothing is written and no error is raised.
		/// </summary>
		void CommInterface.ICheckPlugin.Save()
		{
			rule.FilterType = _CheckType;
			if (rule.MoveToRuleById(_CheckId))
				SetCheckProperties(ref rule, "");
		}

		long[] CommInterface.ICheckPlugin.AddCheck(string[] computersList, long[] foldersId)
		{
			// foldersId must have at least as many entries as computersList. If an exception stops
			// the loop, the remaining ids stay 0; a rule that could not be configured is removed
			// again and its id is 0.
			long[] newCheckIDs = new long[computersList.Length];

			try
			{
				rule.FilterType = _CheckType;

				//iterate the arrays and create a rule for each selected computer
				for (int i = 0; i < computersList.Length; i++)
				{
					// The name is built before AddRule, so the uniqueness search only sees rules
					// that already existed.
					string ruleName = BuildCheckName(computersList[i], rule, foldersId[i]);
					newCheckIDs[i] = rule.AddRule();

					//initialize the new rule
					rule.SetRuleProperty("", "Name", ruleName);
					rule.SetRuleAttribute("parent", foldersId[i].ToString());
					rule.SetRuleAttribute("internaltype", "vbscript");					
					try
					{
						SetCheckProperties(ref rule, computersList[i]);
					}
					catch
					{
						rule.DeleteCheck(newCheckIDs[i]);
						newCheckIDs[i] = 0;
						throw;
					}
				}//for
			}
			catch (Exception ex)
			{
				// The exception is logged and not rethrown, so the caller gets the array as filled
				// so far.
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.FL_EXCEPTION, "Exception: {0}", ex.Message);
			}

			return newCheckIDs;
		}

		void CommInterface.ICheckPlugin.Cancel()
		{
			
		}

		bool CommInterface.ICheckPlugin.ValidateData(bool Silent)
		{
			return true;
		}

		public event OnChangeEvent OnChange;
		#endregion
		
		
		//important variables
		private long _CheckId;
		/// <summary>
		/// Selects the rule filter and the check type whose name template and initial data are
		/// read.
		/// </summary>
		private string _CheckType;
		private nsmcrmi.ResStrings _Resource;
		private System.Windows.Forms.Label lblBox;
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.Label lblUp;
		private System.Windows.Forms.PictureBox imgInfo;
		private System.Windows.Forms.Label lblSpecify;
		private System.Windows.Forms.RadioButton rb2000;
		private System.Windows.Forms.RadioButton rb2003;
		private System.ComponentModel.IContainer components;

		private nsmcrmi.Rules rule = null;
		private nsmcrmi.CheckTypes types = null;
		
		public ExchangeControl()
		{
			InitializeComponent();
		}

		#region Private methods
		/// <summary>
		/// The test is IndexOf &gt; 0, not &gt;= 0, because the stored value is quoted. For
		/// example, "\"2000\"" has "2000" at index 1, so rb2000 is chosen, while any other value,
		/// or no match (-1), picks rb2003. If the rule is not found, the designer default (rb2000
		/// checked) stays.
		/// </summary>
		private void LoadRuleData(long checkID)
		{
			if (rule.MoveToRuleById(checkID))
			{
				//load the version data
				if(rule.GetCheckProperty("VBParameter4").IndexOf("2000") > 0 )
					rb2000.Checked = true; //version 2000
				else
					rb2003.Checked = true; //version 2003
			}//if
		}

		/// <summary>
		/// Applies the same version test to the check type's sample property.
		/// </summary>
		private void LoadSampleData(string checkType)
		{
			//try to find the check type
			if (types.MoveCheckTypeByName(checkType) != 0)
			{				
				//load the version data
				if(types.GetSampleProperty("VBParameter4").IndexOf("2000") > 0 )
					rb2000.Checked = true; //version 2000
				else
					rb2003.Checked = true; //version 2003
			}//if
		}

		/// <summary>
		/// If the check type is not found, the radio buttons keep the designer default.
		/// </summary>
		private void LoadInitialData(string checkType)
		{
			//try to find the check type
			if (types.MoveCheckTypeByName(checkType) != 0)
			{				
				//load the version data
				if(types.GetInitProperty("VBParameter4").IndexOf("2000") > 0 )
					rb2000.Checked = true; //version 2000
				else
					rb2003.Checked = true; //version 2003
			}//if
		}

		//Save the Exchange rule
		private void SetCheckProperties(ref nsmcrmi.Rules rule, string strCompName)
		{
			try
			{
				nsmcrmi.GlobalConfig glConfig = new nsmcrmi.GlobalConfig();
			
				string exVersion = "";

				// The script path is rooted at the configured home folder, with the sub-path added
				// by plain string concatenation.
				rule.SetCheckProperty("VBScriptLocation", glConfig.HomeFolder + "\\Scripts\\Exchange.vbs");
				rule.SetCheckProperty("VBFunction", "GetExchange");
				rule.SetCheckProperty("VBParameter1", "%CHECK_TARGET%");
				//description taken from the resource strings
				rule.SetCheckProperty("Description1", _Resource.GetString("IDS_DescrServer"));		

				//get the type of exchange to test
				if (rb2000.Checked == true)
					exVersion = "2000";
				else
					exVersion = "2003";
					
				// The %USERNAME% and %PASSWORD% tokens are stored literally, like %CHECK_TARGET%,
				// for substitution elsewhere.
				rule.SetCheckProperty("VBParameter2", "%USERNAME%");
				rule.SetCheckProperty("Description2", "");
				rule.SetCheckProperty("VBParameter3", "%PASSWORD%");
				rule.SetCheckProperty("Description3", "");
				//add quotation marks otherwise it will be evaluated as a number
				rule.SetCheckProperty("VBParameter4", "\"" + exVersion + "\"");
				rule.SetCheckProperty("Description4", _Resource.GetString("IDS_DescrExchange"));		

				rule.SetCheckProperty("VBParameter5", "");
				rule.SetCheckProperty("Description5", "");
			}
			catch (Exception ex)
			{
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.FL_EXCEPTION, "Exception: {0}", ex.Message);
				// The exception is rethrown so that AddCheck can delete the rule it just created.
				throw;
			}	
		}

		//Builds a rule name for the check that is unique within the given folder
		private string BuildCheckName(string computerName, nsmcrmi.Rules rules, long folderID)
		{
			try
			{
				//get the check type			
				string checkTypeRT = null;
				//try to locate the checktype
				if (types.MoveCheckTypeByName(_CheckType) != 0)
					checkTypeRT = types.GetCheckTypeProperty("RuleNameTemplate");
			
				//format the rule name - replace the values between %% with the coresponding value
				checkTypeRT = checkTypeRT.Replace("%check_target%", computerName);
				// String.Replace is case-sensitive, so the template must use these exact lowercase
				// tokens.
				checkTypeRT = checkTypeRT.Replace("%version%", rb2000.Checked ? "2000" : "2003");
			
				//ensure the rule name is unique by checking the rules existing in the selected folder.  
				string checkName = checkTypeRT;
				int nSeq = 0;
				// The suffix is always added to the base name, never stacked. If "SRV1" and "SRV1
				// (1)" already exist in the folder, the loop ends with "SRV1 (2)".
				while (rules.MoveToRuleByNameInFolder(checkName, folderID) != 0)
					checkName = checkTypeRT + " (" + (++nSeq).ToString() + ")";

				return checkName;
			}
			catch (Exception ex)
			{
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.FL_EXCEPTION, "Exception: {0}", ex.Message);
				throw;
			}			
		}

		/// <summary>
		/// Returns true only when the property is exactly "1". It returns false when the check type
		/// is missing or when an exception is logged.
		/// </summary>
		private bool UseTargetMachine()
		{
			bool useTarget = false;
			try
			{
				if (types.MoveCheckTypeByName(_CheckType) != 0)
				{
					if (types.GetCheckTypeProperty("UseTargetMachine") == "1")
						useTarget = true;
					else
						useTarget = false;
				}
			}
			catch (Exception ex)
			{
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.FL_EXCEPTION, ex.Message);				
			}
			return useTarget;
		}
		#endregion

		#region Other events
		/// <summary>
		/// Both radio buttons route here. A switch therefore usually raises OnChange twice, once
		/// for the button that unchecks and once for the one that checks.
		/// </summary>
		private void DialogChanged(object sender, EventArgs e)
		{
			if(OnChange != null)
				OnChange();
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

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
			// ExchangeControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.rb2003);
			this.Controls.Add(this.rb2000);
			this.Controls.Add(this.lblSpecify);
			this.Controls.Add(this.imgInfo);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.lblBox);
			this.Controls.Add(this.lblUp);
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

		private void ExchangeControl_Load(object sender, System.EventArgs e)
		{
		
		}
	}
}
