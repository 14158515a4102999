/*
 * Moves a cursor over template elements under gficomms/templates in a shared XML document, and
 * reads or writes the selected template's attributes and child elements. Unlike the services
 * cursor, the by-name lookup quotes the name through XPathLiteral, and advancing stops only on
 * elements actually named template. Child element values are stored in CDATA sections. While no
 * template is selected, the setters do nothing and the getters return an empty string.
 */
using GarreNo;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml;

namespace nsmcrmi
{
    [Guid("BB6FF572-9AA3-4013-8F35-6624D1817927")]
    public class GfiCommsTemplates : IGfiCommsTemplates
    {
        private XmlDocument _xmlDoc;
        private XmlNode _xmlTemplatesNode;
        /// <summary>
        /// Null until a move succeeds, and null again after a failed lookup or after moving past
        /// the last template.
        /// </summary>
        private XmlNode _xmlCurrentTemplateNode;

        public GfiCommsTemplates(XmlDocument xmlDoc) => this._xmlDoc = xmlDoc;

        /// <summary>
        /// Builds an XPath string literal that matches s exactly, whatever quotes it contains. Null
        /// is treated as empty and gives a pair of double quotes.
        /// </summary>
        private static string XPathLiteral(string s)
        {
            if (s == null)
                s = "";
            // A string without double quotes, such as it's, is wrapped in double quotes.
            if (s.IndexOf('"') < 0)
                return "\"" + s + "\"";
            // A string with double quotes but no single quotes is wrapped in single quotes.
            if (s.IndexOf('\'') < 0)
                return "'" + s + "'";
            // Example: a"b'c becomes concat("a", '"', "b'c"). Each double quote closes the current
            // piece, is emitted as its own single-quoted piece, and then the next piece opens.
            return "concat(\"" + s.Replace("\"", "\", '\"', \"") + "\")";
        }

        public bool MoveFirstTemplate()
        {
            try
            {
                this._xmlCurrentTemplateNode = this._xmlDoc.SelectSingleNode("gficomms/templates/template");
                if (this._xmlCurrentTemplateNode == null)
                    return false;
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.error, "Exception caught: " + ex.Message);
                return false;
            }
            return true;
        }

        public bool MoveNextTemplate()
        {
            try
            {
                if (this._xmlCurrentTemplateNode == null)
                    return false;
                // Siblings that are not template elements are skipped.
                do
                {
                    this._xmlCurrentTemplateNode = this._xmlCurrentTemplateNode.NextSibling;
                }
                while (this._xmlCurrentTemplateNode != null && (this._xmlCurrentTemplateNode.NodeType != XmlNodeType.Element || this._xmlCurrentTemplateNode.Name != "template"));
                if (this._xmlCurrentTemplateNode == null)
                    return false;
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.error, "Exception caught: " + ex.Message);
                return false;
            }
            return true;
        }

        public bool MoveToTemplateByName(string templateName)
        {
            try
            {
                // Thanks to XPathLiteral, any template name can be searched for without breaking
                // the expression. When nothing matches, the cursor becomes null and false is
                // returned.
                this._xmlCurrentTemplateNode = this._xmlDoc.SelectSingleNode(string.Format("gficomms/templates/template[@name={0}]", XPathLiteral(templateName)));
                if (this._xmlCurrentTemplateNode == null)
                    return false;
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.error, "Exception caught: " + ex.Message);
                return false;
            }
            return true;
        }

        public void SetTemplateAttribute(string attribute, string val)
        {
            try
            {
                // With no template selected, the value is dropped without logging.
                if (this._xmlCurrentTemplateNode == null)
                    return;
                // A missing attribute is created on the shared document and appended, so the call
                // adds or updates.
                XmlAttribute xmlAttribute = this._xmlCurrentTemplateNode.Attributes[attribute];
                if (xmlAttribute == null)
                {
                    xmlAttribute = this._xmlDoc.CreateAttribute(attribute);
                    this._xmlCurrentTemplateNode.Attributes.Append(xmlAttribute);
                }
                xmlAttribute.InnerText = val;
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.error, "Attribute=" + attribute + "; Exception caught: " + ex.Message);
            }
        }

        public string GetTemplateAttribute(string attribute)
        {
            try
            {
                if (this._xmlCurrentTemplateNode == null)
                    return "";
                XmlAttribute xmlAttribute = this._xmlCurrentTemplateNode.Attributes[attribute];
                return xmlAttribute == null ? "" : xmlAttribute.InnerText;
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.error, "Attribute=" + attribute + "; Exception caught: " + ex.Message);
            }
            return "";
        }

        public void SetTemplateProperty(string property, string val)
        {
            try
            {
                if (this._xmlCurrentTemplateNode == null)
                    return;
                // property is an XPath relative to the template. When nothing matches, it also
                // becomes the new element's name, so creating an element needs a plain element
                // name.
                XmlNode xmlNode = this._xmlCurrentTemplateNode.SelectSingleNode(property);
                if (xmlNode == null)
                {
                    xmlNode = this._xmlDoc.CreateElement(property);
                    XmlCDataSection cdataSection = this._xmlDoc.CreateCDataSection("");
                    xmlNode.AppendChild(cdataSection);
                    this._xmlCurrentTemplateNode.AppendChild(xmlNode);
                }
                // Only the first child node is set; an existing element without children gets
                // an empty CDATA child first.
                if (xmlNode.ChildNodes.Count == 0)
                    xmlNode.AppendChild(this._xmlDoc.CreateCDataSection(""));
                // Example: if subject already exists as <subject>hi</subject>, the text node hi is
                // replaced by val, and the element keeps a text node rather than gaining CDATA.
                xmlNode.ChildNodes[0].InnerText = val;
            }
            catch (Exception ex)
            {
                GFILog.LogEntry(GFILogType.error, "Property=" + property + "; Exception caught: " + ex.Message);
            }
        }

        public string GetTemplateProperty(string property)
        {
            try
            {
                if (this._xmlCurrentTemplateNode == null)
                    return "";
                XmlNode xmlNode = this._xmlCurrentTemplateNode.SelectSingleNode(property);
                // Reads the InnerText of the whole matched element, so the text of every
                // descendant is joined together.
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
