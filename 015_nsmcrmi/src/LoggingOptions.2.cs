/*
 * Loads the logging XML file and reads or writes child elements of its LoggingOptions section by
 * name, keeping changes in memory until SaveUpdates writes the document back. Each member logs
 * failures instead of throwing, and a failed read returns an empty string.
 */
using System;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.Xml;
using System.Xml.XPath;

namespace nsmcrmi
{
	[Guid("89a81b02-c2e0-3078-8918-246fa90f8a1e")]
	public class LoggingOptions : ILoggingOptions
	{
		protected string loggingFile = "\\toolcfg_logging.xml";
		protected XmlNode confNode;
		protected XmlDocument doc;

		public LoggingOptions()
		{
			try
			{
				loggingFile = Config.DataFolder + loggingFile;
				doc = new XmlDocument();
				doc.Load(loggingFile);
				confNode = doc.SelectSingleNode("NSMConfiguration/Configuration[@Section=\"LoggingOptions\"]");
			}
			catch(System.Exception e)
			{
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,"Exception caught: " + e.Message);
			}
            GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Info,"Exiting...");
		}
		
		/// <summary>
		/// The name is an XPath relative to the section node; a missing element and any failure
		/// both give "".
		/// </summary>
		public string GetProperty(string name)
		{
			try
			{
				XmlNode node = confNode.SelectSingleNode(name);
				if(node == null)
					return "";
				return node.InnerText;
			}
			catch(System.Exception e)
			{
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,"Property=" + name + "; Exception caught: " + e.Message);
			}
			return "";
		}

		/// <summary>
		/// A missing element is created with an empty CDATA section and appended at the end of the
		/// section, and an existing element with no children first gets one. The value is then
		/// written into the first child; a failure is logged with both the name and the value.
		/// </summary>
		public void SetProperty(string name, string val)
		{
			try
			{
				XmlNode node = confNode.SelectSingleNode(name);
				if(node == null)
				{
					node = doc.CreateElement(name);
					XmlCDataSection cdata = doc.CreateCDataSection("");
					node.AppendChild(cdata);
					confNode.AppendChild(node);
				}
				if(node.FirstChild == null)
					node.AppendChild(doc.CreateCDataSection(""));
				node.ChildNodes[0].InnerText = val;
			}
			catch(System.Exception e)
			{
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,"Property=" + name + "; Val=" + val + "; Exception caught: " + e.Message);
			}
		}

		/// <summary>
		/// Returns 0 after a successful save and -1 after logging a failure.
		/// </summary>
		public int SaveUpdates()
		{
			try
			{
				doc.Save(loggingFile);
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
