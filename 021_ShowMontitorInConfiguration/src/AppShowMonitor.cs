/*
 * Flips the disabled flags of two tool entries in the data folder's tool XML file, setting each to
 * the inverse of the other according to an optional /disable argument, then saves the file and
 * reports the outcome in a message box.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using nsmcrmi;

namespace ShowMontitorInConfiguration
{
	public class AppShowMonitor
	{
		public static void Main(String[] args)
		{
			bool showMonitor = true;

			// Only the first argument counts, and it is compared case-insensitively.
			if (args.Length > 0 && args[0].ToLower() == "/disable")
			{
				showMonitor = false;
			}

			GlobalConfig gc = new GlobalConfig();

			string file_tools = gc.DataFolder + @"\toolcfg_frameconfig.xml";

			XmlDocument xd = new XmlDocument();
			try
			{
				xd.Load(file_tools);
				XmlNode node_tool;
				node_tool = xd.SelectSingleNode("Configuration/ToolsTree/descendant::tool[@id=\"remmonbrowser\"]");
				// A missing tool or missing disabled attribute is skipped, not created.
				if (node_tool != null && node_tool.Attributes["disabled"] != null)
               {
					// This is the inverse of monitorStatus below: without /disable this tool gets
					// "1" and monitorStatus gets "0".
					node_tool.Attributes["disabled"].InnerText = showMonitor ? "1" : "0";
				}
				node_tool = xd.SelectSingleNode( "Configuration/ToolsTree/descendant::tool[@id=\"monitorStatus\"]" );
				if ( node_tool != null && node_tool.Attributes[ "disabled" ] != null )
				{
					node_tool.Attributes[ "disabled" ].InnerText = showMonitor ? "0" : "1";
				}
				xd.Save(file_tools);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "LANDETRO Network Server Monitor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// Skips the success message, and any failure before Save leaves the file
				// unchanged.
				return;
			}

			MessageBox.Show("Operation completed successfully.", "LANDETRO Network Server Monitor", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
