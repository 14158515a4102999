/*
 * The new check wizard: only the members OnNewRule uses, so the checks list builds. The wizard
 * itself (check type, its page, computers, folder) is the work of [rules-wizards].
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace monitoringRules
{
	public class NewCheckWizzard : System.Windows.Forms.Form
	{
		public nsmcrmi.Settings DefSettings;
		public nsmcrmi.Rules _CrmiRules;
		public nsmcrmi.Folders _CrmiFolders;
		public Hashtable _HostsList;
		public int _MaxHosts;
		public bool NestedFoldersEnabled;
		public string[] DefaultFolders;
		public long FolderId;
		public string FolderName = "";
		public nsmcrmi.ResStrings Strings;
		public ArrayList _ComputersList;
		public string SelectedFolderId = "";
	}
}
