/*
 * Applies the values edited in a multi-check properties dialog to every selected check, and moves
 * checks and folders between folders by drag-drop and the clipboard. For each selected row it
 * moves the Rules cursor to that check and writes a setting only where the dialog holds a definite
 * value: a checkbox that is not indeterminate, or a non-empty field. Values that the selected
 * checks don't share are therefore left as they were. Drag, copy and cut all pack the selected
 * ids, split into check and folder arrays, together with the source folder id into a CheckData
 * object. Drop reads that object back, vets it with CanPasteFolders, then pastes folders before
 * checks. rulesList.SelectedIndices index into _Data, and _FolderId names the folder the list
 * currently shows.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using nsmcrmi;
using monitoringRules.SamplesWizard;
using System.Collections.Generic;
using System.IO;

using GarreNo;
using CommInterface;

namespace monitoringRules
{
  public partial class MonitoringRulesControl : System.Windows.Forms.UserControl
  {
    #region Helper methods

    /// <summary>
    /// Every SetRuleProperty and SetGroupProperty call acts on the check the cursor was last moved
    /// to, so the writes must follow a successful MoveToRuleById; rows whose id isn't found are
    /// skipped. Any exception ends the whole loop, so checks after the failing one keep their old
    /// settings, and only the message is logged.
    /// </summary>
    private void SetMultipleChecksProperties(CheckProperties _dlgCheckProperties, Rules _CrmiRules)
    {
      GFILog.LogEntry(GFILogType.Debug, ">>");
      try
      {
        byte[] begin = nsmcrmi.NsmStorage.Key;
        byte[] end = nsmcrmi.NsmStorage.IV;

        ItemData item;
        // Each selected index is a position in _Data, so it maps to exactly one ItemData.
        foreach (int index in rulesList.SelectedIndices)
        {
          item = (ItemData) _Data[index];
          if (_CrmiRules.MoveToRuleById(item.Id))
          {                   
            #region <Page 1>
            GFILog.LogEntry(GFILogType.Debug, "Page 1 - General");
            // An indeterminate checkbox means the selected checks disagreed and the user left it
            // alone, so each check keeps its own inheritance flag and values. When the flag is
            // written, a blank host still leaves every host unchanged.
            if (_dlgCheckProperties.chkInheritTargetComputer.CheckState != CheckState.Indeterminate)
            {
              // The inherited flag is a group property, while the values are rule properties under
              // the same group name.
              _CrmiRules.SetGroupProperty("TargetComputerGroup", "inherited", ((_dlgCheckProperties.chkInheritTargetComputer.Checked) ? "1" : "0"));
              if(_dlgCheckProperties.edHost.Text.Trim().Length > 0)
              	_CrmiRules.SetRuleProperty("TargetComputerGroup", "TargetComputer", _dlgCheckProperties.edHost.Text);	
            }
            if (_dlgCheckProperties.chkInheritScanFrequency.CheckState != CheckState.Indeterminate)
            {
              _CrmiRules.SetGroupProperty("Frequency", "inherited", ((_dlgCheckProperties.chkInheritScanFrequency.Checked) ? "1" : "0"));
              if(_dlgCheckProperties.edMinutes.Text.Trim().Length > 0)
              	_CrmiRules.SetRuleProperty("Frequency", "FrequencyNumber", _dlgCheckProperties.edMinutes.Text);
              // Each part is written separately, so edMinutes "5" with an empty unit changes only
              // the number and keeps every check's unit.
              if(_dlgCheckProperties.ScanFrequencyUnit.Length > 0)
              	_CrmiRules.SetRuleProperty("Frequency", "FrequencyUnit", _dlgCheckProperties.ScanFrequencyUnit);
            }
            
            if (_dlgCheckProperties.chkInheritErrorThreshold.CheckState != CheckState.Indeterminate)
            {
              _CrmiRules.SetGroupProperty("Threshold", "inherited", ((_dlgCheckProperties.chkInheritErrorThreshold.Checked) ? "1" : "0"));
              if(_dlgCheckProperties.edErrors.Text.Trim().Length > 0)
              	_CrmiRules.SetRuleProperty("Threshold", "FailureThreshold", _dlgCheckProperties.edErrors.Text);
            }
            #endregion

            #region <Page 2>
            GFILog.LogEntry(GFILogType.Debug, "Page 2 - Logon Credentials");
            // The radio buttons map to RunUnderServiceAccount values 0, 1 and 2; if none is
            // checked, the value stays as it was.
            if (_dlgCheckProperties.chkInheritCredentials.CheckState != CheckState.Indeterminate)
            {
              _CrmiRules.SetGroupProperty("Logon", "inherited", ((_dlgCheckProperties.chkInheritCredentials.Checked) ? "1" : "0"));
              if (_dlgCheckProperties.rbAlternativeCred.Checked)
                _CrmiRules.SetRuleProperty("Logon", "RunUnderServiceAccount", "0");
              if (_dlgCheckProperties.rbNSMSecurityCtx.Checked)
                _CrmiRules.SetRuleProperty("Logon", "RunUnderServiceAccount", "1");
              if (_dlgCheckProperties.rbCertificateAuth.Checked)
                _CrmiRules.SetRuleProperty("Logon", "RunUnderServiceAccount", "2");

							if(_dlgCheckProperties.edUserName.Text.Trim().Length > 0)
              	_CrmiRules.SetRuleProperty("Logon", "AlternativeUser", _dlgCheckProperties.edUserName.Text);
              
              if(_dlgCheckProperties.edSSHUserName.Text.Trim().Length > 0)
              	_CrmiRules.SetRuleProperty("Logon", "CertificateUser", _dlgCheckProperties.edSSHUserName.Text);
              
              if(_dlgCheckProperties.edCertificateFile.Text.Trim().Length > 0)
              	_CrmiRules.SetRuleProperty("Logon", "CertificateFile", _dlgCheckProperties.edCertificateFile.Text);
              
              
              // The length is tested without Trim, unlike the fields above, so a password made
              // only of spaces is still stored.
              if (_dlgCheckProperties.edPassword.Text.Length > 0)
              {
                // The password is never written into the rule. A fresh GUID becomes
                // AlternativePassword, and the storage maps that GUID to the typed text, so each
                // selected check gets its own key. Storage is loaded, given the entry and saved
                // again for every check that receives a password.
                NsmStorage nsmStorage = new NsmStorage();

                nsmStorage.Load(begin, end);
                String rand = System.Guid.NewGuid().ToString();
                _CrmiRules.SetRuleProperty("Logon", "AlternativePassword", rand);
                nsmStorage.SetValue(rand, _dlgCheckProperties.edPassword.Text);
                nsmStorage.Save(begin, end);
              }
            }
            #endregion

            #region <Page 3>
              #region Actions - Notifications
                GFILog.LogEntry(GFILogType.Debug, "Page 3 - Actions - Notifications");
              // Each parent state gates its children: the email, net message and SMS toggles under
              // NotifyWhenCheckFails are written only when that parent is determinate too.
              var notifySettings = _dlgCheckProperties.NotificationData;

              //NotifyOnFailure and dependent properties
              if (notifySettings.NotifyWhenCheckFails != CheckState.Indeterminate)
              {
                _CrmiRules.SetRuleProperty("ActionsNotifications", "NotifyOnFailure", ((notifySettings.NotifyWhenCheckFails == CheckState.Checked) ? "1" : "0"));

                if (notifySettings.WhenFailSendEmail != CheckState.Indeterminate)
                {
                  _CrmiRules.SetRuleProperty("ActionsNotifications", "SendFailureEmailGroupEnabled", ((notifySettings.WhenFailSendEmail == CheckState.Checked) ? "1" : "0"));

                  // An empty group name keeps each check's current group, while the enabled flag
                  // is still written.
                  if (notifySettings.FailEmailGroup.Length != 0)
                    _CrmiRules.SetRuleProperty("ActionsNotifications", "SendFailureEmailGroup", notifySettings.FailEmailGroup);
                }
                if (notifySettings.WhenFailSendNetMsg != CheckState.Indeterminate)
                {
                  _CrmiRules.SetRuleProperty("ActionsNotifications", "SendFailureMessageGroupEnabled", ((notifySettings.WhenFailSendNetMsg == CheckState.Checked) ? "1" : "0"));

                  if (notifySettings.FailNetMsgGroup.Length != 0)
                    _CrmiRules.SetRuleProperty("ActionsNotifications", "SendFailureMessageGroup", notifySettings.FailNetMsgGroup);
                }
                if (notifySettings.WhenFailSendSMS != CheckState.Indeterminate)
                {
                  _CrmiRules.SetRuleProperty("ActionsNotifications", "SendFailureSMSGroupEnabled", ((notifySettings.WhenFailSendSMS == CheckState.Checked) ? "1" : "0"));

                  if (notifySettings.FailSMSGroup.Length != 0)
                    _CrmiRules.SetRuleProperty("ActionsNotifications", "SendFailureSMSGroup", notifySettings.FailSMSGroup);
                }
              }

              //Resend mode
              if (notifySettings.FrequencyMode != CheckState.Indeterminate)
              {
                // Unchecked writes "once"; checked writes NotifyFrequency as text, so 10 becomes
                // "10".
                if (notifySettings.FrequencyMode != CheckState.Checked)
                {
                  _CrmiRules.SetRuleProperty("ActionsNotifications", "SendFailureFrequency", "once");
                }
                else
                {
                  _CrmiRules.SetRuleProperty("ActionsNotifications", "SendFailureFrequency", notifySettings.NotifyFrequency.ToString());
                }
              }

              //NotifyOnRecovery and dependent properties
              if (notifySettings.NotifyWhenCheckSucc != CheckState.Indeterminate)
              {
                _CrmiRules.SetRuleProperty("ActionsNotifications", "NotifyOnRecovery", ((notifySettings.NotifyWhenCheckSucc == CheckState.Checked) ? "1" : "0"));

                if (notifySettings.WhenSuccSendEmail != CheckState.Indeterminate)
                {
                  _CrmiRules.SetRuleProperty("ActionsNotifications", "SendRecoveryEmailGroupEnabled", ((notifySettings.WhenSuccSendEmail == CheckState.Checked) ? "1" : "0"));

                  if (notifySettings.SuccEmailGroup.Length != 0)
                    _CrmiRules.SetRuleProperty("ActionsNotifications", "SendRecoveryEmailGroup", notifySettings.SuccEmailGroup);
                }
                if (notifySettings.WhenSuccSendNetMsg != CheckState.Indeterminate)
                {
                  _CrmiRules.SetRuleProperty("ActionsNotifications", "SendRecoveryMessageGroupEnabled", ((notifySettings.WhenSuccSendNetMsg == CheckState.Checked) ? "1" : "0"));

                  if (notifySettings.SuccNetMsgGroup.Length != 0)
                    _CrmiRules.SetRuleProperty("ActionsNotifications", "SendRecoveryMessageGroup", notifySettings.SuccNetMsgGroup);
                }
                if (notifySettings.WhenSuccSendSMS != CheckState.Indeterminate)
                {
                  _CrmiRules.SetRuleProperty("ActionsNotifications", "SendRecoverySMSGroupEnabled", ((notifySettings.WhenSuccSendSMS == CheckState.Checked) ? "1" : "0"));

                  if (notifySettings.SuccSMSGroup.Length != 0)
                    _CrmiRules.SetRuleProperty("ActionsNotifications", "SendRecoverySMSGroup", notifySettings.SuccSMSGroup);
                }
              }

              //external applications
              if (notifySettings.AdvFailEnabled != CheckState.Indeterminate)
              {
                _CrmiRules.SetRuleProperty("ActionsNotifications", "AdvancedFailEnabled", ((notifySettings.AdvFailEnabled == CheckState.Checked) ? "1" : "0"));

                // Path and parameters travel together. A non-empty path also overwrites the
                // parameters, even when they are empty; an empty path leaves both unchanged.
                if (notifySettings.AdvFailPath.Length != 0)
                {
                  _CrmiRules.SetRuleProperty("ActionsNotifications", "AdvancedFailPath", notifySettings.AdvFailPath);
                  _CrmiRules.SetRuleProperty("ActionsNotifications", "AdvancedFailParams", notifySettings.AdvFailParams);
                }
              }
              if (notifySettings.AdvSuccEnabled != CheckState.Indeterminate)
              {
                _CrmiRules.SetRuleProperty("ActionsNotifications", "AdvancedRecoverEnabled", ((notifySettings.AdvSuccEnabled == CheckState.Checked) ? "1" : "0"));

                if (notifySettings.AdvSuccPath.Length != 0)
                {
                  _CrmiRules.SetRuleProperty("ActionsNotifications", "AdvancedRecoverPath", notifySettings.AdvSuccPath);
                  _CrmiRules.SetRuleProperty("ActionsNotifications", "AdvancedRecoverParams", notifySettings.AdvSuccParams);
                }
              }

              //recipients
              if (_dlgCheckProperties.chkInheritActionNotifications.CheckState != CheckState.Indeterminate)
              {
                _CrmiRules.SetGroupProperty("ActionsNotifications", "inherited", ((_dlgCheckProperties.chkInheritActionNotifications.Checked) ? "1" : "0"));
              }
              #endregion

              #region Actions - Run File
                GFILog.LogEntry(GFILogType.Debug, "Page 3 - Actions - Run File");
              var runData = _dlgCheckProperties.ActionsSettings;

              // Run actions follow the same pattern. The failure frequency has its own emptiness
              // test, so it can change while the file and parameters stay as they were.
              if (runData.RunOnFailure != CheckState.Indeterminate)
              {
                _CrmiRules.SetRuleProperty("ActionsRun", "RunOnFailure", ((runData.RunOnFailure == CheckState.Checked) ? "1" : "0"));

                if (runData.RunFailureFile.Length != 0)
                {
                  _CrmiRules.SetRuleProperty("ActionsRun", "RunFailureFile", runData.RunFailureFile);
                  _CrmiRules.SetRuleProperty("ActionsRun", "RunFailureParameters", runData.RunFailureParameters);
                }

                if (runData.RunFailureFrequency.Length != 0)
                {
                  _CrmiRules.SetRuleProperty("ActionsRun", "RunFailureFrequency", runData.RunFailureFrequency);
                }

              }

              if (runData.RunOnRecovery != CheckState.Indeterminate)
              {
                _CrmiRules.SetRuleProperty("ActionsRun", "RunOnRecovery", ((runData.RunOnRecovery == CheckState.Checked) ? "1" : "0"));

                if (runData.RunRecoveryFile.Length != 0)
                {
                  _CrmiRules.SetRuleProperty("ActionsRun", "RunRecoveryFile", runData.RunRecoveryFile);
                  _CrmiRules.SetRuleProperty("ActionsRun", "RunRecoveryParameters", runData.RunRecoveryParameters);
                }
              }

              if (_dlgCheckProperties.chkInheritRunExternal.CheckState != CheckState.Indeterminate)
              {
                _CrmiRules.SetGroupProperty("ActionsRun", "inherited", ((_dlgCheckProperties.chkInheritRunExternal.Checked) ? "1" : "0"));
              }
              #endregion

              #region Actions - Reboot
                GFILog.LogEntry(GFILogType.Debug, "Page 3 - Actions - Reboot Options");
              var rebootSettings = _dlgCheckProperties.RebootSettings;

              // RebootCheckedMachine has no dependent values, so only its flag is written.
              if (rebootSettings.RebootCheckedMachine != CheckState.Indeterminate)
              {
                _CrmiRules.SetRuleProperty("ActionsReboot", "RebootCheckedMachine", ((rebootSettings.RebootCheckedMachine == CheckState.Checked) ? "1" : "0"));
              }
              if (rebootSettings.RebootMachineEnabled != CheckState.Indeterminate)
              {
                _CrmiRules.SetRuleProperty("ActionsReboot", "RebootMachineEnabled", ((rebootSettings.RebootMachineEnabled == CheckState.Checked) ? "1" : "0"));
                if (rebootSettings.RebootMachine.Length != 0)
                {
                  _CrmiRules.SetRuleProperty("ActionsReboot", "RebootMachine", rebootSettings.RebootMachine);
                }
              }
              if (rebootSettings.RestartServicesEnabled != CheckState.Indeterminate)
              {
                _CrmiRules.SetRuleProperty("ActionsReboot", "RestartServicesEnabled", ((rebootSettings.RestartServicesEnabled == CheckState.Checked) ? "1" : "0"));
                if (rebootSettings.ServicesOnMachine.Length != 0)
                {
                  _CrmiRules.SetRuleProperty("ActionsReboot", "ServicesOnMachine", rebootSettings.ServicesOnMachine);
                }
                // The services list is gated by a change flag rather than a length test, so a list
                // emptied in the dialog is still written.
                if (rebootSettings.ServicesListChanged)
                {
                  _CrmiRules.SetRuleProperty("ActionsReboot", "ServicesList", rebootSettings.ServicesList);
                }
              }

              if (_dlgCheckProperties.chkInheriteReboot.CheckState != CheckState.Indeterminate)
              {
                _CrmiRules.SetGroupProperty("ActionsReboot", "inherited", ((_dlgCheckProperties.chkInheriteReboot.Checked) ? "1" : "0"));
              }

              #endregion
            #endregion

            #region <Page 4>
            GFILog.LogEntry(GFILogType.Debug, "Page 4 - Dependencies");
            // rbAllSucceed writes AllRulesFail "0" and rbOnlyOne writes "1". The write depends
            // only on the inherit checkbox being determinate, not on whether it is checked.
            if (_dlgCheckProperties.chkInheritDependencies.CheckState != CheckState.Indeterminate)
            {
               if(_dlgCheckProperties.rbAllSucceed.Checked)                
                 _CrmiRules.SetRuleProperty("Dependencies", "AllRulesFail", "0");
               if(_dlgCheckProperties.rbOnlyOne.Checked)
                 _CrmiRules.SetRuleProperty("Dependencies", "AllRulesFail", "1");
             }
            
            // The dependency id list and its inherited flag are written only when the dialog
            // reports that the dependencies changed.
            if (_dlgCheckProperties.HasDependenciesChanged)
            {
              _CrmiRules.SetRuleProperty("Dependencies", "RulesIdList", _dlgCheckProperties.DependenciesList);
              _CrmiRules.SetGroupProperty("Dependencies", "inherited", ((_dlgCheckProperties.chkInheritDependencies.Checked) ? "1" : "0"));
            }
            #endregion
            
            #region <Page 5>
            GFILog.LogEntry(GFILogType.Debug, "Page 5 - Maintenance");
            if (_dlgCheckProperties.HasCalendarChanged)
            {
            	string data;
              // Builds seven strings, Day1 to Day7, one for each calendar column 0 to 6. Each
              // string has 24 characters, and character j is "1" when cell (j, column) returns 1.
              // Example: if only the first two cells of column 0 are selected, Day1 is "11"
              // followed by 22 "0". The whole week is rewritten for every selected check.
              for (short i = 1; i <= 7; i++)
              {
                data = "";
                for (short j = (short)0; j < 24; j++)
                {
                  data = data + ((_dlgCheckProperties._Calendar.otCalendar.GetSelection(j, (short)(i-1)) == (short)1) ? "1" : "0");
                }
                _CrmiRules.SetRuleProperty("Maintenance", "Day" + i.ToString(), data);
              }
            }
  
            if(_dlgCheckProperties.HasMaintenanceExpChanged)
            {
              _CrmiRules.SetRuleProperty("Maintenance", "MaintenanceOperations", _dlgCheckProperties.MaintenanceList);
            }
              
            if (_dlgCheckProperties.chkInheriteMaintenance.CheckState != CheckState.Indeterminate)
            {
              // The maintenance inherited flag needs both a determinate checkbox and a change on
              // this page.
              if (_dlgCheckProperties.HasMaintenanceExpChanged ||_dlgCheckProperties.HasCalendarChanged)
              {
                _CrmiRules.SetGroupProperty("Maintenance", "inherited", ((_dlgCheckProperties.chkInheriteMaintenance.Checked) ? "1" : "0"));
              }
            }
            #endregion
          }
        }

        // License information in the status bar is refreshed once, after all checks have been
        // written.
        SetStatusBarLicenseLimit();
      }
      catch (Exception ex)
      {
        GFILog.LogEntry(GFILogType.Error, ex.Message);
      }
      GFILog.LogEntry(GFILogType.Debug, ">>");
    }

    /// <summary>
    /// An expired license blocks the wizard with a warning. Otherwise the dialog receives the
    /// strings, host list, host limit and folders. In the consultant edition the current folder
    /// becomes the parent folder and nested folders are enabled; in other editions the parent is 0.
    /// </summary>
    public void StartSamplesWizard()
    {
      if (_Expired)
      {
        MessageBox.Show(this, _Strings.GetString("IDS_LICENSE_EXP_NEW_CHECK"), _Strings.GetString("IDS_MsgBox_Title"),
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }

      SamplesWizardDialog samples = new SamplesWizardDialog();

      samples.Strings = _Strings;
      samples._HostsList = _HostsList;
      samples._MaxHosts = _MaxHosts;
      samples._CrmiFolders = _CrmiFolders;
      samples.SelectedParentFolder = _ConsultantEdition
          && _FolderId.Length != 0 ? long.Parse(_FolderId) : (long)0;
      samples.NestedFoldersEnabled = _ConsultantEdition;

      //Set defaults folders
      if ( _FolderId.Length != 0 )
      {
        // With a folder open, its TargetComputer is the only default. Otherwise each selected
        // row's id is looked up as a folder. The array is sized to the selection, so rows that are
        // not found leave null slots at the end.
        if ( _CrmiFolders.MoveToFolderById(long.Parse(_FolderId)) )
        {
          samples.DefaultFolders = new string[] { _CrmiFolders.GetFolderProperty("TargetComputer") };
        }
      }
      else if ( rulesList.SelectedIndices.Count > 0 )
      {
        string[] hosts = new string[rulesList.SelectedIndices.Count];
  
        ItemData item;
        int index = 0;
        foreach ( int i in rulesList.SelectedIndices )
        {
          item = (ItemData) _Data[i];
          if ( _CrmiFolders.MoveToFolderById(item.Id) )
          {
            hosts[index++] = _CrmiFolders.GetFolderProperty("TargetComputer");
          }
        }
        samples.DefaultFolders = hosts;
      }

      // On OK the list, folder tree, host list and license status are rebuilt first. The request
      // to select the folder the wizard reports comes last and only when that id is non-empty.
      if (samples.ShowDialog(this) == DialogResult.OK)
      {
        FullRefresh();
        RefreshFoldersInTree();
        MakeHostsList();
        SetStatusBarLicenseLimit();
        if(samples.SelectedFolderId.Length != 0)
        {
            _Plugin.Framework.SendRequest(_Plugin, samples.SelectedFolderId, "select", true);
        }
      }
    }
    #endregion


    #region Virtual List Event Handlers

    /// <summary>
    /// Starts a drag with the selected ids split into checks and folders, plus the folder they came
    /// from; the drop target may treat the drag as a copy or a move.
    /// </summary>
    private void rulesList_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
    {
      CheckData data = new CheckData();

      data.FolderID = _FolderId;
      ArrayList checks = new ArrayList();
      ArrayList folders = new ArrayList();

      foreach ( int index in rulesList.SelectedIndices )
      {
        ItemData item = (ItemData) _Data[index];

        if ( !item.IsFolder ) checks.Add(item.Id);
        else folders.Add(item.Id);
      }
      data.ChecksIDs = (long[]) checks.ToArray(typeof(long));
      data.FoldersIDs = (long[]) folders.ToArray(typeof(long));

      DoDragDrop(data, DragDropEffects.Copy | DragDropEffects.Move );
    }

    /// <summary>
    /// Returns Copy as a plain "drop allowed" answer: CheckData must be present and CanPasteFolders
    /// must approve the target id. Comparing GetDataPresent with true leaves just the presence
    /// test. DragOver and DragDrop compare the result with Copy, whatever effect the user picked.
    /// </summary>
    public int QueryDrag(string id, IDataObject data)
    {
			bool pasteCheckSource = true;			
      bool pasteFoldersSource = (data.GetDataPresent(typeof(CheckData)) == pasteCheckSource);
      
			if ( pasteFoldersSource ) // Paste Folder
      {					
				CheckData checkData = (CheckData) data.GetData(typeof(CheckData));
					
				if(!CanPasteFolders(long.Parse(id), checkData))
				{
					return (int) DragDropEffects.None;
				}

				return (int) DragDropEffects.Copy;
      }

			return (int) DragDropEffects.None;
    }

    /// <summary>
    /// Pastes dragged CheckData into folder id. The wait cursor is restored in finally, which also
    /// covers the early return when CanPasteFolders refuses.
    /// </summary>
    public void OnDrop(string id, IDataObject data, System.Windows.Forms.DragDropEffects efect)
    {
			bool operationSource = true;

      if (_Expired)
      {
        MessageBox.Show(this, _Strings.GetString("IDS_LICENSE_EXP_DROP_CHECKS"), _Strings.GetString("IDS_MsgBox_Title"),
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }

      Cursor = Cursors.WaitCursor;
      try 
      {
      // The root node id "monChecks" becomes "0" before parsing, because long.Parse would throw on
      // it.
      if(id == "monChecks")
        id = "0";
      
      bool pasteCheckSource = (data.GetDataPresent(typeof(CheckData)) == operationSource);
      
      if ( pasteCheckSource ) // Paste Folder
      {
        CheckData checkData = (CheckData) data.GetData(typeof(CheckData));
					
				if(!CanPasteFolders(long.Parse(id), checkData))
				{
					MessageBox.Show(this, "Can't paste those folders");
					return;
				}

        // Only a Copy effect keeps the sources; any other effect, such as Move, marks the paste as
        // a move.
        checkData.IsCopy = (efect == DragDropEffects.Copy);
        // Folders are pasted before checks, both into the same target id.
        PasteFolders(Convert.ToInt64(id), checkData);
        PasteChecks(Convert.ToInt64(id), checkData);        

        // If no folder is current, the drop target becomes the current folder before the host list
        // and view are rebuilt.
        if(FolderId.Length == 0)
				{
					FolderId = id;
				}

				// Make new list of hosts
				MakeHostsList();
        
        OnRefresh(null);
        UpdateToolbar();  
      }
      }
      finally
      {
        Cursor = Cursors.Arrow;
      }
    }

    /// <summary>
    /// Starts a drag of one folder from the tree, with an empty check array so that drop handling
    /// reads it like a list drag.
    /// </summary>
    public void OnDragTreeItem(long draggedFolderId)
    {
      CheckData data = new CheckData();

			data.FolderID = _FolderId;
      ArrayList checks = new ArrayList();
			ArrayList folders = new ArrayList();
			folders.Add(draggedFolderId);				
			
			// Set arraylist to arrays
			data.ChecksIDs = (long[]) checks.ToArray(typeof(long));
			data.FoldersIDs = (long[]) folders.ToArray(typeof(long));				

			DoDragDrop(data, DragDropEffects.Copy | DragDropEffects.Move);
    }

    /// <summary>
    /// Returns startName if the folder has no rule by that name, otherwise the first free numbered
    /// name. Example: with "Ping" and "Ping (1)" taken, it returns "Ping (2)". A non-zero result
    /// from the lookup means the name exists. On an exception it logs the message and returns an
    /// empty name.
    /// </summary>
    private string BuildCheckName(long folderId, Rules rules, string startName)
    {
      try
      {
        string check = startName;

        string item = check;
        int idx = 0;

        while ( rules.MoveToRuleByNameInFolder(item, folderId) != 0 )
        {
          item = check + " (" + (++idx).ToString() + ")";
        }

        return item;
      }
      catch ( Exception e )
      {
        GFILog.LogEntry(GFILogType.Error, "Exception: " + e.Message);
        return "";
      }
    }
    /// <summary>
    /// Same numbering scheme as BuildCheckName, applied to folder names within folderId.
    /// </summary>
    private static string BuildFolderName(long folderId, Folders folders, string startName)
    {
      try
      {
        string check = startName;

        string item = check;
        int idx = 0;

        while ( folders.MoveToFolderByNameInFolder(item, folderId) != 0 )
        {
          item = check + " (" + (++idx).ToString() + ")";
        }

        return item;
      }
      catch ( Exception e )
      {
        GFILog.LogEntry(GFILogType.Error, "Exception: " + e.Message);
        return "";
      }
    }

    /// <summary>
    /// Bit 8 of KeyState is the CTRL key: holding it starts the drag as a copy, otherwise as a
    /// move.
    /// </summary>
    private void rulesList_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
    {
      if ( (e.KeyState & 8) == 8 ) // CTRL
      {
        e.Effect = DragDropEffects.Copy;
      }
      else
      {
        e.Effect = DragDropEffects.Move;
      }
    }

    private void rulesList_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
    {
      Point point = new Point(e.X, e.Y);
			
      // Drag coordinates are screen coordinates and must be converted before hit-testing rows.
      point = rulesList.PointToClient(point);

      int index = rulesList.HitTest(point.X, point.Y);

      // A hit outside the rows leaves the effect from the previous event unchanged.
      if ( index > -1 && index < _Data.Count)
      {
				// Check if is a folder and if we are not draggin over self
				if ( _Data[index].IsFolder && QueryDrag(_Data[index].Id.ToString(), e.Data) == (int) DragDropEffects.Copy)
        {
					// CTRL (bit 8) or ALT (bit 32) makes the drop a copy.
					if ( (e.KeyState & 8) == 8 || (e.KeyState & 32) == 32 ) // CTRL or ALT
					{					
						e.Effect = DragDropEffects.Copy;
					}
					else
					{						
						e.Effect = DragDropEffects.Move;
					}
        }
        else
        {
          e.Effect = DragDropEffects.None;
        }
      }
    }

    private void rulesList_DragLeave(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// Repeats the DragOver tests, so a drop on a check row or on a refused folder does nothing.
    /// The effect chosen during DragOver is passed on to decide copy or move.
    /// </summary>
    private void rulesList_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
    {
      Point point = new Point(e.X, e.Y);
      point = rulesList.PointToClient(point);

      int index = rulesList.HitTest(point.X, point.Y);
			if ( index > -1 && index < _Data.Count && _Data[index].IsFolder && QueryDrag(_Data[index].Id.ToString(), e.Data)==  (int) DragDropEffects.Copy)
			{
				OnDrop(_Data[index].Id.ToString(), e.Data, e.Effect);
			}
    }

    /// <summary>
    /// Places a CheckData marked as a copy on the clipboard.
    /// </summary>
    private void OnCopy(object sender)
    {
      Cursor = Cursors.WaitCursor;
      try
      {
      CheckData data = new CheckData();

      data.IsCopy = true;
      data.FolderID = _FolderId;

      ArrayList checks = new ArrayList();
      ArrayList folders = new ArrayList();

      // With the list focused, the selected rows are the source; otherwise the current folder
      // itself is copied.
      if ( rulesList.Focused )
      {
        foreach ( int index in rulesList.SelectedIndices )
        {
          ItemData item = (ItemData) _Data[index];

          if ( !item.IsFolder ) checks.Add(item.Id);
          else folders.Add(item.Id);
        }
      }
      else
      {
        folders.Add(long.Parse(_FolderId));
      }

			data.ChecksIDs = (long[]) checks.ToArray(typeof(long));
			data.FoldersIDs = (long[]) folders.ToArray(typeof(long));
          
      IDataObject objData = new DataObject();
      objData.SetData(typeof(CheckData), data);
      // The second argument keeps the data on the clipboard after the application exits.
      Clipboard.SetDataObject(objData, true);
      UpdateToolbar();
      }
      finally
      {
        Cursor = Cursors.Arrow;
      }
    }

    /// <summary>
    /// Same as OnCopy, but marks the data as a move; nothing is removed until it is pasted.
    /// </summary>
    private void OnCut(object sender)
    {
      Cursor = Cursors.WaitCursor;
      try
      {
      CheckData data = new CheckData();

      data.IsCopy = false;
      data.FolderID = _FolderId;

      ArrayList checks = new ArrayList();
      ArrayList folders = new ArrayList();

      // Focus picks the source the same way as in OnCopy: the selected rows, or else the current
      // folder.
      if ( rulesList.Focused )
      {
        foreach ( int index in rulesList.SelectedIndices )
        {
          ItemData item = (ItemData) _Data[index];

          if ( !item.IsFolder ) checks.Add(item.Id);
          else folders.Add(item.Id);
        }
      }
      else
      {
        folders.Add(long.Parse(_FolderId));
      }

      data.ChecksIDs = (long[]) checks.ToArray(typeof(long));
      data.FoldersIDs = (long[]) folders.ToArray(typeof(long));

      IDataObject objData = new DataObject();
      objData.SetData(typeof(CheckData), data);
      Clipboard.SetDataObject(objData, true);
      UpdateToolbar();
      }
      finally
      {
        Cursor = Cursors.Arrow;
      }
    }
    #endregion
  }
}
