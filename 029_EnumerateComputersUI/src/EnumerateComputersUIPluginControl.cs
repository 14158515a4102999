/*
 * Lists the computers of a domain in a WinForms control. The domain names are fetched on a worker
 * thread as soon as the control gets a parent. Scan options come from radio buttons, checkboxes
 * and a property grid whose PropertyBag reads and writes the m_bGet* fields by display name.
 * btnScan_Click copies those options into an EnumerateComputersRequest and starts either an SMB or
 * an AD worker on a fresh EnumerateComputersThreadClass. Worker callbacks return to the UI thread
 * through Invoke, where special domain strings signal stop, termination, connection and
 * completion, and any other call adds rows. The scan button doubles as Stop while a run is alive,
 * and context menus send messages to or shut down the selected computers on worker threads, or
 * save the list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.Drawing.Design;

using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.IO;
using EnumerateComputersOP;
using GarreNo;

namespace EnumerateComputersUI
{
	public partial class EnumerateComputersUIPluginControl : System.Windows.Forms.UserControl
	{
		// Property Grid hosting Choosen OS collection		
		PropertyBag bagForProperties;		
		private bool m_bDomainsRetreived = false;
		private bool m_bComputersThreadRunning = false;
		private Icon m_icoDomain = null;

		public EnumerateComputersThreadClass m_thEnumerateComputersClassObj = null;
		public EnumerateComputersThreadClass m_thEnumerateDomainsClassObj = null;

		public Thread m_thThreadEnumerateComputers = null;
		public Thread m_thThreadEnumerateDomains = null;

		// GFILogType names the levels of LANDETROLogType, of which 2 is information.
		private const LANDETROLogType LogEntryType = (LANDETROLogType)2;

		#region Properties

		// General Options
		public bool m_bGetAll;
		
		// Operating Systems
		public bool m_bGetWindows2003		= false;
		public bool m_bGetWindowsXP		= false;
		public bool m_bGetWindows2000		= false;
		public bool m_bGetWindows95		= false;
		public bool m_bGetWindowsNT		= false;
		public bool m_bGetNovell			= false;
		public bool m_bGetLinux			= false;
		
		// Services
		public bool m_bGetMSSQL			= false;
		public bool m_bGetPDC				= false;
		public bool m_bGetBDC				= false;
		public bool m_bGetAFS				= false;
		public bool m_bGetPrintServers	= false;
		public bool m_bGetDialinServers	= false;

		// Types
		public bool m_bGetWorkstation		= false;
		public bool m_bGetServer			= false;
		public bool m_bGetWfW				= false;

		#endregion

		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.Label lblDomains;
		private System.Windows.Forms.ComboBox cmbDomain;
		private System.Windows.Forms.Button btnScan;
		private System.Windows.Forms.ListView lvComputers;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ContextMenu cmnMain;
		private System.Windows.Forms.MenuItem mniSendMessage;
		private System.Windows.Forms.MenuItem mniShoudown;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.RichTextBox reStdOut;
		private System.Windows.Forms.Splitter spltStdOut;
		private System.Windows.Forms.MenuItem mniClear;
		private System.Windows.Forms.ContextMenu cmnReStdOut;
		private System.Windows.Forms.MenuItem mniSave;
		private System.Windows.Forms.SaveFileDialog dlgSave;
		private System.Windows.Forms.GroupBox grpboxStyle;
		private System.Windows.Forms.Panel pnlBottom;
		private TD.SandDock.SandDockManager sandDockManager1;
		private TD.SandDock.DockContainer leftSandDock;
		private TD.SandDock.DockContainer rightSandDock;
		private TD.SandDock.DockContainer bottomSandDock;
		private TD.SandDock.DockContainer topSandDock;
		public TD.SandDock.DockControl dockCntrlGeneral;
		private System.Windows.Forms.TabControl tabCntrlOptions;
		private System.Windows.Forms.TabPage tabPgGeneral;
		private System.Windows.Forms.RadioButton rdFiltered;
		private System.Windows.Forms.RadioButton rbEnumerateAllComputers;
		private System.Windows.Forms.TabPage tabPgInformationSource;
		private System.Windows.Forms.RadioButton rbEnumerateTurned;
		private System.Windows.Forms.CheckBox ckPower;
		private System.Windows.Forms.Label lblOSRequirement;
		private System.Windows.Forms.CheckBox ckGetRole;
		private System.Windows.Forms.RadioButton rbGetInformation;
		private System.Windows.Forms.Label lblSpecify;
		private System.Windows.Forms.PropertyGrid propertyGridOptions;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.Label lblAuthentication;
		private System.Windows.Forms.TextBox edUsername;
		private System.Windows.Forms.Label lblUsername;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox edPassword;
		private System.Windows.Forms.Label lblTop;
		private System.Windows.Forms.Label lblBottom;
		private System.Windows.Forms.ImageList imageListArrows;
		private System.Windows.Forms.ImageList imgListMain;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Raw Win32 SendMessage, used by SetHeaderImageList to reach the list view's header
		/// control, which the ListView class does not expose.
		/// </summary>
		[DllImport("USER32.DLL", EntryPoint = "SendMessage")]
		public static extern IntPtr SendMessage(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam);

		/// <summary>
		/// Holds the current sort column and direction across clicks. It is attached to lvComputers
		/// in the Load handler, and lvComputers_ColumnClick changes it before each Sort.
		/// </summary>
		private ListViewColumnSorter m_lstColumnSorter = new ListViewColumnSorter();

		/// <summary>
		/// Resource string lookup for all user-facing text here. Its module is selected at the end
		/// of the constructor, so it must not be used before construction finishes.
		/// </summary>
		internal nsmcrmi.ResStrings m_resStrings = new nsmcrmi.ResStrings();
		/// <summary>
		/// The last domain list received from the domain worker. It is kept so the combo can be
		/// refilled without a new lookup when the user switches between the SMB and AD radio
		/// buttons.
		/// </summary>
		public ArrayList m_arrDomainsList = new ArrayList();

		public EnumerateComputersUIPluginControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// The designer sets rbEnumerateAllComputers.Checked before wiring its CheckedChanged
			// handler, so no event fires for the initial state. This call copies that state into
			// m_bGetAll by hand.
			this.rbEnumerateAllComputers_CheckedChanged(this, null);

			// Prepare structure for Property Grid hosting Choosen OS collection
			bagForProperties = new PropertyBag();
			// The grid never touches the m_bGet* fields directly. Every read and write goes
			// through these two handlers, which match on the property's display name.
			bagForProperties.GetValue += new PropertySpecEventHandler(bagForProperties_GetValue);
			bagForProperties.SetValue += new PropertySpecEventHandler(bagForProperties_SetValue);

			// Define the properties shown in the Property Grid
			bagForProperties.Properties.Add(new PropertySpec("Windows 95 / 98 / ME", "System.Boolean","Operating System", null, false));
			// Each name passed to PropertySpec must match a case label in both
			// bagForProperties_GetValue and bagForProperties_SetValue exactly. A renamed or added
			// entry with no matching case shows in the grid but is never read or stored.
			bagForProperties.Properties.Add(new PropertySpec("Windows NT", "System.Boolean","Operating System", null, false));
			bagForProperties.Properties.Add(new PropertySpec("Windows 2000", "System.Boolean","Operating System", null, false));
			bagForProperties.Properties.Add(new PropertySpec("Windows 2003", "System.Boolean","Operating System", null, false));
			bagForProperties.Properties.Add(new PropertySpec("Windows XP", "System.Boolean","Operating System", null, false));
			bagForProperties.Properties.Add(new PropertySpec("Novell", "System.Boolean","Operating System", null, false));
			bagForProperties.Properties.Add(new PropertySpec("Linux", "System.Boolean","Operating System", null, false));
			
			bagForProperties.Properties.Add(new PropertySpec("Microsoft SQL Servers", "System.Boolean","Services", null, false));
			bagForProperties.Properties.Add(new PropertySpec("Primary Domain Controllers (PDC)", "System.Boolean","Services", null, false));
			bagForProperties.Properties.Add(new PropertySpec("Backup Domain Controllers (BDC)", "System.Boolean","Services", null, false));			
			bagForProperties.Properties.Add(new PropertySpec("Apple file protocol servers", "System.Boolean","Services", null, false));			
			bagForProperties.Properties.Add(new PropertySpec("Servers sharing print queue", "System.Boolean","Services", null, false));			
			bagForProperties.Properties.Add(new PropertySpec("Servers sharing dial in service", "System.Boolean","Services", null, false));			
			
			bagForProperties.Properties.Add(new PropertySpec("Workstations", "System.Boolean","Types", null, false));						
			bagForProperties.Properties.Add(new PropertySpec("Servers", "System.Boolean","Types", null, false));									
			bagForProperties.Properties.Add(new PropertySpec("Windows for workgroups", "System.Boolean","Types", null, false));									
			// The header image list is what lets lvComputers_ColumnClick show sort arrows in the
			// column headers. The list view's handle has to exist at this point.
			this.SetHeaderImageList(this.lvComputers, this.imageListArrows); 

			m_resStrings.SetModule("plenumeratecomputersui");
		}

		/// <summary>
		/// Supplies the grid with the current value of the field behind a property, found by
		/// display name. A name without a case leaves e.Value untouched.
		/// </summary>
		private void bagForProperties_GetValue(object sender, PropertySpecEventArgs e)
		{
			switch (e.Property.Name) 
			{
				case "Windows 95 / 98 / ME":
					e.Value = this.m_bGetWindows95;
					break;																				
				case "Windows NT":
					e.Value = this.m_bGetWindowsNT;
					break;						
				case "Windows 2000":
					e.Value = this.m_bGetWindows2000;
					break;						
				case "Windows 2003":
					e.Value = this.m_bGetWindows2003;
					break;						
				case "Windows XP":
					e.Value = this.m_bGetWindowsXP;
					break;						
				case "Novell":
					e.Value = this.m_bGetNovell;
					break;						
				case "Linux":
					e.Value = this.m_bGetLinux;
					break;						
				case "Microsoft SQL Servers":
					e.Value = this.m_bGetMSSQL;
					break;						
				case "Primary Domain Controllers (PDC)":
					e.Value = this.m_bGetPDC;
					break;						
				case "Backup Domain Controllers (BDC)":
					e.Value = this.m_bGetBDC;
					break;																				
				case "Apple file protocol servers":
					e.Value = this.m_bGetAFS;
					break;																								
				case "Servers sharing print queue":
					e.Value = this.m_bGetPrintServers;
					break;																												
				case "Servers sharing dial in service":
					e.Value = this.m_bGetDialinServers;
					break;																																
				case "Workstations":
					e.Value = this.m_bGetWorkstation;
					break;																																				
				case "Servers":
					e.Value = this.m_bGetServer;
					break;																																								
				case "Windows for workgroups":
					e.Value = this.m_bGetWfW;
					break;						
			} 
		}


   /// <summary>
   /// Stores a value edited in the grid into its field. The value is unboxed with a cast, so it
   /// relies on every spec being declared as System.Boolean.
   /// </summary>
   private void bagForProperties_SetValue(object sender, PropertySpecEventArgs e)
		{
			switch (e.Property.Name) 
			{
				case "Windows 95 / 98 / ME":
					m_bGetWindows95 = (bool) e.Value;
					break;																				
				case "Windows NT":
					m_bGetWindowsNT = (bool) e.Value;
					break;						
				case "Windows 2000":
					m_bGetWindows2000 = (bool) e.Value;
					break;						
				case "Windows 2003":
					m_bGetWindows2003 = (bool) e.Value;
					break;						
				case "Windows XP":
					m_bGetWindowsXP = (bool) e.Value;
					break;						
				case "Novell":
					m_bGetNovell = (bool) e.Value;
					break;						
				case "Linux":
					m_bGetLinux = (bool) e.Value;
					break;						
				case "Microsoft SQL Servers":
					m_bGetMSSQL = (bool) e.Value;
					break;						
				case "Primary Domain Controllers (PDC)":
					m_bGetPDC = (bool) e.Value;
					break;						
				case "Backup Domain Controllers (BDC)":
					m_bGetBDC = (bool) e.Value;
					break;																				
				case "Apple file protocol servers":
					m_bGetAFS = (bool) e.Value;
					break;																								
				case "Servers sharing print queue":
					m_bGetPrintServers = (bool) e.Value;
					break;																												
				case "Servers sharing dial in service":
					m_bGetDialinServers = (bool) e.Value;
					break;																																
				case "Workstations":
					m_bGetWorkstation = (bool) e.Value;
					break;																																				
				case "Servers":
					m_bGetServer = (bool) e.Value;
					break;																																								
				case "Windows for workgroups":
					m_bGetWfW = (bool) e.Value;
					break;						
			} 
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
				// The domain icon is created lazily by cmbDomain_DrawItem and is not part of
				// components, so it needs its own Dispose here.
				if (m_icoDomain != null)
				{
					m_icoDomain.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EnumerateComputersUIPluginControl));
			this.pnlTop = new System.Windows.Forms.Panel();
			this.btnScan = new System.Windows.Forms.Button();
			this.cmbDomain = new System.Windows.Forms.ComboBox();
			this.lblDomains = new System.Windows.Forms.Label();
			this.grpboxStyle = new System.Windows.Forms.GroupBox();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.lvComputers = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.cmnMain = new System.Windows.Forms.ContextMenu();
			this.mniSendMessage = new System.Windows.Forms.MenuItem();
			this.mniShoudown = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mniSave = new System.Windows.Forms.MenuItem();
			this.imgListMain = new System.Windows.Forms.ImageList(this.components);
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.spltStdOut = new System.Windows.Forms.Splitter();
			this.reStdOut = new System.Windows.Forms.RichTextBox();
			this.cmnReStdOut = new System.Windows.Forms.ContextMenu();
			this.mniClear = new System.Windows.Forms.MenuItem();
			this.dlgSave = new System.Windows.Forms.SaveFileDialog();
			this.sandDockManager1 = new TD.SandDock.SandDockManager();
			this.leftSandDock = new TD.SandDock.DockContainer();
			this.rightSandDock = new TD.SandDock.DockContainer();
			this.dockCntrlGeneral = new TD.SandDock.DockControl();
			this.tabCntrlOptions = new System.Windows.Forms.TabControl();
			this.tabPgGeneral = new System.Windows.Forms.TabPage();
			this.propertyGridOptions = new System.Windows.Forms.PropertyGrid();
			this.rdFiltered = new System.Windows.Forms.RadioButton();
			this.rbEnumerateAllComputers = new System.Windows.Forms.RadioButton();
			this.tabPgInformationSource = new System.Windows.Forms.TabPage();
			this.lblBottom = new System.Windows.Forms.Label();
			this.lblTop = new System.Windows.Forms.Label();
			this.lblPassword = new System.Windows.Forms.Label();
			this.edPassword = new System.Windows.Forms.TextBox();
			this.lblUsername = new System.Windows.Forms.Label();
			this.edUsername = new System.Windows.Forms.TextBox();
			this.lblAuthentication = new System.Windows.Forms.Label();
			this.lblInfo = new System.Windows.Forms.Label();
			this.rbEnumerateTurned = new System.Windows.Forms.RadioButton();
			this.ckPower = new System.Windows.Forms.CheckBox();
			this.lblOSRequirement = new System.Windows.Forms.Label();
			this.ckGetRole = new System.Windows.Forms.CheckBox();
			this.rbGetInformation = new System.Windows.Forms.RadioButton();
			this.lblSpecify = new System.Windows.Forms.Label();
			this.bottomSandDock = new TD.SandDock.DockContainer();
			this.topSandDock = new TD.SandDock.DockContainer();
			this.imageListArrows = new System.Windows.Forms.ImageList(this.components);
			this.pnlTop.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			this.rightSandDock.SuspendLayout();
			this.dockCntrlGeneral.SuspendLayout();
			this.tabCntrlOptions.SuspendLayout();
			this.tabPgGeneral.SuspendLayout();
			this.tabPgInformationSource.SuspendLayout();
			this.SuspendLayout();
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
			this.pnlTop.Controls.Add(this.btnScan);
			this.pnlTop.Controls.Add(this.cmbDomain);
			this.pnlTop.Controls.Add(this.lblDomains);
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
			// btnScan
			// 
			this.btnScan.AccessibleDescription = resources.GetString("btnScan.AccessibleDescription");
			this.btnScan.AccessibleName = resources.GetString("btnScan.AccessibleName");
			this.btnScan.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnScan.Anchor")));
			this.btnScan.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnScan.BackgroundImage")));
			this.btnScan.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnScan.Dock")));
			this.btnScan.Enabled = ((bool)(resources.GetObject("btnScan.Enabled")));
			this.btnScan.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnScan.FlatStyle")));
			this.btnScan.Font = ((System.Drawing.Font)(resources.GetObject("btnScan.Font")));
			this.btnScan.Image = ((System.Drawing.Image)(resources.GetObject("btnScan.Image")));
			this.btnScan.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnScan.ImageAlign")));
			this.btnScan.ImageIndex = ((int)(resources.GetObject("btnScan.ImageIndex")));
			this.btnScan.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnScan.ImeMode")));
			this.btnScan.Location = ((System.Drawing.Point)(resources.GetObject("btnScan.Location")));
			this.btnScan.Name = "btnScan";
			this.btnScan.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnScan.RightToLeft")));
			this.btnScan.Size = ((System.Drawing.Size)(resources.GetObject("btnScan.Size")));
			this.btnScan.TabIndex = ((int)(resources.GetObject("btnScan.TabIndex")));
			this.btnScan.Text = resources.GetString("btnScan.Text");
			this.btnScan.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnScan.TextAlign")));
			this.btnScan.Visible = ((bool)(resources.GetObject("btnScan.Visible")));
			this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
			// 
			// cmbDomain
			// 
			this.cmbDomain.AccessibleDescription = resources.GetString("cmbDomain.AccessibleDescription");
			this.cmbDomain.AccessibleName = resources.GetString("cmbDomain.AccessibleName");
			this.cmbDomain.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmbDomain.Anchor")));
			this.cmbDomain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbDomain.BackgroundImage")));
			this.cmbDomain.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmbDomain.Dock")));
			this.cmbDomain.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbDomain.Enabled = ((bool)(resources.GetObject("cmbDomain.Enabled")));
			this.cmbDomain.Font = ((System.Drawing.Font)(resources.GetObject("cmbDomain.Font")));
			this.cmbDomain.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmbDomain.ImeMode")));
			this.cmbDomain.IntegralHeight = ((bool)(resources.GetObject("cmbDomain.IntegralHeight")));
			this.cmbDomain.ItemHeight = ((int)(resources.GetObject("cmbDomain.ItemHeight")));
			this.cmbDomain.Location = ((System.Drawing.Point)(resources.GetObject("cmbDomain.Location")));
			this.cmbDomain.MaxDropDownItems = ((int)(resources.GetObject("cmbDomain.MaxDropDownItems")));
			this.cmbDomain.MaxLength = ((int)(resources.GetObject("cmbDomain.MaxLength")));
			this.cmbDomain.Name = "cmbDomain";
			this.cmbDomain.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmbDomain.RightToLeft")));
			this.cmbDomain.Size = ((System.Drawing.Size)(resources.GetObject("cmbDomain.Size")));
			this.cmbDomain.TabIndex = ((int)(resources.GetObject("cmbDomain.TabIndex")));
			this.cmbDomain.Text = resources.GetString("cmbDomain.Text");
			this.cmbDomain.Visible = ((bool)(resources.GetObject("cmbDomain.Visible")));
			this.cmbDomain.DropDown += new System.EventHandler(this.cmbDomain_DropDown);
			this.cmbDomain.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cmbDomain_DrawItem);
			this.cmbDomain.TextChanged += new System.EventHandler(this.cmbDomain_TextChanged);
			this.cmbDomain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbDomain_KeyDown);
			// 
			// lblDomains
			// 
			this.lblDomains.AccessibleDescription = resources.GetString("lblDomains.AccessibleDescription");
			this.lblDomains.AccessibleName = resources.GetString("lblDomains.AccessibleName");
			this.lblDomains.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDomains.Anchor")));
			this.lblDomains.AutoSize = ((bool)(resources.GetObject("lblDomains.AutoSize")));
			this.lblDomains.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDomains.Dock")));
			this.lblDomains.Enabled = ((bool)(resources.GetObject("lblDomains.Enabled")));
			this.lblDomains.Font = ((System.Drawing.Font)(resources.GetObject("lblDomains.Font")));
			this.lblDomains.Image = ((System.Drawing.Image)(resources.GetObject("lblDomains.Image")));
			this.lblDomains.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDomains.ImageAlign")));
			this.lblDomains.ImageIndex = ((int)(resources.GetObject("lblDomains.ImageIndex")));
			this.lblDomains.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDomains.ImeMode")));
			this.lblDomains.Location = ((System.Drawing.Point)(resources.GetObject("lblDomains.Location")));
			this.lblDomains.Name = "lblDomains";
			this.lblDomains.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDomains.RightToLeft")));
			this.lblDomains.Size = ((System.Drawing.Size)(resources.GetObject("lblDomains.Size")));
			this.lblDomains.TabIndex = ((int)(resources.GetObject("lblDomains.TabIndex")));
			this.lblDomains.Text = resources.GetString("lblDomains.Text");
			this.lblDomains.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDomains.TextAlign")));
			this.lblDomains.Visible = ((bool)(resources.GetObject("lblDomains.Visible")));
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
			this.pnlBottom.Controls.Add(this.lvComputers);
			this.pnlBottom.Controls.Add(this.spltStdOut);
			this.pnlBottom.Controls.Add(this.reStdOut);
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
			// lvComputers
			// 
			this.lvComputers.AccessibleDescription = resources.GetString("lvComputers.AccessibleDescription");
			this.lvComputers.AccessibleName = resources.GetString("lvComputers.AccessibleName");
			this.lvComputers.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lvComputers.Alignment")));
			this.lvComputers.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lvComputers.Anchor")));
			this.lvComputers.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lvComputers.BackgroundImage")));
			this.lvComputers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						   this.columnHeader1,
																						   this.columnHeader2,
																						   this.columnHeader3});
			this.lvComputers.ContextMenu = this.cmnMain;
			this.lvComputers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lvComputers.Dock")));
			this.lvComputers.Enabled = ((bool)(resources.GetObject("lvComputers.Enabled")));
			this.lvComputers.Font = ((System.Drawing.Font)(resources.GetObject("lvComputers.Font")));
			this.lvComputers.FullRowSelect = true;
			this.lvComputers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lvComputers.ImeMode")));
			this.lvComputers.LabelWrap = ((bool)(resources.GetObject("lvComputers.LabelWrap")));
			this.lvComputers.Location = ((System.Drawing.Point)(resources.GetObject("lvComputers.Location")));
			this.lvComputers.Name = "lvComputers";
			this.lvComputers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lvComputers.RightToLeft")));
			this.lvComputers.Size = ((System.Drawing.Size)(resources.GetObject("lvComputers.Size")));
			this.lvComputers.SmallImageList = this.imgListMain;
			this.lvComputers.TabIndex = ((int)(resources.GetObject("lvComputers.TabIndex")));
			this.lvComputers.Text = resources.GetString("lvComputers.Text");
			this.lvComputers.View = System.Windows.Forms.View.Details;
			this.lvComputers.Visible = ((bool)(resources.GetObject("lvComputers.Visible")));
			this.lvComputers.Resize += new System.EventHandler(this.lvComputers_Resize);
			this.lvComputers.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvComputers_ColumnClick);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = resources.GetString("columnHeader1.Text");
			this.columnHeader1.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader1.TextAlign")));
			this.columnHeader1.Width = ((int)(resources.GetObject("columnHeader1.Width")));
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = resources.GetString("columnHeader2.Text");
			this.columnHeader2.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader2.TextAlign")));
			this.columnHeader2.Width = ((int)(resources.GetObject("columnHeader2.Width")));
			// 
			// cmnMain
			// 
			this.cmnMain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mniSendMessage,
																					this.mniShoudown,
																					this.menuItem2,
																					this.mniSave});
			this.cmnMain.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmnMain.RightToLeft")));
			this.cmnMain.Popup += new System.EventHandler(this.cmnMain_Popup);
			// 
			// mniSendMessage
			// 
			this.mniSendMessage.Enabled = ((bool)(resources.GetObject("mniSendMessage.Enabled")));
			this.mniSendMessage.Index = 0;
			this.mniSendMessage.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mniSendMessage.Shortcut")));
			this.mniSendMessage.ShowShortcut = ((bool)(resources.GetObject("mniSendMessage.ShowShortcut")));
			this.mniSendMessage.Text = resources.GetString("mniSendMessage.Text");
			this.mniSendMessage.Visible = ((bool)(resources.GetObject("mniSendMessage.Visible")));
			this.mniSendMessage.Click += new System.EventHandler(this.mniSendMessage_Click);
			// 
			// mniShoudown
			// 
			this.mniShoudown.Enabled = ((bool)(resources.GetObject("mniShoudown.Enabled")));
			this.mniShoudown.Index = 1;
			this.mniShoudown.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mniShoudown.Shortcut")));
			this.mniShoudown.ShowShortcut = ((bool)(resources.GetObject("mniShoudown.ShowShortcut")));
			this.mniShoudown.Text = resources.GetString("mniShoudown.Text");
			this.mniShoudown.Visible = ((bool)(resources.GetObject("mniShoudown.Visible")));
			this.mniShoudown.Click += new System.EventHandler(this.mniShoudown_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Enabled = ((bool)(resources.GetObject("menuItem2.Enabled")));
			this.menuItem2.Index = 2;
			this.menuItem2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem2.Shortcut")));
			this.menuItem2.ShowShortcut = ((bool)(resources.GetObject("menuItem2.ShowShortcut")));
			this.menuItem2.Text = resources.GetString("menuItem2.Text");
			this.menuItem2.Visible = ((bool)(resources.GetObject("menuItem2.Visible")));
			// 
			// mniSave
			// 
			this.mniSave.Enabled = ((bool)(resources.GetObject("mniSave.Enabled")));
			this.mniSave.Index = 3;
			this.mniSave.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mniSave.Shortcut")));
			this.mniSave.ShowShortcut = ((bool)(resources.GetObject("mniSave.ShowShortcut")));
			this.mniSave.Text = resources.GetString("mniSave.Text");
			this.mniSave.Visible = ((bool)(resources.GetObject("mniSave.Visible")));
			this.mniSave.Click += new System.EventHandler(this.mniSave_Click);
			// 
			// imgListMain
			// 
			this.imgListMain.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imgListMain.ImageSize = ((System.Drawing.Size)(resources.GetObject("imgListMain.ImageSize")));
			this.imgListMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListMain.ImageStream")));
			this.imgListMain.TransparentColor = System.Drawing.Color.White;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = resources.GetString("columnHeader3.Text");
			this.columnHeader3.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader3.TextAlign")));
			this.columnHeader3.Width = ((int)(resources.GetObject("columnHeader3.Width")));
			// 
			// spltStdOut
			// 
			this.spltStdOut.AccessibleDescription = resources.GetString("spltStdOut.AccessibleDescription");
			this.spltStdOut.AccessibleName = resources.GetString("spltStdOut.AccessibleName");
			this.spltStdOut.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("spltStdOut.Anchor")));
			this.spltStdOut.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("spltStdOut.BackgroundImage")));
			this.spltStdOut.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("spltStdOut.Dock")));
			this.spltStdOut.Enabled = ((bool)(resources.GetObject("spltStdOut.Enabled")));
			this.spltStdOut.Font = ((System.Drawing.Font)(resources.GetObject("spltStdOut.Font")));
			this.spltStdOut.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("spltStdOut.ImeMode")));
			this.spltStdOut.Location = ((System.Drawing.Point)(resources.GetObject("spltStdOut.Location")));
			this.spltStdOut.MinExtra = ((int)(resources.GetObject("spltStdOut.MinExtra")));
			this.spltStdOut.MinSize = ((int)(resources.GetObject("spltStdOut.MinSize")));
			this.spltStdOut.Name = "spltStdOut";
			this.spltStdOut.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("spltStdOut.RightToLeft")));
			this.spltStdOut.Size = ((System.Drawing.Size)(resources.GetObject("spltStdOut.Size")));
			this.spltStdOut.TabIndex = ((int)(resources.GetObject("spltStdOut.TabIndex")));
			this.spltStdOut.TabStop = false;
			this.spltStdOut.Visible = ((bool)(resources.GetObject("spltStdOut.Visible")));
			// 
			// reStdOut
			// 
			this.reStdOut.AccessibleDescription = resources.GetString("reStdOut.AccessibleDescription");
			this.reStdOut.AccessibleName = resources.GetString("reStdOut.AccessibleName");
			this.reStdOut.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("reStdOut.Anchor")));
			this.reStdOut.AutoSize = ((bool)(resources.GetObject("reStdOut.AutoSize")));
			this.reStdOut.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("reStdOut.BackgroundImage")));
			this.reStdOut.BulletIndent = ((int)(resources.GetObject("reStdOut.BulletIndent")));
			this.reStdOut.ContextMenu = this.cmnReStdOut;
			this.reStdOut.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("reStdOut.Dock")));
			this.reStdOut.Enabled = ((bool)(resources.GetObject("reStdOut.Enabled")));
			this.reStdOut.Font = ((System.Drawing.Font)(resources.GetObject("reStdOut.Font")));
			this.reStdOut.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("reStdOut.ImeMode")));
			this.reStdOut.Location = ((System.Drawing.Point)(resources.GetObject("reStdOut.Location")));
			this.reStdOut.MaxLength = ((int)(resources.GetObject("reStdOut.MaxLength")));
			this.reStdOut.Multiline = ((bool)(resources.GetObject("reStdOut.Multiline")));
			this.reStdOut.Name = "reStdOut";
			this.reStdOut.ReadOnly = true;
			this.reStdOut.RightMargin = ((int)(resources.GetObject("reStdOut.RightMargin")));
			this.reStdOut.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("reStdOut.RightToLeft")));
			this.reStdOut.ScrollBars = ((System.Windows.Forms.RichTextBoxScrollBars)(resources.GetObject("reStdOut.ScrollBars")));
			this.reStdOut.Size = ((System.Drawing.Size)(resources.GetObject("reStdOut.Size")));
			this.reStdOut.TabIndex = ((int)(resources.GetObject("reStdOut.TabIndex")));
			this.reStdOut.Text = resources.GetString("reStdOut.Text");
			this.reStdOut.Visible = ((bool)(resources.GetObject("reStdOut.Visible")));
			this.reStdOut.WordWrap = ((bool)(resources.GetObject("reStdOut.WordWrap")));
			this.reStdOut.ZoomFactor = ((float)(resources.GetObject("reStdOut.ZoomFactor")));
			this.reStdOut.Resize += new System.EventHandler(this.reStdOut_Resize);
			// 
			// cmnReStdOut
			// 
			this.cmnReStdOut.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.mniClear});
			this.cmnReStdOut.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmnReStdOut.RightToLeft")));
			this.cmnReStdOut.Popup += new System.EventHandler(this.cmnReStdOut_Popup);
			// 
			// mniClear
			// 
			this.mniClear.Enabled = ((bool)(resources.GetObject("mniClear.Enabled")));
			this.mniClear.Index = 0;
			this.mniClear.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mniClear.Shortcut")));
			this.mniClear.ShowShortcut = ((bool)(resources.GetObject("mniClear.ShowShortcut")));
			this.mniClear.Text = resources.GetString("mniClear.Text");
			this.mniClear.Visible = ((bool)(resources.GetObject("mniClear.Visible")));
			this.mniClear.Click += new System.EventHandler(this.mniClear_Click);
			// 
			// dlgSave
			// 
			this.dlgSave.Filter = resources.GetString("dlgSave.Filter");
			this.dlgSave.Title = resources.GetString("dlgSave.Title");
			// 
			// sandDockManager1
			// 
			this.sandDockManager1.DockingHints = default(TD.SandDock.DockingHints);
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
			this.leftSandDock.Guid = new System.Guid("2911c479-e346-405b-bc86-0e8c67cf865a");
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
			this.rightSandDock.Controls.Add(this.dockCntrlGeneral);
			this.rightSandDock.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rightSandDock.Dock")));
			this.rightSandDock.Enabled = ((bool)(resources.GetObject("rightSandDock.Enabled")));
			this.rightSandDock.Font = ((System.Drawing.Font)(resources.GetObject("rightSandDock.Font")));
			this.rightSandDock.Guid = new System.Guid("fdcbb567-60f8-4b36-a32b-1205f2181b23");
			this.rightSandDock.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rightSandDock.ImeMode")));
			this.rightSandDock.LayoutSystem = new TD.SandDock.SplitLayoutSystem(250, 400, System.Windows.Forms.Orientation.Horizontal, new TD.SandDock.LayoutSystemBase[] {
																																 new TD.SandDock.ControlLayoutSystem(281, 482, new TD.SandDock.DockControl[] {
																																																				  this.dockCntrlGeneral}, this.dockCntrlGeneral)});
			this.rightSandDock.Location = ((System.Drawing.Point)(resources.GetObject("rightSandDock.Location")));
			this.rightSandDock.Manager = this.sandDockManager1;
			this.rightSandDock.MaximumSize = 281;
			this.rightSandDock.MinimumSize = 281;
			this.rightSandDock.Name = "rightSandDock";
			this.rightSandDock.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rightSandDock.RightToLeft")));
			this.rightSandDock.Sizable = false;
			this.rightSandDock.Size = ((System.Drawing.Size)(resources.GetObject("rightSandDock.Size")));
			this.rightSandDock.TabIndex = ((int)(resources.GetObject("rightSandDock.TabIndex")));
			this.rightSandDock.Text = resources.GetString("rightSandDock.Text");
			this.rightSandDock.Visible = ((bool)(resources.GetObject("rightSandDock.Visible")));
			// 
			// dockCntrlGeneral
			// 
			this.dockCntrlGeneral.AccessibleDescription = resources.GetString("dockCntrlGeneral.AccessibleDescription");
			this.dockCntrlGeneral.AccessibleName = resources.GetString("dockCntrlGeneral.AccessibleName");
			this.dockCntrlGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dockCntrlGeneral.Anchor")));
			this.dockCntrlGeneral.AutoScroll = ((bool)(resources.GetObject("dockCntrlGeneral.AutoScroll")));
			this.dockCntrlGeneral.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("dockCntrlGeneral.AutoScrollMargin")));
			this.dockCntrlGeneral.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("dockCntrlGeneral.AutoScrollMinSize")));
			this.dockCntrlGeneral.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dockCntrlGeneral.BackgroundImage")));
			this.dockCntrlGeneral.Closable = false;
			this.dockCntrlGeneral.Controls.Add(this.tabCntrlOptions);
			this.dockCntrlGeneral.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dockCntrlGeneral.Dock")));
			this.dockCntrlGeneral.Enabled = ((bool)(resources.GetObject("dockCntrlGeneral.Enabled")));
			this.dockCntrlGeneral.Font = ((System.Drawing.Font)(resources.GetObject("dockCntrlGeneral.Font")));
			this.dockCntrlGeneral.Guid = new System.Guid("73f2da5a-d480-4edb-b0a0-6da8466bd640");
			this.dockCntrlGeneral.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dockCntrlGeneral.ImeMode")));
			this.dockCntrlGeneral.Location = ((System.Drawing.Point)(resources.GetObject("dockCntrlGeneral.Location")));
			this.dockCntrlGeneral.Name = "dockCntrlGeneral";
			this.dockCntrlGeneral.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dockCntrlGeneral.RightToLeft")));
			this.dockCntrlGeneral.Size = ((System.Drawing.Size)(resources.GetObject("dockCntrlGeneral.Size")));
			this.dockCntrlGeneral.TabIndex = ((int)(resources.GetObject("dockCntrlGeneral.TabIndex")));
			this.dockCntrlGeneral.TabText = resources.GetString("dockCntrlGeneral.TabText");
			this.dockCntrlGeneral.Text = resources.GetString("dockCntrlGeneral.Text");
			this.dockCntrlGeneral.ToolTipText = resources.GetString("dockCntrlGeneral.ToolTipText");
			this.dockCntrlGeneral.Visible = ((bool)(resources.GetObject("dockCntrlGeneral.Visible")));
			// 
			// tabCntrlOptions
			// 
			this.tabCntrlOptions.AccessibleDescription = resources.GetString("tabCntrlOptions.AccessibleDescription");
			this.tabCntrlOptions.AccessibleName = resources.GetString("tabCntrlOptions.AccessibleName");
			this.tabCntrlOptions.Alignment = ((System.Windows.Forms.TabAlignment)(resources.GetObject("tabCntrlOptions.Alignment")));
			this.tabCntrlOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabCntrlOptions.Anchor")));
			this.tabCntrlOptions.Appearance = ((System.Windows.Forms.TabAppearance)(resources.GetObject("tabCntrlOptions.Appearance")));
			this.tabCntrlOptions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabCntrlOptions.BackgroundImage")));
			this.tabCntrlOptions.Controls.Add(this.tabPgGeneral);
			this.tabCntrlOptions.Controls.Add(this.tabPgInformationSource);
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
			// tabPgGeneral
			// 
			this.tabPgGeneral.AccessibleDescription = resources.GetString("tabPgGeneral.AccessibleDescription");
			this.tabPgGeneral.AccessibleName = resources.GetString("tabPgGeneral.AccessibleName");
			this.tabPgGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPgGeneral.Anchor")));
			this.tabPgGeneral.AutoScroll = ((bool)(resources.GetObject("tabPgGeneral.AutoScroll")));
			this.tabPgGeneral.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPgGeneral.AutoScrollMargin")));
			this.tabPgGeneral.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPgGeneral.AutoScrollMinSize")));
			this.tabPgGeneral.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPgGeneral.BackgroundImage")));
			this.tabPgGeneral.Controls.Add(this.propertyGridOptions);
			this.tabPgGeneral.Controls.Add(this.rdFiltered);
			this.tabPgGeneral.Controls.Add(this.rbEnumerateAllComputers);
			this.tabPgGeneral.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPgGeneral.Dock")));
			this.tabPgGeneral.Enabled = ((bool)(resources.GetObject("tabPgGeneral.Enabled")));
			this.tabPgGeneral.Font = ((System.Drawing.Font)(resources.GetObject("tabPgGeneral.Font")));
			this.tabPgGeneral.ImageIndex = ((int)(resources.GetObject("tabPgGeneral.ImageIndex")));
			this.tabPgGeneral.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPgGeneral.ImeMode")));
			this.tabPgGeneral.Location = ((System.Drawing.Point)(resources.GetObject("tabPgGeneral.Location")));
			this.tabPgGeneral.Name = "tabPgGeneral";
			this.tabPgGeneral.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPgGeneral.RightToLeft")));
			this.tabPgGeneral.Size = ((System.Drawing.Size)(resources.GetObject("tabPgGeneral.Size")));
			this.tabPgGeneral.TabIndex = ((int)(resources.GetObject("tabPgGeneral.TabIndex")));
			this.tabPgGeneral.Text = resources.GetString("tabPgGeneral.Text");
			this.tabPgGeneral.ToolTipText = resources.GetString("tabPgGeneral.ToolTipText");
			this.tabPgGeneral.Visible = ((bool)(resources.GetObject("tabPgGeneral.Visible")));
			// 
			// propertyGridOptions
			// 
			this.propertyGridOptions.AccessibleDescription = resources.GetString("propertyGridOptions.AccessibleDescription");
			this.propertyGridOptions.AccessibleName = resources.GetString("propertyGridOptions.AccessibleName");
			this.propertyGridOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("propertyGridOptions.Anchor")));
			this.propertyGridOptions.BackColor = System.Drawing.SystemColors.Control;
			this.propertyGridOptions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("propertyGridOptions.BackgroundImage")));
			this.propertyGridOptions.CommandsVisibleIfAvailable = true;
			this.propertyGridOptions.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("propertyGridOptions.Dock")));
			this.propertyGridOptions.Enabled = ((bool)(resources.GetObject("propertyGridOptions.Enabled")));
			this.propertyGridOptions.Font = ((System.Drawing.Font)(resources.GetObject("propertyGridOptions.Font")));
			this.propertyGridOptions.HelpVisible = ((bool)(resources.GetObject("propertyGridOptions.HelpVisible")));
			this.propertyGridOptions.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("propertyGridOptions.ImeMode")));
			this.propertyGridOptions.LargeButtons = false;
			this.propertyGridOptions.LineColor = System.Drawing.SystemColors.Control;
			this.propertyGridOptions.Location = ((System.Drawing.Point)(resources.GetObject("propertyGridOptions.Location")));
			this.propertyGridOptions.Name = "propertyGridOptions";
			this.propertyGridOptions.PropertySort = System.Windows.Forms.PropertySort.Categorized;
			this.propertyGridOptions.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("propertyGridOptions.RightToLeft")));
			this.propertyGridOptions.Size = ((System.Drawing.Size)(resources.GetObject("propertyGridOptions.Size")));
			this.propertyGridOptions.TabIndex = ((int)(resources.GetObject("propertyGridOptions.TabIndex")));
			this.propertyGridOptions.Text = resources.GetString("propertyGridOptions.Text");
			this.propertyGridOptions.ToolbarVisible = false;
			this.propertyGridOptions.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propertyGridOptions.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.propertyGridOptions.Visible = ((bool)(resources.GetObject("propertyGridOptions.Visible")));
			// 
			// rdFiltered
			// 
			this.rdFiltered.AccessibleDescription = resources.GetString("rdFiltered.AccessibleDescription");
			this.rdFiltered.AccessibleName = resources.GetString("rdFiltered.AccessibleName");
			this.rdFiltered.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rdFiltered.Anchor")));
			this.rdFiltered.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rdFiltered.Appearance")));
			this.rdFiltered.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdFiltered.BackgroundImage")));
			this.rdFiltered.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdFiltered.CheckAlign")));
			this.rdFiltered.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rdFiltered.Dock")));
			this.rdFiltered.Enabled = ((bool)(resources.GetObject("rdFiltered.Enabled")));
			this.rdFiltered.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rdFiltered.FlatStyle")));
			this.rdFiltered.Font = ((System.Drawing.Font)(resources.GetObject("rdFiltered.Font")));
			this.rdFiltered.Image = ((System.Drawing.Image)(resources.GetObject("rdFiltered.Image")));
			this.rdFiltered.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdFiltered.ImageAlign")));
			this.rdFiltered.ImageIndex = ((int)(resources.GetObject("rdFiltered.ImageIndex")));
			this.rdFiltered.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rdFiltered.ImeMode")));
			this.rdFiltered.Location = ((System.Drawing.Point)(resources.GetObject("rdFiltered.Location")));
			this.rdFiltered.Name = "rdFiltered";
			this.rdFiltered.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rdFiltered.RightToLeft")));
			this.rdFiltered.Size = ((System.Drawing.Size)(resources.GetObject("rdFiltered.Size")));
			this.rdFiltered.TabIndex = ((int)(resources.GetObject("rdFiltered.TabIndex")));
			this.rdFiltered.Text = resources.GetString("rdFiltered.Text");
			this.rdFiltered.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdFiltered.TextAlign")));
			this.rdFiltered.Visible = ((bool)(resources.GetObject("rdFiltered.Visible")));
			this.rdFiltered.CheckedChanged += new System.EventHandler(this.rdFiltered_CheckedChanged);
			// 
			// rbEnumerateAllComputers
			// 
			this.rbEnumerateAllComputers.AccessibleDescription = resources.GetString("rbEnumerateAllComputers.AccessibleDescription");
			this.rbEnumerateAllComputers.AccessibleName = resources.GetString("rbEnumerateAllComputers.AccessibleName");
			this.rbEnumerateAllComputers.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbEnumerateAllComputers.Anchor")));
			this.rbEnumerateAllComputers.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbEnumerateAllComputers.Appearance")));
			this.rbEnumerateAllComputers.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbEnumerateAllComputers.BackgroundImage")));
			this.rbEnumerateAllComputers.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbEnumerateAllComputers.CheckAlign")));
			this.rbEnumerateAllComputers.Checked = true;
			this.rbEnumerateAllComputers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbEnumerateAllComputers.Dock")));
			this.rbEnumerateAllComputers.Enabled = ((bool)(resources.GetObject("rbEnumerateAllComputers.Enabled")));
			this.rbEnumerateAllComputers.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbEnumerateAllComputers.FlatStyle")));
			this.rbEnumerateAllComputers.Font = ((System.Drawing.Font)(resources.GetObject("rbEnumerateAllComputers.Font")));
			this.rbEnumerateAllComputers.Image = ((System.Drawing.Image)(resources.GetObject("rbEnumerateAllComputers.Image")));
			this.rbEnumerateAllComputers.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbEnumerateAllComputers.ImageAlign")));
			this.rbEnumerateAllComputers.ImageIndex = ((int)(resources.GetObject("rbEnumerateAllComputers.ImageIndex")));
			this.rbEnumerateAllComputers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbEnumerateAllComputers.ImeMode")));
			this.rbEnumerateAllComputers.Location = ((System.Drawing.Point)(resources.GetObject("rbEnumerateAllComputers.Location")));
			this.rbEnumerateAllComputers.Name = "rbEnumerateAllComputers";
			this.rbEnumerateAllComputers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbEnumerateAllComputers.RightToLeft")));
			this.rbEnumerateAllComputers.Size = ((System.Drawing.Size)(resources.GetObject("rbEnumerateAllComputers.Size")));
			this.rbEnumerateAllComputers.TabIndex = ((int)(resources.GetObject("rbEnumerateAllComputers.TabIndex")));
			this.rbEnumerateAllComputers.TabStop = true;
			this.rbEnumerateAllComputers.Text = resources.GetString("rbEnumerateAllComputers.Text");
			this.rbEnumerateAllComputers.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbEnumerateAllComputers.TextAlign")));
			this.rbEnumerateAllComputers.Visible = ((bool)(resources.GetObject("rbEnumerateAllComputers.Visible")));
			this.rbEnumerateAllComputers.CheckedChanged += new System.EventHandler(this.rbEnumerateAllComputers_CheckedChanged);
			// 
			// tabPgInformationSource
			// 
			this.tabPgInformationSource.AccessibleDescription = resources.GetString("tabPgInformationSource.AccessibleDescription");
			this.tabPgInformationSource.AccessibleName = resources.GetString("tabPgInformationSource.AccessibleName");
			this.tabPgInformationSource.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPgInformationSource.Anchor")));
			this.tabPgInformationSource.AutoScroll = ((bool)(resources.GetObject("tabPgInformationSource.AutoScroll")));
			this.tabPgInformationSource.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPgInformationSource.AutoScrollMargin")));
			this.tabPgInformationSource.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPgInformationSource.AutoScrollMinSize")));
			this.tabPgInformationSource.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPgInformationSource.BackgroundImage")));
			this.tabPgInformationSource.Controls.Add(this.lblBottom);
			this.tabPgInformationSource.Controls.Add(this.lblTop);
			this.tabPgInformationSource.Controls.Add(this.lblPassword);
			this.tabPgInformationSource.Controls.Add(this.edPassword);
			this.tabPgInformationSource.Controls.Add(this.lblUsername);
			this.tabPgInformationSource.Controls.Add(this.edUsername);
			this.tabPgInformationSource.Controls.Add(this.lblAuthentication);
			this.tabPgInformationSource.Controls.Add(this.lblInfo);
			this.tabPgInformationSource.Controls.Add(this.rbEnumerateTurned);
			this.tabPgInformationSource.Controls.Add(this.ckPower);
			this.tabPgInformationSource.Controls.Add(this.lblOSRequirement);
			this.tabPgInformationSource.Controls.Add(this.ckGetRole);
			this.tabPgInformationSource.Controls.Add(this.rbGetInformation);
			this.tabPgInformationSource.Controls.Add(this.lblSpecify);
			this.tabPgInformationSource.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPgInformationSource.Dock")));
			this.tabPgInformationSource.Enabled = ((bool)(resources.GetObject("tabPgInformationSource.Enabled")));
			this.tabPgInformationSource.Font = ((System.Drawing.Font)(resources.GetObject("tabPgInformationSource.Font")));
			this.tabPgInformationSource.ImageIndex = ((int)(resources.GetObject("tabPgInformationSource.ImageIndex")));
			this.tabPgInformationSource.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPgInformationSource.ImeMode")));
			this.tabPgInformationSource.Location = ((System.Drawing.Point)(resources.GetObject("tabPgInformationSource.Location")));
			this.tabPgInformationSource.Name = "tabPgInformationSource";
			this.tabPgInformationSource.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPgInformationSource.RightToLeft")));
			this.tabPgInformationSource.Size = ((System.Drawing.Size)(resources.GetObject("tabPgInformationSource.Size")));
			this.tabPgInformationSource.TabIndex = ((int)(resources.GetObject("tabPgInformationSource.TabIndex")));
			this.tabPgInformationSource.Text = resources.GetString("tabPgInformationSource.Text");
			this.tabPgInformationSource.ToolTipText = resources.GetString("tabPgInformationSource.ToolTipText");
			this.tabPgInformationSource.Visible = ((bool)(resources.GetObject("tabPgInformationSource.Visible")));
			// 
			// lblBottom
			// 
			this.lblBottom.AccessibleDescription = resources.GetString("lblBottom.AccessibleDescription");
			this.lblBottom.AccessibleName = resources.GetString("lblBottom.AccessibleName");
			this.lblBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblBottom.Anchor")));
			this.lblBottom.AutoSize = ((bool)(resources.GetObject("lblBottom.AutoSize")));
			this.lblBottom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblBottom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblBottom.Dock")));
			this.lblBottom.Enabled = ((bool)(resources.GetObject("lblBottom.Enabled")));
			this.lblBottom.Font = ((System.Drawing.Font)(resources.GetObject("lblBottom.Font")));
			this.lblBottom.Image = ((System.Drawing.Image)(resources.GetObject("lblBottom.Image")));
			this.lblBottom.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBottom.ImageAlign")));
			this.lblBottom.ImageIndex = ((int)(resources.GetObject("lblBottom.ImageIndex")));
			this.lblBottom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblBottom.ImeMode")));
			this.lblBottom.Location = ((System.Drawing.Point)(resources.GetObject("lblBottom.Location")));
			this.lblBottom.Name = "lblBottom";
			this.lblBottom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblBottom.RightToLeft")));
			this.lblBottom.Size = ((System.Drawing.Size)(resources.GetObject("lblBottom.Size")));
			this.lblBottom.TabIndex = ((int)(resources.GetObject("lblBottom.TabIndex")));
			this.lblBottom.Text = resources.GetString("lblBottom.Text");
			this.lblBottom.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBottom.TextAlign")));
			this.lblBottom.Visible = ((bool)(resources.GetObject("lblBottom.Visible")));
			// 
			// lblTop
			// 
			this.lblTop.AccessibleDescription = resources.GetString("lblTop.AccessibleDescription");
			this.lblTop.AccessibleName = resources.GetString("lblTop.AccessibleName");
			this.lblTop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblTop.Anchor")));
			this.lblTop.AutoSize = ((bool)(resources.GetObject("lblTop.AutoSize")));
			this.lblTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblTop.Dock")));
			this.lblTop.Enabled = ((bool)(resources.GetObject("lblTop.Enabled")));
			this.lblTop.Font = ((System.Drawing.Font)(resources.GetObject("lblTop.Font")));
			this.lblTop.Image = ((System.Drawing.Image)(resources.GetObject("lblTop.Image")));
			this.lblTop.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTop.ImageAlign")));
			this.lblTop.ImageIndex = ((int)(resources.GetObject("lblTop.ImageIndex")));
			this.lblTop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblTop.ImeMode")));
			this.lblTop.Location = ((System.Drawing.Point)(resources.GetObject("lblTop.Location")));
			this.lblTop.Name = "lblTop";
			this.lblTop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblTop.RightToLeft")));
			this.lblTop.Size = ((System.Drawing.Size)(resources.GetObject("lblTop.Size")));
			this.lblTop.TabIndex = ((int)(resources.GetObject("lblTop.TabIndex")));
			this.lblTop.Text = resources.GetString("lblTop.Text");
			this.lblTop.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTop.TextAlign")));
			this.lblTop.Visible = ((bool)(resources.GetObject("lblTop.Visible")));
			// 
			// lblPassword
			// 
			this.lblPassword.AccessibleDescription = resources.GetString("lblPassword.AccessibleDescription");
			this.lblPassword.AccessibleName = resources.GetString("lblPassword.AccessibleName");
			this.lblPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPassword.Anchor")));
			this.lblPassword.AutoSize = ((bool)(resources.GetObject("lblPassword.AutoSize")));
			this.lblPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPassword.Dock")));
			this.lblPassword.Enabled = ((bool)(resources.GetObject("lblPassword.Enabled")));
			this.lblPassword.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
			// edPassword
			// 
			this.edPassword.AccessibleDescription = resources.GetString("edPassword.AccessibleDescription");
			this.edPassword.AccessibleName = resources.GetString("edPassword.AccessibleName");
			this.edPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("edPassword.Anchor")));
			this.edPassword.AutoSize = ((bool)(resources.GetObject("edPassword.AutoSize")));
			this.edPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("edPassword.BackgroundImage")));
			this.edPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("edPassword.Dock")));
			this.edPassword.Enabled = ((bool)(resources.GetObject("edPassword.Enabled")));
			this.edPassword.Font = ((System.Drawing.Font)(resources.GetObject("edPassword.Font")));
			this.edPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("edPassword.ImeMode")));
			this.edPassword.Location = ((System.Drawing.Point)(resources.GetObject("edPassword.Location")));
			this.edPassword.MaxLength = ((int)(resources.GetObject("edPassword.MaxLength")));
			this.edPassword.Multiline = ((bool)(resources.GetObject("edPassword.Multiline")));
			this.edPassword.Name = "edPassword";
			this.edPassword.PasswordChar = ((char)(resources.GetObject("edPassword.PasswordChar")));
			this.edPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("edPassword.RightToLeft")));
			this.edPassword.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("edPassword.ScrollBars")));
			this.edPassword.Size = ((System.Drawing.Size)(resources.GetObject("edPassword.Size")));
			this.edPassword.TabIndex = ((int)(resources.GetObject("edPassword.TabIndex")));
			this.edPassword.Text = resources.GetString("edPassword.Text");
			this.edPassword.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("edPassword.TextAlign")));
			this.edPassword.Visible = ((bool)(resources.GetObject("edPassword.Visible")));
			this.edPassword.WordWrap = ((bool)(resources.GetObject("edPassword.WordWrap")));
			// 
			// lblUsername
			// 
			this.lblUsername.AccessibleDescription = resources.GetString("lblUsername.AccessibleDescription");
			this.lblUsername.AccessibleName = resources.GetString("lblUsername.AccessibleName");
			this.lblUsername.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblUsername.Anchor")));
			this.lblUsername.AutoSize = ((bool)(resources.GetObject("lblUsername.AutoSize")));
			this.lblUsername.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblUsername.Dock")));
			this.lblUsername.Enabled = ((bool)(resources.GetObject("lblUsername.Enabled")));
			this.lblUsername.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
			// edUsername
			// 
			this.edUsername.AccessibleDescription = resources.GetString("edUsername.AccessibleDescription");
			this.edUsername.AccessibleName = resources.GetString("edUsername.AccessibleName");
			this.edUsername.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("edUsername.Anchor")));
			this.edUsername.AutoSize = ((bool)(resources.GetObject("edUsername.AutoSize")));
			this.edUsername.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("edUsername.BackgroundImage")));
			this.edUsername.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("edUsername.Dock")));
			this.edUsername.Enabled = ((bool)(resources.GetObject("edUsername.Enabled")));
			this.edUsername.Font = ((System.Drawing.Font)(resources.GetObject("edUsername.Font")));
			this.edUsername.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("edUsername.ImeMode")));
			this.edUsername.Location = ((System.Drawing.Point)(resources.GetObject("edUsername.Location")));
			this.edUsername.MaxLength = ((int)(resources.GetObject("edUsername.MaxLength")));
			this.edUsername.Multiline = ((bool)(resources.GetObject("edUsername.Multiline")));
			this.edUsername.Name = "edUsername";
			this.edUsername.PasswordChar = ((char)(resources.GetObject("edUsername.PasswordChar")));
			this.edUsername.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("edUsername.RightToLeft")));
			this.edUsername.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("edUsername.ScrollBars")));
			this.edUsername.Size = ((System.Drawing.Size)(resources.GetObject("edUsername.Size")));
			this.edUsername.TabIndex = ((int)(resources.GetObject("edUsername.TabIndex")));
			this.edUsername.Text = resources.GetString("edUsername.Text");
			this.edUsername.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("edUsername.TextAlign")));
			this.edUsername.Visible = ((bool)(resources.GetObject("edUsername.Visible")));
			this.edUsername.WordWrap = ((bool)(resources.GetObject("edUsername.WordWrap")));
			// 
			// lblAuthentication
			// 
			this.lblAuthentication.AccessibleDescription = resources.GetString("lblAuthentication.AccessibleDescription");
			this.lblAuthentication.AccessibleName = resources.GetString("lblAuthentication.AccessibleName");
			this.lblAuthentication.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblAuthentication.Anchor")));
			this.lblAuthentication.AutoSize = ((bool)(resources.GetObject("lblAuthentication.AutoSize")));
			this.lblAuthentication.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblAuthentication.Dock")));
			this.lblAuthentication.Enabled = ((bool)(resources.GetObject("lblAuthentication.Enabled")));
			this.lblAuthentication.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblAuthentication.Font = ((System.Drawing.Font)(resources.GetObject("lblAuthentication.Font")));
			this.lblAuthentication.Image = ((System.Drawing.Image)(resources.GetObject("lblAuthentication.Image")));
			this.lblAuthentication.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAuthentication.ImageAlign")));
			this.lblAuthentication.ImageIndex = ((int)(resources.GetObject("lblAuthentication.ImageIndex")));
			this.lblAuthentication.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblAuthentication.ImeMode")));
			this.lblAuthentication.Location = ((System.Drawing.Point)(resources.GetObject("lblAuthentication.Location")));
			this.lblAuthentication.Name = "lblAuthentication";
			this.lblAuthentication.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblAuthentication.RightToLeft")));
			this.lblAuthentication.Size = ((System.Drawing.Size)(resources.GetObject("lblAuthentication.Size")));
			this.lblAuthentication.TabIndex = ((int)(resources.GetObject("lblAuthentication.TabIndex")));
			this.lblAuthentication.Text = resources.GetString("lblAuthentication.Text");
			this.lblAuthentication.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAuthentication.TextAlign")));
			this.lblAuthentication.Visible = ((bool)(resources.GetObject("lblAuthentication.Visible")));
			// 
			// lblInfo
			// 
			this.lblInfo.AccessibleDescription = resources.GetString("lblInfo.AccessibleDescription");
			this.lblInfo.AccessibleName = resources.GetString("lblInfo.AccessibleName");
			this.lblInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblInfo.Anchor")));
			this.lblInfo.AutoSize = ((bool)(resources.GetObject("lblInfo.AutoSize")));
			this.lblInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblInfo.Dock")));
			this.lblInfo.Enabled = ((bool)(resources.GetObject("lblInfo.Enabled")));
			this.lblInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblInfo.Font = ((System.Drawing.Font)(resources.GetObject("lblInfo.Font")));
			this.lblInfo.Image = ((System.Drawing.Image)(resources.GetObject("lblInfo.Image")));
			this.lblInfo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblInfo.ImageAlign")));
			this.lblInfo.ImageIndex = ((int)(resources.GetObject("lblInfo.ImageIndex")));
			this.lblInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblInfo.ImeMode")));
			this.lblInfo.Location = ((System.Drawing.Point)(resources.GetObject("lblInfo.Location")));
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblInfo.RightToLeft")));
			this.lblInfo.Size = ((System.Drawing.Size)(resources.GetObject("lblInfo.Size")));
			this.lblInfo.TabIndex = ((int)(resources.GetObject("lblInfo.TabIndex")));
			this.lblInfo.Text = resources.GetString("lblInfo.Text");
			this.lblInfo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblInfo.TextAlign")));
			this.lblInfo.Visible = ((bool)(resources.GetObject("lblInfo.Visible")));
			// 
			// rbEnumerateTurned
			// 
			this.rbEnumerateTurned.AccessibleDescription = resources.GetString("rbEnumerateTurned.AccessibleDescription");
			this.rbEnumerateTurned.AccessibleName = resources.GetString("rbEnumerateTurned.AccessibleName");
			this.rbEnumerateTurned.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbEnumerateTurned.Anchor")));
			this.rbEnumerateTurned.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbEnumerateTurned.Appearance")));
			this.rbEnumerateTurned.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbEnumerateTurned.BackgroundImage")));
			this.rbEnumerateTurned.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbEnumerateTurned.CheckAlign")));
			this.rbEnumerateTurned.Checked = true;
			this.rbEnumerateTurned.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbEnumerateTurned.Dock")));
			this.rbEnumerateTurned.Enabled = ((bool)(resources.GetObject("rbEnumerateTurned.Enabled")));
			this.rbEnumerateTurned.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbEnumerateTurned.FlatStyle")));
			this.rbEnumerateTurned.Font = ((System.Drawing.Font)(resources.GetObject("rbEnumerateTurned.Font")));
			this.rbEnumerateTurned.Image = ((System.Drawing.Image)(resources.GetObject("rbEnumerateTurned.Image")));
			this.rbEnumerateTurned.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbEnumerateTurned.ImageAlign")));
			this.rbEnumerateTurned.ImageIndex = ((int)(resources.GetObject("rbEnumerateTurned.ImageIndex")));
			this.rbEnumerateTurned.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbEnumerateTurned.ImeMode")));
			this.rbEnumerateTurned.Location = ((System.Drawing.Point)(resources.GetObject("rbEnumerateTurned.Location")));
			this.rbEnumerateTurned.Name = "rbEnumerateTurned";
			this.rbEnumerateTurned.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbEnumerateTurned.RightToLeft")));
			this.rbEnumerateTurned.Size = ((System.Drawing.Size)(resources.GetObject("rbEnumerateTurned.Size")));
			this.rbEnumerateTurned.TabIndex = ((int)(resources.GetObject("rbEnumerateTurned.TabIndex")));
			this.rbEnumerateTurned.TabStop = true;
			this.rbEnumerateTurned.Text = resources.GetString("rbEnumerateTurned.Text");
			this.rbEnumerateTurned.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbEnumerateTurned.TextAlign")));
			this.rbEnumerateTurned.Visible = ((bool)(resources.GetObject("rbEnumerateTurned.Visible")));
			this.rbEnumerateTurned.CheckedChanged += new System.EventHandler(this.rbEnumerateTurned_CheckedChanged);
			// 
			// ckPower
			// 
			this.ckPower.AccessibleDescription = resources.GetString("ckPower.AccessibleDescription");
			this.ckPower.AccessibleName = resources.GetString("ckPower.AccessibleName");
			this.ckPower.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ckPower.Anchor")));
			this.ckPower.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("ckPower.Appearance")));
			this.ckPower.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ckPower.BackgroundImage")));
			this.ckPower.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckPower.CheckAlign")));
			this.ckPower.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ckPower.Dock")));
			this.ckPower.Enabled = ((bool)(resources.GetObject("ckPower.Enabled")));
			this.ckPower.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("ckPower.FlatStyle")));
			this.ckPower.Font = ((System.Drawing.Font)(resources.GetObject("ckPower.Font")));
			this.ckPower.Image = ((System.Drawing.Image)(resources.GetObject("ckPower.Image")));
			this.ckPower.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckPower.ImageAlign")));
			this.ckPower.ImageIndex = ((int)(resources.GetObject("ckPower.ImageIndex")));
			this.ckPower.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ckPower.ImeMode")));
			this.ckPower.Location = ((System.Drawing.Point)(resources.GetObject("ckPower.Location")));
			this.ckPower.Name = "ckPower";
			this.ckPower.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ckPower.RightToLeft")));
			this.ckPower.Size = ((System.Drawing.Size)(resources.GetObject("ckPower.Size")));
			this.ckPower.TabIndex = ((int)(resources.GetObject("ckPower.TabIndex")));
			this.ckPower.Text = resources.GetString("ckPower.Text");
			this.ckPower.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckPower.TextAlign")));
			this.ckPower.Visible = ((bool)(resources.GetObject("ckPower.Visible")));
			// 
			// lblOSRequirement
			// 
			this.lblOSRequirement.AccessibleDescription = resources.GetString("lblOSRequirement.AccessibleDescription");
			this.lblOSRequirement.AccessibleName = resources.GetString("lblOSRequirement.AccessibleName");
			this.lblOSRequirement.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblOSRequirement.Anchor")));
			this.lblOSRequirement.AutoSize = ((bool)(resources.GetObject("lblOSRequirement.AutoSize")));
			this.lblOSRequirement.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblOSRequirement.Dock")));
			this.lblOSRequirement.Enabled = ((bool)(resources.GetObject("lblOSRequirement.Enabled")));
			this.lblOSRequirement.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblOSRequirement.Font = ((System.Drawing.Font)(resources.GetObject("lblOSRequirement.Font")));
			this.lblOSRequirement.Image = ((System.Drawing.Image)(resources.GetObject("lblOSRequirement.Image")));
			this.lblOSRequirement.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblOSRequirement.ImageAlign")));
			this.lblOSRequirement.ImageIndex = ((int)(resources.GetObject("lblOSRequirement.ImageIndex")));
			this.lblOSRequirement.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblOSRequirement.ImeMode")));
			this.lblOSRequirement.Location = ((System.Drawing.Point)(resources.GetObject("lblOSRequirement.Location")));
			this.lblOSRequirement.Name = "lblOSRequirement";
			this.lblOSRequirement.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblOSRequirement.RightToLeft")));
			this.lblOSRequirement.Size = ((System.Drawing.Size)(resources.GetObject("lblOSRequirement.Size")));
			this.lblOSRequirement.TabIndex = ((int)(resources.GetObject("lblOSRequirement.TabIndex")));
			this.lblOSRequirement.Text = resources.GetString("lblOSRequirement.Text");
			this.lblOSRequirement.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblOSRequirement.TextAlign")));
			this.lblOSRequirement.Visible = ((bool)(resources.GetObject("lblOSRequirement.Visible")));
			// 
			// ckGetRole
			// 
			this.ckGetRole.AccessibleDescription = resources.GetString("ckGetRole.AccessibleDescription");
			this.ckGetRole.AccessibleName = resources.GetString("ckGetRole.AccessibleName");
			this.ckGetRole.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ckGetRole.Anchor")));
			this.ckGetRole.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("ckGetRole.Appearance")));
			this.ckGetRole.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ckGetRole.BackgroundImage")));
			this.ckGetRole.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckGetRole.CheckAlign")));
			this.ckGetRole.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ckGetRole.Dock")));
			this.ckGetRole.Enabled = ((bool)(resources.GetObject("ckGetRole.Enabled")));
			this.ckGetRole.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("ckGetRole.FlatStyle")));
			this.ckGetRole.Font = ((System.Drawing.Font)(resources.GetObject("ckGetRole.Font")));
			this.ckGetRole.Image = ((System.Drawing.Image)(resources.GetObject("ckGetRole.Image")));
			this.ckGetRole.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckGetRole.ImageAlign")));
			this.ckGetRole.ImageIndex = ((int)(resources.GetObject("ckGetRole.ImageIndex")));
			this.ckGetRole.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ckGetRole.ImeMode")));
			this.ckGetRole.Location = ((System.Drawing.Point)(resources.GetObject("ckGetRole.Location")));
			this.ckGetRole.Name = "ckGetRole";
			this.ckGetRole.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ckGetRole.RightToLeft")));
			this.ckGetRole.Size = ((System.Drawing.Size)(resources.GetObject("ckGetRole.Size")));
			this.ckGetRole.TabIndex = ((int)(resources.GetObject("ckGetRole.TabIndex")));
			this.ckGetRole.Text = resources.GetString("ckGetRole.Text");
			this.ckGetRole.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckGetRole.TextAlign")));
			this.ckGetRole.Visible = ((bool)(resources.GetObject("ckGetRole.Visible")));
			// 
			// rbGetInformation
			// 
			this.rbGetInformation.AccessibleDescription = resources.GetString("rbGetInformation.AccessibleDescription");
			this.rbGetInformation.AccessibleName = resources.GetString("rbGetInformation.AccessibleName");
			this.rbGetInformation.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbGetInformation.Anchor")));
			this.rbGetInformation.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbGetInformation.Appearance")));
			this.rbGetInformation.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbGetInformation.BackgroundImage")));
			this.rbGetInformation.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbGetInformation.CheckAlign")));
			this.rbGetInformation.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbGetInformation.Dock")));
			this.rbGetInformation.Enabled = ((bool)(resources.GetObject("rbGetInformation.Enabled")));
			this.rbGetInformation.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbGetInformation.FlatStyle")));
			this.rbGetInformation.Font = ((System.Drawing.Font)(resources.GetObject("rbGetInformation.Font")));
			this.rbGetInformation.Image = ((System.Drawing.Image)(resources.GetObject("rbGetInformation.Image")));
			this.rbGetInformation.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbGetInformation.ImageAlign")));
			this.rbGetInformation.ImageIndex = ((int)(resources.GetObject("rbGetInformation.ImageIndex")));
			this.rbGetInformation.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbGetInformation.ImeMode")));
			this.rbGetInformation.Location = ((System.Drawing.Point)(resources.GetObject("rbGetInformation.Location")));
			this.rbGetInformation.Name = "rbGetInformation";
			this.rbGetInformation.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbGetInformation.RightToLeft")));
			this.rbGetInformation.Size = ((System.Drawing.Size)(resources.GetObject("rbGetInformation.Size")));
			this.rbGetInformation.TabIndex = ((int)(resources.GetObject("rbGetInformation.TabIndex")));
			this.rbGetInformation.Text = resources.GetString("rbGetInformation.Text");
			this.rbGetInformation.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbGetInformation.TextAlign")));
			this.rbGetInformation.Visible = ((bool)(resources.GetObject("rbGetInformation.Visible")));
			this.rbGetInformation.CheckedChanged += new System.EventHandler(this.rbGetInformation_CheckedChanged);
			// 
			// lblSpecify
			// 
			this.lblSpecify.AccessibleDescription = resources.GetString("lblSpecify.AccessibleDescription");
			this.lblSpecify.AccessibleName = resources.GetString("lblSpecify.AccessibleName");
			this.lblSpecify.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSpecify.Anchor")));
			this.lblSpecify.AutoSize = ((bool)(resources.GetObject("lblSpecify.AutoSize")));
			this.lblSpecify.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSpecify.Dock")));
			this.lblSpecify.Enabled = ((bool)(resources.GetObject("lblSpecify.Enabled")));
			this.lblSpecify.Font = ((System.Drawing.Font)(resources.GetObject("lblSpecify.Font")));
			this.lblSpecify.Image = ((System.Drawing.Image)(resources.GetObject("lblSpecify.Image")));
			this.lblSpecify.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSpecify.ImageAlign")));
			this.lblSpecify.ImageIndex = ((int)(resources.GetObject("lblSpecify.ImageIndex")));
			this.lblSpecify.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSpecify.ImeMode")));
			this.lblSpecify.Location = ((System.Drawing.Point)(resources.GetObject("lblSpecify.Location")));
			this.lblSpecify.Name = "lblSpecify";
			this.lblSpecify.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSpecify.RightToLeft")));
			this.lblSpecify.Size = ((System.Drawing.Size)(resources.GetObject("lblSpecify.Size")));
			this.lblSpecify.TabIndex = ((int)(resources.GetObject("lblSpecify.TabIndex")));
			this.lblSpecify.Text = resources.GetString("lblSpecify.Text");
			this.lblSpecify.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSpecify.TextAlign")));
			this.lblSpecify.Visible = ((bool)(resources.GetObject("lblSpecify.Visible")));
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
			this.bottomSandDock.Guid = new System.Guid("e9e864ad-aa38-4bca-ad07-676c282535a5");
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
			this.topSandDock.Guid = new System.Guid("ef985c61-dfc9-4948-8b3f-5efa50e28048");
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
			// imageListArrows
			// 
			this.imageListArrows.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageListArrows.ImageSize")));
			this.imageListArrows.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListArrows.ImageStream")));
			this.imageListArrows.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// EnumerateComputersUIPluginControl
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
			this.Name = "EnumerateComputersUIPluginControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.VisibleChanged += new System.EventHandler(this.EnumerateComputersUIPluginControl_VisibleChanged);
			this.Load += new System.EventHandler(this.EnumerateComputersUIPluginControl_Load);
			this.ParentChanged += new System.EventHandler(this.EnumerateComputersUIPluginControl_ParentChanged);
			this.pnlTop.ResumeLayout(false);
			this.pnlBottom.ResumeLayout(false);
			this.rightSandDock.ResumeLayout(false);
			this.dockCntrlGeneral.ResumeLayout(false);
			this.tabCntrlOptions.ResumeLayout(false);
			this.tabPgGeneral.ResumeLayout(false);
			this.tabPgInformationSource.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void cmbDomain_DropDown(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Owner-draws each combo entry: background, the domain icon at the left edge, the item
		/// text just right of the icon, then the focus rectangle. Index -1, such as the edit area
		/// with no item selected, gets only the background, icon and focus rectangle.
		/// </summary>
		private void cmbDomain_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			// The domain icon is loaded from embedded resources once and kept for later draws.
			if (m_icoDomain == null)
				m_icoDomain = new Icon(typeof(EnumerateComputersUIPluginControl), "domain.ico");
			Icon icoDomain = m_icoDomain;

			e.DrawBackground();
			e.Graphics.DrawIcon(icoDomain, e.Bounds.Left, e.Bounds.Top);
			if (e.Index >= 0)
			{
				using (SolidBrush brText = new SolidBrush(e.ForeColor))
				{
					// The text starts at the icon's width (for a 16-pixel icon, x = 16) and 2
					// pixels below the item's top, so it never overlaps the icon.
					e.Graphics.DrawString (cmbDomain.Items[e.Index].ToString(),
						e.Font, brText, icoDomain.Size.Width, e.Bounds.Top+2);
				}
			}
			e.DrawFocusRectangle();
		}


		/// <summary>
		/// Either starts a scan or, while a worker thread is alive, asks it to stop. Which one
		/// happens depends only on the thread's state, because UIDisable leaves the button enabled
		/// with its text changed to Stop.
		/// </summary>
		private void btnScan_Click(object sender, System.EventArgs e)
		{
			// A blank domain never starts or stops anything. Whitespace-only text counts as blank.
			if (cmbDomain.Text.Trim() == "") return;

			if (rbGetInformation.Checked) 
			{
				// The username is checked only for the AD source, since the SMB source does not
				// use credentials. On failure the user is sent to the second tab with focus on the
				// username box; any error while switching tabs is ignored.
				if (HasNoInvalidCharacters(edUsername.Text.Trim()) == false)
				{
					MessageBox.Show(m_resStrings.GetFormatedString("IDS_UsernameHasInvalidCharacters",@"!@#$%^&~<>?\/{}`'"),m_resStrings.GetString("IDS_MsgBox_Title"),
						MessageBoxButtons.OK, MessageBoxIcon.Warning); 

					try 
					{
						this.tabCntrlOptions.SelectedIndex = 1;
						this.edUsername.Focus();
					} 
					catch
					{
					}
					return;
				}
			}
 
			if (m_thEnumerateComputersClassObj != null) 
			{
				if ((m_thThreadEnumerateComputers != null) && 
					(m_thThreadEnumerateComputers.IsAlive)) 
				{
					bool blnIsAbortRequested;
					// If an abort is already pending, the flag is still set, but the UI is not
					// disabled a second time.
					blnIsAbortRequested = (m_thThreadEnumerateComputers.ThreadState == System.Threading.ThreadState.AbortRequested);
					// Asks the worker to stop. The button is disabled here, so the worker's later
					// ThreadIsTerminated callback, which only re-enables the UI when the button is
					// disabled, can restore the controls.
					m_thEnumerateComputersClassObj.m_bEnumerateComputersThreadStopped = true;
					if (!blnIsAbortRequested)
					{
						UIDisable();
						btnScan.Enabled = false;
					}
					return;
				}
			}
			else 
			{
				m_thEnumerateComputersClassObj = new EnumerateComputersOP.EnumerateComputersThreadClass();
			}

			// A fresh worker object is made for every run. OnData and OnError are added with += in
			// ProcessWithSMB and ProcessWithAD, so reusing an object would fire the same handler
			// once per earlier run.
			m_thEnumerateComputersClassObj = new EnumerateComputersOP.EnumerateComputersThreadClass();
			UIDisable();

			// Old results and old log text are cleared before the new run starts writing to them.
			lvComputers.Items.Clear();
			lvComputers.AutoArrange = false;
			lvComputers.Refresh();

			reStdOut.Clear();
			reStdOut.Refresh();

			// The two radio buttons choose the source. The SMB path returns early, so at most one
			// worker starts per click.
			if (rbEnumerateTurned.Checked)
			{
				richEditAppendBlock(m_resStrings.GetString("IDS_StartGathering")+ " \n", Color.Black,
					new Font(this.reStdOut.Font.FontFamily, this.reStdOut.Font.SizeInPoints, FontStyle.Bold));
				richEditAppendBlock(m_resStrings.GetString("IDS_GettingComputers")+" " + cmbDomain.Text + " ... \n", Color.Red);
				this.ProcessWithSMB();
				mniSave.Enabled = true;
				return;
				
			}
			if (rbGetInformation.Checked)
			{
				richEditAppendBlock(m_resStrings.GetString("IDS_StartGathering")+ " \n", Color.Black,
					new Font(this.reStdOut.Font.FontFamily, this.reStdOut.Font.SizeInPoints, FontStyle.Bold));
				richEditAppendBlock(m_resStrings.GetString("IDS_ConnectingTo")+" " + cmbDomain.Text + " ... \n", Color.Red);
				this.ProcessWithAD();
			}
		}

		private void EnumerateComputersUIPluginControl_VisibleChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Callback from the domain worker, started in the ParentChanged handler. Its first
		/// argument is not used. The result list replaces m_arrDomainsList, and the combo is
		/// rebuilt for whichever source is currently selected.
		/// </summary>
		public void PopulateDomainsList(String p_strDomain, ArrayList p_arResults)
		{
			// Raised on a worker thread: the controls are only touched on their own thread.
			if (InvokeRequired)
			{
				Invoke(new EnumerateComputersThreadClass.OnDataDelegate(PopulateDomainsList), new object[] {p_strDomain, p_arResults});
				return;
			}

			GFILog.LogEntry(LogEntryType, "Received domains list.");
			m_arrDomainsList = p_arResults;

			PopulateDomainsCombo(rbGetInformation.Checked);  

		}

      
		/// <summary>
		/// Rebuilds the domain combo from m_arrDomainsList. A trailing '*' or '#' on an entry is a
		/// marker that decides where the entry belongs and is removed before display.
		/// </summary>
		public void PopulateDomainsCombo(bool ListADDomains)
		{
			this.cmbDomain.Items.Clear();
			if (ListADDomains)
			{
				// For AD, only entries ending in '*' are listed, without the '*'. For example,
				// "CORP*" shows as "CORP", while "CORP#" and "CORP" are left out.
				foreach (string curDomain in m_arrDomainsList)
				{
					string strDomain = curDomain.Trim();
					// The length and marker checks use the trimmed string.
					if ((strDomain.Length > 0) && strDomain.EndsWith("*"))
					{
						strDomain = strDomain.Substring(0, strDomain.Length - 1);
						cmbDomain.Items.Add(strDomain);
					}
				}
			}
			else
			{
				// For SMB, "Primary domain" always comes first. Every entry follows with one
				// trailing '*' or '#' removed, so "CORP*", "CORP#" and "CORP" all show as "CORP".
				// An entry that trims to empty is added as an empty item.
				cmbDomain.Items.Add("Primary domain");
				foreach (string curDomain in m_arrDomainsList)
				{
					string strDomain = curDomain.Trim();
					if (strDomain.Length > 0)
					{
						if (strDomain.EndsWith("*")) 
						{
							strDomain = strDomain.Substring(0, strDomain.Length - 1);
						}
						else	if (strDomain.EndsWith("#")) 
							{
								strDomain = strDomain.Substring(0, strDomain.Length - 1);
							}
					}
					cmbDomain.Items.Add(strDomain);
				}
			}
		}

		/// <summary>
		/// SMB result callback. The domain argument carries either a control string or the domain
		/// whose computer list is in p_arResults.
		/// </summary>
		public void PopulateLvComputersSMB(String p_strDomain, ArrayList p_arResults) 
		{
			if (InvokeRequired)
			{
				Invoke(new EnumerateComputersThreadClass.OnDataDelegate(PopulateLvComputersSMB), new object[] {p_strDomain, p_arResults});
				return;
			}

			// "OperationStoppedByUser" only logs a message. The UI stays disabled until the
			// "ThreadIsTerminated" call re-enables it.
			if (p_strDomain == "OperationStoppedByUser") 
			{
				richEditAppendBlock("\n" + m_resStrings.GetString("IDS_OperationStopped") + "\n", Color.Red);
				return;
			}
			else if (p_strDomain == "ThreadIsTerminated") 
				{
					if (!btnScan.Enabled) 
					{
						this.UIEnable();
						btnScan.Enabled=true;
					}
					return;
				}

			try
			{
				GFILog.LogEntry(LogEntryType, "Received computers list using SMB for domain: "+p_strDomain+" .");
				// Each result becomes a row with name, OS and type, using image 3. Any exception
				// while adding rows is swallowed, so the summary below reports only the rows added
				// before it.
				foreach (EnumerateComputersResponse curResult in p_arResults)
				{
					ListViewItem itemcollection = new ListViewItem(curResult.ComputerName, 3);                
					itemcollection.SubItems.Add(curResult.ComputerOS);
					itemcollection.SubItems.Add(curResult.ComputerType);
					lvComputers.Items.Add(itemcollection);
				}
			}
			catch 
			{
			}

			// For SMB, a data call is treated as the whole result. The found-count message,
			// re-enabling the UI and setting the stop flag all happen in the same call.
			richEditAppendBlock(m_resStrings.GetFormatedString("IDS_ReadyFound", lvComputers.Items.Count),
				Color.Red, new Font(this.reStdOut.Font.FontFamily, this.reStdOut.Font.SizeInPoints, FontStyle.Bold));
			UIEnable();
			m_thEnumerateComputersClassObj.m_bEnumerateComputersThreadStopped = true;
		}

		/// <summary>
		/// AD result callback. Unlike the SMB callback, a data call only adds rows; the run is
		/// finished by the separate "ShowComputerCount" call, which reports the count and
		/// re-enables the UI.
		/// </summary>
		public void PopulateLvComputersAD(String p_strDomain, ArrayList p_arResults) 
		{
			if (InvokeRequired)
			{
				Invoke(new EnumerateComputersThreadClass.OnDataDelegate(PopulateLvComputersAD), new object[] {p_strDomain, p_arResults});
				return;
			}

			if (p_strDomain == "OperationStoppedByUser") 
			{
				richEditAppendBlock("\n" + m_resStrings.GetString("IDS_OperationStopped") + "\n", Color.Red);
				return;
			}
			else if (p_strDomain == "ThreadIsTerminated") 
				{
					if (!btnScan.Enabled) 
					{
						this.UIEnable();
                     
						btnScan.Enabled=true;
					}
					return;
				}
				else
					if (p_strDomain == "ConnectedWithCredentials") 
					{
						// The text logged here includes p_strDomain, which on this branch is the
						// control string itself rather than a domain name.
						GFILog.LogEntry(LogEntryType, "Received computers list using AD for domain: "+p_strDomain+" .");
						richEditAppendBlock(m_resStrings.GetString("IDS_ConnectedWithCredentials")+"\n", Color.Black,
							new Font(this.reStdOut.Font.FontFamily, this.reStdOut.Font.SizeInPoints, FontStyle.Bold));
						return;
					}
					else if (p_strDomain == "ShowComputerCount") 
					{
						richEditAppendBlock(m_resStrings.GetString("IDS_CompletedSuccessfully")+"\n", Color.Red,
							new Font(this.reStdOut.Font.FontFamily, this.reStdOut.Font.SizeInPoints, FontStyle.Bold));
						richEditAppendBlock(m_resStrings.GetFormatedString("IDS_ReadyFound", lvComputers.Items.Count)+"\n", Color.Red,
							new Font(this.reStdOut.Font.FontFamily, this.reStdOut.Font.SizeInPoints, FontStyle.Bold));
							
						this.UIEnable();
						m_thEnumerateComputersClassObj.m_bEnumerateComputersThreadStopped = true;
						return;
					}

			foreach (EnumerateComputersResponse curResult in p_arResults)
			{
				// Rows start with image 2. When the power option is on, a computer that answered
				// the ping gets image 3 instead, matching the ping flag set in ProcessWithAD.
				ListViewItem itemcollection = new ListViewItem(curResult.ComputerName, 2);

				if (this.ckPower.Checked)
				{
					itemcollection.ImageIndex = (curResult.ComputerRespondsToPing) ? 3: 2;

				} 
                
				// The OS column joins name and major version with a space, so an OS of "Windows"
				// with major version 5 shows as "Windows 5".
				itemcollection.SubItems.Add(curResult.ComputerOS + " " + curResult.ComputerOSVersionMajor);

				// The third column is filled only when role lookup is on. Otherwise the row has
				// two cells and its type column stays empty.
				if (this.ckGetRole.Checked)
				{
					itemcollection.SubItems.Add(curResult.ComputerType);  
				}
				lvComputers.Items.Add(itemcollection);
			}

		}

		private void rbEnumerateAllComputers_CheckedChanged(object sender, System.EventArgs e)
		{
			m_bGetAll = this.rbEnumerateAllComputers.Checked;
		}

		/// <summary>
		/// The grid only takes input in filtered mode. Its background follows the list view's color
		/// when enabled and the control's color when disabled, so the disabled state is visible.
		/// </summary>
		private void rdFiltered_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.rdFiltered.Checked) 
			{
				this.propertyGridOptions.Enabled =  true;
				this.propertyGridOptions.ViewBackColor = this.lvComputers.BackColor;
			}
			else
			{
				this.propertyGridOptions.Enabled =  false;
				this.propertyGridOptions.ViewBackColor = this.BackColor;
			}
		}

		/// <summary>
		/// This handler and rbGetInformation_CheckedChanged do the same work, since toggling one
		/// radio button fires both. The combo is refilled for the selected source, and the
		/// credential, ping and role controls are enabled only for AD.
		/// </summary>
		private void rbEnumerateTurned_CheckedChanged(object sender, System.EventArgs e)
		{
			PopulateDomainsCombo(rbGetInformation.Checked);
			this.ckGetRole.Enabled = rbGetInformation.Checked;
			this.ckPower.Enabled = rbGetInformation.Checked;
			this.lblOSRequirement.Enabled = rbGetInformation.Checked;
			this.edPassword.Enabled = rbGetInformation.Checked;
			this.edUsername.Enabled = rbGetInformation.Checked;
			this.lblAuthentication.Enabled = rbGetInformation.Checked;
			this.lblUsername.Enabled = rbGetInformation.Checked;
			this.lblPassword.Enabled = rbGetInformation.Checked;
		}

		private void rbGetInformation_CheckedChanged(object sender, System.EventArgs e)
		{
			PopulateDomainsCombo(rbGetInformation.Checked);  
			this.ckGetRole.Enabled = rbGetInformation.Checked;
			this.ckPower.Enabled = rbGetInformation.Checked;
			this.lblOSRequirement.Enabled = rbGetInformation.Checked;
			this.edPassword.Enabled = rbGetInformation.Checked;
			this.edUsername.Enabled = rbGetInformation.Checked;
			this.lblAuthentication.Enabled = rbGetInformation.Checked;
			this.lblUsername.Enabled = rbGetInformation.Checked;
			this.lblPassword.Enabled = rbGetInformation.Checked;
		}

		/// <summary>
		/// Writes a header line (the domain text and the current date and time), then one line per
		/// row with the computer name only; OS and type are not saved. The writer is closed even if
		/// a write fails.
		/// </summary>
		private void mniSave_Click(object sender, System.EventArgs e)
		{
			if (dlgSave.ShowDialog() == DialogResult.OK)
				if (dlgSave.FileName.Length>0) 
				{
					TextWriter tw = new StreamWriter(dlgSave.FileName);
					try
					{
						tw.WriteLine(m_resStrings.GetFormatedString("IDS_ComputersList",this.cmbDomain.Text) +" "+ System.DateTime.Now);
						foreach (ListViewItem curComputer in lvComputers.Items)
						{
							tw.WriteLine(curComputer.Text);
						}

					}
					finally
					{ 
						tw.Close();
					}
				}
		}

		/// <summary>
		/// Send and shutdown need at least one selected row, and save needs at least one row. The
		/// menu state is recomputed each time the menu opens.
		/// </summary>
		private void cmnMain_Popup(object sender, System.EventArgs e)
		{
			bool blnEnableMenuState = !(lvComputers.SelectedItems.Count == 0);
			mniSendMessage.Enabled = blnEnableMenuState;
			mniShoudown.Enabled = blnEnableMenuState;
			mniSave.Enabled = lvComputers.Items.Count>0;
		}

		/// <summary>
		/// Sends the dialog's message to the selected computers on a new thread. Names are trimmed,
		/// and failures come back through PublishErrorNetSend.
		/// </summary>
		private void mniSendMessage_Click(object sender, System.EventArgs e)
		{
			MessageDlg msgDlg = new MessageDlg();
			msgDlg.ShowDialog(this);

			if (msgDlg.DialogResult == DialogResult.OK)
			{
				ArrayList arrComputers = new ArrayList();
				for (int i = 0; i < lvComputers.Items.Count; i++)
				{
					if (lvComputers.Items[i].Selected)
						arrComputers.Add(lvComputers.Items[i].Text.Trim());
				}

				NetSendThreadClass thMessageClassObj = new EnumerateComputersOP.NetSendThreadClass();
				thMessageClassObj.m_arrAddresses = arrComputers;  
				thMessageClassObj.m_strMessage = msgDlg.edMessage.Text.Trim();
				thMessageClassObj.m_strSender = msgDlg.edSender.Text.Trim();

				thMessageClassObj.OnError += new EnumerateComputersOP.NetSendThreadClass.OnErrorDelegate(PublishErrorNetSend);  
				Thread thThreadMessage = new Thread(new ThreadStart(thMessageClassObj.SendSMBMessages));
                GFILog.LogEntry(LogEntryType, "Starting send message thread");
				thThreadMessage.Start();

			}
		}

		/// <summary>
		/// Shuts down or reboots the selected computers on a new thread, using the timeout, reboot
		/// and force options from the dialog. The result is reported by PublishErrorNetShutdown.
		/// </summary>
		private void mniShoudown_Click(object sender, System.EventArgs e)
		{
			ShutdownDlg shtDlg = new ShutdownDlg();
			shtDlg.ShowDialog(this);

			if (shtDlg.DialogResult == DialogResult.OK)
			{
				ArrayList arrComputers = new ArrayList();
				int nTimeoutValue= 0;

				try 
				{
					// A timeout that is not a valid integer cancels the whole shutdown with a
					// warning, before any computer is contacted.
					nTimeoutValue = Convert.ToInt32(shtDlg.edTimeout.Text);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, m_resStrings.GetString("IDS_MsgBox_Title"),
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				for (int i = 0; i < lvComputers.Items.Count; i++)
				{
					if (lvComputers.Items[i].Selected)
						arrComputers.Add(lvComputers.Items[i].Text.Trim());
				}

				NetShutdownThreadClass thShutdownClassObj = new EnumerateComputersOP.NetShutdownThreadClass();
				thShutdownClassObj.m_arrAddresses = arrComputers;
				thShutdownClassObj.m_strMessage = shtDlg.edMessage.Text.Trim();

				thShutdownClassObj.m_nTimeout = nTimeoutValue;
				thShutdownClassObj.m_bReboot = shtDlg.ckReboot.Checked;
				thShutdownClassObj.m_bForce = shtDlg.ckForceClose.Checked;

				thShutdownClassObj.OnError += new EnumerateComputersOP.NetShutdownThreadClass.OnErrorDelegate(PublishErrorNetShutdown);  
				Thread thThreadShutdown = new Thread(new ThreadStart(thShutdownClassObj.SMBShutdown));
                GFILog.LogEntry(LogEntryType, "Starting shutdown thread");
				thThreadShutdown.Start();
			}	
		}

		private void mniClear_Click(object sender, System.EventArgs e)
		{
			this.reStdOut.Clear();
		}

		/// <summary>
		/// Binds the property bag to the grid and keeps the grid disabled, since the default mode
		/// enumerates all computers. It also attaches the sorter used by column clicks.
		/// </summary>
		private void EnumerateComputersUIPluginControl_Load(object sender, System.EventArgs e)
		{
			this.dockCntrlGeneral.LayoutSystem.LockControls = true;

			this.propertyGridOptions.CommandsVisibleIfAvailable = true;

			// The property grid is populated with properties from bagForProperties (of type PropertyBag)
			this.propertyGridOptions.SelectedObject = this.bagForProperties;
			this.propertyGridOptions.ViewBackColor = this.BackColor;
			this.propertyGridOptions.Enabled = false;
			this.propertyGridOptions.ExpandAllGridItems(); 

			lvComputers.ListViewItemSorter = m_lstColumnSorter;
		}

		/// <summary>
		/// The scan button is enabled only while the trimmed domain text passes IsValidIdentifier.
		/// </summary>
		private void cmbDomain_TextChanged(object sender, System.EventArgs e)
		{
			btnScan.Enabled = IsValidIdentifier(this.cmbDomain.Text.Trim());
		}

		private void cmbDomain_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter in the combo acts like a click on the button, including the Stop behaviour
			// while a run is alive.
			if ((e.KeyCode==Keys.Enter) && this.btnScan.Enabled) btnScan_Click(sender, e);
		}

		/// <summary>
		/// Restores the idle state: combo usable, button labelled Retrieve and enabled, options
		/// pane enabled.
		/// </summary>
		public void UIEnable()
		{
			this.cmbDomain.Enabled = true;
			this.cmbDomain.BackColor = lvComputers.BackColor;
			this.btnScan.Text = "&Retrieve";
			this.btnScan.Enabled = true;
			this.dockCntrlGeneral.Enabled = true;
		}

		/// <summary>
		/// Sets the running state. The button keeps its enabled state and reads Stop, so the next
		/// click reaches the stop branch of btnScan_Click.
		/// </summary>
		public void UIDisable()
		{
			this.cmbDomain.Enabled = false;
			this.cmbDomain.BackColor = pnlTop.BackColor;
			this.btnScan.Text = "&Stop";
			this.dockCntrlGeneral.Enabled = false;
		}

		/// <summary>
		/// Copies the domain and every filter flag into a new request, subscribes the SMB
		/// callbacks, clears the stop flag and starts EnumerateFromSMB. The worker object must
		/// already exist, which btnScan_Click guarantees; any exception while starting is
		/// swallowed.
		/// </summary>
		public void ProcessWithSMB()
		{
			EnumerateComputersRequest curRequest = new EnumerateComputersRequest();
			curRequest.domain = cmbDomain.Text.Trim();
			curRequest.getAll = m_bGetAll;
			curRequest.getWindows2000 = m_bGetWindows2000;
			curRequest.getWindows2003 = m_bGetWindows2003;
			curRequest.getWindows95 = m_bGetWindows95;
			curRequest.getWindowsNT = m_bGetWindowsNT;
			curRequest.getWindowsXP = m_bGetWindowsXP;
			curRequest.getNovell = m_bGetNovell;
			curRequest.getLinux = m_bGetLinux;
			curRequest.getMSSQL = m_bGetMSSQL;
			curRequest.getPDC = m_bGetPDC;
			curRequest.getBDC = m_bGetBDC;
			curRequest.getAFS = m_bGetAFS;
			curRequest.getPrintServers = m_bGetPrintServers;
			curRequest.getDialinServers = m_bGetDialinServers;
			curRequest.getWorkstation =	m_bGetWorkstation;
			curRequest.getServer = m_bGetServer;
			curRequest.getWfW = m_bGetWfW;
			try
			{
				m_thEnumerateComputersClassObj.m_request = curRequest;
				m_thEnumerateComputersClassObj.OnData +=new EnumerateComputersThreadClass.OnDataDelegate(this.PopulateLvComputersSMB); 
				m_thEnumerateComputersClassObj.OnError += new EnumerateComputersThreadClass.OnErrorDelegate(this.PopulateWithError);
				m_thEnumerateComputersClassObj.m_bEnumerateComputersThreadStopped = false;
				this.m_thThreadEnumerateComputers = new Thread(new ThreadStart(m_thEnumerateComputersClassObj.EnumerateFromSMB));
				GFILog.LogEntry(LogEntryType, "Starting EnumerateFromSMB thread");
				this.m_thThreadEnumerateComputers.Start();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Shared error callback for both scan workers and the domain worker. It logs the error,
		/// reports zero computers found, re-enables the UI and sets the stop flag when a scan
		/// worker object exists.
		/// </summary>
		private void PopulateWithError(String p_strError)
		{
			if (InvokeRequired)
			{
				Invoke(new EnumerateComputersThreadClass.OnErrorDelegate(PopulateWithError), new object[] {p_strError});
				return;
			}

            GFILog.LogEntry(LogEntryType, "OnError with message "+p_strError);
			richEditAppendBlock(p_strError + "\n",Color.Red);
			richEditAppendBlock(m_resStrings.GetFormatedString("IDS_ReadyFound",0) + "\n", Color.Red,
				new Font(this.reStdOut.Font.FontFamily, this.reStdOut.Font.SizeInPoints, FontStyle.Bold));

			UIEnable();
			if (m_thEnumerateComputersClassObj != null)
				m_thEnumerateComputersClassObj.m_bEnumerateComputersThreadStopped = true;
		}

		/// <summary>
		/// Same request as ProcessWithSMB, plus the credentials and the ping option, started on
		/// EnumerateFromAD. Exceptions from building the request or starting the thread are
		/// swallowed.
		/// </summary>
		public void ProcessWithAD()
		{
			try
			{
			EnumerateComputersRequest curRequest = new EnumerateComputersRequest();
			curRequest.domain = cmbDomain.Text.Trim();
			curRequest.getAll = m_bGetAll;
			curRequest.getWindows2000 = m_bGetWindows2000;
			curRequest.getWindows2003 = m_bGetWindows2003;
			curRequest.getWindows95 = m_bGetWindows95;
			curRequest.getWindowsNT = m_bGetWindowsNT;
			curRequest.getWindowsXP = m_bGetWindowsXP;
			curRequest.getNovell = m_bGetNovell;
			curRequest.getLinux = m_bGetLinux;
			curRequest.getMSSQL = m_bGetMSSQL;
			curRequest.getPDC = m_bGetPDC;
			curRequest.getBDC = m_bGetBDC;
			curRequest.getAFS = m_bGetAFS;
			curRequest.getPrintServers = m_bGetPrintServers;
			curRequest.getDialinServers = m_bGetDialinServers;
			curRequest.getWorkstation =	m_bGetWorkstation;
			curRequest.getServer = m_bGetServer;
			curRequest.getWfW = m_bGetWfW;
			
			richEditAppendBlock(m_resStrings.GetFormatedString("IDS_ConnectingToDomain", this.cmbDomain.Text)+"\n", Color.Red);

			try
			{  
				m_thEnumerateComputersClassObj.m_request = curRequest;
				m_thEnumerateComputersClassObj.m_strUsername = edUsername.Text.Trim();
				// The password is passed as typed, so leading or trailing spaces in a password
				// are kept.
				m_thEnumerateComputersClassObj.m_strPassword = edPassword.Text;
				m_thEnumerateComputersClassObj.OnData +=new EnumerateComputersThreadClass.OnDataDelegate(this.PopulateLvComputersAD); 
				m_thEnumerateComputersClassObj.OnError += new EnumerateComputersThreadClass.OnErrorDelegate(this.PopulateWithError);
				m_thEnumerateComputersClassObj.m_bEnumerateComputersThreadStopped = false;
				// Tells the worker whether to ping each computer; PopulateLvComputersAD reads
				// ckPower again to choose the row icons.
				m_thEnumerateComputersClassObj.m_bPingAllEnumeratedComputersAD = this.ckPower.Checked;
				this.m_thThreadEnumerateComputers = new Thread(new ThreadStart(m_thEnumerateComputersClassObj.EnumerateFromAD));
				GFILog.LogEntry(LogEntryType, "Starting EnumerateFromAD thread");
				this.m_thThreadEnumerateComputers.Start();
			} 
			catch
			{
				return;
			}
			}
			catch
			{
				}
		}

		private void reStdOut_Resize(object sender, System.EventArgs e)
		{
			// Caps the output pane at 300 pixels high so the splitter cannot give it more of the
			// panel.
			if (this.reStdOut.Height> 300) this.reStdOut.Height= 300;
		}

		private void cmnReStdOut_Popup(object sender, System.EventArgs e)
		{
			mniClear.Enabled = reStdOut.Text != "" ;
		}

		/// <summary>
		/// Accepts up to 255 characters after trimming, made only of ASCII letters, digits, hyphens
		/// and spaces. For example, "CORP-01" passes, while "corp.local" fails on the '.'. An empty
		/// string passes.
		/// </summary>
		public bool IsValidIdentifier(String strToValidate)
		{
			if (strToValidate.Trim().Length > 255) return false;

			char charToAnalize;
			string strValueToValidate = strToValidate.Trim();
			for (int i=0; i< strValueToValidate.Length; i++)
			{
				charToAnalize = strValueToValidate[i];
				// The nested tests reject a character only when it is outside every allowed range:
				// a–z, A–Z, 0–9, '-' and ' '.
				if ((charToAnalize > 'z') || (charToAnalize < 'a'))
					if ((charToAnalize > 'Z') || (charToAnalize < 'A'))
						if ((charToAnalize > '9') || (charToAnalize < '0'))
							if ((charToAnalize != '-') && (charToAnalize != ' '))
								return false;
			}
			return true;       
		}

		/// <summary>
		/// Clicking the current sort column flips its direction. Clicking another column sorts it
		/// ascending. All header images are cleared first, so only the sorted column shows an
		/// arrow.
		/// </summary>
		private void lvComputers_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Determine if clicked column is already the column that is being sorted.
			if ( e.Column == m_lstColumnSorter.SortColumn )
			{
				// Reverse the current sort direction for this column.
				for (int i=0; i< lvComputers.Columns.Count; i++)
				{
					this.SetHeaderImage(lvComputers.Columns[i], (int) SHDIMAGEIND.SHDII_BLANK);
				}

				if (m_lstColumnSorter.Order == SortOrder.Ascending)
				{
					m_lstColumnSorter.Order = SortOrder.Descending;
					this.SetHeaderImage(lvComputers.Columns[e.Column], (int) SHDIMAGEIND.SHDII_DESCENDING);
				}
				else
				{
					m_lstColumnSorter.Order = SortOrder.Ascending;
					this.SetHeaderImage(lvComputers.Columns[e.Column], (int) SHDIMAGEIND.SHDII_ASCENDING);
				}
			}
			else
			{
				// Set the column number that is to be sorted; default to ascending.
				for (int i=0; i< lvComputers.Columns.Count; i++)
				{
					this.SetHeaderImage(lvComputers.Columns[i], (int) SHDIMAGEIND.SHDII_BLANK );
				}

				m_lstColumnSorter.SortColumn = e.Column;
				m_lstColumnSorter.Order = SortOrder.Ascending;
				// A new sort column is set to ascending and the header shows the ascending
				// image.
				this.SetHeaderImage(lvComputers.Columns[e.Column], (int) SHDIMAGEIND.SHDII_ASCENDING);
			}
			// Perform the sort with these new sort options.
			lvComputers.Sort();
		}

		/// <summary>
		/// Assigns an image list to the list view's header control through Win32 messages.
		/// LVM_GETHEADER is 0x1000 + 31 = 0x101F and returns the header's handle; HDM_SETIMAGELIST
		/// is 0x1200 + 8 = 0x1208 and sets the images on that handle.
		/// </summary>
		private void SetHeaderImageList(System.Windows.Forms.ListView lv, System.Windows.Forms.ImageList il)
		{
			const int LVM_FIRST = 0x1000;
			const int LVM_GETHEADER = LVM_FIRST+31;
			const int HDM_FIRST = 0x1200;
			const int HDM_SETIMAGELIST = HDM_FIRST+8;
			IntPtr hWndHeader = SendMessage(lv.Handle, LVM_GETHEADER, new IntPtr(0), new IntPtr(0));
			SendMessage(hWndHeader, HDM_SETIMAGELIST, new IntPtr(0), il.Handle);
		}

		public void PublishError (String strMessage)
		{
			richEditAppendBlock(strMessage + "\n", Color.Red);
		}

		/// <summary>
		/// Shows the shutdown result in a message box. Success or failure depends on whether any
		/// host failed; reboot or halt wording depends on whether strMessage contains "reboot".
		/// </summary>
		public void PublishErrorNetShutdown (String strMessage, ArrayList p_arrUnableToSendToHosts)
		{
			if (InvokeRequired)
			{
				Invoke(new NetShutdownThreadClass.OnErrorDelegate(PublishErrorNetShutdown), new object[] {strMessage, p_arrUnableToSendToHosts});
				return;
			}

			String strUnableToSendToHosts = "";
			if (p_arrUnableToSendToHosts.Count > 0) 
			{
				foreach (Object curUnableToSendToHost in p_arrUnableToSendToHosts) 
				{
					// Builds the host list by appending " name," for each host and then dropping
					// the last comma. For example, hosts A and B give " A, B,", which becomes " A,
					// B".
					strUnableToSendToHosts = strUnableToSendToHosts + " " + curUnableToSendToHost.ToString() + ",";
				}
				if (p_arrUnableToSendToHosts.Count > 0) 
				{
					strUnableToSendToHosts = strUnableToSendToHosts.Substring(0, strUnableToSendToHosts.Length-1); 
				}
				if (strMessage.IndexOf("reboot")>=0) 
				{	
					MessageBox.Show(m_resStrings.GetString("IDS_CouldNotRebootPC") + "\n" + strUnableToSendToHosts
						,m_resStrings.GetString("IDS_MsgBox_Title")
						,MessageBoxButtons.OK,MessageBoxIcon.Warning);  
				}
				else 
				{
					MessageBox.Show(m_resStrings.GetString("IDS_CouldNotHaltPC") + "\n" + strUnableToSendToHosts
						,m_resStrings.GetString("IDS_MsgBox_Title")
						,MessageBoxButtons.OK,MessageBoxIcon.Warning);  
				}

			} 
			else 
			{
			
				if (strMessage.IndexOf("reboot")>=0) 
				{		
					MessageBox.Show(m_resStrings.GetString("IDS_NetRebootSuccessfull")
						,m_resStrings.GetString("IDS_MsgBox_Title")
						,MessageBoxButtons.OK,MessageBoxIcon.Information);  
				}
				else 
				{		
					MessageBox.Show(m_resStrings.GetString("IDS_NetHaltSuccessfull")
						,m_resStrings.GetString("IDS_MsgBox_Title")
						,MessageBoxButtons.OK,MessageBoxIcon.Information);  
				}
			}
		}

		/// <summary>
		/// Same pattern as PublishErrorNetShutdown for sent messages. It shows a warning listing
		/// the failed hosts, or a success message when the list is empty.
		/// </summary>
		public void PublishErrorNetSend (String strMessage, ArrayList p_arrUnableToSendToHosts)
		{
			if (InvokeRequired)
			{
				Invoke(new NetSendThreadClass.OnErrorDelegate(PublishErrorNetSend), new object[] {strMessage, p_arrUnableToSendToHosts});
				return;
			}

			String strUnableToSendToHosts = "";
			if (p_arrUnableToSendToHosts.Count > 0) 
			{
				foreach (Object curUnableToSendToHost in p_arrUnableToSendToHosts) 
				{
					strUnableToSendToHosts = strUnableToSendToHosts + " " + curUnableToSendToHost.ToString() + ",";
				}
			if (p_arrUnableToSendToHosts.Count > 0) 
			{
				strUnableToSendToHosts = strUnableToSendToHosts.Substring(0, strUnableToSendToHosts.Length-1); 
			} 
				MessageBox.Show(m_resStrings.GetString("IDS_CouldNotSendMessage") + "\n" + strUnableToSendToHosts
					,m_resStrings.GetString("IDS_MsgBox_Title")
					,MessageBoxButtons.OK,MessageBoxIcon.Warning);  		
			} 
			else 
			{
				MessageBox.Show(m_resStrings.GetString("IDS_MessageSuccessfullySent")
					,m_resStrings.GetString("IDS_MsgBox_Title")
					,MessageBoxButtons.OK,MessageBoxIcon.Information);  		
			}
		
		}

		/// <summary>
		/// Keeps the third column at 100 pixels and splits the rest evenly between the first two.
		/// For example, a 500-pixel list gives columns of 200, 200 and 100.
		/// </summary>
		private void lvComputers_Resize(object sender, System.EventArgs e)
		{
			if (lvComputers.Columns.Count >= 3) 
			{
				this.lvComputers.Columns[2].Width = 100;
				this.lvComputers.Columns[0].Width = (this.lvComputers.Width - 100)/2;
				this.lvComputers.Columns[1].Width = (this.lvComputers.Width - 100)/2;
			}
		}

		/// <summary>
		/// Rejects any string containing one of the characters inside the brackets. For example,
		/// "admin@x" fails, while "domain-user" passes.
		/// </summary>
		public bool HasNoInvalidCharacters(String p_strStringToValidate)
		{
			String strRegex = @"[!@#$%^&~<>?\/{}`']";

			Regex oRegex = new Regex(strRegex);
			return !oRegex.IsMatch(p_strStringToValidate);
		}

		/// <summary>
		/// Appends text at the end of the log in the given color, using a regular font. The caret
		/// is moved to the end and the text is inserted through SelectedText, so the formatting
		/// applies only to the new text.
		/// </summary>
		public void richEditAppendBlock (string strSelectedText, Color selectionColour)
		{
			this.reStdOut.Select();
			this.reStdOut.SelectionStart = this.reStdOut.Text.Length;
			this.reStdOut.ScrollToCaret();
			this.reStdOut.SelectionFont = new Font(this.reStdOut.Font.FontFamily, this.reStdOut.Font.SizeInPoints, FontStyle.Regular);
			this.reStdOut.SelectionColor = selectionColour;
			this.reStdOut.SelectedText = strSelectedText;
		}

		/// <summary>
		/// Each time the control gets a parent, a new domain worker thread starts. Its list reaches
		/// PopulateDomainsList, and its errors reach PopulateWithError.
		/// </summary>
		private void EnumerateComputersUIPluginControl_ParentChanged(object sender, EventArgs e)
		{
			if (this.Parent != null) 
			{
				EnumerateComputersOP.EnumerateComputersThreadClass thEnumerateDomainsClassObj = new EnumerateComputersOP.EnumerateComputersThreadClass();
				EnumerateComputersRequest curRequest = new EnumerateComputersRequest();
				thEnumerateDomainsClassObj.m_request = curRequest; 
				thEnumerateDomainsClassObj.OnData += new EnumerateComputersThreadClass.OnDataDelegate(this.PopulateDomainsList);
				thEnumerateDomainsClassObj.OnError += new EnumerateComputersThreadClass.OnErrorDelegate(this.PopulateWithError);
				Thread thThreadEnumerateDomains = new Thread(new ThreadStart(thEnumerateDomainsClassObj.EnumerateDomainsAdvanced));
				GFILog.LogEntry(LogEntryType, "Starting domains enumeration thread");
				thThreadEnumerateDomains.Start();
			}	
		}

		/// <summary>
		/// Same as the two-argument richEditAppendBlock, but with a caller-supplied font; callers
		/// pass a bold copy of the log font for headings and totals.
		/// </summary>
		public void richEditAppendBlock (string strSelectedText, Color selectionColour, Font selectionFont)
		{
			this.reStdOut.Select();
			this.reStdOut.SelectionStart = this.reStdOut.Text.Length;
			this.reStdOut.ScrollToCaret();
			this.reStdOut.SelectionFont = selectionFont;
			this.reStdOut.SelectionColor = selectionColour;
			this.reStdOut.SelectedText = strSelectedText;
		}
	}
}
