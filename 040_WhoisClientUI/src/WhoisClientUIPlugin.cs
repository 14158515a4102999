/*
 * Exposes the Whois client as a framework plugin: a lazily built user control, an icon, and one
 * context menu entry that shows or hides the control's options dock area. The menu entry and its
 * handler both work on the control that PluginControl creates, so that property must be read
 * first.
 */
using System.Text;
using System.Windows.Forms;

using CommInterface;
using System.Drawing;

namespace WhoisClientUI
{
    public class WhoisClientUIPlugin : CommInterface.FrameworkPlugin ,CommInterface.IPlugin
    {
        /// <summary>
        /// Created on first read of PluginControl and reused after that.
        /// </summary>
        private WhoisClientUIPluginControl _PluginControl = null;

        UserControl IPlugin.PluginControl
        {
            get
            {
                if (_PluginControl == null)
                {
                    _PluginControl = new WhoisClientUIPluginControl();
                }
                return _PluginControl;
            }
        }


        ActionsCollection IPlugin.ContextMenuActions
        {
            get
            {
                ActionsCollection m_Actions = new ActionsCollection();
                // The label follows the current state: a collapsed area offers the show text, an
                // open area offers the hide text.
                if (_PluginControl.dockCntrlOptions.LayoutSystem.Collapsed == true)
                {
                    m_Actions.Add("OptionsArea", _PluginControl.m_resStrings.GetString("IDS_ShowOptionsArea"), false, new CommInterface.EventOnAction(OnContextMenuPopup));
                }
                else
                {
                    m_Actions.Add("OptionsArea", _PluginControl.m_resStrings.GetString("IDS_HideOptionsArea"), false, new CommInterface.EventOnAction(OnContextMenuPopup));
                }

                return m_Actions;
            }
        }

      System.Drawing.Bitmap IPlugin.Icon
        {
            get 
            {
                // Each read builds a new bitmap from the resource named relative to this type's
                // namespace.
                return new System.Drawing.Bitmap(typeof(WhoisClientUIPlugin), "WhoisClientUI.ico");
            }
        }

        void IPlugin.Initialize()
        {
        }


        private void OnContextMenuPopup(object sender)
        {
            // Flipping the flag also flips the label the next menu build offers.
            _PluginControl.dockCntrlOptions.LayoutSystem.Collapsed = !_PluginControl.dockCntrlOptions.LayoutSystem.Collapsed;
        }
    }
}
