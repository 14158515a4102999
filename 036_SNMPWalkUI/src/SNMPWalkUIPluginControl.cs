/*
 * Hosts a user control that runs an SNMP walk against one IPv4 host. The user types or picks a
 * host, enters a dotted-decimal OID or selects one from a tree, and chooses either the "public"
 * community or the text of the alternative community box. Retrieve builds a
 * SnmpWalkThreadContainer, starts its PerformSnmpWalk on a new thread and turns the button into
 * Stop. Each result returns through OnData and is marshalled to the UI thread by
 * thObjectThread_Data. There it is appended to _resultsList, which the virtual list view reads by
 * row index. The OID tree and its parallel ArrayLists are filled at load from the files in the
 * data folder's Oid subfolder, and the host history and community settings are saved through
 * Settings under module "plsnmpwalkui" after each change.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Text.RegularExpressions;
using nsmcrmi;
using GarreNo;
using TD.SandDock;
using SNMPWALKOPLib;
using System.Threading;
using rtmmon.VirtualListView;

namespace SNMPWalkUI
{
	/// <summary>
	/// Summary description for SNMPWalkUIControl.
	/// </summary>
	/// 
	public class SNMPWalkUIPluginControl : System.Windows.Forms.UserControl
	{
		#region UI Variable declarations

        /// <summary>
        /// The result list's ItemCount is raised only when the row count reaches a multiple of this
        /// value. With 250 rows it is set at rows 100 and 200 while the walk runs, and to 250 when
        /// the walk ends.
        /// </summary>
        internal const int _virtualListViewRefreshAfterNRows = 100;

		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.GroupBox grpBoxTop;
		private System.Windows.Forms.ComboBox cmbIP;
		private System.Windows.Forms.Label lblIP;
		private System.Windows.Forms.TextBox edObject;
		private System.Windows.Forms.Label lblObjectID;
		private TD.SandDock.SandDockManager sandDockManager1;
		private TD.SandDock.DockContainer leftSandDock;
		private TD.SandDock.DockContainer rightSandDock;
		private TD.SandDock.DockContainer bottomSandDock;
		private TD.SandDock.DockContainer topSandDock;
		public TD.SandDock.DockControl dockCntrlOptions;
		private System.Windows.Forms.TabControl tabCntrlOptions;
		private System.Windows.Forms.TabPage tabPageGeneral;
		private System.Windows.Forms.Label lblCommunity;
		private System.Windows.Forms.RadioButton rbDefault;
		private System.Windows.Forms.RadioButton rbAlternative;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.ListBox lstAlternative;
		private System.Windows.Forms.TextBox edAlternative;
		private System.Windows.Forms.Panel pnlMain;
		private System.Windows.Forms.Panel pnlMainTop;
		private System.Windows.Forms.GroupBox grpBoxMainTop;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.TreeView tvLeft;
		private System.Windows.Forms.Splitter splitter1;
		private rtmmon.VirtualListView.VirtualListView lstResults;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ContextMenu popupMenuTvLeft;
		private System.Windows.Forms.ContextMenu popupMenuLstAlternative;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem mnc2iRemove;
		private System.Windows.Forms.MenuItem mnc2iClear;
		private System.Windows.Forms.MenuItem mnc2iImport;
		private System.Windows.Forms.MenuItem mnc2iExport;
		private System.Windows.Forms.OpenFileDialog fileOpenDlg;
		private System.Windows.Forms.SaveFileDialog fileSaveDlg;
		private System.Windows.Forms.Button btnSNMPWalkUI;
		private System.Windows.Forms.ImageList imgListLstResults;
		private System.Windows.Forms.MenuItem mncTvLeftIRetrieve;
		private System.Windows.Forms.TextBox lblISO;
		private System.Windows.Forms.ImageList imgListArrows;


		private System.ComponentModel.IContainer components;
		#endregion

		#region Internal Variables Declaration

        /// <summary>
        /// Set by PopulateTvLeft to the data folder followed by "\Oid". Every file in that
        /// directory is read as an OID list.
        /// </summary>
        public string m_strDataOidDirectory = null;
        /// <summary>
        /// Dotted-decimal OIDs; index 0 is "1" for iso. Entries are appended only together with
        /// m_arrOidsLastLiteral, so the same index in both lists names one OID, and a duplicate OID
        /// is never added twice.
        /// </summary>
        public ArrayList m_arrOidsDottedDecimal = new ArrayList();
        /// <summary>
        /// Full dotted names such as "iso.org". Index 0 is "iso"; the rest are built by
        /// PopulateM_ArrOidDottedLiteral in the order of m_arrOidsDottedDecimal. tvLeft_AfterSelect
        /// reads it by the same index to fill lblISO.
        /// </summary>
        public ArrayList m_arrOidsDottedLiteral = new ArrayList();
        /// <summary>
        /// Last name component of each OID, aligned with m_arrOidsDottedDecimal. It is used as tree
        /// node text and as the prefix returned by TranslateSNMPKeyName.
        /// </summary>
        public ArrayList m_arrOidsLastLiteral = new ArrayList();

        /// <summary>
        /// A new container is created for each walk in btnSNMPWalkUI_Click. The UI writes its host,
        /// OID, community, timeout and stop flag before the thread starts, and sets the stop flag
        /// again on Stop.
        /// </summary>
        public SnmpWalkThreadContainer m_thThreadContainer = null;
        /// <summary>
        /// The thread running m_thThreadContainer.PerformSnmpWalk. It is replaced on every walk and
        /// aborted by the finalizer if it is still alive.
        /// </summary>
        public System.Threading.Thread m_thThread = null;

        /// <summary>
        /// Holds the sort column and direction between header clicks. It is passed to
        /// ArrayList.Sort on _resultsList, so it compares the stored SnmpWalkResult objects rather
        /// than list view items.
        /// </summary>
        private ListViewColumnSorter m_lstColumnSorter = new ListViewColumnSorter();

        internal nsmcrmi.ResStrings m_resStrings = new ResStrings();
        /// <summary>
        /// True from the moment a walk starts until Stop is pressed or the terminating OnData call
        /// arrives. btnSNMPWalkUI_Click uses it to choose between starting and stopping.
        /// </summary>
        private bool m_bThreadWorking = false;
        /// <summary>
        /// Backing store for the virtual list view: SnmpWalkResult rows in display order. The view
        /// never holds items itself; it asks lstResults_QueryItemText for each cell by index.
        /// </summary>
        internal ArrayList _resultsList = null;
		#endregion

		#region Basic plugin form methods

        public SNMPWalkUIPluginControl()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The header arrows come from imgListArrows. SetHeaderImage uses index 0 for
            // ascending, 1 for descending and 2 for unsorted columns.
            lstResults.HeaderImageList  = imgListArrows;
            // Set the localized strings for this module.
            m_resStrings.SetModule ("plsnmpwalkui");

            // Created before the control is shown, so a QueryItemText call can always index it.
            // ItemCount starts at 0 from the designer.
            _resultsList = new ArrayList();
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~SNMPWalkUIPluginControl()
        {
            // The thread fields may already be gone or the abort may fail during finalization, so
            // any exception is swallowed.
            try
            {
                // Aborts only when a walk has been set up and its thread is still running.
                if (m_thThreadContainer != null && m_thThread != null && m_thThread.IsAlive == true)
                {
                    m_thThread.Abort();
                }
            }
            catch
            {}
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // Only the designer container is disposed; the walk thread is not touched here.
                if (components != null) components.Dispose();
            }
            base.Dispose( disposing );
        }
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SNMPWalkUIPluginControl));
            this.pnlTop = new System.Windows.Forms.Panel();
            this.grpBoxTop = new System.Windows.Forms.GroupBox();
            this.cmbIP = new System.Windows.Forms.ComboBox();
            this.lblIP = new System.Windows.Forms.Label();
            this.edObject = new System.Windows.Forms.TextBox();
            this.lblObjectID = new System.Windows.Forms.Label();
            this.btnSNMPWalkUI = new System.Windows.Forms.Button();
            this.sandDockManager1 = new TD.SandDock.SandDockManager();
            this.leftSandDock = new TD.SandDock.DockContainer();
            this.rightSandDock = new TD.SandDock.DockContainer();
            this.dockCntrlOptions = new TD.SandDock.DockControl();
            this.tabCntrlOptions = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lstAlternative = new System.Windows.Forms.ListBox();
            this.popupMenuLstAlternative = new System.Windows.Forms.ContextMenu();
            this.mnc2iRemove = new System.Windows.Forms.MenuItem();
            this.mnc2iClear = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.mnc2iImport = new System.Windows.Forms.MenuItem();
            this.mnc2iExport = new System.Windows.Forms.MenuItem();
            this.edAlternative = new System.Windows.Forms.TextBox();
            this.rbAlternative = new System.Windows.Forms.RadioButton();
            this.rbDefault = new System.Windows.Forms.RadioButton();
            this.lblCommunity = new System.Windows.Forms.Label();
            this.bottomSandDock = new TD.SandDock.DockContainer();
            this.topSandDock = new TD.SandDock.DockContainer();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.lstResults = new rtmmon.VirtualListView.VirtualListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.imgListLstResults = new System.Windows.Forms.ImageList(this.components);
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.tvLeft = new System.Windows.Forms.TreeView();
            this.popupMenuTvLeft = new System.Windows.Forms.ContextMenu();
            this.mncTvLeftIRetrieve = new System.Windows.Forms.MenuItem();
            this.pnlMainTop = new System.Windows.Forms.Panel();
            this.grpBoxMainTop = new System.Windows.Forms.GroupBox();
            this.lblISO = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.fileOpenDlg = new System.Windows.Forms.OpenFileDialog();
            this.fileSaveDlg = new System.Windows.Forms.SaveFileDialog();
            this.imgListArrows = new System.Windows.Forms.ImageList(this.components);
            this.pnlTop.SuspendLayout();
            this.grpBoxTop.SuspendLayout();
            this.rightSandDock.SuspendLayout();
            this.dockCntrlOptions.SuspendLayout();
            this.tabCntrlOptions.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlMainTop.SuspendLayout();
            this.grpBoxMainTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.grpBoxTop);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(665, 38);
            this.pnlTop.TabIndex = 0;
            // 
            // grpBoxTop
            // 
            this.grpBoxTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
            this.grpBoxTop.Controls.Add(this.cmbIP);
            this.grpBoxTop.Controls.Add(this.lblIP);
            this.grpBoxTop.Controls.Add(this.edObject);
            this.grpBoxTop.Controls.Add(this.lblObjectID);
            this.grpBoxTop.Controls.Add(this.btnSNMPWalkUI);
            this.grpBoxTop.Location = new System.Drawing.Point(0, -5);
            this.grpBoxTop.Name = "grpBoxTop";
            this.grpBoxTop.Size = new System.Drawing.Size(663, 40);
            this.grpBoxTop.TabIndex = 0;
            this.grpBoxTop.TabStop = false;
            // 
            // cmbIP
            // 
            this.cmbIP.ItemHeight = 13;
            this.cmbIP.Location = new System.Drawing.Point(65, 12);
            this.cmbIP.Name = "cmbIP";
            this.cmbIP.Size = new System.Drawing.Size(180, 21);
            this.cmbIP.TabIndex = 1;
            this.cmbIP.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbIP_KeyDown);
            this.cmbIP.TextChanged += new System.EventHandler(this.cmbIP_TextChanged);
            // 
            // lblIP
            // 
            this.lblIP.AutoSize = true;
            this.lblIP.Location = new System.Drawing.Point(4, 15);
            this.lblIP.Name = "lblIP";
            this.lblIP.Size = new System.Drawing.Size(61, 16);
            this.lblIP.TabIndex = 0;
            this.lblIP.Text = "IP addr&ess:";
            // 
            // edObject
            // 
            this.edObject.Location = new System.Drawing.Point(307, 12);
            this.edObject.Name = "edObject";
            this.edObject.Size = new System.Drawing.Size(180, 20);
            this.edObject.TabIndex = 3;
            this.edObject.Text = "1";
            this.edObject.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbIP_KeyDown);
            this.edObject.TextChanged += new System.EventHandler(this.cmbIP_TextChanged);
            // 
            // lblObjectID
            // 
            this.lblObjectID.AutoSize = true;
            this.lblObjectID.Location = new System.Drawing.Point(251, 15);
            this.lblObjectID.Name = "lblObjectID";
            this.lblObjectID.Size = new System.Drawing.Size(54, 16);
            this.lblObjectID.TabIndex = 2;
            this.lblObjectID.Text = "Ob&ject ID:";
            // 
            // btnSNMPWalkUI
            // 
            this.btnSNMPWalkUI.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.btnSNMPWalkUI.Enabled = false;
            this.btnSNMPWalkUI.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSNMPWalkUI.Location = new System.Drawing.Point(494, 11);
            this.btnSNMPWalkUI.Name = "btnSNMPWalkUI";
            this.btnSNMPWalkUI.TabIndex = 4;
            this.btnSNMPWalkUI.Text = "&Retrieve";
            this.btnSNMPWalkUI.Click += new System.EventHandler(this.btnSNMPWalkUI_Click);
            // 
            // sandDockManager1
            // 
            this.sandDockManager1.DockingHints = ((TD.SandDock.DockingHints)(0));
            this.sandDockManager1.OwnerForm = null;
            this.sandDockManager1.Renderer = new TD.SandDock.Rendering.EverettRenderer();
            // 
            // leftSandDock
            // 
            this.leftSandDock.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftSandDock.Guid = new System.Guid("ee956170-6be4-4a13-9e50-058119836fc2");
            this.leftSandDock.LayoutSystem = new TD.SandDock.SplitLayoutSystem(250, 400);
            this.leftSandDock.Location = new System.Drawing.Point(0, 0);
            this.leftSandDock.Manager = this.sandDockManager1;
            this.leftSandDock.Name = "leftSandDock";
            this.leftSandDock.Size = new System.Drawing.Size(0, 539);
            this.leftSandDock.TabIndex = 10;
            // 
            // rightSandDock
            // 
            this.rightSandDock.Controls.Add(this.dockCntrlOptions);
            this.rightSandDock.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightSandDock.DockingHints = ((TD.SandDock.DockingHints)(0));
            this.rightSandDock.Guid = new System.Guid("01dba98d-5b8a-46b4-bb12-57bc5cf8079e");
            this.rightSandDock.LayoutSystem = new TD.SandDock.SplitLayoutSystem(250, 400, System.Windows.Forms.Orientation.Horizontal, new TD.SandDock.LayoutSystemBase[] {
																																															   new TD.SandDock.ControlLayoutSystem(281, 501, new TD.SandDock.DockControl[] {
																																																																			this.dockCntrlOptions}, this.dockCntrlOptions)});
            this.rightSandDock.Location = new System.Drawing.Point(384, 38);
            this.rightSandDock.Manager = this.sandDockManager1;
            this.rightSandDock.MaximumSize = 281;
            this.rightSandDock.MinimumSize = 281;
            this.rightSandDock.Name = "rightSandDock";
            this.rightSandDock.Sizable = false;
            this.rightSandDock.Size = new System.Drawing.Size(281, 501);
            this.rightSandDock.TabIndex = 1;
            // 
            // dockCntrlOptions
            // 
            this.dockCntrlOptions.Closable = false;
            this.dockCntrlOptions.Controls.Add(this.tabCntrlOptions);
            this.dockCntrlOptions.Guid = new System.Guid("3790f6b7-60d5-4304-a058-413170de278b");
            this.dockCntrlOptions.Location = new System.Drawing.Point(0, 20);
            this.dockCntrlOptions.Name = "dockCntrlOptions";
            this.dockCntrlOptions.Size = new System.Drawing.Size(281, 459);
            this.dockCntrlOptions.TabIndex = 0;
            this.dockCntrlOptions.Text = "Options";
            // 
            // tabCntrlOptions
            // 
            this.tabCntrlOptions.Controls.Add(this.tabPageGeneral);
            this.tabCntrlOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCntrlOptions.Location = new System.Drawing.Point(0, 0);
            this.tabCntrlOptions.Name = "tabCntrlOptions";
            this.tabCntrlOptions.SelectedIndex = 0;
            this.tabCntrlOptions.Size = new System.Drawing.Size(281, 459);
            this.tabCntrlOptions.TabIndex = 0;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.btnRemove);
            this.tabPageGeneral.Controls.Add(this.btnAdd);
            this.tabPageGeneral.Controls.Add(this.lstAlternative);
            this.tabPageGeneral.Controls.Add(this.edAlternative);
            this.tabPageGeneral.Controls.Add(this.rbAlternative);
            this.tabPageGeneral.Controls.Add(this.rbDefault);
            this.tabPageGeneral.Controls.Add(this.lblCommunity);
            this.tabPageGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Size = new System.Drawing.Size(273, 433);
            this.tabPageGeneral.TabIndex = 0;
            this.tabPageGeneral.Text = "General";
            // 
            // btnRemove
            // 
            this.btnRemove.Enabled = false;
            this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRemove.Location = new System.Drawing.Point(200, 103);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(61, 21);
            this.btnRemove.TabIndex = 6;
            this.btnRemove.Text = "Re&move";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Enabled = false;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAdd.Location = new System.Drawing.Point(200, 76);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(61, 21);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "&Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lstAlternative
            // 
            this.lstAlternative.BackColor = System.Drawing.SystemColors.Control;
            this.lstAlternative.ContextMenu = this.popupMenuLstAlternative;
            this.lstAlternative.Enabled = false;
            this.lstAlternative.Location = new System.Drawing.Point(24, 103);
            this.lstAlternative.Name = "lstAlternative";
            this.lstAlternative.Size = new System.Drawing.Size(169, 160);
            this.lstAlternative.TabIndex = 5;
            this.lstAlternative.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstAlternative_KeyDown);
            this.lstAlternative.SelectedIndexChanged += new System.EventHandler(this.lstAlternative_SelectedIndexChanged);
            // 
            // popupMenuLstAlternative
            // 
            this.popupMenuLstAlternative.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									 this.mnc2iRemove,
																									 this.mnc2iClear,
																									 this.menuItem4,
																									 this.mnc2iImport,
																									 this.mnc2iExport});
            this.popupMenuLstAlternative.Popup += new System.EventHandler(this.popupMenuLstAlternative_Popup);
            // 
            // mnc2iRemove
            // 
            this.mnc2iRemove.Index = 0;
            this.mnc2iRemove.Text = "Remove";
            this.mnc2iRemove.Click += new System.EventHandler(this.mnc2iRemove_Click);
            // 
            // mnc2iClear
            // 
            this.mnc2iClear.Index = 1;
            this.mnc2iClear.Text = "Clear list";
            this.mnc2iClear.Click += new System.EventHandler(this.mnc2iClear_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 2;
            this.menuItem4.Text = "-";
            // 
            // mnc2iImport
            // 
            this.mnc2iImport.Index = 3;
            this.mnc2iImport.Text = "Import list of community strings...";
            this.mnc2iImport.Click += new System.EventHandler(this.mnc2iImport_Click);
            // 
            // mnc2iExport
            // 
            this.mnc2iExport.Index = 4;
            this.mnc2iExport.Text = "Export list of community strings...";
            this.mnc2iExport.Click += new System.EventHandler(this.mnc2iExport_Click);
            // 
            // edAlternative
            // 
            this.edAlternative.Enabled = false;
            this.edAlternative.Location = new System.Drawing.Point(24, 76);
            this.edAlternative.Name = "edAlternative";
            this.edAlternative.Size = new System.Drawing.Size(169, 20);
            this.edAlternative.TabIndex = 3;
            this.edAlternative.Text = "";
            this.edAlternative.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edAlternative_KeyDown);
            this.edAlternative.TextChanged += new System.EventHandler(this.edAlternative_TextChanged);
            // 
            // rbAlternative
            // 
            this.rbAlternative.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbAlternative.Location = new System.Drawing.Point(7, 52);
            this.rbAlternative.Name = "rbAlternative";
            this.rbAlternative.Size = new System.Drawing.Size(189, 17);
            this.rbAlternative.TabIndex = 2;
            this.rbAlternative.Text = "Use a&lternative community string";
            this.rbAlternative.CheckedChanged += new System.EventHandler(this.rbAlternative_CheckedChanged);
            // 
            // rbDefault
            // 
            this.rbDefault.Checked = true;
            this.rbDefault.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbDefault.Location = new System.Drawing.Point(7, 28);
            this.rbDefault.Name = "rbDefault";
            this.rbDefault.Size = new System.Drawing.Size(210, 17);
            this.rbDefault.TabIndex = 1;
            this.rbDefault.TabStop = true;
            this.rbDefault.Text = "Use &default community string (public)";
            this.rbDefault.CheckedChanged += new System.EventHandler(this.rbDefault_CheckedChanged);
            // 
            // lblCommunity
            // 
            this.lblCommunity.Location = new System.Drawing.Point(7, 7);
            this.lblCommunity.Name = "lblCommunity";
            this.lblCommunity.Size = new System.Drawing.Size(175, 14);
            this.lblCommunity.TabIndex = 0;
            this.lblCommunity.Text = "Community string to query:";
            // 
            // bottomSandDock
            // 
            this.bottomSandDock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomSandDock.Guid = new System.Guid("620b7985-3a8a-45cc-861b-138fef4fba17");
            this.bottomSandDock.LayoutSystem = new TD.SandDock.SplitLayoutSystem(250, 400);
            this.bottomSandDock.Location = new System.Drawing.Point(0, 539);
            this.bottomSandDock.Manager = this.sandDockManager1;
            this.bottomSandDock.Name = "bottomSandDock";
            this.bottomSandDock.Size = new System.Drawing.Size(665, 0);
            this.bottomSandDock.TabIndex = 12;
            // 
            // topSandDock
            // 
            this.topSandDock.Dock = System.Windows.Forms.DockStyle.Top;
            this.topSandDock.Guid = new System.Guid("79dd1e54-3b5f-4984-aba8-4b6810c199cc");
            this.topSandDock.LayoutSystem = new TD.SandDock.SplitLayoutSystem(250, 400);
            this.topSandDock.Location = new System.Drawing.Point(0, 0);
            this.topSandDock.Manager = this.sandDockManager1;
            this.topSandDock.Name = "topSandDock";
            this.topSandDock.Size = new System.Drawing.Size(665, 0);
            this.topSandDock.TabIndex = 13;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lstResults);
            this.pnlMain.Controls.Add(this.splitter1);
            this.pnlMain.Controls.Add(this.tvLeft);
            this.pnlMain.Controls.Add(this.pnlMainTop);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 38);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(384, 501);
            this.pnlMain.TabIndex = 14;
            // 
            // lstResults
            // 
            this.lstResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.columnHeader1,
																						 this.columnHeader2});
            this.lstResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstResults.FullRowSelect = true;
            this.lstResults.ItemCount = 0;
            this.lstResults.LargeImageList = this.imgListLstResults;
            this.lstResults.Location = new System.Drawing.Point(220, 38);
            this.lstResults.MultiSelect = false;
            this.lstResults.Name = "lstResults";
            this.lstResults.Size = new System.Drawing.Size(164, 463);
            this.lstResults.SmallImageList = this.imgListLstResults;
            this.lstResults.TabIndex = 2;
            this.lstResults.View = System.Windows.Forms.View.Details;
            this.lstResults.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstResults_ColumnClick);
            this.lstResults.QueryItemText += new rtmmon.VirtualListView.QueryItemTextHandler(this.lstResults_QueryItemText);
            this.lstResults.QueryItemImage += new rtmmon.VirtualListView.QueryItemImageHandler(this.lstResults_QueryItemImage);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 200;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Value";
            this.columnHeader2.Width = 200;
            // 
            // imgListLstResults
            // 
            this.imgListLstResults.ImageSize = new System.Drawing.Size(16, 16);
            this.imgListLstResults.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListLstResults.ImageStream")));
            this.imgListLstResults.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(217, 38);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 463);
            this.splitter1.TabIndex = 0;
            this.splitter1.TabStop = false;
            // 
            // tvLeft
            // 
            this.tvLeft.ContextMenu = this.popupMenuTvLeft;
            this.tvLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.tvLeft.ImageList = this.imgListLstResults;
            this.tvLeft.Location = new System.Drawing.Point(0, 38);
            this.tvLeft.Name = "tvLeft";
            this.tvLeft.Size = new System.Drawing.Size(217, 463);
            this.tvLeft.TabIndex = 1;
            this.tvLeft.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvLeft_AfterSelect);
            // 
            // popupMenuTvLeft
            // 
            this.popupMenuTvLeft.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.mncTvLeftIRetrieve});
            // 
            // mncTvLeftIRetrieve
            // 
            this.mncTvLeftIRetrieve.Index = 0;
            this.mncTvLeftIRetrieve.Text = "Retrieve";
            this.mncTvLeftIRetrieve.Click += new System.EventHandler(this.btnSNMPWalkUI_Click);
            // 
            // pnlMainTop
            // 
            this.pnlMainTop.Controls.Add(this.grpBoxMainTop);
            this.pnlMainTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMainTop.Location = new System.Drawing.Point(0, 0);
            this.pnlMainTop.Name = "pnlMainTop";
            this.pnlMainTop.Size = new System.Drawing.Size(384, 38);
            this.pnlMainTop.TabIndex = 0;
            // 
            // grpBoxMainTop
            // 
            this.grpBoxMainTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
            this.grpBoxMainTop.Controls.Add(this.lblISO);
            this.grpBoxMainTop.Controls.Add(this.lblDescription);
            this.grpBoxMainTop.Location = new System.Drawing.Point(0, -5);
            this.grpBoxMainTop.Name = "grpBoxMainTop";
            this.grpBoxMainTop.Size = new System.Drawing.Size(384, 40);
            this.grpBoxMainTop.TabIndex = 0;
            this.grpBoxMainTop.TabStop = false;
            // 
            // lblISO
            // 
            this.lblISO.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.lblISO.BackColor = System.Drawing.SystemColors.Control;
            this.lblISO.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblISO.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblISO.Location = new System.Drawing.Point(68, 15);
            this.lblISO.Name = "lblISO";
            this.lblISO.ReadOnly = true;
            this.lblISO.Size = new System.Drawing.Size(303, 13);
            this.lblISO.TabIndex = 1;
            this.lblISO.Text = "iso";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.FlatStyle = FlatStyle.System;
            this.lblDescription.Location = new System.Drawing.Point(7, 15);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(64, 16);
            this.lblDescription.TabIndex = 0;
            this.lblDescription.Text = "Description:";
            // 
            // fileOpenDlg
            // 
            this.fileOpenDlg.Filter = "Text files (*.txt)|*.txt";
            // 
            // fileSaveDlg
            // 
            this.fileSaveDlg.Filter = "Text files (*.txt)|*.txt";
            // 
            // imgListArrows
            // 
            this.imgListArrows.ImageSize = new System.Drawing.Size(16, 16);
            this.imgListArrows.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListArrows.ImageStream")));
            this.imgListArrows.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // SNMPWalkUIPluginControl
            // 
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.rightSandDock);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.leftSandDock);
            this.Controls.Add(this.bottomSandDock);
            this.Controls.Add(this.topSandDock);
            this.Name = "SNMPWalkUIPluginControl";
            this.Size = new System.Drawing.Size(665, 539);
            this.Load += new System.EventHandler(this.SNMPWalkUIPluginControl_Load);
            this.pnlTop.ResumeLayout(false);
            this.grpBoxTop.ResumeLayout(false);
            this.rightSandDock.ResumeLayout(false);
            this.dockCntrlOptions.ResumeLayout(false);
            this.tabCntrlOptions.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlMainTop.ResumeLayout(false);
            this.grpBoxMainTop.ResumeLayout(false);
            this.ResumeLayout(false);
		}
		#endregion

		#region MSC-defined methods

		/// <summary>
        /// Initial loading function for SNMPWalkUI plugin form.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void SNMPWalkUIPluginControl_Load(object sender, System.EventArgs e)
        {
            // Locks the controls in the Options dock's layout.
            dockCntrlOptions.LayoutSystem.LockControls = true;
            
            // Populate the treeview with the OIDs from the Oid data files.
            PopulateTvLeft();

            ExplodeTvLeftNode("1");
            ExplodeTvLeftNode("1.3");
            ExplodeTvLeftNode("1.3.6");
            ExplodeTvLeftNode("1.3.6.1");
            ExplodeTvLeftNode("1.3.6.1.2");
            ExplodeTvLeftNode("1.3.6.1.2.1");

            // Runs after the tree is built. Setting a radio button while loading fires its
            // CheckedChanged handler, which saves the settings again and re-evaluates the Retrieve
            // button.
            LoadUIConfigFromFile();
        }

        /// <summary>
        /// Checks if ok to add an alternative SNMP community string.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void edAlternative_TextChanged(object sender, System.EventArgs e)
        {
            // Caps the box at 127 characters. The assignment fires TextChanged again, but the
            // second pass sees exactly 127 characters and does not truncate, so it does not loop.
            if (edAlternative.Text.Length > 127)
            {
                edAlternative.Text = edAlternative.Text.Substring(0, 127);
            }
            // Add stays disabled for blank text or text containing any character rejected by
            // HasNoInvalidCharacters.
            btnAdd.Enabled = (HasNoInvalidCharacters(edAlternative.Text.Trim()) && edAlternative.Text.Trim()!="");
            // The alternative community text is part of the Retrieve button's condition, so the
            // button is re-evaluated here.
            cmbIP_TextChanged(sender, e);
        }

        /// <summary>
        /// Passes selection from alternative communities list to edit box.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstAlternative_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Remove is enabled on any index change; mnc2iRemove_Click still checks that an item
            // is selected.
            btnRemove.Enabled = true;
            try
            {
                // Selecting a list entry puts it in edAlternative, which is the text the walk uses
                // as its community. When the selection becomes null, the exception is swallowed
                // and the box keeps its text.
                edAlternative.Text = lstAlternative.SelectedItem.ToString().Trim();
            }
            catch
            {}
        }

        /// <summary>
        /// Enables editbox and list for alternative community strings.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void rbAlternative_CheckedChanged(object sender, System.EventArgs e)
        {
            // Acts only on the transition to checked; the unchecked side is handled by
            // rbDefault_CheckedChanged. mnc2iRemove_Click also calls this handler to refresh the
            // buttons.
            if (rbAlternative.Checked)
            {
                edAlternative.Enabled   = true;
                lstAlternative.Enabled  = true;
                // Gives the list the same background colour as the results list so it looks
                // active.
                lstAlternative.BackColor = lstResults.BackColor;
                SaveUIConfigToFile();
                cmbIP_TextChanged(sender, e);
                // Remove is enabled only when something is selected. After a removal the selection
                // is null, so it turns off.
                btnRemove.Enabled = (lstAlternative.SelectedItem != null);
            }
        }

        /// <summary>
        /// Disables editbox and list for alternative community strings.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbDefault_CheckedChanged(object sender, System.EventArgs e)
        {
            // Disables all alternative-community controls, saves the choice, and lets
            // cmbIP_TextChanged re-check Retrieve, which only needs a valid host and OID in this
            // mode.
            if (rbDefault.Checked)
            {
                edAlternative.Enabled   = false;
                lstAlternative.Enabled  = false;
                lstAlternative.BackColor= this.BackColor;
                btnAdd.Enabled          = false;
                btnRemove.Enabled       = false;
                SaveUIConfigToFile();
                cmbIP_TextChanged(sender, e);
            }
        }

        /// <summary>
        /// Adds alternative communities to a list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            // Items.IndexOf compares by string equality, so a case-sensitive duplicate is not
            // added again.
            if (lstAlternative.Items.IndexOf(edAlternative.Text.Trim())<0)
            {
                lstAlternative.Items.Add(edAlternative.Text.Trim());
                SaveUIConfigToFile();
                // Clearing the box fires edAlternative_TextChanged, which disables Add until new
                // text is typed.
                edAlternative.Text = "";
            }
        }

        /// <summary>
        /// Removes selected community from list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRemove_Click(object sender, System.EventArgs e)
        {
            // Delegates to the context menu handler, so the button, the menu item and the Delete
            // key all remove items the same way.
            mnc2iRemove_Click(sender, e);
        }

        /// <summary>
        /// Removes the selected community, saves, and empties the edit box. It then reruns
        /// rbAlternative_CheckedChanged so that Remove and Retrieve reflect the new state.
        /// </summary>
        private void mnc2iRemove_Click(object sender, System.EventArgs e)
        {
            if(lstAlternative.SelectedItem!=null)
            {
                lstAlternative.Items.Remove(lstAlternative.SelectedItem); 
                SaveUIConfigToFile();
                edAlternative.Text = "";
                rbAlternative_CheckedChanged(sender, e); 
            }
        }

        /// <summary>
        /// Empties the list and saves the empty list; the edit box keeps its text.
        /// </summary>
        private void mnc2iClear_Click(object sender, System.EventArgs e)
        {
            if (lstAlternative.Items!=null)
            {
                lstAlternative.Items.Clear();
                SaveUIConfigToFile();
            }
        }

        /// <summary>
        /// Imports community strings from a text file, one per line. A line is added if it is not
        /// already listed and IsValidIdentifier accepts it. An empty line is accepted by that
        /// check, so it can be added once.
        /// </summary>
        private void mnc2iImport_Click(object sender, System.EventArgs e)
        {
            Stream stmOpenFile;
            OpenFileDialog OpenDlg = new OpenFileDialog();
            OpenDlg.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
            OpenDlg.FilterIndex = 1;
            try
            {
                // The dialog opens in the shared data folder when GlobalConfig can be read, and
                // with no start folder otherwise.
                GlobalConfig savGlobalConfig = new GlobalConfig();
                OpenDlg.InitialDirectory = savGlobalConfig.DataFolder;
            }
            catch
            {
                OpenDlg.InitialDirectory = "";
            }

            if(OpenDlg.ShowDialog() == DialogResult.OK)
            {
                // OpenFile is checked against null before reading.
                if((stmOpenFile =OpenDlg.OpenFile())!=null)
                {
                    StreamReader sr = new StreamReader(stmOpenFile);
                    string strFromReadLine = null;
                    while ( (strFromReadLine = sr.ReadLine())!=null)
                    {
                        try
                        {
                            // Lines are validated trimmed but stored as read. Surrounding spaces
                            // are removed only when the list is saved.
                            if (lstAlternative.Items.IndexOf(strFromReadLine)<0 && IsValidIdentifier(strFromReadLine))
                            {
                                // This catch only skips the current line; reading continues with
                                // the next one.
                                lstAlternative.Items.Add(strFromReadLine);
                            }
                        }
                        catch
                        {}
                    }
                    // Saves once after all lines are read, then closes the file stream.
                    SaveUIConfigToFile();
                    stmOpenFile.Close();
                }
            }

        }

        /// <summary>
        /// Exports the alternative communities to a chosen text file, one trimmed, non-empty entry
        /// per line.
        /// </summary>
        private void mnc2iExport_Click(object sender, System.EventArgs e)
        {
            Stream stmFile;
            SaveFileDialog SaveDlg = new SaveFileDialog();
            SaveDlg.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
            SaveDlg.FilterIndex = 1;
            try
            {
                GlobalConfig savGlobalConfig = new GlobalConfig();
                // Uses the same start-folder fallback as mnc2iImport_Click.
                SaveDlg.InitialDirectory = savGlobalConfig.DataFolder;
            }
            catch
            {
                SaveDlg.InitialDirectory = "";
            }
            if(SaveDlg.ShowDialog() == DialogResult.OK)
            {
                if((stmFile = SaveDlg.OpenFile())!=null)
                {
                    // Code to write the stream goes here. 
                    TextWriter txtWriter = new StreamWriter(stmFile);
                    // Blank entries are left out, so exporting and importing again does not bring
                    // them back.
                    for(int i=0; i<lstAlternative.Items.Count; i++)
                    {
                        if (lstAlternative.Items[i].ToString().Trim()!="")
                        {
                            txtWriter.WriteLine(lstAlternative.Items[i].ToString().Trim());
                        }
                    }
                    // Closing the writer flushes the buffered lines and closes the file stream.
                    txtWriter.Close();
                }

            }

        }

        /// <summary>
        /// Creates  first nodes of the OID tree graph and populates OID ArrayLists from OIDs txt file.
        /// </summary>
        public void PopulateTvLeft()
        {
            // Entry and exit of this method are logged with GFILogType.fatal, the level used for
            // trace messages throughout this control.
            GarreNo.GFILog.LogEntry(GFILogType.fatal, ">>");

            // Clears the tree and all three OID lists so a second call rebuilds everything instead
            // of appending.
            tvLeft.Nodes.Clear();
            m_arrOidsDottedDecimal.Clear();                    // create new OID list
            m_arrOidsDottedLiteral.Clear();                    // create new OID list
            m_arrOidsLastLiteral.Clear();                      // create new OID list

            // The root node is built by hand with tag "1" and image 1; every later node is
            // attached below it by AddNodeToTvLeft.
            System.Windows.Forms.TreeNode treeRelatedItem = new System.Windows.Forms.TreeNode("iso", 1, 1);

            m_arrOidsDottedLiteral.Add("iso");
            m_arrOidsLastLiteral.Add("iso");

            treeRelatedItem.Tag = "1";
            // Index 0 of all three lists is now iso / "1". PopulateM_ArrOidDottedLiteral starts at
            // index 1 because of this.
            m_arrOidsDottedDecimal.Add("1");
            tvLeft.Nodes.Add(treeRelatedItem); // Add "iso" node in treeview

            // Give location of OidA...Oidz files
            nsmcrmi.GlobalConfig savGlobalConfig = new GlobalConfig();
            // If the data folder cannot be read, the exception is not caught here and the tree
            // keeps only the iso node.
            m_strDataOidDirectory = savGlobalConfig.DataFolder+"\\"+"Oid";

            try
            {
                // Parse directory DataFolder\Oid for OidX files.
                DirectoryInfo diFileOid = new DirectoryInfo(m_strDataOidDirectory);
                // Every file in the directory is read, whatever its name. Files are processed in
                // the order GetFiles returns them, and the first file to list an OID wins.
                FileInfo [] arrFileInfoOidFile = diFileOid.GetFiles();

                foreach(FileInfo fileInfoOidItem in arrFileInfoOidFile)
                {
                    // Add tree nodes and OIDs from OidX files.
                    PopulateTvLeftFromFile(fileInfoOidItem);
                }

                // Populate the array of literal OIDs
                PopulateM_ArrOidDottedLiteral();

                // After all Oid's are loaded, populate tree
                for(int i=0; i < m_arrOidsDottedDecimal.Count; i++)
                {
                    try
                    {
                        // For index 0, "1" has no dot and AddNodeToTvLeft throws; the catch skips
                        // it because the root node already exists.
                        AddNodeToTvLeft(m_arrOidsLastLiteral[i].ToString().Trim(), m_arrOidsDottedDecimal[i].ToString().Trim());
                    }
                    catch
                    {}
                }
            }
            catch(Exception e)
            {
                // Any directory or enumeration failure is logged. The tree keeps whatever was
                // built before the failure.
                GFILog.LogEntry(GFILogType.error, "Error: IO or "+m_strDataOidDirectory+" error. Try caught error: "+e.Message);
            }
            GarreNo.GFILog.LogEntry(GFILogType.fatal, "<<");
        }

        /// <summary>
        /// Starts snmpwalk when the Enter key is pressed within editboxes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbIP_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Also wired to edObject.KeyDown, so Enter in either box starts or stops a walk, but
            // only while the button is enabled.
            if(e.KeyCode==Keys.Enter && btnSNMPWalkUI.Enabled==true)
            {
                btnSNMPWalkUI_Click(sender, e);
            }
        }

        /// <summary>
        /// This function starts a snmp walk, or stops all communication with device.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSNMPWalkUI_Click(object sender, System.EventArgs e)
        {
            // This handler also serves the tree's Retrieve context menu. It starts a walk when
            // none is running, and otherwise asks the running one to stop.
            GarreNo.GFILog.LogEntry(GFILogType.fatal, ">> Snmp Walk for host {0}", cmbIP.Text.Trim());
            if(m_bThreadWorking==false)
            {
                // Guards against empty text even though the button is normally disabled in that
                // case, because Enter and the context menu reach this handler directly.
                if(cmbIP.Text=="" || edObject.Text=="")
                {
                    return;
                }

                // The host history keeps lowercased, trimmed entries, most recent first. A new
                // host goes to the top; a known host is moved to the top.
                if(cmbIP.Items.IndexOf(cmbIP.Text.Trim().ToLower())<0)
                {
                    string strTemp = cmbIP.Text.Trim().ToLower();
                    try
                    {
                        // Keeps at most 10 hosts: with 10 entries the one at index 9 is dropped
                        // before the insert, leaving 10 again.
                        if (cmbIP.Items.Count>9)
                        {
                            cmbIP.Items.RemoveAt(9);
                        }
                        cmbIP.Items.Insert(0,strTemp);
                    }
                    finally
                    {
                        // Changing Items can clear the combo box text, so the host is written back
                        // in finally even if the list update throws.
                        cmbIP.Text = strTemp;
                    }
                    
                }
                else
                {
                    string strTemp = cmbIP.Text.Trim().ToLower();
                    try
                    {
                        // Removes the existing entry and reinserts it at index 0, so the list
                        // never holds the same host twice.
                        cmbIP.Items.RemoveAt(cmbIP.Items.IndexOf(strTemp));
                        cmbIP.Items.Insert(0,strTemp);
                    }
                    finally
                    {
                        cmbIP.Text = strTemp;
                    }
                }

                // Persists the reordered host history before the walk starts.
                SaveUIConfigToFile();
                
                GarreNo.GFILog.LogEntry(GFILogType.fatal, "Snmp walk started for host {0}.", cmbIP.Text.Trim());
                
                // A new container is subscribed for each walk; the previous container's handler is
                // not detached here.
                m_thThreadContainer = new SnmpWalkThreadContainer();
                m_thThreadContainer.OnData += new SNMPWalkUI.SnmpWalkThreadContainer.OnDataDelegate(this.thObjectThread_Data); 

                // Disables the input controls and renames the button to Stop.
                UIDisable();
                // Moving the host to the top of the history can empty the text for a moment,
                // which disables the button through cmbIP_TextChanged: Stop stays enabled.
                btnSNMPWalkUI.Enabled = true;
                // Must be set before the thread starts, so that a click during the walk takes the
                // stop path.
                m_bThreadWorking = true;
                // Clears earlier results and resets both sort arrows to the neutral image.
                _resultsList.Clear();
                lstResults.SetHeaderImage(lstResults.Columns[0], 2);
                lstResults.SetHeaderImage(lstResults.Columns[1], 2);
                // Sets ItemCount to 0 to match the empty list.
                lstResults.ItemCount    = _resultsList.Count;
                lstResults.AutoArrange  = false;
                // The timeout value and the target host are copied into the container before the
                // thread starts.
                m_thThreadContainer.m_nTimeout  = 5000;
                m_thThreadContainer.m_strHost   = cmbIP.Text.Trim();
                // "1" and "1.3" are sent as "1.3.6"; every other OID is sent as typed.
                if (edObject.Text.Trim()=="1")
                {
                    m_thThreadContainer.m_strOID = "1.3.6";
                }
                else if(edObject.Text.Trim()=="1.3")
                {
                    m_thThreadContainer.m_strOID = "1.3.6";
                }
                else
                {
                    m_thThreadContainer.m_strOID = edObject.Text.Trim();
                }
                // With the default option the community is always "public". Otherwise it is the
                // edAlternative text, which a list selection copies into the box.
                if (rbDefault.Checked)
                {
                    m_thThreadContainer.m_strCommunity          = "public";
                }
                else
                {
                    m_thThreadContainer.m_strCommunity          = edAlternative.Text.Trim();
                }
                // Cleared on each start so the new container does not begin in the stopped state.
                m_thThreadContainer.m_bThreadStopped            = false;
                // PerformSnmpWalk runs on this thread and reports every row, and finally its end,
                // through OnData.
                m_thThread      = new System.Threading.Thread(new System.Threading.ThreadStart(m_thThreadContainer.PerformSnmpWalk));
                m_thThread.Start();

            }
            else
            {
                // Stop path: the inputs stay disabled and the button is disabled too. It becomes
                // usable again only when the terminating OnData call runs UIEnable.
                UIDisable();
                m_bThreadWorking = false;
                btnSNMPWalkUI.Enabled = false;
                GFILog.LogEntry(GFILogType.fatal, "Stop button pressed.");
                // The flag is raised before StopCOMFunctionalitySoftly is called. Rows that arrive
                // before termination are still appended to the results.
                m_thThreadContainer.m_bThreadStopped = true;
                m_thThreadContainer.StopCOMFunctionalitySoftly();
            }
        }

        /// <summary>
        /// Makes sure there are no illegal characters/strings in combobox and editbox controls.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbIP_TextChanged(object sender, System.EventArgs e)
        {
            // Shared by cmbIP and edObject and called by the community handlers. It caps both
            // boxes at 127 characters, then recomputes whether Retrieve is allowed.
            if (cmbIP.Text.Length>127)
            {
                cmbIP.Text = cmbIP.Text.Substring(0,127);
            }
            if (edObject.Text.Length>127)
            {
                edObject.Text = edObject.Text.Substring(0,127);
            }

            btnSNMPWalkUI.Enabled = (IsValidOneIPAddress(cmbIP.Text.Trim()) && IsValidDottedDecimalIdentifier(edObject.Text.Trim()) 
                && edObject.Text.Trim()!="" && (rbDefault.Checked || (rbAlternative.Checked && edAlternative.Text.Trim()!="")));
        }

        /// <summary>
        /// Checks if string contains a valid IPv4 address.
        /// </summary>
        /// <param name="strIPAddress"></param>
        /// <returns></returns>
        public bool IsValidOneIPAddress(string strIPAddress)
        {
            // An empty string is rejected before splitting.
            if (strIPAddress == "")
            {
                return false;
            }
            try
            {
                string[] arrIPAddress = null;
                arrIPAddress = strIPAddress.Split('.');
                if(arrIPAddress.Length==4)
                {
                    foreach(string strOneAddress in arrIPAddress)
                    {
                        // A non-numeric or empty part, as in "1..2.3", makes Convert.ToInt32
                        // throw, and the catch returns false.
                        if (Convert.ToInt32(strOneAddress)>255 || Convert.ToInt32(strOneAddress)<0)
                        {
                            return false;
                        }
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reads an OIDX (X = a-z) txt file and populates array of valid OIDs.
        /// </summary>
        /// <param name="fileInfoOidFile"></param>
        public void PopulateTvLeftFromFile(FileInfo fileInfoOidFile)
        {
            // Reads one OID file. The reader is closed after the loop; any failure is logged with
            // the file name and stops reading that file.
            try
            {
                GarreNo.GFILog.LogEntry(GFILogType.fatal, ">> file="+fileInfoOidFile.FullName);

                TextReader txtOidReader = new StreamReader(fileInfoOidFile.FullName);

                string strFromReadLine = null;
                string strOidLastLiteral = "";
                string strOidDottedDecimalParent = "";

                while ( (strFromReadLine = txtOidReader.ReadLine())!=null)
                {
                    // Only lines starting with a double quote are parsed; all other lines are
                    // ignored.
                    if(strFromReadLine.Length>0 && strFromReadLine[0]=='"')                    // if this is an object, not comment, not other
                    {
                        try
                        {
                            // Expects two quoted tokens: a name and then an OID. For the line
                            // "sysDescr" "1.3.6.1.2.1.1.1", this step drops the first quote and
                            // the next step keeps the text up to the second quote, giving
                            // sysDescr.
                            strOidLastLiteral           =       strFromReadLine.Substring(1, strFromReadLine.Length-1);
                            strOidLastLiteral           =       strOidLastLiteral.Substring(0, strOidLastLiteral.IndexOf('"'));
                            // Skips the name and both of its quotes. Anything before the next
                            // quote is ignored, and the two following steps keep the text between
                            // the next pair of quotes, "1.3.6.1.2.1.1.1" in the example.
                            strOidDottedDecimalParent   =       strFromReadLine.Substring((strOidLastLiteral.Length+1+1), strFromReadLine.Length-(strOidLastLiteral.Length+1+1));
                            strOidDottedDecimalParent   =       strOidDottedDecimalParent.Substring(strOidDottedDecimalParent.IndexOf('"')+1, strOidDottedDecimalParent.Length-(strOidDottedDecimalParent.IndexOf('"')+1));
                            strOidDottedDecimalParent   =       strOidDottedDecimalParent.Substring(0, strOidDottedDecimalParent.IndexOf('"'));

                            // If the OID is already listed, the new name is ignored, so the first
                            // definition of an OID wins across all files.
                            if (m_arrOidsDottedDecimal.IndexOf(strOidDottedDecimalParent)<0)
                            {
                                m_arrOidsDottedDecimal.Add(strOidDottedDecimalParent);
                                m_arrOidsLastLiteral.Add(strOidLastLiteral);
                            }
                        }
                        catch
                        {}
                    }                        
                }
                txtOidReader.Close();
            }
            catch(Exception e)
            {
                GFILog.LogEntry(GFILogType.error, "Error: Text reader error in file "+fileInfoOidFile.FullName+". Try caught error: "+e.Message);
            }
            GarreNo.GFILog.LogEntry(GFILogType.fatal, "<< file="+fileInfoOidFile.FullName);
        }

        /// <summary>
        /// Adds one tree node with image 1 and a tag holding the OID, under the node whose tag is
        /// the OID minus its last component.
        /// </summary>
        public void AddNodeToTvLeft(string strNodeToCreateText, string strOidDottedDecimal)
        {
            System.Windows.Forms.TreeNode tnParentNodeLvLeft = null;
            string strOidParentDottedDecimal = "";            
            strOidParentDottedDecimal = strOidDottedDecimal.Substring(0,strOidDottedDecimal.LastIndexOf("."));
            
            // check if node already exists
            foreach (System.Windows.Forms.TreeNode treenode in tvLeft.Nodes)
            {
                // GetNode searches the whole subtree, so an OID already present anywhere in the
                // tree is not added twice.
                tnParentNodeLvLeft = GetNode(treenode, strOidDottedDecimal);
                if (tnParentNodeLvLeft!=null)
                {
                    return;
                }
            }

            // find parent node
            foreach (System.Windows.Forms.TreeNode treenode in tvLeft.Nodes)
            {
                // If no node carries the parent OID, nothing is added and the call returns without
                // error.
                tnParentNodeLvLeft = GetNode(treenode, strOidParentDottedDecimal);
                if (tnParentNodeLvLeft!=null)
                {
                    break;
                }
            }

            System.Windows.Forms.TreeNode treeRelatedItem = null;
            if (tnParentNodeLvLeft!=null)
            {
                treeRelatedItem = new System.Windows.Forms.TreeNode(strNodeToCreateText, 1, 1);
                treeRelatedItem.Tag = strOidDottedDecimal;                        // Tag contains object's OID
                tnParentNodeLvLeft.Nodes.Add(treeRelatedItem);
            }

        }

        /// <summary>
        /// Recursive depth-first walk that compares each node's tag, after its prefix is stripped,
        /// with strNodeOidDottedDecimalToFind.
        /// </summary>
        public void FindNodeTvLeftRecursive(string strNodeOidDottedDecimalToFind, System.Windows.Forms.TreeNode p_treeNodeLvLeft, string strNodeOidDottedDecimalToCreate, string strNodeToCreateText)
        {
            string strNodeOidDottedDecimalInSubtree = "";
            strNodeOidDottedDecimalInSubtree = p_treeNodeLvLeft.Tag.ToString().Trim();    // Get oid from node in subtree
            // Remove indentation in tag
            strNodeOidDottedDecimalInSubtree = strNodeOidDottedDecimalInSubtree.Substring(strNodeOidDottedDecimalInSubtree.IndexOf('*')+1, strNodeOidDottedDecimalInSubtree.Length-(strNodeOidDottedDecimalInSubtree.IndexOf('*')+1)).Trim();
            if (strNodeOidDottedDecimalInSubtree == strNodeOidDottedDecimalToFind)
            {
                System.Windows.Forms.TreeNode treeRelatedItem = new System.Windows.Forms.TreeNode(strNodeToCreateText);
                treeRelatedItem.Tag = "a*"+strNodeOidDottedDecimalToCreate;            // Create new node with tag = indentation+oid
                return;                                 // Node created, leave function
            }

            foreach(System.Windows.Forms.TreeNode tnOneNode in p_treeNodeLvLeft.Nodes)
            {
                FindNodeTvLeftRecursive(strNodeOidDottedDecimalToFind, tnOneNode, strNodeOidDottedDecimalToCreate, strNodeToCreateText);
            }
        }

        /// <summary>
        /// Sets UI elements in enabled state.
        /// </summary>
        public void UIEnable()
        {
            // Reverses UIDisable once a walk ends. The button's Enabled state is left to the
            // caller.
            lstResults.AutoArrange              = true;
            tvLeft.Enabled                      = true;
            tvLeft.BackColor                    = lstResults.BackColor;
            cmbIP.Enabled                       = true;
            edObject.Enabled                    = true;
            btnSNMPWalkUI.Text                  = "&Retrieve";
            dockCntrlOptions.Enabled            = true;
            // UIDisable greys the community list unconditionally, so it is whitened again only in
            // alternative mode.
            if (rbAlternative.Checked==true)
            {
                lstAlternative.BackColor = System.Drawing.SystemColors.Window;
            }
        }

        /// <summary>
        /// Sets UI elements in disabled state.
        /// </summary>
        public void UIDisable()
        {
            // Locks every input that could change the walk's parameters or clear its results while
            // it runs, including the tree, whose selection clears the result list.
            cmbIP.Enabled                       = false;
            edObject.Enabled                    = false;
            btnSNMPWalkUI.Text                  = "&Stop";
            tvLeft.Enabled                      = false;
            tvLeft.BackColor                    = this.BackColor;
            dockCntrlOptions.Enabled            = false;
            // Greys the list even in alternative mode; UIEnable restores it.
            lstAlternative.BackColor            = System.Drawing.SystemColors.Control;
        }

        /// <summary>
        /// Event handler for SNMPWalkUIPluginControl m_thObjectThread_Data.
        /// </summary>
        /// <param name="strSNMPKeyName"></param>
        /// <param name="strSNMPKeyValue"></param>
        /// <param name="bThreadTerminated"></param>
        public void thObjectThread_Data(string strSNMPKeyName, string strSNMPKeyValue, bool bThreadTerminated)
        {
            // Raised on the walk thread: the list is only touched on its own thread.
            if (InvokeRequired)
            {
                // Invoke blocks the walk thread until this call finishes on the UI thread, so rows
                // are appended in the order they are reported.
                Invoke(new SnmpWalkThreadContainer.OnDataDelegate(thObjectThread_Data), new object[] {strSNMPKeyName, strSNMPKeyValue, bThreadTerminated});
                // Returns so the marshalled call does the work only once.
                return;
            }
            if (bThreadTerminated==false)
            {
                GFILog.LogEntry(GFILogType.fatal, "OnData event with strSNMPKeyName="+strSNMPKeyName+" strSNMPKeyValue="+strSNMPKeyValue);
                // add row to lstResults
                SnmpWalkResult result = new SnmpWalkResult();
                // Each reported pair becomes one row: the name goes in column 0 and the value in
                // column 1.
                result.Name     = strSNMPKeyName;
                result.Value    = strSNMPKeyValue;
                _resultsList.Add(result);
                // The view's count is raised only every 100 rows, so rows 101 to 199 stay
                // invisible until row 200 arrives or the walk ends.
                if (_resultsList.Count % _virtualListViewRefreshAfterNRows ==0)
                {
                    lstResults.ItemCount = _resultsList.Count;
                }
                GarreNo.GFILog.LogEntry(GFILogType.fatal, ">>");
            }
            else            // thread has terminated
            {
                // The final count is always set when the walk ends, so any tail shorter than 100
                // rows is shown.
                lstResults.ItemCount = _resultsList.Count;

                // Restores the inputs and the Retrieve caption, and re-enables the button, which
                // the Stop path had disabled.
                UIEnable();
                btnSNMPWalkUI.Enabled               = true;
                // Cleared last, so the next click starts a new walk.
                m_bThreadWorking = false;
            }
        }

        /// <summary>
        /// Turns a numeric key into a readable name by looking for the longest listed OID prefix in
        /// several steps. It returns the last literal of that prefix plus the remaining digits, the
        /// key itself if nothing matches, or "" for an empty key.
        /// </summary>
        public string TranslateSNMPKeyName(string strSNMPKeyName)
        {
            strSNMPKeyName = strSNMPKeyName.Trim();
            if (strSNMPKeyName.Length>0)
            {
                GarreNo.GFILog.LogEntry(GFILogType.fatal, ">>");

                string[] arrArrOidDottedDecimalSubItems = null;
                char[] delimiterChar = {'.'};
                arrArrOidDottedDecimalSubItems = strSNMPKeyName.Split(delimiterChar);

                string strOidDottedDecimal = "", strOidLastDigits = "";

                // Exact match. If "1.3.6.1.2.1.1.1" is listed as sysDescr, that key returns
                // "sysDescr".
                if(m_arrOidsDottedDecimal.IndexOf(strSNMPKeyName)>-1)						// full match
                {
                    return m_arrOidsLastLiteral[m_arrOidsDottedDecimal.IndexOf(strSNMPKeyName)].ToString();
                }

                strOidLastDigits			= "";
                // A key without any dot throws here; no catch surrounds this step.
                strOidDottedDecimal			= strSNMPKeyName.Substring(0, strSNMPKeyName.LastIndexOf("."));

                if(m_arrOidsDottedDecimal.IndexOf(strOidDottedDecimal)>-1)					// one match
                {
                    strOidLastDigits		= strSNMPKeyName.Substring(strOidDottedDecimal.Length+1, strSNMPKeyName.Length-(strOidDottedDecimal.Length+1));
                    // With one trailing component: "1.3.6.1.2.1.1.1.0" returns "sysDescr", and
                    // "1.3.6.1.2.1.1.1.5" returns "sysDescr.5".
                    if (strOidLastDigits!="0")
                    {
                        return (m_arrOidsLastLiteral[m_arrOidsDottedDecimal.IndexOf(strOidDottedDecimal)].ToString()+"."+strOidLastDigits);
                    }
                    else
                    {
                        return (m_arrOidsLastLiteral[m_arrOidsDottedDecimal.IndexOf(strOidDottedDecimal)].ToString());
                    }
                }
                // For keys with more than five components, the last four are treated as one
                // suffix. "P.10.0.0.1" with P listed returns P's literal followed by ".10.0.0.1".
                if(arrArrOidDottedDecimalSubItems.Length>5)									// could be answer with 3 or 4 subitems
                {
                    strOidLastDigits			= "";
                    int j						= 0;
                    try
                    {
                        strOidDottedDecimal					= strSNMPKeyName.Substring(0, strSNMPKeyName.LastIndexOf("."));
                        for( j=0; j<3; j++)		// 3 and 4 subitems
                        {
                            // Collects components Length-4 to Length-2 with dots, while the prefix
                            // loses one component per pass. After three passes the prefix has lost
                            // four components in total, counting the one dropped before the loop.
                            strOidLastDigits	+= arrArrOidDottedDecimalSubItems[arrArrOidDottedDecimalSubItems.Length-4+j].Trim()+".";
                            strOidDottedDecimal			= strOidDottedDecimal.Substring(0, strOidDottedDecimal.LastIndexOf("."));
                        }
                        // Appends the last component, so the suffix holds all four removed
                        // components.
                        strOidLastDigits		+= arrArrOidDottedDecimalSubItems[arrArrOidDottedDecimalSubItems.Length-1].Trim();
                        if(m_arrOidsDottedDecimal.IndexOf(strOidDottedDecimal)>-1)
                        {
                            return (m_arrOidsLastLiteral[m_arrOidsDottedDecimal.IndexOf(strOidDottedDecimal)].ToString()+"."+strOidLastDigits);
                        }
                    }
                    catch
                    {}
                }
                
                // Otherwise it walks up the key: first without its last two components, then
                // three, and so on, for at most seven tries. The first listed prefix wins, and
                // everything after it becomes the suffix.
                if(arrArrOidDottedDecimalSubItems.Length>2)                                   // one subitem or more before the end
                {
                    strOidLastDigits			= "";
                    int j						= 0;
                    try
                    {
                        strOidDottedDecimal					= strSNMPKeyName.Substring(0, strSNMPKeyName.LastIndexOf("."));
                        for( j=0; j<(arrArrOidDottedDecimalSubItems.Length-1) && j <=6; j++)		// distance from last subitem < 6
                        {
                            // When the prefix has no dot left, LastIndexOf returns -1 and
                            // Substring throws. The catch ends this search.
                            strOidDottedDecimal			= strOidDottedDecimal.Substring(0, strOidDottedDecimal.LastIndexOf("."));
                            if(m_arrOidsDottedDecimal.IndexOf(strOidDottedDecimal)>-1)
                            {
                                strOidLastDigits		= strSNMPKeyName.Substring(strOidDottedDecimal.Length+1, strSNMPKeyName.Length-(strOidDottedDecimal.Length+1));
                                return (m_arrOidsLastLiteral[m_arrOidsDottedDecimal.IndexOf(strOidDottedDecimal)].ToString()+"."+strOidLastDigits);
                            }
                        }
                    }
                    catch
                    {}
                }
                // For keys with more than six components, it grows a prefix from the left, one
                // component per pass, over the first Length-6 components.
                if(arrArrOidDottedDecimalSubItems.Length>6)									// maybe a concatenated oid -> its first part is none of above
                {
                    strOidLastDigits			= "";
                    strOidDottedDecimal			= "";
                    string strOidDottedDecimalConcatenation		= arrArrOidDottedDecimalSubItems[0];

                    int j						= 0;
                    int k						= 0;
                    try
                    {
                        for( j=0; j<(arrArrOidDottedDecimalSubItems.Length-6); j++)		// 3 and 4 subitems
                        {
                            strOidDottedDecimal	+= arrArrOidDottedDecimalSubItems[j]+".";
                            // The accumulated prefix carries a trailing dot, so the dot is dropped
                            // before the lookup.
                            k = m_arrOidsDottedDecimal.IndexOf(strOidDottedDecimal.Substring(0, strOidDottedDecimal.Length-1));
                            if (k<=-1)
                            {
                                try
                                {
                                    // At the first unlisted prefix, it falls back to the prefix
                                    // from the previous pass. That prefix is held with its
                                    // trailing dot in strOidDottedDecimalConcatenation, so if P is
                                    // listed but P.x is not, it returns P's literal plus
                                    // everything after P.
                                    k = m_arrOidsDottedDecimal.IndexOf(strOidDottedDecimalConcatenation.Substring(0, strOidDottedDecimalConcatenation.Length-1));
                                    strOidDottedDecimal = strOidDottedDecimalConcatenation.Substring(0, strOidDottedDecimalConcatenation.Length-1);
                                }
                                catch
                                {}
                                try
                                {
                                    strOidLastDigits		= strSNMPKeyName.Substring(strOidDottedDecimal.Length+1, strSNMPKeyName.Length-(strOidDottedDecimal.Length+1));
                                    // k of -1 makes the indexer throw. The inner catch then lets
                                    // the loop continue with a longer prefix.
                                    return (m_arrOidsLastLiteral[k].ToString()+"."+strOidLastDigits);
                                }
                                catch
                                {}
                            }
                            // Remembers this pass's prefix, with its trailing dot, for the
                            // fallback in the next pass.
                            strOidDottedDecimalConcatenation	= strOidDottedDecimal;
                        }
                    }
                    catch
                    {}
                }
                GarreNo.GFILog.LogEntry(GFILogType.fatal, "<<");
                // No rule matched, so the trimmed key is returned unchanged.
                return strSNMPKeyName;
            }
            return "";
        }

        /// <summary>
        /// Generate literal OID representation for oid.
        /// </summary>
        public void PopulateM_ArrOidDottedLiteral()
        {
            // With only the iso entry nothing is built, because index 0 is filled in
            // PopulateTvLeft.
            if (m_arrOidsDottedDecimal.Count<2)
            {
                return;
            }
            // for all oids in array                
            for(int i=1; i<m_arrOidsDottedDecimal.Count; i++)
            {
                try
                {
                    // A failing entry is skipped, and no full name is appended for it.
                    m_arrOidsDottedLiteral.Add(GenerateOneArrOidDottedLiteralItem(m_arrOidsDottedDecimal[i].ToString(), m_arrOidsLastLiteral[i].ToString()));
                }
                catch
                {}
            }
        }

        /// <summary>
        /// Generate literal representation for one OID.
        /// </summary>
        /// <param name="p_strOidDotteddec"></param>
        /// <param name="p_strOidLastLiteral"></param>
        /// <returns></returns>
        public string GenerateOneArrOidDottedLiteralItem(string p_strOidDotteddec, string p_strOidLastLiteral)
        {
            // translate the last oid
            string strOidParentDottedDecimal ="";
            // Builds an OID's full name from its parent's full name. For "1.3" named "org", the
            // parent "1" maps to "iso", giving "iso.org". An OID without a dot throws, and the
            // caller catches it.
            strOidParentDottedDecimal   = p_strOidDotteddec.Substring(0, p_strOidDotteddec.LastIndexOf('.'));
            if(m_arrOidsDottedDecimal.IndexOf(strOidParentDottedDecimal)>-1)
            {
                return (m_arrOidsDottedLiteral[m_arrOidsDottedDecimal.IndexOf(strOidParentDottedDecimal)]+"."+p_strOidLastLiteral);
            }
            // If the parent OID is not listed, the entry's own last name is used alone.
            return p_strOidLastLiteral;

        }

        /// <summary>
        /// Find Node in tree based on its tag.
        /// </summary>
        /// <param name="node"></param>
        /// <param name="p_strTagOfNodeToFind"></param>
        /// <returns></returns>
        public System.Windows.Forms.TreeNode GetNode(System.Windows.Forms.TreeNode node, string p_strTagOfNodeToFind)
        {
            System.Windows.Forms.TreeNode nodeFound = null;
            // Pre-order depth-first search by trimmed tag text; it returns the first matching node
            // or null. Every node built in this control has a tag.
            if (node.Tag.ToString().Trim()==p_strTagOfNodeToFind)
            {
                nodeFound = node;
            }
            else
            {
                foreach(System.Windows.Forms.TreeNode treeNodeChild in node.Nodes)
                {
                    nodeFound = GetNode(treeNodeChild, p_strTagOfNodeToFind);
                    if (nodeFound!=null)
                    {
                        break;
                    }
                }
            }
            return nodeFound;
        }

        /// <summary>
        /// Passes the OID of the selected tvLeft node to the object editbox and clears the results.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvLeft_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (tvLeft.SelectedNode==null)
                return;
            // Setting edObject fires cmbIP_TextChanged, so the Retrieve button is re-checked for
            // the chosen OID.
            edObject.Text = tvLeft.SelectedNode.Tag.ToString().Trim();
            try
            {
                // Clears earlier results and resets both sort arrows, so the list always matches
                // the selected OID.
                _resultsList.Clear();
                lstResults.SetHeaderImage(lstResults.Columns[0], 2);
                lstResults.SetHeaderImage(lstResults.Columns[1], 2);
                lstResults.ItemCount = _resultsList.Count;
                int nPos=0;
                nPos = m_arrOidsDottedDecimal.IndexOf(edObject.Text.Trim());
                // Shows the full literal name of the OID in lblISO. If the OID is not listed,
                // lblISO keeps its previous text.
                if (nPos>-1)
                {
                    lblISO.Text = m_arrOidsDottedLiteral[nPos].ToString();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Expand a node in tvLeft.
        /// </summary>
        /// <param name="strOidDottedDecimal"></param>
        public void ExplodeTvLeftNode(string strOidDottedDecimal)
        {
            // Searches every root's subtree for a node tagged with this OID and expands it; an
            // unknown OID does nothing.
            System.Windows.Forms.TreeNode tnFoundNode = null;
            // find tree node
            foreach (System.Windows.Forms.TreeNode treenode in tvLeft.Nodes)
            {
                tnFoundNode = GetNode(treenode, strOidDottedDecimal);
                if (tnFoundNode!=null)
                {
                    break;
                }
            }
            if (tnFoundNode!=null)
            {
                try
                {
                    tnFoundNode.Expand();            
                }
                catch
                {}
            }
        }

        /// <summary>
        /// Sets header image arrows to point down or up when a result column is selected. Also sorts results.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstResults_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            // Resets both columns to the neutral arrow; only the clicked column gets a direction
            // arrow below.
            lstResults.SetHeaderImage(lstResults.Columns[0], 2);
            lstResults.SetHeaderImage(lstResults.Columns[1], 2);

            // Determine if clicked column is already the column that is being sorted.
            if ( e.Column == m_lstColumnSorter.SortColumn )
            {
                // Reverse the current sort direction for this column.
                if (m_lstColumnSorter.Order == SortOrder.Ascending)
                {
                    m_lstColumnSorter.Order = SortOrder.Descending;
                    lstResults.SetHeaderImage(lstResults.Columns[e.Column], m_lstColumnSorter.Order == SortOrder.Ascending ? 0:1);            // Set up arrow image
                }
                else
                {
                    m_lstColumnSorter.Order = SortOrder.Ascending;
                    lstResults.SetHeaderImage(lstResults.Columns[e.Column], m_lstColumnSorter.Order == SortOrder.Ascending ? 0:1);            // Set up arrow image
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                m_lstColumnSorter.SortColumn = e.Column;
                m_lstColumnSorter.Order = SortOrder.Ascending;
                lstResults.SetHeaderImage(lstResults.Columns[e.Column], m_lstColumnSorter.Order == SortOrder.Ascending ? 0:1);            // Set up arrow image
            }
            // Perform the sort with these new sort options.
            _resultsList.Sort(m_lstColumnSorter);
            // ItemCount is reassigned after sorting, the same step this control uses whenever
            // _resultsList changes.
            lstResults.ItemCount = this._resultsList.Count;
        }


        /// <summary>
        /// Checks if a string is a valid identifier (letters, numbers, spaces, '-').
        /// </summary>
        /// <param name="strToValidate"></param>
        /// <returns></returns>
        public bool IsValidIdentifier(string strToValidate)
        {
            // Accepts up to 255 characters after trimming, made of ASCII letters, digits, hyphens
            // and spaces. "my-comm 1" passes, "comm_1" fails, and an empty string passes.
            if(strToValidate.Trim().Length>255)
            {
                return false;
            }
            string strThisString = strToValidate.Trim();
            for(int i = 0; i < strThisString.Length; i++)
            {
                char ch = strThisString[i];
                if (ch<'a' || ch>'z')
                {
                    if (ch<'A' || ch>'Z')
                    {
                        if (ch<'0' || ch>'9')
                        {
                            if (ch!='-' && ch!=' ')
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Checks if a string is a valid OID in dotted decimal format.
        /// </summary>
        /// <param name="strToValidate"></param>
        /// <returns></returns>
        public bool IsValidDottedDecimalIdentifier(string strToValidate)
        {
			// Checks only the characters: digits and dots are allowed. "1..3" and an empty string
			// pass, so cmbIP_TextChanged tests for emptiness separately.
			if(strToValidate.Trim().Length>255)
            {
                return false;
            }
            string strThisString = strToValidate.Trim();
            for(int i = 0; i < strThisString.Length; i++)
            {
                char ch = strThisString[i];
                if (ch<'0' || ch>'9')
                {
                    if (ch!='.')
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Checks if ok to do list actions.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void popupMenuLstAlternative_Popup(object sender, System.EventArgs e)
        {
            // Remove needs a selection; Clear and Export need at least one entry; Import is always
            // enabled.
            mnc2iRemove.Enabled = (lstAlternative.SelectedIndex>-1);
            mnc2iClear.Enabled  = (lstAlternative.Items.Count>0);
            mnc2iExport.Enabled = (lstAlternative.Items.Count>0);
        }

        /// <summary>
        /// Deletes a selected community from list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstAlternative_KeyDown(object sender, KeyEventArgs e)
        {
            // The key name is compared as text ("Delete"). Deletion runs only when the list and
            // the Remove button are both enabled.
            if(e.KeyCode.ToString()=="Delete" && lstAlternative.Enabled==true && btnRemove.Enabled==true)
            {
                mnc2iRemove_Click(sender, e);
            }
        }

        /// <summary>
        /// Adds an alternative community to list.
        /// </summary>
        private void edAlternative_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter adds the typed community under the same rules as the Add button, because
            // btnAdd's Enabled state carries the character checks.
            if(e.KeyCode==Keys.Enter && edAlternative.Text.Trim()!="" && btnAdd.Enabled==true)
            {
                btnAdd_Click(sender, e);
            }
        }

        /// <summary>
        /// Load configuration from MSC's Data folder.
        /// </summary>
        public void LoadUIConfigFromFile()
        {
            // Any exception stops the load at that point, leaving the controls as far as they were
            // set; nothing is reported.
            try
            {
                Settings savSettings = new Settings();
                // Select this module.
                savSettings.SetModule("plsnmpwalkui");

                cmbIP.Items.Clear();
                string strTemp = savSettings.GetString("HostsList");
                string[] strArrTemp;
                char [] separators = {','};
                // HostsList is comma-separated. Empty entries are skipped and at most 10 hosts are
                // loaded, matching the history limit in btnSNMPWalkUI_Click.
                strArrTemp = strTemp.Split(separators);
                foreach(string strAhost in strArrTemp)
                {
                    if (strAhost!="")
                    {
                        cmbIP.Items.Add(strAhost);
                    }
                    if (cmbIP.Items.Count==10)
                    {
                        break;
                    }
                }
                if (cmbIP.Items.Count==0)
                {
                    cmbIP.Items.Add("127.0.0.1");
                }
                if (cmbIP.Items.Count>0)
                {
                    // Selecting the first entry sets the combo text, which fires cmbIP_TextChanged
                    // and sets the Retrieve button.
                    cmbIP.SelectedIndex = 0;
                }

                lstAlternative.Items.Clear();
                strTemp = savSettings.GetString("AlternativeCommunityStrings");
                strArrTemp = strTemp.Split(separators);
                foreach(string strAcommunityString in strArrTemp)
                {
                    if (strAcommunityString!="")
                    {
                        lstAlternative.Items.Add(strAcommunityString);
                    }
                    // Only the first 10 non-empty communities are loaded, even though Add and
                    // Import accept more.
                    if (lstAlternative.Items.Count==10)
                    {
                        break;
                    }
                }

                // "1" selects the default community; any other stored value selects the
                // alternative list.
                if(savSettings.GetString("UseDefaultCommunityString").Trim()=="1")
                {
                    rbDefault.Checked = true;
                }
                else
                {
                    rbAlternative.Checked=true;
                }
            }
            catch
            {}
        }

        /// <summary>
        /// Save configuration file to MSC's Data folder.
        /// </summary>
        public void SaveUIConfigToFile()
        {
            // Writes hosts, community mode and alternative communities through Settings, then
            // commits with SaveUpdates. Any failure is swallowed, and the UI keeps working with
            // unsaved settings.
            try
            {
                Settings savSettings = new Settings();
                // Select this module.
                savSettings.SetModule("plsnmpwalkui");

                string strTemp = "";
                foreach(object itemHost in cmbIP.Items)
                {
                    // Joins the trimmed items with commas in display order. The trailing comma is
                    // removed next, so two hosts produce "a,b".
                    strTemp += itemHost.ToString().Trim()+",";
                }
                if(strTemp.Length>0 && strTemp[strTemp.Length-1]==',')
                {
                    strTemp = strTemp.Substring(0, strTemp.Length-1);
                }
                savSettings.SetString("HostsList", strTemp);

                // Stores "1" for the default community and "0" otherwise, matching the check in
                // LoadUIConfigFromFile.
                if(rbDefault.Checked)
                {
                    savSettings.SetString("UseDefaultCommunityString", "1");
                }
                else
                {
                    savSettings.SetString("UseDefaultCommunityString", "0");
                }
                
                strTemp = "";
                foreach(object itemCommunity in lstAlternative.Items)
                {
                    strTemp += itemCommunity.ToString().Trim()+",";
                }
                if(strTemp.Length>0 && strTemp[strTemp.Length-1]==',')
                {
                    strTemp = strTemp.Substring(0, strTemp.Length-1);
                }
                savSettings.SetString("AlternativeCommunityStrings", strTemp);

                savSettings.SaveUpdates();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Check if a string has invalid special characters.
        /// </summary>
        /// <param name="p_strStringToValidate"></param>
        /// <returns></returns>
        public bool HasNoInvalidCharacters(string p_strStringToValidate)
        {
            // Rejects a string containing any of ! @ # $ % ^ & ~ < > ? / { } ` or '. A new Regex
            // is built on each call.
            Regex regexInvalidCharans = new Regex("[!@#$%^&~<>?\\/{}`']");
            return !regexInvalidCharans.IsMatch(p_strStringToValidate);
        }

		#endregion

		/// <summary>
		/// Called by the virtual list for each cell it draws. The item index selects a row in
		/// _resultsList; sub-item 0 gives the name, 1 the value, and any other column is left
		/// empty.
		/// </summary>
		private void lstResults_QueryItemText(int item, int subItem, out string text)
		{
            text = "";
            try
            {
                // An index beyond the list throws; the exception is logged and the cell stays
                // empty.
                SnmpWalkResult r = _resultsList[item] as SnmpWalkResult;
                switch (subItem)
                {
                case 0: text = r.Name;
                    break;
                case 1: text = r.Value;
                    break;
                }
            }
            catch(Exception ex)
            {
                GarreNo.GFILog.LogEntry(GFILogType.fatal, "Error. Exception caught in virtuallist view QueryItemText. Complete exception {0}.", ex.Message);                
            }
		}

        private void lstResults_QueryItemImage(int item, int subItem, out int imageIndex)
        {
            // Every cell gets image 0 of imgListLstResults.
            imageIndex=0;
        }
	}
}
