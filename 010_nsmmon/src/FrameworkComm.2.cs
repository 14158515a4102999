/*
 * Implements IFramework with every member a no-op: the node, status-bar and subnode calls return
 * at once and SendRequest always returns 0. MainForm hands one shared instance to each plugin it
 * loads, so plugin requests to the framework have no effect.
 */
using System.Drawing;
using System.Windows.Forms;
using nsmcrmi;
using CommInterface;

namespace nsmmon
{
	public class FrameworkComm : IFramework
	{
		public FrameworkComm()
		{
		}
		public void DeleteNode( string pluginId )
		{
			return;
		}

		public void SetStatuBarText( IPlugin sender, int nPanelIndex, string status)
		{
			return;
		}

		public void RenameNode( string pluginId, string newName )
		{
			return;
		}
		
		public void AddSubnodes( IPlugin sender, string parentPluginId, string pluginName, string pluginId ,Bitmap icon, Bitmap selectedIcon)
		{
			return;
		}

		public int SendRequest( IPlugin sender, string recipient, string method, bool bringToFront, params object[] list)
		{
			return 0;
		}
		
	}
}
