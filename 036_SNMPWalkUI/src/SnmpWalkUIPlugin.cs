/*
 * Hooks the walk control into the host framework. The control is built on the first PluginControl
 * read and reused afterwards; ContextMenuActions dereferences it without creating it, so
 * PluginControl has to be read first. The single context menu action is labelled from the options
 * dock's collapsed state and, when chosen, flips that state.
 */
using System.Drawing;
using System.Windows.Forms;


namespace SNMPWalkUI
{
	/// <summary>
	/// This class represents the plugin class
	/// </summary>
	public class SNMPWalkUIPlugin : CommInterface.FrameworkPlugin, CommInterface.IPlugin
	{
		private SNMPWalkUIPluginControl _PluginControl = null;

		#region IPlugin Members

		UserControl CommInterface.IPlugin.PluginControl
		{
			get
			{
				if (_PluginControl == null)
				{
					_PluginControl = new SNMPWalkUIPluginControl();
				}

				return _PluginControl;
			}
		}

		CommInterface.ActionsCollection CommInterface.IPlugin.ContextMenuActions
		{
			get
			{
				CommInterface.ActionsCollection retVal = new CommInterface.ActionsCollection();

				// Show is offered while collapsed and Hide while expanded; both use the
				// OptionsArea key and the same handler, which simply toggles.
				if (_PluginControl.dockCntrlOptions.LayoutSystem.Collapsed == true)
				{
					retVal.Add("OptionsArea", _PluginControl.m_resStrings.GetString("IDS_ShowOptionsArea"), false, new CommInterface.EventOnAction(this.OnContextMenuPopup));
				}
				else
				{
					retVal.Add("OptionsArea", _PluginControl.m_resStrings.GetString("IDS_HideOptionsArea"), false, new CommInterface.EventOnAction(this.OnContextMenuPopup));
				}

				return retVal;
			}
		}

		Bitmap CommInterface.IPlugin.Icon
		{
			get
			{
				// Reads an embedded resource scoped to this type's namespace.
				return new Bitmap(typeof(SNMPWalkUIPlugin), "SNMPWalkUI.ico");
			}
		}

		void CommInterface.IPlugin.Initialize()
		{
		}
		#endregion IPlugin Members

		/// <summary>
		/// Event for context menu popup
		/// </summary>
		/// <param name="sender">The object that fires the action</param>
		private void OnContextMenuPopup(object sender)
		{

			// Toggle the options area in dockManager
			_PluginControl.dockCntrlOptions.LayoutSystem.Collapsed = !_PluginControl.dockCntrlOptions.LayoutSystem.Collapsed;
		}
	}
}
