/*
 * Sub-dialog of the check and folder dialogs (Dependencies tab): the folder tree with its checks;
 * the checks ticked are returned in SelectedIds. The checks being edited (CheckId, ChecksIds) and,
 * for a folder, the checks directly in it (FolderId) are not offered.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace monitoringRules
{
	/// <summary>
	/// Ids of the ticked checks are collected when OK is clicked and read afterwards through
	/// SelectedIds.
	/// </summary>
	public class ChecksDependencies : Form
	{
		public long CheckId = -1;
		public long[] ChecksIds = null;
		/// <summary>
		/// Only the checks directly in this folder are hidden. The folder node and its subfolders
		/// are still listed.
		/// </summary>
		public long FolderId = -1;
		private TreeView treeChecks;
		private Button okButton, cancelButton;
		private ArrayList _SelectedIds = new ArrayList();

		/// <summary>Ids (long) of the checks ticked when OK was pressed.</summary>
		public ArrayList SelectedIds
		{
			get { return _SelectedIds; }
		}

		public ChecksDependencies()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ChecksDependencies));
			treeChecks = new TreeView();
			treeChecks.CheckBoxes = true;
			treeChecks.SetBounds(8, 8, 330, 300);
			okButton = NotificationSettings.NewButton(resources, "okButton", 182, 316);
			okButton.DialogResult = DialogResult.OK;
			// The Click handler runs before ShowDialog returns, so SelectedIds is already filled
			// when the caller sees OK.
			okButton.Click += new EventHandler(okButton_Click);
			cancelButton = NotificationSettings.NewButton(resources, "cancelButton", 263, 316);
			cancelButton.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] { treeChecks, okButton, cancelButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;
			ClientSize = new Size(346, 348);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = resources.GetString("$this.Text");
			Load += new EventHandler(ChecksDependencies_Load);
		}

		private void ChecksDependencies_Load(object sender, EventArgs e)
		{
			// Clearing first lets the same instance be shown again without duplicating the tree.
			treeChecks.Nodes.Clear();
			// Folder id 0 starts at the top level. One Rules object is shared by the whole
			// recursion.
			AddFolders(treeChecks.Nodes, new nsmcrmi.Folders(), new nsmcrmi.Rules(), 0);
			treeChecks.ExpandAll();
		}

		private void AddFolders(TreeNodeCollection nodes, nsmcrmi.Folders folders, nsmcrmi.Rules rules, long parentId)
		{
			// A returned id of 0 ends the enumeration.
			for (long id = folders.MoveFirstFolder(parentId); id != 0; id = folders.MoveNextFolder())
			{
				TreeNode folder = nodes.Add(folders.GetFolderProperty("Name"));
				// Subfolders are added before the folder's own checks, so they come first under
				// the node.
				AddFolders(folder.Nodes, new nsmcrmi.Folders(folders), rules, id);
				if (id == FolderId)
					continue;
				// The filter is set after the recursive call, because that call leaves it pointing
				// at the last subfolder.
				rules.FilterFolderId = id;
				for (long ruleId = rules.MoveFirstRule(); ruleId != 0; ruleId = rules.MoveNextRule())
				{
					if (ruleId == CheckId || (ChecksIds != null && Array.IndexOf(ChecksIds, ruleId) >= 0))
						continue;
					TreeNode check = folder.Nodes.Add(rules.GetRuleProperty("Name"));
					// Only check nodes get a Tag, so Collect skips folder nodes even when they are
					// ticked.
					check.Tag = ruleId;
				}
			}
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// Clearing first keeps only the current ticks.
			_SelectedIds.Clear();
			Collect(treeChecks.Nodes);
		}

		private void Collect(TreeNodeCollection nodes)
		{
			foreach (TreeNode node in nodes)
			{
				if (node.Checked && node.Tag is long)
					_SelectedIds.Add((long)node.Tag);
				// Children are visited whether or not the parent is ticked, because ticking a
				// folder does not tick its checks.
				Collect(node.Nodes);
			}
		}
	}
}
