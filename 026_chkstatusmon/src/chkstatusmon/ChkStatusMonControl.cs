/*
 * Shows the monitoring checks stored in an OLE DB database for the machine it runs on, filtered by
 * a folder tree and sorted by a clicked column, in a virtual list that asks for each cell's text,
 * icon and colors from the filled checks table. Start-up runs through the IsDatabaseDown property:
 * Load sets it true, which starts a background thread that retries each second until the database
 * opens and yields a nonzero computer id, then marshals back to the UI thread to set it false,
 * which fills folders and checks and starts a four-second timer. Each tick, unless the folder
 * drop-down is open or the control has no parent, reloads the connection string if its file was
 * rewritten, then refills either the folders or the checks. A failed fill sets the flag true again
 * and the cycle restarts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Globalization;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using CommInterface;
using nsmcrmi;
using System.Threading;
using System.ServiceProcess;
using GarreNo;

namespace chkstatusmon
{
	/// <summary>
	/// User control that shows the status of the monitoring checks.
	/// </summary>
	public class ChkStatusMonControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.ColumnHeader columnCheckName;
		private System.Windows.Forms.ColumnHeader columnStatus;
		private System.Windows.Forms.ColumnHeader columnDate;
		private System.Windows.Forms.ColumnHeader columnMoreInfo;
        private rtmmon.VirtualListView.VirtualListView lvChecksStatus;
		private System.Windows.Forms.Label lblFolderName;

		private System.Data.OleDb.OleDbDataAdapter daFolders;
		private System.Data.OleDb.OleDbCommand oleDbInsertCommand1;
		private System.Data.OleDb.OleDbCommand oleDbUpdateCommand1;
		private System.Data.OleDb.OleDbCommand oleDbDeleteCommand1;
		private System.Data.OleDb.OleDbConnection dbConnection;
		private DataSetFolders dsFolders;
		/// <summary>
		/// Index of the column the checks query orders by; 0 to 3 match the four list columns and
		/// the cases in FillChecksList.
		/// </summary>
		private int _sortColumn = 0;
		private bool _sortAscending = true;
		GlobalConfig _Globals = new GlobalConfig();

		/// <summary>
		/// Host plugin whose framework receives the check count for the status bar; it must be set
		/// before FillChecksList runs, because that method calls it without a null check.
		/// </summary>
		public IPlugin _Plugin;

		private ComboTree cbFolders;
		private ImageList imageList;
		private System.Data.OleDb.OleDbDataAdapter daChecks;
		private DataSetChecks dsChecks;

		/// <summary>
		/// Read from the global data folder; its last write time is also watched by
		/// HasConnectionStringChanged.
		/// </summary>
		private const string _DtaFileName = "nsmdatabase.dta";	//File containg connection string
		private ImageList imageListArrows;
		private System.Windows.Forms.Timer timerRefresh;
        /// <summary>
        /// When set before Load, the folder group box is moved to the top edge of its panel.
        /// </summary>
        public bool _TrayMonitor = false;
		/// <summary>
		/// Last write time of the folders XML already acted on; a newer write time makes the timer
		/// refill the folder tree.
		/// </summary>
		private DateTime _LastFoldersChange = DateTime.MinValue;
		/// <summary>
		/// Set to the construction time, so only writes to the connection file made after the
		/// control was created count as a change.
		/// </summary>
		private DateTime _LastDtaChange = DateTime.MinValue;
		/// <summary>
		/// Last time the engine service was seen stopped; rows whose DateTime is not later than
		/// this are drawn as queued.
		/// </summary>
		private DateTime _LastEngineStart = DateTime.MinValue;
		private ServiceController _EngineService;
		private GroupBox groupBoxTop;
		private MenuItem menuItemRefresh;
		private ContextMenu contextMenu;
		/// <summary>
		/// Id of this machine's row in COMPUTERS; it goes into every folders and checks query and
		/// stays 0 until a lookup succeeds.
		/// </summary>
		private int _ComputerId = 0;
		private bool _IsDatabaseDown = false;
		/// <summary>
		/// Background thread that polls the database while it is down; Dispose aborts it if it is
		/// still alive.
		/// </summary>
		private System.Threading.Thread _DbDownThread;
		private Label lblServiceStopped;
		private MenuItem mnuMonitorNow;
		private MenuItem mnuSep;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommandFolders;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommandChecks;
		private Label lblFailedConnect;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ChkStatusMonControl()
		{
            // This call is required by the Windows.Forms Designer.
			InitializeComponent();

			lvChecksStatus.HeaderImageList = imageListArrows;

			// Loaded before Load runs, so the first connection attempt of the polling thread
			// already uses the decoded string.
			dbConnection.ConnectionString = LoadConnectionString();
			_LastDtaChange = System.DateTime.Now;

            Branding brand = new Branding();
            // The service name comes from branding data; IsEngineServiceRunning refreshes this
            // controller on each call.
            _EngineService = new ServiceController(brand.GetProperty("NsmServiceInternal"));
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if (disposing)
            {
                // Aborting raises ThreadAbortException inside MonitorDbConnectionThread, which
                // logs it and ends the thread.
                if (_DbDownThread != null && _DbDownThread.IsAlive)
                {
                    _DbDownThread.Abort();
                    _DbDownThread = null;
                }
                if (components != null)
                    components.Dispose();
            }
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ChkStatusMonControl));
            this.lvChecksStatus = new rtmmon.VirtualListView.VirtualListView();
            this.columnCheckName = new System.Windows.Forms.ColumnHeader();
            this.columnStatus = new System.Windows.Forms.ColumnHeader();
            this.columnDate = new System.Windows.Forms.ColumnHeader();
            this.columnMoreInfo = new System.Windows.Forms.ColumnHeader();
            this.contextMenu = new System.Windows.Forms.ContextMenu();
            this.mnuMonitorNow = new System.Windows.Forms.MenuItem();
            this.mnuSep = new System.Windows.Forms.MenuItem();
            this.menuItemRefresh = new System.Windows.Forms.MenuItem();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.panelTop = new System.Windows.Forms.Panel();
            this.groupBoxTop = new System.Windows.Forms.GroupBox();
            this.cbFolders = new chkstatusmon.ComboTree();
            this.lblFolderName = new System.Windows.Forms.Label();
            this.daFolders = new System.Data.OleDb.OleDbDataAdapter();
            this.oleDbDeleteCommand1 = new System.Data.OleDb.OleDbCommand();
            this.dbConnection = new System.Data.OleDb.OleDbConnection();
            this.oleDbInsertCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbSelectCommandFolders = new System.Data.OleDb.OleDbCommand();
            this.oleDbUpdateCommand1 = new System.Data.OleDb.OleDbCommand();
            this.dsFolders = new DataSetFolders();
            this.daChecks = new System.Data.OleDb.OleDbDataAdapter();
            this.oleDbSelectCommandChecks = new System.Data.OleDb.OleDbCommand();
            this.dsChecks = new DataSetChecks();
            this.imageListArrows = new System.Windows.Forms.ImageList(this.components);
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.lblServiceStopped = new System.Windows.Forms.Label();
            this.lblFailedConnect = new System.Windows.Forms.Label();
            this.panelTop.SuspendLayout();
            this.groupBoxTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dsFolders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsChecks)).BeginInit();
            this.SuspendLayout();
            // 
            // lvChecksStatus
            // 
            this.lvChecksStatus.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnCheckName,
            this.columnStatus,
            this.columnDate,
            this.columnMoreInfo});
            this.lvChecksStatus.ContextMenu = this.contextMenu;
            this.lvChecksStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvChecksStatus.FullRowSelect = true;
            this.lvChecksStatus.ItemCount = 0;
            this.lvChecksStatus.Location = new System.Drawing.Point(0, 40);
            this.lvChecksStatus.Name = "lvChecksStatus";
            this.lvChecksStatus.Size = new System.Drawing.Size(702, 310);
            this.lvChecksStatus.SmallImageList = this.imageList;
            this.lvChecksStatus.TabIndex = 1;
            this.lvChecksStatus.View = System.Windows.Forms.View.Details;
            this.lvChecksStatus.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvChecksStatus_KeyDown);
            this.lvChecksStatus.QueryItemColor += new rtmmon.VirtualListView.QueryItemColorHandler(this.lvChecksStatus_QueryItemColor);
            this.lvChecksStatus.QueryItemText += new rtmmon.VirtualListView.QueryItemTextHandler(this.lvChecksStatus_QueryItemText);
            this.lvChecksStatus.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvChecksStatus_ColumnClick);
            this.lvChecksStatus.QueryItemImage += new rtmmon.VirtualListView.QueryItemImageHandler(this.lvChecksStatus_QueryItemImage);
            // 
            // columnCheckName
            // 
            this.columnCheckName.Text = "Check name";
            this.columnCheckName.Width = 300;
            // 
            // columnStatus
            // 
            this.columnStatus.Text = "Status";
            this.columnStatus.Width = 100;
            // 
            // columnDate
            // 
            this.columnDate.Text = "Last Status Change";
            this.columnDate.Width = 140;
            // 
            // columnMoreInfo
            // 
            this.columnMoreInfo.Text = "More Information";
            this.columnMoreInfo.Width = 300;
            // 
            // contextMenu
            // 
            this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuMonitorNow,
            this.mnuSep,
            this.menuItemRefresh});
            this.contextMenu.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.contextMenu.Popup += new System.EventHandler(this.contextMenu_Popup);
            // 
            // mnuMonitorNow
            // 
            this.mnuMonitorNow.Index = 0;
            this.mnuMonitorNow.Text = "&Monitor Now";
            this.mnuMonitorNow.Click += new System.EventHandler(this.mnuMonitorNow_Click);
            // 
            // mnuSep
            // 
            this.mnuSep.Index = 1;
            this.mnuSep.Text = "-";
            // 
            // menuItemRefresh
            // 
            this.menuItemRefresh.Index = 2;
            this.menuItemRefresh.Text = "&Refresh";
            this.menuItemRefresh.Click += new System.EventHandler(this.menuItemRefresh_Click);
            // 
            // imageList
            // 
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.groupBoxTop);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(702, 40);
            this.panelTop.TabIndex = 0;
            // 
            // groupBoxTop
            // 
            this.groupBoxTop.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxTop.Controls.Add(this.cbFolders);
            this.groupBoxTop.Controls.Add(this.lblFolderName);
            this.groupBoxTop.Location = new System.Drawing.Point(0, -5);
            this.groupBoxTop.Name = "groupBoxTop";
            this.groupBoxTop.Size = new System.Drawing.Size(702, 40);
            this.groupBoxTop.TabIndex = 0;
            this.groupBoxTop.TabStop = false;
            // 
            // cbFolders
            // 
            this.cbFolders.DropDownHeigth = 200;
            this.cbFolders.Enabled = false;
            this.cbFolders.ImageList = null;
            this.cbFolders.Location = new System.Drawing.Point(78, 12);
            this.cbFolders.Name = "cbFolders";
            this.cbFolders.OwnerForm = null;
            this.cbFolders.SelectedNode = null;
            this.cbFolders.Size = new System.Drawing.Size(302, 21);
            this.cbFolders.TabIndex = 1;
            this.cbFolders.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvChecksStatus_KeyDown);
            // 
            // lblFolderName
            // 
            this.lblFolderName.Location = new System.Drawing.Point(5, 15);
            this.lblFolderName.Name = "lblFolderName";
            this.lblFolderName.Size = new System.Drawing.Size(74, 16);
            this.lblFolderName.TabIndex = 0;
            this.lblFolderName.Text = "&Folder Name:";
            // 
            // daFolders
            // 
            this.daFolders.DeleteCommand = this.oleDbDeleteCommand1;
            this.daFolders.InsertCommand = this.oleDbInsertCommand1;
            this.daFolders.SelectCommand = this.oleDbSelectCommandFolders;
            this.daFolders.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "Folders", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("FolderId", "FolderId"),
                        new System.Data.Common.DataColumnMapping("FolderName", "FolderName")})});
            this.daFolders.UpdateCommand = this.oleDbUpdateCommand1;
            // 
            // oleDbDeleteCommand1
            // 
            this.oleDbDeleteCommand1.CommandText = "DELETE FROM Folders WHERE (FolderId = ?) AND (FolderName = ? OR ? IS NULL AND Fol" +
                "derName IS NULL)";
            this.oleDbDeleteCommand1.Connection = this.dbConnection;
            this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_FolderId", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "FolderId", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_FolderName", System.Data.OleDb.OleDbType.VarWChar, 255, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "FolderName", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_FolderName1", System.Data.OleDb.OleDbType.VarWChar, 255, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "FolderName", System.Data.DataRowVersion.Original, null));
            // 
            // dbConnection
            // 
            this.dbConnection.ConnectionString = "Jet OLEDB:Registry Path=;User ID=Admin;Jet OLEDB:Global Partial Bulk Ops=2;Jet O" +
                "LEDB:System database=;Jet OLEDB:Global Bulk Transactions=1;Data Source=\"C:\\Prog" +
                "ram Files\\ExampleVendor\\Network Server Monitor 6\\DB\\rulestat.mdb\";Provider=\"Microsoft.J" +
                "et.OLEDB.4.0\";Jet OLEDB:Don\'t Copy Locale on Compact=False;Jet OLEDB:SFP=False;J" +
                "et OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB" +
                ":Compact Without Replica Repair=False;Jet OLEDB:Database Locking Mode=0;Mode=Sha" +
                "re Deny None;Extended Properties=;Jet OLEDB:Engine Type=5";
            // 
            // oleDbInsertCommand1
            // 
            this.oleDbInsertCommand1.CommandText = "INSERT INTO Folders(FolderId, FolderName) VALUES (?, ?)";
            this.oleDbInsertCommand1.Connection = this.dbConnection;
            this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("FolderId", System.Data.OleDb.OleDbType.Integer, 0, "FolderId"));
            this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("FolderName", System.Data.OleDb.OleDbType.VarWChar, 255, "FolderName"));
            // 
            // oleDbSelectCommandFolders
            // 
            this.oleDbSelectCommandFolders.Connection = this.dbConnection;
            // 
            // oleDbUpdateCommand1
            // 
            this.oleDbUpdateCommand1.CommandText = "UPDATE Folders SET FolderId = ?, FolderName = ? WHERE (FolderId = ?) AND (Fold" +
                "erName = ? OR ? IS NULL AND FolderName IS NULL)";
            this.oleDbUpdateCommand1.Connection = this.dbConnection;
            this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("FolderId", System.Data.OleDb.OleDbType.Integer, 0, "FolderId"));
            this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("FolderName", System.Data.OleDb.OleDbType.VarWChar, 255, "FolderName"));
            this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_FolderId", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "FolderId", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_FolderName", System.Data.OleDb.OleDbType.VarWChar, 255, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "FolderName", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_FolderName1", System.Data.OleDb.OleDbType.VarWChar, 255, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "FolderName", System.Data.DataRowVersion.Original, null));
            // 
            // dsFolders
            // 
            this.dsFolders.DataSetName = "DataSetFolders";
            this.dsFolders.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // daChecks
            // 
            this.daChecks.SelectCommand = this.oleDbSelectCommandChecks;
            this.daChecks.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "Checks", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("CheckID", "CheckID"),
                        new System.Data.Common.DataColumnMapping("CheckName", "CheckName"),
                        new System.Data.Common.DataColumnMapping("DateTime", "DateTime"),
                        new System.Data.Common.DataColumnMapping("Explanation", "Explanation"),
                        new System.Data.Common.DataColumnMapping("ParentID", "ParentID"),
                        new System.Data.Common.DataColumnMapping("StatusName", "StatusName"),
                        new System.Data.Common.DataColumnMapping("StatusID", "StatusID")})});
            // 
            // oleDbSelectCommandChecks
            // 
            this.oleDbSelectCommandChecks.Connection = this.dbConnection;
            // 
            // dsChecks
            // 
            this.dsChecks.DataSetName = "DataSetChecks";
            this.dsChecks.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // imageListArrows
            // 
            this.imageListArrows.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListArrows.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListArrows.ImageStream")));
            this.imageListArrows.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // timerRefresh
            // 
            this.timerRefresh.Interval = 4000;
            this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
            // 
            // lblServiceStopped
            // 
            this.lblServiceStopped.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblServiceStopped.BackColor = System.Drawing.SystemColors.Window;
            this.lblServiceStopped.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblServiceStopped.Location = new System.Drawing.Point(2, 69);
            this.lblServiceStopped.Name = "lblServiceStopped";
            this.lblServiceStopped.Size = new System.Drawing.Size(694, 14);
            this.lblServiceStopped.TabIndex = 2;
            this.lblServiceStopped.Text = "The NSM Engine Service is stopped.";
            this.lblServiceStopped.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblServiceStopped.Visible = false;
            // 
            // lblFailedConnect
            // 
            this.lblFailedConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFailedConnect.BackColor = System.Drawing.SystemColors.Window;
            this.lblFailedConnect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblFailedConnect.ForeColor = System.Drawing.Color.Red;
            this.lblFailedConnect.Location = new System.Drawing.Point(4, 70);
            this.lblFailedConnect.Name = "lblFailedConnect";
            this.lblFailedConnect.Size = new System.Drawing.Size(694, 14);
            this.lblFailedConnect.TabIndex = 3;
            this.lblFailedConnect.Text = "Failed to connect the database.";
            this.lblFailedConnect.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblFailedConnect.Visible = false;
            // 
            // ChkStatusMonControl
            // 
            this.Controls.Add(this.lblFailedConnect);
            this.Controls.Add(this.lblServiceStopped);
            this.Controls.Add(this.lvChecksStatus);
            this.Controls.Add(this.panelTop);
            this.Name = "ChkStatusMonControl";
            this.Size = new System.Drawing.Size(702, 350);
            this.Load += new System.EventHandler(this.ChkStatusMonControl_Load);
            this.ParentChanged += new System.EventHandler(this.ChkStatusMonControl_ParentChanged);
            this.panelTop.ResumeLayout(false);
            this.groupBoxTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dsFolders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsChecks)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		#region Filling list methods
		/// <summary>
		/// Rebuilds the folder tree under a root node whose FolderItem id -1 makes FillChecksList
		/// query all checks of this computer. It depends on daFolders' select text, which is only
		/// set once the computer id is known (by the polling thread or a tick). With
		/// updateSelection false the current selection is kept, unless none is set.
		/// </summary>
		public void FillFoldersList(bool updateSelection)
		{
			// While the database is down the tree is left as it is; the polling thread refills it
			// when the database returns.
			if (IsDatabaseDown)
				return;
			cbFolders.Nodes.Clear();
			FolderItem fi = new FolderItem(-1,"(All folders)");
			TreeNode nodeRoot = cbFolders.Nodes.Add("(All folders)");
			nodeRoot.ImageIndex = 0;
			nodeRoot.SelectedImageIndex = nodeRoot.ImageIndex;
			nodeRoot.Tag = fi;
			try
			{
				dsFolders.Clear();
                Thread.Sleep(100);
				// Fills the Folders table, whose rows are then linked into the tree by ParentId
				// starting from 0.
				daFolders.Fill(dsFolders);
				AddSubFolders(0,nodeRoot);
				nodeRoot.ExpandAll();
			}
			catch(Exception e)
			{
				GFILog.LogEntry(GFILogType.ErrorLog,e.Message);
				// Marks the database down, which clears the list, disables the combo and timer,
				// and starts the polling thread.
				IsDatabaseDown = true;
			}
			if(updateSelection || (cbFolders.SelectedNode == null))
			{
				cbFolders.SelectedNode = nodeRoot;
				cbFolders.Refresh();
			}
			// Recording now keeps the timer from refilling the tree again for a folders file
			// written before this fill.
			_LastFoldersChange = DateTime.Now;
		}

		/// <summary>
		/// Setting a new value switches the control between its offline and online states; setting
		/// the current value does nothing, so repeated failures start only one polling thread. The
		/// setter touches controls, so it must run on the UI thread.
		/// </summary>
		private bool IsDatabaseDown
		{
			get{return _IsDatabaseDown;}
			set
			{
				if (_IsDatabaseDown == value)
					return;
				_IsDatabaseDown = value;

				if (_IsDatabaseDown)
				{
					// Emptying the virtual list before the thread starts stops it from asking for
					// rows of a table that may no longer be filled.
					lvChecksStatus.ItemCount = 0;
					lvChecksStatus.Refresh();
					// Thread waits until database is up so it doesn't delay user interfaces.
					_DbDownThread = new Thread(new ThreadStart(MonitorDbConnectionThread));
					_DbDownThread.Name = "DbDownThread";
					_DbDownThread.Start();
				}
				else //Fill in lists when database is up
				{
					_LastFoldersChange = DateTime.MinValue;
					cbFolders.ImageList = imageList;
					// Passing true resets the selection to the root node, so the checks refill
					// that follows shows all folders.
					FillFoldersList(true);
					FillChecksList();
				}
				// The timer runs only while the database is up, so ticks never query a database
				// known to be down.
				timerRefresh.Enabled = !_IsDatabaseDown;
				lblFailedConnect.Visible = _IsDatabaseDown;
				cbFolders.Enabled = !_IsDatabaseDown;
			}
		}

		/// <summary>
		/// Runs on the background thread started by the IsDatabaseDown setter. The loop condition
		/// short-circuits: the computer id lookup runs only after a test open succeeds, and a
		/// returned 0 keeps the loop going, one second per attempt.
		/// </summary>
		private void MonitorDbConnectionThread()
		{
			try
			{
				// Wait until database is up and gives this computer's id (0 means the lookup failed)
				while (!CheckIsDbOnline() || (_ComputerId = GetComputerId(dbConnection)) == 0)
					Thread.Sleep(1000);
				GFILog.LogEntry(GFILogType.DevelopmentLog, "The database is working.");
				// The folders query is built here because it needs the computer id just found; the
				// fill itself happens on the UI thread.
				daFolders.SelectCommand.CommandText = string.Format("SELECT * FROM [FOLDERS] WHERE [COMPUTERID] = {0}",_ComputerId);
				// When it is up -> Fill lists in a safe way (Invoke) to avoid problems with user iteraction.
				Invoke(new ThreadStart(DbIsOnline));
			}
			catch(ThreadAbortException te)
			{
				GFILog.LogEntry(GFILogType.DevelopmentLog, "Stoping thread. {0}",te.Message);
			}
			catch(InvalidOperationException ie)
			{
				// The window was closed while the database came up, so there is nothing to fill.
				GFILog.LogEntry(GFILogType.DevelopmentLog, "Stoping thread. {0}",ie.Message);
			}
		}

		/// <summary>
		/// Opens and closes the connection as a probe, first reloading the connection string if its
		/// file was rewritten since it was last read, so a changed database location is picked up
		/// while waiting.
		/// </summary>
		private bool CheckIsDbOnline()
		{
			try
			{
				// If DB connection string has changed -> Update database connection
				if (HasConnectionStringChanged())
					dbConnection.ConnectionString = LoadConnectionString();
				GFILog.LogEntry(GFILogType.DevelopmentLog, "Try to open a connection...");
				dbConnection.Open();
				GFILog.LogEntry(GFILogType.DevelopmentLog, "Connection opened successfully.");
				dbConnection.Close();
				return true;
			}
			catch(Exception oe)
			{
				GFILog.LogEntry(GFILogType.DevelopmentLog, "Database is down. {0}",oe.Message);
				return false;
			}
		}

		/// <summary>
		/// Called through Invoke so the IsDatabaseDown setter and the fills it starts run on the UI
		/// thread.
		/// </summary>
		private void DbIsOnline()
		{
			IsDatabaseDown = false;
		}

		/// <summary>
		/// Adds every row whose ParentId equals parentId under parentNode, then recurses into each
		/// added row. Rows whose parent chain never reaches 0 are not shown. For rows (1, parent
		/// 0), (2, parent 1) and (3, parent 0), the tree becomes root → 1 → 2 and root → 3.
		/// </summary>
		private void AddSubFolders(long parentId, TreeNode parentNode)
		{
			foreach(DataSetFolders.FoldersRow frow in dsFolders.Folders.Rows)
				if(frow.ParentId == parentId)
				{
					FolderItem fi = new FolderItem(frow.FolderId,frow.FolderName);
					TreeNode node = parentNode.Nodes.Add(frow.FolderName);
					node.Tag = fi;
					node.ImageIndex = 0;
					node.SelectedImageIndex = node.ImageIndex;
					AddSubFolders(frow.FolderId, node);
				}
		}

		/// <summary>
		/// Reloads the checks for the selected folder with the current sort, then sets the virtual
		/// list's item count so the list asks for the cells again. Callers include the timer, the
		/// tree selection, column clicks and the Refresh action.
		/// </summary>
		public void FillChecksList()
		{
			if (IsDatabaseDown)
				return;

			// With the engine stopped the list is emptied and the time is kept in
			// _LastEngineStart; after a restart, rows not updated since then show as queued.
			if (!IsEngineServiceRunning())
			{
				lblServiceStopped.Visible = true;
				lvChecksStatus.ItemCount = 0;
				lvChecksStatus.Refresh();
				_Plugin.Framework.SetStatuBarText(_Plugin, 0, lvChecksStatus.ItemCount.ToString() + " Check(s)");
				_LastEngineStart = DateTime.Now;
				return;
			}
			lblServiceStopped.Visible = false;
			try
			{
                // With no node selected the table is only emptied and the count set to zero, with
                // no status bar update.
                if (cbFolders.SelectedNode == null)
                {
                    dsChecks.Clear();
                    lvChecksStatus.ItemCount = dsChecks.Checks.Count;
                    return;
                }
				// Every path after this point calls EndUpdate, including the inner fill failure.
				lvChecksStatus.BeginUpdate();            
                FolderItem fi = (FolderItem)cbFolders.SelectedNode.Tag;         
				long folderID = fi.FolderId;

				dsChecks.Clear();

				// The root node's id -1 drops the folder filter and lists every check of this
				// computer.
				if (folderID == -1)
					daChecks.SelectCommand.CommandText = "SELECT CHECKS.CHECKID, CHECKS.CHECKNAME, CHECKS.[DATETIME], CHECKS.EXPLANATION, CHECKS.PARENTID, STATUS.STATUSNAME, STATUS.STATUSID FROM (CHECKS INNER JOIN STATUS ON CHECKS.STATID = STATUS.STATUSID) WHERE CHECKS.COMPUTERID = " + _ComputerId.ToString();
				else
					daChecks.SelectCommand.CommandText = "SELECT CHECKS.CHECKID, CHECKS.CHECKNAME, CHECKS.[DATETIME], CHECKS.EXPLANATION, CHECKS.PARENTID, STATUS.STATUSNAME, STATUS.STATUSID FROM (CHECKS INNER JOIN STATUS ON CHECKS.STATID = STATUS.STATUSID) WHERE CHECKS.PARENTID =" + folderID.ToString() + " AND CHECKS.COMPUTERID = " + _ComputerId.ToString();
				// Sorting is done by the database, so row order in the table is display order and
				// the list reads rows by index.
				switch(_sortColumn)
				{
					case 0:
						daChecks.SelectCommand.CommandText += " ORDER BY Checks.CheckName";
						break;
					case 1:
						daChecks.SelectCommand.CommandText += " ORDER BY Status.StatusName";
						break;
					case 2:
						daChecks.SelectCommand.CommandText += " ORDER BY Checks.[DateTime]";
						break;
					case 3:
						daChecks.SelectCommand.CommandText += " ORDER BY Checks.Explanation";
						break;
				}
				// Appended after the ORDER BY clause; _sortColumn is always 0 to 3, because it is
				// taken from a click on one of the four columns.
				if (_sortAscending)
					daChecks.SelectCommand.CommandText += " ASC";
				else
					daChecks.SelectCommand.CommandText += " DESC";

                try
                {
                    daChecks.Fill(dsChecks);
                }
                catch (Exception e)
                {
                    GFILog.LogEntry(GFILogType.ErrorLog, e.ToString());
                    _Plugin.Framework.SetStatuBarText(_Plugin, 0, "Error: " + e.Message);
                    lvChecksStatus.EndUpdate();
                    // Marks the database down, which empties the list and starts the polling
                    // thread; the outer catch is not reached.
                    IsDatabaseDown = true;
                    return;
                }

				lvChecksStatus.ItemCount = dsChecks.Checks.Count;
				_Plugin.Framework.SetStatuBarText(_Plugin, 0, lvChecksStatus.ItemCount.ToString() + " Check(s)");
				lvChecksStatus.EndUpdate();
			}
			catch(Exception e)
			{
				GFILog.LogEntry(GFILogType.ErrorLog, e.Message);
			}
        }

        /// <summary>
        /// Virtual list callback for one cell; item indexes the checks table in query order. Queued
        /// rows show only their name and the word Queued. Any failure, such as an index past the
        /// table after a refill, is logged and leaves the cell empty.
        /// </summary>
        private void lvChecksStatus_QueryItemText(int item, int subItem, out string text)
        {
            text = "";
            try
            {
                DataSetChecks.ChecksRow cRow = dsChecks.Checks.Rows[item] as DataSetChecks.ChecksRow;
                // Example: the engine was seen stopped at time T; a row whose DateTime is T or
                // earlier is queued, and a row stamped after T shows its real status.
                bool isQueued = (!cRow.IsDateTimeNull() && cRow.DateTime <= _LastEngineStart);
                if (isQueued)
                {
                    switch (subItem)
                    {
                        case 0: // Check name
                            text = cRow.CheckName;
                            break;
                        case 1: // Status name
                            text = "Queued";
                            break;
                        default:
                            text = "";
                            break;
                    }
                    return;
                }
                switch (subItem)
                {
                    case 0: // Check name
                        text = cRow.CheckName;
                        break;
                    case 1: // Status name
                        if (isQueued) text = "Queued";
                        else if (!cRow.IsStatusNameNull())
                            text = cRow.StatusName;
                        break;
                    case 2: // DateTime
                        if (!cRow.IsDateTimeNull())
                            text = cRow.DateTime.ToString();
                        break;
                    case 3: // Explanation
                        if (!cRow.IsExplanationNull())
                            text = cRow.Explanation;
                        break;
                }
            }
            catch (Exception e)
            {
                GFILog.LogEntry(GFILogType.ErrorLog, e.Message);
            }
        }

        /// <summary>
        /// Maps the row's StatusID to an icon index in imageList; queued rows take index 8, as
        /// StatusID 99 does. Status 6 and any unlisted id keep the default index 0.
        /// </summary>
        private void lvChecksStatus_QueryItemImage(int item, int subItem, out int imageIndex)
        {
            imageIndex = 0;
            try
            {
                DataSetChecks.ChecksRow cRow = dsChecks.Checks.Rows[item] as DataSetChecks.ChecksRow;
                if (!cRow.IsDateTimeNull() && (cRow.DateTime <= _LastEngineStart))
                {
                    imageIndex = 8;
                    return;
                }
                switch (cRow.StatusID)
                {
                    case 0: // NotRun
                        imageIndex = 7;
                        break;
                    case 1: // Disabled
                        imageIndex = 9;
                        break;
                    case 2: // Unknown
                        imageIndex = 5;
                        break;
                    case 3: // OK
                        imageIndex = 3;
                        break;
                    case 4: // Security
                        imageIndex = 4;
                        break;
                    case 5: // Warning
                        imageIndex = 1;
                        break;
                    case 7: // Critical
                        imageIndex = 2;

                        break;
                    case 8: // Monitoring
                        imageIndex = 6;
                        break;
                    case 9: // Unavailable
                        imageIndex = 11;
                        break;
                    case 99:// queued
                        imageIndex = 8;
                        break;
					case 6:
						break;
                }
            }
            catch (Exception e)
            {
                GFILog.LogEntry(GFILogType.ErrorLog, e.Message);
            }
        }

        /// <summary>
        /// Only Warning and Critical rows get a tinted background; queued rows and all other
        /// statuses keep the window colors.
        /// </summary>
        void lvChecksStatus_QueryItemColor (int idx, out Color textColor, out Color textBackground)
        {
            textColor = SystemColors.WindowText;
            textBackground = SystemColors.Window;
            try
            {
                DataSetChecks.ChecksRow cRow = dsChecks.Checks.Rows[idx] as DataSetChecks.ChecksRow;
                if (!cRow.IsDateTimeNull() && (cRow.DateTime <= _LastEngineStart))
                    return;
                switch (cRow.StatusID)
                {
                    case 0: // NotRun
                        break;
                    case 1: // Disabled
                        break;
                    case 2: // Unknown
                        break;
                    case 3: // OK
                        break;
                    case 4: // Security
                        break;
                    case 5: // Warning
                        textBackground = Color.FromArgb(244, 244, 244);
                        break;
                    case 7: // Critical
                        textBackground = Color.FromArgb(255, 240, 240);
                        break;
                    case 8: // Monitoring
                        break;
                    case 99:// queued
                        break;
                    case 6:
                        break;
                }
            }
            catch (Exception e)
            {
                GFILog.LogEntry(GFILogType.ErrorLog, e.Message);
            }
        }


        /// <summary>
        /// Clicking the sorted column flips the direction; clicking another column clears the
        /// arrows, sorts it ascending and moves the arrow there. Arrow image 0 means ascending and
        /// 1 descending, from imageListArrows.
        /// </summary>
        private void lvChecksStatus_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            if (e.Column == _sortColumn)
            {
                _sortAscending = !_sortAscending;
                lvChecksStatus.SetHeaderImage(lvChecksStatus.Columns[e.Column], _sortAscending ? 0 : 1);
                _sortColumn = e.Column;
                FillChecksList();
            }
            else
            {
                lvChecksStatus.ClearHeaderImages(2);
                _sortAscending = true;
                lvChecksStatus.SetHeaderImage(lvChecksStatus.Columns[e.Column], _sortAscending ? 0 : 1);
                _sortColumn = e.Column;
                FillChecksList();
            }
        }

        /// <summary>
        /// The timer is off while the tick runs and is turned on again at both exits, so a slow
        /// query cannot stack ticks.
        /// </summary>
        private void timerRefresh_Tick(object sender, System.EventArgs e)
        {
            // Timer event
            timerRefresh.Enabled = false;
            // Skipped while the folder drop-down is open or the control is detached, so the tree
            // is not rebuilt under the user.
            if (!cbFolders.DroppedDown && Parent != null)
            {
                // If DB connection string has changed -> Update database connection
                if (HasConnectionStringChanged())
                {
                    dbConnection.ConnectionString = LoadConnectionString();
                    // The new database may hold a different COMPUTERS row for this machine, so the
                    // id and folders query are refreshed together.
                    _ComputerId = GetComputerId(dbConnection);
                    daFolders.SelectCommand.CommandText = string.Format("SELECT * FROM [FOLDERS] WHERE [COMPUTERID] = {0}", _ComputerId);
                }
                // If folders have changed -> Refresh folders list
                if (HasFoldersXMLChanged())
                {
                    // A tick that refills folders does not refill checks; the checks follow on the
                    // next tick or tree selection.
                    RefreshFoldersList();
                    timerRefresh.Enabled = true;
                    return;
                }
                FillChecksList();
            }
            timerRefresh.Enabled = true;
        }
		#endregion

		#region Eventh handling
		private void ChkStatusMonControl_Load(object sender, System.EventArgs e)
		{
            if(_TrayMonitor)
                groupBoxTop.Top = 0;
			// Entering the offline state starts the polling thread, which brings the control
			// online once the database answers.
			IsDatabaseDown = true;
		}

		public void InitializeContextMenuActions(ActionsCollection actions)
		{
			actions.Clear();
			try
			{
				// Image 10 of imageList is the refresh icon; an exception from the add is logged
				// and leaves the collection empty.
				actions.Add("refresh",
					"Refresh",
					false,
					imageList.Images[10],
					new EventOnAction(OnRefresh));
			}
			catch(Exception e)
			{
				GFILog.LogEntry(GFILogType.ErrorLog, e.Message);
			}
		}

		public void InitializeToolbarActions(ActionsCollection actions)
		{
			actions.Clear();
			try
			{
				// Same action as the context menu version, except that its third argument is true.
				actions.Add("refresh",
					"Refresh",
					true,
					imageList.Images[10],
					new EventOnAction(OnRefresh));
			}
			catch(Exception e)
			{
				GFILog.LogEntry(GFILogType.ErrorLog, e.Message);
			}
		}

		private void OnRefresh(object sender)
		{
			FillChecksList();
		}

		/// <summary>
		/// AfterSelect of the tree is hooked while the control has a parent and unhooked when it
		/// loses it, so selections refill the checks only while shown.
		/// </summary>
		private void ChkStatusMonControl_ParentChanged(object sender, System.EventArgs e)
		{
			if (Parent != null)
				cbFolders.TreeControl.AfterSelect += new TreeViewEventHandler(TreeControl_AfterSelect);
			else
				cbFolders.TreeControl.AfterSelect -= new TreeViewEventHandler(TreeControl_AfterSelect);
		}

		private void RefreshFoldersList()
		{
			FillFoldersList(false);
		}

		private void menuItemRefresh_Click(object sender, System.EventArgs e)
		{
			RefreshFoldersList();
		}

		/// <summary>
		/// Shared with the folder combo, so F5 in either control refills the folder tree.
		/// </summary>
		private void lvChecksStatus_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            if (e.KeyCode == Keys.F5)
                RefreshFoldersList();
		}
        #endregion

        #region Help methods

        /// <summary>
        /// Reports a change once per new write of the folders file: the write time is compared with
        /// _LastFoldersChange and stored when newer. A missing file yields an early fixed time
        /// rather than an error, so it reports no change.
        /// </summary>
        private bool HasFoldersXMLChanged()
		{
			try
			{
				string fn = _Globals.DataFolder + @"\toolcfg_folders.xml";
				DateTime dt = File.GetLastWriteTime(fn);
				if (dt > _LastFoldersChange)
				{
					_LastFoldersChange = dt;
					return true;
				}
			}
			catch(Exception e)
			{
				GFILog.LogEntry(GFILogType.ErrorLog, e.Message);
			}
			return false;
		}

		/// <summary>
		/// Works like HasFoldersXMLChanged but for the connection file; once true is returned,
		/// callers must reload the string, since the new time is already stored.
		/// </summary>
		private bool HasConnectionStringChanged()
		{
			try
			{
				string fn = _Globals.DataFolder + @"\" + _DtaFileName;
				DateTime dt = File.GetLastWriteTime(fn);
				if (dt > _LastDtaChange)
				{
					_LastDtaChange = dt;
					return true;
				}
			}
			catch(Exception e)
			{
				GFILog.LogEntry(GFILogType.ErrorLog, e.Message);
			}
			return false;
		}

		private bool IsEngineServiceRunning()
		{
			try
			{
				// ServiceController caches the status, so Refresh is needed to see the service
				// start or stop. Any error, such as a service that is not installed, counts as not
				// running.
				_EngineService.Refresh();
				if (_EngineService.Status == ServiceControllerStatus.Running)
					return true;
			}
			catch(Exception e)
			{
				GFILog.LogEntry(GFILogType.ErrorLog, e.Message);
			}
			return false;
		}

		private void TreeControl_AfterSelect(object sender, TreeViewEventArgs e)
		{
			FillChecksList();
		}

		#endregion

		#region Connection string methods
		[DllImport("nsminstsql", EntryPoint = "GetStr")]
		static extern void GetStr(string szKey, string szEncData, out string dataData);
		
		/// <summary>
		/// Turns each pair of characters into one character: the low two bits of the first minus 33
		/// (3 taken as 2) times 90, plus the second minus 33, minus the next key character, with
		/// the key position wrapping. For example, with a key character of 'A' (65), the pair "\"~"
		/// gives 1 * 90 + 93 = 183, then 183 - 65 = 118, which is 'v'. An odd last character is
		/// dropped, and a '\0' is appended to the result.
		/// </summary>
		private string GetModified(string szKey, string szEncData)
		{
			int nKeyPos = 0, nEncPos = 0;
			int c1, c2;
			char cRes;
			StringBuilder strRes = new StringBuilder();

			while (nEncPos < szEncData.Length)
			{
				c1 = (int)szEncData[nEncPos++];
				c1 = (c1 - 33) & 0x03;

				if (szEncData.Length == nEncPos)
					break;
				
				c2 = (int)szEncData[nEncPos++];
				c2 = c2 - 33;

				if (c1 == 3)
					c1 = 2;
				
				cRes = (char)((c1 * 90) + c2);
				if (szKey[0] != 0)
				{
					cRes -= szKey[nKeyPos++];

					if (nKeyPos == szKey.Length)
						nKeyPos = 0;
				}

				strRes.Append(cRes);
			}

			strRes.Append('\0');
			return strRes.ToString();
		}

		/// <summary>
		/// Line breaks in the file are dropped, so the encoded text may be split over several
		/// lines. A read failure is logged and an empty string is returned.
		/// </summary>
		private string LoadConnectionString()
		{
			string fn = _Globals.DataFolder + @"\" + _DtaFileName;
			StringBuilder sb = new StringBuilder();
			try
			{
				using (StreamReader sr = new StreamReader(fn))
				{
					string line;
					// Read the lines from the file until the end of
					// the file is reached.
					while ((line = sr.ReadLine()) != null)
						sb.Append(line);
				}
			}
			catch (Exception e)
			{
				GFILog.LogEntry(GFILogType.ErrorLog, e.Message);
				return string.Empty;
			}
			return GetModified("DTA_KEY_PLACEHOLDER",sb.ToString());
        }
        #endregion

        #region ContextmenuItem handling
        /// <summary>
        /// Monitor Now and its separator appear only with exactly one row selected, which
        /// mnuMonitorNow_Click relies on when it reads SelectedIndices[0].
        /// </summary>
        private void contextMenu_Popup(object sender, System.EventArgs e)
        {
            if (lvChecksStatus.SelectedIndices.Count == 1)
            {
                mnuMonitorNow.Visible = true;
                mnuSep.Visible = true;
            }
            else
            {
                mnuMonitorNow.Visible = false;
                mnuSep.Visible = false;
            }

        }

        /// <summary>
        /// Opens the modal dialog for the selected row, passing its CheckID and using its name in
        /// the title.
        /// </summary>
        private void mnuMonitorNow_Click(object sender, System.EventArgs e)
        {
            MonitorNowDlg dlg = new MonitorNowDlg();
            Rules crmiRules = new Rules();		//used to access functions in Crmi
            ResStrings _Strings = new ResStrings();

            _Strings.SetModule("monChecks");

            DataSetChecks.ChecksRow cRow = dsChecks.Checks.Rows[lvChecksStatus.SelectedIndices[0]] as DataSetChecks.ChecksRow;
            dlg._Strings = _Strings;
            dlg.Text = _Strings.GetFormatedString("IDS_MONITORING", cRow.CheckName);

            dlg.CheckId = cRow.CheckID;

            dlg.CrmiRules = crmiRules;
            dlg.ShowDialog();
        }
        #endregion

        #region Class FolderItem
        /// <summary>
        /// Looks up the COMPUTERS row whose NAME is this machine's name. If there is none, it
        /// inserts one and calls itself to read the id the database assigned. The scalar is cast to
        /// int, so COMPUTERID must be an integer column.
        /// </summary>
        private int GetComputerId(OleDbConnection dbConnection)
        {
            OleDbCommand cmd = new OleDbCommand("", dbConnection);
            cmd.CommandText = "SELECT COMPUTERID FROM COMPUTERS WHERE NAME = ?";
            cmd.Parameters.AddWithValue("@Name", System.Environment.MachineName);
            try
            {
                dbConnection.Open();
                object obj = cmd.ExecuteScalar();
                if (obj != null)
                {
                    dbConnection.Close();
                    return (int)obj;
                }
                cmd.CommandText = "INSERT INTO [COMPUTERS] ([NAME]) VALUES (?)";
                cmd.ExecuteNonQuery();
                dbConnection.Close();
                return GetComputerId(dbConnection);
            }
            catch(Exception ex)
            {
                // On failure the connection is closed, the database is marked down and 0 is
                // returned as the computer id.
                dbConnection.Close();
                // Called from the polling thread, the flag is already true, so the setter returns
                // without touching any control.
                IsDatabaseDown = true;
                GFILog.LogEntry(GFILogType.ErrorLog, ex.Message);
            }
            return 0;
        }

        /// <summary>
        /// Stored in each tree node's Tag; FillChecksList reads FolderId from the selected node,
        /// with -1 standing for all folders.
        /// </summary>
        public class FolderItem
        {
            public long FolderId;
            public string FolderName;

            public FolderItem(long folderId, string folderName)
            {
                FolderId = folderId;
                FolderName = folderName;
            }

            // used for display in drop-down list 
            public override string ToString()
            {
                return FolderName;
            }
        }
        #endregion
	}
}
