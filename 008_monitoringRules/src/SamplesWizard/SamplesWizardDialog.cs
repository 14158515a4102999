/*
 * The samples wizard: only the members StartSamplesWizard and DataUtils use, so the checks list
 * builds. The wizard itself (pages, sample checks, progress) is the work of [rules-wizards].
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace monitoringRules.SamplesWizard
{
	public delegate void OnCreateProgressEvent(int status, string text, int percent);

	public class SamplesWizardDialog : System.Windows.Forms.Form
	{
		public nsmcrmi.ResStrings Strings;
		public Hashtable _HostsList;
		public int _MaxHosts;
		public nsmcrmi.Folders _CrmiFolders;
		public long SelectedParentFolder;
		public bool NestedFoldersEnabled;
		public string[] DefaultFolders;
		public string SelectedFolderId = "";
	}
}
