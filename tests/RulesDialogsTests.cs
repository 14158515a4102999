/*
 * Builds a fresh folder tree and two checks in the shared store, hosts the checks control in a
 * shown form and drives its folder and check dialogs. Driving, from the helpers, runs an action
 * that opens a dialog of the given type, and the steps given with it receive the open dialog in
 * turn. Its returned list is compared with message texts, so the tests expect it to hold the
 * messages shown. After a dialog closes, a fresh Rules or Folders object reads back what was
 * saved. The last two tests cover notification-group comparison and the maintenance list without
 * the control.
 */
using System;
using System.Collections;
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
	/// The folder and check properties dialogs (008) as the checks list opens and saves them. The
	/// licence library refuses every key, so the control's gate is opened before each job.
	/// </summary>
	public class RulesDialogsTests : IDisposable
	{
		/// <summary>
		/// Six hex characters of a GUID, appended to every name, keep each instance's folders and
		/// checks apart from earlier ones in the store.
		/// </summary>
		readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
		readonly IPlugin plugin;
		readonly MonitoringRulesControl control;
		readonly Form form = new Form();
		readonly ListView list;
		readonly long top, disk, mail;

		/// <summary>
		/// xUnit builds a new instance per test, so each test gets its own tree: top folder Servers
		/// on computer srv, subfolder Web on computer web, and in top the checks Disk (dirsize on
		/// srv) and Mail (smtp on mail), all suffixed with tag.
		/// </summary>
		public RulesDialogsTests()
		{
			Folders folders = new Folders();
			top = folders.AddFolder();
			folders.SetFolderProperty("", "Name", "Servers" + tag);
			folders.SetFolderAttribute("parentid", "0");
			folders.SetFolderProperty("TargetComputerGroup", "TargetComputer", "srv" + tag);
			folders.SetGroupProperty("TargetComputerGroup", "inherited", "0");
			// The new subfolder becomes current, so the following calls set its name, parent and
			// computer.
			folders.AddFolder();
			folders.SetFolderProperty("", "Name", "Web" + tag);
			folders.SetFolderAttribute("parentid", top.ToString());
			folders.SetFolderProperty("TargetComputerGroup", "TargetComputer", "web" + tag);
			folders.SetGroupProperty("TargetComputerGroup", "inherited", "0");
			folders.SaveUpdates();
			Rules rules = new Rules();
			disk = NewCheck(rules, "Disk" + tag, "dirsize", "srv" + tag);
			mail = NewCheck(rules, "Mail" + tag, "smtp", "mail" + tag);
			rules.SaveUpdates();

			plugin = new MonitoringRulesPlugin();
			plugin.Framework = new Recorder();
			plugin.PluginID = "monChecks";
			control = (MonitoringRulesControl)plugin.PluginControl;
			// the dialogs' owner is the form three parents up, as in the console
			Panel outer = new Panel(), inner = new Panel();
			outer.Dock = inner.Dock = control.Dock = DockStyle.Fill;
			inner.Controls.Add(control);
			outer.Controls.Add(inner);
			form.Controls.Add(outer);
			form.Show();
			// These fields form the licence gate; the edition flag and room for 1000 hosts let the
			// dialogs save.
			SetField(control, "_Expired", false);
			SetField(control, "_ConsultantEdition", true);
			SetField(control, "_MaxHosts", 1000);
			list = (ListView)Field(control, "rulesList");
			// Loads top's checks into the list; DoEvents lets pending window messages run before a
			// test selects rows.
			plugin.OnRequest(null, "refreshInfo", top.ToString());
			Application.DoEvents();
		}

		public void Dispose()
		{
			form.Dispose();
		}

		/// <summary>
		/// FilterType set before AddRule gives the new check its type; the groups are marked not
		/// inherited so the check keeps its own computer, frequency of 5 and threshold of 1 rather
		/// than the folder's.
		/// </summary>
		long NewCheck(Rules rules, string name, string type, string host)
		{
			rules.FilterType = type;
			long id = rules.AddRule();
			rules.SetRuleAttribute("parent", top.ToString());
			rules.SetRuleProperty("", "Name", name);
			rules.SetRuleProperty("", "Enabled", "1");
			rules.SetRuleProperty("TargetComputerGroup", "TargetComputer", host);
			rules.SetGroupProperty("TargetComputerGroup", "inherited", "0");
			rules.SetRuleProperty("Frequency", "FrequencyNumber", "5");
			rules.SetRuleProperty("Frequency", "FrequencyUnit", "0");
			rules.SetRuleProperty("Threshold", "FailureThreshold", "1");
			rules.SetGroupProperty("Frequency", "inherited", "0");
			rules.SetGroupProperty("Threshold", "inherited", "0");
			return id;
		}

		static TextBox Box(Form dlg, string name)
		{
			return (TextBox)Field(dlg, name);
		}

		static void Press(Form dlg, string button)
		{
			((Button)Field(dlg, button)).PerformClick();
		}

		static string Text(string id)
		{
			ResStrings strings = new ResStrings();
			strings.SetModule("monChecks");
			return strings.GetString(id);
		}

		/// <summary>
		/// The list is virtual, so rows are scanned up to VirtualListSize and matched by name; any
		/// id other than disk is taken as mail.
		/// </summary>
		void Select(params long[] checkIds)
		{
			list.SelectedIndices.Clear();
			foreach (long id in checkIds)
				for (int i = 0; i < list.VirtualListSize; i++)
					if (list.Items[i].Text == (id == disk ? "Disk" + tag : "Mail" + tag))
						list.Items[i].Selected = true;
			Application.DoEvents();
		}

		void OpenChecks(params Action<CheckProperties>[] steps)
		{
			// Opens the properties dialog for the selected checks as the control's command does,
			// with a null sender.
			Driving<CheckProperties>(delegate { Call(control, "OnRuleProperties", (object)null); }, steps);
		}

		/// <summary>
		/// A fresh Rules object reads the check as saved, not as the dialog holds it.
		/// </summary>
		static Rules Stored(long checkId)
		{
			Rules rules = new Rules();
			Assert.True(rules.MoveToRuleById(checkId));
			return rules;
		}

		[Fact]
		public void NewFolderIsSavedWithItsNameHostCredentialsAndMaintenance()
		{
			ArrayList boxes = Driving<FolderProperties>(delegate { control.OnNewFolder(null); }, delegate (FolderProperties dlg)
			{
				Box(dlg, "edFolderName").Text = "Mail" + tag;
				Box(dlg, "edHost").Text = "mx" + tag;
				((RadioButton)Field(dlg, "rbAlternativeCred")).Checked = true;
				Box(dlg, "edUserName").Text = "admin";
				Box(dlg, "edPassword").Text = "secret";
				// Hour 3 on day index 1 becomes the fourth character of Day2: one character per
				// hour, 24 in all.
				dlg._Calendar.otCalendar.SetSelection(3, 1, 1);
				Press(dlg, "okButton");
			});
			Assert.Empty(boxes);
			Folders folders = new Folders();
			// The new folder is created under top, the folder the list was refreshed on.
			long id = folders.MoveToFolderByNameInFolder("Mail" + tag, top);
			Assert.True(id > 0);
			Assert.Equal("mx" + tag, folders.GetFolderProperty("TargetComputer"));
			Assert.Equal("admin", folders.GetFolderProperty("AlternativeUser"));
			Assert.Equal("000100000000000000000000", folders.GetFolderProperty("Day2"));

			// the next new folder takes its hours from the defaults, not from the folder before it
			Driving<FolderProperties>(delegate { control.OnNewFolder(null); }, delegate (FolderProperties dlg)
			{
				Box(dlg, "edFolderName").Text = "Next" + tag;
				Press(dlg, "okButton");
			});
			folders = new Folders();
			Assert.True(folders.MoveToFolderByNameInFolder("Next" + tag, top) > 0);
			Assert.Equal(new string('0', 24), folders.GetFolderProperty("Day2"));
		}

		[Fact]
		public void FolderNameMustBeGivenAndFreeAmongItsSiblings()
		{
			// The first step leaves the name empty and the second takes a sibling's name; each is
			// expected to be refused with its own message.
			ArrayList boxes = Driving<FolderProperties>(delegate { control.OnNewFolder(null); },
				delegate (FolderProperties dlg) { Box(dlg, "edFolderName").Text = ""; Press(dlg, "okButton"); },
				delegate (FolderProperties dlg)
				{
					Box(dlg, "edFolderName").Text = "Web" + tag;
					Box(dlg, "edHost").Text = "web" + tag;
					Press(dlg, "okButton");
				});
			Assert.Equal(new object[] { Text("IDS_ERR_FOLDER_EMPTY"), string.Format(Text("IDS_ERR_FOLDER_EXIST"), "Web" + tag) },
				boxes.ToArray());
		}

		[Fact]
		public void CheckPropertiesSaveEveryTabAndShowItAgainOnReopening()
		{
			Select(disk);
			OpenChecks(delegate (CheckProperties dlg)
			{
				Box(dlg, "edCheckName").Text = "Disk D" + tag;
				Box(dlg, "edMinutes").Text = "10";
				((ComboBox)Field(dlg, "comboFrequence")).SelectedIndex = 1;
				Box(dlg, "edErrors").Text = "3";
				// Hour 23 on day index 6 marks the last character of Day7.
				dlg._Calendar.otCalendar.SetSelection(23, 6, 1);
				dlg.MaintenanceList = "2027.3.4, 5:6:0, 2";
				dlg.DependenciesList = mail.ToString();
				dlg.RebootSettings.RebootCheckedMachine = CheckState.Checked;
				Press(dlg, "applyButton");
				Press(dlg, "okButton");
			});
			Rules rules = Stored(disk);
			Assert.Equal("Disk D" + tag, rules.GetRuleProperty("Name"));
			Assert.Equal("10", rules.GetRuleProperty("FrequencyNumber"));
			Assert.Equal(ConstantData.ScanFrequencyUnits[1], rules.GetRuleProperty("FrequencyUnit"));
			Assert.Equal("3", rules.GetRuleProperty("FailureThreshold"));
			Assert.Equal("000000000000000000000001", rules.GetRuleProperty("Day7"));
			Assert.Equal("2027.3.4, 5:6:0, 2", rules.GetRuleProperty("MaintenanceOperations"));
			Assert.Equal(mail.ToString(), rules.GetRuleProperty("RulesIdList"));
			Assert.Equal("1", rules.GetRuleProperty("RebootCheckedMachine"));

			// Refreshed and reselected so the reopened dialog reads the stored check.
			plugin.OnRequest(null, "refreshInfo", top.ToString());
			Select(disk);
			string name = null, unit = null, deps = null;
			OpenChecks(delegate (CheckProperties dlg)
			{
				name = Box(dlg, "edCheckName").Text;
				unit = dlg.ScanFrequencyUnit;
				// The dependency list shows the stored id as that check's name.
				deps = ((ListView)Field(dlg, "lstChecks")).Items[0].Text;
				Press(dlg, "cancelButton");
			});
			Assert.Equal("Disk D" + tag, name);
			Assert.Equal(ConstantData.ScanFrequencyUnits[1], unit);
			Assert.Equal("Mail" + tag, deps);
		}

		[Fact]
		public void CheckPropertiesRefuseEmptyOrTakenNameSmallFrequencyNoThresholdAndHostsBeyondTheLicence()
		{
			Select(disk);
			// a second check on the same computer: moving this one elsewhere needs one more licensed computer
			Call(control, "AddHost", "srv" + tag);
			// The limit equals the current host count, so moving a check to a computer not yet
			// counted exceeds it by one.
			SetField(control, "_MaxHosts", ((Hashtable)Field(control, "_HostsList")).Count);
			// Each step corrects the previous error and makes the next one, so five messages are
			// expected in order: empty name, taken name, frequency 3 with unit index 0 too small,
			// empty threshold, and a new computer beyond the licence.
			ArrayList boxes = Driving<CheckProperties>(delegate { Call(control, "OnRuleProperties", (object)null); },
				delegate (CheckProperties dlg) { Box(dlg, "edCheckName").Text = ""; Press(dlg, "okButton"); },
				delegate (CheckProperties dlg) { Box(dlg, "edCheckName").Text = "Mail" + tag; Press(dlg, "okButton"); },
				delegate (CheckProperties dlg)
				{
					Box(dlg, "edCheckName").Text = "Disk" + tag;
					Box(dlg, "edMinutes").Text = "3";
					((ComboBox)Field(dlg, "comboFrequence")).SelectedIndex = 0;
					Press(dlg, "okButton");
				},
				delegate (CheckProperties dlg) { Box(dlg, "edMinutes").Text = "5"; Box(dlg, "edErrors").Text = ""; Press(dlg, "okButton"); },
				delegate (CheckProperties dlg) { Box(dlg, "edErrors").Text = "1"; Box(dlg, "edHost").Text = "new" + tag; Press(dlg, "okButton"); });
			Assert.Equal(new object[] { Text("IDS_ERR_CHECK_NAME_EMPTY"), Text("IDS_ERR_CHECK_EXIST"),
				Text("IDS_ERR_SCAN_FREQUENCY_TOSMALL"), Text("IDS_ERR_ERROR_THRESHOLD_EMPTY"),
				string.Format(Text("IDS_LICENSE_EXCEEDED"), ((Hashtable)Field(control, "_HostsList")).Count) }, boxes.ToArray());
			// No attempt was accepted, so the stored computer is unchanged.
			Assert.Equal("srv" + tag, Stored(disk).GetRuleProperty("TargetComputer"));
		}

		[Fact]
		public void SeveralChecksAtOnceGetOnlyWhatWasChanged()
		{
			Select(disk, mail);
			OpenChecks(delegate (CheckProperties dlg)
			{
				// With two checks selected the dialog edits several at once; only the threshold
				// field is changed.
				Assert.Equal(EditState.EditMultiple, dlg.Type);
				Box(dlg, "edErrors").Text = "7";
				Press(dlg, "okButton");
			});
			Assert.Equal("7", Stored(disk).GetRuleProperty("FailureThreshold"));
			Assert.Equal("7", Stored(mail).GetRuleProperty("FailureThreshold"));
			// Fields left alone keep each check's own computer.
			Assert.Equal("srv" + tag, Stored(disk).GetRuleProperty("TargetComputer"));
			Assert.Equal("mail" + tag, Stored(mail).GetRuleProperty("TargetComputer"));
		}

		[Fact]
		public void NotificationGroupsAreTheSameOnlyWithTheSameIds()
		{
			NotificationSettingsData data = new NotificationSettingsData();
			data.FailEmailGroup = "1;";
			// Ids compare whole, so 1 and 11 differ; lists with different ids differ, while a
			// space after a comma is ignored.
			Assert.False(data.CompareFailedEmail("11;"));
			data.FailEmailGroup = "1,1;";
			Assert.False(data.CompareFailedEmail("1,2;"));
			Assert.True(data.CompareFailedEmail("1, 1;"));
		}

		[Fact]
		public void MaintenanceWindowsAreAddedRemovedAndReadBackFromTheirText()
		{
			CheckProperties dlg = new CheckProperties(EditState.Edit);
			ResStrings strings = new ResStrings();
			strings.SetModule("monChecks");
			dlg.Strings = strings;
			// The setter keeps only well-formed entries: "not a time" and the month-13 entry are
			// dropped.
			dlg.MaintenanceList = "2027.3.4, 5:6:0, 2;not a time;2027.13.1, 0:0:0, 1";
			Assert.Equal("2027.3.4, 5:6:0, 2", dlg.MaintenanceList);
			OutOfScheduleMaintenance window = new OutOfScheduleMaintenance();
			((DateTimePicker)Field(window, "dtDate")).Value = new DateTime(2028, 1, 2);
			((DateTimePicker)Field(window, "dtTime")).Value = new DateTime(2000, 1, 1, 22, 30, 0);
			Box(window, "edDuration").Text = "4";
			Call(dlg, "AddNewMaintenace", window);
			// Entries read year.month.day, hour:minute:second, duration, and are joined with
			// semicolons.
			Assert.Equal("2027.3.4, 5:6:0, 2;2028.1.2, 22:30:0, 4", dlg.MaintenanceList);
			ListBox shown = (ListBox)Field(dlg, "lstMaintOps");
			shown.SelectedIndex = 0;
			// Removing the selected first entry updates both the text and the shown list.
			Call(dlg, "btnRemoveMaintenanceOp_Click", null, EventArgs.Empty);
			Assert.Equal("2028.1.2, 22:30:0, 4", dlg.MaintenanceList);
			Assert.Equal(1, shown.Items.Count);
		}
	}
}
