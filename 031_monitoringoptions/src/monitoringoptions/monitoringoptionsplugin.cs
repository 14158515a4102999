/*
 * Exposes the monitoring options control to the host as a plugin, creating the control on the
 * first read of PluginControl and reusing it afterwards. Initialize creates fresh action
 * collections, has the control fill them and builds its HTML view. It assumes PluginControl has
 * already been read, since until then _PluginControl is null.
 */
using GarreNo;
using CommInterface;
using System.Windows.Forms;
using System.Resources;
using nsmcrmi;
using System.Drawing;


namespace monitoringoptions
{
	/// <summary>
	/// Plugin providing the monitoring options view.
	/// </summary>
	public class MonitoringOptionsPlugin : FrameworkPlugin, IPlugin
	{
		#region Component Designer generated code		
		private MonitoringOptionsControl _PluginControl = null;
		/// <summary>
		/// Constructor.
		/// </summary>
		public  MonitoringOptionsPlugin()
		{

		}
		#endregion

		System.Windows.Forms.UserControl IPlugin.PluginControl
		{
			get
			{
				if(_PluginControl == null)
				{
					_PluginControl = new MonitoringOptionsControl(this);
				}
				return _PluginControl;
			}
		}

		Bitmap IPlugin.Icon
		{
			get
			{
				// A new Bitmap is made from the Config.ico resource on each read.
				return new Bitmap(typeof(MonitoringOptionsControl),"Config.ico");
			}
		}

		void IPlugin.Initialize()
		{
			_ContextMenuActions = new ActionsCollection();
			_ToolbarActions = new ActionsCollection();
			_PluginControl.InitializeContextMenuActions(this._ContextMenuActions);
			_PluginControl.InitializeToolbarActions(this._ToolbarActions);
			_PluginControl.BuildHtmlView();
		}
	}
}
