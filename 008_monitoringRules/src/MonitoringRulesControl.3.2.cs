/*
 * Backs the rules list pane: it fills a virtual list from the folder and rule stores, answers the
 * list's text and image queries, sorts rows, builds context menus, and opens edit dialogs and
 * deletes. _Data is the shared row list, and each row is an ItemData built by FillFoldersList or
 * FillChecksList. rulesList.ItemCount is reset after every change to _Data so the virtual list
 * asks only for rows that exist. Selection changes restart a timer whose tick updates the toolbar,
 * and a right-click goes through GetSelectionType to one of six menu builders. Changes go through
 * _CrmiRules and _CrmiFolders and are persisted with SaveUpdates, while RefreshFoldersInTree
 * matches the framework tree to the cached _Plugin._FoldersIds.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

using CommInterface;
using GarreNo;
using nsmcrmi;
using Microsoft.Win32;
using monitoringRules.VirtualListView;

namespace monitoringRules
{
	public partial class MonitoringRulesControl : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Opens the check properties dialog for the current selection. With an expired license it
        /// only shows a warning. Otherwise it sets up the dialog for single or multi edit, passes
        /// in the store objects and limits, and sets the target-host and credential flags from the
        /// selected rows. Any exception is logged and swallowed, so the dialog simply does not
        /// appear.
        /// </summary>
        private void OnRuleProperties(Object sender)
        {

            if (_Expired)
            {
                MessageBox.Show(this,_Strings.GetString("IDS_LICENSE_EXP_EDIT_CHECK"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {

                try
                {
                    // Two or more selected rows select multi-edit; zero or one selects single
                    // edit.
                    _dlgCheckProperties.Type = (EditState)((rulesList.SelectedIndices.Count > 1) ? EditState.ModeMultiEdit : EditState.ModeSingleEdit);
                    // long.Parse throws FormatException on an empty _FolderId, so the catch below
                    // logs it and the dialog is not shown.
                    _dlgCheckProperties.FolderId = long.Parse(_FolderId);

                    _dlgCheckProperties._CrmiCheckTypes = _CrmiCheckTypes;
                    _dlgCheckProperties._CrmiRules = _CrmiRules;
                    _dlgCheckProperties._CrmiFolders = _CrmiFolders;
                    _dlgCheckProperties.Strings = _Strings;
                    _dlgCheckProperties._MaxHosts = _MaxHosts;


                    if (_FolderId.Length != 0)
                    {

                        if (rulesList.SelectedIndices.Count == 1)
                        {
                            ItemData id = _Data[rulesList.SelectedIndices[0]];

                            // FillChecksList stores 0 when the check type does not use the field,
                            // 1 when it is inherited and 2 when it is set on the check itself. Any
                            // nonzero value makes the dialog show that field.
                            _dlgCheckProperties.UsesTargetHost = id.TargetMachine != 0;
                            _dlgCheckProperties.UsesCredentials = id.Credentials != 0;


                            GFILog.LogEntry(GFILogType.gfiltDETAIL, "Inialize Edit Check Dialog {0}", id.Id);

                            InitializeEditCheckDialog(id.Id, _dlgCheckProperties);
                        }
                        else if (rulesList.SelectedIndices.Count > 1)
                        {
                            // ids keeps the selected rule ids in selection order. A flag becomes
                            // true if any selected row uses that field, so one rule with
                            // TargetMachine 2 among three rules with 0 still sets UsesTargetHost.
                            long[] ids = new long[rulesList.SelectedIndices.Count];

                            long index = 0;

                            bool hasTarget = false, hasCredentials = false;
                            foreach (int i in rulesList.SelectedIndices)
                            {
                                ids[index++] = _Data[i].Id;

                                if (_Data[i].TargetMachine != 0)
                                    hasTarget = true;

                                if (_Data[i].Credentials != 0)
                                    hasCredentials = true;
                            }

                            InitializeMultipleEditChecksDialog(ids, _dlgCheckProperties);
                            _dlgCheckProperties.UsesTargetHost = hasTarget;
                            _dlgCheckProperties.UsesCredentials = hasCredentials;

                        }

                    }


                    //reset this property to false therefore enable title and rule type combos.
                    _dlgCheckProperties.PluginLoaded = false;

                    // The owner is found by walking three parents up and casting to Form. If the
                    // control does not sit at that depth under a form, the cast throws and the
                    // catch logs the error.
                    _dlgCheckProperties.Owner = (System.Windows.Forms.Form)Parent.Parent.Parent;
                    _dlgCheckProperties.ShowDialog(this);
                }
                catch (Exception ex)
                {
                    GFILog.LogEntry(GFILogType.gfiltALWAYS, ex.Message);
                }


                
                // Runs after both a shown dialog and a logged failure. It is not reached on the
                // expired-license path.
                this.Cursor = System.Windows.Forms.Cursors.Arrow;
            }
        }

        /// <summary>
        /// Shows the monitor-now dialog for the first selected row only, with the rule name in the
        /// title. ShowContextMenuSingleCheck makes this menu item visible only for a single-check
        /// selection.
        /// </summary>
        private void menuMonitorNow_Click(object sender, System.EventArgs e)
        {
            MonitorNowDlg dlgMonitorNow = new MonitorNowDlg();
            dlgMonitorNow._Strings = _Strings;
            dlgMonitorNow.Text = _Strings.GetFormatedString("IDS_MONITORING", _Data[rulesList.SelectedIndices[0]].Name);
            dlgMonitorNow.CheckId = _Data[rulesList.SelectedIndices[0]].Id;
            dlgMonitorNow.CrmiRules = _CrmiRules;
            dlgMonitorNow.ShowDialog();
        }

        private void menuRename_Click(object sender, System.EventArgs e)
        {
            // Starts in-place editing of the first selected row's label. The same call is used for
            // F2 in rulesList_KeyDown.
            rulesList.EditLabel(rulesList.SelectedIndices[0]);
      
        }

        /// <summary>
        /// Deletes a selection that holds both folders and checks after the user confirms. Each
        /// item is removed from its store. For a folder, the tree node and the cached folder id are
        /// also removed. Both stores are saved once at the end.
        /// </summary>
        private void OnDeleteMixSelection(Object sender)
        {
            // Button2 is the default, so pressing Enter answers No and nothing is deleted.
            DialogResult result = MessageBox.Show(this, _Strings.GetString("IDS_CONFIRMATION_DEL_MIX"),_Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if(result != DialogResult.Yes)
                return;
        
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
        
            try
            {
                // Rows are collected here and removed only after the loop. Removing them inside
                // the loop would shift _Data positions while SelectedIndices still holds the old
                // indices.
                System.Collections.ArrayList deleted = new System.Collections.ArrayList();
                    
                foreach (int idx in rulesList.SelectedIndices)
                {
       
                    if (_Data[idx].IsFolder)
                    {
                        _CrmiFolders.DeleteFolder(_Data[idx].Id);
                        _Plugin.Framework.DeleteNode(_Data[idx].Id.ToString());

                        //remove folder from the cached array
                        _Plugin._FoldersIds.Remove(_Data[idx].Id);
                    }
                    else
                    {
                        //save host to update in the license
                        if(_CrmiRules.MoveToRuleById(_Data[idx].Id))
                            RemoveHost(_CrmiRules.GetRuleProperty("TargetComputer"));

                        // RemoveHost has to read TargetComputer before this call, while the rules
                        // cursor still points at the rule being deleted.
                        _CrmiRules.DeleteCheck(_Data[idx].Id);
                    }

                    // deleted holds the ItemData objects themselves, so the later Remove calls
                    // find them by object and not by their changed positions.
                    deleted.Add(_Data[idx]);

                }

                foreach (Object o in deleted)
                    _Data.Remove(o);

                // ItemCount must shrink with _Data. The query callbacks also return empty text and
                // image -1 for any index past the end.
                rulesList.ItemCount = _Data.Count;

                // An exception earlier in the loop skips the _Data removal, this resize and both
                // saves; the message is only logged.
                _CrmiFolders.SaveUpdates();
                _CrmiRules.SaveUpdates();
                    
                // Clears the selection at the old index positions. After the removal these can
                // point at other rows or past the end.
                foreach (int idx in rulesList.SelectedIndices)
                    rulesList.SelectItem(idx, false);

                rulesList.Refresh();
            }
            catch(System.Exception ex)
            {
                GFILog.LogEntry(GFILogType.gfiltALWAYS, ex.Message);
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Arrow;
            }

        }

        private void menuMixDelete_Click(object sender, System.EventArgs e)
        {
            OnDeleteMixSelection(sender);
        }

		/// <summary>
		/// Replaces both stores with new instances and links the new rules store to the new folders
		/// store. _Data is left untouched, so rows stay as they were until a fill method runs.
		/// OnRuleProperties hands the current objects to the dialog on each open.
		/// </summary>
		public void RefreshObj()
		{
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                
            try
            {
                _CrmiFolders = new Folders();
                _CrmiRules = new Rules();
                _CrmiRules.Folders = _CrmiFolders;
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Arrow;
            }
		}

		/// <summary>
		/// Adds one row per rule in the folder to _Data. It does not clear _Data first, so rule
		/// rows follow any rows already there, such as the subfolders added by FillFoldersList. It
		/// then updates ItemCount, status bar counts and sorting. Errors are logged, and the wait
		/// cursor is always reset.
		/// </summary>
		public void FillChecksList(String folderId)
		{
            GFILog.LogEntry(GFILogType.gfiltDETAIL, ">>");

            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                
            try
            {
                FolderId = folderId;
			
                //unselect items
                foreach (int index in rulesList.SelectedIndices)
                    rulesList.SelectItem(index, false);

                if (_CrmiRules != null)
                {
                    // Folder id "0" is filtered as -1: FillChecksList("0") sets the filter to -1,
                    // and FillChecksList("12") sets it to 12. A non-numeric id throws here, and
                    // the outer catch logs it.
                    _CrmiRules.FilterFolderId = long.Parse((folderId == "0")?"-1":folderId);
                    SetStatusBarLicenseLimit();
				
                    long idRule;
                    // Walks the rules store with its cursor until the store returns id 0.
                    // GetRuleProperty and GetRuleAttribute read the rule the cursor is on.
                    for(idRule = _CrmiRules.MoveFirstRule(); idRule != 0; idRule = _CrmiRules.MoveNextRule())
                    {     
                        ItemData id = new ItemData();
                        
                        id.IsFolder = false;
                        id.Name = _CrmiRules.GetRuleProperty("Name");
                        id.Id = idRule;
  
                        // If the check-type lookup fails, the error is swallowed. The row keeps
                        // its default Type, TargetMachine, Credentials and Description but is
                        // still added.
                        try
                        {
                            _CrmiCheckTypes.MoveCheckTypeByName(_CrmiRules.GetRuleAttribute("type"));
                            id.Type = _CrmiCheckTypes.GetCheckTypeProperty("CheckName");

                            // The check type says "1" if it uses a target machine. The group's
                            // "inherited" flag then chooses 1 (inherit from parent) or 2
                            // (specified in check).
                            if(_CrmiCheckTypes.GetCheckTypeProperty("UseTargetMachine") == "1")
                            {
                                if (_CrmiRules.GetGroupProperty("TargetComputerGroup", "inherited") == "1")
                                    id.TargetMachine = 1;
                                else
                                    id.TargetMachine = 2;
                            }
                            if(_CrmiCheckTypes.GetCheckTypeProperty("UseCredentials") == "1")
                            {
                                if (_CrmiRules.GetGroupProperty("Logon", "inherited") == "1")
                                    id.Credentials = 1;
                                else
                                    id.Credentials = 2;
                            }
                            id.Description = _CrmiRules.GetRuleProperty("Description");
                        }
                        catch
                        {
                        }
   
                        // Image 9 marks a disabled rule and image 0 an enabled one. The context
                        // menus use these values to choose between the enable and disable items.
                        id.ImageIndex = 9; 
                        id.Enabled = false;
                        
                        try
                        {
                            if (_CrmiRules.GetRuleProperty("Enabled") == "1")
                            {
                                id.ImageIndex = 0;
                                id.Enabled = true;
                            }
                        }
                        catch
                        {
                        }

                        _Data.Add(id);                             
                    }
                }

                rulesList.ItemCount = _Data.Count;
                SetStatusBarCounts();
                // The guard compares the column index with the row count. With _SortedColumn 3 and
                // only two rows, the rows stay in store order and the header arrow is not set.
                if (_SortedColumn >= 0 && _SortedColumn < rulesList.ItemCount)
                {
                    _Data.Sort(new SortComparer(_SortedColumn, _SortAscending, _Strings, false));
                    rulesList.SetHeaderImage(rulesList.Columns[_SortedColumn],
                        (_SortAscending)?0:1);
                }

                rulesList.Refresh();
            }
            catch(System.Exception ex)
            {
                GFILog.LogEntry(GFILogType.gfiltALWAYS, ex.Message);
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Arrow;
            }


            GFILog.LogEntry(GFILogType.gfiltDETAIL, "<<");
		}

        public void SetStatusBarLicenseLimit()
        {
            // Status bar slot 2 shows how many hosts are in use against _MaxHosts.
            Plugin.Framework.SetStatuBarText(Plugin, 2,
                String.Format(_Strings.GetString("IDS_LICENSE_KEY_USE"), _HostsList.Count, _MaxHosts)); 

        }

        /// <summary>
        /// Counts folder rows and check rows in _Data and shows them in status bar slot 0.
        /// </summary>
        public void SetStatusBarCounts()
        {
            //calculate number of folder and checks
            int folders = 0, checks = 0;
            foreach (ItemData id in _Data) 
                if (id.IsFolder) folders++; else checks++;

            //display in status bar
            Plugin.Framework.SetStatuBarText(Plugin, 0,
                String.Format(_Strings.GetString("IDS_STATUS_COUNT"), folders, checks)); 
          
        }

        /// <summary>
        /// Marks the current folder as top level only when its parentid attribute is "0". The flag
        /// stays false when there is no folders store or the folder is not found. An empty
        /// _FolderId makes long.Parse throw.
        /// </summary>
        private void SetFolderTopState()
        {
            _IsTopLevelFolder = false;
            if (_CrmiFolders != null && _CrmiFolders.MoveToFolderById(long.Parse(_FolderId)))
                _IsTopLevelFolder = (_CrmiFolders.GetFolderAttribute("parentid") == "0");
        }

		/// <summary>
		/// Clears _Data and refills it with the child folders of folderId, then resets ItemCount
		/// and sorts. Rule rows are not added here. The wait cursor is reset even when the store
		/// throws.
		/// </summary>
		public void FillFoldersList(String folderId)
		{
            GFILog.LogEntry(GFILogType.gfiltDETAIL, ">>");

            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            try
            {
			
                FolderId = folderId;

                SetFolderTopState();

                _Data.Clear();

                if(_CrmiFolders != null)
                {
                    long idFolder = _CrmiFolders.MoveFirstFolder(long.Parse(folderId));

                    while(idFolder != 0)
                    {       
                        ItemData folder = new ItemData();
              
                        folder.IsFolder = true;
                        folder.Name = _CrmiFolders.GetFolderProperty("Name");
                        folder.Id = idFolder;
                        folder.Description = _CrmiFolders.GetFolderProperty("Description");
                        folder.ImageIndex = 6;
                        // Children of folder "0" are always marked 2 (specified in folder) for
                        // both fields, without reading their group properties.
                        if(folderId == "0")
                        {
                                folder.TargetMachine = 2;
                                folder.Credentials = 2;
                        }
                        else
                        {
                            if (_CrmiFolders.GetGroupProperty("TargetComputerGroup", "inherited") == "1")
                                folder.TargetMachine = 1;
                            else
                                folder.TargetMachine = 2;

                            if(_CrmiFolders.GetGroupProperty("Logon", "inherited") == "1")
                                folder.Credentials = 1;
                            else
                                folder.Credentials = 2;
                        }

                        _Data.Add(folder);
                        GFILog.LogEntry(GFILogType.gfiltDETAIL, "Item Id={0} Name={1}", folder.Id, folder.Name);

                        idFolder =  _CrmiFolders.MoveNextFolder();
                    }
                    // ItemCount and the license text are updated only when a folders store exists.
                    // With no store, _Data is still cleared.
                    rulesList.ItemCount = _Data.Count;
                    SetStatusBarLicenseLimit();
                    if (_SortedColumn >= 0 && _SortedColumn < rulesList.ItemCount)
                    {
                        _Data.Sort(new SortComparer(_SortedColumn, _SortAscending, _Strings, true));
                        rulesList.SetHeaderImage(rulesList.Columns[_SortedColumn] ,
                            (_SortAscending)?0:1);
                    }
                }
            }
            catch(System.Exception ex)
            {
                GFILog.LogEntry(GFILogType.gfiltALWAYS, ex.Message);
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Arrow;
            }
            GFILog.LogEntry(GFILogType.gfiltDETAIL, "<<");
		}

        /// <summary>
        /// Collects, depth first, the ids of every folder below folderId, each parent before its
        /// children. For a root holding A, where A holds B and C, the list is A, B, C. Each level
        /// iterates over its own new Folders object built from _CrmiFolders, so the recursive
        /// call's MoveFirstFolder does not move the caller's loop.
        /// </summary>
        private void ReadSubfoldersIds(long folderId, System.Collections.ArrayList foldersIds)
        {
            Folders crmiFolders = new Folders(_CrmiFolders);

            for(long idFolder = crmiFolders.MoveFirstFolder(folderId); idFolder != 0; idFolder =  crmiFolders.MoveNextFolder())
            {       
                foldersIds.Add(idFolder);
                ReadSubfoldersIds(idFolder, foldersIds);
            }
        }

        /// <summary>
        /// Brings the framework's folder tree in line with the store. It reads every folder id from
        /// the root, deletes tree nodes whose ids are gone, adds nodes for new ids, then replaces
        /// the cached id list. IndexOf compares by Equals, so cached and new ids must both be boxed
        /// longs to match.
        /// </summary>
        public void RefreshFoldersInTree()
        {
            try
            {
                System.Collections.ArrayList foldersIds = new System.Collections.ArrayList();

                if(_CrmiFolders != null)
                {
                    // With no folders store, foldersIds stays empty. Every cached node is then
                    // deleted, and the add loop does nothing.
                    ReadSubfoldersIds(0, foldersIds);
                }

                //find folders that are deleted
                foreach(Object id in _Plugin._FoldersIds)
                    if(foldersIds.IndexOf(id) < 0)
                        _Plugin.Framework.DeleteNode(id.ToString());

                //add the new folders
                foreach(Object id in foldersIds)
                    if(_Plugin._FoldersIds.IndexOf(id) < 0)
                    {
                        if(_CrmiFolders.MoveToFolderById((long)id))
                        {
                            String parentId = _CrmiFolders.GetFolderAttribute("parentid");
                            // A parent id of "0" attaches the node to the plugin's own root node.
                            // Because ReadSubfoldersIds lists each parent before its children, a
                            // parent node is always added before its children.
                            _Plugin.Framework.AddSubnodes(_Plugin, (parentId == "0")?_Plugin.PluginID:parentId, _CrmiFolders.GetFolderProperty("Name"), id.ToString(), new Bitmap(typeof(MonitoringRulesControl), "Folder.ico"), null);
                        }
                        
                    }

                //reassign the folders ids to class field
                _Plugin._FoldersIds = foldersIds;
            }
            catch(System.Exception ex)
            {
                GFILog.LogEntry(GFILogType.gfiltALWAYS, ex.Message);
            }
        }

        private void rulesList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Restarting the timer delays the toolbar update until the selection stops changing,
            // so selecting many rows causes one update.
            timerToolbarUpdate.Enabled = false;     //restart updating toolbar
            timerToolbarUpdate.Enabled = true;
        }

        private void timerToolbarUpdate_Tick(object sender, System.EventArgs e)
        {
            // The timer is stopped first, so each burst of selection changes leads to a single
            // UpdateToolbar call.
            timerToolbarUpdate.Enabled = false;
            UpdateToolbar();
        }

        #region Rules List Callback Funcs

        /// <summary>
        /// Clicking the sorted column again reverses the direction. Clicking another column clears
        /// the header arrows and sorts it ascending. The last comparer argument is true when no
        /// folder is selected (_FolderId empty).
        /// </summary>
        private void rulesList_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column == _SortedColumn) 
            {
                _SortAscending = !(_SortAscending);

                _Data.Sort(new SortComparer(e.Column, _SortAscending, _Strings, _FolderId.Length == 0));
                rulesList.SetHeaderImage(rulesList.Columns[e.Column],
                    (_SortAscending)?0:1);
                    _SortedColumn = e.Column;
            }
            else 
            {
                rulesList.ClearHeaderImages(2);
                                
                _SortAscending = true;
                _Data.Sort(new SortComparer(e.Column, _SortAscending, _Strings, _FolderId.Length == 0));
                rulesList.SetHeaderImage(rulesList.Columns[e.Column],
                    (_SortAscending)?0:1);
                _SortedColumn = e.Column;
            }
            rulesList.Refresh();
        }

        /// <summary>
        /// Returns a blank item. Cell text and images come from rulesList_QueryItemText and
        /// rulesList_QueryItemImage.
        /// </summary>
        private void rulesList_QueryItem(int idx, out ListViewItem item)
        {
            item = new ListViewItem("");
                        
        }

        /// <summary>
        /// Supplies the text for one cell of a virtual-list row. Columns 0 to 5 are name, type,
        /// state, target machine, credentials and description. Folder rows show a fixed type and no
        /// state, and they describe value 2 as set in the folder rather than in the check. For
        /// example, a check row with TargetMachine 1 shows IDS_INHERIT_FROM_PARENT in column 3. An
        /// index out of range, an unknown column or an unknown value gives empty text.
        /// </summary>
        private void rulesList_QueryItemText(int item, int subItem, out string text)
        {
            try
            {
                // The out parameter is set before any return, so the early return for an invalid
                // index is valid.
                text = "";

                if (item < 0 || item >= _Data.Count)
                    return;


                ItemData id = _Data[item];
                if (id.IsFolder)
                {
                    switch (subItem)
                    {
                        case 0:
                            text = id.Name;
                            return;
                        case 1:
                            text = _Strings.GetString("IDS_Type_Folder");
                            return;
                        case 2:
                            text = "";
                            return;
                        case 3:
                            switch (id.TargetMachine)
                            {
                                case 0:
                                    text = _Strings.GetString("IDS_NOT_USED");
                                    break;
                                case 1:
                                    text = _Strings.GetString("IDS_INHERIT_FROM_PARENT");
                                    break;
                                case 2:
                                    text = _Strings.GetString("IDS_SPECIFIED_IN_FOLDER");
                                    break;
                            }
                            return;
                        case 4:
                            switch (id.Credentials)
                            {
                                case 0:
                                    text = _Strings.GetString("IDS_NOT_USED");
                                    break;
                                case 1:
                                    text = _Strings.GetString("IDS_INHERIT_FROM_PARENT");
                                    break;
                                case 2:
                                    text = _Strings.GetString("IDS_SPECIFIED_IN_FOLDER");
                                    break;
                            }
                            return;
                        case 5:
                            text = id.Description;
                            return;
                    }
                }
                else
                {
                    switch(subItem)
                    {
                        case 0:
                            text = id.Name;
                            return;
                        case 1:
                            text = id.Type;
                            return;
                        case 2:
                            text = (id.Enabled)?_Strings.GetString("IDS_ENABLED"):_Strings.GetString("IDS_DISABLED");
                            return;
                        case 3:
                            switch (id.TargetMachine)
                            {
                                case 0:
                                    text = _Strings.GetString("IDS_NOT_USED");
                                    break;
                                case 1:
                                    text = _Strings.GetString("IDS_INHERIT_FROM_PARENT");
                                    break;
                                case 2:
                                    text = _Strings.GetString("IDS_SPECIFIED_IN_CHECK");
                                    break;
                            }
                            return;
                        case 4:
                            switch (id.Credentials)
                            {
                                case 0:
                                    text = _Strings.GetString("IDS_NOT_USED");
                                    break;
                                case 1:
                                    text = _Strings.GetString("IDS_INHERIT_FROM_PARENT");
                                    break;
                                case 2:
                                    text = _Strings.GetString("IDS_SPECIFIED_IN_CHECK");
                                    break;
                            }
                            return;
                        case 5:
                            text = id.Description;
                            return;
                                                            
                    }
                }
            }
            catch(Exception ex)
            {
                GFILog.LogEntry(GFILogType.gfiltALWAYS, ex.Message);
            }

            // Reached when the column is outside 0 to 5 or after a logged exception, and it leaves
            // the cell empty.
            text = "";
        }

        private void rulesList_QueryItemImage(int item, int subItem, out int imageIndex)
        {
        

            // Returns -1 (no image) for an index outside _Data, the same range check used for
            // text.
            if (item < 0 || item >= _Data.Count)
                imageIndex = -1;
            else
                imageIndex = _Data[item].ImageIndex;
        
        }

        #endregion

        /// <summary>
        /// Only the first selected row counts. A folder sends a "select" request to the framework
        /// to open it; a check opens its properties dialog.
        /// </summary>
        private void rulesList_DoubleClick(object sender, System.EventArgs e)
        {
            if (rulesList.SelectedIndices.Count > 0)
            {
                ItemData id = _Data[rulesList.SelectedIndices[0]];
            
                if (id.IsFolder)
                    _Plugin.Framework.SendRequest(_Plugin, id.Id.ToString(), "select", true);
                else
                    OnRuleProperties(sender);
            }
        }

        private void rulesList_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            GFILog.LogEntry(GFILogType.gfiltDETAIL, ">>");

            // Right-click refreshes the toolbar and hides the folder rename item and its
            // separator; the menu builders may show them again. Each case returns, so the closing
            // log entry is written only for other buttons.
            if (e.Button == MouseButtons.Right)
            {
                UpdateToolbar();
                menuFRename.Visible = false;
                menuFSep.Visible = false;

                switch (GetSelectionType())
                {
                    case SelectionType.None:
                        ShowContextMenuNone(new System.Drawing.Point(e.X, e.Y));
                        return;
                    case SelectionType.SingleCheck:
                        ShowContextMenuSingleCheck(new System.Drawing.Point(e.X, e.Y));
                        return;
                    case SelectionType.SingleFolder:
                        ShowContextMenuSingleFolder(new System.Drawing.Point(e.X, e.Y));
                        return;
                    case SelectionType.MultiChecks:
                        ShowContextMenuMultiChecks(new System.Drawing.Point(e.X, e.Y));
                        return;
                    case SelectionType.MultiFolders:
                        ShowContextMenuMultiFolders(new System.Drawing.Point(e.X, e.Y));
                        return;
                    case SelectionType.MultiMixed:
                        ShowContextMenuMultiMixed(new System.Drawing.Point(e.X, e.Y));
                        return;
                }
            }

            GFILog.LogEntry(GFILogType.gfiltDETAIL, "<<");
        }

        /// <summary>
        /// Menu for an empty selection. New Folder is enabled at the root (empty or "0") or in the
        /// consultant edition. Paste appears only when the clipboard holds CheckData. Properties
        /// and its separator appear only inside a real folder.
        /// </summary>
        private void ShowContextMenuNone(System.Drawing.Point pntPosition)
        {
            GFILog.LogEntry(GFILogType.gfiltDETAIL, "Folderid {0}", _FolderId);
            menuNewFolder.Enabled = (_FolderId.Length == 0 || _FolderId == "0") || _ConsultantEdition;
            menuDelete.Visible = false;
            menuProperties.Enabled = true;
            menuFCut.Visible = false;
            menuFCopy.Visible = false;
            menuPasteFolder.Visible = Clipboard.GetDataObject().GetDataPresent(typeof(CheckData));
            menuDisableAll.Visible = false;
            menuEnableAll.Visible = false;
            menuDisableSep.Visible = false;
            menuProperties.Visible = (_FolderId.Length != 0 && _FolderId != "0");
            menuFSep.Visible = menuProperties.Visible;
            menuFSepCpy.Visible = false;
            menuItemNewSep.Visible = menuPasteFolder.Visible;
            
            contextMenuFolders.Show((Control)rulesList, pntPosition);

        }

        /// <summary>
        /// Menu for one check. Only one of Disable or Enable appears: Disable for image 0 (enabled)
        /// and Enable for image 9 (disabled).
        /// </summary>
        private void ShowContextMenuSingleCheck(System.Drawing.Point pntPosition)
        {
            menuCut.Visible = true;
            menuCopy.Visible = true;
            menuRename.Visible = false;
            menuPaste.Visible = Clipboard.GetDataObject().GetDataPresent(typeof(CheckData));

            ItemData id = _Data[rulesList.SelectedIndices[0]];
            menuCheckDisable.Visible = id.ImageIndex == 0;
            menuCheckEnable.Visible = id.ImageIndex == 9;
            menuCheckDisableAll.Visible = false;
            menuCheckEnableAll.Visible = false;
            menuMonitorNow.Visible = true;
            menuRename.Visible = true;
            menuRuleProperties.Visible = true;
            menuSProperties.Visible = true;
        
            contextMenuChecks.Show((Control)rulesList, pntPosition);
        }

        /// <summary>
        /// Menu for one folder. New Folder follows the "AllowNewFolder" setting, and folder cut and
        /// copy appear only in the consultant edition. menuFSep is computed first but then forced
        /// visible. The copy separator appears when any of cut, copy or paste is shown.
        /// </summary>
        private void ShowContextMenuSingleFolder(System.Drawing.Point pntPosition)
        {
            menuNewFolder.Visible = _Settings.GetString("AllowNewFolder") == "1";
 
            menuDelete.Visible = true;
            menuDelete.Enabled = true;
            menuProperties.Enabled = true;
            menuFCopy.Visible = _ConsultantEdition;
            menuFCut.Visible = _ConsultantEdition;
            menuPasteFolder.Visible = Clipboard.GetDataObject().GetDataPresent(typeof(CheckData));
            menuFRename.Visible = true;
            menuFSep.Visible = (menuDelete.Visible || menuRename.Visible);
            menuDisableAll.Visible = true;
            menuEnableAll.Visible = true;
            menuDisableSep.Visible = true;
            menuFSep.Visible = true;
            menuFSepCpy.Visible = (menuFCopy.Visible || menuFCut.Visible || menuPasteFolder.Visible);
            menuProperties.Visible = true;
            menuItemNewSep.Visible = true;

            contextMenuFolders.Show((Control)rulesList, pntPosition);
        }

        /// <summary>
        /// Menu for several checks. Single-item actions are hidden, and Disable All and Enable All
        /// are enabled from the scan below.
        /// </summary>
        private void ShowContextMenuMultiChecks(System.Drawing.Point pntPosition)
        {
            menuCut.Visible = true;
            menuCopy.Visible = true;
            menuRename.Visible = false;

            menuPaste.Visible = Clipboard.GetDataObject().GetDataPresent(typeof(CheckData));
            menuCheckDisable.Visible = false;
            menuCheckEnable.Visible = false;
            menuCheckDisableAll.Visible = true;
            menuCheckEnableAll.Visible = true;
            menuMonitorNow.Visible = false;
            menuSProperties.Visible = true;
            menuRuleProperties.Visible = true;
            
            // A row with image 0 clears allDisabled, and any other row clears allEnabled. With two
            // enabled rows and one disabled row, both flags are false and both items stay enabled.
            // If every row is enabled, only Enable All is greyed out.
            bool allEnabled = true, allDisabled = true;
            for (int i = 0; i < rulesList.SelectedIndices.Count; i++)
            {
                ItemData id = _Data[rulesList.SelectedIndices[i]];
                if (id.ImageIndex == 0) allDisabled = false; else allEnabled = false;
            }

            menuCheckDisableAll.Enabled = !(allDisabled);
            menuCheckEnableAll.Enabled = !(allEnabled);

            contextMenuChecks.Show((Control)rulesList, pntPosition);
        }

        /// <summary>
        /// Menu for several folders. It matches the single-folder menu except that Rename is hidden
        /// and the Properties enabled state is left as it was.
        /// </summary>
        private void ShowContextMenuMultiFolders(System.Drawing.Point pntPosition)
        {
            menuNewFolder.Visible = _Settings.GetString("AllowNewFolder") == "1";
 
            menuDelete.Visible = true;
            menuDelete.Enabled = true;
            menuProperties.Visible = true;
            menuFCut.Visible =  _ConsultantEdition;
            menuFCopy.Visible = _ConsultantEdition;
            menuPasteFolder.Visible = Clipboard.GetDataObject().GetDataPresent(typeof(CheckData));
            menuFRename.Visible = false;
            menuFSep.Visible = (menuDelete.Visible || menuRename.Visible);
            menuFSepCpy.Visible = (menuFCopy.Visible || menuFCut.Visible || menuPasteFolder.Visible);
            menuDisableAll.Visible = true;
            menuEnableAll.Visible = true;
            menuDisableSep.Visible = true;
            menuItemNewSep.Visible = true;

            contextMenuFolders.Show((Control)rulesList, pntPosition);
        }

        /// <summary>
        /// Menu for a mix of folders and checks. Cut and copy work only in the consultant edition,
        /// and paste is always hidden.
        /// </summary>
        private void ShowContextMenuMultiMixed(System.Drawing.Point pntPosition)
        {
            menuItemMixCut.Enabled = _ConsultantEdition;
            menuItemMixCopy.Enabled = _ConsultantEdition;
            menuItemMixPaste.Visible = false; 
            contextMenuMixSelection.Show((Control)rulesList, pntPosition);
        }

        /// <summary>
        /// Sorts the selection into six kinds by count and row type. No rows gives None. One row
        /// gives SingleFolder or SingleCheck. Several rows give MultiFolders or MultiChecks when
        /// all rows share a type, and MultiMixed otherwise. For example, two folders and one check
        /// give MultiMixed.
        /// </summary>
        private SelectionType GetSelectionType()
        {
            //nothing is selected 
            if (rulesList.SelectedIndices.Count == 0)
            {
                return SelectionType.None;
            }
            else
                if (rulesList.SelectedItems.Count == 1)
            {   //single selection
                ItemData id = _Data[rulesList.SelectedIndices[0]];
                if (id.IsFolder)
                    return SelectionType.SingleFolder;
                else
                    return SelectionType.SingleCheck;
            }
            else//multiple selection
            {   //check for folders
                // Each row clears the flag of the other type, so both flags stay true only while
                // every row seen so far has one type.
                bool isMultiFolders = true;
                bool isMultiChecks = true;
                for (int i = 0; i < rulesList.SelectedIndices.Count; i++)
                {
                    ItemData id = _Data[rulesList.SelectedIndices[i]];
                    if (id.IsFolder)
                        isMultiChecks = false;
                    else
                        isMultiFolders = false;
                }

                //multiple folders
                if (isMultiFolders)
                    return SelectionType.MultiFolders;

                //multiple checks
                if (isMultiChecks)
                    return SelectionType.MultiChecks;

                return SelectionType.MultiMixed;


            }

        }

        private void rulesList_Enter(object sender, System.EventArgs e)
        {
            UpdateToolbar();
        }

        /// <summary>
        /// Keyboard shortcuts. Enter acts only on a single selection. Delete looks only at the
        /// first selected row to choose between folder and rule deletion. Ctrl+A selects each row
        /// one by one under a wait cursor. Ctrl+X, Ctrl+C and Ctrl+V call the clipboard handlers.
        /// F2 renames only when exactly one row is selected.
        /// </summary>
        private void rulesList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Enter && rulesList.SelectedIndices.Count > 0)
            {
                if (rulesList.SelectedIndices.Count == 1)
                {
                    ItemData id = _Data[rulesList.SelectedIndices[0]];

                    if (id.IsFolder)
                    {
                        _Plugin.Framework.SendRequest(_Plugin, id.Id.ToString(), "select", true);
                    }
                    else
                        OnRuleProperties(sender);
                }
            }
            else if(e.KeyCode == Keys.Delete && rulesList.SelectedIndices.Count > 0)
            {
                ItemData id = _Data[rulesList.SelectedIndices[0]];

                if (id.IsFolder)
                    OnDeleteFolder(sender);
                else
                    OnDeleteRule(sender);
            }
            else if(e.KeyCode == Keys.A && e.Control) //select all
            {
                Cursor = Cursors.WaitCursor;
                for (int i = 0; i < rulesList.ItemCount; i++)
                    rulesList.SelectItem(i, true);

                Cursor = Cursors.Arrow;
            }
            else if(e.KeyCode == Keys.X && e.Control)    //cut
                OnCut(null);
            else if(e.KeyCode == Keys.C && e.Control)    //copy
                OnCopy(null);
            else if(e.KeyCode == Keys.V && e.Control)    //paste
                OnPaste(null);
            else if(e.KeyCode == Keys.F2 && rulesList.SelectedIndices.Count == 1) //edit rule name
                rulesList.EditLabel(rulesList.SelectedIndices[0]);
        }

        /// <summary>
        /// Rejects a check name already used by another check in the current folder, comparing the
        /// trimmed name. Keeping the same name passes, because a match on selCheckId itself is
        /// allowed. The rules filter is left set to the current folder afterwards.
        /// </summary>
        private bool ValidateCheckName(long selCheckId, String checkName)
        {
            //get names from current folder
            _CrmiRules.FilterFolderId = long.Parse(_FolderId);
            long id = _CrmiRules.MoveToRuleByNameInFolder(checkName.Trim(), long.Parse(_FolderId));
            // The store's lookup result is checked only for a positive id other than the edited
            // check; any other result is treated as no conflict.
            if (id != selCheckId && id > 0)
            {
                MessageBox.Show(this,_Strings.GetString("IDS_ERR_CHECK_EXIST"), 
                                    _Strings.GetString("IDS_MsgBox_Title"), 
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rejects a folder name that clashes with a sibling in the current folder. A clash needs
        /// both the name and TargetComputer to match after trimming, ignoring case, so "Web " on
        /// "SRV1" clashes with "web" on "srv1" but not with "web" on "srv2". The folder being
        /// edited is skipped by id. The loop moves the shared _CrmiFolders cursor.
        /// </summary>
        private bool ValidateFolderName(long selFolderId, String folderName, String targetHost)
        {
            long id;
            for(id = _CrmiFolders.MoveFirstFolder(long.Parse(_FolderId)); id > 0; id = _CrmiFolders.MoveNextFolder())
            {
                String folder = _CrmiFolders.GetFolderProperty("Name").Trim();
                String host = _CrmiFolders.GetFolderProperty("TargetComputer").Trim();
                if (id != selFolderId && folder.ToLower().Equals(folderName.Trim().ToLower()) && host.ToLower().Equals(targetHost.Trim().ToLower()))
                {
                    MessageBox.Show(this,_Strings.GetFormatedString("IDS_ERR_FOLDER_EXIST", folderName), 
                        _Strings.GetString("IDS_MsgBox_Title"), 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Warning);
                    return false;

                }
            }
            return true;

        }
	}
}
