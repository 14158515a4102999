/*
 * Supplies the IFramework host object that LoadPlugin hands to every plugin. Every call a plugin
 * makes back into the host is accepted and ignored, and SendRequest always returns 0. Plugins here
 * therefore get no tree nodes, no status bar text and no routed requests.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using CommInterface;

namespace nsmmon
{
    public class FrameworkComm : IFramework
	{
        public FrameworkComm()
		{
		}

        public void DeleteNode(string pluginId)
        {
        }

        public void SetStatuBarText(IPlugin sender, int nPanelIndex, string status)
        {
        }

        public void RenameNode(string pluginId, string newName)
        {
        }

        public void AddSubnodes(IPlugin sender, string parentPluginId, 
            string pluginName, string pluginId, Bitmap icon, Bitmap selectedIcon)
        {
        }

        public int SendRequest(IPlugin sender,string recipient, string method, 
            bool bringToFront, params Object[] list)
        {
            return 0;
        }
	}
}
