/*
 * Edits the settings of an event-log check in a WinForms user control that a host drives through
 * ICheckPlugin. The host first calls Initialize with the rule store and the check-type store. The
 * form is then filled from the type's default values (new-check wizard) or from an existing rule.
 * After ValidateData accepts the form, AddCheck creates one rule per computer, each with a
 * generated unique name, or Save rewrites the current rule. Both write through SetCheckProperties,
 * which stores every field as a string, with "0"/"1" for flags. Most edits raise OnChange through
 * DialogChanged, and typed or pasted text in the event log combo is filtered by IsValidChar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using nsmcrmi;
using CommInterface;
using GarreNo;

namespace tbeventlog
{
	public class EventLogControl : System.Windows.Forms.UserControl, ICheckPlugin
	{
		/// <summary>
		/// Localised message strings; the constructor binds this to the "tbeventlog" module before
		/// any lookup is made.
		/// </summary>
		private nsmcrmi.ResStrings _Resource = new ResStrings();
		/// <summary>
		/// Check type name passed to Initialize. It is used both as the rules filter and as the key
		/// for looking up type defaults and the name template.
		/// </summary>
		private string _CheckType;
		/// <summary>
		/// Id of the rule being edited. Initialize sets it only outside the new-check wizard, and
		/// Save and LoadCheckData locate the rule by it.
		/// </summary>
		private long _CheckID;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cbEventExists;
		private System.Windows.Forms.CheckBox ckLastEventsEnabled;
		private System.Windows.Forms.TextBoxV edLastMinutes;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.PictureBox pictureInfo;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBoxV edStringToMatch;
		private System.Windows.Forms.CheckBox ckDescriptionMatchesString;
		private System.Windows.Forms.TextBoxV edUser;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBoxV edEventCategory;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBoxV edEventSource;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBoxV edEventID;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.CheckBox ckError;
		private System.Windows.Forms.CheckBox ckFailureAudit;
		private System.Windows.Forms.CheckBox ckWarning;
		private System.Windows.Forms.CheckBox ckSuccessAudit;
		private System.Windows.Forms.CheckBox ckInformation;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.ComboBox cbEventLog;
		private System.Windows.Forms.Label label4;

		/// <summary>
		/// Rule store passed in by the host; it stays null until Initialize runs, so every load,
		/// add and save must come after that call.
		/// </summary>
		private nsmcrmi.Rules rule = null;
		private nsmcrmi.CheckTypes types = null;
		
		/// <summary>
		/// Backing delegate for OnChange, combined and split by the synchronized accessors below.
		/// </summary>
		private OnChangeEvent c;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		[DllImport("user32.dll")]
		public static extern void MessageBeep(int value);

		#region Constructors
		public EventLogControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			_Resource.SetModule("tbeventlog");
		}
		#endregion

		#region Destructor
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
		#endregion
		
		#region Validate Data
		/// <summary>
		/// Checks the fields in screen order and returns false at the first one that fails. Silent
		/// suppresses both the warning box and the focus move, so a host can poll validity without
		/// showing UI. Event ID, source, category and user only have to be non-blank here, not
		/// numeric or well formed.
		/// </summary>
		public bool ValidateData(bool Silent)
		{
			// Event Log File
			if (cbEventLog.Text.Trim().Length <= 0)
			{
				if (!Silent)
				{
					MessageBox.Show(this, _Resource.GetString("IDS_MustSupplyEventLog"), _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					cbEventLog.Focus();
				}
				return false;
			}

            // Last Minutes
			if (ckLastEventsEnabled.Checked)
			{
				// int.Parse throws on non-numeric or overflowing text, and the catch treats that
				// exactly like a value of zero or less. So "abc", "0" and "-5" are all rejected,
				// while " 15 " passes after the trim.
				try
				{
					int LastMinutes = int.Parse(edLastMinutes.Text.Trim ());
					if (LastMinutes <= 0)
						throw new Exception ();
				}
				catch (Exception)
				{
					if (!Silent)
					{
						MessageBox.Show(this, _Resource.GetString("IDS_InvalidMinutes"), _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
						edLastMinutes.Focus();
					}
					return false;
				}
			}

			// Event ID
			if (edEventID.Text.Trim().Length <= 0)
			{
				if (!Silent)
				{
					MessageBox.Show(this, _Resource.GetString("IDS_MustEnterEventID"), _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					edEventID.Focus();
				}
				return false;
			}

			// Event Source
			if (edEventSource.Text.Trim().Length <= 0)
			{
				if (!Silent)
				{
					MessageBox.Show(this, _Resource.GetString("IDS_MustEnterEventSource"), _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					edEventSource.Focus();
				}
				return false;
			}

			// Event Category
			if (edEventCategory.Text.Trim().Length <= 0)
			{
				if (!Silent)
				{
					MessageBox.Show(this, _Resource.GetString("IDS_MustEnterCategory"), _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					edEventCategory.Focus();
				}
				return false;
			}

			// User
			if (edUser.Text.Trim().Length <= 0)
			{
				if (!Silent)
				{
					MessageBox.Show(this, _Resource.GetString("IDS_MustEnterUser"), _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					edUser.Focus();
				}
				return false;
			}

			// Description Match String
			if (ckDescriptionMatchesString.Checked && edStringToMatch.Text.Trim().Length <= 0)
			{
				if (!Silent)
				{
					MessageBox.Show(this, _Resource.GetString("IDS_MustEnterStringToMatch"), _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					edStringToMatch.Focus();
				}
				return false;
			}
	
			return true;
		}
		#endregion

 
		#region Cancel Changes
		public void Cancel()
		{
			//
			// Nothing to cancel.
			//
		}
		#endregion

		#region Event on change implementation
		/// <summary>
		/// Host-facing change notification. Both accessors are synchronized and combine into the
		/// field c, which DialogChanged invokes with no arguments.
		/// </summary>
		public event OnChangeEvent OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				c = (OnChangeEvent)Delegate.Combine(c, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				c= (OnChangeEvent)Delegate.Remove(c, value);
			}
		}
		#endregion

		#region ICheckPlugin Members
		/// <summary>
		/// Explicit interface member, separate from Control.Dispose(bool) above. It releases
		/// nothing.
		/// </summary>
		void ICheckPlugin.Dispose() {
            //
            // Nothing to Dispose.
            //
		}

		/// <summary>
		/// Creates one rule per computer. computersNames[i] goes into folder foldersId[i], so
		/// foldersId must be at least as long as computersNames. Each returned slot holds the new
		/// rule id, or 0 if that computer's rule was not created.
		/// </summary>
		public long[] AddCheck(string[] computersNames, long[] foldersId) {
			long[] CheckIds = new long[computersNames.Length];

			try {
				rule.FilterType = _CheckType;

				for (int i = 0; i < computersNames.Length; i++) {
					// The name is built before AddRule, so the duplicate search inside
					// BuildCheckName does not see the rule about to be added.
					string ruleName = BuildCheckName(computersNames[i], rule, foldersId[i]);
					CheckIds[i] = rule.AddRule();
					rule.SetRuleProperty("", "Name", ruleName);
					rule.SetRuleAttribute("parent", foldersId[i].ToString());
					rule.SetRuleAttribute("internaltype", _CheckType);
					// If the properties cannot be written, the half-built rule is deleted and its
					// slot zeroed before rethrowing. The outer catch then logs and stops the loop,
					// so later computers keep 0 while earlier ones keep their ids.
					try {
						SetCheckProperties(ref rule);
					}
					catch {
						rule.DeleteCheck(CheckIds[i]);
						CheckIds[i] = 0;
						throw;
					}
				}
			}
			catch (Exception e) {
				GFILog.LogEntry(GFILogType.Error, e.Message);
			}

			return CheckIds;
		}

		/// <summary>
		/// Stores the stores and type first because both load paths read them. The wizard path
		/// loads type defaults and leaves _CheckID unset; any other environment loads the saved
		/// rule identified by checkId.
		/// </summary>
		public void Initialize(CheckEnvironment environment, string checkType, long checkId, object crmiRules, object crmiCheckTypes) {
			_CheckType = checkType;
			rule = (Rules)crmiRules;
			types = (CheckTypes)crmiCheckTypes;

			if (environment == CheckEnvironment.NewCheckWizzard) {
				LoadInitialData();
				return;
			}

			_CheckID = checkId;
			LoadCheckData();
		}

		/// <summary>
		/// Unlike AddCheck, errors are logged and rethrown so the host sees the failure. If the
		/// rule id is not found, nothing is written and no error is raised.
		/// </summary>
		public void Save() {
			try {
				rule.FilterType = _CheckType;

				if (rule.MoveToRuleById(_CheckID))
				{
					SetCheckProperties(ref rule);
				}
			}
			catch (Exception e) {
				GFILog.LogEntry(GFILogType.Error, e.Message);
				throw;
			}
		}

		/// <summary>
		/// Returns the control itself so the host can embed it in its own dialog.
		/// </summary>
		public System.Windows.Forms.UserControl PluginControl {
			get {
				//
				// Return the current control.
				//
				return this;
			}
		}
		#endregion
	 
		#region Control Methods
		private void LoadInitialData()
		{
			try
			{
				// If a new dialog is open, try to load a default name
				if (types.MoveCheckTypeByName(_CheckType) != 0)
				{
					cbEventLog.SelectedIndex = 0;
					// A log name that is not among the designer's items is added first, so
					// FindStringExact can then select it.
					if (!cbEventLog.Items.Contains(types.GetInitProperty("LogFile")))
						cbEventLog.Items.Add(types.GetInitProperty("LogFile"));
					cbEventLog.SelectedIndex = cbEventLog.FindStringExact(types.GetInitProperty("LogFile"));

					// Any value other than "0" selects the second entry, which BuildCheckName
					// reports as fail_on_found true.
					if (types.GetInitProperty("EventExists") == "0")
						cbEventExists.SelectedIndex = 0;
					else
						cbEventExists.SelectedIndex = 1;

					ckLastEventsEnabled.Checked = (types.GetInitProperty("LastEventsEnabled") == "1");
					// Setting Checked raises CheckedChanged only when the value actually changes,
					// so the handler is called directly to sync the minutes box in every case.
					ckLastEventsEnabled_CheckedChanged(this, null);

					edLastMinutes.Text = types.GetInitProperty("LastMinutes");

					edEventID.Text = types.GetInitProperty("EventID");

					ckInformation.Checked = (types.GetInitProperty("InformationEnabled") == "1");
					ckWarning.Checked = (types.GetInitProperty("WarningEnabled") == "1");
					ckError.Checked = (types.GetInitProperty("ErrorEnabled") == "1");
					ckSuccessAudit.Checked = (types.GetInitProperty("SuccessAuditEnabled") == "1");
					ckFailureAudit.Checked = (types.GetInitProperty("FailAuditEnabled") == "1");

					edEventSource.Text = types.GetInitProperty("EventSource");

					edEventCategory.Text = types.GetInitProperty("Category");

					edUser.Text = types.GetInitProperty("User");

					ckDescriptionMatchesString.Checked = (types.GetInitProperty("MatchStringEnabled") == "1");
					// This checkbox's handler is wired to Click, not CheckedChanged, so setting
					// Checked in code does not run it; the direct call enables or disables the
					// match box to suit.
					ckDescriptionMatchesString_CheckedChanged(this, null);
					ckDescriptionMatchesString_CheckedChanged(this, null);
					if (ckDescriptionMatchesString.Checked)
						edStringToMatch.Text = types.GetInitProperty("StrToMatch");
				}
			}
			catch (Exception e)
			{
				GFILog.LogEntry(GFILogType.Error, e.Message);
			}
		}

		private void LoadSampleData()
		{
			try
			{
				// Overwrites the form only after the user confirms; choosing No leaves every field
				// unchanged.
				if (MessageBox.Show(this, _Resource.GetString("IDS_ConfirmLoadSample"), _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					if (types.MoveCheckTypeByName(_CheckType) != 0)
					{
						cbEventLog.SelectedIndex = 0;
						if (!cbEventLog.Items.Contains(types.GetSampleProperty("LogFile")))
							cbEventLog.Items.Add(types.GetSampleProperty("LogFile"));
						cbEventLog.SelectedIndex = cbEventLog.FindStringExact(types.GetSampleProperty("LogFile"));

						if (types.GetSampleProperty("EventExists") == "0")
							cbEventExists.SelectedIndex = 0;
						else
							cbEventExists.SelectedIndex = 1;

						ckLastEventsEnabled.Checked = (types.GetSampleProperty("LastEventsEnabled") == "1");
						ckLastEventsEnabled_CheckedChanged(this, null);

						edLastMinutes.Text = types.GetSampleProperty("LastMinutes");

						edEventID.Text = types.GetSampleProperty("EventID");

						ckInformation.Checked = (types.GetSampleProperty("InformationEnabled") == "1");
						ckWarning.Checked = (types.GetSampleProperty("WarningEnabled") == "1");
						ckError.Checked = (types.GetSampleProperty("ErrorEnabled") == "1");
						ckSuccessAudit.Checked = (types.GetSampleProperty("SuccessAuditEnabled") == "1");
						ckFailureAudit.Checked = (types.GetSampleProperty("FailAuditEnabled") == "1");

						edEventSource.Text = types.GetSampleProperty("EventSource");

						edEventCategory.Text = types.GetSampleProperty("Category");

						edUser.Text = types.GetSampleProperty("User");

						ckDescriptionMatchesString.Checked = (types.GetSampleProperty("MatchStringEnabled") == "1");
						ckDescriptionMatchesString_CheckedChanged(this, null);
						if (ckDescriptionMatchesString.Checked)
							edStringToMatch.Text = types.GetSampleProperty("StrToMatch");
					}
				}
			}
			catch (Exception e)
			{
				GFILog.LogEntry(GFILogType.Error, e.Message);
			}
		}

		/// <summary>
		/// Reads the stored rule with the same key names that SetCheckProperties writes, so the two
		/// methods must stay in step when a field is added or renamed.
		/// </summary>
		private void LoadCheckData()
		{
			try
			{
				if (rule.MoveToRuleById(_CheckID))
				{
					cbEventLog.SelectedIndex = 0;
					if (!cbEventLog.Items.Contains(rule.GetCheckProperty("LogFile")))
						cbEventLog.Items.Add(rule.GetCheckProperty("LogFile"));
					cbEventLog.SelectedIndex = cbEventLog.FindStringExact(rule.GetCheckProperty("LogFile"));

					if (rule.GetCheckProperty("EventExists") == "0")
						cbEventExists.SelectedIndex = 0;
					else
						cbEventExists.SelectedIndex = 1;

					ckLastEventsEnabled.Checked = (rule.GetCheckProperty("LastEventsEnabled") == "1");
					ckLastEventsEnabled_CheckedChanged(this, null);

					edLastMinutes.Text = rule.GetCheckProperty("LastMinutes");

					edEventID.Text = rule.GetCheckProperty("EventID");

					ckInformation.Checked = (rule.GetCheckProperty("InformationEnabled") == "1");
					ckWarning.Checked = (rule.GetCheckProperty("WarningEnabled") == "1");
					ckError.Checked = (rule.GetCheckProperty("ErrorEnabled") == "1");
					ckSuccessAudit.Checked = (rule.GetCheckProperty("SuccessAuditEnabled") == "1");
					ckFailureAudit.Checked = (rule.GetCheckProperty("FailAuditEnabled") == "1");

					edEventSource.Text = rule.GetCheckProperty("EventSource");

					edEventCategory.Text = rule.GetCheckProperty("Category");

					edUser.Text = rule.GetCheckProperty("User");

					ckDescriptionMatchesString.Checked = (rule.GetCheckProperty("MatchStringEnabled") == "1");
					ckDescriptionMatchesString_CheckedChanged(this, null);
					if (ckDescriptionMatchesString.Checked)
						edStringToMatch.Text = rule.GetCheckProperty("StrToMatch");
				}
			}
			catch (Exception e)
			{
				GFILog.LogEntry(GFILogType.Error, e.Message);
			}
		}

		/// <summary>
		/// Fills the type's RuleNameTemplate from the current form values. It then makes the name
		/// unique within the target folder.
		/// </summary>
		private string BuildCheckName(string computerName, Rules rules, long folderID)
		{
			try
			{
				string CheckName = null;

				if (types.MoveCheckTypeByName(_CheckType) != 0)
				{
					CheckName = types.GetCheckTypeProperty("RuleNameTemplate");
				}

				// If the check type lookup failed, CheckName is still null here, and the catch
				// below logs the error and rethrows it.
				CheckName = CheckName.Replace("%check_target%", computerName);
				CheckName = CheckName.Replace("%log_file%", cbEventLog.Text.Trim());
				CheckName = CheckName.Replace("%event_id%", edEventID.Text.Trim());
				CheckName = CheckName.Replace("%fail_on_found%", cbEventExists.SelectedIndex == 1 ? "true" : "false");

				// Builds a list of the ticked types. With Information and Error ticked,
				// "(Information, Error, " trims to "(Information, Error," and loses the comma,
				// giving "(Information, Error)". With none ticked the result is "()".
				string EventType = "(";
				if (ckInformation.Checked)
					EventType += "Information, ";
				if (ckWarning.Checked)
					EventType += "Warning, ";
				if (ckError.Checked)
					EventType += "Error, ";
				if (ckSuccessAudit.Checked)
					EventType += "Success audit, ";
				if (ckFailureAudit.Checked)
					EventType += "Failure audit, ";
				EventType = EventType.Trim();
				if (EventType.EndsWith(","))
					EventType = EventType.Substring(0, EventType.Length - 1);
				EventType += ")";
				CheckName = CheckName.Replace("%event_type%", EventType);

				CheckName = CheckName.Replace("%event_source%", edEventSource.Text.Trim());
				CheckName = CheckName.Replace("%event_category%", edEventCategory.Text.Trim());
				CheckName = CheckName.Replace("%user%", edUser.Text.Trim());
				CheckName = CheckName.Replace("%check_description_string%", ckDescriptionMatchesString.Checked ? "true" : "false");
				CheckName = CheckName.Replace("%description_string%", edStringToMatch.Text.Trim());
				CheckName = CheckName.Replace("%check_only_last_minutes%", ckLastEventsEnabled.Checked ? "true" : "false");
				// Parsed only when the time window is on, where validation has accepted the box.
				// Parsing also normalises " 007" to "7".
				string LastMinutes = edLastMinutes.Text.Trim ();
				if (ckLastEventsEnabled.Checked)
					LastMinutes = int.Parse (LastMinutes).ToString ();
				CheckName = CheckName.Replace("%last_minutes%", LastMinutes);

				// Suffixes are always added to the unsuffixed name. If "X" and "X (1)" already
				// exist in the folder, the loop tries "X (1)" and then returns "X (2)", never "X
				// (1) (2)".
				string ckName = CheckName;
				uint i = 0;
				while(rules.MoveToRuleByNameInFolder(CheckName, folderID) != 0)
				{
					CheckName = ckName + " (" + ++i + ")";
				}

				return CheckName;
			}
			catch (Exception e)
			{
				GFILog.LogEntry(GFILogType.Error, e.Message);
				throw;
			}
		}

		/// <summary>
		/// Returns true only when the type is found and its UseTargetMachine property is "1"; a
		/// missing type or any exception gives false.
		/// </summary>
		private bool UseTargetMachine()
		{
			bool bUseTargetMachine = false;
			try
			{
				if (types.MoveCheckTypeByName(_CheckType) != 0)
				{
					if (types.GetCheckTypeProperty("UseTargetMachine") == "1")
					{
						bUseTargetMachine = true;
					}
					else
					{
						bUseTargetMachine = false;
					}
				}
			}
			catch (Exception e)
			{
				GFILog.LogEntry(GFILogType.Error, e.Message);
			}

			return bUseTargetMachine;
		}

		/// <summary>
		/// Writes every form field to whichever rule the store is currently positioned on, after
		/// AddRule or MoveToRuleById. The parameter shadows the field of the same name. Failures
		/// are logged and rethrown so AddCheck can roll back.
		/// </summary>
		private void SetCheckProperties(ref Rules rule)
		{
			try
			{
                rule.SetCheckProperty("LogFile", cbEventLog.Text.Trim());
                // Index 0 is stored as "0" and any other index as "1", the inverse of the loaders'
                // mapping.
                if (cbEventExists.SelectedIndex == 0)
					rule.SetCheckProperty("EventExists", "0");
				else
					rule.SetCheckProperty("EventExists", "1");
                if (ckLastEventsEnabled.Checked)
					rule.SetCheckProperty("LastEventsEnabled", "1");
				else
					rule.SetCheckProperty("LastEventsEnabled", "0");
				// Parsed only when the time window is on, where validation has accepted the box;
				// otherwise the text is stored as entered.
				string LastMinutes = edLastMinutes.Text.Trim ();
				if (ckLastEventsEnabled.Checked)
					LastMinutes = int.Parse(LastMinutes).ToString();
				rule.SetCheckProperty("LastMinutes", LastMinutes);
				rule.SetCheckProperty("EventID", edEventID.Text.Trim());
				if (ckInformation.Checked)
					rule.SetCheckProperty("InformationEnabled", "1");
				else
					rule.SetCheckProperty("InformationEnabled", "0");
				if (ckWarning.Checked)
					rule.SetCheckProperty("WarningEnabled", "1");
				else
					rule.SetCheckProperty("WarningEnabled", "0");
				if (ckError.Checked)
					rule.SetCheckProperty("ErrorEnabled", "1");
				else
					rule.SetCheckProperty("ErrorEnabled", "0");
				if (ckSuccessAudit.Checked)
					rule.SetCheckProperty("SuccessAuditEnabled", "1");
				else
					rule.SetCheckProperty("SuccessAuditEnabled", "0");
				if (ckFailureAudit.Checked)
					rule.SetCheckProperty("FailAuditEnabled", "1");
				else
					rule.SetCheckProperty("FailAuditEnabled", "0");
				rule.SetCheckProperty("EventSource", edEventSource.Text.Trim());
				rule.SetCheckProperty("Category", edEventCategory.Text.Trim());
				rule.SetCheckProperty("User", edUser.Text.Trim());
				if (ckDescriptionMatchesString.Checked)
					rule.SetCheckProperty("MatchStringEnabled", "1");
				else
					rule.SetCheckProperty("MatchStringEnabled", "0");
				// The match string is stored even when matching is off, so re-ticking the box
				// after a reload only restores it in the form if the load path reads it back.
				rule.SetCheckProperty("StrToMatch", edStringToMatch.Text.Trim());
			}
			catch (Exception e)
			{
				GFILog.LogEntry(GFILogType.Error, e.Message);
				throw;
			}
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Shared handler for the designer's change events; it forwards them to any OnChange
		/// subscribers.
		/// </summary>
		private void DialogChanged(object sender, System.EventArgs e)
		{ 
			if (c != null)
				c();
		}

		/// <summary>
		/// Enables the minutes box to follow the checkbox. An enabled box takes the combo's back
		/// colour and a disabled one takes the control's. It does not raise OnChange itself, since
		/// the checkbox's CheckStateChanged is already wired to DialogChanged.
		/// </summary>
		private void ckLastEventsEnabled_CheckedChanged(object sender, System.EventArgs e)
		{
			edLastMinutes.Enabled = ckLastEventsEnabled.Checked;
			if (edLastMinutes.Enabled)
				edLastMinutes.BackColor = cbEventLog.BackColor;
			else
				edLastMinutes.BackColor = this.BackColor;
		}

		private void ckDescriptionMatchesString_CheckedChanged(object sender, System.EventArgs e)
		{
			edStringToMatch.Enabled = ckDescriptionMatchesString.Checked;
			if (edStringToMatch.Enabled)
				edStringToMatch.BackColor = cbEventLog.BackColor;
			else 
				edStringToMatch.BackColor = this.BackColor;
			
			// This handler is the checkbox's only subscription, so it must raise the change
			// notification itself.
			DialogChanged(this, null);
		}

		private void linkLabel1_Click(object sender, System.EventArgs e)
		{
			LoadSampleData();
		}  

		/// <summary>
		/// Puts the cursor in the event log combo when the control loads; any focus failure is
		/// ignored.
		/// </summary>
		private void EventLogControl_Load(object sender, System.EventArgs e)
		{
			try 
			{
				cbEventLog.Focus();
			}
			catch (Exception)
			{
			}
		}
		
		/// <summary>
		/// Keeps only the characters IsValidChar accepts, in order; for example, a tab inside
		/// pasted text is dropped.
		/// </summary>
		private string GetValidString (string Value)
		{
			string RetStr = "";
			
			for (int i = 0; i < Value.Length; i++)
			{
				if (IsValidChar(Value[i]))
					RetStr += Value[i];
			}	
			return RetStr;
		}

		private bool IsValidChar (int Value)
		{
			// Editing keys (Ctrl+C, Backspace, Ctrl+V, Ctrl+X, Ctrl+Z) are always allowed
			bool IsEditingChar = false ;

			// These codes fall in the Control category and would be rejected by the category test
			// below, so they are let through first.
			int[] EditingChar = { 3, 8, 22, 24, 26};
			foreach (int val in EditingChar)
			{
				if (Value == val)
				{
					IsEditingChar = true;
					break;
				}
			}
			
			if (IsEditingChar)
				return true;

			// Rejects characters in the OtherSymbol, OtherNotAssigned and Control categories, so
			// Enter and Tab as well as unassigned code points are refused.
			if ((-1 == "".IndexOf((char)Value)) &&
				System.Char.GetUnicodeCategory((char)Value) != System.Globalization.UnicodeCategory.OtherSymbol &&
				System.Char.GetUnicodeCategory((char)Value) != System.Globalization.UnicodeCategory.OtherNotAssigned &&
				System.Char.GetUnicodeCategory((char)Value) != System.Globalization.UnicodeCategory.Control)
				return true;
			
			return false;
		}

		/// <summary>
		/// Setting Handled stops a rejected keystroke from reaching the combo; an accepted one
		/// passes through unchanged.
		/// </summary>
		private void cbEventLog_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{ 
				//Test for valid character
				if (!IsValidChar(e.KeyChar))
				{
					MessageBeep(int.MaxValue);
					e.Handled = true;
				}
				else 
				{
					e.Handled = false;
				}
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, "Exception: " + ex.Message);
			}
		}

		/// <summary>
		/// Catches text that bypassed KeyPress, such as a paste. Assigning the filtered text raises
		/// TextChanged again, but that pass finds nothing to strip, so it ends. A disabled combo is
		/// not filtered, yet the change notification at the end is still raised.
		/// </summary>
		private void cbEventLog_TextChanged(object sender, System.EventArgs e)
		{
			try

			{
				if (!cbEventLog.Enabled)
					return;

				// For example, text holding a tab is rewritten without it, with a beep.
				string TempChar = GetValidString (cbEventLog.Text);

				if (cbEventLog.Text != TempChar)
				{
					MessageBeep(int.MaxValue);
					cbEventLog.Text = TempChar;
				}
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, "Exception: " + ex.Message);
			}
			
			DialogChanged(this, null);
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EventLogControl));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cbEventExists = new System.Windows.Forms.ComboBox();
			this.ckLastEventsEnabled = new System.Windows.Forms.CheckBox();
			this.edLastMinutes = new TextBoxV();
			this.label3 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.pictureInfo = new System.Windows.Forms.PictureBox();
			this.label10 = new System.Windows.Forms.Label();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.label11 = new System.Windows.Forms.Label();
			this.edStringToMatch = new TextBoxV();
			this.ckDescriptionMatchesString = new System.Windows.Forms.CheckBox();
			this.edUser = new TextBoxV();
			this.label8 = new System.Windows.Forms.Label();
			this.edEventCategory = new TextBoxV();
			this.label7 = new System.Windows.Forms.Label();
			this.edEventSource = new TextBoxV();
			this.label6 = new System.Windows.Forms.Label();
			this.edEventID = new TextBoxV();
			this.label12 = new System.Windows.Forms.Label();
			this.ckError = new System.Windows.Forms.CheckBox();
			this.ckFailureAudit = new System.Windows.Forms.CheckBox();
			this.ckWarning = new System.Windows.Forms.CheckBox();
			this.ckSuccessAudit = new System.Windows.Forms.CheckBox();
			this.ckInformation = new System.Windows.Forms.CheckBox();
			this.label13 = new System.Windows.Forms.Label();
			this.cbEventLog = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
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
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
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
			// cbEventExists
			// 
			this.cbEventExists.AccessibleDescription = resources.GetString("cbEventExists.AccessibleDescription");
			this.cbEventExists.AccessibleName = resources.GetString("cbEventExists.AccessibleName");
			this.cbEventExists.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbEventExists.Anchor")));
			this.cbEventExists.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbEventExists.BackgroundImage")));
			this.cbEventExists.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbEventExists.Dock")));
			this.cbEventExists.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbEventExists.Enabled = ((bool)(resources.GetObject("cbEventExists.Enabled")));
			this.cbEventExists.Font = ((System.Drawing.Font)(resources.GetObject("cbEventExists.Font")));
			this.cbEventExists.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbEventExists.ImeMode")));
			this.cbEventExists.IntegralHeight = ((bool)(resources.GetObject("cbEventExists.IntegralHeight")));
			this.cbEventExists.ItemHeight = ((int)(resources.GetObject("cbEventExists.ItemHeight")));
			this.cbEventExists.Items.AddRange(new object[] {
															   resources.GetString("cbEventExists.Items"),
															   resources.GetString("cbEventExists.Items1")});
			this.cbEventExists.Location = ((System.Drawing.Point)(resources.GetObject("cbEventExists.Location")));
			this.cbEventExists.MaxDropDownItems = ((int)(resources.GetObject("cbEventExists.MaxDropDownItems")));
			this.cbEventExists.MaxLength = ((int)(resources.GetObject("cbEventExists.MaxLength")));
			this.cbEventExists.Name = "cbEventExists";
			this.cbEventExists.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbEventExists.RightToLeft")));
			this.cbEventExists.Size = ((System.Drawing.Size)(resources.GetObject("cbEventExists.Size")));
			this.cbEventExists.TabIndex = ((int)(resources.GetObject("cbEventExists.TabIndex")));
			this.cbEventExists.Text = resources.GetString("cbEventExists.Text");
			this.cbEventExists.Visible = ((bool)(resources.GetObject("cbEventExists.Visible")));
			this.cbEventExists.SelectedIndexChanged += new System.EventHandler(this.DialogChanged);
			// 
			// ckLastEventsEnabled
			// 
			this.ckLastEventsEnabled.AccessibleDescription = resources.GetString("ckLastEventsEnabled.AccessibleDescription");
			this.ckLastEventsEnabled.AccessibleName = resources.GetString("ckLastEventsEnabled.AccessibleName");
			this.ckLastEventsEnabled.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ckLastEventsEnabled.Anchor")));
			this.ckLastEventsEnabled.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("ckLastEventsEnabled.Appearance")));
			this.ckLastEventsEnabled.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ckLastEventsEnabled.BackgroundImage")));
			this.ckLastEventsEnabled.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckLastEventsEnabled.CheckAlign")));
			this.ckLastEventsEnabled.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ckLastEventsEnabled.Dock")));
			this.ckLastEventsEnabled.Enabled = ((bool)(resources.GetObject("ckLastEventsEnabled.Enabled")));
			this.ckLastEventsEnabled.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("ckLastEventsEnabled.FlatStyle")));
			this.ckLastEventsEnabled.Font = ((System.Drawing.Font)(resources.GetObject("ckLastEventsEnabled.Font")));
			this.ckLastEventsEnabled.Image = ((System.Drawing.Image)(resources.GetObject("ckLastEventsEnabled.Image")));
			this.ckLastEventsEnabled.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckLastEventsEnabled.ImageAlign")));
			this.ckLastEventsEnabled.ImageIndex = ((int)(resources.GetObject("ckLastEventsEnabled.ImageIndex")));
			this.ckLastEventsEnabled.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ckLastEventsEnabled.ImeMode")));
			this.ckLastEventsEnabled.Location = ((System.Drawing.Point)(resources.GetObject("ckLastEventsEnabled.Location")));
			this.ckLastEventsEnabled.Name = "ckLastEventsEnabled";
			this.ckLastEventsEnabled.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ckLastEventsEnabled.RightToLeft")));
			this.ckLastEventsEnabled.Size = ((System.Drawing.Size)(resources.GetObject("ckLastEventsEnabled.Size")));
			this.ckLastEventsEnabled.TabIndex = ((int)(resources.GetObject("ckLastEventsEnabled.TabIndex")));
			this.ckLastEventsEnabled.Text = resources.GetString("ckLastEventsEnabled.Text");
			this.ckLastEventsEnabled.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckLastEventsEnabled.TextAlign")));
			this.ckLastEventsEnabled.Visible = ((bool)(resources.GetObject("ckLastEventsEnabled.Visible")));
			this.ckLastEventsEnabled.CheckStateChanged += new System.EventHandler(this.DialogChanged);
			this.ckLastEventsEnabled.CheckedChanged += new System.EventHandler(this.ckLastEventsEnabled_CheckedChanged);
			// 
			// edLastMinutes
			// 
			this.edLastMinutes.AccessibleDescription = resources.GetString("edLastMinutes.AccessibleDescription");
			this.edLastMinutes.AccessibleName = resources.GetString("edLastMinutes.AccessibleName");
			this.edLastMinutes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("edLastMinutes.Anchor")));
			this.edLastMinutes.AutoSize = ((bool)(resources.GetObject("edLastMinutes.AutoSize")));
			this.edLastMinutes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("edLastMinutes.BackgroundImage")));
			this.edLastMinutes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("edLastMinutes.Dock")));
			this.edLastMinutes.Enabled = ((bool)(resources.GetObject("edLastMinutes.Enabled")));
			this.edLastMinutes.Font = ((System.Drawing.Font)(resources.GetObject("edLastMinutes.Font")));
			this.edLastMinutes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("edLastMinutes.ImeMode")));
			this.edLastMinutes.InvalidChars = "";
			this.edLastMinutes.Location = ((System.Drawing.Point)(resources.GetObject("edLastMinutes.Location")));
			this.edLastMinutes.MaxLength = ((int)(resources.GetObject("edLastMinutes.MaxLength")));
			this.edLastMinutes.Multiline = ((bool)(resources.GetObject("edLastMinutes.Multiline")));
			this.edLastMinutes.Name = "edLastMinutes";
			this.edLastMinutes.PasswordChar = ((char)(resources.GetObject("edLastMinutes.PasswordChar")));
			this.edLastMinutes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("edLastMinutes.RightToLeft")));
			this.edLastMinutes.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("edLastMinutes.ScrollBars")));
			this.edLastMinutes.Size = ((System.Drawing.Size)(resources.GetObject("edLastMinutes.Size")));
			this.edLastMinutes.TabIndex = ((int)(resources.GetObject("edLastMinutes.TabIndex")));
			this.edLastMinutes.Text = resources.GetString("edLastMinutes.Text");
			this.edLastMinutes.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("edLastMinutes.TextAlign")));
			this.edLastMinutes.ValidationType = (System.Windows.Forms.ValidationType)(resources.GetObject("edLastMinutes.ValidationType"));
			this.edLastMinutes.Visible = ((bool)(resources.GetObject("edLastMinutes.Visible")));
			this.edLastMinutes.WordWrap = ((bool)(resources.GetObject("edLastMinutes.WordWrap")));
			this.edLastMinutes.TextChanged += new System.EventHandler(this.DialogChanged);
			// 
			// label3
			// 
			this.label3.AccessibleDescription = resources.GetString("label3.AccessibleDescription");
			this.label3.AccessibleName = resources.GetString("label3.AccessibleName");
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label3.Anchor")));
			this.label3.AutoSize = ((bool)(resources.GetObject("label3.AutoSize")));
			this.label3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label3.Dock")));
			this.label3.Enabled = ((bool)(resources.GetObject("label3.Enabled")));
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label3.Font = ((System.Drawing.Font)(resources.GetObject("label3.Font")));
			this.label3.Image = ((System.Drawing.Image)(resources.GetObject("label3.Image")));
			this.label3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.ImageAlign")));
			this.label3.ImageIndex = ((int)(resources.GetObject("label3.ImageIndex")));
			this.label3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label3.ImeMode")));
			this.label3.Location = ((System.Drawing.Point)(resources.GetObject("label3.Location")));
			this.label3.Name = "label3";
			this.label3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label3.RightToLeft")));
			this.label3.Size = ((System.Drawing.Size)(resources.GetObject("label3.Size")));
			this.label3.TabIndex = ((int)(resources.GetObject("label3.TabIndex")));
			this.label3.Text = resources.GetString("label3.Text");
			this.label3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.TextAlign")));
			this.label3.Visible = ((bool)(resources.GetObject("label3.Visible")));
			// 
			// label9
			// 
			this.label9.AccessibleDescription = resources.GetString("label9.AccessibleDescription");
			this.label9.AccessibleName = resources.GetString("label9.AccessibleName");
			this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label9.Anchor")));
			this.label9.AutoSize = ((bool)(resources.GetObject("label9.AutoSize")));
			this.label9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label9.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label9.Dock")));
			this.label9.Enabled = ((bool)(resources.GetObject("label9.Enabled")));
			this.label9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label9.Font = ((System.Drawing.Font)(resources.GetObject("label9.Font")));
			this.label9.Image = ((System.Drawing.Image)(resources.GetObject("label9.Image")));
			this.label9.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label9.ImageAlign")));
			this.label9.ImageIndex = ((int)(resources.GetObject("label9.ImageIndex")));
			this.label9.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label9.ImeMode")));
			this.label9.Location = ((System.Drawing.Point)(resources.GetObject("label9.Location")));
			this.label9.Name = "label9";
			this.label9.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label9.RightToLeft")));
			this.label9.Size = ((System.Drawing.Size)(resources.GetObject("label9.Size")));
			this.label9.TabIndex = ((int)(resources.GetObject("label9.TabIndex")));
			this.label9.Text = resources.GetString("label9.Text");
			this.label9.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label9.TextAlign")));
			this.label9.Visible = ((bool)(resources.GetObject("label9.Visible")));
			// 
			// pictureInfo
			// 
			this.pictureInfo.AccessibleDescription = resources.GetString("pictureInfo.AccessibleDescription");
			this.pictureInfo.AccessibleName = resources.GetString("pictureInfo.AccessibleName");
			this.pictureInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureInfo.Anchor")));
			this.pictureInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureInfo.BackgroundImage")));
			this.pictureInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureInfo.Dock")));
			this.pictureInfo.Enabled = ((bool)(resources.GetObject("pictureInfo.Enabled")));
			this.pictureInfo.Font = ((System.Drawing.Font)(resources.GetObject("pictureInfo.Font")));
			this.pictureInfo.Image = ((System.Drawing.Image)(resources.GetObject("pictureInfo.Image")));
			this.pictureInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureInfo.ImeMode")));
			this.pictureInfo.Location = ((System.Drawing.Point)(resources.GetObject("pictureInfo.Location")));
			this.pictureInfo.Name = "pictureInfo";
			this.pictureInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureInfo.RightToLeft")));
			this.pictureInfo.Size = ((System.Drawing.Size)(resources.GetObject("pictureInfo.Size")));
			this.pictureInfo.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureInfo.SizeMode")));
			this.pictureInfo.TabIndex = ((int)(resources.GetObject("pictureInfo.TabIndex")));
			this.pictureInfo.TabStop = false;
			this.pictureInfo.Text = resources.GetString("pictureInfo.Text");
			this.pictureInfo.Visible = ((bool)(resources.GetObject("pictureInfo.Visible")));
			// 
			// label10
			// 
			this.label10.AccessibleDescription = resources.GetString("label10.AccessibleDescription");
			this.label10.AccessibleName = resources.GetString("label10.AccessibleName");
			this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label10.Anchor")));
			this.label10.AutoSize = ((bool)(resources.GetObject("label10.AutoSize")));
			this.label10.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label10.Dock")));
			this.label10.Enabled = ((bool)(resources.GetObject("label10.Enabled")));
			this.label10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label10.Font = ((System.Drawing.Font)(resources.GetObject("label10.Font")));
			this.label10.Image = ((System.Drawing.Image)(resources.GetObject("label10.Image")));
			this.label10.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label10.ImageAlign")));
			this.label10.ImageIndex = ((int)(resources.GetObject("label10.ImageIndex")));
			this.label10.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label10.ImeMode")));
			this.label10.Location = ((System.Drawing.Point)(resources.GetObject("label10.Location")));
			this.label10.Name = "label10";
			this.label10.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label10.RightToLeft")));
			this.label10.Size = ((System.Drawing.Size)(resources.GetObject("label10.Size")));
			this.label10.TabIndex = ((int)(resources.GetObject("label10.TabIndex")));
			this.label10.Text = resources.GetString("label10.Text");
			this.label10.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label10.TextAlign")));
			this.label10.Visible = ((bool)(resources.GetObject("label10.Visible")));
			// 
			// linkLabel1
			// 
			this.linkLabel1.AccessibleDescription = resources.GetString("linkLabel1.AccessibleDescription");
			this.linkLabel1.AccessibleName = resources.GetString("linkLabel1.AccessibleName");
			this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkLabel1.Anchor")));
			this.linkLabel1.AutoSize = ((bool)(resources.GetObject("linkLabel1.AutoSize")));
			this.linkLabel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkLabel1.Dock")));
			this.linkLabel1.Enabled = ((bool)(resources.GetObject("linkLabel1.Enabled")));
			this.linkLabel1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.linkLabel1.Font = ((System.Drawing.Font)(resources.GetObject("linkLabel1.Font")));
			this.linkLabel1.Image = ((System.Drawing.Image)(resources.GetObject("linkLabel1.Image")));
			this.linkLabel1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkLabel1.ImageAlign")));
			this.linkLabel1.ImageIndex = ((int)(resources.GetObject("linkLabel1.ImageIndex")));
			this.linkLabel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkLabel1.ImeMode")));
			this.linkLabel1.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkLabel1.LinkArea")));
			this.linkLabel1.Location = ((System.Drawing.Point)(resources.GetObject("linkLabel1.Location")));
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkLabel1.RightToLeft")));
			this.linkLabel1.Size = ((System.Drawing.Size)(resources.GetObject("linkLabel1.Size")));
			this.linkLabel1.TabIndex = ((int)(resources.GetObject("linkLabel1.TabIndex")));
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = resources.GetString("linkLabel1.Text");
			this.linkLabel1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkLabel1.TextAlign")));
			this.linkLabel1.Visible = ((bool)(resources.GetObject("linkLabel1.Visible")));
			this.linkLabel1.Click += new System.EventHandler(this.linkLabel1_Click);
			// 
			// label11
			// 
			this.label11.AccessibleDescription = resources.GetString("label11.AccessibleDescription");
			this.label11.AccessibleName = resources.GetString("label11.AccessibleName");
			this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label11.Anchor")));
			this.label11.AutoSize = ((bool)(resources.GetObject("label11.AutoSize")));
			this.label11.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label11.Dock")));
			this.label11.Enabled = ((bool)(resources.GetObject("label11.Enabled")));
			this.label11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label11.Font = ((System.Drawing.Font)(resources.GetObject("label11.Font")));
			this.label11.Image = ((System.Drawing.Image)(resources.GetObject("label11.Image")));
			this.label11.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label11.ImageAlign")));
			this.label11.ImageIndex = ((int)(resources.GetObject("label11.ImageIndex")));
			this.label11.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label11.ImeMode")));
			this.label11.Location = ((System.Drawing.Point)(resources.GetObject("label11.Location")));
			this.label11.Name = "label11";
			this.label11.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label11.RightToLeft")));
			this.label11.Size = ((System.Drawing.Size)(resources.GetObject("label11.Size")));
			this.label11.TabIndex = ((int)(resources.GetObject("label11.TabIndex")));
			this.label11.Text = resources.GetString("label11.Text");
			this.label11.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label11.TextAlign")));
			this.label11.Visible = ((bool)(resources.GetObject("label11.Visible")));
			// 
			// edStringToMatch
			// 
			this.edStringToMatch.AccessibleDescription = resources.GetString("edStringToMatch.AccessibleDescription");
			this.edStringToMatch.AccessibleName = resources.GetString("edStringToMatch.AccessibleName");
			this.edStringToMatch.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("edStringToMatch.Anchor")));
			this.edStringToMatch.AutoSize = ((bool)(resources.GetObject("edStringToMatch.AutoSize")));
			this.edStringToMatch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("edStringToMatch.BackgroundImage")));
			this.edStringToMatch.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("edStringToMatch.Dock")));
			this.edStringToMatch.Enabled = ((bool)(resources.GetObject("edStringToMatch.Enabled")));
			this.edStringToMatch.Font = ((System.Drawing.Font)(resources.GetObject("edStringToMatch.Font")));
			this.edStringToMatch.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("edStringToMatch.ImeMode")));
			this.edStringToMatch.InvalidChars = "";
			this.edStringToMatch.Location = ((System.Drawing.Point)(resources.GetObject("edStringToMatch.Location")));
			this.edStringToMatch.MaxLength = ((int)(resources.GetObject("edStringToMatch.MaxLength")));
			this.edStringToMatch.Multiline = ((bool)(resources.GetObject("edStringToMatch.Multiline")));
			this.edStringToMatch.Name = "edStringToMatch";
			this.edStringToMatch.PasswordChar = ((char)(resources.GetObject("edStringToMatch.PasswordChar")));
			this.edStringToMatch.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("edStringToMatch.RightToLeft")));
			this.edStringToMatch.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("edStringToMatch.ScrollBars")));
			this.edStringToMatch.Size = ((System.Drawing.Size)(resources.GetObject("edStringToMatch.Size")));
			this.edStringToMatch.TabIndex = ((int)(resources.GetObject("edStringToMatch.TabIndex")));
			this.edStringToMatch.Text = resources.GetString("edStringToMatch.Text");
			this.edStringToMatch.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("edStringToMatch.TextAlign")));
			this.edStringToMatch.ValidationType = (System.Windows.Forms.ValidationType)(resources.GetObject("edStringToMatch.ValidationType"));
			this.edStringToMatch.Visible = ((bool)(resources.GetObject("edStringToMatch.Visible")));
			this.edStringToMatch.WordWrap = ((bool)(resources.GetObject("edStringToMatch.WordWrap")));
			this.edStringToMatch.TextChanged += new System.EventHandler(this.DialogChanged);
			// 
			// ckDescriptionMatchesString
			// 
			this.ckDescriptionMatchesString.AccessibleDescription = resources.GetString("ckDescriptionMatchesString.AccessibleDescription");
			this.ckDescriptionMatchesString.AccessibleName = resources.GetString("ckDescriptionMatchesString.AccessibleName");
			this.ckDescriptionMatchesString.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ckDescriptionMatchesString.Anchor")));
			this.ckDescriptionMatchesString.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("ckDescriptionMatchesString.Appearance")));
			this.ckDescriptionMatchesString.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ckDescriptionMatchesString.BackgroundImage")));
			this.ckDescriptionMatchesString.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckDescriptionMatchesString.CheckAlign")));
			this.ckDescriptionMatchesString.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ckDescriptionMatchesString.Dock")));
			this.ckDescriptionMatchesString.Enabled = ((bool)(resources.GetObject("ckDescriptionMatchesString.Enabled")));
			this.ckDescriptionMatchesString.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("ckDescriptionMatchesString.FlatStyle")));
			this.ckDescriptionMatchesString.Font = ((System.Drawing.Font)(resources.GetObject("ckDescriptionMatchesString.Font")));
			this.ckDescriptionMatchesString.Image = ((System.Drawing.Image)(resources.GetObject("ckDescriptionMatchesString.Image")));
			this.ckDescriptionMatchesString.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckDescriptionMatchesString.ImageAlign")));
			this.ckDescriptionMatchesString.ImageIndex = ((int)(resources.GetObject("ckDescriptionMatchesString.ImageIndex")));
			this.ckDescriptionMatchesString.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ckDescriptionMatchesString.ImeMode")));
			this.ckDescriptionMatchesString.Location = ((System.Drawing.Point)(resources.GetObject("ckDescriptionMatchesString.Location")));
			this.ckDescriptionMatchesString.Name = "ckDescriptionMatchesString";
			this.ckDescriptionMatchesString.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ckDescriptionMatchesString.RightToLeft")));
			this.ckDescriptionMatchesString.Size = ((System.Drawing.Size)(resources.GetObject("ckDescriptionMatchesString.Size")));
			this.ckDescriptionMatchesString.TabIndex = ((int)(resources.GetObject("ckDescriptionMatchesString.TabIndex")));
			this.ckDescriptionMatchesString.Text = resources.GetString("ckDescriptionMatchesString.Text");
			this.ckDescriptionMatchesString.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckDescriptionMatchesString.TextAlign")));
			this.ckDescriptionMatchesString.Visible = ((bool)(resources.GetObject("ckDescriptionMatchesString.Visible")));
			this.ckDescriptionMatchesString.Click += new System.EventHandler(this.ckDescriptionMatchesString_CheckedChanged);
			// 
			// edUser
			// 
			this.edUser.AccessibleDescription = resources.GetString("edUser.AccessibleDescription");
			this.edUser.AccessibleName = resources.GetString("edUser.AccessibleName");
			this.edUser.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("edUser.Anchor")));
			this.edUser.AutoSize = ((bool)(resources.GetObject("edUser.AutoSize")));
			this.edUser.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("edUser.BackgroundImage")));
			this.edUser.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("edUser.Dock")));
			this.edUser.Enabled = ((bool)(resources.GetObject("edUser.Enabled")));
			this.edUser.Font = ((System.Drawing.Font)(resources.GetObject("edUser.Font")));
			this.edUser.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("edUser.ImeMode")));
			this.edUser.InvalidChars = "/\"[]:|<>+=;,?@ ";
			this.edUser.Location = ((System.Drawing.Point)(resources.GetObject("edUser.Location")));
			this.edUser.MaxLength = ((int)(resources.GetObject("edUser.MaxLength")));
			this.edUser.Multiline = ((bool)(resources.GetObject("edUser.Multiline")));
			this.edUser.Name = "edUser";
			this.edUser.PasswordChar = ((char)(resources.GetObject("edUser.PasswordChar")));
			this.edUser.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("edUser.RightToLeft")));
			this.edUser.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("edUser.ScrollBars")));
			this.edUser.Size = ((System.Drawing.Size)(resources.GetObject("edUser.Size")));
			this.edUser.TabIndex = ((int)(resources.GetObject("edUser.TabIndex")));
			this.edUser.Text = resources.GetString("edUser.Text");
			this.edUser.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("edUser.TextAlign")));
			this.edUser.ValidationType = (System.Windows.Forms.ValidationType)(resources.GetObject("edUser.ValidationType"));
			this.edUser.Visible = ((bool)(resources.GetObject("edUser.Visible")));
			this.edUser.WordWrap = ((bool)(resources.GetObject("edUser.WordWrap")));
			this.edUser.TextChanged += new System.EventHandler(this.DialogChanged);
			// 
			// label8
			// 
			this.label8.AccessibleDescription = resources.GetString("label8.AccessibleDescription");
			this.label8.AccessibleName = resources.GetString("label8.AccessibleName");
			this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label8.Anchor")));
			this.label8.AutoSize = ((bool)(resources.GetObject("label8.AutoSize")));
			this.label8.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label8.Dock")));
			this.label8.Enabled = ((bool)(resources.GetObject("label8.Enabled")));
			this.label8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label8.Font = ((System.Drawing.Font)(resources.GetObject("label8.Font")));
			this.label8.Image = ((System.Drawing.Image)(resources.GetObject("label8.Image")));
			this.label8.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label8.ImageAlign")));
			this.label8.ImageIndex = ((int)(resources.GetObject("label8.ImageIndex")));
			this.label8.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label8.ImeMode")));
			this.label8.Location = ((System.Drawing.Point)(resources.GetObject("label8.Location")));
			this.label8.Name = "label8";
			this.label8.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label8.RightToLeft")));
			this.label8.Size = ((System.Drawing.Size)(resources.GetObject("label8.Size")));
			this.label8.TabIndex = ((int)(resources.GetObject("label8.TabIndex")));
			this.label8.Text = resources.GetString("label8.Text");
			this.label8.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label8.TextAlign")));
			this.label8.Visible = ((bool)(resources.GetObject("label8.Visible")));
			// 
			// edEventCategory
			// 
			this.edEventCategory.AccessibleDescription = resources.GetString("edEventCategory.AccessibleDescription");
			this.edEventCategory.AccessibleName = resources.GetString("edEventCategory.AccessibleName");
			this.edEventCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("edEventCategory.Anchor")));
			this.edEventCategory.AutoSize = ((bool)(resources.GetObject("edEventCategory.AutoSize")));
			this.edEventCategory.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("edEventCategory.BackgroundImage")));
			this.edEventCategory.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("edEventCategory.Dock")));
			this.edEventCategory.Enabled = ((bool)(resources.GetObject("edEventCategory.Enabled")));
			this.edEventCategory.Font = ((System.Drawing.Font)(resources.GetObject("edEventCategory.Font")));
			this.edEventCategory.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("edEventCategory.ImeMode")));
			this.edEventCategory.InvalidChars = "";
			this.edEventCategory.Location = ((System.Drawing.Point)(resources.GetObject("edEventCategory.Location")));
			this.edEventCategory.MaxLength = ((int)(resources.GetObject("edEventCategory.MaxLength")));
			this.edEventCategory.Multiline = ((bool)(resources.GetObject("edEventCategory.Multiline")));
			this.edEventCategory.Name = "edEventCategory";
			this.edEventCategory.PasswordChar = ((char)(resources.GetObject("edEventCategory.PasswordChar")));
			this.edEventCategory.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("edEventCategory.RightToLeft")));
			this.edEventCategory.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("edEventCategory.ScrollBars")));
			this.edEventCategory.Size = ((System.Drawing.Size)(resources.GetObject("edEventCategory.Size")));
			this.edEventCategory.TabIndex = ((int)(resources.GetObject("edEventCategory.TabIndex")));
			this.edEventCategory.Text = resources.GetString("edEventCategory.Text");
			this.edEventCategory.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("edEventCategory.TextAlign")));
			this.edEventCategory.ValidationType = (System.Windows.Forms.ValidationType)(resources.GetObject("edEventCategory.ValidationType"));
			this.edEventCategory.Visible = ((bool)(resources.GetObject("edEventCategory.Visible")));
			this.edEventCategory.WordWrap = ((bool)(resources.GetObject("edEventCategory.WordWrap")));
			this.edEventCategory.TextChanged += new System.EventHandler(this.DialogChanged);
			// 
			// label7
			// 
			this.label7.AccessibleDescription = resources.GetString("label7.AccessibleDescription");
			this.label7.AccessibleName = resources.GetString("label7.AccessibleName");
			this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label7.Anchor")));
			this.label7.AutoSize = ((bool)(resources.GetObject("label7.AutoSize")));
			this.label7.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label7.Dock")));
			this.label7.Enabled = ((bool)(resources.GetObject("label7.Enabled")));
			this.label7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label7.Font = ((System.Drawing.Font)(resources.GetObject("label7.Font")));
			this.label7.Image = ((System.Drawing.Image)(resources.GetObject("label7.Image")));
			this.label7.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label7.ImageAlign")));
			this.label7.ImageIndex = ((int)(resources.GetObject("label7.ImageIndex")));
			this.label7.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label7.ImeMode")));
			this.label7.Location = ((System.Drawing.Point)(resources.GetObject("label7.Location")));
			this.label7.Name = "label7";
			this.label7.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label7.RightToLeft")));
			this.label7.Size = ((System.Drawing.Size)(resources.GetObject("label7.Size")));
			this.label7.TabIndex = ((int)(resources.GetObject("label7.TabIndex")));
			this.label7.Text = resources.GetString("label7.Text");
			this.label7.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label7.TextAlign")));
			this.label7.Visible = ((bool)(resources.GetObject("label7.Visible")));
			// 
			// edEventSource
			// 
			this.edEventSource.AccessibleDescription = resources.GetString("edEventSource.AccessibleDescription");
			this.edEventSource.AccessibleName = resources.GetString("edEventSource.AccessibleName");
			this.edEventSource.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("edEventSource.Anchor")));
			this.edEventSource.AutoSize = ((bool)(resources.GetObject("edEventSource.AutoSize")));
			this.edEventSource.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("edEventSource.BackgroundImage")));
			this.edEventSource.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("edEventSource.Dock")));
			this.edEventSource.Enabled = ((bool)(resources.GetObject("edEventSource.Enabled")));
			this.edEventSource.Font = ((System.Drawing.Font)(resources.GetObject("edEventSource.Font")));
			this.edEventSource.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("edEventSource.ImeMode")));
			this.edEventSource.InvalidChars = "";
			this.edEventSource.Location = ((System.Drawing.Point)(resources.GetObject("edEventSource.Location")));
			this.edEventSource.MaxLength = ((int)(resources.GetObject("edEventSource.MaxLength")));
			this.edEventSource.Multiline = ((bool)(resources.GetObject("edEventSource.Multiline")));
			this.edEventSource.Name = "edEventSource";
			this.edEventSource.PasswordChar = ((char)(resources.GetObject("edEventSource.PasswordChar")));
			this.edEventSource.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("edEventSource.RightToLeft")));
			this.edEventSource.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("edEventSource.ScrollBars")));
			this.edEventSource.Size = ((System.Drawing.Size)(resources.GetObject("edEventSource.Size")));
			this.edEventSource.TabIndex = ((int)(resources.GetObject("edEventSource.TabIndex")));
			this.edEventSource.Text = resources.GetString("edEventSource.Text");
			this.edEventSource.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("edEventSource.TextAlign")));
			this.edEventSource.ValidationType = (System.Windows.Forms.ValidationType)(resources.GetObject("edEventSource.ValidationType"));
			this.edEventSource.Visible = ((bool)(resources.GetObject("edEventSource.Visible")));
			this.edEventSource.WordWrap = ((bool)(resources.GetObject("edEventSource.WordWrap")));
			this.edEventSource.TextChanged += new System.EventHandler(this.DialogChanged);
			// 
			// label6
			// 
			this.label6.AccessibleDescription = resources.GetString("label6.AccessibleDescription");
			this.label6.AccessibleName = resources.GetString("label6.AccessibleName");
			this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label6.Anchor")));
			this.label6.AutoSize = ((bool)(resources.GetObject("label6.AutoSize")));
			this.label6.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label6.Dock")));
			this.label6.Enabled = ((bool)(resources.GetObject("label6.Enabled")));
			this.label6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label6.Font = ((System.Drawing.Font)(resources.GetObject("label6.Font")));
			this.label6.Image = ((System.Drawing.Image)(resources.GetObject("label6.Image")));
			this.label6.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label6.ImageAlign")));
			this.label6.ImageIndex = ((int)(resources.GetObject("label6.ImageIndex")));
			this.label6.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label6.ImeMode")));
			this.label6.Location = ((System.Drawing.Point)(resources.GetObject("label6.Location")));
			this.label6.Name = "label6";
			this.label6.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label6.RightToLeft")));
			this.label6.Size = ((System.Drawing.Size)(resources.GetObject("label6.Size")));
			this.label6.TabIndex = ((int)(resources.GetObject("label6.TabIndex")));
			this.label6.Text = resources.GetString("label6.Text");
			this.label6.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label6.TextAlign")));
			this.label6.Visible = ((bool)(resources.GetObject("label6.Visible")));
			// 
			// edEventID
			// 
			this.edEventID.AccessibleDescription = resources.GetString("edEventID.AccessibleDescription");
			this.edEventID.AccessibleName = resources.GetString("edEventID.AccessibleName");
			this.edEventID.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("edEventID.Anchor")));
			this.edEventID.AutoSize = ((bool)(resources.GetObject("edEventID.AutoSize")));
			this.edEventID.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("edEventID.BackgroundImage")));
			this.edEventID.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("edEventID.Dock")));
			this.edEventID.Enabled = ((bool)(resources.GetObject("edEventID.Enabled")));
			this.edEventID.Font = ((System.Drawing.Font)(resources.GetObject("edEventID.Font")));
			this.edEventID.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("edEventID.ImeMode")));
			this.edEventID.InvalidChars = "";
			this.edEventID.Location = ((System.Drawing.Point)(resources.GetObject("edEventID.Location")));
			this.edEventID.MaxLength = ((int)(resources.GetObject("edEventID.MaxLength")));
			this.edEventID.Multiline = ((bool)(resources.GetObject("edEventID.Multiline")));
			this.edEventID.Name = "edEventID";
			this.edEventID.PasswordChar = ((char)(resources.GetObject("edEventID.PasswordChar")));
			this.edEventID.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("edEventID.RightToLeft")));
			this.edEventID.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("edEventID.ScrollBars")));
			this.edEventID.Size = ((System.Drawing.Size)(resources.GetObject("edEventID.Size")));
			this.edEventID.TabIndex = ((int)(resources.GetObject("edEventID.TabIndex")));
			this.edEventID.Text = resources.GetString("edEventID.Text");
			this.edEventID.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("edEventID.TextAlign")));
			this.edEventID.ValidationType = (System.Windows.Forms.ValidationType)(resources.GetObject("edEventID.ValidationType"));
			this.edEventID.Visible = ((bool)(resources.GetObject("edEventID.Visible")));
			this.edEventID.WordWrap = ((bool)(resources.GetObject("edEventID.WordWrap")));
			this.edEventID.TextChanged += new System.EventHandler(this.DialogChanged);
			// 
			// label12
			// 
			this.label12.AccessibleDescription = resources.GetString("label12.AccessibleDescription");
			this.label12.AccessibleName = resources.GetString("label12.AccessibleName");
			this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label12.Anchor")));
			this.label12.AutoSize = ((bool)(resources.GetObject("label12.AutoSize")));
			this.label12.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label12.Dock")));
			this.label12.Enabled = ((bool)(resources.GetObject("label12.Enabled")));
			this.label12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label12.Font = ((System.Drawing.Font)(resources.GetObject("label12.Font")));
			this.label12.Image = ((System.Drawing.Image)(resources.GetObject("label12.Image")));
			this.label12.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label12.ImageAlign")));
			this.label12.ImageIndex = ((int)(resources.GetObject("label12.ImageIndex")));
			this.label12.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label12.ImeMode")));
			this.label12.Location = ((System.Drawing.Point)(resources.GetObject("label12.Location")));
			this.label12.Name = "label12";
			this.label12.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label12.RightToLeft")));
			this.label12.Size = ((System.Drawing.Size)(resources.GetObject("label12.Size")));
			this.label12.TabIndex = ((int)(resources.GetObject("label12.TabIndex")));
			this.label12.Text = resources.GetString("label12.Text");
			this.label12.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label12.TextAlign")));
			this.label12.Visible = ((bool)(resources.GetObject("label12.Visible")));
			// 
			// ckError
			// 
			this.ckError.AccessibleDescription = resources.GetString("ckError.AccessibleDescription");
			this.ckError.AccessibleName = resources.GetString("ckError.AccessibleName");
			this.ckError.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ckError.Anchor")));
			this.ckError.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("ckError.Appearance")));
			this.ckError.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ckError.BackgroundImage")));
			this.ckError.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckError.CheckAlign")));
			this.ckError.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ckError.Dock")));
			this.ckError.Enabled = ((bool)(resources.GetObject("ckError.Enabled")));
			this.ckError.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("ckError.FlatStyle")));
			this.ckError.Font = ((System.Drawing.Font)(resources.GetObject("ckError.Font")));
			this.ckError.Image = ((System.Drawing.Image)(resources.GetObject("ckError.Image")));
			this.ckError.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckError.ImageAlign")));
			this.ckError.ImageIndex = ((int)(resources.GetObject("ckError.ImageIndex")));
			this.ckError.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ckError.ImeMode")));
			this.ckError.Location = ((System.Drawing.Point)(resources.GetObject("ckError.Location")));
			this.ckError.Name = "ckError";
			this.ckError.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ckError.RightToLeft")));
			this.ckError.Size = ((System.Drawing.Size)(resources.GetObject("ckError.Size")));
			this.ckError.TabIndex = ((int)(resources.GetObject("ckError.TabIndex")));
			this.ckError.Text = resources.GetString("ckError.Text");
			this.ckError.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckError.TextAlign")));
			this.ckError.Visible = ((bool)(resources.GetObject("ckError.Visible")));
			this.ckError.Click += new System.EventHandler(this.DialogChanged);
			// 
			// ckFailureAudit
			// 
			this.ckFailureAudit.AccessibleDescription = resources.GetString("ckFailureAudit.AccessibleDescription");
			this.ckFailureAudit.AccessibleName = resources.GetString("ckFailureAudit.AccessibleName");
			this.ckFailureAudit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ckFailureAudit.Anchor")));
			this.ckFailureAudit.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("ckFailureAudit.Appearance")));
			this.ckFailureAudit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ckFailureAudit.BackgroundImage")));
			this.ckFailureAudit.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckFailureAudit.CheckAlign")));
			this.ckFailureAudit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ckFailureAudit.Dock")));
			this.ckFailureAudit.Enabled = ((bool)(resources.GetObject("ckFailureAudit.Enabled")));
			this.ckFailureAudit.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("ckFailureAudit.FlatStyle")));
			this.ckFailureAudit.Font = ((System.Drawing.Font)(resources.GetObject("ckFailureAudit.Font")));
			this.ckFailureAudit.Image = ((System.Drawing.Image)(resources.GetObject("ckFailureAudit.Image")));
			this.ckFailureAudit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckFailureAudit.ImageAlign")));
			this.ckFailureAudit.ImageIndex = ((int)(resources.GetObject("ckFailureAudit.ImageIndex")));
			this.ckFailureAudit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ckFailureAudit.ImeMode")));
			this.ckFailureAudit.Location = ((System.Drawing.Point)(resources.GetObject("ckFailureAudit.Location")));
			this.ckFailureAudit.Name = "ckFailureAudit";
			this.ckFailureAudit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ckFailureAudit.RightToLeft")));
			this.ckFailureAudit.Size = ((System.Drawing.Size)(resources.GetObject("ckFailureAudit.Size")));
			this.ckFailureAudit.TabIndex = ((int)(resources.GetObject("ckFailureAudit.TabIndex")));
			this.ckFailureAudit.Text = resources.GetString("ckFailureAudit.Text");
			this.ckFailureAudit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckFailureAudit.TextAlign")));
			this.ckFailureAudit.Visible = ((bool)(resources.GetObject("ckFailureAudit.Visible")));
			this.ckFailureAudit.Click += new System.EventHandler(this.DialogChanged);
			// 
			// ckWarning
			// 
			this.ckWarning.AccessibleDescription = resources.GetString("ckWarning.AccessibleDescription");
			this.ckWarning.AccessibleName = resources.GetString("ckWarning.AccessibleName");
			this.ckWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ckWarning.Anchor")));
			this.ckWarning.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("ckWarning.Appearance")));
			this.ckWarning.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ckWarning.BackgroundImage")));
			this.ckWarning.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckWarning.CheckAlign")));
			this.ckWarning.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ckWarning.Dock")));
			this.ckWarning.Enabled = ((bool)(resources.GetObject("ckWarning.Enabled")));
			this.ckWarning.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("ckWarning.FlatStyle")));
			this.ckWarning.Font = ((System.Drawing.Font)(resources.GetObject("ckWarning.Font")));
			this.ckWarning.Image = ((System.Drawing.Image)(resources.GetObject("ckWarning.Image")));
			this.ckWarning.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckWarning.ImageAlign")));
			this.ckWarning.ImageIndex = ((int)(resources.GetObject("ckWarning.ImageIndex")));
			this.ckWarning.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ckWarning.ImeMode")));
			this.ckWarning.Location = ((System.Drawing.Point)(resources.GetObject("ckWarning.Location")));
			this.ckWarning.Name = "ckWarning";
			this.ckWarning.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ckWarning.RightToLeft")));
			this.ckWarning.Size = ((System.Drawing.Size)(resources.GetObject("ckWarning.Size")));
			this.ckWarning.TabIndex = ((int)(resources.GetObject("ckWarning.TabIndex")));
			this.ckWarning.Text = resources.GetString("ckWarning.Text");
			this.ckWarning.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckWarning.TextAlign")));
			this.ckWarning.Visible = ((bool)(resources.GetObject("ckWarning.Visible")));
			this.ckWarning.Click += new System.EventHandler(this.DialogChanged);
			// 
			// ckSuccessAudit
			// 
			this.ckSuccessAudit.AccessibleDescription = resources.GetString("ckSuccessAudit.AccessibleDescription");
			this.ckSuccessAudit.AccessibleName = resources.GetString("ckSuccessAudit.AccessibleName");
			this.ckSuccessAudit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ckSuccessAudit.Anchor")));
			this.ckSuccessAudit.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("ckSuccessAudit.Appearance")));
			this.ckSuccessAudit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ckSuccessAudit.BackgroundImage")));
			this.ckSuccessAudit.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckSuccessAudit.CheckAlign")));
			this.ckSuccessAudit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ckSuccessAudit.Dock")));
			this.ckSuccessAudit.Enabled = ((bool)(resources.GetObject("ckSuccessAudit.Enabled")));
			this.ckSuccessAudit.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("ckSuccessAudit.FlatStyle")));
			this.ckSuccessAudit.Font = ((System.Drawing.Font)(resources.GetObject("ckSuccessAudit.Font")));
			this.ckSuccessAudit.Image = ((System.Drawing.Image)(resources.GetObject("ckSuccessAudit.Image")));
			this.ckSuccessAudit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckSuccessAudit.ImageAlign")));
			this.ckSuccessAudit.ImageIndex = ((int)(resources.GetObject("ckSuccessAudit.ImageIndex")));
			this.ckSuccessAudit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ckSuccessAudit.ImeMode")));
			this.ckSuccessAudit.Location = ((System.Drawing.Point)(resources.GetObject("ckSuccessAudit.Location")));
			this.ckSuccessAudit.Name = "ckSuccessAudit";
			this.ckSuccessAudit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ckSuccessAudit.RightToLeft")));
			this.ckSuccessAudit.Size = ((System.Drawing.Size)(resources.GetObject("ckSuccessAudit.Size")));
			this.ckSuccessAudit.TabIndex = ((int)(resources.GetObject("ckSuccessAudit.TabIndex")));
			this.ckSuccessAudit.Text = resources.GetString("ckSuccessAudit.Text");
			this.ckSuccessAudit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckSuccessAudit.TextAlign")));
			this.ckSuccessAudit.Visible = ((bool)(resources.GetObject("ckSuccessAudit.Visible")));
			this.ckSuccessAudit.Click += new System.EventHandler(this.DialogChanged);
			// 
			// ckInformation
			// 
			this.ckInformation.AccessibleDescription = resources.GetString("ckInformation.AccessibleDescription");
			this.ckInformation.AccessibleName = resources.GetString("ckInformation.AccessibleName");
			this.ckInformation.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ckInformation.Anchor")));
			this.ckInformation.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("ckInformation.Appearance")));
			this.ckInformation.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ckInformation.BackgroundImage")));
			this.ckInformation.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckInformation.CheckAlign")));
			this.ckInformation.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ckInformation.Dock")));
			this.ckInformation.Enabled = ((bool)(resources.GetObject("ckInformation.Enabled")));
			this.ckInformation.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("ckInformation.FlatStyle")));
			this.ckInformation.Font = ((System.Drawing.Font)(resources.GetObject("ckInformation.Font")));
			this.ckInformation.Image = ((System.Drawing.Image)(resources.GetObject("ckInformation.Image")));
			this.ckInformation.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckInformation.ImageAlign")));
			this.ckInformation.ImageIndex = ((int)(resources.GetObject("ckInformation.ImageIndex")));
			this.ckInformation.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ckInformation.ImeMode")));
			this.ckInformation.Location = ((System.Drawing.Point)(resources.GetObject("ckInformation.Location")));
			this.ckInformation.Name = "ckInformation";
			this.ckInformation.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ckInformation.RightToLeft")));
			this.ckInformation.Size = ((System.Drawing.Size)(resources.GetObject("ckInformation.Size")));
			this.ckInformation.TabIndex = ((int)(resources.GetObject("ckInformation.TabIndex")));
			this.ckInformation.Text = resources.GetString("ckInformation.Text");
			this.ckInformation.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckInformation.TextAlign")));
			this.ckInformation.Visible = ((bool)(resources.GetObject("ckInformation.Visible")));
			this.ckInformation.Click += new System.EventHandler(this.DialogChanged);
			// 
			// label13
			// 
			this.label13.AccessibleDescription = resources.GetString("label13.AccessibleDescription");
			this.label13.AccessibleName = resources.GetString("label13.AccessibleName");
			this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label13.Anchor")));
			this.label13.AutoSize = ((bool)(resources.GetObject("label13.AutoSize")));
			this.label13.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label13.Dock")));
			this.label13.Enabled = ((bool)(resources.GetObject("label13.Enabled")));
			this.label13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label13.Font = ((System.Drawing.Font)(resources.GetObject("label13.Font")));
			this.label13.Image = ((System.Drawing.Image)(resources.GetObject("label13.Image")));
			this.label13.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label13.ImageAlign")));
			this.label13.ImageIndex = ((int)(resources.GetObject("label13.ImageIndex")));
			this.label13.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label13.ImeMode")));
			this.label13.Location = ((System.Drawing.Point)(resources.GetObject("label13.Location")));
			this.label13.Name = "label13";
			this.label13.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label13.RightToLeft")));
			this.label13.Size = ((System.Drawing.Size)(resources.GetObject("label13.Size")));
			this.label13.TabIndex = ((int)(resources.GetObject("label13.TabIndex")));
			this.label13.Text = resources.GetString("label13.Text");
			this.label13.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label13.TextAlign")));
			this.label13.Visible = ((bool)(resources.GetObject("label13.Visible")));
			// 
			// cbEventLog
			// 
			this.cbEventLog.AccessibleDescription = resources.GetString("cbEventLog.AccessibleDescription");
			this.cbEventLog.AccessibleName = resources.GetString("cbEventLog.AccessibleName");
			this.cbEventLog.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbEventLog.Anchor")));
			this.cbEventLog.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbEventLog.BackgroundImage")));
			this.cbEventLog.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbEventLog.Dock")));
			this.cbEventLog.Enabled = ((bool)(resources.GetObject("cbEventLog.Enabled")));
			this.cbEventLog.Font = ((System.Drawing.Font)(resources.GetObject("cbEventLog.Font")));
			this.cbEventLog.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbEventLog.ImeMode")));
			this.cbEventLog.IntegralHeight = ((bool)(resources.GetObject("cbEventLog.IntegralHeight")));
			this.cbEventLog.ItemHeight = ((int)(resources.GetObject("cbEventLog.ItemHeight")));
			this.cbEventLog.Items.AddRange(new object[] {
															resources.GetString("cbEventLog.Items"),
															resources.GetString("cbEventLog.Items1"),
															resources.GetString("cbEventLog.Items2")});
			this.cbEventLog.Location = ((System.Drawing.Point)(resources.GetObject("cbEventLog.Location")));
			this.cbEventLog.MaxDropDownItems = ((int)(resources.GetObject("cbEventLog.MaxDropDownItems")));
			this.cbEventLog.MaxLength = ((int)(resources.GetObject("cbEventLog.MaxLength")));
			this.cbEventLog.Name = "cbEventLog";
			this.cbEventLog.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbEventLog.RightToLeft")));
			this.cbEventLog.Size = ((System.Drawing.Size)(resources.GetObject("cbEventLog.Size")));
			this.cbEventLog.TabIndex = ((int)(resources.GetObject("cbEventLog.TabIndex")));
			this.cbEventLog.Text = resources.GetString("cbEventLog.Text");
			this.cbEventLog.Visible = ((bool)(resources.GetObject("cbEventLog.Visible")));
			this.cbEventLog.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbEventLog_KeyPress);
			this.cbEventLog.TextChanged += new System.EventHandler(this.cbEventLog_TextChanged);
			this.cbEventLog.SelectedIndexChanged += new System.EventHandler(this.DialogChanged);
			// 
			// label4
			// 
			this.label4.AccessibleDescription = resources.GetString("label4.AccessibleDescription");
			this.label4.AccessibleName = resources.GetString("label4.AccessibleName");
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label4.Anchor")));
			this.label4.AutoSize = ((bool)(resources.GetObject("label4.AutoSize")));
			this.label4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label4.Dock")));
			this.label4.Enabled = ((bool)(resources.GetObject("label4.Enabled")));
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label4.Font = ((System.Drawing.Font)(resources.GetObject("label4.Font")));
			this.label4.Image = ((System.Drawing.Image)(resources.GetObject("label4.Image")));
			this.label4.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.ImageAlign")));
			this.label4.ImageIndex = ((int)(resources.GetObject("label4.ImageIndex")));
			this.label4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label4.ImeMode")));
			this.label4.Location = ((System.Drawing.Point)(resources.GetObject("label4.Location")));
			this.label4.Name = "label4";
			this.label4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label4.RightToLeft")));
			this.label4.Size = ((System.Drawing.Size)(resources.GetObject("label4.Size")));
			this.label4.TabIndex = ((int)(resources.GetObject("label4.TabIndex")));
			this.label4.Text = resources.GetString("label4.Text");
			this.label4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.TextAlign")));
			this.label4.Visible = ((bool)(resources.GetObject("label4.Visible")));
			// 
			// EventLogControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.label4);
			this.Controls.Add(this.cbEventLog);
			this.Controls.Add(this.edStringToMatch);
			this.Controls.Add(this.ckDescriptionMatchesString);
			this.Controls.Add(this.edUser);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.edEventCategory);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.edEventSource);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.edEventID);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.ckError);
			this.Controls.Add(this.ckFailureAudit);
			this.Controls.Add(this.ckWarning);
			this.Controls.Add(this.ckSuccessAudit);
			this.Controls.Add(this.ckInformation);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.linkLabel1);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.pictureInfo);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.edLastMinutes);
			this.Controls.Add(this.ckLastEventsEnabled);
			this.Controls.Add(this.cbEventExists);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "EventLogControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.EventLogControl_Load);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
