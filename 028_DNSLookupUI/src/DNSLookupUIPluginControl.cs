/*
 * Provides a user control where a host name or address is entered, checked and handed to a
 * background lookup worker, whose output is written back as coloured text into a read-only rich
 * text box. btnResolve_Click serves as both start and stop: it moves the host to the top of a
 * ten-entry history, saves settings, fills a DnsLookupThreadClass from the option checkboxes and
 * server list, and runs it on a new thread. The worker reports through m_thThread_Data and
 * m_thThread_Error, which move to the UI thread and restore the controls when a final or
 * terminated marker arrives or the stop flag is set. m_bThreadWorking and the worker's
 * m_bThreadStopped flag are shared between the button and those callbacks. Host history,
 * alternative servers and the default-server choice are kept as comma-joined settings strings,
 * loaded on Load and saved after each change.
 */
namespace DNSLookupUI
{
	using System;
	using System.Text;
	using System.IO;
	using System.Text.RegularExpressions;
	using System.Threading;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Microsoft.Win32;

	
	/// <summary>
	/// Summary description for DNSLookupUIPluginControl.
	/// </summary>
	public class DNSLookupUIPluginControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Localized message lookup; the constructor scopes it to the same module name that the
		/// settings code uses.
		/// </summary>
		internal nsmcrmi.ResStrings m_resStrings = new nsmcrmi.ResStrings();
		protected System.String m_strDNSServer;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.Button btnResolve;
		private System.Windows.Forms.ComboBox cmbHost;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Panel pnlBottom;
		private System.Windows.Forms.MenuItem menuItem3;
		/// <summary>
		/// Worker for the current or last lookup. A new one is built on each start and kept
		/// afterwards so that late callbacks can read its stop flag.
		/// </summary>
		public DNSLookupOP.DnsLookupThreadClass m_thDNSLookupThreadClassObj = null;
		public System.Threading.Thread m_thThreadDNSLookup = null;
		/// <summary>
		/// True from a start until UIEnable runs or the user presses Stop. It decides whether
		/// btnResolve starts a lookup or stops one.
		/// </summary>
		private bool m_bThreadWorking = false;
		/// <summary>
		/// Keeps the user-stop message from being printed more than once per lookup; it is reset at
		/// each start.
		/// </summary>
		public bool m_bOperationStoppedByUserShown = false;
		private TD.SandDock.SandDockManager sandDockManager1;
		private TD.SandDock.DockContainer leftSandDock;
		private TD.SandDock.DockContainer rightSandDock;
		private TD.SandDock.DockContainer bottomSandDock;
		private TD.SandDock.DockContainer topSandDock;
		public TD.SandDock.DockControl dockCntrlOptions;
		private System.Windows.Forms.TabControl tabCntrlOptions;
		private System.Windows.Forms.TabPage tabPageGeneral;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnAlternative;
		private System.Windows.Forms.ListBox lstAlternative;
		private System.Windows.Forms.TextBox edAlternative;
		private System.Windows.Forms.RadioButton rbAltServer;
		private System.Windows.Forms.RadioButton rbDefServer;
		private System.Windows.Forms.Label lblDNSServers;
		private System.Windows.Forms.CheckBox ckNS;
		private System.Windows.Forms.CheckBox ckMX;
		private System.Windows.Forms.CheckBox ckAliases;
		private System.Windows.Forms.CheckBox ckHost;
		private System.Windows.Forms.CheckBox ckBasic;
		private System.Windows.Forms.Label lblRetrieve;
		private System.Windows.Forms.RichTextBox reDNS;
		private System.Windows.Forms.GroupBox grpboxStyle;
		private ContextMenu cmnReDns;
		private MenuItem mniCopySelected;
		private MenuItem mniCopyAll;
		private MenuItem mniClear;
		private ContextMenu cmnLstAlternative;
		private MenuItem mnc2iRemove;
		private MenuItem mnc2iClear;
		private MenuItem menuItem4;
		private MenuItem mnc2iImport;
		private MenuItem mnc2iExport;
		private System.ComponentModel.IContainer components;
		public DNSLookupUIPluginControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_resStrings.SetModule("pldnslookupui");
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DNSLookupUIPluginControl));
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.pnlTop = new System.Windows.Forms.Panel();
			this.btnResolve = new System.Windows.Forms.Button();
			this.cmbHost = new System.Windows.Forms.ComboBox();
			this.lblDescription = new System.Windows.Forms.Label();
			this.grpboxStyle = new System.Windows.Forms.GroupBox();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.reDNS = new System.Windows.Forms.RichTextBox();
			this.cmnReDns = new System.Windows.Forms.ContextMenu();
			this.mniCopySelected = new System.Windows.Forms.MenuItem();
			this.mniCopyAll = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.mniClear = new System.Windows.Forms.MenuItem();
			this.sandDockManager1 = new TD.SandDock.SandDockManager();
			this.leftSandDock = new TD.SandDock.DockContainer();
			this.rightSandDock = new TD.SandDock.DockContainer();
			this.dockCntrlOptions = new TD.SandDock.DockControl();
			this.tabCntrlOptions = new System.Windows.Forms.TabControl();
			this.tabPageGeneral = new System.Windows.Forms.TabPage();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnAlternative = new System.Windows.Forms.Button();
			this.lstAlternative = new System.Windows.Forms.ListBox();
			this.cmnLstAlternative = new System.Windows.Forms.ContextMenu();
			this.mnc2iRemove = new System.Windows.Forms.MenuItem();
			this.mnc2iClear = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.mnc2iImport = new System.Windows.Forms.MenuItem();
			this.mnc2iExport = new System.Windows.Forms.MenuItem();
			this.edAlternative = new System.Windows.Forms.TextBox();
			this.rbAltServer = new System.Windows.Forms.RadioButton();
			this.rbDefServer = new System.Windows.Forms.RadioButton();
			this.lblDNSServers = new System.Windows.Forms.Label();
			this.ckNS = new System.Windows.Forms.CheckBox();
			this.ckMX = new System.Windows.Forms.CheckBox();
			this.ckAliases = new System.Windows.Forms.CheckBox();
			this.ckHost = new System.Windows.Forms.CheckBox();
			this.ckBasic = new System.Windows.Forms.CheckBox();
			this.lblRetrieve = new System.Windows.Forms.Label();
			this.bottomSandDock = new TD.SandDock.DockContainer();
			this.topSandDock = new TD.SandDock.DockContainer();
			this.pnlTop.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			this.rightSandDock.SuspendLayout();
			this.dockCntrlOptions.SuspendLayout();
			this.tabCntrlOptions.SuspendLayout();
			this.tabPageGeneral.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageList
			// 
			this.imageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList.ImageSize")));
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// pnlTop
			// 
			this.pnlTop.AccessibleDescription = resources.GetString("pnlTop.AccessibleDescription");
			this.pnlTop.AccessibleName = resources.GetString("pnlTop.AccessibleName");
			this.pnlTop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlTop.Anchor")));
			this.pnlTop.AutoScroll = ((bool)(resources.GetObject("pnlTop.AutoScroll")));
			this.pnlTop.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlTop.AutoScrollMargin")));
			this.pnlTop.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlTop.AutoScrollMinSize")));
			this.pnlTop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlTop.BackgroundImage")));
			this.pnlTop.Controls.Add(this.btnResolve);
			this.pnlTop.Controls.Add(this.cmbHost);
			this.pnlTop.Controls.Add(this.lblDescription);
			this.pnlTop.Controls.Add(this.grpboxStyle);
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
			// btnResolve
			// 
			this.btnResolve.AccessibleDescription = resources.GetString("btnResolve.AccessibleDescription");
			this.btnResolve.AccessibleName = resources.GetString("btnResolve.AccessibleName");
			this.btnResolve.AccessibleRole = ((System.Windows.Forms.AccessibleRole)(resources.GetObject("btnResolve.AccessibleRole")));
			this.btnResolve.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnResolve.Anchor")));
			this.btnResolve.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnResolve.BackgroundImage")));
			this.btnResolve.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnResolve.Dock")));
			this.btnResolve.Enabled = ((bool)(resources.GetObject("btnResolve.Enabled")));
			this.btnResolve.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnResolve.FlatStyle")));
			this.btnResolve.Font = ((System.Drawing.Font)(resources.GetObject("btnResolve.Font")));
			this.btnResolve.Image = ((System.Drawing.Image)(resources.GetObject("btnResolve.Image")));
			this.btnResolve.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnResolve.ImageAlign")));
			this.btnResolve.ImageIndex = ((int)(resources.GetObject("btnResolve.ImageIndex")));
			this.btnResolve.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnResolve.ImeMode")));
			this.btnResolve.Location = ((System.Drawing.Point)(resources.GetObject("btnResolve.Location")));
			this.btnResolve.Name = "btnResolve";
			this.btnResolve.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnResolve.RightToLeft")));
			this.btnResolve.Size = ((System.Drawing.Size)(resources.GetObject("btnResolve.Size")));
			this.btnResolve.TabIndex = ((int)(resources.GetObject("btnResolve.TabIndex")));
			this.btnResolve.Text = resources.GetString("btnResolve.Text");
			this.btnResolve.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnResolve.TextAlign")));
			this.btnResolve.Visible = ((bool)(resources.GetObject("btnResolve.Visible")));
			this.btnResolve.Click += new System.EventHandler(this.btnResolve_Click);
			// 
			// cmbHost
			// 
			this.cmbHost.AccessibleDescription = resources.GetString("cmbHost.AccessibleDescription");
			this.cmbHost.AccessibleName = resources.GetString("cmbHost.AccessibleName");
			this.cmbHost.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmbHost.Anchor")));
			this.cmbHost.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbHost.BackgroundImage")));
			this.cmbHost.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmbHost.Dock")));
			this.cmbHost.Enabled = ((bool)(resources.GetObject("cmbHost.Enabled")));
			this.cmbHost.Font = ((System.Drawing.Font)(resources.GetObject("cmbHost.Font")));
			this.cmbHost.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmbHost.ImeMode")));
			this.cmbHost.IntegralHeight = ((bool)(resources.GetObject("cmbHost.IntegralHeight")));
			this.cmbHost.ItemHeight = ((int)(resources.GetObject("cmbHost.ItemHeight")));
			this.cmbHost.Location = ((System.Drawing.Point)(resources.GetObject("cmbHost.Location")));
			this.cmbHost.MaxDropDownItems = ((int)(resources.GetObject("cmbHost.MaxDropDownItems")));
			this.cmbHost.MaxLength = ((int)(resources.GetObject("cmbHost.MaxLength")));
			this.cmbHost.Name = "cmbHost";
			this.cmbHost.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmbHost.RightToLeft")));
			this.cmbHost.Size = ((System.Drawing.Size)(resources.GetObject("cmbHost.Size")));
			this.cmbHost.TabIndex = ((int)(resources.GetObject("cmbHost.TabIndex")));
			this.cmbHost.Text = resources.GetString("cmbHost.Text");
			this.cmbHost.Visible = ((bool)(resources.GetObject("cmbHost.Visible")));
			this.cmbHost.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbHost_KeyDown);
			this.cmbHost.TextChanged += new System.EventHandler(this.cmbHost_TextChanged);
			// 
			// lblDescription
			// 
			this.lblDescription.AccessibleDescription = resources.GetString("lblDescription.AccessibleDescription");
			this.lblDescription.AccessibleName = resources.GetString("lblDescription.AccessibleName");
			this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDescription.Anchor")));
			this.lblDescription.AutoSize = ((bool)(resources.GetObject("lblDescription.AutoSize")));
			this.lblDescription.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDescription.Dock")));
			this.lblDescription.Enabled = ((bool)(resources.GetObject("lblDescription.Enabled")));
			this.lblDescription.Font = ((System.Drawing.Font)(resources.GetObject("lblDescription.Font")));
			this.lblDescription.Image = ((System.Drawing.Image)(resources.GetObject("lblDescription.Image")));
			this.lblDescription.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDescription.ImageAlign")));
			this.lblDescription.ImageIndex = ((int)(resources.GetObject("lblDescription.ImageIndex")));
			this.lblDescription.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDescription.ImeMode")));
			this.lblDescription.Location = ((System.Drawing.Point)(resources.GetObject("lblDescription.Location")));
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDescription.RightToLeft")));
			this.lblDescription.Size = ((System.Drawing.Size)(resources.GetObject("lblDescription.Size")));
			this.lblDescription.TabIndex = ((int)(resources.GetObject("lblDescription.TabIndex")));
			this.lblDescription.Text = resources.GetString("lblDescription.Text");
			this.lblDescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDescription.TextAlign")));
			this.lblDescription.Visible = ((bool)(resources.GetObject("lblDescription.Visible")));
			// 
			// grpboxStyle
			// 
			this.grpboxStyle.AccessibleDescription = resources.GetString("grpboxStyle.AccessibleDescription");
			this.grpboxStyle.AccessibleName = resources.GetString("grpboxStyle.AccessibleName");
			this.grpboxStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpboxStyle.Anchor")));
			this.grpboxStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpboxStyle.BackgroundImage")));
			this.grpboxStyle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpboxStyle.Dock")));
			this.grpboxStyle.Enabled = ((bool)(resources.GetObject("grpboxStyle.Enabled")));
			this.grpboxStyle.Font = ((System.Drawing.Font)(resources.GetObject("grpboxStyle.Font")));
			this.grpboxStyle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpboxStyle.ImeMode")));
			this.grpboxStyle.Location = ((System.Drawing.Point)(resources.GetObject("grpboxStyle.Location")));
			this.grpboxStyle.Name = "grpboxStyle";
			this.grpboxStyle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpboxStyle.RightToLeft")));
			this.grpboxStyle.Size = ((System.Drawing.Size)(resources.GetObject("grpboxStyle.Size")));
			this.grpboxStyle.TabIndex = ((int)(resources.GetObject("grpboxStyle.TabIndex")));
			this.grpboxStyle.TabStop = false;
			this.grpboxStyle.Text = resources.GetString("grpboxStyle.Text");
			this.grpboxStyle.Visible = ((bool)(resources.GetObject("grpboxStyle.Visible")));
			// 
			// pnlBottom
			// 
			this.pnlBottom.AccessibleDescription = resources.GetString("pnlBottom.AccessibleDescription");
			this.pnlBottom.AccessibleName = resources.GetString("pnlBottom.AccessibleName");
			this.pnlBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlBottom.Anchor")));
			this.pnlBottom.AutoScroll = ((bool)(resources.GetObject("pnlBottom.AutoScroll")));
			this.pnlBottom.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlBottom.AutoScrollMargin")));
			this.pnlBottom.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlBottom.AutoScrollMinSize")));
			this.pnlBottom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlBottom.BackgroundImage")));
			this.pnlBottom.Controls.Add(this.reDNS);
			this.pnlBottom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlBottom.Dock")));
			this.pnlBottom.Enabled = ((bool)(resources.GetObject("pnlBottom.Enabled")));
			this.pnlBottom.Font = ((System.Drawing.Font)(resources.GetObject("pnlBottom.Font")));
			this.pnlBottom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlBottom.ImeMode")));
			this.pnlBottom.Location = ((System.Drawing.Point)(resources.GetObject("pnlBottom.Location")));
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlBottom.RightToLeft")));
			this.pnlBottom.Size = ((System.Drawing.Size)(resources.GetObject("pnlBottom.Size")));
			this.pnlBottom.TabIndex = ((int)(resources.GetObject("pnlBottom.TabIndex")));
			this.pnlBottom.Text = resources.GetString("pnlBottom.Text");
			this.pnlBottom.Visible = ((bool)(resources.GetObject("pnlBottom.Visible")));
			// 
			// reDNS
			// 
			this.reDNS.AccessibleDescription = resources.GetString("reDNS.AccessibleDescription");
			this.reDNS.AccessibleName = resources.GetString("reDNS.AccessibleName");
			this.reDNS.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("reDNS.Anchor")));
			this.reDNS.AutoSize = ((bool)(resources.GetObject("reDNS.AutoSize")));
			this.reDNS.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("reDNS.BackgroundImage")));
			this.reDNS.BulletIndent = ((int)(resources.GetObject("reDNS.BulletIndent")));
			this.reDNS.ContextMenu = this.cmnReDns;
			this.reDNS.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("reDNS.Dock")));
			this.reDNS.Enabled = ((bool)(resources.GetObject("reDNS.Enabled")));
			this.reDNS.Font = ((System.Drawing.Font)(resources.GetObject("reDNS.Font")));
			this.reDNS.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("reDNS.ImeMode")));
			this.reDNS.Location = ((System.Drawing.Point)(resources.GetObject("reDNS.Location")));
			this.reDNS.MaxLength = ((int)(resources.GetObject("reDNS.MaxLength")));
			this.reDNS.Multiline = ((bool)(resources.GetObject("reDNS.Multiline")));
			this.reDNS.Name = "reDNS";
			this.reDNS.ReadOnly = true;
			this.reDNS.RightMargin = ((int)(resources.GetObject("reDNS.RightMargin")));
			this.reDNS.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("reDNS.RightToLeft")));
			this.reDNS.ScrollBars = ((System.Windows.Forms.RichTextBoxScrollBars)(resources.GetObject("reDNS.ScrollBars")));
			this.reDNS.Size = ((System.Drawing.Size)(resources.GetObject("reDNS.Size")));
			this.reDNS.TabIndex = ((int)(resources.GetObject("reDNS.TabIndex")));
			this.reDNS.Text = resources.GetString("reDNS.Text");
			this.reDNS.Visible = ((bool)(resources.GetObject("reDNS.Visible")));
			this.reDNS.WordWrap = ((bool)(resources.GetObject("reDNS.WordWrap")));
			this.reDNS.ZoomFactor = ((float)(resources.GetObject("reDNS.ZoomFactor")));
			// 
			// cmnReDns
			// 
			this.cmnReDns.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.mniCopySelected,
																					 this.mniCopyAll,
																					 this.menuItem3,
																					 this.mniClear});
			this.cmnReDns.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmnReDns.RightToLeft")));
			this.cmnReDns.Popup += new System.EventHandler(this.cmnReDns_Popup);
			// 
			// mniCopySelected
			// 
			this.mniCopySelected.Enabled = ((bool)(resources.GetObject("mniCopySelected.Enabled")));
			this.mniCopySelected.Index = 0;
			this.mniCopySelected.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mniCopySelected.Shortcut")));
			this.mniCopySelected.ShowShortcut = ((bool)(resources.GetObject("mniCopySelected.ShowShortcut")));
			this.mniCopySelected.Text = resources.GetString("mniCopySelected.Text");
			this.mniCopySelected.Visible = ((bool)(resources.GetObject("mniCopySelected.Visible")));
			this.mniCopySelected.Click += new System.EventHandler(this.mniCopySelected_Click);
			// 
			// mniCopyAll
			// 
			this.mniCopyAll.Enabled = ((bool)(resources.GetObject("mniCopyAll.Enabled")));
			this.mniCopyAll.Index = 1;
			this.mniCopyAll.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mniCopyAll.Shortcut")));
			this.mniCopyAll.ShowShortcut = ((bool)(resources.GetObject("mniCopyAll.ShowShortcut")));
			this.mniCopyAll.Text = resources.GetString("mniCopyAll.Text");
			this.mniCopyAll.Visible = ((bool)(resources.GetObject("mniCopyAll.Visible")));
			this.mniCopyAll.Click += new System.EventHandler(this.mniCopyAll_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Enabled = ((bool)(resources.GetObject("menuItem3.Enabled")));
			this.menuItem3.Index = 2;
			this.menuItem3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem3.Shortcut")));
			this.menuItem3.ShowShortcut = ((bool)(resources.GetObject("menuItem3.ShowShortcut")));
			this.menuItem3.Text = resources.GetString("menuItem3.Text");
			this.menuItem3.Visible = ((bool)(resources.GetObject("menuItem3.Visible")));
			// 
			// mniClear
			// 
			this.mniClear.Enabled = ((bool)(resources.GetObject("mniClear.Enabled")));
			this.mniClear.Index = 3;
			this.mniClear.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mniClear.Shortcut")));
			this.mniClear.ShowShortcut = ((bool)(resources.GetObject("mniClear.ShowShortcut")));
			this.mniClear.Text = resources.GetString("mniClear.Text");
			this.mniClear.Visible = ((bool)(resources.GetObject("mniClear.Visible")));
			this.mniClear.Click += new System.EventHandler(this.mniClear_Click);
			// 
			// sandDockManager1
			// 
			this.sandDockManager1.DockingHints = TD.SandDock.DockingHints.None;
			this.sandDockManager1.OwnerForm = null;
			this.sandDockManager1.Renderer = new TD.SandDock.Rendering.EverettRenderer();
			// 
			// leftSandDock
			// 
			this.leftSandDock.AccessibleDescription = resources.GetString("leftSandDock.AccessibleDescription");
			this.leftSandDock.AccessibleName = resources.GetString("leftSandDock.AccessibleName");
			this.leftSandDock.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("leftSandDock.Anchor")));
			this.leftSandDock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("leftSandDock.BackgroundImage")));
			this.leftSandDock.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("leftSandDock.Dock")));
			this.leftSandDock.Enabled = ((bool)(resources.GetObject("leftSandDock.Enabled")));
			this.leftSandDock.Font = ((System.Drawing.Font)(resources.GetObject("leftSandDock.Font")));
			this.leftSandDock.Guid = new System.Guid("7107ab6a-0cd0-4bc1-815d-939db1260c42");
			this.leftSandDock.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("leftSandDock.ImeMode")));
			this.leftSandDock.LayoutSystem = new TD.SandDock.SplitLayoutSystem(250, 400);
			this.leftSandDock.Location = ((System.Drawing.Point)(resources.GetObject("leftSandDock.Location")));
			this.leftSandDock.Manager = this.sandDockManager1;
			this.leftSandDock.Name = "leftSandDock";
			this.leftSandDock.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("leftSandDock.RightToLeft")));
			this.leftSandDock.Size = ((System.Drawing.Size)(resources.GetObject("leftSandDock.Size")));
			this.leftSandDock.TabIndex = ((int)(resources.GetObject("leftSandDock.TabIndex")));
			this.leftSandDock.Text = resources.GetString("leftSandDock.Text");
			this.leftSandDock.Visible = ((bool)(resources.GetObject("leftSandDock.Visible")));
			// 
			// rightSandDock
			// 
			this.rightSandDock.AccessibleDescription = resources.GetString("rightSandDock.AccessibleDescription");
			this.rightSandDock.AccessibleName = resources.GetString("rightSandDock.AccessibleName");
			this.rightSandDock.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rightSandDock.Anchor")));
			this.rightSandDock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rightSandDock.BackgroundImage")));
			this.rightSandDock.Controls.Add(this.dockCntrlOptions);
			this.rightSandDock.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rightSandDock.Dock")));
			this.rightSandDock.DockingHints = TD.SandDock.DockingHints.None;
			this.rightSandDock.Enabled = ((bool)(resources.GetObject("rightSandDock.Enabled")));
			this.rightSandDock.Font = ((System.Drawing.Font)(resources.GetObject("rightSandDock.Font")));
			this.rightSandDock.Guid = new System.Guid("9dbb14c7-e7b9-4dff-bcbe-b2fa3852bbbe");
			this.rightSandDock.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rightSandDock.ImeMode")));
			this.rightSandDock.LayoutSystem = new TD.SandDock.SplitLayoutSystem(250, 400, System.Windows.Forms.Orientation.Horizontal, new TD.SandDock.LayoutSystemBase[] {
																																							   new TD.SandDock.ControlLayoutSystem(281, 418, new TD.SandDock.DockControl[] {
																																																											   this.dockCntrlOptions})});
			this.rightSandDock.Location = ((System.Drawing.Point)(resources.GetObject("rightSandDock.Location")));
			this.rightSandDock.Manager = this.sandDockManager1;
			this.rightSandDock.MaximumSize = 281;
			this.rightSandDock.MinimumSize = 281;
			this.rightSandDock.Name = "rightSandDock";
			this.rightSandDock.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rightSandDock.RightToLeft")));
			this.rightSandDock.Size = ((System.Drawing.Size)(resources.GetObject("rightSandDock.Size")));
			this.rightSandDock.Sizable = false;
			this.rightSandDock.TabIndex = ((int)(resources.GetObject("rightSandDock.TabIndex")));
			this.rightSandDock.Text = resources.GetString("rightSandDock.Text");
			this.rightSandDock.Visible = ((bool)(resources.GetObject("rightSandDock.Visible")));
			// 
			// dockCntrlOptions
			// 
			this.dockCntrlOptions.AccessibleDescription = resources.GetString("dockCntrlOptions.AccessibleDescription");
			this.dockCntrlOptions.AccessibleName = resources.GetString("dockCntrlOptions.AccessibleName");
			this.dockCntrlOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dockCntrlOptions.Anchor")));
			this.dockCntrlOptions.AutoScroll = ((bool)(resources.GetObject("dockCntrlOptions.AutoScroll")));
			this.dockCntrlOptions.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("dockCntrlOptions.AutoScrollMargin")));
			this.dockCntrlOptions.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("dockCntrlOptions.AutoScrollMinSize")));
			this.dockCntrlOptions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dockCntrlOptions.BackgroundImage")));
			this.dockCntrlOptions.Closable = false;
			this.dockCntrlOptions.Controls.Add(this.tabCntrlOptions);
			this.dockCntrlOptions.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dockCntrlOptions.Dock")));
			this.dockCntrlOptions.Enabled = ((bool)(resources.GetObject("dockCntrlOptions.Enabled")));
			this.dockCntrlOptions.Font = ((System.Drawing.Font)(resources.GetObject("dockCntrlOptions.Font")));
			this.dockCntrlOptions.Guid = new System.Guid("aa8a7c0d-8517-4be1-8c3b-cf295182f6ae");
			this.dockCntrlOptions.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dockCntrlOptions.ImeMode")));
			this.dockCntrlOptions.Location = ((System.Drawing.Point)(resources.GetObject("dockCntrlOptions.Location")));
			this.dockCntrlOptions.Name = "dockCntrlOptions";
			this.dockCntrlOptions.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dockCntrlOptions.RightToLeft")));
			this.dockCntrlOptions.Size = ((System.Drawing.Size)(resources.GetObject("dockCntrlOptions.Size")));
			this.dockCntrlOptions.TabIndex = ((int)(resources.GetObject("dockCntrlOptions.TabIndex")));
			this.dockCntrlOptions.TabText = resources.GetString("dockCntrlOptions.TabText");
			this.dockCntrlOptions.Text = resources.GetString("dockCntrlOptions.Text");
			this.dockCntrlOptions.ToolTipText = resources.GetString("dockCntrlOptions.ToolTipText");
			this.dockCntrlOptions.Visible = ((bool)(resources.GetObject("dockCntrlOptions.Visible")));
			// 
			// tabCntrlOptions
			// 
			this.tabCntrlOptions.AccessibleDescription = resources.GetString("tabCntrlOptions.AccessibleDescription");
			this.tabCntrlOptions.AccessibleName = resources.GetString("tabCntrlOptions.AccessibleName");
			this.tabCntrlOptions.Alignment = ((System.Windows.Forms.TabAlignment)(resources.GetObject("tabCntrlOptions.Alignment")));
			this.tabCntrlOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabCntrlOptions.Anchor")));
			this.tabCntrlOptions.Appearance = ((System.Windows.Forms.TabAppearance)(resources.GetObject("tabCntrlOptions.Appearance")));
			this.tabCntrlOptions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabCntrlOptions.BackgroundImage")));
			this.tabCntrlOptions.Controls.Add(this.tabPageGeneral);
			this.tabCntrlOptions.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabCntrlOptions.Dock")));
			this.tabCntrlOptions.Enabled = ((bool)(resources.GetObject("tabCntrlOptions.Enabled")));
			this.tabCntrlOptions.Font = ((System.Drawing.Font)(resources.GetObject("tabCntrlOptions.Font")));
			this.tabCntrlOptions.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabCntrlOptions.ImeMode")));
			this.tabCntrlOptions.ItemSize = ((System.Drawing.Size)(resources.GetObject("tabCntrlOptions.ItemSize")));
			this.tabCntrlOptions.Location = ((System.Drawing.Point)(resources.GetObject("tabCntrlOptions.Location")));
			this.tabCntrlOptions.Name = "tabCntrlOptions";
			this.tabCntrlOptions.Padding = ((System.Drawing.Point)(resources.GetObject("tabCntrlOptions.Padding")));
			this.tabCntrlOptions.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabCntrlOptions.RightToLeft")));
			this.tabCntrlOptions.SelectedIndex = 0;
			this.tabCntrlOptions.ShowToolTips = ((bool)(resources.GetObject("tabCntrlOptions.ShowToolTips")));
			this.tabCntrlOptions.Size = ((System.Drawing.Size)(resources.GetObject("tabCntrlOptions.Size")));
			this.tabCntrlOptions.TabIndex = ((int)(resources.GetObject("tabCntrlOptions.TabIndex")));
			this.tabCntrlOptions.Text = resources.GetString("tabCntrlOptions.Text");
			this.tabCntrlOptions.Visible = ((bool)(resources.GetObject("tabCntrlOptions.Visible")));
			// 
			// tabPageGeneral
			// 
			this.tabPageGeneral.AccessibleDescription = resources.GetString("tabPageGeneral.AccessibleDescription");
			this.tabPageGeneral.AccessibleName = resources.GetString("tabPageGeneral.AccessibleName");
			this.tabPageGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageGeneral.Anchor")));
			this.tabPageGeneral.AutoScroll = ((bool)(resources.GetObject("tabPageGeneral.AutoScroll")));
			this.tabPageGeneral.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageGeneral.AutoScrollMargin")));
			this.tabPageGeneral.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageGeneral.AutoScrollMinSize")));
			this.tabPageGeneral.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageGeneral.BackgroundImage")));
			this.tabPageGeneral.Controls.Add(this.btnRemove);
			this.tabPageGeneral.Controls.Add(this.btnAlternative);
			this.tabPageGeneral.Controls.Add(this.lstAlternative);
			this.tabPageGeneral.Controls.Add(this.edAlternative);
			this.tabPageGeneral.Controls.Add(this.rbAltServer);
			this.tabPageGeneral.Controls.Add(this.rbDefServer);
			this.tabPageGeneral.Controls.Add(this.lblDNSServers);
			this.tabPageGeneral.Controls.Add(this.ckNS);
			this.tabPageGeneral.Controls.Add(this.ckMX);
			this.tabPageGeneral.Controls.Add(this.ckAliases);
			this.tabPageGeneral.Controls.Add(this.ckHost);
			this.tabPageGeneral.Controls.Add(this.ckBasic);
			this.tabPageGeneral.Controls.Add(this.lblRetrieve);
			this.tabPageGeneral.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageGeneral.Dock")));
			this.tabPageGeneral.Enabled = ((bool)(resources.GetObject("tabPageGeneral.Enabled")));
			this.tabPageGeneral.Font = ((System.Drawing.Font)(resources.GetObject("tabPageGeneral.Font")));
			this.tabPageGeneral.ImageIndex = ((int)(resources.GetObject("tabPageGeneral.ImageIndex")));
			this.tabPageGeneral.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageGeneral.ImeMode")));
			this.tabPageGeneral.Location = ((System.Drawing.Point)(resources.GetObject("tabPageGeneral.Location")));
			this.tabPageGeneral.Name = "tabPageGeneral";
			this.tabPageGeneral.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageGeneral.RightToLeft")));
			this.tabPageGeneral.Size = ((System.Drawing.Size)(resources.GetObject("tabPageGeneral.Size")));
			this.tabPageGeneral.TabIndex = ((int)(resources.GetObject("tabPageGeneral.TabIndex")));
			this.tabPageGeneral.Text = resources.GetString("tabPageGeneral.Text");
			this.tabPageGeneral.ToolTipText = resources.GetString("tabPageGeneral.ToolTipText");
			this.tabPageGeneral.Visible = ((bool)(resources.GetObject("tabPageGeneral.Visible")));
			// 
			// btnRemove
			// 
			this.btnRemove.AccessibleDescription = resources.GetString("btnRemove.AccessibleDescription");
			this.btnRemove.AccessibleName = resources.GetString("btnRemove.AccessibleName");
			this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnRemove.Anchor")));
			this.btnRemove.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRemove.BackgroundImage")));
			this.btnRemove.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnRemove.Dock")));
			this.btnRemove.Enabled = ((bool)(resources.GetObject("btnRemove.Enabled")));
			this.btnRemove.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnRemove.FlatStyle")));
			this.btnRemove.Font = ((System.Drawing.Font)(resources.GetObject("btnRemove.Font")));
			this.btnRemove.Image = ((System.Drawing.Image)(resources.GetObject("btnRemove.Image")));
			this.btnRemove.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnRemove.ImageAlign")));
			this.btnRemove.ImageIndex = ((int)(resources.GetObject("btnRemove.ImageIndex")));
			this.btnRemove.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnRemove.ImeMode")));
			this.btnRemove.Location = ((System.Drawing.Point)(resources.GetObject("btnRemove.Location")));
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnRemove.RightToLeft")));
			this.btnRemove.Size = ((System.Drawing.Size)(resources.GetObject("btnRemove.Size")));
			this.btnRemove.TabIndex = ((int)(resources.GetObject("btnRemove.TabIndex")));
			this.btnRemove.Text = resources.GetString("btnRemove.Text");
			this.btnRemove.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnRemove.TextAlign")));
			this.btnRemove.Visible = ((bool)(resources.GetObject("btnRemove.Visible")));
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnAlternative
			// 
			this.btnAlternative.AccessibleDescription = resources.GetString("btnAlternative.AccessibleDescription");
			this.btnAlternative.AccessibleName = resources.GetString("btnAlternative.AccessibleName");
			this.btnAlternative.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnAlternative.Anchor")));
			this.btnAlternative.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAlternative.BackgroundImage")));
			this.btnAlternative.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnAlternative.Dock")));
			this.btnAlternative.Enabled = ((bool)(resources.GetObject("btnAlternative.Enabled")));
			this.btnAlternative.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnAlternative.FlatStyle")));
			this.btnAlternative.Font = ((System.Drawing.Font)(resources.GetObject("btnAlternative.Font")));
			this.btnAlternative.Image = ((System.Drawing.Image)(resources.GetObject("btnAlternative.Image")));
			this.btnAlternative.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnAlternative.ImageAlign")));
			this.btnAlternative.ImageIndex = ((int)(resources.GetObject("btnAlternative.ImageIndex")));
			this.btnAlternative.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnAlternative.ImeMode")));
			this.btnAlternative.Location = ((System.Drawing.Point)(resources.GetObject("btnAlternative.Location")));
			this.btnAlternative.Name = "btnAlternative";
			this.btnAlternative.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnAlternative.RightToLeft")));
			this.btnAlternative.Size = ((System.Drawing.Size)(resources.GetObject("btnAlternative.Size")));
			this.btnAlternative.TabIndex = ((int)(resources.GetObject("btnAlternative.TabIndex")));
			this.btnAlternative.Text = resources.GetString("btnAlternative.Text");
			this.btnAlternative.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnAlternative.TextAlign")));
			this.btnAlternative.Visible = ((bool)(resources.GetObject("btnAlternative.Visible")));
			this.btnAlternative.Click += new System.EventHandler(this.btnAlternative_Click);
			// 
			// lstAlternative
			// 
			this.lstAlternative.AccessibleDescription = resources.GetString("lstAlternative.AccessibleDescription");
			this.lstAlternative.AccessibleName = resources.GetString("lstAlternative.AccessibleName");
			this.lstAlternative.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lstAlternative.Anchor")));
			this.lstAlternative.BackColor = System.Drawing.SystemColors.Control;
			this.lstAlternative.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lstAlternative.BackgroundImage")));
			this.lstAlternative.ColumnWidth = ((int)(resources.GetObject("lstAlternative.ColumnWidth")));
			this.lstAlternative.ContextMenu = this.cmnLstAlternative;
			this.lstAlternative.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lstAlternative.Dock")));
			this.lstAlternative.Enabled = ((bool)(resources.GetObject("lstAlternative.Enabled")));
			this.lstAlternative.Font = ((System.Drawing.Font)(resources.GetObject("lstAlternative.Font")));
			this.lstAlternative.HorizontalExtent = ((int)(resources.GetObject("lstAlternative.HorizontalExtent")));
			this.lstAlternative.HorizontalScrollbar = ((bool)(resources.GetObject("lstAlternative.HorizontalScrollbar")));
			this.lstAlternative.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lstAlternative.ImeMode")));
			this.lstAlternative.IntegralHeight = ((bool)(resources.GetObject("lstAlternative.IntegralHeight")));
			this.lstAlternative.ItemHeight = ((int)(resources.GetObject("lstAlternative.ItemHeight")));
			this.lstAlternative.Location = ((System.Drawing.Point)(resources.GetObject("lstAlternative.Location")));
			this.lstAlternative.Name = "lstAlternative";
			this.lstAlternative.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lstAlternative.RightToLeft")));
			this.lstAlternative.ScrollAlwaysVisible = ((bool)(resources.GetObject("lstAlternative.ScrollAlwaysVisible")));
			this.lstAlternative.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstAlternative.Size = ((System.Drawing.Size)(resources.GetObject("lstAlternative.Size")));
			this.lstAlternative.TabIndex = ((int)(resources.GetObject("lstAlternative.TabIndex")));
			this.lstAlternative.Visible = ((bool)(resources.GetObject("lstAlternative.Visible")));
			this.lstAlternative.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstAlternative_KeyDown);
			this.lstAlternative.SelectedIndexChanged += new System.EventHandler(this.lstAlternative_SelectedIndexChanged);
			// 
			// cmnLstAlternative
			// 
			this.cmnLstAlternative.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							  this.mnc2iRemove,
																							  this.mnc2iClear,
																							  this.menuItem4,
																							  this.mnc2iImport,
																							  this.mnc2iExport});
			this.cmnLstAlternative.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmnLstAlternative.RightToLeft")));
			this.cmnLstAlternative.Popup += new System.EventHandler(this.cmnLstAlternative_Popup);
			// 
			// mnc2iRemove
			// 
			this.mnc2iRemove.Enabled = ((bool)(resources.GetObject("mnc2iRemove.Enabled")));
			this.mnc2iRemove.Index = 0;
			this.mnc2iRemove.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnc2iRemove.Shortcut")));
			this.mnc2iRemove.ShowShortcut = ((bool)(resources.GetObject("mnc2iRemove.ShowShortcut")));
			this.mnc2iRemove.Text = resources.GetString("mnc2iRemove.Text");
			this.mnc2iRemove.Visible = ((bool)(resources.GetObject("mnc2iRemove.Visible")));
			this.mnc2iRemove.Click += new System.EventHandler(this.mnc2iRemove_Click);
			// 
			// mnc2iClear
			// 
			this.mnc2iClear.Enabled = ((bool)(resources.GetObject("mnc2iClear.Enabled")));
			this.mnc2iClear.Index = 1;
			this.mnc2iClear.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnc2iClear.Shortcut")));
			this.mnc2iClear.ShowShortcut = ((bool)(resources.GetObject("mnc2iClear.ShowShortcut")));
			this.mnc2iClear.Text = resources.GetString("mnc2iClear.Text");
			this.mnc2iClear.Visible = ((bool)(resources.GetObject("mnc2iClear.Visible")));
			this.mnc2iClear.Click += new System.EventHandler(this.mnc2iClear_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Enabled = ((bool)(resources.GetObject("menuItem4.Enabled")));
			this.menuItem4.Index = 2;
			this.menuItem4.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem4.Shortcut")));
			this.menuItem4.ShowShortcut = ((bool)(resources.GetObject("menuItem4.ShowShortcut")));
			this.menuItem4.Text = resources.GetString("menuItem4.Text");
			this.menuItem4.Visible = ((bool)(resources.GetObject("menuItem4.Visible")));
			// 
			// mnc2iImport
			// 
			this.mnc2iImport.Enabled = ((bool)(resources.GetObject("mnc2iImport.Enabled")));
			this.mnc2iImport.Index = 3;
			this.mnc2iImport.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnc2iImport.Shortcut")));
			this.mnc2iImport.ShowShortcut = ((bool)(resources.GetObject("mnc2iImport.ShowShortcut")));
			this.mnc2iImport.Text = resources.GetString("mnc2iImport.Text");
			this.mnc2iImport.Visible = ((bool)(resources.GetObject("mnc2iImport.Visible")));
			this.mnc2iImport.Click += new System.EventHandler(this.mnc2iImport_Click);
			// 
			// mnc2iExport
			// 
			this.mnc2iExport.Enabled = ((bool)(resources.GetObject("mnc2iExport.Enabled")));
			this.mnc2iExport.Index = 4;
			this.mnc2iExport.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnc2iExport.Shortcut")));
			this.mnc2iExport.ShowShortcut = ((bool)(resources.GetObject("mnc2iExport.ShowShortcut")));
			this.mnc2iExport.Text = resources.GetString("mnc2iExport.Text");
			this.mnc2iExport.Visible = ((bool)(resources.GetObject("mnc2iExport.Visible")));
			this.mnc2iExport.Click += new System.EventHandler(this.mnc2iExport_Click);
			// 
			// edAlternative
			// 
			this.edAlternative.AccessibleDescription = resources.GetString("edAlternative.AccessibleDescription");
			this.edAlternative.AccessibleName = resources.GetString("edAlternative.AccessibleName");
			this.edAlternative.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("edAlternative.Anchor")));
			this.edAlternative.AutoSize = ((bool)(resources.GetObject("edAlternative.AutoSize")));
			this.edAlternative.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("edAlternative.BackgroundImage")));
			this.edAlternative.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("edAlternative.Dock")));
			this.edAlternative.Enabled = ((bool)(resources.GetObject("edAlternative.Enabled")));
			this.edAlternative.Font = ((System.Drawing.Font)(resources.GetObject("edAlternative.Font")));
			this.edAlternative.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("edAlternative.ImeMode")));
			this.edAlternative.Location = ((System.Drawing.Point)(resources.GetObject("edAlternative.Location")));
			this.edAlternative.MaxLength = ((int)(resources.GetObject("edAlternative.MaxLength")));
			this.edAlternative.Multiline = ((bool)(resources.GetObject("edAlternative.Multiline")));
			this.edAlternative.Name = "edAlternative";
			this.edAlternative.PasswordChar = ((char)(resources.GetObject("edAlternative.PasswordChar")));
			this.edAlternative.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("edAlternative.RightToLeft")));
			this.edAlternative.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("edAlternative.ScrollBars")));
			this.edAlternative.Size = ((System.Drawing.Size)(resources.GetObject("edAlternative.Size")));
			this.edAlternative.TabIndex = ((int)(resources.GetObject("edAlternative.TabIndex")));
			this.edAlternative.Text = resources.GetString("edAlternative.Text");
			this.edAlternative.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("edAlternative.TextAlign")));
			this.edAlternative.Visible = ((bool)(resources.GetObject("edAlternative.Visible")));
			this.edAlternative.WordWrap = ((bool)(resources.GetObject("edAlternative.WordWrap")));
			this.edAlternative.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edAlternative_KeyDown);
			this.edAlternative.TextChanged += new System.EventHandler(this.edAlternative_TextChanged);
			// 
			// rbAltServer
			// 
			this.rbAltServer.AccessibleDescription = resources.GetString("rbAltServer.AccessibleDescription");
			this.rbAltServer.AccessibleName = resources.GetString("rbAltServer.AccessibleName");
			this.rbAltServer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbAltServer.Anchor")));
			this.rbAltServer.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbAltServer.Appearance")));
			this.rbAltServer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbAltServer.BackgroundImage")));
			this.rbAltServer.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbAltServer.CheckAlign")));
			this.rbAltServer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbAltServer.Dock")));
			this.rbAltServer.Enabled = ((bool)(resources.GetObject("rbAltServer.Enabled")));
			this.rbAltServer.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbAltServer.FlatStyle")));
			this.rbAltServer.Font = ((System.Drawing.Font)(resources.GetObject("rbAltServer.Font")));
			this.rbAltServer.Image = ((System.Drawing.Image)(resources.GetObject("rbAltServer.Image")));
			this.rbAltServer.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbAltServer.ImageAlign")));
			this.rbAltServer.ImageIndex = ((int)(resources.GetObject("rbAltServer.ImageIndex")));
			this.rbAltServer.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbAltServer.ImeMode")));
			this.rbAltServer.Location = ((System.Drawing.Point)(resources.GetObject("rbAltServer.Location")));
			this.rbAltServer.Name = "rbAltServer";
			this.rbAltServer.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbAltServer.RightToLeft")));
			this.rbAltServer.Size = ((System.Drawing.Size)(resources.GetObject("rbAltServer.Size")));
			this.rbAltServer.TabIndex = ((int)(resources.GetObject("rbAltServer.TabIndex")));
			this.rbAltServer.Text = resources.GetString("rbAltServer.Text");
			this.rbAltServer.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbAltServer.TextAlign")));
			this.rbAltServer.Visible = ((bool)(resources.GetObject("rbAltServer.Visible")));
			this.rbAltServer.CheckedChanged += new System.EventHandler(this.rbAltServer_CheckedChanged);
			// 
			// rbDefServer
			// 
			this.rbDefServer.AccessibleDescription = resources.GetString("rbDefServer.AccessibleDescription");
			this.rbDefServer.AccessibleName = resources.GetString("rbDefServer.AccessibleName");
			this.rbDefServer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbDefServer.Anchor")));
			this.rbDefServer.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbDefServer.Appearance")));
			this.rbDefServer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbDefServer.BackgroundImage")));
			this.rbDefServer.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbDefServer.CheckAlign")));
			this.rbDefServer.Checked = true;
			this.rbDefServer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbDefServer.Dock")));
			this.rbDefServer.Enabled = ((bool)(resources.GetObject("rbDefServer.Enabled")));
			this.rbDefServer.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbDefServer.FlatStyle")));
			this.rbDefServer.Font = ((System.Drawing.Font)(resources.GetObject("rbDefServer.Font")));
			this.rbDefServer.Image = ((System.Drawing.Image)(resources.GetObject("rbDefServer.Image")));
			this.rbDefServer.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbDefServer.ImageAlign")));
			this.rbDefServer.ImageIndex = ((int)(resources.GetObject("rbDefServer.ImageIndex")));
			this.rbDefServer.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbDefServer.ImeMode")));
			this.rbDefServer.Location = ((System.Drawing.Point)(resources.GetObject("rbDefServer.Location")));
			this.rbDefServer.Name = "rbDefServer";
			this.rbDefServer.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbDefServer.RightToLeft")));
			this.rbDefServer.Size = ((System.Drawing.Size)(resources.GetObject("rbDefServer.Size")));
			this.rbDefServer.TabIndex = ((int)(resources.GetObject("rbDefServer.TabIndex")));
			this.rbDefServer.TabStop = true;
			this.rbDefServer.Text = resources.GetString("rbDefServer.Text");
			this.rbDefServer.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbDefServer.TextAlign")));
			this.rbDefServer.Visible = ((bool)(resources.GetObject("rbDefServer.Visible")));
			this.rbDefServer.CheckedChanged += new System.EventHandler(this.rbDefServer_CheckedChanged);
			// 
			// lblDNSServers
			// 
			this.lblDNSServers.AccessibleDescription = resources.GetString("lblDNSServers.AccessibleDescription");
			this.lblDNSServers.AccessibleName = resources.GetString("lblDNSServers.AccessibleName");
			this.lblDNSServers.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDNSServers.Anchor")));
			this.lblDNSServers.AutoSize = ((bool)(resources.GetObject("lblDNSServers.AutoSize")));
			this.lblDNSServers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDNSServers.Dock")));
			this.lblDNSServers.Enabled = ((bool)(resources.GetObject("lblDNSServers.Enabled")));
			this.lblDNSServers.Font = ((System.Drawing.Font)(resources.GetObject("lblDNSServers.Font")));
			this.lblDNSServers.Image = ((System.Drawing.Image)(resources.GetObject("lblDNSServers.Image")));
			this.lblDNSServers.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDNSServers.ImageAlign")));
			this.lblDNSServers.ImageIndex = ((int)(resources.GetObject("lblDNSServers.ImageIndex")));
			this.lblDNSServers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDNSServers.ImeMode")));
			this.lblDNSServers.Location = ((System.Drawing.Point)(resources.GetObject("lblDNSServers.Location")));
			this.lblDNSServers.Name = "lblDNSServers";
			this.lblDNSServers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDNSServers.RightToLeft")));
			this.lblDNSServers.Size = ((System.Drawing.Size)(resources.GetObject("lblDNSServers.Size")));
			this.lblDNSServers.TabIndex = ((int)(resources.GetObject("lblDNSServers.TabIndex")));
			this.lblDNSServers.Text = resources.GetString("lblDNSServers.Text");
			this.lblDNSServers.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDNSServers.TextAlign")));
			this.lblDNSServers.Visible = ((bool)(resources.GetObject("lblDNSServers.Visible")));
			// 
			// ckNS
			// 
			this.ckNS.AccessibleDescription = resources.GetString("ckNS.AccessibleDescription");
			this.ckNS.AccessibleName = resources.GetString("ckNS.AccessibleName");
			this.ckNS.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ckNS.Anchor")));
			this.ckNS.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("ckNS.Appearance")));
			this.ckNS.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ckNS.BackgroundImage")));
			this.ckNS.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckNS.CheckAlign")));
			this.ckNS.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ckNS.Dock")));
			this.ckNS.Enabled = ((bool)(resources.GetObject("ckNS.Enabled")));
			this.ckNS.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("ckNS.FlatStyle")));
			this.ckNS.Font = ((System.Drawing.Font)(resources.GetObject("ckNS.Font")));
			this.ckNS.Image = ((System.Drawing.Image)(resources.GetObject("ckNS.Image")));
			this.ckNS.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckNS.ImageAlign")));
			this.ckNS.ImageIndex = ((int)(resources.GetObject("ckNS.ImageIndex")));
			this.ckNS.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ckNS.ImeMode")));
			this.ckNS.Location = ((System.Drawing.Point)(resources.GetObject("ckNS.Location")));
			this.ckNS.Name = "ckNS";
			this.ckNS.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ckNS.RightToLeft")));
			this.ckNS.Size = ((System.Drawing.Size)(resources.GetObject("ckNS.Size")));
			this.ckNS.TabIndex = ((int)(resources.GetObject("ckNS.TabIndex")));
			this.ckNS.Text = resources.GetString("ckNS.Text");
			this.ckNS.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckNS.TextAlign")));
			this.ckNS.Visible = ((bool)(resources.GetObject("ckNS.Visible")));
			// 
			// ckMX
			// 
			this.ckMX.AccessibleDescription = resources.GetString("ckMX.AccessibleDescription");
			this.ckMX.AccessibleName = resources.GetString("ckMX.AccessibleName");
			this.ckMX.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ckMX.Anchor")));
			this.ckMX.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("ckMX.Appearance")));
			this.ckMX.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ckMX.BackgroundImage")));
			this.ckMX.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckMX.CheckAlign")));
			this.ckMX.Checked = true;
			this.ckMX.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckMX.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ckMX.Dock")));
			this.ckMX.Enabled = ((bool)(resources.GetObject("ckMX.Enabled")));
			this.ckMX.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("ckMX.FlatStyle")));
			this.ckMX.Font = ((System.Drawing.Font)(resources.GetObject("ckMX.Font")));
			this.ckMX.Image = ((System.Drawing.Image)(resources.GetObject("ckMX.Image")));
			this.ckMX.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckMX.ImageAlign")));
			this.ckMX.ImageIndex = ((int)(resources.GetObject("ckMX.ImageIndex")));
			this.ckMX.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ckMX.ImeMode")));
			this.ckMX.Location = ((System.Drawing.Point)(resources.GetObject("ckMX.Location")));
			this.ckMX.Name = "ckMX";
			this.ckMX.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ckMX.RightToLeft")));
			this.ckMX.Size = ((System.Drawing.Size)(resources.GetObject("ckMX.Size")));
			this.ckMX.TabIndex = ((int)(resources.GetObject("ckMX.TabIndex")));
			this.ckMX.Text = resources.GetString("ckMX.Text");
			this.ckMX.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckMX.TextAlign")));
			this.ckMX.Visible = ((bool)(resources.GetObject("ckMX.Visible")));
			// 
			// ckAliases
			// 
			this.ckAliases.AccessibleDescription = resources.GetString("ckAliases.AccessibleDescription");
			this.ckAliases.AccessibleName = resources.GetString("ckAliases.AccessibleName");
			this.ckAliases.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ckAliases.Anchor")));
			this.ckAliases.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("ckAliases.Appearance")));
			this.ckAliases.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ckAliases.BackgroundImage")));
			this.ckAliases.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckAliases.CheckAlign")));
			this.ckAliases.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ckAliases.Dock")));
			this.ckAliases.Enabled = ((bool)(resources.GetObject("ckAliases.Enabled")));
			this.ckAliases.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("ckAliases.FlatStyle")));
			this.ckAliases.Font = ((System.Drawing.Font)(resources.GetObject("ckAliases.Font")));
			this.ckAliases.Image = ((System.Drawing.Image)(resources.GetObject("ckAliases.Image")));
			this.ckAliases.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckAliases.ImageAlign")));
			this.ckAliases.ImageIndex = ((int)(resources.GetObject("ckAliases.ImageIndex")));
			this.ckAliases.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ckAliases.ImeMode")));
			this.ckAliases.Location = ((System.Drawing.Point)(resources.GetObject("ckAliases.Location")));
			this.ckAliases.Name = "ckAliases";
			this.ckAliases.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ckAliases.RightToLeft")));
			this.ckAliases.Size = ((System.Drawing.Size)(resources.GetObject("ckAliases.Size")));
			this.ckAliases.TabIndex = ((int)(resources.GetObject("ckAliases.TabIndex")));
			this.ckAliases.Text = resources.GetString("ckAliases.Text");
			this.ckAliases.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckAliases.TextAlign")));
			this.ckAliases.Visible = ((bool)(resources.GetObject("ckAliases.Visible")));
			// 
			// ckHost
			// 
			this.ckHost.AccessibleDescription = resources.GetString("ckHost.AccessibleDescription");
			this.ckHost.AccessibleName = resources.GetString("ckHost.AccessibleName");
			this.ckHost.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ckHost.Anchor")));
			this.ckHost.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("ckHost.Appearance")));
			this.ckHost.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ckHost.BackgroundImage")));
			this.ckHost.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckHost.CheckAlign")));
			this.ckHost.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ckHost.Dock")));
			this.ckHost.Enabled = ((bool)(resources.GetObject("ckHost.Enabled")));
			this.ckHost.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("ckHost.FlatStyle")));
			this.ckHost.Font = ((System.Drawing.Font)(resources.GetObject("ckHost.Font")));
			this.ckHost.Image = ((System.Drawing.Image)(resources.GetObject("ckHost.Image")));
			this.ckHost.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckHost.ImageAlign")));
			this.ckHost.ImageIndex = ((int)(resources.GetObject("ckHost.ImageIndex")));
			this.ckHost.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ckHost.ImeMode")));
			this.ckHost.Location = ((System.Drawing.Point)(resources.GetObject("ckHost.Location")));
			this.ckHost.Name = "ckHost";
			this.ckHost.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ckHost.RightToLeft")));
			this.ckHost.Size = ((System.Drawing.Size)(resources.GetObject("ckHost.Size")));
			this.ckHost.TabIndex = ((int)(resources.GetObject("ckHost.TabIndex")));
			this.ckHost.Text = resources.GetString("ckHost.Text");
			this.ckHost.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckHost.TextAlign")));
			this.ckHost.Visible = ((bool)(resources.GetObject("ckHost.Visible")));
			// 
			// ckBasic
			// 
			this.ckBasic.AccessibleDescription = resources.GetString("ckBasic.AccessibleDescription");
			this.ckBasic.AccessibleName = resources.GetString("ckBasic.AccessibleName");
			this.ckBasic.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ckBasic.Anchor")));
			this.ckBasic.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("ckBasic.Appearance")));
			this.ckBasic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ckBasic.BackgroundImage")));
			this.ckBasic.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckBasic.CheckAlign")));
			this.ckBasic.Checked = true;
			this.ckBasic.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckBasic.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ckBasic.Dock")));
			this.ckBasic.Enabled = ((bool)(resources.GetObject("ckBasic.Enabled")));
			this.ckBasic.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("ckBasic.FlatStyle")));
			this.ckBasic.Font = ((System.Drawing.Font)(resources.GetObject("ckBasic.Font")));
			this.ckBasic.Image = ((System.Drawing.Image)(resources.GetObject("ckBasic.Image")));
			this.ckBasic.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckBasic.ImageAlign")));
			this.ckBasic.ImageIndex = ((int)(resources.GetObject("ckBasic.ImageIndex")));
			this.ckBasic.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ckBasic.ImeMode")));
			this.ckBasic.Location = ((System.Drawing.Point)(resources.GetObject("ckBasic.Location")));
			this.ckBasic.Name = "ckBasic";
			this.ckBasic.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ckBasic.RightToLeft")));
			this.ckBasic.Size = ((System.Drawing.Size)(resources.GetObject("ckBasic.Size")));
			this.ckBasic.TabIndex = ((int)(resources.GetObject("ckBasic.TabIndex")));
			this.ckBasic.Text = resources.GetString("ckBasic.Text");
			this.ckBasic.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckBasic.TextAlign")));
			this.ckBasic.Visible = ((bool)(resources.GetObject("ckBasic.Visible")));
			// 
			// lblRetrieve
			// 
			this.lblRetrieve.AccessibleDescription = resources.GetString("lblRetrieve.AccessibleDescription");
			this.lblRetrieve.AccessibleName = resources.GetString("lblRetrieve.AccessibleName");
			this.lblRetrieve.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblRetrieve.Anchor")));
			this.lblRetrieve.AutoSize = ((bool)(resources.GetObject("lblRetrieve.AutoSize")));
			this.lblRetrieve.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblRetrieve.Dock")));
			this.lblRetrieve.Enabled = ((bool)(resources.GetObject("lblRetrieve.Enabled")));
			this.lblRetrieve.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblRetrieve.Font = ((System.Drawing.Font)(resources.GetObject("lblRetrieve.Font")));
			this.lblRetrieve.Image = ((System.Drawing.Image)(resources.GetObject("lblRetrieve.Image")));
			this.lblRetrieve.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblRetrieve.ImageAlign")));
			this.lblRetrieve.ImageIndex = ((int)(resources.GetObject("lblRetrieve.ImageIndex")));
			this.lblRetrieve.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblRetrieve.ImeMode")));
			this.lblRetrieve.Location = ((System.Drawing.Point)(resources.GetObject("lblRetrieve.Location")));
			this.lblRetrieve.Name = "lblRetrieve";
			this.lblRetrieve.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblRetrieve.RightToLeft")));
			this.lblRetrieve.Size = ((System.Drawing.Size)(resources.GetObject("lblRetrieve.Size")));
			this.lblRetrieve.TabIndex = ((int)(resources.GetObject("lblRetrieve.TabIndex")));
			this.lblRetrieve.Text = resources.GetString("lblRetrieve.Text");
			this.lblRetrieve.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblRetrieve.TextAlign")));
			this.lblRetrieve.Visible = ((bool)(resources.GetObject("lblRetrieve.Visible")));
			// 
			// bottomSandDock
			// 
			this.bottomSandDock.AccessibleDescription = resources.GetString("bottomSandDock.AccessibleDescription");
			this.bottomSandDock.AccessibleName = resources.GetString("bottomSandDock.AccessibleName");
			this.bottomSandDock.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bottomSandDock.Anchor")));
			this.bottomSandDock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bottomSandDock.BackgroundImage")));
			this.bottomSandDock.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bottomSandDock.Dock")));
			this.bottomSandDock.Enabled = ((bool)(resources.GetObject("bottomSandDock.Enabled")));
			this.bottomSandDock.Font = ((System.Drawing.Font)(resources.GetObject("bottomSandDock.Font")));
			this.bottomSandDock.Guid = new System.Guid("93616d6b-9d69-4936-9a89-36f75c63e8d3");
			this.bottomSandDock.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bottomSandDock.ImeMode")));
			this.bottomSandDock.LayoutSystem = new TD.SandDock.SplitLayoutSystem(250, 400);
			this.bottomSandDock.Location = ((System.Drawing.Point)(resources.GetObject("bottomSandDock.Location")));
			this.bottomSandDock.Manager = this.sandDockManager1;
			this.bottomSandDock.Name = "bottomSandDock";
			this.bottomSandDock.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bottomSandDock.RightToLeft")));
			this.bottomSandDock.Size = ((System.Drawing.Size)(resources.GetObject("bottomSandDock.Size")));
			this.bottomSandDock.TabIndex = ((int)(resources.GetObject("bottomSandDock.TabIndex")));
			this.bottomSandDock.Text = resources.GetString("bottomSandDock.Text");
			this.bottomSandDock.Visible = ((bool)(resources.GetObject("bottomSandDock.Visible")));
			// 
			// topSandDock
			// 
			this.topSandDock.AccessibleDescription = resources.GetString("topSandDock.AccessibleDescription");
			this.topSandDock.AccessibleName = resources.GetString("topSandDock.AccessibleName");
			this.topSandDock.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("topSandDock.Anchor")));
			this.topSandDock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("topSandDock.BackgroundImage")));
			this.topSandDock.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("topSandDock.Dock")));
			this.topSandDock.Enabled = ((bool)(resources.GetObject("topSandDock.Enabled")));
			this.topSandDock.Font = ((System.Drawing.Font)(resources.GetObject("topSandDock.Font")));
			this.topSandDock.Guid = new System.Guid("d671dc8e-a545-4c94-a3fd-b4e14e4b5717");
			this.topSandDock.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("topSandDock.ImeMode")));
			this.topSandDock.LayoutSystem = new TD.SandDock.SplitLayoutSystem(250, 400);
			this.topSandDock.Location = ((System.Drawing.Point)(resources.GetObject("topSandDock.Location")));
			this.topSandDock.Manager = this.sandDockManager1;
			this.topSandDock.Name = "topSandDock";
			this.topSandDock.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("topSandDock.RightToLeft")));
			this.topSandDock.Size = ((System.Drawing.Size)(resources.GetObject("topSandDock.Size")));
			this.topSandDock.TabIndex = ((int)(resources.GetObject("topSandDock.TabIndex")));
			this.topSandDock.Text = resources.GetString("topSandDock.Text");
			this.topSandDock.Visible = ((bool)(resources.GetObject("topSandDock.Visible")));
			// 
			// DNSLookupUIPluginControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.pnlBottom);
			this.Controls.Add(this.rightSandDock);
			this.Controls.Add(this.pnlTop);
			this.Controls.Add(this.leftSandDock);
			this.Controls.Add(this.bottomSandDock);
			this.Controls.Add(this.topSandDock);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "DNSLookupUIPluginControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.DNSLookupUIPluginControl_Load);
			this.pnlTop.ResumeLayout(false);
			this.pnlBottom.ResumeLayout(false);
			this.rightSandDock.ResumeLayout(false);
			this.dockCntrlOptions.ResumeLayout(false);
			this.tabCntrlOptions.ResumeLayout(false);
			this.tabPageGeneral.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The host text is reduced by TransformUrl, cut to 127 characters and moved to the top of
		/// the history. It is saved before the option checks, so a refused lookup still updates the
		/// history.
		/// </summary>
		private void btnResolve_Click(object sender, System.EventArgs e)
		{
			GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Log_Info, ">> DNSLookup for host "+cmbHost.Text.Trim() ); 

			cmbHost.Text = this.TransformUrl(cmbHost.Text);
			if (cmbHost.Text.Trim() == "") return;
			
			if (cmbHost.Text.Length > 127)
			{
				cmbHost.Text = cmbHost.Text.Trim().Substring(0,127);
			}
			// The search uses the lowercased text, so entries are stored lowercase and case
			// variants share one slot.
			if(cmbHost.Items.IndexOf(cmbHost.Text.Trim().ToLower()) < 0)//new DNSLookup
			{
				string strTmp = cmbHost.Text.Trim().ToLower();
				try
				{
					// Keeps at most ten entries: with ten present, index 9 is dropped before the
					// insert at 0.
					if(cmbHost.Items.Count > 9)
						cmbHost.Items.RemoveAt(9);
					cmbHost.Items.Insert(0,strTmp);
				}finally
				{
					cmbHost.Text = strTmp;
				}//END FINALLY
			}
			else
			{
				string strTmp = cmbHost.Text.Trim().ToLower();
				try
				{
					// An existing entry is moved to the top rather than duplicated.
					cmbHost.Items.RemoveAt(cmbHost.Items.IndexOf(strTmp));//remove item
					cmbHost.Items.Insert(0,strTmp);// add it to the top
				}finally
				{
					cmbHost.Text = strTmp;
				}//END FINALLY
			}
			SaveUIConfigToFile();

			// At least one record type must be chosen; otherwise a red message is appended and
			// nothing starts.
			if((!ckAliases.Checked) && (!ckBasic.Checked) && (!ckHost.Checked) && (!ckMX.Checked) && (!ckNS.Checked))
			{
				richEditAppendBlock("\n" + m_resStrings.GetString("IDS_NoRetrieveOptions") +"\n", Color.Red);
				GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Log_Info, "No retrieve options checked."); 
				return;
			}
			if(rbAltServer.Checked && lstAlternative.Items.Count==0 )
			{
				richEditAppendBlock("\n" + m_resStrings.GetString("IDS_NoAlternativeDNSServer") +"\n", Color.Red);
				GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Log_Info, "No DNS server provided."); 
				return;
			}
			// The same button stops a running lookup, because UIDisable leaves it enabled with a
			// Stop caption.
			if(!m_bThreadWorking)
			{
				GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Log_Info, "DNSLookup started for host "+cmbHost.Text.Trim() ); 
				m_bThreadWorking = true;
				m_bOperationStoppedByUserShown = false;
				m_thDNSLookupThreadClassObj = new DNSLookupOP.DnsLookupThreadClass();
				m_thDNSLookupThreadClassObj.OnData +=new DNSLookupOP.OnDataDelegate(this.m_thThread_Data);
				m_thDNSLookupThreadClassObj.OnError +=new DNSLookupOP.OnErrorDelegate(this.m_thThread_Error);
				UIDisable();
				richEditAppendBlock("=======================================================================\n" +  m_resStrings.GetString("IDS_Starting") +" "+ cmbHost.Text +": "+ DateTime.Now.ToString()+ "\n=======================================================================\n",Color.Blue);
				m_thDNSLookupThreadClassObj.m_strHostname = cmbHost.Text.Trim();
				m_thDNSLookupThreadClassObj.m_bThreadStopped = false;
				// Four dot-separated numbers from 0 to 255 switch the worker to reverse lookup,
				// e.g. 192.168.0.1.
				m_thDNSLookupThreadClassObj.m_bReverseDNSLookup = HostNameIsAnIPAddress(cmbHost.Text.Trim());
				m_thDNSLookupThreadClassObj.m_bBasicInformation = ckBasic.Checked;
				m_thDNSLookupThreadClassObj.m_bHostInformation = ckHost.Checked;
				m_thDNSLookupThreadClassObj.m_bAliases = ckAliases.Checked;
				m_thDNSLookupThreadClassObj.m_bMXRecords = ckMX.Checked;
				m_thDNSLookupThreadClassObj.m_bNSRecords = ckNS.Checked;

				// An empty server string selects the default resolver.
				if(rbDefServer.Checked)
					m_thDNSLookupThreadClassObj.m_strDnsServers = "";
				else
				{
					// Servers are passed to the worker as one string joined by spaces, which server
					// names cannot hold, for example "a.example b.example".
					String p_strServers = "";
					foreach(object obj in lstAlternative.Items)
					{
						p_strServers += obj.ToString().Trim();
						p_strServers += " ";
					}
					// The string is never empty here, because the earlier check refuses an empty
					// list while the alternative option is set. Only the trailing space is
					// dropped, e.g. "a.example b.example ".
					if(p_strServers[p_strServers.Length-1]==' ')
						p_strServers = p_strServers.Substring(0,p_strServers.Length-1);
					m_thDNSLookupThreadClassObj.m_strDnsServers = p_strServers;
				}
				// All worker fields are assigned before Start, so the new thread sees them from
				// its first step.
				m_thThreadDNSLookup = new Thread(new ThreadStart(m_thDNSLookupThreadClassObj.DnsLookup));
				GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Log_Info, "DNSLookup thread environment and object created. Start the thread.." ); 
				m_thThreadDNSLookup.Start();
				GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Log_Info, "DNSLookup thread started successfully for host "+cmbHost.Text.Trim() ); 
			}
			else
			{
				// Stop only raises the worker's flag. The controls come back when a callback sees
				// that flag, so the button stays disabled until then.
				btnResolve.Enabled = false;
				GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Log_Info, "Stop button pressed." );
				m_thDNSLookupThreadClassObj.m_bThreadStopped = true;
				m_bThreadWorking = false;
			}
		}

		/// <summary>
		/// Enter goes through the same enabled check as a click; during a lookup it therefore acts
		/// as Stop.
		/// </summary>
		private void cmbHost_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==System.Windows.Forms.Keys.Enter && btnResolve.Enabled==true)
				btnResolve_Click(sender,e);
		}

		private void AddTocmbHost()
		{
			try
			{
				if (!this.cmbHost.Items.Contains(this.cmbHost.Text))
				{
					this.cmbHost.Items.Add(this.cmbHost.Text);
				}
			}
			catch { }
		}

		/// <summary>
		/// Re-runs cmbHost_TextChanged because in this mode Retrieve also needs a non-empty server
		/// list.
		/// </summary>
		private void rbAltServer_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rbAltServer.Checked)
			{
				edAlternative.Enabled = true;
				lstAlternative.Enabled = true;
				lstAlternative.BackColor = reDNS.BackColor;
				SaveUIConfigToFile();
				cmbHost_TextChanged(sender,e);
			}
		}

		/// <summary>
		/// The default server needs no list, so the list and its Add and Remove buttons are
		/// disabled.
		/// </summary>
		private void rbDefServer_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rbDefServer.Checked)
			{
				edAlternative.Enabled = false;
				lstAlternative.Enabled = false;
				lstAlternative.BackColor = tabPageGeneral.BackColor;
				btnAlternative.Enabled = false;
				btnRemove.Enabled = false;
				SaveUIConfigToFile();
				cmbHost_TextChanged(sender,e);
			}
		}

		/// <summary>
		/// Add is enabled only for non-blank text without spaces or any character rejected by
		/// HasNoInvalidCharacters.
		/// </summary>
		private void edAlternative_TextChanged(object sender, System.EventArgs e)
		{
			if(edAlternative.Text.Length > 127)
				edAlternative.Text = edAlternative.Text.Substring(0,127);
			btnAlternative.Enabled = HasNoInvalidCharacters(edAlternative.Text.Trim()) && (edAlternative.Text.Trim() != "") && (edAlternative.Text.Trim().IndexOf(" ") < 0);
		}

		/// <summary>
		/// A name already in the list is ignored and the typed text is kept; names are compared
		/// lowercase.
		/// </summary>
		private void btnAlternative_Click(object sender, System.EventArgs e)
		{
			if(lstAlternative.Items.IndexOf(edAlternative.Text.Trim().ToLower()) < 0)
			{
				lstAlternative.Items.Add(edAlternative.Text.Trim().ToLower());
				SaveUIConfigToFile();
				cmbHost_TextChanged(sender,e);
				edAlternative.Text = "";
				edAlternative.Focus();
			}
		}

		protected String TransformUrl(String url)
		{
			string p_strURL = url;
			try
			{
				string[] s=p_strURL.Split('/');
				if (s.Length>2 && s[2] !="")
				{
					p_strURL=s[2];
				}
				else if (s.Length>3 && s[3] !="")
				{
					p_strURL=s[3];
				}
				else if (s.Length>1 && s[0][s[0].Length-1]!=':')
				{
					p_strURL=s[0];
				}
				else
				{
					p_strURL = url;
				}
			}
			catch
			{
				p_strURL = url;
			}
			return p_strURL;
		}

		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			mnc2iRemove_Click(sender,e);
		}

		private void lstAlternative_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected.
			btnRemove.Enabled = (lstAlternative.SelectedIndex > -1);
		}

		private void mniCopySelected_Click(object sender, System.EventArgs e)
		{
			reDNS.Copy();
		}

		private void mniCopyAll_Click(object sender, System.EventArgs e)
		{
			// Copies the whole text, then collapses the caret to the end and scrolls there, so the
			// selection does not stay on all the text.
			reDNS.SelectAll();
            reDNS.Copy();
            reDNS.Select();
			reDNS.SelectionStart = reDNS.Text.Length;
			reDNS.ScrollToCaret();
		}

		private void mniClear_Click(object sender, System.EventArgs e)
		{
			reDNS.Clear();
		}

		private void DNSLookupUIPluginControl_Load(object sender, System.EventArgs e)
		{
			// Locks the options pane layout, restores the saved lists, then recomputes the
			// Retrieve state from them.
			dockCntrlOptions.LayoutSystem.LockControls = true;
			LoadUIConfigFromFile();
			cmbHost_TextChanged(sender,e);

		}

		private void cmbHost_TextChanged(object sender, System.EventArgs e)
		{
			// Retrieve needs a non-blank host without spaces or rejected characters, and either
			// the default server or at least one alternative.
			btnResolve.Enabled = (HasNoInvalidCharacters(cmbHost.Text.Trim()) && (cmbHost.Text.Trim() != "") && (cmbHost.Text.Trim().IndexOf(" ") < 0) && (rbDefServer.Checked || (lstAlternative.Items.Count > 0)));
			// Truncating the text raises TextChanged again, and on that second pass the length is
			// within range.
			if(cmbHost.Text.Length > 127)
				cmbHost.Text = cmbHost.Text.Substring(0,127);
			if(edAlternative.Text.Length > 127)
				edAlternative.Text = edAlternative.Text.Substring(0,127);
		}

		/// <summary>
		/// Also clears m_bThreadWorking so the next click starts a new lookup. The caption is set
		/// here in code, not from resources.
		/// </summary>
		public void UIEnable()
		{
            m_bThreadWorking = false;
			cmbHost.Enabled = true;
			btnResolve.Enabled = true;
			btnResolve.Text = "&Retrieve";
			tabCntrlOptions.Enabled = true;
		}

		/// <summary>
		/// btnResolve is left enabled so that it can act as Stop.
		/// </summary>
		public void UIDisable()
		{
            cmbHost.Enabled = false;

			btnResolve.Text = "&Stop";
			tabCntrlOptions.Enabled = false;
		}

		/// <summary>
		/// Dispatches on the format tag. The worker's stop flag takes precedence over all text.
		/// ThreadIsTerminated and fsFinal restore the controls. fsEndRound, fsBold and
		/// fsBoldUndeline pick the colour and font, and any other tag is appended in black.
		/// </summary>
		public void m_thThread_Data(String p_strTextFormat, String p_strSelectedtext)
		{
			// Raised on the lookup thread: the text box is only touched on its own thread.
			if (InvokeRequired)
			{
				// Control.Invoke runs the call on the UI thread and blocks the worker until it
				// returns.
				Invoke(new DNSLookupOP.OnDataDelegate(m_thThread_Data), new object[] {p_strTextFormat, p_strSelectedtext});
				return;
			}
			GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Log_Info, "OnData p_strTextFormat="+p_strTextFormat+" p_strSelectedtext ="+p_strSelectedtext); 

			if(m_thDNSLookupThreadClassObj != null)
				if(m_thDNSLookupThreadClassObj.m_bThreadStopped == true)
				{
					if(!btnResolve.Enabled)
					{
						UIEnable();
						btnResolve.Enabled = true;
					}
					return;
				}


			if(p_strTextFormat == "ThreadIsTerminated")
			{
				if(!btnResolve.Enabled)
				{
					UIEnable();
					btnResolve.Enabled = true;
				}
				return;
			}

			if(p_strTextFormat == "fsFinal")
			{
				richEditAppendBlock(p_strSelectedtext,Color.Blue);
                UIEnable();

				// Marking the worker stopped after the final block makes any later data callback
				// return without appending.
				m_thDNSLookupThreadClassObj.m_bThreadStopped = true;

				return;	
			}

			if(p_strTextFormat == "fsEndRound")
			{
				richEditAppendBlock(p_strSelectedtext,Color.Blue);
				return;	
			}
			if(p_strTextFormat == "fsBoldUndeline")
			{
				richEditAppendBlock(p_strSelectedtext, Color.Black, new Font(reDNS.Font.FontFamily, reDNS.Font.SizeInPoints, FontStyle.Bold|FontStyle.Underline));
				return;	
			}
			if(p_strTextFormat == "fsBold")
			{
				richEditAppendBlock(p_strSelectedtext, Color.Blue, new Font(reDNS.Font.FontFamily, reDNS.Font.SizeInPoints, FontStyle.Bold));
				return;	
			}
			richEditAppendBlock(p_strSelectedtext,Color.Black);

			return;
		}//m_thThread_Data
		
		/// <summary>
		/// A user-stop error is printed once per lookup and restores the controls. Other errors are
		/// dropped once the worker's stop flag is set, and otherwise appended in red.
		/// </summary>
		public void m_thThread_Error(String p_strMessage, bool bOperationStoppedByUser)
		{
			if (InvokeRequired)
			{
				Invoke(new DNSLookupOP.OnErrorDelegate(m_thThread_Error), new object[] {p_strMessage, bOperationStoppedByUser});
				return;
			}
			GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Log_Info, "OnError p_strMessage="+p_strMessage+"."); 
			if(bOperationStoppedByUser && !m_bOperationStoppedByUserShown)
			{
				richEditAppendBlock(p_strMessage,Color.Red);
				m_bOperationStoppedByUserShown = true;
				UIEnable();
			}

			if(m_thDNSLookupThreadClassObj != null)
				if(m_thDNSLookupThreadClassObj.m_bThreadStopped == true)
					return;

			richEditAppendBlock(p_strMessage, Color.Red);

			return;
		}

		private void cmnReDns_Popup(object sender, System.EventArgs e)
		{
			// Menu items are enabled only when there is text, or a selection, to act on.
			mniClear.Enabled = (reDNS.Text != "");
			mniCopySelected.Enabled = (reDNS.SelectedText != "");
			mniCopyAll.Enabled = (reDNS.Text != "");
		}

		private void mnc2iRemove_Click(object sender, System.EventArgs e)
		{
			if(lstAlternative.SelectedItem != null)
			{
				// Walks the selection from the end, so each removal does not shift the positions
				// still to be read.
				for(int i = lstAlternative.SelectedItems.Count-1; i >= 0; i--)
				{
					lstAlternative.Items.Remove(lstAlternative.SelectedItems[i]);
				}
				SaveUIConfigToFile();
				cmbHost_TextChanged(sender,e);
			}
		}

		private void mnc2iClear_Click(object sender, System.EventArgs e)
		{
			if(lstAlternative.Items != null)
			{
				// Remove is disabled directly because clearing leaves no selection to act on.
				lstAlternative.Items.Clear();
				SaveUIConfigToFile();
				btnRemove.Enabled = false;
				cmbHost_TextChanged(sender,e);
			}
		}

		/// <summary>
		/// Each line is added unchanged, without trimming or lowercasing, when it is new, has no
		/// space and passes HasNoInvalidCharacters. A failure on one line is swallowed and the rest
		/// still load. Import applies no ten-item cap, but a later reload keeps only the first ten.
		/// </summary>
		private void mnc2iImport_Click(object sender, System.EventArgs e)
		{

			OpenFileDialog dlgOpen = new OpenFileDialog();
			dlgOpen.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
			dlgOpen.FilterIndex = 1;
			try
			{
				// Starts in the configured data folder; if reading it throws, the dialog starts
				// with no folder set.
				nsmcrmi.GlobalConfig	m_Config     = new nsmcrmi.GlobalConfig();
				dlgOpen.InitialDirectory = m_Config.DataFolder;
			}
			catch
			{
				dlgOpen.InitialDirectory = "";
			}
	
			if (dlgOpen.ShowDialog() == DialogResult.OK)
			{
				System.IO.Stream file;
				if((file = dlgOpen.OpenFile()) != null)
				{
					StreamReader objReader = new StreamReader(file);
					string sLine;
				
					while (( sLine = objReader.ReadLine ()) != null)
					{
						try
						{
							if(lstAlternative.Items.IndexOf(sLine) < 0 && HasNoInvalidCharacters(sLine) && (sLine.IndexOf(" ") < 0))
								lstAlternative.Items.Add(sLine);
						}catch{}
					}//END while
					SaveUIConfigToFile();
					cmbHost_TextChanged(sender,e);
					file.Close();
				}//END if open file is null...
			}//END if result dialog is ok------
		}//END function

		private void mnc2iExport_Click(object sender, System.EventArgs e)
		{
			// Writes one trimmed name per line and skips blank items, producing the format Import
			// reads back.
			SaveFileDialog dlgOpen = new SaveFileDialog();
			dlgOpen.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
			dlgOpen.FilterIndex = 1;
			try
			{
				nsmcrmi.GlobalConfig	m_Config     = new nsmcrmi.GlobalConfig();
				dlgOpen.InitialDirectory = m_Config.DataFolder;
			}
			catch
			{
				dlgOpen.InitialDirectory = "";
			}
	
			if (dlgOpen.ShowDialog() == DialogResult.OK)
			{
				System.IO.Stream file;
				if((file = dlgOpen.OpenFile()) != null)
				{
					TextWriter lstWriter = new StreamWriter(file);
				
					for(int i = 0; i < lstAlternative.Items.Count; i++)
					{
						if(lstAlternative.Items[i].ToString().Trim() != "")
							lstWriter.WriteLine(lstAlternative.Items[i].ToString().Trim());
					}

					lstWriter.Close();					
				}//END if open file is null...
			}//END if result dialog is ok------
		}

		private void cmnLstAlternative_Popup(object sender, System.EventArgs e)
		{
			// Remove needs a selection; Clear and Export need at least one item.
			mnc2iRemove.Enabled = lstAlternative.SelectedIndex > -1;
			mnc2iClear.Enabled = lstAlternative.Items.Count > 0;
			mnc2iExport.Enabled = lstAlternative.Items.Count > 0;
		}

		private void edAlternative_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==System.Windows.Forms.Keys.Enter && edAlternative.Text.Trim() != "" && btnAlternative.Enabled== true)
				btnAlternative_Click(sender,e);
		}

		private void lstAlternative_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Compares the key name as text; Delete works only while the list and Remove are
			// enabled.
			if(e.KeyCode.ToString()=="Delete" && lstAlternative.Enabled && btnRemove.Enabled)
				mnc2iRemove_Click(sender,e);
		}
		
		

		/// <summary>
		/// Reads the comma-joined lists written by SaveUIConfigToFile, skipping empty pieces and
		/// stopping at ten entries each; "a.com,,b.com" yields two items. "UseDefaultDNSServer"
		/// equal to "1" selects the default server, any other value the alternative list. An
		/// exception keeps whatever was loaded up to that point.
		/// </summary>
		public void LoadUIConfigFromFile()
		{
			try
			{
				nsmcrmi.Settings			m_Settings	= new nsmcrmi.Settings();
				m_Settings.SetModule("pldnslookupui");

				cmbHost.Items.Clear();
				string strList = m_Settings.GetString("HostsList");
				string[] sList = strList.Split(new char[] {','});
				foreach(string sElement in sList)
				{
					if(sElement != "")
					{
						cmbHost.Items.Add(sElement);
						if(cmbHost.Items.Count == 10)
							break;
					}
				}
				if(cmbHost.Items.Count > 0)
					cmbHost.SelectedIndex = 0;
					

				lstAlternative.Items.Clear();
				strList = m_Settings.GetString("AlternativeDNSServersList");
				sList = strList.Split(new char[] {','});
				foreach(string sElement in sList)
				{
					if(sElement != "")
					{
						lstAlternative.Items.Add(sElement);
						if(lstAlternative.Items.Count == 10)
							break;
					}
				}				
				// If the radio changes here, its handler saves again; both lists are already
				// loaded by then, so the same values are written back.
				string strTmp = m_Settings.GetString("UseDefaultDNSServer");
				if(strTmp.Trim() == "1") 
					rbDefServer.Checked = true;
				else 
					rbAltServer.Checked = true;
			}catch{}
		}

		public void SaveUIConfigToFile()
		{
			try
			{
				nsmcrmi.Settings			m_Settings	= new nsmcrmi.Settings();
				m_Settings.SetModule("pldnslookupui");

				// Items are trimmed and joined with commas, e.g. a.com and b.com become
				// "a.com,b.com", and only the trailing comma is removed. Any exception is
				// swallowed and nothing is reported.
				string strList = "";
				foreach(object obj in cmbHost.Items)
				{
					strList+=obj.ToString().Trim()+",";
				}
				if(strList.Length > 0 && strList[strList.Length-1] ==',')
					strList = strList.Substring(0,strList.Length-1);
				m_Settings.SetString("HostsList",strList);

				if(rbDefServer.Checked)
					m_Settings.SetString("UseDefaultDNSServer","1");
				else
					m_Settings.SetString("UseDefaultDNSServer","0");

				strList = "";
				foreach(object obj in lstAlternative.Items)
				{
					strList+=obj.ToString().Trim()+",";
				}
				if(strList.Length > 0 && strList[strList.Length-1] ==',')
					strList = strList.Substring(0,strList.Length-1);
				m_Settings.SetString("AlternativeDNSServersList",strList);

				m_Settings.SaveUpdates();
			}catch{}
		}
		
		public bool UpdateDockCntrlOptions_IsDockCollapsed()
		{
			try
			{
				return dockCntrlOptions.LayoutSystem.Collapsed;
			} 		
			catch	{}
			// Reached only when reading the layout throws, in which case the pane is reported as
			// collapsed.
			return true;
		}

		public bool HasNoInvalidCharacters(string p_strStringToValidate)
		{
			// Rejects ! @ # $ % ^ & ~ < > ? / { } ` and the single quote. The backslash pair in
			// the literal escapes the slash, so a backslash itself passes. Letters, digits, dots
			// and hyphens pass, e.g. "mail.example.com".
			Regex re = new Regex("[!@#$%^&~<>?\\/{}`']");
			return !re.IsMatch(p_strStringToValidate);
		}

		//*************************************************************************
		public void richEditAppendBlock(String strSelectedText, System.Drawing.Color selectionColour)
		{        
			// Appends by selecting the end of the text and replacing that empty selection, so the
			// new text takes the given colour and the box's base font. The lock only orders
			// callers that lock on this same control.
			lock(this)
			{
				reDNS.Select();
                reDNS.SelectionStart = reDNS.Text.Length;
				reDNS.ScrollToCaret();

				reDNS.SelectionFont = new Font(reDNS.Font.FontFamily, reDNS.Font.SizeInPoints);
				reDNS.SelectionColor = selectionColour;
				reDNS.SelectedText = strSelectedText;
			}//lock(this)
		}//END FUNCTION

        //*************************************************************************
        public void richEditAppendBlock(String strSelectedText, System.Drawing.Color selectionColour,Font selectionFont)
        {
            lock (this)
            {
                reDNS.Select();
                reDNS.SelectionStart = reDNS.Text.Length;
                reDNS.ScrollToCaret();
                // The font comes from the caller; m_thThread_Data builds a new one for each bold
                // block.
                reDNS.SelectionFont = selectionFont;
                reDNS.SelectionColor = selectionColour;
                reDNS.SelectedText = strSelectedText;
            }//lock(this)
        }

        //*************************************************************************
        public bool HostNameIsAnIPAddress(string p_strHostname)
		{
			//Is this lookup an IP address lookup or Hostname lookup
			try
			{
				string[] p_strHostnameSubs = null;
				char[] delimiter = new char[]{'.'};
				p_strHostnameSubs = p_strHostname.Split(delimiter);
				if(p_strHostnameSubs.Length != 4)
					return false;
				else
				{
					foreach(string p_strHostNameSub in p_strHostnameSubs)
						if(Convert.ToInt32(p_strHostNameSub) > 255 || Convert.ToInt32(p_strHostNameSub) < 0)
							return false;
				}
			}
			catch
			{
				return false;
			}

			return true;
		}//private bool HostNameIsAnIPAddress(string p_strHostname)

	}//END class
}
