/*
 * Handles pasting folders and checks into the selected folder, the sort order of the item list,
 * and the per-computer usage counts that enforce the licence limit on target computers. OnPaste
 * validates the clipboard content with CanPasteFolders, then pastes folders before checks,
 * rebuilds the counts with MakeHostsList and refreshes the view. The shared _HostsList maps each
 * target computer to the number of checks that use it. AddHost and RemoveHost keep it current,
 * while IsHostAllowed and the Validate methods compare its size with the _MaxHosts value that
 * LoadLicense sets. _CrmiFolders and _CrmiRules act as shared cursors, so most steps first move to
 * a folder or rule by id before they read or write its properties.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

using nsmcrmi;
using CommInterface;
using GarreNo;

namespace monitoringRules
{
	public partial class MonitoringRulesControl : System.Windows.Forms.UserControl
	{
		/// class used to exchange data with the shell
		public class ItemData
		{
			/// <summary> flag if node is a folder or an object</summary>
			public bool IsFolder = false;

			/// <summary> the id of the item </summary>
			public long Id = -1;

			/// <summary> the image index of the item (build with ItemType + IconType)</summary>
			public int ImageIndex = -1;

			//!name of the check item
			public string Name = "";

			/// <summary> type of check</summary>
			public string Type = "";

			/// <summary> description of the item</summary>
			public string Description = "";

			/// <summary> Target computer</summary>
			public int TargetMachine = 0;

			/// <summary> Credentials</summary>
			public int Credentials = 0;

			//!is item enabled
			public bool Enabled = true;
		}

		/// <summary> list of item in tree</summary>
		public class ItemDataList : ArrayList
		{
			/// <summary> inherited from base - typesafe funcs</summary>
			public void Add(ItemData item) {base.Add(item);}
			/// <summary> inherited from base - typesafe funcs</summary>
			public void Remove(ItemData item) {base.Remove(item);}
			/// <summary></summary>
			public ItemData this[int index]
			{
				get {return (ItemData)base[index];}
				set {base[index] = value;}
			}
		}

		private enum SelectionType
		{
			None			= 0,
			SingleFolder	= 1,
			SingleCheck		= 2,
			MultiFolders	= 3,
			MultiChecks		= 4,
			MultiMixed		= 5,
		}

		/// <summary>class used to sort items</summary>
		public class SortComparer : IComparer
		{
			/// <summary>
			/// Column index: 0 name, 1 type, 2 enabled, 3 target computer, 4 credentials, 5
			/// description; any other value makes every pair compare as equal.
			/// </summary>
			private int _sortColumn      = 0;
			private bool _sortAscending  = true;
			/// <summary>
			/// Supplies the localized texts that are compared for the enabled, target and
			/// credentials columns.
			/// </summary>
			private ResStrings _Strings = null;
			/// <summary>flag if folders should be sorted(default false)</summary>
			private bool _sortFolders    = false;

			/// <summary>ctor</summary>
			/// <param name="sortColumn">the column by which to sort</param>
			/// <param name="sortAscending">true if ascending. false if descending</param>
			/// <param name="strs">ResStrings object for retrieving global strings</param>
			/// <param name="sortFolders">flag if folders should be sorted</param>
			public SortComparer(int sortColumn, bool sortAscending, ResStrings strs, bool sortFolders)
			{
				_Strings = strs;
				_sortColumn = sortColumn;
				_sortAscending = sortAscending;
				_sortFolders = sortFolders;
			}

			/// <summary>Gets the description of a folder setting</summary>
			/// <param name="idx">value of the setting</param>
			public static string GetDescriptionFolder(int idx, ResStrings _Strings)
			{
				// Any value outside 0 to 2 yields an empty string, which sorts ahead of every
				// described value.
				string slCapt = "";

				switch(idx)
				{
					case 0: slCapt = _Strings.GetString("IDS_NOT_USED"); break;
					case 1: slCapt = _Strings.GetString("IDS_INHERIT_FROM_PARENT"); break;
					case 2: slCapt = _Strings.GetString("IDS_SPECIFIED_IN_FOLDER"); break;
				}
				return slCapt;
			}

			/// <summary>Gets the description of a check setting</summary>
			/// <param name="idx">value of the setting</param>
			public static string GetDescriptionCheck(int idx, ResStrings _Strings)
			{
				// Differs from the folder variant only in the text used for value 2.
				string slCapt = "";

				switch(idx)
				{
					case 0: slCapt = _Strings.GetString("IDS_NOT_USED"); break;
					case 1: slCapt = _Strings.GetString("IDS_INHERIT_FROM_PARENT"); break;
					case 2: slCapt = _Strings.GetString("IDS_SPECIFIED_IN_CHECK"); break;
				}
				return slCapt;
			}

			/// <summary>Does the comparison</summary>
			/// <param name="x">item 1</param>
			/// <param name="y">item 2</param>
			int IComparer.Compare(object x, object y)
			{
				// Folders always come before checks, whatever the direction; only items of the
				// same kind are compared by column.
				int retVal = 0;

				ItemData xd = (ItemData) x;
				ItemData yd = (ItemData) y;

				//make sure folders are always first
				if (xd.IsFolder && !yd.IsFolder)
				{
					retVal = -1;
				}
				else if (!xd.IsFolder && yd.IsFolder)
				{
					retVal = 1;
				}
				else
				{
					if (xd.IsFolder)
						retVal = CompareFolders(xd,yd);
					else
						retVal = CompareChecks(xd,yd);

					// Only same-kind results are inverted, so folders stay first in both
					// directions; for example "Alpha" against "Beta" gives a negative value, which
					// becomes 1 when descending.
					if(_sortAscending == false && retVal != 0)
						retVal = (retVal > 0) ? -1 : 1; 
				}

				return retVal;
			}

			private int CompareChecks(ItemData xd, ItemData yd)
			{
				int retVal = 0;
				switch(_sortColumn)
				{
					//name
					case 0: retVal = string.Compare(xd.Name,yd.Name); break;

					//type
					case 1: retVal = string.Compare(xd.Type, yd.Type); break;

					// The localized words are compared rather than the flags, so the order of
					// enabled and disabled checks follows the spelling of those words in the
					// current language.
					case 2:
					{
                        string enabled =  _Strings.GetString("IDS_ENABLED");
						string disabled = _Strings.GetString("IDS_DISABLED");
  						string xda = xd.Enabled ? enabled : disabled;
						string yda = yd.Enabled ? enabled : disabled;

						retVal = string.Compare(xda,yda);
						break;
					}
					//TargetMachine
					case 3:	retVal = string.Compare(GetDescriptionCheck(xd.TargetMachine, _Strings), GetDescriptionCheck(yd.TargetMachine, _Strings));break;

					//Credentials
					case 4:	retVal = string.Compare(GetDescriptionCheck(xd.Credentials, _Strings), GetDescriptionCheck(yd.Credentials, _Strings));break;

					//Description
					case 5: retVal = string.Compare(xd.Description,yd.Description);break;
				}

				return retVal;
			}

			private int CompareFolders(ItemData xd, ItemData yd)
			{
				int retVal = 0;
				switch(_sortColumn)
				{
					//name
					case 0: retVal = string.Compare(xd.Name,yd.Name); break;

					//type
					case 1: retVal = 0; break;

					// Folders have no type or enabled state, so columns 1 and 2 treat all folders
					// as equal.
					case 2:
						retVal = 0;
						break;

					//TargetMachine
					case 3:	retVal = string.Compare(GetDescriptionFolder(xd.TargetMachine, _Strings), GetDescriptionFolder(yd.TargetMachine, _Strings));break;

					//Credentials
					case 4:
						retVal = string.Compare(GetDescriptionFolder(xd.Credentials, _Strings), GetDescriptionFolder(yd.Credentials, _Strings));
						break;

					//Description
					case 5: retVal = string.Compare(xd.Description,yd.Description);break;
				}
				return retVal;
			}
		}

		/// <summary>
		/// Positions in the item image list for each kind of item.
		/// </summary>
		private enum ImageIndex
		{
			CheckEnable = 0,
			Folder = 6,
			CheckDisable = 9,
		}


		/// <summary>
		/// Paste item
		/// </summary>
		/// <param name="sender">The sender object.</param>
		public void OnPaste(object sender)
		{
			// With an expired licence nothing is pasted and only a warning is shown.
			if(_Expired)
			{
				//like product, clear clipboard either when it expires
				//keep a message box for this occasion
				MessageBox.Show(this, _Strings.GetString("IDS_LICENSE_EXP_PASTE_CHECKS"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// The finally block restores the cursor, including on the early returns below.
			Cursor = Cursors.WaitCursor;
			try
			{
				// Only CheckData content is handled; any other clipboard content leaves the view
				// unchanged.
				if(ClipboardData().GetDataPresent(typeof(CheckData)))
				{
					CheckData checksData = ClipboardData().GetData(typeof(CheckData)) as CheckData;
					if(checksData == null)
					{
						return;
					}

					// check if paste is possible into the selected folder
					if(CanPasteFolders(long.Parse(_FolderId) , checksData) == false)
					{
						// The paste is all or nothing: if any rule in CanPasteFolders fails, no
						// folder or check is written.
						MessageBox.Show(this, _Strings.GetString("IDS_PASTE_EXCEPTION"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
				
					// commit the folders first
					PasteFolders(Convert.ToInt64(_FolderId), checksData);

					// then commit the checks
					PasteChecks(Convert.ToInt64(_FolderId), checksData);

					// update the host list
					MakeHostsList();

					// Cut items have now been moved, so the clipboard is emptied and they cannot
					// be pasted a second time; copied items stay on the clipboard and can be
					// pasted again.
					if (!checksData.IsCopy)
					{
						//clear clipboard
						Clipboard.SetDataObject(new DataObject());
					}

					// refresh list
					OnRefresh(null);
					UpdateToolbar();
				}
			}
			finally
			{
				Cursor = Cursors.Arrow;
			}
		}

		/// <summary>
		/// Walks up from the folder through each parentid until it reaches the root id 0 or an
		/// unknown folder, so the folder comes first and its ancestors follow; a folder 7 inside
		/// folder 3 under the root gives [7, 3]. The _CrmiFolders cursor is left on the last folder
		/// visited.
		/// </summary>
		private long[] GetFolderIDPath(long folderId)
		{
			long Id = folderId;
			ArrayList arr = new ArrayList();
			while(Id != 0 && _CrmiFolders.MoveToFolderById(Id))
			{
				arr.Add(Id);
				Id = long.Parse(_CrmiFolders.GetFolderAttribute("parentid"));
			}
			return (long[])arr.ToArray(typeof(long));
		}

		/// <summary>
		/// Rejects the paste when folders are pasted outside the consultant edition, when checks
		/// would land in the root (id 0), or when a pasted folder is the destination itself or one
		/// of its ancestors.
		/// </summary>
		private bool CanPasteFolders(long folderId, CheckData checksData)
		{
			//get the id of all parent folders
			long[] arrIDs = GetFolderIDPath(folderId);

			//check if folders
			// max folder levels?
			// folders in toplevel?
			// folders in checks section
			if(!_ConsultantEdition && checksData.FoldersIDs.Length > 0)
			{
				return false;
			}
			if(folderId == 0 && checksData.ChecksIDs.Length > 0)
			{
				return false;
			}

			//folder itself pasted -> ex. Folder 1, Folder 1, Folder 2
			//folder parent pasted? ex. Folder 1, Folder 2, Folder1
			ArrayList arr = new ArrayList(checksData.FoldersIDs);
			// For example, pasting folder 3 into folder 7, whose path is [7, 3], is rejected,
			// because a folder would end up inside itself.
			foreach(long id in arrIDs)
			{
				if(arr.IndexOf(id) >= 0)
				{
					return false;
				}
			}

			//all checks !
			return true;
		}

		/// <summary>
		/// Folder ids that no longer exist are skipped. A copy creates a new folder under the
		/// destination. A cut moves the folder and drops it and its subfolders from _FoldersIds and
		/// from the shell tree. In both cases the name comes from BuildFolderName for the
		/// destination.
		/// </summary>
		private void PasteFolders(long destinationFolderId, CheckData checksData)
		{
			//go thru all folders
			foreach (long Id in checksData.FoldersIDs)
			{
				//load folder
				//skip if it's from same folder if it's a cut/paste
				if(_CrmiFolders.MoveToFolderById(Id))
				{
					//get folder name
					string PrevName = _CrmiFolders.GetFolderProperty("Name");

					string NewName = PrevName;
					long NewId = Id;
					if (checksData.IsCopy == true)
					{
						NewName = BuildFolderName(destinationFolderId, new Folders(_CrmiFolders), 
							PrevName);
						_CrmiFolders.RulesObject = _CrmiRules;
						NewId = _CrmiFolders.CopyCurFolder(destinationFolderId);
					}
					else
					{
						//if moving from same folder to same folder
						//do nothing but refresh
						if(_CrmiFolders.GetFolderAttribute("parentid") == destinationFolderId.ToString())
						{
							// Cutting a folder into its current parent changes nothing for that
							// folder.
							continue;
						}
						NewName = BuildFolderName(destinationFolderId, new Folders(_CrmiFolders), PrevName);
						_CrmiFolders.MoveFolder(destinationFolderId);
						RemoveFolderFromToolsTree(Id);
						((IPlugin)this._Plugin).Framework.DeleteNode(Id.ToString());
					}

					//just change the name of the folder if needed
					//the folder was renamed
					_CrmiFolders.MoveToFolderById(NewId);
					// The cursor is repositioned on the resulting folder (the new id for a copy,
					// the same id for a move) before any rename. The name is written only when
					// BuildFolderName returned something different.
					if(PrevName != NewName)
					{
						_CrmiFolders.SetFolderProperty("", "Name", NewName);
					}
				}
			}

			// Changes are saved once, after all folders are processed, for both the folder and the
			// rule stores.
			_CrmiFolders.SaveUpdates();
			_CrmiRules.SaveUpdates();
		}

		/// <summary>
		/// Depth-first: removes the ids of every subfolder before the folder's own id. Each level
		/// enumerates through its own Folders object built from _CrmiFolders, and the loop ends
		/// when MoveNextFolder returns 0 or less.
		/// </summary>
		private void RemoveFolderFromToolsTree(long folderId)
		{
			//remove all folder children from the tools tree
			Folders SubFolders = new Folders(_CrmiFolders);
			long Id = SubFolders.MoveFirstFolder(folderId);
			while(Id > 0)
			{
				RemoveFolderFromToolsTree(Id);
				Id = SubFolders.MoveNextFolder();
			}
			_Plugin._FoldersIds.Remove(folderId);
		}

		/// <summary>
		/// For each check this finds its effective target computer, moves one usage in the host
		/// counts, renames copies, and then places the check under the destination folder. Ids that
		/// no longer exist are skipped.
		/// </summary>
		private void PasteChecks(long destinationFolderID, CheckData checksData)
		{
			foreach (long Id in checksData.ChecksIDs)
			{
				if(_CrmiRules.MoveToRuleById(Id))
				{
					long RuleId = Id;
					if (checksData.IsCopy == true)
						RuleId = _CrmiRules.CopyRule(Id);

					//get host for this rule
					string host = _CrmiRules.GetRuleProperty("TargetComputer");
					// A check whose TargetComputerGroup has inherited set to "1" takes its target
					// from the folder it sits in, so after the paste its target is the destination
					// folder's TargetComputer.
					bool grpuped = _CrmiRules.GetGroupProperty("TargetComputerGroup", "inherited") == "1";

					string fhost = string.Empty;
					//if rule is grouped, inherit target for this rule
					// set from destination folder
					if(!grpuped)
					{
						fhost = host;
					}
					else if(_CrmiFolders.MoveToFolderById(destinationFolderID))
					{
						fhost = _CrmiFolders.GetFolderProperty("TargetComputer"); 
					}

					//just add for copy
					if (checksData.IsCopy == true)
					{
						// A copy is a new check, so its target gains one usage.
						AddHost(fhost);
					}
					else 
					//for cut/paste
					{
						//update the fhost list
						if(string.Compare(fhost, host, true) != 0)
						{
							// The comparison ignores case. For example, cutting a check on "SRV1"
							// into a folder whose target is "SRV2" lowers SRV1's count by one and
							// raises SRV2's by one.
							RemoveHost(host);
							AddHost(fhost);
						}
					}
					
					// The folder lookup above may have moved the cursors, so the cursor is
					// repositioned on the pasted rule before its name is read.
					_CrmiRules.MoveToRuleById(RuleId);
					string PrevName = _CrmiRules.GetRuleProperty("Name");
					string NewName = PrevName;
					if(checksData.IsCopy == true)
					{
						NewName = BuildCheckName(destinationFolderID, _CrmiRules, PrevName);
					}

					// BuildCheckName is given _CrmiRules and may move it, so the cursor is
					// repositioned before the name is written.
					_CrmiRules.MoveToRuleById(RuleId);
					if(NewName != PrevName)
					{
						_CrmiRules.SetRuleProperty("", "Name", NewName);
					}

					//commit for copy and refresh for cut
					if (checksData.IsCopy == false)
					{
						// A cut moves the existing rule; a copy's new rule is placed by setting
						// its parent attribute directly.
						_CrmiRules.MoveRule(destinationFolderID);
					}
					else
					{
						_CrmiRules.SetRuleAttribute("parent", destinationFolderID.ToString());
					}
				}
			}
			// All rule changes are saved once, after the loop.
			_CrmiRules.SaveUpdates();			
		}

		/// <summary>
		/// The clipboard's data; Mono gives null for an empty clipboard where Windows gives an
		/// empty object.
		/// </summary>
		private static IDataObject ClipboardData()
		{
			IDataObject data = Clipboard.GetDataObject();
			return data != null ? data : new DataObject();
		}

		#region Context Menu methods

		private void menuCut_Click(object sender, System.EventArgs e)
		{
			OnCut(sender);
		}

		private void menuCopy_Click(object sender, System.EventArgs e)
		{
			OnCopy(sender);
		}

		private void menuPaste_Click(object sender, System.EventArgs e)
		{
			OnPaste(sender);
		}
		#endregion

		/// <summary>
		/// Updates the list of hosts and their usage on specific folder levels
		/// </summary>
		private void MakeHostsList()
		{
			// Rebuilds the counts from scratch over every rule in all folders (folder filter 0).
			// Targets that contain both "<" and ">" are counted under the empty key. For example,
			// three rules on "A" and one on "<x>" give {A: 3, "": 1}. An error is logged and
			// leaves a partly built list.
			GFILog.LogEntry(GFILogType.Log, ">>");
			try
			{
				_HostsList.Clear();
				//enumerate all the checks in the system
				_CrmiRules.FilterFolderId = 0;

				//go thru all rules
				long RuleID = _CrmiRules.MoveFirstRule();
				// The enumeration ends when MoveNextRule returns 0 or less.
				while (RuleID > 0)
				{
					string host = _CrmiRules.GetRuleProperty("TargetComputer");

					// only when the email-target computer is set for the rule
					if (host.IndexOf("<") > -1 && host.IndexOf(">") > -1)
						host = "";

					//build the HostsList
					if (_HostsList.ContainsKey(host))
					{
						int refCount = (int)_HostsList[host];
						refCount++;
						_HostsList[host] = refCount;	// nr of usages
					}
					else
					{
						_HostsList[host] = 1;
					}

					//get next rule
					RuleID = _CrmiRules.MoveNextRule();
				}
			}
			catch (System.Exception ex)
			{
				GFILog.LogEntry(GFILogType.ErrorLog, ex.Message);
			}

			GFILog.LogEntry(GFILogType.Log, "<<");
		}

		/// <summary>
		/// Lowers the usage count by one and removes the key when it reaches zero, so
		/// _HostsList.Count stays equal to the number of distinct computers in use; hosts not in
		/// the list are ignored.
		/// </summary>
		private void RemoveHost(string host)
		{
			GFILog.LogEntry(GFILogType.Log, ">>");
			try
			{
				string hosto = host;
				if (_HostsList.ContainsKey(hosto))
				{
					int refCount = (int)_HostsList[hosto];

					//if this is the only usage of it, then just remove it
					if(refCount < 2)
					{
						GFILog.LogEntry(GFILogType.Log, hosto + " " + refCount);
						_HostsList.Remove(hosto);
					}
					else
					{
						_HostsList[hosto] = refCount - 1;
						GFILog.LogEntry(GFILogType.Log, hosto + " " + (refCount - 1));
					}
				}
			}
			catch (System.Exception ex)
			{
				GFILog.LogEntry(GFILogType.ErrorLog, ex.Message);
			}

			GFILog.LogEntry(GFILogType.Log, "<<");
		}

		/// <summary>
		/// Turns targets containing "&lt;" and "&gt;" into the empty key, as MakeHostsList does,
		/// then increments the count or starts it at 1.
		/// </summary>
		private void AddHost(string host)
		{
			GFILog.LogEntry(GFILogType.Log, ">>");
			try
			{
				//for convenience
				if (host.IndexOf("<") > -1 && host.IndexOf(">") > -1)
					host = "";

				string hosto = host;
				if (_HostsList.ContainsKey(hosto))
				{
					int refCount = (int)_HostsList[hosto];
					_HostsList[hosto] = refCount + 1;
				}
				else
				{
					_HostsList[hosto] = 1;
				}
			}
			catch (System.Exception ex)
			{
				GFILog.LogEntry(GFILogType.ErrorLog, ex.Message);
			}

			GFILog.LogEntry(GFILogType.Log, "<<");
		}

		/// <summary>
		/// A computer is allowed if it is already counted, or if one more distinct computer stays
		/// within _MaxHosts. With _MaxHosts 5 and five computers in use, a new "X" gives 6 &gt; 5
		/// and fails, while any of the five passes.
		/// </summary>
		private bool IsHostAllowed(string computer)
		{
			string computero = computer;
			if( !_HostsList.Contains(computero) && _HostsList.Count + 1 > _MaxHosts)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Decides whether a folder's target can change to computer. This passes when the target is
		/// unchanged (ignoring case) or the computer fits within the limit. Otherwise it passes
		/// only if every usage of the folder's current target comes from inheriting checks in that
		/// folder, because switching them frees that computer's slot. For example, if the folder
		/// target "A" has count 2 and both uses are inheriting checks here, the count reaches 0 and
		/// the change is accepted.
		/// </summary>
		private bool ValidateFolderHost(string computer, long folderId)
		{
			string allowedHost = "";
			if(_CrmiFolders.MoveToFolderById(folderId))
			{
				allowedHost = _CrmiFolders.GetFolderProperty("TargetComputer");
			}

			//old and new host are the same so we should just return
			if (string.Compare(computer, allowedHost, true) == 0)
				return true;

			//don't handle any rules with no host set (might be bad)
			if (IsHostAllowed(computer))
				return true;

			//if we have reached the maximum number of hosts
			//see if we can reuse those hosts in the folder level
			if (allowedHost == "")
				return false;

			if (_HostsList.Count - 1 < _MaxHosts)
			{
				//see if we can reuse the old host
				int refCount = _HostsList.Contains(allowedHost) ? (int)_HostsList[allowedHost] : 0;
				if (refCount > 0)
				{
					//enumerate all the checks in the folder
					long RuleID = 0;
					// The rule enumeration is limited to this folder and stays filtered
					// afterwards; MakeHostsList resets the filter to 0.
					_CrmiRules.FilterFolderId = folderId;

					//go thru all rules
					RuleID = _CrmiRules.MoveFirstRule();
					while (RuleID > 0 && refCount > 0)
					{
						//if this is a grouped rule
						if(_CrmiRules.GetGroupProperty("TargetComputerGroup", "inherited") == "1")
						{
							//this one will be affected
							refCount--;
						}
						//get next rule
						RuleID = _CrmiRules.MoveNextRule();
					}
				}
				if (refCount <= 0)
				{
					//ok, we can reuse
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Moves one usage from each inheriting check's current target to the new computer; checks
		/// with their own target are left out of the counts.
		/// </summary>
		private void UpdateFolderHostList(string computer, long folderId)
		{
			_CrmiFolders.MoveToFolderById(folderId);
			string allowedHost = _CrmiFolders.GetFolderProperty("TargetComputer").ToUpper();

			long RuleID = 0;
			_CrmiRules.FilterFolderId = folderId;

			//go thru all sub checks
			RuleID = _CrmiRules.MoveFirstRule();
			while (RuleID > 0)
			{
				//if this is a grouped rule
				if(_CrmiRules.GetGroupProperty("TargetComputerGroup", "inherited") == "1")
				{
					//get rule host
					RemoveHost(_CrmiRules.GetRuleProperty("TargetComputer"));
					AddHost(computer);
				}
				//get next rule
				RuleID = _CrmiRules.MoveNextRule();
			}
		}

		/// <summary>
		/// When folderId is above -1, the target is read from that folder instead of the argument.
		/// If the computer does not fit within the limit, this counts how many of the given checks
		/// use each old target. The move passes if some old target has no uses left afterwards. For
		/// example, "B" with count 2, both among the checks being moved, gives 2 - 2 = 0 and
		/// passes.
		/// </summary>
		private bool ValidateChecksHost(string computer, long folderId, long[] checksIds)
		{
			//if we move a whole folder with shared hosts
			if(folderId > -1)
			{
				_CrmiFolders.MoveToFolderById(folderId);
				computer = _CrmiFolders.GetFolderProperty("TargetComputer").ToUpper();
			}

			//don't handle any rules with no host set (might be bad)
			if (IsHostAllowed(computer) == true)
				return true;
			Hashtable htChecks = new Hashtable();
			foreach(long id in checksIds)
			{
				if(_CrmiRules.MoveToRuleById(id))
				{
					//get rule host
					string oldHost= _CrmiRules.GetRuleProperty("TargetComputer");
					//increment usage for this host
					if(htChecks.Contains(oldHost))
					{
						int count = (int)htChecks[oldHost];
						htChecks[oldHost] = count + 1;
					}
					else
					{
						htChecks[oldHost] = 1;
					}
				}
			}

			//see if any of the old rules are not referenced anymore
			foreach(DictionaryEntry oldEntry in htChecks)
			{
				//new host is already used by rule
				if(_HostsList.ContainsKey(oldEntry.Key) == true)
				{
					int count = (int)_HostsList[oldEntry.Key];
					//we can move here also
					if(count - (int)oldEntry.Value <= 0)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Moves one usage per existing check from its current target to the new computer, taken
		/// from the folder when folderId is above -1.
		/// </summary>
		private void UpdateChecksHostList(string computer, long folderId, long[] checksIds)
		{
			//if we move a whole folder with shared hosts
			if(folderId > -1)
			{
				_CrmiFolders.MoveToFolderById(folderId);
				computer = _CrmiFolders.GetFolderProperty("TargetComputer");
			}

			foreach(long Id in checksIds)
			{
				if(_CrmiRules.MoveToRuleById(Id))
				{
					//get rule host
					string oldHost = _CrmiRules.GetRuleProperty("TargetComputer");
					//lower usage
					RemoveHost(oldHost);
					AddHost(computer);
				}
			}
		}

		/// <summary>
		/// Resets _Expired before the licence is checked. A hosts value of -1 lifts the computer
		/// limit to 100000. If the first check does not return 1, or the second check runs and
		/// returns 1, the control is marked expired. A nonzero customer value turns on the
		/// consultant edition, which CanPasteFolders needs before folders can be pasted.
		/// </summary>
		private void LoadLicense()
		{
			_Expired = false;
			Licensing lic = new Licensing();
			int retVal = 0, retValue2 = 0, retValue3 = 0 , hosts = 0, customer = 0 ;

			retVal = LicCheck.ProcessDataEx(lic.LicenseKey, ref retValue2, ref retValue3, ref hosts, ref customer);

			if(hosts != -1)
				_MaxHosts = hosts;
			else
				_MaxHosts = 100000; // lots of hosts are allowed

			if (retVal == 1) //Valid License
			{
				if(retValue2 == 1) //Key Invalid but Evaluation Period is Valid
				{
					retVal = LicCheck.ProcessData(lic.LicenseKey, ref retValue3);
					if(retVal == 1)
					{
						_Expired = true;
					}               
				}

				if(customer != 0)
				{
					_ConsultantEdition = true;
					return;
				}
				_ConsultantEdition = false;
				GFILog.LogEntry(GFILogType.Information, "This is an Enterprise edition, nested folders support will be disabled!");
			}
			else
			{
				_Expired = true;
			}
		}

		/// <summary>
		/// The licence is loaded again each time the control is attached to a parent; detaching
		/// does not change it.
		/// </summary>
		private void MonitoringRulesControl_ParentChanged(object sender, System.EventArgs e)
		{
			if(Parent != null)
			{
				LoadLicense();
			}
		}
	}
}
