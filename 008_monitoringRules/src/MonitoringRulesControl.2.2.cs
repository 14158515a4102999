/*
 * Builds the toolbar and context-menu actions for a list of monitoring rules and folders, and
 * handles the commands those actions trigger. The actions depend on where the user is, read from
 * _FolderId (empty or "0" means the root level), and on what is selected in rulesList. Each
 * command handler works on the shared _CrmiRules / _CrmiFolders stores and the _Data rows behind
 * the virtual list. After changing data, a handler saves through the store and calls UpdateToolbar
 * so the plugin's toolbar matches the new selection. Most handlers catch exceptions and log them
 * through GFILog.LogEntry, so a failed command leaves the UI running.
 */
using System;
using System.Collections;
using System.Timers;
using System.Windows.Forms;
using System.Text;
using System.Resources;
using GarreNo;
namespace monitoringRules
{
	public partial class MonitoringRulesControl : System.Windows.Forms.UserControl
	{
#region Windows Interfaces

        /// <summary>
        /// ActionsCollection contains all the context actions
        /// Initialize the actions properly (checks if a Monitoring Rule or a folder was selected)
        /// </summary>
        /// <param name="actions"></param>
		public void InitializeContextMenuActions(CommInterface.ActionsCollection actions)
		{
			// The collection is emptied first so that repeated calls rebuild the menu instead of
			// appending to the previous one.
			actions.Clear();
			try
			{
				// At the root level only creation, find and refresh are offered; cut, copy, delete
				// and properties need a current folder.
				if (_FolderId.Length==0 ||_FolderId == "0")
				{
					CommInterface.ActionItem item = actions.Add("new", _Strings.GetString("IDS_NEW"), false);
					// Creating folders is allowed only when the "AllowNewFolder" setting is
					// exactly "1".
					if(_Settings.GetString("AllowNewFolder") == "1")
						item.SubActions.Add("newFolder", _Strings.GetString("IDS_FOLDER"), false, new CommInterface.EventOnAction(OnNewFolder));
					item.SubActions.Add("newCheckInComputerDedicated", _Strings.GetString("IDS_RULE"), new CommInterface.EventOnAction(OnNewRule));
					item.SubActions.Add("newWizard", _Strings.GetString("IDS_NEW_BACTH_CHECKS"), true, new CommInterface.EventOnAction(OnNewWizard));
					actions.Add("findFolder", _Strings.GetString("IDS_FIND_FOLDER"), true, imageList.Images[14], new CommInterface.EventOnAction(OnFindFolder));
					actions.Add("refresh", _Strings.GetString("IDS_REFRESH"), true, imageList.Images[8], new CommInterface.EventOnAction(OnRefresh));
				}
				else
				{
					CommInterface.ActionItem item = actions.Add("new", _Strings.GetString("IDS_NEW"), false);
					// Inside a folder, a nested "new folder" entry also needs _ConsultantEdition,
					// on top of the setting.
					if(_Settings.GetString("AllowNewFolder")=="1")
						if(_ConsultantEdition)
							item.SubActions.Add("newFolder", _Strings.GetString("IDS_FOLDER"), false, new CommInterface.EventOnAction(OnNewFolder));
					item.SubActions.Add("newCheckInThisFolder", _Strings.GetString("IDS_RULE"), new CommInterface.EventOnAction(OnNewRule));
					item.SubActions.Add("newWizard", _Strings.GetString("IDS_NEW_BACTH_CHECKS"), true, new CommInterface.EventOnAction(OnNewWizard));
					actions.Add("findFolder", _Strings.GetString("IDS_FIND_FOLDER"), true, imageList.Images[14], new CommInterface.EventOnAction(OnFindFolder));
					
					CommInterface.ActionItem ciCut = actions.Add("cutRules", _Strings.GetString("IDS_CUT"), true, imageList.Images[11], new CommInterface.EventOnAction(OnCut));
					CommInterface.ActionItem ciCopy = actions.Add("copyRules", _Strings.GetString("IDS_COPY"), false, imageList.Images[12], new CommInterface.EventOnAction(OnCopy));
					// The Paste entry is added only while the clipboard holds a CheckData object,
					// so it is absent rather than disabled otherwise.
					if(System.Windows.Forms.Clipboard.GetDataObject().GetDataPresent(typeof(CheckData)))
						actions.Add("pasteChecks", "Paste", false, new CommInterface.EventOnAction(OnPaste));
					// Cut and copy are always added here, but they can be clicked only in the
					// consultant edition.
					ciCut.Enabled = _ConsultantEdition;
					ciCopy.Enabled = _ConsultantEdition;
					actions.Add("deleteFolder", _Strings.GetString("IDS_DELETE"), true, imageList.Images[4], new CommInterface.EventOnAction(OnDeleteFolder));
					actions.Add("refresh", _Strings.GetString("IDS_REFRESH"), false, imageList.Images[8], new CommInterface.EventOnAction(OnRefresh));
					CommInterface.ActionItem properties;
					// Properties is marked Default, so the host can use it as the menu's primary
					// action.
					properties = actions.Add("properties", _Strings.GetString("IDS_PROPERTIES"), true, new CommInterface.EventOnAction(OnFolderProperties));
					properties.Default = true;
				}
			}
			catch(Exception ex)
			{
				// Any failure is only logged, and the collection may be left partly filled.
				GFILog.LogEntry(GFILogType.ConsoleError, ex.Message);
			}
		}

        /// <summary>
        /// InitializeToolbarActions
        /// </summary>
        /// <param name="actions"></param>
		public void InitializeToolbarActions(CommInterface.ActionsCollection actions)
		{
			// Picks one of four builders from the folder level and the selection.
			try
			{
                // A collection created here is local to this call; the caller's reference does not
                // change.
                if (actions == null)
					actions = new CommInterface.ActionsCollection();

				actions.Clear();
				// At the root, a focused list with a selection means folders are selected, because
				// the root level lists folders.
				if(_FolderId.Length==0 ||_FolderId == "0")
				{
					if(this.rulesList.Focused && rulesList.SelectedIndices.Count>0)
						BuildFoldersToolbar(actions);
					else
						BuildMonRuleToolbar(actions);
				}
				else
				{
					// Inside a folder, GetSelectionType tells whether the selection holds folders,
					// rules, or both.
					if(this.rulesList.Focused && rulesList.SelectedIndices.Count>0)
					{
						SelectionType type = GetSelectionType();
						if(type == SelectionType.SingleFolder || type == SelectionType.MultiFolders)
							BuildFoldersToolbar(actions);
						else
						{
							if(type == SelectionType.MultiMixed)
								BuildMixedSelToolbar(actions);
							else
								BuildRulesToolbar(actions);
						}
					}
					else
						BuildFoldersToolbar(actions);
				}
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.ConsoleError, ex.Message);
			}
		}

        /// <summary>
        /// BuildMonRuleToolbar
        /// </summary>
        /// <param name="actions"></param>
		private void BuildMonRuleToolbar(CommInterface.ActionsCollection actions)
		{
			// Root-level toolbar with nothing selected: creation, refresh and find only.
			if(_Settings.GetString("AllowNewFolder")=="1")
				actions.Add("newFolder", _Strings.GetString("IDS_NEW")+" "+_Strings.GetString("IDS_FOLDER"), true, imageList.Images[7], new CommInterface.EventOnAction(OnNewFolder));
			actions.Add("newRule", _Strings.GetString("IDS_NEW")+" "+_Strings.GetString("IDS_RULE"), true, imageList.Images[1], new CommInterface.EventOnAction(OnNewRule));
			actions.Add("newRuleBatch", _Strings.GetString("IDS_NEW_BACTH_CHECKS"), false, imageList.Images[10], new CommInterface.EventOnAction(OnNewWizard));
			actions.Add("refresh", _Strings.GetString("IDS_REFRESH"), true, imageList.Images[8], new CommInterface.EventOnAction(OnRefresh));
			actions.Add("findFolder", _Strings.GetString("IDS_FIND_FOLDER"), true, imageList.Images[14], new CommInterface.EventOnAction(OnFindFolder));
		}

        /// <summary>
        /// BuildFoldersToolbar
        /// </summary>
        /// <param name="actions"></param>
		private void BuildFoldersToolbar(CommInterface.ActionsCollection actions)
		{
			// folder is always true, so comparing GetDataPresent with it gives the same result as
			// GetDataPresent alone.
			bool folder = true;
			bool focused = this.rulesList.Focused;
			CommInterface.ActionItem ciCut = actions.Add("cutRules", _Strings.GetString("IDS_CUT"), true, imageList.Images[11], new CommInterface.EventOnAction(OnCut));
			CommInterface.ActionItem ciCopy = actions.Add("copyRules", _Strings.GetString("IDS_COPY"), false, imageList.Images[12], new CommInterface.EventOnAction(OnCopy));
			CommInterface.ActionItem ciPaste = actions.Add("pasteRules", _Strings.GetString("IDS_PASTE"), false, imageList.Images[13], new CommInterface.EventOnAction(OnPaste));
			ciCut.Enabled = _ConsultantEdition;
			ciCopy.Enabled = _ConsultantEdition;
			// Paste is enabled exactly when the clipboard currently holds CheckData.
			ciPaste.Enabled = System.Windows.Forms.Clipboard.GetDataObject().GetDataPresent(typeof(CheckData))==folder;
			
			// The "new" buttons appear only when no list item is active, because they create items
			// in the current folder.
			if(!focused || rulesList.SelectedIndices.Count==0)
			{
				if(_ConsultantEdition)
					actions.Add("newFolder", _Strings.GetString("IDS_NEW")+" "+_Strings.GetString("IDS_FOLDER"), true, imageList.Images[7], new CommInterface.EventOnAction(OnNewFolder));
				actions.Add("newRule", _Strings.GetString("IDS_NEW")+" "+_Strings.GetString("IDS_RULE"), true, imageList.Images[1], new CommInterface.EventOnAction(OnNewRule));
				actions.Add("newRuleBatch", _Strings.GetString("IDS_NEW_BACTH_CHECKS"), false, imageList.Images[10], new CommInterface.EventOnAction(OnNewWizard));
			}
			// The delete and properties buttons run the folder handlers, which act on the selected
			// folders or on the current folder.
			actions.Add("deleteFolder", _Strings.GetString("IDS_DELETE"), true, imageList.Images[4], new CommInterface.EventOnAction(OnDeleteFolder));
			actions.Add("refresh", _Strings.GetString("IDS_REFRESH"), false, imageList.Images[8], new CommInterface.EventOnAction(OnRefresh));
			actions.Add("properties", _Strings.GetString("IDS_PROPERTIES"), true, imageList.Images[5], new CommInterface.EventOnAction(OnFolderProperties));
			actions.Add("findFolder", _Strings.GetString("IDS_FIND_FOLDER"), true, imageList.Images[14], new CommInterface.EventOnAction(OnFindFolder));
		}

        /// <summary>
        /// BuildRulesToolbar
        /// </summary>
        /// <param name="actions"></param>
		private void BuildRulesToolbar(CommInterface.ActionsCollection actions)
		{
			// monRule is always true, so the paste test reduces to whether the clipboard holds
			// CheckData.
			bool monRule = true;
            CommInterface.ActionItem ciCut = actions.Add("cutRules", _Strings.GetString("IDS_CUT"), true, imageList.Images[11], new CommInterface.EventOnAction(OnCut));
			CommInterface.ActionItem ciCopy = actions.Add("copyRules", _Strings.GetString("IDS_COPY"), false, imageList.Images[12], new CommInterface.EventOnAction(OnCopy));
			CommInterface.ActionItem ciPaste = actions.Add("pasteRules", _Strings.GetString("IDS_PASTE"), false, imageList.Images[13], new CommInterface.EventOnAction(OnPaste));
			ciCopy.Enabled = rulesList.SelectedIndices.Count > 0;
			ciCopy.Enabled = rulesList.SelectedIndices.Count > 0;
			ciPaste.Enabled = System.Windows.Forms.Clipboard.GetDataObject().GetDataPresent(typeof(CheckData))==monRule;
			
			actions.Add("deleteRule", _Strings.GetString("IDS_DELETE"), true, imageList.Images[4], new CommInterface.EventOnAction(OnDeleteRule));
			actions.Add("refresh", _Strings.GetString("IDS_REFRESH"), false, imageList.Images[8], new CommInterface.EventOnAction(OnRefresh));
			actions.Add("properties", _Strings.GetString("IDS_PROPERTIES"), true, imageList.Images[5], new CommInterface.EventOnAction(OnRuleProperties));

			// ImageIndex doubles as the enabled flag: 0 means enabled, and OnDisableRules sets it
			// to 9.
			if(rulesList.SelectedIndices.Count == 1)
			{
				CommInterface.ActionItem toggle;
				// With one selected rule, a single toggle is shown that does the opposite of the
				// rule's current state.
				int rule = _Data[rulesList.SelectedIndices[0]].ImageIndex;
				if (rule == 0) //enabled
					toggle = actions.Add("disable", "Disable", true, imageList.Images[3], new CommInterface.EventOnAction(OnDisableRules));
				else
					toggle = actions.Add("enable", "Enable", true, imageList.Images[2], new CommInterface.EventOnAction(OnEnableRules));
			}
			else
			{
				// Both flags start true, and each selected row clears one of them. Example: one
				// rule at 0 and one at 9 clear both flags, so both buttons are enabled.
				bool allEnabled = true;
				bool allDisabled = true;
				foreach(int i in rulesList.SelectedIndices)
					if(_Data[i].ImageIndex == 0)
						allDisabled = false;
					else
						allEnabled = false;
				CommInterface.ActionItem enableAll = actions.Add("enableAll", "Enable all", true, imageList.Images[2], new CommInterface.EventOnAction(OnEnableRules));
				CommInterface.ActionItem disableAll = actions.Add("disableAll", "Disable all",false, imageList.Images[3], new CommInterface.EventOnAction(OnDisableRules));
				// "Enable all" is greyed out only when every selected rule is already enabled, and
				// "Disable all" only when none is.
				enableAll.Enabled = !allEnabled;
				disableAll.Enabled = !allDisabled;
			}
		}

        /// <summary>
        /// BuildMixedSelToolbar
        /// </summary>
        /// <param name="actions"></param>
		private void BuildMixedSelToolbar(CommInterface.ActionsCollection actions)
		{
			// folder is always true, so paste depends only on the clipboard holding CheckData.
			bool folder = true;
			bool focused = this.rulesList.Focused;
			CommInterface.ActionItem ciCut = actions.Add("cutRules", _Strings.GetString("IDS_CUT"), true, imageList.Images[11], new CommInterface.EventOnAction(OnCut));
			CommInterface.ActionItem ciCopy = actions.Add("copyRules", _Strings.GetString("IDS_COPY"), false, imageList.Images[12], new CommInterface.EventOnAction(OnCopy));
			CommInterface.ActionItem ciPaste = actions.Add("pasteRules", _Strings.GetString("IDS_PASTE"), false, imageList.Images[13], new CommInterface.EventOnAction(OnPaste));
			ciCut.Enabled = _ConsultantEdition;
			ciCopy.Enabled = _ConsultantEdition;
			ciPaste.Enabled = System.Windows.Forms.Clipboard.GetDataObject().GetDataPresent(typeof(CheckData))==folder;
			// This keeps the "deleteFolder" id but calls OnDeleteMixSelection, which handles a
			// selection of both folders and rules.
			actions.Add("deleteFolder", _Strings.GetString("IDS_DELETE"), true, imageList.Images[4], new CommInterface.EventOnAction(OnDeleteMixSelection));
			actions.Add("refresh", _Strings.GetString("IDS_REFRESH"), false, imageList.Images[8], new CommInterface.EventOnAction(OnRefresh));
		}

        /// <summary>
        /// UpdateToolbar
        /// </summary>
		private void UpdateToolbar()
		{
			try
			{
				// The plugin's shared collection is created on first use, so
				// InitializeToolbarActions always receives a non-null instance from here.
				if(_Plugin._ToolbarActions == null)
					_Plugin._ToolbarActions = new CommInterface.ActionsCollection();
				InitializeToolbarActions(_Plugin._ToolbarActions);
				// DoUpdate runs after the rebuild so the host redraws the toolbar from the new set
				// of actions.
				_Plugin._ToolbarActions.DoUpdate();
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.ConsoleError, ex.Message);
			}
		}

		/// <summary>
		/// Reloads the underlying objects with RefreshObj before OnRefresh refills the lists from
		/// them.
		/// </summary>
		public void FullRefresh()
		{
			// RefreshObj runs before OnRefresh so the lists are filled from freshly loaded
			// objects.
			RefreshObj();
			OnRefresh(null);
		}

		private void OnRefresh(object sender)
		{
			// The wait cursor is restored after the catch block, so a failing step still resets it
			// to the arrow.
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			
			try
			{
				// Folders are filled before checks, then the tree, status bar and toolbar are
				// brought up to date from the refreshed lists.
				GFILog.LogEntry(GFILogType.ConsoleDebug, "Fill Folders List");
				FillFoldersList(_FolderId);
				GFILog.LogEntry(GFILogType.ConsoleDebug, "Refresh folders in tree");
				RefreshFoldersInTree();
				GFILog.LogEntry(GFILogType.ConsoleDebug, "Fill Checks List");
				FillChecksList(_FolderId);
				SetStatusBarLicenseLimit();
				UpdateToolbar();
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.ConsoleError, ex.Message);
			}
			this.Cursor = System.Windows.Forms.Cursors.Arrow;
		}

        /// <summary>
        /// Set folder properties
        /// </summary>
        /// <param name="sender"></param>
		private void OnFolderProperties(object sender)
		{
			// An expired license blocks editing; the user gets a warning and no dialog.
			if(_Expired)
				MessageBox.Show(this, _Strings.GetString("IDS_LICENSE_EXP_EDIT_FOLDERS"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			else
			{
				SelectionType type = GetSelectionType();
				if (this.rulesList.Focused && type != SelectionType.SingleFolder && type != SelectionType.MultiFolders)
				{
				}
				// Edit is used when more than one item is selected, and Modify for a single item
				// or the current folder.
				_dlgFolderProperties.Type = (rulesList.SelectedIndices.Count>1) ? EditState.Edit : EditState.Modify;
				// The dialog gets the same stores and host limit as this control, so its changes
				// go to the shared data.
				_dlgFolderProperties._MaxHosts = _MaxHosts;
				_dlgFolderProperties._CrmiFolders = _CrmiFolders;
				_dlgFolderProperties._CrmiRules = _CrmiRules;
				try
				{
					_dlgFolderProperties.Strings = _Strings;
					// Single folder selected: edit that folder, flagged as top level when the list
					// shows the root.
					if(this.rulesList.Focused && type == SelectionType.SingleFolder)
					{
						ItemData data = _Data[rulesList.SelectedIndices[0]];
						_dlgFolderProperties.IsTopLevelFolder = _FolderId.Length == 0 || _FolderId == "0";
						InitializeEditFolderDialog(data.Id, _dlgFolderProperties);
					}
					else
					{
						// Several folders selected: their ids are copied in selection order for a
						// combined edit.
						if(this.rulesList.Focused && type == SelectionType.MultiFolders)
						{
							long[] ids = new long[rulesList.SelectedIndices.Count];
							long last = 0;
							foreach(int i in rulesList.SelectedIndices)
								ids[last++] = _Data[i].Id;
							_dlgFolderProperties.IsTopLevelFolder = _FolderId.Length == 0 || _FolderId == "0";
							InitializeMultipleEditFolderDialog(ids, _dlgFolderProperties);
						}
						else{
							// No folder selection in the list: the current folder itself is
							// edited.
							_dlgFolderProperties.IsTopLevelFolder = _IsTopLevelFolder;
							// This branch needs a numeric _FolderId, and long.Parse throws when it
							// is empty; the exception is logged and the dialog is not shown.
							InitializeEditFolderDialog(long.Parse(_FolderId), _dlgFolderProperties);
						}
					}
				}
				catch(Exception ex)
				{
					GFILog.LogEntry(GFILogType.ConsoleError, ex.Message);
					// Returning here skips the ShowDialog call below when initialization fails.
					return;
				}
				GFILog.LogEntry(GFILogType.ConsoleDebug, "Before Show");
				// The dialog is shown only if initialization succeeded.
				_dlgFolderProperties.ShowDialog(this);
			}
		}

        /// <summary>
        /// Called when new folder menu is clicked
        /// Initilizes the folder dialog
        /// Shows dialog
        /// </summary>
        /// <param name="sender"></param>
		public void OnNewFolder(object sender)
		{
			try
			{
				// An expired license stops folder creation before the dialog is set up.
				if(_Expired)
				{
					MessageBox.Show(this, _Strings.GetString("IDS_LICENSE_EXP_NEW_FOLDER"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				_dlgFolderProperties.Type = EditState.New;
				_dlgFolderProperties._CrmiFolders = _CrmiFolders;
				_dlgFolderProperties._CrmiRules = _CrmiRules;
				_dlgFolderProperties._MaxHosts = _MaxHosts;
				// The new folder goes under the current folder, or under id 0 when at the root
				// (empty _FolderId).
				_dlgFolderProperties.ParentFolderId = (_FolderId.Length == 0) ? 0 : long.Parse(_FolderId);
				_dlgFolderProperties.IsTopLevelFolder = _FolderId.Length == 0 || _FolderId == "0";
				_dlgFolderProperties.Strings = _Strings;
				// A single -1 id is used for a folder being created.
				_dlgFolderProperties.FoldersIds = new long[]{-1};
				
				// The dialog is set up with InitializeNewFolderDialog before it is shown modally.
				InitializeNewFolderDialog(_dlgFolderProperties);
				_dlgFolderProperties.ShowDialog(this);
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.ConsoleError, ex.Message);
			}
		}

        /// <summary>
        /// Called when new wizard menu is clicked
        /// </summary>
        /// <param name="sender"></param>
		public void OnNewWizard(object sender)
		{
			// Same action as the batch-checks menu item: both start the samples wizard.
			StartSamplesWizard();
		}

        /// <summary>
        /// Called when new rule menu is clicked
        /// Initilizes the new check wizard
        /// Shows dialog
        /// </summary>
        /// <param name="sender"></param>
		public void OnNewRule(object sender)
		{
			try
			{
				// An expired license stops the wizard from opening.
				if(_Expired)
				{
					MessageBox.Show(this, _Strings.GetString("IDS_LICENSE_EXP_NEW_CHECK"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				// The hosts list is joined into one string for the debug log only, one "key :
				// value" per line.
				string strHosts = string.Empty;
				IDictionaryEnumerator enumHosts = _HostsList.GetEnumerator();
				while(enumHosts.MoveNext())
					strHosts += string.Format("\n{0} : {1}",enumHosts.Key, enumHosts.Value);
				
				GFILog.LogEntry(GFILogType.ConsoleDebug, "MaxIps: "+ this._MaxHosts.ToString()+" NoConfigured: "+_HostsList.Count);
				GFILog.LogEntry(GFILogType.ConsoleDebug, "Configured IPs: "+strHosts);

				NewCheckWizzard dlgNewWizzard = new NewCheckWizzard();
				dlgNewWizzard.DefSettings = _Settings;	
				dlgNewWizzard._CrmiRules = _CrmiRules;
				dlgNewWizzard._CrmiFolders = _CrmiFolders;
				dlgNewWizzard._HostsList = _HostsList;
				dlgNewWizzard._MaxHosts = _MaxHosts;
				dlgNewWizzard.NestedFoldersEnabled = _ConsultantEdition;
				// Inside a folder, the wizard is seeded with that folder's target computer, id and
				// name.
				if(_FolderId.Length != 0)
				{
					// If the folder id is not found in the store, the wizard opens without folder
					// defaults.
					if(_CrmiFolders.MoveToFolderById(long.Parse(_FolderId)))
					{
						dlgNewWizzard.DefaultFolders = new string[]{_CrmiFolders.GetFolderProperty("TargetComputer")};
						dlgNewWizzard.FolderId = long.Parse(_FolderId);
						dlgNewWizzard.FolderName = _CrmiFolders.GetFolderProperty("Name");
					}
				}
				else
				{
					// At the root with folders selected, each distinct target computer becomes a
					// default. Example: "srv1" and "SRV1" are upper-cased into one "SRV1" entry.
					if(rulesList.SelectedIndices.Count > 0)
					{
						ArrayList target = new ArrayList();
						foreach(int iSel in rulesList.SelectedIndices)
						{
							ItemData temp = _Data[iSel];
							if(_CrmiFolders.MoveToFolderById(temp.Id))
							{
								string tc = _CrmiFolders.GetFolderProperty("TargetComputer").ToUpper();
								// A folder name and id are passed only for a single selection;
								// with several folders only the computer list is set.
								if(rulesList.SelectedItems.Count == 1)
									dlgNewWizzard.FolderName = _CrmiFolders.GetFolderProperty("Name");
								if(target.IndexOf(tc) < 0)
									target.Add(tc);
							}
						}
						dlgNewWizzard.DefaultFolders = (string[])target.ToArray(typeof(string));
						if(rulesList.SelectedIndices.Count == 1)
							dlgNewWizzard.FolderId = _Data[rulesList.SelectedIndices[0]].Id;
					}
				}

				dlgNewWizzard.Strings = _Strings;
				if(dlgNewWizzard.ShowDialog(this) == DialogResult.OK)
				{
					// The wizard's folder store is taken back, because the wizard may have created
					// folders in it.
					_CrmiFolders = dlgNewWizzard._CrmiFolders;
				
					if(dlgNewWizzard._ComputersList != null)
					{
						// Each computer the wizard reports is registered with AddHost, keeping the
						// host count used for the license limit current.
						foreach(string Computer in dlgNewWizzard._ComputersList) 
							AddHost(Computer);

					}
					OnRefresh(null);
					RefreshFoldersInTree();
					// If the wizard picked a folder, the framework is asked to select it in the
					// tree.
					if(dlgNewWizzard.SelectedFolderId.Length != 0)
						_Plugin.Framework.SendRequest(_Plugin, dlgNewWizzard.SelectedFolderId, "select", true);
					SetStatusBarLicenseLimit();
				}
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.ConsoleError, ex.Message);
			}
		}

        /// <summary>
        /// OnDeleteFolder
        /// </summary>
        /// <param name="sender"></param>
		private void OnDeleteFolder(object sender)
		{
			// The second button (No) is the default, so pressing Enter does not delete.
			DialogResult result = MessageBox.Show(this, _Strings.GetString("IDS_CONFIRMATION_DELETE"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);  
			if(result == DialogResult.Yes)
			{
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				try
				{
					// A focused list means the selected rows are deleted; otherwise the current
					// folder itself is deleted.
					if(this.rulesList.Focused)
					{
						long[] arrIds = new long[rulesList.SelectedIndices.Count];
						// The first selected index is remembered so a nearby row can be selected
						// again after the lists are refilled.
						int id = rulesList.SelectedIndices[0];
						for(int i=0; i<rulesList.SelectedIndices.Count; i++)
							if (_Data[rulesList.SelectedIndices[i]].IsFolder == true)
								arrIds[i] = _Data[rulesList.SelectedIndices[i]].Id;
						DeleteFolders(arrIds);
						FillFoldersList(_FolderId);
						FillChecksList(_FolderId);
						// The remembered index is reused if still in range; otherwise the last row
						// is chosen. Example: index 5 in a list now holding 4 rows selects row 3.
						if(this.rulesList.Items.Count>0)
							if (id >= 0 && id < this.rulesList.Items.Count)
							{
								this.rulesList.Items[id].Selected = true;	
								this.rulesList.Items[id].Focused = true;	
							}
							else
							{
								this.rulesList.Items[this.rulesList.Items.Count-1].Selected = true;	
								this.rulesList.Items[this.rulesList.Items.Count-1].Focused = true;	
							}
					}
					else
						DeleteFolders(new long[1]{long.Parse(_FolderId)});
				}
				catch(Exception ex)
				{
					GFILog.LogEntry(GFILogType.ConsoleError, ex.Message);
				}
				finally
				{
					// The finally block restores the cursor even when deletion fails.
					this.Cursor = System.Windows.Forms.Cursors.Arrow;
				}
			}
			// The toolbar is rebuilt whether or not the user confirmed.
			UpdateToolbar();
		}

        /// <summary>
        /// Find folder dialog
        /// </summary>
        /// <param name="sender"></param>
		private void OnFindFolder(object sender)
		{
			// Only one find dialog exists at a time; a closed (disposed) one is recreated, and an
			// open one is brought to the front.
			if(_DlgFindFolder == null || _DlgFindFolder.IsDisposed)
			{
				_DlgFindFolder = new FindFolderDialog();
				// The dialog runs searches by calling FindFolder through its DoFind event.
				_DlgFindFolder.DoFind +=new FindFunction(FindFolder);
				_DlgFindFolder._Strings = _Strings;
				// The owner is the control's third-level parent, and the cast throws if that is
				// not a Form.
				Form temp = (Form)base.Parent.Parent.Parent;
				_DlgFindFolder.Owner = temp;
				_DlgFindFolder.Show();
			}
			else
				_DlgFindFolder.BringToFront();
		}

        /// <summary>
        /// Find folder by search string
        /// </summary>
        /// <param name="searchString"></param>
        /// <param name="matchWholeWord"></param>
        /// <returns></returns>
		private bool FindFolder(string searchString, bool matchWholeWord)
		{
			// Walks folders depth-first starting from the current folder (0 at the root) and
			// selects the first one whose name matches.
			long currentFolderId = _FolderId.Length==0?0:long.Parse(_FolderId);
			long newFolderId = currentFolderId;
			while(newFolderId >=0)
			{
				// The starting folder and id 0 are never compared, so the search only looks at
				// folders after the start.
				if(newFolderId > 0 && newFolderId != currentFolderId)
				{
					_CrmiFolders.MoveToFolderById(newFolderId);
					string name = _CrmiFolders.GetFolderProperty("Name");
					// Whole-word mode is a case-insensitive equality test, and otherwise a
					// case-insensitive substring test. Example: "web" matches "WebServers" only
					// when matchWholeWord is false.
					if((matchWholeWord && string.Compare(searchString, name, true)==0) || (!matchWholeWord && name.ToUpper().IndexOf(searchString.ToUpper()) != -1))
					{
						_Plugin.Framework.SendRequest(_Plugin, newFolderId.ToString(), "select", true);
						return true;
					}
				}
				// A result above zero is followed as the first child; otherwise the walk moves to
				// the next sibling or up a level. Example: root folders 1 and 2, folder 1 holding
				// 3, are visited in the order 1, 3, 2.
				long next = _CrmiFolders.MoveFirstFolder(newFolderId);
				if(next >0)
					newFolderId = next;
				else
					newFolderId = GetNextFolderId(newFolderId);
			}
			return false;
		}

        /// <summary>
        /// Get next folder
        /// </summary>
        /// <param name="currentFolderId"></param>
        /// <returns></returns>
		private long GetNextFolderId(long currentFolderId)
		{
			// Finds the folder that comes after currentFolderId in the depth-first walk, going up
			// through parents as needed; returns -1 at the end.
			long folderId = currentFolderId;
			if(folderId > 0)
			{
				if(_CrmiFolders.MoveToFolderById(folderId))
				{
					// The parent id is read from the "parentid" attribute; long.Parse throws if it
					// is not numeric.
					long parentId = long.Parse(_CrmiFolders.GetFolderAttribute("parentid"));
					if(parentId >=0)
					{
						// The parent's children are scanned until currentFolderId is met; the next
						// MoveNextFolder result is then its following sibling.
						long nextFolderId = _CrmiFolders.MoveFirstFolder(parentId);
						bool found = false;
						while(!found && nextFolderId > 0)
						{
							if(nextFolderId == folderId)
								found = true;
							nextFolderId = _CrmiFolders.MoveNextFolder();
						}
						// With no following sibling, the search moves to the parent's next
						// sibling. Reaching id 0 returns -1 at the first check.
						if(nextFolderId > 0)
							return nextFolderId;
						else
							return GetNextFolderId(parentId);
					}
				}
			}
			return -1;
		}

        /// <summary>
        /// Single rule context menu actions
        /// </summary>
		#region menu actions
		private void menuNewRule_Click(object sender, System.EventArgs e)
		{
			OnNewRule(true);
		}
		private void menuNewFolder_Click(object sender, System.EventArgs e)
		{
			OnNewFolder(sender);
		}
		private void menuDelete_Click(object sender, System.EventArgs e)
		{
			OnDeleteFolder(sender);
		}
		private void menuProperties_Click(object sender, System.EventArgs e)
		{
			OnFolderProperties(sender);
		}
		private void menuNewCheck_Click(object sender, System.EventArgs e)
		{
			OnNewRule(sender);
		}
		private void menuNewBacth_Click(object sender, System.EventArgs e)
		{
			// Same as OnNewWizard, which also only calls StartSamplesWizard.
			StartSamplesWizard();
		}
		private void menuCheckEnable_Click(object sender, System.EventArgs e)
		{
			OnEnableRules(sender);
		}
		private void menuCheckDisable_Click(object sender, System.EventArgs e)
		{
			OnDisableRules(sender);
		}
		private void menuDeleteRules_Click(object sender, System.EventArgs e)
		{
			OnDeleteRule(sender);
		}
		private void menuRuleProperties_Click(object sender, System.EventArgs e)
		{
			OnRuleProperties(sender);
		}
		#endregion

		private void OnDeleteRule(object sender)
		{
			// The rows are deleted only after the user confirms.
			DialogResult result = MessageBox.Show(this, _Strings.GetString("IDS_CONFIRMATION_DEL_CHECKS"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);  
			if(result != DialogResult.Yes)
				return;
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			try
			{
				ArrayList delItems = new ArrayList();
				foreach(int i in rulesList.SelectedIndices)
				{
					// The rule's target computer is released with RemoveHost before the check is
					// deleted, keeping the host count in step.
					if(_CrmiRules.MoveToRuleById(_Data[i].Id))
						RemoveHost(_CrmiRules.GetRuleProperty("TargetComputer"));
					_CrmiRules.DeleteCheck(_Data[i].Id);
					// Rows are collected and removed after the loop, because removing them inside
					// it would shift the indices SelectedIndices still points to.
					delItems.Add(_Data[i]);
				}
				foreach(object data in delItems)
					_Data.Remove(data);
				// The virtual list's ItemCount must match _Data after removal, or the list would
				// ask for rows that no longer exist.
				rulesList.ItemCount = _Data.Count;
				foreach(int i in rulesList.SelectedIndices)
					rulesList.SelectItem(i, false);
				SetStatusBarCounts();
				
				// SaveUpdates writes the deletions to the store after every check in the selection
				// has been deleted.
				_CrmiRules.SaveUpdates();
				rulesList.Refresh();
				UpdateToolbar();
				SetStatusBarLicenseLimit();
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.ConsoleError, ex.Message);
			}
			this.Cursor = System.Windows.Forms.Cursors.Arrow;
		}

		private void OnEnableRules(object sender)
		{
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			try
			{
				// The filter is set to the current folder; at the root (empty _FolderId)
				// long.Parse throws, so nothing changes and the error is logged.
				_CrmiRules.FilterFolderId = long.Parse(_FolderId);
				for(int i = 0; i < rulesList.SelectedIndices.Count; i++)
				{
					// ImageIndex 0 marks the row as enabled for both the icon and the toolbar's
					// toggle logic.
					_Data[rulesList.SelectedIndices[i]].ImageIndex = 0;
					_Data[rulesList.SelectedIndices[i]].Enabled = true;
					_CrmiRules.MoveToRuleById(_Data[rulesList.SelectedIndices[i]].Id);
					// The rule is moved to by id before SetRuleProperty, which writes to the rule
					// the store is positioned on.
					_CrmiRules.SetRuleProperty("","Enabled","1");
				}
				// All changes are saved together after the loop, then the toolbar and list are
				// redrawn to show the new state.
				_CrmiRules.SaveUpdates();
				UpdateToolbar();
				rulesList.Refresh();
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.ConsoleError, ex.Message);
			}
			this.Cursor = System.Windows.Forms.Cursors.Arrow;
		}

		private void OnDisableRules(object sender)
		{
			try
			{
				// Same steps as OnEnableRules, but the cursor is not changed during the update.
				_CrmiRules.FilterFolderId = long.Parse(_FolderId);
				for(int i = 0; i < rulesList.SelectedIndices.Count; i++)
				{
					// ImageIndex 9 marks a disabled rule; any value other than 0 counts as
					// disabled in BuildRulesToolbar.
					_Data[rulesList.SelectedIndices[i]].ImageIndex = 9;
					_Data[rulesList.SelectedIndices[i]].Enabled = false;
					_CrmiRules.MoveToRuleById(_Data[rulesList.SelectedIndices[i]].Id);
					_CrmiRules.SetRuleProperty("","Enabled","0");
				}
				_CrmiRules.SaveUpdates();
				UpdateToolbar();
				rulesList.Refresh();
			}
			catch(Exception ex)
			{
				GFILog.LogEntry(GFILogType.ConsoleError, ex.Message);
			}
		}
	}
	#endregion

}
