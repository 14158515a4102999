using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using nsmcrmi;

namespace monitoringoptions
{
	/// <summary>
	/// The options dialog: tabs for uncertain results, the web server, the proxy server and logging.
	/// </summary>
	public partial class PropertiesDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabUncertainResults;
		private System.Windows.Forms.TabPage tabWebServer;
		private System.Windows.Forms.TabPage tabProxyServer;
		private System.Windows.Forms.TabPage tabLogging;
		private System.Windows.Forms.Label lbUncertain;
		private System.Windows.Forms.RadioButton rbError;
		private System.Windows.Forms.RadioButton rbSuccess;
		private System.Windows.Forms.RadioButton rbUncertain;
		private System.Windows.Forms.CheckBox ckEnableRemoteMonitoring;
		private System.Windows.Forms.CheckBox ckEnableWebServer;
		private System.Windows.Forms.Label lbWebServerPort;
		private System.Windows.Forms.TextBox edWebServerPort;
		private System.Windows.Forms.RadioButton rbAllowAnonymous;
		private System.Windows.Forms.RadioButton rbAllowOnlyUsers;
		private System.Windows.Forms.Label lbUsersAllowed;
		private System.Windows.Forms.ListView lvUsers;
		private System.Windows.Forms.Button btnAddUser;
		private System.Windows.Forms.Button btnEditUser;
		private System.Windows.Forms.Button btnRemoveUser;
		private System.Windows.Forms.Label lbProxiServer;
		private System.Windows.Forms.TextBox edProxiServer;
		private System.Windows.Forms.Label lbProxyPort;
		private System.Windows.Forms.TextBox edProxyPort;
		private System.Windows.Forms.CheckBox ckProxiLoginEnabled;
		private System.Windows.Forms.Label lbUserName;
		private System.Windows.Forms.TextBox edProxiUserName;
		private System.Windows.Forms.Label lbPassword;
		private System.Windows.Forms.TextBox edProxiPassword;
		private System.Windows.Forms.CheckBox ckEnableLogging;
		private System.Windows.Forms.Label lbLogPath;
		private System.Windows.Forms.TextBox edLogPath;
		private System.Windows.Forms.Button btnLogPath;
		private System.Windows.Forms.Label lbFieldSeparator;
		private System.Windows.Forms.TextBox edFieldSeparator;
		private System.Windows.Forms.Label lbMaximumLogSize;
		private System.Windows.Forms.TextBox edMaximumLogSize;
		private System.Windows.Forms.Label lbKB;
		private System.Windows.Forms.Label lbWhen;
		private System.Windows.Forms.RadioButton rbBackup;
		private System.Windows.Forms.RadioButton rbDontLog;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.SaveFileDialog saveFileDialog2;
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components;

		private ResStrings _Resources = new ResStrings();
		private RemoteMonitoringOptions _Options = new RemoteMonitoringOptions();
		private LoggingOptions _LoggingOptions = new LoggingOptions();
		private MonitoringOptions _OperationalOptions = new MonitoringOptions();
		private ArrayList users = new ArrayList();
		private Color windowcolor = SystemColors.Window;
		private bool m_canClose = true;
		private bool m_bMustSetProxy = false;

		public PropertiesDialog()
		{
			InitializeComponent();
			_Resources.SetModule("monitoringoptions");
			LoadData();
		}

		/// <summary>
		/// Opened from another tool's control (the remote monitoring browser).
		/// </summary>
		public PropertiesDialog(Control owner) : this()
		{
		}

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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PropertiesDialog));
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabUncertainResults = new System.Windows.Forms.TabPage();
			this.tabWebServer = new System.Windows.Forms.TabPage();
			this.tabProxyServer = new System.Windows.Forms.TabPage();
			this.tabLogging = new System.Windows.Forms.TabPage();
			this.lbUncertain = new System.Windows.Forms.Label();
			this.rbError = new System.Windows.Forms.RadioButton();
			this.rbSuccess = new System.Windows.Forms.RadioButton();
			this.rbUncertain = new System.Windows.Forms.RadioButton();
			this.ckEnableRemoteMonitoring = new System.Windows.Forms.CheckBox();
			this.ckEnableWebServer = new System.Windows.Forms.CheckBox();
			this.lbWebServerPort = new System.Windows.Forms.Label();
			this.edWebServerPort = new System.Windows.Forms.TextBox();
			this.rbAllowAnonymous = new System.Windows.Forms.RadioButton();
			this.rbAllowOnlyUsers = new System.Windows.Forms.RadioButton();
			this.lbUsersAllowed = new System.Windows.Forms.Label();
			this.lvUsers = new System.Windows.Forms.ListView();
			this.btnAddUser = new System.Windows.Forms.Button();
			this.btnEditUser = new System.Windows.Forms.Button();
			this.btnRemoveUser = new System.Windows.Forms.Button();
			this.lbProxiServer = new System.Windows.Forms.Label();
			this.edProxiServer = new System.Windows.Forms.TextBox();
			this.lbProxyPort = new System.Windows.Forms.Label();
			this.edProxyPort = new System.Windows.Forms.TextBox();
			this.ckProxiLoginEnabled = new System.Windows.Forms.CheckBox();
			this.lbUserName = new System.Windows.Forms.Label();
			this.edProxiUserName = new System.Windows.Forms.TextBox();
			this.lbPassword = new System.Windows.Forms.Label();
			this.edProxiPassword = new System.Windows.Forms.TextBox();
			this.ckEnableLogging = new System.Windows.Forms.CheckBox();
			this.lbLogPath = new System.Windows.Forms.Label();
			this.edLogPath = new System.Windows.Forms.TextBox();
			this.btnLogPath = new System.Windows.Forms.Button();
			this.lbFieldSeparator = new System.Windows.Forms.Label();
			this.edFieldSeparator = new System.Windows.Forms.TextBox();
			this.lbMaximumLogSize = new System.Windows.Forms.Label();
			this.edMaximumLogSize = new System.Windows.Forms.TextBox();
			this.lbKB = new System.Windows.Forms.Label();
			this.lbWhen = new System.Windows.Forms.Label();
			this.rbBackup = new System.Windows.Forms.RadioButton();
			this.rbDontLog = new System.Windows.Forms.RadioButton();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnApply = new System.Windows.Forms.Button();
			this.saveFileDialog2 = new System.Windows.Forms.SaveFileDialog();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.tabControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabUncertainResults);
			this.tabControl.Controls.Add(this.tabWebServer);
			this.tabControl.Controls.Add(this.tabProxyServer);
			this.tabControl.Controls.Add(this.tabLogging);
			this.tabControl.Location = new System.Drawing.Point(8, 8);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(404, 312);
			this.tabControl.TabIndex = 0;
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			// 
			// tabUncertainResults
			// 
			this.tabUncertainResults.Controls.Add(this.lbUncertain);
			this.tabUncertainResults.Controls.Add(this.rbError);
			this.tabUncertainResults.Controls.Add(this.rbSuccess);
			this.tabUncertainResults.Controls.Add(this.rbUncertain);
			this.tabUncertainResults.Name = "tabUncertainResults";
			this.tabUncertainResults.Text = "Uncertain Results";
			this.lbUncertain.Location = new System.Drawing.Point(8, 12);
			this.lbUncertain.Size = new System.Drawing.Size(370, 16);
			this.lbUncertain.Text = "When the result of a check is uncertain:";
			this.rbError.Location = new System.Drawing.Point(24, 36);
			this.rbError.Size = new System.Drawing.Size(340, 20);
			this.rbError.Text = "Report the check as failed";
			this.rbError.CheckedChanged += new System.EventHandler(this.rbError_CheckedChanged);
			this.rbSuccess.Location = new System.Drawing.Point(24, 60);
			this.rbSuccess.Size = new System.Drawing.Size(340, 20);
			this.rbSuccess.Text = "Report the check as succeeded";
			this.rbSuccess.CheckedChanged += new System.EventHandler(this.rbSuccess_CheckedChanged);
			this.rbUncertain.Location = new System.Drawing.Point(24, 84);
			this.rbUncertain.Size = new System.Drawing.Size(340, 20);
			this.rbUncertain.Text = "Keep the result uncertain";
			this.rbUncertain.CheckedChanged += new System.EventHandler(this.rbUncertain_CheckedChanged);
			// 
			// tabWebServer
			// 
			this.tabWebServer.Controls.Add(this.ckEnableRemoteMonitoring);
			this.tabWebServer.Controls.Add(this.ckEnableWebServer);
			this.tabWebServer.Controls.Add(this.lbWebServerPort);
			this.tabWebServer.Controls.Add(this.edWebServerPort);
			this.tabWebServer.Controls.Add(this.rbAllowAnonymous);
			this.tabWebServer.Controls.Add(this.rbAllowOnlyUsers);
			this.tabWebServer.Controls.Add(this.lbUsersAllowed);
			this.tabWebServer.Controls.Add(this.lvUsers);
			this.tabWebServer.Controls.Add(this.btnAddUser);
			this.tabWebServer.Controls.Add(this.btnEditUser);
			this.tabWebServer.Controls.Add(this.btnRemoveUser);
			this.tabWebServer.Name = "tabWebServer";
			this.tabWebServer.Text = "Web Server";
			this.ckEnableRemoteMonitoring.Location = new System.Drawing.Point(8, 8);
			this.ckEnableRemoteMonitoring.Size = new System.Drawing.Size(370, 20);
			this.ckEnableRemoteMonitoring.Text = "Enable remote monitoring";
			this.ckEnableRemoteMonitoring.CheckedChanged += new System.EventHandler(this.ckEnableRemoteMonitoring_CheckedChanged);
			this.ckEnableWebServer.Location = new System.Drawing.Point(8, 32);
			this.ckEnableWebServer.Size = new System.Drawing.Size(370, 20);
			this.ckEnableWebServer.Text = "Enable the web server";
			this.ckEnableWebServer.Click += new System.EventHandler(this.ckEnableWebServer_Click);
			this.lbWebServerPort.Location = new System.Drawing.Point(24, 61);
			this.lbWebServerPort.Size = new System.Drawing.Size(60, 16);
			this.lbWebServerPort.Text = "Port:";
			this.edWebServerPort.Location = new System.Drawing.Point(90, 58);
			this.edWebServerPort.Size = new System.Drawing.Size(60, 20);
			this.edWebServerPort.TextChanged += new System.EventHandler(this.edPort_TextChanged);
			this.rbAllowAnonymous.Location = new System.Drawing.Point(24, 86);
			this.rbAllowAnonymous.Size = new System.Drawing.Size(350, 20);
			this.rbAllowAnonymous.Text = "Allow anonymous access";
			this.rbAllowAnonymous.Click += new System.EventHandler(this.rbAllowAnonymous_Click);
			this.rbAllowOnlyUsers.Location = new System.Drawing.Point(24, 108);
			this.rbAllowOnlyUsers.Size = new System.Drawing.Size(350, 20);
			this.rbAllowOnlyUsers.Text = "Allow only the users listed below";
			this.rbAllowOnlyUsers.Click += new System.EventHandler(this.rbAllowOnlyUsers_Click);
			this.rbAllowOnlyUsers.CheckedChanged += new System.EventHandler(this.rbAllowOnlyUsers_CheckedChanged);
			this.lbUsersAllowed.Location = new System.Drawing.Point(40, 134);
			this.lbUsersAllowed.Size = new System.Drawing.Size(200, 16);
			this.lbUsersAllowed.Text = "Users allowed:";
			this.lvUsers.Location = new System.Drawing.Point(40, 152);
			this.lvUsers.Size = new System.Drawing.Size(250, 120);
			this.lvUsers.View = System.Windows.Forms.View.List;
			this.lvUsers.HideSelection = false;
			this.lvUsers.SelectedIndexChanged += new System.EventHandler(this.lvUsers_SelectedIndexChanged);
			this.lvUsers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvUsers_KeyDown);
			this.lvUsers.DoubleClick += new System.EventHandler(this.lvUsers_DoubleClick);
			this.btnAddUser.Location = new System.Drawing.Point(300, 152);
			this.btnAddUser.Size = new System.Drawing.Size(88, 23);
			this.btnAddUser.Text = "&Add...";
			this.btnAddUser.Click += new System.EventHandler(this.btnAddUser_Click);
			this.btnEditUser.Location = new System.Drawing.Point(300, 181);
			this.btnEditUser.Size = new System.Drawing.Size(88, 23);
			this.btnEditUser.Text = "&Edit...";
			this.btnEditUser.Click += new System.EventHandler(this.btnEditUser_Click);
			this.btnRemoveUser.Location = new System.Drawing.Point(300, 210);
			this.btnRemoveUser.Size = new System.Drawing.Size(88, 23);
			this.btnRemoveUser.Text = "&Remove";
			this.btnRemoveUser.Click += new System.EventHandler(this.btnRemoveUser_Click);
			// 
			// tabProxyServer
			// 
			this.tabProxyServer.Controls.Add(this.lbProxiServer);
			this.tabProxyServer.Controls.Add(this.edProxiServer);
			this.tabProxyServer.Controls.Add(this.lbProxyPort);
			this.tabProxyServer.Controls.Add(this.edProxyPort);
			this.tabProxyServer.Controls.Add(this.ckProxiLoginEnabled);
			this.tabProxyServer.Controls.Add(this.lbUserName);
			this.tabProxyServer.Controls.Add(this.edProxiUserName);
			this.tabProxyServer.Controls.Add(this.lbPassword);
			this.tabProxyServer.Controls.Add(this.edProxiPassword);
			this.tabProxyServer.Name = "tabProxyServer";
			this.tabProxyServer.Text = "Proxy Server";
			this.tabProxyServer.Click += new System.EventHandler(this.tabProxyServer_Click);
			this.lbProxiServer.Location = new System.Drawing.Point(8, 15);
			this.lbProxiServer.Size = new System.Drawing.Size(100, 16);
			this.lbProxiServer.Text = "Proxy server:";
			this.edProxiServer.Location = new System.Drawing.Point(110, 12);
			this.edProxiServer.Size = new System.Drawing.Size(270, 20);
			this.edProxiServer.TextChanged += new System.EventHandler(this.edProxiServer_TextChanged);
			this.lbProxyPort.Location = new System.Drawing.Point(8, 43);
			this.lbProxyPort.Size = new System.Drawing.Size(100, 16);
			this.lbProxyPort.Text = "Port:";
			this.edProxyPort.Location = new System.Drawing.Point(110, 40);
			this.edProxyPort.Size = new System.Drawing.Size(60, 20);
			this.edProxyPort.TextChanged += new System.EventHandler(this.edPort_TextChanged);
			this.ckProxiLoginEnabled.Location = new System.Drawing.Point(8, 72);
			this.ckProxiLoginEnabled.Size = new System.Drawing.Size(370, 20);
			this.ckProxiLoginEnabled.Text = "The proxy server requires a login";
			this.ckProxiLoginEnabled.CheckedChanged += new System.EventHandler(this.ckProxiLoginEnabled_CheckedChanged);
			this.ckProxiLoginEnabled.CheckStateChanged += new System.EventHandler(this.ckProxiLoginEnabled_CheckStateChanged);
			this.lbUserName.Location = new System.Drawing.Point(24, 103);
			this.lbUserName.Size = new System.Drawing.Size(84, 16);
			this.lbUserName.Text = "User name:";
			this.edProxiUserName.Location = new System.Drawing.Point(110, 100);
			this.edProxiUserName.Size = new System.Drawing.Size(200, 20);
			this.edProxiUserName.TextChanged += new System.EventHandler(this.edProxiUserName_TextChanged);
			this.lbPassword.Location = new System.Drawing.Point(24, 131);
			this.lbPassword.Size = new System.Drawing.Size(84, 16);
			this.lbPassword.Text = "Password:";
			this.edProxiPassword.Location = new System.Drawing.Point(110, 128);
			this.edProxiPassword.Size = new System.Drawing.Size(200, 20);
			this.edProxiPassword.PasswordChar = '*';
			this.edProxiPassword.TextChanged += new System.EventHandler(this.edProxiPassword_TextChanged);
			// 
			// tabLogging
			// 
			this.tabLogging.Controls.Add(this.ckEnableLogging);
			this.tabLogging.Controls.Add(this.lbLogPath);
			this.tabLogging.Controls.Add(this.edLogPath);
			this.tabLogging.Controls.Add(this.btnLogPath);
			this.tabLogging.Controls.Add(this.lbFieldSeparator);
			this.tabLogging.Controls.Add(this.edFieldSeparator);
			this.tabLogging.Controls.Add(this.lbMaximumLogSize);
			this.tabLogging.Controls.Add(this.edMaximumLogSize);
			this.tabLogging.Controls.Add(this.lbKB);
			this.tabLogging.Controls.Add(this.lbWhen);
			this.tabLogging.Controls.Add(this.rbBackup);
			this.tabLogging.Controls.Add(this.rbDontLog);
			this.tabLogging.Name = "tabLogging";
			this.tabLogging.Text = "Logging";
			this.ckEnableLogging.Location = new System.Drawing.Point(8, 8);
			this.ckEnableLogging.Size = new System.Drawing.Size(370, 20);
			this.ckEnableLogging.Text = "Log check results to a file";
			this.ckEnableLogging.Click += new System.EventHandler(this.ckEnableLogging_Click);
			this.lbLogPath.Location = new System.Drawing.Point(24, 41);
			this.lbLogPath.Size = new System.Drawing.Size(100, 16);
			this.lbLogPath.Text = "Log file:";
			this.edLogPath.Location = new System.Drawing.Point(126, 38);
			this.edLogPath.Size = new System.Drawing.Size(220, 20);
			this.edLogPath.TextChanged += new System.EventHandler(this.edLogPath_TextChanged);
			this.edLogPath.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edLogPath_KeyDown);
			this.btnLogPath.Location = new System.Drawing.Point(350, 37);
			this.btnLogPath.Size = new System.Drawing.Size(30, 22);
			this.btnLogPath.Text = "...";
			this.btnLogPath.Click += new System.EventHandler(this.btnLogPath_Click);
			this.lbFieldSeparator.Location = new System.Drawing.Point(24, 69);
			this.lbFieldSeparator.Size = new System.Drawing.Size(100, 16);
			this.lbFieldSeparator.Text = "Field separator:";
			this.edFieldSeparator.Location = new System.Drawing.Point(126, 66);
			this.edFieldSeparator.Size = new System.Drawing.Size(30, 20);
			this.edFieldSeparator.MaxLength = 1;
			this.edFieldSeparator.TextChanged += new System.EventHandler(this.edFieldSeparator_TextChanged);
			this.lbMaximumLogSize.Location = new System.Drawing.Point(24, 97);
			this.lbMaximumLogSize.Size = new System.Drawing.Size(100, 16);
			this.lbMaximumLogSize.Text = "Maximum size:";
			this.edMaximumLogSize.Location = new System.Drawing.Point(126, 94);
			this.edMaximumLogSize.Size = new System.Drawing.Size(70, 20);
			this.edMaximumLogSize.TextChanged += new System.EventHandler(this.edMaximumLogSize_TextChanged);
			this.lbKB.Location = new System.Drawing.Point(200, 97);
			this.lbKB.Size = new System.Drawing.Size(30, 16);
			this.lbKB.Text = "KB";
			this.lbWhen.Location = new System.Drawing.Point(24, 128);
			this.lbWhen.Size = new System.Drawing.Size(350, 16);
			this.lbWhen.Text = "When the log file reaches its maximum size:";
			this.rbBackup.Location = new System.Drawing.Point(40, 150);
			this.rbBackup.Size = new System.Drawing.Size(330, 20);
			this.rbBackup.Text = "Back it up and start a new file";
			this.rbBackup.Click += new System.EventHandler(this.rbBackup_Click);
			this.rbDontLog.Location = new System.Drawing.Point(40, 172);
			this.rbDontLog.Size = new System.Drawing.Size(330, 20);
			this.rbDontLog.Text = "Stop logging";
			this.rbDontLog.Click += new System.EventHandler(this.rbDontLog_Click);
			// 
			// btnOk, btnCancel, btnApply
			// 
			this.btnOk.Location = new System.Drawing.Point(175, 328);
			this.btnOk.Name = "btnOk";
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			this.btnCancel.Location = new System.Drawing.Point(256, 328);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.btnApply.Location = new System.Drawing.Point(337, 328);
			this.btnApply.Name = "btnApply";
			this.btnApply.TabIndex = 3;
			this.btnApply.Text = "&Apply";
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// saveFileDialog2, imageList1
			// 
			this.saveFileDialog2.DefaultExt = "csv";
			this.saveFileDialog2.Filter = "Log files (*.csv;*.log;*.txt)|*.csv;*.log;*.txt|All files (*.*)|*.*";
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// PropertiesDialog
			// 
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(420, 360);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnApply);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PropertiesDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PropertiesDialog_Closing);
			this.Load += new System.EventHandler(this.PropertiesDialog_Load);
			this.Activated += new System.EventHandler(this.PropertiesDialog_Activated);
			this.tabControl.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
