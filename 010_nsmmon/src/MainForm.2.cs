/*
 * Runs a single-instance tray monitor whose window shows each loaded plugin on its own tab. Main
 * lets only the first instance build the form; later launches relay "show" or "close" through
 * SingleProgramInstance, which arrive in _SingleInstance_CommandFromAnotherInstance. Closing is
 * vetoed and turned into minimize, and minimize into hide, unless _Terminate is set, so the
 * process normally stays alive in the tray. Real shutdown disposes every plugin and calls
 * Application.Exit, since the message loop is not tied to the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Messaging;
using System.Collections;
using System.ComponentModel;
using System.IO;
using CommInterface;
using nsmcrmi;
using GarreNo;

namespace nsmmon
{
	/// <summary>
	/// Sequential layout mirrors the Win32 header item structure field by field, so field order and
	/// types must stay as they are for interop.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct HDITEM 
	{
		public uint mask;
		public int cxy;
		public IntPtr pszText;
		public IntPtr hbm;
		public int cchTextMax;
		public int fmt;
		public IntPtr lParam;
		public int iImage;
		public int iOrder;
		public uint type;
		public IntPtr pvFilter;
	};
	
	public class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// The int wParam overload is what WndProc uses to re-send message 0x0086 to this window.
		/// </summary>
		[DllImport("user32", CharSet = CharSet.Auto)]
		private static extern int SendMessage(IntPtr handle, int msg, int wParam, IntPtr lParam);					
		
		/// <summary>
		/// While false, MainForm_Closing cancels any close; set by the tray Close item, the "close"
		/// command and session-end messages.
		/// </summary>
		private bool _Terminate = false;  
		private Branding _Branding = new Branding();
		/// <summary>
		/// Full path of nsmui.exe in the configured home folder, launched by the Open Configuration
		/// item.
		/// </summary>
		private string _Configuration = string.Empty;
		private SingleProgramInstance _SingleInstance;
		/// <summary>
		/// Every plugin instance LoadPlugin creates; each is disposed when the form really closes.
		/// </summary>
		private ArrayList _Plugins = new ArrayList();
		private FrameworkComm _Framework = new FrameworkComm();
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.TabControl tbMain;
		private System.Windows.Forms.ColumnHeader columnData;
		private System.Windows.Forms.ColumnHeader columnType;
		private System.Windows.Forms.ColumnHeader columnDescription;
		private System.Windows.Forms.NotifyIcon notifyIcon;
		private System.Windows.Forms.ContextMenu ctxmnuTray;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem mnuStatus;
		private System.Windows.Forms.MenuItem mnuOpenConfiguration;
		private System.Windows.Forms.MenuItem mnuClose;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The branded title is assigned after InitializeComponent so it replaces the resource text
		/// set there, and the tray tooltip copies it.
		/// </summary>
		public MainForm(SingleProgramInstance spi)
		{
			_SingleInstance = spi;
			_SingleInstance.CommandFromAnotherInstance += new SingleInstanceEventHandler(_SingleInstance_CommandFromAnotherInstance);

			InitializeComponent();
			GlobalConfig gf = new GlobalConfig();
			_Configuration = gf.HomeFolder + @"\nsmui.exe";

			this.Text = _Branding.GetProperty("ProductNameShort") + " Monitor";
			notifyIcon.Text = this.Text;
			
		}		

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			if (components != null) 
					components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(nsmmon.MainForm));
			this.btnOK = new System.Windows.Forms.Button();
			this.tbMain = new System.Windows.Forms.TabControl();
			this.columnData = new System.Windows.Forms.ColumnHeader();
			this.columnType = new System.Windows.Forms.ColumnHeader();
			this.columnDescription = new System.Windows.Forms.ColumnHeader();
			this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.ctxmnuTray = new System.Windows.Forms.ContextMenu();
			this.mnuStatus = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.mnuOpenConfiguration = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mnuClose = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.AccessibleDescription = resources.GetString("btnOK.AccessibleDescription");
			this.btnOK.AccessibleName = resources.GetString("btnOK.AccessibleName");
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnOK.Anchor")));
			this.btnOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOK.BackgroundImage")));
			this.btnOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnOK.Dock")));
			this.btnOK.Enabled = ((bool)(resources.GetObject("btnOK.Enabled")));
			this.btnOK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnOK.FlatStyle")));
			this.btnOK.Font = ((System.Drawing.Font)(resources.GetObject("btnOK.Font")));
			this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
			this.btnOK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOK.ImageAlign")));
			this.btnOK.ImageIndex = ((int)(resources.GetObject("btnOK.ImageIndex")));
			this.btnOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnOK.ImeMode")));
			this.btnOK.Location = ((System.Drawing.Point)(resources.GetObject("btnOK.Location")));
			this.btnOK.Name = "btnOK";
			this.btnOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnOK.RightToLeft")));
			this.btnOK.Size = ((System.Drawing.Size)(resources.GetObject("btnOK.Size")));
			this.btnOK.TabIndex = ((int)(resources.GetObject("btnOK.TabIndex")));
			this.btnOK.Text = resources.GetString("btnOK.Text");
			this.btnOK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOK.TextAlign")));
			this.btnOK.Visible = ((bool)(resources.GetObject("btnOK.Visible")));
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// tbMain
			// 
			this.tbMain.AccessibleDescription = resources.GetString("tbMain.AccessibleDescription");
			this.tbMain.AccessibleName = resources.GetString("tbMain.AccessibleName");
			this.tbMain.Alignment = ((System.Windows.Forms.TabAlignment)(resources.GetObject("tbMain.Alignment")));
			this.tbMain.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbMain.Anchor")));
			this.tbMain.Appearance = ((System.Windows.Forms.TabAppearance)(resources.GetObject("tbMain.Appearance")));
			this.tbMain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbMain.BackgroundImage")));
			this.tbMain.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbMain.Dock")));
			this.tbMain.Enabled = ((bool)(resources.GetObject("tbMain.Enabled")));
			this.tbMain.Font = ((System.Drawing.Font)(resources.GetObject("tbMain.Font")));
			this.tbMain.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbMain.ImeMode")));
			this.tbMain.ItemSize = ((System.Drawing.Size)(resources.GetObject("tbMain.ItemSize")));
			this.tbMain.Location = ((System.Drawing.Point)(resources.GetObject("tbMain.Location")));
			this.tbMain.Name = "tbMain";
			this.tbMain.Padding = ((System.Drawing.Point)(resources.GetObject("tbMain.Padding")));
			this.tbMain.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbMain.RightToLeft")));
			this.tbMain.SelectedIndex = 0;
			this.tbMain.ShowToolTips = ((bool)(resources.GetObject("tbMain.ShowToolTips")));
			this.tbMain.Size = ((System.Drawing.Size)(resources.GetObject("tbMain.Size")));
			this.tbMain.TabIndex = ((int)(resources.GetObject("tbMain.TabIndex")));
			this.tbMain.Text = resources.GetString("tbMain.Text");
			this.tbMain.Visible = ((bool)(resources.GetObject("tbMain.Visible")));
			this.tbMain.SelectedIndexChanged += new System.EventHandler(this.tbMain_SelectedIndexChanged);
			// 
			// columnData
			// 
			this.columnData.Text = resources.GetString("columnData.Text");
			this.columnData.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnData.TextAlign")));
			this.columnData.Width = ((int)(resources.GetObject("columnData.Width")));
			// 
			// columnType
			// 
			this.columnType.Text = resources.GetString("columnType.Text");
			this.columnType.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnType.TextAlign")));
			this.columnType.Width = ((int)(resources.GetObject("columnType.Width")));
			// 
			// columnDescription
			// 
			this.columnDescription.Text = resources.GetString("columnDescription.Text");
			this.columnDescription.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnDescription.TextAlign")));
			this.columnDescription.Width = ((int)(resources.GetObject("columnDescription.Width")));
			// 
			// notifyIcon
			// 
			this.notifyIcon.ContextMenu = this.ctxmnuTray;
			this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
			this.notifyIcon.Text = resources.GetString("notifyIcon.Text");
			this.notifyIcon.Visible = ((bool)(resources.GetObject("notifyIcon.Visible")));
			this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
			this.notifyIcon.Click += new System.EventHandler(this.notifyIcon_Click);
			// 
			// ctxmnuTray
			// 
			this.ctxmnuTray.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																									this.mnuStatus,
																																									this.menuItem5,
																																									this.mnuOpenConfiguration,
																																									this.menuItem2,
																																									this.mnuClose});
			this.ctxmnuTray.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ctxmnuTray.RightToLeft")));
			this.ctxmnuTray.Popup += new System.EventHandler(this.ctxmnuTray_Popup);
			// 
			// mnuStatus
			// 
			this.mnuStatus.DefaultItem = true;
			this.mnuStatus.Enabled = ((bool)(resources.GetObject("mnuStatus.Enabled")));
			this.mnuStatus.Index = 0;
			this.mnuStatus.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuStatus.Shortcut")));
			this.mnuStatus.ShowShortcut = ((bool)(resources.GetObject("mnuStatus.ShowShortcut")));
			this.mnuStatus.Text = resources.GetString("mnuStatus.Text");
			this.mnuStatus.Visible = ((bool)(resources.GetObject("mnuStatus.Visible")));
			this.mnuStatus.Click += new System.EventHandler(this.mnuStatus_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Enabled = ((bool)(resources.GetObject("menuItem5.Enabled")));
			this.menuItem5.Index = 1;
			this.menuItem5.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem5.Shortcut")));
			this.menuItem5.ShowShortcut = ((bool)(resources.GetObject("menuItem5.ShowShortcut")));
			this.menuItem5.Text = resources.GetString("menuItem5.Text");
			this.menuItem5.Visible = ((bool)(resources.GetObject("menuItem5.Visible")));
			// 
			// mnuOpenConfiguration
			// 
			this.mnuOpenConfiguration.Enabled = ((bool)(resources.GetObject("mnuOpenConfiguration.Enabled")));
			this.mnuOpenConfiguration.Index = 2;
			this.mnuOpenConfiguration.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuOpenConfiguration.Shortcut")));
			this.mnuOpenConfiguration.ShowShortcut = ((bool)(resources.GetObject("mnuOpenConfiguration.ShowShortcut")));
			this.mnuOpenConfiguration.Text = resources.GetString("mnuOpenConfiguration.Text");
			this.mnuOpenConfiguration.Visible = ((bool)(resources.GetObject("mnuOpenConfiguration.Visible")));
			this.mnuOpenConfiguration.Click += new System.EventHandler(this.mnuOpenConfiguration_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Enabled = ((bool)(resources.GetObject("menuItem2.Enabled")));
			this.menuItem2.Index = 3;
			this.menuItem2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem2.Shortcut")));
			this.menuItem2.ShowShortcut = ((bool)(resources.GetObject("menuItem2.ShowShortcut")));
			this.menuItem2.Text = resources.GetString("menuItem2.Text");
			this.menuItem2.Visible = ((bool)(resources.GetObject("menuItem2.Visible")));
			// 
			// mnuClose
			// 
			this.mnuClose.Enabled = ((bool)(resources.GetObject("mnuClose.Enabled")));
			this.mnuClose.Index = 4;
			this.mnuClose.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuClose.Shortcut")));
			this.mnuClose.ShowShortcut = ((bool)(resources.GetObject("mnuClose.ShowShortcut")));
			this.mnuClose.Text = resources.GetString("mnuClose.Text");
			this.mnuClose.Visible = ((bool)(resources.GetObject("mnuClose.Visible")));
			this.mnuClose.Click += new System.EventHandler(this.mnuClose_Click);
			// 
			// MainForm
			// 
			this.AcceptButton = this.btnOK;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.tbMain);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "MainForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Resize += new System.EventHandler(this.MainForm_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
			this.SizeChanged += new System.EventHandler(this.MainForm_SizeChanged);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.Closed += new System.EventHandler(this.MainForm_Closed);
			this.VisibleChanged += new System.EventHandler(this.MainForm_VisibleChanged);
			this.ResumeLayout(false);
		}
		#endregion
		
		/// <summary>
		/// Only a single argument is recognised, case-insensitively; with any other argument count
		/// both flags stay false. A /shutdown call always takes the relay branch, even when no
		/// other instance runs.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			// Check if caller wants to shut the UI down (sends /shutdown cmd line argument)
			bool bDoShutDown = ( args.Length == 1 && args[ 0 ].ToLower() == "/shutdown" );
			// Check if caller wants startup minimized.
			bool bStartMinimized = ( args.Length == 1 && args[ 0 ].ToLower() == "/startminimized" );
			// Check if there is another instance running
			using (SingleProgramInstance spi = new SingleProgramInstance("dt743af", 1612))
			{
				// Is this the first instace?
				if (!bDoShutDown && spi.IsSingleInstance)
				{
					Application.EnableVisualStyles();
					Application.DoEvents();
					// Set loglevel...
					LANDETROLog.InitializeLogging();
					MainForm mainForm = new MainForm(spi);
					// Show comes first so Load fires and the plugins are loaded even when the
					// window is then hidden for start-minimized.
					mainForm.Show();	
					if ( bStartMinimized )
						mainForm.Hide();					
					// The loop is not bound to a form, so it runs until Application.Exit, which
					// MainForm_Closed and message 1611 call.
					Application.Run();
				}
				else
				{
					// Communicate with first instance.
					Branding b = new Branding();
					if ( ! bDoShutDown )
						spi.SendCommandToPreviousInstance("show");
					else
						spi.SendCommandToPreviousInstance("close");					
				}
			}
		}
		private void mnuClose_Click(object sender, System.EventArgs e)
		{
			// Must be set before Close, or MainForm_Closing cancels and only minimizes.
			_Terminate = true;
			this.Close();
		}

		private void mnuStatus_Click(object sender, System.EventArgs e)
		{
			base.Show();
			base.WindowState = FormWindowState.Normal;
		}

		/// <summary>
		/// Without _Terminate, a close on a normal window is cancelled and the window minimized,
		/// which MainForm_SizeChanged then hides; a close while already minimized goes through. An
		/// accepted close disposes each plugin, then MainForm_Closed exits the application.
		/// </summary>
		private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = !_Terminate;
			if ( _Terminate || base.WindowState == FormWindowState.Minimized )
			{
				e.Cancel = false;
				foreach (IPlugin p in _Plugins )
					p.Dispose();

			}
			else
			{
				base.WindowState = FormWindowState.Minimized;
			}
		}

		private void ctxmnuTray_Popup(object sender, System.EventArgs e)
		{

		}

		private void mnuOpenConfiguration_Click(object sender, System.EventArgs e)
		{			
			// Does nothing if nsmui.exe is absent.
			if (!File.Exists(_Configuration))
				return;

			System.Diagnostics.Process.Start(_Configuration);
			
		}

		private void MainForm_Load(object sender, System.EventArgs e)
		{
			// Tabs appear in call order; relative names resolve against the current directory, and
			// a missing DLL just yields no tab.
			LoadPlugin("plrtmmon.dll", "Engine Status");
			LoadPlugin("plchkstatusmon.dll", "Monitoring Checks Status");
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Also triggered by Enter, being the AcceptButton; the minimize then hides the window
			// via MainForm_SizeChanged.
			base.WindowState = FormWindowState.Minimized;
		}

		private void notifyIcon_Click(object sender, System.EventArgs e)
		{
			base.Show();
			base.WindowState = FormWindowState.Normal;
		}

		private void lvStatus_Resize(object sender, System.EventArgs e)
		{

		}

		private void notifyIcon_DoubleClick(object sender, System.EventArgs e)
		{
			base.Show();
			base.WindowState = FormWindowState.Normal;
		}

		private void MainForm_VisibleChanged(object sender, System.EventArgs e)
		{
			
		}

		private void MainForm_Resize(object sender, System.EventArgs e)
		{
			
		}

		private void MainForm_SizeChanged(object sender, System.EventArgs e)
		{
			// Hiding takes the minimized window off the taskbar, leaving only the tray icon.
			if ( base.WindowState == FormWindowState.Minimized )
				base.Hide();
		}		
		protected override void WndProc(ref Message aMessage)
		{
			switch (aMessage.Msg )
			{
				// Disposes the tray icon and exits without passing through MainForm_Closing's
				// veto.
				case 1611:
					notifyIcon.Dispose();
					Application.Exit();
					break;
				case 1612:
					base.Show();
					base.WindowState = FormWindowState.Normal;
					break;
				case 0x11:	// WM_QUERYENDSESSION
				case 0x16:	// WM_ENDSESSION
					// Set before default processing so the close that session end triggers is not
					// cancelled.
					_Terminate = true;
					base.WndProc( ref aMessage );
					break;
				case 0x0086:
					// signal from plchkstatus   that its currently deleting an item
					base.WndProc( ref aMessage );	// dispatch it to the plugin
					// SendMessage is synchronous and re-enters WndProc with wParam 1, which goes
					// through default processing and does not send again.
					if ( tbMain.SelectedTab != null && tbMain.SelectedTab.Tag != null && ((IPlugin)tbMain.SelectedTab.Tag).PluginID == "plchkstatusmon.dll" && (int)aMessage.WParam == 0)
					{
						SendMessage(this.Handle, 0x0086, 1, (IntPtr)0);
					}
					break;
				default:
					base.WndProc( ref aMessage );
					break;
			}

		}
		/// <summary>
		/// Each public concrete type implementing CommInterface.IPlugin (interface name matched
		/// case-insensitively) gets its own instance and tab, so one DLL can add several tabs with
		/// the same title and PluginID. Any exception is logged and stops the scan; tabs already
		/// added stay.
		/// </summary>
		private void LoadPlugin( string FileName, string PluginName )
		{
			if (!File.Exists(FileName))
				return;
			
			LANDETROLog.LogEntry( LANDETROLogType.Trace, ">>");
			try
			{

				Assembly pluginAssembly = Assembly.LoadFrom(FileName);
				bool bFoundImplementation = false;
				
				foreach ( Type pluginType in pluginAssembly.GetTypes() )
				{
					if(pluginType.IsPublic && !pluginType.IsAbstract)
					{
						Type typeInterface = pluginType.GetInterface("CommInterface.IPlugin", true);

						if (typeInterface != null)
						{
							// Activator.CreateInstance needs a public parameterless constructor,
							// otherwise it throws and the catch below logs it.
							IPlugin localInstance = (IPlugin) Activator.CreateInstance(pluginAssembly.GetType(pluginType.ToString()));
							bFoundImplementation = true;
							// Added before its properties are set, so a plugin whose setter throws
							// is still disposed at close but gets no tab.
							_Plugins.Add( localInstance );
							localInstance.Framework = _Framework;
							// WndProc compares this with "plchkstatusmon.dll", so the name passed
							// to LoadPlugin must match it exactly.
							localInstance.PluginID = FileName;
							localInstance.Parameters = "traymonitor";
							localInstance.PluginControl.Dock = DockStyle.Fill;

							TabPage tp = new TabPage(PluginName);							
							tp.Controls.Add( localInstance.PluginControl );
							// The tag lets WndProc find the plugin behind the selected tab.
							tp.Tag = localInstance;					

							tbMain.TabPages.Add( tp );
							localInstance = null;
						}
						typeInterface = null;
					
					} // if
					
				} // foreach
			
				pluginAssembly = null;

				// Logged only when no type in the assembly implemented the interface.
				if ( ! bFoundImplementation )
				{				
					LANDETROLog.LogEntry( LANDETROLogType.Error, "Failed to load the pluginPath {0}", FileName );
				}
			} 
			catch ( Exception ex )
			{
				LANDETROLog.LogEntry( LANDETROLogType.Error, ex.Message );
			}
			LANDETROLog.LogEntry( LANDETROLogType.Trace, "<<");
		}

		private void tbMain_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}
		private void _SingleInstance_CommandFromAnotherInstance(object sender, string command)
		{
			// "close" takes the same path as the tray Close item; "show" restores the window and
			// flashes it until it comes to the foreground; any other command is ignored.
			if (command == "close")
				mnuClose_Click(sender, null);
			else if (command == "show")
			{
				base.Show();
				base.WindowState = FormWindowState.Normal;
				WindowFlasher.FlashWindow(this.Handle, true);
			}
		}

		private void MainForm_Closed(object sender, System.EventArgs e)
		{
			// Ends the message loop Main started with a parameterless Application.Run; without it
			// the process would keep running with no window.
			Application.Exit();
		}
	}
}
