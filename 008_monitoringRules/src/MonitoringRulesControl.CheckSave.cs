/*
 * Fills one properties dialog for several selected checks and writes a confirmed dialog back to
 * storage. The multiple-edit setup loads the first check through InitializeEditCheckDialog. It
 * then walks the remaining checks and keeps a field's value only while all of them agree:
 * differing text becomes empty, differing flags become Indeterminate and differing radio choices
 * are cleared. SaveCheckProperties first updates the host list of the checks. It then writes
 * either to the single selected check and refreshes its list row, or to all checks through
 * SetMultipleChecksProperties followed by SaveUpdates and a list reload. Load errors are logged
 * and rethrown; save errors are logged and shown in a message box.
 */
using System;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using nsmcrmi;
using GarreNo;
namespace monitoringRules
{
	public partial class MonitoringRulesControl : System.Windows.Forms.UserControl
	{
		private void InitializeMultipleEditChecksDialog(long[] checksIds, CheckProperties _dlgCheckProperties)
		{
			GFILog.LogEntry(GFILogType.Enter, ">>");
			try
			{
				// The key and IV are read once here and reused to load a new decrypting store for
				// each later check.
				byte[] key = nsmcrmi.NsmStorage.Key;
				byte[] keyVector = nsmcrmi.NsmStorage.IV;
				
				// Get data for the first check only and initialize the dialog
				// Get properties for other checks and compare their values with those from the first check and update the dialog
				// according to this comparation
				for (int i=0; i<checksIds.Length; i++)
				{
					long checkId = checksIds[i];
					// The first check fills every field exactly as a single edit would; later
					// checks can only keep, blank or mark those values as Indeterminate.
					if (i == 0) // This is the first check ... use InitializeEditCheckDialog method to initialize the dialog
					{
						InitializeEditCheckDialog(checkId, _dlgCheckProperties);
						// This overwrites the one-id list that InitializeEditCheckDialog set, so
						// the save step gets every selected id.
						_dlgCheckProperties.ChecksIds = checksIds;			// store the checks ids into _dlgCheckProperties
						this.Cursor = Cursors.WaitCursor;
					}
					else
					{
						// A check whose id is not found is skipped and has no effect on the merged
						// values.
						if (_CrmiRules.MoveToRuleById(checkId))
						{
							// Page 1 - General
							GFILog.LogEntry(GFILogType.Enter, "Page 1 - General");
							// Once a second check is merged, name and description become
							// read-only. Names accumulate comma-separated, for example "Disk,
							// Ping", and the description is blanked.
							_dlgCheckProperties.edCheckName.ReadOnly = true;
							_dlgCheckProperties.edCheckDescription.ReadOnly = true;
							_dlgCheckProperties.edHost.ReadOnly = false;

							_dlgCheckProperties.edCheckName.Text += ", " + _CrmiRules.GetRuleProperty("Name");
							_dlgCheckProperties.edCheckDescription.Text = "";
							// Host names compare case-insensitively, so "SERVER1" and "server1"
							// count as the same host; a mismatch empties the box.
							if (String.Compare(_dlgCheckProperties.edHost.Text, _CrmiRules.GetRuleProperty("TargetComputer"), true) != 0)
							{
								_dlgCheckProperties.edHost.Text = "";
							}
							// Unit, interval and threshold compare exactly as strings. After a
							// mismatch the box holds "", which a later check matches only if its
							// own stored value is empty.
							if (_dlgCheckProperties.ScanFrequencyUnit != _CrmiRules.GetRuleProperty("FrequencyUnit"))
							{
								_dlgCheckProperties.ScanFrequencyUnit = "";
							}
							if (_dlgCheckProperties.edMinutes.Text != _CrmiRules.GetRuleProperty("FrequencyNumber"))
							{
								_dlgCheckProperties.edMinutes.Text = "";
							}
							if (_dlgCheckProperties.edErrors.Text != _CrmiRules.GetRuleProperty("FailureThreshold"))
							{
								_dlgCheckProperties.edErrors.Text = "";
							}
							// Each inherit box is compared with the stored flag. Indeterminate
							// never equals Checked or Unchecked, so once a box turns Indeterminate
							// it stays that way for all later checks.
							if (_dlgCheckProperties.chkInheritTargetComputer.CheckState != 
								(_CrmiRules.GetGroupProperty("TargetComputerGroup", "inherited") == "1" ? CheckState.Checked :CheckState.Unchecked))
							{
								_dlgCheckProperties.chkInheritTargetComputer.CheckState = CheckState.Indeterminate;
							}
							if (_dlgCheckProperties.chkInheritScanFrequency.CheckState != 
								(_CrmiRules.GetGroupProperty("Frequency", "inherited") == "1" ? CheckState.Checked :CheckState.Unchecked))
							{
								_dlgCheckProperties.chkInheritScanFrequency.CheckState = CheckState.Indeterminate;
							}
							if (_dlgCheckProperties.chkInheritErrorThreshold.CheckState != 
								(_CrmiRules.GetGroupProperty("Threshold", "inherited") == "1" ? CheckState.Checked :CheckState.Unchecked))
							{
								_dlgCheckProperties.chkInheritErrorThreshold.CheckState = CheckState.Indeterminate;
							}
							
							// Page 2 - Logon Credentials
							GFILog.LogEntry(GFILogType.Enter, "Page 2 - Logon Credentials");
							// Each check's stored password is decrypted so it can be compared with
							// the text in the password box.
							NsmStorage sendStr = new NsmStorage();
							sendStr.Load(key, keyVector);
							string secureCredentialsKey = _CrmiRules.GetRuleProperty("AlternativePassword");
							string password = sendStr.GetValue(secureCredentialsKey);
							// A radio button stays on only while every check so far has the same
							// RunUnderServiceAccount code; with mixed codes, all three end up
							// unchecked.
							if (_dlgCheckProperties.rbAlternativeCred.Checked && _CrmiRules.GetRuleProperty("RunUnderServiceAccount") != "0")
							{
								_dlgCheckProperties.rbAlternativeCred.Checked = false;
							}
							if (_dlgCheckProperties.rbNSMSecurityCtx.Checked && _CrmiRules.GetRuleProperty("RunUnderServiceAccount") != "1")
							{
								_dlgCheckProperties.rbNSMSecurityCtx.Checked = false;
							}
							if (_dlgCheckProperties.rbCertificateAuth.Checked && _CrmiRules.GetRuleProperty("RunUnderServiceAccount") != "2")
							{
								_dlgCheckProperties.rbCertificateAuth.Checked = false;
							}

							// User names compare case-insensitively. If they differ, the password
							// is cleared as well; otherwise only a differing password is cleared.
							if (String.Compare(_dlgCheckProperties.edUserName.Text, _CrmiRules.GetRuleProperty("AlternativeUser"), true) != 0)
							{
								_dlgCheckProperties.edUserName.Text = "";
								_dlgCheckProperties.edPassword.Text = "";
							}
							else if (_dlgCheckProperties.edPassword.Text != password)
							{
								_dlgCheckProperties.edPassword.Text = "";
							}

							// The certificate user and file follow the same pattern as the user
							// name and password, both compared case-insensitively.
							if (String.Compare(_dlgCheckProperties.edSSHUserName.Text, _CrmiRules.GetRuleProperty("CertificateUser"), true) != 0)
							{
								_dlgCheckProperties.edSSHUserName.Text = "";
								_dlgCheckProperties.edCertificateFile.Text = "";
							}
							else if (String.Compare(_dlgCheckProperties.edCertificateFile.Text, _CrmiRules.GetRuleProperty("CertificateFile"), true) != 0)
							{
								_dlgCheckProperties.edCertificateFile.Text = "";
							}

							if (_dlgCheckProperties.chkInheritCredentials.CheckState != (_CrmiRules.GetGroupProperty("Logon", "inherited") == "1" ? CheckState.Checked :CheckState.Unchecked))
							{
								_dlgCheckProperties.chkInheritCredentials.CheckState = CheckState.Indeterminate;
							}						
							
							// Page 3 - Actions - Notifications
							GFILog.LogEntry(GFILogType.Enter, "Page 3 - Actions - Notifications");
							// Notification flags use the Indeterminate pattern. Group lists are
							// compared through the NotificationData Compare methods, and a
							// mismatch empties the group text.
							if (_dlgCheckProperties.NotificationData.WhenFailSendEmail != (_CrmiRules.GetRuleProperty("SendFailureEmailGroupEnabled") == "1" ? CheckState.Checked :CheckState.Unchecked))
							{
								_dlgCheckProperties.NotificationData.WhenFailSendEmail = CheckState.Indeterminate;
							}
							if (!_dlgCheckProperties.NotificationData.CompareFailedEmail(_CrmiRules.GetRuleProperty("SendFailureEmailGroup")))
							{
								_dlgCheckProperties.NotificationData.FailEmailGroup = "";
							}
							if (_dlgCheckProperties.NotificationData.WhenFailSendNetMsg != (_CrmiRules.GetRuleProperty("SendFailureMessageGroupEnabled") == "1" ? CheckState.Checked :CheckState.Unchecked))
							{
								_dlgCheckProperties.NotificationData.WhenFailSendNetMsg = CheckState.Indeterminate;
							}
							if (!_dlgCheckProperties.NotificationData.CompareFailedMsg(_CrmiRules.GetRuleProperty("SendFailureMessageGroup")))
							{
								_dlgCheckProperties.NotificationData.FailNetMsgGroup = "";
							}
							if (_dlgCheckProperties.NotificationData.WhenFailSendSMS != (_CrmiRules.GetRuleProperty("SendFailureSMSGroupEnabled") == "1" ? CheckState.Checked :CheckState.Unchecked))
							{
								_dlgCheckProperties.NotificationData.WhenFailSendSMS = CheckState.Indeterminate;
							}
							if (!_dlgCheckProperties.NotificationData.CompareFailedSMS(_CrmiRules.GetRuleProperty("SendFailureSMSGroup")))
							{
								_dlgCheckProperties.NotificationData.FailSMSGroup = "";
							}
							// Repeat mode is Unchecked for a stored empty or "once" frequency and
							// Checked otherwise. Intervals are compared only when the modes agree;
							// for example, "10" against "15" keeps mode Checked and empties
							// NotifyFrequency.
							if (_dlgCheckProperties.NotificationData.FrequencyMode != ((_CrmiRules.GetRuleProperty("SendFailureFrequency").Length == 0) || (_CrmiRules.GetRuleProperty("SendFailureFrequency") == "once") ? CheckState.Unchecked : CheckState.Checked))
							{
								_dlgCheckProperties.NotificationData.FrequencyMode = CheckState.Indeterminate;
							}
							else if (_dlgCheckProperties.NotificationData.NotifyFrequency.ToString() != _CrmiRules.GetRuleProperty("SendFailureFrequency"))
							{
								_dlgCheckProperties.NotificationData.NotifyFrequency = "";
							}
							if (_dlgCheckProperties.NotificationData.NotifyWhenCheckFails != (_CrmiRules.GetRuleProperty("NotifyOnFailure") == "1" ? CheckState.Checked :CheckState.Unchecked))
							{
								_dlgCheckProperties.NotificationData.NotifyWhenCheckFails = CheckState.Indeterminate;
							}
							if (_dlgCheckProperties.NotificationData.WhenSuccSendEmail != (_CrmiRules.GetRuleProperty("SendRecoveryEmailGroupEnabled") == "1" ? CheckState.Checked :CheckState.Unchecked))
							{
								_dlgCheckProperties.NotificationData.WhenSuccSendEmail = CheckState.Indeterminate;
							}
							if (!_dlgCheckProperties.NotificationData.CompareSuccedEmail(_CrmiRules.GetRuleProperty("SendRecoveryEmailGroup")))
							{
								_dlgCheckProperties.NotificationData.SuccEmailGroup = "";
							}
							if (_dlgCheckProperties.NotificationData.WhenSuccSendNetMsg != (_CrmiRules.GetRuleProperty("SendRecoveryMessageGroupEnabled") == "1" ? CheckState.Checked :CheckState.Unchecked))
							{
								_dlgCheckProperties.NotificationData.WhenSuccSendNetMsg = CheckState.Indeterminate;
							}
							if (!_dlgCheckProperties.NotificationData.CompareSuccedMsg(_CrmiRules.GetRuleProperty("SendRecoveryMessageGroup")))
							{
								_dlgCheckProperties.NotificationData.SuccNetMsgGroup = "";
							}
							if (_dlgCheckProperties.NotificationData.WhenSuccSendSMS != (_CrmiRules.GetRuleProperty("SendRecoverySMSGroupEnabled") == "1" ? CheckState.Checked :CheckState.Unchecked))
							{
								_dlgCheckProperties.NotificationData.WhenSuccSendSMS = CheckState.Indeterminate;
							}
							if (!_dlgCheckProperties.NotificationData.CompareSuccedSMS(_CrmiRules.GetRuleProperty("SendRecoverySMSGroup")))
							{
								_dlgCheckProperties.NotificationData.SuccSMSGroup = "";
							}
							if (_dlgCheckProperties.NotificationData.NotifyWhenCheckSucc != (_CrmiRules.GetRuleProperty("NotifyOnRecovery") == "1" ? CheckState.Checked :CheckState.Unchecked))
							{
								_dlgCheckProperties.NotificationData.NotifyWhenCheckSucc = CheckState.Indeterminate;
							}
							if (_dlgCheckProperties.NotificationData.AdvFailEnabled != (_CrmiRules.GetRuleProperty("AdvancedFailEnabled") == "1" ? CheckState.Checked :CheckState.Unchecked))
							{
								_dlgCheckProperties.NotificationData.AdvFailEnabled = CheckState.Indeterminate;
							}
							// Advanced paths and parameters compare case-insensitively; a
							// differing path clears both, while a differing parameter string
							// clears only the parameters.
							if (String.Compare(_dlgCheckProperties.NotificationData.AdvFailPath, _CrmiRules.GetRuleProperty("AdvancedFailPath"), true) != 0)
							{
								_dlgCheckProperties.NotificationData.AdvFailPath = "";
								_dlgCheckProperties.NotificationData.AdvFailParams = "";
							}
							else if (String.Compare(_dlgCheckProperties.NotificationData.AdvFailParams, _CrmiRules.GetRuleProperty("AdvancedFailParams"), true) != 0)
							{
								_dlgCheckProperties.NotificationData.AdvFailParams = "";
							}
							if (_dlgCheckProperties.NotificationData.AdvSuccEnabled != (_CrmiRules.GetRuleProperty("AdvancedRecoverEnabled") == "1" ? CheckState.Checked :CheckState.Unchecked))
							{
								_dlgCheckProperties.NotificationData.AdvSuccEnabled = CheckState.Indeterminate;
							}
							if (String.Compare(_dlgCheckProperties.NotificationData.AdvSuccPath, _CrmiRules.GetRuleProperty("AdvancedRecoverPath"), true) != 0)
							{
								_dlgCheckProperties.NotificationData.AdvSuccPath = "";
								_dlgCheckProperties.NotificationData.AdvSuccParams = "";
							}
							else if (String.Compare(_dlgCheckProperties.NotificationData.AdvSuccParams, _CrmiRules.GetRuleProperty("AdvancedRecoverParams"), true) != 0)
							{
								_dlgCheckProperties.NotificationData.AdvSuccParams = "";
							}
							if (_dlgCheckProperties.chkInheritActionNotifications.CheckState != (_CrmiRules.GetGroupProperty("ActionsNotifications", "inherited") == "1" ? CheckState.Checked :CheckState.Unchecked))
							{
								_dlgCheckProperties.chkInheritActionNotifications.CheckState = CheckState.Indeterminate;
							}					
							
							// Page 3 - Actions - Run File
							GFILog.LogEntry(GFILogType.Enter, "Page 3 - Actions - Run File");
							// CheckIfRunSameActions receives the file and parameters of both sides
							// together; when it returns false, only the dialog's failure file name
							// is blanked.
							if (!CheckIfRunSameActions(
								_dlgCheckProperties.ActionsSettings.RunFailureFile,
								_dlgCheckProperties.ActionsSettings.RunFailureParameters,
								_CrmiRules.GetRuleProperty("RunFailureFile"),
								_CrmiRules.GetRuleProperty("RunFailureParameters")
								))
							{
								_dlgCheckProperties.ActionsSettings.RunFailureFile = "";
							}
							// Differing run frequencies become "-1" when neither side is "once",
							// for example "5" against "10", and "" when one side is "once". A
							// value already blanked to "" turns into "-1" when a later check holds
							// a number.
							if (_dlgCheckProperties.ActionsSettings.RunFailureFrequency != _CrmiRules.GetRuleProperty("RunFailureFrequency"))
							{
								if (_dlgCheckProperties.ActionsSettings.RunFailureFrequency != "once" && _CrmiRules.GetRuleProperty("RunFailureFrequency") != "once")
								{
									// numbers in database don't match up
									_dlgCheckProperties.ActionsSettings.RunFailureFrequency = "-1";
								}
								else
								{
									_dlgCheckProperties.ActionsSettings.RunFailureFrequency = "";
								}
							}
							if (_dlgCheckProperties.ActionsSettings.RunOnFailure != (_CrmiRules.GetRuleProperty("RunOnFailure") == "1" ? CheckState.Checked :CheckState.Unchecked))
							{
								_dlgCheckProperties.ActionsSettings.RunOnFailure = CheckState.Indeterminate;
							}
							// The recovery file is compared the same way as the failure file,
							// again blanking only the file name on a mismatch.
							if (!CheckIfRunSameActions(
								_dlgCheckProperties.ActionsSettings.RunRecoveryFile,
								_dlgCheckProperties.ActionsSettings.RunRecoveryParameters,
								_CrmiRules.GetRuleProperty("RunRecoveryFile"),
								_CrmiRules.GetRuleProperty("RunRecoveryParameters")
								))
							{
								_dlgCheckProperties.ActionsSettings.RunRecoveryFile = "";
							}
							if (_dlgCheckProperties.ActionsSettings.RunOnRecovery != (_CrmiRules.GetRuleProperty("RunOnRecovery") == "1" ? CheckState.Checked :CheckState.Unchecked))
							{
								_dlgCheckProperties.ActionsSettings.RunOnRecovery = CheckState.Indeterminate;
							}
							if (_dlgCheckProperties.chkInheritRunExternal.CheckState != (_CrmiRules.GetGroupProperty("ActionsRun", "inherited") == "1" ? CheckState.Checked :CheckState.Unchecked))
							{
								_dlgCheckProperties.chkInheritRunExternal.CheckState = CheckState.Indeterminate;
							}					
							
							// Page 3 - Actions - Reboot Options
							GFILog.LogEntry(GFILogType.Enter, "Page 3 - Actions - Reboot Options");
							if (_dlgCheckProperties.RebootSettings.RebootCheckedMachine != (_CrmiRules.GetRuleProperty("RebootCheckedMachine") == "1" ? CheckState.Checked :CheckState.Unchecked))
							{
								_dlgCheckProperties.RebootSettings.RebootCheckedMachine = CheckState.Indeterminate;
							}
							if (_dlgCheckProperties.RebootSettings.RebootMachineEnabled != (_CrmiRules.GetRuleProperty("RebootMachineEnabled") == "1" ? CheckState.Checked :CheckState.Unchecked))
							{
								_dlgCheckProperties.RebootSettings.RebootMachineEnabled = CheckState.Indeterminate;
							}
							// The reboot machine compares case-insensitively, while the services
							// machine and the services list compare exactly.
							if (String.Compare(_dlgCheckProperties.RebootSettings.RebootMachine, _CrmiRules.GetRuleProperty("RebootMachine"), true) != 0)
							{
								_dlgCheckProperties.RebootSettings.RebootMachine = "";
							}
							if (_dlgCheckProperties.RebootSettings.RestartServicesEnabled != (_CrmiRules.GetRuleProperty("RestartServicesEnabled") == "1" ? CheckState.Checked :CheckState.Unchecked))
							{
								_dlgCheckProperties.RebootSettings.RestartServicesEnabled = CheckState.Indeterminate;
							}
							if (_dlgCheckProperties.RebootSettings.ServicesOnMachine != _CrmiRules.GetRuleProperty("ServicesOnMachine"))
							{
								_dlgCheckProperties.RebootSettings.ServicesOnMachine = "";
							}
							if (_dlgCheckProperties.RebootSettings.ServicesList != _CrmiRules.GetRuleProperty("ServicesList"))
							{
								_dlgCheckProperties.RebootSettings.ServicesList = "";
							}
							if (_dlgCheckProperties.chkInheriteReboot.CheckState != (_CrmiRules.GetGroupProperty("ActionsReboot", "inherited") == "1" ? CheckState.Checked :CheckState.Unchecked))
							{
								_dlgCheckProperties.chkInheriteReboot.CheckState = CheckState.Indeterminate;
							}						
							
							// Page 4 - Dependencies
							GFILog.LogEntry(GFILogType.Enter, "Page 4 - Dependencies");
							// Dependency lists are split on ';' and compared by count and
							// membership, so order does not matter: "1;2" matches "2;1", but "1;2"
							// against "2;3" differs. An empty list splits into one empty item.
							ArrayList dependencies = new ArrayList(_dlgCheckProperties.DependenciesList.Split(";".ToCharArray()));
							ArrayList ruleIds = new ArrayList((_CrmiRules.GetRuleProperty("RulesIdList")).Split(";".ToCharArray()));
							bool different = false;
							if (dependencies.Count != ruleIds.Count)
							{
								different = true;
							}
							else
							{
								for (int j=0; j<dependencies.Count; j++)
								{
									if (ruleIds.IndexOf(dependencies[j]) == -1)
									{
										different = true;
										break;
									}
								}
							}
							
							// CheckId is set to -1 whenever a further check is merged; the real
							// ids stay in ChecksIds.
							_dlgCheckProperties.CheckId = -1;
							if (different)
							{
								_dlgCheckProperties.DependenciesList = "";
							}
							// rbAllSucceed stays selected only while every stored AllRulesFail is
							// "0", and rbOnlyOne only while none is "0", so checks with mixed
							// values leave neither button selected.
							if (_dlgCheckProperties.rbAllSucceed.Checked && _CrmiRules.GetRuleProperty("AllRulesFail") != "0")
							{
								_dlgCheckProperties.rbAllSucceed.Checked = false;
							}
							if (_dlgCheckProperties.rbOnlyOne.Checked && _CrmiRules.GetRuleProperty("AllRulesFail") == "0")
							{
								_dlgCheckProperties.rbOnlyOne.Checked = false;
							}
							if (_dlgCheckProperties.chkInheritDependencies.CheckState != (_CrmiRules.GetGroupProperty("Dependencies", "inherited") == "1" ? CheckState.Checked :CheckState.Unchecked))
							{
								_dlgCheckProperties.chkInheritDependencies.CheckState = CheckState.Indeterminate;
							}
							
							// Page 5 - Maintenance
							GFILog.LogEntry(GFILogType.Enter, "Page 5 - Maintenance");
							bool diffmaint = false;
							// The calendar is compared hour by hour only for days whose stored
							// string has at least 24 characters. The first differing hour stops
							// both loops.
							for(short d=1; d<=7; d++)
							{
								string dayString = _CrmiRules.GetRuleProperty("Day" + d.ToString());
								if(dayString.Length >= 24)
								{
									for(short h=0; h<24; h++)
									{
										// 1 means blacked-out, 0 means not blacked-out
										short maintTime = dayString[h] == '1' ? (short)1:(short)0;
										if(maintTime != _dlgCheckProperties._Calendar.otCalendar.GetSelection(h, (short)(d-1)))
										{
											// Maintenance calendar is different, so blank out the calendar
											diffmaint = true;
											break;
										}
									}
									if(diffmaint)
									{
										break;
									}
								}
							}
							// Any difference clears the whole week, all 168 hour cells, not only
							// the cells that differ.
							if(diffmaint)
							{
								for(short d=1; d<=7; d++)
								{
									for(short h=0; h<24; h++)
									{
										_dlgCheckProperties._Calendar.otCalendar.SetSelection(h, (short)(d-1), 0);
									}
								}
							}
							// Maintenance windows are parsed and matched as an unordered set by
							// exact time and duration text. A count mismatch, or any dialog window
							// missing from this check, clears both the list text and the parsed
							// list.
							ArrayList maintTimes = _dlgCheckProperties.SplitMaintenanceList(_CrmiRules.GetRuleProperty("MaintenanceOperations"));
							diffmaint = false;
							if(maintTimes.Count != _dlgCheckProperties.MaintenaceOperations.Count)
							{
								diffmaint = true;
							}
							else
							{
								foreach(object maintTimeLocal in _dlgCheckProperties.MaintenaceOperations)
								{
									bool found = false;
									foreach(object maintTimeDb in maintTimes)
									{
										if((maintTimeLocal as MaintenanceTimes).Duration == (maintTimeDb as MaintenanceTimes).Duration &&
											(maintTimeLocal as MaintenanceTimes).Time == (maintTimeDb as MaintenanceTimes).Time)
										{
											found = true;
											break;
										}
									}
									if(!found)
									{
										diffmaint = true;
										break;
									}
								}
							}
							if(diffmaint)
							{
								_dlgCheckProperties.MaintenanceList = "";
								_dlgCheckProperties.MaintenaceOperations.Clear();
							}
							// The maintenance inherit box uses the same Indeterminate rule as the
							// other pages.
							if (_dlgCheckProperties.chkInheriteMaintenance.CheckState != (_CrmiRules.GetGroupProperty("Maintenance", "inherited") == "1" ? CheckState.Checked :CheckState.Unchecked))
							{
								_dlgCheckProperties.chkInheriteMaintenance.CheckState = CheckState.Indeterminate;
							}
						}
					}
				}
				GFILog.LogEntry(GFILogType.Enter, "Page 6 - Check Properties");
				// The caption is set after the loop for any number of ids, replacing the
				// single-check caption set by InitializeEditCheckDialog.
				_dlgCheckProperties.Text = _Strings.GetString("IDS_MULTIPLE_CHECKS_CAPTION");
			}
			catch(Exception genExc)
			{
				// Load errors are logged and rethrown to the caller, which then decides whether
				// the dialog is shown.
				GFILog.LogEntry(GFILogType.Error, genExc.Message);
				throw;
			}
			GFILog.LogEntry(GFILogType.Enter, "<<");
		}


		/// <summary>
		/// Writes a confirmed dialog to storage and updates the checks list; the host list is
		/// updated first, for every id in ChecksIds.
		/// </summary>
		private void SaveCheckProperties(CheckProperties _dlgCheckProperties)
		{
			GFILog.LogEntry(GFILogType.Enter, ">>");
			try
			{
				// An inherited target passes an empty host with the dialog's folder id; otherwise
				// the trimmed typed host is passed with -1 as the folder.
				if (_dlgCheckProperties.chkInheritTargetComputer.Checked)
				{
					UpdateChecksHostList("", _dlgCheckProperties.FolderId, _dlgCheckProperties.ChecksIds);
				}
				else
				{
					UpdateChecksHostList(_dlgCheckProperties.edHost.Text.Trim(), -1, _dlgCheckProperties.ChecksIds);
				}
				
				// With no current folder, only the host list is updated before the list refresh.
				if (_FolderId.Length != 0)
				{
					// With exactly one selected row, that check is found again by the row's id
					// within the folder, its properties are written, and the row's cached name,
					// type and description are refreshed from storage.
					if (rulesList.SelectedIndices.Count == 1)
					{
						MonitoringRulesControl.ItemData item = _Data[this.rulesList.SelectedIndices[0]];
						_CrmiRules.FilterFolderId = long.Parse(_FolderId);
						if (_CrmiRules.MoveToRuleById(item.Id))
						{
							SetCheckProperties(_dlgCheckProperties, _CrmiRules);

							// Update list
							item.Name = _CrmiRules.GetRuleProperty("Name");
							
							_CrmiCheckTypes.MoveCheckTypeByName(_CrmiRules.GetRuleAttribute("type"));
							item.Type = _CrmiCheckTypes.GetCheckTypeProperty("CheckName");

							item.Description = _CrmiRules.GetRuleProperty("Description");

							// TargetMachine and Credentials are set only for check types that use
							// them: 1 when inherited from the folder, 2 when set on the check.
							// Otherwise the row keeps its old value.
							if (_CrmiCheckTypes.GetCheckTypeProperty("UseTargetMachine") == "1")
							{
								if (_CrmiRules.GetGroupProperty("TargetComputerGroup", "inherited") == "1")
								{
									item.TargetMachine = 1;
								}
								else
								{
									item.TargetMachine = 2;
								}
							}
							if (_CrmiCheckTypes.GetCheckTypeProperty("UseCredentials") == "1")
							{
								if (_CrmiRules.GetGroupProperty("Logon", "inherited") == "1")
								{
									item.Credentials = 1;
								}
								else
								{
									item.Credentials = 2;
								}
							}
						}
					}
					else
					{
						// With several selected rows, the multiple-check writer runs, its changes
						// are saved with one SaveUpdates call, and the list is reloaded.
						SetMultipleChecksProperties(_dlgCheckProperties, _CrmiRules);
						_CrmiRules.SaveUpdates();
						OnRefresh(null);	// reload the checks list
					}
				}
				rulesList.Refresh();
				// The licence-limit status text is recomputed after both the single and the
				// multiple path.
				SetStatusBarLicenseLimit();
			}
			catch(Exception genExc)
			{
				// Save errors are not rethrown: they are logged and shown to the user, and the
				// method still logs its exit.
				GFILog.LogEntry(GFILogType.Error, genExc.Message);
				MessageBox.Show(this, genExc.Message, _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			GFILog.LogEntry(GFILogType.Enter, "<<");
		}
	}

}
