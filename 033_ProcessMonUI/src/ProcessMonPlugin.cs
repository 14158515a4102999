using System.Windows.Forms;
using System.Drawing;
using CommInterface ;

namespace ProcessMonUI
{
	public class ProcessMonPlugin : FrameworkPlugin , IPlugin
	{
		/// <summary>
		/// Default constructor for ProcessMonPlugin
		/// </summary>
		public ProcessMonPlugin()
		{

		}
		#region Properties
		
		/// <summary>
		/// Property to return the user control which will implement the UI for this plugin
		/// </summary>
		UserControl IPlugin.PluginControl 
		{
			get
			{
				// The control is created on first access and reused afterwards, so Initialize
				// relies on it already existing.
				if ( _PluginControl == null )
				{
					_PluginControl = new ProcessMonUI() ;
				}
				return _PluginControl;
			}
		}

		private ProcessMonUI _PluginControl ;

		/// <summary>
		/// Property to return the icon which will be used to display the plugin button
		/// in the application window
		/// </summary>
		Bitmap IPlugin.Icon
		{
			get
			{
				// Loads the embedded icon resource next to this type's namespace each time,
				// returning a new Bitmap on every call.
				Bitmap icon = new Bitmap( typeof( ProcessMonPlugin ) , "nsm_tool.ico" ) ;

				return icon ;
			}
		}

		#endregion
		#region InitActions

		/// <summary>
		/// Function to initialize the actions collections needed for the plugin
		/// </summary>
		void IPlugin.Initialize()
		{
			// initialize the actions collections
			_ContextMenuActions = new ActionsCollection() ;
			// Throws if PluginControl has not been read before Initialize, because _PluginControl
			// is still null.
			_PluginControl.InitializeContextMenuActions( _ContextMenuActions ) ;
		}

		#endregion

	} // class ProcessMonPlugin
}
