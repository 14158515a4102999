/*
 * Edits one data source name as a pluggable check editor. The host first calls Initialize with
 * rule and check-type handles. The text box is then filled either from the check type's initial
 * value (new-check wizard) or from the stored property of an existing rule. Later, Save writes the
 * trimmed text back to the rule with id _CheckId, or AddCheck creates one named rule per computer
 * and writes the same property to each. Every edit of the text box is passed to the host through
 * OnChange.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using nsmcrmi;
using CommInterface;
using System.Resources;

namespace tbodbc
{
	/// <summary>
	/// Summary description for ODBCControl.
	/// </summary>
	public class ODBCControl : System.Windows.Forms.UserControl, CommInterface.ICheckPlugin
	{
		#region Control Variables
		/// <summary>
		/// Fields
		/// </summary>
		private long _CheckId = 0;
		/// <summary>
		/// Check type name from Initialize; it selects the check type for templates and sample
		/// values and is set as the rule filter before saving or adding.
		/// </summary>
		private string _CheckType = null;
		
		/// <summary>
		/// Rule handle from the host; it is cast in Initialize, so every method that reads or
		/// writes rules needs Initialize to have run first.
		/// </summary>
		private nsmcrmi.Rules rule = null;
		private nsmcrmi.CheckTypes types = null;

		/// <summary>
		/// Created at the end of Initialize, so ValidateData and the sample-load prompt only work
		/// after Initialize has finished.
		/// </summary>
		private nsmcrmi.ResStrings _Resource= null;
		#endregion		

        #region Control Properties

        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
		private System.ComponentModel.Container components = null;

		#region ICPLugin Methods
		System.Windows.Forms.UserControl CommInterface.ICheckPlugin.PluginControl 
		{
			get 
			{
				return this;
			}
		}
		
		/// <summary>
		/// Throws an invalid cast exception if the handles are not of the expected rule and
		/// check-type classes.
		/// </summary>
		void CommInterface.ICheckPlugin.Initialize(CommInterface.CheckEnvironment environment, string checkType, long checkId, object crmiRules, object crmiCheckTypes)
		{
			// Set control variables
			_CheckType = checkType;
			types = (nsmcrmi.CheckTypes) crmiCheckTypes;
			rule = (nsmcrmi.Rules) crmiRules;
			if (environment == CheckEnvironment.NewCheckWizzard)
			{
				// Get Sample Data
				LoadInitialData(_CheckType);
			}
			else
			{
				// Only set outside the wizard; in wizard mode _CheckId stays 0 and new rules come
				// from AddCheck instead of Save.
				_CheckId = checkId;
				// Load Data
				LoadRuleData(checkId);
			}

			_Resource = new nsmcrmi.ResStrings();
			_Resource.SetModule("tbodbc");			
		}

		void CommInterface.ICheckPlugin.Dispose()
		{
		}
		
		void CommInterface.ICheckPlugin.Save()
		{
			rule.FilterType = _CheckType;
			// Properties are written only if the rule with _CheckId is found; otherwise Save does
			// nothing and reports nothing.
			if (rule.MoveToRuleById(_CheckId))
			{	
				SetCheckProperties(ref rule);
			}
		}

		/// <summary>
		/// foldersId is read at the same index as computersList, so it must have at least as many
		/// entries.
		/// </summary>
		long[] ICheckPlugin.AddCheck(string[] computersList, long[] foldersId)
		{
			// Get RuleName Template
			long[] ret = new long[computersList.Length];
			
			try
			{
				// Get the Name Template for this check type
				// BuildCheckName
				rule.FilterType = _CheckType;
				for (int i = 0; i < computersList.Length; i++)
				{	
					// Set Rule Properies
					string sCheckName = BuildCheckName(computersList[i], rule, foldersId[i]);
					ret[i] = rule.AddRule();
					rule.SetRuleProperty("", "Name", sCheckName);
					rule.SetRuleAttribute("parent", foldersId[i].ToString());
					
					// Set Check Properties
					// Set Check Properties
					rule.SetRuleAttribute("internaltype", _CheckType);
					
					// If writing the check properties fails, the rule just added is deleted and
					// its id cleared, then the exception is rethrown to the outer handler.
					try
					{
						SetCheckProperties(ref rule);
					}
					catch
					{
						rule.DeleteCheck(ret[i]);
						ret[i] = 0;
						throw;
					}
				}
			}
			catch(Exception e)
			{
				// Errors are only logged; the caller sees them as zero entries in the returned
				// array.
				GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Info, "Exception: {0}", e.Message);
			}
			// Each entry of ret lines up with computersList; if an exception ends the loop early,
			// the entries not yet reached stay 0; a rule that could not be configured is removed
			// again and its entry is 0.
			return ret;			
		}

		void CommInterface.ICheckPlugin.Cancel()
		{
		}
		/// <summary>
		/// A name made only of spaces counts as empty because of Trim. With Silent set, no focus
		/// change or message box happens and only the result is returned.
		/// </summary>
		bool ICheckPlugin.ValidateData(bool Silent)
		{			
			if (this.txDSN.Text.Trim().Length <= 0)
			{				
				if (!Silent)
				{	
					this.txDSN.Focus();
					MessageBox.Show(this, _Resource.GetString("IDS_MustSupplyDSNName"), _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				return false;
			}

			return true;
		}

		private OnChangeEvent _OnChange;
		/// <summary>
		/// The accessors are synchronized on the instance, so adding and removing handlers from
		/// several threads cannot lose a delegate.
		/// </summary>
		public event OnChangeEvent OnChange
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add 
			{
				this._OnChange = (OnChangeEvent) System.Delegate.Combine(this._OnChange, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove 
			{
				this._OnChange = (OnChangeEvent) System.Delegate.Remove(this._OnChange, value);
			}
		}
		#endregion ICPLugin Methods

		#region Private Methods	
	
		/// <summary>
		/// Method: LoadRuleData
		/// Desc:	Get Rule Property Values for display in dialog
		/// Parm:	checkID-Check Id
		/// </summary>
		private void LoadRuleData(long checkID)
		{			
			try
			{
				// If the rule is not found, the text box keeps its designer default; lookup errors
				// are logged and not passed on.
				if (rule.MoveToRuleById(checkID))
				{	
					this.txDSN.Text = rule.GetCheckProperty("DSNToQuery");
				}
			}
			catch(Exception e)
			{
				GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Info, "Exception: {0}", e.Message);
			}
		}

		/// <summary>
		/// Runs from the link click and replaces the text only after the user answers Yes and the
		/// check type is found.
		/// </summary>
		private void LoadSampleData(string checkType)
		{			
			try
			{
				// Prompt User
				if (MessageBox.Show(this, _Resource.GetString("IDS_ConfirmLoadSample"), _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// Set Rule Sample Properties
					if (types.MoveCheckTypeByName(checkType) != 0)
					{
						this.txDSN.Text = types.GetSampleProperty("DSNToQuery");						
                  }
				}
			}
			catch(Exception e)
			{
				GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Info, "Exception: {0}", e.Message);
			}
		}

		/// <summary>
		/// Unlike LoadSampleData, this takes the check type's initial value and asks the user
		/// nothing.
		/// </summary>
		private void LoadInitialData(string checkType)
		{				
			try
			{
				// Set Rule Sample Properties
				if (types.MoveCheckTypeByName(checkType) != 0)
				{				
					this.txDSN.Text = types.GetInitProperty("DSNToQuery");					
				}
			}
			catch(Exception e)
			{
				GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Info, "Exception: {0}", e.Message);
			}
		}

		
		/// <summary>
		/// Method: SetCheckProperties
		/// Desc:	Set Check Properties values dependant upon control status
		/// Parm:	rules-Rule Handler
		/// </summary>
		private void SetCheckProperties(ref nsmcrmi.Rules rule)
		{
			// Process based upon control status
			try
			{		
				// Any failure is logged and rethrown so that AddCheck can delete the half-made
				// rule.
				rule.SetCheckProperty("DSNToQuery", this.txDSN.Text.Trim());
			}
			catch(Exception e)
			{
				GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Info, "Exception: {0}", e.Message);
				throw;
			}
		}

		private string BuildCheckName(string computerName, nsmcrmi.Rules rules, long folderID)
		{		
			try
			{
				// Get the Name Template for this check type from the resource file for the format string
				string sCheckName = null;
				if (types.MoveCheckTypeByName(_CheckType) != 0)
				{
					sCheckName = types.GetCheckTypeProperty("RuleNameTemplate");
				}
				
				// Build the Name
				sCheckName = sCheckName.Replace("%check_target%", computerName);
				// The placeholders are replaced with the computer name and the trimmed text box
				// value.
				sCheckName = sCheckName.Replace("%dns_name%", this.txDSN.Text.Trim());

				// Find Duplicates
				string sNewCheckName = sCheckName;
				int i = 0;
				// Adds a rising suffix until the name is free in the folder. For example, if "X"
				// and "X (1)" already exist, the result is "X (2)".
				while (rules.MoveToRuleByNameInFolder(sNewCheckName, folderID) != 0)
				{
					sNewCheckName = sCheckName + " (" + (++i).ToString() + ")";
				}
				
				// Return the new name
				return sNewCheckName;
			}
			catch(Exception e)
			{
				GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Info, "Exception: {0}", e.Message);
				throw;
			}
		}
	
		/// <summary>
		/// Method: UseTargetMachine
		/// Desc:	Returns whether to use check target as database ip address
		/// </summary>

		private bool UseTargetMachine()
		{					
			// Create General Defaults
			bool bDefaults = false;

			try
			{
				// Get the setting for this check type
				if (types.MoveCheckTypeByName(_CheckType) != 0)
				{
					// True only for the exact string "1". If the check type is missing or the
					// lookup throws, the result is false.
					if (types.GetCheckTypeProperty("UseTargetMachine") == "1")
					{
						bDefaults = true;
					}
					else
					{
						// False
						bDefaults = false;
					}
				}
			}
			catch(Exception e)
			{												
				GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Info, e.Message);
			}

			return bDefaults;
		}


		/// <summary>
		/// Fire the Dialog Changed Event
		/// </summary>
		private void DialogChanged(object sender, EventArgs e)
		{
			// Without handlers the event is skipped; this also covers text set during Initialize,
			// before the host has subscribed.
			if (this._OnChange != null)
			{
				this._OnChange();
			}
		}

		#endregion private methods
		private System.Windows.Forms.Label lblDSN;
		private System.Windows.Forms.TextBoxV txDSN;
		private System.Windows.Forms.Label lblBox;
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.Label lblText2;
		private System.Windows.Forms.Label lblClick;
		private System.Windows.Forms.LinkLabel llblHere;
		private System.Windows.Forms.Label lblLoad;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;

		#region Control Events
		private void llblHere_Click(object sender, System.EventArgs e)
		{
			LoadSampleData(_CheckType);
		}		

		/// <summary>
		/// Fires for programmatic text changes too, such as those made by the Load methods.
		/// </summary>
		private void txDSN_TextChanged(object sender, System.EventArgs e)
		{
			DialogChanged(this, null);
		}

		private void llblHere_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
		
		}

		/// <summary>
		/// Errors from setting focus are ignored so that loading the control never fails.
		/// </summary>
		private void ODBCControl_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Set focus on load
				this.txDSN.Focus();
			}
			catch (Exception)
			{			
			}
		}
		#endregion Events
		public ODBCControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();		
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released when disposing is true; the base class always
			// runs its cleanup.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ODBCControl));
			this.lblDSN = new System.Windows.Forms.Label();
			this.txDSN = new System.Windows.Forms.TextBoxV();
			this.lblBox = new System.Windows.Forms.Label();
			this.lblText = new System.Windows.Forms.Label();
			this.lblText2 = new System.Windows.Forms.Label();
			this.lblClick = new System.Windows.Forms.Label();
			this.llblHere = new System.Windows.Forms.LinkLabel();
			this.lblLoad = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblDSN
			// 
			this.lblDSN.AccessibleDescription = resources.GetString("lblDSN.AccessibleDescription");
			this.lblDSN.AccessibleName = resources.GetString("lblDSN.AccessibleName");
			this.lblDSN.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDSN.Anchor")));
			this.lblDSN.AutoSize = ((bool)(resources.GetObject("lblDSN.AutoSize")));
			this.lblDSN.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDSN.Dock")));
			this.lblDSN.Enabled = ((bool)(resources.GetObject("lblDSN.Enabled")));
			this.lblDSN.Font = ((System.Drawing.Font)(resources.GetObject("lblDSN.Font")));
			this.lblDSN.Image = ((System.Drawing.Image)(resources.GetObject("lblDSN.Image")));
			this.lblDSN.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDSN.ImageAlign")));
			this.lblDSN.ImageIndex = ((int)(resources.GetObject("lblDSN.ImageIndex")));
			this.lblDSN.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDSN.ImeMode")));
			this.lblDSN.Location = ((System.Drawing.Point)(resources.GetObject("lblDSN.Location")));
			this.lblDSN.Name = "lblDSN";
			this.lblDSN.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDSN.RightToLeft")));
			this.lblDSN.Size = ((System.Drawing.Size)(resources.GetObject("lblDSN.Size")));
			this.lblDSN.TabIndex = ((int)(resources.GetObject("lblDSN.TabIndex")));
			this.lblDSN.Text = resources.GetString("lblDSN.Text");
			this.lblDSN.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDSN.TextAlign")));
			this.lblDSN.Visible = ((bool)(resources.GetObject("lblDSN.Visible")));
			// 
			// txDSN
			// 
			this.txDSN.AccessibleDescription = resources.GetString("txDSN.AccessibleDescription");
			this.txDSN.AccessibleName = resources.GetString("txDSN.AccessibleName");
			this.txDSN.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txDSN.Anchor")));
			this.txDSN.AutoSize = ((bool)(resources.GetObject("txDSN.AutoSize")));
			this.txDSN.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txDSN.BackgroundImage")));
			this.txDSN.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txDSN.Dock")));
			this.txDSN.Enabled = ((bool)(resources.GetObject("txDSN.Enabled")));
			this.txDSN.Font = ((System.Drawing.Font)(resources.GetObject("txDSN.Font")));
			this.txDSN.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txDSN.ImeMode")));
			this.txDSN.InvalidChars = "";
			this.txDSN.Location = ((System.Drawing.Point)(resources.GetObject("txDSN.Location")));
			this.txDSN.MaxLength = ((int)(resources.GetObject("txDSN.MaxLength")));
			this.txDSN.Multiline = ((bool)(resources.GetObject("txDSN.Multiline")));
			this.txDSN.Name = "txDSN";
			this.txDSN.PasswordChar = ((char)(resources.GetObject("txDSN.PasswordChar")));
			this.txDSN.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txDSN.RightToLeft")));
			this.txDSN.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txDSN.ScrollBars")));
			this.txDSN.Size = ((System.Drawing.Size)(resources.GetObject("txDSN.Size")));
			this.txDSN.TabIndex = ((int)(resources.GetObject("txDSN.TabIndex")));
			this.txDSN.Text = resources.GetString("txDSN.Text");
			this.txDSN.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txDSN.TextAlign")));
			this.txDSN.ValidationType = System.Windows.Forms.ValidationType.None;
			this.txDSN.Visible = ((bool)(resources.GetObject("txDSN.Visible")));
			this.txDSN.WordWrap = ((bool)(resources.GetObject("txDSN.WordWrap")));
			this.txDSN.TextChanged += new System.EventHandler(this.txDSN_TextChanged);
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
			// lblText
			// 
			this.lblText.AccessibleDescription = resources.GetString("lblText.AccessibleDescription");
			this.lblText.AccessibleName = resources.GetString("lblText.AccessibleName");
			this.lblText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblText.Anchor")));
			this.lblText.AutoSize = ((bool)(resources.GetObject("lblText.AutoSize")));
			this.lblText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblText.Dock")));
			this.lblText.Enabled = ((bool)(resources.GetObject("lblText.Enabled")));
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
			// lblClick
			// 
			this.lblClick.AccessibleDescription = resources.GetString("lblClick.AccessibleDescription");
			this.lblClick.AccessibleName = resources.GetString("lblClick.AccessibleName");
			this.lblClick.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblClick.Anchor")));
			this.lblClick.AutoSize = ((bool)(resources.GetObject("lblClick.AutoSize")));
			this.lblClick.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblClick.Dock")));
			this.lblClick.Enabled = ((bool)(resources.GetObject("lblClick.Enabled")));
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
			// llblHere
			// 
			this.llblHere.AccessibleDescription = resources.GetString("llblHere.AccessibleDescription");
			this.llblHere.AccessibleName = resources.GetString("llblHere.AccessibleName");
			this.llblHere.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("llblHere.Anchor")));
			this.llblHere.AutoSize = ((bool)(resources.GetObject("llblHere.AutoSize")));
			this.llblHere.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("llblHere.Dock")));
			this.llblHere.Enabled = ((bool)(resources.GetObject("llblHere.Enabled")));
			this.llblHere.Font = ((System.Drawing.Font)(resources.GetObject("llblHere.Font")));
			this.llblHere.Image = ((System.Drawing.Image)(resources.GetObject("llblHere.Image")));
			this.llblHere.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("llblHere.ImageAlign")));
			this.llblHere.ImageIndex = ((int)(resources.GetObject("llblHere.ImageIndex")));
			this.llblHere.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("llblHere.ImeMode")));
			this.llblHere.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("llblHere.LinkArea")));
			this.llblHere.Location = ((System.Drawing.Point)(resources.GetObject("llblHere.Location")));
			this.llblHere.Name = "llblHere";
			this.llblHere.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("llblHere.RightToLeft")));
			this.llblHere.Size = ((System.Drawing.Size)(resources.GetObject("llblHere.Size")));
			this.llblHere.TabIndex = ((int)(resources.GetObject("llblHere.TabIndex")));
			this.llblHere.TabStop = true;
			this.llblHere.Text = resources.GetString("llblHere.Text");
			this.llblHere.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("llblHere.TextAlign")));
			this.llblHere.Visible = ((bool)(resources.GetObject("llblHere.Visible")));
			this.llblHere.Click += new System.EventHandler(this.llblHere_Click);
			this.llblHere.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblHere_LinkClicked);
			// 
			// lblLoad
			// 
			this.lblLoad.AccessibleDescription = resources.GetString("lblLoad.AccessibleDescription");
			this.lblLoad.AccessibleName = resources.GetString("lblLoad.AccessibleName");
			this.lblLoad.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblLoad.Anchor")));
			this.lblLoad.AutoSize = ((bool)(resources.GetObject("lblLoad.AutoSize")));
			this.lblLoad.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblLoad.Dock")));
			this.lblLoad.Enabled = ((bool)(resources.GetObject("lblLoad.Enabled")));
			this.lblLoad.Font = ((System.Drawing.Font)(resources.GetObject("lblLoad.Font")));
			this.lblLoad.Image = ((System.Drawing.Image)(resources.GetObject("lblLoad.Image")));
			this.lblLoad.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLoad.ImageAlign")));
			this.lblLoad.ImageIndex = ((int)(resources.GetObject("lblLoad.ImageIndex")));
			this.lblLoad.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblLoad.ImeMode")));
			this.lblLoad.Location = ((System.Drawing.Point)(resources.GetObject("lblLoad.Location")));
			this.lblLoad.Name = "lblLoad";
			this.lblLoad.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblLoad.RightToLeft")));
			this.lblLoad.Size = ((System.Drawing.Size)(resources.GetObject("lblLoad.Size")));
			this.lblLoad.TabIndex = ((int)(resources.GetObject("lblLoad.TabIndex")));
			this.lblLoad.Text = resources.GetString("lblLoad.Text");
			this.lblLoad.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLoad.TextAlign")));
			this.lblLoad.Visible = ((bool)(resources.GetObject("lblLoad.Visible")));
			// 
			// pictureBox1
			// 
			this.pictureBox1.AccessibleDescription = resources.GetString("pictureBox1.AccessibleDescription");
			this.pictureBox1.AccessibleName = resources.GetString("pictureBox1.AccessibleName");
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox1.Anchor")));
			this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
			this.pictureBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox1.Dock")));
			this.pictureBox1.Enabled = ((bool)(resources.GetObject("pictureBox1.Enabled")));
			this.pictureBox1.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox1.Font")));
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox1.ImeMode")));
			this.pictureBox1.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox1.Location")));
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox1.RightToLeft")));
			this.pictureBox1.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox1.Size")));
			this.pictureBox1.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox1.SizeMode")));
			this.pictureBox1.TabIndex = ((int)(resources.GetObject("pictureBox1.TabIndex")));
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Text = resources.GetString("pictureBox1.Text");
			this.pictureBox1.Visible = ((bool)(resources.GetObject("pictureBox1.Visible")));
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
			// ODBCControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.lblLoad);
			this.Controls.Add(this.llblHere);
			this.Controls.Add(this.lblClick);
			this.Controls.Add(this.lblText2);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.lblBox);
			this.Controls.Add(this.txDSN);
			this.Controls.Add(this.lblDSN);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "ODBCControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.ODBCControl_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
