/*
 * Supplies the plugin's user control, its icon and its actions. The control is created on first
 * read of PluginControl and then reused. Initialize builds fresh context-menu and toolbar
 * collections and lets the control fill them. It uses the control directly, so PluginControl must
 * be read before Initialize.
 */
using System.Drawing;

using CommInterface;
using GroupsTool;

namespace GroupsTool
{
    public class GroupsToolPlugin : FrameworkPlugin, IPlugin
    {
        GroupsToolControl _PluginControl = null;

       

        public GroupsToolPlugin():base()
        {
        }

        #region IPlugin Members

        System.Windows.Forms.UserControl IPlugin.PluginControl
        {
            get 
            {
                if (_PluginControl == null)
                {
                    _PluginControl = new GroupsToolControl(this);
                }
                return _PluginControl;
            }
        }

        Bitmap IPlugin.Icon
        {
            get
            {
                // The icon is loaded from a resource named "NodeImage.ico" stored next to
                // GroupsToolControl.
                return new Bitmap(typeof(GroupsToolControl), "NodeImage.ico");
            }
        }

        void IPlugin.Initialize()
        {
            _ContextMenuActions = new ActionsCollection();
            _ToolbarActions = new ActionsCollection();

            _PluginControl.InitializeContextMenuActions(_ContextMenuActions);
            _PluginControl.InitializeToolbarActions(_ToolbarActions);
        }

        #endregion
    }
}
