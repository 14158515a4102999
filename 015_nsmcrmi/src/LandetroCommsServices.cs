/*
 * Reads and edits SMS service elements and each service's property elements in the document shared
 * with the other cursor classes. Two independent cursors are kept: one on a service and one on a
 * property. The property cursor is positioned by a service name inside its own XPath, so it does
 * not depend on where the service cursor stands. Attribute getters and setters act on the current
 * node. Property nodes also carry child elements whose text is held in CDATA sections, read and
 * written through GetPropProperty and SetPropProperty. Misses return false or "", and errors are
 * logged.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;

using GarreNo;

namespace nsmcrmi
{
	/// <summary>
	/// LANDETRO Comms Services object
	/// </summary>
	[Guid("FF115CC9-9C51-49e7-87CD-C52FD60A1D95")]
	public class LandetroCommsServices : ILandetroCommsServices
	{
		private XmlDocument		_xmlDoc;
		/// <summary>
		/// Null until a service Move call succeeds; any service Move call that misses resets it to
		/// null.
		/// </summary>
		private XmlNode			_xmlCurrentServiceNode;
		private XmlNode			_xmlCurrentPropertyNode;

		public LandetroCommsServices(XmlDocument xmlDoc)
		{
			_xmlDoc = xmlDoc;
		}

		/// <summary>
		/// Move to first service node until the moment
		/// </summary>
		/// <returns>false if not exists</returns>
		public bool MoveFirstService()
		{
			try
			{
				_xmlCurrentServiceNode	= _xmlDoc.SelectSingleNode("gficomms/sms/services/service");
				if (null == _xmlCurrentServiceNode)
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
		/// Move to next service node until the moment
		/// </summary>
		/// <returns>false if not exists</returns>
		public bool MoveNextService()
		{
			try
			{
				if (null == _xmlCurrentServiceNode)
					return false;
				
				// The walk ends when there is no following sibling. From then on the service
				// cursor stays null, and attribute calls return "" or only log until it is
				// repositioned.
				_xmlCurrentServiceNode	= _xmlCurrentServiceNode.NextSibling;
				if (null == _xmlCurrentServiceNode)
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
		/// Move to LANDETRO Comms service by name
		/// </summary>
		/// <param name="serviceName">service name</param>
		/// <returns>false if operation fail</returns>
		public bool MoveToServiceByName(string serviceName)
		{
			try
			{
				// With several services of the same name, only the first in document order is
				// found.
				_xmlCurrentServiceNode = _xmlDoc.SelectSingleNode(string.Format("gficomms/sms/services/service[@name=\"{0}\"]", serviceName));
				if (null == _xmlCurrentServiceNode)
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
		/// Set LANDETRO Comms service attribute
		/// </summary>
		/// <param name="attribute">attribute name</param>
		/// <param name="val">attribute value</param>
		public void SetServiceAttribute(string attribute, string val)
		{
			try
			{
				// Unlike the getter, the setter logs when no service is selected, so a write that
				// goes nowhere leaves a trace.
				if (null == _xmlCurrentServiceNode)
				{
					LANDETROLog.LogEntry(LANDETROLogType.error, "No node selected");
					return;
				}

				// A missing attribute is created and appended before the value is set; the change
				// lives only in memory until the owning object saves.
				XmlAttribute attr = (XmlAttribute) _xmlCurrentServiceNode.Attributes[attribute];
				if (null == attr)
				{
					//create new
					attr = _xmlDoc.CreateAttribute(attribute);

					_xmlCurrentServiceNode.Attributes.Append(attr);
				}

				attr.InnerText = val;
			}
			catch (Exception ex)
			{				
				LANDETROLog.LogEntry(LANDETROLogType.error, "Attribute=" + attribute + "; Exception caught: " + ex.Message);
			}
		}

		/// <summary>
		/// Get LANDETRO Comms service attribute
		/// </summary>
		/// <param name="attribute">attribute name</param>
		/// <returns>attribute value</returns>
		public string GetServiceAttribute(string attribute)
		{
			try
			{
				if (null == _xmlCurrentServiceNode)
					return "";

				XmlAttribute	attr = (XmlAttribute) _xmlCurrentServiceNode.Attributes[attribute];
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
		/// Move to first property for selected service
		/// </summary>
		/// <param name="serviceName">service name</param>
		/// <returns>false if fails</returns>
		public bool MoveFirstProperty(string serviceName)
		{
			try
			{
				// Selects the first property of the first service with this name; the service
				// cursor is neither read nor moved.
				_xmlCurrentPropertyNode = _xmlDoc.SelectSingleNode(string.Format("gficomms/sms/services/service[@name=\"{0}\"]/properties/property", serviceName));
				if (null == _xmlCurrentPropertyNode)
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
		/// Move to next property for selected service
		/// </summary>
		/// <returns>false if nof exists</returns>
		public bool MoveNextProperty()
		{
			try
			{
				if (null == _xmlCurrentPropertyNode)
					return false;
				
				// Walks siblings within the same properties element, so the walk ends at that
				// service's last property.
				_xmlCurrentPropertyNode	= _xmlCurrentPropertyNode.NextSibling;
				if (null == _xmlCurrentPropertyNode)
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
		/// Move to property for service by name of the property
		/// </summary>
		/// <param name="serviceName">service name</param>
		/// <param name="propertyName">property name</param>
		/// <returns>false if operatin fails</returns>
		public bool MoveToPropertyByName(string serviceName, string propertyName)
		{
			try
			{
				// Both names must match exactly. For service "A" and property "B", the path picks
				// property B inside service A's properties element, and the method returns false
				// if either is missing.
				string xpath = string.Format("gficomms/sms/services/service[@name=\"{0}\"]/properties/property[@name=\"{1}\"]", serviceName, propertyName);

				_xmlCurrentPropertyNode = _xmlDoc.SelectSingleNode(xpath);
				if (null == _xmlCurrentPropertyNode)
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
		/// Move to property for service by id of the property
		/// </summary>
		/// <param name="serviceName">service name</param>
		/// <param name="propertyId">property id</param>
		/// <returns>false if operatin fails</returns>
		public bool MoveToPropertyById(string serviceName, string propertyId)
		{
			try
			{
				// Same lookup as by name, but matching the id attribute instead; ids are compared
				// as strings, so "01" does not match "1".
				string xpath = string.Format("gficomms/sms/services/service[@name=\"{0}\"]/properties/property[@id=\"{1}\"]", serviceName, propertyId);

				_xmlCurrentPropertyNode = _xmlDoc.SelectSingleNode(xpath);
				if (null == _xmlCurrentPropertyNode)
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
		/// Set LANDETRO Comms property attribute
		/// </summary>
		/// <param name="attribute">attribute name</param>
		/// <param name="val">attribute value</param>
		public void SetPropertyAttribute(string attribute, string val)
		{
			try
			{
				if (null == _xmlCurrentPropertyNode)
				{
					LANDETROLog.LogEntry(LANDETROLogType.error, "No node selected");
					return;
				}

				XmlAttribute attr = (XmlAttribute) _xmlCurrentPropertyNode.Attributes[attribute];
				if (null == attr)
				{
					//create new
					attr = _xmlDoc.CreateAttribute(attribute);

					_xmlCurrentPropertyNode.Attributes.Append(attr);
				}

				attr.InnerText = val;
			}
			catch (Exception ex)
			{				
				LANDETROLog.LogEntry(LANDETROLogType.error, "Attribute=" + attribute + "; Exception caught: " + ex.Message);
			}
		}

		/// <summary>
		/// Get LANDETRO Comms property attribute
		/// </summary>
		/// <param name="attribute">attribute name</param>
		/// <returns>attribute value</returns>
		public string GetPropertyAttribute(string attribute)
		{
			try
			{
				if (null == _xmlCurrentPropertyNode)
					return "";

				XmlAttribute	attr = (XmlAttribute) _xmlCurrentPropertyNode.Attributes[attribute];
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
		/// Writes the text of a named child element of the current property. When that child does
		/// not exist yet, it is created with an empty CDATA section, so the value is stored as
		/// CDATA.
		/// </summary>
		public void SetPropProperty(string property, string val)
		{
			try
			{
				if (null == _xmlCurrentPropertyNode)
					return;
				
				// The property argument is used both as a relative XPath for this lookup and as
				// the element name when creating, so a plain element name serves both.
				XmlNode propNode = _xmlCurrentPropertyNode.SelectSingleNode(property);
				if (null == propNode)
				{
					//create new
					propNode				= _xmlDoc.CreateElement(property);
					XmlCDataSection cdata	= _xmlDoc.CreateCDataSection("");
					propNode.AppendChild(cdata);
					
					// Append to the current node
					 _xmlCurrentPropertyNode.AppendChild(propNode);
				}
				if (null == propNode.FirstChild)
					propNode.AppendChild(_xmlDoc.CreateCDataSection(""));
				// The value goes into the first child node. For a newly created or empty element
				// that is the CDATA section made above; for an existing one it is whatever node
				// comes first.
				propNode.ChildNodes[0].InnerText = val;
			}
			catch (Exception ex)
			{				
				LANDETROLog.LogEntry(LANDETROLogType.error, "Property=" + property + "; Exception caught: " + ex.Message);
			}
		}

		public string GetPropProperty(string property)
		{
			try
			{
				if (null == _xmlCurrentPropertyNode)
					return "";
				
				XmlNode propNode = _xmlCurrentPropertyNode.SelectSingleNode(property);
				if (null == propNode)
					return "";
					
				// InnerText joins the text of all descendants, so CDATA content comes back without
				// its markers; a missing child and an empty one both yield "".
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
