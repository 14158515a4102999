/*
 * Lists the contents of one folder (its subfolders, then its monitoring checks) in a virtual list
 * whose rows live in _Data, and handles the list's sorting, context menus, keyboard shortcuts,
 * in-place renaming, deletion and enabling or disabling of checks. Rows are read from the
 * _CrmiFolders and _CrmiRules stores, which move an internal cursor (MoveFirst, MoveNext, MoveTo)
 * before each property read, so many methods re-position a cursor right before they use it.
 * FillFoldersList clears _Data and adds folder rows, and FillChecksList then appends the check
 * rows. The list control asks for row text and images through query callbacks indexed into _Data.
 * Edits go to the stores, are persisted with SaveUpdates, and are mirrored into the console tree
 * through _Plugin.Framework and _Plugin._FoldersIds.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using Microsoft.Win32;
using nsmcrmi;
using CommInterface;
using ImportExp;
using GarreNo;

namespace monitoringRules
{
	public partial class MonitoringRulesControl : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Deletes a selection that may hold both folders and checks, after the user confirms;
        /// answering No or closing the box returns before anything changes. A folder is removed
        /// with its contents through DeleteFolders. For a check,
        /// the host named in its TargetComputer property is handed to RemoveHost before the check
        /// is deleted. That host lookup only happens when MoveToRuleById finds the rule.
        /// </summary>
        private void OnDeleteMixSelection(Object sender)
        {
            // Confirmation
            if (MessageBox.Show(this, _Strings.GetString("IDS_CONFIRMATION_DEL_MIX"),
                _Strings.GetString("IDS_MsgBox_Title"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            // The wait cursor is always reset in the finally block, even when a store call throws.
            Cursor = Cursors.WaitCursor;
            try
            {
                // Deleted rows are collected here and removed from _Data only after the loop, so
                // the selected indices still point at the right rows while the loop runs.
                ArrayList selected = new ArrayList();
                foreach (int idx in rulesList.SelectedIndices)
                {
                    // A folder goes with its subfolders and checks, from the store, the console
                    // tree and the plugin's folder id list, as with the Delete of folders alone.
                    if (_Data[idx].IsFolder)
                    {
                        DeleteFolders(new long[] { _Data[idx].Id });
                    }
                    else
                    {
                        if(_CrmiRules.MoveToRuleById(_Data[idx].Id))
                        {
                            RemoveHost(_CrmiRules.GetRuleProperty("TargetComputer"));	
                        }
                        _CrmiRules.DeleteCheck(_Data[idx].Id);
                    }
                    selected.Add(_Data[idx]);
                }
                foreach (Object selItem in selected)
                    _Data.Remove(selItem);
                // ItemCount must shrink to the new _Data size before the list repaints, or the
                // query callbacks would be asked for rows past the end.
                rulesList.ItemCount = _Data.Count;
                // Both stores are saved, because a mixed selection can change folders and rules in
                // the same pass.
                _CrmiFolders.SaveUpdates();
                _CrmiRules.SaveUpdates();

                // <-- to avoid exceptions
                foreach (int idx in rulesList.SelectedIndices)
                    rulesList.SelectItem(idx, false);
                // -->
                rulesList.Refresh();
            }

            catch (Exception ex)
            {
                // Any failure is only logged as a warning. Rows already deleted from the stores
                // before the failure stay deleted, but _Data is not updated for them.
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.warning, ex.Message);
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Context menu handler for the mixed-selection Delete item.
        /// </summary>
        private void menuMixDelete_Click(object sender, System.EventArgs e)
        {
            OnDeleteMixSelection(sender);
        }

        /// <summary>
        /// Replaces both stores with new instances, dropping any cursor or filter state held by the
        /// old ones. The rule store's Folders is linked to the new folder store. The list itself is
        /// not refilled here.
        /// </summary>
        public void RefreshObj()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                _CrmiFolders = new Folders();
                _CrmiRules = new Rules();
                _CrmiRules.Folders = _CrmiFolders;
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Appends the checks of folderId to _Data without clearing it, so the check rows follow
        /// the folder rows that FillFoldersList has already put there. It also clears the
        /// selection, resorts _Data by the remembered column and refreshes the status bar panes.
        /// </summary>
        public void FillChecksList(string folderId)
        {
            GarreNo.GFILog.LogEntry(GarreNo.GFILogType.debug_info, ">>");
            Cursor = Cursors.WaitCursor;
            try
            {
                // Assigning FolderId comes first so that later handlers (menus, validation,
                // sorting) see the folder now on show.
                FolderId = folderId;
                foreach (int idx in rulesList.SelectedIndices)
                    rulesList.SelectItem(idx, false);

                if (_CrmiRules != null)
                {
                    // The rule filter takes a number. The root folder id "0" is passed as -1
                    // instead. A non-numeric id throws here and is only logged by the outer catch.
                    _CrmiRules.FilterFolderId = long.Parse(folderId == "0" ? "-1" : folderId);
                    SetStatusBarLicenseLimit();
                    // MoveFirstRule and MoveNextRule return the id of the rule they moved to, and
                    // 0 ends the walk.
                    long checkId = _CrmiRules.MoveFirstRule();
                    while (checkId != 0)
                    {
                        ItemData data = new ItemData();
                        data.IsFolder = false;
                        data.Name = _CrmiRules.GetRuleProperty("Name");
                        data.Id = checkId;
                        // A missing check type or property throws inside this try. The row is
                        // still added, with Type, TargetMachine, Credentials and Description left
                        // unset.
                        try
                        {
                            _CrmiCheckTypes.MoveCheckTypeByName(_CrmiRules.GetRuleAttribute("type"));
                            data.Type = _CrmiCheckTypes.GetCheckTypeProperty("CheckName");
                            // TargetMachine and Credentials use 1 when the rule inherits the group
                            // setting and 2 when it has its own. They stay unset when the check
                            // type does not use a target machine or credentials.
                            if (_CrmiCheckTypes.GetCheckTypeProperty("UseTargetMachine") == "1")
                            {
                                if (_CrmiRules.GetGroupProperty("TargetComputerGroup", "inherited") == "1")
                                    data.TargetMachine = 1;
                                else
                                    data.TargetMachine = 2;
                            }
                            if (_CrmiCheckTypes.GetCheckTypeProperty("UseCredentials") == "1")
                            {
                                if (_CrmiRules.GetGroupProperty("Logon", "inherited") == "1")
                                    data.Credentials = 1;
                                else
                                    data.Credentials = 2;
                            }
                            data.Description = _CrmiRules.GetRuleProperty("Description");
                        }
                        catch (Exception) { }
                        // Image index 9 with Enabled false is the default. Only an Enabled
                        // property of exactly "1" switches the row to image 0 and Enabled true.
                        // The context menus later test these image indices to choose between
                        // Enable and Disable.
                        data.ImageIndex = 9;
                        data.Enabled = false;
                        try
                        {
                            if (_CrmiRules.GetRuleProperty("Enabled") == "1")
                            {
                                data.ImageIndex = 0;
                                data.Enabled = true;
                            }
                        }
                        catch (Exception) { }
                        _Data.Add(data);
                        checkId = _CrmiRules.MoveNextRule();
                    }
                }
                // ItemCount is set before sorting, which any valid column gets.
                rulesList.ItemCount = _Data.Count;
                SetStatusBarCounts();
                if (_SortedColumn >= 0 && _SortedColumn < rulesList.Columns.Count)
                {
                    // The last argument is false here because these rows are checks, whereas
                    // FillFoldersList passes true.
                    _Data.Sort(new SortComparer(_SortedColumn, _SortAscending, _Strings, false));
                    rulesList.SetHeaderImage(rulesList.Columns[_SortedColumn], _SortAscending ? 0 : 1);
                }
                rulesList.Refresh();
            }
            catch (Exception ex)
            {
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.warning, ex.Message);
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
            GarreNo.GFILog.LogEntry(GarreNo.GFILogType.debug_info, "<<");
        }

        /// <summary>
        /// Writes licence usage to status bar pane 2, filling the format string with the number of
        /// entries in _HostsList and _MaxHosts.
        /// </summary>
        public void SetStatusBarLicenseLimit()
        {
            Plugin.Framework.SetStatuBarText(Plugin, 2, String.Format(_Strings.GetString("IDS_LICENSE_KEY_USE"), _HostsList.Count, _MaxHosts));
        }

        /// <summary>
        /// Counts folder and check rows in _Data and writes both numbers to status bar pane 0. For
        /// example, 3 folders and 12 checks give the format arguments (3, 12).
        /// </summary>
        public void SetStatusBarCounts()
        {
            int folders = 0, checks = 0;
            foreach (ItemData item in _Data)
            {
                if (item.IsFolder)
                    ++folders;
                else
                    ++checks;
            }
            Plugin.Framework.SetStatuBarText(Plugin, 0, String.Format(_Strings.GetString("IDS_STATUS_COUNT"), folders, checks));
        }

        /// <summary>
        /// Sets _IsTopLevelFolder to true only when the current folder exists in the store and its
        /// parentid attribute is "0". An unknown id leaves it false, and a non-numeric _FolderId
        /// throws from long.Parse.
        /// </summary>
        private void SetFolderTopState()
        {
            _IsTopLevelFolder = false;
            if (_CrmiFolders != null && _CrmiFolders.MoveToFolderById(long.Parse(_FolderId)))
                _IsTopLevelFolder = (_CrmiFolders.GetFolderAttribute("parentid") == "0");
        }

        /// <summary>
        /// Clears _Data and refills it with the direct subfolders of folderId. It is the first half
        /// of a refresh, and FillChecksList then appends the checks. Folder ids come from
        /// MoveFirstFolder and MoveNextFolder, and 0 ends the walk.
        /// </summary>
        public void FillFoldersList(string folderId)
        {
            GarreNo.GFILog.LogEntry(GarreNo.GFILogType.debug_info, ">>");
            Cursor = Cursors.WaitCursor;
            try
            {
                FolderId = folderId;
                // SetFolderTopState reads _FolderId, so it has to run after the FolderId
                // assignment just above.
                SetFolderTopState();
                _Data.Clear();
                if (_CrmiFolders != null)
                {
                    long folderId2 = _CrmiFolders.MoveFirstFolder(long.Parse(folderId));
                    while (folderId2 != 0)
                    {
                        ItemData folder = new ItemData();
                        folder.IsFolder = true;
                        folder.Name = _CrmiFolders.GetFolderProperty("Name");
                        folder.Id = folderId2;
                        folder.Description = _CrmiFolders.GetFolderProperty("Description");
                        folder.ImageIndex = 6;
                        // Folders listed under the root never inherit, so both settings are forced
                        // to 2 without reading the store.
                        if (folderId == "0")
                        {
                            folder.TargetMachine = 2; //enforce the credentials in the main folder
                            folder.Credentials = 2;
                        }
                        else
                        {
                            if (_CrmiFolders.GetGroupProperty("TargetComputerGroup", "inherited") == "1")
                                folder.TargetMachine = 1; // overwrite the sub-folder credentials with the parent value
                            else
                                folder.TargetMachine = 2; // enforce this sub-folders credentials
                            if (_CrmiFolders.GetGroupProperty("Logon", "inherited") == "1")
                                folder.Credentials = 1; // overwrite the sub-folder credentials with the parent value
                            else
                                folder.Credentials = 2; // enforce this sub-folders credentials
                        }
                        _Data.Add(folder);
                        GarreNo.GFILog.LogEntry(GarreNo.GFILogType.debug_info, "Item Id={0} Name={1}", folder.Id, folder.Name);
                        folderId2 = _CrmiFolders.MoveNextFolder();
                    }
                    // The item count, licence pane and sort are only updated when the folder store
                    // exists. Without it the cleared _Data is left as it is, and ItemCount is left
                    // unchanged.
                    rulesList.ItemCount = _Data.Count;
                    SetStatusBarLicenseLimit();
                    if (_SortedColumn >= 0 && _SortedColumn < rulesList.Columns.Count)
                    {
                        _Data.Sort(new SortComparer(_SortedColumn, _SortAscending, _Strings, true));
                        rulesList.SetHeaderImage(rulesList.Columns[_SortedColumn], _SortAscending ? 0 : 1);
                    }
                }
            }
            catch (Exception ex)
            {
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.warning, ex.Message);
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
            GarreNo.GFILog.LogEntry(GarreNo.GFILogType.debug_info, "<<");
        }

        /// <summary>
        /// Appends every descendant id of folderId to foldersIds, depth first and in pre-order. For
        /// example, a root holding A (which holds A1) and then B yields [A, A1, B]. Each level
        /// walks its own Folders object built from _CrmiFolders, so the recursive call does not
        /// move the object this loop calls MoveNextFolder on.
        /// </summary>
        private void ReadSubfoldersIds(long folderId, ArrayList foldersIds)
        {
            Folders crmiFolders = new Folders(_CrmiFolders);
            long subFolderId = crmiFolders.MoveFirstFolder(folderId);
            while (subFolderId != 0)
            {
                foldersIds.Add(subFolderId);
                ReadSubfoldersIds(subFolderId, foldersIds);
                subFolderId = crmiFolders.MoveNextFolder();
            }
        }

        /// <summary>
        /// Brings the console tree in line with the folder store by comparing the current ids with
        /// _Plugin._FoldersIds, which holds the ids of nodes already in the tree. Nodes whose ids
        /// have vanished are deleted, and new ids get nodes, under the plugin's root node when
        /// parentid is "0" and otherwise under their parent's node. The recorded list is then
        /// replaced by the current one.
        /// </summary>
        public void RefreshFoldersInTree()
        {
            try
            {
                ArrayList folders = new ArrayList();
                // If the folder store is null, the list stays empty, so every known node is
                // deleted and the recorded list becomes empty.
                if (_CrmiFolders != null)
                    ReadSubfoldersIds(0, folders);
                //remove all subnodes that are not in folders list
                foreach (object folderId in _Plugin._FoldersIds)
                    if (folders.IndexOf(folderId) < 0)
                        _Plugin.Framework.DeleteNode(folderId.ToString());
                // refresh all node that are in folders list
                foreach (object folderId in folders)
                    if (_Plugin._FoldersIds.IndexOf(folderId) < 0)
                    {
                        // New ids are visited in pre-order from ReadSubfoldersIds, so a parent's
                        // node is added before the nodes of its children.
                        if (_CrmiFolders.MoveToFolderById((long)folderId))
                        {
                            string parentId = _CrmiFolders.GetFolderAttribute("parentid");
                            _Plugin.Framework.AddSubnodes(_Plugin, parentId == "0" ? _Plugin.PluginID : parentId,
                                _CrmiFolders.GetFolderProperty("Name"), folderId.ToString(),
                                new Bitmap(typeof(MonitoringRulesControl), "Folder.ico"), null);
                        }
                    }
                // The recorded list is replaced only after both passes succeed. If an exception is
                // thrown first, the old list is kept and the next call retries the difference.
                _Plugin._FoldersIds = folders;
            }
            catch (Exception ex)
            {
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.warning, ex.Message);
            }
        }

        /// <summary>
        /// Stopping and restarting the timer on every selection change means the toolbar updates
        /// once, after the selection stops changing, instead of once per changed row.
        /// </summary>
        private void rulesList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            timerToolbarUpdate.Enabled = false;
            timerToolbarUpdate.Enabled = true;
        }

        /// <summary>
        /// The timer stops itself so that each burst of selection changes causes exactly one
        /// toolbar update.
        /// </summary>
        private void timerToolbarUpdate_Tick(object sender, System.EventArgs e)
        {
            timerToolbarUpdate.Enabled = false;
            UpdateToolbar();
        }

        /// <summary>
        /// Clicking the column that is already sorted flips the direction. Clicking a different
        /// column clears the header arrows and sorts that column ascending. In both cases the
        /// comparer's last argument is true only when _FolderId is empty, and the list is repainted
        /// because row text is read from _Data when it is drawn.
        /// </summary>
        private void rulesList_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            if (e.Column == _SortedColumn)
            {
                _SortAscending = !_SortAscending;
                _Data.Sort(new SortComparer(e.Column, _SortAscending, _Strings, _FolderId.Length == 0));
                rulesList.SetHeaderImage(rulesList.Columns[e.Column], _SortAscending ? 0 : 1);
                _SortedColumn = e.Column;
            }
            else
            {
                rulesList.ClearHeaderImages(2);
                _SortAscending = true;
                _Data.Sort(new SortComparer(e.Column, _SortAscending, _Strings, _FolderId.Length == 0));
                rulesList.SetHeaderImage(rulesList.Columns[e.Column], _SortAscending ? 0 : 1);
                _SortedColumn = e.Column;
            }
            rulesList.Refresh();
        }

        /// <summary>
        /// The virtual list only needs an empty item here, because text and images are supplied by
        /// the two query callbacks below.
        /// </summary>
        private void rulesList_QueryItem(int idx, out ListViewItem item)
        {
            item = new ListViewItem("");
        }

        /// <summary>
        /// Supplies the text of one cell from _Data. The columns are Name, Type, Status, Target
        /// machine, Credentials and Description. Folders show a fixed type string and an empty
        /// status, and their inheritance codes are described by GetDescriptionFolder instead of
        /// GetDescriptionCheck.
        /// </summary>
        private void rulesList_QueryItemText(int item, int subItem, out string text)
        {
            try
            {
                text = "";
                // A row index outside _Data, which can be asked for while ItemCount is out of
                // date, gives empty text instead of an exception.
                if (item < 0 || item >= _Data.Count)
                    return;

                ItemData data = _Data[item];
                if (data.IsFolder)
                    switch (subItem)
                    {
                        case 0: text = data.Name; return;
                        case 1: text = _Strings.GetString("IDS_Type_Folder"); return;
                        case 2: text = ""; return;
                        case 3: text = SortComparer.GetDescriptionFolder(data.TargetMachine, _Strings); return;
                        case 4: text = SortComparer.GetDescriptionFolder(data.Credentials, _Strings); return;
                        case 5: text = data.Description; return;
                    }
                else
                    switch (subItem)
                    {
                        case 0: text = data.Name; return;
                        case 1: text = data.Type; return;
                        case 2: text = data.Enabled ? _Strings.GetString("IDS_ENABLED") : _Strings.GetString("IDS_DISABLED"); return;
                        case 3: text = SortComparer.GetDescriptionCheck(data.TargetMachine, _Strings); return;
                        case 4: text = SortComparer.GetDescriptionCheck(data.Credentials, _Strings); return;
                        case 5: text = data.Description; return;
                    }
            }
            catch (Exception ex)
            {
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.warning, ex.Message);
            }
            // Reached after a logged exception or for a column number above 5. The out parameter
            // must be assigned on every path.
            text = "";
        }

        /// <summary>
        /// Returns the image index stored on the row, or -1 (no image) for an index outside _Data.
        /// </summary>
        private void rulesList_QueryItemImage(int item, int subItem, out int imageIndex)
        {
            if (item < 0 || item >= _Data.Count)
            {
                imageIndex = -1;
                return;
            }
            imageIndex = _Data[item].ImageIndex;
        }

        /// <summary>
        /// Double-clicking acts on the first selected row only. A folder is opened by sending a
        /// "select" request for its id to the framework, and a check opens its properties.
        /// </summary>
        private void rulesList_DoubleClick(object sender, System.EventArgs e)
        {
            if (rulesList.SelectedIndices.Count > 0)
            {
                ItemData data = _Data[rulesList.SelectedIndices[0]];
                if (data.IsFolder)
                    _Plugin.Framework.SendRequest(_Plugin, data.Id.ToString(), "select", true);
                else
                    OnRuleProperties(sender);
            }
        }

        /// <summary>
        /// Only a right click shows a menu. The toolbar is updated first, then the folder Rename
        /// item and its separator are hidden before the menu for the current selection kind turns
        /// on what it needs.
        /// </summary>
        private void rulesList_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            GarreNo.GFILog.LogEntry(GarreNo.GFILogType.debug_info, ">>");
            if (e.Button == MouseButtons.Right)
            {
                UpdateToolbar();
                menuFRename.Visible = false;
                menuFSep.Visible = false;

                SelectionType selectionType = GetSelectionType();
                switch (selectionType)
                {
                    case SelectionType.None: ShowContextMenuNone(new Point(e.X, e.Y)); return;
                    case SelectionType.SingleCheck: ShowContextMenuSingleCheck(new Point(e.X, e.Y)); return;
                    case SelectionType.SingleFolder: ShowContextMenuSingleFolder(new Point(e.X, e.Y)); return;
                    case SelectionType.MultiChecks: ShowContextMenuMultiChecks(new Point(e.X, e.Y)); return;
                    case SelectionType.MultiFolders: ShowContextMenuMultiFolders(new Point(e.X, e.Y)); return;
                    case SelectionType.MultiMixed: ShowContextMenuMultiMixed(new Point(e.X, e.Y)); return;
                }
            }
            GarreNo.GFILog.LogEntry(GarreNo.GFILogType.debug_info, "<<");
        }

        /// <summary>
        /// Menu for a click on empty space. New Folder is enabled at the root, when _FolderId is
        /// empty, or in the consultant edition. Paste is shown only when the clipboard holds
        /// CheckData, and Properties only inside a real folder (not "" or "0").
        /// </summary>
        private void ShowContextMenuNone(Point pntPosition)
        {
            GFILog.LogEntry(GFILogType.debug_info, "Folderid {0}", _FolderId);

            menuNewFolder.Enabled = (_FolderId.Length == 0 || _FolderId == "0" || _ConsultantEdition);
            menuDelete.Visible = false;
            menuProperties.Enabled = true;
            menuFCut.Visible = false;
            menuFCopy.Visible = false;
            menuPasteFolder.Visible = ClipboardData().GetDataPresent(typeof(CheckData));
            menuDisableAll.Visible = false;
            menuEnableAll.Visible = false;
            menuDisableSep.Visible = false;
            menuProperties.Visible = _FolderId.Length != 0 && _FolderId != "0";
            menuFSep.Visible = menuProperties.Visible;
            menuFSepCpy.Visible = false;
            menuItemNewSep.Visible = menuPasteFolder.Visible;
            contextMenuFolders.Show(rulesList, pntPosition);
        }

        /// <summary>
        /// Menu for one check. Exactly one of Disable and Enable is shown, chosen by the row image:
        /// 0 shows Disable and 9 shows Enable. Rename ends up visible.
        /// </summary>
        private void ShowContextMenuSingleCheck(Point pntPosition)
        {
            menuCut.Visible = true;
            menuCopy.Visible = true;
            menuRename.Visible = false;
            menuPaste.Visible = ClipboardData().GetDataPresent(typeof(CheckData));
            ItemData data = _Data[rulesList.SelectedIndices[0]];
            menuCheckDisable.Visible = data.ImageIndex == 0;
            menuCheckEnable.Visible = data.ImageIndex == 9;
            menuCheckDisableAll.Visible = false;
            menuCheckEnableAll.Visible = false;
            menuMonitorNow.Visible = true;
            menuRename.Visible = true;
            menuRuleProperties.Visible = true;
            menuSProperties.Visible = true;
            contextMenuChecks.Show(rulesList, pntPosition);
        }

        /// <summary>
        /// Menu for one folder. New Folder depends on the AllowNewFolder setting being "1", and Cut
        /// and Copy appear only in the consultant edition. The copy separator is shown only when at
        /// least one of Cut, Copy and Paste is visible.
        /// </summary>
        private void ShowContextMenuSingleFolder(Point pntPosition)
        {
            menuNewFolder.Visible = _Settings.GetString("AllowNewFolder") == "1";
            menuDelete.Visible = true;

            menuDelete.Enabled = true;

            menuProperties.Enabled = true;

            menuFCopy.Visible = _ConsultantEdition;
            menuFCut.Visible = _ConsultantEdition;
            menuPasteFolder.Visible = ClipboardData().GetDataPresent(typeof(CheckData));
            menuFRename.Visible = true;
            menuFSep.Visible = menuDelete.Visible || menuRename.Visible;
            menuDisableAll.Visible = true;
            menuEnableAll.Visible = true;
            menuDisableSep.Visible = true;
            menuFSep.Visible = true;
            menuFSepCpy.Visible = menuFCopy.Visible || menuFCut.Visible || menuPasteFolder.Visible;
            menuProperties.Visible = true;
            menuItemNewSep.Visible = true;
            contextMenuFolders.Show(rulesList, pntPosition);
        }

        /// <summary>
        /// Menu for several checks. The single Enable and Disable items are replaced by Enable All
        /// and Disable All, and Monitor Now is hidden.
        /// </summary>
        private void ShowContextMenuMultiChecks(Point pntPosition)
        {
            menuCut.Visible = true;
            menuCopy.Visible = true;
            menuRename.Visible = false;
            menuPaste.Visible = ClipboardData().GetDataPresent(typeof(CheckData));
            menuCheckDisable.Visible = false;
            menuCheckEnable.Visible = false;
            menuCheckDisableAll.Visible = true;
            menuCheckEnableAll.Visible = true;
            menuMonitorNow.Visible = false;
            menuSProperties.Visible = true;
            menuRuleProperties.Visible = true;

            // Each flag stays true only if no selected check has the opposite state. For example,
            // two enabled checks and one disabled check clear both flags, so both items are
            // enabled. If all selected checks are enabled, only Disable All is enabled.
            bool disableWholeList = true;
            bool enableWholeList = true;

            for (int idx = 0; idx < rulesList.SelectedIndices.Count; ++idx)
            {
                ItemData data = _Data[rulesList.SelectedIndices[idx]];
                if (data.ImageIndex == 0) // Check enabled
                    disableWholeList = false;
                else
                    enableWholeList = false;
            }

            menuCheckDisableAll.Enabled = !disableWholeList;
            menuCheckEnableAll.Enabled = !enableWholeList;

            contextMenuChecks.Show(rulesList, pntPosition);
        }

        /// <summary>
        /// Menu for several folders, the same as the single-folder menu except that Rename stays
        /// hidden.
        /// </summary>
        private void ShowContextMenuMultiFolders(Point pntPosition)
        {
            menuNewFolder.Visible = _Settings.GetString("AllowNewFolder") == "1";
            menuDelete.Visible = true;
            menuDelete.Enabled = true;

            menuProperties.Visible = true;
            menuFCut.Visible = _ConsultantEdition;
            menuFCopy.Visible = _ConsultantEdition;
            menuPasteFolder.Visible = ClipboardData().GetDataPresent(typeof(CheckData));
            menuFRename.Visible = false;
            menuFSep.Visible = menuDelete.Visible || menuRename.Visible;
            menuFSepCpy.Visible = menuFCopy.Visible || menuFCut.Visible || menuPasteFolder.Visible;
            menuDisableAll.Visible = true;
            menuEnableAll.Visible = true;
            menuDisableSep.Visible = true;
            menuItemNewSep.Visible = true;
            contextMenuFolders.Show(rulesList, pntPosition);
        }

        /// <summary>
        /// Menu for a mix of folders and checks. Cut and Copy work only in the consultant edition,
        /// and Paste is never shown.
        /// </summary>
        private void ShowContextMenuMultiMixed(Point pntPosition)
        {
            menuItemMixCut.Enabled = _ConsultantEdition;
            menuItemMixCopy.Enabled = _ConsultantEdition;
            menuItemMixPaste.Visible = false;
            contextMenuMixSelection.Show(rulesList, pntPosition);
        }

        /// <summary>
        /// Classifies the selection as none, a single folder or check, all folders, all checks or
        /// mixed. The multi-item loop clears onlyChecks when it meets a folder and onlyFolders when
        /// it meets a check.
        /// </summary>
        private SelectionType GetSelectionType()
        {
            if (rulesList.SelectedIndices.Count == 0)
                return SelectionType.None;
            if (rulesList.SelectedItems.Count == 1)
            {
                ItemData item = _Data[rulesList.SelectedIndices[0]];
                if (item.IsFolder)
                    return SelectionType.SingleFolder;
                else
                    return SelectionType.SingleCheck;
            }
            bool onlyFolders = true;
            bool onlyChecks = true;
            for (int idx = 0; idx < rulesList.SelectedIndices.Count; ++idx)
            {
                ItemData item = _Data[rulesList.SelectedIndices[idx]];
                if (item.IsFolder)
                    onlyChecks = false;
                else
                    onlyFolders = false;
            }
            if (onlyFolders)
                return SelectionType.MultiFolders;
            if (onlyChecks)
                return SelectionType.MultiChecks;
            return SelectionType.MultiMixed;
        }

        private void rulesList_Enter(object sender, System.EventArgs e)
        {
            UpdateToolbar();
        }

        /// <summary>
        /// Keyboard shortcuts. Enter opens a single selected folder or the properties of a single
        /// check. Delete dispatches on the selection: folders and checks together, folders, or
        /// checks. Ctrl+A, Ctrl+X, Ctrl+C and Ctrl+V select all, cut, copy and paste, and F2 starts
        /// renaming when exactly one row is selected.
        /// </summary>
        private void rulesList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (rulesList.SelectedIndices.Count > 0)
                {
                    if (rulesList.SelectedIndices.Count == 1)
                    {
                        ItemData data = _Data[rulesList.SelectedIndices[0]];
                        if (data.IsFolder)
                            _Plugin.Framework.SendRequest(_Plugin, data.Id.ToString(), "select", true);
                        else
                            OnRuleProperties(sender);
                    }
                }
            }
            else if (e.KeyCode == Keys.Delete)
            {
                if (rulesList.SelectedIndices.Count > 0)
                {
                    ItemData data = _Data[rulesList.SelectedIndices[0]];
                    if (GetSelectionType() == SelectionType.MultiMixed)
                        OnDeleteMixSelection(sender);
                    else if (data.IsFolder)
                        OnDeleteFolder(sender);
                    else
                        OnDeleteRule(sender);
                }
            }
            else if (e.KeyCode == Keys.A && e.Control)
            {
                // Selecting every row one at a time can take a while on long lists, hence the wait
                // cursor.
                Cursor = Cursors.WaitCursor;
                for (int i = 0; i < rulesList.ItemCount; ++i)
                    rulesList.SelectItem(i, true);
                Cursor = Cursors.Arrow;
            }
            else if (e.KeyCode == Keys.X && e.Control)
            {
                OnCut(null);
            }
            else if (e.KeyCode == Keys.C && e.Control)
            {
                OnCopy(null);
            }
            else if (e.KeyCode == Keys.V && e.Control)
            {
                OnPaste(null);
            }
            else if (e.KeyCode == Keys.F2 && rulesList.SelectedIndices.Count == 1)
            {
                rulesList.EditLabel(rulesList.SelectedIndices[0]);
            }
        }

        /// <summary>
        /// Returns false and warns when another check in the current folder already has the trimmed
        /// name. The check being renamed (selCheckId) and a lookup result of 0 or less do not count
        /// as conflicts. This moves the rule cursor and sets the folder filter, so callers must
        /// re-position before writing.
        /// </summary>
        private bool ValidateCheckName(long selCheckId, string checkName)
        {
            _CrmiRules.FilterFolderId = long.Parse(_FolderId);
            long existentCheckId = _CrmiRules.MoveToRuleByNameInFolder(checkName.Trim(), long.Parse(_FolderId));
            if (existentCheckId != selCheckId && existentCheckId > 0)
            {
                MessageBox.Show(this, _Strings.GetString("IDS_ERR_CHECK_EXIST"),
                    _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Walks the subfolders of the current folder and rejects the name when another folder has
        /// the same name and the same target computer. Both are trimmed and compared ignoring case,
        /// so "Web " on "SRV1" clashes with "web" on "srv1", while the same name on a different
        /// host is allowed. This leaves the folder cursor on the last folder it visited.
        /// </summary>
        private bool ValidateFolderName(long selFolderId, string folderName, string targetHost)
        {
            long folderId;
            for (folderId = _CrmiFolders.MoveFirstFolder(long.Parse(_FolderId)); folderId > 0; folderId = _CrmiFolders.MoveNextFolder())
                if (folderId != selFolderId &&
                    String.Compare(_CrmiFolders.GetFolderProperty("Name").Trim(), folderName.Trim(), true) == 0 &&
                    String.Compare(_CrmiFolders.GetFolderProperty("TargetComputer").Trim(), targetHost.Trim(), true) == 0)
                { //another folder exist with the same name and target host
                    MessageBox.Show(this, _Strings.GetFormatedString("IDS_ERR_FOLDER_EXIST", folderName), 
                        _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            return true;
        }


        /// <summary>
        /// Saves an in-place rename. A null label (edit cancelled) or a blank one is ignored, and
        /// any other label is checked for duplicates before it is stored. The name is saved as
        /// typed, while validation compares the trimmed form.
        /// </summary>
        private void rulesList_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
        {
            if (e.Label == null || e.Label.Trim().Length == 0)
                return;

            GarreNo.GFILog.LogEntry(GarreNo.GFILogType.debug_info, ">>");
            try
            {
                ItemData data = _Data[e.Item];
                if (!data.IsFolder)
                {
                    if (ValidateCheckName(data.Id, e.Label))
                    {
                        // ValidateCheckName has moved the rule cursor, so the filter is set again
                        // and the rule is found by id before its Name is written.
                        _CrmiRules.FilterFolderId = long.Parse(_FolderId);
                        if (_CrmiRules.MoveToRuleById(data.Id))
                        {
                            _CrmiRules.SetRuleProperty("", "Name", e.Label);
                            data.Name = e.Label;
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
                    // The first move reads the folder's own target computer for validation. The
                    // second is needed because ValidateFolderName leaves the cursor on another
                    // folder.
                    _CrmiFolders.MoveToFolderById(data.Id);
                    if (ValidateFolderName(data.Id, e.Label, _CrmiFolders.GetFolderProperty("TargetComputer")))
                    {
                        _CrmiFolders.MoveToFolderById(data.Id);
                        GarreNo.GFILog.LogEntry(GarreNo.GFILogType.debug_info, "FolderId={0} OldName={1} NewName={2}", data.Id, data.Name, e.Label);
                        _CrmiFolders.SetFolderProperty("", "Name", e.Label);

                        data.Name = e.Label;
                        _CrmiFolders.SaveUpdates();

                        // The console tree node is renamed only after the store has been saved, so
                        // the tree never shows a name the store does not hold.
                        _Plugin.Framework.RenameNode(data.Id.ToString(), e.Label);
                    }
                }
            }
            catch (Exception ex)
            {
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.warning, ex.Message);
                // Cancelling the edit after an exception keeps the edit box from showing a name
                // that was not saved.
                e.CancelEdit = true; // to fix the problem with LabelEdit that sometimes not disposed by exh
            }
            GarreNo.GFILog.LogEntry(GarreNo.GFILogType.debug_info, "<<");
        }

        /// <summary>
        /// Sets the Enabled property of every check in folderId and in all of its subfolders, at
        /// any depth. This folder's rules are finished before the recursion, because each recursive
        /// call changes FilterFolderId. Nothing is saved here; the callers call SaveUpdates once
        /// after the whole walk.
        /// </summary>
        private void EnableAllChecksInsideFolder(long folderId, bool bEnable)
        {
            Folders crmiFolders = new Folders(_CrmiFolders);
            _CrmiRules.FilterFolderId = folderId;
            long checkId = _CrmiRules.MoveFirstRule();
            while (checkId != 0)
            {
                _CrmiRules.SetRuleProperty("", "Enabled", bEnable ? "1" : "0");
                checkId = _CrmiRules.MoveNextRule();
            }
            long subfolderId = crmiFolders.MoveFirstFolder(folderId);
            while (subfolderId != 0)
            {
                EnableAllChecksInsideFolder(subfolderId, bEnable);
                subfolderId = crmiFolders.MoveNextFolder();
            }
        }

        /// <summary>
        /// Enables every check under each selected folder, then saves the rule store once.
        /// </summary>
        private void menuEnableAll_Click(object sender, System.EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                foreach (int idx in rulesList.SelectedIndices)
                    EnableAllChecksInsideFolder(_Data[idx].Id, true);
                _CrmiRules.SaveUpdates();
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Disables every check under each selected folder, then saves the rule store once.
        /// </summary>
        private void menuDisableAll_Click(object sender, System.EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                foreach (int idx in rulesList.SelectedIndices)
                    EnableAllChecksInsideFolder(_Data[idx].Id, false);
                _CrmiRules.SaveUpdates();
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }
    }
}
