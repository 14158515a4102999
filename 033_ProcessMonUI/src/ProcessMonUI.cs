/*
 * Lists the running processes of a host typed into the hostname box and shows them in a sortable
 * list, with coloured progress messages in a status box next to a collapsible options panel. Start
 * runs WorkerThread on a background thread. It builds a ProcessMonOPClass for the host and then
 * either lists once or loops on that object's timer event. Each pass calls DisplayProcesses on the
 * UI thread, which copies the shared process table under lock and fills the list. The UI thread
 * and the worker share m_bQuitProgram and m_bUserStop: Stop sets both flags, and SwitchControls
 * locks the options while a run is active and unlocks them afterwards. Name lists hide or
 * highlight processes, and key filters plus keyboard shortcuts drive the inputs.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using TD.SandDock;
using ProcessMonOP;
using GarreNo;
using CommInterface;

namespace ProcessMonUI
{
    /// <summary>
    /// User control holding the process list, the status box, the options dock and the background
    /// polling logic that feeds them.
    /// </summary>
    public class ProcessMonUI : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.ListView m_lvProcessList;
        private System.Windows.Forms.GroupBox gpbMain;
        private System.Windows.Forms.ComboBox cmbHostname;
        private System.Windows.Forms.Button btnOptions;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.CheckBox chkRefresh;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.NumericUpDown nudThreshold;
        private System.Windows.Forms.NumericUpDown nudSeconds;
        private System.Windows.Forms.CheckBox chkCredentials;
        private System.Windows.Forms.Label lblUsername;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.CheckBox chkCPUMonitor;
        private System.Windows.Forms.CheckBox chkCPUusage;
        private TD.SandDock.SandDockManager sandDockManager1;
        private TD.SandDock.DockContainer rightSandDock;
        private TD.SandDock.DockControl dcOptions;
        private System.Windows.Forms.Label lblSeconds;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.Label lblCPU;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabGeneral;
        private System.Windows.Forms.TabPage tabAdvanced;
        private System.Windows.Forms.TextBox txtWhiteList;
        private System.Windows.Forms.TextBox txtBlackList;
        private System.Windows.Forms.Label lblBlackList;
        private System.Windows.Forms.Label lblWhiteList;
        private System.Windows.Forms.Label lblWLInstruction;
        private System.Windows.Forms.Label lblBInstruction;
        private RichTextBox m_rtbStatus;
        private System.Windows.Forms.Label lblSeparator1;
        private System.Windows.Forms.Label lblSeparator2;
        private System.Windows.Forms.Label lblSeparator3;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.CheckBox chkModulePath;
        private System.Windows.Forms.TextBoxV txtUsername;
        private System.ComponentModel.IContainer components;

		#region Custom Code Variables

        /// <summary>
        /// When true, extra error and diagnostic lines are written to the status box and to the
        /// custom log.
        /// </summary>
        private bool m_bDebugMode = false;
        /// <summary>
        /// Gates CustomLogEntry; while false, no file is written.
        /// </summary>
        private bool m_bCustomLoggingMode = false;
        private string m_sCustomLogFile = @"c:\mylogsUI.txt";
        /// <summary>
        /// Created by WorkerThread for each run and read by DisplayProcesses and by the Stop branch
        /// of btnRefresh_Click, so it can be null before the first run.
        /// </summary>
        private ProcessMonOPClass m_ProcessMonOP = null;
        /// <summary>
        /// Shared stop flag: set by Stop or by a collection error, cleared by SwitchControls(0),
        /// and polled by the worker loop and DisplayProcesses.
        /// </summary>
        private bool m_bQuitProgram = false;
        /// <summary>
        /// Distinguishes a user-requested stop from an error stop when WorkerThread writes its
        /// final status line.
        /// </summary>
        private bool m_bUserStop = false;
        /// <summary>
        /// Context menu action collection received in InitializeContextMenuActions; the
        /// options-area toggles clear and refill it, so it must be set before they run.
        /// </summary>
        private CommInterface.ActionsCollection m_cmActionsColl;
        /// <summary>
        /// Custom layout system built in InitializeDockBar around the options dock control; it
        /// receives this control and the context menu actions.
        /// </summary>
        private ControlLayoutSystemEx m_ControlLayoutSystemEx;
        /// <summary>
        /// Rebuilt on every InitializeListView call so its comparer list always matches the current
        /// column set.
        /// </summary>
        private ListViewSortManager m_lsvSortManager = null;
        /// <summary>
        /// Characters stripped from or refused in the hostname by GetValidString and IsValidChar in
        /// mode 0.
        /// </summary>
        private string m_sHostnameInvalidChars;
        private string m_sNumericUpDownInvalidChars;
        /// <summary>
        /// Maps AcceleratorKey instances to Accelerators values; filled once in
        /// InitializeAcceleratorKeys and read in ProcessCmdKey.
        /// </summary>
        private Hashtable m_htAccelKeys = new Hashtable();
        /// <summary>
        /// Background thread running WorkerThread; btnRefresh_Click checks it so that a second run
        /// does not start while one is alive.
        /// </summary>
        private Thread m_WorkerThread;
        /// <summary>
        /// Actions that ProcessCmdKey can run; Unspecified is the default and does nothing.
        /// </summary>
        private enum Accelerators
        {
            Unspecified,
            Return,
            Hostname,
            Retrieve,
            HighlightMore,
            Executable,
            Refresh,
            Connect,
            Username,
            Password,
            HighlightNamed,
            HideNamed,
            StartStop
        };

		#endregion

		/// <summary>
		/// Builds the designer controls first, because the dock, list view and context menu setup
		/// that follow all use those controls.
		/// </summary>
		public ProcessMonUI()
		{
            InitializeComponent();

            // Replaces the designer's dock layout with one built around ControlLayoutSystemEx.
            InitializeDockBar();

            m_lvProcessList.SmallImageList = this.imageList1;
            InitializeListView(false);
            InitializeContextMenu();

            InitializeAcceleratorKeys();
            // Set after InitializeComponent; it is the only source of invalid hostname characters
            // for the hostname handlers.
            m_sHostnameInvalidChars = "¬`\"£*+=[]:;#?/><,|\\";
		}

		#region Component Designer generated code

		/// <summary>
		/// Disposes the designer component container when disposing is true, then lets the base
		/// class release the control.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
            base.Dispose(disposing);
		}
		
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent() 
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProcessMonUI));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.m_lvProcessList = new System.Windows.Forms.ListView();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.gpbMain = new System.Windows.Forms.GroupBox();
            this.cmbHostname = new System.Windows.Forms.ComboBox();
            this.btnOptions = new System.Windows.Forms.Button();
            this.chkCPUusage = new System.Windows.Forms.CheckBox();
            this.nudThreshold = new System.Windows.Forms.NumericUpDown();
            this.chkCPUMonitor = new System.Windows.Forms.CheckBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblUsername = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.chkCredentials = new System.Windows.Forms.CheckBox();
            this.nudSeconds = new System.Windows.Forms.NumericUpDown();
            this.chkRefresh = new System.Windows.Forms.CheckBox();
            this.lblSeconds = new System.Windows.Forms.Label();
            this.sandDockManager1 = new TD.SandDock.SandDockManager();
            this.rightSandDock = new TD.SandDock.DockContainer();
            this.dcOptions = new TD.SandDock.DockControl();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.txtUsername = new System.Windows.Forms.TextBoxV();
            this.chkModulePath = new System.Windows.Forms.CheckBox();
            this.lblSeparator2 = new System.Windows.Forms.Label();
            this.lblSeparator1 = new System.Windows.Forms.Label();
            this.lblCPU = new System.Windows.Forms.Label();
            this.lblNote = new System.Windows.Forms.Label();
            this.tabAdvanced = new System.Windows.Forms.TabPage();
            this.lblSeparator3 = new System.Windows.Forms.Label();
            this.lblBInstruction = new System.Windows.Forms.Label();
            this.lblWLInstruction = new System.Windows.Forms.Label();
            this.lblWhiteList = new System.Windows.Forms.Label();
            this.lblBlackList = new System.Windows.Forms.Label();
            this.txtBlackList = new System.Windows.Forms.TextBox();
            this.txtWhiteList = new System.Windows.Forms.TextBox();
            this.m_rtbStatus = new System.Windows.Forms.RichTextBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlTop.SuspendLayout();
            this.gpbMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSeconds)).BeginInit();
            this.rightSandDock.SuspendLayout();
            this.dcOptions.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.tabAdvanced.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList1.ImageSize")));
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // label1
            // 
            this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
            this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
            this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
            this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
            this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
            this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
            this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
            this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
            this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
            this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
            this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
            this.label1.Name = "label1";
            this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
            this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
            this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
            this.label1.Text = resources.GetString("label1.Text");
            this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
            this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
            // 
            // btnRefresh
            // 
            this.btnRefresh.AccessibleDescription = resources.GetString("btnRefresh.AccessibleDescription");
            this.btnRefresh.AccessibleName = resources.GetString("btnRefresh.AccessibleName");
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnRefresh.Anchor")));
            this.btnRefresh.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRefresh.BackgroundImage")));
            this.btnRefresh.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnRefresh.Dock")));
            this.btnRefresh.Enabled = ((bool)(resources.GetObject("btnRefresh.Enabled")));
            this.btnRefresh.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnRefresh.FlatStyle")));
            this.btnRefresh.Font = ((System.Drawing.Font)(resources.GetObject("btnRefresh.Font")));
            this.btnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnRefresh.Image")));
            this.btnRefresh.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnRefresh.ImageAlign")));
            this.btnRefresh.ImageIndex = ((int)(resources.GetObject("btnRefresh.ImageIndex")));
            this.btnRefresh.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnRefresh.ImeMode")));
            this.btnRefresh.Location = ((System.Drawing.Point)(resources.GetObject("btnRefresh.Location")));
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnRefresh.RightToLeft")));
            this.btnRefresh.Size = ((System.Drawing.Size)(resources.GetObject("btnRefresh.Size")));
            this.btnRefresh.TabIndex = ((int)(resources.GetObject("btnRefresh.TabIndex")));
            this.btnRefresh.Text = resources.GetString("btnRefresh.Text");
            this.btnRefresh.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnRefresh.TextAlign")));
            this.btnRefresh.Visible = ((bool)(resources.GetObject("btnRefresh.Visible")));
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // m_lvProcessList
            // 
            this.m_lvProcessList.AccessibleDescription = resources.GetString("m_lvProcessList.AccessibleDescription");
            this.m_lvProcessList.AccessibleName = resources.GetString("m_lvProcessList.AccessibleName");
            this.m_lvProcessList.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("m_lvProcessList.Alignment")));
            this.m_lvProcessList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lvProcessList.Anchor")));
            this.m_lvProcessList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_lvProcessList.BackgroundImage")));
            this.m_lvProcessList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lvProcessList.Dock")));
            this.m_lvProcessList.Enabled = ((bool)(resources.GetObject("m_lvProcessList.Enabled")));
            this.m_lvProcessList.Font = ((System.Drawing.Font)(resources.GetObject("m_lvProcessList.Font")));
            this.m_lvProcessList.FullRowSelect = true;
            this.m_lvProcessList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lvProcessList.ImeMode")));
            this.m_lvProcessList.LabelWrap = ((bool)(resources.GetObject("m_lvProcessList.LabelWrap")));
            this.m_lvProcessList.Location = ((System.Drawing.Point)(resources.GetObject("m_lvProcessList.Location")));
            this.m_lvProcessList.Name = "m_lvProcessList";
            this.m_lvProcessList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lvProcessList.RightToLeft")));
            this.m_lvProcessList.Size = ((System.Drawing.Size)(resources.GetObject("m_lvProcessList.Size")));
            this.m_lvProcessList.TabIndex = ((int)(resources.GetObject("m_lvProcessList.TabIndex")));
            this.m_lvProcessList.Text = resources.GetString("m_lvProcessList.Text");
            this.m_lvProcessList.View = System.Windows.Forms.View.Details;
            this.m_lvProcessList.Visible = ((bool)(resources.GetObject("m_lvProcessList.Visible")));
            // 
            // pnlTop
            // 
            this.pnlTop.AccessibleDescription = resources.GetString("pnlTop.AccessibleDescription");
            this.pnlTop.AccessibleName = resources.GetString("pnlTop.AccessibleName");
            this.pnlTop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlTop.Anchor")));
            this.pnlTop.AutoScroll = ((bool)(resources.GetObject("pnlTop.AutoScroll")));
            this.pnlTop.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlTop.AutoScrollMargin")));
            this.pnlTop.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlTop.AutoScrollMinSize")));
            this.pnlTop.BackColor = System.Drawing.SystemColors.Control;
            this.pnlTop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlTop.BackgroundImage")));
            this.pnlTop.Controls.Add(this.gpbMain);
            this.pnlTop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlTop.Dock")));
            this.pnlTop.Enabled = ((bool)(resources.GetObject("pnlTop.Enabled")));
            this.pnlTop.Font = ((System.Drawing.Font)(resources.GetObject("pnlTop.Font")));
            this.pnlTop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlTop.ImeMode")));
            this.pnlTop.Location = ((System.Drawing.Point)(resources.GetObject("pnlTop.Location")));
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlTop.RightToLeft")));
            this.pnlTop.Size = ((System.Drawing.Size)(resources.GetObject("pnlTop.Size")));
            this.pnlTop.TabIndex = ((int)(resources.GetObject("pnlTop.TabIndex")));
            this.pnlTop.Text = resources.GetString("pnlTop.Text");
            this.pnlTop.Visible = ((bool)(resources.GetObject("pnlTop.Visible")));
            // 
            // gpbMain
            // 
            this.gpbMain.AccessibleDescription = resources.GetString("gpbMain.AccessibleDescription");
            this.gpbMain.AccessibleName = resources.GetString("gpbMain.AccessibleName");
            this.gpbMain.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gpbMain.Anchor")));
            this.gpbMain.BackColor = System.Drawing.SystemColors.Control;
            this.gpbMain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gpbMain.BackgroundImage")));
            this.gpbMain.Controls.Add(this.cmbHostname);
            this.gpbMain.Controls.Add(this.btnOptions);
            this.gpbMain.Controls.Add(this.btnRefresh);
            this.gpbMain.Controls.Add(this.label1);
            this.gpbMain.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gpbMain.Dock")));
            this.gpbMain.Enabled = ((bool)(resources.GetObject("gpbMain.Enabled")));
            this.gpbMain.Font = ((System.Drawing.Font)(resources.GetObject("gpbMain.Font")));
            this.gpbMain.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gpbMain.ImeMode")));
            this.gpbMain.Location = ((System.Drawing.Point)(resources.GetObject("gpbMain.Location")));
            this.gpbMain.Name = "gpbMain";
            this.gpbMain.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("gpbMain.RightToLeft")));
            this.gpbMain.Size = ((System.Drawing.Size)(resources.GetObject("gpbMain.Size")));
            this.gpbMain.TabIndex = ((int)(resources.GetObject("gpbMain.TabIndex")));
            this.gpbMain.TabStop = false;
            this.gpbMain.Text = resources.GetString("gpbMain.Text");
            this.gpbMain.Visible = ((bool)(resources.GetObject("gpbMain.Visible")));
            // 
            // cmbHostname
            // 
            this.cmbHostname.AccessibleDescription = resources.GetString("cmbHostname.AccessibleDescription");
            this.cmbHostname.AccessibleName = resources.GetString("cmbHostname.AccessibleName");
            this.cmbHostname.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmbHostname.Anchor")));
            this.cmbHostname.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbHostname.BackgroundImage")));
            this.cmbHostname.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmbHostname.Dock")));
            this.cmbHostname.Enabled = ((bool)(resources.GetObject("cmbHostname.Enabled")));
            this.cmbHostname.Font = ((System.Drawing.Font)(resources.GetObject("cmbHostname.Font")));
            this.cmbHostname.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmbHostname.ImeMode")));
            this.cmbHostname.IntegralHeight = ((bool)(resources.GetObject("cmbHostname.IntegralHeight")));
            this.cmbHostname.ItemHeight = ((int)(resources.GetObject("cmbHostname.ItemHeight")));
            this.cmbHostname.Items.AddRange(new object[] {
                                                             resources.GetString("cmbHostname.Items")});
            this.cmbHostname.Location = ((System.Drawing.Point)(resources.GetObject("cmbHostname.Location")));
            this.cmbHostname.MaxDropDownItems = ((int)(resources.GetObject("cmbHostname.MaxDropDownItems")));
            this.cmbHostname.MaxLength = ((int)(resources.GetObject("cmbHostname.MaxLength")));
            this.cmbHostname.Name = "cmbHostname";
            this.cmbHostname.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmbHostname.RightToLeft")));
            this.cmbHostname.Size = ((System.Drawing.Size)(resources.GetObject("cmbHostname.Size")));
            this.cmbHostname.TabIndex = ((int)(resources.GetObject("cmbHostname.TabIndex")));
            this.cmbHostname.Text = resources.GetString("cmbHostname.Text");
            this.cmbHostname.Visible = ((bool)(resources.GetObject("cmbHostname.Visible")));
            this.cmbHostname.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbHostname_KeyPress);
            this.cmbHostname.TextChanged += new System.EventHandler(this.cmbHostname_TextChanged);
            // 
            // btnOptions
            // 
            this.btnOptions.AccessibleDescription = resources.GetString("btnOptions.AccessibleDescription");
            this.btnOptions.AccessibleName = resources.GetString("btnOptions.AccessibleName");
            this.btnOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnOptions.Anchor")));
            this.btnOptions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOptions.BackgroundImage")));
            this.btnOptions.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnOptions.Dock")));
            this.btnOptions.Enabled = ((bool)(resources.GetObject("btnOptions.Enabled")));
            this.btnOptions.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnOptions.FlatStyle")));
            this.btnOptions.Font = ((System.Drawing.Font)(resources.GetObject("btnOptions.Font")));
            this.btnOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnOptions.Image")));
            this.btnOptions.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOptions.ImageAlign")));
            this.btnOptions.ImageIndex = ((int)(resources.GetObject("btnOptions.ImageIndex")));
            this.btnOptions.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnOptions.ImeMode")));
            this.btnOptions.Location = ((System.Drawing.Point)(resources.GetObject("btnOptions.Location")));
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnOptions.RightToLeft")));
            this.btnOptions.Size = ((System.Drawing.Size)(resources.GetObject("btnOptions.Size")));
            this.btnOptions.TabIndex = ((int)(resources.GetObject("btnOptions.TabIndex")));
            this.btnOptions.Text = resources.GetString("btnOptions.Text");
            this.btnOptions.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOptions.TextAlign")));
            this.btnOptions.Visible = ((bool)(resources.GetObject("btnOptions.Visible")));
            this.btnOptions.Click += new System.EventHandler(this.btnOptions_Click);
            // 
            // chkCPUusage
            // 
            this.chkCPUusage.AccessibleDescription = resources.GetString("chkCPUusage.AccessibleDescription");
            this.chkCPUusage.AccessibleName = resources.GetString("chkCPUusage.AccessibleName");
            this.chkCPUusage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkCPUusage.Anchor")));
            this.chkCPUusage.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkCPUusage.Appearance")));
            this.chkCPUusage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkCPUusage.BackgroundImage")));
            this.chkCPUusage.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkCPUusage.CheckAlign")));
            this.chkCPUusage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkCPUusage.Dock")));
            this.chkCPUusage.Enabled = ((bool)(resources.GetObject("chkCPUusage.Enabled")));
            this.chkCPUusage.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkCPUusage.FlatStyle")));
            this.chkCPUusage.Font = ((System.Drawing.Font)(resources.GetObject("chkCPUusage.Font")));
            this.chkCPUusage.Image = ((System.Drawing.Image)(resources.GetObject("chkCPUusage.Image")));
            this.chkCPUusage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkCPUusage.ImageAlign")));
            this.chkCPUusage.ImageIndex = ((int)(resources.GetObject("chkCPUusage.ImageIndex")));
            this.chkCPUusage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkCPUusage.ImeMode")));
            this.chkCPUusage.Location = ((System.Drawing.Point)(resources.GetObject("chkCPUusage.Location")));
            this.chkCPUusage.Name = "chkCPUusage";
            this.chkCPUusage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkCPUusage.RightToLeft")));
            this.chkCPUusage.Size = ((System.Drawing.Size)(resources.GetObject("chkCPUusage.Size")));
            this.chkCPUusage.TabIndex = ((int)(resources.GetObject("chkCPUusage.TabIndex")));
            this.chkCPUusage.Text = resources.GetString("chkCPUusage.Text");
            this.chkCPUusage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkCPUusage.TextAlign")));
            this.chkCPUusage.Visible = ((bool)(resources.GetObject("chkCPUusage.Visible")));
            this.chkCPUusage.CheckedChanged += new System.EventHandler(this.chkCPUusage_CheckedChanged);
            // 
            // nudThreshold
            // 
            this.nudThreshold.AccessibleDescription = resources.GetString("nudThreshold.AccessibleDescription");
            this.nudThreshold.AccessibleName = resources.GetString("nudThreshold.AccessibleName");
            this.nudThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("nudThreshold.Anchor")));
            this.nudThreshold.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("nudThreshold.Dock")));
            this.nudThreshold.Enabled = ((bool)(resources.GetObject("nudThreshold.Enabled")));
            this.nudThreshold.Font = ((System.Drawing.Font)(resources.GetObject("nudThreshold.Font")));
            this.nudThreshold.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("nudThreshold.ImeMode")));
            this.nudThreshold.Increment = new System.Decimal(new int[] {
                                                                           5,
                                                                           0,
                                                                           0,
                                                                           0});
            this.nudThreshold.Location = ((System.Drawing.Point)(resources.GetObject("nudThreshold.Location")));
            this.nudThreshold.Minimum = new System.Decimal(new int[] {
                                                                         5,
                                                                         0,
                                                                         0,
                                                                         0});
            this.nudThreshold.Name = "nudThreshold";
            this.nudThreshold.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("nudThreshold.RightToLeft")));
            this.nudThreshold.Size = ((System.Drawing.Size)(resources.GetObject("nudThreshold.Size")));
            this.nudThreshold.TabIndex = ((int)(resources.GetObject("nudThreshold.TabIndex")));
            this.nudThreshold.Tag = "";
            this.nudThreshold.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("nudThreshold.TextAlign")));
            this.nudThreshold.ThousandsSeparator = ((bool)(resources.GetObject("nudThreshold.ThousandsSeparator")));
            this.nudThreshold.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("nudThreshold.UpDownAlign")));
            this.nudThreshold.Value = new System.Decimal(new int[] {
                                                                       5,
                                                                       0,
                                                                       0,
                                                                       0});
            this.nudThreshold.Visible = ((bool)(resources.GetObject("nudThreshold.Visible")));
            this.nudThreshold.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nudThreshold_KeyPress);
            this.nudThreshold.ValueChanged += new System.EventHandler(this.nudThreshold_ValueChanged);
            this.nudThreshold.Validated += new System.EventHandler(this.nudThreshold_Validated);
            // 
            // chkCPUMonitor
            // 
            this.chkCPUMonitor.AccessibleDescription = resources.GetString("chkCPUMonitor.AccessibleDescription");
            this.chkCPUMonitor.AccessibleName = resources.GetString("chkCPUMonitor.AccessibleName");
            this.chkCPUMonitor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkCPUMonitor.Anchor")));
            this.chkCPUMonitor.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkCPUMonitor.Appearance")));
            this.chkCPUMonitor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkCPUMonitor.BackgroundImage")));
            this.chkCPUMonitor.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkCPUMonitor.CheckAlign")));
            this.chkCPUMonitor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkCPUMonitor.Dock")));
            this.chkCPUMonitor.Enabled = ((bool)(resources.GetObject("chkCPUMonitor.Enabled")));
            this.chkCPUMonitor.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkCPUMonitor.FlatStyle")));
            this.chkCPUMonitor.Font = ((System.Drawing.Font)(resources.GetObject("chkCPUMonitor.Font")));
            this.chkCPUMonitor.Image = ((System.Drawing.Image)(resources.GetObject("chkCPUMonitor.Image")));
            this.chkCPUMonitor.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkCPUMonitor.ImageAlign")));
            this.chkCPUMonitor.ImageIndex = ((int)(resources.GetObject("chkCPUMonitor.ImageIndex")));
            this.chkCPUMonitor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkCPUMonitor.ImeMode")));
            this.chkCPUMonitor.Location = ((System.Drawing.Point)(resources.GetObject("chkCPUMonitor.Location")));
            this.chkCPUMonitor.Name = "chkCPUMonitor";
            this.chkCPUMonitor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkCPUMonitor.RightToLeft")));
            this.chkCPUMonitor.Size = ((System.Drawing.Size)(resources.GetObject("chkCPUMonitor.Size")));
            this.chkCPUMonitor.TabIndex = ((int)(resources.GetObject("chkCPUMonitor.TabIndex")));
            this.chkCPUMonitor.Text = resources.GetString("chkCPUMonitor.Text");
            this.chkCPUMonitor.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkCPUMonitor.TextAlign")));
            this.chkCPUMonitor.Visible = ((bool)(resources.GetObject("chkCPUMonitor.Visible")));
            this.chkCPUMonitor.EnabledChanged += new System.EventHandler(this.chkCPUMonitor_EnabledChanged);
            this.chkCPUMonitor.CheckedChanged += new System.EventHandler(this.chkCPUMonitor_CheckedChanged);
            // 
            // txtPassword
            // 
            this.txtPassword.AccessibleDescription = resources.GetString("txtPassword.AccessibleDescription");
            this.txtPassword.AccessibleName = resources.GetString("txtPassword.AccessibleName");
            this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtPassword.Anchor")));
            this.txtPassword.AutoSize = ((bool)(resources.GetObject("txtPassword.AutoSize")));
            this.txtPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtPassword.BackgroundImage")));
            this.txtPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtPassword.Dock")));
            this.txtPassword.Enabled = ((bool)(resources.GetObject("txtPassword.Enabled")));
            this.txtPassword.Font = ((System.Drawing.Font)(resources.GetObject("txtPassword.Font")));
            this.txtPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtPassword.ImeMode")));
            this.txtPassword.Location = ((System.Drawing.Point)(resources.GetObject("txtPassword.Location")));
            this.txtPassword.MaxLength = ((int)(resources.GetObject("txtPassword.MaxLength")));
            this.txtPassword.Multiline = ((bool)(resources.GetObject("txtPassword.Multiline")));
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = ((char)(resources.GetObject("txtPassword.PasswordChar")));
            this.txtPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtPassword.RightToLeft")));
            this.txtPassword.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtPassword.ScrollBars")));
            this.txtPassword.Size = ((System.Drawing.Size)(resources.GetObject("txtPassword.Size")));
            this.txtPassword.TabIndex = ((int)(resources.GetObject("txtPassword.TabIndex")));
            this.txtPassword.Text = resources.GetString("txtPassword.Text");
            this.txtPassword.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtPassword.TextAlign")));
            this.txtPassword.Visible = ((bool)(resources.GetObject("txtPassword.Visible")));
            this.txtPassword.WordWrap = ((bool)(resources.GetObject("txtPassword.WordWrap")));
            // 
            // lblUsername
            // 
            this.lblUsername.AccessibleDescription = resources.GetString("lblUsername.AccessibleDescription");
            this.lblUsername.AccessibleName = resources.GetString("lblUsername.AccessibleName");
            this.lblUsername.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblUsername.Anchor")));
            this.lblUsername.AutoSize = ((bool)(resources.GetObject("lblUsername.AutoSize")));
            this.lblUsername.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblUsername.Dock")));
            this.lblUsername.Enabled = ((bool)(resources.GetObject("lblUsername.Enabled")));
            this.lblUsername.Font = ((System.Drawing.Font)(resources.GetObject("lblUsername.Font")));
            this.lblUsername.Image = ((System.Drawing.Image)(resources.GetObject("lblUsername.Image")));
            this.lblUsername.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblUsername.ImageAlign")));
            this.lblUsername.ImageIndex = ((int)(resources.GetObject("lblUsername.ImageIndex")));
            this.lblUsername.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblUsername.ImeMode")));
            this.lblUsername.Location = ((System.Drawing.Point)(resources.GetObject("lblUsername.Location")));
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblUsername.RightToLeft")));
            this.lblUsername.Size = ((System.Drawing.Size)(resources.GetObject("lblUsername.Size")));
            this.lblUsername.TabIndex = ((int)(resources.GetObject("lblUsername.TabIndex")));
            this.lblUsername.Text = resources.GetString("lblUsername.Text");
            this.lblUsername.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblUsername.TextAlign")));
            this.lblUsername.Visible = ((bool)(resources.GetObject("lblUsername.Visible")));
            // 
            // lblPassword
            // 
            this.lblPassword.AccessibleDescription = resources.GetString("lblPassword.AccessibleDescription");
            this.lblPassword.AccessibleName = resources.GetString("lblPassword.AccessibleName");
            this.lblPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPassword.Anchor")));
            this.lblPassword.AutoSize = ((bool)(resources.GetObject("lblPassword.AutoSize")));
            this.lblPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPassword.Dock")));
            this.lblPassword.Enabled = ((bool)(resources.GetObject("lblPassword.Enabled")));
            this.lblPassword.Font = ((System.Drawing.Font)(resources.GetObject("lblPassword.Font")));
            this.lblPassword.Image = ((System.Drawing.Image)(resources.GetObject("lblPassword.Image")));
            this.lblPassword.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPassword.ImageAlign")));
            this.lblPassword.ImageIndex = ((int)(resources.GetObject("lblPassword.ImageIndex")));
            this.lblPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPassword.ImeMode")));
            this.lblPassword.Location = ((System.Drawing.Point)(resources.GetObject("lblPassword.Location")));
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPassword.RightToLeft")));
            this.lblPassword.Size = ((System.Drawing.Size)(resources.GetObject("lblPassword.Size")));
            this.lblPassword.TabIndex = ((int)(resources.GetObject("lblPassword.TabIndex")));
            this.lblPassword.Text = resources.GetString("lblPassword.Text");
            this.lblPassword.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPassword.TextAlign")));
            this.lblPassword.Visible = ((bool)(resources.GetObject("lblPassword.Visible")));
            // 
            // chkCredentials
            // 
            this.chkCredentials.AccessibleDescription = resources.GetString("chkCredentials.AccessibleDescription");
            this.chkCredentials.AccessibleName = resources.GetString("chkCredentials.AccessibleName");
            this.chkCredentials.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkCredentials.Anchor")));
            this.chkCredentials.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkCredentials.Appearance")));
            this.chkCredentials.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkCredentials.BackgroundImage")));
            this.chkCredentials.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkCredentials.CheckAlign")));
            this.chkCredentials.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkCredentials.Dock")));
            this.chkCredentials.Enabled = ((bool)(resources.GetObject("chkCredentials.Enabled")));
            this.chkCredentials.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkCredentials.FlatStyle")));
            this.chkCredentials.Font = ((System.Drawing.Font)(resources.GetObject("chkCredentials.Font")));
            this.chkCredentials.Image = ((System.Drawing.Image)(resources.GetObject("chkCredentials.Image")));
            this.chkCredentials.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkCredentials.ImageAlign")));
            this.chkCredentials.ImageIndex = ((int)(resources.GetObject("chkCredentials.ImageIndex")));
            this.chkCredentials.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkCredentials.ImeMode")));
            this.chkCredentials.Location = ((System.Drawing.Point)(resources.GetObject("chkCredentials.Location")));
            this.chkCredentials.Name = "chkCredentials";
            this.chkCredentials.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkCredentials.RightToLeft")));
            this.chkCredentials.Size = ((System.Drawing.Size)(resources.GetObject("chkCredentials.Size")));
            this.chkCredentials.TabIndex = ((int)(resources.GetObject("chkCredentials.TabIndex")));
            this.chkCredentials.Text = resources.GetString("chkCredentials.Text");
            this.chkCredentials.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkCredentials.TextAlign")));
            this.chkCredentials.Visible = ((bool)(resources.GetObject("chkCredentials.Visible")));
            this.chkCredentials.CheckedChanged += new System.EventHandler(this.chkCredentials_CheckedChanged);
            // 
            // nudSeconds
            // 
            this.nudSeconds.AccessibleDescription = resources.GetString("nudSeconds.AccessibleDescription");
            this.nudSeconds.AccessibleName = resources.GetString("nudSeconds.AccessibleName");
            this.nudSeconds.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("nudSeconds.Anchor")));
            this.nudSeconds.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("nudSeconds.Dock")));
            this.nudSeconds.Enabled = ((bool)(resources.GetObject("nudSeconds.Enabled")));
            this.nudSeconds.Font = ((System.Drawing.Font)(resources.GetObject("nudSeconds.Font")));
            this.nudSeconds.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("nudSeconds.ImeMode")));
            this.nudSeconds.Location = ((System.Drawing.Point)(resources.GetObject("nudSeconds.Location")));
            this.nudSeconds.Minimum = new System.Decimal(new int[] {
                                                                       5,
                                                                       0,
                                                                       0,
                                                                       0});
            this.nudSeconds.Name = "nudSeconds";
            this.nudSeconds.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("nudSeconds.RightToLeft")));
            this.nudSeconds.Size = ((System.Drawing.Size)(resources.GetObject("nudSeconds.Size")));
            this.nudSeconds.TabIndex = ((int)(resources.GetObject("nudSeconds.TabIndex")));
            this.nudSeconds.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("nudSeconds.TextAlign")));
            this.nudSeconds.ThousandsSeparator = ((bool)(resources.GetObject("nudSeconds.ThousandsSeparator")));
            this.nudSeconds.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("nudSeconds.UpDownAlign")));
            this.nudSeconds.Value = new System.Decimal(new int[] {
                                                                     5,
                                                                     0,
                                                                     0,
                                                                     0});
            this.nudSeconds.Visible = ((bool)(resources.GetObject("nudSeconds.Visible")));
            this.nudSeconds.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nudSeconds_KeyPress);
            this.nudSeconds.ValueChanged += new System.EventHandler(this.nudSeconds_ValueChanged);
            this.nudSeconds.Validated += new System.EventHandler(this.nudSeconds_Validated);
            // 
            // chkRefresh
            // 
            this.chkRefresh.AccessibleDescription = resources.GetString("chkRefresh.AccessibleDescription");
            this.chkRefresh.AccessibleName = resources.GetString("chkRefresh.AccessibleName");
            this.chkRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkRefresh.Anchor")));
            this.chkRefresh.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkRefresh.Appearance")));
            this.chkRefresh.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkRefresh.BackgroundImage")));
            this.chkRefresh.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkRefresh.CheckAlign")));
            this.chkRefresh.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkRefresh.Dock")));
            this.chkRefresh.Enabled = ((bool)(resources.GetObject("chkRefresh.Enabled")));
            this.chkRefresh.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkRefresh.FlatStyle")));
            this.chkRefresh.Font = ((System.Drawing.Font)(resources.GetObject("chkRefresh.Font")));
            this.chkRefresh.Image = ((System.Drawing.Image)(resources.GetObject("chkRefresh.Image")));
            this.chkRefresh.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkRefresh.ImageAlign")));
            this.chkRefresh.ImageIndex = ((int)(resources.GetObject("chkRefresh.ImageIndex")));
            this.chkRefresh.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkRefresh.ImeMode")));
            this.chkRefresh.Location = ((System.Drawing.Point)(resources.GetObject("chkRefresh.Location")));
            this.chkRefresh.Name = "chkRefresh";
            this.chkRefresh.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkRefresh.RightToLeft")));
            this.chkRefresh.Size = ((System.Drawing.Size)(resources.GetObject("chkRefresh.Size")));
            this.chkRefresh.TabIndex = ((int)(resources.GetObject("chkRefresh.TabIndex")));
            this.chkRefresh.Text = resources.GetString("chkRefresh.Text");
            this.chkRefresh.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkRefresh.TextAlign")));
            this.chkRefresh.Visible = ((bool)(resources.GetObject("chkRefresh.Visible")));
            this.chkRefresh.CheckedChanged += new System.EventHandler(this.chkRefresh_CheckedChanged);
            // 
            // lblSeconds
            // 
            this.lblSeconds.AccessibleDescription = resources.GetString("lblSeconds.AccessibleDescription");
            this.lblSeconds.AccessibleName = resources.GetString("lblSeconds.AccessibleName");
            this.lblSeconds.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSeconds.Anchor")));
            this.lblSeconds.AutoSize = ((bool)(resources.GetObject("lblSeconds.AutoSize")));
            this.lblSeconds.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSeconds.Dock")));
            this.lblSeconds.Enabled = ((bool)(resources.GetObject("lblSeconds.Enabled")));
            this.lblSeconds.Font = ((System.Drawing.Font)(resources.GetObject("lblSeconds.Font")));
            this.lblSeconds.Image = ((System.Drawing.Image)(resources.GetObject("lblSeconds.Image")));
            this.lblSeconds.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSeconds.ImageAlign")));
            this.lblSeconds.ImageIndex = ((int)(resources.GetObject("lblSeconds.ImageIndex")));
            this.lblSeconds.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSeconds.ImeMode")));
            this.lblSeconds.Location = ((System.Drawing.Point)(resources.GetObject("lblSeconds.Location")));
            this.lblSeconds.Name = "lblSeconds";
            this.lblSeconds.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSeconds.RightToLeft")));
            this.lblSeconds.Size = ((System.Drawing.Size)(resources.GetObject("lblSeconds.Size")));
            this.lblSeconds.TabIndex = ((int)(resources.GetObject("lblSeconds.TabIndex")));
            this.lblSeconds.Text = resources.GetString("lblSeconds.Text");
            this.lblSeconds.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSeconds.TextAlign")));
            this.lblSeconds.Visible = ((bool)(resources.GetObject("lblSeconds.Visible")));
            // 
            // sandDockManager1
            // 
            this.sandDockManager1.OwnerForm = null;
            this.sandDockManager1.Renderer = new TD.SandDock.Rendering.EverettRenderer();
            // 
            // rightSandDock
            // 
            this.rightSandDock.AccessibleDescription = resources.GetString("rightSandDock.AccessibleDescription");
            this.rightSandDock.AccessibleName = resources.GetString("rightSandDock.AccessibleName");
            this.rightSandDock.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rightSandDock.Anchor")));
            this.rightSandDock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rightSandDock.BackgroundImage")));
            this.rightSandDock.Controls.Add(this.dcOptions);
            this.rightSandDock.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rightSandDock.Dock")));
            this.rightSandDock.Enabled = ((bool)(resources.GetObject("rightSandDock.Enabled")));
            this.rightSandDock.Font = ((System.Drawing.Font)(resources.GetObject("rightSandDock.Font")));
            this.rightSandDock.Guid = new System.Guid("b3eecc36-c6ad-4ba6-b82b-876670c66c23");
            this.rightSandDock.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rightSandDock.ImeMode")));
            this.rightSandDock.LayoutSystem = new TD.SandDock.SplitLayoutSystem(250, 400, System.Windows.Forms.Orientation.Horizontal, new TD.SandDock.LayoutSystemBase[] {
                new TD.SandDock.ControlLayoutSystem(281, 546, new TD.SandDock.DockControl[] {
                            this.dcOptions}, this.dcOptions)});
            this.rightSandDock.Location = ((System.Drawing.Point)(resources.GetObject("rightSandDock.Location")));
            this.rightSandDock.Manager = this.sandDockManager1;
            this.rightSandDock.Name = "rightSandDock";
            this.rightSandDock.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rightSandDock.RightToLeft")));
            this.rightSandDock.Sizable = false;
            this.rightSandDock.Size = ((System.Drawing.Size)(resources.GetObject("rightSandDock.Size")));
            this.rightSandDock.TabIndex = ((int)(resources.GetObject("rightSandDock.TabIndex")));
            this.rightSandDock.Text = resources.GetString("rightSandDock.Text");
            this.rightSandDock.Visible = ((bool)(resources.GetObject("rightSandDock.Visible")));
            // 
            // dcOptions
            // 
            this.dcOptions.AccessibleDescription = resources.GetString("dcOptions.AccessibleDescription");
            this.dcOptions.AccessibleName = resources.GetString("dcOptions.AccessibleName");
            this.dcOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dcOptions.Anchor")));
            this.dcOptions.AutoScroll = ((bool)(resources.GetObject("dcOptions.AutoScroll")));
            this.dcOptions.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("dcOptions.AutoScrollMargin")));
            this.dcOptions.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("dcOptions.AutoScrollMinSize")));
            this.dcOptions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dcOptions.BackgroundImage")));
            this.dcOptions.Closable = false;
            this.dcOptions.Controls.Add(this.tabControl);
            this.dcOptions.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dcOptions.Dock")));
            this.dcOptions.Enabled = ((bool)(resources.GetObject("dcOptions.Enabled")));
            this.dcOptions.Font = ((System.Drawing.Font)(resources.GetObject("dcOptions.Font")));
            this.dcOptions.Guid = new System.Guid("2a57b413-90ab-4b3d-951b-eb903cec50cd");
            this.dcOptions.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dcOptions.ImeMode")));
            this.dcOptions.Location = ((System.Drawing.Point)(resources.GetObject("dcOptions.Location")));
            this.dcOptions.Name = "dcOptions";
            this.dcOptions.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dcOptions.RightToLeft")));
            this.dcOptions.Size = ((System.Drawing.Size)(resources.GetObject("dcOptions.Size")));
            this.dcOptions.TabIndex = ((int)(resources.GetObject("dcOptions.TabIndex")));
            this.dcOptions.TabText = resources.GetString("dcOptions.TabText");
            this.dcOptions.Text = resources.GetString("dcOptions.Text");
            this.dcOptions.ToolTipText = resources.GetString("dcOptions.ToolTipText");
            this.dcOptions.Visible = ((bool)(resources.GetObject("dcOptions.Visible")));
            // 
            // tabControl
            // 
            this.tabControl.AccessibleDescription = resources.GetString("tabControl.AccessibleDescription");
            this.tabControl.AccessibleName = resources.GetString("tabControl.AccessibleName");
            this.tabControl.Alignment = ((System.Windows.Forms.TabAlignment)(resources.GetObject("tabControl.Alignment")));
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabControl.Anchor")));
            this.tabControl.Appearance = ((System.Windows.Forms.TabAppearance)(resources.GetObject("tabControl.Appearance")));
            this.tabControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabControl.BackgroundImage")));
            this.tabControl.Controls.Add(this.tabGeneral);
            this.tabControl.Controls.Add(this.tabAdvanced);
            this.tabControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabControl.Dock")));
            this.tabControl.Enabled = ((bool)(resources.GetObject("tabControl.Enabled")));
            this.tabControl.Font = ((System.Drawing.Font)(resources.GetObject("tabControl.Font")));
            this.tabControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabControl.ImeMode")));
            this.tabControl.ItemSize = ((System.Drawing.Size)(resources.GetObject("tabControl.ItemSize")));
            this.tabControl.Location = ((System.Drawing.Point)(resources.GetObject("tabControl.Location")));
            this.tabControl.Name = "tabControl";
            this.tabControl.Padding = ((System.Drawing.Point)(resources.GetObject("tabControl.Padding")));
            this.tabControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabControl.RightToLeft")));
            this.tabControl.SelectedIndex = 0;
            this.tabControl.ShowToolTips = ((bool)(resources.GetObject("tabControl.ShowToolTips")));
            this.tabControl.Size = ((System.Drawing.Size)(resources.GetObject("tabControl.Size")));
            this.tabControl.TabIndex = ((int)(resources.GetObject("tabControl.TabIndex")));
            this.tabControl.Text = resources.GetString("tabControl.Text");
            this.tabControl.Visible = ((bool)(resources.GetObject("tabControl.Visible")));
            // 
            // tabGeneral
            // 
            this.tabGeneral.AccessibleDescription = resources.GetString("tabGeneral.AccessibleDescription");
            this.tabGeneral.AccessibleName = resources.GetString("tabGeneral.AccessibleName");
            this.tabGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabGeneral.Anchor")));
            this.tabGeneral.AutoScroll = ((bool)(resources.GetObject("tabGeneral.AutoScroll")));
            this.tabGeneral.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabGeneral.AutoScrollMargin")));
            this.tabGeneral.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabGeneral.AutoScrollMinSize")));
            this.tabGeneral.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabGeneral.BackgroundImage")));
            this.tabGeneral.Controls.Add(this.txtUsername);
            this.tabGeneral.Controls.Add(this.chkModulePath);
            this.tabGeneral.Controls.Add(this.lblSeparator2);
            this.tabGeneral.Controls.Add(this.lblSeparator1);
            this.tabGeneral.Controls.Add(this.lblCPU);
            this.tabGeneral.Controls.Add(this.lblNote);
            this.tabGeneral.Controls.Add(this.chkCPUusage);
            this.tabGeneral.Controls.Add(this.nudThreshold);
            this.tabGeneral.Controls.Add(this.nudSeconds);
            this.tabGeneral.Controls.Add(this.lblSeconds);
            this.tabGeneral.Controls.Add(this.chkCredentials);
            this.tabGeneral.Controls.Add(this.txtPassword);
            this.tabGeneral.Controls.Add(this.chkRefresh);
            this.tabGeneral.Controls.Add(this.lblPassword);
            this.tabGeneral.Controls.Add(this.lblUsername);
            this.tabGeneral.Controls.Add(this.chkCPUMonitor);
            this.tabGeneral.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabGeneral.Dock")));
            this.tabGeneral.Enabled = ((bool)(resources.GetObject("tabGeneral.Enabled")));
            this.tabGeneral.Font = ((System.Drawing.Font)(resources.GetObject("tabGeneral.Font")));
            this.tabGeneral.ImageIndex = ((int)(resources.GetObject("tabGeneral.ImageIndex")));
            this.tabGeneral.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabGeneral.ImeMode")));
            this.tabGeneral.Location = ((System.Drawing.Point)(resources.GetObject("tabGeneral.Location")));
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabGeneral.RightToLeft")));
            this.tabGeneral.Size = ((System.Drawing.Size)(resources.GetObject("tabGeneral.Size")));
            this.tabGeneral.TabIndex = ((int)(resources.GetObject("tabGeneral.TabIndex")));
            this.tabGeneral.Text = resources.GetString("tabGeneral.Text");
            this.tabGeneral.ToolTipText = resources.GetString("tabGeneral.ToolTipText");
            this.tabGeneral.Visible = ((bool)(resources.GetObject("tabGeneral.Visible")));
            // 
            // txtUsername
            // 
            this.txtUsername.AccessibleDescription = resources.GetString("txtUsername.AccessibleDescription");
            this.txtUsername.AccessibleName = resources.GetString("txtUsername.AccessibleName");
            this.txtUsername.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtUsername.Anchor")));
            this.txtUsername.AutoSize = ((bool)(resources.GetObject("txtUsername.AutoSize")));
            this.txtUsername.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtUsername.BackgroundImage")));
            this.txtUsername.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtUsername.Dock")));
            this.txtUsername.Enabled = ((bool)(resources.GetObject("txtUsername.Enabled")));
            this.txtUsername.Font = ((System.Drawing.Font)(resources.GetObject("txtUsername.Font")));
            this.txtUsername.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtUsername.ImeMode")));
            this.txtUsername.InvalidChars = "!\"£$%^&*()-+=`¬{}[]:;\'~#<>,?/|";
            this.txtUsername.Location = ((System.Drawing.Point)(resources.GetObject("txtUsername.Location")));
            this.txtUsername.MaxLength = ((int)(resources.GetObject("txtUsername.MaxLength")));
            this.txtUsername.Multiline = ((bool)(resources.GetObject("txtUsername.Multiline")));
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.PasswordChar = ((char)(resources.GetObject("txtUsername.PasswordChar")));
            this.txtUsername.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtUsername.RightToLeft")));
            this.txtUsername.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtUsername.ScrollBars")));
            this.txtUsername.Size = ((System.Drawing.Size)(resources.GetObject("txtUsername.Size")));
            this.txtUsername.TabIndex = ((int)(resources.GetObject("txtUsername.TabIndex")));
            this.txtUsername.Text = resources.GetString("txtUsername.Text");
            this.txtUsername.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtUsername.TextAlign")));
            this.txtUsername.ValidationType = System.Windows.Forms.ValidationType.CHARACTERS_ONLY;
            this.txtUsername.Visible = ((bool)(resources.GetObject("txtUsername.Visible")));
            this.txtUsername.WordWrap = ((bool)(resources.GetObject("txtUsername.WordWrap")));
            // 
            // chkModulePath
            // 
            this.chkModulePath.AccessibleDescription = resources.GetString("chkModulePath.AccessibleDescription");
            this.chkModulePath.AccessibleName = resources.GetString("chkModulePath.AccessibleName");
            this.chkModulePath.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkModulePath.Anchor")));
            this.chkModulePath.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkModulePath.Appearance")));
            this.chkModulePath.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkModulePath.BackgroundImage")));
            this.chkModulePath.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkModulePath.CheckAlign")));
            this.chkModulePath.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkModulePath.Dock")));
            this.chkModulePath.Enabled = ((bool)(resources.GetObject("chkModulePath.Enabled")));
            this.chkModulePath.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkModulePath.FlatStyle")));
            this.chkModulePath.Font = ((System.Drawing.Font)(resources.GetObject("chkModulePath.Font")));
            this.chkModulePath.Image = ((System.Drawing.Image)(resources.GetObject("chkModulePath.Image")));
            this.chkModulePath.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkModulePath.ImageAlign")));
            this.chkModulePath.ImageIndex = ((int)(resources.GetObject("chkModulePath.ImageIndex")));
            this.chkModulePath.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkModulePath.ImeMode")));
            this.chkModulePath.Location = ((System.Drawing.Point)(resources.GetObject("chkModulePath.Location")));
            this.chkModulePath.Name = "chkModulePath";
            this.chkModulePath.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkModulePath.RightToLeft")));
            this.chkModulePath.Size = ((System.Drawing.Size)(resources.GetObject("chkModulePath.Size")));
            this.chkModulePath.TabIndex = ((int)(resources.GetObject("chkModulePath.TabIndex")));
            this.chkModulePath.Text = resources.GetString("chkModulePath.Text");
            this.chkModulePath.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkModulePath.TextAlign")));
            this.chkModulePath.Visible = ((bool)(resources.GetObject("chkModulePath.Visible")));
            // 
            // lblSeparator2
            // 
            this.lblSeparator2.AccessibleDescription = resources.GetString("lblSeparator2.AccessibleDescription");
            this.lblSeparator2.AccessibleName = resources.GetString("lblSeparator2.AccessibleName");
            this.lblSeparator2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSeparator2.Anchor")));
            this.lblSeparator2.AutoSize = ((bool)(resources.GetObject("lblSeparator2.AutoSize")));
            this.lblSeparator2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSeparator2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSeparator2.Dock")));
            this.lblSeparator2.Enabled = ((bool)(resources.GetObject("lblSeparator2.Enabled")));
            this.lblSeparator2.Font = ((System.Drawing.Font)(resources.GetObject("lblSeparator2.Font")));
            this.lblSeparator2.Image = ((System.Drawing.Image)(resources.GetObject("lblSeparator2.Image")));
            this.lblSeparator2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSeparator2.ImageAlign")));
            this.lblSeparator2.ImageIndex = ((int)(resources.GetObject("lblSeparator2.ImageIndex")));
            this.lblSeparator2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSeparator2.ImeMode")));
            this.lblSeparator2.Location = ((System.Drawing.Point)(resources.GetObject("lblSeparator2.Location")));
            this.lblSeparator2.Name = "lblSeparator2";
            this.lblSeparator2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSeparator2.RightToLeft")));
            this.lblSeparator2.Size = ((System.Drawing.Size)(resources.GetObject("lblSeparator2.Size")));
            this.lblSeparator2.TabIndex = ((int)(resources.GetObject("lblSeparator2.TabIndex")));
            this.lblSeparator2.Text = resources.GetString("lblSeparator2.Text");
            this.lblSeparator2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSeparator2.TextAlign")));
            this.lblSeparator2.Visible = ((bool)(resources.GetObject("lblSeparator2.Visible")));
            // 
            // lblSeparator1
            // 
            this.lblSeparator1.AccessibleDescription = resources.GetString("lblSeparator1.AccessibleDescription");
            this.lblSeparator1.AccessibleName = resources.GetString("lblSeparator1.AccessibleName");
            this.lblSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSeparator1.Anchor")));
            this.lblSeparator1.AutoSize = ((bool)(resources.GetObject("lblSeparator1.AutoSize")));
            this.lblSeparator1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSeparator1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSeparator1.Dock")));
            this.lblSeparator1.Enabled = ((bool)(resources.GetObject("lblSeparator1.Enabled")));
            this.lblSeparator1.Font = ((System.Drawing.Font)(resources.GetObject("lblSeparator1.Font")));
            this.lblSeparator1.Image = ((System.Drawing.Image)(resources.GetObject("lblSeparator1.Image")));
            this.lblSeparator1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSeparator1.ImageAlign")));
            this.lblSeparator1.ImageIndex = ((int)(resources.GetObject("lblSeparator1.ImageIndex")));
            this.lblSeparator1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSeparator1.ImeMode")));
            this.lblSeparator1.Location = ((System.Drawing.Point)(resources.GetObject("lblSeparator1.Location")));
            this.lblSeparator1.Name = "lblSeparator1";
            this.lblSeparator1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSeparator1.RightToLeft")));
            this.lblSeparator1.Size = ((System.Drawing.Size)(resources.GetObject("lblSeparator1.Size")));
            this.lblSeparator1.TabIndex = ((int)(resources.GetObject("lblSeparator1.TabIndex")));
            this.lblSeparator1.Text = resources.GetString("lblSeparator1.Text");
            this.lblSeparator1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSeparator1.TextAlign")));
            this.lblSeparator1.Visible = ((bool)(resources.GetObject("lblSeparator1.Visible")));
            // 
            // lblCPU
            // 
            this.lblCPU.AccessibleDescription = resources.GetString("lblCPU.AccessibleDescription");
            this.lblCPU.AccessibleName = resources.GetString("lblCPU.AccessibleName");
            this.lblCPU.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCPU.Anchor")));
            this.lblCPU.AutoSize = ((bool)(resources.GetObject("lblCPU.AutoSize")));
            this.lblCPU.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCPU.Dock")));
            this.lblCPU.Enabled = ((bool)(resources.GetObject("lblCPU.Enabled")));
            this.lblCPU.Font = ((System.Drawing.Font)(resources.GetObject("lblCPU.Font")));
            this.lblCPU.Image = ((System.Drawing.Image)(resources.GetObject("lblCPU.Image")));
            this.lblCPU.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCPU.ImageAlign")));
            this.lblCPU.ImageIndex = ((int)(resources.GetObject("lblCPU.ImageIndex")));
            this.lblCPU.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCPU.ImeMode")));
            this.lblCPU.Location = ((System.Drawing.Point)(resources.GetObject("lblCPU.Location")));
            this.lblCPU.Name = "lblCPU";
            this.lblCPU.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCPU.RightToLeft")));
            this.lblCPU.Size = ((System.Drawing.Size)(resources.GetObject("lblCPU.Size")));
            this.lblCPU.TabIndex = ((int)(resources.GetObject("lblCPU.TabIndex")));
            this.lblCPU.Text = resources.GetString("lblCPU.Text");
            this.lblCPU.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCPU.TextAlign")));
            this.lblCPU.Visible = ((bool)(resources.GetObject("lblCPU.Visible")));
            // 
            // lblNote
            // 
            this.lblNote.AccessibleDescription = resources.GetString("lblNote.AccessibleDescription");
            this.lblNote.AccessibleName = resources.GetString("lblNote.AccessibleName");
            this.lblNote.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblNote.Anchor")));
            this.lblNote.AutoSize = ((bool)(resources.GetObject("lblNote.AutoSize")));
            this.lblNote.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblNote.Dock")));
            this.lblNote.Enabled = ((bool)(resources.GetObject("lblNote.Enabled")));
            this.lblNote.Font = ((System.Drawing.Font)(resources.GetObject("lblNote.Font")));
            this.lblNote.Image = ((System.Drawing.Image)(resources.GetObject("lblNote.Image")));
            this.lblNote.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblNote.ImageAlign")));
            this.lblNote.ImageIndex = ((int)(resources.GetObject("lblNote.ImageIndex")));
            this.lblNote.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblNote.ImeMode")));
            this.lblNote.Location = ((System.Drawing.Point)(resources.GetObject("lblNote.Location")));
            this.lblNote.Name = "lblNote";
            this.lblNote.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblNote.RightToLeft")));
            this.lblNote.Size = ((System.Drawing.Size)(resources.GetObject("lblNote.Size")));
            this.lblNote.TabIndex = ((int)(resources.GetObject("lblNote.TabIndex")));
            this.lblNote.Text = resources.GetString("lblNote.Text");
            this.lblNote.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblNote.TextAlign")));
            this.lblNote.Visible = ((bool)(resources.GetObject("lblNote.Visible")));
            // 
            // tabAdvanced
            // 
            this.tabAdvanced.AccessibleDescription = resources.GetString("tabAdvanced.AccessibleDescription");
            this.tabAdvanced.AccessibleName = resources.GetString("tabAdvanced.AccessibleName");
            this.tabAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabAdvanced.Anchor")));
            this.tabAdvanced.AutoScroll = ((bool)(resources.GetObject("tabAdvanced.AutoScroll")));
            this.tabAdvanced.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabAdvanced.AutoScrollMargin")));
            this.tabAdvanced.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabAdvanced.AutoScrollMinSize")));
            this.tabAdvanced.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabAdvanced.BackgroundImage")));
            this.tabAdvanced.Controls.Add(this.lblSeparator3);
            this.tabAdvanced.Controls.Add(this.lblBInstruction);
            this.tabAdvanced.Controls.Add(this.lblWLInstruction);
            this.tabAdvanced.Controls.Add(this.lblWhiteList);
            this.tabAdvanced.Controls.Add(this.lblBlackList);
            this.tabAdvanced.Controls.Add(this.txtBlackList);
            this.tabAdvanced.Controls.Add(this.txtWhiteList);
            this.tabAdvanced.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabAdvanced.Dock")));
            this.tabAdvanced.Enabled = ((bool)(resources.GetObject("tabAdvanced.Enabled")));
            this.tabAdvanced.Font = ((System.Drawing.Font)(resources.GetObject("tabAdvanced.Font")));
            this.tabAdvanced.ImageIndex = ((int)(resources.GetObject("tabAdvanced.ImageIndex")));
            this.tabAdvanced.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabAdvanced.ImeMode")));
            this.tabAdvanced.Location = ((System.Drawing.Point)(resources.GetObject("tabAdvanced.Location")));
            this.tabAdvanced.Name = "tabAdvanced";
            this.tabAdvanced.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabAdvanced.RightToLeft")));
            this.tabAdvanced.Size = ((System.Drawing.Size)(resources.GetObject("tabAdvanced.Size")));
            this.tabAdvanced.TabIndex = ((int)(resources.GetObject("tabAdvanced.TabIndex")));
            this.tabAdvanced.Text = resources.GetString("tabAdvanced.Text");
            this.tabAdvanced.ToolTipText = resources.GetString("tabAdvanced.ToolTipText");
            this.tabAdvanced.Visible = ((bool)(resources.GetObject("tabAdvanced.Visible")));
            // 
            // lblSeparator3
            // 
            this.lblSeparator3.AccessibleDescription = resources.GetString("lblSeparator3.AccessibleDescription");
            this.lblSeparator3.AccessibleName = resources.GetString("lblSeparator3.AccessibleName");
            this.lblSeparator3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSeparator3.Anchor")));
            this.lblSeparator3.AutoSize = ((bool)(resources.GetObject("lblSeparator3.AutoSize")));
            this.lblSeparator3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSeparator3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSeparator3.Dock")));
            this.lblSeparator3.Enabled = ((bool)(resources.GetObject("lblSeparator3.Enabled")));
            this.lblSeparator3.Font = ((System.Drawing.Font)(resources.GetObject("lblSeparator3.Font")));
            this.lblSeparator3.Image = ((System.Drawing.Image)(resources.GetObject("lblSeparator3.Image")));
            this.lblSeparator3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSeparator3.ImageAlign")));
            this.lblSeparator3.ImageIndex = ((int)(resources.GetObject("lblSeparator3.ImageIndex")));
            this.lblSeparator3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSeparator3.ImeMode")));
            this.lblSeparator3.Location = ((System.Drawing.Point)(resources.GetObject("lblSeparator3.Location")));
            this.lblSeparator3.Name = "lblSeparator3";
            this.lblSeparator3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSeparator3.RightToLeft")));
            this.lblSeparator3.Size = ((System.Drawing.Size)(resources.GetObject("lblSeparator3.Size")));
            this.lblSeparator3.TabIndex = ((int)(resources.GetObject("lblSeparator3.TabIndex")));
            this.lblSeparator3.Text = resources.GetString("lblSeparator3.Text");
            this.lblSeparator3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSeparator3.TextAlign")));
            this.lblSeparator3.Visible = ((bool)(resources.GetObject("lblSeparator3.Visible")));
            // 
            // lblBInstruction
            // 
            this.lblBInstruction.AccessibleDescription = resources.GetString("lblBInstruction.AccessibleDescription");
            this.lblBInstruction.AccessibleName = resources.GetString("lblBInstruction.AccessibleName");
            this.lblBInstruction.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblBInstruction.Anchor")));
            this.lblBInstruction.AutoSize = ((bool)(resources.GetObject("lblBInstruction.AutoSize")));
            this.lblBInstruction.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblBInstruction.Dock")));
            this.lblBInstruction.Enabled = ((bool)(resources.GetObject("lblBInstruction.Enabled")));
            this.lblBInstruction.Font = ((System.Drawing.Font)(resources.GetObject("lblBInstruction.Font")));
            this.lblBInstruction.Image = ((System.Drawing.Image)(resources.GetObject("lblBInstruction.Image")));
            this.lblBInstruction.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBInstruction.ImageAlign")));
            this.lblBInstruction.ImageIndex = ((int)(resources.GetObject("lblBInstruction.ImageIndex")));
            this.lblBInstruction.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblBInstruction.ImeMode")));
            this.lblBInstruction.Location = ((System.Drawing.Point)(resources.GetObject("lblBInstruction.Location")));
            this.lblBInstruction.Name = "lblBInstruction";
            this.lblBInstruction.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblBInstruction.RightToLeft")));
            this.lblBInstruction.Size = ((System.Drawing.Size)(resources.GetObject("lblBInstruction.Size")));
            this.lblBInstruction.TabIndex = ((int)(resources.GetObject("lblBInstruction.TabIndex")));
            this.lblBInstruction.Text = resources.GetString("lblBInstruction.Text");
            this.lblBInstruction.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBInstruction.TextAlign")));
            this.lblBInstruction.Visible = ((bool)(resources.GetObject("lblBInstruction.Visible")));
            // 
            // lblWLInstruction
            // 
            this.lblWLInstruction.AccessibleDescription = resources.GetString("lblWLInstruction.AccessibleDescription");
            this.lblWLInstruction.AccessibleName = resources.GetString("lblWLInstruction.AccessibleName");
            this.lblWLInstruction.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblWLInstruction.Anchor")));
            this.lblWLInstruction.AutoSize = ((bool)(resources.GetObject("lblWLInstruction.AutoSize")));
            this.lblWLInstruction.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblWLInstruction.Dock")));
            this.lblWLInstruction.Enabled = ((bool)(resources.GetObject("lblWLInstruction.Enabled")));
            this.lblWLInstruction.Font = ((System.Drawing.Font)(resources.GetObject("lblWLInstruction.Font")));
            this.lblWLInstruction.Image = ((System.Drawing.Image)(resources.GetObject("lblWLInstruction.Image")));
            this.lblWLInstruction.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblWLInstruction.ImageAlign")));
            this.lblWLInstruction.ImageIndex = ((int)(resources.GetObject("lblWLInstruction.ImageIndex")));
            this.lblWLInstruction.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblWLInstruction.ImeMode")));
            this.lblWLInstruction.Location = ((System.Drawing.Point)(resources.GetObject("lblWLInstruction.Location")));
            this.lblWLInstruction.Name = "lblWLInstruction";
            this.lblWLInstruction.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblWLInstruction.RightToLeft")));
            this.lblWLInstruction.Size = ((System.Drawing.Size)(resources.GetObject("lblWLInstruction.Size")));
            this.lblWLInstruction.TabIndex = ((int)(resources.GetObject("lblWLInstruction.TabIndex")));
            this.lblWLInstruction.Text = resources.GetString("lblWLInstruction.Text");
            this.lblWLInstruction.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblWLInstruction.TextAlign")));
            this.lblWLInstruction.Visible = ((bool)(resources.GetObject("lblWLInstruction.Visible")));
            // 
            // lblWhiteList
            // 
            this.lblWhiteList.AccessibleDescription = resources.GetString("lblWhiteList.AccessibleDescription");
            this.lblWhiteList.AccessibleName = resources.GetString("lblWhiteList.AccessibleName");
            this.lblWhiteList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblWhiteList.Anchor")));
            this.lblWhiteList.AutoSize = ((bool)(resources.GetObject("lblWhiteList.AutoSize")));
            this.lblWhiteList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblWhiteList.Dock")));
            this.lblWhiteList.Enabled = ((bool)(resources.GetObject("lblWhiteList.Enabled")));
            this.lblWhiteList.Font = ((System.Drawing.Font)(resources.GetObject("lblWhiteList.Font")));
            this.lblWhiteList.Image = ((System.Drawing.Image)(resources.GetObject("lblWhiteList.Image")));
            this.lblWhiteList.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblWhiteList.ImageAlign")));
            this.lblWhiteList.ImageIndex = ((int)(resources.GetObject("lblWhiteList.ImageIndex")));
            this.lblWhiteList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblWhiteList.ImeMode")));
            this.lblWhiteList.Location = ((System.Drawing.Point)(resources.GetObject("lblWhiteList.Location")));
            this.lblWhiteList.Name = "lblWhiteList";
            this.lblWhiteList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblWhiteList.RightToLeft")));
            this.lblWhiteList.Size = ((System.Drawing.Size)(resources.GetObject("lblWhiteList.Size")));
            this.lblWhiteList.TabIndex = ((int)(resources.GetObject("lblWhiteList.TabIndex")));
            this.lblWhiteList.Text = resources.GetString("lblWhiteList.Text");
            this.lblWhiteList.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblWhiteList.TextAlign")));
            this.lblWhiteList.Visible = ((bool)(resources.GetObject("lblWhiteList.Visible")));
            // 
            // lblBlackList
            // 
            this.lblBlackList.AccessibleDescription = resources.GetString("lblBlackList.AccessibleDescription");
            this.lblBlackList.AccessibleName = resources.GetString("lblBlackList.AccessibleName");
            this.lblBlackList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblBlackList.Anchor")));
            this.lblBlackList.AutoSize = ((bool)(resources.GetObject("lblBlackList.AutoSize")));
            this.lblBlackList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblBlackList.Dock")));
            this.lblBlackList.Enabled = ((bool)(resources.GetObject("lblBlackList.Enabled")));
            this.lblBlackList.Font = ((System.Drawing.Font)(resources.GetObject("lblBlackList.Font")));
            this.lblBlackList.Image = ((System.Drawing.Image)(resources.GetObject("lblBlackList.Image")));
            this.lblBlackList.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBlackList.ImageAlign")));
            this.lblBlackList.ImageIndex = ((int)(resources.GetObject("lblBlackList.ImageIndex")));
            this.lblBlackList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblBlackList.ImeMode")));
            this.lblBlackList.Location = ((System.Drawing.Point)(resources.GetObject("lblBlackList.Location")));
            this.lblBlackList.Name = "lblBlackList";
            this.lblBlackList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblBlackList.RightToLeft")));
            this.lblBlackList.Size = ((System.Drawing.Size)(resources.GetObject("lblBlackList.Size")));
            this.lblBlackList.TabIndex = ((int)(resources.GetObject("lblBlackList.TabIndex")));
            this.lblBlackList.Text = resources.GetString("lblBlackList.Text");
            this.lblBlackList.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBlackList.TextAlign")));
            this.lblBlackList.Visible = ((bool)(resources.GetObject("lblBlackList.Visible")));
            // 
            // txtBlackList
            // 
            this.txtBlackList.AccessibleDescription = resources.GetString("txtBlackList.AccessibleDescription");
            this.txtBlackList.AccessibleName = resources.GetString("txtBlackList.AccessibleName");
            this.txtBlackList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtBlackList.Anchor")));
            this.txtBlackList.AutoSize = ((bool)(resources.GetObject("txtBlackList.AutoSize")));
            this.txtBlackList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtBlackList.BackgroundImage")));
            this.txtBlackList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtBlackList.Dock")));
            this.txtBlackList.Enabled = ((bool)(resources.GetObject("txtBlackList.Enabled")));
            this.txtBlackList.Font = ((System.Drawing.Font)(resources.GetObject("txtBlackList.Font")));
            this.txtBlackList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtBlackList.ImeMode")));
            this.txtBlackList.Location = ((System.Drawing.Point)(resources.GetObject("txtBlackList.Location")));
            this.txtBlackList.MaxLength = ((int)(resources.GetObject("txtBlackList.MaxLength")));
            this.txtBlackList.Multiline = ((bool)(resources.GetObject("txtBlackList.Multiline")));
            this.txtBlackList.Name = "txtBlackList";
            this.txtBlackList.PasswordChar = ((char)(resources.GetObject("txtBlackList.PasswordChar")));
            this.txtBlackList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtBlackList.RightToLeft")));
            this.txtBlackList.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtBlackList.ScrollBars")));
            this.txtBlackList.Size = ((System.Drawing.Size)(resources.GetObject("txtBlackList.Size")));
            this.txtBlackList.TabIndex = ((int)(resources.GetObject("txtBlackList.TabIndex")));
            this.txtBlackList.Text = resources.GetString("txtBlackList.Text");
            this.txtBlackList.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtBlackList.TextAlign")));
            this.txtBlackList.Visible = ((bool)(resources.GetObject("txtBlackList.Visible")));
            this.txtBlackList.WordWrap = ((bool)(resources.GetObject("txtBlackList.WordWrap")));
            // 
            // txtWhiteList
            // 
            this.txtWhiteList.AccessibleDescription = resources.GetString("txtWhiteList.AccessibleDescription");
            this.txtWhiteList.AccessibleName = resources.GetString("txtWhiteList.AccessibleName");
            this.txtWhiteList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtWhiteList.Anchor")));
            this.txtWhiteList.AutoSize = ((bool)(resources.GetObject("txtWhiteList.AutoSize")));
            this.txtWhiteList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtWhiteList.BackgroundImage")));
            this.txtWhiteList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtWhiteList.Dock")));
            this.txtWhiteList.Enabled = ((bool)(resources.GetObject("txtWhiteList.Enabled")));
            this.txtWhiteList.Font = ((System.Drawing.Font)(resources.GetObject("txtWhiteList.Font")));
            this.txtWhiteList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtWhiteList.ImeMode")));
            this.txtWhiteList.Location = ((System.Drawing.Point)(resources.GetObject("txtWhiteList.Location")));
            this.txtWhiteList.MaxLength = ((int)(resources.GetObject("txtWhiteList.MaxLength")));
            this.txtWhiteList.Multiline = ((bool)(resources.GetObject("txtWhiteList.Multiline")));
            this.txtWhiteList.Name = "txtWhiteList";
            this.txtWhiteList.PasswordChar = ((char)(resources.GetObject("txtWhiteList.PasswordChar")));
            this.txtWhiteList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtWhiteList.RightToLeft")));
            this.txtWhiteList.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtWhiteList.ScrollBars")));
            this.txtWhiteList.Size = ((System.Drawing.Size)(resources.GetObject("txtWhiteList.Size")));
            this.txtWhiteList.TabIndex = ((int)(resources.GetObject("txtWhiteList.TabIndex")));
            this.txtWhiteList.Text = resources.GetString("txtWhiteList.Text");
            this.txtWhiteList.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtWhiteList.TextAlign")));
            this.txtWhiteList.Visible = ((bool)(resources.GetObject("txtWhiteList.Visible")));
            this.txtWhiteList.WordWrap = ((bool)(resources.GetObject("txtWhiteList.WordWrap")));
            // 
            // m_rtbStatus
            // 
            this.m_rtbStatus.AccessibleDescription = resources.GetString("m_rtbStatus.AccessibleDescription");
            this.m_rtbStatus.AccessibleName = resources.GetString("m_rtbStatus.AccessibleName");
            this.m_rtbStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_rtbStatus.Anchor")));
            this.m_rtbStatus.AutoSize = ((bool)(resources.GetObject("m_rtbStatus.AutoSize")));
            this.m_rtbStatus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_rtbStatus.BackgroundImage")));
            this.m_rtbStatus.BulletIndent = ((int)(resources.GetObject("m_rtbStatus.BulletIndent")));
            this.m_rtbStatus.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_rtbStatus.Dock")));
            this.m_rtbStatus.Enabled = ((bool)(resources.GetObject("m_rtbStatus.Enabled")));
            this.m_rtbStatus.Font = ((System.Drawing.Font)(resources.GetObject("m_rtbStatus.Font")));
            this.m_rtbStatus.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_rtbStatus.ImeMode")));
            this.m_rtbStatus.Location = ((System.Drawing.Point)(resources.GetObject("m_rtbStatus.Location")));
            this.m_rtbStatus.MaxLength = ((int)(resources.GetObject("m_rtbStatus.MaxLength")));
            this.m_rtbStatus.Multiline = ((bool)(resources.GetObject("m_rtbStatus.Multiline")));
            this.m_rtbStatus.Name = "m_rtbStatus";
            this.m_rtbStatus.ReadOnly = true;
            this.m_rtbStatus.RightMargin = ((int)(resources.GetObject("m_rtbStatus.RightMargin")));
            this.m_rtbStatus.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_rtbStatus.RightToLeft")));
            this.m_rtbStatus.ScrollBars = ((System.Windows.Forms.RichTextBoxScrollBars)(resources.GetObject("m_rtbStatus.ScrollBars")));
            this.m_rtbStatus.Size = ((System.Drawing.Size)(resources.GetObject("m_rtbStatus.Size")));
            this.m_rtbStatus.TabIndex = ((int)(resources.GetObject("m_rtbStatus.TabIndex")));
            this.m_rtbStatus.Text = resources.GetString("m_rtbStatus.Text");
            this.m_rtbStatus.Visible = ((bool)(resources.GetObject("m_rtbStatus.Visible")));
            this.m_rtbStatus.WordWrap = ((bool)(resources.GetObject("m_rtbStatus.WordWrap")));
            this.m_rtbStatus.ZoomFactor = ((float)(resources.GetObject("m_rtbStatus.ZoomFactor")));
            // 
            // splitter1
            // 
            this.splitter1.AccessibleDescription = resources.GetString("splitter1.AccessibleDescription");
            this.splitter1.AccessibleName = resources.GetString("splitter1.AccessibleName");
            this.splitter1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("splitter1.Anchor")));
            this.splitter1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitter1.BackgroundImage")));
            this.splitter1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("splitter1.Dock")));
            this.splitter1.Enabled = ((bool)(resources.GetObject("splitter1.Enabled")));
            this.splitter1.Font = ((System.Drawing.Font)(resources.GetObject("splitter1.Font")));
            this.splitter1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("splitter1.ImeMode")));
            this.splitter1.Location = ((System.Drawing.Point)(resources.GetObject("splitter1.Location")));
            this.splitter1.MinExtra = ((int)(resources.GetObject("splitter1.MinExtra")));
            this.splitter1.MinSize = ((int)(resources.GetObject("splitter1.MinSize")));
            this.splitter1.Name = "splitter1";
            this.splitter1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("splitter1.RightToLeft")));
            this.splitter1.Size = ((System.Drawing.Size)(resources.GetObject("splitter1.Size")));
            this.splitter1.TabIndex = ((int)(resources.GetObject("splitter1.TabIndex")));
            this.splitter1.TabStop = false;
            this.splitter1.Visible = ((bool)(resources.GetObject("splitter1.Visible")));
            // 
            // ProcessMonUI
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.m_lvProcessList);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.m_rtbStatus);
            this.Controls.Add(this.rightSandDock);
            this.Controls.Add(this.pnlTop);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "ProcessMonUI";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.pnlTop.ResumeLayout(false);
            this.gpbMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSeconds)).EndInit();
            this.rightSandDock.ResumeLayout(false);
            this.dcOptions.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabAdvanced.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion


        #region Custom Code

        // Initializes all DockBar-related controls.
        private void InitializeDockBar()
        {
            // Layout of both dock containers is suspended so that swapping the layout system does
            // not trigger intermediate relayouts.
            rightSandDock.SuspendLayout();
            dcOptions.SuspendLayout();

            // The extended layout system wraps dcOptions as its only and selected control, and
            // receives this control as its owner.
            m_ControlLayoutSystemEx = new ControlLayoutSystemEx(this, 250, 438, new DockControl[] { dcOptions }, dcOptions);
            rightSandDock.LayoutSystem = new SplitLayoutSystem(250, 400, Orientation.Horizontal, new LayoutSystemBase[] { m_ControlLayoutSystemEx });
            // Locks the controls inside the options layout so the user cannot rearrange them.
            dcOptions.LayoutSystem.LockControls = true;

            rightSandDock.ResumeLayout(false);
            dcOptions.ResumeLayout(false);
        }


        /// <summary>
        /// Rebuilds the list columns from scratch: there are 12 fixed columns, and a 13th
        /// Executable Path column is added when bShowModulePath is true.
        /// </summary>
        private void InitializeListView(bool bShowModulePath)
        {
            m_lvProcessList.Columns.Clear();
            m_lvProcessList.Columns.Add("Name", 105, HorizontalAlignment.Left);
            m_lvProcessList.Columns.Add("PID", 45, HorizontalAlignment.Left);
            m_lvProcessList.Columns.Add("% CPU Usage", 85, HorizontalAlignment.Left);
            m_lvProcessList.Columns.Add("Physical Mem", 80, HorizontalAlignment.Left);
            m_lvProcessList.Columns.Add("% Physical", 75, HorizontalAlignment.Left);
            m_lvProcessList.Columns.Add("Virtual Mem", 75, HorizontalAlignment.Left);
            m_lvProcessList.Columns.Add("% Virtual", 75, HorizontalAlignment.Left);
            m_lvProcessList.Columns.Add("Total Mem", 75, HorizontalAlignment.Left);
            m_lvProcessList.Columns.Add("% Total", 75, HorizontalAlignment.Left);
            m_lvProcessList.Columns.Add("Handles", 50, HorizontalAlignment.Left);
            m_lvProcessList.Columns.Add("Threads", 50, HorizontalAlignment.Left);
            m_lvProcessList.Columns.Add("Service", 70, HorizontalAlignment.Left);

            // This optional column must match the chkModulePath test in DisplayProcesses, or the
            // subitems and headers go out of step.
            if (bShowModulePath)
                m_lvProcessList.Columns.Add("Executable Path", 120, HorizontalAlignment.Left);

            // The comparer types are listed in column order: name text, PID integer, CPU, six
            // memory columns, handle and thread integers, then service and path text. The 13th
            // entry covers the optional path column.
            m_lsvSortManager = new ListViewSortManager(m_lvProcessList,
                new Type[] { typeof(ListViewTextCaseInsensitiveSort),
                                 typeof(ListViewInt32Sort),
                                 typeof(ListViewCPUSort),
                                 typeof(ListViewPercentageMbSort),
                                 typeof(ListViewPercentageMbSort),
                                 typeof(ListViewPercentageMbSort),
                                 typeof(ListViewPercentageMbSort),
                                 typeof(ListViewPercentageMbSort),
                                 typeof(ListViewPercentageMbSort),
                                 typeof(ListViewInt32Sort),
                                 typeof(ListViewInt32Sort),
                                 typeof(ListViewTextCaseInsensitiveSort),
                                 typeof(ListViewTextCaseInsensitiveSort) });
        }


        /// <summary>
        /// Gives the status box a right-click menu whose only item, Clear, empties it.
        /// SwitchControls enables and disables that item by index 0.
        /// </summary>
        private void InitializeContextMenu()
        {
            ContextMenu ctxRightClick = new ContextMenu();

            MenuItem mnuItemClear = new MenuItem();
            mnuItemClear.Text = "Clear";
            mnuItemClear.Click += new EventHandler(this.mnuItemClear_Click);
            ctxRightClick.MenuItems.Add(mnuItemClear);

            // This context menu must exist before SwitchControls runs, because SwitchControls
            // reaches MenuItems[0] through it.
            m_rtbStatus.ContextMenu = ctxRightClick;
        }


        /// <summary>
        /// Returns the list view, status box and options button through ref parameters, overwriting
        /// whatever the caller passed in.
        /// </summary>
        public void GetControlLayoutSystemExRequiredObjects(ref ListView lvProcessList, ref RichTextBox rtbStatus, ref Button btnOptions)
        {
            lvProcessList = m_lvProcessList;
            rtbStatus = m_rtbStatus;
            btnOptions = this.btnOptions;
        }

        /// <summary>
        /// Initializes all action controls that the container will provide for the form's 
        /// context menu and relative MenuItems.
        /// </summary>
        public void InitializeContextMenuActions(ActionsCollection actions)
        {
            // The first entry is "Hide options area", which matches the expanded state of the
            // options dock when the control starts.
            actions.Add("refresh", "Hide options area", false, new EventOnAction(OnHideOptionsArea));

            // The collection is kept so that the show and hide handlers can swap its single entry
            // later.
            m_cmActionsColl = actions;
            m_ControlLayoutSystemEx.SetContextMenuActionsCollection(m_cmActionsColl);
        }


        /// <summary>
        /// Initializes all Action controls that the container will provide for the 
        /// form's toolbar buttons.
        /// </summary>
        public void InitializeToolbarActions(ActionsCollection actions)
        {
            // Adds one toolbar action using image 0 of imageList1. It calls OnRefresh, so it acts
            // like the Start/Stop button.
            actions.Add("refresh", "Start/Stop Process Monitoring", true, this.imageList1.Images[0], new EventOnAction(OnRefresh));
        }


        /// <summary>
        /// Registers the keyboard shortcuts. Each key combination may appear only once, because
        /// adding a duplicate key to a Hashtable throws.
        /// </summary>
        private void InitializeAcceleratorKeys()
        {
            // Return is mapped too, but ProcessCmdKey acts on it only while the hostname box has
            // focus.
            m_htAccelKeys.Add(new AcceleratorKey(Keys.Return), Accelerators.Return);
            m_htAccelKeys.Add(new AcceleratorKey(Keys.Control | Keys.H), Accelerators.Hostname);
            m_htAccelKeys.Add(new AcceleratorKey(Keys.Control | Keys.R), Accelerators.Retrieve);
            m_htAccelKeys.Add(new AcceleratorKey(Keys.Control | Keys.I), Accelerators.HighlightMore);
            m_htAccelKeys.Add(new AcceleratorKey(Keys.Control | Keys.X), Accelerators.Executable);
            m_htAccelKeys.Add(new AcceleratorKey(Keys.Control | Keys.E), Accelerators.Refresh);
            m_htAccelKeys.Add(new AcceleratorKey(Keys.Control | Keys.C), Accelerators.Connect);
            m_htAccelKeys.Add(new AcceleratorKey(Keys.Control | Keys.U), Accelerators.Username);
            m_htAccelKeys.Add(new AcceleratorKey(Keys.Control | Keys.P), Accelerators.Password);
            m_htAccelKeys.Add(new AcceleratorKey(Keys.Control | Keys.G), Accelerators.HighlightNamed);
            m_htAccelKeys.Add(new AcceleratorKey(Keys.Control | Keys.D), Accelerators.HideNamed);
            m_htAccelKeys.Add(new AcceleratorKey(Keys.Control | Keys.S), Accelerators.StartStop);
        }


        /// <summary>
        /// Adapts the toolbar action signature to the button handler; the null event args are not
        /// read by btnRefresh_Click.
        /// </summary>
        private void OnRefresh(object sender)
        {
            btnRefresh_Click(sender, null);
        }


        /// <summary>
        /// Called when the user clicks on the context menu's 'Hide options area' MenuItem to
        /// hide the UserControl's dockbar.
        /// </summary>
        /// <param name="sender"></param>
        public void OnHideOptionsArea(object sender)
        {
            // Acts only when the panel is expanded, so a repeated hide does not widen the list
            // twice.
            if (dcOptions.LayoutSystem.Collapsed == false)
            {
                dcOptions.LayoutSystem.Collapsed = true;

                // The list and status box grow by the dock width minus 15; with a 250-pixel dock
                // each grows by 235 pixels.
                m_lvProcessList.Size = new Size(m_lvProcessList.Size.Width + (dcOptions.Size.Width - 15), m_lvProcessList.Size.Height);
                m_rtbStatus.Size = new Size(m_rtbStatus.Size.Width + (dcOptions.Size.Width - 15), m_rtbStatus.Size.Height);

                btnOptions.FlatStyle = FlatStyle.System;
                // The menu entry is swapped so that the next context menu click shows the panel
                // again.
                m_cmActionsColl.Clear();
                m_cmActionsColl.Add("refresh", "Show options area", false, new EventOnAction(OnShowOptionsArea));
            }
        }


        /// <summary>
        /// Mirror of OnHideOptionsArea: expands the panel, shrinks the list and status box by the
        /// same amount, and restores the Hide menu entry.
        /// </summary>
        public void OnShowOptionsArea(object sender)
        {
            if (dcOptions.LayoutSystem.Collapsed == true)
            {
                dcOptions.LayoutSystem.Collapsed = false;

                // Subtracting the amount that the hide step added keeps the widths symmetric: 235
                // pixels back for a 250-pixel dock.
                m_lvProcessList.Size = new Size(m_lvProcessList.Size.Width - (dcOptions.Size.Width - 15), m_lvProcessList.Size.Height);
                m_rtbStatus.Size = new Size(m_rtbStatus.Size.Width - (dcOptions.Size.Width - 15), m_rtbStatus.Size.Height);

                btnOptions.FlatStyle = FlatStyle.Popup;
                m_cmActionsColl.Clear();
                m_cmActionsColl.Add("refresh", "Hide options area", false, new EventOnAction(OnHideOptionsArea));
            }
        }


        // Clear status box of all messages
        private void mnuItemClear_Click(object sender, System.EventArgs e)
        {
            m_rtbStatus.Clear();
        }


        // iStatus = 0 --> Currently refreshing process list
        // iStatus = 1 --> Ready to refresh process list
        private void SwitchControls(int iStatus)
        {
            // Called from the worker thread too: the controls are only touched on their own thread.
            if (InvokeRequired)
            {
                // Re-enters on the UI thread and blocks the worker until the switch is done.
                Invoke((MethodInvoker)delegate { SwitchControls(iStatus); });
                return;
            }

            // Values other than 0 and 1 change nothing.
            switch (iStatus)
            {
                case 0:
                    btnRefresh.Text = "&Stop";
                    cmbHostname.Enabled = false;
                    tabGeneral.Enabled = false;
                    tabAdvanced.Enabled = false;
                    // Both stop flags are cleared at the start of a run, before the worker thread
                    // is created.
                    m_bQuitProgram = false;
                    m_bUserStop = false;
                    m_lvProcessList.Items.Clear();
                    // Columns are rebuilt here so that the path column follows the current
                    // checkbox state for this run.
                    InitializeListView(chkModulePath.Checked);
                    m_rtbStatus.Text = "";
                    // The Clear item is disabled while running and re-enabled in case 1.
                    m_rtbStatus.ContextMenu.MenuItems[0].Enabled = false;
                    break;

                case 1:
                    tabGeneral.Enabled = true;
                    tabAdvanced.Enabled = true;
                    cmbHostname.Enabled = true;
                    btnRefresh.Text = "&Start";
                    btnRefresh.Enabled = true;
                    // The button is re-enabled here because Stop disables it until the worker
                    // finishes.
                    m_rtbStatus.ContextMenu.MenuItems[0].Enabled = true;
                    break;
            }
        }


        // Output message to richtextbox status window with variable color and formatting
        private void AddStatus(byte bTextSetting, string sText)
        {
            // Can be called from the worker thread; Invoke keeps it on the UI thread and makes the
            // caller wait until the text is appended.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate { AddStatus(bTextSetting, sText); });
                return;
            }

            // The current selection font supplies the family and size; only the style changes. A
            // setting outside 0 to 3 keeps the previous colour and uses regular style.
            Font FntTemp = m_rtbStatus.SelectionFont;
            FontStyle FS = FontStyle.Regular;

            switch (bTextSetting)
            {
                case 0: // normal
                    m_rtbStatus.SelectionColor = Color.Black;
                    break;

                case 1: // normal, bold
                    m_rtbStatus.SelectionColor = Color.Black;
                    FS = FontStyle.Bold;
                    break;

                case 2: // red
                    m_rtbStatus.SelectionColor = Color.Red;
                    break;

                case 3: // red, bold
                    m_rtbStatus.SelectionColor = Color.Red;
                    FS = FontStyle.Bold;
                    break;
            }

            // Setting the selection font and colour before AppendText makes the appended line take
            // that formatting.
            m_rtbStatus.SelectionFont = new Font(FntTemp.FontFamily, FntTemp.Size, FS);
            // Each message is a separate line ending in CRLF.
            m_rtbStatus.AppendText(sText + "\r\n");
        }


        /// <summary>
        /// Event-method that is called when the chkRefresh CheckBox has been checked or unchecked.
        /// </summary>
        private void chkRefresh_CheckedChanged(object sender, System.EventArgs e)
        {
            // The interval box and its label are usable only when periodic refresh is chosen.
            if (chkRefresh.Checked)
            {
                nudSeconds.Enabled = true;
                lblSeconds.Enabled = true;
            }
            else
            {
                nudSeconds.Enabled = false;
                lblSeconds.Enabled = false;
            }
        }


        // Check if process name is contained in blacklist. If yes, return true; otherwise, return false
        private bool CheckHighlightProcessesList(string sProcessName)
        {
            // Matching ignores case and surrounding spaces: " Notepad.EXE " matches a list line
            // "notepad.exe".
            string sTemp = sProcessName.ToLower().Trim();

            // Each line of the highlight text box is one name; an empty box has a single empty
            // line, which never matches a non-empty name.
            for (int ix = 0; ix <= txtBlackList.Lines.GetUpperBound(0); ix++)
                if (txtBlackList.Lines[ix].ToLower().Trim().Equals(sTemp) == true)
                    return true;

            return false;
        }


        // Check if process name is contained in whitelist. If yes, return true; otherwise, return false.
        // NOTE: a process name that is present in BOTH lists, will NEVER be hidden in display.
        private bool CheckHideProcessesList(string sProcessName)
        {
            // Normalised the same way as in CheckHighlightProcessesList, so both lists compare
            // names alike.
            string sTemp = sProcessName.ToLower().Trim();

            // The first matching line decides the result: true hides the process, unless the same
            // name is also in the highlight list.
            for (int ix = 0; ix <= txtWhiteList.Lines.GetUpperBound(0); ix++)
                if (txtWhiteList.Lines[ix].ToLower().Trim().Equals(sTemp) == true)
                    if (CheckHighlightProcessesList(sProcessName) == true)
                        return false;
                    else
                        return true;

            return false;
        }


        // Starts a worker thread that polls the selected machine for its running processes,
        // or stops the current polling when it is already running.
        private void btnRefresh_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The button caption is the run-state flag: "&Start" means idle, and any other
                // caption means a run is active and the click stops it.
                if (btnRefresh.Text.Equals("&Start"))
                {
                    // Guards against a second worker while the previous one is still finishing.
                    if (m_WorkerThread != null && m_WorkerThread.IsAlive)
                        return;

                    SwitchControls(0);

                    // A new non-blank hostname is remembered in the drop-down; existing entries
                    // are not added again.
                    if (cmbHostname.Text != null && cmbHostname.Text.Trim() != "" && cmbHostname.Items.Contains(cmbHostname.Text) == false)
                        cmbHostname.Items.Add(cmbHostname.Text);

                    // The worker reads the options itself, so the options tab is disabled by
                    // SwitchControls(0) before the thread starts.
                    m_WorkerThread = new Thread(new ThreadStart(WorkerThread));
                    m_WorkerThread.Name = "WorkerThread";
                    // As a background thread it does not keep the process alive when the
                    // application exits.
                    m_WorkerThread.IsBackground = true;
                    m_WorkerThread.Start();
                }
                else
                {
                    // Stop is disabled until the worker calls SwitchControls(1), which prevents
                    // repeated stop clicks.
                    btnRefresh.Enabled = false;
                    // The flag is raised before StopTimer so that the worker loop sees it once its
                    // wait returns.
                    m_bQuitProgram = true;
                    if (m_ProcessMonOP != null)
                        m_ProcessMonOP.StopTimer();

                    m_bUserStop = true;
                    AddStatus(3, "Stopping operation...");
                }
            }
            catch (Exception ex)
            {
                LANDETROLog.LogEntry(LANDETROLogType.Error, ex.Message);
                CustomLogEntry("btnRefresh_Click(): " + ex.Message);
            }
        }


        /// <summary>
        /// Runs one monitoring session: it connects, reports connection errors, then lists once or
        /// repeatedly, and always ends by restoring the controls through SwitchControls(1).
        /// </summary>
        private void WorkerThread()
        {
            try
            {
                // Control values are read at the start of the run; later option changes are not
                // possible because the tabs are disabled.
                string sHostname = cmbHostname.Text.Trim();
                AddStatus(1, "Connecting to host " + sHostname + "...");

                // Credentials are passed only when the credentials box is checked; otherwise null
                // username and password are given.
                if (chkCredentials.Checked)
                    m_ProcessMonOP = new ProcessMonOPClass(sHostname, txtUsername.Text.Trim(),
                                     txtPassword.Text, chkCPUusage.Checked, chkModulePath.Checked);
                else
                    m_ProcessMonOP = new ProcessMonOPClass(sHostname, null, null, chkCPUusage.Checked, chkModulePath.Checked);

                // Determine if connection was successfully established with target machine
                if (m_bQuitProgram)
                {
                    // Stop may be pressed while the constructor is connecting; this branch ends
                    // the run without showing a connection result.
                    if (m_bUserStop)
                        AddStatus(2, "Operation stopped by user.");

                    SwitchControls(1);
                    return;
                }
                else
                {
                    // A non-empty GetError after construction means the connection failed, and the
                    // run ends here.
                    if (m_ProcessMonOP.GetError.Equals("") == false)
                    {
                        // The user-stop message is not repeated as an error, since the stop path
                        // reports it separately.
                        if (m_ProcessMonOP.GetError.Equals("Operation stopped by user.") == false)
                        {
                            AddStatus(3, m_ProcessMonOP.GetError);
                            LANDETROLog.LogEntry(LANDETROLogType.Error, m_ProcessMonOP.GetError);
                            CustomLogEntry("WorkerThread()[1]: " + m_ProcessMonOP.GetError);
                        }
                        SwitchControls(1);
                        return;
                    }
                    else
                    {
                        AddStatus(0, "Connection successfully established.");
                    }
                }

                // Periodic mode: the timer interval comes from nudSeconds, so a value of 5
                // triggers a refresh roughly every 5 seconds.
                if (chkRefresh.Checked)
                {
                    // If refresh is checked, start timer, which is set to the
                    // value the client entered in nudSeconds
                    m_ProcessMonOP.StartTimer(Convert.ToDouble(nudSeconds.Value));
                    AddStatus(1, "Gathering list of running processes...");

                    // The loop re-checks the stop flag only after WaitOne returns and the display
                    // has finished, so a stop takes effect at the next wake-up.
                    while (!m_bQuitProgram)
                    {
                        if (chkCPUusage.Checked == true)
                            AddStatus(0, "Please wait a few seconds while calculating CPU usage values...");

                        // Wait until event is set, when timer goes off
                        m_ProcessMonOP.m_TimerEvent.WaitOne();

                        // Once it is set, refresh display with new process list
                        DisplayProcesses();

                        // If user didn't press 'Stop' button, wait for event to be set
                        if (!m_bQuitProgram)
                        {
                            // The event is reset so that the next WaitOne blocks until the timer
                            // fires again.
                            m_ProcessMonOP.m_TimerEvent.Reset();
                            AddStatus(0, "Refreshing process list in " +
                                nudSeconds.Value.ToString() + " seconds...");
                        }
                    }
                }
                else
                {
                    // If refresh box isn't checked, then simply refresh display once
                    AddStatus(1, "Gathering list of running processes...");

                    if (chkCPUusage.Checked == true)
                        AddStatus(0, "Please wait a few seconds while calculating CPU usage values...");

                    // One-shot mode collects the processes synchronously, passing null, and
                    // displays them only if no stop arrived meanwhile.
                    m_ProcessMonOP.GetProcessesOnMachine(null);

                    if (!m_bQuitProgram)
                        DisplayProcesses();
                }

                // m_bQuitProgram without m_bUserStop means DisplayProcesses raised the flag after
                // a collection error.
                if (m_bQuitProgram)
                {
                    if (m_bUserStop)
                        AddStatus(2, "Operation stopped by user.");
                    else
                        AddStatus(2, "Operation stopped due to an internal error.");
                }

                SwitchControls(1);
            }
            catch (Exception ex)
            {
                LANDETROLog.LogEntry(LANDETROLogType.Error, ex.Message);
                CustomLogEntry("WorkerThread()[2]: " + ex.Message);
                // The controls are reset for the next Start, unless the tool has closed.
                if (!IsDisposed)
                    SwitchControls(1);
            }
        }


        // Copies m_ProcessMonOP.m_htProcesses under lock into a local Hashtable,
        // then formats and displays the copied process list.
        private void DisplayProcesses()
        {
            // Invoked from the worker, so it runs wholly on the UI thread while the worker waits.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(DisplayProcesses));
                return;
            }

            try
            {
                Hashtable htLocalTable = null;
                bool bCPUErrors = false;

                // Obtain list of currently running processes
                lock (m_ProcessMonOP.m_htProcesses)
                {
                    // The clone is taken under the same lock object, so the rest of the method
                    // works on a stable snapshot.
                    htLocalTable = (Hashtable)m_ProcessMonOP.m_htProcesses.Clone();
                }
                
                // If error occured during process list gathering, display error message
                if (m_ProcessMonOP.GetError != "")
                {
                    // Any collection error ends the run, but the user-stop text is neither
                    // displayed nor logged.
                    if (m_ProcessMonOP.GetError != "Operation stopped by user.")
                    {
                        if (m_bDebugMode == true)
                            AddStatus(3, m_ProcessMonOP.GetError);

                        LANDETROLog.LogEntry(LANDETROLogType.Error, m_ProcessMonOP.GetError);
                        CustomLogEntry("DisplayProcesses()[1]: " + m_ProcessMonOP.GetError);
                    }

                    // Raising the flag makes the worker loop exit, and WorkerThread then reports
                    // an internal-error stop.
                    m_bQuitProgram = true;

                    return;
                }

                if (m_bQuitProgram)
                    return;

                AddStatus(0, "Formatting process details...");

                int iTotalProcesses = 0;
                ProcessMonOP.ProcessEntry entProcessEnt = null;
                ListViewItem lsviList = null;
                // The buffer is sized for every entry, although hidden entries leave trailing
                // slots unused.
                ListViewItem[] lsviBuffer = new ListViewItem[htLocalTable.Count];

                ICollection icKeys = null;

                m_lvProcessList.Items.Clear();

                icKeys = htLocalTable.Keys;
                // Keys are cast to int, so the table must be keyed by integer PIDs; any other key
                // type throws and is handled by the outer catch.
                foreach (int iPID in icKeys)
                {
                    entProcessEnt = (ProcessMonOP.ProcessEntry)htLocalTable[iPID];

                    // If process name is contained in whitelist, skip and continue with next process
                    if (CheckHideProcessesList(entProcessEnt.m_sProcessName) == true)
                        continue;

                    if (entProcessEnt != null)
                    {
                        lsviList = new ListViewItem(entProcessEnt.m_sProcessName);

                        // Check if process name exists in Highlight list. If yes, highlight backcolor to yellow.
                        if (CheckHighlightProcessesList(entProcessEnt.m_sProcessName) == true)
                            lsviList.BackColor = Color.Yellow;

                        lsviList.SubItems.Add(entProcessEnt.m_sProcessID);

                        // An empty CPU string means no usage value. It shows "0%" and counts as an
                        // error when CPU collection was requested, and shows "-" otherwise.
                        if (entProcessEnt.m_sPercentProcessorTime.Equals("") == true)
                        {
                            m_lvProcessList.Columns[2].TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                            // The CPU column alignment is set per item, so the last processed
                            // entry decides the alignment for the whole column.
                            lsviList.ImageIndex = 1;

	                        if (chkCPUusage.Checked == true)
	                        {
	                            bCPUErrors = true;
	
	                            if (m_bDebugMode == true)
	                            {
	                                AddStatus(2, "Missing % CPU usage value for process " +
	                                    entProcessEnt.m_sProcessName);
	                                CustomLogEntry("DisplayProcesses()[2]: Missing % CPU usage value for process " + 
                                       entProcessEnt.m_sProcessName);
	                            }
	
	                            LANDETROLog.LogEntry(LANDETROLogType.Error, "Missing % CPU usage value for process {0} [PID={1}]",
	                                entProcessEnt.m_sProcessName, entProcessEnt.m_sProcessID);
	
	                            lsviList.SubItems.Add("0%");
	                        }
	                        else
	                            lsviList.SubItems.Add("-");
                        }
                        else
                        {
                            // The characters of this constant, space and percent sign, are the
                            // ones trimmed from the end of the CPU value before conversion.
                            const string COLUMN = " %";

                            m_lvProcessList.Columns[2].TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
                            lsviList.SubItems.Add(String.Format("{0:0.##}%", entProcessEnt.m_sPercentProcessorTime));
                            lsviList.ImageIndex = 1;

                            // Flag the process when CPU monitoring is on and its usage exceeds the threshold
                            if (chkCPUMonitor.Checked == true)
                            {
                                // The value "12.5 %" trims to 12.5; with a threshold of 5 the item
                                // gets image 2 and an AliceBlue background, which replaces the
                                // yellow highlight.
                                if (Convert.ToDecimal(entProcessEnt.m_sPercentProcessorTime.TrimEnd(COLUMN.ToCharArray())) > nudThreshold.Value)
                                {
                                    lsviList.ImageIndex = 2;
                                    lsviList.BackColor = Color.AliceBlue;
                                }
                            }
                        }

                        // Convert working set size to MB for display purposes.
                        lsviList.SubItems.Add(String.Format("{0:0.##} Mb", entProcessEnt.m_dWorkingSetBytes / 1048576.0));

                        // Add percentage of total physical memory usage used by this process.
                        lsviList.SubItems.Add(String.Format("{0:0.##}%", entProcessEnt.m_dPercentPhysicalMem));

                        // Convert virtual bytes to MB for display.
                        lsviList.SubItems.Add(String.Format("{0:0.##} Mb", entProcessEnt.m_dVirtualBytes / 1048576.0));

                        // Add percentage of total virtual size used by this process.
                        lsviList.SubItems.Add(String.Format("{0:0.##}%", entProcessEnt.m_dPercentVirtualMem));

                        // Byte counts are divided by 1048576 to give megabytes: 52428800 bytes
                        // displays as "50 Mb".
                        lsviList.SubItems.Add(String.Format("{0:0.##} Mb", entProcessEnt.m_dTotalMemory / 1048576.0));

                        lsviList.SubItems.Add(String.Format("{0:0.##}%", entProcessEnt.m_dPercentTotalMem));

                        // Handle, thread and service values are added as the strings the entry
                        // already holds.
                        lsviList.SubItems.Add(entProcessEnt.m_sHandleCount);

                        lsviList.SubItems.Add(entProcessEnt.m_sThreadCount);

                        lsviList.SubItems.Add(entProcessEnt.m_sService);

                        if (chkModulePath.Checked == true)
                            lsviList.SubItems.Add(entProcessEnt.m_sExecutablePath);

                        // iTotalProcesses counts only the items that are displayed, and it indexes
                        // the next free buffer slot.
                        lsviBuffer[iTotalProcesses] = lsviList;
                        iTotalProcesses++;
                    }
                    else if (entProcessEnt == null)
                    {
                        LANDETROLog.LogEntry(LANDETROLogType.Error, "Process {0) [PID={1}] has ProcessEntry=null.",
                                      entProcessEnt.m_sProcessName, entProcessEnt.m_sProcessID);
                    }
                }

                // Missing CPU values are summarised once per refresh instead of once per process,
                // except in debug mode.
                if (bCPUErrors == true)
                {
                    if (m_bDebugMode == true)
                    {
                        AddStatus(3, "Some % CPU usage values could not be obtained.");
                        CustomLogEntry("DisplayProcesses()[3]: Error while obtaining some % CPU usage values.");
                    }

                    LANDETROLog.LogEntry(LANDETROLogType.Error, "Error while obtaining some % CPU usage values.");
                }

                // The flag is checked again because a Stop may have arrived while the items were
                // being built.
                if (m_bQuitProgram)
                    return;

                AddStatus(0, "Displaying process list...");

                // Add all list Items at once for a better/faster display
                if (!m_bQuitProgram)
                {
                    try
                    {
                        // Only the filled part of the buffer is copied: 40 entries with 5 hidden
                        // gives a 35-item array added in one AddRange call.
                        ListViewItem[] lsviItems = new ListViewItem[iTotalProcesses];
                        Array.Copy(lsviBuffer, lsviItems, iTotalProcesses);
                        m_lvProcessList.Items.AddRange(lsviItems);
                    }
                    catch
                    {/* NOP*/}

                    m_lvProcessList.Refresh();
                }

                if (!m_bQuitProgram)
                    AddStatus(0, "Total Processes = " + iTotalProcesses);
            }
            catch (Exception ex)
            {
                if (!m_bQuitProgram)
                {
                    if (m_bDebugMode == true)
                    {
                        AddStatus(3, "Error while displaying process list: " + ex.Message);
                        CustomLogEntry("DisplayProcesses()[4]: " + ex.Message);
                    }

                    LANDETROLog.LogEntry(LANDETROLogType.Error, "Error while displaying process list: {0}", ex.Message);

                    SwitchControls(1);
                }
            }
        }


        /// <summary>
        /// When custom logging is on, opens the file in append mode for each call, writes the local
        /// time and the message separated by a comma, and echoes the message to the console.
        /// </summary>
        private void CustomLogEntry(string sMessage)
        {
            if (m_bCustomLoggingMode == true)
            {
                StreamWriter swLog = new StreamWriter(m_sCustomLogFile, true);
                swLog.WriteLine("{0},{1}", DateTime.Now.ToString(), sMessage);
                swLog.Close();

                System.Console.WriteLine(sMessage);
            }
        }


        // Handles the control's accelerator keys
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning false leaves the key unhandled by this override.
            bool bProcessed = false;
            Accelerators action = Accelerators.Unspecified;

            // A fresh key object is used for the lookup, so a match depends on AcceleratorKey's
            // equality and hash code.
            AcceleratorKey keyActionPress = new AcceleratorKey(keyData);

            if (m_htAccelKeys.ContainsKey(keyActionPress) == true)
            {
                action = (Accelerators)m_htAccelKeys[keyActionPress];

                switch (action)
                {
                    case (Accelerators.Unspecified):
                        break;

                    // Return starts or stops a run only from an enabled hostname box; elsewhere
                    // the key is left unhandled.
                    case (Accelerators.Return):
                        if ((cmbHostname.Focused == true) && cmbHostname.Enabled)
                        {
                            btnRefresh_Click(null, null);
                            bProcessed = true;
                        }
                        break;

                    case (Accelerators.Hostname):
                        cmbHostname.Focus();
                        bProcessed = true;
                        break;

                    case (Accelerators.Retrieve):
                        chkCPUusage.Checked = !chkCPUusage.Checked;
                        bProcessed = true;
                        break;

                    case (Accelerators.HighlightMore):
                        chkCPUMonitor.Checked = !chkCPUMonitor.Checked;
                        bProcessed = true;
                        break;

                    case (Accelerators.Executable):
                        chkModulePath.Checked = !chkModulePath.Checked;
                        bProcessed = true;
                        break;

                    case (Accelerators.Refresh):
                        chkRefresh.Checked = !chkRefresh.Checked;
                        bProcessed = true;
                        break;

                    case (Accelerators.Connect):
                        chkCredentials.Checked = !chkCredentials.Checked;
                        bProcessed = true;
                        break;

                    case (Accelerators.Username):
                        txtUsername.Focus();
                        bProcessed = true;
                        break;

                    case (Accelerators.Password):
                        txtPassword.Focus();
                        bProcessed = true;
                        break;

                    case (Accelerators.HighlightNamed):
                        txtBlackList.Focus();
                        bProcessed = true;
                        break;

                    case (Accelerators.HideNamed):
                        txtWhiteList.Focus();
                        bProcessed = true;
                        break;

                    // Ctrl+S acts only while the Start/Stop button is enabled, so it cannot
                    // interrupt a stop that is already in progress.
                    case (Accelerators.StartStop):
                        if (btnRefresh.Enabled)
                        {
                            btnRefresh_Click(null, null);
                            bProcessed = true;
                        }
                        break;
                }
            }
            
            // True only for the shortcuts whose action ran.
            return bProcessed;
        }


        /// <summary>
        /// Toggles the options panel, doing the same work as OnShowOptionsArea or OnHideOptionsArea
        /// depending on the collapsed state.
        /// </summary>
        private void btnOptions_Click(object sender, EventArgs e)
        {
            if (dcOptions.LayoutSystem.Collapsed == true)
            {
                dcOptions.LayoutSystem.Collapsed = false;

                // The width adjustment is the same dock width minus 15 used by the show and hide
                // handlers, so all three stay consistent.
                m_lvProcessList.Size = new Size(m_lvProcessList.Size.Width - (dcOptions.Size.Width - 15), m_lvProcessList.Size.Height);
                m_rtbStatus.Size = new Size(m_rtbStatus.Size.Width - (dcOptions.Size.Width - 15), m_rtbStatus.Size.Height);

                btnOptions.FlatStyle = FlatStyle.Popup;
                m_cmActionsColl.Clear();
                m_cmActionsColl.Add("refresh", "Hide options area", false, new EventOnAction(OnHideOptionsArea));
            }
            else
            {
                dcOptions.LayoutSystem.Collapsed = true;

                m_lvProcessList.Size = new Size(m_lvProcessList.Size.Width + (dcOptions.Size.Width - 15), m_lvProcessList.Size.Height);
                m_rtbStatus.Size = new Size(m_rtbStatus.Size.Width + (dcOptions.Size.Width - 15), m_rtbStatus.Size.Height);

                btnOptions.FlatStyle = FlatStyle.System;
                m_cmActionsColl.Clear();
                m_cmActionsColl.Add("refresh", "Show options area", false, new EventOnAction(OnShowOptionsArea));
            }
        }


        /// <summary>
        /// Username and password inputs and their labels are enabled only while the credentials box
        /// is checked.
        /// </summary>
        private void chkCredentials_CheckedChanged(object sender, EventArgs e)
        {
            if (chkCredentials.Checked)
            {
                lblUsername.Enabled = true;
                txtUsername.Enabled = true;

                lblPassword.Enabled = true;
                txtPassword.Enabled = true;
            }
            else
            {
                lblUsername.Enabled = false;
                txtUsername.Enabled = false;

                lblPassword.Enabled = false;
                txtPassword.Enabled = false;
            }
        }


        /// <summary>
        /// Threshold monitoring needs CPU values, so its checkbox is enabled only when CPU usage
        /// collection is on. This also raises chkCPUMonitor_EnabledChanged.
        /// </summary>
        private void chkCPUusage_CheckedChanged(object sender, EventArgs e)
        {
            if (chkCPUusage.Checked)
                chkCPUMonitor.Enabled = true;
            else
                chkCPUMonitor.Enabled = false;
        }


        /// <summary>
        /// The threshold box and its label follow the monitor checkbox.
        /// </summary>
        private void chkCPUMonitor_CheckedChanged(object sender, EventArgs e)
        {
            if (chkCPUMonitor.Checked)
            {
                nudThreshold.Enabled = true;
                lblCPU.Enabled = true;
            }
            else
            {
                nudThreshold.Enabled = false;
                lblCPU.Enabled = false;
            }
        }


        /// <summary>
        /// Keeps the threshold controls disabled whenever the monitor checkbox itself is disabled,
        /// even if it is still checked.
        /// </summary>
        private void chkCPUMonitor_EnabledChanged(object sender, EventArgs e)
        {
            if (chkCPUMonitor.Enabled)
            {
                if (chkCPUMonitor.Checked)
                {
                    nudThreshold.Enabled = true;
                    lblCPU.Enabled = true;
                }
                else
                {
                    nudThreshold.Enabled = false;
                    lblCPU.Enabled = false;
                }
            }
            else
            {
                nudThreshold.Enabled = false;
                lblCPU.Enabled = false;
            }
        }


        /// <summary>
        /// Filtering and button enabling apply only while idle; during a run the hostname box is
        /// disabled anyway.
        /// </summary>
        private void cmbHostname_TextChanged(object sender, EventArgs e)
        {
            if (btnRefresh.Text.Equals("&Start"))
            {
                if (cmbHostname.Text.Trim().Equals(""))
                {
                    btnRefresh.Enabled = false;
                }
                else
                {
                    // Invalid characters are removed: "host*1" becomes "host1".
                    string text = GetValidString(cmbHostname.Text.Trim(), 0, m_sHostnameInvalidChars);

                    // Rewriting Text raises TextChanged again; the second pass finds nothing to
                    // strip, so the recursion stops.
                    if (cmbHostname.Text.Trim() != text)
                        cmbHostname.Text = text;

                    btnRefresh.Enabled = true;
                }
            }
        }


        /// <summary>
        /// Marking the event handled discards a key press that IsValidChar rejects in hostname
        /// mode.
        /// </summary>
        private void cmbHostname_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (IsValidChar((int)e.KeyChar, 0, m_sHostnameInvalidChars) == false)
                e.Handled = true;
            else
                e.Handled = false;
        }


        /// <summary>
        /// Strips non-digit characters from the current value's text and writes back only if
        /// something changed; "5" stays 5.
        /// </summary>
        private void nudThreshold_ValueChanged(object sender, EventArgs e)
        {
            string text = GetValidString(nudThreshold.Value.ToString(), 1, null);

            // Writing back only on a difference avoids re-raising ValueChanged without need.
            if (nudThreshold.Value.ToString() != text)
                nudThreshold.Value = Convert.ToDecimal(text);
        }


        /// <summary>
        /// On a rejected key the value is first clamped into Minimum..Maximum, then the key is
        /// discarded.
        /// </summary>
        private void nudThreshold_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (IsValidChar((int)e.KeyChar, 1, null) == false)
            {
                // With Minimum 5, a value below 5 becomes 5; the next line caps it at Maximum.
                nudThreshold.Value = (nudThreshold.Value < nudThreshold.Minimum ? nudThreshold.Minimum : nudThreshold.Value);
                nudThreshold.Value = (nudThreshold.Value > nudThreshold.Maximum ? nudThreshold.Maximum : nudThreshold.Value);

                e.Handled = true;
            }
            else
                e.Handled = false;
        }

        private void nudThreshold_Validated(object sender, EventArgs e)
        {
            string text = nudThreshold.Value.ToString();
        }


        /// <summary>
        /// Same digit filtering as nudThreshold_ValueChanged, applied to the refresh interval.
        /// </summary>
        private void nudSeconds_ValueChanged(object sender, EventArgs e)
        {
            string text = GetValidString(nudSeconds.Value.ToString(), 1, null);

            if (nudSeconds.Value.ToString() != text)
                nudSeconds.Value = Convert.ToDecimal(text);
        }


        /// <summary>
        /// Rejected keys are discarded; unlike the threshold handler, no clamping happens here.
        /// </summary>
        private void nudSeconds_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (IsValidChar((int)e.KeyChar, 1, null) == false)
                e.Handled = true;
            else
                e.Handled = false;
        }

        
        private void nudSeconds_Validated(object sender, EventArgs e)
        {
            string text = nudSeconds.Value.ToString();
        }


        // Processes current text and discards any invalid characters.
        private string GetValidString(string sValue, int iMode, string sInvalidChars)
        {
            // Builds the result one character at a time, keeping only characters that IsValidChar
            // accepts for the given mode. An empty input gives an empty string.
            string sValidText = "";

            for (int i = 0 ; i < sValue.Length ; i++)
                if (IsValidChar(sValue[i], iMode, sInvalidChars) == true)
                    sValidText += sValue[i];

            return sValidText;
        }


        // MODE = 0 --> Non-Numeric value (String)
        // MODE = 1 --> Numeric value (nudThreshold & nudSeconds NumericUpDown)
        private bool IsValidChar(int iValue, int iMode, string sInvalidChars)
        {
            // These codes are accepted in every mode before the mode-specific check.
            int[] iCommands = new int []{3, 8, 22, 24, 26};

            foreach (int iCommand in iCommands)
                if (iValue == iCommand)
                    return true;

            // A mode other than 0 or 1 rejects every character not in the list above.
            switch (iMode)
            {
                case (0): // String : Hostname

                    // Hostname mode rejects characters in sInvalidChars and characters in the
                    // OtherSymbol, OtherNotAssigned and Control categories; sInvalidChars must not
                    // be null here.
                    if ((sInvalidChars.IndexOf((char)iValue) == -1) && 
                        (Char.GetUnicodeCategory((char)iValue) != System.Globalization.UnicodeCategory.OtherSymbol) &&
                        (Char.GetUnicodeCategory((char)iValue) != System.Globalization.UnicodeCategory.OtherNotAssigned) &&
                        (Char.GetUnicodeCategory((char)iValue) != System.Globalization.UnicodeCategory.Control))
                        return true;

                    break;

                case (1): // Numeric : nudThreshold, nudSeconds

                    // Numeric mode accepts codes 1 to 30 and the digits 0 to 9, so a decimal point
                    // or minus sign is rejected.
                    if ((iValue > 0 && iValue < 31) ||
                        (iValue >= (int)'0' && iValue <= (int)'9'))
                        return true;

                    break;
            }

            return false;
        }
		#endregion

    }
}
