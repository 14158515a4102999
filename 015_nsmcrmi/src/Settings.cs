/*
 * Loads a module-string XML file once, lets SetModule pick a module element, then reads and writes
 * strings by id inside that module until SaveUpdates writes the document back. SetModule must come
 * first: GetString and SetString query moduleNode, and while it is unset or the module is missing
 * they fail into their catch blocks.
 */
using System;
using System.Xml;
using System.Runtime.InteropServices;
using GarreNo;

namespace nsmcrmi
{
	[Guid("04DBD2D3-3EED-468c-ACB4-100A2E88D9B4")]
	public class Settings : ISettings
	{
		protected string settingsFile = "\\toolcfg_settings.xml";
		protected string module;
		protected XmlDocument doc;
		protected XmlNode moduleNode;

		public Settings()
		{
			try
			{
				// The relative file name becomes a full path under Config.DataFolder, which
				// SaveUpdates reuses.
				settingsFile = Config.DataFolder + settingsFile;
				this.doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(settingsFile);
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError,"Exception caught: " +
					e.Message );
			}
			LANDETROLog.LogEntry(LANDETROLogType.kLogDebug,"Exiting...");
		}

		public void SetModule(string module)
		{
			try
			{
				string query;		
				query = "modulestrings/" +
					"module[@id=\"" + module +"\"]";    
				// An unknown module leaves moduleNode null rather than creating the element.
				moduleNode = doc.SelectSingleNode(query);
				this.module = module;
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError,
					"module=" + module + 
					"; Exception caught: " + e.Message);
			}
		}

		/// <summary>
		/// Treats the stored string as a composite format, e.g. 'Found {0} rules' with 3 gives
		/// 'Found 3 rules'; an id GetString cannot find gives an empty result.
		/// </summary>
		public string GetFormatedString(string id, params object[] args)
		{
			try
			{
				string format;
				format = GetString(id);
				return string.Format(format, args);
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError,
					"id=" + id + 
					"; Exception caught: " + e.Message);
			}
			return "";
		}

		public string GetString(string id)
		{
			try
			{
				string query;		
				query = "string[@id=\"" + id +"\"]";    
				XmlNode node;
				node = moduleNode.SelectSingleNode(query);
				// A missing id leaves node null; the exception is logged and an empty string is
				// returned.
				return node.InnerText;
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError,
					"id=" + id + 
					"; Exception caught: " + e.Message);
			}
			return "";
		}

		public void SetString(string id, string val)
		{
			try
			{
				string query;
				query = "string[@id=\"" + id + "\"]";
				XmlNode node;
				node = moduleNode.SelectSingleNode(query);
				// New strings get an id attribute and an empty CDATA section, the layout GetString
				// reads back.
				if (node == null)
				{
					node = doc.CreateElement("string");
					XmlCDataSection cs = doc.CreateCDataSection("");
					node.AppendChild(cs);
					XmlAttribute attr;
					attr = doc.CreateAttribute("id");
					attr.InnerText = id;
					node.Attributes.Append(attr);
					moduleNode.AppendChild(node);
				}
				if (node.ChildNodes.Count == 0)
					node.AppendChild(doc.CreateCDataSection(""));
				node.ChildNodes[0].InnerText = val;
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError,
					"id=" + id + 
					"val=" + val +
					"; Exception caught: " + e.Message);
			}        
		}

		public long SaveUpdates()
		{
			try
			{
				doc.Save(settingsFile);
				return 0;
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.kLogError,"Exception caught: " + e.Message);
			}
			// Unlike Rules.SaveUpdates, a failed save is reported as -1.
			return -1;
		}
	}
}
