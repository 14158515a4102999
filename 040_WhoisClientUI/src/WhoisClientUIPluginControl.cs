/*
 * Runs whois queries for the host typed in the top combo box on a background thread and shows the
 * results in a read-only rich text box. A docked options panel chooses between the default whois
 * server and a user-kept list of alternative servers, which can be added, removed, imported from
 * and exported to text files. The last ten queried hosts, the server list and the server mode are
 * stored as settings under the module "plwhoisclientui": they are read on Load and saved again
 * after most changes. The worker object reports back through OnData and OnError, which are
 * marshalled onto the UI thread. While a query runs, the same button acts as Stop.
 */
namespace WhoisClientUI{
	using System;
	using System.Drawing;
    using System.Xml.Serialization; 	
	using System.ComponentModel;
	using System.Windows.Forms;
	using nsmcrmi;
	using WhoisClientOP;
	using GarreNo;

	public class WhoisClientUIPluginControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.Panel pnlBottom;
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.ComboBox cmbIP;
		private System.Windows.Forms.Button btnWhois;
		private System.Windows.Forms.Label lblQuery;
		private System.Windows.Forms.RichTextBox reWhoisClient;
		private TD.SandDock.SandDockManager sandDockManager1;
		private TD.SandDock.DockContainer leftSandDock;
		private TD.SandDock.DockContainer rightSandDock;
		private TD.SandDock.DockContainer bottomSandDock;
		private TD.SandDock.DockContainer topSandDock;
		public TD.SandDock.DockControl dockCntrlOptions;
		private System.Windows.Forms.TabControl tabCntrlOptions;
		private System.Windows.Forms.TabPage tabPageGeneral;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.ListBox lstServers;
		private System.Windows.Forms.TextBox edServer;
		private System.Windows.Forms.RadioButton rbUseServer;
		private System.Windows.Forms.RadioButton rbChoose;
		private System.Windows.Forms.Label lblWho;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ContextMenu cmnReWhois;
		private System.Windows.Forms.MenuItem mniCopySelected;
		private System.Windows.Forms.MenuItem mniCopyAll;
		private System.Windows.Forms.MenuItem mniClear;
        private System.Windows.Forms.ContextMenu cmnLstServers;
        private System.Windows.Forms.MenuItem mniRemoveItem;
        private System.Windows.Forms.MenuItem mniClearList;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem mniImportItems;
        private System.Windows.Forms.MenuItem mniExportItems;

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Worker for the current query, replaced by each new query. Setting its m_bThreadStopped
		/// flag is how the UI asks it to stop, and how the UI marks it finished once a result
		/// arrives.
		/// </summary>
		public WhoisClientFunctionalityClass m_thThreadClassObject = null;
		/// <summary>
		/// Thread running the worker's Whois method; btnWhois_Click checks IsAlive to decide
		/// between starting a query and stopping one.
		/// </summary>
		public System.Threading.Thread m_thThreadWhois = null;	
		internal ResStrings m_resStrings = new ResStrings();

		public WhoisClientUIPluginControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Selects the string module from which the localized messages used below
			// (IDS_EmptyServerName, IDS_Starting) are read.
			m_resStrings.SetModule("plwhoisclientui");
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WhoisClientUIPluginControl));
			this.cmnReWhois = new System.Windows.Forms.ContextMenu();
			this.mniCopySelected = new System.Windows.Forms.MenuItem();
			this.mniCopyAll = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.mniClear = new System.Windows.Forms.MenuItem();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.reWhoisClient = new System.Windows.Forms.RichTextBox();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.cmbIP = new System.Windows.Forms.ComboBox();
			this.lblQuery = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnWhois = new System.Windows.Forms.Button();
			this.sandDockManager1 = new TD.SandDock.SandDockManager();
			this.leftSandDock = new TD.SandDock.DockContainer();
			this.rightSandDock = new TD.SandDock.DockContainer();
			this.dockCntrlOptions = new TD.SandDock.DockControl();
			this.tabCntrlOptions = new System.Windows.Forms.TabControl();
			this.tabPageGeneral = new System.Windows.Forms.TabPage();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.lstServers = new System.Windows.Forms.ListBox();
			this.cmnLstServers = new System.Windows.Forms.ContextMenu();
			this.mniRemoveItem = new System.Windows.Forms.MenuItem();
			this.mniClearList = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.mniImportItems = new System.Windows.Forms.MenuItem();
			this.mniExportItems = new System.Windows.Forms.MenuItem();
			this.edServer = new System.Windows.Forms.TextBox();
			this.rbUseServer = new System.Windows.Forms.RadioButton();
			this.rbChoose = new System.Windows.Forms.RadioButton();
			this.lblWho = new System.Windows.Forms.Label();
			this.bottomSandDock = new TD.SandDock.DockContainer();
			this.topSandDock = new TD.SandDock.DockContainer();
			this.pnlBottom.SuspendLayout();
			this.pnlTop.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.rightSandDock.SuspendLayout();
			this.dockCntrlOptions.SuspendLayout();
			this.tabCntrlOptions.SuspendLayout();
			this.tabPageGeneral.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmnReWhois
			// 
			this.cmnReWhois.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.mniCopySelected,
																						this.mniCopyAll,
																						this.menuItem3,
																						this.mniClear});
			this.cmnReWhois.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmnReWhois.RightToLeft")));
			this.cmnReWhois.Popup += new System.EventHandler(this.cmnReWhois_Popup);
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
			// pnlBottom
			// 
			this.pnlBottom.AccessibleDescription = resources.GetString("pnlBottom.AccessibleDescription");
			this.pnlBottom.AccessibleName = resources.GetString("pnlBottom.AccessibleName");
			this.pnlBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlBottom.Anchor")));
			this.pnlBottom.AutoScroll = ((bool)(resources.GetObject("pnlBottom.AutoScroll")));
			this.pnlBottom.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlBottom.AutoScrollMargin")));
			this.pnlBottom.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlBottom.AutoScrollMinSize")));
			this.pnlBottom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlBottom.BackgroundImage")));
			this.pnlBottom.Controls.Add(this.reWhoisClient);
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
			// reWhoisClient
			// 
			this.reWhoisClient.AccessibleDescription = resources.GetString("reWhoisClient.AccessibleDescription");
			this.reWhoisClient.AccessibleName = resources.GetString("reWhoisClient.AccessibleName");
			this.reWhoisClient.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("reWhoisClient.Anchor")));
			this.reWhoisClient.AutoSize = ((bool)(resources.GetObject("reWhoisClient.AutoSize")));
			this.reWhoisClient.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("reWhoisClient.BackgroundImage")));
			this.reWhoisClient.BulletIndent = ((int)(resources.GetObject("reWhoisClient.BulletIndent")));
			this.reWhoisClient.ContextMenu = this.cmnReWhois;
			this.reWhoisClient.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("reWhoisClient.Dock")));
			this.reWhoisClient.Enabled = ((bool)(resources.GetObject("reWhoisClient.Enabled")));
			this.reWhoisClient.Font = ((System.Drawing.Font)(resources.GetObject("reWhoisClient.Font")));
			this.reWhoisClient.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("reWhoisClient.ImeMode")));
			this.reWhoisClient.Location = ((System.Drawing.Point)(resources.GetObject("reWhoisClient.Location")));
			this.reWhoisClient.MaxLength = ((int)(resources.GetObject("reWhoisClient.MaxLength")));
			this.reWhoisClient.Multiline = ((bool)(resources.GetObject("reWhoisClient.Multiline")));
			this.reWhoisClient.Name = "reWhoisClient";
			this.reWhoisClient.ReadOnly = true;
			this.reWhoisClient.RightMargin = ((int)(resources.GetObject("reWhoisClient.RightMargin")));
			this.reWhoisClient.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("reWhoisClient.RightToLeft")));
			this.reWhoisClient.ScrollBars = ((System.Windows.Forms.RichTextBoxScrollBars)(resources.GetObject("reWhoisClient.ScrollBars")));
			this.reWhoisClient.Size = ((System.Drawing.Size)(resources.GetObject("reWhoisClient.Size")));
			this.reWhoisClient.TabIndex = ((int)(resources.GetObject("reWhoisClient.TabIndex")));
			this.reWhoisClient.Text = resources.GetString("reWhoisClient.Text");
			this.reWhoisClient.Visible = ((bool)(resources.GetObject("reWhoisClient.Visible")));
			this.reWhoisClient.WordWrap = ((bool)(resources.GetObject("reWhoisClient.WordWrap")));
			this.reWhoisClient.ZoomFactor = ((float)(resources.GetObject("reWhoisClient.ZoomFactor")));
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
			this.pnlTop.Controls.Add(this.cmbIP);
			this.pnlTop.Controls.Add(this.lblQuery);
			this.pnlTop.Controls.Add(this.groupBox1);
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
			// cmbIP
			// 
			this.cmbIP.AccessibleDescription = resources.GetString("cmbIP.AccessibleDescription");
			this.cmbIP.AccessibleName = resources.GetString("cmbIP.AccessibleName");
			this.cmbIP.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmbIP.Anchor")));
			this.cmbIP.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbIP.BackgroundImage")));
			this.cmbIP.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmbIP.Dock")));
			this.cmbIP.Enabled = ((bool)(resources.GetObject("cmbIP.Enabled")));
			this.cmbIP.Font = ((System.Drawing.Font)(resources.GetObject("cmbIP.Font")));
			this.cmbIP.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmbIP.ImeMode")));
			this.cmbIP.IntegralHeight = ((bool)(resources.GetObject("cmbIP.IntegralHeight")));
			this.cmbIP.ItemHeight = ((int)(resources.GetObject("cmbIP.ItemHeight")));
			this.cmbIP.Location = ((System.Drawing.Point)(resources.GetObject("cmbIP.Location")));
			this.cmbIP.MaxDropDownItems = ((int)(resources.GetObject("cmbIP.MaxDropDownItems")));
			this.cmbIP.MaxLength = ((int)(resources.GetObject("cmbIP.MaxLength")));
			this.cmbIP.Name = "cmbIP";
			this.cmbIP.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmbIP.RightToLeft")));
			this.cmbIP.Size = ((System.Drawing.Size)(resources.GetObject("cmbIP.Size")));
			this.cmbIP.TabIndex = ((int)(resources.GetObject("cmbIP.TabIndex")));
			this.cmbIP.Text = resources.GetString("cmbIP.Text");
			this.cmbIP.Visible = ((bool)(resources.GetObject("cmbIP.Visible")));
			this.cmbIP.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbIP_KeyDown);
			this.cmbIP.TextChanged += new System.EventHandler(this.cmbIP_TextChanged);
			// 
			// lblQuery
			// 
			this.lblQuery.AccessibleDescription = resources.GetString("lblQuery.AccessibleDescription");
			this.lblQuery.AccessibleName = resources.GetString("lblQuery.AccessibleName");
			this.lblQuery.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblQuery.Anchor")));
			this.lblQuery.AutoSize = ((bool)(resources.GetObject("lblQuery.AutoSize")));
			this.lblQuery.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblQuery.Dock")));
			this.lblQuery.Enabled = ((bool)(resources.GetObject("lblQuery.Enabled")));
			this.lblQuery.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblQuery.Font = ((System.Drawing.Font)(resources.GetObject("lblQuery.Font")));
			this.lblQuery.Image = ((System.Drawing.Image)(resources.GetObject("lblQuery.Image")));
			this.lblQuery.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblQuery.ImageAlign")));
			this.lblQuery.ImageIndex = ((int)(resources.GetObject("lblQuery.ImageIndex")));
			this.lblQuery.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblQuery.ImeMode")));
			this.lblQuery.Location = ((System.Drawing.Point)(resources.GetObject("lblQuery.Location")));
			this.lblQuery.Name = "lblQuery";
			this.lblQuery.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblQuery.RightToLeft")));
			this.lblQuery.Size = ((System.Drawing.Size)(resources.GetObject("lblQuery.Size")));
			this.lblQuery.TabIndex = ((int)(resources.GetObject("lblQuery.TabIndex")));
			this.lblQuery.Text = resources.GetString("lblQuery.Text");
			this.lblQuery.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblQuery.TextAlign")));
			this.lblQuery.Visible = ((bool)(resources.GetObject("lblQuery.Visible")));
			// 
			// groupBox1
			// 
			this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
			this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
			this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
			this.groupBox1.Controls.Add(this.btnWhois);
			this.groupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
			this.groupBox1.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
			this.groupBox1.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
			this.groupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode")));
			this.groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
			this.groupBox1.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
			this.groupBox1.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = resources.GetString("groupBox1.Text");
			this.groupBox1.Visible = ((bool)(resources.GetObject("groupBox1.Visible")));
			// 
			// btnWhois
			// 
			this.btnWhois.AccessibleDescription = resources.GetString("btnWhois.AccessibleDescription");
			this.btnWhois.AccessibleName = resources.GetString("btnWhois.AccessibleName");
			this.btnWhois.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnWhois.Anchor")));
			this.btnWhois.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnWhois.BackgroundImage")));
			this.btnWhois.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnWhois.Dock")));
			this.btnWhois.Enabled = ((bool)(resources.GetObject("btnWhois.Enabled")));
			this.btnWhois.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnWhois.FlatStyle")));
			this.btnWhois.Font = ((System.Drawing.Font)(resources.GetObject("btnWhois.Font")));
			this.btnWhois.Image = ((System.Drawing.Image)(resources.GetObject("btnWhois.Image")));
			this.btnWhois.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnWhois.ImageAlign")));
			this.btnWhois.ImageIndex = ((int)(resources.GetObject("btnWhois.ImageIndex")));
			this.btnWhois.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnWhois.ImeMode")));
			this.btnWhois.Location = ((System.Drawing.Point)(resources.GetObject("btnWhois.Location")));
			this.btnWhois.Name = "btnWhois";
			this.btnWhois.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnWhois.RightToLeft")));
			this.btnWhois.Size = ((System.Drawing.Size)(resources.GetObject("btnWhois.Size")));
			this.btnWhois.TabIndex = ((int)(resources.GetObject("btnWhois.TabIndex")));
			this.btnWhois.Text = resources.GetString("btnWhois.Text");
			this.btnWhois.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnWhois.TextAlign")));
			this.btnWhois.Visible = ((bool)(resources.GetObject("btnWhois.Visible")));
			this.btnWhois.Click += new System.EventHandler(this.btnWhois_Click);
			// 
			// sandDockManager1
			// 
			this.sandDockManager1.DockingHints = TD.SandDock.DockingHints.Default;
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
			this.leftSandDock.Guid = new System.Guid("714eb7ad-ece8-4c6a-9868-6fea0d33e5b2");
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
			this.rightSandDock.Enabled = ((bool)(resources.GetObject("rightSandDock.Enabled")));
			this.rightSandDock.Font = ((System.Drawing.Font)(resources.GetObject("rightSandDock.Font")));
			this.rightSandDock.Guid = new System.Guid("4a35e391-7632-4408-a2e7-922f1291daab");
			this.rightSandDock.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rightSandDock.ImeMode")));
			this.rightSandDock.LayoutSystem = new TD.SandDock.SplitLayoutSystem(250, 400, System.Windows.Forms.Orientation.Horizontal, new TD.SandDock.LayoutSystemBase[] {
																																new TD.SandDock.ControlLayoutSystem(281, 482, new TD.SandDock.DockControl[] {
																																																		 this.dockCntrlOptions}, this.dockCntrlOptions)});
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
			this.dockCntrlOptions.Guid = new System.Guid("2bf3b24f-1519-4160-9027-0abd6f8dc256");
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
			this.tabPageGeneral.Controls.Add(this.btnAdd);
			this.tabPageGeneral.Controls.Add(this.lstServers);
			this.tabPageGeneral.Controls.Add(this.edServer);
			this.tabPageGeneral.Controls.Add(this.rbUseServer);
			this.tabPageGeneral.Controls.Add(this.rbChoose);
			this.tabPageGeneral.Controls.Add(this.lblWho);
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
			// btnAdd
			// 
			this.btnAdd.AccessibleDescription = resources.GetString("btnAdd.AccessibleDescription");
			this.btnAdd.AccessibleName = resources.GetString("btnAdd.AccessibleName");
			this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnAdd.Anchor")));
			this.btnAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAdd.BackgroundImage")));
			this.btnAdd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnAdd.Dock")));
			this.btnAdd.Enabled = ((bool)(resources.GetObject("btnAdd.Enabled")));
			this.btnAdd.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnAdd.FlatStyle")));
			this.btnAdd.Font = ((System.Drawing.Font)(resources.GetObject("btnAdd.Font")));
			this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
			this.btnAdd.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnAdd.ImageAlign")));
			this.btnAdd.ImageIndex = ((int)(resources.GetObject("btnAdd.ImageIndex")));
			this.btnAdd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnAdd.ImeMode")));
			this.btnAdd.Location = ((System.Drawing.Point)(resources.GetObject("btnAdd.Location")));
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnAdd.RightToLeft")));
			this.btnAdd.Size = ((System.Drawing.Size)(resources.GetObject("btnAdd.Size")));
			this.btnAdd.TabIndex = ((int)(resources.GetObject("btnAdd.TabIndex")));
			this.btnAdd.Text = resources.GetString("btnAdd.Text");
			this.btnAdd.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnAdd.TextAlign")));
			this.btnAdd.Visible = ((bool)(resources.GetObject("btnAdd.Visible")));
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// lstServers
			// 
			this.lstServers.AccessibleDescription = resources.GetString("lstServers.AccessibleDescription");
			this.lstServers.AccessibleName = resources.GetString("lstServers.AccessibleName");
			this.lstServers.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lstServers.Anchor")));
			this.lstServers.BackColor = System.Drawing.SystemColors.Control;
			this.lstServers.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lstServers.BackgroundImage")));
			this.lstServers.ColumnWidth = ((int)(resources.GetObject("lstServers.ColumnWidth")));
			this.lstServers.ContextMenu = this.cmnLstServers;
			this.lstServers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lstServers.Dock")));
			this.lstServers.Enabled = ((bool)(resources.GetObject("lstServers.Enabled")));
			this.lstServers.Font = ((System.Drawing.Font)(resources.GetObject("lstServers.Font")));
			this.lstServers.HorizontalExtent = ((int)(resources.GetObject("lstServers.HorizontalExtent")));
			this.lstServers.HorizontalScrollbar = ((bool)(resources.GetObject("lstServers.HorizontalScrollbar")));
			this.lstServers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lstServers.ImeMode")));
			this.lstServers.IntegralHeight = ((bool)(resources.GetObject("lstServers.IntegralHeight")));
			this.lstServers.ItemHeight = ((int)(resources.GetObject("lstServers.ItemHeight")));
			this.lstServers.Location = ((System.Drawing.Point)(resources.GetObject("lstServers.Location")));
			this.lstServers.Name = "lstServers";
			this.lstServers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lstServers.RightToLeft")));
			this.lstServers.ScrollAlwaysVisible = ((bool)(resources.GetObject("lstServers.ScrollAlwaysVisible")));
			this.lstServers.Size = ((System.Drawing.Size)(resources.GetObject("lstServers.Size")));
			this.lstServers.TabIndex = ((int)(resources.GetObject("lstServers.TabIndex")));
			this.lstServers.Visible = ((bool)(resources.GetObject("lstServers.Visible")));
			this.lstServers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstServers_KeyDown);
			this.lstServers.SelectedIndexChanged += new System.EventHandler(this.lstServers_SelectedIndexChanged);
			// 
			// cmnLstServers
			// 
			this.cmnLstServers.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.mniRemoveItem,
																						  this.mniClearList,
																						  this.menuItem4,
																						  this.mniImportItems,
																						  this.mniExportItems});
			this.cmnLstServers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmnLstServers.RightToLeft")));
			this.cmnLstServers.Popup += new System.EventHandler(this.cmnLstServers_Popup);
			// 
			// mniRemoveItem
			// 
			this.mniRemoveItem.Enabled = ((bool)(resources.GetObject("mniRemoveItem.Enabled")));
			this.mniRemoveItem.Index = 0;
			this.mniRemoveItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mniRemoveItem.Shortcut")));
			this.mniRemoveItem.ShowShortcut = ((bool)(resources.GetObject("mniRemoveItem.ShowShortcut")));
			this.mniRemoveItem.Text = resources.GetString("mniRemoveItem.Text");
			this.mniRemoveItem.Visible = ((bool)(resources.GetObject("mniRemoveItem.Visible")));
			this.mniRemoveItem.Click += new System.EventHandler(this.mniRemoveItem_Click);
			// 
			// mniClearList
			// 
			this.mniClearList.Enabled = ((bool)(resources.GetObject("mniClearList.Enabled")));
			this.mniClearList.Index = 1;
			this.mniClearList.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mniClearList.Shortcut")));
			this.mniClearList.ShowShortcut = ((bool)(resources.GetObject("mniClearList.ShowShortcut")));
			this.mniClearList.Text = resources.GetString("mniClearList.Text");
			this.mniClearList.Visible = ((bool)(resources.GetObject("mniClearList.Visible")));
			this.mniClearList.Click += new System.EventHandler(this.mniClearList_Click);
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
			// mniImportItems
			// 
			this.mniImportItems.Enabled = ((bool)(resources.GetObject("mniImportItems.Enabled")));
			this.mniImportItems.Index = 3;
			this.mniImportItems.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mniImportItems.Shortcut")));
			this.mniImportItems.ShowShortcut = ((bool)(resources.GetObject("mniImportItems.ShowShortcut")));
			this.mniImportItems.Text = resources.GetString("mniImportItems.Text");
			this.mniImportItems.Visible = ((bool)(resources.GetObject("mniImportItems.Visible")));
			this.mniImportItems.Click += new System.EventHandler(this.mniImportItems_Click);
			// 
			// mniExportItems
			// 
			this.mniExportItems.Enabled = ((bool)(resources.GetObject("mniExportItems.Enabled")));
			this.mniExportItems.Index = 4;
			this.mniExportItems.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mniExportItems.Shortcut")));
			this.mniExportItems.ShowShortcut = ((bool)(resources.GetObject("mniExportItems.ShowShortcut")));
			this.mniExportItems.Text = resources.GetString("mniExportItems.Text");
			this.mniExportItems.Visible = ((bool)(resources.GetObject("mniExportItems.Visible")));
			this.mniExportItems.Click += new System.EventHandler(this.mniExportItems_Click);
			// 
			// edServer
			// 
			this.edServer.AccessibleDescription = resources.GetString("edServer.AccessibleDescription");
			this.edServer.AccessibleName = resources.GetString("edServer.AccessibleName");
			this.edServer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("edServer.Anchor")));
			this.edServer.AutoSize = ((bool)(resources.GetObject("edServer.AutoSize")));
			this.edServer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("edServer.BackgroundImage")));
			this.edServer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("edServer.Dock")));
			this.edServer.Enabled = ((bool)(resources.GetObject("edServer.Enabled")));
			this.edServer.Font = ((System.Drawing.Font)(resources.GetObject("edServer.Font")));
			this.edServer.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("edServer.ImeMode")));
			this.edServer.Location = ((System.Drawing.Point)(resources.GetObject("edServer.Location")));
			this.edServer.MaxLength = ((int)(resources.GetObject("edServer.MaxLength")));
			this.edServer.Multiline = ((bool)(resources.GetObject("edServer.Multiline")));
			this.edServer.Name = "edServer";
			this.edServer.PasswordChar = ((char)(resources.GetObject("edServer.PasswordChar")));
			this.edServer.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("edServer.RightToLeft")));
			this.edServer.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("edServer.ScrollBars")));
			this.edServer.Size = ((System.Drawing.Size)(resources.GetObject("edServer.Size")));
			this.edServer.TabIndex = ((int)(resources.GetObject("edServer.TabIndex")));
			this.edServer.Text = resources.GetString("edServer.Text");
			this.edServer.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("edServer.TextAlign")));
			this.edServer.Visible = ((bool)(resources.GetObject("edServer.Visible")));
			this.edServer.WordWrap = ((bool)(resources.GetObject("edServer.WordWrap")));
			this.edServer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edServer_KeyDown);
			this.edServer.TextChanged += new System.EventHandler(this.edServer_TextChanged);
			// 
			// rbUseServer
			// 
			this.rbUseServer.AccessibleDescription = resources.GetString("rbUseServer.AccessibleDescription");
			this.rbUseServer.AccessibleName = resources.GetString("rbUseServer.AccessibleName");
			this.rbUseServer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbUseServer.Anchor")));
			this.rbUseServer.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbUseServer.Appearance")));
			this.rbUseServer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbUseServer.BackgroundImage")));
			this.rbUseServer.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbUseServer.CheckAlign")));
			this.rbUseServer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbUseServer.Dock")));
			this.rbUseServer.Enabled = ((bool)(resources.GetObject("rbUseServer.Enabled")));
			this.rbUseServer.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbUseServer.FlatStyle")));
			this.rbUseServer.Font = ((System.Drawing.Font)(resources.GetObject("rbUseServer.Font")));
			this.rbUseServer.Image = ((System.Drawing.Image)(resources.GetObject("rbUseServer.Image")));
			this.rbUseServer.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbUseServer.ImageAlign")));
			this.rbUseServer.ImageIndex = ((int)(resources.GetObject("rbUseServer.ImageIndex")));
			this.rbUseServer.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbUseServer.ImeMode")));
			this.rbUseServer.Location = ((System.Drawing.Point)(resources.GetObject("rbUseServer.Location")));
			this.rbUseServer.Name = "rbUseServer";
			this.rbUseServer.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbUseServer.RightToLeft")));
			this.rbUseServer.Size = ((System.Drawing.Size)(resources.GetObject("rbUseServer.Size")));
			this.rbUseServer.TabIndex = ((int)(resources.GetObject("rbUseServer.TabIndex")));
			this.rbUseServer.Text = resources.GetString("rbUseServer.Text");
			this.rbUseServer.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbUseServer.TextAlign")));
			this.rbUseServer.Visible = ((bool)(resources.GetObject("rbUseServer.Visible")));
			this.rbUseServer.CheckedChanged += new System.EventHandler(this.rbUseServer_CheckedChanged);
			// 
			// rbChoose
			// 
			this.rbChoose.AccessibleDescription = resources.GetString("rbChoose.AccessibleDescription");
			this.rbChoose.AccessibleName = resources.GetString("rbChoose.AccessibleName");
			this.rbChoose.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbChoose.Anchor")));
			this.rbChoose.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbChoose.Appearance")));
			this.rbChoose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbChoose.BackgroundImage")));
			this.rbChoose.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbChoose.CheckAlign")));
			this.rbChoose.Checked = true;
			this.rbChoose.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbChoose.Dock")));
			this.rbChoose.Enabled = ((bool)(resources.GetObject("rbChoose.Enabled")));
			this.rbChoose.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbChoose.FlatStyle")));
			this.rbChoose.Font = ((System.Drawing.Font)(resources.GetObject("rbChoose.Font")));
			this.rbChoose.Image = ((System.Drawing.Image)(resources.GetObject("rbChoose.Image")));
			this.rbChoose.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbChoose.ImageAlign")));
			this.rbChoose.ImageIndex = ((int)(resources.GetObject("rbChoose.ImageIndex")));
			this.rbChoose.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbChoose.ImeMode")));
			this.rbChoose.Location = ((System.Drawing.Point)(resources.GetObject("rbChoose.Location")));
			this.rbChoose.Name = "rbChoose";
			this.rbChoose.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbChoose.RightToLeft")));
			this.rbChoose.Size = ((System.Drawing.Size)(resources.GetObject("rbChoose.Size")));
			this.rbChoose.TabIndex = ((int)(resources.GetObject("rbChoose.TabIndex")));
			this.rbChoose.TabStop = true;
			this.rbChoose.Text = resources.GetString("rbChoose.Text");
			this.rbChoose.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbChoose.TextAlign")));
			this.rbChoose.Visible = ((bool)(resources.GetObject("rbChoose.Visible")));
			this.rbChoose.CheckedChanged += new System.EventHandler(this.rbChoose_CheckedChanged);
			// 
			// lblWho
			// 
			this.lblWho.AccessibleDescription = resources.GetString("lblWho.AccessibleDescription");
			this.lblWho.AccessibleName = resources.GetString("lblWho.AccessibleName");
			this.lblWho.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblWho.Anchor")));
			this.lblWho.AutoSize = ((bool)(resources.GetObject("lblWho.AutoSize")));
			this.lblWho.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblWho.Dock")));
			this.lblWho.Enabled = ((bool)(resources.GetObject("lblWho.Enabled")));
			this.lblWho.Font = ((System.Drawing.Font)(resources.GetObject("lblWho.Font")));
			this.lblWho.Image = ((System.Drawing.Image)(resources.GetObject("lblWho.Image")));
			this.lblWho.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblWho.ImageAlign")));
			this.lblWho.ImageIndex = ((int)(resources.GetObject("lblWho.ImageIndex")));
			this.lblWho.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblWho.ImeMode")));
			this.lblWho.Location = ((System.Drawing.Point)(resources.GetObject("lblWho.Location")));
			this.lblWho.Name = "lblWho";
			this.lblWho.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblWho.RightToLeft")));
			this.lblWho.Size = ((System.Drawing.Size)(resources.GetObject("lblWho.Size")));
			this.lblWho.TabIndex = ((int)(resources.GetObject("lblWho.TabIndex")));
			this.lblWho.Text = resources.GetString("lblWho.Text");
			this.lblWho.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblWho.TextAlign")));
			this.lblWho.Visible = ((bool)(resources.GetObject("lblWho.Visible")));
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
			this.bottomSandDock.Guid = new System.Guid("deb19637-9eb1-4064-8c3e-8587a9ae2f2e");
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
			this.topSandDock.Guid = new System.Guid("1c6a2613-69d0-44b2-b2f9-e9b671ee8b19");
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
			// WhoisClientUIPluginControl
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
			this.Name = "WhoisClientUIPluginControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.WhoisClientUIPluginControl_Load);
			this.pnlBottom.ResumeLayout(false);
			this.pnlTop.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.rightSandDock.ResumeLayout(false);
			this.dockCntrlOptions.ResumeLayout(false);
			this.tabCntrlOptions.ResumeLayout(false);
			this.tabPageGeneral.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void cmbIP_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter behaves like the button only when the button is enabled, so the validation in
			// cmbIP_TextChanged also gates the keyboard path.
			if( e.KeyCode == System.Windows.Forms.Keys.Enter && btnWhois.Enabled == true)
			{
				btnWhois_Click( sender, e);
			}
		}

		private void mniCopyAll_Click(object sender, System.EventArgs e)
		{
			reWhoisClient.SelectAll();
			reWhoisClient.Copy();
			// After copying, the caret is moved to the end and scrolled into view, which drops the
			// whole-text highlight so later appends land at the end.
			reWhoisClient.Select();
			reWhoisClient.SelectionStart = (reWhoisClient.Text).Length;
			reWhoisClient.ScrollToCaret();
		}

		private void mniCopySelected_Click(object sender, System.EventArgs e)
		{
			reWhoisClient.Copy();
		}

		private void mniClear_Click(object sender, System.EventArgs e)
		{
			reWhoisClient.Clear();
		}

		private void rbUseServer_CheckedChanged(object sender, System.EventArgs e)
		{
			// Switching to the alternative-server mode saves the mode and reruns both validators,
			// because Whois now also depends on the server text.
			if( rbUseServer.Checked == true)
			{
				edServer.Enabled = true;
				lstServers.Enabled = true;
				lstServers.BackColor = reWhoisClient.BackColor;
				SaveUIConfigToFile();
				cmbIP_TextChanged( sender, e);
				edServer_TextChanged( sender, e);
			}
		}

		private void edServer_TextChanged(object sender, System.EventArgs e)
		{
			// Assigning the shortened text raises TextChanged again, this time with text of 127
			// characters, so the checks below run on the truncated value.
			if( edServer.Text.Length > 127)
			{
				edServer.Text = edServer.Text.Substring( 0, 127);
			}
			// Add is enabled only when the trimmed text is non-empty, has no space and passes
			// HasNoInvalidCharacters.
			btnAdd.Enabled = ( HasNoInvalidCharacters( edServer.Text.Trim()) == true 
				&& edServer.Text.Trim() != ""
				&& edServer.Text.Trim().IndexOf(" ") < 0);
			// Chained because, in alternative-server mode, the Whois button's state depends on
			// this text too.
			cmbIP_TextChanged( sender, e);
		}

		private void lstServers_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnRemove.Enabled = ( lstServers.SelectedIndex > -1);
			if( rbUseServer.Checked == true && lstServers.SelectedIndex > -1)
			{
				// Copying the selected entry into edServer raises edServer_TextChanged, which
				// refreshes the Add and Whois buttons.
				edServer.Text = lstServers.SelectedItem.ToString().Trim();
			}
		}

		private void rbChoose_CheckedChanged(object sender, System.EventArgs e)
		{
			if( rbChoose.Checked == true)
			{
				edServer.Enabled = false;
				lstServers.Enabled = false;
				lstServers.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);
				btnAdd.Enabled = ( false);
				btnRemove.Enabled = ( false);
				SaveUIConfigToFile();
				cmbIP_TextChanged( sender, e);
			}
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			// Entries are stored trimmed and lowercased, so " AbC " is added as "abc", and a
			// second " ABC " is skipped as a duplicate.
			if( lstServers.Items.IndexOf(edServer.Text.Trim().ToLower()) < 0)
			{
				lstServers.Items.Add( edServer.Text.Trim().ToLower());
				SaveUIConfigToFile();
			}
		}

		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			mniRemoveItem_Click( sender, e);
		}

		private void btnWhois_Click(object sender, System.EventArgs e)
		{
			if( cmbIP.Text.Trim() == "")
			{
				LANDETROLog.LogEntry( LANDETROLogType.landetroLogDebug, 
					"No host to execute whois query selected");
			}
			else
			{
				LANDETROLog.LogEntry( LANDETROLogType.landetroLogDebug, ">>");
				// Moves the host to the top of the history: a new host is inserted at index 0, and
				// a known host is removed from its place and reinserted at 0.
				if( cmbIP.Items.IndexOf(cmbIP.Text.Trim().ToLower()) < 0)
				{
					string strCurrentFlag = cmbIP.Text.Trim().ToLower();
					try 
					{
						// Caps the history at ten entries. With ten items, the oldest one, at
						// index 9, is dropped before the insert, so the count stays ten.
						if( cmbIP.Items.Count > 9)
						{
							cmbIP.Items.RemoveAt(9);
						}
						cmbIP.Items.Insert( 0, strCurrentFlag);
					}
					finally
					{
						// Restored in finally because editing Items can change or clear the
						// combo's text, and the query below reads cmbIP.Text.
						cmbIP.Text = strCurrentFlag;
					}
				}
				else
				{
					string strCurrentFlag = cmbIP.Text.Trim().ToLower();				
					try 
					{
						// The index is valid here because this branch runs only when IndexOf on
						// the same lowercased key found the host.
						cmbIP.Items.RemoveAt(cmbIP.Items.IndexOf(strCurrentFlag));
						cmbIP.Items.Insert( 0, strCurrentFlag);
					}
					finally
					{
						cmbIP.Text = strCurrentFlag;
					}
				}
				SaveUIConfigToFile();
				
				// A live thread means the click is a Stop request. The button stays disabled until
				// the worker reports "ThreadIsTerminated" through PopulateWithResults.
				if( m_thThreadClassObject != null && m_thThreadWhois != null && m_thThreadWhois.IsAlive == true)
				{
					// When an abort has already been requested, only the flag is set and the UI is
					// left as it is.
					bool bSuspended = m_thThreadWhois.ThreadState == System.Threading.ThreadState.AbortRequested;
					m_thThreadClassObject.m_bThreadStopped = true;
					if( bSuspended == false)
					{
						reWhoisClient.Select();
						reWhoisClient.SelectionStart = (reWhoisClient.Text).Length;
						reWhoisClient.ScrollToCaret();
						UIDisable();
						btnWhois.Enabled = ( false);
					}
				}
				else
				{
					// In alternative-server mode with no server text, no query starts and a red
					// bold message is shown instead.
					if( rbUseServer.Checked == true && edServer.Text.Trim() == "")
					{
						try
						{
							richEditAppendBlock( "\n" + m_resStrings.GetString( "IDS_EmptyServerName") + "\n" ,
								Color.FromArgb(255, 0, 0), 
								new Font(reWhoisClient.Font.FontFamily, reWhoisClient.Font.SizeInPoints, 
								FontStyle.Bold));
						}
						catch
						{

						}
					}
					else
					{
						m_thThreadClassObject = new WhoisClientFunctionalityClass( cmbIP.Text.Trim());
						UIDisable();
						richEditAppendBlock( "\n=======================================================================\n" +
							m_resStrings.GetFormatedString( "IDS_Starting", new object[1] {cmbIP.Text.Trim()}) + 
							"\n=======================================================================\n\n"
							, System.Drawing.Color.Blue);
						// Handlers are attached before the thread starts, so no event raised by
						// the worker is missed.
						m_thThreadClassObject.OnData += new OnDataDelegateWhois(PopulateWithResults);
						m_thThreadClassObject.OnError += new OnErrorDelegateWhois(PopulateWithError);
						// The server is set only in alternative-server mode; otherwise the worker
						// keeps its own default.
						if( rbUseServer.Checked == true && edServer.Text.Trim() != "")
						{
							m_thThreadClassObject.m_strWhoisServer = edServer.Text.Trim();
						}
						m_thThreadClassObject.m_bThreadStopped = false;
						m_thThreadWhois = new System.Threading.Thread(new System.Threading.ThreadStart(m_thThreadClassObject.Whois));
						LANDETROLog.LogEntry( LANDETROLogType.landetroLogDebug, "Whois thread started.");				
						m_thThreadWhois.Start();
					}
				}
			}
		}

		private void WhoisClientUIPluginControl_Load(object sender, System.EventArgs e)
		{
			// Locks the docked options panel in place, then restores the saved settings and
			// recomputes whether Whois is enabled.
			dockCntrlOptions.LayoutSystem.LockControls = true;
			LoadUIConfigFromFile();
			cmbIP_TextChanged( sender, e);
		}

		private void cmbIP_TextChanged(object sender, System.EventArgs e)
		{
			if( cmbIP.Text.Length > 127)
			{
				cmbIP.Text = cmbIP.Text.Substring( 0, 127);
			}
			// Whois is enabled only when the trimmed host is non-empty, has no space and has no
			// invalid character, and when either the default-server mode is on or the server text
			// passes the same three checks. For example, host "abc" with rbUseServer checked and
			// an empty edServer leaves the button disabled.
			btnWhois.Enabled = ( HasNoInvalidCharacters( cmbIP.Text.Trim()) == true  
				&& cmbIP.Text.Trim() != ""
				&& cmbIP.Text.Trim().IndexOf(" ") < 0
				&& ( rbChoose.Checked == true 
				|| ( HasNoInvalidCharacters( edServer.Text.Trim()) == true  
				&& edServer.Text.Trim() != ""
				&& edServer.Text.Trim().IndexOf(" ") < 0))
				);
		}

		/// <summary>
		/// Restores the idle state: the button reads Retrieve and the options panel becomes
		/// editable again. UIDisable below is the running-state counterpart.
		/// </summary>
		public void UIEnable()
		{
			cmbIP.Enabled = ( true);
			cmbIP.BackColor = reWhoisClient.BackColor;
			btnWhois.Text = ( "&Retrieve");
			dockCntrlOptions.Enabled = ( true);
			if( rbUseServer.Checked == true)
			{
				lstServers.BackColor = reWhoisClient.BackColor;
			}
			cmbIP.Focus();
		}

		public void UIDisable()
		{
			cmbIP.Enabled = ( false);
			cmbIP.BackColor = pnlTop.BackColor;
			btnWhois.Text = ( "&Stop");
			dockCntrlOptions.Enabled = ( false);
			lstServers.BackColor = pnlTop.BackColor;
		}


		public void PopulateWithResults( string strResult)
		{
			// Raised on the whois thread: the text box is only touched on its own thread.
			if( InvokeRequired)
			{
				Invoke( new OnDataDelegateWhois( PopulateWithResults), new object[] {strResult});
				return;
			}
			try
			{
				LANDETROLog.LogEntry( LANDETROLogType.landetroLogDebug, "OnData event called with " + strResult);
				// The worker's termination sentinel re-enables the UI only if a Stop request had
				// disabled the button. It returns early, so the stop flag and UIEnable below are
				// skipped.
				if( strResult == "ThreadIsTerminated")
				{
					if( btnWhois.Enabled == false)
					{
						UIEnable();
						btnWhois.Enabled = ( true);
					}
					return;
				}
				else
				{
					richEditAppendBlock("\n" + strResult
						, System.Drawing.Color.Black);
				}
			}
			catch
			{

			}
			// Any other data ends the query as far as the UI is concerned: the text is appended in
			// black, the worker is flagged as stopped and the controls are re-enabled.
			if( m_thThreadClassObject != null)
			{
				m_thThreadClassObject.m_bThreadStopped = true;
			}
			UIEnable();
		}

		public void PopulateWithError( string strMessage)
		{
			if( InvokeRequired)
			{
				Invoke( new OnErrorDelegateWhois( PopulateWithError), new object[] {strMessage});
				return;
			}
			try
			{
				LANDETROLog.LogEntry( LANDETROLogType.landetroLogDebug, "OnError event called with " + strMessage);
				// Errors are appended in bold red and then end the query in the same way as a
				// result does.
				richEditAppendBlock( "\n" + strMessage + "\n" ,
					Color.FromArgb(255, 0, 0), 
					new Font(reWhoisClient.Font.FontFamily, reWhoisClient.Font.SizeInPoints, 
					FontStyle.Bold));
			}
			catch
			{

			}
			if( m_thThreadClassObject != null)
			{
				m_thThreadClassObject.m_bThreadStopped = true;
			}
			UIEnable();
		}

		private void cmnReWhois_Popup(object sender, System.EventArgs e)
		{
			// Each menu item is enabled only when there is text, or selected text, for it to act
			// on.
			mniClear.Enabled = reWhoisClient.Text != "";
			mniCopySelected.Enabled = reWhoisClient.SelectedText != "";
			mniCopyAll.Enabled = reWhoisClient.Text != "";
		}

		private void cmnLstServers_Popup(object sender, System.EventArgs e)
		{
			mniRemoveItem.Enabled = ( lstServers.SelectedIndex > -1);
			mniClearList.Enabled = lstServers.Items.Count > 0;
			mniExportItems.Enabled = lstServers.Items.Count > 0;
		}

		private void mniRemoveItem_Click(object sender, System.EventArgs e)
		{
			if( lstServers.SelectedItem != null)
			{
				// Removes items from last to first, so that removing one does not shift the
				// positions of the selected items still to be removed.
				for( int nCounter = lstServers.SelectedItems.Count - 1; nCounter >= 0; nCounter--)
				{
					lstServers.Items.Remove( lstServers.SelectedItems[nCounter]);
				}
				SaveUIConfigToFile();
				// Clearing the server text disables Add through edServer_TextChanged, and the
				// following call re-checks Whois.
				edServer.Text = "";
				cmbIP_TextChanged( sender, e);
			}
		}

		private void mniClearList_Click(object sender, System.EventArgs e)
		{
			if( lstServers.Items != null)
			{
				lstServers.Items.Clear();
				SaveUIConfigToFile();
				btnRemove.Enabled = false;
				edServer.Text = "";
				cmbIP_TextChanged( sender, e);
			}
		}

		private void mniImportItems_Click(object sender, System.EventArgs e)
		{
			System.IO.Stream myStream;
			OpenFileDialog ofdIn = new OpenFileDialog();

			ofdIn.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*" ;
			ofdIn.FilterIndex = 1 ;
			try
			{
				// The dialog opens in the configured data folder; if reading the configuration
				// throws, the initial folder is reset instead.
				GlobalConfig nsmConfig = new GlobalConfig();
				ofdIn.InitialDirectory = nsmConfig.DataFolder;
			}
			catch
			{
				ofdIn.InitialDirectory = "";
			}

			if( ofdIn.ShowDialog() == DialogResult.OK )
			{
				if( ( myStream = ofdIn.OpenFile()) != null )
				{
					System.IO.StreamReader srInput = new System.IO.StreamReader(myStream);
					string strLine = null;
					while( ( strLine = srInput.ReadLine()) != null)
					{
						try
						{
							// Imported lines are neither trimmed nor lowercased, unlike
							// btnAdd_Click. A line is added only when it is not already in the
							// list exactly, contains no invalid character and contains no space.
							if( ( lstServers.Items.IndexOf( strLine) < 0)
								&& ( HasNoInvalidCharacters( strLine) == true ) 
								&& ( strLine.IndexOf( " ") < 0))
							{
								lstServers.Items.Add( strLine);
							}
						}
						catch
						{

						}
					}
					SaveUIConfigToFile();
					myStream.Close();
				}
			}
		}

		private void mniExportItems_Click(object sender, System.EventArgs e)
		{
			System.IO.Stream myStream;
			SaveFileDialog sfdOut = new SaveFileDialog();

			sfdOut.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*" ;
			sfdOut.FilterIndex = 1 ;
			try
			{
				GlobalConfig nsmConfig = new GlobalConfig();
				sfdOut.InitialDirectory = nsmConfig.DataFolder;
			}
			catch
			{
				sfdOut.InitialDirectory = "";
			}

			if( sfdOut.ShowDialog() == DialogResult.OK )
			{
				if( ( myStream = sfdOut.OpenFile()) != null )
				{
					System.IO.TextWriter twOut = new System.IO.StreamWriter(myStream);
					// Writes one trimmed entry per line and skips entries that are blank after
					// trimming.
					for( int nCounter = 0; nCounter < lstServers.Items.Count; nCounter++)
					{
						if( lstServers.Items[nCounter].ToString().Trim() != "")
						{
							twOut.WriteLine( lstServers.Items[nCounter].ToString().Trim());
						}
					}
					twOut.Close();
				}
			}
		}

		private void lstServers_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Delete removes the selected entries only when the list is enabled and Remove is
			// enabled, that is, in alternative-server mode with a selection.
			if( e.KeyCode.ToString() == "Delete" && lstServers.Enabled == true && btnRemove.Enabled == true)
			{
				mniRemoveItem_Click( sender, e);
            }
		}

		public void LoadUIConfigFromFile()
		{
			try
			{
				Settings MySettings = new Settings();
				MySettings.SetModule( "plwhoisclientui");
				this.cmbIP.Items.Clear();
				// Stored as one comma-joined string. Empty pieces are skipped and at most ten
				// hosts are loaded, and the first one becomes the current host.
				string strLine = ( string) MySettings.GetString("HostsList");

				string[] strArray;
				strArray = strLine.Split( ',');
				foreach( string strCurrentFlag in strArray)
				{
					if( strCurrentFlag != "")
					{
						cmbIP.Items.Add( strCurrentFlag);
					}
					if( cmbIP.Items.Count == 10)
					{
						break;
					}
				}
				if( cmbIP.Items.Count > 0)
				{
					cmbIP.SelectedIndex = 0;
				}
				this.lstServers.Items.Clear();
				// The server list uses the same format and the same ten-entry limit.
				strLine = ( string) MySettings.GetString("AlternativeWhoisServers");
				strArray = strLine.Split( ',');
				foreach( string strCurrentFlag in strArray)
				{
                    if( strCurrentFlag != "")
                    {
                        lstServers.Items.Add( strCurrentFlag);
                    }
					if( lstServers.Items.Count == 10)
					{
						break;
					}
                }
				// "1" selects the default-server mode; any other value selects the
				// alternative-server mode.
				if( ( string) MySettings.GetString("UseDefaultWhoisServer").Trim() == "1")
				{
					rbChoose.Checked = true;
				}
				else
				{
					rbUseServer.Checked = true;
				}
				// Set after the list is refilled: CheckedChanged saves the settings.
			}
			catch 
			{ 
			}
		}

		public void SaveUIConfigToFile()
		{	
			try
			{
				Settings MySettings = new Settings();
				string strLine = "";
				MySettings.SetModule( "plwhoisclientui");
				// Joins entries as "a,b," and then drops the trailing comma, giving "a,b", the
				// format LoadUIConfigFromFile splits back on commas.
				foreach( object strCurrentFlag in cmbIP.Items)
				{
					strLine += strCurrentFlag.ToString().Trim() + ",";
				}
				if( strLine.Length > 0 && strLine[strLine.Length - 1] == ',')
				{
					strLine = strLine.Substring( 0, strLine.Length - 1);
				}
				MySettings.SetString("HostsList", strLine);
				if( rbChoose.Checked == true)
				{
					MySettings.SetString("UseDefaultWhoisServer", "1");
				}
				else
				{
					MySettings.SetString("UseDefaultWhoisServer", "0");
				}
				strLine = "";
				foreach( object strCurrentFlag in lstServers.Items)
				{
					strLine += strCurrentFlag.ToString().Trim() + ",";
				}
				if( strLine.Length > 0 && strLine[strLine.Length - 1] == ',')
				{
					strLine = strLine.Substring( 0, strLine.Length - 1);
				}
				MySettings.SetString("AlternativeWhoisServers", strLine);

				// Nothing is written until SaveUpdates; an exception anywhere in the method is
				// swallowed and leaves the stored settings unchanged.
				MySettings.SaveUpdates();
			}
			catch 
			{ 
			}
		}

		public void richEditAppendBlock( string strSelectedText, Color selectionColour)
		{
			// Puts the caret at the end with an empty selection, so that setting the selection
			// font and colour affects only the text inserted by the SelectedText assignment. This
			// overload uses the control's font size in regular style.
			reWhoisClient.Select();
			reWhoisClient.SelectionStart = (reWhoisClient.Text).Length;
			reWhoisClient.ScrollToCaret();
			reWhoisClient.SelectionFont = new Font( reWhoisClient.Font.FontFamily, reWhoisClient.Font.SizeInPoints, FontStyle.Regular);
			reWhoisClient.SelectionColor = selectionColour;
			reWhoisClient.SelectedText = strSelectedText;
		}

		public void richEditAppendBlock( string strSelectedText, Color selectionColour, Font selectionFont)
		{
			reWhoisClient.Select();
			reWhoisClient.SelectionStart = (reWhoisClient.Text).Length;
			reWhoisClient.ScrollToCaret();
			// Same as the overload above, but with a caller-chosen font, which the error paths use
			// for bold text.
			reWhoisClient.SelectionFont = selectionFont;
			reWhoisClient.SelectionColor = selectionColour;
			reWhoisClient.SelectedText = strSelectedText;
		}

		public bool HasNoInvalidCharacters( string p_strStringToValidate)
		{
			System.Text.RegularExpressions.Regex rgxValidator = new System.Text.RegularExpressions.Regex( "[!@#$%^&~<>?\\/{}`']" );
			// Returns false if any of ! @ # $ % ^ & ~ < > ? / { } ` ' occurs; for example, "a/b"
			// fails and "a.b" passes.
			return ! rgxValidator.IsMatch(p_strStringToValidate);
		}

		private void edServer_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter adds the typed server only when Add is enabled, so it goes through the same
			// validation as a click.
			if( e.KeyCode == System.Windows.Forms.Keys.Enter && 
				edServer.Text.Trim() != ""  && 
				btnAdd.Enabled == true)
			{
				btnAdd_Click( sender, e);
			}
		}
	}
}
