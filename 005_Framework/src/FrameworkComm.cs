/*
 * Acts as the hub between the main form and the plugin modules. AddPlugin loads an assembly by
 * reflection, creates every public concrete IPlugin type in it and gives each instance a reference
 * back to this object, its ID and its parameters. Plugins then call AddSubnodes, SendRequest and
 * SetStatuBarText to add tree nodes, reach other plugins and write status text. All entries live
 * in one collection searched by ID, and each tree node's Tag points to its entry. formMain must be
 * assigned before any method that touches the tree, the image list or the status bar.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using CommInterface;
using GarreNo;

namespace Framework
{
	/// <summary>
	/// This class is the central communications hub for all objects sharing data.
	/// Any communications sent to the GUI (formMain) is forwarded.
	/// </summary>
    public class FrameworkComm : IFramework
    {
        /// <summary>
        /// This field is assigned from outside and stays null until then. The node, icon, selection
        /// and status-bar methods dereference it without a check.
        /// </summary>
        public mainForm formMain;
        private FrameworkPlugins frameworkPlugins = new FrameworkPlugins();

        #region Public Methods
        
        public FrameworkComm()
        {
		}
        public FrameworkPlugins Plugins
        {
            get { return frameworkPlugins; }
            set { frameworkPlugins = value; }
        }

        public void ClosePlugins()
        {
            GFILog.LogEntry(GFILogType.Debug, ">>");
            
            // Only entries flagged Initialized are disposed, each instance once (subnodes share
            // their tool's instance), and every entry loses its instance reference before the
            // collection is emptied.
            System.Collections.ArrayList disposed = new System.Collections.ArrayList();
            foreach ( FrameworkPlugin p in frameworkPlugins )
            {
                if ( p.Initialized == true && !disposed.Contains( p.Instance ) )
                {
                    p.Instance.Dispose();
                    disposed.Add( p.Instance );
                }
                p.Instance = null;
            }

            frameworkPlugins.Clear();

            GFILog.LogEntry(GFILogType.Debug, "<<");
        }

        public FrameworkPlugin AddPlugin(string PluginID, 
            string FileName, string Parameters)
        {
            // some files does not exist
            if ( File.Exists( FileName ) == false ) {
                // A missing file returns null without logging. A file that exists but is not a
                // loadable assembly makes LoadFrom throw to the caller.
                return null;
            }
			
            GFILog.LogEntry( GFILogType.Debug, ">>" );
			
            FrameworkPlugin newPlugin = null;

            // Load the assembly.
            Assembly asm = Assembly.LoadFrom(FileName);

            bool found = false;

            // loop thru all the types and load the ones that implement IPlugin
            foreach (Type type in asm.GetTypes())
            {
                if (type.IsPublic)
                {
                    if (!type.IsAbstract)
                    {
                        // The second argument makes the interface name match ignore case.
                        Type typeInterface = type.GetInterface("CommInterface.IPlugin", true);
                        if (typeInterface != null)
                        {
                            // Every matching type becomes its own entry with the same PluginID,
                            // but only the last one created is returned.
                            newPlugin = new FrameworkPlugin();
                            newPlugin.PluginID = PluginID;
                            newPlugin.PluginFileName = FileName;

                            newPlugin.Instance = (IPlugin) 
                                Activator.CreateInstance( asm.GetType(type.ToString() ) );
                            
                            found = true;
                        
                            // These values are set right after construction, so a plugin's
                            // constructor cannot yet use the Framework reference, the ID or the
                            // parameters.
                            newPlugin.Instance.Framework = this;
                            newPlugin.Instance.PluginID = newPlugin.PluginID;
                            newPlugin.Instance.Parameters = Parameters;
                        
                            frameworkPlugins.Add(newPlugin);
                        }
                    }
                }
            }

            // When no type matches, the result is null and an error is logged.
            if (found == false)
            {
                GFILog.LogEntry( GFILogType.Error,
                    "Failed to load the pluginId {0} pluginPath {1} parameters {2} ", 
                    PluginID, FileName, Parameters);
            }

            GFILog.LogEntry( GFILogType.Debug, "<<" );
			
            return newPlugin;
        }

        #region Add subnodes
        /// <summary>
        /// Used to add the subnodes to the main tree
        /// </summary>
        /// <param name="sender">Handler to the plugin control</param>
        /// <param name="parentPluginId">Parent's plugin Id</param>
        /// <param name="pluginName">Name of the node to be added</param>
        /// <param name="pluginId">The node Plugin Id</param>
        public void AddSubnodes(IPlugin sender,string parentPluginId, 
            string pluginName, 
            string pluginId, 
            Bitmap icon, 
            Bitmap selectedIcon)
        {
            // get the parent plugin info
            FrameworkPlugin frameworkPlugin = 
                frameworkPlugins.Find( parentPluginId );

            // An unknown parent ID makes the call do nothing, with no log entry.
            if (frameworkPlugin != null)
            {
                // create the node
                frameworkPlugin.HasMultipleInstances = true;
                TreeNode newNode = new TreeNode( pluginName );
                FrameworkPlugin newPlugin = new FrameworkPlugin();
                
                // The child entry reuses the sending plugin's instance, so SendRequest to the
                // child ID reaches that same object.
                newPlugin.Initialized = true;
                newPlugin.Instance = sender;
                newPlugin.Instance.PluginControl.Dock = DockStyle.Fill;
                newPlugin.PluginID = pluginId;
                newPlugin.TreeNode = newNode;
                newPlugin.HasMultipleInstances = true;

                if (icon != null)
                {
                    // Images are appended, so the new one's index is Count - 1. With five images
                    // already present, the icon gets index 4 and a separate selected icon gets
                    // index 5.
                    formMain.imageListMain.Images.Add( icon );
                    newNode.ImageIndex =
                        formMain.imageListMain.Images.Count - 1;
                    if (selectedIcon == null)
                        newNode.SelectedImageIndex = newNode.ImageIndex;
                    else
                    {
                        formMain.imageListMain.Images.Add( selectedIcon );
                        newNode.SelectedImageIndex =
                            formMain.imageListMain.Images.Count - 1;                        
                    }
                }
            
                frameworkPlugins.Add(newPlugin);
                // The Tag links the node back to its entry, and RemoveChildFrameworkPlugins relies
                // on this link when deleting.
                newNode.Tag = newPlugin;
			
                // insert it in sorted position under the parent node
                frameworkPlugin.TreeNode.Nodes.Insert(GetNodePosition(frameworkPlugin.TreeNode, pluginName), newNode);
            }
        }
        #endregion

        /// <summary>
        /// Returns the index of the first child whose text sorts at or after name under a
        /// culture-sensitive comparison, or the child count so the node is appended. With children
        /// Alpha and Gamma, Beta gives 1. A name equal to an existing child goes before it. The
        /// result keeps the siblings sorted only if they already are.
        /// </summary>
        private int GetNodePosition(TreeNode Parent, string name)
        {
            int index = 0;

            foreach (TreeNode node in Parent.Nodes)
            {
                if (string.Compare(node.Text.ToString(), name)>= 0)
                    return index;
                index ++;
            }
            return index;
        }

        public int SendRequest(IPlugin sender, string recipient, 
            string method, bool bringToFront, params object[] list)
        {
            // Requests addressed to MainApp are not routed and return 0, as do unknown recipients
            // and entries without an instance.
            if (recipient.Equals("MainApp") == false)
            {
                FrameworkPlugin frameworkPlugin = 
                    frameworkPlugins.Find(recipient);

                if ((frameworkPlugin != null) && (frameworkPlugin.Instance != null))
                {
                    TreeNode nodeInError;
                    
                    if (bringToFront == true)
                    {
                        nodeInError = frameworkPlugin.TreeNode;
                        
                        if (nodeInError != null)
                        {
                            // The node is selected before the request is delivered, so the tree's
                            // selection handling runs first.
                            formMain.toolsTree.SelectedNode = nodeInError;
                        }
                    }

                    IPlugin plugin = frameworkPlugin.Instance;
                   
                    // The plugin's own return value is passed back unchanged to the sender.
                    return plugin.OnRequest(sender, method, list);
                }
            }
            return 0;
        }

        /// <summary>
        /// Sets status for a panel
        /// </summary>
        /// <param name="sender">Plugin object</param>
        /// <param name="nPanelIndex">Panel Index</param>
        /// <param name="status">Status text</param>
        public void SetStatuBarText(IPlugin sender, int nPanelIndex, string status)
        {
            // Only panels 0 to 2 are accepted, and other indexes are silently ignored. The status
            // bar must have at least three panels.
            if (nPanelIndex >= 0 && nPanelIndex < 3) 
            {
                formMain.statusBarMain.Panels [nPanelIndex].Text = status;
            }
        }
#endregion

        #region Rename and Delete (GUI side) of nodes
        public void RenameNode(string pluginId, string newName)
        {
            FrameworkPlugin frameworkPlugin = frameworkPlugins.Find(pluginId);
            
            if (frameworkPlugin != null)
            {
                GFILog.LogEntry(GFILogType.Debug,
                    "Renamed: PluginId={0} NewName={1}", pluginId, newName);
                // The entry's TreeNode is dereferenced without a check.
                frameworkPlugin.TreeNode.Text = newName;
            }
            else
            {
                GFILog.LogEntry(GFILogType.Debug,
                    "Failed to rename: PluginId={0} NewName={1}", pluginId, newName);
            }
        }

        public void DeleteNode(string pluginId)
        {
            FrameworkPlugin frameworkPlugin = frameworkPlugins.Find(pluginId);

            if (frameworkPlugin != null)
            {
                // Descendant entries are removed from the collection first, because detaching the
                // node from the tree alone would leave them findable by ID. No instance is
                // disposed here.
                RemoveChildFrameworkPlugins(frameworkPlugin.TreeNode);
                frameworkPlugin.TreeNode.Remove();
                frameworkPlugins.Remove(frameworkPlugin);
            }
        }

        private void RemoveChildFrameworkPlugins( TreeNode node )
        {
            // Recurses depth-first, so entries at every level below the deleted node are removed.
            foreach( TreeNode child in node.Nodes ) {
                this.RemoveChildFrameworkPlugins(child);
                frameworkPlugins.Remove( child.Tag as FrameworkPlugin );                
            }
        }

        #endregion
    }
}
