/*
 * Implements the IFramework host that plugins call back into. AddPlugin loads assemblies by
 * reflection and stores one FrameworkPlugin per public, non-abstract IPlugin type in the
 * FrameworkPlugins list. AddSubnodes adds extra tree nodes that share the sender's instance.
 * SendRequest, RenameNode and DeleteNode look entries up by plugin id. formMain must be assigned
 * before any method that touches the tree, image list or status bar. ClosePlugins disposes each
 * distinct initialized instance once, then empties the list.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using CommInterface;
using GarreNo;

namespace Framework
{
	public class FrameworkComm : IFramework
	{
		public mainForm formMain;
		private FrameworkPlugins frameworkPlugins = new FrameworkPlugins();

		public FrameworkComm()
		{
		}
		
		public FrameworkPlugins Plugins
		{
			get
			{
				return frameworkPlugins;
			}
			set
			{
				frameworkPlugins = value;
			}
		}

		public void ClosePlugins()
		{
			GFILog.LogEntry( GFILogType.Information, ">>" );

			// Subnodes added by AddSubnodes share the sender's instance, so disposed instances are
			// tracked to avoid disposing one twice. Only entries marked Initialized are disposed.
			ArrayList disposedInstances = new ArrayList();
			foreach (FrameworkPlugin plugin in frameworkPlugins)
			{
				if (plugin.Initialized && !disposedInstances.Contains(plugin.Instance))
				{
					plugin.Instance.Dispose();
					disposedInstances.Add(plugin.Instance);
				}

				plugin.Instance = null;
			}
			frameworkPlugins.Clear();
			GFILog.LogEntry( GFILogType.Information, "<<" );

		}

		public FrameworkPlugin AddPlugin( string PluginID, string FileName, string Parameters)
		{
			// A missing file returns null without logging anything.
			if(!File.Exists(FileName))
				return null;

			GFILog.LogEntry( GFILogType.Information, ">>" );

			FrameworkPlugin plugin = null;
			Assembly assembly = Assembly.LoadFrom(FileName);
			bool found = false;

			foreach (Type type in assembly.GetTypes())
			{
				if (type.IsPublic)
				{
					if (!type.IsAbstract)
					{
						Type typeInterface = type.GetInterface("CommInterface.IPlugin", true);
						if (typeInterface != null)
						{
							plugin = new FrameworkPlugin();

							plugin.PluginID = PluginID;
							plugin.PluginFileName = FileName;

							// Each matching type is created through its parameterless constructor
							// and gets its own list entry, but only the last one is returned. For
							// example, an assembly with two IPlugin types adds two entries and
							// returns the second.
							plugin.Instance = (IPlugin) Activator.CreateInstance(assembly.GetType(type.ToString()));

							found = true;

							plugin.Instance.Framework = (IFramework) this;
							plugin.Instance.PluginID = plugin.PluginID;
							plugin.Instance.Parameters = Parameters;

							frameworkPlugins.Add(plugin);
						}
						typeInterface = null;
					}
				}
			}

			assembly = null;

			if( !found )
				GFILog.LogEntry( GFILogType.Error, "Failed to load the pluginId {0} pluginPath {1} parameters {2} ", PluginID, FileName, Parameters );

			GFILog.LogEntry( GFILogType.Information, "<<" );

			return plugin;
		}

		public void AddSubnodes(IPlugin sender, string pluginName, string pluginId, Bitmap icon, Bitmap selectedIcon )
		{
			FrameworkPlugin plugin = frameworkPlugins.Find(sender.PluginID);

			if (plugin != null)
			{
				// The parent entry is marked as multi-instance, and the new subnode reuses the
				// sender's instance under its own id.
				plugin.HasMultipleInstances = true;

				TreeNode node = new TreeNode( pluginName );

				FrameworkPlugin subnode = new FrameworkPlugin();
				subnode.Initialized = true;
				subnode.Instance = sender;
				subnode.Instance.PluginControl.Dock = DockStyle.Fill;
				subnode.PluginID = pluginId;
				subnode.TreeNode = node;
				subnode.HasMultipleInstances = true;

				if( icon != null )
				{
					this.formMain.imageListMain.Images.Add( icon );
					// The new image's index is the list's last position. For example, if the list
					// holds 5 images, the icon gets index 5 and a selectedIcon gets index 6.
					node.ImageIndex = this.formMain.imageListMain.Images.Count - 1;
					if( selectedIcon == null )
						node.SelectedImageIndex = node.ImageIndex;
					else
					{
						this.formMain.imageListMain.Images.Add( selectedIcon );
						node.SelectedImageIndex = this.formMain.imageListMain.Images.Count - 1;
					}
				}

				frameworkPlugins.Add(subnode);
				node.Tag = subnode;

				plugin.TreeNode.Nodes.Add( node );

			}
		}

		public int SendRequest( IPlugin sender, string recipient, string method, bool bringToFront, params object[] list)
		{
			if( recipient.Equals("MainApp") )
			{
			}
			else
			{
				FrameworkPlugin plugin = frameworkPlugins.Find(recipient);
				if (plugin != null && plugin.Instance != null)
				{
					if( bringToFront )
					{
						TreeNode ndPlugin = plugin.TreeNode;
						// Selecting the recipient's node in the tree brings its view to the front
						// before the request is delivered.
						if( ndPlugin != null)
							this.formMain.toolsTree.SelectedNode = ndPlugin;
					}

					IPlugin commPlugin = (IPlugin) plugin.Instance;
					return commPlugin.OnRequest( sender, method, list );
				}
			}

			// Returns 0 when the recipient is MainApp or has no entry with a loaded instance.
			return 0;
		}

		public void SetStatuBarText( IPlugin sender, int nPanelIndex, string status )
		{
			// Only panel indices 0 to 2 are accepted; any other index is silently ignored.
			if( nPanelIndex >= 0 && nPanelIndex < 3 )
				this.formMain.statusBarMain.Panels[nPanelIndex].Text = status;
		}

		public void RenameNode(string pluginId, string newName)
		{
			FrameworkPlugin plugin = frameworkPlugins.Find(pluginId);
			if (plugin != null)
			{
				GFILog.LogEntry( GFILogType.Information, "Renamed: PluginId={0} NewName={1}", pluginId, newName );
				plugin.TreeNode.Text = newName;
			}
			else
			{
				GFILog.LogEntry( GFILogType.Information, "Failed to rename: PluginId={0} NewName={1}", pluginId, newName );
			}
		}

		public void DeleteNode(string pluginId)
		{
			FrameworkPlugin plugin = frameworkPlugins.Find(pluginId);

			if (plugin != null)
			{
				// The node and the list entry are removed, but the plugin instance is not disposed
				// here.
				plugin.TreeNode.Remove();
				frameworkPlugins.Remove(plugin);
			}
		}
	}
}
