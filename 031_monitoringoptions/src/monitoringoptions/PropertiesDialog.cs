/*
 * Lets the user edit monitoring options in a tabbed dialog. LoadData copies logging settings from
 * _LoggingOptions, web server, remote monitoring and user settings from _Options, and
 * uncertain-result and proxy settings from _OperationalOptions into the controls. Most control
 * handlers only toggle related controls and enable btnApply to mark an unsaved change. OK and
 * Apply run ValidateData, which stops at the first bad field, and only then SaveData, which writes
 * every group back. Web user names are held both in lvUsers and in the users collection, which
 * also carries passwords, and the add, edit and remove handlers keep the two matched.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.IO;
using System.Runtime.InteropServices;
using nsmcrmi;

namespace monitoringoptions
{
	// User Struct
	public  struct User
	{
		/// <summary>
		/// Shown as the lvUsers row text and compared with it by the add, edit and remove handlers;
		/// it is the only link between a row and its entry in users.
		/// </summary>
		public string name;
		/// <summary>
		/// Holds the password as the user typed it or as read back from NsmStorage; SaveData keeps
		/// it in NsmStorage under a new GUID rather than in the options.
		/// </summary>
		public string password;
	}
	public partial class PropertiesDialog : System.Windows.Forms.Form
	{

		#region CkEnableLogging
		/// <summary>
		/// Enables or greys the log path, separator, size and backup controls to match the
		/// checkbox; LoadData calls it with null EventArgs after setting Checked, because setting
		/// Checked in code does not raise Click.
		/// </summary>
		private void ckEnableLogging_Click(object sender, System.EventArgs e)
		{
			// Log Path group
			this.lbFieldSeparator.Enabled   = ckEnableLogging.Checked;
			this.lbKB.Enabled               = ckEnableLogging.Checked;
			this.lbLogPath.Enabled          = ckEnableLogging.Checked;
			this.lbMaximumLogSize.Enabled   = ckEnableLogging.Checked;
			this.lbWhen.Enabled             = ckEnableLogging.Checked;
			this.edFieldSeparator.Enabled   = ckEnableLogging.Checked;
			this.edLogPath.Enabled          = ckEnableLogging.Checked;
			this.edMaximumLogSize.Enabled   = ckEnableLogging.Checked;
			this.rbBackup.Enabled           = ckEnableLogging.Checked;
			this.rbDontLog.Enabled          = ckEnableLogging.Checked;
			this.btnLogPath.Enabled			= ckEnableLogging.Checked;

			// Disabled boxes take the form's background colour and enabled ones windowcolor, so
			// the greyed state is visible as well as enforced.
			if	(this.edFieldSeparator.Enabled)
				this.edFieldSeparator.BackColor	= windowcolor;
			else
				this.edFieldSeparator.BackColor	= this.BackColor;

			if	(this.edLogPath.Enabled)
				this.edLogPath.BackColor	= windowcolor;
			else
				this.edLogPath.BackColor	= this.BackColor;

			if	(this.edMaximumLogSize.Enabled)
				this.edMaximumLogSize.BackColor	= windowcolor;
			else
				this.edMaximumLogSize.BackColor	= this.BackColor;
			
			// Any toggle counts as an unsaved change; LoadData clears this again at its end.
			this.btnApply.Enabled           = true;
		}
		#endregion

		#region Load Data
		/// <summary>
		/// Flags are stored as strings and only "1" counts as true, so any other value unchecks the
		/// box. An exception anywhere is logged only, and the settings after that point stay
		/// unloaded.
		/// </summary>
		private void LoadData()
		{
			try
			{
				// Logging Options
				this.ckEnableLogging.Checked	= _LoggingOptions.GetProperty("Enabled") == "1" ? true : false;
				// Run right after Checked is set so the enable state is correct; the TextChanged
				// handlers fired by the next lines only enable Apply.
				this.ckEnableLogging_Click(this, null);
				this.edLogPath.Text        = _LoggingOptions.GetProperty("Path");
				this.edFieldSeparator.Text = _LoggingOptions.GetProperty("Separator");
				this.edMaximumLogSize.Text = _LoggingOptions.GetProperty("MaxSizeKB");
				this.rbBackup.Checked      = _LoggingOptions.GetProperty("BackupIfNeeded") == "1" ? true : false;
				// rbBackup_Click sets rbDontLog to the opposite, so a stored "0" selects the
				// don't-log option.
				this.rbBackup_Click(this, null);

				// Remote Monitoring Options
				this.ckEnableRemoteMonitoring.Checked  = _Options.GetProperty("RemoteMonitoringEnabled") == "1" ? true : false;

				// Web Server
				this.ckEnableWebServer.Checked             = _Options.GetProperty("WebServerEnabled") == "1" ? true : false;
				this.ckEnableWebServer_Click(this, null);
				this.edWebServerPort.Text                  = _Options.GetProperty("WebServerPort");
				this.rbAllowAnonymous.Checked              = _Options.GetProperty("WebServerAllowAnon") == "1" ? true : false;
				this.rbAllowAnonymous_Click(this, null);

				// User Manager
				NsmStorage nsmStorage = new NsmStorage();
				// The same Key and IV are given to Load here and to Load and Save in SaveData;
				// Load runs before any GetValue call in this method.
				byte[] entKey = NsmStorage.Key;
				byte[] entIV  = NsmStorage.IV;
				nsmStorage.Load(entKey, entIV);

				// MoveFirstUser and MoveNextUser step through stored users and return 0 when none
				// is left; GetUserProperty takes no id, so it reads the user the last move landed
				// on.
				long lUserID = _Options.MoveFirstUser();

				while	(lUserID != 0)
				{
					ListViewItem lvi;

					// Each stored user gets one list row and one users entry with the same name,
					// the pairing the remove and edit handlers depend on.
					lvi            = this.lvUsers.Items.Add(	_Options.GetUserProperty("Username")); // Name
					lvi.ImageIndex = 0; // bullet

					User user;
					user = new User();

					user.name      = _Options.GetUserProperty("Username");
					user.password  = _Options.GetUserProperty("Password");

					// The stored Password is a name inside NsmStorage, written as a GUID by
					// SaveData; an empty value means nothing was stored, so no lookup is made.
					if (user.password.Length > 0)
					{
						user.password = nsmStorage.GetValue(user.password);
					}
					else user.password = "";

					users.Add(user);

					lUserID        = _Options.MoveNextUser();
				}
				
				// Called again now that lvUsers is filled, so the user list and its buttons
				// reflect the loaded users and mode.
				this.ckEnableWebServer_Click(this, null);
				this.rbAllowAnonymous_Click(this, null);
				
				// Uncertain Results
				if (_OperationalOptions.GetProperty("FailOnUncertain") == "1")
				{
					// FailOnUncertain wins when both flags are "1", and with neither set the
					// uncertain option is chosen. Example: FailOnUncertain "0" and
					// SuccessOnUncertain "1" selects rbSuccess.
					this.rbError.Checked = true;
				}
				else if (_OperationalOptions.GetProperty("SuccessOnUncertain") == "1")
				{
					this.rbSuccess.Checked = true;
				}
				else
				{
					this.rbUncertain.Checked = true;
				}

				//Proxy Server
				this.edProxiServer.Text = _OperationalOptions.GetProperty("ProxyServer");
				this.edProxyPort.Text = _OperationalOptions.GetProperty("Port");				
				// The username and password are read only when login is enabled; otherwise those
				// boxes keep their designer text.
				this.ckProxiLoginEnabled.Checked =	_OperationalOptions.GetProperty("ProxyLoginEnabled") == "1" ? true : false;

				if (this.ckProxiLoginEnabled.Checked)
				{
					this.edProxiUserName.Text = _OperationalOptions.GetProperty("ProxyUsername");

					new NsmStorage();
					nsmStorage.Load(entKey, entIV);

					// ProxyPassword holds a GUID name written by SaveData, resolved through the
					// storage loaded for the users above.
					string pass =_OperationalOptions.GetProperty("ProxyPassword");
					if (pass.Length > 0)
					{
						this.edProxiPassword.Text = nsmStorage.GetValue(pass);
					}
					else this.edProxiPassword.Text = "";
				}

				this.ckProxiLoginEnabled_CheckedChanged(this, null);

				// Disable Apply button after loading
				this.btnApply.Enabled = false;
			}
			catch (Exception ex)
			{
				// Because the catch skips the final line of the try, Apply stays as the handlers
				// left it after a failed load.
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,"Exception: {0}", ex.Message);
			}
		}
		#endregion

		#region Validate Data
		/// <summary>
		/// Checks sections in the order below and stops at the first failure: it warns, selects the
		/// failing tab, focuses the control and returns false. Sections that are switched off are
		/// skipped, so their text is never parsed. SaveData parses numbers without checks of its
		/// own and relies on this having returned true.
		/// </summary>
		private bool ValidateData()
		{
			// Check data
			// Logging options
			if (this.ckEnableLogging.Checked == true)
			{
				if (this.edLogPath.Text.Trim().Length <= 0)
				{
					MessageBox.Show(_Resources.GetString("IDS_MustEnterLogPath"), _Resources.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.tabControl.SelectedTab = this.tabLogging;
					this.edLogPath.Focus();
					return false;
				}
				// The separator is not trimmed, so a single space is accepted as a separator.
				if (this.edFieldSeparator.Text.Length <= 0)
				{
					MessageBox.Show(_Resources.GetString("IDS_MustEnterFieldSeparator"), _Resources.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.tabControl.SelectedTab = this.tabLogging;
					this.edFieldSeparator.Focus();
					return false;
				}
				if (this.edMaximumLogSize.Text.Trim().Length <= 0)
				{
					MessageBox.Show(_Resources.GetString("IDS_MustEnterMaxSize"), _Resources.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.tabControl.SelectedTab = this.tabLogging;
					this.edMaximumLogSize.Focus();
					return false;
				}
				try
				{
					// int.Parse rejects non-numbers and values outside int range, and a negative
					// value is turned into an exception so one catch covers every bad case.
					// Example: "-5" and "12KB" both warn, while "0" passes.
					int iValue = int.Parse(this.edMaximumLogSize.Text.Trim());
					if (iValue < 0) throw new Exception();
				}
				catch (Exception)
				{
					MessageBox.Show(_Resources.GetString("IDS_InvalidMaxSize"), _Resources.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.tabControl.SelectedTab = this.tabLogging;
					this.edMaximumLogSize.Focus();
					return false;
				}
			}

			// Web Server
			if (this.ckEnableWebServer.Checked == true)
			{
				if (this.edWebServerPort.Text.Trim().Length <= 0)
				{
					MessageBox.Show(_Resources.GetString("IDS_MustEnterPort"), _Resources.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.tabControl.SelectedTab = this.tabWebServer;
					this.edWebServerPort.Focus();
					return false;
				}
				
				try
				{
					// TCP ports run from 1 to 65535, so "0", "70000" and "abc" all fall to the
					// catch.
					int iPort = int.Parse(this.edWebServerPort.Text.Trim());
					if (iPort <1 || iPort > 65535)
					{
						throw new Exception();
					}
				}
				catch
				{
					MessageBox.Show(_Resources.GetString("IDS_InvalidPortNumber"), _Resources.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.tabControl.SelectedTab = this.tabWebServer;
					this.edWebServerPort.Focus();
					return false;
				}

			}
			
			// Users-only mode with an empty list is refused; the count comes from lvUsers, which
			// mirrors users.
			if ((this.ckEnableWebServer.Checked == true) && (this.rbAllowOnlyUsers.Checked == true))
				if (this.lvUsers.Items.Count <= 0)
				{
					MessageBox.Show(_Resources.GetString("IDS_NoUserInList"), _Resources.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.tabControl.SelectedTab = this.tabWebServer;
					this.btnAddUser.Focus();
					return false;
				}

			// Proxy Server
			if (this.edProxyPort.Text.Trim().Length > 0)
			{
				// The proxy port is optional: only a non-empty value is parsed and range-checked,
				// and SaveData likewise stores an empty port as empty.
				try
				{
					int iPort = int.Parse(this.edProxyPort.Text.Trim());
					if (iPort <1 || iPort > 65535)
					{
						throw new Exception();
					}
				}
				catch (Exception)
				{
					MessageBox.Show(this, _Resources.GetString("IDS_InvalidProxyPortNumber"), _Resources.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.tabControl.SelectedTab = this.tabProxyServer;
					this.edProxyPort.Focus();
					return false;
				}

			}

			if (this.ckProxiLoginEnabled.Checked == true)
			{
				if (this.edProxiUserName.Text.Trim().Length <= 0)
				{
					MessageBox.Show(this, _Resources.GetString("IDS_MustEnterProxyUsername"), _Resources.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.tabControl.SelectedTab = this.tabProxyServer;
					this.edProxiUserName.Focus();
					return false;
				}
				if (this.edProxiPassword.Text.Trim().Length <= 0)
				{					
					// A blank proxy password is a question, not an error: Yes lets validation
					// continue, and No returns to the field.
					if (MessageBox.Show(this, _Resources.GetString("IDS_UseBlankProxyPassword"), _Resources.GetString("IDS_MsgBox_Title"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==  DialogResult.No)
					{
						this.tabControl.SelectedTab = this.tabProxyServer;
						this.edProxiPassword.Focus();
						return false;
					}
	
				}
			}
			return true;
		}
		#endregion

		#region Save Data
		// Returns false, after telling the user, when a step failed.
		private bool SaveData()
		{
			// Groups are written in order, each committed by its own SaveUpdates, so an exception
			// in a later group leaves the earlier groups already saved.
			try
			{
				// Logging Options
				if (this.ckEnableLogging.Checked)
				{
					// When logging is off, only Enabled is written, so the stored path, separator
					// and size keep their old values.
					_LoggingOptions.SetProperty("Enabled", "1");
					_LoggingOptions.SetProperty("Path", this.edLogPath.Text.Trim());
					_LoggingOptions.SetProperty("Separator", this.edFieldSeparator.Text);

					// Parsing and reformatting normalises the text, so " 0042 " is stored as "42".
					int iValue = int.Parse(this.edMaximumLogSize.Text.Trim());
					_LoggingOptions.SetProperty("MaxSizeKB", iValue.ToString());

					if (this.rbBackup.Checked)
					{
						_LoggingOptions.SetProperty("BackupIfNeeded", "1");
					}
					else
					{
						_LoggingOptions.SetProperty("BackupIfNeeded", "0");
					}
				}
				else
				{
					_LoggingOptions.SetProperty("Enabled", "0");
				}

				_LoggingOptions.SaveUpdates();

				// Remote Monitoring Options
				if (this.ckEnableRemoteMonitoring.Checked)
				{
					_Options.SetProperty("RemoteMonitoringEnabled", "1");
				}
				else
				{
					_Options.SetProperty("RemoteMonitoringEnabled", "0");
				}

				// Web Server
				if (this.ckEnableWebServer.Checked)
				{
					//Start Web Server
					_Options.SetProperty("WebServerEnabled", "1");
					int iValue = int.Parse(this.edWebServerPort.Text.Trim());
					_Options.SetProperty("WebServerPort", iValue.ToString());

					string strURL;

					//store the URL
					using (TextWriter urlFile = new StreamWriter("remmon.url"))
					{
						strURL = "URL=http://127.0.0.1:" + iValue.ToString();
						urlFile.WriteLine("[InternetShortcut]");
						urlFile.Write(strURL);					
						urlFile.Flush();
					}
					
					if (this.rbAllowAnonymous.Checked)
					{
						_Options.SetProperty("WebServerAllowAnon", "1");
					}
					else
					{
						_Options.SetProperty("WebServerAllowAnon", "0");
					}

					// Clear users first
					long lUserID = _Options.MoveFirstUser();
					
					while	(lUserID != 0)
					{
						_Options.RemoveCurrentUser();
						
						lUserID        = _Options.MoveNextUser();
					}

					NsmStorage nsmStorage = new NsmStorage();

					byte[] entKey = NsmStorage.Key;
					byte[] entIV  = NsmStorage.IV;

					// Loaded before any SetValue so new entries are added to the existing storage
					// contents.
					nsmStorage.Load(entKey, entIV);

					//Add Current Users
					foreach (User user in this.users)
					{
						_Options.AddUser();
						_Options.SetUserProperty("Username", user.name);
						
						// Each save gives every user a new GUID as the stored Password and puts
						// the real password in NsmStorage under that GUID; LoadData reverses this
						// with GetValue. Save follows each SetValue, so entries written before a
						// failure are kept.
						string password = Guid.NewGuid().ToString();
						_Options.SetUserProperty("Password", password);
						
						nsmStorage.SetValue(password , user.password);
						nsmStorage.Save(entKey, entIV);
					}
				}
				else
				{
					// Stop WebServer
					_Options.SetProperty("WebServerEnabled", "0");
				}

				// Committed before _Options is replaced below, so the new object starts from the
				// saved state.
				_Options.SaveUpdates();

				// Force flush and recreate object
				_Options = new RemoteMonitoringOptions();

				// Operational Options
				// Uncertain Results
				if (this.rbError.Checked)
				{
					// The three buttons map onto two flags: error sets only FailOnUncertain,
					// success sets only SuccessOnUncertain, and uncertain clears both, the same
					// pairs LoadData decodes.
					_OperationalOptions.SetProperty("FailOnUncertain", "1");
					_OperationalOptions.SetProperty("SuccessOnUncertain", "0");
				}
				if (this.rbSuccess.Checked)
				{
					_OperationalOptions.SetProperty("SuccessOnUncertain", "1");
					_OperationalOptions.SetProperty("FailOnUncertain", "0");
				}
				if (this.rbUncertain.Checked)
				{
					_OperationalOptions.SetProperty("SuccessOnUncertain", "0");
					_OperationalOptions.SetProperty("FailOnUncertain", "0");
				}

				//Proxy Settings
				_OperationalOptions.SetProperty("ProxyServer", this.edProxiServer.Text.Trim());
				// An empty port (no proxy) is stored empty.
				string proxyPort = this.edProxyPort.Text.Trim();
				// Example: " 8080 " is stored as "8080" and an empty box as ""; validation has
				// already rejected non-numeric text.
				_OperationalOptions.SetProperty("Port", proxyPort.Length > 0 ? int.Parse(proxyPort).ToString() : "");

				NsmStorage proxyStorage;

				if (this.ckProxiLoginEnabled.Checked)
				{
					_OperationalOptions.SetProperty("ProxyLoginEnabled", "1");
					_OperationalOptions.SetProperty("ProxyUsername", this.edProxiUserName.Text.Trim());

					proxyStorage = new NsmStorage();
					byte[] entKey = NsmStorage.Key;
					byte[] entIV  = NsmStorage.IV;
					proxyStorage.Load(entKey, entIV);

					// Same pattern as web users: a fresh GUID goes into ProxyPassword and the
					// trimmed password is stored in NsmStorage under it.
					string pass = Guid.NewGuid().ToString();
					_OperationalOptions.SetProperty("ProxyPassword", pass);
					proxyStorage.SetValue(pass , this.edProxiPassword.Text.Trim());
					proxyStorage.Save(entKey, entIV);
				}
				else
				{
					// Turning login off writes only the flag; the stored username and password
					// name are left in place.
					_OperationalOptions.SetProperty("ProxyLoginEnabled", "0");
				}
				_OperationalOptions.SaveUpdates();
			}
			catch (Exception ex)
			{
				// The error is logged and shown, and false tells OK and Apply not to close the
				// dialog or clear Apply.
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,"Exception: {0}", ex.Message);
				MessageBox.Show(this, ex.Message, _Resources.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			return true;
		}
		#endregion

		#region CkEnableRemoteMonitoring
		private void ckEnableRemoteMonitoring_CheckedChanged(object sender, System.EventArgs e)
		{
			this.btnApply.Enabled = true;
		}
		#endregion

		#region User Events
		private void lvUsers_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Edit and remove need a selected row; the mode handlers recompute the same two
			// states.
			this.btnRemoveUser.Enabled	= this.lvUsers.SelectedItems.Count > 0;
			this.btnEditUser.Enabled	= this.lvUsers.SelectedItems.Count > 0;
		}
		#endregion

		#region CkEnableWebServer
		/// <summary>
		/// Port and mode controls follow the checkbox, while the user list, add button and label
		/// need both the web server and users-only mode. LoadData calls this twice, the second time
		/// after lvUsers is filled.
		/// </summary>
		private void ckEnableWebServer_Click(object sender, System.EventArgs e)
		{
			// Web server port group
			this.edWebServerPort.Enabled     = this.ckEnableWebServer.Checked;
			
			// Mode group
			this.rbAllowAnonymous.Enabled    = this.ckEnableWebServer.Checked;
			this.rbAllowOnlyUsers.Enabled    = this.ckEnableWebServer.Checked;
			
			// User managerment group
			this.lvUsers.Enabled         = this.ckEnableWebServer.Checked & this.rbAllowOnlyUsers.Checked;
			
			// The list view is greyed by colour as well, since disabling alone does not change its
			// background.
			if	(this.lvUsers.Enabled == false)
				this.lvUsers.BackColor		= System.Drawing.SystemColors.Control;
			else
				this.lvUsers.BackColor		= System.Drawing.SystemColors.Window;

			this.btnAddUser.Enabled      = this.ckEnableWebServer.Checked & this.rbAllowOnlyUsers.Checked;
			// Edit and remove additionally need a selected row.
			this.btnRemoveUser.Enabled   = (this.lvUsers.SelectedItems.Count > 0) & this.rbAllowOnlyUsers.Checked;
			this.btnEditUser.Enabled     = (this.lvUsers.SelectedItems.Count > 0) & this.rbAllowOnlyUsers.Checked;
			this.lbUsersAllowed.Enabled  = this.ckEnableWebServer.Checked & this.rbAllowOnlyUsers.Checked;

			if	(this.edWebServerPort.Enabled)
				this.edWebServerPort.BackColor	= windowcolor;
			else
				this.edWebServerPort.BackColor	= this.BackColor;
			
			this.btnApply.Enabled = true;
		}
		#endregion

		#region Logging Options
		/// <summary>
		/// rbBackup and rbDontLog are kept as opposites by these two Click handlers, so setting one
		/// from code through LoadData still flips the other.
		/// </summary>
		private void rbBackup_Click(object sender, System.EventArgs e)
		{
			this.rbDontLog.Checked = !this.rbBackup.Checked;
			this.btnApply.Enabled = true;
		}
		private void rbDontLog_Click(object sender, System.EventArgs e)
		{
			this.rbBackup.Checked = !this.rbDontLog.Checked;
			this.btnApply.Enabled = true;
		}
		#endregion

		#region Web Server Options
		/// <summary>
		/// Keeps the two mode buttons opposite and enables the user list and its buttons only in
		/// users-only mode; it reads the mode buttons and not ckEnableWebServer.
		/// </summary>
		private void rbAllowAnonymous_Click(object sender, System.EventArgs e)
		{
			this.rbAllowOnlyUsers.Checked = !this.rbAllowAnonymous.Checked;
			
			this.lvUsers.Enabled          = this.rbAllowOnlyUsers.Checked;
			
			if	(this.lvUsers.Enabled == false)
				this.lvUsers.BackColor		= System.Drawing.SystemColors.Control;
			else
				this.lvUsers.BackColor		= System.Drawing.SystemColors.Window;

			this.btnAddUser.Enabled       = this.rbAllowOnlyUsers.Checked;
			this.btnRemoveUser.Enabled    = this.rbAllowOnlyUsers.Checked & (this.lvUsers.SelectedItems.Count > 0);
			this.btnEditUser.Enabled     = this.rbAllowOnlyUsers.Checked & (this.lvUsers.SelectedItems.Count > 0);
			this.btnApply.Enabled         = true;
		}

		/// <summary>
		/// Does the same as rbAllowAnonymous_Click, driven from the other button.
		/// </summary>
		private void rbAllowOnlyUsers_Click(object sender, System.EventArgs e)
		{
			this.rbAllowAnonymous.Checked = !this.rbAllowOnlyUsers.Checked;
			
			this.lvUsers.Enabled          = this.rbAllowOnlyUsers.Checked;
			
			if	(this.lvUsers.Enabled == false)
				this.lvUsers.BackColor		= System.Drawing.SystemColors.Control;
			else
				this.lvUsers.BackColor		= System.Drawing.SystemColors.Window;

			this.btnAddUser.Enabled       = this.rbAllowOnlyUsers.Checked;
			this.btnRemoveUser.Enabled    = this.rbAllowOnlyUsers.Checked & (this.lvUsers.SelectedItems.Count > 0);
			this.btnEditUser.Enabled      = this.rbAllowOnlyUsers.Checked & (this.lvUsers.SelectedItems.Count > 0);
			this.btnApply.Enabled         = true;
		}
		#endregion
		
		#region User Management

		/// <summary>
		/// On OK, adds the trimmed name to both lvUsers and users and selects the new row. A name
		/// already in lvUsers is refused with a warning.
		/// </summary>
		private void btnAddUser_Click(object sender, System.EventArgs e)
		{
			try
			{
				AddUserDialog theForm = new AddUserDialog(this);
				
				theForm.Text = _Resources.GetString("IDS_NewUserProperties");
				
				if (theForm.ShowDialog() == DialogResult.OK)
				{
					if (!UserAlreadyExists(theForm.edUserName.Text.Trim()))
					{
						ListViewItem lvi;
						lvi = lvUsers.Items.Add(theForm.edUserName.Text.Trim()); // Name
						lvi.ImageIndex = 0; // bullet

						User user;
						user = new User();
						user.name = lvi.Text;
						// The password is trimmed here and on edit, so leading and trailing spaces
						// are never kept.
						user.password  = theForm.edPassword.Text.Trim();
						users.Add(user);

						this.btnApply.Enabled = true;
						lvUsers.Focus();
						lvUsers.SelectedItems.Clear();
						lvi.Selected = true;
					}
					else
					{
						MessageBox.Show(this, _Resources.GetString("IDS_UserAlreadyInList"), _Resources.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
				theForm.Dispose();
			}
			catch (Exception ex)
			{
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,"Exception: {0}", ex.Message);
			}
		}

		/// <summary>
		/// Exact, case-sensitive match against every row in lvUsers, so "Admin" and "admin" count
		/// as different users.
		/// </summary>
		public bool UserAlreadyExists(string user)
		{
			for (int x=0; x<lvUsers.Items.Count; x++)
			{
				if (lvUsers.Items[x].Text == user)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Works like UserAlreadyExists but skips lvUsers.FocusedItem, so keeping the focused
		/// user's own name is not treated as a clash.
		/// </summary>
		public bool UserAlreadyExistsEdit(string user)
		{
			for (int x=0; x<lvUsers.Items.Count; x++)
			{
				if ((lvUsers.Items[x].Text == user) && (lvUsers.Items[x] != lvUsers.FocusedItem))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// For each selected row, the first users entry with the same name is removed, and the
		/// break stops the inner loop before the changed collection is enumerated again. lvUsers is
		/// then rebuilt from users so the two stay matched.
		/// </summary>
		private void btnRemoveUser_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.lvUsers.SelectedItems.Count > 0)
				{
					foreach	(ListViewItem lvi in lvUsers.SelectedItems)
					{
						foreach (User user in users)
						{
							if (user.name == lvi.Text)
							{
								users.Remove(user);
								this.btnApply.Enabled = true;
								break;
							}
						}
					}

					lvUsers.Items.Clear();

					foreach (User user in users)
					{
						ListViewItem lvi;
						lvi = lvUsers.Items.Add(user.name); // Name

						lvi.ImageIndex = 0; // bullet
					}
				}
			}
			catch (Exception ex)
			{
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,"Exception: {0}", ex.Message);
			}
		}
		#endregion

		#region Button OK - Cancel - Apply
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// && skips SaveData when validation fails; m_canClose then tells
			// PropertiesDialog_Closing whether to let the form close.
			if	(this.ValidateData() && this.SaveData())
			{
				this.m_canClose = true;
				// Set here, not on the button: Mono raises Closing before the button's Click.
				this.DialogResult = DialogResult.OK;
			}
			else
				this.m_canClose = false;
		}

		private void btnApply_Click(object sender, System.EventArgs e)
		{
			// Performs the same validate-then-save as OK without closing; Apply stays enabled
			// after a failure so the user can try again.
			if	(this.ValidateData() && this.SaveData())
			{
				// Disable the Apply button to indicate that no further action is required
				this.btnApply.Enabled = false;
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// We always can close with cancel
			this.m_canClose = true;
			// Setting DialogResult on a modal form starts the close, which Closing then allows
			// because m_canClose is true.
			this.DialogResult = DialogResult.Cancel;
		}
		#endregion

		#region Form Closing Event
		private void PropertiesDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancels the close unless m_canClose was set, then resets it to true, so a refusal
			// affects only the close that follows a failed OK.
			e.Cancel = !this.m_canClose;
			
			// Allow closing for next time
			this.m_canClose = true;
		}
		#endregion

		#region OnChange Event
		private void edLogPath_TextChanged(object sender, System.EventArgs e)
		{
			this.btnApply.Enabled = true;
		}

		private void edFieldSeparator_TextChanged(object sender, System.EventArgs e)
		{
			this.btnApply.Enabled = true;
		}

		private void edMaximumLogSize_TextChanged(object sender, System.EventArgs e)
		{
			this.btnApply.Enabled = true;
		}

		private void edPort_TextChanged(object sender, System.EventArgs e)
		{
			this.btnApply.Enabled = true;
		}
		#endregion

		#region Log Path Browse Button
		private void btnLogPath_Click(object sender, System.EventArgs e)
		{
			// The save dialog starts in the Logs folder under gConfig.HomeFolder; edLogPath
			// changes only when the user confirms.
			GlobalConfig gConfig = new GlobalConfig();
			this.saveFileDialog2.Title = "Log file";
			this.saveFileDialog2.InitialDirectory = gConfig.HomeFolder +  @"\Logs";
			
			if (this.saveFileDialog2.ShowDialog() == DialogResult.OK)
			{
				this.edLogPath.Text = this.saveFileDialog2.FileName;
				this.btnApply.Enabled = true;
			}
		}
		#endregion
		private void lvUsers_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{			
			// Delete removes the selected users, just like the remove button.
			if (e.KeyCode == Keys.Delete)
				this.btnRemoveUser_Click(this, null);
		}

		/// <summary>
		/// All pages are removed and re-added so the order is uncertain results, web server, proxy,
		/// logging. The logging tab is dropped only when the generaloptions setting ShowLoggingTab
		/// is "0".
		/// </summary>
		private void PropertiesDialog_Load(object sender, System.EventArgs e)
		{
			lvUsers.SmallImageList		= this.imageList1;
			tabControl.TabPages.Clear();
			tabControl.TabPages.Add(this.tabUncertainResults);
			tabControl.TabPages.Add(this.tabWebServer);
			tabControl.TabPages.Add(this.tabProxyServer);
			tabControl.TabPages.Add(this.tabLogging);
			Settings s = new Settings();
			s.SetModule("generaloptions");
			if (s.GetString("ShowLoggingTab")  == "0")
			{
				tabControl.TabPages.Remove(this.tabLogging);
			}
			tabControl.SelectedTab = this.tabUncertainResults;
			this.m_bMustSetProxy = false;
		}

		#region Edit User Dialog
		/// <summary>
		/// Fills AddUserDialog from the first selected row and its users entry, keeping the old
		/// name in _UserName. On OK the row is renamed, and the users entry with the old name is
		/// replaced by one with the trimmed name and password; if no entry matches, only the row
		/// changes.
		/// </summary>
		private void btnEditUser_Click(object sender, System.EventArgs e)
		{
			AddUserDialog theForm;
			User editedUser;
			try
			{
				if (this.lvUsers.SelectedItems.Count > 0)
				{
					
					theForm = new AddUserDialog(this);
					
					theForm.Text = _Resources.GetFormatedString("IDS_FUserProperties", this.lvUsers.SelectedItems[0].Text);

					theForm._UserName = this.lvUsers.SelectedItems[0].Text;

					theForm.edUserName.Text = this.lvUsers.SelectedItems[0].Text;

					foreach (User _user in users)
					{
						if (_user.name ==  this.lvUsers.SelectedItems[0].Text)
						{
						theForm.edPassword.Text = _user.password;
						theForm.edConfirmPassword.Text = _user.password;
						users.IndexOf(_user);
						break;
						}						
					}
	
					if (theForm.ShowDialog() == DialogResult.OK)
					{
						//remove this user from list
						this.lvUsers.SelectedItems[0].Text = theForm.edUserName.Text.Trim(); 
						foreach (User _user in users)
						{
							if (_user.name ==  theForm._UserName)
							{
								users.Remove(_user);
								editedUser = new User();
								editedUser.name = theForm.edUserName.Text.Trim();
								editedUser.password  = theForm.edPassword.Text.Trim();
								users.Add(editedUser);
								this.btnApply.Enabled = true;
								break;
							}
						}
						lvUsers.Focus();
						this.lvUsers.SelectedItems[0].Selected = true;
					}
					theForm.Dispose();
				}
				else return;

			}
			catch (Exception ex)
			{
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,"Exception: {0}", ex.Message);
			}
		}
		#endregion

		private void lvUsers_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicking a row opens the same edit dialog as the edit button.
			this.btnEditUser_Click(this, null);			
		}

		private void edLogPath_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		private void PropertiesDialog_Activated(object sender, System.EventArgs e)
		{
			// Each activation moves focus to the log path when logging is on, and to the logging
			// checkbox otherwise.
			if (this.edLogPath.Enabled)
				this.edLogPath.Focus();
			else
				this.ckEnableLogging.Focus();		
		}

		private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Only records that the proxy tab has been shown; PropertiesDialog_Load resets the
			// flag to false.
			if (this.tabControl.SelectedTab == this.tabProxyServer)
			{
				this.m_bMustSetProxy = true;
			}
		}

		private void tabProxyServer_Click(object sender, System.EventArgs e)
		{

		}

		private void rbUncertain_CheckedChanged(object sender, System.EventArgs e)
		{
			// Each uncertain-result choice only marks a change; SaveData reads the buttons
			// directly.
			this.btnApply.Enabled = true;
		}

		private void rbError_CheckedChanged(object sender, System.EventArgs e)
		{
			this.btnApply.Enabled = true;
		}

		private void rbSuccess_CheckedChanged(object sender, System.EventArgs e)
		{
			this.btnApply.Enabled = true;
		}

		private void edProxiServer_TextChanged(object sender, System.EventArgs e)
		{
			this.btnApply.Enabled = true;
		}

		private void textBoxV1_TextChanged(object sender, System.EventArgs e)
		{
			this.btnApply.Enabled = true;
		}

	}

}
