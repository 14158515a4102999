/*
 * Fills one properties dialog from several folders and writes dialog edits back to the folder
 * store. The first folder fills the dialog completely. Each later folder is compared field by
 * field with what the dialog already holds: differing text is blanked, differing check boxes
 * become Indeterminate, and differing radio choices are unchecked. These reductions only move
 * toward blank or undecided, so the dialog ends up keeping only the values that every reachable
 * folder shares. The save methods then either create one folder under the current folder or update
 * the selected folders, and refresh the folder list, the check list and the status bar.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using CommInterface;
using GarreNo;

namespace monitoringRules
{
    public partial class MonitoringRulesControl : UserControl
    {
        /// <summary>
        /// Maps a stored flag to a check state: only the exact string "1" gives Checked, and any
        /// other value gives Unchecked, including "0", "2", an empty string or null.
        /// </summary>
        private static CheckState FlagToCheckState(string flag)
        {
            return flag == "1" ? CheckState.Checked : CheckState.Unchecked;
        }

        /// <summary>
        /// Merges the folders in order through the _CrmiFolders cursor. Each MoveToFolderById call
        /// repositions the cursor, so every GetFolderProperty and GetGroupProperty read in one
        /// iteration refers to that iteration's folder. Once a field is blank or Indeterminate, it
        /// normally stays that way for the remaining folders.
        /// </summary>
        private void InitializeMultipleEditFolderDialog(long[] foldersIds, FolderProperties _dlgFolderProperties)
        {
            GFILog.LogEntry(GFILogType.Debug, ">>");
            // Sets the wait cursor, and DoEvents lets the window repaint with it before the long
            // loop starts.
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            try
            {
                byte[] storageKey = nsmcrmi.NsmStorage.Key;
                byte[] storageSalt = nsmcrmi.NsmStorage.IV;

                for (int index = 0; index < foldersIds.Length; index++)
                {
                    // A folder id that the cursor cannot reach is skipped, but it stays in the
                    // FoldersIds array given to the dialog.
                    long folderId = foldersIds[index];

                    // The first folder is the baseline. The single-folder initializer fills every
                    // page, and every later folder is compared against those values.
                    if (index == 0)
                    {
                        InitializeEditFolderDialog(folderId, _dlgFolderProperties);
                        // Stores the whole id array, so the dialog refers to all selected folders
                        // rather than only the first.
                        _dlgFolderProperties.FoldersIds = foldersIds;
                        // Sets the wait cursor again before the remaining folders are merged in.
                        this.Cursor = Cursors.WaitCursor;
                        continue;
                    }

                    if (!_CrmiFolders.MoveToFolderById(folderId))
                        continue;

                    // General page
                    GFILog.LogEntry(GFILogType.Debug, "Fill Page 1 - General");
                    // Name, description and host cannot be edited when several folders are shown,
                    // and the target-computer inherit box is disabled.
                    _dlgFolderProperties.edFolderName.ReadOnly = true;
                    _dlgFolderProperties.edFolderDescription.ReadOnly = true;
                    _dlgFolderProperties.edHost.ReadOnly = true;
                    _dlgFolderProperties.chkInheritTargetComputer.Enabled = false;

                    // Names are joined instead of compared. For folders named A, B and C the box
                    // reads "A, B, C", and hosts are joined the same way, while the description is
                    // always cleared.
                    _dlgFolderProperties.edFolderName.Text = _dlgFolderProperties.edFolderName.Text + ", " + _CrmiFolders.GetFolderProperty("Name");
                    _dlgFolderProperties.edFolderDescription.Text = "";
                    _dlgFolderProperties.edHost.Text = _dlgFolderProperties.edHost.Text + ", " + _CrmiFolders.GetFolderProperty("TargetComputer");

                    // Text fields are compared exactly and blanked on any difference. For example,
                    // minutes "5" followed by "10" leaves an empty box.
                    if (_dlgFolderProperties.ScanFrequencyUnit != _CrmiFolders.GetFolderProperty("FrequencyUnit"))
                        _dlgFolderProperties.ScanFrequencyUnit = "";
                    if (_dlgFolderProperties.edMinutes.Text != _CrmiFolders.GetFolderProperty("FrequencyNumber"))
                        _dlgFolderProperties.edMinutes.Text = "";
                    if (_dlgFolderProperties.edErrors.Text != _CrmiFolders.GetFolderProperty("FailureThreshold"))
                        _dlgFolderProperties.edErrors.Text = "";

                    // An Indeterminate box never equals Checked or Unchecked, so once one folder
                    // differs the box stays Indeterminate for every later folder.
                    if (_dlgFolderProperties.chkInheritTargetComputer.CheckState != FlagToCheckState(_CrmiFolders.GetGroupProperty("TargetComputerGroup", "inherited")))
                        _dlgFolderProperties.chkInheritTargetComputer.CheckState = CheckState.Indeterminate;
                    if (_dlgFolderProperties.chkInheritScanFrequency.CheckState != FlagToCheckState(_CrmiFolders.GetGroupProperty("Frequency", "inherited")))
                        _dlgFolderProperties.chkInheritScanFrequency.CheckState = CheckState.Indeterminate;
                    if (_dlgFolderProperties.chkInheritErrorThreshold.CheckState != FlagToCheckState(_CrmiFolders.GetGroupProperty("Threshold", "inherited")))
                        _dlgFolderProperties.chkInheritErrorThreshold.CheckState = CheckState.Indeterminate;

                    // Logon credentials page
                    GFILog.LogEntry(GFILogType.Debug, "Fill Page 2 - Logon Credentials");
                    // A new storage object is loaded for each folder. The stored alternative
                    // password is passed through GetValue, and the result is the value compared
                    // with the password box below.
                    nsmcrmi.NsmStorage storage = new nsmcrmi.NsmStorage();
                    storage.Load(storageKey, storageSalt);
                    string storedPassword = _CrmiFolders.GetFolderProperty("AlternativePassword");
                    string password = storage.GetValue(storedPassword);

                    // RunUnderServiceAccount "0", "1" and "2" match the alternative-credentials,
                    // security-context and certificate radio buttons. When a folder differs, the
                    // checked button is cleared and none remains selected. For example, "1" then
                    // "0" unchecks the security-context button.
                    string runUnderServiceAccount = _CrmiFolders.GetFolderProperty("RunUnderServiceAccount");
                    if (_dlgFolderProperties.rbAlternativeCred.Checked && runUnderServiceAccount != "0")
                        _dlgFolderProperties.rbAlternativeCred.Checked = false;
                    if (_dlgFolderProperties.rbNSMSecurityCtx.Checked && runUnderServiceAccount != "1")
                        _dlgFolderProperties.rbNSMSecurityCtx.Checked = false;
                    if (_dlgFolderProperties.rbCertificateAuth.Checked && runUnderServiceAccount != "2")
                        _dlgFolderProperties.rbCertificateAuth.Checked = false;

                    // User names are compared ignoring case. A different user also clears the
                    // password, and the password is compared case-sensitively only when the user
                    // names agree.
                    if (string.Compare(_dlgFolderProperties.edUserName.Text, _CrmiFolders.GetFolderProperty("AlternativeUser"), true) != 0)
                    {
                        _dlgFolderProperties.edUserName.Text = "";
                        _dlgFolderProperties.edPassword.Text = "";
                    }
                    else if (_dlgFolderProperties.edPassword.Text != password)
                    {
                        _dlgFolderProperties.edPassword.Text = "";
                    }

                    // The SSH user and the certificate file follow the same pattern: a different
                    // user clears both, and a matching user leads to a case-insensitive comparison
                    // of the file.
                    if (string.Compare(_dlgFolderProperties.edSSHUserName.Text, _CrmiFolders.GetFolderProperty("CertificateUser"), true) != 0)
                    {
                        _dlgFolderProperties.edSSHUserName.Text = "";
                        _dlgFolderProperties.edCertificateFile.Text = "";
                    }
                    else if (string.Compare(_dlgFolderProperties.edCertificateFile.Text, _CrmiFolders.GetFolderProperty("CertificateFile"), true) != 0)
                    {
                        _dlgFolderProperties.edCertificateFile.Text = "";
                    }

                    if (_dlgFolderProperties.chkInheritCredentials.CheckState != FlagToCheckState(_CrmiFolders.GetGroupProperty("Logon", "inherited")))
                        _dlgFolderProperties.chkInheritCredentials.CheckState = CheckState.Indeterminate;

                    // Notifications
                    GFILog.LogEntry(GFILogType.Debug, "Fill Page 3 - Actions - Notifications");
                    // Each notification channel pairs an enabled flag, merged into a check state,
                    // with a group name that is blanked on an exact mismatch.
                    if (_dlgFolderProperties.NotificationData.WhenFailSendEmail != FlagToCheckState(_CrmiFolders.GetFolderProperty("SendFailureEmailGroupEnabled")))
                        _dlgFolderProperties.NotificationData.WhenFailSendEmail = CheckState.Indeterminate;
                    if (_dlgFolderProperties.NotificationData.FailEmailGroup != _CrmiFolders.GetFolderProperty("SendFailureEmailGroup"))
                        _dlgFolderProperties.NotificationData.FailEmailGroup = "";
                    if (_dlgFolderProperties.NotificationData.WhenFailSendNetMsg != FlagToCheckState(_CrmiFolders.GetFolderProperty("SendFailureMessageGroupEnabled")))
                        _dlgFolderProperties.NotificationData.WhenFailSendNetMsg = CheckState.Indeterminate;
                    if (_dlgFolderProperties.NotificationData.FailNetMsgGroup != _CrmiFolders.GetFolderProperty("SendFailureMessageGroup"))
                        _dlgFolderProperties.NotificationData.FailNetMsgGroup = "";
                    if (_dlgFolderProperties.NotificationData.WhenFailSendSMS != FlagToCheckState(_CrmiFolders.GetFolderProperty("SendFailureSMSGroupEnabled")))
                        _dlgFolderProperties.NotificationData.WhenFailSendSMS = CheckState.Indeterminate;
                    if (_dlgFolderProperties.NotificationData.FailSMSGroup != _CrmiFolders.GetFolderProperty("SendFailureSMSGroup"))
                        _dlgFolderProperties.NotificationData.FailSMSGroup = "";

                    // Maps the failure frequency string to a mode: empty or "once" means
                    // Unchecked, and any other value means Checked.
                    string failureFrequency = _CrmiFolders.GetFolderProperty("SendFailureFrequency");
                    CheckState frequencyMode = (failureFrequency.Length == 0 || failureFrequency == "once") ? CheckState.Unchecked : CheckState.Checked;
                    // The frequency value is compared only when the modes agree. For example, two
                    // Checked folders storing "5" and "10" keep the mode and blank
                    // NotifyFrequency.
                    if (_dlgFolderProperties.NotificationData.FrequencyMode != frequencyMode)
                        _dlgFolderProperties.NotificationData.FrequencyMode = CheckState.Indeterminate;
                    else if (_dlgFolderProperties.NotificationData.NotifyFrequency.ToString() != failureFrequency)
                        _dlgFolderProperties.NotificationData.NotifyFrequency = "";

                    if (_dlgFolderProperties.NotificationData.NotifyWhenCheckFails != FlagToCheckState(_CrmiFolders.GetFolderProperty("NotifyOnFailure")))
                        _dlgFolderProperties.NotificationData.NotifyWhenCheckFails = CheckState.Indeterminate;
                    if (_dlgFolderProperties.NotificationData.WhenSuccSendEmail != FlagToCheckState(_CrmiFolders.GetFolderProperty("SendRecoveryEmailGroupEnabled")))
                        _dlgFolderProperties.NotificationData.WhenSuccSendEmail = CheckState.Indeterminate;
                    if (_dlgFolderProperties.NotificationData.SuccEmailGroup != _CrmiFolders.GetFolderProperty("SendRecoveryEmailGroup"))
                        _dlgFolderProperties.NotificationData.SuccEmailGroup = "";
                    if (_dlgFolderProperties.NotificationData.WhenSuccSendNetMsg != FlagToCheckState(_CrmiFolders.GetFolderProperty("SendRecoveryMessageGroupEnabled")))
                        _dlgFolderProperties.NotificationData.WhenSuccSendNetMsg = CheckState.Indeterminate;
                    if (_dlgFolderProperties.NotificationData.SuccNetMsgGroup != _CrmiFolders.GetFolderProperty("SendRecoveryMessageGroup"))
                        _dlgFolderProperties.NotificationData.SuccNetMsgGroup = "";
                    if (_dlgFolderProperties.NotificationData.WhenSuccSendSMS != FlagToCheckState(_CrmiFolders.GetFolderProperty("SendRecoverySMSGroupEnabled")))
                        _dlgFolderProperties.NotificationData.WhenSuccSendSMS = CheckState.Indeterminate;
                    if (_dlgFolderProperties.NotificationData.SuccSMSGroup != _CrmiFolders.GetFolderProperty("SendRecoverySMSGroup"))
                        _dlgFolderProperties.NotificationData.SuccSMSGroup = "";
                    if (_dlgFolderProperties.NotificationData.NotifyWhenCheckSucc != FlagToCheckState(_CrmiFolders.GetFolderProperty("NotifyOnRecovery")))
                        _dlgFolderProperties.NotificationData.NotifyWhenCheckSucc = CheckState.Indeterminate;

                    if (_dlgFolderProperties.NotificationData.AdvFailEnabled != FlagToCheckState(_CrmiFolders.GetFolderProperty("AdvancedFailEnabled")))
                        _dlgFolderProperties.NotificationData.AdvFailEnabled = CheckState.Indeterminate;
                    // The advanced failure path is compared ignoring case. A different path clears
                    // the parameters as well, and otherwise the parameters are compared the same
                    // way.
                    if (string.Compare(_dlgFolderProperties.NotificationData.AdvFailPath, _CrmiFolders.GetFolderProperty("AdvancedFailPath"), true) != 0)
                    {
                        _dlgFolderProperties.NotificationData.AdvFailPath = "";
                        _dlgFolderProperties.NotificationData.AdvFailParams = "";
                    }
                    else if (string.Compare(_dlgFolderProperties.NotificationData.AdvFailParams, _CrmiFolders.GetFolderProperty("AdvancedFailParams"), true) != 0)
                    {
                        _dlgFolderProperties.NotificationData.AdvFailParams = "";
                    }

                    if (_dlgFolderProperties.NotificationData.AdvSuccEnabled != FlagToCheckState(_CrmiFolders.GetFolderProperty("AdvancedRecoverEnabled")))
                        _dlgFolderProperties.NotificationData.AdvSuccEnabled = CheckState.Indeterminate;
                    // The recovery path and parameters use the same two-step comparison as the
                    // failure pair above.
                    if (string.Compare(_dlgFolderProperties.NotificationData.AdvSuccPath, _CrmiFolders.GetFolderProperty("AdvancedRecoverPath"), true) != 0)
                    {
                        _dlgFolderProperties.NotificationData.AdvSuccPath = "";
                        _dlgFolderProperties.NotificationData.AdvSuccParams = "";
                    }
                    else if (string.Compare(_dlgFolderProperties.NotificationData.AdvSuccParams, _CrmiFolders.GetFolderProperty("AdvancedRecoverParams"), true) != 0)
                    {
                        _dlgFolderProperties.NotificationData.AdvSuccParams = "";
                    }

                    if (_dlgFolderProperties.chkInheritActionNotifications.CheckState != FlagToCheckState(_CrmiFolders.GetGroupProperty("ActionsNotifications", "inherited")))
                        _dlgFolderProperties.chkInheritActionNotifications.CheckState = CheckState.Indeterminate;

                    // Run external file
                    GFILog.LogEntry(GFILogType.Debug, "Fill Page 3 - Actions - Run File");
                    // The dialog's failure file and parameters and the folder's are passed
                    // together to CheckIfRunSameActions. When it reports a difference, only the
                    // file field is blanked.
                    if (!CheckIfRunSameActions(_dlgFolderProperties.ActionsSettings.RunFailureFile, _dlgFolderProperties.ActionsSettings.RunFailureParameters,
                        _CrmiFolders.GetFolderProperty("RunFailureFile"), _CrmiFolders.GetFolderProperty("RunFailureParameters")))
                    {
                        _dlgFolderProperties.ActionsSettings.RunFailureFile = "";
                    }

                    string runFailureFrequency = _CrmiFolders.GetFolderProperty("RunFailureFrequency");
                    // Differing run frequencies give "-1" when neither side is "once", otherwise
                    // "". For example, "5" then "10" gives "-1", a later "20" keeps "-1", and a
                    // later "once" turns it into "".
                    if (_dlgFolderProperties.ActionsSettings.RunFailureFrequency != runFailureFrequency)
                    {
                        if (_dlgFolderProperties.ActionsSettings.RunFailureFrequency != "once" && runFailureFrequency != "once")
                            _dlgFolderProperties.ActionsSettings.RunFailureFrequency = "-1";
                        else
                            _dlgFolderProperties.ActionsSettings.RunFailureFrequency = "";
                    }

                    if (_dlgFolderProperties.ActionsSettings.RunOnFailure != FlagToCheckState(_CrmiFolders.GetFolderProperty("RunOnFailure")))
                        _dlgFolderProperties.ActionsSettings.RunOnFailure = CheckState.Indeterminate;

                    if (!CheckIfRunSameActions(_dlgFolderProperties.ActionsSettings.RunRecoveryFile, _dlgFolderProperties.ActionsSettings.RunRecoveryParameters,
                        _CrmiFolders.GetFolderProperty("RunRecoveryFile"), _CrmiFolders.GetFolderProperty("RunRecoveryParameters")))
                    {
                        _dlgFolderProperties.ActionsSettings.RunRecoveryFile = "";
                    }

                    if (_dlgFolderProperties.ActionsSettings.RunOnRecovery != FlagToCheckState(_CrmiFolders.GetFolderProperty("RunOnRecovery")))
                        _dlgFolderProperties.ActionsSettings.RunOnRecovery = CheckState.Indeterminate;
                    if (_dlgFolderProperties.chkInheritRunExternal.CheckState != FlagToCheckState(_CrmiFolders.GetGroupProperty("ActionsRun", "inherited")))
                        _dlgFolderProperties.chkInheritRunExternal.CheckState = CheckState.Indeterminate;

                    // Reboot options
                    GFILog.LogEntry(GFILogType.Debug, "Fill Page 3 - Actions - Reboot Options");
                    if (_dlgFolderProperties.RebootSettings.RebootCheckedMachine != FlagToCheckState(_CrmiFolders.GetFolderProperty("RebootCheckedMachine")))
                        _dlgFolderProperties.RebootSettings.RebootCheckedMachine = CheckState.Indeterminate;
                    if (_dlgFolderProperties.RebootSettings.RebootMachineEnabled != FlagToCheckState(_CrmiFolders.GetFolderProperty("RebootMachineEnabled")))
                        _dlgFolderProperties.RebootSettings.RebootMachineEnabled = CheckState.Indeterminate;
                    if (string.Compare(_dlgFolderProperties.RebootSettings.RebootMachine, _CrmiFolders.GetFolderProperty("RebootMachine"), true) != 0)
                        _dlgFolderProperties.RebootSettings.RebootMachine = "";
                    if (_dlgFolderProperties.RebootSettings.RestartServicesEnabled != FlagToCheckState(_CrmiFolders.GetFolderProperty("RestartServicesEnabled")))
                        _dlgFolderProperties.RebootSettings.RestartServicesEnabled = CheckState.Indeterminate;
                    if (_dlgFolderProperties.RebootSettings.ServicesOnMachine != _CrmiFolders.GetFolderProperty("ServicesOnMachine"))
                        _dlgFolderProperties.RebootSettings.ServicesOnMachine = "";
                    if (_dlgFolderProperties.RebootSettings.ServicesList != _CrmiFolders.GetFolderProperty("ServicesList"))
                        _dlgFolderProperties.RebootSettings.ServicesList = "";
                    if (_dlgFolderProperties.chkInheriteReboot.CheckState != FlagToCheckState(_CrmiFolders.GetGroupProperty("ActionsReboot", "inherited")))
                        _dlgFolderProperties.chkInheriteReboot.CheckState = CheckState.Indeterminate;

                    // Dependencies page: compare only rules that still exist
                    GFILog.LogEntry(GFILogType.Debug, "Fill Page 4 - Dependencies");
                    // Both dependency lists are split on ';' and then lose any id whose rule
                    // MoveToRuleById cannot find. Empty entries, such as the one after a trailing
                    // ';', are kept. A non-numeric id makes long.Parse throw, which ends the whole
                    // merge in the catch below.
                    ArrayList dialogDependencies = new ArrayList(_dlgFolderProperties.DependenciesList.Split(";".ToCharArray()));
                    for (int i = 0; i < dialogDependencies.Count; i++)
                    {
                        string ruleId = dialogDependencies[i] as string;
                        // RemoveAt(i--) steps the index back so the element shifted into slot i is
                        // checked next. For example, "3;7;" with rule 7 gone becomes ["3", ""].
                        if (ruleId.Length != 0 && !_CrmiRules.MoveToRuleById(long.Parse(ruleId)))
                            dialogDependencies.RemoveAt(i--);
                    }

                    // The folder's RulesIdList is filtered with the same rule-existence test as
                    // the dialog list, so both lists are compared on equal terms.
                    ArrayList folderDependencies = new ArrayList(_CrmiFolders.GetFolderProperty("RulesIdList").Split(";".ToCharArray()));
                    for (int i = 0; i < folderDependencies.Count; i++)
                    {
                        string ruleId = folderDependencies[i] as string;
                        if (ruleId.Length != 0 && !_CrmiRules.MoveToRuleById(long.Parse(ruleId)))
                            folderDependencies.RemoveAt(i--);
                    }

                    bool dependenciesDiffer = false;
                    // The lists count as equal when their counts match and every dialog entry is
                    // found in the folder list, regardless of order.
                    if (dialogDependencies.Count != folderDependencies.Count)
                    {
                        dependenciesDiffer = true;
                    }
                    else
                    {
                        for (int i = 0; i < dialogDependencies.Count; i++)
                        {
                            if (folderDependencies.IndexOf(dialogDependencies[i]) == -1)
                            {
                                dependenciesDiffer = true;
                                break;
                            }
                        }
                    }
                    if (dependenciesDiffer)
                        _dlgFolderProperties.DependenciesList = "";

                    // AllRulesFail "0" matches the all-succeed button, and any other value matches
                    // the only-one button. A mismatch leaves neither button checked.
                    string allRulesFail = _CrmiFolders.GetFolderProperty("AllRulesFail");
                    if (_dlgFolderProperties.rbAllSucceed.Checked && allRulesFail != "0")
                        _dlgFolderProperties.rbAllSucceed.Checked = false;
                    if (_dlgFolderProperties.rbOnlyOne.Checked && allRulesFail == "0")
                        _dlgFolderProperties.rbOnlyOne.Checked = false;
                    if (_dlgFolderProperties.chkInheritDependencies.CheckState != FlagToCheckState(_CrmiFolders.GetGroupProperty("Dependencies", "inherited")))
                        _dlgFolderProperties.chkInheritDependencies.CheckState = CheckState.Indeterminate;

                    // Maintenance page
                    GFILog.LogEntry(GFILogType.Debug, "Fill Page 5 - Maintenance");
                    bool maintenanceDiffers = false;
                    // Day1 to Day7 each hold one character per hour, and '1' marks a selected
                    // hour. Day n maps to calendar column n-1. The outer condition and the inner
                    // break stop scanning at the first mismatch.
                    for (short day = 1; day <= 7 && !maintenanceDiffers; day++)
                    {
                        string dayMask = _CrmiFolders.GetFolderProperty("Day" + day.ToString());
                        // A day string shorter than 24 characters is skipped, so it can never mark
                        // the calendars as different.
                        if (dayMask.Length < 24)
                            continue;

                        for (short hour = 0; hour < 24; hour++)
                        {
                            short selected = dayMask[hour] == '1' ? (short)1 : (short)0;
                            if (selected != _dlgFolderProperties._Calendar.otCalendar.GetSelection(hour, (short)(day - 1)))
                            {
                                maintenanceDiffers = true;
                                break;
                            }
                        }
                    }

                    // Any difference clears all 7 × 24 cells. A later folder whose calendar is not
                    // all empty differs again, so the calendar stays cleared.
                    if (maintenanceDiffers)
                    {
                        for (short day = 1; day <= 7; day++)
                        {
                            for (short hour = 0; hour < 24; hour++)
                                _dlgFolderProperties._Calendar.otCalendar.SetSelection(hour, (short)(day - 1), 0);
                        }
                    }

                    // The flag is reused for the operation list. Lists are equal when their counts
                    // match and every dialog operation has a folder operation with the same
                    // Duration and Time.
                    ArrayList folderOperations = _dlgFolderProperties.SplitMaintenanceList(_CrmiFolders.GetFolderProperty("MaintenanceOperations"));
                    maintenanceDiffers = false;
                    if (folderOperations.Count != _dlgFolderProperties.MaintenaceOperations.Count)
                    {
                        maintenanceDiffers = true;
                    }
                    else
                    {
                        foreach (MaintenanceTimes dialogOperation in _dlgFolderProperties.MaintenaceOperations)
                        {
                            bool found = false;
                            foreach (MaintenanceTimes folderOperation in folderOperations)
                            {
                                if (dialogOperation.Duration == folderOperation.Duration && dialogOperation.Time == folderOperation.Time)
                                {
                                    found = true;
                                    break;
                                }
                            }
                            if (!found)
                            {
                                maintenanceDiffers = true;
                                break;
                            }
                        }
                    }

                    // On a difference, both the list text and the operation collection are
                    // cleared.
                    if (maintenanceDiffers)
                    {
                        _dlgFolderProperties.MaintenanceList = "";
                        _dlgFolderProperties.MaintenaceOperations.Clear();
                    }

                    if (_dlgFolderProperties.chkInheriteMaintenance.CheckState != FlagToCheckState(_CrmiFolders.GetGroupProperty("Maintenance", "inherited")))
                        _dlgFolderProperties.chkInheriteMaintenance.CheckState = CheckState.Indeterminate;
                }

                // The caption is set only after every folder has been merged. An exception skips
                // this line.
                _dlgFolderProperties.Text = _Strings.GetString("IDS_MULTIPLE_FOLDERS_CAPTION");
            }
            catch (Exception ex)
            {
                // Errors are logged and passed on, so the caller does not show a partly merged
                // dialog.
                GFILog.LogEntry(GFILogType.Error, ex.Message);
                throw;
            }
            finally
            {
                // The finally block restores the normal cursor whether or not the merge failed.
                this.Cursor = Cursors.Arrow;
            }
            GFILog.LogEntry(GFILogType.Debug, "<<");
        }

        /// <summary>
        /// Creates a store folder, writes the dialog values into it under the current folder,
        /// saves, and then adds and selects the matching tree node. Errors are logged and not
        /// rethrown.
        /// </summary>
        private void SaveNewFolder(FolderProperties _dlgFolderProperties)
        {
            GFILog.LogEntry(GFILogType.Debug, ">>");
            try
            {
                // FoldersIds is replaced with the new id before SetFolderProperties runs, so the
                // dialog refers to the new folder rather than to any earlier selection.
                long folderId = _CrmiFolders.AddFolder();
                _dlgFolderProperties.FoldersIds = new long[] { folderId };

                SetFolderProperties(_dlgFolderProperties, _CrmiFolders);
                // The parent is the folder currently shown, and the attribute is set before
                // SaveUpdates so that it is saved with the other values.
                _CrmiFolders.SetFolderAttribute("parentid", _FolderId);
                _CrmiFolders.SaveUpdates();

                IPlugin plugin = (IPlugin)_Plugin;
                // Folder id "0" means the top level, so the node goes under the plugin's own node.
                // Otherwise it goes under the current folder's node.
                string parentNode = _FolderId == "0" ? plugin.PluginID : _FolderId;
                plugin.Framework.AddSubnodes(plugin, parentNode, _dlgFolderProperties.edFolderName.Text, folderId.ToString(),
                    new Bitmap(typeof(MonitoringRulesControl), "Folder.ico"), null);

                // The new id is recorded in the plugin's folder list before the framework is asked
                // to select the node.
                _Plugin._FoldersIds.Add(folderId);
                plugin.Framework.SendRequest(plugin, folderId.ToString(), "select", true);
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.Error, ex.Message);
            }
            GFILog.LogEntry(GFILogType.Debug, "<<");
        }

        /// <summary>
        /// Saves the dialog to one or to many folders, then refreshes the views of the current
        /// folder. Errors are logged and not rethrown, and an error skips the refresh.
        /// </summary>
        private void SaveFolderProperties(FolderProperties _dlgFolderProperties)
        {
            GFILog.LogEntry(GFILogType.Debug, ">>");
            try
            {
                // A single folder receives every field, including name and host. Several folders
                // go through SetMultipleFoldersProperties instead.
                if (_dlgFolderProperties.FoldersIds.Length == 1)
                {
                    // The host list is updated with the trimmed host before the cursor move, so
                    // this happens even when MoveToFolderById then fails.
                    UpdateFolderHostList(_dlgFolderProperties.edHost.Text.Trim(), _dlgFolderProperties.FoldersIds[0]);

                    long folderId = _dlgFolderProperties.FoldersIds[0];
                    if (_CrmiFolders.MoveToFolderById(folderId))
                    {
                        SetFolderProperties(_dlgFolderProperties, _CrmiFolders);
                        ((IPlugin)_Plugin).Framework.RenameNode(folderId.ToString(), _CrmiFolders.GetFolderProperty("Name"));
                        _CrmiFolders.SaveUpdates();
                    }
                }
                else
                {
                    SetMultipleFoldersProperties(_dlgFolderProperties, _CrmiFolders);
                    _CrmiFolders.SaveUpdates();
                    // After the multi-folder save, the rule store is given the folder store again.
                    _CrmiRules.Folders = _CrmiFolders;
                }

                // The folder list, the check list and the license-limit status are rebuilt for the
                // current folder, so the views show what was just saved.
                FillFoldersList(_FolderId);
                FillChecksList(_FolderId);
                SetStatusBarLicenseLimit();
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.Error, ex.Message);
            }
            GFILog.LogEntry(GFILogType.Debug, "<<");
        }
    }
}
