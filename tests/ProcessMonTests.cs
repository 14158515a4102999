/*
 * Tests ProcessMonOP's process list, service marks, CPU shares and refresh timer on this machine,
 * ProcessMonUI's hide and sort behaviour, and ProcessManager's owner lookup. Process tables are
 * hashtables of entries keyed by process id. ProcessMonOPClass uses the int id and ProcessManager
 * its string form. The UI tests work on controls and methods by name through the Field and Call
 * helpers.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using ProcessMonOP;
using Xunit;
using static Tests.Hidden;

namespace Tests
{
	public class ProcessMonTests
	{
		/// <summary>
		/// Looks up the entry for the test process itself, keyed by its int process id.
		/// </summary>
		static ProcessEntry Own(ProcessMonOPClass op)
		{
			return (ProcessEntry)op.m_htProcesses[Process.GetCurrentProcess().Id];
		}

		[Fact]
		public void ListsThisMachinesProcessesOnce()
		{
			// A child sleep process gives a known entry to find; UseShellExecute false starts the
			// program directly.
			using (Process sleep = Process.Start(new ProcessStartInfo("sleep", "30") { UseShellExecute = false }))
			{
				try
				{
					ProcessMonOPClass op = new ProcessMonOPClass("", null, null, false, true);
					op.GetProcessesOnMachine(null);
					Assert.Equal("", op.GetError);
					ProcessEntry entry = (ProcessEntry)op.m_htProcesses[sleep.Id];
					Assert.Equal("sleep", entry.m_sProcessName);
					Assert.True(Int32.Parse(entry.m_sHandleCount) > 0);
					Assert.True(Int32.Parse(entry.m_sThreadCount) > 0);
					Assert.True(entry.m_dWorkingSetBytes > 0 && entry.m_dPercentPhysicalMem > 0 && entry.m_dPercentPhysicalMem < 100);
					Assert.EndsWith("/sleep", entry.m_sExecutablePath);
					// With the fourth constructor argument false no CPU share is measured and the
					// field stays empty; CpuSharesAreMeasured passes true.
					Assert.Equal("", entry.m_sPercentProcessorTime);
				}
				finally
				{
					// Killed in finally so the child does not outlive a failing assertion.
					sleep.Kill();
				}
			}
		}

		[Fact]
		public void DaemonsAreMarkedAsServices()
		{
			ProcessMonOPClass op = new ProcessMonOPClass("localhost", null, null, false, false);
			op.GetProcessesOnMachine(null);
			// The test process is not a service, while at least one other entry is expected to be
			// marked " Yes".
			Assert.Equal("  -", Own(op).m_sService);
			bool bService = false;
			foreach (ProcessEntry entry in op.m_htProcesses.Values)
				bService |= entry.m_sService == " Yes";
			Assert.True(bService);
		}

		[Fact]
		public void CpuSharesAreMeasured()
		{
			bool busy = true;
			// Spins on another thread so the test process has measurable CPU use while the list is
			// taken.
			Thread spinner = new Thread(() => { while (busy) { } });
			spinner.Start();
			ProcessMonOPClass op = new ProcessMonOPClass("127.0.0.1", null, null, true, false);
			op.GetProcessesOnMachine(null);
			busy = false;
			double share = Double.Parse(Own(op).m_sPercentProcessorTime);
			Assert.InRange(share, 0.01, 100);
		}

		[Fact]
		public void RefreshesOnATimerUntilStopped()
		{
			ProcessMonOPClass op = new ProcessMonOPClass(".", null, null, false, false);
			op.StartTimer(1);
			// Two signals with a Reset between show the timer fires repeatedly, not just once.
			Assert.True(op.m_TimerEvent.WaitOne(5000));
			op.m_TimerEvent.Reset();
			Assert.True(op.m_TimerEvent.WaitOne(5000));
			op.StopTimer();
			// The wait gives the stopped error time to be set after StopTimer.
			Thread.Sleep(1500);
			Assert.Equal("Operation stopped by user.", op.GetError);
		}

		[Fact]
		public void HideListHidesUnlessAlsoHighlighted()
		{
			using (ProcessMonUI.ProcessMonUI ui = new ProcessMonUI.ProcessMonUI())
			{
				// Lists are line-separated; " Xvfb " must match "xvfb", so entries are expected to
				// be trimmed and compared without case. bash, in both lists, stays shown, as does
				// sleep, in neither.
				Field<TextBox>(ui, "txtWhiteList").Text = "bash\r\n Xvfb ";
				Field<TextBox>(ui, "txtBlackList").Text = "bash";
				Assert.True((bool)Call(ui, "CheckHideProcessesList", "xvfb"));
				Assert.False((bool)Call(ui, "CheckHideProcessesList", "bash"));
				Assert.False((bool)Call(ui, "CheckHideProcessesList", "sleep"));
			}
		}

		[Fact]
		public void ProcessListSortsByTheClickedColumnAndReversesOnASecondClick()
		{
			using (Form form = new Form())
			{
				ProcessMonUI.ProcessMonUI ui = new ProcessMonUI.ProcessMonUI();
				form.Controls.Add(ui);
				form.Show();
				ListView list = Field<ListView>(ui, "m_lvProcessList");
				foreach (string[] row in new string[][] { new[] { "b", "10" }, new[] { "A", "9" }, new[] { "c", "100" } })
					list.Items.Add(new ListViewItem(row));
				// Column 1 sorts as numbers: 9, 10, 100 rather than the text order 10, 100, 9.
				Call(list, "OnColumnClick", new ColumnClickEventArgs(1));
				Assert.Equal(new[] { "9", "10", "100" }, new[] { list.Items[0].SubItems[1].Text, list.Items[1].SubItems[1].Text, list.Items[2].SubItems[1].Text });
				// The first click on column 0 sorts it and the second reverses that, giving c, b,
				// A.
				Call(list, "OnColumnClick", new ColumnClickEventArgs(0));
				Call(list, "OnColumnClick", new ColumnClickEventArgs(0));
				Assert.Equal(new[] { "c", "b", "A" }, new[] { list.Items[0].Text, list.Items[1].Text, list.Items[2].Text });
			}
		}

		[Fact]
		public void ProcessManagerListsProcessesWithOwners()
		{
			ProcessManager.ProcessOperations op = new ProcessManager.ProcessOperations(".", null, null, false);
			op.GetPhysicalAndVirtualMem();
			op.GetProcessesOnMachine(null);
			// This table is keyed by the process id as a string.
			ProcessManager.ProcessEntry own = (ProcessManager.ProcessEntry)op.m_htProcesses[Process.GetCurrentProcess().Id.ToString()];
			Assert.Equal(Environment.UserName, own.m_sProcessUsername);

			// credentials given for this machine are dropped, as WMI refuses them locally
			op = new ProcessManager.ProcessOperations(".", "someone", "secret", false);
			Assert.True(op.GetPhysicalAndVirtualMem());
			op.GetProcessesOnMachine(null);
			Assert.True(op.m_htProcesses.ContainsKey(Process.GetCurrentProcess().Id.ToString()));
		}
	}
}
