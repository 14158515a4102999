/*
 * Finds or creates console folders for monitored computers and fills new folders and checks with
 * the values held in the default-settings objects. AddNewFolder and AddFoldersForHosts scan
 * existing folders with the Folders cursor and match on name and target computer, ignoring case.
 * They create a folder only when none matches, pass it to SetFoldersDefaultValues, and commit all
 * changes with a single SaveUpdates. The setters in both default-filling methods take no object
 * id, so they act on whatever folder or check the cursor holds at that moment, and must run right
 * after that object is created. The shared static _Strings must be assigned before any folder is
 * created, because the descriptions and progress texts are read from it.
 */
using System;

using GarreNo;
using nsmcrmi;
using monitoringRules.SamplesWizard;

namespace monitoringRules
{
	/// <summary>
	/// The class contains functions related to the check samples that are used in the check wizards and its pages
	/// </summary>
	public class DataUtils
	{
		//String resource instance - will include strings from the LANDETROMonitorCRMClient.dll assembly
		public static nsmcrmi.ResStrings _Strings;

		/// <summary>
		/// All members are static, so an instance carries no state of its own; callers use the
		/// methods directly.
		/// </summary>
		public DataUtils()
		{
		}

		
		/// <summary>
		/// The licensed host limit for new checks, as IsHostAllowed for one computer: computers not
		/// yet counted in hosts (each once, ignoring case) must fit within maxHosts with the counted ones.
		/// </summary>
		public static bool HostsAllowed(System.Collections.Hashtable hosts, int maxHosts, string[] computers)
		{
			System.Collections.ArrayList added = new System.Collections.ArrayList();
			foreach(string c in computers)
			{
				if(!hosts.Contains(c) && added.IndexOf(c.ToUpper()) < 0)
					added.Add(c.ToUpper());
			}
			return added.Count == 0 || hosts.Count + added.Count <= maxHosts;
		}

		/// <summary>
		/// Add a new folder if it doesn't exist.
		/// </summary>
		/// <param name="crmiFolder">object that performs folder actions</param>
		/// <param name="folderName">The name of the new folder</param>
		/// <param name="targetHost">The target computer of the folder</param>
		/// <returns>the new folder id</returns>
		public static long AddNewFolder(Folders crmiFolder, string folderName, string targetHost)
		{
            // Level3 entries bracket the method with '>>' on entry and '<<' on exit, and the exit
            // entry is written both on success and after a caught error.
            LANDETROLog.LogEntry(LANDETROLogType.Level3, ">>");
			// Created on every call but read only when no matching folder exists and a new one
			// must be filled.
			FolderDefaults crmiFolderDefaults = new FolderDefaults();

			// 0 means both 'not found yet' and 'nothing usable'. It is also what the cursor
			// returns at the end of its list, so the loop below stops on the same value.
			long newFolderId = 0;

			try
			{	//	Check if folder exists
				// MoveFirstFolder(-1) starts the scan and MoveNextFolder advances it until it
				// returns 0. Each step moves the shared cursor, so GetFolderProperty reads the
				// folder just reached.
				for (long id = crmiFolder.MoveFirstFolder(-1); id != 0; id = crmiFolder.MoveNextFolder())
				{
					// Both the name and the target computer must match, ignoring case. For
					// example, a folder named 'Web01' on host 'SRV' matches folderName 'web01'
					// with targetHost 'srv', but the same name on another host does not.
					if(string.Compare(crmiFolder.GetFolderProperty("Name"), folderName, true) == 0 && string.Compare(crmiFolder.GetFolderProperty("TargetComputer"), targetHost, true) == 0)
					{
						newFolderId = id;
						// Leaving at the first match keeps the first of several equal folders and
						// skips creation, though SaveUpdates still runs below.
						break;
					}
				}

				//	If not, create it
				if(newFolderId == 0)
				{
					// AddFolder returns the new id. The setters that follow carry no id, so they
					// must run before anything moves the cursor away from the new folder.
					newFolderId = crmiFolder.AddFolder();	//	Will initialize with the default settings or suggested
					
					// Fills the name, description and every settings group from the defaults, and
					// this must happen before parentid is set.
					SetFoldersDefaultValues(folderName, targetHost, crmiFolder,	crmiFolderDefaults, newFolderId);
					//	Make new folder instantly at the root
					crmiFolder.SetFolderAttribute("parentid", "0");
				}

				//	Save changes
				crmiFolder.SaveUpdates();
			}
			catch (Exception ex)
			{
				// Any failure is logged, SaveUpdates is skipped and 0 is returned, so the caller
				// sees that no folder was made.
				LANDETROLog.LogEntry(LANDETROLogType.Error, ex.Message);
				newFolderId = 0;
			}
            LANDETROLog.LogEntry(LANDETROLogType.Level3, "<<");
			// The caller receives either an existing folder's id, a newly created one, or 0.
			return newFolderId;
		}

		/// <summary>
		/// Check if existant and add folders for new host. Must use added folders array in order to get the new folder IDs.
		/// </summary>
		/// <param name="folder">object that performs folder actions</param>
		/// <param name="parentFolder">the folder under which the new folders are created</param>
		/// <param name="computers">the computers that need a folder</param>
		/// <param name="OnProgress">progress callback, may be null</param>
		public static long[] AddFoldersForHosts(Folders folder, long parentFolder, string[] computers, OnCreateProgressEvent OnProgress)
		{
			LANDETROLog.LogEntry(LANDETROLogType.Level3, ">>");

			// Holds one slot per computer, in input order. An exception in the loop is logged
			// and passed on to the caller. A null array throws here, outside the try, straight to
			// the caller.
			long[] newFolderIds = new long[computers.Length];

			//	Checking if there is just one computer and there is a folder for it already
			if(computers.Length == 1 && folder.MoveToFolderById(parentFolder) &&
				string.Compare(folder.GetFolderProperty("TargetComputer"),computers[0],true) == 0)
			{
				// With a single computer, when parentFolder exists and already targets that
				// computer, parentFolder itself is the result. No folder is created, no progress
				// is reported and nothing is saved. This check runs outside the try, so its errors
				// reach the caller.
				newFolderIds[0] = parentFolder;
				return newFolderIds;
			}

			// Created only after the shortcut has been passed, and shared by every folder created
			// in the loop.
			FolderDefaults crmiFolderDefaults = new FolderDefaults();
			
			try
			{
				// Counts the computers handled so far. It indexes the result array and drives the
				// percentage.
				int i = 0;
			
				// The start report uses 0 percent, and the first argument is 1 in every progress
				// call here. The _Strings resource must already be loaded at this point. An empty
				// computers array still gets this report and a SaveUpdates, and returns an empty
				// array.
				if (OnProgress != null) OnProgress(1, _Strings.GetString("IDS_STATUS_CREATING_FOLDERS"), 0);

				foreach(string c in computers)
				{
					// Reset for each computer, so a match found for one host never carries over to
					// the next.
					long newFolderId = 0;

					//	Check if folder exists
					for (long id = folder.MoveFirstFolder(parentFolder); id != 0; id = folder.MoveNextFolder())
					{
						// The scan restarts under parentFolder for each computer. A folder
						// qualifies only when both its name and its target computer equal the
						// computer string, ignoring case.
						if(string.Compare(folder.GetFolderProperty("Name"), c, true) == 0 && string.Compare(folder.GetFolderProperty("TargetComputer"), c, true) == 0)
						{
							// A match means the existing folder is reused as it is; its settings
							// are not refreshed from the defaults.
							newFolderId = id;
							break;
						}
					}

					//	If not, create it
					if(newFolderId == 0)
					{
						string computer = (string)c;

						// The new folder becomes the cursor's current folder for the setters that
						// follow.
						newFolderId = folder.AddFolder();	//	Will initialize with the default settings or suggested
					
						// Each new folder is named after its computer and targets it, so a later
						// run's search above will find it by both fields.
						SetFoldersDefaultValues(computer, computer, folder,	crmiFolderDefaults, newFolderId);
						// Set after the defaults, so the folder lands under parentFolder rather
						// than wherever the defaults would place it.
						folder.SetFolderAttribute("parentid", parentFolder.ToString());
					}
				
					// Found and created ids alike go into this computer's slot. Incrementing i
					// here means the percentage below counts this computer as done.
					newFolderIds[i++] = newFolderId;

					// The percentage uses integer division after the increment. With 3 computers
					// the reports are 33, 66 and 100; with 4 they are 25, 50, 75 and 100.
					if (OnProgress != null) OnProgress(1, String.Format(_Strings.GetString("IDS_CREATE_FOLDER"), c), (i*100)/computers.Length);
				}
					
				//	Save changes
				folder.SaveUpdates();
			}
			catch (Exception ex)
			{
				// Errors are logged and passed on, and SaveUpdates is skipped, so no partly
				// filled array reaches the caller.
				LANDETROLog.LogEntry(LANDETROLogType.Error, ex.Message);
				throw;
			}

			LANDETROLog.LogEntry(LANDETROLogType.Level3, "<<");
			// Callers read the folder ids from this array, one per computer.
			return newFolderIds;
		}

		/// <summary>
		/// Set up a newly created folder settings with the default ones in the control panel.
		/// </summary>
		/// <param name="folderName">The name of the folder</param>
		/// <param name="computer">The target computer of the folder</param>
		/// <param name="crmiFolders">object that performs folder actions</param>
		/// <param name="crmiDefaults">track the folder defaults</param>
		/// <param name="id">the folder that we must work with</param>
		public static void SetFoldersDefaultValues(string folderName, string computer, Folders crmiFolders, FolderDefaults crmiDefaults, long id)
		{
			//	Set folder name and description
			crmiFolders.SetFolderProperty("", "Name", folderName);
			// The description comes from a resource format with the computer as its only argument,
			// so this line needs _Strings to be loaded.
			crmiFolders.SetFolderProperty("", "Description", _Strings.GetFormatedString("IDS_FOLDER_DESCRIPTION_INHERITANCE", new object[1]{computer}));
			
			// TargetComputer is the only group value taken from an argument rather than from the
			// defaults.
			crmiFolders.SetFolderProperty("TargetComputerGroup", "TargetComputer", computer);
			// The defaults are read by bare property name while the folder is written by group and
			// property, so each line maps one default into its group under the same property name.
			crmiFolders.SetFolderProperty("Frequency", "FrequencyNumber", crmiDefaults.GetFolderProperty("FrequencyNumber"));
			crmiFolders.SetFolderProperty("Frequency", "FrequencyUnit", crmiDefaults.GetFolderProperty("FrequencyUnit"));
			crmiFolders.SetFolderProperty("ErrorFrequency", "ErrorFrequencyNumber", crmiDefaults.GetFolderProperty("ErrorFrequencyNumber"));
			crmiFolders.SetFolderProperty("ErrorFrequency", "ErrorFrequencyUnit", crmiDefaults.GetFolderProperty("ErrorFrequencyUnit"));
			crmiFolders.SetFolderProperty("Threshold", "FailureThreshold", crmiDefaults.GetFolderProperty("FailureThreshold"));
			// The folder keeps its own TargetComputer; Frequency and Threshold inheritance follows the defaults
			crmiFolders.SetGroupProperty("TargetComputerGroup", "inherited", "0");
			// Each group's inherited flag is copied as the literal value the defaults hold, so the
			// new folder inherits exactly the groups the defaults mark as inherited.
			crmiFolders.SetGroupProperty("Frequency", "inherited", crmiDefaults.GetGroupProperty("Frequency", "inherited"));
			crmiFolders.SetGroupProperty("ErrorFrequency", "inherited", crmiDefaults.GetGroupProperty("ErrorFrequency", "inherited"));
			crmiFolders.SetGroupProperty("Threshold", "inherited", crmiDefaults.GetGroupProperty("Threshold", "inherited"));

			//	Logon tab
			crmiFolders.SetFolderProperty("Logon", "RunUnderServiceAccount", crmiDefaults.GetFolderProperty("RunUnderServiceAccount"));
			// The user and certificate values are copied unchanged. The password is handled
			// separately below, so it never lands in the folder as plain text.
			crmiFolders.SetFolderProperty("Logon", "AlternativeUser",		 crmiDefaults.GetFolderProperty("AlternativeUser"));
			crmiFolders.SetFolderProperty("Logon", "CertificateUser",		 crmiDefaults.GetFolderProperty("CertificateUser"));
			crmiFolders.SetFolderProperty("Logon", "CertificateFile",		 crmiDefaults.GetFolderProperty("CertificateFile"));
			
			// The Logon inherited flag is written before the password step, so a storage failure
			// below leaves the other Logon values and this flag in place.
			crmiFolders.SetGroupProperty("Logon", "inherited", crmiDefaults.GetGroupProperty("Logon", "inherited"));

			// The password is kept in the secure storage; the folder only holds its key
			try
			{
				// The same key and vector arrays are passed to both Load and Save, so the storage
				// is read and written under one setting.
				byte[]	abKey = nsmcrmi.NsmStorage.Key;
				byte[]	abVector = nsmcrmi.NsmStorage.IV;

				NsmStorage	cStoredPass = new NsmStorage();
				cStoredPass.Load(abKey, abVector);
			
				// A fresh GUID per call is the lookup key, so two folders never share a stored
				// entry, even when their passwords are equal.
				string		strGuid = System.Guid.NewGuid().ToString();
				// The GUID is written to the folder before the storage is touched. If SetValue or
				// Save then throws, the folder still holds this GUID.
				crmiFolders.SetFolderProperty("Logon", "AlternativePassword", strGuid);
				// Maps the GUID to the default password text read from the defaults object.
				cStoredPass.SetValue(strGuid, crmiDefaults.GetFolderProperty("AlternativePassword"));

				cStoredPass.Save(abKey, abVector);
			}
			catch(Exception ex)
			{
				// Only the password step is guarded here. A failure is logged and passed on, so
				// the folder is not kept with a password key that points nowhere.
				LANDETROLog.LogEntry(LANDETROLogType.Error, ex.Message);
				throw;
			}

			//	Actions & Notifications tab

			// Fail Notification
			crmiFolders.SetFolderProperty("ActionsNotifications", "NotifyOnFailure",			crmiDefaults.GetFolderProperty("NotifyOnFailure"));
			// Each failure channel has an Enabled switch and a group value, and both are copied so
			// the pair stays as the defaults had it.
			crmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureEmailGroupEnabled",crmiDefaults.GetFolderProperty("SendFailureEmailGroupEnabled"));
			crmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureEmailGroup",		crmiDefaults.GetFolderProperty("SendFailureEmailGroup"));
			crmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureMessageGroupEnabled",crmiDefaults.GetFolderProperty("SendFailureMessageGroupEnabled"));
			crmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureMessageGroup",	crmiDefaults.GetFolderProperty("SendFailureMessageGroup"));
			crmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureSMSGroupEnabled", crmiDefaults.GetFolderProperty("SendFailureSMSGroupEnabled"));
			crmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureSMSGroup",		crmiDefaults.GetFolderProperty("SendFailureSMSGroup"));
			// Only failure notifications carry a repeat frequency; the recovery block below has
			// none.
			crmiFolders.SetFolderProperty("ActionsNotifications", "SendFailureFrequency",		crmiDefaults.GetFolderProperty("SendFailureFrequency"));

			// Recover Notification
			crmiFolders.SetFolderProperty("ActionsNotifications", "NotifyOnRecovery",			crmiDefaults.GetFolderProperty("NotifyOnRecovery"));
			// Recovery channels mirror the failure ones, again as Enabled switch and group pairs.
			crmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoveryEmailGroupEnabled",crmiDefaults.GetFolderProperty("SendRecoveryEmailGroupEnabled"));
			crmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoveryEmailGroup",		crmiDefaults.GetFolderProperty("SendRecoveryEmailGroup"));
			crmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoveryMessageGroupEnabled",crmiDefaults.GetFolderProperty("SendRecoveryMessageGroupEnabled"));
			crmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoveryMessageGroup",	crmiDefaults.GetFolderProperty("SendRecoveryMessageGroup"));
			crmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoverySMSGroupEnabled",crmiDefaults.GetFolderProperty("SendRecoverySMSGroupEnabled"));
			crmiFolders.SetFolderProperty("ActionsNotifications", "SendRecoverySMSGroup",		crmiDefaults.GetFolderProperty("SendRecoverySMSGroup"));

			// Advanded Fail/Recover
			crmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedFailEnabled",		crmiDefaults.GetFolderProperty("AdvancedFailEnabled"));
			// Each direction has an enabled flag, a path and its parameters, copied as three
			// separate values.
			crmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedFailPath",			crmiDefaults.GetFolderProperty("AdvancedFailPath"));
			crmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedFailParams",			crmiDefaults.GetFolderProperty("AdvancedFailParams"));
			crmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedRecoverEnabled",			crmiDefaults.GetFolderProperty("AdvancedRecoverEnabled"));
			crmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedRecoverPath",			crmiDefaults.GetFolderProperty("AdvancedRecoverPath"));
			crmiFolders.SetFolderProperty("ActionsNotifications", "AdvancedRecoverParams",			crmiDefaults.GetFolderProperty("AdvancedRecoverParams"));

			//	Make sure that the folder inherits these settings
			crmiFolders.SetGroupProperty("ActionsNotifications", "inherited",	crmiDefaults.GetGroupProperty("ActionsNotifications", "inherited"));
			
			//	Actions & Notifications / Corrective Actions tab
			crmiFolders.SetFolderProperty("ActionsRun", "RunOnFailure",			crmiDefaults.GetFolderProperty("RunOnFailure"));
			// A failure run has a file, parameters and a frequency, while a recovery run below has
			// only a file and parameters.
			crmiFolders.SetFolderProperty("ActionsRun", "RunFailureFile",		crmiDefaults.GetFolderProperty("RunFailureFile"));
			crmiFolders.SetFolderProperty("ActionsRun", "RunFailureParameters",	crmiDefaults.GetFolderProperty("RunFailureParameters"));
			crmiFolders.SetFolderProperty("ActionsRun", "RunFailureFrequency",	crmiDefaults.GetFolderProperty("RunFailureFrequency"));

			// Recover Notification
			crmiFolders.SetFolderProperty("ActionsRun", "RunOnRecovery",		crmiDefaults.GetFolderProperty("RunOnRecovery"));
			crmiFolders.SetFolderProperty("ActionsRun", "RunRecoveryFile",		crmiDefaults.GetFolderProperty("RunRecoveryFile"));
			crmiFolders.SetFolderProperty("ActionsRun", "RunRecoveryParameters",crmiDefaults.GetFolderProperty("RunRecoveryParameters"));

			//	Make sure that the rule inherits these settings
			crmiFolders.SetGroupProperty("ActionsRun", "inherited", crmiDefaults.GetGroupProperty("ActionsRun", "inherited"));
			
			//	Actions & Notifications / Corrective Actions tab
			crmiFolders.SetFolderProperty("ActionsReboot", "RebootCheckedMachine",	 crmiDefaults.GetFolderProperty("RebootCheckedMachine"));
			// The reboot and service-restart options each come as an enabled flag followed by
			// their target values.
			crmiFolders.SetFolderProperty("ActionsReboot", "RebootMachineEnabled",	 crmiDefaults.GetFolderProperty("RebootMachineEnabled"));
			crmiFolders.SetFolderProperty("ActionsReboot", "RebootMachine",			 crmiDefaults.GetFolderProperty("RebootMachine"));
			crmiFolders.SetFolderProperty("ActionsReboot", "RestartServicesEnabled", crmiDefaults.GetFolderProperty("RestartServicesEnabled"));
			crmiFolders.SetFolderProperty("ActionsReboot", "ServicesOnMachine",		 crmiDefaults.GetFolderProperty("ServicesOnMachine"));
			crmiFolders.SetFolderProperty("ActionsReboot", "ServicesList",			 crmiDefaults.GetFolderProperty("ServicesList"));

			//	Make sure that the rule inherits these settings
			crmiFolders.SetGroupProperty("ActionsReboot", "inherited", crmiDefaults.GetGroupProperty("ActionsReboot", "inherited"));
			
			//	Dependencies tab
			crmiFolders.SetFolderProperty("Dependencies", "RulesIdList",	crmiDefaults.GetFolderProperty("RulesIdList"));
			// The dependency list and the AllRulesFail switch are copied as the strings the
			// defaults hold.
			crmiFolders.SetFolderProperty("Dependencies", "AllRulesFail",	crmiDefaults.GetFolderProperty("AllRulesFail"));
			crmiFolders.SetGroupProperty("Dependencies", "inherited",crmiDefaults.GetGroupProperty("Dependencies", "inherited"));
			
			//	Maintenance tabs
			for(short j = 1; j <= 7; j++)
			{
				// Builds the names Day1 through Day7 from j; for example, j = 3 gives 'Day3'.
				crmiFolders.SetFolderProperty("Maintenance", "Day" + j.ToString(), crmiDefaults.GetFolderProperty("Day" + j.ToString()));
			}
			crmiFolders.SetFolderProperty("Maintenance", "MaintenanceOperations", crmiDefaults.GetFolderProperty("MaintenanceOperations"));
			// Maintenance inheritance is set last, after the seven day values and the operations
			// value.
			crmiFolders.SetGroupProperty("Maintenance", "inherited", crmiDefaults.GetGroupProperty("Maintenance", "inherited"));
		}
	
		// Set up a newly created check with the default settings
		public static void SetCheckDefaultValues(Rules crmiRules, RuleDefaults crmiDefaults, long id, string targetComputer, bool inheritHost)
		{
			// As in the folder method, the setters take no id and act on the check crmiRules
			// currently holds. Nothing is caught here, so any error goes to the caller.
			crmiRules.SetRuleProperty("", "Enabled", crmiDefaults.GetRuleProperty("Enabled"));
			
			// When inheritHost is true the target group's inherited flag becomes '1', and when it
			// is false it becomes '0'. The target computer is written either way.
			if(!inheritHost)
				crmiRules.SetGroupProperty("TargetComputerGroup", "inherited", "0");
			else 
				crmiRules.SetGroupProperty("TargetComputerGroup", "inherited", "1");
			
			// The target computer is the only value taken from an argument rather than from
			// RuleDefaults.
			crmiRules.SetRuleProperty("TargetComputerGroup", "TargetComputer", targetComputer);
			
			// Schedule and threshold values come from RuleDefaults under the same property names
			// the folder method uses.
			crmiRules.SetRuleProperty("Frequency", "FrequencyNumber", crmiDefaults.GetRuleProperty("FrequencyNumber"));
			crmiRules.SetRuleProperty("Frequency", "FrequencyUnit", crmiDefaults.GetRuleProperty("FrequencyUnit"));
			crmiRules.SetRuleProperty("ErrorFrequency", "ErrorFrequencyNumber", crmiDefaults.GetRuleProperty("ErrorFrequencyNumber"));
			crmiRules.SetRuleProperty("ErrorFrequency", "ErrorFrequencyUnit", crmiDefaults.GetRuleProperty("ErrorFrequencyUnit"));
			crmiRules.SetRuleProperty("Threshold", "FailureThreshold", crmiDefaults.GetRuleProperty("FailureThreshold"));
			
			// Make sure that the rule inherit Frequency, and Threshold settings
			crmiRules.SetGroupProperty("Frequency", "inherited", crmiDefaults.GetGroupProperty("Frequency", "inherited"));
			// The inheritance flags are copied literally from the defaults, just as for folders.
			crmiRules.SetGroupProperty("ErrorFrequency", "inherited", crmiDefaults.GetGroupProperty("ErrorFrequency", "inherited"));
			crmiRules.SetGroupProperty("Threshold", "inherited", crmiDefaults.GetGroupProperty("Threshold", "inherited"));
			
			//	Logon tab
			crmiRules.SetRuleProperty("Logon", "RunUnderServiceAccount", crmiDefaults.GetRuleProperty("RunUnderServiceAccount"));
			crmiRules.SetRuleProperty("Logon", "AlternativeUser", crmiDefaults.GetRuleProperty("AlternativeUser"));
			// Unlike folders, the check gets the default AlternativePassword value copied straight
			// into its Logon group, with no secure-storage step.
			crmiRules.SetRuleProperty("Logon", "AlternativePassword", crmiDefaults.GetRuleProperty("AlternativePassword"));
			crmiRules.SetRuleProperty("Logon", "CertificateUser", crmiDefaults.GetRuleProperty("CertificateUser"));
			crmiRules.SetRuleProperty("Logon", "CertificateFile", crmiDefaults.GetRuleProperty("CertificateFile"));
			//	Make sure that the rule inherits these settings
			crmiRules.SetGroupProperty("Logon", "inherited", crmiDefaults.GetGroupProperty("Logon", "inherited"));

			//	Actions & Notifications tab

			// Fail Notification
			crmiRules.SetRuleProperty("ActionsNotifications", "NotifyOnFailure",			crmiDefaults.GetRuleProperty("NotifyOnFailure"));
			// The failure notification pairs match the folder method line for line, read through
			// GetRuleProperty.
			crmiRules.SetRuleProperty("ActionsNotifications", "SendFailureEmailGroupEnabled",crmiDefaults.GetRuleProperty("SendFailureEmailGroupEnabled"));
			crmiRules.SetRuleProperty("ActionsNotifications", "SendFailureEmailGroup",		crmiDefaults.GetRuleProperty("SendFailureEmailGroup"));
			crmiRules.SetRuleProperty("ActionsNotifications", "SendFailureMessageGroupEnabled",crmiDefaults.GetRuleProperty("SendFailureMessageGroupEnabled"));
			crmiRules.SetRuleProperty("ActionsNotifications", "SendFailureMessageGroup",	crmiDefaults.GetRuleProperty("SendFailureMessageGroup"));
			crmiRules.SetRuleProperty("ActionsNotifications", "SendFailureSMSGroupEnabled", crmiDefaults.GetRuleProperty("SendFailureSMSGroupEnabled"));
			crmiRules.SetRuleProperty("ActionsNotifications", "SendFailureSMSGroup",		crmiDefaults.GetRuleProperty("SendFailureSMSGroup"));
			crmiRules.SetRuleProperty("ActionsNotifications", "SendFailureFrequency",		crmiDefaults.GetRuleProperty("SendFailureFrequency"));

			// Recover Notification
			crmiRules.SetRuleProperty("ActionsNotifications", "NotifyOnRecovery",			crmiDefaults.GetRuleProperty("NotifyOnRecovery"));
			// The recovery notification pairs likewise have no frequency value.
			crmiRules.SetRuleProperty("ActionsNotifications", "SendRecoveryEmailGroupEnabled",crmiDefaults.GetRuleProperty("SendRecoveryEmailGroupEnabled"));
			crmiRules.SetRuleProperty("ActionsNotifications", "SendRecoveryEmailGroup",		crmiDefaults.GetRuleProperty("SendRecoveryEmailGroup"));
			crmiRules.SetRuleProperty("ActionsNotifications", "SendRecoveryMessageGroupEnabled",crmiDefaults.GetRuleProperty("SendRecoveryMessageGroupEnabled"));
			crmiRules.SetRuleProperty("ActionsNotifications", "SendRecoveryMessageGroup",	crmiDefaults.GetRuleProperty("SendRecoveryMessageGroup"));
			crmiRules.SetRuleProperty("ActionsNotifications", "SendRecoverySMSGroupEnabled",crmiDefaults.GetRuleProperty("SendRecoverySMSGroupEnabled"));
			crmiRules.SetRuleProperty("ActionsNotifications", "SendRecoverySMSGroup",		crmiDefaults.GetRuleProperty("SendRecoverySMSGroup"));

			// Advanded Fail/Recover
			crmiRules.SetRuleProperty("ActionsNotifications", "AdvancedFailEnabled",		crmiDefaults.GetRuleProperty("AdvancedFailEnabled"));
			// The advanced fail and recover settings are copied as path and parameter strings,
			// together with their enabled flags.
			crmiRules.SetRuleProperty("ActionsNotifications", "AdvancedFailPath",			crmiDefaults.GetRuleProperty("AdvancedFailPath"));
			crmiRules.SetRuleProperty("ActionsNotifications", "AdvancedFailParams",		crmiDefaults.GetRuleProperty("AdvancedFailParams"));
			crmiRules.SetRuleProperty("ActionsNotifications", "AdvancedRecoverEnabled",	crmiDefaults.GetRuleProperty("AdvancedRecoverEnabled"));
			crmiRules.SetRuleProperty("ActionsNotifications", "AdvancedRecoverPath",		crmiDefaults.GetRuleProperty("AdvancedRecoverPath"));
			crmiRules.SetRuleProperty("ActionsNotifications", "AdvancedRecoverParams",		crmiDefaults.GetRuleProperty("AdvancedRecoverParams"));

			//	Make sure that the rule inherits these settings
			crmiRules.SetGroupProperty("ActionsNotifications", "inherited",	crmiDefaults.GetGroupProperty("ActionsNotifications", "inherited"));

			//	Actions & Notifications / Corrective Actions tab	
			crmiRules.SetRuleProperty("ActionsRun", "RunOnFailure",			crmiDefaults.GetRuleProperty("RunOnFailure"));
			// The corrective run settings repeat the folder layout: failure with a frequency,
			// recovery without one.
			crmiRules.SetRuleProperty("ActionsRun", "RunFailureFile",		crmiDefaults.GetRuleProperty("RunFailureFile"));
			crmiRules.SetRuleProperty("ActionsRun", "RunFailureParameters",crmiDefaults.GetRuleProperty("RunFailureParameters"));
			crmiRules.SetRuleProperty("ActionsRun", "RunFailureFrequency",	crmiDefaults.GetRuleProperty("RunFailureFrequency"));

			// Recover Notification
			crmiRules.SetRuleProperty("ActionsRun", "RunOnRecovery",		crmiDefaults.GetRuleProperty("RunOnRecovery"));
			crmiRules.SetRuleProperty("ActionsRun", "RunRecoveryFile",		crmiDefaults.GetRuleProperty("RunRecoveryFile"));
			crmiRules.SetRuleProperty("ActionsRun", "RunRecoveryParameters",crmiDefaults.GetRuleProperty("RunRecoveryParameters"));

			//	Make sure that the rule inherits these settings
			crmiRules.SetGroupProperty("ActionsRun", "inherited", crmiDefaults.GetGroupProperty("ActionsRun", "inherited"));
	
			//	Actions & Notifications / Corrective Actions tab
			crmiRules.SetRuleProperty("ActionsReboot", "RebootCheckedMachine", 	crmiDefaults.GetRuleProperty("RebootCheckedMachine"));
			// The reboot and service-restart values are copied unchanged.
			crmiRules.SetRuleProperty("ActionsReboot", "RebootMachineEnabled",	crmiDefaults.GetRuleProperty("RebootMachineEnabled"));
			crmiRules.SetRuleProperty("ActionsReboot", "RebootMachine", 		crmiDefaults.GetRuleProperty("RebootMachine"));
			crmiRules.SetRuleProperty("ActionsReboot", "RestartServicesEnabled",crmiDefaults.GetRuleProperty("RestartServicesEnabled"));
			crmiRules.SetRuleProperty("ActionsReboot", "ServicesOnMachine", 	crmiDefaults.GetRuleProperty("ServicesOnMachine"));
			crmiRules.SetRuleProperty("ActionsReboot", "ServicesList", 			crmiDefaults.GetRuleProperty("ServicesList"));
		
			//	Make sure that the rule inherits these settings
			crmiRules.SetGroupProperty("ActionsReboot", "inherited", crmiDefaults.GetGroupProperty("ActionsReboot", "inherited"));
		
			//	Make sure that the rule inherits these settings
			crmiRules.SetGroupProperty("Dependencies", "inherited", crmiDefaults.GetGroupProperty("Dependencies", "inherited"));
			//	Dependencies tab
			crmiRules.SetRuleProperty("Dependencies", "AllRulesFail", crmiDefaults.GetRuleProperty("AllRulesFail"));
			// For checks, the Dependencies inherited flag is written before its two values, the
			// reverse of the folder method; both orders set the same three values.
			crmiRules.SetRuleProperty("Dependencies", "RulesIdList", crmiDefaults.GetRuleProperty("RulesIdList"));
			
			//	Maintenace
			for(short j = 1; j <= 7; j++)
			{
				// Copies Day1 through Day7 in the same way as for folders; for example, j = 7
				// gives 'Day7'.
				crmiRules.SetRuleProperty("Maintenance", "Day" + j.ToString(), crmiDefaults.GetRuleProperty("Day" + j.ToString()));
			}
			// The operations value follows the seven days, and the group's inherited flag is
			// written after it.
			crmiRules.SetRuleProperty("Maintenance", "MaintenanceOperations", crmiDefaults.GetRuleProperty("MaintenanceOperations"));
			//	Make sure that the rule inherits these settings.
			crmiRules.SetGroupProperty("Maintenance", "inherited", crmiDefaults.GetGroupProperty("Maintenance", "inherited"));
		}
	}

}
