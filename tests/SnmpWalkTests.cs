/*
 * Tests the SNMP walk container and its plug-in control against a local snmpd agent shared by the
 * "snmp agent" collection. LocalSnmpAgent writes a config file, starts the agent in the
 * foreground, polls with snmpget until the agent answers with its sysName, and kills it when the
 * collection ends. Walk records each OnData callback as a Row. The tests compare those rows with
 * snmpwalk's output and check that walks end with a finished row, including after a timeout and
 * after a stop.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using SNMPWALKOPLib;
using SNMPWalkUI;
using Xunit;
using static Tests.Hidden;

namespace Tests
{
	/// <summary>
	/// Debian's snmpd on 127.0.0.1:161 with community "public" and the whole tree in view.
	/// </summary>
	public class LocalSnmpAgent : IDisposable
	{
		Process m_Agent;
		string m_strConf = Path.Combine(Path.GetTempPath(), "nettools-snmpd.conf");

		public LocalSnmpAgent()
		{
			File.WriteAllText(m_strConf, "rocommunity public 127.0.0.1\nsysName snmptest\nsysLocation Test rack 1\n");
			// -f keeps snmpd in the foreground so Kill ends it, -Lo logs to stdout, and -C skips
			// the default config files.
			ProcessStartInfo start = new ProcessStartInfo("snmpd", "-f -Lo -C -c " + m_strConf + " udp:127.0.0.1:161");
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			m_Agent = Process.Start(start);
			// Stdout is drained in the background so the agent never blocks on a full pipe.
			m_Agent.StandardOutput.ReadToEndAsync();
			// Up to 50 polls 100 ms apart (about 5 s) until sysName reads snmptest; if it never
			// does, the loop simply ends.
			for (int i = 0; i < 50 && Run("snmpget", "-v1 -c public -On 127.0.0.1 1.3.6.1.2.1.1.5.0").IndexOf("snmptest") < 0; i++)
				Thread.Sleep(100);
		}

		public static string Run(string program, string args)
		{
			ProcessStartInfo start = new ProcessStartInfo(program, args);
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			start.RedirectStandardError = true;
			using (Process p = Process.Start(start))
			{
				// Stderr is drained asynchronously so reading stdout to the end cannot stall on a
				// full error pipe.
				p.StandardError.ReadToEndAsync();
				string text = p.StandardOutput.ReadToEnd();
				p.WaitForExit(15000);
				return text;
			}
		}

		public void Dispose()
		{
			m_Agent.Kill();
			m_Agent.WaitForExit(15000);
		}
	}

	[CollectionDefinition("snmp agent")]
	public class LocalServers : ICollectionFixture<LocalSnmpAgent>
	{
	}

	/// <summary>
	/// The SNMP walk jobs through 036's walk container as the tool drives it, against a local agent.
	/// </summary>
	[Collection("snmp agent")]
	public class SnmpWalkTests
	{
		class Row
		{
			public string Name, Value;
			public bool Finished;
		}

		/// <summary>
		/// Sets host, OID and a 2000 ms timeout, lets setup override any of them, then runs the
		/// walk; the rows are read after PerformSnmpWalk returns.
		/// </summary>
		static List<Row> Walk(string strOid, Action<SnmpWalkThreadContainer> setup)
		{
			List<Row> rows = new List<Row>();
			SnmpWalkThreadContainer walk = new SnmpWalkThreadContainer();
			walk.OnData += (name, value, finished) => rows.Add(new Row { Name = name, Value = value, Finished = finished });
			walk.m_strHost = "127.0.0.1";
			walk.m_strOID = strOid;
			walk.m_nTimeout = 2000;
			setup(walk);
			walk.PerformSnmpWalk();
			return rows;
		}

		[Fact]
		public void WalkShowsTheVariablesSnmpwalkShows()
		{
			List<Row> rows = Walk("1.3.6.1.2.1.2", w => { });
			string[] lines = LocalSnmpAgent.Run("snmpwalk", "-v1 -c public -On 127.0.0.1 1.3.6.1.2.1.2").Trim().Split('\n');
			// One row per snmpwalk line, plus the final finished row.
			Assert.Equal(lines.Length, rows.Count - 1);
			Assert.True(rows[rows.Count - 1].Finished);
			// Names are shortened but keep the index: ifDescr.1.
			Assert.Contains(rows, r => r.Name == "ifDescr.1" && r.Value == "lo");
			Assert.Contains(rows, r => r.Name == "ifNumber");
		}

		[Fact]
		public void WrongCommunityReportsATimeout()
		{
			// No retries and a 300 ms timeout give one timeout row, then the finish row.
			List<Row> rows = Walk("1.3.6.1.2.1.1", w => { w.m_strCommunity = "wrong"; w.m_nTimeout = 300; w.m_nRetries = 0; });
			Assert.Equal(2, rows.Count);
			Assert.StartsWith("Request timed out", rows[0].Value);
			Assert.True(rows[1].Finished);
		}

		[Fact]
		public void StopEndsTheWalkWithTheFinishRow()
		{
			List<Row> rows = new List<Row>();
			SnmpWalkThreadContainer walk = new SnmpWalkThreadContainer();
			walk.OnData += (name, value, finished) =>
			{
				rows.Add(new Row { Name = name, Value = value, Finished = finished });
				// On the third row the stop flag is set and the walk is told to stop; exactly one
				// more row, the finish row, follows.
				if (rows.Count == 3)
				{
					walk.m_bThreadStopped = true;
					walk.StopCOMFunctionalitySoftly();
				}
			};
			walk.m_strOID = "1.3.6";
			walk.PerformSnmpWalk();
			Assert.Equal(4, rows.Count);
			Assert.True(rows[3].Finished);
		}

		[Fact]
		public void RetrieveOnAHostOfTheHistoryTurnsIntoAnEnabledStop()
		{
			SNMPWalkUIPluginControl control = new SNMPWalkUIPluginControl();
			using (Form form = new Form())
			{
				form.Controls.Add(control);
				form.Show();
				ComboBox host = Hidden.Field<ComboBox>(control, "cmbIP");
				Button retrieve = Hidden.Field<Button>(control, "btnSNMPWalkUI");
				host.Items.Insert(0, "127.0.0.1");
				host.Text = "127.0.0.1";
				Hidden.Field<TextBox>(control, "edObject").Text = "1.3.6";
				retrieve.PerformClick();
				// While walking, the button reads &Stop and stays enabled; a second click stops
				// the walk, and the loop waits up to about 10 s for &Retrieve.
				Assert.Equal("&Stop", retrieve.Text);
				Application.DoEvents();
				Assert.True(retrieve.Enabled);
				retrieve.PerformClick();
				for (int i = 0; i < 100 && retrieve.Text != "&Retrieve"; i++)
				{
					Application.DoEvents();
					Thread.Sleep(100);
				}
				Assert.Equal("&Retrieve", retrieve.Text);
			}
		}

		[Fact]
		public void ResultsSortByTheClickedColumn()
		{
			SNMPWalkUIPluginControl control = new SNMPWalkUIPluginControl();
			foreach (string s in new[] { "b 2", "a 3", "c 1" })
				control.thObjectThread_Data(s.Split(' ')[0], s.Split(' ')[1], false);
			ListView list = Field<ListView>(control, "lstResults");
			Func<int, string> name = i => list.Items[i].Text;
			// Column 1 holds the values 2, 3 and 1: the first click sorts them ascending (c,b,a),
			// the second descending (a,b,c).
			Call(list, "OnColumnClick", new ColumnClickEventArgs(1));
			Assert.Equal("c,b,a", name(0) + "," + name(1) + "," + name(2));
			Call(list, "OnColumnClick", new ColumnClickEventArgs(1));
			Assert.Equal("a,b,c", name(0) + "," + name(1) + "," + name(2));
		}

		[Fact]
		public void NamesKeepTheirIndexAndUptimeDoesNotWrap()
		{
			SnmpWalkThreadContainer walk = new SnmpWalkThreadContainer();
			// The last name keeps its index, a trailing .0 is dropped, and enterprises keeps its
			// numeric suffix.
			Assert.Equal("ifDescr.10", walk.PolishSnmpName("interfaces.ifTable.ifEntry.ifDescr.10"));
			Assert.Equal("sysDescr", walk.PolishSnmpName("system.sysDescr.0"));
			Assert.Equal("enterprises.8072.3.2.10", walk.PolishSnmpName("iso.org.dod.internet.private.enterprises.8072.3.2.10"));
			// TimeTicks are hundredths of a second: 90000000 / 100 / 3600 = 250 hours.
			// 4320000000000 gives 12000000 hours, a value past 32-bit range that is shown without
			// wrapping.
			Assert.Equal("250 hours, 0 minutes, 0 seconds", walk.PolishSnmpValue("90000000", "TimeTicks"));
			Assert.Equal("12000000 hours, 0 minutes, 0 seconds", walk.PolishSnmpValue("4320000000000", "TimeTicks"));
			Assert.Equal("abc", walk.PolishSnmpValue(" abc ", "OCTET STRING"));
		}
	}
}
