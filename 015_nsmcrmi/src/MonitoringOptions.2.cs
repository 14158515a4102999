/*
 * Loads the monitoring XML file and reads or writes child elements of its MonitoringOptions
 * section by name, keeping changes in memory until SaveUpdates writes the document back. Failures
 * are logged instead of thrown.
 */
using System;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.Xml;
using System.Xml.XPath;

namespace nsmcrmi
{
	[Guid("4a0d2597-e88c-3463-bf21-8686e8e02858")]
	public class MonitoringOptions : IMonitoringOptions
	{
		protected XmlNode nodeConf;
		protected XmlDocument doc;
		protected string monitorFile = "\\toolcfg_monitoringoptions.xml";

		public MonitoringOptions()
		{
			try
			{
				monitorFile = Config.DataFolder + monitorFile;
				doc = new XmlDocument();
				doc.Load(monitorFile);
				nodeConf = doc.SelectSingleNode("NSMConfiguration/Configuration[@Section=\"MonitoringOptions\"]");
			}
			catch(System.Exception e)
			{
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,"Exception caught: " + e.Message);
			}
            GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Info,"Exiting...");
		}
		
		/// <summary>
		/// The name is an XPath relative to the section node; a missing element and any failure
		/// both give "", and the log entry includes the name.
		/// </summary>
		public string GetProperty(string name)
		{
			try
			{
				XmlNode node = nodeConf.SelectSingleNode(name);
				if(node == null)
					return "";
				return node.InnerText;
			}
			catch(System.Exception e)
			{
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,"Name=" + name + "; Exception caught: " + e.Message);
			}
			return "";
		}
		
		/// <summary>
		/// A missing element is created with an empty CDATA section and appended to the section,
		/// then the value is written into the element's first child.
		/// </summary>
		public void SetProperty(string name, string val)
		{
			try
			{
				XmlNode node = nodeConf.SelectSingleNode(name);
				if(node == null)
				{
					node = doc.CreateElement(name);
					XmlCDataSection cdata = doc.CreateCDataSection("");
					node.AppendChild(cdata);
					nodeConf.AppendChild(node);
				}
				node.ChildNodes[0].InnerText = val;
			}
			catch(System.Exception e)
			{
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,"Name=" + name + "; Val=" + val + "; Exception caught: " + e.Message);
			}
		}

		/// <summary>
		/// Returns 0 after a successful save and -1 after logging a failure.
		/// </summary>
		public int SaveUpdates()
		{
			try
			{
				doc.Save(monitorFile);
				return 0;
			}
			catch(System.Exception e)
			{
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,"Exception caught: " + e.Message);
			}
			return -1;
		}
	}
}
