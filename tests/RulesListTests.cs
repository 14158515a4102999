/*
 * Exercises the monitoring checks plug-in against its stored data. Each test instance saves three
 * folders and three checks, builds the plug-in with a Recorder as its framework, and hosts the
 * plug-in's control on a shown form. Tests drive the control the way the console would: OnRequest
 * calls, simulated keys, column clicks and label edits, plus members reached by name. They then
 * check both the ListView rows and what fresh Rules and Folders objects read back from storage.
 * Nothing here deletes the saved folders and checks, so the random tag keeps each instance's names
 * apart. Recorder collects the nodes, panes, deletions, renames and selections the control
 * reports.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CommInterface;
using monitoringRules;
using nsmcrmi;
using Xunit;
using static Tests.Helpers;
using static Tests.Hidden;

namespace Tests
{
	/// <summary>
	/// The monitoring checks plug-in (008) joined as the console joins it: its control on a form,
	/// the console's requests through IPlugin.OnRequest, the list's own events. The licence library
	/// refuses every key, so the jobs behind the licence check are called past it.
	/// </summary>
	public class RulesListTests : IDisposable
	{
		/// <summary>
		/// Six hex characters of a fresh GUID, appended to folder and host names so this instance's
		/// rows can be told from those left by earlier instances in the same data files.
		/// </summary>
		readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
		readonly Recorder console = new Recorder();
		readonly IPlugin plugin;
		readonly MonitoringRulesControl control;
		readonly Form form = new Form();
		/// <summary>
		/// The control's rulesList, fetched once the form has shown; Row and Select work on its
		/// VirtualListSize and Items.
		/// </summary>
		readonly ListView list;
		/// <summary>
		/// Stored ids: top with sub below it, and other at the root; checks disk and exchange sit
		/// in top, and web sits in sub.
		/// </summary>
		readonly long top, sub, other, disk, exchange, web;

		public RulesListTests()
		{
			// Folders are saved before any check is added, because each check's parent attribute
			// holds a folder id taken from here.
			Folders folders = new Folders();
			top = NewFolder(folders, "Servers" + tag, 0, "srv1" + tag);
			sub = NewFolder(folders, "Web" + tag, top, "web1" + tag);
			other = NewFolder(folders, "Other" + tag, 0, "other" + tag);
			folders.SaveUpdates();
			Rules rules = new Rules();
			// disk and web are saved enabled ("1") and exchange disabled ("0"); exchange aims at
			// srv2, a host its folder does not target.
			disk = NewCheck(rules, "Disk C", "dirsize", top, "srv1" + tag, "1");
			exchange = NewCheck(rules, "Exchange", "exchange", top, "srv2" + tag, "0");
			web = NewCheck(rules, "Web root", "dirsize", sub, "web1" + tag, "1");
			rules.SaveUpdates();

			// The framework and PluginID are set before PluginControl is read; Text looks strings
			// up under the same module id, monChecks.
			plugin = new MonitoringRulesPlugin();
			plugin.Framework = console;
			plugin.PluginID = "monChecks";
			control = (MonitoringRulesControl)plugin.PluginControl;
			control.Dock = DockStyle.Fill;
			form.Size = new Size(800, 400);
			form.Controls.Add(control);
			// Showing the form and pumping messages lets the control create its handles before the
			// list is fetched and rows are selected.
			form.Show();
			Application.DoEvents();
			list = Field<ListView>(control, "rulesList");
		}

		public void Dispose()
		{
			form.Dispose();
		}

		/// <summary>
		/// Adds a folder under parentId (0 is the root) that aims at host, with its target group
		/// marked not inherited; nothing is written until the caller calls SaveUpdates.
		/// </summary>
		static long NewFolder(Folders folders, string name, long parentId, string host)
		{
			long id = folders.AddFolder();
			folders.SetFolderProperty("", "Name", name);
			folders.SetFolderAttribute("parentid", parentId.ToString());
			folders.SetFolderProperty("TargetComputerGroup", "TargetComputer", host);
			folders.SetGroupProperty("TargetComputerGroup", "inherited", "0");
			return id;
		}

		/// <summary>
		/// FilterType is set before AddRule so the new check gets that type; enabled is the stored
		/// string "1" or "0" that the Enabled assertions read back.
		/// </summary>
		static long NewCheck(Rules rules, string name, string type, long folderId, string host, string enabled)
		{
			rules.FilterType = type;
			long id = rules.AddRule();
			rules.SetRuleAttribute("parent", folderId.ToString());
			rules.SetRuleProperty("", "Name", name);
			rules.SetRuleProperty("", "Enabled", enabled);
			rules.SetRuleProperty("TargetComputerGroup", "TargetComputer", host);
			rules.SetGroupProperty("TargetComputerGroup", "inherited", "0");
			return id;
		}

		/// <summary>
		/// Resource string of the monChecks module, so the expected texts match whatever the
		/// resources hold.
		/// </summary>
		static string Text(string id)
		{
			ResStrings strings = new ResStrings();
			strings.SetModule("monChecks");
			return strings.GetString(id);
		}

		/// <summary>
		/// The console's refreshInfo request, which fills the list with the contents of folderId; 0
		/// shows the root.
		/// </summary>
		void Show(long folderId)
		{
			plugin.OnRequest(null, "refreshInfo", folderId.ToString());
		}

		/// <summary>
		/// Replaces the selection with the given row indices; focusing the list and pumping
		/// messages lets it raise its selection events before the next step.
		/// </summary>
		void Select(params int[] rows)
		{
			list.SelectedIndices.Clear();
			foreach (int row in rows)
				list.Items[row].Selected = true;
			list.Focus();
			Application.DoEvents();
		}

		/// <summary>
		/// Index of the first row whose text equals name, or -1 if there is none; the loop is
		/// bounded by VirtualListSize because the list is virtual.
		/// </summary>
		int Row(string name)
		{
			for (int i = 0; i < list.VirtualListSize; i++)
				if (list.Items[i].Text == name)
					return i;
			return -1;
		}

		/// <summary>
		/// Calls the list's OnKeyDown with the key, so shortcuts reach the control's handlers
		/// without a real keystroke.
		/// </summary>
		void Press(Keys key)
		{
			Call(list, "OnKeyDown", new KeyEventArgs(key));
		}

		/// <summary>
		/// Fresh Rules loaded from storage, asserting the check exists, so the caller reads saved
		/// values rather than the control's copy.
		/// </summary>
		static Rules Stored(long checkId)
		{
			Rules rules = new Rules();
			Assert.True(rules.MoveToRuleById(checkId));
			return rules;
		}

		static bool FolderStored(long folderId)
		{
			return new Folders().MoveToFolderById(folderId);
		}

		/// <summary>
		/// Payload used for the clipboard and for drags; FolderID is top, the folder the items come
		/// from in these tests.
		/// </summary>
		CheckData Data(bool copy, long[] checks, long[] folders)
		{
			CheckData data = new CheckData();
			data.IsCopy = copy;
			data.FolderID = top.ToString();
			data.ChecksIDs = checks;
			data.FoldersIDs = folders;
			return data;
		}

		/// <summary>
		/// Stores the payload in a DataObject keyed by its type, which is what QueryDrag and OnDrop
		/// receive.
		/// </summary>
		DataObject Dragged(bool copy, long[] checks, long[] folders)
		{
			DataObject data = new DataObject();
			data.SetData(typeof(CheckData), Data(copy, checks, folders));
			return data;
		}

		[Fact]
		public void TreeShowsEveryFolderUnderItsParentNode()
		{
			// Node strings read parent/id/name: root folders hang under the plug-in id monChecks,
			// and subfolders hang under their parent's id.
			plugin.OnRequest(null, "addSubNodes");
			Assert.Contains("monChecks/" + top + "/Servers" + tag, console.Nodes);
			Assert.Contains(top + "/" + sub + "/Web" + tag, console.Nodes);
		}

		[Fact]
		public void FolderListsItsSubfoldersAndChecksSortedByTheClickedColumn()
		{
			// For top, the subfolder row comes first, then checks by name; "Folder size" is what
			// the dirsize type shows, and SPECIFIED_IN_CHECK marks a target that is not inherited.
			Show(top);
			Assert.Equal(3, list.VirtualListSize);
			Assert.Equal("Web" + tag, list.Items[0].Text);
			Assert.Equal(Text("IDS_Type_Folder"), list.Items[0].SubItems[1].Text);
			Assert.Equal("Disk C", list.Items[1].Text);
			Assert.Equal("Folder size", list.Items[1].SubItems[1].Text);
			Assert.Equal(Text("IDS_ENABLED"), list.Items[1].SubItems[2].Text);
			Assert.Equal(Text("IDS_DISABLED"), list.Items[2].SubItems[2].Text);
			Assert.Equal(Text("IDS_SPECIFIED_IN_CHECK"), list.Items[1].SubItems[3].Text);
			// Pane 0 counts the rows shown: one folder and two checks.
			Assert.Equal("1 folders, 2 checks", console.Panes[0]);
			Assert.StartsWith("Licensed computers: ", console.Panes[2]);

			// The name column is sorted already: a second click turns it round, folders first.
			Call(list, "OnColumnClick", new ColumnClickEventArgs(0));
			Assert.Equal("Web" + tag, list.Items[0].Text);
			Assert.Equal("Exchange", list.Items[1].Text);
			// Column 2 is the status: Exchange (disabled) sorts before Disk C (enabled), and the
			// folder row stays first.
			Call(list, "OnColumnClick", new ColumnClickEventArgs(2));
			Assert.Equal("Exchange", list.Items[1].Text);
			Assert.Equal("Disk C", list.Items[2].Text);
		}

		[Fact]
		public void RefreshRequestsReloadTheFilesAndRebuildTheTree()
		{
			// The tree and the list are built first so the refreshes below have nodes and rows to
			// replace.
			plugin.OnRequest(null, "addSubNodes");
			Show(top);
			// Changes are saved behind the control's back through separate Rules and Folders
			// objects, as another tool would save them.
			Rules rules = Stored(disk);
			rules.SetRuleProperty("", "Name", "Disk D");
			rules.SaveUpdates();
			Folders folders = new Folders();
			long added = NewFolder(folders, "Mail" + tag, top, "mail" + tag);
			folders.SaveUpdates();

			// From the groups plug-in: new data objects only.
			plugin.OnRequest(plugin, "refreshObj");
			Show(top);
			Assert.True(Row("Disk D") > 0);
			// Four rows: Web, the new Mail folder and the two checks.
			Assert.Equal(4, list.VirtualListSize);

			// From the licensing plug-in: every folder node goes and comes back from the file.
			plugin.OnRequest(plugin, "fullRefresh");
			Assert.Contains(top.ToString(), console.Deleted);
			Assert.Contains(sub.ToString(), console.Deleted);
			Assert.Contains(top + "/" + added + "/Mail" + tag, console.Nodes);
			// Recorder keeps every node ever added: one from addSubNodes and one from the rebuild,
			// so the rebuild added top once.
			Assert.Equal(2, CountOf(console.Nodes, "monChecks/" + top + "/"));
		}

		/// <summary>
		/// Number of recorded nodes that contain part anywhere in their text.
		/// </summary>
		static int CountOf(List<string> nodes, string part)
		{
			int n = 0;
			foreach (string node in nodes)
				if (node.IndexOf(part) >= 0) n++;
			return n;
		}

		[Fact]
		public void RenameInPlaceSavesValidNamesOnly()
		{
			Show(top);
			// Edits arrive through OnAfterLabelEdit with the row index and the new label, as the
			// list raises them after an in-place edit.
			Call(list, "OnAfterLabelEdit", new LabelEditEventArgs(Row("Disk C"), "Disk E"));
			Assert.Equal("Disk E", Stored(disk).GetRuleProperty("Name"));
			Assert.Equal("Disk E", list.Items[Row("Disk E")].Text);

			// Empty: ignored. Taken by another check of the folder: refused with a warning.
			Call(list, "OnAfterLabelEdit", new LabelEditEventArgs(Row("Disk E"), " "));
			// "exchange " differs from Exchange in case and a trailing space yet is refused, so
			// names are compared trimmed and case-insensitively.
			ArrayList boxes = Answering(DialogResult.OK, () => Call(list, "OnAfterLabelEdit", new LabelEditEventArgs(Row("Disk E"), "exchange ")));
			Assert.Equal(new object[] { Text("IDS_ERR_CHECK_EXIST") }, boxes.ToArray());
			Assert.Equal("Disk E", Stored(disk).GetRuleProperty("Name"));

			// Renaming a folder row renames the stored folder and its tree node.
			Call(list, "OnAfterLabelEdit", new LabelEditEventArgs(Row("Web" + tag), "Www" + tag));
			Folders folders = new Folders();
			folders.MoveToFolderById(sub);
			Assert.Equal("Www" + tag, folders.GetFolderProperty("Name"));
			Assert.Contains(sub + "/Www" + tag, console.Renamed);
		}

		[Fact]
		public void DeleteRemovesSelectedChecksAndFolders()
		{
			Show(top);
			Select(Row("Exchange"));
			// Answering Yes confirms the delete prompt.
			Answering(DialogResult.Yes, () => Press(Keys.Delete));
			Assert.False(new Rules().MoveToRuleById(exchange));
			Assert.Equal(2, list.VirtualListSize);

			Select(Row("Web" + tag));
			// Deleting a folder also deletes the check inside it (web) and its tree node; disk, in
			// the parent folder, stays.
			Answering(DialogResult.Yes, () => Press(Keys.Delete));
			Assert.False(FolderStored(sub));
			Assert.False(new Rules().MoveToRuleById(web));
			Assert.Contains(sub.ToString(), console.Deleted);
			Assert.True(new Rules().MoveToRuleById(disk));
		}

		[Fact]
		public void DeletingAMixedSelectionKeepsEverythingElse()
		{
			Show(top);
			Select(Row("Web" + tag), Row("Exchange"));
			Answering(DialogResult.Yes, () => Press(Keys.Delete));
			Assert.False(FolderStored(sub));
			Assert.False(new Rules().MoveToRuleById(web));
			Assert.False(new Rules().MoveToRuleById(exchange));
			Assert.True(FolderStored(top));
			Assert.True(FolderStored(other));
			Assert.True(new Rules().MoveToRuleById(disk));
			// Only Disk C is left in top.
			Assert.Equal(1, list.VirtualListSize);
		}

		[Fact]
		public void ChecksAreEnabledAndDisabledOneByOneOrBelowAFolder()
		{
			Show(top);
			Select(Row("Exchange"));
			// Enable and disable act on the selected check and are saved straight away.
			Field<MenuItem>(control, "menuCheckEnable").PerformClick();
			Assert.Equal("1", Stored(exchange).GetRuleProperty("Enabled"));
			Field<MenuItem>(control, "menuCheckDisable").PerformClick();
			Assert.Equal("0", Stored(exchange).GetRuleProperty("Enabled"));

			// At the root the Servers row is selected: the All items act on every check below that
			// folder, including those in its subfolder.
			Show(0);
			Select(Row("Servers" + tag));
			Field<MenuItem>(control, "menuDisableAll").PerformClick();
			Assert.Equal("0", Stored(disk).GetRuleProperty("Enabled"));
			Assert.Equal("0", Stored(web).GetRuleProperty("Enabled"));
			Field<MenuItem>(control, "menuEnableAll").PerformClick();
			Assert.Equal("1", Stored(exchange).GetRuleProperty("Enabled"));
			Assert.Equal("1", Stored(web).GetRuleProperty("Enabled"));
		}

		[Fact]
		public void MonitorNowShowsItsOwnLinesThenTheEngineRepliesInOrderAndEndsWithOK()
		{
			Show(top);
			Select(Row("Disk C"));
			WithEngine(delegate
			{
				// Opened again and again: the replies come on the pipe's own thread, after Load's lines.
				for (int run = 0; run < 5; run++)
				{
					string shown = null;
					// The handler returns early, leaving the dialog open, until btnOK reads OK or
					// ten seconds pass; it then captures the button and status text and closes the
					// dialog with Cancel.
					DateTime end = DateTime.Now.AddSeconds(10);
					Answering(DialogResult.OK, () => Field<MenuItem>(control, "menuMonitorNow").PerformClick(), delegate (Form dialog)
					{
						Button button = Field<Button>(dialog, "btnOK");
						if (button.Text != "OK" && DateTime.Now < end)
							return;
						shown = button.Text + "\n" + Field<RichTextBox>(dialog, "edStatus").Text;
						dialog.DialogResult = DialogResult.Cancel;
					});
					// Only the fixed start is compared; the reason after "No check was run: " is
					// left open.
					Assert.StartsWith("OK\n" + Text("IDS_PROCESSING") + "\n\nMonitoring check \"Disk C\" (id " + disk
						+ ", type dirsize)...\nNo check was run: ", shown);
					Assert.Contains(".\nStatus written: Unknown.\n\n" + Text("IDS_MONITOR_NOW_INFO") + "\n", shown);
				}
			});
		}

		[Fact]
		public void CopyAndCutPutTheSelectionOnTheClipboardAndPasteLandsItInTheFolder()
		{
			Show(top);
			Select(Row("Disk C"), Row("Exchange"));
			// Ctrl+C places a copy payload holding the selected ids in row order, with top as the
			// source folder.
			Press(Keys.C | Keys.Control);
			CheckData copied = (CheckData)Clipboard.GetDataObject().GetData(typeof(CheckData));
			Assert.True(copied.IsCopy);
			Assert.Equal(new long[] { disk, exchange }, copied.ChecksIDs);
			Assert.Equal(top.ToString(), copied.FolderID);

			// Behind the licence check: the copy goes into the subfolder with the names kept...
			Call(control, "PasteChecks", sub, copied);
			Rules rules = new Rules();
			Assert.True(rules.MoveToRuleByNameInFolder("Disk C", sub) > 0);
			// The copied original stays in top.
			Assert.True(rules.MoveToRuleById(disk));
			// ...and a second copy there is renumbered.
			Call(control, "PasteChecks", sub, Data(true, new long[] { disk }, new long[0]));
			Assert.True(new Rules().MoveToRuleByNameInFolder("Disk C (1)", sub) > 0);

			Show(top);
			Select(Row("Exchange"));
			// Ctrl+X yields IsCopy false; pasting that payload moves the check by changing its
			// parent.
			Press(Keys.X | Keys.Control);
			CheckData cut = (CheckData)Clipboard.GetDataObject().GetData(typeof(CheckData));
			Assert.False(cut.IsCopy);
			Call(control, "PasteChecks", sub, cut);
			Assert.Equal(sub.ToString(), Stored(exchange).GetRuleAttribute("parent"));
		}

		[Fact]
		public void DraggedItemsAreRefusedOnThemselvesAndMovedIntoAnotherFolder()
		{
			plugin.OnRequest(null, "addSubNodes");
			// The current folder is the root.
			control.FolderId = "0";
			DataObject checks = Dragged(false, new long[] { disk }, new long[0]);
			// A check dragged over a folder other than its own is accepted with the Copy effect.
			Assert.Equal((int)DragDropEffects.Copy, plugin.OnRequest(null, "DragOver", other.ToString(), checks));
			// No checks at the top, no folder into itself or below itself.
			Assert.Equal((int)DragDropEffects.None, plugin.OnRequest(null, "DragOver", "monChecks", checks));
			// Folders are pasted in the consultant edition only: the rules behind that check.
			SetField(control, "_ConsultantEdition", true);
			// A folder dropped into its own child (sub) or onto itself (top) is refused.
			Assert.Equal((int)DragDropEffects.None, control.QueryDrag(sub.ToString(), Dragged(false, new long[0], new long[] { top })));
			Assert.Equal((int)DragDropEffects.None, control.QueryDrag(top.ToString(), Dragged(false, new long[0], new long[] { top })));

			// Behind the licence check: a move of a folder and a check into another folder.
			CheckData moved = Data(false, new long[] { disk }, new long[] { sub });
			Call(control, "PasteFolders", other, moved);
			Call(control, "PasteChecks", other, moved);
			Folders folders = new Folders();
			folders.MoveToFolderById(sub);
			Assert.Equal(other.ToString(), folders.GetFolderAttribute("parentid"));
			Assert.Equal(other.ToString(), Stored(disk).GetRuleAttribute("parent"));
			// The moved folder's old tree node is deleted.
			Assert.Contains(sub.ToString(), console.Deleted);
		}

		[Fact]
		public void FindFolderSelectsTheNextFolderWithTheName()
		{
			// A second root folder whose name starts with the same text gives FindFolder a next
			// match.
			Folders folders = new Folders();
			long second = NewFolder(folders, "Web" + tag + " 2", 0, "");
			folders.SaveUpdates();
			// RefreshObj reloads the files so the control knows the new folder.
			control.RefreshObj();
			control.FolderId = "";
			// Case is ignored: the upper-cased text finds sub. Each find selects the folder in the
			// console, and Recorder lists the selections in order.
			Assert.True((bool)Call(control, "FindFolder", ("web" + tag).ToUpper(), false));
			Assert.Equal(sub.ToString(), console.Selected[0]);
			control.FolderId = sub.ToString();
			// Starting from sub, the next match is the second folder.
			Assert.True((bool)Call(control, "FindFolder", "web" + tag, false));
			Assert.Equal(second.ToString(), console.Selected[1]);
			control.FolderId = sub.ToString();
			// With the third argument true, the same search from sub finds nothing.
			Assert.False((bool)Call(control, "FindFolder", "web" + tag, true));
		}

		[Fact]
		public void FindFolderDialogSelectsTheFolderFoundOrSaysThereIsNone()
		{
			// the dialog's owner is the form three parents up, as in the console
			Panel outer = new Panel(), inner = new Panel();
			inner.Controls.Add(control);
			outer.Controls.Add(inner);
			form.Controls.Add(outer);
			Show(top);
			// The findFolder toolbar action opens the dialog that the control keeps in
			// _DlgFindFolder.
			plugin.ToolbarActions.Find("findFolder").DoAction();
			FindFolderDialog dlg = Field<FindFolderDialog>(control, "_DlgFindFolder");
			// "eb"+tag is part of Web+tag, so without whole word it selects sub.
			Field<TextBox>(dlg, "txtFind").Text = "eb" + tag;
			Field<Button>(dlg, "btnFindNext").PerformClick();
			Assert.Equal(new string[] { sub.ToString() }, console.Selected.ToArray());

			// With whole word checked the same text matches no folder, and the not-found message
			// names the text.
			Field<CheckBox>(dlg, "chkWholeWord").Checked = true;
			ArrayList boxes = Answering(DialogResult.OK, () => Field<Button>(dlg, "btnFindNext").PerformClick());
			Assert.Equal(new object[] { string.Format(Text("IDS_FOLDER_NOT_FOUND"), "eb" + tag) }, boxes.ToArray());
			dlg.Close();
		}

		[Fact]
		public void BackupWritesTheDataIntoOneFile()
		{
			// backupData adds exactly one DataBackup_*.xml file; the new file, found by comparing
			// the two listings, holds this test's folder name.
			string dataFolder = new GlobalConfig().DataFolder;
			string[] before = Directory.GetFiles(dataFolder, "DataBackup_*.xml");
			plugin.OnRequest(plugin, "backupData");
			string[] after = Directory.GetFiles(dataFolder, "DataBackup_*.xml");
			Assert.Equal(before.Length + 1, after.Length);
			foreach (string file in after)
				if (Array.IndexOf(before, file) < 0)
					Assert.Contains("Servers" + tag, File.ReadAllText(file));
		}

		[Fact]
		public void RefusedLicenceWarnsOnEveryGatedJobAndChangesNothing()
		{
			// Each gated job shows its own message, in call order, and changes nothing; the new
			// check job and the samples wizard share one message.
			Show(top);
			Select(Row("Disk C"));
			ArrayList boxes = Answering(DialogResult.OK, delegate
			{
				control.OnNewFolder(null);
				control.OnNewRule(null);
				control.StartSamplesWizard();
				Call(control, "OnRuleProperties", (object)null);
				Call(control, "OnFolderProperties", (object)null);
				Press(Keys.C | Keys.Control);
				control.OnPaste(null);
				control.OnDrop(sub.ToString(), Dragged(true, new long[] { disk }, new long[0]), DragDropEffects.Copy);
			});
			Assert.Equal(new object[] { Text("IDS_LICENSE_EXP_NEW_FOLDER"), Text("IDS_LICENSE_EXP_NEW_CHECK"),
				Text("IDS_LICENSE_EXP_NEW_CHECK"), Text("IDS_LICENSE_EXP_EDIT_CHECK"), Text("IDS_LICENSE_EXP_EDIT_FOLDERS"),
				Text("IDS_LICENSE_EXP_PASTE_CHECKS"), Text("IDS_LICENSE_EXP_DROP_CHECKS") }, boxes.ToArray());
			// The drop did not copy Disk C into sub.
			Assert.True(new Rules().MoveToRuleByNameInFolder("Disk C", sub) <= 0);
		}

		[Fact]
		public void HostsAreCountedPerComputerAgainstTheLicensedNumber()
		{
			// Keys ignore case (SRV1 finds srv1); AddHost raises a host's count, and RemoveHost
			// lowers it, dropping the entry at zero.
			Hashtable hosts = Field<Hashtable>(control, "_HostsList");
			Assert.Equal(1, hosts["SRV1" + tag]);
			Call(control, "AddHost", "srv1" + tag);
			Assert.Equal(2, hosts["srv1" + tag]);
			Call(control, "RemoveHost", "srv1" + tag);
			Call(control, "RemoveHost", "srv1" + tag);
			Assert.False(hosts.Contains("srv1" + tag));
			// With the limit equal to the hosts already counted, a known host is allowed and a new
			// one is refused.
			SetField(control, "_MaxHosts", hosts.Count);
			Assert.True((bool)Call(control, "IsHostAllowed", "web1" + tag));
			Assert.False((bool)Call(control, "IsHostAllowed", "new" + tag));
		}
	}
}
