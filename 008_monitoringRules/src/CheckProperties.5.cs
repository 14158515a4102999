/*
 * Runs the property dialog for editing one check or several checks at once, and moves values
 * between the form's pages and three settings sub-dialogs plus a maintenance list. Load and
 * VisibleChanged arrange the tabs, refresh every page's enabled state and then switch Apply off,
 * so that only later user edits turn it back on. User edits go through handlers that do nothing
 * while the form is hidden; they resolve an Indeterminate inherit box to Unchecked, mark the
 * change through a control Tag or a Has...Changed flag, and enable Apply. OK and Apply share one
 * handler that validates every page in order before committing.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using GarreNo;
using nsmcrmi;
using AxCalendarX;
using System.Text;
using System.ServiceProcess;

namespace monitoringRules
{
    public partial class CheckProperties : System.Windows.Forms.Form
    {
        private void tabGeneral_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Shared by the OK and Apply buttons. The sender decides whether the form closes (OK) or
        /// Apply is switched off so that it reflects "nothing pending" again.
        /// </summary>
        private void okButton_Click(object sender, System.EventArgs e)
        {
            // A disabled Apply means nothing changed since load or the last apply, so OK closes
            // the form without validating or committing anything.
            if (!applyButton.Enabled && sender == okButton)
            {
                this.Close();
                return;
            }

            // Validation failure leaves the form open; ValidateData has already moved focus or the
            // selected tab to the problem.
            if (!ValidateData())
                return;

            // Both edit states make the same bb call; any other EditState value skips it but still
            // closes or disables Apply below.
            switch (_Type)
            {
                case EditState.Edit:
                    if (bb != null)
                        bb(this);
                    break;
                case EditState.EditMultiple:
                    if (bb != null)
                        bb(this);
                    break;
            }

            if (sender == okButton)
                this.Close();

            if (sender == applyButton)
                applyButton.Enabled = false;
        }

        /// <summary>
        /// Sets up the dialog for the current _Type, then turns Apply off and clears the change
        /// markers last, so that nothing done during setup counts as a user change.
        /// </summary>
        private void CheckProperties_Load(object sender, System.EventArgs e)
        {
            // Calendar edits reach otCalendar_OnChanged, which marks the maintenance schedule as
            // changed.
            _Calendar.otCalendar.OnChanged += new EventHandler(otCalendar_OnChanged);
            _PluginLoaded = false;
            _Plugin = null;
            Settings s;

            // The tab set is rebuilt, not toggled. Multiple edit drops the parameters tab, and a
            // later single edit puts it back in its fixed position only when it was removed before
            // (Parent is null).
            if (_Type == EditState.EditMultiple)
            {
                tabProperties.TabPages.Clear();
                tabProperties.TabPages.AddRange(new TabPage[] { tabGeneral, tabCredentials, tabActions, tabDependencies, tabMaintenance }); // avoid showing check parameters tab in case of editing multiple checks
            } else if (tabCheckParameters.Parent == null)
            {
                tabProperties.TabPages.Clear();
                tabProperties.TabPages.AddRange(new TabPage[]{ tabGeneral, tabCheckParameters, tabCredentials, tabActions, tabDependencies, tabMaintenance});
            }

            // Each Update...PageState call sets enabled and visible states from the inherit boxes.
            // The Credentials and Actions calls also enable Apply, which the assignment after the
            // settings block undoes.
            UpdateDependenciesList();
            UpdateGeneralPageState();
            UpdateCredentialsPageState();
            UpdateActionsPageState();
            UpdateDependenciesPageState();
            UpdateMaintenancePageState();
            // Any exception while reading the module settings is swallowed. Every setting not yet
            // read then keeps its current value, including a HideMaintenance flag that is never
            // reached.
            try
            {
                s = new Settings();
                s.SetModule("monChecks");
                // A missing or non-numeric value keeps the default, and HideMaintenance is still read.
                int maxDependencies;
                if (Int32.TryParse(s.GetString("MaxDependeciesChecks"), out maxDependencies))
                    _MaxDependencies = maxDependencies;
                // Only the exact string "1" hides the out-of-schedule maintenance controls; any
                // other value leaves them as they are.
                if (s.GetString("HideMaintenance") == "1")
                {
                    lblSepartorMaintenanceBottom.Visible = false;
                    lblMaintenanceOutOfSch.Visible = false;
                    lstMaintOps.Visible = false;
                    btnAddMaintenanceOp.Visible = false;
                    btnRemoveMaintenanceOp.Visible = false;
                }

            }
            catch { }

            edCheckName.SelectAll();

            tabProperties.SelectedTab = tabGeneral;
            // Must come after the Update...PageState calls, because they enable Apply as a side
            // effect.
            applyButton.Enabled = false;

            ClearTags();
        }

        /// <summary>
        /// Resets every change marker. A non-null Tag on an edit box, set by its change handler
        /// (edMinutes_TextChanged stores 1), shows that the user changed that value. The
        /// Has...Changed flags do the same for the calendar, dependencies and maintenance list.
        /// </summary>
        private void ClearTags()
        {
            edMinutes.Tag = null;               // these tags indicates if user changed these values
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
        /// Runs whenever visibility flips, both when the form is shown and when it is hidden, so
        /// Apply is switched off each time.
        /// </summary>
        private void CheckProperties_VisibleChanged(object sender, System.EventArgs e)
        {
            ListSorter.SetHeaderImageList(lstChecks, imageListArrows);
            edCheckName.Focus();
            applyButton.Enabled = false;
            // On show, the shared _Calendar control is placed on the maintenance tab at fixed
            // bounds. In WinForms, adding a control to another Controls collection also removes it
            // from its previous parent.
            if (Visible)
            {
                _Calendar.Left = 59;
                _Calendar.Top  = 77;
                _Calendar.Width = 376;
                _Calendar.Height = 137;
                tabMaintenance.Controls.Add(_Calendar);
                tabProperties.SelectedTab = tabGeneral;
            }
        }

        /// <summary>
        /// Checks run in a fixed order: name, host, frequency, error threshold, plugin parameters,
        /// user name, SSH user name, certificate file. The first failure stops the chain, so the
        /// user sees one problem at a time.
        /// </summary>
        private bool ValidateData()
        {
            if (!ValidateCheckName())
                return false;

            if (!ValidateHost())
                return false;

            if (!ValidateFrequency())
                return false;

            if (!ValidateErrorThreshold())
                return false;

            // The plugin is validated only when one is set. On failure the tab at index 1 is
            // selected, which is the check-parameters tab in the single-edit layout, before
            // ValidateData is called again with false.
            if ((Plugin != null) && !Plugin.ValidateData(true))
            {
                this.tabProperties.SelectedTab = this.tabProperties.TabPages[1];
                Plugin.ValidateData(false);
                return false;
            }

            if (!ValidateUserName())
                return false;

            if (!ValidateSSHUserName())
                return false;

            if (!ValidateSSHCertificateFile())
                return false;

            return true;
        }

        /// <summary>
        /// Ignored while hidden, so text filled in by code before the form is shown is not recorded
        /// as a user edit.
        /// </summary>
        private void edMinutes_TextChanged(object sender, System.EventArgs e)
        {
            if (!Visible)
                return;
            // Typing an explicit frequency resolves an Indeterminate inherit box to Unchecked,
            // because the typed value now applies.
            if (chkInheritScanFrequency.CheckState == CheckState.Indeterminate)
                chkInheritScanFrequency.CheckState = CheckState.Unchecked;
            edMinutes.Tag = 1;
            applyButton.Enabled = true;
        }

        /// <summary>
        /// Refreshes the credential fields for the newly selected radio button; that refresh also
        /// enables Apply.
        /// </summary>
        private void rbAlternativeCred_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!Visible)
                return;
            UpdateCredentialsPageState();
            if (chkInheritCredentials.CheckState == CheckState.Indeterminate)
                chkInheritCredentials.CheckState = CheckState.Unchecked;
            // The user-name Tag is marked only when credentials are not inherited, because
            // inherited credentials make the local fields irrelevant.
            if (!chkInheritCredentials.Checked)
                edUserName.Tag = 1;
        }

        /// <summary>
        /// Copies _NotificationData into a fresh dialog and writes it back only on OK. Cancel
        /// leaves _NotificationData and Apply untouched.
        /// </summary>
        private void btnNotificationsSettings_Click(object sender, System.EventArgs e)
        {
            NotificationSettings dlgSettings = new NotificationSettings();

            // IsLoading stays true while ConfigureNotificationsDialog fills the controls and is
            // cleared before the dialog is shown.
            dlgSettings.IsLoading = true;
            dlgSettings.Strings = _Strings;
            dlgSettings.EditMultiple = (_Type == EditState.EditMultiple);

            ConfigureNotificationsDialog(dlgSettings);

            dlgSettings.IsLoading = false;
            if ( dlgSettings.ShowDialog(this) == DialogResult.OK )
            {
                if (chkInheritActionNotifications.CheckState == CheckState.Indeterminate)
                    chkInheritActionNotifications.CheckState = CheckState.Unchecked;
                SaveNotificationsDialog(dlgSettings);
                applyButton.Enabled = true;
            }
        }

        /// <summary>
        /// Each list holds three items in a fixed order: index 0 is email, 1 is network message and
        /// 2 is SMS. SaveNotificationsDialog reads them back by the same indexes.
        /// </summary>
        private void ConfigureNotificationsDialog(NotificationSettings dlgSettings)
        {
            // checks fail
            dlgSettings.chkCheckFails.CheckState = _NotificationData.NotifyWhenCheckFails;

            // An item is shown ticked only if its send flag is Checked and its group string is
            // non-empty. For example, WhenFailSendEmail Checked with an empty FailEmailGroup is
            // shown unticked, and both Indeterminate and Unchecked also show as unticked.
            dlgSettings.lvCheckFails.Items[0].Checked = (_NotificationData.WhenFailSendEmail == CheckState.Checked) && 
                       (_NotificationData.FailEmailGroup.Length > 0);
            dlgSettings.lvCheckFails.Items[1].Checked = (_NotificationData.WhenFailSendNetMsg == CheckState.Checked) &&
                       (_NotificationData.FailNetMsgGroup.Length > 0);
            dlgSettings.lvCheckFails.Items[2].Checked = (_NotificationData.WhenFailSendSMS == CheckState.Checked) &&
                       (_NotificationData.FailSMSGroup.Length > 0);

            // The group string rides in the item's Tag, so the dialog can carry it through and
            // SaveNotificationsDialog can read it back.
            dlgSettings.lvCheckFails.Items[0].Tag = _NotificationData.FailEmailGroup;
            dlgSettings.lvCheckFails.Items[1].Tag = _NotificationData.FailNetMsgGroup;
            dlgSettings.lvCheckFails.Items[2].Tag = _NotificationData.FailSMSGroup;

            // FrequencyMode maps Unchecked to "only once" and Checked to "every". Indeterminate
            // leaves both radio buttons clear.
            dlgSettings.rbOnlyOnce.Checked = (_NotificationData.FrequencyMode == CheckState.Unchecked);      // send just once
            dlgSettings.rbEvery.Checked = (_NotificationData.FrequencyMode == CheckState.Checked);            // send periodatically     
            dlgSettings.edEveryMinutes.Text = _NotificationData.NotifyFrequency.ToString();

            // check succeeds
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

            // run external file at failure
            dlgSettings.chkRunFileFail.CheckState = _NotificationData.AdvFailEnabled;
            dlgSettings.edRunFileFail.Text = _NotificationData.AdvFailPath;
            dlgSettings.edFailParams.Text = _NotificationData.AdvFailParams;
            
            // run external file at success
            dlgSettings.chkRunFileSucc.CheckState = _NotificationData.AdvSuccEnabled;
            dlgSettings.edRunFileSucc.Text = _NotificationData.AdvSuccPath;
            dlgSettings.edSuccParams.Text = _NotificationData.AdvSuccParams;

            dlgSettings.UpdateEnableStates();            
        }

        /// <summary>
        /// The reverse of ConfigureNotificationsDialog, using the same item indexes.
        /// </summary>
        private void SaveNotificationsDialog(NotificationSettings dlgSettings)
        {
            _NotificationData.NotifyWhenCheckFails = dlgSettings.chkCheckFails.CheckState;
            // List items have only two states, so a send flag that was Indeterminate comes back as
            // Checked or Unchecked after the dialog is confirmed.
            _NotificationData.WhenFailSendEmail = (dlgSettings.lvCheckFails.Items[0].Checked)?CheckState.Checked:CheckState.Unchecked;
            _NotificationData.WhenFailSendNetMsg = (dlgSettings.lvCheckFails.Items[1].Checked)?CheckState.Checked:CheckState.Unchecked;
            _NotificationData.WhenFailSendSMS = (dlgSettings.lvCheckFails.Items[2].Checked)?CheckState.Checked:CheckState.Unchecked;
            // A Tag that is not a string becomes null here because of "as string".
            _NotificationData.FailEmailGroup = dlgSettings.lvCheckFails.Items[0].Tag as string;
            _NotificationData.FailNetMsgGroup = dlgSettings.lvCheckFails.Items[1].Tag as string;
            _NotificationData.FailSMSGroup = dlgSettings.lvCheckFails.Items[2].Tag as string;

            // This reverses the radio-button mapping. If neither radio is checked, FrequencyMode
            // becomes Indeterminate again.
            _NotificationData.FrequencyMode = (dlgSettings.rbEvery.Checked)?CheckState.Checked:((dlgSettings.rbOnlyOnce.Checked)?CheckState.Unchecked:CheckState.Indeterminate);           // send periodatically     
            _NotificationData.NotifyFrequency = dlgSettings.edEveryMinutes.Text.Trim();

            _NotificationData.NotifyWhenCheckSucc = dlgSettings.chkCheckSucceeds.CheckState;

            _NotificationData.WhenSuccSendEmail = (dlgSettings.lvChecksSucceed.Items[0].Checked)?CheckState.Checked:CheckState.Unchecked;
            _NotificationData.WhenSuccSendNetMsg = (dlgSettings.lvChecksSucceed.Items[1].Checked)?CheckState.Checked:CheckState.Unchecked;
            _NotificationData.WhenSuccSendSMS = (dlgSettings.lvChecksSucceed.Items[2].Checked)?CheckState.Checked:CheckState.Unchecked;

            _NotificationData.SuccEmailGroup = dlgSettings.lvChecksSucceed.Items[0].Tag as string;
            _NotificationData.SuccNetMsgGroup = dlgSettings.lvChecksSucceed.Items[1].Tag as string;
            _NotificationData.SuccSMSGroup = dlgSettings.lvChecksSucceed.Items[2].Tag as string;

            // run external file at failure
            _NotificationData.AdvFailEnabled = dlgSettings.chkRunFileFail.CheckState;
            _NotificationData.AdvFailPath = dlgSettings.edRunFileFail.Text.Trim();
            _NotificationData.AdvFailParams = dlgSettings.edFailParams.Text.Trim();
            
            // run external file at success
            _NotificationData.AdvSuccEnabled = dlgSettings.chkRunFileSucc.CheckState;
            _NotificationData.AdvSuccPath = dlgSettings.edRunFileSucc.Text.Trim();
            _NotificationData.AdvSuccParams = dlgSettings.edSuccParams.Text.Trim();
        }

        /// <summary>
        /// Same pattern as the notifications dialog: fill while IsLoading is true, show, and copy
        /// back only on OK.
        /// </summary>
        private void btnRunExternalFileSettings_Click(object sender, System.EventArgs e)
        {
            ProgramActionsSettings dlgSettings = new ProgramActionsSettings();

            dlgSettings.Strings = _Strings;
            dlgSettings.EditMultiple = (_Type == EditState.EditMultiple);
            dlgSettings.IsLoading = true;
            ConfigureActionsDialog(dlgSettings);
            dlgSettings.IsLoading = false;
            if ( dlgSettings.ShowDialog(this) == DialogResult.OK )
            {
                if (chkInheritRunExternal.CheckState == CheckState.Indeterminate)
                    chkInheritRunExternal.CheckState = CheckState.Unchecked;
                SaveActionsDialog(dlgSettings);
                applyButton.Enabled = true;
            }
        }

        /// <summary>
        /// RunFailureFrequency is stored as a string with several forms: empty means neither radio
        /// button is selected, "once" selects only-once, and any other value selects "every" with
        /// that text as the minutes.
        /// </summary>
        private void ConfigureActionsDialog(ProgramActionsSettings dlgSettings)
        {
            dlgSettings.chkFails.CheckState = _ActionsSettings.RunOnFailure;
            dlgSettings.RunFailureFiles = _ActionsSettings.RunFailureFile;
            dlgSettings.RunFailureParameters = _ActionsSettings.RunFailureParameters;

            dlgSettings.chkSucceed.CheckState = _ActionsSettings.RunOnRecovery;
            dlgSettings.RunOnRecoveryFiles = _ActionsSettings.RunRecoveryFile;
            dlgSettings.RunRecoveryParameters = _ActionsSettings.RunRecoveryParameters;

            if (_ActionsSettings.RunFailureFrequency.Length == 0)
            {
                dlgSettings.rbOnlyOnce.Checked = false;
                dlgSettings.rbEvery.Checked = false;
            } else if (_ActionsSettings.RunFailureFrequency == "once")
            {
                dlgSettings.rbOnlyOnce.Checked = true;
                // The minutes box is pre-filled with "1" when "once" is stored, so switching to
                // "every" in the dialog starts from a value.
                dlgSettings.edEveryMinutes.Text = "1";
            } else
            {
                dlgSettings.rbEvery.Checked = true;
                // "-1" selects "every" but shows an empty minutes box. For example, "15" shows
                // "every" with "15", while "-1" shows "every" with "".
                if (_ActionsSettings.RunFailureFrequency != "-1")
                    dlgSettings.edEveryMinutes.Text = _ActionsSettings.RunFailureFrequency;
                else
                    dlgSettings.edEveryMinutes.Text = "";
            }

            dlgSettings.UpdateEnableStates();
        }

        /// <summary>
        /// Only-once is written back as "once". Otherwise the minutes text is stored as typed,
        /// without trimming, including when neither radio button is checked.
        /// </summary>
        private void SaveActionsDialog(ProgramActionsSettings dlgSettings)
        {
            _ActionsSettings.RunOnFailure = dlgSettings.chkFails.CheckState;
            _ActionsSettings.RunFailureFile = dlgSettings.RunFailureFiles;
            _ActionsSettings.RunFailureParameters = dlgSettings.RunFailureParameters;

            _ActionsSettings.RunOnRecovery = dlgSettings.chkSucceed.CheckState;
            _ActionsSettings.RunRecoveryFile = dlgSettings.RunOnRecoveryFiles;
            _ActionsSettings.RunRecoveryParameters = dlgSettings.RunRecoveryParameters;

            if (dlgSettings.rbOnlyOnce.Checked) 
                _ActionsSettings.RunFailureFrequency = "once";
            else
                _ActionsSettings.RunFailureFrequency = dlgSettings.edEveryMinutes.Text;
        }
        
        /// <summary>
        /// Same fill, show and copy-back-on-OK pattern, applied to _RebootSettings.
        /// </summary>
        private void btnRebootSettings_Click(object sender, System.EventArgs e)
        {
            ServiceRestartSettings dlgSettings = new ServiceRestartSettings();
            
            dlgSettings.IsLoading = true;
            dlgSettings.Strings = _Strings;
            dlgSettings.EditMultiple = (this.Type == EditState.EditMultiple);
            ConfigureRebootActionsDialog(dlgSettings);
            dlgSettings.IsLoading = false;
            if ( dlgSettings.ShowDialog(this) == DialogResult.OK )
            {
                if (chkInheriteReboot.CheckState == CheckState.Indeterminate)
                    chkInheriteReboot.CheckState = CheckState.Unchecked;
                SaveRebootActionsDialog(dlgSettings);
                applyButton.Enabled = true;
            }
        }

        /// <summary>
        /// Copies the reboot and service-restart settings into the dialog's controls and its
        /// ServicesList, then lets the dialog refresh its own enabled states.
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

        /// <summary>
        /// Host texts are stored untrimmed, unlike the notification paths.
        /// </summary>
        private void SaveRebootActionsDialog(ServiceRestartSettings dlgSettings)
        {
            _RebootSettings.RebootCheckedMachine = dlgSettings.chkRebootCurrentMachine.CheckState;
            _RebootSettings.RebootMachineEnabled = dlgSettings.chkRebootComputer.CheckState;
            _RebootSettings.RebootMachine = dlgSettings.edRebootHost.Text;
            _RebootSettings.RestartServicesEnabled = dlgSettings.chkRestartService.CheckState;
            _RebootSettings.ServicesOnMachine = dlgSettings.edServHostIp.Text;
            _RebootSettings.ServicesList = dlgSettings.ServicesList;
            // ServicesListChanged is combined with OR, so once any dialog session reports a change
            // the flag stays true, even if a later session changes nothing.
            _RebootSettings.ServicesListChanged = (_RebootSettings.ServicesListChanged || dlgSettings.ServicesListChanged );
        }

        /// <summary>
        /// Subscribed in CheckProperties_Load. Calendar changes made while the form is hidden are
        /// not counted as user edits.
        /// </summary>
        private void otCalendar_OnChanged(object sender, System.EventArgs e)
        {
            if (!Visible)
                return;
            applyButton.Enabled = true;
            HasCalendarChanged = true;
            if (chkInheriteMaintenance.CheckState == CheckState.Indeterminate)
                chkInheriteMaintenance.CheckState = CheckState.Unchecked;
        }

        /// <summary>
        /// Adds one out-of-schedule maintenance entry only when the dialog is confirmed. The
        /// inherit box is resolved and the maintenance-changed flag set only in that case.
        /// </summary>
        private void btnAddMaintenanceOp_Click(object sender, System.EventArgs e)
        {
            if (!Visible)
                return;
            OutOfScheduleMaintenance dlgSettings = new OutOfScheduleMaintenance();

            dlgSettings.Strings = _Strings;
            ConfigureMaintenaceDialog(dlgSettings);
            if ( dlgSettings.ShowDialog(this) == DialogResult.OK )
            {
                AddNewMaintenace(dlgSettings);
                if (chkInheriteMaintenance.CheckState == CheckState.Indeterminate)
                    chkInheriteMaintenance.CheckState = CheckState.Unchecked;
                HasMaintenanceExpChanged = true;
                applyButton.Enabled = true;
            }
        }

        /// <summary>
        /// Every new entry starts at the current date and time with a duration of "2".
        /// </summary>
        private void ConfigureMaintenaceDialog(OutOfScheduleMaintenance dlgSettings)
        {
            dlgSettings.dtDate.Value = System.DateTime.Now;
            dlgSettings.dtTime.Value = System.DateTime.Now;
            dlgSettings.edDuration.Text = "2";
        }

        /// <summary>
        /// The format string comes from the IDS_MAINTENANCE_TIME_FORMAT resource; {0} receives the
        /// time text and {1} the duration.
        /// </summary>
        private string FormatMaintenaceTimer(MaintenanceTimes timer)
        {
            return string.Format(_Strings.GetString("IDS_MAINTENANCE_TIME_FORMAT"), timer.Time.ToString(), timer.Duration);
        }

        private void lstMaintOps_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!Visible)
                return;
            // Remove is usable only while at least one maintenance row is selected.
            btnRemoveMaintenanceOp.Enabled = (lstMaintOps.SelectedIndices.Count > 0);
        }

        /// <summary>
        /// MaintenaceOperations and lstMaintOps.Items are kept parallel, with the same index
        /// referring to the same entry in both.
        /// </summary>
        private void btnRemoveMaintenanceOp_Click(object sender, System.EventArgs e)
        {
            // The flags and Apply change only when something is selected; pressing Remove with no
            // selection leaves them as they are.
            if (lstMaintOps.SelectedIndices.Count > 0)
            {
                if (chkInheriteMaintenance.CheckState == CheckState.Indeterminate)
                    chkInheriteMaintenance.CheckState = CheckState.Unchecked;
                HasMaintenanceExpChanged = true;
                applyButton.Enabled = true;
            }
            // We remove all selected items.
            while (lstMaintOps.SelectedIndices.Count > 0)
            {
                // SelectedIndex is the first selected row. Removing it from both lists at that
                // index keeps them aligned, and each removal shrinks SelectedIndices until the
                // loop ends.
                MaintenaceOperations.RemoveAt(lstMaintOps.SelectedIndex);
                lstMaintOps.Items.RemoveAt(lstMaintOps.SelectedIndex);
            }
        }

        /// <summary>
        /// Serialises MaintenaceOperations as entries joined by ";". Each entry reads
        /// "year.month.day, hour:minute:second, duration" with no zero padding, so a time of
        /// 9:05:00 is written as "9:5:0". An empty list gives an empty string.
        /// </summary>
        public string MaintenanceList
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                foreach (object obj in MaintenaceOperations)
                {
                    // The separator goes only between entries, never before the first one or after
                    // the last one.
                    if (sb.Length > 0)
                        sb.Append(";");

                    sb.Append(string.Format("{0}.{1}.{2}, {3}:{4}:{5}, {6}",
                                            (obj as MaintenanceTimes).Time.Year,
                                            (obj as MaintenanceTimes).Time.Month,
                                            (obj as MaintenanceTimes).Time.Day,
                                            (obj as MaintenanceTimes).Time.Hour,
                                            (obj as MaintenanceTimes).Time.Minute,
                                            (obj as MaintenanceTimes).Time.Second,
                                            (obj as MaintenanceTimes).Duration));
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Recomputes the General page's enabled states from UsesTargetHost and the inherit boxes.
        /// Only a fully Checked inherit box disables a field; Indeterminate leaves it editable.
        /// </summary>
        private void UpdateGeneralPageState()
        {
            // For checks without a target host, the host box stays enabled but read-only and shows
            // an upper-cased "not used" text in angle brackets. The inherit box is also cleared
            // and disabled.
            if (!UsesTargetHost)
            {
                edHost.Enabled = true;
                edHost.ReadOnly = true;
                chkInheritTargetComputer.Enabled = false;
                lblTarget.Enabled = false;
                lblTargetHost.Enabled = true;
                chkInheritTargetComputer.Checked = false;
                if (_Type == EditState.EditMultiple)
                    edHost.Text = "<" + _Strings.GetString("IDS_NOT_USED_CHECKS").ToUpper() + ">";
                else
                    edHost.Text = "<" + _Strings.GetString("IDS_NOT_USED_CHECK").ToUpper() + ">";
            } else
            {
                edHost.ReadOnly = false;
                chkInheritTargetComputer.Enabled = true;
                // The host is editable unless it is inherited.
                edHost.Enabled = (chkInheritTargetComputer.CheckState != CheckState.Checked);
                lblTarget.Enabled = edHost.Enabled;
                lblTargetHost.Enabled = edHost.Enabled;
            }
            edMinutes.Enabled = (chkInheritScanFrequency.CheckState != CheckState.Checked);
            lblScanFrequency.Enabled = edMinutes.Enabled;
            comboFrequence.Enabled = (chkInheritScanFrequency.CheckState != CheckState.Checked);
            lblMinutes.Enabled = comboFrequence.Enabled;
            edErrors.Enabled = (chkInheritErrorThreshold.CheckState != CheckState.Checked);
            lblErrorThreshold.Enabled = edErrors.Enabled;
            lblErrors.Enabled = edErrors.Enabled;
        }

        /// <summary>
        /// Re-applies the General page states after an inherit box changes and marks the form
        /// dirty; it does nothing while the form is hidden.
        /// </summary>
        private void GeneralInheritChanged(object sender, System.EventArgs e)
        {
            if (!Visible)
                return;
            UpdateGeneralPageState();
            applyButton.Enabled = true;
        }

        /// <summary>
        /// Every credential control is first made visible and then hidden again if credentials are
        /// not used, so each call starts from a known state whichever way the previous call went.
        /// </summary>
        private void UpdateCredentialsPageState()
        {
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

            if (!UsesCredentials)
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
                
                // The "not used" message wording depends on whether one check or several checks
                // are being edited.
                if (_Type == EditState.EditMultiple)
                    lblNotUsedCredentials.Text = _Strings.GetString("IDS_NOT_USED_CHECKS") + ".";
                else
                    lblNotUsedCredentials.Text = _Strings.GetString("IDS_NOT_USED_CHECK") + ".";

            } else
            {
                // When credentials are not inherited, the user name and password fields follow the
                // alternative-credentials radio, and the SSH user name and certificate fields
                // follow the certificate radio. Only one group is editable at a time.
                rbNSMSecurityCtx.Enabled = (chkInheritCredentials.CheckState != CheckState.Checked);
                rbAlternativeCred.Enabled = (chkInheritCredentials.CheckState != CheckState.Checked);
                rbCertificateAuth.Enabled = (chkInheritCredentials.CheckState != CheckState.Checked);
                lblCredentialsTop.Enabled = (chkInheritCredentials.CheckState != CheckState.Checked);

                edUserName.Enabled = chkInheritCredentials.CheckState != CheckState.Checked && rbAlternativeCred.Checked;
                edPassword.Enabled = chkInheritCredentials.CheckState != CheckState.Checked && rbAlternativeCred.Checked;
                lblPassword.Enabled = edPassword.Enabled;
                lblUserName.Enabled = edUserName.Enabled;

                edSSHUserName.Enabled = chkInheritCredentials.CheckState != CheckState.Checked && rbCertificateAuth.Checked;
                edCertificateFile.Enabled = chkInheritCredentials.CheckState != CheckState.Checked && rbCertificateAuth.Checked;
                lblSShUserName.Enabled = edSSHUserName.Enabled;
                lblCertificateFile.Enabled = edCertificateFile.Enabled;
                btnCertificateBrowse.Enabled = lblCertificateFile.Enabled;

                lblLogonNote1.Enabled = (chkInheritCredentials.CheckState != CheckState.Checked);
                lblLogonNote2.Enabled = (chkInheritCredentials.CheckState != CheckState.Checked);
            }
            // Enables Apply on every call, including calls made during load, which is why
            // CheckProperties_Load switches it off afterwards.
            applyButton.Enabled = true;
        }

        /// <summary>
        /// Each settings button and its label are disabled only while the matching inherit box is
        /// fully Checked. Like the credentials refresh, this also enables Apply.
        /// </summary>
        private void UpdateActionsPageState()
        {
            btnNotificationsSettings.Enabled = (chkInheritActionNotifications.CheckState != CheckState.Checked);
            btnRunExternalFileSettings.Enabled = (chkInheritRunExternal.CheckState != CheckState.Checked);
            btnRebootSettings.Enabled = (chkInheriteReboot.CheckState != CheckState.Checked);

            lblNotificationsSettings.Enabled = (chkInheritActionNotifications.CheckState != CheckState.Checked);
            lblRunExternalFileSettings.Enabled = (chkInheritRunExternal.CheckState != CheckState.Checked);
            lblRebootSettings.Enabled = (chkInheriteReboot.CheckState != CheckState.Checked);

            applyButton.Enabled = true;
        }
    }
}
