/*
 * Drives the property dialog for a monitoring check: each inherit box turns its page's controls on
 * or off, and most edits enable the Apply button. An edited field is marked by setting its
 * control's Tag, which lets the validators skip fields the user never touched when several checks
 * are edited at once. A failed validator trims the input, switches to the offending tab, shows a
 * warning, focuses the field and returns false. Dependencies live in _DependenciesList as a
 * semicolon-separated id string that the lstChecks view is rebuilt from and written back to. The
 * check's plugin assembly is loaded the first time the Check parameters tab is shown (never in
 * multi-edit mode), and its control is hosted in panelPlugin.
 */
using System;
using System.Text;
using System.IO;
using System.Drawing;
using System.IO.Compression;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.Remoting;
using System.ServiceProcess;
using System.Drawing.Text;
using System.Security.AccessControl;
using nsmcrmi;
using CommInterface;
using GarreNo;
using nsmCheckHostPossition;
using System.Diagnostics;
using nsmPSEnumForests;

namespace monitoringRules
{
	/// <summary>
	/// Summary description for CheckProperties.
	/// </summary>
	public partial class CheckProperties : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set UI before the user is allowed to change dependencies
		/// </summary>
		private void UpdateDependenciesPageState()
		{
			// While dependencies are inherited the list, the two rule radio buttons and the note
			// are disabled, and the list is painted with the Control colour so it reads as
			// read-only.
			this.lstChecks.Enabled = !(this.chkInheritDependencies.CheckState == CheckState.Checked);
			lstChecks.BackColor = this.lstChecks.Enabled ? SystemColors.Window : SystemColors.Control;
			this.rbAllSucceed.Enabled = !(this.chkInheritDependencies.CheckState == CheckState.Checked);
			this.rbOnlyOne.Enabled = !(this.chkInheritDependencies.CheckState == CheckState.Checked);
			this.lblPleaseConfigure.Enabled = !(this.chkInheritDependencies.CheckState == CheckState.Checked);
			btnAddDependecies.Enabled = lstChecks.Enabled;
			// Remove needs both an editable list and at least one selected row, so it is also
			// refreshed from lstChecks_SelectedIndexChanged as the selection changes.
			btnRemoveDependencies.Enabled = (lstChecks.SelectedIndices.Count > 0) && lstChecks.Enabled;
			applyButton.Enabled = true;
		}

		/// <summary>
		/// Set UI before the user is allowed to change maintenance ops
		/// </summary>
		private void UpdateMaintenancePageState()
		{
			// The calendar takes a short flag, 0 when maintenance is inherited and 1 when it is
			// edited here, mirroring the Enabled flags set below.
			this._Calendar.otCalendar.SetWindowEnabled((short)(this.chkInheriteMaintenance.CheckState == CheckState.Checked ? 0 : 1));
			this.lstMaintOps.Enabled = !(this.chkInheriteMaintenance.CheckState == CheckState.Checked);
			this.btnAddMaintenanceOp.Enabled = !(this.chkInheriteMaintenance.CheckState == CheckState.Checked);
			this.lblMaintenanceTop.Enabled = !(this.chkInheriteMaintenance.CheckState == CheckState.Checked);
			this.lblMaintenanceNote.Enabled = !(this.chkInheriteMaintenance.CheckState == CheckState.Checked);
			this.lblMaintenanceOutOfSch.Enabled = !(this.chkInheriteMaintenance.CheckState == CheckState.Checked);
			// Like the dependencies Remove button, this needs both an editable page and a selected
			// operation.
			this.btnRemoveMaintenanceOp.Enabled = (this.chkInheriteMaintenance.CheckState != CheckState.Checked) && (this.lstMaintOps.SelectedIndices.Count > 0);
			applyButton.Enabled = true;
		}

		//
		// iheCredentials
		//
		private void chkInheritCredentials_CheckedChanged(object sender, EventArgs e)
		{
			// Handlers return early while the form is hidden, so setting controls from code before
			// the dialog is shown neither enables Apply nor marks fields as edited.
			if (!Visible) return;
			UpdateCredentialsPageState();
			applyButton.Enabled = true;
			// Unchecking inherit marks the three credential fields as touched, so
			// ValidateUserName, ValidateSSHUserName and ValidateSSHCertificateFile check them even
			// in multi-edit mode.
			if (!chkInheritCredentials.Checked)
			{
				edUserName.Tag = 1;
				edSSHUserName.Tag = 1;
				edCertificateFile.Tag = 1;
			}

		}

		//
		// iheActionNotification
		//
		private void chkInheritActionNotifications_CheckedChanged(object sender, EventArgs e)
		{
			if (!Visible) return;
			UpdateActionsPageState();
		}

		//
		// iheDependencies
		//
		private void chkInheritDependencies_CheckedChanged(object sender, EventArgs e)
		{
			if (!Visible) return;
			UpdateDependenciesPageState();
			if (Visible) HasDependenciesChanged = true;
		}

		//
		// iheMaintenance
		//
		private void chkInheriteMaintenance_CheckedChanged(object sender, EventArgs e)
		{
			// The page state is refreshed even while hidden, but the calendar and dependency
			// change flags are raised only for changes made while the form is visible.
			UpdateMaintenancePageState();
			if (Visible) HasCalendarChanged = HasDependenciesChanged = true;
		}

		//
		// edUserName
		//
		private void edUserName_TextChanged(object sender, EventArgs e)
		{
			if (!Visible) return;
			// An Indeterminate inherit box is switched to Unchecked once the user types a value,
			// so the box no longer shows a mixed state after an explicit edit.
			if (chkInheritCredentials.CheckState == CheckState.Indeterminate) chkInheritCredentials.CheckState = CheckState.Unchecked;
			edUserName.Tag = 1;
			applyButton.Enabled = true;
		}

		//
		// edPassword
		//
		private void edPassword_TextChanged(object sender, EventArgs e)
		{
			if (!Visible) return;
			if (chkInheritCredentials.CheckState == CheckState.Indeterminate) chkInheritCredentials.CheckState = CheckState.Unchecked;
			applyButton.Enabled = true;
		}
		/// <summary>
		/// Initialize
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public bool LoadPlugin(string path)
		{
			GFILog.LogEntry(GFILogType.Debug, ">>");
			bool retVal = false;

			// The path is resolved relative to the application's startup folder, and every public,
			// non-abstract type in the assembly that implements CommInterface.ICheckPlugin is
			// instantiated.
			Assembly newAssembly = Assembly.LoadFrom(System.Windows.Forms.Application.StartupPath + "\\" + path);

			Type[] types = newAssembly.GetTypes();
			foreach (Type type in types)
			{
				if (type.IsPublic)
				{
					if (!type.IsAbstract)
					{
						// The interface lookup ignores case, and the result is true once any
						// matching type has been created and initialised. If several types match,
						// _Plugin ends as the last one.
						Type typeInterface = type.GetInterface("CommInterface.ICheckPlugin", true);

						if (typeInterface != null)
						{
							_Plugin = (ICheckPlugin)Activator.CreateInstance(newAssembly.GetType(type.ToString()));
							GFILog.LogEntry(GFILogType.Debug, "Inialize Plugin {0}, {1}", _CheckType, _CheckId);
							// The plugin gets the check type and id plus the shared rules and
							// check-type objects before its OnChange event is hooked to enable
							// Apply.
							_Plugin.Initialize(CheckEnvironment.Normal, _CheckType, _CheckId, _CrmiRules, _CrmiCheckTypes);
							_Plugin.OnChange += Plugin_OnChange;
							// Invoke runs SetPlugin on the form's UI thread and blocks until it
							// finishes, so the plugin control is already docked in panelPlugin
							// when this method returns.
							Invoke(new SetPluginDelegate(SetPlugin));
							retVal = true;
						}
						typeInterface = null;
					}
				}
			}
			newAssembly = null;
			GFILog.LogEntry(GFILogType.Debug, "<< " + retVal);
			return retVal;
		}
		private void SetPlugin()
		{
			this.panelPlugin.Controls.Add(Plugin.PluginControl);
			_Plugin.PluginControl.Dock = DockStyle.Fill;
		}
		private void Plugin_OnChange()
		{
			applyButton.Enabled = true;
		}

		/// <summary>
		///  Dependencies tab processing
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnAddDependecies_Click(object sender, System.EventArgs e)
		{
			ChecksDependencies dlg = new ChecksDependencies();
			dlg.CheckId = _CheckId;
			dlg.ChecksIds = ChecksIds;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// New ids are compared against the list as it stood before this click. For
				// example, with "12;15" and the dialog returning 15 and 20, 15 is skipped and 20
				// is appended, giving "12;15;20".
				string[] ChecksIdsList = _DependenciesList.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
				int ids = 0;
				foreach (long id in dlg.SelectedIds)
				{
					bool toadd = true;
					if (_DependenciesList.Trim().Length > 0)
					{
						foreach (string checkid in ChecksIdsList)
						{
							if (id.ToString() == checkid)
							{
								toadd = false;
								break;
							}
						}
					}
					if (toadd)
					{
						// This caps the list at _MaxDependencies. For example, with "12;15"
						// (Length 2) and a maximum of 3: the first new id gives 2+0 = 2 and is
						// added, and the second gives 2+1 = 3, so the warning shows and the
						// loop stops.
						if (ChecksIdsList.Length + ids >= _MaxDependencies)
						{
							MessageBox.Show(_Strings.GetFormatedString("IDS_ERR_MAX_DEPENDENCIES", _MaxDependencies),
												_Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK,
												MessageBoxIcon.Warning);
							break;
						}
						// A separator is added only when the list already holds an id, so an empty
						// list becomes "20" rather than ";20".
						if (_DependenciesList.Trim().Length > 0) _DependenciesList += ";";
						_DependenciesList += id.ToString();
						ids++;
					}
				}
				// The view is rebuilt from the updated string, and an Indeterminate inherit box is
				// cleared so the new list counts as an explicit setting.
				UpdateDependenciesList();
				if (chkInheritDependencies.CheckState == CheckState.Indeterminate) chkInheritDependencies.CheckState = CheckState.Unchecked;
				HasDependenciesChanged = true;
				applyButton.Enabled = true;
			}
		}

		public void UpdateDependenciesList()
		{
			// Empty segments are skipped, and so are ids for which _CrmiRules has no rule, so such
			// ids stay in _DependenciesList but get no row.
			lstChecks.Items.Clear();
			lstChecks.SmallImageList = imageListDeps;
			string[] ChecksIdsList = _DependenciesList.Split(";".ToCharArray());
			foreach (string c in ChecksIdsList)
			{
				if (c.Length == 0) continue;
				long id = long.Parse(c);
				if (_CrmiRules.MoveToRuleById(id))
				{
					ListViewItem item = lstChecks.Items.Add(_CrmiRules.GetRuleProperty("Name"), 0);
					// Each row keeps its id string in Tag, and btnRemoveDependencies_Click
					// rebuilds _DependenciesList from these tags. The folder column is filled only
					// when the rule's parent folder is found.
					item.Tag = c;
					if (_CrmiFolders.MoveToFolderById(long.Parse(_CrmiRules.GetRuleAttribute("parent"))))
						item.SubItems.Add(_CrmiFolders.GetFolderProperty("Name"));
				}
			}
		}

		private void lstChecks_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!Visible) return;
			UpdateDependenciesPageState();
		}

		private void btnRemoveDependencies_Click(object sender, System.EventArgs e)
		{
			while (lstChecks.SelectedIndices.Count > 0) lstChecks.SelectedItems[0].Remove();
			_DependenciesList = "";
			// The id string is rebuilt in the view's current row order. For example, with rows 12,
			// 15 and 20 and 15 removed, it becomes "12;20". After a column sort, the rebuilt
			// string follows the sorted order.
			foreach (ListViewItem item in lstChecks.Items)
			{
				if (_DependenciesList.Length > 0) _DependenciesList += ";";
				_DependenciesList += (string)item.Tag;
			}
			HasDependenciesChanged = true;
			if (chkInheritDependencies.CheckState == CheckState.Indeterminate) chkInheritDependencies.CheckState = CheckState.Unchecked;
			applyButton.Enabled = true;
		}

		private void lstChecks_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// The remove handler ignores its EventArgs, so passing null is enough.
			if (e.KeyCode == Keys.Delete) btnRemoveDependencies_Click(sender, null);
		}

		/// <summary>
		///  General tab processing
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void edHost_TextChanged(object sender, System.EventArgs e)
		{
			if (!Visible) return;
			if (chkInheritTargetComputer.CheckState == CheckState.Indeterminate) chkInheritTargetComputer.CheckState = CheckState.Unchecked;
			edHost.Tag = 1;
			applyButton.Enabled = true;
		}

		private void edErrors_TextChanged(object sender, System.EventArgs e)
		{
			if (!Visible) return;
			if (chkInheritErrorThreshold.CheckState == CheckState.Indeterminate) chkInheritErrorThreshold.CheckState = CheckState.Unchecked;
			applyButton.Enabled = true;
			edErrors.Tag = 1;
		}

		private bool ValidateCheckName()
		{
			// Names are checked only when a single check is edited or opened. Other edit states
			// pass without any check.
			if (_Type != EditState.Edit && _Type != EditState.Open) return true;

			edCheckName.Text = edCheckName.Text.Trim();

			// Validate required
			if (edCheckName.Text.Length == 0)
			{
				tabProperties.SelectedTab = tabGeneral;
				MessageBox.Show(this, _Strings.GetString("IDS_ERR_CHECK_NAME_EMPTY"), _Strings.GetString("IDS_MsgBox_Title"),
													  MessageBoxButtons.OK, MessageBoxIcon.Warning);
				edCheckName.Focus();
				return false;
			}

			// Validate uniqueness
			nsmcrmi.Rules rules = new nsmcrmi.Rules();
			// A positive id that differs from _CheckId means another check in the same folder
			// already has this name. For example, renaming check 7 to a name held by check 9
			// fails, while keeping check 7's own name returns 7 and passes.
			long id = rules.MoveToRuleByNameInFolder(edCheckName.Text, FolderId);
			if (id != _CheckId && id > 0)
			{
				tabProperties.SelectedTab = tabGeneral;
				MessageBox.Show(this, _Strings.GetString("IDS_ERR_CHECK_EXIST"), _Strings.GetString("IDS_MsgBox_Title"),
													 MessageBoxButtons.OK, MessageBoxIcon.Warning);
				edCheckName.Focus();
				return false;
			}

			return true;
		}

		private bool ValidateHost()
		{
			if (!UsesTargetHost) return true;

			edHost.Text = edHost.Text.Trim();

			// Do not validate simultaneous edit of multiple checks if one of the properties is unchanged
			if (_Type == EditState.EditMultiple && edHost.Tag == null)
				return true;

			// Validate required
			if (edHost.Enabled && edHost.Text.Length == 0)
			{
				tabProperties.SelectedTab = tabGeneral;
				MessageBox.Show(this, _Strings.GetString("IDS_ERR_HOSTNAME_EMPTY"), _Strings.GetString("IDS_MsgBox_Title"),
													 MessageBoxButtons.OK, MessageBoxIcon.Warning);
				edHost.Focus();
				return false;
			}

			// Validate X hosts and hosts license limit
			if (bc != null)
				if (chkInheritTargetComputer.CheckState != CheckState.Checked)
				{
					// When bc is set and the target computer isn't inherited, a false result from
					// bc for this host, -1 and ChecksIds shows IDS_LICENSE_EXCEEDED formatted with
					// _MaxHosts and blocks saving.
					if (!bc(edHost.Text.Trim(), -1, ChecksIds))
					{
						tabProperties.SelectedTab = tabGeneral;
						MessageBox.Show(this, _Strings.GetFormatedString("IDS_LICENSE_EXCEEDED", _MaxHosts), _Strings.GetString("IDS_MsgBox_Title"),
															  MessageBoxButtons.OK, MessageBoxIcon.Information);
						edHost.Focus();
						return false;
					}
				}
				else if (chkInheritTargetComputer.CheckState == CheckState.Unchecked)
				{
					if (!bc("", _FolderId, ChecksIds))
					{
						tabProperties.SelectedTab = tabGeneral;
						MessageBox.Show(this, _Strings.GetFormatedString("IDS_LICENSE_EXCEEDED", _MaxHosts), _Strings.GetString("IDS_MsgBox_Title"),
															  MessageBoxButtons.OK, MessageBoxIcon.Information);
						edHost.Focus();
						return false;
					}
				}

			return true;
		}

		private void chkInheritTargetComputer_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!Visible) return;
			UpdateGeneralPageState();
			applyButton.Enabled = true;
			if (!chkInheritTargetComputer.Checked)
			{
				// Unchecking inherit marks the host as touched so ValidateHost checks it even in
				// multi-edit mode, and the caret is moved there for typing.
				edHost.Tag = true;
				edHost.Focus();
			}
		}

		private bool ValidateFrequency()
		{
			string err = "";
			edMinutes.Text = edMinutes.Text.Trim();

			// Do not validate frequency if one of the properties is unchanged
			if (!edMinutes.Enabled ||
				(edMinutes.Text.Length == 0 && _Type == EditState.EditMultiple && edMinutes.Tag == null)
			   ) return true;

			if (edMinutes.Text.Length == 0)
				err = _Strings.GetString("IDS_ERR_SCAN_FREQUENCY_EMPTY");
			else
				try
				{
					long min = long.Parse(edMinutes.Text);
					// The lower bound depends on the unit combo. With index 0, values below 5 are
					// rejected, so "3" fails there but passes for any other index. "0" or a
					// negative value fails for every index, and "abc" ends in the catch with the
					// invalid-integer message.
					if ((min < 5 && comboFrequence.SelectedIndex == 0) || (min <= 0))
						err = _Strings.GetString("IDS_ERR_SCAN_FREQUENCY_TOSMALL");
				}
				catch
				{
					err = _Strings.GetString("IDS_ERR_INVALID_INTEGER");
				}

			if (err.Length != 0)
			{
				tabProperties.SelectedTab = tabGeneral;
				MessageBox.Show(this, err, _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				edMinutes.Focus();
				return false;
			}
			return true;
		}

		private void chkInheritScanFrequency_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!Visible) return;
			UpdateGeneralPageState();
			applyButton.Enabled = true;
			if (!chkInheritScanFrequency.Checked)
			{
				edMinutes.Tag = true;
				edMinutes.Focus();
			}
		}

		private void edCheckName_TextChanged(object sender, System.EventArgs e)
		{
			if (!Visible) return;
			UpdateGeneralPageState();
			applyButton.Enabled = true;
		}

		private bool ValidateErrorThreshold()
		{
			string err = "";
			edErrors.Text = edErrors.Text.Trim();

			// Do not validate ErrorThreshold for simultaneous edit of multiple checks if one of the properties is unchanged
			if (!edErrors.Enabled ||
				(edErrors.Text.Length == 0 && _Type == EditState.EditMultiple && edErrors.Tag == null)
			   ) return true;

			if (edErrors.Text.Length == 0)
				err = _Strings.GetString("IDS_ERR_ERROR_THRESHOLD_EMPTY");
			else try
				{
					long errors = long.Parse(edErrors.Text);
					// The threshold must parse as a positive long. "0" or "-2" get the same
					// invalid-integer message as text that fails to parse.
					if (errors <= 0)
						err = _Strings.GetString("IDS_ERR_INVALID_INTEGER");
				}
				catch
				{
					err = _Strings.GetString("IDS_ERR_INVALID_INTEGER");
				}

			if (err.Length != 0)
			{
				tabProperties.SelectedTab = tabGeneral;
				MessageBox.Show(this, err, _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				edErrors.Focus();
				return false;
			}
			return true;
		}

		private void chkInheritErrorThreshold_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!Visible) return;
			UpdateGeneralPageState();
			applyButton.Enabled = true;
			if (!chkInheritErrorThreshold.Checked)
			{
				edErrors.Tag = 1;
				edErrors.Focus();
			}
		}

		private bool ValidateUserName()
		{
			if (!UsesCredentials) return true;

			edUserName.Text = edUserName.Text.Trim();

			// Do not validate username for simultaneous edit of multiple checks if one of the properties is unchanged
			if (!edUserName.Enabled ||
				(edUserName.Text.Length == 0 && _Type == EditState.EditMultiple && edUserName.Tag == null)
			   ) return true;

			// A user name is required only when alternative credentials are chosen. With the
			// default option selected, an empty name passes.
			if (rbAlternativeCred.Checked && edUserName.Text.Length == 0)
			{
				tabProperties.SelectedTab = tabCredentials;
				MessageBox.Show(this, _Strings.GetString("IDS_ERR_USERNAME_EMPTY"), _Strings.GetString("IDS_MsgBox_Title"),
													 MessageBoxButtons.OK, MessageBoxIcon.Warning);
				edUserName.Focus();
				return false;
			}
			return true;
		}

		private void rbAllSucceed_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!Visible) return;
			if (chkInheritDependencies.CheckState == CheckState.Indeterminate) chkInheritDependencies.CheckState = CheckState.Unchecked;
			applyButton.Enabled = true;
		}

		private void rbOnlyOne_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!Visible) return;
			if (chkInheritDependencies.CheckState == CheckState.Indeterminate) chkInheritDependencies.CheckState = CheckState.Unchecked;
			applyButton.Enabled = true;
		}

		private bool ValidateSSHUserName()
		{
			// Do not validate username for simultaneous edit of multiple checks if one of the properties is unchanged
			if (edSSHUserName.Tag == null &&
				_Type != EditState.Edit && _Type != EditState.Open)
				return true;

			edSSHUserName.Text = edSSHUserName.Text.Trim();

			// Under certificate authentication both the SSH user name and the certificate file are
			// required.
			if (rbCertificateAuth.Checked && edSSHUserName.Text.Length == 0)
			{
				tabProperties.SelectedTab = tabCredentials;
				MessageBox.Show(this, _Strings.GetString("IDS_ERR_USERNAME_EMPTY"), _Strings.GetString("IDS_MsgBox_Title"),
													 MessageBoxButtons.OK, MessageBoxIcon.Warning);
				edSSHUserName.Focus();
				return false;
			}
			return true;
		}

		private bool ValidateSSHCertificateFile()
		{
			// Do not validate certificate for simultaneous edit of multiple checks if one of the properties is unchanged
			if (edCertificateFile.Tag == null &&
				_Type != EditState.Edit && _Type != EditState.Open)
				return true;

			edCertificateFile.Text = edCertificateFile.Text.Trim();

			if (rbCertificateAuth.Checked && edCertificateFile.Text.Length == 0)
			{
				tabProperties.SelectedTab = tabCredentials;
				MessageBox.Show(this, _Strings.GetString("IDS_ERR_CERTIFICATE_EMPTY"), _Strings.GetString("IDS_MsgBox_Title"),
													 MessageBoxButtons.OK, MessageBoxIcon.Warning);
				edCertificateFile.Focus();
				return false;
			}

			// File.Exists resolves a relative path against the process's current directory, so a
			// certificate picked with the Browse button, which fills in a full path, passes this
			// test.
			if (rbCertificateAuth.Checked && !System.IO.File.Exists(edCertificateFile.Text))
			{
				tabProperties.SelectedTab = tabCredentials;
				MessageBox.Show(this, _Strings.GetString("IDS_ERR_CERTIFICATE_DOESNT_EXIST"), _Strings.GetString("IDS_MsgBox_Title"),
													 MessageBoxButtons.OK, MessageBoxIcon.Warning);
				edCertificateFile.Focus();
				return false;
			}

			return true;
		}

		private void rbCertificateAuth_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!Visible) return;

			UpdateCredentialsPageState();
			// Switching the authentication mode marks the SSH fields as touched whenever they are
			// enabled, so both SSH validators check them on save.
			if (edSSHUserName.Enabled)
			{
				edSSHUserName.Tag = 1;
				edCertificateFile.Tag = 1;
			}
			applyButton.Enabled = true;
		}

		private void edSSHUserName_TextChanged(object sender, System.EventArgs e)
		{
			if (!Visible) return;
			applyButton.Enabled = true;
			edSSHUserName.Tag = 1;
		}

		private void edCertificateFile_TextChanged(object sender, System.EventArgs e)
		{
			if (!Visible) return;
			applyButton.Enabled = true;
			edCertificateFile.Tag = 1;
		}

		private void tabProperties_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!Visible) return;

			GFILog.LogEntry(GFILogType.Debug, ">>");
			//
			// Load plugin if 'Check parameters' tab became visible and we are not in multiedit mode
			//
			if (_Type != EditState.EditMultiple &&
				!_PluginLoaded &&
				tabProperties.SelectedTab == tabCheckParameters)
			{
				LoadPlugin(_PluginPath);
				_PluginLoaded = true;
			}
			GFILog.LogEntry(GFILogType.Debug, "<<");
		}

		private void lstChecks_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Clicking a new column sorts it ascending, and clicking the sorted column again flips
			// the direction. For example, with column 0 sorted, clicking column 1 sorts it
			// ascending and a second click sorts it descending.
			_SortAscending = (e.Column != _SortedColumn || !_SortAscending);
			_SortedColumn = e.Column;
			ListSorter.SortList(lstChecks, _SortedColumn, _SortAscending);
		}

		private void btnCertificateBrowse_Click(object sender, System.EventArgs e)
		{
			if (openCertificateFileDlg.ShowDialog() == DialogResult.OK)
				edCertificateFile.Text = openCertificateFileDlg.FileName;
		}

		private void CheckProperties_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The shared calendar and the plugin control are detached before closing, so disposing
			// the form does not dispose them along with its child controls.
			this.tabMaintenance.Controls.Remove(_Calendar);
			this.panelPlugin.Controls.Clear();
		}

		/// <summary>
		/// LoadPlugin passes this delegate to Invoke so that SetPlugin runs on the form's thread.
		/// </summary>
		private delegate void SetPluginDelegate();

		private void cancelButton_Click(object sender, EventArgs e)
		{

		}
	}
}
