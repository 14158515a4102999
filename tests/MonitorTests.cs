using System;
using System.IO;
using System.Reflection;
using System.ServiceProcess;
using System.Text;
using System.Windows.Forms;
using CommInterface;
using nsmcrmi;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The monitor (010) with its two tabs, the engine status plug-in (035) and the monitoring
	/// status plug-in (026), joined as nsmmon joins them. The engine counts as running while this
	/// process is registered under its service name (stubs/ServiceController).
	/// </summary>
	public class MonitorTests
	{
		static readonly string Engine = new Branding().GetProperty("NsmServiceInternal");
		static readonly string EngineLog = new GlobalConfig().DebugFolder + "/rtmonitor.log";

		static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		/// <summary>
		/// The monitor window, shown, with the plug-ins it loaded.
		/// </summary>
		static nsmmon.MainForm OpenMonitor(nsmmon.SingleProgramInstance instance)
		{
			nsmmon.MainForm form = new nsmmon.MainForm(instance);
			form.Show();
			Application.DoEvents();
			// Mono keeps a tray icon shown through Dispose and fails to remove it at exit.
			form.Disposed += delegate { Field<NotifyIcon>(form, "notifyIcon").Visible = false; };
			return form;
		}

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
			using (nsmmon.SingleProgramInstance instance = new nsmmon.SingleProgramInstance(Guid.NewGuid().ToString("N"), 1))
			using (nsmmon.MainForm form = OpenMonitor(instance))
			{
				TabControl tabs = Field<TabControl>(form, "tbMain");
				Assert.Equal(2, tabs.TabPages.Count);
				Assert.Equal("Engine Status", tabs.TabPages[0].Text);
				Assert.Equal("Monitoring Checks Status", tabs.TabPages[1].Text);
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
				long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
				File.WriteAllText(EngineLog, string.Format("1|{0}|information|The engine started.\n2|{0}|error|Disk C failed\n3|{1}|warning|Disk D low\n", now, now + 1), Encoding.GetEncoding("iso8859-1"));
				ServiceController.Register(Engine, true);
				try
				{
					control.LoadData();
					Assert.Equal(3, list.VirtualListSize);
					Assert.Equal("Warning", list.Items[0].SubItems[1].Text);
					Assert.Equal("Disk D low", list.Items[0].SubItems[2].Text);
					Assert.Equal(2, list.Items[0].ImageIndex);
					Assert.Equal(0, list.Items[1].ImageIndex);
					Assert.Equal(1, list.Items[2].ImageIndex);

					File.AppendAllText(EngineLog, string.Format("4|{0}|information|Monitor Now request\n", now + 2));
					File.SetLastWriteTime(EngineLog, DateTime.Now.AddSeconds(5));
					list.ContextMenu.MenuItems[2].PerformClick();
					Assert.Equal(4, list.VirtualListSize);
					Assert.Equal("Monitor Now request", list.Items[0].SubItems[2].Text);

					list.ContextMenu.MenuItems[0].PerformClick();
					Assert.Equal(0, list.VirtualListSize);
					Assert.False(File.Exists(EngineLog));
				}
				finally
				{
					ServiceController.Register(Engine, false);
				}
				File.WriteAllText(EngineLog, string.Format("5|{0}|information|After the engine stopped\n", now + 3));
				control.LoadData();
				Assert.Equal(0, list.VirtualListSize);
				Assert.True(Find<Label>(control).Visible);
			}
		}
	}
}
