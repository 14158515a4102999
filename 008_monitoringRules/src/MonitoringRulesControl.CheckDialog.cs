/*
 * Fills a check's properties dialog from the stored rule, page by page: general settings, logon
 * credentials, notification, run-file and reboot actions, dependencies, maintenance, and the check
 * type's extension page. The rules reader is filtered to the current folder and moved to the
 * check's id first; if that id is not found, the dialog is left as it was. A stored flag of
 * exactly "1" becomes a checked box and any other value an unchecked one. Each page's inherit box
 * comes from the "inherited" attribute of the matching group. Any exception is logged and rethrown
 * to the caller.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using nsmcrmi;
using GarreNo;

namespace monitoringRules
{
	public partial class MonitoringRulesControl : System.Windows.Forms.UserControl
	{
		private void InitializeEditCheckDialog(long CheckId, CheckProperties _dlgCheckProperties)
		{
			GFILog.LogEntry(GFILogType.gfiltLow, ">>");
			try
			{
				GFILog.LogEntry(GFILogType.gfiltLow, "Initialize for checkid {0}", CheckId);
				// long.Parse throws FormatException on an empty or non-numeric _FolderId, and the
				// catch below logs and rethrows it.
				_CrmiRules.FilterFolderId = long.Parse(this._FolderId);
				if (_CrmiRules.MoveToRuleById(CheckId) == true)
				{

					// Init the dialog
					_dlgCheckProperties.CheckId = CheckId;
					// This list holds one id; when several checks are edited,
					// InitializeMultipleEditChecksDialog replaces it with the full list after this
					// method returns.
					_dlgCheckProperties.ChecksIds = new long[] { CheckId };
					_dlgCheckProperties.CheckType = _CrmiRules.GetRuleAttribute("type");
					_dlgCheckProperties.Text = String.Format(_Strings.GetString("IDS_PROPERTIES_CAPTION"), _CrmiRules.GetRuleProperty("Name"));

					// The fields are made editable here; InitializeMultipleEditChecksDialog makes
					// name and description read-only once it merges in a second check.
					_dlgCheckProperties.edCheckName.ReadOnly = false;
					_dlgCheckProperties.edCheckDescription.ReadOnly = false;
					_dlgCheckProperties.edHost.ReadOnly = false;

					// Page 1 - General
					GFILog.LogEntry(GFILogType.gfiltLow, "Page 1 - General");

					_dlgCheckProperties.edCheckName.Text = _CrmiRules.GetRuleProperty("Name");
					_dlgCheckProperties.edCheckDescription.Text = _CrmiRules.GetRuleProperty("Description");
					_dlgCheckProperties.edHost.Text = _CrmiRules.GetRuleProperty("TargetComputer");
					_dlgCheckProperties.edMinutes.Text = _CrmiRules.GetRuleProperty("FrequencyNumber");
					// The unit is kept as its stored code string; ConstantData.ScanFrequencyUnits
					// lists "0", "1" and "2" in the order of the frequency combo.
					_dlgCheckProperties.ScanFrequencyUnit = _CrmiRules.GetRuleProperty("FrequencyUnit");

					// An inherit box is checked only when its group's inherited attribute is
					// exactly "1"; a missing attribute or any other value leaves it unchecked.
					_dlgCheckProperties.chkInheritTargetComputer.CheckState = (_CrmiRules.GetGroupProperty("TargetComputerGroup", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked;
					_dlgCheckProperties.chkInheritScanFrequency.CheckState = (_CrmiRules.GetGroupProperty("Frequency", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked;
					_dlgCheckProperties.chkInheritErrorThreshold.CheckState = (_CrmiRules.GetGroupProperty("Threshold", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked;

					_dlgCheckProperties.edErrors.Text = _CrmiRules.GetRuleProperty("FailureThreshold");

					// Page 2 - Logon Credentials
					GFILog.LogEntry(GFILogType.gfiltLow, "Page 2 - Logon Credentials");

					// Each of the three buttons is set explicitly. "0" selects alternative
					// credentials, "1" the service context and "2" certificate logon. Any other
					// value, including an empty one, leaves all three unchecked.
					_dlgCheckProperties.rbAlternativeCred.Checked = _CrmiRules.GetRuleProperty("RunUnderServiceAccount") == "0";
					_dlgCheckProperties.rbNSMSecurityCtx.Checked = _CrmiRules.GetRuleProperty("RunUnderServiceAccount") == "1";
					_dlgCheckProperties.rbCertificateAuth.Checked = _CrmiRules.GetRuleProperty("RunUnderServiceAccount") == "2";

					_dlgCheckProperties.edUserName.Text = _CrmiRules.GetRuleProperty("AlternativeUser");
					_dlgCheckProperties.edSSHUserName.Text = _CrmiRules.GetRuleProperty("CertificateUser");
					_dlgCheckProperties.edCertificateFile.Text = _CrmiRules.GetRuleProperty("CertificateFile");


					// The decrypting store is loaded with the shared key and IV before the stored
					// password is read.
					byte[] ByteKey = nsmcrmi.NsmStorage.Key;
					byte[] ByteVector = nsmcrmi.NsmStorage.IV;

					NsmStorage _NsmStorage = new NsmStorage();
					_NsmStorage.Load(ByteKey, ByteVector);

					String PasswordEncrypted = _CrmiRules.GetRuleProperty("AlternativePassword");
					// An empty stored password gives an empty box without calling GetValue.
					if (PasswordEncrypted.Length > 0)
					{
						_dlgCheckProperties.edPassword.Text = _NsmStorage.GetValue(PasswordEncrypted);
					}
					else
					{
						_dlgCheckProperties.edPassword.Text = "";
					}

					_dlgCheckProperties.chkInheritCredentials.CheckState = (_CrmiRules.GetGroupProperty("Logon", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked;

					// Page 3 - Actions - Notifications
					GFILog.LogEntry(GFILogType.gfiltLow, "Page 3 - Actions - Notifications");

					// Each notification flag follows the same "1"-means-checked rule, and each
					// group is copied next to its flag as stored text.
					_dlgCheckProperties.NotificationData.NotifyWhenCheckFails = (_CrmiRules.GetRuleProperty("NotifyOnFailure") == "1") ? CheckState.Checked : CheckState.Unchecked;

					_dlgCheckProperties.NotificationData.WhenFailSendEmail = (_CrmiRules.GetRuleProperty("SendFailureEmailGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
					_dlgCheckProperties.NotificationData.FailEmailGroup = _CrmiRules.GetRuleProperty("SendFailureEmailGroup");

					_dlgCheckProperties.NotificationData.WhenFailSendNetMsg = (_CrmiRules.GetRuleProperty("SendFailureMessageGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
					_dlgCheckProperties.NotificationData.FailNetMsgGroup = _CrmiRules.GetRuleProperty("SendFailureMessageGroup");

					_dlgCheckProperties.NotificationData.WhenFailSendSMS = (_CrmiRules.GetRuleProperty("SendFailureSMSGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
					_dlgCheckProperties.NotificationData.FailSMSGroup = _CrmiRules.GetRuleProperty("SendFailureSMSGroup");

					// A missing frequency or "once" means notify once: repeat mode is off and the
					// interval shows "1". Any other text is taken as the repeat interval; for
					// example, "15" gives FrequencyMode checked and NotifyFrequency "15".
					if (_CrmiRules.GetRuleProperty("SendFailureFrequency").Length == 0 || _CrmiRules.GetRuleProperty("SendFailureFrequency") == "once")
					{
						_dlgCheckProperties.NotificationData.FrequencyMode = CheckState.Unchecked;
						_dlgCheckProperties.NotificationData.NotifyFrequency = "1";
					}
					else
					{
						_dlgCheckProperties.NotificationData.FrequencyMode = CheckState.Checked;
						_dlgCheckProperties.NotificationData.NotifyFrequency = _CrmiRules.GetRuleProperty("SendFailureFrequency");
					}

					_dlgCheckProperties.NotificationData.NotifyWhenCheckSucc = (_CrmiRules.GetRuleProperty("NotifyOnRecovery") == "1") ? CheckState.Checked : CheckState.Unchecked;

					_dlgCheckProperties.NotificationData.WhenSuccSendEmail = (_CrmiRules.GetRuleProperty("SendRecoveryEmailGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
					_dlgCheckProperties.NotificationData.SuccEmailGroup = _CrmiRules.GetRuleProperty("SendRecoveryEmailGroup");

					_dlgCheckProperties.NotificationData.WhenSuccSendNetMsg = (_CrmiRules.GetRuleProperty("SendRecoveryMessageGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
					_dlgCheckProperties.NotificationData.SuccNetMsgGroup = _CrmiRules.GetRuleProperty("SendRecoveryMessageGroup");

					_dlgCheckProperties.NotificationData.WhenSuccSendSMS = (_CrmiRules.GetRuleProperty("SendRecoverySMSGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
					_dlgCheckProperties.NotificationData.SuccSMSGroup = _CrmiRules.GetRuleProperty("SendRecoverySMSGroup");

					_dlgCheckProperties.NotificationData.AdvFailEnabled = (_CrmiRules.GetRuleProperty("AdvancedFailEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
					_dlgCheckProperties.NotificationData.AdvFailPath = _CrmiRules.GetRuleProperty("AdvancedFailPath");
					_dlgCheckProperties.NotificationData.AdvFailParams = _CrmiRules.GetRuleProperty("AdvancedFailParams");

					_dlgCheckProperties.NotificationData.AdvSuccEnabled = (_CrmiRules.GetRuleProperty("AdvancedRecoverEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
					_dlgCheckProperties.NotificationData.AdvSuccPath = _CrmiRules.GetRuleProperty("AdvancedRecoverPath");
					_dlgCheckProperties.NotificationData.AdvSuccParams = _CrmiRules.GetRuleProperty("AdvancedRecoverParams");

					_dlgCheckProperties.chkInheritActionNotifications.CheckState = (_CrmiRules.GetGroupProperty("ActionsNotifications", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked;

					// Page 3 - Actions - Run File
					GFILog.LogEntry(GFILogType.gfiltLow, "Page 3 - Actions - Run File");

					// RunFailureFrequency is copied as stored text, so "once" or a number reaches
					// the dialog unchanged.
					_dlgCheckProperties.ActionsSettings.RunOnFailure = (_CrmiRules.GetRuleProperty("RunOnFailure") == "1") ? CheckState.Checked : CheckState.Unchecked;
					_dlgCheckProperties.ActionsSettings.RunFailureFile = _CrmiRules.GetRuleProperty("RunFailureFile");
					_dlgCheckProperties.ActionsSettings.RunFailureParameters = _CrmiRules.GetRuleProperty("RunFailureParameters");
					_dlgCheckProperties.ActionsSettings.RunFailureFrequency = _CrmiRules.GetRuleProperty("RunFailureFrequency");

					_dlgCheckProperties.ActionsSettings.RunOnRecovery = (_CrmiRules.GetRuleProperty("RunOnRecovery") == "1") ? CheckState.Checked : CheckState.Unchecked;
					_dlgCheckProperties.ActionsSettings.RunRecoveryFile = _CrmiRules.GetRuleProperty("RunRecoveryFile");
					_dlgCheckProperties.ActionsSettings.RunRecoveryParameters = _CrmiRules.GetRuleProperty("RunRecoveryParameters");

					_dlgCheckProperties.chkInheritRunExternal.CheckState = (_CrmiRules.GetGroupProperty("ActionsRun", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked;

					// Page 3 - Actions - Reboot Options
					GFILog.LogEntry(GFILogType.gfiltLow, "Page 3 - Actions - Reboot Options");

					_dlgCheckProperties.RebootSettings.RebootCheckedMachine = (_CrmiRules.GetRuleProperty("RebootCheckedMachine") == "1") ? CheckState.Checked : CheckState.Unchecked;
					_dlgCheckProperties.RebootSettings.RebootMachineEnabled = (_CrmiRules.GetRuleProperty("RebootMachineEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
					_dlgCheckProperties.RebootSettings.RebootMachine = _CrmiRules.GetRuleProperty("RebootMachine");

					_dlgCheckProperties.RebootSettings.RestartServicesEnabled = (_CrmiRules.GetRuleProperty("RestartServicesEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
					_dlgCheckProperties.RebootSettings.ServicesOnMachine = _CrmiRules.GetRuleProperty("ServicesOnMachine");
					_dlgCheckProperties.RebootSettings.ServicesList = _CrmiRules.GetRuleProperty("ServicesList");

					_dlgCheckProperties.chkInheriteReboot.CheckState = (_CrmiRules.GetGroupProperty("ActionsReboot", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked;

					// Page 4 - Dependencies
					GFILog.LogEntry(GFILogType.gfiltLow, "Page 4 - Dependencies");

					// The dependency ids are handed over as the stored ';'-separated text.
					_dlgCheckProperties.DependenciesList = _CrmiRules.GetRuleProperty("RulesIdList");

					// A missing AllRulesFail or "1" selects rbOnlyOne; any other value, such as
					// "0", selects rbAllSucceed. Both buttons are set so that exactly one is on.
					if (_CrmiRules.GetRuleProperty("AllRulesFail").Length == 0 || _CrmiRules.GetRuleProperty("AllRulesFail") == "1")
					{
						_dlgCheckProperties.rbAllSucceed.Checked = false;
						_dlgCheckProperties.rbOnlyOne.Checked = true;
					}
					else
					{
						_dlgCheckProperties.rbAllSucceed.Checked = true;
						_dlgCheckProperties.rbOnlyOne.Checked = false;
					}

					_dlgCheckProperties.chkInheritDependencies.CheckState = (_CrmiRules.GetGroupProperty("Dependencies", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked;

					// Page 5 - Maintenance
					GFILog.LogEntry(GFILogType.gfiltLow, "Page 5 - Maintenance");

					// Day1 to Day7 map to calendar columns 0 to 6. Each day string holds one
					// character per hour, and only '1' marks that hour as selected.
					short i = 0, j = 0;

					for (i = 1; i <= 7; i++)
					{
						string _SchedualRow = _CrmiRules.GetRuleProperty("Day" + i.ToString());
						// Day strings shorter than 24 characters are skipped, which leaves that
						// day's calendar cells as they were; characters beyond the 24th are
						// ignored.
						if (_SchedualRow.Length >= 24)    // Verify an 168 hours
						{
							for (j = 0; j < 24; j++)
								_dlgCheckProperties._Calendar.otCalendar.SetSelection(j, (short)(i - 1), (_SchedualRow[j] == '1') ? (short)1 : (short)0);
						}
					}

					// The maintenance windows are handed over as the stored ';'-joined text, whose
					// entry format MaintenanceTimes.Split reads.
					_dlgCheckProperties.MaintenanceList = _CrmiRules.GetRuleProperty("MaintenanceOperations");

					_dlgCheckProperties.chkInheriteMaintenance.CheckState = (_CrmiRules.GetGroupProperty("Maintenance", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked;

					// Page 6 - Check type extention components
					GFILog.LogEntry(GFILogType.gfiltLow, "Page 6 - Check Properties");

					// The extension page, its icon and its top description are set only when the
					// dialog is not in multiple-edit mode.
					if (_dlgCheckProperties.Type != EditState.EditMultiple)
					{
						CheckTypes _CheckTypes = new CheckTypes();

						// A result above zero means the check type was found; otherwise no plugin
						// path, icon or description is set.
						if (_CheckTypes.MoveCheckTypeByName(_dlgCheckProperties.CheckType) > 0L)
						{
							// The advanced page is used only when the UseAdvancedPage setting is
							// "1" and the check type names an advanced page; in every other case
							// TabPageDll is used.
							if ((_Settings.GetString("UseAdvancedPage") == "1") &&
								(_CheckTypes.GetCheckTypeProperty("AdvPage").Length != 0))
							{
								_dlgCheckProperties.PluginPath = _CheckTypes.GetCheckTypeProperty("AdvPage");
							}
							else
							{
								_dlgCheckProperties.PluginPath = _CheckTypes.GetCheckTypeProperty("TabPageDll");
							}

							// Set check properties
							Int32 _IconIndex = Int32.Parse(_CheckTypes.GetTabPageProperty("IconIndex"));

							// The icon and top description are applied only for an index inside
							// the image list; for example, index 5 with five images is skipped.
							// Int32.Parse above throws if IconIndex is not a number.
							if ((_IconIndex >= 0) && (_dlgCheckProperties.imageListChecks.Images.Count > _IconIndex))
							{
								_dlgCheckProperties.pictureCheckType.Image = _dlgCheckProperties.imageListChecks.Images[_IconIndex];
								_dlgCheckProperties.lblCheckDescription.Text = _CheckTypes.GetTabPageProperty("PageTopDescription");
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// The message is logged at the always level and the exception is rethrown
				// unchanged, so the caller receives the original exception.
				GFILog.LogEntry(GFILogType.gfiltAlways, ex.Message);
				throw;
			}

			GFILog.LogEntry(GFILogType.gfiltLow, "<<");
		}
	}
}
