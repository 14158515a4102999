/*
 * Exposes the browser control to a plugin host, creating it when first requested and building its
 * refresh actions during initialization. Initialize uses the control field directly rather than
 * the property, so the host must read PluginControl before calling Initialize.
 */
namespace plremmonbrowser
{
	public class RemMonBrowserPlugin : CommInterface.FrameworkPlugin, CommInterface.IPlugin
	{
        private RemMonBrowserControl _PluginControl = null;

		public RemMonBrowserPlugin() : base()
		{
		}

        System.Windows.Forms.UserControl CommInterface.IPlugin.PluginControl
        {
            get
            {
                // Created lazily once, and later reads return the same instance.
                if (_PluginControl == null)
                {
                    _PluginControl = new RemMonBrowserControl(this);
                }

                return _PluginControl;
            }
        }

        System.Drawing.Bitmap CommInterface.IPlugin.Icon
        {
            get
            {
                    // A new bitmap is built from the embedded ToolIcon.ico resource on every read,
                    // so each caller gets its own instance.
                    return new System.Drawing.Bitmap(typeof(RemMonBrowserControl), "ToolIcon.ico");
             }
            
        }

        void CommInterface.IPlugin.Initialize()
        {
       
            _ContextMenuActions = new CommInterface.ActionsCollection();
            _ToolbarActions = new CommInterface.ActionsCollection();
            _PluginControl.InitializeContextMenuActions(_ContextMenuActions);
            _PluginControl.InitializeToolbarActions(_ToolbarActions);

            _PluginControl.Navigate();
        }

	}
}
