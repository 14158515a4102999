/*
 * Provides a settings panel for a check plugin, where two radio buttons choose the "QueryType"
 * check property: "0" for TnsPing and "1" for logging on to the database. Initialize keeps the
 * check type and casts the host's rules and check-types objects into fields. It then fills the
 * radio buttons from the check type's initial values in the new-check wizard, or from the stored
 * rule otherwise. Save writes the choice to the rule being edited, and AddCheck creates one
 * uniquely named rule per computer. Initialize must run before Save or AddCheck, since both use
 * rule and _CheckType.
 */
namespace tboracle
{
	using System;
	using System.Runtime.InteropServices;
	using System.Text;
	using System.Drawing;
	using System.Resources;
	using System.Windows.Forms;
	using CommInterface;
	
	public class OracleControl : UserControl, ICheckPlugin
	{
		#region Architecture
		/// <summary>
		/// Id of the rule being edited; it stays 0 when Initialize runs in the new-check wizard
		/// environment.
		/// </summary>
		private long _CheckId = 0;
		private string _CheckType;
		private nsmcrmi.ResStrings _Resource = new nsmcrmi.ResStrings();

		/// <summary>
		/// Both stay null until Initialize assigns them; every load, save and add path dereferences
		/// them.
		/// </summary>
		nsmcrmi.Rules rule = null;
		nsmcrmi.CheckTypes types = null;

		private System.Windows.Forms.Label lblBox;

		#endregion


		#region Windows Form Designer generated code
		public OracleControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Must run before LoadInitialData, which reads the IDS_CREDENTIALS string through this
			// module.
			_Resource.SetModule("tboracle");
		}
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.Label lblUp;

		
		private System.ComponentModel.Container components = null;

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
			System.Resources.ResourceManager res= new System.Resources.ResourceManager(typeof(OracleControl));
			this.lblUp = new System.Windows.Forms.Label();
			this.lblCredentials = new System.Windows.Forms.Label();
			this.lblBox = new System.Windows.Forms.Label();
			this.lblText = new System.Windows.Forms.Label();
			this.imgInfo = new System.Windows.Forms.PictureBox();
			this.rbTns = new System.Windows.Forms.RadioButton();
			this.rbLogon = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// lblUp
			// 
			this.lblUp.AccessibleDescription = res.GetString("lblUp.AccessibleDescription");
			this.lblUp.AccessibleName = res.GetString("lblUp.AccessibleName");
			this.lblUp.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("lblUp.Anchor")));
			this.lblUp.AutoSize = ((bool)(res.GetObject("lblUp.AutoSize")));
			this.lblUp.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("lblUp.Dock")));
			this.lblUp.Enabled = ((bool)(res.GetObject("lblUp.Enabled")));
			this.lblUp.Font = ((System.Drawing.Font)(res.GetObject("lblUp.Font")));
			this.lblUp.Image = ((System.Drawing.Image)(res.GetObject("lblUp.Image")));
			this.lblUp.ImageAlign = ((System.Drawing.ContentAlignment)(res.GetObject("lblUp.ImageAlign")));
			this.lblUp.ImageIndex = ((int)(res.GetObject("lblUp.ImageIndex")));
			this.lblUp.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("lblUp.ImeMode")));
			this.lblUp.Location = ((System.Drawing.Point)(res.GetObject("lblUp.Location")));
			this.lblUp.Name = "lblUp";
			this.lblUp.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("lblUp.RightToLeft")));
			this.lblUp.Size = ((System.Drawing.Size)(res.GetObject("lblUp.Size")));
			this.lblUp.TabIndex = ((int)(res.GetObject("lblUp.TabIndex")));
			this.lblUp.Text = res.GetString("lblUp.Text");
			this.lblUp.TextAlign = ((System.Drawing.ContentAlignment)(res.GetObject("lblUp.TextAlign")));
			this.lblUp.Visible = ((bool)(res.GetObject("lblUp.Visible")));
			// 
			// lblCredentials
			// 
			this.lblCredentials.AccessibleDescription = res.GetString("lblCredentials.AccessibleDescription");
			this.lblCredentials.AccessibleName = res.GetString("lblCredentials.AccessibleName");
			this.lblCredentials.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("lblCredentials.Anchor")));
			this.lblCredentials.AutoSize = ((bool)(res.GetObject("lblCredentials.AutoSize")));
			this.lblCredentials.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("lblCredentials.Dock")));
			this.lblCredentials.Enabled = ((bool)(res.GetObject("lblCredentials.Enabled")));
			this.lblCredentials.Font = ((System.Drawing.Font)(res.GetObject("lblCredentials.Font")));
			this.lblCredentials.Image = ((System.Drawing.Image)(res.GetObject("lblCredentials.Image")));
			this.lblCredentials.ImageAlign = ((System.Drawing.ContentAlignment)(res.GetObject("lblCredentials.ImageAlign")));
			this.lblCredentials.ImageIndex = ((int)(res.GetObject("lblCredentials.ImageIndex")));
			this.lblCredentials.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("lblCredentials.ImeMode")));
			this.lblCredentials.Location = ((System.Drawing.Point)(res.GetObject("lblCredentials.Location")));
			this.lblCredentials.Name = "lblCredentials";
			this.lblCredentials.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("lblCredentials.RightToLeft")));
			this.lblCredentials.Size = ((System.Drawing.Size)(res.GetObject("lblCredentials.Size")));
			this.lblCredentials.TabIndex = ((int)(res.GetObject("lblCredentials.TabIndex")));
			this.lblCredentials.Text = res.GetString("lblCredentials.Text");
			this.lblCredentials.TextAlign = ((System.Drawing.ContentAlignment)(res.GetObject("lblCredentials.TextAlign")));
			this.lblCredentials.Visible = ((bool)(res.GetObject("lblCredentials.Visible")));
			// 
			// lblBox
			// 
			this.lblBox.AccessibleDescription = res.GetString("lblBox.AccessibleDescription");
			this.lblBox.AccessibleName = res.GetString("lblBox.AccessibleName");
			this.lblBox.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("lblBox.Anchor")));
			this.lblBox.AutoSize = ((bool)(res.GetObject("lblBox.AutoSize")));
			this.lblBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblBox.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("lblBox.Dock")));
			this.lblBox.Enabled = ((bool)(res.GetObject("lblBox.Enabled")));
			this.lblBox.Font = ((System.Drawing.Font)(res.GetObject("lblBox.Font")));
			this.lblBox.Image = ((System.Drawing.Image)(res.GetObject("lblBox.Image")));
			this.lblBox.ImageAlign = ((System.Drawing.ContentAlignment)(res.GetObject("lblBox.ImageAlign")));
			this.lblBox.ImageIndex = ((int)(res.GetObject("lblBox.ImageIndex")));
			this.lblBox.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("lblBox.ImeMode")));
			this.lblBox.Location = ((System.Drawing.Point)(res.GetObject("lblBox.Location")));
			this.lblBox.Name = "lblBox";
			this.lblBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("lblBox.RightToLeft")));
			this.lblBox.Size = ((System.Drawing.Size)(res.GetObject("lblBox.Size")));
			this.lblBox.TabIndex = ((int)(res.GetObject("lblBox.TabIndex")));
			this.lblBox.Text = res.GetString("lblBox.Text");
			this.lblBox.TextAlign = ((System.Drawing.ContentAlignment)(res.GetObject("lblBox.TextAlign")));
			this.lblBox.Visible = ((bool)(res.GetObject("lblBox.Visible")));
			// 
			// lblText
			// 
			this.lblText.AccessibleDescription = res.GetString("lblText.AccessibleDescription");
			this.lblText.AccessibleName = res.GetString("lblText.AccessibleName");
			this.lblText.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("lblText.Anchor")));
			this.lblText.AutoSize = ((bool)(res.GetObject("lblText.AutoSize")));
			this.lblText.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("lblText.Dock")));
			this.lblText.Enabled = ((bool)(res.GetObject("lblText.Enabled")));
			this.lblText.Font = ((System.Drawing.Font)(res.GetObject("lblText.Font")));
			this.lblText.Image = ((System.Drawing.Image)(res.GetObject("lblText.Image")));
			this.lblText.ImageAlign = ((System.Drawing.ContentAlignment)(res.GetObject("lblText.ImageAlign")));
			this.lblText.ImageIndex = ((int)(res.GetObject("lblText.ImageIndex")));
			this.lblText.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("lblText.ImeMode")));
			this.lblText.Location = ((System.Drawing.Point)(res.GetObject("lblText.Location")));
			this.lblText.Name = "lblText";
			this.lblText.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("lblText.RightToLeft")));
			this.lblText.Size = ((System.Drawing.Size)(res.GetObject("lblText.Size")));
			this.lblText.TabIndex = ((int)(res.GetObject("lblText.TabIndex")));
			this.lblText.Text = res.GetString("lblText.Text");
			this.lblText.TextAlign = ((System.Drawing.ContentAlignment)(res.GetObject("lblText.TextAlign")));
			this.lblText.Visible = ((bool)(res.GetObject("lblText.Visible")));
			// 
			// imgInfo
			// 
			this.imgInfo.AccessibleDescription = res.GetString("imgInfo.AccessibleDescription");
			this.imgInfo.AccessibleName = res.GetString("imgInfo.AccessibleName");
			this.imgInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("imgInfo.Anchor")));
			this.imgInfo.BackgroundImage = ((System.Drawing.Image)(res.GetObject("imgInfo.BackgroundImage")));
			this.imgInfo.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("imgInfo.Dock")));
			this.imgInfo.Enabled = ((bool)(res.GetObject("imgInfo.Enabled")));
			this.imgInfo.Font = ((System.Drawing.Font)(res.GetObject("imgInfo.Font")));
			this.imgInfo.Image = ((System.Drawing.Image)(res.GetObject("imgInfo.Image")));
			this.imgInfo.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("imgInfo.ImeMode")));
			this.imgInfo.Location = ((System.Drawing.Point)(res.GetObject("imgInfo.Location")));
			this.imgInfo.Name = "imgInfo";
			this.imgInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("imgInfo.RightToLeft")));
			this.imgInfo.Size = ((System.Drawing.Size)(res.GetObject("imgInfo.Size")));
			this.imgInfo.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(res.GetObject("imgInfo.SizeMode")));
			this.imgInfo.TabIndex = ((int)(res.GetObject("imgInfo.TabIndex")));
			this.imgInfo.TabStop = false;
			this.imgInfo.Text = res.GetString("imgInfo.Text");
			this.imgInfo.Visible = ((bool)(res.GetObject("imgInfo.Visible")));
			// 
			// rbTns
			// 
			this.rbTns.AccessibleDescription = res.GetString("rbTns.AccessibleDescription");
			this.rbTns.AccessibleName = res.GetString("rbTns.AccessibleName");
			this.rbTns.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("rbTns.Anchor")));
			this.rbTns.Appearance = ((System.Windows.Forms.Appearance)(res.GetObject("rbTns.Appearance")));
			this.rbTns.BackgroundImage = ((System.Drawing.Image)(res.GetObject("rbTns.BackgroundImage")));
			this.rbTns.CheckAlign = ((System.Drawing.ContentAlignment)(res.GetObject("rbTns.CheckAlign")));
			this.rbTns.Checked = true;
			this.rbTns.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("rbTns.Dock")));
			this.rbTns.Enabled = ((bool)(res.GetObject("rbTns.Enabled")));
			this.rbTns.FlatStyle = ((System.Windows.Forms.FlatStyle)(res.GetObject("rbTns.FlatStyle")));
			this.rbTns.Font = ((System.Drawing.Font)(res.GetObject("rbTns.Font")));
			this.rbTns.Image = ((System.Drawing.Image)(res.GetObject("rbTns.Image")));
			this.rbTns.ImageAlign = ((System.Drawing.ContentAlignment)(res.GetObject("rbTns.ImageAlign")));
			this.rbTns.ImageIndex = ((int)(res.GetObject("rbTns.ImageIndex")));
			this.rbTns.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("rbTns.ImeMode")));
			this.rbTns.Location = ((System.Drawing.Point)(res.GetObject("rbTns.Location")));
			this.rbTns.Name = "rbTns";
			this.rbTns.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("rbTns.RightToLeft")));
			this.rbTns.Size = ((System.Drawing.Size)(res.GetObject("rbTns.Size")));
			this.rbTns.TabIndex = ((int)(res.GetObject("rbTns.TabIndex")));
			this.rbTns.TabStop = true;
			this.rbTns.Text = res.GetString("rbTns.Text");
			this.rbTns.TextAlign = ((System.Drawing.ContentAlignment)(res.GetObject("rbTns.TextAlign")));
			this.rbTns.Visible = ((bool)(res.GetObject("rbTns.Visible")));
			this.rbTns.CheckedChanged += new System.EventHandler(this.rbTns_CheckedChanged);
			// 
			// rbLogon
			// 
			this.rbLogon.AccessibleDescription = res.GetString("rbLogon.AccessibleDescription");
			this.rbLogon.AccessibleName = res.GetString("rbLogon.AccessibleName");
			this.rbLogon.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("rbLogon.Anchor")));
			this.rbLogon.Appearance = ((System.Windows.Forms.Appearance)(res.GetObject("rbLogon.Appearance")));
			this.rbLogon.BackgroundImage = ((System.Drawing.Image)(res.GetObject("rbLogon.BackgroundImage")));
			this.rbLogon.CheckAlign = ((System.Drawing.ContentAlignment)(res.GetObject("rbLogon.CheckAlign")));
			this.rbLogon.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("rbLogon.Dock")));
			this.rbLogon.Enabled = ((bool)(res.GetObject("rbLogon.Enabled")));
			this.rbLogon.FlatStyle = ((System.Windows.Forms.FlatStyle)(res.GetObject("rbLogon.FlatStyle")));
			this.rbLogon.Font = ((System.Drawing.Font)(res.GetObject("rbLogon.Font")));
			this.rbLogon.Image = ((System.Drawing.Image)(res.GetObject("rbLogon.Image")));
			this.rbLogon.ImageAlign = ((System.Drawing.ContentAlignment)(res.GetObject("rbLogon.ImageAlign")));
			this.rbLogon.ImageIndex = ((int)(res.GetObject("rbLogon.ImageIndex")));
			this.rbLogon.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("rbLogon.ImeMode")));
			this.rbLogon.Location = ((System.Drawing.Point)(res.GetObject("rbLogon.Location")));
			this.rbLogon.Name = "rbLogon";
			this.rbLogon.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("rbLogon.RightToLeft")));
			this.rbLogon.Size = ((System.Drawing.Size)(res.GetObject("rbLogon.Size")));
			this.rbLogon.TabIndex = ((int)(res.GetObject("rbLogon.TabIndex")));
			this.rbLogon.Text = res.GetString("rbLogon.Text");
			this.rbLogon.TextAlign = ((System.Drawing.ContentAlignment)(res.GetObject("rbLogon.TextAlign")));
			this.rbLogon.Visible = ((bool)(res.GetObject("rbLogon.Visible")));
			this.rbLogon.CheckedChanged += new System.EventHandler(this.rbLogon_CheckedChanged);
			// 
			// OracleControl
			// 
			this.AccessibleDescription = res.GetString("$this.AccessibleDescription");
			this.AccessibleName = res.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(res.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(res.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(res.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(res.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.rbLogon);
			this.Controls.Add(this.rbTns);
			this.Controls.Add(this.imgInfo);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.lblBox);
			this.Controls.Add(this.lblCredentials);
			this.Controls.Add(this.lblUp);
			this.Enabled = ((bool)(res.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(res.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(res.GetObject("$this.Location")));
			this.Name = "OracleControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(res.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.OracleControl_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region ICheckPlugin Interface implementation
		UserControl ICheckPlugin.PluginControl
		{
			get { return this; }
		}

		void ICheckPlugin.Initialize(CheckEnvironment environment, string checkType , long checkId, object crmiRules, object crmiCheckTypes)
		{
			_CheckType = checkType;
			types = (nsmcrmi.CheckTypes)crmiCheckTypes;
			rule = (nsmcrmi.Rules)crmiRules;

			// The wizard starts from the check type's defaults, while editing reads the saved rule
			// by id.
			if (environment == CheckEnvironment.NewCheckWizzard)
				LoadInitialData(_CheckType);
			else
			{
				_CheckId = checkId;
				LoadRuleData(checkId);
			}
		}

		void ICheckPlugin.Dispose() 
		{
		}

		void ICheckPlugin.Save()
		{ 
			rule.FilterType = _CheckType;
			// If no rule has _CheckId, nothing is written and no error is reported.
			if (rule.MoveToRuleById(_CheckId))
				this.SetCheckProperties(ref rule);
		}

		public event OnChangeEvent OnChange;

		long[] ICheckPlugin.AddCheck(string[] computersList, long[] foldersId)
		{
			// One id slot per computer; foldersId is indexed in step with computersList, so it
			// must be at least as long. If an exception stops the loop, the remaining slots stay
			// 0; a rule that could not be configured is removed again and its slot is 0.
			long[] checkID = new long[computersList.Length];

			try
			{ 
				// Set once before the loop; every AddRule call below relies on it.
				rule.FilterType = _CheckType;		// set the check/rule type so we can addnew rule
				
				for (int i=0; i < computersList.Length; i++)
				{
					// prepare the title with the correct values for message and name
					string ruleName = BuildCheckName(computersList[i], rule, foldersId[i]);

					// create rule, set it's name and attributes and set the check properties
					checkID[i] = rule.AddRule();
					rule.SetRuleProperty("", "Name", ruleName);
					rule.SetRuleAttribute("parent", foldersId[i].ToString());
					rule.SetRuleAttribute("internaltype", _CheckType);
					try
					{
						// The rethrow leaves the loop for the outer catch, so later computers get
						// no rule. For example, a failure on the second of three computers returns
						// [id1, 0, 0].
						this.SetCheckProperties(ref rule);
					}
					catch
					{
						rule.DeleteCheck(checkID[i]);
						checkID[i] = 0;
						throw;
					}
				}
			}
			catch (Exception ex)
			{
				// The error is only logged; the caller learns of failures through the 0 entries in
				// the returned array.
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Exception, "Exception: {0}", ex.Message);
			}
			
			return checkID;
		}

		void ICheckPlugin.Cancel() 
		{
		}

		bool ICheckPlugin.ValidateData(bool Silent)
		{
			return true;
		}

		#endregion

		#region Private Methods
		// Private Methods

		private void LoadRuleData(long checkID)
		{
			try
			{
				if (this.rule.MoveToRuleById(checkID))
				{
					// Only "0" selects TnsPing; any other value, including an empty one, selects
					// logon.
					if (rule.GetCheckProperty("QueryType") == "0")
					{
						rbTns.Checked = true;
					}
					else
					{
						rbLogon.Checked = true;
					}
				}
			}
			catch (Exception e)
			{
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Exception, "Exception: {0}", e.Message);
			}
		}

		private void LoadSampleData(string checkType)
		{
			try
			{
				// A nonzero result means the check type was found; otherwise the designer default
				// stays, with rbTns checked.
				if (this.types.MoveCheckTypeByName(checkType) != 0)
				{
					if (types.GetSampleProperty("QueryType") == "0")
					{
						rbLogon.Checked = false;
						rbTns.Checked = true;
					}
					else
					{
						rbLogon.Checked = true;
						rbTns.Checked = false;
					}
				}
			}
			catch (Exception e)
			{
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Exception, "Exception: {0}", e.Message);
			}
		}

		private void LoadInitialData(string checkType)
		{
			try
			{
				
				// The credentials label is localized only on the wizard path.
				lblCredentials.Text = _Resource.GetString("IDS_CREDENTIALS");

				if (this.types.MoveCheckTypeByName(checkType) != 0)
				{
					if (types.GetInitProperty("QueryType") == "0")
					{
						rbLogon.Checked = false;
						rbTns.Checked = true;
					}
					else
					{
						rbLogon.Checked = true;
						rbTns.Checked = false;
					}
				}
			}
			catch (Exception e)
			{
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Exception, "Exception: {0}", e.Message);
			}
		}

		
		private void SetCheckProperties(ref nsmcrmi.Rules rule)
		{
			try
			{ 
				// This mirrors the load methods: logon writes "1" and anything else writes "0".
				if (rbLogon.Checked == true)
				{
					rule.SetCheckProperty("QueryType", "1");
				}
				else
				{
					rule.SetCheckProperty("QueryType", "0");
				}
			}
			catch (Exception e)
			{
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Exception, "Exception: {0}", e.Message);
				// The rethrow lets AddCheck delete the rule it has just created.
				throw;
			}
		}

		private string BuildCheckName(string computerName, nsmcrmi.Rules rules, long folderID)
		{
			try
			{ 
				// variables to hold data, resource, count and root entry
				string resString, checkName;
				int count = 0;

				resString = null;
				// If the check type is not found, resString stays null and the Replace below
				// throws, so the method logs the error and rethrows it.
				if (types.MoveCheckTypeByName(_CheckType) != 0)
				{
					resString = types.GetCheckTypeProperty("RuleNameTemplate");
				}

				// replace placeholders
				resString = resString.Replace("%check_target%", computerName);
				// The operation text is fixed English, not taken from _Resource.
				if (rbLogon.Checked == true)
					resString = resString.Replace("%operation%", "Logon to database");
				else
					resString = resString.Replace("%operation%", "TnsPing");

				checkName = resString;

				// check name uniqueness
				while (rules.MoveToRuleByNameInFolder(checkName, folderID) != 0)
				{
					checkName = resString + " (" + (++count) + ")";
				}

				return checkName;
			}
			catch (Exception e)
			{
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Exception, "Exception: {0}", e.Message);
				throw;
			}
		}

		/// <summary>
		/// Returns true only when the check type is found and its UseTargetMachine property is "1".
		/// A missing type or an exception gives false.
		/// </summary>
		private bool UseTargetMachine()
		{
			bool useTarget = false;
			
			try
			{
				if (this.types.MoveCheckTypeByName(_CheckType) != 0)
				{
					if (types.GetCheckTypeProperty("UseTargetMachine") == "1")
					{
						useTarget = true;
					}
					else
					{
						useTarget = false;
					}
				}
			}
			catch (Exception e)
			{
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Exception, e.Message);
			}
			
			return useTarget;
		}

		/// <summary>
		/// Raises OnChange only when a handler is subscribed.
		/// </summary>
		private void DialogChanged(object sender, System.EventArgs e) 
		{
			if(OnChange != null) 
				OnChange();
		}
		#endregion

		#region Form Events

		private void txUsername_TextChanged(object sender, System.EventArgs e)
		{
			DialogChanged(this,null);
		}

		private void txPassword_TextChanged(object sender, System.EventArgs e)
		{
			DialogChanged(this,null);
		}	

		/// <summary>
		/// Switching options fires CheckedChanged on both radio buttons, so one switch raises
		/// OnChange twice.
		/// </summary>
		private void rbTns_CheckedChanged(object sender, System.EventArgs e)
		{
			DialogChanged(this,null);
		}

		private void rbLogon_CheckedChanged(object sender, System.EventArgs e)
		{
			DialogChanged(this,null);
		}

		/// <summary>
		/// Focuses whichever radio button is checked; any exception is ignored.
		/// </summary>
		private void OracleControl_Load(object sender, System.EventArgs e)
		{
			try
			{	
				if (rbTns.Checked)
					rbTns.Focus();
				else
					rbLogon.Focus();
			}
			catch (Exception)
			{
			}	
         }
		#endregion

		private System.Windows.Forms.Label lblCredentials;
		private System.Windows.Forms.PictureBox imgInfo;
		private System.Windows.Forms.RadioButton rbTns;
		private System.Windows.Forms.RadioButton rbLogon;
	}
}
