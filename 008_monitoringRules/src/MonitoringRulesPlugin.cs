/*
 * Connects the monitoring-checks control to the console shell. It creates the control on first
 * use, supplies its toolbar and context-menu actions and its icon, and answers requests that the
 * shell names by string. Requests with no sender come from the tree: loading folder nodes, filling
 * the lists, drag and drop, paste, the wizard, import and export. Requests with a sender ask for
 * refreshes or a data backup. AddSubItems walks the folder hierarchy recursively, adding one shell
 * node per folder and recording its id in _FoldersIds, so a full refresh can delete those nodes
 * later.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Collections;
using System.Windows.Forms;
using Microsoft.Win32;
using CommInterface;
using ImportExp;
using GarreNo;
using nsmcrmi;

namespace monitoringRules
{
	/// <summary>
	/// Monitoring Rules Plugin
	/// </summary>
    public class MonitoringRulesPlugin : FrameworkPlugin, IPlugin
	{
		/// <summary>
		/// Created when PluginControl is first read; the action getters use it without a null
		/// check, so PluginControl must be read before them.
		/// </summary>
		private MonitoringRulesControl	_PluginControl = null;
		
		/// <summary>
		/// Initializes a new instance of the MonitoringRulesPlugin class.
		/// </summary>
		public MonitoringRulesPlugin()
		{
		}

		/// <summary>
		/// The IPlugin members the control reads through the plug-in.
		/// </summary>
		public IFramework Framework
		{
			get { return _Framework; }
		}

		public string PluginID
		{
			get { return _PluginId; }
		}

		#region interface to Framework (IPlugin)

		System.Windows.Forms.UserControl IPlugin.PluginControl
		{
			get
			{
				if(_PluginControl == null)
				{
					_PluginControl = new MonitoringRulesControl();
					//assign the instance of the plugin class to the controlimplementation
					//so it can work with the plugin class
					_PluginControl.Plugin = this;
				}
				return _PluginControl; 
			}
		}

		ActionsCollection IPlugin.ToolbarActions
		{
			get
			{
				if(_ToolbarActions == null)
				{
					_ToolbarActions = new ActionsCollection();
				}
				// The control refills the same collection each time the getter runs.
				_PluginControl.InitializeToolbarActions(_ToolbarActions);
				return _ToolbarActions;
			}
		}

		ActionsCollection IPlugin.ContextMenuActions 
		{
			get
			{
				if(_ContextMenuActions == null)
				{
					_ContextMenuActions = new ActionsCollection();
				}
				_PluginControl.InitializeContextMenuActions(_ContextMenuActions);
				return _ContextMenuActions;
			}
		}

		Bitmap IPlugin.Icon
		{
			get
			{
				//can't localize cos it must be readonly
				Type type=typeof(MonitoringRulesPlugin);			
				// Loads the icon from a resource embedded in the assembly, looked up under the
				// type's namespace.
				return new Bitmap(type, "monRules.ico"); 
			}
		}		

		void IPlugin.Initialize()
		{
		}

		int IPlugin.OnRequest(IPlugin sender, string method, params object[] list)
		{
			//compiler bug. see http://support.microsoft.com/default.aspx?scid=kb;en-us;821263
			if(sender == null)
			{
				// Case labels are literals and therefore interned, so a method name equal to a
				// label matches normally; any other name gives null and matches no case.
				switch(string.IsInterned(method))
				{
					case "addSubNodes":
						// Starts from the root id 0 and adds every folder level below it.
						AddSubItems( new Folders(), 0); // this is special to make sure the folders are loaded ok
						break;

					case "refreshInfo":
						// list[0] is the selected node id; FillRulesList maps the root id
						// "monChecks" to folder "0".
						FillRulesList(list[0] as string);	// id is paramater
						break;

					case "focusLost":
						break;

					case "select":            
						// A select request must carry exactly one argument, the action name;
						// anything else is ignored.
						if(list.Length != 1)
						{
							break;
						}
						string action = list[0] as string;

						if(action == "samplesWizard")
						{
							_PluginControl.StartSamplesWizard();
						}						
						else if(action == "newFolder")
						{
							_PluginControl.OnNewFolder(null);
						}
						else if(action == "newCheck")
						{
							_PluginControl.OnNewRule(false);
						}
						else if(action == "OnImport")
						{
							ImportChecksDialog importDlg = new ImportChecksDialog(false);
							if(importDlg.ShowDialog(_PluginControl) == DialogResult.OK)
							{
								// Only a confirmed import reloads the view; an export changes
								// nothing that needs refreshing.
								_PluginControl.FullRefresh();
							}
							importDlg.Dispose();
						}
						else if (action == "OnExport")
						{
							ImportChecksDialog importDlg = new ImportChecksDialog(true);
							importDlg.ShowDialog(_PluginControl);
							importDlg.Dispose();
						}
						break;

					case "DragOver":
						// The root node id is translated to folder "0"; the result of QueryDrag is
						// the only value passed back to the shell other than 0.
						if(list[0] as string == "monChecks")
						{
							return _PluginControl.QueryDrag("0", list[1] as IDataObject);
						}
						return _PluginControl.QueryDrag(list[0] as string, list[1] as IDataObject);

					case "DragDrop":
						// list[2] carries the drop effect chosen by the shell.
						_PluginControl.OnDrop(list[0] as string, list[1] as IDataObject, (DragDropEffects) list[2]);
						break;

					case "OnPaste":
						_PluginControl.OnPaste(null);
						break;

					case "OnItemDrag":
						// can't move the root node
						if(list[0] as string != "monChecks")
						{
							_PluginControl.OnDragTreeItem(long.Parse(list[0] as string));
						}
						break;
				}
			}
			else
			{
				switch(string.IsInterned(method))
				{
					case "refreshObj":
						_PluginControl.RefreshObj();
						break;

					//handled
					case "fullRefresh":
						//clear all upper level sections
						foreach(object id in _FoldersIds)
						{
							((IPlugin)this).Framework.DeleteNode(id.ToString());
						}
						// The ids are cleared only after every recorded node is deleted, so
						// FullRefresh starts from an empty record.
						_FoldersIds.Clear();

						_PluginControl.FullRefresh();
						break;

					case "backupData":
						try
						{
							GlobalConfig nsmConfig = new GlobalConfig();
							//backup all scripts
							ImportExp.Export exporter = new Export();
							// The backup file name ends in the current time in file-time ticks, so
							// each backup gets a new file in the data folder; a failure is logged
							// and the request still returns 0.
							if (exporter.ExportData(nsmConfig.DataFolder, nsmConfig.DataFolder + "\\DataBackup_" + System.DateTime.Now.ToFileTime().ToString() + ".xml") != 0)
								GFILog.LogEntry(GFILogType.Error, "Data backup failed");
						}
						catch(Exception ex)
						{
							GFILog.LogEntry(GFILogType.Error, "Data backup failed: {0}", ex.ToString());
						}
						break;
				}
			}
			return 0;
		}
		#endregion

		/// <summary>
		/// Fills the folder list first and then the check list for the same folder, with the root
		/// shown as folder "0".
		/// </summary>
		private void FillRulesList(string strId)
		{
			GFILog.LogEntry(GFILogType.Log, " >> Id = {0} ", strId);

			// skip the root
			// fill the folder info, it won't do it if there are no folders
			_PluginControl.FillFoldersList(strId != "monChecks" ? strId : "0");

			// fill the checks info
			_PluginControl.FillChecksList(strId != "monChecks" ? strId : "0");

			GFILog.LogEntry(GFILogType.Log, " << ");
		}

		/// <summary>
		/// Inserts the specified folder's subnodes to the tree, recursively expanding every new folder
		/// </summary>
		/// <param name="crmiFolders">the Folders object associated with this ControlImpl object</param>
		/// <param name="parentFolderId">the id of the parent folder</param>
		private void AddSubItems(Folders crmiFolders, long parentFolderId)
		{
			// Folders directly under the root are attached to the plugin's own node, and deeper
			// folders to their parent's node; each node key is the folder id. Every recursion
			// level gets a new Folders object, so enumerating the children does not disturb the
			// parent loop, which ends when MoveNextFolder returns 0.
			GFILog.LogEntry(GFILogType.Log, ">>");
			// get all immediate subfolders of the specified folder
			for(long FolderId = crmiFolders.MoveFirstFolder(parentFolderId); 
				FolderId != 0; 
				FolderId = crmiFolders.MoveNextFolder())
			{
				GFILog.LogEntry(GFILogType.Log, "Folder Name: {0} ", 
					crmiFolders.GetFolderProperty("Name"));

				_Framework.AddSubnodes(
					this,										// plugin id is same as parent in this case
					(parentFolderId != 0 ? parentFolderId.ToString() : ((IPlugin)this).PluginID), // do not add them to root
					crmiFolders.GetFolderProperty("Name"),		// get the name of the folder
					FolderId.ToString(),						// folder id (same for plugin)
					new Bitmap(typeof(MonitoringRulesControl), "Folder.ico"),		// closed icon
					null);										// open here not used , default is same

				// store folder's id
				_FoldersIds.Add(FolderId);

				AddSubItems(new Folders(crmiFolders), FolderId);
			}
			GFILog.LogEntry(GFILogType.Log, "<<");
		}

		/// <summary>
		/// Ids of every folder node added to the shell. A full refresh deletes these nodes, and the
		/// control removes the ids of cut folders.
		/// </summary>
		public System.Collections.ArrayList _FoldersIds = new System.Collections.ArrayList();
    }
}
