/*
 * Loads the licensing, options and remote monitoring browser tools through
 * FrameworkComm.AddPlugin, hosts each control on a shown form, and checks the pages the tools
 * write and the dialogs they open. xUnit builds a new instance for each test. The constructor
 * therefore snapshots the files in Kept and copies the summary templates before every test, and
 * Dispose writes the snapshots back, so a test may overwrite settings freely. Dialogs are driven
 * through Answering, whose callback gets each form, fills its private controls through Hidden and
 * clicks its buttons. The list it returns is compared with resource texts from ResStrings.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using CommInterface;
using Framework;
using licensingInfo;
using monitoringoptions;
using nsmcrmi;
using FrameworkPlugin = Framework.FrameworkPlugin;
using Xunit;
using static Tests.Helpers;
using static Tests.Hidden;

namespace Tests
{
	/// <summary>
	/// The licensing (002), options (031) and remote monitoring browser (034) tools as the console
	/// loads and shows them, on the Data folder .ci/run hands over (its files are put back after
	/// each test).
	/// </summary>
	public class HtmlPluginsTests : IDisposable
	{
		/// <summary>
		/// Folder holding the test assembly, where the tool DLLs and the source copies of the
		/// summary templates are found.
		/// </summary>
		static readonly string Home = Path.GetDirectoryName(typeof(HtmlPluginsTests).Assembly.Location);
		static readonly string DataDir = new GlobalConfig().DataFolder;
		/// <summary>
		/// Every listed file must already exist in DataDir, or ReadAllBytes in the constructor
		/// throws and the test fails before it starts.
		/// </summary>
		static readonly string[] Kept = { "toolcfg_licensing.xml", "toolcfg_folders.xml", "toolcfg_monitoringoptions.xml", "toolcfg_remotemonitoringoptions.xml", "toolcfg_logging.xml", "toolcfg_settings.xml", "nsm.dta" };
		// The tools write their pages below the folder the program starts from (the runner's here).
		readonly string Templates = Path.Combine(Application.StartupPath, "Data/Templates");
		/// <summary>
		/// File name to the bytes read in the constructor; Dispose writes each back.
		/// </summary>
		readonly Hashtable m_Saved = new Hashtable();
		/// <summary>
		/// Shown in the constructor so the tool controls placed on it get window handles before
		/// they load pages.
		/// </summary>
		readonly Form m_Host = new Form();

		public HtmlPluginsTests()
		{
			// Snapshot taken before anything in the test can change the files.
			foreach (string f in Kept)
				m_Saved[f] = File.ReadAllBytes(Path.Combine(DataDir, f));
			// CreateDirectory succeeds if the folder exists, and Copy overwrites, so leftovers
			// from an earlier test do not stop the copy.
			Directory.CreateDirectory(Templates);
			// Only the *Summary.html files are copied; tests expect each tool's browser to end on
			// its <id>Summary.html, e.g. optionsSummary.html.
			foreach (string f in Directory.GetFiles(Path.Combine(Home, "Data/Templates"), "*Summary.html"))
				File.Copy(f, Path.Combine(Templates, Path.GetFileName(f)), true);
			// The host is shown once and reused by every Load in the test.
			m_Host.Show();
		}

		/// <summary>
		/// The host and the tool controls on it are disposed first, then the settings files are
		/// restored.
		/// </summary>
		public void Dispose()
		{
			m_Host.Dispose();
			foreach (string f in Kept)
				File.WriteAllBytes(Path.Combine(DataDir, f), (byte[])m_Saved[f]);
		}

		/// <summary>
		/// Loads a tool the way the console does and shows its control.
		/// </summary>
		IPlugin Load(string dll, string id)
		{
			// A new FrameworkComm for each load; the plug-in id and DLL path select the tool, with
			// an empty third argument.
			FrameworkPlugin plugin = new FrameworkComm().AddPlugin(id, Path.Combine(Home, dll), "");
			// The control is fetched before Initialize and placed on the host after it.
			UserControl control = plugin.Instance.PluginControl;
			plugin.Instance.Initialize();
			// Clear removes the previous tool's control, so a second Load in one test replaces it;
			// removed controls are not disposed by Clear.
			m_Host.Controls.Clear();
			m_Host.Controls.Add(control);
			// Pumps pending messages so the tool's first navigation runs before the asserts read
			// LocationURL.
			Application.DoEvents();
			return plugin.Instance;
		}

		/// <summary>
		/// Raises the button's Click as a user click would; the button is a possibly private field
		/// looked up by name.
		/// </summary>
		static void Click(object form, string button)
		{
			((Button)Field(form, button)).PerformClick();
		}

		/// <summary>
		/// The resource text of a module formatted with args, so e.g. Text("licensing",
		/// "IDS_LicenseExp", 0) matches what the tool writes.
		/// </summary>
		static string Text(string module, string id, params object[] args)
		{
			ResStrings strings = new ResStrings();
			strings.SetModule(module);
			return strings.GetFormatedString(id, args);
		}

		/// <summary>
		/// The tool control's private webBrowser field.
		/// </summary>
		static AxSHDocVw.AxWebBrowser Browser(IPlugin plugin)
		{
			return (AxSHDocVw.AxWebBrowser)Field(plugin.PluginControl, "webBrowser");
		}

		[Fact]
		public void LicencePageShowsProductAndThatTheKeyIsRefused()
		{
			// Loading writes licensingInfo.html to Templates, with the expiry and IDS_IPS texts
			// formatted with 0.
			IPlugin plugin = Load("licensingInfo.dll", "licensing");

			string page = File.ReadAllText(Path.Combine(Templates, "licensingInfo.html"));
			Assert.Contains(new Branding().GetProperty("ProductNameLong"), page);
			// The status label and the evaluation value appear with nothing between them.
			Assert.Contains(Text("licensing", "IDS_ProductStatus") + Text("licensing", "IDS_EvalVersion"), page);
			Assert.Contains(Text("licensing", "IDS_LicenseExp", 0), page);
			Assert.Contains(Text("licensing", "IDS_IPS", 0), page);
			Assert.EndsWith("licensingInfoSummary.html", Browser(plugin).LocationURL);
		}

		[Fact]
		public void EnterKeyShowsTheStoredKeyAndRefusesEveryKeyTheLicenceLibraryRefuses()
		{
			// A stored key the dialog must show first; toolcfg_licensing.xml is in Kept, so it is
			// restored afterwards.
			Licensing licensing = new Licensing();
			licensing.LicenseKey = "OLD-KEY";
			licensing.SaveUpdates();
			IPlugin plugin = Load("licensingInfo.dll", "licensing");
			// Both keys, a made-up one and an empty one, are expected to be refused.
			string[] keys = { "ABCD-1234-EFGH", "" };
			int tried = 0;
			string shown = null;

			// Each time the licence dialog reaches the callback it takes the next key and clicks
			// OK; once the keys run out it clicks Cancel.
			ArrayList texts = Answering(DialogResult.OK, delegate { plugin.ToolbarActions.Find("properties").DoAction(); }, delegate(Form f)
			{
				DlgLicense dlg = (DlgLicense)f;
				// Only the first appearance shows the stored key; later ones hold the keys typed
				// here.
				if (shown == null)
					shown = dlg.edLicenseKey.Text;
				if (tried < keys.Length)
				{
					dlg.edLicenseKey.Text = keys[tried++];
					Click(dlg, "btnOK");
				}
				else
					Click(dlg, "btnCancel");
			});

			Assert.Equal("OLD-KEY", shown);
			// One IDS_InvalidKey message for each of the two keys tried.
			Assert.Equal(new[] { Text("licensing", "IDS_InvalidKey"), Text("licensing", "IDS_InvalidKey") }, texts.ToArray());
			// A fresh Licensing reads the stored key, which both refusals left unchanged.
			Assert.Equal("OLD-KEY", new Licensing().LicenseKey);
		}

		[Fact]
		public void NestedFoldersMoveToTheRootNamedAfterTheirPathWithTheirSettingsInTheirGroups()
		{
			// Servers holds Web, which holds Mail; only Servers sets RunOnFailure itself
			// (inherited="0"), while Web and Mail inherit with empty values.
			File.WriteAllText(Path.Combine(DataDir, "toolcfg_folders.xml"),
				"<NSMConfiguration><Configuration Section=\"Folders\"><Folders nextid=\"4\">" +
				"<Folder id=\"1\" parentid=\"0\"><Name><![CDATA[Servers]]></Name><ActionsRun inherited=\"0\"><RunOnFailure><![CDATA[1]]></RunOnFailure></ActionsRun></Folder>" +
				"<Folder id=\"2\" parentid=\"1\"><Name><![CDATA[Web]]></Name><ActionsRun inherited=\"1\"><RunOnFailure><![CDATA[]]></RunOnFailure></ActionsRun></Folder>" +
				"<Folder id=\"3\" parentid=\"2\"><Name><![CDATA[Mail]]></Name><ActionsRun inherited=\"1\"><RunOnFailure><![CDATA[]]></RunOnFailure></ActionsRun></Folder>" +
				"</Folders></Configuration></NSMConfiguration>");

			new FoldersMove().MoveFoldersToRoot();

			XmlDocument doc = new XmlDocument();
			doc.Load(Path.Combine(DataDir, "toolcfg_folders.xml"));
			// All three folders end up at parent id 0.
			Assert.Equal(3, doc.SelectNodes("//Folder[@parentid='0']").Count);
			// Names join the path with underscores: Web under Servers becomes Servers_Web, and
			// Mail becomes Servers_Web_Mail.
			Assert.Equal("Servers_Web", doc.SelectSingleNode("//Folder[@id='2']/Name").InnerText);
			Assert.Equal("Servers_Web_Mail", doc.SelectSingleNode("//Folder[@id='3']/Name").InnerText);
			// Mail inherited through Web from Servers, so Servers' value 1 is written into Mail's
			// own group.
			Assert.Equal("1", doc.SelectSingleNode("//Folder[@id='3']/ActionsRun/RunOnFailure").InnerText);
			// Groups absent from the input, such as ActionsReboot/ServicesList and
			// Maintenance/Day1, are added to the moved folder.
			Assert.NotNull(doc.SelectSingleNode("//Folder[@id='3']/ActionsReboot/ServicesList"));
			Assert.NotNull(doc.SelectSingleNode("//Folder[@id='3']/Maintenance/Day1"));
		}

		[Fact]
		public void OptionsPageLinkOpensThePropertiesDialog()
		{
			IPlugin plugin = Load("monitoringoptions.dll", "options");
			AxSHDocVw.AxWebBrowser browser = Browser(plugin);
			// options.html is written, but the browser shows the summary page.
			Assert.True(File.Exists(Path.Combine(Templates, "options.html")));
			Assert.EndsWith("optionsSummary.html", browser.LocationURL);
			bool opened = false;

			Answering(DialogResult.OK, delegate
			{
				object none = null;
				// Navigating to "properties" in Templates makes the tool open its
				// PropertiesDialog; the null refs leave the other Navigate arguments at their
				// defaults.
				browser.Navigate(Path.Combine(Templates, "properties"), ref none, ref none, ref none, ref none);
			}, delegate(Form f)
			{
				opened = f is PropertiesDialog;
				Click(f, "btnCancel");
			});

			Assert.True(opened);
			// The browser stays on the summary page after the dialog closes.
			Assert.EndsWith("optionsSummary.html", browser.LocationURL);
		}

		[Fact]
		public void PropertiesOkSavesOptionFilesPasswordsAndTheUrl()
		{
			// A fresh current directory, because remmon.url is written there; the old directory is
			// restored and this one deleted in finally.
			string dir = Path.Combine(Path.GetTempPath(), "htmlplugins" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string cwd = Environment.CurrentDirectory;
			Environment.CurrentDirectory = dir;
			try
			{
				IPlugin plugin = Load("monitoringoptions.dll", "options");
				bool filled = false;
				// The callback gets the properties dialog and, after btnAddUser, the add-user
				// dialog.
				Answering(DialogResult.OK, delegate { plugin.ToolbarActions.Find("properties").DoAction(); }, delegate(Form f)
				{
					// The add-user dialog gets a name and matching passwords.
					AddUserDialog add = f as AddUserDialog;
					if (add != null)
					{
						add.edUserName.Text = "alice";
						add.edPassword.Text = add.edConfirmPassword.Text = "pw1";
						Click(add, "btnOK");
						return;
					}
					// When the properties dialog reaches the callback again after the user was
					// added, it is confirmed with btnOk.
					if (filled)
					{
						Click(f, "btnOk");
						return;
					}
					// Set before filling, so a later appearance is confirmed rather than refilled.
					filled = true;
					((RadioButton)Field(f, "rbError")).Checked = true;
					((CheckBox)Field(f, "ckEnableWebServer")).Checked = true;
					((TextBox)Field(f, "edWebServerPort")).Text = "8080";
					((RadioButton)Field(f, "rbAllowOnlyUsers")).Checked = true;
					((TextBox)Field(f, "edProxiServer")).Text = "proxy.test";
					((TextBox)Field(f, "edProxyPort")).Text = "3128";
					((CheckBox)Field(f, "ckProxiLoginEnabled")).Checked = true;
					((TextBox)Field(f, "edProxiUserName")).Text = "bob";
					((TextBox)Field(f, "edProxiPassword")).Text = "secret";
					((CheckBox)Field(f, "ckEnableLogging")).Checked = true;
					((TextBox)Field(f, "edLogPath")).Text = "/tmp/checks.csv";
					((TabControl)Field(f, "tabControl")).SelectedTab = (TabPage)Field(f, "tabWebServer");
					// The web server tab is selected, then its add-user button clicked.
					Click(f, "btnAddUser");
				});

				NsmStorage storage = new NsmStorage();
				// Load must return 0; password properties hold values that storage.GetValue turns
				// back into the typed text.
				Assert.Equal(0, storage.Load(NsmStorage.Key, NsmStorage.IV));
				MonitoringOptions operational = new MonitoringOptions();
				// rbError is saved as FailOnUncertain = 1.
				Assert.Equal("1", operational.GetProperty("FailOnUncertain"));
				Assert.Equal("proxy.test", operational.GetProperty("ProxyServer"));
				Assert.Equal("3128", operational.GetProperty("Port"));
				Assert.Equal("bob", operational.GetProperty("ProxyUsername"));
				Assert.Equal("secret", storage.GetValue(operational.GetProperty("ProxyPassword")));
				RemoteMonitoringOptions remote = new RemoteMonitoringOptions();
				Assert.Equal("8080", remote.GetProperty("WebServerPort"));
				// rbAllowOnlyUsers is saved as WebServerAllowAnon = 0.
				Assert.Equal("0", remote.GetProperty("WebServerAllowAnon"));
				// A nonzero result means a user exists and is made current for GetUserProperty.
				Assert.NotEqual(0, remote.MoveFirstUser());
				Assert.Equal("alice", remote.GetUserProperty("Username"));
				Assert.Equal("pw1", storage.GetValue(remote.GetUserProperty("Password")));
				LoggingOptions logging = new LoggingOptions();
				Assert.Equal("1", logging.GetProperty("Enabled"));
				Assert.Equal("/tmp/checks.csv", logging.GetProperty("Path"));
				// The shortcut points at the local address on the web server port; carriage
				// returns are dropped so line endings do not matter.
				Assert.Equal("[InternetShortcut]\nURL=http://127.0.0.1:8080", File.ReadAllText(Path.Combine(dir, "remmon.url")).Replace("\r", ""));
			}
			finally
			{
				Environment.CurrentDirectory = cwd;
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void PropertiesRefusesBadPortsAndPasswordsThatDifferAndSavesWithoutAProxyPort()
		{
			// Count before the test, to show the cancelled add saved no user.
			long users = new RemoteMonitoringOptions().UsersCount;
			// Opened directly, not through the tool, and disposed after the run.
			PropertiesDialog dlg = new PropertiesDialog();
			int step = 0;
			// step counts the appearances of the properties dialog: 0 port 70000 (above 65535), 1
			// proxy port 65536, 2 Apply with an empty proxy port, 3 add a user, then Cancel.
			ArrayList texts = Answering(DialogResult.OK, delegate { dlg.ShowDialog(); }, delegate(Form f)
			{
				AddUserDialog add = f as AddUserDialog;
				if (add != null)
				{
					// An empty name marks the add dialog's first appearance, where the passwords
					// differ; the next appearance is cancelled.
					if (add.edUserName.Text == "")
					{
						add.edUserName.Text = "carol";
						add.edPassword.Text = "a";
						add.edConfirmPassword.Text = "b";
						Click(add, "btnOK");
					}
					else
						Click(add, "btnCancel");
					return;
				}
				switch (step++)
				{
					case 0:
						((RadioButton)Field(f, "rbError")).Checked = true;
						((CheckBox)Field(f, "ckEnableWebServer")).Checked = true;
						((TextBox)Field(f, "edWebServerPort")).Text = "70000";
						Click(f, "btnOk");
						break;
					case 1:
						((TextBox)Field(f, "edWebServerPort")).Text = "8080";
						((RadioButton)Field(f, "rbAllowAnonymous")).Checked = true;
						((TextBox)Field(f, "edProxyPort")).Text = "65536";
						Click(f, "btnOk");
						break;
					case 2:
						((TextBox)Field(f, "edProxyPort")).Text = "";
						// Apply saves without closing, so the Cancel that follows does not undo
						// it.
						Click(f, "btnApply");
						break;
					case 3:
						((TabControl)Field(f, "tabControl")).SelectedTab = (TabPage)Field(f, "tabWebServer");
						Click(f, "btnAddUser");
						break;
					default:
						Click(f, "btnCancel");
						break;
				}
			});
			dlg.Dispose();

			// Exactly three messages, in step order: the web port, the proxy port and the password
			// mismatch.
			Assert.Equal(new[] { Text("monitoringoptions", "IDS_InvalidPortNumber"), Text("monitoringoptions", "IDS_InvalidProxyPortNumber"), Text("monitoringoptions", "IDS_PasswordsDontMatch") }, texts.ToArray());
			Assert.Equal("1", new MonitoringOptions().GetProperty("FailOnUncertain"));
			// An empty proxy port is accepted and saved as empty.
			Assert.Equal("", new MonitoringOptions().GetProperty("Port"));
			Assert.Equal("8080", new RemoteMonitoringOptions().GetProperty("WebServerPort"));
			Assert.Equal(users, new RemoteMonitoringOptions().UsersCount);
		}

		[Fact]
		public void LoggingTabIsHiddenWhenTheSettingSaysSo()
		{
			// toolcfg_settings.xml is in Kept, so this setting is restored after the test.
			Settings settings = new Settings();
			settings.SetModule("generaloptions");
			settings.SetString("ShowLoggingTab", "0");
			settings.SaveUpdates();

			using (PropertiesDialog dlg = new PropertiesDialog())
			{
				dlg.Show();
				TabControl tabs = (TabControl)Field(dlg, "tabControl");
				// With the setting at 0, three tab pages remain and tabLogging is not among them.
				Assert.Equal(3, tabs.TabPages.Count);
				Assert.False(tabs.TabPages.Contains((TabPage)Field(dlg, "tabLogging")));
			}
		}

		[Fact]
		public void RemoteMonitoringShowsTheVersionPageOrTheWebPagesAndRefreshes()
		{
			string web = Path.Combine(Home, "Web");
			// Without a Web folder next to the assembly, the tool shows its summary page.
			Assert.False(Directory.Exists(web));
			IPlugin plugin = Load("plremmonbrowser.dll", "remmonbrowser");
			Assert.EndsWith("remmonbrowserSummary.html", Browser(plugin).LocationURL);
			Assert.True(File.Exists(Path.Combine(Templates, "remmonbrowser.html")));

			Directory.CreateDirectory(web);
			try
			{
				File.WriteAllText(Path.Combine(web, "index.html"), "<p>3 checks passed</p>");
				// A fresh load after the Web folder exists goes to its index.html, with a
				// backslash-joined path.
				plugin = Load("plremmonbrowser.dll", "remmonbrowser");
				AxSHDocVw.AxWebBrowser browser = Browser(plugin);
				Assert.Equal(Home + "\\Web\\index.html", browser.LocationURL);
				// The browser's first child control carries the page text.
				Assert.Equal("3 checks passed", browser.Controls[0].Text);

				File.WriteAllText(Path.Combine(web, "index.html"), "<p>4 checks passed</p>");
				// The refresh action reloads the same file, so the rewritten content shows.
				plugin.ToolbarActions.Find("refresh").DoAction();
				Assert.Equal("4 checks passed", browser.Controls[0].Text);
			}
			finally
			{
				// Removed so a later run starts again without the Web folder.
				Directory.Delete(web, true);
			}
		}
	}
}
