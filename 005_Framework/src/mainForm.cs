/*
 * The configuration console's main window and its start. Main keeps a single instance running (a
 * second start hands its command to the first, which comes to the front), shows the splash screen
 * while the tools load and runs the form. The form reads the tool tree and the main menu from
 * toolcfg_frameconfig.xml through nsmcrmi.Framework, loads each tool with FrameworkComm.AddPlugin,
 * shows the selected tool's control beside the tree and builds the toolbar and the tree's context
 * menu from the tool's actions. Requests from the host reach the plugins with a null sender.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CommInterface;
using GarreNo;

namespace Framework
{
	/// <summary>
	/// Main window of the configuration console.
	/// </summary>
	public class mainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// A toolbar that takes no focus when clicked, as on Windows; Mono's would, and the tool's
		/// list would lose its selection's actions before the click.
		/// </summary>
		private class ToolBarMain : System.Windows.Forms.ToolBar
		{
			public ToolBarMain()
			{
				SetStyle(System.Windows.Forms.ControlStyles.Selectable, false);
			}
		}

		public System.Windows.Forms.ImageList imageListMain;
		public System.Windows.Forms.TreeView toolsTree;
		public System.Windows.Forms.StatusBar statusBarMain;
		private System.Windows.Forms.StatusBarPanel statusBarPanel1;
		private System.Windows.Forms.StatusBarPanel statusBarPanel2;
		private System.Windows.Forms.StatusBarPanel statusBarPanel3;
		private System.Windows.Forms.Splitter splitter;
		private System.Windows.Forms.Panel panelTool;
		private System.Windows.Forms.ToolBar toolBarMain;
		private System.Windows.Forms.ImageList imageListToolbar;
		private System.Windows.Forms.ContextMenu contextMenuTree;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.ComponentModel.IContainer components;

		private FrameworkComm _Comm = new FrameworkComm();
		private SplashScreen _Splash;
		// Action collections of the selected tool, watched for OnUpdate.
		private ActionsCollection _ToolbarActions;
		private ActionsCollection _ContextMenuActions;

		public mainForm()
		{
			InitializeComponent();
			_Comm.formMain = this;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.imageListMain = new System.Windows.Forms.ImageList(this.components);
			this.imageListToolbar = new System.Windows.Forms.ImageList(this.components);
			this.toolsTree = new System.Windows.Forms.TreeView();
			this.contextMenuTree = new System.Windows.Forms.ContextMenu();
			this.splitter = new System.Windows.Forms.Splitter();
			this.panelTool = new System.Windows.Forms.Panel();
			this.toolBarMain = new ToolBarMain();
			this.statusBarMain = new System.Windows.Forms.StatusBar();
			this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel3 = new System.Windows.Forms.StatusBarPanel();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.SuspendLayout();
			// 
			// imageListMain
			// 
			this.imageListMain.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListMain.ImageSize = new System.Drawing.Size(16, 16);
			// 
			// imageListToolbar
			// 
			this.imageListToolbar.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListToolbar.ImageSize = new System.Drawing.Size(16, 16);
			// 
			// toolsTree
			// 
			this.toolsTree.AllowDrop = true;
			this.toolsTree.ContextMenu = this.contextMenuTree;
			this.contextMenuTree.Popup += new System.EventHandler(this.contextMenuTree_Popup);
			this.toolsTree.Dock = System.Windows.Forms.DockStyle.Left;
			this.toolsTree.HideSelection = false;
			this.toolsTree.ImageList = this.imageListMain;
			this.toolsTree.Name = "toolsTree";
			this.toolsTree.Size = new System.Drawing.Size(220, 480);
			this.toolsTree.TabIndex = 0;
			this.toolsTree.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.toolsTree_BeforeSelect);
			this.toolsTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.toolsTree_AfterSelect);
			this.toolsTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolsTree_MouseDown);
			this.toolsTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolsTree_KeyDown);
			this.toolsTree.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.toolsTree_ItemDrag);
			this.toolsTree.DragOver += new System.Windows.Forms.DragEventHandler(this.toolsTree_DragOver);
			this.toolsTree.DragDrop += new System.Windows.Forms.DragEventHandler(this.toolsTree_DragDrop);
			// 
			// splitter
			// 
			this.splitter.Location = new System.Drawing.Point(220, 0);
			this.splitter.Name = "splitter";
			this.splitter.Size = new System.Drawing.Size(4, 480);
			this.splitter.TabStop = false;
			// 
			// panelTool
			// 
			this.panelTool.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelTool.Name = "panelTool";
			this.panelTool.TabIndex = 1;
			// 
			// toolBarMain
			// 
			this.toolBarMain.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBarMain.ButtonSize = new System.Drawing.Size(16, 16);
			this.toolBarMain.Divider = true;
			this.toolBarMain.DropDownArrows = true;
			this.toolBarMain.ImageList = this.imageListToolbar;
			this.toolBarMain.Name = "toolBarMain";
			this.toolBarMain.ShowToolTips = true;
			this.toolBarMain.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMain_ButtonClick);
			// 
			// statusBarMain
			// 
			this.statusBarMain.Name = "statusBarMain";
			this.statusBarMain.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
				this.statusBarPanel1,
				this.statusBarPanel2,
				this.statusBarPanel3});
			this.statusBarMain.ShowPanels = true;
			this.statusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanel2.Width = 180;
			this.statusBarPanel3.Width = 180;
			// 
			// mainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(800, 560);
			this.Controls.Add(this.panelTool);
			this.Controls.Add(this.splitter);
			this.Controls.Add(this.toolsTree);
			this.Controls.Add(this.toolBarMain);
			this.Controls.Add(this.statusBarMain);
			this.Menu = this.mainMenu;
			this.Name = "mainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.mainForm_Load);
			this.Closed += new System.EventHandler(this.mainForm_Closed);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args) 
		{
			GFILog.InitializeLogging();

			using (SingleProgramInstance spi = new SingleProgramInstance("nsmui", 1613))
			{
				if (spi.IsSingleInstance)
				{
					Application.EnableVisualStyles();

					// The splash stays up while the form loads the tools, which hides it.
					SplashScreen splash = new SplashScreen();
					splash.Show();
					Application.DoEvents();

					mainForm form = new mainForm();
					form._Splash = splash;
					spi.CommandFromAnotherInstance += new SingleInstanceEventHandler(form.SingleInstance_CommandFromAnotherInstance);
					Application.Run(form);
				}
				else
				{
					spi.SendCommandToPreviousInstance("show");
				}
			}
		}

		private void mainForm_Load(object sender, System.EventArgs e)
		{
			nsmcrmi.Branding branding = new nsmcrmi.Branding();
			this.Text = branding.GetProperty("ProductNameShort") + " Configuration";

			// Image 0 is the blank image of the nodes that only group other tools.
			imageListMain.Images.Add(new Bitmap(16, 16));

			nsmcrmi.Framework frameConfig = new nsmcrmi.Framework();
			if (frameConfig.MainTool != null)
				LoadTools(frameConfig.MainTool, toolsTree.Nodes);
			if (frameConfig.MainMenu != null)
				LoadMenus(frameConfig.MainMenu, mainMenu.MenuItems);

			toolsTree.ExpandAll();
			if (toolsTree.Nodes.Count > 0)
				toolsTree.SelectedNode = toolsTree.Nodes[0];

			CheckUpdateThread checkUpdate = new CheckUpdateThread();
			checkUpdate.OnData += new OnDataDelegate(checkUpdate_OnData);
			checkUpdate.Start();

			if (_Splash != null)
				_Splash.BeginHide();
		}

		/// <summary>
		/// Adds a node for every enabled child tool of parent, loading the tools that name a DLL.
		/// A tool whose DLL is not in the home folder is left out, and so is a group left empty.
		/// </summary>
		private void LoadTools(nsmcrmi.FxTool parent, TreeNodeCollection nodes)
		{
			string homeFolder = new nsmcrmi.GlobalConfig().HomeFolder;

			for (nsmcrmi.FxTool tool = parent.GetFirstChildTool(); tool != null; tool = parent.GetNextChildTool())
			{
				if (tool.GetProperty("disabled") == "1")
					continue;

				TreeNode node = new TreeNode(tool.GetProperty("caption"));
				string dll = tool.GetProperty("dll");
				if (dll == "")
				{
					nodes.Add(node);
					LoadTools(tool, node.Nodes);
					if (node.Nodes.Count == 0)
						node.Remove();
					continue;
				}

				try
				{
					FrameworkPlugin plugin = _Comm.AddPlugin(tool.GetProperty("id"), homeFolder + "\\" + dll, tool.GetProperty("parameters"));
					if (plugin == null)
						continue;

					// Some plugins create their control when it is first read and need it in Initialize.
					UserControl control = plugin.Instance.PluginControl;
					Bitmap icon = plugin.Instance.Icon;
					if (icon != null)
					{
						imageListMain.Images.Add(icon);
						node.ImageIndex = node.SelectedImageIndex = imageListMain.Images.Count - 1;
					}
					plugin.TreeNode = node;
					node.Tag = plugin;
					nodes.Add(node);

					plugin.Instance.Initialize();
					plugin.Initialized = true;
					plugin.Instance.OnRequest(null, "addSubNodes");
					LoadTools(tool, node.Nodes);
				}
				catch (Exception ex)
				{
					GFILog.LogEntry(GFILogType.Error, "Failed to load the tool {0} from {1}: {2}", tool.GetProperty("id"), dll, ex.ToString());
				}
			}
		}

		/// <summary>
		/// Adds a menu item for every child menu of parent; each item holds its MenuAction.
		/// </summary>
		private void LoadMenus(nsmcrmi.FxMenu parent, Menu.MenuItemCollection items)
		{
			for (nsmcrmi.FxMenu menu = parent.GetFirstChildMenu(); menu != null; menu = parent.GetNextChildMenu())
			{
				MenuAction action = new MenuAction();
				action.Action = menu.GetProperty("action");
				action.ToolId = menu.GetProperty("toolId");
				action.Parameters = menu.GetProperty("parameters");

				MenuItem item = new MenuItem(menu.GetProperty("caption"));
				item.Tag = action;
				// An item for a tool that is not loaded has nobody to answer it.
				item.Enabled = action.ToolId == "" || _Comm.Plugins.Find(action.ToolId) != null;
				item.Click += new EventHandler(menuItem_Click);
				items.Add(item);
				LoadMenus(menu, item.MenuItems);
			}
		}

		private void menuItem_Click(object sender, System.EventArgs e)
		{
			MenuAction action = (MenuAction)((MenuItem)sender).Tag;

			if (action.Action == "exit")
				Close();
			else if (action.ToolId != "")
				_Comm.SendRequest(null, action.ToolId, action.Action, true, action.Parameters);
		}

		#region Tree
		private void toolsTree_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			FrameworkPlugin plugin = toolsTree.SelectedNode == null ? null : toolsTree.SelectedNode.Tag as FrameworkPlugin;
			if (plugin != null)
				plugin.Instance.OnRequest(null, "focusLost", plugin.PluginID);
		}

		private void toolsTree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			FrameworkPlugin plugin = e.Node.Tag as FrameworkPlugin;
			UserControl control = plugin == null ? null : plugin.Instance.PluginControl;

			if (panelTool.Controls.Count == 0 || panelTool.Controls[0] != control)
			{
				panelTool.Controls.Clear();
				if (control != null)
				{
					control.Dock = DockStyle.Fill;
					panelTool.Controls.Add(control);
				}
			}
			// The new tool writes its own status; the previous tool's texts go.
			foreach (StatusBarPanel panel in statusBarMain.Panels)
				panel.Text = "";
			if (plugin != null)
				plugin.Instance.OnRequest(null, "refreshInfo", plugin.PluginID);

			ReadActions(plugin);
		}

		/// <summary>The actions of the selected tool replace those shown before.</summary>
		private void ReadActions(FrameworkPlugin plugin)
		{
			if (_ToolbarActions != null)
				_ToolbarActions.OnUpdate -= new EventOnUpdate(actions_OnUpdate);
			if (_ContextMenuActions != null)
				_ContextMenuActions.OnUpdate -= new EventOnUpdate(actions_OnUpdate);
			_ToolbarActions = plugin == null ? null : plugin.Instance.ToolbarActions;
			_ContextMenuActions = plugin == null ? null : plugin.Instance.ContextMenuActions;
			if (_ToolbarActions != null)
				_ToolbarActions.OnUpdate += new EventOnUpdate(actions_OnUpdate);
			if (_ContextMenuActions != null)
				_ContextMenuActions.OnUpdate += new EventOnUpdate(actions_OnUpdate);
			BuildActions();
		}

		private void contextMenuTree_Popup(object sender, System.EventArgs e)
		{
			// A tool's menu follows its state (Show/Hide options area): it is read when it opens.
			ReadActions(toolsTree.SelectedNode == null ? null : toolsTree.SelectedNode.Tag as FrameworkPlugin);
		}

		private void toolsTree_MouseDown(object sender, MouseEventArgs e)
		{
			// A right click selects the node first, so its context menu is shown.
			TreeNode node = toolsTree.GetNodeAt(e.X, e.Y);
			if (e.Button == MouseButtons.Right && node != null)
				toolsTree.SelectedNode = node;
		}

		private void toolsTree_KeyDown(object sender, KeyEventArgs e)
		{
			FrameworkPlugin plugin = toolsTree.SelectedNode == null ? null : toolsTree.SelectedNode.Tag as FrameworkPlugin;
			if (plugin != null && e.Control && e.KeyCode == Keys.V)
				plugin.Instance.OnRequest(null, "OnPaste");
		}

		private void toolsTree_ItemDrag(object sender, ItemDragEventArgs e)
		{
			FrameworkPlugin plugin = ((TreeNode)e.Item).Tag as FrameworkPlugin;
			if (plugin != null)
				plugin.Instance.OnRequest(null, "OnItemDrag", plugin.PluginID);
		}

		private void toolsTree_DragOver(object sender, DragEventArgs e)
		{
			FrameworkPlugin plugin = PluginAt(e.X, e.Y);
			e.Effect = plugin == null ? DragDropEffects.None :
				(DragDropEffects)plugin.Instance.OnRequest(null, "DragOver", plugin.PluginID, e.Data);
		}

		private void toolsTree_DragDrop(object sender, DragEventArgs e)
		{
			FrameworkPlugin plugin = PluginAt(e.X, e.Y);
			if (plugin != null)
				plugin.Instance.OnRequest(null, "DragDrop", plugin.PluginID, e.Data, e.Effect);
		}

		private FrameworkPlugin PluginAt(int x, int y)
		{
			TreeNode node = toolsTree.GetNodeAt(toolsTree.PointToClient(new Point(x, y)));
			return node == null ? null : node.Tag as FrameworkPlugin;
		}
		#endregion

		#region Actions
		private void actions_OnUpdate(object sender)
		{
			BuildActions();
		}

		/// <summary>
		/// Fills the toolbar and the tree's context menu from the selected tool's actions.
		/// </summary>
		private void BuildActions()
		{
			toolBarMain.Buttons.Clear();
			imageListToolbar.Images.Clear();
			if (_ToolbarActions != null)
			{
				foreach (ActionItem action in _ToolbarActions)
				{
					if (action.StartsGroup && toolBarMain.Buttons.Count > 0)
					{
						ToolBarButton separator = new ToolBarButton();
						separator.Style = ToolBarButtonStyle.Separator;
						toolBarMain.Buttons.Add(separator);
					}
					ToolBarButton button = new ToolBarButton(action.Caption);
					button.ToolTipText = action.Hint;
					button.Enabled = action.Enabled;
					button.Tag = action;
					if (action.ItemImage != null)
					{
						imageListToolbar.Images.Add(action.ItemImage);
						button.ImageIndex = imageListToolbar.Images.Count - 1;
					}
					if (action.SubActions.Count > 0)
					{
						button.Style = ToolBarButtonStyle.DropDownButton;
						button.DropDownMenu = new ContextMenu();
						AddMenuItems(button.DropDownMenu.MenuItems, action.SubActions);
					}
					else if (action.Checked)
					{
						button.Style = ToolBarButtonStyle.ToggleButton;
						button.Pushed = true;
					}
					toolBarMain.Buttons.Add(button);
				}
			}

			// A tool without toolbar actions shows no toolbar (Mono keeps drawing and clicking the
			// old buttons of an emptied one).
			toolBarMain.Visible = toolBarMain.Buttons.Count > 0;

			contextMenuTree.MenuItems.Clear();
			if (_ContextMenuActions != null)
				AddMenuItems(contextMenuTree.MenuItems, _ContextMenuActions);
		}

		private void AddMenuItems(Menu.MenuItemCollection items, ActionsCollection actions)
		{
			foreach (ActionItem action in actions)
			{
				if (action.StartsGroup && items.Count > 0)
					items.Add("-");
				MenuItem item = new MenuItem(action.Caption);
				item.Enabled = action.Enabled;
				item.Checked = action.Checked;
				item.DefaultItem = action.Default;
				item.Tag = action;
				item.Select += new EventHandler(actionItem_Select);
				// An item that only holds sub-actions has no handler to run.
				if (action.SubActions.Count > 0)
					AddMenuItems(item.MenuItems, action.SubActions);
				else
					item.Click += new EventHandler(actionItem_Click);
				items.Add(item);
			}
		}

		private void actionItem_Click(object sender, System.EventArgs e)
		{
			((ActionItem)((MenuItem)sender).Tag).DoAction();
		}

		private void actionItem_Select(object sender, System.EventArgs e)
		{
			statusBarPanel1.Text = ((ActionItem)((MenuItem)sender).Tag).Hint;
		}

		private void toolBarMain_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			ActionItem action = e.Button.Tag as ActionItem;
			if (action == null)
				return;
			if (action.SubActions.Count > 0)
				((ContextMenu)e.Button.DropDownMenu).Show(toolBarMain, new Point(e.Button.Rectangle.Left, e.Button.Rectangle.Bottom));
			else
				action.DoAction();
		}
		#endregion

		/// <summary>
		/// Called on the update check's thread; the answer is shown on the form's thread.
		/// </summary>
		private void checkUpdate_OnData(uint p_nOldBuildNo, uint p_nBuildNo, uint p_lastError)
		{
			BeginInvoke(new OnDataDelegate(ShowUpdate), new object[] { p_nOldBuildNo, p_nBuildNo, p_lastError });
		}

		private void ShowUpdate(uint p_nOldBuildNo, uint p_nBuildNo, uint p_lastError)
		{
			if (p_nBuildNo > p_nOldBuildNo)
				MessageBox.Show(this, string.Format("A newer build ({0}) is available. This is build {1}.", p_nBuildNo, p_nOldBuildNo),
					Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
			else
				statusBarPanel2.Text = string.Format("Build {0} is up to date", p_nOldBuildNo);
		}

		/// <summary>
		/// Another start of the program asks this one to show itself; called on a remoting thread.
		/// </summary>
		private void SingleInstance_CommandFromAnotherInstance(object sender, string command)
		{
			BeginInvoke(new MethodInvoker(ShowFromAnotherInstance));
		}

		private void ShowFromAnotherInstance()
		{
			if (WindowState == FormWindowState.Minimized)
				WindowState = FormWindowState.Normal;
			BringToFront();
			Activate();
			WindowFlasher.FlashWindow(Handle, true);
		}

		private void mainForm_Closed(object sender, System.EventArgs e)
		{
			_Comm.ClosePlugins();
		}
	}
}
