/*
 * The new check wizard. Three steps: the check type (the categories and check types of
 * toolcfg_checktypes.xml), its parameters (the check type's page DLL, loaded from the home folder
 * and initialized with CheckEnvironment.NewCheckWizzard) and the target computers with the folder.
 * Finish creates one check per computer through the page's AddCheck, fills each with the check
 * defaults (DataUtils.SetCheckDefaultValues) and saves. Computers not yet counted in _HostsList
 * must fit within _MaxHosts. The owner reads _ComputersList and SelectedFolderId after OK.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using CommInterface;
using GarreNo;
using nsmcrmi;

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

		private CheckTypes _CheckTypes;
		private ICheckPlugin _Plugin;
		private string _PluginType = "";
		private int _Step;

		private System.Windows.Forms.Label lblStep;
		private System.Windows.Forms.Panel panelType;
		private System.Windows.Forms.TreeView treeTypes;
		private System.Windows.Forms.Label lblTypeDescription;
		private System.Windows.Forms.Panel panelPlugin;
		private System.Windows.Forms.Panel panelTarget;
		private System.Windows.Forms.Label lblComputer;
		private System.Windows.Forms.TextBox edComputer;
		private System.Windows.Forms.Button btnAddComputer;
		private System.Windows.Forms.ListBox lstComputers;
		private System.Windows.Forms.Button btnRemoveComputer;
		private System.Windows.Forms.Label lblFolder;
		private System.Windows.Forms.ComboBox cbFolder;
		private System.Windows.Forms.TextBox edNewFolder;
		private System.Windows.Forms.Button btnNewFolder;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnFinish;
		private System.Windows.Forms.Button btnCancel;

		/// <summary>A folder of the folder list: its id, shown by name.</summary>
		private class FolderItem
		{
			public long Id;
			public string Name;
			public FolderItem(long id, string name) { Id = id; Name = name; }
			public override string ToString() { return Name; }
		}

		public NewCheckWizzard()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblStep = new System.Windows.Forms.Label();
			this.panelType = new System.Windows.Forms.Panel();
			this.treeTypes = new System.Windows.Forms.TreeView();
			this.lblTypeDescription = new System.Windows.Forms.Label();
			this.panelPlugin = new System.Windows.Forms.Panel();
			this.panelTarget = new System.Windows.Forms.Panel();
			this.lblComputer = new System.Windows.Forms.Label();
			this.edComputer = new System.Windows.Forms.TextBox();
			this.btnAddComputer = new System.Windows.Forms.Button();
			this.lstComputers = new System.Windows.Forms.ListBox();
			this.btnRemoveComputer = new System.Windows.Forms.Button();
			this.lblFolder = new System.Windows.Forms.Label();
			this.cbFolder = new System.Windows.Forms.ComboBox();
			this.edNewFolder = new System.Windows.Forms.TextBox();
			this.btnNewFolder = new System.Windows.Forms.Button();
			this.btnBack = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnFinish = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblStep.Location = new System.Drawing.Point(10, 8);
			this.lblStep.Size = new System.Drawing.Size(560, 20);
			this.lblStep.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
			this.lblStep.Name = "lblStep";
			// Step 1: check type
			this.panelType.Location = new System.Drawing.Point(10, 32);
			this.panelType.Size = new System.Drawing.Size(560, 360);
			this.panelType.Name = "panelType";
			this.treeTypes.Location = new System.Drawing.Point(0, 0);
			this.treeTypes.Size = new System.Drawing.Size(560, 300);
			this.treeTypes.HideSelection = false;
			this.treeTypes.Name = "treeTypes";
			this.treeTypes.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeTypes_AfterSelect);
			this.treeTypes.DoubleClick += new System.EventHandler(this.btnNext_Click);
			this.lblTypeDescription.Location = new System.Drawing.Point(0, 306);
			this.lblTypeDescription.Size = new System.Drawing.Size(560, 50);
			this.lblTypeDescription.Name = "lblTypeDescription";
			this.panelType.Controls.AddRange(new System.Windows.Forms.Control[] {this.treeTypes, this.lblTypeDescription});
			// Step 2: the check type's page
			this.panelPlugin.Location = new System.Drawing.Point(10, 32);
			this.panelPlugin.Size = new System.Drawing.Size(560, 360);
			this.panelPlugin.Name = "panelPlugin";
			this.panelPlugin.Visible = false;
			// Step 3: computers and folder
			this.panelTarget.Location = new System.Drawing.Point(10, 32);
			this.panelTarget.Size = new System.Drawing.Size(560, 360);
			this.panelTarget.Name = "panelTarget";
			this.panelTarget.Visible = false;
			this.lblComputer.Location = new System.Drawing.Point(0, 4);
			this.lblComputer.Size = new System.Drawing.Size(400, 16);
			this.lblComputer.Text = "Computers the check runs against:";
			this.edComputer.Location = new System.Drawing.Point(0, 24);
			this.edComputer.Size = new System.Drawing.Size(440, 20);
			this.edComputer.Name = "edComputer";
			this.btnAddComputer.Location = new System.Drawing.Point(450, 22);
			this.btnAddComputer.Size = new System.Drawing.Size(100, 23);
			this.btnAddComputer.Name = "btnAddComputer";
			this.btnAddComputer.Text = "Add";
			this.btnAddComputer.Click += new System.EventHandler(this.btnAddComputer_Click);
			this.lstComputers.Location = new System.Drawing.Point(0, 52);
			this.lstComputers.Size = new System.Drawing.Size(440, 180);
			this.lstComputers.Name = "lstComputers";
			this.btnRemoveComputer.Location = new System.Drawing.Point(450, 52);
			this.btnRemoveComputer.Size = new System.Drawing.Size(100, 23);
			this.btnRemoveComputer.Name = "btnRemoveComputer";
			this.btnRemoveComputer.Text = "Remove";
			this.btnRemoveComputer.Click += new System.EventHandler(this.btnRemoveComputer_Click);
			this.lblFolder.Location = new System.Drawing.Point(0, 244);
			this.lblFolder.Size = new System.Drawing.Size(400, 16);
			this.lblFolder.Text = "Folder of the new checks:";
			this.cbFolder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFolder.Location = new System.Drawing.Point(0, 264);
			this.cbFolder.Size = new System.Drawing.Size(440, 21);
			this.cbFolder.Name = "cbFolder";
			this.edNewFolder.Location = new System.Drawing.Point(0, 296);
			this.edNewFolder.Size = new System.Drawing.Size(440, 20);
			this.edNewFolder.Name = "edNewFolder";
			this.btnNewFolder.Location = new System.Drawing.Point(450, 294);
			this.btnNewFolder.Size = new System.Drawing.Size(100, 23);
			this.btnNewFolder.Name = "btnNewFolder";
			this.btnNewFolder.Text = "New folder";
			this.btnNewFolder.Click += new System.EventHandler(this.btnNewFolder_Click);
			this.panelTarget.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.lblComputer, this.edComputer, this.btnAddComputer, this.lstComputers, this.btnRemoveComputer,
				this.lblFolder, this.cbFolder, this.edNewFolder, this.btnNewFolder});
			// Buttons
			this.btnBack.Location = new System.Drawing.Point(222, 402);
			this.btnBack.Size = new System.Drawing.Size(80, 23);
			this.btnBack.Name = "btnBack";
			this.btnBack.Text = "< Back";
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			this.btnNext.Location = new System.Drawing.Point(308, 402);
			this.btnNext.Size = new System.Drawing.Size(80, 23);
			this.btnNext.Name = "btnNext";
			this.btnNext.Text = "Next >";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			this.btnFinish.Location = new System.Drawing.Point(394, 402);
			this.btnFinish.Size = new System.Drawing.Size(80, 23);
			this.btnFinish.Name = "btnFinish";
			this.btnFinish.Text = "Finish";
			this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(490, 402);
			this.btnCancel.Size = new System.Drawing.Size(80, 23);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "Cancel";
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(580, 435);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.lblStep, this.panelType, this.panelPlugin, this.panelTarget,
				this.btnBack, this.btnNext, this.btnFinish, this.btnCancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "NewCheckWizzard";
			this.Text = "New Check";
			this.Load += new System.EventHandler(this.NewCheckWizzard_Load);
			this.Closed += new System.EventHandler(this.NewCheckWizzard_Closed);
		}

		/// <summary>
		/// Fills the check types under their categories, the computers from DefaultFolders and the
		/// folders (the owner's folder selected, else one new folder per computer).
		/// </summary>
		private void NewCheckWizzard_Load(object sender, System.EventArgs e)
		{
			_CheckTypes = new CheckTypes();
			WalkCheckTypes(_CheckTypes, new CheckTypeFound(AddCheckType));
			treeTypes.ExpandAll();
			if (treeTypes.Nodes.Count != 0)
				treeTypes.Nodes[0].EnsureVisible();

			AddComputers(lstComputers, DefaultFolders);

			cbFolder.Items.Add(new FolderItem(0, Strings.GetString("IDS_WIZ_FOLDER_PER_COMPUTER")));
			Folders folders = new Folders(_CrmiFolders);
			for (long id = folders.MoveFirstFolder(-1); id != 0; id = folders.MoveNextFolder())
			{
				int index = cbFolder.Items.Add(new FolderItem(id, folders.GetFolderProperty("Name")));
				if (id == FolderId)
					cbFolder.SelectedIndex = index;
			}
			if (cbFolder.SelectedIndex < 0)
				cbFolder.SelectedIndex = 0;

			ShowStep(0);
		}

		/// <summary>
		/// A category's node, or a check type's node (tagged with the type) under the last category.
		/// </summary>
		private void AddCheckType(string category, string type)
		{
			if (type == null)
				treeTypes.Nodes.Add(category);
			else
				treeTypes.Nodes[treeTypes.Nodes.Count - 1].Nodes.Add(_CheckTypes.GetCheckTypeProperty("CheckName")).Tag = type;
		}

		/// <summary>
		/// Told of a category (type null), then of each check type in it, the check types' cursor on
		/// that type.
		/// </summary>
		internal delegate void CheckTypeFound(string category, string type);

		/// <summary>
		/// Walks the categories and, under each, the check types that the check types know, in the
		/// order of toolcfg_checktypes.xml. The samples wizard lists its types here too.
		/// </summary>
		internal static void WalkCheckTypes(CheckTypes checkTypes, CheckTypeFound found)
		{
			CheckTypesCategory root = checkTypes.RootCategory;
			for (CheckTypesCategory cat = root.MoveFirstChild(); cat != null; cat = root.MoveNextChild())
			{
				// GetAttribute reads the child the cursor is on.
				string category = root.GetAttribute("name");
				found(category, null);
				for (CheckTypesCategory leaf = cat.MoveFirstChild(); leaf != null; leaf = cat.MoveNextChild())
				{
					string type = cat.GetAttribute("type");
					if (checkTypes.MoveCheckTypeByName(type) != 0)
						found(category, type);
				}
			}
		}

		private void NewCheckWizzard_Closed(object sender, System.EventArgs e)
		{
			panelPlugin.Controls.Clear();
		}

		private void ShowStep(int step)
		{
			_Step = step;
			panelType.Visible = step == 0;
			panelPlugin.Visible = step == 1;
			panelTarget.Visible = step == 2;
			btnBack.Enabled = step != 0;
			btnNext.Enabled = step != 2;
			btnFinish.Enabled = step == 2;
			lblStep.Text = Strings.GetString("IDS_WIZ_STEP" + step.ToString());
			if (step == 1 && _CheckTypes.MoveCheckTypeByName(_PluginType) != 0)
				lblStep.Text = _CheckTypes.GetCheckTypeProperty("CheckName") + ": " + _CheckTypes.GetTabPageProperty("PageTopDescription");
		}

		private void treeTypes_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			lblTypeDescription.Text = "";
			if (e.Node.Tag != null && _CheckTypes.MoveCheckTypeByName((string)e.Node.Tag) != 0)
				lblTypeDescription.Text = _CheckTypes.GetTabPageProperty("PageTopDescription");
		}

		private void btnBack_Click(object sender, System.EventArgs e)
		{
			ShowStep(_Step - 1);
		}

		/// <summary>
		/// From the type step: loads the chosen type's page (again only when the type changed).
		/// From the page step: the page must accept its data.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			if (_Step == 0)
			{
				TreeNode node = treeTypes.SelectedNode;
				if (node == null || node.Tag == null)
				{
					MessageBox.Show(this, Strings.GetString("IDS_WIZ_SELECT_TYPE"), Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				if ((string)node.Tag != _PluginType && !LoadPlugin((string)node.Tag))
					return;
				ShowStep(1);
			}
			else if (_Step == 1)
			{
				if (!_Plugin.ValidateData(false))
					return;
				ShowStep(2);
			}
		}

		/// <summary>
		/// Loads the page DLL of the check type (AdvPage when the settings ask for it and the type
		/// has one, else TabPageDll) from the home folder, as CheckProperties does for a stored check.
		/// </summary>
		private bool LoadPlugin(string checkType)
		{
			try
			{
				_CheckTypes.MoveCheckTypeByName(checkType);
				string path = _CheckTypes.GetCheckTypeProperty("TabPageDll");
				if (DefSettings != null && DefSettings.GetString("UseAdvancedPage") == "1" && _CheckTypes.GetCheckTypeProperty("AdvPage").Length != 0)
					path = _CheckTypes.GetCheckTypeProperty("AdvPage");

				ICheckPlugin plugin = CreatePage(path, CheckEnvironment.NewCheckWizzard, checkType, 0, _CrmiRules, _CheckTypes);
				if (plugin != null)
				{
					panelPlugin.Controls.Clear();
					plugin.PluginControl.Dock = DockStyle.Fill;
					panelPlugin.Controls.Add(plugin.PluginControl);
					_Plugin = plugin;
					_PluginType = checkType;
					return true;
				}
			}
			catch (Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, ex.Message);
			}
			MessageBox.Show(this, Strings.GetFormatedString("IDS_WIZ_PAGE_NOT_LOADED", checkType), Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			return false;
		}

		/// <summary>
		/// The first page type that the DLL (a file in the home folder) holds, initialized; null when
		/// it holds none. The samples wizard makes its pages here too.
		/// </summary>
		internal static ICheckPlugin CreatePage(string path, CheckEnvironment environment, string checkType, long checkId, Rules rules, CheckTypes checkTypes)
		{
			Assembly pluginAssembly = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(typeof(NewCheckWizzard).Assembly.Location), path));
			foreach (Type type in pluginAssembly.GetTypes())
			{
				if (type.IsPublic && !type.IsAbstract && type.GetInterface("CommInterface.ICheckPlugin", true) != null)
				{
					ICheckPlugin plugin = (ICheckPlugin)Activator.CreateInstance(type);
					plugin.Initialize(environment, checkType, checkId, rules, checkTypes);
					return plugin;
				}
			}
			return null;
		}

		private void btnAddComputer_Click(object sender, System.EventArgs e)
		{
			AddComputers(lstComputers, edComputer.Text.Trim());
			edComputer.Text = "";
		}

		private void btnRemoveComputer_Click(object sender, System.EventArgs e)
		{
			RemoveComputer(lstComputers);
		}

		/// <summary>
		/// Adds the computers that the list does not hold yet, empty names skipped. The samples
		/// wizard's list too.
		/// </summary>
		internal static void AddComputers(ListBox list, params string[] computers)
		{
			if (computers == null)
				return;
			foreach (string computer in computers)
			{
				if (computer != null && computer.Length != 0 && !list.Items.Contains(computer))
					list.Items.Add(computer);
			}
		}

		/// <summary>Removes the selected computer from the list. The samples wizard's list too.</summary>
		internal static void RemoveComputer(ListBox list)
		{
			if (list.SelectedIndex >= 0)
				list.Items.RemoveAt(list.SelectedIndex);
		}

		/// <summary>
		/// A new folder at the root, aimed at the first computer, through DataUtils.AddNewFolder
		/// (an existing folder of that name and computer is reused); it becomes the chosen folder.
		/// </summary>
		private void btnNewFolder_Click(object sender, System.EventArgs e)
		{
			string name = edNewFolder.Text.Trim();
			if (name.Length == 0)
				return;
			string computer = lstComputers.Items.Count != 0 ? (string)lstComputers.Items[0] : "";
			long id = DataUtils.AddNewFolder(_CrmiFolders, name, computer);
			if (id == 0)
				return;
			foreach (FolderItem item in cbFolder.Items)
			{
				if (item.Id == id)
				{
					cbFolder.SelectedItem = item;
					return;
				}
			}
			cbFolder.SelectedIndex = cbFolder.Items.Add(new FolderItem(id, name));
			edNewFolder.Text = "";
		}

		/// <summary>
		/// Creates the checks: the host limit first, then the folders (the chosen one, or one per
		/// computer), the page's AddCheck, the check defaults, and one save.
		/// </summary>
		private void btnFinish_Click(object sender, System.EventArgs e)
		{
			string[] computers = new string[lstComputers.Items.Count];
			lstComputers.Items.CopyTo(computers, 0);
			if (computers.Length == 0)
			{
				MessageBox.Show(this, Strings.GetString("IDS_WIZ_NO_COMPUTER"), Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (!DataUtils.HostsAllowed(_HostsList, _MaxHosts, computers))
			{
				MessageBox.Show(this, Strings.GetFormatedString("IDS_LICENSE_EXCEEDED", _MaxHosts), Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			try
			{
				long folderId = ((FolderItem)cbFolder.SelectedItem).Id;
				long[] foldersIds;
				if (folderId == 0)
				{
					foldersIds = DataUtils.AddFoldersForHosts(_CrmiFolders, NestedFoldersEnabled ? FolderId : 0, computers, null);
				}
				else
				{
					foldersIds = new long[computers.Length];
					for (int i = 0; i < computers.Length; i++)
						foldersIds[i] = folderId;
				}

				long[] checksIds = _Plugin.AddCheck(computers, foldersIds);
				SetDefaults(_CrmiRules, _CrmiFolders, new RuleDefaults(), checksIds, computers, foldersIds);
				_CrmiRules.SaveUpdates();

				_ComputersList = new ArrayList(computers);
				SelectedFolderId = foldersIds[0].ToString();
				DialogResult = DialogResult.OK;
				Close();
			}
			catch (Exception ex)
			{
				GFILog.LogEntry(GFILogType.Error, ex.Message);
				MessageBox.Show(this, ex.Message, Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Gives each new check (checksIds[i], made for computers[i] in foldersIds[i]) the check
		/// defaults. The samples wizard's checks too.
		/// </summary>
		internal static void SetDefaults(Rules rules, Folders folders, RuleDefaults defaults, long[] checksIds, string[] computers, long[] foldersIds)
		{
			for (int i = 0; i < checksIds.Length; i++)
			{
				// The check takes its computer from its folder when the folder aims at it.
				bool inherit = folders.MoveToFolderById(foldersIds[i]) &&
					string.Compare(folders.GetFolderProperty("TargetComputer"), computers[i], true) == 0;
				if (rules.MoveToRuleById(checksIds[i]))
					DataUtils.SetCheckDefaultValues(rules, defaults, checksIds[i], computers[i], inherit);
			}
		}
	}
}
