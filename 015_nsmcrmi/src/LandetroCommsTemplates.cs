/*
 * Reads and edits template elements under gficomms/templates in the shared document through one
 * current-template cursor. Move methods position the cursor, after which attributes are read and
 * written on the template element itself. Named child elements hold longer text, stored in CDATA
 * sections when created here. A miss or error returns false or "", and errors are logged.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;

using GarreNo;

namespace nsmcrmi
{
	/// <summary>
	/// LandeTro Comms Templates object
	/// </summary>
	[Guid("BB6FF572-9AA3-4013-8F35-6624D1817927")]
	public class LandetroCommsTemplates: ILandetroCommsTemplates
	{
		private XmlDocument		_xmlDoc;
		private XmlNode			_xmlTemplatesNode;
		private XmlNode			_xmlCurrentTemplateNode;

		public LandetroCommsTemplates(XmlDocument xmlDoc)
		{
			_xmlDoc = xmlDoc;
		}

		private static string XPathLiteral(string s)
		{
			if (null == s)
				s = "";
			if (s.IndexOf('"') < 0)
				return "\"" + s + "\"";
			if (s.IndexOf('\'') < 0)
				return "'" + s + "'";
			return "concat(\"" + s.Replace("\"", "\", '\"', \"") + "\")";
		}

		/// <summary>
		/// Move to first template node until the moment
		/// </summary>
		/// <returns>false if not exists</returns>
		public bool MoveFirstTemplate()
		{
			try
			{
				// Templates sit directly under gficomms, not under the sms element used by options
				// and services.
				_xmlCurrentTemplateNode	= _xmlDoc.SelectSingleNode("gficomms/templates/template");
				if (null == _xmlCurrentTemplateNode)
					return false;
			}
			catch (Exception ex)
			{				
				LANDETROLog.LogEntry(LANDETROLogType.error, "Exception caught: " + ex.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Move to next templates node until the moment
		/// </summary>
		/// <returns>false if not exists</returns>
		public bool MoveNextTemplate()
		{
			try
			{
				if (null == _xmlCurrentTemplateNode)
					return false;
				
				// Once no following sibling remains, the cursor becomes null and the set methods
				// silently do nothing until a Move call repositions it.
				_xmlCurrentTemplateNode	= _xmlCurrentTemplateNode.SelectSingleNode("following-sibling::template[1]");
				if (null == _xmlCurrentTemplateNode)
					return false;
			}
			catch (Exception ex)
			{				
				LANDETROLog.LogEntry(LANDETROLogType.error, "Exception caught: " + ex.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Move to LANDETRO Comms template by name
		/// </summary>
		/// <param name="templateName">name of template</param>
		/// <returns>false if operation fail</returns>
		public bool MoveToTemplateByName(string templateName)
		{
			try
			{
				// Only the first template with a matching name attribute is reachable here;
				// duplicates after it are found only by walking.
				_xmlCurrentTemplateNode = _xmlDoc.SelectSingleNode(string.Format("gficomms/templates/template[@name={0}]", XPathLiteral(templateName)));
				if (null == _xmlCurrentTemplateNode)
					return false;
			}
			catch (Exception ex)
			{				
				LANDETROLog.LogEntry(LANDETROLogType.error, "Exception caught: " + ex.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Set LANDETRO Comms template attribute
		/// </summary>
		/// <param name="attribute">attribute name</param>
		/// <param name="val">attribute value</param>
		public void SetTemplateAttribute(string attribute, string val)
		{
			try
			{
				if (null == _xmlCurrentTemplateNode)
					return;

				// Missing attributes are created before being set. Nothing is written to disk
				// here; the owning object saves the shared document.
				XmlAttribute attr = (XmlAttribute) _xmlCurrentTemplateNode.Attributes[attribute];
				if (null == attr)
				{
					//create new
					attr = _xmlDoc.CreateAttribute(attribute);

					_xmlCurrentTemplateNode.Attributes.Append(attr);
				}

				attr.InnerText = val;
			}
			catch (Exception ex)
			{				
				LANDETROLog.LogEntry(LANDETROLogType.error, "Attribute=" + attribute + "; Exception caught: " + ex.Message);
			}
		}

		/// <summary>
		/// Get LANDETRO Comms template attribute
		/// </summary>
		/// <param name="attribute">attribute name</param>
		/// <returns>attribute value</returns>
		public string GetTemplateAttribute(string attribute)
		{
			try
			{
				if (null == _xmlCurrentTemplateNode)
					return "";

				XmlAttribute attr = (XmlAttribute)_xmlCurrentTemplateNode.Attributes[attribute];
				if (null == attr)
					return "";

				return attr.InnerText;
			}
			catch (Exception ex)
			{				
				LANDETROLog.LogEntry(LANDETROLogType.error, "Attribute=" + attribute + "; Exception caught: " + ex.Message);
			}
			return "";
		}

		/// <summary>
		/// Set LANDETRO Comms template property. A new property is created as CDATA.
		/// </summary>
		/// <param name="property">property name</param>
		/// <param name="val">property value</param>
		public void SetTemplateProperty(string property, string val)
		{
			try
			{
				if (null == _xmlCurrentTemplateNode)
					return;
				
				// The property argument is a relative XPath for the lookup and an element name for
				// creation, so a plain name serves both. A name that is not valid for an element
				// makes creation throw, which is logged.
				XmlNode propNode = _xmlCurrentTemplateNode.SelectSingleNode(property);
				if (null == propNode)
				{
					//create new
					propNode				= _xmlDoc.CreateElement(property);
					// The empty CDATA child guarantees that ChildNodes[0] exists below, so a new
					// element always stores its value as CDATA.
					XmlCDataSection cdata	= _xmlDoc.CreateCDataSection("");
					propNode.AppendChild(cdata);
					
					// Append to the current node
					 _xmlCurrentTemplateNode.AppendChild(propNode);
				}
				// For an element that already existed, the value goes into its first child node,
				// whatever kind that is.
				if (0 == propNode.ChildNodes.Count)
					propNode.AppendChild(_xmlDoc.CreateCDataSection(""));
				propNode.ChildNodes[0].InnerText = val;
			}
			catch (Exception ex)
			{				
				LANDETROLog.LogEntry(LANDETROLogType.error, "Property=" + property + "; Exception caught: " + ex.Message);
			}
		}

		/// <summary>
		/// Get LANDETRO Comms template property
		/// </summary>
		/// <param name="property">property name</param>
		/// <returns>property value</returns>
		public string GetTemplateProperty(string property)
		{
			try
			{
				if (null == _xmlCurrentTemplateNode)
					return "";
				
				XmlNode propNode = _xmlCurrentTemplateNode.SelectSingleNode(property);
				if (null == propNode)
					return "";
					
				// Returns the combined text of all descendants, so CDATA content comes back as
				// plain text; "" covers missing, empty and failed reads alike.
				return propNode.InnerText;
			}
			catch (Exception ex)
			{				
				LANDETROLog.LogEntry(LANDETROLogType.error, "Property=" + property + "; Exception caught: " + ex.Message);
			}
			
			return "";
		}
	}
}
