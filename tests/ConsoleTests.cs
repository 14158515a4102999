/*
 * Loads tools through FrameworkComm and drives the main form, the update check and the
 * single-instance guard. ConsoleTestPlugin is the tool Load adds from the test assembly's own DLL,
 * and its static fields record the last request so tests can see what SendRequest delivered. The
 * tree tests link a plugin and its TreeNode by hand before sending subnodes, selections and status
 * text through comm. The update and instance tests bind loopback ports, set an environment
 * variable and release both afterwards.
 */
using System;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using CommInterface;
using Framework;
using FrameworkPlugin = Framework.FrameworkPlugin;
using Xunit;

namespace Tests
{
	/// <summary>
	/// A tool as the console loads it: AddPlugin finds this public IPlugin type in the test assembly.
	/// </summary>
	public class ConsoleTestPlugin : CommInterface.FrameworkPlugin, IPlugin
	{
		/// <summary>
		/// Static, so a test reads the last caller and call text without reaching the plugin
		/// instance.
		/// </summary>
		public static IPlugin LastSender = null;
		public static string LastRequest = "";
		UserControl _Control = new UserControl();

		UserControl IPlugin.PluginControl
		{
			get { return _Control; }
		}

		int IPlugin.OnRequest(IPlugin sender, string method, params object[] list)
		{
			LastSender = sender;
			// Records the call as method(arg1,arg2), e.g. "refreshInfo(consoleTest)"; the fixed
			// result 42 tells a call that reached this plugin apart from the 0 returned for
			// MainApp.
			LastRequest = method + "(" + string.Join(",", Array.ConvertAll(list, o => o.ToString())) + ")";
			return 42;
		}
	}

	public class ConsoleTests
	{
		static FrameworkPlugin Load(FrameworkComm comm, string id)
		{
			// The DLL path is the test assembly itself, so AddPlugin finds ConsoleTestPlugin
			// there; "p1" comes back as Parameters.
			return comm.AddPlugin(id, typeof(ConsoleTestPlugin).Assembly.Location, "p1");
		}

		[Fact]
		public void PluginLoadedThroughFrameworkCommIsReachedBySendRequest()
		{
			FrameworkComm comm = new FrameworkComm();
			FrameworkPlugin plugin = Load(comm, "consoleTest");
			Assert.NotNull(plugin.Instance.PluginControl);
			plugin.Instance.Initialize();
			plugin.Initialized = true;

			// AddPlugin gives the instance its framework, id and parameters.
			Assert.Same(comm, plugin.Instance.Framework);
			Assert.Equal("consoleTest", plugin.Instance.PluginID);
			Assert.Equal("p1", plugin.Instance.Parameters);
			// The trailing argument reaches OnRequest as its list with a null sender, and the
			// plugin's 42 is returned.
			Assert.Equal(42, comm.SendRequest(null, "consoleTest", "refreshInfo", false, "consoleTest"));
			Assert.Null(ConsoleTestPlugin.LastSender);
			Assert.Equal("refreshInfo(consoleTest)", ConsoleTestPlugin.LastRequest);
			Assert.Equal(0, comm.SendRequest(null, "MainApp", "refreshInfo", false));
			// A DLL path that does not exist yields null rather than an exception.
			Assert.Null(comm.AddPlugin("missing", "/nonexistent/missing.dll", ""));
		}

		[Fact]
		public void ActionWithoutHandlerDoesNothingWhenClicked()
		{
			// Firing an action added without a handler must not throw; nothing else is asserted.
			new ActionsCollection().Add("group", "Group", true).DoAction();
		}

		[Fact]
		public void SubnodesGoSortedUnderTheirToolInTheMainFormAndLeaveWithIt()
		{
			using (mainForm form = new mainForm())
			{
				FrameworkComm comm = new FrameworkComm();
				comm.formMain = form;
				FrameworkPlugin plugin = Load(comm, "consoleTree");
				TreeNode node = new TreeNode("Tool");
				// Plugin and node are linked both ways, through TreeNode and Tag, before subnodes
				// are added under the id consoleTree.
				plugin.TreeNode = node;
				node.Tag = plugin;
				form.toolsTree.Nodes.Add(node);

				// Gamma is added before Alpha yet ends second, so subnodes are sorted by text;
				// Beta goes below Alpha because its parent id is treeA; Gamma's bitmap is appended
				// to the image list and takes its last index.
				comm.AddSubnodes(plugin.Instance, "consoleTree", "Gamma", "treeG", new Bitmap(16, 16), null);
				comm.AddSubnodes(plugin.Instance, "consoleTree", "Alpha", "treeA", null, null);
				comm.AddSubnodes(plugin.Instance, "treeA", "Beta", "treeB", null, null);
				Assert.Equal("Alpha", node.Nodes[0].Text);
				Assert.Equal("Gamma", node.Nodes[1].Text);
				Assert.Equal("Beta", node.Nodes[0].Nodes[0].Text);
				Assert.Equal(form.imageListMain.Images.Count - 1, node.Nodes[1].ImageIndex);

				// A select request to the subnode id selects its tree node.
				comm.SendRequest(null, "treeG", "select", true, "newFolder");
				Assert.Same(node.Nodes[1], form.toolsTree.SelectedNode);
				comm.SetStatuBarText(plugin.Instance, 2, "ready");
				Assert.Equal("ready", form.statusBarMain.Panels[2].Text);

				// Deleting treeA also removes its child treeB from the plugin list, leaving Gamma
				// as the only child.
				comm.DeleteNode("treeA");
				Assert.Null(comm.Plugins.Find("treeB"));
				Assert.Single(node.Nodes);
			}
		}

		[Fact]
		public void SelectedToolHasTheStatusBarAndItsMenuAsItIsWhenTheMenuOpens()
		{
			using (mainForm form = new mainForm())
			{
				FrameworkComm comm = new FrameworkComm();
				comm.formMain = form;
				FrameworkPlugin plugin = comm.AddPlugin("traceroute", System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TracerouteUI.dll"), "");
				TreeNode node = new TreeNode("Traceroute");
				plugin.TreeNode = node;
				node.Tag = plugin;
				form.toolsTree.Nodes.Add(node);
				form.toolsTree.Nodes.Add("Another tool");
				form.Show();
				// The status text is sent while the other node is selected; selecting the tool's
				// node afterwards still shows an empty panel 1.
				form.toolsTree.SelectedNode = form.toolsTree.Nodes[1];
				comm.SetStatuBarText(plugin.Instance, 1, "2 folders, 0 checks");

				form.toolsTree.SelectedNode = node;
				Assert.Equal("", form.statusBarMain.Panels[1].Text);
				ContextMenu menu = form.toolsTree.ContextMenu;
				// The popup handler sets the first item's text from the current state, so it runs
				// again after the click to see the label go from Hide to Show.
				Hidden.Call(form, "contextMenuTree_Popup", menu, EventArgs.Empty);
				Assert.Equal("Hide options area", menu.MenuItems[0].Text);
				menu.MenuItems[0].PerformClick();
				Hidden.Call(form, "contextMenuTree_Popup", menu, EventArgs.Empty);
				Assert.Equal("Show options area", menu.MenuItems[0].Text);
			}
		}

		[Fact]
		public void UpdateCheckReportsTheBuildTheServerNames()
		{
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			// Binding port 0 lets the system pick a free loopback port, which is released again
			// for the HttpListener to take.
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();

			string query = null;
			HttpListener server = new HttpListener();
			server.Prefixes.Add("http://127.0.0.1:" + port + "/");
			server.Start();
			// Runs on another thread when the request arrives: it keeps the query string and
			// answers with 2100 as plain ASCII.
			server.BeginGetContext(delegate(IAsyncResult ar)
			{
				HttpListenerContext context = server.EndGetContext(ar);
				query = context.Request.Url.Query;
				byte[] answer = System.Text.Encoding.ASCII.GetBytes("2100");
				context.Response.OutputStream.Write(answer, 0, answer.Length);
				context.Response.Close();
			}, null);
			// AUTOCHECK_URL points the update check at this local server; it is cleared after the
			// wait so later tests see no override.
			Environment.SetEnvironmentVariable("AUTOCHECK_URL", "http://127.0.0.1:" + port + "/autocheck");

			uint newBuild = 0;
			ManualResetEvent done = new ManualResetEvent(false);
			CheckUpdateThread check = new CheckUpdateThread();
			check.OnData += delegate(uint oldBuild, uint build, uint lastError) { newBuild = build; done.Set(); };
			check.Start();
			// Waits at most 20 s for OnData; the server's 2100 arrives as the new build.
			Assert.True(done.WaitOne(20000));
			server.Stop();
			Environment.SetEnvironmentVariable("AUTOCHECK_URL", null);

			Assert.Equal(2100u, newBuild);
			// No licence key passes, so the check goes as an evaluation copy.
			Assert.Contains("eval=1", query);
		}

		[Fact]
		public void StartWhosePortAnotherInstanceHoldsIsNotTheFirst()
		{
			TcpListener other = new TcpListener(IPAddress.Loopback, 0);
			other.Start();
			int port = ((IPEndPoint)other.LocalEndpoint).Port;
			try
			{
				// Another listener holds the port, so the guard reports it is not the single
				// instance; finally frees the port even when the assertion fails.
				using (SingleProgramInstance spi = new SingleProgramInstance(Guid.NewGuid().ToString("N"), port))
				{
					Assert.False(spi.IsSingleInstance);
				}
			}
			finally
			{
				other.Stop();
			}
		}
	}
}
