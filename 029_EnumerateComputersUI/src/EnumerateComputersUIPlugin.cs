/*
 * Exposes the computer-enumeration UI to the host as a plugin. It lazily creates one control
 * instance, supplies an embedded icon, and builds a context-menu action that shows or hides the
 * control's docked options area. The context-menu getter reads the control directly, so
 * PluginControl must be requested first.
 */
#region Using Directives

using System.Windows.Forms;
using System.Drawing;

using CommInterface;


#endregion

namespace EnumerateComputersUI
{
	/// <summary>Implements  Plugin interface </summary>
    public class EnumerateComputersUIPlugin : FrameworkPlugin, IPlugin
	{
		/// <summary>
		/// Created on first PluginControl access and reused afterwards.
		/// </summary>
		private EnumerateComputersUIPluginControl _PluginControl = null;

        #region IPlugin Members

		/// <summary>Meant for plugin to return the entire UI</summary>
        UserControl IPlugin.PluginControl
		{
            get
            {
                if ( _PluginControl == null ) 
        		{
	        		_PluginControl = new EnumerateComputersUIPluginControl();
        		}
                    
                return _PluginControl;
            }
        }

		/// <summary>Loads plugin icon </summary>
		Bitmap IPlugin.Icon
        {
			get
            {
				// Reads a resource embedded in this type's assembly and namespace, building a new
				// Bitmap on each call.
				return new Bitmap(typeof(EnumerateComputersUIPlugin), "EnumerateComputersUI.ico");
			}
        }

        void IPlugin.Initialize()
        {
        }

        ActionsCollection IPlugin.ContextMenuActions
        {
            get
            {
                ActionsCollection actions = new ActionsCollection();

                // Collapsed offers the show label, expanded offers hide; both use the same action
                // id and handler.
                if (_PluginControl.dockCntrlGeneral.LayoutSystem.Collapsed)
                    actions.Add("OptionsArea", _PluginControl.m_resStrings.GetString("IDS_ShowOptionsArea"), false, new EventOnAction(OnContextMenuPopup));
                else
                    actions.Add("OptionsArea", _PluginControl.m_resStrings.GetString("IDS_HideOptionsArea"), false, new EventOnAction(OnContextMenuPopup));

                return actions;
            }
        }

        //Toggles the options area from the context menu
        private void OnContextMenuPopup(object sender)
        {
            // Flips the collapsed state, so the next menu build offers the opposite label.
            _PluginControl.dockCntrlGeneral.LayoutSystem.Collapsed = !_PluginControl.dockCntrlGeneral.LayoutSystem.Collapsed;
        }
        #endregion
    }
}
