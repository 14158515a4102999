/*
 * A Windows Forms control that edits two settings for a check: the path of an RDP file and a
 * positive whole-number timeout. Initialize must run first. It stores the check type, the
 * environment and the rules and check-type objects that every later call uses, then fills the
 * boxes from the type's initial values (new check) or from the stored check (property page).
 * ValidateData checks the boxes, AddCheck creates and names one rule per computer, and Save writes
 * the boxes back to the existing rule. Every text edit raises OnChange, and errors go to GFILog.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CommInterface;
using System.IO;
using GarreNo;
using System.Text;
using nsmcrmi;

namespace tbtermservlogon
{
	public class TermServLogonControl : System.Windows.Forms.UserControl, CommInterface.ICheckPlugin
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBoxV edRDPFile;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBoxV edTimeout;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button brnBrowse;
		private System.Windows.Forms.PictureBox pictureInfo;
        private Label label10;
        private Label label4;
        private Label label5;
		
		/// <summary>
		/// Set by Initialize; _CheckID is set only outside the new-check wizard, so it stays 0
		/// there.
		/// </summary>
		private string _CheckType;
		private long _CheckID;
		private CommInterface.CheckEnvironment _Environment;
		private nsmcrmi.ResStrings _Resource = new nsmcrmi.ResStrings();
        private string _ScriptFile = null;

		/// <summary>
		/// Both objects come in through Initialize; before that call, any method that uses them
		/// fails with a null reference that is caught and logged.
		/// </summary>
		private nsmcrmi.Rules rule = null;
		private nsmcrmi.CheckTypes types = null;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public TermServLogonControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			_Resource.SetModule("tbtermservlogon");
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TermServLogonControl));
            this.label1 = new System.Windows.Forms.Label();
            this.edRDPFile = new System.Windows.Forms.TextBoxV();
            this.label2 = new System.Windows.Forms.Label();
            this.edTimeout = new System.Windows.Forms.TextBoxV();
            this.label3 = new System.Windows.Forms.Label();
            this.brnBrowse = new System.Windows.Forms.Button();
            this.pictureInfo = new System.Windows.Forms.PictureBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Name = "label1";
            // 
            // edRDPFile
            // 
            resources.ApplyResources(this.edRDPFile, "edRDPFile");
            this.edRDPFile.BackgroundImage = null;
            this.edRDPFile.InvalidChars = "";
            this.edRDPFile.Name = "edRDPFile";
            this.edRDPFile.ValidationType = System.Windows.Forms.ValidationType.ASCIIPrintable;
            this.edRDPFile.TextChanged += new System.EventHandler(this.DialogChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Name = "label2";
            // 
            // edTimeout
            // 
            resources.ApplyResources(this.edTimeout, "edTimeout");
            this.edTimeout.BackgroundImage = null;
            this.edTimeout.InvalidChars = "";
            this.edTimeout.Name = "edTimeout";
            this.edTimeout.ValidationType = System.Windows.Forms.ValidationType.PositiveInteger;
            this.edTimeout.TextChanged += new System.EventHandler(this.DialogChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Name = "label3";
            // 
            // brnBrowse
            // 
            resources.ApplyResources(this.brnBrowse, "brnBrowse");
            this.brnBrowse.BackgroundImage = null;
            this.brnBrowse.Name = "brnBrowse";
            this.brnBrowse.Click += new System.EventHandler(this.brnBrowse_Click);
            // 
            // pictureInfo
            // 
            this.pictureInfo.BackgroundImage = null;
            resources.ApplyResources(this.pictureInfo, "pictureInfo");
            this.pictureInfo.Name = "pictureInfo";
            this.pictureInfo.TabStop = false;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label10.Name = "label10";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label5.Name = "label5";
            // 
            // TermServLogonControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScroll = true;
            this.BackgroundImage = null;
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.pictureInfo);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.brnBrowse);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.edTimeout);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.edRDPFile);
            this.Controls.Add(this.label1);
            this.Name = "TermServLogonControl";
            this.ResumeLayout(false);

		}
		#endregion

		#region Methods of CommInterface.ICheckPlugin interface

		/// <summary>
		/// Runs four checks in order and stops at the first failure: path not blank, file exists,
		/// timeout not blank, timeout parses to an int above zero. When Silent is false, it warns
		/// the user and moves focus to the box at fault.
		/// </summary>
		public bool ValidateData(bool Silent)
		{
            if (edRDPFile.Text.Trim().Length <= 0)
			{
				if(!Silent)
				{
					MessageBox.Show(this, _Resource.GetString("IDS_MustEnterFilePath"), _Resource.GetString("IDS_MsgBox_Title"),
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    edRDPFile.Focus();
				}
				
				return false;
			}

            // The check looks at the file system of the machine running this control.
            if (!File.Exists(edRDPFile.Text.Trim()))
            {
                if (!Silent)
                {
                    MessageBox.Show(this, _Resource.GetString("IDS_FileNotExists"), _Resource.GetString("IDS_MsgBox_Title"),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    edRDPFile.Focus();
                }

                return false;
            }
            
            if (edTimeout.Text.Trim().Length <= 0)
			{
				if(!Silent)
				{
					MessageBox.Show(this, _Resource.GetString("IDS_MustEnterTimeout"), _Resource.GetString("IDS_MsgBox_Title"),
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    edTimeout.Focus();
				}
				
				return false;
			}

            try
            {
                // "abc" or "99999999999" throws a format or overflow error, and "0" reaches the
                // explicit throw below, so all three end in the same catch and warning.
                int timeoutValue = int.Parse(edTimeout.Text.Trim());

                if (timeoutValue <= 0)
                    throw new Exception();
            }
            catch (Exception)
            {
                if (!Silent)
                {
                    MessageBox.Show(this, _Resource.GetString("IDS_InvalidTimeoutValue"), _Resource.GetString("IDS_MsgBox_Title"),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    edTimeout.Focus();
                }

                return false;
            }
            
			return true;
		}

		public void Cancel()
		{
		}

        public event OnChangeEvent OnChange;

		/// <summary>
		/// Explicit interface member with an empty body; the control's own resources are released
		/// by the Dispose(bool) override instead.
		/// </summary>
		void CommInterface.ICheckPlugin.Dispose()
		{
		}

		/// <summary>
		/// Expects foldersId to hold at least as many entries as computersNames; a shorter array
		/// throws inside the loop, which the outer catch logs.
		/// </summary>
		public long[] AddCheck(string[] computersNames, long[] foldersId)
		{
            long[] chkIds = new long[computersNames.Length];
            
            // One try wraps the whole loop, so a failure stops the remaining computers. Their
            // slots in chkIds stay 0, and the partly filled array is still returned. A rule that
            // could not be configured is removed again and its slot is 0.
            try
            {
                //set the output type
                rule.FilterType = _CheckType;

                for (int i = 0; i < computersNames.Length; i++)
                {
                    // The name is built before AddRule because BuildCheckName moves the rules
                    // cursor through MoveToRuleByNameInFolder, while the Set calls below act on
                    // the rule AddRule has just created.
                    string newCheckName = BuildCheckName(computersNames[i], rule, foldersId[i]);

                    //create a new check id
                    chkIds[i] = rule.AddRule();

                    //set the check name
                    rule.SetRuleProperty("", "Name", newCheckName);

                    //move it to it's folder
                    rule.SetRuleAttribute("parent", foldersId[i].ToString());

                    //put internal type
                    rule.SetRuleAttribute("internaltype", _CheckType);

                    //add new check properties
                    try
                    {
                        SetCheckProperties(ref rule);
                    }
                    catch
                    {
                        rule.DeleteCheck(chkIds[i]);
                        chkIds[i] = 0;
                        throw;
                    }
                }
            }
            catch(Exception ex)
            {
                GFILog.LogEntry(GFILogType.Error, ex.Message);
            }
			
			return chkIds;
		}

		/// <summary>
		/// The two object parameters are cast directly, so an object of the wrong type throws
		/// InvalidCastException here.
		/// </summary>
		public void Initialize(CheckEnvironment environment, string checkType, long checkId, object crmiRules, object crmiCheckTypes)
		{
			_CheckType = checkType;
			_Environment = environment;

			types = (nsmcrmi.CheckTypes)crmiCheckTypes;
			rule = (nsmcrmi.Rules)crmiRules;

			// Any environment other than the wizard is handled as a property page.
			if (environment == CheckEnvironment.NewCheckWizzard)
			{
				LoadInitialData();
			}
			else
			{	//environment == CheckEnvironment.PropertyPage
				_CheckID = checkId;
				LoadCheckData();
			}
		}

		/// <summary>
		/// Writes nothing if MoveToRuleById does not find _CheckID. Exceptions are logged and then
		/// passed on to the caller.
		/// </summary>
		public void Save()
		{
			try
			{
				rule.FilterType = this._CheckType;
				// Try and move to rule
				if (rule.MoveToRuleById(_CheckID))
				{
					SetCheckProperties(ref rule);
				}
			}
			catch (Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, ex.Message);
				throw;
			}
		}
		#endregion

		#region Properties of ICheckPlugin interface

		public System.Windows.Forms.UserControl PluginControl
		{
			get
			{
				return this;
			}
		}

		#endregion

		#region Private Helper Methods

		private void LoadInitialData()
		{
			try
			{
                // A nonzero result means the type was found; otherwise both boxes keep their
                // current text.
                if (types.MoveCheckTypeByName(this._CheckType) != 0)
                {
                    edRDPFile.Text = types.GetInitProperty("RDPFile");
                    edTimeout.Text = types.GetInitProperty("Timeout");
                }
			}
			catch (Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, ex.Message);
			}
		}

		private void LoadSampleData()
		{
			try
			{
                if (MessageBox.Show(this, _Resource.GetString("IDS_ConfirmLoadSample"), _Resource.GetString("IDS_MsgBox_Title"),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    if (types.MoveCheckTypeByName(this._CheckType) != 0)
                    {
                        edRDPFile.Text = types.GetSampleProperty("RDPFile");
                        edTimeout.Text = types.GetSampleProperty("Timeout");
                    }
			}
			catch (Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, ex.Message);
			}
		}
		
		private void LoadCheckData()
		{
			try
			{
				// If the rule is not found, the boxes keep whatever text they already hold.
				if(rule.MoveToRuleById(this._CheckID))
				{
					edRDPFile.Text = rule.GetCheckProperty("RDPFile");
					edTimeout.Text = rule.GetCheckProperty("Timeout");
				}
			}
			catch (Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, ex.Message);
			}
		}

		private void DialogChanged(object sender, System.EventArgs e)
		{
            // OnChange is null when nothing has subscribed, so the check avoids a
            // NullReferenceException.
            if (OnChange != null)
                OnChange();
		}

		/// <summary>
		/// Fills the type's RuleNameTemplate and then makes the name unique within folderID.
		/// Failures are logged and rethrown, so AddCheck stops at that computer.
		/// </summary>
		private string BuildCheckName(string computerName, nsmcrmi.Rules rules, 
			long folderID)
		{
			string newCheckName;

			try
			{
				string tmpName = null;

				// If the check type is not found, tmpName stays null and the Replace below throws;
				// the catch then logs the error and rethrows it.
				if (types.MoveCheckTypeByName(this._CheckType) != 0)
					tmpName = types.GetCheckTypeProperty("RuleNameTemplate");

				tmpName = tmpName.Replace("%check_target%", computerName);
				// Only the file name goes into the name, so "C:\cfg\srv.rdp" becomes "srv.rdp".
				tmpName = tmpName.Replace("%rdp_file%", Path.GetFileName(edRDPFile.Text.Trim()));
                // The timeout goes through int.Parse so it lands in the name in canonical form,
                // e.g. "0030" becomes "30". Non-numeric text throws.
                tmpName = tmpName.Replace("%timeout%", int.Parse(edTimeout.Text.Trim()).ToString());

				newCheckName = tmpName;
				//Now we need to check if any other rule with the same name already exists in the folder.
				//In such a case verify another name for this rule that is not already used.
				int i=0;
                // Each new candidate is built from tmpName, not from the last candidate. If
                // "Logon" and "Logon (1)" both exist in the folder, the loop tries "Logon (1)",
                // then settles on "Logon (2)".
                while (rules.MoveToRuleByNameInFolder(newCheckName, folderID)!=0)
				{
					newCheckName = tmpName + " (" + (++i).ToString() + ")";
				}
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, ex.Message);
				throw;
			}
			
			return newCheckName;
		}

		/// <summary>
		/// True only when the type is found and its UseTargetMachine property is exactly "1". A
		/// missing type or a caught exception gives false.
		/// </summary>
		private bool UseTargetMachine()
		{
			bool useTargetMachine = false;

			try
			{
				if (types.MoveCheckTypeByName(this._CheckType) != 0)
					if(types.GetCheckTypeProperty("UseTargetMachine") == "1")
						useTargetMachine = true;
					else
						useTargetMachine = false;
			}
			catch (Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, ex.Message);
			}

			return useTargetMachine;
		}

		private void SetCheckProperties(ref nsmcrmi.Rules rule)
		{
			try
			{
                rule.SetCheckProperty("RDPFile", edRDPFile.Text.Trim());
                // The timeout is stored after parsing, so "007" is saved as "7". A parse failure
                // is logged and rethrown, which makes AddCheck delete the rule it just created.
                int parseTimeout = int.Parse(edTimeout.Text.Trim());
                rule.SetCheckProperty("Timeout", parseTimeout.ToString());
			}
			catch (Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, ex.Message.ToString());
				throw;
			}
		}
		#endregion

		private void brnBrowse_Click(object sender, System.EventArgs e)
		{
			try
			{
				using (OpenFileDialog openFile = new OpenFileDialog())
				{
                    // RDP files are the first and default filter, and all files is the second.
                    openFile.Filter = "RDP files (*.rdp)|*.rdp|All files (*.*)|*.*";
                    if (openFile.ShowDialog() == DialogResult.OK)
					{
                        // Setting Text fires TextChanged, so a chosen file also raises OnChange
                        // through DialogChanged.
                        edRDPFile.Text = openFile.FileName;
					}
				}
			}
			catch (Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, ex.Message.ToString());
			}
		}
	}
}
