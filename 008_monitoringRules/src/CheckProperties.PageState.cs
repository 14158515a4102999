/*
 * Holds the behaviour of the check properties form: each "inherit" checkbox enables or disables
 * the controls it governs, and the Validate methods check the entered values before they are
 * applied. Event handlers return early while the form is hidden, so filling the controls before
 * showing the form does not count as a user edit. A non-null Tag on an edit box marks the field as
 * edited; the validators use this to skip untouched fields when several checks are edited at once.
 * The settings panel for the check type is loaded the first time its tab is opened. The calendar
 * and plugin controls are detached when the form closes.
 */
#region System Usings
using System;
using System.Drawing;
using System.IO;
using Microsoft.Win32;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Reflection;
#endregion

#region Project usings
using nsmcrmi;
using GarreNo;
using nsmmon;
using CommInterface;
using ImportExp;
using System.Net.Sockets;
using System.ServiceProcess;
#endregion


namespace monitoringRules
{
    public partial class CheckProperties : System.Windows.Forms.Form
    {
        #region Methods

        /// <summary>
        /// Each settings button and its label are enabled only while the matching inherit box is
        /// not fully Checked, so an Indeterminate box still allows editing.
        /// </summary>
        private void UpdateActionsPageState()
        {
            // The inherit boxes are compared with CheckState rather than Checked because Checked
            // is also true for Indeterminate, which would wrongly disable the settings here.
            btnNotificationsSettings.Enabled = (this.chkInheritActionNotifications.CheckState != CheckState.Checked);
            btnRunExternalFileSettings.Enabled = (this.chkInheritRunExternal.CheckState != CheckState.Checked);
            btnRebootSettings.Enabled = (this.chkInheriteReboot.CheckState != CheckState.Checked);
            lblNotificationsSettings.Enabled = (this.chkInheritActionNotifications.CheckState != CheckState.Checked);
            lblRunExternalFileSettings.Enabled = (this.chkInheritRunExternal.CheckState != CheckState.Checked);
            lblRebootSettings.Enabled = (this.chkInheriteReboot.CheckState != CheckState.Checked);
            applyButton.Enabled = true;
        }

        /// <summary>
        /// Enables the dependency list, the "all succeed"/"only one" choice and the add and remove
        /// buttons only while the dependencies inherit box is not fully Checked.
        /// </summary>
        private void UpdateDependenciesPageState()
        {

            this.lstChecks.Enabled = (this.chkInheritDependencies.CheckState != CheckState.Checked);
            // Switching the background between Window and Control colours makes the disabled list
            // look read-only, because a ListView does not grey its background by itself.
            this.lstChecks.BackColor = (this.lstChecks.Enabled ? System.Drawing.SystemColors.Window : System.Drawing.SystemColors.Control);
            
            this.rbAllSucceed.Enabled = (this.chkInheritDependencies.CheckState != CheckState.Checked);
            this.rbOnlyOne.Enabled = (this.chkInheritDependencies.CheckState != CheckState.Checked);
            this.lblPleaseConfigure.Enabled = (this.chkInheritDependencies.CheckState != CheckState.Checked);

            this.btnAddDependecies.Enabled = this.lstChecks.Enabled;
            // Remove also needs at least one selected row, so lstChecks_SelectedIndexChanged calls
            // this method again each time the selection changes.
            this.btnRemoveDependencies.Enabled = (this.lstChecks.SelectedIndices.Count > 0) && this.lstChecks.Enabled;

            applyButton.Enabled = true;
        }

        /// <summary>
        /// Enables the maintenance calendar and the list of maintenance operations unless
        /// maintenance is fully inherited. The remove button also needs a selected operation.
        /// </summary>
        private void UpdateMaintenancePageState()
        {
            // The calendar control takes a short flag, not a bool: 1 enables its window and 0
            // disables it.
            _Calendar.otCalendar.SetWindowEnabled((chkInheriteMaintenance.CheckState != CheckState.Checked) ? ((short)1) : ((short)0));

            this.lstMaintOps.Enabled = (this.chkInheriteMaintenance.CheckState != CheckState.Checked);
            this.btnAddMaintenanceOp.Enabled = (this.chkInheriteMaintenance.CheckState != CheckState.Checked);
            this.lblMaintenanceTop.Enabled = (this.chkInheriteMaintenance.CheckState != CheckState.Checked);
            this.lblMaintenanceNote.Enabled = (this.chkInheriteMaintenance.CheckState != CheckState.Checked);
            this.lblMaintenanceOutOfSch.Enabled = (this.chkInheriteMaintenance.CheckState != CheckState.Checked);
            // Remove needs both own maintenance settings and a selection; for example, an
            // Unchecked box with no row selected still leaves the button disabled.
            this.btnRemoveMaintenanceOp.Enabled = (this.chkInheriteMaintenance.CheckState != CheckState.Checked) && (this.lstMaintOps.SelectedIndices.Count > 0);

            applyButton.Enabled = true;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// When the user turns credential inheritance off, all three credential fields get a Tag,
        /// so the validators check them even in multi-edit mode where they were never typed into.
        /// </summary>
        private void chkInheritCredentials_CheckedChanged(object sender, System.EventArgs e)
        {
            // Checkbox states set while the form is hidden are part of loading, not user edits, so
            // the handler does nothing then.
            if (!this.Visible)
                return;

            UpdateCredentialsPageState();

            applyButton.Enabled = true;
            
            // Reset user name and/or password flag since user may have changed
            if (!this.chkInheritCredentials.Checked)
            {
                // Any non-null Tag counts as "edited" for the validators; the value 1 itself is
                // never read.
                this.edUserName.Tag = 1;
                this.edSSHUserName.Tag = 1;
                this.edCertificateFile.Tag = 1;
            }
        }

        /// <summary>
        /// Only refreshes which action controls are enabled; UpdateActionsPageState also enables
        /// Apply.
        /// </summary>
        private void chkInheritActionNotifications_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!this.Visible)
                return;

            UpdateActionsPageState();
        }

        /// <summary>
        /// Refreshes the dependency controls and records that dependencies must be saved again.
        /// </summary>
        private void chkInheritDependencies_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!this.Visible)
                return;

            UpdateDependenciesPageState();

            // The Visible test repeats the guard above, so HasDependenciesChanged is set on every
            // call that gets this far.
            if (this.Visible)
                HasDependenciesChanged = true;
        }

        /// <summary>
        /// Unlike the other handlers, this one refreshes the page even while the form is hidden, so
        /// the calendar and buttons match the state loaded into the checkbox.
        /// </summary>
        private void chkInheriteMaintenance_CheckedChanged(object sender, System.EventArgs e)
        {
            UpdateMaintenancePageState();
            // The change flags are set only for user changes made while the form is shown.
            // Maintenance changes mark both the calendar and the dependencies for saving.
            if (this.Visible)
            {
                HasCalendarChanged = true;
                HasDependenciesChanged = true;
            }
        }

        /// <summary>
        /// Typing a user name takes an Indeterminate credentials box to Unchecked, so the entered
        /// name is used as this check's own value.
        /// </summary>
        private void edUserName_TextChanged(object sender, System.EventArgs e)
        {
            if (!this.Visible)
                return;

            // Setting CheckState here raises chkInheritCredentials_CheckedChanged, which marks all
            // credential fields as edited.
            if (this.chkInheritCredentials.CheckState == CheckState.Indeterminate)
                chkInheritCredentials.CheckState = CheckState.Unchecked;

            // Don't reset the checkbox here since when we run into our dialog
            // on begin update, it will reset to this value anyway.
            // Rather check later for the tag and ignore the field if not edited.
            edUserName.Tag = 1;
            // Apply is enabled for every edit, including edits that leave the field empty.
            applyButton.Enabled = true;
        }
        
        /// <summary>
        /// The password edit clears an Indeterminate inherit state like the user name edit, but
        /// sets no Tag, because no validator here reads a password Tag.
        /// </summary>
        private void edPassword_TextChanged(object sender, System.EventArgs e)
        {
            if (!this.Visible)
                return;

            if (this.chkInheritCredentials.CheckState == CheckState.Indeterminate)
                chkInheritCredentials.CheckState = CheckState.Unchecked;
            applyButton.Enabled = true;
        }
        #endregion

        #region Plugin stuff
        /// <summary>
        /// Loads the plugin assembly from the application folder and creates an instance of every
        /// public, non-abstract type that implements CommInterface.ICheckPlugin. It initializes
        /// that instance with this check's ids and rule objects, subscribes to its change event and
        /// puts its control on the UI thread. Returns true if at least one such type was found.
        /// </summary>
        public bool LoadPlugin(string path)
        {
            LANDETROLog.LogEntry(LANDETROLogType.detail, ">>");

            bool bRet = false;
            // The path is relative to the application folder, for example a bare file name of a DLL.
            Assembly pluginAssembly = Assembly.LoadFrom(Path.Combine(Application.StartupPath, path));

            // Walk through each type in the plugin's assembly and
            // see if it implements our interface
            foreach (Type checkType in pluginAssembly.GetTypes())
            {
                // Only public concrete classes can be created by Activator without arguments and
                // cast to the interface, so the other types are skipped.
                if (checkType.IsPublic)
                {
                    if (!checkType.IsAbstract)
                    {
                        // Check to see if the type we just found implements the interface that we're looking for
                        Type pluginInterface = checkType.GetInterface("CommInterface.ICheckPlugin", true);
                        if (pluginInterface != null)
                        {
                            // A plugin implementing class has been found, create an instance of this class
                            _Plugin = (CommInterface.ICheckPlugin)Activator.CreateInstance(pluginAssembly.GetType(checkType.ToString()));
                            // Initialize is called before OnChange is subscribed, so changes the
                            // plugin raises while it initializes do not enable Apply.
                            LANDETROLog.LogEntry(LANDETROLogType.detail, "Inialize Plugin {0}, {1}", _CheckType, _CheckId);
                            _Plugin.Initialize(CheckEnvironment.PropertyPage, _CheckType, _CheckId, _CrmiRules, _CrmiCheckTypes);
                            _Plugin.OnChange += new CommInterface.OnChangeEvent(Plugin_OnChange);
                            // Invoke runs SetPlugin on the thread that owns the form and blocks
                            // until it is done, so the plugin control is added to panelPlugin from
                            // the UI thread.
                            this.Invoke(new SetPluginDelegate(SetPlugin));
                            bRet = true;
                        }
                        pluginInterface = null;
                    }
                }
            }
            pluginAssembly = null;

            LANDETROLog.LogEntry(LANDETROLogType.detail, "<< " + bRet.ToString());
            return bRet;
        }

        /// <summary>
        /// Parameterless delegate used only to marshal SetPlugin through Control.Invoke.
        /// </summary>
        private delegate void SetPluginDelegate();

        /// <summary>
        /// Puts the plugin's own settings control into panelPlugin and docks it to fill the panel.
        /// </summary>
        private void SetPlugin()
        {
            this.panelPlugin.Controls.Add(Plugin.PluginControl);
            this._Plugin.PluginControl.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Raised by the plugin whenever its own settings change, so edits made in the plugin panel
        /// also enable Apply.
        /// </summary>
        private void Plugin_OnChange()
        {
            applyButton.Enabled = true;
        }
        #endregion

        #region Dependencies
        
        /// <summary>
        /// Opens the selection dialog for this check and appends each selected id not already in
        /// the semicolon-separated _DependenciesList. It stops with a warning once the limit is
        /// exceeded, then rebuilds the list view and marks dependencies as changed.
        /// </summary>
        private void btnAddDependecies_Click(object sender, System.EventArgs e)
        {
            ChecksDependencies dependenciesDlg = new ChecksDependencies();
            dependenciesDlg.CheckId = _CheckId;
            dependenciesDlg.ChecksIds = ChecksIds;
        
            if (dependenciesDlg.ShowDialog() == DialogResult.OK)
            {
                // Duplicates are looked for in the ids taken before the loop. Ids added during
                // this loop are counted with j instead.
                string []m_IdsArray= _DependenciesList.Split(";".ToCharArray());
                int  j = 0;
                bool bFound;
                foreach (long lId in dependenciesDlg.SelectedIds)
                    {
                        bFound=false;
                        // An empty list splits into one empty string, so the search is skipped
                        // when the list is blank.
                        if(_DependenciesList.Trim().Length>0)
                        {
                            foreach (string s in m_IdsArray)
                            {
                                if(lId.ToString()==s)
                                {
                                    bFound=true;
                                    break;
                                }
                            }
                        }
                        if(!bFound)
                        {
                            // The limit compares the size of the old list plus the ids added so
                            // far against _MaxDependencies. The first id that exceeds it shows the
                            // warning and ends the loop; ids already appended stay in the list.
                            if((m_IdsArray.Length==1 && m_IdsArray[0].Trim().Length==0 ? 0 : m_IdsArray.Length)+j>=_MaxDependencies)
                            {
                                MessageBox.Show(_Strings.GetFormatedString("IDS_ERR_MAX_DEPENDENCIES",_MaxDependencies),_Strings.GetString("IDS_MsgBox_Title"),MessageBoxButtons.OK, MessageBoxIcon.Warning  );
                                break;
                            }
                            if(_DependenciesList.Trim().Length>0)
                                _DependenciesList+=";";
                            _DependenciesList += lId.ToString();
                            j++;
                        }

                    }
                    // The view is rebuilt from _DependenciesList even when nothing was added, for
                    // example when every selected id was already present.
                    UpdateDependenciesList();
                    // Adding a dependency turns an Indeterminate inherit box into Unchecked, so
                    // the edited list becomes this check's own.
                    if (chkInheritDependencies.CheckState == CheckState.Indeterminate)
                            chkInheritDependencies.CheckState = CheckState.Unchecked;
                
                    HasDependenciesChanged = true;

                   
                    applyButton.Enabled = true;
            }
        }

        /// <summary>
        /// Clears the dependency list view and refills it from _DependenciesList. It shows each
        /// check's name and, when the parent folder can be found, the folder name as a second
        /// column.
        /// </summary>
        public void UpdateDependenciesList()
        {
            this.lstChecks.Items.Clear();
            // Every row uses image 0 from imageListDeps.
            this.lstChecks.SmallImageList = imageListDeps;
            string []m_IdsArray= _DependenciesList.Split(";".ToCharArray());
            foreach(string strId in m_IdsArray)
            {
                
               // Empty segments, such as those from an empty list or a doubled ";", are skipped
               // before parsing.
               if(strId.Length !=0)
               {
                // long.Parse throws on any segment that is not a whole number, so the list must
                // contain only numeric ids.
                long lId=long.Parse(strId);
                // Ids for which no rule is found get no row in the list.
                if(_CrmiRules.MoveToRuleById(lId))
                {
                  ListViewItem lvItem = lstChecks.Items.Add(_CrmiRules.GetRuleProperty("Name"),0);
                   lvItem.Tag=strId;
                   // The rule's "parent" attribute is parsed as a folder id; without a matching
                   // folder the row has only the name column.
                   if( _CrmiFolders.MoveToFolderById(long.Parse(_CrmiRules.GetRuleAttribute("parent")) ))
                        lvItem.SubItems.Add(_CrmiFolders.GetFolderProperty("Name"));
              }
               }
            }

        }

        private void lstChecks_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!this.Visible)
                return;

            this.UpdateDependenciesPageState();
        }
        
        /// <summary>
        /// Removes the selected rows, then rebuilds _DependenciesList from the Tag ids of the
        /// remaining rows. The string therefore always matches what the list shows, in list order.
        /// </summary>
        private void btnRemoveDependencies_Click(object sender, System.EventArgs e)
        {
                // Each removal changes the selection collection, so the loop always takes item 0
                // until nothing is selected.
                while (lstChecks.SelectedIndices.Count > 0)
                    lstChecks.SelectedItems[0].Remove();
                // Rebuilt rather than edited in place: with rows tagged "3", "7" and "9", removing
                // "7" yields "3;9".
                _DependenciesList = "";
                foreach (ListViewItem item in lstChecks.Items)
                {
                    if(_DependenciesList.Length>0)
                        _DependenciesList += ";";
                    _DependenciesList += (string)item.Tag;
                  
                }
                HasDependenciesChanged = true;
                // As with adding, a change to the list turns an Indeterminate inherit box into
                // Unchecked.
                if (chkInheritDependencies.CheckState == CheckState.Indeterminate)
                     chkInheritDependencies.CheckState = CheckState.Unchecked;
                
                applyButton.Enabled = true;
         
        }

        /// <summary>
        /// The Delete key removes the selected dependencies, like the remove button.
        /// </summary>
        private void lstChecks_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete){
                // Null is passed for the event args because the click handler never reads them.
                btnRemoveDependencies_Click(sender, null);
            }
        }

        #endregion

        #region Check Notifications

        /// <summary>
        /// Typing a host marks edHost as edited and takes an Indeterminate target-computer box to
        /// Unchecked.
        /// </summary>
        private void edHost_TextChanged(object sender, System.EventArgs e)
        {
            if (!this.Visible)
                return;

            // Setting CheckState raises chkInheritTargetComputer_CheckedChanged, which also tags
            // edHost and moves focus to it.
            if (this.chkInheritTargetComputer.CheckState == CheckState.Indeterminate)
                chkInheritTargetComputer.CheckState = CheckState.Unchecked;

            // The Tag is what lets ValidateHost check this field in multi-edit mode.
            edHost.Tag = 1;
            applyButton.Enabled = true;
        }

        /// <summary>
        /// Editing the error threshold takes an Indeterminate inherit box to Unchecked and tags the
        /// field for ValidateErrorThreshold.
        /// </summary>
        private void edErrors_TextChanged(object sender, System.EventArgs e)
        {
            if (!this.Visible)
                return;

            if (this.chkInheritErrorThreshold.CheckState == CheckState.Indeterminate)
                chkInheritErrorThreshold.CheckState = CheckState.Unchecked;

            applyButton.Enabled = true;
            edErrors.Tag = 1;
        }



    # region Validations
        #region Validation functions
        /// <summary>
        /// Requires a non-empty, trimmed name that no other rule in FolderId uses. On failure it
        /// shows the General tab, warns and focuses the field, and returns false.
        /// </summary>
        private bool ValidateCheckName()
        {
            // The name is checked only when editing or cloning; any other mode passes without
            // checks.
            if (_Type != EditState.Edit && _Type != EditState.Clone)
                return true;

            edCheckName.Text = edCheckName.Text.Trim();

            // Empty name
            if (edCheckName.Text.Length == 0)
            {
                tabProperties.SelectedTab = tabGeneral;
                MessageBox.Show(this, _Strings.GetString("IDS_ERR_CHECK_NAME_EMPTY"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.edCheckName.Focus();
                return false;
            }

            // Check name already exists
            
            nsmcrmi.Rules CrmiRules = new nsmcrmi.Rules();
            // The lookup returns the id of the rule with this name in the folder. A positive id
            // other than _CheckId means another check already has the name, while finding the
            // check itself is allowed.
            long lRet = CrmiRules.MoveToRuleByNameInFolder(this.edCheckName.Text, FolderId);
            // For example, editing check 12 and finding 12 passes, finding 40 fails, and a result
            // of 0 or less means no such rule and passes.
            if (lRet != this._CheckId && lRet > 0)
            {
                tabProperties.SelectedTab = tabGeneral;
                MessageBox.Show(this, _Strings.GetString("IDS_ERR_CHECK_EXIST"), _Strings.GetString("IDS_MsgBox_Title"),MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.edCheckName.Focus();

                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks the target host only for check types that use one. The trimmed host must be
        /// non-empty when the box is enabled, and the optional _ValidateChecksHostsHandler callback must accept it; if the
        /// callback refuses, the licence limit message with _MaxHosts is shown.
        /// </summary>
        private bool ValidateHost()
        {
            if (!UsesTargetHost)
                return true;

            edHost.Text = edHost.Text.Trim();

            // In multi-edit mode an untouched host field (Tag still null) keeps each check's own
            // host, so it is not checked.
            if (this._Type == EditState.EditMultiple && this.edHost.Tag == null)
                return true;

            // A disabled box is not required to have text.
            if (this.edHost.Enabled && this.edHost.Text.Length == 0)
            {
                tabProperties.SelectedTab = tabGeneral;
                MessageBox.Show(this, _Strings.GetString("IDS_ERR_HOSTNAME_EMPTY"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.edHost.Focus();
                return false;
            }

            // Check host if we have a callback
            if (_ValidateChecksHostsHandler != null)
            {
                // fRet is false until one of the branches below sets it; a false result blocks the
                // save.
                bool fRet = false;

                // For a host that is not fully inherited, the callback gets the typed host with
                // folder id -1 together with the ids of the checks being edited. A fully inherited
                // host passes here.
                if (this.chkInheritTargetComputer.CheckState != CheckState.Checked)
                    fRet = _ValidateChecksHostsHandler(this.edHost.Text.Trim(), -1, ChecksIds);
                else
                    if (this.chkInheritTargetComputer.CheckState == CheckState.Unchecked)
                        fRet = _ValidateChecksHostsHandler("", _FolderId, ChecksIds); 
                    else
                        fRet = true; // don't check this as something else will check it

                // A refused host is reported as the licensed host limit being exceeded, using an
                // information icon instead of a warning.
                if (!fRet)
                {
                    tabProperties.SelectedTab = tabGeneral;
                    MessageBox.Show(this, _Strings.GetFormatedString("IDS_LICENSE_EXCEEDED",_MaxHosts), _Strings.GetString("IDS_MsgBox_Title"),MessageBoxButtons.OK, MessageBoxIcon.Information);

                    this.edHost.Focus();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Refreshes the General page and, when inheritance is turned off, tags edHost and moves
        /// focus to it so the user can enter and validate a host.
        /// </summary>
        private void chkInheritTargetComputer_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!this.Visible)
                return;

            UpdateGeneralPageState();

            applyButton.Enabled = true;

            // Reset hostname flag since user may have changed
            if (!this.chkInheritTargetComputer.Checked)
            {
                // Tag is set to true here but to 1 elsewhere; the validators only test for null,
                // so both mean "edited".
                this.edHost.Tag = true;
                this.edHost.Focus();
            }
        }

        /// <summary>
        /// Checks the scan frequency: it must be a positive whole number, and at least 5 when the
        /// first unit in comboFrequence is selected.
        /// </summary>
        private bool ValidateFrequency()
        {
            string s = "";
            edMinutes.Text = edMinutes.Text.Trim();

            // A disabled box is skipped. In multi-edit mode an empty, untouched box is skipped
            // too, so each check keeps its own frequency.
            if (!this.edMinutes.Enabled || (this.edMinutes.Text.Length == 0 && this._Type == EditState.EditMultiple && this.edMinutes.Tag == null))
                return true;

            if (this.edMinutes.Text.Length == 0)
            {
                s = _Strings.GetString("IDS_ERR_SCAN_FREQUENCY_EMPTY");
            }
            else
            {
                try
                {
                    long i = long.Parse(this.edMinutes.Text);
                    // For example, "3" fails with the first unit and passes with any other, "0" or
                    // "-2" always fails, and "abc" or a number too large for a long goes to the
                    // catch block.
                    if ((i < 5 && this.comboFrequence.SelectedIndex == 0) || i <= 0)
                        s = _Strings.GetString("IDS_ERR_SCAN_FREQUENCY_TOSMALL");
                }
                catch
                {
                    // Any parse failure, whether format or overflow, is shown as an invalid
                    // integer.
                    s = _Strings.GetString("IDS_ERR_INVALID_INTEGER");
                }
            }

            if (s.Length != 0)
            {
                tabProperties.SelectedTab = tabGeneral;
                MessageBox.Show(this, s, _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.edMinutes.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Turning frequency inheritance off tags edMinutes and focuses it, so the validator
        /// requires a value even in multi-edit mode.
        /// </summary>
        private void chkInheritScanFrequency_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!this.Visible)
                return;

            UpdateGeneralPageState();
            
            applyButton.Enabled = true;
            
            // Reset frequency flag since user may have changed
            if (!this.chkInheritScanFrequency.Checked)
            {
                // A trailing tab and whitespace after this statement are harmless.
                this.edMinutes.Tag = true;				
                this.edMinutes.Focus();	
            }
        }

        /// <summary>
        /// Renaming refreshes the General page, whose state may depend on the name, and enables
        /// Apply.
        /// </summary>
        private void edCheckName_TextChanged(object sender, System.EventArgs e)
        {
            if (!this.Visible)
                return;

            UpdateGeneralPageState();
            applyButton.Enabled = true;
        }

        /// <summary>
        /// Checks the error threshold: after trimming, it must parse as a long greater than zero.
        /// </summary>
        private bool ValidateErrorThreshold()
        {
            string s = "";
            edErrors.Text = edErrors.Text.Trim();

            // The same skip rules as ValidateFrequency: disabled, or empty and untouched during
            // multi-edit.
            if (!this.edErrors.Enabled || (this.edErrors.Text.Length == 0 && this._Type == EditState.EditMultiple && this.edErrors.Tag == null))
                return true;

            if (edErrors.Text.Length == 0)
            {
                s = _Strings.GetString("IDS_ERR_ERROR_THRESHOLD_EMPTY");
            }
            else
            {
                try
                {
                    long i = long.Parse(this.edErrors.Text);
                    // Zero and negative values get the same invalid integer message as text that
                    // is not a number; for example, "0" fails and "1" passes.
                    if (i <= 0)
                        s = _Strings.GetString("IDS_ERR_INVALID_INTEGER");
                }
                catch
                {
                    // Format and overflow errors from long.Parse both end up here.
                    s = _Strings.GetString("IDS_ERR_INVALID_INTEGER");
                }
            }

            if (s.Length != 0)
            {
                tabProperties.SelectedTab = tabGeneral;
                MessageBox.Show(this, s, _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.edErrors.Focus();
                return false;
            }
            return true;
        }

        private void chkInheritErrorThreshold_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!this.Visible)
                return;

            UpdateGeneralPageState();

            applyButton.Enabled = true;

            // Reset threshold flag since user may have changed
            if (!this.chkInheritErrorThreshold.Checked)
            {
                this.edErrors.Tag = 1;
                this.edErrors.Focus();	
            }
        }

        /// <summary>
        /// When the check type uses credentials and alternative credentials are chosen, an enabled
        /// user name box must not be empty after trimming.
        /// </summary>
        private bool ValidateUserName()
        {
            if (!UsesCredentials)
                return true;

            edUserName.Text = edUserName.Text.Trim();

            // Don't check if not enabled or is empty and in multiple edit mode and not edited
            if (!edUserName.Enabled || (edUserName.Text.Length == 0 && this._Type == EditState.EditMultiple && edUserName.Tag == null))
                return true;

            // Other credential choices accept an empty user name.
            if (rbAlternativeCred.Checked && edUserName.Text.Length == 0)
            {
                tabProperties.SelectedTab = tabCredentials;
                MessageBox.Show(this, _Strings.GetString("IDS_ERR_USERNAME_EMPTY"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.edUserName.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Choosing "all succeed" takes an Indeterminate dependencies box to Unchecked, so the
        /// chosen mode becomes this check's own.
        /// </summary>
        private void rbAllSucceed_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!this.Visible)
                return;

            if (this.chkInheritDependencies.CheckState == CheckState.Indeterminate)
                this.chkInheritDependencies.CheckState = CheckState.Unchecked;
            applyButton.Enabled = true;
        }

        /// <summary>
        /// Same as rbAllSucceed_CheckedChanged for the "only one" choice.
        /// </summary>
        private void rbOnlyOne_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!this.Visible)
                return;

            if (this.chkInheritDependencies.CheckState == CheckState.Indeterminate)
                this.chkInheritDependencies.CheckState = CheckState.Unchecked;
            applyButton.Enabled = true;
        }
        
       
        /// <summary>
        /// Requires an SSH user name when certificate authentication is chosen. It runs whenever
        /// the field is tagged as edited, or always when editing or cloning a single check.
        /// </summary>
        private bool ValidateSSHUserName()
        {
            // Don't validate if the user_name was cleared out
            // or no edit mode
            if (this.edSSHUserName.Tag == null && _Type != EditState.Edit && _Type != EditState.Clone)
                return true;

            // The box is trimmed in place, so the stored value never has leading or trailing
            // spaces.
            edSSHUserName.Text = edSSHUserName.Text.Trim();

            if (rbCertificateAuth.Checked && edSSHUserName.Text.Length == 0)
            {
                tabProperties.SelectedTab = tabCredentials;
                MessageBox.Show(this, _Strings.GetString("IDS_ERR_USERNAME_EMPTY"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.edSSHUserName.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// When certificate authentication is chosen, requires a certificate path that is not empty
        /// and names an existing file. It uses the same Tag and mode rules as ValidateSSHUserName.
        /// </summary>
        private bool ValidateSSHCertificateFile()
        {
            // Don't validate if the certificate file was cleared out
            // or no edit mode
            if (this.edCertificateFile.Tag == null && _Type != EditState.Edit && _Type != EditState.Clone)
                return true;

            edCertificateFile.Text = edCertificateFile.Text.Trim();

            if (rbCertificateAuth.Checked && edCertificateFile.Text.Length == 0)
            {
                tabProperties.SelectedTab = tabCredentials;
                MessageBox.Show(this, _Strings.GetString("IDS_ERR_CERTIFICATE_EMPTY"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.edCertificateFile.Focus();
                return false;
            }

            // File.Exists resolves a relative path against the current directory and returns false
            // for a directory or a path it cannot access.
            if (rbCertificateAuth.Checked && !System.IO.File.Exists(edCertificateFile.Text))
            {
                tabProperties.SelectedTab = tabCredentials;
                MessageBox.Show(this, _Strings.GetString("IDS_ERR_CERTIFICATE_DOESNT_EXIST"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.edCertificateFile.Focus();
                return false;
            }

            return true;
        }

        #endregion validation

        /// <summary>
        /// Switching the authentication method refreshes the credentials page. If the SSH fields
        /// are then enabled, both are tagged so the user name and certificate are validated.
        /// </summary>
        private void rbCertificateAuth_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!this.Visible)
                return;

            UpdateCredentialsPageState();

            // The enabled state is read after UpdateCredentialsPageState, so it already reflects
            // the new choice.
            if (edSSHUserName.Enabled)
            {
                edSSHUserName.Tag = 1;
                edCertificateFile.Tag = 1;
            }

            applyButton.Enabled = true;
        }
        
        /// <summary>
        /// Tags the SSH user name as edited so ValidateSSHUserName checks it.
        /// </summary>
        private void edSSHUserName_TextChanged(object sender, System.EventArgs e)
        {
            if (!this.Visible)
                return;

            applyButton.Enabled = true;
            edSSHUserName.Tag = 1;
        }

        /// <summary>
        /// Also raised when btnCertificateBrowse_Click fills the path, so a browsed file is tagged
        /// and validated too.
        /// </summary>
        private void edCertificateFile_TextChanged(object sender, System.EventArgs e)
        {
            if (!this.Visible)
                return;

            applyButton.Enabled = true;
            edCertificateFile.Tag = 1;
        }
        #endregion


        #region TabPageEvents
        /// <summary>
        /// Loads the check type's settings panel the first time the parameters tab is opened,
        /// unless several checks are being edited.
        /// </summary>
        private void tabProperties_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!Visible)
                return;

            LANDETROLog.LogEntry(LANDETROLogType.detail, ">>");

            // Loading waits until the tab is opened, so the form opens without the plugin
            // assembly.
            if (_Type != EditState.EditMultiple && !_PluginLoaded && tabProperties.SelectedTab == tabCheckParameters)
            {
                LoadPlugin(this._PluginPath);
                // The flag is set even when LoadPlugin returned false, so loading is tried only
                // once for each form.
                _PluginLoaded = true;
            }

            LANDETROLog.LogEntry(LANDETROLogType.detail, "<<");
        }
        #endregion

        #region SortTaskList column click

        /// <summary>
        /// Sorts the dependency list by the clicked column. Clicking the same column again reverses
        /// the order; a different column starts ascending.
        /// </summary>
        private void lstChecks_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            // For example, with column 1 ascending, clicking 1 gives descending, and clicking 2
            // next gives ascending on column 2.
            _SortAscending = (e.Column != _SortedColumn || !_SortAscending);
            _SortedColumn = e.Column;
            ListSorter.SortList(lstChecks, _SortedColumn, _SortAscending);
        }
        #endregion

        /// <summary>
        /// Copies the chosen certificate path into the box only when the file dialog is confirmed.
        /// </summary>
        private void btnCertificateBrowse_Click(object sender, System.EventArgs e)
        {
            // Setting Text raises edCertificateFile_TextChanged, which tags the field and enables
            // Apply.
            if (openCertificateFileDlg.ShowDialog() == DialogResult.OK)
                edCertificateFile.Text = openCertificateFileDlg.FileName;
        }

        /// <summary>
        /// Detaches the calendar and the plugin control before the form closes, so disposing the
        /// form does not dispose them with its other child controls.
        /// </summary>
        private void CheckProperties_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Removing _Calendar only detaches it from the maintenance tab; the field still refers
            // to it.
            this.tabMaintenance.Controls.Remove(_Calendar);
            this.panelPlugin.Controls.Clear();
        }

        private void cancelButton_Click(object sender, System.EventArgs e)
		{
		}

        #endregion

    }
}
