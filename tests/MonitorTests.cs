/*
 * Runs the monitor window in this process and checks its engine status and monitoring checks tabs,
 * the Monitor Now dialog, and separate monitor processes started through mono. Engine state is
 * switched with ServiceController.Register and switched back in finally. Database tests build
 * their own database in a temporary folder through MakeDatabase, point DataDirectory at it and
 * delete it afterwards. WaitFor pumps messages while it polls, so background threads' Invoke calls
 * and timers run during the waits. Private fields and handlers are reached through Hidden.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.ServiceProcess;
using System.Text;
using System.Windows.Forms;
using CommInterface;
using nsmcrmi;
using Xunit;
using static Tests.Helpers;
using static Tests.Hidden;

namespace Tests
{
	/// <summary>
	/// The monitor (010) with its two tabs, the engine status plug-in (035) and the monitoring
	/// status plug-in (026), joined as nsmmon joins them. The engine counts as running while this
	/// process is registered under its service name (stubs/ServiceController).
	/// </summary>
	public class MonitorTests
	{
		/// <summary>
		/// Service name taken from Branding, used with ServiceController.Register to make the
		/// engine count as running or stopped.
		/// </summary>
		static readonly string Engine = new Branding().GetProperty("NsmServiceInternal");
		/// <summary>
		/// The log the engine status tab reads; tests write lines as id|unix seconds|level|text.
		/// </summary>
		static readonly string EngineLog = new GlobalConfig().DebugFolder + "/rtmonitor.log";

		/// <summary>
		/// The monitor window, shown, with the plug-ins it loaded.
		/// </summary>
		static nsmmon.MainForm OpenMonitor(nsmmon.SingleProgramInstance instance)
		{
			nsmmon.MainForm form = new nsmmon.MainForm(instance);
			form.Show();
			// Pumps pending messages so both tabs load before the wait below.
			Application.DoEvents();
			// The status tab's wait for the database ends, through Invoke, before a test closes
			// the window (an Invoke on a closed window ends the run).
			Control status = Field<TabControl>(form, "tbMain").TabPages[1].Controls[0];
			// Gives up after 10 seconds without failing; a null thread means no wait was started.
			WaitFor(() => Field<System.Threading.Thread>(status, "_DbDownThread") == null || !Field<System.Threading.Thread>(status, "_DbDownThread").IsAlive, 10);
			// Mono keeps a tray icon shown through Dispose and fails to remove it at exit.
			form.Disposed += delegate { Field<NotifyIcon>(form, "notifyIcon").Visible = false; };
			return form;
		}

		/// <summary>
		/// Only direct children are searched; returns the first of type T, or null.
		/// </summary>
		static T Find<T>(Control parent) where T : Control
		{
			foreach (Control c in parent.Controls)
				if (c is T)
					return (T)c;
			return null;
		}

		[Fact]
		public void MonitorLoadsBothStatusTabsFromTheHomeFolder()
		{
			// A new random instance name for each test, so no test's monitor collides with another
			// single-instance registration.
			using (nsmmon.SingleProgramInstance instance = new nsmmon.SingleProgramInstance(Guid.NewGuid().ToString("N"), 1))
			using (nsmmon.MainForm form = OpenMonitor(instance))
			{
				TabControl tabs = Field<TabControl>(form, "tbMain");
				Assert.Equal(2, tabs.TabPages.Count);
				Assert.Equal("Engine Status", tabs.TabPages[0].Text);
				Assert.Equal("Monitoring Checks Status", tabs.TabPages[1].Text);
				// Each tab page's Tag holds the plug-in that fills it.
				Assert.Equal("plchkstatusmon.dll", ((IPlugin)tabs.TabPages[1].Tag).PluginID);
				Assert.Equal("NSM Monitor", form.Text);
			}
		}

		[Fact]
		public void EngineStatusListsNewestLinesFirstClearsAndShowsTheStoppedEngine()
		{
			using (nsmmon.SingleProgramInstance instance = new nsmmon.SingleProgramInstance(Guid.NewGuid().ToString("N"), 1))
			using (nsmmon.MainForm form = OpenMonitor(instance))
			{
				rtmmon.RTMonitorControl control = (rtmmon.RTMonitorControl)Field<TabControl>(form, "tbMain").TabPages[0].Controls[0];
				ListView list = Find<ListView>(control);
				// Unix seconds now, the time format the log uses.
				long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
				// Newest first gives id 3 (warning, Disk D low), then id 2 (error), then id 1
				// (information); their images are 2, 0 and 1.
				File.WriteAllText(EngineLog, string.Format("1|{0}|information|The engine started.\n2|{0}|error|Disk C failed\n3|{1}|warning|Disk D low\n", now, now + 1), Encoding.GetEncoding("iso8859-1"));
				// Unregistered in finally, so a failed assert does not leave the engine running
				// for later tests.
				ServiceController.Register(Engine, true);
				try
				{
					control.LoadData();
					Assert.Equal(3, list.VirtualListSize);
					// a new window handle (a property change that recreates it) keeps the rows
					Call(list, "RecreateHandle");
					Assert.Equal(3, list.VirtualListSize);
					Assert.Equal("Warning", list.Items[0].SubItems[1].Text);
					Assert.Equal("Disk D low", list.Items[0].SubItems[2].Text);
					Assert.Equal(2, list.Items[0].ImageIndex);
					Assert.Equal(0, list.Items[1].ImageIndex);
					Assert.Equal(1, list.Items[2].ImageIndex);

					File.AppendAllText(EngineLog, string.Format("4|{0}|information|Monitor Now request\n", now + 2));
					// The write time is pushed 5 seconds ahead before the refresh item (index 2)
					// reloads the log, which then lists 4 rows.
					File.SetLastWriteTime(EngineLog, DateTime.Now.AddSeconds(5));
					list.ContextMenu.MenuItems[2].PerformClick();
					Assert.Equal(4, list.VirtualListSize);
					Assert.Equal("Monitor Now request", list.Items[0].SubItems[2].Text);

					// Item 0 clears the list and deletes the log file.
					list.ContextMenu.MenuItems[0].PerformClick();
					Assert.Equal(0, list.VirtualListSize);
					Assert.False(File.Exists(EngineLog));
				}
				finally
				{
					ServiceController.Register(Engine, false);
				}
				// With the engine unregistered, a new log line gives no rows and the first Label
				// child is shown.
				File.WriteAllText(EngineLog, string.Format("5|{0}|information|After the engine stopped\n", now + 3));
				control.LoadData();
				Assert.Equal(0, list.VirtualListSize);
				Assert.True(Find<Label>(control).Visible);
			}
		}
			/// <summary>
			/// Folder of the test assembly; the mono processes start here.
			/// </summary>
			static readonly string Bin = Path.GetDirectoryName(typeof(MonitorTests).Assembly.Location);

		/// <summary>
		/// A database of its own (the shipped schema) for the OleDb stand-in, with this computer's
		/// folders Servers (1) and Web (2, in Servers) and three checks with their status.
		/// </summary>
		static string MakeDatabase()
		{
			// A unique folder; DataDirectory points the database connection at it until the test
			// clears it.
			string home = Path.Combine(Path.GetTempPath(), "montests" + Guid.NewGuid().ToString("N"));
			AppDomain.CurrentDomain.SetData("DataDirectory", home);
			string db = Path.Combine(home, "Db");
			Helpers.MakeDatabase(db);
			// Computer id 1 carries this machine's name, so the status tab finds its own computer.
			Sql(db, "INSERT INTO COMPUTERS (COMPUTERID, NAME) VALUES (@p0, @p1)", 1, Environment.MachineName);
			// Values in column order: id, name, parent id (0 for top level), then 1.
			Sql(db, "INSERT INTO FOLDERS VALUES (@p0, @p1, @p2, @p3)", 1, "Servers", 0, 1);
			Sql(db, "INSERT INTO FOLDERS VALUES (@p0, @p1, @p2, @p3)", 2, "Web", 1, 1);
			// Columns: id, name, folder id, 1, status id, time as an OLE date, explanation; status
			// ids 3, 5 and 7 show as OK, Warning and Critical.
			Sql(db, "INSERT INTO CHECKS VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)", 1, "Disk C", 1, 1, 3, DateTime.Now.ToOADate(), "Free space 40%");
			Sql(db, "INSERT INTO CHECKS VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)", 2, "CPU", 1, 1, 5, DateTime.Now.ToOADate(), "CPU at 85%");
			Sql(db, "INSERT INTO CHECKS VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)", 3, "HTTP www", 2, 1, 7, DateTime.Now.ToOADate(), "No answer");
			return home;
		}

		/// <summary>
		/// Polls every 50 ms while pumping messages, until done returns true or the time runs out;
		/// it never fails, so callers assert afterwards, and WaitFor(() =&gt; false, n) is a pumped
		/// n-second pause.
		/// </summary>
		static void WaitFor(Func<bool> done, int seconds)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while (!done() && DateTime.Now < end)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(50);
			}
		}

		/// <summary>
		/// Name, status text and image index, e.g. "CPU|Warning|1".
		/// </summary>
		static string Row(ListView list, int index)
		{
			ListViewItem item = list.Items[index];
			return item.Text + "|" + item.SubItems[1].Text + "|" + item.ImageIndex;
		}

		[Fact]
		public void MonitoringStatusListsTheChosenFolderWithStatusSortsAndRefreshes()
		{
			string home = MakeDatabase();
			ServiceController.Register(Engine, true);
			try
			{
				using (nsmmon.SingleProgramInstance instance = new nsmmon.SingleProgramInstance(Guid.NewGuid().ToString("N"), 1))
				using (nsmmon.MainForm form = OpenMonitor(instance))
				{
					TabControl tabs = Field<TabControl>(form, "tbMain");
					// Selecting the checks tab starts its fill.
					tabs.SelectedIndex = 1;
					chkstatusmon.ChkStatusMonControl control = (chkstatusmon.ChkStatusMonControl)tabs.TabPages[1].Controls[0];
					ListView list = Field<ListView>(control, "lvChecksStatus");
					WaitFor(() => list.VirtualListSize == 3, 15);
					Assert.Equal(3, list.VirtualListSize);
					// Rows sorted by name, with images 1, 3 and 2 for Warning, OK and Critical.
					Assert.Equal("CPU|Warning|1", Row(list, 0));
					Assert.Equal("Disk C|OK|3", Row(list, 1));
					Assert.Equal("HTTP www|Critical|2", Row(list, 2));
					Assert.Equal("Free space 40%", list.Items[1].SubItems[3].Text);
					// Warning rows get a grey background and Critical rows a pale red one.
					Assert.Equal(Color.FromArgb(244, 244, 244).ToArgb(), list.Items[0].BackColor.ToArgb());
					Assert.Equal(Color.FromArgb(255, 240, 240).ToArgb(), list.Items[2].BackColor.ToArgb());

					// OnColumnClick is protected, so it is called through Call; the first click on
					// the status column puts Critical first, and the second puts Warning first.
					Call(list, "OnColumnClick", new ColumnClickEventArgs(1));
					Assert.Equal("HTTP www|Critical|2", Row(list, 0));
					Call(list, "OnColumnClick", new ColumnClickEventArgs(1));
					Assert.Equal("CPU|Warning|1", Row(list, 0));

					chkstatusmon.ComboTree folders = Field<chkstatusmon.ComboTree>(control, "cbFolders");
					// Choosing Web leaves only the one check in that folder.
					folders.SelectedNode = folders.FindNodeByText("Web");
					Assert.Equal(1, list.VirtualListSize);
					Assert.Equal("HTTP www|Critical|2", Row(list, 0));

					// Status id 9 shows as Unavailable with image 11.
					Sql(Path.Combine(home, "Db"), "UPDATE CHECKS SET STATID = @p0, EXPLANATION = @p1 WHERE CHECKID = @p2", 9, "Unreachable", 3);
					// the refresh timer's tick, run as the timer runs it, until the change shows
					WaitFor(() =>
					{
						Call(control, "timerRefresh_Tick", null, EventArgs.Empty);
						return list.VirtualListSize == 1 && list.Items[0].SubItems[1].Text == "Unavailable";
					}, 15);
					Assert.Equal("HTTP www|Unavailable|11", Row(list, 0));
				}
			}
			finally
			{
				ServiceController.Register(Engine, false);
				// DataDirectory is cleared before its folder is deleted.
				AppDomain.CurrentDomain.SetData("DataDirectory", null);
				Directory.Delete(home, true);
			}
		}

		[Fact]
		public void MonitoringStatusWaitsOutADatabaseWithoutItsTablesAndFillsOnceItHasThem()
		{
			string home = MakeDatabase();
			// The database is moved aside and replaced by an empty file, which opens without
			// tables.
			string db = Path.Combine(home, "Db", "rulestat.mdb");
			File.Move(db, db + ".full");
			File.WriteAllBytes(db, new byte[0]);
			ServiceController.Register(Engine, true);
			try
			{
				using (nsmmon.SingleProgramInstance instance = new nsmmon.SingleProgramInstance(Guid.NewGuid().ToString("N"), 1))
				using (nsmmon.MainForm form = OpenMonitor(instance))
				{
					TabControl tabs = Field<TabControl>(form, "tbMain");
					tabs.SelectedIndex = 1;
					Control control = tabs.TabPages[1].Controls[0];
					// A pumped two-second pause, after which the failed-connect label must show.
					WaitFor(() => false, 2);
					Assert.True(Field<Label>(control, "lblFailedConnect").Visible);

					// then no database for a while, then the whole one
					File.Delete(db);
					WaitFor(() => false, 2);
					// then one that opens but cannot give this computer's id: still down, not id 0
					File.Copy(db + ".full", db);
					// Dropped from the copy only; the saved full file still has the table.
					Sql(Path.Combine(home, "Db"), "DROP TABLE COMPUTERS");
					WaitFor(() => false, 3);
					Assert.True(Field<Label>(control, "lblFailedConnect").Visible);
					File.Delete(db);
					File.Move(db + ".full", db);
					ListView list = Field<ListView>(control, "lvChecksStatus");
					// Filled, and the database wait thread has ended.
					WaitFor(() => list.VirtualListSize == 3 && !Field<System.Threading.Thread>(control, "_DbDownThread").IsAlive, 15);
					Assert.Equal(3, list.VirtualListSize);
				}
			}
			finally
			{
				ServiceController.Register(Engine, false);
				AppDomain.CurrentDomain.SetData("DataDirectory", null);
				Directory.Delete(home, true);
			}
		}

		[Fact]
		public void ChecksWrittenBeforeTheEngineStoppedShowQueuedUntilTheEngineWritesThem()
		{
			// The engine is not registered at first, so the tab shows that the service is stopped.
			string home = MakeDatabase();
			try
			{
				using (nsmmon.SingleProgramInstance instance = new nsmmon.SingleProgramInstance(Guid.NewGuid().ToString("N"), 1))
				using (nsmmon.MainForm form = OpenMonitor(instance))
				{
					TabControl tabs = Field<TabControl>(form, "tbMain");
					tabs.SelectedIndex = 1;
					chkstatusmon.ChkStatusMonControl control = (chkstatusmon.ChkStatusMonControl)tabs.TabPages[1].Controls[0];
					ListView list = Field<ListView>(control, "lvChecksStatus");
					WaitFor(() => Field<Label>(control, "lblServiceStopped").Visible, 15);
					Assert.Equal(0, list.VirtualListSize);

					ServiceController.Register(Engine, true);
					// Filled directly after the engine is registered; every row shows Queued with
					// image 8 and the plain window background.
					control.FillChecksList();
					Assert.Equal(3, list.VirtualListSize);
					Assert.Equal("CPU|Queued|8", Row(list, 0));
					Assert.Equal(SystemColors.Window.ToArgb(), list.Items[0].BackColor.ToArgb());

					// CPU's time moves 1 second ahead; once the fill shows it, CPU has its stored
					// status again while Disk C stays Queued.
					Sql(Path.Combine(home, "Db"), "UPDATE CHECKS SET [DATETIME] = @p0 WHERE CHECKID = @p1", DateTime.Now.AddSeconds(1).ToOADate(), 2);
					// filled again until the change shows (a fill that fails empties the list)
					WaitFor(() =>
					{
						control.FillChecksList();
						return list.VirtualListSize == 3 && Row(list, 0) == "CPU|Warning|1";
					}, 10);
					Assert.Equal("CPU|Warning|1", Row(list, 0));
					Assert.Equal("Disk C|Queued|8", Row(list, 1));
				}
			}
			finally
			{
				ServiceController.Register(Engine, false);
				AppDomain.CurrentDomain.SetData("DataDirectory", null);
				Directory.Delete(home, true);
			}
		}

		/// <summary>
		/// Opens the Monitor Now dialog for a check and returns its status text once the OK button
		/// reads "OK" or the text mentions the engine, after waiting up to 15 seconds.
		/// </summary>
		static string MonitorNow(long checkId)
		{
			ResStrings strings = new ResStrings();
			strings.SetModule("monChecks");
			using (chkstatusmon.MonitorNowDlg dialog = new chkstatusmon.MonitorNowDlg())
			{
				dialog._Strings = strings;
				dialog.CheckId = checkId;
				dialog.CrmiRules = new Rules();
				dialog.Show();
				RichTextBox text = Field<RichTextBox>(dialog, "edStatus");
				WaitFor(() => Field<Button>(dialog, "btnOK").Text == "OK" || text.Text.Contains("engine"), 15);
				// One more pumped second for any output still arriving.
				WaitFor(() => false, 1);
				dialog.Close();
				return text.Text;
			}
		}

		[Fact]
		public void MonitorNowStreamsTheEngineResponseAndListsWhoWouldBeNotified()
		{
			Groups groups = new Groups();
			// The new group's id goes into the rule's SendFailureEmailGroup as ";" followed by the
			// id.
			long group = groups.AddGroup();
			groups.SetGroupProperty("Name", "Web admins");
			groups.SaveUpdates();
			Rules rules = new Rules();
			// The filter type is set before AddRule; the empty first argument of SetRuleProperty
			// addresses the rule just added.
			rules.FilterType = "HTTP";
			long rule = rules.AddRule();
			rules.SetRuleProperty("", "Name", "HTTP www");
			rules.SetRuleProperty("", "NotifyOnFailure", "1");
			rules.SetRuleProperty("", "SendFailureEmailGroupEnabled", "1");
			rules.SetRuleProperty("", "SendFailureEmailGroup", ";" + group);
			rules.SaveUpdates();

			// Without the engine, the dialog reports that it cannot connect.
			string stopped = MonitorNow(rule);
			Assert.Contains("Cannot connect to the monitoring engine (Network Server Monitor Engine)", stopped);

			// The expected text lists the Web admins group under e-mail and no SMS notification,
			// and the engine log records the request.
			WithEngine(delegate
			{
				string answer = MonitorNow(rule);
				Assert.Contains("Monitoring check \"HTTP www\" (id " + rule + ", type HTTP)...", answer);
				Assert.Contains("No check was run", answer);
				Assert.Contains("Results from the monitoring engine:", answer);
				Assert.Contains("E-mail notifications\n   Web admins", answer);
				Assert.Contains("SMS notifications\n<no notification>", answer);
				Assert.Contains("Monitor Now request", File.ReadAllText(EngineLog));
			});
		}
			/// <summary>
			/// Starts mono with the given arguments from Bin, without the shell.
			/// </summary>
			static Process Mono(string arguments)
		{
			return Process.Start(new ProcessStartInfo("mono", arguments) { UseShellExecute = false, WorkingDirectory = Bin });
		}

		[Fact]
		public void ASecondStartHandsOverToTheFirstAndShutdownClosesIt()
		{
			string monitor = Path.Combine(Bin, "nsmmon.exe");
			// The first monitor gets 8 pumped seconds to start before the second one.
			Process first = Mono(monitor + " /startminimized");
			try
			{
				WaitFor(() => false, 8);
				Process second = Mono(monitor);
				// The second start must exit within 15 seconds while the first keeps running.
				Assert.True(second.WaitForExit(15000));
				Assert.False(first.HasExited);
				// A /shutdown start must close the first monitor.
				Mono(monitor + " /shutdown").WaitForExit(15000);
				Assert.True(first.WaitForExit(15000));
			}
			finally
			{
				// Killed if still running, so a failed test leaves no monitor process behind.
				if (!first.HasExited)
					first.Kill();
			}
		}
	}
}
