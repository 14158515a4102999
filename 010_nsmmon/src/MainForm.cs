/*
 * Runs the tray status window. Main lets only the first process build the form, and a later launch
 * forwards "show", or "close" with /shutdown, to that process through SingleProgramInstance. On
 * Load, each status DLL is scanned for IPlugin types, and every type found becomes a tab that
 * shares one FrameworkComm. Minimizing hides the window so only the tray icon is left. The close
 * box minimizes instead of closing unless _Terminate was set by the Close menu, a forwarded
 * "close" or a session end; a real close disposes the plugins and ends the message loop.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Resources;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using CommInterface;
using nsmcrmi;
using GarreNo;
 

namespace nsmmon
{
	public class MainForm : System.Windows.Forms.Form
	{
        #region Constants.
        const int WM_QUERYENDSESSION				 = 0x0011;
        const int WM_ENDSESSION						 = 0x0016;
        /// <summary>
        /// Private message numbers handled in WndProc: the first makes the process exit and the
        /// second restores the window.
        /// </summary>
        const int WM_MONITORQUIT					 = 1611;
        const int WM_POPMONITOR						 = 1612;
        #endregion

        [DllImport("user32", CharSet=CharSet.Auto)]
        private static extern int SendMessage(IntPtr handle, int msg, int wParam, IntPtr lParam);
        /// <summary>
        /// Owned and disposed by Main's using block; the form only subscribes to its command event.
        /// </summary>
        private SingleProgramInstance _SingleInstance = null;
        /// <summary>
        /// Must be true before Close is called for a real close; while it is false,
        /// MainForm_Closing turns a close of a restored window into a minimize.
        /// </summary>
        private bool _Terminate = false;
        private nsmcrmi.Branding _Branding = new nsmcrmi.Branding();
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TabControl tbMain;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.ContextMenu ctxmnuTray;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem mnuStatus;
        private System.Windows.Forms.MenuItem mnuOpenConfiguration;
        private System.Windows.Forms.MenuItem mnuClose;
        private System.Windows.Forms.ColumnHeader columnData;
        private System.Windows.Forms.ColumnHeader columnType;
        private System.Windows.Forms.ColumnHeader columnDescription;
        /// <summary>
        /// Executable started by the tray's configuration item, built from the configured home
        /// folder.
        /// </summary>
        private string _Configuration = string.Empty;
        /// <summary>
        /// Every IPlugin instance created by LoadPlugin, kept so that each one is disposed once
        /// when the form really closes.
        /// </summary>
        private ArrayList _Plugins = new ArrayList();

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// A single host object shared by every loaded plugin.
        /// </summary>
        private FrameworkComm _Framework = new FrameworkComm();
		public MainForm(SingleProgramInstance spi)
		{
            _SingleInstance = spi;
            _SingleInstance.CommandFromAnotherInstance += new nsmmon.SingleInstanceEventHandler(_SingleInstance_CommandFromAnotherInstance);

			InitializeComponent();
            nsmcrmi.GlobalConfig config = new nsmcrmi.GlobalConfig();
            _Configuration = Path.Combine(config.HomeFolder, "nsmui.exe");
            // set up the main form title and the tray monitor title
            this.Text = _Branding.GetProperty("ProductNameShort") + " Monitor";
            notifyIcon.Text = this.Text;
        }
		
        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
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
            this.btnOK.AccessibleDescription = ((string)(resources.GetObject("btnOK.AccessibleDescription")));
            this.btnOK.AccessibleName = ((string)(resources.GetObject("btnOK.AccessibleName")));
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
            this.tbMain.AccessibleDescription = ((string)(resources.GetObject("tbMain.AccessibleDescription")));
            this.tbMain.AccessibleName = ((string)(resources.GetObject("tbMain.AccessibleName")));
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
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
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
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
            #region Check for command line arguments.
            // Only a lone argument is recognised, compared case-insensitively: "/SHUTDOWN"
            // matches, but "/shutdown /x" is two arguments and starts the monitor normally.
            bool hasShutdown = (args.Length == 1) && (args[0].ToLower() == "/shutdown");
            bool isMinimized = (args.Length == 1) && (args[0].ToLower() == "/startminimized");
            #endregion

            // The using block disposes spi only after Application.Run returns, so the mutex and
            // IPC channel are held for the whole life of the first process.
            using (SingleProgramInstance spi = new SingleProgramInstance("dt743af", 1612))
            {
                // A /shutdown launch never builds the form, even when it is the first copy; it
                // only forwards "close".
                if (!hasShutdown && spi.IsSingleInstance)
                {
                    Application.EnableVisualStyles();
                    Application.DoEvents();

                    // initialize the logging library.
                    GFILog.InitializeLogging();


                    MainForm MainTrayForm = new MainForm(spi);
                    // Show comes before Hide so that Load fires, the plugins load and the window
                    // handle exists to receive messages, even when starting minimized.
                    MainTrayForm.Show();
                    if (isMinimized)
                        MainTrayForm.Hide();

                    // Run without a form keeps the loop alive while the window is hidden; it ends
                    // only through Application.Exit in MainForm_Closed or WndProc.
                    Application.Run();
                }
                else
                {
                    nsmcrmi.Branding b = new nsmcrmi.Branding();
                    if (!hasShutdown)
                        spi.SendCommandToPreviousInstance("show");
                    else
                    {
                        spi.SendCommandToPreviousInstance("close");
                    }
                }
            }
		}

        private void mnuClose_Click(object sender, System.EventArgs e)
        {
            // _Terminate must be set before Close, because MainForm_Closing reads it to decide
            // whether to cancel.
            _Terminate = true;
            Close();
            // Mono raises no Closed event when the form is hidden (in the tray), so the message
            // loop is ended here too, and it leaves the tray icon shown through Dispose.
            notifyIcon.Visible = false;
            Application.Exit();
        }

        private void mnuStatus_Click(object sender, System.EventArgs e)
        {
            // Show comes first because a minimized window has already been hidden by
            // MainForm_SizeChanged.
            Show();
            WindowState = FormWindowState.Normal;
        }

        private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing a restored window is cancelled and turned into a minimize, which SizeChanged
            // then turns into hiding. The close goes through only when terminating or already
            // minimized, and then each plugin is disposed.
            e.Cancel = !(_Terminate);
            if (_Terminate ||
                    (WindowState == FormWindowState.Minimized))
            {
                e.Cancel = false;
                foreach (IPlugin plugin in this._Plugins)
                    plugin.Dispose();
            }
            else
                this.WindowState = FormWindowState.Minimized;
        }

        private void ctxmnuTray_Popup(object sender, System.EventArgs e)
        {

        }

        private void mnuOpenConfiguration_Click(object sender, System.EventArgs e)
        {
            // If the tool is missing, the menu item does nothing and shows no message.
            if (!File.Exists(this._Configuration))
                return;
            System.Diagnostics.Process.Start(this._Configuration);
        }

        private void MainForm_Load(object sender, System.EventArgs e)
        {
            // Tabs appear in call order, and a missing DLL adds no tab. The file name becomes the
            // plugin's ID, which WndProc compares against.
            LoadPlugin("plrtmmon.dll", "Engine Status");
            LoadPlugin("plchkstatusmon.dll", "Monitoring Checks Status");
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // The OK button minimizes instead of closing, and SizeChanged then hides the window to
            // the tray.
            WindowState = FormWindowState.Minimized;
        }

        private void notifyIcon_Click(object sender, System.EventArgs e)
        {
            Show();
            WindowState = FormWindowState.Normal;
        }

        private void lvStatus_Resize(object sender, System.EventArgs e)
        {

        }

        private void notifyIcon_DoubleClick(object sender, System.EventArgs e)
        {
            Show();
            WindowState = FormWindowState.Normal;
        }

        private void MainForm_VisibleChanged(object sender, System.EventArgs e)
        {

        }

        private void MainForm_Resize(object sender, System.EventArgs e)
        {

        }

        private void MainForm_SizeChanged(object sender, System.EventArgs e)
        {
            // Hiding on minimize removes the taskbar button, so the tray icon is the only way back
            // to the window.
            if (WindowState == FormWindowState.Minimized)
            {
                this.Hide();
            }
        }

        protected override void WndProc(ref Message aMessage)
        {
            if (aMessage.Msg == WM_MONITORQUIT)
            {
                // Disposing the tray icon before exiting removes it from the notification area at
                // once.
                this.notifyIcon.Dispose();
                Application.Exit();
                return;
            }

            if (aMessage.Msg == WM_POPMONITOR)
            {
                this.Show();
                WindowState = FormWindowState.Normal;
                return;
            }

            if (aMessage.Msg == WM_QUERYENDSESSION || aMessage.Msg == WM_ENDSESSION)
            {
                // Marks the close as real so that Closing does not cancel during logoff or
                // shutdown; the message still gets default handling.
                _Terminate = true;
                base.WndProc(ref aMessage);
                return;
            }

            if (aMessage.Msg == 0x0086)// WM_NCACTIVATE 
            {
                // Default handling runs first so the caption is drawn in the requested state
                // before it is overridden.
                base.WndProc(ref aMessage);

                if (tbMain.SelectedTab != null)
                {
                    object tag = tbMain.SelectedTab.Tag;
                    if (tag != null)
                        if (tag is IPlugin)
                        {
                            string pluginID = (tag as IPlugin).PluginID;
                            if (pluginID == "plchkstatusmon.dll")
                            {
                                // When the window is deactivated (wParam 0) while the
                                // checks-status plugin's tab is selected, a second WM_NCACTIVATE
                                // with wParam 1 redraws the caption as active. That nested message
                                // carries 1, so it passes through without sending again.
                                bool v = (int)aMessage.WParam == 0;
                                if (v)
                                    SendMessage(this.Handle, 0x0086, 1, IntPtr.Zero);
                            }
                        }
                }
                return;
            }

            base.WndProc(ref aMessage);
        }

        private void LoadPlugin(string FileName, string PluginName)
        {
            // The file is looked for in the program's home folder, whatever the current directory.
            string pluginPath = Path.Combine(new nsmcrmi.GlobalConfig().HomeFolder, FileName);
            if (!File.Exists(pluginPath))
                return;

            GFILog.LogEntry(GFILogType.gltTrace, ">>");
            try
            {
                System.Reflection.Assembly a = System.Reflection.Assembly.LoadFrom(pluginPath);

                Boolean ok = false;

                // Each public, non-abstract type that implements IPlugin gets its own instance and
                // tab, with the interface name matched ignoring case. A DLL with two such types
                // therefore adds two tabs with the same title.
                foreach (System.Type type in a.GetTypes())
                {
                    if (type.IsPublic)
                        if (!type.IsAbstract)
                        {
                            Type typeInterface = type.GetInterface("CommInterface.IPlugin", true);
                            if (typeInterface != null)
                            {
                                IPlugin new_plugin =
                                        (IPlugin)Activator.CreateInstance(a.GetType(type.ToString()));
                                
                                ok = true;
                                // The plugin is added to _Plugins before setup, so an instance
                                // whose setup throws is still disposed at close.
                                this._Plugins.Add(new_plugin);

                                // load the plugin
                                new_plugin.Framework = _Framework;
                                // The file name exactly as passed in becomes the ID that WndProc
                                // compares against.
                                new_plugin.PluginID = FileName;
                                new_plugin.Parameters = "traymonitor";
                                new_plugin.PluginControl.Dock = DockStyle.Fill;
                                TabPage tabpg = new System.Windows.Forms.TabPage(PluginName);
                                tabpg.Controls.Add(new_plugin.PluginControl);
                                tabpg.Tag = new_plugin;
                                tbMain.TabPages.Add(tabpg);
                                new_plugin = null;
                            }
                            typeInterface = null;
                        }
                }
                a = null;
                // This is logged only when the assembly loaded but held no matching type; failures
                // to load or set up go to the catch instead.
                if (!ok)
#pragma warning disable CS0618 // Type or member is obsolete
                    GFILog.LogEntry(GFILogType.gltError, "Failed to load the pluginPath {0}", FileName);
#pragma warning restore CS0618 // Type or member is obsolete
            }
            catch (Exception e)
            {
                // Failures are logged and swallowed, so a faulty DLL leaves the form running. Tabs
                // added before the failure stay.
                GFILog.LogEntry(GFILogType.gltError, e.Message);
            }
            GFILog.LogEntry(GFILogType.gltTrace, "<<");
        }

        private void tbMain_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        private void _SingleInstance_CommandFromAnotherInstance(object sender, string command)
        {
            // Commands sent by a later launch: "close" takes the same path as the tray's Close
            // item, "show" shows and flashes the window, and any other text is ignored. They
            // arrive on a remoting thread and are handled on the window's thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new SingleInstanceEventHandler(_SingleInstance_CommandFromAnotherInstance), new object[] { sender, command });
                return;
            }
            if (command == "close")
            {
                this.mnuClose_Click(sender, null);
                return;
            }
            if (command == "show")
            {
                this.Show();
                WindowState = FormWindowState.Normal;
                // Passing true gives flags 15 to FlashWindowEx, so the caption and taskbar button
                // flash until the window comes to the foreground.
                WindowFlasher.FlashWindow(this.Handle, true);
                return;
            }
        }

        private void MainForm_Closed(object sender, System.EventArgs e)
        {
            // Ends the message loop started by Application.Run in Main, so the process exits.
            Application.Exit();
        }
    }
}
