/*
 * Plugin entry point that gives the framework one RTMonitorControl, created on first request and
 * handed this plugin as _Plugin so its loads can update the status bar, plus an icon built from an
 * embedded resource on each read.
 */
using CommInterface;
using System.Windows.Forms;
using System.Drawing;

namespace rtmmon
{
	/// <summary>
	/// Implements the Plugin Interface
	/// </summary>
	public class RTMonitorPlugin : FrameworkPlugin, IPlugin
	{
		private RTMonitorControl _PluginControl = null;

        #region IPlugin members
        UserControl IPlugin.PluginControl
		{
			get
			{
				if (_PluginControl == null)
				{
					_PluginControl = new RTMonitorControl();
					_PluginControl._Plugin = this;
				}
		
				return _PluginControl;
			}
		}

		Bitmap IPlugin.Icon
		{
			get
			{
				return new Bitmap(typeof(RTMonitorPlugin), "MonitorIcon.ico");
				
			}
		}
		void IPlugin.Initialize(){}


		#endregion
	}
}
