/*
 * Merges the settings of several selected monitoring checks into one CheckProperties dialog, then
 * writes the dialog back to the rules. InitializeMultipleEditChecksDialog loads the first check in
 * full through InitializeEditCheckDialog. It then moves the shared _CrmiRules cursor to each
 * further check and blanks or marks as indeterminate every dialog field that differs from that
 * check. SaveCheckProperties first pushes the host to every id in ChecksIds, which the merge
 * stores, and then takes one of two paths based on how many rows are selected in rulesList. With
 * one row it writes that check and refreshes its ItemData in _Data; with more it writes all
 * checks, saves and refreshes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Cryptography;
using GarreNo;

namespace monitoringRules
{
	public partial class MonitoringRulesControl : System.Windows.Forms.UserControl
	{				
		#region Multiple edit checks
		/// <summary>
		/// Fills the properties dialog for several checks: the first check loads every field, then
		/// each later check clears or marks as mixed any field whose value differs. Comparisons
		/// always run against what the dialog holds now, so once a field is cleared it only matches
		/// checks with an empty value. Any exception stops the merge partway; it is logged and passed
		/// on, so the partly merged dialog is not shown.
		/// </summary>
		private void InitializeMultipleEditChecksDialog(long []checksIds, CheckProperties _dlgCheckProperties)
		{
			// The ">>" entry marker pairs with the "<<" marker at the end; when an exception is
			// rethrown, the exit marker is not written.
			GFILog.LogEntry(GFILogType.gltStackTrace, ">>");

			try
			{
				// fill control with data used in multiple edit mode
				for (int index = 0; index < checksIds.Length; index++)
				{
					// The first id (index 0) seeds every field; each later id is only compared
					// against what the dialog already holds.
					long checkId = checksIds[index];

					if (index == 0)
					{
						// The whole selection, the first id included, is stored in ChecksIds after
						// the single-check load. SaveCheckProperties later passes this array to
						// UpdateChecksHostList.
						InitializeEditCheckDialog(checkId, _dlgCheckProperties);
						_dlgCheckProperties.ChecksIds = checksIds;
			
						// The wait cursor is set once, after the first check has loaded, and this
						// method does not restore it.
						this.Cursor = Cursors.WaitCursor;

						// Skipping the comparisons here is needed because the dialog was just
						// filled from this same check.
						continue;
					}
					// MoveToRuleById positions the _CrmiRules cursor, and every GetRuleProperty
					// and GetGroupProperty call below reads from that rule. An id that is not
					// found is skipped, so it neither clears nor marks any field.
					if (!_CrmiRules.MoveToRuleById(checkId))
					{
						continue;
					}



					//General Pane

					GFILog.LogEntry(GFILogType.gltStackTrace, "Page 1 - General");

					#region Code for General
					// In this mode the name box holds a joined list rather than one editable name.
					// For example, first "Disk C" and then "Disk D" give "Disk C, Disk D". The
					// description is blanked on every pass.
					_dlgCheckProperties.edCheckName.ReadOnly = true;
					_dlgCheckProperties.edCheckDescription.ReadOnly = true;

					// Host
					_dlgCheckProperties.edHost.ReadOnly = false;
					_dlgCheckProperties.edCheckName.Text += ", " + _CrmiRules.GetRuleProperty("Name");
					// description
					_dlgCheckProperties.edCheckDescription.Text = "";

					// The host is compared with ignoreCase set to true, so "SRV1" and "srv1" count
					// as equal. The frequency unit and the values below use exact string equality.
					if (string.Compare(_dlgCheckProperties.edHost.Text, _CrmiRules.GetRuleProperty("TargetComputer"), true) != 0)
						_dlgCheckProperties.edHost.Text = "";

					// Scan frequency				
					if (_dlgCheckProperties.ScanFrequencyUnit != _CrmiRules.GetRuleProperty("FrequencyUnit"))
						_dlgCheckProperties.ScanFrequencyUnit = "";

					// Comparing as text means "5" and "05" count as different. The inherit
					// checkboxes below cast CheckState to int: Unchecked 0, Checked 1,
					// Indeterminate 2. These are compared with 1 when the group property
					// "inherited" is "1", else with 0. Once a box is Indeterminate (2) it never
					// equals 0 or 1, so it stays mixed for all remaining checks.
					if (_dlgCheckProperties.edMinutes.Text != _CrmiRules.GetRuleProperty("FrequencyNumber"))
						_dlgCheckProperties.edMinutes.Text = "";

					// Error threshold
					if (_dlgCheckProperties.edErrors.Text != _CrmiRules.GetRuleProperty("FailureThreshold"))
						_dlgCheckProperties.edErrors.Text = "";

					// Inherit target host
					if (((int)_dlgCheckProperties.chkInheritTargetComputer.CheckState) !=
						((_CrmiRules.GetGroupProperty("TargetComputerGroup", "inherited") == "1") ? 1 : 0))
						_dlgCheckProperties.chkInheritTargetComputer.CheckState = CheckState.Indeterminate;

					// Inherit scan frequency
					if (((int)_dlgCheckProperties.chkInheritScanFrequency.CheckState) !=
						((_CrmiRules.GetGroupProperty("Frequency", "inherited") == "1") ? 1 : 0))
						_dlgCheckProperties.chkInheritScanFrequency.CheckState = CheckState.Indeterminate;

					// Inherit error threshold
					if (((int)_dlgCheckProperties.chkInheritErrorThreshold.CheckState) !=
						((_CrmiRules.GetGroupProperty("Threshold", "inherited") == "1") ? 1 : 0))
						_dlgCheckProperties.chkInheritErrorThreshold.CheckState = CheckState.Indeterminate;

					#endregion Code For General



					//Logon Credentials

					GFILog.LogEntry(GFILogType.gltStackTrace, "Page 2 - Logon Credentials");

					#region Code for Logon Credentials

					// The storage object is loaded with its key and IV before it is asked to read
					// the stored password value.
					byte[] entropy = nsmcrmi.NsmStorage.Key;
					// The key and IV are static members of NsmStorage, read again on every pass of
					// the loop.
					byte[] description = nsmcrmi.NsmStorage.IV;

					// create NSM storage object
					nsmcrmi.NsmStorage objStorage = new nsmcrmi.NsmStorage();
					// A new storage object is created and loaded for each check after the first.
					objStorage.Load(entropy, description);

					string encryptedPassword = _CrmiRules.GetRuleProperty("AlternativePassword");
					// The value GetValue returns for the stored AlternativePassword is used only
					// in the comparison with the password box further down.
					string readablePassword = objStorage.GetValue(encryptedPassword);

					//Run Under Service Account
					if(_dlgCheckProperties.rbAlternativeCred.Checked && (_CrmiRules.GetRuleProperty("RunUnderServiceAccount") != "0"))
						_dlgCheckProperties.rbAlternativeCred.Checked = false;

					// RunUnderServiceAccount "0" goes with rbAlternativeCred, "1" with
					// rbNSMSecurityCtx and "2" with rbCertificateAuth. A button is only cleared
					// while it is checked, and no button is ever checked here. Once the checks
					// disagree, all three stay unchecked, which is how the mixed state shows.
					if(_dlgCheckProperties.rbNSMSecurityCtx.Checked && (_CrmiRules.GetRuleProperty("RunUnderServiceAccount") != "1"))
						_dlgCheckProperties.rbNSMSecurityCtx.Checked = false;

					// A value other than "0", "1" or "2" clears whichever of the three buttons is
					// checked.
					if(_dlgCheckProperties.rbCertificateAuth.Checked && (_CrmiRules.GetRuleProperty("RunUnderServiceAccount") != "2"))
						_dlgCheckProperties.rbCertificateAuth.Checked = false;
					
					//Alternative Credentials
					if (string.Compare(_dlgCheckProperties.edUserName.Text, _CrmiRules.GetRuleProperty("AlternativeUser"), true) != 0)
					{
						// The password is blanked together with the user name. It is therefore
						// kept only when both the user name (compared ignoring case) and the
						// password (compared exactly) match.
						_dlgCheckProperties.edUserName.Text = "";
						_dlgCheckProperties.edPassword.Text = "";
					}
					else if (_dlgCheckProperties.edPassword.Text != readablePassword)
						_dlgCheckProperties.edPassword.Text = "";

					//Certificate User
					if (string.Compare(_dlgCheckProperties.edSSHUserName.Text, _CrmiRules.GetRuleProperty("CertificateUser"), true) != 0)
					{
						// The certificate file is tied to the certificate user the same way. The
						// file is compared only when the user names match, and both comparisons
						// ignore case.
						_dlgCheckProperties.edSSHUserName.Text = "";
						_dlgCheckProperties.edCertificateFile.Text = "";
					}
					else if (string.Compare(_dlgCheckProperties.edCertificateFile.Text, _CrmiRules.GetRuleProperty("CertificateFile"), true) != 0)
						_dlgCheckProperties.edCertificateFile.Text = "";

					// Inherit logon details
					if (((int)_dlgCheckProperties.chkInheritCredentials.CheckState) !=
						((_CrmiRules.GetGroupProperty("Logon", "inherited") == "1") ? 1 : 0))
						_dlgCheckProperties.chkInheritCredentials.CheckState = CheckState.Indeterminate;

					#endregion Code for Logon Credentials



					//Actions - Notifications
					// Notify

					GFILog.LogEntry(GFILogType.gltStackTrace, "Page 3 - Actions - Notifications");


					#region Code for Actions - Notifications
 
					// ############################################# ON FAILURE 

					// Send failure email
					if ((int)_dlgCheckProperties.NotificationData.WhenFailSendEmail != ((_CrmiRules.GetRuleProperty("SendFailureEmailGroupEnabled") == "1")?1:0))
						_dlgCheckProperties.NotificationData.WhenFailSendEmail = CheckState.Indeterminate;

					// email groupS
					if (!_dlgCheckProperties.NotificationData.CompareFailedEmail(_CrmiRules.GetRuleProperty("SendFailureEmailGroup")))
						_dlgCheckProperties.NotificationData.FailEmailGroup = "";

					// Send failure message
					if ((int)_dlgCheckProperties.NotificationData.WhenFailSendNetMsg != ((_CrmiRules.GetRuleProperty("SendFailureMessageGroupEnabled") == "1")?1:0))
						_dlgCheckProperties.NotificationData.WhenFailSendNetMsg = CheckState.Indeterminate;

					// message groups
					if (!_dlgCheckProperties.NotificationData.CompareFailedMsg(_CrmiRules.GetRuleProperty("SendFailureMessageGroup")))
						_dlgCheckProperties.NotificationData.FailNetMsgGroup = "";

					// Send failure SMS
					if ((int)_dlgCheckProperties.NotificationData.WhenFailSendSMS != ((_CrmiRules.GetRuleProperty("SendFailureSMSGroupEnabled") == "1")?1:0))
						_dlgCheckProperties.NotificationData.WhenFailSendSMS = CheckState.Indeterminate;

					// SMS groups
					if (!_dlgCheckProperties.NotificationData.CompareFailedSMS(_CrmiRules.GetRuleProperty("SendFailureSMSGroup")))
						_dlgCheckProperties.NotificationData.FailSMSGroup = "";
							
					// Send failure frequency
					if ( (int)_dlgCheckProperties.NotificationData.FrequencyMode != ( (  _CrmiRules.GetRuleProperty("SendFailureFrequency").Length != 0
						&& _CrmiRules.GetRuleProperty("SendFailureFrequency") != "once")?1:0))
						_dlgCheckProperties.NotificationData.FrequencyMode = CheckState.Indeterminate;
					else if ( _dlgCheckProperties.NotificationData.NotifyFrequency.ToString() != _CrmiRules.GetRuleProperty("SendFailureFrequency") )
						_dlgCheckProperties.NotificationData.NotifyFrequency = "";
					
						
					// Notify when check fails
					if ((int)_dlgCheckProperties.NotificationData.NotifyWhenCheckFails != (_CrmiRules.GetRuleProperty("NotifyOnFailure") == "1"?1:0))
						_dlgCheckProperties.NotificationData.NotifyWhenCheckFails = CheckState.Indeterminate;

					////////////////////////////////////
					// ON SUCCESS 

					// Send success email
					if ((int)_dlgCheckProperties.NotificationData.WhenSuccSendEmail != ((_CrmiRules.GetRuleProperty("SendRecoveryEmailGroupEnabled") == "1")?1:0))
						_dlgCheckProperties.NotificationData.WhenSuccSendEmail = CheckState.Indeterminate;

					// email groups
					if (!_dlgCheckProperties.NotificationData.CompareSuccedEmail(_CrmiRules.GetRuleProperty("SendRecoveryEmailGroup")))
						_dlgCheckProperties.NotificationData.SuccEmailGroup = "";

					// Send success message
					if ((int)_dlgCheckProperties.NotificationData.WhenSuccSendNetMsg != ((_CrmiRules.GetRuleProperty("SendRecoveryMessageGroupEnabled") == "1")?1:0))
						_dlgCheckProperties.NotificationData.WhenSuccSendNetMsg = CheckState.Indeterminate;

					// message groups
					if (!_dlgCheckProperties.NotificationData.CompareSuccedMsg(_CrmiRules.GetRuleProperty("SendRecoveryMessageGroup")))
						_dlgCheckProperties.NotificationData.SuccNetMsgGroup = "";

					// Send succ SMS
					if ((int)_dlgCheckProperties.NotificationData.WhenSuccSendSMS != ((_CrmiRules.GetRuleProperty("SendRecoverySMSGroupEnabled") == "1")?1:0))
						_dlgCheckProperties.NotificationData.WhenSuccSendSMS = CheckState.Indeterminate;

					// SMS groups
					if (!_dlgCheckProperties.NotificationData.CompareSuccedSMS(_CrmiRules.GetRuleProperty("SendRecoverySMSGroup")))
						_dlgCheckProperties.NotificationData.SuccSMSGroup = "";

					// Notify when check recover
					if ((int)_dlgCheckProperties.NotificationData.NotifyWhenCheckSucc != (_CrmiRules.GetRuleProperty("NotifyOnRecovery") == "1"?1:0))
						_dlgCheckProperties.NotificationData.NotifyWhenCheckSucc = CheckState.Indeterminate;


	

					// ON FAILURE
					// Run Advanced enabled
					if ((int)_dlgCheckProperties.NotificationData.AdvFailEnabled != ((_CrmiRules.GetRuleProperty("AdvancedFailEnabled") == "1")?1:0))
						_dlgCheckProperties.NotificationData.AdvFailEnabled = CheckState.Indeterminate;

					// Failure's physical path
					if (string.Compare(_dlgCheckProperties.NotificationData.AdvFailPath, _CrmiRules.GetRuleProperty("AdvancedFailPath"), true) != 0)
					{
						// A differing failure path also blanks its parameters. The parameters are
						// only compared when the paths match, and both comparisons ignore case.
						_dlgCheckProperties.NotificationData.AdvFailPath = "";
						_dlgCheckProperties.NotificationData.AdvFailParams = "";
					}
					else if (string.Compare(_dlgCheckProperties.NotificationData.AdvFailParams, _CrmiRules.GetRuleProperty("AdvancedFailParams"), true) != 0)
						_dlgCheckProperties.NotificationData.AdvFailParams = "";

					// ON SUCCESS

					// Run advanced enabled
					if ((int)_dlgCheckProperties.NotificationData.AdvSuccEnabled != ((_CrmiRules.GetRuleProperty("AdvancedRecoverEnabled") == "1")?1:0))
						_dlgCheckProperties.NotificationData.AdvSuccEnabled = CheckState.Indeterminate;

					// Recovery's physical path
					if (string.Compare(_dlgCheckProperties.NotificationData.AdvSuccPath, _CrmiRules.GetRuleProperty("AdvancedRecoverPath"), true) != 0)
					{
						// The recovery path and its parameters follow the same rule as the failure
						// path above.
						_dlgCheckProperties.NotificationData.AdvSuccPath = "";
						_dlgCheckProperties.NotificationData.AdvSuccParams = "";
					}
					else if (string.Compare(_dlgCheckProperties.NotificationData.AdvSuccParams, _CrmiRules.GetRuleProperty("AdvancedRecoverParams"), true) != 0)
						_dlgCheckProperties.NotificationData.AdvSuccParams = "";


					// Inherit action notifications
					if (((int)_dlgCheckProperties.chkInheritActionNotifications.CheckState) !=
						((_CrmiRules.GetGroupProperty("ActionsNotifications", "inherited") == "1") ? 1 : 0))
						_dlgCheckProperties.chkInheritActionNotifications.CheckState = CheckState.Indeterminate;

					#endregion Code for Actions - Notifications



					//Actions - Run File

					GFILog.LogEntry(GFILogType.gltStackTrace, "Page 3 - Actions - Run File");



					#region Code for Actions - Run File
					
					// Run a file - Failure
					if (!CheckIfRunSameActions(_dlgCheckProperties.ActionsSettings.RunFailureFile, _dlgCheckProperties.ActionsSettings.RunFailureParameters, 
												_CrmiRules.GetRuleProperty("RunFailureFile"), _CrmiRules.GetRuleProperty("RunFailureParameters")))
						_dlgCheckProperties.ActionsSettings.RunFailureFile = "";

					// external exec frequency
					if ( _dlgCheckProperties.ActionsSettings.RunFailureFrequency != _CrmiRules.GetRuleProperty("RunFailureFrequency") )
						if (_dlgCheckProperties.ActionsSettings.RunFailureFrequency != "once" 
										&& _CrmiRules.GetRuleProperty("RunFailureFrequency") != "once")
							_dlgCheckProperties.ActionsSettings.RunFailureFrequency = "-1";
						else
							_dlgCheckProperties.ActionsSettings.RunFailureFrequency = "";

					// Run a file on check failure
					if ((int)_dlgCheckProperties.ActionsSettings.RunOnFailure != ((_CrmiRules.GetRuleProperty("RunOnFailure") == "1")?1:0))
						_dlgCheckProperties.ActionsSettings.RunOnFailure = CheckState.Indeterminate;

					// Run a file - Recovery
					if (!CheckIfRunSameActions(_dlgCheckProperties.ActionsSettings.RunRecoveryFile, _dlgCheckProperties.ActionsSettings.RunRecoveryParameters, 
												_CrmiRules.GetRuleProperty("RunRecoveryFile"), _CrmiRules.GetRuleProperty("RunRecoveryParameters")))
						_dlgCheckProperties.ActionsSettings.RunRecoveryFile = "";

					// Run a file on check recovery
					if ((int)_dlgCheckProperties.ActionsSettings.RunOnRecovery != ((_CrmiRules.GetRuleProperty("RunOnRecovery") == "1")?1:0))
						_dlgCheckProperties.ActionsSettings.RunOnRecovery = CheckState.Indeterminate;

					// Inherit external execution
					if (((int)_dlgCheckProperties.chkInheritRunExternal.CheckState) !=
						((_CrmiRules.GetGroupProperty("ActionsRun", "inherited") == "1") ? 1 : 0))
						_dlgCheckProperties.chkInheritRunExternal.CheckState = CheckState.Indeterminate;

					#endregion Code for Actions - Run File



					//Actions - Reboot Options

					GFILog.LogEntry(GFILogType.gltStackTrace, "Page 3 - Actions - Reboot Options");
						
					#region Code for Actions - Reboot Options

					// Reboot machine
					if ((int)_dlgCheckProperties.RebootSettings.RebootCheckedMachine != ((_CrmiRules.GetRuleProperty("RebootCheckedMachine") == "1")?1:0))
						_dlgCheckProperties.RebootSettings.RebootCheckedMachine = CheckState.Indeterminate;

					// Reboot remote machine is also executed
					if ((int)_dlgCheckProperties.RebootSettings.RebootMachineEnabled != ((_CrmiRules.GetRuleProperty("RebootMachineEnabled") == "1")?1:0))
						_dlgCheckProperties.RebootSettings.RebootMachineEnabled = CheckState.Indeterminate;

					// Reboot machine's name
					if (string.Compare(_dlgCheckProperties.RebootSettings.RebootMachine, _CrmiRules.GetRuleProperty("RebootMachine"), true) != 0)
						_dlgCheckProperties.RebootSettings.RebootMachine = "";

					// Restart services on a remote computer is enabled
					if ((int)_dlgCheckProperties.RebootSettings.RestartServicesEnabled != ((_CrmiRules.GetRuleProperty("RestartServicesEnabled") == "1")?1:0))
						_dlgCheckProperties.RebootSettings.RestartServicesEnabled = CheckState.Indeterminate;

					// Computer on which restart services
					if (_dlgCheckProperties.RebootSettings.ServicesOnMachine != _CrmiRules.GetRuleProperty("ServicesOnMachine"))
						_dlgCheckProperties.RebootSettings.ServicesOnMachine = "";

					// List of services to restart
					if (_dlgCheckProperties.RebootSettings.ServicesList != _CrmiRules.GetRuleProperty("ServicesList"))
						_dlgCheckProperties.RebootSettings.ServicesList = "";	

					// Inherit actions reboot options
					if (((int)_dlgCheckProperties.chkInheriteReboot.CheckState) !=
						((_CrmiRules.GetGroupProperty("ActionsReboot", "inherited") == "1") ? 1 : 0))
						_dlgCheckProperties.chkInheriteReboot.CheckState = CheckState.Indeterminate;

					#endregion Code for Actions - Reboot Options



					//Dependencies

					GFILog.LogEntry(GFILogType.gltStackTrace, "Page 4 - Dependencies");

					#region Code for Dependencies

					// Both dependency lists are split on ';' into string lists. An empty string
					// splits into one empty element, so two empty lists still match.
					ArrayList panelIds = new ArrayList(_dlgCheckProperties.DependenciesList.Split(";".ToCharArray()));
					ArrayList crmiIds = new ArrayList(_CrmiRules.GetRuleProperty("RulesIdList").Split(";".ToCharArray()));

					// The lists count as the same when their counts are equal and every dialog id
					// is found among this check's ids; order is ignored. For example, "3;7"
					// matches "7;3" but not "3;8". Because only counts and membership are checked,
					// "3;3" also matches "3;7".
					bool isOrg = false;
					if (panelIds.Count != crmiIds.Count)
						isOrg = true;
					else for (int i=0;i<panelIds.Count;i++)
							 {
								// ArrayList.IndexOf uses string equality, so ids must match
								// exactly, case included.
								if (crmiIds.IndexOf(panelIds[i]) == -1)
								{
									// One missing id is enough, so the loop stops at the first
									// miss.
									isOrg = true;
									break;
								}
							 }

					// CheckId is set to -1 on every pass after the first, whether or not the
					// dependency lists matched.
					_dlgCheckProperties.CheckId = -1;
					// After blanking, later checks are compared against an empty list, which
					// splits to a single empty element.
					if (isOrg)
						_dlgCheckProperties.DependenciesList = "";
						
					//Run only if all fail
					if (_dlgCheckProperties.rbAllSucceed.Checked && (_CrmiRules.GetRuleProperty("AllRulesFail") != "0"))
						_dlgCheckProperties.rbAllSucceed.Checked = false;

					// rbAllSucceed survives only while AllRulesFail is "0", and rbOnlyOne only
					// while it is not "0". When the checks disagree, both end up unchecked.
					if (_dlgCheckProperties.rbOnlyOne.Checked && (_CrmiRules.GetRuleProperty("AllRulesFail") == "0"))
						_dlgCheckProperties.rbOnlyOne.Checked = false;

					// Inherit dependencies
					if (((int)_dlgCheckProperties.chkInheritDependencies.CheckState) !=
						((_CrmiRules.GetGroupProperty("Dependencies", "inherited") == "1") ? 1 : 0))
						_dlgCheckProperties.chkInheritDependencies.CheckState = CheckState.Indeterminate;

					#endregion Code for Dependencies



					//Maintenance

					GFILog.LogEntry(GFILogType.gltStackTrace, "Page 5 - Maintenance");

					#region Code for Maintenance

					// work-time
					bool isOrgMaintenance = false;
					// Day1 to Day7 map to calendar columns 0 to 6. In each day's mask, the first
					// 24 characters are hours 0 to 23 and map to rows. For example, character 9 of
					// "Day3" being '1' must match GetSelection(9, 2) returning 1.
					for (short day = 1; day <= 7; day++)
					{
						string mask = _CrmiRules.GetRuleProperty("Day"+day.ToString());
						// A mask shorter than 24 characters is skipped, so that day can never mark
						// the calendar as differing.
						if (mask.Length<24)
							continue;	// data is corrupted

						for (short i = 0; i < 24; i++)
						{
							// Any character other than '1' counts as not selected.
							short set = ((mask[i] == '1')?(short)1:(short)0);
							if (set != _dlgCheckProperties._Calendar.otCalendar.GetSelection(i, (short)(day - 1)))
							{
								isOrgMaintenance = true;
								// This break only leaves the hour loop; the check below leaves the
								// day loop.
								break;
							}
						}
						if (isOrgMaintenance)
							break;
					}

					// A single differing hour clears all 168 cells (7 days by 24 hours) to 0.
					// Later checks are then compared against that empty grid.
					if (isOrgMaintenance)
					{
						// all maintenance operations are ignored
						for (short day = 1; day <= 7; day++)
							for (short i = 0; i < 24; i++)
								_dlgCheckProperties._Calendar.otCalendar.SetSelection(i, (short)(day - 1), 0); 
					}

					// available days
					ArrayList crmiOperations = _dlgCheckProperties.SplitMaintenanceList(_CrmiRules.GetRuleProperty("MaintenanceOperations"));
					// The flag is reused, so the maintenance-operations result does not depend on
					// the calendar result.
					isOrgMaintenance = false;					
					// Different counts mean the lists differ, and no pairs are compared.
					if (crmiOperations.Count != _dlgCheckProperties.MaintenaceOperations.Count)
						isOrgMaintenance = true;
					else
					{
						// Each dialog entry must match some entry of this check by both Duration
						// and Time; order is ignored. A duplicate in the dialog can match the same
						// check entry twice.
						foreach(object _panel in _dlgCheckProperties.MaintenaceOperations)
						{
							bool found = false;
							foreach(object _crmi in crmiOperations)
							{
								if ((_panel as MaintenanceTimes).Duration == (_crmi as MaintenanceTimes).Duration &&
									(_panel as MaintenanceTimes).Time == (_crmi as MaintenanceTimes).Time)
								{
									found = true;
									break;
								}
							}
							// One unmatched entry is enough to treat the whole operations list as
							// differing.
							if (!found)
							{
								isOrgMaintenance = true;
								break;
							}
						}
					}

					if (isOrgMaintenance)
					{

						// all operations are ignored
						_dlgCheckProperties.MaintenanceList = "";
						// The list string and the parsed operations are both cleared, so later
						// checks match only if SplitMaintenanceList yields no entries for them.
						_dlgCheckProperties.MaintenaceOperations.Clear();
					}

					// Inherit maintenance execution
					if (((int)_dlgCheckProperties.chkInheriteMaintenance.CheckState) !=
						((_CrmiRules.GetGroupProperty("Maintenance", "inherited") == "1") ? 1 : 0))
						_dlgCheckProperties.chkInheriteMaintenance.CheckState = CheckState.Indeterminate;

					#endregion Code for Maintenance
				}
				// This runs even when only one id was passed and the loop did no merging. The
				// caption is then still replaced with the multiple-checks string.
				GFILog.LogEntry(GFILogType.gltStackTrace, "Page 6 - Check Properties");
				_dlgCheckProperties.Text = _Strings.GetString("IDS_MULTIPLE_CHECKS_CAPTION");
			}
			catch (System.Exception e)
			{
				// The message is logged and the exception passed on, so a half-merged dialog is
				// not opened.
				GFILog.LogEntry(GFILogType.gltError, e.Message);
				// A bare throw rethrows the same exception object with its stack trace, so the
				// caller decides how to report the failure.
				throw;
			}

			GFILog.LogEntry(GFILogType.gltStackTrace, "<<");
		}
		#endregion Multiple Edit Checks

		/// <summary>
		/// Writes the dialog back to the selected checks. Unlike the merge, this method catches
		/// every exception itself: it logs the error, shows it in a message box and does not
		/// rethrow.
		/// </summary>
		private void SaveCheckProperties(CheckProperties _dlgCheckProperties)
		{
			// The entry marker pairs with the "<<" marker at the end; because errors are caught
			// here, both markers are always written.
			GFILog.LogEntry(GFILogType.gltStackTrace, ">>");
			try
			{
				// check whether to inherit host for all selected checks
				
					// Root folders contain no host, so if the are to inherit 
					// from a folder the host will be blank for the checks.
				if (_dlgCheckProperties.chkInheritTargetComputer.Checked)
					UpdateChecksHostList("", _dlgCheckProperties.FolderId, _dlgCheckProperties.ChecksIds);
				else
					UpdateChecksHostList(_dlgCheckProperties.edHost.Text.Trim(), -1, _dlgCheckProperties.ChecksIds);

				// The host update above runs for all ChecksIds even when _FolderId is empty. The
				// remaining rule properties are only written when a folder id is set.
				if (_FolderId.Length != 0)
				{
					// The path is chosen by the number of selected rows in rulesList, not by the
					// length of ChecksIds.
					if (rulesList.SelectedIndices.Count == 1)
					{
						// Single check edit
						ItemData data = _Data[rulesList.SelectedIndices[0]];

						// long.Parse throws on a non-numeric folder id, which lands in the catch
						// below and is shown to the user.
						_CrmiRules.FilterFolderId = long.Parse(_FolderId);

						// If the rule is not found, nothing is written or updated for the selected
						// row, but the list is still repainted below.
						if(_CrmiRules.MoveToRuleById(data.Id))
						{
							// standard mode
							// update rule data
							SetCheckProperties(_dlgCheckProperties, _CrmiRules);

							// update item data
							data.Name = _CrmiRules.GetRuleProperty("Name");

							// The check type is looked up by the rule's "type" attribute, and this
							// positions _CrmiCheckTypes for the reads below.
							_CrmiCheckTypes.MoveCheckTypeByName(_CrmiRules.GetRuleAttribute("type"));

							// The row's cached name, type and description are refreshed from the
							// saved rule, so the list shows the new values without a reload.
							data.Type = _CrmiCheckTypes.GetCheckTypeProperty("CheckName");
							data.Description = _CrmiRules.GetRuleProperty("Description");

							// The value 1 means the target machine is inherited and 2 means the
							// check's own. The else belongs to the inner if, so when the type does
							// not use a target machine, data.TargetMachine keeps its old value.
							if (_CrmiCheckTypes.GetCheckTypeProperty("UseTargetMachine") == "1")
								if (_CrmiRules.GetGroupProperty("TargetComputerGroup", "inherited") == "1")
									data.TargetMachine = 1;
								else
									data.TargetMachine = 2;

							// Credentials follow the same 1 (inherited) and 2 (own) rule, again
							// only for types whose UseCredentials is "1".
							if (_CrmiCheckTypes.GetCheckTypeProperty("UseCredentials") == "1")
								if (_CrmiRules.GetGroupProperty("Logon", "inherited") == "1")
									data.Credentials = 1;
								else
									data.Credentials = 2;
						}

					}
					else
					{
						// Multiple Check Edit
						SetMultipleChecksProperties(_dlgCheckProperties, _CrmiRules);
						// SaveUpdates commits the merged changes to _CrmiRules before
						// OnRefresh(null) runs.
						_CrmiRules.SaveUpdates();

						OnRefresh(null);
					}
				}

				// The repaint and the status-bar update run on every path that completes without
				// an exception, including when _FolderId is empty.
				rulesList.Refresh();
				SetStatusBarLicenseLimit();
			}
			catch (Exception e)
			{
				GFILog.LogEntry(GFILogType.gltError, e.Message);
				// The message box uses this control as its owner, with the error text as message
				// and IDS_MsgBox_Title as caption.
				MessageBox.Show(this, e.Message, _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// Also reached after a caught exception, because the catch does not rethrow.
			GFILog.LogEntry(GFILogType.gltStackTrace, "<<");
		}
	}
}
