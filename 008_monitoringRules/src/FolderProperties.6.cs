/*
 * Drives a folder properties dialog, handling the OK and Apply clicks, the change handlers and the
 * sub-dialogs opened from its pages. OK and Apply share one handler, which validates the input and
 * then raises a create or modify event according to the edit state. The notification, external
 * program, reboot and maintenance buttons each copy a settings object into a freshly created
 * sub-dialog and show it; on OK they copy the values back and enable Apply. applyButton.Enabled
 * works as the pending-changes flag: change handlers set it and a successful Apply clears it.
 * Dependencies are held as a semicolon-separated id string that UpdateDependenciesList turns into
 * list rows, while maintenance times are kept in MaintenaceOperations and mirrored index by index
 * in lstMaintOps.
 */
using System;
using System.Windows.Forms;
using System.Text;
using ComponentArt.Win32.TreeList;
using axOTCALENDARLib;
using GarreNo;
using System.Runtime.InteropServices;
using nsENUMERATECOMPUTERSOPLib;

namespace monitoringRules
{
	/// <summary>
	/// Summary description for FolderProperties.
	/// </summary>
    
	
    public partial class FolderProperties : System.Windows.Forms.Form
    {
				
        /// <summary>
        /// Shared by OK and Apply, told apart by sender. A disabled Apply means nothing has changed
        /// since the last save, so OK then closes without validating or raising any event.
        /// </summary>
        private void okButton_Click(object sender, System.EventArgs e)
        {
            if( !applyButton.Enabled && sender == okButton )            
                Close();
            else
            {
                // A failed validation leaves the dialog open; the failing validator has already
                // shown its own message.
                if( !ValidateData() )
                    return;

                // New raises CreateEvent, while Edit and EditMultiple both raise ModifyEvent; no
                // event is raised when no handler is attached.
                switch( _Type )
                {
                    // add new item - create the actual file
                    case EditState.New:
                        if( CreateEvent != null )
                            CreateEvent(this);
                        // After an Apply on a new item the state switches to Edit, so a later
                        // Apply or OK raises ModifyEvent instead of creating the item a second
                        // time.
                        if( sender == applyButton )
                            _Type = EditState.Edit;
                        break;
                    // update existing item
                    case EditState.Edit:
                        if( ModifyEvent != null )
                            ModifyEvent(this);
                        break;
                    case EditState.EditMultiple:
                        if( ModifyEvent != null )
                            ModifyEvent(this);
                        break;
                }
                
				// OK closes once the event has run. Apply keeps the dialog open and disables
				// itself, so a following OK takes the close-only path above.
				if( sender == okButton )
                    Close();

                if( sender == applyButton )
                    applyButton.Enabled = false;
            }
        }

        /// <summary>
        /// Runs once when the form loads. The log entries mark its start and end.
        /// </summary>
        private void FolderProperties_Load(object sender, System.EventArgs e)
        {
            GarreNo.GFILog.LogEntry( GFILogType.Full, ">>");

            // assign OnChanged event
            _Calendar.otCalendar.OnChanged += new System.EventHandler(otCalendar_OnChanged);

			// Default dependency limit, used unless the settings store supplies a numeric value
			// below.
			_MaxDependencies = 10;
			// Tag is 1 when the folder name equals the host name ignoring case, else 0; for
			// example host "srv1" and name "SRV1" give 1.
			edFolderName.Tag = (string.Compare(edHost.Text, edFolderName.Text,true) == 0) ? 1 : 0;
            edFolderName.Focus();

            edFolderName.SelectAll();

            // Check Dependencies
            UpdateDependenciesList();

            // enable or disable general options dialog
            UpdateGeneralPageState();
            // enable or disable edit boxed
            UpdateCredentialsPageState();
            // enable or disable edit boxed
            UpdateActionsPageState();
            UpdateDependenciesPageState();
            UpdateMaintenancePageState();
            
            // Form.Validate validates the control that currently has focus.
            Validate();

            // Only a new item starts with Apply enabled, so it can be saved without further edits;
            // an existing item needs a change handler to enable it.
            applyButton.Enabled = (_Type == EditState.New);


			// A missing or non-numeric MaxDependeciesChecks keeps the default of 10 set above, and
			// HideMaintenance is still read.
			try
			{
				// Every exception in this block is swallowed by the empty catch, leaving the
				// defaults in place and the maintenance controls visible.
				nsmcrmi.Settings	clSettings	= new nsmcrmi.Settings();
				clSettings.SetModule("monChecks");
				// read from regirty max dependencies per check
				string	sData	= clSettings.GetString("MaxDependeciesChecks");
				int nMax;
				// For example a stored "25" raises the limit to 25.
				if (int.TryParse(sData, out nMax))
					_MaxDependencies = nMax;
				sData = clSettings.GetString("HideMaintenance");
				// check if maintenance tab sould be hidden
				if(sData == "1")
				{
					// Only these five controls are hidden; the maintenance tab itself and the
					// calendar stay in place.
					lblSepartorMaintenanceBottom.Visible = false;
					lblScheduledMaintenance.Visible = false;
					lstMaintOps.Visible = false;
					btnAddMaintenanceOp.Visible = false;
					btnRemoveMaintenanceOp.Visible = false;
				}
			}
			catch
			{}
            GarreNo.GFILog.LogEntry( GFILogType.Full, "<<");
        }

        /// <summary>
        /// Fires on both show and hide; the header images and focus are reset on each change.
        /// </summary>
        private void FolderProperties_VisibleChanged(object sender, System.EventArgs e)
        {
            ListSorter.SetHeaderImageList(lstChecks,imageListArrows );
          
            edFolderName.Focus();

            // On becoming visible the calendar is placed on the maintenance tab at fixed pixel
            // bounds, and the general tab is brought to the front.
            if( this.Visible )
            {
                _Calendar.Left      = 59;
                _Calendar.Top       = 77;
                _Calendar.Width     = 376;
                _Calendar.Height    = 137;
                tabMaintenance.Controls.Add( _Calendar );
                tabProperties.SelectedTab = tabGeneral;
            }
        }

        /// <summary>
        /// Validators run in a fixed order and the first failure stops the chain, so only one
        /// message appears per attempt. Several of them trim their text boxes as a side effect.
        /// </summary>
        private bool ValidateData()
        {
            if( !ValidateFolderName() )
                return false;
            if( !ValidateHost() )
                return false;
            if( !ValidateFrequecy() )
                return false;
            if( !ValidateErrorThreshold() )
                return false;

            if( !ValidateUserName() )
                return false;

            if( !ValidateSSHUserName() )
                return false;

            if (!ValidateSSHCertificateFile())
                return false;

            return true;
        }

        private void edMinutes_TextChanged(object sender, System.EventArgs e)
        {
            applyButton.Enabled = true;
        }

        /// <summary>
        /// Changes while the form is not visible are ignored, so they neither refresh the page nor
        /// enable Apply.
        /// </summary>
        private void rbAlternativeCred_CheckedChanged(object sender, System.EventArgs e)
        {
            if( !this.Visible )
                return;

            UpdateCredentialsPageState();

            // Tag is set to 1 only when the user name box ends up enabled after the page refresh.
            if( edUserName.Enabled )
                edUserName.Tag = 1;

            applyButton.Enabled = true;
        }

        /// <summary>
        /// IsLoading is true while the dialog is filled from _NotificationData and is cleared
        /// before it is shown.
        /// </summary>
        private void btnNotificationsSettings_Click(object sender, System.EventArgs e)
        {
            NotificationSettings    dlgSettings = new NotificationSettings();
            dlgSettings.IsLoading = true;
            ConfigureNotificationsDialog(dlgSettings);
            dlgSettings.IsLoading = false;
            dlgSettings.Strings = _Strings;
            dlgSettings.EditMultiple = (_Type == EditState.EditMultiple);
            if( dlgSettings.ShowDialog(this) == DialogResult.OK )
            {
                // A mixed inherit state becomes Unchecked once explicit settings are accepted from
                // the dialog.
                if( chkInheritActionNotifications.CheckState == CheckState.Indeterminate )
                    chkInheritActionNotifications.CheckState = CheckState.Unchecked;
                SaveNotificationsDialog(dlgSettings);

                applyButton.Enabled = true;
            }
        }

        private void ConfigureNotificationsDialog(NotificationSettings dlgSettings)
        {
            // check failes
            // ============
            dlgSettings.chkCheckFails.CheckState = _NotificationData.NotifyWhenCheckFails;
            // A channel row is checked only when its send flag is Checked and its group string is
            // non-empty; Checked with an empty group, or an Indeterminate flag, shows unchecked.
            dlgSettings.lvCheckFails.Items[0].Checked = (_NotificationData.WhenFailSendEmail ==  CheckState.Checked) && _NotificationData.FailEmailGroup.Length > 0;
            dlgSettings.lvCheckFails.Items[1].Checked = (_NotificationData.WhenFailSendNetMsg ==  CheckState.Checked) && _NotificationData.FailNetMsgGroup.Length > 0;
            dlgSettings.lvCheckFails.Items[2].Checked = (_NotificationData.WhenFailSendSMS ==  CheckState.Checked) && _NotificationData.FailSMSGroup.Length > 0;
            // The group strings ride in the item Tags so SaveNotificationsDialog can read them
            // back unchanged.
            dlgSettings.lvCheckFails.Items[0].Tag = _NotificationData.FailEmailGroup;
            dlgSettings.lvCheckFails.Items[1].Tag = _NotificationData.FailNetMsgGroup;
            dlgSettings.lvCheckFails.Items[2].Tag = _NotificationData.FailSMSGroup;

            // FrequencyMode Unchecked selects "only once", Checked selects "every", and
            // Indeterminate leaves both radios clear.
            dlgSettings.rbOnlyOnce.Checked  = (_NotificationData.FrequencyMode == CheckState.Unchecked);
            dlgSettings.rbEvery.Checked     = (_NotificationData.FrequencyMode == CheckState.Checked);

            dlgSettings.edEveryMinutes.Text = _NotificationData.NotifyFrequency.ToString();

            // check successes
            // ===============
            dlgSettings.chkCheckSucceeds.CheckState = _NotificationData.NotifyWhenCheckSucc;
            dlgSettings.lvChecksSucceed.Items[0].Checked = (_NotificationData.WhenSuccSendEmail ==  CheckState.Checked) && _NotificationData.SuccEmailGroup.Length > 0;
            dlgSettings.lvChecksSucceed.Items[1].Checked = (_NotificationData.WhenSuccSendNetMsg ==  CheckState.Checked) && _NotificationData.SuccNetMsgGroup.Length > 0;
            dlgSettings.lvChecksSucceed.Items[2].Checked = (_NotificationData.WhenSuccSendSMS ==  CheckState.Checked) && _NotificationData.SuccSMSGroup.Length > 0;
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

        private void SaveNotificationsDialog(NotificationSettings dlgSettings)
        {
            // check failes
            // ============
            _NotificationData.NotifyWhenCheckFails       = dlgSettings.chkCheckFails.CheckState;
            // Each row maps to Checked or Unchecked only, so a flag loaded as Indeterminate
            // becomes definite once this dialog has been accepted.
            _NotificationData.WhenFailSendEmail          = dlgSettings.lvCheckFails.Items[0].Checked ? CheckState.Checked : CheckState.Unchecked;
            _NotificationData.WhenFailSendNetMsg         = dlgSettings.lvCheckFails.Items[1].Checked ? CheckState.Checked : CheckState.Unchecked;
            _NotificationData.WhenFailSendSMS            = dlgSettings.lvCheckFails.Items[2].Checked ? CheckState.Checked : CheckState.Unchecked;
            // The "as String" cast yields null when a Tag holds anything other than a string.
            _NotificationData.FailEmailGroup = dlgSettings.lvCheckFails.Items[0].Tag as String;
            _NotificationData.FailNetMsgGroup = dlgSettings.lvCheckFails.Items[1].Tag as String;
            _NotificationData.FailSMSGroup = dlgSettings.lvCheckFails.Items[2].Tag as String;

            // Reverses the mapping used in ConfigureNotificationsDialog: neither radio selected is
            // stored as Indeterminate.
            _NotificationData.FrequencyMode              = dlgSettings.rbEvery.Checked ? CheckState.Checked : (dlgSettings.rbOnlyOnce.Checked ? CheckState.Unchecked : CheckState.Indeterminate);
            // Only the minutes text is trimmed here; the program paths and parameters are copied
            // as typed.
            _NotificationData.NotifyFrequency            = dlgSettings.edEveryMinutes.Text.Trim();

            // check successes
            // ===============
            _NotificationData.NotifyWhenCheckSucc        = dlgSettings.chkCheckSucceeds.CheckState;
            _NotificationData.WhenSuccSendEmail          = dlgSettings.lvChecksSucceed.Items[0].Checked ? CheckState.Checked : CheckState.Unchecked;
            _NotificationData.WhenSuccSendNetMsg         = dlgSettings.lvChecksSucceed.Items[1].Checked ? CheckState.Checked : CheckState.Unchecked;
            _NotificationData.WhenSuccSendSMS            = dlgSettings.lvChecksSucceed.Items[2].Checked ? CheckState.Checked : CheckState.Unchecked;
            _NotificationData.SuccEmailGroup = dlgSettings.lvChecksSucceed.Items[0].Tag as String;
            _NotificationData.SuccNetMsgGroup = dlgSettings.lvChecksSucceed.Items[1].Tag as String;
            _NotificationData.SuccSMSGroup = dlgSettings.lvChecksSucceed.Items[2].Tag as String;

            _NotificationData.AdvFailEnabled             = dlgSettings.chkRunFileFail.CheckState;
            _NotificationData.AdvFailPath                = dlgSettings.edRunFileFail.Text        ;
            _NotificationData.AdvFailParams              = dlgSettings.edFailParams.Text;

            _NotificationData.AdvSuccEnabled             = dlgSettings.chkRunFileSucc.CheckState;
            _NotificationData.AdvSuccPath                = dlgSettings.edRunFileSucc.Text        ;
            _NotificationData.AdvSuccParams              = dlgSettings.edSuccParams.Text;
        }

        /// <summary>
        /// Same pattern as the notification settings: load with IsLoading set, show, and on OK
        /// clear a mixed inherit state, save and enable Apply.
        /// </summary>
        private void btnRunExternalFileSettings_Click(object sender, System.EventArgs e)
        {
            ProgramActionsSettings  dlgSettings = new ProgramActionsSettings();
            dlgSettings.Strings = _Strings;
            dlgSettings.EditMultiple = (_Type == EditState.EditMultiple);
            dlgSettings.IsLoading = true;
            ConfigureActionsDialog(dlgSettings);
            dlgSettings.IsLoading = false;
            if( dlgSettings.ShowDialog(this) == DialogResult.OK )
            {
                if( chkInheritRunExternal.CheckState == CheckState.Indeterminate)
                    chkInheritRunExternal.CheckState = CheckState.Unchecked;
                SaveActionsDialog(dlgSettings);

                applyButton.Enabled = true;
            }
        }

        private void ConfigureActionsDialog(ProgramActionsSettings dlgSettings)
        {
            dlgSettings.RunFailureFiles         = _ActionsSettings.RunFailureFile           ;
            dlgSettings.RunOnRecoveryFiles      = _ActionsSettings.RunRecoveryFile          ;
            dlgSettings.RunFailureParameters    = _ActionsSettings.RunFailureParameters     ;
            dlgSettings.RunRecoveryParameters   = _ActionsSettings.RunRecoveryParameters    ;

            // RunFailureFrequency encoding: "" leaves both radios clear; "once" selects only once
            // and shows "1"; "-1" selects every with an empty box; any other value, such as "15",
            // selects every and shows it.
            if( _ActionsSettings.RunFailureFrequency.Length == 0 )
            {
                dlgSettings.rbOnlyOnce.Checked = false;
                dlgSettings.rbEvery.Checked = false;
            }
            else
            {
                if( _ActionsSettings.RunFailureFrequency == "once" )
                {
                    dlgSettings.rbOnlyOnce.Checked = true;
                    dlgSettings.edEveryMinutes.Text = "1";
                }
                else
                {
                    dlgSettings.rbEvery.Checked = true;
                    if( _ActionsSettings.RunFailureFrequency != "-1" )
                        dlgSettings.edEveryMinutes.Text = _ActionsSettings.RunFailureFrequency;
                    else
                        dlgSettings.edEveryMinutes.Text = "";
                }
            }

            dlgSettings.chkFails.CheckState     = _ActionsSettings.RunOnFailure;
            dlgSettings.chkSucceed.CheckState   = _ActionsSettings.RunOnRecovery;

            // Called after every value is in place so the dialog's enable states reflect the
            // loaded settings.
            dlgSettings.UpdateEnableStates();
        }
        
        private void SaveActionsDialog(ProgramActionsSettings dlgSettings)
        {
            // check failes
            // ============
            _ActionsSettings.RunOnFailure               = dlgSettings.chkFails.CheckState;
            _ActionsSettings.RunFailureFile             = dlgSettings.RunFailureFiles    ;
            _ActionsSettings.RunFailureParameters       = dlgSettings.RunFailureParameters;
            _ActionsSettings.RunOnRecovery              = dlgSettings.chkSucceed.CheckState;
            _ActionsSettings.RunRecoveryFile            = dlgSettings.RunOnRecoveryFiles;
            _ActionsSettings.RunRecoveryParameters      = dlgSettings.RunRecoveryParameters;

            // "once" when only once is chosen, otherwise the minutes text verbatim, even when
            // neither radio is selected. An empty box saves "", which ConfigureActionsDialog later
            // shows as both radios clear.
            if( dlgSettings.rbOnlyOnce.Checked )
                _ActionsSettings.RunFailureFrequency    = "once";
            else
                _ActionsSettings.RunFailureFrequency    = dlgSettings.edEveryMinutes.Text;
        }

        /// <summary>
        /// Same load, show and save sequence as the other settings buttons, using _RebootSettings.
        /// </summary>
        private void btnRebootSettings_Click(object sender, System.EventArgs e)
        {
            ServiceRestartSettings  dlgSettings = new ServiceRestartSettings();
            dlgSettings.IsLoading = true;
            dlgSettings.Strings = _Strings;
            dlgSettings.EditMultiple = (Type == EditState.EditMultiple);
            ConfigureRebootActionsDialog(dlgSettings);
            dlgSettings.IsLoading = false;
            if( dlgSettings.ShowDialog(this) == DialogResult.OK )
            {
                if( chkInheriteReboot.CheckState == CheckState.Indeterminate)
                    chkInheriteReboot.CheckState = CheckState.Unchecked;
                SaveRebootActionsDialog(dlgSettings);

                applyButton.Enabled = true;
            }
        }

        private void ConfigureRebootActionsDialog(ServiceRestartSettings dlgSettings)
        {
            dlgSettings.edRebootHost.Text               = _RebootSettings.RebootMachine     ;
            dlgSettings.edServHostIp.Text               = _RebootSettings.ServicesOnMachine ;
            dlgSettings.ServicesList                    = _RebootSettings.ServicesList      ;
            dlgSettings.chkRebootCurrentMachine.CheckState = _RebootSettings.RebootCheckedMachine;
            dlgSettings.chkRebootComputer.CheckState    = _RebootSettings.RebootMachineEnabled;
            dlgSettings.chkRestartService.CheckState    = _RebootSettings.RestartServicesEnabled;

            dlgSettings.UpdateEnableStates();
        }

        private void SaveRebootActionsDialog(ServiceRestartSettings dlgSettings)
        {
            _RebootSettings.RebootCheckedMachine        = dlgSettings.chkRebootCurrentMachine.CheckState;
            _RebootSettings.RebootMachineEnabled        = dlgSettings.chkRebootComputer.CheckState;
            _RebootSettings.RebootMachine               = dlgSettings.edRebootHost.Text         ;
            _RebootSettings.RestartServicesEnabled      = dlgSettings.chkRestartService.CheckState;
            _RebootSettings.ServicesOnMachine           = dlgSettings.edServHostIp.Text         ;
            _RebootSettings.ServicesList                = dlgSettings.ServicesList              ;
            // The flag is ORed in, so once any session reports a changed services list it stays
            // true through later sessions.
            _RebootSettings.ServicesListChanged         = (_RebootSettings.ServicesListChanged || dlgSettings.ServicesListChanged);
        }

        /// <summary>
        /// Raised by the calendar control, which is hooked up in FolderProperties_Load.
        /// </summary>
        private void otCalendar_OnChanged(object sender, System.EventArgs e)
        {
            applyButton.Enabled = true;
            _HasCalendarChanged = true;
        }

        /// <summary>
        /// The new entry is added only when the dialog returns OK; cancelling changes nothing.
        /// </summary>
        private void btnAddMaintenanceOp_Click(object sender, System.EventArgs e)
        {
            OutOfScheduleMaintenance    dlgSettings = new OutOfScheduleMaintenance();
            dlgSettings.Strings = _Strings;
            ConfigureMaintenaceDialog(dlgSettings);
            if( dlgSettings.ShowDialog(this) == DialogResult.OK )
            {
                AddNewMaintenace(dlgSettings);
                _HasMaintenanceExpChanged = true;
                applyButton.Enabled = true;
            }
        }

        private void ConfigureMaintenaceDialog(OutOfScheduleMaintenance dlgSettings)
        {
            // Date and time both start at the current moment, with a duration of "2".
            dlgSettings.dtDate.Value            = DateTime.Now;
            dlgSettings.dtTime.Value            = DateTime.Now;
            dlgSettings.edDuration.Text         = "2";
        }
        
        // format maintenace time to a string
        private string FormatMaintenaceTimer(MaintenanceTimes timer)
        {
            // The layout comes from the IDS_MAINTENANCE_TIME_FORMAT resource, filled with the time
            // text and the duration.
            return String.Format
            (
                _Strings.GetString("IDS_MAINTENANCE_TIME_FORMAT"),
                 timer.Time.ToString(),
                 timer.Duration
             );
        }

        private void lstMaintOps_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            btnRemoveMaintenanceOp.Enabled = (lstMaintOps.SelectedIndices.Count > 0);
        }

        /// <summary>
        /// The change flags are set only when something is selected, so clicking with no selection
        /// marks nothing dirty.
        /// </summary>
        private void btnRemoveMaintenanceOp_Click(object sender, System.EventArgs e)
        {
            if( lstMaintOps.SelectedIndices.Count > 0 )
            {
                applyButton.Enabled = true;
                _HasMaintenanceExpChanged = true;
            }
            // SelectedIndex is the lowest selected index. Removing that entry from both
            // MaintenaceOperations and lstMaintOps keeps them aligned by index, and the loop ends
            // when no selection remains.
            while( lstMaintOps.SelectedIndices.Count > 0 )
            {
                MaintenaceOperations.RemoveAt(lstMaintOps.SelectedIndex);
                lstMaintOps.Items.RemoveAt(lstMaintOps.SelectedIndex);
            }

        }

        /// <summary>
        /// Same visibility guard as the credentials radio: edits made while hidden are ignored.
        /// </summary>
        private void edUserName_TextChanged(object sender, System.EventArgs e)
        {
            if( !this.Visible )
                return;

            applyButton.Enabled = true;
            edUserName.Tag = 1;
        }

        private void edPassword_TextChanged(object sender, System.EventArgs e)
        {
            applyButton.Enabled = true;
        }


        /// <summary>
        /// The dependency picker is scoped to the first edited folder when there is one.
        /// </summary>
        private void btnAddDependecies_Click(object sender, System.EventArgs e)
        {
            ChecksDependencies   dlgSettings = new ChecksDependencies();
			if (FoldersIds != null && FoldersIds.Length > 0)
				dlgSettings.FolderId = FoldersIds[0];
            if( dlgSettings.ShowDialog(this) == DialogResult.OK )
            {
                // Split on an empty list yields one empty element, so the count is forced to 0
                // when the trimmed list is blank.
                String [] pszCurrentDeps = _DependenciesList.Split(";".ToCharArray());
                int nCurrentCount = ( _DependenciesList.Trim().Length > 0 ) ? pszCurrentDeps.Length : 0;
                int nNewlyAdded = 0;
                // add dependencies
                foreach(long SelectedId in dlgSettings.SelectedIds)
                {
                    // bAdd turns true when the selected id is already in the list, and such ids
                    // are skipped.
                    bool bAdd = false;

                    if( _DependenciesList.Trim().Length > 0 )
                    {
                        foreach( String szCurrentDep in pszCurrentDeps )
                        {
                            if( SelectedId.ToString() == szCurrentDep )
                            {
                                bAdd = true;
                                break;
                            }
                        }
                    }

                    if( !bAdd )
                    {
						// The limit counts existing plus newly added ids. With a limit of 10, 8
						// existing ids and 3 new selections, the first two are added and the third
						// hits 10 >= 10, shows the message and stops the loop.
						if( nCurrentCount + nNewlyAdded >= _MaxDependencies )
						{
							MessageBox.Show(    _Strings.GetFormatedString("IDS_ERR_MAX_DEPENDENCIES", _MaxDependencies ),
                                                _Strings.GetString("IDS_MsgBox_Title"),
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Exclamation);
							break;
						}
                        // A separator is added only after an existing entry, so the list never
                        // starts with ";".
                        if( (_DependenciesList.Trim().Length) > 0 )
                            _DependenciesList += ";";
                        _DependenciesList += SelectedId.ToString();
                        nNewlyAdded++;
                    }
                }

                // The list is rebuilt and the change flagged after any OK, even when every
                // selection was a duplicate.
                UpdateDependenciesList();
                HasDependenciesChanged = true;
                applyButton.Enabled = true;
            } // Ok
        }
        
        // updates the list of check dependencies
        public void UpdateDependenciesList()
        {
            lstChecks.Items.Clear();
            lstChecks.SmallImageList = imageListDeps;

            String [] pszCurrentDeps = _DependenciesList.Split(";".ToCharArray());
            foreach( String szCheckId in pszCurrentDeps )
            {
                if( szCheckId.Length == 0 )
                    continue;

                // retrieve information about the check
                long nRuleId = long.Parse(szCheckId);
                // Only ids the rules cursor can find get a row, so an unknown id is left out of
                // the display while staying in _DependenciesList.
                if( _CrmiRules.MoveToRuleById(nRuleId) )
                {
                    ListViewItem item = lstChecks.Items.Add(_CrmiRules.GetRuleProperty("Name"), 0);
                    // The raw id is stored in the Tag; btnRemoveDependencies_Click rebuilds the
                    // string from these Tags.
                    item.Tag = szCheckId;
                    // The second column shows the name of the rule's parent folder when that
                    // folder can be found.
                    if( _CrmiFolders.MoveToFolderById( long.Parse(_CrmiRules.GetRuleAttribute("parent")) ) )
                        item.SubItems.Add( _CrmiFolders.GetFolderProperty("Name") );
                }
            }

            // Clear removed any selection, so this leaves Remove disabled.
            btnRemoveDependencies.Enabled = (lstChecks.SelectedIndices.Count > 0);
        }

        /// <summary>
        /// Removes the selected rows, then rebuilds _DependenciesList from the Tags of the rows
        /// that remain, in list order. Ids that had no row are dropped by this rebuild.
        /// </summary>
        private void btnRemoveDependencies_Click(object sender, System.EventArgs e)
        {
            lstChecks.BeginUpdate();
            while( lstChecks.SelectedIndices.Count > 0 )
                lstChecks.SelectedItems[0].Remove();
            lstChecks.EndUpdate();

            // update items
            _DependenciesList = "";
            foreach( ListViewItem item in lstChecks.Items )
            {
                if( _DependenciesList.Length > 0 )
                    _DependenciesList += ";";
                _DependenciesList += (string)item.Tag;
            }

            HasDependenciesChanged = true;

            applyButton.Enabled = true;
        }

        private void lstChecks_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            btnRemoveDependencies.Enabled = (lstChecks.SelectedIndices.Count > 0);
        }


        /// <summary>
        /// Serializes MaintenaceOperations as "Y.M.D, H:M:S, duration" entries joined by ";".
        /// Fields are not zero-padded, so 9:05:00 becomes "9:5:0".
        /// </summary>
        public string MaintenanceList
        {
            get
            {
                StringBuilder   sbMaintenace = new StringBuilder();
                foreach (MaintenanceTimes mOp in MaintenaceOperations)
                {
                    if( sbMaintenace.Length > 0 )
                        sbMaintenace.Append(";");
                    sbMaintenace.Append
                    (
                        String.Format
                        (
                            "{0}.{1}.{2}, {3}:{4}:{5}, {6}",
                            mOp.Time.Year,
                            mOp.Time.Month,
                            mOp.Time.Day,
                            mOp.Time.Hour,
                            mOp.Time.Minute,
                            mOp.Time.Second,
                            mOp.Duration
                        )
                    );
                }
                return ( sbMaintenace.ToString() );
            }

            // Setting the value replaces both the operations list and the visible rows, then
            // selects the first row when there is one.
            set
            {
                lstMaintOps.Items.Clear();
                MaintenaceOperations = SplitMaintenanceList(value);
                foreach (MaintenanceTimes mTimes in MaintenaceOperations)
                    lstMaintOps.Items.Add(FormatMaintenaceTimer(mTimes));
                if (MaintenaceOperations.Count > 0)
                    lstMaintOps.SelectedIndex = 0;

                btnRemoveMaintenanceOp.Enabled = (lstMaintOps.SelectedIndices.Count > 0);
            }
        }
        /// <summary>
        /// The trimmed text is written back to the box. An empty value is accepted only when
        /// editing multiple folders, where the field may stay unchanged.
        /// </summary>
        private bool ValidateFrequecy()
        {
            edMinutes.Text = edMinutes.Text.Trim();
            if( this.edMinutes.Text.Length == 0 && _Type == EditState.EditMultiple )
                return true;
            if( this.edMinutes.Text.Trim().Length == 0 )
            {
                tabProperties.SelectedTab = tabGeneral;
                MessageBox.Show(  this, 
                                    _Strings.GetString("IDS_ERR_SCAN_FREQUENCY_EMPTY"),
                                    _Strings.GetString("IDS_MsgBox_Title"),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                this.edMinutes.Focus();
                return false;
            }
            else
            {
                try
                {
                    long timing = long.Parse(edMinutes.Text);
                    // Zero or negative values are always rejected, and values below 5 are also
                    // rejected while comboFrequence is at index 0. For example "3" fails at index
                    // 0 but passes at index 1.
                    if(  ( timing < 5 && this.comboFrequence.SelectedIndex == 0 ) || timing <= 0 )
                    {
                        tabProperties.SelectedTab = tabGeneral;
                        MessageBox.Show(this,
                                         _Strings.GetString("IDS_ERR_SCAN_FREQUENCY_TOSMALL"),
                                          _Strings.GetString("IDS_MsgBox_Title"),
                                          MessageBoxButtons.OK,
                                          MessageBoxIcon.Exclamation);
                        this.edMinutes.Focus();
                        return false;
                    }
                }
                catch
                {
                    tabProperties.SelectedTab = tabGeneral;
                    MessageBox.Show(this,
                                         _Strings.GetString("IDS_ERR_INVALID_INTEGER"),
                                          _Strings.GetString("IDS_MsgBox_Title"),
                                          MessageBoxButtons.OK,
                                          MessageBoxIcon.Warning);
                    this.edMinutes.Focus();
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// Same structure as ValidateFrequecy, without the combo rule: any value of 0 or less, such
        /// as "0" or "-2", is rejected.
        /// </summary>
        private bool ValidateErrorThreshold()
        {
            edErrors.Text = edErrors.Text.Trim();
            if( this.edErrors.Text.Length == 0 && _Type == EditState.EditMultiple )
                return true;
            if( this.edErrors.Text.Trim().Length == 0 )
            {
                tabProperties.SelectedTab = tabGeneral;
                MessageBox.Show(  this, 
                                    _Strings.GetString("IDS_ERR_ERROR_THRESHOLD_EMPTY"),
                                    _Strings.GetString("IDS_MsgBox_Title"),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                this.edErrors.Focus();
                return false;
            }
            else
            {
                try
                {
                    long timing = long.Parse(edErrors.Text);
                    if( timing <= 0 )
                    {
                        tabProperties.SelectedTab = tabGeneral;
                        MessageBox.Show(this,
                                         _Strings.GetString("IDS_ERR_NEGATIVE_VALUE"),
                                          _Strings.GetString("IDS_MsgBox_Title"),
                                          MessageBoxButtons.OK,
                                          MessageBoxIcon.Exclamation);
                        this.edErrors.Focus();
                        return false;
                    }
                }
                catch
                {
                    tabProperties.SelectedTab = tabGeneral;
                    MessageBox.Show(this,
                                         _Strings.GetString("IDS_ERR_INVALID_INTEGER"),
                                          _Strings.GetString("IDS_MsgBox_Title"),
                                          MessageBoxButtons.OK,
                                          MessageBoxIcon.Warning);
                    this.edErrors.Focus();
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Runs only for New and Edit. It rejects an empty name and a sibling that has the same
        /// name on the same host.
        /// </summary>
        private bool ValidateFolderName()
        {
            // don't check folder name when editing multiple folders
            if (_Type != EditState.New && _Type != EditState.Edit)
                return true;
            
            // check folder name length
            edFolderName.Text = edFolderName.Text.Trim();
            if( this.edFolderName.Text.Length == 0 )
            {
                tabProperties.SelectedTab = tabGeneral;
                MessageBox.Show(    this,
                                    _Strings.GetString("IDS_ERR_FOLDER_EMPTY"),
                                    _Strings.GetString("IDS_MsgBox_Title"),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                this.edFolderName.Focus();
                return false;
            }

            // check existing folder
            long nFolderId = _CrmiFolders.MoveFirstFolder(ParentFolderId);
            while( nFolderId > 0 )
            {
                // In Edit mode the folder being edited, FoldersIds[0], is skipped so it does not
                // clash with itself.
                if( _Type != EditState.Edit ||  ( nFolderId != FoldersIds[0] ) )
                {
                    // Name and target computer are both trimmed and compared ignoring case. "Web"
                    // on host "A" clashes with "web" on "a", but not with "Web" on "B".
                    if( (String.Compare(_CrmiFolders.GetFolderProperty("Name").Trim(), 
                        edFolderName.Text.Trim(),
                        true /* ignore case */) == 0) &&
                        (String.Compare(_CrmiFolders.GetFolderProperty("TargetComputer").Trim(),
                        edHost.Text.Trim(), true /* ignore case */) == 0)
                        )
                    {
                        tabProperties.SelectedTab = tabGeneral;
                        MessageBox.Show(    this,
                                            _Strings.GetFormatedString("IDS_ERR_FOLDER_EXIST", edFolderName.Text.Trim() ) ,
                                            _Strings.GetString("IDS_MsgBox_Title"),
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
                        this.edFolderName.Focus();
                        return false;
                    }
                }
                nFolderId = _CrmiFolders.MoveNextFolder();
            }
            return true;
        }

        private bool ValidateHost()
        {
            // don't check host name when editing multiple folders
            if (_Type != EditState.New && _Type != EditState.Edit)
                return true;
            
            edHost.Text = edHost.Text.Trim();
            // When a handler is attached it decides whether the host may be used, receiving the
            // trimmed host and the first folder id, or -1 when there is none.
            if( PreHostUpdateEvent != null )
            {
                long _FolderId = FoldersIds != null && FoldersIds.Length>0 ? FoldersIds[0] : -1;
		        // A false result shows the licence message with _MaxHosts and blocks the save;
		        // unlike the other validators, it does not switch tabs or move the focus.
		        if( !PreHostUpdateEvent(edHost.Text, _FolderId) )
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
    }

}
