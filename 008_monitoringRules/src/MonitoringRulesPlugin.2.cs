/*
 * Links the monitoring-rules control to the host framework through IPlugin: it creates the control
 * on first use, supplies its icon and action lists, adds the rule folder tree as framework nodes
 * and passes requests on to the control. OnRequest branches on sender: a null sender brings tree
 * expansion, selection, drag and drop and paste, and any other sender brings refresh and
 * data-backup commands. Folder ids added to the tree are kept in _FoldersIds so that a full
 * refresh can delete those nodes before the tree is rebuilt.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms ;
using CommInterface;
using GarreNo;
using nsmcrmi;
using ImportExp;

namespace monitoringRules
{
	/// <summary>
	/// Summary description for MonitoringRulesPlugin.
	/// </summary>
	public class MonitoringRulesPlugin : FrameworkPlugin, IPlugin
	{
		private  MonitoringRulesControl _PluginControl;
		/// <summary>
		/// Filled by AddSubItems; fullRefresh uses it to remove those folder nodes from the
		/// framework tree.
		/// </summary>
		public ArrayList _FoldersIds = new ArrayList();


		/// <summary>
		/// Created on first read; the action getters and OnRequest use _PluginControl directly, so
		/// this property has to be read before them.
		/// </summary>
		UserControl  CommInterface.IPlugin.PluginControl 
		{
			get
			{
				if( _PluginControl == null)
				{
					_PluginControl = new MonitoringRulesControl();
					_PluginControl.Plugin = this ;
				}
				return _PluginControl;
			}
		}

		/// <summary>
		/// The collection is created once, but InitializeToolbarActions runs again on every read.
		/// </summary>
		ActionsCollection CommInterface.IPlugin.ToolbarActions
		{
			get
			{
				if (_ToolbarActions == null) _ToolbarActions = new ActionsCollection() ;
				_PluginControl.InitializeToolbarActions( _ToolbarActions ) ;
				return _ToolbarActions ;
			}
		}
		ActionsCollection CommInterface.IPlugin.ContextMenuActions
		{
			get
			{
				if (_ContextMenuActions == null) _ContextMenuActions = new ActionsCollection() ;
				_PluginControl.InitializeContextMenuActions( _ContextMenuActions  ); 
				return _ContextMenuActions ;
			}
		}
		Bitmap CommInterface.IPlugin.Icon 
		{
			get
			{
				return new Bitmap( typeof(MonitoringRulesPlugin), "monRules.ico" );
			}
		}

		 void CommInterface.IPlugin.Initialize() {}

		int CommInterface.IPlugin.OnRequest(IPlugin sender, string method, params Object[] list )
		{
			if( sender == null )
			{
				switch( method )
				{
					case "addSubNodes":
						// Builds the folder tree starting from root folder id 0.
						AddSubItems(new Folders(), 0);
						break;
					case "refreshInfo" :
						FillRulesList( list[0] as string ) ;
						break ;
					case "focusLost" :
						break ;
					case "select" :
						if (list.Length==1)
						{
							string tool = list[0] as string ;
							if( tool == "samplesWizard" )
								_PluginControl.StartSamplesWizard();
							else if( tool == "newFolder")
								_PluginControl.OnNewFolder( null ) ;
							else if( tool == "newCheck")
								_PluginControl.OnNewRule( false ) ;
							else if( tool == "OnImport")
							{
								ImportChecksDialog iDlg = new ImportChecksDialog(false);
								if (iDlg.ShowDialog(_PluginControl) == System.Windows.Forms.DialogResult.OK)
									_PluginControl.FullRefresh();                            
							}
							else if( tool == "OnExport")
							{
								ImportChecksDialog eDlg = new ImportChecksDialog(true);
								eDlg.ShowDialog(_PluginControl);                            
							}
						}
						break;
					case "DragOver":
						// The root node id "monChecks" is passed to the control as folder id "0".
						if (list[0] as string=="monChecks")
							return _PluginControl.QueryDrag("0", list[1] as System.Windows.Forms.IDataObject);
						else
							return _PluginControl.QueryDrag(list[0] as string, list[1] as System.Windows.Forms.IDataObject);
					case "DragDrop":
						_PluginControl.OnDrop( list[0] as string,  list[1] as System.Windows.Forms.IDataObject,
											  (System.Windows.Forms.DragDropEffects)list[2] ) ;
						break ;
					case "OnPaste":
						_PluginControl.OnPaste( null ) ;
						break ;
					case "OnItemDrag":
						// The root node is not dragged; any other node id is parsed as a long
						// folder id.
						if (list[0] as string!="monChecks")
							_PluginControl.OnDragTreeItem(long.Parse(list[0] as string));
						break;
				}
			}
			else	// message from TrayApp
			{
				switch( method )
				{
					case "refreshObj":
						_PluginControl.RefreshObj();
						break;
					case "fullRefresh":
						// Removes every folder node added earlier, then clears the list so that
						// the rebuilt tree can fill it again.
						foreach(object id in _FoldersIds)
							((IPlugin)this).Framework.DeleteNode(id.ToString());
						_FoldersIds.Clear();
						_PluginControl.FullRefresh();
						break;
					case "backupData":
					{
						try
						{
							GlobalConfig gcrmi = new GlobalConfig();
							Export export = new Export();
							// The file name includes the current file time, so each backup gets a
							// new name; a non-zero return from ExportData counts as failure.
							if (export.ExportData(gcrmi.DataFolder, gcrmi.DataFolder + @"\DataBackup_" + 
								System.DateTime.Now.ToFileTime().ToString() + ".xml") != 0)
								GFILog.LogEntry( GFILogType.Error , "Data backup failed" ) ;
						}
						catch(Exception ex)	// Record the failure in the log
						{
							GFILog.LogEntry( GFILogType.Error , "Data backup failed: {0}" , ex.ToString() ) ;
						}
						break;
					}
				}
			}
			return 0 ;
		}

		/// <summary>
		/// The root id "monChecks" maps to "0"; other ids pass through unchanged.
		/// </summary>
		private void FillRulesList( string strId )
		{
			GFILog.LogEntry( GFILogType.FUNCTION , " >> Id = {0} " ,strId ) ;

			_PluginControl.FillFoldersList( ( strId != "monChecks")?strId : "0"  ) ;
			_PluginControl.FillChecksList( ( strId != "monChecks")?strId : "0" ) ;

			GFILog.LogEntry( GFILogType.FUNCTION , " << " ) ;
		}

		/// <summary>
		/// Depth-first walk ended by a folder id of 0: each child of parentFolderId is added under
		/// its parent node (under the plugin node at the root) and recorded in _FoldersIds. Its
		/// children are then added through a separate Folders built from crmiFolders, and the
		/// recursion moves that instance rather than the outer one.
		/// </summary>
		private void AddSubItems(Folders crmiFolders, long parentFolderId)
		{
			GFILog.LogEntry(GFILogType.FUNCTION , ">>") ;
			for(long lFId=crmiFolders.MoveFirstFolder(parentFolderId);lFId!=0;lFId=crmiFolders.MoveNextFolder())
			{
				GFILog.LogEntry(GFILogType.FUNCTION , "Folder Name: {0} " , crmiFolders.GetFolderProperty("Name")) ;
			    string parentIdStr;
				if (parentFolderId!=(long)0)
					parentIdStr = parentFolderId.ToString();
				else
					parentIdStr = ((IPlugin)this).PluginID;

				_Framework.AddSubnodes(this,parentIdStr,
					crmiFolders.GetFolderProperty("Name"),
					lFId.ToString(),
					new Bitmap( typeof(MonitoringRulesControl), "Folder.ico" ), null );
				_FoldersIds.Add(lFId);
				AddSubItems(new Folders(crmiFolders), lFId);
			}
			GFILog.LogEntry(GFILogType.FUNCTION , "<<");
		}
	}
}
