/*
 * Shows the checks of one folder in a virtual list whose rows, text and icons are supplied by
 * handlers on demand, and routes selection, keyboard, mouse, rename, column-click and
 * drag-and-drop events to handlers of this control. The constructor links the rules and folders
 * objects to each other and points strings and settings at the monChecks module before any
 * controls are built. On load, the control fills the host table and subscribes to the save and
 * validate events of its check and folder property dialogs. When the object is finalized, leftover
 * .res and .qry files are deleted from the Process folder under the configured home folder.
 */
using System;
using System.IO;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Threading;

using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;


namespace monitoringRules
{
	using rtmmon.VirtualListView;

	public partial class MonitoringRulesControl : System.Windows.Forms.UserControl
	{
		private rtmmon.VirtualListView.VirtualListView rulesList;
		private MonitoringRulesPlugin _Plugin;

		private String _FolderId="";
		/// <summary>
		/// Index of the sort column, counted in the order InitializeRulesList adds the columns, so
		/// 0 is the check name column.
		/// </summary>
		private int _SortedColumn = 0;
		
		private nsmcrmi.ResStrings _Strings = new nsmcrmi.ResStrings();
		private bool _SortAscending = true;
		private nsmcrmi.CheckTypes _CrmiCheckTypes = new nsmcrmi.CheckTypes();
		private nsmcrmi.Folders _CrmiFolders = null;
		private nsmcrmi.Rules _CrmiRules = null; 
		private nsmcrmi.Settings _Settings = null;
		private ItemDataList _Data = new ItemDataList();
		/// <summary>
		/// Case-insensitive host table, created in the constructor and filled by MakeHostsList when
		/// the control loads.
		/// </summary>
		private Hashtable _HostsList = null;
		private int _MaxHosts = 10;
		private bool _Expired = false;
		private bool _ConsultantEdition = false;
		bool _IsTopLevelFolder = true;

		FindFolderDialog _DlgFindFolder = null;
		
		/// <summary>
		/// Both property dialogs are created once per control and reused, and their events are
		/// subscribed once in the Load handler, so subscribing again elsewhere would run each save
		/// or validate handler twice.
		/// </summary>
		private CheckProperties _dlgCheckProperties 
			= new CheckProperties(EditState.Edit);
		private FolderProperties _dlgFolderProperties 
			= new FolderProperties(EditState.Edit);
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.ContextMenu contextMenuFolders;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuNewFolder;
		private System.Windows.Forms.MenuItem menuDelete;
		private System.Windows.Forms.MenuItem menuProperties;
		private System.Windows.Forms.ContextMenu contextMenuChecks;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuCheckEnable;
		private System.Windows.Forms.MenuItem menuCheckDisable;
		private System.Windows.Forms.MenuItem menuCheckEnableAll;
		private System.Windows.Forms.MenuItem menuCheckDisableAll;
		private System.Windows.Forms.MenuItem menuDeleteRules;
		private System.Windows.Forms.MenuItem menuRuleProperties;
		private System.Windows.Forms.ImageList imageListArrows;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuNewBacth;
		private System.Windows.Forms.MenuItem menuNewCheck;
		private System.Windows.Forms.MenuItem menuCopy;
		private System.Windows.Forms.MenuItem menuCut;
		private System.Windows.Forms.MenuItem menuPaste;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuPasteFolder;
		private System.Windows.Forms.Timer timerToolbarUpdate;
		private System.Windows.Forms.MenuItem menuMonitorNow;
		private System.Windows.Forms.MenuItem menuRename;
		private System.Windows.Forms.MenuItem menuFRename;
		private System.Windows.Forms.MenuItem menuFSep;
		private System.Windows.Forms.MenuItem menuEnableAll;
		private System.Windows.Forms.MenuItem menuDisableAll;
		private System.Windows.Forms.MenuItem menuDisableSep;
		private System.Windows.Forms.MenuItem menuSProperties;
		private System.Windows.Forms.MenuItem menuFCut;
		private System.Windows.Forms.MenuItem menuFCopy;
		private System.Windows.Forms.MenuItem menuFSepCpy;
		private System.Windows.Forms.ContextMenu contextMenuMixSelection;
		private System.Windows.Forms.MenuItem menuItem15;
		private System.Windows.Forms.MenuItem menuMixDelete;
		private System.Windows.Forms.MenuItem menuItemNewSep;
		private System.Windows.Forms.MenuItem menuItemMixCut;
		private System.Windows.Forms.MenuItem menuItemMixCopy;
		private System.Windows.Forms.MenuItem menuItemMixPaste;
		private System.ComponentModel.IContainer components;

		public MonitoringRulesControl()
		{
			// With the case-insensitive hash provider and comparer, "HostA" and "hosta" map to the
			// same key.
			_HostsList = new Hashtable(new CaseInsensitiveHashCodeProvider(), 
				new CaseInsensitiveComparer());
			_CrmiRules = new nsmcrmi.Rules();
			_CrmiFolders = new nsmcrmi.Folders();
			// The rules and folders objects hold references to each other, so either one can reach
			// the other.
			_CrmiRules.Folders = _CrmiFolders;
			_CrmiFolders.RulesObject = _CrmiRules;
			_Strings.SetModule("monChecks");
			// DataUtils._Strings is static, so every instance writes to it, and the most recently
			// constructed control decides which string table DataUtils uses.
			DataUtils._Strings = _Strings;
			_Settings = new nsmcrmi.Settings();
			_Settings.SetModule("monChecks");

			// The image list fields have no initializer, so InitializeRulesList must run after
			// InitializeComponent to pick them up.
			InitializeComponent();
			InitializeRulesList();
		}

		// Destructor
		~MonitoringRulesControl(){
			// Runs on the garbage collector's finalizer thread, at a time the control does not
			// choose.
			nsmcrmi.GlobalConfig cfg=new nsmcrmi.GlobalConfig();
			string dir=cfg.HomeFolder + "\\Process\\";
			// Only files directly in Process are listed, not subfolders. An exception here would
			// end the process, so a missing folder means nothing to delete.
			if(!System.IO.Directory.Exists(dir))
				return;
			string[] files=System.IO.Directory.GetFiles(dir);
			string strExt;
			foreach(string file in files){
				strExt=System.IO.Path.GetExtension(file);
				// GetExtension includes the dot, and the ignore-case flag lets ".RES" or ".Qry"
				// match as well.
				if(string.Compare(strExt,".res",true)==0 || 
					string.Compare(strExt,".qry",true)==0){
					try{
						System.IO.File.Delete(file);
					}
					catch(System.IO.IOException){
					}
					catch(System.UnauthorizedAccessException){
					}
				}
			}
		}

		#region Rules List Control
		private void InitializeRulesList()
		{
			rulesList = new rtmmon.VirtualListView.VirtualListView();
			this.Controls.Add(rulesList);
			// Filling the control with the list leaves it as the only visible area.
			rulesList.Dock = DockStyle.Fill;
			rulesList.SmallImageList = imageList;
			rulesList.FullRowSelect = true;
			rulesList.HideSelection = false;
			rulesList.HeaderImageList = imageListArrows;
			rulesList.AllowColumnReorder = true;
			// Lets users rename a row in place, and the edit is passed to
			// rulesList_AfterLabelEdit.
			rulesList.LabelEdit = true;
			// Drag events only fire when AllowDrop is set, so the four drag handlers below depend
			// on it.
			rulesList.AllowDrop = true;
			rulesList.QueryItem += new 
				rtmmon.VirtualListView.QueryItemHandler(rulesList_QueryItem);
			rulesList.QueryItemText += new 
				rtmmon.VirtualListView.QueryItemTextHandler(rulesList_QueryItemText);
			rulesList.QueryItemImage += new 
				rtmmon.VirtualListView.QueryItemImageHandler(rulesList_QueryItemImage);
			rulesList.SelectedIndexChanged += 
				new EventHandler(rulesList_SelectedIndexChanged);
			rulesList.KeyDown += new KeyEventHandler(rulesList_KeyDown);
			rulesList.MouseUp += new MouseEventHandler(rulesList_MouseUp);
			rulesList.DoubleClick += new EventHandler(rulesList_DoubleClick);
			rulesList.ColumnClick += 
				new ColumnClickEventHandler(rulesList_ColumnClick);
			rulesList.ItemDrag += new ItemDragEventHandler(rulesList_ItemDrag);
			rulesList.Enter += new EventHandler(rulesList_Enter);
			rulesList.AfterLabelEdit += 
				new LabelEditEventHandler(rulesList_AfterLabelEdit);
			rulesList.DragEnter += new DragEventHandler(rulesList_DragEnter);
			rulesList.DragOver += new DragEventHandler(rulesList_DragOver);
			rulesList.DragLeave += new EventHandler(rulesList_DragLeave);
			rulesList.DragDrop += new DragEventHandler(rulesList_DragDrop);

			// Columns
			rulesList.Columns.Add(_Strings.GetString("IDS_COL_CHECK_NAME"), 
				300, HorizontalAlignment.Left);
			// Column indexes follow the order of these calls: name 0, type 1, state 2, target host
			// 3, credentials 4, description 5.
			rulesList.Columns.Add(_Strings.GetString("IDS_COL_TYPE"), 
				100, HorizontalAlignment.Left);
			rulesList.Columns.Add(_Strings.GetString("IDS_COL_STATE"), 
				70, HorizontalAlignment.Left);
			rulesList.Columns.Add(_Strings.GetString("IDS_COL_TARGET_HOST"), 
				140, HorizontalAlignment.Left);
			rulesList.Columns.Add(_Strings.GetString("IDS_COL_CREDENTIALS"), 
				140, HorizontalAlignment.Left);
			rulesList.Columns.Add(_Strings.GetString("IDS_COL_CHECK_DESCRIPTION"), 
				450, HorizontalAlignment.Left);
		}
		#endregion

		#region Properties

		public MonitoringRulesPlugin Plugin
		{
			set
			{
				_Plugin = value;
			}
			get
			{
				return _Plugin;
			}
		}

		public String FolderId
		{
			set
			{
				_FolderId = value;
			}
			get
			{
				return _FolderId;
			}
		}
		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not when called from
			// finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				if(_dlgCheckProperties != null)
					_dlgCheckProperties.Dispose();
				if(_dlgFolderProperties != null)
					_dlgFolderProperties.Dispose();
			}
			base.Dispose( disposing );
		}
		private void MonitoringRulesControl_Load(object sender, System.EventArgs e)
		{
			// Sets the same folders link the constructor already made.
			_CrmiRules.Folders = _CrmiFolders;

			// The host table is filled before the dialog handlers are attached, so host validation
			// from the dialogs already has data to check against.
			MakeHostsList();

			// Saving or validating in the check dialog calls back into this control's
			// SaveCheckProperties and ValidateChecksHost.
			_dlgCheckProperties.SaveCheckProperties 
				+= new SaveRuleSettings(SaveCheckProperties);
			_dlgCheckProperties.ValidateChecksHosts
				+= new ValidateChkHost(ValidateChecksHost);
			
			// The folder dialog uses separate handlers for saving an existing folder and for
			// saving a new one.
			_dlgFolderProperties.SaveFolderProperties
				+= new SaveSettings(SaveFolderProperties);
			_dlgFolderProperties.ValidateHostForFolder 
				+= new ValidateHost(ValidateFolderHost);
			_dlgFolderProperties.SaveNewFolder
				+= new SaveSettings(SaveNewFolder);
		}// load
	}//class
}
