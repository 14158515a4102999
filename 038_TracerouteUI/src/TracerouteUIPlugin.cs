/*
 * Exposes the traceroute control to the host through IPlugin. The control is created the first
 * time PluginControl is read and is reused after that. The context-menu action reads the options
 * dock area of that control and flips whether it is collapsed. ContextMenuActions and
 * OnContextMenuPopup both use that control, so PluginControl has to be read before either of them.
 */
using System.Windows.Forms;

using CommInterface;

namespace TracerouteUI
{
	/// <summary>
	/// Lets the console load the traceroute control as a tool, as the other tools' plug-in classes do.
	/// </summary>
	public class TracerouteUIPlugin : CommInterface.FrameworkPlugin, CommInterface.IPlugin
	{
		private TracerouteUIPluginControl _PluginControl = null;

		UserControl IPlugin.PluginControl
		{
			get
			{
				if (_PluginControl == null)
				{
					_PluginControl = new TracerouteUIPluginControl();
				}
				return _PluginControl;
			}
		}

		ActionsCollection IPlugin.ContextMenuActions
		{
			get
			{
				ActionsCollection m_Actions = new ActionsCollection();
				// The menu text offers the opposite of the current state: a collapsed area offers
				// to show, an open one offers to hide.
				string strId = _PluginControl.dockCntrlOptions.LayoutSystem.Collapsed ? "IDS_ShowOptionsArea" : "IDS_HideOptionsArea";
				m_Actions.Add("OptionsArea", _PluginControl.m_resStrings.GetString(strId), false, new CommInterface.EventOnAction(OnContextMenuPopup));
				return m_Actions;
			}
		}

		System.Drawing.Bitmap IPlugin.Icon
		{
			get
			{
				return new System.Drawing.Bitmap(typeof(TracerouteUIPlugin), "TracerouteUI.ico");
			}
		}

		void IPlugin.Initialize()
		{
		}

		private void OnContextMenuPopup(object sender)
		{
			_PluginControl.dockCntrlOptions.LayoutSystem.Collapsed = !_PluginControl.dockCntrlOptions.LayoutSystem.Collapsed;
		}
	}
}
