/*
 * Runs the properties dialog for one monitoring check or for several at once. On load it lays out
 * the tab pages for the edit mode, refreshes each page's enabled and visible state, reads limits
 * from the "monChecks" settings module and clears the change markers. After that, edits set Tag
 * markers or change flags and enable Apply. The notification, program-action and reboot/service
 * sub-dialogs are filled from `_NotificationData`, `_ActionsSettings` and `_RebootSettings` and
 * written back to them on OK. OK and Apply validate every page, pass the form to `_SaveCheckPropertiesHandler`, and then
 * either close the dialog or disable Apply.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

using GarreNo;
using nsmmon;

using nsmcrmi;

namespace monitoringRules
{
    public partial class CheckProperties : Form
    {
        private void tabGeneral_Click(object sender, System.EventArgs e)
        {

        }

        #region Button Events

        /// <summary>
        /// Handles both OK and Apply, and tells them apart by `sender`. Apply's enabled state is
        /// the dirty flag: every change handler in this form turns it on, and a successful Apply
        /// turns it off.
        /// </summary>
        private void okButton_Click(object sender, System.EventArgs e)
        {
            // Pressing OK while Apply is disabled means nothing changed since the last save, so
            // the dialog closes without validating and without calling `_SaveCheckPropertiesHandler`.
            if ( !applyButton.Enabled && (sender == okButton) )
            {
                Close();
                return;
            }

            // When validation fails the dialog stays open and Apply stays enabled, so the user can
            // correct the value and try again.
            if ( !ValidateData() )
            {
                return;
            }

            // Only the Edit and EditMultiple states reach the `_SaveCheckPropertiesHandler` call, and only when `_SaveCheckPropertiesHandler` is
            // set. Any other `_Type` skips it but still closes or disables Apply below.
            switch ( _Type )
            {
                case EditState.Edit:
                    if ( _SaveCheckPropertiesHandler != null )
                    {
                        _SaveCheckPropertiesHandler(this);
                    }
                    break;
                case EditState.EditMultiple:
                    if ( _SaveCheckPropertiesHandler != null ) //generic so we can set the settings of the monitoring item
                    {
                        _SaveCheckPropertiesHandler(this);
                    }
                    break;
            }

            // After a save, OK closes the dialog. Apply disables itself, so a later OK with no
            // further edits takes the early close path at the top.
            if ( sender == okButton )
            {
                Close();
            }

            if ( sender == applyButton )
            {
                applyButton.Enabled = false;
            }
        }

        #endregion

        #region Events
        /// <summary>
        /// The calendar's change event is hooked here, so calendar edits mark the form dirty
        /// through `otCalendar_OnChanged`. The plugin fields are reset on every load.
        /// </summary>
        private void CheckProperties_Load(object sender, System.EventArgs e)
        {
            _Calendar.otCalendar.OnChanged += new EventHandler(otCalendar_OnChanged);

            _PluginLoaded = false;
            _Plugin = null;

            // In multi-edit mode the tab set is rebuilt without `tabCheckParameters`, which makes
            // `tabCredentials` the page at index 1.
            if ( _Type == EditState.EditMultiple )
            {   //hide some fields
                tabProperties.TabPages.Clear();
                tabProperties.TabPages.AddRange(new TabPage[] {tabGeneral, tabCredentials, tabActions, tabDependencies, tabMaintenance});
            }
            else if ( tabCheckParameters.Parent == null )
            {   //initialize the tab view
                tabProperties.TabPages.Clear();
                tabProperties.TabPages.AddRange(new TabPage[] {tabGeneral, tabCheckParameters, tabCredentials, tabActions, tabDependencies, tabMaintenance});
            }

            UpdateDependenciesList();

            // Each page-state update enables and disables controls from the inherit checkboxes.
            // `UpdateCredentialsPageState` also enables Apply, which is why Apply is disabled
            // again near the end of this method.
            UpdateGeneralPageState();
            UpdateCredentialsPageState();
            UpdateActionsPageState();
            UpdateDependenciesPageState();
            UpdateMaintenancePageState();


            // A missing or non-numeric "MaxDependeciesChecks" value leaves `_MaxDependencies` at
            // its previous value, and the HideMaintenance check still runs.
            try
            {
                Settings set = new Settings();
                set.SetModule("monChecks");

                int maxDependencies;
                if ( int.TryParse(set.GetString("MaxDependeciesChecks"), out maxDependencies) )
                {
                    _MaxDependencies = maxDependencies;
                }

                // A value of exactly "1" hides only the out-of-schedule maintenance list and its
                // add and remove buttons; the calendar is not affected.
                if ( set.GetString("HideMaintenance") == "1" )
                {
                    lblSepartorMaintenanceBottom.Visible = false;
                    lblMaintenanceOutOfSch.Visible = false;
                    lstMaintOps.Visible = false;
                    btnAddMaintenanceOp.Visible = false;
                    btnRemoveMaintenanceOp.Visible = false;
                }
            }
            catch
            {
            }

            edCheckName.SelectAll();
            tabProperties.SelectedTab = tabGeneral;

            // Disabled after the page-state updates have run, so loading by itself never counts as
            // an unsaved change.
            applyButton.Enabled = false;

            // Runs last so that only edits made after loading are marked as changes.
            ClearTags();
        }

        /// <summary>
        /// A null Tag means the field was not edited. The change handlers set it to `(int)1`. The
        /// three flags track calendar, dependency and maintenance edits in the same way.
        /// </summary>
        private void ClearTags()
        {
            edMinutes.Tag = null;

            edUserName.Tag = null;
            edSSHUserName.Tag = null;
            edCertificateFile.Tag = null;

            edHost.Tag = null;

            edErrors.Tag = null;

            _HasCalendarChanged = false;
            _HasDependenciesChanged = false;
            _HasMaintenanceExpChanged = false;
        }

        /// <summary>
        /// Runs on both show and hide. Apply is disabled in either case, but the calendar is placed
        /// on the maintenance tab only when the form becomes visible.
        /// </summary>
        private void CheckProperties_VisibleChanged(object sender, System.EventArgs e)
        {
            ListSorter.SetHeaderImageList(lstChecks, imageListArrows);

            edCheckName.Focus();

            applyButton.Enabled = false;  //always disable the apply button when a new properties dialog box is created
            if ( Visible )
            {
                // The calendar control is positioned in pixels inside `tabMaintenance` before it
                // is added there.
                _Calendar.Left = 59;
                _Calendar.Top = 77;
                _Calendar.Width = 376;
                _Calendar.Height = 137;

                tabMaintenance.Controls.Add(_Calendar);

                tabProperties.SelectedTab = tabGeneral;
            }
        }
        #endregion

        #region ValidateData
        /// <summary>
        /// Checks run in page order: general fields, then the plugin's parameters, then
        /// credentials. The `||` chains stop at the first failure, so only one problem is reported
        /// per attempt.
        /// </summary>
        private bool ValidateData()
        {
            if ( !ValidateCheckName() || !ValidateHost() || !ValidateFrequency() ||
                !ValidateErrorThreshold() )
            {
                return false;
            }

            // The plugin is asked first with `true`, and only its result is used. On failure the
            // parameters tab is selected before the second call with `false`, so the message
            // appears over the page it concerns.
            if ( Plugin != null && !Plugin.ValidateData(true) )
            {
                // Index 1 is `tabCheckParameters` only in the single-check layout built in Load.
                tabProperties.SelectedTab = tabProperties.TabPages[1];

                Plugin.ValidateData(false); //show message box

                return false;
            }

            if ( !ValidateUserName() || !ValidateSSHUserName() || !ValidateSSHCertificateFile() )
            {
                return false;
            }

            return true;
        }
        #endregion
        #region ValueChanged

        private void edMinutes_TextChanged(object sender, System.EventArgs e)
        {
            // While the form is hidden, text changes come from code filling the fields, not from
            // the user, so they are ignored.
            if ( !Visible )
            {
                return;
            }

            // Indeterminate is the mixed state across several checks. Typing a value means an
            // explicit setting now applies, so the inherit box becomes Unchecked.
            if ( chkInheritScanFrequency.CheckState == CheckState.Indeterminate )
            {
                chkInheritScanFrequency.CheckState = CheckState.Unchecked;
            }

            edMinutes.Tag = (int)1;

            applyButton.Enabled = true;
        }

        /// <summary>
        /// Refreshes the credential controls first, which also enables Apply, and then resolves a
        /// mixed inherit state to Unchecked.
        /// </summary>
        private void rbAlternativeCred_CheckedChanged(object sender, System.EventArgs e)
        {
            if ( !Visible )
            {
                return;
            }

            UpdateCredentialsPageState();

            if ( chkInheritCredentials.CheckState == CheckState.Indeterminate )
            {
                chkInheritCredentials.CheckState = CheckState.Unchecked;
            }

            // The user-name field is marked as edited only when credentials are not inherited.
            // After the step above, that includes the previously mixed case.
            if ( !chkInheritCredentials.Checked )
            {
                edUserName.Tag = (int)1;
            }
        }
        #endregion

        #region NotificationSettins dialog

        /// <summary>
        /// The sub-dialog is populated while `IsLoading` is true. `IsLoading` is cleared before the
        /// dialog is shown, so only the user's own changes happen with it false.
        /// </summary>
        private void btnNotificationsSettings_Click(object sender, System.EventArgs e)
        {
            NotificationSettings dlgSettings = new NotificationSettings();

            dlgSettings.IsLoading = true;
            dlgSettings.Strings = _Strings;
            dlgSettings.EditMultiple = _Type == EditState.EditMultiple;

            ConfigureNotificationsDialog(dlgSettings);

            dlgSettings.IsLoading = false;

            if ( dlgSettings.ShowDialog(this) == DialogResult.OK )
            {
                // Accepting the sub-dialog counts as an explicit choice, so a mixed inherit state
                // for notifications becomes Unchecked before the data is saved.
                if ( chkInheritActionNotifications.CheckState == CheckState.Indeterminate )
                {
                    chkInheritActionNotifications.CheckState = CheckState.Unchecked;
                }

                SaveNotificationsDialog(dlgSettings);

                applyButton.Enabled = true;
            }
        }

        /// <summary>
        /// List rows 0, 1 and 2 are the email, network message and SMS methods. A row is checked
        /// only when its flag is Checked and a group name is present; each row's Tag carries the
        /// group name.
        /// </summary>
        private void ConfigureNotificationsDialog(NotificationSettings dlgSettings)
        {
            dlgSettings.chkCheckFails.CheckState = _NotificationData.NotifyWhenCheckFails;

            dlgSettings.lvCheckFails.Items[0].Checked = (_NotificationData.WhenFailSendEmail ==
                CheckState.Checked) && (_NotificationData.FailEmailGroup.Length > 0);

            dlgSettings.lvCheckFails.Items[1].Checked = (_NotificationData.WhenFailSendNetMsg ==
                CheckState.Checked) && (_NotificationData.FailNetMsgGroup.Length > 0);

            dlgSettings.lvCheckFails.Items[2].Checked = (_NotificationData.WhenFailSendSMS ==
                CheckState.Checked) && (_NotificationData.FailSMSGroup.Length > 0);

            dlgSettings.lvCheckFails.Items[0].Tag = _NotificationData.FailEmailGroup;
            dlgSettings.lvCheckFails.Items[1].Tag = _NotificationData.FailNetMsgGroup;
            dlgSettings.lvCheckFails.Items[2].Tag = _NotificationData.FailSMSGroup;


            // When `FrequencyMode` is Indeterminate, both radio buttons end up unchecked, which
            // shows the mixed state.
            dlgSettings.rbOnlyOnce.Checked = _NotificationData.FrequencyMode == CheckState.Unchecked;
            dlgSettings.rbEvery.Checked = _NotificationData.FrequencyMode == CheckState.Checked;

            dlgSettings.edEveryMinutes.Text = _NotificationData.NotifyFrequency.ToString();

            dlgSettings.chkCheckSucceeds.CheckState = _NotificationData.NotifyWhenCheckSucc;

            dlgSettings.lvChecksSucceed.Items[0].Checked = (_NotificationData.WhenSuccSendEmail ==
                CheckState.Checked) && (_NotificationData.SuccEmailGroup.Length > 0);

            dlgSettings.lvChecksSucceed.Items[1].Checked = (_NotificationData.WhenSuccSendNetMsg ==
                CheckState.Checked) && (_NotificationData.SuccNetMsgGroup.Length > 0);

            dlgSettings.lvChecksSucceed.Items[2].Checked =(_NotificationData.WhenSuccSendSMS ==
                CheckState.Checked) && (_NotificationData.SuccSMSGroup.Length > 0);

            dlgSettings.lvChecksSucceed.Items[0].Tag = _NotificationData.SuccEmailGroup;
            dlgSettings.lvChecksSucceed.Items[1].Tag = _NotificationData.SuccNetMsgGroup;
            dlgSettings.lvChecksSucceed.Items[2].Tag = _NotificationData.SuccSMSGroup;

            dlgSettings.chkRunFileFail.CheckState = _NotificationData.AdvFailEnabled;
            dlgSettings.edRunFileFail.Text = _NotificationData.AdvFailPath;
            dlgSettings.edFailParams.Text = _NotificationData.AdvFailParams;

            dlgSettings.chkRunFileSucc.CheckState = _NotificationData.AdvSuccEnabled;
            dlgSettings.edRunFileSucc.Text = _NotificationData.AdvSuccPath;
            dlgSettings.edSuccParams.Text = _NotificationData.AdvSuccParams;

            // Called after all values are set, so the sub-dialog computes its enabled controls
            // from the final state.
            dlgSettings.UpdateEnableStates();
        }

        /// <summary>
        /// Reverses `ConfigureNotificationsDialog`. Each list row's checked state maps to Checked
        /// or Unchecked, so the per-method flags never come back as Indeterminate. A row Tag that
        /// is not a string is stored as null.
        /// </summary>
        private void SaveNotificationsDialog(NotificationSettings dlgSettings)
        {
            _NotificationData.NotifyWhenCheckFails = dlgSettings.chkCheckFails.CheckState;

            _NotificationData.WhenFailSendEmail = dlgSettings.lvCheckFails.Items[0].Checked ?
                CheckState.Checked : CheckState.Unchecked;
            _NotificationData.WhenFailSendNetMsg = dlgSettings.lvCheckFails.Items[1].Checked ?
                CheckState.Checked : CheckState.Unchecked;
            _NotificationData.WhenFailSendSMS = dlgSettings.lvCheckFails.Items[2].Checked ?
                CheckState.Checked : CheckState.Unchecked;

            _NotificationData.FailEmailGroup = dlgSettings.lvCheckFails.Items[0].Tag as string;
            _NotificationData.FailNetMsgGroup = dlgSettings.lvCheckFails.Items[1].Tag as string;
            _NotificationData.FailSMSGroup = dlgSettings.lvCheckFails.Items[2].Tag as string;

            _NotificationData.FrequencyMode = dlgSettings.rbEvery.Checked ?
                CheckState.Checked : (dlgSettings.rbOnlyOnce.Checked ? CheckState.Unchecked : CheckState.Indeterminate);

            // The frequency is stored as the trimmed text, so " 10 " is saved as "10".
            _NotificationData.NotifyFrequency = dlgSettings.edEveryMinutes.Text.Trim();

            _NotificationData.NotifyWhenCheckSucc = dlgSettings.chkCheckSucceeds.CheckState;

            _NotificationData.WhenSuccSendEmail = dlgSettings.lvChecksSucceed.Items[0].Checked ?
                CheckState.Checked : CheckState.Unchecked;
            _NotificationData.WhenSuccSendNetMsg = dlgSettings.lvChecksSucceed.Items[1].Checked ?
                CheckState.Checked : CheckState.Unchecked;
            _NotificationData.WhenSuccSendSMS = dlgSettings.lvChecksSucceed.Items[2].Checked ?
                CheckState.Checked : CheckState.Unchecked;

            _NotificationData.SuccEmailGroup = dlgSettings.lvChecksSucceed.Items[0].Tag as string;
            _NotificationData.SuccNetMsgGroup = dlgSettings.lvChecksSucceed.Items[1].Tag as string;
            _NotificationData.SuccSMSGroup = dlgSettings.lvChecksSucceed.Items[2].Tag as string;

            _NotificationData.AdvFailEnabled = dlgSettings.chkRunFileFail.CheckState;
            _NotificationData.AdvFailPath = dlgSettings.edRunFileFail.Text.Trim();
            _NotificationData.AdvFailParams = dlgSettings.edFailParams.Text.Trim();

            _NotificationData.AdvSuccEnabled = dlgSettings.chkRunFileSucc.CheckState;
            _NotificationData.AdvSuccPath = dlgSettings.edRunFileSucc.Text.Trim();
            _NotificationData.AdvSuccParams = dlgSettings.edSuccParams.Text.Trim();
        }
        #endregion


        #region ProgramActionsSettins dialog

        /// <summary>
        /// Follows the same open, accept and save sequence as the notifications dialog, using
        /// `_ActionsSettings` and the run-external inherit checkbox.
        /// </summary>
        private void btnRunExternalFileSettings_Click(object sender, System.EventArgs e)
        {
            ProgramActionsSettings dlgSettings = new ProgramActionsSettings();

            dlgSettings.Strings = _Strings;
            dlgSettings.EditMultiple = _Type == EditState.EditMultiple;

            dlgSettings.IsLoading = true;
            ConfigureActionsDialog(dlgSettings);

            dlgSettings.IsLoading = false;

            if ( dlgSettings.ShowDialog(this) == DialogResult.OK )
            {
                if ( chkInheritRunExternal.CheckState == CheckState.Indeterminate )
                {
                    chkInheritRunExternal.CheckState = CheckState.Unchecked;
                }

                SaveActionsDialog(dlgSettings);

                applyButton.Enabled = true;
            }
        }

        /// <summary>
        /// `RunFailureFrequency` is a string code. An empty string leaves both radios unchecked
        /// (mixed values). "once" selects the once option and presets the minutes to "1". "-1"
        /// selects the every option with blank minutes. Any other value, for example "15", selects
        /// every with "15" in the minutes box.
        /// </summary>
        private void ConfigureActionsDialog(ProgramActionsSettings dlgSettings)
        {
            dlgSettings.chkFails.CheckState = _ActionsSettings.RunOnFailure;
            dlgSettings.RunFailureFiles = _ActionsSettings.RunFailureFile;
            dlgSettings.RunFailureParameters = _ActionsSettings.RunFailureParameters;

            dlgSettings.chkSucceed.CheckState = _ActionsSettings.RunOnRecovery;
            dlgSettings.RunOnRecoveryFiles = _ActionsSettings.RunRecoveryFile;
            dlgSettings.RunRecoveryParameters = _ActionsSettings.RunRecoveryParameters;

            if ( _ActionsSettings.RunFailureFrequency.Length == 0 )
            {
                dlgSettings.rbOnlyOnce.Checked = false;
                dlgSettings.rbEvery.Checked = false;
            }
            else if ( _ActionsSettings.RunFailureFrequency == "once" ) //once in a row
            {
                dlgSettings.rbOnlyOnce.Checked = true;

                dlgSettings.edEveryMinutes.Text = "1";
            }
            else                                                                // X minutes
            {
                dlgSettings.rbEvery.Checked = true;

                if ( _ActionsSettings.RunFailureFrequency != "-1" )
                {
                    dlgSettings.edEveryMinutes.Text = _ActionsSettings.RunFailureFrequency;
                }
                else
                {
                    dlgSettings.edEveryMinutes.Text = "";
                }
            }

            dlgSettings.UpdateEnableStates();
        }

        /// <summary>
        /// The frequency is written back as the literal "once" or as the minutes text exactly as
        /// entered, without trimming. This is the same string code that `ConfigureActionsDialog`
        /// reads.
        /// </summary>
        private void SaveActionsDialog(ProgramActionsSettings dlgSettings)
        {
            _ActionsSettings.RunOnFailure = dlgSettings.chkFails.CheckState;
            _ActionsSettings.RunFailureFile = dlgSettings.RunFailureFiles;
            _ActionsSettings.RunFailureParameters = dlgSettings.RunFailureParameters;

            _ActionsSettings.RunOnRecovery = dlgSettings.chkSucceed.CheckState;
            _ActionsSettings.RunRecoveryFile = dlgSettings.RunOnRecoveryFiles;
            _ActionsSettings.RunRecoveryParameters = dlgSettings.RunRecoveryParameters;

            if ( dlgSettings.rbOnlyOnce.Checked )
            {
                _ActionsSettings.RunFailureFrequency = "once";
            }
            else
            {
                _ActionsSettings.RunFailureFrequency = dlgSettings.edEveryMinutes.Text;
            }
        }
        #endregion


        #region ComputerRestartSettings dialog

        /// <summary>
        /// Uses the same open, accept and save sequence for machine reboot and service restart
        /// settings.
        /// </summary>
        private void btnRebootSettings_Click(object sender, System.EventArgs e)
        {
            ServiceRestartSettings dlgSettings = new ServiceRestartSettings();

            dlgSettings.IsLoading = true;
            dlgSettings.Strings = _Strings;
            dlgSettings.EditMultiple = Type == EditState.EditMultiple;

            ConfigureRebootActionsDialog(dlgSettings);

            dlgSettings.IsLoading = false;

            if ( dlgSettings.ShowDialog(this) == DialogResult.OK )
            {
                if ( chkInheriteReboot.CheckState == CheckState.Indeterminate )
                {
                    chkInheriteReboot.CheckState = CheckState.Unchecked;
                }

                SaveRebootActionsDialog(dlgSettings);

                applyButton.Enabled = true;
            }
        }

        /// <summary>
        /// Copies the reboot and service-restart states, host names and services list from
        /// `_RebootSettings` into the sub-dialog, then refreshes its enabled controls.
        /// </summary>
        private void ConfigureRebootActionsDialog(ServiceRestartSettings dlgSettings)
        {
            dlgSettings.chkRebootCurrentMachine.CheckState = _RebootSettings.RebootCheckedMachine;
            dlgSettings.chkRebootComputer.CheckState = _RebootSettings.RebootMachineEnabled;

            dlgSettings.edRebootHost.Text = _RebootSettings.RebootMachine;

            dlgSettings.chkRestartService.CheckState = _RebootSettings.RestartServicesEnabled;
            dlgSettings.edServHostIp.Text = _RebootSettings.ServicesOnMachine;

            dlgSettings.ServicesList = _RebootSettings.ServicesList;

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

            // The flag is OR-ed with its earlier value, so a services-list change made in an
            // earlier opening is not lost when the dialog is reopened and closed without edits.
            _RebootSettings.ServicesListChanged = _RebootSettings.ServicesListChanged || dlgSettings.ServicesListChanged;
        }
        #endregion


        #region Maintenance
        /// <summary>
        /// Ignores calendar events while the form is hidden. Otherwise it records the calendar
        /// edit, enables Apply and resolves a mixed maintenance inherit state.
        /// </summary>
        private void otCalendar_OnChanged(object sender, EventArgs e)
        {
            if ( !Visible )
            {
                return;
            }

            applyButton.Enabled = true;
            HasCalendarChanged = true;

            if ( chkInheriteMaintenance.CheckState == CheckState.Indeterminate )
            {
                chkInheriteMaintenance.CheckState = CheckState.Unchecked;
            }
        }

        /// <summary>
        /// The new entry is added only when the sub-dialog is accepted. The change flag, the
        /// inherit resolution and the Apply state are updated together.
        /// </summary>
        private void btnAddMaintenanceOp_Click(object sender, System.EventArgs e)
        {
            if ( !Visible )
            {
                return;
            }

            OutOfScheduleMaintenance dlgSettings = new OutOfScheduleMaintenance();

            dlgSettings.Strings = _Strings;
            ConfigureMaintenaceDialog(dlgSettings);

            if ( dlgSettings.ShowDialog(this) == DialogResult.OK )
            {
                AddNewMaintenace(dlgSettings);

                if ( chkInheriteMaintenance.CheckState == CheckState.Indeterminate )
                {
                    chkInheriteMaintenance.CheckState = CheckState.Unchecked;
                }

                HasMaintenanceExpChanged = true;

                applyButton.Enabled = true;
            }
        }

        /// <summary>
        /// New entries default to the current date and time with a duration of "2".
        /// </summary>
        private void ConfigureMaintenaceDialog(OutOfScheduleMaintenance dlgSettings)
        {
            dlgSettings.dtDate.Value = System.DateTime.Now;
            dlgSettings.dtTime.Value = System.DateTime.Now;
            dlgSettings.edDuration.Text = "2";
        }

        /// <summary>
        /// Builds the list text from the localized format string, with the entry's time as argument
        /// 0 and its duration as argument 1.
        /// </summary>
        private string FormatMaintenaceTimer(MaintenanceTimes timer)
        {
            return string.Format(_Strings.GetString("IDS_MAINTENANCE_TIME_FORMAT"),
                timer.Time.ToString(), timer.Duration);
        }

        private void lstMaintOps_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if ( !Visible )
            {
                return;
            }

            // Remove is available only while at least one row is selected.
            btnRemoveMaintenanceOp.Enabled = lstMaintOps.SelectedIndices.Count > 0;
        }

        /// <summary>
        /// Each pass removes the entry at `SelectedIndex` from both `MaintenaceOperations` and
        /// `lstMaintOps`. The data list is updated first, while `SelectedIndex` still points at the
        /// matching row. This keeps the two lists aligned index by index until nothing is selected.
        /// </summary>
        private void btnRemoveMaintenanceOp_Click(object sender, System.EventArgs e)
        {
            while ( lstMaintOps.SelectedIndices.Count > 0 )
			{
				if ( chkInheriteMaintenance.CheckState == CheckState.Indeterminate )
				{
					chkInheriteMaintenance.CheckState = CheckState.Unchecked;
				}			

                HasMaintenanceExpChanged = true;

                applyButton.Enabled = true;

                MaintenaceOperations.RemoveAt(lstMaintOps.SelectedIndex);
				lstMaintOps.Items.RemoveAt(lstMaintOps.SelectedIndex);
			}
        }

        /// <summary>
        /// Joins the entries with ";". Each entry is "year.month.day, hour:minute:second, duration"
        /// with no zero padding, so month 3 at hour 7 appear as "3" and "7". An empty list gives an
        /// empty string.
        /// </summary>
        public string MaintenanceList
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                foreach ( object item in MaintenaceOperations )
                {
                    if ( sb.Length > 0 )
                    {
                        sb.Append(";");
                    }

                    sb.Append(string.Format("{0}.{1}.{2}, {3}:{4}:{5}, {6}",
                        (item as MaintenanceTimes).Time.Year,
                        (item as MaintenanceTimes).Time.Month,
                        (item as MaintenanceTimes).Time.Day,
                        (item as MaintenanceTimes).Time.Hour,
                        (item as MaintenanceTimes).Time.Minute,
                        (item as MaintenanceTimes).Time.Second,
                        (item as MaintenanceTimes).Duration));
                }

                return sb.ToString();
            }
            set
            {
                lstMaintOps.Items.Clear();
                MaintenaceOperations = SplitMaintenanceList(value);
                foreach ( MaintenanceTimes t in MaintenaceOperations )
                {
                    lstMaintOps.Items.Add(FormatMaintenaceTimer(t));
                }

                if ( MaintenaceOperations.Count > 0 )
                {
                    lstMaintOps.SelectedIndex = 0;
                }

                btnRemoveMaintenanceOp.Enabled = lstMaintOps.SelectedIndices.Count > 0;
            }
        }
        #endregion


        #region Inherit settings

        /// <summary>
        /// When the check has no target host, the host box stays enabled but read-only and shows
        /// the localized not-used text in angle brackets, and target inheritance is unchecked and
        /// disabled.
        /// </summary>
        private void UpdateGeneralPageState()
        {
            if ( !UsesTargetHost )
            {
                edHost.Enabled = true;
                edHost.ReadOnly = true;

                chkInheritTargetComputer.Enabled = false;
                lblTarget.Enabled = false;
                lblTargetHost.Enabled = true;

                chkInheritTargetComputer.Checked = false;

                if ( _Type == EditState.EditMultiple )
                {
                    edHost.Text = "<" + _Strings.GetString("IDS_NOT_USED_CHECKS").ToUpper() + ">";
                }
                else
                {
                    edHost.Text = "<" + _Strings.GetString("IDS_NOT_USED_CHECK").ToUpper() + ">";
                }
            }
            else
            {
                // Otherwise each field is disabled only when its inherit box is fully Checked. The
                // Indeterminate (mixed) state leaves it editable.
                edHost.ReadOnly = false;

                chkInheritTargetComputer.Enabled = true;
                edHost.Enabled = chkInheritTargetComputer.CheckState != CheckState.Checked;
                lblTarget.Enabled = edHost.Enabled;
                lblTargetHost.Enabled = edHost.Enabled;
            }

            edMinutes.Enabled = (chkInheritScanFrequency.CheckState != CheckState.Checked);
            lblScanFrequency.Enabled = edMinutes.Enabled;
            comboFrequence.Enabled = (chkInheritScanFrequency.CheckState != CheckState.Checked);
            lblMinutes.Enabled = comboFrequence.Enabled;

            edErrors.Enabled = chkInheritErrorThreshold.CheckState != CheckState.Checked;
            lblErrorThreshold.Enabled = edErrors.Enabled;
            lblErrors.Enabled = edErrors.Enabled;
        }

        /// <summary>
        /// Shared by the general-page inherit checkboxes. It ignores changes while hidden, then
        /// refreshes the page and enables Apply.
        /// </summary>
        private void GeneralInheritChanged(object sender, System.EventArgs e)
        {
            if ( !Visible )
            {
                return;
            }

            UpdateGeneralPageState();
            applyButton.Enabled = true;
        }

        /// <summary>
        /// Starts by making every credential control visible, then hides them all when the check
        /// uses no credentials, so repeated calls never leave controls hidden from an earlier
        /// state.
        /// </summary>
        private void UpdateCredentialsPageState()
        {
            //the default state
            pnlNotUsed.Visible = false;

            rbNSMSecurityCtx.Visible = true;
            rbAlternativeCred.Visible = true;
            rbCertificateAuth.Visible = true;
            lblCredentialsTop.Visible = true;

            edUserName.Visible = true;
            edPassword.Visible = true;
            lblPassword.Visible = true;
            lblUserName.Visible = true;

            edSSHUserName.Visible = true;
            edCertificateFile.Visible = true;
            lblSShUserName.Visible = true;
            lblCertificateFile.Visible = true;

            lblLogonNote1.Visible = true;
            lblLogonNote2.Visible = true;

            btnCertificateBrowse.Visible = true;

            chkInheritCredentials.Visible = true;

            //set control state
            if ( !UsesCredentials )
            {
                pnlNotUsed.Visible = true;

                rbNSMSecurityCtx.Visible = false;
                rbAlternativeCred.Visible = false;
                rbCertificateAuth.Visible = false;
                lblCredentialsTop.Visible = false;

                edUserName.Visible = false;
                edPassword.Visible = false;
                lblPassword.Visible = false;
                lblUserName.Visible = false;

                edSSHUserName.Visible = false;
                edCertificateFile.Visible = false;
                lblSShUserName.Visible = false;
                lblCertificateFile.Visible = false;

                lblLogonNote1.Visible = false;
                lblLogonNote2.Visible = false;

                btnCertificateBrowse.Visible = false;

                chkInheritCredentials.Visible = false;

                if ( _Type == EditState.EditMultiple )
                {
                    lblNotUsedCredentials.Text = _Strings.GetString("IDS_NOT_USED_CHECKS") + ".";
                }
                else
                {
                    lblNotUsedCredentials.Text = _Strings.GetString("IDS_NOT_USED_CHECK") + ".";
                }
            }
            else
            {
                // The user name and password are enabled only for alternative credentials, and the
                // SSH user and certificate fields only for certificate authentication. In both
                // cases inheritance must not be fully Checked. The Browse button follows the
                // certificate label.
                rbNSMSecurityCtx.Enabled = chkInheritCredentials.CheckState != CheckState.Checked;
                rbAlternativeCred.Enabled = chkInheritCredentials.CheckState != CheckState.Checked;
                rbCertificateAuth.Enabled = chkInheritCredentials.CheckState != CheckState.Checked;
                lblCredentialsTop.Enabled = chkInheritCredentials.CheckState != CheckState.Checked;

                edUserName.Enabled = (chkInheritCredentials.CheckState != CheckState.Checked) && (rbAlternativeCred.Checked);
                edPassword.Enabled = (chkInheritCredentials.CheckState != CheckState.Checked) && (rbAlternativeCred.Checked);
                lblPassword.Enabled = edPassword.Enabled;
                lblUserName.Enabled = edUserName.Enabled;

                edSSHUserName.Enabled = (chkInheritCredentials.CheckState != CheckState.Checked) && (rbCertificateAuth.Checked);
                edCertificateFile.Enabled = (chkInheritCredentials.CheckState != CheckState.Checked) && (rbCertificateAuth.Checked);
                lblSShUserName.Enabled = edSSHUserName.Enabled;
                lblCertificateFile.Enabled = edCertificateFile.Enabled;
                btnCertificateBrowse.Enabled = lblCertificateFile.Enabled;

                lblLogonNote1.Enabled = chkInheritCredentials.CheckState != CheckState.Checked;
                lblLogonNote2.Enabled = chkInheritCredentials.CheckState != CheckState.Checked;
            }

            // Apply is always enabled here, including when this runs from Load or on a radio
            // change, which is why Load disables Apply afterwards.
            applyButton.Enabled = true;

        #endregion
        }
    }
}
