/*
 * Provides the host's editor for a check that watches one disk partition: the host embeds the
 * control, fills it, validates it and persists it. Initialize must come first; it keeps the rule
 * and check-type cursor objects, then fills the partition box from the check type's initial values
 * in the new-check wizard or from an existing rule's argument1 otherwise. AddCheck creates one
 * rule per computer, named from the check type's template, while Save rewrites the properties of
 * the rule being edited. Each edit of the box raises OnChange.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace wzunixdiskchecks
{
	public class DiskChecksControl : System.Windows.Forms.UserControl, CommInterface.ICheckPlugin
	{
		/// <summary>
		/// Set only by Initialize outside the wizard; Save looks the rule up by this id.
		/// </summary>
		private long _CheckId;
		
		private string   _CheckType;
		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblBox;
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.Label lblUp;
		private System.Windows.Forms.PictureBox imgInfo;
		private System.Windows.Forms.TextBoxV edPartition;
        
		private nsmcrmi.ResStrings _Resource = new nsmcrmi.ResStrings();
		
		/// <summary>
		/// Set only by LoadInitialData, so only rules created in the wizard get a scriptfile
		/// written; Save on an existing rule leaves its scriptfile as it was.
		/// </summary>
		private string _ScriptFile = null;
		/// <summary>
		/// Cursor over the rule store; the Move calls change which rule the Set and Get calls act
		/// on.
		/// </summary>
		private nsmcrmi.Rules rule = null;
		private nsmcrmi.CheckTypes types = null;

		public DiskChecksControl()
		{
			InitializeComponent();
			// Selects the module that the message, title and description strings are read from.
			_Resource.SetModule("wzunixdiskchecks");
		}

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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DiskChecksControl));
			this.lblUp = new System.Windows.Forms.Label();
			this.lblBox = new System.Windows.Forms.Label();
			this.lblText = new System.Windows.Forms.Label();
			this.imgInfo = new System.Windows.Forms.PictureBox();
			this.edPartition = new System.Windows.Forms.TextBoxV();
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
			// edPartition
			// 
			this.edPartition.AccessibleDescription = resources.GetString("edPartition.AccessibleDescription");
			this.edPartition.AccessibleName = resources.GetString("edPartition.AccessibleName");
			this.edPartition.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("edPartition.Anchor")));
			this.edPartition.AutoSize = ((bool)(resources.GetObject("edPartition.AutoSize")));
			this.edPartition.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("edPartition.BackgroundImage")));
			this.edPartition.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("edPartition.Dock")));
			this.edPartition.Enabled = ((bool)(resources.GetObject("edPartition.Enabled")));
			this.edPartition.Font = ((System.Drawing.Font)(resources.GetObject("edPartition.Font")));
			this.edPartition.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("edPartition.ImeMode")));
			this.edPartition.InvalidChars = "";
			this.edPartition.Location = ((System.Drawing.Point)(resources.GetObject("edPartition.Location")));
			this.edPartition.MaxLength = ((int)(resources.GetObject("edPartition.MaxLength")));
			this.edPartition.Multiline = ((bool)(resources.GetObject("edPartition.Multiline")));
			this.edPartition.Name = "edPartition";
			this.edPartition.PasswordChar = ((char)(resources.GetObject("edPartition.PasswordChar")));
			this.edPartition.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("edPartition.RightToLeft")));
			this.edPartition.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("edPartition.ScrollBars")));
			this.edPartition.Size = ((System.Drawing.Size)(resources.GetObject("edPartition.Size")));
			this.edPartition.TabIndex = ((int)(resources.GetObject("edPartition.TabIndex")));
			this.edPartition.Text = resources.GetString("edPartition.Text");
			this.edPartition.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("edPartition.TextAlign")));
			this.edPartition.ValidationType = System.Windows.Forms.ValidationType.Unspecified;
			this.edPartition.Visible = ((bool)(resources.GetObject("edPartition.Visible")));
			this.edPartition.WordWrap = ((bool)(resources.GetObject("edPartition.WordWrap")));
			this.edPartition.TextChanged += new System.EventHandler(this.DialogChanged);
			// 
			// DiskChecksControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.edPartition);
			this.Controls.Add(this.imgInfo);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.lblBox);
			this.Controls.Add(this.lblUp);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "DiskChecksControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.DiskChecksControl_Load);
			this.ResumeLayout(false);

		}
		#endregion
    
		#region ICheckPlugin Members

		// Supplies the actual UserControl for the plugin
		System.Windows.Forms.UserControl CommInterface.ICheckPlugin.PluginControl
		{
			get 
			{
				return this;
			}
		}


		
		// The usercontrol has been placed in it's host container and is ready to be initilized.
		void CommInterface.ICheckPlugin.Initialize(CommInterface.CheckEnvironment environment,
		                       string                         checkType,
		                       long                           checkId,
		                       object                         crmiRules,
		                       object                         crmiCheckTypes)
		{
			_CheckType         = checkType;
			
			types              = (nsmcrmi.CheckTypes)crmiCheckTypes;
			rule               = (nsmcrmi.Rules)crmiRules;
			
			//  If existing rule, retreive rule attributes and fill control
			//  else retrieve initial rule attributes from check types and fill control.
			if ( environment == CommInterface.CheckEnvironment.NewCheckWizzard ) 
			{
				LoadInitialData(_CheckType);
			}
			else 
			{
				// The wizard path never sets _CheckId, so it stays 0 there.
				_CheckId	 = checkId;
				
				// Setting edPartition.Text here raises TextChanged, so OnChange fires during
				// initialization if a handler is already attached.
				LoadRuleData( checkId );
			}
			

		}
		
		// Create a rule and fill in necessary fields on the specified rule
		long[] CommInterface.ICheckPlugin.AddCheck( string[] computersList , long[] foldersId ) 
		{
			// One id per computer, in the same order. If an exception stops the loop, the
			// remaining entries stay 0 and the caller still gets the array; a rule that could not
			// be configured is removed again and its entry is 0.
			long[] returnRet = new long[computersList.Length];
			
			try 
			{
				// Set once before the loop; BuildCheckName, AddRule and the Set calls all work
				// under this filter type.
				rule.FilterType = _CheckType;
				
				for (int i = 0; i < computersList.Length; i++)
				{
					string sNewCheckName;
					
					// The name is built before AddRule, so the uniqueness search only sees rules
					// that already exist in that folder. foldersId must have at least as many
					// entries as computersList, or the index fails and the outer catch ends the
					// loop.
					sNewCheckName = BuildCheckName( computersList[i] , rule , foldersId[i] );

					returnRet[i] = rule.AddRule();
					// These Set calls act on the rule AddRule just created.
					rule.SetRuleProperty("", "Name", sNewCheckName);
					rule.SetRuleAttribute("parent", foldersId[i].ToString());
					
					rule.SetRuleAttribute("internaltype", "unixssh");

					try
					{
						SetCheckProperties(ref rule , computersList[i]);
					}
					catch
					{
						rule.DeleteCheck(returnRet[i]);
						returnRet[i] = 0;
						// Rethrowing ends the whole loop through the outer catch, so later
						// computers get no rule.
						throw;
					}
				}
			}
			catch(Exception e) 
			{
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,"Exception: {0}", e.Message );
			}
			
			return returnRet;
		}

		// We've been canceled.		
		void CommInterface.ICheckPlugin.Cancel()
		{
		}
		
		// Validates all data in the usercontrol and supplys an error message to the host
		// if invalid.
		bool CommInterface.ICheckPlugin.ValidateData(bool Silent)
		{
			// A box holding only spaces counts as empty.
			if (edPartition.Text.Trim().Length <= 0)  {
				// In silent mode the host gets only the false result, with no message box and no
				// focus change.
				if(!Silent)  {
					MessageBox.Show(this,_Resource.GetString("IDS_MustEnterPartition"), _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					edPartition.Focus();
				}
				return false;
			}
			return true;
		}
		
		// Persists the data in the usercontrol to the appropriate objects.
		void CommInterface.ICheckPlugin.Save()
		{
			rule.FilterType = _CheckType;
					
			// If no rule has this id, nothing is written and no error is reported.
			if (rule.MoveToRuleById(_CheckId)) 
			{
				SetCheckProperties(ref rule, "");
			}
			
			return;
		}
		
		void CommInterface.ICheckPlugin.Dispose()
		{
		}
		
		// Event alerts host that data in the usercontrol has changed
		private CommInterface.OnChangeEvent onChangeE;
		public event CommInterface.OnChangeEvent OnChange 
		{
			// Synchronized locks the instance, so concurrent add and remove calls cannot lose a
			// handler.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add 
			{
				onChangeE += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove 
			{
				onChangeE -= value;
			}
		}

		#endregion

		private void LoadRuleData(long checkID) 
		{
			// determine which rule we are supposed to load
			if (rule.MoveToRuleById(checkID)) 
			{
				// fill in the edit control with the partition we are supposed to check
				edPartition.Text = rule.GetCheckProperty("argument1");
			}			
		}
		
		/// <summary>
		/// Reads the sample property, whereas LoadInitialData reads the init properties.
		/// </summary>
		private void LoadSampleData(string checkType) 
		{
			// no rule yet. instead check for a check type (a sample check) with the specified name
			if (types.MoveCheckTypeByName(checkType) != 0) 
			{
				// fill in the edit control with the (sample) partition we should check
				edPartition.Text = types.GetSampleProperty("argument1");
			}
		}

		private void LoadInitialData(string checkType) 
		{
			// no rule yet. instead check for a check type (a sample check) with the
			// specified name
			if (types.MoveCheckTypeByName(checkType) != 0) 
			{
				// retrieve the (sample) script that is used with this check and save it
				_ScriptFile = types.GetInitProperty("scriptfile");
				
				// fill in the edit control with the (sample) partition we should check
				edPartition.Text = types.GetInitProperty("argument1");
			}
		}

		private void SetCheckProperties(ref nsmcrmi.Rules rule, string strCompName) 
		{
			try
			{
				nsmcrmi.GlobalConfig GC = new nsmcrmi.GlobalConfig();
				// Builds the path as HomeFolder + \Scripts\ + name; e.g. home C:\App and script
				// disk.sh give C:\App\Scripts\disk.sh.
				if (_ScriptFile != null) 
				{
					rule.SetCheckProperty("scriptfile", GC.HomeFolder + @"\Scripts\" + _ScriptFile);
				}
				rule.SetCheckProperty("argument1", edPartition.Text.Trim());
				rule.SetCheckProperty("description1", _Resource.GetString(@"IDS_DescrPartition"));
				// The timeout is fixed at 15 whatever the check type holds.
				rule.SetCheckProperty("Timeout", @"15");
			}
			catch(Exception e) 
			{
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error, "Exception: {0}", e.Message );
				// Rethrown so that AddCheck can delete the half-configured rule.
				throw;
			}
		}

		private string BuildCheckName(string computerName , nsmcrmi.Rules rules , long folderID)
		{
			string strCheckName;
			int iRuleSuffix;
			
			try 
			{
				strCheckName = null;
			
				if (types.MoveCheckTypeByName(_CheckType) != 0) 
				{				
					strCheckName = types.GetCheckTypeProperty("RuleNameTemplate");
				}
			
				// If the check type has no template, strCheckName is still null and Replace
				// throws. The catch then logs the error and rethrows it.
				strCheckName = strCheckName.Replace("%check_target%", computerName );
				// E.g. template "%check_target% %partition%" with computer srv1 and partition /var
				// gives "srv1 /var".
				strCheckName = strCheckName.Replace("%partition%", edPartition.Text.Trim() );

				// The base name is kept so each retry appends a fresh suffix rather than stacking
				// them.
				string sBaseRuleName = strCheckName;
				
				// find a unique name
				for (iRuleSuffix = 0; rules.MoveToRuleByNameInFolder(strCheckName, folderID) != 0; strCheckName = sBaseRuleName + " (" + (++iRuleSuffix).ToString() + ")")
				{
				}
			}
			catch(Exception e) 
			{
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,"Exception: {0}", e.Message );
				throw;
			}

			return strCheckName;
		}
		
		// boolean of whether to run the test from this machine or the target machine.
		private bool UseTargetMachine()
		{
			bool ret = false;

			try
			{
				if (types.MoveCheckTypeByName(_CheckType) != 0) 
				{				
					// Only the exact string "1" counts; a missing check type or an exception also
					// leaves the result false.
					if (types.GetCheckTypeProperty("UseTargetMachine") == "1")
					{
						ret = true;
					}
					else
					{
						ret = false;
					}
				}
			}
			catch(Exception e) 
			{
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,e.Message);
			}

			return ret;
		}
		
		private void DialogChanged(object sender, System.EventArgs e)
		{
			// Fires with no arguments on every text change, programmatic ones included.
			if (onChangeE != null) onChangeE();
		}

		private void DiskChecksControl_Load(object sender, System.EventArgs e)
		{
			try 
			{
				// Focus errors are swallowed so that loading the control never fails on them.
				edPartition.Focus();
			}
			catch(System.Exception) 
			{
				// control probably not visible
			}

		}
	}
}
