/*
 * Holds the dialog's validation and control-state logic. Each inherit checkbox handler calls the
 * matching Update*PageState method, which works out which controls are enabled from that checkbox
 * and from the folder's position. A control's Tag marks it as touched, and the Validate* methods
 * only check fields that are touched or that belong to an Edit or Update session. Most handlers
 * return early while the form is not yet visible, so values set while it loads do not enable Apply
 * or count as user changes.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using nsmmon;

namespace monitoringRules
{
	public partial class FolderProperties : Form
	{
		#region Private methods
        /// <summary>
        /// The check is skipped when the user-name box was never touched and the dialog is neither
        /// editing nor updating. Otherwise the box is trimmed, and the check fails only when
        /// alternative credentials are chosen and the trimmed text is empty. On failure it moves to
        /// the credentials tab, warns and focuses the box, and the caller sees false.
        /// </summary>
        private bool ValidateUserName()
        {
            if(edUserName.Tag == null && _Type != EditState.Edit && _Type != EditState.Update)
                return true;

            // The trimmed text is written back to the box, so an entry of only spaces counts as
            // empty and the value kept has no surrounding blanks.
            edUserName.Text = edUserName.Text.Trim();
            if(rbAlternativeCred.Checked && edUserName.Text.Length == 0)
            {
                tabProperties.SelectedTab = tabCredentials;
                MessageBox.Show(this, _Strings.GetString("IDS_ERR_USERNAME_EMPTY"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                edUserName.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Follows the same pattern as ValidateUserName, but the rule applies only when certificate
        /// authentication is selected.
        /// </summary>
        private bool ValidateSSHUserName()
        {
            if(edSSHUserName.Tag == null && _Type != EditState.Edit && _Type != EditState.Update)
                return true;

            edSSHUserName.Text = edSSHUserName.Text.Trim();
            if(rbCertificateAuth.Checked && edSSHUserName.Text.Length == 0)
            {
                tabProperties.SelectedTab = tabCredentials;
                MessageBox.Show(this, _Strings.GetString("IDS_ERR_USERNAME_EMPTY"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                edSSHUserName.Focus();
                return false;
            }
            return true;
        }
        /// <summary>
        /// Runs two checks in order: the path must be non-empty, then a file must exist there.
        /// Checking emptiness first gives the user the more specific message.
        /// </summary>
        private bool ValidateSSHCertificateFile()
        {
            if(edCertificateFile.Tag == null && _Type != EditState.Edit && _Type != EditState.Update)
                return true;

            edCertificateFile.Text = edCertificateFile.Text.Trim();
            if(rbCertificateAuth.Checked && edCertificateFile.Text.Length == 0)
            {
                tabProperties.SelectedTab = tabCredentials;
                MessageBox.Show(this, _Strings.GetString("IDS_ERR_CERTIFICATE_EMPTY"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                edCertificateFile.Focus();
                return false;
            }

            // File.Exists also returns false for a directory, for an invalid path or for a file
            // the process may not see, so each of these is reported as a missing certificate.
            if(rbCertificateAuth.Checked && !File.Exists(edCertificateFile.Text))
            {
                tabProperties.SelectedTab = tabCredentials;
                MessageBox.Show(this, _Strings.GetString("IDS_ERR_CERTIFICATE_DOESNT_EXIST"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                edCertificateFile.Focus();
                return false;
            }
            return true;
        }
        #endregion

        #region UI Events
        /// <summary>
        /// Any change to how dependencies are combined enables Apply.
        /// </summary>
        private void rbAllSucceed_CheckedChanged(object sender, System.EventArgs e)
        {
            applyButton.Enabled = true;
        }
        private void rbOnlyOne_CheckedChanged(object sender, System.EventArgs e)
        {
			applyButton.Enabled = true;
		}
		private void edFolderName_TextChanged(object sender, System.EventArgs e)
		{
			// Text assigned while the form is still loading must neither enable Apply nor
			// overwrite the host.
			if(!Visible)
				return;
			applyButton.Enabled = true;
			// A Tag of 1 means the host matched the folder name when the name box got focus, so
			// the host follows the name as it is typed. For example, with name "srv1" and host
			// "SRV1", typing "srv2" sets the host to "srv2".
			if(edFolderName.Tag != null && (int)edFolderName.Tag == 1)
				edHost.Text = edFolderName.Text;
		}

		private void edFolderName_Enter(object sender, System.EventArgs e)
		{
			// The third argument makes the comparison case-insensitive, so hosts that differ from
			// the name only in case stay linked.
			if(String.Compare(edHost.Text,edFolderName.Text,true) == 0)
				edFolderName.Tag = 1;
			else
				edFolderName.Tag = 0;
		}
		/// <summary>
		/// The link is checked again after the host is edited; a host that no longer matches the
		/// name sets Tag to 0 and stops the mirroring.
		/// </summary>
		private void edHost_Leave(object sender, System.EventArgs e)
		{
			if(String.Compare(edHost.Text,edFolderName.Text,true) == 0)
				edFolderName.Tag = 1;
			else
				edFolderName.Tag = 0;
		}
		/// <summary>
		/// The SSH fields are tagged only when they end up enabled after the state refresh, that is
		/// when certificate authentication is selected and credentials are not inherited, so the
		/// validators will then check them.
		/// </summary>
		private void rbCertificateAuth_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!Visible)
				return;
			UpdateCredentialsPageState();
			if(edSSHUserName.Enabled)
			{
				edSSHUserName.Tag = 1;
				edCertificateFile.Tag = 1;
			}
			applyButton.Enabled = true;
		}
		/// <summary>
		/// Editing marks the SSH user name as touched, so ValidateSSHUserName checks it even for a
		/// new folder.
		/// </summary>
		private void edSSHUserName_TextChanged(object sender, System.EventArgs e)
		{
			if(!Visible)
				return;
			applyButton.Enabled = true;
			edSSHUserName.Tag = 1;
		}

		private void edCertificateFile_TextChanged(object sender, System.EventArgs e)
		{
			if(!Visible)
				return;
			applyButton.Enabled = true;
			edCertificateFile.Tag = 1;
		}		
		private void lstChecks_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{// sort the controls per column
			// Clicking a new column sorts it ascending, and clicking the same column again flips
			// the direction. For example, with column 0 sorted, a click on column 2 sorts it
			// ascending, and a second click sorts it descending.
			_SortAscending = (e.Column != _SortedColumn || !_SortAscending);
			_SortedColumn = e.Column; 
			ListSorter.SortList(lstChecks,_SortedColumn,_SortAscending);
		}

		private void btnCertificateBrowse_Click(object sender, System.EventArgs e)
		{
			// The path changes only when the user confirms; setting Text raises
			// edCertificateFile_TextChanged, which marks the field as touched.
			if(openCertificateFileDlg.ShowDialog() == DialogResult.OK)
				edCertificateFile.Text = openCertificateFileDlg.FileName;
		}

		private void UpdateGeneralPageState()
		{// Update the proper state of the Target commputer / Scanning frequency/ Possible state changes notification

			if(IsTopLevelFolder)
			{
				// A top-level folder has no parent to inherit from. Clearing a checked box raises
				// its CheckedChanged handler, which calls this method once more; that second pass
				// finds the box clear and stops.
				chkInheritTargetComputer.Checked = false;
				chkInheritTargetComputer.Enabled = false;
				chkInheritScanFrequency.Checked = false;
				chkInheritScanFrequency.Enabled = false;
				chkInheritErrorThreshold.Checked = false;
				chkInheritErrorThreshold.Enabled = false;
			}
			else
			{
				// Inheriting the target computer is allowed only when exactly one folder is
				// selected; a null folder list also disables it.
				chkInheritTargetComputer.Enabled = _FoldersIds != null && _FoldersIds.Length == 1;
				// if more than one folder selected , prevent inheritance selection

				chkInheritScanFrequency.Enabled = true;
				chkInheritErrorThreshold.Enabled = true;
			}
			
			// Target computer
			edHost.Enabled = chkInheritTargetComputer.CheckState != CheckState.Checked;
			// The labels follow the enabled state of their edit box so the page shows which values
			// are local.
			lblTarget.Enabled = edHost.Enabled;
			lblTargetHost.Enabled = edHost.Enabled;

			// Scanning frequency
			edMinutes.Enabled = chkInheritScanFrequency.CheckState != CheckState.Checked;
			lblScanFrequency.Enabled = edMinutes.Enabled;
			// The frequency unit combo follows the same inheritance checkbox as the minutes box.
			comboFrequence.Enabled = chkInheritScanFrequency.CheckState != CheckState.Checked;
			lblFrequency.Enabled = comboFrequence.Enabled;

			//  Possible state changes notification
			edErrors.Enabled = chkInheritErrorThreshold.CheckState != CheckState.Checked;
			lblErrorThreshold.Enabled = edErrors.Enabled;
			lblErrors.Enabled = edErrors.Enabled;
		}

		/// <summary>
		/// Mirrors UpdateGeneralPageState for the credentials group and also enables Apply on every
		/// call.
		/// </summary>
		private void UpdateCredentialsPageState()
		{
			if(IsTopLevelFolder)
			{
				chkInheritCredentials.Checked = false;
				chkInheritCredentials.Enabled = false;
			}
			else
				chkInheritCredentials.Enabled = true;
			
			// Only a fully checked box counts as inheriting; an indeterminate box leaves the
			// controls editable.
			rbNSMSecurityCtx.Enabled = chkInheritCredentials.CheckState != CheckState.Checked;
			rbAlternativeCred.Enabled = chkInheritCredentials.CheckState != CheckState.Checked;
			rbCertificateAuth.Enabled = chkInheritCredentials.CheckState != CheckState.Checked;
			lblCredentialsTop.Enabled = chkInheritCredentials.CheckState != CheckState.Checked;

			// enable / disable fields
			edUserName.Enabled = (chkInheritCredentials.CheckState != CheckState.Checked) && rbAlternativeCred.Checked;
			// The user name and password are editable only when overriding with alternative
			// credentials; the SSH fields below need certificate authentication instead.
			edPassword.Enabled = (chkInheritCredentials.CheckState != CheckState.Checked) && rbAlternativeCred.Checked;
			lblPassword.Enabled = edPassword.Enabled;
			lblUserName.Enabled = edUserName.Enabled;
			edSSHUserName.Enabled = (chkInheritCredentials.CheckState != CheckState.Checked) && rbCertificateAuth.Checked;
			edCertificateFile.Enabled = (chkInheritCredentials.CheckState != CheckState.Checked) && rbCertificateAuth.Checked;
			lblSShUserName.Enabled = edSSHUserName.Enabled;
			lblCertificateFile.Enabled = edCertificateFile.Enabled;
			// The browse button follows the certificate label, which in turn follows the
			// certificate file box.
			btnCertificateBrowse.Enabled = lblCertificateFile.Enabled;

			lblLogonNote1.Enabled = chkInheritCredentials.CheckState != CheckState.Checked;
			lblLogonNote2.Enabled = chkInheritCredentials.CheckState != CheckState.Checked;
			applyButton.Enabled = true;
		}

		/// <summary>
		/// Each of the three action groups has its own inherit checkbox that controls its settings
		/// button and label.
		/// </summary>
		private void UpdateActionsPageState()
		{			
			if(IsTopLevelFolder)
			{
				chkInheritActionNotifications.Checked = false;
				chkInheritActionNotifications.Enabled = false;
				chkInheritRunExternal.Checked = false;
				chkInheritRunExternal.Enabled = false;
				chkInheriteReboot.Checked = false;
				chkInheriteReboot.Enabled = false;
			}
			else
			{
				chkInheritActionNotifications.Enabled = true;
				chkInheritRunExternal.Enabled = true;
				chkInheriteReboot.Enabled = true;
			}
			//configure possible state changes notification
			btnNotificationsSettings.Enabled = chkInheritActionNotifications.CheckState != CheckState.Checked;
			//configure alarm actions
			btnRunExternalFileSettings.Enabled = chkInheritRunExternal.CheckState != CheckState.Checked;
			//configure alarm actions
			btnRebootSettings.Enabled = chkInheriteReboot.CheckState != CheckState.Checked;
			// Configure Settings... - labels
			lblNotificationsSettings.Enabled = chkInheritActionNotifications.CheckState != CheckState.Checked;
			lblRunExternalFileSettings.Enabled = chkInheritRunExternal.CheckState != CheckState.Checked;
			lblRebootSettings.Enabled = chkInheriteReboot.CheckState != CheckState.Checked;
			applyButton.Enabled = true;
		}

		private void UpdateDependenciesPageState()
		{
			if(IsTopLevelFolder)
			{
				chkInheritDependencies.Checked = false;
				chkInheritDependencies.Enabled = false;
			}
			else
				chkInheritDependencies.Enabled = true;

			lstChecks.Enabled = chkInheritDependencies.CheckState != CheckState.Checked;
			// The list is painted in the control color when disabled so it looks inactive.
			lstChecks.BackColor = lstChecks.Enabled ? SystemColors.Window : SystemColors.Control;
			rbAllSucceed.Enabled = chkInheritDependencies.CheckState != CheckState.Checked;
			rbOnlyOne.Enabled = chkInheritDependencies.CheckState != CheckState.Checked;
			lblPleaseConfigure.Enabled = chkInheritDependencies.CheckState != CheckState.Checked;
			btnAddDependecies.Enabled = lstChecks.Enabled;
            // Removing a dependency needs a selected row as well as local dependency settings.
            btnRemoveDependencies.Enabled = lstChecks.SelectedIndices.Count > 0 && lstChecks.Enabled;
			applyButton.Enabled = true;
		}

		/// <summary>
		/// The maintenance calendar receives 1 to enable and 0 to disable its window, based on the
		/// same inherit checkbox as the other maintenance controls.
		/// </summary>
		private void UpdateMaintenancePageState()
		{
			if(IsTopLevelFolder)
			{
				chkInheriteMaintenance.Checked = false;
				chkInheriteMaintenance.Enabled = false;
			}
			else
				chkInheriteMaintenance.Enabled = true;
			// Maintenance Calendar and related
			_Calendar.otCalendar.SetWindowEnabled(chkInheriteMaintenance.CheckState != CheckState.Checked ? (short)1 : (short)0);
			lstMaintOps.Enabled = chkInheriteMaintenance.CheckState != CheckState.Checked;
			btnAddMaintenanceOp.Enabled = chkInheriteMaintenance.CheckState != CheckState.Checked;
			lblMaintenanceTop.Enabled = chkInheriteMaintenance.CheckState != CheckState.Checked;
			lblMaintenanceNote.Enabled = chkInheriteMaintenance.CheckState != CheckState.Checked;
			lblScheduledMaintenance.Enabled = chkInheriteMaintenance.CheckState != CheckState.Checked;
            // Removing a maintenance operation needs a selected row as well as a local schedule.
            btnRemoveMaintenanceOp.Enabled = chkInheriteMaintenance.CheckState != CheckState.Checked && lstMaintOps.SelectedIndices.Count > 0;
			applyButton.Enabled = true;
		}

		/// <summary>
		/// Switching to a local target computer marks the host box as touched.
		/// </summary>
		private void chkInheritTargetComputer_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateGeneralPageState();
			applyButton.Enabled = true;
			if(!chkInheritTargetComputer.Checked)
				edHost.Tag = true;
		}

		private void chkInheritScanFrequency_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateGeneralPageState();
			applyButton.Enabled = true;
			if(!chkInheritScanFrequency.Checked)
				edMinutes.Tag = true;
		}

		private void chkInheritErrorThreshold_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateGeneralPageState();
			applyButton.Enabled = true;
			if(!chkInheritErrorThreshold.Checked)
				edErrors.Tag = 1;
		}

        /// <summary>
        /// Turning inheritance off marks all three credential fields as touched, so the validators
        /// check them even when creating a new folder.
        /// </summary>
        private void chkInheritCredentials_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateCredentialsPageState();
			applyButton.Enabled = true;
            if (!chkInheritCredentials.Checked)
            {
                edUserName.Tag = 1;
                edSSHUserName.Tag = 1;
                edCertificateFile.Tag = 1;
            }
		}

		private void chkInheritActionNotifications_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateActionsPageState();
		}
        private void chkInheritRunExternal_CheckedChanged(object sender, System.EventArgs e)
        {
            UpdateActionsPageState();
        }

		private void chkInheriteReboot_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateActionsPageState();
		}

		private void chkInheritDependencies_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateDependenciesPageState();
			// Only a change the user makes on the visible form counts as a dependency change.
			if(Visible)
				HasDependenciesChanged = true;
		}

		/// <summary>
		/// Toggling maintenance inheritance marks both the calendar and the dependencies as
		/// changed.
		/// </summary>
		private void chkInheriteMaintenance_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateMaintenancePageState();
			if(Visible)
				HasCalendarChanged = true; // looks like we are not able to detect any changes to the maintenance calendar ctrl, so HasCalendarChanged is always = false 
											// so let is assume it is always changed by the user when he touches _any_ of the calendar controls here!
			if(Visible)
				HasDependenciesChanged = true;
		}
		#endregion

		/// <summary>
		/// Detaching the calendar takes it out of the tab page's control collection, so disposing
		/// the form does not dispose _Calendar with it.
		/// </summary>
		private void FolderProperties_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{			
			// Remove maintenance calendar.
			tabMaintenance.Controls.Remove(_Calendar);
		}
     
	}
}
