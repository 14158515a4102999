/*
 * Merges the settings of several selected folders into the folder properties dialog, and saves a
 * new folder or edited folders back through _CrmiFolders. For a multi-selection, the first folder
 * fills the dialog as a single edit would. Each later folder is then compared field by field: most
 * text values that differ are blanked, and check boxes that differ become indeterminate, so mainly
 * values shared by the folders remain. _CrmiFolders works like a cursor: MoveToFolderById or
 * AddFolder selects the folder that later GetFolderProperty, SetFolderProperties and SaveUpdates
 * calls act on. After a save, the folder list, the check list and the status bar are refreshed.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ServiceProcess;
using System.IO;
using CommInterface;
using GarreNo;
using nsmcrmi;
using ctrltreelistview;
using ImportExport;
using plenumeratecomputersop;

namespace monitoringRules {
    public partial class MonitoringRulesControl : System.Windows.Forms.UserControl
    {
        // Multiple edit logic for Monitoring Rules.
        private void InitializeMultipleEditFolderDialog(long[] foldersIds, FolderProperties _dlgFolderProperties)
        {

            // Builds one dialog state for all ids in foldersIds. Index 0 seeds every field, and
            // each later id only narrows the seeded values, so the order of the ids matters only
            // for the comma-joined name and host text. On any exception the error is logged and
            // rethrown, and the cursor is restored in finally. The closing "<<" debug entry is
            // written only when no exception escapes.
            GFILog.LogEntry(GFILogType.Debug, ">>");

            // display cursor waiting during the dialog load
            this.Cursor = Cursors.WaitCursor;
            // DoEvents lets the wait cursor appear before the loop blocks the UI thread with
            // folder and rule lookups.
            System.Windows.Forms.Application.DoEvents();

            try
            {
                // The storage key and IV are read once here and reused for each NsmStorage loaded
                // inside the loop.
                byte[] Key = nsmcrmi.NsmStorage.Key;
                byte[] IV = nsmcrmi.NsmStorage.IV;

                for (int x = 0; x < foldersIds.Length; ++x)
                {
                    // Each id goes through the same loop, and only the branch taken depends on
                    // whether it is the first.
                    long folderId = (long)foldersIds[x];
                    if (x == 0)
                    {
                        // The first folder fills every page through the single-folder path. The
                        // dialog then keeps the full id array, so saving later goes through the
                        // multiple-folders branch of SaveFolderProperties.
                        InitializeEditFolderDialog(folderId, _dlgFolderProperties);
                        _dlgFolderProperties.FoldersIds = foldersIds;
                        // The wait cursor is set again after the single-folder initializer
                        // returns, so it stays up for the remaining folders even if that call
                        // changed it.
                        this.Cursor = Cursors.WaitCursor;
                    }
                    else 
                    {
                        // An id that cannot be selected adds nothing to the merged dialog, yet it
                        // stays in FoldersIds.
                        if (!_CrmiFolders.MoveToFolderById(folderId))
                            continue;

                        //General
                        GFILog.LogEntry(GFILogType.Debug, "Fill Page 1 - General");

                        // With several folders, name, description and host are shown for reference
                        // only and cannot be edited as one value.
                        _dlgFolderProperties.edFolderName.ReadOnly = true;
                        _dlgFolderProperties.edFolderDescription.ReadOnly = true;
                        _dlgFolderProperties.edHost.ReadOnly = true;
                        _dlgFolderProperties.chkInheritTargetComputer.Enabled = false;

                        // Names and hosts are joined instead of compared: a first folder "A" and a
                        // second folder "B" give "A, B", and a third "C" gives "A, B, C".
                        _dlgFolderProperties.edFolderName.Text = _dlgFolderProperties.edFolderName.Text + ", " + _CrmiFolders.GetFolderProperty("Name");
                        _dlgFolderProperties.edFolderDescription.Text = "";
                        _dlgFolderProperties.edHost.Text = _dlgFolderProperties.edHost.Text + ", " + _CrmiFolders.GetFolderProperty("TargetComputer");

                        // The merging rule for plain values: the dialog keeps a value only while
                        // it equals the current folder's value. Once a field is blanked, it stays
                        // blank unless a later folder's value is also empty.
                        if (_dlgFolderProperties.ScanFrequencyUnit != _CrmiFolders.GetFolderProperty("FrequencyUnit"))
                            _dlgFolderProperties.ScanFrequencyUnit = "";
                            
                        if (_dlgFolderProperties.edMinutes.Text != _CrmiFolders.GetFolderProperty("FrequencyNumber"))
                            _dlgFolderProperties.edMinutes.Text = "";

                        if (_dlgFolderProperties.edErrors.Text != _CrmiFolders.GetFolderProperty("FailureThreshold"))
                            _dlgFolderProperties.edErrors.Text = "";

                        // The merging rule for inherit flags: a group property "inherited" equal
                        // to "1" maps to Checked and anything else to Unchecked. A mismatch sets
                        // Indeterminate, which no later folder can match, so the box stays
                        // indeterminate for the rest of the loop.
                        if (_dlgFolderProperties.chkInheritTargetComputer.CheckState != ((_CrmiFolders.GetGroupProperty("TargetComputerGroup", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked))
                            _dlgFolderProperties.chkInheritTargetComputer.CheckState = CheckState.Indeterminate;

                        if (_dlgFolderProperties.chkInheritScanFrequency.CheckState != ((_CrmiFolders.GetGroupProperty("Frequency", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked))
                            _dlgFolderProperties.chkInheritScanFrequency.CheckState = CheckState.Indeterminate;

                        if (_dlgFolderProperties.chkInheritErrorThreshold.CheckState != ((_CrmiFolders.GetGroupProperty("Threshold", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked))
                            _dlgFolderProperties.chkInheritErrorThreshold.CheckState = CheckState.Indeterminate;

                        //Credentials
                        GFILog.LogEntry(GFILogType.Debug, "Fill Page 2 - Logon Credentials");
                        // The storage is created and loaded for each folder, using the key and IV
                        // read before the loop.
                        NsmStorage st = new NsmStorage();
                        st.Load(Key, IV);
                  
                        string misked = _CrmiFolders.GetFolderProperty("AlternativePassword");
                        // The folder's AlternativePassword property is passed through the loaded
                        // storage. The result is what the password box is compared with below.
                        string smisked = st.GetValue(misked);

                        // The three radio buttons match the RunUnderServiceAccount values "0", "1"
                        // and "2". The checked button is cleared when this folder holds a
                        // different value, so folders with mixed settings end with none checked.
                        if (_dlgFolderProperties.rbAlternativeCred.Checked && _CrmiFolders.GetFolderProperty("RunUnderServiceAccount") != "0")
                            _dlgFolderProperties.rbAlternativeCred.Checked = false;

                        if (_dlgFolderProperties.rbNSMSecurityCtx.Checked && _CrmiFolders.GetFolderProperty("RunUnderServiceAccount") != "1")
                            _dlgFolderProperties.rbNSMSecurityCtx.Checked = false;

                        if (_dlgFolderProperties.rbCertificateAuth.Checked && _CrmiFolders.GetFolderProperty("RunUnderServiceAccount") != "2")
                            _dlgFolderProperties.rbCertificateAuth.Checked = false;

                        // User names compare case-insensitively. A different user clears both user
                        // and password, because a password is only shared if it belongs to the
                        // same user.
                        if (string.Compare(_dlgFolderProperties.edUserName.Text, _CrmiFolders.GetFolderProperty("AlternativeUser"), true) != 0)
                        {
                            _dlgFolderProperties.edUserName.Text = "";
                            _dlgFolderProperties.edPassword.Text = "";
                        }
                        else
                        {
                            // The user matched, so the password is kept only if it equals this
                            // folder's stored value.
                            if (_dlgFolderProperties.edPassword.Text != smisked)
                                _dlgFolderProperties.edPassword.Text = "";
                        }

                        // The SSH user and certificate file follow the same pattern as user and
                        // password: a different user clears both, and the same user keeps the file
                        // only when the paths match, ignoring case.
                        if (string.Compare(_dlgFolderProperties.edSSHUserName.Text, _CrmiFolders.GetFolderProperty("CertificateUser"), true) != 0)
                        {
                            _dlgFolderProperties.edSSHUserName.Text = "";
                            _dlgFolderProperties.edCertificateFile.Text = "";
                        }
                        else
                        {
                            if (string.Compare(_dlgFolderProperties.edCertificateFile.Text, _CrmiFolders.GetFolderProperty("CertificateFile"), true) != 0)
                                 _dlgFolderProperties.edCertificateFile.Text = "";
                        }

                        if (_dlgFolderProperties.chkInheritCredentials.CheckState != ((_CrmiFolders.GetGroupProperty("Logon", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked))
                            _dlgFolderProperties.chkInheritCredentials.CheckState = CheckState.Indeterminate;

                        //Notifications
                        GFILog.LogEntry(GFILogType.Debug, "Fill Page 3 - Actions - Notifications");
                        // Each notification channel has an enabled flag ("1" means Checked) and a
                        // group name, and each is merged separately. Failure and recovery channels
                        // use the Failure and Recovery property names.
                        if (_dlgFolderProperties.NotificationData.WhenFailSendEmail != ((_CrmiFolders.GetFolderProperty("SendFailureEmailGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked))
                            _dlgFolderProperties.NotificationData.WhenFailSendEmail = CheckState.Indeterminate;

                        if (_dlgFolderProperties.NotificationData.FailEmailGroup != _CrmiFolders.GetFolderProperty("SendFailureEmailGroup"))
                            _dlgFolderProperties.NotificationData.FailEmailGroup = "";

                        if (_dlgFolderProperties.NotificationData.WhenFailSendNetMsg != ((_CrmiFolders.GetFolderProperty("SendFailureMessageGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked))
                            _dlgFolderProperties.NotificationData.WhenFailSendNetMsg = CheckState.Indeterminate;

                        if (_dlgFolderProperties.NotificationData.FailNetMsgGroup != _CrmiFolders.GetFolderProperty("SendFailureMessageGroup"))
                            _dlgFolderProperties.NotificationData.FailNetMsgGroup = "";

                        if (_dlgFolderProperties.NotificationData.WhenFailSendSMS != ((_CrmiFolders.GetFolderProperty("SendFailureSMSGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked))
                            _dlgFolderProperties.NotificationData.WhenFailSendSMS = CheckState.Indeterminate;

                        if (_dlgFolderProperties.NotificationData.FailSMSGroup != _CrmiFolders.GetFolderProperty("SendFailureSMSGroup"))
                            _dlgFolderProperties.NotificationData.FailSMSGroup = "";

                        // The folder's frequency mode is Unchecked when SendFailureFrequency is
                        // empty or "once", and Checked otherwise. Only when the modes agree is the
                        // frequency value itself compared. For example, the dialog Checked with 5
                        // and the folder "10" keeps the mode but blanks NotifyFrequency.
                        if (_dlgFolderProperties.NotificationData.FrequencyMode != (((_CrmiFolders.GetFolderProperty("SendFailureFrequency").Length == 0) || (_CrmiFolders.GetFolderProperty("SendFailureFrequency") == "once")) ? CheckState.Unchecked : CheckState.Checked))
                            _dlgFolderProperties.NotificationData.FrequencyMode = CheckState.Indeterminate;
                        else
                            if (_dlgFolderProperties.NotificationData.NotifyFrequency.ToString() != _CrmiFolders.GetFolderProperty("SendFailureFrequency"))
                            _dlgFolderProperties.NotificationData.NotifyFrequency = "";

                        if (_dlgFolderProperties.NotificationData.NotifyWhenCheckFails != ((_CrmiFolders.GetFolderProperty("NotifyOnFailure") == "1") ? CheckState.Checked : CheckState.Unchecked))
                            _dlgFolderProperties.NotificationData.NotifyWhenCheckFails = CheckState.Indeterminate;

                        if (_dlgFolderProperties.NotificationData.WhenSuccSendEmail != ((_CrmiFolders.GetFolderProperty("SendRecoveryEmailGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked))
                            _dlgFolderProperties.NotificationData.WhenSuccSendEmail = CheckState.Indeterminate;

                        if (_dlgFolderProperties.NotificationData.SuccEmailGroup != _CrmiFolders.GetFolderProperty("SendRecoveryEmailGroup"))
                            _dlgFolderProperties.NotificationData.SuccEmailGroup = "";

                        if (_dlgFolderProperties.NotificationData.WhenSuccSendNetMsg != ((_CrmiFolders.GetFolderProperty("SendRecoveryMessageGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked))
                            _dlgFolderProperties.NotificationData.WhenSuccSendNetMsg = CheckState.Indeterminate;

                        if (_dlgFolderProperties.NotificationData.SuccNetMsgGroup != _CrmiFolders.GetFolderProperty("SendRecoveryMessageGroup"))
                            _dlgFolderProperties.NotificationData.SuccNetMsgGroup = "";

                        if (_dlgFolderProperties.NotificationData.WhenSuccSendSMS != ((_CrmiFolders.GetFolderProperty("SendRecoverySMSGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked))
                            _dlgFolderProperties.NotificationData.WhenSuccSendSMS = CheckState.Indeterminate;

                        if (_dlgFolderProperties.NotificationData.SuccSMSGroup != _CrmiFolders.GetFolderProperty("SendRecoverySMSGroup"))
                            _dlgFolderProperties.NotificationData.SuccSMSGroup = "";

                        if (_dlgFolderProperties.NotificationData.NotifyWhenCheckSucc != ((_CrmiFolders.GetFolderProperty("NotifyOnRecovery") == "1") ? CheckState.Checked : CheckState.Unchecked))
                            _dlgFolderProperties.NotificationData.NotifyWhenCheckSucc = CheckState.Indeterminate;

                        if (_dlgFolderProperties.NotificationData.AdvFailEnabled != ((_CrmiFolders.GetFolderProperty("AdvancedFailEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked))
                            _dlgFolderProperties.NotificationData.AdvFailEnabled = CheckState.Indeterminate;

                        // The advanced failure command is compared by path first, ignoring case. A
                        // different path clears both path and parameters, and the same path keeps
                        // the parameters only if they also match.
                        if (string.Compare(_dlgFolderProperties.NotificationData.AdvFailPath, _CrmiFolders.GetFolderProperty("AdvancedFailPath"), true) != 0)
                        {
                            _dlgFolderProperties.NotificationData.AdvFailPath = "";
                            _dlgFolderProperties.NotificationData.AdvFailParams = "";
                        }
                        else
                        {
                            if (string.Compare(_dlgFolderProperties.NotificationData.AdvFailParams, _CrmiFolders.GetFolderProperty("AdvancedFailParams"), true) != 0)
                                _dlgFolderProperties.NotificationData.AdvFailParams = "";
                        }

                        if (_dlgFolderProperties.NotificationData.AdvSuccEnabled != ((_CrmiFolders.GetFolderProperty("AdvancedRecoverEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked))
                            _dlgFolderProperties.NotificationData.AdvSuccEnabled = CheckState.Indeterminate;

                        // Recovery commands use the same path-then-parameters rule as the failure
                        // command above.
                        if (string.Compare(_dlgFolderProperties.NotificationData.AdvSuccPath, _CrmiFolders.GetFolderProperty("AdvancedRecoverPath"), true) != 0)
                        {
                            _dlgFolderProperties.NotificationData.AdvSuccPath = "";
                            _dlgFolderProperties.NotificationData.AdvSuccParams = "";
                        }
                        else
                        {
                            if (string.Compare(_dlgFolderProperties.NotificationData.AdvSuccParams, _CrmiFolders.GetFolderProperty("AdvancedRecoverParams"), true) != 0)
                                _dlgFolderProperties.NotificationData.AdvSuccParams = "";
                        }

                        if (_dlgFolderProperties.chkInheritActionNotifications.CheckState != ((_CrmiFolders.GetGroupProperty("ActionsNotifications", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked))
                            _dlgFolderProperties.chkInheritActionNotifications.CheckState = CheckState.Indeterminate;

                        //Actions - Run File
                        GFILog.LogEntry(GFILogType.Debug, "Fill Page 3 - Actions - Run File");
                        // CheckIfRunSameActions compares the dialog's file and parameters with
                        // this folder's. When it returns false, only the file is blanked and the
                        // parameters field is left as it is.
                        if (!CheckIfRunSameActions(_dlgFolderProperties.ActionsSettings.RunFailureFile,
                                                   _dlgFolderProperties.ActionsSettings.RunFailureParameters,
                                                   _CrmiFolders.GetFolderProperty("RunFailureFile"),
                                                   _CrmiFolders.GetFolderProperty("RunFailureParameters")))
                            _dlgFolderProperties.ActionsSettings.RunFailureFile = "";

                        // Frequencies that differ are merged in two ways. If neither side is
                        // "once", the value becomes "-1". If one side is "once", it becomes empty.
                        // For example, "5" against "10" gives "-1", and "once" against "5" gives
                        // "".
                        if (_dlgFolderProperties.ActionsSettings.RunFailureFrequency != _CrmiFolders.GetFolderProperty("RunFailureFrequency"))
                            if (_dlgFolderProperties.ActionsSettings.RunFailureFrequency != "once" && _CrmiFolders.GetFolderProperty("RunFailureFrequency") != "once")
                                _dlgFolderProperties.ActionsSettings.RunFailureFrequency = "-1";
                            else
                                _dlgFolderProperties.ActionsSettings.RunFailureFrequency = "";

                        if (_dlgFolderProperties.ActionsSettings.RunOnFailure != ((_CrmiFolders.GetFolderProperty("RunOnFailure") == "1") ? CheckState.Checked : CheckState.Unchecked))
                            _dlgFolderProperties.ActionsSettings.RunOnFailure = CheckState.Indeterminate;

                        if (!CheckIfRunSameActions(_dlgFolderProperties.ActionsSettings.RunRecoveryFile,
                                                   _dlgFolderProperties.ActionsSettings.RunRecoveryParameters,
                                                   _CrmiFolders.GetFolderProperty("RunRecoveryFile"),
                                                   _CrmiFolders.GetFolderProperty("RunRecoveryParameters")))
                            _dlgFolderProperties.ActionsSettings.RunRecoveryFile = "";

                        if (_dlgFolderProperties.ActionsSettings.RunOnRecovery != ((_CrmiFolders.GetFolderProperty("RunOnRecovery") == "1") ? CheckState.Checked : CheckState.Unchecked))
                            _dlgFolderProperties.ActionsSettings.RunOnRecovery = CheckState.Indeterminate;

                        if (_dlgFolderProperties.chkInheritRunExternal.CheckState != ((_CrmiFolders.GetGroupProperty("ActionsRun", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked))
                            _dlgFolderProperties.chkInheritRunExternal.CheckState = CheckState.Indeterminate;

                        //Actions - Reboot Options
                        GFILog.LogEntry(GFILogType.Debug, "Fill Page 3 - Actions - Reboot Options");
                        // The reboot flags and the machine and service fields use the same rules.
                        // The machine name compares case-insensitively, while services and the
                        // service list must match exactly.
                        if (_dlgFolderProperties.RebootSettings.RebootCheckedMachine != ((_CrmiFolders.GetFolderProperty("RebootCheckedMachine") == "1") ? CheckState.Checked : CheckState.Unchecked))
                            _dlgFolderProperties.RebootSettings.RebootCheckedMachine = CheckState.Indeterminate;

                        if (_dlgFolderProperties.RebootSettings.RebootMachineEnabled != ((_CrmiFolders.GetFolderProperty("RebootMachineEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked))
                            _dlgFolderProperties.RebootSettings.RebootMachineEnabled = CheckState.Indeterminate;

                        if (string.Compare(_dlgFolderProperties.RebootSettings.RebootMachine, _CrmiFolders.GetFolderProperty("RebootMachine"), true) != 0)
                            _dlgFolderProperties.RebootSettings.RebootMachine = "";

                        if (_dlgFolderProperties.RebootSettings.RestartServicesEnabled != ((_CrmiFolders.GetFolderProperty("RestartServicesEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked))
                            _dlgFolderProperties.RebootSettings.RestartServicesEnabled = CheckState.Indeterminate;

                        if (_dlgFolderProperties.RebootSettings.ServicesOnMachine != _CrmiFolders.GetFolderProperty("ServicesOnMachine"))
                            _dlgFolderProperties.RebootSettings.ServicesOnMachine = "";

                        if (_dlgFolderProperties.RebootSettings.ServicesList != _CrmiFolders.GetFolderProperty("ServicesList"))
                            _dlgFolderProperties.RebootSettings.ServicesList = "";

                        if (_dlgFolderProperties.chkInheriteReboot.CheckState != ((_CrmiFolders.GetGroupProperty("ActionsReboot", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked))
                             _dlgFolderProperties.chkInheriteReboot.CheckState = CheckState.Indeterminate;
                        
                        //Dependecies
                        GFILog.LogEntry(GFILogType.Debug, "Fill Page 4 - Dependencies");
                        // The dialog's dependency list holds rule ids separated by ";". Ids that
                        // _CrmiRules cannot find are dropped. RemoveAt(i--) keeps the index on the
                        // element that moves into the removed slot.
                        ArrayList arAll = new ArrayList(_dlgFolderProperties.DependenciesList.Split(";".ToCharArray()));
                        for (int i = 0; i < arAll.Count; i++)
                        {
                            object o = arAll[i];
                            // Empty entries are not parsed and stay in the list. Splitting ""
                            // gives one empty entry, so an empty list still counts as one item. A
                            // non-numeric entry makes long.Parse throw, and the exception is
                            // logged and rethrown.
                            if ((o as string).Length != 0)
                            {
                                long lrule = (long)(long.Parse(o as string));
                                if (!_CrmiRules.MoveToRuleById(lrule))
                                    arAll.RemoveAt(i--);
                            }
                        }

                        // The folder's RulesIdList is filtered the same way, so both lists hold
                        // only existing rules before they are compared.
                        ArrayList arCommon = new ArrayList(_CrmiFolders.GetFolderProperty("RulesIdList").Split(";".ToCharArray()));
                        for (int i = 0; i < arCommon.Count; i++)
                        {
                            object o = arCommon[i];
                            if ((o as string).Length != 0)
                            {
                                long lrule = (long)(long.Parse(o as string));
                                if (!_CrmiRules.MoveToRuleById(lrule))
                                    arCommon.RemoveAt(i--);
                            }
                        }

                        // The dependencies stay only if both lists have the same count and every
                        // dialog entry occurs in the folder's list. Order does not matter: "1;2"
                        // and "2;1" count as equal. Entries are compared as strings.
                        bool bClear = false;
                        if (arAll.Count != arCommon.Count)
                            bClear=true;
                        else
                        {
                            for (int i = 0; i < arAll.Count; i++)
                                if (arCommon.IndexOf(arAll[i]) == -1)
                                {
                                    bClear=true;
                                    break;
                                }
                        }

                        if (bClear)
                            _dlgFolderProperties.DependenciesList = "";

                        // AllRulesFail equal to "0" matches rbAllSucceed, and any other value
                        // matches rbOnlyOne. Clearing the button that disagrees with this folder
                        // can leave both unchecked when folders differ.
                        if(_dlgFolderProperties.rbAllSucceed.Checked && _CrmiFolders.GetFolderProperty("AllRulesFail") != "0")
                            _dlgFolderProperties.rbAllSucceed.Checked = false;
                        
                        if(_dlgFolderProperties.rbOnlyOne.Checked && _CrmiFolders.GetFolderProperty("AllRulesFail") == "0")
                            _dlgFolderProperties.rbOnlyOne.Checked = false;
 
                        if (_dlgFolderProperties.chkInheritDependencies.CheckState != ((_CrmiFolders.GetGroupProperty("Dependencies", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked))
                            _dlgFolderProperties.chkInheritDependencies.CheckState = CheckState.Indeterminate;


                        //Maintenance
                        GFILog.LogEntry(GFILogType.Debug, "Fill Page 5 - Maintenance");
                        // Day1 to Day7 each hold one character per hour. A '1' marks a selected
                        // hour in calendar column j - 1 (0 to 6) and row i (0 to 23). Days whose
                        // string is shorter than 24 characters are skipped and cannot cause a
                        // difference.
                        bool bDiffCalSetup=false;
                           for(short j = 1; j <= 7; j++)
                           {
                               string day = _CrmiFolders.GetFolderProperty("Day" + j.ToString());
                               if (day.Length < 24)
                                   continue;

                               for (short i = 0; i < 24; i++)
                               {
                                   short Selection = (short)((day[i] == '1')?1:0);
                                   // The first hour that differs ends both loops, because a single
                                   // difference is enough to clear the whole grid.
                                   if(Selection != _dlgFolderProperties._Calendar.otCalendar.GetSelection(i, (short)(j - 1)))
                                   {
                                       bDiffCalSetup = true;
                                       break;
                                   }
                               }
                               if(bDiffCalSetup)
                                   break;
                           }

                        if(bDiffCalSetup)
                        {
                            // clear calendar selection
                            for(short j = 1; j <= 7; j++)
                            {
                                // All 7 by 24 cells are set to 0, so a mixed selection shows as an
                                // empty calendar and no folder's schedule is shown.
                                for (short i = 0; i < 24; i++)
                                   _dlgFolderProperties._Calendar.otCalendar.SetSelection(i, (short)(j - 1), 0);
                            }


                        }

                        //compare active maintenance configurations
                        ArrayList alOpsList = _dlgFolderProperties.SplitMaintenanceList(_CrmiFolders.GetFolderProperty("MaintenanceOperations"));
                        // The flag is reused to compare the maintenance operations. The lists must
                        // have the same count, and every dialog operation must have an entry in
                        // the folder's list with the same Duration and Time.
                        bDiffCalSetup = false;
                        if (alOpsList.Count != _dlgFolderProperties.MaintenaceOperations.Count)
                            bDiffCalSetup = true;
                        else
                        {
                            //check if the items are same on all computer
                            foreach (object o in _dlgFolderProperties.MaintenaceOperations)
                            {
                                // This searches the folder's operations for one equal to the
                                // current dialog operation. A single operation with no match marks
                                // the whole list as different.
                                bool containsItem = false;
                                foreach (object op in alOpsList)
                                    if ((((MaintenanceTimes)o).Duration == ((MaintenanceTimes)op).Duration) &&
                                        (((MaintenanceTimes)o).Time == ((MaintenanceTimes)op).Time))
                                    {
                                        containsItem = true;
                                        break;
                                    }
                                if (!containsItem)
                                {
                                    bDiffCalSetup = true;
                                    break;
                                }
                            }
                        }
                        if (bDiffCalSetup)
                        {
                            // Both the text form and the operation list are cleared, so the two
                            // stay consistent after the merge.
                            _dlgFolderProperties.MaintenanceList = "";
                            _dlgFolderProperties.MaintenaceOperations.Clear();
                        }
                        
                        if (_dlgFolderProperties.chkInheriteMaintenance.CheckState != ((_CrmiFolders.GetGroupProperty("Maintenance", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked))
                            _dlgFolderProperties.chkInheriteMaintenance.CheckState = CheckState.Indeterminate;
                    }
                }
                // The caption is set after the loop and replaces the title the single-folder
                // initializer gave the dialog.
                _dlgFolderProperties.Text = _Strings.GetString("IDS_MULTIPLE_FOLDERS_CAPTION");
            }
            catch (Exception e)
            {
                GFILog.LogEntry(GFILogType.Error, e.Message);
                // After logging, the exception is rethrown so the caller can still handle it; the
                // finally block restores the cursor either way.
                throw;
            }
            finally
            {
                // The cursor is reset to the arrow after success or failure.
                this.Cursor = System.Windows.Forms.Cursors.Arrow;
            }
            GFILog.LogEntry(GFILogType.Debug, "<<");
        }

        /// <summary>
        /// Creates a folder from the dialog under the folder currently shown (_FolderId). It then
        /// adds the folder to the navigation tree and selects it. Exceptions are logged and not
        /// rethrown, so a failed save leaves the dialog's caller with no error.
        /// </summary>
        private void SaveNewFolder(FolderProperties _dlgFolderProperties)
        {
            GFILog.LogEntry(GFILogType.Debug, ">>");
            try
            {
                // AddFolder returns the new id and makes that folder the target of the setter
                // calls that follow.
                long foldId = _CrmiFolders.AddFolder();

                // A one-element id array makes the dialog look like a single-folder edit to
                // SetFolderProperties.
                _dlgFolderProperties.FoldersIds = new long[1] {foldId};

                // The dialog values are written to the new folder first. The parent link is added
                // after them, and SaveUpdates then stores all changes together.
                SetFolderProperties(_dlgFolderProperties, _CrmiFolders);
                _CrmiFolders.SetFolderAttribute("parentid", _FolderId);
                _CrmiFolders.SaveUpdates();

                ((IPlugin)_Plugin).Framework.AddSubnodes(_Plugin,
                                              (_FolderId == "0") ? ((IPlugin)_Plugin).PluginID : _FolderId,
                                              _dlgFolderProperties.edFolderName.Text,
                                              foldId.ToString(),
                                              new System.Drawing.Bitmap(typeof(MonitoringRulesControl), "Folder.ico"),
                                              null);
                // The id is registered with the plugin after the tree node exists. The select
                // request then navigates to the new folder.
                _Plugin._FoldersIds.Add(foldId);

                ((IPlugin)_Plugin).Framework.SendRequest(_Plugin, foldId.ToString(), "select", true);

            }
            catch(System.Exception ex)
            {
                GFILog.LogEntry(GFILogType.Error, ex.Message);
            }
            GFILog.LogEntry(GFILogType.Debug, "<<");
        }

        /// <summary>
        /// Writes the dialog back to one folder or to several, using the ids stored in the dialog.
        /// It then refreshes the lists for the folder on screen. Exceptions are logged and not
        /// rethrown.
        /// </summary>
        private void SaveFolderProperties(FolderProperties _dlgFolderProperties)
        {
            GFILog.LogEntry(GFILogType.Debug, ">>");
            try
            {
                // A single id means a normal edit: the host list is updated from the trimmed host
                // text, and the folder is written only if it can still be selected.
                if (_dlgFolderProperties.FoldersIds.Length == 1)
                {
                    // The host list is updated even if the folder cannot be selected in the next
                    // step.
                    UpdateFolderHostList(_dlgFolderProperties.edHost.Text.Trim(), (long)_dlgFolderProperties.FoldersIds[0]);
                    long foldId = (long)_dlgFolderProperties.FoldersIds[0];
                    // If the folder no longer exists, nothing is written, but the lists below are
                    // still refreshed.
                    if (_CrmiFolders.MoveToFolderById(foldId))
                    {
                        // The node is renamed to the Name property read back after the setters
                        // run, so the tree shows the name just written.
                        SetFolderProperties(_dlgFolderProperties, _CrmiFolders);
                        ((IPlugin)_Plugin).Framework.RenameNode(foldId.ToString(), _CrmiFolders.GetFolderProperty("Name"));
                        _CrmiFolders.SaveUpdates();
                    }
                }
                else
                {
                    // Several ids take the multiple-folder path, which writes the values the
                    // merged dialog kept. The rules object then gets this folders object again
                    // after saving.
                    SetMultipleFoldersProperties(_dlgFolderProperties, _CrmiFolders);
                    _CrmiFolders.SaveUpdates();
                    _CrmiRules.Folders = _CrmiFolders;
                }
                
                // The folders and checks of the currently shown folder are reloaded, so edited
                // names, flags and counts appear.
                FillFoldersList(_FolderId);

                FillChecksList(_FolderId);

                // The status bar license text is recalculated after the save.
                SetStatusBarLicenseLimit();
            }
            catch(System.Exception ex)
            {
                GFILog.LogEntry(GFILogType.Error, ex.Message);
            }
            GFILog.LogEntry(GFILogType.Debug, "<<");
        }
    }
}
