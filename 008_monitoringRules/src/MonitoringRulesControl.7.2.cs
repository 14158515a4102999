/*
 * Copies the settings of a FolderProperties dialog into monitoring-rule folders through an
 * nsmcrmi.Folders object, as string values addressed by a group name and a property name.
 * SetFolderProperties writes every setting unconditionally to the folder the Folders object is
 * already on. SetMultipleFoldersProperties visits each id in the dialog's FoldersIds, moves to
 * that folder, and writes only what the dialog marks as set: checkbox states that are not
 * Indeterminate, non-empty text, or lists flagged as changed. Both methods turn checkbox states
 * into "1" or "0" and build one 24-character string per weekday from the maintenance calendar.
 * Neither puts the typed password in the folder: the folder gets a fresh GUID placeholder, and the
 * password is stored under that GUID in NsmStorage.
 */
using System;
using System.Windows.Forms;
using CrmiManag;
using CommunicatorInterface;

namespace monitoringRules
{
    public partial class MonitoringRulesControl : UserControl
    {
        /// <summary>
        /// Writes the whole dialog, page by page, to the folder _CrmiFolders is positioned on. No
        /// folder is selected here, unlike the multi-folder method, which calls MoveToFolderById
        /// before each write. Every value is written whatever it holds, so empty text boxes
        /// overwrite stored values with empty strings. Any exception is logged and rethrown to the
        /// caller.
        /// </summary>
        private void SetFolderProperties(FolderProperties _dlgFolderProperties, nsmcrmi.Folders _CrmiFolders)
        {
            // The ">>" and "<<" debug entries bracket the method. Because the catch rethrows, "<<"
            // is logged only when every write succeeds.
            GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Debug, ">>");
            try
            {
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Debug, "Page 1 - General");
                // Name and Description are passed with an empty group argument. Every later
                // setting names its group.
                _CrmiFolders.SetFolderProperty("", "Name", _dlgFolderProperties.edFolderName.Text);
                _CrmiFolders.SetFolderProperty("", "Description", _dlgFolderProperties.edFolderDescription.Text);
                _CrmiFolders.SetFolderProperty("TargetComputerGroup", "TargetComputer", _dlgFolderProperties.edHost.Text);
                _CrmiFolders.SetFolderProperty("Frequency", "FrequencyNumber", _dlgFolderProperties.edMinutes.Text);
                // The frequency unit comes from the dialog's ScanFrequencyUnit string rather than
                // from a text box, and is stored as given.
                _CrmiFolders.SetFolderProperty("Frequency", "FrequencyUnit", _dlgFolderProperties.ScanFrequencyUnit);
                _CrmiFolders.SetFolderProperty("Threshold", "FailureThreshold", _dlgFolderProperties.edErrors.Text);
                // Each group's inherited flag is a separate group property, not a folder property.
                // A checked box stores "1" and an unchecked one stores "0".
                _CrmiFolders.SetGroupProperty("TargetComputerGroup", "inherited", _dlgFolderProperties.chkInheritTargetComputer.Checked ? "1" : "0");
                _CrmiFolders.SetGroupProperty("Frequency", "inherited", _dlgFolderProperties.chkInheritScanFrequency.Checked ? "1" : "0");
                _CrmiFolders.SetGroupProperty("Threshold", "inherited", _dlgFolderProperties.chkInheritErrorThreshold.Checked ? "1" : "0");
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Debug, "Page 2 - Logon Credentials");
                // Nested ternary: rbAlternativeCred gives "0"; otherwise rbNSMSecurityCtx gives
                // "1"; anything else gives "2". This includes the case where neither of those two
                // buttons is checked.
                _CrmiFolders.SetFolderProperty("Logon", "RunUnderServiceAccount", _dlgFolderProperties.rbAlternativeCred.Checked ? "0" : (_dlgFolderProperties.rbNSMSecurityCtx.Checked ? "1" : "2"));
                // The user name, SSH user name and certificate file are all written whichever
                // logon mode is selected, so the values of unselected modes are stored as well.
                _CrmiFolders.SetFolderProperty("Logon", "AlternativeUser", _dlgFolderProperties.edUserName.Text);
                _CrmiFolders.SetFolderProperty("Logon", "CertificateUser", _dlgFolderProperties.edSSHUserName.Text);
                _CrmiFolders.SetFolderProperty("Logon", "CertificateFile", _dlgFolderProperties.edCertificateFile.Text);
                _CrmiFolders.SetGroupProperty("Logon", "inherited", _dlgFolderProperties.chkInheritCredentials.Checked ? "1" : "0");
                // store password in secure way
                byte[] Key = nsmcrmi.NsmStorage.Key;

                // Key and IV are read from static members of NsmStorage. The same pair is passed
                // to both Load and Save.
                byte[] IV = nsmcrmi.NsmStorage.IV;
                nsmcrmi.NsmStorage oDataStorage = new nsmcrmi.NsmStorage();
                oDataStorage.Load(Key, IV);
                // A new GUID is made on every call. The folder's AlternativePassword therefore
                // changes each time the dialog is applied, and the password must be looked up in
                // storage through the folder's current placeholder.
                string sPasswordPlaceholder = System.Guid.NewGuid().ToString();
                // The folder is given the placeholder before the storage is written. If SetValue
                // or Save throws, the folder already names a GUID the saved storage may not
                // contain; the exception then goes to the catch below and is rethrown.
                _CrmiFolders.SetFolderProperty("Logon", "AlternativePassword", sPasswordPlaceholder);
                // The password text is stored even when it is empty, so an empty password gets its
                // own entry under a new GUID.
                oDataStorage.SetValue(sPasswordPlaceholder, _dlgFolderProperties.edPassword.Text);
                oDataStorage.Save(Key, IV);

                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Debug, "Page 3 - Actions - Notifications");
                // For every notification flag, only CheckState.Checked gives "1". Both Unchecked
                // and Indeterminate give "0".
                _CrmiFolders.SetFolderProperty("ActionsNotifications", "NotifyOnFailure", _dlgFolderProperties.NotificationData.NotifyWhenCheckFails == CheckState.Checked ? "1" : "0");
                _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureEmailGroupEnabled", _dlgFolderProperties.NotificationData.WhenFailSendEmail == CheckState.Checked ? "1" : "0");
                _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureEmailGroup", _dlgFolderProperties.NotificationData.FailEmailGroup);
                _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureMessageGroupEnabled", _dlgFolderProperties.NotificationData.WhenFailSendNetMsg == CheckState.Checked ? "1" : "0");
                _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureMessageGroup", _dlgFolderProperties.NotificationData.FailNetMsgGroup);
                _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureSMSGroupEnabled", _dlgFolderProperties.NotificationData.WhenFailSendSMS == CheckState.Checked ? "1" : "0");
                _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureSMSGroup", _dlgFolderProperties.NotificationData.FailSMSGroup);
                // A FrequencyMode that is not Checked stores the literal "once". Checked stores
                // the string form of NotifyFrequency; for example, a NotifyFrequency of 5 is
                // stored as "5".
                if (_dlgFolderProperties.NotificationData.FrequencyMode != CheckState.Checked)
                    _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureFrequency", "once");
                else
                    _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureFrequency", _dlgFolderProperties.NotificationData.NotifyFrequency.ToString());
                _CrmiFolders.SetFolderProperty("ActionsNotifications", "NotifyOnRecovery", _dlgFolderProperties.NotificationData.NotifyWhenCheckSucc == CheckState.Checked ? "1" : "0");
                _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoveryEmailGroupEnabled", _dlgFolderProperties.NotificationData.WhenSuccSendEmail == CheckState.Checked ? "1" : "0");
                _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoveryEmailGroup", _dlgFolderProperties.NotificationData.SuccEmailGroup);
                _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoveryMessageGroupEnabled", _dlgFolderProperties.NotificationData.WhenSuccSendNetMsg == CheckState.Checked ? "1" : "0");
                _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoveryMessageGroup", _dlgFolderProperties.NotificationData.SuccNetMsgGroup);
                _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoverySMSGroupEnabled", _dlgFolderProperties.NotificationData.WhenSuccSendSMS == CheckState.Checked ? "1" : "0");
                _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoverySMSGroup", _dlgFolderProperties.NotificationData.SuccSMSGroup);
                // The inherited flag for ActionsNotifications is written before the advanced fail
                // and recover settings. All of them belong to the same group.
                _CrmiFolders.SetGroupProperty("ActionsNotifications", "inherited", _dlgFolderProperties.chkInheritActionNotifications.Checked ? "1" : "0");
                // The advanced fail and recover paths and parameters are written even when their
                // enabled flags store "0".
                _CrmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedFailEnabled", _dlgFolderProperties.NotificationData.AdvFailEnabled == CheckState.Checked ? "1" : "0");
                _CrmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedFailPath", _dlgFolderProperties.NotificationData.AdvFailPath);
                _CrmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedFailParams", _dlgFolderProperties.NotificationData.AdvFailParams);
                _CrmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedRecoverEnabled", _dlgFolderProperties.NotificationData.AdvSuccEnabled == CheckState.Checked ? "1" : "0");
                _CrmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedRecoverPath", _dlgFolderProperties.NotificationData.AdvSuccPath);
                _CrmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedRecoverParams", _dlgFolderProperties.NotificationData.AdvSuccParams);

                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Debug, "Page 3 - Actions - Run File");
                // The run-file settings copy strings straight from ActionsSettings. Only the two
                // Run flags are converted from CheckState.
                _CrmiFolders.SetFolderProperty("ActionsRun", "RunOnFailure", _dlgFolderProperties.ActionsSettings.RunOnFailure == CheckState.Checked ? "1" : "0");
                _CrmiFolders.SetFolderProperty("ActionsRun", "RunFailureFile", _dlgFolderProperties.ActionsSettings.RunFailureFile);
                _CrmiFolders.SetFolderProperty("ActionsRun", "RunFailureParameters", _dlgFolderProperties.ActionsSettings.RunFailureParameters);
                // RunFailureFrequency is taken as a string from ActionsSettings and stored without
                // conversion.
                _CrmiFolders.SetFolderProperty("ActionsRun", "RunFailureFrequency", _dlgFolderProperties.ActionsSettings.RunFailureFrequency);
                _CrmiFolders.SetFolderProperty("ActionsRun", "RunOnRecovery", _dlgFolderProperties.ActionsSettings.RunOnRecovery == CheckState.Checked ? "1" : "0");
                _CrmiFolders.SetFolderProperty("ActionsRun", "RunRecoveryFile", _dlgFolderProperties.ActionsSettings.RunRecoveryFile);
                _CrmiFolders.SetFolderProperty("ActionsRun", "RunRecoveryParameters", _dlgFolderProperties.ActionsSettings.RunRecoveryParameters);
                _CrmiFolders.SetGroupProperty("ActionsRun", "inherited", _dlgFolderProperties.chkInheritRunExternal.Checked ? "1" : "0");

                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Debug, "Page 3 - Actions - Reboot Options");
                // Reboot flags follow the same Checked-to-"1" rule. Machine and service values are
                // stored even when their flags are off.
                _CrmiFolders.SetFolderProperty("ActionsReboot", "RebootCheckedMachine", _dlgFolderProperties.RebootSettings.RebootCheckedMachine == CheckState.Checked ? "1" : "0");
                _CrmiFolders.SetFolderProperty("ActionsReboot", "RebootMachineEnabled", _dlgFolderProperties.RebootSettings.RebootMachineEnabled == CheckState.Checked ? "1" : "0");
                _CrmiFolders.SetFolderProperty("ActionsReboot", "RebootMachine", _dlgFolderProperties.RebootSettings.RebootMachine);
                _CrmiFolders.SetFolderProperty("ActionsReboot", "RestartServicesEnabled", _dlgFolderProperties.RebootSettings.RestartServicesEnabled == CheckState.Checked ? "1" : "0");
                _CrmiFolders.SetFolderProperty("ActionsReboot", "ServicesOnMachine", _dlgFolderProperties.RebootSettings.ServicesOnMachine);
                _CrmiFolders.SetFolderProperty("ActionsReboot", "ServicesList", _dlgFolderProperties.RebootSettings.ServicesList);
                _CrmiFolders.SetGroupProperty("ActionsReboot", "inherited", _dlgFolderProperties.chkInheriteReboot.Checked ? "1" : "0");

                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Debug, "Page 4 - Dependencies");
                // DependenciesList is stored as one string value under RulesIdList.
                _CrmiFolders.SetFolderProperty("Dependencies", "RulesIdList", _dlgFolderProperties.DependenciesList);
                // Checking rbAllSucceed stores "0". Any other state stores "1".
                _CrmiFolders.SetFolderProperty("Dependencies", "AllRulesFail", _dlgFolderProperties.rbAllSucceed.Checked ? "0" : "1");
                _CrmiFolders.SetGroupProperty("Dependencies", "inherited", _dlgFolderProperties.chkInheritDependencies.Checked ? "1" : "0");

                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Debug, "Page 5 - Maintenance");
                string out_str;
                short i;
                short j;
                // Day numbers run 1 to 7 and name the properties Day1 to Day7. The calendar column
                // read is i - 1, so Day1 maps to column 0.
                for (i = 1; i <= 7; i++)
                {
                    out_str = "";
                    // Each day string gets one character per slot j from 0 to 23. For example, if
                    // only slots 0 and 23 are selected, the string is "1", then twenty-two "0",
                    // then "1".
                    for (j = 0; j < 24; j++)
                        out_str += _dlgFolderProperties._Calendar.otCalendar.GetSelection(j, (short)(i - 1)) == 1 ? "1" : "0";
                    _CrmiFolders.SetFolderProperty("Maintenance", "Day" + i.ToString(), out_str);
                }
                _CrmiFolders.SetFolderProperty("Maintenance", "MaintenanceOperations", _dlgFolderProperties.MaintenanceList);
                _CrmiFolders.SetGroupProperty("Maintenance", "inherited", _dlgFolderProperties.chkInheriteMaintenance.Checked ? "1" : "0");
            }
            catch (Exception SysErr)
            {
                // The message is logged at Normal level and the exception is rethrown unchanged.
                // Writes made before the failure stay in the folder.
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Normal, SysErr.Message);
                throw;
            }
            GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Debug, "<<");
        }

        /// <summary>
        /// Applies the dialog to every folder in FoldersIds, treating the dialog as a partial edit.
        /// A tri-state checkbox left Indeterminate, an empty text field or an unchanged list leaves
        /// that folder's stored value untouched. Errors are logged but not rethrown, so the caller
        /// sees no failure.
        /// </summary>
        private void SetMultipleFoldersProperties(FolderProperties _dlgFolderProperties, nsmcrmi.Folders _CrmiFolders)
        {
            GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Debug, ">>");
            try
            {
                // Key and IV are read once before the loop and reused for every folder's storage
                // load and save.
                byte[] Key = nsmcrmi.NsmStorage.Key;
                byte[] IV = nsmcrmi.NsmStorage.IV;

                int nCurrentFolderId;
                // Ids arrive as long values from FoldersIds. An empty list skips the loop, and the
                // method still refreshes the list and status bar.
                foreach (long FolderId in _dlgFolderProperties.FoldersIds)
                {
                    // MoveToFolderById takes an int, so each id is narrowed. Ids beyond int range
                    // would change value under the default unchecked cast.
                    nCurrentFolderId = (int)FolderId;
                    // An id that cannot be selected is skipped silently. The remaining folders are
                    // still processed.
                    if (!_CrmiFolders.MoveToFolderById(nCurrentFolderId))
                        continue;

                    GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Debug, "Page 1 - General");
                    // An Indeterminate inherit box leaves the whole Frequency group alone: its
                    // inherited flag, number and unit. A checked or unchecked box writes the flag,
                    // then writes the values only if they are filled in.
                    if (_dlgFolderProperties.chkInheritScanFrequency.CheckState != CheckState.Indeterminate)
                    {
                        _CrmiFolders.SetGroupProperty("Frequency", "inherited", _dlgFolderProperties.chkInheritScanFrequency.Checked ? "1" : "0");
                        // Trim makes a whitespace-only entry count as empty, so it does not
                        // overwrite the folder's number.
                        if (_dlgFolderProperties.edMinutes.Text.Trim().Length > 0)
                            _CrmiFolders.SetFolderProperty("Frequency", "FrequencyNumber", _dlgFolderProperties.edMinutes.Text);
                        // The unit string is tested by raw length without trimming. Any non-empty
                        // value is written.
                        if (_dlgFolderProperties.ScanFrequencyUnit.Length > 0)
                            _CrmiFolders.SetFolderProperty("Frequency", "FrequencyUnit", _dlgFolderProperties.ScanFrequencyUnit);
                    }
                    // The Threshold group follows the Frequency pattern: the inherited flag goes
                    // first, then a non-blank error count.
                    if (_dlgFolderProperties.chkInheritErrorThreshold.CheckState != CheckState.Indeterminate)
                    {
                        _CrmiFolders.SetGroupProperty("Threshold", "inherited", _dlgFolderProperties.chkInheritErrorThreshold.Checked ? "1" : "0");
                        if (_dlgFolderProperties.edErrors.Text.Trim().Length > 0)
                            _CrmiFolders.SetFolderProperty("Threshold", "FailureThreshold", _dlgFolderProperties.edErrors.Text);
                    }
                    GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Debug, "Page 2 - Logon Credentials");
                    // When the credentials inherit box is Indeterminate, nothing on the logon page
                    // is written. This includes the password.
                    if (_dlgFolderProperties.chkInheritCredentials.CheckState != CheckState.Indeterminate)
                    {
                        _CrmiFolders.SetGroupProperty("Logon", "inherited", _dlgFolderProperties.chkInheritCredentials.Checked ? "1" : "0");
                        // Each of the three independent checks writes its own code: "0" for
                        // alternative credentials, "1" for the NSM security context, "2" for
                        // certificate authentication. If none is checked, RunUnderServiceAccount
                        // keeps its stored value.
                        if (_dlgFolderProperties.rbAlternativeCred.Checked)
                            _CrmiFolders.SetFolderProperty("Logon", "RunUnderServiceAccount", "0");
                        if (_dlgFolderProperties.rbNSMSecurityCtx.Checked)
                            _CrmiFolders.SetFolderProperty("Logon", "RunUnderServiceAccount", "1");
                        if (_dlgFolderProperties.rbCertificateAuth.Checked)
                            _CrmiFolders.SetFolderProperty("Logon", "RunUnderServiceAccount", "2");

                        // Each text field is written only if it is not blank after trimming, so
                        // blank boxes keep each folder's own user and certificate values.
                        if (_dlgFolderProperties.edUserName.Text.Trim().Length > 0)
                            _CrmiFolders.SetFolderProperty("Logon", "AlternativeUser", _dlgFolderProperties.edUserName.Text);
                        if (_dlgFolderProperties.edSSHUserName.Text.Trim().Length > 0)
                            _CrmiFolders.SetFolderProperty("Logon", "CertificateUser", _dlgFolderProperties.edSSHUserName.Text);
                        if (_dlgFolderProperties.edCertificateFile.Text.Trim().Length > 0)
                            _CrmiFolders.SetFolderProperty("Logon", "CertificateFile", _dlgFolderProperties.edCertificateFile.Text);

                        // The password is tested without Trim, so a password made only of spaces
                        // is still stored. An empty box keeps each folder's existing placeholder.
                        if (_dlgFolderProperties.edPassword.Text.Length > 0)
                        {
                            // store password in secure way
                            nsmcrmi.NsmStorage oDataStorage = new nsmcrmi.NsmStorage();
                            // A fresh storage object is loaded, given one new entry and saved for
                            // each folder. Every folder therefore gets its own GUID and its own
                            // stored copy of the same password.
                            oDataStorage.Load(Key, IV);
                            string sPasswordPlaceholder = System.Guid.NewGuid().ToString();
                            _CrmiFolders.SetFolderProperty("Logon", "AlternativePassword", sPasswordPlaceholder);
                            oDataStorage.SetValue(sPasswordPlaceholder, _dlgFolderProperties.edPassword.Text);
                            oDataStorage.Save(Key, IV);
                        }
                    }

                    GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Debug, "Page 3 - Actions - Notifications");
                    // The failure flag gates its email, network message and SMS settings. If
                    // NotifyWhenCheckFails is Indeterminate, none of them is written, even if they
                    // are set.
                    if (_dlgFolderProperties.NotificationData.NotifyWhenCheckFails != CheckState.Indeterminate)
                    {
                        _CrmiFolders.SetFolderProperty("ActionsNotifications", "NotifyOnFailure", _dlgFolderProperties.NotificationData.NotifyWhenCheckFails == CheckState.Checked ? "1" : "0");
                        if (_dlgFolderProperties.NotificationData.WhenFailSendEmail != CheckState.Indeterminate)
                        {
                            _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureEmailGroupEnabled", _dlgFolderProperties.NotificationData.WhenFailSendEmail == CheckState.Checked ? "1" : "0");
                            // Group names are tested by Length without trimming. An empty name
                            // leaves the folder's group unchanged while the enabled flag above is
                            // still written.
                            if (_dlgFolderProperties.NotificationData.FailEmailGroup.Length != 0)
                                _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureEmailGroup", _dlgFolderProperties.NotificationData.FailEmailGroup);
                        }
                        if (_dlgFolderProperties.NotificationData.WhenFailSendNetMsg != CheckState.Indeterminate)
                        {
                            _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureMessageGroupEnabled", _dlgFolderProperties.NotificationData.WhenFailSendNetMsg == CheckState.Checked ? "1" : "0");
                            if (_dlgFolderProperties.NotificationData.FailNetMsgGroup.Length != 0)
                                _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureMessageGroup", _dlgFolderProperties.NotificationData.FailNetMsgGroup);
                        }
                        if (_dlgFolderProperties.NotificationData.WhenFailSendSMS != CheckState.Indeterminate)
                        {
                            _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureSMSGroupEnabled", _dlgFolderProperties.NotificationData.WhenFailSendSMS == CheckState.Checked ? "1" : "0");
                            if (_dlgFolderProperties.NotificationData.FailSMSGroup.Length != 0)
                                _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureSMSGroup", _dlgFolderProperties.NotificationData.FailSMSGroup);
                        }
                    }
                    // FrequencyMode is checked separately from NotifyWhenCheckFails. Checked
                    // writes NotifyFrequency, Unchecked writes "once", and Indeterminate writes
                    // nothing.
                    if (_dlgFolderProperties.NotificationData.FrequencyMode != CheckState.Indeterminate)
                    {
                        if (_dlgFolderProperties.NotificationData.FrequencyMode != CheckState.Checked)
                            _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureFrequency", "once");
                        else
                            _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureFrequency", _dlgFolderProperties.NotificationData.NotifyFrequency.ToString());
                    }
                    // Recovery notifications mirror the failure block. NotifyWhenCheckSucc gates
                    // the three channel flags and their group names.
                    if (_dlgFolderProperties.NotificationData.NotifyWhenCheckSucc != CheckState.Indeterminate)
                    {
                        _CrmiFolders.SetFolderProperty("ActionsNotifications", "NotifyOnRecovery", _dlgFolderProperties.NotificationData.NotifyWhenCheckSucc == CheckState.Checked ? "1" : "0");
                        if (_dlgFolderProperties.NotificationData.WhenSuccSendEmail != CheckState.Indeterminate)
                        {
                            _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoveryEmailGroupEnabled", _dlgFolderProperties.NotificationData.WhenSuccSendEmail == CheckState.Checked ? "1" : "0");
                            if (_dlgFolderProperties.NotificationData.SuccEmailGroup.Length != 0)
                                _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoveryEmailGroup", _dlgFolderProperties.NotificationData.SuccEmailGroup);
                        }
                        if (_dlgFolderProperties.NotificationData.WhenSuccSendNetMsg != CheckState.Indeterminate)
                        {
                            _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoveryMessageGroupEnabled", _dlgFolderProperties.NotificationData.WhenSuccSendNetMsg == CheckState.Checked ? "1" : "0");
                            if (_dlgFolderProperties.NotificationData.SuccNetMsgGroup.Length != 0)
                                _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoveryMessageGroup", _dlgFolderProperties.NotificationData.SuccNetMsgGroup);
                        }
                        if (_dlgFolderProperties.NotificationData.WhenSuccSendSMS != CheckState.Indeterminate)
                        {
                            _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoverySMSGroupEnabled", _dlgFolderProperties.NotificationData.WhenSuccSendSMS == CheckState.Checked ? "1" : "0");
                            if (_dlgFolderProperties.NotificationData.SuccSMSGroup.Length != 0)
                                _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoverySMSGroup", _dlgFolderProperties.NotificationData.SuccSMSGroup);
                        }
                    }
                    // The enabled flag is written on its own. The path and parameters are written
                    // together, and only when the path is non-empty, so parameters typed without a
                    // path are not stored.
                    if (_dlgFolderProperties.NotificationData.AdvFailEnabled != CheckState.Indeterminate)
                    {
                        _CrmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedFailEnabled", _dlgFolderProperties.NotificationData.AdvFailEnabled == CheckState.Checked ? "1" : "0");
                        if (_dlgFolderProperties.NotificationData.AdvFailPath.Length != 0)
                        {
                            _CrmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedFailPath", _dlgFolderProperties.NotificationData.AdvFailPath);
                            _CrmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedFailParams", _dlgFolderProperties.NotificationData.AdvFailParams);
                        }
                    }
                    if (_dlgFolderProperties.NotificationData.AdvSuccEnabled != CheckState.Indeterminate)
                    {
                        _CrmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedRecoverEnabled", _dlgFolderProperties.NotificationData.AdvSuccEnabled == CheckState.Checked ? "1" : "0");
                        if (_dlgFolderProperties.NotificationData.AdvSuccPath.Length != 0)
                        {
                            _CrmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedRecoverPath", _dlgFolderProperties.NotificationData.AdvSuccPath);
                            _CrmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedRecoverParams", _dlgFolderProperties.NotificationData.AdvSuccParams);
                        }
                    }
                    // The ActionsNotifications inherited flag is written independently of all the
                    // value checks above.
                    if (_dlgFolderProperties.chkInheritActionNotifications.CheckState != CheckState.Indeterminate)
                        _CrmiFolders.SetGroupProperty("ActionsNotifications", "inherited", _dlgFolderProperties.chkInheritActionNotifications.Checked ? "1" : "0");

                    GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Debug, "Page 3 - Actions - Run File");
                    // The RunFailureFile and RunFailureParameters pair is gated by a non-empty
                    // file. The failure frequency has its own emptiness check inside the same
                    // RunOnFailure block.
                    if (_dlgFolderProperties.ActionsSettings.RunOnFailure != CheckState.Indeterminate)
                    {
                        _CrmiFolders.SetFolderProperty("ActionsRun", "RunOnFailure", _dlgFolderProperties.ActionsSettings.RunOnFailure == CheckState.Checked ? "1" : "0");
                        if (_dlgFolderProperties.ActionsSettings.RunFailureFile.Length != 0)
                        {
                            _CrmiFolders.SetFolderProperty("ActionsRun", "RunFailureFile", _dlgFolderProperties.ActionsSettings.RunFailureFile);
                            _CrmiFolders.SetFolderProperty("ActionsRun", "RunFailureParameters", _dlgFolderProperties.ActionsSettings.RunFailureParameters);
                        }
                        // RunFailureFrequency is written only when RunOnFailure is not
                        // Indeterminate and the frequency string is non-empty.
                        if (_dlgFolderProperties.ActionsSettings.RunFailureFrequency.Length != 0)
                            _CrmiFolders.SetFolderProperty("ActionsRun", "RunFailureFrequency", _dlgFolderProperties.ActionsSettings.RunFailureFrequency);
                    }
                    if (_dlgFolderProperties.ActionsSettings.RunOnRecovery != CheckState.Indeterminate)
                    {
                        _CrmiFolders.SetFolderProperty("ActionsRun", "RunOnRecovery", _dlgFolderProperties.ActionsSettings.RunOnRecovery == CheckState.Checked ? "1" : "0");
                        if (_dlgFolderProperties.ActionsSettings.RunRecoveryFile.Length != 0)
                        {
                            _CrmiFolders.SetFolderProperty("ActionsRun", "RunRecoveryFile", _dlgFolderProperties.ActionsSettings.RunRecoveryFile);
                            _CrmiFolders.SetFolderProperty("ActionsRun", "RunRecoveryParameters", _dlgFolderProperties.ActionsSettings.RunRecoveryParameters);
                        }
                    }
                    if (_dlgFolderProperties.chkInheritRunExternal.CheckState != CheckState.Indeterminate)
                        _CrmiFolders.SetGroupProperty("ActionsRun", "inherited", _dlgFolderProperties.chkInheritRunExternal.Checked ? "1" : "0");

                    GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Debug, "Page 3 - Actions - Reboot Options");
                    // RebootCheckedMachine has no dependent values, so only its flag is written.
                    if (_dlgFolderProperties.RebootSettings.RebootCheckedMachine != CheckState.Indeterminate)
                        _CrmiFolders.SetFolderProperty("ActionsReboot", "RebootCheckedMachine", _dlgFolderProperties.RebootSettings.RebootCheckedMachine == CheckState.Checked ? "1" : "0");
                    if (_dlgFolderProperties.RebootSettings.RebootMachineEnabled != CheckState.Indeterminate)
                    {
                        _CrmiFolders.SetFolderProperty("ActionsReboot", "RebootMachineEnabled", _dlgFolderProperties.RebootSettings.RebootMachineEnabled == CheckState.Checked ? "1" : "0");
                        if (_dlgFolderProperties.RebootSettings.RebootMachine.Length != 0)
                            _CrmiFolders.SetFolderProperty("ActionsReboot", "RebootMachine", _dlgFolderProperties.RebootSettings.RebootMachine);
                    }
                    if (_dlgFolderProperties.RebootSettings.RestartServicesEnabled != CheckState.Indeterminate)
                    {
                        _CrmiFolders.SetFolderProperty("ActionsReboot", "RestartServicesEnabled", _dlgFolderProperties.RebootSettings.RestartServicesEnabled == CheckState.Checked ? "1" : "0");
                        if (_dlgFolderProperties.RebootSettings.ServicesOnMachine.Length != 0)
                            _CrmiFolders.SetFolderProperty("ActionsReboot", "ServicesOnMachine", _dlgFolderProperties.RebootSettings.ServicesOnMachine);
                        // The services list is gated by the ServicesListChanged flag rather than
                        // by its length. An emptied list can therefore still be written when it
                        // was changed.
                        if (_dlgFolderProperties.RebootSettings.ServicesListChanged)
                            _CrmiFolders.SetFolderProperty("ActionsReboot", "ServicesList", _dlgFolderProperties.RebootSettings.ServicesList);
                    }
                    if (_dlgFolderProperties.chkInheriteReboot.CheckState != CheckState.Indeterminate)
                        _CrmiFolders.SetGroupProperty("ActionsReboot", "inherited", _dlgFolderProperties.chkInheriteReboot.Checked ? "1" : "0");

                    GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Debug, "Page 4 - Dependencies");
                    // The dependencies inherit box gates the whole page. The inherited flag itself
                    // is written last, inside the same block.
                    if (_dlgFolderProperties.chkInheritDependencies.CheckState != CheckState.Indeterminate)
                    {
                        // Two separate radio checks: rbAllSucceed stores "0" and rbOnlyOne stores
                        // "1". If neither is checked, AllRulesFail is left as is.
                        if (_dlgFolderProperties.rbAllSucceed.Checked)
                            _CrmiFolders.SetFolderProperty("Dependencies", "AllRulesFail", "0");
                        if (_dlgFolderProperties.rbOnlyOne.Checked)
                            _CrmiFolders.SetFolderProperty("Dependencies", "AllRulesFail", "1");
                        // HasDependenciesChanged gates the rule list, so an unedited list never
                        // overwrites the folders' own dependency lists.
                        if (_dlgFolderProperties.HasDependenciesChanged)
                            _CrmiFolders.SetFolderProperty("Dependencies", "RulesIdList", _dlgFolderProperties.DependenciesList);
                        _CrmiFolders.SetGroupProperty("Dependencies", "inherited", _dlgFolderProperties.chkInheritDependencies.Checked ? "1" : "0");
                    }
                    GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Debug, "Page 5 - Maintenance");
                    // The calendar is written only when HasCalendarChanged is set. The encoding
                    // matches SetFolderProperties: seven Day properties of 24 characters each.
                    if (_dlgFolderProperties.HasCalendarChanged)
                    {
                        string out_str;
                        short i;
                        short j;
                        for (i = 1; i <= 7; i++)
                        {
                            out_str = "";
                            for (j = 0; j < 24; j++)
                                out_str += _dlgFolderProperties._Calendar.otCalendar.GetSelection(j, (short)(i - 1)) == 1 ? "1" : "0";
                            _CrmiFolders.SetFolderProperty("Maintenance", "Day" + i.ToString(), out_str);
                        }
                    }
                    // The maintenance operations are written only when HasMaintenanceExpChanged is
                    // set.
                    if (_dlgFolderProperties.HasMaintenanceExpChanged)
                        _CrmiFolders.SetFolderProperty("Maintenance", "MaintenanceOperations", _dlgFolderProperties.MaintenanceList);
                    // The maintenance inherited flag needs both a checkbox state that is not
                    // Indeterminate and a change to the calendar or the operations. Toggling the
                    // inherit box alone writes nothing for this group.
                    if (_dlgFolderProperties.chkInheriteMaintenance.CheckState != CheckState.Indeterminate)
                        if (_dlgFolderProperties.HasMaintenanceExpChanged || _dlgFolderProperties.HasCalendarChanged)
                            _CrmiFolders.SetGroupProperty("Maintenance", "inherited", _dlgFolderProperties.chkInheriteMaintenance.Checked ? "1" : "0");
                }
                // The rules list and the status-bar license text are refreshed only after every
                // folder is processed. An exception skips both.
                rulesList.Refresh();
                SetStatusBarLicenseLimit();
            }
            catch (Exception SysErr)
            {
                // The error is logged at Normal level and not rethrown. Folders written before the
                // failure keep their new values, and the remaining folders are not visited.
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Normal, SysErr.Message);
            }
            GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Debug, "<<");
        }
    }
}
