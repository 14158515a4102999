namespace chkstatusmon
{
	/// <summary>
	/// Status monitoring tool.
	/// </summary>
	public class ChkStatusMonPlugin : CommInterface.FrameworkPlugin, CommInterface.IPlugin
	{
		#region private variables

		private ChkStatusMonControl _PluginControl = null;
		#endregion

		#region IPlugin Interface implementations

		/// <summary>
		/// Set dashboard status monitor control
		/// </summary>
		System.Windows.Forms.UserControl CommInterface.IPlugin.PluginControl
		{
			get
			{
				// The control is created once, on first access, and reused; the toolbar and
				// context-menu getters dereference it, so this getter must run before them.
				if (_PluginControl == null)
				{
					_PluginControl = new ChkStatusMonControl();
					_PluginControl._Plugin = this;
					// Tray mode is only on when the parameter string equals "traymonitor" exactly;
					// any other value, case included, leaves it off.
					_PluginControl._TrayMonitor = this._Parameters == "traymonitor";
				}
				return _PluginControl;
			}
		}

		/// <summary>
		///  Gets the icon will be displayed in the Dashboard. 
		/// </summary>
		System.Drawing.Bitmap CommInterface.IPlugin.Icon
		{
			get { return new System.Drawing.Bitmap(typeof(ChkStatusMonPlugin), "MonitorIcon.ico"); }
		}

		void CommInterface.IPlugin.Initialize()
		{
		}
    	
		/// <summary>
		/// Dispose resource
		/// </summary>
		void CommInterface.IPlugin.Dispose()
		{
			// Skipped if PluginControl was never read, because the control is only created lazily
			// there.
			if (_PluginControl != null) _PluginControl.Dispose();
		}

		/// <summary>
		/// defines toolbar actions collection
		/// </summary>
		CommInterface.ActionsCollection CommInterface.IPlugin.ToolbarActions
		{
			get
			{
				if (_ToolbarActions == null) _ToolbarActions = new CommInterface.ActionsCollection();
				// The actions are re-initialized into the same collection on every read, not only
				// when it is first created.
				_PluginControl.InitializeToolbarActions(_ToolbarActions);
				return _ToolbarActions;
			}
		}

		/// <summary>
		/// defines context menu actions collection
		/// </summary>
		CommInterface.ActionsCollection CommInterface.IPlugin.ContextMenuActions
		{
			get
			{
				if (_ContextMenuActions == null) _ContextMenuActions = new CommInterface.ActionsCollection();
				_PluginControl.InitializeContextMenuActions(_ContextMenuActions);
				return _ContextMenuActions;
			}
		}
		#endregion
	}
}
