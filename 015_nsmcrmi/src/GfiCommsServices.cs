/*
 * Keeps two independent cursors over a shared XML document. One moves over service elements under
 * gficomms/sms/services; the other moves over the property elements inside a named service's
 * properties element. Each cursor is placed by a first or by-name lookup, advanced through element
 * siblings, and then used to read or write attributes. A property also holds child elements whose
 * values are kept in CDATA sections. The property cursor is located by service name, not from the
 * service cursor, so the two can point at different services.
 */
using GarreNo;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml;

namespace nsmcrmi
{
    [Guid("FF115CC9-9C51-49e7-87CD-C52FD60A1D95")]
    public class GfiCommsServices : IGfiCommsServices
    {
        private XmlDocument _xmlDoc;
        /// <summary>
        /// Set only by MoveFirstService, MoveNextService and MoveToServiceByName; null when nothing
        /// is selected.
        /// </summary>
        private XmlNode _xmlCurrentServiceNode;
        /// <summary>
        /// Set only by the property move methods; it does not follow the service cursor.
        /// </summary>
        private XmlNode _xmlCurrentPropertyNode;

        public GfiCommsServices(XmlDocument xmlDoc) => this._xmlDoc = xmlDoc;

        public bool MoveFirstService()
        {
            try
            {
                this._xmlCurrentServiceNode = this._xmlDoc.SelectSingleNode("gficomms/sms/services/service");
                if (this._xmlCurrentServiceNode == null)
                    return false;
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.error, "Exception caught: " + ex.Message);
                return false;
            }
            return true;
        }

        public bool MoveNextService()
        {
            try
            {
                // With no current service there is nothing to advance from, so this fails without
                // searching.
                if (this._xmlCurrentServiceNode == null)
                    return false;
                // Sibling nodes that are not elements, such as comments, are skipped.
                do
                    this._xmlCurrentServiceNode = this._xmlCurrentServiceNode.NextSibling;
                while (this._xmlCurrentServiceNode != null && this._xmlCurrentServiceNode.NodeType != XmlNodeType.Element);
                // Reaching the end leaves the cursor null. A further MoveNextService then also
                // returns false, and the attribute methods do nothing until a new first or by-name
                // move.
                if (this._xmlCurrentServiceNode == null)
                    return false;
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.error, "Exception caught: " + ex.Message);
                return false;
            }
            return true;
        }

        public bool MoveToServiceByName(string serviceName)
        {
            try
            {
                // serviceName goes between double quotes in the XPath. A name containing a double
                // quote breaks the expression; that is logged as an exception and leaves the
                // previous cursor in place.
                this._xmlCurrentServiceNode = this._xmlDoc.SelectSingleNode(string.Format("gficomms/sms/services/service[@name=\"{0}\"]", serviceName));
                if (this._xmlCurrentServiceNode == null)
                    return false;
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.error, "Exception caught: " + ex.Message);
                return false;
            }
            return true;
        }

        public void SetServiceAttribute(string attribute, string val)
        {
            try
            {
                // Unlike the option and template setters, a missing selection is logged here.
                if (this._xmlCurrentServiceNode == null)
                {
                    GFILog.LogEntry(GFILogType.error, "No node selected");
                }
                else
                {
                    // Missing attributes are created on the shared document and appended, so the
                    // call both adds and updates.
                    XmlAttribute xmlAttribute = this._xmlCurrentServiceNode.Attributes[attribute];
                    if (xmlAttribute == null)
                    {
                        xmlAttribute = this._xmlDoc.CreateAttribute(attribute);
                        this._xmlCurrentServiceNode.Attributes.Append(xmlAttribute);
                    }
                    xmlAttribute.InnerText = val;
                }
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.error, "Attribute=" + attribute + "; Exception caught: " + ex.Message);
            }
        }

        public string GetServiceAttribute(string attribute)
        {
            try
            {
                if (this._xmlCurrentServiceNode == null)
                    return "";
                XmlAttribute xmlAttribute = this._xmlCurrentServiceNode.Attributes[attribute];
                // An absent attribute reads as an empty string, the same as one that is present
                // but empty.
                return xmlAttribute == null ? "" : xmlAttribute.InnerText;
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.error, "Attribute=" + attribute + "; Exception caught: " + ex.Message);
            }
            return "";
        }

        public bool MoveFirstProperty(string serviceName)
        {
            try
            {
                // Picks the first property under the first service with this name, whatever the
                // service cursor points at. A missing service, properties element or property all
                // give false.
                this._xmlCurrentPropertyNode = this._xmlDoc.SelectSingleNode(string.Format("gficomms/sms/services/service[@name=\"{0}\"]/properties/property", serviceName));
                if (this._xmlCurrentPropertyNode == null)
                    return false;
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.error, "Exception caught: " + ex.Message);
                return false;
            }
            return true;
        }

        public bool MoveNextProperty()
        {
            try
            {
                // Movement stays among siblings inside the same properties element, so it never
                // crosses into another service.
                if (this._xmlCurrentPropertyNode == null)
                    return false;
                // Like the service cursor, this skips sibling nodes that are not elements.
                do
                    this._xmlCurrentPropertyNode = this._xmlCurrentPropertyNode.NextSibling;
                while (this._xmlCurrentPropertyNode != null && this._xmlCurrentPropertyNode.NodeType != XmlNodeType.Element);
                if (this._xmlCurrentPropertyNode == null)
                    return false;
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.error, "Exception caught: " + ex.Message);
                return false;
            }
            return true;
        }

        public bool MoveToPropertyByName(string serviceName, string propertyName)
        {
            try
            {
                // Both names go between double quotes, and both the service name and the property
                // name must match.
                string xpath = string.Format("gficomms/sms/services/service[@name=\"{0}\"]/properties/property[@name=\"{1}\"]", serviceName, propertyName);
                this._xmlCurrentPropertyNode = this._xmlDoc.SelectSingleNode(xpath);
                if (this._xmlCurrentPropertyNode == null)
                    return false;
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.error, "Exception caught: " + ex.Message);
                return false;
            }
            return true;
        }

        public bool MoveToPropertyById(string serviceName, string propertyId)
        {
            try
            {
                // Compares the id attribute as text, so an id of 7 does not match 07.
                string xpath = string.Format("gficomms/sms/services/service[@name=\"{0}\"]/properties/property[@id=\"{1}\"]", serviceName, propertyId);
                this._xmlCurrentPropertyNode = this._xmlDoc.SelectSingleNode(xpath);
                if (this._xmlCurrentPropertyNode == null)
                    return false;
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.error, "Exception caught: " + ex.Message);
                return false;
            }
            return true;
        }

        public void SetPropertyAttribute(string attribute, string val)
        {
            try
            {
                // As in the service setter, a missing selection is logged. Otherwise a missing
                // attribute is created and appended.
                if (this._xmlCurrentPropertyNode == null)
                {
                    GFILog.LogEntry(GFILogType.error, "No node selected");
                }
                else
                {
                    XmlAttribute xmlAttribute = this._xmlCurrentPropertyNode.Attributes[attribute];
                    if (xmlAttribute == null)
                    {
                        xmlAttribute = this._xmlDoc.CreateAttribute(attribute);
                        this._xmlCurrentPropertyNode.Attributes.Append(xmlAttribute);
                    }
                    xmlAttribute.InnerText = val;
                }
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.error, "Attribute=" + attribute + "; Exception caught: " + ex.Message);
            }
        }

        public string GetPropertyAttribute(string attribute)
        {
            try
            {
                if (this._xmlCurrentPropertyNode == null)
                    return "";
                XmlAttribute xmlAttribute = this._xmlCurrentPropertyNode.Attributes[attribute];
                return xmlAttribute == null ? "" : xmlAttribute.InnerText;
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.error, "Attribute=" + attribute + "; Exception caught: " + ex.Message);
            }
            return "";
        }

        public void SetPropProperty(string property, string val)
        {
            try
            {
                if (this._xmlCurrentPropertyNode == null)
                    return;
                // property is used as an XPath relative to the current property node. When nothing
                // matches, it also becomes the new element's name, so only a plain name can be
                // created.
                XmlNode xmlNode = this._xmlCurrentPropertyNode.SelectSingleNode(property);
                if (xmlNode == null)
                {
                    xmlNode = this._xmlDoc.CreateElement(property);
                    XmlCDataSection cdataSection = this._xmlDoc.CreateCDataSection("");
                    xmlNode.AppendChild(cdataSection);
                    // The new element starts with an empty CDATA child, so the value written below
                    // lands in a CDATA section.
                    this._xmlCurrentPropertyNode.AppendChild(xmlNode);
                }
                // Writes into the first child node; an existing element with no children gets an
                // empty CDATA child first.
                if (xmlNode.ChildNodes.Count == 0)
                    xmlNode.AppendChild(this._xmlDoc.CreateCDataSection(""));
                // Example: for <value><![CDATA[old]]></value>, setting value to new replaces old
                // inside the CDATA. If the first child is plain text, that text is replaced
                // instead; any later children are left as they are.
                xmlNode.ChildNodes[0].InnerText = val;
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.error, "Property=" + property + "; Exception caught: " + ex.Message);
            }
        }

        public string GetPropProperty(string property)
        {
            try
            {
                if (this._xmlCurrentPropertyNode == null)
                    return "";
                XmlNode xmlNode = this._xmlCurrentPropertyNode.SelectSingleNode(property);
                // Returns the element's InnerText, which joins the text of all its descendants,
                // not only the first child that SetPropProperty writes.
                return xmlNode == null ? "" : xmlNode.InnerText;
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.error, "Property=" + property + "; Exception caught: " + ex.Message);
            }
            return "";
        }
    }
}
