/*
 * Drives the rules view of a monitoring console: it picks which toolbar to show from the current
 * folder and list selection, and turns toolbar and menu commands into dialogs and edits of folders
 * and checks. Folder and check data sit in _CrmiFolders and _CrmiRules, which work by moving a
 * cursor (MoveToFolderById, MoveToRuleById) and then reading or writing the current entry. So a
 * move must always come right before the property reads or writes it serves. Rows shown in
 * rulesList come from _Data by index, with ImageIndex 0 marking an enabled check. Most commands
 * end by refilling lists, committing with SaveUpdates and calling UpdateToolbar so the buttons
 * match the new state.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using System.Text;
using System.Collections;
using nsmcrmi;
using CommInterface;
using System.Diagnostics;

namespace monitoringRules
{
	public partial class MonitoringRulesControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Chooses one of four toolbars. An empty _FolderId or "0" means the top level, where a
		/// focused list with a selection gets the folder toolbar and anything else gets the
		/// create-and-find toolbar. Inside a folder, a focused selection is sorted by
		/// GetSelectionType into folders, mixed or checks, and no focused selection gives the
		/// folder toolbar. Errors are logged and never thrown, so the toolbar may be left partly
		/// built.
		/// </summary>
		public void InitializeToolbarActions(ActionsCollection actions)
		{
			try
			{
				if (actions == null) // toolbar
					actions = new ActionsCollection();
			
				// Clearing first means each call rebuilds the set instead of adding to the
				// previous one.
				actions.Clear();

				if((_FolderId.Length == 0) || (_FolderId == "0"))
				{
					if(rulesList.Focused && (rulesList.SelectedIndices.Count > 0))
					{
						BuildFoldersToolbar(actions); // arrangement/ folders
					}
					else
					{
						BuildMonRuleToolbar(actions); // arrangement/ checks
					}
						
				}
				else if(rulesList.Focused && rulesList.SelectedIndices.Count > 0)
				{
					SelectionType selectionType = GetSelectionType();
					if(selectionType == SelectionType.SingleFolder || selectionType == SelectionType.MultiFolders)
					{
						BuildFoldersToolbar(actions);
					}
					else if(selectionType == SelectionType.MultiMixed)
					{
						BuildMixedSelToolbar(actions);
					}
					else
					{
						BuildRulesToolbar(actions);	// in the check list
					}
				}
				else
				{
					BuildFoldersToolbar(actions); // arrangement/ folders
				}
			}
			catch(Exception oexc)
			{
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,oexc.Message);
			}
		}

		private void BuildMonRuleToolbar(ActionsCollection actions)
		{
			// The new-folder button appears only when the "AllowNewFolder" setting is exactly the
			// string "1".
			if(_Settings.GetString("AllowNewFolder") == "1")
			{
				actions.Add("newFolder", _Strings.GetString("IDS_NEW") + " " + _Strings.GetString("IDS_FOLDER"), true, imageList.Images[7], new EventOnAction(OnNewFolder));
			}
			actions.Add("newRule", _Strings.GetString("IDS_NEW") + " " + _Strings.GetString("IDS_RULE"), true, imageList.Images[1], new EventOnAction(OnNewRule));
			actions.Add("newRuleBatch", _Strings.GetString("IDS_NEW_BACTH_CHECKS"), false, imageList.Images[10], new EventOnAction(OnNewWizard));
			actions.Add("refresh", _Strings.GetString("IDS_REFRESH"), true, imageList.Images[8], new EventOnAction(OnRefresh));
			actions.Add("findFolder", _Strings.GetString("IDS_FIND_FOLDER"), true, imageList.Images[14], new EventOnAction(OnFindFolder));
		}

		private void BuildFoldersToolbar(ActionsCollection actions)
		{
		    // pasteEnabled is always true, so the comparison below just tests whether the
		    // clipboard holds CheckData.
		    bool pasteEnabled = true;
            bool enableFolderCopyPaste = rulesList.Focused;
			
			ActionItem cutActItem = actions.Add("cutRules", _Strings.GetString("IDS_CUT"), true, imageList.Images[11], new EventOnAction(OnCut));
			ActionItem copyActItem = actions.Add("copyRules", _Strings.GetString("IDS_COPY"), false, imageList.Images[12], new EventOnAction(OnCopy));
			ActionItem pasteActItem = actions.Add("pasteRules", _Strings.GetString("IDS_PASTE"), false, imageList.Images[13], new EventOnAction(OnPaste));

			// Copy and cut are usable only in the consultant edition; paste depends only on the
			// clipboard contents.
			copyActItem.Enabled  = _ConsultantEdition;
			cutActItem.Enabled   = _ConsultantEdition;
			pasteActItem.Enabled = ClipboardData().GetDataPresent(typeof(CheckData)) == pasteEnabled;

			// no check type selected - this is the case when the user wants to create a folder only or a rule with a custom check type
			if(!enableFolderCopyPaste ||(enableFolderCopyPaste && rulesList.SelectedIndices.Count == 0))
			{
				if(_ConsultantEdition)
				{
					actions.Add("newFolder", _Strings.GetString("IDS_NEW") + " " + _Strings.GetString("IDS_FOLDER"), true, imageList.Images[7], new EventOnAction(OnNewFolder));
				}
				actions.Add("newRule", _Strings.GetString("IDS_NEW") + " " + _Strings.GetString("IDS_RULE"), true, imageList.Images[1], new EventOnAction(OnNewRule));
				actions.Add("newRuleBatch", _Strings.GetString("IDS_NEW_BACTH_CHECKS"), false, imageList.Images[10], new EventOnAction(OnNewWizard));
			}
			
			// Delete and properties act on the selected folders, or on the current folder when the
			// list has no focus, as OnDeleteFolder and OnFolderProperties decide.
			actions.Add("deleteFolder", _Strings.GetString("IDS_DELETE"), true, imageList.Images[4], new EventOnAction(OnDeleteFolder));
			actions.Add("refresh", _Strings.GetString("IDS_REFRESH"), false, imageList.Images[8], new EventOnAction(OnRefresh));
			actions.Add("properties", _Strings.GetString("IDS_PROPERTIES"), true, imageList.Images[5], new EventOnAction(OnFolderProperties));
			actions.Add("findFolder", _Strings.GetString("IDS_FIND_FOLDER"), true, imageList.Images[14], new EventOnAction(OnFindFolder));
		}

		private void BuildRulesToolbar(ActionsCollection actions)
		{
		    bool pasteEnabled = true;
			
			ActionItem cutActItem = actions.Add("cutRules", _Strings.GetString("IDS_CUT"), true, imageList.Images[11], new EventOnAction(OnCut));
			ActionItem copyActItem = actions.Add("copyRules", _Strings.GetString("IDS_COPY"), false, imageList.Images[12], new EventOnAction(OnCopy));
			ActionItem pasteActItem = actions.Add("pasteRules", _Strings.GetString("IDS_PASTE"), false, imageList.Images[13], new EventOnAction(OnPaste));
	
			// Copy is enabled only with at least one selected row; cut keeps the state it was
			// added with.
			copyActItem.Enabled = rulesList.SelectedIndices.Count > 0;
			copyActItem.Enabled = rulesList.SelectedIndices.Count > 0;
			pasteActItem.Enabled = ClipboardData().GetDataPresent(typeof(CheckData)) == pasteEnabled;

			actions.Add("deleteRule", _Strings.GetString("IDS_DELETE"), true, imageList.Images[4], new EventOnAction(OnDeleteRule));
			actions.Add("refresh", _Strings.GetString("IDS_REFRESH"), false, imageList.Images[8], new EventOnAction(OnRefresh));
			actions.Add("properties", _Strings.GetString("IDS_PROPERTIES"), true, imageList.Images[5], new EventOnAction(OnRuleProperties));

			// Check the actual image of the selected rules
			if (rulesList.SelectedIndices.Count == 1)
			{
				int imgIndex = _Data[rulesList.SelectedIndices[0]].ImageIndex;
					
				if(imgIndex == 0) // enabled	
				{
					actions.Add("disable", "Disable", true, imageList.Images[3], new EventOnAction(OnDisableRules));
				}
				else
				{
					actions.Add("enable", "Enable", true, imageList.Images[2], new EventOnAction(OnEnableRules));
				}
			}
			else
			{
				// enableEnable stays true only if every selected check is enabled, and
				// enableDisable only if every one is disabled. For example, with one enabled and
				// one disabled check both flags end false, so both "Enable all" and "Disable all"
				// are usable.
				bool enableEnable = true;
				bool enableDisable = true;
				
				foreach (int index in rulesList.SelectedIndices)
				{
					if( _Data[index].ImageIndex == 0)
					{
						enableDisable = false;
					}
					else
					{
						enableEnable = false;
					}
				}
			
				ActionItem enableItem = actions.Add("enableAll", "Enable all", true, imageList.Images[2], new EventOnAction(OnEnableRules));
				ActionItem disableItem = actions.Add("disableAll", "Disable all", false, imageList.Images[3], new EventOnAction(OnDisableRules));

				enableItem.Enabled = !enableEnable;
				disableItem.Enabled = !enableDisable;
			}		
		}

		/// <summary>
		/// A mixed selection of folders and checks gets only clipboard actions, a combined delete
		/// and refresh.
		/// </summary>
		private void BuildMixedSelToolbar(ActionsCollection actions)
		{
			bool pasteEnabled = true;
			bool focused	= rulesList.Focused;
			ActionItem cutActItem = actions.Add("cutRules", _Strings.GetString("IDS_CUT"), true, imageList.Images[11], new EventOnAction(OnCut));
			ActionItem copyActItem = actions.Add("copyRules", _Strings.GetString("IDS_COPY"), false, imageList.Images[12], new EventOnAction(OnCopy));
			ActionItem pasteActItem = actions.Add("pasteRules", _Strings.GetString("IDS_PASTE"), false, imageList.Images[13], new EventOnAction(OnPaste));
			
			copyActItem.Enabled = _ConsultantEdition;
			cutActItem.Enabled = _ConsultantEdition;
			pasteActItem.Enabled = ClipboardData().GetDataPresent(typeof(CheckData)) == pasteEnabled;

			actions.Add("deleteFolder", _Strings.GetString("IDS_DELETE"), true, imageList.Images[4], new EventOnAction(OnDeleteMixSelection));
			actions.Add("refresh", _Strings.GetString("IDS_REFRESH"), false, imageList.Images[8], new EventOnAction(OnRefresh));
		}

		private void UpdateToolbar()
		{
			try
			{
				// The plugin's shared collection is created on first use so that the rebuild below
				// fills the same object the host framework displays; DoUpdate then pushes the
				// change.
				if (_Plugin._ToolbarActions == null)
					_Plugin._ToolbarActions=new ActionsCollection();
				
				InitializeToolbarActions(_Plugin._ToolbarActions);
				_Plugin._ToolbarActions.DoUpdate();
			}
			catch(Exception oexc)
			{
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,oexc.Message);
			}
		}

		/// <summary>
		///Load needed information, and refresh the folders and Rules
		/// </summary>
		public void FullRefresh()
		{
			// RefreshObj runs first so the list and tree refill below read the reloaded data.
			RefreshObj();
			OnRefresh(null);
		}

		// Refresh
		private void OnRefresh(object sender)
		{
			this.Cursor = Cursors.WaitCursor;
			try 
			{
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Debug,"Fill Folders List");
				FillFoldersList(_FolderId);
				// Refersh folders in the tree
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Debug,"Refresh folders in tree");
				RefreshFoldersInTree();

				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Debug,"Fill Checks List");
				FillChecksList(_FolderId);
				SetStatusBarLicenseLimit();

				UpdateToolbar();
			}
			catch(Exception oexc)
			{
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,oexc.Message);
			}
			this.Cursor = Cursors.Arrow;
		}

		private void OnFolderProperties(object sender)
		{
			if (_Expired)
			{
				MessageBox.Show(this, _Strings.GetString("IDS_LICENSE_EXP_EDIT_FOLDERS"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			SelectionType selType = GetSelectionType();

			// More than one selected row puts the dialog into multi-edit mode whatever the
			// selection holds.
			_dlgFolderProperties.Type    = ( rulesList.SelectedIndices.Count >1 ) ? EditState.Edit_Multiple: EditState.Edit;

			_dlgFolderProperties._MaxHosts = _MaxHosts;
			_dlgFolderProperties._CrmiFolders = _CrmiFolders;
			_dlgFolderProperties._CrmiRules = _CrmiRules;


			try
			{
				_dlgFolderProperties.Strings = _Strings;

				// A focused single folder edits that folder and a focused set of folders edits all
				// of them. Every other case edits the current folder itself, which long.Parse
				// needs to be a numeric _FolderId.
				if(rulesList.Focused && selType == SelectionType.SingleFolder)
				{
					ItemData itemData = (ItemData)_Data[rulesList.SelectedIndices[0]];
					// Selected rows are children of _FolderId, so they are top-level exactly when
					// the current folder is empty or "0".
					_dlgFolderProperties.IsTopLevelFolder = ((_FolderId.Length == 0 || _FolderId == "0") ? true : false);

					InitializeEditFolderDialog(itemData.Id, _dlgFolderProperties);
				}
				else if(rulesList.Focused && selType == SelectionType.MultiFolders)
				{
					long [] folderIds = new long[rulesList.SelectedIndices.Count];
					long count = 0;
					foreach(int indx in rulesList.SelectedIndices)
						folderIds[count++] = ((ItemData)_Data[indx]).Id;
					_dlgFolderProperties.IsTopLevelFolder = ((_FolderId.Length == 0 || _FolderId == "0") ? true : false);

					InitializeMultipleEditFolderDialog( folderIds, _dlgFolderProperties);
				}
				else
				{
					_dlgFolderProperties.IsTopLevelFolder = _IsTopLevelFolder;
					InitializeEditFolderDialog(long.Parse(_FolderId), _dlgFolderProperties);
				}

			}
			catch(Exception oexc)
			{
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,oexc.Message);
				return;
			}

			GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Debug, "Before Show");
			// The dialog is shown only when setting it up succeeded; otherwise the exception is
			// logged and nothing is shown.
			_dlgFolderProperties.ShowDialog(this);
		}

		public void OnNewFolder(object sender)
		{
			try
			{
				if (_Expired)
				{
					MessageBox.Show(this, _Strings.GetString("IDS_LICENSE_EXP_NEW_FOLDER"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				_dlgFolderProperties.Type    = EditState.New;
				_dlgFolderProperties._CrmiFolders = _CrmiFolders;
				_dlgFolderProperties._CrmiRules = _CrmiRules;
				_dlgFolderProperties._MaxHosts = _MaxHosts;
				// The new folder becomes a child of the current folder; FoldersIds of {-1} marks
				// that there is no existing folder yet.
				_dlgFolderProperties.ParentFolderId = (_FolderId.Length == 0) ? 0 : long.Parse(_FolderId);
				_dlgFolderProperties.FoldersIds = new long[]{-1};
				_dlgFolderProperties.IsTopLevelFolder = ((_FolderId.Length == 0 || _FolderId == "0") ? true : false);

				_dlgFolderProperties.Strings = _Strings;

				InitializeNewFolderDialog(_dlgFolderProperties);

				_dlgFolderProperties.ShowDialog(this);
			}
			catch(Exception oexc)
			{
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,oexc.Message);
			}
		}

		public void OnNewWizard(object sender)
		{
			StartSamplesWizard();
		}

		/// <summary>
		/// sender is never read, so menu handlers may pass any value.
		/// </summary>
		public void OnNewRule(object sender)
		{
			try
			{
				if (_Expired)
				{
					MessageBox.Show(this, _Strings.GetString("IDS_LICENSE_EXP_NEW_CHECK"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			
				string s = String.Empty;
				// The configured hosts are joined only for the debug log next to the licence
				// maximum, one "key : value" line per entry.
				IDictionaryEnumerator en = _HostsList.GetEnumerator();
				while(en.MoveNext()) 
				{
					s+=String.Format("\n{0} : {1}",en.Key, en.Value);
				}
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Debug, "MaxIps: " + _MaxHosts.ToString() +
                    " NoConfigured: " + _HostsList.Count);

                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Debug, "Configured IPs: " + s);

				NewCheckWizzard dlg = new NewCheckWizzard();
                dlg.DefSettings = _Settings;
                dlg._CrmiRules = _CrmiRules;
                dlg._CrmiFolders = _CrmiFolders;

				dlg._HostsList = _HostsList;
				dlg._MaxHosts = _MaxHosts;
				dlg.NestedFoldersEnabled = _ConsultantEdition;
				// if folder selected
				if (this._FolderId.Length != 0)
				{
					if(_CrmiFolders.MoveToFolderById(long.Parse(_FolderId)))
					{
						dlg.DefaultFolders = new string[]{_CrmiFolders.GetFolderProperty("TargetComputer")};
						dlg.FolderId = long.Parse(_FolderId); // selected folderId
						dlg.FolderName = _CrmiFolders.GetFolderProperty("Name");
					}
				}
				else if(rulesList.SelectedIndices.Count != 0)
				{
					ArrayList foldersNames = new ArrayList();
					foreach (int index in rulesList.SelectedIndices)
					{
						ItemData _itemData = (ItemData)_Data[index];
						if(_CrmiFolders.MoveToFolderById(_itemData.Id))
						{
							// Target names are upper-cased before the duplicate test. For example,
							// selected folders aimed at "srv1", "SRV1" and "srv2" give the
							// defaults {"SRV1", "SRV2"}.
							string folderName = _CrmiFolders.GetFolderProperty("TargetComputer").ToUpper();
							
							if(rulesList.SelectedItems.Count == 1)
								dlg.FolderName = _CrmiFolders.GetFolderProperty("Name"); 

							if(foldersNames.IndexOf(folderName) < 0)
								foldersNames.Add(folderName);
						}
					}
					dlg.DefaultFolders = (string[])foldersNames.ToArray(typeof(string));

					//Set the folder id only if one folder is selected - because when
					// we have selected many folders we can't assign new checks to 
					// one folder spefically
					if(rulesList.SelectedIndices.Count == 1)
						dlg.FolderId = ((ItemData)_Data[rulesList.SelectedIndices[0]]).Id; 
				}

				dlg.Strings = _Strings;
				
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					// The wizard may have changed the folder data, so its instance replaces ours
					// before anything is refreshed.
					this._CrmiFolders = dlg._CrmiFolders;

					if(dlg._ComputersList != null)
					{
						foreach(string host  in dlg._ComputersList)
						{
							// Each computer the wizard used goes through AddHost, so the host
							// count that is checked against _MaxHosts stays current.
							AddHost(host);
						}
					}

					OnRefresh(null);
					RefreshFoldersInTree();
					
					//Select the folder in the folders tree if possible
					if(dlg.SelectedFolderId.Length != 0)
					{
						// Asks the host framework to select the new check's folder in the tree.
						_Plugin.Framework.SendRequest(_Plugin, dlg.SelectedFolderId, "select", true);
					}
					SetStatusBarLicenseLimit();
				}
			}
			catch(Exception oexc)
			{
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,oexc.Message);
			}
		}

		private void OnDeleteFolder(object sender)
		{
			// Read before the question box, which takes the focus away from the list.
			bool listFocused = rulesList.Focused;
			DialogResult res = MessageBox.Show(this, _Strings.GetString("IDS_CONFIRMATION_DELETE"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			if(res == DialogResult.Yes )
			{
				this.Cursor = Cursors.WaitCursor;

				try
				{
                    // Without list focus the delete applies to the current folder itself. With
                    // focus it applies to the selected rows, and rows that are not folders keep
                    // the default 0 in their slot.
                    if (!listFocused)
                    {
                    long[] foldersIds = new long[1];
					foldersIds[0] = long.Parse(_FolderId);

					DeleteFolders(foldersIds);
				}
				else
				{
					int selCount = rulesList.SelectedIndices.Count;

					long [] foldersIds = new long[selCount];
					
					// The first selected index is kept so a nearby row can be selected again after
					// the lists are refilled.
					int selectedIndx = rulesList.SelectedIndices[0];
					for (int i =0; i < selCount; i++)
					{
						if(_Data[rulesList.SelectedIndices[i]].IsFolder == true)
						{
							foldersIds[i] = _Data[rulesList.SelectedIndices[i]].Id;
						}
					}

					DeleteFolders(foldersIds);

					FillFoldersList(_FolderId);
				FillChecksList(_FolderId);
                        if (rulesList.Items.Count > 0)
                        {
						// Reselects the same position if it still exists, or else the last row.
						// For example, with rows 0 to 4, row 4 selected and two folders deleted,
						// three rows remain and row 2 gets selected.
						if(selectedIndx >=0 && selectedIndx < rulesList.Items.Count )
						{
							rulesList.Items[selectedIndx].Selected = true;
                            rulesList.Items[selectedIndx].Focused = true;
                        }
                        else
                        {
                            rulesList.Items[rulesList.Items.Count - 1].Selected = true;
                            rulesList.Items[rulesList.Items.Count - 1].Focused = true;
						}
					}
				}
                }
				catch(Exception oexc)
				{
					GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,oexc.Message);
				}
				finally
				{
					this.Cursor = Cursors.Arrow;
				}
			}
			// Runs whether or not the user confirmed, so the toolbar always reflects the current
			// selection.
			UpdateToolbar();
		}


        private void OnFindFolder(object sender)
        {
            // One modeless find dialog is reused; a new one is made only when none exists or the
            // last one was closed and disposed.
            if (null == _DlgFindFolder || _DlgFindFolder.IsDisposed)
            {
				_DlgFindFolder = new FindFolderDialog();
                _DlgFindFolder.DoFind += new FindFunction(FindFolder);
				_DlgFindFolder._Strings = _Strings;
				// The owner is the form three parents up, so the dialog stays with the main window
				// while the user keeps working.
				_DlgFindFolder.Owner = (Form)this.Parent.Parent.Parent;
				_DlgFindFolder.Show();
			}
            else
            {
                _DlgFindFolder.BringToFront();
            }
        }

        /// <summary>
        /// Walks the folder tree depth-first in pre-order, starting after the current folder (0
        /// when none), and selects the first folder whose name matches. A whole-word search needs a
        /// case-insensitive equal name; otherwise a case-insensitive substring is enough. The walk
        /// ends with false when GetNextFolderId returns -1.
        /// </summary>
        private bool FindFolder(string searchString, bool matchWholeWord)
			{
			long currentFolderId = (_FolderId.Length == 0)?0 : long.Parse(_FolderId);
			long nextFolderId = currentFolderId;

			while (nextFolderId >= 0)
				{
				// The starting folder and id 0 are stepped through but never tested, so a search
				// never matches where it begins.
				if ( (nextFolderId > 0 ) && (nextFolderId != currentFolderId))
					{
					_CrmiFolders.MoveToFolderById(nextFolderId);
					// The name must be read here, because MoveFirstFolder below moves the shared
					// folder cursor.
					string folderName = _CrmiFolders.GetFolderProperty("Name");
					bool foundIt = (matchWholeWord && string.Compare(searchString, folderName, true) == 0) ||	// match whole word
									(!matchWholeWord && folderName.ToUpper().IndexOf(searchString.ToUpper()) != -1);
						
					if (foundIt)
						{
                        _Plugin.Framework.SendRequest(_Plugin, nextFolderId.ToString(), "select", true);
						return true;
						}
					}

				// Children are visited before siblings; a non-positive first-child id means there
				// are none.
				long childrenFirstId = _CrmiFolders.MoveFirstFolder(nextFolderId);
				if (childrenFirstId > 0)
					{
					// go deeper
					nextFolderId = childrenFirstId;
					}
				else
					{
					// move to the next one
					nextFolderId = GetNextFolderId(nextFolderId);
					}
				}

			return false;
			}

		/// <summary>
		/// Returns the folder after currentFolderId in pre-order once its subtree is done: its next
		/// sibling, else the next sibling of the nearest ancestor that has one, else -1. Ids of 0
		/// or less, or ids the folder store cannot find, give -1, and this is how the walk in
		/// FindFolder stops.
		/// </summary>
		private long GetNextFolderId(long currentFolderId)
			{
			long folderId = currentFolderId;
			if ( ( folderId > 0) && _CrmiFolders.MoveToFolderById(folderId))
				{
				long parentId = long.Parse(_CrmiFolders.GetFolderAttribute("parentid"));
				if (parentId >= 0)
					{
					long nextId = _CrmiFolders.MoveFirstFolder(parentId);
					bool itFoundIt = false;
					// Scans the parent's children until the current one is passed; because
					// MoveNextFolder runs once more after the match, nextId ends on the following
					// sibling. For example, with children 7, 9 and 12 and current 9, the loop
					// stops holding 12.
					while(!itFoundIt && (nextId > 0))
						{
						if (nextId == folderId)
							{
							itFoundIt = true;
							}
						nextId = _CrmiFolders.MoveNextFolder();
						}
					if (nextId > 0)
						{
						return nextId;
						}

					// There is no later sibling, so the search climbs one level and looks for the
					// parent's next sibling.
					return GetNextFolderId(parentId);
					}
				}
			return -1;
			}

		private void menuNewRule_Click(object sender, System.EventArgs e)
		{
			OnNewRule((object) true);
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

		/// <summary>
		/// Deletes every selected check after a Yes, releases its target host, drops the rows and
		/// commits.
		/// </summary>
		private void OnDeleteRule(object sender)
		{

            DialogResult res = MessageBox.Show(this, _Strings.GetString("IDS_CONFIRMATION_DEL_CHECKS"),
                _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if(res != DialogResult.Yes )
				return;

			this.Cursor = Cursors.WaitCursor;
			try
			{
				ArrayList _delItems = new ArrayList();
				foreach (int index in rulesList.SelectedIndices)
				{
					// Reduce the host count
					if(_CrmiRules.MoveToRuleById(_Data[index].Id))
					{
						RemoveHost(_CrmiRules.GetRuleProperty("TargetComputer"));
					}

					_CrmiRules.DeleteCheck(_Data[index].Id);
					_delItems.Add(_Data[index]);
				}
				// Rows are removed from _Data only after the loop, so the selected indices stay
				// valid while it runs.
				foreach (object delVar in _delItems)
				{
                    _Data.Remove(delVar);
				}
				// The virtual list takes its row count from ItemCount, which must match _Data
				// before it redraws.
				rulesList.ItemCount = _Data.Count;

                // Deselect the deleted items so the Enable and Disable buttons stay usable
                foreach (int index in rulesList.SelectedIndices)
                {
                    rulesList.SelectItem(index, false);
                }
                SetStatusBarCounts();
				// Deletions take effect in storage only once SaveUpdates runs, after the whole
				// batch.
				_CrmiRules.SaveUpdates();
				rulesList.Refresh();
				UpdateToolbar();		
				SetStatusBarLicenseLimit();
			}
			catch(Exception oexc)
			{
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,oexc.Message);
			}
			finally
			{
				this.Cursor = Cursors.Arrow;
			}
		}

		private void OnEnableRules(object sender)
		{
			this.Cursor = Cursors.WaitCursor;
			try
			{
				// FilterFolderId is set from the current folder before any rule is looked up, so
				// long.Parse needs a numeric _FolderId.
				_CrmiRules.FilterFolderId = long.Parse(_FolderId);

				for(int i=0; i < rulesList.SelectedIndices.Count; ++i )
				{
					// ImageIndex 0 is the enabled icon that BuildRulesToolbar tests, and the row
					// is updated along with the stored property.
					_Data[rulesList.SelectedIndices[i]].ImageIndex = 0;
					_Data[rulesList.SelectedIndices[i]].Enabled = true;
					_CrmiRules.MoveToRuleById(_Data[rulesList.SelectedIndices[i]].Id);
					// With an empty first argument the property is written to the rule that
					// MoveToRuleById just made current.
					_CrmiRules.SetRuleProperty("", "Enabled", "1");
				}
				
				_CrmiRules.SaveUpdates();

				UpdateToolbar();

				rulesList.Refresh();
			}
			catch(Exception oexc)
			{
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,oexc.Message);
			}
			this.Cursor = Cursors.Arrow;
		}

		private void OnDisableRules(object sender)
		{
			try
			{
				_CrmiRules.FilterFolderId = long.Parse(_FolderId);

				for(int i=0; i < rulesList.SelectedIndices.Count; ++i )
				{
					// ImageIndex 9 is the disabled icon; anything other than 0 is treated as
					// disabled by the toolbar.
					_Data[rulesList.SelectedIndices[i]].ImageIndex = 9;
					_Data[rulesList.SelectedIndices[i]].Enabled = false;
					_CrmiRules.MoveToRuleById(_Data[rulesList.SelectedIndices[i]].Id);
					_CrmiRules.SetRuleProperty("", "Enabled", "0");
				}

				// All changes are committed in one call after the loop.
				_CrmiRules.SaveUpdates();

				UpdateToolbar();

				rulesList.Refresh();
			}
			catch(Exception oexc)
			{
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,oexc.Message);
			}
		}

		private void OnRuleProperties(object sender)
		{
			if (_Expired)
			{
				MessageBox.Show(this, _Strings.GetString("IDS_LICENSE_EXP_EDIT_CHECK"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			try
			{
				_dlgCheckProperties.Type = rulesList.SelectedIndices.Count > 1? EditState.Edit_Multiple : EditState.Edit;

				_dlgCheckProperties.FolderId = long.Parse(_FolderId);
				_dlgCheckProperties._CrmiCheckTypes = _CrmiCheckTypes;
				_dlgCheckProperties._CrmiRules = _CrmiRules;
				_dlgCheckProperties._CrmiFolders = _CrmiFolders;
				_dlgCheckProperties.Strings = _Strings;
                _dlgCheckProperties._MaxHosts = _MaxHosts;

			if(_FolderId.Length != 0)
            {
					if (rulesList.SelectedIndices.Count == 1)
					{
						ItemData itemData = (ItemData)_Data[rulesList.SelectedIndices[0]];

						// A non-zero TargetMachine or Credentials value on the row means the check
						// uses a target host or credentials.
						_dlgCheckProperties.UsesTargetHost = !(itemData.TargetMachine == 0);
						_dlgCheckProperties.UsesCredentials = !(itemData.Credentials == 0);

						GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Debug, "Inialize Edit Check Dialog {0}", itemData.Id);

						InitializeEditCheckDialog(itemData.Id, _dlgCheckProperties);
					}
					else if(rulesList.SelectedIndices.Count > 1)
					{
						long[] checkIds = new long[rulesList.SelectedIndices.Count];
						long count = 0;
						bool usesTargetHost = false;
						bool usesCreds = false;

						// For multi-edit each flag is true if any selected check uses it. For
						// example, three checks where only one has credentials give
						// UsesCredentials true.
						foreach(int indx in rulesList.SelectedIndices)
						{
							ItemData itemData = (ItemData)_Data[indx];
							checkIds[count++] = itemData.Id;
							if(itemData.TargetMachine != 0) 
								usesTargetHost = true;
							if(itemData.Credentials != 0) 
								usesCreds = true;
						}
						InitializeMultipleEditChecksDialog(checkIds, _dlgCheckProperties);

						_dlgCheckProperties.UsesTargetHost = usesTargetHost;
						_dlgCheckProperties.UsesCredentials = usesCreds;

					}
				}

				_dlgCheckProperties.PluginLoaded = false;
				// The dialog is shown modally over the main form found three parents up, after
				// PluginLoaded is set false.
				_dlgCheckProperties.Owner = (Form)this.Parent.Parent.Parent;
				_dlgCheckProperties.ShowDialog(this);
			}
			catch(Exception oexc)
			{
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,oexc.Message);
			}
			this.Cursor = Cursors.Arrow;
		}

		/// <summary>
		/// Runs an immediate monitoring pass for the first selected check, titled with its name. A
		/// selection must exist, or reading index 0 throws.
		/// </summary>
		private void menuMonitorNow_Click(object sender, System.EventArgs e)
		{
			// get the check type
			MonitorNowDlg dlg = new MonitorNowDlg();
			dlg._Strings = _Strings;
			dlg.Text = _Strings.GetFormatedString("IDS_MONITORING", new object[1]{_Data[rulesList.SelectedIndices[0]].Name});
			dlg.CheckId = _Data[rulesList.SelectedIndices[0]].Id;
			dlg.CrmiRules = _CrmiRules;
			dlg.ShowDialog();
		}

		private void menuRename_Click(object sender, System.EventArgs e)
		{
            // Starts in-place editing of the first selected row's label, which needs at least one
            // selected row.
            rulesList.EditLabel(rulesList.SelectedIndices[0]);
		}
	}
}
