/*
 * Fills a multi-page folder properties dialog from the folder record held by _CrmiFolders and
 * compares two lists of run actions. InitializeEditFolderDialog first moves _CrmiFolders onto the
 * folder by id, then reads one property after another from that current position into the dialog's
 * controls and its NotificationData, ActionsSettings and RebootSettings holders, page by page.
 * Stored values are strings, and "1" is read as checked or inherited. CheckIfRunSameActions splits
 * semicolon-separated file and parameter lists and reports whether both sides hold the same file
 * and argument pairs, in any order.
 */
namespace monitoringRules
{
using System;
using System.ComponentModel;
using System.Windows.Forms;
using nsmcrmi;

public partial class MonitoringRulesControl : System.Windows.Forms.UserControl
{
    /// <summary>
    /// Loads every editable setting of folder FolderId into _dlgFolderProperties before it is
    /// shown. All reads go through _CrmiFolders' current folder, so the MoveToFolderById call must
    /// come first; if it returns false, the dialog is left exactly as passed in. Any exception is
    /// logged with its message only and is not rethrown. Pages filled before the failing read keep
    /// their values and later pages stay at their defaults, so the caller cannot tell a partial
    /// fill from a full one.
    /// </summary>
    private void InitializeEditFolderDialog(long FolderId, FolderProperties _dlgFolderProperties)
    {
        // The ">>" entry here and the "<<" entry at the end bracket the method in the verbose log.
        // Because the catch takes every Exception, the closing entry is written even after a
        // failure.
        GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Verbose, ">>");

        // The wait cursor is reset in the finally block, so it is restored whether the fill
        // completes, is skipped or throws.
        this.Cursor = Cursors.WaitCursor;

        try
        {
            // Find the qurrent Folder 
            if (_CrmiFolders.MoveToFolderById(FolderId)) // The qurrent Folder exist
                { 
                    // Save Parent Folder Id
                    string strFolderParentId = _CrmiFolders.GetFolderAttribute("parentid");
                    // An empty parentid leaves ParentFolderId at whatever value the dialog already
                    // had. A non-numeric value makes long.Parse throw, which ends the fill at this
                    // point and goes to the catch.
                    if (strFolderParentId.Length > 0)
                        _dlgFolderProperties.ParentFolderId = long.Parse(strFolderParentId);

                    // The caption resource is used as a format string with the folder name as
                    // argument {0}.
                    _dlgFolderProperties.Text = string.Format(_Strings.GetString("IDS_PROPERTIES_CAPTION"), _CrmiFolders.GetFolderProperty("Name"));
                    //
                    // Fill Page 1 - General
                    //
                    GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Verbose, "Fill Page 1 - General");
                    // Initialize FolderProperties member variables 
                    // General properties
                    _dlgFolderProperties.edFolderName.ReadOnly = false;
                    _dlgFolderProperties.edFolderDescription.ReadOnly = false;
                    _dlgFolderProperties.edHost.ReadOnly = false;
                    _dlgFolderProperties.chkInheritTargetComputer.Enabled = true;

                    // The dialog receives a one-element id array holding just this folder.
                    _dlgFolderProperties.FoldersIds = new long[] { (long)FolderId };

                    _dlgFolderProperties.edFolderName.Text = _CrmiFolders.GetFolderProperty("Name");
                    _dlgFolderProperties.edFolderDescription.Text = _CrmiFolders.GetFolderProperty("Description");
                    _dlgFolderProperties.edHost.Text = _CrmiFolders.GetFolderProperty("TargetComputer");
                    _dlgFolderProperties.edMinutes.Text = _CrmiFolders.GetFolderProperty("FrequencyNumber");
                    _dlgFolderProperties.ScanFrequencyUnit = _CrmiFolders.GetFolderProperty("FrequencyUnit");
                    _dlgFolderProperties.edErrors.Text = _CrmiFolders.GetFolderProperty("FailureThreshold");
                    // Each inherit checkbox reads the "inherited" attribute of its property group.
                    // Only the exact string "1" checks it; empty or any other value leaves it
                    // unchecked. The same rule holds for every later inherit checkbox and
                    // CheckState mapping in this method.
                    _dlgFolderProperties.chkInheritTargetComputer.CheckState = 
                        _CrmiFolders.GetGroupProperty("TargetComputerGroup", "inherited") == "1" ? CheckState.Checked : CheckState.Unchecked;
                    _dlgFolderProperties.chkInheritScanFrequency.CheckState = 
                        _CrmiFolders.GetGroupProperty("Frequency", "inherited") == "1" ? CheckState.Checked : CheckState.Unchecked;
                    _dlgFolderProperties.chkInheritErrorThreshold.CheckState = 
                        _CrmiFolders.GetGroupProperty("Threshold", "inherited") == "1" ? CheckState.Checked : CheckState.Unchecked;

                    //
                    // Fill Page 2 - Credentials
                    //
                    GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Verbose, "Fill Page 2 - Logon Credentials");
                    // Initialize FolderProperties member variables
                    _dlgFolderProperties.rbAlternativeCred.Checked = (_CrmiFolders.GetFolderProperty("RunUnderServiceAccount") == "0");
                    _dlgFolderProperties.rbNSMSecurityCtx.Checked  = (_CrmiFolders.GetFolderProperty("RunUnderServiceAccount") == "1");
                    _dlgFolderProperties.rbCertificateAuth.Checked = (_CrmiFolders.GetFolderProperty("RunUnderServiceAccount") == "2");

                    _dlgFolderProperties.edUserName.Text = _CrmiFolders.GetFolderProperty("AlternativeUser");
                    _dlgFolderProperties.edSSHUserName.Text = _CrmiFolders.GetFolderProperty("CertificateUser");
                    _dlgFolderProperties.edCertificateFile.Text = _CrmiFolders.GetFolderProperty("CertificateFile");

                    // The storage object is loaded with the static Key and IV from NsmStorage, and
                    // only then used to turn the stored password value into the text placed in the
                    // password box.
                    byte[] pbCertificateAuthKey = nsmcrmi.NsmStorage.Key;
                    byte[] pbCertificateAuthVector = nsmcrmi.NsmStorage.IV;

                    NsmStorage Storage = new NsmStorage();
                    Storage.Load(pbCertificateAuthKey, pbCertificateAuthVector);
                    string strPassword = _CrmiFolders.GetFolderProperty("AlternativePassword");
                    // An empty stored password skips Storage.GetValue and clears the box instead.
                    if(strPassword.Length > 0)
                        _dlgFolderProperties.edPassword.Text = Storage.GetValue(strPassword);
                    else
                        _dlgFolderProperties.edPassword.Text = "";

                    _dlgFolderProperties.chkInheritCredentials.CheckState =
                        _CrmiFolders.GetGroupProperty("Logon", "inherited") == "1" ? CheckState.Checked : CheckState.Unchecked;

                    // 
                    // Fill Page 3 - Actions - Notifications
                    //
                    GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Verbose, "Fill Page 3 - Actions - Notifications");
                    // Initialize FolderProperties member variables
                    _dlgFolderProperties.NotificationData.NotifyWhenCheckFails = (_CrmiFolders.GetFolderProperty("NotifyOnFailure") == "1") ? CheckState.Checked : CheckState.Unchecked;
                    _dlgFolderProperties.NotificationData.WhenFailSendEmail = (_CrmiFolders.GetFolderProperty("SendFailureEmailGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
                    _dlgFolderProperties.NotificationData.FailEmailGroup = _CrmiFolders.GetFolderProperty("SendFailureEmailGroup");
                    _dlgFolderProperties.NotificationData.WhenFailSendNetMsg = (_CrmiFolders.GetFolderProperty("SendFailureMessageGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
                    _dlgFolderProperties.NotificationData.FailNetMsgGroup = _CrmiFolders.GetFolderProperty("SendFailureMessageGroup");
                    _dlgFolderProperties.NotificationData.WhenFailSendSMS = (_CrmiFolders.GetFolderProperty("SendFailureSMSGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
                    _dlgFolderProperties.NotificationData.FailSMSGroup = _CrmiFolders.GetFolderProperty("SendFailureSMSGroup");
                    // Init Notification Frequency controls 
                    if((_CrmiFolders.GetFolderProperty("SendFailureFrequency").Length == 0) ||(_CrmiFolders.GetFolderProperty("SendFailureFrequency") == "once"))
                    {
                        // Check Send Once Radio button
                        _dlgFolderProperties.NotificationData.FrequencyMode = CheckState.Unchecked;
                        _dlgFolderProperties.NotificationData.NotifyFrequency = "1";
                    }
                    else
                    {
                        // Check Frequency to Send Radio button and Fill Numeric EditBox
                        _dlgFolderProperties.NotificationData.FrequencyMode = CheckState.Checked;
                        _dlgFolderProperties.NotificationData.NotifyFrequency = _CrmiFolders.GetFolderProperty("SendFailureFrequency");
                    }

                    // Recovery notifications mirror the failure ones above: one flag for notifying
                    // at all, then an enabled flag plus a group name for each of email, network
                    // message and SMS.
                    _dlgFolderProperties.NotificationData.NotifyWhenCheckSucc = (_CrmiFolders.GetFolderProperty("NotifyOnRecovery") == "1") ? CheckState.Checked : CheckState.Unchecked;
                    _dlgFolderProperties.NotificationData.WhenSuccSendEmail = (_CrmiFolders.GetFolderProperty("SendRecoveryEmailGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
                    _dlgFolderProperties.NotificationData.SuccEmailGroup = _CrmiFolders.GetFolderProperty("SendRecoveryEmailGroup");
                    _dlgFolderProperties.NotificationData.WhenSuccSendNetMsg = (_CrmiFolders.GetFolderProperty("SendRecoveryMessageGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
                    _dlgFolderProperties.NotificationData.SuccNetMsgGroup = _CrmiFolders.GetFolderProperty("SendRecoveryMessageGroup");
                    _dlgFolderProperties.NotificationData.WhenSuccSendSMS = (_CrmiFolders.GetFolderProperty("SendRecoverySMSGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
                    _dlgFolderProperties.NotificationData.SuccSMSGroup = _CrmiFolders.GetFolderProperty("SendRecoverySMSGroup");

                    // Advanced fail and recovery actions are each an enabled flag, a path and a
                    // parameter string, stored under separate Fail and Recover keys.
                    _dlgFolderProperties.NotificationData.AdvFailEnabled = (_CrmiFolders.GetFolderProperty("AdvancedFailEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
                    _dlgFolderProperties.NotificationData.AdvFailPath = _CrmiFolders.GetFolderProperty("AdvancedFailPath");
                    _dlgFolderProperties.NotificationData.AdvFailParams = _CrmiFolders.GetFolderProperty("AdvancedFailParams");

                    _dlgFolderProperties.NotificationData.AdvSuccEnabled = (_CrmiFolders.GetFolderProperty("AdvancedRecoverEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
                    _dlgFolderProperties.NotificationData.AdvSuccPath = _CrmiFolders.GetFolderProperty("AdvancedRecoverPath");
                    _dlgFolderProperties.NotificationData.AdvSuccParams = _CrmiFolders.GetFolderProperty("AdvancedRecoverParams");

                    _dlgFolderProperties.chkInheritActionNotifications.CheckState =
                        _CrmiFolders.GetGroupProperty("ActionsNotifications", "inherited") == "1" ? CheckState.Checked : CheckState.Unchecked;

                    // 
                    // Fill Page 3 - Actions - Run File
                    //
                    GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Verbose, "Fill Page 3 - Actions - Run File");
                    // Initialize FolderProperties member variables
                    _dlgFolderProperties.ActionsSettings.RunOnFailure = (_CrmiFolders.GetFolderProperty("RunOnFailure") == "1") ? CheckState.Checked : CheckState.Unchecked;
                    _dlgFolderProperties.ActionsSettings.RunFailureFile = _CrmiFolders.GetFolderProperty("RunFailureFile");
                    _dlgFolderProperties.ActionsSettings.RunFailureParameters = _CrmiFolders.GetFolderProperty("RunFailureParameters");
                    _dlgFolderProperties.ActionsSettings.RunFailureFrequency = _CrmiFolders.GetFolderProperty("RunFailureFrequency");
                    _dlgFolderProperties.ActionsSettings.RunOnRecovery = (_CrmiFolders.GetFolderProperty("RunOnRecovery") == "1") ? CheckState.Checked : CheckState.Unchecked;
                    _dlgFolderProperties.ActionsSettings.RunRecoveryFile = _CrmiFolders.GetFolderProperty("RunRecoveryFile");
                    _dlgFolderProperties.ActionsSettings.RunRecoveryParameters = _CrmiFolders.GetFolderProperty("RunRecoveryParameters");

                    _dlgFolderProperties.chkInheritRunExternal.CheckState =
                        _CrmiFolders.GetGroupProperty("ActionsRun", "inherited") == "1" ? CheckState.Checked : CheckState.Unchecked;

                    // 
                    // Fill Page 3 - Actions - Reboot Options
                    //
                    GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Verbose, "Fill Page 3 - Actions - Reboot Options");
                    // Initialize FolderProperties member variables
                    _dlgFolderProperties.RebootSettings.RebootCheckedMachine = (_CrmiFolders.GetFolderProperty("RebootCheckedMachine") == "1") ? CheckState.Checked : CheckState.Unchecked;
                    _dlgFolderProperties.RebootSettings.RebootMachineEnabled = (_CrmiFolders.GetFolderProperty("RebootMachineEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
                    _dlgFolderProperties.RebootSettings.RebootMachine = _CrmiFolders.GetFolderProperty("RebootMachine");
                    _dlgFolderProperties.RebootSettings.RestartServicesEnabled = (_CrmiFolders.GetFolderProperty("RestartServicesEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
                    _dlgFolderProperties.RebootSettings.ServicesOnMachine = _CrmiFolders.GetFolderProperty("ServicesOnMachine");
                    _dlgFolderProperties.RebootSettings.ServicesList = _CrmiFolders.GetFolderProperty("ServicesList");

                    _dlgFolderProperties.chkInheriteReboot.CheckState =
                        _CrmiFolders.GetGroupProperty("ActionsReboot", "inherited") == "1" ? CheckState.Checked : CheckState.Unchecked;

                    // 
                    // Fill Page 4 - Dependencies
                    //
                    GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Verbose, "Fill Page 4 - Dependecies");
                    // Initialize FolderProperties member variables
                    _dlgFolderProperties.DependenciesList = _CrmiFolders.GetFolderProperty("RulesIdList");

                    // An empty AllRulesFail value is treated the same as "1" and selects
                    // rbOnlyOne. Any other value, for example "0", selects rbAllSucceed. Both
                    // buttons are set explicitly so exactly one ends up checked.
                    if ((_CrmiFolders.GetFolderProperty("AllRulesFail").Length == 0) || (_CrmiFolders.GetFolderProperty("AllRulesFail") == "1"))
                    {
                        // Not all rules from the list should fail - check the proper radio button
                        _dlgFolderProperties.rbAllSucceed.Checked = false;
                        _dlgFolderProperties.rbOnlyOne.Checked = true;
                    }
                    else
                    {
                        // All rules from the list should fail - check the proper radio button
                        _dlgFolderProperties.rbAllSucceed.Checked = true;
                        _dlgFolderProperties.rbOnlyOne.Checked = false;
                    }

                    _dlgFolderProperties.chkInheritDependencies.CheckState =
                        _CrmiFolders.GetGroupProperty("Dependencies", "inherited") == "1" ? CheckState.Checked : CheckState.Unchecked;

                    // 
                    // Fill Page 5 - Maintenance
                    //
                    GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Verbose, "Fill Page 5 - Maintenance");
                    // Initialize FolderProperties member variables
                    // Fill Calendar prop sheet 
                    for(short Day = 1; Day <= 7; Day++)
                    {
                        string strProp = _CrmiFolders.GetFolderProperty("Day" + Day.ToString());

                        // A string shorter than 24 characters would make the hour index run past
                        // its end, so that day is skipped. Characters after the 24th are ignored.
                        if(strProp.Length < 24)
                            continue; // Invalid value, leave periods selection as is (all unselcted) 

                        for(short Hour = 0; Hour < (short)24; Hour++)
                            _dlgFolderProperties._Calendar.otCalendar.SetSelection((short)Hour, (short)(Day - 1), strProp[Hour] == '1' ? (short)1 : (short)0);
                    }

                    // Maintenance operations are passed on as the raw stored string, like the
                    // dependency list.
                    _dlgFolderProperties.MaintenanceList = _CrmiFolders.GetFolderProperty("MaintenanceOperations");

                    _dlgFolderProperties.chkInheriteMaintenance.CheckState =
                        _CrmiFolders.GetGroupProperty("Maintenance", "inherited") == "1" ? CheckState.Checked : CheckState.Unchecked;
                }
        }
        catch(Exception ex)
        {
            // Only the message is logged; the stack trace and exception type are dropped.
            GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error, ex.Message);
        }
        finally
        {
            this.Cursor = Cursors.Arrow;
        }

        GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Verbose, "<<");
    }

    /// <summary>
    /// Returns true when both sides list the same number of scripts and each file and argument pair
    /// from the first lists also occurs, at any position, in the second lists. For example,
    /// "a.bat;b.bat" with "x;y" against "b.bat;a.bat" with "y;x" gives true. Each parameter list is
    /// indexed in step with its file list, so it needs one entry per file. A null argument throws
    /// NullReferenceException at Split.
    /// </summary>
    private bool CheckIfRunSameActions(string strFiles1, string strParams1, string strFiles2, string strParams2)
    {
        // Split keeps empty entries, so two empty file strings each give one empty name and
        // compare as equal lists.
        string[] scriptNames  = strFiles1.Split(";".ToCharArray());
        string[] scriptArgs   = strParams1.Split(";".ToCharArray());
        string[] scriptNames2 = strFiles2.Split(";".ToCharArray());
        string[] scriptArgs2  = strParams2.Split(";".ToCharArray());
        // A different script count ends the check before any pairing is tried.
        if (scriptNames.Length != scriptNames2.Length) return false;
        for(int i = 0; i < scriptNames.Length; i++)
        {
            bool bFound = false;
            // The inner loop searches the whole second list for the current pair, so order does
            // not matter. string.Compare here is case-sensitive and culture-aware, so "A.bat" and
            // "a.bat" do not match.
            for( int j = 0; j < scriptNames2.Length; j++)
                if((string.Compare(scriptNames[i], scriptNames2[j]) == 0) && (string.Compare(scriptArgs[i], scriptArgs2[j]) == 0))
                {
                    // The search stops at the first matching pair; one match is enough for this
                    // script.
                    bFound = true;
                    break;
                }
            if(bFound == false)
                return false; // Not all scripts are identical - show confirmation/warning message
        }
        // Reached only when every script of the first list found a partner pair in the second.
        return true;
    }
}
}
