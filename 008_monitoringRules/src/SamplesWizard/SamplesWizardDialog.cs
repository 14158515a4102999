/*
 * The samples wizard: a batch of checks made from the sample defaults of the chosen check types
 * (SampleDefaults in toolcfg_checktypes.xml), one per type for each computer given, each computer's
 * checks in a folder of its own under SelectedParentFolder (DataUtils.AddFoldersForHosts). The
 * checks are made by their type's page (AddCheck) holding the sample values, then take the check
 * defaults (DataUtils.SetCheckDefaultValues). Progress shows below the lists.
 * Computers not yet counted in _HostsList must fit within _MaxHosts.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;

using CommInterface;
using GarreNo;
using nsmcrmi;

namespace monitoringRules.SamplesWizard
{
	/// <summary>What a progress report is about.</summary>
	public enum ResourceStatus
	{
		nshsmonLoading = 1
	}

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

		private CheckTypes _CheckTypes;
		private ArrayList _Types = new ArrayList();

		private System.Windows.Forms.Label lblComputer;
		private System.Windows.Forms.TextBox edComputer;
		private System.Windows.Forms.Button btnAddComputer;
		private System.Windows.Forms.ListBox lstComputers;
		private System.Windows.Forms.Button btnRemoveComputer;
		private System.Windows.Forms.Label lblChecks;
		private System.Windows.Forms.CheckedListBox lstChecks;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Label lblProgress;
		private System.Windows.Forms.Button btnCreate;
		private System.Windows.Forms.Button btnCancel;

		public SamplesWizardDialog()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblComputer = new System.Windows.Forms.Label();
			this.edComputer = new System.Windows.Forms.TextBox();
			this.btnAddComputer = new System.Windows.Forms.Button();
			this.lstComputers = new System.Windows.Forms.ListBox();
			this.btnRemoveComputer = new System.Windows.Forms.Button();
			this.lblChecks = new System.Windows.Forms.Label();
			this.lstChecks = new System.Windows.Forms.CheckedListBox();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.lblProgress = new System.Windows.Forms.Label();
			this.btnCreate = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblComputer.Location = new System.Drawing.Point(10, 10);
			this.lblComputer.Size = new System.Drawing.Size(440, 16);
			this.lblComputer.Text = "Computers to monitor (each gets a folder of its own):";
			this.edComputer.Location = new System.Drawing.Point(10, 30);
			this.edComputer.Size = new System.Drawing.Size(440, 20);
			this.edComputer.Name = "edComputer";
			this.btnAddComputer.Location = new System.Drawing.Point(460, 28);
			this.btnAddComputer.Size = new System.Drawing.Size(100, 23);
			this.btnAddComputer.Name = "btnAddComputer";
			this.btnAddComputer.Text = "Add";
			this.btnAddComputer.Click += new System.EventHandler(this.btnAddComputer_Click);
			this.lstComputers.Location = new System.Drawing.Point(10, 58);
			this.lstComputers.Size = new System.Drawing.Size(440, 95);
			this.lstComputers.Name = "lstComputers";
			this.btnRemoveComputer.Location = new System.Drawing.Point(460, 58);
			this.btnRemoveComputer.Size = new System.Drawing.Size(100, 23);
			this.btnRemoveComputer.Name = "btnRemoveComputer";
			this.btnRemoveComputer.Text = "Remove";
			this.btnRemoveComputer.Click += new System.EventHandler(this.btnRemoveComputer_Click);
			this.lblChecks.Location = new System.Drawing.Point(10, 162);
			this.lblChecks.Size = new System.Drawing.Size(440, 16);
			this.lblChecks.Text = "Sample checks to create for each computer:";
			this.lstChecks.CheckOnClick = true;
			this.lstChecks.Location = new System.Drawing.Point(10, 182);
			this.lstChecks.Size = new System.Drawing.Size(550, 184);
			this.lstChecks.Name = "lstChecks";
			this.progressBar.Location = new System.Drawing.Point(10, 376);
			this.progressBar.Size = new System.Drawing.Size(550, 16);
			this.progressBar.Name = "progressBar";
			this.lblProgress.Location = new System.Drawing.Point(10, 396);
			this.lblProgress.Size = new System.Drawing.Size(550, 16);
			this.lblProgress.Name = "lblProgress";
			this.btnCreate.Location = new System.Drawing.Point(374, 420);
			this.btnCreate.Size = new System.Drawing.Size(90, 23);
			this.btnCreate.Name = "btnCreate";
			this.btnCreate.Text = "Create";
			this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(470, 420);
			this.btnCancel.Size = new System.Drawing.Size(90, 23);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "Cancel";
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(570, 453);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.lblComputer, this.edComputer, this.btnAddComputer, this.lstComputers, this.btnRemoveComputer,
				this.lblChecks, this.lstChecks, this.progressBar, this.lblProgress, this.btnCreate, this.btnCancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "SamplesWizardDialog";
			this.Text = "New Batch of Checks";
			this.Load += new System.EventHandler(this.SamplesWizardDialog_Load);
		}

		/// <summary>
		/// The check types that have sample defaults, under their categories; the computers from
		/// DefaultFolders (empty slots skipped).
		/// </summary>
		private void SamplesWizardDialog_Load(object sender, System.EventArgs e)
		{
			_CheckTypes = new CheckTypes();
			NewCheckWizzard.WalkCheckTypes(_CheckTypes, new NewCheckWizzard.CheckTypeFound(AddCheckType));
			NewCheckWizzard.AddComputers(lstComputers, DefaultFolders);
		}

		/// <summary>A check type that has sample defaults, listed after its category.</summary>
		private void AddCheckType(string category, string type)
		{
			if (type != null && SampleDefaults(type).Count != 0)
			{
				_Types.Add(type);
				lstChecks.Items.Add(category + ": " + _CheckTypes.GetCheckTypeProperty("CheckName"));
			}
		}

		/// <summary>The SampleDefaults values of a check type, by property name.</summary>
		private static XmlNodeList SampleDefaults(string type)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(new GlobalConfig().DataFolder + "\\toolcfg_checktypes.xml");
			return doc.SelectNodes("NSMConfiguration/Configuration[@Section=\"ChecksDefinitions\"]/Checks/Check[@type=\"" + type + "\"]/SampleDefaults/*");
		}

		private void btnAddComputer_Click(object sender, System.EventArgs e)
		{
			NewCheckWizzard.AddComputers(lstComputers, edComputer.Text.Trim());
			edComputer.Text = "";
		}

		private void btnRemoveComputer_Click(object sender, System.EventArgs e)
		{
			NewCheckWizzard.RemoveComputer(lstComputers);
		}

		private void OnProgress(int status, string text, int percent)
		{
			lblProgress.Text = text;
			progressBar.Value = Math.Max(0, Math.Min(100, percent));
			lblProgress.Refresh();
			progressBar.Refresh();
		}

		private void btnCreate_Click(object sender, System.EventArgs e)
		{
			string[] computers = new string[lstComputers.Items.Count];
			lstComputers.Items.CopyTo(computers, 0);
			if (computers.Length == 0 || lstChecks.CheckedIndices.Count == 0)
			{
				MessageBox.Show(this, Strings.GetString("IDS_WIZ_NO_SAMPLES"), Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (!DataUtils.HostsAllowed(_HostsList, _MaxHosts, computers))
			{
				MessageBox.Show(this, Strings.GetFormatedString("IDS_LICENSE_EXCEEDED", _MaxHosts), Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			btnCreate.Enabled = false;
			Cursor = Cursors.WaitCursor;
			try
			{
				long[] foldersIds = DataUtils.AddFoldersForHosts(_CrmiFolders, SelectedParentFolder, computers, new OnCreateProgressEvent(OnProgress));

				Rules rules = new Rules();
				RuleDefaults defaults = new RuleDefaults();
				int done = 0;
				foreach (int index in lstChecks.CheckedIndices)
				{
					string type = (string)_Types[index];
					OnProgress((int)ResourceStatus.nshsmonLoading, Strings.GetFormatedString("IDS_WIZ_CREATE_SAMPLE", lstChecks.Items[index]), (done++ * 100) / lstChecks.CheckedIndices.Count);
					CreateSamples(type, rules, defaults, computers, foldersIds);
				}
				rules.SaveUpdates();
				OnProgress((int)ResourceStatus.nshsmonLoading, Strings.GetString("IDS_WIZ_DONE"), 100);

				if (foldersIds.Length != 0 && foldersIds[0] != 0)
					SelectedFolderId = foldersIds[0].ToString();
				DialogResult = DialogResult.OK;
				Close();
			}
			catch (Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, ex.Message);
				MessageBox.Show(this, ex.Message, Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			Cursor = Cursors.Default;
			btnCreate.Enabled = true;
		}

		/// <summary>
		/// One check of the type per computer, made by the type's page with the sample values: the
		/// page first makes a check that takes the sample values, opens that check as its
		/// properties (so that the page holds them and names the checks after them), and makes the
		/// checks from it; the first check is then removed. Each check takes the check defaults and
		/// its computer from a folder aimed at it.
		/// </summary>
		private void CreateSamples(string type, Rules rules, RuleDefaults defaults, string[] computers, long[] foldersIds)
		{
			long sampleId = Page(type, CheckEnvironment.NewCheckWizzard, 0, rules).AddCheck(new string[] {computers[0]}, new long[] {foldersIds[0]})[0];
			if (sampleId == 0)
				throw new Exception(Strings.GetFormatedString("IDS_WIZ_PAGE_NOT_LOADED", type));
			rules.MoveToRuleById(sampleId);
			foreach (XmlNode sample in SampleDefaults(type))
				rules.SetCheckProperty(sample.Name, sample.InnerText);
			ICheckPlugin plugin = Page(type, CheckEnvironment.PropertyPage, sampleId, rules);
			rules.DeleteCheck(sampleId);

			NewCheckWizzard.SetDefaults(rules, _CrmiFolders, defaults, plugin.AddCheck(computers, foldersIds), computers, foldersIds);
		}

		/// <summary>The check type's page (its TabPageDll in the home folder), initialized.</summary>
		private ICheckPlugin Page(string type, CheckEnvironment environment, long checkId, Rules rules)
		{
			_CheckTypes.MoveCheckTypeByName(type);
			ICheckPlugin plugin = NewCheckWizzard.CreatePage(_CheckTypes.GetCheckTypeProperty("TabPageDll"), environment, type, checkId, rules, _CheckTypes);
			if (plugin == null)
				throw new Exception(Strings.GetFormatedString("IDS_WIZ_PAGE_NOT_LOADED", type));
			return plugin;
		}
	}
}
