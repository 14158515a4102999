/*
 * Implements the event handlers and checks of a folder properties form that edits a group of
 * monitoring checks, either one new folder, one existing folder or several folders at once. Each
 * change on any tab enables the Apply button. OK and Apply run all validators in a fixed order and
 * then raise SaveNewFolder or SaveFolderProperties, so the owner can read the edited values back
 * from the form. The notification, program action and restart settings are edited in child
 * dialogs: each is loaded from a settings object held by the form and copied back only when that
 * dialog returns OK. Dependencies and maintenance times are kept as delimited strings or lists
 * that stay in step with their list views.
 */
using System;
using System.Text;
using Microsoft.Win32;
using System.Windows.Forms;
using GarreNo;
using nsmmon;
using nsmcrmi;

namespace monitoringRules
{
	public partial class FolderProperties : System.Windows.Forms.Form
	{
        #region Form event handlers
        /// <summary>
        /// Handles both the OK and the Apply button, told apart by sender; closing happens only for
        /// OK, and Apply is greyed out again once the data has been handed on.
        /// </summary>
        private void okButton_Click(object sender, System.EventArgs e)
        {
            // A disabled Apply button means nothing was edited, so OK closes at once without
            // validating or raising any save event.
            if (applyButton.Enabled == false &&
                sender == okButton)
            {
                Close();
                return;
            }

            // When any check fails, the form stays open and Apply stays enabled so the user can
            // correct the value and try again.
            if (ValidateData() == false)
                return;

            switch (_Type)
            {
                case EditState.New:
                {
                    if (SaveNewFolder != null)
                        SaveNewFolder(this);

                    // After a new folder is saved through Apply, later Apply or OK clicks raise
                    // SaveFolderProperties instead of SaveNewFolder, so the same folder is not
                    // created a second time.
                    if (sender == applyButton)
                        _Type = EditState.Edit;

                    break;
                }
                case EditState.Edit:
                case EditState.EditMultiple:
                {
                    if (SaveFolderProperties != null)
                        SaveFolderProperties(this);

                    break;
                }
            }

            if (sender == okButton)
                Close();

            if (sender == applyButton)
                applyButton.Enabled = false;
        }

		/// <summary>
		/// Sets up the form before it is first shown: it hooks calendar changes, fills the
		/// dependency list, sets the enabled state of every tab and then reads optional module
		/// settings.
		/// </summary>
		private void FolderProperties_Load(object sender, System.EventArgs e)
		{
            GFILog.LogEntry(GFILogType.Debug, ">>");
            _Calendar.otCalendar.OnChanged += new EventHandler(otCalendar_OnChanged);
            // The default limit of 10 stays in force whenever the settings read below throws.
            _MaxDependencies = 10;
			// The tag is set to 1 when the folder name equals the host name, ignoring case, and to
			// 0 otherwise.
			edFolderName.Tag = (edFolderName.Text.ToUpper() == edHost.Text.ToUpper()) ? 1 : 0;
			edFolderName.Focus();
			edFolderName.SelectAll();

			UpdateDependenciesList();

			UpdateGeneralPageState();
			UpdateCredentialsPageState();
			UpdateActionsPageState();
			UpdateDependenciesPageState();
			UpdateMaintenancePageState();
            Validate();
            // This runs after the page state updates, so Apply starts disabled when editing and
            // enabled for a new folder, whatever change events fired before it.
            applyButton.Enabled = (_Type == EditState.New);

            // A missing or non-numeric "MaxDependeciesChecks" value keeps the limit of 10, and the
            // HideMaintenance flag is still read.
            try
            {
                nsmcrmi.Settings settings = new nsmcrmi.Settings();
                settings.SetModule("monChecks");
                int maxDependencies;
                if (Int32.TryParse(settings.GetString("MaxDependeciesChecks"), out maxDependencies))
                    _MaxDependencies = maxDependencies;
                if (settings.GetString("HideMaintenance") == "1")
                {
                    lblSepartorMaintenanceBottom.Visible = false;
                    lblScheduledMaintenance.Visible = false;
                    lstMaintOps.Visible = false;
                    btnAddMaintenanceOp.Visible = false;
                    btnRemoveMaintenanceOp.Visible = false;
                }
            }
            catch
            {
            }

            GFILog.LogEntry(GFILogType.Debug, "<<");
		}

		/// <summary>
		/// Runs each time the form is shown or hidden. Only when it becomes visible does it place
		/// the calendar control on the maintenance tab and return to the General tab.
		/// </summary>
		private void FolderProperties_VisibleChanged(object sender, System.EventArgs e)
		{
			ListSorter.SetHeaderImageList(lstChecks, imageListArrows);
			edFolderName.Focus();
			if(Visible == true)
			{
				// The calendar is positioned in code at fixed pixel bounds inside the maintenance
				// tab, not through the designer.
				_Calendar.Left = 59;
				_Calendar.Top = 77;
				_Calendar.Width = 376;
				_Calendar.Height = 137;
				tabMaintenance.Controls.Add(_Calendar);
                tabProperties.SelectedTab = tabGeneral;

            }
		}
        #endregion

        #region Members to check the ui data
        /// <summary>
        /// Runs the checks in tab order and stops at the first failure, so the user sees only one
        /// warning at a time and focus goes to the field that failed.
        /// </summary>
        private bool ValidateData()
		{
			if(ValidateFolderName() == false)
				return false;
			if(ValidateHost() == false)
				return false;
			if(ValidateFrequecy() == false)
				return false;
			if(ValidateErrorThreshold() == false)
				return false;
			if(ValidateUserName() == false)
				return false;
            if (ValidateSSHUserName() == false)
                return false;
            if (ValidateSSHCertificateFile() == false)
                return false;

			return true;
		}
        #endregion

		#region Minitoring frequeinsy and failures

		/// <summary>
		/// Any edit to the frequency text enables Apply, even while the form is hidden, because
		/// this handler has no Visible guard.
		/// </summary>
		private void edMinutes_TextChanged(object sender, System.EventArgs e)
		{
			applyButton.Enabled = true;
		}
		#endregion

		#region Alternative Credentials
		/// <summary>
		/// Switching between own and alternative credentials refreshes the credentials page. When
		/// the user name box becomes enabled, it is marked as edited.
		/// </summary>
		private void rbAlternativeCred_CheckedChanged(object sender, System.EventArgs e)
		{
            // Ignores changes made while the form is not yet visible, such as radio states set
            // before it is shown, so loading values does not count as an edit.
            if (Visible == false) return;

			UpdateCredentialsPageState();
			if(edUserName.Enabled == true)
			{
				edUserName.Tag = 1;
			}
			applyButton.Enabled = true;
		}
        #endregion

        #region Notifications on fails / successes
        /// <summary>
        /// Opens the notification dialog on a copy of _NotificationData and writes the result back
        /// only on OK.
        /// </summary>
        private void btnNotificationsSettings_Click(object sender, System.EventArgs e)
        {
            NotificationSettings dlg = new NotificationSettings();
            // IsLoading is true only while the dialog's controls are filled from saved data, and
            // it is cleared before the dialog is shown.
            dlg.IsLoading = true;
            ConfigureNotificationsDialog(dlg);
            dlg.IsLoading = false;
            dlg.Strings = _Strings;
            dlg.EditMultiple = (_Type == EditState.EditMultiple);
            if(dlg.ShowDialog(this) == DialogResult.OK)
            {
                // An indeterminate inherit box, as in a multiple edit with mixed values, becomes
                // unchecked after OK, so the explicit settings just chosen are the ones kept.
                if (chkInheritActionNotifications.CheckState == CheckState.Indeterminate)
                    chkInheritActionNotifications.CheckState = CheckState.Unchecked;

                SaveNotificationsDialog(dlg);
                applyButton.Enabled = true;
            }
        }
        /// <summary>
        /// Copies _NotificationData into the dialog. The three list rows of each section are, by
        /// index, e-mail (0), network message (1) and SMS (2).
        /// </summary>
        private void ConfigureNotificationsDialog(NotificationSettings dlgSettings)
        {
            dlgSettings.chkCheckFails.CheckState = _NotificationData.NotifyWhenCheckFails;

            // A channel shows as ticked only when it is enabled and also has a non-empty group, so
            // an enabled channel with no group opens unticked.
            dlgSettings.lvCheckFails.Items[0].Checked = (_NotificationData.WhenFailSendEmail == CheckState.Checked) &&
                (_NotificationData.FailEmailGroup.Length > 0);

            dlgSettings.lvCheckFails.Items[1].Checked = (_NotificationData.WhenFailSendNetMsg == CheckState.Checked) &&
                (_NotificationData.FailNetMsgGroup.Length > 0);

            dlgSettings.lvCheckFails.Items[2].Checked = (_NotificationData.WhenFailSendSMS == CheckState.Checked) &&
                (_NotificationData.FailSMSGroup.Length > 0);

            // Each row's Tag carries its group name into the dialog, and SaveNotificationsDialog
            // reads it back from there.
            dlgSettings.lvCheckFails.Items[0].Tag = _NotificationData.FailEmailGroup;
            dlgSettings.lvCheckFails.Items[1].Tag = _NotificationData.FailNetMsgGroup;
            dlgSettings.lvCheckFails.Items[2].Tag = _NotificationData.FailSMSGroup;


            // FrequencyMode Unchecked means notify only once and Checked means repeat. An
            // Indeterminate value leaves both radio buttons unchecked.
            dlgSettings.rbOnlyOnce.Checked = (_NotificationData.FrequencyMode == CheckState.Unchecked);
            dlgSettings.rbEvery.Checked = (_NotificationData.FrequencyMode == CheckState.Checked);
            dlgSettings.edEveryMinutes.Text = _NotificationData.NotifyFrequency.ToString();
            
            dlgSettings.chkCheckSucceeds.CheckState = _NotificationData.NotifyWhenCheckSucc;

            dlgSettings.lvChecksSucceed.Items[0].Checked = (_NotificationData.WhenSuccSendEmail == CheckState.Checked) &&
                (_NotificationData.SuccEmailGroup.Length > 0);

            dlgSettings.lvChecksSucceed.Items[1].Checked = (_NotificationData.WhenSuccSendNetMsg == CheckState.Checked) &&
                (_NotificationData.SuccNetMsgGroup.Length > 0);

            dlgSettings.lvChecksSucceed.Items[2].Checked = (_NotificationData.WhenSuccSendSMS == CheckState.Checked) &&
                (_NotificationData.SuccSMSGroup.Length > 0);

            dlgSettings.lvChecksSucceed.Items[0].Tag = _NotificationData.SuccEmailGroup;
            dlgSettings.lvChecksSucceed.Items[1].Tag = _NotificationData.SuccNetMsgGroup;
            dlgSettings.lvChecksSucceed.Items[2].Tag = _NotificationData.SuccSMSGroup;

            dlgSettings.chkRunFileFail.CheckState = _NotificationData.AdvFailEnabled;
            dlgSettings.edRunFileFail.Text = _NotificationData.AdvFailPath;
            dlgSettings.edFailParams.Text = _NotificationData.AdvFailParams;

            dlgSettings.chkRunFileSucc.CheckState = _NotificationData.AdvSuccEnabled;
            dlgSettings.edRunFileSucc.Text = _NotificationData.AdvSuccPath;
            dlgSettings.edSuccParams.Text = _NotificationData.AdvSuccParams;
        }
        /// <summary>
        /// Copies the dialog state back into _NotificationData. It is the reverse of
        /// ConfigureNotificationsDialog and uses the same row indexes.
        /// </summary>
        private void SaveNotificationsDialog(NotificationSettings dlgSettings)
        {
            _NotificationData.NotifyWhenCheckFails = dlgSettings.chkCheckFails.CheckState;

            _NotificationData.WhenFailSendEmail = dlgSettings.lvCheckFails.Items[0].Checked ? CheckState.Checked : CheckState.Unchecked;
            _NotificationData.WhenFailSendNetMsg = dlgSettings.lvCheckFails.Items[1].Checked ? CheckState.Checked : CheckState.Unchecked;
            _NotificationData.WhenFailSendSMS = dlgSettings.lvCheckFails.Items[2].Checked ? CheckState.Checked : CheckState.Unchecked;

            // The 'as string' cast gives null when a row's Tag does not hold a string.
            _NotificationData.FailEmailGroup = dlgSettings.lvCheckFails.Items[0].Tag as string;
            _NotificationData.FailNetMsgGroup = dlgSettings.lvCheckFails.Items[1].Tag as string;
            _NotificationData.FailSMSGroup = dlgSettings.lvCheckFails.Items[2].Tag as string;


            _NotificationData.FrequencyMode = dlgSettings.rbEvery.Checked ? CheckState.Checked : (dlgSettings.rbOnlyOnce.Checked ? CheckState.Unchecked : CheckState.Indeterminate);
            // The repeat interval is stored as trimmed text and is not parsed here.
            _NotificationData.NotifyFrequency = dlgSettings.edEveryMinutes.Text.Trim();

            _NotificationData.NotifyWhenCheckSucc = dlgSettings.chkCheckSucceeds.CheckState;

            _NotificationData.WhenSuccSendEmail = dlgSettings.lvChecksSucceed.Items[0].Checked ? CheckState.Checked : CheckState.Unchecked;
            _NotificationData.WhenSuccSendNetMsg = dlgSettings.lvChecksSucceed.Items[1].Checked ? CheckState.Checked : CheckState.Unchecked;
            _NotificationData.WhenSuccSendSMS = dlgSettings.lvChecksSucceed.Items[2].Checked ? CheckState.Checked : CheckState.Unchecked;

            _NotificationData.SuccEmailGroup = dlgSettings.lvChecksSucceed.Items[0].Tag as string;
            _NotificationData.SuccNetMsgGroup = dlgSettings.lvChecksSucceed.Items[1].Tag as string;
            _NotificationData.SuccSMSGroup = dlgSettings.lvChecksSucceed.Items[2].Tag as string;


            _NotificationData.AdvFailEnabled = dlgSettings.chkRunFileFail.CheckState;
            _NotificationData.AdvFailPath = dlgSettings.edRunFileFail.Text;
            _NotificationData.AdvFailParams = dlgSettings.edFailParams.Text;

            _NotificationData.AdvSuccEnabled = dlgSettings.chkRunFileSucc.CheckState;
            _NotificationData.AdvSuccPath = dlgSettings.edRunFileSucc.Text;
            _NotificationData.AdvSuccParams = dlgSettings.edSuccParams.Text;
        }
        #endregion

        #region Process management on fails / recoveries
        /// <summary>
        /// Opens the program actions dialog for failure and recovery runs and saves the result into
        /// _ActionsSettings only on OK.
        /// </summary>
        private void btnRunExternalFileSettings_Click(object sender, System.EventArgs e)
        {
            ProgramActionsSettings dlg = new ProgramActionsSettings();
            dlg.Strings = _Strings;
            dlg.EditMultiple = (_Type == EditState.EditMultiple);
            dlg.IsLoading = true;
            ConfigureActionsDialog(dlg);
            dlg.IsLoading = false;

            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                if (chkInheritRunExternal.CheckState == CheckState.Indeterminate)
                    chkInheritRunExternal.CheckState = CheckState.Unchecked;

                SaveActionsDialog(dlg);
                applyButton.Enabled = true;
            }
        }
        /// <summary>
        /// Loads _ActionsSettings into the dialog, then calls UpdateEnableStates so the dialog's
        /// controls match the loaded check states.
        /// </summary>
        private void ConfigureActionsDialog(ProgramActionsSettings dlgSettings)
        {
            dlgSettings.RunFailureFiles = _ActionsSettings.RunFailureFile;
            dlgSettings.RunOnRecoveryFiles = _ActionsSettings.RunRecoveryFile;
            dlgSettings.RunFailureParameters = _ActionsSettings.RunFailureParameters;
            dlgSettings.RunRecoveryParameters = _ActionsSettings.RunRecoveryParameters;

            // RunFailureFrequency holds one of four forms. "" leaves both radios unset, "once"
            // selects only once with 1 in the minutes box, "-1" selects repeat with an empty
            // minutes box, and any other text selects repeat with that text as the minutes, for
            // example "15".
            if (_ActionsSettings.RunFailureFrequency.Length == 0)
            {
                dlgSettings.rbOnlyOnce.Checked = false;
                dlgSettings.rbEvery.Checked = false;
            }
            else if (_ActionsSettings.RunFailureFrequency == "once")
            {
                dlgSettings.rbOnlyOnce.Checked = true;
                dlgSettings.edEveryMinutes.Text = "1";
            }
            else
            {
                dlgSettings.rbEvery.Checked = true;
                if (_ActionsSettings.RunFailureFrequency != "-1") 
                    dlgSettings.edEveryMinutes.Text = _ActionsSettings.RunFailureFrequency;
                else
                    dlgSettings.edEveryMinutes.Text = "";
            }
            
            dlgSettings.chkFails.CheckState = _ActionsSettings.RunOnFailure;
            dlgSettings.chkSucceed.CheckState = _ActionsSettings.RunOnRecovery;
            dlgSettings.UpdateEnableStates();
        }
        /// <summary>
        /// Reverse of ConfigureActionsDialog, so values saved here load back the same way the next
        /// time the dialog opens.
        /// </summary>
        private void SaveActionsDialog(ProgramActionsSettings dlgSettings)
        {
            _ActionsSettings.RunOnFailure = dlgSettings.chkFails.CheckState;
            _ActionsSettings.RunFailureFile = dlgSettings.RunFailureFiles;
            _ActionsSettings.RunFailureParameters = dlgSettings.RunFailureParameters;
            _ActionsSettings.RunOnRecovery = dlgSettings.chkSucceed.CheckState;
            _ActionsSettings.RunRecoveryFile = dlgSettings.RunOnRecoveryFiles;
            _ActionsSettings.RunRecoveryParameters = dlgSettings.RunRecoveryParameters;
            // Anything other than only once stores the raw minutes text. An empty box with no
            // radio chosen therefore saves "" and reloads as the no-selection state.
            if (dlgSettings.rbOnlyOnce.Checked == true)
            {
                _ActionsSettings.RunFailureFrequency = "once";
            }
            else
            {
                _ActionsSettings.RunFailureFrequency = dlgSettings.edEveryMinutes.Text;
            }
        }
        #endregion
        #region Restarting
        /// <summary>
        /// Opens the reboot and service restart dialog and saves into _RebootSettings only on OK.
        /// It reads the Type property, while the other dialogs read _Type.
        /// </summary>
        private void btnRebootSettings_Click(object sender, System.EventArgs e)
		{
			ServiceRestartSettings dlg = new ServiceRestartSettings();
            dlg.IsLoading = true;
            dlg.Strings = _Strings;
            dlg.EditMultiple = Type == EditState.EditMultiple;
            ConfigureRebootActionsDialog(dlg);
            dlg.IsLoading = false;
			if(dlg.ShowDialog(this) == DialogResult.OK)
			{
				// A mixed inherit state becomes unchecked so that the restart settings just
				// confirmed take effect.
				if(chkInheriteReboot.CheckState == CheckState.Indeterminate)
					chkInheriteReboot.CheckState = CheckState.Unchecked;
                
                SaveRebootActionsDialog(dlg);
				applyButton.Enabled = true;
			}
        }
        /// <summary>
        /// Loads _RebootSettings into the dialog, then refreshes its enabled states so they match
        /// the loaded check boxes.
        /// </summary>
        private void ConfigureRebootActionsDialog(ServiceRestartSettings dlgSettings)
        {
            dlgSettings.edRebootHost.Text = _RebootSettings.RebootMachine;
            dlgSettings.edServHostIp.Text = _RebootSettings.ServicesOnMachine;
            dlgSettings.ServicesList = _RebootSettings.ServicesList;
            dlgSettings.chkRebootCurrentMachine.CheckState = _RebootSettings.RebootCheckedMachine;
            dlgSettings.chkRebootComputer.CheckState = _RebootSettings.RebootMachineEnabled;
            dlgSettings.chkRestartService.CheckState = _RebootSettings.RestartServicesEnabled;
            dlgSettings.UpdateEnableStates();
        }
        private void SaveRebootActionsDialog(ServiceRestartSettings dlgSettings)
        {
            _RebootSettings.RebootCheckedMachine = dlgSettings.chkRebootCurrentMachine.CheckState;
            _RebootSettings.RebootMachineEnabled = dlgSettings.chkRebootComputer.CheckState;
            _RebootSettings.RebootMachine = dlgSettings.edRebootHost.Text;
            _RebootSettings.RestartServicesEnabled = dlgSettings.chkRestartService.CheckState;
            _RebootSettings.ServicesOnMachine = dlgSettings.edServHostIp.Text;
            _RebootSettings.ServicesList = dlgSettings.ServicesList;
            // The changed flag is OR-ed with the earlier value, so a services edit confirmed in
            // one dialog session is not cleared by a later session that changes nothing.
            _RebootSettings.ServicesListChanged = _RebootSettings.ServicesListChanged ||
                dlgSettings.ServicesListChanged;
        }

        #endregion

		#region Maintenance Expressions
		/// <summary>
		/// Turns the maintenance times into ';'-separated text, one entry per time, written as
		/// year.month.day, hour:minute:second, duration, and turns such text back into a list.
		/// </summary>
		public string MaintenanceList
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				foreach(MaintenanceTimes t in MaintenaceOperations)
				{
					if(sb.Length > 0)
						sb.Append(";");

					// The fields are written without zero padding, so a time of 9:05:00 becomes
					// "9:5:0" in the entry.
					sb.Append(string.Format("{0}.{1}.{2}, {3}:{4}:{5}, {6}", t.Time.Year, t.Time.Month, 
						t.Time.Day, t.Time.Hour, t.Time.Minute, t.Time.Second, t.Duration));
				}

				return sb.ToString();
			}
			// The setter rebuilds the list view from the parsed times in the same order, so list
			// index i always matches MaintenaceOperations[i].
			set
			{
				lstMaintOps.Items.Clear();
				MaintenaceOperations = SplitMaintenanceList(value);
				foreach(MaintenanceTimes t in MaintenaceOperations)
					lstMaintOps.Items.Add(FormatMaintenaceTimer(t));
				
				// The first entry is selected when any exist, so the Remove button starts enabled
				// exactly when there is something to remove.
				if(MaintenaceOperations.Count > 0)
					lstMaintOps.SelectedIndex = 0;

				btnRemoveMaintenanceOp.Enabled = (lstMaintOps.SelectedIndices.Count > 0);
			}
		}

		/// <summary>
		/// Any change in the calendar enables Apply and marks the calendar as changed.
		/// </summary>
		private void otCalendar_OnChanged(object sender, System.EventArgs e)
		{
			applyButton.Enabled = true;
			_HasCalendarChanged = true;
		}

		/// <summary>
		/// Adds one out-of-schedule maintenance time from the dialog. Nothing changes when the
		/// dialog is cancelled.
		/// </summary>
		private void btnAddMaintenanceOp_Click(object sender, System.EventArgs e)
		{
			OutOfScheduleMaintenance dlg = new OutOfScheduleMaintenance();
            dlg.Strings = _Strings;
			ConfigureMaintenaceDialog(dlg);
			if(dlg.ShowDialog(this) == DialogResult.OK)
			{
				AddNewMaintenace(dlg);
				_HasMaintenanceExpChanged = true;
				applyButton.Enabled = true;
			}
		}
		/// <summary>
		/// The dialog opens with the current date and time and a duration of 2.
		/// </summary>
		private void ConfigureMaintenaceDialog(OutOfScheduleMaintenance dlgSettings)
		{
			dlgSettings.dtDate.Value = DateTime.Now;
			dlgSettings.dtTime.Value = DateTime.Now;
			dlgSettings.edDuration.Text = "2";
		}

		/// <summary>
		/// Uses the localized format string with the time as argument {0} and the duration as
		/// argument {1}.
		/// </summary>
		private string FormatMaintenaceTimer(MaintenanceTimes timer)
		{
            return String.Format(_Strings.GetString("IDS_MAINTENANCE_TIME_FORMAT"),timer.Time.ToString(), timer.Duration);
		}

		private void lstMaintOps_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnRemoveMaintenanceOp.Enabled = (lstMaintOps.SelectedIndices.Count > 0);
		}

		/// <summary>
		/// Removes all selected entries, one per pass, until none stay selected.
		/// </summary>
		private void btnRemoveMaintenanceOp_Click(object sender, System.EventArgs e)
		{
			while(lstMaintOps.SelectedIndices.Count > 0)
			{
				applyButton.Enabled = true;
				_HasMaintenanceExpChanged = true;

				// The stored entry is removed before the list item. Removing the item first would
				// change SelectedIndex, and the wrong stored entry would then be deleted.
				MaintenaceOperations.RemoveAt(lstMaintOps.SelectedIndex);
				lstMaintOps.Items.RemoveAt(lstMaintOps.SelectedIndex);
			}
		}
		#endregion

        #region changes ui objects value to ui indicators that some data was changed
        /// <summary>
        /// Marks the user name as edited once the form is visible. Text set before the form is
        /// shown is treated as loading, not editing.
        /// </summary>
        private void edUserName_TextChanged(object sender, System.EventArgs e)
		{
			if (Visible == false) return;
			
			applyButton.Enabled = true;
			edUserName.Tag = 1;
		}

		/// <summary>
		/// Unlike the user name handler, this one has no Visible guard, so setting the password
		/// while loading also enables Apply.
		/// </summary>
		private void edPassword_TextChanged(object sender, System.EventArgs e)
		{
			applyButton.Enabled = true;
		}
        #endregion

		#region Dependencies tab manipulations
		/// <summary>
		/// Appends the checks chosen in the dependency picker to _DependenciesList, a ';'-separated
		/// string of check ids, while skipping ids already in the list and stopping at
		/// _MaxDependencies.
		/// </summary>
		private void btnAddDependecies_Click(object sender, System.EventArgs e)
		{
			ChecksDependencies dlg = new ChecksDependencies();
			// The picker is always given the first folder id, so FoldersIds must hold at least one
			// entry here.
			dlg.FolderId = FoldersIds[0];
			if(dlg.ShowDialog(this) == DialogResult.OK)
			{
				
				// The list is split once, before the loop, so the duplicate test below compares
				// only against ids that were present when the dialog closed.
				string[] ids = _DependenciesList.Split(";".ToCharArray());
				int existingItems = (_DependenciesList.Trim().Length > 0) ? ids.Length : 0;
				int newItems = 0;
				foreach(long id in dlg.SelectedIds)
				{
					bool idFound = false;
					// An empty list splits into a single empty string, so the duplicate search is
					// skipped when the list is empty.
					if(_DependenciesList.Trim().Length > 0)
					{
						foreach(string id2 in ids)
						{
							if(id.ToString() == id2)
							{
								idFound = true;
								break;
							}
						}
					}

					if(idFound == false)
					{
						// The limit compares the existing entries plus those added in this pass
						// with _MaxDependencies. After the warning, the loop stops, but ids
						// already appended in this pass are kept.
						if((existingItems + newItems) >= _MaxDependencies)
						{
							MessageBox.Show(_Strings.GetFormatedString("IDS_ERR_MAX_DEPENDENCIES", _MaxDependencies), 
                                _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
							break;
						}

						// The ';' separator goes only between ids, so the list never starts with
						// or ends in one.
						if(_DependenciesList.Trim().Length > 0)
							_DependenciesList += ";";
						_DependenciesList += id.ToString();
						newItems++;
					}
				}

				// The view is rebuilt and the change is flagged even when no new id was added.
				UpdateDependenciesList();

				HasDependenciesChanged = true;
				applyButton.Enabled = true;
			}
		}

		/// <summary>
		/// Rebuilds the dependency list view from _DependenciesList. Each row shows the check name
		/// and, when found, the name of its parent folder, and the row Tag keeps the id text.
		/// </summary>
		public void UpdateDependenciesList()
		{
			lstChecks.Items.Clear();
			lstChecks.SmallImageList = imageListDeps;
			string[] depCheckIDs = _DependenciesList.Split(";".ToCharArray());
			foreach(string strCheckID in depCheckIDs)
			{
				// Empty pieces from an empty list or from doubled separators are skipped, so they
				// are never parsed.
				if(strCheckID.Length == 0)
					continue;

				// A piece that is not a number makes Int64.Parse throw, and the exception is not
				// caught here.
				long checkID = Int64.Parse(strCheckID);
				// An id with no matching rule gets no row, but it stays in _DependenciesList until
				// the next remove rebuilds the string from the rows.
				if(_CrmiRules.MoveToRuleById(checkID))
				{
					ListViewItem lst = lstChecks.Items.Add(_CrmiRules.GetRuleProperty("Name"), 0);
					lst.Tag = strCheckID;
					// The folder column is filled only when the rule's parent folder can be found,
					// so that row has only a name otherwise.
					if(_CrmiFolders.MoveToFolderById(Int64.Parse(_CrmiRules.GetRuleAttribute("parent"))))
						lst.SubItems.Add(_CrmiFolders.GetFolderProperty("Name"));

				}
			}

			btnRemoveDependencies.Enabled = (lstChecks.SelectedIndices.Count > 0);
		}

		/// <summary>
		/// Deletes the selected rows, then rebuilds _DependenciesList from the remaining rows' Tag
		/// ids, joined by ';'.
		/// </summary>
		private void btnRemoveDependencies_Click(object sender, System.EventArgs e)
		{
			// BeginUpdate and EndUpdate hold back repainting until all selected rows are gone.
			lstChecks.BeginUpdate();
			while(lstChecks.SelectedIndices.Count > 0)
			{
				lstChecks.SelectedItems[0].Remove();
			}
			lstChecks.EndUpdate();
			
			// Rebuilding from the rows means the string afterwards holds only ids that had a
			// visible row.
			_DependenciesList = "";
			for(int iN = 0; iN < lstChecks.Items.Count; iN++)
			{
				if(_DependenciesList.Length > 0)
					_DependenciesList += ";";

				_DependenciesList += (string)lstChecks.Items[iN].Tag;
			}

			HasDependenciesChanged = true;
			applyButton.Enabled = true;
		}

		private void lstChecks_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnRemoveDependencies.Enabled = (lstChecks.SelectedIndices.Count > 0);
		}
		#endregion

		#region Validate data

		/// <summary>
		/// Requires a whole-number frequency. Empty text is accepted only in a multiple edit, where
		/// it leaves the existing values as they are.
		/// </summary>
		private bool ValidateFrequecy()
		{
			// The trimmed text is written back into the box, so the value the owner reads later
			// has no surrounding spaces.
			edMinutes.Text = edMinutes.Text.Trim();
			if (edMinutes.Text.Length == 0 && _Type == EditState.EditMultiple)
				return true;

			if(edMinutes.Text.Trim().Length == 0)
			{
				tabProperties.SelectedTab = tabGeneral;
				MessageBox.Show(this, _Strings.GetString("IDS_ERR_SCAN_FREQUENCY_EMPTY"), 
                    _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				edMinutes.Focus();
				return false;
			}
			else
			{
				try
				{
					long freqValue = Int64.Parse(edMinutes.Text);
					// With the first unit in the combo box, the minimum is 5. With any other unit,
					// the minimum is 1. For example, "3" is rejected with the first unit and
					// accepted with the second, and "0" is always rejected.
					if((freqValue < 5 && comboFrequence.SelectedIndex == 0) || (freqValue <= 0))
					{
						tabProperties.SelectedTab = tabGeneral;
						MessageBox.Show(this, _Strings.GetString("IDS_ERR_SCAN_FREQUENCY_TOSMALL"), 
                            _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        edMinutes.Focus();
						return false;
					}
				}
				catch
				{
					tabProperties.SelectedTab = tabGeneral;
                    MessageBox.Show(this, _Strings.GetString("IDS_ERR_INVALID_INTEGER"), 
                        _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    edMinutes.Focus();
                    return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Checks the failure threshold the same way as the frequency: empty is allowed only in a
		/// multiple edit, and the value must parse as a whole number greater than zero.
		/// </summary>
		private bool ValidateErrorThreshold()
		{
			edErrors.Text = edErrors.Text.Trim();
			if (edErrors.Text.Length == 0 && _Type == EditState.EditMultiple)
				return true;

			if(edErrors.Text.Trim().Length == 0)
			{
				tabProperties.SelectedTab = tabGeneral;

				MessageBox.Show(this, _Strings.GetString("IDS_ERR_ERROR_THRESHOLD_EMPTY"),
                    _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				edErrors.Focus();
				return false;
			}
			else
			{
				try
				{
					long freqValue = Int64.Parse(edErrors.Text);
					// Zero and negative values are both rejected, so the smallest accepted
					// threshold is 1.
					if(freqValue <= 0)
					{
                        tabProperties.SelectedTab = tabGeneral;
                        MessageBox.Show(this, _Strings.GetString("IDS_ERR_NEGATIVE_VALUE"), 
                            _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        edErrors.Focus();
                        return false;
					}
				}
				catch
				{
					tabProperties.SelectedTab = tabGeneral;
                    MessageBox.Show(this, _Strings.GetString("IDS_ERR_INVALID_INTEGER"), 
                        _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    edErrors.Focus();
                    return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Requires a non-empty folder name that no other folder under the same parent uses for the
		/// same target host.
		/// </summary>
		private bool ValidateFolderName()
		{
			// In a multiple edit the name and host are not being edited, so this check is skipped.
			if(_Type != EditState.New && _Type != EditState.Edit)
				return true;

			edFolderName.Text = edFolderName.Text.Trim();
			if (edFolderName.Text.Length == 0)
			{
				tabProperties.SelectedTab = tabGeneral;
				MessageBox.Show(this, _Strings.GetString("IDS_ERR_FOLDER_EMPTY"),
                    _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				edFolderName.Focus();
				return false;
			}

			// Walks the sibling folders using the cursor-style MoveFirstFolder and MoveNextFolder
			// calls. An id of 0 or less ends the walk.
			long folderID = _CrmiFolders.MoveFirstFolder(ParentFolderId);
			while(folderID > 0)
			{
				// When editing, the folder being edited is skipped, so keeping its own name does
				// not count as a conflict.
				if(_Type == EditState.New || folderID != FoldersIds[0])
				{
					// A conflict needs both the name and the target host to match, ignoring case
					// and spaces. For example, "Web" on "srv1" clashes with "WEB" on "SRV1" but
					// not with "Web" on "srv2".
					if (_CrmiFolders.GetFolderProperty("Name").Trim().ToUpper() == edFolderName.Text.Trim().ToUpper() &&
						_CrmiFolders.GetFolderProperty("TargetComputer").Trim().ToUpper() == edHost.Text.Trim().ToUpper())
					{
						tabProperties.SelectedTab = tabGeneral;
						MessageBox.Show(this, _Strings.GetFormatedString("IDS_ERR_FOLDER_EXIST", edFolderName.Text.Trim()),
                            _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        edFolderName.Focus();
                        return false;
					}
				}

				folderID = _CrmiFolders.MoveNextFolder();
			}

			return true;
		}

		/// <summary>
		/// Trims the host and hands the license check to the ValidateHostForFolder callback. When no
		/// callback is set, any host passes.
		/// </summary>
		private bool ValidateHost()
		{
			if(_Type != EditState.New && _Type != EditState.Edit)
				return true;

			edHost.Text = edHost.Text.Trim();
            if (ValidateHostForFolder != null)
            {
                // A new folder has no id yet, so -1 is passed in that case.
                long currentFolderId = FoldersIds != null && FoldersIds.Length > 0 ? FoldersIds[0] : -1;
                // On failure, only the message is shown, naming _MaxHosts; unlike the other
                // checks, this one does not switch tabs or move focus.
                if (!ValidateHostForFolder(edHost.Text, currentFolderId))
                {
                    MessageBox.Show(this,
                        _Strings.GetFormatedString("IDS_LICENSE_EXCEEDED", _MaxHosts),
                        _Strings.GetString("IDS_MsgBox_Title"),
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Information);

                    return false;
                }
            }

			return true;
		}
		#endregion
    }
}
