/*
 * Exposes a DNS lookup control to the host framework as a plugin, with an embedded icon and a
 * one-item context menu. That menu reads and flips the collapse state of the control's options
 * area, so the control must be requested first.
 */
using System.Drawing;
using System.Windows.Forms;
//needed for Integrating with Framework:
using CommInterface;
using GarreNo;
//needed for Integrated functionality:
using nsmcrmi;

namespace DNSLookupUI
{
	public class DNSLookupUIPlugin : FrameworkPlugin, IPlugin
	{
		#region IPlugin Members

		UserControl IPlugin.PluginControl
		{
			get 
			{
				// Built on first request and reused, so menu actions affect the shown control.
				if(_PluginControl == null)
                {
					_PluginControl = new DNSLookupUIPluginControl();
                }
					
				return _PluginControl;
			}
		}
		private DNSLookupUIPluginControl _PluginControl = null;

		ActionsCollection IPlugin.ContextMenuActions
		{
			get 
			{
				// The label offers the opposite of the current state; both labels use the same
				// toggle handler.
				ActionsCollection contextMenuActions = new ActionsCollection();

				//Options
				if(_PluginControl.dockCntrlOptions.LayoutSystem.Collapsed)
					contextMenuActions.Add("OptionsArea", _PluginControl.m_resStrings.GetString("IDS_ShowOptionsArea"), false, new EventOnAction(OnContextMenuPopup));
				else
					contextMenuActions.Add("OptionsArea", _PluginControl.m_resStrings.GetString("IDS_HideOptionsArea"), false, new EventOnAction(OnContextMenuPopup));
				
				return contextMenuActions;
			}
		}

        void IPlugin.Initialize()
		{}

		System.Drawing.Bitmap IPlugin.Icon
		{
			get
			{
				// Each read loads a new bitmap from a resource found relative to this type.
				Bitmap bmp = new Bitmap(typeof(DNSLookupUIPlugin), "DNSLookupUI.ico");
				return bmp;
			}
		}

		private void OnContextMenuPopup(object sender)
		{
			// The next menu build reads this new state and offers the reverse action.
			_PluginControl.dockCntrlOptions.LayoutSystem.Collapsed = !_PluginControl.dockCntrlOptions.LayoutSystem.Collapsed;
		}

		#endregion

	}
}
