using System;
using System.Drawing;
using System.Windows.Forms;

namespace CommInterface
{
	/// <summary>
	/// Summary description for IPlugin.
	/// </summary>
	public interface IPlugin
	{
		
		/// <summary>
		/// May be null, as FrameworkPlugin shows, so the host must handle a plugin with no screen
		/// control.
		/// </summary>
		UserControl PluginControl { get; }
		IFramework Framework { get; set; }

		/// <summary>
		/// Used as the node key by IFramework.RenameNode and DeleteNode.
		/// </summary>
		string PluginID { get; set; } // plugin unique id specification
		Bitmap Icon { get; }
		// Parameters is used to store user specification when custom plugin save its status
		// it is not used (null) when save the tree structure & nodes
		string Parameters { get; set; }
		
		// Actions is a collection of Action item, you can define the item in custom plugin
		// the framwork will get the information from the item and display it automatically
		ActionsCollection ToolbarActions { get; }
		/// <summary>
		/// Either collection may be null when a FrameworkPlugin subclass has not assigned it.
		/// </summary>
		ActionsCollection ContextMenuActions { get; }

		// internal initialize
		void Initialize();
		/// <summary>
		/// Declared here rather than taken from IDisposable, so using blocks do not apply to
		/// plugins.
		/// </summary>
		void Dispose();
		// custom receiving request routine
		int OnRequest(IPlugin sender, string method, params object[] list );
	}
}
