/*
 * Fills a CheckProperties dialog with the stored settings of one monitoring rule so the user can
 * edit it. The shared _CrmiRules object is filtered by the folder in _FolderId and moved to the
 * requested rule. Rule properties and per-group "inherited" flags are then copied tab by tab into
 * the dialog's controls and data objects, with the password looked up through an NsmStorage
 * instance. For dialogs not in multiple-edit mode, the check type's plugin page and icon are
 * chosen last. Any exception is logged and rethrown to the caller.
 */
using System;
using System.Windows.Forms;

using nsmcrmi ;
using GarreNo ;

namespace monitoringRules
{
    public partial class MonitoringRulesControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Reads only from _CrmiRules, _FolderId, _Strings and _Settings and writes only into the
        /// passed dialog. If the rule id is not found, the dialog is left untouched and the method
        /// returns normally.
        /// </summary>
        private void InitializeEditCheckDialog( long CheckId, CheckProperties _dlgCheckProperties )
        {

            // The ">>" and "<<" entries bracket the method in the debug log; "<<" is written only
            // when no exception escapes.
            GarreNo.GFILog.LogEntry( GarreNo.GFILogType.DEBUG, ">>" ) ;
            try {
            
            GarreNo.GFILog.LogEntry( GarreNo.GFILogType.DEBUG, "Initialize for checkid {0}", CheckId ) ;
            nsmcrmi.Rules CrmiRules = _CrmiRules ;
            // The folder filter is set before MoveToRuleById, so the lookup runs with it in place.
            // A non-numeric _FolderId makes Int64.Parse throw, which reaches the catch below and
            // is rethrown.
            CrmiRules.FilterFolderId = Int64 .Parse(_FolderId);

            // When MoveToRuleById returns true, every GetRuleProperty and GetGroupProperty call
            // below reads from that rule.
            if (CrmiRules.MoveToRuleById(CheckId))
            {
                _dlgCheckProperties.CheckId	= CheckId;
                // ChecksIds is a one-element array here because only one check is being edited.
                _dlgCheckProperties.ChecksIds	= new long[1]{CheckId};
                _dlgCheckProperties.CheckType	= CrmiRules.GetRuleAttribute("type");

                // The caption is a resource format string, and the rule's Name is passed as its
                // format argument.
                _dlgCheckProperties.Text = String .Format(_Strings.GetString("IDS_PROPERTIES_CAPTION") , CrmiRules.GetRuleProperty("Name") );
                // These three fields are made editable explicitly, so the dialog does not keep a
                // read-only state set elsewhere.
                _dlgCheckProperties.edCheckName.ReadOnly			= false;
				_dlgCheckProperties.edCheckDescription.ReadOnly		= false;
				_dlgCheckProperties.edHost.ReadOnly					= false;

                //-----------------------------------------------------------------------
                //      TAB PAGE - [ FIRST ] - General
                GarreNo.GFILog.LogEntry( GarreNo.GFILogType.DEBUG, "Page 1 - General") ;
                //-----------------------------------------------------------------------
                _dlgCheckProperties.edCheckName.Text				= CrmiRules.GetRuleProperty("Name");
                _dlgCheckProperties.edCheckDescription.Text			= CrmiRules.GetRuleProperty("Description");
				_dlgCheckProperties.edHost.Text						= CrmiRules.GetRuleProperty("TargetComputer");
                _dlgCheckProperties.edMinutes.Text					= CrmiRules.GetRuleProperty("FrequencyNumber");
                // The frequency unit is passed through as the raw stored string, and the dialog
                // interprets it.
                _dlgCheckProperties.ScanFrequencyUnit				= CrmiRules.GetRuleProperty("FrequencyUnit");
				
				// Each "inherited" attribute maps "1" to Checked. Any other value, including
				// empty, maps to Unchecked. The same rule is used for every inherit checkbox
				// below.
				_dlgCheckProperties.chkInheritTargetComputer.CheckState		= ( CrmiRules.GetGroupProperty("TargetComputerGroup" , "inherited") == "1" ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked )  ;
				_dlgCheckProperties.chkInheritScanFrequency.CheckState		= ( CrmiRules.GetGroupProperty("Frequency" , "inherited") == "1" ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked )  ;
                _dlgCheckProperties.chkInheritErrorThreshold.CheckState = (CrmiRules.GetGroupProperty("Threshold", "inherited") == "1" ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked)  ;

                    // The failure threshold is shown as the stored text, with no parsing or range
                    // check here.
                    _dlgCheckProperties.edErrors.Text			= CrmiRules.GetRuleProperty("FailureThreshold");
                //----------------------------------------------------------------------
                //      TAB PAGE - [ SECOND ] - Logon Credentials
                GarreNo.GFILog.LogEntry( GarreNo.GFILogType.DEBUG, "Page 2 - Logon Credentials") ;
                //----------------------------------------------------------------------
                _dlgCheckProperties.rbAlternativeCred.Checked		= ( CrmiRules.GetRuleProperty("RunUnderServiceAccount") == "0");
                // RunUnderServiceAccount selects one of three radio buttons: "0" alternative
                // credentials, "1" service context, "2" certificate. Any other value, such as an
                // empty string, leaves all three unchecked.
                _dlgCheckProperties.rbNSMSecurityCtx.Checked		= ( CrmiRules.GetRuleProperty("RunUnderServiceAccount") == "1");
                _dlgCheckProperties.rbCertificateAuth.Checked		= ( CrmiRules.GetRuleProperty("RunUnderServiceAccount") == "2");
                

                _dlgCheckProperties.edUserName.Text					= CrmiRules.GetRuleProperty("AlternativeUser");
				_dlgCheckProperties.edSSHUserName.Text				= CrmiRules.GetRuleProperty("CertificateUser");
               
                _dlgCheckProperties.edCertificateFile.Text			= CrmiRules.GetRuleProperty("CertificateFile");
                

                //temp NsmStorage object to read the stored credentials
                Byte[] Key = nsmcrmi.NsmStorage.Key;
                // The storage is loaded with this key and IV before any GetValue call. Reading a
                // value before Load would not use the saved store.
                Byte[] IV  = nsmcrmi.NsmStorage.IV;
                nsmcrmi.NsmStorage storage	= new nsmcrmi.NsmStorage();
                storage.Load( Key , IV );

                // The rule holds an AlternativePassword entry that is passed to storage.GetValue,
                // and the result is what appears in the password box.
                String credentials			= CrmiRules.GetRuleProperty("AlternativePassword");
                // An empty entry skips the storage lookup and clears the password box instead.
                if (credentials.Length  > 0)
                    _dlgCheckProperties.edPassword.Text = storage.GetValue(credentials);
                else
                    _dlgCheckProperties.edPassword.Text = "";

                _dlgCheckProperties.chkInheritCredentials.CheckState			= ( CrmiRules.GetGroupProperty("Logon" , "inherited") == "1" ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked )  ;
                
                //----------------------------------------------------------------------
                //      TAB PAGE - [ THIRD ] - Actions - Notification
                GarreNo.GFILog.LogEntry( GarreNo.GFILogType.DEBUG, "Page 3 - Actions - Notifications") ;
                //----------------------------------------------------------------------
                _dlgCheckProperties.NotificationData.NotifyWhenCheckFails	= (CrmiRules.GetRuleProperty("NotifyOnFailure") == "1" ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked );
                
                // The notification flags are stored as CheckState values rather than booleans,
                // using the same "1"-means-Checked mapping. Each "Enabled" flag is paired with the
                // group name string that follows it.
                _dlgCheckProperties.NotificationData.WhenFailSendEmail		= ( CrmiRules.GetRuleProperty("SendFailureEmailGroupEnabled") == "1" ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked );
                _dlgCheckProperties.NotificationData.FailEmailGroup		= CrmiRules.GetRuleProperty("SendFailureEmailGroup") ;

                _dlgCheckProperties.NotificationData.WhenFailSendNetMsg		= ( CrmiRules.GetRuleProperty("SendFailureMessageGroupEnabled") == "1" ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked );
                _dlgCheckProperties.NotificationData.FailNetMsgGroup		= CrmiRules.GetRuleProperty("SendFailureMessageGroup") ;

                _dlgCheckProperties.NotificationData.WhenFailSendSMS	    = ( CrmiRules.GetRuleProperty("SendFailureSMSGroupEnabled") == "1" ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked );
                _dlgCheckProperties.NotificationData.FailSMSGroup			= CrmiRules.GetRuleProperty("SendFailureSMSGroup") ;

                // An empty SendFailureFrequency or the word "once" means a single notification.
                // For example, an empty value gives FrequencyMode Unchecked and NotifyFrequency
                // "1". A stored "5" gives Checked and "5".
                if (CrmiRules.GetRuleProperty("SendFailureFrequency").Length  == 0 ||
                    CrmiRules.GetRuleProperty("SendFailureFrequency") == "once" )
                {
                    _dlgCheckProperties.NotificationData.FrequencyMode      = System.Windows.Forms.CheckState.Unchecked ;
                    _dlgCheckProperties.NotificationData.NotifyFrequency	= "1" ;
                }
                else
                {
                    _dlgCheckProperties.NotificationData.FrequencyMode    = System.Windows.Forms.CheckState.Checked ;
                    _dlgCheckProperties.NotificationData.NotifyFrequency	= CrmiRules.GetRuleProperty("SendFailureFrequency") ;
                }
                
                
                // The recovery settings mirror the failure ones with Recovery keys, but they have
                // no frequency setting.
                _dlgCheckProperties.NotificationData.NotifyWhenCheckSucc		= ( CrmiRules.GetRuleProperty("NotifyOnRecovery") == "1" ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked );
                                
                _dlgCheckProperties.NotificationData.WhenSuccSendEmail		= ( CrmiRules.GetRuleProperty("SendRecoveryEmailGroupEnabled") == "1" ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked );
                _dlgCheckProperties.NotificationData.SuccEmailGroup		= CrmiRules.GetRuleProperty("SendRecoveryEmailGroup") ;
                _dlgCheckProperties.NotificationData.WhenSuccSendNetMsg	= ( CrmiRules.GetRuleProperty("SendRecoveryMessageGroupEnabled") == "1" ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked );
                _dlgCheckProperties.NotificationData.SuccNetMsgGroup		= CrmiRules.GetRuleProperty("SendRecoveryMessageGroup") ;
                _dlgCheckProperties.NotificationData.WhenSuccSendSMS		= ( CrmiRules.GetRuleProperty("SendRecoverySMSGroupEnabled") == "1" ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked );
                _dlgCheckProperties.NotificationData.SuccSMSGroup			= CrmiRules.GetRuleProperty("SendRecoverySMSGroup") ;

                // The advanced actions store an enable flag plus a path and parameter string for
                // the failure and recovery cases.
                _dlgCheckProperties.NotificationData.AdvFailEnabled		= ( CrmiRules.GetRuleProperty("AdvancedFailEnabled") == "1" ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked );
                _dlgCheckProperties.NotificationData.AdvFailPath			= CrmiRules.GetRuleProperty("AdvancedFailPath") ;
                _dlgCheckProperties.NotificationData.AdvFailParams		= CrmiRules.GetRuleProperty("AdvancedFailParams") ;

                _dlgCheckProperties.NotificationData.AdvSuccEnabled		= ( CrmiRules.GetRuleProperty("AdvancedRecoverEnabled") == "1" ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked );
                _dlgCheckProperties.NotificationData.AdvSuccPath			= CrmiRules.GetRuleProperty("AdvancedRecoverPath") ;
                _dlgCheckProperties.NotificationData.AdvSuccParams		= CrmiRules.GetRuleProperty("AdvancedRecoverParams") ;

                // This one inherit flag covers the whole notifications section, read from the
                // ActionsNotifications group.
                _dlgCheckProperties.chkInheritActionNotifications.CheckState		= ( CrmiRules.GetGroupProperty("ActionsNotifications" , "inherited") == "1" ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked ) ;
                //----------------------------------------------------------------------
                //      TAB PAGE - [ THIRD ] - Actions - Run File
                GarreNo.GFILog.LogEntry( GarreNo.GFILogType.DEBUG, "Page 3 - Actions - Run File") ;
                //----------------------------------------------------------------------
					_dlgCheckProperties.ActionsSettings.RunOnFailure				= ( CrmiRules.GetRuleProperty("RunOnFailure") == "1" ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked ) ;
					// File and parameter strings are copied verbatim, and the run-on flags above
					// them use the same "1" mapping.
					_dlgCheckProperties.ActionsSettings.RunFailureFile				= CrmiRules.GetRuleProperty("RunFailureFile") ;
					_dlgCheckProperties.ActionsSettings.RunFailureParameters		= CrmiRules.GetRuleProperty("RunFailureParameters") ;
                    // Unlike SendFailureFrequency, RunFailureFrequency is passed through with no
                    // mapping of empty or "once".
                    _dlgCheckProperties.ActionsSettings.RunFailureFrequency = CrmiRules.GetRuleProperty("RunFailureFrequency");
					_dlgCheckProperties.ActionsSettings.RunOnRecovery				= ( CrmiRules.GetRuleProperty("RunOnRecovery") == "1" ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked ) ;
					_dlgCheckProperties.ActionsSettings.RunRecoveryFile				= CrmiRules.GetRuleProperty("RunRecoveryFile") ;
					_dlgCheckProperties.ActionsSettings.RunRecoveryParameters		= CrmiRules.GetRuleProperty("RunRecoveryParameters") ;

					
					// The inherit flag for external run actions is read from the ActionsRun group.
					_dlgCheckProperties.chkInheritRunExternal.CheckState				= ( CrmiRules.GetGroupProperty("ActionsRun" , "inherited") == "1" ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked )   ;
                //----------------------------------------------------------------------
                //      TAB PAGE - [ THIRD ] - Actions - Reboot Options
                GarreNo.GFILog.LogEntry( GarreNo.GFILogType.DEBUG, "Page 3 - Actions - Reboot Options") ;
                //----------------------------------------------------------------------
                _dlgCheckProperties.RebootSettings.RebootCheckedMachine		= ( CrmiRules.GetRuleProperty("RebootCheckedMachine") == "1" ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked ) ;
                // The reboot and restart-services options each pair a flag with the target machine
                // or service list text.
                _dlgCheckProperties.RebootSettings.RebootMachineEnabled		= ( CrmiRules.GetRuleProperty("RebootMachineEnabled") == "1" ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked ) ;
                _dlgCheckProperties.RebootSettings.RebootMachine				= CrmiRules.GetRuleProperty("RebootMachine") ;
                _dlgCheckProperties.RebootSettings.RestartServicesEnabled		= ( CrmiRules.GetRuleProperty("RestartServicesEnabled") == "1" ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked ) ;
                _dlgCheckProperties.RebootSettings.ServicesOnMachine			= CrmiRules.GetRuleProperty("ServicesOnMachine") ;
                _dlgCheckProperties.RebootSettings.ServicesList			    = CrmiRules.GetRuleProperty("ServicesList") ;

                // The inherit flag for the reboot options is read from the ActionsReboot group.
                _dlgCheckProperties.chkInheriteReboot.CheckState						= ( CrmiRules.GetGroupProperty("ActionsReboot" , "inherited") == "1" ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked ) ;
               
                //----------------------------------------------------------------------
                //      TAB PAGE - [ FOURTH ] - Dependencies
                GarreNo.GFILog.LogEntry( GarreNo.GFILogType.DEBUG, "Page 4 - Dependencies") ;
                //----------------------------------------------------------------------
                _dlgCheckProperties.DependenciesList									= CrmiRules.GetRuleProperty("RulesIdList") ;
                // An empty or "1" AllRulesFail selects rbOnlyOne. Any other value, for example
                // "0", selects rbAllSucceed. The two buttons are always set as an opposite pair.
                if ( CrmiRules.GetRuleProperty("AllRulesFail").Length == 0 ||
                    CrmiRules.GetRuleProperty("AllRulesFail") == "1")
                {
                    _dlgCheckProperties.rbAllSucceed.Checked = false ;
                    _dlgCheckProperties.rbOnlyOne.Checked = true ;
                }
                else
                {
                    _dlgCheckProperties.rbAllSucceed.Checked = true ;
                    _dlgCheckProperties.rbOnlyOne.Checked = false ;
                }
                // The inherit flag for dependencies is read from the Dependencies group.
                _dlgCheckProperties.chkInheritDependencies.CheckState						= ( CrmiRules.GetGroupProperty("Dependencies" , "inherited") == "1" ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked )  ;

                
                //----------------------------------------------------------------------
                //      TAB PAGE - [ FIFTH ] - Maintenance
                GarreNo.GFILog.LogEntry( GarreNo.GFILogType.DEBUG, "Page 5 - Maintenance") ;
                //----------------------------------------------------------------------
                for (Int16 j=1; j<=7; j++)
                {
	                // Day1 to Day7 each hold one character per hour, and j-1 turns them into
	                // calendar columns 0 to 6.
	                string strDay = CrmiRules.GetRuleProperty("Day" + j.ToString());
	                // A day string shorter than 24 characters is skipped, so that day's calendar
	                // column keeps whatever selection it already had. Characters after the 24th
	                // are ignored.
	                if( strDay.Length  < 24)
		                continue;
                        
	                for ( Int16 h=0; h<24; h++)
	                {
		                // Row h is hour h. Only a '1' character selects the cell, and any other
		                // character clears it. For example, Day3 = "000000001111111100000000"
		                // selects column 2 for hours 8 through 15.
		                _dlgCheckProperties._Calendar.otCalendar.SetSelection( h , (Int16) (j-1) , (Int16) (( strDay[h] == '1' ? 1 : 0)));
									
	                }
					
                }
                // The maintenance operations list is passed as the raw stored string.
                _dlgCheckProperties.MaintenanceList										= CrmiRules.GetRuleProperty("MaintenanceOperations") ;
                // The inherit flag for maintenance is read from the Maintenance group.
                _dlgCheckProperties.chkInheriteMaintenance.CheckState					= ( CrmiRules.GetGroupProperty("Maintenance" , "inherited") == "1" ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked )  ;
               
                //----------------------------------------------------------------------
                //      TAB PAGE - [ SIXTH ] - CheckProperties
                GarreNo.GFILog.LogEntry( GarreNo.GFILogType.DEBUG, "Page 6 - Check Properties") ;
                //----------------------------------------------------------------------
                if (_dlgCheckProperties.Type != nsmcrmi.EditState.EditMultiple)
                {
                    // The check-type lookup uses the type string read from the rule's "type"
                    // attribute at the start.
                    nsmcrmi.CheckTypes CheckType = new nsmcrmi.CheckTypes ();
                    // A result greater than zero is treated as found. Otherwise the plugin path,
                    // icon and description are not set.
                    if (CheckType.MoveCheckTypeByName(_dlgCheckProperties.CheckType) > 0)
                    {

                        // The advanced page is used only when the UseAdvancedPage setting is "1"
                        // and the check type names an AdvPage. In every other case TabPageDll is
                        // used.
                        bool bAdvPageUses	= (_Settings.GetString("UseAdvancedPage") == "1") ;
                        if (bAdvPageUses && CheckType.GetCheckTypeProperty("AdvPage").Length > 0 ) 
                            _dlgCheckProperties.PluginPath = CheckType.GetCheckTypeProperty("AdvPage");                     
                        else
                            _dlgCheckProperties.PluginPath = CheckType.GetCheckTypeProperty("TabPageDll") ;
                        
                        // A non-numeric IconIndex makes Int32.Parse throw, and the catch below
                        // logs and rethrows it.
                        int iIconIndex = Int32.Parse(CheckType.GetTabPageProperty("IconIndex")) ;
 
                        // The bounds check leaves the picture unset for negative or too-large
                        // indexes. For example, index 3 with only 3 images is skipped. The
                        // description label is set only inside this branch.
                        if (iIconIndex >= 0 && _dlgCheckProperties.imageListChecks.Images.Count > iIconIndex)
                        {
                            _dlgCheckProperties.pictureCheckType.Image	= _dlgCheckProperties.imageListChecks.Images[iIconIndex];
                            _dlgCheckProperties.lblCheckDescription.Text = CheckType.GetTabPageProperty("PageTopDescription") ;
                        }

                    }
                }
                
            }


            }
            catch ( Exception e) 
            {
                // Only the exception message is logged before the original exception is rethrown,
                // so the caller still gets the full exception.
                GarreNo.GFILog.LogEntry( GarreNo.GFILogType.ERROR, e.Message ) ;
                // The bare throw keeps the original stack trace, and it skips the exit log entry
                // below.
                throw;
            }
            GarreNo.GFILog.LogEntry( GarreNo.GFILogType.DEBUG, "<<") ;

        }                             
    }
}
