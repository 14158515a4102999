/*
 * Copies every setting of a check-properties dialog into _CrmiRules, page by page, and then
 * commits the changes with SaveUpdates. SetRuleProperty stores each value as a string under a
 * group name and a property name. SetGroupProperty stores each group's inherited flag as "1" or
 * "0". The password text is kept out of the rule: a new GUID goes there as its reference, and the
 * text is saved under that GUID in an NsmStorage object. The weekly maintenance grid becomes seven
 * 24-character bit strings, and an attached plugin saves itself just before the final commit.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using System.Runtime.InteropServices;
using nsmcrmi;
using GarreNo;

namespace monitoringRules
{
	public partial class MonitoringRulesControl: System.Windows.Forms.UserControl
	{
			/// <summary>
			/// The dialog is only read. SaveUpdates is reached only when every earlier step
			/// succeeds.
			/// </summary>
			private void SetCheckProperties(CheckProperties _dlgCheckProperties, nsmcrmi.Rules _CrmiRules)
			{
				// This entry marker pairs with the exit marker at the end, which is skipped when
				// an exception is rethrown.
				GFILog.LogEntry(GFILogType.gfiltDetailed, ">>");

				// Any exception stops the remaining writes, the plugin save and SaveUpdates. Its
				// message is logged at fatal level, and then the exception is passed on to the
				// caller.
				try
				{
					// page1
					GFILog.LogEntry(GFILogType.gfiltDetailed, "Page 1 - General");

					// An empty group name is used for the rule's own name and description, which
					// sit outside any settings group.
					_CrmiRules.SetRuleProperty("", "Name", _dlgCheckProperties.edCheckName.Text);
					_CrmiRules.SetRuleProperty("", "Description", _dlgCheckProperties.edCheckDescription.Text);

					_CrmiRules.SetRuleProperty("TargetComputerGroup", "TargetComputer", _dlgCheckProperties.edHost.Text);
					// Text boxes are copied exactly as typed, so the frequency number and the
					// failure threshold reach the rule as raw strings.
					_CrmiRules.SetRuleProperty("Frequency", "FrequencyNumber", _dlgCheckProperties.edMinutes.Text);
					_CrmiRules.SetRuleProperty("Frequency", "FrequencyUnit", _dlgCheckProperties.ScanFrequencyUnit);
            		_CrmiRules.SetRuleProperty("Threshold", "FailureThreshold", _dlgCheckProperties.edErrors.Text);

					// An inherited flag is "1" when its box is ticked and "0" otherwise; the
					// group's own values above are written in both cases.
					_CrmiRules.SetGroupProperty("TargetComputerGroup", "inherited", _dlgCheckProperties.chkInheritTargetComputer.Checked ? "1" : "0");
					_CrmiRules.SetGroupProperty("Frequency", "inherited",			_dlgCheckProperties.chkInheritScanFrequency.Checked ? "1" : "0");
					_CrmiRules.SetGroupProperty("Threshold", "inherited",			_dlgCheckProperties.chkInheritErrorThreshold.Checked ? "1" : "0");

					// page2
					GFILog.LogEntry(GFILogType.gfiltDetailed, "Page 2 - Logon Credentials");

			        // This is a three-way choice: alternative credentials give "0",
			        // rbNSMSecurityCtx gives "1", and with neither of them checked the value is
			        // "2".
			        _CrmiRules.SetRuleProperty("Logon", "RunUnderServiceAccount", _dlgCheckProperties.rbAlternativeCred.Checked ? "0" : (_dlgCheckProperties.rbNSMSecurityCtx.Checked ? "1" : "2"));
					_CrmiRules.SetRuleProperty("Logon", "AlternativeUser", _dlgCheckProperties.edUserName.Text);
					_CrmiRules.SetRuleProperty("Logon", "CertificateUser", _dlgCheckProperties.edSSHUserName.Text);
					_CrmiRules.SetRuleProperty("Logon", "CertificateFile", _dlgCheckProperties.edCertificateFile.Text);
					_CrmiRules.SetGroupProperty("Logon", "inherited",			_dlgCheckProperties.chkInheritCredentials.Checked ? "1" : "0");

					// The same key and IV arrays are passed to both Load and Save, so the store is
					// read and written back with one pair.
					byte [] aKey = nsmcrmi.NsmStorage.Key;
					byte [] aIV =  nsmcrmi.NsmStorage.IV;
					
					// Load, SetValue and Save run in that order on this one storage object.
					nsmcrmi.NsmStorage _storage = new nsmcrmi.NsmStorage();
					_storage.Load(aKey, aIV);

					// A new GUID is made on every call, so saving the same check twice files the
					// password under two different references, and the rule keeps only the latest
					// one.
					string key = System.Guid.NewGuid().ToString();

					// to avoid storing passowrd encrypted in db 
					// store it as encrupted value in a file with some guid
					_CrmiRules.SetRuleProperty("Logon", "AlternativePassword", key);
					_storage.SetValue(key, _dlgCheckProperties.edPassword.Text);
					_storage.Save(aKey, aIV);

					// page3
					GFILog.LogEntry(GFILogType.gfiltDetailed, "Page 3 - Actions - Notifications");

					// Each flag is compared with CheckState.Checked, so Unchecked and
					// Indeterminate both store "0".
					_CrmiRules.SetRuleProperty("ActionsNotifications", "NotifyOnFailure",						_dlgCheckProperties.NotificationData.NotifyWhenCheckFails == CheckState.Checked ? "1" : "0");
					_CrmiRules.SetRuleProperty("ActionsNotifications", "SendFailureEmailGroupEnabled",			_dlgCheckProperties.NotificationData.WhenFailSendEmail == CheckState.Checked ? "1" : "0");
					_CrmiRules.SetRuleProperty("ActionsNotifications", "SendFailureEmailGroup",					_dlgCheckProperties.NotificationData.FailEmailGroup);
					_CrmiRules.SetRuleProperty("ActionsNotifications", "SendFailureMessageGroupEnabled",		_dlgCheckProperties.NotificationData.WhenFailSendNetMsg == CheckState.Checked ? "1" : "0");
					_CrmiRules.SetRuleProperty("ActionsNotifications", "SendFailureMessageGroup",				_dlgCheckProperties.NotificationData.FailNetMsgGroup);

					_CrmiRules.SetRuleProperty("ActionsNotifications", "SendFailureSMSGroupEnabled",			_dlgCheckProperties.NotificationData.WhenFailSendSMS == CheckState.Checked ? "1" : "0");
					_CrmiRules.SetRuleProperty("ActionsNotifications", "SendFailureSMSGroup",					_dlgCheckProperties.NotificationData.FailSMSGroup);
					// Any FrequencyMode other than Checked, including Indeterminate, stores the
					// literal "once"; only Checked stores NotifyFrequency through ToString.
					if (_dlgCheckProperties.NotificationData.FrequencyMode != CheckState.Checked)
					{
						_CrmiRules.SetRuleProperty("ActionsNotifications", "SendFailureFrequency",					 "once");
					}
					else
					{
						_CrmiRules.SetRuleProperty("ActionsNotifications", "SendFailureFrequency",					 _dlgCheckProperties.NotificationData.NotifyFrequency.ToString());
					}
					
					_CrmiRules.SetRuleProperty("ActionsNotifications", "NotifyOnRecovery",						 _dlgCheckProperties.NotificationData.NotifyWhenCheckSucc == CheckState.Checked ? "1" : "0");
					_CrmiRules.SetRuleProperty("ActionsNotifications", "SendRecoveryEmailGroupEnabled",			 _dlgCheckProperties.NotificationData.WhenSuccSendEmail == CheckState.Checked ? "1" : "0");
					_CrmiRules.SetRuleProperty("ActionsNotifications", "SendRecoveryEmailGroup",				 _dlgCheckProperties.NotificationData.SuccEmailGroup);
					_CrmiRules.SetRuleProperty("ActionsNotifications", "SendRecoveryMessageGroupEnabled",		 _dlgCheckProperties.NotificationData.WhenSuccSendNetMsg == CheckState.Checked ? "1" : "0");
					_CrmiRules.SetRuleProperty("ActionsNotifications", "SendRecoveryMessageGroup",				 _dlgCheckProperties.NotificationData.SuccNetMsgGroup);
					_CrmiRules.SetRuleProperty("ActionsNotifications", "SendRecoverySMSGroupEnabled",			 _dlgCheckProperties.NotificationData.WhenSuccSendSMS == CheckState.Checked ? "1" : "0");
					_CrmiRules.SetRuleProperty("ActionsNotifications", "SendRecoverySMSGroup",					 _dlgCheckProperties.NotificationData.SuccSMSGroup);

					_CrmiRules.SetGroupProperty("ActionsNotifications", "inherited",							 _dlgCheckProperties.chkInheritActionNotifications.Checked ? "1" : "0");

					_CrmiRules.SetRuleProperty("ActionsNotifications", "AdvancedFailEnabled",					 _dlgCheckProperties.NotificationData.AdvFailEnabled == CheckState.Checked ? "1" : "0");
					_CrmiRules.SetRuleProperty("ActionsNotifications", "AdvancedFailPath",						 _dlgCheckProperties.NotificationData.AdvFailPath);
					_CrmiRules.SetRuleProperty("ActionsNotifications", "AdvancedFailParams",					 _dlgCheckProperties.NotificationData.AdvFailParams);
					_CrmiRules.SetRuleProperty("ActionsNotifications", "AdvancedRecoverEnabled",				 _dlgCheckProperties.NotificationData.AdvSuccEnabled == CheckState.Checked ? "1" : "0");
					_CrmiRules.SetRuleProperty("ActionsNotifications", "AdvancedRecoverPath",					 _dlgCheckProperties.NotificationData.AdvSuccPath);
					_CrmiRules.SetRuleProperty("ActionsNotifications", "AdvancedRecoverParams",					 _dlgCheckProperties.NotificationData.AdvSuccParams);

					GFILog.LogEntry(GFILogType.gfiltDetailed, "Page 3 - Actions - Run File");

					_CrmiRules.SetRuleProperty("ActionsRun", "RunOnFailure",									_dlgCheckProperties.ActionsSettings.RunOnFailure == CheckState.Checked ? "1" : "0");
					_CrmiRules.SetRuleProperty("ActionsRun", "RunFailureFile",									_dlgCheckProperties.ActionsSettings.RunFailureFile);
					_CrmiRules.SetRuleProperty("ActionsRun", "RunFailureParameters",							_dlgCheckProperties.ActionsSettings.RunFailureParameters);
					// RunFailureFrequency is copied as given, with no "once" substitution like the
					// one applied to the notification frequency.
					_CrmiRules.SetRuleProperty("ActionsRun", "RunFailureFrequency",								_dlgCheckProperties.ActionsSettings.RunFailureFrequency);
					_CrmiRules.SetRuleProperty("ActionsRun", "RunOnRecovery",									_dlgCheckProperties.ActionsSettings.RunOnRecovery == CheckState.Checked ? "1" : "0");
					_CrmiRules.SetRuleProperty("ActionsRun", "RunRecoveryFile",									_dlgCheckProperties.ActionsSettings.RunRecoveryFile);
					_CrmiRules.SetRuleProperty("ActionsRun", "RunRecoveryParameters",							_dlgCheckProperties.ActionsSettings.RunRecoveryParameters);

					_CrmiRules.SetGroupProperty("ActionsRun", "inherited", _dlgCheckProperties.chkInheritRunExternal.Checked ? "1" : "0");

					GFILog.LogEntry(GFILogType.gfiltDetailed, "Page 3 - Actions - Reboot Options");

					// Reboot and restart settings follow the same pattern: each enabled flag comes
					// from a check state, and the machine names and the services list are copied
					// unchanged.
					_CrmiRules.SetRuleProperty("ActionsReboot", "RebootCheckedMachine",							_dlgCheckProperties.RebootSettings.RebootCheckedMachine == CheckState.Checked ? "1" : "0");
					_CrmiRules.SetRuleProperty("ActionsReboot", "RebootMachineEnabled",							_dlgCheckProperties.RebootSettings.RebootMachineEnabled == CheckState.Checked ? "1" : "0");
					_CrmiRules.SetRuleProperty("ActionsReboot", "RebootMachine",								_dlgCheckProperties.RebootSettings.RebootMachine);
					_CrmiRules.SetRuleProperty("ActionsReboot", "RestartServicesEnabled",						_dlgCheckProperties.RebootSettings.RestartServicesEnabled == CheckState.Checked ? "1" : "0");
					_CrmiRules.SetRuleProperty("ActionsReboot", "ServicesOnMachine",							_dlgCheckProperties.RebootSettings.ServicesOnMachine);
					_CrmiRules.SetRuleProperty("ActionsReboot", "ServicesList",									_dlgCheckProperties.RebootSettings.ServicesList);

					_CrmiRules.SetGroupProperty("ActionsReboot", "inherited", _dlgCheckProperties.chkInheriteReboot.Checked ? "1" : "0");

					// page 4
					GFILog.LogEntry(GFILogType.gfiltDetailed, "Page 4 - Dependencies");
					
					// Here the inherited flag is written before the group's values. AllRulesFail
					// stores "0" when rbAllSucceed is checked and "1" otherwise, so the stored
					// flag is the inverse of that radio button.
					_CrmiRules.SetGroupProperty("Dependencies", "inherited", _dlgCheckProperties.chkInheritDependencies.Checked ? "1" : "0");
					_CrmiRules.SetRuleProperty("Dependencies", "RulesIdList", _dlgCheckProperties.DependenciesList);
					_CrmiRules.SetRuleProperty("Dependencies", "AllRulesFail", _dlgCheckProperties.rbAllSucceed.Checked ? "0" : "1");

					// page 5
					GFILog.LogEntry(GFILogType.gfiltDetailed, "Page 5 - Maintenance");

					// Days are numbered 1 to 7 in the property names, but the calendar column is
					// the day minus one, so Day1 reads column 0 and Day7 reads column 6.
					for (short iDay = 1; iDay <= 7; iDay++)
					{
						// Position n of the day string stands for hour n; for example, selections
						// at hours 0 and 23 only give "100000000000000000000001".
						string bits = "";

						for (short iHour = 0; iHour < 24; iHour++)
						{
							// Only a selection value of exactly 1 becomes "1"; any other value
							// becomes "0".
							bits += _dlgCheckProperties._Calendar.otCalendar.GetSelection(iHour, (short)(iDay-1)) == 1 ? "1" : "0";
						}
						_CrmiRules.SetRuleProperty("Maintenance", "Day" + iDay.ToString(), bits);
					}

					// The operations list goes into the same Maintenance group, after all seven
					// day strings.
					_CrmiRules.SetRuleProperty("Maintenance", "MaintenanceOperations", _dlgCheckProperties.MaintenanceList);
					_CrmiRules.SetGroupProperty("Maintenance", "inherited", _dlgCheckProperties.chkInheriteMaintenance.Checked ? "1" : "0");

					// page 6
					GFILog.LogEntry(GFILogType.gfiltDetailed, "Page 6 - Check Properties");
					// When the dialog holds a plugin, it saves its own settings before the rule
					// changes are committed; without one, this step is skipped.
					if(_dlgCheckProperties.Plugin != null)
					{
						_dlgCheckProperties.Plugin.Save();
					}
					// SaveUpdates runs last, after every property and group flag above has been
					// set.
					_CrmiRules.SaveUpdates();
				}
				catch(Exception exc)
				{
					// Only the message is logged, and the bare throw keeps the original stack
					// trace for the caller.
					GFILog.LogEntry(GFILogType.gfiltFatal, exc.Message);
					throw;
				}
				// This exit marker is logged only when the whole method succeeds.
				GFILog.LogEntry(GFILogType.gfiltDetailed, "<<");
			}
		}
	}
