/*
 * Loads the default check rules file into an XML document and points curNode at the first Rule
 * element under the DefaultCheck section. Rule properties sit either directly under that rule or
 * inside named group elements, and group-level settings are attributes on those group elements. No
 * method here moves curNode or catches exceptions, so every call works on that first rule and any
 * failure reaches the caller. SaveUpdates writes the edits back to the same file.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;
using GarreNo;

namespace nsmcrmi
{
	[Guid("04a413ae-3608-35c5-850b-f82c0799d7ad")]
	public class RuleDefaults
	{
		protected XmlNodeList nodes = null;
		protected XmlNode curNode = null;
		protected XmlDocument doc = null;
		protected string ruleDefaultsFile = "\\toolcfg_confdefaults.xml";

		public RuleDefaults() 
		{
			try 
			{
				ruleDefaultsFile = Config.DataFolder + ruleDefaultsFile;

				doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(ruleDefaultsFile);

				string xPath;

				xPath = ("NSMConfiguration/Configuration[@Section=\"DefaultCheck\"]" +
						 "/Rules/Rule");

				nodes = doc.SelectNodes(xPath);

				// The XmlNodeList indexer yields null when there are no rules, so curNode is then
				// null and the later calls throw.
				curNode = nodes[0];

			}
			catch (Exception e) 
			{
				GFILog.LogEntry(GFILogType.Exception, 
					"Exception caught: "+e.Message);
			}
			GFILog.LogEntry(GFILogType.Exit, "Exiting...");
		}

		public string GetRuleProperty(string name)
		{
			XmlNode node;
			
			node = curNode.SelectSingleNode(name);

			if (node == null) 
			{
				// Falls back to the property inside any group child, so a name set with a group is
				// still found without it; the first match in document order wins.
				node = curNode.SelectSingleNode("*/"+name);
				
				if (node == null)
					return "";
				else
					return node.InnerText;
			}
			else
				return node.InnerText;

		}

		public void SetRuleProperty(string group, string name, string val)
		{
			XmlNode node;

			if ("" == group)
				node = curNode.SelectSingleNode(name);
			else 
				node = curNode.SelectSingleNode(group+"/"+name);

			if (node == null) 
			{
				if ("" == group)
				{
					node = doc.CreateElement(name);
					XmlCDataSection c = doc.CreateCDataSection("");
					node.AppendChild(c);
					curNode.AppendChild(node);
				}
				else
				{
					XmlNode node2 = curNode.SelectSingleNode(group);
					if (node2 == null) 
					{
						// Groups created here carry inherited="1", unlike those made by
						// SetGroupProperty.
						node2 = doc.CreateElement(group);
						XmlAttribute a = doc.CreateAttribute("inherited");
						a.InnerText = "1";
						node2.Attributes.Append(a);
						curNode.AppendChild(node2);
					}

					node = doc.CreateElement(name);
					XmlCDataSection c = doc.CreateCDataSection("");
					node.AppendChild(c);
					node2.AppendChild(node);
				}
			}
			else if (node.ChildNodes.Count == 0)
				node.AppendChild(doc.CreateCDataSection(""));
			// The element's first child takes the value; new and empty elements get an empty CDATA
			// section for this.
			node.ChildNodes[0].InnerText = val;
		}

		public long SaveUpdates()
		{
			doc.Save(ruleDefaultsFile);
			return 0;
		}

		public string GetGroupProperty(string group, string property)
		{
			XmlNode node = curNode.SelectSingleNode(group);

			if (node == null)
				return "";

			XmlAttribute attr = node.Attributes[property];
			
			if (attr == null)
				return "";

			return attr.InnerText;
		}

		public void SetGroupProperty(string group, string property, string val)
		{
			XmlNode node = curNode.SelectSingleNode(group);

			if (node == null)
			{
				node = doc.CreateElement(group);
				curNode.AppendChild(node);
			}
			
			XmlAttribute attr = node.Attributes[property];
			if (attr == null)
			{
				attr = doc.CreateAttribute(property);
				node.Attributes.Append(attr);
			}
			attr.InnerText = val;
		}
	}
}
