/*
 * Moves a cursor over the option elements under gficomms/sms/config of a shared document, and
 * reads or writes attributes on the option it points to. A move method has to succeed before the
 * attribute methods do anything: while the cursor is null, setting does nothing and getting
 * returns an empty string. Changes touch only the in-memory document, which is saved by its owner.
 */
using GarreNo;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml;

namespace nsmcrmi
{
    [Guid("DBBE3EE4-C1BF-4ff2-8885-8A9D2B00B551")]
    public class GfiCommsConfig : IGfiCommsConfig
    {
        private XmlDocument _xmlDoc;
        /// <summary>
        /// The cursor. It is null before any move, after a lookup that finds nothing, and after
        /// walking past the last sibling.
        /// </summary>
        private XmlNode _xmlCurrentOptionNode;

        public GfiCommsConfig(XmlDocument xmlDoc) => this._xmlDoc = xmlDoc;

        public bool MoveFirstOption()
        {
            try
            {
                this._xmlCurrentOptionNode = this._xmlDoc.SelectSingleNode("gficomms/sms/config/option");
                if (this._xmlCurrentOptionNode == null)
                    return false;
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.error, "Exception caught: " + ex.Message);
                return false;
            }
            return true;
        }

        public bool MoveNextOption()
        {
            try
            {
                // Fails without moving when no option is selected. Any element sibling counts,
                // whatever its name.
                if (this._xmlCurrentOptionNode == null)
                    return false;
                // Sibling nodes that are not elements, such as comments or text, are skipped.
                do
                    this._xmlCurrentOptionNode = this._xmlCurrentOptionNode.NextSibling;
                while (this._xmlCurrentOptionNode != null && this._xmlCurrentOptionNode.NodeType != XmlNodeType.Element);
                if (this._xmlCurrentOptionNode == null)
                    return false;
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.error, "Exception caught: " + ex.Message);
                return false;
            }
            return true;
        }

        public bool MoveToOptionByName(string optionName)
        {
            try
            {
                // The name is placed inside double quotes, so a name that contains a double quote
                // makes the expression invalid. That exception is logged, false is returned, and
                // the cursor keeps its earlier node.
                this._xmlCurrentOptionNode = this._xmlDoc.SelectSingleNode(string.Format("gficomms/sms/config/option[@name=\"{0}\"]", optionName));
                if (this._xmlCurrentOptionNode == null)
                    return false;
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.error, "Exception caught: " + ex.Message);
                return false;
            }
            return true;
        }

        public void SetOptionAttribute(string attribute, string val)
        {
            try
            {
                // With no option selected, the value is dropped without logging.
                if (this._xmlCurrentOptionNode == null)
                    return;
                // An attribute the option lacks is created through the shared document and
                // appended, so this call both adds and updates.
                XmlAttribute xmlAttribute = this._xmlCurrentOptionNode.Attributes[attribute];
                if (xmlAttribute == null)
                {
                    xmlAttribute = this._xmlDoc.CreateAttribute(attribute);
                    this._xmlCurrentOptionNode.Attributes.Append(xmlAttribute);
                }
                xmlAttribute.InnerText = val;
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.error, "Attribute=" + attribute + "; Exception caught: " + ex.Message);
            }
        }

        public string GetOptionAttribute(string attribute)
        {
            try
            {
                if (this._xmlCurrentOptionNode == null)
                    return "";
                XmlAttribute xmlAttribute = this._xmlCurrentOptionNode.Attributes[attribute];
                // An absent attribute and an empty one both read as an empty string.
                return xmlAttribute == null ? "" : xmlAttribute.InnerText;
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.error, "Attribute=" + attribute + "; Exception caught: " + ex.Message);
            }
            return "";
        }
    }
}
