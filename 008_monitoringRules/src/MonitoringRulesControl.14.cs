/*
 * Shows monitoring checks in a virtual list view, where rows are supplied on demand through query
 * events, and keeps a rules object and a folders object linked to each other. Localized strings
 * and settings are both scoped to the "monChecks" module. The constructor builds these objects and
 * runs the designer setup, then creates the list, wires its events and adds six columns. Loading
 * the control builds the hosts list and subscribes the save and validate callbacks of two reusable
 * property dialogs. Dispose releases the designer components and both dialogs, and the finalizer
 * deletes .res and .qry files from the Process folder under the configured home folder.
 */
using System.Reflection;

[assembly: AssemblyVersion("6.1.2117.20411")]


namespace monitoringRules
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.IO;
	using System.Threading;
	using System.Windows.Forms;
	using CommInterface;
	using gficoll;
	using monitoringRules.VirtualListView;
	using nsmcrmi;
	using ImportExport;

	public partial class MonitoringRulesControl : UserControl
	{
		/// <summary>
		/// Created in InitializeRulesList rather than by designer code, so it is null until the
		/// constructor reaches that call.
		/// </summary>
		VirtualListView.VirtualListView rulesList;
		MonitoringRulesPlugin	_Plugin;
		string _FolderId = "";
		nsmcrmi.ResStrings _Strings = new ResStrings();
		/// <summary>
		/// Sort state starts as column 0 ascending.
		/// </summary>
		int	_SortedColumn;
		bool _SortAscending = true;
		Hashtable _HostsList;
		CheckTypes _CrmiCheckTypes = new CheckTypes();
		/// <summary>
		/// Left null here and assigned in the constructor, together with _CrmiRules.
		/// </summary>
		Folders _CrmiFolders = null;
		Rules _CrmiRules = null;
		nsmcrmi.Settings _Settings = null;
		FindFolderDialog _DlgFindFolder;
		ItemDataList _Data = new ItemDataList();
		int _MaxHosts = 10;
		bool _Expired = false;
		bool _ConsultantEdition = false;

		private bool _IsTopLevelFolder = true;

		/// <summary>
		/// Both dialogs are created once, in Edit state, and reused for every edit; Dispose
		/// releases them.
		/// </summary>
		private CheckProperties _dlgCheckProperties = new CheckProperties(EditState.Edit);
		private FolderProperties _dlgFolderProperties = new FolderProperties(EditState.Edit);
		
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
			// Case-insensitive hashing and comparison make "HostA" and "hosta" the same key.
			_HostsList = new Hashtable(new CaseInsensitiveHashCodeProvider(), new CaseInsensitiveComparer());

			_CrmiRules = new Rules();
			_CrmiFolders = new Folders();

			// The two objects hold references to each other, so each can reach the other's data.
			_CrmiRules.Folders = _CrmiFolders;
			_CrmiFolders.RulesObject = _CrmiRules;

			// The module is set before the shared instance is handed to DataUtils, so the static
			// helper reads strings from the same module.
			_Strings.SetModule("monChecks");
			DataUtils._Strings = _Strings;

			_Settings = new nsmcrmi.Settings();
			_Settings.SetModule("monChecks");

			// InitializeRulesList reads imageList and imageListArrows, so the designer setup has
			// to run first.
			InitializeComponent();

			InitializeRulesList();
		}

		// destructor - clean up temp files
		~MonitoringRulesControl()
		{
			// A fresh config object is built only to read the home folder.
			nsmcrmi.GlobalConfig	config = new nsmcrmi.GlobalConfig();
			string			ext;

			string processFolder = config.HomeFolder + "\\Process\\";

			// With no Process folder there is nothing to clean up.
			if (!Directory.Exists(processFolder))
				return;

			string[] filePaths = Directory.GetFiles(processFolder);

			foreach (string strFile in filePaths)
			{
				ext = Path.GetExtension(strFile);

				// The third argument makes the comparison ignore case, so ".RES" and ".Qry" also
				// match.
				if (string.Compare(ext, ".res", true) == 0 || 
					string.Compare(ext, ".qry", true) == 0)
				{
					// A locked or protected file is skipped, and the loop goes on to delete the
					// remaining files.
					try
					{
						File.Delete(strFile);
					}
					catch (IOException)
					{
					}
					catch (UnauthorizedAccessException)
					{
					}
				}
			}
		}
		
		void InitializeRulesList()
		{
			rulesList = new VirtualListView.VirtualListView();
			// The list is added at run time and fills the whole control.
			Controls.Add(rulesList);
			rulesList.Dock = DockStyle.Fill;

			rulesList.SmallImageList = imageList;
			rulesList.FullRowSelect = true;
			rulesList.HideSelection = false;
			rulesList.HeaderImageList = imageListArrows;
			rulesList.AllowColumnReorder = true;
			// Label editing and drops are enabled here so that the AfterLabelEdit and drag
			// handlers wired below can fire.
			rulesList.LabelEdit = true;
			rulesList.AllowDrop = true;
						
			// Set the virtual ListView query events
			rulesList.QueryItem += new QueryItemHandler(rulesList_QueryItem);
			// Text and image for each row are requested through these events rather than stored in
			// the list.
			rulesList.QueryItemText += new QueryItemTextHandler(rulesList_QueryItemText);
			rulesList.QueryItemImage += new QueryItemImageHandler(rulesList_QueryItemImage);

			rulesList.SelectedIndexChanged += new EventHandler(rulesList_SelectedIndexChanged);
			rulesList.KeyDown += new KeyEventHandler(rulesList_KeyDown);
			rulesList.MouseUp += new MouseEventHandler(rulesList_MouseUp);
			rulesList.DoubleClick += new EventHandler(rulesList_DoubleClick);
			rulesList.ColumnClick += new ColumnClickEventHandler(rulesList_ColumnClick);
			rulesList.ItemDrag += new ItemDragEventHandler(rulesList_ItemDrag);
			rulesList.Enter += new EventHandler(rulesList_Enter);			
			rulesList.AfterLabelEdit += new LabelEditEventHandler(rulesList_AfterLabelEdit);
			rulesList.DragEnter += new DragEventHandler(rulesList_DragEnter);
			rulesList.DragOver += new DragEventHandler(rulesList_DragOver);
			rulesList.DragLeave += new EventHandler(rulesList_DragLeave);
			rulesList.DragDrop += new DragEventHandler(rulesList_DragDrop);

			// Insertion order fixes the column indices: 0 name, 1 type, 2 state, 3 target host, 4
			// credentials, 5 description. Widths are in pixels.
			rulesList.Columns.Add(_Strings.GetString("IDS_COL_CHECK_NAME"), 300, HorizontalAlignment.Left);
			rulesList.Columns.Add(_Strings.GetString("IDS_COL_TYPE"), 100, HorizontalAlignment.Left);
			rulesList.Columns.Add(_Strings.GetString("IDS_COL_STATE"), 70, HorizontalAlignment.Left);
			rulesList.Columns.Add(_Strings.GetString("IDS_COL_TARGET_HOST"), 140, HorizontalAlignment.Left);
			rulesList.Columns.Add(_Strings.GetString("IDS_COL_CREDENTIALS"), 140, HorizontalAlignment.Left);
			rulesList.Columns.Add(_Strings.GetString("IDS_COL_CHECK_DESCRIPTION"), 450, HorizontalAlignment.Left);
		}
		// properties
		public MonitoringRulesPlugin Plugin
		{
			get { return _Plugin;}
			set { _Plugin = value;}

		}

		public string FolderId
		{
			get { return _FolderId;}
			set { _FolderId = value;}
		}

		/// <summary>
		/// Designer components and both property dialogs are disposed here; the temporary file
		/// cleanup is left to the finalizer.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed objects are released only on an explicit Dispose; the finalizer path skips
			// this block.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
				if(_dlgCheckProperties != null)
					_dlgCheckProperties.Dispose();
				if(_dlgFolderProperties != null)
					_dlgFolderProperties.Dispose();
			}
			base.Dispose( disposing );
		}

		private void MonitoringRulesControl_Load(object sender, System.EventArgs e)
		{
			// The Folders link is assigned again on load, repeating the constructor's assignment.
			_CrmiRules.Folders = _CrmiFolders;
			MakeHostsList();

			// The dialog callbacks are subscribed on Load rather than in the constructor, so they
			// reach this control only after it has loaded.
			_dlgCheckProperties.SaveCheckProperties += new SaveRuleSettings(SaveCheckProperties);
			_dlgCheckProperties.ValidateChecksHosts += new ValidateChkHost(ValidateChecksHost);

			_dlgFolderProperties.SaveFolderProperties += new SaveSettings(SaveFolderProperties);
			_dlgFolderProperties.ValidateHostForFolder +=new ValidateHost(ValidateFolderHost);
			// SaveNewFolder uses the same SaveSettings delegate type as SaveFolderProperties but
			// is bound to a separate handler.
			_dlgFolderProperties.SaveNewFolder += new SaveSettings(SaveNewFolder);
		}
	}
}
