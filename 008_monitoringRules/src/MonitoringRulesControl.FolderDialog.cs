/*
 * Deletes folders with their rules and tree nodes, fills a FolderProperties dialog for a new or an
 * existing folder, and compares two semicolon-separated action lists. DeleteFolders works
 * depth-first: it deletes a folder's children, then the folder's rules, then the folder, and saves
 * both stores at the end of each level. InitializeNewFolderDialog and InitializeEditFolderDialog
 * read the same keys, one from an nsmcrmi.FolderDefaults object and the other from _CrmiFolders.
 * Each flag stored as "1" becomes Checked and any other value becomes Unchecked. _CrmiFolders and
 * _CrmiRules are shared objects that keep a current position or filter, so each read must follow
 * the call that sets it. The stateful methods log a Fatal entry on failure: DeleteFolders
 * rethrows, while the dialog fillers swallow the error and leave the dialog partly filled.
 */
#define USE_TRACE
using System;
using System.IO;
using System.Text;
using Microsoft.Win32;
using System.Collections;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Diagnostics;
using CommInterface;
namespace monitoringRules
{
    public partial class MonitoringRulesControl : System.Windows.Forms.UserControl
    {
        //*************************************************************************************************
        //
        //  Function : Recursive Delete Folders 
        //
        //**************************************************************************************************
        private void DeleteFolders(long[] foldersIds)
        {
            // The whole deletion runs in one try, so any failure is logged as Fatal and rethrown
            // with throw;, which keeps the original stack trace for the caller.
            try
            {
                GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Debug, "Delete the folders and the rules under them.");

                // Delete the folders in the database
                foreach (long folderId in foldersIds)
                {
                    GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Debug, "Delete the folder {0}.", folderId);
                    // The children are walked through a new nsmcrmi.Folders object built from
                    // _CrmiFolders rather than through _CrmiFolders itself, while the folder
                    // deletes below go through _CrmiFolders.
                    nsmcrmi.Folders crmiFolders = new nsmcrmi.Folders(_CrmiFolders);

                    // Move to the first subfolder
                    long childId = crmiFolders.MoveFirstFolder(folderId);
                    // Child ids are collected into a list before the recursive call, so the
                    // MoveFirstFolder/MoveNextFolder walk for this folder finishes before the
                    // recursion starts its own walks and deletions.
                    ArrayList subfoldersIds = new ArrayList();
                    // A child id of zero or less ends the walk, so a folder with no children gives
                    // an empty list, and the recursive call with that empty array deletes nothing.
                    while (childId > 0)
                    {
                        // The ids are boxed into the ArrayList and turned back into a long[] by
                        // ToArray(typeof(long)). The recursive call then removes the whole
                        // subtree, with its rules and tree nodes, before this folder's own rules
                        // are touched.
                        subfoldersIds.Add(childId);
                        childId = crmiFolders.MoveNextFolder();
                    }
                    // Delete all subfolders
                    DeleteFolders((long[])subfoldersIds.ToArray(typeof(long)));

                    // Delete all rules under the folder
                    _CrmiRules.FilterFolderId = folderId;
                    // FilterFolderId is set just above, after the recursion returns, because the
                    // recursive calls set it to their own child ids. If it were set before the
                    // recursion, this enumeration would not list this folder's rules.
                    long ruleId = _CrmiRules.MoveFirstRule();
                    while (ruleId > 0)
                    {
                        // The TargetComputer of each rule is handed to RemoveHost while the rule
                        // is still in the enumeration. This loop has to run before
                        // DeleteAllFilteredRules removes those rules.
                        RemoveHost(_CrmiRules.GetRuleProperty("TargetComputer"));
                        ruleId = _CrmiRules.MoveNextRule();
                    }

                    // Removes in one call every rule that matches the folder filter. The folder
                    // record itself is deleted next, so a parent goes only after its subtree and
                    // its rules.
                    _CrmiRules.DeleteAllFilteredRules();

                    // Delete the folder
                    _CrmiFolders.DeleteFolder(folderId);
                    GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Debug, "Done deleting the folder {0}.", folderId);
                }

                // Both stores are saved once per call, after every id in foldersIds is processed.
                // Each recursive level also reaches this point, even a call with an empty array,
                // so there is a save for every level of the tree.
                _CrmiRules.SaveUpdates();
                _CrmiFolders.SaveUpdates();

                // Delete the folders from the UI
                GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Debug, "Delete the folders nodes from the tools tree.");
                // Tree nodes are removed only after both saves succeed. The node key is the folder
                // id as a decimal string, so folder 42 is node "42", and the id is also dropped
                // from _Plugin._FoldersIds. The recursive calls have already removed the
                // subfolders' nodes.
                foreach (long folderId in foldersIds)
                {
                    ((IPlugin)_Plugin).Framework.DeleteNode(folderId.ToString());
                    _Plugin._FoldersIds.Remove(folderId);
                }
            }
            catch (System.Exception e)
            {
                // When an exception reaches here, this level's saves and tree-node removals are
                // skipped, and the exception goes on to the caller after it is logged.
                GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Fatal, e.Message);
                throw;
            }
        }// end DeleteFolders

        //*************************************************************************************************
        //
        //  Function : Initialize New Folder Dialog 
        //
        //**************************************************************************************************
        private void InitializeNewFolderDialog(FolderProperties _dlgFolderProperties)
        {
            // Fills the dialog for a folder that doesn't exist yet. Every value comes from a new
            // nsmcrmi.FolderDefaults object rather than from a stored folder.
            GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Debug, ">>");
            try
            {
                // Each GetGroupProperty(group, "inherited") result below is compared with "1" to
                // set the matching inherit checkbox. "1" gives Checked, and "0", an empty string
                // or any other value gives Unchecked.
                nsmcrmi.FolderDefaults crmiFolderDefaults = new nsmcrmi.FolderDefaults();
                // The new-folder caption is a plain resource string with no format argument,
                // unlike the properties caption on the edit path.
                _dlgFolderProperties.Text = _Strings.GetString("IDS_NEW_FOLDER_CAPTION");
                GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Debug, "Fill Page 1 - General.");
                // Page 1
                _dlgFolderProperties.edFolderName.ReadOnly = false;
                _dlgFolderProperties.edFolderDescription.ReadOnly = false;
                _dlgFolderProperties.edHost.ReadOnly = false;
                _dlgFolderProperties.chkInheritTargetComputer.Enabled = true;
                // The name box is cleared for a new folder. The description box isn't assigned
                // here.
                _dlgFolderProperties.edFolderName.Text = "";
                _dlgFolderProperties.edHost.Text = crmiFolderDefaults.GetFolderProperty("TargetComputer");
                _dlgFolderProperties.edMinutes.Text = crmiFolderDefaults.GetFolderProperty("FrequencyNumber");
                _dlgFolderProperties.ScanFrequencyUnit = crmiFolderDefaults.GetFolderProperty("FrequencyUnit");
                _dlgFolderProperties.edErrors.Text = crmiFolderDefaults.GetFolderProperty("FailureThreshold");
                // The target-computer inherit box is always unchecked for a new folder. It doesn't
                // read a group flag from the defaults as the other inherit boxes do.
                _dlgFolderProperties.chkInheritTargetComputer.CheckState = CheckState.Unchecked;
                _dlgFolderProperties.chkInheritScanFrequency.CheckState = (crmiFolderDefaults.GetGroupProperty("Frequency", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked;
                _dlgFolderProperties.chkInheritErrorThreshold.CheckState = (crmiFolderDefaults.GetGroupProperty("Threshold", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked;

                GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Debug, "Fill Page 2 - Logon Credentials.");
                // Page 2
                _dlgFolderProperties.rbAlternativeCred.Checked = (crmiFolderDefaults.GetFolderProperty("RunUnderServiceAccount") == "0");
                // RunUnderServiceAccount picks one radio button: "0" sets rbAlternativeCred, "1"
                // sets rbNSMSecurityCtx and "2" sets rbCertificateAuth. Any other value sets all
                // three Checked properties to false in this code.
                _dlgFolderProperties.rbNSMSecurityCtx.Checked  = (crmiFolderDefaults.GetFolderProperty("RunUnderServiceAccount") == "1");
                _dlgFolderProperties.rbCertificateAuth.Checked  = (crmiFolderDefaults.GetFolderProperty("RunUnderServiceAccount") == "2");
                _dlgFolderProperties.edUserName.Text = crmiFolderDefaults.GetFolderProperty("AlternativeUser");
                _dlgFolderProperties.edSSHUserName.Text = crmiFolderDefaults.GetFolderProperty("CertificateUser");
                _dlgFolderProperties.edCertificateFile.Text = crmiFolderDefaults.GetFolderProperty("CertificateFile");

                // Load encrypted password's storage
                byte[] EncryptionKey = nsmcrmi.NsmStorage.Key;
                // The alternative password is stored encrypted. NsmStorage is loaded with its
                // static Key and IV, and GetValue then turns the stored value into the text shown
                // in the password box.
                byte[] EncryptionInitVect = nsmcrmi.NsmStorage.IV;
                nsmcrmi.NsmStorage encStorage = new nsmcrmi.NsmStorage();
                encStorage.Load(EncryptionKey, EncryptionInitVect);
                string encPassword = crmiFolderDefaults.GetFolderProperty("AlternativePassword");
                // An empty stored password skips GetValue, and the box is set to an empty string.
                if (encPassword.Length > 0)
                {
                    _dlgFolderProperties.edPassword.Text = encStorage.GetValue(encPassword);
                }
                else
                {
					_dlgFolderProperties.edPassword.Text = "";
                }
                _dlgFolderProperties.chkInheritCredentials.CheckState = (crmiFolderDefaults.GetGroupProperty("Logon", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked;

                GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Debug, "Fill Page 3 - Actions - Notifications.");
                // Page 3
                // Actions-Notifications
                _dlgFolderProperties.NotificationData.NotifyWhenCheckFails = (crmiFolderDefaults.GetFolderProperty("NotifyOnFailure") == "1") ? CheckState.Checked : CheckState.Unchecked;
                _dlgFolderProperties.NotificationData.WhenFailSendEmail = (crmiFolderDefaults.GetFolderProperty("SendFailureEmailGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
                _dlgFolderProperties.NotificationData.FailEmailGroup = crmiFolderDefaults.GetFolderProperty("SendFailureEmailGroup");
                _dlgFolderProperties.NotificationData.WhenFailSendNetMsg = (crmiFolderDefaults.GetFolderProperty("SendFailureMessageGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
                _dlgFolderProperties.NotificationData.FailNetMsgGroup = crmiFolderDefaults.GetFolderProperty("SendFailureMessageGroup");
                _dlgFolderProperties.NotificationData.WhenFailSendSMS = (crmiFolderDefaults.GetFolderProperty("SendFailureSMSGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
                _dlgFolderProperties.NotificationData.FailSMSGroup = crmiFolderDefaults.GetFolderProperty("SendFailureSMSGroup");
                // An empty SendFailureFrequency, or the value "once", unchecks FrequencyMode and
                // shows "1" as the frequency. Any other value, for example "3", checks
                // FrequencyMode and passes "3" through unchanged.
                if (crmiFolderDefaults.GetFolderProperty("SendFailureFrequency").Length == 0 || crmiFolderDefaults.GetFolderProperty("SendFailureFrequency") == "once")
                {
                    _dlgFolderProperties.NotificationData.FrequencyMode = CheckState.Unchecked;
                    _dlgFolderProperties.NotificationData.NotifyFrequency = "1";
                }
                else
                {
                    _dlgFolderProperties.NotificationData.FrequencyMode = CheckState.Checked;
                    _dlgFolderProperties.NotificationData.NotifyFrequency = crmiFolderDefaults.GetFolderProperty("SendFailureFrequency");
                }
                // The recovery notification flags and groups follow the same "1" test as the
                // failure ones, but they have no frequency setting of their own.
                _dlgFolderProperties.NotificationData.NotifyWhenCheckSucc = (crmiFolderDefaults.GetFolderProperty("NotifyOnRecovery") == "1") ? CheckState.Checked : CheckState.Unchecked;
                _dlgFolderProperties.NotificationData.WhenSuccSendEmail = (crmiFolderDefaults.GetFolderProperty("SendRecoveryEmailGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
                _dlgFolderProperties.NotificationData.SuccEmailGroup = crmiFolderDefaults.GetFolderProperty("SendRecoveryEmailGroup");
                _dlgFolderProperties.NotificationData.WhenSuccSendNetMsg = (crmiFolderDefaults.GetFolderProperty("SendRecoveryMessageGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
                _dlgFolderProperties.NotificationData.SuccNetMsgGroup = crmiFolderDefaults.GetFolderProperty("SendRecoveryMessageGroup");
                _dlgFolderProperties.NotificationData.WhenSuccSendSMS = (crmiFolderDefaults.GetFolderProperty("SendRecoverySMSGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
                _dlgFolderProperties.NotificationData.SuccSMSGroup = crmiFolderDefaults.GetFolderProperty("SendRecoverySMSGroup");
                _dlgFolderProperties.chkInheritActionNotifications.CheckState = (crmiFolderDefaults.GetGroupProperty("ActionsNotifications", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked;

                GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Debug, "Fill Page 3 - Actions - Run File.");
                // Actions-RunFile
                _dlgFolderProperties.ActionsSettings.RunOnFailure = (crmiFolderDefaults.GetFolderProperty("RunOnFailure") == "1") ? CheckState.Checked : CheckState.Unchecked;
                _dlgFolderProperties.ActionsSettings.RunFailureFile = crmiFolderDefaults.GetFolderProperty("RunFailureFile");
                _dlgFolderProperties.ActionsSettings.RunFailureParameters = crmiFolderDefaults.GetFolderProperty("RunFailureParameters");
                // RunFailureFrequency is copied as the raw stored string. It gets none of the
                // empty or "once" handling used for the notification frequency.
                _dlgFolderProperties.ActionsSettings.RunFailureFrequency = crmiFolderDefaults.GetFolderProperty("RunFailureFrequency");
                // The run-on-recovery action has a file and parameters but no frequency field.
                _dlgFolderProperties.ActionsSettings.RunOnRecovery = (crmiFolderDefaults.GetFolderProperty("RunOnRecovery") == "1") ? CheckState.Checked : CheckState.Unchecked;
                _dlgFolderProperties.ActionsSettings.RunRecoveryFile = crmiFolderDefaults.GetFolderProperty("RunRecoveryFile");
                _dlgFolderProperties.ActionsSettings.RunRecoveryParameters = crmiFolderDefaults.GetFolderProperty("RunRecoveryParameters");
                _dlgFolderProperties.chkInheritRunExternal.CheckState = (crmiFolderDefaults.GetGroupProperty("ActionsRun", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked;

                GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Debug, "Fill Page 3 - Actions - Reboot Options.");
                // Actions-Reboot
                _dlgFolderProperties.RebootSettings.RebootCheckedMachine = (crmiFolderDefaults.GetFolderProperty("RebootCheckedMachine") == "1") ? CheckState.Checked : CheckState.Unchecked;
                _dlgFolderProperties.RebootSettings.RebootMachineEnabled = (crmiFolderDefaults.GetFolderProperty("RebootMachineEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
                // RebootMachine, ServicesOnMachine and ServicesList are copied as raw strings.
                // Only the three enable flags go through the "1" test.
                _dlgFolderProperties.RebootSettings.RebootMachine = crmiFolderDefaults.GetFolderProperty("RebootMachine");
                _dlgFolderProperties.RebootSettings.RestartServicesEnabled = (crmiFolderDefaults.GetFolderProperty("RestartServicesEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
                _dlgFolderProperties.RebootSettings.ServicesOnMachine = crmiFolderDefaults.GetFolderProperty("ServicesOnMachine");
                _dlgFolderProperties.RebootSettings.ServicesList = crmiFolderDefaults.GetFolderProperty("ServicesList");
                _dlgFolderProperties.chkInheriteReboot.CheckState = (crmiFolderDefaults.GetGroupProperty("ActionsReboot", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked;

                GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Debug, "Fill Page 4 - Dependecies.");
                // Dependencies
                _dlgFolderProperties.DependenciesList = crmiFolderDefaults.GetFolderProperty("RulesIdList");
                // Only an AllRulesFail value of "0" selects rbAllSucceed, and "1", an empty string
                // or anything else selects rbOnlyOne. This path sets just one of the two buttons
                // to true and never assigns false.
                if (crmiFolderDefaults.GetFolderProperty("AllRulesFail") == "0")
                {
                    _dlgFolderProperties.rbAllSucceed.Checked = true;
                }
                else
                {
                    _dlgFolderProperties.rbOnlyOne.Checked = true;
                }
                _dlgFolderProperties.chkInheritDependencies.CheckState = (crmiFolderDefaults.GetGroupProperty("Dependencies", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked;

                GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Debug, "Fill Page 5 - Maintenance.");
                // Page 5
                for(short nDayIndex = 1; nDayIndex <= 7; nDayIndex++)
                {
                    // The maintenance schedule is kept in keys Day1 to Day7, one character per
                    // hour. Day n maps to calendar column n-1, so Day1 is column 0 and Day7 is
                    // column 6.
                    string Schedule = crmiFolderDefaults.GetFolderProperty("Day" + nDayIndex.ToString());
                    // A string shorter than 24 characters is skipped and leaves that day's
                    // calendar cells as they are. Characters after the 24th are ignored.
                    if (Schedule.Length >= 24)
                    {
                        for(short nIndex = 0; nIndex < 24; nIndex++)
                        {
                            // Only the character '1' selects an hour. For example, Day3 starting
                            // "001" gives SetSelection(0, 2, 0), SetSelection(1, 2, 0) and
                            // SetSelection(2, 2, 1).
                            _dlgFolderProperties._Calendar.otCalendar.SetSelection(nIndex, (short)(nDayIndex - 1), (Schedule[nIndex] == '1') ? (short)1: (short)0);
                        }
                    }
                }

                // The maintenance operations list is handed to the dialog as the raw stored
                // string.
                _dlgFolderProperties.MaintenanceList = crmiFolderDefaults.GetFolderProperty("MaintenanceOperations");
                _dlgFolderProperties.chkInheriteMaintenance.CheckState = (crmiFolderDefaults.GetGroupProperty("Maintenance", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked;
            }
            catch (System.Exception e)
            {
                // The error is logged as Fatal and swallowed, so the dialog can still be shown
                // with only the fields set before the failure. The closing "<<" log entry still
                // runs.
                GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Fatal, e.Message);
            }
            GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Debug, "<<");
        }// end InitializeNewFolderDialog

        //*************************************************************************************************
        //
        //  Function : Initialize Edit Folder Dialog 
        //
        //**************************************************************************************************
        private void InitializeEditFolderDialog(long FolderId, FolderProperties _dlgFolderProperties)
        {
            // Fills the same dialog from an existing folder. Besides the fields the new-folder
            // path sets, it adds the parent id, folder id, description, target-computer inherit
            // flag and the Advanced* notification fields.
            GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Debug, ">>");
            // The outer finally sets the cursor back to Arrow, and the inner catch handles
            // logging, so the wait cursor doesn't stay behind when filling stops early.
            Cursor = Cursors.WaitCursor;
            try
            {
                try
                {
                    // MoveToFolderById places _CrmiFolders on the folder, and every
                    // GetFolderProperty and GetGroupProperty call below reads from there. If it
                    // returns false, no field is touched and the dialog keeps whatever it held.
                    if (_CrmiFolders.MoveToFolderById(FolderId) == true)
                    {
                        // get parent folder id
                        string pidstring = _CrmiFolders.GetFolderAttribute("parentid");
                        // An empty parentid leaves ParentFolderId unassigned. A value Int64.Parse
                        // can't read throws into the inner catch, and every field after it stays
                        // unfilled.
                        if (pidstring.Length != 0)
                            _dlgFolderProperties.ParentFolderId = Int64.Parse(pidstring);

                        // The caption comes from the IDS_PROPERTIES_CAPTION resource, formatted
                        // with the folder's Name as its only argument.
                        _dlgFolderProperties.Text = string.Format(_Strings.GetString("IDS_PROPERTIES_CAPTION"), _CrmiFolders.GetFolderProperty("Name"));
                        GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Debug, "Fill Page 1 - General");

                        // Page 1
                        _dlgFolderProperties.edFolderName.ReadOnly = false;
                        _dlgFolderProperties.edFolderDescription.ReadOnly = false;
                        _dlgFolderProperties.edHost.ReadOnly = false;
                        _dlgFolderProperties.chkInheritTargetComputer.Enabled = true;
                        // FoldersIds holds just this one id, so the dialog is tied to a single
                        // folder.
                        _dlgFolderProperties.FoldersIds = new long[] { FolderId };
                        _dlgFolderProperties.edFolderName.Text = _CrmiFolders.GetFolderProperty("Name");
                        _dlgFolderProperties.edFolderDescription.Text = _CrmiFolders.GetFolderProperty("Description");
                        _dlgFolderProperties.edHost.Text = _CrmiFolders.GetFolderProperty("TargetComputer");
                        _dlgFolderProperties.edMinutes.Text = _CrmiFolders.GetFolderProperty("FrequencyNumber");
                        _dlgFolderProperties.ScanFrequencyUnit = _CrmiFolders.GetFolderProperty("FrequencyUnit");
                        _dlgFolderProperties.edErrors.Text = _CrmiFolders.GetFolderProperty("FailureThreshold");
                        // On this path the target-computer inherit box follows the stored
                        // TargetComputerGroup flag instead of being forced to Unchecked.
                        _dlgFolderProperties.chkInheritTargetComputer.CheckState = (_CrmiFolders.GetGroupProperty("TargetComputerGroup", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked;
                        _dlgFolderProperties.chkInheritScanFrequency.CheckState = (_CrmiFolders.GetGroupProperty("Frequency", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked;
                        _dlgFolderProperties.chkInheritErrorThreshold.CheckState = (_CrmiFolders.GetGroupProperty("Threshold", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked;

                        GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Debug, "Fill Page 2 - Logon Credentials");
                        // Page 2
                        _dlgFolderProperties.rbAlternativeCred.Checked = (_CrmiFolders.GetFolderProperty("RunUnderServiceAccount") == "0");
                        // The same three-way mapping as the new-folder path: "0", "1" and "2" each
                        // check one button, and any other value leaves all three false.
                        _dlgFolderProperties.rbNSMSecurityCtx.Checked  = (_CrmiFolders.GetFolderProperty("RunUnderServiceAccount") == "1");
                        _dlgFolderProperties.rbCertificateAuth.Checked  = (_CrmiFolders.GetFolderProperty("RunUnderServiceAccount") == "2");
                        _dlgFolderProperties.edUserName.Text = _CrmiFolders.GetFolderProperty("AlternativeUser");
                        _dlgFolderProperties.edSSHUserName.Text = _CrmiFolders.GetFolderProperty("CertificateUser");
                        _dlgFolderProperties.edCertificateFile.Text = _CrmiFolders.GetFolderProperty("CertificateFile");

                        // Load encrypted password's storage
                        byte[] EncryptionKey = nsmcrmi.NsmStorage.Key;
                        byte[] EncryptionInitVect = nsmcrmi.NsmStorage.IV;
                        nsmcrmi.NsmStorage encStorage = new nsmcrmi.NsmStorage();
                        // The password is decrypted as on the new-folder path. The storage is
                        // loaded from the static Key and IV before GetValue is called, and an
                        // empty stored value gives an empty box.
                        encStorage.Load(EncryptionKey, EncryptionInitVect);
                        string encPassword = _CrmiFolders.GetFolderProperty("AlternativePassword");
                        if (encPassword.Length > 0)
                        {
                            _dlgFolderProperties.edPassword.Text = encStorage.GetValue(encPassword);
                        }
                        else
                        {
                            _dlgFolderProperties.edPassword.Text = "";
                        }
                        _dlgFolderProperties.chkInheritCredentials.CheckState = (_CrmiFolders.GetGroupProperty("Logon", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked;

                        GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Debug, "Fill Page 3 - Actions - Notifications");
                        // Page 3
                        // Actions-Notifications
                        _dlgFolderProperties.NotificationData.NotifyWhenCheckFails = (_CrmiFolders.GetFolderProperty("NotifyOnFailure") == "1") ? CheckState.Checked : CheckState.Unchecked;
                        _dlgFolderProperties.NotificationData.WhenFailSendEmail = (_CrmiFolders.GetFolderProperty("SendFailureEmailGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
                        _dlgFolderProperties.NotificationData.FailEmailGroup = _CrmiFolders.GetFolderProperty("SendFailureEmailGroup");
                        _dlgFolderProperties.NotificationData.WhenFailSendNetMsg = (_CrmiFolders.GetFolderProperty("SendFailureMessageGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
                        _dlgFolderProperties.NotificationData.FailNetMsgGroup = _CrmiFolders.GetFolderProperty("SendFailureMessageGroup");
                        _dlgFolderProperties.NotificationData.WhenFailSendSMS = (_CrmiFolders.GetFolderProperty("SendFailureSMSGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
                        _dlgFolderProperties.NotificationData.FailSMSGroup = _CrmiFolders.GetFolderProperty("SendFailureSMSGroup");
                        // An empty value or "once" means notify once, shown as an unchecked
                        // FrequencyMode with frequency "1". A value such as "5" checks
                        // FrequencyMode and shows "5".
                        if (_CrmiFolders.GetFolderProperty("SendFailureFrequency").Length == 0 || _CrmiFolders.GetFolderProperty("SendFailureFrequency") == "once")
                        {
                            _dlgFolderProperties.NotificationData.FrequencyMode = CheckState.Unchecked;
                            _dlgFolderProperties.NotificationData.NotifyFrequency = "1";
                        }
                        else
                        {
                            _dlgFolderProperties.NotificationData.FrequencyMode = CheckState.Checked;
                            _dlgFolderProperties.NotificationData.NotifyFrequency = _CrmiFolders.GetFolderProperty("SendFailureFrequency");
                        }
                        _dlgFolderProperties.NotificationData.NotifyWhenCheckSucc = (_CrmiFolders.GetFolderProperty("NotifyOnRecovery") == "1") ? CheckState.Checked : CheckState.Unchecked;
                        _dlgFolderProperties.NotificationData.WhenSuccSendEmail = (_CrmiFolders.GetFolderProperty("SendRecoveryEmailGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
                        _dlgFolderProperties.NotificationData.SuccEmailGroup = _CrmiFolders.GetFolderProperty("SendRecoveryEmailGroup");
                        _dlgFolderProperties.NotificationData.WhenSuccSendNetMsg = (_CrmiFolders.GetFolderProperty("SendRecoveryMessageGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
                        _dlgFolderProperties.NotificationData.SuccNetMsgGroup = _CrmiFolders.GetFolderProperty("SendRecoveryMessageGroup");
                        _dlgFolderProperties.NotificationData.WhenSuccSendSMS = (_CrmiFolders.GetFolderProperty("SendRecoverySMSGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
                        _dlgFolderProperties.NotificationData.SuccSMSGroup = _CrmiFolders.GetFolderProperty("SendRecoverySMSGroup");
                        // The Advanced* fail and recover settings are filled only on this edit
                        // path. The two enable flags use the same "1" test as the other flags, and
                        // the paths and parameters are copied raw.
                        _dlgFolderProperties.NotificationData.AdvFailEnabled = (_CrmiFolders.GetFolderProperty("AdvancedFailEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
                        _dlgFolderProperties.NotificationData.AdvFailPath = _CrmiFolders.GetFolderProperty("AdvancedFailPath");
                        _dlgFolderProperties.NotificationData.AdvFailParams = _CrmiFolders.GetFolderProperty("AdvancedFailParams");
                        _dlgFolderProperties.NotificationData.AdvSuccEnabled = (_CrmiFolders.GetFolderProperty("AdvancedRecoverEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
                        _dlgFolderProperties.NotificationData.AdvSuccPath = _CrmiFolders.GetFolderProperty("AdvancedRecoverPath");
                        _dlgFolderProperties.NotificationData.AdvSuccParams = _CrmiFolders.GetFolderProperty("AdvancedRecoverParams");
                        _dlgFolderProperties.chkInheritActionNotifications.CheckState = (_CrmiFolders.GetGroupProperty("ActionsNotifications", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked;

                        GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Debug, "Fill Page 3 - Actions - Run File");
                        // Actions-RunFile
                        _dlgFolderProperties.ActionsSettings.RunOnFailure = (_CrmiFolders.GetFolderProperty("RunOnFailure") == "1") ? CheckState.Checked : CheckState.Unchecked;
                        _dlgFolderProperties.ActionsSettings.RunFailureFile = _CrmiFolders.GetFolderProperty("RunFailureFile");
                        _dlgFolderProperties.ActionsSettings.RunFailureParameters = _CrmiFolders.GetFolderProperty("RunFailureParameters");
                        // RunFailureFrequency is passed through as stored, with no mapping.
                        _dlgFolderProperties.ActionsSettings.RunFailureFrequency = _CrmiFolders.GetFolderProperty("RunFailureFrequency");
                        _dlgFolderProperties.ActionsSettings.RunOnRecovery = (_CrmiFolders.GetFolderProperty("RunOnRecovery") == "1") ? CheckState.Checked : CheckState.Unchecked;
                        _dlgFolderProperties.ActionsSettings.RunRecoveryFile = _CrmiFolders.GetFolderProperty("RunRecoveryFile");
                        _dlgFolderProperties.ActionsSettings.RunRecoveryParameters = _CrmiFolders.GetFolderProperty("RunRecoveryParameters");
                        _dlgFolderProperties.chkInheritRunExternal.CheckState = (_CrmiFolders.GetGroupProperty("ActionsRun", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked;

                        GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Debug, "Fill Page 3 - Actions - Reboot Options");
                        // Actions-Reboot
                        _dlgFolderProperties.RebootSettings.RebootCheckedMachine = (_CrmiFolders.GetFolderProperty("RebootCheckedMachine") == "1") ? CheckState.Checked : CheckState.Unchecked;
                        _dlgFolderProperties.RebootSettings.RebootMachineEnabled = (_CrmiFolders.GetFolderProperty("RebootMachineEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
                        _dlgFolderProperties.RebootSettings.RebootMachine = _CrmiFolders.GetFolderProperty("RebootMachine");
                        _dlgFolderProperties.RebootSettings.RestartServicesEnabled = (_CrmiFolders.GetFolderProperty("RestartServicesEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
                        _dlgFolderProperties.RebootSettings.ServicesOnMachine = _CrmiFolders.GetFolderProperty("ServicesOnMachine");
                        _dlgFolderProperties.RebootSettings.ServicesList = _CrmiFolders.GetFolderProperty("ServicesList");
                        _dlgFolderProperties.chkInheriteReboot.CheckState = (_CrmiFolders.GetGroupProperty("ActionsReboot", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked;

                        GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Debug, "Fill Page 4 - Dependecies");
                        // Dependencies
                        _dlgFolderProperties.DependenciesList = _CrmiFolders.GetFolderProperty("RulesIdList");
                        
                        // An empty AllRulesFail, or "1", selects rbOnlyOne, and any other value,
                        // "0" included, selects rbAllSucceed. Both buttons are assigned on each
                        // branch, unlike the new-folder path.
                        if (_CrmiFolders.GetFolderProperty("AllRulesFail").Length == 0 || _CrmiFolders.GetFolderProperty("AllRulesFail") == "1")
                        {
                            _dlgFolderProperties.rbAllSucceed.Checked = false;
                            _dlgFolderProperties.rbOnlyOne.Checked = true;
                        }
                        else
                        {
                            _dlgFolderProperties.rbAllSucceed.Checked = true;
                            _dlgFolderProperties.rbOnlyOne.Checked = false;
                        }
                        _dlgFolderProperties.chkInheritDependencies.CheckState = (_CrmiFolders.GetGroupProperty("Dependencies", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked;

                        GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Debug, "Fill Page 5 - Maintenance");
                        // Page 5
                        for(short nDayIndex = 1; nDayIndex <= 7; nDayIndex++)
                        {
                            // Same schedule layout as the new-folder path: Day1 to Day7 map to
                            // columns 0 to 6, one character per hour, and strings under 24
                            // characters are skipped.
                            string Schedule = _CrmiFolders.GetFolderProperty("Day" + nDayIndex.ToString());
                            if (Schedule.Length >= 24)
                            {
                                for(short nIndex = 0; nIndex < 24; nIndex++)
                                {
                                    _dlgFolderProperties._Calendar.otCalendar.SetSelection(nIndex, (short)(nDayIndex - 1), (Schedule[nIndex] == '1') ? (short)1: (short)0);
                                }
                            }
                        }
                        // The maintenance list and the maintenance inherit flag are the last
                        // fields filled. A failure earlier in the try leaves them unset.
                        _dlgFolderProperties.MaintenanceList = _CrmiFolders.GetFolderProperty("MaintenanceOperations");
                        _dlgFolderProperties.chkInheriteMaintenance.CheckState = (_CrmiFolders.GetGroupProperty("Maintenance", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked;
                    }// if crmi
                }//try
                catch (System.Exception e)
                {
                    // Logs the failure as Fatal and swallows it, so the caller gets no sign that
                    // filling stopped. The outer finally still restores the cursor.
                    GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Fatal, e.Message);
                }
            }
            finally
            {
                // Runs on every path out of the method, including a false MoveToFolderById and a
                // logged exception.
                Cursor = Cursors.Arrow;
            }
            GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Debug, "<<");
        }// end InitializeEditFolderDialog

        //*************************************************************************************************
        //
        //  Function : Check whether the 2 groups of actions are the same 
        //
        //**************************************************************************************************
        private bool CheckIfRunSameActions(string strFiles1, string strParams1, string strFiles2, string strParams2)
        {
            // File i in each list is paired with parameter entry i of the same side. Matching
            // ignores order, so "a.exe;b.exe" with "x;y" matches "b.exe;a.exe" with "y;x".
            string[] aFile1Path = strFiles1.Split(";".ToCharArray());
            string[] aFile1Params = strParams1.Split(";".ToCharArray());
            string[] aFile2Path = strFiles2.Split(";".ToCharArray());
            string[] aFile2Params = strParams2.Split(";".ToCharArray());
            // Lists with different path counts are unequal at once. An empty string splits into
            // one empty entry, so two empty path and parameter strings compare as one equal pair
            // and give true.
            if (aFile1Path.Length != aFile2Path.Length) return false;

            for (int i = 0; i < aFile1Path.Length; i++)
            {
                bool blnTheSame = false;
                for (int j = 0; j < aFile2Path.Length; j++)
                {
                    // A pair matches only when both the path and its parameters compare equal
                    // under String.Compare, which is case-sensitive, so "A.EXE" doesn't match
                    // "a.exe".
                    if (String.Compare(aFile1Path[i], aFile2Path[j]) == 0 && String.Compare(aFile1Params[i], aFile2Params[j]) == 0)
                    {
                        blnTheSame = true;
                        break;
                    }
                }
                // A single path/parameter pair from the first list with no partner in the second
                // makes the method return false.
                if (!blnTheSame) return false;
            }
            // Reached only when every entry of the first list found a matching pair in the second.
            return true;

        }// end CheckIfRunSameActions(...)

    }// class MonitoringRulesControl

}// namespace monitoringRules
