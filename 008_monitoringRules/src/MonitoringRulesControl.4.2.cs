/*
 * Handles the rules list's edit actions: renaming a rule or folder in place, switching every rule
 * in selected folders and all their subfolders on or off, deleting folders with everything beneath
 * them, and filling the new-folder dialog from folder defaults. All of these share the _CrmiRules
 * and _CrmiFolders cursors, where a property call acts on whichever rule or folder the cursor was
 * last moved to, and rule walks depend on FilterFolderId. The recursive methods therefore make a
 * Folders copy for each level's subfolder walk and set the rule filter again after a recursive
 * call. Changes stay pending until SaveUpdates is called, and tree nodes in the plugin framework
 * are renamed or deleted only after saving.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using nsmcrmi;
using CommInterface;
using monitoringRules.VirtualListView;
using GarreNo;

namespace monitoringRules
{
	public partial class MonitoringRulesControl : UserControl
	{
		#region Member Functions
		private void rulesList_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			// A null label (which WinForms passes when the edit is cancelled or the text is
			// unchanged) or a blank one returns at once, so nothing is written to the store.
			if ((null == e.Label) || (0 == e.Label.Trim().Length))
				return;

			LANDETROLog.LogEntry((LANDETROLogType) LANDETROLogType.gfidebug, ">>");
			try
			{
				// e.Item is the row index, and _Data holds one ItemData per row in the same order.
				ItemData itemData = (ItemData) _Data[e.Item];
				if (false == itemData.IsFolder)
				{
					// Rule branch: the name is validated together with the rule's id, and a
					// rejected name cancels the edit so the list keeps the old label.
					if (true == ValidateCheckName(itemData.Id, e.Label))
					{
						// The rule walk is scoped to the current folder before the rule is looked
						// up; a non-numeric _FolderId throws, and the catch below cancels the
						// edit.
						_CrmiRules.FilterFolderId = Int64.Parse(_FolderId);
						if (_CrmiRules.MoveToRuleById(itemData.Id))
						{
							// The empty first argument makes the property apply to the rule just
							// moved to; the new name is then mirrored into ItemData and saved.
							_CrmiRules.SetRuleProperty("", "Name", e.Label);
							itemData.Name = e.Label;
							_CrmiRules.SaveUpdates();
						}
						else
							e.CancelEdit = true;
					}
					else
						e.CancelEdit = true;
				}
				else
				{
					bool x = _CrmiFolders.MoveToFolderById(itemData.Id);

					// Folder branch: the cursor is first placed on the edited folder so that
					// TargetComputer is read from that folder for the validation.
					if (ValidateFolderName(itemData.Id, e.Label, _CrmiFolders.GetFolderProperty("TargetComputer")))
					{
						// The cursor is placed on the folder again before writing, because
						// SetFolderProperty with an empty first argument acts on the current
						// folder.
						_CrmiFolders.MoveToFolderById(itemData.Id);

						LANDETROLog.LogEntry((LANDETROLogType) LANDETROLogType.gfidebug, "FolderId={0} OldName={1} NewName={2}", itemData.Id, itemData.Name, e.Label);

						_CrmiFolders.SetFolderProperty("", "Name", e.Label);
						itemData.Name = e.Label;
						// After saving, the matching node in the framework's tree, keyed by the
						// folder id as a string, gets the same name.
						_CrmiFolders.SaveUpdates();
						((IPlugin)_Plugin).Framework.RenameNode(itemData.Id.ToString(), e.Label);
					}
				}
			}
			catch (Exception exc) 
			{
				// Any failure in either branch is logged and cancels the edit, so the label
				// reverts.
				LANDETROLog.LogEntry((LANDETROLogType) LANDETROLogType.gfierror, exc.Message);
				e.CancelEdit = true;
			}
			LANDETROLog.LogEntry((LANDETROLogType) LANDETROLogType.gfidebug, "<<");
		}

		/// <summary>
		/// Sets Enabled to "1" or "0" on every rule directly in folderId, then recurses into each
		/// subfolder; nothing is saved here. Example: folder A holds r1 and r2 plus subfolder B
		/// holding r3, so r1 and r2 are set first, then the call for B sets r3. The folder walk
		/// uses its own copy so the recursive call's MoveFirstFolder cannot reset this level's
		/// position.
		/// </summary>
		private void EnableAllChecksInsideFolder(long folderId, bool bEnable)
		{
			Folders crmiFolderCopy = new Folders(_CrmiFolders);
			_CrmiRules.FilterFolderId = folderId;

			// The rule walk ends when MoveNextRule returns 0; it completes before any recursion
			// changes FilterFolderId.
			for (long ruleId = _CrmiRules.MoveFirstRule(); ruleId != 0; ruleId = _CrmiRules.MoveNextRule())
				_CrmiRules.SetRuleProperty("", "Enabled", (bEnable) ? "1" : "0");

			for (long subFolderId = crmiFolderCopy.MoveFirstFolder(folderId); subFolderId != 0; subFolderId = crmiFolderCopy.MoveNextFolder())
				EnableAllChecksInsideFolder(subFolderId, bEnable);
		}

		private void menuEnableAll_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			try
			{
				// Each selected row's Id is passed as the folder id to switch on.
				foreach (int idx in rulesList.SelectedIndices)
					EnableAllChecksInsideFolder(_Data[idx].Id, true);

				// One save covers all selected folders and their subtrees.
				_CrmiRules.SaveUpdates();
			}
			finally
			{
				// The finally restores the arrow cursor even when the walk throws.
				this.Cursor = Cursors.Arrow;
			}
		}

		private void menuDisableAll_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			try
			{
				// Same walk as the enable handler, with false, followed by one save.
				foreach (int idx in rulesList.SelectedIndices)
					EnableAllChecksInsideFolder(_Data[idx].Id, false);

				_CrmiRules.SaveUpdates();
			}
			finally
			{
				this.Cursor = Cursors.Arrow;
			}
		}

		/// <summary>
		/// Nesting depth of DeleteFolders; above zero means a recursive call, where errors are
		/// rethrown up to the outermost call.
		/// </summary>
		private int _DeleteFoldersDepth = 0;

		/// <summary>
		/// Deletes depth first. For each id it first lists all subfolders, then deletes them
		/// through a recursive call, then removes the hosts of the folder's rules, then its rules,
		/// then the folder itself. Example: deleting A with subfolder B runs DeleteFolders([B]) at
		/// depth 1, which deletes B's rules and B, saves and drops B's node. A is handled after
		/// that.
		/// </summary>
		private void DeleteFolders( long[] foldersIds )
		{
			try
			{
				LANDETROLog.LogEntry( LANDETROLogType.gfidebug, "Delete the folders and the rules under them.");

				foreach(long folderId in foldersIds)
				{
					LANDETROLog.LogEntry( LANDETROLogType.gfidebug, "Delete the folder {0}.", folderId);

					// The subfolder ids are collected from a copy into a list before anything is
					// deleted, so deleting cannot disturb the walk.
					Folders crmiFoldersTmp = new Folders(_CrmiFolders);
					long subFolderId = crmiFoldersTmp.MoveFirstFolder(folderId);
					ArrayList subFolders = new ArrayList();
					// Collection stops at the first id that is zero or below.
					while (subFolderId > 0)
					{
						subFolders.Add(subFolderId);
						subFolderId = crmiFoldersTmp.MoveNextFolder();
					}
					
					// The depth is raised around the recursive call and lowered in finally, so it
					// returns to its old value even when a child throws.
					_DeleteFoldersDepth++;
					try
					{
						DeleteFolders((long[])subFolders.ToArray(typeof(long)));
					}
					finally
					{
						_DeleteFoldersDepth--;
					}
					// The filter is set only now because nested calls have pointed it at their own
					// folders.
					_CrmiRules.FilterFolderId = folderId;
					long ruleId = _CrmiRules.MoveFirstRule();
					while(ruleId > 0)
					{
						// Each rule's TargetComputer is passed to RemoveHost while the rule still
						// exists, before DeleteAllFilteredRules removes it.
						RemoveHost(_CrmiRules.GetRuleProperty("TargetComputer"));
						ruleId = _CrmiRules.MoveNextRule();
					}
					_CrmiRules.DeleteAllFilteredRules();
					_CrmiFolders.DeleteFolder(folderId);
					
					LANDETROLog.LogEntry( LANDETROLogType.gfidebug, "Done deleting the folder {0}.", folderId);
				}
				// Every recursion level saves, so a subtree is saved before its parent is deleted.
				_CrmiRules.SaveUpdates();
				_CrmiFolders.SaveUpdates();


				LANDETROLog.LogEntry( LANDETROLogType.gfidebug, "Delete the folders nodes from the tools tree.");
				// Tree nodes and ids in _Plugin._FoldersIds are removed only after both saves
				// succeed; an exception before this point leaves them in place.
				foreach(long folderId in foldersIds)
				{
					((IPlugin)_Plugin).Framework.DeleteNode(folderId.ToString());
					_Plugin._FoldersIds.Remove(folderId);
				}
			}
			catch (Exception exc) 
			{
				LANDETROLog.LogEntry((LANDETROLogType) LANDETROLogType.gfierror, exc.Message);
				// A nested failure propagates upward; at the outermost level it is logged and
				// swallowed.
				if (_DeleteFoldersDepth > 0)
					throw;
			}
		}

		/// <summary>
		/// Fills every page of a new-folder dialog from FolderDefaults rather than from an existing
		/// folder, with the fields left editable and the name blank. An exception is logged and
		/// stops the filling, leaving later fields as they were.
		/// </summary>
		private void InitializeNewFolderDialog(FolderProperties _dlgFolderProperties)
		{
			LANDETROLog.LogEntry( LANDETROLogType.gfidebug, ">>");
			try
			{

				FolderDefaults crmiDefaults = new FolderDefaults();
				_dlgFolderProperties.Text = _Strings.GetString("IDS_NEW_FOLDER_CAPTION");

				//==========================================================================
				LANDETROLog.LogEntry(LANDETROLogType.gfidebug, "Fill Page 1 - General.");
				//==========================================================================

				_dlgFolderProperties.edFolderName.ReadOnly = false;
				_dlgFolderProperties.edFolderDescription.ReadOnly = false;
				_dlgFolderProperties.edHost.ReadOnly = false;
				_dlgFolderProperties.chkInheritTargetComputer.Enabled = true;

				// get folder info properties
				_dlgFolderProperties.edFolderName.Text = "";
				// Defaults come back as strings; values shown as text go straight into the fields,
				// and check states are derived by comparing with "1".
				_dlgFolderProperties.edHost.Text = crmiDefaults.GetFolderProperty("TargetComputer");
				_dlgFolderProperties.edMinutes.Text = crmiDefaults.GetFolderProperty("FrequencyNumber");
				_dlgFolderProperties.ScanFrequencyUnit = crmiDefaults.GetFolderProperty("FrequencyUnit");
				_dlgFolderProperties.edErrors.Text = crmiDefaults.GetFolderProperty("FailureThreshold");


				// Target-computer inheritance always starts unchecked, whatever the defaults say.
				_dlgFolderProperties.chkInheritTargetComputer.CheckState = CheckState.Unchecked;
				// Each inherit box is checked only when the group's "inherited" value is exactly
				// "1"; any other value, empty included, leaves it unchecked.
				_dlgFolderProperties.chkInheritScanFrequency.CheckState = (crmiDefaults.GetGroupProperty("Frequency", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked;
				_dlgFolderProperties.chkInheritErrorThreshold.CheckState = (crmiDefaults.GetGroupProperty("Threshold", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked;

				//==========================================================================
				LANDETROLog.LogEntry(LANDETROLogType.gfidebug, "Fill Page 2 - Logon Credentials.");
				//==========================================================================

				_dlgFolderProperties.rbAlternativeCred.Checked = (crmiDefaults.GetFolderProperty("RunUnderServiceAccount") == "0");
				// RunUnderServiceAccount values "0", "1" and "2" check the
				// alternative-credentials, NSM-context and certificate options respectively; each
				// of the three radio buttons gets false for any other value.
				_dlgFolderProperties.rbNSMSecurityCtx.Checked = (crmiDefaults.GetFolderProperty("RunUnderServiceAccount") == "1");
				_dlgFolderProperties.rbCertificateAuth.Checked = (crmiDefaults.GetFolderProperty("RunUnderServiceAccount") == "2");
				_dlgFolderProperties.edUserName.Text			= crmiDefaults.GetFolderProperty("AlternativeUser");
				_dlgFolderProperties.edSSHUserName.Text			= crmiDefaults.GetFolderProperty("CertificateUser");
				_dlgFolderProperties.edCertificateFile.Text		= crmiDefaults.GetFolderProperty("CertificateFile");

		
				// The storage is loaded with the static key and IV from NsmStorage before any
				// stored value is read.
				byte[] iv = nsmcrmi.NsmStorage.IV;
				byte[] key = nsmcrmi.NsmStorage.Key;
			
				NsmStorage crmiStorage = new NsmStorage();
				crmiStorage.Load(key, iv);

				// The default password property holds an id into the storage, not the password; an
				// empty id skips the lookup and clears the box.
				string passwdId = crmiDefaults.GetFolderProperty("AlternativePassword");
				if (passwdId.Length > 0)	
					_dlgFolderProperties.edPassword.Text = crmiStorage.GetValue(passwdId);
				else
					_dlgFolderProperties.edPassword.Text = "";

				_dlgFolderProperties.chkInheritCredentials.CheckState = (crmiDefaults.GetGroupProperty("Logon", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked;

				//=====================================================================================
				LANDETROLog.LogEntry(LANDETROLogType.gfidebug, "Fill Page 3 - Actions - Notifications.");
				//=====================================================================================

				_dlgFolderProperties.NotificationData.NotifyWhenCheckFails = (crmiDefaults.GetFolderProperty("NotifyOnFailure") == "1") ? CheckState.Checked : CheckState.Unchecked;
				_dlgFolderProperties.NotificationData.WhenFailSendEmail = (crmiDefaults.GetFolderProperty("SendFailureEmailGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
				_dlgFolderProperties.NotificationData.FailEmailGroup = crmiDefaults.GetFolderProperty("SendFailureEmailGroup");
				_dlgFolderProperties.NotificationData.WhenFailSendNetMsg = (crmiDefaults.GetFolderProperty("SendFailureMessageGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
				_dlgFolderProperties.NotificationData.FailNetMsgGroup = crmiDefaults.GetFolderProperty("SendFailureMessageGroup");
				_dlgFolderProperties.NotificationData.WhenFailSendSMS = (crmiDefaults.GetFolderProperty("SendFailureSMSGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
				_dlgFolderProperties.NotificationData.FailSMSGroup = crmiDefaults.GetFolderProperty("SendFailureSMSGroup");

				// An empty or "once" frequency means a single notification, shown as unchecked
				// mode with "1". Any other value, such as "30", checks the mode and shows "30" as
				// the frequency.
				if ((crmiDefaults.GetFolderProperty("SendFailureFrequency").Length == 0) || (crmiDefaults.GetFolderProperty("SendFailureFrequency") == "once"))
				{
					// send only once
					_dlgFolderProperties.NotificationData.FrequencyMode = CheckState.Unchecked;
					_dlgFolderProperties.NotificationData.NotifyFrequency = "1";
				}
				else
				{
					// send often with a given frequency
					_dlgFolderProperties.NotificationData.FrequencyMode = CheckState.Checked;
					_dlgFolderProperties.NotificationData.NotifyFrequency = crmiDefaults.GetFolderProperty("SendFailureFrequency");
				}

				_dlgFolderProperties.NotificationData.NotifyWhenCheckSucc = (crmiDefaults.GetFolderProperty("NotifyOnRecovery") == "1") ? CheckState.Checked : CheckState.Unchecked;
				_dlgFolderProperties.NotificationData.WhenSuccSendEmail = (crmiDefaults.GetFolderProperty("SendRecoveryEmailGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
				_dlgFolderProperties.NotificationData.SuccEmailGroup = crmiDefaults.GetFolderProperty("SendRecoveryEmailGroup");
				_dlgFolderProperties.NotificationData.WhenSuccSendNetMsg = (crmiDefaults.GetFolderProperty("SendRecoveryMessageGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
				_dlgFolderProperties.NotificationData.SuccNetMsgGroup = crmiDefaults.GetFolderProperty("SendRecoveryMessageGroup");
				_dlgFolderProperties.NotificationData.WhenSuccSendSMS = (crmiDefaults.GetFolderProperty("SendRecoverySMSGroupEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
				_dlgFolderProperties.NotificationData.SuccSMSGroup = crmiDefaults.GetFolderProperty("SendRecoverySMSGroup");

				_dlgFolderProperties.chkInheritActionNotifications.CheckState = (crmiDefaults.GetGroupProperty("ActionsNotifications", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked;

				//==========================================================================
				LANDETROLog.LogEntry(LANDETROLogType.gfidebug, "Fill Page 3 - Actions - Run File.");
				//==========================================================================

				_dlgFolderProperties.ActionsSettings.RunOnFailure = (crmiDefaults.GetFolderProperty("RunOnFailure") == "1") ? CheckState.Checked : CheckState.Unchecked;
				_dlgFolderProperties.ActionsSettings.RunFailureFile = crmiDefaults.GetFolderProperty("RunFailureFile");
				_dlgFolderProperties.ActionsSettings.RunFailureParameters = crmiDefaults.GetFolderProperty("RunFailureParameters");
				_dlgFolderProperties.ActionsSettings.RunFailureFrequency = crmiDefaults.GetFolderProperty("RunFailureFrequency");
				_dlgFolderProperties.ActionsSettings.RunOnRecovery = (crmiDefaults.GetFolderProperty("RunOnRecovery") == "1") ? CheckState.Checked : CheckState.Unchecked;
				_dlgFolderProperties.ActionsSettings.RunRecoveryFile = crmiDefaults.GetFolderProperty("RunRecoveryFile");
				_dlgFolderProperties.ActionsSettings.RunRecoveryParameters = crmiDefaults.GetFolderProperty("RunRecoveryParameters");

				_dlgFolderProperties.chkInheritRunExternal.CheckState = (crmiDefaults.GetGroupProperty("ActionsRun", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked;

				//==========================================================
				LANDETROLog.LogEntry(LANDETROLogType.gfidebug, "Fill Page 3 - Actions - Reboot Options.");
				//==========================================================

				_dlgFolderProperties.RebootSettings.RebootCheckedMachine = (crmiDefaults.GetFolderProperty("RebootCheckedMachine") == "1") ? CheckState.Checked : CheckState.Unchecked;
				_dlgFolderProperties.RebootSettings.RebootMachineEnabled = (crmiDefaults.GetFolderProperty("RebootMachineEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
				_dlgFolderProperties.RebootSettings.RebootMachine = crmiDefaults.GetFolderProperty("RebootMachine");
				_dlgFolderProperties.RebootSettings.RestartServicesEnabled = (crmiDefaults.GetFolderProperty("RestartServicesEnabled") == "1") ? CheckState.Checked : CheckState.Unchecked;
				_dlgFolderProperties.RebootSettings.ServicesOnMachine = crmiDefaults.GetFolderProperty("ServicesOnMachine");
				_dlgFolderProperties.RebootSettings.ServicesList = crmiDefaults.GetFolderProperty("ServicesList");

				_dlgFolderProperties.chkInheriteReboot.CheckState = (crmiDefaults.GetGroupProperty("ActionsReboot", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked;

				//==========================================================
				LANDETROLog.LogEntry(LANDETROLogType.gfidebug, "Fill Page 4 - Dependecies.");
				//==========================================================

				_dlgFolderProperties.DependenciesList = crmiDefaults.GetFolderProperty("RulesIdList");

				// Only "0" selects the all-succeed option; any other value, empty included,
				// selects rbOnlyOne.
				if (crmiDefaults.GetFolderProperty("AllRulesFail") == "0")
					_dlgFolderProperties.rbAllSucceed.Checked = true;
				else
					_dlgFolderProperties.rbOnlyOne.Checked = true;

				_dlgFolderProperties.chkInheritDependencies.CheckState = (crmiDefaults.GetGroupProperty("Dependencies", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked;

				//===========================================================
				LANDETROLog.LogEntry(LANDETROLogType.gfidebug, "Fill Page 5 - Maintenance.");
				//===========================================================

				for (short nDay=1; nDay<=7; nDay++)
				{
					// Day1 to Day7 fill calendar columns 0 to 6, and characters 0 to 23 of each
					// string mark hours 0 to 23, with '1' selecting an hour. Example: in Day3, a
					// '1' at index 5 selects hour 5 in column 2. A string shorter than 24
					// characters leaves that day untouched.
					string dayMaint = crmiDefaults.GetFolderProperty(String.Format("Day{0}", nDay));
					if (dayMaint.Length < 24) continue;

					for (short hour=0; hour<24; hour++)
						_dlgFolderProperties._Calendar.otCalendar.SetSelection(hour, (short) (nDay-1), (char.Parse(dayMaint.Substring(hour, 1)) == '1') ? ((short) 1) : ((short) 0));
				}

				// The maintenance operations default is handed to the dialog as one string.
				_dlgFolderProperties.MaintenanceList = crmiDefaults.GetFolderProperty("MaintenanceOperations");

				_dlgFolderProperties.chkInheriteMaintenance.CheckState = (crmiDefaults.GetGroupProperty("Maintenance", "inherited") == "1") ? CheckState.Checked : CheckState.Unchecked;
			}
			catch (Exception exc) 
			{
				// An error is only logged, so the dialog may open partly filled.
				LANDETROLog.LogEntry((LANDETROLogType) LANDETROLogType.gfierror, exc.Message);
			}
			LANDETROLog.LogEntry(LANDETROLogType.gfidebug, "<<");
		}
		#endregion
	}
}
