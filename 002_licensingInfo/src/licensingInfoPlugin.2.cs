/*
 * Exposes the licensing view to the host framework through IPlugin. The control is created on the
 * first read of PluginControl and linked back to this plugin. Initialize creates fresh action
 * collections, lets the control fill them and builds its HTML view.
 */
using System.Drawing;
using System.Windows.Forms;
using CommInterface;

namespace licensingInfo
{
    public class licensingInfoPlugin : FrameworkPlugin ,IPlugin
    {
        UserControl IPlugin.PluginControl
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

        System.Drawing.Bitmap IPlugin.Icon
        {
            //-- Return the image to use as the plugin icon in the tree view
            get
            {
                // Each call builds a new Bitmap from the embedded resource licensingInfo.ico,
                // found relative to this type.
                return new System.Drawing.Bitmap(typeof(licensingInfoPlugin), "licensingInfo.ico");
            }
        }

        /// <summary>
        /// Uses _PluginControl without creating it, so the host must read PluginControl before
        /// calling Initialize.
        /// </summary>
        void IPlugin.Initialize()
        {
            _ContextMenuActions = new ActionsCollection();
            _ToolbarActions = new ActionsCollection();
            _PluginControl.InitializeContextMenuActions(this._ContextMenuActions );
            _PluginControl.InitializeToolbarActions(_ToolbarActions);
            _PluginControl.BuildHtmlView();
        }

        licensingInfoPluginControl _PluginControl = null;

    }
}
