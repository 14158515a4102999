/*
 * Drives the checks plug-in's new check wizard, samples wizard and import/export dialogs through
 * the console's select requests. The control's expiry flag is cleared and a host limit of 100 is
 * set so the jobs go ahead. Each test hands Driving the request that opens a dialog and a delegate
 * that fills and submits it, then compares the returned messages and reads Folders and Rules back
 * from storage to see what was made. Stored folders are not removed, so the random tag keeps names
 * apart between instances.
 */
using System;
using System.Collections;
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
	/// The new check wizard, the samples wizard and import/export of checks (008), opened as the
	/// checks plug-in opens them. The licence library refuses every key, so the control's licence
	/// flag is cleared first: the jobs are tried from behind the check.
	/// </summary>
	public class RulesWizardsTests : IDisposable
	{
		readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
		readonly Recorder console = new Recorder();
		readonly IPlugin plugin;
		readonly MonitoringRulesControl control;
		readonly Form form = new Form();

		public RulesWizardsTests()
		{
			plugin = new MonitoringRulesPlugin();
			plugin.Framework = console;
			plugin.PluginID = "monChecks";
			control = (MonitoringRulesControl)plugin.PluginControl;
			form.Controls.Add(control);
			form.Show();
			Application.DoEvents();
			SetField(control, "_Expired", false);
			// A limit of 100 leaves room for the computers the wizards add.
			SetField(control, "_MaxHosts", 100);
		}

		public void Dispose()
		{
			form.Dispose();
		}

		/// <summary>
		/// Enters the computer in edComputer and clicks btnAddComputer, as a user would.
		/// </summary>
		static void AddComputer(Form dlg, string computer)
		{
			C<TextBox>(dlg, "edComputer").Text = computer;
			C<Button>(dlg, "btnAddComputer").PerformClick();
		}

		/// <summary>
		/// Saves a root folder aimed at host, with its target group not inherited, straight away.
		/// </summary>
		static long NewFolder(string name, string host)
		{
			Folders folders = new Folders();
			long id = folders.AddFolder();
			folders.SetFolderProperty("", "Name", name);
			folders.SetFolderAttribute("parentid", "0");
			folders.SetFolderProperty("TargetComputerGroup", "TargetComputer", host);
			folders.SetGroupProperty("TargetComputerGroup", "inherited", "0");
			folders.SaveUpdates();
			return id;
		}

		/// <summary>The control reads the data files again, as after another tool changed them.</summary>
		void Reload()
		{
			plugin.OnRequest(plugin, "refreshObj");
		}

		[Fact]
		public void NewCheckWizardMakesTheCheckForTwoComputersInTheChosenFolder()
		{
			long folder = NewFolder("Wizard" + tag, "a" + tag);
			Reload();
			// select newCheck opens the wizard; the service type is picked by its node Tag across
			// all categories.
			ArrayList boxes = Driving<NewCheckWizzard>(() => plugin.OnRequest(null, "select", "newCheck"), dlg =>
			{
				TreeView types = C<TreeView>(dlg, "treeTypes");
				foreach (TreeNode category in types.Nodes)
					foreach (TreeNode type in category.Nodes)
						if ((string)type.Tag == "service")
							types.SelectedNode = type;
				C<Button>(dlg, "btnNext").PerformClick();
				C<TextBox>(dlg, "txService").Text = "Spooler" + tag;
				C<Button>(dlg, "btnNext").PerformClick();
				AddComputer(dlg, "a" + tag);
				AddComputer(dlg, "b" + tag);
				// New folder twice: one folder, aimed at the first computer
				for (int i = 0; i < 2; i++)
				{
					C<TextBox>(dlg, "edNewFolder").Text = "New" + tag;
					C<Button>(dlg, "btnNewFolder").PerformClick();
				}
				// The check goes into the existing Wizard folder, not the new one.
				ComboBox folders = C<ComboBox>(dlg, "cbFolder");
				foreach (object item in folders.Items)
					if (item.ToString() == "Wizard" + tag)
						folders.SelectedItem = item;
				C<Button>(dlg, "btnFinish").PerformClick();
			});
			// No message box: the wizard finished without complaint.
			Assert.Empty(boxes);
			Folders all = new Folders();
			ArrayList made = new ArrayList();
			// Exactly one New folder exists, aimed at the first computer added.
			for (long id = all.MoveFirstFolder(-1); id != 0; id = all.MoveNextFolder())
				if (all.GetFolderProperty("Name") == "New" + tag)
					made.Add(all.GetFolderProperty("TargetComputer"));
			Assert.Equal(new object[] { "a" + tag }, made.ToArray());

			Rules rules = new Rules();
			rules.FilterFolderId = folder;
			ArrayList targets = new ArrayList();
			for (long id = rules.MoveFirstRule(); id != 0; id = rules.MoveNextRule())
			{
				Assert.Equal("Spooler" + tag, rules.GetCheckProperty("ServiceName"));
				Assert.Equal("1", rules.GetRuleProperty("Enabled"));
				// Only the computer the folder aims at is taken from the folder.
				string target = rules.GetRuleProperty("TargetComputer");
				Assert.Equal(target == "a" + tag ? "1" : "0", rules.GetGroupProperty("TargetComputerGroup", "inherited"));
				targets.Add(target);
			}
			// One check per computer, in the order they were added.
			Assert.Equal(new object[] { "a" + tag, "b" + tag }, targets.ToArray());
			Hashtable hosts = Field<Hashtable>(control, "_HostsList");
			// The new computer b counts once, found regardless of case.
			Assert.Equal(1, hosts["B" + tag]);
			// The console was asked to select the folder that received the checks.
			Assert.Contains(folder.ToString(), console.Selected.ToArray());
		}

		[Fact]
		public void SamplesWizardMakesTheSampleChecksInAFolderPerComputer()
		{
			// Only the POP3 sample is ticked, for two computers; each computer gets its own root
			// folder named after it.
			Driving<monitoringRules.SamplesWizard.SamplesWizardDialog>(() => plugin.OnRequest(null, "select", "samplesWizard"), dlg =>
			{
				AddComputer(dlg, "c" + tag);
				AddComputer(dlg, "d" + tag);
				CheckedListBox samples = C<CheckedListBox>(dlg, "lstChecks");
				for (int i = 0; i < samples.Items.Count; i++)
					samples.SetItemChecked(i, samples.Items[i].ToString().EndsWith(": POP3 server"));
				C<Button>(dlg, "btnCreate").PerformClick();
			});

			Folders folders = new Folders();
			foreach (string computer in new string[] { "c" + tag, "d" + tag })
			{
				// Returns 0 when no root folder has that name.
				long folder = folders.MoveToFolderByNameInFolder(computer, 0);
				Assert.NotEqual(0, folder);
				Assert.Equal(computer, folders.GetFolderProperty("TargetComputer"));
				Rules rules = new Rules();
				rules.FilterFolderId = folder;
				Assert.NotEqual(0, rules.MoveFirstRule());
				Assert.Equal("pop3", rules.GetRuleAttribute("type"));
				// The sample values, not the page's first values (port 110, no SSL).
				Assert.Equal("995", rules.GetCheckProperty("Port"));
				Assert.Equal("1", rules.GetCheckProperty("SSL"));
				Assert.Equal("1", rules.GetGroupProperty("TargetComputerGroup", "inherited"));
				// MoveNextRule returning 0 shows the folder holds exactly one check.
				Assert.Equal(0, rules.MoveNextRule());
			}
		}

		/// <summary>
		/// Export, then import of the file: the folders come back; the checks are held back by the
		/// licence (the stand-in refuses every key), so a check deleted in between stays deleted.
		/// </summary>
		[Fact]
		public void ExportedChecksAreImportedBehindTheLicence()
		{
			// The export goes to a temp file that is deleted at the end.
			string file = Path.Combine(Path.GetTempPath(), "export" + tag + ".xml");
			long folder = NewFolder("Export" + tag, "e" + tag);
			Rules rules = new Rules();
			rules.FilterType = "service";
			long check = rules.AddRule();
			rules.SetRuleAttribute("parent", folder.ToString());
			rules.SaveUpdates();
			Reload();

			ArrayList boxes = Driving<ImportChecksDialog>(() => plugin.OnRequest(null, "select", "OnExport"), dlg =>
			{
				C<TextBox>(dlg, "edFile").Text = file;
				C<Button>(dlg, "btnOK").PerformClick();
			});
			Assert.Equal(new object[] { "The checks were exported." }, boxes.ToArray());
			Assert.Contains("Export" + tag, File.ReadAllText(file));

			Folders folders = new Folders();
			// The folder and the check are deleted between export and import.
			folders.DeleteFolder(folder);
			folders.SaveUpdates();
			rules = new Rules();
			rules.DeleteCheck(check);
			rules.SaveUpdates();

			boxes = Driving<ImportChecksDialog>(() => plugin.OnRequest(null, "select", "OnImport"), dlg =>
			{
				C<TextBox>(dlg, "edFile").Text = file;
				C<Button>(dlg, "btnOK").PerformClick();
			});
			// The import shows one message; the folder comes back at the root, but the check does
			// not.
			Assert.Single(boxes);
			Assert.NotEqual(0, new Folders().MoveToFolderByNameInFolder("Export" + tag, 0));
			Assert.False(new Rules().MoveToRuleById(check));
			File.Delete(file);
		}

		[Fact]
		public void NewComputersBeyondTheLicensedNumberAreRefused()
		{
			// The limit equals the hosts already counted, so any new computer exceeds it.
			int max = Field<Hashtable>(control, "_HostsList").Count;
			SetField(control, "_MaxHosts", max);
			ArrayList boxes = Driving<monitoringRules.SamplesWizard.SamplesWizardDialog>(() => plugin.OnRequest(null, "select", "samplesWizard"), dlg =>
			{
				AddComputer(dlg, "f" + tag);
				C<CheckedListBox>(dlg, "lstChecks").SetItemChecked(0, true);
				C<Button>(dlg, "btnCreate").PerformClick();
			});
			ResStrings strings = new ResStrings();
			strings.SetModule("monChecks");
			// The message is IDS_LICENSE_EXCEEDED formatted with the limit, and no folder was made
			// for f.
			Assert.Equal(new object[] { strings.GetFormatedString("IDS_LICENSE_EXCEEDED", max) }, boxes.ToArray());
			Assert.Equal(0, new Folders().MoveToFolderByNameInFolder("f" + tag, 0));
		}
	}
}
