using System.Drawing;

namespace CommInterface
{
	/// <summary>
	/// Summary description for IFramework.
	/// </summary>
	public interface IFramework
	{
		// send request to target plugin ( bringToFont ) if the target plugin wish to bring to foreground to show UI
		int SendRequest(IPlugin sender, string recipient, string method, bool bringToFront, params object[] list);
		// set status bar text
		void SetStatuBarText( IPlugin sender, int nPanelIndex, string status );

		/// <summary>
		/// AddSubnodes
		/// </summary>
		/// <param name="sender">the plugin submit the request</param>
		/// <param name="parentPluginId">the plugin id for locating the parent node</param>
		/// <param name="pluginName">the plugin to be added into the tree</param>
		/// <param name="pluginId">the unique id of plugin</param>
		/// <param name="icon">the icon to be shown in the tree</param>
		/// <param name="selectedIcon">the icon displayed if select by user</param>
		void AddSubnodes(IPlugin sender, string parentPluginId, string pluginName, string pluginId, Bitmap icon, Bitmap selectedIcon);

		/// <summary>
		/// RenameNode
		/// Renaming the node 
		/// </summary>
		/// <param name="pluginId">identification string of the node</param>
		/// <param name="newName">new name of the node</param>
		void RenameNode(string pluginId, string newName);

		/// <summary>
		/// DeleteNode
		/// Delete the node immediately
		/// </summary>
		/// <param name="pluginId">identification string of the node</param>
		void DeleteNode(string pluginId);
	}
}
