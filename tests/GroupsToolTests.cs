/*
 * Drives the notification groups plug-in as the console does and checks the group store it writes.
 * Each test gets a fresh instance: the constructor adds two tagged users, makes sure
 * NSMAdministrators exists, attaches the plug-in to a Recorder, initializes it and shows its
 * control on a form. Tests create groups, folders and rules directly through the store classes and
 * reload the list with F5 or the refresh action. They then act through toolbar and context actions
 * or the list's key and column handlers while Helpers.Answering answers message boxes and fills
 * dialogs, and afterwards read back the store and the requests sent to the console.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CommInterface;
using GroupsTool;
using nsmcrmi;
using Xunit;
using static Tests.Helpers;
using static Tests.Hidden;

namespace Tests
{
	/// <summary>
	/// The notification groups plug-in (030) joined as the console joins it: its control on a form,
	/// its toolbar and context actions, the list's own events, toolcfg_usersandgroups.xml.
	/// </summary>
	public class GroupsToolTests : IDisposable
	{
		/// <summary>
		/// Six hex characters of a new GUID; xUnit builds a new instance per test, so names a test
		/// creates are unique and rows left by other tests or runs never match.
		/// </summary>
		readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
		readonly Recorder console = new Recorder();
		readonly IPlugin plugin = new GroupsToolPlugin();
		readonly GroupsToolControl control;
		readonly Form form = new Form();
		readonly ListView list;
		readonly long alice, bob;

		public GroupsToolTests()
		{
			Groups groups = new Groups();
			alice = groups.AddUser();
			groups.SetUserProperty("Name", "Alice" + tag);
			bob = groups.AddUser();
			groups.SetUserProperty("Name", "Bob" + tag);
			// MoveToGroupByName returns 0 when no group has the name; only then is the group
			// created, so the administrators test always finds one.
			if (groups.MoveToGroupByName("NSMAdministrators") == 0)
			{
				groups.AddGroup();
				groups.SetGroupProperty("Name", "NSMAdministrators");
			}
			groups.SaveUpdates();

			// The Recorder is attached before the control is fetched and initialized; the
			// declined-delete test asserts this setup records no requests.
			plugin.Framework = console;
			plugin.PluginID = "notificationGroups";
			control = (GroupsToolControl)plugin.PluginControl;
			plugin.Initialize();
			control.Dock = DockStyle.Fill;
			form.Size = new Size(600, 400);
			form.Controls.Add(control);
			form.Show();
			// Lets the shown form handle its load and layout before the list is read.
			Application.DoEvents();
			list = Field<ListView>(control, "lvGroups");
		}

		public void Dispose()
		{
			form.Dispose();
		}

		static string Text(string id)
		{
			ResStrings strings = new ResStrings();
			strings.SetModule("groupstool");
			return strings.GetString(id);
		}

		string[] Row(string name)
		{
			foreach (ListViewItem item in list.Items)
				if (item.Text == name)
					return new string[] { item.Text, item.SubItems.Count > 1 ? item.SubItems[1].Text : "" };
			return null;
		}

		void Select(string name)
		{
			foreach (ListViewItem item in list.Items)
				if (item.Text == name)
				{
					item.Selected = true;
					item.Focused = true;
				}
		}

		void Press(Keys key)
		{
			// Calls the control's key handler directly with the list as sender, as a key press in
			// the list would.
			Call(control, "lvGroups_KeyDown", list, new KeyEventArgs(key));
		}

		/// <summary>
		/// Writes straight to the store; the list shows the group only after it is reloaded.
		/// </summary>
		static long NewGroup(string name, string description)
		{
			Groups groups = new Groups();
			long id = groups.AddGroup();
			groups.SetGroupProperty("Name", name);
			groups.SetGroupProperty("Description", description);
			groups.SaveUpdates();
			return id;
		}

		/// <summary>
		/// Fills the group dialog and presses its OK button.
		/// </summary>
		static Action<Form> Fill(string name, string description, params string[] members)
		{
			// An item is checked only when it equals one of members, so any other user who was a
			// member is dropped when the dialog is saved.
			return delegate(Form f)
			{
				Field<TextBox>(f, "txtName").Text = name;
				Field<TextBox>(f, "txtDescription").Text = description;
				CheckedListBox users = Field<CheckedListBox>(f, "lstMembers");
				for (int i = 0; i < users.Items.Count; i++)
					users.SetItemChecked(i, Array.IndexOf(members, users.Items[i]) >= 0);
				((Button)f.AcceptButton).PerformClick();
			};
		}

		static List<string> Members(long groupId)
		{
			List<string> names = new List<string>();
			Groups g = new Groups();
			g.MoveToGroupById(groupId);
			// Filters users by the group's name, then walks them until MoveNextUser returns 0.
			g.UsersFilterByGroup = g.GetGroupProperty("Name");
			for (long id = g.MoveFirstUser(); id != 0; id = g.MoveNextUser())
				names.Add(g.GetUserProperty("Name"));
			return names;
		}

		[Fact]
		public void ListShowsGroupsSortsByColumnAndReloadsOnF5AndRefresh()
		{
			NewGroup("B" + tag, "first by description");
			// NewGroup bypassed the control, so the row appears only after F5.
			Assert.Null(Row("B" + tag));
			Press(Keys.F5);
			Assert.Equal(new[] { "B" + tag, "first by description" }, Row("B" + tag));

			NewGroup("A" + tag, "second by description");
			plugin.ContextMenuActions.Find("refresh").DoAction();
			Assert.Equal(new[] { "A" + tag, "second by description" }, Row("A" + tag));
			// Before any column click, A comes ahead of B.
			Assert.True(list.Items.IndexOf(list.FindItemWithText("A" + tag)) < list.Items.IndexOf(list.FindItemWithText("B" + tag)));

			// Column 1 is the description: "first by description" sorts before "second by
			// description", so B moves ahead of A; the second click reverses that.
			Call(control, "lvGroups_ColumnClick", list, new ColumnClickEventArgs(1));
			Assert.True(list.Items.IndexOf(list.FindItemWithText("B" + tag)) < list.Items.IndexOf(list.FindItemWithText("A" + tag)));
			Call(control, "lvGroups_ColumnClick", list, new ColumnClickEventArgs(1));
			Assert.True(list.Items.IndexOf(list.FindItemWithText("A" + tag)) < list.Items.IndexOf(list.FindItemWithText("B" + tag)));
		}

		[Fact]
		public void NewGroupFromToolbarIsSavedWithMembers()
		{
			// Message boxes get OK; the group dialog the action opens is filled with Bob as the
			// only member.
			Answering(DialogResult.OK, () => plugin.ToolbarActions.Find("newgroup").DoAction(),
				Fill("New" + tag, "made here", "Bob" + tag));

			Assert.Equal(new[] { "New" + tag, "made here" }, Row("New" + tag));
			Groups groups = new Groups();
			long id = groups.MoveToGroupByName("New" + tag);
			Assert.NotEqual(0, id);
			Assert.Equal("made here", groups.GetGroupProperty("Description"));
			Assert.Equal(new List<string> { "Bob" + tag }, Members(id));
		}

		[Fact]
		public void PropertiesOnEnterRenameAndChangeMembers()
		{
			long id = NewGroup("Old" + tag, "before");
			Groups groups = new Groups();
			groups.MoveToUserById(alice);
			// Alice starts as the only member; the dialog leaves only Bob checked, so Bob replaces
			// her, and the group id stays the same through the rename.
			groups.AddCurrentUserToGroup(id);
			groups.SaveUpdates();
			Press(Keys.F5);
			Select("Old" + tag);

			Answering(DialogResult.OK, () => Press(Keys.Enter), Fill("Renamed" + tag, "after", "Bob" + tag));

			Assert.Null(Row("Old" + tag));
			Assert.Equal(new[] { "Renamed" + tag, "after" }, Row("Renamed" + tag));
			Assert.Equal(new List<string> { "Bob" + tag }, Members(id));
		}

		[Fact]
		public void EmptyOrTakenNameIsRefused()
		{
			NewGroup("Taken" + tag, "");
			int count = (int)new Groups().GroupsCount;
			// The dialog is made without being shown and its OK handler is called directly.
			GroupProperties dialog = new GroupProperties("", true, control);
			// "  " trims to empty; "taken" differs from the stored "Taken" only in case and is
			// still refused as taken.
			foreach (string name in new[] { "  ", "taken" + tag })
			{
				Field<TextBox>(dialog, "txtName").Text = name;
				ArrayList boxes = Answering(DialogResult.OK, () => Call(dialog, "btnOK_Click", dialog, EventArgs.Empty));
				Assert.Equal(new[] { Text(name.Trim() == "" ? "IDS_GroupNameEmpty" : "IDS_GroupNameTaken") }, boxes.ToArray());
				// Each refusal shows exactly one box and leaves DialogResult other than OK; the
				// group count is checked unchanged after both.
				Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
			}
			Assert.Equal(count, (int)new Groups().GroupsCount);
			dialog.Dispose();
		}

		[Fact]
		public void AdministratorsGroupCannotBeDeleted()
		{
			Press(Keys.F5);
			Select("NSMAdministrators");
			// Yes is ready for any confirmation, but the only box is the refusal.
			ArrayList boxes = Answering(DialogResult.Yes, () => Press(Keys.Delete));

			Assert.Equal(new[] { Text("IDS_CannotDeleteAdministrators") }, boxes.ToArray());
			Assert.NotEqual(0, new Groups().MoveToGroupByName("NSMAdministrators"));
			// The delete action stays disabled while the administrators group is selected.
			Assert.False(plugin.ToolbarActions.Find("delete").Enabled);
		}

		[Fact]
		public void DeletingANotifiedGroupStripsItFromFoldersAndChecks()
		{
			long id = NewGroup("Used" + tag, "");
			Folders folders = new Folders();
			long folder = folders.AddFolder();
			folders.SetFolderProperty("", "Name", "F" + tag);
			folders.SetFolderAttribute("parentid", "0");
			folders.SetGroupProperty("ActionsNotifications", "inherited", "0");
			folders.SetFolderProperty("ActionsNotifications", "NotifyOnFailure", "1");
			folders.SetFolderProperty("ActionsNotifications", "SendFailureEmailGroupEnabled", "1");
			// These lists hold user ids before the semicolon and group ids after it, separated by
			// commas: ";" + id has only this group, alice + ";" + id a user and this group.
			folders.SetFolderProperty("ActionsNotifications", "SendFailureEmailGroup", ";" + id);
			folders.SetFolderProperty("ActionsNotifications", "NotifyOnRecovery", "1");
			folders.SetFolderProperty("ActionsNotifications", "SendRecoveryMessageGroupEnabled", "1");
			folders.SetFolderProperty("ActionsNotifications", "SendRecoveryMessageGroup", alice + ";" + id);
			folders.SaveUpdates();
			Rules rules = new Rules();
			rules.FilterType = "dirsize";
			long rule = rules.AddRule();
			rules.SetRuleAttribute("parent", folder.ToString());
			rules.SetRuleProperty("", "Name", "R" + tag);
			rules.SetGroupProperty("ActionsNotifications", "inherited", "0");
			rules.SetRuleProperty("ActionsNotifications", "NotifyOnFailure", "1");
			rules.SetRuleProperty("ActionsNotifications", "SendFailureSMSGroupEnabled", "1");
			// id + 1000 is another group id in the same list; only id is expected to be removed.
			rules.SetRuleProperty("ActionsNotifications", "SendFailureSMSGroup", ";" + (id + 1000) + "," + id);
			rules.SaveUpdates();
			Press(Keys.F5);
			Select("Used" + tag);

			ArrayList boxes = Answering(DialogResult.Yes, () => plugin.ToolbarActions.Find("delete").DoAction());

			// Two confirmations, both answered Yes: one for the delete and one because folders and
			// checks notify the group.
			Assert.Equal(new[] { Text("IDS_ConfirmDeleteGroup"), Text("IDS_ConfirmDeleteUsedGroup") }, boxes.ToArray());
			Assert.Null(Row("Used" + tag));
			Assert.Equal(0, new Groups().MoveToGroupByName("Used" + tag));
			folders = new Folders();
			folders.MoveToFolderById(folder);
			// Without the group the failure email list ";" is empty, so its Enabled flag drops to
			// "0"; the recovery list keeps Alice and stays enabled, and the rule's list keeps id +
			// 1000 and stays enabled.
			Assert.Equal(";", folders.GetFolderProperty("SendFailureEmailGroup"));
			Assert.Equal("0", folders.GetFolderProperty("SendFailureEmailGroupEnabled"));
			Assert.Equal(alice + ";", folders.GetFolderProperty("SendRecoveryMessageGroup"));
			Assert.Equal("1", folders.GetFolderProperty("SendRecoveryMessageGroupEnabled"));
			rules = new Rules();
			rules.MoveToRuleById(rule);
			Assert.Equal(";" + (id + 1000), rules.GetRuleProperty("SendFailureSMSGroup"));
			Assert.Equal("1", rules.GetRuleProperty("SendFailureSMSGroupEnabled"));
			// Exactly one request is sent afterwards, refreshObj to monChecks.
			Assert.Equal(new List<string> { "monChecks/refreshObj" }, console.Requests);
		}

		[Fact]
		public void DeclinedDeleteOfNotifiedGroupKeepsEverything()
		{
			long id = NewGroup("Kept" + tag, "");
			Folders folders = new Folders();
			long folder = folders.AddFolder();
			folders.SetFolderProperty("", "Name", "K" + tag);
			folders.SetFolderAttribute("parentid", "0");
			folders.SetGroupProperty("ActionsNotifications", "inherited", "0");
			folders.SetFolderProperty("ActionsNotifications", "NotifyOnFailure", "1");
			folders.SetFolderProperty("ActionsNotifications", "SendFailureEmailGroupEnabled", "1");
			folders.SetFolderProperty("ActionsNotifications", "SendFailureEmailGroup", ";" + id);
			folders.SaveUpdates();
			Press(Keys.F5);
			Select("Kept" + tag);

			// The first box gets Yes and the second, about the group being in use, No; that No
			// cancels the whole delete, so row, group and folder list stay as they were and no
			// request is sent.
			ArrayList boxes = Answering(new[] { DialogResult.Yes, DialogResult.No }, () => Press(Keys.Delete));

			Assert.Equal(new[] { Text("IDS_ConfirmDeleteGroup"), Text("IDS_ConfirmDeleteUsedGroup") }, boxes.ToArray());
			Assert.NotNull(Row("Kept" + tag));
			Assert.Equal(id, new Groups().MoveToGroupByName("Kept" + tag));
			folders = new Folders();
			folders.MoveToFolderById(folder);
			Assert.Equal(";" + id, folders.GetFolderProperty("SendFailureEmailGroup"));
			Assert.Equal("1", folders.GetFolderProperty("SendFailureEmailGroupEnabled"));
			Assert.Empty(console.Requests);
		}

		[Fact]
		public void ExportListWritesNameAndDescriptionPerLine()
		{
			NewGroup("Exp" + tag, "exported");
			Press(Keys.F5);
			string file = Path.Combine(Path.GetTempPath(), "groups" + tag + ".txt");
			// The control's save dialog gets the file name beforehand; the drive then only presses
			// its accept button.
			SaveFileDialog save = Field<SaveFileDialog>(control, "saveFileDialog1");
			save.FileName = file;
			Answering(DialogResult.OK, () => plugin.ContextMenuActions.Find("exportlist").DoAction(),
				f => ((Button)f.AcceptButton).PerformClick());

			string[] lines = File.ReadAllLines(file);
			// One line per list row, each as name, four spaces, description.
			Assert.Equal(list.Items.Count, lines.Length);
			Assert.Contains("Exp" + tag + "    exported", lines);
			File.Delete(file);
		}
	}
}
