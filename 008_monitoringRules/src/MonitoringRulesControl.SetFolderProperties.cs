/*
 * Copies every setting of a folder-properties dialog into a folder's stored configuration, one
 * group at a time in the order of the dialog's pages. All values are stored as strings, and check
 * states become "1" or "0". Each group also gets an inherited flag taken from its own checkbox.
 * The password is not written to the folder: a fresh GUID goes there instead, and the password is
 * saved under that GUID in a separate storage object. The weekly maintenance grid is flattened
 * into seven 24-character bit strings.
 */
namespace monitoringRules
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using nsmcrmi;
    using GarreNo;
 
	public partial class MonitoringRulesControl : UserControl
	{
   
   /// <summary>
   /// Reads the dialog's controls and the data objects it exposes, and writes them into
   /// _CrmiFolders. Nothing is returned, and the dialog is only read.
   /// </summary>
   private void SetFolderProperties(FolderProperties _dlgFolderProperties, Folders _CrmiFolders)
   {
      // Entry and exit markers bracket the method in the detailed log. The exit marker is not
      // logged after an exception, because the catch block rethrows it.
      GFILog.LogEntry(GFILog.DETAILED, ">>");
      // Any exception stops the remaining writes. Properties written before it keep their new
      // values, and the exception message is logged before the exception is passed to the caller.
      try
      {
         GFILog.LogEntry(GFILog.DETAILED, (string)"Page 1 - General");
		 _CrmiFolders.SetFolderProperty("", "Name", _dlgFolderProperties.edFolderName.Text);
		 _CrmiFolders.SetFolderProperty("", "Description", _dlgFolderProperties.edFolderDescription.Text);
		 // Text fields are copied exactly as typed, so the frequency and threshold numbers reach
		 // the store as raw, unchecked strings.
		 _CrmiFolders.SetFolderProperty("TargetComputerGroup", "TargetComputer", _dlgFolderProperties.edHost.Text);
         _CrmiFolders.SetFolderProperty("Frequency", "FrequencyNumber", _dlgFolderProperties.edMinutes.Text);
         _CrmiFolders.SetFolderProperty("Frequency", "FrequencyUnit", _dlgFolderProperties.ScanFrequencyUnit);
         _CrmiFolders.SetFolderProperty("Threshold", "FailureThreshold", _dlgFolderProperties.edErrors.Text);
         // Each group gets an inherited flag: "1" when its inherit checkbox is ticked and "0"
         // otherwise. The group's own values are written in both cases.
         _CrmiFolders.SetGroupProperty("TargetComputerGroup", "inherited", _dlgFolderProperties.chkInheritTargetComputer.Checked == true ? "1" : "0");
         _CrmiFolders.SetGroupProperty("Frequency", "inherited", _dlgFolderProperties.chkInheritScanFrequency.Checked == true ? "1" : "0");
         _CrmiFolders.SetGroupProperty("Threshold", "inherited", _dlgFolderProperties.chkInheritErrorThreshold.Checked == true ? "1" : "0");
         GFILog.LogEntry(GFILog.DETAILED, (string)"Page 2 - Logon Credentials");
         // This is a three-way choice: alternative credentials give "0", rbNSMSecurityCtx gives
         // "1", and anything else gives "2". For example, with neither of those two radio buttons
         // checked, the stored value is "2".
         _CrmiFolders.SetFolderProperty("Logon", "RunUnderServiceAccount", _dlgFolderProperties.rbAlternativeCred.Checked == true ? "0": _dlgFolderProperties.rbNSMSecurityCtx.Checked == true ? "1":"2");
         _CrmiFolders.SetFolderProperty("Logon", "AlternativeUser", _dlgFolderProperties.edUserName.Text);
        _CrmiFolders.SetFolderProperty("Logon", "CertificateUser", _dlgFolderProperties.edSSHUserName.Text);
        _CrmiFolders.SetFolderProperty("Logon", "CertificateFile", _dlgFolderProperties.edCertificateFile.Text);
         _CrmiFolders.SetGroupProperty("Logon", "inherited", _dlgFolderProperties.chkInheritCredentials.Checked == true ? "1" : "0");
         // The same two arrays are passed to both Load and Save, so the store is read and written
         // with one key pair.
         byte[]          key1     = nsmcrmi.NsmStorage.Key;
         byte[]          key2 = nsmcrmi.NsmStorage.IV;
		 // Load, SetValue and Save run in that order on one store object.
		 NsmStorage  passwordStore = new NsmStorage();
		 passwordStore.Load(key1, key2);
         // A new GUID is made on every call, so two saves of the same folder produce two different
         // references. The folder keeps only the reference, and the password text is stored
         // against it.
         string uniqueRef   = System.Guid.NewGuid().ToString();
         _CrmiFolders.SetFolderProperty("Logon", "AlternativePassword", uniqueRef);
         passwordStore.SetValue(uniqueRef, _dlgFolderProperties.edPassword.Text);
		 passwordStore.Save(key1, key2);
         GFILog.LogEntry(GFILog.DETAILED, (string)"Page 3 - Actions - Notifications");
         // Each flag is compared with CheckState.Checked, so both Unchecked and Indeterminate are
         // stored as "0".
         _CrmiFolders.SetFolderProperty("ActionsNotifications", "NotifyOnFailure", _dlgFolderProperties.NotificationData.NotifyWhenCheckFails == System.Windows.Forms.CheckState.Checked ? "1":"0");
         _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureEmailGroupEnabled", _dlgFolderProperties.NotificationData.WhenFailSendEmail == System.Windows.Forms.CheckState.Checked ? "1":"0");
         _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureEmailGroup", _dlgFolderProperties.NotificationData.FailEmailGroup);
         _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureMessageGroupEnabled", _dlgFolderProperties.NotificationData.WhenFailSendNetMsg == System.Windows.Forms.CheckState.Checked ? "1":"0");
         _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureMessageGroup", _dlgFolderProperties.NotificationData.FailNetMsgGroup);
         _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureSMSGroupEnabled", _dlgFolderProperties.NotificationData.WhenFailSendSMS == System.Windows.Forms.CheckState.Checked ? "1":"0");
         _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureSMSGroup", _dlgFolderProperties.NotificationData.FailSMSGroup);
         // Any state other than Checked, including Indeterminate, stores the literal "once". When
         // it is Checked, NotifyFrequency is stored through ToString().
         if (_dlgFolderProperties.NotificationData.FrequencyMode != System.Windows.Forms.CheckState.Checked)
         {
            _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureFrequency", "once");
         }
         else
         {
             _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureFrequency", _dlgFolderProperties.NotificationData.NotifyFrequency.ToString());
         }
         _CrmiFolders.SetFolderProperty("ActionsNotifications", "NotifyOnRecovery", _dlgFolderProperties.NotificationData.NotifyWhenCheckSucc == System.Windows.Forms.CheckState.Checked ? "1":"0");
         _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoveryEmailGroupEnabled", _dlgFolderProperties.NotificationData.WhenSuccSendEmail == System.Windows.Forms.CheckState.Checked ? "1":"0");
         _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoveryEmailGroup", _dlgFolderProperties.NotificationData.SuccEmailGroup);
         _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoveryMessageGroupEnabled", _dlgFolderProperties.NotificationData.WhenSuccSendNetMsg == System.Windows.Forms.CheckState.Checked ? "1":"0");
         _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoveryMessageGroup", _dlgFolderProperties.NotificationData.SuccNetMsgGroup);
         _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoverySMSGroupEnabled", _dlgFolderProperties.NotificationData.WhenSuccSendSMS == System.Windows.Forms.CheckState.Checked ? "1":"0");
         _CrmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoverySMSGroup", _dlgFolderProperties.NotificationData.SuccSMSGroup);
         _CrmiFolders.SetGroupProperty("ActionsNotifications", "inherited", _dlgFolderProperties.chkInheritActionNotifications.Checked == true ? "1" : "0");
         // The advanced failure and recovery entries each store an enabled flag, with the path and
         // parameters copied unchanged.
         _CrmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedFailEnabled", _dlgFolderProperties.NotificationData.AdvFailEnabled == System.Windows.Forms.CheckState.Checked ? "1":"0");
         _CrmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedFailPath", _dlgFolderProperties.NotificationData.AdvFailPath);
         _CrmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedFailParams", _dlgFolderProperties.NotificationData.AdvFailParams);
         _CrmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedRecoverEnabled", _dlgFolderProperties.NotificationData.AdvSuccEnabled == System.Windows.Forms.CheckState.Checked ? "1":"0");
         _CrmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedRecoverPath", _dlgFolderProperties.NotificationData.AdvSuccPath);
         _CrmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedRecoverParams", _dlgFolderProperties.NotificationData.AdvSuccParams);
		 GFILog.LogEntry(GFILog.DETAILED, (string)"Page 3 - Actions - Run File");
         // Run-file settings map Checked to "1". RunFailureFrequency is copied as given, unlike
         // the notification frequency, which is replaced by "once" when its mode is off.
         _CrmiFolders.SetFolderProperty("ActionsRun", "RunOnFailure", _dlgFolderProperties.ActionsSettings.RunOnFailure == System.Windows.Forms.CheckState.Checked ? "1" : "0");
         _CrmiFolders.SetFolderProperty("ActionsRun", "RunFailureFile", _dlgFolderProperties.ActionsSettings.RunFailureFile);
         _CrmiFolders.SetFolderProperty("ActionsRun", "RunFailureParameters", _dlgFolderProperties.ActionsSettings.RunFailureParameters);
         _CrmiFolders.SetFolderProperty("ActionsRun", "RunFailureFrequency", _dlgFolderProperties.ActionsSettings.RunFailureFrequency);
         _CrmiFolders.SetFolderProperty("ActionsRun", "RunOnRecovery", _dlgFolderProperties.ActionsSettings.RunOnRecovery == System.Windows.Forms.CheckState.Checked ? "1" : "0");
         _CrmiFolders.SetFolderProperty("ActionsRun", "RunRecoveryFile", _dlgFolderProperties.ActionsSettings.RunRecoveryFile);
         _CrmiFolders.SetFolderProperty("ActionsRun", "RunRecoveryParameters", _dlgFolderProperties.ActionsSettings.RunRecoveryParameters);
         _CrmiFolders.SetGroupProperty("ActionsRun", "inherited", _dlgFolderProperties.chkInheritRunExternal.Checked == true ? "1" : "0");
		 GFILog.LogEntry(GFILog.DETAILED, (string)"Page 3 - Actions - Reboot Options");
         // The reboot and restart settings follow the same pattern: each enabled flag is derived
         // from a check state, and the machine names and the services list are copied unchanged.
         _CrmiFolders.SetFolderProperty("ActionsReboot", "RebootCheckedMachine", _dlgFolderProperties.RebootSettings.RebootCheckedMachine == System.Windows.Forms.CheckState.Checked ? "1" : "0");
         _CrmiFolders.SetFolderProperty("ActionsReboot", "RebootMachineEnabled", _dlgFolderProperties.RebootSettings.RebootMachineEnabled == System.Windows.Forms.CheckState.Checked ? "1" : "0");
         _CrmiFolders.SetFolderProperty("ActionsReboot", "RebootMachine", _dlgFolderProperties.RebootSettings.RebootMachine);
         _CrmiFolders.SetFolderProperty("ActionsReboot", "RestartServicesEnabled", _dlgFolderProperties.RebootSettings.RestartServicesEnabled == System.Windows.Forms.CheckState.Checked ? "1" : "0");
         _CrmiFolders.SetFolderProperty("ActionsReboot", "ServicesOnMachine", _dlgFolderProperties.RebootSettings.ServicesOnMachine);
         _CrmiFolders.SetFolderProperty("ActionsReboot", "ServicesList", _dlgFolderProperties.RebootSettings.ServicesList);
         _CrmiFolders.SetGroupProperty("ActionsReboot", "inherited", _dlgFolderProperties.chkInheriteReboot.Checked == true ? "1" : "0");
		 GFILog.LogEntry(GFILog.DETAILED, (string)"Page 4 - Dependencies");
         _CrmiFolders.SetFolderProperty("Dependencies", "RulesIdList", _dlgFolderProperties.DependenciesList);
         // "0" is stored when rbAllSucceed is checked and "1" otherwise, so the stored flag is the
         // inverse of that radio button.
         _CrmiFolders.SetFolderProperty("Dependencies", "AllRulesFail", _dlgFolderProperties.rbAllSucceed.Checked == true ? "0" : "1");
         _CrmiFolders.SetGroupProperty("Dependencies", "inherited", _dlgFolderProperties.chkInheritDependencies.Checked == true ? "1" : "0");
		 GFILog.LogEntry(GFILog.DETAILED, (string)"Page 5 - Maintenance");
		 {
			 // Days are numbered 1 to 7 in the property names but the calendar column is day - 1,
			 // so Day1 reads column 0 and Day7 reads column 6.
			 for (short day = 1; day <= 7; day++)
			 {
				 string dayBits = "";
				 // Each day string has 24 characters, where position n stands for hour n. For
				 // example, selections at hours 2 and 3 only give "001100000000000000000000".
				 for (short hour = 0; hour < 24; hour++)
				 {
					 // Only a selection value of exactly 1 becomes "1"; any other value becomes
					 // "0".
					 dayBits += (_dlgFolderProperties._Calendar.otCalendar.GetSelection(hour, (short)(day - 1)) == 1) ? "1":"0";
				 }
				 _CrmiFolders.SetFolderProperty("Maintenance", "Day" + day.ToString(), dayBits);
			 }

		 }
		 // The maintenance operations list goes into the same Maintenance group, after all seven
		 // day strings.
		 _CrmiFolders.SetFolderProperty("Maintenance", "MaintenanceOperations" , _dlgFolderProperties.MaintenanceList);
		 _CrmiFolders.SetGroupProperty("Maintenance", "inherited", _dlgFolderProperties.chkInheriteMaintenance.Checked == true ? "1" : "0");
      }
      catch(Exception ex)
      {
         GFILog.LogEntry(GFILog.ERROR, (string)ex.Message);
         throw;
      }
      finally
      {
      }
      GFILog.LogEntry(GFILog.DETAILED, "<<");
   }
}
}
