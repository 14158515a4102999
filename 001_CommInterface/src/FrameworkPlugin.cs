/*
 * Abstract base that implements IPlugin with explicit members, reachable only through an IPlugin
 * reference. Id, parameters and framework are stored in fields; PluginControl and Icon return
 * null, Initialize and Dispose do nothing, and OnRequest returns 0.
 */
using System.Windows.Forms;
using System.Drawing;

namespace CommInterface
{
	public abstract class FrameworkPlugin : IPlugin
	{
		protected string _PluginId = "";
		protected string _Parameters = "";
		protected IFramework _Framework;
		/// <summary>
		/// Both action collections start null and are returned as they are, so a subclass must
		/// assign them before any actions appear.
		/// </summary>
		public ActionsCollection _ContextMenuActions;
		public ActionsCollection _ToolbarActions;

		#region IPlugin Member
		UserControl IPlugin.PluginControl
		{
			get { return (null); }
		}

		IFramework IPlugin.Framework
		{
			get { return _Framework; }
			set { _Framework = value; }
		}

		string IPlugin.PluginID
		{
			get { return _PluginId; }
			set { _PluginId = value; }
		}

		Bitmap IPlugin.Icon
		{
			get
			{
				return (null);
			}
		}

		string IPlugin.Parameters
		{
			get { return _Parameters; }
			set { _Parameters = value; }
		}

		ActionsCollection IPlugin.ToolbarActions
		{
			get { return _ToolbarActions; }
		}

		ActionsCollection IPlugin.ContextMenuActions
		{
			get { return _ContextMenuActions; }
		}

		void IPlugin.Initialize()
		{
		}

		void IPlugin.Dispose()
		{
		}

		int IPlugin.OnRequest(IPlugin sender, string method, params object[] list)
		{
			return (0);
		}

		#endregion
	}
}
