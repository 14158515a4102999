/*
 * Tests the computer-enumeration plug-in against a real LDAP server and against this machine's own
 * network services. LocalDirectory writes a slapd configuration and LDIF into a per-process temp
 * folder, loads the data and starts slapd, and points the tool's DirectoryServer setting at it;
 * xUnit shares one instance across the "ldap server" collection. The operation tests call the
 * thread bodies of the operations classes directly on the test thread and inspect what their
 * events report. The UI tests put the plug-in control on a shown form, click its menu items and
 * drive its dialogs through Helpers.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using EnumerateComputersOP;
using EnumerateComputersUI;
using WindowsNetwork;
using Xunit;
using static Tests.Hidden;

namespace Tests
{
	/// <summary>
	/// Debian's slapd on 127.0.0.1:3389 holding the directory of dc=nsm,dc=test with two computer objects
	/// (AD schema from msuser.schema); only the user cn=admin (password secret) may read it. The enumerate
	/// computers tool's DirectoryServer setting points there.
	/// </summary>
	public class LocalDirectory : IDisposable
	{
		/// <summary>
		/// The process id in the folder name keeps concurrent test runs from sharing one database
		/// or pid file.
		/// </summary>
		string m_strDir = Path.Combine(Path.GetTempPath(), "enum-slapd-" + Process.GetCurrentProcess().Id);
		string m_strOldServer;

		public LocalDirectory()
		{
			Directory.CreateDirectory(Path.Combine(m_strDir, "db"));
			File.WriteAllText(Path.Combine(m_strDir, "slapd.conf"),
				"include /etc/ldap/schema/core.schema\ninclude /etc/ldap/schema/cosine.schema\ninclude /etc/ldap/schema/inetorgperson.schema\n" +
				"include /etc/ldap/schema/nis.schema\ninclude /etc/ldap/schema/msuser.schema\nmodulepath /usr/lib/ldap\nmoduleload back_mdb\n" +
				"pidfile " + m_strDir + "/slapd.pid\ndatabase mdb\nsuffix \"dc=nsm,dc=test\"\nrootdn \"cn=admin,dc=nsm,dc=test\"\nrootpw secret\n" +
				"directory " + m_strDir + "/db\naccess to * by users read by anonymous auth\n");
			// Attributes both computer entries share; each entry then adds its own cn, host name,
			// OS and account control value.
			string computer = "objectClass: computer\ninstanceType: 4\nnTSecurityDescriptor: AQ==\nobjectCategory: cn=Computer,dc=nsm,dc=test\nsn: computer\n";
			File.WriteAllText(Path.Combine(m_strDir, "data.ldif"),
				"dn: dc=nsm,dc=test\nobjectClass: dcObject\nobjectClass: organization\no: nsm\ndc: nsm\n\n" +
				"dn: cn=PC1,dc=nsm,dc=test\n" + computer + "cn: PC1\ndNSHostName: localhost\noperatingSystem: Windows XP Professional\noperatingSystemVersion: 5.1 (2600)\nuserAccountControl: 4096\n\n" +
				"dn: cn=DC1,dc=nsm,dc=test\n" + computer + "cn: DC1\ndNSHostName: nohost.invalid\noperatingSystem: Windows Server 2003\noperatingSystemVersion: 5.2 (3790)\nuserAccountControl: 532480\n");
			// slapadd writes the LDIF into the mdb directory offline, so it must finish before
			// slapd opens the same database.
			LocalSnmpAgent.Run("slapadd", "-f " + m_strDir + "/slapd.conf -l " + m_strDir + "/data.ldif");
			LocalSnmpAgent.Run("slapd", "-f " + m_strDir + "/slapd.conf -h ldap://127.0.0.1:3389/");
			// slapd writes its pid file once it is up; this waits at most 50 × 100 ms = 5 s for it
			// and carries on regardless.
			for (int i = 0; i < 50 && !File.Exists(m_strDir + "/slapd.pid"); i++)
				Thread.Sleep(100);
			// The previous value is kept so Dispose can write it back.
			m_strOldServer = SetDirectoryServer("127.0.0.1:3389");
		}

		/// <summary>
		/// SaveUpdates persists the new value, so unless the returned old value is written back,
		/// the setting keeps pointing at this test server.
		/// </summary>
		static string SetDirectoryServer(string server)
		{
			nsmcrmi.Settings settings = new nsmcrmi.Settings();
			settings.SetModule("plenumeratecomputersop");
			string old = settings.GetString("DirectoryServer");
			settings.SetString("DirectoryServer", server);
			settings.SaveUpdates();
			return old;
		}

		public void Dispose()
		{
			// The setting is restored first, so it is put back even if stopping slapd or deleting
			// the folder throws.
			SetDirectoryServer(m_strOldServer);
			try
			{
				// A missing or unreadable pid file, or a process that has already exited, is
				// ignored so the folder is still removed.
				Process.GetProcessById(Int32.Parse(File.ReadAllText(m_strDir + "/slapd.pid").Trim())).Kill();
			}
			catch (Exception)
			{
			}
			// Short pause so the killed process can exit before its database files are deleted.
			Thread.Sleep(200);
			Directory.Delete(m_strDir, true);
		}
	}

	/// <summary>
	/// xUnit creates one LocalDirectory for every class in this collection and disposes it after
	/// them; classes in one collection do not run in parallel.
	/// </summary>
	[CollectionDefinition("ldap server")]
	public class LdapServer : ICollectionFixture<LocalDirectory>
	{
	}

	[Collection("ldap server")]
	public class EnumerateComputersTests
	{
		/// <summary>
		/// Runs a thread body of the operations class as the control does and collects what it reports.
		/// </summary>
		static ArrayList Run(EnumerateComputersThreadClass op, ThreadStart body, ArrayList errors)
		{
			// Each OnData call is stored as { domain, results }; the tests read the first element
			// as a tag such as "ConnectedWithCredentials" or "ThreadIsTerminated" and the second
			// as the reported list.
			ArrayList calls = new ArrayList();
			op.OnData += delegate (string domain, ArrayList results) { calls.Add(new object[] { domain, results }); };
			op.OnError += delegate (string error) { errors.Add(error); };
			// The body runs synchronously, so every event it raised has been recorded by the time
			// it returns.
			body();
			return calls;
		}

		static EnumerateComputersRequest Request(string domain)
		{
			EnumerateComputersRequest request = new EnumerateComputersRequest();
			request.domain = domain;
			return request;
		}

		[Fact]
		public void DomainListHoldsTheWorkgroupAndTheDirectoryDomain()
		{
			EnumerateComputersThreadClass op = new EnumerateComputersThreadClass();
			op.m_request = new EnumerateComputersRequest();
			ArrayList calls = Run(op, op.EnumerateDomainsAdvanced, new ArrayList());
			// The first OnData carries the domain list: the workgroup with a trailing "#", the
			// directory domain as "NSM*".
			ArrayList domains = (ArrayList)((object[])calls[0])[1];
			Assert.True(domains.Contains(NetApi32.Workgroup + "#"));
			Assert.True(domains.Contains("NSM*"));
		}

		[Fact]
		public void BrowseListScanKeepsOnlyTheKindsAsked()
		{
			EnumerateComputersThreadClass op = new EnumerateComputersThreadClass();
			op.m_request = Request("Primary domain");
			op.m_request.getLinux = true;
			// Asking only for Unix/Linux machines, the browse list yields this computer with that
			// OS, followed by a "ThreadIsTerminated" call.
			ArrayList calls = Run(op, op.EnumerateFromSMB, new ArrayList());
			EnumerateComputersResponse found = (EnumerateComputersResponse)((ArrayList)((object[])calls[0])[1])[0];
			Assert.Equal(Environment.MachineName.ToUpper(), found.ComputerName);
			Assert.Equal("Unix / Linux", found.ComputerOS);
			Assert.Equal("ThreadIsTerminated", ((object[])calls[1])[0]);

			// A fresh instance gets fresh handlers; asking only for Windows XP leaves the first
			// reported list empty, since this computer is not reported as that kind.
			op = new EnumerateComputersThreadClass();
			op.m_request = Request("Primary domain");
			op.m_request.getWindowsXP = true;
			Assert.Empty((ArrayList)((object[])Run(op, op.EnumerateFromSMB, new ArrayList())[0])[1]);
		}

		[Fact]
		public void BrowseListOfAnUnknownDomainIsAnError()
		{
			EnumerateComputersThreadClass op = new EnumerateComputersThreadClass();
			op.m_request = Request("NOSUCHDOMAIN");
			ArrayList errors = new ArrayList();
			// An unknown domain raises no OnData at all, and the error text names the domain.
			Assert.Empty(Run(op, op.EnumerateFromSMB, errors));
			Assert.Contains("NOSUCHDOMAIN", (string)errors[0]);
		}

		[Fact]
		public void DirectoryScanListsComputersWithRoleAndPing()
		{
			EnumerateComputersThreadClass op = new EnumerateComputersThreadClass();
			op.m_request = Request("NSM");
			op.m_strUsername = "admin";
			op.m_strPassword = "secret";
			// With this flag each found computer is pinged: PC1's host name is localhost and
			// answers, while DC1's lies under the reserved .invalid domain, which never resolves.
			op.m_bPingAllEnumeratedComputersAD = true;
			ArrayList errors = new ArrayList();
			ArrayList calls = Run(op, op.EnumerateFromAD, errors);
			Assert.Empty(errors);
			// The first call reports the bind, the second carries the computers, and the one
			// before the last reports their count.
			Assert.Equal("ConnectedWithCredentials", ((object[])calls[0])[0]);
			Assert.Equal("ShowComputerCount", ((object[])calls[calls.Count - 2])[0]);
			Hashtable byName = new Hashtable();
			foreach (EnumerateComputersResponse response in (ArrayList)((object[])calls[1])[1])
				byName[response.ComputerName] = response;
			// Results are looked up by name because the order of the returned entries is not
			// asserted; the two entries differ in userAccountControl, and PC1 is expected as
			// Workstation, DC1 as Domain controller.
			EnumerateComputersResponse pc = (EnumerateComputersResponse)byName["PC1"], dc = (EnumerateComputersResponse)byName["DC1"];
			Assert.Equal("Windows XP Professional", pc.ComputerOS);
			Assert.Equal("5.1 (2600)", pc.ComputerOSVersionMajor);
			Assert.Equal("Workstation", pc.ComputerType);
			Assert.True(pc.ComputerRespondsToPing);
			Assert.Equal("Domain controller", dc.ComputerType);
			Assert.False(dc.ComputerRespondsToPing);
		}

		[Fact]
		public void DirectoryScanWithAWrongPasswordIsAnError()
		{
			EnumerateComputersThreadClass op = new EnumerateComputersThreadClass();
			op.m_request = Request("NSM");
			op.m_strUsername = "admin";
			op.m_strPassword = "wrong";
			ArrayList errors = new ArrayList();
			// A failed bind reports no data, only the server's error text.
			Assert.Empty(Run(op, op.EnumerateFromAD, errors));
			Assert.Equal("Invalid Credentials", errors[0]);
		}

		[Fact]
		public void MessageReachesThisComputerOnly()
		{
			NetSendThreadClass send = new NetSendThreadClass();
			// OnError receives the hosts that could not be reached, so PC1 being the only one
			// listed shows the message to this machine got through.
			send.m_arrAddresses = new ArrayList(new string[] { Environment.MachineName, "PC1" });
			send.m_strMessage = "hello";
			send.m_strSender = "admin";
			ArrayList failed = null;
			send.OnError += delegate (string msg, ArrayList hosts) { failed = hosts; };
			send.SendSMBMessages();
			Assert.Equal(new object[] { "PC1" }, failed.ToArray());
		}

		[Fact]
		public void FailedRebootIsReportedAsReboot()
		{
			NetShutdownThreadClass shutdown = new NetShutdownThreadClass();
			shutdown.m_arrAddresses = new ArrayList(new string[] { "PC1" });
			// With m_bReboot set, the failure message must speak of a reboot.
			shutdown.m_bReboot = true;
			string message = null;
			shutdown.OnError += delegate (string msg, ArrayList hosts) { message = msg; };
			shutdown.SMBShutdown();
			Assert.Contains("reboot", message);
		}

		/// <summary>
		/// The tool on a shown form with this computer listed and selected, as a scan leaves it.
		/// </summary>
		static EnumerateComputersUIPluginControl ToolWithThisComputerSelected(Form form)
		{
			EnumerateComputersUIPluginControl tool = new EnumerateComputersUIPluginControl();
			form.Controls.Add(tool);
			// The form is shown first so the control and its list have handles before the row is
			// added and selected.
			form.Show();
			Hidden.Field<ListView>(tool, "lvComputers").Items.Add(Environment.MachineName.ToUpper()).Selected = true;
			return tool;
		}

		/// <summary>
		/// Clicks the menu item; the dialog T it opens is worked by step; the result the thread
		/// reports afterwards is waited for; the message boxes' texts are returned.
		/// </summary>
		static ArrayList Choose<T>(EnumerateComputersUIPluginControl tool, string menuItem, Action<T> step) where T : Form
		{
			return Helpers.Driving<T>(delegate
			{
				// After the click, messages are pumped for 60 × 50 ms = 3 s so the worker thread's
				// result and its message box reach the form before Driving stops answering boxes.
				Hidden.Field<MenuItem>(tool, menuItem).PerformClick();
				for (int i = 0; i < 60; i++)
				{
					Application.DoEvents();
					Thread.Sleep(50);
				}
			}, step);
		}

		static string Text(string id)
		{
			// Reads the localized resource text, so assertions compare against what the UI shows
			// rather than a fixed string.
			nsmcrmi.ResStrings strings = new nsmcrmi.ResStrings();
			strings.SetModule("plenumeratecomputersui");
			return strings.GetString(id);
		}

		[Fact]
		public void MessageDialogSendsItsTextFromItsSenderToTheSelectedComputers()
		{
			TextWriter stderr = Console.Error;
			StringWriter received = new StringWriter();
			using (Form form = new Form())
			{
				EnumerateComputersUIPluginControl tool = ToolWithThisComputerSelected(form);
				// The message sent to this computer arrives on standard error, captured here; the
				// finally restores it even when a step throws.
				Console.SetError(received);
				ArrayList boxes;
				try
				{
					boxes = Choose<MessageDlg>(tool, "mniSendMessage", dlg =>
					{
						dlg.edMessage.Text = " hello ";
						dlg.edSender.Text = "admin";
						dlg.AcceptButton.PerformClick();
					});
				}
				finally
				{
					Console.SetError(stderr);
				}
				// Exactly one message box, the success text, is expected.
				Assert.Equal(new object[] { Text("IDS_MessageSuccessfullySent") }, boxes.ToArray());
				// The received text names sender and recipient; the spaces around " hello " do not
				// appear after the colon.
				Assert.StartsWith("Message from admin to " + Environment.MachineName.ToUpper() + " on ", received.ToString());
				Assert.EndsWith(": hello", received.ToString().Trim());
			}
		}

		[Fact]
		public void ShutdownDialogAsksForARestartAndNamesTheComputersThatRefused()
		{
			using (Form form = new Form())
			{
				EnumerateComputersUIPluginControl tool = ToolWithThisComputerSelected(form);
				ArrayList boxes = Choose<ShutdownDlg>(tool, "mniShoudown", dlg =>
				{
					dlg.ckReboot.Checked = true;
					dlg.AcceptButton.PerformClick();
				});
				// Rebooting this computer is expected to fail; the single box puts the refused
				// computer on its own line after a space.
				Assert.Equal(new object[] { Text("IDS_CouldNotRebootPC") + "\n " + Environment.MachineName.ToUpper() }, boxes.ToArray());

				// a timeout that is no number sends nothing and says so
				boxes = Choose<ShutdownDlg>(tool, "mniShoudown", dlg =>
				{
					dlg.edTimeout.Text = "soon";
					dlg.AcceptButton.PerformClick();
				});
				Assert.Single(boxes);
				Assert.DoesNotContain(Text("IDS_CouldNotHaltPC"), (string)boxes[0]);
			}
		}

		[Fact]
		public void ComputersSortByTheClickedColumnAndReverseOnASecondClick()
		{
			using (Form form = new Form())
			{
				EnumerateComputersUIPluginControl control = new EnumerateComputersUIPluginControl();
				form.Controls.Add(control);
				form.Show();
				ListView list = Field<ListView>(control, "lvComputers");
				foreach (string[] row in new string[][] { new[] { "a", "Windows XP" }, new[] { "B", "Linux" }, new[] { "c", "aix" } })
					list.Items.Add(new ListViewItem(row));
				// Column 1 holds the OS; the first click sorts it ascending without regard to case
				// (aix, Linux, Windows XP), giving rows c, B, a, whereas an ordinal sort would put
				// "aix" last.
				Call(list, "OnColumnClick", new ColumnClickEventArgs(1));
				Assert.Equal("c,B,a", list.Items[0].Text + "," + list.Items[1].Text + "," + list.Items[2].Text);
				// A second click on the same column reverses the order.
				Call(list, "OnColumnClick", new ColumnClickEventArgs(1));
				Assert.Equal("a,B,c", list.Items[0].Text + "," + list.Items[1].Text + "," + list.Items[2].Text);
			}
		}
	}
}
