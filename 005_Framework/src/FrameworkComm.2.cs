/*
 * Acts as the host side of the plugin interface: it loads plugin types by reflection, keeps them
 * in a FrameworkPlugins collection, and routes requests between plugins by ID. It also keeps the
 * main form's tree and status bar in step with plugin calls. AddSubnodes registers an existing
 * plugin instance under new IDs with child tree nodes, so one instance can back several entries.
 * ClosePlugins and DeleteNode keep the collection and tree consistent on removal. formMain must be
 * assigned before any method touches the tree, image list or status bar.
 */
using System;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace Framework
{
	/// <summary>
	/// Main implementation for IFramework. Provides methods and properties for bidirectional communication with 
	/// Plugins. 
	/// </summary>
	public class FrameworkComm : CommInterface.IFramework {

		public mainForm formMain;
		private Framework.FrameworkPlugins frameworkPlugins = new FrameworkPlugins();
		
		public FrameworkComm()
		{
		}
		
		public Framework.FrameworkPlugins Plugins{
			get{return frameworkPlugins;}
			set{frameworkPlugins = value;}
		}
		
		public void ClosePlugins()
		{
			GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Info, ">>");
			// AddSubnodes can register the same sender under several entries, so this list stops
			// one instance from being disposed more than once.
			System.Collections.ArrayList disposed = new System.Collections.ArrayList();
			foreach(Framework.FrameworkPlugin p in frameworkPlugins)
			{
				// Only initialized plugins are disposed, each instance once, but every reference
				// is dropped before the list is cleared.
				if(p.Initialized && !disposed.Contains(p.Instance)) { p.Instance.Dispose(); disposed.Add(p.Instance); }
				p.Instance=null;
			}
			frameworkPlugins.Clear();
			GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Info, "<<");
			return;
		}

		public Framework.FrameworkPlugin AddPlugin(string PluginID, string FileName, string Parameters)
		{
			// A missing file returns null without writing a log entry.
			if(!File.Exists(FileName)) return null ;

			GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Info, ">>");

			Framework.FrameworkPlugin _retPlugin = null ;
			Assembly pluginAssembly = Assembly.LoadFrom(FileName);

			// Check all types if they implement IPlugin interface, and then
			// add them
			bool ifound=false;
			// Each public, non-abstract type that implements the interface becomes its own entry
			// under the same PluginID. An assembly with two such types adds two entries, and only
			// the last one is returned.
			foreach (Type t in pluginAssembly.GetTypes()) {
				if (t.IsPublic && !t.IsAbstract) {
					// The interface is matched by full name, ignoring case.
					Type i = t.GetInterface("CommInterface.IPlugin", true);
					if(i != null) {
						Framework.FrameworkPlugin insertPlugin = new Framework.FrameworkPlugin();
						insertPlugin.PluginID = PluginID;							
						insertPlugin.PluginFileName=FileName;
						insertPlugin.Instance =  (CommInterface.IPlugin)Activator.CreateInstance(pluginAssembly.GetType(t.ToString()));
						ifound=true;

						// Provide an interface for communication with us
						insertPlugin.Instance.Framework = this;
						insertPlugin.Instance.PluginID = insertPlugin.PluginID;
						insertPlugin.Instance.Parameters = Parameters;
						frameworkPlugins.Add(insertPlugin);
						_retPlugin = insertPlugin;

						insertPlugin = null ;
					}
					i = null ;
				}
			}
			pluginAssembly = null;

			if(!ifound)
			{
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error, "Failed to load the pluginId {0} pluginPath {1} parameters {2} ",PluginID,FileName,Parameters);
			}
			GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Info, "<<");
			return _retPlugin;
		}

		public void AddSubnodes(CommInterface.IPlugin sender, string parentPluginId, string pluginName, string pluginId, Bitmap icon, Bitmap selectedIcon) {
			Framework.FrameworkPlugin parent= frameworkPlugins.Find(parentPluginId);

			// An unknown parent ID is ignored silently, and nothing is added.
			if(parent!=null) 
			{
				parent.HasMultipleInstances = true;

				TreeNode newNode = new TreeNode(pluginName);
				Framework.FrameworkPlugin newPlugin = new Framework.FrameworkPlugin();
				newPlugin.Initialized = true;
				newPlugin.Instance = sender;
				newPlugin.Instance.PluginControl.Dock = DockStyle.Fill;
				newPlugin.PluginID = pluginId;
				newPlugin.TreeNode = newNode;
				newPlugin.HasMultipleInstances = true;
				if (icon != null) {
					// Icons are appended to the shared image list, so Count - 1 right after Add is
					// the new image's index; with no selected icon, the same image is reused.
					this.formMain.imageListMain.Images.Add(icon);
					newNode.ImageIndex = this.formMain.imageListMain.Images.Count - 1;
					if (selectedIcon == null) {
						newNode.SelectedImageIndex = newNode.ImageIndex;
					} else {
						this.formMain.imageListMain.Images.Add(selectedIcon);
						newNode.SelectedImageIndex = this.formMain.imageListMain.Images.Count - 1;
					}
				}
				frameworkPlugins.Add(newPlugin);
				newNode.Tag = newPlugin;
				parent.TreeNode.Nodes.Insert(this.GetNodePosition(parent.TreeNode, pluginName), newNode);
			}
		}

		/// <summary>
		/// Counts the leading children whose text sorts before name, using culture-sensitive
		/// CompareTo, and stops at the first that does not. The result is only a sorted position if
		/// the children are already ordered. Example: for children "Alpha" and "Delta" and the name
		/// "Beta", it returns 1. An equal text is inserted before the existing node.
		/// </summary>
		private int GetNodePosition(TreeNode Parent, String name) {
			int i = 0;
			foreach(TreeNode n in Parent.Nodes) {
				if (n.Text.ToString().CompareTo(name) < 0) {
					i++;
				} else {
					break;
				}
			}
			return i;
		}

		public int SendRequest(CommInterface.IPlugin sender, string recipient, string method, bool bringToFront, params object[] list)
		{
			// Requests to "MainApp" are not dispatched and always return 0.
			if ( recipient.Equals("MainApp") )
			{
				return 0;
			}
			Framework.FrameworkPlugin foundPlugin = frameworkPlugins.Find(recipient);
			// An unknown recipient or a released instance also returns 0, so callers cannot tell
			// this case from a plugin that replied 0.
			if ((foundPlugin != null) && (foundPlugin.Instance != null)) {
				if (bringToFront) {
					TreeNode node = foundPlugin.TreeNode;
					if (node != null) {
						this.formMain.toolsTree.SelectedNode = node;
					}
				}
				return foundPlugin.Instance.OnRequest(sender, method, list);
			}
			return 0;
		}

		public void SetStatuBarText(CommInterface.IPlugin sender, int nPanelIndex, string status) {
			// Only panels 0 to 2 are accepted; any other index is ignored without error.
			if ((nPanelIndex >= 0) && (nPanelIndex < 3)) {
				this.formMain.statusBarMain.Panels[nPanelIndex].Text = status;
			}
		}

		public void RenameNode(string pluginId, string newName) {
			Framework.FrameworkPlugin foundPlugin = frameworkPlugins.Find(pluginId);
			if (foundPlugin != null) {
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Info, "Renamed: PluginId={0} NewName={1}", pluginId, newName);
				foundPlugin.TreeNode.Text = newName;
			} else {
	GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Info, "Failed to rename: PluginId={0} NewName={1}", pluginId, newName);
			}
		}

		public void DeleteNode(string pluginId) {
			Framework.FrameworkPlugin foundPlugin = frameworkPlugins.Find(pluginId);
			if (foundPlugin != null) {
				// Descendant entries are removed from the collection first, because removing the
				// tree node does not touch the collection.
				this.RemoveChildFrameworkPlugins(foundPlugin.TreeNode);
				foundPlugin.TreeNode.Remove();
				this.frameworkPlugins.Remove(foundPlugin);
			}
		}

		private void RemoveChildFrameworkPlugins(TreeNode node) {
			// Removal is depth-first, so grandchildren go before their parent entry; each child's
			// entry is found through its Tag.
			foreach (TreeNode child in node.Nodes) {
				this.RemoveChildFrameworkPlugins(child);
				this.frameworkPlugins.Remove(child.Tag as Framework.FrameworkPlugin);
			}
		}
	}
}
