/*
 * Writes the settings from a properties dialog covering several selected rule folders into each of
 * those folders, then redraws the rules list. For each folder id, the folder store is first
 * positioned on that folder. The general, logon, notification, run-file, reboot, dependency and
 * maintenance values are then written page by page as named properties inside named groups. A
 * check box or tri-state value left Indeterminate leaves its group untouched on every folder, and
 * blank text fields keep the stored value, so only settings the user actually set are applied. A
 * password never goes into the folder store: it is saved in encrypted storage under a fresh GUID,
 * and only that GUID is written to the folder.
 */
using System;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Windows.Forms;
using CommInterface;
using GarreNo;
using ImportExp;
using nsmcrmi;

namespace monitoringRules
{
	public partial class MonitoringRulesControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Reads its values from the dialog's public controls and data objects and writes them
		/// through the folder API. Any exception thrown for any folder ends the whole pass: the
		/// remaining folders are not written, the list is not refreshed and only the message is
		/// logged.
		/// </summary>
		private void SetMultipleFoldersProperties(FolderProperties _dlgFolderProperties, nsmcrmi.Folders _CrmiFolders)
		{
			LANDETROLog.LogEntry(LANDETROLogType.DiagnosticsStart, ">>");
			try
			{
				// These two arrays are passed unchanged to both Load and Save of the encrypted
				// storage each time a password is written.
				byte[] _EncTable = nsmcrmi.NsmStorage.Key;
				byte[] _Salt = nsmcrmi.NsmStorage.IV;
                int folderID;
                NsmStorage _CrmiStorageEnc;
				string NewValue;
                short _Day;
               string _DayPattern;
                short _Hour;
				// Each selected id is handled on its own, with the same dialog values applied to
				// every one.
				foreach(long tmpFolderID in _dlgFolderProperties.FoldersIds) 
				{
                    folderID = (int)tmpFolderID;
					// The Set calls below take no folder id, so they act on whichever folder this
					// call positioned the store on. An id that cannot be found is skipped
					// silently.
					if (_CrmiFolders.MoveToFolderById(folderID))
					{
						//Save Frequency
						LANDETROLog.LogEntry(LANDETROLogType.DiagnosticsStart, "Page 1 - General");
						// The inherit flag and the frequency values are guarded together, so an
						// Indeterminate box leaves the frequency number and unit untouched as
						// well.
						if(_dlgFolderProperties.chkInheritScanFrequency.CheckState != CheckState.Indeterminate)
						{						
							_CrmiFolders.SetGroupProperty("Frequency", "inherited", _dlgFolderProperties.chkInheritScanFrequency.Checked ? "1" : "0" );
							// The emptiness test trims the text, but the untrimmed text is what
							// gets stored.
							if (_dlgFolderProperties.edMinutes.Text.Trim().Length > 0)
								_CrmiFolders.SetFolderProperty("Frequency", "FrequencyNumber", _dlgFolderProperties.edMinutes.Text);
							if(_dlgFolderProperties.ScanFrequencyUnit.Length > 0)
								_CrmiFolders.SetFolderProperty("Frequency", "FrequencyUnit", _dlgFolderProperties.ScanFrequencyUnit);
						}
						//Save Threshold
						if(_dlgFolderProperties.chkInheritErrorThreshold.CheckState != CheckState.Indeterminate)
						{
							_CrmiFolders.SetGroupProperty("Threshold", "inherited", _dlgFolderProperties.chkInheritErrorThreshold.Checked ? "1" : "0" );
							if (_dlgFolderProperties.edErrors.Text.Trim().Length > 0)
								_CrmiFolders.SetFolderProperty("Threshold", "FailureThreshold", _dlgFolderProperties.edErrors.Text);
						}

						//Save Logon Credentials
						LANDETROLog.LogEntry(LANDETROLogType.DiagnosticsStart, "Page 2 - Logon Credentials");
						// All logon fields, including the password, are written only when the
						// inherit box has a definite state.
						if(_dlgFolderProperties.chkInheritCredentials.CheckState != CheckState.Indeterminate)
						{
							_CrmiFolders.SetGroupProperty("Logon", "inherited", _dlgFolderProperties.chkInheritCredentials.Checked ? "1" : "0" );			
							// The three radio buttons map to 0, 1 and 2. If none is checked,
							// RunUnderServiceAccount keeps its stored value.
							if (_dlgFolderProperties.rbAlternativeCred.Checked)
								_CrmiFolders.SetFolderProperty("Logon", "RunUnderServiceAccount", "0");
							if (_dlgFolderProperties.rbNSMSecurityCtx.Checked)
								_CrmiFolders.SetFolderProperty("Logon", "RunUnderServiceAccount", "1");
							if (_dlgFolderProperties.rbCertificateAuth.Checked)
								_CrmiFolders.SetFolderProperty("Logon", "RunUnderServiceAccount", "2");										
							if (_dlgFolderProperties.edUserName.Text.Trim().Length > 0)
								_CrmiFolders.SetFolderProperty("Logon", "AlternativeUser", _dlgFolderProperties.edUserName.Text);								
							if (_dlgFolderProperties.edSSHUserName.Text.Trim().Length > 0)
								_CrmiFolders.SetFolderProperty("Logon", "CertificateUser", _dlgFolderProperties.edSSHUserName.Text);
							if (_dlgFolderProperties.edCertificateFile.Text.Trim().Length > 0)
								_CrmiFolders.SetFolderProperty("Logon", "CertificateFile", _dlgFolderProperties.edCertificateFile.Text);
							// Unlike the user name fields, the password is not trimmed, so a
							// password made only of spaces is still saved.
							if (_dlgFolderProperties.edPassword.Text.Length > 0) 
							{
								// The storage is loaded before the new entry is added and saved
								// after it, so existing entries are kept. The folder property only
								// points to the secret: a new GUID such as "3f2a…" becomes the
								// AlternativePassword value and also the key under which the real
								// password is stored.
								_CrmiStorageEnc = new NsmStorage();
								_CrmiStorageEnc.Load(_EncTable, _Salt);
								NewValue = Guid.NewGuid().ToString();
								_CrmiFolders.SetFolderProperty("Logon", "AlternativePassword", NewValue);	
								_CrmiStorageEnc.SetValue(NewValue, _dlgFolderProperties.edPassword.Text);
								_CrmiStorageEnc.Save(_EncTable, _Salt);
							};
						}

						//Save Actions - Notifications
						LANDETROLog.LogEntry(LANDETROLogType.DiagnosticsStart, "Page 3 - Actions - Notifications");
						// The email, network message and SMS flags are nested under the failure
						// switch. If that switch is Indeterminate, none of them is written even
						// when they are set.
						if(_dlgFolderProperties.NotificationData.NotifyWhenCheckFails != CheckState.Indeterminate)
						{
							_CrmiFolders.SetFolderProperty("ActionsNotifications", "NotifyOnFailure", _dlgFolderProperties.NotificationData.NotifyWhenCheckFails == CheckState.Checked ? "1" : "0");
							if(_dlgFolderProperties.NotificationData.WhenFailSendEmail != CheckState.Indeterminate)
							{
								_CrmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureEmailGroupEnabled", _dlgFolderProperties.NotificationData.WhenFailSendEmail == CheckState.Checked ? "1" : "0");
								// An empty group name leaves the stored group and updates only the
								// enabled flag.
								if(_dlgFolderProperties.NotificationData.FailEmailGroup.Length != 0)
									_CrmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureEmailGroup", _dlgFolderProperties.NotificationData.FailEmailGroup);
							}
							if(_dlgFolderProperties.NotificationData.WhenFailSendNetMsg != CheckState.Indeterminate)
							{
								_CrmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureMessageGroupEnabled", _dlgFolderProperties.NotificationData.WhenFailSendNetMsg == CheckState.Checked ? "1" : "0");
								if(_dlgFolderProperties.NotificationData.FailNetMsgGroup.Length != 0)
									_CrmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureMessageGroup", _dlgFolderProperties.NotificationData.FailNetMsgGroup);
								}
							if(_dlgFolderProperties.NotificationData.WhenFailSendSMS != CheckState.Indeterminate)
							{
								_CrmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureSMSGroupEnabled", _dlgFolderProperties.NotificationData.WhenFailSendSMS == CheckState.Checked ? "1" : "0");
								if(_dlgFolderProperties.NotificationData.FailSMSGroup.Length != 0)
									_CrmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureSMSGroup", _dlgFolderProperties.NotificationData.FailSMSGroup);
							}
						}
						// This is written separately from the failure switch. Unchecked stores the
						// literal "once", and checked stores the NotifyFrequency number as text,
						// for example 5 becomes "5".
						if(_dlgFolderProperties.NotificationData.FrequencyMode != CheckState.Indeterminate)
						{
							if(_dlgFolderProperties.NotificationData.FrequencyMode != CheckState.Checked)
								_CrmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureFrequency", "once");
							else
								_CrmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureFrequency", _dlgFolderProperties.NotificationData.NotifyFrequency.ToString());
						}
						if(_dlgFolderProperties.NotificationData.NotifyWhenCheckSucc != CheckState.Indeterminate)
						{
							_CrmiFolders.SetFolderProperty("ActionsNotifications", "NotifyOnRecovery", _dlgFolderProperties.NotificationData.NotifyWhenCheckSucc == CheckState.Checked ? "1" : "0");
							if(_dlgFolderProperties.NotificationData.WhenSuccSendEmail != CheckState.Indeterminate)
							{
								_CrmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoveryEmailGroupEnabled", _dlgFolderProperties.NotificationData.WhenSuccSendEmail == CheckState.Checked ? "1" : "0");
								if(_dlgFolderProperties.NotificationData.SuccEmailGroup.Length != 0)
									_CrmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoveryEmailGroup", _dlgFolderProperties.NotificationData.SuccEmailGroup);
							}
							if(_dlgFolderProperties.NotificationData.WhenSuccSendNetMsg != CheckState.Indeterminate)
							{
								_CrmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoveryMessageGroupEnabled", _dlgFolderProperties.NotificationData.WhenSuccSendNetMsg == CheckState.Checked ? "1" : "0");
								if(_dlgFolderProperties.NotificationData.SuccNetMsgGroup.Length != 0)
									_CrmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoveryMessageGroup", _dlgFolderProperties.NotificationData.SuccNetMsgGroup);
							}
							if(_dlgFolderProperties.NotificationData.WhenSuccSendSMS != CheckState.Indeterminate)
							{
								_CrmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoverySMSGroupEnabled", _dlgFolderProperties.NotificationData.WhenSuccSendSMS == CheckState.Checked ? "1" : "0");
								if(_dlgFolderProperties.NotificationData.SuccSMSGroup.Length != 0)
									_CrmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoverySMSGroup", _dlgFolderProperties.NotificationData.SuccSMSGroup);
							}
						}
						// The parameters are written only together with a non-empty path. With an
						// empty path, both the stored path and the stored parameters are kept.
						if(_dlgFolderProperties.NotificationData.AdvFailEnabled != CheckState.Indeterminate)
						{
							_CrmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedFailEnabled", _dlgFolderProperties.NotificationData.AdvFailEnabled == CheckState.Checked ? "1" : "0");
							if(_dlgFolderProperties.NotificationData.AdvFailPath.Length != 0)
							{
								_CrmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedFailPath", _dlgFolderProperties.NotificationData.AdvFailPath);
								_CrmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedFailParams", _dlgFolderProperties.NotificationData.AdvFailParams);
							}
						}
						if(_dlgFolderProperties.NotificationData.AdvSuccEnabled != CheckState.Indeterminate)
						{
							_CrmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedRecoverEnabled", _dlgFolderProperties.NotificationData.AdvSuccEnabled == CheckState.Checked ? "1" : "0");
							if(_dlgFolderProperties.NotificationData.AdvSuccPath.Length != 0)
							{
								_CrmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedRecoverPath", _dlgFolderProperties.NotificationData.AdvSuccPath);
								_CrmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedRecoverParams", _dlgFolderProperties.NotificationData.AdvSuccParams);
							}
						}
						// The inherit flag for notifications is written last and apart from the
						// values above. Either one can be set without the other.
						if(_dlgFolderProperties.chkInheritActionNotifications.CheckState != CheckState.Indeterminate)
						{
							_CrmiFolders.SetGroupProperty("ActionsNotifications", "inherited", _dlgFolderProperties.chkInheritActionNotifications.Checked ? "1" : "0" );
						}											

						//Save Actions - Run File
						LANDETROLog.LogEntry(LANDETROLogType.DiagnosticsStart, "Page 3 - Actions - Run File");
						if(_dlgFolderProperties.ActionsSettings.RunOnFailure != CheckState.Indeterminate)
						{
							_CrmiFolders.SetFolderProperty("ActionsRun", "RunOnFailure", _dlgFolderProperties.ActionsSettings.RunOnFailure == CheckState.Checked ? "1" : "0");
							if(_dlgFolderProperties.ActionsSettings.RunFailureFile.Length != 0)
							{
								_CrmiFolders.SetFolderProperty("ActionsRun", "RunFailureFile", _dlgFolderProperties.ActionsSettings.RunFailureFile);
								_CrmiFolders.SetFolderProperty("ActionsRun", "RunFailureParameters", _dlgFolderProperties.ActionsSettings.RunFailureParameters);
							}
							// The failure frequency is written whether or not a file path was
							// given.
							if(_dlgFolderProperties.ActionsSettings.RunFailureFrequency.Length != 0)
							{
								_CrmiFolders.SetFolderProperty("ActionsRun", "RunFailureFrequency", _dlgFolderProperties.ActionsSettings.RunFailureFrequency);																
							}
						}
						// Recovery has no frequency setting here, only the switch, file and
						// parameters.
						if(_dlgFolderProperties.ActionsSettings.RunOnRecovery != CheckState.Indeterminate)
						{
							_CrmiFolders.SetFolderProperty("ActionsRun", "RunOnRecovery", _dlgFolderProperties.ActionsSettings.RunOnRecovery == CheckState.Checked ? "1" : "0");
							if(_dlgFolderProperties.ActionsSettings.RunRecoveryFile.Length != 0)
							{
								_CrmiFolders.SetFolderProperty("ActionsRun", "RunRecoveryFile", _dlgFolderProperties.ActionsSettings.RunRecoveryFile);
								_CrmiFolders.SetFolderProperty("ActionsRun", "RunRecoveryParameters", _dlgFolderProperties.ActionsSettings.RunRecoveryParameters);
							}
						}
						if(_dlgFolderProperties.chkInheritRunExternal.CheckState != CheckState.Indeterminate)
						{
							_CrmiFolders.SetGroupProperty("ActionsRun", "inherited", _dlgFolderProperties.chkInheritRunExternal.Checked ? "1" : "0" );
						}	
						//Save Actions - Reboot
						LANDETROLog.LogEntry(LANDETROLogType.DiagnosticsStart, "Page 3 - Actions - Reboot Options");
						// RebootCheckedMachine has no value of its own, only the on or off flag.
						if(_dlgFolderProperties.RebootSettings.RebootCheckedMachine != CheckState.Indeterminate)
						{
							_CrmiFolders.SetFolderProperty("ActionsReboot", "RebootCheckedMachine", _dlgFolderProperties.RebootSettings.RebootCheckedMachine == CheckState.Checked ? "1" : "0");
						}
						if(_dlgFolderProperties.RebootSettings.RebootMachineEnabled != CheckState.Indeterminate)
						{
							_CrmiFolders.SetFolderProperty("ActionsReboot", "RebootMachineEnabled", _dlgFolderProperties.RebootSettings.RebootMachineEnabled == CheckState.Checked ? "1" : "0");
							if(_dlgFolderProperties.RebootSettings.RebootMachine.Length != 0)
								_CrmiFolders.SetFolderProperty("ActionsReboot", "RebootMachine", _dlgFolderProperties.RebootSettings.RebootMachine);
						}
						if(_dlgFolderProperties.RebootSettings.RestartServicesEnabled != CheckState.Indeterminate)
						{
							_CrmiFolders.SetFolderProperty("ActionsReboot", "RestartServicesEnabled", _dlgFolderProperties.RebootSettings.RestartServicesEnabled == CheckState.Checked ? "1" : "0");
							if(_dlgFolderProperties.RebootSettings.ServicesOnMachine.Length != 0)
								_CrmiFolders.SetFolderProperty("ActionsReboot", "ServicesOnMachine", _dlgFolderProperties.RebootSettings.ServicesOnMachine);
							// The services list uses a change flag rather than a length test, so a
							// list that was changed to empty is still written.
							if(_dlgFolderProperties.RebootSettings.ServicesListChanged)
								_CrmiFolders.SetFolderProperty("ActionsReboot", "ServicesList", _dlgFolderProperties.RebootSettings.ServicesList);
						}
						if(_dlgFolderProperties.chkInheriteReboot.CheckState != CheckState.Indeterminate)
						{
							_CrmiFolders.SetGroupProperty("ActionsReboot", "inherited", _dlgFolderProperties.chkInheriteReboot.Checked ? "1" : "0" );
						}	

						//Dependencies
						LANDETROLog.LogEntry(LANDETROLogType.DiagnosticsStart, "Page 4 - Dependencies");
                        // If neither radio button is checked, AllRulesFail keeps its stored value.
                        // The inherit flag is written after the dependency settings.
                        if (_dlgFolderProperties.chkInheritDependencies.CheckState != CheckState.Indeterminate)
						{
							if(_dlgFolderProperties.rbAllSucceed.Checked)
								_CrmiFolders.SetFolderProperty("Dependencies","AllRulesFail","0");
							if(_dlgFolderProperties.rbOnlyOne.Checked)
								_CrmiFolders.SetFolderProperty("Dependencies","AllRulesFail","1");
							// RulesIdList is replaced only when the dialog reports that the list
							// was edited.
							if(_dlgFolderProperties.HasDependenciesChanged)
								_CrmiFolders.SetFolderProperty("Dependencies", "RulesIdList", _dlgFolderProperties.DependenciesList);							
							_CrmiFolders.SetGroupProperty("Dependencies", "inherited", _dlgFolderProperties.chkInheritDependencies.Checked ? "1" : "0" );
						}

						LANDETROLog.LogEntry(LANDETROLogType.DiagnosticsStart, "Page 5 - Maintenance");
						//Maintenance
						if(_dlgFolderProperties.HasCalendarChanged)
						{									
							// Days 1 to 7 map to calendar columns 0 to 6, and each day becomes a
							// 24-character string with one character per hour. For example, if
							// only hours 0 and 23 are selected, Day1 becomes "1" followed by 22
							// zeros and then "1".
							for(_Day = 1; _Day <= 7; _Day++)
							{
								_DayPattern  = "";
								for(_Hour = 0; _Hour < 24; _Hour++)
								{
									// A cell counts as selected only if GetSelection returns
									// exactly 1. Any other value is stored as "0".
									_DayPattern += _dlgFolderProperties._Calendar.otCalendar.GetSelection(_Hour, (short)(_Day - 1)) == 1 ? "1" : "0";
								}
								_CrmiFolders.SetFolderProperty("Maintenance", "Day" + _Day.ToString(), _DayPattern);
							}				
						}
						// The maintenance operations list is replaced only when it was edited,
						// separately from the calendar.
						if(_dlgFolderProperties.HasMaintenanceExpChanged)
						{
							_CrmiFolders.SetFolderProperty("Maintenance", "MaintenanceOperations", _dlgFolderProperties.MaintenanceList);
						}
						if(_dlgFolderProperties.chkInheriteMaintenance.CheckState != CheckState.Indeterminate)
						{
							// The inherit flag is written only when the calendar or the operations
							// list changed; toggling the inherit box marks the calendar changed.
							if(_dlgFolderProperties.HasMaintenanceExpChanged || _dlgFolderProperties.HasCalendarChanged)
								_CrmiFolders.SetGroupProperty("Maintenance", "inherited", _dlgFolderProperties.chkInheriteMaintenance.Checked ? "1" : "0" );
						}					
					}
				}
				// The list and the status bar are updated once after all folders are written, and
				// only if no exception occurred.
				rulesList.Refresh();
				this.SetStatusBarLicenseLimit();
			}
			catch (Exception e)
			{
				// Only the message is logged. The caller gets no exception, and folders written
				// before the failure keep their new values.
				LANDETROLog.LogEntry(LANDETROLogType.ErrorLog, e.Message);
			}
			// The closing log entry is written on both success and failure, because it follows the
			// try/catch.
			LANDETROLog.LogEntry(LANDETROLogType.DiagnosticsStart, "<<");
		}
	}
}
