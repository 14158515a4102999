/*
 * A Windows Forms plug-in page that edits one printer name and writes it into printer checks held
 * by the Rules object. For unix SSH checks the name goes into argument1; for the other check types
 * it goes into the fourth parameter of a VBScript check. Initialize must run first: it stores the
 * check type, the environment and the rules and check-type objects that every other method uses,
 * then fills the text box from check-type defaults in the new-check wizard or from the existing
 * rule. Save rewrites the existing rule, AddCheck creates one rule per computer, and each text
 * edit raises OnChange.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using nsmcrmi;
using GarreNo;
using CommInterface;
using System.Resources;

namespace wzprinter
{
	public class PrinterControl : System.Windows.Forms.UserControl, ICheckPlugin
	{
		/// <summary>
		/// Set only outside the new-check wizard, so in wizard mode it stays 0 and Save moves to
		/// rule id 0.
		/// </summary>
		long _CheckId;
		string _CheckType;
		ResStrings _Resource;
		CheckEnvironment _Environment;

		/// <summary>
		/// Filled only by LoadInitialData for unixprinter. While it is null, SetCheckProperties
		/// leaves the rule's scriptfile property untouched, so editing an existing unix check keeps
		/// its script path.
		/// </summary>
		string _ScriptFile = null;
		Rules rule = null;
		CheckTypes types = null;

		private System.Windows.Forms.Label lblBox;
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.PictureBox imgInfo;
		private System.Windows.Forms.TextBoxV txPrinter;
		private System.Windows.Forms.Label lblPrinter;
		private System.Windows.Forms.Label lblText2;
		private System.ComponentModel.IContainer components;

		public PrinterControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			
			base.Dispose(disposing);
		}



		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof(PrinterControl));
			this.txPrinter = new System.Windows.Forms.TextBoxV();
			this.lblBox = new System.Windows.Forms.Label();
			this.lblText = new System.Windows.Forms.Label();
			this.imgInfo = new System.Windows.Forms.PictureBox();
			this.lblPrinter = new System.Windows.Forms.Label();
			this.lblText2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// txPrinter
			// 
			this.txPrinter.AccessibleDescription = resources.GetString("txPrinter.AccessibleDescription");
			this.txPrinter.AccessibleName = resources.GetString("txPrinter.AccessibleName");
			this.txPrinter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txPrinter.Anchor")));
			this.txPrinter.AutoSize = ((bool)(resources.GetObject("txPrinter.AutoSize")));
			this.txPrinter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txPrinter.BackgroundImage")));
			this.txPrinter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txPrinter.Dock")));
			this.txPrinter.Enabled = ((bool)(resources.GetObject("txPrinter.Enabled")));
			this.txPrinter.Font = ((System.Drawing.Font)(resources.GetObject("txPrinter.Font")));
			this.txPrinter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txPrinter.ImeMode")));
			this.txPrinter.InvalidChars = "";
			this.txPrinter.Location = ((System.Drawing.Point)(resources.GetObject("txPrinter.Location")));
			this.txPrinter.MaxLength = ((int)(resources.GetObject("txPrinter.MaxLength")));
			this.txPrinter.Multiline = ((bool)(resources.GetObject("txPrinter.Multiline")));
			this.txPrinter.Name = "txPrinter";
			this.txPrinter.PasswordChar = ((char)(resources.GetObject("txPrinter.PasswordChar")));
			this.txPrinter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txPrinter.RightToLeft")));
			this.txPrinter.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txPrinter.ScrollBars")));
			this.txPrinter.Size = ((System.Drawing.Size)(resources.GetObject("txPrinter.Size")));
			this.txPrinter.TabIndex = ((int)(resources.GetObject("txPrinter.TabIndex")));
			this.txPrinter.Text = resources.GetString("txPrinter.Text");
			this.txPrinter.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txPrinter.TextAlign")));
			this.txPrinter.ValidationType = ((System.Windows.Forms.ValidationType)(resources.GetObject("txPrinter.ValidationType")));
			this.txPrinter.Visible = ((bool)(resources.GetObject("txPrinter.Visible")));
			this.txPrinter.WordWrap = ((bool)(resources.GetObject("txPrinter.WordWrap")));
			this.txPrinter.TextChanged += new System.EventHandler(this.txPrinter_TextChanged);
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
			// lblPrinter
			// 
			this.lblPrinter.AccessibleDescription = resources.GetString("lblPrinter.AccessibleDescription");
			this.lblPrinter.AccessibleName = resources.GetString("lblPrinter.AccessibleName");
			this.lblPrinter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPrinter.Anchor")));
			this.lblPrinter.AutoSize = ((bool)(resources.GetObject("lblPrinter.AutoSize")));
			this.lblPrinter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPrinter.Dock")));
			this.lblPrinter.Enabled = ((bool)(resources.GetObject("lblPrinter.Enabled")));
			this.lblPrinter.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblPrinter.Font = ((System.Drawing.Font)(resources.GetObject("lblPrinter.Font")));
			this.lblPrinter.Image = ((System.Drawing.Image)(resources.GetObject("lblPrinter.Image")));
			this.lblPrinter.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPrinter.ImageAlign")));
			this.lblPrinter.ImageIndex = ((int)(resources.GetObject("lblPrinter.ImageIndex")));
			this.lblPrinter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPrinter.ImeMode")));
			this.lblPrinter.Location = ((System.Drawing.Point)(resources.GetObject("lblPrinter.Location")));
			this.lblPrinter.Name = "lblPrinter";
			this.lblPrinter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPrinter.RightToLeft")));
			this.lblPrinter.Size = ((System.Drawing.Size)(resources.GetObject("lblPrinter.Size")));
			this.lblPrinter.TabIndex = ((int)(resources.GetObject("lblPrinter.TabIndex")));
			this.lblPrinter.Text = resources.GetString("lblPrinter.Text");
			this.lblPrinter.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPrinter.TextAlign")));
			this.lblPrinter.Visible = ((bool)(resources.GetObject("lblPrinter.Visible")));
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
			// PrinterControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.lblText2);
			this.Controls.Add(this.lblPrinter);
			this.Controls.Add(this.imgInfo);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.lblBox);
			this.Controls.Add(this.txPrinter);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "PrinterControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.PrinterControl_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region ICheckPlugin overrides
		UserControl CommInterface.ICheckPlugin.PluginControl
		{
			get 
			{
				return this;
			}
		}

		/// <summary>
		/// The casts throw InvalidCastException unless the plug-in host passes nsmcrmi Rules and
		/// CheckTypes objects. _Resource is created here, so ValidateData and SetCheckProperties
		/// must not run before Initialize.
		/// </summary>
		void CommInterface.ICheckPlugin.Initialize(CommInterface.CheckEnvironment environment,
			string checkType, 
			long checkId, 
			object crmiRules, 
			object crmiCheckTypes)
		{
			_CheckType = checkType;
			_Environment = environment;

			types = (nsmcrmi.CheckTypes)crmiCheckTypes;
			rule = (nsmcrmi.Rules)crmiRules;

			_Resource = new ResStrings();
			_Resource.SetModule("wzprinter");
			if (_CheckType == "unixprinter")
				lblText2.Text = _Resource.GetString("IDS_UsesSSH");

			// The wizard path returns before _CheckId is assigned and reads no existing rule.
			if (environment == CheckEnvironment.NewCheckWizzard) {
				LoadInitialData(_CheckType);
				return;
			}
			_CheckId = checkId;
			LoadRuleData(checkId);
		}

		void CommInterface.ICheckPlugin.Dispose()
		{
		}

		void CommInterface.ICheckPlugin.Save()
		{
			// FilterType is set before the lookup. If no rule has _CheckId, Save writes nothing
			// and reports nothing.
			rule.FilterType = _CheckType;	
			if (rule.MoveToRuleById( _CheckId))
				SetCheckProperties (ref rule, "");
		}

		long[] CommInterface.ICheckPlugin.AddCheck(string[] computersList, long[] foldersId)
		{
			// There is one id per computer, and foldersId must be at least as long as
			// computersList. If an exception stops the loop, the remaining entries stay 0; a rule
			// that could not be configured is removed again and its entry is 0.
			long[] _checksId = new long[computersList.Length];
			try
			{
				rule.FilterType = _CheckType;
				for(int i=0; i < computersList.Length; i++)
				{
					// The name is built before AddRule, so its searches on the same rule object
					// finish before the new rule's properties are written.
					string _checkName = BuildCheckName(computersList[i],rule, (long) foldersId[i]);
					_checksId[i] = rule.AddRule();
					rule.SetRuleProperty("", "Name", _checkName);
					rule.SetRuleAttribute("parent", foldersId[i].ToString());
					if (_CheckType == "unixprinter")
						rule.SetRuleAttribute("internaltype", "unixssh");
					else
						rule.SetRuleAttribute("internaltype", "vbscript");

					try
					{
						SetCheckProperties (ref rule, computersList[i]);
					}
					catch
					{
						rule.DeleteCheck(_checksId[i]);
						_checksId[i] = 0;
						// The rethrow leaves the for loop through the outer catch, so no rules are
						// made for the computers after the failing one.
						throw;
					}
				}
			}
			catch(Exception ex)
			{
				// The exception is logged and not passed on; the caller sees a failure only as 0
				// entries in the returned array.
				GFILog.LogEntry(GFILogType.Info, "Exception: {0}",ex.Message); 
			}
			return _checksId;
		}

		void CommInterface.ICheckPlugin.Cancel()
		{
		}

		bool CommInterface.ICheckPlugin.ValidateData(bool Silent)
		{
			// Text that is only whitespace counts as empty. With Silent set, focus and message box
			// are skipped and only false is returned.
			if (txPrinter.Text.Trim().Length <= 0)
			{
				if (!Silent)
				{
					this.txPrinter.Focus();
					MessageBox.Show(this, 							
						_Resource.GetString("IDS_MustSupplyPrinter"), 
						_Resource.GetString("IDS_MsgBox_Title"),
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);
				}
				return false;
			}
			return true;
		}

		#endregion




		#region Local private functions
		public event OnChangeEvent OnChange;

		private void LoadRuleData( long checkID)
		{
			if (_CheckType != "unixprinter")
			{
				if (rule.MoveToRuleById(checkID))
				{
					txPrinter.Text = rule.GetCheckProperty("VBParameter4");
					// The single | evaluates both tests. A quote at either end removes every quote
					// in the text, undoing the wrapping that SetCheckProperties adds. For example,
					// "HP 4" with its surrounding quotes becomes HP 4.
					if (txPrinter.Text.StartsWith("\"") | txPrinter.Text.EndsWith("\""))
						txPrinter.Text = txPrinter.Text.Replace("\"", "");
				}
			}
			else
				if (rule.MoveToRuleById(checkID))
					txPrinter.Text = rule.GetCheckProperty("argument1");
		}

		private void LoadSampleData(string checkType)
		{
			if (_CheckType == "unixprinter")
			{
				if (types.MoveCheckTypeByName(checkType) != 0)
					txPrinter.Text = types.GetSampleProperty("argument1");
			}
			else
			{
				if (types.MoveCheckTypeByName(checkType) != 0)
				{
					txPrinter.Text = types.GetSampleProperty("VBParameter4");
					if (txPrinter.Text.StartsWith("\"") | txPrinter.Text.EndsWith("\""))
						txPrinter.Text = txPrinter.Text.Replace("\"", "");
				}
			}
		}

		/// <summary>
		/// The branch tests _CheckType but the lookup uses checkType; Initialize passes the same
		/// value for both.
		/// </summary>
		private void LoadInitialData(string checkType)
		{
			if (_CheckType == "unixprinter")
			{
				if (types.MoveCheckTypeByName(checkType) != 0)
				{
					_ScriptFile = types.GetInitProperty("scriptfile");
					txPrinter.Text = types.GetInitProperty("argument1");
				}
			}
			else
			{
				if (types.MoveCheckTypeByName(checkType) != 0)
				{
					txPrinter.Text = types.GetInitProperty("VBParameter4");
					if (txPrinter.Text.StartsWith("\"") | txPrinter.Text.EndsWith("\""))
						txPrinter.Text = txPrinter.Text.Replace("\"", "");
				}
			}
		}
	
		// Set check properties.
		// This function gets and sets the properties of a check.
		private void SetCheckProperties(ref nsmcrmi.Rules rule, string strCompName)
		{
			try
			{
				GlobalConfig config = new GlobalConfig();
				if (_CheckType != "unixprinter")
				{
					rule.SetCheckProperty("VBScriptLocation", config.HomeFolder + "\\Scripts\\Hardware.vbs");
					rule.SetCheckProperty("VBFunction", "GetPrinter");
					rule.SetCheckProperty("VBParameter1", "%CHECK_TARGET%");
					rule.SetCheckProperty("Description1", _Resource.GetString("IDS_DescrComputer"));
					rule.SetCheckProperty("VBParameter2", "%USERNAME%");
					rule.SetCheckProperty("Description2", "");
					rule.SetCheckProperty("VBParameter3", "%PASSWORD%");
					rule.SetCheckProperty("Description3", "");
					rule.SetCheckProperty("VBParameter4", "\"" + txPrinter.Text.Trim() + "\"");
					rule.SetCheckProperty("Description4", _Resource.GetString("IDS_DescrPrinter"));
					rule.SetCheckProperty("VBParameter5", "");
					rule.SetCheckProperty("Description5", "");
				}
				else
				{
					if (_ScriptFile != null)
						rule.SetCheckProperty("scriptfile", config.HomeFolder + "\\Scripts\\" + _ScriptFile);
					// Unix arguments are stored trimmed but unquoted, so LoadRuleData strips no
					// quotes for them.
					rule.SetCheckProperty("argument1", txPrinter.Text.Trim());						
					rule.SetCheckProperty("description1", _Resource.GetString("IDS_DescrPrinter"));
					rule.SetCheckProperty("Timeout", "15");
				}
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.Info, "Exception: {0}",ex.Message); 
				// The rethrow lets AddCheck delete the rule it has only partly configured.
				throw;
			}
		}

		// Construct a check name following this syntax:
		//		<CHECK TYPE> (<TARGET_COMPUTER>)
		private string BuildCheckName(string computerName, nsmcrmi.Rules rules, long folderID)
		{
			try
			{
				string checkName = null;
				// Get the checktype's rule name template.
				if (types.MoveCheckTypeByName(_CheckType) != 0)
					checkName = types.GetCheckTypeProperty("RuleNameTemplate");

				// Substitute "%check_target%" from the checkName template with computerName
				checkName = checkName.Replace("%check_target%", computerName);
				// Replace is case-sensitive, so only the exact lowercase placeholders are
				// substituted.
				checkName = checkName.Replace("%printer%", txPrinter.Text.Trim());
				
				string newCheckName = checkName;
				// Validate the check name : if there is a same name, add a number at the end in brackets
				int count = 0;
				// Look if the name already exists... Then increments by one, if needed
				while (rules.MoveToRuleByNameInFolder(newCheckName, (long) folderID) != 0)
					newCheckName = checkName + " (" + ++count + ")";  
				
				return newCheckName;
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.Info, "Exception: {0}",ex.Message);
				throw;
			}
		}

		private bool UseTargetMachine()
		{
			bool useTargetMachine = false;
			try
			{
				if (types.MoveCheckTypeByName(_CheckType) != 0)
				{
					if (types.GetCheckTypeProperty("UseTargetMachine") == "1")
						useTargetMachine = true;
					else
						useTargetMachine = false;
				}
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.Info, ex.Message); 
			}
			return useTargetMachine;
		}
		#endregion

		#region FORM events
		private void DialogChanged(object sender, System.EventArgs e)
		{
			// Raises OnChange only when it has subscribers, since invoking a null event delegate
			// would throw.
			if (OnChange != null)
				OnChange();
		}

		private void txPrinter_TextChanged(object sender, System.EventArgs e)
		{
			DialogChanged(this, null);		
		}
	
		private void PrinterControl_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Any exception from setting focus while loading is ignored.
				txPrinter.Focus();
			}
			catch(Exception)
			{
			}
		}
		#endregion

	}
}
