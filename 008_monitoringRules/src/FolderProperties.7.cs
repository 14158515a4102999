/*
 * Backs the folder properties dialog. It checks the credential fields before saving, marks edited
 * fields through their Tag, and enables Apply on changes. It also keeps the folder name and host
 * in step, sorts the checks list, and enables each page's controls from its inherit checkboxes and
 * whether the folder is top level. A non-null Tag on a credential field makes its validator run
 * even outside Edit and Create states. Several handlers return early while the form is not
 * visible, so changes made before it is shown neither mark fields nor enable Apply.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace monitoringRules
{
	public partial class FolderProperties : System.Windows.Forms.Form
	{
		/// <summary>
		/// Skips the check when the field was never marked (Tag null) and the state is neither Edit
		/// nor Create. Otherwise it trims the text and writes the trimmed value back into the box.
		/// Under alternative credentials an empty name opens the credentials tab, warns, focuses
		/// the box and returns false, so "   " fails once trimmed.
		/// </summary>
		private bool                                  ValidateUserName()
		{
			if( edUserName.Tag == null && _Type != EditState.Edit && _Type != EditState.Create )
				return( true );
			edUserName.Text = edUserName.Text.Trim();
			if( rbAlternativeCred.Checked && ( edUserName.Text.Length == 0 ) )
			{
				tabProperties.SelectedTab = tabCredentials;
				MessageBox.Show( this, _Strings.GetString("IDS_ERR_USERNAME_EMPTY"), 
					_Strings.GetString("IDS_MsgBox_Title"), 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Warning );
				edUserName.Focus();
				return( false );
			}
			return( true );
		}

		/// <summary>
		/// Same rule as ValidateUserName, but for the SSH user name, and it applies only when
		/// certificate authentication is selected.
		/// </summary>
		private bool                                  ValidateSSHUserName()
		{
			if( edSSHUserName.Tag == null && _Type != EditState.Edit && _Type != EditState.Create )
				return( true );
			edSSHUserName.Text = edSSHUserName.Text.Trim();
			if( rbCertificateAuth.Checked && ( edSSHUserName.Text.Length == 0 ) )
			{
				tabProperties.SelectedTab = tabCredentials;
				MessageBox.Show( this, _Strings.GetString("IDS_ERR_USERNAME_EMPTY"), 
					_Strings.GetString("IDS_MsgBox_Title"), 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Warning );
				edSSHUserName.Focus();
				return( false );
			}
			return( true );
		}

		/// <summary>
		/// Runs two checks in order under certificate authentication. An empty path gets its own
		/// message first, since File.Exists would also return false for "" and the user would
		/// otherwise be told the file does not exist. Otherwise the path must name an existing
		/// file; the trimmed value is what gets tested and kept.
		/// </summary>
		private bool                                  ValidateSSHCertificateFile()
		{
			if( edCertificateFile.Tag == null && _Type != EditState.Edit && _Type != EditState.Create )
				return( true );
			edCertificateFile.Text = edCertificateFile.Text.Trim();
			if( rbCertificateAuth.Checked && ( edCertificateFile.Text.Length == 0 ) )
			{
				tabProperties.SelectedTab = tabCredentials;
				MessageBox.Show( this, _Strings.GetString("IDS_ERR_CERTIFICATE_EMPTY"), 
					_Strings.GetString("IDS_MsgBox_Title"), 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Warning );
				edCertificateFile.Focus();
				return( false );
			}
			if( rbCertificateAuth.Checked && ( File.Exists( edCertificateFile.Text ) == false ) )
			{
				tabProperties.SelectedTab = tabCredentials;
				MessageBox.Show( this, _Strings.GetString("IDS_ERR_CERTIFICATE_DOESNT_EXIST"), 
					_Strings.GetString("IDS_MsgBox_Title"), 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Warning );
				edCertificateFile.Focus();
				return( false );
			}
			return( true );
		}

		/// <summary>
		/// Unlike the text handlers, this runs whether or not the form is visible.
		/// </summary>
		private void rbAllSucceed_CheckedChanged(object sender, System.EventArgs e)
		{
			applyButton.Enabled = true;
		}

		private void rbOnlyOne_CheckedChanged(object sender, System.EventArgs e)
		{
			applyButton.Enabled = true;
		}

		/// <summary>
		/// A Tag of 1 means the folder name matched the host when editing began, so each keystroke
		/// is mirrored into the host box until the two are re-compared.
		/// </summary>
		private void edFolderName_TextChanged(object sender, System.EventArgs e)
		{
			if( this.Visible == false )
				return;
			applyButton.Enabled = true;
			if( edFolderName.Tag != null )
			{
				// The cast needs Tag to hold a boxed int, which both comparison handlers below
				// always store.
				if( (int)edFolderName.Tag == 1 )
					edHost.Text = edFolderName.Text;
			}
		}

		/// <summary>
		/// The comparison ignores case. Host "srv01" and folder name "SRV01" give Tag 1, so typing
		/// "srv02" in the folder name then sets the host to "srv02".
		/// </summary>
		private void edFolderName_Enter(object sender, System.EventArgs e)
		{
			if( String.Compare( edHost.Text, edFolderName.Text, true ) == 0 )
				edFolderName.Tag = 1;
			else
				edFolderName.Tag = 0;
		}

		/// <summary>
		/// Re-runs the comparison after the host is edited, so mirroring stops once the user gives
		/// the host its own value and resumes if they match again.
		/// </summary>
		private void edHost_Leave(object sender, System.EventArgs e)
		{
			if( String.Compare( edHost.Text, edFolderName.Text, true ) == 0 )
				edFolderName.Tag = 1;
			else
				edFolderName.Tag = 0;
		}

		/// <summary>
		/// Once UpdateCredentialsPageState has enabled the SSH fields, both are marked so
		/// ValidateSSHUserName and ValidateSSHCertificateFile will check them.
		/// </summary>
		private void rbCertificateAuth_CheckedChanged(object sender, System.EventArgs e)
		{
			if( this.Visible == false )
				return;
			UpdateCredentialsPageState();
			if( edSSHUserName.Enabled )
			{
				edSSHUserName.Tag = 1;
				edCertificateFile.Tag = 1;
			}
			applyButton.Enabled = true;
		}
		private void edSSHUserName_TextChanged(object sender, System.EventArgs e)
		{
			if( this.Visible == false )
				return;
			applyButton.Enabled = true;
			edSSHUserName.Tag = 1;
		}


		private void edCertificateFile_TextChanged(object sender, System.EventArgs e)
		{
			if( this.Visible == false )
				return;
			applyButton.Enabled = true;
			edCertificateFile.Tag = 1;
		}

		/// <summary>
		/// A second click on the sorted column while ascending switches to descending. Any other
		/// click sorts ascending, including a third click on the same column. Example: click column
		/// 2 gives ascending, click 2 gives descending, click 2 gives ascending, click 0 gives
		/// ascending.
		/// </summary>
		private void lstChecks_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			if( ( e.Column == _SortedColumn ) && _SortAscending )
			   _SortAscending = false;
			else
				_SortAscending = true;
			_SortedColumn = e.Column;
			ListSorter.SortList( lstChecks, _SortedColumn, _SortAscending );
		}

	    private void btnCertificateBrowse_Click(object sender, System.EventArgs e)
		{
			// The text box changes only on OK, and that change raises
			// edCertificateFile_TextChanged, which marks the field.
			if( openCertificateFileDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK )
				edCertificateFile.Text = openCertificateFileDlg.FileName;
		}

		/// <summary>
		/// A top-level folder has nothing to inherit from, so its inherit boxes are cleared and
		/// locked. Each field is enabled unless its box is fully Checked, so an Indeterminate box
		/// still leaves the field editable.
		/// </summary>
		private void UpdateGeneralPageState()
		{
			if( IsTopLevelFolder )
			{
				chkInheritTargetComputer.Checked = false;
				chkInheritTargetComputer.Enabled = false;
				chkInheritScanFrequency.Checked = false;
				chkInheritScanFrequency.Enabled = false;
				chkInheritErrorThreshold.Checked = false;
				chkInheritErrorThreshold.Enabled = false;
			}
			else
			{
				// Target-computer inheritance is offered only when exactly one folder id is held;
				// null or several ids disable it.
				chkInheritTargetComputer.Enabled = ( _FoldersIds != null ) && ( _FoldersIds.Length == 1 );
				chkInheritScanFrequency.Enabled = true;
				chkInheritErrorThreshold.Enabled = true;
			}
			edHost.Enabled                   = ( chkInheritTargetComputer.CheckState != CheckState.Checked );
			lblTarget.Enabled                = edHost.Enabled;
			lblTargetHost.Enabled            = edHost.Enabled;
			edMinutes.Enabled                = ( chkInheritScanFrequency.CheckState != CheckState.Checked );
			lblScanFrequency.Enabled         = edMinutes.Enabled;
			comboFrequence.Enabled           = ( chkInheritScanFrequency.CheckState != CheckState.Checked );
			lblFrequency.Enabled             = comboFrequence.Enabled;
			edErrors.Enabled                 = ( chkInheritErrorThreshold.CheckState != CheckState.Checked );
			lblErrorThreshold.Enabled        = edErrors.Enabled;
			lblErrors.Enabled                = edErrors.Enabled;
		}

		/// <summary>
		/// The NSM context, alternative and certificate options are enabled whenever credentials
		/// are not inherited. The user name and password follow the alternative option, and the SSH
		/// name, certificate and Browse button follow the certificate option. Apply is always
		/// enabled, because every selection change ends here.
		/// </summary>
		private void UpdateCredentialsPageState()
		{
			if( IsTopLevelFolder )
			{
				chkInheritCredentials.Checked = false;
				chkInheritCredentials.Enabled = false;
			}
			else
				chkInheritCredentials.Enabled = true;
			rbNSMSecurityCtx.Enabled    = ( chkInheritCredentials.CheckState != CheckState.Checked );
			rbAlternativeCred.Enabled   = ( chkInheritCredentials.CheckState != CheckState.Checked );
			rbCertificateAuth.Enabled   = ( chkInheritCredentials.CheckState != CheckState.Checked );
			lblCredentialsTop.Enabled   = ( chkInheritCredentials.CheckState != CheckState.Checked );
			edUserName.Enabled          = ( ( chkInheritCredentials.CheckState != CheckState.Checked ) && rbAlternativeCred.Checked );
			edPassword.Enabled          = ( ( chkInheritCredentials.CheckState != CheckState.Checked ) && rbAlternativeCred.Checked );
			lblPassword.Enabled         = edPassword.Enabled;
			lblUserName.Enabled         = edUserName.Enabled;
			edSSHUserName.Enabled       = ( ( chkInheritCredentials.CheckState != CheckState.Checked ) && rbCertificateAuth.Checked );
			edCertificateFile.Enabled   = ( ( chkInheritCredentials.CheckState != CheckState.Checked ) && rbCertificateAuth.Checked  );
			lblSShUserName.Enabled      = edSSHUserName.Enabled;
			lblCertificateFile.Enabled  = edCertificateFile.Enabled;
			btnCertificateBrowse.Enabled= lblCertificateFile.Enabled;
			lblLogonNote1.Enabled       = ( chkInheritCredentials.CheckState != CheckState.Checked );
			lblLogonNote2.Enabled       = ( chkInheritCredentials.CheckState != CheckState.Checked );
			applyButton.Enabled         = true;
		}

		/// <summary>
		/// The same top-level rule as on the other pages, applied to the notification, run-external
		/// and reboot inherit boxes and to the settings buttons each of them governs.
		/// </summary>
		private void UpdateActionsPageState()
		{
			if( IsTopLevelFolder )
			{
				chkInheritActionNotifications.Checked = false;
				chkInheritActionNotifications.Enabled = false;
				chkInheritRunExternal.Checked         = false;
				chkInheritRunExternal.Enabled         = false;
				chkInheriteReboot.Checked             = false;
				chkInheriteReboot.Enabled             = false;
			}
			else
			{
				chkInheritActionNotifications.Enabled = true;
				chkInheritRunExternal.Enabled         = true;
				chkInheriteReboot.Enabled             = true;
			}
			btnNotificationsSettings.Enabled        = ( chkInheritActionNotifications.CheckState != CheckState.Checked );
			btnRunExternalFileSettings.Enabled      = ( chkInheritRunExternal.CheckState != CheckState.Checked );
			btnRebootSettings.Enabled               = ( chkInheriteReboot.CheckState != CheckState.Checked );
			lblNotificationsSettings.Enabled        = ( chkInheritActionNotifications.CheckState != CheckState.Checked );
			lblRunExternalFileSettings.Enabled      = ( chkInheritRunExternal.CheckState != CheckState.Checked );
			lblRebootSettings.Enabled               = ( chkInheriteReboot.CheckState != CheckState.Checked );
			applyButton.Enabled                     = true;
		}

		private void UpdateDependenciesPageState()
		{
			if( IsTopLevelFolder )
			{
				chkInheritDependencies.Checked = false;
				chkInheritDependencies.Enabled = false;
			}
			else
				chkInheritDependencies.Enabled = true;
			lstChecks.Enabled            = ( chkInheritDependencies.CheckState != CheckState.Checked );
			// The list's background is switched by hand so a disabled list shows the control
			// colour instead of the window colour.
			lstChecks.BackColor          = ( lstChecks.Enabled == false ) ? SystemColors.Control : SystemColors.Window;
			rbAllSucceed.Enabled         = ( chkInheritDependencies.CheckState != CheckState.Checked );
			rbOnlyOne.Enabled            = ( chkInheritDependencies.CheckState != CheckState.Checked );
			lblPleaseConfigure.Enabled   = ( chkInheritDependencies.CheckState != CheckState.Checked );
			btnAddDependecies.Enabled    = lstChecks.Enabled;
			// Remove also needs at least one selected check, so an empty selection keeps it
			// disabled.
			btnRemoveDependencies.Enabled= ( lstChecks.SelectedIndices.Count > 0 ) && lstChecks.Enabled;
			applyButton.Enabled          = true;

		}

		private void UpdateMaintenancePageState()
		{
			if( IsTopLevelFolder )
			{
				chkInheriteMaintenance.Checked = false;
				chkInheriteMaintenance.Enabled = false;
			}
			else
				chkInheriteMaintenance.Enabled = true;
			// The calendar takes a short flag rather than a bool: 1 enables it and 0 disables it.
			_Calendar.otCalendar.SetWindowEnabled( ( ( chkInheriteMaintenance.CheckState != CheckState.Checked ) ? (short) 1 : (short) 0 ) );
			lstMaintOps.Enabled               = ( ( chkInheriteMaintenance.CheckState != CheckState.Checked ) );
			btnAddMaintenanceOp.Enabled       = ( chkInheriteMaintenance.CheckState != CheckState.Checked );
			lblMaintenanceTop.Enabled         = ( chkInheriteMaintenance.CheckState != CheckState.Checked );
			lblMaintenanceNote.Enabled        = ( chkInheriteMaintenance.CheckState != CheckState.Checked );
			lblScheduledMaintenance.Enabled   = ( chkInheriteMaintenance.CheckState != CheckState.Checked );
			// As on the dependencies page, removal needs a selected operation as well as
			// non-inherited settings.
			btnRemoveMaintenanceOp.Enabled    = ( ( chkInheriteMaintenance.CheckState != CheckState.Checked ) && ( lstMaintOps.SelectedIndices.Count > 0 ) );
			applyButton.Enabled               = true;
		}

		private void chkInheritTargetComputer_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateGeneralPageState();
			applyButton.Enabled = true;
			// Only unchecking marks the host box, since only then does its own value matter.
			if( chkInheritTargetComputer.Checked == false )
				edHost.Tag = true;
		}

		private void chkInheritScanFrequency_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateGeneralPageState();
			applyButton.Enabled = true;
			if( chkInheritScanFrequency.Checked == false )
				edMinutes.Tag = true;
		}

		private void chkInheritErrorThreshold_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateGeneralPageState();
			applyButton.Enabled = true;
			// Unchecking marks the error-threshold box so it is treated as edited.
			if( chkInheritErrorThreshold.Checked == false )
				edErrors.Tag = 1;
		}

		private void chkInheritCredentials_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateCredentialsPageState();
			applyButton.Enabled = true;
			// Unchecking marks all three credential fields, so each validator checks them
			// regardless of the edit state.
			if( chkInheritCredentials.Checked == false )
			{
				edUserName.Tag      = 1;
				edSSHUserName.Tag   = 1;
				edCertificateFile.Tag = 1;
			}
		}

		/// <summary>
		/// Apply is enabled inside UpdateActionsPageState, so these three handlers need no line of
		/// their own for it.
		/// </summary>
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
			// The dependencies flag is set only for changes made while the dialog is shown.
			if( this.Visible )
				HasDependenciesChanged = true;
		}

		private void chkInheriteMaintenance_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateMaintenancePageState();
			// Inheriting maintenance changes both the calendar and the dependencies, so both flags
			// are raised.
			if( this.Visible )
			{
				HasCalendarChanged     = true;
				HasDependenciesChanged = true;
			}
		}

		private void FolderProperties_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Removing _Calendar from the maintenance tab takes it out of the form's control tree,
			// so disposing the form does not dispose it through the tab.
			tabMaintenance.Controls.Remove( _Calendar );
		}
	}
}
