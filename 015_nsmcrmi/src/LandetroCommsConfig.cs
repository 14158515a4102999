/*
 * Reads and edits option elements under gficomms/sms/config in a document shared with the other
 * cursor classes. A single current-node field acts as the cursor: MoveFirstOption, MoveNextOption
 * and MoveToOptionByName set it, and the attribute getter and setter act on whatever it points at.
 * One of the Move methods must therefore succeed first. Misses and errors return false or "" and
 * change nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;

using GarreNo;

namespace nsmcrmi
{
	/// <summary>
	/// LandetroCommsConfig Object
	/// </summary>
	[Guid("DBBE3EE4-C1BF-4ff2-8885-8A9D2B00B551")]
	public class LandetroCommsConfig: ILandetroCommsConfig
	{
		private XmlDocument		_xmlDoc;
		private XmlNode			_xmlCurrentOptionNode;

		public LandetroCommsConfig(XmlDocument xmlDoc)
		{
			_xmlDoc = xmlDoc;
		}

		/// <summary>
		/// Move to first option node until the moment
		/// </summary>
		/// <returns>false if not exists</returns>
		public bool MoveFirstOption()
		{
			try
			{
				_xmlCurrentOptionNode	= _xmlDoc.SelectSingleNode("gficomms/sms/config/option");
				if (null == _xmlCurrentOptionNode)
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
		/// Move to next option node until the moment
		/// </summary>
		/// <returns>false if not exists</returns>
		public bool MoveNextOption()
		{
			try
			{
				if (null == _xmlCurrentOptionNode)
					return false;
				
				// Sibling nodes that are not elements are skipped. Stepping past the last one sets
				// the cursor to null, so later get and set calls do nothing until a Move method
				// repositions it.
				_xmlCurrentOptionNode	= _xmlCurrentOptionNode.SelectSingleNode("following-sibling::*[1]");
				if (null == _xmlCurrentOptionNode)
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
		/// Move to LANDETRO Comms configuration option
		/// </summary>
		/// <param name="optionName">name of option</param>
		/// <returns>false if operation fails</returns>
		public bool MoveToOptionByName(string optionName)
		{
			try
			{
				// Matches the first option whose name attribute equals optionName exactly; with
				// duplicates, only the first in document order is reachable this way.
				_xmlCurrentOptionNode = _xmlDoc.SelectSingleNode(string.Format("gficomms/sms/config/option[@name=\"{0}\"]", optionName));
				if (null == _xmlCurrentOptionNode)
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
		/// Set current option attribute
		/// </summary>
		/// <param name="attribute">Name of attribute</param>
		/// <param name="val">Value of attribute</param>
		public void SetOptionAttribute(string attribute, string val)
		{
			try
			{
				if (null == _xmlCurrentOptionNode)
					return;

				// A missing attribute is created and appended before being set, so a set always
				// leaves the attribute present. The change stays in memory until the owner saves
				// the document.
				XmlAttribute	attr = (XmlAttribute) _xmlCurrentOptionNode.Attributes[attribute];
				if (null == attr)
				{
					//create new
					attr = _xmlDoc.CreateAttribute(attribute);

					_xmlCurrentOptionNode.Attributes.Append(attr);
				}

				attr.InnerText = val;
			}
			catch (Exception ex)
			{				
				LANDETROLog.LogEntry(LANDETROLogType.error, "Attribute=" + attribute + "; Exception caught: " + ex.Message);
			}
		}

		/// <summary>
		/// Get current option attribute
		/// </summary>
		/// <param name="attribute">option name</param>
		/// <returns>option value</returns>
		public string GetOptionAttribute(string attribute)
		{
			try
			{
				if (null == _xmlCurrentOptionNode)
					return "";

				// An empty string stands for both a missing attribute and an empty one; callers
				// cannot tell them apart.
				XmlAttribute	attr = (XmlAttribute) _xmlCurrentOptionNode.Attributes[attribute];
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
	}
}
