/*
 * Manages a list of monitoring checks and folders: the row model, sorting, the samples wizard,
 * clipboard and drag-and-drop moves and copies, per-host check counts, and license limits.
 * Selected IDs from the list or tree are packed into a CheckData object. That object goes to the
 * clipboard or into a drag. When it lands, CanPasteFolders validates it, then PasteFolders and
 * then PasteChecks apply it through the shared _CrmiFolders and _CrmiRules objects. Those objects
 * work on a current position: a MoveTo... call must come before each Get/Set, and helper calls
 * move that position, which is why the code re-positions before writing. _HostsList counts checks
 * per target computer, is kept in step by AddHost and RemoveHost, and is compared against
 * _MaxHosts, which LoadLicense sets along with _Expired and _ConsultantEdition.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ServiceProcess;
using System.ComponentModel;
using System.Text;
using System.Resources;
using nsmcrmi;
using GarreNo;
using CommInterface;
using monitoringRules.VirtualListView;
using monitoringRules.SamplesWizard;

namespace monitoringRules
{
	public partial class MonitoringRulesControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// One row of the list, either a folder or a check; Id and ImageIndex start at -1 until the
		/// row is filled in.
		/// </summary>
		public class ItemData
		{
			/// <summary>
			/// Decides sort grouping and whether a selected row's Id goes into the folder IDs or
			/// the check IDs of a drag or clipboard payload.
			/// </summary>
			public bool IsFolder;
			public long Id = -1;
			public int ImageIndex = -1;
			public string Name = "";
			public string Type = "";
			public string Description = "";
			public int TargetMachine = 0;
			public int Credentials = 0;
			public bool Enabled = true;

			public ItemData()
			{
			}
		}

		/// <summary>
		/// Typed wrapper over ArrayList; the indexer casts on read, so anything other than an
		/// ItemData stored through base ArrayList members throws InvalidCastException when read
		/// back.
		/// </summary>
		public class ItemDataList : ArrayList
		{
			public void Add( ItemData item)
			{
				base.Add( item);
			}

			public void Remove( ItemData item)
			{
				base.Remove( item);
			}

			/// <summary>
			/// Hides the object indexer of ArrayList; it only applies when the variable's static
			/// type is ItemDataList.
			/// </summary>
			public new ItemData this[int index]
			{
				get { return (ItemData)base[index]; }
				set { base[index] = value; }
			}

			public ItemDataList()
			{
			}
		}

		#pragma warning disable

		/// <summary>
		/// Orders ItemData rows with folders ahead of checks, then by name (column 0) or
		/// description (column 1); any other column leaves pairs of the same kind equal.
		/// </summary>
		public class SortComparer : IComparer
		{	
			int _sortColumn = 0;
			bool _sortAscending = true;
			ResStrings _Strings = null;
			bool _sortFolders = false;

			public SortComparer( int sortColumn, bool sortAscending, ResStrings strs , bool sortFolders)
			{
				_Strings = strs;
				_sortColumn = sortColumn;
				_sortAscending = sortAscending;
				_sortFolders = sortFolders;
			}

			#region IComparer Members

			/// <summary>
			/// The folder-first test sits outside the direction branch, so folders lead in both
			/// directions; e.g. folder "B" against check "A" gives -1 even when descending.
			/// </summary>
			int IComparer.Compare(object x, object y)
			{
                int ret = 0;

                ItemData xData = (ItemData)x;
                ItemData yData = (ItemData)y;

                // folders always before checks
                if (xData.IsFolder && !yData.IsFolder)
                {
                    ret = -1;
                }
                else if (!xData.IsFolder && yData.IsFolder)
                {
                    ret = +1;
                }
                else
                {
                    switch (_sortColumn)
                    {
                        case 0: // name
                            // string.Compare is culture-sensitive and puts a null name before any
                            // non-null one.
                            ret = string.Compare(xData.Name, yData.Name);
                            break;
                        case 1: // description
                            ret = string.Compare(xData.Description, yData.Description);
                            break;
                    }

                    // apply sorting order
                    if (!_sortAscending && ret != 0)
                    {
                        // Reversal keeps only the sign; a result of 3 becomes -1, which IComparer
                        // accepts.
                        ret = ( ret > 0 ? -1 : 1 );
                    }
                }

				return ret;
			}

			#endregion
		}

        #pragma warning restore

        private enum ImageIndex
        {
            CheckEnable = 0,
            Folder = 6,
            CheckDisable = 9
        }

        private enum SelectionType
		{
			None,
			SingleFolder,
			SingleCheck,
            MultiFolders,
            MultiChecks,
            MultiMixed
		}


        /// <summary>
        /// Shows the license warning instead when expired; otherwise hands the wizard the shared
        /// host counts, host limit and folders object, so the checks it creates are counted against
        /// the same limit.
        /// </summary>
        public void StartSamplesWizard()
        {
            if( _Expired)
                MessageBox.Show( this, _Strings.GetString( "IDS_LICENSE_EXP_NEW_CHECK"), _Strings.GetString( "IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
            {
                SamplesWizardDialog dlg = new SamplesWizardDialog();
                dlg.Strings = _Strings;
                dlg._HostsList = _HostsList;
                dlg._MaxHosts = _MaxHosts;
                dlg._CrmiFolders = _CrmiFolders;

                // On the consultant edition with a folder open, the wizard starts in that folder.
                // Otherwise the wizard starts at the root (0).
                dlg.SelectedParentFolder = (_ConsultantEdition && _FolderId.Length > 0 ? Int64.Parse( _FolderId) : 0);
                dlg.NestedFoldersEnabled = _ConsultantEdition;

                // Default target computers come from the open folder when there is one; otherwise
                // from each selected row, looked up by its Id as a folder.
                if( _FolderId.Length > 0)
                {
                    if( _CrmiFolders.MoveToFolderById( Int64.Parse( _FolderId)))
                        dlg.DefaultFolders = new string[1] {_CrmiFolders.GetFolderProperty( "TargetComputer")};
                }
                else
                {
                    if( rulesList.SelectedIndices.Count > 0)
                    {
                        // The array is sized to the whole selection and filled from the front, so
                        // slots for rows whose Id is not found as a folder stay null at the end.
                        string[] folders = new string[rulesList.SelectedIndices.Count];
                        int i = 0;
                        foreach( int idx in rulesList.SelectedIndices)
                        {
                            ItemData id = _Data[ idx];
                            if( _CrmiFolders.MoveToFolderById( id.Id))
                                folders[i++] = _CrmiFolders.GetFolderProperty( "TargetComputer");
                        }

                        dlg.DefaultFolders = folders;
                    }
                }

                // After OK, the list and tree are reloaded and the host counts are rebuilt from
                // all rules, so the status bar limit reflects the new checks.
                if( dlg.ShowDialog( this) == DialogResult.OK)
                {
                    FullRefresh();
                    RefreshFoldersInTree();
                    MakeHostsList();
                    SetStatusBarLicenseLimit();

                    //show created check
                    if( dlg.SelectedFolderId.Length > 0)
                        ((IPlugin)_Plugin).Framework.SendRequest( _Plugin, dlg.SelectedFolderId, "select", true);
                }
            }
        }

        /// <summary>
        /// Splits the selected rows into folder and check IDs and records the current folder as the
        /// source; the drop target decides between move and copy.
        /// </summary>
        private void rulesList_ItemDrag(object sender, ItemDragEventArgs e)
        {
            CheckData chData = new CheckData();

            chData.FolderID = _FolderId;

            ArrayList ckData = new ArrayList();
            ArrayList fldData = new ArrayList();
            foreach( int i in rulesList.SelectedIndices)
            {
                ItemData id = _Data[i];
                if( id.IsFolder)
                    fldData.Add( id.Id);
                else
                    ckData.Add( id.Id);
            }

            chData.ChecksIDs = (long[])ckData.ToArray( typeof( long));
            chData.FoldersIDs = (long[])fldData.ToArray( typeof( long));

            DoDragDrop( chData, DragDropEffects.Move | DragDropEffects.Copy );
        }


        /// <summary>
        /// id is the destination folder as a decimal string; Int64.Parse throws FormatException for
        /// anything else. Returns 1 only when a CheckData is present and CanPasteFolders accepts
        /// it.
        /// </summary>
        public int QueryDrag( string id, IDataObject data )
        {
            // returns a value specifying what drag sources may do
            // 0 - No drop allowed
            // 1 - Drop allowed

            bool AllowedType = true; //can only drag/drop monitoring rules or monitoring rules folders

            // Comparing with AllowedType (true) is the same as testing that a CheckData is
            // present.
            if (data.GetDataPresent(typeof(CheckData)) == AllowedType)
            {
                CheckData chData	= (CheckData)data.GetData(typeof(CheckData));

                if( !CanPasteFolders( Int64.Parse( id), chData))
                    return 0;
                else
                    return 1;
            }

            return 0;
        }

        /// <summary>
        /// Shared drop handler for the list and the tree; it validates again, because the drop may
        /// arrive without a prior QueryDrag.
        /// </summary>
        public void OnDrop( string id, IDataObject data, DragDropEffects efect)
        {
            bool AllowedType = true; //can only drag/drop monitoring rules or monitoring rules folders

            if( _Expired)
                MessageBox.Show( this, _Strings.GetString( "IDS_LICENSE_EXP_DROP_CHECKS"), _Strings.GetString( "IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    // The id "monChecks" is handled as folder 0, the root.
                    if (id == "monChecks")
                        id = "0";

                    if (data.GetDataPresent(typeof(CheckData))== AllowedType)
                    {
                        CheckData chData	= (CheckData)data.GetData(typeof(CheckData));

                        if( !CanPasteFolders( Int64.Parse( id), chData))
                        {
                            MessageBox.Show( this, "Can't paste those folders");
                            return;
                        }

                        // Only an effect of exactly Copy copies; any other effect value moves.
                        chData.IsCopy = efect == DragDropEffects.Copy;

                        // Folders go before checks; each step saves its own updates.
                        PasteFolders( Convert.ToInt64( id), chData);
                        PasteChecks( Convert.ToInt64( id), chData);

                        //update control
                        if( FolderId.Length == 0)
                            //raise refresh request
                            this.FolderId = id;

                        // Counts are rebuilt from every rule after the paste, replacing the
                        // incremental changes PasteChecks made.
                        MakeHostsList();
                        OnRefresh( null);

                        //update toolbar
                        UpdateToolbar();
                    }
                }
                finally
                {
                    // Runs on the early return after the message box as well, so the wait cursor
                    // never sticks.
                    Cursor = Cursors.Arrow;
                }
            }
        }

        /// <summary>
        /// Same payload as a list drag but with one folder and no checks; FolderID is the list's
        /// current folder, not necessarily the dragged folder's parent.
        /// </summary>
        public void OnDragTreeItem( long draggedFolderId)
        {
            // folder dragging
            CheckData chData = new CheckData();

            chData.FolderID = _FolderId;

            ArrayList ckData = new ArrayList();
            ArrayList fldData = new ArrayList();

            // only one folder can be dragged at the same time
            fldData.Add( draggedFolderId);

            chData.ChecksIDs = (long[])ckData.ToArray( typeof( long));
            chData.FoldersIDs = (long[])fldData.ToArray( typeof( long));

            DoDragDrop( chData, DragDropEffects.Move | DragDropEffects.Copy );
        }

        /// <summary>
        /// Finds the first free check name in the folder by appending " (n)": if "Disk" and "Disk
        /// (1)" exist, it returns "Disk (2)". It moves the rules position while probing, and on any
        /// exception it logs and returns "".
        /// </summary>
        string BuildCheckName( long folderId, Rules rules, string startName)
        {
            try
            {
                string name = startName;

                string newName = name;

                int uid = 0;
                while ( rules.MoveToRuleByNameInFolder ( newName , folderId) != 0)
                {
                    uid ++;
                    newName = name+" ("+uid.ToString()+")";
                }

                return newName;
            }
            catch (System.Exception e)
            {
                GFILog.LogEntry ( GFILogType.gfiltException , "Exception: "+e.Message);
                return "";
            }
        }
        /// <summary>
        /// The same naming scheme for folders, probing through the Folders object passed in; on
        /// exception it logs and returns "".
        /// </summary>
        static string BuildFolderName( long folderId, Folders folders, string startName)
        {
            try
            {
                string name = startName;

                string newName = name;

                int uid = 0;
                while ( folders.MoveToFolderByNameInFolder ( newName , folderId) != 0)
                {
                    uid ++;
                    newName = name+" ("+uid.ToString()+")";
                }

                return newName;
            }
            catch (System.Exception e)
            {
                GFILog.LogEntry( GFILogType.gfiltException , "Exception: "+e.Message);
                return "";
            }
        }

        /// <summary>
        /// Sets the starting effect when a drag enters; DragOver refines it per row under the
        /// cursor.
        /// </summary>
        private void rulesList_DragEnter(object sender, DragEventArgs e)
        {
            if( ( e.KeyState & 8 ) == 8)	// CTRL key : copy
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Converts screen coordinates to client coordinates and hit-tests a row. Only folder rows
        /// that pass QueryDrag accept, and ALT also copies here. Outside any row, e.Effect is left
        /// as it was.
        /// </summary>
        private void rulesList_DragOver( object sender, DragEventArgs e)
        {
            Point p = new Point( e.X, e.Y);
            p = rulesList.PointToClient( p);

            int idx = rulesList.HitTest( p.X, p.Y);

            // HitTest can return -1 or an index past the loaded rows; both are ignored.
            if( idx > -1 && idx < _Data.Count)
            {
                ItemData tvi = (ItemData)_Data[idx];
                if( tvi.IsFolder && QueryDrag( tvi.Id.ToString(), e.Data) == 1)
                {
                    if( ( e.KeyState & 8 ) == 8 ||	// CTRL key : copy
                            ( e.KeyState & 32) == 32)	// ALT key : copy
                        e.Effect = DragDropEffects.Copy;
                    else
                        e.Effect = DragDropEffects.Move;
                }
                else
                    e.Effect = DragDropEffects.None;
            }
        }

        private void rulesList_DragLeave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Re-runs QueryDrag on the target folder row before dropping, passing along the effect
        /// settled during DragOver.
        /// </summary>
        private void rulesList_DragDrop(object sender, DragEventArgs e)
        {
            Point p = new Point( e.X, e.Y);
            p = rulesList.PointToClient( p);

            int idx = rulesList.HitTest( p.X, p.Y);

            if( idx > -1 && idx < _Data.Count)
            {
                ItemData tvi = (ItemData)_Data[idx];
                if( tvi.IsFolder && QueryDrag( tvi.Id.ToString(), e.Data) == 1)
                    OnDrop( tvi.Id.ToString(), e.Data, e.Effect);
            }
        }


        /// <summary>
        /// With the list focused, the selected rows are taken; otherwise the current folder itself
        /// is copied, and Int64.Parse throws if no folder is open. Passing true to SetDataObject
        /// keeps the data on the clipboard after the application exits.
        /// </summary>
        private void OnCopy(object sender)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                CheckData chData = new CheckData();
                chData.IsCopy = true;
                chData.FolderID = _FolderId;

                ArrayList ckData = new ArrayList();
                ArrayList fldData = new ArrayList();
                if( rulesList.Focused)
                {
                    foreach( int i in rulesList.SelectedIndices)
                    {
                        if( !_Data[i].IsFolder)
                            ckData.Add( _Data[i].Id);
                        else
                            fldData.Add( _Data[i].Id);
                    }
                }
                else
                    fldData.Add( Int64.Parse( _FolderId));

                chData.ChecksIDs = (long[])ckData.ToArray( typeof( long));
                chData.FoldersIDs = (long[])fldData.ToArray( typeof( long));

                IDataObject dObj = new DataObject();
                dObj.SetData( typeof( CheckData), chData);
                Clipboard.SetDataObject( dObj, true);

                UpdateToolbar();
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Same payload as OnCopy but marked as a move; nothing changes until a paste moves the
        /// items.
        /// </summary>
        private void OnCut(object sender)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                CheckData chData = new CheckData();
                chData.IsCopy = false;
                chData.FolderID = _FolderId;

                ArrayList ckData = new ArrayList();
                ArrayList fldData = new ArrayList();
                if( rulesList.Focused)
                {
                    foreach( int i in rulesList.SelectedIndices)
                    {
                        if( !_Data[i].IsFolder)
                            ckData.Add( _Data[i].Id);
                        else
                            fldData.Add( _Data[i].Id);
                    }
                }
                else
                    fldData.Add( Int64.Parse( _FolderId));

                chData.ChecksIDs = (long[])ckData.ToArray( typeof( long));
                chData.FoldersIDs = (long[])fldData.ToArray( typeof( long));

                IDataObject dObj = new DataObject();
                dObj.SetData( typeof( CheckData), chData);
                Clipboard.SetDataObject( dObj, true);

                UpdateToolbar();
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Pastes into the current folder: validate, then folders and then checks, recount the
        /// hosts, and refresh.
        /// </summary>
        public void OnPaste(object sender)
        {
            if( _Expired)
                MessageBox.Show( this, _Strings.GetString( "IDS_LICENSE_EXP_PASTE_CHECKS"), _Strings.GetString( "IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    if (Clipboard.GetDataObject().GetDataPresent(typeof(CheckData)))
                    {
                        // The as-cast yields null when the stored object is not a CheckData, and
                        // the method then returns without pasting.
                        CheckData chData = Clipboard.GetDataObject().GetData( typeof( CheckData)) as CheckData;
                        if( chData == null)
                            return;

                        if( !CanPasteFolders( Int64.Parse( _FolderId), chData))
                        {
                            MessageBox.Show( this, _Strings.GetString( "IDS_PASTE_EXCEPTION"), _Strings.GetString( "IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        PasteFolders( Convert.ToInt64( _FolderId), chData);
                        PasteChecks( Convert.ToInt64( _FolderId), chData);

                        MakeHostsList();

                        // After a move the clipboard is cleared, so a second paste cannot move the
                        // same items again.
                        if( !chData.IsCopy)
                            Clipboard.SetDataObject( new DataObject());

                        //update toolbar
                        OnRefresh( null);
                        UpdateToolbar();
                    }
                }
                finally
                {
                    Cursor = Cursors.Arrow;
                }
            }
        }

        /// <summary>
        /// Walks parentid links upward and returns the folder, then its ancestors, excluding root
        /// 0; folder 7 inside 3 inside the root gives [7, 3]. The walk stops early if a folder is
        /// not found, and it leaves _CrmiFolders on the last folder visited.
        /// </summary>
        long[] GetFolderIDPath( long folderId)
        {
            long id = folderId;
            ArrayList extIDs = new ArrayList();
            while( id != 0 && _CrmiFolders.MoveToFolderById( id))
            {
                extIDs.Add( id);
                id = Int64.Parse( _CrmiFolders.GetFolderAttribute( "parentid"));
            }

            return (long[])extIDs.ToArray( typeof( long));
        }

        /// <summary>
        /// The path is built first because it moves _CrmiFolders; the rules are then tested in
        /// order, and the first failure returns false.
        /// </summary>
        bool CanPasteFolders( long folderId, CheckData checksData)
        {
            long[] extIDs = GetFolderIDPath( folderId);

            // Editions without nested folders reject any payload that contains folders.
            if( !_ConsultantEdition && checksData.FoldersIDs.Length > 0)
                // we are restricting nested folder support
                return false;

            if( folderId == 0 && checksData.ChecksIDs.Length > 0)
                // can't paste checks in the root folder
                return false;
            
            // Pasting folder 3 into folder 7 whose path is [7, 3] is refused, because 3 appears on
            // the path.
            ArrayList toFind = new ArrayList( checksData.FoldersIDs);		
            foreach( long id in extIDs)
                if( toFind.IndexOf( id) >= 0)
                    // can't paste a folder into it self, nor into a child one
                    return false;

            return true;
        }

        /// <summary>
        /// Copies or moves each folder, choosing a unique name in the destination first, so the new
        /// or moved folder is not counted against itself. Both stores are saved at the end, since a
        /// folder copy also involves rules.
        /// </summary>
        void PasteFolders( long destinationFolderId, CheckData checksData)
        {
            foreach( long id in checksData.FoldersIDs)
            {
                if( _CrmiFolders.MoveToFolderById( id))
                {
                    string curName = _CrmiFolders.GetFolderProperty( "Name");
                    string finalName = curName;

                    long retryId;
                    if( checksData.IsCopy)
                    {
                        // copy
                        finalName = BuildFolderName( destinationFolderId, new Folders( _CrmiFolders), curName);
                        _CrmiFolders.RulesObject = _CrmiRules;
                        retryId = _CrmiFolders.CopyCurFolder( destinationFolderId);
                    }
                    else
                    {
                        // move
                        if( _CrmiFolders.GetFolderAttribute( "parentid") == destinationFolderId.ToString())
                            // same position
                            continue;

                        finalName = BuildFolderName( destinationFolderId, new Folders( _CrmiFolders), curName);
                        retryId = id;
                        _CrmiFolders.MoveFolder( destinationFolderId);

                        // The moved folder and all its descendants leave the plugin's folder ID
                        // set, and its node is deleted from the framework tree.
                        RemoveFolderFromToolsTree( id);

                        ((IPlugin)_Plugin).Framework.DeleteNode( id.ToString());
                    }

                    // Naming and the copy or move call both move the folder position, so it is set
                    // back to the resulting folder before renaming.
                    _CrmiFolders.MoveToFolderById( retryId);

                    if( curName != finalName)
                        _CrmiFolders.SetFolderProperty( "", "Name", finalName);		//"" - root does not have rules
                }
            }

            _CrmiFolders.SaveUpdates();
            _CrmiRules.SaveUpdates();
        }

        /// <summary>
        /// Depth-first: removes every descendant's ID before the folder's own. Each level uses its
        /// own Folders object for its child loop.
        /// </summary>
        void RemoveFolderFromToolsTree( long folderId)
        {
            Folders folders = new Folders( _CrmiFolders);
            for( long cid = folders.MoveFirstFolder( folderId); cid > 0; cid = folders.MoveNextFolder())
                RemoveFolderFromToolsTree( cid);

            _Plugin._FoldersIds.Remove( folderId);
        }

        /// <summary>
        /// For each check: copy or keep it, work out its host in the destination, adjust host
        /// counts, rename on copy, then move it or set its parent. Rules saves once at the end.
        /// </summary>
        void PasteChecks( long destinationFolderID, CheckData checksData)
        {
            foreach( long sourceId in checksData.ChecksIDs)
            {
                if( _CrmiRules.MoveToRuleById( sourceId))
                {
                    long retryId;
                    if( checksData.IsCopy)
                        retryId = _CrmiRules.CopyRule( sourceId);
                    else
                        retryId = sourceId;

                    string curHost = _CrmiRules.GetRuleProperty( "TargetComputer");

                    // A value of "1" makes the check take its host from the destination folder's
                    // TargetComputer; otherwise it keeps its own.
                    bool useFolderComputerTarget = _CrmiRules.GetGroupProperty( "TargetComputerGroup", "inherited") == "1";

                    string newHost = String.Empty;
                    if( !useFolderComputerTarget)
                        newHost = curHost;
                    else
                    {
                        // If the destination folder is not found, newHost stays empty and the
                        // empty string is counted as a host.
                        if( _CrmiFolders.MoveToFolderById( destinationFolderID))
                            newHost = _CrmiFolders.GetFolderProperty( "TargetComputer");
                    }

                    // A copy always adds one use. A move swaps counts only when the host differs,
                    // ignoring case: moving an inheriting "SRV1" check into an "SRV2" folder gives
                    // SRV1 -1 and SRV2 +1, while "srv1" against "SRV1" changes nothing.
                    if( checksData.IsCopy)
                        AddHost( newHost);
                    else if( string.Compare( newHost, curHost, true) != 0)
                    {
                        RemoveHost( curHost);
                        AddHost( newHost);
                    }

                    // set new name
                    _CrmiRules.MoveToRuleById( retryId);
                    string name = _CrmiRules.GetRuleProperty( "Name");
                    string finalName = name;
                    if( checksData.IsCopy)
                        finalName = BuildCheckName( destinationFolderID, _CrmiRules, name);

                    // BuildCheckName moved the rules position while probing names, so it is
                    // restored before renaming.
                    _CrmiRules.MoveToRuleById( retryId);
                    if( name != finalName)
                        _CrmiRules.SetRuleProperty( "", "Name", finalName);		//"" - root does not have rules

                    // A move uses MoveRule; for a copy only the new rule's parent attribute is
                    // set.
                    if( !checksData.IsCopy)
                        _CrmiRules.MoveRule( destinationFolderID);
                    else
                        _CrmiRules.SetRuleAttribute( "parent", destinationFolderID.ToString());
                }
            }
            _CrmiRules.SaveUpdates();
        }

        private void menuCut_Click(object sender, System.EventArgs e)
        {
            this.OnCut( sender);
        }

        private void menuCopy_Click(object sender, System.EventArgs e)
        {
            this.OnCopy( sender);
        }

        private void menuPaste_Click(object sender, System.EventArgs e)
        {
            this.OnPaste( sender);
        }

        /// <summary>
        /// Rebuilds the per-host check counts from scratch. The folder filter is reset to 0 before
        /// iterating, since other methods leave it set to a specific folder. An exception is logged
        /// and leaves a partial count.
        /// </summary>
        void MakeHostsList()
        {
            GFILog.LogEntry( GFILogType.gfiltDebug, ">>");

            try
            {
                // builds a list with all selected hosts and check number
                _HostsList.Clear();
                _CrmiRules.FilterFolderId = 0;
                long id = _CrmiRules.MoveFirstRule();
                while( id > 0)
                {
                    string host = _CrmiRules.GetRuleProperty( "TargetComputer");
                    if( _HostsList.ContainsKey( host))
                        _HostsList[ host] = (int)_HostsList[ host] + 1;
                    else
                    {
                        _HostsList[ host] = 1;
                    }

                    id = _CrmiRules.MoveNextRule();
                }
            }
            catch( Exception e)
            {
                GFILog.LogEntry( GFILogType.gfiltException, e.Message);
            }

            GFILog.LogEntry( GFILogType.gfiltDebug, "<<");
        }

        /// <summary>
        /// Decrements a host's count and drops the key when the count was below 2, so that host no
        /// longer counts toward the limit; unknown hosts are ignored.
        /// </summary>
        void RemoveHost( string host)
        {
            GFILog.LogEntry( GFILogType.gfiltDebug, ">>");

            try
            {
                string h = host;
                if( _HostsList.ContainsKey( h))
                {
                    int count = (int)_HostsList[ h];
                    if( count < 2)
                    {
                        GFILog.LogEntry( GFILogType.gfiltDebug, h + " " + count);
                        _HostsList.Remove( h);
                    }
                    else
                    {
                        _HostsList[ h] = count - 1;
                        GFILog.LogEntry( GFILogType.gfiltDebug, h + " " + (count - 1));
                    }
                }
            }
            catch( Exception e)
            {
                GFILog.LogEntry( GFILogType.gfiltException, e.Message);
            }

            GFILog.LogEntry( GFILogType.gfiltDebug, "<<");
        }

        /// <summary>
        /// Increments a host's count, or inserts it with 1 when it is new.
        /// </summary>
        void AddHost( string host)
        {
            GFILog.LogEntry( GFILogType.gfiltDebug, ">>");

            try
            {
                string h = host;
                if( _HostsList.ContainsKey( h))
                {
                    int count = (int)_HostsList[ h];
                    _HostsList[ h] = count + 1;
                }
                else
                {
                    _HostsList[ h] = 1;
                }
            }
            catch( Exception e)
            {
                GFILog.LogEntry( GFILogType.gfiltException, e.Message);
            }

            GFILog.LogEntry( GFILogType.gfiltDebug, "<<");
        }

        /// <summary>
        /// A host already counted is always allowed. A new one needs room under _MaxHosts: with a
        /// limit of 5 and 5 hosts listed, a new host is refused and an existing one accepted.
        /// </summary>
        bool IsHostAllowed( string computer)
        {
            string cm = computer;
            if( !_HostsList.Contains( cm) && _HostsList.Count + 1 > _MaxHosts)
                return false;		// max hosts reached
            return true;
        }

        /// <summary>
        /// Decides whether a folder's target computer may change to computer. It accepts an
        /// unchanged value (ignoring case) or a host that fits the limit. Otherwise it accepts only
        /// when the old host's uses can all move with the folder.
        /// </summary>
        bool ValidateFolderHost( string computer, long folderId)
        {
            string oldComputer = "";
            if( _CrmiFolders.MoveToFolderById( folderId))
                oldComputer = _CrmiFolders.GetFolderProperty( "TargetComputer");

            if( String.Compare( computer, oldComputer, true) == 0)
                // the same, don't bother
                return true;

            // check if the folder host setting can remain unchanged
            if( IsHostAllowed( computer))
                return true;	// new host can replace the old one

            // new host is not listed in the hosts
            if( oldComputer == "")
                return false;	// can't have no host

            // verify if all checks under this folder can use new host
            if( _HostsList.Count - 1 < _MaxHosts)
            {
                int oldCpt = (int)_HostsList[oldComputer];

                if( oldCpt > 0)
                {
                    _CrmiRules.FilterFolderId = folderId;
                    {
                        for( long id = _CrmiRules.MoveFirstRule(); id > 0 && oldCpt > 0; id = _CrmiRules.MoveNextRule())
                        {
                            if( _CrmiRules.GetGroupProperty( "TargetComputerGroup", "inherited") == "1")
                                oldCpt --;
                        }
                    }

                    // using new host for all checks is possible
                    if( oldCpt <= 0)
                        return true;
                }
            }

            // new host can't be used for all checks
            return false;
        }

        /// <summary>
        /// For each inheriting check in the folder, moves one count from the check's current host
        /// to computer. Call it only after the folder validation has passed.
        /// </summary>
        void UpdateFolderHostList( string computer, long folderId)
        {
            _CrmiFolders.MoveToFolderById( folderId);
            string oldComputer = _CrmiFolders.GetFolderProperty( "TargetComputer").ToUpper();

            _CrmiRules.FilterFolderId = folderId;
            {
                for( long id = _CrmiRules.MoveFirstRule(); id > 0; id = _CrmiRules.MoveNextRule())
                {
                    if( _CrmiRules.GetGroupProperty( "TargetComputerGroup", "inherited") == "1")
                    {
                        RemoveHost( _CrmiRules.GetRuleProperty( "TargetComputer"));
                        AddHost( computer);
                    }
                }
            }
        }

        /// <summary>
        /// A folderId of -1 keeps the computer passed in; otherwise the folder's host, upper-cased,
        /// is used. If that host is not allowed, it counts the moved checks per current host. The
        /// move is accepted when it would empty some host's count: host A with 2 uses and both A
        /// checks moving gives 2 - 2 = 0, so true.
        /// </summary>
        bool ValidateChecksHost( string computer, long folderId, long[] checksIds)
        {
            // folderId = -1 -> no folder to be validated
            if( folderId > -1)
            {
                _CrmiFolders.MoveToFolderById( folderId);
                computer = _CrmiFolders.GetFolderProperty( "TargetComputer").ToUpper();
            }

            if( IsHostAllowed( computer))
                return true;

            // need to count the number of checks to be moved for each host
            Hashtable counter = new Hashtable();
            foreach( long id in checksIds)
            {
                if( _CrmiRules.MoveToRuleById( id))
                {
                    string crHost = _CrmiRules.GetRuleProperty( "TargetComputer");
                    if( counter.Contains( crHost))
                    {
                        int count = (int)counter[ crHost];
                        counter[ crHost] = ( count + 1);
                    }
                    else
                        counter[ crHost] = 1;
                }
            }

            IDictionaryEnumerator it = counter.GetEnumerator();
            while( it.MoveNext())
            {
                if( _HostsList.ContainsKey( it.Key))
                {
                    int number = (int)_HostsList[ it.Key];

                    if( ( number - (int)it.Value) <= 0)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Moves one count per listed check from its current host to computer. Here the folder's
        /// host is used as stored, without the upper-casing that ValidateChecksHost applies.
        /// </summary>
        void UpdateChecksHostList( string computer, long folderId, long[] checksIds)
        {
            if( folderId > -1)
            {
                _CrmiFolders.MoveToFolderById( folderId);		// folderId = -1 -> no folder changed!
                computer = _CrmiFolders.GetFolderProperty( "TargetComputer");
            }

            foreach( long id in checksIds)
            {
                if( _CrmiRules.MoveToRuleById( id))
                {
                    string crHost = _CrmiRules.GetRuleProperty( "TargetComputer");
                    RemoveHost( crHost);
                    AddHost( computer);
                }
            }
        }

        /// <summary>
        /// Resets _Expired, reads the license, and sets the host limit and edition. A first status
        /// other than 1 marks the license expired and leaves _ConsultantEdition unchanged.
        /// </summary>
        void LoadLicense()
        {
            _Expired = false;

            Licensing lic = new Licensing();

            //Default value
            int eval_status = 0;
            int edition_flag = 0;
            int expireDays = 0;
            int maxClients = 0;
            int maxInstances = 0;
            int cFirstLaunch = 0;

            eval_status = LicCheck.ProcessDataEx(lic.LicenseKey, ref edition_flag, ref expireDays, ref maxClients, ref cFirstLaunch);
            // Set before the status is checked, so the limit applies even when expired; a
            // maxClients of -1 maps to 100000.
            _MaxHosts = ( maxClients == -1 ? 100000 : maxClients);

            if (eval_status == 1)
            {
                // Edition flag 1 makes a second ProcessData call, and a result of 1 from it marks
                // the license expired.
                if( edition_flag == 1)
                {
                    maxInstances = expireDays;
                    eval_status = LicCheck.ProcessData( lic.LicenseKey, ref expireDays);
                    if( eval_status == 1)
                        _Expired = true;
                }

                // A nonzero cFirstLaunch turns on consultant edition, which unlocks nested folders
                // in CanPasteFolders and the wizard.
                if( cFirstLaunch != 0)
                    // consultant edition - license enable folders
                    _ConsultantEdition = true;
                else
                {
                    _ConsultantEdition = false;
                    GFILog.LogEntry( GFILogType.gfiltInformation, "This is an Enterprise edition, nested folders support will be disabled!");
                }
            }
            else
                _Expired = true;
        }

        /// <summary>
        /// Re-reads the license each time the control gets a parent; removing it from a parent
        /// (null) keeps the current license state.
        /// </summary>
        private void MonitoringRulesControl_ParentChanged(object sender, EventArgs e)
        {
            if( Parent != null)
                LoadLicense();
        }
	}
}
