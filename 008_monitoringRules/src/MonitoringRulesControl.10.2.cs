/*
 * Copies the values of a check-properties dialog into rule records held by a Rules object, one
 * property at a time, keyed by a group name and a property name, with check boxes stored as "1" or
 * "0". One method writes every field to the rule the Rules object already points at and then calls
 * SaveUpdates. The other walks the rules selected in rulesList, moves the Rules object to each one
 * by id, and writes only the fields the dialog shows as definite, non-empty or changed. In both, a
 * password is kept out of the rule: the rule gets a new GUID string, and the text goes into
 * NsmStorage under that GUID, loaded and saved with NsmStorage's Key and IV. GFILog headers mark
 * each dialog page in turn, so a log shows which page was being written when an error occurred.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using monitoringRules.VirtualListView;
using GarreNo;
using nsmcrmi;
using System.ServiceProcess;

namespace monitoringRules
{
    public partial class MonitoringRulesControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Writes every field of the dialog to the rule that _CrmiRules is currently on. No move
        /// call is made, so the caller has to position it first. Unlike the multiple-rule path,
        /// empty text boxes are written as they are, so a cleared field stores an empty value.
        /// </summary>
        private void SetCheckProperties(CheckProperties _dlgCheckProperties, Rules _CrmiRules)
        {
            // ">>" is logged on entry and "<<" only on normal exit. The page headers in between
            // show how far a failed save got before the exception.
            GFILog.LogEntry(GFILogType.gfiLogHeader, ">>");

            try
            {
                // Page 1 values go in as the raw text of the edit boxes. Nothing here parses or
                // range-checks the minutes or the error count, so whatever a box holds is stored.
                GFILog.LogEntry(GFILogType.gfiLogHeader, "Page 1 - General");
                _CrmiRules.SetRuleProperty("", "Name", _dlgCheckProperties.edCheckName.Text);
                _CrmiRules.SetRuleProperty("", "Description", _dlgCheckProperties.edCheckDescription.Text);
                _CrmiRules.SetRuleProperty("TargetComputerGroup", "TargetComputer", _dlgCheckProperties.edHost.Text);
                _CrmiRules.SetRuleProperty("Frequency", "FrequencyNumber", _dlgCheckProperties.edMinutes.Text);
                _CrmiRules.SetRuleProperty("Frequency", "FrequencyUnit", _dlgCheckProperties.ScanFrequencyUnit);
                _CrmiRules.SetRuleProperty("Threshold", "FailureThreshold", _dlgCheckProperties.edErrors.Text);

                // Each setting group has an "inherited" flag on the group itself, written through
                // SetGroupProperty rather than SetRuleProperty. It is "1" when the matching
                // inherit box is checked.
                _CrmiRules.SetGroupProperty("TargetComputerGroup", "inherited", _dlgCheckProperties.chkInheritTargetComputer.Checked ? "1" : "0");
                _CrmiRules.SetGroupProperty("Frequency", "inherited", _dlgCheckProperties.chkInheritScanFrequency.Checked ? "1" : "0");
                _CrmiRules.SetGroupProperty("Threshold", "inherited", _dlgCheckProperties.chkInheritErrorThreshold.Checked ? "1" : "0");

                GFILog.LogEntry(GFILogType.gfiLogHeader, "Page 2 - Logon Credentials");

                // Folds the logon radio buttons into one code: alternative credentials give "0"
                // and the NSM security context gives "1". Any other state, including the
                // certificate option or no button checked, gives "2".
                _CrmiRules.SetRuleProperty("Logon", "RunUnderServiceAccount", _dlgCheckProperties.rbAlternativeCred.Checked ? "0" :
                    (_dlgCheckProperties.rbNSMSecurityCtx.Checked ? "1" : "2"));
                _CrmiRules.SetRuleProperty("Logon", "AlternativeUser", _dlgCheckProperties.edUserName.Text);
                _CrmiRules.SetRuleProperty("Logon", "CertificateUser", _dlgCheckProperties.edSSHUserName.Text);
                _CrmiRules.SetRuleProperty("Logon", "CertificateFile", _dlgCheckProperties.edCertificateFile.Text);

                _CrmiRules.SetGroupProperty("Logon", "inherited", _dlgCheckProperties.chkInheritCredentials.Checked ? "1" : "0");

                // The rule never holds the password text. The Load, SetValue, Save sequence adds
                // the new entry to what Load read, and Save writes the store back with the same
                // Key and IV pair.
                byte[] _Pool1 = nsmcrmi.NsmStorage.Key;
                byte[] _Pool2 = nsmcrmi.NsmStorage.IV;
                NsmStorage _Storage = new NsmStorage();
                _Storage.Load(_Pool1,
                        _Pool2);
                // A new key name is made on every save, even when the password box is empty. Each
                // save therefore points AlternativePassword at a fresh storage entry.
                string _KeyName1 = Guid.NewGuid().ToString();
                _CrmiRules.SetRuleProperty("Logon", "AlternativePassword", _KeyName1);
                _Storage.SetValue(_KeyName1, _dlgCheckProperties.edPassword.Text);
                _Storage.Save(_Pool1,
                        _Pool2);

                // Notification boxes are read as CheckState, and only Checked counts as "1". Both
                // Unchecked and Indeterminate are written as "0" on this path.
                GFILog.LogEntry(GFILogType.gfiLogHeader, "Page 3 - Actions - Notifications");
                _CrmiRules.SetRuleProperty("ActionsNotifications", "NotifyOnFailure", _dlgCheckProperties.NotificationData.NotifyWhenCheckFails == CheckState.Checked ? "1" : "0");
                _CrmiRules.SetRuleProperty("ActionsNotifications", "SendFailureEmailGroupEnabled", _dlgCheckProperties.NotificationData.WhenFailSendEmail == CheckState.Checked ? "1" : "0");
                _CrmiRules.SetRuleProperty("ActionsNotifications", "SendFailureEmailGroup", _dlgCheckProperties.NotificationData.FailEmailGroup);
                _CrmiRules.SetRuleProperty("ActionsNotifications", "SendFailureMessageGroupEnabled", _dlgCheckProperties.NotificationData.WhenFailSendNetMsg == CheckState.Checked ? "1" : "0");
                _CrmiRules.SetRuleProperty("ActionsNotifications", "SendFailureMessageGroup", _dlgCheckProperties.NotificationData.FailNetMsgGroup);
                _CrmiRules.SetRuleProperty("ActionsNotifications", "SendFailureSMSGroupEnabled", _dlgCheckProperties.NotificationData.WhenFailSendSMS == CheckState.Checked ? "1" : "0");
                _CrmiRules.SetRuleProperty("ActionsNotifications", "SendFailureSMSGroup", _dlgCheckProperties.NotificationData.FailSMSGroup);
                // When FrequencyMode is not Checked, the rule stores the literal "once". Otherwise
                // it stores NotifyFrequency's text, so a value of 15 becomes "15".
                // SendFailureFrequency can therefore hold either a word or a number.
                if (_dlgCheckProperties.NotificationData.FrequencyMode != CheckState.Checked)
                    _CrmiRules.SetRuleProperty("ActionsNotifications", "SendFailureFrequency", "once");
                else
                    _CrmiRules.SetRuleProperty("ActionsNotifications", "SendFailureFrequency", _dlgCheckProperties.NotificationData.NotifyFrequency.ToString());
                
                _CrmiRules.SetRuleProperty("ActionsNotifications", "NotifyOnRecovery", _dlgCheckProperties.NotificationData.NotifyWhenCheckSucc == CheckState.Checked ? "1" : "0");
                _CrmiRules.SetRuleProperty("ActionsNotifications", "SendRecoveryEmailGroupEnabled", _dlgCheckProperties.NotificationData.WhenSuccSendEmail == CheckState.Checked ? "1" : "0");
                _CrmiRules.SetRuleProperty("ActionsNotifications", "SendRecoveryEmailGroup", _dlgCheckProperties.NotificationData.SuccEmailGroup);
                _CrmiRules.SetRuleProperty("ActionsNotifications", "SendRecoveryMessageGroupEnabled", _dlgCheckProperties.NotificationData.WhenSuccSendNetMsg == CheckState.Checked ? "1" : "0");
                _CrmiRules.SetRuleProperty("ActionsNotifications", "SendRecoveryMessageGroup", _dlgCheckProperties.NotificationData.SuccNetMsgGroup);
                _CrmiRules.SetRuleProperty("ActionsNotifications", "SendRecoverySMSGroupEnabled", _dlgCheckProperties.NotificationData.WhenSuccSendSMS == CheckState.Checked ? "1" : "0");
                _CrmiRules.SetRuleProperty("ActionsNotifications", "SendRecoverySMSGroup", _dlgCheckProperties.NotificationData.SuccSMSGroup);
                _CrmiRules.SetGroupProperty("ActionsNotifications", "inherited", _dlgCheckProperties.chkInheritActionNotifications.Checked ? "1" : "0");
                // Advanced fail and recovery commands are each stored as three values taken from
                // NotificationData: an enabled flag, a path and a parameter string.
                _CrmiRules.SetRuleProperty("ActionsNotifications", "AdvancedFailEnabled", _dlgCheckProperties.NotificationData.AdvFailEnabled == CheckState.Checked ? "1" : "0");
                _CrmiRules.SetRuleProperty("ActionsNotifications", "AdvancedFailPath", _dlgCheckProperties.NotificationData.AdvFailPath);
                _CrmiRules.SetRuleProperty("ActionsNotifications", "AdvancedFailParams", _dlgCheckProperties.NotificationData.AdvFailParams);
                _CrmiRules.SetRuleProperty("ActionsNotifications", "AdvancedRecoverEnabled", _dlgCheckProperties.NotificationData.AdvSuccEnabled == CheckState.Checked ? "1" : "0");
                _CrmiRules.SetRuleProperty("ActionsNotifications", "AdvancedRecoverPath", _dlgCheckProperties.NotificationData.AdvSuccPath);
                _CrmiRules.SetRuleProperty("ActionsNotifications", "AdvancedRecoverParams", _dlgCheckProperties.NotificationData.AdvSuccParams);
                
                GFILog.LogEntry(GFILogType.gfiLogHeader, "Page 3 - Actions - Run File");
                // Run-file actions come from ActionsSettings. RunFailureFrequency is passed
                // through as a string, unlike the notification frequency, which is built from
                // FrequencyMode.
                _CrmiRules.SetRuleProperty("ActionsRun", "RunOnFailure", _dlgCheckProperties.ActionsSettings.RunOnFailure == CheckState.Checked ? "1" : "0");
                _CrmiRules.SetRuleProperty("ActionsRun", "RunFailureFile", _dlgCheckProperties.ActionsSettings.RunFailureFile);
                _CrmiRules.SetRuleProperty("ActionsRun", "RunFailureParameters", _dlgCheckProperties.ActionsSettings.RunFailureParameters);
				_CrmiRules.SetRuleProperty("ActionsRun", "RunFailureFrequency", _dlgCheckProperties.ActionsSettings.RunFailureFrequency);                
                _CrmiRules.SetRuleProperty("ActionsRun", "RunOnRecovery", _dlgCheckProperties.ActionsSettings.RunOnRecovery == CheckState.Checked ? "1" : "0");
                _CrmiRules.SetRuleProperty("ActionsRun", "RunRecoveryFile", _dlgCheckProperties.ActionsSettings.RunRecoveryFile);
                _CrmiRules.SetRuleProperty("ActionsRun", "RunRecoveryParameters", _dlgCheckProperties.ActionsSettings.RunRecoveryParameters);
                _CrmiRules.SetGroupProperty("ActionsRun", "inherited", _dlgCheckProperties.chkInheritRunExternal.Checked ? "1" : "0");

                GFILog.LogEntry(GFILogType.gfiLogHeader, "Page 3 - Actions - Reboot Options");
                // ServicesList is copied unconditionally here, while the multiple-rule path copies
                // it only when ServicesListChanged is set.
                _CrmiRules.SetRuleProperty("ActionsReboot", "RebootCheckedMachine", _dlgCheckProperties.RebootSettings.RebootCheckedMachine == CheckState.Checked ? "1" : "0");
                _CrmiRules.SetRuleProperty("ActionsReboot", "RebootMachineEnabled", _dlgCheckProperties.RebootSettings.RebootMachineEnabled == CheckState.Checked ? "1" : "0");
                _CrmiRules.SetRuleProperty("ActionsReboot", "RebootMachine", _dlgCheckProperties.RebootSettings.RebootMachine);
                _CrmiRules.SetRuleProperty("ActionsReboot", "RestartServicesEnabled", _dlgCheckProperties.RebootSettings.RestartServicesEnabled == CheckState.Checked ? "1" : "0");
                _CrmiRules.SetRuleProperty("ActionsReboot", "ServicesOnMachine", _dlgCheckProperties.RebootSettings.ServicesOnMachine);
                _CrmiRules.SetRuleProperty("ActionsReboot", "ServicesList", _dlgCheckProperties.RebootSettings.ServicesList);
                _CrmiRules.SetGroupProperty("ActionsReboot", "inherited", _dlgCheckProperties.chkInheriteReboot.Checked ? "1" : "0");
            
                // AllRulesFail is "0" when rbAllSucceed is checked and "1" in every other case.
                // RulesIdList is stored in whatever string form DependenciesList returns.
                GFILog.LogEntry(GFILogType.gfiLogHeader, "Page 4 - Dependencies");
                _CrmiRules.SetGroupProperty("Dependencies", "inherited", _dlgCheckProperties.chkInheritDependencies.Checked ? "1" : "0");
                _CrmiRules.SetRuleProperty("Dependencies", "RulesIdList", _dlgCheckProperties.DependenciesList);
                _CrmiRules.SetRuleProperty("Dependencies", "AllRulesFail", _dlgCheckProperties.rbAllSucceed.Checked ? "0" : "1");


                // The maintenance calendar is flattened into seven strings, Day1 to Day7, each 24
                // characters long with one '0' or '1' per hour. Day n passes n-1 to GetSelection
                // together with hour h, and only a result of exactly 1 counts as selected. For
                // example, hours 9 and 10 selected for day index 0 give Day1 =
                // "000000000110000000000000".
                GFILog.LogEntry(GFILogType.gfiLogHeader, "Page 5 - Maintenance");
                string _Line;
                short _Day, _Hour;
                for (_Day = 1; _Day <= 7; ++_Day)
                {
                    _Line = "";
                    for (_Hour = 0; _Hour < 24; ++_Hour)
                        _Line += _dlgCheckProperties._Calendar.otCalendar.GetSelection(_Hour, (short)(_Day - 1)) == 1 ? "1" : "0";
                    _CrmiRules.SetRuleProperty("Maintenance", "Day" + _Day.ToString(), _Line);
                }
                _CrmiRules.SetRuleProperty("Maintenance", "MaintenanceOperations", _dlgCheckProperties.MaintenanceList);
                _CrmiRules.SetGroupProperty("Maintenance", "inherited", _dlgCheckProperties.chkInheriteMaintenance.Checked ? "1" : "0");

                GFILog.LogEntry(GFILogType.gfiLogHeader, "Page 6 - Check Properties");
                
                // If the dialog has a plugin, the plugin saves its own page before SaveUpdates
                // runs. Without a plugin this page writes nothing.
                if (_dlgCheckProperties.Plugin != null)
                    _dlgCheckProperties.Plugin.Save();

                // Runs only after every property and the plugin page have been set. An exception
                // in any earlier call jumps past it to the catch.
                _CrmiRules.SaveUpdates();
            }
            catch (Exception e)
            {
                // The error is logged and rethrown, so the caller sees the failure and the closing
                // "<<" entry is not written.
                GFILog.LogEntry(GFILogType.gfiLogError, e.Message);
                throw;
            }

            GFILog.LogEntry(GFILogType.gfiLogHeader, "<<");
        }

        /// <summary>
        /// Applies one dialog to every rule selected in rulesList. A setting is written only when
        /// the dialog shows a definite value. An Indeterminate three-state box, an empty or blank
        /// text field, or a false change flag each leave the rule's stored value as it was.
        /// </summary>
        private void SetMultipleChecksProperties(CheckProperties _dlgCheckProperties, Rules _CrmiRules)
        {
            GFILog.LogEntry(GFILogType.gfiLogHeader, ">>");

            try
            {
                // for each rule selected in the list
                byte[] _Pool1 = nsmcrmi.NsmStorage.Key;
                // Key and IV are read once here and reused for every Load and Save inside the
                // loop.
                byte[] _Pool2 = nsmcrmi.NsmStorage.IV;
                // SelectedIndices are positions in the list view. _Data maps each position to its
                // ItemData, whose Id locates the rule.
                foreach (int _Index in rulesList.SelectedIndices)
                {
                    // get the Item data
                    ItemData _Rule = _Data[_Index];

                    // The Set calls below carry no rule id, so every write in this iteration goes
                    // to the rule this move selects. A rule that cannot be found is skipped, and
                    // the loop continues with the next one.
                    if (!_CrmiRules.MoveToRuleById(_Rule.Id))
                        continue;

                    GFILog.LogEntry(GFILogType.gfiLogHeader, "Page 1 - General");

                    // On Page 1 the inherited flag and its value travel together. If the inherit
                    // box is Indeterminate, neither is written; if it is definite, the value is
                    // still written only when its trimmed text is non-empty. For example, an
                    // edMinutes of "  " keeps each rule's old FrequencyNumber.
                    if (_dlgCheckProperties.chkInheritTargetComputer.CheckState != CheckState.Indeterminate)
                    {
                        _CrmiRules.SetGroupProperty("TargetComputerGroup", "inherited", _dlgCheckProperties.chkInheritTargetComputer.Checked ? "1" : "0");
                        if (_dlgCheckProperties.edHost.Text.Trim().Length > 0)
                            _CrmiRules.SetRuleProperty("TargetComputerGroup", "TargetComputer", _dlgCheckProperties.edHost.Text);
                    }
                    if (_dlgCheckProperties.chkInheritScanFrequency.CheckState != CheckState.Indeterminate)
                    {
                        _CrmiRules.SetGroupProperty("Frequency", "inherited", _dlgCheckProperties.chkInheritScanFrequency.Checked ? "1" : "0");
                        if (_dlgCheckProperties.edMinutes.Text.Trim().Length > 0)
                            _CrmiRules.SetRuleProperty("Frequency", "FrequencyNumber", _dlgCheckProperties.edMinutes.Text);
                        // ScanFrequencyUnit is checked by its length alone, without Trim, unlike
                        // the edit boxes around it.
                        if (_dlgCheckProperties.ScanFrequencyUnit.Length > 0)
                            _CrmiRules.SetRuleProperty("Frequency", "FrequencyUnit", _dlgCheckProperties.ScanFrequencyUnit);
                    }
                    if (_dlgCheckProperties.chkInheritErrorThreshold.CheckState != CheckState.Indeterminate)
                    {
                        _CrmiRules.SetGroupProperty("Threshold", "inherited", _dlgCheckProperties.chkInheritErrorThreshold.Checked ? "1" : "0");
                        if (_dlgCheckProperties.edErrors.Text.Trim().Length > 0)
                            _CrmiRules.SetRuleProperty("Threshold", "FailureThreshold", _dlgCheckProperties.edErrors.Text);
                    }

                    GFILog.LogEntry(GFILogType.gfiLogHeader, "Page 2 - Logon Credentials");
                    if (_dlgCheckProperties.chkInheritCredentials.CheckState != CheckState.Indeterminate)
                    {
                        _CrmiRules.SetGroupProperty("Logon", "inherited", _dlgCheckProperties.chkInheritCredentials.Checked ? "1" : "0");
                        // Each logon radio button writes its own code. Unlike the single-rule
                        // path, no default of "2" is written when none of the three is checked.
                        if (_dlgCheckProperties.rbAlternativeCred.Checked)
                            _CrmiRules.SetRuleProperty("Logon", "RunUnderServiceAccount", "0");
                        if (_dlgCheckProperties.rbNSMSecurityCtx.Checked)
                            _CrmiRules.SetRuleProperty("Logon", "RunUnderServiceAccount", "1");
                        if (_dlgCheckProperties.rbCertificateAuth.Checked)
                            _CrmiRules.SetRuleProperty("Logon", "RunUnderServiceAccount", "2");
                        if (_dlgCheckProperties.edUserName.Text.Trim().Length > 0)
                            _CrmiRules.SetRuleProperty("Logon", "AlternativeUser", _dlgCheckProperties.edUserName.Text);
                        if (_dlgCheckProperties.edSSHUserName.Text.Trim().Length > 0)
                            _CrmiRules.SetRuleProperty("Logon", "CertificateUser", _dlgCheckProperties.edSSHUserName.Text);
                        if (_dlgCheckProperties.edCertificateFile.Text.Trim().Length > 0)
                            _CrmiRules.SetRuleProperty("Logon", "CertificateFile", _dlgCheckProperties.edCertificateFile.Text);
                        // The password test uses Length without Trim, so a password made only of
                        // spaces is still stored. Each selected rule gets its own GUID and its own
                        // Load and Save round. With three rules selected, the store is loaded and
                        // saved three times and gains three entries holding the same text.
                        if (_dlgCheckProperties.edPassword.Text.Length > 0)
                        {
                            NsmStorage _Storage = new NsmStorage();
                            _Storage.Load(_Pool1,
                                    _Pool2);
                            string _KeyName2 = Guid.NewGuid().ToString();
                            _CrmiRules.SetRuleProperty("Logon", "AlternativePassword", _KeyName2);
                            _Storage.SetValue(_KeyName2, _dlgCheckProperties.edPassword.Text);
                            _Storage.Save(_Pool1,
                                    _Pool2);
                        }
                    }

                    GFILog.LogEntry(GFILogType.gfiLogHeader, "Page 3 - Actions - Notifications");
                    // Failure notifications are nested: the per-channel states are examined only
                    // when NotifyWhenCheckFails is definite. An Indeterminate master box therefore
                    // also leaves the email, net message and SMS settings untouched. Group names
                    // are written only when non-empty, and they are not trimmed.
                    if (_dlgCheckProperties.NotificationData.NotifyWhenCheckFails != CheckState.Indeterminate)
                    {
                        _CrmiRules.SetRuleProperty("ActionsNotifications", "NotifyOnFailure", _dlgCheckProperties.NotificationData.NotifyWhenCheckFails == CheckState.Checked ? "1" : "0");

                        if (_dlgCheckProperties.NotificationData.WhenFailSendEmail != CheckState.Indeterminate)
                        {
                            _CrmiRules.SetRuleProperty("ActionsNotifications", "SendFailureEmailGroupEnabled", _dlgCheckProperties.NotificationData.WhenFailSendEmail == CheckState.Checked ? "1" : "0");
                            if (_dlgCheckProperties.NotificationData.FailEmailGroup.Length != 0)
                                _CrmiRules.SetRuleProperty("ActionsNotifications", "SendFailureEmailGroup", _dlgCheckProperties.NotificationData.FailEmailGroup);
                        }
                        if (_dlgCheckProperties.NotificationData.WhenFailSendNetMsg != CheckState.Indeterminate)
                        {
                            _CrmiRules.SetRuleProperty("ActionsNotifications", "SendFailureMessageGroupEnabled", _dlgCheckProperties.NotificationData.WhenFailSendNetMsg == CheckState.Checked ? "1" : "0");
                            if (_dlgCheckProperties.NotificationData.FailNetMsgGroup.Length != 0)
                                _CrmiRules.SetRuleProperty("ActionsNotifications", "SendFailureMessageGroup", _dlgCheckProperties.NotificationData.FailNetMsgGroup);
                        }
                        if (_dlgCheckProperties.NotificationData.WhenFailSendSMS != CheckState.Indeterminate)
                        {
                            _CrmiRules.SetRuleProperty("ActionsNotifications", "SendFailureSMSGroupEnabled", _dlgCheckProperties.NotificationData.WhenFailSendSMS == CheckState.Checked ? "1" : "0");
                            if (_dlgCheckProperties.NotificationData.FailSMSGroup.Length != 0)
                                _CrmiRules.SetRuleProperty("ActionsNotifications", "SendFailureSMSGroup", _dlgCheckProperties.NotificationData.FailSMSGroup);
                        }
                    }
                    // FrequencyMode does not depend on the failure master box. Any definite
                    // FrequencyMode writes "once" or the NotifyFrequency text, as in the
                    // single-rule path.
                    if (_dlgCheckProperties.NotificationData.FrequencyMode != CheckState.Indeterminate)
                        if (_dlgCheckProperties.NotificationData.FrequencyMode != CheckState.Checked)
                            _CrmiRules.SetRuleProperty("ActionsNotifications", "SendFailureFrequency", "once");
                        else
                            _CrmiRules.SetRuleProperty("ActionsNotifications", "SendFailureFrequency", _dlgCheckProperties.NotificationData.NotifyFrequency.ToString());
                    
                    // Recovery notifications follow the same nesting as failure ones, keyed on
                    // NotifyWhenCheckSucc instead.
                    if (_dlgCheckProperties.NotificationData.NotifyWhenCheckSucc != CheckState.Indeterminate)
                    {
                        _CrmiRules.SetRuleProperty("ActionsNotifications", "NotifyOnRecovery", _dlgCheckProperties.NotificationData.NotifyWhenCheckSucc == CheckState.Checked ? "1" : "0");
                        if (_dlgCheckProperties.NotificationData.WhenSuccSendEmail != CheckState.Indeterminate)
                        {
                            _CrmiRules.SetRuleProperty("ActionsNotifications", "SendRecoveryEmailGroupEnabled", _dlgCheckProperties.NotificationData.WhenSuccSendEmail == CheckState.Checked ? "1" : "0");
                            if (_dlgCheckProperties.NotificationData.SuccEmailGroup.Length != 0)
                                _CrmiRules.SetRuleProperty("ActionsNotifications", "SendRecoveryEmailGroup", _dlgCheckProperties.NotificationData.SuccEmailGroup);
                        }
                        if (_dlgCheckProperties.NotificationData.WhenSuccSendNetMsg != CheckState.Indeterminate)
                        {
                            _CrmiRules.SetRuleProperty("ActionsNotifications", "SendRecoveryMessageGroupEnabled", _dlgCheckProperties.NotificationData.WhenSuccSendNetMsg == CheckState.Checked ? "1" : "0");
                            if (_dlgCheckProperties.NotificationData.SuccNetMsgGroup.Length != 0)
                                _CrmiRules.SetRuleProperty("ActionsNotifications", "SendRecoveryMessageGroup", _dlgCheckProperties.NotificationData.SuccNetMsgGroup);
                        }
                        if (_dlgCheckProperties.NotificationData.WhenSuccSendSMS != CheckState.Indeterminate)
                        {
                            _CrmiRules.SetRuleProperty("ActionsNotifications", "SendRecoverySMSGroupEnabled", _dlgCheckProperties.NotificationData.WhenSuccSendSMS == CheckState.Checked ? "1" : "0");
                            if (_dlgCheckProperties.NotificationData.SuccSMSGroup.Length != 0)
                                _CrmiRules.SetRuleProperty("ActionsNotifications", "SendRecoverySMSGroup", _dlgCheckProperties.NotificationData.SuccSMSGroup);
                        }
                    }
                    // For advanced commands, the path and its parameters form a pair. Both are
                    // written when the path is non-empty, so the parameters can be replaced by an
                    // empty string; an empty path leaves both values as stored.
                    if (_dlgCheckProperties.NotificationData.AdvFailEnabled != CheckState.Indeterminate)
                    {
                        _CrmiRules.SetRuleProperty("ActionsNotifications", "AdvancedFailEnabled", _dlgCheckProperties.NotificationData.AdvFailEnabled == CheckState.Checked ? "1" : "0");
                        if (_dlgCheckProperties.NotificationData.AdvFailPath.Length != 0)
                        {
                            _CrmiRules.SetRuleProperty("ActionsNotifications", "AdvancedFailPath", _dlgCheckProperties.NotificationData.AdvFailPath);
                            _CrmiRules.SetRuleProperty("ActionsNotifications", "AdvancedFailParams", _dlgCheckProperties.NotificationData.AdvFailParams);
                        }
                    }
                    if (_dlgCheckProperties.NotificationData.AdvSuccEnabled != CheckState.Indeterminate)
                    {
                        _CrmiRules.SetRuleProperty("ActionsNotifications", "AdvancedRecoverEnabled", _dlgCheckProperties.NotificationData.AdvSuccEnabled == CheckState.Checked ? "1" : "0");
                        if (_dlgCheckProperties.NotificationData.AdvSuccPath.Length != 0)
                        {
                            _CrmiRules.SetRuleProperty("ActionsNotifications", "AdvancedRecoverPath", _dlgCheckProperties.NotificationData.AdvSuccPath);
                            _CrmiRules.SetRuleProperty("ActionsNotifications", "AdvancedRecoverParams", _dlgCheckProperties.NotificationData.AdvSuccParams);
                        }
                    }
                    // The notifications inherited flag is written whenever its own box is
                    // definite, regardless of the fields above.
                    if (_dlgCheckProperties.chkInheritActionNotifications.CheckState != CheckState.Indeterminate)
                        _CrmiRules.SetGroupProperty("ActionsNotifications", "inherited", _dlgCheckProperties.chkInheritActionNotifications.Checked ? "1" : "0");


                    GFILog.LogEntry(GFILogType.gfiLogHeader, "Page 3 - Actions - Run File");
                    // RunFailureFrequency sits inside the RunOnFailure test, so it is written only
                    // when that box is definite and the frequency text is non-empty. The run file
                    // and its parameters pair up in the same way as the advanced commands.
                    if (_dlgCheckProperties.ActionsSettings.RunOnFailure != CheckState.Indeterminate)
                    {
                        _CrmiRules.SetRuleProperty("ActionsRun", "RunOnFailure", _dlgCheckProperties.ActionsSettings.RunOnFailure == CheckState.Checked ? "1" : "0");
                        if (_dlgCheckProperties.ActionsSettings.RunFailureFile.Length != 0)
                        {
                            _CrmiRules.SetRuleProperty("ActionsRun", "RunFailureFile", _dlgCheckProperties.ActionsSettings.RunFailureFile);
                            _CrmiRules.SetRuleProperty("ActionsRun", "RunFailureParameters", _dlgCheckProperties.ActionsSettings.RunFailureParameters);
                        }
                        if (_dlgCheckProperties.ActionsSettings.RunFailureFrequency.Length != 0)
                            _CrmiRules.SetRuleProperty("ActionsRun", "RunFailureFrequency", _dlgCheckProperties.ActionsSettings.RunFailureFrequency);
                    }
                    if (_dlgCheckProperties.ActionsSettings.RunOnRecovery != CheckState.Indeterminate)
                    {
                        _CrmiRules.SetRuleProperty("ActionsRun", "RunOnRecovery", _dlgCheckProperties.ActionsSettings.RunOnRecovery == CheckState.Checked ? "1" : "0");
                        if (_dlgCheckProperties.ActionsSettings.RunRecoveryFile.Length != 0)
                        {
                            _CrmiRules.SetRuleProperty("ActionsRun", "RunRecoveryFile", _dlgCheckProperties.ActionsSettings.RunRecoveryFile);
                            _CrmiRules.SetRuleProperty("ActionsRun", "RunRecoveryParameters", _dlgCheckProperties.ActionsSettings.RunRecoveryParameters);
                        }
                    }
                    if (_dlgCheckProperties.chkInheritRunExternal.CheckState != CheckState.Indeterminate)
                        _CrmiRules.SetGroupProperty("ActionsRun", "inherited", _dlgCheckProperties.chkInheritRunExternal.Checked ? "1" : "0");
                    

                    GFILog.LogEntry(GFILogType.gfiLogHeader, "Page 3 - Actions - Reboot Options");
                    // RebootCheckedMachine has no companion value and is written on its own.
                    if (_dlgCheckProperties.RebootSettings.RebootCheckedMachine != CheckState.Indeterminate)
                        _CrmiRules.SetRuleProperty("ActionsReboot", "RebootCheckedMachine", _dlgCheckProperties.RebootSettings.RebootCheckedMachine == CheckState.Checked ? "1" : "0");
                    if (_dlgCheckProperties.RebootSettings.RebootMachineEnabled != CheckState.Indeterminate)
                    {
                        _CrmiRules.SetRuleProperty("ActionsReboot", "RebootMachineEnabled", _dlgCheckProperties.RebootSettings.RebootMachineEnabled == CheckState.Checked ? "1" : "0");
                        if (_dlgCheckProperties.RebootSettings.RebootMachine.Length != 0)
                            _CrmiRules.SetRuleProperty("ActionsReboot", "RebootMachine", _dlgCheckProperties.RebootSettings.RebootMachine);
                    }
                    if (_dlgCheckProperties.RebootSettings.RestartServicesEnabled != CheckState.Indeterminate)
                    {
                        _CrmiRules.SetRuleProperty("ActionsReboot", "RestartServicesEnabled", _dlgCheckProperties.RebootSettings.RestartServicesEnabled == CheckState.Checked ? "1" : "0");                        
                        if (_dlgCheckProperties.RebootSettings.ServicesOnMachine.Length != 0)
                            _CrmiRules.SetRuleProperty("ActionsReboot", "ServicesOnMachine", _dlgCheckProperties.RebootSettings.ServicesOnMachine);
                        // The services list is gated on ServicesListChanged rather than on a
                        // length test, so an emptied list is still applied when the flag is set.
                        if (_dlgCheckProperties.RebootSettings.ServicesListChanged)
                            _CrmiRules.SetRuleProperty("ActionsReboot", "ServicesList", _dlgCheckProperties.RebootSettings.ServicesList);
                    }

                    if (_dlgCheckProperties.chkInheriteReboot.CheckState != CheckState.Indeterminate)
                        _CrmiRules.SetGroupProperty("ActionsReboot", "inherited", _dlgCheckProperties.chkInheriteReboot.Checked ? "1" : "0");
                    

                    GFILog.LogEntry(GFILogType.gfiLogHeader, "Page 4 - Dependencies");
                    // AllRulesFail is gated by the dependencies inherit box, not by the choice
                    // itself. With that box definite, rbAllSucceed gives "0" and rbOnlyOne gives
                    // "1"; with neither button checked, nothing is written.
                    if (_dlgCheckProperties.chkInheritDependencies.CheckState != CheckState.Indeterminate)
                    {
                        if (_dlgCheckProperties.rbAllSucceed.Checked)
                            _CrmiRules.SetRuleProperty("Dependencies", "AllRulesFail", "0");
                        if (_dlgCheckProperties.rbOnlyOne.Checked)
                            _CrmiRules.SetRuleProperty("Dependencies", "AllRulesFail", "1");
                    }
                    // The dependency list and the Dependencies inherited flag are written only
                    // together, and only when HasDependenciesChanged is set. The flag here is
                    // taken from Checked without its own Indeterminate test.
                    if (_dlgCheckProperties.HasDependenciesChanged)
                    {
                        _CrmiRules.SetRuleProperty("Dependencies", "RulesIdList", _dlgCheckProperties.DependenciesList);
                        _CrmiRules.SetGroupProperty("Dependencies", "inherited", _dlgCheckProperties.chkInheritDependencies.Checked ? "1" : "0");
                    }

                    GFILog.LogEntry(GFILogType.gfiLogHeader, "Page 5 - Maintenance");
                    // The calendar is flattened into seven 24-character strings exactly as in the
                    // single-rule path, but only when HasCalendarChanged is set. The same strings
                    // then go to every selected rule.
                    if (_dlgCheckProperties.HasCalendarChanged)
                    {
                        string _Line;
                        short _Day, _Hour;
                        for (_Day = 1; _Day <= 7; ++_Day)
                        {
                            _Line = "";
                            for (_Hour = 0; _Hour < 24; ++_Hour)
                                _Line += _dlgCheckProperties._Calendar.otCalendar.GetSelection(_Hour, (short)(_Day - 1)) == 1 ? "1" : "0";
                            _CrmiRules.SetRuleProperty("Maintenance", "Day" + _Day.ToString(), _Line);
                        }
                    }
                    // The maintenance expression list is written when its own change flag is set,
                    // independently of the calendar.
                    if (_dlgCheckProperties.HasMaintenanceExpChanged)
                        _CrmiRules.SetRuleProperty("Maintenance", "MaintenanceOperations", _dlgCheckProperties.MaintenanceList);
                    // The maintenance inherited flag needs both a definite inherit box and a
                    // change to the expression list or the calendar. Toggling only the inherit box
                    // writes nothing.
                    if (_dlgCheckProperties.chkInheriteMaintenance.CheckState != CheckState.Indeterminate)
                        if (_dlgCheckProperties.HasMaintenanceExpChanged || _dlgCheckProperties.HasCalendarChanged)
                            _CrmiRules.SetGroupProperty("Maintenance", "inherited", _dlgCheckProperties.chkInheriteMaintenance.Checked ? "1" : "0");

                }
                // Runs once, after the loop has finished with every selected rule. An exception
                // inside the loop jumps past it.
                SetStatusBarLicenseLimit();

            }
            catch (Exception e)
            {
                // Unlike the single-rule path, the error is logged but not rethrown, so the caller
                // carries on as after a normal return. Rules after the failing one in the
                // selection are not written by this call, while earlier ones keep their changes.
                GFILog.LogEntry(GFILogType.gfiLogError, e.Message);
            }

            GFILog.LogEntry(GFILogType.gfiLogHeader, ">>");
        }
    }
}
