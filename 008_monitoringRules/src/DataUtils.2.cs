/*
 * Creates or reuses monitoring folders, and fills new folders and rules (checks) with values
 * copied from default objects. AddNewFolder and AddFoldersForHosts first walk existing folders
 * with MoveFirstFolder/MoveNextFolder and match Name and TargetComputer, ignoring case. Only when
 * nothing matches do they call AddFolder, SetFoldersDefaultValues and set parentid, and then they
 * commit with SaveUpdates. SetFoldersDefaultValues and SetCheckDefaultValues copy each settings
 * group from a FolderDefaults or RuleDefaults object, together with that group's inherited flag.
 * The static _Strings resource object is read whenever a folder is created, so it must be assigned
 * first or a NullReferenceException follows.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using GarreNo;
using System.Net.Sockets;
using CommInterface;
using monitoringRules.SamplesWizard;

namespace monitoringRules
{
    /// <summary>
    /// Holds only static members and keeps no per-call state apart from _Strings; callers pass in
    /// the nsmcrmi collection and defaults objects they want changed.
    /// </summary>
    public class DataUtils
    {

        //ResourceManager that returns localized resources
        //------------------------------------------------
        public static nsmcrmi.ResStrings _Strings;

        // Adds a new Folder and returns its ID
        //-------------------------------------
        public static long AddNewFolder(nsmcrmi.Folders crmiFolder, string folderName, string targetHost)
        {

            // Returns the id of a folder matching both folderName and targetHost, and creates it
            // when absent; 0 ends the search loop, so a result of 0 means either a failed search
            // or, after the catch below, an exception.
            LANDETROLog.LogEntry(LANDETROLogType.CRITICAL, ">>");
            // A new FolderDefaults is built on each call and is read only if a folder has to be
            // created.
            nsmcrmi.FolderDefaults crmiFolderDefaults = new nsmcrmi.FolderDefaults();
            long existingFolder = 0;

            try
            {
                // Walks the folders from MoveFirstFolder(-1) through MoveNextFolder until an id of
                // 0 comes back; the property reads below pass no id and are made right after each
                // move.
                for (long i = crmiFolder.MoveFirstFolder(-1); i != 0; i = crmiFolder.MoveNextFolder())
                {
                    // Both comparisons ignore case, so a folder named "Web" targeting "SRV1"
                    // matches a request for "web" on "srv1", while a folder with the right name on
                    // another host does not match.
                    if ((string.Compare(crmiFolder.GetFolderProperty("Name"), folderName, true) == 0) && (string.Compare(crmiFolder.GetFolderProperty("TargetComputer"), targetHost, true) == 0))
                    {
                        existingFolder = i;
                        break;
                    }
                }

                // A folder is created only when no match was found; an existing folder is returned
                // as it is, and its properties are not reset to the defaults.
                if (existingFolder == 0)
                {
                    // AddFolder returns the new folder's id, which becomes the return value once
                    // the defaults and parent are set.
                    existingFolder = crmiFolder.AddFolder();

                    // This call is made straight after AddFolder, with no MoveFirstFolder or
                    // MoveNextFolder in between, and the setters it makes name no folder id.
                    SetFoldersDefaultValues(folderName, targetHost, crmiFolder, crmiFolderDefaults, existingFolder);

                    // Folders made here get a parentid of "0", whereas AddFoldersForHosts writes
                    // the id of the parent it was given.
                    crmiFolder.SetFolderAttribute("parentid", "0");
                }

                // SaveUpdates runs on both paths, including when an existing folder was found and
                // nothing was changed.
                crmiFolder.SaveUpdates();
            }
            catch (Exception e)
            {
                // Any failure is logged and swallowed, including one rethrown from the password
                // storage step in SetFoldersDefaultValues; the caller sees only a 0 result, and
                // SaveUpdates may not have run.
                LANDETROLog.LogEntry(LANDETROLogType.ERROR, e.Message);
                existingFolder = 0;
            }

            LANDETROLog.LogEntry(LANDETROLogType.CRITICAL, "<<");

            return existingFolder;
        }


        //Adds new folders for hosts
        //--------------------------
        public static long[] AddFoldersForHosts(nsmcrmi.Folders folder, long parentFolder, string[] computers, OnCreateProgressEvent OnProgress)
        {

            // Returns one folder id per entry in computers, in the same order, and creates under
            // parentFolder each host folder that is missing; a null computers array throws at
            // computers.Length, outside the try block.
            LANDETROLog.LogEntry(LANDETROLogType.CRITICAL, ">>");

            long[] ids = new long[computers.Length];

            // With exactly one host and a parent whose TargetComputer already equals it (ignoring
            // case), the parent itself is returned and no child is created or saved; && calls
            // MoveToFolderById only when Length is 1, and this return skips the closing log entry.
            if (computers.Length == 1 && folder.MoveToFolderById(parentFolder) && 
                string.Compare(folder.GetFolderProperty("TargetComputer"), computers[0], true) == 0)
            {
                ids[0] = parentFolder;
                return ids;
            }

            nsmcrmi.FolderDefaults crmiFolderDefaults = new nsmcrmi.FolderDefaults();

            try
            {
                // iComputer counts the hosts processed so far; it indexes ids and also drives the
                // percentage.
                int iComputer = 0;

                // An initial 0% status is sent before any folder is searched; OnProgress is
                // optional, and each call to it is guarded by a null check.
                if (OnProgress != null)
                    OnProgress(ResourceStatus.nshsmonLoading, _Strings.GetString("IDS_STATUS_CREATING_FOLDERS"), 0);

                foreach (string computer in computers)
                {
                    long existingFolder = 0;
                    // Only the children of parentFolder are searched, from
                    // MoveFirstFolder(parentFolder) until MoveNextFolder returns 0.
                    for (long i = folder.MoveFirstFolder(parentFolder); i != 0; i = folder.MoveNextFolder())
                    {
                        // A child counts as this host's folder only when both its Name and its
                        // TargetComputer equal the host string, ignoring case; a child with any
                        // other name is not found, and a new folder is added beside it.
                        if ((string.Compare(folder.GetFolderProperty("Name"), computer, true) == 0) && (string.Compare(folder.GetFolderProperty("TargetComputer"), computer, true) == 0))
                        {
                            existingFolder = i;
                            break;
                        }
                    }

                    if (existingFolder == 0)
                    {
                        // strComputer holds the same string as computer, and the two are passed to
                        // SetFoldersDefaultValues as name and target.
                        string strComputer = computer;

                        // The new folder takes the host string as both its name and its target
                        // computer.
                        existingFolder = folder.AddFolder();

                        SetFoldersDefaultValues(strComputer, computer, folder, crmiFolderDefaults, existingFolder);

                        // Parentid is written as the decimal string of parentFolder, so 42 becomes
                        // "42".
                        folder.SetFolderAttribute("parentid", parentFolder.ToString());
                    }

                    ids[iComputer++] = existingFolder;

                    // Progress uses integer division after the increment: for three hosts the
                    // reports are 33, 66 and 100, and the last host always gives 100.
                    if (OnProgress != null)
                        OnProgress(ResourceStatus.nshsmonLoading, string.Format(_Strings.GetString("IDS_CREATE_FOLDER"), computer), (iComputer * 100) / computers.Length);
                }
                // A single SaveUpdates after the loop commits all new folders; with an empty
                // computers array the loop is skipped, SaveUpdates still runs and an empty array
                // is returned.
                folder.SaveUpdates();
            }
            catch (Exception e)
            {
                // Unlike AddNewFolder, this method logs errors and rethrows them, so the caller
                // gets the exception instead of a partly filled ids array.
                LANDETROLog.LogEntry(LANDETROLogType.ERROR, e.Message);
                throw;
            }

            LANDETROLog.LogEntry(LANDETROLogType.CRITICAL, "<<");

            return ids;
        }

        //Sets folder's default values (as normal folder)
        //-----------------------------------------------
        public static void SetFoldersDefaultValues(string folderName, string computer, nsmcrmi.Folders crmiFolders, nsmcrmi.FolderDefaults crmiDefaults, long id)
        {

            // Copies crmiDefaults into crmiFolders group by group, writing each group's values and
            // then its inherited flag; none of the setters is given the id argument, and Name and
            // Description sit in the empty group name.
            crmiFolders.SetFolderProperty("", "Name", folderName);
            // The description is the localized IDS_FOLDER_DESCRIPTION_INHERITANCE text formatted
            // with the host, so _Strings must be set before this method is reached.
            crmiFolders.SetFolderProperty("", "Description", _Strings.GetFormatedString("IDS_FOLDER_DESCRIPTION_INHERITANCE", computer));

            //Host inheritance
            //----------------
            crmiFolders.SetFolderProperty("TargetComputerGroup", "TargetComputer", computer);

            //Frequency Inheritance
            //---------------------
            crmiFolders.SetFolderProperty("Frequency", "FrequencyNumber", crmiDefaults.GetFolderProperty("FrequencyNumber"));
            // Frequency is stored as a number and a unit, and both are taken from the defaults.
            crmiFolders.SetFolderProperty("Frequency", "FrequencyUnit", crmiDefaults.GetFolderProperty("FrequencyUnit"));

            //Error Frequency Inheritance
            //---------------------------
            crmiFolders.SetFolderProperty("ErrorFrequency", "ErrorFrequencyNumber", crmiDefaults.GetFolderProperty("ErrorFrequencyNumber"));
            crmiFolders.SetFolderProperty("ErrorFrequency", "ErrorFrequencyUnit", crmiDefaults.GetFolderProperty("ErrorFrequencyUnit"));

            //Threshold inheritance
            //---------------------
            crmiFolders.SetFolderProperty("Threshold", "FailureThreshold", crmiDefaults.GetFolderProperty("FailureThreshold"));

            //Check inheritance
            //-----------------
            crmiFolders.SetGroupProperty("TargetComputerGroup", "inherited", "0");
            // The TargetComputerGroup flag just above is always written as "0" rather than taken
            // from the defaults, while Frequency, ErrorFrequency and Threshold copy their
            // inherited flags from crmiDefaults.
            crmiFolders.SetGroupProperty("Frequency", "inherited", crmiDefaults.GetGroupProperty("Frequency", "inherited"));
            crmiFolders.SetGroupProperty("ErrorFrequency", "inherited", crmiDefaults.GetGroupProperty("ErrorFrequency", "inherited"));
            crmiFolders.SetGroupProperty("Threshold", "inherited", crmiDefaults.GetGroupProperty("Threshold", "inherited"));


            //Logon
            //-----
            crmiFolders.SetFolderProperty("Logon", "RunUnderServiceAccount", crmiDefaults.GetFolderProperty("RunUnderServiceAccount"));
            // All Logon values except AlternativePassword are copied directly; AlternativePassword
            // goes through NsmStorage below.
            crmiFolders.SetFolderProperty("Logon", "AlternativeUser", crmiDefaults.GetFolderProperty("AlternativeUser"));
            crmiFolders.SetFolderProperty("Logon", "CertificateUser", crmiDefaults.GetFolderProperty("CertificateUser"));
            crmiFolders.SetFolderProperty("Logon", "CertificateFile", crmiDefaults.GetFolderProperty("CertificateFile"));

            // The Logon inherited flag is copied before the password step, so it is already set if
            // that step throws.
            crmiFolders.SetGroupProperty("Logon", "inherited", crmiDefaults.GetGroupProperty("Logon", "inherited"));

            //Encrypt Alternative password
            //----------------------------
            try
            {
                // Load runs before SetValue and Save runs after it, and both use this same Key and
                // IV pair taken from NsmStorage.
                byte[] encryptKey = nsmcrmi.NsmStorage.Key;
                byte[] encryptVector = nsmcrmi.NsmStorage.IV;

                nsmcrmi.NsmStorage database = new nsmcrmi.NsmStorage();
                database.Load(encryptKey, encryptVector);

                // A new GUID string becomes both the folder's AlternativePassword value and the
                // key under which the default password is stored, so each folder gets its own
                // entry even when the defaults are shared.
                string unique = Guid.NewGuid().ToString();
                crmiFolders.SetFolderProperty("Logon", "AlternativePassword", unique);
                database.SetValue(unique, crmiDefaults.GetFolderProperty("AlternativePassword"));

                // Save is reached only if SetValue succeeded; a throw between Load and Save leaves
                // the store unsaved.
                database.Save(encryptKey, encryptVector);
            }
            catch (Exception e)
            {
                LANDETROLog.LogEntry(LANDETROLogType.ERROR, e.Message);
                // Any storage failure is logged and rethrown, which leaves the notification, run,
                // reboot, dependency and maintenance groups below unset on the folder.
                throw;
            }

            //Actions and notifications
            //-------------------------
            crmiFolders.SetFolderProperty("ActionsNotifications", "NotifyOnFailure", crmiDefaults.GetFolderProperty("NotifyOnFailure"));
            // The failure settings are the on flag, then email, message and SMS, each as an
            // enabled flag plus a group, then SendFailureFrequency.
            crmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureEmailGroupEnabled", crmiDefaults.GetFolderProperty("SendFailureEmailGroupEnabled"));
            crmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureEmailGroup", crmiDefaults.GetFolderProperty("SendFailureEmailGroup"));
            crmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureMessageGroupEnabled", crmiDefaults.GetFolderProperty("SendFailureMessageGroupEnabled"));
            crmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureMessageGroup", crmiDefaults.GetFolderProperty("SendFailureMessageGroup"));
            crmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureSMSGroupEnabled", crmiDefaults.GetFolderProperty("SendFailureSMSGroupEnabled"));
            crmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureSMSGroup", crmiDefaults.GetFolderProperty("SendFailureSMSGroup"));
            crmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureFrequency", crmiDefaults.GetFolderProperty("SendFailureFrequency"));

            // Recovery copies the same three channels as failure but has no frequency setting.
            crmiFolders.SetFolderProperty("ActionsNotifications", "NotifyOnRecovery", crmiDefaults.GetFolderProperty("NotifyOnRecovery"));
            crmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoveryEmailGroupEnabled", crmiDefaults.GetFolderProperty("SendRecoveryEmailGroupEnabled"));
            crmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoveryEmailGroup", crmiDefaults.GetFolderProperty("SendRecoveryEmailGroup"));
            crmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoveryMessageGroupEnabled", crmiDefaults.GetFolderProperty("SendRecoveryMessageGroupEnabled"));
            crmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoveryMessageGroup", crmiDefaults.GetFolderProperty("SendRecoveryMessageGroup"));
            crmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoverySMSGroupEnabled", crmiDefaults.GetFolderProperty("SendRecoverySMSGroupEnabled"));
            crmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoverySMSGroup", crmiDefaults.GetFolderProperty("SendRecoverySMSGroup"));

            // The advanced fail and recover entries are each stored as an enabled flag, a path and
            // parameters.
            crmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedFailEnabled", crmiDefaults.GetFolderProperty("AdvancedFailEnabled"));
            crmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedFailPath", crmiDefaults.GetFolderProperty("AdvancedFailPath"));
            crmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedFailParams", crmiDefaults.GetFolderProperty("AdvancedFailParams"));
            crmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedRecoverEnabled", crmiDefaults.GetFolderProperty("AdvancedRecoverEnabled"));
            crmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedRecoverPath", crmiDefaults.GetFolderProperty("AdvancedRecoverPath"));
            crmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedRecoverParams", crmiDefaults.GetFolderProperty("AdvancedRecoverParams"));

            // The group's inherited flag is copied after all of its values, the same order used
            // for every group in this method.
            crmiFolders.SetGroupProperty("ActionsNotifications", "inherited", crmiDefaults.GetGroupProperty("ActionsNotifications", "inherited"));


            //Actions and Run
            //---------------
            crmiFolders.SetFolderProperty("ActionsRun", "RunOnFailure", crmiDefaults.GetFolderProperty("RunOnFailure"));
            crmiFolders.SetFolderProperty("ActionsRun", "RunFailureFile", crmiDefaults.GetFolderProperty("RunFailureFile"));
            crmiFolders.SetFolderProperty("ActionsRun", "RunFailureParameters", crmiDefaults.GetFolderProperty("RunFailureParameters"));
            crmiFolders.SetFolderProperty("ActionsRun", "RunFailureFrequency", crmiDefaults.GetFolderProperty("RunFailureFrequency"));
            
            // On the run side too, recovery has no frequency value, while failure has
            // RunFailureFrequency.
            crmiFolders.SetFolderProperty("ActionsRun", "RunOnRecovery", crmiDefaults.GetFolderProperty("RunOnRecovery"));
            crmiFolders.SetFolderProperty("ActionsRun", "RunRecoveryFile", crmiDefaults.GetFolderProperty("RunRecoveryFile"));
            crmiFolders.SetFolderProperty("ActionsRun", "RunRecoveryParameters", crmiDefaults.GetFolderProperty("RunRecoveryParameters"));

            crmiFolders.SetGroupProperty("ActionsRun", "inherited", crmiDefaults.GetGroupProperty("ActionsRun", "inherited"));


            //Actions and Reboot
            //------------------
            crmiFolders.SetFolderProperty("ActionsReboot", "RebootCheckedMachine", crmiDefaults.GetFolderProperty("RebootCheckedMachine"));
            crmiFolders.SetFolderProperty("ActionsReboot", "RebootMachineEnabled", crmiDefaults.GetFolderProperty("RebootMachineEnabled"));
            crmiFolders.SetFolderProperty("ActionsReboot", "RebootMachine", crmiDefaults.GetFolderProperty("RebootMachine"));

            crmiFolders.SetFolderProperty("ActionsReboot", "RestartServicesEnabled", crmiDefaults.GetFolderProperty("RestartServicesEnabled"));
            crmiFolders.SetFolderProperty("ActionsReboot", "ServicesOnMachine", crmiDefaults.GetFolderProperty("ServicesOnMachine"));
            crmiFolders.SetFolderProperty("ActionsReboot", "ServicesList", crmiDefaults.GetFolderProperty("ServicesList"));

            crmiFolders.SetGroupProperty("ActionsReboot", "inherited", crmiDefaults.GetGroupProperty("ActionsReboot", "inherited"));


            //Dependenceis
            //------------
            crmiFolders.SetFolderProperty("Dependencies", "RulesIdList", crmiDefaults.GetFolderProperty("RulesIdList"));
            crmiFolders.SetFolderProperty("Dependencies", "AllRulesFail", crmiDefaults.GetFolderProperty("AllRulesFail"));

            crmiFolders.SetGroupProperty("Dependencies", "inherited", crmiDefaults.GetGroupProperty("Dependencies", "inherited"));

            //Maintenance
            //------------
            for (short iDay = 1; iDay <= 7; iDay++)
                crmiFolders.SetFolderProperty("Maintenance", "Day" + iDay.ToString(), crmiDefaults.GetFolderProperty("Day" + iDay.ToString()));

            // The loop above copies Day1 through Day7 (iDay runs from 1 to 7, so Day0 is never
            // read), and then the operations value and the group flag follow.
            crmiFolders.SetFolderProperty("Maintenance", "MaintenanceOperations", crmiDefaults.GetFolderProperty("MaintenanceOperations"));

            crmiFolders.SetGroupProperty("Maintenance", "inherited", crmiDefaults.GetGroupProperty("Maintenance", "inherited"));
        }

        //Sets checks's default values (when Add as normal folder)
        //--------------------------------------------------------
        public static void SetCheckDefaultValues(nsmcrmi.Rules crmiRules, nsmcrmi.RuleDefaults crmiDefaults, long id, string targetComputer, bool inheritHost)
        {

            // Enabled
            //--------
            crmiRules.SetRuleProperty("", "Enabled", crmiDefaults.GetRuleProperty("Enabled"));


            //Host inheritance
            //----------------
            if (!inheritHost)
                crmiRules.SetGroupProperty("TargetComputerGroup", "inherited", "0");
            else
                crmiRules.SetGroupProperty("TargetComputerGroup", "inherited", "1");
            // Fills a rule the way SetFoldersDefaultValues fills a folder, but the host comes from
            // targetComputer, and its inherited flag is "1" when inheritHost is true and "0"
            // otherwise; the host value is written in both cases, and no exception is caught here.
            crmiRules.SetRuleProperty("TargetComputerGroup", "TargetComputer", targetComputer);

            //Frequency Inheritance
            //---------------------
            crmiRules.SetRuleProperty("Frequency", "FrequencyNumber", crmiDefaults.GetRuleProperty("FrequencyNumber"));
            crmiRules.SetRuleProperty("Frequency", "FrequencyUnit", crmiDefaults.GetRuleProperty("FrequencyUnit"));

            //Error Frequency Inheritance
            //---------------------------
            crmiRules.SetRuleProperty("ErrorFrequency", "ErrorFrequencyNumber", crmiDefaults.GetRuleProperty("ErrorFrequencyNumber"));
            crmiRules.SetRuleProperty("ErrorFrequency", "ErrorFrequencyUnit", crmiDefaults.GetRuleProperty("ErrorFrequencyUnit"));

            //Threshold inheritance
            //---------------------
            crmiRules.SetRuleProperty("Threshold", "FailureThreshold", crmiDefaults.GetRuleProperty("FailureThreshold"));


            //Check inheritance
            //-----------------
            crmiRules.SetGroupProperty("Frequency", "inherited", crmiDefaults.GetGroupProperty("Frequency", "inherited"));
            // TargetComputerGroup is not touched in this block, because its flag was already set
            // from inheritHost above.
            crmiRules.SetGroupProperty("ErrorFrequency", "inherited", crmiDefaults.GetGroupProperty("ErrorFrequency", "inherited"));
            crmiRules.SetGroupProperty("Threshold", "inherited", crmiDefaults.GetGroupProperty("Threshold", "inherited"));


            //Logon
            //-----
            crmiRules.SetRuleProperty("Logon", "RunUnderServiceAccount", crmiDefaults.GetRuleProperty("RunUnderServiceAccount"));
            crmiRules.SetRuleProperty("Logon", "AlternativeUser", crmiDefaults.GetRuleProperty("AlternativeUser"));
            // Here AlternativePassword is copied straight from the defaults, with no NsmStorage
            // entry and no GUID as in SetFoldersDefaultValues.
            crmiRules.SetRuleProperty("Logon", "AlternativePassword", crmiDefaults.GetRuleProperty("AlternativePassword"));
            crmiRules.SetRuleProperty("Logon", "CertificateUser", crmiDefaults.GetRuleProperty("CertificateUser"));
            crmiRules.SetRuleProperty("Logon", "CertificateFile", crmiDefaults.GetRuleProperty("CertificateFile"));

            crmiRules.SetGroupProperty("Logon", "inherited", crmiDefaults.GetGroupProperty("Logon", "inherited"));

            //Actions and notifications
            //-------------------------
            crmiRules.SetRuleProperty("ActionsNotifications", "NotifyOnFailure", crmiDefaults.GetRuleProperty("NotifyOnFailure"));
            crmiRules.SetRuleProperty("ActionsNotifications", "SendFailureEmailGroupEnabled", crmiDefaults.GetRuleProperty("SendFailureEmailGroupEnabled"));
            crmiRules.SetRuleProperty("ActionsNotifications", "SendFailureEmailGroup", crmiDefaults.GetRuleProperty("SendFailureEmailGroup"));
            crmiRules.SetRuleProperty("ActionsNotifications", "SendFailureMessageGroupEnabled", crmiDefaults.GetRuleProperty("SendFailureMessageGroupEnabled"));
            crmiRules.SetRuleProperty("ActionsNotifications", "SendFailureMessageGroup", crmiDefaults.GetRuleProperty("SendFailureMessageGroup"));
            crmiRules.SetRuleProperty("ActionsNotifications", "SendFailureSMSGroupEnabled", crmiDefaults.GetRuleProperty("SendFailureSMSGroupEnabled"));
            crmiRules.SetRuleProperty("ActionsNotifications", "SendFailureSMSGroup", crmiDefaults.GetRuleProperty("SendFailureSMSGroup"));
            crmiRules.SetRuleProperty("ActionsNotifications", "SendFailureFrequency", crmiDefaults.GetRuleProperty("SendFailureFrequency"));

            crmiRules.SetRuleProperty("ActionsNotifications", "NotifyOnRecovery", crmiDefaults.GetRuleProperty("NotifyOnRecovery"));
            crmiRules.SetRuleProperty("ActionsNotifications", "SendRecoveryEmailGroupEnabled", crmiDefaults.GetRuleProperty("SendRecoveryEmailGroupEnabled"));
            crmiRules.SetRuleProperty("ActionsNotifications", "SendRecoveryEmailGroup", crmiDefaults.GetRuleProperty("SendRecoveryEmailGroup"));
            crmiRules.SetRuleProperty("ActionsNotifications", "SendRecoveryMessageGroupEnabled", crmiDefaults.GetRuleProperty("SendRecoveryMessageGroupEnabled"));
            crmiRules.SetRuleProperty("ActionsNotifications", "SendRecoveryMessageGroup", crmiDefaults.GetRuleProperty("SendRecoveryMessageGroup"));
            crmiRules.SetRuleProperty("ActionsNotifications", "SendRecoverySMSGroupEnabled", crmiDefaults.GetRuleProperty("SendRecoverySMSGroupEnabled"));
            crmiRules.SetRuleProperty("ActionsNotifications", "SendRecoverySMSGroup", crmiDefaults.GetRuleProperty("SendRecoverySMSGroup"));

            crmiRules.SetRuleProperty("ActionsNotifications", "AdvancedFailEnabled", crmiDefaults.GetRuleProperty("AdvancedFailEnabled"));
            crmiRules.SetRuleProperty("ActionsNotifications", "AdvancedFailPath", crmiDefaults.GetRuleProperty("AdvancedFailPath"));
            crmiRules.SetRuleProperty("ActionsNotifications", "AdvancedFailParams", crmiDefaults.GetRuleProperty("AdvancedFailParams"));
            crmiRules.SetRuleProperty("ActionsNotifications", "AdvancedRecoverEnabled", crmiDefaults.GetRuleProperty("AdvancedRecoverEnabled"));
            crmiRules.SetRuleProperty("ActionsNotifications", "AdvancedRecoverPath", crmiDefaults.GetRuleProperty("AdvancedRecoverPath"));
            crmiRules.SetRuleProperty("ActionsNotifications", "AdvancedRecoverParams", crmiDefaults.GetRuleProperty("AdvancedRecoverParams"));

            crmiRules.SetGroupProperty("ActionsNotifications", "inherited", crmiDefaults.GetGroupProperty("ActionsNotifications", "inherited"));



            //Actions and Run
            //---------------
            crmiRules.SetRuleProperty("ActionsRun", "RunOnFailure", crmiDefaults.GetRuleProperty("RunOnFailure"));
            crmiRules.SetRuleProperty("ActionsRun", "RunFailureFile", crmiDefaults.GetRuleProperty("RunFailureFile"));
            crmiRules.SetRuleProperty("ActionsRun", "RunFailureParameters", crmiDefaults.GetRuleProperty("RunFailureParameters"));
            crmiRules.SetRuleProperty("ActionsRun", "RunFailureFrequency", crmiDefaults.GetRuleProperty("RunFailureFrequency"));
            
            crmiRules.SetRuleProperty("ActionsRun", "RunOnRecovery", crmiDefaults.GetRuleProperty("RunOnRecovery"));
            crmiRules.SetRuleProperty("ActionsRun", "RunRecoveryFile", crmiDefaults.GetRuleProperty("RunRecoveryFile"));
            crmiRules.SetRuleProperty("ActionsRun", "RunRecoveryParameters", crmiDefaults.GetRuleProperty("RunRecoveryParameters"));

            // Every group's inherited flag is copied from RuleDefaults through GetGroupProperty
            // with the group name and "inherited".
            crmiRules.SetGroupProperty("ActionsRun", "inherited", crmiDefaults.GetGroupProperty("ActionsRun", "inherited"));


            //Actions and Reboot
            //------------------
            crmiRules.SetRuleProperty("ActionsReboot", "RebootCheckedMachine", crmiDefaults.GetRuleProperty("RebootCheckedMachine"));
            crmiRules.SetRuleProperty("ActionsReboot", "RebootMachineEnabled", crmiDefaults.GetRuleProperty("RebootMachineEnabled"));
            crmiRules.SetRuleProperty("ActionsReboot", "RebootMachine", crmiDefaults.GetRuleProperty("RebootMachine"));

            crmiRules.SetRuleProperty("ActionsReboot", "RestartServicesEnabled", crmiDefaults.GetRuleProperty("RestartServicesEnabled"));
            crmiRules.SetRuleProperty("ActionsReboot", "ServicesOnMachine", crmiDefaults.GetRuleProperty("ServicesOnMachine"));
            crmiRules.SetRuleProperty("ActionsReboot", "ServicesList", crmiDefaults.GetRuleProperty("ServicesList"));

            crmiRules.SetGroupProperty("ActionsReboot", "inherited", crmiDefaults.GetGroupProperty("ActionsReboot", "inherited"));

            //Dependenceis
            //------------
            crmiRules.SetGroupProperty("Dependencies", "inherited", crmiDefaults.GetGroupProperty("Dependencies", "inherited"));

            // Here the Dependencies flag is written before its two values, the reverse of the
            // folder version; both orders copy the same three settings.
            crmiRules.SetRuleProperty("Dependencies", "AllRulesFail", crmiDefaults.GetRuleProperty("AllRulesFail"));
            crmiRules.SetRuleProperty("Dependencies", "RulesIdList", crmiDefaults.GetRuleProperty("RulesIdList"));

            //Maintenance
            //------------
            for (short iDay = 1; iDay <= 7; iDay++)
                crmiRules.SetRuleProperty("Maintenance", "Day" + iDay.ToString(), crmiDefaults.GetRuleProperty("Day" + iDay.ToString()));

            // As in the folder version, the loop above copies Day1 to Day7, and then the
            // operations value and the group flag end the method.
            crmiRules.SetRuleProperty("Maintenance", "MaintenanceOperations", crmiDefaults.GetRuleProperty("MaintenanceOperations"));

            crmiRules.SetGroupProperty("Maintenance", "inherited", crmiDefaults.GetGroupProperty("Maintenance", "inherited"));
        }
    }


}
