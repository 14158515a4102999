/*
 * Flattens the folder tree so every folder sits at the root, keeps each nested folder's settings,
 * and renames it after its full path. A first pass over _Folders copies each nested folder's field
 * values into their groups and records its joined path name. A second pass resets every parent id
 * to "0", applies the recorded names, and then saves once. The names must be collected before any
 * parent id is reset, because GetFullName walks the parent ids.
 */
using System;
using System.Collections;
using nsmcrmi;

namespace licensingInfo
{
	/// <summary>
	/// Summary description for FoldersMove.
	/// </summary>
	public class FoldersMove
	{
		private Folders _Folders;

		/// <summary>
		/// _Fields and _Groups are parallel arrays. Entry i of _Groups is the group under which
		/// _Fields[i] is written, so both arrays must keep the same length and order.
		/// </summary>
		private string[] _Fields;
		private string[] _Groups;

		public FoldersMove()
		{
			_Folders = new Folders();

			_Fields	= new string[] {"TargetComputer", "FrequencyNumber", "FrequencyUnit", "ErrorFrequencyNumber", "ErrorFrequencyUnit",
			"FailureThreshold", "RunUnderServiceAccount","AlternativeUser","CertificateUser","CertificateFile","AlternativePassword",
			"NotifyOnFailure","SendFailureEmailGroupEnabled","SendFailureEmailGroup","SendFailureMessageGroupEnabled","SendFailureMessageGroup","SendFailureSMSGroupEnabled",
			"SendFailureSMSGroup", "SendFailureFrequency", 
			"NotifyOnRecovery","SendRecoveryEmailGroupEnabled","SendRecoveryEmailGroup","SendRecoveryMessageGroupEnabled","SendRecoveryMessageGroup","SendRecoverySMSGroupEnabled",
			"SendRecoverySMSGroup", 
			"AdvancedFailEnabled","AdvancedFailPath","AdvancedFailParams",
			"AdvancedRecoverEnabled","AdvancedRecoverPath","AdvancedRecoverParams",
			"RunOnFailure", "RunFailureFile", "RunFailureParameters", "RunFailureFrequency",
			"RunOnRecovery", "RunRecoveryFile", "RunRecoveryParameters", "RebootCheckedMachine","RebootMachineEnabled","RebootMachine","RestartServicesEnabled","ServicesOnMachine","ServicesList",
			"RulesIdList","AllRulesFail",
			"Day1","Day2","Day3","Day4","Day5","Day6","Day7","MaintenanceOperations"   };

			_Groups	= new string[] {"TargetComputerGroup", "Frequency", "Frequency", "ErrorFrequency", "ErrorFrequency",
			"Threshold", "Logon","Logon","Logon","Logon","Logon",
			"ActionsNotifications","ActionsNotifications","ActionsNotifications","ActionsNotifications","ActionsNotifications","ActionsNotifications",
			"ActionsNotifications","ActionsNotifications",
			"ActionsNotifications","ActionsNotifications","ActionsNotifications","ActionsNotifications","ActionsNotifications","ActionsNotifications",
			"ActionsNotifications",
			"ActionsNotifications","ActionsNotifications","ActionsNotifications",
			"ActionsNotifications","ActionsNotifications","ActionsNotifications",
			"ActionsRun","ActionsRun","ActionsRun","ActionsRun",
			"ActionsRun","ActionsRun","ActionsRun","ActionsReboot","ActionsReboot","ActionsReboot","ActionsReboot","ActionsReboot","ActionsReboot",
			"Dependencies","Dependencies",
			"Maintenance","Maintenance","Maintenance","Maintenance","Maintenance","Maintenance","Maintenance","Maintenance" };
		}

	
		public void MoveFoldersToRoot()
		{
			Hashtable folderNames  = new Hashtable();

			//First Update the monitors in children folders with the parents prop.
			//Get the full name of the folder.
			long id = _Folders.MoveFirstFolder(-1);
			while (id != 0)
			{
				string parentid = _Folders.GetFolderAttribute("parentid");
				if (parentid != "0")
				{
					for (int i=0;i< _Fields.Length ;i++)
					{
						// Reads each field from the current folder and writes it back under the
						// matching group from _Groups.
						_Folders.SetFolderProperty(_Groups[i], _Fields[i], _Folders.GetFolderProperty(_Fields[i]));
					}

					// A separate Folders object built from _Folders is passed in, because
					// GetFullName moves to folders by id while this loop is walking _Folders.
					String fullName = GetFullName(id, new Folders(_Folders));
					// Keyed by the boxed long folder id. The second pass looks names up with the
					// same long id, so a nested folder's entry is found again there.
					folderNames[id] = fullName;

				}

				id = _Folders.MoveNextFolder();
			}


			id = _Folders.MoveFirstFolder(-1);
			while (id != 0)
			{
				// Every folder, root or not, gets parent id "0". Only the folders found nested in
				// the first pass are renamed.
				_Folders.SetFolderAttribute("parentid", "0");				
				if (folderNames[id]  != null)
				{
					_Folders.SetFolderProperty("", "Name", folderNames[id].ToString());
				}

				id = _Folders.MoveNextFolder();
			}

			_Folders.SaveUpdates();
		}

		/// <summary>
		/// Builds the path name by recursing to the parent first and joining the names with
		/// underscores. An id of 0, or one that cannot be found, ends the chain with an empty
		/// string. For example, folder B under A under the root gives "A" and then "A_B".
		/// </summary>
		private string GetFullName(long id, Folders tmpFolders)
		{
			
			if (id != 0 && tmpFolders.MoveToFolderById(id))
			{
				// The parent id is stored as text and must parse as a 64-bit integer, or
				// Convert.ToInt64 throws.
				long ParentID = Convert.ToInt64(tmpFolders.GetFolderAttribute("parentid"));
				String name = tmpFolders.GetFolderProperty("Name");
				String fullName = GetFullName(ParentID, tmpFolders);
				if (fullName.Length > 0)
					return fullName + "_" + name;
				else
					return name;
			}

			return "";

		}
	}
}
