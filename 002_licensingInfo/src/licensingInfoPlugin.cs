/*
 * Hooks the licensing page into the console. The control is created lazily on the first read of
 * PluginControl and given a back-reference to this plugin. Initialize then registers the control's
 * actions and renders the page. Initialize uses _PluginControl directly, so PluginControl must be
 * read before Initialize is called.
 */
using System.Drawing;
using System.Windows.Forms;
using CommInterface;
using nsmcrmi;

namespace licensingInfo
{
	/// <summary>
	/// Summary description for licensingInfoPlugin.
	/// </summary>
	public class licensingInfoPlugin : CommInterface.FrameworkPlugin, CommInterface.IPlugin
	{
		private licensingInfoPluginControl _PluginControl = null;

		UserControl CommInterface.IPlugin.PluginControl
		{
			get
			{
				if (_PluginControl == null)
				{
					_PluginControl = new licensingInfoPluginControl();
					_PluginControl._Plugin = this;
				}
				return _PluginControl;
			}
		}

		Bitmap CommInterface.IPlugin.Icon
		{
			get
			{
				// Builds a new Bitmap from the embedded icon resource on every read.
				return new Bitmap(typeof(licensingInfoPlugin), "licensingInfo.ico");
			}
		}

		void CommInterface.IPlugin.Initialize()
		{
			_ContextMenuActions = new ActionsCollection();
			_ToolbarActions = new ActionsCollection();
			_PluginControl.InitializeContextMenuActions(_ContextMenuActions);
			_PluginControl.InitializeToolbarActions(_ToolbarActions);
			_PluginControl.BuildHtmlView();
		}
	}
}
